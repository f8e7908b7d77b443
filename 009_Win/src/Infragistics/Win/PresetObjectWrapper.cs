using System;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Exposes ISupportPresets TypeConverter properties of an object as CustomPropertyDescriptors.
    /// </summary>
    public class PresetObjectWrapper : CustomTypeDescriptorAdapter
    {
        #region Private Variables

        private object objectToWrap;
        private bool includeLookProperties = true;
        private bool includeBehaviorProperties = true;
        private bool includeOtherProperties = true;

        #endregion // Private Variables

        #region Constructor

        /// <summary>
        /// Creates a new PresetObjectWrapper.
        /// </summary>
        /// <param name="objectToWrap"></param>
        /// <param name="includeLookProperties"></param>
        /// <param name="includeBehaviorProperties"></param>
        /// <param name="includeOtherProperties"></param>
        public PresetObjectWrapper(ISupportPresets objectToWrap, bool includeLookProperties, bool includeBehaviorProperties, bool includeOtherProperties)
            : base(objectToWrap)
        {
            this.objectToWrap = objectToWrap;
            this.includeBehaviorProperties = includeBehaviorProperties;
            this.includeLookProperties = includeLookProperties;
            this.includeOtherProperties = includeOtherProperties;

			// NOTE: Technically, we don't need to be calling the next line at all, since
			// in the Ctor of the base CustomTypeDescriptorAdapter class we call it already.
			// But nevertheless a user can keep calling this constructor and changing what
			// properties to wrap without re-creating the ObjectWrapper object, in which case
			// the cache of PropertyDescriptorsCollection would need to be invalidated everytime.
            // 
			TypeDescriptor.Refresh( this.objectToWrap );
        }

        #endregion // Constructor

        #region Properties

		/// <summary>
		/// Underlying object that was passed into the constructor.
		/// </summary>
		public object UnderlyingObject
		{
			get
			{
				return this.objectToWrap;
			}
		}

		#endregion // Properties

        #region Methods

        private static bool IsInList( string value, string[] list )
        {
            if ( list == null || list.Length == 0 )
                return false;

            foreach ( string s in list )
            {
                if ( value == s )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the String representation of this object.
        /// </summary>
        /// <returns>String representation of this object. </returns>
        public override string ToString()
        {
            if (this.objectToWrap != null)
                return this.objectToWrap.ToString();
            return string.Empty;
        }


        #endregion // Methods

        #region Overrides

        /// <summary>
        /// Used to inform the CustomTypeDescriptorAdapter whether a particular property should be included in the Properties collection.
        /// </summary>
        /// <param name="propertyDescriptor">The PropertyDescriptor that is about to be added to the properties collection.</param>
        /// <param name="attributes">The attributes that are to associated with the property</param>
        /// <returns></returns>
        protected override bool ShouldIncludeProperty(PropertyDescriptor propertyDescriptor, Attribute[] attributes)
        {
            //ShouldIncludeProperty called for each property even if nonPreset and only selecting presets.
            string[] lookProps = ((ISupportPresets)objectToWrap).GetPresetProperties(PresetType.Appearance);
            string[] behaviorProps = ((ISupportPresets)objectToWrap).GetPresetProperties(PresetType.Behavior);

            bool isLookProperty = IsInList(propertyDescriptor.Name, lookProps);
            bool isBehaviorProperty = IsInList(propertyDescriptor.Name, behaviorProps);
            return (includeLookProperties && isLookProperty) || (includeBehaviorProperties && isBehaviorProperty)||(includeOtherProperties && !isLookProperty && !isBehaviorProperty) ||
                   ((!isLookProperty) && (!isBehaviorProperty) && includeOtherProperties);
        }

        /// <summary>
        /// Invoked to allow dervived classes to wrap the value of specific properties.
        /// </summary>
        /// <param name="value">Value of the property</param>
        /// <returns></returns>
        protected override object WrapPropertyValue(object value)
        {
            if (value is ISupportPresets)
                return new PresetObjectWrapper((ISupportPresets)value, includeLookProperties, includeBehaviorProperties, includeOtherProperties);

            return value;
        }

        #endregion // Overrides
    }
}
