using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A cell of a filter row. Besides the operand (the cell's value and editor) it holds the filter
	/// operator, above the operand or at its left (as the column's filter operator location says),
	/// and the button that clears the column's filter.
	/// </summary>
	public class FilterCellUIElement : CellUIElement
	{
		#region Private Members

		// The part of the cell left to the operand once the operator and the clear button are placed.
		//
		private Rectangle operandRect = Rectangle.Empty;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates a filter cell element.
		/// </summary>
		/// <param name="parent">The filter row's cell area.</param>
		internal FilterCellUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region PositionChildElementsHelper

		internal override void PositionChildElementsHelper( UltraGridColumn column, 
			UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr )
		{
			FilterOperatorUIElement operatorElem = null;
			FilterClearButtonUIElement clearButtonElem = null;

			// Take the operator and the clear button out before the cell positions its own elements.
			//
			if ( null != this.childElementsCollection )
			{
				operatorElem = (FilterOperatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( FilterOperatorUIElement ), false );
				if ( null != operatorElem )
					this.childElementsCollection.Remove( operatorElem );

				clearButtonElem = (FilterClearButtonUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( FilterClearButtonUIElement ), false );
				if ( null != clearButtonElem )
					this.childElementsCollection.Remove( clearButtonElem );
			}

			// The operand's editor, buttons and prompt are positioned as in any cell.
			//
			base.PositionChildElementsHelper( column, row, rsr, csr );

			Rectangle rect = this.RectInsideBorders;
			Rectangle operandArea = rect;
			Rectangle operatorRect = Rectangle.Empty;

			FilterOperatorLocation operatorLocation = row is UltraGridFilterRow ? column.FilterOperatorLocationResolved : FilterOperatorLocation.Hidden;

			if ( FilterOperatorLocation.AboveOperand == operatorLocation )
			{
				operatorRect = rect;
				operatorRect.Height = Math.Min( rect.Height, ( (UltraGridFilterRow)row ).GetIdealOpearatorCellHeight( column ) );

				operandArea.Y = operatorRect.Bottom;
				operandArea.Height = rect.Bottom - operandArea.Y;
			}
			else if ( FilterOperatorLocation.WithOperand == operatorLocation )
			{
				operatorRect = rect;
				operatorRect.Width = Math.Min( rect.Width, UltraGridFilterRow.GetIdealOperatorButtonSize( ).Width );

				operandArea.X = operatorRect.Right;
				operandArea.Width = rect.Right - operandArea.X;
			}

			Rectangle clearButtonRect = Rectangle.Empty;

			if ( row is UltraGridFilterRow && column.FilterClearButtonVisibleResolved )
			{
				int clearButtonWidth = Math.Min( operandArea.Width, UltraGridFilterRow.GetIdealClearButtonSize( ).Width );

				clearButtonRect = new Rectangle( operandArea.Right - clearButtonWidth, operandArea.Y, clearButtonWidth, operandArea.Height );
				operandArea.Width -= clearButtonWidth;
			}

			this.operandRect = operandArea;

			// Fit the operand's elements into the operand area. The row prompt keeps the whole cell.
			//
			if ( operandArea != rect && null != this.childElementsCollection )
			{
				foreach ( UIElement child in this.childElementsCollection )
				{
					if ( null != child && !( child is RowPromptUIElement ) )
						child.Rect = Rectangle.Intersect( child.Rect, operandArea );
				}
			}

			if ( !operatorRect.IsEmpty )
			{
				if ( null == operatorElem )
					operatorElem = new FilterOperatorUIElement( this );

				operatorElem.Rect = operatorRect;
				this.ChildElements.Add( operatorElem );
				operatorElem = null;
			}

			if ( !clearButtonRect.IsEmpty )
			{
				if ( null == clearButtonElem )
					clearButtonElem = new FilterClearButtonUIElement( this );

				clearButtonElem.Rect = clearButtonRect;
				this.ChildElements.Add( clearButtonElem );
				clearButtonElem = null;
			}

			// Dispose of the elements that are no longer shown.
			//
			if ( null != operatorElem )
				operatorElem.Dispose( );

			if ( null != clearButtonElem )
				clearButtonElem.Dispose( );
		}

		#endregion PositionChildElementsHelper

		#region DrawForeground

		/// <summary>
		/// Draws the operand's text in the operand area when the editor does not draw it.
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( CellDisplayStyle.FullEditorDisplay == this.cellDisplayStyle )
				return;

			Rectangle rect = this.operandRect.IsEmpty ? this.RectInsideBorders : this.operandRect;

			Size padding;
			this.Column.EditorOwnerInfo.GetPadding( (object)this, out padding );
			rect.Inflate( -padding.Width, -padding.Height );

			drawParams.DrawString( rect, this.GetCellTextHelper( ), false, false );
		}

		#endregion DrawForeground
	}
}
