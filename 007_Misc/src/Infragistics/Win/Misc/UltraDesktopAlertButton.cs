using Infragistics.Shared;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Class that encapsulates alert button settings.
    /// </summary>
    [TypeConverter(typeof(Infragistics.Win.Misc.UltraDesktopAlertButton.UltraDesktopAlertButtonTypeConverter))]
    [Serializable]
    public class UltraDesktopAlertButton : KeyedSubObjectBase
    {
        #region Members

        #region Appearance

        private AppearanceHolder appearanceHolder = null;

        #endregion //Appearance

        #region Button Members

        private bool      enabled     = true;
        private string    toolTipText = string.Empty;
        private bool      visible     = true;

        #endregion //Button Members

        #region Misc Private Members

        private DesktopAlertButtonsCollection parentCollection = null;
						
		#endregion //Misc Private Members
				
		#endregion //Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDesktopAlertButton"/> class.
        /// </summary>
        public UltraDesktopAlertButton()
        {
        }

        #endregion //Constructor
        
        #region Base Class Overrides

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a sub object has changed. Used as a notification to the parent so that parent can in turn notify whoever is appropriate.
        /// </summary>
        /// <param name="propChange">An object that identifies the sub object that is generating this notification, the property of the sub object that was modified and a trace of all the sub objects that are between the immediate parent subobject and the source of the notification.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Get the property id in terms of DesktopAlertPropertyIds enum
            DesktopAlertPropertyIds propertyId = DesktopAlertPropertyIds.Undefined;

            if ( propChange.Source is AppearanceBase &&
                 this.HasAppearance &&
                propChange.Source == (object)this.appearanceHolder.RootAppearance )
                propertyId = DesktopAlertPropertyIds.Appearance;

            else if ( propChange.PropId is DesktopAlertPropertyIds )
                propertyId= (DesktopAlertPropertyIds)propChange.PropId;

            // If we could resolve the DesktopAlertPropertyIds, notify parent
            //
            if ( DesktopAlertPropertyIds.Undefined != propertyId )
                this.NotifyPropChange( propertyId, propChange );

            base.OnSubObjectPropChanged(propChange);
        }

        #endregion //OnSubObjectPropChanged

        #region OnDispose

        /// <summary>
        /// Called when the object is being disposed.
        /// </summary>
        protected override void OnDispose( )
        {
            if ( null != this.appearanceHolder )
            {
                appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearanceHolder = null;
            }

            base.OnDispose( );
        }

        #endregion //OnDispose

        #endregion //Base Class Overrides

        #region UltraDesktopAlertButton specific

        #region Collection

        /// <summary>
        /// Returns the <see cref="DesktopAlertButtonsCollection" /> to which this button belongs.
        /// </summary>
        public DesktopAlertButtonsCollection Collection
        {
            get
            {
                return this.parentCollection;
            }
        }

        #region InitCollection

        internal void InitCollection( DesktopAlertButtonsCollection value )
        {
            this.parentCollection = value;
        }

        #endregion //InitCollection

        #endregion //Collection

        #region DesktopAlert

        /// <summary>
        /// Returns the <see cref="UltraDesktopAlert"/> to which this button belongs.
        /// </summary>
        public UltraDesktopAlert DesktopAlert
        {
            get
            {
                return null != this.parentCollection ? this.parentCollection.DesktopAlert : null;
            }
        }
        
        #endregion //DesktopAlert

        #region Appearance

        /// <summary>
        /// Specifies the current default appearance for this button.
        /// </summary>
        [ LocalizedDescription("UltraDesktopAlertButton_P_Appearance") ]
        [ LocalizedCategory("LC_Appearance") ]
        public AppearanceBase Appearance
        {
            get
            {
                if ( this.appearanceHolder == null )
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // if the collection hasn't been assigned then initialize it to those of the alert
                if ( this.appearanceHolder.Collection == null && this.DesktopAlert != null )
                    this.appearanceHolder.Collection = this.DesktopAlert.Appearances;

                return this.appearanceHolder.Appearance;
            }

            set
            {
                if ( this.appearanceHolder == null )
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // if the collection hasn't been assigned then initialize it to those of the alert
                if ( this.appearanceHolder.Collection == null && this.DesktopAlert != null )
                    this.appearanceHolder.Collection = this.DesktopAlert.Appearances;

                if ( value != this.appearanceHolder.Appearance )
                {
                    this.appearanceHolder.Appearance = value;
                    this.NotifyPropChange( DesktopAlertPropertyIds.Appearance );
                }
            }
        }

        /// <summary>
        /// Returns whether an appearance has been created for the <see cref="Appearance"/> property.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasAppearance
        {
            get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Used by the dev. env. to determine if designer should persist the <see cref="Appearance"/> property.
        /// </summary>
        /// <returns>True if designer should persist the <see cref="Appearance"/> property, and false otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearance()
        {
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="Appearance"/> property to the default which is empty appearance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            if ( this.HasAppearance )
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange( DesktopAlertPropertyIds.Appearance );
            }
        }

        #endregion //Appearance

        #region Enabled

        /// <summary>
        /// Determines whether the button can respond to user interaction.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if ( value != this.enabled )
                {
                    this.enabled = value;
                    this.NotifyPropChange( DesktopAlertPropertyIds.Enabled );
                }
            }
        }

        /// <summary>
        /// Used by the dev. env. to determine if the designer should persist the <see cref="Enabled"/> property.
        /// </summary>
        /// <returns>True if designer should persist the <see cref="Enabled"/> property, and false otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeEnabled()
        {
            return !this.enabled;
        }

        /// <summary>
        /// Resets the <see cref="Enabled"/> property to the default value of true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEnabled()
        {
            this.Enabled = true;
        }

        #endregion //Enabled

        #region ToolTip

        /// <summary>
        /// Value that was specified for the ToolTip of this button.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                return this.toolTipText;
            }
            set
            {
                if ( value != this.toolTipText )
                {
                    this.toolTipText = value;
                    this.NotifyPropChange( DesktopAlertPropertyIds.ToolTipText );
                }
            }
        }

        /// <summary>
        /// Used by the dev. env. to determine if the designer should persist the <see cref="ToolTipText"/> property.
        /// </summary>
        /// <returns>True if designer should persist the <see cref="ToolTipText"/> property, and false otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeToolTipText()
        {
            return null != this.toolTipText && this.toolTipText.Length > 0;
        }

        /// <summary>
        /// Resets the <see cref="ToolTipText"/> property to the default value of empty string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipText()
        {
            this.ToolTipText = string.Empty;
        }

        #endregion ToolTip

        #region Visible

        /// <summary>
        /// Indicates whether the button is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if ( value != this.visible )
                {
                    this.visible = value;
                    this.NotifyPropChange( DesktopAlertPropertyIds.Visible );
                }
            }
        }

        /// <summary>
        /// Used by the dev. env. to determine if the designer should persist the <see cref="Visible"/> property.
        /// </summary>
        /// <returns>True if designer should persist the <see cref="Visible"/> property, and false otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeVisible()
        {
            return !this.visible;
        }

        /// <summary>
        /// Resets the <see cref="Visible"/> property to the default value of true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }

        #endregion //Visible

        #region Misc Public

        /// <summary>
        /// Used by the dev. env. to determine if designer should persist any of this object's properties.
        /// </summary>
        /// <returns>True if designer should persist the <see cref="UltraDesktopAlertButton"/> instance's state.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeAppearance()    ||
                   this.ShouldSerializeEnabled()       ||
                   this.ShouldSerializeKey()           ||
                   this.ShouldSerializeTag()           ||
                   this.ShouldSerializeToolTipText()   ||
                   this.ShouldSerializeVisible();
        }

        /// <summary>
        /// Resets all the properties of this instance at runtime.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void Reset()
        {
            this.ResetAppearance();
            this.ResetEnabled();
            this.ResetKey();
            this.ResetTag();
            this.ResetToolTipText();
            this.ResetVisible();
        }

        #endregion //Misc Public

        #region UltraDesktopAlertButtonTypeConverter class

        /// <summary>
        /// Type converter for the <see cref="UltraDesktopAlertButton"/> class.
        /// </summary>
        public sealed class UltraDesktopAlertButtonTypeConverter : TypeConverter
        {
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="destinationType">A System.Type that represents the type you want to convert to.</param>
            /// <returns>True if this  converter can perform the conversion.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Method that handles instance descriptors.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value">Value to convert.</param>
            /// <param name="destinationType">Destination type.</param>
            /// <returns></returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
            {
                if (null == destinationType)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));

                if (destinationType == typeof(InstanceDescriptor) && value is UltraDesktopAlertButton)
                {
                    ConstructorInfo ctor = value.GetType().GetConstructor( new Type[0] );
                    
                    if (ctor != null)
                        return new InstanceDescriptor(ctor, new object[0], false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            } 
        }

        #endregion //UltraDesktopAlertButtonTypeConverter
				
		#endregion //UltraDesktopAlertButton specific
    }
}
