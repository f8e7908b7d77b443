/*
 * Holds, in one value type, the type of the object being styled, the appearance flags still to
 * resolve, the style resolution order, the UI role and a set of state flags. The constructor
 * starts with every requested flag unresolved, the order at ControlOnly, no role, default colors
 * on and every state flag false.
 */
using System;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Carries what an appearance resolution is for (the kind of object and its state) and which
	/// appearance properties are still unresolved, through the band, override and layout passes.
	/// </summary>
	internal struct ResolveAppearanceContext
	{
		internal Type ObjectType;
		/// <summary>
		/// This starts as the requested flags. Because the type is a struct, a copy passed by value
		/// does not see changes made to this field elsewhere.
		/// </summary>
		internal AppearancePropFlags UnresolvedProps;
		internal ResolutionOrderInfo ResolutionOrder;
		internal UIRole Role;
		internal bool ResolveDefaultColors;

		internal bool IsActiveCell;
		internal bool IsActiveRow;
		internal bool IsAlternate;
		internal bool IsCaption;
		internal bool IsCard;
		internal bool IsCellOnly;
		internal bool IsFixedColumn;
		internal bool IsFixedHeader;
		internal bool IsFormulaError;
		internal bool IsGroupByColumn;
		internal bool IsGroupByColumnHeader;
		internal bool IsInEdit;
		internal bool IsRowPreview;
		internal bool IsRowSelector;
		internal bool IsSelected;

		internal ResolveAppearanceContext( Type objectType, AppearancePropFlags requestedProps )
		{
			this.ObjectType = objectType;
			this.UnresolvedProps = requestedProps;
			// ControlOnly is only the starting order; the field is writable, so a caller can
			// replace it before resolving.
			this.ResolutionOrder = new ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly );
			this.Role = null;
			this.ResolveDefaultColors = true;

			// A struct constructor must assign every field before it returns, so each flag is set
			// explicitly even though false is already its default.
			this.IsActiveCell = false;
			this.IsActiveRow = false;
			this.IsAlternate = false;
			this.IsCaption = false;
			this.IsCard = false;
			this.IsCellOnly = false;
			this.IsFixedColumn = false;
			this.IsFixedHeader = false;
			this.IsFormulaError = false;
			this.IsGroupByColumn = false;
			this.IsGroupByColumnHeader = false;
			this.IsInEdit = false;
			this.IsRowPreview = false;
			this.IsRowSelector = false;
			this.IsSelected = false;
		}
	}
}
