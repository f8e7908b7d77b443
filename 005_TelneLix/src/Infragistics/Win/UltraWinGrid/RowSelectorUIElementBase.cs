using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class for <see cref="RowSelectorUIElement"/> that represents the area to the left of a data row.  Can contain a <see cref="RowSelectorEditTemplateUIElement"/> element.
	/// </summary>
	public class RowSelectorUIElementBase : HeaderUIElementBase
	{
		#region Private Vars

		//ROW RENDERING
		protected Rectangle					rowIndicatorIconRect = Rectangle.Empty;

		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Internal UIElement constructor. Call the InternalAdd method of an existing UIElement to identify the parent.		
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		internal RowSelectorUIElementBase( UIElement parent ) : base(parent, false, true)
		{
		}
		#endregion Constructor

		#region PositionChildElements

		/// <summary>
		/// Positions child elements such as the expansion indicator and the sort indicator.
		/// </summary>
		protected override void PositionChildElements()
		{
			int iconWidth = 15;
			Rectangle rect = this.RectInsideBorders;
			
			UltraGridRow row = this.Row;
			UltraGridBand band = row.BandInternal;

			DataErrorIconUIElement	 dataErrorUIElem  = null;
			FixedRowIndicatorUIElement rowFixedPinImage = null;
			TextUIElement numberUI = null;
			RowSelectorEditTemplateUIElement rowEditTemplateUIElement = null;

			// Clear child elements for recycling
			if ( null != this.childElementsCollection )
			{
				dataErrorUIElem  = (DataErrorIconUIElement)UIElement.ExtractExistingElement(this.childElementsCollection, typeof(DataErrorIconUIElement), true);
				rowFixedPinImage = (FixedRowIndicatorUIElement)UIElement.ExtractExistingElement(this.childElementsCollection, typeof(FixedRowIndicatorUIElement), true);
			    numberUI = (TextUIElement)UIElement.ExtractExistingElement(this.childElementsCollection, typeof(TextUIElement), true);

				rowEditTemplateUIElement = (RowSelectorEditTemplateUIElement)UIElement.ExtractExistingElement(this.childElementsCollection, typeof(RowSelectorEditTemplateUIElement), true);

				// We already extracted the existing elements so there is no need to call the base method
				this.childElementsCollection.Clear();
			}

			Rectangle tempRect;
			
			if ( FixedRowIndicator.Button == row.FixedRowIndicatorResolved )
			{
				{
					tempRect = rect;
					rect.Width -= 13;
					tempRect.X = rect.Right + 1;
					tempRect.Width = 11;

					if ( null == rowFixedPinImage )
					{
						rowFixedPinImage = new FixedRowIndicatorUIElement( this );
					}

					rowFixedPinImage.Rect = tempRect;

					this.ChildElements.Add( rowFixedPinImage );
				}
			}

			bool	hasDataError	= row.HasDataError();

			// If we have a data error then call the GetDataErrorImage method which does not
			// account for the error appearance since this is a row-level operation
			if (hasDataError)
			{
				AppearanceData appData;

				Image img = row.GetDataErrorImage(null, out appData);

				int iconExtent = 16;

				if (img != null)
				{
				    // We want to account for a 2 pixel border around the image
				    //
				    iconExtent = 2 * 2 + (int)(img.Width * Math.Min(1.0F, (float)(rect.Height - 2 * 2) / (float)img.Height));

				    // We only want the image to consume 1/3 of the rect
				    //
				    iconExtent = Math.Min(iconExtent, Math.Max(rect.Width / 3, 16));

				    // We don't want the image element to be any bigger then the parent element.
				    //
				    iconExtent = Math.Min(iconExtent, rect.Width);
				}

				tempRect = rect;
				tempRect.Width = iconExtent;

				// If the image should be to the right of the cell area then set the 
				// width to the iconExtent and set the text area to the whole rect
				//
				if (	HAlign.Right == appData.ImageHAlign 
					|| HAlign.Default == appData.ImageHAlign)
				{
					rect.Width -= iconExtent;
					tempRect.X = rect.Right;
				}
				else
				{
					rect.X += iconExtent;
					rect.Width -= iconExtent;
				}

				this.rowIndicatorIconRect = rect;
			
				if (dataErrorUIElem == null)
					dataErrorUIElem = new DataErrorIconUIElement( this );
					
				dataErrorUIElem.InitImageAppData(ref appData);
				dataErrorUIElem.Rect = tempRect;
			
				this.ChildElements.Add(dataErrorUIElem);
			}

			// Create and add the ui element for displaying row numbers.
			//
			int numberMargin = band.GetRowSelectorNumberWidth();
			if ( numberMargin > 0 && row.IsDataRow )
			{
				int rowNum = row.RowSelectorNumer;					

				numberMargin = Math.Max( numberMargin, rect.Width - iconWidth );

				tempRect = rect;
				tempRect.Width = numberMargin;
				rect.Width = Math.Max( 0, rect.Right - tempRect.Right );
				rect.X 	   = tempRect.Right;

				if ( rowNum >= 0 )
				{
					if ( null == numberUI )
						numberUI = new TextUIElement( this, rowNum.ToString() );
					else
						numberUI.Text = rowNum.ToString();

					numberUI.Rect = tempRect;
					this.ChildElements.Add( numberUI );
				}
			}

			// Add the edit template ui element for row selectors with an editor associated.
			//
			if ( 0 != ( RowEditTemplateUIType.RowSelectorImage & band.RowEditTemplateUITypeResolved ) )
			{
				tempRect = rect;
				tempRect.Width = 10;
				
				rect.Width = Math.Max( 0, rect.Right - tempRect.Right - 2 );
				rect.X = tempRect.Right + 2;

				if ( null == rowEditTemplateUIElement )
					rowEditTemplateUIElement = new RowSelectorEditTemplateUIElement( this );

				rowEditTemplateUIElement.Rect = tempRect;
				this.ChildElements.Add( rowEditTemplateUIElement );
			}

			this.rowIndicatorIconRect = rect;
		}
		#endregion PositionChildElements

		#region Row

		/// <summary>
		/// The associated UltraGridRow
		/// </summary>
		public UltraGridRow Row
		{
			//give a name to the parent context
			get{ return (UltraGridRow)this.Parent.GetContext( typeof(UltraGridRow) ); }
		}
		#endregion Row

		#region OnClick
		/// <summary>
		/// This method is called automatically when the element is left clicked.
		/// </summary>
		protected override void OnClick()
		{
			// Don't activate a row on a grid that doesn't have focus.
			//
			UltraGrid ultraGrid = this.Row.Layout.Grid as UltraGrid; 
								  
			if ( ultraGrid == null || ultraGrid.HasFocus )
			{
				// Activate the grid
				//
				Row.Band.Layout.Grid.ActiveRow = Row;

				Row.SetFocusAndActivate(); //Activate row
			}
			
		}
		#endregion OnClick

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for the row selector.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridRow row = this.Row;
			bool isHotTracking = this.IsHotTracking;

			row.ResolveRowSelectorAppearance( ref appearance, ref requestedProps, false, isHotTracking );

			base.InitAppearance( ref appearance, ref requestedProps );

			row.ResolveRowSelectorAppearance( ref appearance, ref requestedProps, true, isHotTracking );
		}

		internal void InternalInitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			this.InitAppearance( ref appData, ref flags );
		}

		#endregion InitAppearance

		#region IsHotTracking

		internal bool IsHotTracking
		{
			get { return GridUtils.IsRowHotTracking( this ); }
		}

		#endregion IsHotTracking

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the row selector.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Row.BandInternal.BorderStyleRowSelectorResolved; }
		}

		#endregion BorderStyle

		#region BorderSides

		/// <summary>
		/// Returns the sides of the element on which borders are drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		#endregion BorderSides

		#region Adjustable

		/// <summary>
		/// Indicates whether the row can be resized from the row selector.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				if ( !this.Row.IsFixedHeight )
					return RowSizingArea.RowBordersOnly != this.Row.Band.RowSizingAreaResolved;

				return false;
			}
		}

		#endregion Adjustable

		#region GetAdjustableCursor
		
		/// <summary>
		/// Returns default sizing cursor
		/// </summary>
		public override Cursor GetAdjustableCursor( Point point )
		{
			if (this.SupportsUpDownAdjustmentsFromPoint(point))
			{
				// if we have our own cursor for auto-sizing, then use that.
				if (this.SupportsAutoSizing)
				{
					Cursor custom = this.Row.Band.Layout.RowAutoSizeCursor;

					if (null != custom)
						return custom;
				}

				return Cursors.SizeNS;
			}

			return null;
		}

		#endregion GetAdjustableCursor
		
		#region RowLayoutAdjustHelper
		
		private bool RowLayoutAdjustHelper(Point delta)
		{
			Infragistics.Win.Layout.ILayoutItem layoutItem;
			UIElementAdjustmentRangeParams rangeParams = new UIElementAdjustmentRangeParams();

			return this.RowLayoutAdjustHelper(true, delta, out layoutItem, ref rangeParams);
		}

		private bool RowLayoutAdjustHelper(ref UIElementAdjustmentRangeParams range)
		{
			Infragistics.Win.Layout.ILayoutItem layoutItem;
			Point   delta = Point.Empty;
			return this.RowLayoutAdjustHelper(false, delta, out layoutItem, ref range);
		}

		private bool RowLayoutAdjustHelper(bool applyAdjustment, Point delta, out Infragistics.Win.Layout.ILayoutItem layoutItem, ref UIElementAdjustmentRangeParams range)
		{
			layoutItem = null;

			UltraGridRow row = this.Row;

			if (row != null && row.Band.UseRowLayoutResolved)
			{
				RowLayoutColumnInfo cellInfo = null;

				// we need to determine the bounds
				//
				foreach (UltraGridColumn column in row.Band.Columns)
				{
					RowLayoutColumnInfo info = column.RowLayoutColumnInfo;

					// if the column is visible the range by the range and delta
					//
					if (column.IsVisibleInLayout)
					{
						// only columns that allow vertical sizing are of interest
						//
						if (RowLayoutSizing.Vertical == info.AllowCellSizingResolved ||
							RowLayoutSizing.Both == info.AllowCellSizingResolved)
						{
							if (null == cellInfo ||
								(info.OriginY + info.SpanY) > (cellInfo.OriginY + cellInfo.SpanY))
							{
								cellInfo = info;
							}
						}
					}
				}

				if (null != cellInfo &&
					null != cellInfo.Column)
				{
					layoutItem = cellInfo.Column;
					RowCellAreaUIElementBase rowCellArea = null != this.Parent ? (RowCellAreaUIElementBase)this.Parent.GetDescendant(typeof(RowCellAreaUIElementBase)) as RowCellAreaUIElementBase : null;
					Size containerSize = null != rowCellArea ? rowCellArea.GetLayoutContainerSize() : Size.Empty;

					if (applyAdjustment)
					{
						row.Band.ResizeLayoutItem(rowCellArea, layoutItem, containerSize, delta);
					}
					else
					{

						int minDeltaX = 0, maxDeltaX = 0, minDeltaY = 0, maxDeltaY = 0;
						Size margins;
						row.Band.GetLayoutItemResizeRange(rowCellArea,
							layoutItem, 
							containerSize,
							ref minDeltaX, ref maxDeltaX,
							ref minDeltaY, ref maxDeltaY,
							out margins);

						// respect the largest value in case it's less than the min
						//
						if (maxDeltaY > 0)
							range.maxDeltaDown = Math.Max(0, maxDeltaY - margins.Height);

						// respect the smallest
						//
						range.maxDeltaUp = Math.Min(0, minDeltaY - margins.Height);
					}



					return true;
				}				
			}

			return false;
		}
		#endregion RowLayoutAdjustHelper
		
		#region GetAdjustmentRange
		/// <summary>
		/// Returns an object that indicates the range in which the element can be
		/// adjusted based on an imaginary drag operation originating at the
		/// specified point and moving from point to point.
		/// </summary>
		/// <param name="point">Location relative to the <b>Control</b> where the
		/// drag originates.</param>
		/// <param name="range">Receives the range in which the element can be adjusted.</param>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			base.GetAdjustmentRange( point, out range );

			if (!this.SupportsUpDownAdjustmentsFromPoint(point))
				return;

			UltraGridRow row = this.Row;
			UltraGridBand band = this.Row.Band;

			if (	null != row
				&&	null != band
				)
			{
				if ( band.IsRowSizingFixed )
					return;

				Rectangle dataRect = this.GetAncestor(typeof(DataAreaUIElement)).Rect;
				Rectangle rowColBounds = this.GetAncestor(typeof(RowColRegionIntersectionUIElement)).Rect;

				if (!this.RowLayoutAdjustHelper(ref range))
				{
					int minRowHeight = row.MinRowHeight;

					// only allow shrinking if the row is greater than the minimum height
					//
					if (this.Rect.Height > minRowHeight)
						range.maxDeltaUp = -Math.Min(( rowColBounds.Bottom - this.Rect.Top), (this.Rect.Height - minRowHeight));
					else
						range.maxDeltaUp = 0;
				}

				// allow growth as long as we stay partially visible
				//
				range.maxDeltaDown = Math.Max(0, rowColBounds.Bottom - this.Rect.Bottom - 1);
				range.upDownAdjustmentBar.X = dataRect.Left;
				range.upDownAdjustmentBar.Width = dataRect.Width;
			}
		}
		#endregion GetAdjustmentRange

		#region ApplyAdjustment
		/// <summary>
		/// Applies a previously computed adjustment to the element.
		/// </summary>
		/// <param name="delta">Specifies the distance to adjust.</param>
		public override void ApplyAdjustment(Point delta)
		{
			UltraGridRow row = this.Row;

			if (delta.Y != 0 && null != row)
			{
				if (this.RowLayoutAdjustHelper(delta))
					return;

				int newHeight = row.BaseHeight + delta.Y;

				// Try to exit edit mode before resizing the row.
				// 
				if ( null != row.Layout.ActiveCell && row.Layout.ActiveCell.IsInEditMode && row.Layout.ActiveCell.ExitEditMode( ) )
				{
					return;
				}

				row.Band.ResizeRow( row, newHeight, true );

				RowScrollRegion rsr = (RowScrollRegion)this.Parent.GetContext(typeof(RowScrollRegion), true);

				if ( null != rsr )
					rsr.ScrollRowIntoView( row );
			}

			return;
		}
		#endregion ApplyAdjustment
		
		#region SupportsAutoSizing
		/// <summary>
		/// Indicates if the grid supports auto-sizing.
		/// </summary>
		private bool SupportsAutoSizing
		{
			get 
			{ 
				if (null != this.Row && this.Adjustable)
				{
					return 
						RowSizing.Free == this.Row.Band.RowSizingResolved ||                        
						RowSizing.AutoFree == this.Row.Band.RowSizingResolved;
				}

				return false;
			}
		}
		#endregion SupportsAutoSizing

		#region OnDoubleClick
		/// <summary>
		/// This method is called automatically when the element is double clicked.
		/// </summary>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			if (adjustableArea && this.SupportsAutoSizing)
			{
                this.Row.PerformAutoSize();
            }
			else
				base.OnDoubleClick(adjustableArea);
		}
		#endregion OnDoubleClick

		#region ActiveThemeMouseTracking
		/// <summary>
		/// Determines whether mouse tracking is enabled when the UIElement has an active Theme.
		/// </summary>
		protected override bool ActiveThemeMouseTracking
		{
			get 
			{
				HeaderStyle style = this.HeaderStyle;

				switch (style)
				{
					case HeaderStyle.Default:
						return false;
					case HeaderStyle.Standard:
						return false;
					case HeaderStyle.XPThemed:
					case HeaderStyle.WindowsXPCommand:
					case HeaderStyle.WindowsVista:
						return true;
				}

				return false;
			}
		}
		#endregion ActiveThemeMouseTracking

		#region DrawTheme
		/// <summary>
		/// Draws the element using visual styles.
		/// </summary>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			if (base.DrawTheme(ref drawParams))
			{
				this.DrawImage(ref drawParams);
				return true;
			}

			return false;
		}
		#endregion DrawTheme

		#region HeaderState
		/// <summary>
		/// Determines the state of a header element.
		/// </summary>
		protected override UIElementButtonState HeaderState
		{
			get 
			{
				if (this.Row.Selected || this.HasCapture)
					return UIElementButtonState.MouseDownAndOver;

				return base.HeaderState;
			}
		}
		#endregion HeaderState

		#region Infragistics.Win.ISkinElement.HeaderStyle

/// <summary>
/// Returns the header style that is used for the caption area.
/// </summary>
protected override HeaderStyle HeaderStyle
{
	get { return this.Row.BandInternal.RowSelectorStyleResolved;    }
}
#endregion //Infragistics.Win.ISkinElement.HeaderStyle 

        #region RequiresSeparator

        /// <summary>
        /// Indicates if this element requires a separator element.
        /// </summary>
protected override bool RequiresSeparator
{
	get { return 0 != ( UIElementButtonState.MouseOver & this.HeaderState ); }
}
#endregion //	RequiresSeparator

		#region Offset

        /// <summary>
        /// Offsets the bounding Rectangle and any children that also implement the Rect property.
        /// </summary>
        public override void Offset(int deltaX, int deltaY, bool recursive)
		{
			if (!this.rowIndicatorIconRect.IsEmpty)
				this.rowIndicatorIconRect.Offset(deltaX, deltaY);
			
			base.Offset (deltaX, deltaY, recursive);
		}
        #endregion // Offset

		#region OnMouseEnter/OnMouseLeave

		#region OnMouseEnterLeave

		private void OnMouseEnterLeave(bool enter)
		{
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper(this, enter);
		}
		#endregion //OnMouseEnterLeave

		#region OnMouseEnter

		/// <summary>
		/// Invoked when the mouse enters the element's rect or a descendant's rect.
		/// </summary>
		protected override void OnMouseEnter()
		{
			this.OnMouseEnterLeave(true);
			base.OnMouseEnter();
		}

		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Invoked when the mouse leaves the element's rect and all of its descendants' rects.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.OnMouseEnterLeave(false);
			base.OnMouseLeave();
		}
		#endregion //OnMouseLeave

		#endregion //OnMouseEnter/OnMouseLeave

		#region UIRole
		/// <summary>
		/// UIRole.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.Row.BandInternal, StyleUtils.Role.RowSelector );	}
		}
		#endregion // UIRole

	}
}
