using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Displays a tooltip with the component role and ui roles of the element under the mouse and allows them to be selected via the keyboard.
	/// </summary>
	public class RoleSelectionUI
	{
		#region Private/Internal class: RoleMessageFilter

		private class RoleMessageFilter : IMessageFilter
		{
			#region Private/Internal class: RoleSelectionEditorOwner

			private class RoleSelectionEditorOwner : EmbeddableEditorOwnerBase
			{
				#region Private variables

				private RoleMessageFilter roleMessageFilter;

				#endregion //Private variables

				#region Constructors

				internal RoleSelectionEditorOwner(RoleMessageFilter roleMessageFilter)
				{
					this.roleMessageFilter = roleMessageFilter;
				}

				#endregion // Constructors

				#region Base class overrides

				public override bool DesignMode
				{
					get
					{
						return false;
					}
				}
				
				public override object GetValue(object ownerContext)
				{
					return roleMessageFilter.linkToolTipText;
				}

				public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.EmbeddableEditorArea area, bool hotTracking, string customArea)
				{
					if (area == EmbeddableEditorArea.Text || area == EmbeddableEditorArea.Default)
					{
						if ((requestedProps & AppearancePropFlags.FontName) != 0)
						{
							appearance.FontData.Name = "Verdana";
							requestedProps &= ~AppearancePropFlags.FontName;
						}

						if ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0)
						{
							appearance.BackGradientAlignment = GradientAlignment.Form;
							requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
						}

						return true;
					}

					return false;
				}

				public override Control GetControl(object ownerContext)
				{
					return this.roleMessageFilter.tooltip.Control;
				}

				public override EmbeddableEditorBase GetEditor(object ownerContext)
				{
					return this.roleMessageFilter.linkEditor;
				}

				public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
				{
					return null;
				}

				#endregion //EmbeddableEditorOwnerBase Overrides
			}

			#endregion // Private/Internal class: RoleSelectionEditorOwner
			
			#region Private variables

			private ToolTip tooltip;
			private Dictionary<Keys, object> roleKeyTable;
			private StringBuilder toolTipBuilder;
			private string lastComponentRoleName;
			private List<UIElement> lastElementList;
			private List<UIElement> tempElementList;
			private ComponentRoleFilterState lastSelectionFilterState;

			private bool lastSelectionDisplayUI;
			private WeakReference lastSelectionControl;
			private WeakReference lastSelectionComponentRole;
			private WeakReference lastQueryComponentRole;
			private WeakReference lastComponentRoleControl;
			private Timer timer;
			private Message lastMouseMessage;
			private WeakReference lastMouseControlRef;
			private bool preventRoleCacheClear;
			
			// Objects used to display the linked tooltip.
			//
			private FormattedLinkLabel.FormattedLinkEditor linkEditor;
			private string linkToolTipText;
			private RoleSelectionEditorOwner editorOwner;

			#endregion //Private variables

			#region Constructor

			private RoleMessageFilter()
			{
				this.roleKeyTable = new Dictionary<Keys, object>();
				this.toolTipBuilder = new StringBuilder();
				this.tempElementList = new List<UIElement>();
				this.lastElementList = new List<UIElement>();
			}

			#endregion //Constructor

			#region Methods

			#region Private

			private void ClearRoleCache()
			{
				if ( this.preventRoleCacheClear )
					return;

				this.lastScreenRect = Rectangle.Empty;
				this.lastElementType = null;
				this.roleKeyTable.Clear();
				this.lastComponentRoleName = null;
			}

			private void ClearControlReferences()
			{
				this.lastSelectionControl = null;
				this.lastSelectionComponentRole = null;
				this.lastQueryComponentRole = null;
				this.lastComponentRoleControl = null;
			}

			private ToolTip CreateToolTip( Control owningControl )
			{
				tooltip = new ToolTip(owningControl);
				tooltip.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
				tooltip.AutoPopDelay = 0;
				tooltip.BottomMargin = 6; tooltip.TopMargin = 6; tooltip.LeftMargin = 6; tooltip.RightMargin = 6;
				tooltip.UseAppStyling = false;
				tooltip.StringFormat.SetTabStops(0, new float[]{ 25 });

                // We resolve the appearance ourselves so that the style of the tooltip
                // does not depend on the properties of the object that generated it.
				//
				tooltip.AppearanceResolutionCallback = new Infragistics.Win.UltraWinToolTip.ResolveToolTipAppearanceCallback(this.ResolveToolTipAppearance);
				owningControl.Disposed += new EventHandler(OnToolTipControlDisposed);

				return tooltip;
			}

	        private void DisposeToolTip()
	        {
                if ( null != this.tooltip )
                {
					if ( null != this.tooltip.Control && this.tooltip.Control.InvokeRequired )
					{
						this.tooltip.Control.Invoke(new MethodInvoker(this.DisposeToolTip));
						return;
					}

                    ToolTip temp = this.tooltip;
                    this.tooltip = null;
                    temp.OwningControl.Disposed -= new EventHandler(this.OnToolTipControlDisposed);
                    this.ClearRoleCache();
                    temp.Dispose();
				}
	        }

			private static bool HasSameElements(List<UIElement> list1, List<UIElement> list2)
			{
				if (list1.Count != list2.Count)
					return false;

				for (int i = 0, count = list1.Count; i < count; i++)
				{
					if (list1[i] != list2[i])
						return false;
				}

				return true;
			}

			private void HideToolTip()
	        {
                if ( this.tooltip != null )
                {
					if ( null != this.tooltip.Control && this.tooltip.Control.InvokeRequired )
						this.tooltip.Control.Invoke(new MethodInvoker(this.HideToolTip));
					else
						this.tooltip.Hide();
				}

				this.StopMouseTimer();
				this.lastMouseControlRef = null;
		        this.ClearRoleCache();
	        }

			private void OnRoleSelected(object sender, RoleSelectedEventArgs e)
			{
				RoleSelectedEventHandler dlg = roleSelectedDelegate;
				if (dlg != null)
					dlg(sender, e);
			}

            private void OnToolTipControlDisposed(object sender, EventArgs e)
            {
                this.DisposeToolTip();
            }

			private bool ProcessKeyDown(IntPtr hwnd, Keys key)
			{
				object value;
                if (this.roleKeyTable.TryGetValue(key, out value))
				{
					string roleName;
					RoleSelectionAction action;

					if (value is string)
					{
						roleName = (string)value;
						action = RoleSelectionAction.SelectRole;
					}
					else
					{
						action = (RoleSelectionAction)value;
						roleName = null;
					}

					string componentRoleName = this.lastComponentRoleName;
					ComponentRole componentRole = Utilities.GetWeakReferenceTarget(this.lastSelectionComponentRole) as ComponentRole;
					RoleSelectedEventArgs args = new RoleSelectedEventArgs(roleName, componentRoleName, componentRole, action);

                    // Handle the role selection action in a cross-thread environment as well.
                    //
					Control owner = Control.FromHandle(hwnd);
					if (owner != null)
						owner.Invoke(new RoleSelectedEventHandler(this.OnRoleSelected), new object[] { null, args });

					return true;
				}

				return false;
			}

            private bool ProcessMouseMessage( Control ctrl, Message m )
			{
                // handle multithreaded...
                if ( false == ctrl.InvokeRequired )
                {
                    // get the mouse position...
                    Point pt = new Point(Utilities.GetXLParam(m.LParam), Utilities.GetYLParam(m.LParam));
    
                    // if the msg is non-client, convert to client coords
                    if (m.Msg == WM_NCMOUSEMOVE && ctrl.IsHandleCreated)
                        pt = ctrl.PointToClient(pt);

                    return this.ProcessMouseOverElement(pt, ctrl);
                }

                return (bool)ctrl.Invoke(new MessageCallback(this.ProcessMouseMessage), new object[] { ctrl, m });
			}

			private bool ProcessMouseOverElement(Point clientPt, Control control)
			{
                ControlUIElementBase element = (control as IUltraControlElement)?.MainUIElement;

				// We need to support embedded elements that are not in the 
				// control element's tree.
				//
                // If the control isn't its own element but the
                // main element is of the embedded type, use
                // its control element instead
                if (control as IEmbeddedControl != null && ((IEmbeddedControl)control).OwningElement != null)
                {
                    element = (((IEmbeddedControl)(control)).OwningElement.ControlElement);

                    Point ptScreen = control.PointToScreen(clientPt);
                    control = element == null ? null : element.Control;

                    if (control == null)
                    {
                        this.HideToolTip();
                        return false;
                    }

                    clientPt = control.PointToClient(ptScreen);
                }

				ComponentRole componentRole = null;

                // Get the ComponentRole for the control that was passed in
                //
				if ( element != null )
					componentRole = element.ComponentRole;
				else if ( control is ISupportAppStyling )
					componentRole = ((ISupportAppStyling)control).ComponentRole;

				// Query for the controls ComponentRole if it didn't support ISupportAppStyling
				//
				if (componentRole == null)
                {
                    componentRole = this.QueryComponentRole(control);

					// If we didn't find a component role, and if our control is within the 
					// PropertyGrid or UpDown, then use the container control instead
					if ( null == componentRole )
					{
						IContainerControl containerControl = control.GetContainerControl();
						if ( containerControl is PropertyGrid || containerControl is UpDownBase )
						{
							clientPt = control.PointToScreen(clientPt);
							control = containerControl as Control;
							clientPt = control.PointToClient(clientPt);
							componentRole = this.QueryComponentRole(control);
						}
					}
				}

				// If the control is still not associated with a component role, hide the UI
				if (componentRole == null || !componentRole.Enabled)
                {
                    this.HideToolTip();
					return false;
                }

                bool canShowUI = this.GetRoleSelectionState(control, componentRole);
                ComponentRoleFilterState filterState = this.lastSelectionFilterState;

                // If we aren't supposed to display a UI, hide the UI
                if (canShowUI == false)
                {
                    this.HideToolTip();
                    return false;
                }

				// determine what element under the mouse has a UIRole
				List<UIElement> uiRoles = this.tempElementList;
				uiRoles.Clear();
				UIElement uiElement = null;

				if (null != element)
				{
					RoleElementsFromPoint(element, clientPt, true, uiRoles);

					// If we didn't find a UI element, hide the currently visible UI (if there is any)
					if (0 == uiRoles.Count)
					{
						this.HideToolTip();
						return false;
					}

					uiElement = uiRoles[uiRoles.Count - 1];
				}

				// Get the intersection that we are displaying the tooltip for
				//
				Rectangle screenRect = (null == uiElement) 
                    ? control.RectangleToScreen(control.ClientRectangle) 
                    : control.RectangleToScreen(uiElement.ClipRect);

                // Check if we need to update the tooltip
                //
				Type elementType = null == uiElement ? control.GetType() : uiElement.GetType();
				if (this.tooltip != null && 
                    this.tooltip.IsVisible &&
                    elementType == this.lastElementType &&
                    screenRect == this.lastScreenRect &&
                    RoleMessageFilter.HasSameElements(uiRoles, this.lastElementList))
                    return false;

				this.tempElementList = this.lastElementList;
                this.lastElementList = uiRoles;

                // Create the tool tip content if we do
                this.ClearRoleCache();
                toolTipBuilder.Length = 0;
                this.lastComponentRoleName = componentRole.Name;
				bool isFiltered = filterState == ComponentRoleFilterState.NotAffectedByCurrentStyleSet;

				string compRoleName = componentRole.Name;

				if (isFiltered)
					toolTipBuilder.Append(SR.GetString("RoleToolTipHeaderFiltered"));
				else
					toolTipBuilder.Append(SR.GetString("RoleToolTipHeader"));

				string toolTipFormat;

				if (isFiltered)
					toolTipFormat = SR.GetString("RoleToolTipTemplateFiltered");
				else
					toolTipFormat = SR.GetString("RoleToolTipTemplate");

				this.toolTipBuilder.AppendFormat(toolTipFormat, Keys.C, compRoleName);

				// Register the key for the component role
                this.roleKeyTable.Add(Keys.C, RoleSelectionAction.SelectComponentRole);

                int count = 0;
                string lastRoleName = null;

				for (int i = uiRoles.Count - 1; i >= 0; i-- )
                {
                    uiElement = uiRoles[i];
                    UIRole uiRole = uiElement.UIRole;

                    if ( uiRole != null && false == StyleUtilities.AreEqual(lastRoleName, uiRole.Name) )
                    {
						lastRoleName = uiRole.Name;

						if (count == 0)
							toolTipBuilder.Append(SR.GetString("RoleToolTipPreItemSpacing"));
						else
							toolTipBuilder.Append(SR.GetString("RoleToolTipInterItemSpacing"));

						count++;

						string accessKeyText;

						if (count < 10)
						{
							accessKeyText = count.ToString();
							Keys key = (Keys)((int)Keys.D0 + count);

							this.roleKeyTable.Add(key, uiRole.Name);

							key = (Keys)((int)Keys.NumPad0 + count);
							this.roleKeyTable.Add(key, uiRole.Name);
						}
						else
							accessKeyText = " ";

						string roleName = uiRole.Name;
						this.toolTipBuilder.AppendFormat(toolTipFormat, accessKeyText, roleName);
                    }
                }

				// Register the F key to apply the same filtering as the current component role does
				if (filterState != ComponentRoleFilterState.NotAffectedByCurrentStyleSet)
				{
					this.toolTipBuilder.Append(SR.GetString("RoleToolTipComponentFilterHeader"));
					this.toolTipBuilder.AppendFormat(toolTipFormat, Keys.F, compRoleName);
					this.roleKeyTable.Add(Keys.F, RoleSelectionAction.FilterByComponentRole);
				}

				// Store as a local to not clear the role cache since the tooltip could 
				// be disposed which would unregister the component role.
				//
				bool oldPreventRoleCacheClear = this.preventRoleCacheClear;

				try
				{
					this.preventRoleCacheClear = true;

					// Dispose the tooltip owner if moved to another control.
					//
					if (this.tooltip != null && this.tooltip.OwningControl != control)
						this.DisposeToolTip();

					if (this.tooltip == null)
						tooltip = CreateToolTip(control);

					// Hide the tooltip prior to changing its owner editor
					//
					tooltip.Hide();
				}
				finally
				{
					this.preventRoleCacheClear = oldPreventRoleCacheClear;
				}

				this.linkToolTipText = this.toolTipBuilder.ToString();

                // Display the tooltip
                this.lastElementType = elementType;
                this.lastScreenRect = screenRect;

                // Place the tooltip at the top right of the element and use
                // the Show overload which allows you to specify a visible
                // rect to display within
                Point pt = new Point(screenRect.Right, screenRect.Y);

                tooltip.Show(new Rectangle(pt, Size.Empty), true, true, true, screenRect, true, true, this.linkEditor, this.editorOwner, null);

				// We're updating the UI not dismissing down the message stack.
		        return false;
			}

			internal ComponentRole QueryComponentRole(Control control)
			{
				// Try to get the ComponentRole from any cached value
				//
				ComponentRole componentRole;

				if (this.lastComponentRoleControl != null
                    && Utilities.GetWeakReferenceTarget(this.lastComponentRoleControl) == control
                    && this.lastQueryComponentRole != null
                    && Utilities.GetWeakReferenceTarget(this.lastQueryComponentRole) != null)
				{
					componentRole = Utilities.GetWeakReferenceTarget(this.lastQueryComponentRole) as ComponentRole;

					// If we got the ComponentRole back from cache, return it after validating it is still valid
					//
					if (componentRole != null && componentRole.Disposed == false)
					return componentRole;
				}

				// Couldn't get it from cache, query for it
				QueryComponentRoleEventArgs e = new QueryComponentRoleEventArgs(control);
				QueryComponentRoleEventHandler queryCompRoleDelegate = queryComponentRoleDelegate;
				if (queryCompRoleDelegate != null)
					queryCompRoleDelegate(null, e);

				this.lastComponentRoleControl = new WeakReference(control);
				this.lastQueryComponentRole = new WeakReference(e.ComponentRole);
				return e.ComponentRole;
			}

			private bool GetRoleSelectionState(Control control, ComponentRole componentRole)
			{
				// Try to get the selection state from any cached value
				//
				if (this.lastSelectionControl != null
                    && Utilities.GetWeakReferenceTarget(this.lastSelectionControl) == control
                    && this.lastSelectionComponentRole != null
                    && Utilities.GetWeakReferenceTarget(this.lastSelectionComponentRole) == componentRole)
					return this.lastSelectionDisplayUI;

				// Couldn't get it from cache, query for it
				QueryDisplayRoleUIEventArgs args = new QueryDisplayRoleUIEventArgs(control, componentRole);
				QueryDisplayRoleUIEventHandler dlg = queryDisplayRoleUIDelegate;
				if (dlg != null)
					dlg(null, args);

				this.lastSelectionControl = new WeakReference(control);
                this.lastSelectionFilterState = args.FilterState;
				this.lastSelectionDisplayUI = args.CanDisplaySelectionUI;
				this.lastSelectionComponentRole = new WeakReference(componentRole);

				return this.lastSelectionDisplayUI;
			}

			private void DelayProcessMouseMessage(Control control, Message msg)
			{
				if (lastMouseMessage.Equals(msg))
					return;

				StopMouseTimer();
				StartMouseTimer();

				lastMouseControlRef = new WeakReference(control);
				lastMouseMessage = msg;
			}

			private delegate bool MessageCallback( Control control, Message msg );

			private void ResolveToolTipAppearance(ref AppearanceData appearanceData,
				ref AppearancePropFlags requestedProperties, System.Windows.Forms.Control control)
			{
				bool isFiltered = lastSelectionFilterState == ComponentRoleFilterState.NotAffectedByCurrentStyleSet;

				if ((requestedProperties & AppearancePropFlags.BackColor) != 0)
				{
					appearanceData.BackColor = isFiltered 
						? Color.FromArgb(0xfd, 0xfb, 0xfb) 
						: Color.FromArgb(0xfd, 0xfd, 0xfd);
					requestedProperties &= ~AppearancePropFlags.BackColor;
				}

				if ((requestedProperties & AppearancePropFlags.BackColor2) != 0)
				{
					appearanceData.BackColor2 = isFiltered 
						? Color.FromArgb(0xd4, 0x93, 0x93) 
						: Color.FromArgb(0xeb, 0xeb, 0xeb);
					requestedProperties &= ~AppearancePropFlags.BackColor2;
				}

				if ((requestedProperties & AppearancePropFlags.BackGradientStyle) != 0)
				{
					appearanceData.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
					requestedProperties &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ((requestedProperties & AppearancePropFlags.BorderColor) != 0)
				{
					appearanceData.BorderColor = isFiltered 
						? Color.FromArgb(0x99, 0x00, 0x00) 
						: Color.DarkGray;
					requestedProperties &= ~AppearancePropFlags.BorderColor;
				}

				if ((requestedProperties & AppearancePropFlags.FontName) != 0)
				{
					appearanceData.FontData.Name = "Trebuchet MS";
					requestedProperties &= ~AppearancePropFlags.FontName;
				}

				if ((requestedProperties & AppearancePropFlags.FontSize) != 0)
				{
					appearanceData.FontData.SizeInPoints = 8.25f;
					requestedProperties &= ~AppearancePropFlags.FontSize;
				}
			}

			private static void RoleElementsFromPoint(UIElement element, Point pt, bool ignoreClipping, List<UIElement> list)
            {
                // hit test and determine if the element has a role
                if (element != null && element.PointInElement(pt, false, ignoreClipping))
                {
                    // role elements are keyed off the highest item in the list
                    if (element.UIRole != null)
                        list.Add(element);

                    // sub-traverse child elements
                    if (element.HasChildElements)
						for (int i = 0, count = element.ChildElements.Count; i < count; ++i)
							RoleElementsFromPoint(element.ChildElements[i], pt, true, list);
                }
            }

            #region Timer helpers
            private void StartMouseTimer()
            {
                if (timer == null)
                {
                    this.timer = Utilities.CreateTimer();

                    this.timer.Tick += new EventHandler(OnMouseMessageTick);
                    this.timer.Interval = RoleMessageFilter.MouseMessageDelay;
                    this.timer.Enabled = true;
                }
            }

            private void StopMouseTimer()
            {
                if (this.timer != null)
                {
                    Timer temp = this.timer;
                    this.timer = null;
                    temp.Tick -= new EventHandler(this.OnMouseMessageTick);
                    temp.Enabled = false;
                    temp.Dispose();
                }
            }

			private void OnMouseMessageTick( object sender, EventArgs e )
			{
                Timer timer = sender as Timer;
                bool fromCurrentTimer = timer == this.timer;

                // Always stop the timer
                this.StopMouseTimer();

                if (fromCurrentTimer)
                {
                    // Make sure the control referenced by the timer is still valid
                    Control control = Utilities.GetWeakReferenceTarget(this.lastMouseControlRef) as Control;
                    this.lastMouseControlRef = null;

                    if (control != null && control.Disposing == false && control.IsDisposed == false)
                        this.ProcessMouseMessage(control, this.lastMouseMessage);
                }
            }
			#endregion

			#endregion

			#region Internal/Public

			bool IMessageFilter.PreFilterMessage(ref Message m)
			{
				if (enabled)
				{
					switch (m.Msg)
					{
						case WM_KEYDOWN:
						case WM_SYSKEYDOWN:
							Keys key = (Keys)m.WParam.ToInt64();
							return ProcessKeyDown(m.HWnd, key);

						case WM_MOUSEMOVE:
						case WM_NCMOUSEMOVE:
						case WM_MOUSEWHEEL:
							// Make sure that its a control we recognize
							Control ctrl = Control.FromChildHandle( m.HWnd );
							if ( null != ctrl )
                                this.DelayProcessMouseMessage( ctrl, m );
							break;

						case WM_MOUSELEAVE:
							this.HideToolTip();
							this.ClearControlReferences();
                            this.lastElementList.Clear();
                            this.tempElementList.Clear();
                            break;
					}
				}
				return false;
			}

			#endregion //Internal/Public

			#endregion //Methods

			#region Properties

				#region Instance

					private static RoleMessageFilter instance = null;

					private const int WM_KEYDOWN = 256;
					private const int WM_MOUSEMOVE = 512;
					private const int WM_MOUSEWHEEL = 522;
					private const int WM_SYSKEYDOWN = 260;
					private const int WM_MOUSELEAVE = 675;
					private const int WM_NCMOUSEMOVE = 160;

                    private const int MouseMessageDelay = 50;

					internal static RoleMessageFilter Instance
					{
						get
						{
							lock (typeof(RoleMessageFilter))
							{
								if (instance == null)
									instance = new RoleMessageFilter();
							}
							return instance;
						}
					}
				#endregion //Instance

                #region Enabled
                private bool enabled = false;
				private Rectangle lastScreenRect = Rectangle.Empty;
				private Type lastElementType = null;

				internal bool Enabled
                {
                    get { return this.enabled; }
                    set
                    {
                        if (this.Enabled != value)
                        {
							enabled = value;

							if (value)
							{
								// Create the objects needed to display the linked tooltip.
								//
								this.linkEditor = new FormattedLinkLabel.FormattedLinkEditor(false);
								this.linkEditor.TreatValueAs = FormattedLinkLabel.TreatValueAs.FormattedText;
								this.editorOwner = new RoleSelectionEditorOwner(this);

								// install the message filter
								Utilities.AddPreFilterMessageFilter(this);
							}
                            else
							{
                                // remove the message filter...
								Utilities.RemovePreFilterMessageFilter(this);
								this.StopMouseTimer();
								this.lastMouseControlRef = null;
								this.DisposeToolTip();

								// Dispose the objects needed to display the linked tooltip.
								//
								if (null != this.linkEditor)
								{
									this.linkEditor.Dispose();
									this.linkEditor = null;
								}

								this.editorOwner = null;
							}
                        }
                    }
                }
				#endregion //Enabled

			#endregion //Properties
		}

		#endregion //Private class: RoleMessageFilter

		#region Static events

		private static readonly object SyncObject = new object();

		private static RoleSelectedEventHandler roleSelectedDelegate;
		private static QueryDisplayRoleUIEventHandler queryDisplayRoleUIDelegate;
		private static QueryComponentRoleEventHandler queryComponentRoleDelegate;

		/// <summary>
		/// Determines whether the current appearance can be explored via the keyboard and mouse.
		/// </summary>
		public static bool Enabled
		{
			get
			{
                return RoleMessageFilter.Instance.Enabled;
			}
			set
			{
				lock (SyncObject)
				{
                    RoleMessageFilter.Instance.Enabled = value;
				}

                if (value)
                    StyleManager.NotifyStyleInfoUsed();
			}
		}

		/// <summary>
		/// Occurs when the user attempts to select a role by pressing the corresponding trigger key.
		/// </summary>
		public static event RoleSelectedEventHandler RoleSelected
		{
			add
			{
				lock (SyncObject)
				{
					if (roleSelectedDelegate == null)
						roleSelectedDelegate = value;
					else
						roleSelectedDelegate = (RoleSelectedEventHandler)Delegate.Combine(roleSelectedDelegate, value);
				}
			}
			remove
			{
				lock (SyncObject)
				{
					if (roleSelectedDelegate != null)
						roleSelectedDelegate = (RoleSelectedEventHandler)Delegate.Remove(roleSelectedDelegate, value);
				}
			}
		}

		/// <summary>
		/// Occurs when the UI needs to determine whether a selection UI can be displayed for a control/component role.
		/// </summary>
		public static event QueryDisplayRoleUIEventHandler QueryDisplayRoleUI
		{
			add
			{
				lock (SyncObject)
				{
					if (queryDisplayRoleUIDelegate == null)
						queryDisplayRoleUIDelegate = value;
					else
						queryDisplayRoleUIDelegate = (QueryDisplayRoleUIEventHandler)Delegate.Combine(queryDisplayRoleUIDelegate, value);
				}
			}
			remove
			{
				lock (SyncObject)
				{
					if (queryDisplayRoleUIDelegate != null)
						queryDisplayRoleUIDelegate = (QueryDisplayRoleUIEventHandler)Delegate.Remove(queryDisplayRoleUIDelegate, value);
				}
			}
		}

		/// <summary>
		/// Occurs when the UI needs to determine a control's ComponentRole.
		/// </summary>
		/// <remarks>
		/// <p class="body">Controls which do not implement ISupportAppStyling will raise this event to determine if 
		/// they need to support appStyling. Controls, like the UltraWinGrid, which have contained 
		/// elements can use this event to determine the ComponentRole of a contained element.</p>
		/// </remarks>
		public static event QueryComponentRoleEventHandler QueryComponentRole
		{
			add
			{
				lock (SyncObject)
				{
					if (queryComponentRoleDelegate == null)
						queryComponentRoleDelegate = value;
					else
						queryComponentRoleDelegate = (QueryComponentRoleEventHandler)Delegate.Combine(queryComponentRoleDelegate, value);
				}
			}
			remove
			{
				lock (SyncObject)
				{
					if (queryComponentRoleDelegate != null)
						queryComponentRoleDelegate = (QueryComponentRoleEventHandler)Delegate.Remove(queryComponentRoleDelegate, value);
				}
			}
		}
		#endregion //Static

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="RoleSelectionUI"/> instance.
        /// </summary>
		public RoleSelectionUI()
		{
		}

		#endregion	// Constructor
	}
}
