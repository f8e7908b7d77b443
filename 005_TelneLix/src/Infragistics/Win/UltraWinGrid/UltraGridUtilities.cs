/*
 * DimOrigin is a doubly linked node carrying an integer delta. StringWrapper keeps a string and
 * parses it into a NumberList on demand, caching one result per StringWrapperType slot. The same
 * wrapped string is parsed for every type, so the slots differ only in when they were filled.
 */
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;

namespace Infragistics.Win.UltraWinGrid
{
	internal class DimOrigin
	{
		#region Member Variables

		internal int		delta;
		internal DimOrigin	next;
		internal DimOrigin	prev;

		#endregion Member Variables
	}

	#region StringWrapper class

	internal class StringWrapper
	{
		public enum StringWrapperType
		{
			NotSpecified = 0,
			Size,
			Location
		};

		public StringWrapper( string wrappedString  )
		{
			this.wrappedString = wrappedString;

			this.parsedNumericVals[ (int)StringWrapperType.NotSpecified ] = null;
			this.parsedNumericVals[ (int)StringWrapperType.Location ]     = null;
			this.parsedNumericVals[ (int)StringWrapperType.Size		]     = null;
		}

		public string WrappedString
		{
			get { return this.wrappedString; }
		}

		public NumberList GetNumericList ()
		{ 
			return this.GetNumericList ( StringWrapperType.NotSpecified );
		}

		public NumberList GetNumericList ( StringWrapperType type )
		{ 
			// A null slot means either never parsed or a failed earlier parse, so a string that
			// fails to parse is re-parsed on every call and the method keeps returning null.
			if ( null == this.parsedNumericVals[ (int)type ] )
			{
				string errorString;

				this.parsedNumericVals[(int) type] = new NumberList( this.wrappedString  );

				if ( false == this.parsedNumericVals[ (int)type ].Parse ( out errorString ) )
					this.parsedNumericVals[ (int)type ] = null;
			}

			return this.parsedNumericVals[ (int)type ];
		}

		#region Member Variables

		/// <summary>
		/// One cache slot per enum value, indexed by its int value: NotSpecified 0, Size 1,
		/// Location 2.
		/// </summary>
		private NumberList[]	parsedNumericVals = new NumberList[ 3 ];

		private string			wrappedString	 = null;

		#endregion
	}
	#endregion StringWrapper class
}
