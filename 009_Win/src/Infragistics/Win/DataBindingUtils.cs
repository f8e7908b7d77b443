#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win
{
	#region DataBindingUtils

	/// <summary>
	/// Helpers for binding the controls to data sources: the currency manager of a source, the properties of its 
	/// items and the types whose values are shown directly (lists of strings, numbers, dates, ...).
	/// </summary>
	public static class DataBindingUtils
	{
		/// <summary>
		/// Creates the descriptor of the "value" of the items of a list whose items are values of a known type.
		/// </summary>
		/// <param name="type">The type of the items.</param>
		/// <param name="name">The name of the descriptor.</param>
		public delegate PropertyDescriptor ValuePropertyDescriptorCreator( Type type, string name );

		#region GetCurrencyManager

		/// <summary>
		/// Returns the currency manager of the data source and data member in the binding context, or null if it 
		/// has none (the data member is not part of the source, or the source is not a list).
		/// </summary>
		public static CurrencyManager GetCurrencyManager( BindingContext bindingContext, object dataSource, string dataMember )
		{
			if ( null == bindingContext || null == dataSource )
				return null;

			try
			{
				return bindingContext[ dataSource, null == dataMember ? string.Empty : dataMember ] as CurrencyManager;
			}
			catch ( ArgumentException )
			{
				return null;
			}
		}

		#endregion // GetCurrencyManager

		#region GetItemProperties

		/// <summary>
		/// Returns the properties of the items of the binding manager. A list of values of a known type (see 
		/// <see cref="IsKnownType"/>) has a single property, named "Value", created by the creator.
		/// </summary>
		public static PropertyDescriptorCollection GetItemProperties( BindingManagerBase bindingManager, ValuePropertyDescriptorCreator creator )
		{
			if ( null == bindingManager )
				return new PropertyDescriptorCollection( new PropertyDescriptor[0] );

			CurrencyManager currencyManager = bindingManager as CurrencyManager;
			IList list = null != currencyManager ? currencyManager.List : null;
			Type itemType = null != list ? DataBindingUtils.GetListItemType( list ) : null;

			if ( null != itemType && null != creator && DataBindingUtils.IsKnownType( itemType ) )
				return new PropertyDescriptorCollection( new PropertyDescriptor[] { creator( itemType, "Value" ) } );

			return bindingManager.GetItemProperties( );
		}

		// The type of the items of a list: the element type of an array, the type argument of a generic list,
		// or the type of its first item.
		private static Type GetListItemType( IList list )
		{
			Type listType = list.GetType( );

			if ( listType.IsArray )
				return listType.GetElementType( );

			Type itemType;
			if ( DataBindingUtils.ImplementsGenericIEnumerable( listType, out itemType ) )
				return itemType;

			if ( list.Count > 0 && null != list[0] )
				return list[0].GetType( );

			return null;
		}

		#endregion // GetItemProperties

		#region ImplementsGenericIEnumerable

		/// <summary>
		/// Returns true if the type implements IEnumerable&lt;T&gt; (strings excepted).
		/// </summary>
		public static bool ImplementsGenericIEnumerable( Type type )
		{
			Type itemType;
			return DataBindingUtils.ImplementsGenericIEnumerable( type, out itemType );
		}

		/// <summary>
		/// Returns true if the type implements IEnumerable&lt;T&gt; (strings excepted) and gives T.
		/// </summary>
		public static bool ImplementsGenericIEnumerable( Type type, out Type itemType )
		{
			itemType = null;

			if ( null == type || typeof( string ) == type )
				return false;

			if ( type.IsInterface && type.IsGenericType && typeof( IEnumerable<> ) == type.GetGenericTypeDefinition( ) )
			{
				itemType = type.GetGenericArguments( )[0];
				return true;
			}

			foreach ( Type implemented in type.GetInterfaces( ) )
			{
				if ( implemented.IsGenericType && typeof( IEnumerable<> ) == implemented.GetGenericTypeDefinition( ) )
				{
					itemType = implemented.GetGenericArguments( )[0];
					return true;
				}
			}

			return false;
		}

		#endregion // ImplementsGenericIEnumerable

		#region IsKnownType

		/// <summary>
		/// Returns true for the types whose values are shown as they are rather than by their properties: 
		/// primitives, strings, decimals, dates, time spans, guids, enums, byte arrays and their nullables.
		/// </summary>
		public static bool IsKnownType( Type type )
		{
			if ( null == type )
				return false;

			Type underlyingType = Nullable.GetUnderlyingType( type );
			if ( null != underlyingType )
				type = underlyingType;

			return type.IsPrimitive || type.IsEnum
				|| typeof( string ) == type || typeof( decimal ) == type
				|| typeof( DateTime ) == type || typeof( TimeSpan ) == type
				|| typeof( Guid ) == type || typeof( byte[] ) == type;
		}

		#endregion // IsKnownType

		#region GetSampleDataForType

		/// <summary>
		/// Returns a sample value of the type (shown for example in the rows of a control at design time), or null.
		/// </summary>
		public static object GetSampleDataForType( Type type )
		{
			if ( null == type )
				return null;

			Type underlyingType = Nullable.GetUnderlyingType( type );
			if ( null != underlyingType )
				type = underlyingType;

			if ( typeof( string ) == type )
				return "Text";

			if ( typeof( bool ) == type )
				return true;

			if ( typeof( char ) == type )
				return 'A';

			if ( typeof( DateTime ) == type )
				return DateTime.Today;

			if ( typeof( TimeSpan ) == type )
				return TimeSpan.Zero;

			if ( type.IsEnum )
			{
				Array values = Enum.GetValues( type );
				return values.Length > 0 ? values.GetValue( 0 ) : null;
			}

			if ( Utilities.IsNumericType( type ) )
				return Convert.ChangeType( 1, type, System.Globalization.CultureInfo.InvariantCulture );

			if ( type.IsValueType )
				return Activator.CreateInstance( type );

			return null;
		}

		#endregion // GetSampleDataForType

		#region StripMember

		/// <summary>
		/// Returns the last part of a data member path ("Orders.Amount" gives "Amount").
		/// </summary>
		public static string StripMember( string member )
		{
			if ( null == member )
				return null;

			int index = member.LastIndexOf( '.' );

			return index >= 0 ? member.Substring( index + 1 ) : member;
		}

		#endregion // StripMember
	}

	#endregion // DataBindingUtils

	#region ValuePropertyDescriptorBase

	/// <summary>
	/// The descriptor of the "Value" of the items of a list whose items are values of a known type: the value of an
	/// item is the item itself.
	/// </summary>
	public abstract class ValuePropertyDescriptorBase : PropertyDescriptor
	{
		private Type type;

		/// <summary>
		/// Creates the descriptor of values of the type.
		/// </summary>
		protected ValuePropertyDescriptorBase( Type type, string name )
			: base( name, null )
		{
			this.type = type;
		}

		/// <summary>Returns the type of the items.</summary>
		public override Type ComponentType { get { return this.type; } }

		/// <summary>Returns the type of the items.</summary>
		public override Type PropertyType { get { return this.type; } }

		/// <summary>Returns the item itself.</summary>
		public override object GetValue( object component )
		{
			return component;
		}

		/// <summary>Values can not be reset.</summary>
		public override bool CanResetValue( object component )
		{
			return false;
		}

		/// <summary>Values can not be reset (CanResetValue returns false).</summary>
		public override void ResetValue( object component )
		{
			throw new NotSupportedException( );
		}

		/// <summary>Values are not serialized.</summary>
		public override bool ShouldSerializeValue( object component )
		{
			return false;
		}
	}

	#endregion // ValuePropertyDescriptorBase
}
