using System;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Defines an object that encapsulates the data associated with a specific alert.
    /// </summary>
    public class UltraDesktopAlertShowWindowInfo : ICloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDesktopAlertShowWindowInfo"/> class.
        /// </summary>
        public UltraDesktopAlertShowWindowInfo()
            : this( string.Empty, string.Empty, null )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDesktopAlertShowWindowInfo"/> class.
        /// </summary>
        /// <param name="caption">A <see cref="System.String"/> that is the caption of the alert window.</param>
        /// <param name="text">A <see cref="System.String"/> that is the body text of the alert window.</param>
        public UltraDesktopAlertShowWindowInfo( string caption, string text )
            : this( caption, text, null )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDesktopAlertShowWindowInfo"/> class.
        /// </summary>
        /// <param name="caption">A <see cref="System.String"/> that is the caption of the alert window.</param>
        /// <param name="text">A <see cref="System.String"/> that is the body text of the alert window.</param>
        /// <param name="image">An <see cref="System.Drawing.Image"/> that is to be displayed in the alert window.</param>
        public UltraDesktopAlertShowWindowInfo( string caption, string text, Image image )
        {
            UltraDesktopAlert.VerifyFormattedText( ref caption );
            UltraDesktopAlert.VerifyFormattedText( ref text );

            // Initialize members
            //
            this.caption = caption;
            this.text = text;
            this.image = image;
        }

        #endregion //Constructors

        #region Constructor Related

        #region OwningDesktopAlert

        /// <summary>
        /// Returns the <see cref="UltraDesktopAlert"/> that owns this object.
        /// </summary>
        public UltraDesktopAlert DesktopAlert
        {
            get
            {
                return this.owningDesktopAlert;
            }
        }

        internal void InitializeDesktopAlert( UltraDesktopAlert value )
        {
            this.owningDesktopAlert = value;
        }

        #endregion //OwningDesktopAlert

        #region Caption

        /// <summary>
        /// Gets/sets the caption to be displayed in the alert window. This is a settable property.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
                UltraDesktopAlert.VerifyFormattedText( ref this.caption );
            }
        }

        #endregion //Caption

        #region Data

        /// <summary>
        /// Gets/sets the user data for this object.
        /// </summary>
        public object Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        #endregion //Data

        #region FooterText

        /// <summary>
        /// Gets/sets the footer text to be displayed in the alert window. This is a settable property.
        /// </summary>
        public string FooterText
        {
            get
            {
                return this.footerText;
            }
            set
            {
                this.footerText = value;
                UltraDesktopAlert.VerifyFormattedText( ref this.footerText );
            }
        }

        #endregion //FooterText

        #region Image

        /// <summary>
        /// Gets/sets the <see cref="System.Drawing.Image"/> that is to be displayed on the alert window.
        /// </summary>
        public Image Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        #endregion //Image

        #region Key

        /// <summary>
        /// Gets/sets the key of this object.
        /// </summary>
        public string Key
        {
            get
            {
                return this.key;
            }

            set
            {
                this.key = value;
            }
        }

        #endregion //Key

        #region Pinned

        /// <summary>
        /// Determines whether the alert window is in a pinned state.
        /// </summary>
        public bool Pinned
        {
            get
            {
                return this.pinned;
            }
            set
            {
                this.pinned = value;
            }
        }

        #endregion //Pinned

        #region PinButtonVisible

        /// <summary>
        /// Determines if the pin button is visible.
        /// </summary>
        public bool PinButtonVisible
        {
            get
            {
                return this.pinButtonVisible;
            }
            set
            {
                this.pinButtonVisible = value;
            }
        }

        #endregion //PinButtonVisible

        #region Screen

        /// <summary>
        /// Gets/sets the screen on which the alert window is to be displayed. This is a settable property.
        /// </summary>
        public System.Windows.Forms.Screen Screen
        {
            get
            {
                return this.screen;
            }
            set
            {
                this.screen = value;
            }
        }

        #endregion //Screen

        #region ScreenLocation

        /// <summary>
        /// Gets/sets the <see cref="Point">screen co-ordinate</see> at which the alert window is to be displayed.
        /// </summary>
        public Point ScreenLocation
        {
            get
            {
                return this.screenLocation;
            }
            set
            {
                this.screenLocation = value;
            }
        }

        #endregion //ScreenLocation

        #region ScreenPosition

        /// <summary>
        /// Gets/sets the position on the computer screen at which the alert window is to be displayed.
        /// </summary>
        public ScreenPosition ScreenPosition
        {
            get
            {
                return this.screenPosition;
            }
            set
            {
                this.screenPosition = value;
            }
        }

        #endregion //ScreenPosition

        #region ScreenPositionResolved

        /// <summary>
        /// Returns the <see cref="ScreenPosition"/> at which the alert window will actually be displayed.
        /// </summary>
        /// <remarks>
        ///  If the <see cref="ScreenPosition"/> is set to <b>Default</b>, the alert window will be displayed at the bottom right of the screen.
        ///  Otherwise, it will be displayed at the value of the ScreenPosition property.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScreenPosition ScreenPositionResolved 
        {
            get
            { 
                ScreenPosition position = this.ScreenPosition;

                return position == Infragistics.Win.Misc.ScreenPosition.Default ? Infragistics.Win.Misc.ScreenPosition.BottomRight : position;
            }
        }

        #endregion //ScreenPosition

        #region Sound

        /// <summary>
        /// Gets or sets a sound object, sound file name, sound file or stream to play when the alert window is visible.
        /// </summary>
        public object Sound
        {
            get
            {
                return this.sound;
            }
            set
            {
                if (value != null)
                {
                    if (!(value is string) && 
                        !(value is System.IO.Stream) &&
                        !(value is System.Media.SystemSound) && 
                        !(value is SoundEvents) )
                    {
                        throw new Exception( SR.GetString("UltraDesktopAlertShowWindowInfo_Exception_SoundPropertyInvalidType") );
                    }
                }

                this.sound = value;
            }
        }

        #endregion //Sound

        #region Text

        /// <summary>
        /// Gets/sets the message to be displayed in the alert window. This is a settable property.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
                UltraDesktopAlert.VerifyFormattedText( ref this.text );
            }
        }

        #endregion //Text
				
		#endregion //Constructor Related

        #region AlertWindowButtons

        /// <summary>
        /// Holds <see cref="UltraDesktopAlertButton"/> instances that will be
        /// visible for this alert window info.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If the collection of visible alert buttons is empty then all the 
        /// alert buttons that belong to the <see cref="UltraDesktopAlert"/>
        /// will be visible.
        /// </p>
        /// </remarks>
        public DesktopAlertVisibleButtonsCollection VisibleAlertButtons
        {
            get
            {
                if ( this.visibleButtons == null )
                    this.visibleButtons = new DesktopAlertVisibleButtonsCollection( this );

                return this.visibleButtons;
            }
        } 

        internal bool HasCreatedVisibleAlertButtonsCollection
        {
            get { return null != this.visibleButtons; }
        }

        #endregion //AlertWindowButtons
				
		#region Misc Public

		#region Clone

        /// <summary>
		/// Returns a copy of this object with the specified key.
		/// </summary>
		/// <param name="key">Key for the new object.</param>
		/// <returns>Exact copy of this object.</returns>
		public UltraDesktopAlertShowWindowInfo Clone( string key )
		{
            UltraDesktopAlertShowWindowInfo newInfo = new UltraDesktopAlertShowWindowInfo();
			newInfo.InitializeFrom( this, null, key );

			return newInfo;
		} 

		#endregion //Clone

		#region InitializeFrom
		internal void InitializeFrom( UltraDesktopAlertShowWindowInfo source )
		{
			this.InitializeFrom( source, source.DesktopAlert, source.Key );
		}

		internal void InitializeFrom( UltraDesktopAlertShowWindowInfo source, UltraDesktopAlert newDesktopAlert, string newKey )
		{
			this.caption 			= source.caption;
			this.data				= source.data;
			this.footerText			= source.footerText;
			this.key				= newKey;
			this.image				= source.image;
			this.pinned				= source.pinned;
			this.pinButtonVisible	= source.pinButtonVisible;
			this.screen				= source.screen;
			this.screenLocation		= source.screenLocation;
			this.screenPosition		= source.screenPosition;
			this.sound				= source.sound;
			this.text				= source.text;
			this.owningDesktopAlert = newDesktopAlert;
		}
		#endregion //InitializeFrom

		#region Reset

        /// <summary>
        /// Resets all the properties of this instance at runtime.
        /// </summary>
        public void Reset()
        {
            this.caption			= string.Empty;
            this.data				= null;
            this.footerText			= string.Empty;
			this.key				= string.Empty;
			this.image				= null;
			this.pinned				= false;
            this.pinButtonVisible	= false;
            this.screen				= Infragistics.Win.Utilities.GetPrimaryScreen();
			this.screenLocation		= Point.Empty;
			this.screenPosition		= ScreenPosition.Default;
			this.sound				= string.Empty;
			this.text				= string.Empty;
            this.owningDesktopAlert = null;
        }

        #endregion //Reset

        #endregion //Misc Public

        #region Main Private Members

        private string				caption			= string.Empty;
		private object				data			= null;
        private string              footerText      = string.Empty;
		private string				key				= string.Empty;
		private Image				image			= null;
        private bool                pinned			= false;
        private bool				pinButtonVisible= false;
        private System.Windows.Forms.Screen screen	= Infragistics.Win.Utilities.GetPrimaryScreen();
        private Point				screenLocation	= Point.Empty;
		private ScreenPosition      screenPosition	= ScreenPosition.Default;
        private object              sound			= null;
		private string				text			= string.Empty;
        private UltraDesktopAlert owningDesktopAlert= null;
        private DesktopAlertVisibleButtonsCollection visibleButtons = null;

        #endregion //Main Private Members

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.Clone( string.Empty );
        }

        #endregion //ICloneable Members
    }
}
