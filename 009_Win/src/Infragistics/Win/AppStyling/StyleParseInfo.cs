/*
 * Carries the load option, the owning library or style set, and the names of the item being parsed
 * through the parsing code, and turns attribute strings into typed values. Under
 * StyleLoadOption.None a bad string yields null; under the other options the parse error is
 * rethrown. Values equal to a given default become null, meaning unset. Most non-null results then
 * go through StoreValue, which hands them to the nearest library and returns the instance it
 * keeps. Callers set the name properties before parsing the element they describe, as
 * ResourceInfo.Create does for ResourceName.
 */
using System;
using Infragistics.Shared;
using System.Globalization;
using System.Drawing;

namespace Infragistics.Win.AppStyling
{
	#region StyleParseInfo Class

	/// <summary>
	/// A simple helper class used to pass around information to object's that are being parsed...
	/// </summary>
	internal class StyleParseInfo
	{
		private StyleLoadOption			loadOption;
		private StyleSetInfo			styleSet;
		private string					styleRoleName;
		private string					componentName;
		private RoleState				roleState;
		private string					resourceName;
		private string					sharedObjectName;
		private StyleLibraryInfo		library;
		private Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories categories;

		internal StyleParseInfo( StyleLoadOption loadOption, StyleLibraryInfo library )
			: this( loadOption, library, Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories.All ) { }


		internal StyleParseInfo( StyleLoadOption loadOption, StyleLibraryInfo library, Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories categories )
		{
			this.loadOption = loadOption;
			this.library = library;
			this.categories = categories;
		}

		internal StyleLoadOption LoadOption
		{
			get { return this.loadOption; }
		}

		/// <summary>
		/// Only None suppresses errors, so ValidateAndDiscard and ValidateAndStore both surface bad
		/// input to the caller.
		/// </summary>
		internal bool CanThrowExceptions
		{
			get { return this.loadOption != StyleLoadOption.None;  }
		}

		internal StyleLibraryInfo Library
		{
			// Falls back to the style set's owner when no library was passed in, and returns null
			// when neither is set.
			get 
			{ 
				if(  this.library == null )
				{
					if( this.styleSet == null )
						return null;
					else
						return this.styleSet.Owner;
				}
				return this.library;
			}
		}

		internal StyleSetInfo StyleSet
		{
			get { return this.styleSet; }
			set { this.styleSet = value; }
		}

		internal string StyleRoleName
		{
			get { return this.styleRoleName; }
			set { this.styleRoleName = value; }
		}

		internal string ComponentName
		{
			get { return this.componentName; }
			set { this.componentName = value; }
		}

		internal RoleState RoleState
		{
			get	{ return this.roleState; }
			set	{ this.roleState = value; }
		}

		internal string ResourceName
		{
			get { return this.resourceName; }
			set { this.resourceName = value; }
		}

		internal string SharedObjectName
		{
			get	{ return this.sharedObjectName; }
			set { this.sharedObjectName = value; }
		}

		internal Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories Categories
		{
			get { return this.categories; }
		}

		#region Parsing Methods

		internal object ParseColor( string colorString )
		{
			object result = null;
			try
			{
				// Checked for the most common cases first, thens stored the value
				// to the library to conserve space...
				//
				result = StyleUtilities.ParseColor( colorString );
			}
			catch
			{
				if( this.CanThrowExceptions )
					throw;
			}

			return this.StoreValue( result );
		}


		internal object ParseCursor( string value )
		{
			object result = null;
			try
			{
				result = StyleUtilities.ParseCursor( value );
			}
			catch
			{
				if( this.CanThrowExceptions )
					throw;
			}
			// Cursors are returned directly and never passed to StoreValue, so each parse keeps
			// its own object.
			return result;
		}

		internal object ParseDateTime( string value )
		{
			object result = null;
			try
			{
				// Accepts only the sortable "s" pattern in the shared culture, and
				// AdjustToUniversal makes the result UTC, which StyleLibraryMetadata keeps as its
				// last modified value.
				result = DateTime.ParseExact( value, "s", StyleUtilities.CultureInfo, DateTimeStyles.AdjustToUniversal );
			}
			catch
			{
				if( this.CanThrowExceptions )
					throw;
			}
			return this.StoreValue( result );
		}


		internal DefaultableBoolean ParseDefaultableBool( string value )
		{
			// Passing Default as the default value means a "Default" string comes back null and
			// maps to Default here; so does an unparsable string under None.
			object result = this.ParseEnum( DefaultableBoolean.Default, value );
			if( result is DefaultableBoolean )
				return (DefaultableBoolean)result;
			else
				return DefaultableBoolean.Default;
		}


		internal object ParseEnum( Type enumType, string value )
		{
			object result;
			try
			{
				result = StyleUtilities.ParseEnum( enumType, value );
			}
			catch( ArgumentException  )
			{
				// Only ArgumentException is handled here, so any other exception from
				// StyleUtilities.ParseEnum propagates whatever the load option.
				if( !this.CanThrowExceptions )
					result = null;
				else
					throw new ArgumentException( SR.GetString( "InvalidEnumStringValue", value, enumType.FullName ) );
			}
			return result;
		}


		internal object ParseEnum( Enum defaultValue, string value )
		{
			object result = this.ParseEnum( defaultValue.GetType(), value );

			// A value equal to the default becomes null, so an explicit default and a missing
			// attribute are stored the same way.
			if( result != null && object.Equals( defaultValue, result ) )
				result = null;
			// Checked for the most common cases first, thens stored the value
			// to the library to conserve space...
			//
			return this.StoreValue( result );
		}

        internal object ParseFloat(string value, float defaultValue)
        {
            object result = null;
            try
            {
                float f = StyleUtilities.ParseFloat(value);

                // For example, with a default of 1, the string "1" parses to 1f and is returned as
                // null, meaning unset.
                result = f == defaultValue ? (object)null : f;
            }
            catch
            {
                if (this.CanThrowExceptions)
                    throw;
            }

            return this.StoreValue(result);
        }




		internal object ParseImage( string value )
		{
			object result = null;
			try
			{
                // A string that deserializes to something other than an Image gives null without
                // raising an error.
                Image image = StyleUtilities.ParseSerializedObject(value) as Image;

                if (image != null)
                    result = image;
			}
			catch
			{
				if( this.CanThrowExceptions )
					throw;
			}

			// Unelike colors we want to store this locally...
			//
			return result;
		}

		internal object ParseShort( string value, short defaultValue )
		{
			object result;
			try
			{
				short sh = StyleUtilities.ParseShort( value );
				// Same rule as ParseFloat: a value matching defaultValue is reported as unset.
				result = sh == defaultValue ? null : (object)sh;
			}
			catch
			{
				if( this.CanThrowExceptions )
					throw;

				result = null;
			}

			// Checked for the most common cases first, thens stored the value
			// to the library to conserve space...
			//
			return this.StoreValue( result );
		}


		internal object ParseStyleProperty( StyleProperty property, string value )
		{
			// The property's default value must be an Enum; otherwise this cast throws outside any
			// try block, even under None.
			object defaultValue = StyleUtilities.GetDefaultValue( property );
			return this.ParseEnum( (Enum)defaultValue, value );
		}

		internal object ParseStretchMargins( string marginsString )
		{
			object result;
			try
			{
				// Checked for the most common cases first, thens stored the value
				// to the library to conserve space...
				//
				result = StyleUtilities.ParseStretchMargins( marginsString );
			}
			catch
			{
				if( this.CanThrowExceptions )
					throw;

				result = null;
			}

			return this.StoreValue( result );
		}
		#endregion // Parsing Methods

		#region StoreValue

		/// <summary>
		/// Stores the value to the nearest StyleLibraryInfo. Returns the object stored
		/// as referenced by the library. A return value of null indicates unset.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		internal object StoreValue( object value )
		{
			// Null passes straight through as unset. Otherwise the library is found the same way
			// as in the Library property, and the library's returned object replaces the value.
			// When no library can be found, the value is returned unchanged.
			if( value != null )
			{
				StyleLibraryInfo library = this.library;
			
				if( library == null )
					library = this.styleSet != null ? this.styleSet.Owner : null;

				if( library != null )
					value = library.StoreValue( value );
			}
			return value;
		}
		#endregion //StoreValue
	}
	#endregion // StyleParseInfo Class
}
