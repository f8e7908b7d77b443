/*
 * Draws one kind of trackbar tickmark (major, minor or midpoint) inside a trackbar embeddable
 * element. The two Get…Positions methods turn the value range into pixel positions along the
 * track, using the parent's GetPointFromValue plus an orientation-dependent track offset.
 * PositionTickmarks turns each position into an extent-by-thickness rectangle beside, or centred
 * on, the parent's TrackRect. It then fills that rectangle with the appearance image, the back
 * color, or the Office2007 midpoint style. DrawForeground chooses the settings by tickmark type
 * and passes the major positions to the minor pass, so minor ticks hidden under majors on the same
 * side are skipped.
 */
namespace Infragistics.Win.UltraWinEditors
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Collections.Generic;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// TrackBar UIElement for TickmarkType and TickmarkLocation
	/// </summary>
	public class TickmarkAreaUIElement : UIElement
	{
		/// <summary>
		/// Parent element that supplies the value range, value-to-pixel mapping, track rectangle,
		/// editor and appearance resolution; every drawing method reads it.
		/// </summary>
		private TrackBarEmbeddableUIElement			embeddableElement		= null;
		/// <summary>
		/// Chooses which branch DrawForeground takes and which UI role name is returned; it is
		/// fixed at construction and read back through TickmarkType.
		/// </summary>
		private TickmarkType						tickmarkType			= TickmarkType.Minor;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="tickmarkType">TickmarkType for this element</param>
		/// <remarks>
		/// <para class="body">
		/// Initializes a new instance of the <see cref="TickmarkAreaUIElement"/> class
		/// </para>
		/// </remarks>
		public TickmarkAreaUIElement(TrackBarEmbeddableUIElement parent, TickmarkType tickmarkType) : base(parent)
		{
			this.embeddableElement = parent;
			this.tickmarkType	= tickmarkType;
			this.PrimaryContext = tickmarkType;
		}

		/// <summary>
		/// Paints a midpoint tick as a one-pixel border line in BackColor with a shadow line in
		/// BackColor2, shifted one pixel right and down. For Center location, the border is split
		/// in two with a one-pixel gap. For example, a horizontal rect of height 10 gives a border
		/// covering rows Y to Y+4 and a second segment covering Y+6 to Y+8.
		/// </summary>
		private void DrawOffice2007MidpointTickmark(	ref UIElementDrawParams drawParams, 
														ref Rectangle rect,
														TickmarkLocation location
													)
		{
			Rectangle border = Rectangle.Empty;
			Rectangle shadow = Rectangle.Empty;
			Rectangle extra  = Rectangle.Empty;

			int height;
			int width;

			if ( TickmarkLocation.Center == location )
			{
				if ( Orientation.Horizontal == this.TrackBarEditor.Orientation )
				{
					height = rect.Height / 2;
					border = new Rectangle( rect.X, rect.Y, 1, height );
					extra = new Rectangle( rect.X, rect.Y + height + 1, 1, height - 2 );				
				}
				else
				{
					width = rect.Width/ 2;
					border = new Rectangle( rect.X, rect.Y, rect.Width / 2, 1 );
					extra = new Rectangle( rect.X + width + 1, rect.Y, width - 2, 1 );
				}
			}
			else
			{	
				if ( Orientation.Horizontal == this.TrackBarEditor.Orientation )
				{
					border = new Rectangle( rect.X, rect.Y, 1, rect.Height - 1);
				}
				else
				{
					border = new Rectangle( rect.X, rect.Y, rect.Width - 1, 1);
				}
			}

			if ( Orientation.Horizontal == this.TrackBarEditor.Orientation )
			{
				shadow = new Rectangle( rect.X + 1, rect.Y + 1, 1, rect.Height - 1 );
			}
			else
			{
				shadow = new Rectangle( rect.X + 1, rect.Y + 1, rect.Width - 1, 1 );				
			}

			using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor ) )
			{
				drawParams.Graphics.FillRectangle( brush, border );
				// extra is only assigned in the Center branch, so other locations draw just the
				// single border line and the shadow.
				if ( Rectangle.Empty != extra )
				{
					drawParams.Graphics.FillRectangle( brush, extra );
				}
			}

			using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor2 ) )
			{
				drawParams.Graphics.FillRectangle( brush, shadow );
			}				
		}

		/// <summary>
		/// Returns null when major tickmarks are hidden. Otherwise it returns track-relative
		/// pixels: the min and max extremes first, then each frequency step strictly between them,
		/// so the list is not sorted. For example, min 0, max 10 and frequency 3 yield the points
		/// for 0, 10, 3, 6 and 9.
		/// </summary>
		private List<int> GetMajorTickmarkPositions()
		{
			bool isVisible = this.TrackBarEditor.TickmarkSettingsMajor.VisibleResolved;

			if ( false == isVisible )
				return null;

			int minValue					= this.embeddableElement.MinValue;
			int maxValue					= this.embeddableElement.MaxValue;
			int majorTickmarkFrequency		= this.TrackBarEditor.MajorTickmarkFrequencyResolved;
			List <int> tickmarkPositions	= new List<int>();

			// When we draw the tickmark, it need to stay with the thumb.
			int trackOffset;
			// Horizontal bars shift by the extra extent at the minimum end, vertical bars by the
			// extra extent at the maximum end.
			if ( Orientation.Horizontal == this.TrackBarEditor.Orientation )
				trackOffset = this.embeddableElement.AdditionalTrackExtentMin;
			else
				trackOffset = this.embeddableElement.AdditionalTrackExtentMax;
            
			// Always draw extremes (if valid)
			int min = this.embeddableElement.GetPointFromValue(minValue);
			// A negative point is treated as off the track, and no tick is added for it.
			if ( min >= 0 )
			{
				tickmarkPositions.Add(min + trackOffset);
			}

			int max;
			// When the range is a single value, the point for maxValue+1 is used so the max tick
			// is not computed from the same value as the min tick.
			if ( maxValue != minValue )
			{
				max = this.embeddableElement.GetPointFromValue(maxValue);
			}
			else
			{
				max = this.embeddableElement.GetPointFromValue(maxValue+1);
			}
			if ( max >= 0 )
			{
				// The max extreme adds the offset only when it is positive; a negative offset is
				// dropped here but still applied to the min extreme.
				tickmarkPositions.Add(max + Math.Max(0,trackOffset));
			}

			// If frequency is zero, only extremes are drawn.
			if ( 0 == majorTickmarkFrequency )
				return tickmarkPositions;

			// Start off at -1.
			int midpointPosition = -1;
			// The midpoint pixel is computed with the same offset, so the loop below can leave
			// that spot to the midpoint element.
			if ( null != this.TrackBarEditor.MidpointSettings.Value 
				&& this.TrackBarEditor.MidpointSettings.VisibleResolved )
			{
				midpointPosition = this.embeddableElement.GetPointFromValue(this.TrackBarEditor.MidpointSettings.Value.Value) + trackOffset;
			}

			// Now draw midway ticks.
			for ( int i = minValue + majorTickmarkFrequency; i < maxValue; i += majorTickmarkFrequency )
			{
				// Unlike the minor pass, the offset is added before the negative check, so a
				// non-negative offset can bring a negative point back to zero or above.
				int pos = this.embeddableElement.GetPointFromValue(i) + trackOffset;

				// Don't draw outside track.
				if ( pos < 0 )
					continue;

				// Positions already present, such as an extreme or two values landing on the same
				// pixel, are added only once.
				if ( pos != midpointPosition && false == tickmarkPositions.Contains( pos ) )
					tickmarkPositions.Add( pos );
			}

			return (tickmarkPositions);
		}

		/// <summary>
		/// Returns null when minor ticks are hidden or the frequency is not positive. It steps from
		/// min to max inclusive, then adds the max position if the steps never landed on it. For
		/// example, min 0, max 10 and frequency 4 visit 0, 4 and 8, and the point for 10 is then
		/// appended explicitly.
		/// </summary>
		private List<int> GetMinorTickmarkPositions()
		{
			bool isVisible = this.TrackBarEditor.TickmarkSettingsMinor.VisibleResolved;

			if ( false == isVisible )
				return null;

			int minorTickmarkFrequency = this.TrackBarEditor.MinorTickmarkFrequencyResolved;

			// These cannot be drawn with zero frequency.
			if ( minorTickmarkFrequency <= 0 )
				return null;		

			// When we draw the tickmark, it need to stay with the thumb.
			int trackOffset;
			if ( Orientation.Horizontal == this.TrackBarEditor.Orientation )
				trackOffset = this.embeddableElement.AdditionalTrackExtentMin;
			else
				trackOffset = this.embeddableElement.AdditionalTrackExtentMax;

			int minValue = this.embeddableElement.MinValue;
			int maxValue = this.embeddableElement.MaxValue;
			// Set only when a loop step equals maxValue in a non-empty range, which makes the
			// explicit max addition below unnecessary.
			bool drewMax = false;
			List <int> tickmarkPositions = new List<int>();

			// Start off at -1.
			if ( minorTickmarkFrequency > 0 )
			{
				int midpointPosition = -1;
				if ( null != this.TrackBarEditor.MidpointSettings.Value 
					&& this.TrackBarEditor.MidpointSettings.VisibleResolved )
				{
					midpointPosition = this.embeddableElement.GetPointFromValue(this.TrackBarEditor.MidpointSettings.Value.Value) + trackOffset;
				}				

				for ( int i = minValue; i <= maxValue; i += minorTickmarkFrequency )
				{
					// The negative check runs on the raw point and the offset is applied
					// afterwards, so off-track values stay excluded whatever the offset.
					int pos = this.embeddableElement.GetPointFromValue(i);

					// Don't draw outside track.
					if ( pos < 0 )
						continue;
                    
					pos += trackOffset;

					// Should be there already, or shouldn't be added because of midpoint conflict.
					if ( pos != midpointPosition && false == tickmarkPositions.Contains( pos ) )
						tickmarkPositions.Add( pos );

					// Always draw max.
					if ( minValue != maxValue && i == maxValue )
						drewMax = true;
				}
			}
			
			// Draw max explicitly.
			if ( false == drewMax )
			{
				int maxPosition;
				// With a single-value range, the full width of the effective track area is used as
				// the max point instead of mapping a value.
				if ( maxValue != minValue )
					maxPosition = this.embeddableElement.GetPointFromValue(maxValue);
				else
					maxPosition = this.embeddableElement.EffectiveTrackArea.Width;

				// The explicit max tick is not compared with the midpoint position, only with
				// ticks already in the list.
				if ( maxPosition >= 0 )
				{
					maxPosition += trackOffset;
					if ( false == tickmarkPositions.Contains( maxPosition ) )
						tickmarkPositions.Add( maxPosition );
				}
			}

			return (tickmarkPositions);
		}

		/// <summary>
		/// Draws one rectangle per position. Center ticks are centred across the track and moved by
		/// trackOffset. BottomOrRight ticks start trackOffset past the track's bottom or right
		/// edge. TopOrLeft ticks end trackOffset before its top or left edge. With shouldOffset,
		/// positions are treated as track-relative, shifted by the track origin and centred by half
		/// the thickness. majorPositions, when given, suppresses ticks that share a position with a
		/// major tick on the same side.
		/// </summary>
		internal void PositionTickmarks( ref UIElementDrawParams	drawParams,
										 List<int>					tickmarkPositions,
										 List<int>					majorPositions,
										 TickmarkLocation			tickmarkLocation, 
											int						trackOffset, 
											int						extent, 
											int						thickness,
											TickmarkType			type,
											bool					shouldOffset )
										
		{
			// A null list means this tickmark kind is hidden or has no frequency, and an empty
			// list has nothing to draw.
			if ( null == tickmarkPositions || tickmarkPositions.Count == 0 )
				return;

			// skip minor and midpoint ticks under the majors
			TickmarkLocation majorLocation = this.TrackBarEditor.TickmarkSettingsMajor.LocationResolved;

			// The sides where major ticks are drawn; minor ticks on those sides are dropped where
			// a major tick occupies the same position.
			bool skipTopLeft     = (majorLocation == TickmarkLocation.TopOrLeft || majorLocation == TickmarkLocation.Both);
			bool skipBottomRight = (majorLocation == TickmarkLocation.BottomOrRight || majorLocation == TickmarkLocation.Both);

			// When the appearance carries an image, it is stretched into every tick rectangle in
			// place of the fill.
			Image image = drawParams.AppearanceData.GetImage( null );
			Rectangle track = this.embeddableElement.TrackRect;
			Rectangle tickRect;
			Orientation orientation = this.TrackBarEditor.Orientation;
			TrackBarViewStyle viewStyle = this.TrackBarEditor.ViewStyleResolved;

			for ( int i = 0; i < tickmarkPositions.Count; i++ )
			{
				if ( tickmarkLocation == TickmarkLocation.Center )
				{
					if ( Orientation.Horizontal == orientation )
					{
						// Worked case: track Top 20 and Height 10 give y = 25; extent 8 puts the
						// tick's top at 21 plus trackOffset. Position 30 with track.X 5 and
						// thickness 2 gives x = 34.
						int y = track.Top + track.Height / 2;
						tickRect = new Rectangle(
							tickmarkPositions[i] + (shouldOffset ? (track.X - thickness / 2) : 0),
							y - (extent / 2) + trackOffset,
							thickness,
							extent);
					}
					else
					{
						int x = track.Left + track.Width / 2;
						tickRect = new Rectangle(
							x - (extent / 2) + trackOffset,
							tickmarkPositions[i] + (shouldOffset ? track.Y - thickness /2 : 0),
							extent,
							thickness);
					}

					if ( null == image )
					{
						if ( type == UltraWinEditors.TickmarkType.Midpoint &&
							TrackBarViewStyle.Office2007 == viewStyle )
						{
							this.DrawOffice2007MidpointTickmark( ref drawParams, ref tickRect, tickmarkLocation );
						}
						else
						{
							drawParams.DrawBackColor( tickRect );
						}
					}
					else
					{
						drawParams.DrawImage( image, tickRect, false, (ImageAttributes)null );
					}
				}
				else
				{
					// Draw bottom and right tickmarks
					if ( tickmarkLocation == TickmarkLocation.BottomOrRight || tickmarkLocation == TickmarkLocation.Both )
					{
						// Without major positions (major ticks hidden, or the midpoint call),
						// every tick on this side is drawn.
						if ( !skipBottomRight || null == majorPositions || !majorPositions.Contains( tickmarkPositions[i] ) )
						{
							if ( Orientation.Horizontal == orientation )
							{
								// The tick begins trackOffset pixels past the track's bottom edge,
								// or its right edge when vertical, and extends outward by extent.
								tickRect = new Rectangle(
									tickmarkPositions[i] + (shouldOffset ? track.X - (thickness/2) : 0),	
									track.Bottom + trackOffset,
									thickness,
									extent);	
							}
							else
							{
								tickRect = new Rectangle(
									track.Right + trackOffset,
									tickmarkPositions[i] + (shouldOffset ? track.Y - (thickness/2) : 0),
									extent,
									thickness);
							}

							if ( null == image )
							{
								if ( type == UltraWinEditors.TickmarkType.Midpoint &&
									 TrackBarViewStyle.Office2007 == viewStyle )
								{
									this.DrawOffice2007MidpointTickmark( ref drawParams, ref tickRect, tickmarkLocation );
								}
								else
								{
									drawParams.DrawBackColor( tickRect );
								}
							}
							else
							{
								drawParams.DrawImage( image, tickRect, false, (ImageAttributes)null );
							}
						}
					}

					// Draw top and left tickmarks
					if ( tickmarkLocation == TickmarkLocation.TopOrLeft || tickmarkLocation == TickmarkLocation.Both )
					{
						if ( !skipTopLeft || null == majorPositions || !majorPositions.Contains( tickmarkPositions[i] ) )
						{
							if ( Orientation.Horizontal == orientation )
							{
								// The tick ends trackOffset pixels before the track's top edge.
								// For example, Top 20, offset 2 and extent 5 give Y 13, covering
								// rows 13 to 17.
								tickRect = new Rectangle(
									tickmarkPositions[i] + (shouldOffset ? track.X - (thickness/2) : 0),
									track.Top - trackOffset - extent,
									thickness,
									extent);	
							}
							else
							{
								tickRect = new Rectangle(
									track.Left - trackOffset - extent,
									tickmarkPositions[i] + (shouldOffset ? track.Y - (thickness/2) : 0),
									extent,
									thickness);
							}

							if ( null == image )
							{
								if ( type == UltraWinEditors.TickmarkType.Midpoint &&
									 TrackBarViewStyle.Office2007 == viewStyle )
								{
									this.DrawOffice2007MidpointTickmark( ref drawParams, ref tickRect, tickmarkLocation );
								}
								else
								{
									drawParams.DrawBackColor( tickRect );
								}
							}
							else
							{
								drawParams.DrawImage( image, tickRect, false, (ImageAttributes)null );
							}
						}
					}
				}
			}
		}

		#region Overrides for TickmarkAreaUIElement

		/// <summary>
		/// Reached through the parent element each time it is read; no editor reference is kept
		/// here.
		/// </summary>
		private TrackBarEditor TrackBarEditor
		{
			get { return this.embeddableElement.TrackBarEditor; }
		}

		/// <summary>
		/// Returns the TickmarkType associated with this tickmark element.
		/// </summary>
		public TickmarkType TickmarkType
		{
			get { return this.tickmarkType; }
		}

		/// <summary>
		/// Draws the element's backcolor.
		/// </summary>
		/// <param name="drawParams">Structure containing information for drawing the element.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Don't do anything here.
		}

		/// <summary>
		/// Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">Structure containing information for drawing the element.</param>
		protected override void DrawForeground( ref	UIElementDrawParams drawParams )
		{
			// If we are positioning the midpoint tickmark, do it.
			if ( TickmarkType.Midpoint == this.tickmarkType && this.TrackBarEditor.MidpointSettings.VisibleResolved )
			{
				// The midpoint tick is placed at this element's own Rect X or Y, so its layout
				// must already sit at the midpoint. shouldOffset is false because that coordinate
				// is already absolute.
				int position;
				if ( Orientation.Horizontal == this.TrackBarEditor.Orientation )
					position = this.Rect.X;
				else
					position = this.Rect.Y;

				List<int> tickmarkPositions = new List<int>(1);
				tickmarkPositions.Add( position );
				this.PositionTickmarks(	ref drawParams,
					tickmarkPositions,
					null,
					this.TrackBarEditor.MidpointSettings.LocationResolved,
					this.TrackBarEditor.MidpointSettings.TrackOffset,
					this.TrackBarEditor.MidpointSettings.ExtentResolved,
					this.TrackBarEditor.MidpointSettings.ThicknessResolved,
					this.TickmarkType,
					false );
			
				// Returning here keeps a midpoint element from also drawing major or minor ticks.
				// A midpoint element whose midpoint is hidden falls through and draws nothing, as
				// neither branch below matches.
				return;
			}

			// Computed for both branches: the major pass draws these positions, and the minor pass
			// uses them to skip overlapping minor ticks.
			List<int> majorTickmarkPositions = this.GetMajorTickmarkPositions();

			if( TickmarkType.Major == tickmarkType )
			{
				TickmarkLocation location = this.TrackBarEditor.TickmarkSettingsMajor.LocationResolved;

				// if the location is center the track offset is ignored.
				int offset = 0;
				if ( TickmarkLocation.Center != location )
				{
					offset = this.TrackBarEditor.TickmarkSettingsMajor.TrackOffset;
				}
				this.PositionTickmarks( ref drawParams, 
										majorTickmarkPositions, 
										null,
										location,
										offset,
										this.TrackBarEditor.TickmarkSettingsMajor.ExtentResolved,
										this.TrackBarEditor.TickmarkSettingsMajor.ThicknessResolved,
										UltraWinEditors.TickmarkType.Major,
										true );
			}
			else if ( this.tickmarkType == TickmarkType.Minor )
			{
				TickmarkLocation location = this.TrackBarEditor.TickmarkSettingsMinor.LocationResolved;

				// if the location is center the track offset is ignored.
				int offset = 0;
				if ( TickmarkLocation.Center != location )
				{
					offset = this.TrackBarEditor.TickmarkSettingsMinor.TrackOffset;
				}
		
				// Passing the major positions lets PositionTickmarks omit minor ticks under major
				// ticks on the shared side; Center minor ticks are not filtered.
				List<int> minorTickmarkPositions = this.GetMinorTickmarkPositions();
				this.PositionTickmarks( ref drawParams, 
										minorTickmarkPositions, 
										majorTickmarkPositions,
										location,
										offset,
										this.TrackBarEditor.TickmarkSettingsMinor.ExtentResolved,
										this.TrackBarEditor.TickmarkSettingsMinor.ThicknessResolved,
										UltraWinEditors.TickmarkType.Minor,
										true );
			}
		}
		
		/// <summary>
		/// Method in which the element should initialize its appearance.
		/// </summary>
		/// <param name="appearance">Structure in which to resolve the appearance</param>
		/// <param name="requestedProps">Flags indicating which appearance properties still need to be resolved (overriden property will be set to false)</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The parent resolves colors and image for this element's UI role and tickmark type,
			// and PositionTickmarks later draws with the result.
			this.embeddableElement.ResolveTickmarkAppearance( ref appearance, ref requestedProps, this.UIRole, this.TickmarkType );
			requestedProps = requestedProps ^ AppearancePropFlags.Image; // disallow background image
		}

		/// <summary>
		/// Called when the left mouse button is pressed down.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		/// <param name="adjustableArea">True if the area is in the adjustable border area.</param>
		/// <param name="captureMouseForElement">The element that should capture the mouse.</param>
		/// <returns>True if the base method was called.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// The base handler runs first, then a left press is forwarded as a track press at the
			// mouse location. If the parent handles it, true is returned whatever the base
			// returned.
			bool baseReturnValue = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// If left mouse down, dispatch event so that thumb can be moved.
			if ( e.Button == MouseButtons.Left )
			{
				if ( this.embeddableElement.OnTrackMouseDown(e.Location) )
					return true;
			}

			return baseReturnValue;
		}

		/// <summary>
		/// Returns the ui role for this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				string uiElementName;

				// Each tickmark type maps to its own role name; any other value falls back to the
				// minor tickmark role.
				switch ( this.TickmarkType )
				{
					case Infragistics.Win.UltraWinEditors.TickmarkType.Major:
						uiElementName = "TrackBarMajorTickmarks";
						break;
					case Infragistics.Win.UltraWinEditors.TickmarkType.Minor:
						uiElementName = "TrackBarMinorTickmarks";
						break;
					case Infragistics.Win.UltraWinEditors.TickmarkType.Midpoint:
						uiElementName = "TrackBarMidpointTickmarks";
						break;
					default:
						uiElementName = "TrackBarMinorTickmarks";
						break;
				}

				// Get the ui role from the resolved component role
				ComponentRole role = this.GetComponentRole();
				// Without a resolved component role there is no app-styling role, so null is
				// returned.
				if (role == null)
					return null;

				return role.GetRole(uiElementName);
			}
		}
		#endregion
	
	}
}
