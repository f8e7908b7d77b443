using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
	#region ScrollBarLook Class
	
	
	#region ScrollBarLook

    /// <summary>
    /// Represents the appearance of an UltraScrollBar.
	/// </summary>
    /// <seealso cref="UltraScrollBar.ScrollBarLook"/>
    /// <seealso cref="ScrollBarViewStyle"/>
    [ TypeConverter( typeof(ScrollBarLookTypeConverter) )]

    [ Serializable() ]
	 public class ScrollBarLook : SubObjectBase, ISerializable, IDeserializationCallback, ISupportPresets
	{
		#region Private Constants

		private const ScrollBarArrowStyle	scrollBarArrowStyleDefault = ScrollBarArrowStyle.Default;

		#endregion //Private Constants
        
        #region Private Class Variables

        private DefaultableBoolean		showMinMaxButtons = DefaultableBoolean.Default;
		private ScrollBarArrowStyle		scrollBarArrowStyle;
		private AppearancesCollection	appearances;

		private AppearanceHolder		appearanceHolder;
		private AppearanceHolder		buttonAppearanceHolder;
		private AppearanceHolder		thumbAppearanceHolder;
		private AppearanceHolder		trackAppearanceHolder;
		private AppearanceHolder		appearanceHorizontalHolder;
		private AppearanceHolder		appearanceVerticalHolder;
		private AppearanceHolder		buttonAppearanceHorizontalHolder;
		private AppearanceHolder		buttonAppearanceVerticalHolder;
		private AppearanceHolder		thumbAppearanceHorizontalHolder;
		private AppearanceHolder		thumbAppearanceVerticalHolder;
		private AppearanceHolder		trackAppearanceHorizontalHolder;
		private AppearanceHolder		trackAppearanceVerticalHolder;

		private ResolveAppearanceCallback  appearanceCallback;
        private ResolveAppearanceCallback  buttonAppearanceCallback;
        private ResolveAppearanceCallback  thumbAppearanceCallback;
        private ResolveAppearanceCallback  trackAppearanceCallback;
        private int minimumThumbWidth = 0;
        private int minimumThumbHeight = 0;
        private ScrollBarViewStyle viewStyle;
        internal const int DefaultMinScrollThumbExtent = 0;

        #endregion //Private Class Variables
        
        #region Constructor

        /// <summary>
        /// Initializes a <see cref="ScrollBarLook"/> instance.
        /// </summary>
        public ScrollBarLook()
		{
        }

		/// <summary>
		/// Initializes a new <see cref="ScrollBarLook"/> instance with appearances collection
		/// </summary>
		/// <param name="appearances"></param>
		public ScrollBarLook(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

        #endregion // Constructor

        #region Desezialization Constructor/Methods

        /// <summary>
        /// Constructor used to deserialize the class.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected ScrollBarLook( SerializationInfo info, StreamingContext context )
		{
            SerializationEntry serializationEntry;

            for ( SerializationInfoEnumerator e = info.GetEnumerator( ) ; e.MoveNext( ) ; )
            {
                serializationEntry = e.Current;
                Debug.Assert( null != serializationEntry.Name, "SerializationEntry with a null name" );

                String propName = serializationEntry.Name;
				switch (propName)
				{
					case "MinMaxButtonsVisible":
 						bool minMaxButtonsVisible = (bool)Utils.DeserializeProperty( serializationEntry, typeof(bool), false );
						if (minMaxButtonsVisible)
							this.showMinMaxButtons = DefaultableBoolean.True;
						break;

					case "ViewStyle":
						this.viewStyle = (ScrollBarViewStyle)Utils.DeserializeProperty(serializationEntry, typeof(ScrollBarViewStyle), this.viewStyle);
						break;

					case "ShowMinMaxButtons":
						this.showMinMaxButtons = (DefaultableBoolean)Utils.DeserializeProperty(serializationEntry, typeof(DefaultableBoolean), this.showMinMaxButtons);
						break;

					case "ScrollBarArrowStyle":
						this.ScrollBarArrowStyle = (ScrollBarArrowStyle)Utils.DeserializeProperty(serializationEntry, typeof(ScrollBarArrowStyle), this.ScrollBarArrowStyle);
						break;

					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.appearanceHolder);
						break;

					case "AppearanceHorizontal":
						this.appearanceHorizontalHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.appearanceHorizontalHolder);
						break;

					case "AppearanceVertical":
						this.appearanceVerticalHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.appearanceVerticalHolder);
						break;

					case "ButtonAppearance":
						this.buttonAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.buttonAppearanceHolder);
						break;

					case "ButtonAppearanceHorizontal":
						this.buttonAppearanceHorizontalHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.buttonAppearanceHorizontalHolder);
						break;

					case "ButtonAppearanceVertical":
						this.buttonAppearanceVerticalHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.buttonAppearanceVerticalHolder);
						break;

					case "ThumbAppearance":
						this.thumbAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.thumbAppearanceHolder);
						break;

					case "ThumbAppearanceHorizontal":
						this.thumbAppearanceHorizontalHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.thumbAppearanceHorizontalHolder);
						break;

					case "ThumbAppearanceVertical":
						this.thumbAppearanceVerticalHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.thumbAppearanceVerticalHolder);
						break;

					case "TrackAppearance":
						this.trackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.trackAppearanceHolder);
						break;

					case "TrackAppearanceHorizontal":
						this.trackAppearanceHorizontalHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.trackAppearanceHorizontalHolder);
						break;

					case "TrackAppearanceVertical":
						this.trackAppearanceVerticalHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.trackAppearanceVerticalHolder);
						break;

					case "MinimumThumbHeight":
						this.minimumThumbHeight = (int)Utils.DeserializeProperty( serializationEntry, typeof( int ), minimumThumbHeight );
						break;

					case "MinimumThumbWidth":
						this.minimumThumbWidth = (int)Utils.DeserializeProperty( serializationEntry, typeof( int ), minimumThumbWidth );
						break;

					case "Tag":
						this.DeserializeTag(serializationEntry);
						break;

					default:
						// This shouldn't happen. But if it does, this will catch it
						Debug.Assert( false, "Invalid property in data " + propName );
						break;
				}
			}
		}

        #endregion // Desezialization Constructor

        #region Serialization Method

        /// <summary>
        /// Returns data about the serialized <see cref="ScrollBarLook"/> object.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> object</param>
        /// <param name="context">A <see cref="StreamingContext"/> object</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Don't serialize whole property if there is nothing to serialize.
			//
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

            // Don't serialize whole property if there is nothing to serialize.
            //
            if ( this.ShouldSerializeAppearanceHorizontal() )
				Utils.SerializeProperty( info, "AppearanceHorizontal", this.appearanceHorizontalHolder );

			// Don't serialize whole property if there is nothing to serialize.
			//
			if ( this.ShouldSerializeAppearanceVertical() )
				Utils.SerializeProperty( info, "AppearanceVertical", this.appearanceVerticalHolder );

            // Don't serialize whole property if there is nothing to serialize.
            //
            if ( this.ShouldSerializeButtonAppearance() )
				Utils.SerializeProperty( info, "ButtonAppearance", this.buttonAppearanceHolder );

			// Don't serialize whole property if there is nothing to serialize.
			//
			if ( this.ShouldSerializeButtonAppearanceHorizontal() )
				Utils.SerializeProperty( info, "ButtonAppearanceHorizontal", this.buttonAppearanceHorizontalHolder );

            // Don't serialize whole property if there is nothing to serialize.
            //
            if ( this.ShouldSerializeButtonAppearanceVertical() )
				Utils.SerializeProperty( info, "ButtonAppearanceVertical", this.buttonAppearanceVerticalHolder );

			// Don't serialize whole property if there is nothing to serialize.
			//
			if ( this.ShouldSerializeTrackAppearance() )
				Utils.SerializeProperty( info, "TrackAppearance", this.trackAppearanceHolder );

			// Don't serialize whole property if there is nothing to serialize.
			//
			if ( this.ShouldSerializeTrackAppearanceHorizontal() )
				Utils.SerializeProperty( info, "TrackAppearanceHorizontal", this.trackAppearanceHorizontalHolder );

            // Don't serialize whole property if there is nothing to serialize.
            //
            if ( this.ShouldSerializeTrackAppearanceVertical() )
				Utils.SerializeProperty( info, "TrackAppearanceVertical", this.trackAppearanceVerticalHolder );

			// Don't serialize whole property if there is nothing to serialize.
			//
			if ( this.ShouldSerializeThumbAppearance() )
				Utils.SerializeProperty( info, "ThumbAppearance", this.thumbAppearanceHolder );

			// Don't serialize whole property if there is nothing to serialize.
			//
			if ( this.ShouldSerializeThumbAppearanceHorizontal() )
				Utils.SerializeProperty( info, "ThumbAppearanceHorizontal", this.thumbAppearanceHorizontalHolder );

            // Don't serialize whole property if there is nothing to serialize.
            //
            if ( this.ShouldSerializeThumbAppearanceVertical() )
				Utils.SerializeProperty( info, "ThumbAppearanceVertical", this.thumbAppearanceVerticalHolder );

			// Don't serialize whole property if there is nothing to serialize.
			//
			if ( this.ShouldSerializeScrollBarArrowStyle() )
				Utils.SerializeProperty( info, "ScrollBarArrowStyle", this.scrollBarArrowStyle);

			this.SerializeTag( info );

			if ( DefaultableBoolean.Default != this.ShowMinMaxButtons )
				Utils.SerializeProperty( info, "ShowMinMaxButtons", this.showMinMaxButtons);

			if (ScrollBarViewStyle.Default != this.ViewStyle)
				Utils.SerializeProperty( info, "ViewStyle", this.viewStyle);

			if ( this.MinimumThumbHeight != 0 )
			{
				Utils.SerializeProperty( info, "MinimumThumbHeight", this.minimumThumbHeight );
			}

			if ( this.MinimumThumbWidth != 0 )
			{
				Utils.SerializeProperty( info, "MinimumThumbWidth", this.minimumThumbWidth );
			}

			this.GetObjectData( info, context );
        }

		#endregion //Serialization Method
		
		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Now that the entire object graph has been deserialized, we
			// can wire up eventing. The first thing we need to do is wire
			// up internal appearance holders - before we call our cusotmization
			// callback!
			//
			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.appearanceHorizontalHolder != null)
			{
				this.appearanceHorizontalHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.appearanceVerticalHolder != null)
			{
				this.appearanceVerticalHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.buttonAppearanceHolder != null)
			{
				this.buttonAppearanceHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.buttonAppearanceHorizontalHolder != null)
			{
				this.buttonAppearanceHorizontalHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.buttonAppearanceVerticalHolder != null)
			{
				this.buttonAppearanceVerticalHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.thumbAppearanceHolder != null)
			{
				this.thumbAppearanceHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.thumbAppearanceHorizontalHolder != null)
			{
				this.thumbAppearanceHorizontalHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.thumbAppearanceVerticalHolder != null)
			{
				this.thumbAppearanceVerticalHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.trackAppearanceHolder != null)
			{
				this.trackAppearanceHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.trackAppearanceHorizontalHolder != null)
			{
				this.trackAppearanceHorizontalHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}
			if (this.trackAppearanceVerticalHolder != null)
			{
				this.trackAppearanceVerticalHolder.SubObjectPropChanged +=
					this.SubObjectPropChangeHandler;
			}

			// We need to allow Appearance objects to wire-up necessary
			// events, so we call our OnDeserialization 
			//
			this.OnDeserialization(sender);
		}

		#endregion
		
		#region MinMaxButtonsVisible

        /// <summary>
        /// Returns or sets whether the min/max buttons are displayed.  This property has been deprecated. The new <see cref="ShowMinMaxButtons"/> property should be used instead.
        /// </summary>
        /// <seealso cref="ShowMinMaxButtons"/>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_ScrollBarLook_P_MinMaxButtonsVisible") ]
		[Obsolete("The 'MinMaxButtonsVisible' property has been deprecated to support application styling. The 'ShowMinMaxButtons' property shoud be used instead.")]
		[ Browsable(false)]
		public bool MinMaxButtonsVisible
        {
            get { return this.showMinMaxButtons == DefaultableBoolean.True; }
            set { this.ShowMinMaxButtons = value ? DefaultableBoolean.True : DefaultableBoolean.False; }
        }

		/// <summary>
		/// Indicates whether the <see cref="MinMaxButtonsVisible"/> property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinMaxButtonsVisible()
		{
			return false;
		}

		/// <summary>
		/// Resets the MinMaxButtonsVisible property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinMaxButtonsVisible()
		{
			this.ShowMinMaxButtons = DefaultableBoolean.Default;
		}
		
		#endregion //MinMaxButtonsVisible
		
		#region ShowMinMaxButtons

        /// <summary>
        /// Returns or sets whether the min/max buttons are displayed.
        /// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_ScrollBarLook_P_ShowMinMaxButtons") ]
		[ DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowMinMaxButtons
        {
            get { return this.showMinMaxButtons; }
            set 
			{ 
				if (value == this.showMinMaxButtons)
					return;

				Utilities.VerifyEnumIsValid(value, "ShowMinMaxButtons");

				this.showMinMaxButtons = value;
                
				this.NotifyPropChange( ScrollBarPropertyIds.MinMaxButtonsVisible );
				this.NotifyPropChange( ScrollBarPropertyIds.ShowMinMaxButtons );
			}
        }
		
		#endregion //ShowMinMaxButtons
		
		#region ScrollBarArrowStyle

		/// <summary>
		/// Returns or sets a value that determines where the scroll bar's up/down arrow buttons are displayed.
		/// </summary>
        /// <seealso cref="ShowMinMaxButtons"/>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_ScrollBarLook_P_ScrollBarArrowStyle") ]
		public ScrollBarArrowStyle ScrollBarArrowStyle
		{
			get { return this.scrollBarArrowStyle; }
			set 
			{ 
				if (value == this.scrollBarArrowStyle)
					return;

				if (false == Enum.IsDefined(typeof(ScrollBarArrowStyle), value))
					throw new InvalidEnumArgumentException("value", (int) value, typeof(ScrollBarArrowStyle));

				this.scrollBarArrowStyle = value;
                
				this.NotifyPropChange( ScrollBarPropertyIds.ScrollBarArrowStyle );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeScrollBarArrowStyle()
		{
			return this.scrollBarArrowStyle != ScrollBarArrowStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScrollBarArrowStyle()
		{
			this.ScrollBarArrowStyle = ScrollBarArrowStyle.Default;
		}		
		#endregion //ScrollBarArrowStyle
        
		#region HasAppearance

		/// <summary>
		/// Indicates whether the Appearance property has been set
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance 
		{
			get
			{ 
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}
		#endregion // HasAppearance

		#region Appearance

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the scroll bar
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase Appearance
		{
			get
			{ 
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.appearanceHolder.Collection = this.appearances;
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value !=  this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region HasAppearanceHorizontal

		/// <summary>
		/// Indicates whether the AppearanceHorizontal property has been set
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearanceHorizontal 
		{
			get
			{ 
				return this.appearanceHorizontalHolder != null && this.appearanceHorizontalHolder.HasAppearance;
			}
		}
		#endregion // HasAppearanceHorizontal
		
		#region AppearanceHorizontal

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the horizontal ScrollBar
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_AppearanceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AppearanceHorizontal
		{
			get
			{ 
				if ( null == this.appearanceHorizontalHolder )
				{
					this.appearanceHorizontalHolder = new AppearanceHolder();
					this.appearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.appearanceHorizontalHolder.Collection = this.appearances;
				return this.appearanceHorizontalHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHorizontalHolder == null ||
					!this.appearanceHorizontalHolder.HasAppearance ||
					value !=  this.appearanceHorizontalHolder.Appearance )
				{
					if ( this.appearanceHorizontalHolder == null )
					{
						this.appearanceHorizontalHolder = new AppearanceHolder( );
						this.appearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.appearanceHorizontalHolder.Collection = this.appearances;
					this.appearanceHorizontalHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.AppearanceHorizontal );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearanceHorizontal()
		{
			return this.HasAppearanceHorizontal && this.appearanceHorizontalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearanceHorizontal()
		{
			if ( this.HasAppearanceHorizontal )
			{
				this.appearanceHorizontalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.AppearanceHorizontal );
			}
		}

		#endregion // AppearanceHorizontal

		#region HasAppearanceVertical

		/// <summary>
		/// Indicates whether the AppearanceVertical property has been set
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearanceVertical 
		{
			get
			{ 
				return this.appearanceVerticalHolder != null && this.appearanceVerticalHolder.HasAppearance;
			}
		}
		#endregion // HasAppearanceVertical
		
		#region AppearanceVertical

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the vertical ScrollBar
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_AppearanceVertical") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AppearanceVertical
		{
			get
			{ 
				if ( null == this.appearanceVerticalHolder )
				{
					this.appearanceVerticalHolder = new AppearanceHolder();
					this.appearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.appearanceVerticalHolder.Collection = this.appearances;
				return this.appearanceVerticalHolder.Appearance;
			}
			set
			{
				if ( this.appearanceVerticalHolder == null ||
					!this.appearanceVerticalHolder.HasAppearance ||
					value !=  this.appearanceVerticalHolder.Appearance )
				{
					if ( this.appearanceVerticalHolder == null )
					{
						this.appearanceVerticalHolder = new AppearanceHolder( );
						this.appearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.appearanceVerticalHolder.Collection = this.appearances;
					this.appearanceVerticalHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.AppearanceVertical );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearanceVertical()
		{
			return this.HasAppearanceVertical && this.appearanceVerticalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearanceVertical()
		{
			if ( this.HasAppearanceVertical )
			{
				this.appearanceVerticalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.AppearanceVertical );
			}
		}

		#endregion // AppearanceVertical

		#region HasButtonAppearance

		/// <summary>
		/// Indicates whether the ButtonAppearance property has been set
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasButtonAppearance 
		{
			get
			{ 
				return this.buttonAppearanceHolder != null && this.buttonAppearanceHolder.HasAppearance;
			}
		}
		#endregion // HasButtonAppearance
		
		#region ButtonAppearance

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the ScrollBar's buttons
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_ButtonAppearance") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ButtonAppearance
		{
			get
			{ 
				if ( null == this.buttonAppearanceHolder )
				{
					this.buttonAppearanceHolder = new AppearanceHolder();
					this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.buttonAppearanceHolder.Collection = this.appearances;
				return this.buttonAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.buttonAppearanceHolder == null ||
					!this.buttonAppearanceHolder.HasAppearance ||
					value !=  this.buttonAppearanceHolder.Appearance )
				{
					if ( this.buttonAppearanceHolder == null )
					{
						this.buttonAppearanceHolder = new AppearanceHolder( );
						this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.buttonAppearanceHolder.Collection = this.appearances;
					this.buttonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance );
			}
		}
		#endregion // ButtonAppearance
		
		#region HasButtonAppearanceHorizontal

		/// <summary>
		/// Indicates whether the ButtonAppearanceHorizontal property has been set
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasButtonAppearanceHorizontal 
		{
			get
			{ 
				return this.buttonAppearanceHorizontalHolder != null && this.buttonAppearanceHorizontalHolder.HasAppearance;
			}
		}
		#endregion // HasButtonAppearanceHorizontal

		#region ButtonAppearanceHorizontal

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the horizontal ScrollBar's buttons
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_ButtonAppearanceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ButtonAppearanceHorizontal
		{
			get
			{ 
				if ( null == this.buttonAppearanceHorizontalHolder )
				{
					this.buttonAppearanceHorizontalHolder = new AppearanceHolder();
					this.buttonAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.buttonAppearanceHorizontalHolder.Collection = this.appearances;
				return this.buttonAppearanceHorizontalHolder.Appearance;
			}
			set
			{
				if ( this.buttonAppearanceHorizontalHolder == null ||
					!this.buttonAppearanceHorizontalHolder.HasAppearance ||
					value !=  this.buttonAppearanceHorizontalHolder.Appearance )
				{
					if ( this.buttonAppearanceHorizontalHolder == null )
					{
						this.buttonAppearanceHorizontalHolder = new AppearanceHolder( );
						this.buttonAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.buttonAppearanceHorizontalHolder.Collection = this.appearances;
					this.buttonAppearanceHorizontalHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceHorizontal );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonAppearanceHorizontal()
		{
			return this.HasButtonAppearanceHorizontal && this.buttonAppearanceHorizontalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonAppearanceHorizontal()
		{
			if ( this.HasButtonAppearanceHorizontal )
			{
				this.buttonAppearanceHorizontalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceHorizontal );
			}
		}
		#endregion // ButtonAppearanceHorizontal
		
		#region HasButtonAppearanceVertical

		/// <summary>
		/// Indicates whether the ButtonAppearanceVertical property has been set
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public bool HasButtonAppearanceVertical 
		{
			get
			{ 
				return this.buttonAppearanceVerticalHolder != null && this.buttonAppearanceVerticalHolder.HasAppearance;
			}
		}
		#endregion // HasButtonAppearanceVertical
		
		#region ButtonAppearanceVertical

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the vertical ScrollBar's buttons
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_ButtonAppearanceVertical") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ButtonAppearanceVertical
		{
			get
			{ 
				if ( null == this.buttonAppearanceVerticalHolder )
				{
					this.buttonAppearanceVerticalHolder = new AppearanceHolder();
					this.buttonAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.buttonAppearanceVerticalHolder.Collection = this.appearances;
				return this.buttonAppearanceVerticalHolder.Appearance;
			}
			set
			{
				if ( this.buttonAppearanceVerticalHolder == null ||
					!this.buttonAppearanceVerticalHolder.HasAppearance ||
					value !=  this.buttonAppearanceVerticalHolder.Appearance )
				{
					if ( this.buttonAppearanceVerticalHolder == null )
					{
						this.buttonAppearanceVerticalHolder = new AppearanceHolder( );
						this.buttonAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.buttonAppearanceVerticalHolder.Collection = this.appearances;
					this.buttonAppearanceVerticalHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceVertical );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonAppearanceVertical()
		{
			return this.HasButtonAppearanceVertical && this.buttonAppearanceVerticalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonAppearanceVertical()
		{
			if ( this.HasButtonAppearanceVertical )
			{
				this.buttonAppearanceVerticalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceVertical );
			}
		}
		#endregion // ButtonAppearanceVertical

		#region HasThumbAppearance

		/// <summary>
		/// Indicates whether the ThumbAppearance property has been set
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public bool HasThumbAppearance 
		{
			get
			{ 
				return this.thumbAppearanceHolder != null && this.thumbAppearanceHolder.HasAppearance;
			}
		}
		#endregion // HasThumbAppearance
		
		#region ThumbAppearance

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the ScrollBar's thumb
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_ThumbAppearance") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ThumbAppearance
		{
			get
			{ 
				if ( null == this.thumbAppearanceHolder )
				{
					this.thumbAppearanceHolder = new AppearanceHolder();
					this.thumbAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.thumbAppearanceHolder.Collection = this.appearances;
				return this.thumbAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.thumbAppearanceHolder == null ||
					!this.thumbAppearanceHolder.HasAppearance ||
					value !=  this.thumbAppearanceHolder.Appearance )
				{
					if ( this.thumbAppearanceHolder == null )
					{
						this.thumbAppearanceHolder = new AppearanceHolder( );
						this.thumbAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.thumbAppearanceHolder.Collection = this.appearances;
					this.thumbAppearanceHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeThumbAppearance()
		{
			return this.HasThumbAppearance && this.thumbAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetThumbAppearance()
		{
			if ( this.HasThumbAppearance )
			{
				this.thumbAppearanceHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance );
			}
		}
		#endregion // ThumbAppearance
		
		#region HasThumbAppearanceHorizontal

		/// <summary>
		/// Indicates whether the ThumbAppearanceHorizontal property has been set
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasThumbAppearanceHorizontal 
		{
			get
			{ 
				return this.thumbAppearanceHorizontalHolder != null && this.thumbAppearanceHorizontalHolder.HasAppearance;
			}
		}
		#endregion // HasThumbAppearanceHorizontal
		
		#region ThumbAppearanceHorizontal

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the horizontal ScrollBar's thumb
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_ThumbAppearanceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ThumbAppearanceHorizontal
		{
			get
			{ 
				if ( null == this.thumbAppearanceHorizontalHolder )
				{
					this.thumbAppearanceHorizontalHolder = new AppearanceHolder();
					this.thumbAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.thumbAppearanceHorizontalHolder.Collection = this.appearances;
				return this.thumbAppearanceHorizontalHolder.Appearance;
			}
			set
			{
				if ( this.thumbAppearanceHorizontalHolder == null ||
					!this.thumbAppearanceHorizontalHolder.HasAppearance ||
					value !=  this.thumbAppearanceHorizontalHolder.Appearance )
				{
					if ( this.thumbAppearanceHorizontalHolder == null )
					{
						this.thumbAppearanceHorizontalHolder = new AppearanceHolder( );
						this.thumbAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.thumbAppearanceHorizontalHolder.Collection = this.appearances;
					this.thumbAppearanceHorizontalHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceHorizontal );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeThumbAppearanceHorizontal()
		{
			return this.HasThumbAppearanceHorizontal && this.thumbAppearanceHorizontalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetThumbAppearanceHorizontal()
		{
			if ( this.HasThumbAppearanceHorizontal )
			{
				this.thumbAppearanceHorizontalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceHorizontal );
			}
		}
		#endregion // ThumbAppearanceHorizontal
		
		#region HasThumbAppearanceVertical

		/// <summary>
		/// Indicates whether the ThumbAppearanceVertical property has been set
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public bool HasThumbAppearanceVertical 
		{
			get
			{ 
				return this.thumbAppearanceVerticalHolder != null && this.thumbAppearanceVerticalHolder.HasAppearance;
			}
		}
		#endregion // HasThumbAppearanceVertical

		#region ThumbAppearanceVertical

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the vertical ScrollBar's thumb
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_ThumbAppearanceVertical") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ThumbAppearanceVertical
		{
			get
			{ 
				if ( null == this.thumbAppearanceVerticalHolder )
				{
					this.thumbAppearanceVerticalHolder = new AppearanceHolder();
					this.thumbAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.thumbAppearanceVerticalHolder.Collection = this.appearances;
				return this.thumbAppearanceVerticalHolder.Appearance;
			}
			set
			{
				if ( this.thumbAppearanceVerticalHolder == null ||
					!this.thumbAppearanceVerticalHolder.HasAppearance ||
					value !=  this.thumbAppearanceVerticalHolder.Appearance )
				{
					if ( this.thumbAppearanceVerticalHolder == null )
					{
						this.thumbAppearanceVerticalHolder = new AppearanceHolder( );
						this.thumbAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.thumbAppearanceVerticalHolder.Collection = this.appearances;
					this.thumbAppearanceVerticalHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceVertical );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeThumbAppearanceVertical()
		{
			return this.HasThumbAppearanceVertical && this.thumbAppearanceVerticalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetThumbAppearanceVertical()
		{
			if ( this.HasThumbAppearanceVertical )
			{
				this.thumbAppearanceVerticalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceVertical );
			}
		}
		#endregion // ThumbAppearanceVertical

		#region HasTrackAppearance

		/// <summary>
		/// Indicates whether the TrackAppearance property has been set
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasTrackAppearance 
		{
			get
			{ 
				return this.trackAppearanceHolder != null && this.trackAppearanceHolder.HasAppearance;
			}
		}
		#endregion // HasTrackAppearance

		#region TrackAppearance

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the ScrollBar's track
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_TrackAppearance") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase TrackAppearance
		{
			get
			{ 
				if ( null == this.trackAppearanceHolder )
				{
					this.trackAppearanceHolder = new AppearanceHolder();
					this.trackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.trackAppearanceHolder.Collection = this.appearances;
				return this.trackAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.trackAppearanceHolder == null ||
					!this.trackAppearanceHolder.HasAppearance ||
					value !=  this.trackAppearanceHolder.Appearance )
				{
					if ( this.trackAppearanceHolder == null )
					{
						this.trackAppearanceHolder = new AppearanceHolder( );
						this.trackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.trackAppearanceHolder.Collection = this.appearances;
					this.trackAppearanceHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTrackAppearance()
		{
			return this.HasTrackAppearance && this.trackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTrackAppearance()
		{
			if ( this.HasTrackAppearance )
			{
				this.trackAppearanceHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance );
			}
		}
		#endregion // TrackAppearance
		
		#region HasTrackAppearanceHorizontal

		/// <summary>
		/// Indicates whether the TrackAppearanceHorizontal property has been set
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public bool HasTrackAppearanceHorizontal 
		{
			get
			{ 
				return this.trackAppearanceHorizontalHolder != null && this.trackAppearanceHorizontalHolder.HasAppearance;
			}
		}
		#endregion // HasTrackAppearanceHorizontal
		
		#region TrackAppearanceHorizontal

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the horizontal ScrollBar's track
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_TrackAppearanceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase TrackAppearanceHorizontal
		{
			get
			{ 
				if ( null == this.trackAppearanceHorizontalHolder )
				{
					this.trackAppearanceHorizontalHolder = new AppearanceHolder();
					this.trackAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.trackAppearanceHorizontalHolder.Collection = this.appearances;
				return this.trackAppearanceHorizontalHolder.Appearance;
			}
			set
			{
				if ( this.trackAppearanceHorizontalHolder == null ||
					!this.trackAppearanceHorizontalHolder.HasAppearance ||
					value !=  this.trackAppearanceHorizontalHolder.Appearance )
				{
					if ( this.trackAppearanceHorizontalHolder == null )
					{
						this.trackAppearanceHorizontalHolder = new AppearanceHolder( );
						this.trackAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.trackAppearanceHorizontalHolder.Collection = this.appearances;
					this.trackAppearanceHorizontalHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceHorizontal );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTrackAppearanceHorizontal()
		{
			return this.HasTrackAppearanceHorizontal && this.trackAppearanceHorizontalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTrackAppearanceHorizontal()
		{
			if ( this.HasTrackAppearanceHorizontal )
			{
				this.trackAppearanceHorizontalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceHorizontal );
			}
		}
		#endregion // TrackAppearanceHorizontal

		#region HasTrackAppearanceVertical

		/// <summary>
		/// Indicates whether the TrackAppearanceVertical property has been set
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public bool HasTrackAppearanceVertical 
		{
			get
			{ 
				return this.trackAppearanceVerticalHolder != null && this.trackAppearanceVerticalHolder.HasAppearance;
			}
		}
		#endregion // HasTrackAppearanceVertical

		#region TrackAppearanceVertical

		/// <summary>
		/// Returns or sets the object that contains properties used for appearance (color, alignment, etc.) of the vertical ScrollBar's track
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_TrackAppearanceVertical") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase TrackAppearanceVertical
		{
			get
			{ 
				if ( null == this.trackAppearanceVerticalHolder )
				{
					this.trackAppearanceVerticalHolder = new AppearanceHolder();
					this.trackAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                this.trackAppearanceVerticalHolder.Collection = this.appearances;
				return this.trackAppearanceVerticalHolder.Appearance;
			}
			set
			{
				if ( this.trackAppearanceVerticalHolder == null ||
					!this.trackAppearanceVerticalHolder.HasAppearance ||
					value !=  this.trackAppearanceVerticalHolder.Appearance )
				{
					if ( this.trackAppearanceVerticalHolder == null )
					{
						this.trackAppearanceVerticalHolder = new AppearanceHolder( );
						this.trackAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.trackAppearanceVerticalHolder.Collection = this.appearances;
					this.trackAppearanceVerticalHolder.Appearance = value;
					this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceVertical );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTrackAppearanceVertical()
		{
			return this.HasTrackAppearanceVertical && this.trackAppearanceVerticalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTrackAppearanceVertical()
		{
			if ( this.HasTrackAppearanceVertical )
			{
				this.trackAppearanceVerticalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceVertical );
			}
		}
		#endregion // TrackAppearanceVertical

		#region AppearanceCallback

        /// <summary>
        /// Indicates the callback proc to manage the appearance of this object.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResolveAppearanceCallback AppearanceCallback
        {
            get { return this.appearanceCallback; }
            set { this.appearanceCallback = value; }
        }
		#endregion // AppearanceCallback

		#region ButtonAppearanceCallback

        /// <summary>
        /// Indicates the callback proc to manage the Appearance object for ScrollBar buttons.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResolveAppearanceCallback ButtonAppearanceCallback
        {
            get { return this.buttonAppearanceCallback; }
            set { this.buttonAppearanceCallback = value; }
        }
		#endregion // ButtonAppearanceCallback

		#region ThumbAppearanceCallback

        /// <summary>
        /// Indicates the callback proc to manage the Appearance object for the ScrollBar's thumb.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResolveAppearanceCallback ThumbAppearanceCallback
        {
            get { return this.thumbAppearanceCallback; }
            set { this.thumbAppearanceCallback = value; }
        }
		#endregion // ThumbAppearanceCallback

		#region TrackAppearanceCallback

        /// <summary>
        /// Indicates the callback proc to manage the ScrollBar's track.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResolveAppearanceCallback TrackAppearanceCallback
        {
            get { return this.trackAppearanceCallback; }
            set { this.trackAppearanceCallback = value; }
        }
		#endregion // TrackAppearanceCallback

		#region MinimumThumbWidth
       
        /// <summary>
        /// Returns or sets the minimum width (in pixels) of the scroll bar thumb.
        /// </summary>
        /// <seealso cref="MinimumThumbHeight"/>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_ScrollBarLook_P_MinimumThumbWidth") ]
		[ DefaultValue(DefaultMinScrollThumbExtent)]
        public int MinimumThumbWidth
        {
            get { return this.minimumThumbWidth; }
            set
            {
                if ( value == this.minimumThumbWidth )
                    return;

                if ( value < 0 )
                {
					throw new ArgumentOutOfRangeException( "value", value, 
						SR.GetString("ValueBelowMinimum", "MinimumThumbWidth", 0) );
                }

                this.minimumThumbWidth = value;

				this.NotifyPropChange( ScrollBarPropertyIds.MinimumThumbWidth );
            }
        }
		#endregion // MinimumThumbWidth

		#region MinimumThumbHeight
      
        /// <summary>
        /// Returns or sets the minimum height (in pixels) of the scroll bar thumb.
        /// </summary>
        /// <seealso cref="MinimumThumbWidth"/> 
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_ScrollBarLook_P_MinimumThumbHeight") ]
		[ DefaultValue(DefaultMinScrollThumbExtent)]
        public int MinimumThumbHeight
        {
            get { return this.minimumThumbHeight; }
            set
            {
                if ( value == this.minimumThumbHeight )
                    return;

                if ( value < 0 )
                {
					throw new ArgumentOutOfRangeException( "value", value, 
						SR.GetString("ValueBelowMinimum", "MinimumThumbHeight", 0) );
                }

                this.minimumThumbHeight = value;

				this.NotifyPropChange( ScrollBarPropertyIds.MinimumThumbHeight );
            }
        }
		#endregion // MinimumThumbHeight

		#region ViewStyle

		/// <summary>
		/// Specifies the view style appearance to use for <see cref="UltraScrollBar"/>.
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_ViewStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(ScrollBarViewStyle.Default)]		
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
					if (false == Enum.IsDefined(typeof(ScrollBarViewStyle), value))
						throw new InvalidEnumArgumentException("value", (int) value, typeof(ScrollBarViewStyle));

					this.viewStyle = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ViewStyle );
				}
			}			
		}

		/// <summary>
		/// Determines whether <see cref="ViewStyle"/> should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeViewStyle()
		{
			return this.viewStyle != ScrollBarViewStyle.Default;
		}
		#endregion ViewStyle

		#region InitializeAppearances
        /// <summary>
        /// Initializes appearance collection for use in resolving resolving subobject properties.
        /// </summary>
        /// <param name="appearances"></param>
        [EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void InitializeAppearances( AppearancesCollection appearances )
        {
            this.appearances = appearances;
            if ( null != this.appearanceHolder )
                this.appearanceHolder.Collection = appearances;
            if ( null != this.appearanceHorizontalHolder )
                this.appearanceHorizontalHolder.Collection = appearances;
            if ( null != this.appearanceVerticalHolder )
                this.appearanceVerticalHolder.Collection = appearances;
            if ( null != this.buttonAppearanceHolder )
                this.buttonAppearanceHolder.Collection = appearances;
            if ( null != this.buttonAppearanceHorizontalHolder )
                this.buttonAppearanceHorizontalHolder.Collection = appearances;
            if ( null != this.buttonAppearanceVerticalHolder )
                this.buttonAppearanceVerticalHolder.Collection = appearances;
            if ( null != this.thumbAppearanceHolder )
                this.thumbAppearanceHolder.Collection = appearances;
            if ( null != this.thumbAppearanceHorizontalHolder )
                this.thumbAppearanceHorizontalHolder.Collection = appearances;
            if ( null != this.thumbAppearanceVerticalHolder )
                this.thumbAppearanceVerticalHolder.Collection = appearances;
            if ( null != this.trackAppearanceHolder )
                this.trackAppearanceHolder.Collection = appearances;
            if ( null != this.trackAppearanceHorizontalHolder )
                this.trackAppearanceHorizontalHolder.Collection = appearances;
            if ( null != this.trackAppearanceVerticalHolder )
                this.trackAppearanceVerticalHolder.Collection = appearances;
        }
		#endregion //InitializeAppearances
				
		#region Reset Methods
		/// <summary>
		/// Resets the members of the ScrollBarLook object to their default
		/// values.
		/// </summary>
		public void Reset()
		{
			this.ResetAppearance();
			this.ResetAppearanceHorizontal();
			this.ResetAppearanceVertical();

			this.ResetButtonAppearance();
			this.ResetButtonAppearanceHorizontal();
			this.ResetButtonAppearanceVertical();

			this.ResetThumbAppearance();
			this.ResetThumbAppearanceHorizontal();
			this.ResetThumbAppearanceVertical();
			
			this.ResetTrackAppearance();
			this.ResetTrackAppearanceHorizontal();
			this.ResetTrackAppearanceVertical();
					
			this.ResetMinMaxButtonsVisible();
			this.ResetScrollBarArrowStyle();
			this.ResetTag();
			this.MinimumThumbHeight = ScrollBarLook.DefaultMinScrollThumbExtent;
			this.MinimumThumbWidth = ScrollBarLook.DefaultMinScrollThumbExtent;
			this.ViewStyle = ScrollBarViewStyle.Default;
		}

		/// <summary>
		/// Indicates whether any properties on the object should be serialized
		/// as a result of having been modified; if false, serialization code
		/// may opt not to serialize the object
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeAppearance() 
				|| this.ShouldSerializeAppearanceHorizontal()
				|| this.ShouldSerializeAppearanceVertical()
				|| this.ShouldSerializeButtonAppearance()
				|| this.ShouldSerializeButtonAppearanceHorizontal()
				|| this.ShouldSerializeButtonAppearanceVertical()
				|| this.ShouldSerializeThumbAppearance()
				|| this.ShouldSerializeThumbAppearanceHorizontal()
				|| this.ShouldSerializeThumbAppearanceVertical()
				|| this.ShouldSerializeTrackAppearance()
				|| this.ShouldSerializeTrackAppearanceHorizontal()
				|| this.ShouldSerializeTrackAppearanceVertical()
				|| DefaultableBoolean.Default != this.showMinMaxButtons
				|| this.ShouldSerializeScrollBarArrowStyle()
				|| this.ShouldSerializeTag()
				|| this.MinimumThumbHeight != ScrollBarLook.DefaultMinScrollThumbExtent
				|| this.MinimumThumbWidth != ScrollBarLook.DefaultMinScrollThumbExtent
				|| this.ShouldSerializeViewStyle();
		}
		#endregion //Reset Methods

		#region OnDispose
		
		/// <summary>
		/// Called when object is being dispososed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			if ( this.HasAppearanceHorizontal )
			{
				this.appearanceHorizontalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHorizontalHolder.Reset();
				this.appearanceHorizontalHolder = null;
			}

			if ( this.HasAppearanceVertical )
			{
				this.appearanceVerticalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceVerticalHolder.Reset();
				this.appearanceVerticalHolder = null;
			}

			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonAppearanceHolder.Reset();
				this.buttonAppearanceHolder = null;
			}

			if ( this.HasButtonAppearanceHorizontal )
			{
				this.buttonAppearanceHorizontalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonAppearanceHorizontalHolder.Reset();
				this.buttonAppearanceHorizontalHolder = null;
			}

			if ( this.HasButtonAppearanceVertical )
			{
				this.buttonAppearanceVerticalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonAppearanceVerticalHolder.Reset();
				this.buttonAppearanceVerticalHolder = null;
			}

			if ( this.HasThumbAppearance )
			{
				this.thumbAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbAppearanceHolder.Reset();
				this.thumbAppearanceHolder = null;
			}

			if ( this.HasThumbAppearanceHorizontal )
			{
				this.thumbAppearanceHorizontalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbAppearanceHorizontalHolder.Reset();
				this.thumbAppearanceHorizontalHolder = null;
			}

			if ( this.HasThumbAppearanceVertical )
			{
				this.thumbAppearanceVerticalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbAppearanceVerticalHolder.Reset();
				this.thumbAppearanceVerticalHolder = null;
			}

			if ( this.HasTrackAppearance )
			{
				this.trackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.trackAppearanceHolder.Reset();
				this.trackAppearanceHolder = null;
			}

			if ( this.HasTrackAppearanceHorizontal )
			{
				this.trackAppearanceHorizontalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.trackAppearanceHorizontalHolder.Reset();
				this.trackAppearanceHorizontalHolder = null;
			}

			if ( this.HasTrackAppearanceVertical )
			{
				this.trackAppearanceVerticalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.trackAppearanceVerticalHolder.Reset();
				this.trackAppearanceVerticalHolder = null;
			}
			
			base.OnDispose();
		}
		#endregion OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Override of the SubObjectPropChange method.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Because we have multiple, but client-modifiable, instances
			// of this subobject, we need to loop through each one to see which
			// one needs to be NotifyPropChange-d.
			//
			if ( this.HasAppearance &&
				 propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.Appearance, propChangeInfo );
			else if ( this.HasAppearanceHorizontal &&
				 propChangeInfo.Source == this.appearanceHorizontalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.AppearanceHorizontal, propChangeInfo );
			else if ( this.HasAppearanceVertical &&
				 propChangeInfo.Source == this.appearanceVerticalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.AppearanceVertical, propChangeInfo );
			else if ( this.HasButtonAppearance &&
				 propChangeInfo.Source == this.buttonAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance, propChangeInfo );
			else if ( this.HasButtonAppearanceHorizontal &&
				 propChangeInfo.Source == this.buttonAppearanceHorizontalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceHorizontal, propChangeInfo );
			else if ( this.HasButtonAppearanceVertical &&
				 propChangeInfo.Source == this.buttonAppearanceVerticalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceVertical, propChangeInfo );
			else if ( this.HasThumbAppearance &&
				 propChangeInfo.Source == this.thumbAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance, propChangeInfo );
			else if ( this.HasThumbAppearanceHorizontal &&
				 propChangeInfo.Source == this.thumbAppearanceHorizontalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceHorizontal, propChangeInfo );
			else if ( this.HasThumbAppearanceVertical &&
				 propChangeInfo.Source == this.thumbAppearanceVerticalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceVertical, propChangeInfo );
			else if ( this.HasTrackAppearance &&
				 propChangeInfo.Source == this.trackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance, propChangeInfo );
			else if ( this.HasTrackAppearanceHorizontal &&
				 propChangeInfo.Source == this.trackAppearanceHorizontalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceHorizontal, propChangeInfo );
			else if ( this.HasTrackAppearanceVertical &&
				 propChangeInfo.Source == this.trackAppearanceVerticalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceVertical, propChangeInfo );
		}
		
		#endregion OnSubObjectPropChanged

		#region ResolveMethods


		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		[ Obsolete("This method has been deprecated. An additional overload that accepts an UltraScrollbar 'Orientation' should be used instead." ) ]
		public void ResolveButtonAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			this.ResolveButtonAppearance(ref appearance, ref requestedProps, Orientation.Vertical);
		}

		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		/// <param name="orientation">Orientation of the scrollbar</param>
		public void ResolveButtonAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Orientation orientation )
		{
			this.ResolveButtonAppearance( ref appearance, ref requestedProps, orientation, null, null, new ResolutionOrderInfo(ResolutionOrder.ControlOnly), false, this.ViewStyle );
		}

		
		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		/// <param name="orientation">Orientation of the scrollbar</param>
		/// <param name="buttonRole">ApplicationStyle UIRole for a ScrollBarArrowButton instance. </param>
		/// <param name="scrollBarRole">ApplicationStyle UIRole for a ScrollBar instance. </param>
		/// <param name="order">Indicates where ApplicationStyle fits into the overall resolution order.</param>
		/// <param name="wasCallBackUsed">Indicates whether the control specific callback for this object was used during the resolution process.</param>
		/// <param name="viewStyle">The <see cref="ScrollBarViewStyle"/> of the <see cref="UltraScrollBar"/>.</param>
		internal void ResolveButtonAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Orientation orientation,
			UIRole buttonRole,
			UIRole scrollBarRole,
			ResolutionOrderInfo order,
			bool wasCallBackUsed,
			ScrollBarViewStyle viewStyle )
		{
			

			if ( buttonRole != null && order.UseStyleBefore )
			{
				buttonRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			if ( order.UseControlInfo && !wasCallBackUsed)
			{

				if ( this.ButtonAppearanceCallback != null )
				{
					this.ButtonAppearanceCallback( ref appearance, ref requestedProps );
					// indicate that the callback was used
					wasCallBackUsed = true;
				}
				else
				{
					if ( this.HasButtonAppearanceHorizontal && Orientation.Horizontal == orientation )
					{
						this.ButtonAppearanceHorizontal.MergeData( ref appearance, ref requestedProps );
					}
					else if ( this.HasButtonAppearanceVertical && Orientation.Vertical == orientation )
					{
						this.ButtonAppearanceVertical.MergeData( ref appearance, ref requestedProps );
					}

					// now process any new appearance object
					//
					if ( this.HasButtonAppearance )
					{
						this.ButtonAppearance.MergeData( ref appearance, ref requestedProps );
					}
				}
			}

			if ( buttonRole != null && order.UseStyleAfter )
			{
				buttonRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			// Set our constant appearance propeties
			//
			if ( Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ImageHAlign ) )
			{
                appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
			}

			if ( Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ImageVAlign ) )
            {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps = requestedProps ^ AppearancePropFlags.ImageVAlign;
            }

			ScrollBarLook.ResolveScrollButtonViewStyle( ref appearance, ref requestedProps, orientation, viewStyle );

            // Image don't apply to the buttons.
            //
            if ( Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.Image ) )
                requestedProps = requestedProps ^ AppearancePropFlags.Image;

			this.ResolveAppearance(ref appearance, ref requestedProps, orientation, scrollBarRole, order, wasCallBackUsed, viewStyle, false);
		}
		
		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		[ Obsolete("This method has been deprecated. An additional overload that accepts an UltraScrollbar 'Orientation' should be used instead." ) ]
		public void ResolveScrollThumbAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			this.ResolveScrollThumbAppearance(ref appearance, ref requestedProps, Orientation.Vertical);
		}

		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		/// <param name="orientation">Orientation of the scrollbar</param>
		public void ResolveScrollThumbAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Orientation orientation )
		{
			this.ResolveScrollThumbAppearance( ref appearance, ref requestedProps, orientation, null, null, new ResolutionOrderInfo(ResolutionOrder.ControlOnly), this.ViewStyle );
		}

		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		/// <param name="orientation">Orientation of the scrollbar</param>
		/// <param name="thumbRole">ApplicationStyle UIRole for a ScrollThumb instance. </param>
		/// <param name="scrollBarRole">ApplicationStyle UIRole for a ScrollBar instance. </param>
		/// <param name="order">Indicates where ApplicationStyle fits into the overall resolution order.</param>
		/// <param name="viewStyle">The <see cref="ScrollBarViewStyle"/> of the <see cref="UltraScrollBar"/>.</param>
		internal void ResolveScrollThumbAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Orientation orientation,
			UIRole thumbRole,
			UIRole scrollBarRole,
			ResolutionOrderInfo order,
			ScrollBarViewStyle viewStyle )
		{
			bool wasCallBackUsed = false;

			if ( thumbRole != null && order.UseStyleBefore)
			{
				thumbRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			if ( order.UseControlInfo)
			{
				if ( this.ThumbAppearanceCallback != null )
				{
					this.ThumbAppearanceCallback( ref appearance, ref requestedProps );
					// indicate that the CB was used....
					//
					wasCallBackUsed = true;
				}
				else 
				{
					if ( this.HasThumbAppearanceHorizontal && Orientation.Horizontal == orientation )
					{
						this.ThumbAppearanceHorizontal.MergeData( ref appearance, ref requestedProps );
					}
					else if ( this.HasThumbAppearanceVertical && Orientation.Vertical == orientation )
					{
						this.ThumbAppearanceVertical.MergeData( ref appearance, ref requestedProps );
					}

					// now process the new appearance object
					//
					if ( this.HasThumbAppearance )
					{
						this.ThumbAppearance.MergeData( ref appearance, ref requestedProps );
					}
				}
			}
		

			if ( thumbRole != null && order.UseStyleAfter)
			{
				thumbRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			ScrollBarLook.ResolveScrollThumbViewStyle( ref appearance, ref requestedProps, orientation, viewStyle );

			this.ResolveButtonAppearance(ref appearance, ref requestedProps, orientation, null, scrollBarRole, order, wasCallBackUsed, viewStyle);
		}

		internal static void ResolveScrollThumbViewStyle( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, Orientation orientation, ScrollBarViewStyle viewStyle )
		{
		
		
		
			switch ( viewStyle )
			{
				case ScrollBarViewStyle.Office2007:
						
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
						&& ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						if ( orientation == Orientation.Horizontal )
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor;
						else
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
						&& ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						if ( orientation == Orientation.Horizontal )
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor2;
						else
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalBackColor2;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
			
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle )
						&& ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						switch ( orientation )
						{
							case Orientation.Horizontal:
								appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
							case Orientation.Vertical:
								appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
						}
					}

		
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor )
						&& ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = Office2007ColorTable.Colors.ScrollbarThumbBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha )
						&& ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				case ScrollBarViewStyle.Outlook2007:
						
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
						&& ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						if ( orientation == Orientation.Horizontal )
							appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalGradientDark;
						else
							appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
						&& ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						if ( orientation == Orientation.Horizontal )
							appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalGradientLight;
						else
							appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
			
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle )
						&& ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						switch ( orientation )
						{
							case Orientation.Horizontal:
								appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
							case Orientation.Vertical:
								appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
						}
					}

		
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor )
						&& ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarThumbBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha )
						&& ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				case ScrollBarViewStyle.WindowsVista:
						
					break;
				case ScrollBarViewStyle.ScenicRibbon:
						
					if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollbarThumbGradientDark;
						
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
    
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
				    ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollbarThumbGradientLight;
						
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
            
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						switch ( orientation )
						{
							case Orientation.Horizontal:
								appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
								break;
							case Orientation.Vertical:
								appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
								break;
						}
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

	    
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
						( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarThumbBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) &&
						( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
					
					break;
			}
		}

		internal static void ResolveScrollTrackViewStyle( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, Orientation orientation, ScrollBarViewStyle viewStyle )
		{
			switch ( viewStyle )
			{
				case ScrollBarViewStyle.Office2007:
						
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
						&& ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						if ( orientation == Orientation.Horizontal )
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor;
						else
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarTrackVerticalBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
						&& ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						if ( orientation == Orientation.Horizontal )
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor2;
						else
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackVerticalBackColor2;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
			
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle )
						&& ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

						switch ( orientation )
						{
							case Orientation.Horizontal:
								switch ( colorScheme )
								{
									case Office2007ColorScheme.Black:
										appearance.BackGradientStyle = GradientStyle.None;
										break;
									case Office2007ColorScheme.Blue:
									case Office2007ColorScheme.Silver:
										appearance.BackGradientStyle = GradientStyle.GlassBottom20;
										break;
								}
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
							case Orientation.Vertical:
								switch ( colorScheme )
								{
									case Office2007ColorScheme.Black:
										appearance.BackGradientStyle = GradientStyle.GlassLeft20;
										break;
									case Office2007ColorScheme.Blue:
										appearance.BackGradientStyle = GradientStyle.Horizontal;
										break;
									case Office2007ColorScheme.Silver:
										appearance.BackGradientStyle = GradientStyle.None;
										break;
								}
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
						}
					}

		
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha )
						&& ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				case ScrollBarViewStyle.Outlook2007:
						
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
						&& ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarTrackGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
						&& ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarTrackGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
			
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle )
						&& ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

						switch ( orientation )
						{
							case Orientation.Horizontal:
								appearance.BackGradientStyle = GradientStyle.GlassTop20;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
							case Orientation.Vertical:
								appearance.BackGradientStyle = GradientStyle.GlassLeft20;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
						}
					}

		
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha )
						&& ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				case ScrollBarViewStyle.WindowsVista:
						
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
						&& ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = WindowsVistaColorTable.Colors.ScrollBarTrackBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					break;
				case ScrollBarViewStyle.ScenicRibbon:
						
					if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
						( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollBarTrackBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
            
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) &&
						( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
			
					break;
			}
		}			
		
		
		internal static void ResolveScrollButtonViewStyle( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, Orientation orientation, ScrollBarViewStyle viewStyle )
		{
			switch ( viewStyle )
			{
				case ScrollBarViewStyle.Office2007:
						
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor )
						&& ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
					{
						appearance.ForeColor = Office2007ColorTable.Colors.ScrollBarButtonForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
						&& ( requestedProps & AppearancePropFlags.BackColor ) != 0
						&& orientation == Orientation.Vertical )
					{
						appearance.BackColor = Office2007ColorTable.Colors.ScrollBarTrackVerticalBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
						&& ( requestedProps & AppearancePropFlags.BackColor2 ) != 0
						&& orientation == Orientation.Vertical )
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackVerticalBackColor2;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled )
						&& ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0
						&& orientation == Orientation.Horizontal )
					{
						appearance.BackColorDisabled = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor;
						requestedProps &= ~AppearancePropFlags.BackColorDisabled;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle )
						&& ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

						switch ( orientation )
						{
							case Orientation.Horizontal:
								switch ( colorScheme )
								{
									case Office2007ColorScheme.Black:
										appearance.BackGradientStyle = GradientStyle.None;
										break;
									case Office2007ColorScheme.Blue:
									case Office2007ColorScheme.Silver:
										appearance.BackGradientStyle = GradientStyle.GlassBottom20;
										break;
								}
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
							case Orientation.Vertical:
								switch ( colorScheme )
								{
									case Office2007ColorScheme.Black:
										appearance.BackGradientStyle = GradientStyle.GlassLeft20;
										break;
									case Office2007ColorScheme.Blue:
										appearance.BackGradientStyle = GradientStyle.Horizontal;
										break;
									case Office2007ColorScheme.Silver:
										appearance.BackGradientStyle = GradientStyle.None;
										break;
								}
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
						}
					}

		
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha )
						&& ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				case ScrollBarViewStyle.Outlook2007:
						
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor )
						&& ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
					{
						appearance.ForeColor = Office2007ColorTable.Colors.OutlookScrollbarButtonForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
						&& ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarTrackGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
						&& ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarTrackGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
			
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle )
						&& ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

						switch ( orientation )
						{
							case Orientation.Horizontal:
								appearance.BackGradientStyle = GradientStyle.GlassTop20;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
							case Orientation.Vertical:
								appearance.BackGradientStyle = GradientStyle.GlassLeft20;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								break;
						}
					}

		
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha )
						&& ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}

					break;
				case ScrollBarViewStyle.WindowsVista:
						
					break;
				case ScrollBarViewStyle.ScenicRibbon:
						
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
						( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
            
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) &&
						( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 )
					{
						appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColorDisabled;
						requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
					}
			
					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
						( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollBarTrackBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) &&
						( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
			
					break;
			}
		}			
		
		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		[ Obsolete("This method has been deprecated. An additional overload that accepts an UltraScrollbar 'Orientation' should be used instead." ) ]
		public void ResolveScrollTrackAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			this.ResolveScrollTrackAppearance(ref appearance, ref requestedProps, Orientation.Vertical );
		}

		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		/// <param name="orientation">Orientation of the scrollbar</param>
		public void ResolveScrollTrackAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			 Orientation orientation )
		{
			this.ResolveScrollTrackAppearance(ref appearance, ref requestedProps, orientation, null, null, new ResolutionOrderInfo(ResolutionOrder.ControlOnly), this.viewStyle );
		}

		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		/// <param name="orientation">Orientation of the scrollbar</param>
		/// <param name="trackRole">ApplicationStyle UIRole for a ScrollBarTrackUIElement instance. </param>
		/// <param name="scrollBarRole">ApplicationStyle UIRole for a ScrollBar instance. </param>
		/// <param name="order">Indicates where ApplicationStyle fits into the overall resolution order.</param>
		/// <param name="viewStyle">The <see cref="ScrollBarViewStyle"/> of the <see cref="UltraScrollBar"/>.</param>
		internal void ResolveScrollTrackAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Orientation orientation,
			UIRole trackRole,
			UIRole scrollBarRole,
			ResolutionOrderInfo order,
			ScrollBarViewStyle viewStyle)
		{
			bool wasCallBackUsed = false;

			if ( trackRole != null && order.UseStyleBefore)
			{
				trackRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			if ( order.UseControlInfo)
			{

				if ( this.TrackAppearanceCallback != null )
				{
					this.TrackAppearanceCallback( ref appearance, ref requestedProps );
					// indicate that the CB was used....
					//
					wasCallBackUsed = true;
				}
				else
				{

					if ( this.HasTrackAppearanceHorizontal && Orientation.Horizontal == orientation )
					{
						this.TrackAppearanceHorizontal.MergeData( ref appearance, ref requestedProps );
					}
					else if ( this.HasTrackAppearanceVertical && Orientation.Vertical == orientation )
					{
						this.TrackAppearanceVertical.MergeData( ref appearance, ref requestedProps );
					}

					// now process the new appearance object
					//
					if ( this.HasTrackAppearance )
					{
						this.TrackAppearance.MergeData( ref appearance, ref requestedProps );
					}
				}
			}
		


			if ( trackRole != null && order.UseStyleAfter )
			{
				trackRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			ScrollBarLook.ResolveScrollTrackViewStyle( ref appearance, ref requestedProps, orientation, viewStyle );

			if ( !wasCallBackUsed &&
				Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor) )
			{
				this.ResolveDefaultTrackBackColor( ref appearance, ref requestedProps, orientation, scrollBarRole, order );
			}

			this.ResolveAppearance(ref appearance, ref requestedProps, orientation, scrollBarRole, order, wasCallBackUsed, viewStyle, false);
		}
		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		[ Obsolete("This method has been deprecated. An additional overload that accepts an UltraScrollbar 'Orientation' should be used instead." ) ]
		public void ResolveAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance(ref appearance, ref requestedProps, Orientation.Vertical );
		}



		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		/// <param name="orientation">Orientation of the scrollbar</param>
		public void ResolveAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Orientation orientation )
		{
			this.ResolveAppearance(ref appearance, ref requestedProps, orientation, null, new ResolutionOrderInfo(ResolutionOrder.ControlOnly), false, this.viewStyle, true );
		}

		/// <summary>
		/// Initializes appearance values from matching properties on this object. Properties may be matched based on whether they have been set and against the passed
		/// in requestedProps flag. 
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBarUIElement.InitAppearance"/>
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Flags which property values are to be resolved</param>
		/// <param name="orientation">Orientation of the scrollbar</param>
		/// <param name="scrollBarRole">ApplicationStyle UIRole for a ScrollBar instance. </param>
		/// <param name="order">Indicates where ApplicationStyle fits into the overall resolution order.</param>
		/// <param name="wasCallBackUsed">Indicates whether the control specific callback for this object was used during the resolution process.</param>
		/// <param name="viewStyle">The <see cref="ScrollBarViewStyle"/> of the <see cref="UltraScrollBar"/>.</param>
		/// <param name="shouldResolveDefaults">Indicates whether default colors should be applied.</param>
		internal void ResolveAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Orientation orientation,
			UIRole scrollBarRole,
			ResolutionOrderInfo order,
			bool wasCallBackUsed,
			ScrollBarViewStyle viewStyle,
			bool shouldResolveDefaults )
		{
			if ( scrollBarRole != null && order.UseStyleBefore)
			{
				scrollBarRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			if ( order.UseControlInfo && !wasCallBackUsed)
			{
				if ( this.AppearanceCallback != null )
				{
					this.AppearanceCallback( ref appearance, ref requestedProps );
				}
				else
				{
					if ( this.HasAppearanceHorizontal && Orientation.Horizontal == orientation )
					{
						this.AppearanceHorizontal.MergeData( ref appearance, ref requestedProps );
					}
					else if ( this.HasAppearanceVertical && Orientation.Vertical == orientation )
					{
						this.AppearanceVertical.MergeData( ref appearance, ref requestedProps );
					}

					// now process any new appearance object
					//
					if ( this.HasAppearance )
					{
						this.Appearance.MergeData( ref appearance, ref requestedProps );
					}
				}
			}

			if ( scrollBarRole != null && order.UseStyleAfter)
			{
				scrollBarRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			if ( wasCallBackUsed )
				return;


			if ( shouldResolveDefaults )
			{
				// Set a default for Border3DBase if the borders are specified and we have a back color
				// to base the calculation on.  
				//
				if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
					( 0 != (requestedProps & AppearancePropFlags.BorderColor3DBase ) ) )
				{
					appearance.BorderColor3DBase = appearance.BackColor;
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}
        
				if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					if ( viewStyle == ScrollBarViewStyle.Office2007 )
					{
						appearance.BorderColor = Office2007ColorTable.Colors.ScrollBarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					else if ( viewStyle == ScrollBarViewStyle.Outlook2007 )
					{
						appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					else if ( viewStyle == ScrollBarViewStyle.WindowsVista  )
					{
						appearance.BorderColor = WindowsVistaColorTable.Colors.ScrollbarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					else if ( viewStyle == ScrollBarViewStyle.ScenicRibbon  )
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
        
				}
			}
		}

		/// <summary>
		/// Resolves the default colors for the track from the back color specified
		/// through the scroll bar (AppearanceVertical, AppearanceHorizontal or Appearance) or
		/// through the application styling scroll bar foreground.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="orientation"></param>
		/// <param name="scrollBarRole"></param>
		/// <param name="order"></param>
		private void ResolveDefaultTrackBackColor( 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			Orientation orientation,
			UIRole scrollBarRole, ResolutionOrderInfo order )
		{
			Color lightColor = Color.Empty;
			bool bStyleInfo = false;

			if ( order.UseStyleBefore && 
				 null != scrollBarRole &&
				 scrollBarRole.HasAppearancePropertyBeenSet( RoleState.Normal, AppearancePropFlags.BackColor ) )
			{
				bStyleInfo = true;
			}
			else if ( order.UseControlInfo )
			{
				if ( orientation == Orientation.Horizontal
					&& this.HasAppearanceHorizontal
					&& this.AppearanceHorizontal.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					lightColor = this.AppearanceHorizontal.BackColor;
				}
				else if ( orientation == Orientation.Vertical
					&& this.HasAppearanceVertical
					&& this.AppearanceVertical.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					lightColor = this.AppearanceVertical.BackColor;
				}
				else if ( this.HasAppearance
					&& this.Appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					lightColor = this.Appearance.BackColor;
				}
			}

			if ( order.UseStyleAfter 
				&& lightColor.IsEmpty
				&& null != scrollBarRole 
				&& scrollBarRole.HasAppearancePropertyBeenSet( RoleState.Normal, AppearancePropFlags.BackColor ) )
			{
				bStyleInfo = true;				
			}
		
			
			if ( bStyleInfo )
			{
				AppearanceData scrollbarData = new AppearanceData( );
				AppearancePropFlags scrollbarFlags = AppearancePropFlags.BackColor;

				scrollBarRole.ResolveAppearance( ref scrollbarData, ref scrollbarFlags, RoleState.Normal );

				lightColor = scrollbarData.BackColor;
			}

			if ( !lightColor.IsEmpty )
			{
				if ( this.Appearance.BackColor == SystemColors.Control )
					// For the default scrollbar color, use a darker color
					//
					appearance.BackColor = SystemColors.ScrollBar;
				else
					// Otherwise use the specified color adjusted to be
					// appropriate for the scrollbar.
					//
					appearance.BackColor = DrawUtility.LightLight( lightColor );
			}
			else // No color specified
			{
				if ( !XPThemes.IsThemeActive )
				{
					appearance.BackColor = SystemColors.ControlLightLight; 
        
					if ( ( requestedProps & AppearancePropFlags.BackColor2) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearance.BackColor2 = SystemColors.Control;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
			
					if ( ( requestedProps & AppearancePropFlags.BackHatchStyle ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackHatchStyle ) )
					{
						appearance.BackHatchStyle = BackHatchStyle.Percent50;
						requestedProps &= ~AppearancePropFlags.BackHatchStyle;
					}
				}
				else
				{
					appearance.BackColor = SystemColors.ControlLight;
				}
			}
			requestedProps &= ~AppearancePropFlags.BackColor;
		}
		
		/// <summary>
		/// Resolves back color, back colro 2, back hatch and other scroll bar track section appearances.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="orientation"></param>
		/// <param name="trackRole"></param>
		/// <param name="scrollBarRole"></param>
		/// <param name="order"></param>
		/// <param name="state"></param>
		internal void ResolveScrollTrackSectionAppearance( 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Orientation orientation,
			UIRole trackRole,
			UIRole scrollBarRole,
			ResolutionOrderInfo order,
			UIElementButtonState state)
		{
			bool wasCallBackUsed = false;
			bool sectionHot = ( state & UIElementButtonState.MouseDownAndOver )
				== UIElementButtonState.MouseDownAndOver;

			if ( trackRole != null && order.UseStyleBefore )
			{
				trackRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			if ( order.UseControlInfo && 
				sectionHot  &&
				Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor )
				)
			{
				AppearancePropFlags backColorProps = AppearancePropFlags.BackColor;

				if ( this.TrackAppearanceCallback != null )
				{
					this.TrackAppearanceCallback( ref appearance, ref backColorProps );
				}
				else 
				{
					if ( this.HasTrackAppearanceHorizontal && Orientation.Horizontal == orientation )
					{
						this.TrackAppearanceHorizontal.MergeData( ref appearance, ref backColorProps );
					}
					else if ( this.HasTrackAppearanceVertical && Orientation.Vertical == orientation )
					{
						this.TrackAppearanceVertical.MergeData( ref appearance, ref backColorProps );
					}

					if ( this.HasTrackAppearance )
					{
						this.TrackAppearance.MergeData( ref appearance, ref backColorProps );
					}
				}
		
				// only clear flag if back color was set.
				// 
				if( backColorProps == 0 )
				{
					requestedProps ^= AppearancePropFlags.BackColor;
					wasCallBackUsed = true;
				}
			}

			if ( trackRole != null && order.UseStyleAfter )
			{
				trackRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			bool resolveTrackBackColorDefaults =
				Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor);

			if ( sectionHot && resolveTrackBackColorDefaults)
			{
				ResolveDefaultTrackBackColor( ref appearance, ref requestedProps, orientation, scrollBarRole, order );
				wasCallBackUsed = true;
				resolveTrackBackColorDefaults = false;
			}

			if ( wasCallBackUsed )
			{
				bool resolveTrackBackColor2Defaults =
					Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2);
				
				Color origColor;
				Color grayValue;

				if ( !appearance.BackColor.IsEmpty )
				{
					origColor = appearance.BackColor;
					// inverse the backcolor
					int red = Math.Abs( origColor.R - 255 );
					int green = Math.Abs( origColor.G - 255 );
					int blue = Math.Abs( origColor.B - 255 );
					appearance.BackColor = System.Drawing.Color.FromArgb(red, green, blue);

					if ( resolveTrackBackColor2Defaults )
					{
						// if the default scrollbar color, use a darker color

						if ( origColor.ToArgb() == SystemColors.Control.ToArgb() )
						{
							grayValue = SystemColors.ControlLightLight;

							// inverse the backcolor
							red = Math.Abs( grayValue.R - 255 );
							green = Math.Abs( grayValue.G - 255 );
							blue = Math.Abs( grayValue.B - 255 );
							appearance.BackColor2 = System.Drawing.Color.FromArgb(red, green, blue);
						}
						else
							appearance.BackColor2 = appearance.BackColor;

						requestedProps &= ~AppearancePropFlags.BackColor2;

						// set BackHatchStyle
						if ( appearance.BackColor != appearance.BackColor2 &&
							Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackHatchStyle) )
						{
							appearance.BackHatchStyle = BackHatchStyle.Percent50;
						}
					}
				}

			}

			if ( resolveTrackBackColorDefaults &&
				Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha) )
			{
				appearance.BackColorAlpha = Alpha.Transparent;
				requestedProps ^= AppearancePropFlags.BackColorAlpha;
			}
		}									   																						
		#endregion //ResolveMethods

		#region Clone
		/// <summary>
		/// Creates and initializes a copy of this instance.
		/// </summary>
        public ScrollBarLook Clone()
        {
            ScrollBarLook look = new ScrollBarLook ( this.appearances );
            
            if (this.HasAppearance)
                look.Appearance = (AppearanceBase)this.Appearance.Clone();

            if ( this.HasAppearanceHorizontal )
                look.AppearanceHorizontal = (AppearanceBase)this.AppearanceHorizontal.Clone();

            if ( this.HasAppearanceVertical )
                look.AppearanceVertical = (AppearanceBase)this.AppearanceVertical.Clone();

            if ( this.HasButtonAppearance )
                look.ButtonAppearance = (AppearanceBase)this.ButtonAppearance.Clone();

            if ( this.HasButtonAppearanceHorizontal )
                look.ButtonAppearanceHorizontal = (AppearanceBase)this.ButtonAppearanceHorizontal.Clone();

            if ( this.HasButtonAppearanceVertical )
                look.ButtonAppearanceVertical = (AppearanceBase)this.ButtonAppearanceVertical.Clone();

            if ( this.HasThumbAppearance )
                look.ThumbAppearance = (AppearanceBase)this.ThumbAppearance.Clone();

            if ( this.HasThumbAppearanceHorizontal )
                look.ThumbAppearanceHorizontal = (AppearanceBase)this.ThumbAppearanceHorizontal.Clone();

            if ( this.HasThumbAppearanceVertical )
                look.ThumbAppearanceVertical = (AppearanceBase)this.ThumbAppearanceVertical.Clone();

            if ( this.HasTrackAppearance)
                look.TrackAppearance = (AppearanceBase)this.TrackAppearance.Clone();

            if ( this.HasTrackAppearanceHorizontal )
                look.TrackAppearanceHorizontal = (AppearanceBase)this.TrackAppearanceHorizontal.Clone();

            if ( this.HasTrackAppearanceVertical )
                look.TrackAppearanceVertical = (AppearanceBase)this.TrackAppearanceVertical.Clone();

            // now the non-subobject props
            //
            look.showMinMaxButtons = this.showMinMaxButtons;
            look.ScrollBarArrowStyle = this.scrollBarArrowStyle;
			look.viewStyle = this.viewStyle;
			look.minimumThumbWidth = this.minimumThumbWidth;
			look.minimumThumbHeight = this.minimumThumbHeight;

            return look;
        	
        }
		#endregion // Clone

		#region GetObjectData
		/// <summary>
		/// Derived classes should override this method if they wish to serialize
		/// additional data.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info,
			StreamingContext context )
		{
			// No-op
		}
		#endregion GetObjectData

		#region OnDeserialization
		/// <summary>
		/// Invoked after an instance of this class is deserialized.
		/// </summary>
		/// <param name="sender">The currently deserializing instance</param>
		protected virtual void OnDeserialization( object sender )
		{
			// No-op
		}
		#endregion OnDeserialization

		#region ISupportPresets Members

		string[] ISupportPresets.GetPresetProperties(PresetType presetType)
		{
			List<string> properties = new List<string>();

			if ( ( presetType & PresetType.Appearance ) == PresetType.Appearance )
			{
				properties.Add("Appearance");
				properties.Add("AppearanceHorizontal");
				properties.Add("AppearanceVertical");
				properties.Add("ButtonAppearance");
				properties.Add("ButtonAppearanceHorizontal");
				properties.Add("ButtonAppearanceVertical");
				properties.Add("ThumbAppearance");
				properties.Add("ThumbAppearanceHorizontal");
				properties.Add("ThumbAppearanceVertical");
				properties.Add("TrackAppearance");
				properties.Add("TrackAppearanceHorizontal");
				properties.Add("TrackAppearanceVertical");
				properties.Add("MinMaxButtonsVisible");
				properties.Add("ScrollBarArrowStyle");
			}

			return properties.ToArray();
		}

		string ISupportPresets.GetPresetTargetTypeName()
		{
			return "ScrollBarLook";
		}

		#endregion //ISupportPresets Members

		#region GetScrollBarArrowStyleResolved
		/// <summary>
		/// Resolves the <see cref="ScrollBarArrowStyle"/> for the specified <see cref="UltraScrollBar"/> by calculating its value based on its resolution order.
		/// </summary>
		/// <param name="owningControl"></param>
		/// <returns>The resolved <see cref="ScrollBarArrowStyle"/> for this control.</returns>
        /// <remarks>Use this method to get the correct <see cref="ScrollBarArrowStyle"/> for an UltraScrollBar instance. The <see cref="ScrollBarArrowStyle"/> is specified on this object's <see cref="ScrollBarArrowStyle"/> property.</remarks>
        /// <seealso cref="ScrollBarArrowStyle"/>
        public ScrollBarArrowStyle GetScrollBarArrowStyleResolved(IUltraControl owningControl)
		{		
			if(owningControl == null)
				throw new ArgumentNullException();

			return ScrollBarLook.GetScrollBarArrowStyleResolved(this, owningControl.ComponentRole); 
		}

		internal static ScrollBarArrowStyle GetScrollBarArrowStyleResolved(ScrollBarLook look, ComponentRole componentRole)
		{
			object val1 = null != componentRole ? componentRole.GetProperty("ScrollBar", "ScrollBarArrowStyle") : null;
			object val2 = null != look ? (object)look.ScrollBarArrowStyle : null;
			ResolutionOrder resolutionOrder = null == componentRole ? ResolutionOrder.ControlOnly : componentRole.ResolutionOrder;

			return (ScrollBarArrowStyle)StyleUtilities.CalculateResolvedValue(
				resolutionOrder,
				val1, val2, ScrollBarArrowStyle.Default, ScrollBarArrowStyle.OneAtEachEnd);
		}
		#endregion GetScrollBarArrowStyleResolved

		#region GetShowMinMaxButtonsResolved
		/// <summary>
		/// Resolves whether the min/max buttons are shown for the specified <see cref="UltraScrollBar"/> by calculating the value based on its resolution order.
		/// </summary>
		/// <param name="owningControl"></param>
		/// <returns>True if the min/max buttons are shown for this control.</returns>
		/// <remarks>Use this method to get the correct value for an UltraScrollBar instance. The value is specified on this object's <see cref="ShowMinMaxButtons"/> property.</remarks>
        /// <seealso cref="ShowMinMaxButtons"/>
        public bool GetShowMinMaxButtonsResolved(IUltraControl owningControl)
		{		
			if(owningControl == null)
				throw new ArgumentNullException();

			return ScrollBarLook.GetShowMinMaxButtonsResolved(this, owningControl.ComponentRole); 
		}

		internal static bool GetShowMinMaxButtonsResolved(ScrollBarLook look, ComponentRole componentRole)
		{
			object val1 = null != componentRole ? componentRole.GetProperty("ScrollBar", "ShowMinMaxButtons") : null;
			object val2 = null != look ? (object)look.ShowMinMaxButtons : null;
			ResolutionOrder resolutionOrder = null == componentRole ? ResolutionOrder.ControlOnly : componentRole.ResolutionOrder;

			return (DefaultableBoolean)StyleUtilities.CalculateResolvedValue(
				resolutionOrder,
				val1, val2, DefaultableBoolean.Default, DefaultableBoolean.Default) == DefaultableBoolean.True;
		}
		#endregion GetShowMinMaxButtonsResolved

 		#region GetMinimumThumbWidthResolved
       
		/// <summary>
		/// Resolves the minumum thumb width for the specified <see cref="UltraScrollBar"/> by calculating its value based on its resolution order.
		/// </summary>
		/// <param name="owningControl"></param>
		/// <returns>The resolved minimum thumb width for this control.</returns>
        /// <remarks>Use this method to get the correct minimum thumb width for an UltraScrollBar instance. The minimum thumb width is specified on this object's <see cref="MinimumThumbWidth"/> property.</remarks>
        /// <seealso cref="MinimumThumbWidth"/>
        public int GetMinimumThumbWidthResolved(IUltraControl owningControl)
		{		
			if(owningControl == null)
				throw new ArgumentNullException();

			return ScrollBarLook.GetMinThumbWidthResolved(this, owningControl.ComponentRole); 
		}

		internal static int GetMinThumbWidthResolved(ScrollBarLook look, ComponentRole componentRole)
		{
			object val1 = null != componentRole ? componentRole.GetProperty("ScrollBar", "MinimumThumbWidth") : null;
			object val2 = null != look ? (object)look.MinimumThumbWidth : null;
			ResolutionOrder resolutionOrder = null == componentRole ? ResolutionOrder.ControlOnly : componentRole.ResolutionOrder;

			return (int)StyleUtilities.CalculateResolvedValue(
				resolutionOrder,
				val1, val2, 0, 8);
		}
		#endregion GetMinimumThumbWidthResolved
        
		#region GetMinimumThumbHeightResolved
        /// <summary>
        /// Resolves the minumum thumb height for the specified <see cref="UltraScrollBar"/> by calculating its value based on its resolution order.
        /// </summary>
        /// <param name="owningControl"></param>
        /// <returns>The resolved minimum thumb height for this control.</returns>
        /// <remarks>Use this method to get the correct minimum thumb height for an UltraScrollBar instance. The minimum thumb height is specified on this object's <see cref="MinimumThumbHeight"/> property.</remarks>
        public int GetMinimumThumbHeightResolved(IUltraControl owningControl)
		{		
			if(owningControl == null)
				throw new ArgumentNullException();

			return ScrollBarLook.GetMinThumbHeightResolved(this, owningControl.ComponentRole); 
		}

		internal static int GetMinThumbHeightResolved(ScrollBarLook look, ComponentRole componentRole)
		{
			object val1 = null != componentRole ? componentRole.GetProperty("ScrollBar", "MinimumThumbHeight") : null;
			object val2 = null != look ? (object)look.MinimumThumbHeight : null;
			ResolutionOrder resolutionOrder = null == componentRole ? ResolutionOrder.ControlOnly : componentRole.ResolutionOrder;

			return (int)StyleUtilities.CalculateResolvedValue(
				resolutionOrder,
				val1, val2, 0, 8);
		}
		#endregion GetMinimumThumbHeightResolved
	}
	#endregion ScrollBarLook
	
	#endregion ScrollBarLook Class

}
