#region Using directives

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Misc;

#endregion // Using directives

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    #region UltraLocationsDropDownListControl

    /// <summary>
    /// Control used for displaying the drop down list of a child location.
    /// </summary>
    [ToolboxItem(false)]
    [Browsable(false)]
    public class UltraLocationsDropDownListControl : UltraControlBase
    {
        #region Member Variables

        // The UltraNavigationBar control that owns this control.
        //
        private UltraNavigationBar navigationBar;

        // This is only created once and stored as a member of this instance.
        private UltraLocationsDropDownListControlUIElement mainElement;

        // The parent UltraNavigationBarLocation
        private UltraNavigationBarLocation parentLocation;

        private LocationsListScrollManager scrollManager;

        private ShadowManager shadowManager;

        #endregion //Member Variables

        #region Internal Constructor

        internal UltraLocationsDropDownListControl(UltraNavigationBar navigationBar)
        {
            if (null == navigationBar)
                throw new ArgumentNullException("navigationBar");

            this.navigationBar = navigationBar;
        }

        #endregion //Internal Constructor

        #region Base class overrides

            #region ControlUIElement

        /// <summary>
        /// Override to return the control's element.
        /// </summary>
        /// <remarks>No derivation needed.</remarks>
        protected override ControlUIElementBase ControlUIElement
        {
            // This is only created once and stored as a member of this instance
            get
            {
                if (this.mainElement == null)
                    this.mainElement = new UltraLocationsDropDownListControlUIElement(this, this.navigationBar);

                return this.mainElement;
            }
        }

            #endregion //ControlUIElement

            #region NavigationBar

        /// <summary>
        /// Returns the associated <see cref="UltraNavigationBar"/> control.
        /// </summary>
        /// <seealso cref="UltraNavigationBar"/>
        public UltraNavigationBar NavigationBar
        {
            get { return this.navigationBar; }
        }

            #endregion //NavigationBar

        #region UIElement

		/// <summary>
		/// Returns the control's UIElement.
		/// </summary>
		public new UltraLocationsDropDownListControlUIElement UIElement
		{
            get
            {
                return this.mainElement == null ?
				    this.ControlUIElement as UltraLocationsDropDownListControlUIElement : this.mainElement;
            }
		}

            #endregion //UIElement

            #region ParentLocation

        /// <summary>
        /// Returns the owning <see cref="UltraNavigationBarLocation"/>.
        /// </summary>
        /// <value>The owning <see cref="UltraNavigationBarLocation"/>.</value>
        public UltraNavigationBarLocation ParentLocation
        {
            get { return this.parentLocation; }
        }

            #endregion //ParentLocation

        #endregion // Base Class Overrides
        #region Methods

            #region SetParentLocation
            
        internal void SetParentLocation(UltraNavigationBarLocation value)
        {
            // Set the value
            this.parentLocation = value;

            this.ScrollManager.Initialize(value != null);

            // If the set value is not null
            if (this.parentLocation != null)
            {
                // Dirty all the elements
                this.UIElement.DirtyChildElements(true);
            }
        }

            #endregion //SetParentLocation

            #region IsInputKey/OnKeyDown/OnKeyPress

        protected override bool IsInputKey(Keys keyData)
        {
			bool isInputKey = this.navigationBar.KeyActionManager.IsInputKey(keyData);

			if (isInputKey)
				return true;

			return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            this.navigationBar.InternalOnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            this.navigationBar.InternalOnKeyPress(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            this.navigationBar.InternalOnKeyUp(e);
        }

        #endregion //IsInputKey/OnKeyDown/OnKeyPress

			#region OnMouseWheel

		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );

			this.OnMouseWheelHelper(e, this.Focused);
		}

		internal void OnMouseWheelHelper(MouseEventArgs e, bool focused)
		{
			// If the event says it has been handled, there is no need to do anything here
			HandledMouseEventArgs handledEventArgs = e as HandledMouseEventArgs;
			bool scrollMouseWheel = handledEventArgs != null && handledEventArgs.Handled == true || this.NeedsScrollbar == false ? false : focused;

			if ( scrollMouseWheel )
			{
				int clicks          = e.Delta / 120;

				if ( clicks == 0 )
					return;
				bool isLargeIncrement = Math.Abs(clicks) > 3;

				ScrollEventType scrollEventType =

					isLargeIncrement 
						? (clicks < 0 ? ScrollEventType.LargeIncrement : ScrollEventType.LargeDecrement)
						: (clicks < 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement);

				this.ScrollManager.Scroll( scrollEventType );
			}
		}

			#endregion // OnMouseWheel

            #region NeedsScrollbar

        internal bool NeedsScrollbar
        {
            get
            {
                UltraNavigationBarLocation parentLocation = this.ParentLocation;
                if (parentLocation == null || parentLocation.HasLocations == false)
                    return false;

                int requestedItemCount = parentLocation.MaximumDropDownItemsResolved;

                return parentLocation.Locations.VisibleCountForDropDownList > requestedItemCount;
            }
        }

            #endregion //NeedsScrollbar
   
   			#region ScrollManager
   		
			internal LocationsListScrollManager ScrollManager
   		{
   			get
   			{
   				if ( this.scrollManager == null )
   					this.scrollManager = new LocationsListScrollManager( this );

   				return this.scrollManager;
   			}
   		}

            #endregion //ScrollManager

			#region ShowShadows

		internal void ShowShadows()
		{
			// Don't do anything if the parent is not a DropDownManager.DropDownFormBase
			DropDownManager.DropDownFormBase parent = this.Parent as DropDownManager.DropDownFormBase;

			if ( parent == null )
				return;

			Rectangle boundsChanged = parent.Bounds;

			if ( this.shadowManager != null )
			{
				this.shadowManager.Hide();
				this.shadowManager.Dispose();
			}

			this.shadowManager = new ShadowManager( parent, boundsChanged, boundsChanged,
				true, true );
			this.shadowManager.Show();
		}

			#endregion //ShowShadows

            #region Dispose

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (this.shadowManager != null)
            {
                this.shadowManager.Dispose();
                this.shadowManager = null;
            }

            if (this.scrollManager != null)
            {
                this.scrollManager.Dispose();
                this.scrollManager = null;
            }
        }

            #endregion //Dispose

		#region BringIntoView

		internal bool BringIntoView( UltraNavigationBarLocation location )
		{
			UltraNavigationBarLocation parentLocation = this.ParentLocation;

			// If the location is null scrolling can't be done
			if ( parentLocation == null || location == null )
				return false;

			LocationsListScrollManager scrollManager = this.ScrollManager;

			if ( !this.NeedsScrollbar )
				return true;

			int topIndex = scrollManager.ScrollPosition;

			int visibleItems = parentLocation.MaximumDropDownItemsResolved;
			int bottomIndex  = topIndex + visibleItems - 1;

			List<UltraNavigationBarLocation> locations = parentLocation.Locations.VisibleMembers.VisibleMembersForDropDownList;

			int index = locations.IndexOf( location );

			if ( index < 0 )
				return false;

			if ( index >= topIndex && index <= bottomIndex )
				return true;

			// We need to scroll.
			int newScrollPosition = topIndex;

			if ( index < topIndex )
				newScrollPosition = index;

			if ( index > bottomIndex )
				newScrollPosition = index - ( visibleItems - 1 );

			scrollManager.Scroll(newScrollPosition);

			return true;
		}

		#endregion //BringIntoView

		#region Scroll

			#region Scroll( ref UltraNavigationBarLocation activeLocation, ScrollEventType eventType )

			internal bool Scroll( ref UltraNavigationBarLocation activeLocation, ScrollEventType eventType )
			{
				// Get the parent location. If null then there is no need to continue
				UltraNavigationBarLocation parentLocation = this.ParentLocation;
				if ( parentLocation == null )
					return false;

				// Get the current scroll position
				LocationsListScrollManager scrollManager = this.ScrollManager;

				int topIndex = scrollManager.ScrollPosition;

				// Get information about how many items can fit in the drop down area
				int visibleItems = parentLocation.MaximumDropDownItemsResolved;
				int bottomIndex  = topIndex + visibleItems - 1;

				List<UltraNavigationBarLocation> locations = parentLocation.Locations.VisibleMembers.VisibleMembersForDropDownList;

				// Get the current index. If there is no active location, just use 0
				int currentIndex = activeLocation != null
					? locations.IndexOf( activeLocation )
					: 0;

				int newIndex = currentIndex;

				switch ( eventType )
				{
					case ScrollEventType.LargeDecrement:
                    case ScrollEventType.LargeIncrement:
                        {
                            // Determine if scrolling up or down
                            //
                            bool isLargeDecrement = eventType == ScrollEventType.LargeDecrement;

                            bool isLargeIncrement = !isLargeDecrement;

                            if (isLargeIncrement && currentIndex == topIndex)
                            {
                                // Here the current location is at the top so we set the
                                // newIndex to be the bottom most visible item.
                                //
                                newIndex = topIndex + (visibleItems - 1);
                            }
                            else if (isLargeDecrement && currentIndex == bottomIndex)
                            {
                                // Here the current location is at the bottom so we set the
                                // newIndex to be the top most visible item.
                                //
                                newIndex = topIndex;
                            }
                            else
                            {
                                // Otherwise, just increment/decrement the index.
                                //
                                newIndex = isLargeDecrement ? currentIndex - visibleItems : currentIndex + visibleItems;
                            }
                        }
                        break;
					case ScrollEventType.First:
					case ScrollEventType.Last:
                        {
                            // Flag used to determine if the user is starting at the beginning of the Locations in
                            // the parent location or the end
                            //
                            bool isFirst = eventType == ScrollEventType.First;

                            // Set the current location to the first or last item in the location list depending on the 
                            // event type.
                            //
                            newIndex = isFirst ? 0 : locations.Count - 1;
                        }
                        break;
				}

				// Make sure the newIndex isn't greater then the location count (minus one) or 
				// less then 0
				newIndex = Math.Min( newIndex, locations.Count - 1 );
				newIndex = Math.Max( newIndex, 0 );

				// If the new index is different then the old index we need to scroll the control
				// to make the item visible.
				//
				if ( newIndex != currentIndex )
				{
					// Set the active location to be the current newIndex
					activeLocation = locations[newIndex];

					// Make the new active location visible within the control
					return this.BringIntoView( activeLocation );
				}

				return true;
			}

			#endregion // Scroll( ref UltraNavigationBarLocation activeLocation, ScrollEventType eventType )
		#endregion //Scroll
        #endregion //Methods
    }

    #endregion //UltraLocationsDropDownListControl
}
