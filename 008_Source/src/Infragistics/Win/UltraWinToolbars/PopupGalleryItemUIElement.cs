using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    #region PopupGalleryItemUIElement

    /// <summary>
    /// Inner item of <see cref="PopupGalleryGroupItemAreaUIElement"/>.
    /// </summary>
	public class PopupGalleryItemUIElement : GalleryItemUIElementBase
	{
        #region Member Variables

        private PopupGalleryGroupAreaUIElement groupAreaElement;

        #endregion //Member Variables

        #region Infrastructure

        internal PopupGalleryItemUIElement(UIElement parent, GalleryToolItem item)
			: base(parent, item)
		{
		}

        #endregion //Infrastructure

        #region Overrides

        protected override void ActivateItem()
        {
            if (!this.CanActivate)
                return;

            PopupGalleryTool tool = this.GalleryTool;
            this.Group.SetActiveItem(base.Item, tool, this.ItemLocation );
            tool.DropDownItemAreaUIElement.DirtyChildElements();
        }

        #region Base Class Overrides
    
        #region GalleryTool

        protected internal override PopupGalleryTool GalleryTool { get {
            return ((PopupGalleryGroupItemAreaUIElement)this.Parent).GalleryTool;
        }}

        #endregion //GalleryTool

        #region Group

        protected internal override GalleryToolItemGroup Group { get {
            return ((PopupGalleryGroupItemAreaUIElement)this.Parent).Group;
        }}

		#endregion // Group

        #region IgnoreMouseEvents

        // We need to ignore mouse events when the menu has a popup that forces it inactive.
        //
        protected internal override bool IgnoreMouseEvents { get { return this.GroupAreaElement.IgnoreMouseEvents; } }

        #endregion // IgnoreMouseEvents
    
        #region ItemLocation

        public override GalleryArea ItemLocation { get { return GalleryArea.DropDown; } }

        #endregion //ItemLocation

        #region LastMousePosition

        protected internal override Point LastMousePosition
        {
            get
            {
                // The parent element may not be the element we actually hit test
                // when the item is in a filter area so we should defer to the 
                // group area element.
                //
                if (null == this.GroupAreaElement)
                    return base.LastMousePosition;

                return this.GroupAreaElement.LastMousePosition;
            }
            set
            {
                if (null == this.GroupAreaElement)
                    base.LastMousePosition = value;
                else
                    this.GroupAreaElement.LastMousePosition = value;
            }
        }

        #endregion //LastMousePosition

        #region ShowText

        internal override bool ShowText { get { return this.GalleryTool.ShowItemTextInDropDown; } }

        #endregion //ShowText

        #region UIRole

        // Items shown in the drop down use the drop down role of the item.
        // 
        public override AppStyling.UIRole UIRole
        {
            get { return this.Item.DropDownUIRole; }
        }

        #endregion // UIRole

        #endregion //Base Class Overrides

        #endregion //Overrides

        #region Private Methods

        private GalleryItemUIElementBase GetRelativeItem(bool forward)
        {
            if (!this.GalleryTool.IsOpen)
                return null;

            GalleryToolItemGroup group = this.Group;

            int direction = forward ? 1 : -1;

            int nextIndex = group.Items.IndexOf(this.Item) + direction;

            GalleryToolItem newItem;
            if (0 <= nextIndex && nextIndex < group.Items.Count)
            {
                // if the next item is in the same item group, use it
                newItem = group.Items[nextIndex];
            }
            else
            {
                // otherwise find the next item group with an item
                List<GalleryToolItemGroup> groupsWithItems = this.GalleryTool.GetAllVisibleGroups();

                int nextGroup = groupsWithItems.IndexOf(group) + direction;

                while ( nextGroup >= 0 && nextGroup < groupsWithItems.Count && groupsWithItems[nextGroup].Items.Count == 0 )
                    nextGroup += direction;

                if (nextGroup < 0 || nextGroup >= groupsWithItems.Count)
                    return null;

                group = groupsWithItems[nextGroup];

                newItem = group.Items[forward
                    ? 0
                    : group.Items.Count - 1];
            }

            newItem.BringIntoView(this.GalleryTool, group, GalleryArea.DropDown);

            this.GalleryTool.DropDownItemAreaUIElement.VerifyChildElements();

            return (GalleryItemUIElementBase)newItem.GetUIElement(this.GalleryTool, group, GalleryArea.DropDown);
        }

        #endregion //Private Methods

        #region Properties

        internal PopupGalleryGroupAreaUIElement GroupAreaElement
        {
            get
            {
                if (null == this.groupAreaElement)
                    this.groupAreaElement = (PopupGalleryGroupAreaUIElement)base.GetAncestor(typeof(PopupGalleryGroupAreaUIElement));

                return this.groupAreaElement;
            }
        }

        #endregion //Properties
    }

	#endregion // PopupGalleryItemUIElement
    
    #region PopupGalleryMenuItemUIElement

    /// <summary>
	/// UI element for menu item that contain a gallery tool
	/// </summary>
	public class PopupGalleryMenuItemUIElement : PopupMenuItemUIElement
	{
        #region Constants

        // Constants for the border so that derived code could use
        // these values in draw logic
        //
        internal const Border3DSide ElementBorderSides = Border3DSide.All;
        internal const UIElementBorderStyle ElementBorderStyle = UIElementBorderStyle.None;

        #endregion //Constants

        #region Infrastructure

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="galleryToolMenuItem">Menu item for which this element was created</param>
        internal PopupGalleryMenuItemUIElement(UIElement parent, GalleryToolMenuItem galleryToolMenuItem)
            : base(parent, galleryToolMenuItem)
		{
            // we make the menu item itself its primary context
            // so that it can be the GetContext() return value
            //
            base.PrimaryContext = galleryToolMenuItem;

            // The popup gallery needs to know about the element it is living on.
            this.GalleryTool.DropDownItemAreaUIElement = this;
        }

        #endregion //Infrastructure

        #region Overridden

        #region BorderSides

        /// <summary>
        /// Returns the sides on which a border should be drawn
        /// </summary>
        public override Border3DSide BorderSides 
        { 
            get { return Border3DSide.All; }
        }


        #endregion //BorderSides
    
        #region BorderStyle

        /// <summary>
        /// Returns the style of the border drawn
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }

        #endregion //BorderStyle

        #region ClipChildren

        protected override bool ClipChildren
        {
            get { return true; }
        }

        #endregion //ClipChildren

        #region ClipSelf

        protected override bool ClipSelf
        {
            get { return false; }
        }

        #endregion //ClipSelf
    
        #region DrawBackColor

        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            drawParams.DrawBackColor(drawParams.InvalidRect);
        }

        #endregion // DrawBackColor

        #region DrawBorders
        
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
                drawParams.DrawBorders();
        }

        #endregion //DrawBorders

        #region DrawImageBackground

        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawImageBackground();
        }

        #endregion //DrawImageBackground

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance to be painted for the element
        /// </summary>
        /// <param name="appearance">Structure to receive the appearance properties</param>
        /// <param name="requestedProps">Flags specifing which appearance properties 
		/// are being requested</param>
        protected override void InitAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps
            )
        {
        }

        #endregion //InitAppearance
 
        #region OnMouseUp

        /// <summary>
        /// Notifies the element that the user has released the mouse buttons
        /// </summary>
        /// <param name="e">Event data</param>
        /// <returns>True if the event has been fully handled and no further processing is required. False if the event was not fully handled and should be passed on to any base class that depends on the messages.</returns>
        protected override bool OnMouseUp(MouseEventArgs e)
        {
            // We shouldn't close the gallery when a button within is pressed.
            //
            return true;
        }
        #endregion //OnMouseUp

        #region OnMouseLeave

        protected override void OnMouseLeave()
        {
            this.GalleryTool.ClearActiveItem(true, GalleryArea.DropDown);
            base.OnMouseLeave();
        }
        #endregion //OnMouseLeave    

        #region PositionChildElements

        /// <summary>
        /// Positions any child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            // adjust for border
            Rectangle rectOrg = this.RectInsideBorders;
            PopupGalleryFilterBarUIElement filterElement = null;
            Rectangle rectFilter = Rectangle.Empty;

            PopupGalleryTool galleryTool = this.GalleryTool;
            
            if (galleryTool.ShowFilterBarResolved)
            {
                    filterElement = (PopupGalleryFilterBarUIElement)
                        UIElement.ExtractExistingElement(oldElements, typeof(PopupGalleryFilterBarUIElement), true);

                    if (null == filterElement)
                        filterElement = new PopupGalleryFilterBarUIElement(this);

                    galleryTool.FilterBarUIElementInternal = filterElement;

                    rectFilter = rectOrg;
                    rectFilter.Height = galleryTool.FilterBarHeight;
                    
                    filterElement.Rect = rectFilter;
            }

            PopupGalleryGroupAreaUIElement groupAreaElement = (PopupGalleryGroupAreaUIElement)
                UIElement.ExtractExistingElement(oldElements, typeof(PopupGalleryGroupAreaUIElement), true);

            if (null == groupAreaElement)                
                groupAreaElement = new PopupGalleryGroupAreaUIElement(this, galleryTool, (GalleryToolMenuItem)this.MenuItem);

            Rectangle rectGroup = rectOrg;
            rectGroup.Y += rectFilter.Height;
            rectGroup.Height -= rectFilter.Height;
            groupAreaElement.Rect = rectGroup;

			// make sure the we positioned the element
			// before we indicate that it can be seen
			//
			this.ChildElements.Add(groupAreaElement);
			
			if (null != filterElement)
				this.ChildElements.Add(filterElement);
        }

        #endregion //PositionChildElements	

        #endregion //Overridden

        #region Methods

        internal void InitializeElement(GalleryToolMenuItem galleryTool, UIElement parentElement )
		{
			this.SetParent( parentElement );
			this.PrimaryContext = galleryTool;
		}

        #endregion //Methods

        #region Properties

        internal PopupGalleryTool GalleryTool
        {
            get { return this.GalleryToolMenuItem.GalleryTool; }
        }

        internal GalleryToolMenuItem GalleryToolMenuItem
		{
			get 
			{ 
				return this.PrimaryContext as GalleryToolMenuItem; 
			}
		}

        #endregion //Properties
    }

    #endregion //PopupGalleryMenuItemUIElement
}
