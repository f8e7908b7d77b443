using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Derived from <see cref="NavigationBarUIElementBase"/> and is responsible for displaying a list of
	/// <see cref="UltraNavigationBarLocation"/> instances. This class is used internally by the infrastructure
	/// of an <see cref="UltraNavigationBar"/> control.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="LocationListItemContainerUIElement"/> inherits certain properties from <see cref="UIElement"/>, 
	/// such as <b>Visible</b> and <b>Enabled</b>. Values for these properties are derived from the parent <see cref="UltraNavigationBar"/>. 
	/// </p>
	/// </remarks>
	public class LocationListItemContainerUIElement : NavigationBarUIElementBase
	{
		/// <summary>
		/// Initializes an instance of <see cref="LocationListItemContainerUIElement"/> with the specified parent element.
		/// </summary>
		/// <param name="parentElement">Parent <see cref="UIElement"/> reference</param>
		/// <param name="parentLocation">The parent location the is associated with.</param>		
		public LocationListItemContainerUIElement( UIElement parentElement, UltraNavigationBarLocation parentLocation ) : base( parentElement )
		{
			this.PrimaryContext = parentLocation;
		}

		#region ParentLocation

		/// <summary>
		/// Gets the parent <see cref="UltraNavigationBarLocation"/>.
		/// </summary>
		public UltraNavigationBarLocation ParentLocation
		{
			get 
			{
				return this.PrimaryContext as UltraNavigationBarLocation;
			}
		}
		#endregion //ParentLocation

		#region NavigationBar

		/// <summary>
		/// Returns the <see cref="UltraNavigationBar"/> control containing this element.
		/// </summary>
		public override UltraNavigationBar NavigationBar
		{
			get
			{
				UltraWinNavigationBar.UltraLocationsDropDownListControl dropDownControl = this.Control as UltraWinNavigationBar.UltraLocationsDropDownListControl;

				if ( null == dropDownControl )
					return null;
				else
					return dropDownControl.NavigationBar;
			}
		}
		#endregion	//NavigationBar
		
		#region RoleId

		internal override UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId
		{
			get
			{
				return UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList;
			}
		}
		
		#endregion //RoleId
		
		#region UIRole

		/// <summary>
		/// Gets the <see cref="AppStyling.UIRole"/> for this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">The UIRole is used to identify the element for the purposes of applying StyleSettings.</p>
		/// </remarks>
		/// <seealso cref="AppStyling.AppStylingHelper.GetResolvedStyleSetting(Component,Type,UIRole,StyleSetting)"/> 
		/// <seealso cref="AppStyling.AppStylingHelper.HasStyleSetting(Component,UIRole,StyleSetting)"/> 
		/// <seealso cref="AppStyling.AppStylingHelper.SetStyleSetting(Component,UIRole,StyleSetting,object)"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return null;
			}
		}
		
		#endregion //UIRole

		#region InitAppearance
		

		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// if this element is displayed in an UltraNavigationBar then
			// give that control a shot at allowing us to resolve its
			// appearance
			UltraNavigationBar navigationBar = this.NavigationBar;
			if ( navigationBar != null )
				navigationBar.AppearanceManager.ResolveLocationsDropDownListAppearance( this.ParentLocation, ref appearance, ref requestedProps );
		}
		
		#endregion //InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			#region Preinitialization

			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;
			
			UltraNavigationBar navigationBar = this.NavigationBar;
			UltraWinNavigationBar.UltraLocationsDropDownListControl control = this.Control as UltraWinNavigationBar.UltraLocationsDropDownListControl;
			UltraNavigationBarLocation parentLocation = this.ParentLocation;
			
			NavigationBarLocationsCollection.VisibleLocationsCollection visLoc = parentLocation.Locations.VisibleMembers;
			List<UltraNavigationBarLocation> visibleLocations = visLoc.VisibleMembersForDropDownList;
			int numVisibleLocations = visibleLocations.Count;

			UltraWinNavigationBar.NavigationBarMetrics metrics = navigationBar.Metrics;

			Rectangle innerRect = this.RectInsideBorders;
			Rectangle workingAreaRect = innerRect;
			
			Size padding = UltraWinNavigationBar.NavigationBarMetrics.LocationsDropDownListPadding;
			workingAreaRect.Inflate( padding.Width * -1, padding.Height * -1 );

			int numRootSelectedLocations = parentLocation.IsRootLocation ? 
				metrics.NonVisibleSelectedLocations.Count : 0;

			int locationListItemHeight = metrics.LocationListItemHeight;

			// We only want to display the visible locations
			int vertScrollPos = control.ScrollManager.ScrollPosition;
			
			int separatorSize = 2;
			
			LocationListItemContainerSeparatorUIElement locItemContSep = UIElement.ExtractExistingElement( oldChildElements, typeof( LocationListItemContainerSeparatorUIElement ), true ) as LocationListItemContainerSeparatorUIElement;

			if ( null == locItemContSep)
				locItemContSep = new LocationListItemContainerSeparatorUIElement( this, System.Windows.Forms.Orientation.Vertical );
			else
				locItemContSep.Initialize(System.Windows.Forms.Orientation.Vertical);

			Rectangle locItemContSepRect = workingAreaRect;
			locItemContSepRect.X += metrics.LocationsListItemContainerVerticalSeparatorOffset;
			locItemContSepRect.Width = separatorSize;
			locItemContSep.Rect = locItemContSepRect;
			
			this.ChildElements.Add( locItemContSep );

			for (int loc = vertScrollPos; loc < numVisibleLocations; loc++)
			{
				UltraNavigationBarLocation childLocation = visibleLocations[loc];
				bool isRoot = numRootSelectedLocations > 0 && loc < numRootSelectedLocations;
				bool isaRootLastLocation = isRoot && loc == numRootSelectedLocations - 1;
				
				LocationListItemUIElement locUIElement = UIElement.ExtractExistingElement( oldChildElements, typeof( LocationListItemUIElement ), true ) as LocationListItemUIElement;

				if ( null == locUIElement )
					locUIElement = new LocationListItemUIElement( this, childLocation, isRoot );
				else
					locUIElement.Initialize(childLocation, isRoot);

				Size locationListItemSize = new Size( workingAreaRect.Width, locationListItemHeight );

				Rectangle locUIElementRect = workingAreaRect;
				locUIElementRect.Height = locationListItemSize.Height;
				locUIElement.Rect = locUIElementRect;
				
				this.ChildElements.Add( locUIElement );
			
				workingAreaRect.Y += locationListItemSize.Height;
								
				//Place a separator after the last root element
				if (isaRootLastLocation)
				{
					LocationListItemContainerSeparatorUIElement sepElement = UIElement.ExtractExistingElement( oldChildElements, typeof( LocationListItemContainerSeparatorUIElement ), true ) as LocationListItemContainerSeparatorUIElement;

					if ( null == sepElement)
						sepElement = new LocationListItemContainerSeparatorUIElement( this, System.Windows.Forms.Orientation.Horizontal );
					else
						sepElement.Initialize(System.Windows.Forms.Orientation.Horizontal);

					Infragistics.Win.Margins margins = UltraWinNavigationBar.NavigationBarMetrics.LocationsDropDownListHorizontalSeparatorPadding;

					Rectangle sepElementRect = workingAreaRect;
					sepElementRect.Y += margins.Top;
					sepElementRect.Height = separatorSize;
					sepElement.Rect = sepElementRect;
					
					this.ChildElements.Add( sepElement );

					workingAreaRect.Y += ( sepElementRect.Height + margins.Height);
				}
				if ( workingAreaRect.Y + locationListItemHeight >= innerRect.Bottom )
					return;
			}

			#endregion //Preinitialization
		}

		#endregion //PositionChildElements

		#region DrawBackColor
		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// this is handled by the LocationListItemUIElement element since we have
			// to take into consideration the background of the selected item
		}
		#endregion //DrawBackColor
		
		#region ContinueDescendantSearch
		/// <summary>
		/// Determines whether the search for a descendant element should continue into this element's children.
		/// </summary>
		/// <param name="type">Type of element to find in descendent hierarchy</param>
		/// <param name="contexts">Array of context references to match.</param>
		/// <returns>True if any context is a location whose parent is this element's parent location, otherwise the base class result.</returns>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			// Iterate over the elements in the container
			if ( null != contexts )
			{
				foreach ( object context in contexts )
				{
					UltraNavigationBarLocation location = context as UltraNavigationBarLocation;

					if ( null != location && location.Parent == this.ParentLocation )
						return true;
				}
			}			
			
			return base.ContinueDescendantSearch( type, contexts );
		}
		#endregion //ContinueDescendantSearch
	}
}
