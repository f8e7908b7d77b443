using System;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;

using Infragistics.Win.AppStyling;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Drawing.Design;
using System.Runtime.InteropServices;


using Infragistics.Win.UltraWinToolbars;



namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Base class for UltraToolbar and NavigationToolbar
    /// </summary>
    [Serializable()]
	public abstract partial class UltraToolbarBase : KeyedSubObjectBase, ISerializable, IToolsCollectionOwner
    {
		#region Constants

        internal const int GRABHANDLE_PADDING = 3;
        internal const int GRABHANDLE_PADDING_AFTER = 4;
        internal const int GRABHANDLE_DEFAULT_EXTENT = 3;
        internal const int DEFAULT_TOOL_SPACING = 0;
        internal const int VERTICAL_SEPARATOR_WIDTH = 6;
        internal const int HORIZONTAL_SEPARATOR_HEIGHT = 5;


        internal const int CloseButtonExtraPadding = 2;

		#endregion // Constants

		#region Variables

        private bool toolsHaveBeenBumped = false;
        private bool autoDropDownMode = false;
        private ToolsCollection tools = null;
        private QuickCustomizeToolBase quickCustomizeTool = null;
        private bool triedToCreateQuickCustomize = false;
        private bool inherited = false;
        private bool initialDockPending;

		private AccessibleObject accessibleObject = null;
		private string accessibleName = null;
		private string accessibleDescription = null;

        private NonInheritedTools nonInheritedTools;

		#endregion // Variables
		
		#region Abstract Properties
		/// <summary>
		/// The UltraToolbarsManager that owns this toolbar.
		/// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract UltraToolbarsManager ToolbarsManager { get; }

        /// <summary>
        /// Gets the <see cref="UIRole"/> this element.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract UIRole UIRole { get; }
		#endregion // Abstract Properties

		#region Abstract Internal Properties

        internal abstract AccessibleObject AccessibleParent { get; }
        internal abstract bool CanBeDragged { get; }
        internal abstract ToolbarSettingsBase SettingsInternal { get; }
        internal abstract ToolbarType ToolbarType { get; }
        internal abstract Type UIElementType { get; }

		#endregion Abstract Internal Properties

		#region Abstract Internal Methods

		internal abstract void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID );
        internal abstract UltraToolbarBase Clone();
		internal abstract AccessibleObject Navigate( AccessibleNavigation navdir );

		#endregion // Abstract Internal Methods

		#region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public UltraToolbarBase() { }
        #endregion Constructor    
        
        #region SerializationConstructor

		/// <summary>
		/// Constructor called during descrialization
		/// </summary>
		/// <param name="info">The SerializationInfo object containing the information required to serialize this instance.</param>
		/// <param name="context">The System.Runtime.Serialization.StreamingContext structure containing the source and destination of the serialized stream associated with this instance.</param>
        protected UltraToolbarBase(SerializationInfo info, StreamingContext context)
        {
            // Loop through each item that was in the serialization-stream and 
            // reset the properties accordingly. Called during Deserialization.
            SerializationInfoEnumerator siEnum = info.GetEnumerator();
            while (siEnum.MoveNext())
            {
                SerializationEntry entry = siEnum.Current;
                switch (entry.Name)
                {
                    case "AccessibleDescription":
                        this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), this.accessibleDescription);
                        break;

                    case "AccessibleName":
                        this.accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), this.accessibleName);
                        break;
                        
                    case "Key":
                        this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
                        break;
                         
                    case "Tag":
                        this.DeserializeTag( entry );
                        break;

                    case "Tools":
                        this.tools = (ToolsCollection)Utils.DeserializeProperty(entry, typeof(ToolsCollection), null);
                        break;

                    default:
                        break;
                }
            }            
        }
        #endregion		
        
		#region GetObjectData
		/// <summary>
		/// Used to support the <see cref="ISerializable"/> interface.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeAccessibleDescription())
                Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);

            if (this.ShouldSerializeAccessibleName())
                Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);
            
            Utils.SerializeProperty(info, "Key", this.Key);

            if (this.ShouldSerializeTools())
                Utils.SerializeProperty(info, "Tools", this.tools);

            this.SerializeTag( info );
            this.GetObjectData(info, context);
		}
		#endregion		
        
        #region OnRemovedFromCollection
        /// <summary>
        /// Called after the item has been removed from a collection.
        /// </summary>
        /// <param name="collection">The collection the item is being removed from.</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
        {

			if ( null != this.quickCustomizeTool && this.quickCustomizeTool.IsOpen )
				this.quickCustomizeTool.CloseDropDown( false );

            base.OnRemovedFromCollection(collection);
        }

        #endregion OnRemovedFromCollection        
        
        #region ToString
        /// <summary>
        /// Returns a string representation of the object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            string key = this.Key;

            if (key != null && key.Length > 0)
            {
                sb.Append("[");
                sb.Append(this.Key);
                sb.Append("]");
            }

            return sb.ToString();
        }
        #endregion ToString
		
		#region Accessibility Related Properties

		#region AccessibleDescription

		/// <summary>
		/// Optional property used to specify a UI description for accessibility clients, such as as Microsoft Active Accessibility (MSAA). This may be this be used in Screen Reader products, for example. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="AccessibleName"/>
		/// </remarks>
        [LocalizedCategory("LC_Accessibility")]
        [LocalizedDescription("LD_UltraToolbar_P_AccessibleDescription")]
		public string AccessibleDescription 
		{
			get
			{
				return this.accessibleDescription;
			}
			set
			{
				if ( value == this.accessibleDescription )
					return;

                this.VerifyCanBeModified();

				this.accessibleDescription = value;

				this.NotifyPropChange( PropertyIds.AccessibleDescription );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AccessibleDescription"/> property has been set.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="AccessibleDescription"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAccessibleDescription()
		{
			return ( null != this.accessibleDescription && this.accessibleDescription.Length > 0 );
		}			
		
		/// <summary>
		/// Resets the <see cref="AccessibleDescription"/> property to its default value.
		/// </summary>
		/// <seealso cref="AccessibleDescription"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = null;
		}

		#endregion // AccessibleDescription

		#region AccessibleName

		/// <summary>
		/// Optional property used to specify a UI name for accessibility clients, such as Microsoft Active Accessibility (MSAA). This may be used in Screen Reader products, for example. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="AccessibleDescription"/>
		/// </remarks>
        [LocalizedCategory("LC_Accessibility")]
        [LocalizedDescription("LD_UltraToolbar_P_AccessibleName")]
		public string AccessibleName 
		{
			get
			{
				return this.accessibleName;
			}
			set
			{
				if ( value == this.accessibleName )
					return;

                this.VerifyCanBeModified();

				this.accessibleName = value;
				this.NotifyPropChange( PropertyIds.AccessibleName );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AccessibleName"/> property has been set.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="AccessibleName"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAccessibleName()
		{
			return ( null != this.accessibleName && this.accessibleName.Length > 0 );
		}			
		
		/// <summary>
		/// Resets the <see cref="AccessibleName"/> property to its default value.
		/// </summary>
		/// <seealso cref="AccessibleName"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetAccessibleName()
		{
			this.AccessibleName = null;
		}

		#endregion // AccessibleName

        #region AccessibilityObject

        /// <summary>
        /// Returns an accessibility object for this element.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public AccessibleObject AccessibilityObject
        {
            get
            {
                if ( null == this.accessibleObject )
                {
                    UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

                    if ( null != toolbarsManager )
                        this.accessibleObject = toolbarsManager.CreateAccessibilityInstance(this);
                    else
                        this.accessibleObject = ( new ToolbarAccessibleObject(this) ).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }

        #endregion // AccessibilityObject
		#endregion // Accessibility Related Properties
        #region Abstract Public Properties
		
		/// <summary>
		/// The height in pixels of the toolbar regardless of whether it is visible or not
		/// </summary>
		[
		Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual int Height
		{
			get
			{
				return this.CalcHeight( true );
			}
		}

		/// <summary>
		/// Returns the collection of non-inherited tools. Non-inherited tools come from this particular toolbar while inherited tools come from the RootTools collection.
		/// </summary>
		/// <remarks>
		/// <para>Once you query this collection, this collection and the Tools collection become synchronized meaning that you won't have to serialize this collection since the Tools collection is already serialized.</para>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public NonInheritedTools NonInheritedTools
        {
            get
            {
                if (this.nonInheritedTools == null)
                    this.nonInheritedTools = new NonInheritedTools(this.Tools);

                return this.nonInheritedTools;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeNonInheritedTools()
        {
            return this.ShouldSerializeTools() && this.NonInheritedTools.Count > 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetNonInheritedTools()
        {
            this.NonInheritedTools.Clear();
        }

		/// <summary>
		/// Returns the collection of tools for this toolbar.
		/// </summary>
		[
        LocalizedCategory("LC_Data"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        LocalizedDescription("LD_UltraToolbar_P_Tools")
		]
		public ToolsCollection Tools
		{
			get
			{
				// Create the collection on demand so that it is always available
				// (e.g. for Add, Contains and Count).
				//
				if (this.tools == null)
				{
					this.tools = new ToolsCollection(this);
					this.tools.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.tools;
            }
		}

        internal bool HasTools
        {
            get { return null != this.tools && this.tools.HasTools; }
        }

		/// <summary>
		/// Returns true if this toolbar's collection of tools have been modified
		/// </summary>
		protected bool ShouldSerializeTools() 
		{			
			return (this.tools != null && (this.tools.Count > 0 || this.tools.HasUncustomizedTools));			
		}

		/// <summary>
		/// Resets the tools collection to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTools()
		{
			if ( null != this.tools )
				this.tools.Clear();
		}

		/// <summary>
		/// Returns the UIElement that represents the toolbar. Only valid when a toolbar has not been popped out as a floating toolbar
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>Accessing this property dynamically generates the user interface elements used to visually represent the Infragistics.Win.Toolbar.ToolbarControl .</p>
		/// </remarks>
		/// <returns>A Infragistics.Win.UIElement object.</returns>
		/// <seealso cref="UIElement.DescendantFromType(System.Type)"/>
		/// <seealso cref="Infragistics.Win.UIElement.ChildElements"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement UIElement
		{
			get
			{
                if (null == this.ToolbarsManager)
                    return null;

                return this.ToolbarsManager.GetUIElement(this.UIElementType, this);
			}
		}

		/// <summary>
		/// Returns true if this toolbar is visible and all of its parent objects are visible.
		/// </summary>
		/// <remarks> 
		/// <para class="body">
		/// The VisibleResolved property of the toolbar is based on it's own Visible property as well as the Visible property of all of its parent objects, for example the Visible property of the UltraToolbarsManager.
		/// </para>
		/// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool VisibleResolved
		{
			get
			{
				return this.VisibleResolvedInternal;
			}
		}

		internal virtual bool VisibleResolvedInternal
		{
			get { return this.IsVisible; }
		}

		/// <summary>
		/// Returns the width of the toolbar. This is only valid when the ToolbarFlow is set to <b>Horizontal</b>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Width
		{
			get
			{
				try 
				{
					// Since we're doing a lot of measuring and since Control.CreateGraphics may 
					// land up in kernel transitions, use DrawUtility graphics object caching.
					//
					Infragistics.Win.DrawUtility.BeginGraphicsCaching( );

					// shortcircuit processing if tools are null
					if ( null == this.Tools ) 
						return this.MinimumWidth;

					int toolSpacing = this.ToolSpacingResolved;
					int toolsWidth = 0;
					int visibleToolCount = 0;
					int i;
					int toolWidth;
					ToolBase tool;

					for ( i = 0; i < this.Tools.Count; i++ )
					{
						tool = this.Tools[i];
						if (tool.VisibleResolved) 
						{
							toolWidth = tool.WidthResolved;
							toolsWidth += toolWidth;
							visibleToolCount++;
							if (visibleToolCount > 1)
							{
								// if this is the first in a group and it isn't the first item in the toolbar add
								// six pixels for the separator
								if (tool.IsFirstInGroupResolved)
									toolsWidth += VERTICAL_SEPARATOR_WIDTH;

								// add the amount of padding between each tool
								toolsWidth += toolSpacing;
							}
						}
					}

					// add in the widths of the other tools that are parented to the toolbar 
					ToolBase[] extraTools = this.ExtraTools;
					int j;
					for ( j = 0; j < extraTools.Length; j++ )
					{
						if (toolsWidth > 0)
						{
                            if (extraTools[j].IsFirstInGroupResolved)
								toolsWidth += VERTICAL_SEPARATOR_WIDTH;

							// add the amount of padding between each tool
							toolsWidth += toolSpacing;
						}

						visibleToolCount++;
						toolsWidth += extraTools[j].WidthResolved;
					}

					// add in the widths of the minimize/maximize/close buttons
					Size size;
					if (this.CloseWindowTool != null)
					{
						visibleToolCount ++;
						// add in the widths of other tools that we always add in
						size = this.CloseWindowTool.CalculateLogicalSizeOfToolInstance();
						toolsWidth += size.Width;

						// Added extra padding in case floating close button is being shown. The close button can
						// extend outside of the toolbar.
						// 
						toolsWidth += CloseButtonExtraPadding;

						if (this.RestoreWindowTool != null)
						{
							toolsWidth += size.Width;
							visibleToolCount ++;
						}

						if (this.MinimizeWindowTool != null)
						{
							toolsWidth += size.Width;
							visibleToolCount ++;
						}
					}

					if (0 == visibleToolCount)
						return this.MinimumWidth;

					// add the extra width needed (could be separator, grabhandle, popout button, etc.)
					this.AddRequiredToolbarWidth(ref toolsWidth);

					if (this.GrabHandleWidth > 0)
						toolsWidth += GRABHANDLE_PADDING_AFTER;

					if ( this.NavigationToolbarButtonAreaWidth > 0 )
						toolsWidth += GRABHANDLE_DEFAULT_EXTENT;

					// add 2 pixels for the 3d borders around the toolbar
					if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
						toolsWidth += 2;

					// add the width of the docked borders
					// If not floating, then make sure the borders are included.
					if ( ! this.IsFloating  )
					{
						UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths( 
							this.BorderStyleDockedResolved, Border3DSide.Left | Border3DSide.Right );

						// Plus 1 is for the border without any 3D effects.
						toolsWidth += 1 + borderWidths.Left + borderWidths.Right;
					}

					return toolsWidth;
				}
				finally
				{
					// End the graphics caching block that we started above.
					//
					Infragistics.Win.DrawUtility.EndGraphicsCaching( );
				}
			}
		}
		#endregion Abstract Public Properties		
 
		#region Abstract Internal Properties

		internal virtual bool AllowCustomizeResolved
		{
			get { return true; }
		}

        internal virtual bool AreTransitionsEnabled
        {
            get { return false; }
        }

        internal bool AutoDropDownMode
        {
            get { return this.autoDropDownMode; }
            set { this.autoDropDownMode = value; }
        }

        internal virtual UIElementBorderStyle BorderStyleDockedResolved
        {
            get { return UIElementBorderStyle.None; }
        }

        internal virtual bool BumpedToolsOnly
        {
            get { return false; }
        }

        internal virtual bool BumpToolsWhenCustomizing
        {
			get
			{
				if ( null == this.OwningTaskPaneToolbar 
					&& this.ToolbarsManager.Customizing 
					&&  ( null == this.ToolbarsManager.CustomizeDialog
					|| this.ToolbarsManager.CustomizeDialog.ExpandToolbarsToDisplayAllTools ) )
				{
					return false;
				}

				return true;
			}
        }

        internal virtual bool CanBeModified
        {
            get { return true; }
        }

        internal virtual TextPlacement CaptionPlacementResolved
        {
            get { return TextPlacement.BelowImage; }
        }

        internal virtual SystemActionTool CloseWindowTool
        {
            get { return null; }
        }

        internal virtual IComparer<ToolBase> DefaultToolComparer
        {
            get { return this.SortToolsByIndex ? ToolBase.ToolIndexComparer.Instance : null; }
        }

        internal virtual AppearanceBase DockedAppearance
        {
            get { return null; }
        }

        internal virtual int DockedColumnInternal
        {
            get { return 0; }
        }

        internal virtual int DockedRowInternal
        {
            get { return 0; }
        }

        internal virtual ToolBase[] ExtraTools
        {
            get { return new ToolBase[0]; }
        }

        internal virtual bool FillEntireRowResolved
        {
            get { return true; }
        }

        internal virtual AppearanceBase FloatingAppearance
        {
            get { return null; }
        }

        internal virtual int GrabHandleWidth
        {
            get { return 0; }
        }

        internal bool HasCapture
        {
            get { return this == this.ToolbarsManager.ToolbarWithCapture; }
        }

        internal bool Inherited
        {
            get { return this.inherited; }
            set { this.inherited = value; }
        }

        internal bool InitialDockPending
        {
            get { return this.initialDockPending; }
            set { this.initialDockPending = value; }
        }

        internal virtual bool IsAnyToolOpen
        {
            get
            {
                if (null != this.quickCustomizeTool && this.quickCustomizeTool.IsOpen)
                    return true;

                if (this.ShowSystemMenu && null != this.ToolbarsManager.SystemMenu && this.ToolbarsManager.SystemMenu.IsOpen)
                    return true;

                foreach (ToolBase tool in this.Tools)
                {
                    if (null != tool.PopupTool && tool.PopupTool.IsOpen)
                        return true;
                }

                return false;
            }
        }

        internal virtual bool IsBumpedToolsToolbar
        {
            get { return false; }
        }

        internal ImageList ImageListResolved
        {
            get { return this.ToolbarsManager.GetImageList( this.UseLargeImagesResolved ); }
        }

		private bool menuAnimationActive = true;
        internal bool IsMenuAnimationActive
        {
			get { return this.menuAnimationActive; }
			set { this.menuAnimationActive = value ;}
        }


        internal virtual bool IsFloating
        {
            get { return false; }
        }

        internal virtual bool IsVertical
        {
            get { return false; }
        }

        internal virtual UltraToolbarBase MainRootToolbar
        {
            get { return null; }
        }

        internal virtual SystemActionTool MinimizeWindowTool
        {
            get { return null; }
        }

        internal virtual int MinimumWidth
        {
            get
            {
                int minToolWidth = this.MinimumToolWidth;

                // If we're trying to calculate the minimum width without the bumping logic then set
                // the bumpTools flags to false and then adding in the width required for toolbar.
                // Also maintain the "bumps tools" flag because we don't want to recalculate its value.
                //
                bool maintainToolsHaveBeenBumpedFlag = false;

                if (!this.toolsHaveBeenBumped)
                {
                    int visibleCount = 0;
                    foreach (ToolBase tool in this.Tools)
                    {
                        if (tool.IsVisible(false))
                        {
                            visibleCount++;

                            if (visibleCount > 1)
                            {
                                this.toolsHaveBeenBumped = true;
                                maintainToolsHaveBeenBumpedFlag = true;
                                break;
                            }
                        }
                    }
                }

                this.AddRequiredToolbarWidth(ref minToolWidth);

                if (maintainToolsHaveBeenBumpedFlag)
                    this.toolsHaveBeenBumped = false;

                // We need to take into account any borders around every tool
                // in the office2000 style.
                //
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    minToolWidth += 2;

                // As well as any grabhandle that could be showing along with the padding, if any.
                if (this.GrabHandleWidth > 0)
                    minToolWidth += 4;

                if ( this.NavigationToolbarButtonAreaWidth > 0 )
                    minToolWidth += GRABHANDLE_DEFAULT_EXTENT;

                if ( ! this.IsFloating )
                {
                    UIElementBorderWidths borderWidths = this.CalculateBorderWidths( this.BorderStyleDockedResolved, Border3DSide.Left | Border3DSide.Right );
                    minToolWidth += 1 + borderWidths.Left + borderWidths.Right;
                }

                return minToolWidth;
            }
        }

        internal virtual int MinimumToolWidth
        {
            get
            {
                int minToolWidth = 0;
				int maxPriority = 0;
				bool breakOut = this.SortToolsByIndex;

				if (null != this.tools && this.tools.Count > 0)
				{
					for (int i = 0; i < this.tools.Count; i++)
					{
						ToolBase tool = this.tools[i];
						bool considerBumpedStatus = false;

						// We shouldn't be including all the grouped together controls of ControlContainerTool
						// in the minimum width calculations.
						//
						if ( tool is ControlContainerTool )
							considerBumpedStatus = true;

						if ( tool.IsVisible( considerBumpedStatus ) && ( 0 == minToolWidth || maxPriority < tool.SharedProps.Priority ) )
						{
							maxPriority = tool.SharedProps.Priority;
							minToolWidth = tool.WidthResolved;

							if ( breakOut )
								break;
						}
					}
				}

				// Since this toolbar can have tools attached to it, other the the tools from the collection,
				// we need to check all those tools as well.  The ExtraTools property will return
				// those tools for us.
				ToolBase [] extraTools = this.ExtraTools;

				for (int i = 0; i < extraTools.Length; i++)
				{
					minToolWidth = Math.Max(minToolWidth, extraTools[i].WidthResolved);
				}

                if ( 0 == minToolWidth )
                    minToolWidth = 16;

                return minToolWidth;
            }
        }

        internal virtual int NavigationToolbarButtonAreaHeight
        {
            get { return 0; }
        }

        internal virtual int NavigationToolbarButtonAreaWidth
        {
            get { return 0; }
        }

        internal virtual int NavigationToolbarRecentHistoryButtonHeight
        {
            get { return 0; }
        }

        internal virtual int NavigationToolbarRecentHistoryButtonWidth
        {
            get { return 0; }
        }

        internal virtual UltraTaskPaneToolbar OwningTaskPaneToolbar
        {
            get { return null; }
        }

        internal virtual int PaddingTopResolved
        {
            get { return 0; }
        }

        internal virtual int PaddingBottomResolved
        {
            get { return 0; }
        }

        internal virtual int PaddingLeftResolved
        {
            get { return 0; }
        }

        internal virtual int PaddingRightResolved
        {
            get { return 0; }
        }

        internal virtual SystemActionTool RestoreWindowTool
        {
            get { return null; }
        }

        internal QuickCustomizeToolBase QuickCustomizeTool
        {
            get
            {
                if (null == this.quickCustomizeTool && !this.triedToCreateQuickCustomize)
                {
                    this.triedToCreateQuickCustomize = true;
                    this.quickCustomizeTool = this.CreateQuickCustomizeTool();
                }

                return this.quickCustomizeTool;
            }
        }

        internal int QuickCustomizeToolWidth
        {
            get
            {
                if (!this.ShowQuickCustomizeTool || this.IsFloating)
                    return 0;

                return this.QuickCustomizeTool.CalculateLogicalSizeOfToolInstanceHelper().Width;
            }
        }

        internal virtual int QuickCustomizeToolMinHeight
        {
            get
            {
                if (!this.ShowQuickCustomizeTool || this.IsFloating)
                    return 0;

                return 22;
            }
        }

        internal virtual bool RestrictToolToToolbarWidth
        {
            get { return false; }
        }

        internal virtual UltraToolbarBase[] RootToolbars
        {
            get { return null; }
        }

        internal virtual bool ShouldReparentContainedControlsOnMerge
        {
            get { return this.VisibleResolved; }
        }

        internal virtual bool ShowAddRemoveButtonsInQuickCustomize
        {
            get { return false; }
        }

        internal virtual bool ShowFloatingWindowCaption
        {
            get { return false; }
        }

        internal virtual bool ShowQuickCustomizeTool
        {
            get
            {
                // Before comparing, make sure quick customize tool has been instantiated.
				// 
				if ( null == this.QuickCustomizeTool )
					return false;

				// No quick customize buttons while customizing without the MS colors.
				//
				if ( null != this.ToolbarsManager && this.ToolbarsManager.Customizing 
					&& null == this.ToolbarsManager.MSColors )
					return false;

				if ( null != this.OwningTaskPaneToolbar )
					return false;

				// If its a task pane, return false because quick customize floats over the
				// task pane text.
				// 
				if ( this is UltraTaskPaneToolbar )
					return false;

				// If the toolbar is embeded within a tearaway, then the tearaway is already
				// being controlled by the respective popup tool and therefore don't show the
				// quick customize button.
				//
				if ( null != this.TearawayToolOwnerInternal )
				{
					// A control container tool of a popup control container tool is embedded
					// directly into the toolbar, so we ignore it.
					// 
					if  (  1 == this.Tools.Count 
						&& null != this.Tools[0].UnderlyingTool
						&& this.Tools[0].UnderlyingTool is PopupControlContainerToolBase )
					{
						return false;
					}

					PopupToolBase poppupToolOwner = this.TearawayToolOwnerInternal as PopupToolBase;
					if ( null != poppupToolOwner && poppupToolOwner.HasPopupToolbar
						&& poppupToolOwner.PopupToolbar == this )
						return false;
				}

				if ( this.IsBumpedToolsToolbar )
					return false;

				// Return true if the AllowCustomizeResolved is true and the ShowQuickCustomizeButton
				// is true, otherwise only show it for a docked toolbar whose tools have been bumped.
				//
				if ( !this.AllowCustomizeResolved || !this.ToolbarsManager.ShowQuickCustomizeButton )
				{
					if ( this.IsFloating || !this.toolsHaveBeenBumped )
						return false;
				}

				// The below is added for UWT to support Menus style.
				if ( this.IsMainMenuBarInternal )
					return this.ToolbarsManager.IsNonOffice2000Style && this.IsFloating;

				return true;
            }
        }

        internal virtual bool ShowSystemMenu
        {
            get { return false; }
        }

        internal virtual bool ShowToolTipsResolved
        {
            get { return true; }
        }

        internal virtual bool SortToolsByIndex
        {
            get { return true; }
        }

        internal virtual Size SystemMenuToolSize
        {
            get { return Size.Empty; }
        }

        internal virtual int TargetPositionInDockedRow
        {
            get { return 0; }
            set {}
        }

        internal virtual ToolBase TearawayToolOwnerInternal
        {
            get { return null; }
        }

        internal virtual ToolDisplayStyle ToolDisplayStyleResolved
        {
			get { return ToolDisplayStyle.DefaultForToolType; }
        }

        internal virtual ToolOrientation ToolOrientationResolved
        {
            get { return ToolOrientation.BaseOnToolbarOrientation; }
        }

        internal virtual int ToolSpacingResolved
        {
            get { return DEFAULT_TOOL_SPACING; }
        }

        #endregion // Abstract Internal Properties
		
		#region Private Properties

        internal int MaxToolHeight
        {
            get { return this.GetMaxToolHeight(true); }
        }

		internal bool ToolsHaveBeenBumped
		{ 
			get { return this.toolsHaveBeenBumped; }
		}

		#endregion Private Properties

		#region UnderlyingToolbar
		/// <summary>
		/// Returns the underlying toolbar in the case where this instance of AbstractToolbar is actually one toolbar
		/// whose content has been flattened into multiple toolbars (as is the case when the ToolbarsManager.FlattenMdiChildTools
		/// property is True).
		/// Returns null if this toolbar is not a flattened toolbar.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ToolbarsManager.FlattenMdiChildTools"/>
		/// <seealso cref="UltraToolbar.UnderlyingToolbar"/>
		/// <seealso cref="UltraToolbarBase.UnderlyingToolbar"/>
		/// <seealso cref="UltraToolbarsManager.AfterMdiChildToolbarCreated"/>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual UltraToolbar UnderlyingToolbar
		{
			get { return null; }
		}
		#endregion // UnderlyingToolbar

		#region UseLargeImages

        internal virtual bool UseLargeImagesResolved
        {
            get { return false; }
        }
		#endregion // UseLargeImages

		#region WrapTools

        internal virtual bool WrapTools
        {
            get
            {
                if (this.IsMainMenuBarInternal)
                    return true;

                if (this.ToolbarType == ToolbarType.Popup)
                    return true;

                return false;
            }
        }
		#endregion // WrapTools

		#region IsVisible

        protected virtual bool IsVisible
        {
            get { return true; }
        }
		#endregion // IsVisible

		#region Reset
		/// <summary>
		/// Resets all properties of the toolbar/command bar to their default values.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetTag( );

			this.ResetAccessibleDescription();
			this.ResetAccessibleName();

        }
		#endregion // Reset

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.tools )
				this.NotifyPropChange( PropertyIds.Tools, propChange );
		}
		#endregion // OnSubObjectPropChanged		

		#region GetObjectData
		/// <summary>
		/// GetObjectData
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
		#endregion // GetObjectData

		#region Non-Virtual Methods

        #region AdjustToolWidths

        internal void AdjustToolWidths(int extent)
        {
			// in design-time or when the toolbars are being customized and we aren't forcing the bumping logic we
			// always show them so don't calculate anything
			if (this.ToolbarsManager.Customizing &&
				!this.BumpToolsWhenCustomizing)
				return;

			int widthRequired = 0;
			int visibleToolCount = 0;
			int incrementBy = 0;
			int totalOverflowWidth = 0;



			// Create an array that we populate with the widths of every tool.  This array
			// will also include the extra tools if any so we save ourselves from 
			// calculating the widths several times.
			//
			int [] toolWidths	= null;
			int [] minToolWidths = null;

			List<ToolBase> springTools = null;


			int allToolsCount = this.Tools.Count;
			ToolBase [] extraTools = this.ExtraTools;

			allToolsCount += extraTools.Length;

			if ( allToolsCount < 1 )
				return;

			toolWidths	= new int[ allToolsCount ];
			minToolWidths = new int[ allToolsCount ];


			ToolBase [] allTools  = new ToolBase[ allToolsCount ];

			ToolBase tool;
			int widthDiff;
			int i;

			try
			{
				this.Tools.CopyTo(allTools, 0);
							
				int extraToolIndex = this.Tools.Count;

				// Add the extra tools at the end of the list of tools.
				//
				for ( int j = 0; j < extraTools.Length; j++ )
					allTools[ extraToolIndex++ ] = extraTools[j];


				// Calculate the widths and minimum widths of all the tools. Validate which tools are spring tools and
				// and of those which have min widths set less than their widths.
				//
				for ( i = 0; i < allToolsCount; i++ )  
				{
					tool = allTools[i];
					// We need to recalculate the bumped state for each tool.
					//
					tool.BumpedFromToolbar = false;

					// We need to initialize this to 0 each time. Otherwise if Width is called below, it may return 
					// a value other the 0.
					tool.SpringWidth = 0;

					// Calculate the width of each tool. If the tool is not visible then set its width to 0.
					if ( tool.VisibleResolved )
						toolWidths[i] = tool.WidthResolved;
					else
						toolWidths[i] = 0;

					// For spring tools get their min widths. If the min width is less than the tool's actual width
					// then we know this tool is really a spring tool. Keep track of these spring tools with their
					// spring amount (width - minWidth).
					//
					if ( toolWidths[i] > 0 && tool.SpringResolved )
					{	
						visibleToolCount++;

						minToolWidths[i] = tool.MinWidthResolved;

						widthDiff = toolWidths[i] - minToolWidths[i];

						if ( widthDiff > 0 )
						{
							if ( null == springTools )
								springTools = new List<ToolBase>(5);

							springTools.Add( tool );

							totalOverflowWidth += widthDiff;
						}
					}
				}

				// Calculate the total actual width needed by toolbar. If the toolbar can fit then
				// we don't have to bump tools or check if we need to expand any spring tools.
				//
				// Save the bumped state because we need to reuse it above and set it back
				// to false to make sure the width calculation isn't confused by the current
				// bumped state
				bool saveToolsHaveBeenBumped = this.toolsHaveBeenBumped;
				this.toolsHaveBeenBumped = false;
				try
				{
					widthRequired = this.Width;
				}
				finally
				{
					// Restore the bumped state
					this.toolsHaveBeenBumped = saveToolsHaveBeenBumped;
				}
            

				if ( widthRequired == extent )
					return;

				// Bumped tools toolbars display all of their tools.
				if ( this.IsBumpedToolsToolbar )
					return;

				#region Expand spring tools to fill target
				//----------------------------------------------------------------------------------------
				//	If toolbar is too narrow...
				if ( widthRequired < extent)
				{
					// if the toolbar is still within the maximum bounds of the screen then don't adjust unless
					// this toolbar allows its tools to fill the width (FillWholeBar == true)
					if ( this.FillEntireRowResolved && visibleToolCount > 0 )
					{
						// calculate the amount of space left to share among the spring tools
						int availableWidth = extent - widthRequired;

						// The spring tools will grow as much as they can until all of the available space has been 
						// used up.  On each iteration we share an equal amount of the available space with each spring tool. When
						// a spring tool reaches its maximum size it no longer participates in the resizing while the other
						// spring tools continue to grow with the remaining space.  And example will illustrate how this is accomplished.
						//
						//  TOTAL AVAILBLE SPACE = 100 pixels
						//
						//	TOOL:  WIDTH		   MINWIDTH		MAXWIDTH
						//  1         20				10			10000
						//  2         20				10				40
						//  3		  10			7				10000
						//
						// first itteration:  We share equally the available space giving 0 pixels to the non-spring tools and
						//					  33.33 pixels to the spring tools
						//
						//  1         20 + 33.33	    10			10000
						//  2         40  (too big, it considers itself non spring tool from now on)
						//  3		  10 + 33.33	7			10000
						//
						// SECOND itteration: We share equally the 13.33 pixels available.
						//	
						//  1         20 + 33.33 + 6.66	10			10000
						//  3		   10 + 33.33 + 6.66	7			10000
						//
						//  THIRD itteration: We share equally the 6.66 pixels available.
						//
						//  1         20 + 33.33 + 6.66 + 3.33	10			10000
						//  3		  10 + 33.33 + 6.66	+ 3.33		7			10000
						//
						//  NOTE: 50 pixels has been distributed, we still have 50 pixels left however,
						//		  there are only two spring tools so these two tools will get (50/2) 25 extra pixels each.
						//



						// number of times to distribute extra space
						incrementBy = Math.Min(availableWidth, availableWidth / visibleToolCount + 1);
						do
						{
							int tallVisibleToolCount = 0;
							// Share equal amount of space with each spring tool
							for ( i = 0; i < allToolsCount; i++ )
							{
								tool = allTools[i];
								if (tool.VisibleResolved && tool.SpringResolved)
								{
									int tmp = tool.SpringWidth == 0 ? toolWidths[i] : tool.SpringWidth;
									int tmpWidth	 = tmp + Math.Min(incrementBy, availableWidth);
									if ( tool.LimitSpringUsingMaxWidth )
									{
										int maxToolWidth = tool.MaxWidthResolved;

										// If the parent of this tool doesn't set a max, then don't set a max.  This way
										// we help provide clipped text if there isn't room to draw the whole thing.
										if ( maxToolWidth > 0 )
										{
											// Check to see if the spring tool has reached its maximum size.  If so then we don't
											// want it to participate in the resize or ask for extra space.
											//
											if (tool.SpringWidth == maxToolWidth)
												continue;

											tmpWidth = Math.Max ( toolWidths[i], Math.Min ( tmpWidth, maxToolWidth ) );

											// If this spring tool has reached its maximum size then it contributes nothing 
											// to the resize in regards to counting how many spring tools there are we (supporting the sharing 
											// of the extra space).  In other words, if we have a total of 30 pixels with 3 spring tools each at
											// 10 pixels in width yet only the 1st two tools can support growing to 20 pixels because of the max size
											// then each spring tool will get 10 extras pixels making the 1st two tools 20 max wide.
											//
											if ( tmpWidth < maxToolWidth )
												tallVisibleToolCount++;
										}
										else
										{
											tallVisibleToolCount++;
										}
									}
									else
										tallVisibleToolCount++;						

									// Keep track of amount of space to distribute
									availableWidth -= ( tmpWidth - toolWidths[i] );

									tool.SpringWidth = tmpWidth;
								}
							}

							if ( 0 == tallVisibleToolCount )
								break;
                        
							if (availableWidth > 0)
								incrementBy = Math.Min(availableWidth, availableWidth / tallVisibleToolCount + 1);

						} while (availableWidth > 0);
					}

					return;
				}
				//--------------------------------------------------------------------------------------
				#endregion Expand spring tools to fill target
			}
			finally
			{
				// When checking if it can fit temporarily set the toolsHaveBeenBumped to true in order
				// to get the quick customize tool button into consideration. Without the toolsHaveBeenBumped
				// flag set, Width property does not include the quick customize tool button.
				// 
				if ( !this.ShowQuickCustomizeTool )
				{
					toolsHaveBeenBumped = true;

					if ( this.ShowQuickCustomizeTool )
						widthRequired += this.QuickCustomizeToolWidth;
				}

				// Reset the bumped flag after getting the width value.
				//
				toolsHaveBeenBumped = false;
			}

            #region Bump tools
            //------------------------------------------------------------------
            //  NOTE: we should never get here if our width required is less
            //		  than the extent (width) of the toolbar.
            //		  If we do get here then we need to hide toolbar tools by
            //		  deciding the bumping order.

            int rejectWidth = widthRequired - extent;
            int bumpedGroupCount = 0;

            bool wrapTools   = this.WrapTools;

            // This loop bumps the tools that are wider than the toolbar by themselves.
            if (!wrapTools && !this.SortToolsByIndex)
            {
                for (int iTool = 0; iTool < allToolsCount; ++iTool)
                {
                    if (toolWidths[iTool] > extent)
                    {
                        // Get the tool at the current index
                        ToolBase overflowTool = allTools[iTool];

                        // Check to see if this tool has a spring width
                        if (overflowTool.SpringResolved)
                        {
                            // Check to see if the allocated space is less than the minimum
                            // space needed to draw the tool.
                            if (minToolWidths[iTool] > extent)
                            {
                                toolsHaveBeenBumped = true;
                                overflowTool.BumpedFromToolbar = true;

                                if (overflowTool.IsFirstInGroupResolved)
                                    bumpedGroupCount++;

                                rejectWidth -= toolWidths[iTool];
                            }
                        }
                        else
                        {
                            toolsHaveBeenBumped = true;

                            if (overflowTool.IsFirstInGroupResolved)
                                bumpedGroupCount++;

                            overflowTool.BumpedFromToolbar = true;
                            rejectWidth -= toolWidths[iTool];
                        }
                    }
                }
            }

            if (rejectWidth <= 0)
                return;

            // if the tools that are bumped don't make up for the total required width
            // we need to look at shrinking spring tools too.
            // The difference b/w the minwidth and actual width is stored in the space
            // available variable. The width to which all the spring tools need to be 
            // shrunk is recorded in the SpringWidth property.
			//
			if ( null != springTools )
			{
				// Sort the shrinkable tools in the decreasing order or sorting index value.
				//
				if ( springTools.Count > 1 )
					springTools.Sort( this.DefaultToolComparer );

				int availableShrinkSpace = Math.Min( totalOverflowWidth, rejectWidth );

				// this loop will compute the size to which each tool has to be shrunk to fit the target.
				// availableShrinkSpace variable maintains a running total of the pixels that are left 
				// over after each shrink. Initially this is equal to the total sum of pixels that are
				// available for shrinking. This loop ends when all the pixels that are needed for
				// shrinking (totalOverFlowWidth) are accounted for.
				//
				for ( i = 0; i < springTools.Count; i++ )
				{
					tool = springTools[i];

					if ( tool.BumpedFromToolbar )
						continue;

					int index = tool.Index >= 0 ? tool.Index : Array.IndexOf( allTools, tool, this.Tools.Count );

					widthDiff = toolWidths[ index ] - minToolWidths[ index ];
					int spaceConsumed = Math.Min( availableShrinkSpace, widthDiff );
					tool.SpringWidth = toolWidths[ index ] - spaceConsumed;
					toolWidths[index] = tool.SpringWidth;

					availableShrinkSpace -= spaceConsumed;
					rejectWidth			 -= spaceConsumed;

					// At this point all the spring tools have been shrunk to its desired
					// sizes. Bail if we dont have to reject any other tools.
					// 
					if ( availableShrinkSpace < 1 )
						break;
				}
			}

			// If everything made it in then bail. Wrapped tools are never bumped.
			//
			if ( rejectWidth < 1 || this.WrapTools )
				return;

			// since we didn't have enough room to shrink all of the spring tools to their
			// minwidth we need to start rejecting tools that don't have a spring width
			List<ToolBase> widthSortedTools = new List<ToolBase>( allTools );

			// Sort the tools based on their priority
			widthSortedTools.Sort( this.DefaultToolComparer );

			// iterate through the sorted tools array and check the tools' visible status one at a time.
			int separatorWidth = this.ToolSpacingResolved;
			for ( int j = 0; j < widthSortedTools.Count; j++ )
			{
				ToolBase overflowTool = widthSortedTools[ j ];
				if ( overflowTool.VisibleResolved && ! overflowTool.BumpedFromToolbar )
				{
					int index = overflowTool.Index >= 0 ? overflowTool.Index : Array.IndexOf( allTools, overflowTool, this.Tools.Count );
					int rejectToolWidth = toolWidths[ index ];

					toolsHaveBeenBumped = true;
					overflowTool.BumpedFromToolbar = true;

					rejectWidth -= rejectToolWidth + separatorWidth;

					if ( overflowTool.IsFirstInGroupResolved )
						bumpedGroupCount ++;

					// Bumped groups also free up their separators, so once the remaining
					// reject width is within that range recalculate it from the actual width.
					if ( bumpedGroupCount * 6 >= Math.Abs( rejectWidth ) )
						rejectWidth = this.Width - extent;

					if ( rejectWidth < 1 )
						return;
				}
			}
            //-------------------------------------------------------------------------------------------
            #endregion Bump tools
        }
        #endregion AdjustToolWidths

        #region CalcHeight

        internal int CalcHeight(bool considerBumpedStatus)
        {
			int height = 0;
			try
			{
				Infragistics.Win.DrawUtility.BeginGraphicsCaching( );

				if ( ! this.IsFloating && null == this.OwningTaskPaneToolbar && null != this.ToolbarsManager )
				{

					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this );

					if ( null != dockArea 
						// If the toolbar wraps tools calculate the heights with dock area size
						// otherwise it will always be single row in height.
						//
						&& ( this.WrapTools || this.ToolbarsManager.Customizing && !this.BumpToolsWhenCustomizing ) )
					{
						ToolAreaInformation toolAreaInfo = ToolAreaInformation.FromToolbar( 
							this, dockArea.ClientAreaRect );

						return toolAreaInfo.ToolbarMetrics.Size.Height;
					}
				}

				int borderHeight = 0;

				if ( !this.IsFloating )
				{
					UIElementBorderWidths borderWidths = this.CalculateBorderWidths( 
						this.BorderStyleDockedResolved, Border3DSide.Top | Border3DSide.Bottom );

					borderHeight = borderWidths.Top + borderWidths.Bottom;
				}

				height = borderHeight + this.GetMaxToolHeight( considerBumpedStatus ) 
					+ this.PaddingTopResolved + this.PaddingBottomResolved;
				
			}
			finally
			{
				Infragistics.Win.DrawUtility.EndGraphicsCaching( );
			}

			return height;
        }

		#endregion // CalcHeight

		// The below CalculateBorderWidths methods take care of a null ToolbarsManager.
		//
		#region CalculateBorderWidths

		internal UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle style )
		{
			return this.CalculateBorderWidths( style, Border3DSide.All );
		}

		internal UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle style, Border3DSide sides )
		{
			if ( null != this.ToolbarsManager )
				return this.ToolbarsManager.CalculateBorderWidths( style, sides );
			else
				return DrawUtility.CalculateBorderWidths( style, sides );
		}

		#endregion // CalculateBorderWidths

        #region CancelPendingSubmenuDropDowns

        internal virtual void CancelPendingSubmenuDropDowns()
        {
			if ( this is UltraTaskPaneToolbar && ((UltraTaskPaneToolbar)this).NavigationMenuTool.IsMenuAgentCreated )
				 ((UltraTaskPaneToolbar)this).NavigationMenuTool.MenuAgent.CancelPendingDropDown();

            if (null != this.quickCustomizeTool)
                this.quickCustomizeTool.CancelPendingDropDowns();

			UltraToolbar ultraToolbar = this as UltraToolbar;
			if ( null != ultraToolbar && ultraToolbar.ShowSystemMenu &&
				null != ultraToolbar.ToolbarsManager.SystemMenu &&
				ultraToolbar.ToolbarsManager.SystemMenu.IsMenuAgentCreated )
			{
				ultraToolbar.ToolbarsManager.SystemMenu.MenuAgent.CancelPendingDropDown();
			}

            foreach (ToolBase tool in this.Tools)
            {
                if (null != tool.PopupTool)
                {
                    PopupToolBase popupTool = tool.PopupTool;

                    if (popupTool.IsMenuAgentCreated)
                        popupTool.MenuAgent.CancelPendingDropDown();
                }
            }
        }
		#endregion CancelPendingSubmenuDropDowns
        
        #region CloseOpenSubmenuTools

        internal void CloseOpenSubmenuTools(ToolBase excludeTool)
        {
			this.CloseOpenSubmenuTools(excludeTool, false);
        }

        internal virtual void CloseOpenSubmenuTools(ToolBase excludeTool, bool delay)
        {
			if ( this is UltraTaskPaneToolbar && excludeTool != ((UltraTaskPaneToolbar)this).NavigationMenuTool 
				&& ((UltraTaskPaneToolbar)this).NavigationMenuTool.IsMenuAgentCreated )
				((UltraTaskPaneToolbar)this).NavigationMenuTool.CloseDropDown( delay );

            if (this.OwningTaskPaneToolbar != null && excludeTool != this.OwningTaskPaneToolbar.NavigationMenuTool
                && this.OwningTaskPaneToolbar.NavigationMenuTool.IsMenuAgentCreated)
                this.OwningTaskPaneToolbar.NavigationMenuTool.CloseDropDown(delay);

            if (null != this.quickCustomizeTool &&
                this.quickCustomizeTool != excludeTool && this.quickCustomizeTool.IsOpen)
                this.quickCustomizeTool.MenuAgent.CloseDropDown( delay );

			UltraToolbar ultraToolbar = this as UltraToolbar;
            
            if (null != ultraToolbar && ultraToolbar.ShowSystemMenu &&
				null != ultraToolbar.ToolbarsManager.SystemMenu &&
				ultraToolbar.ToolbarsManager.SystemMenu != excludeTool &&
				ultraToolbar.ToolbarsManager.SystemMenu.IsOpen )
			{
				ultraToolbar.ToolbarsManager.SystemMenu.MenuAgent.CloseDropDown( delay );
            }

            foreach (ToolBase tool in this.Tools)
            {
				if ( tool.Equals( excludeTool ) )
					continue;

                if (null != tool.PopupTool)
                {
                    PopupToolBase popupTool = tool.PopupTool;

                    if (popupTool.IsMenuAgentCreated)
						popupTool.MenuAgent.CloseDropDown( delay );
                }
            }
        }
        #endregion CloseOpenSubmenuTools

        #region CreateQuickCustomizeTool

        internal virtual QuickCustomizeToolBase CreateQuickCustomizeTool()
        {
            return null;
        }
        #endregion CreateQuickCustomizeTool

        #region DisconnectMergedItems

        internal void DisconnectMergedItems()
        {
            if (this.HasTools)
                this.Tools.DisconnectMergedTools();
        }

        #endregion DisconnectMergedItems
        
		#region GetMetrics

		internal ToolbarMetrics GetMetrics( Size cachedSize, Size delta )
        {
            return new ToolbarMetrics(this, cachedSize, delta);
        }

		#endregion // GetMetrics	

		// This is used by the customize dialog as well to find out if there should be
		// a bumped tools toolbar. It works for all toolbars within the toolbars manager.
		//
		internal UltraToolbar GetBumpedToolsToolbar() 
		{

			// When the items are on *menus*, or when they belong to a floating toolbar, we can show
			// any items which fall over the edge of the available space within the floating toolbar / menu.
			if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 ||
				this.IsFloating )
			{
				// If the toolbar did not have its tools bumped don't return a bump toolbar.
				//
				if ( false == this.ToolsHaveBeenBumped )
					return null;

				return new UltraToolbar( this, new UltraToolbarBase[] {this} );
			}
			else
			{
				// WHen the toolbar is closed up as a menu, we need to get the "root" set of non-closed-up toolbars
				//  so we can prevent the root set's tools from appearing in the bumpedtools toolbar.

				// Tearaway toolbars and bumped tools toolbars don't get a bumped tools toolbar.
				//
				if ( null != this.TearawayToolOwnerInternal || this.IsBumpedToolsToolbar )
					return null;
                
				UltraToolbarBase[] rootToolbars = null;
				UltraToolbar bumpToolbar = null;

				try
				{
					rootToolbars = this.GetToolbarPickerRootToolbars( );

					if ( null == rootToolbars )
						return null;

					bumpToolbar = new UltraToolbar( this, rootToolbars );

					// If the bump toolbar has no tools then return null.
					//
					if ( null != bumpToolbar )
					{
						if ( bumpToolbar.Tools.Count > 0 )
							return bumpToolbar;
						else
							bumpToolbar.Dispose( );
					}
				}
				catch( Exception )
				{
					if ( null == this.ToolbarsManager )
					{
						throw;
					}
				}
                
				return null;
			}
		}

		internal virtual UltraToolbarBase[] GetToolbarPickerRootToolbars( )
		{
			return null;
		}

		#region GetMinimumFloatingSize


		internal virtual Size GetMinimumFloatingSize( )
		{
			Size minTitleSize = new Size( SystemInformation.ToolWindowCaptionButtonSize.Width * 3 + 6, 24 );

            if (this.ShowFloatingWindowCaption)
                minTitleSize.Height += this.ToolbarsManager.FloatingToolbarCaptionHeight;

			return minTitleSize;
		}

		#endregion // GetMinimumFloatingSize	

        #region GetMaxToolHeight

        internal int GetMaxToolHeight(bool considerBumpedStatus)
        {
			int height = 0;
			SystemActionTool closeTool;
			Size toolSize;

			foreach (ToolBase tool in this.Tools)
			{
				if (tool.IsVisible(considerBumpedStatus))
				{
					height = Math.Max(height, tool.Height);
				}
			}

			ToolBase[] extraTools = this.ExtraTools;
			for (int i = 0; i < extraTools.Length; i++)
			{
				height = Math.Max(height, extraTools[i].Height);
			}

			closeTool = this.CloseWindowTool;
			if (null != closeTool)
			{
				toolSize = closeTool.CalculateLogicalSizeOfToolInstance();
				height = Math.Max(height, toolSize.Height);
			}

            if (this.NavigationToolbarButtonAreaHeight > 0)
                height = Math.Max(height, this.NavigationToolbarButtonAreaHeight + GRABHANDLE_PADDING_AFTER + GRABHANDLE_DEFAULT_EXTENT);

			if (height == 0)
                return Math.Max(this.QuickCustomizeToolMinHeight, 16);
			else
                return Math.Max(this.QuickCustomizeToolMinHeight, height);
        }
        #endregion GetMaxToolHeight

		#region GetToolsThatMatchMnemonic

		internal virtual void GetToolsThatMatchMnemonic( char charCode, List<IProcessMnemonic> toolsForThisMnemonic )
		{
			foreach ( ToolBase tool in this.Tools )
			{
				if ( tool.IsMnemonic( charCode ) )
					toolsForThisMnemonic.Add( tool );
			}
		}

		#endregion // GetToolsThatMatchMnemonic

        #region HookupTools

        internal virtual void HookupTools()
        {
            this.Tools.HookUpTools();
        }
        #endregion HookupTools
        
		#region Initialize
		
		internal virtual void Initialize( object owner )
		{
			this.InternalSetParentCollection( owner is ToolbarsCollection ? (ToolbarsCollection)owner : null );

			if ( null != this.tools )
			{
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.tools.Initialize( this );
			}
		}
		#endregion // Initialize

		#region InitializeFrom
		
		internal virtual void InitializeFrom( UltraToolbarBase toolbar )
		{
			if ( null == toolbar )
				return;

			// The tag is not copied so that a cloned toolbar doesn't share it with the
			// toolbar it was cloned from.

			this.accessibleDescription = toolbar.accessibleDescription;
			this.AccessibleName		 = toolbar.accessibleName;
		}
		#endregion // InitializeFrom

		#region InternalClearBumpedFlag

		internal void InternalClearBumpedFlag()
		{
			this.toolsHaveBeenBumped = false;
		}
		#endregion // InternalClearBumpedFlag

		#region InternalSetDockedColumn

		internal void InternalSetDockedColumn(int dockedColumn)
		{
			this.InternalSetDockedColumn(dockedColumn, true); 
		}

		#endregion

		#region InternalSetDockedRow
		internal virtual void InternalSetDockedRow( int dockedRow, bool clearSnapShotValues )
		{
		}
		internal void InternalSetDockedRow(int dockedRow)
		{
			this.InternalSetDockedRow(dockedRow, true); 
		}

		#endregion

		#region InternalSetDockedColumn
		internal virtual void InternalSetDockedColumn(int dockedColumn, bool clearSnapShotValues)
		{
		}

		#endregion

		#region InternalSetParentCollection
		internal void InternalSetParentCollection( ToolbarsCollection parentCollection )
        {
            this.PrimaryCollection = parentCollection;
        }
		#endregion // InternalSetParentCollection

		#region IsMainMenuBarInternal
		internal virtual bool IsMainMenuBarInternal
		{
			get{ return false; }
		}
		#endregion // IsMainMenuBarInternal

		#region MergeMdiChildToolbar

		internal virtual void MergeMdiChildToolbar( UltraToolbarBase toolbar )
		{
            // Pass in the actual list of tools so they will be
            // officially merged into our tool collection
			if (null == toolbar)
				this.Tools.MergeMdiChildTools(null);
			else if ( this.HasTools || toolbar.HasTools )
				this.Tools.MergeMdiChildTools(toolbar.Tools);

			// Update the popup tool's popup toolbar
			//
			if ( null != this.TearawayToolOwnerInternal && null != this.TearawayToolOwnerInternal.PopupTool )
			{
				switch ( this.ToolbarType )
				{
					case ToolbarType.Popup:
					{
						this.TearawayToolOwnerInternal.PopupTool.ReattachPopupToolbarOnMerge( (UltraToolbar)this );
						break;
					}
					case ToolbarType.Tearaway:
					{
						((TearawayToolBase)this.TearawayToolOwnerInternal.PopupTool).ReattachTearawayToolbar( (UltraToolbar)this );
						break;
					}
				}
			}

			// The toolbar, its parent dock area and anything that needs to be parented to that
			// should be reparented.
			// 
			if ( this.ShouldReparentContainedControlsOnMerge )
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( null == toolbarsManager )
					return;

				UltraToolbarsDockArea dockArea = toolbarsManager.GetToolbarDockArea( this );
				if ( null != dockArea )
					dockArea.ReparentContainedControls( this, true );
			}

			this.OnAfterMdiMergeChildTools( );
		}

		internal virtual void OnAfterMdiMergeChildTools( )
		{
		}

		#endregion // MergeMdiChildToolbar

		#region OnBeforeToolRemovedFromCollection
		internal virtual void OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}
		#endregion // OnBeforeToolRemovedFromCollection

		#region OnCustomizeModeBegin
		internal virtual void OnCustomizeModeBegin()
		{
		}
		#endregion // OnCustomizeModeBegin

		#region OnCustomizeModeEnd
		internal virtual void OnCustomizeModeEnd()
		{
		}
		#endregion // OnCustomizeModeEnd

		#region OnResizeBegin
		internal virtual void OnResizeBegin()
		{
		}
		#endregion OnResizeBegin

		#region OnResizeEnd
		internal virtual void OnResizeEnd()
		{
		}
		#endregion OnResizeEnd

		#region OnToolActivated
		internal virtual void OnToolActivated(ToolBase tool)
		{
			if ( tool.IsSpecialTool )
			{
			}
		}
		#endregion // OnToolActivated

		#region OnToolAddedToCollection

		internal virtual void OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		#endregion // OnToolAddedToCollection

		#region PreventMouseInputNotification

		internal virtual bool PreventMouseInputNotification( UIElementInputType inputType ) 
		{
			switch ( inputType )
			{
				case UIElementInputType.MouseClick: 
				case UIElementInputType.MouseDoubleClick: 
				case UIElementInputType.MouseDownUp:
					UltraToolbarsManager tbManager = this.ToolbarsManager;
					if ( null != tbManager && !tbManager.IsDesignMode && ! tbManager.IsInResize && this.AreTransitionsEnabled )
					{
						switch ( this.ToolbarType)
						{
							case ToolbarType.ApplicationMenuFooterToolbar:
							case ToolbarType.Popup:
								return false;
							case ToolbarType.QuickAccessToolbar:
							case ToolbarType.TabItemAreaToolbar:
								return null != tbManager.CurrentPopupControl;
							case ToolbarType.Standard:
							case ToolbarType.Tearaway:
								// Return true if a popup is open and this toolbar isn't the
								// tool owner with capture.
								return null != tbManager.CurrentPopupControl && tbManager.ToolOwnerWithCapture != this;
							case ToolbarType.TaskPaneHeader:
								return null != tbManager.CurrentPopupControl;						
							default:
								return true;
						}
					}
					break;
			}

			return false;
		}
		#endregion // PreventMouseInputNotification
		
        #region ProcessNavigationKey

		internal bool ProcessNavigationKey(ToolBase toolWithFocus, Keys keyCode)
		{
			// Wrap around by default.
			return this.ProcessNavigationKey( toolWithFocus, keyCode, true );
		}

        internal bool ProcessNavigationKey(ToolBase toolWithFocus, Keys keyCode, bool wrapAround)
        {
			// Return false if the toolWithFocus's owner toolbar is not this toolbar or 
			// the tearaway toolbar owned by this toolbar's TearawayToolOwner, e.g. when
			// the tool belongs to another popup that is displayed over this one.
			// 
			if ( this is UltraToolbar )
			{
				UltraToolbar ultraToolbar = (UltraToolbar)this;
				if ( null != toolWithFocus && toolWithFocus == ultraToolbar.TearawayToolOwner )
					toolWithFocus = null;

				if ( null != toolWithFocus 
					&& toolWithFocus.OwnerInternal != this 
					&& toolWithFocus.OwnerInternal != ultraToolbar.TearawayToolOwner )
					return false;
			}

			Keys originalKeyCode = keyCode;

			if ( keyCode == Keys.Tab )
			{
				// Return false if the ctrl button is pressed.
				if ( (Control.ModifierKeys & Keys.Control) == Keys.Control )
					return false;

				// Tab and Shift+Tab navigate like the right and left keys.
				if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
					keyCode = Keys.Left;
				else
					keyCode = Keys.Right;

				// Leave the edit mode of the tool being edited first. If it can't
				// exit edit mode then stay on it.
				if ( null != toolWithFocus && null != toolWithFocus.Editor && toolWithFocus.Editor.IsInEditMode )
				{
					UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
					bool allowCaptureRelease = null != toolbarsManager && toolbarsManager.AllowToolbarCaptureRelease;

					if ( null != toolbarsManager )
						toolbarsManager.AllowToolbarCaptureRelease = false;

					try
					{
						if ( !toolWithFocus.ExitEditMode( false, true ) )
							return true;
					}
					finally
					{
						if ( null != toolbarsManager )
							toolbarsManager.AllowToolbarCaptureRelease = allowCaptureRelease;
					}
				}
			}

            ToolBase toolToFocus = null;

            switch (keyCode)
            {
                case Keys.Return:
                    if (null != toolWithFocus && toolWithFocus.EnabledResolved)
                        return toolWithFocus.OnEnterKeyPressed();
                    break;

                case Keys.Left:
                case Keys.Right:
                {
                    if (this.IsVertical)
                    {
						if ( null != toolWithFocus && null != toolWithFocus.PopupTool )
							return OpenPopupViaKey( toolWithFocus.PopupTool );
						else
                            return this.ActivateToolAboveOrBelowViaKey(toolWithFocus, keyCode == Keys.Right);
                    }

                    bool activated = this.ActivateToolLeftOrRightViaKey(toolWithFocus, keyCode == Keys.Left, wrapAround);

                    // When tabbing onto a tool that can be edited, put it into edit mode.
                    if ( activated && originalKeyCode == Keys.Tab
                        && null != this.ToolbarsManager.ActiveTool
                        && this.ToolbarsManager.ActiveTool != toolWithFocus
                        && this.ToolbarsManager.ActiveTool.CanEnterEditMode )
                        this.ToolbarsManager.ActiveTool.EnterEditMode();

                    return activated;
                }

                case Keys.Up:
                case Keys.Down:
                {
                    if (this.IsVertical)
                    {
                        if (keyCode == Keys.Up)
                            toolToFocus = this.Tools.GetPreviousTool(toolWithFocus, true, true, false, true);
                        else
                            toolToFocus = this.Tools.GetNextTool(toolWithFocus, true, true, false, true);
                    }
					else
					{
						// If the tool has a popup, open it instead of cycling
						// through the tools.
						//
						if ( null != toolWithFocus && null != toolWithFocus.PopupTool)
							return OpenPopupViaKey( toolWithFocus.PopupTool );

						// If the tool is an editor, let the editor take priority.
						// Reason being for tools such as comboboxes, using up/down
						// key to drop down the combo drop down is more natural.
						//

						if ( null != toolWithFocus && toolWithFocus.CanEnterEditMode
							&& toolWithFocus.EnterEditMode( ) )
						{
							if ( toolWithFocus.Editor.IsInEditMode && toolWithFocus.Editor.SupportsDropDown )
								toolWithFocus.Editor.DropDown( );

							return true;
						}
						else
							return this.ActivateToolAboveOrBelowViaKey(toolWithFocus, keyCode == Keys.Up);
					}
				}
				break;
			}

			if ( null != toolToFocus )
				return this.ActivateToolViaKey( toolWithFocus, toolToFocus );

			return false;
		}

        #region ActivateToolAboveOrBelowViaKey

        private bool ActivateToolAboveOrBelowViaKey(ToolBase toolWithFocus, bool above)
        {
            UltraToolbar ultraToolbar = this as UltraToolbar;

            if (null == ultraToolbar || !this.IsFloating)
                return false;

            ToolBase toolToFocus = null;

            ToolbarMetrics metrics = this.GetMetrics(ultraToolbar.FloatingSize, Size.Empty);

            if (null != metrics)
            {
                if (metrics.GetToolRows().Length > 0)
                {
                    if (null == toolWithFocus || metrics.GetToolRows().Length > 1)
                    {
                        if (above)
                            toolToFocus = metrics.GetToolAbove(toolWithFocus, true, false);
                        else
                            toolToFocus = metrics.GetToolBelow(toolWithFocus, true, false);
                    }
                }

                if (null == toolToFocus)
                {
                    // If this toolbar has RootToolbars look for any open
                    // quickcustomize toolbars first.
                    //
                    if (null != ultraToolbar.RootToolbars)
                    {
                        foreach (UltraToolbarBase rootToolbar in ultraToolbar.RootToolbars)
                        {
                            if (null != rootToolbar.QuickCustomizeTool && rootToolbar.QuickCustomizeTool.IsOpen)
                            {
                                if (rootToolbar.QuickCustomizeTool.MenuAgent.MenuItems.Count > 0)
                                {
                                    this.ToolbarsManager.InternalSetActiveTool(null, false, true);
                                    rootToolbar.QuickCustomizeTool.MenuAgent.MenuItems[0].Activate();
                                }
                                return true;
                            }
                        }
                    }

                    if (above)
                        toolToFocus = metrics.GetToolAbove(null, true, false);
                    else
                        toolToFocus = metrics.GetToolBelow(null, true, false);
                }
            }

            if (null != toolToFocus)
                return this.ActivateToolViaKey(toolWithFocus, toolToFocus);

            return false;
        }

        #endregion ActivateToolAboveOrBelowViaKey

        #region ActivateToolLeftOrRightViaKey

        private bool ActivateToolLeftOrRightViaKey(ToolBase toolWithFocus, bool left, bool wrapAround)
        {
            ToolBase toolToFocus = null;

            if (left)
                toolToFocus = this.Tools.GetPreviousTool(toolWithFocus, true, true, false, false);
            else
                toolToFocus = this.Tools.GetNextTool(toolWithFocus, true, true, false, false);

            if (null == toolToFocus && !wrapAround)
                return false;

            if (null == toolToFocus)
            {
                UltraToolbar ultraToolbar = this as UltraToolbar;

                // See if there is an open quickcustomize toolbar and
                // make it have focus if so
                if (null != ultraToolbar && null != ultraToolbar.RootToolbars)
                {
                    foreach (UltraToolbarBase rootToolbar in ultraToolbar.RootToolbars)
                    {
                        if (null != rootToolbar.QuickCustomizeTool && rootToolbar.QuickCustomizeTool.IsOpen)
                        {
                            if (rootToolbar.QuickCustomizeTool.MenuAgent.MenuItems.Count > 0)
                            {
                                this.ToolbarsManager.InternalSetActiveTool(null, false, true);
                                rootToolbar.QuickCustomizeTool.MenuAgent.MenuItems[0].Activate();
                            }
                            return true;
                        }
                    }
                }

                if (left)
                    toolToFocus = this.Tools.GetPreviousTool(null, true, true, false, false);
                else
                    toolToFocus = this.Tools.GetNextTool(null, true, true, false, false);

            }

            if (null != toolToFocus)
                return this.ActivateToolViaKey(toolWithFocus, toolToFocus);

            return false;
        }

        #endregion //ActivateToolLeftOrRightViaKey

		internal bool ActivateToolViaKey( ToolBase toolWithFocus, ToolBase toolToFocus )
		{
			if ( null != toolToFocus && toolToFocus != toolWithFocus )
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				toolbarsManager.AllowToolbarCaptureRelease = false;

				// Disable menu animations while activating tools
				// 
				toolbarsManager.MenuAnimationEnabled = false;

				try
				{
					// close it's popup if it has one
					PopupToolBase toolWithFocusPopup = null;

					if ( null != toolWithFocus )
						toolWithFocusPopup = toolWithFocus.PopupTool;

					if ( null != toolWithFocusPopup && toolWithFocusPopup.IsOpen )
						toolWithFocusPopup.CloseDropDown( );

					toolbarsManager.InternalSetActiveTool( toolToFocus, true, true );

					if ( AutoDropDownMode && toolToFocus.IsActiveTool && this == toolbarsManager.ToolbarWithCapture )
					{
						// Drop down the popup only if the tools collection is not modified. toolToFocus can 
						// be null if the tools collection is modified.
						//
						if ( null != toolToFocus && null != toolToFocus.PopupTool )
						{
							toolToFocus.PopupTool.DropDown();
							if ( toolToFocus.PopupTool.IsOpen )
								toolToFocus.PopupTool.MenuAgent.PopupControl.Update( );
						}
					}
				}
				finally
				{
					toolbarsManager.AllowToolbarCaptureRelease = true;

					// Re-enable menu animations
					// 
					toolbarsManager.MenuAnimationEnabled = true;

				}

				return true;
			}

			// If we get here no tools is adjacent to the tool with focus in the desired direction.  In
			// this case we don't need to update so we return false.
			return false;
		}

        #endregion // ProcessNavigationKey

		#region RefreshDockAreaContents

		internal virtual void RefreshDockAreaContents()
		{
		}

		#endregion // RefreshDockAreaContents

		#region ResolveDefaultAppearance

		internal virtual void ResolveDefaultAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#endregion // ResolveDefaultAppearance

		#region SaveDockedPosition

		internal virtual void SaveDockedPosition()
		{
		}

		#endregion // SaveDockedPosition

		#region SetDockedPosition

		internal virtual void SetDockedPosition( DockedPosition newDockedPosition, bool calledFromDockAreaAddToolbar )
		{
		}

		#endregion // SetDockedPosition

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any property of the toolbar needs to be serialized.
		/// </summary>
		/// <returns></returns>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeAccessibleDescription() 
				|| this.ShouldSerializeAccessibleName() 
				|| this.ShouldSerializeTag() 
				|| this.ShouldSerializeTools();
		}

		#endregion // ShouldSerialize

		#region VerifyCanBeModified

		internal void VerifyCanBeModified()
		{
			if ( !this.CanBeModified )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_113" ) );
		}

		#endregion // VerifyCanBeModified

        #endregion // Non-Virtual Methods

		#region Private Methods
		
        private void AddRequiredToolbarWidth( ref int width )
        {
			// Take into account the quick customize tool when calculating the 
			// width.
			//
			width += this.GrabHandleWidth + this.SystemMenuToolSize.Width + this.QuickCustomizeToolWidth + this.PaddingLeftResolved +
				this.PaddingRightResolved + this.NavigationToolbarButtonAreaWidth;
        }			
	
		
		#endregion // Private Methods
		
		#region QuickCustomize-like Methods

		/// <summary>
		/// opens the toolbar's popup via a key combination. 
		/// </summary>
		/// <param name="popupTool">may be null</param>
		/// <returns>true if the popup was opened, otherwise false</returns>
		private static bool OpenPopupViaKey( PopupToolBase popupTool )
		{
			if ( null != popupTool && !popupTool.IsOpen )
			{
				popupTool.DropDown();

				if ( popupTool.IsOpen )
				{
					// Need to activate the form even if the popup tool is within a popup control container
					// tool of an exclusive toolbar because if we don't, then the navigation bar can't get
					// keyboard input.
					// 
					if ( !(popupTool.UnderlyingTool is PopupMenuTool)
						&& UltraToolbarsManager.ShouldActivateToolControlAndForm( popupTool ) )
					{
						try
						{
							UIPermission uiPer = null;

							if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( popupTool.GetType() ) )
							{
								uiPer = new UIPermission( UIPermissionWindow.AllWindows );
								if ( Infragistics.Win.Utilities.CanAssert )
									uiPer.Assert( );
							}

							Form parentForm = UltraToolbarsManager.FindFormHelper( popupTool.MenuAgent.PopupControl );
							if ( null != parentForm )
								ToolbarsManagerUtilities.ActivateForm( parentForm );

							if ( popupTool.IsControlContainer && null != popupTool.Control )
								ToolbarsManagerUtilities.FocusControl( popupTool.Control );
						}
						catch ( SecurityException )
						{
						}
					}

					return true;
				}
			}

			return false;
		}
		#endregion // QuickCustomize-like Methods

		#region IToolsCollectionOwner Implementation

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return AllowDuplicates.Always;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
            return true;
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
            return false;
        }

        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
        {
			get { return this.ToolbarsManager; }
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			this.OnToolAddedToCollection( tool, toolsCollection );
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Need to clean up the child tool of controlcontainertool as part of the cleanup process
			// 
			ControlContainerTool controlContainerTool = tool.UnderlyingTool as ControlContainerTool;
			if ( null != controlContainerTool && controlContainerTool.ToolWithContainedControl == tool )
				tool.SetToolWithContainedControl( false, null );

			this.OnBeforeToolRemovedFromCollection( tool, toolsCollection );
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection ) 
		{
		}

		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			return ! (null == tool);
		}

		#endregion // IToolsCollectionOwner Implementation
	
	
	}
}
