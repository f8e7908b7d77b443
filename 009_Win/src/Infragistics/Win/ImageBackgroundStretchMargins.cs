using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Globalization;
using System;

namespace Infragistics.Win
{
	/// <summary>
	/// A type used to specify the margins of the image specified for the background.
	/// </summary>



	[Editor( "Infragistics.Win.ImageBackgroundStretchMarginsTypeEditor, " + AssemblyRef.Design, typeof( System.Drawing.Design.UITypeEditor ) )]
	[ TypeConverter( typeof( ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter ) ) ]
	[ Serializable( ) ]
	public class ImageBackgroundStretchMargins : ISerializable
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ImageBackgroundStretchMargins"/> instance.
		/// </summary>
		/// <param name="left">Left margin.</param>
		/// <param name="top">Top margin.</param>
		/// <param name="right">Right margin.</param>
		/// <param name="bottom">Bottom margin.</param>
		public ImageBackgroundStretchMargins( int left, int top, int right, int bottom )
		{
			if ( left < 0 )
				throw new ArgumentOutOfRangeException( "left", left.ToString( ) );
			if ( top < 0 )
				throw new ArgumentOutOfRangeException( "top", top.ToString( ) );
			if ( right < 0 )
				throw new ArgumentOutOfRangeException( "right", right.ToString( ) );
			if ( bottom < 0 )
				throw new ArgumentOutOfRangeException( "bottom", bottom.ToString( ) );

			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		#endregion // End Region // Constructor

		#region Private Vars

		private int left;
		private int top;
		private int right;
		private int bottom;

		#endregion // End Region // Private Vars

		#region Constructor For Deserialization
		/// <summary>
		/// Initializes a new <see cref="ImageBackgroundStretchMargins"/> object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ImageBackgroundStretchMargins( SerializationInfo info, StreamingContext context ) 
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Left":
						this.left = (int)Utils.DeserializeProperty( entry, typeof( System.Int32 ), this.left ); 
						break;
					case "Top":
						this.top = (int)Utils.DeserializeProperty( entry, typeof( System.Int32 ), this.top ); 
						break;
					case "Right":
						this.right = (int)Utils.DeserializeProperty( entry, typeof( System.Int32 ), this.right ); 
						break;
					case "Bottom":
						this.bottom = (int)Utils.DeserializeProperty( entry, typeof( System.Int32 ), this.bottom ); 
						break;
				}
			}
		}

		#endregion // Constructor For Deserialization

		#region Left

		/// <summary>
		/// Left margin.
		/// </summary>
		public int Left
		{
			get
			{
				return this.left;
			}
		}
		#endregion // Left

		#region ShouldSerializeLeft

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeLeft( )
		{
			return this.left != 0;
		}

		#endregion // ShouldSerializeLeft

		#region Top

		/// <summary>
		/// Top margin.
		/// </summary>
		public int Top
		{
			get
			{
				return this.top;
			}
		}
		#endregion // Top

		#region ShouldSerializeTop

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeTop( )
		{
			return this.top != 0;
		}

		#endregion // ShouldSerializeTop

		#region Right

		/// <summary>
		/// Right margin.
		/// </summary>
		public int Right
		{
			get
			{
				return this.right;
			}
		}
		#endregion // Right

		#region ShouldSerializeRight

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeRight( )
		{
			return this.right != 0;
		}

		#endregion // ShouldSerializeRight

		#region Bottom

		/// <summary>
		/// Bottom margin.
		/// </summary>
		public int Bottom
		{
			get
			{
				return this.bottom;
			}
		}
		#endregion // Bottom

		#region ShouldSerializeBottom

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBottom( )
		{
			return this.bottom != 0;
		}

		#endregion // ShouldSerializeBottom

		#region IsEmpty
		/// <summary>
		/// True if all the margins are zero. 
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return this.left == 0 && this.top == 0 && this.right == 0 && this.bottom == 0;
			}
		}
		#endregion // IsEmpty

		#region Empty

        /// <summary>
        /// Empty margin (left, top, right and bottom margins are all 0).
        /// </summary>
		public static ImageBackgroundStretchMargins Empty
		{
			get { return empty; }
		}

		static readonly ImageBackgroundStretchMargins empty = new ImageBackgroundStretchMargins( 0, 0, 0, 0 );

		#endregion Empty

		#region ToString
		/// <summary>
		/// Returns a string representing the margin in the format: left, top, right, bottom (using CultureInfo.CurrentCulture.TextInfo.ListSeparator char as the separator.)
		/// </summary>
		/// <returns>A string representing this ImageAlignMargin</returns>
		public override string ToString()
		{
			return string.Format( "{0}{4} {1}{4} {2}{4} {3}", 
				left, top, right, bottom,
				System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator );
		}
		#endregion ToString

		#region Equals
		/// <summary>
		/// Overriden. Indicates whether this instance and a specified object are equal. Returns true if obj is a equal to this ImageBackgroundStretchMargins.
		/// </summary>
		/// <param name="obj">The object to compare with.</param>
		/// <returns>True if they are equal.</returns>
		public override bool Equals(object obj)
		{
			if ( object.ReferenceEquals( this, obj ) )
				return true;

			ImageBackgroundStretchMargins other = obj as ImageBackgroundStretchMargins;

			if ( other == null )
				return false;

			return other.left == this.left &&
					other.right == this.right &&
					other.bottom == this.bottom &&
					other.top == this.top;
		}
		#endregion Equals

		#region GetHashCode
		/// <summary>
		/// Overriden. Computes a hash from this ImageBackgroundStretchMargins.
		/// </summary>
		/// <returns>An int value for use in hashing.</returns>
		public override int GetHashCode()
		{
			return	this.left.GetHashCode() 		|
					this.right.GetHashCode()	<< 8	|
					this.bottom.GetHashCode() << 16	|
					this.top.GetHashCode()	<< 24;

		}
		#endregion GetHashCode

		#region ISerializable.GetObjectData
		/// <summary>
		/// Adds the non-zero margins to the serialization info.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission( System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			if ( this.ShouldSerializeLeft( ) )
				Utils.SerializeProperty( info, "Left", this.left );
			if ( this.ShouldSerializeTop( ) )
				Utils.SerializeProperty( info, "Top", this.Top );
			if ( this.ShouldSerializeRight( ) )
				Utils.SerializeProperty( info, "Right", this.right );
			if ( this.ShouldSerializeBottom( ) )
				Utils.SerializeProperty( info, "Bottom", this.bottom );
		}
		#endregion // ISerializable.GetObjectData

		#region ImageBackgroundStretchMarginsConverter Class

		#region Class Declaration

		/// <summary>
		/// Type converter for bypassing the standard type converter machinery.
		/// </summary>
		public sealed class ImageBackgroundStretchMarginsConverter : ExpandableObjectConverter
		{

			#endregion // Class Declaration

			#region CanConvertTo
			/// <summary>
			/// Determines whether this converter can convert an object to the specified type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>True if this converter can perform the type conversion</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{	
				if ( destinationType == typeof(string) )
					return true;


				if ( destinationType == typeof(InstanceDescriptor) )
					return true;



				return base.CanConvertTo(context, destinationType);			
			}
			#endregion CanConvertTo

			#region ConvertTo
			/// <summary>
			/// Converts the specified object to another type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
			/// <param name="culture">An instance of CultureInfo. If not supplied, the current culture is assumed.</param>
			/// <param name="value">The object to convert</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>The converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == typeof(InstanceDescriptor) && value is ImageBackgroundStretchMargins )
				{
					ImageBackgroundStretchMargins target = (ImageBackgroundStretchMargins)value;
					ConstructorInfo constructor = value.GetType().GetConstructor( new Type[] { typeof( int ), typeof( int ), typeof( int ), typeof( int ) } );

					InstanceDescriptor descriptor = new InstanceDescriptor( constructor, new object[] { target.left, target.top, target.right, target.bottom }, true );
					if ( descriptor != null )
						return descriptor;
				}

				if (destinationType == typeof(string) && value is ImageBackgroundStretchMargins)
				{
					if (culture == null) 
						culture = CultureInfo.CurrentCulture;
					string sep = culture.TextInfo.ListSeparator;

					ImageBackgroundStretchMargins target = (ImageBackgroundStretchMargins)value;
					return string.Format("{0}{4} {1}{4} {2}{4} {3}", target.Left, target.Top, target.Right, target.Bottom, sep);	
				}
				
				return base.ConvertTo(context, culture, value, destinationType);
			}

			#endregion

			#region CanConvertFrom
			/// <summary>
			/// Determines whether this converter can convert an object of the given type to the type of this converter.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context that can be used to extract additional information about the environment from which this converter is invoked.</param>
			/// <param name="sourceType">A Type that represents the type you want to convert from.</param>
			/// <returns>True if this converter can perform the type conversion, otherwise false.</returns>
			public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
			{
				return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
			}
			#endregion CanConvertFrom

			#region ConvertFrom
			/// <summary>
			/// Converts the specified object to the type of this converter.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context that can be used to extract additional information about the environment this converter is being invoked from.</param>
			/// <param name="culture">An instance of CultureInfo. If not supplied, the current culture is assumed.</param>
			/// <param name="value">The object to convert.</param>
			/// <returns>The converted value.</returns>
			public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
			{
				if ( value is string ) 
				{
					if ( culture == null )
						culture = CultureInfo.CurrentCulture;

					char sep = culture.TextInfo.ListSeparator[0];
             
					string text = ( (string) value ).Trim( );
					if ( text.Length == 0 ) 
						return ImageBackgroundStretchMargins.Empty;
             
					string[] tok = text.Split( sep );
					if ( tok.Length != 4 )
						throw new ArgumentException( SR.GetString( "LE_ArgumentException_188", text, sep ) );

					TypeConverter intConvertor = TypeDescriptor.GetConverter( typeof( int ) );
					int[] intTok = new int[ 4 ];
					for ( int i = 0; i < intTok.Length; i++ ) 
					{
						intTok[ i ] = (int) intConvertor.ConvertFromString( tok[ i ] );
					}

					return new ImageBackgroundStretchMargins( intTok[ 0 ], intTok[ 1 ], intTok[ 2 ], intTok[ 3 ] );
				}
				
				return base.ConvertFrom(context, culture, value);
			}		
			#endregion ConvertFrom

		}

		#endregion // ImageBackgroundStretchMarginsConverter Class
	}
}
