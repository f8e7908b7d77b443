using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridCell
	{
		#region Member Variables

		private CellReference calcReference;
		private AccessibleObject accessibilityObject;

		#endregion // Member Variables

		#region Calc reference

		/// <summary>
		/// The formula reference of the cell, created on first use.
		/// </summary>
		internal CellReference CalcReference
		{
			get
			{
				if ( null == this.calcReference && null != this.Layout )
					this.calcReference = new CellReference( this );

				return this.calcReference;
			}
		}

		/// <summary>
		/// True once the cell's formula reference was created.
		/// </summary>
		internal bool HasCalcReference
		{
			get
			{
				return null != this.calcReference;
			}
		}

		/// <summary>
		/// True when the column's formula could not be calculated for this cell.
		/// </summary>
		internal bool HasFormulaCalcError
		{
			get
			{
				if ( null == this.column || !this.column.HasActiveFormula )
					return false;

				bool isError;
				string errorInfoText;
				RefUtils.GetFormulaCalcValue( this.CalcReference, out isError, out errorInfoText, this.column.FormatInfo );
				return isError;
			}
		}

		#endregion // Calc reference

		#region CalculateCellOverlayRect

		/// <summary>
		/// The rectangle of the border drawn around a cell (the active cell border or the selection outline)
		/// with a pen of the thickness. The cell's merged border lines are included; the pen, drawn centered
		/// on the rectangle, stays inside the cell. With areaCovered the whole area the pen paints is returned.
		/// </summary>
		internal static Rectangle CalculateCellOverlayRect( CellUIElementBase cellElem, int borderThickness, bool areaCovered )
		{
			Rectangle rect = cellElem.Rect;

			// Cells share their left and top border lines with the cells before them.
			//
			if ( cellElem.CanMergeBorderSide( Border3DSide.Left ) )
			{
				rect.X--;
				rect.Width++;
			}

			if ( cellElem.CanMergeBorderSide( Border3DSide.Top ) )
			{
				rect.Y--;
				rect.Height++;
			}

			if ( borderThickness <= 0 )
				return rect;

			// A pen paints half its width on each side of the line, and DrawRectangle paints one pixel
			// past the right and bottom of the rectangle.
			//
			int inset = borderThickness / 2;
			rect.Inflate( -inset, -inset );
			rect.Width--;
			rect.Height--;

			if ( areaCovered )
			{
				rect.Inflate( inset, inset );
				rect.Width += 1 + ( borderThickness - 1 ) % 2;
				rect.Height += 1 + ( borderThickness - 1 ) % 2;
			}

			return rect;
		}

		#endregion // CalculateCellOverlayRect

		#region Accessibility

		/// <summary>
		/// The accessible object of the cell.
		/// </summary>
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
				{
					UltraGridLayout layout = this.Layout;
					UltraGridBase grid = null != layout ? layout.Grid : null;
					if ( null != grid )
						this.accessibilityObject = grid.CreateAccessibilityInstance( new CellAccessibleObject( this ) );
				}

				return this.accessibilityObject;
			}
		}

		/// <summary>
		/// Accessible object of a cell: its name is the column's caption, its value the cell's text.
		/// </summary>
		public class CellAccessibleObject : AccessibleObjectWrapper
		{
			private UltraGridCell cell;

			/// <summary>
			/// Creates the accessible object of the cell.
			/// </summary>
			/// <param name="cell">The cell.</param>
			public CellAccessibleObject( UltraGridCell cell )
			{
				if ( null == cell )
					throw new ArgumentNullException( "cell" );

				this.cell = cell;
			}

			/// <summary>
			/// The cell.
			/// </summary>
			public UltraGridCell Cell
			{
				get { return this.cell; }
			}

			protected override Control GetMarshallingControl()
			{
				return this.cell.Layout.Grid;
			}

			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( null != name && name.Length > 0 )
						return name;

					return this.cell.Column.Header.Caption;
				}
				set
				{
					base.Name = value;
				}
			}

			public override string Value
			{
				get
				{
					return this.cell.Text;
				}
				set
				{
					if ( this.cell.CanBeModified )
						this.cell.Value = value;
				}
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.Cell; }
			}

			public override AccessibleObject Parent
			{
				get { return this.cell.Row.AccessibilityObject; }
			}

			public override Rectangle Bounds
			{
				get
				{
					UltraGridBase grid = this.cell.Layout.Grid;
					UIElement element = this.cell.GetUIElement( grid.ActiveRowScrollRegion, grid.ActiveColScrollRegion, false );
					if ( null == element )
						return Rectangle.Empty;

					return grid.ControlForGridDisplay.RectangleToScreen( element.ClipRect );
				}
			}

			public override AccessibleStates State
			{
				get
				{
					if ( this.cell.Hidden || this.cell.Column.Hidden )
						return AccessibleStates.Invisible;

					if ( Activation.Disabled == this.cell.ActivationResolved )
						return AccessibleStates.Unavailable;

					AccessibleStates states = AccessibleStates.Focusable;
					if ( !this.cell.CanBeModified )
						states |= AccessibleStates.ReadOnly;
					if ( this.cell.Selectable )
						states |= AccessibleStates.Selectable;
					if ( this.cell.Selected )
						states |= AccessibleStates.Selected;
					if ( this.cell.IsActiveCell && this.cell.Layout.Grid.Focused )
						states |= AccessibleStates.Focused;

					return states;
				}
			}

			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				UltraGridRow row = this.cell.Row;

				switch ( navdir )
				{
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					{
						bool previous = AccessibleNavigation.Left == navdir || AccessibleNavigation.Previous == navdir;
						UltraGridColumn column = this.cell.Column.GetRelatedVisibleColumn( previous ? VisibleRelation.Previous : VisibleRelation.Next );
						return null != column ? row.Cells[column].AccessibilityObject : null;
					}
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					{
						UltraGridRow adjacentRow = AccessibleNavigation.Up == navdir
							? row.GetPrevVisibleRelative( false, true, false )
							: row.GetNextVisibleRelative( false, true, false );

						if ( null == adjacentRow || adjacentRow.Band != row.Band || adjacentRow.IsGroupByRow )
							return null;

						return adjacentRow.Cells[this.cell.Column].AccessibilityObject;
					}
				}

				return base.Navigate( navdir );
			}

			public override void Select( AccessibleSelection flags )
			{
				UltraGrid grid = this.cell.Layout.Grid as UltraGrid;
				if ( null == grid )
					return;

				if ( AccessibleSelection.TakeFocus == ( AccessibleSelection.TakeFocus & flags ) )
					this.cell.Activate();

				if ( !this.cell.Selectable )
					return;

				if ( AccessibleSelection.TakeSelection == ( AccessibleSelection.TakeSelection & flags ) )
					grid.InternalSelectItem( this.cell, true, true );
				else if ( AccessibleSelection.ExtendSelection == ( AccessibleSelection.ExtendSelection & flags ) )
					grid.InternalSelectRange( this.cell, false, true );
				else if ( AccessibleSelection.AddSelection == ( AccessibleSelection.AddSelection & flags ) )
					grid.InternalSelectItem( this.cell, false, true );
				else if ( AccessibleSelection.RemoveSelection == ( AccessibleSelection.RemoveSelection & flags ) )
					grid.InternalUnselectItem( this.cell );
			}
		}

		#endregion // Accessibility
	}
}
