using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using System.Globalization;
using Infragistics.Win;

using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// Object surrogate for scroll bar properties.
    /// </summary>
	[ Serializable ]
	public class ScrollBarInfo : SubObjectBase 
	{
		#region Constants

        internal const Orientation orientationDefault = Orientation.Horizontal;
		private const int  minimumDefault = 0;
		private const int  maximumDefault = 100;
		private const int  scrollValueDefault = 0;
		private const int  smallChangeDefault = 1;
		private const int  largeChangeDefault = 10;
        public  const int  MinimumThumbSize = 8;
        private const RightToLeft rightToLeftDefault = RightToLeft.No;
		private const bool showFocusDefault = false;
		private const bool autoDisableDefault = false;
        private const int  AutoRepeatDelayDefault = 50;
		private const bool PriorityScrollingDefault = false;

		#endregion //Constants	               

		#region Member Variables
        
        // Event handlers 
        private EventHandler enableChangedHandler;
        private SubObjectDisposedEventHandler subObjectDisposedHandler;
        private EventHandler rightToLeftChangedHandler;

		private Orientation orientation;
		private int  minimum = minimumDefault;
		private int  maximum = maximumDefault;
		private int  scrollValue = 0;
        private int  thumbDragScrollValue = 0;
		
		// Event registration for preferences changes.
        private UserPreferenceChangedEventHandler userPreferenceChangedHandler = null;

		private int smallChange = smallChangeDefault;
		private int largeChange = largeChangeDefault;
        private int valueAtStartDrag;
        private int offsetAtStartDrag = 0;
		private ScrollBarLook scrollBarLook = null;
        private RightToLeft rightToLeft = rightToLeftDefault;
        private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
        private Size scrollThumbSize = new Size( -1, -1 );
		private int scrollThumbSizeVersion = int.MinValue + 1;
		private int lastScrollThumbSizeVersion = int.MinValue;
        private Control owningControl;
        private bool enabled = true;
        private bool draggingThumb;
		private bool showsFocus = showFocusDefault;
		private AppearancesCollection appearances;
        private Size scrollButtonSize;
		private bool visible = true;
		private bool autoDisable = autoDisableDefault;
        private int autoRepeatDelay = AutoRepeatDelayDefault;
		private bool scrollCancelled = false;
		private bool preventScrollNotifications = false;
		private bool scrollInProgress = false;
        private bool priorityScrolling = PriorityScrollingDefault;
		private bool forceMouseOverBorders;
		private bool autoFocus = true;

        // Event sink object for user pref change.
        private UserPrefChangedEventSink userPreferenceEventSink;

		private WeakReference scrollBarElement;
		private Rectangle lastThumbRect;
		private string accessibleDescription = null;
		private string accessibleName = null;
        private ScrollBarViewStyle viewStyle;

        private Bitmap office2007HorizontalScrollThumbImage;
        private Bitmap office2007VerticalScrollThumbImage;
        private Bitmap scenicRibbonHorizontalScrollThumbImage;
        private Bitmap scenicRibbonVerticalScrollThumbImage;
        private Bitmap windowsVistaHorizontalScrollThumbNormalImage;
        private Bitmap windowsVistaHorizontalScrollThumbHotTrackedImage;
        private Bitmap windowsVistaHorizontalScrollThumbPressedImage;
        private Bitmap windowsVistaVerticalScrollThumbNormalImage;
        private Bitmap windowsVistaVerticalScrollThumbHotTrackedImage;
        private Bitmap windowsVistaVerticalScrollThumbPressedImage;

		#endregion //Member Variables

		#region Constructors

        public ScrollBarInfo( Control owningControl, Orientation orientation, AppearancesCollection appearances )
        {
            this.Activate( owningControl );
            
            this.appearances = appearances;

            try
            {
                this.InitUserPreferenceChanged();
            }
            catch{}

            this.orientation = orientation;

            this.scrollButtonSize = new Size( SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight );
        }

        /// <summary>
        /// Returns the control that owns this ScrollBarInfo instance.
        /// </summary>
        public Control OwningControl
        {
            get
            {
                return this.owningControl;
            }
        }

		#endregion //Constructors

		#region ScrollBarInfo Properties

		#region Orientation

		/// <summary>
		/// Sets/gets the orientation of the scroll bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Orientation is a Horizontal or Vertical value; <b>Default</b> is Horizontal.</p>
		/// </remarks>
        [LocalizedCategory( "LC_Appearance" )]
        [LocalizedDescription( "LD_ScrollBarInfo_P_Orientation" )]
		public Orientation Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				if ( value != this.orientation )
				{
					if ( !Enum.IsDefined( typeof( Orientation ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof(Orientation) );

					this.orientation = value;

					// We should force a recalculation of the scroll thumb.  We do that
					// by invalidating the version number used to cache the scroll
					// thumb size.  Since we increment the version number, it could end up
					// with the same value it had when the scroll thumb size was computed
					// if we increment it enough times.
					//
					this.ScrollThumbVersionChanged();

					this.NotifyPropChange( ScrollBarPropertyIds.Orientation );
				}
			}
		}

		/// <summary>
		/// Indicates whether or not the <see cref="Orientation"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeOrientation()
		{
			return this.orientation != Orientation.Horizontal;
		}

		/// <summary>
		/// Resets the <see cref="Orientation"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetOrientation()
		{
			this.Orientation = Orientation.Horizontal;
		}

		#endregion //Orientation

		#region Minimum		

		/// <summary>
		/// Sets/gets the value of the minimum property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Minimum is an Integer with a <b>Default</b> value of 0.</p>
		/// <p class="body">You can set the minimum smaller than the current maximum value, but not 
		/// greater than it. If you set the minimum value greater than the maximum value, the maximum 
		/// will be automatically adjusted lower to equal the minimum value. Similarly, if you decrease the 
		/// maximum value to a value smaller than the minimum value, the minimum value will be automatically 
		/// adjusted lower to equal the maximum value.</p>
		/// <p class="body">The value of the minimum property is reflected by the upper limit of the valid value range 
		/// for the control.</p>
		/// </remarks>
        [RefreshProperties( RefreshProperties.All )]
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription( "LD_ScrollBarInfo_P_Minimum" )]
		public int Minimum
		{
			get
			{
				return minimum;
			}
			set
			{
				
				if ( value != this.minimum )
				{
					if ( value > this.maximum )
						this.Maximum = value;

					this.minimum = value;

					// Make sure the value property remains in range.
					//
					if ( this.Value < this.minimum )
						this.Value = this.minimum;

					// We should force a recalculation of the scroll thumb.  We do that
					// by invalidating the version number used to cache the scroll
					// thumb size.  Since we increment the version number, it could end up
					// with the same value it had when the scroll thumb size was computed
					// if we increment it enough times.
					//
					this.ScrollThumbVersionChanged();

					this.NotifyPropChange( ScrollBarPropertyIds.Minimum );
				}
			}
		}

		/// <summary>
		/// Indicates whether or not the <see cref="Minimum"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinimum()
		{
			return this.Minimum != minimumDefault;
		}

		/// <summary>
		/// Resets the <see cref="Minimum"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinimum()
		{
			// Do not use the default value of minimum. Instead use 
			// Math.Min with the maximum to ensure that minimum is less than
			// the maximum
			// 
			this.Minimum = Math.Min( minimumDefault, this.Maximum );
		}

		#endregion //Minimum

		#region Maximum

		/// <summary>
		/// Sets/gets the value of the maximum property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Maximum is an Integer with a <b>Default</b> value of 100.</p>
		/// </remarks>
        [LocalizedDescription( "LD_ScrollBarInfo_P_Maximum" )]
		[LocalizedCategory("LC_Behavior")]
        [RefreshProperties( RefreshProperties.All )]
		public int Maximum
		{
			get
			{
				return maximum;
			}
			set
			{
				if ( value != this.maximum )
				{
					if ( value < this.minimum )
						this.Minimum = value;

					this.maximum = value;

					// Make sure the value property remains in range.
					//
					if ( this.Value > this.maximum )
						this.Value = this.maximum;

					// We should force a recalculation of the scroll thumb.  We do that
					// by invalidating the version number used to cache the scroll
					// thumb size.  Since we increment the version number, it could end up
					// with the same value it had when the scroll thumb size was computed
					// if we increment it enough times.
					//
					this.ScrollThumbVersionChanged();

					this.NotifyPropChange( ScrollBarPropertyIds.Maximum );
				}
			}
		}

		/// <summary>
		/// Indicates whether or not the <see cref="Maximum"/> property should be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeMaximum()
		{
			return this.Maximum != maximumDefault;
		}

		/// <summary>
		/// Resets the <see cref="Maximum"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaximum()
		{
			this.Maximum = maximumDefault;
		}

		#endregion //Maximum

        #region Value

		/// <summary>
		/// Sets/gets the value of the scroll bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Value is an Integer with a <b>Default</b> value of 0.</p>
		/// <p class="note">Note: The scroll bar control will throw an exception if you attempt to set the maximum, or value properties
		/// to a value outside their respective ranges.  The range of allowable values is minimum <= value <= maximum.</p>
		/// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription( "LD_ScrollBarInfo_P_Value" )]
		[ Bindable( true ) ]
		public int Value
		{
			get
			{
				return this.scrollValue;
			}
			set
			{
				if ( this.scrollValue != value )
				{
					if ( value > this.Maximum || value < this.Minimum )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_106"), SR.GetString("LE_ArgumentOutOfRangeException_107") );

					this.scrollValue = value;

					this.NotifyPropChange( ScrollBarPropertyIds.Value );
					
					this.OnValueChanged( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Indicates whether or not the <see cref="Value"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValue()
		{
			return this.scrollValue != scrollValueDefault;
		}

		/// <summary>
		/// Resets the <see cref="Value"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetValue()
		{
			this.Value = Minimum;
		}

		#endregion //Value

		#region SmallChange

		/// <summary>
		/// Sets/gets the value by which the scroll bar increments or decrements when you use the keyboard or mouse.
		/// </summary>
		/// <remarks>
		/// <p class="body">SmallChange is an Integer with a <b>Default</b> value of 1.</p>
		/// <p class="body">When you click on one of the scroll bar's arrow buttons, the <i>value</i> of the scroll bar will increment or decrement 
		/// by the amount assigned to this property.</p>
		/// </remarks>
        [LocalizedDescription( "LD_ScrollBarInfo_P_SmallChange" )]
        [LocalizedCategory("LC_Behavior")]
		public int SmallChange
		{
			get
			{
				return Math.Min( this.smallChange, this.LargeChange );
			}
			set
			{
				if ( value != this.smallChange )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_110"), SR.GetString("LE_ArgumentOutOfRangeException_111") );
                    
                    this.smallChange = value;

					this.NotifyPropChange( ScrollBarPropertyIds.SmallChange );
				}
			}
		}

		/// <summary>
		/// Indicates whether or not the <see cref="SmallChange"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSmallChange()
		{
			return this.SmallChange != smallChangeDefault;
		}

		/// <summary>
		/// Resets the <see cref="SmallChange"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSmallChange()
		{
			this.SmallChange = smallChangeDefault;
		}

		#endregion //SmallChange

		#region LargeChange

		/// <summary>
		/// Sets/gets the value by which the scroll bar increments or decrements when you use the keyboard or the mouse.
		/// </summary>
		/// <remarks>
		/// <p class="body">LargeChange is an Integer with a <b>Default</b> value of 10.</p>
		/// <p class="body">When you click within a scroll bar below the <i>thumb</i>, or above the thumb, 
		/// the <i>value</i> of the scroll bar will increment or decrement by the amount assigned to this property.</p>
		/// </remarks>
        [LocalizedDescription( "LD_ScrollBarInfo_P_LargeChange" )]
        [LocalizedCategory("LC_Behavior")]
        [RefreshProperties( RefreshProperties.All )]
		public int LargeChange
		{
			get
			{
				return Math.Min( this.largeChange, this.Maximum - this.Minimum + 1 );
			}
			set
			{
				if ( value != this.largeChange )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_112"), SR.GetString("LE_ArgumentOutOfRangeException_111") );

					this.largeChange = value;

					// We should force a recalculation of the scroll thumb.  We do that
					// by invalidating the version number used to cache the scroll
					// thumb size.  Since we increment the version number, it could end up
					// with the same value it had when the scroll thumb size was computed
					// if we increment it enough times.
					//
					this.ScrollThumbVersionChanged();

					this.NotifyPropChange( ScrollBarPropertyIds.LargeChange );
				}

			}
		}

		/// <summary>
		/// Indicates whether or not the <see cref="LargeChange"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLargeChange()
		{
			return this.LargeChange != largeChangeDefault;
		}

		/// <summary>
		/// Resets the <see cref="LargeChange"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetLargeChange()
		{
			this.LargeChange = largeChangeDefault;
		}

		#endregion //LargeChange

        #endregion //ScrollBarInfo Properties

		#region Non-Serialized Properties

        #region SubObjectDisposedHandler

        private SubObjectDisposedEventHandler SubObjectDisposedHandler
        {
            get
            {
                if (null == this.subObjectDisposedHandler)
                    this.subObjectDisposedHandler = new SubObjectDisposedEventHandler(this.OnSubObjectDisposed);

                return this.subObjectDisposedHandler;
            }
        }

        #endregion SubObjectDisposedHandler

		#region ScrollBarLook

		/// <summary>
		/// Accesses the scroll bar look properties.
		/// </summary>
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				if (this.scrollBarLook == null || this.scrollBarLook.Disposed)
				{
                    if ( this.scrollBarLook != null ) 
                    {
                        this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        this.scrollBarLook.SubObjectDisposed -= this.SubObjectDisposedHandler;
                    }

					this.scrollBarLook = new ScrollBarLook( this.appearances );

                    this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    this.scrollBarLook.SubObjectDisposed += this.SubObjectDisposedHandler;
				}
				
				return this.scrollBarLook;
			}
			set
			{
				if (this.scrollBarLook != value)
				{
					if (scrollBarLook != null) 
					{
                        this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        this.scrollBarLook.SubObjectDisposed -= this.SubObjectDisposedHandler;
					}

					this.scrollBarLook = value;

                    if ( this.scrollBarLook != null )
                    {
                        this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        this.scrollBarLook.SubObjectDisposed += this.SubObjectDisposedHandler;

                        if ( this.appearances != null )
                            this.scrollBarLook.InitializeAppearances( this.appearances );
                    }

					this.NotifyPropChange( ScrollBarPropertyIds.ScrollBarLook );
				}
			}
		}

        /// <summary>
        /// Indicates whether or not the <see cref="ScrollBarLook"/> property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeScrollBarLook()
        {
            return null != this.scrollBarLook && this.scrollBarLook.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ScrollBarLook"/> to default.
        /// </summary>
        public void ResetScrollBarLook()
        {
            if (null != this.scrollBarLook)
                this.scrollBarLook.Reset();
        }

		#endregion //ScrollBarLook

        #region RightToLeft

        private RightToLeft RightToLeft
        {
            get
            {
                return rightToLeft;
            }
        }

        #endregion //RightToLeft

        #region ButtonStyle

        /// <summary>
        /// Returns or sets the button style of the scroll bar buttons. If set to Default,
        /// ScotBarButton role's ButtonStyle is used. If that is set to Default then
        /// Flat style is used.
        /// </summary>
        [LocalizedDescription("LD_ScrollBarInfo_P_ButtonStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementButtonStyle ButtonStyle
        {
            get
            {
                return this.buttonStyle;
            }
            set
            {
                if ( this.buttonStyle != value )
                {
                    if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
                        throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle ) );

                    this.buttonStyle = value;

                    this.NotifyPropChange( ScrollBarPropertyIds.ButtonStyle );
                }
            }
        }

        /// <summary>
        /// Indicates whether or not the <see cref="ButtonStyle"/> property should be serialized.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public bool ShouldSerializeButtonStyle()
        {
            return this.buttonStyle != UIElementButtonStyle.Default;
        }

		/// <summary>
		/// Resets the <see cref="ButtonStyle"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetButtonStyle()
        {
            this.ButtonStyle = UIElementButtonStyle.Default;
        }

        /// <summary>
        /// Returns the resolved value of the ButtonStyle property i.e. if it's default then
        /// it returns the button style that is applicable.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        [Obsolete("This property has been deprecated since additional information is required to calculate the resolved value. Use the GetButtonStyleResolved method instead.")]
        public UIElementButtonStyle ButtonStyleResolved
        {
            get
            {
                if ( UIElementButtonStyle.Default == ButtonStyle )
                    return UIElementButtonStyle.Button3D;

                return ButtonStyle;
            }
        }

        #endregion //ButtonStyle

        #region RightToLeftChangedHandler

        private EventHandler RightToLeftChangedHandler
        {
            get
            {
                if ( this.rightToLeftChangedHandler == null )
                    this.rightToLeftChangedHandler = new EventHandler(this.OnRightToLeftChanged);

                return this.rightToLeftChangedHandler;
            }
        }

        #endregion //RightToLeftChangedHandler

        #region EnableChangedHandler

        private EventHandler EnableChangedHandler
        {
            get
            {
                if ( this.enableChangedHandler == null )
                    this.enableChangedHandler = new EventHandler(this.OnEnabledChanged);

                return this.enableChangedHandler;
            }
        }

        #endregion //EnableChangedHandler
        
        #region IsThumbInDrag

        /// <summary>
        /// Returns true if the thumb is in drag mode.
        /// </summary>
        public bool IsThumbInDrag
        {
            get
            {
                return draggingThumb;
            }
        }

        #endregion //IsThumbInDrag

		#region ShowsFocus

		/// <summary>
		/// Sets/gets whether the scroll bar will show the focus rect whenever it has focus.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool ShowsFocus
		{
			get
			{
				return this.showsFocus;
			}
			set
			{
				if ( this.showsFocus != value )
				{
					this.showsFocus = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ShowsFocus );
				}
			}
		}

		#endregion //ShowsFocus

		#region Visible

		/// <summary>
		/// Sets/gets whether the scroll bar is visible.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( this.visible != value )
				{
					this.visible = value;

					this.NotifyPropChange( ScrollBarPropertyIds.Visible );
				}
			}
		}

		#endregion //Visible

		#region MaximumDragValue

		/// <summary>
		/// The maximum value that can be assigned to the scrollbar by a drag.  This value
		/// is smaller than maximum by an amount equal to the largechange value.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int MaximumDragValue
		{
			get
			{
				int maxValue = this.Maximum - this.LargeChange + 1;

				return Math.Max(this.Minimum, Math.Min( maxValue, this.Maximum ));
			}
		}

		#endregion //MaximumDragValue

		#region Enabled

		/// <summary>
		/// Sets/gets whether the scroll bar is enabled.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;

					this.NotifyPropChange( ScrollBarPropertyIds.Enabled );
				}
			}
		}
		/// <summary>
		/// Returns if the resolved state of the Enabled property.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool EnabledResolved 
		{
			get
			{
				if ( !this.enabled )
					return false;

				if ( !this.autoDisable )
					return true;

				int scrollableRange = this.Maximum - this.Minimum + 1;
				return scrollableRange > this.LargeChange;
			}
		}

		#endregion //Enabled

		#region AutoDisable

		/// <summary>
		/// Sets/gets whether the scroll bar will automatically disable itself when it's range of values is smaller than it's visible area. 
		/// </summary>
        [LocalizedDescription("LD_ScrollBarInfo_P_AutoDisable")]
        [LocalizedCategory("LC_Behavior")]
		public bool AutoDisable
		{
			get
			{
				return this.autoDisable;
			}
			set
			{
				if ( this.autoDisable != value )
				{
					this.autoDisable = value;

					this.NotifyPropChange( ScrollBarPropertyIds.AutoDisable );
				}
			}
		}

		/// <summary>
		/// Indicates whether or not the <see cref="AutoDisable"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAutoDisable()
		{
            return this.autoDisable;
		}

		/// <summary>
		/// Resets the <see cref="AutoDisable"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAutoDisable()
		{
			this.AutoDisable = autoDisableDefault;
		}

		#endregion //AutoDisable

		#region IsScrollCancelled

		/// <summary>
		/// Returns if the scrolling has cancelled. When CancelScroll is called on the scrollbar, this 
		/// flag is set to true. And the ScrollBarUIElement resets this flag when handling the 
		/// ThumbDragEnd.
		/// </summary>
		[Browsable(false)]
		public bool IsScrollCancelled
		{
			get
			{
				return this.scrollCancelled;
			}
		}

		#endregion //IsScrollCancelled
        
        #region IsScrollInProgress

        /// <summary>
		/// Determines whether scrolling is currently in progress.
		/// </summary>
		[Browsable(false)]
		public bool IsScrollInProgress
        {
			get
            {
				return this.scrollInProgress;
            }
        }

		#endregion //IsScrollInProgress

		#region AutoRepeatDelay

		/// <summary>
		/// Sets/gets delay in milliseconds between the auto-repeating clicks when one of the scroll buttons 
		/// is clicked and held down (or if a down-arrow DownArrowKey is pressed and held down.)
		/// </summary>
		[ DefaultValue( AutoRepeatDelayDefault ) ]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription( "LD_ScrollBarInfo_P_AutoRepeatDelay" )]
        public int AutoRepeatDelay
        {
			get
            {
				return this.autoRepeatDelay;
            }
			set
            {
				if ( this.autoRepeatDelay != value )
                {
					if ( value < 0 )
						throw new NotSupportedException( SR.GetString("LE_NotSupportedException_113") );

					this.autoRepeatDelay = value;

					this.NotifyPropChange( ScrollBarPropertyIds.AutoRepeatDelay );
                }
            }
        }

		#endregion //AutoRepeatDelay

		#region PriorityScrolling

		/// <summary>
        /// Sets/gets whether we need to change the value property only after the scroll has finished.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription( "LD_ScrollBarInfo_P_PriorityScrolling" )]
        [DefaultValue( PriorityScrollingDefault )]
        public bool PriorityScrolling
        {
			get
            {
                return this.priorityScrolling;
            }
			set
            {
                if ( this.priorityScrolling != value )
                {
                    this.priorityScrolling = value;
                    this.NotifyPropChange( ScrollBarPropertyIds.PriorityScrolling );
                }
            }
        }

		#endregion //PriorityScrolling

		#region ForceMouseOverBorders

		internal bool ForceMouseOverBorders
		{
			get
            {
				return this.forceMouseOverBorders;
            }
			set
            {
				this.forceMouseOverBorders = value;
            }
        }

		#endregion //ForceMouseOverBorders

		#region ScrollBarElement

		internal UIElement ScrollBarElement
		{
			get
            {
				return Utilities.GetWeakReferenceTarget( this.scrollBarElement ) as UIElement;
            }
			set
            {
				this.scrollBarElement = new WeakReference( value );
            }
        }

		#endregion //ScrollBarElement

		#region ThumbRect

		internal Rectangle ThumbRect
        {
			get
            {
				return lastThumbRect;
            }
        }

		#endregion //ThumbRect

		#region AccessibleName

		/// <summary>
		/// Sets/gets the accessible name.
		/// </summary>
		[ DefaultValue( null ) ]
		public string AccessibleName
		{
			get
            {
				return this.accessibleName;
            }
			set
            {
				this.accessibleName = value;
            }
        }

		#endregion //AccessibleName

		#region AccessibleDescription

		/// <summary>
		/// Sets/gets the accessible description.
		/// </summary>
		[ DefaultValue( null ) ]
		public string AccessibleDescription
		{
			get
            {
				return this.accessibleDescription;
            }
			set
            {
				this.accessibleDescription = value;
            }
        }

		#endregion //AccessibleDescription

		#region SetFocusOnClick

		/// <summary>
		/// Determines whether to focus the owning control when a mouse click
		/// is performed on the scrollbar.
        /// Note, if AllowMultiElementFocus is not turned on and the owning
        /// control is part of a larger UI (such as multiple ultra grids), then
        /// setting this property to true (it is false by default) may throw off
        /// the app-style/theme based coloring of the ultra grids. To get around
        /// that issue, you can turn on the AllowMultiElementFocus property. This
        /// will ensure that the ultra grids are notified of gaining focus and they
        /// can update the colorings.
		/// </summary>
		[Browsable(false)]
		public bool SetFocusOnClick
		{
			get
			{
				return this.autoFocus;
			}
			set
			{
				this.autoFocus = value;
			}
		}

		#endregion //SetFocusOnClick

        #region ViewStyle

        /// <summary>
        /// Returns or sets the view style of the ScrollBar component. Similar to ViewStyle.
        /// </summary>
        public ScrollBarViewStyle ViewStyle
        {
            get
            {
                return this.viewStyle;
            }
            set
            {
                if ( this.viewStyle != value )
                {
                    if ( !Enum.IsDefined( typeof( ScrollBarViewStyle ), value ) )
                        throw new InvalidEnumArgumentException( "value", (int)value, typeof( ScrollBarViewStyle ) );

                    this.viewStyle = value;
                    this.NotifyPropChange( ScrollBarPropertyIds.ViewStyle );
                }
            }
        }

        /// <summary>
        /// Indicates whether or not the <see cref="ViewStyle"/> property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeViewStyle()
        {
            return this.viewStyle != ScrollBarViewStyle.Default;
        }

        /// <summary>
        /// Resets the <see cref="ViewStyle"/> property to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetViewStyle()
        {
            this.viewStyle = ScrollBarViewStyle.Default;
        }

        #endregion //ViewStyle

        #region Office2007HorizontalScrollThumbImage

        internal Bitmap Office2007HorizontalScrollThumbImage
        {
            get
            {
                if ( null == this.office2007HorizontalScrollThumbImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.UltraScrollBarHorizontalGrip.bmp" );
                    this.office2007HorizontalScrollThumbImage = new Bitmap( imageStream );
                    this.office2007HorizontalScrollThumbImage.MakeTransparent( Color.Magenta );
                }

                return this.office2007HorizontalScrollThumbImage;
            }
        }

        #endregion //Office2007HorizontalScrollThumbImage

        #region Office2007VerticalScrollThumbImage

        internal Bitmap Office2007VerticalScrollThumbImage
        {
            get
            {
                if ( null == this.office2007VerticalScrollThumbImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.UltraScrollBarVerticalGrip.bmp" );
                    this.office2007VerticalScrollThumbImage = new Bitmap( imageStream );
                    this.office2007VerticalScrollThumbImage.MakeTransparent( Color.Magenta );
                }

                return this.office2007VerticalScrollThumbImage;
            }
        }

        #endregion //Office2007VerticalScrollThumbImage

        #region ScenicRibbonHorizontalScrollThumbImage

        internal Bitmap ScenicRibbonHorizontalScrollThumbImage
        {
            get
            {
                if ( null == this.scenicRibbonHorizontalScrollThumbImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.ScenicRibbonScrollBarHorizontalThumb.png" );
                    this.scenicRibbonHorizontalScrollThumbImage = new Bitmap( imageStream );
                }
                
                return this.scenicRibbonHorizontalScrollThumbImage;
            }
        }

        #endregion //ScenicRibbonHorizontalScrollThumbImage

        #region ScenicRibbonVerticalScrollThumbImage

        internal Bitmap ScenicRibbonVerticalScrollThumbImage
        {
            get
            {
                if ( null == this.scenicRibbonVerticalScrollThumbImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.ScenicRibbonScrollBarVerticalThumb.png" );
                    this.scenicRibbonVerticalScrollThumbImage = new Bitmap( imageStream );
                }

                return this.scenicRibbonVerticalScrollThumbImage;
            }
        }

        #endregion //ScenicRibbonVerticalScrollThumbImage

        #region WindowsVistaHorizontalScrollThumbNormalImage

        internal Bitmap WindowsVistaHorizontalScrollThumbNormalImage
        {
            get
            {
                if ( null == this.windowsVistaHorizontalScrollThumbNormalImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.WindowsVistaScrollBarHorizontalThumbNormal.png" );
                    this.windowsVistaHorizontalScrollThumbNormalImage = new Bitmap( imageStream );
                }

                return this.windowsVistaHorizontalScrollThumbNormalImage;
            }
        }

        #endregion //WindowsVistaHorizontalScrollThumbNormalImage

        #region WindowsVistaHorizontalScrollThumbHotTrackedImage

        internal Bitmap WindowsVistaHorizontalScrollThumbHotTrackedImage
        {
            get
            {
                if ( null == this.windowsVistaHorizontalScrollThumbHotTrackedImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.WindowsVistaScrollBarHorizontalThumbHotTracked.png" );
                    this.windowsVistaHorizontalScrollThumbHotTrackedImage = new Bitmap( imageStream );
                }
                
                return this.windowsVistaHorizontalScrollThumbHotTrackedImage;
            }
        }

        #endregion //WindowsVistaHorizontalScrollThumbHotTrackedImage

        #region WindowsVistaHorizontalScrollThumbPressedImage

        internal Bitmap WindowsVistaHorizontalScrollThumbPressedImage
        {
            get
            {
                if ( null == this.windowsVistaHorizontalScrollThumbPressedImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.WindowsVistaScrollBarHorizontalThumbPressed.png" );
                    this.windowsVistaHorizontalScrollThumbPressedImage = new Bitmap( imageStream );
                }

                return this.windowsVistaHorizontalScrollThumbPressedImage;
            }
        }

        #endregion //WindowsVistaHorizontalScrollThumbPressedImage

        #region WindowsVistaVerticalScrollThumbNormalImage

        internal Bitmap WindowsVistaVerticalScrollThumbNormalImage
        {
            get
            {
                if ( null == this.windowsVistaVerticalScrollThumbNormalImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.WindowsVistaScrollBarVerticalThumbNormal.png" );
                    this.windowsVistaVerticalScrollThumbNormalImage = new Bitmap( imageStream );
                }

                return this.windowsVistaVerticalScrollThumbNormalImage;
            }
        }

        #endregion //WindowsVistaVerticalScrollThumbNormalImage

        #region WindowsVistaVerticalScrollThumbHotTrackedImage

        internal Bitmap WindowsVistaVerticalScrollThumbHotTrackedImage
        {
            get
            {
                if ( null == this.windowsVistaVerticalScrollThumbHotTrackedImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.WindowsVistaScrollBarVerticalThumbHotTracked.png" );
                    this.windowsVistaVerticalScrollThumbHotTrackedImage = new Bitmap( imageStream );
                }
                
                return this.windowsVistaVerticalScrollThumbHotTrackedImage;
            }
        }

        #endregion //WindowsVistaVerticalScrollThumbHotTrackedImage

        #region WindowsVistaVerticalScrollThumbPressedImage

        internal Bitmap WindowsVistaVerticalScrollThumbPressedImage
        {
            get
            {
                if ( null == this.windowsVistaVerticalScrollThumbPressedImage )
                {
                    // Use typeof(UltraControlBase). that way the resource will get loaded from the Win assembly instead of the RibbonWin
                    Type type = typeof( UltraControlBase );	// Get the Win dll type!

                    Stream imageStream = type.Module.Assembly.GetManifestResourceStream( type, "Graphics.WindowsVistaScrollBarVerticalThumbPressed.png" );
                    this.windowsVistaVerticalScrollThumbPressedImage = new Bitmap( imageStream );
                }

                return this.windowsVistaVerticalScrollThumbPressedImage;
            }
        }

        #endregion //WindowsVistaVerticalScrollThumbPressedImage

        #endregion //Non-Serialized Properties
        
        #region Methods

        #region Public Methods

        #region Activate

        /// <summary>
        /// Method to start tracking a control
        /// </summary>
        /// <param name="owningControl">The control to track.</param>
        public void Activate( Control owningControl )
        {
            if ( this.owningControl != null )
                 throw new NotSupportedException(SR.GetString("LE_NotSupportedException_114"));
            
            if ( null == owningControl )
                return;

            this.owningControl = owningControl;

            this.rightToLeft = this.owningControl.RightToLeft;

            this.owningControl.RightToLeftChanged += this.RightToLeftChangedHandler;
            this.owningControl.EnabledChanged += this.EnableChangedHandler;
        }
        #endregion Activate

		#region OnSubObjectPropChanged

        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo.PropId is ScrollBarPropertyIds )
            {
                ScrollBarPropertyIds id = (ScrollBarPropertyIds)propChangeInfo.PropId;
								
                switch (id)
                {
                    case ScrollBarPropertyIds.MinMaxButtonsVisible:
				    case ScrollBarPropertyIds.ScrollBarArrowStyle:
					    this.ScrollThumbVersionChanged();
					    break;
				}
				this.NotifyPropChange(ScrollBarPropertyIds.ScrollBarLook, propChangeInfo);
            }
            
            base.OnSubObjectPropChanged(propChangeInfo);
        }
        #endregion OnSubObjectPropChanged
                     
        #region OnSubObjectDisposed

        private void OnSubObjectDisposed(SubObjectBase subObject)
        {
            if (object.ReferenceEquals(subObject, this.scrollBarLook))
            {
                this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.scrollBarLook.SubObjectDisposed -= this.SubObjectDisposedHandler;
                this.scrollBarLook = null;

                // Regenerate the scrollBarLook
                if (!this.Disposed)
                    this.NotifyPropChange(ScrollBarPropertyIds.ScrollBarLook);
            }
        }

        #endregion OnSubObjectDisposed

        #region OnRightToLeftChanged

        private void OnRightToLeftChanged( object sender, EventArgs e )
        {
            if (sender == owningControl)
            {
                this.rightToLeft = this.OwningControl.RightToLeft;
                this.NotifyPropChange( ScrollBarPropertyIds.RightToLeft );
            }
        }

        #endregion OnRightToLeftChanged	

        #region OnEnabledChanged

        private void OnEnabledChanged( object sender, EventArgs e )
        {
            if (sender == owningControl)
                this.NotifyPropChange(ScrollBarPropertyIds.Enabled);
        }

        #endregion OnEnabledChanged

        #region ScrollBarResized

        internal void ScrollBarResized()
        {
            this.ScrollThumbVersionChanged();
        }

        #endregion ScrollBarResized

        #region DoesScrollThumbNeedRecalculation

        private bool DoesScrollThumbNeedRecalculation()
        {
            return !(this.scrollThumbSizeVersion == this.lastScrollThumbSizeVersion);
        }

        #endregion DoesScrollThumbNeedRecalculation

        #region ScrollThumbVersionChanged

        private void ScrollThumbVersionChanged()
        {
            if (this.scrollThumbSizeVersion == int.MaxValue)
                this.scrollThumbSizeVersion = int.MinValue;
            else
                this.scrollThumbSizeVersion++;
        }

        #endregion ScrollThumbVersionChanged

		#region GetScrollThumbRect

		internal Rectangle GetScrollThumbRect( Rectangle scrollTrackRect )
		{
			int scrollValueLocal;
                
            if ( !this.IsThumbInDrag )
                scrollValueLocal = this.Value;
            else
				scrollValueLocal = this.thumbDragScrollValue;

            // Don't use the MaximumDragValue because of rounding errors
			int scrollableRange = this.Maximum + 1 - this.LargeChange - this.Minimum;
            int remainingRange	= scrollableRange;

			int trackWidth = scrollTrackRect.Width;
			if ( this.orientation == Orientation.Vertical )
				trackWidth = scrollTrackRect.Height;

			int scrollBarWidth = trackWidth;
            int thumbWidth;
			
			Size sizeThumb;

			if ( this.DoesScrollThumbNeedRecalculation() )
			{
                // Compute the width of the thumb
                if ( LargeChange == 0 ) 
				{
					thumbWidth = SystemInformation.VerticalScrollBarWidth;

					if (this.orientation == Orientation.Vertical)
						thumbWidth = SystemInformation.HorizontalScrollBarHeight;
				}
                else if ( Minimum == Maximum ) 
                    thumbWidth = scrollBarWidth;
                else
                {
					float ratio = (float)LargeChange / ((float)remainingRange + LargeChange);

					thumbWidth = (int)((float)scrollBarWidth * ratio + 0.5f);
					
					ScrollBarUIElement scrollBarUIElement = this.ScrollBarElement as ScrollBarUIElement;					

					if ( null != scrollBarUIElement )
						thumbWidth = Math.Min( Math.Max( scrollBarUIElement.StyleInfo.MinThumbExtentResolved, thumbWidth ), scrollBarWidth);
					else
						thumbWidth = Math.Min( Math.Max( MinimumThumbSize, thumbWidth ), scrollBarWidth);
                }

				// Create a new scroll thumb size structure.
				//
				if (this.orientation == Orientation.Vertical)
					sizeThumb = new Size( scrollTrackRect.Width, thumbWidth );
				else
					sizeThumb = new Size( thumbWidth, scrollTrackRect.Height );

				// Update the cache.
				this.lastScrollThumbSizeVersion = this.scrollThumbSizeVersion;
				this.scrollThumbSize = sizeThumb;
            }
			else
			{
				sizeThumb = this.scrollThumbSize;

				if ( this.orientation != Orientation.Vertical )
					thumbWidth = sizeThumb.Width;
				else
					thumbWidth = sizeThumb.Height;
            }

			// Now compute the offset.
			//
			double p = 0;

			if (scrollableRange != 0)
			{
				p = (double)Math.Min(scrollValueLocal - this.Minimum, scrollableRange) / (double)scrollableRange;
			}

			int offset = (int) (p * (scrollBarWidth - thumbWidth) + 0.5);            

			Point thumbOrigin;

			
			if ( RightToLeft.No == this.RightToLeft )
			{
				if (this.orientation == Orientation.Vertical)
					thumbOrigin = new Point( scrollTrackRect.X, scrollTrackRect.Y + offset);
				else
					thumbOrigin = new Point( scrollTrackRect.X + offset, scrollTrackRect.Y);
			}
			else
			{
				if ( this.orientation == Orientation.Vertical )
					thumbOrigin = new Point( scrollTrackRect.X, scrollTrackRect.Y + offset );
				else
					thumbOrigin = new Point( scrollTrackRect.Right - ( offset + thumbWidth), scrollTrackRect.Y );
			}

            Rectangle newLastThumbRect = new Rectangle(thumbOrigin, sizeThumb);

			Rectangle oldThumbRect = this.lastThumbRect;
			this.lastThumbRect = newLastThumbRect;

			if ( ! newLastThumbRect.Equals( oldThumbRect ) )
			{
				if ( this.ShowsFocus )
					this.NotifyPropChange( ScrollBarPropertyIds.ThumbRect );
			}

			return this.lastThumbRect;
		}

		#endregion //GetScrollThumbRect

		#region Initialize

		/// <summary>
		/// Sets the minimum, maximum, smallchange and largechange properties all at once.
		/// </summary>
		/// <param name="minimum">The minimum value that the scroll bar can have. This member is publicly exposed</param>
		/// <param name="maximumDragValue">The effective dragging value of the maximum range. This member is publicly exposed.</param>
		/// <param name="smallChange">The amount the value of the scroll bar should increase or decrease when clicking an arrow button or using the keyboard.</param>
		/// <param name="largeChange">The amount that the value of the scroll bar should increase or decrease when clicking one of the 
		/// tracks or pressing the page-up and page-down keys.</param>
		/// <remarks>
		/// <p class="body">Typically, you want to set the LargeChange to the ActualRect or the ThumbRect's width(height if vertical) length.  The MaximumDrag will then be calculated by adding the thumbsize-1 to maximum value, this will set the maximum value where drag provides the thumb size away from the last item.  If the largeChange is set to 0, the thumb size will be the width(height if vertical) length of the actelement.  The MaximumDragValue will be set to Max+1.  The Maximum value is split in two mostly because of the impling of the LayoutManager, but also because seperating the Range from the MaxValue providing the scrollbar the possibility of graying itself out if the range is smaller than the viewable size.</p>
		/// </remarks>
		public void Initialize(int minimum, int maximumDragValue, int smallChange, int largeChange ) 
		{
			if ( smallChange < 0 )
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_110"), smallChange, SR.GetString("LE_ArgumentOutOfRangeException_115"));

			if ( largeChange < 0 )
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_112"), largeChange, SR.GetString("LE_ArgumentOutOfRangeException_116"));

			if ( maximumDragValue < minimum )
				throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_117"), maximumDragValue, SR.GetString("LE_ArgumentOutOfRangeException_118") );


			int maximum;
			if (largeChange == 0)
				maximum = maximumDragValue;
			else
				maximum = maximumDragValue - 1 + largeChange;

			if ( maximum < minimum )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_185", maximum) );

			bool changedMinimum         = this.minimum != minimum;
			bool changedMaximum 		= this.maximum != maximum;
			bool changedSmallChange		= this.smallChange != smallChange;
			bool changedLargeChange		= this.largeChange != largeChange;

			this.minimum = minimum;
            this.maximum = maximum;
			this.smallChange = smallChange;
			this.largeChange = largeChange;

			if (changedMinimum || changedMaximum || changedLargeChange)
				this.ScrollThumbVersionChanged();

			// Note that we fire these off before we adjust value, since adjusting the 
			// value may result in more change notifications.
			if (changedMinimum)
				this.NotifyPropChange( ScrollBarPropertyIds.Minimum );
			if (changedMaximum)
				this.NotifyPropChange( ScrollBarPropertyIds.Maximum );
			if (changedLargeChange)
				this.NotifyPropChange( ScrollBarPropertyIds.LargeChange );
			if (changedSmallChange)
				this.NotifyPropChange( ScrollBarPropertyIds.SmallChange );

			// value must always me between minimum and maximumDragValue
			if (this.scrollValue > maximumDragValue)
			{
				this.scrollValue = maximumDragValue;
				this.NotifyPropChange( ScrollBarPropertyIds.Value );
			}
			else if (this.scrollValue < minimum)
			{
				this.scrollValue = minimum;
				this.NotifyPropChange( ScrollBarPropertyIds.Value );
			}
		}

		/// <summary>
		/// Helper function. Returns the valid maximum drag value, taking into account largeChange and minimum.
		/// </summary>
		/// <param name="minimum">The minimum value</param>
		/// <param name="maximum">The maximum value.</param>
		/// <param name="largeChange">Thumb size</param>
        /// <returns>valid drag value</returns>
		public int GetMaximumDragValue(int minimum, int maximum, int largeChange) 
		{
            if ( largeChange < 0 )
                throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_112"), largeChange, SR.GetString("LE_ArgumentOutOfRangeException_111"));

			if ( minimum >= maximum )
				return maximum;

			if ( largeChange == 0 ) 
				return minimum;
            
			// Apply range.
			largeChange = Math.Min(largeChange, (maximum - minimum) + 1);

			return maximum - largeChange + 1;
		}
		
		#endregion //Initialize

		#region MinMaxButtonPressed

		/// <summary>
		/// Scrolls the value to the beginning or end of the track.
		/// </summary>
		/// <param name="direction">The direction to scroll. (End can also be right or down.  Beginning can also be left or up.)"</param>
		internal void MinMaxButtonPressed( ScrollButton direction ) 
		{

			int newValue = this.Value;

			direction = this.ToggleDirectionForRightToLeft( direction );

			ScrollEventType type;
			switch ( direction ) 
			{
				case ScrollButton.Down:
				case ScrollButton.Right:
					newValue = Minimum + 1 + Maximum - LargeChange - Minimum;
					type = ScrollEventType.Last;
					break;
				case ScrollButton.Up:
				case ScrollButton.Left:
				default:
					newValue = this.Minimum;
					type = ScrollEventType.First;
					break;
			}
			// Make sure scrollValue is within range.
			//
			newValue = Math.Min( Math.Max( newValue, this.Minimum ), this.Maximum );
			this.OnScrollHelper( type, newValue );
		}
		#endregion //MinMaxButtonPressed

		#region SmallIncrement

		/// <summary>
		/// Scrolls the value by smallchange.
		/// </summary>
		/// <param name="direction">The direction to scroll. (Right and down also scroll by SmallChange.  Left and Up
		/// scroll in the opposite direction.)</param>
		internal void SmallIncrement( ScrollButton direction ) 
		{
			int newValue = this.Value;

			direction = this.ToggleDirectionForRightToLeft( direction );
			
			ScrollEventType type;
			switch ( direction ) 
			{
				case ScrollButton.Down:
				case ScrollButton.Right:
					if (newValue <= this.Maximum)
						newValue += this.SmallChange;

					type = ScrollEventType.SmallIncrement;
					break;
				case ScrollButton.Up:
				case ScrollButton.Left:
				default:
					if (newValue >= this.Minimum)
						newValue -= this.SmallChange;

					type = ScrollEventType.SmallDecrement;
					break;
			}
            
			if ( newValue > Maximum + 1 - LargeChange )
				newValue = Maximum + 1 - LargeChange;

			// Incase scrolling the way it is happens to go out of range of
			// the min, then check for that.
			//
			if( newValue < Minimum )
                newValue = Minimum;
			
			// Make sure newValue is always in range so some client code
			// doesn't get bogus values.
			//
			newValue = Math.Min( Math.Max( newValue, this.Minimum ), this.Maximum );
			this.OnScrollHelper( type, newValue );
		}
		#endregion //SmallIncrement

		#region LargeIncrement

		/// <summary>
		/// Scrolls the value by largechange.
		/// </summary>
		/// <param name="direction">The direction to scroll. (Right and down also scroll by SmallChange.  Left and Up
		/// scroll in the opposite direction.)</param>
		internal void LargeIncrement( ScrollButton direction ) 
		{
			int newValue = this.Value;

			direction = this.ToggleDirectionForRightToLeft( direction );

			ScrollEventType type;
			switch ( direction ) 
			{
				case ScrollButton.Down:
				case ScrollButton.Right:
					if (newValue <= Maximum)
						newValue += LargeChange;

					type = ScrollEventType.LargeIncrement;
					break;
				case ScrollButton.Up:
				case ScrollButton.Left:
				default:
					if (newValue >= Minimum)
						newValue -= LargeChange;

					type = ScrollEventType.LargeDecrement;
					break;
			}

			// Set value to the maximum drag value if it is exceeded.
			//
			if ( newValue > this.Maximum - LargeChange )
				newValue = this.Maximum - LargeChange + 1;

			if ( newValue < Minimum )
				// Set value to min if min is reached.
				//
                newValue = this.Minimum;
			
			// Make sure scrollValue is within range.
			//
			newValue = Math.Min( Math.Max( newValue, this.Minimum ), this.Maximum );

			// Make it a point to not fire the ScrollEvent if the value will
			// no longer change.
			//
			if ( this.Value == newValue )
				return;

			this.OnScrollHelper( type, newValue );
		}

		#endregion //LargeIncrement

		#region EndScroll

		/// <summary>
		/// Finishes scrolling.  This puts the scroll to an start position thereafter.
		/// </summary>
		internal void EndScroll() 
		{
			this.OnScrollHelper( ScrollEventType.EndScroll, Value );
            this.offsetAtStartDrag = 0;
		}
		#endregion //EndScroll

		#region StartThumbDrag

		/// <summary>
		/// This happens when the mouse goes down on a thumb.  
		/// First we set valueAtStartDrag with the current value of the scrollbar.
		/// Next we set draggingThumb to true.
		/// Lastly we call OnScroll with the operation thumbtrack and the
		/// arguments currently set in intercepting scroll.
		/// </summary>
		internal void StartThumbDrag(int offsetX, int offsetY ) 
		{
			this.preventScrollNotifications = false;
			this.valueAtStartDrag = Value;
			this.thumbDragScrollValue = Value;

			this.draggingThumb = true;

			if (this.orientation == Orientation.Vertical)
				this.offsetAtStartDrag = offsetY;
            else
				this.offsetAtStartDrag = offsetX;

			this.OnScrollHelper( ScrollEventType.ThumbTrack, Value );
		}
		#endregion //StartThumbDrag

		#region ThumbDragMove

		/// <summary>
		/// This happens when the mouse moves while the thumb is being dragged.
		/// </summary>
		/// <param name="trackElement">The scroll track element, used for theme accessibility.</param>
		/// <param name="x">The mouse x position</param>
		/// <param name="y">The mouse y position.</param>
		internal void ThumbDragMove( ScrollTrackUIElement trackElement, int x, int y ) 
		{
            if ( null == trackElement )
                return;

            ScrollBarUIElement scrollBarElement = trackElement.GetAncestor(typeof(ScrollBarUIElement)) as ScrollBarUIElement;

            if ( null == scrollBarElement )
                return;

            Rectangle scrollBarInflate = scrollBarElement.Rect;
            Point scrollBarPosition = new Point(x, y);

			if (this.orientation == Orientation.Vertical)
				scrollBarInflate.Inflate( 8 * scrollBarInflate.Width, 2 * SystemInformation.HorizontalScrollBarHeight );
			else
				scrollBarInflate.Inflate( 2*SystemInformation.VerticalScrollBarWidth, 8 * scrollBarInflate.Height );

            int newDragValue;

            if ( !scrollBarInflate.Contains ( scrollBarPosition ) )
            {
                newDragValue = this.valueAtStartDrag;
            }
            else
            {	
                Rectangle scrollTrackRect = trackElement.RectInsideBorders;

                int adjustedDragPosition = 0;
				int scrollRange = 0;
                if ( this.orientation == Orientation.Vertical )
                {
					scrollBarPosition.Y -= this.offsetAtStartDrag;
                    scrollRange = scrollTrackRect.Height - scrollThumbSize.Height;
                    adjustedDragPosition = scrollBarPosition.Y - scrollTrackRect.Top;
                }
                else
                {
					scrollBarPosition.X -= this.offsetAtStartDrag;

                    if ( RightToLeft.No == this.RightToLeft )
                        adjustedDragPosition = scrollBarPosition.X - scrollTrackRect.Left;
                    else
                        adjustedDragPosition = ( scrollTrackRect.Right - scrollBarPosition.X ) - scrollThumbSize.Width;

                    scrollRange = scrollTrackRect.Width - scrollThumbSize.Width + 1;
                }

                adjustedDragPosition = Math.Max( Math.Min(scrollRange, adjustedDragPosition ), 0 );

				int maxValue = Maximum + 1 - LargeChange;
				int minValue = Minimum;
				int scrollableRange = maxValue - minValue;

				newDragValue = (int)( (float)scrollableRange * (float)adjustedDragPosition / scrollRange + 0.5f ) + Minimum;
                newDragValue = Math.Min( Math.Max( newDragValue, this.Minimum ), this.Maximum );
            }

            if( newDragValue == this.Value )			
            {
                return;
            }

            this.thumbDragScrollValue = newDragValue;

			// And notify prop change the Thumb rect. 
			//
			this.NotifyPropChange( ScrollBarPropertyIds.ThumbReposition );

            this.OnScrollHelper(ScrollEventType.ThumbTrack, newDragValue);

			// Call update on the owning control.
			//
            if ( OwningControl != null )
                UltraControlBase.UpdateHelper( OwningControl );
		}
		#endregion //ThumbDragMove

		#region EndThumbDrag

		/// <summary>
		/// This happens when the mouse goes up over the thumb.
		/// Since the thumb drag has finished we need to set the DraggingThumb = false.
		/// Lastly we call EndScroll.
		/// </summary>
		internal void EndThumbDrag() 
		{
			this.draggingThumb = false;
			this.OnScrollHelper( ScrollEventType.ThumbPosition, Value );
			this.EndScroll();
		}
		#endregion //EndThumbDrag

        #region ToggleDirectionForRightToLeft

        private ScrollButton ToggleDirectionForRightToLeft( ScrollButton direction )
        {
            if ( RightToLeft == RightToLeft.Yes )
            {
                switch ( direction )
                {
                    case ScrollButton.Left:
                        return ScrollButton.Right;

                    case ScrollButton.Right:
                        return ScrollButton.Left;
                    default:
                        break;
                }
            }

            return direction;
        }

        #endregion //ToggleDirectionForRightToLeft

        #region OnUserPreferenceChanged

        /// <summary>
		/// Called when a user preference has changed.  
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
        private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            if (e.Category != UserPreferenceCategory.Window)
                return;

            if (SystemInformation.VerticalScrollBarWidth != this.scrollButtonSize.Width ||
                SystemInformation.HorizontalScrollBarHeight != this.scrollButtonSize.Height )
            {
                this.scrollButtonSize = new Size( SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight );
                this.NotifyPropChange(ScrollBarPropertyIds.ScrollButtonSize);
            }
        }
		#endregion // OnUserPreferenceChanged

		#region ShouldSerialize

        /// <summary>
        /// Called to determine if a property should be serialized.
        /// </summary>
        /// <returns>true if a property should be serialized; false otherwise</returns>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerialize() 
		{
			return this.ShouldSerializeLargeChange()	||
				this.ShouldSerializeMaximum()			||				
				this.ShouldSerializeMinimum()			||
				this.ShouldSerializeOrientation()		||				
				this.ShouldSerializeSmallChange()	||
                this.ShouldSerializeScrollBarLook() ||
                this.ShouldSerializeButtonStyle() ||
                this.ShouldSerializeValue() ||
                this.ShouldSerializeAutoDisable() ||
				this.accessibleDescription != null ||
				this.accessibleName != null ||
				this.AutoRepeatDelay != AutoRepeatDelayDefault ||
                this.ShouldSerializeViewStyle();
		}
		#endregion //ShouldSerialize

		#region Reset

		/// <summary>
		/// Returns all members to their default values
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void Reset() 
		{
			
			this.ResetOrientation();
            this.ResetButtonStyle();

			this.minimum = int.MinValue;
			this.maximum = int.MaxValue;
			this.AutoRepeatDelay = AutoRepeatDelayDefault;

			this.ResetMinimum();
			this.ResetMaximum();
			this.ResetValue();
			this.ResetLargeChange();
			this.ResetSmallChange();						
			this.ResetAutoDisable();

			this.accessibleDescription = null;
			this.accessibleName = null;
		}

		#endregion //Reset

        #region OnDispose

        protected override void OnDispose()
        {
            if ( null != this.owningControl )
            {
                this.owningControl.EnabledChanged -= this.EnableChangedHandler;
                this.owningControl.RightToLeftChanged -= this.RightToLeftChangedHandler;

                this.owningControl = null;
            }

            // Unhook from events
            if (null != this.scrollBarLook)
            {
                this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.scrollBarLook.SubObjectDisposed -= this.SubObjectDisposedHandler;
                this.scrollBarLook = null;
            }

            if ( null != this.office2007HorizontalScrollThumbImage )
                this.office2007HorizontalScrollThumbImage.Dispose();

            if ( null != this.office2007VerticalScrollThumbImage )
                this.office2007VerticalScrollThumbImage.Dispose();

            if ( null != this.scenicRibbonHorizontalScrollThumbImage )
                this.scenicRibbonHorizontalScrollThumbImage.Dispose();

            if ( null != this.scenicRibbonVerticalScrollThumbImage )
                this.scenicRibbonVerticalScrollThumbImage.Dispose();

            // Wrapped this in a try/catch since this could be called in partial
            // trust and if not we could have a security exception
            //
            try
            {
                UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
                if ( Utilities.CanAssert )
                    permission.Assert();
                    
                this.DisposeUserPrefChanged();
                    
                CodeAccessPermission.RevertAssert();
            }
            catch {}

            base.OnDispose();
        }

        [UIPermission(SecurityAction.Demand, Window=UIPermissionWindow.AllWindows)]
        private void DisposeUserPrefChanged()
        {
            if ( this.userPreferenceChangedHandler != null )
            {
                if ( this.userPreferenceEventSink != null )
                {
                    this.userPreferenceEventSink.Release();
                    this.userPreferenceEventSink = null;
                }

                this.userPreferenceChangedHandler = null;
            }
        }

        #endregion OnDispose

        #region Show

        /// <summary>
        /// This method will show the scroll bar.
        /// </summary>
        public void Show()
        {
            this.Visible = true;
        }

        #endregion Show

        #region Hide

        /// <summary>
        /// This method will hide the scroll bar.
        /// </summary>
        public void Hide()
        {
            this.Visible = false;
        }

        #endregion Hide

        #region InitUserPreferenceChanged

        [UIPermission(SecurityAction.Demand, Window=UIPermissionWindow.AllWindows)]
        private void InitUserPreferenceChanged()
        {
            this.userPreferenceChangedHandler = new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
            this.userPreferenceEventSink = new UserPrefChangedEventSink(this.userPreferenceChangedHandler);
        }

        #endregion InitUserPreferenceChanged

        #region CancelScroll

        /// <summary>
        /// Cancels the scrolling. The value of the scrollbar is unchanged and the events are not
        /// fired
        /// </summary>
        public void CancelScroll()
        {
            this.CancelScroll( true );
        }

        /// <summary>
        /// Cancels current scroll operation if the scroll is in progress.
        /// </summary>
        /// <param name="preventScrollNotifications">Determines whether to prevent scroll events from getting fired.</param>
        public void CancelScroll( bool preventScrollNotifications )
        {
            if ( !this.IsScrollInProgress )
                return;

            this.preventScrollNotifications = preventScrollNotifications;
            this.scrollCancelled = true;
            this.draggingThumb = false;

            this.NotifyPropChange( ScrollBarPropertyIds.CancelScroll );
        }

        #endregion //CancelScroll

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates the accessibility instance for this object.
        /// </summary>
        /// <param name="parent">AccessibleObject associated with the owner of this object.</param>
        /// <returns>instance of an AccessibleObject</returns>
        public virtual AccessibleObject CreateAccessibilityInstance(AccessibleObject parent)
		{
			return this.CreateAccessibilityInstance(parent, null);
		}

        /// <summary>
        /// Creates the accessibility instance for this object.
        /// </summary>
        /// <param name="parent">AccessibleObject associated with the owner of this object.</param>
        /// <param name="scrollBarElement">optional associated element</param>
        /// <returns>instance of an AccessibleObject</returns>
        public virtual AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, UIElement scrollBarElement)
        {
            return new ScrollBarInfo.ScrollBarAccessibleObject(this, parent, scrollBarElement).AccessibleObject;
        }

        /// <summary>
        /// Creates the accessibility instance for this object.
        /// </summary>
        /// <returns>instance of an AccessibleObject</returns>
        public AccessibleObject CreateAccessibilityInstance()
        {
            return CreateAccessibilityInstance(null);
        }
        
        #endregion //CreateAccessibilityInstance

        #region PerformAction

        /// <summary>
        /// Executes an action for this element
        /// </summary>
        /// <param name="actionCode">The action code to execute</param>
        public bool PerformAction(ScrollBarAction actionCode)
        {
            return this.PerformAction(actionCode, true);
        }
        internal bool PerformAction(ScrollBarAction actionCode, bool fireEndScroll)
        {
            Orientation orientation = Orientation;
            ScrollButton smallScrollDirection = (orientation == Orientation.Vertical) ? ScrollButton.Up : ScrollButton.Left;
            ScrollButton largeScrollDirection = (orientation == Orientation.Vertical) ? ScrollButton.Down : ScrollButton.Right;
            
            switch (actionCode)
            {
                case ScrollBarAction.First:
                    MinMaxButtonPressed(smallScrollDirection);
                    // Always make a point to call EndScroll after a UI action is performed,
                    // unless the new value of the scrollbar overlaps with the range prescribed
                    // by the MaximumDragValue otherwise the value of the scrollbar won't be
                    // completely up-to-date. Soon as the user releases the mouse, the 
                    // EndScroll gets called.
                    //
                    if ( fireEndScroll )
                        EndScroll();
                    
                    return true;
                case ScrollBarAction.Last:
                    MinMaxButtonPressed(largeScrollDirection);
                    if ( fireEndScroll )
                        EndScroll();
                    return true;
                case ScrollBarAction.SmallIncrement:
                    SmallIncrement(largeScrollDirection);
                    if ( fireEndScroll )
                        EndScroll();
                    return true;
                case ScrollBarAction.SmallDecrement:
                    SmallIncrement(smallScrollDirection);
                    if ( fireEndScroll )
                        EndScroll();
                    return true;
                case ScrollBarAction.LargeIncrement:
                    LargeIncrement(largeScrollDirection);
                    if ( fireEndScroll )
                        EndScroll();
                    return true;
                case ScrollBarAction.LargeDecrement:
                    LargeIncrement(smallScrollDirection);
                    if ( fireEndScroll )
                        EndScroll();
                    return true;
                default:
                    return false;
            }
        }

        #endregion PerformAction

        #region GetButtonStyleResolved

        /// <summary>
        /// Returns the resolved button style of this ScrollBarInfo instance.
        /// </summary>
        /// <param name="owningControl">The control that owns this ScrollBarInfo instance.</param>
        public UIElementButtonStyle GetButtonStyleResolved( IUltraControl owningControl )
        {
            if ( null == owningControl )
                throw new ArgumentNullException();

            Infragistics.Win.AppStyling.ComponentRole componentRole = owningControl.ComponentRole;
            return GetButtonStyleResolved( this, componentRole, null != componentRole ? componentRole.GetRole( "ScrollBarButton" ) : null, 
                this.viewStyle );
        }

        internal static UIElementButtonStyle GetButtonStyleResolved( ScrollBarInfo scrollInfo, AppStyling.ComponentRole componentRole,
            Infragistics.Win.AppStyling.UIRole scrollButtonRole, ScrollBarViewStyle viewStyle )
        {
            object buttonStyleFromRole = null != scrollButtonRole ? (object)scrollButtonRole.GetButtonStyle( componentRole ) : null;
            object buttonStyleFromScrollBar = null != scrollInfo ? (object)scrollInfo.ButtonStyle : null;
            if ( null == buttonStyleFromScrollBar || UIElementButtonStyle.Default == (UIElementButtonStyle)buttonStyleFromScrollBar )
            {
                switch ( viewStyle )
                {
                    case ScrollBarViewStyle.Office2007:
                    case ScrollBarViewStyle.VisualStudio2005:
                        buttonStyleFromScrollBar = UIElementButtonStyle.Office2007ScrollbarButton;
                        break;
                    case ScrollBarViewStyle.WindowsVista:
                        buttonStyleFromScrollBar = UIElementButtonStyle.WindowsVistaButton;
                        break;
                    case ScrollBarViewStyle.Office2010:
                        buttonStyleFromScrollBar = UIElementButtonStyle.ScenicRibbonScrollbarButton;
                        break;
                }
            }
            AppStyling.ResolutionOrder resolutionOrder = null != componentRole ? componentRole.ResolutionOrder : AppStyling.ResolutionOrder.ControlOnly;
            return (UIElementButtonStyle)AppStyling.StyleUtilities.CalculateResolvedValue(
                resolutionOrder,
                buttonStyleFromRole,
                buttonStyleFromScrollBar,
                UIElementButtonStyle.Default,
                UIElementButtonStyle.Button3D );
        }

        #endregion //GetButtonStyleResolved

		#endregion //Public Methods

		#region Public Event/Delegates

		#region Scroll

		/// <summary>
		/// Occurs when the Value property changes through an up/down movement
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_E_Scroll")]
		public event ScrollEventHandler Scroll;

		#endregion //Scroll

		#region ValueChanged

		/// <summary>
		/// Occurs when the value is changed.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_E_ValueChanged")]
		public event EventHandler ValueChanged;

		#endregion //ValueChanged

		#endregion //Public Event/Delegates	

		#region Internal Methods

		#region OnScrollHelper

		internal void OnScrollHelper( ScrollEventType type, int newValue )
		{
			ScrollOrientation scrollOrientation = this.orientation == Orientation.Horizontal ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll;
			this.OnScroll( new ScrollEventArgs( type, this.Value, newValue, scrollOrientation ) );
		}

		#endregion // OnScrollHelper	
    
		#endregion //Internal Methods

		#region Protected Methods

		#region OnScroll

        /// <summary>
        /// Sends out the event.
        /// </summary>
        ///<param name="e">Information about how the value of the scroll bar has changed.</param>
        protected virtual void OnScroll(ScrollEventArgs e) 
		{
			int oldScrollValue = e.NewValue;
			bool suppressNotifications = this.preventScrollNotifications;
			bool fireEvent = ( null != this.Scroll ) && ( !suppressNotifications );

			if ( e.Type == ScrollEventType.EndScroll ) 
			{
				this.scrollInProgress = false;
				if ( ! fireEvent )
					this.scrollCancelled = false;

				this.preventScrollNotifications = false;
			}
			else 
			{
				this.scrollInProgress = true;
			}

			if ( suppressNotifications )
				return;

			if ( !fireEvent ) 
			{
				this.Value = e.NewValue;
				return;
			}

			try 
			{
				this.Scroll(this, e);
			} 
			catch ( Exception ) 
			{
				throw;
			} 
			finally
			{
				if ( e.Type == ScrollEventType.EndScroll ) 
				{
					this.scrollInProgress = false;
					this.scrollCancelled = false;
					this.preventScrollNotifications = false;
				}


				this.Value = e.NewValue;
				if( e.Type != ScrollEventType.ThumbTrack && e.NewValue != oldScrollValue )
					this.ScrollThumbVersionChanged();
			}
		}
		#endregion //OnScroll

		#region OnValueChanged

		/// <summary>
		/// Fires the event.
		/// </summary>
		/// <param name="e">An empty EventArgs</param>
        protected virtual void OnValueChanged(EventArgs e) 
		{
            if (this.ValueChanged == null)
                return;

		    try
		    {
                this.ValueChanged(this, e);
		    }
		    catch (Exception)
		    {
		        throw;
		    }
		}

		#endregion //OnValueChanged

		#endregion //Protected Methods	

		#endregion //Methods

        #region UserPrefChangedEventSink class

        internal class UserPrefChangedEventSink
        {
            private    WeakReference handlerRef;

            [UIPermission(SecurityAction.Demand, Window=UIPermissionWindow.AllWindows)]
            internal UserPrefChangedEventSink(UserPreferenceChangedEventHandler handler)
            {
                handlerRef = new WeakReference(handler);
                SystemEvents.UserPreferenceChanged +=
                    new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
            }
  
            private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
            {
                if ( handlerRef == null )
                    return;

                UserPreferenceChangedEventHandler handler = Utilities.GetWeakReferenceTarget( handlerRef ) as UserPreferenceChangedEventHandler;

                if (handler == null)
                {
                    Release();
                    return;
                }

                handler(sender, e);
            }

            [UIPermission(SecurityAction.Demand, Window=UIPermissionWindow.AllWindows)]
            private void UnhookUserPreferenceChanged()
            {
                SystemEvents.UserPreferenceChanged -=
                    new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
            }

            internal void Release()
            {
                handlerRef = null;
                    
                // Wrapped this in a try/catch since this could be called in partial
                // trust and if not we could have a security exception
                //
                try
                {
                    UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
                    if ( Utilities.CanAssert )
                        permission.Assert();

                    this.UnhookUserPreferenceChanged();
                }
                catch {}
            }
        }

        #endregion UserPrefChangedEventSink class

		#region ScrollBarAccessibleObject Class
        /// <summary>
        /// The accessible object associated with a scroll bar info.
        /// </summary>
		public class ScrollBarAccessibleObject : AccessibleObjectWrapper
		{
			internal class ScrollBarItemAccessibleObject : AccessibleObjectWrapper
			{
				private ScrollBarAccessibleObject parent;			
				private int index;

				internal ScrollBarItemAccessibleObject(ScrollBarAccessibleObject parent, int index)
				{
					this.index = index;
					this.parent = parent;
				}

				#region Overrides
				public override Rectangle Bounds
				{
					get
					{
						return this.parent.GetBounds( this.index );
					}
				}

				protected override Control GetMarshallingControl()
				{
					return this.parent.GetMarshallingControl( );
				}

				public override string Name
				{
					get
					{
						string name = base.Name;
						if ( null == name )
							name = this.parent.GetName( this.index );

						return name;
					}
					set
					{
						base.Name = value;
					}
				}

				public override AccessibleObject Parent
				{
					get
					{
						return this.parent.AccessibleObject;
					}
				}

				public override AccessibleRole Role
				{
					get
					{
						return this.parent.GetRole( this.index );
					}
				}

				public override void DoDefaultAction()
				{
					this.parent.DoDefaultAction( this.index );
				}

				public override int GetChildCount()
				{
					return 0;
				}

				public override AccessibleObject Navigate(AccessibleNavigation navdir)
				{
					return this.parent.Navigate( navdir, this.index );
				}
				#endregion // Overrides

				#region Properties

				#region DefaultAction
				public override string DefaultAction 
				{
					get
					{
						return this.parent.GetDefaultAction( this.index );
					}
				}
				#endregion // DefaultAction
			
				#region Description
				public override string Description 
				{
					get
					{
						return this.parent.GetDescription( this.index );	
					}
				}
				#endregion // Description
				
				#region State
				public override AccessibleStates State
				{
					get
					{
						return this.parent.GetState( this.index );
					}
				}
				#endregion // State
			
				#endregion // Properties
			}
			
			private ScrollBarInfo scrollInfo;
			private AccessibleObject parent;

			private ScrollBarItemAccessibleObject[] items;
			
			private ItemType[] itemTypes = null; // indices of items of various types
			private bool hasMinMax = false;
			private ScrollBarArrowStyle arrowStyle;

			private UIElement scrollBarElement = null;

			private enum ItemType
			{
				Min = 0,
				Previous,
				PreviousPage,
				Thumb,
				NextPage,
				Next,
				Max
			}

			/// <summary>
			/// Creates a new accessibility object for the given ScrollBarInfo.  
			/// </summary>
			/// <param name="scrollInfo">The parent scroll info</param>
			/// <param name="parent">The parent accessibility object.</param>
			public ScrollBarAccessibleObject(ScrollBarInfo scrollInfo, AccessibleObject parent) : this( scrollInfo, parent, null )
			{
			}

            /// <summary>
            /// Creates a new accessibility object for the given ScrollBarInfo, with a potential pointer to an element.
            /// </summary>
            /// <param name="scrollInfo">The parent scroll info</param>
            /// <param name="parent">The parent accessibility object.</param>
            /// <param name="scrollBarElement">Optional Element associated with the accessibility object</param>
            public ScrollBarAccessibleObject(ScrollBarInfo scrollInfo, AccessibleObject parent, UIElement scrollBarElement)
			{
				this.scrollInfo = scrollInfo;
				this.parent = parent;
				this.scrollBarElement = scrollBarElement;
			}

			#region Private/Internal Methods

			#region ScrollBarElement

			private UIElement ScrollBarElement
			{
				get
				{
					if ( null != this.scrollBarElement )
						return this.scrollBarElement;

					return this.scrollInfo.ScrollBarElement;
				}
			}

			#endregion // ScrollBarElement
			
			#region VerifyItemTypeCache

			private void VerifyItemTypeCache( )
			{
				UIElement scrollBarElement = this.ScrollBarElement;
				ScrollBarLook look = this.scrollInfo.ScrollBarLook;
				AppStyling.ComponentRole componentRole = null != scrollBarElement ? scrollBarElement.GetComponentRole( ) : null;

				ScrollBarArrowStyle arrowStyle    = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetScrollBarArrowStyleResolved(look, componentRole);
				bool hasMinMax					  = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetShowMinMaxButtonsResolved(look, componentRole);
				
				if ( null != this.itemTypes && this.hasMinMax == hasMinMax && this.arrowStyle == arrowStyle )
					return;

				bool leftOrTopVisible = true, rightOrBottomVisible = true;
				bool hasPrevOrNext = false;
				
				switch ( arrowStyle )
				{
					case ScrollBarArrowStyle.BothAtLeftTop :
						hasPrevOrNext = true;
						rightOrBottomVisible = false;
						break;
					case ScrollBarArrowStyle.BothAtRightBottom :
						hasPrevOrNext = true;
						leftOrTopVisible = false;
						break;
					case ScrollBarArrowStyle.BothAtEachEnd :
						hasPrevOrNext = true;
						break;
					case ScrollBarArrowStyle.None :
						leftOrTopVisible = false;
						rightOrBottomVisible = false;
						break;
				}

				List<ItemType> items = new List<ItemType>( (int)ItemType.Max );
				
				if ( leftOrTopVisible )
				{
					if ( hasMinMax )
						items.Add( ItemType.Min );

					items.Add( ItemType.Previous );

					if ( hasPrevOrNext )
					{
						items.Add( ItemType.Next );
					
						if ( hasMinMax )
							items.Add( ItemType.Max );
					}
				}

				items.Add( ItemType.PreviousPage );
				items.Add( ItemType.Thumb );
				items.Add( ItemType.NextPage );

				if ( rightOrBottomVisible )
				{
					if ( hasPrevOrNext )
					{
						if ( hasMinMax )
							items.Add( ItemType.Min );

						items.Add( ItemType.Previous );
					}

					items.Add( ItemType.Next );
					if ( hasMinMax )
						items.Add( ItemType.Max );
				}

				this.itemTypes = items.ToArray( );

				this.arrowStyle = arrowStyle;
				this.hasMinMax = hasMinMax;
			}

			#endregion // VerifyItemTypeCache

			#region GetItemType

			private ItemType GetItemType( int index )
			{
				if ( index > this.GetChildCount( ) )
					return (ItemType)(-1);

				this.VerifyItemTypeCache( );
				return this.itemTypes[index];
			}

			#endregion // GetItemType

			#region GetBounds

			private Rectangle GetBounds( int childIndex )
			{
				UIElement element = this.GetItemElement( childIndex );
				Control control = null != element ? element.Control : null;
				if ( null != control && control.IsHandleCreated )
					return control.RectangleToScreen( element.Rect );

				return Rectangle.Empty;
			}

			#endregion // GetBounds

			#region GetName

			private string GetName( int childIndex )
			{
				bool isVertical = this.scrollInfo.Orientation == Orientation.Vertical;
				ItemType itemType = this.GetItemType( childIndex );

				switch ( itemType )
				{
					case ItemType.Min:
						return SR.GetString( isVertical ? "AccessibleNameScrollbarMin_Vert" : "AccessibleNameScrollbarMin_Horz" );
					case ItemType.Previous:
						return SR.GetString( isVertical ? "AccessibleNameScrollbarPrev_Vert" : "AccessibleNameScrollbarPrev_Horz" );
					case ItemType.PreviousPage:
						return SR.GetString( isVertical ? "AccessibleNameScrollbarPrevPage_Vert" : "AccessibleNameScrollbarPrevPage_Horz" );
					case ItemType.Thumb:
						return SR.GetString( isVertical ? "AccessibleNameScrollbarThumb_Vert" : "AccessibleNameScrollbarThumb_Horz" );
					case ItemType.NextPage:
						return SR.GetString( isVertical ? "AccessibleNameScrollbarNextPage_Vert" : "AccessibleNameScrollbarNextPage_Horz" );
					case ItemType.Next:
						return SR.GetString( isVertical ? "AccessibleNameScrollbarNext_Vert" : "AccessibleNameScrollbarNext_Horz" );
					case ItemType.Max:
						return SR.GetString( isVertical ? "AccessibleNameScrollbarMax_Vert" : "AccessibleNameScrollbarMax_Horz" );
				}

				return null;
			}

			#endregion // GetName

			#region GetRole

			private AccessibleRole GetRole( int childIndex )
			{
				ItemType itemType = this.GetItemType( childIndex );
				if ( itemType == ItemType.Thumb )
					return AccessibleRole.Indicator;
				 
				return AccessibleRole.PushButton;
			}

			#endregion // GetRole

            #region DoDefaultAction

            private void DoDefaultAction( int childIndex )
            {
                ItemType itemType = this.GetItemType( childIndex );
				bool isVertical = this.scrollInfo.Orientation == Orientation.Vertical;

                switch ( itemType )
                {
                    case ItemType.Min:
                    case ItemType.Max:
                        ScrollButton dir = itemType == ItemType.Min ? ( isVertical ? ScrollButton.Up : ScrollButton.Left ) : ( isVertical ? ScrollButton.Down : ScrollButton.Right );
                        this.scrollInfo.MinMaxButtonPressed( dir );
                        this.scrollInfo.EndScroll( );
                        break;
                    case ItemType.Previous:
                    case ItemType.Next:
                        ScrollButton dir2 = itemType == ItemType.Previous ? ( isVertical ? ScrollButton.Up : ScrollButton.Left ) : ( isVertical ? ScrollButton.Down : ScrollButton.Right );
                        this.scrollInfo.SmallIncrement( dir2 );
                        this.scrollInfo.EndScroll( );
                        break;
                    case ItemType.PreviousPage:
                    case ItemType.NextPage:
                        ScrollButton dir3 = itemType == ItemType.PreviousPage ? ( isVertical ? ScrollButton.Up : ScrollButton.Left ) : ( isVertical ? ScrollButton.Down : ScrollButton.Right );
                        this.scrollInfo.LargeIncrement( dir3 );
                        this.scrollInfo.EndScroll( );
                        break;
                }
            }

			#endregion // DoDefaultAction

			#region Navigate

			private AccessibleObject Navigate( AccessibleNavigation direction, int childIndex )
			{
				int step;
				switch ( direction )
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						step = -1;
						break;
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						step = 1;
						break;
					default:
						return null;
				}

				bool isVertical = this.scrollInfo.Orientation == Orientation.Vertical;
				
				if ( isVertical )
				{
					if ( direction == AccessibleNavigation.Left || direction == AccessibleNavigation.Right )
						return null;
				}
				else
				{
					if ( direction == AccessibleNavigation.Up || direction == AccessibleNavigation.Down )
						return null;
				}
					
				int newChildIndex = childIndex + step;
				if ( newChildIndex >= 0 && newChildIndex < this.GetChildCount( ) )
					return this.GetChild( newChildIndex );

				return null;
			}
	 
			#endregion // Navigate

			#region GetDescription

			private string GetDescription( int childIndex )
			{
				bool isVertical = this.scrollInfo.Orientation == Orientation.Vertical;
				ItemType itemType = this.GetItemType( childIndex );
				switch ( itemType )
				{
					case ItemType.Min:
						return SR.GetString( isVertical ? "AccessibleDescScrollbarMin_Vert" : "AccessibleDescScrollbarMin_Horz" );
					case ItemType.Previous:
						return SR.GetString( isVertical ? "AccessibleDescScrollbarPrev_Vert" : "AccessibleDescScrollbarPrev_Horz" );
					case ItemType.PreviousPage:
						return SR.GetString( isVertical ? "AccessibleDescScrollbarPrevPage_Vert" : "AccessibleDescScrollbarPrevPage_Horz" );
					case ItemType.Thumb:
						return SR.GetString( isVertical ? "AccessibleDescScrollbarThumb_Vert" : "AccessibleDescScrollbarThumb_Horz" );
					case ItemType.NextPage:
						return SR.GetString( isVertical ? "AccessibleDescScrollbarNextPage_Vert" : "AccessibleDescScrollbarNextPage_Horz" );
					case ItemType.Next:
						return SR.GetString( isVertical ? "AccessibleDescScrollbarNext_Vert" : "AccessibleDescScrollbarNext_Horz" );
					case ItemType.Max:
						return SR.GetString( isVertical ? "AccessibleDescScrollbarMax_Vert" : "AccessibleDescScrollbarMax_Horz" );
				}

				return null;
			}
	
			#endregion // GetDescription

			#region GetDefaultAction

			private string GetDefaultAction( int childIndex )
			{
				ItemType itemType = this.GetItemType( childIndex );
				if ( itemType == ItemType.Thumb )
					return null;

				return SR.GetString( "AccessibleActionPush" );
			}

			#endregion // GetDefaultAction

			#region GetItemElement

			private UIElement GetItemElement(int childIndex)
			{
                UIElement scrollBarElement = this.ScrollBarElement;
				if ( null == scrollBarElement )
					return null;

				ItemType itemType = this.GetItemType( childIndex );
				if ( itemType == ItemType.Thumb )
					return scrollBarElement.GetDescendant( typeof(ScrollThumbUIElement) );

				ScrollButton dir;
				bool isVertical = this.scrollInfo.Orientation == Orientation.Vertical;
				switch ( itemType )
				{
					case ItemType.NextPage:
					case ItemType.Next:
					case ItemType.Max:
						dir = isVertical ? ScrollButton.Down : ScrollButton.Right;
						break;
					case ItemType.Min:
					case ItemType.Previous:
					case ItemType.PreviousPage:
					default:
						dir = isVertical ? ScrollButton.Up : ScrollButton.Left;
						break;
				}

				if ( itemType == ItemType.PreviousPage || itemType == ItemType.NextPage )
				{
					ScrollTrackUIElement trackElement = scrollBarElement.GetDescendant(typeof(ScrollTrackUIElement)) as ScrollTrackUIElement;

					if ( null == trackElement )
						return null;

					foreach ( UIElement element in trackElement.ChildElements )
					{
						ScrollTrackSubAreaUIElement scrollAreaElement = element as ScrollTrackSubAreaUIElement;
						if ( null != scrollAreaElement && scrollAreaElement.Direction == dir )
							return scrollAreaElement;
					}

					return null;
				}

				bool skipMinMaxButton = childIndex > (int)ItemType.Thumb && this.arrowStyle == ScrollBarArrowStyle.BothAtEachEnd;
				bool isMinMax = itemType == ItemType.Min || itemType == ItemType.Max;
				
				foreach ( UIElement element in scrollBarElement.ChildElements )
				{
					if ( element is ButtonUIElementBase )
					{
						if ( isMinMax )
						{
							MinMaxButtonUIElement button = element as MinMaxButtonUIElement;
							if ( null == button || button.Direction != dir )
								continue;

							if ( skipMinMaxButton )
							{
								skipMinMaxButton = false ;
								continue;
							}
								
							return button;
						}
						else
						{
							ScrollArrowUIElement button = element as ScrollArrowUIElement;
							if ( null != button && button.Direction == dir )
							{
								if ( skipMinMaxButton )
									skipMinMaxButton = false;
								else
									return button;
							}
						}
					}
				}

				return null;
			}

			#endregion // GetItemElement

			#region GetState

			private AccessibleStates GetState( int childIndex )
			{
				AccessibleStates state = AccessibleStates.None;

				AccessibleStates myState = this.State;
				if ( 0 != ( myState & AccessibleStates.Unavailable ) )
					state |= AccessibleStates.Unavailable;

				UIElement element = this.GetItemElement( childIndex );
				if ( null == element || element.ClipRect.Size.IsEmpty )
					state |= AccessibleStates.Invisible;
				else if ( ! element.Enabled )
					state |= AccessibleStates.Unavailable;

				if ( 0 == ( state & AccessibleStates.Unavailable ) )
				{
					ItemType itemType = this.GetItemType( childIndex );
					if ( itemType == ItemType.Thumb )
					{
						if ( this.scrollInfo.ShowsFocus )
							state |= AccessibleStates.Focused;
					}

					ButtonUIElementBase buttonElem = element as ButtonUIElementBase;
					if ( null != buttonElem )
					{
						if ( buttonElem.IsMouseDownAndOver )
							state |= AccessibleStates.Pressed;
						else if ( buttonElem.IsMouseOver )
							state |= AccessibleStates.HotTracked;
					}
				}
			
				return state;
			}

			#endregion // GetState

			#endregion // Private/Internal Methods

			#region Overrides

			#region Bounds

			public override Rectangle Bounds
			{
				get
				{
                    UIElement element = this.ScrollBarElement;
					if ( null == element )
						return Rectangle.Empty;

					Control control = element.Control;
					if ( null == control )
						return Rectangle.Empty;

					return control.RectangleToScreen( element.Rect );
				}
			}

			#endregion // Bounds

			#region GetMarshallingControl

			protected override Control GetMarshallingControl()
			{
				UIElement scrollBarElement = this.ScrollBarElement;
				if ( null != scrollBarElement && ! scrollBarElement.Disposed )
					return scrollBarElement.Control;

				return this.scrollInfo.OwningControl;
			}

			#endregion // GetMarshallingControl

			#region Name

			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( null != name && name.Length > 0 )
						return name;

					if ( null != this.scrollInfo.AccessibleName )
						return this.scrollInfo.AccessibleName;

					return SR.GetString( this.scrollInfo.Orientation == Orientation.Vertical ? "AccessibleNameScrollbar_Vert" : "AccessibleNameScrollbar_Horz" );
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name
     
			#region Navigate

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UIElement scrollBarElement = this.ScrollBarElement;
				if ( null != scrollBarElement && ! scrollBarElement.Disposed )
					return scrollBarElement.Navigate( navdir );

				return base.Navigate( navdir );
			}

			#endregion // Navigate	

			#region Parent

			public override AccessibleObject Parent
			{
				get
				{
					if ( null != this.parent )
						return this.parent;

					UIElement scrollBarElement = this.ScrollBarElement;
					if ( null != scrollBarElement )
					{
						UIElement parentElem = scrollBarElement.Parent;
						if ( null != parentElem )
							return parentElem.AccessibilityInstanceResolved;
					}

					return null;
				}
			}

			#endregion // Parent

			#region Role

			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ScrollBar;
				}
			}

			#endregion // Role

			#region State

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;


                    UIElement scrollBarElement = this.ScrollBarElement;
                    if (null != scrollBarElement)
                    {
                        Rectangle clipRect = scrollBarElement.ClipRect;
                        Size s = clipRect.Size;

                        if (s.IsEmpty)
						state |= AccessibleStates.Invisible;
                    }
                    else
						state |= AccessibleStates.Invisible;

					if ( ! this.scrollInfo.EnabledResolved || ( null != scrollBarElement && ! scrollBarElement.Enabled ) )
						state |= AccessibleStates.Unavailable;

					if ( this.scrollInfo.ShowsFocus )
					{
						state |= AccessibleStates.Focusable;
						if ( null != scrollBarElement && scrollBarElement.Control.Focused )
							state |= AccessibleStates.Focused;
					}
										
					return state;
				}
			}

			#endregion // State
    
			#region Description

			public override string Description
			{
				get
				{
					if( null != this.scrollInfo.AccessibleDescription )
						return this.scrollInfo.AccessibleDescription;

					return SR.GetString( this.scrollInfo.Orientation == Orientation.Vertical ? "AccessibleDescScrollbar_Vert" : "AccessibleDescScrollbar_Horz" );
				}
			}

			#endregion // Description

			#region Value
			
			public override String Value
			{
				get
				{
					int value = this.scrollInfo.Value;

					return value.ToString();
				}
				set
				{		
					int val = Convert.ToInt32( value, System.Globalization.CultureInfo.CurrentCulture );
					this.scrollInfo.Value = val;
				}
			}

			#endregion // Value

			#region GetChild

			public override AccessibleObject GetChild(int index)
			{
				// At most three track items and two groups of four buttons.
				if ( null == this.items )
					this.items = new ScrollBarItemAccessibleObject[ 11 ];

				if ( index < 0 || index >= this.GetChildCount( ) )
					return null;

				if ( null == this.items[index] )
					this.items[index] = new ScrollBarItemAccessibleObject( this, index );

				return this.items[index].AccessibleObject;
			}

			#endregion // GetChild

			#region GetChildCount

			public override int GetChildCount()
			{
                // The previous page, thumb and next page items.
                int nChildren = 3;

                ScrollBarLook look = this.scrollInfo.ScrollBarLook;
				if ( null != look )
				{
					UIElement scrollBarElement = this.ScrollBarElement;
					AppStyling.ComponentRole componentRole = null != scrollBarElement ? scrollBarElement.GetComponentRole( ) : null;                

					ScrollBarArrowStyle arrowStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetScrollBarArrowStyleResolved( look, componentRole );
					int buttonCount = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetShowMinMaxButtonsResolved( look, componentRole ) ? 4  : 2;
                
					switch ( arrowStyle )
					{
						case ScrollBarArrowStyle.Default :
						case ScrollBarArrowStyle.OneAtEachEnd :
						case ScrollBarArrowStyle.BothAtLeftTop :
						case ScrollBarArrowStyle.BothAtRightBottom :
							nChildren += buttonCount;
							break;
						case ScrollBarArrowStyle.BothAtEachEnd :
							nChildren += buttonCount * 2;
							break;
						case ScrollBarArrowStyle.None :
							break;
					}
				}

				return nChildren;
			}

			#endregion // GetChildCount

			#endregion // Overrides
		}
		#endregion // ScrollBarAccessibleObject Class
	}
}
