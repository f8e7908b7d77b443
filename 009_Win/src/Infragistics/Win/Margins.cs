using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	#region Margins class
	/// <summary>
	/// Represents a group of left, top, right and bottom margins.
	/// </summary>
	[Serializable]
	[TypeConverterAttribute( typeof( Margins.MarginsTypeConverter ) )]	
	public sealed class Margins : Infragistics.Shared.SubObjectBase, ICloneable, ISerializable
	{
		#region TypeConverter class
		/// <summary>
		/// Helper class that enables us to store
		/// a Margins object in a TypeConverter
		/// </summary>
		public sealed class MarginsTypeConverter : ExpandableObjectConverter
		{
			#region GetProperties

			/// <summary>
			/// Returns whether this converter supports properties.
			/// </summary>
			/// <param name="context">A type descriptor through which additional 
			/// context can be provided.</param>
			/// <returns>Always true.</returns>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			/// <summary>
			/// Returns a collection of <see cref="PropertyDescriptor"/> objects defined 
			/// on this <see cref="Type"/> to be displayed within the UltraGridEditor 
			/// property browser.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> user context object.</param>
			/// <param name="value">The object whose type properties are to be editable.</param>
			/// <param name="attributes">An array of <see cref="Attribute"/> instances.</param>
			/// <returns>A collection of <see cref="PropertyDescriptor"/> objects corresponding to 
			/// the <see cref="Margins"/> object's type.</returns>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				PropertyDescriptorCollection retProps = null;

				Margins margins = value as Margins;

				if (margins != null)
				{
					PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(margins);

					PropertyDescriptor[] descriptors = new PropertyDescriptor[ 4 ];

					int index = 0;

					foreach (PropertyDescriptor descriptor in properties)
					{
						switch (descriptor.Name)
						{
							case "Left":
							case "Top":
							case "Right":
							case "Bottom":
								descriptors[ index ] = descriptor;
								index++;
								break;
							default:
								break;
						}
					}

					retProps = new PropertyDescriptorCollection(descriptors).Sort( new string[] { "Left", "Top", "Right", "Bottom" } );
				}

				return retProps;
			}

			#endregion // GetProperties

			#region ConvertTo
			/// <summary>
			/// Returns whether this 
			/// converter can convert an object to the given destination type.
			/// </summary>
			/// <param name="context">A type descriptor through which additional 
			/// context can be provided.</param>
			/// <param name="destinationType">A <see cref="Type"/> that represents 
			/// the type you want to convert to.</param>
			/// <returns>true if this converter can perform the conversion; false otherwise</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (typeof (string) == destinationType)
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Returns a string representation of a set of <see cref="Margins"/> objects.
			/// </summary>
			/// <param name="context">A type descriptor through which additional 
			/// context can be provided.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">The type that the value will be converted to.</param>
			/// <returns>A string representation of a set of margins.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (typeof (string) == destinationType &&
					value is Margins)
				{
					if (culture == null) culture = CultureInfo.CurrentCulture;

					string list = culture.TextInfo.ListSeparator;

					Margins	margins = (Margins)value;

					return String.Format( "{0}{4} {1}{4} {2}{4} {3}", 
						margins.Left, 
						margins.Top, 
						margins.Right, 
						margins.Bottom,
						list );
				}
			
				return base.ConvertTo(context, culture, value, destinationType);
			}

			#endregion // ConvertTo

			#region ConvertFrom
			/// <summary>
			/// Returns whether this converter can convert an object of the given type to the type of this converter.
			/// </summary>
			/// <param name="context">A type descriptor through which additional 
			/// context can be provided.</param>
			/// <param name="sourceType">A <see cref="Type"/> that represents 
			/// the type you want to convert from.</param>
			/// <returns>true if this converter can perform the conversion; false otherwise</returns>
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				if (typeof (string) == sourceType)
					return true;

				return base.CanConvertFrom(context, sourceType);
			}

			/// <summary>
			/// Creates a <see cref="Margins"/> object from a string 
			/// representation.
			/// </summary>
			/// <param name="context">A type descriptor through which additional 
			/// context can be provided.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>.</param>
			/// <param name="value">The object we are required to convert from.</param>
			/// <returns>A <see cref="Margins"/> instance.</returns>
			/// <exception cref="System.ArgumentException">When a value cannot
			/// be created because the string value cannot be parsed into sufficient
			/// integer values.
			/// </exception>
			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				if (value is String)
				{
					if (culture == null) culture = CultureInfo.CurrentCulture;

					string list = culture.TextInfo.ListSeparator;

					string val = ((string)value).Trim();

					if ( 0 == val.Length )
						return null;

					string[] tokens = val.Split( list[ 0 ] );
					

					if ( 4 != tokens.Length )
						throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_188", val, list ) );
					
					TypeConverter intConverter = TypeDescriptor.GetConverter( typeof ( int ) );

					int[] rawValues = new int[ 4 ];

					for ( int i = 0; i < rawValues.Length; i++ )
						rawValues[ i ] = (int)intConverter.ConvertFromString( tokens[ i ] );


					return new Margins( rawValues[ 0 ], rawValues[ 1 ], rawValues[ 2 ], rawValues[ 3 ], false );
				}
				return base.ConvertFrom(context, culture, value);
			}
			#endregion // ConvertFrom
		}
		#endregion // TypeConverter class

		#region Member variables
		
		private int left;
		private int top;
		private int right;
		private int bottom;
		
		// default vals
		private int leftDefault;
		private int topDefault;
		private int rightDefault;
		private int bottomDefault;

		private bool allowNegativeMarginValues;
		private bool forceSerialization;
		#endregion // Member variables

		#region Constructors
		/// <summary>
		/// Constructs a new instance of <see cref="Margins"/>.
		/// </summary>
		public Margins()
		{
		}

		/// <summary>
		/// Constructs a new instance of <see cref="Margins"/> with the
		/// specified Left, Top, Right, and Bottom margins.
		/// </summary>
		/// <param name="left">Left margin</param>
		/// <param name="top">Top margin</param>
		/// <param name="right">Right margin</param>
		/// <param name="bottom">Bottom margin</param>
		/// <param name="allowNegativeMarginValues">When true, negative values are allowed for Left/Top/Right/Bottom properties. Use with caution.</param>
		public Margins(int left, int top, int right, int bottom, bool allowNegativeMarginValues)
		{
			this.left = this.leftDefault = left;
			this.top = this.topDefault = top;
			this.right = this.rightDefault = right;
			this.bottom = this.bottomDefault = bottom;

			this.allowNegativeMarginValues = allowNegativeMarginValues;
		}


	
		// NOTE: construct for internal use.
		private Margins( int left, int top, int right, int bottom, 
									 int leftDefault, int topDefault, int rightDefault, int bottomDefault,
			               bool allowNegativeMarginValues)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;

			this.leftDefault = leftDefault;
			this.topDefault = topDefault;
			this.rightDefault = rightDefault;
			this.bottomDefault = bottomDefault;

			this.allowNegativeMarginValues = allowNegativeMarginValues;
		}


		private Margins( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "LeftDefault": 
						this.leftDefault = (int)Utils.DeserializeProperty( entry, typeof(int), this.leftDefault );
						break;
                    case "TopDefault": 
                        this.topDefault = (int)Utils.DeserializeProperty( entry, typeof(int), this.topDefault );
						break;
                    case "RightDefault": 
                        this.rightDefault = (int)Utils.DeserializeProperty( entry, typeof(int), this.rightDefault );
						break;
                    case "BottomDefault": 
                        this.bottomDefault = (int)Utils.DeserializeProperty( entry, typeof(int), this.bottomDefault );
						break;
                    case "Left": 
                        this.left = (int)Utils.DeserializeProperty( entry, typeof(int), this.left );
						break;
                    case "Top": 
                        this.top = (int)Utils.DeserializeProperty( entry, typeof(int), this.top );
						break;
                    case "Right": 
                        this.right = (int)Utils.DeserializeProperty( entry, typeof(int), this.right );
						break;
                    case "Bottom": 
                        this.bottom = (int)Utils.DeserializeProperty( entry, typeof(int), this.bottom );
						break;
				}
			}
		}

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "LeftDefault", this.leftDefault );
			Utils.SerializeProperty( info, "TopDefault", this.topDefault );
			Utils.SerializeProperty( info, "RightDefault", this.rightDefault );
			Utils.SerializeProperty( info, "BottomDefault", this.bottomDefault );

			if ( this.ShouldSerializeLeft() ) 
				Utils.SerializeProperty( info, "Left", this.left );
			if ( this.ShouldSerializeTop() ) 
				Utils.SerializeProperty( info, "Top", this.top );

			if ( this.ShouldSerializeRight() ) 
				Utils.SerializeProperty( info, "Right", this.right );

			if ( this.ShouldSerializeBottom() ) 
				Utils.SerializeProperty( info, "Bottom", this.bottom );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets/sets the width of the Left margin.
		/// </summary>
		[LocalizedDescription("LD_Margins_P_Left")]	
		[LocalizedCategory("LC_Data")]
		public int Left
		{
			get
			{
				return this.left;
			}
			set
			{
				if (this.left == value)
					return;

				if (value != this.leftDefault &&
					! this.allowNegativeMarginValues &&
					value < 0 )
				{
					throw new ArgumentOutOfRangeException("Margins.Left", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_181"));
				}

				this.left = value;

				this.NotifyPropChange( MarginsPropertyIds.Left );
			}
		}

		/// <summary>
		/// Returns true if the property is not equal to its default. (Left)
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		public bool ShouldSerializeLeft()
		{
			return this.left != this.leftDefault;
		}

		/// <summary>
		/// Resets the property to its default value. (Left).
		/// </summary>
		public void ResetLeft()
		{
			this.Left = this.leftDefault;
		}

		/// <summary>
		/// Gets/sets the width of the top margin.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Margins_P_Top")]
		public int Top
		{
			get
			{
				return this.top;
			}
			set
			{
				if (this.top == value)
					return;

				if (value != this.topDefault &&
					! this.allowNegativeMarginValues &&
					value < 0 )
				{
					throw new ArgumentOutOfRangeException("Margins.Top", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_181"));
				}

				this.top = value;

				this.NotifyPropChange( MarginsPropertyIds.Top );
			}
		}

		/// <summary>
		/// Returns true if the property is not equal to its default. (Top)
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		public bool ShouldSerializeTop()
		{
			return this.top != this.topDefault;
		}

		/// <summary>
		/// Resets the property to its default value. (Top)
		/// </summary>
		public void ResetTop()
		{
			this.Top = this.topDefault;
		}

		/// <summary>
		/// Gets/sets the width of the Right margin.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Margins_P_Right")]
		public int Right
		{
			get
			{
				return this.right;
			}
			set
			{
				if (this.right == value)
					return;
				
				if (value != this.rightDefault &&
					! this.allowNegativeMarginValues &&
					value < 0 )
				{
					throw new ArgumentOutOfRangeException("Margins.Right", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_181"));
				}

				this.right = value;

				this.NotifyPropChange( MarginsPropertyIds.Right );
			}
		}

		/// <summary>
		/// Returns true if the property is not equal to its default. (Right)
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		public bool ShouldSerializeRight()
		{
			return this.right != this.rightDefault;
		}

		/// <summary>
		/// Resets the property to its default value. (Right)
		/// </summary>
		public void ResetRight()
		{
			this.Right = this.rightDefault;
		}

		/// <summary>
		/// Gets/sets the width of the bottom margin.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Margins_P_Bottom")]
		public int Bottom
		{
			get
			{
				return this.bottom;
			}
			set
			{
				if (this.bottom == value)
					return;

				if ( value != this.bottomDefault &&
					! this.allowNegativeMarginValues &&
					value < 0 )
				{
					throw new ArgumentOutOfRangeException("Margins.Bottom", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_181"));
				}

				this.bottom = value;

				this.NotifyPropChange( MarginsPropertyIds.Bottom );
			}
		}

		/// <summary>
		/// Returns true if the property is not equal to its default. (Bottom)
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		public bool ShouldSerializeBottom()
		{
			return this.bottom != this.bottomDefault;
		}

		/// <summary>
		/// Resets the property to its default value. (Bottom)
		/// </summary>
		public void ResetBottom()
		{
			this.Bottom = this.bottomDefault;
		}


		/// <summary>
		/// Forces serialization of the Margins object even if it contains no custom values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property to true will make the Margins property serializable if it has no 
		/// custom values.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Never ), DefaultValue( false ), Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public bool ForceSerialization
		{
			get
			{
				return this.forceSerialization ? !this.ShouldSerializeInternal() : false;
			}
			set
			{
				this.forceSerialization = value;
			}
		}

		/// <summary>
		/// Returns the total height of the top and bottom margins.
		/// </summary>
		[Browsable( false )]
		public int Height
		{
			get
			{
				return this.Top + this.Bottom;
			}
		}

		/// <summary>
		/// Returns the total width of the left and right margins.
		/// </summary>
		[Browsable( false )]
		public int Width
		{
			get
			{
				return this.Left + this.Right;
			}
		}
		#endregion // Properties

		#region Methods
		/// <summary>
		/// Resizes/Expands a Rectangle by this Margins's values.
		/// </summary>
		/// <param name="rect">A Rectangle to be expanded by the margins.</param>
		/// <param name="addMargins">Whether to expand or contract the Rectangle.</param>
		/// <returns>The adjusted Rectangle.</returns>
		public Rectangle AdjustRect( Rectangle rect, bool addMargins )
		{
			if ( addMargins )
			{
				Rectangle resultRect = rect;

				resultRect.X = resultRect.X - this.Left;
				resultRect.Width = resultRect.Width + this.Left + this.Right;
				resultRect.Y = resultRect.Y - this.Top;
				resultRect.Height = resultRect.Height + this.Top + this.Bottom;

				return resultRect;
			}
			else
			{
				Rectangle resultRect = rect;

				resultRect.X = resultRect.X + this.Left;
				resultRect.Width = resultRect.Width - ( this.Left + this.Right );
				resultRect.Y = resultRect.Y + this.Top;
				resultRect.Height = resultRect.Height - ( this.Top + this.Bottom );

				return resultRect;
			}
		}

		/// <summary>
		/// Implement the <B>ICloneable</B> interface method to return a deep copy
		/// of this <see cref="Margins"/> instance.
		/// </summary>
		public object Clone()
		{
			return new Margins(	this.left, this.top, this.right, this.bottom,
								this.leftDefault, this.topDefault, this.rightDefault, this.bottomDefault,
				                this.allowNegativeMarginValues);
		}

		/// <summary>
		/// Returns the property to its default value.
		/// </summary>
		public void Reset()
		{
			this.Left = leftDefault;
			this.Right = rightDefault;
			this.Top = topDefault;
			this.Bottom = bottomDefault;
		}

		/// <summary>
		/// Returns true if any of the properties is not equal to its default, false otherwise.
		/// </summary>
		/// <returns>Flag which indicates if the any property is not equal to its default value.</returns>
		public bool ShouldSerialize()
		{
			if ( this.forceSerialization )
				return true;

			return this.ShouldSerializeInternal();
		}

		private bool ShouldSerializeInternal()
		{
			return this.ShouldSerializeLeft() ||
				this.ShouldSerializeTop() ||
				this.ShouldSerializeRight() ||
				this.ShouldSerializeBottom();
		}
		#endregion // Methods

		#region Object overrides
		/// <summary>
		/// Returns a string representation of the margins.
		/// </summary>
		/// <returns>A string listing the left, top, right and bottom margins.</returns>
		public override string ToString()
		{
			return String.Format("Left = {0}, Top = {1}, Right = {2}, Bottom = {3}", this.Left, this.Top, this.Right, this.Bottom );
	
		}

		/// <summary>
		/// Implements the contract for IEquatable.
		/// </summary>
		/// <param name="obj">The object to compare with.</param>
		/// <returns>A value indicating if the objects are equal.</returns>
		public override bool Equals( object obj )
		{
			if ( !( obj is Margins))
				return false;

			if ( obj == null)
				return false;

			Margins margins = (Margins)obj;

			return	this.left == margins.left && 
				this.top == margins.top && 
				this.right == margins.right && 
				this.bottom == margins.bottom;
		}

		/// <summary>
		/// Returns the hash code of the base object.
		/// </summary>
		/// <returns>The computed hash code.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		#endregion // Object overrides
	}
	#endregion // Margins class
}
