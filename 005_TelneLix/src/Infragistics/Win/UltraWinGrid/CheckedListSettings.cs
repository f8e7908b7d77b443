#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinEditors;

#endregion // Using directives

#region UltraWinGrid namespace

namespace Infragistics.Win.UltraWinGrid
{
	#region CheckedListSettings Class

	/// <summary>
	/// Used to specify various settings that control the behavior of checked items in a combo or a drop down control.
	/// </summary>
	/// <remarks>
	/// <p class="body"><see cref="DataSelectedItems"/> property of a combo returns the items selected in the drop down area and <see cref="DataText"/> vends the text
	/// based on selected items. In some cases you may want to have control over which items show up as checked versus the ones that are actually selected. This class allows you to 
	/// accomplish that.</p>
	/// <p class="body">When <see cref="ItemCheckArea"/> is something other than <see cref="Infragistics.Win.UltraWinGrid.ItemCheckArea"/>, hosting editor/grid gets two new properties <see cref="Infragistics.Win.EditorWithCombo.CheckedItems"/>
	/// and <b>CheckedIndices</b>. The <b>CheckedItems</b> property returns data row objects for the checked rows and similarly for the <b>CheckedIndices</b> property.</p>
	/// </remarks>
	public class CheckedListSettings : EditorCheckedListSettings, ISerializable
	{
		private string checkStateMember = null;

		private UltraCombo ultraCombo;

		private List<object> lastValues = null;

		private string controlText = string.Empty;

		internal CheckedListSettings( UltraCombo ultraCombo ) : base ( )
		{
			this.controlText = string.Empty;

			if ( null == ultraCombo )
				throw new ArgumentNullException( "ultraCombo" );

			this.ultraCombo	= ultraCombo;

			// ----------------------------------------------------------------------------------------------
			RowsCollection rows = this.ultraCombo.Rows;
			rows.DataChanged += new DataChangedHandler( this.OnRowsCollectionDataChanged );
			rows.SubObjectDisposed += new Infragistics.Shared.SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );

			this.ultraCombo.InitializeRowsCollection += new InitializeRowsCollectionEventHandler( this.OnInitializeRowsCollection );
			// ----------------------------------------------------------------------------------------------
		}

		internal bool IsValueProvidedByCheckedItemList
		{
			get 
			{ 
				if ( null != this.ultraCombo.CheckStateColumn && 
					EditorWithComboValueSource.CheckedItems == this.EditorValueSource )
					return true;

				return false;
			}
		}

		/// <summary>
		/// Data column that's supplied by the data source whose value will convey the check or unchecked state of the item.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(null),
		LocalizedDescription("LD_CheckedListSettings_P_CheckStateMember"),
		Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))
		]
		public string CheckStateMember
		{
			get
			{
				// The check state member is not resolved. If it's not set, an empty string
				// is returned.
				//
				if ( null != this.checkStateMember && this.checkStateMember.Length > 0 )
					return this.checkStateMember;

				return string.Empty;
			}
			set
			{
				if( value != this.checkStateMember )
				{
					this.VerifyCheckStateColumn( PropertyIds.CheckStateMember, this.ultraCombo.ValueMemberResolved, value );

					this.checkStateMember			= value;

					this.ultraCombo.CheckedRows.DirtyAll( );

					this.NotifyPropChange( PropertyIds.CheckStateMember );
				}

			}
		}

		/// <summary>
		/// Returns true if the property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCheckStateMember( )
		{
			return null != this.checkStateMember && this.checkStateMember.Length > 0;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetCheckStateMember( )
		{
			this.CheckStateMember = null;
		}

		/// <summary>
		/// Determines if the object needs to be serialized.
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeCheckStateMember( ) || base.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public override void Reset()
		{
			this.ResetCheckStateMember( );

			base.Reset( );
		}

		private void OnRowsCollectionDataChanged( object sender, DataChangedEventArgs e )
		{
			UltraGridColumn checkStateColumn = this.ultraCombo.CheckStateColumn;

			// If the check state column is not set, then simply exit out.
			//
			if ( null == checkStateColumn )
				return;

			ListChangedEventArgs changedArgs = e.ListChangedArgs;
			UltraGridLayout layout = this.ultraCombo.DisplayLayout;
			if ( null != changedArgs && null != layout && layout.IsInSetCellValue )
				return;

			string columnKey = e.ColumnKey;

			bool isSameColumn = string.Equals( columnKey, checkStateColumn.Key, StringComparison.InvariantCultureIgnoreCase );
			bool checkStateChanged = null != changedArgs && ListChangedType.ItemChanged != changedArgs.ListChangedType;
			bool columnDeletedListChangedArgs = null != changedArgs && (int)ListChangedType.PropertyDescriptorDeleted == (int)changedArgs.ListChangedType;

			if ( isSameColumn || null != changedArgs )
			{
				CheckedRowsCollection checkedRows = this.ultraCombo.CheckedRows;

				this.ultraCombo.DirtyCheckedRowsCollection( checkStateChanged );

				bool valuesDifferent = ! checkedRows.Equals( this.lastValues );

				bool fireStateChanged = isSameColumn && ! columnDeletedListChangedArgs 
					&& ( ( null != changedArgs && ListChangedType.ItemChanged == changedArgs.ListChangedType ) || null != e.Row );
				this.lastValues = new List<object>( checkedRows.Values );

				if ( fireStateChanged )
				{
					UltraGridRow updatedRow = e.Row;

					// If Row property of the passed in DataChangedEventArgs is null then get the updated row
					// from the changedArgs.
					// 
					if ( null == updatedRow && null != changedArgs && ListChangedType.ItemChanged == changedArgs.ListChangedType )
					{
						RowsCollection rows = sender as RowsCollection;
						if ( null != rows )
						{
							int oldIndex = changedArgs.OldIndex;
							int newIndex = changedArgs.NewIndex;
							if ( oldIndex == newIndex && newIndex >= 0 && newIndex < rows.Count )
								updatedRow = rows[ newIndex ];
						}
					}

					if ( null != updatedRow )
						this.ultraCombo.FireCheckStateChanged( updatedRow );
				}

				// When the Value is provided by checked items, we need to re-evaluate the value 
				// and fire ValueChanged if the checked values changed.
				//
				UltraGridComboEditor editor = this.ultraCombo.EditorInEditMode;
				bool isValueProvidedByEditor = null != editor && editor.InternalIsValueProvidedByCheckedItems;
				bool isValueProvidedByList = this.IsValueProvidedByCheckedItemList;

				if ( isValueProvidedByEditor || isValueProvidedByList )
				{
					if ( valuesDifferent )
					{
						if ( null != editor && isValueProvidedByEditor )
							editor.InternalRaiseValueChangedEvent( );
						else if ( isValueProvidedByList )
							this.ultraCombo.FireEvent( ComboEventIds.ValueChanged, EventArgs.Empty );

						this.RaiseTextChangedEvent( );
					}
				}

				// If the column got deleted then dirty the child elements of the combo element.
				//
				if ( columnDeletedListChangedArgs )
				{
					UIElement comboElement = this.ultraCombo.UIElement;

					// Post the message by dirtying the child elements of the combo element.
					// 
					if ( null != comboElement )
						comboElement.DirtyChildElements( true );
				}

				// If the check state column changed and the row is still in edit mode, then 
				// end the edit mode on the row.
				//
				if ( isSameColumn )
				{
					UltraGridRow colValueChangedRow = e.Row;
					if ( null != colValueChangedRow && colValueChangedRow.DataChanged )
						colValueChangedRow.EndEdit( );
				}
			}
		}

		/// <summary>
		/// Cleans up the resources allocated for this object.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null == this.ultraCombo )
				return;

			// Unhook the DataChanged event.
			//
			RowsCollection rows = this.ultraCombo.Rows;
			if ( null != rows )
			{
				rows.DataChanged -= new DataChangedHandler( this.OnRowsCollectionDataChanged );
				rows.SubObjectDisposed -= new Infragistics.Shared.SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );
			}

			this.ultraCombo.InitializeRowsCollection -= new InitializeRowsCollectionEventHandler( this.OnInitializeRowsCollection );

			base.OnDispose( );
		}

		#region SetControlTextHelper

		internal void SetControlTextHelper( string value )
		{
			value = value ?? string.Empty;
			if ( value != this.controlText )
			{
				UltraGridBand band0 = this.ultraCombo.DisplayLayout.BandZero;

				if ( null != band0 )
				{
					ColumnsCollection columns = band0.Columns;
					string displayMemberResolved = this.ultraCombo.DisplayMemberResolved;
					string valueMemberResolved = this.ultraCombo.ValueMemberResolved;

					// Get the UltraGridColumn that represents the display and value member.
					// 
					UltraGridColumn displayColumn = columns.Exists( displayMemberResolved ) ? columns[ displayMemberResolved ] : null;
					UltraGridColumn valueColumn = columns.Exists( valueMemberResolved ) ? columns[ valueMemberResolved ] : null;

					if ( null != displayColumn && null != valueMemberResolved )
					{
						string listSeparator = this.ListSeparatorResolved.Trim( );

						// Split the specified text into individual item texts.
						// 
						string[] splitText = value.Split( listSeparator.ToCharArray( ), StringSplitOptions.RemoveEmptyEntries );

						// Put all the items into a dictionary for quick lookup 
						// and removal as we encounter rows with matching text.
						// 
						Dictionary<string, object> splitTextHash = new Dictionary<string, object>( StringComparer.InvariantCultureIgnoreCase );
						foreach ( string item in splitText )
						{
							string trimmedItem = item.Trim( );
							if ( !splitTextHash.ContainsKey( trimmedItem ) )
								splitTextHash.Add( trimmedItem, null );
						}

						// Go through the rows and look for matching items. If found then
						// add the value to the collection of the new values.
						// 
						RowsCollection rows = this.ultraCombo.Rows;
						int totalItemsCount = splitText.Length;
						int numItemsFound = 0;
						List<object> valuesArrayList = new List<object>( totalItemsCount );

						foreach ( UltraGridRow row in rows )
						{
							string rowText = row.GetCellText( displayColumn );
							if ( splitTextHash.ContainsKey( rowText ) )
							{
								numItemsFound++;
								splitTextHash.Remove( rowText );

								object itemValue = row.GetCellValue( valueColumn ); 
								valuesArrayList.Add( itemValue );
							}

							if ( numItemsFound == totalItemsCount )
								break;
						}

						ICheckedItemList itemList = (ICheckedItemList)this.ultraCombo;
						itemList.Value = valuesArrayList;
					}
				}
			}
		}

		#endregion // SetControlTextHelper

		#region SetCheckState

		internal bool SetCheckState( UltraGridRow row, CheckState checkState,
			bool checkExistingValue, bool fireDataChanged )
		{
			UltraGridColumn checkStateColumn = ! string.IsNullOrEmpty( this.checkStateMember ) ? 
				this.ultraCombo.CheckStateColumn : null;

			return this.SetCheckState( row, checkStateColumn, checkState, checkExistingValue, fireDataChanged );
		}

		internal bool SetCheckState( UltraGridRow row, UltraGridColumn checkStateColumn, CheckState checkState, 
			bool checkExistingValue, bool fireDataChanged )
		{
			if ( null == row || null == checkStateColumn )
				return false;

			bool retVal = false;

			if ( ! checkStateColumn.IsBound )
				retVal = this.SetCheckState_Unbound( row, checkStateColumn, checkState, checkExistingValue, fireDataChanged );
			else
			{
				if ( checkExistingValue )
				{
					object cellValue = row.GetCellValue( checkStateColumn );
					CheckState oldCheckState = ToCheckState( checkStateColumn, cellValue );
					if ( checkState == oldCheckState )
						return true;
				}

				object newCellValue = FromCheckState( checkStateColumn, checkState );

				retVal = row.SetCellValue( checkStateColumn, newCellValue, true, false, fireDataChanged );
			}
			


			if ( retVal )
			{
				// If the dropdown is up, then dirty all the cells in that column etc... at that row.
				//
				if ( this.ultraCombo.IsDroppedDown )
					row.InvalidateCellAllRegions( checkStateColumn, true, true );
			}

			// Post the message by dirtying the child elements of the combo element.
			// 
			UIElement comboElement = this.ultraCombo.UIElement;
			if ( null != comboElement )
				comboElement.DirtyChildElements( true );

			// Update the checked header checkbox when the check state changes through
			// the combo drop down.
			//
			checkStateColumn.UpdateHeaderCheckBox( row.ParentCollection );

			return retVal;
		}

		private bool SetCheckState_Unbound( UltraGridRow row, UltraGridColumn checkStateColumn, CheckState checkState, 
			bool checkExistingValue, bool fireDataChanged )
		{
			if ( null == row || null == checkStateColumn )
				return false;

			UltraGridCell cell = row.Cells[ checkStateColumn ];
			
			if ( checkExistingValue )
			{
				object cellValue = cell.Value;
				CheckState oldCheckState = ToCheckState( checkStateColumn, cellValue );
				if ( checkState == oldCheckState )
					return true;
			}

			return cell.SetValueInternal( checkState, true, false, false, fireDataChanged );
		}

		#endregion // SetCheckState

		#region RaiseTextChangedEvent

		internal void RaiseTextChangedEvent( )
		{
			string listSeparator = this.ListSeparatorResolved;
			ICheckedItemList itemList = this.ultraCombo;
			string newText = itemList.GetText( this.ultraCombo.Value as IList, listSeparator );

			if ( ! String.Equals( newText, this.controlText ) )
			{
				this.controlText = newText;
				this.ultraCombo.RaiseTextChangedEvent( );
			}
		}

		#endregion // RaiseTextChangedEvent

		#region ToCheckState

		internal static CheckState ToCheckState( UltraGridColumn checkStateColumn, object cellValue )
		{
			if ( null == checkStateColumn )
				return CheckState.Indeterminate;

			Type type = checkStateColumn.DataType;

			if ( typeof( string ) == type && cellValue is string )
			{
				string strValue = cellValue as string;
				if ( null != strValue && strValue.Length > 0 )
				{
					string checkedString = true.ToString( checkStateColumn.FormatInfo );
					string uncheckedString = false.ToString( checkStateColumn.FormatInfo );
					
					if ( string.Equals( strValue, checkedString, StringComparison.InvariantCultureIgnoreCase )
						|| string.Equals( strValue, uncheckedString, StringComparison.InvariantCultureIgnoreCase ) )
					{
						return string.Equals( strValue, checkedString, StringComparison.InvariantCultureIgnoreCase ) ? CheckState.Checked : CheckState.Unchecked;
					}

					string strChecked		= CheckState.Checked.ToString( );
					string strUnchecked		= CheckState.Unchecked.ToString( );
					string strIndetermined	= CheckState.Indeterminate.ToString( );

					bool isChecked		= string.Equals( strValue, strChecked, StringComparison.InvariantCultureIgnoreCase );
					bool isUnchecked	= string.Equals( strValue, strUnchecked, StringComparison.InvariantCultureIgnoreCase );
					bool isIndeterminate= string.Equals( strValue, strIndetermined, StringComparison.InvariantCultureIgnoreCase );					

					if ( isChecked || isUnchecked || isIndeterminate )
						return ( isChecked ) ? CheckState.Checked : ( isUnchecked ? CheckState.Unchecked : CheckState.Indeterminate );
				}
				else
					return CheckState.Indeterminate;
			}

			object convertedVal = checkStateColumn.ConvertValueToDataType( cellValue );
			return ( IsNull( convertedVal ) 
				? CheckState.Indeterminate 
				: ( convertedVal is CheckState 
				? (CheckState)convertedVal 
				: ( convertedVal is bool && (bool)convertedVal ? CheckState.Checked : CheckState.Unchecked ) ) );
		}

		#endregion // ToCheckState

		#region FromCheckState

		internal static object FromCheckState( UltraGridColumn checkStateColumn, CheckState checkState )
		{
			if ( null == checkStateColumn )
				return CheckState.Indeterminate;

			Type type = checkStateColumn.DataType;
			
			if ( typeof( CheckState ) == type )
				return checkState;

			if ( typeof( string ) == type )
			{
				string checkedString = true.ToString( checkStateColumn.FormatInfo );
				string uncheckedString = false.ToString( checkStateColumn.FormatInfo );
				switch ( checkState )
				{
					case CheckState.Checked:
						return checkedString;
					case CheckState.Unchecked:
						return uncheckedString;
				}

				return null;
			}

			return checkStateColumn.ConvertValueToDataType( checkState );
		}

		#endregion // FromCheckState

		#region IsNull

		internal static bool IsNull( object value )
		{
			return null == value || value == DBNull.Value;
		}

		#endregion // IsNull

		#region VerifyCheckStateColumn

		internal void VerifyCheckStateColumn( PropertyIds? propId, string valueMemberResolved )
		{
			this.VerifyCheckStateColumn( propId, valueMemberResolved, this.checkStateMember );
		}

		internal void VerifyCheckStateColumn( PropertyIds? propId, string valueMemberResolved, string checkStateMember )
		{
			// Don't bother checking until are done initializing the combo. Otherwise the call to CheckStateColumn
			// may cause preinitializing the row collection of the combo which should really only be initialized
			// when the drop down is dropped down.
			//
			if ( propId.HasValue && this.ultraCombo.Initializing )
				return;
            
			if ( null != valueMemberResolved && valueMemberResolved.Length > 0 
				&& null != checkStateMember && checkStateMember.Length > 0 )
			{
				if ( string.Equals( valueMemberResolved, checkStateMember, StringComparison.InvariantCultureIgnoreCase ) )
				{
					// Generate a message depending on which property is being changed.
					//
					string error;
					if ( propId.HasValue && propId.Value == PropertyIds.CheckStateMember )
						error = SR.GetString( "CheckedListSettings_E_CheckStateMemberCannotEqualValueMember", valueMemberResolved );
					else if ( ! propId.HasValue || propId.Value != PropertyIds.ValueMember )
						error = SR.GetString( "UltraCombo_E_ValueMemberAndCheckStateMemberAreSame", valueMemberResolved );
					else
						error = SR.GetString( "UltraCombo_E_ValueMemberCannotEqualCheckStateMember", valueMemberResolved );

					throw new Exception( error );
				}
			}
		}

		private void OnInitializeRowsCollection( object sender, InitializeRowsCollectionEventArgs e )
		{
			UltraCombo combo = sender as UltraCombo;

			if ( combo == this.ultraCombo )
			{
				RowsCollection rows = e.Rows;
				if ( null != rows )
				{
					DataChangedHandler dataChangedHandler = new DataChangedHandler( this.OnRowsCollectionDataChanged );
					rows.DataChanged -= dataChangedHandler;
					rows.DataChanged += dataChangedHandler;
					rows.SubObjectDisposed -= new SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );
					rows.SubObjectDisposed += new SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );
				}
			}
		}

		private void OnRowsCollectionDisposed( SubObjectBase notifier )
		{
			RowsCollection rows = notifier as RowsCollection;
			if ( null != rows )
			{
				rows.DataChanged -= new DataChangedHandler( this.OnRowsCollectionDataChanged );
				rows.SubObjectDisposed -= new SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );
				this.ultraCombo.DirtyCheckedRowsCollection( true );
			}
		}

		#endregion // VerifyCheckStateColumn

		#region DataChangedEventArgs Class

		internal class DataChangedEventArgs : EventArgs
		{
			UltraGridRow				row				= null;
			ListChangedEventArgs	listChangedArgs	= null;
			string					columnKey		= String.Empty;

			internal DataChangedEventArgs( UltraGridRow row, string columnKey, ListChangedEventArgs listChangedArgs ) : base( )
			{
				this.row		= row;
				this.columnKey	= columnKey;
				this.listChangedArgs = listChangedArgs;
			}

			internal UltraGridRow Row
			{
				get{ return this.row; }
			}

			internal string ColumnKey
			{
				get{ return this.columnKey; }
			}

			internal ListChangedEventArgs ListChangedArgs
			{
				get{ return this.listChangedArgs; }
			}
		}

		#endregion // DataChangedEventArgs Class

		#region DataChangedHandler delegate

		internal delegate void DataChangedHandler( object sender, DataChangedEventArgs e );

		#endregion // DataChangedHandler delegate

		#region ISerializable Members

		// ISerializable constructor.
		//
		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CheckedListSettings(SerializationInfo info, StreamingContext context) : base( info, context )
		{
			// Retrieve all the values from the SerializationInfo
			//
			IEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				SerializationEntry e = (SerializationEntry) enumerator.Current;
				switch ( e.Name )
				{
					case "CheckStateMember":
						this.checkStateMember = (string)Utils.DeserializeProperty( e, typeof( string ), this.checkStateMember );
						break;
				}
			}
		}

		/// <summary>
		/// Implements get object data.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if ( this.ShouldSerializeCheckStateMember( ) )
				Utils.SerializeProperty( info, "CheckStateMember", this.checkStateMember );

			// Call the base class GetObjectData method
			base.GetObjectData( info, context );
		}

		#endregion
	}

	#endregion // CheckedListSettings Class
}
#endregion // UltraWinGrid namespace
