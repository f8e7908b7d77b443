using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace Infragistics.Shared
{
	/// <summary>
	/// Implements a UITypeEditor for Enum types with the FlagsAttribuite.
	/// </summary>
	[PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]
	[PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
	public class FlagsEnumUITypeEditor : UITypeEditor
	{
		#region Private Variables

		IWindowsFormsEditorService edSvc;
		private bool isFlaggedEnum = true;

		#endregion Private Variables

		#region EnumValue Class

		private class EnumValue
		{
			private object value;

			internal EnumValue(	 object value )
			{
				this.value = value;
			}

			public object Value
			{
				get
				{
					return this.value;
				}
			}

			public override string ToString()
			{
				return this.value.ToString();
			}
		}

		#endregion EnumValue Class

		#region Base Class Overrides

		/// <summary>
		/// Returns the editor style used by the EditValue method.
		/// </summary>
		/// <remarks>EditValue formats. If this method is not overridden, EditValue will use the DropDown format.</remarks>
		/// <param name="context">Contextual information, such as a component's site.</param>
		/// <returns>UITypeEditorEditStyle.DropDown</returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context ) 
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Will be called when the user clicks the button on a property grid item.
		/// </summary>
		/// <param name="context">Contextual information, such as a component's site.</param>
		/// <param name="provider"></param>
		/// <param name="value">The current value of the property.</param>
		/// <returns>The new property value.</returns>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if( context != null && context.Instance != null && provider != null )
			{
				// get the edit service, which will be 
				// responsible for showing our drop-down.
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if( this.edSvc != null )
				{
					// create the combo based on that value
					CheckedListBox list = this.CreateListBox( value, context );

					if ( list == null )
						return value;

					// show only as wide as we need
					if( list.PreferredHeight < list.Height )
						list.Height = list.PreferredHeight;

					// show our control in a drop-down.
					this.edSvc.DropDownControl( list );

					long editedValue = GetBitValue( list, true );

					this.DisposeListBox( list );

					// get the enum type so we can cast it appropriately
					Type enumType = GetEnumType( value, context );


					// value was orignally null, so if we didn't
					// select anything, we don't have to do anything
					if ( null == value && 0 != editedValue )
						return Enum.ToObject( enumType, editedValue );

					// ensure that the edited value is different from the
					// original because we don't want to create new instances
					// of the value if we're not doing anything with them
					if ( null != value && Convert.ToInt64( value ) != editedValue )
						return Enum.ToObject( enumType, editedValue );
				}
			}


			return value;
		}

		#endregion // Base Class Overrides

		#region Methods

		#region Private Methods

		private void DisposeListBox( CheckedListBox list )
		{
			if ( null == list )
				return;

			list.ItemCheck -= new ItemCheckEventHandler( OnItemChecked );
			list.Dispose();
		}

		private static Type GetEnumType( object value, ITypeDescriptorContext context )
		{
			Type contextPropType = context == null || context.PropertyDescriptor == null ? null : context.PropertyDescriptor.PropertyType;

			if ( contextPropType == null && value == null )
				return null;

			Type propType = contextPropType == null ? value.GetType() : contextPropType;

			if ( propType == null || !propType.IsEnum )
				return null;

			return propType;

		}

		private CheckedListBox CreateListBox( object value,	ITypeDescriptorContext context )
		{
			Type enumType = GetEnumType( value, context );

			// Abstracts control may have a property that is an enum with its underlying type being ulong (8 bytes).
			// Since it will not be possible to create a bit mask (ulong combination) that we can then use on a list box 
			// we will not makde and editor available to that property.
			//
			if ( Enum.GetUnderlyingType( enumType ) == typeof( ulong ) )
				return null;

			// get a Long with the given value selected (if any)
			long bits = ( value == null ) ? 0 : Convert.ToInt64( value );
			this.isFlaggedEnum = IsFlaggedEnum( enumType );

			CheckedListBox list = new CheckedListBox();

			// add the items 
			foreach ( object item in Enum.GetValues( enumType ) )
			{
				list.Items.Add( new EnumValue( item ) );
			}

			// update checked state
			this.UpdateCheckItemState( list, bits );

			list.CheckOnClick = true;
			list.Height = 160;

			// create
			list.ItemCheck += new ItemCheckEventHandler( OnItemChecked );

			return list;
		}

		private static bool IsFlaggedEnum( Type enumType )
		{
			object[] mis = enumType.GetCustomAttributes( typeof( FlagsAttribute ), true );

			if ( null == mis || 0 == mis.Length )
				return false;

			FlagsAttribute fa = mis[0] as FlagsAttribute;

			if ( null == fa )
				return false;

			return true;
		}

		private void OnItemChecked( object sender, ItemCheckEventArgs e )
		{
			CheckedListBox list = sender as CheckedListBox;

			// temporarily unhook event handler since we'll be forcing
			// some checked and unchecked states programmatically
			list.ItemCheck -= new ItemCheckEventHandler( OnItemChecked );

			// get the newly changed item
			EnumValue item = list.Items[ e.Index ] as EnumValue;

			// get its bit value
			long checkedBits = Convert.ToInt64( item.Value );

			// update ui
			this.UpdateCheckBoxes( item.Value.GetType(), list, checkedBits, e.NewValue == CheckState.Checked );

			// still unhooked.
			// now we need to set the new state
			e.NewValue = ( ( checkedBits & GetBitValue( list, true ) ) == checkedBits ) ?  CheckState.Checked : CheckState.Unchecked;

			// rehook since we're done
			list.ItemCheck += new ItemCheckEventHandler( OnItemChecked );
		}

		/// <summary>
		/// Updates the checkboxes in the editor based on if a bit has been set.
		/// </summary>
		/// <param name="enumType">Type of the enum.</param>
		/// <param name="list">The list.</param>
		/// <param name="bitsToCheck">The bits to check.</param>
		/// <param name="add">if set to <c>true</c> [add].</param>
		protected virtual void UpdateCheckBoxes( Type enumType, CheckedListBox list, long bitsToCheck, bool add )
		{
			for ( int i = 0; i < list.Items.Count; i++ )
			{
				EnumValue item = list.Items[ i ] as EnumValue;
				long itemBitValue = Convert.ToInt64( item.Value );

				// deal with the fact that bits of 0
				// are special cases, where we can't use
				// bitwise comparison to determine if a bit
				// has been selected
				if ( bitsToCheck == 0 )
				{
					list.SetItemChecked( i, add && itemBitValue == 0 );
				}
				else
				{ 
					// If the enum type is not a flagged enum then cycle through each item and get their values to determine if the 
					// selected int value matches an item value.
					if ( !this.isFlaggedEnum )
					{
						list.SetItemChecked( i, itemBitValue == bitsToCheck );
					}
					else
					{
						// this is a [Flags] enum, so we can do our bitwise
						// check to see if the bit we're checking is, in fact,
						// on in the value
						if ( itemBitValue != 0 && ( itemBitValue & bitsToCheck ) == itemBitValue )
							list.SetItemChecked( i, add );
						else if ( !add && ( itemBitValue & bitsToCheck ) != 0 )
							list.SetItemChecked( i, false );
					}
				}
			}

			// update flags for all bits
			this.UpdateCheckItemState( list, GetBitValue( list, true ) );
		}

		private static long GetBitValue( CheckedListBox list, bool checkedOnly )
		{
			long val = 0;

			// find the union of values
			foreach ( EnumValue item in checkedOnly ? (System.Collections.IList)list.CheckedItems : list.Items )
			{
				val |= Convert.ToInt64( item.Value );
			}

			return val;
		}

		private void UpdateCheckItemState( CheckedListBox list, long bitValue )
		{
			for ( int i = 0; i < list.Items.Count; i++ )
			{
				EnumValue item = list.Items[ i ] as EnumValue;
				long itemBitValue = Convert.ToInt64( item.Value );

				if ( itemBitValue == 0 )
					list.SetItemChecked( i, bitValue == 0 );

				// If the enum type is not a flagged enum then cycle through each item and get their values to determine if the 
				// selected int value matches an item value.
				else if ( !this.isFlaggedEnum )
				{
					list.SetItemChecked( i, bitValue == itemBitValue );
				}
				else
				{
					list.SetItemChecked( i, ( bitValue != 0 && ( itemBitValue & bitValue ) == itemBitValue ) );
				}
			}
		}

		#endregion Private Methods

		#endregion Methods    
	}
}
