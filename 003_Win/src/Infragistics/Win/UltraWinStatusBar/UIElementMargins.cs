#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;

#endregion

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// Class to specify margins on a UI element.
    /// </summary>
    [TypeConverter(typeof(UIElementMargins.UIElementMarginsTypeConverter))]
    public class UIElementMargins : SubObjectBase, System.ICloneable            
    {
		private int left = -1;
		private int top  = -1;
		private int right  = -1;
		private int bottom = -1;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UIElementMargins()
        {
        }

        /// <summary>
        /// Constructor that takes left, top, right and bottom as parameters.
        /// All values must be -1 or greater.
        /// </summary>
        public UIElementMargins(int left, int top, int right, int bottom)
        {
            if (left < -1 || top < -1 || right < -1 || bottom < -1)
            {
                throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_9"));
            }

            this.left   = left;
            this.top    = top;
            this.right  = right;
            this.bottom = bottom;
        }

        /// <summary>
        /// Resets the margins to their defaults.
        /// </summary>
		public void Reset()
			{
			left = right = top = bottom = -1;
			}


		/// <summary>
		/// Transfers all property values to the specifed copy.
		/// </summary>
		/// <returns>Copy of property values.</returns>
		public object Clone() 
			{
			return new UIElementMargins( left, top, right, bottom );
			}

		/// <summary>
		/// Defines the left inset of the specified rectangle.
		/// </summary>
		[DefaultValue(-1)]
		[NotifyParentProperty(true)]
		public int Left
			{
			get
				{
				return this.left; 
				}
			set
				{
				if( this.left != value )
					{
					if ( value < -1 )
                    {
                        throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_1"), value, SR.GetString("LE_V2_Exception_2") );
                    }

					this.left  = value;
					NotifyPropChange( StatusBarPropertyIds.Left );
					}

				}
			}

		/// <summary>
		/// Defines the top inset of the specified rectangle.
		/// </summary>
		[DefaultValue(-1)]
		[NotifyParentProperty(true)]
		public int Top
			{
			get
				{
				return this.top; 
				}
			set
				{
				if( this.top != value )
					{
					if ( value < -1 )
                    {
                        throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_3"), value, SR.GetString("LE_V2_Exception_4") );
                    }

					this.top  = value;
					NotifyPropChange( StatusBarPropertyIds.Top );
					}

				}
			}

		/// <summary>
		/// Defines the right inset of the specified rectangle.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(-1)]
		public int Right
			{
			get
				{
				return this.right; 
				}
			set
				{
				if( this.right != value )
					{
					if ( value < -1 )
                    {
                        throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_5"), value, SR.GetString("LE_V2_Exception_6") );
                    }

					this.right  = value;
					NotifyPropChange( StatusBarPropertyIds.Right );
					}

				}
			}
		/// <summary>
		/// Defines the bottom inset of the specified rectangle.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(-1)]
		public int Bottom
			{
			get
				{
				return this.bottom; 
				}
			set
				{
				if( this.bottom != value )
					{
					if ( value < -1 )
                    {
                        throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_7"), value, SR.GetString("LE_V2_Exception_8") );
                    }

					this.bottom  = value;
					NotifyPropChange( StatusBarPropertyIds.Bottom );
					}
				}
			}

        /// <summary>
        /// Returns a string description of the object.
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            return string.Format("Left = {0}, Top = {1}, Right = {2}, Bottom = {3}", this.Left, this.Top, this.Right, this.Bottom);
        }

        /// <summary>
        /// Compares this instance to an object to determine if they
        /// are the same. Returns true if they are the same.
        /// </summary>
        /// <param name="obj">Object representing the margins to compare to.</param>
        /// <returns>True if both items have the same property values.</returns>
        public override bool Equals(object obj)		
        {
            if (!(obj is UIElementMargins))
                return false;

            if (obj == null)
                return false;

            UIElementMargins margins = (UIElementMargins)obj;
			return	this.left == margins.left  && 
					this.top == margins.top && 
					this.right == margins.right &&			
					this.bottom == margins.bottom ;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>Hash code</returns>
		public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #region Operator Overloads

        #region ("+")

        /// <summary>
        /// Adds the specified margins to a rectangle.
        /// </summary>
        /// <param name="margins">Margins to add.</param>
        /// <param name="rect">Rectangle to add to.</param>
        /// <returns>A new rectangle with the margins applied.</returns>
        public static System.Drawing.Rectangle operator +(UIElementMargins margins, System.Drawing.Rectangle rect)
        {
            return rect + margins;
        }

        /// <summary>
        /// Adds the specified margins to a rectangle.
        /// </summary>
        /// <param name="rect">Rectangle to add to.</param>
        /// <param name="margins">Margins to add.</param>
        /// <returns>A new rectangle with the margins applied.</returns>
        public static System.Drawing.Rectangle operator +(System.Drawing.Rectangle rect, UIElementMargins margins)
        {
            if (null == margins)
                return rect;

            rect.X -= margins.left;
            rect.Width += margins.left + margins.right;
            rect.Y -= margins.top;
            rect.Height += margins.top + margins.bottom;

            return rect;
        }

        #endregion

        #region ("-")

        /// <summary>
        /// Subtracts the specified margins from a rectangle.
        /// </summary>
        /// <param name="margins">Margins to remove.</param>
        /// <param name="rect">Rectangle to subtract from.</param>
        /// <returns>A new rectangle with the specified margins removed.</returns>
        public static System.Drawing.Rectangle operator -(UIElementMargins margins, System.Drawing.Rectangle rect)
        {
            return rect - margins;
        }

        /// <summary>
        /// Subtracts the specified margins from a rectangle.
        /// </summary>
        /// <param name="rect">Rectangle to subtract from.</param>
        /// <param name="margins">Margins to remove.</param>
        /// <returns>A new rectangle with the specified margins removed.</returns>
        public static System.Drawing.Rectangle operator -(System.Drawing.Rectangle rect, UIElementMargins margins)
        {
            if (null == margins)
                return rect;

            rect.X += margins.left;
            rect.Width -= margins.left + margins.right;
            rect.Y += margins.top;
            rect.Height -= margins.top + margins.bottom;

            return rect;
        }
        #endregion

        #region ("==")

        /// <summary>
        /// Compares the margins of a rectangle to the specified margins.
        /// </summary>
        /// <param name="margins">Margins to compare.</param>
        /// <param name="rect">Rectangle to compare.</param>
        /// <returns>True if the margins are equal; false otherwise.</returns>
        public static bool operator ==(UIElementMargins margins, System.Drawing.Rectangle rect)
        {
            try
            {
                return
                (			margins.left	== rect.Left &&
                            margins.top		== rect.Top &&
                            margins.right	== rect.Right &&			
                            margins.bottom	== rect.Bottom );
            }
            catch { return false; }
        }
        #endregion

        #region ("!=")
        /// <summary>
        /// Compares the margins of a rectangle to the specified margins.
        /// </summary>
        /// <param name="margins">Margins to compare.</param>
        /// <param name="rect">Rectangle to compare.</param>
        /// <returns>True if the margins are not equal; false otherwise.</returns>
        public static bool operator !=(UIElementMargins margins, System.Drawing.Rectangle rect)
        {
            return !(margins == rect);
        }
        #endregion

        #region ("==" Reversed args)
        /// <summary>
        /// Compares the margins of a rectangle to the specified margins.
        /// </summary>
        /// <param name="rect">Rectangle to compare.</param>
        /// <param name="margins">Margins to compare.</param>
        /// <returns>True if the margins are equal; false otherwise.</returns>
        public static bool operator ==(System.Drawing.Rectangle rect, UIElementMargins margins)
        {
            return margins == rect;
        }
        #endregion

        #region ("!=" Reversed args)
        /// <summary>
        /// Compares the margins of a rectangle to the specified margins.
        /// </summary>
        /// <param name="rect">Rectangle to compare.</param>
        /// <param name="margins">Margins to compare.</param>
        /// <returns>True if the margins are not equal; false otherwise.</returns>
        public static bool operator !=(System.Drawing.Rectangle rect, UIElementMargins margins)
        {
            return !(margins == rect);
        }
        #endregion

        #region Add

        /// <summary>
        /// Adds the specified margins to a rectangle.
        /// </summary>
        /// <param name="margins">Margins to add.</param>
        /// <param name="rect">Rectangle to add the margins to.</param>
        /// <returns>A new rectangle with the specified margins added.</returns>
        public static System.Drawing.Rectangle Add(UIElementMargins margins, System.Drawing.Rectangle rect)
        {
            return rect + margins;
        }

        /// <summary>
        /// Adds the specified margins to a rectangle.
        /// </summary>
        /// <param name="rect">Rectangle to add the margins to.</param>
        /// <param name="margins">Margins to add.</param>
        /// <returns>A new rectangle with the specified margins added.</returns>
        public static System.Drawing.Rectangle Add(System.Drawing.Rectangle rect, UIElementMargins margins)
        {
            return rect + margins;
        }

        #endregion

        #region Subtract

        /// <summary>
        /// Subtracts the specified margins from a rectangle.
        /// </summary>
        /// <param name="margins">Margins to remove.</param>
        /// <param name="rect">Rectangle to subtract the margins to.</param>
        /// <returns>A new rectangle with the specified margins removed.</returns>
        public static System.Drawing.Rectangle Subtract(UIElementMargins margins, System.Drawing.Rectangle rect)
        {
            return rect - margins;
        }

        /// <summary>
        /// Subtracts the specified margins from a rectangle.
        /// </summary>
        /// <param name="rect">Rectangle to subtract the margins to.</param>
        /// <param name="margins">Margins to remove.</param>
        /// <returns>A new rectangle with the specified margins removed.</returns>
        public static System.Drawing.Rectangle Subtract(System.Drawing.Rectangle rect, UIElementMargins margins)
        {
            return rect - margins;
        }

        #endregion
        #endregion //Operator Overloads

        /// <summary>
        /// Used for converting to and from UIElementMargins.
        /// </summary>
        public sealed class UIElementMarginsTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert an object of the given type to an instance of <see cref="UIElementMargins"/>, using the specified context.
            /// </summary>
            /// <param name="context">The formatting context</param>
            /// <param name="destinationType">The type to convert to</param>
            /// <returns>True if this converter can perform the conversion.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given value object to a <see cref="UIElementMargins"/> object.
            /// </summary>
            /// <param name="context">The <see cref="ITypeDescriptorContext"/> instance.</param>
            /// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> instance.</param>
            /// <param name="value">The object to convert.</param>
            /// <param name="destinationType">The type this converter is trying to convert to.</param>
            /// <exception cref="System.Exception">Conversion failed.</exception>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException( SR.GetString("LE_V2_Exception_10"));

                if (destinationType == typeof(InstanceDescriptor) && value is UIElementMargins)
                {
                    System.Reflection.ConstructorInfo ctor;
                    UIElementMargins xpadding = (UIElementMargins)value;
                    ctor = typeof(UIElementMargins).GetConstructor(new Type[] { typeof(int), typeof(int), typeof(int), typeof(int) });
                    if (ctor != null)
                        return new InstanceDescriptor(ctor, new object[] { xpadding.left, xpadding.top, xpadding.right, xpadding.bottom }, true);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
	}

}
