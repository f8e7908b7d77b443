using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	#region GroupBoxContentAreaBorderUIElement

	/// <summary>
	/// A UIElement class used to draw GroupBoxContentArea borders
	/// </summary>
	public class GroupBoxContentAreaBorderUIElement : UIElement
	{
		#region Constructor
		
		/// <summary>
		/// Constructor for GroupBoxContentAreaBorder
		/// </summary>
		/// <param name="parent">The Group Box Content Area</param>
		public GroupBoxContentAreaBorderUIElement( GroupBoxContentAreaUIElement parent )
			: base(parent)
		{
		}

		#endregion Constructor

		#region BorderSides

		/// <summary>
		/// Returns or sets which of the 4 sides are to be drawn.  
		/// In this case indicates which borders are drawn according 
		/// to the border style of the group box and return apropriate flags. 
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				UltraGroupBox groupBox = this.GroupBox;
				if( null == groupBox )
					return Border3DSide.All;

				GroupBoxBorderStyle borderStyleResolved = groupBox.BorderStyleResolved;

                if (groupBox.BordersAreRectangular || borderStyleResolved == GroupBoxBorderStyle.Rounded || borderStyleResolved == GroupBoxBorderStyle.None)
					return Border3DSide.All;

				if( groupBox.HeaderIsHorizontal )
				{
					if( groupBox.BordersAreParallel )
						return Border3DSide.Top | Border3DSide.Bottom;

					if( groupBox.BordersAreHeaderOnly )
					{
						if( groupBox.HeaderIsOnTop )
							return Border3DSide.Top;
						
						return Border3DSide.Bottom;
					}
				}
				else
				{
					if( groupBox.BordersAreParallel )
						return Border3DSide.Left | Border3DSide.Right;

					if( groupBox.BordersAreHeaderOnly )
					{
						if( groupBox.HeaderIsOnLeft )
							return Border3DSide.Left;
						
						return Border3DSide.Right;
					}
				}

				return Border3DSide.All;
			}
			set
			{
				base.BorderSides = value;
			}
		}
		#endregion BorderSides

		#region Region
		/// <summary>
		/// Gets the clipping region for the element. This method has been overriden
		/// for the group box UI element so that its clipping region doesn't cover
		/// the header element. If a group box didn't have its clipping region 
		/// exclude the header rectangle then any alpha blended considerations used to
		/// draw an behind it (e.g. so that tabcontrols can show through in office 2003
		/// style) would be erased.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				UltraGroupBox groupBox = this.GroupBox;
				if( null == groupBox || groupBox.HeaderIsInsideBorder || groupBox.HeaderIsOutsideBorder )
					return base.Region;

				Region groupBoxRegion = null;

				try
				{
					// Copy the rect of the content area border ui element but inflate it by 1 
					// to avoid missing a corner pixel when drawing rounded border style.
					//
					groupBoxRegion = new Region( Rectangle.Inflate( this.Rect, 1, 1 ) ); 

					// If the group box has a header, then carve out its region from the
					// content area. This will bein the form of the header's rect and any 
					// child elements of the content area that are NOT overlapping where 
					// the header is. E.g., this would ignore expansion indicators when 
					// they are outside of the header area.
					// 
					if( null == groupBox.UIElement || null == groupBox.UIElement.Header )
						return groupBoxRegion;

					if( groupBox.HeaderBorderStyleResolved != Infragistics.Win.UIElementBorderStyle.None  )
					{
						groupBoxRegion.Exclude( GroupBox.UIElement.Header.Rect );
					}
					else
					{
						UIElementsCollection headerChildElements = groupBox.UIElement.Header.ChildElements;

						foreach( UIElement childElement in headerChildElements )
						{
							Region childElementRegion = childElement.Region;

							try
							{
								groupBoxRegion.Exclude( childElementRegion );
							}
							finally
							{
								if( null != childElementRegion )
									childElementRegion.Dispose();
							}
						}
					
						
						UltraExpandableGroupBox expGroupBox = groupBox as UltraExpandableGroupBox;
						if( null != expGroupBox )
						{
							if( expGroupBox.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None
								&& expGroupBox.HasCaptionText )
							{
								this.ClipSpaceBetweenCaptionAndExpansionIndicator( expGroupBox, groupBoxRegion );
							}
						}
					}

					return groupBoxRegion;
				}
				catch ( Exception )
				{
					// Failed to construct a custom region for the group box
					// just return the default. This should never happen i.e.
					// Regions shouldn't throw exceptions (the public ones
					// successfully tested for HasException) but another 
					// piece of code just might.
					//
					Debug.Fail("Group box content area ui element plotting a new region caused an exception.");
					return base.Region;
				}
			}
		}
		#endregion // Region

		#region DrawBackColor

		///
		/// <summary>
		/// This overridden method must be implemented in the derived
		/// child element classes to paint the backcolor.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance that contains info about the control, Graphics object, and other properties.</param>
		///
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// intentionally do nothing
		}

		#endregion DrawBackColor

		#region DrawImageBackground

		///<summary>
		/// Draws the background image.
		///</summary>
		///<param name="drawParams">Drawing parameters used to draw element</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// intentionally do nothing
		}
		#endregion // DrawImageBackground

		#region DrawBorders

		/// <summary>
		/// This overridden method is called by the Draw() method to allow objects
		/// to draw their borders. This method is always called even if the BorderStyle
		/// is None so that the objects have a chance to draw their borders in that
		/// case if they want to. Only after this method is called will the BorderStyle
		/// be used to draw a border if there is one.
		/// </summary>
		/// <param name="drawParams">Parameters used during drawing</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			switch (GroupBox.BorderStyleResolved)
			{
				case GroupBoxBorderStyle.Rounded:
					{
						this.DrawRoundedBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.Header3D:
					{
						this.DrawHeader3DBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.HeaderDoubleSolid:
					{
						this.DrawHeaderDoubleSolidBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.HeaderSolid:
					{
						this.DrawHeaderSolidBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.Parallel3D:
					{
						this.DrawParallel3DBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.ParallelDoubleSolid:
					{
						this.DrawParallelDoubleSolidBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.ParallelSolid:
					{
						this.DrawParallelSolidBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.Rectangular3D:
					{
						this.DrawRectangular3DBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.RectangularDoubleSolid:
					{
						this.DrawRectangularDoubleSolidBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.RectangularInset:
					{
						this.DrawRectangularInsetBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.RectangularRaised:
					{
						this.DrawRectangularRaisedBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.RectangularSolid:
					{
						this.DrawRectangularSolidBorders(ref drawParams);
						break;
					}
				case GroupBoxBorderStyle.None:
					{
						// intentionally do nothing
						break;
					}
				default:
					{
						Debug.Assert( false, "Invalid Group Box Border Style" );
						break;
					}
			}
		}
		#endregion DrawBorders

		#region InitAppearance

		///
		/// <summary>
		/// Override this method to supply the appearance properties for the element 
		/// This method is called by the UI element framework as needed.
		/// </summary>
		///
		/// <param name="appearance">Reference to an AppearanceData object</param>
		/// <param name="requestedProps">Flags that specify which propertyes you should set</param>
		///
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// resolve the content area appearance
			//
			this.GroupBox.ResolveContentAreaAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region ClipSelf

		/// <summary>
		/// Overridden. Returns true.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}
		#endregion // ClipSelf

		#region ContentArea

		/// <summary>
		/// Returns the GroupBox's Content Area UIElement
		/// </summary>
		internal GroupBoxContentAreaUIElement ContentArea
		{
			get
			{
				return this.Parent as GroupBoxContentAreaUIElement;
			}
		}
		#endregion.  ContentArea

		#region GroupBox
		/// <summary>
		/// Returns the GroupBox
		/// </summary>
		internal UltraGroupBox GroupBox
		{
			get
			{
				return (this.Parent as GroupBoxContentAreaUIElement).GroupBox;
			}
		}
		#endregion GroupBox

		#region Private HelperMethods
		#region GetStartAndEndPointsFor3DBorderLine

		/// <summary>
		/// Calculates the start and end points for a Win32 3D border line based on which side
		/// should be drawn.
		/// </summary>
		/// <param name="ptStart">Gets set to starting point</param>
		/// <param name="ptEnd">Gets set to end point</param>
		/// <param name="borderSides">Border Side</param>
		private void GetStartAndEndPointsFor3DBorderLine( out Point ptStart, out Point ptEnd, Border3DSide borderSides )
		{
			switch( borderSides )
			{
				case Border3DSide.Top:
					{
					
						ptStart = new Point(Rect.Left + 1, Rect.Top + 1);
						ptEnd = new Point(Rect.Right - 2, Rect.Top + 1);
						break;
					}
				case Border3DSide.Bottom:
					{
						ptStart = new Point(Rect.Left + 1, Rect.Bottom - 2);
						ptEnd = new Point(Rect.Right - 2, Rect.Bottom - 2);
						break;
					}
				case Border3DSide.Left:
					{
						ptStart = new Point(Rect.Left + 1, Rect.Top + 1);
						ptEnd = new Point(Rect.Left + 1, Rect.Bottom);
						break;
					}
				case Border3DSide.Right:
					{
						ptStart = new Point(Rect.Right - 3, Rect.Bottom);
						ptEnd = new Point(Rect.Right - 3, Rect.Top + 1);
						break;
					}
				default:
					{
						ptStart = Point.Empty;
						ptEnd = Point.Empty;
						Debug.Assert( false, "Invalid border line parameter" );
						break;
					}
			}
		}
		#endregion GetStartAndEndPointsFor3DBorderLine

		#region GetDarkDarkPen

		/// <summary>
		/// Gets the border's hot tracking pen with the border color set to BorderColor3DBase
		/// </summary>
		private Pen GetDarkDarkPen(ref UIElementDrawParams drawParams)
		{
			if (drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control)
				return drawParams.GetPen(DrawCache.PenType.ControlDarkDark, drawParams.AppearanceData.BorderColor3DBase);
			else
				return SystemPens.ControlDarkDark;
		}
		#endregion GetDarkDarkPen

		#region GetDarkPen
		/// <summary>
		/// Gets the shadow pen with the color set to BorderColor3DBase
		/// </summary>
		private Pen GetDarkPen(ref UIElementDrawParams drawParams)
		{
			if (drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control)
				return drawParams.GetPen(DrawCache.PenType.ControlDark, drawParams.AppearanceData.BorderColor3DBase);
			else
				return SystemPens.ControlDark;
		}
		#endregion GetDarkPen

		#region GetLightLightPen
		/// <summary>
		/// Gets the highlight pen with the color set to BorderColor3DBase
		/// </summary>
		/// <returns></returns>
		private Pen GetLightLightPen(ref UIElementDrawParams drawParams)
		{
			if (drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control)
				return drawParams.GetPen(DrawCache.PenType.ControlLightLight, drawParams.AppearanceData.BorderColor3DBase);
			else
				return SystemPens.ControlLightLight;
		}
		#endregion //GetLightLightPen

		#region GetLightPen
		/// <summary>
		/// Gets the light pen with the color set to BorderColor3DBase
		/// </summary>
		private Pen GetLightPen(ref UIElementDrawParams drawParams)
		{
			if (drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control)
				return drawParams.GetPen(DrawCache.PenType.ControlLight, drawParams.AppearanceData.BorderColor3DBase);
			else
				return SystemPens.ControlLight;
		}
		#endregion GetLightPen

		#region _Draw3DLine
		private void Draw3DLine(ref UIElementDrawParams drawParams, Point ptStart, Point ptEnd, bool darkLineFirst)
		{
			bool isHorizontal = ptStart.Y == ptEnd.Y;

			int xOffset = isHorizontal ? 0 : 1;
			int yOffset = isHorizontal ? 1 : 0;

            Pen darkPen = this.GetDarkPen(ref drawParams);
            Pen lightLightPen = this.GetLightLightPen(ref drawParams);

			drawParams.Graphics.DrawLine(darkLineFirst ? darkPen : lightLightPen, ptStart, ptEnd);
			ptStart.Offset(xOffset, yOffset);
			ptEnd.Offset(xOffset, yOffset);
			drawParams.Graphics.DrawLine(darkLineFirst ? lightLightPen : darkPen, ptStart, ptEnd);
		}
		#endregion _Draw3DLine

		#region Draw3DBordersHelper
		private void Draw3DBordersHelper( ref UIElementDrawParams drawParams, Border3DSide borderSides, bool darkLineFirst )
		{
			Point ptStart, ptEnd;

			this.GetStartAndEndPointsFor3DBorderLine( out ptStart, out ptEnd, borderSides );
			this.Draw3DLine(ref drawParams, ptStart, ptEnd, darkLineFirst);
		}
		#endregion Draw3DBordersHelper

		#region DrawHeader3DBorders
		private void DrawHeader3DBorders(ref UIElementDrawParams drawParams)
		{
			this.Draw3DBordersHelper(ref drawParams,  this.BorderSides, true );
		}
		#endregion DrawHeader3DBorders

		#region DrawParallel3DBorders
		private void DrawParallel3DBorders(ref UIElementDrawParams drawParams)
		{
			if( GroupBox.HeaderIsHorizontal )
			{
				this.Draw3DBordersHelper(ref drawParams,Border3DSide.Top, true );
				this.Draw3DBordersHelper(ref drawParams,Border3DSide.Bottom, false );
			}
			else
			{
				this.Draw3DBordersHelper(ref drawParams,Border3DSide.Left, true );
				this.Draw3DBordersHelper(ref drawParams,Border3DSide.Right, false );
			}
		}
		#endregion DrawParallel3DBorders

		#region DrawRectangular3DBorders
		private void DrawRectangular3DBorders(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = new Rectangle(this.Rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 4, this.Rect.Height - 4);

			#region Set up outer border points
			Point tOuterPoint = new Point(rect.Left, rect.Top);
			Point dOuterPoint = new Point(rect.Right, rect.Top);
			Point eOuterPoint = new Point(rect.Left, rect.Bottom);
			Point bOuterPoint = new Point(rect.Right, rect.Bottom);
			#endregion

			#region Set up border colors
			Pen borderColorDark = GetDarkPen(ref drawParams);
			Pen borderColorLight = GetLightLightPen(ref drawParams);
			#endregion

			#region Draw outer border
			drawParams.Graphics.DrawLine(borderColorDark, tOuterPoint, dOuterPoint);
			drawParams.Graphics.DrawLine(borderColorDark, bOuterPoint, dOuterPoint);
			drawParams.Graphics.DrawLine(borderColorDark, eOuterPoint, bOuterPoint);
			drawParams.Graphics.DrawLine(borderColorDark, tOuterPoint, eOuterPoint);
			#endregion

			#region Draw inner border

			tOuterPoint.Offset(1, 1);
			dOuterPoint.Offset(1, 0);
			eOuterPoint.Offset(0, 1);
			bOuterPoint.Offset(1, 1);

			Point tInnerPoint = dOuterPoint;
			tInnerPoint.Offset(-2, 1);

			drawParams.Graphics.DrawLine(borderColorLight, tOuterPoint, tInnerPoint);
			drawParams.Graphics.DrawLine(borderColorLight, bOuterPoint, dOuterPoint);
			drawParams.Graphics.DrawLine(borderColorLight, eOuterPoint, bOuterPoint);

			Point dInnerPoint = eOuterPoint;
			dInnerPoint.Offset(1, -2);
			
			drawParams.Graphics.DrawLine(borderColorLight, tOuterPoint, dInnerPoint);
			#endregion
		}
		#endregion

		#region GetStartAndEndPointsForInnerSolidLine
		private void GetStartAndEndPointsForInnerSolidLine(ref Point ptStart, ref Point ptEnd, Border3DSide borderSides
			, bool shorten)
		{
			int _1 = 0;
			int _2 = 0;
			int _3 = 0;
			int _4 = 0;

			int offsetAmount = 2;
			switch( borderSides )
			{
				case (Border3DSide.Top) :
					{
						if(shorten)
						{
							_1 = offsetAmount;
							_3 = -offsetAmount;
						}
							
						// default is all the right and we are shifting down so 2-4 become
						// the offset amounts
						_2 = offsetAmount;
						_4 = offsetAmount;

						break;
					}
				case (Border3DSide.Bottom) :
					{
						if(shorten)
						{
							_1 = offsetAmount;
							_3 = -offsetAmount;
						}
						
						// default is all the right and we are shifting up so 2-4 become
						// the offset amounts
						_2 = -offsetAmount;
						_4 = -offsetAmount;

						break;
					}
				case (Border3DSide.Left) :
					{
						// default is all the right and we are shifting right so 1 - 3 become
						// the offset amounts
						_1 = offsetAmount;
						_3 = offsetAmount;

						if(shorten)
						{
							_2 = offsetAmount;
							_4 = -offsetAmount;
						}

						break;
					}
				case (Border3DSide.Right) :
					{
						// default is all the right and we are shifting left so 1 - 3 become
						// the offset amounts
						_1 = -offsetAmount;
						_3 = -offsetAmount;

						if(shorten)
						{
							_2 = -offsetAmount;
							_4 = offsetAmount;
						}

						break;
					}
				default :
					{
						Debug.Assert(false, "Invalid border line parameter");
						break;
					}
			}

			ptStart.Offset(_1, _2);
			ptEnd.Offset(_3, _4);
		}
		#endregion GetStartAndEndPointsForInnerSolidLine

		#region GetStartAndEndPointsForOuterSolidLine

		/// <summary>
		/// Get the start & end points of the outer solid line.
		/// </summary>
		/// <param name="ptStart">Start of the outer line</param>
		/// <param name="ptEnd">End of the outer line</param>
		/// <param name="borderSides">The border side which we are retrieving the points for.</param>
		private void GetStartAndEndPointsForOuterSolidLine( out Point ptStart, out Point ptEnd, Border3DSide borderSides )
		{
			int offsetAmt = 1;

			int top = this.Rect.Top + offsetAmt;
			int left = this.Rect.Left + offsetAmt;
			int right = this.Rect.Right - offsetAmt - 1;
			int bottom = this.Rect.Bottom - offsetAmt - 1;

			switch( borderSides )
			{
				case (Border3DSide.Top) :
					{
						ptStart = new Point(left, top);
						ptEnd = new Point(right, top);
						break;
					}
				case (Border3DSide.Bottom) :
					{
						ptStart = new Point(left, bottom);
						ptEnd = new Point(right, bottom);
						break;
					}
				case (Border3DSide.Left): 
					{
						ptStart = new Point(left, top);
						ptEnd = new Point(left, bottom);
						break;
					}
				case (Border3DSide.Right) :
					{
						ptStart = new Point(right, bottom);
						ptEnd = new Point(right, top);
						break;
					}
				default :
					{
						ptStart = Point.Empty;
						ptEnd = Point.Empty;
						Debug.Assert(false, "Invalid border line parameter");
						break;
					}
			}
		}
		#endregion //GetStartAndEndPointsForOuterSolidLine

		
		#endregion // Private HelperMethods

		#region DrawDoubleSolidBordersHelper

		private void DrawDoubleSolidBordersHelper( ref UIElementDrawParams drawParams, Border3DSide borderSide, bool shortenInnerLine )
		{
			Point ptStart, ptEnd;
            this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, borderSide);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, borderSide);

            this.GetStartAndEndPointsForInnerSolidLine( ref ptStart, ref ptEnd, borderSide, shortenInnerLine);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, borderSide);
		}
		#endregion DrawDoubleSolidBordersHelper

		#region DrawHeaderDoubleSolidBorders

		private void DrawHeaderDoubleSolidBorders(ref UIElementDrawParams drawParams)
		{
			this.DrawDoubleSolidBordersHelper(ref drawParams, this.BorderSides, false );
		}
		#endregion DrawHeaderDoubleSolidBorders

		#region DrawParallelDoubleSolidBorders

		private void DrawParallelDoubleSolidBorders(ref UIElementDrawParams drawParams)
		{
			if( GroupBox.HeaderIsHorizontal )
			{
				this.DrawDoubleSolidBordersHelper(ref drawParams, Border3DSide.Top, false );
				this.DrawDoubleSolidBordersHelper(ref drawParams, Border3DSide.Bottom, false );
			}
			else
			{
				this.DrawDoubleSolidBordersHelper(ref drawParams, Border3DSide.Left, false );
				this.DrawDoubleSolidBordersHelper(ref drawParams, Border3DSide.Right, false );
			}
		}
		#endregion DrawParallelDoubleSolidBorders

		#region DrawRectangularDoubleSolidBorders

		private void DrawRectangularDoubleSolidBorders(ref UIElementDrawParams drawParams)
		{
			Border3DSide[] allBorders = new Border3DSide[4]{ 
															 Border3DSide.Top, Border3DSide.Right, 
															 Border3DSide.Bottom, Border3DSide.Left };

			foreach( Border3DSide side in allBorders )
			{
				this.DrawDoubleSolidBordersHelper( ref drawParams, side, true );
			}		
		}
		#endregion DrawRectangularDoubleSolidBorders

		#region DrawRectangularInsetBorders
		private void DrawRectangularInsetBorders(ref UIElementDrawParams drawParams)
		{
			#region Set up border points
			Rectangle rect = new Rectangle(this.Rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 4, this.Rect.Height - 3);
			
			Point tOuterPoint = rect.Location;
			Point dOuterPoint = new Point(rect.Right - 1, rect.Top);
			Point eOuterPoint = new Point(rect.Right, rect.Top);

			Point tInnerPoint = new Point(rect.Left + 1, rect.Top + 1);
			Point dInnerPoint = new Point(rect.Right - 2, rect.Top + 1);
			Point eInnerPoint = new Point(rect.Right - 1, rect.Top + 1);

			Point bInnerPoint = new Point(rect.Left + 1, rect.Bottom - 2);

			Point bOuterPoint = new Point(rect.Left, rect.Bottom -1);
			Point fInnerPoint = new Point(rect.Left + 1, rect.Bottom - 1);
			Point hInnerPoint = new Point(rect.Right - 1, rect.Bottom - 1);
			Point fOuterPoint = new Point(rect.Left, rect.Bottom);
			Point hOuterPoint = new Point(rect.Right, rect.Bottom);
			#endregion

			#region Set up border colors
			Pen borderColorOuterLight = GetLightLightPen(ref drawParams);
			Pen borderColorInnerLight = GetLightPen(ref drawParams);
			Pen borderColorOuterDark = GetDarkPen(ref drawParams);
			Pen borderColorInnerDark = GetDarkDarkPen(ref drawParams);
			#endregion

			#region Draw left border
			drawParams.Graphics.DrawLine(borderColorInnerDark, tInnerPoint, dInnerPoint);
			drawParams.Graphics.DrawLine(borderColorInnerDark, tInnerPoint, bInnerPoint);

			#endregion


			#region Draw top and right border
			drawParams.Graphics.DrawLine(borderColorOuterDark, tOuterPoint, dOuterPoint);
			drawParams.Graphics.DrawLine(borderColorOuterDark, tOuterPoint, bOuterPoint);

			#endregion


			#region Draw bottom and right border
			drawParams.Graphics.DrawLine(borderColorInnerLight, fInnerPoint, hInnerPoint);
			drawParams.Graphics.DrawLine(borderColorInnerLight, hInnerPoint, eInnerPoint);
			#endregion


			#region Draw outter light borders

			drawParams.Graphics.DrawLine(borderColorOuterLight, fOuterPoint, hOuterPoint);
			drawParams.Graphics.DrawLine(borderColorOuterLight, hOuterPoint, eOuterPoint);

			#endregion
		}
		#endregion
		
		#region DrawRectangularRaisedBorders
		private void DrawRectangularRaisedBorders(ref UIElementDrawParams drawParams)
		{
			#region Set up border points
			Rectangle rect = new Rectangle(this.Rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 4, this.Rect.Height - 3);
			
			Point tOuterPoint = rect.Location;
			Point dOuterPoint = new Point(rect.Right - 1, rect.Top);
			Point eOuterPoint = new Point(rect.Right, rect.Top);

			Point tInnerPoint = new Point(rect.Left + 1, rect.Top + 1);
			Point dInnerPoint = new Point(rect.Right - 2, rect.Top + 1);
			Point eInnerPoint = new Point(rect.Right - 1, rect.Top + 1);

			Point bInnerPoint = new Point(rect.Left + 1, rect.Bottom - 2);

			Point bOuterPoint = new Point(rect.Left, rect.Bottom -1);
			Point fInnerPoint = new Point(rect.Left + 1, rect.Bottom - 1);
			Point hInnerPoint = new Point(rect.Right - 1, rect.Bottom - 1);
			Point fOuterPoint = new Point(rect.Left, rect.Bottom);
			Point hOuterPoint = new Point(rect.Right, rect.Bottom);
			#endregion

			#region Set up border colors

			Pen borderColorOuterLight = GetLightLightPen(ref drawParams);
			Pen borderColorInnerLight = GetLightPen(ref drawParams);
			Pen borderColorOuterDark = GetDarkPen(ref drawParams);
			Pen borderColorInnerDark = GetDarkDarkPen(ref drawParams);
			#endregion

			#region Draw left border
			drawParams.Graphics.DrawLine(borderColorOuterLight, tInnerPoint, dInnerPoint);
			drawParams.Graphics.DrawLine(borderColorOuterLight, tInnerPoint, bInnerPoint);
			#endregion


			#region Draw top and right border
			drawParams.Graphics.DrawLine(borderColorInnerLight, tOuterPoint, dOuterPoint);
			drawParams.Graphics.DrawLine(borderColorInnerLight, tOuterPoint, bOuterPoint);

			#endregion


			#region Draw bottom and right border
			drawParams.Graphics.DrawLine(borderColorInnerDark, fInnerPoint, hInnerPoint);
			drawParams.Graphics.DrawLine(borderColorInnerDark, hInnerPoint, eInnerPoint);
			#endregion


			#region Draw outer dark borders

			drawParams.Graphics.DrawLine(borderColorOuterDark, fOuterPoint, hOuterPoint);
			drawParams.Graphics.DrawLine(borderColorOuterDark, hOuterPoint, eOuterPoint);

			#endregion
		}
		#endregion

		#region DrawRoundedBorders
		private void DrawRoundedBorders(ref UIElementDrawParams drawParams)
		{
			Point ptStart, ptEnd;
			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, Border3DSide.Top);

			ptStart.Offset(2, 0);
			ptEnd.Offset(-2, 0);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Top);

			ptStart = ptEnd;
			ptStart.Offset(0, 1);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Top);

			ptStart.Offset(1, 1);
			ptEnd.Offset(1, 1);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Right);

			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, Border3DSide.Right);
			ptStart.Offset(0, -2);
			ptEnd.Offset(0, 2);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Right);
			
			ptEnd = ptStart;
			ptEnd.Offset(-1, 0);
			ptStart.Offset(-1, 1);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Right);

			ptStart.Offset(-1, 1);
			ptEnd.Offset(-1, 1);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Bottom);

			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, Border3DSide.Bottom);
			ptStart.Offset(2, 0);
			ptEnd.Offset(-2, 0);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Bottom);

			ptEnd = ptStart;
			ptEnd.Offset(0, -1);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Bottom);

			ptStart.Offset(-1, -1);
			ptEnd.Offset(-1, -1);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Left);

			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, Border3DSide.Left);
			ptStart.Offset(0, 2);
			ptEnd.Offset(0, -2);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Left);
			
			ptEnd = ptStart;
			ptStart.Offset(1, 0);
			ptEnd.Offset(1, -1);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Left);

			ptStart.Offset(1, -1);
			ptEnd.Offset(1, -1);
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, Border3DSide.Top);
		}
		#endregion DrawRoundedBorders
				
		#region DrawHeaderSolidBorders
		private void DrawHeaderSolidBorders(ref UIElementDrawParams drawParams)
		{
			this.DrawSolidBordersHelper( ref drawParams, this.BorderSides );
		}
		#endregion DrawHeaderSolidBorders

		#region DrawParallelSolidBorders
		private void DrawParallelSolidBorders(ref UIElementDrawParams drawParams)
		{
			if( GroupBox.HeaderIsHorizontal )
			{
				this.DrawSolidBordersHelper(ref drawParams,Border3DSide.Top );
				this.DrawSolidBordersHelper(ref drawParams,Border3DSide.Bottom );
			}
			else
			{
				this.DrawSolidBordersHelper(ref drawParams,Border3DSide.Left );
				this.DrawSolidBordersHelper(ref drawParams,Border3DSide.Right );
			}
		}
		#endregion

		#region DrawRectangularSolidBorders
		private void DrawRectangularSolidBorders(ref UIElementDrawParams drawParams)
		{
			Border3DSide[] allBorders = new Border3DSide[4]{ 
												Border3DSide.Top, Border3DSide.Right, 
												Border3DSide.Bottom, Border3DSide.Left };

			foreach( Border3DSide side in allBorders )
			{
				this.DrawSolidBordersHelper( ref drawParams, side );
			}
		}
		#endregion

		#region DrawSolidBordersHelper
		private void DrawSolidBordersHelper( ref UIElementDrawParams drawParams, Border3DSide borderSide )
		{
			Point ptStart, ptEnd;
			this.GetStartAndEndPointsForOuterSolidLine( out ptStart, out ptEnd, borderSide );
            Pen tempPen = this.GetSolidPenToDrawStyledBorderWith(ref drawParams, borderSide );
			this.DrawSolidLine(ref drawParams,ptStart, ptEnd, borderSide, tempPen );
		}
		#endregion DrawSolidBordersHelper
				
		#region DrawSolidLine
		
		private void DrawSolidLine(ref UIElementDrawParams drawParams, Point ptStart, Point ptEnd, Border3DSide borderSide)
		{
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, borderSide, null);
		}
		
		private void DrawSolidLine( ref UIElementDrawParams drawParams, Point ptStart, Point ptEnd, Border3DSide borderSide, Pen pen )
		{
			if(pen == null)
				pen = GetSolidPenToDrawStyledBorderWith(ref drawParams, borderSide);
			
			drawParams.Graphics.DrawLine(pen, ptStart, ptEnd);
		}
		#endregion //DrawSolidLine

		#region GetSolidPenToDrawStyledBorderWith

		private Pen GetSolidPenToDrawStyledBorderWith(ref UIElementDrawParams drawParams, Border3DSide borderSide)
		{
			Pen tempPen = null;

			UltraGroupBox group = this.GroupBox;
			GroupBoxViewStyle groupBoxStyle = group != null ? group.ViewStyleResolved : GroupBoxViewStyle.Default;
			if (this.GroupBox != null && (drawParams.AppearanceData.BorderColor.IsEmpty || drawParams.AppearanceData.BorderColor == Color.Transparent) &&
				(groupBoxStyle == GroupBoxViewStyle.Office2003 || groupBoxStyle == GroupBoxViewStyle.VisualStudio2005))
			{
				if (borderSide == Border3DSide.Right || borderSide == Border3DSide.Bottom)
				{
					if (groupBoxStyle == GroupBoxViewStyle.Office2003)
						tempPen = GroupBoxUtil.GetOffice2003DarkPen(ref drawParams);
					else if (groupBoxStyle == GroupBoxViewStyle.Office2007)
						tempPen = GroupBoxUtil.GetOffice2007DarkPen(ref drawParams);
                    else
                        tempPen = GroupBoxUtil.GetVisualStudio2005DarkPen(ref drawParams);
				}
				else if (borderSide == Border3DSide.Left || borderSide == Border3DSide.Top)
				{
					if (groupBoxStyle == GroupBoxViewStyle.Office2003)
						tempPen = GroupBoxUtil.GetOffice2003LightPen(ref drawParams);
					else if (groupBoxStyle == GroupBoxViewStyle.Office2007)
						tempPen = GroupBoxUtil.GetOffice2007LightPen(ref drawParams);
                    else
                        tempPen = GroupBoxUtil.GetVisualStudio2005LightPen(ref drawParams);
				}
			}

			if (null == tempPen)
				tempPen =  drawParams.GetPen(DrawCache.PenType.WindowsBorderColor, drawParams.AppearanceData.BorderColor);

			if (null == tempPen)
				tempPen = SystemPens.WindowFrame;

			return tempPen;	
		}
		#endregion // GetSolidPenToDrawStyledBorderWith

		#region ClipSpaceBetweenCaptionAndExpansionIndicator

		private void ClipSpaceBetweenCaptionAndExpansionIndicator( UltraExpandableGroupBox expandableGrpBox, Region region )
		{
			GroupBoxHeaderUIElement header = expandableGrpBox.UIElement.Header;
			bool clipCaptionAndIndicator = false;
			if( null != header && null != header.ExpansionElem && null != header.CaptionElem )
			{
				Rectangle expansionBounds = header.ExpansionElem.Rect;
				Rectangle captionBounds   = header.CaptionElem.Rect;
				
				// if the elements are adjacent then clip the region between them.
				// 
				if( expandableGrpBox.HeaderIsHorizontal )
				{
					if( Math.Abs( expansionBounds.Left - captionBounds.Right ) <= GroupBoxUtil.CaptionOffset 
						|| Math.Abs( captionBounds.Left - expansionBounds.Right ) <= GroupBoxUtil.CaptionOffset)
					{
						clipCaptionAndIndicator = true;
					}
				}
				else
				{
					// header is vertical
					if( Math.Abs( expansionBounds.Top - captionBounds.Bottom ) <= GroupBoxUtil.CaptionOffset  ||
						Math.Abs( captionBounds.Top - expansionBounds.Bottom ) <= GroupBoxUtil.CaptionOffset ) 
					{
						clipCaptionAndIndicator = true;
					}
				}

				if( clipCaptionAndIndicator )
				{
					int unionLeft = Math.Min(expansionBounds.Left, captionBounds.Left);
					int unionTop = Math.Min(expansionBounds.Top, captionBounds.Top);
					int unionRight = Math.Max(expansionBounds.Right - 1, captionBounds.Right - 1);
					int unionBottom = Math.Max(expansionBounds.Bottom - 1, captionBounds.Bottom - 1);
					region.Exclude(Rectangle.FromLTRB(unionLeft, unionTop, unionRight, unionBottom));
				}
			}
		} // ClipSpaceBetweenCaptionAndExpansionIndicator() 

		#endregion // ClipSpaceBetweenCaptionAndExpansionIndicator
	}
	#endregion GroupBoxContentAreaBorderUIElement
}
