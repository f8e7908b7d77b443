using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Security;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Layout
{
	/// <summary>
    /// Defines the thickness of the borders of a rectangle.
	/// </summary>
	/// <remarks>
	/// <p class="body">Insets are used to define the area within a rectangle that is not
    /// available exterior to it, including the area within the borders of the rectangle.
    /// In other words,it defines the thickness of the borders of a rectangle.</p>
	/// </remarks>
	[Serializable]
	[TypeConverter( typeof( Insets.InsetsTypeConverter ) )]
    public class Insets : SubObjectBase, ICloneable, ISerializable
	{
		#region Private Members

        private int left;
        private int top;
        private int right;
        private int bottom;

        #endregion //Private Members

		#region Constructors


		/// <summary>
		/// Creates a new instance of Insets. All Insets are set to zero.
        /// </summary>
		public Insets()
		{
			this.Initialize( 0, 0, 0, 0 );
		}

		/// <summary>
		/// Creates a new instance of Insets with the specified parameters.
		/// </summary>
		/// <param name="left">The thickness of the left border.</param>
		/// <param name="top">The thickness of the top border.</param>
		/// <param name="right">The thickness of the right border.</param>
		/// <param name="bottom">The thickness of the bottom border.</param>
		public Insets(
            int left,
            int top,
            int right,
            int bottom )
		{
			this.Initialize( left, top, right, bottom );
		}

        /// <summary>
        /// Deserializes Insets from an existing Serialization Stream.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		protected Insets(SerializationInfo info, StreamingContext context)
		{
			// Get the set of serialized members.
			//
            SerializationInfoEnumerator serEnum = info.GetEnumerator();

            SerializationEntry serEntry;

			// Deserialize
			//
            while (serEnum.MoveNext())
            {
                serEntry = serEnum.Current;
                switch (serEntry.Name)
                {
					case "Left":
                        left = (int) Utils.DeserializeProperty(serEntry, typeof(int), this.left);
                        break;
					case "Right":
                        right = (int) Utils.DeserializeProperty(serEntry, typeof(int), this.right);
                        break;
					case "Top":
                        top = (int) Utils.DeserializeProperty(serEntry, typeof(int), this.top);
                        break;
					case "Bottom":
                        bottom = (int) Utils.DeserializeProperty(serEntry, typeof(int), this.bottom);
                        break;
				}
			}
		}

		#endregion //Constructors

		#region Properties
		//  ===========================================================================


		/// <summary>
		/// Returns or sets the Width (in pixels) of the left inset.
		/// </summary>
        /// <value>The width of the left border (in pixels).</value>
        /// <remarks>
		/// <p class="body">
        /// The <b>Left</b> property specifies the Width (in pixels) of the left border.
        /// </p>
		/// <p class="body">
        /// A "Left" value of 0 (zero) will result in no left border being present.
        ///  Negative values are not allowed.
        /// </p>
		/// </remarks>
		[LocalizedDescription( "LD_Insets_P_Left" )]
        public int Left
        {
            get
            {
                return this.left;
            }

            set
            {
                if ( value != this.left )
                {
                    if ( value < 0 )
                    {
                        throw new System.ArgumentOutOfRangeException("Left", value, "Left can not be less than 0." ); 
                    }
                    this.left = value;
                    this.NotifyPropChange( LayoutPropertyIds.Left ); 
                }
            }
        }



		/// <summary>
		/// Returns or sets the Height (in pixels) of the top inset.
		/// </summary>
        /// <value>The height of the top border (in pixels).</value>
        /// <remarks>
		/// <p class="body">
        /// The <b>Top</b> property specifies the Height (in pixels) of the top border.
        /// </p>
		/// <p class="body">
        /// A "Top" value of 0 (zero) will result in no top border being present.
        /// Negative values are not allowed.
        /// </p>
		/// </remarks>
		[LocalizedDescription( "LD_Insets_P_Top" )]
        public int Top
        {
            get
            {
                return this.top;
            }
            set
            {
                if ( value != this.top )
                {
                    if ( value < 0 )
                    {
                        throw new System.ArgumentOutOfRangeException("Top", value, "Top can not be less than 0." ); 
                    }
                    this.top = value;
                    this.NotifyPropChange( LayoutPropertyIds.Top ); 
                }
            }
        }


		/// <summary>
		/// Returns or sets the Width (in pixels) of the right inset.
		/// </summary>
        /// <value>The width of the right border (in pixels).</value>
        /// <remarks>
		/// <p class="body">
        /// The <b>Right</b> property specifies the Width (in pixels) of the right border.
        /// </p>
		/// <p class="body">
        /// A "Right" value of 0 (zero) will result in no right border being present.
        /// Negative values are not allowed.
        /// </p>
		/// </remarks>
		[LocalizedDescription( "LD_Insets_P_Right" )]
        public int Right
        {
            get
            {
                return this.right;
            }
            set
            {
                if ( value != this.right )
                {
                    if ( value < 0 )
                    {
                        throw new System.ArgumentOutOfRangeException("Right", value, "Right can not be less than 0." ); 
                    }
                    this.right = value;
                    this.NotifyPropChange( LayoutPropertyIds.Right ); 
                }
            }
        }


		/// <summary>
		/// Returns or sets the Height (in pixels) of the bottom inset.
        /// </summary>
        /// <value>The height of the bottom border (in pixels).</value>
		/// <remarks>
		/// <p class="body">
        /// The <b>Bottom</b> property specifies the Height (in pixels) of the bottom border.
        /// </p>
		/// <p class="body">
        /// A "Bottom" value of 0 (zero) will result in no bottom border being present.
        /// Negative values are not allowed.
        /// </p>
		/// </remarks>
		[LocalizedDescription( "LD_Insets_P_Bottom" )]
		public int Bottom 
        {
            get
            {
                return this.bottom;
            }
            set
            {
                if ( value != this.bottom )
                {
                    if ( value < 0 )
                    {
                        throw new System.ArgumentOutOfRangeException("Bottom", value, "Bottom can not be less than 0." ); 
                    }
                    this.bottom = value;
                    this.NotifyPropChange( LayoutPropertyIds.Bottom ); 
                }
            }
        }
		#endregion // Properties
		
		#region Methods

		#region Public Methods Not Associated With Properties

		#region Clone

		/// <summary>
        /// Returns a copy of this instance of Insets.
		/// </summary>
		/// <returns>An object that is a copy of the value of this 
        /// instance of <b>Insets</b>.</returns>
		public object Clone()
		{
			return new Insets( this.left,
                               this.top,
                               this.right,
                               this.bottom );
		}

        #endregion // Clone

        #region ToString Method

        /// <summary>
        /// Returns a string containing the left, top, right, and bottom 
        /// property values of this object.
        /// </summary>
        /// <returns>A string containing the left, top, right, and bottom 
        /// property values of this <b>Insets</b>.</returns>
        public override string ToString()
        {
            return string.Format( "[{0}, {1}, {2}, {3}]", 
                                  this.Left, 
                                  this.Top, 
                                  this.Right,
                                  this.Bottom );
        }

        #endregion ToString Method


		#endregion // Public Methods Not Associated With Properties

        #region Public/Internal Methods Associated With Properties

        /// <summary>
        /// Initializes this Insets with the Width of
        /// the inset that is along the left, top,
        /// right, and bottom borders.
        /// </summary>
        /// <param name="left">The thickness of the left border.</param>
        /// <param name="top">The thickness of the top border.</param>
        /// <param name="right">The thickness of the right border.</param>
        /// <param name="bottom">The thickness of the bottom border .</param>
		public void Initialize(
            int left,
            int top,
            int right,
            int bottom )
		{
            this.Left   = left;
            this.Top    = top;
            this.Right  = right;
            this.Bottom = bottom;
		}

		/// <summary>
		/// Copies the settings of the specified inset into this Inset.
		/// </summary>
		/// <param name="insets">The instance to copy the settings from</param>
		public void CopyFrom( Insets insets )
		{
			this.Initialize( insets.Left,
                             insets.Top,
                             insets.Right,
                             insets.Bottom );
		}

		/// <summary>
		/// Determines if any of the properties of this object should be serialized.
		/// </summary>
		/// <returns>True if any property should be serialized, false otherwise</returns>
		public bool ShouldSerialize()
		{
            return this.ShouldSerializeLeft()
                || this.ShouldSerializeRight()
                || this.ShouldSerializeTop()
                || this.ShouldSerializeBottom();
        }


        /// <summary>
        /// Returns True when the Left property is not equal to zero.
		/// </summary>
        /// <returns>True when the Left property is not equal to zero.</returns>
		protected bool ShouldSerializeLeft()
		{
            return 0 != this.left;
		}

        /// <summary>
        /// Returns True when the Right property is not equal to zero.
        /// </summary>
        /// <returns>True when the Right property is not equal to zero.</returns>
		protected bool ShouldSerializeRight()
		{
            return 0 != this.right;
		}

        /// <summary>
        /// Returns True when the Top property is not equal to zero.
        /// </summary>
        /// <returns>True when the Top property is not equal to zero.</returns>
		protected bool ShouldSerializeTop()
		{
            return 0 != this.top;
		}

        /// <summary>
        /// Returns True when the Bottom property is not equal to zero.
        /// </summary>
        /// <returns>True when the Bottom property is not equal to zero.</returns>
		protected bool ShouldSerializeBottom()
		{
            return 0 != this.bottom;
		}

		/// <summary>
        /// Resets all properties of this object to their default (0) value.
        /// </summary>
        public void Reset()
        {
            this.ResetLeft();
            this.ResetRight();
            this.ResetTop();
            this.ResetBottom();
        }

        /// <summary>
        /// Resets the Left property to its default value (0). It will have
        /// no affect if the value has already been set to the default value.
        /// </summary>
        public void ResetLeft()
        {
            this.Left = 0;
        }

        /// <summary>
        /// Resets the Right property to its default value (0). It will have
        /// no affect if the value has already been set to the default value.
        /// </summary>
        public void ResetRight()
        {
            this.Right = 0;
        }

        /// <summary>
        /// Resets the Top property to its default value (0). It will have
        /// no affect if the value has already been set to the default value.
        /// </summary>
        public void ResetTop()
        {
            this.Top = 0;
        }

        /// <summary>
        /// Resets the Bottom property to its default value (0). It will have
        /// no affect if the value has already been set to the default value.
        /// </summary>
        public void ResetBottom()
        {
            this.Bottom = 0;
        }

        #endregion // Public Methods Associated With Properties

		#region ISerializable Methods

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="System.Security.SecurityException">The caller does not have the 
        /// required permissions.</exception>
        [SecurityPermission( SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData(
            SerializationInfo info,          
            StreamingContext context )
		{
			// Serialize only the properties that differ from their defaults.
			//
            if ( this.ShouldSerializeLeft() )
            {
                Utils.SerializeProperty( info,
                    "Left",
                    this.left );
            }

            if ( this.ShouldSerializeRight() )
            {
                Utils.SerializeProperty( info,
                    "Right",
                    this.right );
            }

            if ( this.ShouldSerializeTop() )
            {
                Utils.SerializeProperty( info,
                    "Top",
                    this.top );
            }

            if ( this.ShouldSerializeBottom() )
            {
                Utils.SerializeProperty( info,
                    "Bottom",
                    this.bottom );
            }
		}
        
        #endregion ISerializable Methods

        #endregion // Methods

		#region Type Converter for Insets

		#region InsetsTypeConverter class

        /// <summary>
        /// <b>InsetsTypeConverter</b> class provides access to the type converter for Insets.
        /// </summary>
        public sealed class InsetsTypeConverter : ExpandableObjectConverter
        {
            #region GetPropertiesSupported

            /// <summary>
            /// Indicates that this type supports properties.
            /// </summary>
            /// <param name="context">The runtime environment's <see cref="ITypeDescriptorContext"/>. </param>
            /// <returns>Always returns true.</returns>
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            #endregion // GetPropertiesSupported

            #region GetProperties

            /// <summary>
            /// Returns a collection of PropertyDescriptors for
            /// this object's Left, Top, Right, and Bottom properties.
            /// </summary>
            /// <param name="context">The runtime environment's <see cref="ITypeDescriptorContext"/>.</param>
            /// <param name="value">an object cast to an <see cref="Insets"/></param>
            /// <param name="attributes">An array of attributes used as filters (not currently used in this method).</param>
            /// <returns>A <see cref="PropertyDescriptorCollection"/> containing PropertyDescriptors of Left, Top, Right, and Bottom properties.</returns>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
				PropertyDescriptorCollection sortedProps = null;
				Insets insets = value as Insets;
				if ( insets != null )
				{
					PropertyDescriptorCollection props = TypeDescriptor.GetProperties(insets);

					PropertyDescriptor [] pds = new PropertyDescriptor[4];
					int i = 0;
					foreach ( PropertyDescriptor pd in props )
					{
						switch ( pd.Name )
						{
							case "Left":
							case "Top":
							case "Right":
							case "Bottom":
								pds[i++] = pd;
								break;
						}
					}
					sortedProps = new PropertyDescriptorCollection (pds);
					sortedProps = sortedProps.Sort(new string[] {"Left", "Top", "Right", "Bottom"});
				}

				return sortedProps;
			}

            #endregion // GetProperties

        }

		#endregion // InsetsTypeConverter class

		#endregion // Type Converter for Insets
	}
}
