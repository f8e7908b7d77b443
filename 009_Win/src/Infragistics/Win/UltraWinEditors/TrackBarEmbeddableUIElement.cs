/*
 * Lays out, paints and handles input for one trackbar surface. PositionChildElements computes
 * TrackArea from the borders, padding, buttons and the editor's preferred thickness, then places
 * the track, tickmark, button and thumb child elements inside it. GetPointFromValue and
 * GetValueFromPoint convert between values and pixels; both use StepDistanceStart and
 * StepDistanceEnd, so a midpoint can split the track into two scales. Every appearance request
 * runs the same stages: app style before, owner and editor settings, app style after, then
 * view-style defaults whose images are loaded lazily from embedded resources into a per-element
 * cache. ResetCache drops the cached rectangles and images, and the Rect setter calls it; the
 * wheel handler is hooked on entering edit mode and unhooked on dispose.
 */
namespace Infragistics.Win.UltraWinEditors
{
	using System; 
	using System.IO;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Represents an embeddable element that the <see cref="TrackBarEditor"/> uses to display and interact with the <see cref="EditorWithTrackBar.EditorControl"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <see cref="TrackBarEmbeddableUIElement"/> is the main embeddable element that the <see cref="TrackBarEditor"/> uses to draw its user interface. It renders its appearance by calling the <see cref="UIElement.InitAppearance(ref AppearanceData, ref AppearancePropFlags)"/> method and the <see cref="UIElement.DrawBackColor(UIElementDrawParams)"/> and <see cref="UIElement.DrawImage(UIElementDrawParams)"/> methods to apply any relevant settings to its <see cref="AppearanceData"/> using the owner's <see cref="EmbeddableEditorOwnerBase.ResolveAppearance(object, ref AppearanceData, ref AppearancePropFlags, EmbeddableEditorArea, bool, string)"/> method.</para>
	/// </remarks>
	public class TrackBarEmbeddableUIElement : EmbeddableUIElementBase
	{
		#region Member Variables

		/// <summary>
		/// Set and cleared only by HookOwningControlOnMouseWheel. OnBeforeEnterEditMode reads it so
		/// that it subscribes once; without it, each entry into edit mode would add another
		/// handler, and one wheel notch would step the value once per handler.
		/// </summary>
		private bool                                    haveHookedOnMouseWheel  = false;
        /// <summary>
        /// Taken from the parent element in the constructor. When it is null, GetResolutionOrder
        /// returns ResolutionOrder.ControlOnly instead of asking a role for its order.
        /// </summary>
        private Infragistics.Win.AppStyling.ComponentRole componentRole;
		/// <summary>
		/// Memo for TrackArea. Rectangle.Empty means "not computed", so ResetCache writes that
		/// value back to force a fresh calculation. A computed area that happens to equal
		/// Rectangle.Empty is never memoised.
		/// </summary>
		private Rectangle                               cachedTrackArea;
		/// <summary>
		/// Memo for EffectiveTrackArea, derived from TrackArea and the thumb extents. It must be
		/// reset together with cachedTrackArea, or the step distances would keep measuring against
		/// a stale width or height.
		/// </summary>
		private Rectangle                               cachedEffectiveTrackArea;
		/// <summary>
		/// Backing store for IsThumbDragging. This class only stores the flag; none of its layout,
		/// value or appearance code reads it.
		/// </summary>
		private bool                                    isThumbDragging;
		#region Caches and related members
        /// <summary>
        /// One slot per CachedBitmapIndex member. The length 108 equals the number of members
        /// before NextPosition, so (int)index is a valid slot for every loadable image. A slot
        /// stays null until GetCachedBitmap loads it, and ClearCachedBitmaps disposes it and sets
        /// it back to null.
        /// </summary>
        private System.Drawing.Image[]  cachedBitmaps = new System.Drawing.Image[108];
		/// <summary>
		/// Parallel to cachedBitmaps: each loaded image keeps its resource stream here. An Image
		/// created by Image.FromStream needs that stream open for the image's whole lifetime.
		/// ClearCachedBitmaps closes each stream only after disposing its image.
		/// </summary>
		private System.IO.Stream[]                      cachedBitmapStreams = new System.IO.Stream[108];

		/// <summary>
		/// Names every embedded image this element can draw. A member's numeric value is its slot
		/// in both cache arrays, and GetCachedBitmap's switch maps each member to a resource name.
		/// A new member therefore needs a case there and must come before NextPosition, with both
		/// arrays at least NextPosition long.
		/// </summary>
		private enum CachedBitmapIndex
		{
			/// <summary>
			/// The six no-theme button images serve the Standard view style. Decrement and
			/// increment are shared by both orientations; min and max have separate horizontal and
			/// vertical images.
			/// </summary>
			DecrementImageNoTheme,
			IncrementImageNoTheme,
			MaxHorizontalImageNoTheme,
			MaxVerticalImageNoTheme,
			MinHorizontalImageNoTheme,
			MinVerticalImageNoTheme,
			/// <summary>
			/// The Office2007 entries come in three colour-scheme blocks of identical layout. Each
			/// Office2007* property picks its block from Office2007ColorTable.ColorSchemeResolved
			/// at call time, so every scheme keeps its own cached copies.
			/// </summary>
			Office2007BlackDecrementImageNormal,
			Office2007BlackDecrementImageHotTrack,
			Office2007BlackDecrementImagePressed,
			Office2007BlackIncrementImageNormal,
			Office2007BlackIncrementImageHotTrack,
			Office2007BlackIncrementImagePressed,
			Office2007BlackMaxHorizontalImageNormal,
			Office2007BlackMaxHorizontalImageHotTrack,
			Office2007BlackMaxHorizontalImagePressed,
			Office2007BlackMaxVerticalImageNormal,
			Office2007BlackMaxVerticalImageHotTrack,
			Office2007BlackMaxVerticalImagePressed,
			Office2007BlackMinHorizontalImageNormal,
			Office2007BlackMinHorizontalImageHotTrack,
			Office2007BlackMinHorizontalImagePressed,
			Office2007BlackMinVerticalImageNormal,
			Office2007BlackMinVerticalImageHotTrack,
			Office2007BlackMinVerticalImagePressed,
			/// <summary>
			/// Thumb entries are flagged for rotation in GetCachedBitmap, so the cached bitmap for
			/// any thumb member may already be flipped by 180 degrees.
			/// </summary>
			Office2007BlackThumbNormalImageHorizontal,
			Office2007BlackThumbHotTrackImageHorizontal,
			Office2007BlackThumbPressedImageHorizontal,
			Office2007BlackThumbNormalImageVertical,
			Office2007BlackThumbHotTrackImageVertical,
			Office2007BlackThumbPressedImageVertical,
			Office2007BlueDecrementImageNormal,
			Office2007BlueDecrementImageHotTrack,
			Office2007BlueDecrementImagePressed,
			Office2007BlueIncrementImageNormal,
			Office2007BlueIncrementImageHotTrack,
			Office2007BlueIncrementImagePressed,
			Office2007BlueMaxHorizontalImageNormal,
			Office2007BlueMaxHorizontalImageHotTrack,
			Office2007BlueMaxHorizontalImagePressed,
			Office2007BlueMaxVerticalImageNormal,
			Office2007BlueMaxVerticalImageHotTrack,
			Office2007BlueMaxVerticalImagePressed,
			Office2007BlueMinHorizontalImageNormal,
			Office2007BlueMinHorizontalImageHotTrack,
			Office2007BlueMinHorizontalImagePressed,
			Office2007BlueMinVerticalImageNormal,
			Office2007BlueMinVerticalImageHotTrack,
			Office2007BlueMinVerticalImagePressed,
			Office2007BlueThumbNormalImageHorizontal,
			Office2007BlueThumbHotTrackImageHorizontal,
			Office2007BlueThumbPressedImageHorizontal,
			Office2007BlueThumbNormalImageVertical,
			Office2007BlueThumbHotTrackImageVertical,
			Office2007BlueThumbPressedImageVertical,
			Office2007SilverDecrementImageNormal,
			Office2007SilverDecrementImageHotTrack,
			Office2007SilverDecrementImagePressed,
			Office2007SilverIncrementImageNormal,
			Office2007SilverIncrementImageHotTrack,
			Office2007SilverIncrementImagePressed,
			Office2007SilverMaxHorizontalImageNormal,
			Office2007SilverMaxHorizontalImageHotTrack,
			Office2007SilverMaxHorizontalImagePressed,
			Office2007SilverMaxVerticalImageNormal,
			Office2007SilverMaxVerticalImageHotTrack,
			Office2007SilverMaxVerticalImagePressed,
			Office2007SilverMinHorizontalImageNormal,
			Office2007SilverMinHorizontalImageHotTrack,
			Office2007SilverMinHorizontalImagePressed,
			Office2007SilverMinVerticalImageNormal,
			Office2007SilverMinVerticalImageHotTrack,
			Office2007SilverMinVerticalImagePressed,
			Office2007SilverThumbNormalImageHorizontal,
			Office2007SilverThumbHotTrackImageHorizontal,
			Office2007SilverThumbPressedImageHorizontal,
			Office2007SilverThumbNormalImageVertical,
			Office2007SilverThumbHotTrackImageVertical,
			Office2007SilverThumbPressedImageVertical,
			/// <summary>
			/// The Vista entries do not depend on a colour scheme, so each Vista* property reads a
			/// single fixed slot.
			/// </summary>
			VistaDecrementImageNormal,
			VistaDecrementImageHotTrack,
			VistaDecrementImagePressed,
			VistaIncrementImageNormal,
			VistaIncrementImageHotTrack,
			VistaIncrementImagePressed,
			VistaMaxHorizontalImageNormal,
			VistaMaxHorizontalImageHotTrack,
			VistaMaxHorizontalImagePressed,
			VistaMaxVerticalImageNormal,
			VistaMaxVerticalImageHotTrack,
			VistaMaxVerticalImagePressed,
			VistaMinHorizontalImageNormal,
			VistaMinHorizontalImageHotTrack,
			VistaMinHorizontalImagePressed,
			VistaMinVerticalImageNormal,
			VistaMinVerticalImageHotTrack,
			VistaMinVerticalImagePressed,
			VistaThumbNormalImageHorizontal,
			VistaThumbHotTrackImageHorizontal,
			VistaThumbPressedImageHorizontal,
			VistaThumbNormalImageVertical,
			VistaThumbHotTrackImageVertical,
			VistaThumbPressedImageVertical,
			/// <summary>
			/// The four no-theme thumb images are used only by the Standard thumb defaults when
			/// themed drawing is not applied. IsDefaultNonThemeImage also recognises them.
			/// </summary>
			ThumbHorizontalNoTheme,
			ThumbHorizontalNoThemePressed,
			ThumbVerticalNoTheme,
			ThumbVerticalNoThemePressed,
			/// <summary>
			/// These are used as the track's stretched ImageBackground in the Vista view style, one
			/// image per orientation, with one-pixel stretch margins set in
			/// ResolveTrackAppearanceDefaults.
			/// </summary>
			VistaTrackHorizontal,
			VistaTrackVertical,
			/// <summary>
			/// Never loaded: GetCachedBitmap's default case returns null for it before touching the
			/// arrays. ResetCache uses its numeric value as the number of slots to clear.
			/// </summary>
			NextPosition, // Use this + 1 if adding a new brush, and update once for resizing cachedBitmaps and cachedBitmapStreams arrays
		}
		#endregion // Caches and related members
		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TrackBarEmbeddableUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">An object that implements the <see cref="EmbeddableEditorOwnerBase"/> that provides an interface between the <see cref="TrackBarEditor"/> and the owning control.</param>
		/// <param name="editor">The <see cref="EmbeddableEditorBase"/> in which the embeddable element is being used.</param>
		/// <param name="ownerContext">Contextual information used by the owner to retrieve values from the owning control.</param>
		/// <param name="includeEditElements">True to draw the normal edit element state as well as the object being edited.</param>
		/// <param name="reserveSpaceForEditElements">True to always reserve space for the borders.</param>
		/// <param name="drawOuterBorders">True to draw borders that go around the element.</param>
		/// <param name="isToolTip">True if the editor is being used inside a tooltip.</param>
		public TrackBarEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            :base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
            // The role is copied into the editor's componentRole field. The editor therefore holds
            // the role of whichever element was most recently constructed with it, while this
            // element keeps its own copy for GetResolutionOrder. For any other editor type the
            // as-cast yields null and only this element stores the role.
            this.componentRole = parentElement.GetComponentRole();
            Infragistics.Win.TrackBarEditor editor2 = editor as Infragistics.Win.TrackBarEditor;
            if (editor2 != null)
                editor2.componentRole = this.componentRole;
		}
		#endregion // Constructor

		#region Methods

		#region Private methods

		/// <summary>
		/// Each loaded image is disposed before its stream is closed, because the image still reads
		/// from that stream. Every slot is nulled so GetCachedBitmap reloads on next use. Empty
		/// slots are skipped, so a second call does nothing.
		/// </summary>
		private void ClearCachedBitmaps()
		{
			for ( int i = 0 ; i < cachedBitmaps.Length ; i++ )
			{
				if ( this.cachedBitmaps[i] != null )
				{
					this.cachedBitmaps[i].Dispose( );
					cachedBitmaps[i] = null;
				}

				if ( this.cachedBitmapStreams[i] != null )
				{
					this.cachedBitmapStreams[i].Close( );
					cachedBitmapStreams[i] = null;
				}
			}
		}

		/// <summary>
		/// Maps the index to an embedded PNG name and a rotate flag, then returns the cached image
		/// if its slot is filled. Otherwise it loads the image from the assembly that defines
		/// UltraControlBase and flips thumb images when ticks sit on the top or left, then stores
		/// both the image and its stream. Unknown indexes and missing resources yield null. A
		/// missing resource leaves the slot empty, so every later call retries the lookup.
		/// </summary>
		private Image GetCachedBitmap( CachedBitmapIndex index )
		{
			// Stays empty only on the default branch, which returns before the name is used.
			string streamName = string.Empty;
			// Set to true for every thumb entry, themed or not, and for nothing else. Decrement,
			// increment, min, max and track images keep their resource orientation.
			bool shouldRotate = false;

			switch( index )
			{
				case CachedBitmapIndex.DecrementImageNoTheme:
					streamName = "Graphics.TrackBar.Decrement_NoTheme.png";
					break;
				case CachedBitmapIndex.IncrementImageNoTheme:
					streamName = "Graphics.TrackBar.Increment_NoTheme.png";
					break;
				case CachedBitmapIndex.MaxHorizontalImageNoTheme:
					streamName = "Graphics.TrackBar.MaxHorizontal_NoTheme.png";
					break;
				case CachedBitmapIndex.MaxVerticalImageNoTheme:
					streamName = "Graphics.TrackBar.MaxVertical_NoTheme.png";
					break;
				case CachedBitmapIndex.MinHorizontalImageNoTheme:
					streamName = "Graphics.TrackBar.MinHorizontal_NoTheme.png";
					break;
				case CachedBitmapIndex.MinVerticalImageNoTheme:
					streamName = "Graphics.TrackBar.MinVertical_NoTheme.png";
					break;
				case CachedBitmapIndex.Office2007BlackDecrementImageNormal:
					streamName = "Graphics.TrackBar.Office2007Black_Decrement_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlackDecrementImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Black_Decrement_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlackDecrementImagePressed:
					streamName = "Graphics.TrackBar.Office2007Black_Decrement_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlackIncrementImageNormal:
					streamName = "Graphics.TrackBar.Office2007Black_Increment_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlackIncrementImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Black_Increment_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlackIncrementImagePressed:
					streamName = "Graphics.TrackBar.Office2007Black_Increment_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlackMaxHorizontalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Black_Max_Horizontal_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlackMaxHorizontalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Black_Max_Horizontal_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlackMaxHorizontalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Black_Max_Horizontal_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlackMaxVerticalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Black_Max_Vertical_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlackMaxVerticalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Black_Max_Vertical_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlackMaxVerticalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Black_Max_Vertical_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlackMinHorizontalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Black_Min_Horizontal_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlackMinHorizontalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Black_Min_Horizontal_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlackMinHorizontalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Black_Min_Horizontal_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlackMinVerticalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Black_Min_Vertical_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlackMinVerticalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Black_Min_Vertical_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlackMinVerticalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Black_Min_Vertical_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlackThumbNormalImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Black_Thumb_Horizontal_Normal.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlackThumbHotTrackImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Black_Thumb_Horizontal_Hover.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlackThumbPressedImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Black_Thumb_Horizontal_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlackThumbNormalImageVertical:
					streamName = "Graphics.TrackBar.Office2007Black_Thumb_Vertical_Normal.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlackThumbHotTrackImageVertical:
					streamName = "Graphics.TrackBar.Office2007Black_Thumb_Vertical_Hover.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlackThumbPressedImageVertical:
					streamName = "Graphics.TrackBar.Office2007Black_Thumb_Vertical_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlueDecrementImageNormal:
					streamName = "Graphics.TrackBar.Office2007Blue_Decrement_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlueDecrementImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Blue_Decrement_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlueDecrementImagePressed:
					streamName = "Graphics.TrackBar.Office2007Blue_Decrement_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlueIncrementImageNormal:
					streamName = "Graphics.TrackBar.Office2007Blue_Increment_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlueIncrementImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Blue_Increment_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlueIncrementImagePressed:
					streamName = "Graphics.TrackBar.Office2007Blue_Increment_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlueMaxHorizontalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Blue_Max_Horizontal_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlueMaxHorizontalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Blue_Max_Horizontal_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlueMaxHorizontalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Blue_Max_Horizontal_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlueMaxVerticalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Blue_Max_Vertical_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlueMaxVerticalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Blue_Max_Vertical_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlueMaxVerticalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Blue_Max_Vertical_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlueMinHorizontalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Blue_Min_Horizontal_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlueMinHorizontalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Blue_Min_Horizontal_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlueMinHorizontalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Blue_Min_Horizontal_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlueMinVerticalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Blue_Min_Vertical_Normal.png";
					break;
				case CachedBitmapIndex.Office2007BlueMinVerticalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Blue_Min_Vertical_Hover.png";
					break;
				case CachedBitmapIndex.Office2007BlueMinVerticalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Blue_Min_Vertical_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007BlueThumbNormalImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Blue_Thumb_Horizontal_Normal.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlueThumbHotTrackImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Blue_Thumb_Horizontal_Hover.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlueThumbPressedImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Blue_Thumb_Horizontal_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlueThumbNormalImageVertical:
					streamName = "Graphics.TrackBar.Office2007Blue_Thumb_Vertical_Normal.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlueThumbHotTrackImageVertical:
					streamName = "Graphics.TrackBar.Office2007Blue_Thumb_Vertical_Hover.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007BlueThumbPressedImageVertical:
					streamName = "Graphics.TrackBar.Office2007Blue_Thumb_Vertical_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007SilverDecrementImageNormal:
					streamName = "Graphics.TrackBar.Office2007Silver_Decrement_Normal.png";
					break;
				case CachedBitmapIndex.Office2007SilverDecrementImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Silver_Decrement_Hover.png";
					break;
				case CachedBitmapIndex.Office2007SilverDecrementImagePressed:
					streamName = "Graphics.TrackBar.Office2007Silver_Decrement_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007SilverIncrementImageNormal:
					streamName = "Graphics.TrackBar.Office2007Silver_Increment_Normal.png";
					break;
				case CachedBitmapIndex.Office2007SilverIncrementImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Silver_Increment_Hover.png";
					break;
				case CachedBitmapIndex.Office2007SilverIncrementImagePressed:
					streamName = "Graphics.TrackBar.Office2007Silver_Increment_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007SilverMaxHorizontalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Silver_Max_Horizontal_Normal.png";
					break;
				case CachedBitmapIndex.Office2007SilverMaxHorizontalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Silver_Max_Horizontal_Hover.png";
					break;
				case CachedBitmapIndex.Office2007SilverMaxHorizontalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Silver_Max_Horizontal_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007SilverMaxVerticalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Silver_Max_Vertical_Normal.png";
					break;
				case CachedBitmapIndex.Office2007SilverMaxVerticalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Silver_Max_Vertical_Hover.png";
					break;
				case CachedBitmapIndex.Office2007SilverMaxVerticalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Silver_Max_Vertical_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007SilverMinHorizontalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Silver_Min_Horizontal_Normal.png";
					break;
				case CachedBitmapIndex.Office2007SilverMinHorizontalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Silver_Min_Horizontal_Hover.png";
					break;
				case CachedBitmapIndex.Office2007SilverMinHorizontalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Silver_Min_Horizontal_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007SilverMinVerticalImageNormal:
					streamName = "Graphics.TrackBar.Office2007Silver_Min_Vertical_Normal.png";
					break;
				case CachedBitmapIndex.Office2007SilverMinVerticalImageHotTrack:
					streamName = "Graphics.TrackBar.Office2007Silver_Min_Vertical_Hover.png";
					break;
				case CachedBitmapIndex.Office2007SilverMinVerticalImagePressed:
					streamName = "Graphics.TrackBar.Office2007Silver_Min_Vertical_Pressed.png";
					break;
				case CachedBitmapIndex.Office2007SilverThumbNormalImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Silver_Thumb_Horizontal_Normal.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007SilverThumbHotTrackImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Silver_Thumb_Horizontal_Hover.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007SilverThumbPressedImageHorizontal:
					streamName = "Graphics.TrackBar.Office2007Silver_Thumb_Horizontal_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007SilverThumbNormalImageVertical:
					streamName = "Graphics.TrackBar.Office2007Silver_Thumb_Vertical_Normal.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007SilverThumbHotTrackImageVertical:
					streamName = "Graphics.TrackBar.Office2007Silver_Thumb_Vertical_Hover.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.Office2007SilverThumbPressedImageVertical:
					streamName = "Graphics.TrackBar.Office2007Silver_Thumb_Vertical_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.VistaDecrementImageNormal:
					streamName = "Graphics.TrackBar.Vista_Decrement_Normal.png";
					break;
				case CachedBitmapIndex.VistaDecrementImageHotTrack:
					streamName = "Graphics.TrackBar.Vista_Decrement_Hover.png";
					break;
				case CachedBitmapIndex.VistaDecrementImagePressed:
					streamName = "Graphics.TrackBar.Vista_Decrement_Pressed.png";
					break;
				case CachedBitmapIndex.VistaIncrementImageNormal:
					streamName = "Graphics.TrackBar.Vista_Increment_Normal.png";
					break;
				case CachedBitmapIndex.VistaIncrementImageHotTrack:
					streamName = "Graphics.TrackBar.Vista_Increment_Hover.png";
					break;
				case CachedBitmapIndex.VistaIncrementImagePressed:
					streamName = "Graphics.TrackBar.Vista_Increment_Pressed.png";
					break;
				case CachedBitmapIndex.VistaMaxHorizontalImageNormal:
					streamName = "Graphics.TrackBar.Vista_Max_Horizontal_Normal.png";
					break;
				case CachedBitmapIndex.VistaMaxHorizontalImageHotTrack:
					streamName = "Graphics.TrackBar.Vista_Max_Horizontal_Hover.png";
					break;
				case CachedBitmapIndex.VistaMaxHorizontalImagePressed:
					streamName = "Graphics.TrackBar.Vista_Max_Horizontal_Pressed.png";
					break;
				case CachedBitmapIndex.VistaMaxVerticalImageNormal:
					streamName = "Graphics.TrackBar.Vista_Max_Vertical_Normal.png";
					break;
				case CachedBitmapIndex.VistaMaxVerticalImageHotTrack:
					streamName = "Graphics.TrackBar.Vista_Max_Vertical_Hover.png";
					break;
				case CachedBitmapIndex.VistaMaxVerticalImagePressed:
					streamName = "Graphics.TrackBar.Vista_Max_Vertical_Pressed.png";
					break;
				case CachedBitmapIndex.VistaMinHorizontalImageNormal:
					streamName = "Graphics.TrackBar.Vista_Min_Horizontal_Normal.png";
					break;
				case CachedBitmapIndex.VistaMinHorizontalImageHotTrack:
					streamName = "Graphics.TrackBar.Vista_Min_Horizontal_Hover.png";
					break;
				case CachedBitmapIndex.VistaMinHorizontalImagePressed:
					streamName = "Graphics.TrackBar.Vista_Min_Horizontal_Pressed.png";
					break;
				case CachedBitmapIndex.VistaMinVerticalImageNormal:
					streamName = "Graphics.TrackBar.Vista_Min_Vertical_Normal.png";
					break;
				case CachedBitmapIndex.VistaMinVerticalImageHotTrack:
					streamName = "Graphics.TrackBar.Vista_Min_Vertical_Hover.png";
					break;
				case CachedBitmapIndex.VistaMinVerticalImagePressed:
					streamName = "Graphics.TrackBar.Vista_Min_Vertical_Pressed.png";
					break;
				case CachedBitmapIndex.VistaThumbNormalImageHorizontal:
					streamName = "Graphics.TrackBar.Vista_Thumb_Horizontal_Normal.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.VistaThumbHotTrackImageHorizontal:
					streamName = "Graphics.TrackBar.Vista_Thumb_Horizontal_Hover.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.VistaThumbPressedImageHorizontal:
					streamName = "Graphics.TrackBar.Vista_Thumb_Horizontal_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.VistaThumbNormalImageVertical:
					streamName = "Graphics.TrackBar.Vista_Thumb_Vertical_Normal.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.VistaThumbHotTrackImageVertical:
					streamName = "Graphics.TrackBar.Vista_Thumb_Vertical_Hover.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.VistaThumbPressedImageVertical:
					streamName = "Graphics.TrackBar.Vista_Thumb_Vertical_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.ThumbHorizontalNoTheme:
					streamName = "Graphics.TrackBar.ThumbHorizontal_NoTheme.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.ThumbHorizontalNoThemePressed:
					streamName = "Graphics.TrackBar.ThumbHorizontal_NoTheme_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.ThumbVerticalNoTheme:
					streamName = "Graphics.TrackBar.ThumbVertical_NoTheme.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.ThumbVerticalNoThemePressed:
					streamName = "Graphics.TrackBar.ThumbVertical_NoTheme_Pressed.png";
					shouldRotate = true;
					break;
				case CachedBitmapIndex.VistaTrackHorizontal:
					streamName = "Graphics.TrackBar.Vista_Track_Horizontal.png";
					break;
				case CachedBitmapIndex.VistaTrackVertical:
					streamName = "Graphics.TrackBar.Vista_Track_Vertical.png";
					break;
				// Reached for NextPosition or any integer cast to the enum outside the named
				// members. It returns before either array is indexed, so such values never reach
				// an out-of-range slot.
				default:
					return null;
			}

            //If we already have a cached bitmap then return it right away; we don't want to load
            // the bitmap from the stream every time we want to draw it
            Type componentType = typeof( UltraControlBase );

            // The switch above runs even on a cache hit; only the resource load is skipped. Each
            // paint that asks for a loaded image costs one switch and one array read.
            if( this.cachedBitmaps[ (int)index ] != null )
                return this.cachedBitmaps[ (int)index ];

            // GetManifestResourceStream(Type, string) prefixes the name with the namespace of
            // UltraControlBase. The names above are therefore relative to that namespace, not full
            // manifest names.
            Stream bitmapStream = componentType.Module.Assembly.GetManifestResourceStream(componentType, streamName);

            // A missing resource returns null without caching anything, so a later call with the
            // same index tries the load again.
            if( bitmapStream == null )
                return null;

            // The stream is stored rather than closed because the image created from it keeps
            // reading it. It is closed only in ClearCachedBitmaps, which runs from ResetCache and
            // OnDispose.
            this.cachedBitmapStreams[ (int)index ] = bitmapStream;

            // If the resource is not a valid image, Image.FromStream throws. The stream is already
            // in its slot at that point, so the next ClearCachedBitmaps still closes it.
            Image image = Image.FromStream( bitmapStream );

			// The flip depends on the tickmark settings at first load. The rotated bitmap is then
			// cached, so a later change of tick location only shows after ResetCache empties the
			// slot.
			if ( shouldRotate )
			{
				// Minor ticks take precedence over major ticks, and both over the midpoint. With
				// none visible the method returns null and the image keeps its resource
				// orientation.
				TickmarkSettingsBase smallestTickmarksSettings = this.GetSmallestVisibleTickMarkSettings();

				if ( smallestTickmarksSettings != null && smallestTickmarksSettings.LocationResolved == TickmarkLocation.TopOrLeft )
					image.RotateFlip( RotateFlipType.Rotate180FlipNone );
			}

			// Caching after the rotation means RotateFlip runs once per load, not on every paint.
			this.cachedBitmaps[(int)index] = image;

            return image;
		}

		/// <summary>
		/// Checks the minor, then major, then midpoint settings and returns the first whose
		/// VisibleResolved is true, or null when none is visible. GetCachedBitmap reads only
		/// LocationResolved from the result to decide whether thumb images face the other way.
		/// </summary>
		private TickmarkSettingsBase GetSmallestVisibleTickMarkSettings( )
		{
			TickmarkSettingsBase smallestVisibleTickMarkSettings = null;

			if ( this.TrackBarEditor.TickmarkSettingsMinor.VisibleResolved )
				smallestVisibleTickMarkSettings = this.TrackBarEditor.TickmarkSettingsMinor;
			else if ( this.TrackBarEditor.TickmarkSettingsMajor.VisibleResolved )
				smallestVisibleTickMarkSettings = this.TrackBarEditor.TickmarkSettingsMajor;
			else if ( this.TrackBarEditor.MidpointSettings.VisibleResolved )
				smallestVisibleTickMarkSettings = this.TrackBarEditor.MidpointSettings;

			return smallestVisibleTickMarkSettings;
		}

        /// <summary>
        /// Without a component role the style stages have nothing to ask, so control-only order is
        /// returned. Otherwise the role's ResolutionOrderInfo decides whether style settings apply
        /// before or after control settings and whether control settings apply at all.
        /// </summary>
        private AppStyling.ResolutionOrderInfo GetResolutionOrder()
        {
            if (this.componentRole == null)
                return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            return this.componentRole.GetResolutionOrderInfo();
        }

		/// <summary>
		/// Gives keyboard focus to the hosting control when its track is clicked. Controls whose
		/// type carries the same public key as this library go through Utilities.FocusControl. Any
		/// other control gets a plain Focus call, and exceptions from it are swallowed so a failed
		/// focus attempt does not stop OnTrackMouseDown from changing the value.
		/// </summary>
		private static void OnControlFocus( ControlUIElementBase controlElement )
		{
			// only focus controls that are from the same assembly
			if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( controlElement.Control.GetType() ) )
				Infragistics.Win.Utilities.FocusControl(controlElement.Control);
			else
			{
				try
				{
					controlElement.Control.Focus();
				}
				catch
				{
				}
			}
		}

        /// <summary>
        /// Sets each button's Rect and adds it to ChildElements. It relies on the list order from
        /// PositionChildElements (min, decrement, increment, max, with absent pairs left out) and
        /// on TrackArea having reserved matching room. Across the axis buttons are centred on
        /// TrackRect; along the axis they step by buttonDimension + spacing.
        /// </summary>
        private void PositionButtons( List<TrackBarButtonUIElement> buttons )
        {
            // don't do anything if we don't have buttons to position
            if ( buttons == null || buttons.Count == 0 )
                return;

            // get some values from the editor that we'll need to do the positining
            Size padding;
            // Padding comes from the owner, the same source TrackArea uses, so button offsets line
            // up with the space TrackArea left free.
            Owner.GetPadding( OwnerContext, out padding );
            int spacing                 = this.TrackBarEditor.ButtonSettings.ButtonSpacing;
            Size buttonSize             = this.TrackBarEditor.ButtonSettings.ButtonSizeResolved;
            // Along-axis size of a button: width when horizontal, height when vertical. The
            // cross-axis size is used only for centring.
            int buttonDimension         = this.TrackBarEditor.Orientation == Orientation.Horizontal ? buttonSize.Width : buttonSize.Height;
            Rectangle effectiveRect     = this.RectInsideBorders;
            Rectangle trackRect         = this.TrackRect;
            Orientation orientation     = this.TrackBarEditor.Orientation;
            
            // set up some variables for positioning
            int horizontalCenteredX = trackRect.X + ( trackRect.Width / 2 ) - ( buttonSize.Width / 2 );
            // Both centring values use TrackRect, the drawn bar, rather than TrackArea, so buttons
            // line up with the visible track. Example: trackRect Y 20, height 4 and button height
            // 16 give 20 + 2 - 8 = 14. horizontalCenteredX does the same across X for vertical
            // layouts.
            int verticalCenteredY = trackRect.Y + ( trackRect.Height / 2 ) - ( buttonSize.Height / 2 );

            // position the buttons depending on their location
            Rectangle trackArea = this.TrackArea;
            // TrackArea reads the same ButtonLocationResolved to reserve space. A layout change in
            // one of these switches without the matching case in the other makes buttons overlap
            // the track or leaves a gap.
            TrackBarButtonLocation buttonLocation = this.TrackBarEditor.ButtonSettings.ButtonLocationResolved;
            switch ( buttonLocation )
            {
                // Horizontal: buttons sit left of the track, starting at the inner border plus
                // padding. Vertical: they stack below the track, counting down from
                // trackArea.Bottom.
                case TrackBarButtonLocation.LowerRightOrLeft:

                    // we can do our positioning just by making calculations based on the trackrect or trackarea
                    // here and below
                    if ( orientation == Orientation.Horizontal )
                    {
                        // when we're horizontal;
                        // look through the list of buttons in order to determine their positions
                        // min(if in list), decrement, increment, max(if in list)
                        for ( int i = 0; i < buttons.Count; i++ )
                        {
                            // Example with padding 2, button width 16, spacing 2 and four buttons:
                            // X is 2, 20, 38 and 56 from the inner border. TrackArea then starts
                            // at 2 + 72 = 74, one spacing after the last button ends at 72.
                            buttons[i].Rect = new Rectangle( effectiveRect.X + padding.Width + ( i * ( buttonDimension + spacing ) ), verticalCenteredY, buttonSize.Width, buttonSize.Height );
                            this.ChildElements.Add( buttons[i] );
                        }
                    }
                    else
                    {
                        // when we're vertical;
                        // look through the list of buttons in order to determine their positions
                        // max(if in list), increment, decrement, min(if in list)
                        for ( int i = buttons.Count - 1; i >= 0; i-- )
                        {
                            // Walking the list backwards with offset (Count - i) - 1 puts the last
                            // button, max when shown, right under the track and the first, min,
                            // lowest. Example with four buttons of height 16 and spacing 2: max at
                            // Bottom+2, increment at Bottom+20, decrement at Bottom+38, min at
                            // Bottom+56.
                            buttons[i].Rect = new Rectangle( horizontalCenteredX, trackArea.Bottom + spacing + ( ( ( buttons.Count - i ) - 1 ) * ( buttonDimension + spacing ) ), buttonSize.Width, buttonSize.Height );
                            this.ChildElements.Add( buttons[i] );
                        }
                    }

                    break;

                // Mirror of the lower case: horizontal buttons follow the track's right edge, and
                // vertical ones stack from the top padding down toward the track.
                case TrackBarButtonLocation.UpperRightOrLeft:

                    if ( orientation == Orientation.Horizontal )
                    {
                        // when we're horizontal;
                        // look through the list of buttons in order to determine their positions
                        // min(if in list), decrement, increment, max(if in list)
                        for ( int i = 0; i < buttons.Count; i++ )
                        {
                            // Starts one spacing past trackArea.Right. With four buttons of width
                            // 16 and spacing 2, X is Right+2, Right+20, Right+38 and Right+56,
                            // filling the 72 pixels TrackArea subtracted on that side.
                            buttons[i].Rect = new Rectangle( trackArea.Right + spacing + ( i * ( buttonDimension + spacing ) ), verticalCenteredY, buttonSize.Width, buttonSize.Height );
                            this.ChildElements.Add( buttons[i] );
                        }
                    }
                    else
                    {
                        // when we're vertical;
                        // look through the list of buttons in order to determine their positions
                        // max(if in list), increment, decrement, min(if in list)
                        for ( int i = buttons.Count - 1; i >= 0; i-- )
                        {
                            // Offset (Count - i) - 1 puts the max button at the top, just inside
                            // the padding, and the min button closest to the track, which starts
                            // upperDimension lower.
                            buttons[i].Rect = new Rectangle( horizontalCenteredX, effectiveRect.Y + padding.Height  + ( ( ( buttons.Count - i ) - 1 ) * ( buttonDimension + spacing ) ), buttonSize.Width, buttonSize.Height );
                            this.ChildElements.Add( buttons[i] );
                        }
                    }

                    break;

                // The list is split at Count / 2: the first half goes on the minimum side and the
                // rest on the maximum side. Count is 0, 2 or 4 because PositionChildElements adds
                // buttons only in pairs, so with four buttons min and decrement take one side and
                // increment and max the other, and with two there is one on each side.
                case TrackBarButtonLocation.BothSides:

                    // this situation is a little more complex than the others because we switch from min/decrement...to increment/max
                    // one half way-through the loop instead of at the end of the loop
                    int halfCount = buttons.Count / 2;

                    if ( orientation == Orientation.Horizontal )
                    {
                        // when we're horizontal;
                        // look through the list of buttons in order to determine their positions
                        // min(if in list), decrement, increment, max(if in list)
                        for ( int i = 0; i < buttons.Count; i++ )
                        {
                            // xOffset restarts at zero for the second half so that the first
                            // button after the track sits right next to it. Example with four
                            // buttons: i 0 and 1 get offsets 0 and 1 from the left padding, and i
                            // 2 and 3 get offsets 0 and 1 from trackArea.Right + spacing.
                            int xOffset = i >= halfCount ? i - halfCount : i;
                            int startingX = i >= halfCount ? trackArea.Right + spacing : effectiveRect.X + padding.Width;
                                

                            buttons[i].Rect = new Rectangle( startingX + ( xOffset * ( buttonDimension + spacing ) ), verticalCenteredY, buttonSize.Width, buttonSize.Height );
                            this.ChildElements.Add( buttons[i] );
                        }
                    }
                    else
                    {
                        // when we're vertical;
                        // look through the list of buttons in order to determine their positions
                        // max(if in list), increment, decrement, min(if in list)
                        for ( int i = buttons.Count - 1; i >= 0; i-- )
                        {
                            // The first half (min, decrement) goes below the track with decrement
                            // nearest: halfCount - i - 1 gives 1 for min and 0 for decrement when
                            // Count is 4. The second half goes at the top from the padding, with
                            // max at offset 0 and increment at 1, so increment ends up nearest the
                            // track's top.
                            int yOffset = i < halfCount ? halfCount - i - 1 : buttons.Count - i - 1;
                            int startingY = i < halfCount ? trackArea.Bottom + spacing : effectiveRect.Y + padding.Height;

                            buttons[i].Rect = new Rectangle( horizontalCenteredX, startingY + ( yOffset * ( buttonDimension + spacing ) ), buttonSize.Width, buttonSize.Height );
                            this.ChildElements.Add( buttons[i] );
                        }
                    }

                    break;
            }
        }

		/// <summary>
		/// Begins/ends monitoring <see cref="Control.MouseWheel"/> events for the owning control.
		/// </summary>
		/// <param name="unhook">If true, <see cref="Control.MouseWheel"/> events will no longer be monitored.</param>
		/// <remarks>
		/// <para class="body">This member helps the element monitor the <see cref="Control.MouseWheel"/> event of the owning control. When the <see cref="Control.MouseWheel"/> event fires, the element first checks to see if it's in <b>EditMode</b> and, if so, it checks whether the mouse is over it. If either of these checks is false, the event is ignored.</para>
		/// <para class="body">If it is in <b>EditMode</b> and the mouse is over it, the element increments or decrements the editor's value by calling <see cref="TrackBarEditor.PerformAction"/> with <see cref="TrackBarAction.SmallIncrement"/> or <see cref="TrackBarAction.SmallDecrement"/>, respectively.</para>
		/// </remarks>
        internal void HookOwningControlOnMouseWheel(bool unhook)
		{
			// With no control there is nothing to subscribe to. The flag then stays as it was, so
			// a failed hook is retried on the next OnBeforeEnterEditMode.
			Control control = this.Owner.GetControl(this.OwnerContext);

			if (control == null)
				return;

			if (unhook == false)
			{
				// A new delegate is created for each add and remove. Removal still finds the
				// handler because delegates compare equal when their target and method match.
				control.MouseWheel += new MouseEventHandler(this.OnOwningControlMouseWheel);
				this.haveHookedOnMouseWheel = true;
			}
			else
			{
				control.MouseWheel -= new MouseEventHandler(this.OnOwningControlMouseWheel);
				// Clearing the flag lets a later OnBeforeEnterEditMode subscribe again, for
				// example if a disposed element's hook is ever requested anew.
				this.haveHookedOnMouseWheel = false;
			}
		}

		/// <summary>
		/// Runs for every wheel event of the hosting control, including events over other cells, so
		/// it acts only while this element is in edit mode and under the pointer. Each event makes
		/// one small step whatever its magnitude: a Delta of 240 still causes a single
		/// SmallIncrement, and a Delta of 0 does nothing.
		/// </summary>
		private void OnOwningControlMouseWheel(object sender, MouseEventArgs e)
		{
			if (this.IsInEditMode && this.PointInElement(e.Location))
			{
				if (e.Delta > 0)
				{
					this.TrackBarEditor.PerformAction(TrackBarAction.SmallIncrement, TrackBarActionSource.MouseWheel);
				}
				else if (e.Delta < 0)
				{
					this.TrackBarEditor.PerformAction(TrackBarAction.SmallDecrement, TrackBarActionSource.MouseWheel);
				}
			}
		}

		/// <summary>
		/// Returns True if the passed-in image is the default image used when the <see cref="ViewStyleBase"/> is in Default, OfficeXP, or VS2005 mode 
		/// and the control does not have <see cref="Control.UseOsThemes"/> enabled or the OS does not support themes.
		/// </summary>
		/// <param name="image">The image to check.</param>
		/// <returns>True if the image passed in is the default non-theme image.</returns>
		internal bool IsDefaultNonThemeImage(Image image)
		{

			// Compares by reference against the ten no-theme slots: six button images and four
			// thumb images. A slot that was never loaded cannot match. After ResetCache an image
			// handed out earlier no longer matches, because its slot is then null or holds a newly
			// loaded object.
			if ( this.cachedBitmaps[(int)CachedBitmapIndex.DecrementImageNoTheme] != null &&
				 this.cachedBitmaps[(int)CachedBitmapIndex.DecrementImageNoTheme] == image )
				return true;

			if ( this.cachedBitmaps[(int)CachedBitmapIndex.IncrementImageNoTheme] != null &&
				this.cachedBitmaps[(int)CachedBitmapIndex.IncrementImageNoTheme] == image )
				return true;

			if ( this.cachedBitmaps[(int)CachedBitmapIndex.MaxHorizontalImageNoTheme] != null &&
				this.cachedBitmaps[(int)CachedBitmapIndex.MaxHorizontalImageNoTheme] == image )
				return true;

			if ( this.cachedBitmaps[(int)CachedBitmapIndex.MaxVerticalImageNoTheme] != null &&
				this.cachedBitmaps[(int)CachedBitmapIndex.MaxVerticalImageNoTheme] == image )
				return true;

			if ( this.cachedBitmaps[(int)CachedBitmapIndex.MinHorizontalImageNoTheme] != null &&
				this.cachedBitmaps[(int)CachedBitmapIndex.MinHorizontalImageNoTheme] == image )
				return true;

			if ( this.cachedBitmaps[(int)CachedBitmapIndex.MinVerticalImageNoTheme] != null &&
                this.cachedBitmaps[(int)CachedBitmapIndex.MinVerticalImageNoTheme] == image )
				return true;

            if (this.cachedBitmaps[(int)CachedBitmapIndex.ThumbHorizontalNoTheme] != null &&
                this.cachedBitmaps[(int)CachedBitmapIndex.ThumbHorizontalNoTheme] == image)
                return true;

            if (this.cachedBitmaps[(int)CachedBitmapIndex.ThumbHorizontalNoThemePressed] != null &&
                this.cachedBitmaps[(int)CachedBitmapIndex.ThumbHorizontalNoThemePressed] == image)
                return true;

            if (this.cachedBitmaps[(int)CachedBitmapIndex.ThumbVerticalNoTheme] != null &&
                this.cachedBitmaps[(int)CachedBitmapIndex.ThumbVerticalNoTheme] == image)
                return true;

            if (this.cachedBitmaps[(int)CachedBitmapIndex.ThumbVerticalNoThemePressed] != null &&
                this.cachedBitmaps[(int)CachedBitmapIndex.ThumbVerticalNoThemePressed] == image)
                return true;

			return false;
		}

        /// <summary>
        /// Handles a press on the track. It returns false when this element is not the one being
        /// edited or the point lies outside TrackArea, focuses the control, then either jumps the
        /// value to the clicked point or steps toward it according to TrackClickActionResolved. The
        /// return value tells the caller whether the click was consumed.
        /// </summary>
        internal bool OnTrackMouseDown(Point location)
        {
            // if this is true, we're not actually inside the track
            if (this.TrackBarEditor.ElementBeingEdited != this || !this.TrackArea.Contains(location))
                return false;

            // Focus is requested only when the control can take it and neither it nor a child
            // already has it, so clicking the track of a focused control does not refocus it.
            ControlUIElementBase controlElement = this.ControlElement;
            if (controlElement != null && controlElement.Control != null &&
                controlElement.Control.CanSelect && !controlElement.Control.Focused && !controlElement.Control.ContainsFocus)
            {
                OnControlFocus(controlElement);
            }

            int offset;

            if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
            {
                Rectangle trackRect = this.EffectiveTrackArea;
                offset = this.EffectiveTrackArea.X;
            }
            else
            {
                Rectangle trackArea = this.EffectiveTrackArea;
                offset = this.EffectiveTrackArea.Y;
            }

            // if our editor value is null or DBNull or our trackclickaction is setvalue...
            // then position the thumb like we normally would
            if (this.EditorValue == null || this.EditorValue == DBNull.Value || this.TrackBarEditor.TrackClickActionResolved == TrackClickAction.SetValue)
            {
                // Jumping is also used when there is no current value, since there is no thumb to
                // step from. EditorValue is null for non-int and out-of-range values too, so those
                // clicks also set the value directly.
                int value = this.GetValueFromPoint(location);
                // The Track source lets listeners tell a track click apart from wheel, button or
                // keyboard changes.
                this.TrackBarEditor.SetEditorValueWithEvents(value, TrackBarActionSource.Track);
                return true;
            }

            // Reads the editor's value directly. The guard at the top ensures this element is the
            // one being edited, and the branch above ruled out null, so the cast sees an int
            // within MinValue..MaxValue.
            int thumbLocation = this.GetPointFromValue((int)this.TrackBarEditor.EditorValue);
            bool isAfterThumb;

            if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
            {
                // GetPointFromValue returns an offset within the track, so adding TrackArea.X
                // converts it to element coordinates before comparing with the click. A click
                // right of that point counts as after the thumb, meaning toward larger values.
                thumbLocation += this.TrackArea.X;
                isAfterThumb = thumbLocation < location.X;
            }
            else
            {
                // Vertical values grow upward, so a click above the thumb point (smaller Y) counts
                // as after it. The extra -1 shifts the thumb point one pixel up before the
                // comparison.
                thumbLocation += this.TrackArea.Y - 1;
                isAfterThumb = thumbLocation > location.Y;
            }

            // fire our editor events
            switch (this.TrackBarEditor.TrackClickActionResolved)
            {
                // PageScroll moves by the large change toward the click, and
                // SmallIncrementDecrement by the small change. In both cases PerformAction's
                // result is returned as the handled flag.
                case TrackClickAction.PageScroll:

                    return this.TrackBarEditor.PerformAction(isAfterThumb ? TrackBarAction.LargeIncrement : TrackBarAction.LargeDecrement, TrackBarActionSource.Track);

                case TrackClickAction.SmallIncrementDecrement:

                    return this.TrackBarEditor.PerformAction(isAfterThumb ? TrackBarAction.SmallIncrement : TrackBarAction.SmallDecrement, TrackBarActionSource.Track);
            }

            // Any other TrackClickAction value is reported as not handled.
            return false;
        }
        #endregion // Private methods

        #region Internal Methods
        /// <summary>
        /// Drops everything cached from geometry or settings: both rectangle memos and every loaded
        /// image. TrackArea and EffectiveTrackArea only recompute when their memo is empty, so a
        /// change to padding, button settings, thickness or orientation is seen only after this
        /// runs. The Rect setter calls it on every assignment.
        /// </summary>
        internal void ResetCache()
		{
			this.cachedTrackArea				= Rectangle.Empty;
			this.cachedEffectiveTrackArea       = Rectangle.Empty;

            if ( this.cachedBitmaps != null && this.cachedBitmapStreams != null )
                this.ClearCachedBitmaps();

            // Array.Clear covers slots 0 to NextPosition - 1, which is every slot of both arrays.
            if ( this.cachedBitmaps != null )
                Array.Clear( this.cachedBitmaps, 0, (int)CachedBitmapIndex.NextPosition );

			if ( this.cachedBitmapStreams != null )
                Array.Clear( this.cachedBitmapStreams, 0, (int)CachedBitmapIndex.NextPosition );
		}
		#endregion // Internal Methods

		#region Public Methods

		/// <summary>
		/// Gets the point on <see cref="TrackArea"/> that corresponds to the passed-in value.
		/// </summary>
		/// <param name="value">The value that corresponds to the position on <see cref="TrackArea"/> for this element that you want to locate.</param>
		/// <returns>The point on the track area corresponding to the value.</returns>
        public int GetPointFromValue(int value)
        {
            // Returns the pixel offset of value within the track, or -1 when value is below
            // MinValue; PositionChildElements treats -1 as "no thumb". Horizontal offsets grow
            // from the left edge. Vertical offsets are measured from the top of the effective
            // track, so MaxValue maps near 0 and MinValue to its full height.
            int logicalValue = value - this.MinValue;
            if (logicalValue < 0)
                return -1;

            int basePoint = 0;

            double distancePerStep;
            // With a midpoint the track is split in two scales. Values up to the midpoint use
            // StepDistanceStart from 0. Later values use StepDistanceEnd from the midpoint's own
            // pixel, found by a recursive call that takes the first branch, so the recursion is
            // one level deep.
            if (this.TrackBarEditor.HasMidpoint)
            {
                if (value <= (int)this.TrackBarEditor.MidpointSettings.Value)
                    distancePerStep = this.StepDistanceStart;
                else
                {
                    // Example: Min 0, Max 10, midpoint 4, effective width 100. StepDistanceStart
                    // is 100 / 8 = 12.5 and StepDistanceEnd is 100 / 12 ≈ 8.33, so the midpoint
                    // lands at 50 - 1 = 49, and value 7 at 49 + 25 = 74, then 73 after the
                    // decrement. Each half of the track gets half the pixels, however many values
                    // it holds.
                    int midpoint = (int)this.TrackBarEditor.MidpointSettings.Value;
                    basePoint = this.GetPointFromValue((int)this.TrackBarEditor.MidpointSettings.Value);
                    distancePerStep = this.StepDistanceEnd;
                    logicalValue = value - midpoint;
                }
            }
            else
                distancePerStep = this.StepDistanceStart;

            // Vertical example with range 0 to 10, no midpoint and effective height 100: value 3
            // gives 100 - 30 = 70 and value 10 gives 0. No one-pixel decrement is applied on this
            // axis.
            if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
            {
                // Horizontal example without a midpoint: Min 0, Max 10 and effective width 100
                // give a step of 10, so value 3 gives 30 and then 29. Any positive result is moved
                // one pixel left; 0 stays 0.
                int retVal = (int)Math.Round(basePoint + (logicalValue * distancePerStep));
                if (retVal > 0)
                    retVal--;
                return retVal;
            }
            else
                return (int)Math.Round((double)(this.EffectiveTrackArea.Height - basePoint) - ((double)logicalValue * distancePerStep));
        }

		/// <summary>
		/// Converts a <see cref="Point"/> on the <see cref="TrackArea"/> into its corresponding value in the range <see cref="MinValue"/>-<see cref="MaxValue"/> based on the orientation of the track.
		/// </summary>
		/// <param name="location">The point you want to convert into a value.</param>
		/// <returns>The value corresponding to the point on the track area.</returns>
		/// <remarks>
		/// <para class="body">This member takes a point on the <see cref="TrackArea"/> and calculates a value in the range specified by <see cref="MinValue"/> and <see cref="MaxValue"/>. It calculates the value such that the minimum is greater than zero and less than the location of <see cref="TrackArea"/>, based on its origin. The <see cref="TrackArea"/> is origin located on its left/top coordinates depending its calcualted according to its <see cref="TrackBarEditor.Orientation"/>.</para>
		/// <para class="body">For example, if the <see cref="TrackBarEditor.Orientation"/> of the track is <see cref="Orientation.Horizontal"/> and you pass in a point whose X-coordinate is greater than zero and less than the width of <see cref="TrackArea"/>, a value corresponding to that position in the given range is returned.</para>
		/// <para class="code">
		/// [C#] int value = trackRect.GetValueFromPoint( point );
		/// </para>
		/// </remarks>
        public int GetValueFromPoint(Point location)
        {
            // The origin is the effective track's leading edge, X when horizontal and Y when
            // vertical, so callers can pass element coordinates directly. The two-argument
            // overload takes a different origin.
            int offset;
            if (this.TrackBarEditor.Orientation != Orientation.Horizontal)
                offset = this.EffectiveTrackArea.Y;
            else
                offset = this.EffectiveTrackArea.X;

            return this.GetValueFromPoint(location, offset);
        }

        internal int GetValueFromPoint(Point location, int offset)
        {
            // Inverse of GetPointFromValue. Points at or before the origin clamp to MinValue when
            // horizontal or MaxValue when vertical, and points at or past the effective length
            // clamp to the other end. Values in between are rounded to the nearest step with
            // Math.Round's default round-half-to-even rule.
            Orientation orientation = this.TrackBarEditor.Orientation;

            double distancePerStep;
            int basePoint = 0;
            Rectangle trackRect = this.EffectiveTrackArea;
            int midpointValue = 0;

            if (orientation == Orientation.Horizontal)
            {
                // Example with Min 0, Max 10, width 100, offset 0 and no midpoint: X 33 gives
                // round(3.3) = 3, and X 37 gives 4.
                int x = location.X - offset;
                if (x <= 0)
                    return this.MinValue;
                if (x >= (trackRect.Width))
                    return this.MaxValue;

                if (this.TrackBarEditor.HasMidpoint)
                {
                    int midpoint = (int)this.TrackBarEditor.MidpointSettings.Value;
                    basePoint = this.GetPointFromValue(midpoint);
                    // Past the midpoint pixel, the remaining distance is measured from that pixel
                    // with StepDistanceEnd and added to the midpoint value. Example, using the
                    // midpoint case from GetPointFromValue: X 74 is past 49, 25 / 8.33 rounds to
                    // 3, giving 4 + 3 + 0 = 7.
                    if (x <= basePoint)
                        distancePerStep = this.StepDistanceStart;
                    else
                    {
                        x -= basePoint;
                        distancePerStep = this.StepDistanceEnd;
                        midpointValue = midpoint - this.MinValue;
                    }
                }
                else
                    distancePerStep = this.StepDistanceStart;

                // MinValue is added back because both branches work in values relative to it;
                // midpointValue is 0 unless the point lies past the midpoint.
                return midpointValue + (int)Math.Round((double)x / distancePerStep) + this.MinValue;
            }
            else
            {
                // The vertical axis is inverted: y at or above the origin means MaxValue, and y at
                // or below the effective height means MinValue.
                int y = location.Y - offset;
                if (y <= 0)
                    return this.MaxValue;
                if (y >= (trackRect.Height))
                    return this.MinValue;

                if (this.TrackBarEditor.HasMidpoint)
                {
                    int midpoint = (int)this.TrackBarEditor.MidpointSettings.Value;
                    basePoint = this.GetPointFromValue(midpoint);
                    // For points above the midpoint pixel, adding basePoint turns trackRect.Height
                    // - y into the upper-half formula of GetPointFromValue solved for the value.
                    // Example: height 100, midpoint 4 at pixel 50, y 25 becomes 75, and (100 - 75)
                    // / 8.33 rounds to 3, giving 4 + 3 = 7.
                    if (y <= basePoint)
                    {
                        y += basePoint;
                        distancePerStep = this.StepDistanceEnd;
                        midpointValue = midpoint - this.MinValue;
                    }
                    else
                        distancePerStep = this.StepDistanceStart;
                }
                else
                    distancePerStep = this.StepDistanceStart;

                // Below the midpoint, or with no midpoint, the distance from the bottom edge is
                // divided by StepDistanceStart. Example without a midpoint, height 100 and range 0
                // to 10: y 70 gives round(30 / 10) = 3.
                return midpointValue + (int)Math.Round((double)(trackRect.Height - y) / distancePerStep) + this.MinValue;
            }
        }

		/// <summary>
		/// Returns the appearance to use for a decrement/increment or max/min button.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure that contains the resolved appearance.</param>
        /// <param name="requestedProps">Indicates the properties that need to be resolved.</param>
        /// <param name="buttonState">The <see cref="UIElementButtonState"/> that indicates whether the mouse is over or down over the button element.</param>
        /// <param name="role">The AppStyling role to use to resolve appearance, if any.</param>
        /// <param name="type">Specifies whether the button element is for a min max or decrement/increment button.</param>
        public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState, Infragistics.Win.AppStyling.UIRole role, TrackBarButtonType type)
        {
            // MouseDown takes precedence over MouseOver for the role state, matching the
            // pressed-before-hot order used when ResolveButtonAppearanceDefaults picks an image.
            bool isHotTracked = ( buttonState & UIElementButtonState.MouseOver ) != 0;
            bool isPressed = ( buttonState & UIElementButtonState.MouseDown ) != 0;
            Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;
            if (isPressed)
                roleState = Infragistics.Win.AppStyling.RoleState.Pressed;
            else if (isHotTracked)
                roleState = Infragistics.Win.AppStyling.RoleState.HotTracked;

            // Every Resolve*Appearance method here runs the same four stages: style before,
            // control settings, style after, then view-style defaults. The defaults fill only
            // properties that are still requested and not yet set, so anything resolved by an
            // earlier stage survives.
            AppStyling.ResolutionOrderInfo orderInfo = this.GetResolutionOrder();

            // Use the style first so we can override it with our appearance/override at control level appearances.
            //
            if (orderInfo.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            if (orderInfo.UseControlInfo)
            {
                // Owner settings for the Button area are applied before the editor's
                // ButtonSettings. ButtonSettings also receives the button state and type, so it
                // can resolve per-state and per-type settings.
                this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button, isHotTracked);

                if (this.TrackBarEditor.HasButtonSettings)
                    this.TrackBarEditor.ButtonSettings.ResolveAppearance(ref appearance, ref requestedProps, buttonState, type);
            }

            // Then use the style if it is requested afterwards
            //
            if (orderInfo.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            // Defaults run last with the same state flags that chose the role state, so the
            // default image shows the same pressed or hot state as any style appearance.
            this.ResolveButtonAppearanceDefaults(ref appearance, ref requestedProps, type, isPressed, isHotTracked);
        }

        /// <summary>
        /// Supplies built-in images, alignment and transparency for the buttons, by view style.
        /// Standard uses the no-theme images, which ignore state. Office2007 and Vista choose
        /// between normal, hot-tracked and pressed images, with pressed taking precedence. Min and
        /// max images also depend on orientation; increment and decrement do not. Any other view
        /// style adds nothing.
        /// </summary>
        internal void ResolveButtonAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TrackBarButtonType buttonType, bool isPressed, bool isHotTracked)
        {
            bool useHorizontalResources = this.TrackBarEditor.Orientation == Orientation.Horizontal;

                switch (this.TrackBarEditor.ViewStyleResolved)
                {
                    case TrackBarViewStyle.Standard:

                        //set the image, alignment, and flags
                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                        {
                            switch (buttonType)
                            {
                                case TrackBarButtonType.Decrement:
                                    appearance.Image = this.DecrementImageNoTheme;
                                    break;
                                case TrackBarButtonType.Increment:
                                    appearance.Image = this.IncrementImageNoTheme;
                                    break;
                                case TrackBarButtonType.Minimum:
                                    if (useHorizontalResources)
                                        appearance.Image = this.MinHorizontalImageNoTheme;
                                    else
                                        appearance.Image = this.MinVerticalImageNoTheme;
                                    break;
                                case TrackBarButtonType.Maximum:
                                    if (useHorizontalResources)
                                        appearance.Image = this.MaxHorizontalImageNoTheme;
                                    else
                                        appearance.Image = this.MaxVerticalImageNoTheme;
                                    break;

                            }
                            // XOR clears the Image bit here because the condition above proved it
                            // was set. It is cleared even when the chosen image is null, for
                            // example because of a missing resource, so no later stage fills it.
                            requestedProps ^= AppearancePropFlags.Image;
                        }

                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                        {
                            appearance.ImageHAlign = HAlign.Center;
                            requestedProps ^= AppearancePropFlags.ImageHAlign;
                        }

                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                        {
                            appearance.ImageVAlign = VAlign.Middle;
                            requestedProps ^= AppearancePropFlags.ImageVAlign;
                        }

                        break;

                    case TrackBarViewStyle.Office2007:

                        // Office2007 buttons get a transparent back colour, so only the button
                        // image paints over the element's Office2007 gradient from
                        // ResolveDefaultAppearance.
                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                        {
                            appearance.BackColor = Color.Transparent;
                            requestedProps ^= AppearancePropFlags.BackColor;
                        }

                        //set the image, alignment, and flags
                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                        {
                            switch (buttonType)
                            {
                                case TrackBarButtonType.Decrement:
                                    // Office2007 images also depend on the colour scheme. A scheme
                                    // other than Blue, Black or Silver gives a null image, which
                                    // still counts as resolved once the flag is cleared below.
                                    if (isPressed)
                                        appearance.Image = this.Office2007DecrementImagePressed;
                                    else if (isHotTracked)
                                        appearance.Image = this.Office2007DecrementImageHotTrack;
                                    else
                                        appearance.Image = this.Office2007DecrementImageNormal;
                                    break;
                                case TrackBarButtonType.Increment:
                                    if (isPressed)
                                        appearance.Image = this.Office2007IncrementImagePressed;
                                    else if (isHotTracked)
                                        appearance.Image = this.Office2007IncrementImageHotTrack;
                                    else
                                        appearance.Image = this.Office2007IncrementImageNormal;
                                    break;
                                case TrackBarButtonType.Minimum:
                                    if (isPressed)
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.Office2007MinHorizontalImagePressed;
                                        else
                                            appearance.Image = this.Office2007MinVerticalImagePressed;
                                    }
                                    else if (isHotTracked)
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.Office2007MinHorizontalImageHotTrack;
                                        else
                                            appearance.Image = this.Office2007MinVerticalImageHotTrack;
                                    }
                                    else
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.Office2007MinHorizontalImageNormal;
                                        else
                                            appearance.Image = this.Office2007MinVerticalImageNormal;
                                    }

                                    break;
                                case TrackBarButtonType.Maximum:
                                    if (isPressed)
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.Office2007MaxHorizontalImagePressed;
                                        else
                                            appearance.Image = this.Office2007MaxVerticalImagePressed;
                                    }
                                    else if (isHotTracked)
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.Office2007MaxHorizontalImageHotTrack;
                                        else
                                            appearance.Image = this.Office2007MaxVerticalImageHotTrack;
                                    }
                                    else
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.Office2007MaxHorizontalImageNormal;
                                        else
                                            appearance.Image = this.Office2007MaxVerticalImageNormal;
                                    }
                                    break;

                            }
                            requestedProps ^= AppearancePropFlags.Image;
                        }

                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                        {
                            appearance.ImageHAlign = HAlign.Center;
                            requestedProps ^= AppearancePropFlags.ImageHAlign;
                        }

                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                        {
                            appearance.ImageVAlign = VAlign.Middle;
                            requestedProps ^= AppearancePropFlags.ImageVAlign;
                        }

                        // Office2007 and Vista buttons set ThemedElementAlpha to Transparent next
                        // to their images. The Standard thumb defaults treat that same Transparent
                        // value as a reason to use their own images instead of themed drawing.
                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                        }

                        break;

                    case TrackBarViewStyle.Vista:

                        //set the image, alignment, and flags
                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                        {
                            switch (buttonType)
                            {
                                case TrackBarButtonType.Decrement:
                                    // Vista button images come from fixed slots with no colour
                                    // scheme, so only the state and orientation decide which one
                                    // is used.
                                    if (isPressed)
                                        appearance.Image = this.VistaDecrementImagePressed;
                                    else if (isHotTracked)
                                        appearance.Image = this.VistaDecrementImageHotTrack;
                                    else
                                        appearance.Image = this.VistaDecrementImageNormal;
                                    break;
                                case TrackBarButtonType.Increment:
                                    if (isPressed)
                                        appearance.Image = this.VistaIncrementImagePressed;
                                    else if (isHotTracked)
                                        appearance.Image = this.VistaIncrementImageHotTrack;
                                    else
                                        appearance.Image = this.VistaIncrementImageNormal;
                                    break;
                                case TrackBarButtonType.Minimum:
                                    if (isPressed)
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.VistaMinHorizontalImagePressed;
                                        else
                                            appearance.Image = this.VistaMinVerticalImagePressed;
                                    }
                                    else if (isHotTracked)
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.VistaMinHorizontalImageHotTrack;
                                        else
                                            appearance.Image = this.VistaMinVerticalImageHotTrack;
                                    }
                                    else
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.VistaMinHorizontalImageNormal;
                                        else
                                            appearance.Image = this.VistaMinVerticalImageNormal;
                                    }
                                    break;
                                case TrackBarButtonType.Maximum:
                                    if (isPressed)
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.VistaMaxHorizontalImagePressed;
                                        else
                                            appearance.Image = this.VistaMaxVerticalImagePressed;
                                    }
                                    else if (isHotTracked)
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.VistaMaxHorizontalImageHotTrack;
                                        else
                                            appearance.Image = this.VistaMaxVerticalImageHotTrack;
                                    }
                                    else
                                    {
                                        if (useHorizontalResources)
                                            appearance.Image = this.VistaMaxHorizontalImageNormal;
                                        else
                                            appearance.Image = this.VistaMaxVerticalImageNormal;
                                    }

                                    break;

                            }
                            requestedProps ^= AppearancePropFlags.Image;
                        }

                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                        {
                            appearance.ImageHAlign = HAlign.Center;
                            requestedProps ^= AppearancePropFlags.ImageHAlign;
                        }

                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                        {
                            appearance.ImageVAlign = VAlign.Middle;
                            requestedProps ^= AppearancePropFlags.ImageVAlign;
                        }

                        if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                        {
                            appearance.ThemedElementAlpha = Alpha.Transparent;
                            requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                        }
                        break;
                }
        }

        /// <summary>
        /// Only Office2007 gets element defaults: a dark-to-light glass gradient whose direction
        /// follows the orientation, GlassTop37 when horizontal and GlassLeft37 when vertical. For
        /// every other view style this method leaves all requested properties untouched.
        /// </summary>
        internal void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            switch (this.TrackBarEditor.ViewStyleResolved)
            {
                case TrackBarViewStyle.Office2007:
                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.TrackBarGradientDark;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.TrackBarGradientLight;
                        requestedProps ^= AppearancePropFlags.BackColor2;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                            appearance.BackGradientStyle = GradientStyle.GlassTop37;
                        else
                            appearance.BackGradientStyle = GradientStyle.GlassLeft37;

                        requestedProps ^= AppearancePropFlags.BackGradientStyle;
                    }

                    break;
            }
        }

		/// <summary>
		/// Returns the appearance to use for a thumb element.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure that contains the resolved appearance.</param>
		/// <param name="requestedProps">Indicates the properties that need to be resolved.</param>
		/// <param name="buttonState">The <see cref="UIElementButtonState"/> that indicates whether the mouse is over or down over the thumb element.</param>
		/// <param name="role">The AppStyling role to use to resolve appearance, if any.</param>
		public void ResolveThumbAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState, Infragistics.Win.AppStyling.UIRole role)
		{
			// Same decoding as the button version: a pressed thumb reports Pressed to the role
			// even while hot-tracked.
			bool isHotTracked = ( buttonState & UIElementButtonState.MouseOver ) != 0;
			bool isPressed = ( buttonState & UIElementButtonState.MouseDown ) != 0;
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;
			if ( isPressed )
				roleState = Infragistics.Win.AppStyling.RoleState.Pressed;
			else if ( isHotTracked )
				roleState = Infragistics.Win.AppStyling.RoleState.HotTracked;

			AppStyling.ResolutionOrderInfo orderInfo = this.GetResolutionOrder();

			// Use the style first so we can override it with our appearance/override at control level appearances.
			//
			if ( orderInfo.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, roleState );

			if ( orderInfo.UseControlInfo )
			{
                // The owner resolves a Custom area named Thumb before the editor's own thumb
                // appearances are merged. It passes isHotTracked so owner-level hot-tracking can
                // apply.
                this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, isHotTracked, "Thumb" );

				// Pressed and hot-track appearances are exclusive: a pressed thumb never merges
				// ThumbHotTrackAppearance, even with the mouse over it. ThumbAppearance is merged
				// after whichever state appearance applied.
				if ( isPressed )
				{
					if ( this.TrackBarEditor.HasThumbPressedAppearance )
						this.TrackBarEditor.ThumbPressedAppearance.MergeData( ref appearance, ref requestedProps );
				}
				else if ( isHotTracked && this.TrackBarEditor.HasThumbHotTrackAppearance )
					this.TrackBarEditor.ThumbHotTrackAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.TrackBarEditor.HasThumbAppearance )
					this.TrackBarEditor.ThumbAppearance.MergeData( ref appearance, ref requestedProps );
			}

			// Then use the style if it is requested afterwards
			//
			if ( orderInfo.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, roleState );

            // role is passed on because the Standard defaults call ResolveThumbAppearance again to
            // read the thumb's ThemedElementAlpha.
            this.ResolveThumbAppearanceDefaults(ref appearance, ref requestedProps, isPressed, isHotTracked, role);
		}

        /// <summary>
        /// Fills thumb defaults by view style. Standard sets border colours and, only when themed
        /// drawing is off or suppressed, the no-theme thumb image. Office2007 and Vista set a
        /// transparent back colour, a state image chosen like the buttons' images, centred
        /// alignment and a transparent ThemedElementAlpha.
        /// </summary>
        internal void ResolveThumbAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isPressed, bool isHotTracked, Infragistics.Win.AppStyling.UIRole role)
        {
            bool useHorizontalResources = this.TrackBarEditor.Orientation == Orientation.Horizontal;

            switch (this.TrackBarEditor.ViewStyleResolved)
            {
                case TrackBarViewStyle.Standard:

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = SystemColors.WindowFrame;
                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) && (requestedProps & AppearancePropFlags.BorderColor3DBase) != 0)
                    {
                        // Uses the back colour already resolved in this call when there is one,
                        // else SystemColors.Control, so the 3D border shades are based on the
                        // thumb's face colour.
                        appearance.BorderColor3DBase = appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor;
                        requestedProps ^= AppearancePropFlags.BorderColor3DBase;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        UltraControlBase control = this.Control as UltraControlBase;

                        AppearanceData tempAppearance = new AppearanceData();
                        AppearancePropFlags flags = AppearancePropFlags.ThemedElementAlpha;
                        // The nested resolution asks only for ThemedElementAlpha. Image is not in
                        // those flags, so the nested call's Standard branch skips this block, and
                        // the recursion stops after one level.
                        this.ResolveThumbAppearance(ref tempAppearance, ref flags, UIElementButtonState.Normal, role);

                        // The no-theme image is used when the control is not an UltraControlBase,
                        // does not use OS themes, no theme is active, or the resolved alpha is
                        // Transparent. Otherwise Image stays requested and unset here.
                        if (control == null || !control.UseOsThemesResolved || XPThemes.IsThemeActive == false || tempAppearance.ThemedElementAlpha == Alpha.Transparent)
                        {
                            if (useHorizontalResources)
                            {
                                if (isPressed)
                                    appearance.Image = this.ThumbHorizontalNoThemePressed;
                                else
                                    appearance.Image = this.ThumbHorizontalNoTheme;
                            }
                            else
                            {
                                if (isPressed)
                                    appearance.Image = this.ThumbVerticalNoThemePressed;
                                else
                                    appearance.Image = this.ThumbVerticalNoTheme;
                            }

                            // Unlike the other defaults, the Image flag is cleared only when an
                            // image was actually assigned.
                            requestedProps ^= AppearancePropFlags.Image;
                        }
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    break;

                case TrackBarViewStyle.Office2007:

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        // Office2007 and Vista thumbs default to a transparent back colour and
                        // rely on their state image for the look.
                        appearance.BackColor = Color.Transparent;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        if (isPressed)
                        {
                            if (useHorizontalResources)
                                appearance.Image = this.Office2007ThumbPressedImageHorizontal;
                            else
                                appearance.Image = this.Office2007ThumbPressedImageVertical;
                        }
                        else if (isHotTracked)
                        {
                            if (useHorizontalResources)
                                appearance.Image = this.Office2007ThumbHotTrackImageHorizontal;
                            else
                                appearance.Image = this.Office2007ThumbHotTrackImageVertical;
                        }
                        else
                        {
                            if (useHorizontalResources)
                                appearance.Image = this.Office2007ThumbNormalImageHorizontal;
                            else
                                appearance.Image = this.Office2007ThumbNormalImageVertical;
                        }
                        requestedProps ^= AppearancePropFlags.Image;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }

                    break;

                case TrackBarViewStyle.Vista:

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Color.Transparent;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        if (isPressed)
                        {
                            if (useHorizontalResources)
                                appearance.Image = this.VistaThumbPressedImageHorizontal;
                            else
                                appearance.Image = this.VistaThumbPressedImageVertical;
                        }
                        else if (isHotTracked)
                        {
                            if (useHorizontalResources)
                                appearance.Image = this.VistaThumbHotTrackImageHorizontal;
                            else
                                appearance.Image = this.VistaThumbHotTrackImageVertical;
                        }
                        else
                        {
                            if (useHorizontalResources)
                                appearance.Image = this.VistaThumbNormalImageHorizontal;
                            else
                                appearance.Image = this.VistaThumbNormalImageVertical;
                        }
                        requestedProps ^= AppearancePropFlags.Image;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    break;
            }
        }

		/// <summary>
		/// Returns the appearance to use for tickmark, decrement/increment or max/min button.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure that contains the resolved appearance.</param>
		/// <param name="requestedProps">Indicates the properties that need to be resolved.</param>
		/// <param name="role">The AppStyling role to use to resolve appearance, if any.</param>
		/// <param name="type">The type of tickmark element.</param>
		public void ResolveTickmarkAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role, TickmarkType type)
		{
			// Tickmarks have no state, so roles are always asked for Normal. Control-level
			// settings come only from the editor's tickmark settings for the given type; the owner
			// is not consulted.
			AppStyling.ResolutionOrderInfo orderInfo = this.GetResolutionOrder();

			// Use the style first so we can override it with our appearance/override at control level appearances.
			//
			if ( orderInfo.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( orderInfo.UseControlInfo )
			{
				switch ( type )
				{
					case TickmarkType.Major:
						// The appearance is merged only when both the settings object and its
						// appearance exist, so a tickmark type with no settings falls straight
						// through to the style-after stage and the defaults.
						if ( this.TrackBarEditor.HasTickmarkSettingsMajor )
						{
							if ( this.TrackBarEditor.TickmarkSettingsMajor.HasAppearance )
								this.TrackBarEditor.TickmarkSettingsMajor.Appearance.MergeData( ref appearance, ref requestedProps );
						}
						break;
					case TickmarkType.Minor:
						if ( this.TrackBarEditor.HasTickmarkSettingsMinor )
						{
							if ( this.TrackBarEditor.TickmarkSettingsMinor.HasAppearance )
								this.TrackBarEditor.TickmarkSettingsMinor.Appearance.MergeData( ref appearance, ref requestedProps );
						}
						break;
					case TickmarkType.Midpoint:
						if ( this.TrackBarEditor.HasMidpointSettings )
						{
							if ( this.TrackBarEditor.MidpointSettings.HasAppearance )
								this.TrackBarEditor.MidpointSettings.Appearance.MergeData( ref appearance, ref requestedProps );
						}
						break;
				}
			}

			// Then use the style if it is requested afterwards
			//
			if ( orderInfo.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

            this.ResolveTickmarkAppearanceDefaults(ref appearance, ref requestedProps, type);
		}

        /// <summary>
        /// Applies the Office2007 tick colours first. For any view style, a back colour still unset
        /// afterwards falls to the shared default at the end.
        /// </summary>
        internal void ResolveTickmarkAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TickmarkType type)
        {
            switch (this.TrackBarEditor.ViewStyleResolved)
            {
                case TrackBarViewStyle.Office2007:
                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        // In Office2007 the midpoint uses the dark tone, with the light tone as
                        // BackColor2. Major and minor ticks use the light tone as a flat colour.
                        if (type == TickmarkType.Midpoint)
                            appearance.BackColor = Office2007ColorTable.Colors.TrackBarMidpointTickmarkDark;
                        else
                            appearance.BackColor = Office2007ColorTable.Colors.TrackBarMidpointTickmarkLight;

                        requestedProps ^= AppearancePropFlags.BackColor;
                    }
                    // For major and minor ticks BackColor2 stays requested here; nothing in this
                    // method fills it for them.
                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        // TickmarkType.Major and TickmarkType.Minor don't appear to require BackColor2, just the TickmarkType.Midpoint
                        if (type == TickmarkType.Midpoint)
                        {
                            appearance.BackColor2 = Office2007ColorTable.Colors.TrackBarMidpointTickmarkLight;
                            requestedProps ^= AppearancePropFlags.BackColor2;
                        }
                    }

                    break;
            }

            //Adding backcolor resolution code that is common to all viewstyles at the end, for each viewstyle--
            // this allows each other viewstyle's appearance settings to be used when its set at the control
            // level (as it previously was) and then applied with the above code if it isn't set.
            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                UltraControlBase control = this.Control as UltraControlBase;
                // ControlText when the control is an UltraControlBase that does not use OS themes,
                // or when themes are unsupported. Otherwise the back colour is DarkGray, including
                // when the control is not an UltraControlBase but themes are supported.
                if ((control != null && !control.UseOsThemesResolved) || XPThemes.ThemesSupported == false)
                    appearance.BackColor = SystemColors.ControlText;
                else
                    appearance.BackColor = Color.DarkGray;

                requestedProps ^= AppearancePropFlags.BackColor;
            }
        }

		/// <summary>
		/// Returns the appearance to use for track element.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure that contains the resolved appearance.</param>
		/// <param name="requestedProps">Indicates the properties that need to be resolved.</param>
		/// <param name="role">The AppStyling role to use to resolve appearance, if any.</param>
		public void ResolveTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role)
		{
			// The owner resolves a Custom area named Track with hot-tracking off, then the
			// editor's TrackAppearance merges. The track itself has no pressed or hot state.
			AppStyling.ResolutionOrderInfo orderInfo = this.GetResolutionOrder();

			// Use the style first so we can override it with our appearance/override at control level appearances.
			//
			if ( orderInfo.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( orderInfo.UseControlInfo )
			{
				this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, false, "Track" );

				if ( this.TrackBarEditor.HasTrackAppearance )
					this.TrackBarEditor.TrackAppearance.MergeData( ref appearance, ref requestedProps );
			}

			// Then use the style if it is requested afterwards
			//
			if ( orderInfo.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			
            this.ResolveTrackAppearanceDefaults(ref appearance, ref requestedProps);
		}

        /// <summary>
        /// Fills track defaults by view style: system colours for Standard, a two-tone gradient for
        /// Office2007, and a stretched background image for Vista. Each property is set only if it
        /// is still requested and unset.
        /// </summary>
        internal void ResolveTrackAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            switch (this.TrackBarEditor.ViewStyleResolved)
            {
                case TrackBarViewStyle.Standard:

                    UltraControlBase control  = this.Control as UltraControlBase;

                    // Flat mode swaps the two dark system colours between the back colour and the
                    // border: flat gives a ControlDark back with a ControlDarkDark border, and
                    // non-flat gives the reverse. A control that is not an UltraControlBase counts
                    // as not flat.
                    bool flatModeActive = (control != null) ? control.UseFlatModeResolved : false ;

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        if (flatModeActive)
                            appearance.BackColor = SystemColors.ControlDark;
                        else
                            appearance.BackColor = SystemColors.ControlDarkDark;

                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        // BackColor2 and BorderColor2 take light system colours in both modes,
                        // giving the track a light second tone whatever the flat setting.
                        appearance.BackColor2 = SystemColors.ControlLight;
                        requestedProps ^= AppearancePropFlags.BackColor2;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        if (flatModeActive)
                            appearance.BorderColor = SystemColors.ControlDarkDark;
                        else
                            appearance.BorderColor = SystemColors.ControlDark;

                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) && (requestedProps & AppearancePropFlags.BorderColor2) != 0)
                    {
                        appearance.BorderColor2 = SystemColors.ControlLightLight;
                        requestedProps ^= AppearancePropFlags.BorderColor2;
                    }

                    break;

                case TrackBarViewStyle.Office2007:

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        // Office2007 track colours come from the active colour table, so they
                        // follow the scheme without any cached images.
                        appearance.BackColor = Office2007ColorTable.Colors.TrackBarTrackGradientDark;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.TrackBarTrackGradientLight;
                        requestedProps ^= AppearancePropFlags.BackColor2;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }
                    break;

                case TrackBarViewStyle.Vista:

                    // The Vista track uses a stretched background image instead of colours.
                    // Margins of 1 keep a one-pixel edge on each side out of the stretch.
                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground) && (requestedProps & AppearancePropFlags.ImageBackground) != 0)
                    {
                        if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                            appearance.ImageBackground = this.VistaTrackHorizontal;
                        else
                            appearance.ImageBackground = this.VistaTrackVertical;

                        requestedProps ^= AppearancePropFlags.ImageBackground;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStretchMargins) && (requestedProps & AppearancePropFlags.ImageBackgroundStretchMargins) != 0)
                    {
                        appearance.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(1, 1, 1, 1);
                        requestedProps ^= AppearancePropFlags.ImageBackgroundStretchMargins;
                    }

                    if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }
                    break;
            }
        }

		/// <summary>
		/// Overriden. Resets the appearance to its default. 
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> to reset that can be anything depending on the implementation of this <see cref="UIElement"/>.</param>
		/// <param name="requestedProps">Indicates which properties need to be reset.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Owner appearance comes first, then ResolveDefaultAppearance fills anything still
            // unset, which only happens for the Office2007 view style.
            this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps);

            this.ResolveDefaultAppearance(ref appearance, ref requestedProps);
        }

		/// <summary>
		/// Overriden. Called when the element is just about to be edit mode (but before it's entered edit mode).
		/// </summary>
		internal override void OnBeforeEnterEditMode()
		{
            // The base runs first. The hook is added only if it is not already present, so
            // repeated edits on the same element share one handler.
            base.OnBeforeEnterEditMode();
            if ( this.haveHookedOnMouseWheel == false )
                this.HookOwningControlOnMouseWheel(false);			
		}

		/// <summary>
		/// Overriden. Called when the element is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			// clean up our cached bitmaps if we have any
			this.ClearCachedBitmaps();
			// Unhooking also runs when no hook was added. That is harmless, because removing a
			// handler that is not attached to an event does nothing, and it resets the flag.
			// base.OnDispose runs last.
			this.HookOwningControlOnMouseWheel(true);
			base.OnDispose();
		}

		/// <summary>
		/// Overriden. Positions the child elements of the EmbeddableUIElement
		/// </summary>
		protected override void PositionChildElements()
		{
			// Rebuilds the child list in a fixed order: track area, three tickmark areas, buttons,
			// then the thumb. Elements that ExtractExistingElement finds in the old list are
			// reused, and a new one is created only when it returns null. A negative inner width
			// skips layout entirely.
			Rectangle effectiveRect = this.RectInsideBorders;
			if ( effectiveRect.Width < 0 )
				return;

			// The old collection is kept in a local so that reusable elements can still be
			// extracted from it after the field is cleared below.
			UIElementsCollection childElements = this.ChildElements;

			// since we don't want to use the childElements collection directly, clear it out to avoid the non editor element checks.
			this.childElementsCollection = null;

			Orientation orient = this.TrackBarEditor.Orientation;

			// These two flags decide which buttons are built. TrackArea reads the same flags when
			// it reserves their space.
			bool showMinMax = this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved;
			bool showIncrementDecrement = this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved;

			#region Generate and position the track area
			// The track area element covers TrackArea exactly. Its Rect is read back later as the
			// base for the thumb position.
			TrackAreaUIElement trackAreaElement = ExtractExistingElement( childElements, typeof(TrackAreaUIElement), true ) as TrackAreaUIElement;

			// if we don't have an existing element, create a new one
			if ( trackAreaElement == null )
				trackAreaElement = new TrackAreaUIElement( this );

			// position the track area element
			trackAreaElement.Rect = this.TrackArea;
			this.ChildElements.Add( trackAreaElement );
			#endregion

			#region Generate and position the tickmark areas
			// Major and minor tickmark areas share one rectangle: the track's extent along the
			// axis and the element's full extent across it. The midpoint area gets its own narrow
			// band.
			Rectangle tickmarkArea = this.TickmarkArea;
			// The TickmarkType argument is passed so each of the three tickmark areas is looked up
			// by kind, not just by element type.
			TickmarkAreaUIElement majorTickmarkAreaElement = ExtractExistingElement( childElements, typeof(TickmarkAreaUIElement), true, TickmarkType.Major ) as TickmarkAreaUIElement;

			// if we don't have an existing element, create a new one
			if ( majorTickmarkAreaElement == null )
				majorTickmarkAreaElement = new TickmarkAreaUIElement( this, TickmarkType.Major );

			// position the track area element
			majorTickmarkAreaElement.Rect = tickmarkArea;
			// All three tickmark areas are added whatever their visibility settings.
			this.ChildElements.Add( majorTickmarkAreaElement );

			TickmarkAreaUIElement minorTickmarkAreaElement = ExtractExistingElement( childElements, typeof(TickmarkAreaUIElement), true, TickmarkType.Minor ) as TickmarkAreaUIElement;

			// if we don't have an existing element, create a new one
			if ( minorTickmarkAreaElement == null )
				minorTickmarkAreaElement = new TickmarkAreaUIElement( this, TickmarkType.Minor );

			// position the track area element
			minorTickmarkAreaElement.Rect = tickmarkArea;
			this.ChildElements.Add( minorTickmarkAreaElement );

			TickmarkAreaUIElement midpointTickmarkAreaElement = ExtractExistingElement( childElements, typeof(TickmarkAreaUIElement), true, TickmarkType.Midpoint ) as TickmarkAreaUIElement;

            // if we don't have an existing element, create a new one
            if (midpointTickmarkAreaElement == null)
                midpointTickmarkAreaElement = new TickmarkAreaUIElement(this, TickmarkType.Midpoint);

            // position the track area element
            midpointTickmarkAreaElement.Rect = this.MidpointTickmarkArea;
            this.ChildElements.Add(midpointTickmarkAreaElement);
            #endregion

            #region Generate and position the buttons

            // The build order min, decrement, increment, max is what PositionButtons assumes. Min
            // and max are added only as a pair, and so are decrement and increment, so the count
            // is 0, 2 or 4.
            List<TrackBarButtonUIElement> buttons = new List<TrackBarButtonUIElement>();

            if (showMinMax)
            {
                TrackBarButtonUIElement minButtonElement = ExtractExistingElement(childElements, typeof(TrackBarButtonUIElement), true, TrackBarButtonType.Minimum) as TrackBarButtonUIElement;

                if (minButtonElement == null)
                    minButtonElement = new TrackBarButtonUIElement(TrackBarButtonType.Minimum, this);

                buttons.Add(minButtonElement);
            }

            if (showIncrementDecrement)
            {
                TrackBarButtonUIElement decButtonElement = ExtractExistingElement(childElements, typeof(TrackBarButtonUIElement), true, TrackBarButtonType.Decrement) as TrackBarButtonUIElement;

                if (decButtonElement == null)
                    decButtonElement = new TrackBarButtonUIElement(TrackBarButtonType.Decrement, this);

                TrackBarButtonUIElement incButtonElement = ExtractExistingElement(childElements, typeof(TrackBarButtonUIElement), true, TrackBarButtonType.Increment) as TrackBarButtonUIElement;

                if (incButtonElement == null)
                    incButtonElement = new TrackBarButtonUIElement(TrackBarButtonType.Increment, this);

                buttons.Add(decButtonElement);
                buttons.Add(incButtonElement);
            }

            if (showMinMax)
            {

                TrackBarButtonUIElement maxButtonElement = ExtractExistingElement(childElements, typeof(TrackBarButtonUIElement), true, TrackBarButtonType.Maximum) as TrackBarButtonUIElement;

                if (maxButtonElement == null)
                    maxButtonElement = new TrackBarButtonUIElement(TrackBarButtonType.Maximum, this);

                buttons.Add(maxButtonElement);
            }

            // The buttons are added to ChildElements inside PositionButtons, not here.
            this.PositionButtons(buttons);

            #endregion

            #region Generate and position the thumb

            // EditorValue is null for DBNull, non-int and out-of-range values, so no thumb is
            // added in any of those cases.
            object editorValue = this.EditorValue;
			
			// Only add the thumb if we have a non DBNull value
			if ( editorValue != null && editorValue != DBNull.Value )
			{
				TrackBarThumbUIElement thumbElement = ExtractExistingElement( childElements, typeof(TrackBarThumbUIElement), true ) as TrackBarThumbUIElement;

				// if we don't have an existing element, create a new one
				if ( thumbElement == null )
					thumbElement = new TrackBarThumbUIElement( this );

				// ThumbOffset shifts the thumb across the axis directly; along the axis it acts
				// only through LogicalThumbOffset.
				Size thumbSize				= this.TrackBarEditor.ThumbSizeResolved;
				Point thumbOffset			= this.TrackBarEditor.ThumbOffset;
				// A value below MinValue gives -1, and the check below then leaves the thumb out.
				int thumbStartingLocation	= this.GetPointFromValue( (int)editorValue );

				// Fix for bug BR15557 - if the editor value is out of bounds ignore the value change
				// and don't draw the thumb
				if ( thumbStartingLocation > -1 )
				{
                    // get the rectangle for our track element since we'll need it
                    Rectangle trackElementRect = trackAreaElement.Rect;

                    // TrackRect, the drawn bar, is the reference for centring across the axis.
                    // trackElementRect, the full TrackArea, is the reference along it.
                    Rectangle trackRect = this.TrackRect;

					if ( orient == Orientation.Horizontal )
					{
						// Example: trackRect Y 20, height 4 and thumb height 18 give 20 + 2 - 9 =
						// 13, and ThumbOffset.Y is then added.
						int trackCenter = trackRect.Y + ( trackRect.Height / 2 ) - ( thumbSize.Height / 2 );

                        // The thumb's left edge is placed at TrackArea.X plus the value's pixel.
                        // EffectiveTrackArea is inset by about half a thumb, so the thumb's centre
                        // lands on the effective track. Example: TrackArea X 74, thumb width 11
                        // and offset 0 make AdditionalTrackExtentMin 5, and value pixel 29 puts
                        // the thumb at X 103, centre about 108 = 79 + 29.
                        thumbElement.Rect = new Rectangle( trackElementRect.X + thumbStartingLocation + this.LogicalThumbOffset, trackCenter + thumbOffset.Y, thumbSize.Width, thumbSize.Height );
					}
					else
					{
						int trackCenter = trackRect.X + ( trackRect.Width / 2 ) - ( thumbSize.Width / 2 );

                        // Vertical pixels count down from the top, so a larger value gives a
                        // smaller Y. The top edge of the thumb sits at TrackArea.Y plus that pixel
                        // plus any LogicalThumbOffset.
                        thumbElement.Rect = new Rectangle( trackCenter + thumbOffset.X, trackElementRect.Y + thumbStartingLocation + this.LogicalThumbOffset, thumbSize.Width, thumbSize.Height );
					}
					
					this.ChildElements.Add( thumbElement );
				}
			}
			#endregion
		}

        /// <summary>
        /// A band as thick as the midpoint tick, centred on the middle of TrackArea and spanning
        /// the inner element across the axis. Example, horizontal: TrackArea X 74, width 124 and
        /// thickness 3 give X = 74 + 62 - 1 = 135, width 3, and the full inner height.
        /// </summary>
        private Rectangle MidpointTickmarkArea
        {
            get
            {
                Rectangle trackArea = this.TrackArea;

                int thickness = this.TrackBarEditor.MidpointSettings.ThicknessResolved;

                TickmarkLocation location = this.TrackBarEditor.MidpointSettings.LocationResolved;
                int tickmarkOffset = location == TickmarkLocation.Center ? 0 : this.TrackBarEditor.MidpointSettings.TrackOffset;
                int dimension = this.TrackBarEditor.MidpointSettings.ExtentResolved;

                if (this.TrackBarEditor.MidpointSettings.LocationResolved != TickmarkLocation.Center)
                    dimension = (dimension + tickmarkOffset) * 2;

                Rectangle rectInsideBorders = RectInsideBorders;

                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    // X = TrackArea.X + trackarea.width = thickness / 2
                    // Y = RectInsideBorders.Y
                    // width = thickness
                    // height = RectInsideBorders.Height
                    int x = trackArea.X + ( trackArea.Width / 2 ) - ( thickness / 2 );

                    return new Rectangle(x, rectInsideBorders.Y, thickness, rectInsideBorders.Height);
                }
                else
                {
                    // X = RectInsideBorders.X
                    // Y = TrackArea.Y + trackarea.height = thickness / 2
                    // width = RectInsideBorders.Width
                    // height = thickness
                    int y = trackArea.Y + ( trackArea.Height / 2 ) - ( thickness / 2 );

                    return new Rectangle(rectInsideBorders.X, y, rectInsideBorders.Width, thickness);
                }
            }
        }

        /// <summary>
        /// Pixels kept free at the maximum end so the thumb stays within the track: half the thumb
        /// length adjusted by the along-axis ThumbOffset, never below 0. Horizontal example: width
        /// 11 and offset X 2 give 5 + 2 = 7 at the right, while the Min extent is 5 - 2 = 3.
        /// Vertical uses the height and subtracts offset Y, because the maximum is at the top.
        /// </summary>
        internal int AdditionalTrackExtentMax
        {
            get
            {
                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    Size thumbSize = this.TrackBarEditor.ThumbSizeResolved;
                    int thumbWidth = thumbSize.Width;
                    Point thumbOffset = this.TrackBarEditor.ThumbOffset;
                    int thumbOffsetX = thumbOffset.X;

                    return Math.Max(0, thumbWidth / 2 + thumbOffsetX);
                }
                else
                {
                    Size thumbSize = this.TrackBarEditor.ThumbSizeResolved;
                    int thumbHeight = thumbSize.Height;
                    Point thumbOffset = this.TrackBarEditor.ThumbOffset;
                    int thumbOffsetY = thumbOffset.Y;

                    return Math.Max(0, thumbHeight / 2 - thumbOffsetY);
                }
            }
        }

        /// <summary>
        /// Counterpart at the minimum end (left or bottom), with the offset sign reversed. Together
        /// with AdditionalTrackExtentMax it turns TrackArea into EffectiveTrackArea.
        /// </summary>
        internal int AdditionalTrackExtentMin
        {
            get
            {

                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    Size thumbSize = this.TrackBarEditor.ThumbSizeResolved;
                    int thumbWidth = thumbSize.Width;
                    Point thumbOffset = this.TrackBarEditor.ThumbOffset;
                    int thumbOffsetX = thumbOffset.X;

                    return Math.Max(0, thumbWidth / 2 - thumbOffsetX);
                }
                else
                {
                    Size thumbSize = this.TrackBarEditor.ThumbSizeResolved;
                    int thumbHeight = thumbSize.Height;
                    Point thumbOffset = this.TrackBarEditor.ThumbOffset;
                    int thumbOffsetY = thumbOffset.Y;

                    return Math.Max(0, thumbHeight / 2 + thumbOffsetY);
                }
            }
        }
        #endregion // Public Methods

        #endregion // Methods

        #region Properties

        #region Private and Internal read-only properties

        /// <summary>
        /// Standard-style decrement image, shared by both orientations, unlike the min and max
        /// images. It loads on first use.
        /// </summary>
        private Image DecrementImageNoTheme
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.DecrementImageNoTheme );
			}
		}

        /// <summary>
        /// The value the element displays: the live editor value while this element is being
        /// edited, otherwise the owner's value passed through the editor's data filter. Anything
        /// but an int within MinValue..MaxValue becomes null. Example: with range 0 to 10 a value
        /// of 12 becomes null, so no thumb is drawn and a track click sets the value.
        /// </summary>
        internal object EditorValue
        {
            get
            {
                object val;

                if (this.TrackBarEditor.ElementBeingEdited == this)
                    val = this.TrackBarEditor.EditorValue;
                else
                {
                    //get the value from the control
                    val = this.Owner.GetValue(this.OwnerContext);
                    // The filter converts from the owner's representation to the editor's before
                    // the int check below, so owner values stored as other types can still become
                    // ints.
                    val = this.TrackBarEditor.GetDataFilteredDestinationValue(val, ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext);
                }

                // The type must be exactly int, so a long or short value in range still becomes
                // null.
                if (val != null)
                {
                    // we certainly don't want to do anything with DBNulls. The
                    // code below would otherwise cast the val and throw an exception
                    //
                    if (typeof(int) != val.GetType() || ((int)val < this.MinValue || (int)val > this.MaxValue))
                        val = null;
                }
                return val;
            }
        }

		/// <summary>
		/// Loads on first use, like the other no-theme images, and is one of the images
		/// IsDefaultNonThemeImage recognises.
		/// </summary>
		private Image IncrementImageNoTheme
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.IncrementImageNoTheme );
			}
		}

		/// <summary>
		/// Settable from outside this class; none of the layout, value or appearance code in this
		/// element reads it.
		/// </summary>
		internal bool IsThumbDragging
		{
			get
			{
				return this.isThumbDragging;
			}
			set
			{
				this.isThumbDragging = value;
			}
		}

        /// <summary>
        /// Extra along-axis shift of the thumb. It is 0 when ThumbOffset is zero, negative or below
        /// half the thumb length; otherwise it is the excess. Example, horizontal: width 11 and
        /// offset X 7 give 7 - 5 = 2, and offset 4 gives 0. Vertical subtracts one more pixel, so
        /// height 11 and offset Y 7 give 1.
        /// </summary>
        internal int LogicalThumbOffset
        {
            get
            {
                Point thumbOffset = this.TrackBarEditor.ThumbOffset;
                int halfThumbWidth, halfThumbHeight;

                // we don't want to return anything if the thumb offset is 0
                // or . This means that the thumb will start out right underneath twards the left/bottom
                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    // for readability - no need to fetch this value twice
                    Size thumbSize = this.TrackBarEditor.ThumbSizeResolved;
                    halfThumbWidth = thumbSize.Width / 2;

                    // we don't want to return anything if the thumb offset is 0
                    // or if the offset is less than the thum's width; this means that the thumb will start out right underneath...
                    // towards the left/bottom
                    if (thumbOffset.X <= 0 || thumbOffset.X < halfThumbWidth)
                        return 0;

                    // if we're here, return a valid number - thumb will be a little right of the start
                    return thumbOffset.X - halfThumbWidth;
                }
                else
                {
                    // for readability - no need to fetch this value twice
                    Size thumbSize = this.TrackBarEditor.ThumbSizeResolved;
                    halfThumbHeight = thumbSize.Height / 2;

                    // we don't want to return anything if the thumb offset is 0
                    // or if the offset is less than the thum's height; this means that the thumb will start out right underneath...
                    // towards the left/bottom
                    if (thumbOffset.Y <= 0 || thumbOffset.Y < halfThumbHeight)
                        return 0;

                    // if we're here, return a valid number - thumb will be a little right of the start
                    return thumbOffset.Y - halfThumbHeight - 1;
                }
            }
        }

        /// <summary>
        /// Used by the Standard defaults for a Maximum button on a horizontal track;
        /// MaxVerticalImageNoTheme serves vertical ones.
        /// </summary>
        private Image MaxHorizontalImageNoTheme
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.MaxHorizontalImageNoTheme );
			}
		}

		/// <summary>
		/// Range maximum from the owner for this context. It falls back to the editor's MaxValue
		/// when there is no owner or context, returns 10 when the owner gives null or DBNull, and
		/// throws InvalidCastException for any value that is not exactly an int.
		/// </summary>
		internal int MaxValue
		{
			get
			{
				// if we don't have anyone to ask, return a sensible value
				if ( this.Owner == null || this.OwnerContext == null )
                    return this.TrackBarEditor.MaxValue;

				object value = this.Owner.GetMaxValue( this.OwnerContext );

				if ( value == null || value == DBNull.Value )
					return 10;

				if ( value.GetType() != typeof( int ) )
					throw new InvalidCastException( SR.GetString( "LE_InvalidCastException_TrackBarOwner_MaxValue" ) );

				return (int)value;
			}
		}

		private Image MaxVerticalImageNoTheme
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.MaxVerticalImageNoTheme );
			}
		}

		/// <summary>
		/// The Standard Minimum button reads this image on horizontal tracks and
		/// MinVerticalImageNoTheme otherwise.
		/// </summary>
		private Image MinHorizontalImageNoTheme
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.MinHorizontalImageNoTheme );
			}
		}

		/// <summary>
		/// Range minimum, resolved like MaxValue. It falls back to the editor's MinValue without an
		/// owner or context and to 0 for null or DBNull, and throws InvalidCastException for any
		/// other non-int value.
		/// </summary>
		internal int MinValue
		{
			get
			{
				// if we don't have anyone to ask, return a sensible value
				if ( this.Owner == null || this.OwnerContext == null )
					return this.TrackBarEditor.MinValue;

				object value = this.Owner.GetMinValue( this.OwnerContext );

				if ( value == null || value == DBNull.Value )
					return 0;

				if ( value.GetType() != typeof( int ) )
					throw new InvalidCastException( SR.GetString( "LE_InvalidCastException_TrackBarOwner_MinValue" ) );

				return (int)value;
			}
		}

		private Image MinVerticalImageNoTheme
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.MinVerticalImageNoTheme );
			}
		}

		/// <summary>
		/// Like every Office2007* image property, it reads the colour scheme on each call, so a
		/// scheme change picks another cache slot at once. Schemes other than Blue, Black and
		/// Silver give null.
		/// </summary>
		private Image Office2007DecrementImageHotTrack
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueDecrementImageHotTrack; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackDecrementImageHotTrack; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverDecrementImageHotTrack; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		/// <summary>
		/// Normal-state image, used when a decrement button is neither pressed nor hot-tracked.
		/// </summary>
		private Image Office2007DecrementImageNormal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueDecrementImageNormal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackDecrementImageNormal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverDecrementImageNormal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		/// <summary>
		/// Chosen for a pressed decrement button even while the mouse is also over it.
		/// </summary>
		private Image Office2007DecrementImagePressed
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueDecrementImagePressed; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackDecrementImagePressed; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverDecrementImagePressed; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007IncrementImageHotTrack
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueIncrementImageHotTrack; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackIncrementImageHotTrack; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverIncrementImageHotTrack; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007IncrementImageNormal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueIncrementImageNormal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackIncrementImageNormal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverIncrementImageNormal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007IncrementImagePressed
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueIncrementImagePressed; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackIncrementImagePressed; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverIncrementImagePressed; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		/// <summary>
		/// Horizontal and vertical max images occupy separate slots;
		/// ResolveButtonAppearanceDefaults picks one by the editor's orientation each time it
		/// resolves.
		/// </summary>
		private Image Office2007MaxHorizontalImageHotTrack
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMaxHorizontalImageHotTrack; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMaxHorizontalImageHotTrack; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMaxHorizontalImageHotTrack; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MaxHorizontalImageNormal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMaxHorizontalImageNormal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMaxHorizontalImageNormal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMaxHorizontalImageNormal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MaxHorizontalImagePressed
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMaxHorizontalImagePressed; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMaxHorizontalImagePressed; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMaxHorizontalImagePressed; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MaxVerticalImageHotTrack
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMaxVerticalImageHotTrack; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMaxVerticalImageHotTrack; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMaxVerticalImageHotTrack; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MaxVerticalImageNormal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMaxVerticalImageNormal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMaxVerticalImageNormal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMaxVerticalImageNormal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MaxVerticalImagePressed
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMaxVerticalImagePressed; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMaxVerticalImagePressed; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMaxVerticalImagePressed; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		/// <summary>
		/// The min images follow the same scheme and orientation selection as the max images, with
		/// their own slots for each state.
		/// </summary>
		private Image Office2007MinHorizontalImageHotTrack
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMinHorizontalImageHotTrack; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMinHorizontalImageHotTrack; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMinHorizontalImageHotTrack; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MinHorizontalImageNormal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMinHorizontalImageNormal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMinHorizontalImageNormal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMinHorizontalImageNormal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MinHorizontalImagePressed
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMinHorizontalImagePressed; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMinHorizontalImagePressed; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMinHorizontalImagePressed; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MinVerticalImageHotTrack
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMinVerticalImageHotTrack; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMinVerticalImageHotTrack; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMinVerticalImageHotTrack; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MinVerticalImageNormal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMinVerticalImageNormal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMinVerticalImageNormal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMinVerticalImageNormal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007MinVerticalImagePressed
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueMinVerticalImagePressed; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackMinVerticalImagePressed; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverMinVerticalImagePressed; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		/// <summary>
		/// Thumb slots are loaded with rotation, so the cached image reflects the tickmark location
		/// at the time of first load.
		/// </summary>
		private Image Office2007ThumbHotTrackImageHorizontal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueThumbHotTrackImageHorizontal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackThumbHotTrackImageHorizontal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverThumbHotTrackImageHorizontal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007ThumbHotTrackImageVertical
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueThumbHotTrackImageVertical; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackThumbHotTrackImageVertical; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverThumbHotTrackImageVertical; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007ThumbNormalImageHorizontal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueThumbNormalImageHorizontal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackThumbNormalImageHorizontal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverThumbNormalImageHorizontal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007ThumbNormalImageVertical
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueThumbNormalImageVertical; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackThumbNormalImageVertical; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverThumbNormalImageVertical; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		/// <summary>
		/// Used for the pressed thumb in the Office2007 view style, taking precedence over the
		/// hot-track image.
		/// </summary>
		private Image Office2007ThumbPressedImageHorizontal
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueThumbPressedImageHorizontal; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackThumbPressedImageHorizontal; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverThumbPressedImageHorizontal; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		private Image Office2007ThumbPressedImageVertical
		{
			get
			{
				CachedBitmapIndex cacheIndex;
				Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

				// get the color scheme
				switch ( colorScheme )
				{
					case Office2007ColorScheme.Blue: cacheIndex = CachedBitmapIndex.Office2007BlueThumbPressedImageVertical; break;
					case Office2007ColorScheme.Black: cacheIndex = CachedBitmapIndex.Office2007BlackThumbPressedImageVertical; break;
					case Office2007ColorScheme.Silver: cacheIndex = CachedBitmapIndex.Office2007SilverThumbPressedImageVertical; break;
					default: return null;
				}

				return this.GetCachedBitmap( cacheIndex );
			}
		}

		/// <summary>
		/// Pixels per value above the midpoint: the effective length divided by twice the number of
		/// values between the midpoint and MaxValue, so the upper half of the track spans half the
		/// length. Without midpoint settings or a midpoint value it equals StepDistanceStart, and a
		/// midpoint at or above MaxValue gives 0. Example: width 100, midpoint 4, max 10 give 100 /
		/// 12 ≈ 8.33.
		/// </summary>
		private double StepDistanceEnd
		{
			get
			{
				if ( this.TrackBarEditor.HasMidpointSettings == false || this.TrackBarEditor.MidpointSettings.Value == null )
					return this.StepDistanceStart;

				int denominator = 2 * ( this.MaxValue - (int)this.TrackBarEditor.MidpointSettings.Value );
				if (denominator <= 0)
					return 0;

				if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
					return this.EffectiveTrackArea.Width / (double)denominator;
				else
					return this.EffectiveTrackArea.Height / (double)denominator;
			}
		}

		/// <summary>
		/// Pixels per value counted from MinValue. With a midpoint value the lower half gets half
		/// the length; otherwise the whole range shares it. Example: width 100 and range 0 to 10
		/// give 10 without a midpoint and 100 / 8 = 12.5 with midpoint 4. An empty or inverted
		/// range gives 0.
		/// </summary>
		private double StepDistanceStart
		{
			get
			{
                int denominator = 0;

                if ( this.TrackBarEditor.HasMidpointSettings )
				{
					if ( this.TrackBarEditor.MidpointSettings.Value != null )
						denominator += 2 * ( (int)this.TrackBarEditor.MidpointSettings.Value - this.MinValue );
					else
						denominator += this.MaxValue - this.MinValue;
                }
                else
                    denominator += this.MaxValue - this.MinValue;
                
                if (denominator <= 0)
                    return 0;
                
                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
					return this.EffectiveTrackArea.Width / (double)denominator;
                else
					return this.EffectiveTrackArea.Height / (double)denominator;
            }
		}

		/// <summary>
		/// Used by the Standard thumb defaults only when themed drawing is not applied. It is
		/// loaded with rotation like every thumb image.
		/// </summary>
		private Image ThumbHorizontalNoTheme
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.ThumbHorizontalNoTheme );
			}
		}

		/// <summary>
		/// The no-theme thumb has only normal and pressed images; a hot-tracked thumb shows the
		/// normal one.
		/// </summary>
		private Image ThumbHorizontalNoThemePressed
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.ThumbHorizontalNoThemePressed );
			}
		}

		private Image ThumbVerticalNoTheme
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.ThumbVerticalNoTheme );
			}
		}

		private Image ThumbVerticalNoThemePressed
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.ThumbVerticalNoThemePressed );
			}
		}

		/// <summary>
		/// Band shared by the major and minor ticks. Along the axis it matches TrackArea, so tick
		/// positions line up with the track; across the axis it spans the element's full Rect,
		/// including borders, not just RectInsideBorders.
		/// </summary>
		private Rectangle TickmarkArea
		{
			get
			{
				// we use this a few times in this function
				Rectangle trackArea = this.TrackArea;

				if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
				{
					// we need the x and width of the track area.
					// we need the y and height of the element.
					return new Rectangle( trackArea.X, this.Rect.Y, trackArea.Width, this.Rect.Height );
				}
				else
				{
					// we need the x and height of the element.
					// we need the y and the width of the track area
					return new Rectangle( this.Rect.X, trackArea.Y, this.Rect.Width, trackArea.Height );
				}
			}
		}

		/// <summary>
		/// Returns a rectangle representing the area of the track inside the element area.
		/// </summary>
		internal Rectangle TrackArea
		{
			// The space left for the track after padding on both sides and room for buttons; the
			// cross-axis size is the editor's preferred thickness minus padding. The result is
			// memoised until ResetCache, but an empty inner rectangle is returned without caching.
			get
			{
				// cache the track area on this element since we call it a lot
				if ( this.cachedTrackArea != Rectangle.Empty )
					return this.cachedTrackArea;

				Rectangle rectInsideBorders = this.RectInsideBorders;

				if ( rectInsideBorders == Rectangle.Empty )
					return rectInsideBorders;

				// setup this button area that we'll use to create the various areas
				Size padding;
				this.Owner.GetPadding( this.OwnerContext, out padding );

				bool isHorizontal = this.TrackBarEditor.Orientation == Orientation.Horizontal;

				// setup some variables for working with buttons
				// depending on our orientation our metric to use will be horizontal or vertical
				Size buttonSize = this.TrackBarEditor.ButtonSettings.ButtonSizeResolved;
				int buttonMetric = this.TrackBarEditor.Orientation == Orientation.Horizontal ? buttonSize.Width : buttonSize.Height;
				int buttonSpacing = this.TrackBarEditor.ButtonSettings.ButtonSpacing;

				bool showIncrementButtons = this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved;
				bool showMinMaxButtons = this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved;

				TrackBarButtonLocation buttonLocation = this.TrackBarEditor.ButtonSettings.ButtonLocationResolved;

				// lowerDimension is the space before the track (left, or bottom when vertical) and
				// upperDimension the space after it (right, or top). Each shown pair of buttons on
				// one side costs two button lengths plus two spacings.
				int lowerDimension = 0;
				int upperDimension = 0;

				switch ( buttonLocation )
				{
					case TrackBarButtonLocation.LowerRightOrLeft:

						if ( showMinMaxButtons )
							lowerDimension += ( 2 * ( buttonMetric + buttonSpacing ) );

						if ( showIncrementButtons )
							lowerDimension += ( 2 * ( buttonMetric + buttonSpacing ) );

						break;
					case TrackBarButtonLocation.UpperRightOrLeft:

						if ( showMinMaxButtons )
							upperDimension += ( 2 * ( buttonMetric + buttonSpacing ) );

						if ( showIncrementButtons )
							upperDimension += ( 2 * ( buttonMetric + buttonSpacing ) );

						break;
					case TrackBarButtonLocation.BothSides:

						// With BothSides each shown pair puts one button on each side, so each
						// side gains one length plus one spacing per pair.
						if ( showMinMaxButtons )
						{
							lowerDimension += ( buttonMetric + buttonSpacing );
							upperDimension += ( buttonMetric + buttonSpacing );
						}

						if ( showIncrementButtons )
						{
							lowerDimension += ( buttonMetric + buttonSpacing );
							upperDimension += ( buttonMetric + buttonSpacing );
						}

						break;
				}

				// The cross-axis size comes from the editor's preferred thickness, not from the
				// element's rectangle, so a taller cell does not make the track area taller.
				int thicknessResolved = this.TrackBarEditor.CalculatePreferredThickness();

				// setup a rectangle that we can base the areas on
				if ( isHorizontal )
				{
					// Example, horizontal: inner rect 0,0,200,30, padding 2,2, buttons 16 wide
					// with spacing 2, and min/max plus increment buttons on the lower side give
					// lowerDimension 72. The result is X 74, Y 2, width 200 - 4 - 72 = 124 and
					// height thickness - 4. With BothSides each side gets 36, so X is 38 and the
					// width is still 124.
					this.cachedTrackArea = new Rectangle( rectInsideBorders.Left + padding.Width + lowerDimension,
						rectInsideBorders.Y + padding.Height,
						rectInsideBorders.Width  - ( 2 * padding.Width ) - ( lowerDimension + upperDimension),
						thicknessResolved - ( 2 * padding.Height ) );
				}
				else
				{
					// Vertical: upperDimension is skipped at the top and both dimensions come off
					// the height, while the width comes from the preferred thickness.
					this.cachedTrackArea = new Rectangle( rectInsideBorders.X + padding.Width,
						rectInsideBorders.Top + padding.Height + upperDimension,
						thicknessResolved - ( 2 * padding.Width ),
						rectInsideBorders.Height - ( 2 * padding.Height ) - ( upperDimension + lowerDimension ) );
				}
				return this.cachedTrackArea;
			}
		}

		/// <summary>
		/// The drawn track bar inside TrackArea: full length along the axis and
		/// TrackThicknessResolved across it. It is pushed in from the leading cross edge by enough
		/// room for the thumb's upper part, upper tickmarks and half a button, each measured to the
		/// track's centre line.
		/// </summary>
		internal Rectangle TrackRect
		{
			get
			{
				Rectangle rectInsideBorders = this.TrackArea;

				int thickness = this.TrackBarEditor.TrackThicknessResolved;
				double halfThickness = thickness / 2d;

				TickmarkType largestTickmarkType;
				int largestUpperTickmarkExtent = this.TrackBarEditor.GetLargestUpperTickmarkExtent( out largestTickmarkType );
				TickmarkLocation location;

				// An upper tick adds room only if its own settings are visible and placed at
				// TopOrLeft or Both. Half the track thickness is then deducted, as for the thumb
				// and buttons below, so all extents are compared relative to the centre line.
				if ( largestUpperTickmarkExtent > 0 )
				{
					switch ( largestTickmarkType )
					{
						case TickmarkType.Major:
							location = this.TrackBarEditor.TickmarkSettingsMajor.LocationResolved;
							if ( this.TrackBarEditor.TickmarkSettingsMajor.VisibleResolved &&
								( location == TickmarkLocation.TopOrLeft || location == TickmarkLocation.Both ) )
								largestUpperTickmarkExtent -= (int)halfThickness;
							break;
						case TickmarkType.Minor:
							location = this.TrackBarEditor.TickmarkSettingsMinor.LocationResolved;
							if ( this.TrackBarEditor.TickmarkSettingsMinor.VisibleResolved &&
								( location == TickmarkLocation.TopOrLeft || location == TickmarkLocation.Both ) )
								largestUpperTickmarkExtent -= (int)halfThickness;
							break;
						case TickmarkType.Midpoint:
							location = this.TrackBarEditor.MidpointSettings.LocationResolved;
							if ( this.TrackBarEditor.MidpointSettings.VisibleResolved &&
								( location == TickmarkLocation.TopOrLeft || location == TickmarkLocation.Both ) )
								largestUpperTickmarkExtent -= (int)halfThickness;
							break;
					}

				}

				// Since the buttons are angles instead of trianlges they need to be vertically
				// aligned with the center of the track not it's bottom or top
				//
				double buttonExtent;

				if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
				{
					if ( this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved ||
						this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved )
					{
						Size buttonSize = this.TrackBarEditor.ButtonSettings.ButtonSizeResolved;
						buttonExtent = buttonSize.Height / 2d;
						// Example: button height 16 and track thickness 4 give round(8 - 2) = 6,
						// so a button centred on the track needs 6 pixels above it.
						largestUpperTickmarkExtent = Math.Max(largestUpperTickmarkExtent, (int)Math.Round(buttonExtent - halfThickness));
					}

					// Example: upper thumb extent 10 and thickness 4 give 8. With a tick extent of
					// 6 the track starts 8 pixels below TrackArea.Y, so its centre line is 10
					// pixels down.
					int extent = Math.Max(this.TrackBarEditor.GetUpperThumbExtent() - (int)halfThickness, largestUpperTickmarkExtent);
					return new Rectangle( rectInsideBorders.X, rectInsideBorders.Y + extent, rectInsideBorders.Width, thickness );
				}
				else
				{
					if ( this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved ||
						this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved )
					{
						Size buttonSize = this.TrackBarEditor.ButtonSettings.ButtonSizeResolved;
						buttonExtent = buttonSize.Width / 2d;
						largestUpperTickmarkExtent = Math.Max(largestUpperTickmarkExtent, (int)Math.Round(buttonExtent - halfThickness));
					}

					int extent = Math.Max(this.TrackBarEditor.GetUpperThumbExtent() - (int)halfThickness, largestUpperTickmarkExtent);
					return new Rectangle( rectInsideBorders.X + extent, rectInsideBorders.Y, thickness, rectInsideBorders.Height );
				}
			}
		}

		/// <summary>
		/// Hard cast of Editor; every member of this class that reads editor settings goes through
		/// it.
		/// </summary>
		internal TrackBarEditor TrackBarEditor
		{
			get
			{
				return (TrackBarEditor)this.Editor;
			}
		}

		/// <summary>
		/// Vista images are independent of the colour scheme, so each Vista* property maps to
		/// exactly one slot.
		/// </summary>
		private Image VistaDecrementImageHotTrack
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaDecrementImageHotTrack );
			}
		}

		private Image VistaDecrementImageNormal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaDecrementImageNormal );
			}
		}

		private Image VistaDecrementImagePressed
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaDecrementImagePressed );
			}
		}

		private Image VistaIncrementImageHotTrack
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaIncrementImageHotTrack );
			}
		}

		private Image VistaIncrementImageNormal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaIncrementImageNormal );
			}
		}

		private Image VistaIncrementImagePressed
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaIncrementImagePressed );
			}
		}

		private Image VistaMaxHorizontalImageHotTrack
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMaxHorizontalImageHotTrack );
			}
		}

		private Image VistaMaxHorizontalImageNormal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMaxHorizontalImageNormal );
			}
		}

		private Image VistaMaxHorizontalImagePressed
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMaxHorizontalImagePressed );
			}
		}

		private Image VistaMaxVerticalImageHotTrack
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMaxVerticalImageHotTrack );
			}
		}

		private Image VistaMaxVerticalImageNormal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMaxVerticalImageNormal );
			}
		}

		private Image VistaMaxVerticalImagePressed
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMaxVerticalImagePressed );
			}
		}

		private Image VistaMinHorizontalImageHotTrack
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMinHorizontalImageHotTrack );
			}
		}

		private Image VistaMinHorizontalImageNormal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMinHorizontalImageNormal );
			}
		}

		private Image VistaMinHorizontalImagePressed
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMinHorizontalImagePressed );
			}
		}

		private Image VistaMinVerticalImageHotTrack
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMinVerticalImageHotTrack );
			}
		}

		private Image VistaMinVerticalImageNormal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMinVerticalImageNormal );
			}
		}

		private Image VistaMinVerticalImagePressed
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaMinVerticalImagePressed );
			}
		}

		/// <summary>
		/// Thumb images, including these Vista ones, are flipped at load when the smallest visible
		/// ticks sit on the top or left.
		/// </summary>
		private Image VistaThumbHotTrackImageHorizontal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaThumbHotTrackImageHorizontal );
			}
		}

		private Image VistaThumbHotTrackImageVertical
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaThumbHotTrackImageVertical );
			}
		}

		private Image VistaThumbNormalImageHorizontal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaThumbNormalImageHorizontal );
			}
		}

		private Image VistaThumbNormalImageVertical
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaThumbNormalImageVertical );
			}
		}

		private Image VistaThumbPressedImageHorizontal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaThumbPressedImageHorizontal );
			}
		}

		private Image VistaThumbPressedImageVertical
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaThumbPressedImageVertical );
			}
		}

		/// <summary>
		/// Used as the horizontal track's stretched background; VistaTrackVertical serves vertical
		/// tracks.
		/// </summary>
		private Image VistaTrackHorizontal
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaTrackHorizontal );
			}
		}

		private Image VistaTrackVertical
		{
			get
			{
				return this.GetCachedBitmap( CachedBitmapIndex.VistaTrackVertical );
			}
		}

		/// <summary>
		/// Returns a rectangle representing the effective track area, reduced by the additional track extent.
		/// </summary>
        public Rectangle EffectiveTrackArea
        {
            // TrackArea shrunk along the axis by the thumb extents: the span over which values are
            // spread. GetPointFromValue, GetValueFromPoint and both step distances measure against
            // it. It is memoised like TrackArea, and an empty TrackArea is returned without
            // caching.
            get
            {
                // Check cache
                if (this.cachedEffectiveTrackArea != Rectangle.Empty)
                    return this.cachedEffectiveTrackArea;

                Rectangle trackArea = this.TrackArea;

                // If track area is empty, there is nothing to adjust
                if (trackArea == Rectangle.Empty)
                    return trackArea;

                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    // Horizontal: inset by the Min extent on the left and the Max extent on the
                    // right. Example: TrackArea 74,2,124,h with extents 5 and 5 gives 79,2,114,h.
                    this.cachedEffectiveTrackArea = new Rectangle(trackArea.X + this.AdditionalTrackExtentMin, trackArea.Y, trackArea.Width - (this.AdditionalTrackExtentMin + this.AdditionalTrackExtentMax), trackArea.Height);
                }
                else
                {
                    // Vertical: the Max extent is taken at the top, where the maximum value lies,
                    // and the Min extent at the bottom.
                    this.cachedEffectiveTrackArea = new Rectangle(trackArea.X, trackArea.Y+ this.AdditionalTrackExtentMax, trackArea.Width, trackArea.Height - (this.AdditionalTrackExtentMax + this.AdditionalTrackExtentMin));
                }

                return this.cachedEffectiveTrackArea;
            }
        }
        #endregion // Private and Internal read-only properties

        #region Public Overrides
        /// <summary>
		/// Returns or sets a rectangle representing the location and dimensions of the element relative to its parent.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property indicates the element's current location and size in client coordinates. Values are relative to the parent element's <see cref="ControlUIElementBase.ClipRect"/> (which is based off the <see cref="ControlUIElementBase.BorderSize"/> region of the parent element).</para>
		/// </remarks>
		public override System.Drawing.Rectangle Rect
		{
			get
			{
				return base.Rect;
			}
			set
			{
				// Every assignment, even one with an unchanged rectangle, clears both rectangle
				// memos and disposes the cached images, so the next layout and paint recompute and
				// reload them.
				base.Rect = value;
				// flush the cache since it's relative to the element's rect.
				this.ResetCache();
			}
		}
		#endregion // Public Overrides

		#endregion // Properties
	}
}
