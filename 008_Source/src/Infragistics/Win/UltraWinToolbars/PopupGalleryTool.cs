#region Using directives

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;

using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;

using AppStyling = Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region PopupGalleryTool class

    /// <summary>
    /// A tool that appears as a drop-down gallery when invoked.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.PopupGalleryTool.PopupGalleryToolConverter))]
    public class PopupGalleryTool : PopupMenuTool, ISerializable
    {
        #region Private Variables

        internal const int DROPDOWNRESIZEHANDLE_HEIGHT = 11;

        internal const string DEFAULTGROUP_KEY = "<DefaultGroup>";

        private const int DEFAULT_ACTIVATIONACTIONDELAY = 0;
        private const int DEFAULT_ACTIVATIONINITIALACTIONDELAY = -1;
        private const bool DEFAULT_ALLOWRESIZEDROPDOWN = true;
        private static readonly System.Drawing.Size DEFAULT_ITEMSIZEINDROPDOWN = Size.Empty;
        private static readonly System.Drawing.Size DEFAULT_ITEMSIZEINPREVIEW = Size.Empty;
        private const ItemStyle DEFAULT_ITEMSTYLE = ItemStyle.Button;
        private const int DEFAULT_MAXDROPDOWNCOLUMNS = 0;
        private const int DEFAULT_MAXPREVIEWCOLUMNS = 255;
        private const int DEFAULT_MINDROPDOWNCOLUMNS = 1;
        private const int DEFAULT_MINPREVIEWCOLUMNS = 1;
        private const int DEFAULT_PREFERREDDROPDOWNCOLUMNS = 0;
        private const bool DEFAULT_SHOWFILTERBAR = true;
        private const ShowGalleryItemText DEFAULT_SHOWITEMTEXT = ShowGalleryItemText.Default;
        private const bool DEFAULT_SHOWPREVIEWINRIBBON = true;
        private const bool DEFAULT_USELARGEIMAGESINITEMS = true;

        internal static readonly object GALLERYTOOLEVENT_GALLERYTOOLACTIVEITEMCHANGE = new object();
        internal static readonly object GALLERYTOOLEVENT_GALLERYTOOLFILTERCHANGE = new object();
        internal static readonly object GALLERYTOOLEVENT_GALLERYTOOLITEMCLICK = new object();

        private GalleryPreviewUIElement previewUIElement;                       // This field is exposed via the PreviewUIElement property and holds the preview element displayed on a ribbon group.
		private GalleryPreviewInfo previewInfo;

        private GalleryToolExtraSharedProps serializedProps;

        private PopupGalleryMenuItemUIElement dropDownItemAreaUIElement;        // This field is exposed via the DropDownItemAreaUIElement property. It's value is only non-null when the popup is open; when closed it will be disposed and thus be null.
        private GalleryToolMenuItem itemAreaMenuItem;
        private PopupGalleryFilterBarUIElement filterBarUIElement;              // This field is exposed via the FilterBarUIElement property.
        private AccessibleObject filterBarAccessibleObject;
        private GalleryToolFilterListMenuAgent filterListMenuAgent;
        private bool filterListDropedDown;

        // NOTE: The above dropDownItemAreaUIElement and itemAreaMenuItem fields  
        //		 both exist, because all behavior for both regular and ribbon group scenarios use the dropDownItemAreaUIElement,
        //		 while accessibility requests only on regular toolbars require the itemAreaMenuItem field.

        // ------------------------------------------------------------------------------
        private bool delayItemDeactivation;
        private bool itemDeactivationPending;
        // ------------------------------------------------------------------------------

        #endregion //Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="PopupGalleryTool"/>
        /// </summary>
        /// <param name="key">The unique key for the new tool.</param>
        public PopupGalleryTool(string key)
            : base(key) { }


        #endregion //Constructor 

        #region Deserialization constructor

        /// <summary>
        /// Initializes a new <see cref="PopupGalleryTool"/>
        /// </summary>
        protected PopupGalleryTool(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SerializationInfoEnumerator infoEnum = info.GetEnumerator();

            while (infoEnum.MoveNext())
            {
                SerializationEntry entry = infoEnum.Current;

                switch (entry.Name)
                {
                    case "ActivationActionDelay":
                        this.SerializedProps.activationActionDelay = (int)Utils.DeserializeProperty(entry, typeof(int), DEFAULT_ACTIVATIONACTIONDELAY);
                        break;
                    case "ActivationInitialActionDelay":
                        this.SerializedProps.activationInitialActionDelay = (int)Utils.DeserializeProperty(entry, typeof(int), DEFAULT_ACTIVATIONINITIALACTIONDELAY);
                        break;
                    case "AllowResizeDropDown":
                        this.SerializedProps.allowResizeDropDown = (bool)Utils.DeserializeProperty(entry, typeof(bool), DEFAULT_ALLOWRESIZEDROPDOWN);
                        break;
                    case "FilterBarAppearance":
                        this.SerializedProps.filterBarAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "GroupFilters":
                        this.SerializedProps.groupFilters = (GalleryToolItemGroupFilterCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupFilterCollection), null);
                        break;
                    case "GroupItemAreaPadding":
                        this.SerializedProps.groupItemAreaPadding = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), null);
                        break;
                    case "Groups":
                        this.SerializedProps.groups = (GalleryToolItemGroupCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupCollection), null);
                        break;
                    case "GroupSettings":
                        this.SerializedProps.groupSettings = (GalleryToolItemGroupSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupSettings), null);
                        break;
                    case "HotTrackFilterBarAppearance":
                        this.SerializedProps.hotTrackFilterBarAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "HotTrackPreviewItemAreaAppearance":
                        this.SerializedProps.hotTrackPreviewItemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "ItemPadding":
                        this.SerializedProps.itemPadding = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), null);
                        break;
                    case "Items":
                        this.SerializedProps.items = (GalleryToolItemCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemCollection), null);
                        break;
                    case "ItemSettings":
                        this.SerializedProps.itemSettings = (GalleryToolItemSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemSettings), null);
                        break;
                    case "ItemSizeInDropDown":
                        this.SerializedProps.itemSizeInDropDown = (Size)Utils.DeserializeProperty(entry, typeof(Size), DEFAULT_ITEMSIZEINDROPDOWN);
                        break;
                    case "ItemSizeInPreview":
                        this.SerializedProps.itemSizeInPreview = (Size)Utils.DeserializeProperty(entry, typeof(Size), DEFAULT_ITEMSIZEINPREVIEW);
                        break;
                    case "ItemStyle":
                        this.SerializedProps.itemStyle = (ItemStyle)Utils.DeserializeProperty(entry, typeof(ItemStyle), DEFAULT_ITEMSTYLE);
                        break;
                    case "MaxDropDownColumns":
                        this.SerializedProps.maxDropDownColumns = (int)Utils.DeserializeProperty(entry, typeof(int), DEFAULT_MAXDROPDOWNCOLUMNS);
                        break;
                    case "MaxPreviewColumns":
                        this.SerializedProps.maxPreviewColumns = (int)Utils.DeserializeProperty(entry, typeof(int), DEFAULT_MAXPREVIEWCOLUMNS);
                        break;
                    case "MinDropDownColumns":
                        this.SerializedProps.minDropDownColumns = (int)Utils.DeserializeProperty(entry, typeof(int), DEFAULT_MINDROPDOWNCOLUMNS);
                        break;
                    case "MinPreviewColumns":
                        this.SerializedProps.minPreviewColumns = (int)Utils.DeserializeProperty(entry, typeof(int), DEFAULT_MINPREVIEWCOLUMNS);
                        break;
                    case "PreferredDropDownColumns":
                        this.SerializedProps.preferredDropDownColumns = (int)Utils.DeserializeProperty(entry, typeof(int), DEFAULT_PREFERREDDROPDOWNCOLUMNS);
                        break;
                    case "PreviewItemAreaAppearance":
                        this.SerializedProps.previewItemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "SelectedGroupFilterKey":
                        this.SerializedProps.selectedGroupFilterKey = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    case "SelectedItemKey":
                        this.SerializedProps.selectedItemKey = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    case "ShowFilterBar":
                        this.SerializedProps.showFilterBar = (bool)Utils.DeserializeProperty(entry, typeof(bool), DEFAULT_SHOWFILTERBAR);
                        break;
                    case "ShowItemText":
                        this.SerializedProps.showItemText = (ShowGalleryItemText)Utils.DeserializeProperty(entry, typeof(ShowGalleryItemText), DEFAULT_SHOWITEMTEXT);
                        break;
                    case "ShowPreviewInRibbon":
                        this.SerializedProps.showPreviewInRibbon = (bool)Utils.DeserializeProperty(entry, typeof(bool), DEFAULT_SHOWPREVIEWINRIBBON);
                        break;
                    case "UseLargeImagesInItems":
                        this.SerializedProps.useLargeImagesInItems = (bool)Utils.DeserializeProperty(entry, typeof(bool), DEFAULT_USELARGEIMAGESINITEMS);
                        break;
                }
            }
        }

        #endregion // Deserialization constructor

        #region ISerializable.GetObjectData()

        /// <summary>
        /// Called when serializing this object; adds information to a <see cref="SerializationInfo"/> instance.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion //ISerializable.GetObjectData()

        #region Base Class Overrides

        #region AccessibleChildCount

        /// <summary>
        /// Gets the number of child accessibility objects.
        /// </summary>
        /// <returns>The number of child accessibility objects.</returns>
        protected internal override int AccessibleChildCount
        {
            get
            {
                int count = base.AccessibleChildCount;

                if (this.ShowFilterBarResolved || this.HasVisibleItems())
                    count++;

                return count;
            }
        }

        #endregion //AccessibleChildCount

        #region AccessibleValue

        /// <summary>
        /// Gets the value of the accessibility object.
        /// </summary>
        protected internal override string AccessibleValue
        {
            get
            {
                string value = base.AccessibleValue;
                if (this.ItemStyle == ItemStyle.StateButton && null != this.SelectedItem)
                    value = this.SelectedItem.AccessibleNameResolved;

                return value;
            }
        }

        #endregion //AccessibleValue

        #region AllowPopupStyle

        /// <summary>
        /// Returns true if the supplied popup style is supported; otherwise false
        /// </summary>
        /// <param name="popupStyle">The <see cref="PopupStyle"/> in question</param>
        protected internal override bool AllowPopupStyle(PopupStyle popupStyle)
        {
            return popupStyle != PopupStyle.Toolbar;
        }

        #endregion // AllowPopupStyle

        #region AllowTearaway

        /// <summary>
        /// Indicates if the popup menu can be torn away (i.e., converted to a floating menu whose context menu is the popup menu).  Default is <b>false</b> (except for the <see cref="SystemMenuTool"/> and <see cref="ToolbarListTool"/> tools, where the default is <b>true</b>).
        /// </summary>
        [Browsable(false)]
        public new bool AllowTearaway
        {
            get
            {
                return base.AllowTearaway;

            }
            set
            {
                base.AllowTearaway = value;
            }
        }

        #endregion //AllowTearaway

        #region CalculateDropDownInfo (internal)

        internal override bool CalculateDropDownInfo(out Control dropDownOwner,
               out Point dropDownPoint, out Rectangle rectInScreenCoordinates,
               out DropDownPosition dropDownPosition, out bool rightAligned)
        {
            if (this.IsPreviewVisible && this.previewUIElement != null)
            {
                // If the preview is visible in the ribbon (if this tool is on a popup or on a toolbar
                // then it can't be visible in a preview), base the popup with respect to the preview.
                //
                Rectangle rectScreen = this.previewUIElement.Control.RectangleToScreen(this.previewUIElement.Rect);
                Rectangle rectZeroHeight = rectScreen;
                rectZeroHeight.Height = 0;

                dropDownOwner = this.previewUIElement.Control;
                dropDownPoint = rectScreen.Location;
                rectInScreenCoordinates = rectZeroHeight;
                dropDownPosition = DropDownPosition.BelowExclusionRect;
                UltraToolbarsManager mgr = this.ToolbarsManager;

                rightAligned = null != mgr ? mgr.RightAlignedMenusResolved : SystemInformation.RightAlignedMenus;
                return true;
            }

            return base.CalculateDropDownInfo(out
                 dropDownOwner,
                 out dropDownPoint,
                 out rectInScreenCoordinates,
                 out dropDownPosition,
                 out rightAligned);
        }

        #endregion // CalculateDropDownInfo (internal)

        #region CalculateLogicalSizeOfToolInstance

        /// <summary>
        /// Calculates the logical size of a tool instance based on the settings of the ribbon group
        /// that this tool's instance is contained in.
        /// </summary>
        /// <returns>The logical size of the tool instance.</returns>
        protected internal override Size CalculateLogicalSizeOfToolInstance()
        {
            // Retrieve the default logical size of the tool
            Size baseSize = base.CalculateLogicalSizeOfToolInstance();

            // If the preview is shown on a ribbon group, size the tool by its preview columns
            if (this.ShowPreviewInRibbon && this.OwnerIsRibbonGroup)
            {
                GalleryPreviewToolSizeInfo galleryToolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;

                if (null != galleryToolSizeInfo)
                {
                    this.PreviewInfo.AvailableHeight = baseSize.Height - 2;

                    UltraToolbarsManager mgr = this.ToolbarsManager;
                    int borderWidths = GalleryPreviewUIElement.GetTotalBorderWidth(mgr != null ? mgr.StyleResolved : ToolbarStyle.Office2007);
                    return new Size(borderWidths + 16 + (this.ItemSizeInPreviewResolved.Width + this.ItemPadding.Width) * galleryToolSizeInfo.PreviewColumns, baseSize.Height);
                }
            }


            return baseSize;
        }

        #endregion //CalculateLogicalSizeOfToolInstance

        #region Clone

        /// <summary>
        /// Creates a duplicate of this tool but will not clone the tool itself.
        /// </summary>
        /// <param name="cloneNewInstance">True to clone the tool or false to return a copy of this tool instance.</param>
        /// <returns>Either a copy of this tool or a duplicate copy of this tool instance.</returns>
        /// <remarks>
        /// <p class="body">
        /// This method will create a new tool containing the same properties/state information as this tool.
        /// </p>
        /// <p class="body">
        /// Note: If you clone a tool, you must call the <see cref="ToolBase.Initialize"/> of the cloned tool in order to add it to the toolbars manager and call its <see cref="ToolBase.InitializeInstance"/> method to set its properties.
        /// </p>
        /// </remarks>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            PopupGalleryTool newTool = new PopupGalleryTool(this.Key);

            // Copy tool instance
            newTool.InitializeFrom(this, cloneNewInstance);

            return newTool;
        }

        #endregion //Clone

        #region ContainsAllDisabledItems

        /// <summary>
        /// Returns true if the menu contains all disabled items.
        /// </summary>
        internal override bool ContainsAllDisabledItems
        {
            get
            {
                // If there are items that are always visible, then return false.
                //
                if (this.Items.Count > 0)
                    return false;

                return base.ContainsAllDisabledItems;
            }
        }

        #endregion // ContainsAllDisabledItems

        #region CreateMenuAgent

        /// <summary>
        /// Creates the menu agent for this tool.
        /// </summary>
        [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
        internal override MenuAgentBase CreateMenuAgent()
        {
            PopupGalleryAgent retValue = new PopupGalleryAgent(this);
            this.InitializeMenuAgent(retValue);
            
            return retValue;
        }

        #endregion //CreateMenuAgent

        #region CreateMenuForMdiMerge

        /// <summary>
        /// Creates a <see cref="MenuTool"/> used when a copy of an MDI child's menu to merge into the MDI parent.  This method needs to be overriden by menu tool type to return a clone of the tool for use with merging.
        /// </summary>
        protected internal override PopupMenuTool CreateMenuForMdiMerge()
        {
            return new PopupGalleryTool(this.Key);
        }

        #endregion //CreateMenuForMdiMerge

        #region DefaultPreferredSizeOnRibbon

        /// <summary>
        /// Gets the default <see cref="RibbonToolSize"/> of this tool instance on a Ribbon.
        /// </summary>
        /// <remarks>
        /// <i>For Internal Use Only</i>
        /// </remarks>
        protected internal override RibbonToolSize DefaultPreferredSizeOnRibbon
        {
            get
            {
                if (this.HasInstanceProps && this.InstanceProps.ShouldSerializeButtonGroup())
                    return RibbonToolSize.ImageOnly;

                if (this.ShowPreviewInRibbon)
                    return RibbonToolSize.Large;

                return base.DefaultPreferredSizeOnRibbon;
            }
        }

        #endregion //DefaultPreferredSizeOnRibbon

        #region DefaultSplitMonitorAction

        internal override SplitMonitorAction DefaultSplitMonitorAction
        {
            get
            {
                if (this.IsPreviewVisible)
                    return SplitMonitorAction.DisplaySplitButton;

                return base.DefaultSplitMonitorAction;
            }
        }

        #endregion // DefaultSplitMonitorAction

        #region GetAccessibleChild

        /// <summary>
        /// Returns a tool's ChildAccessibleObject.
        /// </summary>
        /// <param name="index">Index of child.</param>
        /// <returns>A child <b>ChildAccessibleObject</b> instance.</returns>
        protected internal override AccessibleObject GetAccessibleChild(int index)
        {
            // If the filter bar or items are visible, the item area is the first child.
            //
            if (this.ShowFilterBarResolved || this.HasVisibleItems())
            {
                // Index 0 is the item area menu item.
                //
                if (index == 0)
                    return this.ItemAreaMenuItem.AccessibilityObject;

                index--;
            }

            return base.GetAccessibleChild(index);
        }

        #endregion //GetAccessibleChild

        #region GetKeyTipLocationInfo

        internal override void GetKeyTipLocationInfo(out Point location, out ContentAlignment alignment)
        {
            location = Point.Empty;
            alignment = ContentAlignment.TopLeft;
            base.GetKeyTipLocationInfo(out location, out alignment);

			if( ! this.IsPreviewVisible )
				return;

			UIElement uiElement = this.PreviewUIElement;
			if (uiElement == null)
				return;

			UIElement dropDownButton = uiElement.GetDescendant(typeof(GalleryPreviewDropDownButtonUIElement));
			
			if (dropDownButton != null)
				uiElement = dropDownButton;

			Rectangle rect = uiElement.Control.RectangleToScreen(uiElement.Rect);
            RibbonGroup ribbonGroup = this.OwningRibbonGroup;
            if (ribbonGroup == null)
                return;

            int y = rect.Y;

            RibbonGroupLayoutItem layoutItem = ribbonGroup.GetCurrentToolLayout(false);

            if (layoutItem != null)
                y = ribbonGroup.GetKeyTipCenterLine(layoutItem.GetKeyTipToolRowNumber(this));

			int x = (rect.Left + rect.Right) / 2;
			location = new Point(x, y);
        }

        #endregion // GetKeyTipLocationInfo

        #region GetLargerToolSizeInfo

        /// <summary>
        /// Returns the size info that is larger than the one passed in.
        /// </summary>
        protected internal override ToolSizeInfo GetLargerToolSizeInfo(ToolSizeInfo toolSizeInfo)
        {
            if (!this.ShowPreviewInRibbon)
                return base.GetLargerToolSizeInfo(toolSizeInfo);

            GalleryPreviewToolSizeInfo retVal = toolSizeInfo as GalleryPreviewToolSizeInfo;

            if (null == retVal)
            {
                if (ToolBase.RibbonToolSizeInfo.Large.Equals(toolSizeInfo))
                    return new GalleryPreviewToolSizeInfo(this.MinPreviewColumns);
                else
                    return new GalleryPreviewToolSizeInfo(this.MaxPreviewColumns);
            }
            else
            {
                if (this.ItemSizeInPreviewResolved.Width <= 0)
                    return null;

                if (retVal.PreviewColumns >= this.MaxPreviewColumns || retVal.PreviewColumns >= this.PreviewInfo.GetMaxColumnsInPreview())
                    return null;

                if (retVal.PreviewColumns < this.MinPreviewColumns)
                    return new GalleryPreviewToolSizeInfo(this.MinPreviewColumns);

                return new GalleryPreviewToolSizeInfo(retVal.PreviewColumns + 1);
            }
        }

        #endregion //GetLargerToolSizeInfo

        #region GetObjectData

        /// <summary>
        /// Called when serializing this object; adds information to a <see cref="SerializationInfo"/> instance.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Serialize any non-default properties.
            if (this.ShouldSerializeActivationActionDelay())
                Utils.SerializeProperty(info, "ActivationActionDelay", this.ExtraSharedProps.activationActionDelay);

            if (this.ShouldSerializeActivationInitialActionDelay())
                Utils.SerializeProperty(info, "ActivationInitialActionDelay", this.ExtraSharedProps.activationInitialActionDelay);

            if (this.ShouldSerializeAllowResizeDropDown())
                Utils.SerializeProperty(info, "AllowResizeDropDown", this.ExtraSharedProps.allowResizeDropDown);

            if (this.ShouldSerializeFilterBarAppearance())
                Utils.SerializeProperty(info, "FilterBarAppearance", this.ExtraSharedProps.filterBarAppearanceHolder);

            if (this.ShouldSerializeGroupFiltersInternal())
                Utils.SerializeProperty(info, "GroupFilters", this.ExtraSharedProps.groupFilters);

            if (this.ShouldSerializeGroupItemAreaPadding())
                Utils.SerializeProperty(info, "GroupItemAreaPadding", this.ExtraSharedProps.groupItemAreaPadding);

            if (this.ShouldSerializeGroupsInternal())
                Utils.SerializeProperty(info, "Groups", this.ExtraSharedProps.groups);

            if (this.ShouldSerializeGroupSettings())
                Utils.SerializeProperty(info, "GroupSettings", this.ExtraSharedProps.groupSettings);

            if (this.ShouldSerializeHotTrackFilterBarAppearance())
                Utils.SerializeProperty(info, "HotTrackFilterBarAppearance", this.ExtraSharedProps.hotTrackFilterBarAppearanceHolder);

            if (this.ShouldSerializeHotTrackPreviewItemAreaAppearance())
                Utils.SerializeProperty(info, "HotTrackPreviewItemAreaAppearance", this.ExtraSharedProps.hotTrackPreviewItemAreaAppearanceHolder);

            if (this.ShouldSerializeItemPadding())
                Utils.SerializeProperty(info, "ItemPadding", this.ExtraSharedProps.itemPadding);

            if (this.ShouldSerializeItemsInternal())
                Utils.SerializeProperty(info, "Items", this.ExtraSharedProps.items);

            if (this.ShouldSerializeItemSettings())
                Utils.SerializeProperty(info, "ItemSettings", this.ExtraSharedProps.itemSettings);

            if (this.ShouldSerializeItemSizeInDropDown())
                Utils.SerializeProperty(info, "ItemSizeInDropDown", this.ExtraSharedProps.itemSizeInDropDown);

            if (this.ShouldSerializeItemSizeInPreview())
                Utils.SerializeProperty(info, "ItemSizeInPreview", this.ExtraSharedProps.itemSizeInPreview);

            if (this.ShouldSerializeItemStyle())
                Utils.SerializeProperty(info, "ItemStyle", this.ExtraSharedProps.itemStyle);

            if (this.ShouldSerializeMaxDropDownColumns())
                Utils.SerializeProperty(info, "MaxDropDownColumns", this.ExtraSharedProps.maxDropDownColumns);

            if (this.ShouldSerializeMaxPreviewColumns())
                Utils.SerializeProperty(info, "MaxPreviewColumns", this.ExtraSharedProps.maxPreviewColumns);

            if (this.ShouldSerializeMinDropDownColumns())
                Utils.SerializeProperty(info, "MinDropDownColumns", this.ExtraSharedProps.minDropDownColumns);

            if (this.ShouldSerializeMinPreviewColumns())
                Utils.SerializeProperty(info, "MinPreviewColumns", this.ExtraSharedProps.minPreviewColumns);

            if (this.ShouldSerializePreferredDropDownColumns())
            	Utils.SerializeProperty(info, "PreferredDropDownColumns", this.ExtraSharedProps.preferredDropDownColumns);

            if (this.ShouldSerializePreviewItemAreaAppearance())
                Utils.SerializeProperty(info, "PreviewItemAreaAppearance", this.ExtraSharedProps.previewItemAreaAppearanceHolder);

            if (this.ShouldSerializeSelectedGroupFilterKey())
                Utils.SerializeProperty(info, "SelectedGroupFilterKey", this.ExtraSharedProps.selectedGroupFilterKey);

            if (this.ShouldSerializeSelectedItemKey())
                Utils.SerializeProperty(info, "SelectedItemKey", this.ExtraSharedProps.selectedItemKey);

            if (this.ShouldSerializeShowFilterBar())
                Utils.SerializeProperty(info, "ShowFilterBar", this.ExtraSharedProps.showFilterBar);

            if (this.ShouldSerializeShowItemText())
                Utils.SerializeProperty(info, "ShowItemText", this.ExtraSharedProps.showItemText);

            if (this.ShouldSerializeShowPreviewInRibbon())
                Utils.SerializeProperty(info, "ShowPreviewInRibbon", this.ExtraSharedProps.showPreviewInRibbon);

            if (this.ShouldSerializeUseLargeImagesInItems())
                Utils.SerializeProperty(info, "UseLargeImagesInItems", this.ExtraSharedProps.useLargeImagesInItems);

        }
	
        #endregion //GetObjectData

        #region GetRibbonToolUIElementType

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected internal override Type GetRibbonToolUIElementType()
        {
            if (this.ShowPreviewInRibbon)
            {
                GalleryPreviewToolSizeInfo galleryToolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;
                if (null != galleryToolSizeInfo)
                    return typeof(GalleryPreviewUIElement);
            }

            return base.GetRibbonToolUIElementType();

        }

        #endregion //GetRibbonToolUIElementType

        #region GetRibbonToolUIElement

        /// <summary>
        /// Returns the RibbonUIElement that should be displayed for this tool as a child of a parent UIElement.
        /// </summary>
        /// <param name="tool">The Tool</param>
        /// <param name="parentElement">The element that will be the parent of the UIElement for this tool.</param>
        /// <param name="previousElement">The UIElement that was associated with this tool the previous time the elements were calculated.  This element may not exist.  In this case you will need to create a new one.</param>
        /// <param name="drawAsActive">Whether the element should appear to be in an active state.</param>
        /// <param name="drawAsPressed">Whether the element should appear to be in a pressed state.</param>
        /// <returns>A <see cref="GalleryPreviewUIElement"/> when the preview is shown; otherwise the element provided by the base class.</returns>
        /// <remarks>
        /// <para class="body">This method is typically only called when the ribbon group containing this tool is active and being displayed.</para>
        /// </remarks>
        protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            if (this.ShowPreviewInRibbon)
            {
                GalleryPreviewToolSizeInfo galleryToolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;
                if (null != galleryToolSizeInfo)
                    return this.GetPreviewUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
            }

            return base.GetRibbonToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        
        }

        #endregion //GetRibbonToolUIElement

        #region GetSmallerToolSizeInfo

        /// <summary>
        /// Returns the size info that is smaller than the one passed in.
        /// </summary>
        protected internal override ToolSizeInfo GetSmallerToolSizeInfo(ToolSizeInfo toolSizeInfo)
        {
            if (!this.ShowPreviewInRibbon || toolSizeInfo as GalleryPreviewToolSizeInfo == null)
                return base.GetSmallerToolSizeInfo(toolSizeInfo);

            GalleryPreviewToolSizeInfo retVal = toolSizeInfo as GalleryPreviewToolSizeInfo;

            if (null == retVal)
                return ToolBase.RibbonToolSizeInfo.Large;

            if (retVal.PreviewColumns <= this.MinPreviewColumns)
                return ToolBase.RibbonToolSizeInfo.Large;

            return new GalleryPreviewToolSizeInfo(retVal.PreviewColumns - 1);
        }

        #endregion // GetSmallerToolSizeInfo

        #region Initialize

        /// <summary>
        /// Initializes a tool by adding it to the toolbars manager.
        /// </summary>
        /// <param name="parentCollection">The collection that the tool will be added for the toolbars manager.</param>
        /// <remarks>
        /// <p class="body">
        /// Call this method if you are using Clone method to create new instances of tools.
        /// </p>
        /// </remarks>	
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
        {
            base.Initialize(parentCollection);

            if (null != this.serializedProps)
            {
                GalleryToolExtraSharedProps extraPropInfo = this.ExtraSharedProps;
                extraPropInfo.activationActionDelay = this.serializedProps.activationActionDelay;
                extraPropInfo.activationInitialActionDelay = this.serializedProps.activationInitialActionDelay;
                extraPropInfo.allowResizeDropDown = this.serializedProps.allowResizeDropDown;

                UltraToolbarsManager mgr = this.ToolbarsManager;

                if (null != this.serializedProps.filterBarAppearanceHolder)
                {
                    if (null != extraPropInfo.filterBarAppearanceHolder)
                        extraPropInfo.filterBarAppearanceHolder.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.filterBarAppearanceHolder = this.serializedProps.filterBarAppearanceHolder;
                    extraPropInfo.filterBarAppearanceHolder.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();

                    if (null != mgr)
                        extraPropInfo.filterBarAppearanceHolder.Collection = mgr.Appearances;
                }

                if (null != this.serializedProps.groupFilters)
                {
                    if (null != extraPropInfo.groupFilters)
                        extraPropInfo.groupFilters.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.groupFilters = this.serializedProps.groupFilters;
                    extraPropInfo.groupFilters.Initialize(this);

                    extraPropInfo.groupFilters.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();

                }

                if (null != this.serializedProps.groupItemAreaPadding)
                {
                    if (null != extraPropInfo.groupItemAreaPadding)
                        extraPropInfo.groupItemAreaPadding.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.groupItemAreaPadding = this.serializedProps.groupItemAreaPadding;
                    extraPropInfo.groupItemAreaPadding.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();

                }

                if (null != this.serializedProps.groups)
                {
                    if (null != extraPropInfo.groups)
                        this.ExtraSharedProps.groups.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.groups = this.serializedProps.groups;
                    extraPropInfo.groups.Initialize(this);

                    extraPropInfo.groups.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();

                }

                if (null != this.serializedProps.hotTrackFilterBarAppearanceHolder)
                {
                    if (null != extraPropInfo.hotTrackFilterBarAppearanceHolder)
                        extraPropInfo.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.hotTrackFilterBarAppearanceHolder = this.serializedProps.hotTrackFilterBarAppearanceHolder;
                    extraPropInfo.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();

                    if (null != mgr)
                        extraPropInfo.hotTrackFilterBarAppearanceHolder.Collection = mgr.Appearances;

                }

                if (null != this.serializedProps.hotTrackPreviewItemAreaAppearanceHolder)
                {
                    if (null != extraPropInfo.hotTrackPreviewItemAreaAppearanceHolder)
                        extraPropInfo.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.hotTrackPreviewItemAreaAppearanceHolder = this.serializedProps.hotTrackPreviewItemAreaAppearanceHolder;
                    extraPropInfo.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();

                    if (null != mgr)
                        extraPropInfo.hotTrackPreviewItemAreaAppearanceHolder.Collection = mgr.Appearances;
                }

                if (null != this.serializedProps.itemPadding)
                {
                    if (null != extraPropInfo.itemPadding)
                        extraPropInfo.itemPadding.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.itemPadding = this.serializedProps.itemPadding;
                    extraPropInfo.itemPadding.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();
                }

                if (null != this.serializedProps.items)
                {
                    if (null != extraPropInfo.items)
                        extraPropInfo.items.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.items = this.serializedProps.items;
                    extraPropInfo.items.Initialize(this);

                    extraPropInfo.items.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();
                }

                if (null != this.serializedProps.itemSettings)
                {
                    if (null != extraPropInfo.itemSettings)
                        extraPropInfo.itemSettings.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.itemSettings = this.serializedProps.itemSettings;
                    extraPropInfo.itemSettings.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();
                }

                if (null != this.serializedProps.groupSettings)
                {
                    if (null != extraPropInfo.groupSettings)
                        extraPropInfo.groupSettings.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.groupSettings = this.serializedProps.groupSettings;
                    extraPropInfo.groupSettings.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();
                }

                extraPropInfo.itemSizeInDropDown = this.serializedProps.itemSizeInDropDown;

                extraPropInfo.itemSizeInPreview = this.serializedProps.itemSizeInPreview;

                extraPropInfo.itemStyle = this.serializedProps.itemStyle;

                extraPropInfo.maxDropDownColumns = this.serializedProps.maxDropDownColumns;

                extraPropInfo.maxPreviewColumns = this.serializedProps.maxPreviewColumns;

                extraPropInfo.minDropDownColumns = this.serializedProps.minDropDownColumns;

                extraPropInfo.minPreviewColumns = this.serializedProps.minPreviewColumns;

                extraPropInfo.preferredDropDownColumns = this.serializedProps.preferredDropDownColumns;

                if (null != this.serializedProps.previewItemAreaAppearanceHolder)
                {
                    if (null != extraPropInfo.previewItemAreaAppearanceHolder)
                        extraPropInfo.previewItemAreaAppearanceHolder.SubObjectPropChanged -= extraPropInfo.GetSubObjectPropChangeHandler();

                    extraPropInfo.previewItemAreaAppearanceHolder = this.serializedProps.previewItemAreaAppearanceHolder;
                    extraPropInfo.previewItemAreaAppearanceHolder.SubObjectPropChanged += extraPropInfo.GetSubObjectPropChangeHandler();

                    if (null != mgr)
                        extraPropInfo.previewItemAreaAppearanceHolder.Collection = mgr.Appearances;

                }

                extraPropInfo.selectedGroupFilterKey = this.serializedProps.selectedGroupFilterKey;

                extraPropInfo.selectedItemKey = this.serializedProps.selectedItemKey;

                extraPropInfo.showFilterBar = this.serializedProps.showFilterBar;

                extraPropInfo.showItemText = this.serializedProps.showItemText;

                extraPropInfo.showPreviewInRibbon = this.serializedProps.showPreviewInRibbon;

                extraPropInfo.useLargeImagesInItems = this.serializedProps.useLargeImagesInItems;

                this.serializedProps = null;
            }
        }

        #endregion //Initialize

        #region InitializeFrom 

        /// <summary>
        /// Initializes a tool instance from a source tool.
        /// </summary>
        /// <param name="sourceTool">The <see cref="ToolBase"/> instance to copy information from.</param>
        /// <param name="cloneNewInstance">True to clone the source tool or false to use the source tool instance.</param>
        /// <remarks>
        /// <p class="body">
        /// This method is called when a new tool is created to initialize a tool from an existing tool.  The sourceTool parameter refers to the tool that will be used to obtain information from.  The cloneNewInstance parameter refers to whether the tool should be cloned(a new tool created possibly with a different key) or whether the specified source tool should be reused to initialize various aspects of the new tool being created(for example this is used when cloning a toolbar, where the actual tool is cloned but the tool instances can be used).
        /// </p>
        /// <p class="body">
        /// Override this method to provide any logic required by a derived classes.  Note you should still call the base class implementation after you perform the derived class specific initialization so that all of the base class initialization is complete.
        /// </p>
        /// </remarks>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);

            PopupGalleryTool srcGalleryTool = sourceTool as PopupGalleryTool;

            if (srcGalleryTool == null)
                return;

            // Copy over the tool instance;
            if (!cloneNewInstance)
            {
                this.ExtraSharedProps.InitializeFrom(srcGalleryTool.ExtraSharedProps);
            }
        }

        #endregion //InitializeFrom 

        #region MenuUIRole

        internal override AppStyling.UIRole MenuUIRole
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
                return null != mgr ? StyleUtils.GetRole(mgr, StyleUtils.Role.PopupGallery) : null;
            }
        }

        #endregion // MenuUIRole

        #region OnAddedToCollection

        /// <summary>
        /// Called when the tool is added to a collection.
        /// </summary>
        /// <param name="collection">The tools collection that the tool was added to.</param>
        protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase collection)
        {
            base.OnAddedToCollection(collection);

            // If the toolbars manager is already initialized, OnToolbarsManagerInitialized will not be
            // called for this tool so hook up the sub objects now.
            //
            if (this.IsRootTool && this.PrimaryCollection == collection && this.ToolbarsManager.Initialized)
                this.HookupAllSubObjects();
        }

        #endregion // OnAddedToCollection

        #region OnDispose

        /// <summary>
        /// Called when the instance of a popup menu tool is disposed of.
        /// </summary>
        protected override void OnDispose()
        {
            if (null != this.previewInfo)
            {
                this.previewInfo.Dispose();
                this.previewInfo = null;
            }

            base.OnDispose();
        }

        #endregion //OnDispose

        #region OnObjectPropChanged

        /// <summary>
        /// Called when a property of this tool has changed.
        /// </summary>
        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
            if (!propChange.PropId.Equals(PropertyIds.SelectedItem))
                this.DirtyMetrics();

            if (propChange.PropId.Equals(PropertyIds.SelectedGroupFilter))
            {
                foreach (PopupGalleryTool tool in this.SharedProps.ToolInstances)
                {
                    if (null != tool.itemAreaMenuItem)
                        tool.itemAreaMenuItem.SetSizeInternal(System.Drawing.Size.Empty);
                }
            }

            base.OnObjectPropChanged(propChange);
        }

        #endregion //OnObjectPropChanged

        #region OnRemovedFromCollection

        /// <summary>
        /// Called when the tool is removed from a collection.
        /// </summary>
        /// <param name="collection">The tools collection that the tool was removed from.</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
        {
            // Clean up the tool when it's removed.
            if (this.IsRootTool && this.PrimaryCollection == collection)
            {
                // Remove all of the tool's children from the collection to 
                // force the tools collection to clean up.
                //
                if (this.ShouldSerializeItems())
                    this.Items.InternalClear(true);

                if (this.ShouldSerializeGroups())
                    this.Groups.InternalClear(true);

                if (this.ShouldSerializeGroupFilters())
                    this.GroupFilters.InternalClear(true);
            }

            base.OnRemovedFromCollection(collection);
        }

        #endregion //OnRemovedFromCollection

        #region OnToolbarsManagerInitialized

        internal override void OnToolbarsManagerInitialized()
        {
            // If this tool is a clone of another tool, the tool instance props are shared amongst
            // all the root tool instances. The sub objects are hooked up here because the
            // SelectedItemKey can only be resolved to the "default" item key once the Tools
            // collection has been initialized.
            // 
            this.HookupAllSubObjects();

            base.OnToolbarsManagerInitialized();
        }

        #endregion // OnToolbarsManagerInitialized

        #region PopulateMenuItems (internal)

        internal override void PopulateMenuItems(MenuAgentBase menuAgent, MenuItemBase[] oldMenuItems)
        {
            if (this.ShowFilterBarResolved || this.HasVisibleItems())
                menuAgent.MenuItems.Add(this.ItemAreaMenuItem);

            base.PopulateMenuItems(menuAgent, oldMenuItems);
        }

        #endregion //PopulateMenuItems (internal)

        #region PreferredRibbonToolSizeInfo 

        /// <summary>
        /// Returns the preferred size and state of this tool instance on a <see cref="RibbonGroup"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// When the preview is shown in the ribbon and the base size is large, the preferred size shows the minimum number of preview columns.
        /// </para>
        /// </remarks>
        protected internal override ToolBase.ToolSizeInfo PreferredRibbonToolSizeInfo
        {
            get
            {
                ToolBase.ToolSizeInfo sizeInfo = base.PreferredRibbonToolSizeInfo;
                if (ToolBase.RibbonToolSizeInfo.Large.Equals(sizeInfo) && this.ShowPreviewInRibbon)
                    sizeInfo = new GalleryPreviewToolSizeInfo(this.MinPreviewColumns);

                return sizeInfo;
            }
        }

        #endregion //PreferredRibbonToolSizeInfo 

        #region RequiresOffice2007Support

        internal override bool RequiresOffice2007Support
        {
            get
            {
                return true;
            }
        }

        #endregion //RequiresOffice2007Support

        #region ResolvePopupStyle

        /// <summary>
        /// Parameter validation helper method that normalizes the <see cref="PopupStyle.Toolbar"/> style.
        /// </summary>
        protected internal override PopupStyle ResolvePopupStyle(PopupStyle popupStyle)
        {
            if (popupStyle == PopupStyle.Toolbar)
                return PopupStyle.Menu;

            return popupStyle;
        }

        #endregion // ResolvePopupStyle

        #region ShouldDisplayToolTip

        /// <summary>
        /// Returns a flag indicating whether a tooltip should be made visible for this tool.
        /// </summary>
        /// <seealso cref="ToolTipText"/>
        /// <seealso cref="TooltipStyle"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool ShouldDisplayToolTip
        {
            get
            {
                if (this.IsOpen || this.IsPreviewVisible)					
                    return false;
				
                return base.ShouldDisplayToolTip;
            }
        }

        #endregion // ShouldDisplayToolTip

        #region UIRoleOnMenus

        /// <summary>
        /// Returns the UIRole that will be used to resolve the appearance of this tool instance on popup menus.
        /// </summary>
        public override AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemPopupGallery);
            }
        }

        #endregion // UIRoleOnMenus

        #region UIRoleOnRibbonGroups

        /// <summary>
        /// Returns the UIRole that will be used to resolve the appearance of this tool instance on ribbon groups.
        /// </summary>
        public override AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
                if (null == mgr)
                    return null;

                if (this.ShowPreviewInRibbon)
                {
                    GalleryPreviewToolSizeInfo galleryToolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;
                    if (null != galleryToolSizeInfo)
                        return StyleUtils.GetRole(mgr, StyleUtils.Role.RibbonGroupItemGalleryPreview);
                }

                return StyleUtils.GetRole(mgr, StyleUtils.Role.RibbonGroupItemPopupGallery);
            }
        }

        #endregion //UIRoleOnRibbonGroups

        #region UIRoleOnToolbars

        /// <summary>
        /// Returns the UIRole that will be used to resolve the appearance of this tool instance on toolbars.
        /// </summary>
        public override AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl,
                    this.IsVertical ? StyleUtils.Role.ToolbarItemPopupGalleryVertical : StyleUtils.Role.ToolbarItemPopupGallery);
            }
        }

        #endregion // UIRoleOnToolbars

        #region ExtraSharedPropsCount

        /// <summary>
        /// Returns the number of extra shared property objects used by this tool.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount
        {
            get
            {
                return base.ExtraSharedPropsCount + 1;
            }
        }

        #endregion // ExtraSharedPropsCount

        #endregion //Base Class Overrides	

		#region Properties

            #region Public Properties

		#region ActivationActionDelay

        /// <summary>
        /// Determines the delay between a user's mouse over an item to when the item is activated and the <see cref="UltraToolbarsManager.GalleryToolActiveItemChange"/> event is fired.
		/// </summary>
		/// <remarks>
		/// <P class="body">The <see cref="ActivationActionDelay"/> is the delay in milliseconds between when the mouse pauses over an item and the <see cref="UltraToolbarsManager.GalleryToolActiveItemChange"/> is fired for the item the mouse is over. Use the value 0 for no delay.</P>
		/// <!-- BEGIN Events that can raise this property as a parameter -->
		/// <P class="body">The following event procedure(s) can be used to respond to changes in the value of this property:</P>
		/// <UL>
		/// <LI class="GroupBullet_1"><SEEALSO target="member" ms-help-keywords="UltraToolbarsManager.GalleryToolActiveItemChange">GalleryToolActiveItemChange</SEEALSO></LI>
		/// </UL>
		/// <!-- END Events that can raise this property as a parameter -->
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ActivationActionDelay")]
		public int ActivationActionDelay
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ActivationActionDelay;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.ActivationActionDelay = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ActivationActionDelay"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeActivationActionDelay()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeActivationActionDelay();
        }

        /// <summary>
        /// Resets the <see cref="ActivationActionDelay"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeActivationActionDelay"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetActivationActionDelay()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetActivationActionDelay();
        }

        #endregion //ActivationActionDelay

		#region ActivationInitialActionDelay

        /// <summary>
        /// Determines the delay between a user's mouse over an item and when the item is activated. Use -1 to resolve to the <see cref="ActivationActionDelay"/>.
		/// </summary>
		/// <remarks>
		/// <P class="body">When a user mouses over an item and lingers, the item will be activated, and the <see cref="UltraToolbarsManager.GalleryToolActiveItemChange"/> event will be fired for the item. The <see cref="ActivationInitialActionDelay"/> is the time in milliseconds between when the mouse pauses over the first item and the <see cref="UltraToolbarsManager.GalleryToolActiveItemChange"/> event is fired: This is only in effect the first time the mouse hovers over an item in the PopupGalleryTool. Each subsequent mouse over an item will delay by the specified value of the <see cref="ActivationActionDelay"/> property in milliseconds. The value of -1 is valid for this property only, and represents that the value of <see cref="ActivationActionDelay"/> will be used.</P>
		/// <!-- BEGIN Events that can raise this property as a parameter -->
		/// <P class="body">The following event procedure(s) can be used to respond to changes in the value of this property:</P>
		/// <UL>
		/// <LI class="GroupBullet_1"><SEEALSO target="member" ms-help-keywords="UltraToolbarsManager.GalleryToolActiveItemChange">GalleryToolActiveItemChange</SEEALSO></LI>
		/// </UL>
		/// <!-- END Events that can raise this property as a parameter -->
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ActivationInitialActionDelay")]
        public int ActivationInitialActionDelay
        {
		    get
		    {
		        return this.SettingsOwner.ExtraSharedProps.ActivationInitialActionDelay;
		    }

		    set
		    {
		        this.SettingsOwner.ExtraSharedProps.ActivationInitialActionDelay = value;
		    }
        }

        /// <summary>
        /// Serializes the <see cref="ActivationInitialActionDelay"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeActivationInitialActionDelay()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeActivationInitialActionDelay();
        }

        /// <summary>
        /// Resets the <see cref="ActivationInitialActionDelay"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeActivationInitialActionDelay"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetActivationInitialActionDelay()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetActivationInitialActionDelay();
        }

        /// <summary>
        /// Returns the resolved value of the <see cref="ActivationInitialActionDelay"/> property.
        /// </summary>
        /// <remarks>
        /// <P class="body">If the <see cref="ActivationInitialActionDelay"/> is less than zero, this will return the value of the <see cref="ActivationActionDelay"/> property.</P>
		/// </remarks>
        /// <seealso cref="ActivationInitialActionDelay"/>
        [Browsable(false)]
        public int ActivationInitialActionDelayResolved
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.ActivationInitialActionDelayResolved;
            }
        }

        #endregion //ActivationInitialActionDelay

		#region AllowResizeDropDown

        /// <summary>
        /// Determines whether the end-user is allowed to resize the drop-down.
		/// </summary>
		/// <remarks>
		/// <P class="body">The <see cref="AllowResizeDropDown"/> property is a <b>bool</b> (<b>Boolean</b> in VisualBasic) value that determines whether the user can resize the drop down, like <b>ToolbarsManager.Tools.PopupGalleryTool1.AllowResizeDropDown = True</b>. This specifies whether the end user can resize the drop-down down portion of the tool when it is in a drop-down state. When this property is set to True, indicating that the drop down can be resized by the end user, there will be a resizing bar at the bottom of the drop down that will allow the end-user to resize the drop down. When this property is set to False, indicating that the drop down cannot be resized by the end user, the drop down portion will display a scrolldown button when there is too much data to display in the drop down (according to the <see cref="MinDropDownColumns"/>, <see cref="MaxDropDownColumns"/>, and <see cref="PreferredDropDownColumns"/> properties) to allow the user to scroll the drop-down.</P>
		/// <P class="body"><see cref="AllowResizeDropDown"/> can be set using the UltraToolbarsManager control's builder or at runtime in code.</P>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_AllowResizeDropDown")]
        public bool AllowResizeDropDown
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.AllowResizeDropDown;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.AllowResizeDropDown = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="AllowResizeDropDown"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeAllowResizeDropDown()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeAllowResizeDropDown();
        }

        /// <summary>
        /// Resets the <see cref="AllowResizeDropDown"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeAllowResizeDropDown"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowResizeDropDown()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetAllowResizeDropDown();
        }

        #endregion //AllowResizeDropDown 

		#region FilterBarAppearance

        /// <summary>
        /// Returns or sets the appearance of the <see cref="GalleryToolItemGroupFilter"/> display text when in the drop down area of the <see cref="PopupGalleryTool"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">The FilterBarAppearance property returns or sets an <see cref="AppearanceBase"/> object that specifies the appearance of a <see cref="GalleryToolItemGroupFilter"/> object when it is displayed in the drop down area of the <see cref="PopupGalleryTool"/>. If nothing is set, the <see cref="PopupGalleryTool"/> will use the <see cref="PopupGalleryTool.SharedProps"/> object's <see cref="ToolbarsManager.Appearances"/> collection appearance for the <see cref="GalleryToolItemGroupFilter"/> object. If there is no appearance object in the collection for a  <see cref="GalleryToolItemGroupFilter"/> object, you can add one with the <see cref="ToolbarsManager.ToolbarsManagerAppearancesCollection.Add"/> method.</p>
		/// <p class="body">You can set the value of FilterBarAppearance by setting properties of the <see cref="AppearanceBase"/> object returned by this property.</p>
		/// <p class="body"><see cref="PopupGalleryTool.FilterBarAppearance"/> Can also be set by setting the AppearanceSettings.<see cref="PopupGalleryTool.FilterBarAppearance"/> property of the tool in the Appearance Designer.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupGalleryTool_P_FilterBarAppearance")]
        public AppearanceBase FilterBarAppearance
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.FilterBarAppearance;
            }

            set
            {
                this.SettingsOwner.ExtraSharedProps.FilterBarAppearance = value;
            }
        }

        /// <summary>
        /// Indicates whether this tool has a <see cref="FilterBarAppearance"/> specified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasFilterBarAppearance
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.HasFilterBarAppearance;
            }
        }

        /// <summary>
        /// Serializes the <see cref="FilterBarAppearance"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeFilterBarAppearance()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeFilterBarAppearance();
        }

        /// <summary>
        /// Resets the <see cref="FilterBarAppearance"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeFilterBarAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFilterBarAppearance()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetFilterBarAppearance();
        }

        #endregion FilterBarAppearance 

		#region FilterBarUIElement

        /// <summary>
        /// Returns the UI element that is displaying the filter bar for the <see cref="PopupGalleryTool"/>.
        /// </summary>
		/// <remarks>
		/// <P class="body">The <see cref="PopupGalleryTool"/> may create two different <see cref="UIElement"/> derived classes when arranging the UI: A <see cref="PopupGalleryFilterBarUIElement"/>, which is the class used whenever the user expands the arrow provided on the filter bar, and the filter list is dropped down when they are activating the tool through a keystroke or on the toolbar.</P>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Infragistics.Win.UIElement FilterBarUIElement
        {
            get
            {
                return this.FilterBarUIElementInternal;
            }
        }

        #endregion FilterBarUIElement 

		#region GroupFilters

        /// <summary>
        /// Returns the <see cref="GalleryToolItemGroupFilterCollection"/> object that contains <see cref="GalleryToolItemGroupFilter"/> objects associated with the <see cref="PopupGalleryTool"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The GroupFilters property returns a <see cref="GalleryToolItemGroupFilterCollection"/> object that contains <see cref="GalleryToolItemGroupFilter"/> objects associated with this instance of the <see cref="PopupGalleryTool"/>.</p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_GroupFilters")]
        public GalleryToolItemGroupFilterCollection GroupFilters
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.GroupFilters;
        	}
        }

        /// <summary>
        /// Called while serializing to determine whether the GroupFilters property needs to be serialized. This method is also called by the property browser to enable/disable the reset option for the property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeGroupFilters()
        {
            return this.SettingsOwner.ExtraSharedProps.ShouldSerializeGroupFilters();
        }

        /// <summary>
        /// Resets the value of the GroupFilters property (the property is cleared).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupFilters()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetGroupFilters();
        }

        /// <summary>
        /// Called by the serialization infrastructure to get (and indirectly cause deserialize of) the value of this property.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.SerializeSharedProps"/> <seealso cref="UltraToolbarsManager.DeserializeSharedProps"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GalleryToolItemGroupFilterCollection GroupFiltersInternal
        {
            get
            {
                if (this.IsSerializing && !this.ShouldSerializeGroupFiltersInternal())
                    return null;

                return this.GroupFilters;
            }
        }

        /// <summary>
        /// Serializes the <see cref="GroupFilters"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeGroupFiltersInternal()
        {
            return this.IsRootTool && this.ShouldSerializeGroupFilters();
        }

        #endregion //GroupFilters 

		#region GroupItemAreaPadding

        /// <summary>
        /// Returns the padding that will be added to the preview items in a Group.
		/// </summary>
		/// <remarks>
		/// <P class="body">The GroupItemAreaPadding determines the space the top and bottom of items in a group that are in the <see cref="GalleryPreviewUIElement"/> of the Tool. The appearance of the preview items himself will depend depend on the <see cref="PopupGalleryTool.ItemPadding"/> and the setting of the <see cref="PopupGalleryTool.ItemSizeInPreview"/> and the <see cref="PopupGalleryTool.ItemSizeInDropDownResolved"/>.</P>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupGalleryTool_P_GroupItemAreaPadding")]
        public Margins GroupItemAreaPadding
        {
        	get
        	{
        		if (this.IsSerializing && !this.ShouldSerializeGroupItemAreaPadding())
        			return null;

        		return this.SettingsOwner.ExtraSharedProps.GroupItemAreaPadding;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="GroupItemAreaPadding"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeGroupItemAreaPadding()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeGroupItemAreaPadding();
        }

        /// <summary>
        /// Resets the <see cref="GroupItemAreaPadding"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeGroupItemAreaPadding"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupItemAreaPadding()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetGroupItemAreaPadding();
        }

        #endregion GroupItemAreaPadding 

		#region Groups

        /// <summary>
        /// Returns the <see cref="GalleryToolItemGroupCollection"/> containing <see cref="GalleryToolItemGroup"/> objects displayed in the preview <see cref="UIElement"/> and the drop-down portion of the <see cref="PopupGalleryTool"/>.
		/// </summary>
		/// <remarks>
		/// <P class="body">Use the Groups property to obtain a collection of <see cref="GalleryToolItemGroup"/> objects that have been been added for this instance of a <see cref="PopupGalleryTool"/>. Groups are optional, if no groups are added, all of the items added to the <see cref="PopupGalleryTool.Items"/> property will be placed in a default group.</P>
		/// <p class="body">A group defines the header, formatting and allows you to group one or more individual items for filtering.</p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_Groups")]
        public GalleryToolItemGroupCollection Groups
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.Groups;
        	}
        }

        /// <summary>
        /// Called while serializing to determine whether the Groups property needs to be serialized and also by the property browser to enable/disable the reset option.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeGroups()
        {
            return this.SettingsOwner.ExtraSharedProps.ShouldSerializeGroups();
        }

        /// <summary>
        /// Resets the value of the Groups property (the property is cleared).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroups()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetGroups();
        }

        /// <summary>
        /// Called by the serialization infrastructure to get (and indirectly cause deserialize of) the value of this property.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.SerializeSharedProps"/> <seealso cref="UltraToolbarsManager.DeserializeSharedProps"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GalleryToolItemGroupCollection GroupsInternal
        {
            get
            {
                if (this.IsSerializing && !this.ShouldSerializeGroupsInternal())
                    return null;

                return this.Groups;
            }
        }

        /// <summary>
        /// Serializes the <see cref="Groups"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeGroupsInternal()
        {
            return this.IsRootTool && this.ShouldSerializeGroups();
        }

        #endregion //Groups 

		#region GroupSettings

        /// <summary>
        /// Returns a <see cref="GalleryToolItemGroupSettings"/> object that contains common settings for <see cref="GalleryToolItemGroup"/> objects added to the <see cref="PopupGalleryTool.Groups"/> collection.
		/// </summary>
		/// <remarks>
		/// <P class="body">The GroupSettings property returns a <see cref="GalleryToolItemGroupSettings"/> class, which provides common settings for all <see cref="GalleryToolItemGroup"/> objects in the <see cref="PopupGalleryTool"/> when displayed in the drop down.</P>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_GroupSettings")]
        public GalleryToolItemGroupSettings GroupSettings
        {
        	get
        	{
        		if (this.IsSerializing && !this.ShouldSerializeGroupSettings())
        			return null;

        		return this.SettingsOwner.ExtraSharedProps.GroupSettings;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="GroupSettings"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeGroupSettings()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeGroupSettings();
        }

        /// <summary>
        /// Resets the <see cref="GroupSettings"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeGroupSettings"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupSettings()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetGroupSettings();
        }

        #endregion //GroupSettings 

		#region HotTrackFilterBarAppearance

        /// <summary>
        /// Returns or sets the appearance of the <see cref="GalleryToolItemGroupFilter"/> when it is being hot tracked as the result of the mouse hover.
		/// </summary>
		/// <remarks>
		/// <p class="body">The HotTrackFilterBarAppearance property returns or sets an <see cref="AppearanceBase"/> object that specifies the appearance of a <see cref="GalleryToolItemGroupFilter"/> object when it's hot tracked inside the drop down of the  <see cref="PopupGalleryTool"/>. If nothing is set, the <see cref="PopupGalleryTool"/> will use the <see cref="PopupGalleryTool.SharedProps"/> object's <see cref="ToolbarsManager.Appearances"/>  collection appearance for the  <see cref="GalleryToolItemGroupFilter"/> object. If there is no appearance object in the collection for a <see cref="GalleryToolItemGroupFilter"/> object, you can add one with the <see cref="ToolbarsManager.ToolbarsManagerAppearancesCollection.Add"/> method.</p>
		/// <p class="body">You can set the value of HotTrackFilterBarAppearance by setting properties of the <see cref="AppearanceBase"/> object returned by this property.</p>
		/// <p class="body"><see cref="PopupGalleryTool.HotTrackFilterBarAppearance"/> Can also be set by setting the AppearanceSettings.<see cref="PopupGalleryTool.HotTrackFilterBarAppearance"/> property of the tool in the Appearance Designer.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupGalleryTool_P_HotTrackFilterBarAppearance")]
        public AppearanceBase HotTrackFilterBarAppearance
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.HotTrackFilterBarAppearance;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.HotTrackFilterBarAppearance = value;
        	}
        }

        /// <summary>
        /// Indicates whether this tool has a <see cref="HotTrackFilterBarAppearance"/> specified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackFilterBarAppearance
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.HasHotTrackFilterBarAppearance;
            }
        }

        /// <summary>
        /// Serializes the <see cref="HotTrackFilterBarAppearance"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeHotTrackFilterBarAppearance()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeHotTrackFilterBarAppearance();
        }

        /// <summary>
        /// Resets the <see cref="HotTrackFilterBarAppearance"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeHotTrackFilterBarAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackFilterBarAppearance()
        {
            this.SettingsOwner.ExtraSharedProps.ResetHotTrackFilterBarAppearance();
        }

        #endregion HotTrackFilterBarAppearance 

		#region HotTrackPreviewItemAreaAppearance

        /// <summary>
        /// Returns or sets the appearance of Item in the PreviewItemArea when the item is being hot tracked as the result of a hot mouse hover.
		/// </summary>
		/// <remarks>
		/// <p class="body">The HotTrackPreviewItemAreaAppearance property returns or sets an <see cref="AppearanceBase"/> object that specifies the appearance of an Item in the PreviewItemArea when the mouse is hot tracking on the item. If nothing is set, the <see cref="PopupGalleryTool"/> will use the <see cref="PopupGalleryTool.SharedProps"/> object's <see cref="ToolbarsManager.Appearances"/>  collection appearance for the <see cref="GalleryToolItemGroup"/> object. If there is no appearance object in the collection for a <see cref="GalleryToolItemGroup"/> object, you can add one with the <see cref="ToolbarsManager.ToolbarsManagerAppearancesCollection.Add"/> method.</p>
		/// <p class="body">You can set the value of HotTrackPreviewItemAreaAppearance by setting properties of the <see cref="AppearanceBase"/> object returned by this property.</p>
		/// <p class="body"><see cref="PopupGalleryTool.HotTrackPreviewItemAreaAppearance"/> Can also be set by setting the AppearanceSettings.<see cref="PopupGalleryTool.HotTrackPreviewItemAreaAppearance"/> property of the tool in the Appearance Designer.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupGalleryTool_P_HotTrackPreviewItemAreaAppearance")]
        public AppearanceBase HotTrackPreviewItemAreaAppearance
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.HotTrackPreviewItemAreaAppearance;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.HotTrackPreviewItemAreaAppearance = value;
        	}
        }

        /// <summary>
        /// Indicates whether this tool has a <see cref="HotTrackPreviewItemAreaAppearance"/> specified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackPreviewItemAreaAppearance
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.HasHotTrackPreviewItemAreaAppearance;
            }
        }

        /// <summary>
        /// Serializes the <see cref="HotTrackPreviewItemAreaAppearance"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeHotTrackPreviewItemAreaAppearance()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeHotTrackPreviewItemAreaAppearance();
        }

        /// <summary>
        /// Resets the <see cref="HotTrackPreviewItemAreaAppearance"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeHotTrackPreviewItemAreaAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackPreviewItemAreaAppearance()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetHotTrackPreviewItemAreaAppearance();
        }

        #endregion HotTrackPreviewItemAreaAppearance 

		#region ItemPadding

        /// <summary>
        /// Returns the padding added to an item outside and around the item when it is created in the preview area and the drop down
		/// </summary>
		/// <remarks>
		/// <P class="body">The ItemPadding determines the space between the items when they are created by the <see cref="PopupGalleryTool"/>. Since this space is in addition to the item, increasing the ItemPadding on all four sides will actually increase the size of the item itself, based on the  <see cref="PopupGalleryTool.ItemSizeInDropDownResolved"/> and <see cref="PopupGalleryTool.ItemSizeInPreviewResolved"/>, depending on the location of the item.</P>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ItemPadding")]
        public Margins ItemPadding
        {
        	get
        	{
        		if (this.IsSerializing && !this.ShouldSerializeItemPadding())
        			return null;

        		return this.SettingsOwner.ExtraSharedProps.ItemPadding;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ItemPadding"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeItemPadding()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemPadding();
        }

        /// <summary>
        /// Resets the <see cref="ItemPadding"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeItemPadding"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemPadding()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetItemPadding();
        }

        #endregion ItemPadding 

		#region Items

        /// <summary>
        /// Returns the collection of <see cref="GalleryToolItem"/> objects for the <see cref="PopupGalleryTool"/>
		/// </summary>
		/// <remarks>
		/// <P class="body">The Items collection determines the individual items that appear in the <see cref="PopupGalleryTool"/>'s preview and drop down. Each <see cref="GalleryToolItem"/> added has it's own <see cref="GalleryToolItemGroup"/> that can be set when adding the item.</P>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_Items")]
        public GalleryToolItemCollection Items
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.Items;
        	}
        }

        /// <summary>
        /// Called while serializing to determine whether the Items property needs to be serialized and also by the property browser to enable/disable the reset option.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeItems()
        {
            return this.SettingsOwner.ExtraSharedProps.ShouldSerializeItems();
        }

        /// <summary>
        /// Resets the value of the Items property (the property is cleared).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItems()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetItems();
        }

        /// <summary>
        /// Called by the serialization infrastructure to get (and indirectly cause deserialize of) the value of this property.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.SerializeSharedProps"/> <seealso cref="UltraToolbarsManager.DeserializeSharedProps"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GalleryToolItemCollection ItemsInternal
        {
            get
            {
                if (this.IsSerializing && !this.ShouldSerializeItemsInternal())
                    return null;

                return this.Items;
            }
        }

        /// <summary>
        /// Serializes the <see cref="Items"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeItemsInternal()
        {
            return this.IsRootTool && this.ShouldSerializeItems();
        }

        #endregion //Items

        #region ItemSettings

        /// <summary>
        /// Returns a <see cref="GalleryToolItemSettings"/> object that contains common settings for <see cref="GalleryToolItem"/> objects added to the <see cref="PopupGalleryTool.Items"/> collection.
		/// </summary>
		/// <remarks>
		/// <P class="body">The ItemSettings property returns a <see cref="GalleryToolItemSettings"/> class, which provides common settings for all <see cref="GalleryToolItem"/> objects in the <see cref="PopupGalleryTool"/> when displayed in the preview, the drop down, or both.</P>
		/// <P class="body">The <see cref="GalleryToolItemSettings"/> is able to set the size of the preview and drop-down <see cref="GalleryToolItem"/>s to specific sizes, by use of the <see cref="GalleryToolItemSettings.ItemSizeInDropDown"/>, which will override the <see cref="GalleryToolItem.ItemSizeInDropDown"/>, and <see cref="GalleryToolItemSettings.ItemSizeInPreview"/>, which will override the <see cref="GalleryToolItem.ItemSizeInDropDown"/>.</P>
		/// <P class="body">The <see cref="GalleryToolItemSettings"/> also has a <see cref="GalleryToolItemSettings.ShowItemText"/> and <see cref="GalleryToolItemSettings.UseLargeItemImage"/> property which will be used for all <see cref="GalleryToolItem"/> objects in this <see cref="PopupGalleryTool"/>.</P>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_PopupGalleryTool_P_ItemSettings")]
        public GalleryToolItemSettings ItemSettings
        {
        	get
        	{
        		if (this.IsSerializing && !this.ShouldSerializeItemSettings())
        			return null;

        		return this.SettingsOwner.ExtraSharedProps.ItemSettings;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ItemSettings"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeItemSettings()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemSettings();
        }

        /// <summary>
        /// Resets the <see cref="ItemSettings"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeItemSettings"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSettings()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetItemSettings();
        }

        #endregion // ItemSettings

		#region ItemSizeInDropDown

        /// <summary>
        /// Returns or sets the size required for an item if it is displayed in the drop down area of the <see cref="PopupGalleryTool"/>.
		/// </summary>
		/// <remarks>
		/// <P class="body">The <see cref="ItemSizeInDropDown"/> property determines the size the items will take in the drop down portion of the <see cref="PopupGalleryTool"/>. If nothing is set, the <see cref="PopupGalleryTool"/> will determine the ItemSizeInDropDown automatically by how much space each item takes in the drop down including the padding as set in the <see cref="PopupGalleryTool.ItemPadding"/> property.</P>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ItemSizeInDropDown")]
        public Size ItemSizeInDropDown
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ItemSizeInDropDown;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.ItemSizeInDropDown = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ItemSizeInDropDown"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeItemSizeInDropDown()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemSizeInDropDown();
        }

        /// <summary>
        /// Resets the <see cref="ItemSizeInDropDown"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeItemSizeInDropDown"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSizeInDropDown()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetItemSizeInDropDown();
        }

        /// <summary>
        /// Returns the resolved size of the ItemSizeInDropDown property.
        /// </summary>
		/// <remarks>
		/// <P class="body">The <see cref="ItemSizeInDropDownResolved"/> property returns the settings of the item size based on the ItemSizeInDropDown. If the <see cref="ItemSizeInDropDown"/> is set specifically in the <see cref="PopupGalleryTool"/>, this will return that size, otherwise it will create a value based on the size of the item (the largest height and largest width of all the items), plus whatever space is needed for the <see cref="PopupGalleryTool.ItemPadding"/> (based on the <see cref="PopupGalleryTool.ShowItemText"/> option).</P>
		/// </remarks>
        [Browsable(false)]
        public Size ItemSizeInDropDownResolved
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ItemSizeInDropDownResolved;
        	}
        }

        #endregion //ItemSizeInDropDown

        #region ItemSizeInPreview

        /// <summary>
        /// Returns or sets the size required for an item if it is displayed in the preview area of the <see cref="PopupGalleryTool"/>.
		/// </summary>
		/// <remarks>
		/// <P class="body">The <see cref="ItemSizeInPreview"/> property determines the size the items will take in the preview portion of the <see cref="PopupGalleryTool"/>. If nothing is set, the <see cref="PopupGalleryTool"/> will determine the ItemSizeInPreview automatically by how much space each item takes in the drop down including the padding as set in the <see cref="PopupGalleryTool.ItemPadding"/> property.</P>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ItemSizeInPreview")]
        public Size ItemSizeInPreview
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ItemSizeInPreview;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.ItemSizeInPreview = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ItemSizeInPreview"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeItemSizeInPreview()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemSizeInPreview();
        }

        /// <summary>
        /// Resets the <see cref="ItemSizeInPreview"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeItemSizeInPreview"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSizeInPreview()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetItemSizeInPreview();
        }

        /// <summary>
        /// Returns the resolved size of the ItemSizeInPreview property.
        /// </summary>
        /// <remarks>
        /// <P class="body">The <see cref="ItemSizeInPreviewResolved"/> property returns the settings of the item size based on the <see cref="ItemSizeInPreview"/>. If the <see cref="ItemSizeInPreview"/> is set specifically in the <see cref="PopupGalleryTool"/>, this will return that size, otherwise it will create a value based on the size of the item (the largest height and largest width of all the items).</P>
        /// <note>This will only calculate the size of the items on the tool's instance for the ribbon - toolbars and popups will only handle the drop-down item size.</note>
		/// </remarks>
        [Browsable(false)]
        public Size ItemSizeInPreviewResolved
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ItemSizeInPreviewResolved;
        	}
        }

        #endregion //ItemSizeInPreview

        #region ItemStyle

        /// <summary>
        /// Determines if an item can be selected and how it is represented visually.
		/// </summary>
		/// <remarks>
		/// <P class="body">The ItemStyle enumeration defines how selection of an item is represented when an item is selected in the <see cref="PopupGalleryTool.Items"/> collection. An item can be selected by setting the <see cref="Infragistics.Win.UltraWinToolbars.PopupGalleryTool.SelectedItem"/> to the member in the <see cref="Infragistics.Win.UltraWinToolbars.PopupGalleryTool.Items"/> collection to be selected.</P>
		/// <P class="body">If set to <b>Button</b>, there will be a border around the individual items when the item itself has been activated by the mouse or keyboard and items cannot be selected. Set to <b>StateButton</b> will put a border around the activated item, but will also add a border around the item chosen by the <see cref="PopupGalleryTool.SelectedItem"/> property or by clicking the item in the <see cref="PopupGalleryTool"/>.</P>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ItemStyle")]
        public ItemStyle ItemStyle
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ItemStyle;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.ItemStyle = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ItemStyle"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeItemStyle()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeItemStyle();
        }

        /// <summary>
        /// Resets the <see cref="ItemStyle"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeItemStyle"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemStyle()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetItemStyle();
        }

        #endregion //ItemStyle

		#region MaxDropDownColumns

        /// <summary>
        /// Determines the maximum number of columns in the drop down, if specified.
        /// </summary>
		/// <remarks>
		/// <p class="body">The MaxDropDownColumns determines the maximum number of columns there can be in the drop down portion of the <see cref="PopupGalleryTool"/>. If nothing is set, or is specifically set to 0, there is no limit to how many columns can be created. If specified, this will indicate the maximum number of columns to be created in the drop down.</p>
		/// <p class="body">Components used should be: <see cref="MinDropDownColumns"/>, <see cref="MaxDropDownColumns"/>, and <see cref="PreferredDropDownColumns"/>.</p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_MaxDropDownColumns")]
        public int MaxDropDownColumns
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.MaxDropDownColumns;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.MaxDropDownColumns = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="MaxDropDownColumns"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeMaxDropDownColumns()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeMaxDropDownColumns();
        }

        /// <summary>
        /// Resets the <see cref="MaxDropDownColumns"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeMaxDropDownColumns"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaxDropDownColumns()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetMaxDropDownColumns();
        }

        /// <summary>
        /// Returns the resolved value for the <see cref="MaxDropDownColumns"/> property.
        /// </summary>
        /// <remarks>
        /// <p class="body">If the <see cref="MaxDropDownColumns"/> property is less than <see cref="MinDropDownColumns"/>, then the value returned by this property will be the <see cref="MinDropDownColumns"/> property.</p>
		/// </remarks>
        /// <seealso cref="MaxDropDownColumns"/>
        /// <seealso cref="MinDropDownColumns"/>
        [Browsable(false)]
        public int MaxDropDownColumnsResolved
        {
            get
            {
                if (this.MaxDropDownColumns == 0)
                    return int.MaxValue;

                return Math.Max(this.MinDropDownColumnsResolved, Math.Max(this.PreferredDropDownColumnsResolved, MaxDropDownColumns));
            }
        }

        #endregion //MaxDropDownColumns

		#region MaxPreviewColumns

        /// <summary>
        /// Returns or sets the maximum number of columns that can occur in the preview <see cref="UIElement"/> of the <see cref="PopupGalleryTool"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="MaxPreviewColumns"/> property determines the maximum number of columns that appear in the preview when the <see cref="PopupGalleryTool"/> is displayed in a ribbon. If this value changes, the <see cref="PopupGalleryTool"/> must be refreshed in order for this to take effect immediately.</p>
		/// <p class="body">Note: This only takes effect when the tool is displayed in a ribbon and not on a toolbars.</p>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_MaxPreviewColumns")]
        public int MaxPreviewColumns
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.MaxPreviewColumns;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.MaxPreviewColumns = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="MaxPreviewColumns"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeMaxPreviewColumns()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeMaxPreviewColumns();
        }

        /// <summary>
        /// Resets the <see cref="MaxPreviewColumns"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeMaxPreviewColumns"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaxPreviewColumns()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetMaxPreviewColumns();
        }

        #endregion //MaxPreviewColumns

		#region MinDropDownColumns

        /// <summary>
        /// Determines the minimum number of columns in the drop down, if specified.
        /// </summary>
		/// <remarks>
		/// <p class="body">The MinDropDownColumns determines the minimum number of columns there can be in the drop down portion of the <see cref="PopupGalleryTool"/>. By default, this is set to 1. If specified, this will allow the tool to always have at least this many columns displayed in the drop down</p>
		/// <p class="body">Components used should be: <see cref="MinDropDownColumns"/>, <see cref="MaxDropDownColumns"/>, and <see cref="PreferredDropDownColumns"/>.</p>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_MinDropDownColumns")]
        public int MinDropDownColumns
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.MinDropDownColumns;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.MinDropDownColumns = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="MinDropDownColumns"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeMinDropDownColumns()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeMinDropDownColumns();
        }

        /// <summary>
        /// Resets the <see cref="MinDropDownColumns"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeMinDropDownColumns"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinDropDownColumns()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetMinDropDownColumns();
        }

        /// <summary>
        /// Returns the resolved value for the <see cref="MinDropDownColumns"/> property.
        /// </summary>
        /// <remarks>
        /// <p class="body">If an item requires more columns than <see cref="MinDropDownColumns"/>, then the value returned by this property will be the number of columns required by that item.</p>
		/// </remarks>
        /// <seealso cref="MaxDropDownColumns"/>
        /// <seealso cref="MinDropDownColumns"/>
        [Browsable(false)]
        public int MinDropDownColumnsResolved
        {
            get
            {
                return Math.Max(this.GetMaximumItemColumnsForItem(), this.MinDropDownColumns);
            }
        }

        #endregion //MinDropDownColumns

		#region MinPreviewColumns

        /// <summary>
        /// Returns or sets the minimum number of columns that can occur in the preview <see cref="UIElement"/> of the <see cref="PopupGalleryTool"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="MinPreviewColumns"/> property determines the minimum number of columns that appear in the preview when the <see cref="PopupGalleryTool"/> is displayed in a ribbon. If this value changes, the <see cref="PopupGalleryTool"/> must be refreshed in order for this to take effect immediately.</p>
		/// <p class="body">Note: This only takes effect when the tool is displayed in a ribbon and not on a toolbars.</p>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_MinPreviewColumns")]
        public int MinPreviewColumns
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.MinPreviewColumns;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.MinPreviewColumns = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="MinPreviewColumns"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeMinPreviewColumns()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeMinPreviewColumns();
        }

        /// <summary>
        /// Resets the <see cref="MinPreviewColumns"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeMinPreviewColumns"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinPreviewColumns()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetMinPreviewColumns();
        }

        #endregion //MinPreviewColumns

		#region PreferredDropDownColumns

        /// <summary>
        /// Determines the number of columns in the drop down, if specified.
        /// </summary>
		/// <remarks>
		/// <p class="body">The PreferredDropDownColumns determines the number of columns there can be in the drop down portion of the <see cref="PopupGalleryTool"/>. This value must be between <see cref="MinDropDownColumns"/> and <see cref="MaxDropDownColumns"/>.</p>
		/// <p class="body">Components used should be: <see cref="MinDropDownColumns"/>, <see cref="MaxDropDownColumns"/>, and <see cref="PreferredDropDownColumns"/>.</p>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_PreferredDropDownColumns")]
        public int PreferredDropDownColumns
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.PreferredDropDownColumns;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.PreferredDropDownColumns = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="PreferredDropDownColumns"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializePreferredDropDownColumns()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializePreferredDropDownColumns();
        }

        /// <summary>
        /// Resets the <see cref="PreferredDropDownColumns"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializePreferredDropDownColumns"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPreferredDropDownColumns()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetPreferredDropDownColumns();
        }

        /// <summary>
        /// Returns the resolved value for the <see cref="PreferredDropDownColumns"/> property.
        /// </summary>
        /// <remarks>
        /// <p class="body">If the <see cref="PreferredDropDownColumns"/> property is greater than <see cref="MaxDropDownColumns"/>, then the value returned by this property will be the <see cref="MaxDropDownColumns"/> property, if lesser than <see cref="MinDropDownColumns"/>, then the value returned by this property will be the <see cref="MinDropDownColumns"/> property.</p>
		/// </remarks>
        /// <seealso cref="MaxDropDownColumns"/>
        /// <seealso cref="MinDropDownColumns"/>
        /// <seealso cref="PreferredDropDownColumns"/>
        [Browsable(false)]
        public int PreferredDropDownColumnsResolved
        {
            get
            {
                int min = this.MinDropDownColumnsResolved;

                if (this.SettingsOwner.ExtraSharedProps.ShouldSerializePreferredDropDownColumns())
                    return Math.Max(min, this.PreferredDropDownColumns);

                GalleryPreviewToolSizeInfo galleryToolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;
                if (null != galleryToolSizeInfo)
                {
                    if (null != this.UIElement)
                        this.UIElement.ControlElement.VerifyChildElements();

                    // Use the current size of the tool instance on which this tool is displayed.
                    // Make sure that colum count doesn't exceed MaxDropDownColumns.
                    //
                    int columnCount = Math.Min(
                        this.MaxDropDownColumns == 0 ? int.MaxValue : this.MaxDropDownColumns,
                        this.GetDropDownColumnsNeededToSpanWidth(this.CalculateLogicalSizeOfToolInstance().Width));

                    return Math.Max(min, columnCount);
                }

                return min;
            }
        }

        #endregion //PreferredDropDownColumns

        #region PreviewItemAreaAppearance

        /// <summary>
        /// Returns or sets the appearance of Item in the preview area when it is being displayed in the Preview UI of the <see cref="PopupGalleryTool"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The PreviewItemAreaAppearance property returns or sets an <see cref="AppearanceBase"/> object that specifies the appearance of an Item in the preview area. If nothing is set, the <see cref="PopupGalleryTool"/> will use the  <see cref="PopupGalleryTool.SharedProps"/> object's <see cref="ToolbarsManager.Appearances"/> collection appearance for the  <see cref="GalleryToolItemGroup"/> object. If there is no appearance object in the collection for a <see cref="GalleryToolItemGroup"/> object, you can add one with the <see cref="ToolbarsManager.ToolbarsManagerAppearancesCollection.Add"/> method.</p>
		/// <p class="body">You can set the value of PreviewItemAreaAppearance by setting properties of the <see cref="AppearanceBase"/> object returned by this property.</p>
		/// <p class="body"><see cref="PopupGalleryTool.PreviewItemAreaAppearance"/> Can also be set by setting the AppearanceSettings.<see cref="PopupGalleryTool.PreviewItemAreaAppearance"/> property of the tool in the Appearance Designer.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupGalleryTool_P_PreviewItemAreaAppearance")]
        public AppearanceBase PreviewItemAreaAppearance
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.PreviewItemAreaAppearance;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.PreviewItemAreaAppearance = value;
        	}
        }

        /// <summary>
        /// Indicates whether this tool has a <see cref="PreviewItemAreaAppearance"/> specified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasPreviewItemAreaAppearance
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.HasPreviewItemAreaAppearance;
            }
        }

        /// <summary>
        /// Serializes the <see cref="PreviewItemAreaAppearance"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializePreviewItemAreaAppearance()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializePreviewItemAreaAppearance();
        }

        /// <summary>
        /// Resets the <see cref="PreviewItemAreaAppearance"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializePreviewItemAreaAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPreviewItemAreaAppearance()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetPreviewItemAreaAppearance();
        }

        #endregion PreviewItemAreaAppearance 

		#region SelectedGroupFilter

        /// <summary>
        /// Returns or sets the GroupFilter that is currently selected for display in the drop down of the PopupGalleryTool
		/// </summary>
		/// <remarks>
		/// <p class="body">The SelectedGroupFilter property holds a reference to the <see cref="GalleryToolItemGroupFilter"/> currently being tracked in the PopupGalleryTool.</p>
		/// <p class="body">If an Groups exist in <see cref="PopupGalleryTool.Groups"/> that are not in any filters in the <see cref="PopupGalleryTool.GroupFilters"/> collection, or are not even in the <see cref="PopupGalleryTool.GroupFilters"/> collection itself, these groups will be appended latest in the collection before Groups with no filters.</p>
		/// </remarks>
        [TypeConverter(typeof(GroupFilterReferenceConverter))]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_PopupGalleryTool_P_SelectedGroupFilter")]
        public GalleryToolItemGroupFilter SelectedGroupFilter
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.SelectedGroupFilter;
        	}

        	set
        	{
                bool changing = null != value && !object.ReferenceEquals(value, this.SelectedGroupFilter);
        		this.SettingsOwner.ExtraSharedProps.SelectedGroupFilter = value;

                // Let the tool instances fire the filter change event as well.
                //
                UltraToolbarsManager mgr = this.ToolbarsManager;
                if (changing && null != mgr)
                    mgr.FireEvent(ToolbarEventIds.GalleryToolFilterChange, new GalleryToolFilterChangeEventArgs(this, value));
        	}
        }

        /// <summary>
        /// Returns or sets the key of the <see cref="GalleryToolItemGroupFilter"/> that is currently selected for display in the drop down of the tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">The SelectedGroupFilterKey property holds the key of the <see cref="GalleryToolItemGroupFilter"/> currently being tracked in the PopupGalleryTool.</p>
		/// </remarks>
        [Browsable(false)]
        public string SelectedGroupFilterKey
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.SelectedGroupFilterKey;
        	}

        	set
        	{
                GalleryToolItemGroupFilter oldValue = this.SelectedGroupFilter;
                bool changing = null == oldValue || null != value && value != oldValue.Key;
        		this.SettingsOwner.ExtraSharedProps.SelectedGroupFilterKey = value;

                UltraToolbarsManager mgr = this.ToolbarsManager;
                GalleryToolItemGroupFilter newValue = this.SelectedGroupFilter;

                // Let the tool instances fire the filter change event as well.
                //
                // ------------------------------------------------------------------------
                if (changing && null != mgr && null != newValue && newValue.Key == value)
                    mgr.FireEvent(ToolbarEventIds.GalleryToolFilterChange, new GalleryToolFilterChangeEventArgs(this, newValue));
                // ------------------------------------------------------------------------
        	}
        }

        /// <summary>
        /// Serializes the <see cref="SelectedGroupFilterKey"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSelectedGroupFilterKey()
        {
            return this.ShouldSerializeSelectedGroupFilter();
        }

        /// <summary>
        /// Serializes the <see cref="SelectedGroupFilter"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSelectedGroupFilter()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeSelectedGroupFilter();
        }

        /// <summary>
        /// Resets the <see cref="SelectedGroupFilterKey"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeSelectedGroupFilter"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedGroupFilterKey()
        {
            // This method just resets the SelectedGroupFilter property.
            this.ResetSelectedGroupFilter();
        }

        /// <summary>
        /// Resets the <see cref="SelectedGroupFilter"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeSelectedGroupFilter"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedGroupFilter()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetSelectedGroupFilter();
        }

        #endregion SelectedGroupFilter 

		#region SelectedItem

        /// <summary>
        /// Returns or sets the item that is currently selected
		/// </summary>
		/// <remarks>
		/// <p class="body">The SelectedItem property holds a reference to the <see cref="GalleryToolItem"/> currently being tracked in the <see cref="PopupGalleryTool"/> if the <see cref="PopupGalleryTool.ItemStyle"/> allows selection.</p>
		/// </remarks>
        [TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.PopupGalleryTool.ItemReferenceConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_SelectedItem")]
        public GalleryToolItem SelectedItem
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.SelectedItem;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.SelectedItem = value;
        	}
        }

        /// <summary>
        /// Returns or sets the key of the <see cref="GalleryToolItem"/> that is currently selected for display in the drop down of the tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">The SelectedItemKey property holds a reference to the <see cref="GalleryToolItem.Key"/> of the <see cref="GalleryToolItem"/> currently being tracked in the <see cref="PopupGalleryTool"/> if the <see cref="PopupGalleryTool.ItemStyle"/> allows selection.</p>
		/// </remarks>
        [Browsable(false)]
        public string SelectedItemKey
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.SelectedItemKey;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.SelectedItemKey = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="SelectedItemKey"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSelectedItemKey()
        {
            return this.ShouldSerializeSelectedItem();
        }

        /// <summary>
        /// Serializes the <see cref="SelectedItem"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSelectedItem()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeSelectedItem();
        }

        /// <summary>
        /// Resets the <see cref="SelectedItemKey"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeSelectedItem"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedItemKey()
        {
            this.ResetSelectedItem();
        }

        /// <summary>
        /// Resets the <see cref="SelectedItem"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeSelectedItem"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedItem()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetSelectedItem();
        }

        #endregion SelectedItem 

		#region ShowFilterBar

        /// <summary>
        /// Indicates whether to show the filter bar to change the filter in the <see cref="PopupGalleryTool"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">The filter bar displays the currently selected filter and an down arrow that will show a drop down of <see cref="GalleryToolItemGroupFilter"/> objects in the <see cref="PopupGalleryTool.GroupFilters"/> collection.</p>
		/// <p class="body">If there are no filters in the <see cref="PopupGalleryTool.GroupFilters"/> collection, the filter bar will not be shown even if this property is set to True.</p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ShowFilterBar")]
        public bool ShowFilterBar
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ShowFilterBar;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.ShowFilterBar = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ShowFilterBar"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeShowFilterBar()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeShowFilterBar();
        }

        /// <summary>
        /// Resets the <see cref="ShowFilterBar"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeShowFilterBar"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowFilterBar()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetShowFilterBar();
        }

        /// <summary>
        /// Returns the resolved ShowFilterBar property, which determines whether the tool's Filterbar should be visible if it has filters.
        /// </summary>
        [Browsable(false)]
        public bool ShowFilterBarResolved
        {
            get
            {
                return this.ShowFilterBar && this.GroupFilters.Count > 0;
            }
        }    

        #endregion //ShowFilterBar

		#region ShowItemText

        /// <summary>
        /// Indicates under which circumstances the <see cref="GalleryToolItem"/> will show the <see cref="GalleryToolItem.Text"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ShowItemText property determines whether the <see cref="GalleryToolItem.Text"/> appears with the <see cref="GalleryToolItem.Picture"/>. By default, this is set to yes wherever it is possible, although the ribbon might conglomerate items due to the amount of room available. <see cref="PopupGalleryTool"/> in the ribbon set to yes will show the text of an item along with the picture for the item, where as a value of no will only show the Picture.</p>
		/// <p class="body">Setting the ShowItemText to OnlyInDropDown or Never will change the size of the individual items in the <see cref="PopupGalleryTool"/> preview that will change how many columns will be displayed.</p>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ShowItemText")]
        public ShowGalleryItemText ShowItemText
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ShowItemText;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.ShowItemText = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ShowItemText"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeShowItemText()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeShowItemText();
        }

        /// <summary>
        /// Resets the <see cref="ShowItemText"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeShowItemText"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowItemText()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetShowItemText();
        }

	 
        /// <summary>
        /// Returns the resolved ShowItemText property, which determines whether any of the tool instances should have text displayed with the picture of a <see cref="GalleryToolItem"/>
        /// </summary>
        /// <remarks>
        /// If set to <see cref="P:Infragistics.Win.UltraWinToolbars.ShowGalleryItemText.Always"/> and <see cref="P:Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.EnforceOffice2007Resolution"/> is true, then this will return a value for the <see cref="P:Infragistics.Win.UltraWinToolbars.ShowGalleryItemText.OnlyInDropDown"/>
        /// </remarks>
        [Browsable(false)]
        public ShowGalleryItemText ShowItemTextResolved
        {
            get
            {
                ShowGalleryItemText resolved = this.ShowItemText;
                if(resolved == ShowGalleryItemText.Always &&
                    this.ToolbarsManager.EnforceOffice2007Resolution)
                {
                    // always return OnlyInDropDown if EnforceOffice2007Resolution is true
                    resolved = ShowGalleryItemText.OnlyInDropDown;
                }

                if(resolved == ShowGalleryItemText.Default)
                    resolved = ShowGalleryItemText.OnlyInDropDown;

                return resolved;
            }
        }

        #endregion //ShowItemText        
        
		#region ShowPreviewInRibbon

        /// <summary>
        /// Returns or sets whether the preview is visible in the ribbon
		/// </summary>
		/// <remarks>
		/// <p class="body">The ShowPreviewInRibbon property determines whether the preview <see cref="UIElement"/> is shown on a ribbon. Setting this to false disables all preview behavior and the <see cref="PopupGalleryTool"/> will only act as a standard drop down gallery tool.</p>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_ShowPreviewInRibbon")]
        public bool ShowPreviewInRibbon
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.ShowPreviewInRibbon;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.ShowPreviewInRibbon = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="ShowPreviewInRibbon"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeShowPreviewInRibbon()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeShowPreviewInRibbon();
        }

        /// <summary>
        /// Resets the <see cref="ShowPreviewInRibbon"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeShowPreviewInRibbon"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowPreviewInRibbon()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetShowPreviewInRibbon();
        }

        #endregion //ShowPreviewInRibbon

		#region UseLargeImagesInItems

        /// <summary>
        /// Determines whether the picture displayed for an item will be large or small for all items.
		/// </summary>
		/// <remarks>
		/// <P class="body">The UseLargeImagesInItems property determines whether the larger picture will be used for the <see cref="GalleryToolItem.Picture"/> property when displaying the item in the drop down or/and preview. When the value is False, the picture used will be the <see cref="GalleryToolItem.PictureSmall"/>, and the <see cref="GalleryToolItem.ItemSizeInDropDown"/> and <see cref="GalleryToolItem.ItemSizeInPreview"/> will change to conform to the new size of the items.</P>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PopupGalleryTool_P_UseLargeImagesInItems")]
        public bool UseLargeImagesInItems
        {
        	get
        	{
        		return this.SettingsOwner.ExtraSharedProps.UseLargeImagesInItems;
        	}

        	set
        	{
        		this.SettingsOwner.ExtraSharedProps.UseLargeImagesInItems = value;
        	}
        }

        /// <summary>
        /// Serializes the <see cref="UseLargeImagesInItems"/> property, if it is different from its default value.
        /// </summary>
        /// <returns>True, if the property is different from its default value; otherwise returns false.</returns>
        protected bool ShouldSerializeUseLargeImagesInItems()
        {
            return this.IsRootTool && this.SettingsOwner.ExtraSharedProps.ShouldSerializeUseLargeImagesInItems();
        }

        /// <summary>
        /// Resets the <see cref="UseLargeImagesInItems"/> property to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeUseLargeImagesInItems"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetUseLargeImagesInItems()
        {
            this.VerifyCanBeModified();
            this.SettingsOwner.ExtraSharedProps.ResetUseLargeImagesInItems();
        }

        #endregion //UseLargeImagesInItems 

            #endregion //Public Properties

            #region Internal Properties

        internal GalleryToolItem ActiveItem
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.ActiveItem;
            }
        }

        internal bool AreItemTransitionsEnabled
        {
            get
            {
                return null != this.ToolbarsManagerInControl
                    && 0 != (this.ToolbarsManagerInControl.TransitionAreasResolved &
                             TransitionAreas.PopupGalleryItemHotTracking);
            }
        }

        internal bool CanHotTrackItems
        {
            get
            {
                return this.DrawAsActive || this.IsActiveTool;
            }
        }

        internal GalleryToolItemGroup DefaultGroup
        {
            get
            {
                return SettingsOwner.ExtraSharedProps.DefaultGroup;
            }
        }

        /// <summary>
        /// Returns the <see cref="PopupGalleryAgent"/> used by the <see cref="PopupGalleryTool"/>. May be null if no agent has been created.
        /// </summary>
        internal new PopupGalleryAgent MenuAgent
        {
            get
            {
                return base.MenuAgent as PopupGalleryAgent;
            }
        }

        internal AccessibleObject FilterBarAccessibleObject
        {
            get
            {
                if (this.filterBarAccessibleObject == null)
                {
                    this.filterBarAccessibleObject = this.CreateFilterBarAccessibleObject();
                }

                return this.filterBarAccessibleObject;
            }
        }

        internal int FilterBarHeight
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;

                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flags = PopupGalleryFilterBarUIElement.ALLFILTERBARPROPSELECTIONFLAGS;

                this.ResolveFilterBarAppearance(ref appData, ref flags, this.FilterBarUIRole, false);

                int height, hotHeight;

                // Use the normal height for calculating the filterbar height.
                Size size = mgr.MeasureString(ref appData, null, "Ay", false, HotkeyPrefix.None, null);
                height = size.Height;

                // Calculate the the filterbar height based on the hot tracked appearance
                appData = new AppearanceData();
                flags = PopupGalleryFilterBarUIElement.ALLFILTERBARPROPSELECTIONFLAGS;

                this.ResolveFilterBarAppearance(ref appData, ref flags, this.FilterBarUIRole, true);

                hotHeight = mgr.MeasureString(ref appData, null, "Ay", false, HotkeyPrefix.None, null).Height;

                // We need to use the next tallest so we can account for differencs in HotTrack/Normal appearances.
                // added border to prevent text run over.
                return Math.Max(height, hotHeight) + 1;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PopupGalleryFilterBarUIElement"/> associated with this Filter bar.
        /// </summary>
        /// <remarks>Returns a filter bar element to use for this instance of the object</remarks>
        internal PopupGalleryFilterBarUIElement FilterBarUIElementInternal
        {
            get
            {
                return this.filterBarUIElement;
            }
            set
            {
                this.filterBarUIElement = value;
            }
        }

        /// <summary>
        /// Returns the UIRole being used for the filter bar.
        /// </summary>
        internal AppStyling.UIRole FilterBarUIRole
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;
                if (mgr != null)
                    return StyleUtils.GetRole(mgr, StyleUtils.Role.PopupGalleryFilterBar);

                return null;
            }
        }

        internal bool FilterListDropedDown
        {
            get { return this.filterListDropedDown; }
            set { this.filterListDropedDown = value; }
        }

        /// <summary>
        /// The menu agent used for the filter list. It is only created when needed.
        /// </summary>
        internal GalleryToolFilterListMenuAgent FilterListMenuAgent
        {
            get
            {
                if (this.filterListMenuAgent == null)
                    this.filterListMenuAgent = new GalleryToolFilterListMenuAgent(this, this.ToolbarsManager);

                return this.filterListMenuAgent;
            }
        }

        internal PopupGalleryMenuItemUIElement DropDownItemAreaUIElement
        {
            get
            {
                // If we are not open, then our internal reference is invalidated. When
                // we are not open we may return the DropDownItemAreaUIElement but it
                // may not be associated with us. Also, exiting puts us into a closed
                // state but we may not be disposed.
                //
                if (false == this.IsOpen)
                    return null;

                return this.dropDownItemAreaUIElement;
            }
            set
            {
                this.dropDownItemAreaUIElement = value;
            }
        }

        internal GalleryToolItemGroup GroupWithActiveItem
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.GroupWithActiveItem;
            }
        }

        internal bool IsFilterBarActive
        {
            get
            {
                return this.SettingsOwner.ExtraSharedProps.IsFilterBarActive;
            }
            set
            {
                if (this.IsFilterBarActive != value)
                {
                    this.SettingsOwner.ExtraSharedProps.IsFilterBarActive = value;
                    if (value)
                    {
                        this.SetActiveItemInternal(null, GalleryArea.DropDown);
                        this.SetGroupWithActiveItem(null, GalleryArea.DropDown);
                    }
                    this.DirtyDropDownContents();
                }
            }
        }

        internal bool IsPreviewVisible
        {
            get
            {
                return this.CurrentToolSizeInfo is GalleryPreviewToolSizeInfo;
            }
        }

        internal GalleryToolMenuItem ItemAreaMenuItem
        {
            get
            {
                if (this.itemAreaMenuItem == null)
                    this.itemAreaMenuItem = new GalleryToolMenuItem(this);

                return this.itemAreaMenuItem;
            }
            set
            {
                this.itemAreaMenuItem = value;
            }
        }

        /// <summary>
        /// Fetches the largest header height of all of the tool's groups.
        /// </summary>
        internal int MaxGroupHeaderHeight
        {
            get
            {
                int maxHeight = 0;
                foreach (GalleryToolItemGroup group in this.Groups)
                {
                    if (group.IsFilteredIn && group.ShowHeaderResolved)
                    {
                        maxHeight = Math.Max(group.HeaderHeight, maxHeight);
                    }
                }
                return maxHeight;
            }
        }

        /// <summary>
        /// Fetch the largest size that the ItemArea can be based on max column setting.
        /// </summary>
        internal Size MaximumItemAreaSize
        {
            get
            {
                int itemWidth = this.ItemSizeInDropDownResolved.Width + this.ItemPadding.Width;

                // Determine the width based on the setting of MaxDropDownColumnsResolved.
                //
                long width = ((long)itemWidth) * this.MaxDropDownColumnsResolved;

                // Add the space necessary for the GroupItemAreaPadding.
                width += this.GroupItemAreaPadding.Width;

                // Make sure the width plus the scroll bar width does not overflow an int.
                //
				if (width + SystemInformation.VerticalScrollBarWidth > int.MaxValue)
					width = int.MaxValue - SystemInformation.VerticalScrollBarWidth;

                Size retVal = new Size((int)width, SystemInformation.VirtualScreen.Height);

                if(this.ShowScrollBarInDropDown(retVal))
                    retVal.Width += SystemInformation.VerticalScrollBarWidth;

                Size minSize = this.PreferredMinimumItemAreaSize;
                if (retVal.Width < minSize.Width)
                    retVal.Width = minSize.Width;
                if (retVal.Height < minSize.Height)
                    retVal.Height = minSize.Height;

                return retVal;
            }
        }

        /// <summary>
        /// Fetch the smallest size that the ItemArea can be based on min column setting and item size.
        /// </summary>
        internal Size MinimumItemAreaSize
        {
            get
            {
                int itemWidth = this.ItemSizeInDropDownResolved.Width + this.ItemPadding.Width;

                int width = itemWidth * this.MinDropDownColumnsResolved;
                width += this.GroupItemAreaPadding.Width;
        		int height = this.MinimumDropDownHeight;

        		Size retVal = new Size(width, height);

        		if(this.ShowScrollBarInDropDown(retVal))
        			retVal.Width += SystemInformation.VerticalScrollBarWidth;

                return retVal;
            }
        }

        internal MicrosoftColorTable MSColors
        {
            get
            {
                return this.ToolbarsManager.MSColors;
            }
        }

        internal Size PreferredMinimumItemAreaSize
        {
            get
            {
                Size retVal = this.MinimumItemAreaSize;

                UltraToolbarsManager mgr = this.ToolbarsManager;
                if ( null != mgr && mgr.EnforceOffice2007Resolution )
                {
                    GalleryPreviewToolSizeInfo toolSizeInfo = this.CurrentToolSizeInfo as GalleryPreviewToolSizeInfo;

                    // If the tool is in a preview in a ribbon, minimum size (dropdown size) should be
                    // at least the tool instance width since we allow resizing beyond the min size on
                    // the tool instance.
                    // 
                    if ( null != toolSizeInfo )
                        retVal.Width = Math.Max( retVal.Width, this.CalculateLogicalSizeOfToolInstance( ).Width );
                }
                return retVal;
            }
        }

        internal Size PreferredItemAreaSize
        {
            get
            {
                int itemWidth = this.ItemSizeInDropDownResolved.Width + this.ItemPadding.Width;

                int width = itemWidth * this.PreferredDropDownColumnsResolved;
                width += this.GroupItemAreaPadding.Width;
                int height = width;
                height = this.GetMinimumHeight(width);

                Size retVal = new Size(width, height);

                if (this.ShowScrollBarInDropDown(retVal))
                    retVal.Width += SystemInformation.VerticalScrollBarWidth;

                Size minSize = this.PreferredMinimumItemAreaSize;
                if (retVal.Width < minSize.Width)
                    retVal.Width = minSize.Width;
                if (retVal.Height < minSize.Height)
                    retVal.Height = minSize.Height;

                return retVal;
            }
        }

        internal GalleryPreviewInfo PreviewInfo
        {
            get
            {
                if (null == this.previewInfo)
                    this.previewInfo = new GalleryPreviewInfo(this);

                return this.previewInfo;
            }
        }

        internal UIElement PreviewUIElement
        {
            get
            {
                return this.previewUIElement;
            }
        }

        /// <summary>
        /// Internal property to determine whether the item text is visible in the drop down for the toolinstance
        /// </summary>
        internal bool ShowItemTextInDropDown
        {
            get
            {
                ShowGalleryItemText pos = this.ShowItemTextResolved;
                return (pos == ShowGalleryItemText.OnlyInDropDown || pos == ShowGalleryItemText.Always);
            }
        }

        /// <summary>
        /// Internal property to determine whether the item text is visible in the preview for the toolinstance
        /// </summary>
        internal bool ShowItemTextInPreview
        {
            get
            {
                ShowGalleryItemText pos = this.ShowItemTextResolved;
                return (pos == ShowGalleryItemText.Always);
            }
        }

        #endregion // Internal Properties

            #region Private Properties

        private GalleryToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                GalleryToolExtraSharedProps props = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as GalleryToolExtraSharedProps;

                if (null == props)
                {
                    if (null != this.SharedProps.RootTool)
                        props = new GalleryToolExtraSharedProps(this.SharedProps.RootTool as PopupGalleryTool);
                    else
                        props = new GalleryToolExtraSharedProps(this);

                    this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
                }

                return props;
            }
        }

        private int MinimumDropDownHeight
        {
            get
            {
                int height = this.ShowFilterBarResolved ? this.FilterBarHeight : 0;

                if (this.HasVisibleItems())
                    return height + this.MaxGroupHeaderHeight + this.GroupItemAreaPadding.Top + this.ItemSizeInDropDownResolved.Height + this.ItemPadding.Height + 2;

                return height;
            }
        }

        private GalleryToolExtraSharedProps SerializedProps
        {
            get
            {
                if (null == this.serializedProps)
                    this.serializedProps = new GalleryToolExtraSharedProps(this);

                return this.serializedProps;
            }
        }

        private PopupGalleryTool SettingsOwner
        {
            get
            {
                PopupGalleryTool underlyingTool = this.UnderlyingTool as PopupGalleryTool;

                return null != underlyingTool ? underlyingTool : this;
            }
        }

            #endregion // Private Properties

		#endregion //Properties

		#region Methods

			#region Internal / Private Methods

        #region CreateFilterBarAccessibleObject

        /// <summary>
        /// Creates the accessible object that represents the filter bar.
        /// </summary>
        protected virtual AccessibleObject CreateFilterBarAccessibleObject()
        {
            return new DropDownFilterBarAccessibleObject(this).AccessibleObject;
        }

        #endregion // CreateFilterBarAccessibleObject

        #region CanActivateItem

        internal bool CanActivateItem(GalleryToolItem item, GalleryToolItemGroup group, GalleryArea itemLocation)
        {
            return this.CanHotTrackItems
                && !item.IsActive(this, group, itemLocation)
                && !this.FilterListDropedDown
                && !this.ToolbarsManager.Customizing;
        }

        #endregion // CanActivateItem

        #region ClearActiveItem

        internal void ClearActiveItem(bool leftItemArea, GalleryArea itemLocation)
        {
            this.IsFilterBarActive = false;
            this.SetActiveItemInternal(null, itemLocation);
            this.SetGroupWithActiveItem(null, itemLocation);

            if (leftItemArea)
            {
                // While an item click is being processed, defer the deactivation.
                if (this.delayItemDeactivation)
                {
                    this.itemDeactivationPending = true;
                    return;
                }

                this.SettingsOwner.ExtraSharedProps.DeactivateItemOnLeave(this, itemLocation);
            }
        }

        #endregion // ClearActiveItem

        #region ClickItem

        internal void ClickItem(GalleryToolItem item, GalleryToolItemGroup group, GalleryArea itemLocation)
        {
            if (!this.Items.Contains(item))
                return;

            UltraToolbarsManager mgr = this.ToolbarsManager;
            if (mgr.Customizing)
                return;

            if (null != group)
            {
                if (!group.Items.Contains(item))
                    return;

                // The default group is not exposed to the event handlers.
                if (group == this.SettingsOwner.ExtraSharedProps.defaultGroup)
                    group = null;
            }

            this.itemDeactivationPending = false;
            this.delayItemDeactivation = true;

            if (this.IsOpen)
                mgr.InternalSetActiveTool(null, false, true);

            mgr.PopupManager.CloseAllPopups(true);

            this.delayItemDeactivation = false;

            this.DirtyPreviewContents();
            this.DirtyDropDownContents();

            if (this.ItemStyle == ItemStyle.StateButton)
                this.SelectedItem = item;

            mgr.FireEvent(ToolbarEventIds.GalleryToolItemClick, new GalleryToolItemEventArgs(this, group, item, itemLocation));

            if (this.itemDeactivationPending)
            {
                this.itemDeactivationPending = false;
                this.SettingsOwner.ExtraSharedProps.DeactivateItemOnLeave(this, itemLocation);
            }
        }

        #endregion // ClickItem

        #region GetAccessibleObject

        internal AccessibleObject GetAccessibleObject(GalleryArea area)
        {
            switch (area)
            {
                case GalleryArea.DropDown:
                    if (null == this.ItemAreaMenuItem || !this.IsOpen)
                        return null;

                    return this.ItemAreaMenuItem.AccessibilityObject;

                case GalleryArea.Preview:
                    return this.AccessibilityObject;

                default:
                    return null;
            }
        }

        #endregion // GetAccessibleObject

        #region GetAllGroups / GetAllVisibleGroups

        internal List<GalleryToolItemGroup> GetAllGroups()
        {
            return this.SettingsOwner.ExtraSharedProps.GetAllGroups();
        }

        internal List<GalleryToolItemGroup> GetAllVisibleGroups()
        {
            return this.SettingsOwner.ExtraSharedProps.GetAllVisibleGroups();
        }

        #endregion // GetAllGroups / GetAllVisibleGroups

        #region GetFirstVisibleGroup / GetLastVisibleGroup / GetVisibleGroup

        internal GalleryToolItemGroup GetFirstVisibleGroup(bool mustHaveItems)
        {
            GalleryToolItemGroupFilter filter = this.SelectedGroupFilter;

            if (null == filter)
                return this.Groups.FindFirstGroup(true, mustHaveItems);

            return filter.Groups.FindFirstGroup(mustHaveItems);
        }

        internal GalleryToolItemGroup GetLastVisibleGroup(bool mustHaveItems)
        {
            GalleryToolItemGroupFilter filter = this.SelectedGroupFilter;

            if (null == filter)
                return this.Groups.FindLastGroup(true, mustHaveItems);

            return filter.Groups.FindLastGroup(mustHaveItems);
        }

        internal GalleryToolItemGroup GetVisibleGroup(int startIndex, int increment, bool mustHaveItems)
        {
            GalleryToolItemGroupFilter filter = this.SelectedGroupFilter;

            if (null == filter)
                return this.Groups.FindGroup(startIndex, increment, true, mustHaveItems);

            return filter.Groups.FindGroup(startIndex, increment, mustHaveItems);
        }

        #endregion // GetFirstVisibleGroup / GetLastVisibleGroup / GetVisibleGroup

        #region HasVisibleItems

        internal bool HasVisibleItems()
        {
            foreach (GalleryToolItemGroup group in this.GetAllVisibleGroups())
            {
                if (group.Items.Count > 0)
                    return true;
            }

            return false;
        }

        #endregion // HasVisibleItems

        #region HookupAllSubObjects

        internal void HookupAllSubObjects()
        {
            this.SettingsOwner.ExtraSharedProps.HookupAllSubObjects();
        }

        #endregion // HookupAllSubObjects

        #region ResolveFilterBarAppearance

        /// <summary>
        /// Resolves the appearance of the filter bar.
        /// </summary>
        /// <param name="appearance">The appearance structure to update.</param>
        /// <param name="requestedProps">The properties that should be resolved.</param>
        /// <param name="filterBarUIRole">The UIRole of the filter bar.</param>
        /// <param name="drawAsActive">True to include the hot tracked appearance.</param>
        protected internal virtual void ResolveFilterBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole filterBarUIRole, bool drawAsActive)
        {
            AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (drawAsActive)
                this.ResolveHotTrackFilterBarAppearance(ref appearance, ref requestedProps, filterBarUIRole, ref order);

            this.ResolveFilterBarAppearance(ref appearance, ref requestedProps, filterBarUIRole, ref order);
        }

        private void ResolveFilterBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole filterBarUIRole, ref AppStyling.ResolutionOrderInfo order)
        {
            if (order.UseStyleBefore && null != filterBarUIRole)
                filterBarUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            if (order.UseControlInfo && this.HasFilterBarAppearance)
                this.FilterBarAppearance.MergeData(ref appearance, ref requestedProps);

            if (order.UseStyleAfter && null != filterBarUIRole)
                filterBarUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            switch (this.ToolbarsManager.StyleResolved)
            {
                case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryFilterBarBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryFilterBarBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryFilterBarForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarStyle.Office2003:
                case ToolbarStyle.VisualStudio2005:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = this.MSColors.ToolbarGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = this.MSColors.ToolForecolor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarStyle.Office2000:
                case ToolbarStyle.OfficeXP:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = SystemColors.ControlDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = SystemColors.ControlDarkDark;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = SystemColors.ControlText;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;
            }

            if ((requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }
        }

        private void ResolveHotTrackFilterBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole filterBarUIRole, ref AppStyling.ResolutionOrderInfo order)
        {
            if (order.UseStyleBefore && null != filterBarUIRole)
                filterBarUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

            if (order.UseControlInfo && this.HasHotTrackFilterBarAppearance)
                this.HotTrackFilterBarAppearance.MergeData(ref appearance, ref requestedProps);

            if (order.UseStyleAfter && null != filterBarUIRole)
                filterBarUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

            switch (this.ToolbarsManager.StyleResolved)
            {
                case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarHotTrackedGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarHotTrackedGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarHotTrackedForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryFilterBarHotTrackedForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarStyle.Office2003:
                case ToolbarStyle.VisualStudio2005:
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = this.MSColors.ToolHighlightForecolor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    break;
            }
        }

        #endregion // ResolveFilterBarAppearance

        #region ResolveGroupAreaAppearance

        /// <summary>
        /// Resolves the appearance of the area of a group in the drop down.
        /// </summary>
        /// <param name="appearance">The appearance structure to update.</param>
        /// <param name="requestedProps">The properties that should be resolved.</param>
        /// <param name="groupAreaUIRole">The UIRole of the group area.</param>
        protected internal virtual void ResolveGroupAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole groupAreaUIRole)
        {
            AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (null != groupAreaUIRole && (order.UseStyleBefore || order.UseStyleAfter))
                groupAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            UIElementButtonStyle buttonStyle = this.ButtonStyle;

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
            {
                if (buttonStyle == UIElementButtonStyle.ScenicRibbonButton)
                    appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
                else
                    appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
            {
                if (buttonStyle == UIElementButtonStyle.ScenicRibbonButton)
                    appearance.BorderColor2 = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
                else
                    appearance.BorderColor2 = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;

                requestedProps &= ~AppearancePropFlags.BorderColor2;
            }
        }

        #endregion // ResolveGroupAreaAppearance

        #region ResolveHotTrackPreviewItemAreaAppearance

        internal void ResolveHotTrackPreviewItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole previewItemAreaUIRole)
        {
            AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (order.UseStyleBefore && null != previewItemAreaUIRole)
                previewItemAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

            if (order.UseControlInfo && this.HasHotTrackPreviewItemAreaAppearance)
                this.HotTrackPreviewItemAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if (order.UseStyleAfter && null != previewItemAreaUIRole)
                previewItemAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

            switch (this.ToolbarsManager.StyleResolved)
            {
                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryPreviewItemAreaHotTrackedBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;

                case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryPreviewItemAreaHotTrackedBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
            }
        }

        #endregion // ResolveHotTrackPreviewItemAreaAppearance

        #region ResolvePreviewItemAreaAppearance

        internal void ResolvePreviewItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole previewItemAreaUIRole)
        {
            UltraToolbarsManager mgr = this.ToolbarsManager;
            AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(mgr);

            if (order.UseStyleBefore && null != previewItemAreaUIRole)
                previewItemAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            if (order.UseControlInfo && this.HasPreviewItemAreaAppearance)
                this.PreviewItemAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if (order.UseStyleAfter && null != previewItemAreaUIRole)
                previewItemAreaUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

            switch (mgr.StyleResolved)
            {
                case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryPreviewItemAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;

                case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryPreviewItemAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    break;
            }
        }

        #endregion // ResolvePreviewItemAreaAppearance

        #region SetActiveItemInternal / SetGroupWithActiveItem

        internal void SetActiveItemInternal(GalleryToolItem item, GalleryArea itemLocation)
        {
            this.SettingsOwner.ExtraSharedProps.SetActiveItem(this, item, itemLocation);
        }

        internal void SetGroupWithActiveItem(GalleryToolItemGroup group, GalleryArea itemLocation)
        {
            this.SettingsOwner.ExtraSharedProps.SetGroupWithActiveItem(this, group, itemLocation);
        }

        #endregion // SetActiveItemInternal / SetGroupWithActiveItem

        #region ShowFilterListPopup

        internal void ShowFilterListPopup(Control owningControl, Rectangle filterBarRect, bool activateFirstItem)
        {
            this.FilterListMenuAgent.MenuItems.Clear();

            MenuItemBase itemToActivate = null;

            foreach (GalleryToolItemGroupFilter filter in this.GroupFilters)
            {
                GalleryToolFilterMenuItem menuItem = new GalleryToolFilterMenuItem(filter);

                if (filter == this.SelectedGroupFilter)
                    itemToActivate = menuItem;

                this.FilterListMenuAgent.MenuItems.Add(menuItem);
            }

            if (null == itemToActivate)
                itemToActivate = this.FilterListMenuAgent.MenuItems.GetFirstMenuItem(true, true);

            Point dropDownPoint = owningControl.PointToScreen(new Point(filterBarRect.X, filterBarRect.Bottom));
            dropDownPoint.Offset(7, 0);

            Rectangle exclusionRect = filterBarRect;
            exclusionRect.Offset(owningControl.PointToScreen(Point.Empty));

            this.FilterListDropedDown = true;
            this.FilterListMenuAgent.DropDown(owningControl, dropDownPoint, exclusionRect, DropDownPosition.BelowExclusionRect, false, true, this.ToolbarsManager.RightAlignedMenusResolved, true);

            if (activateFirstItem)
                this.FilterListMenuAgent.ActivateMenuItem(itemToActivate);
        }

        #endregion // ShowFilterListPopup

        #region ShowScrollBarInDropDown
        /// <summary>
        /// Returns a value indicating whether the scroll bar will be displayed in the drop down area.
        /// </summary>
        /// <returns>True if a scroll bar is needed in the drop down; otherwise false.</returns>
        internal bool ShowScrollBarInDropDown()
        {
            if (null != this.ItemAreaMenuItem && null != this.ItemAreaMenuItem.UIElement)
                return this.ShowScrollBarInDropDown(this.ItemAreaMenuItem.UIElement.Rect.Size);

            // Always display the resize handle at the bottom if resizing is allowed.
            if (this.AllowResizeDropDown)
                return true;

            return false;
        }

        internal bool ShowScrollBarInDropDown(Size itemAreaSize)
        {
            if (this.AllowResizeDropDown)
                return true;

            Size rect = itemAreaSize;

            UltraToolbarsManager mgr = this.ToolbarsManager;

            // Determine the height consumed by the border.
            UIElementBorderWidths borderThickness = mgr.CalculateBorderWidths(UIElementBorderStyle.None, Border3DSide.All);
            rect.Height -= borderThickness.Top + borderThickness.Bottom;
            rect.Width -= borderThickness.Left + borderThickness.Right;

            // Determine the height consumed by the resize handle.
            UIElementBorderWidths resizeHandleBorderThickness = mgr.CalculateBorderWidths(UIElementBorderStyle.TwoColor, Border3DSide.Bottom);
            rect.Height -= resizeHandleBorderThickness.Top + resizeHandleBorderThickness.Bottom;
            rect.Width -= resizeHandleBorderThickness.Left + resizeHandleBorderThickness.Right;

            // Determine the height consumed by the filter bar.
            if (this.ShowFilterBarResolved)
            {
                rect.Height -= this.FilterBarHeight;
            }
			
            // Subtract out the required height for each group so we can determine how tall the
            // ItemArea can be.
            //
			foreach (GalleryToolItemGroup group in this.GetAllVisibleGroups())
            {
                rect.Height -= group.GetRequiredHeight(rect.Width, false);

                // If we have reached below zero then we have to display the ResizeHandle.
                if (rect.Height < 0)
                    return true;
            }

            // If all the Groups can be displayed, then we return false.
            return false;
        }


        #endregion // ShowScrollBarInDropDown

        #region TryNavigate

        internal object TryNavigate(GalleryToolItem.ItemLocationInfo startLocation, NavigationAction navigationAction, bool wrapAround)
        {
            switch (startLocation.ItemLocation)
            {
                case GalleryArea.DropDown:
                    return this.TryNavigateInDropDown(startLocation, navigationAction, wrapAround);

                case GalleryArea.Preview:
                    return this.TryNavigateInPreview(startLocation, navigationAction, wrapAround);

                default:
                    return null;
            }
        }

        internal object TryNavigateInDropDown(GalleryToolItem.ItemLocationInfo startLocation, NavigationAction navigationAction, bool wrapAround)
        {
            if (null == this.ItemAreaMenuItem)
                return null;

            int groupIndex;
            int increment;

            switch (navigationAction)
            {
                case NavigationAction.Up:
                case NavigationAction.Left:
                case NavigationAction.End:
                    {
                        // Search the groups backwards starting with the last one.
                        GalleryToolItemGroupFilter filter = this.SelectedGroupFilter;

                        if (null == filter)
                            groupIndex = this.Groups.Count == 0 ? 0 : this.Groups.Count - 1;
                        else
                            groupIndex = filter.Groups.Count - 1;

                        increment = -1;
                        break;
                    }

                case NavigationAction.PageUp:
                    {
                        GalleryToolItemGroup group = startLocation.Group;

                        if (null == group)
                            return this.ItemAreaMenuItem.GetPageUpItem(null, -1);

                        return this.ItemAreaMenuItem.GetPageUpItem(group, group.GetVirtualLocation(startLocation.Item).Y);
                    }

                case NavigationAction.PageDown:
                    {
                        GalleryToolItemGroup group = startLocation.Group;

                        if (null == group)
                            return this.ItemAreaMenuItem.GetPageDownItem(null, -1);

                        return this.ItemAreaMenuItem.GetPageDownItem(group, group.GetVirtualLocation(startLocation.Item).Y);
                    }

                default:
                    groupIndex = 0;
                    increment = 1;
                    break;
            }

            // The filter bar is above all groups so there is nothing further up.
            if (navigationAction == NavigationAction.Up && this.IsFilterBarActive)
                return null;

            if (navigationAction == NavigationAction.Home || navigationAction == NavigationAction.End)
            {
                GalleryToolItemGroup group = this.GetVisibleGroup(groupIndex, increment, true);

                if (null == group)
                    return null;

                return group.NavigateFromItem(new GalleryToolItem.ItemLocationInfo(null, this, null, GalleryArea.DropDown), navigationAction, -1, wrapAround);
            }

            int column = -1;
            GalleryToolItemGroup startGroup = startLocation.Group;

            if (null != startGroup)
            {
                column = startGroup.GetVirtualLocation(startLocation.Item).X;

                GalleryToolItem.ItemLocationInfo location = startGroup.NavigateFromItem(startLocation, navigationAction, wrapAround);
                if (null != location)
                    return location;

                groupIndex = startGroup.VisibleIndex + increment;
            }

            GalleryToolItemGroup nextGroup;
            do
            {
                nextGroup = this.GetVisibleGroup(groupIndex, increment, true);

                if (null != nextGroup)
                {
                    GalleryToolItem.ItemLocationInfo location = nextGroup.NavigateFromItem(new GalleryToolItem.ItemLocationInfo(null, this, null, GalleryArea.DropDown), navigationAction, column, wrapAround);
                    if (null != location)
                        return location;

                    groupIndex = nextGroup.VisibleIndex + increment;
                }
            }
            while (null != nextGroup);

            // Moving up from the first group activates the filter bar.
            if (navigationAction == NavigationAction.Up && this.ShowFilterBarResolved)
                return this.SelectedGroupFilter;

            return null;
        }

        internal GalleryToolItem.ItemLocationInfo TryNavigateInPreview(GalleryToolItem.ItemLocationInfo startLocation, NavigationAction navigationAction, bool wrapAround)
        {
            if (!this.IsPreviewVisible)
                return null;

            GalleryToolItem item = this.PreviewInfo.NavigateFromItem(startLocation.Item, navigationAction, wrapAround);

            if (null == item)
                return null;

            return new GalleryToolItem.ItemLocationInfo(item, this, null, GalleryArea.Preview);
        }

        #endregion // TryNavigate

        #region VerifyGroupsInSelectedFilter

        internal void VerifyGroupsInSelectedFilter()
        {
            this.SettingsOwner.ExtraSharedProps.VerifyGroupsInSelectedFilter();
        }

        #endregion // VerifyGroupsInSelectedFilter

        #region DirtyDropDownContents / DirtyPreviewContents

        private void DirtyDropDownContents()
        {
            if (null != this.DropDownItemAreaUIElement)
                this.DropDownItemAreaUIElement.DirtyChildElements();
        }

        private void DirtyPreviewContents()
        {
            if (null != this.PreviewUIElement)
                this.PreviewUIElement.DirtyChildElements();
        }

        #endregion // DirtyDropDownContents / DirtyPreviewContents

        #region GetDropDownColumnsNeededToSpanWidth

        private int GetDropDownColumnsNeededToSpanWidth(int width)
        {
            if (this.AllowResizeDropDown)
                width -= SystemInformation.VerticalScrollBarWidth;

            width -= this.GroupItemAreaPadding.Width;

            int columnWidth = Math.Max(1, this.ItemSizeInDropDownResolved.Width + this.ItemPadding.Width);

            return (width - 1) / columnWidth + 1;
        }

        #endregion // GetDropDownColumnsNeededToSpanWidth

        #region GetMaximumItemColumnsForItem

        private int GetMaximumItemColumnsForItem()
        {
            int maxColumns = 0;

            foreach (GalleryToolItemGroup group in this.GetAllVisibleGroups())
            {
                int columns = group.GetMaximumItemColumnsForItem();
                if (columns > maxColumns)
                    maxColumns = columns;
            }

            return maxColumns;
        }

        #endregion // GetMaximumItemColumnsForItem

        #region GetMinimumHeight

        internal int GetMinimumHeight(int width)
        {
            int height = 0;

            foreach (GalleryToolItemGroup group in this.GetAllVisibleGroups())
                height += group.GetRequiredHeight(width, false);

            int filterBarHeight = this.ShowFilterBarResolved ? this.FilterBarHeight : 0;

            return height + filterBarHeight + 2;
        }

        #endregion // GetMinimumHeight

        #region GetPreviewUIElement

        private UIElement GetPreviewUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            this.previewUIElement = null;

            if (null != previousElement && previousElement.GetType() == typeof(GalleryPreviewUIElement))
                this.previewUIElement = previousElement as GalleryPreviewUIElement;

            if (null == this.previewUIElement)
                this.previewUIElement = new GalleryPreviewUIElement(parentElement, (PopupGalleryTool)tool);
            else
                this.previewUIElement.InitializeElement((PopupGalleryTool)tool);

            return this.previewUIElement;
        }

        #endregion // GetPreviewUIElement

        #region RefreshOpenDropDowns

        private void RefreshOpenDropDowns()
        {
            foreach (PopupGalleryTool tool in this.SharedProps.ToolInstances)
            {
                if (tool.IsOpen)
                    tool.RefreshDropDownContents();
            }
        }

        #endregion // RefreshOpenDropDowns

            #endregion //Internal / Private Methods

        #endregion //Methods

        #region Events

        #region OnGalleryToolActiveItemChange

        /// <summary>
        /// Raises the <see cref="GalleryToolActiveItemChange"/> event of this tool.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnGalleryToolActiveItemChange(GalleryToolItemEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

            if (null != this.SharedProps && this.SharedProps.HasEvents)
            {
                GalleryToolItemEventHandler handler = (GalleryToolItemEventHandler)this.SharedProps.Events[GALLERYTOOLEVENT_GALLERYTOOLACTIVEITEMCHANGE];

                if (handler != null)
                    handler(this, e);
            }
        }

        #endregion // OnGalleryToolActiveItemChange

        #region OnGalleryToolFilterChange

        /// <summary>
        /// Raises the <see cref="GalleryToolFilterChange"/> event of this tool.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnGalleryToolFilterChange(GalleryToolFilterChangeEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

            if (null != this.SharedProps && this.SharedProps.HasEvents)
            {
                GalleryToolFilterChangeEventHandler handler = (GalleryToolFilterChangeEventHandler)this.SharedProps.Events[GALLERYTOOLEVENT_GALLERYTOOLFILTERCHANGE];

                if (handler != null)
                    handler(this, e);
            }
        }

        #endregion // OnGalleryToolFilterChange

        #region OnGalleryToolItemClick

        /// <summary>
        /// Raises the <see cref="GalleryToolItemClick"/> event of this tool.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnGalleryToolItemClick(GalleryToolItemEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

            if (null != this.SharedProps && this.SharedProps.HasEvents)
            {
                GalleryToolItemEventHandler handler = (GalleryToolItemEventHandler)this.SharedProps.Events[GALLERYTOOLEVENT_GALLERYTOOLITEMCLICK];

                if (handler != null)
                    handler(this, e);
            }
        }

        #endregion // OnGalleryToolItemClick

        #region GalleryToolActiveItemChange

        /// <summary>
        /// Occurs when the active item of the gallery changes.
        /// </summary>
        [LocalizedDescription("LD_PopupGalleryTool_E_GalleryToolActiveItemChange")]
        public event GalleryToolItemEventHandler GalleryToolActiveItemChange
        {
            add
            {
                if (null != this.SharedProps)
                    this.SharedProps.Events.AddHandler(GALLERYTOOLEVENT_GALLERYTOOLACTIVEITEMCHANGE, value);
            }
            remove
            {
                if (null != this.SharedProps)
                    this.SharedProps.Events.RemoveHandler(GALLERYTOOLEVENT_GALLERYTOOLACTIVEITEMCHANGE, value);
            }
        }

        #endregion // GalleryToolActiveItemChange

        #region GalleryToolFilterChange

        /// <summary>
        /// Occurs when the selected group filter of the gallery changes.
        /// </summary>
        [LocalizedDescription("LD_PopupGalleryTool_E_GalleryToolFilterChange")]
        public event GalleryToolFilterChangeEventHandler GalleryToolFilterChange
        {
            add
            {
                if (null != this.SharedProps)
                    this.SharedProps.Events.AddHandler(GALLERYTOOLEVENT_GALLERYTOOLFILTERCHANGE, value);
            }
            remove
            {
                if (null != this.SharedProps)
                    this.SharedProps.Events.RemoveHandler(GALLERYTOOLEVENT_GALLERYTOOLFILTERCHANGE, value);
            }
        }

        #endregion // GalleryToolFilterChange

        #region GalleryToolItemClick

        /// <summary>
        /// Occurs when an item of the gallery is clicked.
        /// </summary>
        [LocalizedDescription("LD_PopupGalleryTool_E_GalleryToolItemClick")]
        public event GalleryToolItemEventHandler GalleryToolItemClick
        {
            add
            {
                if (null != this.SharedProps)
                    this.SharedProps.Events.AddHandler(GALLERYTOOLEVENT_GALLERYTOOLITEMCLICK, value);
            }
            remove
            {
                if (null != this.SharedProps)
                    this.SharedProps.Events.RemoveHandler(GALLERYTOOLEVENT_GALLERYTOOLITEMCLICK, value);
            }
        }

        #endregion // GalleryToolItemClick

        #endregion // Events

        #region PopupGalleryToolConverter class

        /// <summary>
        /// Type converter that allows a <see cref="PopupGalleryTool"/> to be converted to an <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>.
        /// </summary>
        public class PopupGalleryToolConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type, using the specified context.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                // Always call the base to see if it can perform the conversion.
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given object to another type.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context,
                System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    System.Reflection.ConstructorInfo ctor = typeof(Infragistics.Win.UltraWinToolbars.PopupGalleryTool).GetConstructor(new Type[] { typeof(string) });
                    Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGT = (Infragistics.Win.UltraWinToolbars.PopupGalleryTool)value;
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { popupGT.Key }, false);
                }

                // Always call the base to see if it can perform the conversion.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion // PopupGalleryToolConverter class

        #region GalleryToolExtraSharedProps class

        private class GalleryToolExtraSharedProps : SubObjectBase
        {
            #region Member Variables

            private PopupGalleryTool owningTool;
            private bool isInitializing;

            internal int activationActionDelay;
            internal int activationInitialActionDelay = DEFAULT_ACTIVATIONINITIALACTIONDELAY;
            internal bool allowResizeDropDown = DEFAULT_ALLOWRESIZEDROPDOWN;
            internal AppearanceHolder filterBarAppearanceHolder;
            internal GalleryToolItemGroupFilterCollection groupFilters;
            internal Margins groupItemAreaPadding;
            internal GalleryToolItemGroupCollection groups;
            internal GalleryToolItemGroupSettings groupSettings;
            internal AppearanceHolder hotTrackFilterBarAppearanceHolder;
            internal AppearanceHolder hotTrackPreviewItemAreaAppearanceHolder;
            internal Margins itemPadding;
            internal GalleryToolItemCollection items;
            internal GalleryToolItemSettings itemSettings;
            internal Size itemSizeInDropDown = DEFAULT_ITEMSIZEINDROPDOWN;
            internal Size itemSizeInPreview = DEFAULT_ITEMSIZEINPREVIEW;
            internal ItemStyle itemStyle;
            internal int maxDropDownColumns;
            internal int maxPreviewColumns = DEFAULT_MAXPREVIEWCOLUMNS;
            internal int minDropDownColumns = DEFAULT_MINDROPDOWNCOLUMNS;
            internal int minPreviewColumns = DEFAULT_MINPREVIEWCOLUMNS;
            internal int preferredDropDownColumns;
            internal AppearanceHolder previewItemAreaAppearanceHolder;
            private GalleryToolItemGroupFilter selectedGroupFilter;
            internal string selectedGroupFilterKey;
            private GalleryToolItem selectedItem;
            internal string selectedItemKey;
            internal bool showFilterBar = DEFAULT_SHOWFILTERBAR;
            internal ShowGalleryItemText showItemText;
            internal bool showPreviewInRibbon = DEFAULT_SHOWPREVIEWINRIBBON;
            internal bool useLargeImagesInItems = DEFAULT_USELARGEIMAGESINITEMS;

            private bool isFilterBarActive;
            private GalleryToolItem activeItem;
            private PopupGalleryTool galleryInstanceWithActiveItem;
            private GalleryToolItemGroup groupWithActiveItem;
            private GalleryArea activeItemLocation;
            internal GalleryToolItemGroup defaultGroup;

            private Size cachedItemSizeInDropDown;
            private Size cachedItemSizeInPreview;

            private bool initialItemActivationFired;
            private GalleryToolItem lastActivatedItem;
            private Timer activationTimer;

            private int groupsVersionForSelectedFilter = -1;

            #endregion // Member Variables

            #region Constructor

            internal GalleryToolExtraSharedProps(PopupGalleryTool owningTool)
            {
                this.owningTool = owningTool;
            }

            #endregion // Constructor

            #region Base Class Overrides

            protected override void OnDispose()
            {
                if (null != this.activationTimer)
                {
                    this.activationTimer.Tick -= new EventHandler(this.activationTimer_Tick);
                    this.activationTimer.Dispose();
                    this.activationTimer = null;
                }

                if (null != this.defaultGroup)
                {
                    this.defaultGroup.Dispose();
                    this.defaultGroup = null;
                }

                if (null != this.filterBarAppearanceHolder)
                {
                    this.filterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.filterBarAppearanceHolder = null;
                }

                if (null != this.groupFilters)
                {
                    this.groupFilters.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.groupFilters.Dispose();
                    this.groupFilters = null;
                }

                if (null != this.groupItemAreaPadding)
                {
                    this.groupItemAreaPadding.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.groupItemAreaPadding.Dispose();
                    this.groupItemAreaPadding = null;
                }

                if (null != this.groups)
                {
                    this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.groups.Dispose();
                    this.groups = null;
                }

                if (null != this.groupSettings)
                {
                    this.groupSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.groupSettings.Dispose();
                    this.groupSettings = null;
                }

                if (null != this.hotTrackFilterBarAppearanceHolder)
                {
                    this.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.hotTrackFilterBarAppearanceHolder = null;
                }

                if (null != this.itemPadding)
                {
                    this.itemPadding.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.itemPadding.Dispose();
                    this.itemPadding = null;
                }

                if (null != this.items)
                {
                    this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.items.Dispose();
                    this.items = null;
                }

                if (null != this.itemSettings)
                {
                    this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.itemSettings.Dispose();
                    this.itemSettings = null;
                }

                this.activeItem = null;
                this.groupWithActiveItem = null;
                this.lastActivatedItem = null;
                this.selectedGroupFilter = null;
                this.selectedItem = null;
                this.owningTool = null;

                base.OnDispose();
            }

            protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
            {
                this.ResetCache();

                if (this.items == propChange.Source)
                {
                    // Keep the default group in sync with the items.
                    if (propChange.PropId.Equals(PropertyIds.Items) && null != this.defaultGroup)
                    {
                        this.defaultGroup.Items.Clear();

                        foreach (GalleryToolItem item in this.Items)
                            this.defaultGroup.Items.Add(item.Key);
                    }

                    this.owningTool.Tools.BumpVersion();
                    this.owningTool.CallNotifyPropChange(PropertyIds.Items, propChange);
                    return;
                }

                if (this.groups == propChange.Source)
                {
                    // The default group is only used when there are no groups.
                    if (propChange.PropId.Equals(PropertyIds.Groups) && null != this.defaultGroup)
                    {
                        this.defaultGroup.Dispose();
                        this.defaultGroup = null;
                    }

                    this.owningTool.CallNotifyPropChange(PropertyIds.Groups, propChange);
                    return;
                }

                if (this.groupFilters == propChange.Source)
                {
                    if (null == this.SelectedGroupFilter && this.GroupFilters.Count > 0)
                        this.SelectedGroupFilter = this.GroupFilters[0];

                    if (!this.GroupFilters.Contains(this.SelectedGroupFilter))
                    {
                        if (this.GroupFilters.Count > 0)
                            this.SelectedGroupFilter = this.GroupFilters[0];
                        else
                            this.SelectedGroupFilter = null;
                    }

                    this.owningTool.CallNotifyPropChange(PropertyIds.GroupFilters, propChange);
                    return;
                }

                if (this.itemSettings == propChange.Source)
                {
                    this.owningTool.CallNotifyPropChange(PropertyIds.ItemSettings, propChange);
                    return;
                }

                if (this.groupSettings == propChange.Source)
                {
                    this.owningTool.CallNotifyPropChange(PropertyIds.GroupSettings, propChange);
                    return;
                }

                if (this.itemPadding == propChange.Source)
                {
                    this.owningTool.CallNotifyPropChange(PropertyIds.ItemPadding, propChange);
                    return;
                }

                if (this.groupItemAreaPadding == propChange.Source)
                {
                    this.owningTool.CallNotifyPropChange(PropertyIds.GroupItemAreaPadding, propChange);
                    return;
                }

                if (this.HasFilterBarAppearance && this.filterBarAppearanceHolder.RootAppearance == propChange.Source)
                {
                    this.owningTool.CallNotifyPropChange(PropertyIds.FilterBarAppearance, propChange);
                    return;
                }

                if (this.HasHotTrackFilterBarAppearance && this.hotTrackFilterBarAppearanceHolder.RootAppearance == propChange.Source)
                {
                    this.owningTool.CallNotifyPropChange(PropertyIds.HotTrackFilterBarAppearance, propChange);
                    return;
                }

                if (this.HasPreviewItemAreaAppearance && this.previewItemAreaAppearanceHolder.RootAppearance == propChange.Source)
                {
                    this.owningTool.CallNotifyPropChange(PropertyIds.PreviewItemAreaAppearance, propChange);
                    return;
                }

                if (this.HasHotTrackPreviewItemAreaAppearance && this.hotTrackPreviewItemAreaAppearanceHolder.RootAppearance == propChange.Source)
                    this.owningTool.CallNotifyPropChange(PropertyIds.HotTrackPreviewItemAreaAppearance, propChange);
            }

            #endregion // Base Class Overrides

            #region Methods

            internal void DeactivateItemOnLeave(PopupGalleryTool galleryInstance, GalleryArea itemLocation)
            {
                if (this.initialItemActivationFired)
                {
                    this.initialItemActivationFired = false;
                    this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.GalleryToolActiveItemChange, new GalleryToolItemEventArgs(galleryInstance, null, null, itemLocation));
                }
            }

            internal List<GalleryToolItemGroup> GetAllGroups()
            {
                List<GalleryToolItemGroup> list = new List<GalleryToolItemGroup>(this.Groups);

                if (list.Count == 0)
                    list.Add(this.DefaultGroup);

                return list;
            }

            internal List<GalleryToolItemGroup> GetAllVisibleGroups()
            {
                if (null != this.SelectedGroupFilter)
                    return new List<GalleryToolItemGroup>(this.SelectedGroupFilter.Groups);

                return this.GetAllGroups();
            }

            internal SubObjectPropChangeEventHandler GetSubObjectPropChangeHandler()
            {
                return this.SubObjectPropChangeHandler;
            }

            internal void HookupAllSubObjects()
            {
                if (null != this.items && this.items.Count > 0)
                    this.SetSelectedItemByKey(this.selectedItemKey, false);

                if (null != this.groupFilters)
                {
                    this.groupFilters.HookupAllSubObjects();

                    if (this.groupFilters.Count > 0)
                    {
                        if (null == this.selectedGroupFilterKey)
                            this.SelectedGroupFilter = this.groupFilters[0];
                        else
                            this.SetSelectedFilterByKey(this.selectedGroupFilterKey, false);
                    }
                }

                if (null != this.groups)
                    this.groups.HookupAllSubObjects();
            }

            internal void InitializeFrom(GalleryToolExtraSharedProps source)
            {
                this.isInitializing = true;

                try
                {
                    this.activationActionDelay = source.activationActionDelay;
                    this.activationInitialActionDelay = source.activationInitialActionDelay;
                    this.allowResizeDropDown = source.allowResizeDropDown;
                    this.groupFilters = null != source.groupFilters ? source.groupFilters.Clone(this.owningTool) : null;
                    this.groupItemAreaPadding = null != source.groupItemAreaPadding ? (Margins)source.groupItemAreaPadding.Clone() : null;
                    this.groups = null != source.groups ? source.groups.Clone(this.owningTool) : null;
                    this.groupSettings = null != source.groupSettings ? source.groupSettings.Clone(this.owningTool) : null;
                    this.itemPadding = null != source.itemPadding ? (Margins)source.itemPadding.Clone() : null;
                    this.items = null != source.items ? source.items.Clone(this.owningTool) : null;
                    this.itemSettings = null != source.itemSettings ? source.itemSettings.Clone(this.owningTool) : null;
                    this.itemSizeInDropDown = source.itemSizeInDropDown;
                    this.itemSizeInPreview = source.itemSizeInPreview;
                    this.itemStyle = source.itemStyle;
                    this.maxDropDownColumns = source.maxDropDownColumns;
                    this.maxPreviewColumns = source.maxPreviewColumns;
                    this.minDropDownColumns = source.minDropDownColumns;
                    this.minPreviewColumns = source.minPreviewColumns;
                    this.preferredDropDownColumns = source.preferredDropDownColumns;
                    this.selectedGroupFilterKey = source.selectedGroupFilterKey;
                    this.selectedItemKey = source.selectedItemKey;
                    this.showFilterBar = source.showFilterBar;
                    this.showItemText = source.showItemText;
                    this.showPreviewInRibbon = source.showPreviewInRibbon;
                    this.useLargeImagesInItems = source.useLargeImagesInItems;

                    if (source.HasFilterBarAppearance)
                        this.FilterBarAppearance = (AppearanceBase)source.FilterBarAppearance.Clone();

                    if (source.HasHotTrackFilterBarAppearance)
                        this.HotTrackFilterBarAppearance = (AppearanceBase)source.HotTrackFilterBarAppearance.Clone();

                    if (source.HasHotTrackPreviewItemAreaAppearance)
                        this.HotTrackPreviewItemAreaAppearance = (AppearanceBase)source.HotTrackPreviewItemAreaAppearance.Clone();

                    if (source.HasPreviewItemAreaAppearance)
                        this.PreviewItemAreaAppearance = (AppearanceBase)source.PreviewItemAreaAppearance.Clone();
                }
                finally
                {
                    this.isInitializing = false;
                }
            }

            internal void SetActiveItem(PopupGalleryTool galleryInstance, GalleryToolItem item, GalleryArea itemLocation)
            {
                if (this.activeItem == item && this.activeItemLocation == itemLocation)
                    return;

                if (null != item && !this.Items.Contains(item))
                    throw new ArgumentException("The new item is not in the Items collection.", "value");

                this.owningTool.VerifyCanBeModified();

                if (null != this.activeItem)
                {
                    UIElement element = this.activeItem.GetUIElement(this.galleryInstanceWithActiveItem, this.groupWithActiveItem, this.activeItemLocation);

                    if (null != element && this.owningTool.AreItemTransitionsEnabled)
                        element.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.HotTrack);

                    this.activeItem.SetIsActiveInternal(false);
                }

                this.activeItem = item;
                this.activeItemLocation = itemLocation;
                this.galleryInstanceWithActiveItem = galleryInstance;

                if (null != this.activeItem)
                {
                    this.activeItem.SetIsActiveInternal(true);

                    int activationDelay;
                    if (itemLocation == GalleryArea.Preview && null != this.owningTool.ToolbarsManager && this.owningTool.ToolbarsManager.EnforceOffice2007Resolution)
                        activationDelay = this.initialItemActivationFired ? 0 : 250;
                    else
                        activationDelay = this.initialItemActivationFired ? this.ActivationActionDelay : this.ActivationInitialActionDelayResolved;

                    this.FireActiveItemChangeEvent(galleryInstance, activationDelay, itemLocation);
                    this.owningTool.ToolbarsManagerInControl.NotifyAccessibilityFocusChange();
                }
            }

            internal void SetGroupWithActiveItem(PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation)
            {
                if (this.groupWithActiveItem == group)
                    return;

                if (null != this.groupWithActiveItem)
                    this.groupWithActiveItem.SetActiveItem((GalleryToolItem)null, galleryInstance, itemLocation);

                this.groupWithActiveItem = group;

                if (null != this.groupWithActiveItem)
                    this.IsFilterBarActive = false;
            }

            internal void VerifyGroupsInSelectedFilter()
            {
                if (null == this.groups || this.groupsVersionForSelectedFilter == this.groups.Version)
                    return;

                this.groupsVersionForSelectedFilter = this.groups.Version;

                if (null != this.selectedGroupFilter)
                {
                    foreach (GalleryToolItemGroup group in this.groups)
                        group.SetIsFilteredInInternal(false);

                    this.SelectedGroupFilter.SetIsSelectedInternal(true);
                    return;
                }

                foreach (GalleryToolItemGroup group in this.groups)
                    group.SetIsFilteredInInternal(true);
            }

            private void FireActiveItemChangeEvent(PopupGalleryTool galleryInstance, int activationDelay, GalleryArea itemLocation)
            {
                this.lastActivatedItem = this.activeItem;

                if (activationDelay == 0)
                {
                    this.FireActiveItemChangeEvent();
                    return;
                }

                if (null != this.activationTimer)
                    this.activationTimer.Stop();

                this.ActivationTimer.Interval = activationDelay;
                this.ActivationTimer.Start();
            }

            private void FireActiveItemChangeEvent()
            {
                // The item was changed again before the delay elapsed.
                if (this.lastActivatedItem != this.activeItem)
                    return;

                this.initialItemActivationFired = true;

                GalleryToolItemGroup group = this.groupWithActiveItem;
                if (group == this.defaultGroup)
                    group = null;

                this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.GalleryToolActiveItemChange, new GalleryToolItemEventArgs(this.galleryInstanceWithActiveItem, group, this.activeItem, this.activeItemLocation));
            }

            private static void GetMaxCellSize(GalleryToolItem item, GalleryToolItemGroup group, bool showText, ref Size maxSize)
            {
                Size cellSize = item.CalculateCellSizeRequired(group, showText);
                maxSize.Height = Math.Max(maxSize.Height, cellSize.Height);
                maxSize.Width = Math.Max(maxSize.Width, cellSize.Width);
            }

            private void ResetCache()
            {
                this.cachedItemSizeInDropDown = Size.Empty;
                this.cachedItemSizeInPreview = Size.Empty;
            }

            private void SetSelectedFilterByKey(string key, bool throwError)
            {
                if (null == key)
                {
                    this.SelectedGroupFilter = null;
                    return;
                }

                foreach (GalleryToolItemGroupFilter filter in this.GroupFilters)
                {
                    if (filter.Key == key)
                    {
                        this.SelectedGroupFilter = filter;
                        return;
                    }
                }

                if (throwError)
                    throw new ArgumentException(string.Format(SR.GetString("PopupGalleryTool_FilterKeyNotFound"), key), "value");
            }

            private void SetSelectedItemByKey(string key, bool throwError)
            {
                if (null == key)
                {
                    this.SelectedItem = null;
                    return;
                }

                foreach (GalleryToolItem item in this.Items)
                {
                    if (item.Key == key)
                    {
                        this.SelectedItem = item;
                        return;
                    }
                }

                if (throwError)
                    throw new ArgumentException(string.Format(SR.GetString("PopupGalleryTool_ItemKeyNotFound"), key), "value");
            }

            private void activationTimer_Tick(object sender, EventArgs e)
            {
                Timer timer = this.activationTimer;
                this.activationTimer = null;

                if (null != timer)
                {
                    timer.Stop();
                    timer.Dispose();
                    this.FireActiveItemChangeEvent();
                }
            }

            #endregion // Methods

            #region Properties

            internal GalleryToolItem ActiveItem
            {
                get { return this.activeItem; }
            }

            internal int ActivationActionDelay
            {
                get { return this.activationActionDelay; }
                set
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidActivationActionDelay"));

                    if (this.activationActionDelay != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.activationActionDelay = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.ActivationActionDelay);
                    }
                }
            }

            internal bool ShouldSerializeActivationActionDelay()
            {
                return this.ActivationActionDelay != DEFAULT_ACTIVATIONACTIONDELAY;
            }

            internal void ResetActivationActionDelay()
            {
                this.ActivationActionDelay = DEFAULT_ACTIVATIONACTIONDELAY;
            }

            internal int ActivationInitialActionDelay
            {
                get { return this.activationInitialActionDelay; }
                set
                {
                    if (value < -1)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidActivationInitialActionDelay"));

                    if (this.activationInitialActionDelay != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.activationInitialActionDelay = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.ActivationInitialActionDelay);
                    }
                }
            }

            internal bool ShouldSerializeActivationInitialActionDelay()
            {
                return this.ActivationInitialActionDelay != DEFAULT_ACTIVATIONINITIALACTIONDELAY;
            }

            internal void ResetActivationInitialActionDelay()
            {
                this.ActivationInitialActionDelay = DEFAULT_ACTIVATIONINITIALACTIONDELAY;
            }

            internal int ActivationInitialActionDelayResolved
            {
                get
                {
                    if (this.ActivationInitialActionDelay < 0)
                        return this.ActivationActionDelay;

                    return this.ActivationInitialActionDelay;
                }
            }

            internal bool AllowResizeDropDown
            {
                get { return this.allowResizeDropDown; }
                set
                {
                    if (this.allowResizeDropDown != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.allowResizeDropDown = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.AllowResizeDropDown);
                    }
                }
            }

            internal bool ShouldSerializeAllowResizeDropDown()
            {
                return !this.AllowResizeDropDown;
            }

            internal void ResetAllowResizeDropDown()
            {
                this.AllowResizeDropDown = DEFAULT_ALLOWRESIZEDROPDOWN;
            }

            internal GalleryToolItemGroup DefaultGroup
            {
                get
                {
                    // Without any groups all items are placed in a default group.
                    if (null == this.defaultGroup && this.Groups.Count == 0)
                    {
                        this.defaultGroup = new GalleryToolItemGroup(this.owningTool);

                        foreach (GalleryToolItem item in this.Items)
                            this.defaultGroup.Items.Add(item.Key);
                    }

                    return this.defaultGroup;
                }
            }

            internal AppearanceBase FilterBarAppearance
            {
                get
                {
                    if (null == this.filterBarAppearanceHolder)
                    {
                        this.filterBarAppearanceHolder = new AppearanceHolder();
                        this.filterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.filterBarAppearanceHolder, this.owningTool.ToolbarsManager);
                    return this.filterBarAppearanceHolder.Appearance;
                }
                set
                {
                    if (null == this.filterBarAppearanceHolder || !this.filterBarAppearanceHolder.HasAppearance || value != this.filterBarAppearanceHolder.Appearance)
                    {
                        if (null == this.filterBarAppearanceHolder)
                        {
                            this.filterBarAppearanceHolder = new AppearanceHolder();
                            this.filterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.filterBarAppearanceHolder, this.owningTool.ToolbarsManager);
                        this.filterBarAppearanceHolder.Appearance = value;

                        if (!this.isInitializing)
                            this.NotifyPropChange(PropertyIds.FilterBarAppearance);
                    }
                }
            }

            internal bool HasFilterBarAppearance
            {
                get { return null != this.filterBarAppearanceHolder && this.filterBarAppearanceHolder.HasAppearance; }
            }

            internal bool ShouldSerializeFilterBarAppearance()
            {
                return this.HasFilterBarAppearance && this.filterBarAppearanceHolder.ShouldSerialize();
            }

            internal void ResetFilterBarAppearance()
            {
                if (this.HasFilterBarAppearance)
                {
                    this.filterBarAppearanceHolder.Reset();
                    this.NotifyPropChange(PropertyIds.FilterBarAppearance);
                }
            }

            internal GalleryToolItemGroupFilterCollection GroupFilters
            {
                get
                {
                    if (null == this.groupFilters)
                    {
                        this.groupFilters = new GalleryToolItemGroupFilterCollection(this.owningTool);
                        this.groupFilters.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.groupFilters;
                }
            }

            internal bool ShouldSerializeGroupFilters()
            {
                return null != this.groupFilters && this.GroupFilters.ShouldSerialize();
            }

            internal void ResetGroupFilters()
            {
                this.GroupFilters.Reset();
            }

            internal Margins GroupItemAreaPadding
            {
                get
                {
                    if (null == this.groupItemAreaPadding)
                    {
                        this.groupItemAreaPadding = new Margins(0, 0, 0, 0, false);
                        this.groupItemAreaPadding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.groupItemAreaPadding;
                }
            }

            internal bool ShouldSerializeGroupItemAreaPadding()
            {
                return null != this.groupItemAreaPadding && this.groupItemAreaPadding.ShouldSerialize();
            }

            internal void ResetGroupItemAreaPadding()
            {
                if (null != this.groupItemAreaPadding)
                    this.groupItemAreaPadding.Reset();
            }

            internal GalleryToolItemGroupCollection Groups
            {
                get
                {
                    if (null == this.groups)
                    {
                        this.groups = new GalleryToolItemGroupCollection(this.owningTool);
                        this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.groups;
                }
            }

            internal bool ShouldSerializeGroups()
            {
                return null != this.groups && this.Groups.ShouldSerialize();
            }

            internal void ResetGroups()
            {
                this.Groups.Reset();
            }

            internal GalleryToolItemGroupSettings GroupSettings
            {
                get
                {
                    if (null == this.groupSettings)
                    {
                        this.groupSettings = new GalleryToolItemGroupSettings(this.owningTool);
                        this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.groupSettings;
                }
            }

            internal bool ShouldSerializeGroupSettings()
            {
                return null != this.groupSettings && this.GroupSettings.ShouldSerialize();
            }

            internal void ResetGroupSettings()
            {
                this.GroupSettings.Reset();
            }

            internal GalleryToolItemGroup GroupWithActiveItem
            {
                get { return this.groupWithActiveItem; }
            }

            internal AppearanceBase HotTrackFilterBarAppearance
            {
                get
                {
                    if (null == this.hotTrackFilterBarAppearanceHolder)
                    {
                        this.hotTrackFilterBarAppearanceHolder = new AppearanceHolder();
                        this.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackFilterBarAppearanceHolder, this.owningTool.ToolbarsManager);
                    return this.hotTrackFilterBarAppearanceHolder.Appearance;
                }
                set
                {
                    if (null == this.hotTrackFilterBarAppearanceHolder || !this.hotTrackFilterBarAppearanceHolder.HasAppearance || value != this.hotTrackFilterBarAppearanceHolder.Appearance)
                    {
                        if (null == this.hotTrackFilterBarAppearanceHolder)
                        {
                            this.hotTrackFilterBarAppearanceHolder = new AppearanceHolder();
                            this.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackFilterBarAppearanceHolder, this.owningTool.ToolbarsManager);
                        this.hotTrackFilterBarAppearanceHolder.Appearance = value;

                        if (!this.isInitializing)
                            this.NotifyPropChange(PropertyIds.HotTrackFilterBarAppearance);
                    }
                }
            }

            internal bool HasHotTrackFilterBarAppearance
            {
                get { return null != this.hotTrackFilterBarAppearanceHolder && this.hotTrackFilterBarAppearanceHolder.HasAppearance; }
            }

            internal bool ShouldSerializeHotTrackFilterBarAppearance()
            {
                return this.HasHotTrackFilterBarAppearance && this.hotTrackFilterBarAppearanceHolder.ShouldSerialize();
            }

            internal void ResetHotTrackFilterBarAppearance()
            {
                if (this.HasHotTrackFilterBarAppearance)
                {
                    this.hotTrackFilterBarAppearanceHolder.Reset();
                    this.NotifyPropChange(PropertyIds.HotTrackFilterBarAppearance);
                }
            }

            internal AppearanceBase HotTrackPreviewItemAreaAppearance
            {
                get
                {
                    if (null == this.hotTrackPreviewItemAreaAppearanceHolder)
                    {
                        this.hotTrackPreviewItemAreaAppearanceHolder = new AppearanceHolder();
                        this.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackPreviewItemAreaAppearanceHolder, this.owningTool.ToolbarsManager);
                    return this.hotTrackPreviewItemAreaAppearanceHolder.Appearance;
                }
                set
                {
                    if (null == this.hotTrackPreviewItemAreaAppearanceHolder || !this.hotTrackPreviewItemAreaAppearanceHolder.HasAppearance || value != this.hotTrackPreviewItemAreaAppearanceHolder.Appearance)
                    {
                        if (null == this.hotTrackPreviewItemAreaAppearanceHolder)
                        {
                            this.hotTrackPreviewItemAreaAppearanceHolder = new AppearanceHolder();
                            this.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackPreviewItemAreaAppearanceHolder, this.owningTool.ToolbarsManager);
                        this.hotTrackPreviewItemAreaAppearanceHolder.Appearance = value;

                        if (!this.isInitializing)
                            this.NotifyPropChange(PropertyIds.HotTrackPreviewItemAreaAppearance);
                    }
                }
            }

            internal bool HasHotTrackPreviewItemAreaAppearance
            {
                get { return null != this.hotTrackPreviewItemAreaAppearanceHolder && this.hotTrackPreviewItemAreaAppearanceHolder.HasAppearance; }
            }

            internal bool ShouldSerializeHotTrackPreviewItemAreaAppearance()
            {
                return this.HasHotTrackPreviewItemAreaAppearance && this.hotTrackPreviewItemAreaAppearanceHolder.ShouldSerialize();
            }

            internal void ResetHotTrackPreviewItemAreaAppearance()
            {
                if (this.HasHotTrackPreviewItemAreaAppearance)
                {
                    this.hotTrackPreviewItemAreaAppearanceHolder.Reset();
                    this.NotifyPropChange(PropertyIds.HotTrackPreviewItemAreaAppearance);
                }
            }

            internal bool IsFilterBarActive
            {
                get { return this.isFilterBarActive; }
                set { this.isFilterBarActive = value; }
            }

            internal Margins ItemPadding
            {
                get
                {
                    if (null == this.itemPadding)
                    {
                        this.itemPadding = new Margins(0, 0, 0, 0, false);
                        this.itemPadding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.itemPadding;
                }
            }

            internal bool ShouldSerializeItemPadding()
            {
                return null != this.itemPadding && this.itemPadding.ShouldSerialize();
            }

            internal void ResetItemPadding()
            {
                if (null != this.itemPadding)
                    this.itemPadding.Reset();
            }

            internal GalleryToolItemCollection Items
            {
                get
                {
                    if (null == this.items)
                    {
                        this.items = new GalleryToolItemCollection(this.owningTool);
                        this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.items;
                }
            }

            internal bool ShouldSerializeItems()
            {
                return null != this.items && this.items.ShouldSerialize();
            }

            internal void ResetItems()
            {
                if (null != this.items)
                    this.items.Reset();
            }

            internal GalleryToolItemSettings ItemSettings
            {
                get
                {
                    if (null == this.itemSettings)
                    {
                        this.itemSettings = new GalleryToolItemSettings(this.owningTool);
                        this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.itemSettings;
                }
            }

            internal bool ShouldSerializeItemSettings()
            {
                return null != this.itemSettings && this.itemSettings.ShouldSerialize();
            }

            internal void ResetItemSettings()
            {
                if (null != this.itemSettings)
                    this.itemSettings.Reset();
            }

            internal Size ItemSizeInDropDown
            {
                get { return this.itemSizeInDropDown; }
                set
                {
                    if (this.itemSizeInDropDown != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.itemSizeInDropDown = value;
                        this.cachedItemSizeInDropDown = Size.Empty;
                        this.owningTool.CallNotifyPropChange(PropertyIds.ItemSizeInDropDown);
                    }
                }
            }

            internal bool ShouldSerializeItemSizeInDropDown()
            {
                return this.ItemSizeInDropDown != DEFAULT_ITEMSIZEINDROPDOWN;
            }

            internal void ResetItemSizeInDropDown()
            {
                this.ItemSizeInDropDown = DEFAULT_ITEMSIZEINDROPDOWN;
            }

            internal Size ItemSizeInDropDownResolved
            {
                get
                {
                    if (this.ShouldSerializeItemSizeInDropDown())
                        return this.itemSizeInDropDown;

                    if (this.cachedItemSizeInDropDown.IsEmpty)
                    {
                        foreach (GalleryToolItemGroup group in this.GetAllGroups())
                        {
                            foreach (GalleryToolItem item in group.Items)
                                GetMaxCellSize(item, group, this.owningTool.ShowItemTextInDropDown, ref this.cachedItemSizeInDropDown);
                        }
                    }

                    return this.cachedItemSizeInDropDown;
                }
            }

            internal Size ItemSizeInPreview
            {
                get { return this.itemSizeInPreview; }
                set
                {
                    if (this.itemSizeInPreview != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.itemSizeInPreview = value;
                        this.cachedItemSizeInPreview = Size.Empty;
                        this.owningTool.CallNotifyPropChange(PropertyIds.ItemSizeInPreview);
                    }
                }
            }

            internal bool ShouldSerializeItemSizeInPreview()
            {
                return this.ItemSizeInPreview != DEFAULT_ITEMSIZEINPREVIEW;
            }

            internal void ResetItemSizeInPreview()
            {
                this.ItemSizeInPreview = DEFAULT_ITEMSIZEINPREVIEW;
            }

            internal Size ItemSizeInPreviewResolved
            {
                get
                {
                    if (this.ShouldSerializeItemSizeInPreview())
                        return this.itemSizeInPreview;

                    if (this.cachedItemSizeInPreview.IsEmpty && this.showPreviewInRibbon)
                    {
                        foreach (GalleryToolItem item in this.Items)
                            GetMaxCellSize(item, null, this.owningTool.ShowItemTextInPreview, ref this.cachedItemSizeInPreview);
                    }

                    return this.cachedItemSizeInPreview;
                }
            }

            internal ItemStyle ItemStyle
            {
                get { return this.itemStyle; }
                set
                {
                    if (this.itemStyle != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.itemStyle = value;

                        // Items cannot be selected with the button style.
                        if (this.itemStyle == Infragistics.Win.UltraWinToolbars.ItemStyle.Button)
                            this.SelectedItem = null;

                        this.owningTool.CallNotifyPropChange(PropertyIds.ItemStyle);
                    }
                }
            }

            internal bool ShouldSerializeItemStyle()
            {
                return this.ItemStyle != DEFAULT_ITEMSTYLE;
            }

            internal void ResetItemStyle()
            {
                this.ItemStyle = DEFAULT_ITEMSTYLE;
            }

            internal int MaxDropDownColumns
            {
                get { return this.maxDropDownColumns; }
                set
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidMaxDropDownColumns"));

                    if (this.maxDropDownColumns != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (value != 0)
                        {
                            if (this.minDropDownColumns > value)
                                this.MinDropDownColumns = value;

                            if (this.preferredDropDownColumns > value)
                                this.PreferredDropDownColumns = value;
                        }

                        this.maxDropDownColumns = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.MaxDropDownColumns);
                    }
                }
            }

            internal bool ShouldSerializeMaxDropDownColumns()
            {
                return this.MaxDropDownColumns != DEFAULT_MAXDROPDOWNCOLUMNS;
            }

            internal void ResetMaxDropDownColumns()
            {
                this.MaxDropDownColumns = DEFAULT_MAXDROPDOWNCOLUMNS;
            }

            internal int MaxPreviewColumns
            {
                get { return this.maxPreviewColumns; }
                set
                {
                    if (value < 1)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidMaxPreviewColumnsMustBePositive"));

                    if (value > DEFAULT_MAXPREVIEWCOLUMNS)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidMaxPreviewColumnsMustBeUnder256"));

                    if (this.maxPreviewColumns != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (this.minPreviewColumns > value)
                            this.MinPreviewColumns = value;

                        this.maxPreviewColumns = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.MaxPreviewColumns);
                    }
                }
            }

            internal bool ShouldSerializeMaxPreviewColumns()
            {
                return this.MaxPreviewColumns != DEFAULT_MAXPREVIEWCOLUMNS;
            }

            internal void ResetMaxPreviewColumns()
            {
                this.MaxPreviewColumns = DEFAULT_MAXPREVIEWCOLUMNS;
            }

            internal int MinDropDownColumns
            {
                get { return this.minDropDownColumns; }
                set
                {
                    if (value < 1)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidMinDropDownColumns"));

                    if (this.minDropDownColumns != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (this.maxDropDownColumns != 0 && this.maxDropDownColumns < value)
                            this.MaxDropDownColumns = value;

                        if (this.preferredDropDownColumns < value)
                            this.PreferredDropDownColumns = value;

                        this.minDropDownColumns = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.MinDropDownColumns);
                    }
                }
            }

            internal bool ShouldSerializeMinDropDownColumns()
            {
                return this.MinDropDownColumns != DEFAULT_MINDROPDOWNCOLUMNS;
            }

            internal void ResetMinDropDownColumns()
            {
                this.MinDropDownColumns = DEFAULT_MINDROPDOWNCOLUMNS;
            }

            internal int MinPreviewColumns
            {
                get { return this.minPreviewColumns; }
                set
                {
                    if (value < 1)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidMinPreviewColumns"));

                    if (this.minPreviewColumns != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (this.maxPreviewColumns < value)
                            this.MaxPreviewColumns = value;

                        this.minPreviewColumns = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.MinPreviewColumns);
                    }
                }
            }

            internal bool ShouldSerializeMinPreviewColumns()
            {
                return this.MinPreviewColumns != DEFAULT_MINPREVIEWCOLUMNS;
            }

            internal void ResetMinPreviewColumns()
            {
                this.MinPreviewColumns = DEFAULT_MINPREVIEWCOLUMNS;
            }

            internal int PreferredDropDownColumns
            {
                get { return this.preferredDropDownColumns; }
                set
                {
                    if (this.preferredDropDownColumns != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (value < this.minDropDownColumns || this.maxDropDownColumns != 0 && value > this.maxDropDownColumns)
                        {
                            // Only report the invalid value once the manager has been initialized.
                            UltraToolbarsManager mgr = this.owningTool.ToolbarsManager;
                            if (null != mgr && mgr.Initialized)
                                throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidPreferredDropDownColumns"));

                            return;
                        }

                        this.preferredDropDownColumns = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.PreferredDropDownColumns);
                    }
                }
            }

            internal bool ShouldSerializePreferredDropDownColumns()
            {
                return this.PreferredDropDownColumns != DEFAULT_PREFERREDDROPDOWNCOLUMNS;
            }

            internal void ResetPreferredDropDownColumns()
            {
                if (this.preferredDropDownColumns != DEFAULT_PREFERREDDROPDOWNCOLUMNS)
                {
                    this.owningTool.VerifyCanBeModified();
                    this.preferredDropDownColumns = DEFAULT_PREFERREDDROPDOWNCOLUMNS;
                    this.owningTool.CallNotifyPropChange(PropertyIds.PreferredDropDownColumns);
                }
            }

            internal AppearanceBase PreviewItemAreaAppearance
            {
                get
                {
                    if (null == this.previewItemAreaAppearanceHolder)
                    {
                        this.previewItemAreaAppearanceHolder = new AppearanceHolder();
                        this.previewItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.previewItemAreaAppearanceHolder, this.owningTool.ToolbarsManager);
                    return this.previewItemAreaAppearanceHolder.Appearance;
                }
                set
                {
                    if (null == this.previewItemAreaAppearanceHolder || !this.previewItemAreaAppearanceHolder.HasAppearance || value != this.previewItemAreaAppearanceHolder.Appearance)
                    {
                        if (null == this.previewItemAreaAppearanceHolder)
                        {
                            this.previewItemAreaAppearanceHolder = new AppearanceHolder();
                            this.previewItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.previewItemAreaAppearanceHolder, this.owningTool.ToolbarsManager);
                        this.previewItemAreaAppearanceHolder.Appearance = value;

                        if (!this.isInitializing)
                            this.NotifyPropChange(PropertyIds.PreviewItemAreaAppearance);
                    }
                }
            }

            internal bool HasPreviewItemAreaAppearance
            {
                get { return null != this.previewItemAreaAppearanceHolder && this.previewItemAreaAppearanceHolder.HasAppearance; }
            }

            internal bool ShouldSerializePreviewItemAreaAppearance()
            {
                return this.HasPreviewItemAreaAppearance && this.previewItemAreaAppearanceHolder.ShouldSerialize();
            }

            internal void ResetPreviewItemAreaAppearance()
            {
                if (this.HasPreviewItemAreaAppearance)
                {
                    this.previewItemAreaAppearanceHolder.Reset();
                    this.NotifyPropChange(PropertyIds.PreviewItemAreaAppearance);
                }
            }

            internal GalleryToolItemGroupFilter SelectedGroupFilter
            {
                get
                {
                    this.VerifyGroupsInSelectedFilter();
                    return this.selectedGroupFilter;
                }
                set
                {
                    if (this.selectedGroupFilter == value)
                        return;

                    if (null != value && !this.GroupFilters.Contains(value))
                        throw new ArgumentException(SR.GetString("NewSelectedGroupFilterNotInCollection"), "value");

                    if (null == value && this.GroupFilters.Count > 0)
                        throw new ArgumentException(SR.GetString("SelectedGroupFilterMustBeNonNull"), "value");

                    this.owningTool.VerifyCanBeModified();

                    if (null != this.selectedGroupFilter)
                    {
                        this.selectedGroupFilter.SetIsSelectedInternal(false);
                    }
                    else
                    {
                        foreach (GalleryToolItemGroup group in this.Groups)
                            group.SetIsFilteredInInternal(false);
                    }

                    this.selectedGroupFilter = value;
                    this.selectedGroupFilterKey = null == value ? null : value.Key;

                    if (null != this.selectedGroupFilter)
                    {
                        this.selectedGroupFilter.SetIsSelectedInternal(true);
                    }
                    else
                    {
                        foreach (GalleryToolItemGroup group in this.Groups)
                            group.SetIsFilteredInInternal(true);
                    }

                    this.owningTool.RefreshOpenDropDowns();
                    this.owningTool.CallNotifyPropChange(PropertyIds.SelectedGroupFilter);
                }
            }

            public string SelectedGroupFilterKey
            {
                get { return this.selectedGroupFilterKey; }
                set
                {
                    if (this.selectedGroupFilterKey != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        // Before the manager is initialized the key is only stored and resolved later.
                        if (null != this.owningTool.ToolbarsManager && this.owningTool.ToolbarsManager.Initialized)
                        {
                            this.SetSelectedFilterByKey(value, true);
                            return;
                        }

                        this.selectedGroupFilterKey = value;
                    }
                }
            }

            internal bool ShouldSerializeSelectedGroupFilter()
            {
                return this.GroupFilters.Count > 0 && this.SelectedGroupFilter != this.GroupFilters[0];
            }

            internal void ResetSelectedGroupFilter()
            {
                if (this.GroupFilters.Count > 0)
                {
                    this.SelectedGroupFilter = this.GroupFilters[0];
                    return;
                }

                this.SelectedGroupFilter = null;
            }

            internal GalleryToolItem SelectedItem
            {
                get { return this.selectedItem; }
                set
                {
                    if (this.selectedItem == value)
                        return;

                    if (null != value && !this.Items.Contains(value))
                        throw new ArgumentException(SR.GetString("NewSelectedItemNotInCollection"), "value");

                    if (null != value && this.ItemStyle == Infragistics.Win.UltraWinToolbars.ItemStyle.Button)
                        throw new InvalidOperationException(SR.GetString("NoSelectedItemWhenItemStyleIsButton"));

                    this.owningTool.VerifyCanBeModified();

                    if (null != this.selectedItem)
                        this.selectedItem.SetIsSelectedInternal(false);

                    this.selectedItem = value;
                    this.selectedItemKey = null == value ? null : value.Key;

                    if (null != this.selectedItem)
                        this.selectedItem.SetIsSelectedInternal(true);

                    this.owningTool.CallNotifyPropChange(PropertyIds.SelectedItem);
                }
            }

            public string SelectedItemKey
            {
                get { return this.selectedItemKey; }
                set
                {
                    if (this.selectedItemKey != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        // Before the manager is initialized the key is only stored and resolved later.
                        if (null != this.owningTool.ToolbarsManager && this.owningTool.ToolbarsManager.Initialized)
                        {
                            this.SetSelectedItemByKey(value, true);
                            return;
                        }

                        this.selectedItemKey = value;
                    }
                }
            }

            internal bool ShouldSerializeSelectedItem()
            {
                return null != this.SelectedItem;
            }

            internal void ResetSelectedItem()
            {
                this.SelectedItem = null;
            }

            internal bool ShowFilterBar
            {
                get { return this.showFilterBar; }
                set
                {
                    if (this.showFilterBar != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.showFilterBar = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.ShowFilterBar);
                    }
                }
            }

            internal bool ShouldSerializeShowFilterBar()
            {
                return !this.ShowFilterBar;
            }

            internal void ResetShowFilterBar()
            {
                this.ShowFilterBar = DEFAULT_SHOWFILTERBAR;
            }

            internal ShowGalleryItemText ShowItemText
            {
                get { return this.showItemText; }
                set
                {
                    if (this.showItemText != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.showItemText = value;
                        this.ResetCache();
                        this.owningTool.CallNotifyPropChange(PropertyIds.ShowItemText);
                    }
                }
            }

            internal bool ShouldSerializeShowItemText()
            {
                return this.ShowItemText != DEFAULT_SHOWITEMTEXT;
            }

            internal void ResetShowItemText()
            {
                this.ShowItemText = DEFAULT_SHOWITEMTEXT;
            }

            internal bool ShowPreviewInRibbon
            {
                get { return this.showPreviewInRibbon; }
                set
                {
                    if (this.showPreviewInRibbon != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.showPreviewInRibbon = value;
                        this.cachedItemSizeInPreview = Size.Empty;
                        this.owningTool.CallNotifyPropChange(PropertyIds.ShowPreviewInRibbon);

                        // Release the preview information of all instances when the preview is hidden.
                        if (!this.showPreviewInRibbon)
                        {
                            foreach (PopupGalleryTool tool in this.owningTool.SharedProps.ToolInstances)
                            {
                                if (null != tool.previewInfo)
                                {
                                    tool.previewInfo.Dispose();
                                    tool.previewInfo = null;
                                }
                            }
                        }
                    }
                }
            }

            internal bool ShouldSerializeShowPreviewInRibbon()
            {
                return !this.ShowPreviewInRibbon;
            }

            internal void ResetShowPreviewInRibbon()
            {
                this.ShowPreviewInRibbon = DEFAULT_SHOWPREVIEWINRIBBON;
            }

            internal bool UseLargeImagesInItems
            {
                get { return this.useLargeImagesInItems; }
                set
                {
                    if (this.useLargeImagesInItems != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.useLargeImagesInItems = value;
                        this.ResetCache();
                        this.owningTool.CallNotifyPropChange(PropertyIds.UseLargeImagesInItems);
                    }
                }
            }

            internal bool ShouldSerializeUseLargeImagesInItems()
            {
                return !this.UseLargeImagesInItems;
            }

            internal void ResetUseLargeImagesInItems()
            {
                this.UseLargeImagesInItems = DEFAULT_USELARGEIMAGESINITEMS;
            }

            private Timer ActivationTimer
            {
                get
                {
                    if (null == this.activationTimer)
                    {
                        this.activationTimer = Infragistics.Win.Utilities.CreateTimer();
                        this.activationTimer.Tick += new EventHandler(this.activationTimer_Tick);
                    }

                    return this.activationTimer;
                }
            }

            #endregion // Properties
        }

        #endregion // GalleryToolExtraSharedProps class

        #region ItemReferenceConverter class

        /// <summary>
        /// TypeConverter support for converting one item reference into a type that is displayable in the propertygrid
        /// </summary>
        public class ItemReferenceConverter : System.ComponentModel.TypeConverter
        {
            /// <summary>
            /// literal description of the none option
            /// </summary>
            private static readonly string none = Infragistics.Shared.SR.GetString("PopupGalleryTool_ItemReferenceConverter_None");

            /// <summary>
            /// Constructor
            /// </summary>
            public ItemReferenceConverter()
            {
            }
        
            /// <summary>
            /// Checks if this converter can convert to the requested type
            /// </summary>
            /// <param name="context">The context to use for the conversion.</param>
            /// <param name="sourceType">Type to use as source</param>
            /// <returns> True if it is a type we can convert from else false</returns>
            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) 
            {
                // We will only convert from a string type
                if (sourceType == typeof(string) && context != null)
                {
                    return true;
                }

                return base.CanConvertFrom(context, sourceType);
            }


            /// <summary>
            /// Convert an object to another type.
            /// </summary>
            /// <param name="context">The context to use for the conversion.</param>
            /// <param name="culture">Culture info to use for the conversion</param>
            /// <param name="value">Value to convert</param>
            /// <returns>Result of the conversion or an exception if the convert failed</returns>
            public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                // We expect a string type.
                if (!(value is string))
                {
                    // Call the base class to convert.
                    return base.ConvertFrom(context, culture, value);
                }  
                string strValue = ((string)value).Trim();

                // Check for the "none" entry.
                if (strValue.Equals(none))
                    return null;

                // When designing instances, context.Instance may not be the root tool.
                // We need to get the root tool off of what's passed in. 
                // 
                PopupGalleryTool tool = null != context ? context.Instance as PopupGalleryTool : null;
                if (null != tool)
                {
                    // Use the root tool since that's the one that we are storing the items on.
                    //
                    tool = tool.SharedProps.RootTool as PopupGalleryTool;

                    if (null != tool)
                    {
                        foreach (GalleryToolItem item in tool.Items)
                        {
                            if (item.Key == strValue)
                                return item;
                        }
                    }               
                }

                return null;
            }

            /// <summary>
            /// Converts an object to a type.
            /// </summary>
            /// <param name="context">The context to use for the conversion.</param>
            /// <param name="culture">The culture to use for the conversion.</param>
            /// <param name="value">The value to convert.</param>
            /// <param name="destinationType">The data type to convert to.</param>
            /// <returns>The converted value.</returns>
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,  System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                // null type is not a valid parameter
                if (destinationType == null)
                    throw new System.ArgumentNullException("destinationType");

                // If we do not have the correct type then call the base.
                if (destinationType != typeof(string))
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
                GalleryToolItem item = value as GalleryToolItem;
                
                // A null item can occur since the StandardValueCollection has a null value in it to 
                // allow for no selected item.
                if (null == item)
                {
                    return none;
                }

                // We only have a string type so do the desired conversion here.
                return item.Key;

            }
      
            /// <summary>
            /// Returns a collection of standard values for the data type this converter is designed for when provided with a format context.
            /// </summary>
            /// <param name="context">The context based on this converter.</param>
            /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection" /> that holds a standard set of valid values, or null if this object does not support a standard set of values.</returns>
            public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
            {
                List<GalleryToolItem> itemList = new List<GalleryToolItem>();
                
                if (null != context)
                {
                    PopupGalleryTool tool = context.Instance as PopupGalleryTool;
                    if ( null != tool )
                    {
                        foreach (GalleryToolItem item in tool.Items)
                            itemList.Add(item);
				    }

				    // Sort by the converted string values
				    //
                    itemList.Sort(new ItemComparer(this));
                }

                itemList.Insert(0, null);
                return new StandardValuesCollection(itemList);
            }

            /// <summary>
            /// Returns if this object supports a standard set of values that can be picked from a list using the specified context.
            /// </summary>
            /// <param name="context">The context based on this converter.</param>
            /// <returns>true because this SupportsStandardValues</returns>
            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
            {
                return true;
            }
          
            /// <summary>
            /// Returns whether the collection of standard values returned from GetStandardValues is an exclusive list using the specified context.
            /// </summary>
            /// <param name="context">The context based on this converter.</param>
            /// <returns>True</returns>
            public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
            {
                // return true so that the only valid values are the standard values
                return true;
            }

            /// <summary>
            /// Internal class to sort items in the drop-down for designer support
            /// </summary>
            private class ItemComparer : IComparer<GalleryToolItem>
            {
                /// <summary>
                /// converter pointer
                /// </summary>
                private ItemReferenceConverter converter;

                /// <summary>
                /// ItemComparer constructor
                /// </summary>
                /// <param name="converter">converter instance</param>
                public ItemComparer(ItemReferenceConverter converter) { this.converter = converter; }

                /// <summary>
                /// Compares two items
                /// </summary>
                /// <param name="item1">first item</param>
                /// <param name="item2">second item</param>
                /// <returns>Comparison result</returns>
                public int Compare(GalleryToolItem item1, GalleryToolItem item2)
                {
                    string s1 = this.converter.ConvertToString(item1);
                    string s2 = this.converter.ConvertToString(item2);
                    return String.Compare(s1, s2, false, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        #endregion // ItemReferenceConverter class

        #region GroupFilterReferenceConverter class

        /// <summary>
        /// TypeConverter support for converting a group filter reference into a type that is displayable in the propertygrid
        /// </summary>
        public class GroupFilterReferenceConverter : System.ComponentModel.TypeConverter
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public GroupFilterReferenceConverter()
            {
            }
        
            /// <summary>
            /// Checks if this converter can convert to the requested type
            /// </summary>
            /// <param name="context">The context to use for the conversion.</param>
            /// <param name="sourceType">Type to use as source</param>
            /// <returns> True if it is a type we can convert from else false</returns>
            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) 
            {
                // We will only convert from a string type
                if (sourceType == typeof(string) && context != null)
                {
                    return true;
                }

                return base.CanConvertFrom(context, sourceType);
            }


            /// <summary>
            /// Convert an object to another type.
            /// </summary>
            /// <param name="context">The context to use for the conversion.</param>
            /// <param name="culture">Culture info to use for the conversion</param>
            /// <param name="value">Value to convert</param>
            /// <returns>Result of the conversion or an exception if the convert failed</returns>
            public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                // We expect a string type.
                if (!(value is string))
                {
                    // Call the base class to convert.
                    return base.ConvertFrom(context, culture, value);
                }  
                string strValue = ((string)value).Trim();


                // When designing instances, context.Instance may not be the root tool.
                // We need to get the root tool off of what's passed in. 
                // 
                PopupGalleryTool tool = null != context ? context.Instance as PopupGalleryTool : null;
                if (null != tool)
                {
                    // Use the root tool since that's the one that we are storing the filters on.
                    //
                    tool = tool.SharedProps.RootTool as PopupGalleryTool;
				    
                    if (null != tool)
				    {
					    foreach (GalleryToolItemGroupFilter filter in tool.GroupFilters)
					    {
						    if (filter.Key == strValue)
							    return filter;
					    }
				    }
                }

                return null;
            }

            /// <summary>
            /// Converts an object to a type.
            /// </summary>
            /// <param name="context">The context to use for the conversion.</param>
            /// <param name="culture">The culture to use for the conversion.</param>
            /// <param name="value">The value to convert.</param>
            /// <param name="destinationType">The data type to convert to.</param>
            /// <returns>The converted value.</returns>
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,  System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                // null type is not a valid parameter
                if (destinationType == null)
                    throw new System.ArgumentNullException("destinationType");

                // If we do not have the correct type then call the base.
                if (destinationType != typeof(string))
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
                GalleryToolItemGroupFilter item = value as GalleryToolItemGroupFilter;
                
                // A null item can occur since the StandardValueCollection can have a null value in it to 
                // allow for no Filter.
                if (null == item)
                {
                    PopupGalleryTool tool = context.Instance as PopupGalleryTool;

                    // the serializer will call this method even if the value is not the reset 
                    // value. The if statement will prevent an exception from being returned
                    // in that case.
                    if (null != tool && tool.GroupFilters.Count > 0)
                        throw new ArgumentException("The value cannot be null");

                    return string.Empty;
                }

                // We only have a string type so do the desired conversion here.
                return item.Key;

            }
      
     
            /// <summary>
            /// Returns a collection of standard values for the data type this converter is designed for when provided with a format context.
            /// </summary>
            /// <param name="context">The context based on this converter.</param>
            /// <returns>A <see cref="System.ComponentModel.TypeConverter.StandardValuesCollection" /> that holds a standard set of valid values, or null if this object does not support a standard set of values.</returns>
            public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
            {
                if (null != context)
                {
                    List<GalleryToolItemGroupFilter> list = new List<GalleryToolItemGroupFilter>();

                    PopupGalleryTool tool = context.Instance as PopupGalleryTool;
                    if ( null != tool )
                    {
                        foreach (GalleryToolItemGroupFilter filter in tool.GroupFilters)
                            list.Add(filter);
                    }

				    // Sort the filters so they are alphabetical.
				    //
				    list.Sort(new GroupFilterComparer(this));

                    return new StandardValuesCollection(list);
                }

                return base.GetStandardValues(context);
            }

            /// <summary>
            /// Returns if this object supports a standard set of values that can be picked from a list using the specified context.
            /// </summary>
            /// <param name="context">The context based on this converter.</param>
            /// <returns>true because this SupportsStandardValues</returns>
            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
            {
                return true;
            }
          
            /// <summary>
            /// Returns whether the collection of standard values returned from GetStandardValues is an exclusive list using the specified context.
            /// </summary>
            /// <param name="context">The context based on this converter.</param>
            /// <returns>True</returns>
            public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
            {
                // return true so that the only valid values are the standard values
                return true;
            }

		    #region GroupFilterComparer
		    private class GroupFilterComparer : IComparer<GalleryToolItemGroupFilter>
		    {
			    private GroupFilterReferenceConverter converter;

			    public GroupFilterComparer(GroupFilterReferenceConverter converter)
			    {
				    this.converter = converter;
			    }

			    public int Compare(GalleryToolItemGroupFilter item1, GalleryToolItemGroupFilter item2)
			    {
				    string s1 = this.converter.ConvertToString(item1);
				    string s2 = this.converter.ConvertToString(item2);
				    return String.Compare(s1, s2, false, System.Globalization.CultureInfo.InvariantCulture);
			    }
		    } 
		    #endregion //GroupFilterComparer
	    }
        #endregion // GroupFilterReferenceConverter class

        #region GalleryPreviewAccessibleObject

        internal class GalleryPreviewAccessibleObject : ToolBase.ToolAccessibleObject
        {
            private PopupGalleryTool galleryInstance;

            public GalleryPreviewAccessibleObject(PopupGalleryTool galleryInstance)
                : base(galleryInstance)
            {
                this.galleryInstance = galleryInstance;
            }

            public override AccessibleObject GetChild(int index)
            {
                if (index < 0)
                    return null;

                // First children are the preview options.
                if (index < this.galleryInstance.PreviewInfo.Items.Count)
                {
                    GalleryToolItem item = this.galleryInstance.PreviewInfo.Items[index];
                    return GetAccessibleObjectForItem(item);
                }

                index -= this.galleryInstance.Items.Count;

                // The remaining children have no accessible objects.
                if (index >= 3)
                    return null;

                return null;
            }

            public override int GetChildCount()
            {
                int childCount = 0;

                // Combine the number of the items of all visible groups and the three
                // additional children.
                foreach (GalleryToolItemGroup group in this.galleryInstance.GetAllVisibleGroups())
                    childCount += group.Items.Count;

                return childCount + 3;
            }

            public override AccessibleObject GetFocused()
            {
                if (this.galleryInstance.ActiveItem != null)
                {
                    return GetAccessibleObjectForItem(this.galleryInstance.ActiveItem);
                }

                return null;
            }

            public override AccessibleObject GetSelected()
            {
                return GetFocused();
            }

            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.List;
                }
            }

            private AccessibleObject GetAccessibleObjectForItem(GalleryToolItem item)
            {
                if (item == null)
                    return null;

                // The item's object does not depend on the Group.
                return item.AccessibleObjects.GetAccessibleObject(this.galleryInstance,
                    null, GalleryArea.Preview);
            }
        } 

        #endregion // GalleryPreviewAccessibleObject

        #region DropDownFilterBarAccessibleObject

        internal class DropDownFilterBarAccessibleObject : AccessibleObjectWrapper
        {
            private PopupGalleryTool galleryInstance;

            public DropDownFilterBarAccessibleObject(PopupGalleryTool galleryInstance)
            {
                this.galleryInstance = galleryInstance;
            }

            public override Rectangle Bounds
            {
                get
                {
                    if (this.galleryInstance.FilterBarUIElement == null ||
                        this.galleryInstance.FilterBarUIElement.Control == null)
                        return Rectangle.Empty;

                    return this.galleryInstance.FilterBarUIElement.Control.RectangleToScreen(this.galleryInstance.FilterBarUIElement.Rect);
                }
            }

            protected override bool CanPerformDefaultAction
            {
                get
                {
                    return this.galleryInstance.IsOpen && this.galleryInstance.FilterBarUIElement != null;
                }
            }

            public override string DefaultAction
            {
                get
                {
                    if (this.galleryInstance.FilterListDropedDown)
                        return Infragistics.Shared.SR.GetString("GalleryFilterListClosedDefaultAction");
                    else
                        return Infragistics.Shared.SR.GetString("GalleryFilterListOpenedDefaultAction");
                }
            }

            public override string Description
            {
                get
                {
                    GalleryToolItemGroupFilter result = this.galleryInstance.SelectedGroupFilter;
                    string desc = result.AccessibleDescription;

                    if (desc != null && desc.Length > 0)
                        return desc;

                    return result.Text;
                }
            }

            public override void DoDefaultAction()
            {
                if (!this.galleryInstance.IsOpen ||
                    this.galleryInstance.FilterBarUIElement == null)
                    return;

                this.galleryInstance.ShowFilterListPopup(
                    this.galleryInstance.FilterBarUIElement.Control,
                    this.galleryInstance.FilterBarUIElement.Rect, true);
            }

            public override AccessibleObject GetChild(int index)
            {
                return null;
            }

            public override int GetChildCount()
            {
                return 0;
            }

            public override AccessibleObject GetFocused()
            {
                if ((this.State & AccessibleStates.Focused) != 0)
                    return this.AccessibleObject;

                return null;
            }

            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager mgr = this.galleryInstance.ToolbarsManagerInControl;
                return mgr == null ? null : mgr.DockWithinContainer;
            }

            public override AccessibleObject GetSelected()
            {
                return GetFocused();
            }

            public override string Name
            {
                get
                {
                    string result = base.Name;

                    if (result != null && result.Length > 0)
                        return result;

                    GalleryToolItemGroupFilter groupFilter = this.galleryInstance.SelectedGroupFilter;

                    result = groupFilter.AccessibleName;

                    if (result != null && result.Length > 0)
                        return result;

                    return groupFilter.Text;
                }
                set
                {
                    base.Name = value;
                }
            }

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                if (!this.galleryInstance.IsOpen)
                    return null;

                switch ( navdir )
                {
                    case AccessibleNavigation.Down: // Fallthrough
                    case AccessibleNavigation.Next:
                        object obNavItem = this.galleryInstance.TryNavigate(new GalleryToolItem.ItemLocationInfo(null, this.galleryInstance, null, GalleryArea.DropDown), NavigationAction.Down, false);

                        // No more navigable options in gallery so stay where we are.
                        if (obNavItem == null)
                            return base.AccessibleObject;

                        if (obNavItem is GalleryToolItemGroupFilter)
                            return this.galleryInstance.FilterBarAccessibleObject;

                        GalleryToolItem.ItemLocationInfo navItem = obNavItem as GalleryToolItem.ItemLocationInfo;

                        if (navItem != null)
                            return navItem.Item.AccessibleObjects.GetAccessibleObject(navItem.GalleryInstance, navItem.Group, navItem.ItemLocation);

                        return null;
                    
                    case AccessibleNavigation.Up: // Navigation to previous item.
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Previous: // Stay at same position, since already at beginning of filter list.
                        return base.AccessibleObject;

                    // Child navigation
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        return null;

                    default:
                        return null;
                }
            }

            public override AccessibleObject Parent
            {
                // Parent of Filter bar is always the Dropdown item area
                get
                {
                    return this.galleryInstance.GetAccessibleObject(GalleryArea.DropDown);
                }
            }

            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.MenuItem;
                }
            }

            public override void Select(AccessibleSelection flags)
            {
                if (!this.galleryInstance.IsOpen)
                    return;

                if ((flags & (AccessibleSelection.TakeFocus |
                         AccessibleSelection.TakeSelection |
                         AccessibleSelection.ExtendSelection |
                         AccessibleSelection.AddSelection))
                         != 0)
                {
                    // Close submenus when the filter bar is activated.
                    galleryInstance.MenuAgent.CloseOpenSubmenuTools(null, false);

                    this.galleryInstance.IsFilterBarActive = true;
                }
                else if ((flags & AccessibleSelection.RemoveSelection) != 0)
                {
                    this.galleryInstance.ClearActiveItem(false, GalleryArea.DropDown);
                }
            }

            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates result = AccessibleStates.None;
                    result |= AccessibleStates.Focusable;
                    result |= AccessibleStates.HasPopup;

                    if (this.galleryInstance.FilterListDropedDown)
                        result |= AccessibleStates.Pressed;

                    if (this.galleryInstance.IsFilterBarActive)
                        result |= AccessibleStates.Focused;

                    return result;
                }
            }
        } 

        #endregion // DropDownFilterBarAccessibleObject

        #region GalleryPreviewToolSizeInfo class

        /// <summary>
        /// This is an internal class to describe a size for the GalleryPreview tool.
        /// </summary>
        protected internal class GalleryPreviewToolSizeInfo : ToolBase.RibbonToolSizeInfo
        {

            private int previewColumns;

            internal GalleryPreviewToolSizeInfo( int previewColumns ) : base( RibbonToolSize.Large )
            {
                if( previewColumns < 1 )
                    throw new ArgumentOutOfRangeException();

                this.previewColumns = previewColumns;
            }
            /// <summary>
            /// Number of visible columns in the preview
            /// </summary>
            public int PreviewColumns
            {
                get
                {
                    return this.previewColumns;
                }
            }

            /// <summary>
            /// Overridden. Returns a boolean indicating whether this object equals some other object.
            /// </summary>
            /// <param name="obj">Some object.</param>
            /// <returns>True if this object is equal to the specified object.</returns>
            public override bool Equals(object obj)
            {
                if (object.ReferenceEquals(obj, this))
                    return true;

                GalleryPreviewToolSizeInfo other = obj as GalleryPreviewToolSizeInfo;

                return other != null && other.previewColumns == this.previewColumns;
            }

            /// <summary>
            /// Overridden. Returns hash code of this object.
            /// </summary>
            public override int GetHashCode()
            {
                return this.previewColumns;
            }
        }

        #endregion // GalleryPreviewToolSizeInfo

	}
	#endregion // PopupGalleryTool class
}
