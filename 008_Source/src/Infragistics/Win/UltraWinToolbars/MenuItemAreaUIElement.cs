using System;
using System.Drawing;
using Infragistics.Win.AppStyling;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement for a <see cref="ApplicationMenu"/> object.
    /// </summary>
    /// <remarks>
    /// <para class="body">A UI element represents an object on the screen, and has a rectangular shape. 
    /// The ApplicationMenuUIElement represents the <see cref="ApplicationMenu" />.</para>
    /// <para class="body">A similar UIElement exists for each UI object. For all objects there is an 
    /// associated UI element object together with a set of classes to draw and 
    /// manipulate the UI element. A UIElement is an abstraction of what a particular 
    /// user interface object looks like, can and does do so the associated object 
    /// drawing code knows how to display it, animate it, select it, and edit it. </para>
    /// <para class="body">If your application's look and feel is not satisfactory using 
    /// the existing UIElement objects, you can modify their display by creating your own
    /// UIElement class and then replacing the appropriate existing UIElement object in
    /// your UltraWebToolbarsManager for those objects you want to customize. You could
    /// implement methods of your UIElement class and overrides of methods of your EditorProvider
    /// class that would draw ButtonTools and MenuTools differently than the default UIElements.</para>
    /// </remarks>
    public abstract class MenuItemAreaUIElement : UIElement
    {
        MenuAgentBase menuAgent;

        internal MenuItemAreaUIElement( UIElement parent, MenuAgentBase menuAgent )
            : base( parent )
        {
            this.menuAgent = menuAgent;
        }

        /// <summary>
        /// Returns true so that the child elements are clipped.
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        internal void InitAppearanceInternal( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.InitAppearance( ref appearance, ref requestedProps );
        }

        internal void PositionMenuItems( MenuItemsCollection menuItems, int firstItemIndex )
        {
            Rectangle rect;
            Rectangle itemRect;
            
            Rectangle bounds = this.RectInsideBorders;

            UIElementsCollection elements = this.ChildElements;

            this.childElementsCollection = null;

            int itemY = bounds.Top;

            if ( this.MenuAgent.IncludePaddingAroundMenuItems )
                itemY += this.MenuAgent.Metrics.PaddingAroundMenuitem;

            PopupMenuScrollItemUIElement topScrollArrowElement;
            if ( firstItemIndex != 0 )
            {
                topScrollArrowElement = (PopupMenuScrollItemUIElement)UIElement.ExtractExistingElement( elements, typeof( PopupMenuScrollItemUIElement ), true );
                if ( topScrollArrowElement == null )
                {
                    topScrollArrowElement = new PopupMenuScrollItemUIElement( this, ScrollDirection.ScrollUp );
                }
                else
                    topScrollArrowElement.InitializeElement( ScrollDirection.ScrollUp );

                rect = bounds;

                if ( this.MenuAgent.IncludePaddingAroundMenuItems )
                {
                    rect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                    rect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                }

                rect.Y = itemY;
                rect.Height = 12;

                topScrollArrowElement.Rect = rect;
                this.ChildElements.Add( topScrollArrowElement );

                itemY += rect.Height;
            }

            int numItemsPlaced = 0;
            int scrollY = itemY;
            bool enoughHeight = false;
            bool foundSeparator = false;
            bool allItemsFit = true;
            List<UIElement> extraElementsToPosition = new List<UIElement>( menuItems.Count );

            if ( this.MenuAgent.HideNonRecentlyUsedItems )
            {
                for ( int i = 0; i < menuItems.Count; i++ )
                {
                    MenuItemBase menuItem = menuItems[i];
                    if ( !menuItem.RecentlyUsed )
                    {
                        foundSeparator = true;
                        break;
                    }
                }
            }

            List<MenuItemBase> resizableItems = new List<MenuItemBase>( );

            UIElement resizableMenuItemUIElement = null;

            for ( int i = firstItemIndex; i < menuItems.Count; i++ )
            {
                MenuItemBase menuItem = menuItems[i];

                if ( ( !this.MenuAgent.HideNonRecentlyUsedItems || menuItem.RecentlyUsed ) )
                {
                    if ( menuItem.AllowResize )
                        resizableItems.Add( menuItem );

                    PopupMenuSeparatorItemUIElement separatorElement = null;

                    if ( menuItem.IsFirstInGroupResolved && numItemsPlaced > 0 )
                    {
                        separatorElement = (PopupMenuSeparatorItemUIElement)UIElement.ExtractExistingElement( elements, typeof( PopupMenuSeparatorItemUIElement ), true );
                        if ( separatorElement == null )
                            separatorElement = new PopupMenuSeparatorItemUIElement( this );

                        itemRect = bounds;
                        itemRect.Y = itemY;
                        itemRect.Height = this.MenuAgent.Metrics.MenuitemSeparatorHeight;
                        itemY += itemRect.Height;

                        separatorElement.Rect = itemRect;
                    }
                    else
                        itemRect = new Rectangle( 0, 0, 0, 0 );

                    AppearanceData appData = new AppearanceData( );
                    AppearancePropFlags flags = Infragistics.Win.AppearancePropFlags.EmbeddableElementAppearance;
                    menuItem.ResolveAppearance( ref appData, ref flags, menuItem.DrawAsActive );
                    UIElement existingElement = (UIElement)UIElement.ExtractExistingElement( elements, menuItem.GetMenuUIElementType( ), true, menuItem );
                    UIElement buttonElement = menuItem.GetMenuItemUIElement( this, existingElement );

                    if ( buttonElement != null )
                    {
                        rect = bounds;
                        buttonElement.Enabled = menuItem.Enabled;

                        if ( this.MenuAgent.IncludePaddingAroundMenuItems )
                        {
                            rect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                            rect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                        }

                        if ( resizableItems.Contains( menuItem ) )
                        {
                            menuItem.CalculateMinimumMenuItemRect( ref rect, itemY, ref appData );

                            if ( null == resizableMenuItemUIElement )
                                resizableMenuItemUIElement = buttonElement;
                        }
                        else
                            menuItem.CalculateMenuItemRect( ref rect, itemY, ref appData );

                        int numItemsToLeave = foundSeparator ? this.MenuAgent.Metrics.MoreItemsChevronHeight : 0;

                        if ( rect.Bottom + numItemsToLeave <= bounds.Bottom || ( menuItem.ShowPartially && itemY + numItemsToLeave < bounds.Bottom ) )
                        {
                            buttonElement.Rect = rect;

                            if ( separatorElement != null )
                                extraElementsToPosition.Add( separatorElement );

                            extraElementsToPosition.Add( buttonElement );

                            numItemsPlaced++;

                            itemY += rect.Height;
                        }

                        if ( rect.Bottom + numItemsToLeave > bounds.Bottom )
                        {
                            allItemsFit = false;
                            break;
                        }
                    }
                }
            }

            if ( allItemsFit )
            {
                // This means all items fit. Any stretchable menu item will have its minimum height at this point. We need
                // to resize it by to fit the bounds.
                if ( resizableItems.Count > 0 )
                {
                    int neededHeight = itemY;
                    neededHeight += foundSeparator
                        ? this.MenuAgent.Metrics.MoreItemsChevronHeight + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness
                        : 0;

                    int extraHeightToAdjustBy = bounds.Bottom - neededHeight;
                    if ( this.MenuAgent.IncludePaddingAroundMenuItems )
                        extraHeightToAdjustBy -= this.MenuAgent.Metrics.PaddingAroundMenuitem;

                    Rectangle rect2 = resizableMenuItemUIElement.Rect;
                    rect2.Height += extraHeightToAdjustBy;
                    resizableMenuItemUIElement.Rect = rect2;

                    if ( !this.MenuAgent.ToolbarsManager.Customizing )
                    {
                        resizableItems[0].SetSizeInternal( rect2.Size );
                        for ( int i = 1; i < resizableItems.Count; i++ )
                            resizableItems[i].SetSizeInternal( resizableItems[i].UIElement.Rect.Size );
                    }

                    // Now adjust the positions of the elements that come after the first resizable item.
                    // 
                    bool lookingForMenuItem = false;
                    foreach ( UIElement elem in extraElementsToPosition )
                    {
                        if ( !lookingForMenuItem )
                        {
                            if ( elem == resizableMenuItemUIElement )
                                lookingForMenuItem = true;
                            continue;
                        }

                        rect2 = elem.Rect;
                        rect2.Offset( 0, extraHeightToAdjustBy );
                        elem.Rect = rect2;
                    }
                }

                foreach ( object element in extraElementsToPosition )
                    this.ChildElements.Add( (UIElement)element );
            }
            else
            {
                itemY = scrollY;

                for ( int i = 0; i < extraElementsToPosition.Count; i++ )
                {
                    UIElement uiElt = extraElementsToPosition[i];

                    int sepHeight = 0;
                    UIElement sep = null;
                    if ( uiElt is PopupMenuSeparatorItemUIElement )
                    {
                        sepHeight = uiElt.Rect.Height;
                        sep = uiElt;
                        i++;
                        uiElt = extraElementsToPosition[i];
                    }

                    int numOfItemsToLeave = foundSeparator ? this.MenuAgent.Metrics.MoreItemsChevronHeight : 0;
                    numOfItemsToLeave += 12;

                    PopupMenuItemUIElement mi = uiElt as PopupMenuItemUIElement;
                    bool showPartially = null != mi && mi.MenuItem.ShowPartially;

                    // With ShowPartially the code needs to check against what's left over in the bounds.
                    // 
                    if ( itemY + uiElt.Rect.Height + numOfItemsToLeave + sepHeight > bounds.Bottom
                        && ( !showPartially || itemY + numOfItemsToLeave + sepHeight >= bounds.Bottom ) )
                        break;

                    if ( null != sep )
                        this.ChildElements.Add( sep );

                    // Make sure the UIElement won't stretch beyond the boundaries. This can also make the partial
                    // display work correctly.
                    if ( mi != null && mi.MenuItem.ResizeWhenPartial )
                    {
                        Rectangle temp = uiElt.Rect;
                        if ( temp.Bottom + numOfItemsToLeave > bounds.Bottom )
                        {
                            temp.Height -= temp.Bottom - ( bounds.Bottom - numOfItemsToLeave );
                            uiElt.Rect = temp;
                        }
                    }

                    this.ChildElements.Add( uiElt );
                    itemY += uiElt.Rect.Height + sepHeight;
                }
            }

            if ( !allItemsFit )
            {
                // Now create and add the scroll buttons.
                // Create the scroll arrow element.
                //
                PopupMenuScrollItemUIElement bottomScrollArrowElement = (PopupMenuScrollItemUIElement)UIElement.ExtractExistingElement( elements, typeof( PopupMenuScrollItemUIElement ), true );
                if ( bottomScrollArrowElement == null )
                {
                    bottomScrollArrowElement = new PopupMenuScrollItemUIElement( this, ScrollDirection.ScrollDown );
                }
                else
                    bottomScrollArrowElement.InitializeElement( ScrollDirection.ScrollDown );

                rect = bounds;

                if ( this.MenuAgent.IncludePaddingAroundMenuItems )
                {
                    rect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                    rect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                }

                // The scroll arrow needs to hit test above the chevron else we show tooltip for underlying 
                // PopupMenuItemUIElement when user hover the mouse over the scoll arrow.
                // 
                int chevronTop = bounds.Bottom;
                  
				if ( foundSeparator )
					chevronTop -= this.MenuAgent.Metrics.MoreItemsChevronHeight + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;

				rect.Y = Math.Min( itemY, chevronTop - 12 );

				rect.Height =  chevronTop  - rect.Y ;

				bottomScrollArrowElement.Rect = rect;
                
                this.ChildElements.Add( (UIElement)bottomScrollArrowElement );
                itemY += rect.Height;
            }
            else if ( this.MenuAgent.GetScrollDirection( this ) == ScrollDirection.ScrollDown )
                this.MenuAgent.StopScroll( this );

            if ( foundSeparator )
            {
                // Add the more items chevron.
                PopupMenuChevronItemUIElement chevron = (PopupMenuChevronItemUIElement)UIElement.ExtractExistingElement( elements, typeof( PopupMenuChevronItemUIElement ), true );
                if ( chevron == null )
                    chevron = new PopupMenuChevronItemUIElement( this );

                rect = bounds;

                if ( this.MenuAgent.IncludePaddingAroundMenuItems )
                {
                    rect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                    rect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                }

                rect.Y = bounds.Bottom - this.MenuAgent.Metrics.MoreItemsChevronHeight - 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;
                rect.Height = this.MenuAgent.Metrics.MoreItemsChevronHeight + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;

                chevron.Rect = rect;
                this.ChildElements.Add( chevron );
            }
        }

        internal MenuAgentBase MenuAgent
        {
            get
            {
                return this.menuAgent;
            }
        }
    }
}
