/*
 * Draws a resize grip inside a drop-down's hosting form and turns mouse drags on that grip into
 * new bounds for the form. GrabHandleLocation decides which edges move, which size cursor shows,
 * where the dotted grip or an 11x11 thumbnail image is painted, and the hit rectangle
 * grabHandleRect that PointInAdjustableArea and GetAdjustmentRange test. During a drag the base
 * adjustable element reports cumulative deltas through OnNewDeltaX and OnNewDeltaY. When
 * full-window dragging is on, each increment goes straight to the form through a forced
 * ApplyAdjustment; otherwise only a reversible dashed frame moves until ApplyAdjustment is called
 * unforced. Sizes are clamped between MinimumSizeResolved and MaximumSizeResolved, and the result
 * is handed to the owner as its preferred drop-down size. The hosting form must be found, in the
 * constructor, Initialize or CanStartAdjustment, before drags, framing or appearance resolution
 * use it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// <b>Class</b> <see cref="DropDownResizeHandleUIElement"/>: element that draws the grab handle used to resize a drop down.
	/// </summary>
	public class DropDownResizeHandleUIElement : AdjustableUIElement
	{
		#region Private Members

		/// <summary>
		/// Hosting form found by GetDropDownForm. ApplyAdjustment does nothing while it is null,
		/// and CanStartAdjustment retries the lookup before refusing a drag.
		/// </summary>
		private Infragistics.Win.DropDownManager.DropDownFormBase	dropDownForm				= null;
		
		/// <summary>
		/// Drives drawing, hit testing, cursor choice and which borders a drag moves. It defaults
		/// to the bottom-right corner.
		/// </summary>
		private GrabHandleLocation									grabHandleLocation			= GrabHandleLocation.BottomRight;
		
		/// <summary>
		/// Size.Empty means unset. MinimumSizeResolved then falls back to PreferredMinimumSize, and
		/// MaximumSizeResolved falls back to 32767x32767.
		/// </summary>
		private System.Drawing.Size									minimumSize					= System.Drawing.Size.Empty;
		private System.Drawing.Size									maximumSize					= System.Drawing.Size.Empty;

		/// <summary>
		/// Client-space outline of the form that is tracked during drags without full-window
		/// dragging. It is seeded from ClientRectangle when an adjustment starts and grown step by
		/// step by AdjustRectForResizeDirection.
		/// </summary>
		private System.Drawing.Rectangle							adjustBordersRectangle;
		/// <summary>
		/// Last rectangle passed to InvertFrame; isLastDrawnRectVisible says whether it is
		/// currently on screen. Reversible frames disappear when drawn a second time, so this pair
		/// is what lets the old frame be erased before a new one is drawn.
		/// </summary>
		private System.Drawing.Rectangle							lastDrawnRect;
		/// <summary>
		/// Hit area of the grip, written by DrawGrabHandle or PositionChildElements. It stays empty
		/// until one of them runs, so PointInAdjustableArea returns false before the first layout
		/// or paint.
		/// </summary>
		protected System.Drawing.Rectangle							grabHandleRect;
		/// <summary>
		/// Cumulative drag deltas last handled. OnNewDeltaX and OnNewDeltaY subtract these to get
		/// per-step increments, and OnMouseDown resets them to zero for each new drag.
		/// </summary>
		private int													lastDeltaX					= 0;
		private int													lastDeltaY					= 0;
		private bool												isLastDrawnRectVisible		= false;

		/// <summary>
		/// Copy of SystemInformation.DragFullWindows taken at adjustment start. It selects live
		/// resizing over the dashed-frame preview for the whole drag.
		/// </summary>
		private bool												shouldResizeImmediately		= false;

		/// <summary>
		/// Set to true only around the ApplyAdjustment calls made from OnNewDeltaX and OnNewDeltaY,
		/// so that those calls pass the early return that blocks unforced calls in live-resize
		/// mode.
		/// </summary>
		private bool												forceAdjustment				= false;
		private bool												forceUpdateOnAdjustment		= false;

		/// <summary>
		/// Child element that shows the thumbnail image. It is created on first access through
		/// ResizeHandleImageUIElement.
		/// </summary>
		private ImageUIElement										resizeHandleImageUIElement	= null;

		/// <summary>
		/// Appearance image last seen, and the 11x11 thumbnail made from it. ManageGrabHandleImage
		/// compares the former to avoid rebuilding the latter on every appearance pass.
		/// </summary>
		private Image												currentGrabHandleImage		= null;
		private Image												currentGrabHandleThumbImage	= null; 

		/// <summary>
		/// Role lookup that is created on the first read of UIRole and reused afterwards.
		/// </summary>
		private Infragistics.Win.AppStyling.UIRoleCache		roleCache;

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="DropDownResizeHandleUIElement"/>.
		/// </summary>
		/// <param name="parent"></param>
		public DropDownResizeHandleUIElement ( UIElement parent ) : base ( parent, true, true )
		{
			// Skipped silently when the element has no Control yet; dropDownForm then stays null
			// until Initialize or CanStartAdjustment repeats the lookup.
			GetDropDownForm();
		}
		#endregion Constructor

		#region ... Public Members ...

		#region Initialize

		/// <summary>
		/// Initializes the element with the drop down form that hosts it.
		/// </summary>
		public virtual void Initialize()
		{
			// Repeats the form lookup for elements whose control was not available when they were
			// constructed.
			GetDropDownForm();
		}

		#endregion Initialize

		#region ForceUpdateOnAdjustment

		/// <summary>
		/// Gets or sets whether the control is updated right away when an adjustment is applied.
		/// </summary>
		public bool ForceUpdateOnAdjustment
		{
			get { return this.forceUpdateOnAdjustment; }
			set { this.forceUpdateOnAdjustment = value; }
		}

		#endregion ForceUpdateOnAdjustment

		#region GrabHandleLocation

		/// <summary>
		/// Gets or sets the location of the grab handle.
		/// </summary>
		public GrabHandleLocation GrabHandleLocation
		{
			get { return this.grabHandleLocation; }
			set
			{
				// Only stores the value. Nothing is invalidated here, so grabHandleRect keeps the
				// old location until the next paint or PositionChildElements.
				if ( this.grabHandleLocation != value )
					this.grabHandleLocation = value;
			}
		}

		#endregion GrabHandleLocation

		#region MaximumSize

		/// <summary>
		/// Gets or sets the maximum size of the drop down.
		/// </summary>
		public System.Drawing.Size MaximumSize
		{
			get { return this.maximumSize; }
			set
			{
				if ( this.maximumSize != value )
					this.maximumSize = value;
			}
		}

		#endregion MaximumSize

		#region MaximumSizeResolved

		/// <summary>
		/// Returns the maximum size, or a very large size if no maximum size was set.
		/// </summary>
		public System.Drawing.Size MaximumSizeResolved
		{
			get
			{
				// Size.IsEmpty is true only when both dimensions are zero. A size such as 300x0 is
				// therefore returned unchanged.
				if ( !this.MaximumSize.IsEmpty )
					return this.MaximumSize;

				// Stands in for "no limit", so the clamping in ApplyAdjustment and the ranges in
				// GetAdjustmentRange effectively stop only at the minimum.
				return new System.Drawing.Size( 32767, 32767 );
			}
		}

		#endregion MaximumSizeResolved

		#region MinimumSize

		/// <summary>
		/// Gets or sets the minimum size of the drop down.
		/// </summary>
		public System.Drawing.Size MinimumSize
		{
			get { return this.minimumSize; }
			set
			{
				if ( this.minimumSize != value )
					this.minimumSize = value;
			}
		}

		#endregion MinimumSize

		#region MinimumSizeResolved

		/// <summary>
		/// Returns the minimum size, which is never smaller than the preferred minimum size.
		/// </summary>
		public System.Drawing.Size MinimumSizeResolved
		{
			get
			{
				// Both dimensions must reach the preferred minimum, otherwise the whole preferred
				// size wins. Example: with a corner grip (11x11) and MinimumSize 200x5, the height
				// check fails and 11x11 is returned, not 200x11.
				if ( this.minimumSize.Width >= this.PreferredMinimumSize.Width &&
					 this.minimumSize.Height >= this.PreferredMinimumSize.Height )
					return this.minimumSize;

				return this.PreferredMinimumSize;
			}
		}

		#endregion MinimumSizeResolved

		#region PreferredMinimumSize

		/// <summary>
		/// Returns the smallest size needed to display the grab handle.
		/// </summary>
		public System.Drawing.Size PreferredMinimumSize
		{
			get
			{
				// Edge grips need room only along their own edge, and corner grips need 11x11. An
				// unrecognised location yields Size.Empty, which places no lower limit on the
				// size.
				switch ( this.grabHandleLocation )
				{
					case GrabHandleLocation.Bottom:
					case GrabHandleLocation.Top:
						return new System.Drawing.Size( 8, 5 );
					case GrabHandleLocation.BottomLeft:
					case GrabHandleLocation.BottomRight:
					case GrabHandleLocation.TopLeft:
					case GrabHandleLocation.TopRight:
						return new System.Drawing.Size( 11, 11 );
					case GrabHandleLocation.Left:
					case GrabHandleLocation.Right:
						return new System.Drawing.Size( 5, 8 );
					default:
						return System.Drawing.Size.Empty;
				}
			}
		}

		#endregion PreferredMinimumSize

		#region ResizeHandleImageUIElement

		/// <summary>
		/// Returns the element that displays the grab handle image.
		/// </summary>
		public ImageUIElement ResizeHandleImageUIElement
		{
			get
			{
				// Created without an image and parented to this element. The same instance is
				// reused for every layout and re-added to ChildElements by PositionChildElements.
				if ( null == this.resizeHandleImageUIElement )
					this.resizeHandleImageUIElement = new ImageUIElement( this, null );

				return this.resizeHandleImageUIElement;
			}
		}

		#endregion ResizeHandleImageUIElement

		#endregion ... Public Members ...

		#region ... Protected Members ...

		#region Protected Properties

		#region CanResizeVertically

		protected bool CanResizeVertically
		{
			get
			{
				// Left and right grips can only change the width.
				return this.grabHandleLocation != GrabHandleLocation.Left &&
					   this.grabHandleLocation != GrabHandleLocation.Right;
			}
		}

		#endregion CanResizeVertically

		#region CanResizeHorizontally

		protected bool CanResizeHorizontally
		{
			get
			{
				// Top and bottom grips can only change the height.
				return this.grabHandleLocation != GrabHandleLocation.Top &&
					   this.grabHandleLocation != GrabHandleLocation.Bottom;
			}
		}

		#endregion CanResizeHorizontally

		#region GrabHandleDarkColor

		protected virtual Color GrabHandleDarkColor
		{
			// Default dark square colour, used when the element's appearance supplies no
			// ForeColor.
			get { return Office2007ColorTable.Colors.DropdownResizeGrabHandleDarkSquare; }
		}

		#endregion GrabHandleDarkColor

		#region GrabHandleLightColor

		protected virtual Color GrabHandleLightColor
		{
			get { return Office2007ColorTable.Colors.DropdownResizeGrabHandleLightSquare; }
		}

		#endregion GrabHandleLightColor

		#region IsAdjustmentFromBottomBorder

		protected bool IsAdjustmentFromBottomBorder
		{
			get
			{
				// Every location that is not on the bottom edge counts as a top-border adjustment
				// in the vertical calculations. Left and Right never reach those calculations
				// because CanResizeVertically is false for them.
				return this.GrabHandleLocation == GrabHandleLocation.Bottom ||
					   this.GrabHandleLocation == GrabHandleLocation.BottomLeft ||
					   this.GrabHandleLocation == GrabHandleLocation.BottomRight;
			}
		}

		#endregion IsAdjustmentFromBottomBorder

		#region IsAdjustmentFromRightBorder

		protected bool IsAdjustmentFromRightBorder
		{
			get
			{
				// Every location that is not on the right side counts as a left-border adjustment
				// in the horizontal calculations.
				return this.GrabHandleLocation == GrabHandleLocation.BottomRight ||
					   this.GrabHandleLocation == GrabHandleLocation.Right ||
					   this.GrabHandleLocation == GrabHandleLocation.TopRight;
			}
		}

		#endregion IsAdjustmentFromRightBorder

		#endregion Protected Properties

		#region Methods
		
		#region DrawGrabHandle

		/// <summary>
		/// Paints the grip as 2x2 dark squares, each with a light square one pixel down and to the
		/// right as a highlight. It also records the matching hit rectangle in grabHandleRect,
		/// because hit testing uses the last rectangle drawn here.
		/// </summary>
		protected void DrawGrabHandle ( ref UIElementDrawParams drawParams )
		{
			Rectangle		rect			= this.rectValue;
			Brush			gripHandleDarkBrush;
			Brush			gripHandleLightBrush;

			// honor fore color of element appearance
			// otherwise use the default grab handle colors
			//
			if ( drawParams.AppearanceData.ForeColor != Color.Empty )
			{
				// A ForeColor from the appearance sets the dark squares, and ControlPaint.Light of
				// that colour sets the highlights.
				gripHandleDarkBrush		= Utilities.CreateSolidBrush( drawParams.AppearanceData.ForeColor );
				gripHandleLightBrush	= Utilities.CreateSolidBrush( System.Windows.Forms.ControlPaint.Light( drawParams.AppearanceData.ForeColor ) );
			}
			else
			{
				gripHandleDarkBrush		= Utilities.CreateSolidBrush(this.GrabHandleDarkColor);
				gripHandleLightBrush	= Utilities.CreateSolidBrush(this.GrabHandleLightColor);
			}

			// right and bottom lie one pixel past the element, so right - 5 with width 2 covers
			// the fifth and fourth pixels from the right edge.
			int			left			= rect.X;
			int			top				= rect.Y;
			int			midX			= left + ( rect.Width / 2 );
			int			midY			= top + ( rect.Height / 2 );
			int			right			= left + rect.Width;
			int			bottom			= top + rect.Height;
			System.Drawing.Graphics		grx			=  drawParams.Graphics;

			switch ( this.grabHandleLocation )
			{
				// Four dot pairs are spaced five pixels apart and centred on midX. Example: an
				// element at X 0 and 100 wide gives midX 50, with dark squares at X 42, 47, 52 and
				// 57 on the row bottom - 5.
				case GrabHandleLocation.Bottom:
				{
					// draw resize grab handle on bottom
					grx.FillRectangle(gripHandleLightBrush,		midX - 7,	bottom - 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		midX - 8,	bottom - 5, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		midX - 2,	bottom - 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		midX - 3,	bottom - 5, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		midX + 3,	bottom - 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		midX + 2,	bottom - 5, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		midX + 8,	bottom - 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		midX + 7,	bottom - 5, 2, 2 );
					// A 17x5 strip starting at midX - 8 covers the four dark squares (42 to 58 in
					// the example).
					this.grabHandleRect = new  Rectangle( midX - 8, bottom - 5, 17, 5 );
					break;
				}
				// Three dots form an L in the corner: two stacked at the left and one to their
				// right at the bottom.
				case GrabHandleLocation.BottomLeft:
				{
					// draw resize grab handle on bottom left
					grx.FillRectangle(gripHandleLightBrush,		left + 4,	bottom - 8, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 3,	bottom - 9, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		left + 4,	bottom - 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 3,	bottom - 5, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		left + 8,	bottom - 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 7,	bottom - 5, 2, 2 );
					// The hit area is only the 5x5 corner square, smaller than the three-dot
					// pattern.
					this.grabHandleRect = new  Rectangle( left, bottom - 5, 5,5 );
					break;
				}
				case GrabHandleLocation.BottomRight:
				{
					// draw resize grab handle on bottom right
					grx.FillRectangle(gripHandleLightBrush,		right - 4,	bottom -8, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 5,	bottom -9, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		right - 4,	bottom -4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 5,	bottom -5, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		right - 8,	bottom - 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 9,	bottom - 5, 2, 2 );
					this.grabHandleRect = new  Rectangle( right - 5, bottom - 5, 5,5 );
					break;
				}
				// A vertical column of four dot pairs centred on midY near the left edge,
				// mirroring the Bottom layout.
				case GrabHandleLocation.Left:
				{
					// draw resize grab handle on left
					grx.FillRectangle(gripHandleLightBrush,		left + 4,	midY - 7, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 3,	midY - 8, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		left + 4,	midY - 2, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 3,	midY - 3, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		left + 4,	midY + 3, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 3,	midY + 2, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		left + 4,	midY + 8, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 3,	midY + 7, 2, 2 );
					this.grabHandleRect = new  Rectangle( left, midY - 8, 5, 17 );
					break;
				}
				// The same column as Left, placed against the right edge.
				case GrabHandleLocation.Right:
				{
					// draw resize grab handle on right
					grx.FillRectangle(gripHandleLightBrush,		right - 4,	midY - 7, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 5,	midY - 8, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		right - 4,	midY - 2, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 5,	midY - 3, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		right - 4,	midY + 3, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 5,	midY + 2, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		right - 4,	midY + 8, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 5,	midY + 7, 2, 2 );
					this.grabHandleRect = new  Rectangle( right - 5, midY - 8, 5, 17 );
					break;
				}
				// Mirrors the Bottom layout against the top edge.
				case GrabHandleLocation.Top:
				{
					// draw resize grab handle on top
					grx.FillRectangle(gripHandleLightBrush,		midX - 7,	top + 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		midX - 8,	top + 3, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		midX - 2,	top + 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		midX - 3,	top + 3, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		midX + 3,	top + 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		midX + 2,	top + 3, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		midX + 8,	top + 3, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		midX + 7,	top + 3, 2, 2 );
					this.grabHandleRect = new  Rectangle( midX - 8, top, 17, 5 );
					break;
				}
				// Three dots in the top-left corner, with a 5x5 hit square at the corner.
				case GrabHandleLocation.TopLeft:
				{
					// draw resize grab handle on top left
					grx.FillRectangle(gripHandleLightBrush,		left + 4,	top + 4, 2,2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 3,	top + 3, 2,2 );
					grx.FillRectangle(gripHandleLightBrush,		left + 4,	top + 8, 2,2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 3,	top + 7, 2,2 );
					grx.FillRectangle(gripHandleLightBrush,		left + 8,	top + 4, 2,2 );
					grx.FillRectangle(gripHandleDarkBrush,		left + 7,	top + 3, 2,2 );
					this.grabHandleRect = new  Rectangle( left, top, 5,5 );
					break;
				}
				// Three dots in the top-right corner, with a 5x5 hit square at right - 5.
				case GrabHandleLocation.TopRight:
				{
					// draw resize grab handle on top right
					grx.FillRectangle(gripHandleLightBrush,		right - 4,	top + 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 5,	top + 3, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		right - 4,	top + 8, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 5,	top + 7, 2, 2 );
					grx.FillRectangle(gripHandleLightBrush,		right - 8,	top + 4, 2, 2 );
					grx.FillRectangle(gripHandleDarkBrush,		right - 9,	top + 3, 2, 2 );
					this.grabHandleRect = new  Rectangle( right - 5, top, 5, 5 );
					break;
				}
				default:
				{
					break;
				}
			}
			gripHandleDarkBrush.Dispose();
		}
        
		#endregion DrawGrabHandle

		#region DrawGrabHandleImage

		/// <summary>
		/// Puts a fresh clone of the cached thumbnail into the child image element and then rotates
		/// or flips only that clone. The cached thumbnail therefore stays in its original
		/// orientation, and repeated paints do not pile up flips. This relies on
		/// ManageGrabHandleImage having created currentGrabHandleThumbImage.
		/// </summary>
		private void DrawGrabHandleImage ( ref UIElementDrawParams drawParams ) 
		{
			// get / create resizeHandleImageUIElement object and
			// set the image (it was set in the apperance collection and cached in this.currentGrabHandleImage)
			Image previousImage = this.ResizeHandleImageUIElement.Image;
			this.ResizeHandleImageUIElement.Image = ( Image )currentGrabHandleThumbImage.Clone();
			// The image being replaced is disposed unless it is the cached thumbnail itself.
			if ( previousImage != null && previousImage != currentGrabHandleThumbImage )
				previousImage.Dispose();

			// rotate image according to current grab handle position
			// 
			switch ( this.grabHandleLocation )
			{
				case GrabHandleLocation.Bottom:
				{
					break;
				}
				case GrabHandleLocation.BottomLeft:
				{
					this.ResizeHandleImageUIElement.Image.RotateFlip( RotateFlipType.RotateNoneFlipX ); 
					break;
				} 
				case GrabHandleLocation.BottomRight:
				{
					break;
				}
				case GrabHandleLocation.Left:
				{
					break;
				}
				case GrabHandleLocation.Right:
				{
					break;
				}
				case GrabHandleLocation.Top:
				{
					this.resizeHandleImageUIElement.Image.RotateFlip( RotateFlipType.Rotate180FlipX );
					break;
				}
				case GrabHandleLocation.TopLeft:
				{
					this.ResizeHandleImageUIElement.Image.RotateFlip( RotateFlipType.Rotate270FlipX );
					break;
				}
				case GrabHandleLocation.TopRight:
				{
					this.ResizeHandleImageUIElement.Image.RotateFlip( RotateFlipType.Rotate180FlipX );
					break;
				}
				default:
				{
					break;
				}
			}
		}
				
		#endregion DrawGrabHandleImage

		#region GetDropDownForm

		/// <summary>
		/// Takes Utilities.GetParent of the element's control as the hosting form. A parent of any
		/// other type yields null, and no control at all leaves the current value unchanged.
		/// </summary>
		protected void GetDropDownForm()
		{
			if ( Control == null )
				return;

			dropDownForm = Utilities.GetParent( Control ) as Infragistics.Win.DropDownManager.DropDownFormBase ;
		}

		#endregion GetDropDownForm

		#region GetMaxVerticalDelta

		// Works across all the screens, using the screen that the point is on.
		//
		protected int GetMaxVerticalDeltaFromPoint ( System.Drawing.Point point )
		{			
			// Works in screen coordinates so that the point can be compared with Screen.Bounds.
			System.Drawing.Point mousePt = this.Control.PointToScreen( point );

            int ptX = mousePt.X;
            System.Drawing.Rectangle screen = System.Drawing.Rectangle.Empty;

			System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;				
				
			// If no screen spans the X coordinate, screen stays Rectangle.Empty and all of its
			// edges count as 0 in the returns below.
			foreach ( System.Windows.Forms.Screen s in screens )
			{
                // Test to see if the screen's horizontal bounds contain the point's X coordinate.
                // If several do, take the lowest one when sizing down and the highest one when sizing up.
				if ( s.Bounds.Left <= ptX && s.Bounds.Right >= ptX )
                {
					if ( screen == System.Drawing.Rectangle.Empty )
						screen = s.Bounds;
					else if ( ( this.IsAdjustmentFromBottomBorder && s.Bounds.Top > screen.Top ) ||
							  ( !this.IsAdjustmentFromBottomBorder && s.Bounds.Top < screen.Top ) )
						screen = s.Bounds;
                }
            }

			// Bottom-border drags get the positive distance from the point down to the chosen
			// screen's bottom. Example: screen bottom 1080 with the point at Y 700 returns 380.
			if ( this.IsAdjustmentFromBottomBorder )
			{
				return screen.Bottom - mousePt.Y; 			
			}
			else 
			{
                
				// Upward limits are returned as negatives. Example: a screen with Top 0 and the
				// point at Y 300 gives -(0 + 300) = -300.
				if ( screen.Top < 0 )
					return screen.Top - mousePt.Y;
				else             
					return  -(screen.Top + mousePt.Y);
			}           
		}
		#endregion GetMaxVerticalDelta

		#region GetMaxHorizontalDelta

		// Works across all the screens, using the screen that the point is on.
		//
		protected int GetMaxHorizontalDeltaFromPoint ( System.Drawing.Point point )
		{			
			// Horizontal counterpart of GetMaxVerticalDeltaFromPoint, choosing among the screens
			// whose vertical span contains the point's Y.
			System.Drawing.Point mousePt = this.Control.PointToScreen( point );

			int ptY = mousePt.Y;
            System.Drawing.Rectangle screen = System.Drawing.Rectangle.Empty;

			System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;				
				
			foreach ( System.Windows.Forms.Screen s in screens )
			{
                // Test to see if the screen's vertical bounds contain the point's Y coordinate.
                // If several do, take the rightmost one when sizing right and the leftmost one when sizing left.
				if ( s.Bounds.Top <= ptY && s.Bounds.Bottom >= ptY  )
                {
					if ( screen == System.Drawing.Rectangle.Empty )
						screen = s.Bounds;
					else if ( ( this.IsAdjustmentFromRightBorder && s.Bounds.Left > screen.Left ) ||
							  ( !this.IsAdjustmentFromRightBorder && s.Bounds.Left < screen.Left ) )
						screen = s.Bounds;
                }
            }				

			// Right-border drags get the distance to the chosen screen's right edge. Example:
			// right edge 1920 with the point at X 1500 returns 420.
			if ( this.IsAdjustmentFromRightBorder )
			{
				return screen.Right - mousePt.X;			
			}
			else 
			{
				if ( screen.Left < 0 )
					return screen.Left - mousePt.X;
				else 
					return -(screen.Left + mousePt.X); 			
			}           
		}

		#endregion GetMaxHorizontalDelta

		#region InvertFrame

		/// <summary>
		/// Converts a form-client rectangle to the screen and toggles a dashed reversible frame
		/// there; drawing the same rectangle twice removes it. This expects dropDownForm to be set.
		/// </summary>
		protected void InvertFrame ( System.Drawing.Rectangle rect )
		{
			System.Drawing.Rectangle rectScreen = this.dropDownForm.RectangleToScreen( rect );

			ControlPaint.DrawReversibleFrame ( rectScreen,Color.Black,FrameStyle.Dashed );

			// Redrawing the rectangle last drawn flips its visibility, while drawing a new
			// rectangle counts as showing it.
			if ( this.lastDrawnRect == rect )
				this.isLastDrawnRectVisible = !this.isLastDrawnRectVisible;
			else 
			{
				this.lastDrawnRect = rect;
				this.isLastDrawnRectVisible = true;
			} 
		}
		#endregion InvertFrame

		#region AdjustRectForResizeDirection

		// ---------------------------------------------------------------------------------
		protected void AdjustRectForResizeDirection ( ref System.Drawing.Rectangle rect, int deltaX, int deltaY )
		{
			if ( deltaX != 0 )
			{
				int deltaDiff = deltaX - this.lastDeltaX;

				if ( this.IsAdjustmentFromRightBorder )
				{
					rect.Width += deltaDiff;
				}
				else
				{
					rect.Offset ( deltaDiff, 0 );
					rect.Width -= deltaDiff;
				}
			}

			if ( deltaY != 0 )
			{
				int deltaDiff = deltaY - this.lastDeltaY;

				if ( this.IsAdjustmentFromBottomBorder )
				{
					rect.Height += deltaDiff;
				}
				else
				{
					rect.Offset ( 0, deltaDiff );
					rect.Height -= deltaDiff;
				}
			}
		}
		// ---------------------------------------------------------------------------------
		
		#endregion AdjustRectForResizeDirection

		#endregion Methods

		#region Overrides

		#region AdjustForControlPosition

		protected override bool AdjustForControlPosition
        {
            get { return true; }
        }

		#endregion AdjustForControlPosition

		#region ApplyAdjustment

		/// <summary>
		/// Resizes the form by delta, clamped to the resolved minimum and maximum. Unforced calls
		/// are ignored during live resizing because each increment was already applied there by a
		/// forced call.
		/// </summary>
		public override void ApplyAdjustment(System.Drawing.Point delta)
		{
			if ( null == this.dropDownForm ||
				( this.shouldResizeImmediately && !forceAdjustment ) )
				return;

			// Starts from the form's current Bounds, so delta is taken relative to the form's
			// present size, not to its size when the drag began.
			System.Drawing.Rectangle newSize = dropDownForm.Bounds;

			System.Drawing.Size minSize = this.MinimumSizeResolved;
			System.Drawing.Size maxSize = this.MaximumSizeResolved;
			// These are for calculating up and down delta that needs to be applied to rect.x, rect.y
			// so that the rect matches min and max sizes. Drop down left coordinate needs to be movd
			// by the same delta that corresponds to what height we ended up with after taking min and
			// max sizes into account.
			int d;
			
			if ( delta.X != 0 )
			{
				if ( this.IsAdjustmentFromRightBorder )
				{
					int width = newSize.Width;
					newSize.Width += delta.X;
					// The minimum is applied first and the maximum second, so if the minimum
					// exceeds the maximum, the maximum wins.
					newSize.Width = Math.Max( newSize.Width, minSize.Width );
					newSize.Width = Math.Min( newSize.Width, maxSize.Width );
				}
				else 
				{
					// A left-border drag moves X and shrinks Width by the same amount, so the
					// right edge stays put.
					newSize.X += delta.X;
					newSize.Width -= delta.X;

					// Clamping moves X back by the excess so that the right edge stays fixed.
					// Example: X 100, Width 200 and delta.X 150 give X 250 and Width 50; with a
					// minimum of 80, d is 30, giving X 220 and Width 80, and the right edge
					// remains at 300.
					if ( newSize.Width < minSize.Width )
					{
						d = minSize.Width - newSize.Width;
						newSize.X -= d;
						newSize.Width += d;
					}
					else if ( newSize.Width > maxSize.Width )
					{
						d = newSize.Width - maxSize.Width;
						newSize.X += d;
						newSize.Width -= d;
					}
				}
			}

			if ( delta.Y != 0 )
			{
				if ( this.IsAdjustmentFromBottomBorder )
				{
					int height = newSize.Height;
					newSize.Height += delta.Y;
					newSize.Height = Math.Max( newSize.Height, minSize.Height );
					newSize.Height = Math.Min( newSize.Height, maxSize.Height );
				}
				else
				{					
					// The top-border case mirrors the left-border case: the bottom edge stays
					// fixed while Y absorbs any clamping.
					newSize.Y += delta.Y;
					newSize.Height -= delta.Y;

					if ( newSize.Height < minSize.Height )
					{
						int diff = minSize.Height - newSize.Height;
						newSize.Y -= diff;
						newSize.Height += diff;
					}
					else if ( newSize.Height > maxSize.Height )
					{
						int diff = newSize.Height - maxSize.Height;
						newSize.Y += diff;
						newSize.Height -= diff;
					}
				}
			}

			// Subsequent drop downs should be closed when the drop down is resized.
			//
            Infragistics.Win.DropDownManager mgr = Infragistics.Win.DropDownManager.GetManagerFromDropDownForm( this.dropDownForm );
            if ( null != mgr )
            {
                mgr.CloseChildManagers( );
            }

			// The owner receives the clamped size, so its preferred drop-down size never goes
			// outside the resolved limits.
			dropDownForm.Bounds = newSize;
			
			// Pass the new size on to the owner as its preferred drop down size.
			//
			IDropDownResizeHandleOwner ownerControl = dropDownForm.GetDropDownResizeHandleOwner();
			if ( null != ownerControl )
				ownerControl.PreferredDropDownSize = new System.Drawing.Size( newSize.Width, newSize.Height );
						
			// With ForceUpdateOnAdjustment during live resizing, the element and its parent
			// control repaint synchronously after every step. The parent is updated only when
			// GetParent returns one.
			if ( this.forceUpdateOnAdjustment && this.shouldResizeImmediately )
			{
				this.Parent.DirtyChildElements();
				this.Control.Update();
				// Only call update on the owner control when it's parent isn't null because otherwise
				// it would lead to an exception.
				//
                System.Windows.Forms.Control cc = Utilities.GetParent( this.Control );
				if ( null != cc )
					cc.Update();
			}
			else
			{
				// Reached for the unforced call in preview mode, which only marks the child
				// elements for layout and repaint. Live-resize steps without
				// ForceUpdateOnAdjustment do nothing here, and OnElementAdjusted marks the child
				// elements once at the end instead.
				if ( !this.forceAdjustment && !this.shouldResizeImmediately )
				{
					this.Parent.DirtyChildElements();
				}
			}
		}

		#endregion ApplyAdjustment

		#region CanStartAdjustment

		/// <summary>
		/// Retries the form lookup once and refuses the drag if it still fails, because the
		/// adjustment code that follows uses dropDownForm directly.
		/// </summary>
		protected override bool CanStartAdjustment(System.Windows.Forms.MouseEventArgs e)
        {
			if ( null == dropDownForm )
			{
				this.GetDropDownForm();

				if ( null == dropDownForm )
					return false;
			}
			return true; 
        }

		#endregion CanStartAdjustment

		#region DrawAdjustmentBarWhileSizing

		/// <summary>
		/// Suppresses the base class's adjustment bar; this element shows its own dashed frame or
		/// resizes the form live instead.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing 
        {
            get { return false;}
        }

		#endregion DrawAdjustmentBarWhileSizing

		#region DrawForeground

		/// <summary>
		/// An appearance image selects the thumbnail path; otherwise the grip is painted as dots.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (drawParams.AppearanceData.Image != null)
				this.DrawGrabHandleImage(ref drawParams);
			else
				this.DrawGrabHandle(ref drawParams);
		}

		#endregion DrawForeground

		#region OnAdjustmentStart

		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment,
							 bool initialUpDownAdjustmentPointInBottomBorder,
							 bool isLeftRightAdjustment,
							 bool initialLeftRightAdjustmentPointInRightBorder)
		
		{
			// Let the DropDownResizeControl fire its drop down sizing events.
			//
			DropDownResizeControl ddc = this.Control as DropDownResizeControl;
			if ( null != ddc )
				ddc.FireBeforeDropDownResizeStart( );

			base.OnElementAdjustmentStart(isUpDownAdjustment,initialUpDownAdjustmentPointInBottomBorder,isLeftRightAdjustment,initialLeftRightAdjustmentPointInRightBorder);
			// The resize mode is captured only after the base start logic runs and before any
			// delta arrives, and it stays fixed for the whole drag.
			this.shouldResizeImmediately = SystemInformation.DragFullWindows;
			// Client coordinates match InvertFrame, which converts this rectangle to the screen
			// through the form.
			this.adjustBordersRectangle = this.dropDownForm.ClientRectangle;
		}

		#endregion OnAdjustmentStart

		#region OnAdjusted
		public override void OnElementAdjusted(System.Drawing.Point delta)
		{
			// In live-resize mode, the child elements are marked for layout and repaint once at
			// the end of the drag.
			if ( this.shouldResizeImmediately )
				this.Parent.DirtyChildElements();

			base.OnElementAdjusted (delta);
		}
		#endregion OnAdjusted

		#region OnMouseDown

		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement)
		{
			
			// Each drag reports cumulative deltas from zero, so leftovers from the previous drag
			// would distort the first increment.
			this.lastDeltaX = 0;
			this.lastDeltaY = 0;
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown

		#region OnMouseUp

		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Erases a preview frame still on screen, for left-button releases only, before the
			// base class finishes the adjustment.
			if ( this.isLastDrawnRectVisible && e.Button == MouseButtons.Left )
				this.InvertFrame ( this.lastDrawnRect);

			bool ret = base.OnMouseUp(e);

			// The after-resize event fires only when the base class reports that it handled the
			// release.
			if ( ret )
			{
				DropDownResizeControl ddc = this.Control as DropDownResizeControl;

				if (  null != ddc )
					ddc.FireAfterDropDownResize();
			}

			return ret;
		}

		#endregion OnMouseUp
		
		#region OnNewDeltaX

		protected override void OnNewDeltaX(int newDeltaX)
		{
			// Removes the previous frame first so that only one frame is ever visible.
			if ( this.isLastDrawnRectVisible )
				this.InvertFrame( this.lastDrawnRect );

			if ( this.shouldResizeImmediately )
			{
				// Turns the cumulative delta into a step. Example: last 10 and new 14 call
				// ApplyAdjustment with (4, 0).
				int deltaDiff = newDeltaX - this.lastDeltaX;

				// Raises forceAdjustment so this live call passes ApplyAdjustment's guard, then
				// lowers it again so later unforced calls are still ignored.
				this.forceAdjustment = true;
				this.ApplyAdjustment( new Point(deltaDiff, 0 ));
				this.forceAdjustment = false;
			}
			else
			{
				AdjustRectForResizeDirection ( ref this.adjustBordersRectangle, newDeltaX, 0 );
				this.InvertFrame( this.adjustBordersRectangle);
			}
			// Recorded last because both branches above need the previous value.
			this.lastDeltaX = newDeltaX;
		}

		#endregion OnNewDeltaX

		#region OnNewDeltaY

		/// <summary>
		/// Vertical counterpart of OnNewDeltaX, with the same erase, step and record order.
		/// </summary>
		protected override void OnNewDeltaY(int newDeltaY)
		{
			if ( this.isLastDrawnRectVisible )
				this.InvertFrame( this.lastDrawnRect );

			if ( this.shouldResizeImmediately )
			{
				int deltaDiff = newDeltaY - this.lastDeltaY;

				this.forceAdjustment = true;
				this.ApplyAdjustment( new Point(0, deltaDiff ) );
				this.forceAdjustment = false;
			}
			else
			{
				AdjustRectForResizeDirection( ref this.adjustBordersRectangle, 0, newDeltaY );
				this.InvertFrame( this.adjustBordersRectangle );
			}
			this.lastDeltaY = newDeltaY;
		}

		#endregion OnNewDeltaY

		#region GetAdjustmentRange

		/// <summary>
		/// Fills the drag limits only for axes the grip can move, and only when the point lies in
		/// grabHandleRect; otherwise range keeps its default values. The adjustment bars are
		/// zero-thickness lines spanning the parent element.
		/// </summary>
		public override void GetAdjustmentRange(System.Drawing.Point point, 
				out UIElementAdjustmentRangeParams range)
		{
			range = new UIElementAdjustmentRangeParams();
			System.Drawing.Rectangle rect = this.Parent.Rect;
			
			System.Drawing.Size maxSize = this.MaximumSizeResolved;

			if ( this.grabHandleRect.Contains(point)  &&  this.CanResizeVertically )
			{
				range.upDownAdjustmentBar.Height = 0;
				range.upDownAdjustmentBar.Width = rect.Width;
				
				if ( this.IsAdjustmentFromBottomBorder )
				{
					// Example for a bottom grip: a maximum height of 400 with the form at 250
					// allows 150 downward, and a minimum of 11 allows -(250 - 11) = -239 upward.
					if ( maxSize.Height == 0 )
						range.maxDeltaDown = this.GetMaxVerticalDeltaFromPoint(point);
					else
						range.maxDeltaDown = maxSize.Height - this.dropDownForm.Height;

					System.Drawing.Size minSize = this.MinimumSizeResolved;
					range.maxDeltaUp = -( dropDownForm.Height - minSize.Height );
					range.upDownAdjustmentBar.Offset ( rect.Left, rect.Bottom );
				}
				else
				{
					// For a top grip the signs swap: growth is upward (negative), and shrinking,
					// which means moving the top edge down, is positive.
					if ( maxSize.Height == 0 )
						range.maxDeltaUp = this.GetMaxVerticalDeltaFromPoint(point);
					else
						range.maxDeltaUp = -( maxSize.Height - this.dropDownForm.Height );

					System.Drawing.Size minSize = this.MinimumSizeResolved;
					range.maxDeltaDown = dropDownForm.Height - minSize.Height;
					range.upDownAdjustmentBar.Offset ( rect.Left,rect.Top );
				}
			}

			if ( this.grabHandleRect.Contains(point)  &&  this.CanResizeHorizontally )
			{
				range.leftRightAdjustmentBar.Height = rect.Height;
				range.leftRightAdjustmentBar.Width = 0;
				
				if ( this.IsAdjustmentFromRightBorder )
				{
					// For a right grip: maximum width minus form width to the right, and the
					// negated shrinkable width to the left.
					maxSize = this.MaximumSizeResolved;
					if ( maxSize.Width == 0 )
						range.maxDeltaRight = this.GetMaxHorizontalDeltaFromPoint(point);
					else
                        range.maxDeltaRight = this.MaximumSizeResolved.Width - dropDownForm.Width;
						
					System.Drawing.Size minSize = this.MinimumSizeResolved;
					range.maxDeltaLeft = -( dropDownForm.Width - minSize.Width );
					range.leftRightAdjustmentBar.Offset ( rect.Right, rect.Top + 1 );
				}
				else
				{
					// For a left grip the horizontal signs swap in the same way as for a top grip.
					maxSize = this.MaximumSizeResolved;
					if ( maxSize.Width == 0 )
						range.maxDeltaLeft = this.GetMaxHorizontalDeltaFromPoint(point);
					else
						range.maxDeltaLeft = -( maxSize.Width - dropDownForm.Width );

					System.Drawing.Size minSize = this.MinimumSizeResolved;
					range.maxDeltaRight = dropDownForm.Width - minSize.Width;
					range.leftRightAdjustmentBar.Offset ( rect.Left,rect.Top + 1 );
				}
			}
		}

		#endregion GetAdjustmentRange

		#region GetAdjustableCursor

		/// <summary>
		/// Diagonal grips get the matching diagonal cursor, for example BottomLeft with TopRight.
		/// An unrecognised location returns null.
		/// </summary>
		public override System.Windows.Forms.Cursor GetAdjustableCursor(System.Drawing.Point point)
		{
			switch ( this.grabHandleLocation  )
			{

				case GrabHandleLocation.Top:
				case GrabHandleLocation.Bottom:
				{
					return Cursors.SizeNS;
				}
				case GrabHandleLocation.BottomLeft:
				case GrabHandleLocation.TopRight:
				{
					return Cursors.SizeNESW;
				}
				case GrabHandleLocation.TopLeft:
				case GrabHandleLocation.BottomRight:
				{
					return Cursors.SizeNWSE;
				}
 			
				case GrabHandleLocation.Left:
				case GrabHandleLocation.Right:
				{
					return Cursors.SizeWE;
				}
				default:
				{
					return null;
				}
			}
		}
		#endregion GetAdjustableCursor

		#region PointInAdjustableArea

		public override bool PointInAdjustableArea(System.Drawing.Point point)
		{
			// Before any paint or layout sets grabHandleRect, no point counts as adjustable.
			if ( this.grabHandleRect == System.Drawing.Rectangle.Empty )
				return false;

			bool pointInAdjustableArea = this.grabHandleRect.Contains( point );

			if ( pointInAdjustableArea )
			{
				// On a hit, the base class learns which borders the drag starts from: left-side
				// grips use the left border and all others the right; bottom grips use the bottom
				// border and all others the top.
				if ( this.SupportsLeftRightAdjustmentsFromLeftBorder )
					this.initialLeftRightAdjustmentPointInRightBorder = false;
				else
					this.initialLeftRightAdjustmentPointInRightBorder = true;

				if ( this.SupportsUpDownAdjustmentsFromBottomBorder )
					this.initialUpDownAdjustmentPointInBottomBorder = true;
				else
					this.initialUpDownAdjustmentPointInBottomBorder = false;
			}

			return pointInAdjustableArea;
		}

		#endregion PointInAdjustableArea

		#region Properties
		
		#region BorderStyle

		/// <summary>
		/// Returns the border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
		}
		#endregion BorderStyle

		#region SupportsLeftRightAdjustmentsFromLeftBorder

		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
        {
            get
            {
				// Should return true since we are on the left
				return this.grabHandleLocation == GrabHandleLocation.Left ||
					   this.grabHandleLocation == GrabHandleLocation.TopLeft ||
						this.grabHandleLocation == GrabHandleLocation.BottomLeft;
            }
        }

		#endregion SupportsLeftRightAdjustmentsFromLeftBorder

		#region SupportsLeftRightAdjustmentsFromRightBorder

		protected override bool SupportsLeftRightAdjustmentsFromRightBorder
        {
            get
            {
				// Should return true since we are on the right
				return this.grabHandleLocation == GrabHandleLocation.Right ||
					   this.grabHandleLocation == GrabHandleLocation.TopRight ||
						this.grabHandleLocation == GrabHandleLocation.BottomRight;
            }
        }

		#endregion SupportsLeftRightAdjustmentsFromRightBorder

		#region SupportsUpDownAdjustmentsFromBottomBorder

		protected override bool SupportsUpDownAdjustmentsFromBottomBorder
        {
            get
            {
				return this.grabHandleLocation == GrabHandleLocation.Bottom ||
						this.grabHandleLocation == GrabHandleLocation.BottomLeft ||
						this.grabHandleLocation == GrabHandleLocation.BottomRight;
            }
        }

		#endregion SupportsUpDownAdjustmentsFromBottomBorder

		#region SupportsUpDownAdjustmentsFromTopBorder

		protected override bool SupportsUpDownAdjustmentsFromTopBorder
        {
            get
            {
				return this.grabHandleLocation == GrabHandleLocation.Top ||
						this.grabHandleLocation == GrabHandleLocation.TopRight ||
						this.grabHandleLocation == GrabHandleLocation.TopLeft;
            }
        }

		#endregion SupportsUpDownAdjustmentsFromTopBorder
		
		#region UIRole

		/// <summary>
		/// Looks up the role by the name "DropDownResizeHandle" once and reuses the cached value
		/// afterwards.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( roleCache.IsEmpty )
					roleCache = new UIRoleCache( this, "DropDownResizeHandle" );

				return roleCache.Role;
			}
		}
		#endregion UIRole

		#endregion Properties
	
		#region InitAppearance

		/// <summary>
		/// Initializes the <see cref="AppearanceData"/> with the appearance settings for this element.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> structure that we are initializing.</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/> indicating the properties for which we require values.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Remembers whether Image was requested before the resolvers below clear flags they
			// satisfy.
			bool resolveGrabHandleImage = false;

			if ( ( requestedProps & AppearancePropFlags.Image ) == AppearancePropFlags.Image )
				resolveGrabHandleImage = true;
					
			// Before putting anything on the stack
			// time to call the resolve app for the owner of our element
			// which in this case, is the dropdown. We are calling
			// ResolveDropDownResizeHandleAppearance
			// from the owner.
			IDropDownResizeHandleOwner ddResizeOwner = this.dropDownForm.GetDropDownResizeHandleOwner();
			// The owner resolves first, so its values take precedence over those added by
			// base.InitAppearance. This expects dropDownForm to be set.
			if ( ddResizeOwner != null )
				ddResizeOwner.ResolveDropDownResizeHandleAppearance (ref appearance,ref requestedProps);

			// Let our ancestors add properties if they are not set
			//
			base.InitAppearance(ref appearance, ref requestedProps);

			// grab handle image is handled diffrently than other properties.
			// Solution is to calcualte it before any propogation begins
			//
			if ( resolveGrabHandleImage )
				this.ManageGrabHandleImage( appearance );

			// Defaults fill only what is still requested after the owner and the base class have
			// run.
			ResolveAppearanceDefaults( ref appearance, ref requestedProps );

		}

		/// <summary>
		/// Supplies the BackColor, BackColor2 and BackGradientStyle defaults for properties still
		/// flagged, and clears each flag it satisfies so that later resolvers leave the value
		/// alone.
		/// </summary>
		private void ResolveAppearanceDefaults ( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( AppearancePropFlags.BackColor == ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ControlLight;
				requestedProps &=  (~AppearancePropFlags.BackColor );
			}

			if ( AppearancePropFlags.BackColor2 == ( requestedProps & AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = SystemColors.ControlLightLight;
				requestedProps &=  (~AppearancePropFlags.BackColor2 );
			}

			if ( AppearancePropFlags.BackGradientStyle == ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.GlassTop20;
				requestedProps &= ( ~AppearancePropFlags.BackGradientStyle );
			}			
		}
		#endregion InitAppearance

		#region PositionChildElements
		
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			// Asks only for Image, which also refreshes the cached thumbnail through
			// ManageGrabHandleImage.
			Infragistics.Win.AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;
			
			this.InitAppearance( ref appData, ref flags );

			// Without an image nothing is positioned here, and grabHandleRect comes from
			// DrawGrabHandle during paint.
			if ( appData.Image != null )
			{
				System.Drawing.Rectangle rect = this.rectValue;
				int left = rect.X;
				int top = rect.Y;
				int midX = left + ( rect.Width / 2 );
				int midY = top + ( rect.Height / 2 );
				int right = left + rect.Width;
				int bottom = top + rect.Height;
				// Matches the 11x11 thumbnail size used in ManageGrabHandleImage.
				int width = 11;

				// Every placed rectangle sits at the element's top. Example: X 0 and width 100
				// give X 89 for BottomRight and X 50 - 5 = 45 for Bottom. The image and the hit
				// area share the same 11x11 rectangle.
				switch ( this.grabHandleLocation )
				{
					case GrabHandleLocation.Bottom:
					{
						// draw resize grab handle on bottom
						this.ResizeHandleImageUIElement.Rect = new Rectangle ( midX - ( width /2 ), top, width, width );
						this.grabHandleRect = new  Rectangle( midX - ( width /2 ), top, width, width );
						break;
					}
					case GrabHandleLocation.BottomLeft:
					{
						// draw resize grab handle on bottom left
						this.ResizeHandleImageUIElement.Rect = new Rectangle ( left, top, width, width );
						this.grabHandleRect = new  Rectangle( left, top, width, width );
						break;
					}
					case GrabHandleLocation.BottomRight:
					{
						// draw resize grab handle on bottom right
						this.ResizeHandleImageUIElement.Rect = new Rectangle ( right - width, top, width, width );
						this.grabHandleRect = new  Rectangle( right - width, top, width, width );
						break;
					}
					// Left and Right leave both the image rectangle and grabHandleRect as they
					// were.
					case GrabHandleLocation.Left:
					{
						break;
					}
					case GrabHandleLocation.Right:
					{
						break;
					}
					case GrabHandleLocation.Top:
					{
						// draw resize grab handle on top
						this.ResizeHandleImageUIElement.Rect = new Rectangle (midX - ( width /2 ) , top, width, width ); 
						this.grabHandleRect = new  Rectangle( midX - ( width /2 ), top, width, width );
						break;
					}
					case GrabHandleLocation.TopLeft:
					{
						// draw resize grab handle on top left
						this.ResizeHandleImageUIElement.Rect = new Rectangle ( left, top, width, width );
						this.grabHandleRect = new  Rectangle( left, top, width, width );
						break;
					}
					case GrabHandleLocation.TopRight:
					{
						// draw resize grab handle on top right
						this.ResizeHandleImageUIElement.Rect = new Rectangle ( right - width, top, width, width ); 
						this.grabHandleRect = new Rectangle(right - width, top, width, width);
						break;
					}
					default:
					{
						break;
					}
				}
				// The same child instance is re-added on every layout.
				this.ChildElements.Add ( this.ResizeHandleImageUIElement );
			}
		}
		
		#endregion PositionChildElements

		#region ManageGrabHandleImage

		/// <summary>
		/// Keeps the cached 11x11 thumbnail in step with the resolved appearance image and shares
		/// it with the drop-down manager through DropDownHandleThumbImage.
		/// </summary>
		private void ManageGrabHandleImage ( AppearanceData appearance  )
		{
			Infragistics.Win.DropDownManager ddMgr = Infragistics.Win.DropDownManager.GetManagerFromDropDownForm( this.dropDownForm );

			if ( appearance.Image == null )
			{
                // The cache is cleared, and the manager's copy dropped, only when both the image
                // and its thumbnail are cached.
                if (this.currentGrabHandleImage != null && this.currentGrabHandleThumbImage != null)
                {
                    this.currentGrabHandleThumbImage.Dispose();
                    this.currentGrabHandleThumbImage = null;
                    ddMgr.DropDownHandleThumbImage = null;
                    this.currentGrabHandleImage = null;
                }
				// appearance image is null so go away
				return;
			}

			// check if we have the same image passed in
			//
			if ( this.currentGrabHandleImage != null && 
				 this.currentGrabHandleImage.Equals( ( System.Drawing.Image ) appearance.Image ) )
			{
				// yep, we have the same image, no need to modify a thing (including the _currnetGrabHanleImage)
				return;
			}
			
			// new image was set so lets free the old one
			if ( currentGrabHandleThumbImage != null )
				this.currentGrabHandleThumbImage.Dispose();

			// create thumbnail image
			//
			int imageSize = 11; // max image size
			
			// The source image is cached without copying, so a later Equals check against the same
			// instance skips rebuilding the thumbnail.
			this.currentGrabHandleImage = ( System.Drawing.Image ) appearance.Image;
			// Scaled to 11x11 whatever the source's proportions, because GetThumbnailImage uses
			// the given width and height.
			this.currentGrabHandleThumbImage = this.currentGrabHandleImage.GetThumbnailImage( imageSize, imageSize, null, System.IntPtr.Zero );
			// The manager holds the same instance that is disposed here when the image changes.
			ddMgr.DropDownHandleThumbImage = this.currentGrabHandleThumbImage;
		}
		#endregion ManageGrabHandleImage


		#endregion Overrides
		#endregion ... Protected Members ...
	}
}
