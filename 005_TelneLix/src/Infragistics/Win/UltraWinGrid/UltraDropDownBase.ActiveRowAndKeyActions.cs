namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using Infragistics.Win;

	// The active row and the keyboard of the combo and the drop-down (their keys move the selection in the
	// list through the IValueList members the editor also calls, and open or close the drop down), and the
	// notification of the drop down resize handle appearance.
	public abstract partial class UltraDropDownBase
	{
		#region Member Variables

		private UltraGridRow activeRow;
		private ComboKeyActionMappings keyActionMappings;

		#endregion // Member Variables

		#region ActiveRow

		/// <summary>
		/// Returns or sets the row that is drawn as active: the selected row, or the row under the mouse
		/// while the list is dropped down.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public override UltraGridRow ActiveRow
		{
			get { return this.activeRow; }
			set
			{
				if ( value == this.activeRow )
					return;

				UltraGridRow oldActiveRow = this.activeRow;
				this.activeRow = value;

				if ( null != oldActiveRow )
					oldActiveRow.InvalidateItemAllRegions( false );

				if ( null != value )
					value.InvalidateItemAllRegions( false );
			}
		}

		internal override UltraGridRow ActiveRowInternal
		{
			get { return this.activeRow; }
		}

		#endregion // ActiveRow

		#region Key actions

		internal override KeyActionMappingsBase GetKeyActionMappings( )
		{
			if ( null == this.keyActionMappings )
				this.keyActionMappings = new ComboKeyActionMappings( );

			return this.keyActionMappings;
		}

		internal override long GetCurrentState( )
		{
			UltraComboState state = UltraComboState.None;

			if ( null != this.SelectedRow )
				state |= UltraComboState.Row;

			if ( this.IsDroppedDown )
				state |= UltraComboState.IsDroppedDown;

			return (long)state;
		}

		internal override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			if ( !( actionCode is UltraComboAction ) )
				return false;

			IValueList list = this;

			switch ( (UltraComboAction)actionCode )
			{
				case UltraComboAction.PrevRow:
					list.MoveNextItemPreviousItem( true );
					return true;
				case UltraComboAction.NextRow:
					list.MoveNextItemPreviousItem( false );
					return true;
				case UltraComboAction.FirstRow:
					list.MoveFirstItemLastItem( false );
					return true;
				case UltraComboAction.LastRow:
					list.MoveFirstItemLastItem( true );
					return true;
				case UltraComboAction.PageUp:
					list.ScrollPageUpPageDown( true );
					return true;
				case UltraComboAction.PageDown:
					list.ScrollPageUpPageDown( false );
					return true;
				case UltraComboAction.CloseDropdown:
					if ( !this.IsDroppedDown )
						return false;

					list.CloseUp( );
					return true;
				case UltraComboAction.ToggleDropdown:
					if ( !this.IsDroppedDown )
						return this.DropDownFromKeyboard( );

					list.CloseUp( );
					return true;
			}

			return false;
		}

		// Opens the list from the keyboard. The drop-down is opened by the editor that owns it, so only the
		// combo, which owns its editor, can do it.
		//
		internal virtual bool DropDownFromKeyboard( )
		{
			return false;
		}

		#endregion // Key actions

		#region SubObjectPropChangeHandler

		// The drop down resize handle appearance changed.
		//
		private void SubObjectPropChangeHandler( Infragistics.Shared.PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.DropDownResizeHandleAppearance, propChange );
		}

		#endregion // SubObjectPropChangeHandler
	}
}
