using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The filter operator of a filter cell: it holds the element of the column's filter operator
	/// editor, which shows the current operator and drops down the list of operators.
	/// </summary>
	public class FilterOperatorUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the filter operator element of a filter cell.
		/// </summary>
		/// <param name="parent">The filter cell element.</param>
		public FilterOperatorUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Row, Column

		private UltraGridRow Row
		{
			get { return (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true ); }
		}

		private UltraGridColumn Column
		{
			get { return (UltraGridColumn)this.GetContext( typeof( UltraGridColumn ), true ); }
		}

		#endregion Row, Column

		#region BorderStyle

		/// <summary>
		/// The band's resolved filter operator border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraGridRow row = this.Row;

				return null != row ? row.BandInternal.BorderStyleFilterOperatorResolved : UIElementBorderStyle.None;
			}
		}

		#endregion BorderStyle

		#region PositionChildElements

		/// <summary>
		/// Positions the element of the filter operator editor inside the borders. The editor's owner
		/// context is this element: the operator editor's owner finds the filter row and the column from it.
		/// The drop down button is shown while the filter cell is the active cell.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UltraGridColumn column = this.Column;
			UltraGridRow row = this.Row;

			EmbeddableUIElementBase existing = CellUIElementBase.FindEmbeddableUIElement( this.childElementsCollection, false );

			if ( null != this.childElementsCollection )
				this.childElementsCollection.Clear( );

			EmbeddableEditorBase editor = null != column ? column.FilterOperatorEditor : null;

			if ( null == editor || null == row )
			{
				if ( null != existing )
					existing.Dispose( );

				return;
			}

			if ( null != existing && existing.Editor != editor )
			{
				existing.Dispose( );
				existing = null;
			}

			UltraGridCell cell = row.GetCellIfAllocated( column );
			bool showEditElements = null != cell && cell.IsActiveCell;

			EmbeddableUIElementBase embeddableElem = editor.GetEmbeddableElement( this, column.FilterOperatorEditorOwnerInfo, this, 
				showEditElements, showEditElements, false, existing );

			this.ChildElements.Add( embeddableElem );
			embeddableElem.Rect = this.RectInsideBorders;
		}

		#endregion PositionChildElements

		#region UIRole

		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridRow row = this.Row;

				return null != row ? StyleUtils.GetRole( row.BandInternal, StyleUtils.Role.FilterOperator ) : null;
			}
		}

		#endregion UIRole
	}
}
