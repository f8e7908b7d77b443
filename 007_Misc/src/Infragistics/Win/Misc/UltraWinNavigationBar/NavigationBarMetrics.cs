#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

#endregion	// Using directives

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Holds the sizes the elements of an <see cref="UltraNavigationBar"/> are laid out with: the fixed
	/// borders and paddings of its parts and the measured sizes that depend on its fonts, images and locations.
	/// </summary>
	internal class NavigationBarMetrics
	{
		#region Constants

		// The space the edit mode click area keeps at least, so that the path can always be clicked into edit mode.
		private const int EditModeClickAreaMinimumWidth = 16;

		// The width of the drop down button of a location (see UltraNavigationBarLocation.GetButtonSize).
		private const int LocationDropDownButtonWidth = 11;

		// The smallest width of the list of child locations.
		private const int LocationsDropDownListMinimumWidth = 100;

		// The width of the separators in the list of child locations.
		private const int SeparatorSize = 2;

		#endregion // Constants

		#region Static Members

		private static readonly Margins actionButtonImagePadding = new Margins( 3, 3, 3, 3, false );
		private static readonly Size buttonBorders = new Size( 4, 2 );
		private static readonly Margins controlBorders = new Margins( 3, 2, 3, 2, false );
		private static readonly Margins imagePadding = new Margins( 4, 2, 4, 2, false );
		private static readonly Size locationButtonBorders = new Size( 4, 2 );
		private static readonly Margins locationButtonBordersHotTracked = new Margins( 2, 1, 2, 1, false );
		private static readonly Margins locationButtonBordersPressed = new Margins( 3, 2, 2, 1, false );
		private static readonly Margins locationButtonImagePadding = new Margins( 2, 1, 2, 1, false );
		private static readonly Margins locationButtonTextPadding = new Margins( 3, 2, 3, 2, false );
		private static readonly Margins locationListItemBorders = new Margins( 1, 1, 1, 1, false );
		private static readonly Margins locationListItemImagePadding = new Margins( 3, 1, 3, 1, false );
		private static readonly Margins locationListItemTextPadding = new Margins( 4, 2, 4, 2, false );
		private static readonly Margins locationsDropDownListHorizontalSeparatorPadding = new Margins( 0, 2, 0, 2, false );
		private static readonly Size locationsDropDownListPadding = new Size( 2, 2 );

		#endregion // Static Members

		#region Member Variables

		private UltraNavigationBar navigationBar;

		// The fonts the location buttons and list items are measured with, valid for fontsVersion.
		private Font buttonFont;
		private Font listItemFont;
		private Font ownedButtonFont;
		private Font ownedListItemFont;
		private int fontsVersion;

		// The selected locations that do not fit into the bar, as of the last layout.
		private List<UltraNavigationBarLocation> nonVisibleSelectedLocations;
		private bool navigationPathFullyVisible = true;
		private bool navigationPathDirty = true;

		#endregion // Member Variables

		#region Constructor

		internal NavigationBarMetrics( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		#endregion // Constructor

		#region Static Properties

		/// <summary>The padding around the image of an action button.</summary>
		internal static Margins ActionButtonImagePadding
		{
			get { return NavigationBarMetrics.actionButtonImagePadding; }
		}

		/// <summary>The total width and height of the borders of an action button.</summary>
		internal static Size ButtonBorders
		{
			get { return NavigationBarMetrics.buttonBorders; }
		}

		/// <summary>The borders the control draws around its area.</summary>
		internal static Margins ControlBorders
		{
			get { return NavigationBarMetrics.controlBorders; }
		}

		/// <summary>The padding around the image of the selected location.</summary>
		internal static Margins ImagePadding
		{
			get { return NavigationBarMetrics.imagePadding; }
		}

		/// <summary>The total width and height of the borders of a location button.</summary>
		internal static Size LocationButtonBorders
		{
			get { return NavigationBarMetrics.locationButtonBorders; }
		}

		/// <summary>The borders of a location button that is hot tracked (or normal).</summary>
		internal static Margins LocationButtonBordersHotTracked
		{
			get { return NavigationBarMetrics.locationButtonBordersHotTracked; }
		}

		/// <summary>The borders of a location button that is pressed.</summary>
		internal static Margins LocationButtonBordersPressed
		{
			get { return NavigationBarMetrics.locationButtonBordersPressed; }
		}

		/// <summary>The padding around the image of a location button.</summary>
		internal static Margins LocationButtonImagePadding
		{
			get { return NavigationBarMetrics.locationButtonImagePadding; }
		}

		/// <summary>The padding around the text of a location button.</summary>
		internal static Margins LocationButtonTextPadding
		{
			get { return NavigationBarMetrics.locationButtonTextPadding; }
		}

		/// <summary>The borders of a list item.</summary>
		internal static Margins LocationListItemBorders
		{
			get { return NavigationBarMetrics.locationListItemBorders; }
		}

		/// <summary>The padding around the image of a list item.</summary>
		internal static Margins LocationListItemImagePadding
		{
			get { return NavigationBarMetrics.locationListItemImagePadding; }
		}

		/// <summary>The padding around the text of a list item.</summary>
		internal static Margins LocationListItemTextPadding
		{
			get { return NavigationBarMetrics.locationListItemTextPadding; }
		}

		/// <summary>The space above and below the separator that follows the selected locations in the list.</summary>
		internal static Margins LocationsDropDownListHorizontalSeparatorPadding
		{
			get { return NavigationBarMetrics.locationsDropDownListHorizontalSeparatorPadding; }
		}

		/// <summary>The padding between the borders of the list of child locations and its items.</summary>
		internal static Size LocationsDropDownListPadding
		{
			get { return NavigationBarMetrics.locationsDropDownListPadding; }
		}

		#endregion // Static Properties

		#region Properties

		#region ActionButtonAreaWidth

		/// <summary>
		/// The width the visible action buttons take at the right of the bar.
		/// </summary>
		internal int ActionButtonAreaWidth
		{
			get
			{
				int count = this.navigationBar.ActionButtons.VisibleCount;

				if ( count == 0 )
					return 0;

				int buttonWidth = this.navigationBar.ImageSizeResolved.Width
					+ NavigationBarMetrics.ActionButtonImagePadding.Width
					+ NavigationBarMetrics.ButtonBorders.Width;

				return count * buttonWidth;
			}
		}

		#endregion // ActionButtonAreaWidth

		#region PreviousLocationsDropDownButtonWidth

		/// <summary>
		/// The width of the button that drops down the previous locations, 0 when it is not shown.
		/// </summary>
		internal int PreviousLocationsDropDownButtonWidth
		{
			get
			{
				if ( !this.navigationBar.PreviousLocationsDropDownButtonVisible )
					return 0;

				return NavigationBarImageManager.GetImageSize( ImageName.PreviousLocationsDropDown ).Width
					+ NavigationBarMetrics.ImagePadding.Width
					+ NavigationBarMetrics.ButtonBorders.Width;
			}
		}

		#endregion // PreviousLocationsDropDownButtonWidth

		#region PreviousLocationsDropDownListWidth

		/// <summary>
		/// The width of the list of previous locations: the edit area together with the button that drops it down.
		/// </summary>
		internal int PreviousLocationsDropDownListWidth
		{
			get
			{
				int width = this.ClientWidth - this.ActionButtonAreaWidth;

				if ( this.navigationBar.SelectedLocationImageVisibleResolved )
					width -= this.SelectedLocationImageAreaSize.Width;

				return Math.Max( width, 0 );
			}
		}

		#endregion // PreviousLocationsDropDownListWidth

		#region SelectedLocationImageAreaSize

		/// <summary>
		/// The size of the area at the left of the bar that shows the image of the selected location.
		/// </summary>
		internal Size SelectedLocationImageAreaSize
		{
			get
			{
				Size imageSize = this.navigationBar.ImageSizeResolved;
				Margins padding = NavigationBarMetrics.ImagePadding;

				return new Size( imageSize.Width + padding.Width, imageSize.Height + padding.Height );
			}
		}

		#endregion // SelectedLocationImageAreaSize

		#region LocationButtonTextHeight / LocationListItemTextHeight

		/// <summary>
		/// The height of one line of text of a location button.
		/// </summary>
		internal int LocationButtonTextHeight
		{
			get
			{
				this.VerifyFonts();
				return this.buttonFont.Height;
			}
		}

		/// <summary>
		/// The height of one line of text of a list item.
		/// </summary>
		internal int LocationListItemTextHeight
		{
			get
			{
				this.VerifyFonts();
				return this.listItemFont.Height;
			}
		}

		#endregion // LocationButtonTextHeight / LocationListItemTextHeight

		#region LocationListItemHeight

		/// <summary>
		/// The height of an item in the list of child locations: the larger of its image and its text, with
		/// their paddings, plus the borders.
		/// </summary>
		internal int LocationListItemHeight
		{
			get
			{
				Size imageSize = this.navigationBar.ImageSizeResolved;
				int imageHeight = imageSize.Height + NavigationBarMetrics.LocationListItemImagePadding.Height;
				int textHeight = this.LocationListItemTextHeight + NavigationBarMetrics.LocationListItemTextPadding.Height;

				return Math.Max( imageHeight, textHeight ) + NavigationBarMetrics.LocationListItemBorders.Height;
			}
		}

		#endregion // LocationListItemHeight

		#region LocationsListItemContainerVerticalSeparatorOffset

		/// <summary>
		/// The distance from the left of a list item to the vertical separator between the images and the texts.
		/// </summary>
		internal int LocationsListItemContainerVerticalSeparatorOffset
		{
			get
			{
				return NavigationBarMetrics.LocationListItemBorders.Left
					+ this.navigationBar.ImageSizeResolved.Width
					+ NavigationBarMetrics.LocationListItemImagePadding.Width;
			}
		}

		#endregion // LocationsListItemContainerVerticalSeparatorOffset

		#region LocationsDropDownListHorizontalOffset

		/// <summary>
		/// The horizontal offset of the list of child locations from the drop down button of the expanded
		/// location, chosen so that the vertical separator of the list lines up with the arrow of the button.
		/// </summary>
		internal int LocationsDropDownListHorizontalOffset
		{
			get
			{
				int buttonCenter = ( NavigationBarMetrics.LocationDropDownButtonWidth + NavigationBarMetrics.LocationButtonBorders.Width ) / 2;
				int separatorLeft = 1 + NavigationBarMetrics.LocationsDropDownListPadding.Width + this.LocationsListItemContainerVerticalSeparatorOffset;

				return buttonCenter - separatorLeft;
			}
		}

		#endregion // LocationsDropDownListHorizontalOffset

		#region NavigationPathFullyVisible

		/// <summary>
		/// Returns true if all the selected locations are shown in the bar.
		/// </summary>
		internal bool NavigationPathFullyVisible
		{
			get
			{
				this.VerifyNavigationPath();
				return this.navigationPathFullyVisible;
			}
		}

		#endregion // NavigationPathFullyVisible

		#region NonVisibleSelectedLocations

		/// <summary>
		/// The selected locations that do not fit into the bar, the one nearest to the shown ones first.
		/// The list of the root location shows them above its child locations.
		/// </summary>
		internal List<UltraNavigationBarLocation> NonVisibleSelectedLocations
		{
			get
			{
				this.VerifyNavigationPath();
				return this.nonVisibleSelectedLocations;
			}
		}

		#endregion // NonVisibleSelectedLocations

		#region ClientWidth

		private int ClientWidth
		{
			get
			{
				UltraNavigationBarUIElement element = this.navigationBar.UIElement;
				Rectangle rect = element != null ? element.RectInsideBorders : Rectangle.Empty;

				if ( rect.Width <= 0 )
					rect.Width = this.navigationBar.Width - NavigationBarMetrics.ControlBorders.Width;

				return Math.Max( rect.Width, 0 );
			}
		}

		#endregion // ClientWidth

		#endregion // Properties

		#region Methods

		#region DirtyNavigationPathFullyVisible

		/// <summary>
		/// Marks the visible part of the selected locations as changed; it is worked out again when next asked for.
		/// </summary>
		internal void DirtyNavigationPathFullyVisible()
		{
			this.navigationPathDirty = true;
		}

		#endregion // DirtyNavigationPathFullyVisible

		#region GetWidthAvailableForSelectedLocations

		/// <summary>
		/// Returns the width the location buttons may take of the given width inside the borders: what the
		/// selected location image, the previous locations button, the action buttons and the edit mode
		/// click area leave.
		/// </summary>
		internal int GetWidthAvailableForSelectedLocations( int width )
		{
			width -= this.PreviousLocationsDropDownButtonWidth;
			width -= this.ActionButtonAreaWidth;
			width -= NavigationBarMetrics.EditModeClickAreaMinimumWidth;

			if ( this.navigationBar.SelectedLocationImageVisibleResolved )
				width -= this.SelectedLocationImageAreaSize.Width;

			return Math.Max( width, 0 );
		}

		#endregion // GetWidthAvailableForSelectedLocations

		#region GetVisibleSelectedLocations

		/// <summary>
		/// Returns the selected locations that are shown within the available width, in path order. The root
		/// location and the selected location are always shown; between them the locations nearest to the
		/// selected one are shown as long as their buttons fit. The others are kept as the non visible
		/// selected locations.
		/// </summary>
		internal List<UltraNavigationBarLocation> GetVisibleSelectedLocations( int availableWidth, out int extraWidth )
		{
			NavigationBarSelectedLocationsCollection selectedLocations = this.navigationBar.SelectedLocations;
			int count = selectedLocations.Count;

			List<UltraNavigationBarLocation> visible = new List<UltraNavigationBarLocation>( count );
			List<UltraNavigationBarLocation> nonVisible = new List<UltraNavigationBarLocation>( );

			int usedWidth = 0;

			if ( count > 0 )
			{
				UltraNavigationBarLocation root = selectedLocations[0];
				usedWidth += root.Size.Width;

				int firstShown = count;

				if ( count > 1 )
				{
					// The selected location is always shown.
					usedWidth += selectedLocations[count - 1].Size.Width;
					firstShown = count - 1;

					for ( int i = count - 2; i >= 1; i-- )
					{
						int width = selectedLocations[i].Size.Width;

						if ( usedWidth + width > availableWidth )
							break;

						usedWidth += width;
						firstShown = i;
					}

					// The locations between the root and the first shown one do not fit.
					for ( int i = firstShown - 1; i >= 1; i-- )
						nonVisible.Add( selectedLocations[i] );
				}

				visible.Add( root );

				for ( int i = firstShown; i < count; i++ )
					visible.Add( selectedLocations[i] );
			}

			this.nonVisibleSelectedLocations = nonVisible;
			this.navigationPathFullyVisible = nonVisible.Count == 0;
			this.navigationPathDirty = false;

			extraWidth = Math.Max( availableWidth - usedWidth, 0 );

			return visible;
		}

		#endregion // GetVisibleSelectedLocations

		#region GetLocationsDropDownListSize

		/// <summary>
		/// Returns the size of the list that shows the child locations of the given location: wide enough for
		/// its widest item, high enough for the items it shows at once (and the separator after the non visible
		/// selected locations of the root location), with a scroll bar when it has more.
		/// </summary>
		internal Size GetLocationsDropDownListSize( UltraNavigationBarLocation parentLocation )
		{
			if ( parentLocation == null || !parentLocation.HasLocations )
				return Size.Empty;

			List<UltraNavigationBarLocation> locations = parentLocation.Locations.VisibleMembers.VisibleMembersForDropDownList;
			int count = locations.Count;
			int shownCount = Math.Min( count, parentLocation.MaximumDropDownItemsResolved );

			int itemWidth = 0;

			for ( int i = 0; i < count; i++ )
				itemWidth = Math.Max( itemWidth, locations[i].GetListItemSize( ).Width );

			itemWidth += NavigationBarMetrics.LocationListItemBorders.Width;

			Size padding = NavigationBarMetrics.LocationsDropDownListPadding;

			// The list draws a single pixel border on each side.
			int width = itemWidth + padding.Width * 2 + 2;
			int height = shownCount * this.LocationListItemHeight + padding.Height * 2 + 2;

			if ( count > shownCount )
				width += SystemInformation.VerticalScrollBarWidth;

			if ( parentLocation.IsRootLocation && this.NonVisibleSelectedLocations.Count > 0 )
				height += NavigationBarMetrics.SeparatorSize + NavigationBarMetrics.LocationsDropDownListHorizontalSeparatorPadding.Height;

			return new Size( Math.Max( width, NavigationBarMetrics.LocationsDropDownListMinimumWidth ), height );
		}

		#endregion // GetLocationsDropDownListSize

		#region GetLocationButtonTextSize / GetLocationListItemTextSize

		/// <summary>
		/// Returns the size of the display text of the location in the font of the location buttons.
		/// </summary>
		internal Size GetLocationButtonTextSize( UltraNavigationBarLocation location )
		{
			this.VerifyFonts();
			return this.MeasureText( location.DisplayTextResolved, this.buttonFont );
		}

		/// <summary>
		/// Returns the size of the display text of the location in the font of the list items.
		/// </summary>
		internal Size GetLocationListItemTextSize( UltraNavigationBarLocation location )
		{
			this.VerifyFonts();
			return this.MeasureText( location.DisplayTextResolved, this.listItemFont );
		}

		#endregion // GetLocationButtonTextSize / GetLocationListItemTextSize

		#region GetPreviousLocationsDropDownButtonBorders

		/// <summary>
		/// Returns the borders of the previous locations button (and of the action buttons), which are wider
		/// at the top and left when it is pressed.
		/// </summary>
		internal Margins GetPreviousLocationsDropDownButtonBorders( bool pressed )
		{
			return pressed
				? NavigationBarMetrics.LocationButtonBordersPressed
				: NavigationBarMetrics.LocationButtonBordersHotTracked;
		}

		#endregion // GetPreviousLocationsDropDownButtonBorders

		#region MeasureText

		private Size MeasureText( string text, Font font )
		{
			if ( text == null || text.Length == 0 )
				return new Size( 0, font.Height );

			Graphics g = DrawUtility.GetCachedGraphics( this.navigationBar );

			try
			{
				Size size = Size.Ceiling( DrawUtility.MeasureString( g, text, font,
					DrawUtility.GetGdiDrawStringFlags( this.navigationBar ) ) );

				size.Height = Math.Max( size.Height, font.Height );

				return size;
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( g );
			}
		}

		#endregion // MeasureText

		#region VerifyFonts

		// Resolves the fonts of the location buttons and list items again after the text sizes of the bar
		// changed (font, appearances, settings). The font size used is the largest of all the states of the
		// element, so that the layout does not change while the mouse moves over it.
		private void VerifyFonts()
		{
			int version = this.navigationBar.versionManager.LocationTextSizeVersion;

			if ( this.buttonFont != null && this.fontsVersion == version )
				return;

			this.DisposeFonts( );

			// A null font means the font of the control is used as it is.
			this.ownedButtonFont = this.ResolveFont( LocationElementKind.TextButton );
			this.ownedListItemFont = this.ResolveFont( LocationElementKind.ListItem );

			this.buttonFont = this.ownedButtonFont != null ? this.ownedButtonFont : this.navigationBar.Font;
			this.listItemFont = this.ownedListItemFont != null ? this.ownedListItemFont : this.navigationBar.Font;
			this.fontsVersion = version;
		}

		private Font ResolveFont( LocationElementKind kind )
		{
			Font baseFont = this.navigationBar.Font;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData;

			// Resolved for measurement: the largest font of all the states of the element.
			this.navigationBar.AppearanceManager.ResolveLocationAppearance( null, kind, ref appData, ref flags,
				LocationUIState.Normal, true, true );

			return appData.CreateFont( baseFont );
		}

		#endregion // VerifyFonts

		#region Dispose

		internal void Dispose()
		{
			this.DisposeFonts( );
		}

		private void DisposeFonts()
		{
			if ( this.ownedButtonFont != null )
				this.ownedButtonFont.Dispose( );

			if ( this.ownedListItemFont != null )
				this.ownedListItemFont.Dispose( );

			this.ownedButtonFont = null;
			this.ownedListItemFont = null;
			this.buttonFont = null;
			this.listItemFont = null;
		}

		#endregion // Dispose

		#region VerifyNavigationPath

		private void VerifyNavigationPath()
		{
			if ( !this.navigationPathDirty && this.nonVisibleSelectedLocations != null )
				return;

			int extraWidth;
			this.GetVisibleSelectedLocations( this.GetWidthAvailableForSelectedLocations( this.ClientWidth ), out extraWidth );
		}

		#endregion // VerifyNavigationPath

		#endregion // Methods
	}
}
