using System;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents the area on a row or cell where data errors are displayed.
	/// </summary>    
    public class DataErrorIconUIElement : UIElement
	{
		// 16x16 is the default size of system icons eg. SystemIcons.Error, SystemIcons.Warning, SystemIcons.Information
		internal const int DEFAULT_WIDTH = 16;
		internal const int DEFAULT_HEIGHT = 16;
		internal const int PADDING = 2;

		private bool hasShownTooltipSinceLastMouseEnter = false;
		private bool showingTooltip = false;

		// holds the appearance that will be used for drawing images 
		// because they cannont use the Appearance object off the row
		private AppearanceData imageAppData = new AppearanceData();

		/// <summary>
		/// Creates a new DataErrorIconUIElement and initializes its parent and position.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public DataErrorIconUIElement( UIElement parent ) : base( parent )
		{
		}
		
		/// <summary>
		/// InitAppearance overridden. Called by property 'ResolveAppearance()'
		/// </summary>
		/// <param name="appData">Appearance data.</param>
		/// <param name="flags">Flags that indicate which appearance properties need to be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// if needed, resolve the data error image appearance.
			AppearanceData.Merge (ref appData , ref imageAppData, ref flags);

			// resolve anything that remains from the elements parent.
			base.InitAppearance( ref appData, ref flags );
		}

		internal void InitImageAppData( ref AppearanceData imageAppData )
		{
			this.imageAppData = imageAppData;
		}

		/// <summary>
		/// Returns the <see cref="UltraGridRow"/> associated with this element.
		/// </summary>
		public UltraGridRow Row
		{
			get{
				return (UltraGridRow)this.GetContext(typeof(UltraGridRow));
			}
		}
		
		/// <summary>
		/// Returns the <see cref="UltraGridColumn"/> associated with this element (or null if it is not over a cell).
		/// </summary>
		public UltraGridColumn Column
		{
			get{
				return (UltraGridColumn)this.GetContext( typeof(UltraGridColumn) );
			}
		}

		private bool IsOverCell
		{
			get{
				return null != this.Column;
			}
		}

		private bool IsOverRowSelector
		{
			get{
				return !this.IsOverCell;
			}
		}

		/// <summary>
		/// This event is called each time the mouse cursor enters the bounds of the UIElement.
		/// </summary>
		protected override void OnMouseEnter()
		{
			this.hasShownTooltipSinceLastMouseEnter = false;

			base.OnMouseEnter();
		}

		/// <summary>
		/// If the mouse stays inside this element for a period of time the tooltip will show the error
		/// messages.
		/// </summary>
		protected override void OnMouseHover()
		{
			UltraGridRow row = this.Row;

			if ( !this.hasShownTooltipSinceLastMouseEnter && null != row )
			{
				UltraGridColumn column = this.Column;

				string tooltipText = row.GetDataError( column );

				bool cancel = false;

				UltraGridBase grid = row.Layout.Grid;

				if ( grid is UltraGrid ) 
				{
					BeforeDisplayDataErrorTooltipEventArgs args = new BeforeDisplayDataErrorTooltipEventArgs( row, column, row.GetDataErrorInfo( ), tooltipText );
					((UltraGrid)grid).FireEvent( GridEventIds.BeforeDisplayDataErrorTooltip, args );
					tooltipText = args.TooltipText;
					cancel = args.Cancel;
				}

				if ( !cancel && tooltipText != null && tooltipText.Length > 0 )
				{
					ToolTip tooltip = grid?.TooltipTool;

					if ( null != tooltip )
					{
						tooltip.ToolTipText = tooltipText;
						tooltip.Show();
						this.showingTooltip = true;
						this.hasShownTooltipSinceLastMouseEnter = true;
					}
				}
			}
		}

		/// <summary>
		/// This event is called each time the mouse cursor leaves the UIElement.
		/// </summary>
		protected override void OnMouseLeave()
		{
			if ( this.showingTooltip )
			{
				ToolTip tooltip = this.Row.Layout.Grid?.TooltipTool;

				if ( null != tooltip )
				{
					tooltip.Hide( );
				}

				this.showingTooltip = false;
			}

			base.OnMouseLeave();
		}

		/// <summary>
		/// Indicates to the element that this would like to receive mouse hover notification.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Draws the background of the element.
		/// </summary>
		/// <param name="drawParams">Draw params.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			if ( this.IsOverCell )
			{
				UltraGridColumn column = this.Column;
				UltraGridRow row = this.Row;

				CellDisplayStyle disp = column.GetCellDisplayStyleResolved( row );
				Debug.Assert( CellDisplayStyle.FullEditorDisplay == disp, "Didn't think DataErrorIconUIElement was over a cell with a non full display style" );
				if ( CellDisplayStyle.FullEditorDisplay == disp )
				{
					base.DrawBackColor( ref drawParams );					
				}
			}
		}

		/// <summary>
		/// Draws the background image of this element.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if ( this.IsOverCell )
			{
				UltraGridColumn column = this.Column;
				UltraGridRow row = this.Row;

				CellDisplayStyle disp = column.GetCellDisplayStyleResolved( row );
				Debug.Assert( CellDisplayStyle.FullEditorDisplay == disp, "Didn't think DataErrorIconUIElement was over a cell with a non full display style" );
				if ( CellDisplayStyle.FullEditorDisplay == disp )
				{
					base.DrawImageBackground( ref drawParams );
				}
			}
		}
		
		/// <summary>
		/// Positions child elements overriden.
		/// </summary>
		protected override void PositionChildElements()
		{
			ImageUIElement imgElem = (ImageUIElement)ExtractExistingElement( this.childElementsCollection, typeof(ImageUIElement), true );
					
			Image image = imageAppData.GetImage( this.Row.Layout.Grid== null ? null : this.Row.Layout.Grid.ImageList );

			if ( null == imgElem ) 
			{
			    imgElem = new ImageUIElement( this, image);
			} 
			else if ( imgElem.Image != image ) 
			{
			    imgElem.Image = image;
			}

			Rectangle rect = this.RectInsideBorders;
            rect.Inflate(-2, -2);
			imgElem.Rect = rect;
			imgElem.MaintainAspectRatio = true;
			imgElem.Scaled = image != null && ( image.Width > rect.Width || image.Height > rect.Height );

			this.ChildElements.Clear();
			this.ChildElements.Add( imgElem );
		}
	}
}
