using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonAccessibleObject Class

	public partial class Ribbon
	{
		/// <summary>
		/// Accessible information about the ribbon.
		/// </summary>
		public	class	RibbonAccessibleObject	:	Infragistics.Win.AccessibleObjectWrapper
		{
			private Ribbon	ribbon;

			/// <summary>
			/// Initializes a new instance of the <see cref="RibbonAccessibleObject"/> class.
			/// </summary>
			public	RibbonAccessibleObject( Ribbon ribbon )
			{
				this.ribbon = ribbon;
			}

			/// <summary>
			/// Returns the <see cref="System.Drawing.Rectangle"/> that represents the bounds of the accessible object, in screen coordinates. 
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement uiElement	= this.ribbon.UIElement;

					if ( uiElement == null )
						return Rectangle.Empty;

					return uiElement.Control.RectangleToScreen( uiElement.Rect );
				}
			}

			/// <summary>
			/// Gets a description of the object.
			/// </summary>
			public override string Description
			{
				get
				{
					return this.ribbon.AccessibleDescription;
				}
			}

			/// <summary>
			/// Gets an accessible object that represents the child object at the specified index.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{   
			    switch ( index )
			    {
			        case 0:
			            return ribbon.QuickAccessToolbar.AccessibilityObject;

			        case 1:
			            return ribbon.QuickAccessToolbar.QuickCustomizeTool.AccessibilityObject;

			        case 2:
			            return ribbon.RibbonCaptionAreaAccessibilityObject;

			        case 3:
			            return ribbon.RibbonCaptionMinimizeButtonAccessibilityObject;

			        case 4:
			            return ribbon.RibbonCaptionMaximizeButtonAccessibilityObject;

			        case 5:
			            return ribbon.RibbonCaptionCloseButtonAccessibilityObject;

			        case 6:
			            return ribbon.RibbonTabItemAreaAccessibilityObject;

			        case 7:
			            return ribbon.TabItemToolbar.AccessibilityObject;

			        case 8:
			            return ribbon.ApplicationMenu.ApplicationMenuButtonAccessibilityObject;

			        case 9:
			            return ribbon.RibbonGroupAreaAccessibilityObject;

			        case 10:
			            return ribbon.ToolbarsManager.GetFocusedAccessibleObject();
			   }

			   return null;
			}

			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				return 10;
			}

			/// <summary>
			/// Gets the object that has the keyboard focus
			/// </summary>
			/// <returns>An <see cref="AccessibleObject"/> that represents the child object with the keyboard focus, this object itself, or a null reference (<B>Nothing</B> in Visual Basic) if no object has the keyboard focus.</returns>
			/// <remarks>
			/// <p class="body">
			/// Use this method to obtain the child object that currently has the input focus - the UIElement
			/// that is returned for tools or ribbon element that have the Focus.
			/// </p> 
			/// </remarks>
			public override AccessibleObject GetFocused()
			{
				return this.Ribbon.ToolbarsManager.GetFocusedAccessibleObject( );
			}

			/// <summary>
			/// Get the thread that the ribbon control was created on.
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				return null != toolbarsManager ? toolbarsManager.DockWithinContainer : null;
			}

			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			/// <remarks>
			/// <p class="body">
			/// <b>Note:</b> 
			/// This property is read-only for child accessible objects.
			/// Always use the <see cref="UltraToolbarsManager.RibbonSettings"/>.<see cref="RibbonSettings.Caption"/> property
			/// to set the title caption of the ribbon.
			/// </p>
			/// </remarks>
			public override string Name
			{
				get 
				{ 
					string name = base.Name;

					if (null != name && name.Length > 0)
						return name;

					return Shared.SR.GetString("AccessibleName_Ribbon");
				}
				set { base.Name = value; }
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				switch ( navdir )
				{
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						return this.GetChild(0);
			        
					case System.Windows.Forms.AccessibleNavigation.LastChild:
						int lastIndex =  this.GetChildCount() - 2; // 10 - 2
			            
						return this.GetChild(lastIndex);
				}

				return null;
			}

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					Control rc = this.ribbon.RibbonContainer;

					return rc != null  ? rc.AccessibilityObject : null;
				}
			}
			

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PropertyPage;
				}
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
          
					if (!this.ribbon.VisibleResolved)
					  state |= AccessibleStates.Invisible;

					return state; 
				}
			}

			/// <summary>
			/// Returns the ribbon to which this accessibility object belongs
			/// </summary>
			public Ribbon Ribbon
			{
				get { return this.ribbon; }
			}
		}

		#endregion // RibbonAccessibleObject Class 
	
		#region RibbonCaptionAreaAccessibleObject Class
	
		/// <summary>
		/// Accessible information about the contextual tabs in the caption area of the ribbon.
		/// </summary>
		public	class RibbonCaptionAreaAccessibleObject	:	Infragistics.Win.AccessibleObjectWrapper
		{
			private Ribbon	ribbon;

			/// <summary>
			/// Initializes a new instance of the <see cref="RibbonCaptionAreaAccessibleObject"/> class.
			/// </summary>
			public RibbonCaptionAreaAccessibleObject( Ribbon ribbon )
			{
				this.ribbon = ribbon;
			}

			/// <summary>
			/// Returns the <see cref="System.Drawing.Rectangle"/> that represents the bounds of the accessible object, in screen coordinates. 
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;
					
					RibbonCaptionAreaUIElement uiElement = this.RibbonCaptionAreaUIElement;

					if ( uiElement != null )
						rect = uiElement.captionAreaRectIncludingContextualTabGroups;

					Control control	= this.ribbon.RibbonContainer;

					if ( control == null )
						return Rectangle.Empty;

					rect = control.RectangleToScreen( rect );

					return rect;
				}
			}

			/// <summary>
			/// Gets an accessible object that represents the child object at the specified valid index.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				return this.ribbon.ContextualTabGroups[index].ContextualTabGroupAccessibilityObject;
			}

			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			public override int GetChildCount()
			{
				return this.ribbon.contextualTabGroups.Count;
			}
			
			/// <summary>
			/// Get the thread that the ribbon control was created on.
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				return null != toolbarsManager ? toolbarsManager.DockWithinContainer : null;
			}

			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get 
				{ 
					string name = base.Name;

					if (null != name && name.Length > 0)
						return name;

					return Shared.SR.GetString("AccessibleName_RibbonCaption"); 
				}
				set { base.Name = value; }
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				switch ( navdir )
				{
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						if ( this.ribbon.ContextualTabGroups.Count == 0 )
							return null;

						return this.ribbon.ContextualTabGroups[0].ContextualTabGroupAccessibilityObject;
			        
					case System.Windows.Forms.AccessibleNavigation.LastChild:
						int lastIndex =  this.ribbon.ContextualTabGroups.Count - 1;

						if ( lastIndex < 0 )
							return null;

						return this.ribbon.ContextualTabGroups[lastIndex].ContextualTabGroupAccessibilityObject;

					case System.Windows.Forms.AccessibleNavigation.Up:
					case System.Windows.Forms.AccessibleNavigation.Down:
					case System.Windows.Forms.AccessibleNavigation.Left:
					case System.Windows.Forms.AccessibleNavigation.Right:
					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Previous:
						return this.ribbon.Navigate(RibbonAccessibleChildItem.RibbonCaption, navdir );
				}
				
				return null;
			}

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.TitleBar;
				}
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
          
					if (null == this.RibbonCaptionAreaUIElement)
					  state |= AccessibleStates.Invisible;

					return state; 
				}
			}

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			public override string Value
			{
				get 
				{
					string accProp = base.Value;

					if (null != accProp && accProp.Length > 0)
						return accProp;

					// Assume that the form is the parent, and try to get the Text from it.
					//
					Form parentForm = this.ribbon.ToolbarsManager.DockWithinContainer as Form;

					if (parentForm == null)
						return accProp;

					return parentForm.Text;	
				}
				set { base.Value = value; }
			}

			private RibbonCaptionAreaUIElement RibbonCaptionAreaUIElement
			{
				get
				{
					return this.ribbon.GetRibbonElement(typeof(RibbonCaptionAreaUIElement)) as RibbonCaptionAreaUIElement;
				}
			}
		}

		#endregion // RibbonCaptionAreaAccessibleObject Class
	
		#region RibbonCaptionButtonAccessibleObject Class
	
		/// <summary>
		/// Accessible information about a caption button on the ribbon.
		/// </summary>
		public class RibbonCaptionButtonAccessibleObject	:	Infragistics.Win.AccessibleObjectWrapper
		{
			private Ribbon	ribbon;
			// Windows system defined constants
			// 
			private int buttonType;	// SC_MINIMIZE, SC_MAXIMIZE, SC_CLOSE, SC_RESTORE, SC_CONTEXTHELP

			/// <summary>
			/// Initializes a new instance of the <see cref="RibbonCaptionButtonAccessibleObject"/> class.
			/// </summary>
			public RibbonCaptionButtonAccessibleObject( Ribbon ribbon, int buttonType )
			{
				this.ribbon		= ribbon;
				this.buttonType = buttonType;
			}

			/// <summary>
			/// Returns the <see cref="System.Drawing.Rectangle"/> that represents the bounds of the accessible object, in screen coordinates. 
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;
					
					RibbonCaptionButtonUIElement uiElement = this.RibbonCaptionButtonUIElement;

					if ( uiElement != null )
						rect = uiElement.Rect;

					Control control	= this.ribbon.RibbonContainer;

					if ( control == null )
						return Rectangle.Empty;

					rect = control.RectangleToScreen( rect );

					return rect;
				}
			}

			/// <summary>
			/// Gets a description of the default action for an object.
			/// </summary>
			public override string DefaultAction
			{
				get { return Shared.SR.GetString("DefaultAction_RibbonCaptionButton"); }
			}

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.ribbon.OnFormCaptionButtonClicked( this.ButtonId );
			}

			/// <summary>
			/// Get the thread that the ribbon control was created on.
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				return null != toolbarsManager ? toolbarsManager.DockWithinContainer : null;
			}
            
			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get 
				{ 
					string name = base.Name;

					if (null != name && name.Length > 0)
						return name;
                    
					switch ( this.ButtonId )
					{
						case SystemButtonId.Minimize:
							name = Shared.SR.GetString("AccessibleName_RibbonCaptionButtonMinimize");
							break;

						case SystemButtonId.Maximize:
							name = Shared.SR.GetString("AccessibleName_RibbonCaptionButtonMaximize");
							break;

						case SystemButtonId.Restore:
							switch (this.buttonType)
							{
								case 0xF020:
									name = Shared.SR.GetString("AccessibleName_RibbonCaptionButtonRestoreUp");
									break;
								case 0xF030:
									name = Shared.SR.GetString("AccessibleName_RibbonCaptionButtonRestoreDown");
									break;
							}
							break;

						case SystemButtonId.Close:
							name = Shared.SR.GetString("AccessibleName_RibbonCaptionButtonClose");
							break;

						case SystemButtonId.ContextHelp:
							name = Shared.SR.GetString("AccessibleName_RibbonCaptionButtonContextHelp");
							break;
					}

					return name;
				}
				set { base.Name = value; }
			} 

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				switch ( navdir )
				{
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
					case System.Windows.Forms.AccessibleNavigation.LastChild:
						return null;

					case System.Windows.Forms.AccessibleNavigation.Up:
					case System.Windows.Forms.AccessibleNavigation.Down:
					case System.Windows.Forms.AccessibleNavigation.Left:
					case System.Windows.Forms.AccessibleNavigation.Right:
					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Previous:
						switch (this.buttonType)
						{
							case 0xF020:
								return this.ribbon.Navigate(RibbonAccessibleChildItem.MinimizeButton, navdir);
							case 0xF030:
								return this.ribbon.Navigate(RibbonAccessibleChildItem.MaximizeButton, navdir);
							case 0xF060:
								return this.ribbon.Navigate(RibbonAccessibleChildItem.CloseButton, navdir);
						}
						break;
				}
				
				return null;
			}

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.PushButton;
				}
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
          
					if (null == this.RibbonCaptionButtonUIElement)
					  state |= AccessibleStates.Invisible;

					else if (!RibbonCaptionButtonUIElement.Enabled)
						state |= AccessibleStates.Unavailable;

					return state; 
				}
			}

			private RibbonCaptionButtonUIElement RibbonCaptionButtonUIElement
			{
				get
				{
					return this.ribbon.GetRibbonElement(typeof(RibbonCaptionButtonUIElement), this.ButtonId ) as RibbonCaptionButtonUIElement;
				}
			}

			internal SystemButtonId ButtonId
			{
				get
				{
					switch (this.buttonType)
					{
						case 0xF020:	// SC_MINIMIZE
							return this.FormWindowState == FormWindowState.Minimized ? SystemButtonId.Restore : SystemButtonId.Minimize;

						case 0xF030:	// SC_MAXIMIZE
							return this.FormWindowState == FormWindowState.Maximized ? SystemButtonId.Restore : SystemButtonId.Maximize;

						case 0xF060:	// SC_CLOSE
							return SystemButtonId.Close;

						case 0xF180:	// SC_CONTEXTHELP
							return SystemButtonId.ContextHelp;
					}

					return 0;
				}
			}

			private UltraToolbarsManager ToolbarsManager
			{
				get
				{
					return this.ribbon.ToolbarsManager;
				}
			}

			private Form Form
			{
				get
				{
					if ( this.ToolbarsManager == null )
						return null;
					
					return this.ToolbarsManager.DockWithinContainer as Form;
				}
			}

			private FormWindowState FormWindowState
			{
				get
				{
					if ( this.Form == null )
						return FormWindowState.Normal;

					return this.Form.WindowState;
				}
			}
		}

		#endregion // RibbonCaptionButtonAccessibleObject Class
	
		#region RibbonTabItemAreaAccessibleObject Class
	
		/// <summary>
		/// Accessible information about the tab item area on the ribbon.
		/// </summary>
		public class RibbonTabItemAreaAccessibleObject	:	Infragistics.Win.AccessibleObjectWrapper
		{
			private Ribbon	ribbon;

			/// <summary>
			/// Initializes a new instance of the <see cref="RibbonTabItemAreaAccessibleObject"/> class.
			/// </summary>
			public RibbonTabItemAreaAccessibleObject( Ribbon ribbon )
			{
				this.ribbon = ribbon;
			}

			/// <summary>
			/// Returns the <see cref="System.Drawing.Rectangle"/> that represents the bounds of the accessible object, in screen coordinates. 
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;
					
					RibbonTabItemAreaUIElement uiElement = this.RibbonTabItemAreaUIElement;

					if ( uiElement != null )
						rect = uiElement.Rect;

					Control control	= this.ribbon.RibbonContainer;

					if ( control == null )
						return Rectangle.Empty;

					rect = control.RectangleToScreen( rect );

					return rect;
				}
			}

			/// <summary>
			/// Gets an accessible object that represents the child object at the specified valid index.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				int count = this.ribbon.Tabs.VisibleTabs.Count;

				if ( index < count )
				{
					ITabItem tabItem = this.ribbon.Tabs.VisibleTabs[ index ] as ITabItem;
					return tabItem.AccessibilityObject;
				}

				index -= count;

				if ( index == 0 )
					return this.ribbon.RibbonTabPagerButtonLeftAccessibilityObject;
			    
				index --;

				if ( index == 0 )
					return this.ribbon.RibbonTabPagerButtonRightAccessibilityObject;

				return null;
			}

			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			public override int GetChildCount()
			{
				int count = 0;

				count += this.ribbon.Tabs.VisibleTabs.Count;

				// add the 2 pager buttons
				//
				count += 2;

				return count;
			}

			/// <summary>
			/// Get the thread that the ribbon control was created on.
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				return null != toolbarsManager ? toolbarsManager.DockWithinContainer : null;
			}

			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get 
				{ 
					string name = base.Name;

					if (null != name && name.Length > 0)
						return name;

					name = Shared.SR.GetString("AccessibleName_RibbonTabs");
					
					return name; 

				}
				set { base.Name = value; }
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				switch ( navdir )
				{
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						return this.GetChild(0);
			        
					case System.Windows.Forms.AccessibleNavigation.LastChild:
						int lastIndex =  this.GetChildCount() - 1;
			            
						return this.GetChild(lastIndex);

					case System.Windows.Forms.AccessibleNavigation.Up:
					case System.Windows.Forms.AccessibleNavigation.Down:
					case System.Windows.Forms.AccessibleNavigation.Left:
					case System.Windows.Forms.AccessibleNavigation.Right:
					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Previous:
						return this.ribbon.Navigate(RibbonAccessibleChildItem.RibbonTabItemArea, navdir );
				}

				return null;
			}

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get 
				{
					return AccessibleRole.PageTabList;
				}
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
          
					if (null == this.RibbonTabItemAreaUIElement)
					  state |= AccessibleStates.Invisible;

					return state; 
				}
			}

			private RibbonTabItemAreaUIElement RibbonTabItemAreaUIElement
			{
				get
				{
					return this.ribbon.GetRibbonElement(typeof(RibbonTabItemAreaUIElement)) as RibbonTabItemAreaUIElement;
				}
			}
		}

		#endregion // RibbonTabItemAreaAccessibleObject Class
	
		#region RibbonPagerButtonAccessibleObject Class
	
		/// <summary>
		/// Provides the base class for accessible information about a pager button on within a ribbon.
		/// </summary>
		public abstract class RibbonPagerButtonAccessibleObject	:	Infragistics.Win.AccessibleObjectWrapper
		{
			private Ribbon					ribbon;
			private System.Windows.Forms.ScrollButton		scrollButton = ScrollButton.Left;

			/// <summary>
			/// Initializes a new instance of the <see cref="RibbonPagerButtonAccessibleObject"/> class.
			/// </summary>
			public RibbonPagerButtonAccessibleObject( Ribbon ribbon, System.Windows.Forms.ScrollButton scrollButton )
			{
				this.ribbon			= ribbon;
				this.scrollButton	= scrollButton;
			}

			/// <summary>
			/// Returns the <see cref="System.Drawing.Rectangle"/> that represents the bounds of the accessible object, in screen coordinates. 
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;
					
					RibbonPagerButtonUIElement uiElement = this.RibbonPagerButtonUIElement;

					if ( uiElement != null )
					{
						rect	= uiElement.Rect;

						rect	= uiElement.Control.RectangleToScreen( rect );
					}
					else
					{
						Control control	= this.Ribbon.RibbonContainer;

						if ( control == null )
							return Rectangle.Empty;

						rect = control.RectangleToScreen( rect );
					}

					return rect;
				}
			}

			/// <summary>
			/// Gets a description of the default action for an object.
			/// </summary>
			public override string DefaultAction
			{
				get { return Shared.SR.GetString("DefaultAction_RibbonPagerButton"); }
			}

			/// <summary>
			/// Gets a description of the object.
			/// </summary>
			public override string Description
			{
				get 
				{
					switch ( this.scrollButton )
					{
						case ScrollButton.Left:
							return Shared.SR.GetString("AccessibleDescription_RibbonPagerButtonLeft");

						case ScrollButton.Right:
							return Shared.SR.GetString("AccessibleDescription_RibbonPagerButtonRight");
					}

					return base.Description;	
				}
			}
			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction()
			{
				RibbonPagerButtonUIElement ribbonPagerButtonUIElement = this.RibbonPagerButtonUIElement;

				if ( null == ribbonPagerButtonUIElement )
					return;

				RibbonPagerAreaUIElement ribbonPagerAreaUIElement = ribbonPagerButtonUIElement.Parent as RibbonPagerAreaUIElement;

				if ( null == ribbonPagerAreaUIElement )
					return;

				ribbonPagerAreaUIElement.ProcessScrollButtonClick( this.RibbonPagerButtonUIElement );
			}

			/// <summary>
			/// Get the thread that the ribbon control was created on.
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				return null != toolbarsManager ? toolbarsManager.DockWithinContainer : null;
			}

			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get 
				{ 
					string name = base.Name;

					if (null != name && name.Length > 0)
						return name;
                    
					switch ( this.scrollButton )
					{
						case ScrollButton.Left:
							name = Shared.SR.GetString("AccessibleName_RibbonPagerButtonLeft");
							break;

						case ScrollButton.Right:
							name = Shared.SR.GetString("AccessibleName_RibbonPagerButtonRight");
							break;
					}

					return name;
				}
				set { base.Name = value; }
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.PushButton;
				}
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
          
					if (null == this.RibbonPagerButtonUIElement)
					  state |= AccessibleStates.Invisible;

					return state; 
				}
			}

			/// <summary>
			/// Gets the ribbon to which this accessible object belongs.
			/// </summary>
			public Ribbon Ribbon
			{
				get	{ return this.ribbon; }
			}

			/// <summary>
			/// Gets the <see cref="RibbonPagerButtonUIElement"/> referred to by this accessible object.
			/// </summary>
			protected abstract RibbonPagerButtonUIElement RibbonPagerButtonUIElement
			{
				get;
			}

			/// <summary>
			/// Gets the <see cref="ScrollButton"/> referred to by this accessible object.
			/// </summary>
			public 	System.Windows.Forms.ScrollButton ScrollButton
			{
				get { return this.scrollButton; }
			}
		}

		#endregion // RibbonPagerButtonAccessibleObject Class

		#region RibbonTabPagerButtonAccessibleObject Class

		/// <summary>
		/// Accessible information about the ribbon tab pager button.
		/// </summary>
		public class RibbonTabPagerButtonAccessibleObject : Ribbon.RibbonPagerButtonAccessibleObject
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="RibbonTabPagerButtonAccessibleObject"/> class.
			/// </summary>
			public RibbonTabPagerButtonAccessibleObject( Ribbon ribbon, System.Windows.Forms.ScrollButton scrollButton ) : base( ribbon, scrollButton )
			{
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
			{
				switch( navdir )
				{
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						switch ( this.ScrollButton )
						{
							case ScrollButton.Right:
								return this.Ribbon.RibbonTabPagerButtonLeftAccessibilityObject;
								
							case ScrollButton.Left:
								int index = this.Ribbon.Tabs.VisibleTabs.Count - 1;
							    
								if ( index < 0 )
									return null;

								ITabItem tabItem = this.Ribbon.Tabs.VisibleTabs[ index ] as ITabItem;

								if ( tabItem == null )
									return null;

								return tabItem.AccessibilityObject;
						}
						break;

					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						switch ( this.ScrollButton )
						{
							case ScrollButton.Right: 
								return null;
								
							case ScrollButton.Left:
								return this.Ribbon.RibbonTabPagerButtonRightAccessibilityObject;
						}
						break;
				}

				return null;
			}

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.Ribbon.RibbonTabItemAreaAccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the <see cref="RibbonPagerButtonUIElement"/> referred to by this accessible object.
			/// </summary>
			protected override RibbonPagerButtonUIElement RibbonPagerButtonUIElement
			{
				get
				{
					RibbonTabAreaUIElement ribbonTabAreaUIElement = 
						this.Ribbon.GetRibbonElement(typeof(RibbonTabAreaUIElement)) as RibbonTabAreaUIElement;

					if ( ribbonTabAreaUIElement == null )
						return null;

					return ribbonTabAreaUIElement.GetDescendant( typeof(RibbonPagerButtonUIElement), this.ScrollButton ) 
						as RibbonPagerButtonUIElement; 
				}
			}
		}

		#endregion // RibbonTabPagerButtonAccessibleObject Class
	
		#region RibbonGroupAreaPagerButtonAccessibleObject Class

		/// <summary>
		/// Accessible information about the ribbon group area pager button.
		/// </summary>
		public partial class RibbonGroupAreaPagerButtonAccessibleObject : Ribbon.RibbonPagerButtonAccessibleObject
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="RibbonGroupAreaPagerButtonAccessibleObject"/> class.
			/// </summary>
			public RibbonGroupAreaPagerButtonAccessibleObject( Ribbon ribbon, System.Windows.Forms.ScrollButton scrollButton ) : base( ribbon, scrollButton )
			{
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
			{
				switch( navdir )
				{
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						switch ( this.ScrollButton )
						{
							case ScrollButton.Right:
								return this.Ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;
								
							case ScrollButton.Left:
								int index = this.Ribbon.SelectedTab == null ? -1 : 
									this.Ribbon.SelectedTab.Groups.Count - 1;
							    
								if ( index < 0 )
									return null;

								RibbonGroup ribbonGroup = this.Ribbon.SelectedTab.Groups[ index ];

								if ( ribbonGroup.Layout.IsCollapsed )
									return ribbonGroup.RibbonGroupButtonAccessiblilityObject;

								return ribbonGroup.RibbonGroupAccessiblilityObject;
						}
						break;

					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						switch ( this.ScrollButton )
						{
							case ScrollButton.Right: 
								return null;
								
							case ScrollButton.Left:
								return this.Ribbon.RibbonGroupAreaPagerButtonRightAccessibilityObject;
						}
						break;
				}

				return null;
			}
		}

		#endregion // RibbonGroupAreaPagerButtonAccessibleObject Class
	}
}
