using System;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region GridItemBase

	/// <summary>
	/// Base class for the items of the grid that can be selected: rows, cells and headers.
	/// </summary>
	public abstract class GridItemBase : SubObjectBase, ISelectableItem
	{
		#region Member Variables

		internal bool selectedValue = false;

		#endregion // Member Variables

		#region Band

		/// <summary>
		/// Returns the band the item belongs to.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract UltraGridBand Band { get; }

		#endregion // Band

		#region Selection

		/// <summary>
		/// Gets or sets whether the item is selected. Setting it adds the item to or takes it from the grid's selection
		/// so that the selection events fire and the selection rules of the band apply.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool Selected
		{
			get
			{
				return this.selectedValue;
			}
			set
			{
				if ( value == this.selectedValue )
					return;

				UltraGrid grid = null != this.Band && null != this.Band.Layout ? this.Band.Layout.Grid as UltraGrid : null;

				if ( null == grid )
				{
					this.InternalSelect( value );
					return;
				}

				if ( value )
					grid.InternalSelectItem( this, false, true );
				else
					grid.InternalUnselectItem( this );
			}
		}

		/// <summary>
		/// Sets the selected flag without going through the grid's selection logic, and repaints the item.
		/// </summary>
		internal virtual void InternalSelect( bool value )
		{
			if ( this.selectedValue == value )
				return;

			this.selectedValue = value;
			this.NotifyPropChange( PropertyIds.Selected );
		}

		/// <summary>
		/// Sets the selected flag; when notify is false only the flag changes (used when a whole
		/// selection is cleared at once and the display is refreshed afterwards).
		/// </summary>
		internal void InternalSelect( bool value, bool notify )
		{
			if ( notify )
				this.InternalSelect( value );
			else
				this.selectedValue = value;
		}

		/// <summary>
		/// The kind of selection change selecting this item makes.
		/// </summary>
		internal abstract SelectChange SelectChangeType { get; }

		internal abstract ISelectionStrategy SelectionStrategyDefault { get; }

		internal abstract void AddToCollection( Selected selected );

		internal abstract void RemoveFromCollection( Selected selected );

		internal abstract void CalcSelectionRange( Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection );

		internal virtual void SetInitialSelection( Selected currentSelection, Selected initialSelection )
		{
		}

		/// <summary>
		/// True when a range selection that starts from this item takes its pivot from the row scroll region.
		/// </summary>
		internal abstract bool PivotOnRowScrollRegion { get; }

		/// <summary>
		/// True when a range selection that starts from this item takes its pivot from the column scroll region.
		/// </summary>
		internal abstract bool PivotOnColScrollRegion { get; }

		/// <summary>
		/// Whether the item can be selected.
		/// </summary>
		internal protected virtual bool Selectable
		{
			get
			{
				return !this.IsDisabled && null != this.SelectionStrategyDefault;
			}
		}

		/// <summary>
		/// Whether the item can be dragged.
		/// </summary>
		internal protected virtual bool Draggable
		{
			get
			{
				return false;
			}
		}

		#endregion // Selection

		#region Activation

		internal abstract Activation ActivationResolved { get; }

		internal bool IsDisabled
		{
			get
			{
				return Activation.Disabled == this.ActivationResolved;
			}
		}

		#endregion // Activation

		#region GetRow / GetColumn

		internal virtual UltraGridRow GetRow()
		{
			return null;
		}

		internal virtual UltraGridColumn GetColumn()
		{
			return null;
		}

		#endregion // GetRow / GetColumn

		#region ISelectableItem

		bool ISelectableItem.IsSelected
		{
			get
			{
				return this.Selected;
			}
		}

		bool ISelectableItem.IsSelectable
		{
			get
			{
				return this.Selectable;
			}
		}

		bool ISelectableItem.IsDraggable
		{
			get
			{
				return this.Draggable;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get
			{
				return !this.IsDisabled;
			}
		}

		#endregion // ISelectableItem
	}

	#endregion // GridItemBase

	#region ActivateableGridItemBase

	/// <summary>
	/// Base class for the grid items that can become the active item (rows and cells).
	/// </summary>
	public abstract class ActivateableGridItemBase : GridItemBase
	{
		#region GetUIElement

		/// <summary>
		/// Returns the element that displays the item in the given scroll regions.
		/// </summary>
		/// <param name="rsr">The row scroll region.</param>
		/// <param name="csr">The column scroll region.</param>
		/// <param name="verifyElements">True to have the elements brought up to date first.</param>
		public abstract UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements );

		#endregion // GetUIElement

		#region Invalidation

		/// <summary>
		/// Repaints the element; when recalcRects is true its child elements are positioned again.
		/// </summary>
		internal virtual void InvalidateElem( UIElement element, bool recalcRects )
		{
			if ( null == element )
				return;

			if ( recalcRects )
				element.DirtyChildElements( true );
			else
				element.Invalidate();
		}

		/// <summary>
		/// Repaints the item wherever it shows in the given row scroll region.
		/// </summary>
		internal void InvalidateItem( RowScrollRegion rsr, bool recalcRects )
		{
			UltraGridLayout layout = null != this.Band ? this.Band.Layout : null;
			if ( null == layout || null == rsr )
				return;

			ColScrollRegionsCollection csrs = layout.GetColScrollRegions( false );
			if ( null == csrs )
				return;

			for ( int i = 0; i < csrs.Count; i++ )
				this.InvalidateElem( this.GetUIElement( rsr, csrs[i], false ), recalcRects );
		}

		/// <summary>
		/// Repaints the item in every scroll region, keeping its element rects.
		/// </summary>
		internal void InvalidateItemAllRegions( )
		{
			this.InvalidateItemAllRegions( false );
		}

		/// <summary>
		/// Repaints the item in every scroll region.
		/// </summary>
		internal void InvalidateItemAllRegions( bool recalcRects )
		{
			UltraGridLayout layout = null != this.Band ? this.Band.Layout : null;
			if ( null == layout )
				return;

			RowScrollRegionsCollection rsrs = layout.GetRowScrollRegions( false );
			if ( null == rsrs )
				return;

			for ( int i = 0; i < rsrs.Count; i++ )
				this.InvalidateItem( rsrs[i], recalcRects );
		}

		/// <summary>
		/// Repaints the item in every scroll region.
		/// </summary>
		internal void InvalidateItem()
		{
			this.InvalidateItemAllRegions( false );
		}

		#endregion // Invalidation

		#region OnDispose

		/// <summary>
		/// Removes the item from the grid's selection when it goes away.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.selectedValue )
				Infragistics.Win.UltraWinGrid.Selected.RemoveItemFromCollectionHelper( this );

			base.OnDispose();
		}

		#endregion // OnDispose
	}

	#endregion // ActivateableGridItemBase
}
