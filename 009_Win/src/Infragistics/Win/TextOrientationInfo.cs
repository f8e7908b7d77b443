using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Infragistics.Shared;
using System.Globalization;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates the orientation of text.
	/// </summary>
	/// <remarks>
	/// <p class="body">A TextOrientationInfo can represent vertical or horizontal (rotated) text.  If the text is vertical, then the degrees
	/// in <see cref="Degrees"/> is ignored.  If the text is horizontal, then it can range from 90 degrees counter clock-wise to 90 degrees
	/// clock-wise, which is specified by the value in <see cref="Degrees"/>. 0 degrees being horizontal, positive values representing a clock-wise rotation,
	/// and negative values representing a counter clock-wise rotation.</p>
	/// </remarks>
	[Serializable]
	[TypeConverterAttribute( typeof( TextOrientationInfo.TextOrientationInfoTypeConverter ) )]
	[Editor( "Infragistics.Win.TextRotation.Design.TextOrientationInfoEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
        typeof( System.Drawing.Design.UITypeEditor ) )]
	[ImmutableObject( true )]
	public sealed class TextOrientationInfo
	{
		#region Private constants
		
		private static readonly TextOrientationInfo			horizontal				= new TextOrientationInfo(   0, TextFlowDirection.Horizontal );
		private static readonly TextOrientationInfo			horizontal45Degrees		= new TextOrientationInfo(  45, TextFlowDirection.Horizontal );
		private static readonly TextOrientationInfo			horizontal90Degrees		= new TextOrientationInfo(  90, TextFlowDirection.Horizontal );
		private static readonly TextOrientationInfo			horizontalNegative45Degrees = new TextOrientationInfo( -45, TextFlowDirection.Horizontal );
		private static readonly TextOrientationInfo			horizontalNegative90Degrees = new TextOrientationInfo( -90, TextFlowDirection.Horizontal );
		private static readonly TextOrientationInfo			vertical				= new TextOrientationInfo(   0, TextFlowDirection.Vertical );

		#endregion // Private constants

		#region Private members		
	
		private int					degrees;
		private TextFlowDirection		flowDirection;

		#endregion Private members

		#region Constructor

		/// <summary>
		/// Creates an instance of a <see cref="TextOrientationInfo"/>.
		/// </summary>
		/// <param name="degrees">
		/// <p class="body">The number of degrees that the associated text should be rotated from its horizontal orientation, which ranges from -90 to 90.  90 degrees indicates that the text should be rotated clock-wise 90 degrees, which should be used to get text with a vertical flow direction; 0 degrees indicates that the text is horizontal; -90 indicates that the text is rotated counter clock-wise 90 degrees.</p>
		/// <p class="body">Specifying a number outside the range produces an <see cref="ArgumentOutOfRangeException"/>.</p>
		/// <p class="body">If <paramref name="flowDirection"/> is <see cref="TextFlowDirection.Vertical"/> then 0 is required to be passed for the value of <paramref name="degrees"/> and non-zero degrees causes an <see cref="NotSupportedException"/> exception to be thrown.</p>
		/// </param>
		/// <param name="flowDirection">A <see cref="TextFlowDirection"/> that indicates the overall flow direction of text.</param>
		public TextOrientationInfo( int degrees, TextFlowDirection flowDirection )
		{
			if ( Enum.IsDefined( typeof( TextFlowDirection ), flowDirection ) == false )
				throw new InvalidEnumArgumentException( "flowDirection", ( int )flowDirection, typeof( TextFlowDirection ) );

			if ( flowDirection == TextFlowDirection.Vertical
				&& degrees != 0 )
				throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_TextOrientationInfo_RotateVerticalText" ) );

			if ( degrees < -90 || 90 < degrees )
				throw new ArgumentOutOfRangeException( "degrees", degrees, SR.GetString( "LE_ArgumentOutOfRangeException_TextOrientationInfo_AngleRange") );

			this.degrees = degrees;
			this.flowDirection = flowDirection;
		}

		#endregion // Constructor

		#region Base class overloads

		/// <summary>
		/// Determines whether this instance and a specified object, which must also be an 
		/// instance of <see cref="TextOrientationInfo" />, have the same value. (Overrides Object.Equals(Object).)
		/// </summary>
		/// <param name="obj">The <see cref="TextOrientationInfo" /> passed in should not be null.</param>
		/// <returns>
		/// true if obj is a TextOrientationInfo that is equal to this instance;
		/// otherwise, false.
		/// </returns>
		public override bool Equals( object obj )
		{
			TextOrientationInfo other = obj as TextOrientationInfo;
			if ( other == null )
				return false;

			if ( this.degrees != other.degrees )
				return false;

			if ( this.flowDirection != other.flowDirection )
				return false;

			return true;
		}

		/// <summary>
		/// Gets a hash code.
		/// </summary>
		/// <returns>Hash code for the current extent info.</returns>
		public override int GetHashCode()
		{
			int hashCode = this.degrees;

			// Bump up the hashcode by the flow direction. We shouldn't
			// hardcode the value because there are no defined constant values for the
			// TextFlowDirection enum.
			// 
			if ( this.flowDirection == TextFlowDirection.Vertical )
				hashCode |= 0x8000;

			return hashCode;
		}

		/// <summary>
		/// Returns a <see cref="String"/> that can be used to represent the current instance.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents the current instance.</returns>
		public override string ToString( )
		{
			if ( TextFlowDirection.Vertical == this.FlowDirection )
			{
				return SR.GetString( "TextOrientationDescription_Vertical" );
			}
			else
			{
				return String.Format( SR.GetString( "TextOrientationDescription_Horizontal" ), this.degrees );
			}
		}

		#endregion // Base class overloads

		#region Methods

		private static int NormalizeDegrees( int degrees )
		{
			degrees = degrees % 360;

			return degrees >= 0
				? degrees
				: degrees + 360;
		}

		#endregion // Methods
        
		#region Properties

		#region FlowDirection

		/// <summary>
		/// The direction of the flow of text, is either horizontal or vertical
		/// </summary>
		public TextFlowDirection FlowDirection
		{
			get { return this.flowDirection; }
		}

		#endregion // FlowDirection

		#region Degrees

		/// <summary>
		/// The amount of rotation (in degrees clockwise) to horizontally rendered text.
		/// </summary>
		public int Degrees
		{
			get { return this.degrees; }
		}
        
		#endregion // Degrees

		#region DegreesNormalized
		internal int DegreesNormalized
		{
			get { return TextOrientationInfo.NormalizeDegrees( this.degrees ); }
        }
        #endregion // DegreesNormalized

        #region Horizontal
        /// <summary>
		/// Returns a <see cref="TextOrientationInfo"/> that represents a horizontal text with 0 degree rotation. [Static] [Read-Only]
		/// </summary>
		public static TextOrientationInfo Horizontal
		{
			get { return TextOrientationInfo.horizontal; }
		} 
        #endregion // Horizontal

        #region Horizontal45Degrees
        /// <summary>
		/// Returns a <see cref="TextOrientationInfo"/> that represents text that is flowed horizontally at a 45 degree angle. [Static] [Read-Only]
		/// </summary>
		public static TextOrientationInfo Horizontal45Degrees
		{
			get { return TextOrientationInfo.horizontal45Degrees;  }
        }
        #endregion // Horizontal45Degrees

        #region Horizontal90Degrees
        /// <summary>
		/// Returns a <see cref="TextOrientationInfo"/> that represents text that is flowed horizontally at a 90 degree angle. [Static] [Read-Only]
		/// </summary>
		public static TextOrientationInfo Horizontal90Degrees
		{
			get { return TextOrientationInfo.horizontal90Degrees; }
		} 
		#endregion // Horizontal90Degrees

        #region HorizontalNegative45Degrees
        /// <summary>
		/// Returns a <see cref="TextOrientationInfo"/> that represents text that is flowed horizontally at a -45 degree angle. [Static] [Read-Only]
		/// </summary>
		public static TextOrientationInfo HorizontalNegative45Degrees
		{
			get { return TextOrientationInfo.horizontalNegative45Degrees; }
        }
        #endregion // HorizontalNegative45Degrees

        #region HorizontalNegative90Degrees
        /// <summary>
		/// Returns a <see cref="TextOrientationInfo"/> that represents text that is flowed horizontally at a -90 degree angle. [Static] [Read-Only]
		/// </summary>
		public static TextOrientationInfo HorizontalNegative90Degrees
		{
			get { return TextOrientationInfo.horizontalNegative90Degrees; }
		}
        #endregion // HorizontalNegative90Degrees

        #region Vertical
        /// <summary>
		/// Returns a <see cref="TextOrientationInfo"/> that represents text that is flowed vertically. [Static] [Read-Only]
		/// </summary>
		public static TextOrientationInfo Vertical
		{
			get { return TextOrientationInfo.vertical; }
		} 
        #endregion // Vertical
        #endregion // Properties

        #region TextOrientationInfoTypeConverter class

        internal sealed class TextOrientationInfoTypeConverter : TypeConverter
		{
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( typeof( InstanceDescriptor ) == destinationType )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			public override Object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, Object value,
				Type destinationType )
			{
				if ( null == destinationType )
					throw new ArgumentNullException( "destinationType" );

				if ( typeof( InstanceDescriptor ) != destinationType )
                    return base.ConvertTo( context, culture, value, destinationType );

                TextOrientationInfo toi = value as TextOrientationInfo;
				if ( null == toi )
                    return base.ConvertTo( context, culture, value, destinationType );
                
                // -----------------------------------------------------------
                // try to use the constructor that takes (int, TextFlowDirection)
				Type type = typeof( TextOrientationInfo );
				ConstructorInfo ctor = type.GetConstructor( new Type[] { typeof( int ), typeof( TextFlowDirection ) } );
				if ( null != ctor )
				{
                    ConstructorInfo ci = ctor as ConstructorInfo;                    
                    if ( null != ci )
                    {
                        // now produce the parameters for the instance of TextOrientationInfo
                        return new InstanceDescriptor( ci, new object[] { toi.degrees, toi.flowDirection } );
                    }
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		} 
		#endregion // TextOrientationInfoTypeConverter class
	}
}
