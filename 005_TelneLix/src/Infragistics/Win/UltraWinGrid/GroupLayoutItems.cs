/*
 * Wraps an UltraGridGroup as a grid-bag layout item, so a group can sit in a row layout as one
 * unit. The base class takes its constraints from the group's RowLayoutGroupInfo. It shifts the
 * origin and shrinks the span to leave room for the group label whenever a subclass's Adjust*
 * properties say so. It measures the group's contents through whichever LayoutManager the subclass
 * supplies. The header content uses the group's header manager, the cell content uses the row
 * manager, and the summary content uses a supplied or summary manager. Child-item queries such as
 * parent group and drop target are answered by the group's header.
 */
#region Using directives


using System;
using System.Drawing;

using Infragistics.Win.Layout;
#endregion Using directives
namespace Infragistics.Win.UltraWinGrid
{
	internal abstract class GroupLayoutItemBase : Infragistics.Win.Layout.ILayoutChildItem, Infragistics.Win.Layout.ILayoutItem, Infragistics.Win.Layout.IGridBagConstraint
	{
		private UltraGridGroup group;
		private bool firstItem;

		public GroupLayoutItemBase( UltraGridGroup group )
		{
			this.group = group;
		}

		public UltraGridBand Band
		{
			get
			{
				return this.group.Band;
			}
		}

		public bool FirstItem
		{
			get
			{
				return this.firstItem;
			}
			set
			{
				this.firstItem = value;
			}
		}

		public UltraGridGroup Group
		{
			get
			{
				return this.group;
			}
		}

		/// <summary>
		/// Asks the subclass's layout manager to measure the group's contents, using the calc-size
		/// object cached on the group.
		/// </summary>
		internal Size MinimumSize
		{
			get
			{
				LayoutContainerCalcSize cachedLayoutContainerCalcSize = this.group.GetCachedLayoutContainerCalcSize();

				return this.LayoutManager.CalculateMinimumSize( cachedLayoutContainerCalcSize, null );				
			}
		}

		/// <summary>
		/// If the manager reports a preferred size smaller than the minimum on either axis, that
		/// axis takes the minimum. For example, a minimum of 80x20 and a preferred of 60x25 give
		/// 80x25.
		/// </summary>
		internal Size PreferredSize
		{
			get
			{
				// Get the minimum size first.
				LayoutContainerCalcSize cachedLayoutContainerCalcSize1 = this.group.GetCachedLayoutContainerCalcSize();
				Size minSize = this.LayoutManager.CalculateMinimumSize( cachedLayoutContainerCalcSize1, null );

				// Now the preferred. 
				LayoutContainerCalcSize cachedLayoutContainerCalcSize1a = this.group.GetCachedLayoutContainerCalcSize();
				Size prefSize = this.LayoutManager.CalculatePreferredSize( cachedLayoutContainerCalcSize1a, null );

				// Make sure that PreferredSize is not smaller than MinimumSize.
				prefSize.Width = Math.Max( prefSize.Width, minSize.Width );
				prefSize.Height = Math.Max( prefSize.Height, minSize.Height );

				return prefSize;
			}
		}

		public RowLayoutColumnInfo RowLayoutGroupInfo
		{
			get
			{
				return this.group.RowLayoutGroupInfo;
			}
		}
		#region ILayoutItem Implementation

		Size ILayoutItem.MinimumSize
		{
			get
			{
				return this.MinimumSize;
			}
		}

		Size ILayoutItem.PreferredSize
		{
			get
			{
				// When only the label is shown, the preferred size comes from the group's header
				// item, adjusted by LayoutUtility.AccountForLabelPosition, rather than from this
				// item's own manager.
				if ( LabelPosition.LabelOnly == this.RowLayoutGroupInfo.LabelPositionResolved )
				{
					ILayoutItem headerContent = (ILayoutItem)this.Group.Header;

					return LayoutUtility.AccountForLabelPosition( this.Band, headerContent.PreferredSize );
				}
				else
					return this.PreferredSize;
			}
		}

		bool ILayoutItem.IsVisible
		{
			get
			{
				// A group hidden in the layout hides this item whatever its spans are.
				if ( !this.group.IsVisibleInLayout )
					return false;

				// Only return false if the label is the only item in the cell.
				//
				RowLayoutColumnInfo colInfo = this.RowLayoutGroupInfo;
                
				// The check applies only when headers share the layout area with the cells and the
				// label takes at least one span unit. If the label uses up the whole span on its
				// axis, nothing is left for content, so the item is reported invisible. For
				// example, a Left label with SpanX 2 and LabelSpan 2 leaves 0 and the item is
				// hidden, while SpanX 3 leaves 1 and it is visible.
				if ( !this.Band.AreColumnHeadersInSeparateLayoutArea && colInfo.LabelSpanResolved > 0 )
				{
					LabelPosition pos = colInfo.LabelPositionResolved;

					if ( LabelPosition.Left == pos || LabelPosition.Right == pos )
					{
						if ( colInfo.SpanXResolved - colInfo.LabelSpanResolved <= 0 )
							return false;
					}
					else if ( LabelPosition.Top == pos || LabelPosition.Bottom == pos )
					{
						if ( colInfo.SpanYResolved - colInfo.LabelSpanResolved <= 0 )
							return false;
					}
				}

				return true;
			}
		}

		#endregion ILayoutItem Implementation
		#region IGridBagConstraint Implementation

		/// <summary>
		/// Anchor and fill are fixed, so the item is always centered and stretched in both
		/// directions within its cell area, whatever the group's settings.
		/// </summary>
		AnchorType Infragistics.Win.Layout.IGridBagConstraint.Anchor
		{
			get
			{
				return AnchorType.Center;
			}
		}

		FillType Infragistics.Win.Layout.IGridBagConstraint.Fill
		{
			get
			{
				return FillType.Both;
			}
		}

		/// <summary>
		/// Insets come directly from the group's CellInsets, with no label adjustment.
		/// </summary>
		Insets Infragistics.Win.Layout.IGridBagConstraint.Insets
		{
			get
			{
				return this.RowLayoutGroupInfo.CellInsets;
			}
		}

		/// <summary>
		/// When the subclass says so, the origin moves past the label cells. For example,
		/// OriginXResolved 4 with LabelSpanResolved 1 gives 5.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.OriginX
		{
			get
			{
				RowLayoutColumnInfo colInfo = this.RowLayoutGroupInfo;

				if ( this.AdjustOriginXForLabel )
					return colInfo.OriginXResolved + colInfo.LabelSpanResolved;
				else
					return colInfo.OriginXResolved;
			}
		}

		int Infragistics.Win.Layout.IGridBagConstraint.OriginY
		{
			get
			{
				RowLayoutColumnInfo colInfo = this.RowLayoutGroupInfo;

				if ( this.AdjustOriginYForLabel )
					return colInfo.OriginYResolved + colInfo.LabelSpanResolved;
				else
					return colInfo.OriginYResolved;
			}
		}

		internal abstract bool AdjustOriginXForLabel
		{
			get;
		}

		internal abstract bool AdjustOriginYForLabel
		{
			get;
		}

		/// <summary>
		/// Span and origin are adjusted separately. For a Left label both change, so OriginX 4 and
		/// SpanX 3 with LabelSpan 1 become 5 and 2. For a Right label only the span shrinks, giving
		/// 4 and 2, which leaves the trailing cell for the label.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.SpanX
		{
			get
			{
				RowLayoutColumnInfo colInfo = this.RowLayoutGroupInfo;

				if ( this.AdjustSpanXForLabel )
					return colInfo.SpanXResolved - colInfo.LabelSpanResolved;
				else
					return colInfo.SpanXResolved;
			}
		}

		int Infragistics.Win.Layout.IGridBagConstraint.SpanY
		{
			get
			{
				RowLayoutColumnInfo colInfo = this.RowLayoutGroupInfo;

				if ( this.AdjustSpanYForLabel )
					return colInfo.SpanYResolved - colInfo.LabelSpanResolved;
				else
					return colInfo.SpanYResolved;
			}
		}

		internal abstract bool AdjustSpanXForLabel
		{
			get;
		}

		internal abstract bool AdjustSpanYForLabel
		{
			get;
		}

		float Infragistics.Win.Layout.IGridBagConstraint.WeightX
		{
			get
			{
				return this.RowLayoutGroupInfo.WeightX;
			}
		}

		float Infragistics.Win.Layout.IGridBagConstraint.WeightY
		{
			get
			{
				return this.RowLayoutGroupInfo.WeightY;
			}
		}

		#endregion IGridBagConstraint Implementation
		#region ILayoutChildItem Implementation

		/// <summary>
		/// These three members delegate to the group's header cast to ILayoutChildItem, so the
		/// group header itself resolves grouping and drop targets for this item.
		/// </summary>
		ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.AssociatedGroup
		{
			get
			{
				return ((ILayoutChildItem)this.Group.Header).AssociatedGroup;
			}
		}

		ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.ParentGroup
		{
			get
			{
				return ((ILayoutChildItem)this.Group.Header).ParentGroup;
			}
		}

		ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.GetDropGroup( GridBagLayoutDragStrategy.DropLocation dropLocation )
		{
			return ((ILayoutChildItem)this.Group.Header).GetDropGroup( dropLocation );
		}

		#endregion ILayoutChildItem Implementation

		/// <summary>
		/// Supplies the manager that MinimumSize and PreferredSize measure with; each subclass
		/// picks the group's header, row or summary manager.
		/// </summary>
		internal abstract LayoutManagerBase LayoutManager { get; }
	}

	/// <summary>
	/// In header content, the label reserves room on whichever side it is placed, whether or not
	/// headers have a separate layout area.
	/// </summary>
	internal class GroupLayoutItemHeaderContent : GroupLayoutItemBase
	{
		public GroupLayoutItemHeaderContent( UltraGridGroup group ) : base( group )
		{
		}

		internal override bool AdjustOriginXForLabel
		{
			get
			{
				return LabelPosition.Left == this.RowLayoutGroupInfo.LabelPositionResolved;
			}
		}

		internal override bool AdjustOriginYForLabel
		{
			get
			{
				return LabelPosition.Top == this.RowLayoutGroupInfo.LabelPositionResolved;
			}
		}

		internal override bool AdjustSpanXForLabel
		{
			get
			{
				RowLayoutColumnInfo rowLayoutInfo = this.RowLayoutGroupInfo;
				return LabelPosition.Left == rowLayoutInfo.LabelPositionResolved
				  || LabelPosition.Right == rowLayoutInfo.LabelPositionResolved;
			}
		}

		internal override bool AdjustSpanYForLabel
		{
			get
			{
				RowLayoutColumnInfo rowLayoutInfo = this.RowLayoutGroupInfo;
				return LabelPosition.Top == rowLayoutInfo.LabelPositionResolved
				  || LabelPosition.Bottom == rowLayoutInfo.LabelPositionResolved;
			}
		}

		internal override LayoutManagerBase LayoutManager
		{
			get
			{
				return this.Group.HeaderLayoutManager;
			}
		}
	}


	/// <summary>
	/// Cell content matches header content when headers share the cell area. When headers have
	/// their own area, only some label positions still reserve room in the cells: horizontal ones
	/// outside card view and vertical ones in card view.
	/// </summary>
	internal class GroupLayoutItemCellContent : GroupLayoutItemBase, IGridBagConstraint
	{
		public GroupLayoutItemCellContent( UltraGridGroup group ) : base( group )
		{
		}

		internal override bool AdjustOriginXForLabel
		{
			get
			{
				bool areColsInSeparateLayoutArea = this.Band.AreColumnHeadersInSeparateLayoutArea;
				bool cardView = this.Band.CardView;
				LabelPosition labelPos = this.RowLayoutGroupInfo.LabelPositionResolved;

				// With headers in a separate area, a Left label shifts the cell origin only
				// outside card view.
				if ( areColsInSeparateLayoutArea )
				{
					if ( ! cardView && LabelPosition.Left == labelPos )
						return true;
                          
					return false;
				}

				return LabelPosition.Left == labelPos;
			}
		}

		internal override bool AdjustOriginYForLabel
		{
			get
			{
				bool areColsInSeparateLayoutArea = this.Band.AreColumnHeadersInSeparateLayoutArea;
				bool cardView = this.Band.CardView;
				LabelPosition labelPos = this.RowLayoutGroupInfo.LabelPositionResolved;

				if ( areColsInSeparateLayoutArea )
				{
					// Unlike the horizontal case, a Top label shifts the cell origin only in card
					// view.
					if ( cardView && LabelPosition.Top == labelPos )
						return true;

					return false;
				}
                
				return LabelPosition.Top == labelPos;
			}
		}

		internal override bool AdjustSpanXForLabel
		{
			get
			{
				bool areColsInSeparateLayoutArea = this.Band.AreColumnHeadersInSeparateLayoutArea;
				bool cardView = this.Band.CardView;
				LabelPosition labelPos = this.RowLayoutGroupInfo.LabelPositionResolved;

				// With headers in a separate area, a Left or Right label narrows the cell span
				// only outside card view; in card view the span is unchanged.
				if ( areColsInSeparateLayoutArea )
				{
					if ( ! cardView && (
						LabelPosition.Left == labelPos || LabelPosition.Right == labelPos ) )
						return true;

					return false;
				}
                
				return LabelPosition.Left == labelPos || LabelPosition.Right == labelPos;
			}
		}

		internal override bool AdjustSpanYForLabel
		{
			get
			{
				bool areColsInSeparateLayoutArea = this.Band.AreColumnHeadersInSeparateLayoutArea;
				bool cardView = this.Band.CardView;
				LabelPosition labelPos = this.RowLayoutGroupInfo.LabelPositionResolved;

				if ( areColsInSeparateLayoutArea )
				{
					// With headers in a separate area, a Top or Bottom label shortens the cell
					// span only in card view.
					if ( cardView && (
						LabelPosition.Top == labelPos || LabelPosition.Bottom == labelPos ) )
						return true;

					return false;
				}
                
				return LabelPosition.Top == labelPos || LabelPosition.Bottom == labelPos;
			}
		}

		internal override LayoutManagerBase LayoutManager
		{
			get
			{
				return this.Group.RowLayoutManager;
			}
		}
	}

	/// <summary>
	/// Summary content uses the same label rules as cell content and differs only in which layout
	/// manager measures it.
	/// </summary>
	internal class GroupLayoutItemSummaryContent : GroupLayoutItemCellContent
	{
		/// <summary>
		/// Holds a manager passed at construction; when it is null, the group's summary manager is
		/// used.
		/// </summary>
		private LayoutManagerBase layoutManager;

		public GroupLayoutItemSummaryContent( UltraGridGroup group ) : base( group )
		{
			this.layoutManager = null;			
		}

		public GroupLayoutItemSummaryContent( UltraGridGroup group, LayoutManagerBase layoutManager ) : base( group )
		{
			this.layoutManager = layoutManager;
		}

		internal override LayoutManagerBase LayoutManager
		{
			get
			{
				// The group's SummaryLayoutManager is read again on each access, so a change to it
				// on the group takes effect when no manager was passed to the constructor.
				return null != this.layoutManager
					? this.layoutManager
					: this.Group.SummaryLayoutManager;
			}
		}
	}
}
