#region Using directives

using System;
using System.ComponentModel;

using Microsoft.Win32;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;

using System.Drawing.Design;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;

using System.Reflection;
using Infragistics.Win;
using System.Diagnostics.CodeAnalysis;



#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupToolBase	

	/// <summary>
	/// Base class for the <see cref="PopupMenuTool"/> and <see cref="PopupControlContainerTool"/> classes.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1012:AbstractTypesShouldNotHaveConstructors")]
	public abstract class PopupToolBase : ToolBase, IPopupItem, IKeyTipContainer
	{
		private const string DefaultKeyTipForSegmentedButton = null;

		#region Private Member Variables

		// These variables are defined on the parent tool, but are used
		// by the inner toolbar
		//

		private MenuAgentBase				menuAgent = null;
		private UltraToolbar				popupToolbar = null;

		// we need to have a temp data holder before we move the info into the 
		// 'ExtraSharedProps'
		//
		private PopupToolExtraSharedProps	serializedProps = null;

		private bool						isProcessingMnemonic = false;

		private bool submenuAnimationActive = true;

		private SegmentedButtonKeyTipProvider segmentedButtonKeyTipProvider;

		#endregion // Private Member Variables

		#region Abstract Methods

		/// <summary>
		/// When overridden by a derived class, returns the default arrow style.
		/// </summary>
		protected abstract DropDownArrowStyle DefaultDropDownArrowStyle { get; }

        [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
        internal abstract MenuAgentBase CreateMenuAgent();

		#endregion // Abstract Methods

		#region Constructor/Deserializer

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupToolBase"/> class.
		/// </summary>
		/// <param name="key">The unique key within the collection.</param>
		protected PopupToolBase(string key) : base(key)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupToolBase"/> class.
		/// </summary>
		/// <param name="info">The SerializationInfo.</param>
		/// <param name="context">The StreamingContext that contains the context information.</param>
		protected PopupToolBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// loop through the properties that were set and de-serialize them
			//
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

			while (infoEnumerator.MoveNext())
			{
				SerializationEntry entry = infoEnumerator.Current;

				switch ( entry.Name )
				{
					case "DropDownArrowStyle":
						this.SerializedProps.dropDownArrowStyle = 
							(DropDownArrowStyle)Utils.DeserializeProperty(
							entry, typeof(DropDownArrowStyle),
							this.SerializedProps.dropDownArrowStyle);
						break;
					case "Checked":
						this.SerializedProps.isChecked = 
							(bool)Utils.DeserializeProperty(
							entry, typeof(bool),
							this.SerializedProps.isChecked);
						break;

					// Support OfficeXP+ KeyTips
					case "KeyTipForSegmentedButton":
						this.SerializedProps.keyTipForSegmentedButton = 
							(string)Utils.DeserializeProperty(
							entry, typeof(string),
							this.SerializedProps.keyTipForSegmentedButton);
						break;
				}
			}
		}

		#endregion //Constructor/Deserializer

        #region IPopupItem Members

        event EventHandler IPopupItem.Closed
        {
            add
            {
                if (this.ExtraSharedProps.popupProviderCloseDelegate == null)
                {
                    this.ExtraSharedProps.popupProviderCloseDelegate = value;
                }
                else
                {
                    this.ExtraSharedProps.popupProviderCloseDelegate = (EventHandler)Delegate.Combine(this.ExtraSharedProps.popupProviderCloseDelegate, value);
                }
            }
            remove
            {
                if (this.ExtraSharedProps.popupProviderCloseDelegate != null)
                {
                    this.ExtraSharedProps.popupProviderCloseDelegate = (EventHandler)Delegate.Remove(this.ExtraSharedProps.popupProviderCloseDelegate, value);
                }
            }
        }

        void IPopupItem.Close()
        {
            UltraToolbarsManager toolbarManager = this.ToolbarsManager;

            if (null == toolbarManager)
                return;

            if (null == this.SharedProps || null == this.SharedProps.RootTool)
                return;

            ((PopupToolBase)this.SharedProps.RootTool).CloseDropDown();
        }

        void IPopupItem.Show(PopupInfo info)
        {
            UltraToolbarsManager toolbarManager = this.ToolbarsManager;

            if (null == toolbarManager)
                return;

            toolbarManager.ShowPopup(this.Key, info.PreferredLocation, info.SourceControl, info.ExclusionRect, info.Position, info.Owner, info.AlignRight);
        }

        bool IPopupItem.IsDisplayed
        {
            get
            {
                if (null == this.SharedProps || null == this.SharedProps.RootTool)
                    return false;

                return ((PopupToolBase)this.SharedProps.RootTool).IsOpen;
            }
        }

        System.Windows.Forms.Control IPopupItem.SourceControl
        {
            get
            {
                if (this.menuAgent is PopupToolAgentBase)
                    return ((PopupToolAgentBase)this.menuAgent).SourceControl;
                return null;
            }
        }

        #endregion

        #region IKeyTipContainer Members 

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get { return false; }
        }

        void IKeyTipContainer.Deactivate()
        {
            this.OnKeyTipDeactivate();
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            return this.GetKeyTipsInDropDown();
        }


        #endregion // IKeyTipContainer Members

        #region Base Class Overrides

        #region BringIntoViewOnKeyTipActivate

        internal override bool BringIntoViewOnKeyTipActivate
        {
            get
            {
                return true;
            }
        }

        #endregion // BringIntoViewOnKeyTipActivate

        #region ButtonStyle

        internal override Infragistics.Win.UIElementButtonStyle ButtonStyle
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null)
                {
					switch (manager.StyleResolved)
					{
						case ToolbarStyle.Office2007:
							// Do not alter the pressed/emphasized state if this on the main menu.
							//
							if (this.OwnerIsToolbarInternal == false || this.OwningToolbarInternal.IsMainMenuBarInternal == false)
								return Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
							break;
						case ToolbarStyle.ScenicRibbon:
							// Do not alter the pressed/emphasized state if this on the main menu.
							//
							if (this.OwnerIsToolbarInternal == false || this.OwningToolbarInternal.IsMainMenuBarInternal == false)
								return Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton;
							break;
						case ToolbarStyle.WindowsVista:
							return Infragistics.Win.UIElementButtonStyle.WindowsVistaToolbarButton;
					}
                }

                return base.ButtonStyle;
            }
        }
        #endregion //ButtonStyle

        #region CalculateLogicalSizeOfToolInstance

        /// <summary>
        /// Calculates the size that this tool instance (or the associated tool in general) would like to be.
        /// </summary>
        /// <returns>A size structure indicating the size that this tool instance would like to be.</returns>
        /// <seealso cref="PreferredDockedSizeInPixels"/>
        protected internal override Size CalculateLogicalSizeOfToolInstance()
        {
            if ( this.ToolbarsManager == null )
                return DefaultSize;

            object owner = this.Owner;
            object ownerInternal = this.OwnerInternal;

            if ( owner == null || owner is UltraToolbarsManager ||
                ownerInternal is PopupMenuTool || owner is ApplicationMenuArea )
            {
                return DefaultSize;
            }

            Size imageSize = Size.Empty;
			bool displayArrow = this.DisplayDropDownArrow;

			if ( displayArrow )
				imageSize = this.ToolbarsManager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down, this.ArrowSize ).Size;

			Size sizeThis = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(this);

            if ( displayArrow )
            {
                if (this.IsVertical)
					sizeThis.Height += imageSize.Width + 4;
                else
					sizeThis.Width += imageSize.Width + 4;
            }

            return sizeThis;
        }
        #endregion //CalculateLogicalSizeOfToolInstance

		#region CanSetDisplayStyle

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected internal override bool CanSetDisplayStyle
		{
			get { return true; }
		}

		#endregion // CanSetDisplayStyle

        #region DefaultAction

        /// <summary>
        /// Returns a description of the default action for the PopupToolBase. If the tool is disabled, then the DefaultAction is NULL. If the tool is open, the DefaultAction is "Close". If the tool is closed, the DefaultAction is "Open".
        /// </summary>
        protected override string DefaultAction
        {
            get
            {
                if (!this.EnabledResolved)
                    return null;

                if (this.IsOpen)
                    return Infragistics.Shared.SR.GetString("DefaultAction_Popup_Opened");
                else
                    return Infragistics.Shared.SR.GetString("DefaultAction_Popup_Closed");
            }
        }

        /// <summary>
        /// Performs the default action for the UltraToolBase.  If the tool is open, the DoDefaultAction performs the "Close" default action, otherwise, the tool performs the "Open" default action.
        /// </summary>
        protected override void DoDefaultAction()
        {
            if (!this.EnabledResolved)
                return;

            if (this.IsOpen)
                this.CloseDropDown();
            else if (this.OwnerIsToolbarInternal && this.OwningToolbarInternal.VisibleResolved || 
                (this.OwnerIsRibbonGroup && this.OwningRibbonGroup.IsVisibleResolved) ||
                (this.OwnerIsApplicationMenuArea && this.OwningApplicationMenuArea.ApplicationMenu.IsOpen) ||
                (this.OwnerIsMenuInternal && this.OwningMenuInternal.IsOpen))
                this.DropDown(false);
        }

        #endregion //DefaultAction

        #region DrawAsActive

        /// <summary>
        /// Whether the tool should be drawn as active. (read-only)
        /// </summary>
        /// <seealso cref="DrawAsNormal"/>
        /// <seealso cref="DrawAsPressed"/>
        protected internal override bool DrawAsActive
        {
            get
            {
                if (this.IsOpen && this.OwnerIsToolbarInternal)
                    return false;

                UltraToolbarsManager toolbarManager = this.ToolbarsManager;

                if (this.OwnerIsToolbarInternal && toolbarManager != null && this.OwningToolbarInternal.AutoDropDownMode && !toolbarManager.AllowToolbarCaptureRelease)
                    return false;

                if (this.IsActiveTool)
                    return true;

                if (this.OwnerIsMenuInternal && this.IsOpen)
                {
                    // When this tool is being displayed, it must check if another tool is active and return false then.
                    if (this.OwningMenuInternal.IsAnyOtherToolOnMenuActive(this))
                        return false;

                    return true;
                }

                // We need to perform the same logic whether this group is in an application menu
                // area or one of its sub menus.
                //
                if (this.OwnerIsApplicationMenuArea && this.IsOpen)
                {
                    // When this tool is being displayed, it must check if another tool is active and return false then.
                    if (this.OwningApplicationMenuArea.ApplicationMenu.IsAnyOtherToolOnMenuActive(this))
                        return false;

                    return true;
                }

                return base.DrawAsActive;
            }
        }
        #endregion //DrawAsActive

		#region DropDownKeyTipProvider

		internal override IKeyTipProvider DropDownKeyTipProvider
		{
			get
			{
				if (this.DisplaySegmentedButtonKeyTip)
					return this.SegmentedButtonKeyTipProvider;
				
				return this;
			}
		}

		#endregion // DropDownKeyTipProvider

		#region GetImageRect

		/// <summary>
		/// Gets the screen location of the image in relation to the monitor's virtual screen coordinate system.
		/// </summary>
		/// <returns>A <see cref="Rectangle"/> instance indicating the location of the image in relation to the monitor's virtual screen coordinate system.</returns>
		protected internal override Rectangle GetImageRect()
		{
			ToolBase tool = this.ToolBeingDisplayed;

			PopupToolUIElement popupToolUIElement = tool.UIElement as PopupToolUIElement;
			if (popupToolUIElement == null)
				return base.GetImageRect();

			popupToolUIElement.VerifyChildElements();
			ButtonToolUIElement buttonUIElement = popupToolUIElement.GetDescendant(typeof(ButtonToolUIElement), tool) as ButtonToolUIElement;

			// If there is no image element, call the base implementation and return
			if (buttonUIElement == null || buttonUIElement.Image == null)
				return base.GetImageRect();

			return buttonUIElement.Control.RectangleToScreen(buttonUIElement.ImageAndTextElement.ImageElement.Rect);
		}

		#endregion // GetImageRect

		#region GetKeyTipContainer

		internal override IKeyTipContainer GetKeyTipContainer()
		{
			// The subitems of the DropDown appear as children of the tool.
			// Also, the drop down can be accessed via a sub-element of the tool.
			if (this.DisplaySegmentedButtonKeyTip)
				return null;
			
			return base.GetKeyTipContainer();
		}

		#endregion // GetKeyTipContainer

		#region GetKeyTipForSegmentedButtonLocationInfo

		internal virtual void GetKeyTipForSegmentedButtonLocationInfo(out Point location, out ContentAlignment alignment)
		{
			location = Point.Empty;
			alignment = ContentAlignment.TopLeft;
			ToolBase tool = this.ToolBeingDisplayed;

			// Get the UI Element where the ArrowUIElement is parented
			UIElement tempParentElement = tool.UIElement;
			
			if (tempParentElement == null)
				return;

			tempParentElement.VerifyChildElements();

			UIElement arrowElement = null;
			if (tempParentElement is PopupMenuItemUIElement)
			{
				// In case of a Menu, the ArrowUIElements are made as sub-element of the Tool UIElement
				foreach (UIElement uiElement in tempParentElement.ChildElements)
				{
					arrowElement = uiElement as ArrowUIElement;
					if (arrowElement != null)
						break;
				}
			}
			else
			{
				foreach (UIElement uiElement in tempParentElement.ChildElements)
				{
					arrowElement = uiElement as PopupToolDropDownButtonUIElement;
					if (arrowElement != null)
						break;
				}
			}

			if (arrowElement == null)
				return;

			Rectangle arrowRect = arrowElement.Control.RectangleToScreen(arrowElement.Rect);

			int yCoord = arrowRect.Y;

			{
				if (tool.OwnerIsMenu || tool.OwnerIsApplicationMenuArea)
				{
					// In Menus & Application Menu, the KeyTip has to be placed in the center of the ArrowUIElement.
					yCoord = (arrowRect.Top + arrowRect.Bottom) / 2;
				}
				else if (tool.OwnerIsRibbonGroup) 
				{
					RibbonGroup ownerGroup = tool.OwningRibbonGroup;
					RibbonGroupLayoutItem layoutItem = ownerGroup.GetCurrentToolLayout(false);

					if (layoutItem != null)
					{
						// In Ribbon, the KeyTip has to be placed at the center of the row that the 
						// Tool is associated with.
						yCoord = ownerGroup.GetKeyTipCenterLine(layoutItem.GetKeyTipToolRowNumber(tool));

						if (tool.CurrentToolSizeInfo.Equals(RibbonToolSizeInfo.Large))
							alignment = ContentAlignment.MiddleCenter;
						else
							alignment = ContentAlignment.MiddleLeft;
					}
				}
				
				int xCoord = (arrowRect.Left + arrowRect.Right) / 2;
				location = new Point(xCoord, yCoord);
			}
		}

		#endregion // GetKeyTipForSegmentedButtonLocationInfo

		#region GetKeyTipLocationInfo

		internal override void GetKeyTipLocationInfo(out Point location, out ContentAlignment alignment)
		{
			base.GetKeyTipLocationInfo(out location, out alignment);

			ToolBase tool = this.ToolBeingDisplayed;

			if (!tool.OwnerIsRibbonGroup)
				return;

			if (tool.CurrentToolSizeInfo.Equals(RibbonToolSizeInfo.Large) && this.DisplaySegmentedButtonKeyTip)
			{
				// For large tools, the Main text is in 2nd row with the Tool drawn in 4 rows.
				// Since the 1 pixel gap between 2nd and 3rd row, belong to each of the rows,
				// we need to draw the KeyTip only at the center of 2nd row.
				location.Y = tool.OwningRibbonGroup.GetKeyTipCenterLine(1);
			}
		}

		#endregion // GetKeyTipLocationInfo

		#region GetKeyTipProviders

		internal override IKeyTipProvider[] GetKeyTipProviders()
		{
			List<IKeyTipProvider> lstProviders = new List<IKeyTipProvider>(base.GetKeyTipProviders());
			if (this.DisplaySegmentedButtonKeyTip)
				lstProviders.Add(this.SegmentedButtonKeyTipProvider);

			return lstProviders.ToArray();
		}

		#endregion // GetKeyTipProviders

		#region GetObjectData

        /// <summary>
        /// Implements ISerializable.GetObjectData.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext that contains the context information.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// call the base obj method
			//
			base.GetObjectData( info, context );

			// serialize the properties if they are different than the default values
			//
			if ( this.ShouldSerializeDropDownArrowStyle() )
				Utils.SerializeProperty(info, "DropDownArrowStyle", this.DropDownArrowStyle);

			if ( this.ShouldSerializeChecked() )
				Utils.SerializeProperty(info, "Checked", this.Checked);

			// KeyTips support
			if ( this.ShouldSerializeKeyTipForSegmentedButton() )
				Utils.SerializeProperty(info, "KeyTipForSegmentedButton", this.KeyTipForSegmentedButton);
		}
		#endregion //GetObjectData

        #region GetRibbonToolUIElement

        /// <summary>
        /// Returns the <see cref="RibbonToolUIElement"/> associated with this tool.
        /// </summary>
        /// <param name="tool">Tool instance to create the UIElement for</param>
        /// <param name="parentElement">The parent element</param>
        /// <param name="previousElement">A reusable element</param>
        /// <param name="drawAsActive">If true, draws as active. Otherwise, draws as normal</param>
        /// <param name="drawAsPressed">If true, draws as pressed. Otherwise, draws as normal</param>
        /// <returns>The <see cref="RibbonToolUIElement"/> that was created</returns>
        protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return PopupToolBase.GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        /// <summary>
        /// Returns the type of the element that is be returned from the GetRibbonToolUIElement.
        /// </summary>
        protected internal override Type GetRibbonToolUIElementType()
        {
            return typeof(PopupToolUIElement);
        }

        #endregion // GetRibbonToolUIElement

        #region GetToolbarUIElement

        /// <summary>
        /// Returns the <see cref="ToolbarToolUIElement"/> associated with this tool.
        /// </summary>
        /// <param name="tool">Tool instance to create the UIElement for</param>
        /// <param name="parentElement">The parent element</param>
        /// <param name="previousElement">A reusable element</param>
        /// <param name="drawAsActive">If true, draws as active. Otherwise, draws as normal</param>
        /// <param name="drawAsPressed">If true, draws as pressed. Otherwise, draws as normal</param>
        /// <returns>The <see cref="ToolbarToolUIElement"/> that was created</returns>
        protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return PopupToolBase.GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        /// <summary>
        /// Returns the type of the element that is be returned from the GetToolbarUIElement
        /// </summary>
        protected internal override Type GetToolbarUIElementType()
        {
            return typeof(PopupToolUIElement);
        }

        private static UIElement GetToolUIElement(ToolBase tool, UIElement parentElement,
            UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            PopupToolUIElement result = null;

            if (previousElement != null && previousElement.GetType() == typeof(PopupToolUIElement))
                result = previousElement as PopupToolUIElement;

            if (result == null)
                result = new PopupToolUIElement(parentElement, tool);
            else
                result.InitializeElement(tool);

            return result;
        }

        #endregion // GetToolbarUIElement

		#region Initialize

		/// <summary>
		/// Called during initialization. Used internally to initialize the object. Do not call this method directly.
		/// </summary>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// move over the serialized props object to the extra shared props
			//
			if ( this.serializedProps != null )
			{
				this.ExtraSharedProps.isChecked = this.serializedProps.isChecked;
				this.ExtraSharedProps.DropDownArrowStyle = this.serializedProps.dropDownArrowStyle;
				this.ExtraSharedProps.KeyTipForSegmentedButton = this.serializedProps.keyTipForSegmentedButton;

				// null out the referrence
				//
				this.serializedProps = null;
			}
		}
		#endregion //Initialize

        #region InitializeFrom

        /// <summary>
        /// Updates the tool instance to correspond with the source tool.
        /// </summary>
        /// <param name="sourceTool">The tool to copy settings from</param>
        /// <param name="cloneNewInstance">If this is true, then this indicates that this tool is new instance being created as a result of a clone (in other words, its marshalled by value)</param>
        protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);

            PopupToolBase sptb = sourceTool as PopupToolBase;

            if (null == sptb)
                return;

            if (!cloneNewInstance)
            {
                this.ExtraSharedProps.dropDownArrowStyle = sptb.ExtraSharedProps.DropDownArrowStyle;
                this.ExtraSharedProps.isChecked = sptb.ExtraSharedProps.Checked;
            }
        }
        #endregion //InitializeFrom

        #region IsVisibleOnRibbonGroup

        /// <summary>
        /// Indicates whether the tool is visible on the ribbon group. Tools that return false will not
        /// be positioned on the ribbon group or participate in the tooltip collection but will be able 
        /// to support keytips
        /// </summary>
        protected internal override bool IsVisibleOnRibbonGroup
        {
            get
            {
                return true;
            }
        }              
        #endregion //IsVisibleOnRibbonGroup

        #region OnAfterToolCloseup

        ///<summary>
        /// Called when the popup portion has been closed.        
        ///</summary>
        ///<param name="e">A <see cref="ToolDropdownEventArgs"/> containing the event data.</param>
        /// <seealso cref="BeforeToolCloseup"/>
        /// <seealso cref="BeforeToolDropdown"/>
		protected internal override void OnAfterToolCloseup( ToolDropdownEventArgs e )
		{
            base.OnAfterToolCloseup(e);

            // Notify the child popup provider that we have closed.
            if (this.SharedProps != null && this.IsRootTool)
            {
                ToolBase root = this.ToolbarsManager.GetParentRootTool(this);
                
                PopupToolBase host = root as PopupToolBase;

                if (host == null)
                    host = this;

                EventHandler popupProviderCloseDelegate = host.ExtraSharedProps.popupProviderCloseDelegate;

                if (popupProviderCloseDelegate != null)
                    popupProviderCloseDelegate(host, EventArgs.Empty);
            }
        }

        #endregion //OnAfterToolCloseup

        #region OnEnterKeyPressed

        /// <summary>
        /// Invoked when the enter key is pressed and this tool is the active tool. Returns true if the enter key has been handled, otherwise returns false. Derived classes may override this method to provide custom handling of the enter key. The base version for popup tools opens the drop down.
        /// </summary>
        /// <returns>True if the enter key has been consumed, otherwise returns false.</returns>
        /// <seealso cref="OnMnemonicPressed"/>
        protected internal override bool OnEnterKeyPressed()
        {
            this.OnToolClick();
            return true;
        }
        #endregion //OnEnterKeyPressed

		#region OnKeyTipActivate

		internal override bool OnKeyTipActivate()
		{
			if (this.DisplaySegmentedButtonKeyTip)
				return base.OnKeyTipActivate();

			return this.DropDownOnKeyTipActivation(this.ToolBeingDisplayed);
		}

		#endregion // OnKeyTipActivate

		#region OnMnemonicPressed

		/// <summary>
		/// Invoked when the mnemonic of this tool is pressed. Flags the tool as processing a mnemonic while the base implementation runs.
		/// </summary>
		/// <returns>True if the mnemonic has been consumed, otherwise returns false.</returns>
		protected internal override bool OnMnemonicPressed()
		{
			try
			{
				this.isProcessingMnemonic = true;
				return base.OnMnemonicPressed();
			}
			finally
			{
				this.isProcessingMnemonic = false;
			}
		}

		#endregion // OnMnemonicPressed

        #region OnRemovedFromCollection

		/// <summary>
		/// Triggered just after the instance of the object has been removed from a collection. The base implementation updates the Tag reference to the Tools collection if this instance is a root tool.
		/// </summary>
		/// <param name="collection">Collection from which the instance has been removed.</param>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
            // Included the condition so that this call does not instantiate the menu agent, which is a big
            // perf improvement.

            if (null != this.menuAgent)
            {
                if (this.MenuAgent.IsOpen)
                    this.MenuAgent.CloseDropDown(false);
            }

			base.OnRemovedFromCollection( collection );
        }
        #endregion //OnRemovedFromCollection

        #region OnShortcutKeyPressed
        ///<summary>
        /// Called when a shortcut key has been pressed.
        ///</summary>
        protected internal override void OnShortcutKeyPressed()
        {
            if (this.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton)
                this.Checked = !this.Checked;
            else
                base.OnShortcutKeyPressed();
        }
        #endregion //OnShortcutKeyPressed

        #region OnToolClick

        /// <summary>
        /// Invoked when a tool is clicked. For popup tools, the derived classes need to override the base implementation, otherwise the drop downs will be opened.
        /// </summary>
        /// <seealso cref="PerformAction"/>
        protected internal override void OnToolClick()
        {
            if (this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented)
            {
                base.OnToolClick();
                return;
            }

            if (this.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton)
            {
                this.ToolbarsManagerInControl.PopupManager.CloseAllPopups(true);
                
                // We should toggle the pressed state of the tool.
                //
                this.Checked = !this.Checked;
                return;
            }

            if ( !this.IsOpen && this.EnabledResolved )
            {
                this.DropDown( false );

				// Since KeyTips for the ToolBeingDisplayed would have been hidden by now,
				// Activate KeyTips for the dropdown, if ShowKeyTips is true.
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if (toolbarsManager.AreKeyTipsShown)
				{
					IKeyTipProvider dropDownKeyTipProvider = this.DropDownKeyTipProvider;
					if (dropDownKeyTipProvider != null)
						toolbarsManager.Ribbon.KeyTipManager.ActivateKeyTipProvider(dropDownKeyTipProvider);
					else
						toolbarsManager.Ribbon.KeyTipManager.HideKeyTips();
				}

                // This is only necessary if we are in a menu sequence
                //
                if ( this.OwnerIsMenuInternal || this.isProcessingMnemonic )
                {
                    if ( this.MenuAgent.IsOpen && this.MenuAgent.ActiveMenuItem == null )
                    {
                        MenuItemBase menuItem = this.MenuAgent.MenuItems.GetNextMenuItem(
                            null, true, this.MenuAgent.HideNonRecentlyUsedItems, false );

                        if ( menuItem != null )
                            menuItem.Activate();
                    }
                }
            }
		}

		#endregion //OnToolClick

		#region ResolveAppearancePhaseDefaults

        internal override void ResolveAppearancePhaseDefaults(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if(phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.ToolOwner)
			{
				bool isOpened = this.IsOpen;

				// TearAway toolbars can have a PopupMenuTool as the TearawayToolOwner but the 
				// toolbar has no connection to it outside that it is what the tearaway
				// instance was based. We should ignore it for visual purposes 
				//
				if (!isOpened && null != this.AttachedParentTool && this.AttachedParentTool is PopupToolBase)
				{
					PopupToolBase parent = (PopupToolBase)this.AttachedParentTool;

					if (parent.IsOpen)
						isOpened = true;
				}

				if (isOpened && phaseInfo.Manager.StyleResolved == ToolbarStyle.WindowsVista)
				{
					UltraToolbar tb = this.OwningToolbar;

					if (tb != null && tb.IsMainMenuBar == false)
						isOpened = false;
				}

				if ( phaseInfo.ToolbarSettingsBase != null )
				{
					if (isOpened && phaseInfo.Manager.MSColors != null)
					{
						if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor        = phaseInfo.Manager.MSColors.PopupMenuToolOpenGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
						{
							appearance.BackColor2       = phaseInfo.Manager.MSColors.PopupMenuToolOpenGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
						{
							appearance.ForeColor = phaseInfo.Manager.MSColors.PopupMenuToolOpenForecolor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
					}
				}

				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor) != 0 &&  this.OwnerIsToolbarInternal)
				{
					if ( isOpened && phaseInfo.Manager.IsNonOffice2000Style )
					{
						if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP )
							appearance.BorderColor = Infragistics.Shared.XPItemColor.MenuDroppedBorder;
						else 
							appearance.BorderColor = phaseInfo.Manager.MSColors.PopupMenuBorder;

						requestedProps &= ~Infragistics.Win.AppearancePropFlags.BorderColor;
					}
				}
			}
			base.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearancePhaseDefaults

		#region ShouldDisplayToolTip

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool ShouldDisplayToolTip
		{
			get
			{
				// We do not want to display a tooltip if the instance is the only item with 
				// visual display while some other tool instances do not have visual display
				// (such as the case when an instance is on a toolbar while another tool 
				// instance is on a menu).
				//
				if (base.ShouldDisplayToolTip)
				{
					if (this.SharedProps.ShouldSerializeToolTipText() ||
						this.SharedProps.ShouldSerializeToolTipTextFormatted() ||
						this.SharedProps.ShouldSerializeToolTipTitle())
					{
						return true;
					}

					if (this.DisplayDropDownArrowSegmented)
						return true;

					if (this.OwnerIsToolbarInternal == false || this.InstanceDisplaysText)
						return this.OwnerIsRibbonGroup;

					return true;
				}

				return false;
			}
		}
		#endregion //ShouldDisplayToolTip

        #endregion Base Class Overrides

        #region Properties

        #region Public Properties

        #region Checked

        /// <summary>
        /// Returns or sets a value indicating whether the popup tool is checked.
        /// </summary>
        /// <remarks>
        /// <p class="body">When the Checked property is set to true, The button will be drawn similar to when IsPressed is set to true.</p>
        /// <p class="body">The Checked property takes on a typical appearance of a toggle state button. When the user clicks on the button it is toggled to be checked or unchecked depending on what the current setting is.</p>
		/// <p class="note">If multiple instances of the tool are created (that is the tool is added to a toolbar, popup menu and then another popup menu) all instances share the same Checked state. Changing the Checked state of one instance will reflect the same change to all other instances.</p>
        /// </remarks>
		[LocalizedDescription("LD_StateButtonTool_P_Checked")]
		[LocalizedCategory("LC_Data")]
        public bool Checked
		{
			get 
            {
                // The Checked is always shared by all instances.
                //
                if ( this.UnderlyingToolRaw is PopupToolBase && this.UnderlyingToolRaw != this )
                    return ((PopupToolBase)this.UnderlyingToolRaw).Checked;

                // If no instances, then return the default value.
                //
				return this.ExtraSharedProps.Checked; 
			}
			set
			{
                if ( this.UnderlyingToolRaw is PopupToolBase && this.UnderlyingToolRaw != this )
                    ((PopupToolBase)this.UnderlyingToolRaw).Checked = value;
                else if ( this.ExtraSharedProps.Checked != value )
				{
					this.ExtraSharedProps.Checked = value;

                    UltraToolbarsManager manager = this.ToolbarsManager;

                    if (manager != null && manager.Initialized &&
                        this.ExtraSharedProps.Checked == value )
                    {
                        ToolClickEventArgs e = new ToolClickEventArgs(this, null);
						manager.FireEvent(ToolbarEventIds.ToolClick, e);
					}
				}
			}
		}

        /// <summary>
        /// [Serialization method] Returns a boolean indicating whether the Checked's value is different than the default value
        /// </summary>
        protected bool ShouldSerializeChecked()
        {
            return this.ExtraSharedProps.Checked;
        }
        
        /// <summary>
        /// [Serialization method] Resets the Checked to the default value
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetChecked()
        {
            this.ExtraSharedProps.Checked = false;
        }

        #endregion //Checked

        #region DropDownArrowStyle

        /// <summary>
        /// Specifies the visual style of the drop down arrow.
		/// </summary>
		/// <remarks>
			/// <p class="note"><b>Note: </b>Setting or resetting this property resets the value of the <see cref="ButtonTool.ShowDropDownArrow"/> property.</p>
		/// </remarks>
		[LocalizedDescription("LD_PopupToolBase_P_DropDownArrowStyle")]
		[LocalizedCategory("LC_Appearance")]
		public DropDownArrowStyle DropDownArrowStyle
		{
			get 
			{ 
				return this.ExtraSharedProps.DropDownArrowStyle; 
			}
			set
			{
				this.ExtraSharedProps.DropDownArrowStyle = value;
			}
		}

        /// <summary>
        /// [Serialization method] Returns a boolean indicating whether the tool's DropDownArrowStyle's value is different than the default value
        /// </summary>
        protected internal bool ShouldSerializeDropDownArrowStyle()
        {
			return this.IsRootTool && this.DropDownArrowStyle != this.DefaultDropDownArrowStyle;
        }
        
        /// <summary>
        /// Resets the DropDownArrowStyle to the default value
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownArrowStyle()
        {
            this.DropDownArrowStyle = this.DefaultDropDownArrowStyle;
		}

		#endregion // DropDownArrowStyle

		#region DropDownArrowStyleResolved

		/// <summary>
		/// Returns the resolved style of the drop down arrow.
		/// </summary>
		/// <value>A resolved value where any default setting is reresolved to an actual valid value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DropDownArrowStyle DropDownArrowStyleResolved
		{
			get 
			{
				// This property considers this instance to be a MdiMergeTool, so we need to check 
				// UnderlyingTool, like ToolbarsManagerInControl does.
				ToolBase underlyingTool = this.UnderlyingTool;

				if ( this is PopupMenuTool && this.IsMdiMergeTool && underlyingTool != null && this != underlyingTool )
					return ((PopupToolBase)underlyingTool).DropDownArrowStyleResolved;

				// We don't support merging of the drop down arrow styles. Just throw out vals.
				//
				PopupToolExtraSharedProps ops = this.ExtraSharedProps;
				if ( ops.DropDownArrowStyle == DropDownArrowStyle.Default )
					return this.DefaultDropDownArrowStyle;

				return ops.DropDownArrowStyle;
			}
		}

		#endregion // DropDownArrowStyleResolved

		#region IsOpen

		/// <summary>
		/// Indicates whether the popup is currently opened (readonly).
		/// </summary>
		[Browsable(false)]
		public bool IsOpen
		{
			get
			{
                if (this.menuAgent == null)
                    return false;

				return this.menuAgent.IsOpen;
			}
		}

		#endregion // IsOpen

		#region KeyTipForSegmentedButton

		/// <summary>
		/// Gets or sets the segmentedButtonKeyTip to be used when <see cref="DropDownArrowStyle"/> is set to <see cref="Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented"/>.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		[LocalizedDescription("LD_PopupToolBase_P_KeyTipForSegmentedButton")]
		public string KeyTipForSegmentedButton
		{
			get { return this.ExtraSharedProps.KeyTipForSegmentedButton; }
			set { this.ExtraSharedProps.KeyTipForSegmentedButton = value; }
		}

		/// <summary>
		/// Indicatesif the <see cref="KeyTipForSegmentedButton"/> property has been set. This method is used for serialization.
		/// </summary>
		/// <returns>True if the property has been set relative to its default value, otherwise returns false as the default value is being used.</returns>
		protected internal bool ShouldSerializeKeyTipForSegmentedButton()
		{
			return this.IsRootTool && this.KeyTipForSegmentedButton != null;
		}

		/// <summary>
		/// Resets the value of the <see cref="KeyTipForSegmentedButton"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetKeyTipForSegmentedButton()
		{
			this.KeyTipForSegmentedButton = PopupToolBase.DefaultKeyTipForSegmentedButton;
		}

		#endregion // KeyTipForSegmentedButton

		#endregion  //Public Properties

        #region Internal Properties

        #region DefaultSplitMonitorAction

        internal virtual SplitMonitorAction DefaultSplitMonitorAction
        {
            get
            {
                return SplitMonitorAction.None;
            }
        }
        #endregion //DefaultSplitMonitorAction

        #region DisplayDropDownArrow

        /// <summary>
        /// Returns whether the drop down arrow should be displayed.
        /// </summary>
        internal virtual bool DisplayDropDownArrow
        {
            get
            {
				ToolBase tool = this.UnderlyingTool;
				UltraToolbarBase toolbar = this.OwningToolbarInternal;
				
				if ( tool != null && tool is PopupMenuTool && this.InstanceProps != null && toolbar != null && toolbar.IsMainMenuBarInternal )
					return this.IsSegmentedDropDownArrowStyle;

                return this.DropDownArrowStyleResolved != DropDownArrowStyle.None;
            }
        }
		#endregion //DisplayDropDownArrow

		#region DisplayDropDownArrowSegmented

		internal bool DisplayDropDownArrowSegmented
		{
			get
			{
				if (this.DisplayDropDownArrow == false)
					return false;
				
				return this.IsSegmentedDropDownArrowStyle;
			}
		}

		#endregion // DisplayDropDownArrowSegmented

		#region DropDownLocation
		
		/// <summary>
		/// Gets location of the dropdown relative to the parent popup/context menu. (readonly)
		/// </summary>
		internal DropDownLocation DropDownLocation
		{
			get
			{
				if (!this.IsOpen)
					throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_36"));

				Rectangle overlappingRect = new Rectangle();

				// Get that UIElement and Control so that we can convert the Rectangle coordinate system to client/screen
				UIElement thiselement = this.UIElement;
				if (thiselement != null)
				{
					Control thiscontrol = thiselement.Control;
					if (thiscontrol != null && !thiscontrol.IsDisposed && !thiscontrol.Disposing)
						overlappingRect = thiscontrol.RectangleToScreen(thiselement.Rect);
				}

				// In case of a control in Toolbar dropdown, retrieve corresponding popup for Left/Right positioning
				if (this.OwnerIsToolbarInternal)
				{
					if (this.IsArrangedVertically)
					{
						Rectangle dropdown = this.MenuAgent.DropDownRect;
						if (dropdown.Left < overlappingRect.Left)
							return DropDownLocation.Left;

						return DropDownLocation.Right;
					}

					Rectangle dropdown2 = this.MenuAgent.DropDownRect;
					if (dropdown2.Bottom < overlappingRect.Bottom)
						return DropDownLocation.Above;

					return DropDownLocation.Below;
				}

				if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
				{
					if (this.MenuAgent.DropDownRect.Left < overlappingRect.Left)
						return DropDownLocation.Left;

					return DropDownLocation.Right;
				}
				
				// In all other cases, return DropDownLocation.Right
				return DropDownLocation.Right;
			}
		}

		#endregion // DropDownLocation

		#region HasPopupToolbar

		internal bool HasPopupToolbar
		{
			get { return null != this.popupToolbar; }
		}

		#endregion //HasPopupToolbar

        #region IsOpening

        internal bool IsOpening
        {
            get
            {
                if (this.menuAgent == null)
                    return false;

                return this.menuAgent.IsOpening;
            }
        }
        #endregion //IsOpening

        #region IsMenuAgentCreated

        /// <summary>
        /// Indicates whether menu agent is created.
        /// </summary>
        internal bool IsMenuAgentCreated
        {
            get
            {
                return null != this.menuAgent;
            }
        }
        #endregion //IsMenuAgentCreated

		#region IsSegmentedDropDownArrowStyle

		internal bool IsSegmentedDropDownArrowStyle
		{
			get
			{
				DropDownArrowStyle dropDownArrowStyle = this.DropDownArrowStyleResolved;
				return dropDownArrowStyle == DropDownArrowStyle.Segmented ||
						dropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton;
			}
		}

		#endregion // IsSegmentedDropDownArrowStyle

        #region IsSubMenuAnimationActive

        internal bool IsSubMenuAnimationActive
        {
            get
            {
                return this.submenuAnimationActive;
            }
            set
            {
                this.submenuAnimationActive = value;
            }
        }
        #endregion //IsSubMenuAnimationActive

		#region IsToolsContainer

		internal virtual bool IsToolsContainer
		{
			get { return false; }
		}

		#endregion // IsToolsContainer

		#region MenuAgent

        internal MenuAgentBase MenuAgent
		{
			get
			{
				if (this.menuAgent == null)
                    this.menuAgent = this.CreateMenuAgent();

				return this.menuAgent;
			}
		}

		#endregion // MenuAgent

		#region OverlapMenuBorders

        internal virtual bool OverlapMenuBorders
		{
			get
			{
                return this.ToolbarsManagerInControl != null && this.ToolbarsManagerInControl.StyleResolved != ToolbarStyle.Office2000 && this.PopupTool.OwnerIsToolbarInternal;
			}
		}

		#endregion // OverlapMenuBorders
       
        #region PopupToolbar

		internal UltraToolbar PopupToolbar
		{
			get
			{
				if( this.popupToolbar == null || this.popupToolbar.Disposed || this.popupToolbar.ToolbarsManager == null)
				{
					// Defer creating the popup toolbar until it is really needed
					if ( null == this.ToolbarsManagerInControl )
                        throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_37"));

                    // Do not create the ultratoolbar if the agent will not use it.
                    // Otherwise we end up attaching to ToolEventSink multiple times
                    // needlessly, especially for recently used menu tools
                    //
                    if (!this.MenuAgent.AllowCreatePopupToolbar)
                        return null;

					this.popupToolbar = new UltraToolbar(string.Empty, this.ToolBeingDisplayed, ToolbarType.Popup);
					this.OnPopupToolbarCreated();
				}

				return this.popupToolbar;
			}
		}
		#endregion // PopupToolbar

        #region AccessibleState
        
        /// <summary>
        /// Returns accessible state of this component.
        /// </summary>
        protected internal override AccessibleStates AccessibleState
        {
            get
            {
                AccessibleStates accessibleState = base.AccessibleState;

                accessibleState |= AccessibleStates.HasPopup;

                return accessibleState;
            }
        }
        #endregion // AccessibleState

		#region ArrowSize

		/// <summary>
		/// Returns the size of the popup arrow.
		/// </summary>
		protected internal virtual ArrowUIElement.ArrowSize ArrowSize
		{
			get
			{
				if (this.DisplayDropDownArrowSegmented && 
					this.InstanceDisplaysImage == false &&
					this.InstanceDisplaysText == true)
					return ArrowUIElement.ArrowSize.Small;

				if (this.UseLargeImagesOnToolbarResolved)
					return ArrowUIElement.ArrowSize.ExtraLarge;
				else
					return ArrowUIElement.ArrowSize.Small;
			}
		}
		#endregion //ArrowSize

		#region IsPressed

		protected internal override bool IsPressed
		{
			get
			{
				if (this.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton)
					return this.Checked;

				return base.IsPressed;
			}
		}

		#endregion // IsPressed

		#region DisplaySegmentedButtonKeyTip

		private bool DisplaySegmentedButtonKeyTip
		{
			get
			{
				if (this.IsOnQat)
					return false;

				return this.DisplayDropDownArrowSegmented && 
					(this.OwnerIsApplicationMenuArea || this.KeyTipForSegmentedButton != null);
			}
		}

		#endregion // DisplaySegmentedButtonKeyTip

		#region SegmentedButtonKeyTipProvider

		private SegmentedButtonKeyTipProvider SegmentedButtonKeyTipProvider
		{
			get
			{
				if (this.segmentedButtonKeyTipProvider == null)
					this.segmentedButtonKeyTipProvider = new SegmentedButtonKeyTipProvider(this);

				return this.segmentedButtonKeyTipProvider;
			}
		}

		#endregion // SegmentedButtonKeyTipProvider

		#region SerializedProps

		private PopupToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( null == this.serializedProps )
					this.serializedProps = new PopupToolExtraSharedProps( this );

				return this.serializedProps;
			}
		}

		#endregion // SerializedProps

        #endregion // Internal Properties

		#endregion // Properties

		#region Methods

		#region Private Methods

		#region AdjustDropdownInfo
		private void AdjustDropdownInfo(ref DropDownPosition dropDownPosition, ref Point dropDownPoint, Rectangle exclusionRect, bool alignRight)
		{
			if(this.OwnerIsMenuInternal && this.OwningMenuInternal.IsOpen &&
				this.OwningMenuInternal.OwnerIsMenuInternal && this.OwningMenuInternal.OwningMenuInternal.IsOpen)
			{
                Control parentContainerTopLevelControl = this.OwningMenuInternal.MenuAgent.OwningControlForDropDown;

				Rectangle parentDropDownRect = Infragistics.Win.DropDownManager.GetDropDownScreenRect(parentContainerTopLevelControl);
				Rectangle parentOwningControlForDropDownRect = Infragistics.Win.DropDownManager.GetExclusionScreenRect(parentContainerTopLevelControl);

				if(alignRight == false
					&& parentDropDownRect.Right <= parentOwningControlForDropDownRect.Left)
				{
					dropDownPosition = DropDownPosition.LeftOfExclusionRect;
					dropDownPoint.X = exclusionRect.X;
				}
				else if(alignRight
					&& parentDropDownRect.Left >= parentOwningControlForDropDownRect.Right)
				{
					dropDownPosition = DropDownPosition.RightOfExclusionRect;
					dropDownPoint.X = exclusionRect.Right;
				}
			}
		}
		#endregion //AdjustDropdownInfo

		#region IsTearawayToolbarAncestor

		internal bool IsTearawayToolbarAncestor()
		{
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (toolbarsManager != null)
            {
                foreach (UltraToolbar toolbar in toolbarsManager.Toolbars)
                {
                    if (this.IsTearawayToolbarAncestor(toolbar))
                        return true;
                }
            }

			return false;
		}

		private bool IsTearawayToolbarAncestor(UltraToolbar toolbar)
		{
			if (toolbar.ToolbarType != ToolbarType.Tearaway)
				return false;

			ToolBase tearawayOwner = toolbar.TearawayToolOwner;

			if (tearawayOwner == this)
				return false;

			while (tearawayOwner != null)
			{
				object owner = tearawayOwner.Owner;

				PopupMenuTool popupMenu = tearawayOwner.OwnerInternal as PopupMenuTool;
				RibbonGroup ownerGroup = owner as RibbonGroup;

				// Since toolbars are used in main menu bars, the owner of the tool could be a PopupMenuTool.
				// We need to get the owner of the ribbon group or of the popup menu in both cases.
				if (popupMenu != null)
				{
					tearawayOwner = popupMenu;
				}
				else if (ownerGroup != null)
				{
					if (ownerGroup.OwningPopupTool == null)
						return false;

					tearawayOwner = ownerGroup.OwningPopupTool;
				}
				else
				{
					tearawayOwner = owner as ToolBase;
				}

				if (tearawayOwner == this)
				{
					return true;
				}
			}

			return false;
		}
		#endregion //IsTearawayToolbarAncestor
        
        #region RemoveDescendantTearawayToolbars

        // You cannot remove a tearaway toolbar that is the tearaway toolbar from a popup or 
        // context menu tool instance but this instance is not the one that was used to create
        // the tearaway toolbar.
        //
        internal void RemoveDescendantTearawayToolbars()
        {
            UltraToolbarsManager mgr = this.ToolbarsManager;

            if (mgr == null)
                return;

			// The removal of a toolbar could remove another toolbar so we need to use another list.
			//
            object[] toolbarsList = mgr.Toolbars.All;

            foreach(UltraToolbar toolbar in toolbarsList)
            {
                // Make sure the toolbar being checked is actually still in the collection, since a
                // tearaway may already have been removed from the ToolbarsManager's collection.
                if (toolbar.ToolbarType == ToolbarType.Tearaway && mgr.Toolbars.IndexOf(toolbar) >= 0 && this.IsTearawayToolbarAncestor(toolbar))
                    mgr.Toolbars.Remove(toolbar);
            }
        }
        #endregion //RemoveDescendantTearawayToolbars
        
        #endregion //Private Methods
        
        #region Internal Methods

		#region CalculateDropDownInfo

		internal virtual bool CalculateDropDownInfo(out Control dropDownOwner, out Point dropDownPoint, out Rectangle rectInScreenCoordinates,
            out DropDownPosition dropDownPosition, out bool rightAligned)
		{
			dropDownOwner = null;
			dropDownPoint = Point.Empty;
			rectInScreenCoordinates = Rectangle.Empty;
			dropDownPosition = DropDownPosition.LeftOfExclusionRect;
            rightAligned = SystemInformation.RightAlignedMenus;

			ToolBase tool = this.ToolBeingDisplayed;
			UIElement uiElement = tool.UIElement;

			if (null == uiElement)
				return false;

			Control control = uiElement.Control;

			if (null == control || control.IsDisposed || control.Disposing)
				return false;

			rectInScreenCoordinates = control.RectangleToScreen(uiElement.Rect);

			UltraToolbarsManager manager = tool.ToolbarsManager;

            if ( null != manager )
                rightAligned = manager.RightAlignedMenusResolved;

            if (tool.OwnerIsMenuInternal)
            {
				dropDownOwner = tool.OwningMenuInternal.MenuAgent.PopupControl;

                if ( rightAligned )
                {
                    // Calculate the point just as we would for any other window type.
					dropDownPoint = new Point(rectInScreenCoordinates.Left, rectInScreenCoordinates.Top);
                    dropDownPosition = DropDownPosition.LeftOfExclusionRect;
                }
                else
                {
                    // Calculate the point just as we would for any other window type.
					dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Top);
                    dropDownPosition = DropDownPosition.RightOfExclusionRect;
                }
            }
            else if ( tool.OwnerIsApplicationMenuArea )
            {
                dropDownOwner = tool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent.PopupControl;
                if (tool.OwningApplicationMenuArea is ApplicationMenuLeftArea)
                {
                    dropDownPoint = control.PointToScreen(manager.Ribbon.ApplicationMenu.LeftAreaOwnedMenuDropDownRect.Location);
                    dropDownPosition = DropDownPosition.RightOfExclusionRect;
                }
                else if ( rightAligned )
                {
                    // Calculate the point just as we would for any other window type.
					dropDownPoint = new Point(rectInScreenCoordinates.Left, rectInScreenCoordinates.Top);
                    dropDownPosition = DropDownPosition.LeftOfExclusionRect;
                }
                else
                {
                    // Calculate the point just as we would for any other window type.
					dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Top);
                    dropDownPosition = DropDownPosition.RightOfExclusionRect;
                }
            }
            else
            {
                // Calculate the correct drop down direction depending on how the popup or context menu
                // was started
                //

                bool dontOverlapMenuBorders = !this.OverlapMenuBorders;

				// We should consider the width of the dropdown here when aligning the dropdown to the right edge,
				// whether or not we're OverlapMenuBorders, which can happen when we have very little width
				// and the toolbarstyle is OfficeXP.
				if (this is TaskPaneToolbarMenuTool)
				{
				    dropDownPosition = DropDownPosition.BelowExclusionRect;
					dropDownPoint = new Point(rectInScreenCoordinates.Right - this.MenuAgent.CalculateRequiredDropDownSize().Width, rectInScreenCoordinates.Bottom);
					if (!dontOverlapMenuBorders)
						dropDownPoint.Offset(0, -1);
				}
				else if (tool.IsArrangedVertically)
				{
                    if ( rightAligned )
                    {
						dropDownPosition = DropDownPosition.LeftOfExclusionRect;
                        dropDownPoint = new Point( rectInScreenCoordinates.X, rectInScreenCoordinates.Top );
                    }
                    else
                    {
						dropDownPosition = DropDownPosition.RightOfExclusionRect;

						if (dontOverlapMenuBorders)
							dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Top);
						else
							dropDownPoint = new Point(rectInScreenCoordinates.Right - 1, rectInScreenCoordinates.Top);
					}
				}
				else
				{
					dropDownPosition = DropDownPosition.BelowExclusionRect;

					if (rightAligned)
					{
						if (dontOverlapMenuBorders)
							dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Bottom);
						else
							dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Bottom - 1);

					}
					else
					{
						if (dontOverlapMenuBorders)
							dropDownPoint = new Point(rectInScreenCoordinates.X, rectInScreenCoordinates.Bottom);
						else
							dropDownPoint = new Point(rectInScreenCoordinates.X, rectInScreenCoordinates.Bottom - 1);
					}
				}

				if (!dontOverlapMenuBorders)
					rectInScreenCoordinates = PopupToolUIElement.GetMenuDropDownExclusionRect(rectInScreenCoordinates, dropDownPosition);

				dropDownOwner = this.GetDropDownOwner(uiElement);
            }

			return true;
		}
		#endregion //CalculateDropDownInfo

		#region CloseDropDown

		internal void CloseDropDown()
        {
            // Allow this to close gradually by not passing true for ignoreAnimation
            this.CloseDropDown(false);
        }

        internal void CloseDropDown(bool delay)
        {
            if (null != this.menuAgent)
                this.menuAgent.CloseDropDown(delay);
        }
		#endregion //CloseDropDown

		#region DropDown

        /// <summary>
        /// Explicitly displays the associated drop down. Not applicable to ToolbarTool, ControlContainerTool and RecentlyUsedItemsMenuTool.
        /// </summary>
		public void DropDown()
		{
            this.DropDown(false);
		}

        internal void DropDown(bool delay)
        {
            this.DropDown(delay, this.DefaultSplitMonitorAction);
        }

        internal void DropDown(SplitMonitorAction splitMonitorAction)
        {
            this.DropDown(false, splitMonitorAction);
        }

        internal void DropDown(bool delay, SplitMonitorAction splitMonitorAction)
        {
            ToolBase tool = this.ToolBeingDisplayed;

            if (tool.IsRootTool)
                throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_38"));

            if (tool.OwnerIsMenuInternal)
            {
                if (!tool.OwningMenuInternal.IsOpen)
                    throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_39"));
            }
            else if (tool.OwnerIsToolbarInternal)
            {
				PopupToolBase root = tool.OwningToolbarInternal.TearawayToolOwnerInternal as PopupToolBase;

                if ((root == null || !root.IsMenuAgentCreated || !root.MenuAgent.IsOpen) &&
                    !tool.OwningToolbarInternal.VisibleResolved)
                {
                    throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_40"));
                }
            }
            else if (tool.OwnerIsApplicationMenuArea)
            {
                if (!tool.OwningApplicationMenuArea.ApplicationMenu.IsOpen)
                    throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_39"));
            }
            else if (tool.OwnerIsRibbonGroup)
            {
                RibbonGroup group = tool.OwningRibbonGroup;

                // A bumped group is always bumped, never collapsed. Only the container
                // can be collapsed/open.
                if (null != group.OwningPopupTool)
                {
					if (!group.OwningPopupTool.IsOpen)
						throw new InvalidOperationException(Shared.SR.GetString("PopupToolBase_InvalidDropOntoHiddenGroup"));
                }
                else if ((!group.Ribbon.IsTabPageInView ||
                    group.Tab != group.Ribbon.SelectedTab) ||
                    (group.Layout.IsCollapsed && !group.IsGroupPopupOpen) )
                {
                    throw new InvalidOperationException(Shared.SR.GetString("PopupToolBase_InvalidDropOntoHiddenGroup"));
                }
            }
			else
            {
                throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_41"));
            }

            if (!tool.EnabledResolved)
                throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_42"));

			if ( this.IsOpen )
				return;

            Control dropDownOwner;
            Point dropDownPoint;
            Rectangle rectInScreenCoordinates;
            DropDownPosition dropDownPosition;
            bool alignRight;

            if (!this.CalculateDropDownInfo(out dropDownOwner, out dropDownPoint, out rectInScreenCoordinates, 
                out dropDownPosition, out alignRight))
                return;

            this.DropDown(dropDownOwner, dropDownPoint, rectInScreenCoordinates,
                dropDownPosition, delay, false, alignRight, !tool.ToolbarsManager.Customizing, null, splitMonitorAction);
		}
        #endregion //DropDown

        #region DropDown(Control point rectangle position bool bool bool)

        internal void DropDown(Control owningControl,
            Point point,
			Rectangle exclusionRect,
            DropDownPosition dropDownPosition,
            bool delay,
            bool closeIfAlreadyOpen,
            bool alignRight,
            bool autocloseDropdown,
            // Pass along the source control that was used to display the drop down.
            //
            Control sourceControl )
        {
            this.DropDown(owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, sourceControl, this.DefaultSplitMonitorAction);
        }

        internal void DropDown(Control owningControl,
            Point point,
			Rectangle exclusionRect,
            DropDownPosition dropDownPosition,
            bool delay,
            bool closeIfAlreadyOpen,
            bool alignRight,
            bool autocloseDropdown,
            // Pass along the source control that was used to display the drop down.
            //
            Control sourceControl,
            SplitMonitorAction splitMonitorAction )
        {
            this.DropDown(owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, sourceControl, splitMonitorAction, false);
        }

        internal void DropDown(Control owningControl,
            Point point,
            Rectangle exclusionRect,
            DropDownPosition dropDownPosition,
            bool delay,
            bool closeIfAlreadyOpen,
            bool alignRight,
            bool autocloseDropdown,
            Control sourceControl,
            SplitMonitorAction splitMonitorAction,
			bool showMiniToolbar)
        {
            if (null == this.menuAgent)
                this.menuAgent = this.CreateMenuAgent();
            else
                this.RefreshDropDownContents();

            if (this.menuAgent == null)
                return;

            if (this.menuAgent is PopupToolAgentBase)
                ((PopupToolAgentBase)this.menuAgent).InternalSetSourceControl(sourceControl);

			// Check to see if we should modify the drop down info for a 
			// multi-level menu. This has to happen before calculating the menu position.
			this.AdjustDropdownInfo(ref dropDownPosition, ref point, exclusionRect, alignRight);

			this.menuAgent.DropDown(owningControl, point, exclusionRect,
                dropDownPosition, delay, closeIfAlreadyOpen, alignRight, 
                autocloseDropdown, splitMonitorAction, showMiniToolbar);
        }
        #endregion // DropDown(Control point rectangle position bool bool bool)

		#region DropDownOnKeyTipActivation

		internal bool DropDownOnKeyTipActivation(IKeyTipProvider activatedProvider)
		{
			ToolBase tool = this.ToolBeingDisplayed;

			KeyTipManager keyTipManager = tool.ToolbarsManager.Ribbon.KeyTipManager;
			bool isRespondingToKeyUp = keyTipManager.ProviderPendingActivation == activatedProvider;

			if (tool.OwnerIsRibbonGroup)
			{
				if (tool.OwningRibbonGroup.Layout.IsCollapsed)
					keyTipManager.ActivateKeyTipProvider(tool.OwningRibbonGroup);
			}
			else if (tool.OwnerIsToolbarInternal && tool.BumpedFromToolbar)
			{
				if (tool.OwningToolbarInternal.QuickCustomizeTool != null)
					keyTipManager.ActivateKeyTipProvider(tool.OwningToolbarInternal.QuickCustomizeTool);
			}

			if (isRespondingToKeyUp && keyTipManager.ProviderPendingActivation != activatedProvider)
				return false;
			
			tool.BringIntoView();
			this.DropDown();
			return this.IsOpen;
		}

		#endregion // DropDownOnKeyTipActivation

        #region GetDropDownOwner

        // Helper methods to get the appropriate owner control for showing the drop down.
        // It switches to the toolbars manager's dock within container for docked toolbars
        // and uses the control passed in for other toolbars and for ribbon groups that
        // are not on the ribbon container.
        //
        internal Control GetDropDownOwner(Control control)
        {
            Control		dropDownOwner = null;
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (this.OwnerIsRibbonGroup)
                dropDownOwner = control == toolbarsManager.Ribbon.RibbonContainer ?
                     toolbarsManager.DockWithinContainer : control;
            else if (this.OwningToolbarInternal.ToolbarType == ToolbarType.Docked)
                dropDownOwner = toolbarsManager.DockWithinContainer;
            else
                dropDownOwner = control;

            return dropDownOwner;
        }

        internal Control GetDropDownOwner(UIElement element)
        {
            return GetDropDownOwner(element.Control);
        }

        #endregion //GetDropDownOwner

        #region GetDropDownPoint
        internal Point GetDropDownPoint( Rectangle popupToolRect ) 
        {
			bool rightAligned = this.ToolbarsManager.RightAlignedMenusResolved;

			bool overlapMenuBorders = this.OverlapMenuBorders;

			if ( this.IsArrangedVertically )
			{
				if ( rightAligned )
				{
					if (!overlapMenuBorders)
						return new Point(popupToolRect.X, popupToolRect.Top);
					else
						return new Point(popupToolRect.X + 1, popupToolRect.Top);
				}
				if (!overlapMenuBorders)
					return new Point(popupToolRect.Right, popupToolRect.Top);
				else
					return new Point(popupToolRect.Right - 1, popupToolRect.Top);
            }
			else
			{
				if ( rightAligned )
				{
					if ( overlapMenuBorders )
						return new Point( popupToolRect.Right, popupToolRect.Bottom - 1 );

					return new Point( popupToolRect.Right, popupToolRect.Bottom );
				}
				
				if ( overlapMenuBorders )
					return new Point( popupToolRect.X, popupToolRect.Bottom - 1 );

				return new Point( popupToolRect.X, popupToolRect.Bottom );
			}
		}
		#endregion // GetDropDownPoint

		#region GetKeyTipsInDropDown

		internal virtual IKeyTipProvider[] GetKeyTipsInDropDown()
		{
			return new IKeyTipProvider[0];
		}

		#endregion // GetKeyTipsInDropDown

		#region GetTools

		/// <summary>
		/// Returns the collection of tools displayed within the drop down of this popup. Returns null for controlcontainertools.
		/// </summary>
		/// <returns>The collection of tools within the drop down or null if the drop down is a control</returns>
		internal virtual ToolsCollectionBase GetTools()
		{
			return null;
		}

		#endregion //GetTools

		#region OnKeyTipDeactivate

		internal virtual void OnKeyTipDeactivate()
		{
			this.MenuAgent.CloseDropDown(false, false);
		} 

		#endregion // OnKeyTipDeactivate

        // Pooled ui elements for the menus
        #region RefreshDropDownContents

        // This method is called whenever the drop down is shown. It gives the 
        // derived classes the chance to make any changes before showing/regenerating
        // the elements
        protected internal virtual void RefreshDropDownContents()
        {
        }
        #endregion //RefreshDropDownContents
        
        #region ReattachPopupToolbarOnMerge

        /// <summary>
        /// Reattaches a merged ultratoolbar as the popup toolbar. Used for mdi merging.
        /// </summary>
        /// <param name="toolbar">The ultratoolbar to use as the popup toolbar</param>
        internal void ReattachPopupToolbarOnMerge( UltraToolbar toolbar )
        {
            this.popupToolbar = toolbar;
        }
        #endregion //ReattachPopupToolbarOnMerge
        
        #region RepositionDropDown

        /// <summary>
        /// Repositions the popup toolbar when it is already displayed
        /// (for use to reposition docked tearaway toolbars while dragging)
        /// </summary>
        /// <param name="newLocation">The new location for the top left corner of the drop down</param>
        /// <param name="newExclusionRect">The new exclusion rect</param>
        internal void RepositionDropDown(
            Point newLocation,
            Rectangle newExclusionRect
            )
        {
            if (!this.IsOpen)
                return;
			
			bool rightAligned = false;

            UltraToolbarsManager toolbarManager = this.ToolbarsManager;

            if (null != toolbarManager)
            {
				rightAligned = toolbarManager.RightAlignedMenusResolved;
            }
            else
            {
                rightAligned = SystemInformation.RightAlignedMenus;
            }

            // set position
			DropDownPosition dropDownPosition = rightAligned ? DropDownPosition.LeftOfExclusionRect : DropDownPosition.RightOfExclusionRect;

			// Check to see if we should modify the drop down info for a 
			// multi-level menu
			this.AdjustDropdownInfo(ref dropDownPosition, ref newLocation, newExclusionRect, rightAligned  );


			this.MenuAgent.RepositionDropDown(newLocation, newExclusionRect);

        }
        #endregion //RepositionDropDown

		#endregion // Internal Methods

        #region ClosePopup

        // We need a way to close popups based on how they were activated.
        // In general the ToolbarsManager.CloseAllPopups leverages these
        // properties to close our popups, but the Caller needs the ability
        // to specify how we close only certain popups
        //
        /// <summary>
        /// Closes the popup, looking at the PopupToolAgentBase ByActivate.AttachedParentTool to determine
        /// whether the popup is the child of the attached popup, and if so, closes this popup as well.
        /// </summary>
		/// <exception cref="InvalidOperationException">Thrown if the drop down is created from a ControlContainerTool and the tool currently exists on a drop down that is not yet displayed.</exception>
		public void ClosePopup()
        {
            // First check to see if the attached popup controls this popup.
            //
            if (null != this.AttachedParentTool)
            {
                // Loop through all instances of the AttachedParentTool
                foreach (ToolBase parentToolInstance in this.AttachedParentTool.SharedProps.ToolInstances)
                {
                    if (null != parentToolInstance)
                    {
                        // By definition, the parent tool is of a type that derives from PopupToolBase
                        PopupToolBase ptb = parentToolInstance.UnderlyingTool as PopupToolBase;

                        // if this popup is open, close it
                        if (ptb.IsOpen)
                            ptb.CloseDropDown();
                    }
                }
            }

            // Now check to see if this tool is actually open, and close it if so
            //
            foreach (PopupToolBase ptb in this.SharedProps.ToolInstances)
            {
                if (null != ptb && ptb.IsOpen)
                    ptb.CloseDropDown();
            }

            if (this.IsOpen)
                this.CloseDropDown();
        }
        #endregion // ClosePopup

        #region InitializeChecked

        // Allow the Checked property to be set before
        // the ExtraSharedProps are instantiated
        //
        /// <summary>
        /// Initialize the Checked property of a PopupToolBase
        /// </summary>
        /// <param name="isChecked">New value of the Checked Property</param>
        public void InitializeChecked(bool isChecked)
        {
            this.ExtraSharedProps.Checked = isChecked;
        }
        #endregion // InitializeChecked

        #region Reset

        // Reset should revert properties to their default values.
        // 

		#region Base Override - Reset

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetDropDownArrowStyle();
			this.ResetKeyTipForSegmentedButton();
		} 

		#endregion // Base Override - Reset

        #endregion // Reset

        #region ShowPopup

        /// <summary>
        /// Shows the drop down portion of the popup tool at the mouse position.
        /// </summary>
        /// <remarks>
        /// Note that depending of the type of tool you will want to ensure that the associated menu or toolbar is not cut off the screen by comparing its size and position with the <see cref="System.Windows.Forms.Screen.WorkingArea"/> property.
        /// </remarks>
        /// <seealso cref="ClosePopup"/>
        /// <exception cref="InvalidOperationException">Thrown if the drop down is created from a ControlContainerTool and the tool currently exists on a drop down that is not yet displayed.</exception>
        public void ShowPopup()
        {
            this.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Shows the drop down portion of the popup tool at the specified location.
        /// </summary>
        /// <param name="screenPoint">The location of the drop down relative to the monitor's virtual screen coordinate system.</param>
        /// <remarks>
        /// Note that depending of the type of tool you will want to ensure that the associated menu or toolbar is not cut off the screen by comparing its size and position with the <see cref="System.Windows.Forms.Screen.WorkingArea"/> property.
        /// </remarks>
        /// <seealso cref="ClosePopup"/>
        /// <exception cref="InvalidOperationException">Thrown if the drop down is created from a ControlContainerTool and the tool currently exists on a drop down that is not yet displayed.</exception>
        public void ShowPopup(Point screenPoint)
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (toolbarsManager == null)
                throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_43"));

            toolbarsManager.ShowPopupHelper(this, screenPoint,
Rectangle.Empty, DropDownPosition.RightOfExclusionRect, null, null);
        }

        /// <summary>
        /// Shows the drop down portion of the popup tool at the specified location.  This ShowPopup overload allows the owner of the drop down to be specified.
        /// </summary>
        /// <param name="screenPoint">The location of the drop down relative to the monitor's virtual screen coordinate system.</param>
        /// <param name="owner">The control that the popup should be 'owned' by</param>
        /// <remarks>
        /// Note that depending of the type of tool you will want to ensure that the associated menu or toolbar is not cut off the screen by comparing its size and position with the <see cref="System.Windows.Forms.Screen.WorkingArea"/> property.
        /// </remarks>
        /// <seealso cref="ClosePopup"/>
        /// <exception cref="InvalidOperationException">Thrown if the drop down is created from a ControlContainerTool and the tool currently exists on a drop down that is not yet displayed.</exception>
        public void ShowPopup(Point screenPoint, Control owner)
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (toolbarsManager == null)
                throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_43"));

            toolbarsManager.ShowPopupHelper(this, screenPoint,
Rectangle.Empty, DropDownPosition.RightOfExclusionRect, null, owner);
        }

        /// <summary>
        /// Shows the drop down portion of the popup tool at the specified location.  This ShowPopup overload allows the exclusion rectangle and position of the drop down to be specified.
        /// </summary>
        /// <param name="screenPoint">The location of the drop down relative to the monitor's virtual screen coordinate system.</param>
        /// <param name="exclusionRect">Rectangle to be excluded when displaying a dropdown.</param>
        /// <param name="dropdownPosition">Position of the dropdown relative to its parent.</param>
        /// <remarks>
        /// Note that depending of the type of tool you will want to ensure that the associated menu or toolbar is not cut off the screen by comparing its size and position with the <see cref="System.Windows.Forms.Screen.WorkingArea"/> property.
        /// </remarks>
        /// <seealso cref="ClosePopup"/>
        /// <exception cref="InvalidOperationException">Thrown if the drop down is created from a ControlContainerTool and the tool currently exists on a drop down that is not yet displayed.</exception>
        public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition)
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (toolbarsManager == null)
                throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_43"));

            toolbarsManager.ShowPopupHelper(this, screenPoint, exclusionRect, dropdownPosition, null, null);
        }

        /// <summary>
        /// Shows the drop down portion of the popup tool at the specified location.  This ShowPopup overload allows the exclusion rectangle, owner, and position of the drop down to be specified.
		/// </summary>
		/// <param name="screenPoint">The location of the drop down relative to the monitor's virtual screen coordinate system.</param>
		/// <param name="exclusionRect">Rectangle to be excluded when displaying a dropdown.</param>
		/// <param name="dropdownPosition">Position of the dropdown relative to its parent.</param>
		/// <param name="owner">The drop down window will be created with the specified control as its owner.</param>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The popup will only be 'owned' by the provided control if it is open while that control's top level is active (has focus).</p>
		/// <p class="note"><b>Note:</b> Note that depending of the type of tool you will want to ensure that the associated menu or toolbar is not cut off the screen by comparing its size and position with the <see cref="System.Windows.Forms.Screen.WorkingArea"/> property.</p>
		/// </remarks>
		/// <seealso cref="ClosePopup"/>
		/// <seealso cref="UltraToolbarsManager.ShowPopup(string,Point,Control,Rectangle,DropDownPosition,Control)"/>
		/// <exception cref="InvalidOperationException">Thrown if the drop down is created from a ControlContainerTool and the tool currently exists on a drop down that is not yet displayed.</exception>
		public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner)
        {
			this.ShowPopup(screenPoint, exclusionRect, dropdownPosition, owner, false);
        }

		/// <summary>
		/// Shows the drop down portion of the popup tool at the specified location.
		/// </summary>
		/// <param name="screenPoint">The location of the drop down relative to the monitor's virtual screen coordinate system.</param>
		/// <param name="exclusionRect">Rectangle to be excluded when displaying a dropdown.</param>
		/// <param name="dropdownPosition">Position of the dropdown relative to its parent.</param>
		/// <param name="owner">The drop down window will be created with the specified control as its owner.</param>
		/// <param name="showMiniToolbar">True to display the mini toolbar in the popup</param>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The popup will only be 'owned' by the provided control if it is open while that control's top level is active (has focus). This can help ensure proper rendering when the owner 'owns' a modal Form and thus the popup needs to stay behind the modal Form.</p>
		/// <p class="note"><b>Note:</b> Note that depending of the type of tool you will want to ensure that the associated menu or toolbar is not cut off the screen by comparing its size and position with the <see cref="System.Windows.Forms.Screen.WorkingArea"/> property.</p>
		/// </remarks>
		/// <seealso cref="ClosePopup"/>
		/// <seealso cref="UltraToolbarsManager.ShowPopup(string,Point,Control,Rectangle,DropDownPosition,Control)"/>
		/// <exception cref="InvalidOperationException">Thrown if the drop down is created from a ControlContainerTool and the tool currently exists on a drop down that is not yet displayed.</exception>
		public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner, bool showMiniToolbar)
		{
			this.ShowPopup(screenPoint, exclusionRect, dropdownPosition, owner, showMiniToolbar, null);
		}

		/// <summary>
		/// Shows the drop down portion of the popup tool at the specified location.
		/// </summary>
		/// <param name="screenPoint">The location of the drop down relative to the monitor's virtual screen coordinate system.</param>
		/// <param name="exclusionRect">Rectangle to be excluded when displaying a dropdown.</param>
		/// <param name="dropdownPosition">Position of the dropdown relative to its parent.</param>
		/// <param name="owner">The drop down window will be created with the specified control as its owner.</param>
		/// <param name="showMiniToolbar">True to display the mini toolbar in the popup</param>
		/// <param name="sourceControl">The control that is used to display the popup</param>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The popup will only be 'owned' by the provided control if it is open while that control's top level is active (has focus). This can help ensure proper rendering when the owner 'owns' a modal Form and thus the popup needs to stay behind the modal Form..</p>
		/// <p class="note"><b>Note:</b> Note that depending of the type of tool you will want to ensure that the associated menu or toolbar is not cut off the screen by comparing its size and position with the <see cref="System.Windows.Forms.Screen.WorkingArea"/> property.</p>
		/// </remarks>
		/// <seealso cref="ClosePopup"/>
		/// <seealso cref="UltraToolbarsManager.ShowPopup(string,Point,Control,Rectangle,DropDownPosition,Control)"/>
		/// <exception cref="InvalidOperationException">Thrown if the drop down is created from a ControlContainerTool and the tool currently exists on a drop down that is not yet displayed.</exception>
		public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner, bool showMiniToolbar, Control sourceControl)
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if (toolbarsManager == null)
				throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_43"));

			toolbarsManager.ShowPopupHelper(this, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, toolbarsManager.RightAlignedMenusResolved, showMiniToolbar);
		}

		#endregion // ShowPopup

		#region OnPopupToolbarCreated

		/// <summary>
		/// Invoked after the popup toolbar has been created. Derived classes may override this method to initialize the toolbar.
		/// </summary>
		protected virtual void OnPopupToolbarCreated()
		{
		}

		#endregion // OnPopupToolbarCreated

		#endregion //Methods

		#region ExtraSharedProps

		#region PopupToolExtraSharedProps class

		/// <summary>
		/// Extra shared properties for the PopupToolBase tool.
		/// </summary>
        private class PopupToolExtraSharedProps : Infragistics.Shared.SubObjectBase
		{
            private PopupToolBase                   owningTool;

            internal DropDownArrowStyle             dropDownArrowStyle = DropDownArrowStyle.Default;
            internal EventHandler                   popupProviderCloseDelegate = null;
            internal bool                           isChecked = false;
			internal string							keyTipForSegmentedButton = PopupToolBase.DefaultKeyTipForSegmentedButton;

            #region Constructor

            internal PopupToolExtraSharedProps(PopupToolBase owningTool) 
				: base()
			{
				this.owningTool = owningTool;
				this.dropDownArrowStyle = owningTool.DefaultDropDownArrowStyle;
			}
			#endregion //Constructor

			#region Properties

			#region Checked

            internal bool Checked { get { return this.isChecked; } set { if (value != this.isChecked) { this.owningTool.VerifyCanBeModified(); this.isChecked = value; this.owningTool.CallNotifyPropChange(PropertyIds.Checked); } } }
            #endregion //Checked

            #region DropDownArrowStyle

            internal DropDownArrowStyle DropDownArrowStyle
			{
				get
				{
					return this.dropDownArrowStyle;
				}
				set
				{
					if ( value != this.dropDownArrowStyle )
					{
						this.owningTool.VerifyCanBeModified(); 
                        
						if (!System.Enum.IsDefined(typeof(DropDownArrowStyle), value))
							throw new System.ComponentModel.InvalidEnumArgumentException( Shared.SR.GetString("LE_V2_Exception_44") );

						this.dropDownArrowStyle = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.DropDownArrowStyle );
					}
				}
			}
			#endregion // DropDownArrowStyle

			#region KeyTipForSegmentedButton

			internal string KeyTipForSegmentedButton
			{
				get { return this.keyTipForSegmentedButton; }
				set
				{
					ToolbarsManagerUtilities.ValidateKeyTip(ref value);
					if (value != this.keyTipForSegmentedButton)
					{
						this.owningTool.VerifyCanBeModified(); 
                        
						this.keyTipForSegmentedButton = value;
						this.NotifyPropChange(PropertyIds.KeyTipForSegmentedButton);
					}
				}
			}

			#endregion // KeyTipForSegmentedButton

            #endregion //Properties
		}
		#endregion // PopupToolExtraSharedProps class

		#region ExtraSharedPropsCount

		// This is used to override the base ExtraSharedPropsCount and provides a way
		// of cascaded this requirement up to the base.
		//
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}
		#endregion //ExtraSharedPropsCount

		#region ExtraSharedProps

        private PopupToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                PopupToolExtraSharedProps extraSharedProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as PopupToolExtraSharedProps;

                if (null == extraSharedProps)
                {
                    extraSharedProps = new PopupToolExtraSharedProps(this);
                    this.SetExtraSharedProps(extraSharedProps, base.ExtraSharedPropsCount);
                }

                return extraSharedProps;
            }
        }
		#endregion //ExtraSharedProps

		#endregion // ExtraSharedProps
    }
	#endregion //PopupToolBase 
}
