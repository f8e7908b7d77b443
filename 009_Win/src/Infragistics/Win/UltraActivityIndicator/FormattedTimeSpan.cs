using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	#region FormattedTimeSpan
	/// <summary>
	/// Struct for containing the timespan and the requested format
	/// </summary>
	public struct FormattedTimeSpan
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="timeSpan">timeSpan</param>
		/// <param name="format">Format</param>
		public FormattedTimeSpan(TimeSpan timeSpan, TimeSpanFormat format)
		{
			this.timeSpan = timeSpan;
			this.format = format;
		}

		/// <summary>
		/// Initializes this instance
		/// </summary>
		/// <param name="timeSpan">timeSpan</param>
		/// <param name="format">Format</param>
		/// <param name="daysPerWeek">Number of days in week</param>
		public void Initialize(TimeSpan timeSpan, TimeSpanFormat format, TimeSpanDaysPerWeek daysPerWeek)
		{
			this.timeSpan = timeSpan;
			this.format = format;
		}
	
		/// <summary>
		/// TimeSpan property.
		/// </summary>
		public TimeSpan TimeSpan
		{
			get
			{
				return this.timeSpan;
			}
			set
			{
				this.timeSpan = value;
			}
		}

		/// <summary>
		/// Format property.
		/// </summary>
		public TimeSpanFormat Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
		}

		/// <summary>
		/// Empty property.
		/// </summary>
		public static FormattedTimeSpan Empty
		{
			get
			{
				if (FormattedTimeSpan.empty == null)
				{
					FormattedTimeSpan.empty = new FormattedTimeSpan(TimeSpan.Zero, TimeSpanFormat.Standard);
				}
				return (FormattedTimeSpan)FormattedTimeSpan.empty;
			}
		}

		/// <summary>
		/// Overridden ToString method
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.ToString(TimeSpanDaysPerWeek.Seven);
		}

		/// <summary>
		/// Returns the formatted time span using the specified number of days per week.
		/// </summary>
		/// <returns></returns>
		public string ToString(TimeSpanDaysPerWeek daysPerWeek)
		{
			return TimeSpanEditor.Format(this.timeSpan, this.format, daysPerWeek,
				SR.GetString("TimeSpanEditor_WeekDisplayStringSingular"),
				SR.GetString("TimeSpanEditor_WeekDisplayStringPlural"),
				SR.GetString("TimeSpanEditor_DayDisplayStringSingular"),
				SR.GetString("TimeSpanEditor_DayDisplayStringPlural"),
				SR.GetString("TimeSpanEditor_HourDisplayStringSingular"),
				SR.GetString("TimeSpanEditor_HourDisplayStringPlural"),
				SR.GetString("TimeSpanEditor_MinuteDisplayStringSingular"),
				SR.GetString("TimeSpanEditor_MinuteDisplayStringPlural"));
		}
		
		/// <summary>
		/// Override for the object.Equals method
		/// </summary>
		/// <param name="obj">object to compare</param>
		/// <returns>true or false</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is FormattedTimeSpan))
			{
				return base.Equals(obj);
			}
			FormattedTimeSpan other = (FormattedTimeSpan) obj;
			if (this.timeSpan != other.timeSpan)
			{
				return false;
			}
			return this.format == other.format;
		}
		
		/// <summary>
		/// Override for the object.GetHashCode method
		/// </summary>
		/// <returns>Hash Code</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#region Private Data

		private TimeSpan timeSpan;
		private TimeSpanFormat format;
		private static object empty;

		#endregion //Private Data
	}
	#endregion //FormattedTimeSpan

	#region class TimeSpanEditorSpinButton

	/// <summary>
	/// Class that represents the up and down buttons in a timespan editor.
	/// </summary>
	public class TimeSpanEditorSpinButton : SpinEditorButton
	{
		#region Private Data

		private TimeSpanEditor editor;

		#endregion //Private Data

		#region Constructor
		internal TimeSpanEditorSpinButton( TimeSpanEditor editor )
		{
			if ( editor == null )
				throw new ArgumentNullException( "editor" );
            
			this.editor = editor;
		}
		#endregion //Constructor

		#region CreateInstanceDescriptor

		/// <summary>
		/// Returns the <see cref="T:InstanceDescriptor"/> that should be serialized for this object when using the VS.NET designer.
		/// </summary>
		protected override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context)
		{
			Type type = typeof(TimeSpanEditorSpinButton);

			if ( this.Key != null && this.Key.Length > 0 )
				return new InstanceDescriptor(type.GetConstructor(new Type[] { typeof(string) } ), new object[1] { this.Key }, false);
			else
				return new InstanceDescriptor(type.GetConstructor(new Type[0] ), new object[0], false);
		}
        #endregion //CreateInstanceDescriptor

		#region OnSpinButtonClick

		/// <summary>
		/// Called when a SpinButtonItem is clicked
		/// </summary>
		/// <param name="e"><see cref="SpinButtonClickEventArgs"/></param>
		protected internal override void OnSpinButtonClick( SpinButtonClickEventArgs e )
		{
			if ( !this.editor.IsInEditMode || !this.editor.IsValid )
				return;

			EmbeddableUIElementBase elem = editor.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = elem != null ? elem.Owner : null;
			object context = elem != null && owner != null ? elem.OwnerContext : null;

			if ( owner == null )
				return;

			if ( owner.IsReadOnly( context ) || !owner.IsEnabled( context ) )
				return;

			TimeSpanFormatInfo info = this.editor.CreateFormatInfo();
			object extendedInfo = info;
			
			// Gets formatInfo from the column
			if ( owner.GetExtendedInfo( context, ref extendedInfo ) )
			{
				info = extendedInfo as TimeSpanFormatInfo;
			}
			else
			{
				info = editor.CreateFormatInfo();
			}

			bool increment = e.ButtonType == SpinButtonItem.NextItem ||
				e.ButtonType == SpinButtonItem.NextPage ||
				e.ButtonType == SpinButtonItem.Last;

			TimeSpanFormat fmt = TimeSpanFormat.Standard;;
			TimeSpan timeSpan = TimeSpanEditor.Parse(this.editor.CurrentEditText, info, out fmt);

			if ( TimeSpan.MinValue == timeSpan )
				return;

			bool isFractional = false;
			double currentValue = 0.0;
			double days = fmt == TimeSpanFormat.Weeks ? (int)info.DaysPerWeek : 1.0;
			switch ( fmt )
			{
				case ( TimeSpanFormat.Minutes ):
					currentValue = timeSpan.TotalMinutes;
					isFractional = currentValue - (int)currentValue > 0 ? true : false;
					break;
				case ( TimeSpanFormat.Hours ) :
					currentValue = timeSpan.TotalHours;
					isFractional = currentValue - (int)currentValue > 0 ? true : false;
					break;
				case ( TimeSpanFormat.Weeks ):
				case ( TimeSpanFormat.Days ) :
					currentValue = timeSpan.TotalDays / days;
					isFractional = currentValue - (int)currentValue > 0 ? true : false;
					break;
				default:
					currentValue = timeSpan.TotalDays;
					isFractional = currentValue - (int)currentValue > 0 ? true : false;
					break;
			}
	
			double newValue = 0.0;
			if ( isFractional )
			{
				newValue = Math.Floor(currentValue);
				if ( increment ) newValue += 1;
			}
			else
			{
				newValue = increment ? currentValue + 1 : currentValue - 1;
			}

			TimeSpan newTimeSpan = timeSpan;

			switch ( fmt )
			{
				case ( TimeSpanFormat.Minutes ):
					newTimeSpan = TimeSpan.FromMinutes(newValue);
					break;
				case ( TimeSpanFormat.Hours ) :
					newTimeSpan = TimeSpan.FromHours(newValue);
					break;
				case ( TimeSpanFormat.Weeks ):
				case ( TimeSpanFormat.Days ) :
					newValue = newValue * days;
					newTimeSpan = TimeSpan.FromDays(newValue);
					break;
				default:
					newTimeSpan = TimeSpan.FromDays(newValue);
					break;
			}

			TimeSpanEditor.VerifyMinMax(ref newTimeSpan, owner, context);

			// The owner may hold a TimeSpan or a FormattedTimeSpan 
			// so handle accordingly.
			//
			Type dataType = owner.GetDataType(context);
			if ( dataType == typeof(TimeSpan) || dataType == typeof(TimeSpan?) )
				this.editor.SetValue(owner, context, newTimeSpan, fmt, true);
			else if ( dataType == typeof(FormattedTimeSpan) )
				this.editor.SetValue(owner, context, newTimeSpan, fmt, false);

			string str = TimeSpanEditor.Format( newTimeSpan, fmt, info );
			this.editor.TextBox.SetTextWithoutFiringValueChangedEvent( str );

		}

		#endregion //OnSpinButtonClick
	}
	#endregion //TimeSpanEditorSpinButton
}

namespace Infragistics.Win.UltraActivityIndicator
{
	#region ActivityIndicatorControlUIElement

	/// <summary>
	/// Primary UIElement used by the ActivityIndicator control.
	/// </summary>
	// <exclude />
	public class ActivityIndicatorControlUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ActivityIndicatorControlUIElement"/> object.
		/// </summary>
		public ActivityIndicatorControlUIElement( System.Windows.Forms.Control control, IUltraControl ultraControl ) 
			: base( control, ultraControl )
		{
		}

		#endregion Constructor

		#region OnDispose

		/// <summary>
		/// Called when the element is disposed of
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.activityIndicatorInfo != null )
			{
				this.activityIndicatorInfo.Dispose();

				this.activityIndicatorInfo = null;
			}

			base.OnDispose();
		}

		#endregion OnDispose

		#region PositionChildElements

		/// <summary>
		/// Creates and positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.rectValue = this.Control.ClientRectangle;

			// get the element
			ActivityIndicatorUIElementBase element = null;

			UIElementsCollection childElements = this.ChildElements;
			
			this.childElementsCollection = null;

			element = UIElement.ExtractExistingElement( childElements, typeof( MarqueeIndicatorUIElement ), true )
				as ActivityIndicatorUIElementBase;

			// if we didn't find one reuse the object in the indicator info
			if (element == null)
			{
				if (this.activityIndicatorInfo == null)
				{
					element = new MarqueeIndicatorUIElement(this);
					this.ActivityIndicatorInfo = element.ActivityIndicatorInfo;
				}
				else
					element = new MarqueeIndicatorUIElement( this.activityIndicatorInfo as MarqueeActivityIndicatorInfo, this );
			}

			// set rect
			element.Rect = this.rectValue;

			// add it
			this.ChildElements.Add(element);
		}

		#endregion PositionChildElements

		#region UIRole

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> for this UI element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if (this.roleCache.IsEmpty)
					this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache(this, "ActivityIndicator");

				return this.roleCache.Role;
			}
		}
		#endregion UIRole

		#region ActivityIndicatorInfo
		internal ActivityIndicatorInfoBase ActivityIndicatorInfo
		{
			get
			{
				if (this.activityIndicatorInfo == null)
				{
					this.VerifyChildElements();
				}

				return this.activityIndicatorInfo;
			}

			set
			{
				this.activityIndicatorInfo = value;
			}
		}
		#endregion ActivityIndicatorInfo

		#region UltraActivityIndicator
		internal UltraActivityIndicator UltraActivityIndicator
		{
			get
			{
				return this.Control as UltraActivityIndicator;
			}
		}
		#endregion UltraActivityIndicator

		#region Private Data

		private ActivityIndicatorInfoBase activityIndicatorInfo;
		private AppStyling.UIRoleCache roleCache;

		#endregion Private Data

	}
	#endregion ActivityIndicatorControlUIElement
}

namespace Infragistics.Win.UltraActivityIndicator
{
	#region ActivityIndicatorInfoBase

    /// <summary>
    /// Abstract base class that encapsulates settings that control ActivityIndicator rendering
    /// </summary>
    /// <seealso cref="MarqueeActivityIndicatorInfo"/>
    public abstract class ActivityIndicatorInfoBase : Shared.DisposableObject, IActivityIndicatorInfo, AppStyling.ISupportAppStyling
    {

        #region Member Variables

        internal const int DEFAULTANIMATIONSPEED = 100;

        private int animationSpeed = DEFAULTANIMATIONSPEED;
        private AppearanceBase appearance;
        private UIElementBorderStyle borderStyle;
        private AppStyling.ComponentRole componentRole;
        private bool enabled;
        private UIElement element;
        private DefaultableBoolean useOsThemes;
        private ActivityIndicatorViewStyle viewStyle;
        private RightToLeft rightToLeft = RightToLeft.Inherit;
        private DefaultableBoolean? useOsThemesResolved = default(DefaultableBoolean?);

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ActivityIndicatorInfoBase"/> instance
        /// </summary>
        /// <param name="element">The element that displays the indicator.</param>
        public ActivityIndicatorInfoBase( UIElement element )
        {
            if ( element == null )
                throw new ArgumentException( "element" );

            this.element = element;

            if ( this.element.Control != null )
                this.rightToLeft = this.element.Control.RightToLeft;
        }
        #endregion Constructor

        #region OnDispose
        /// <summary>
        /// Invoked when this object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            this.appearance = null;

            if (this.componentRole != null)
            {
                this.componentRole.Dispose();
                this.componentRole = null;
            }
        }
        #endregion OnDispose

        #region AnimationSpeed

        /// <summary>
        /// Gets/sets the time between the animation of the indicator.
        /// </summary>
        public int AnimationSpeed
        {
            get
            {
                return this.animationSpeed;
            }
            set
            {
                if (this.animationSpeed != value)
                {
					if(value < 0 || value > int.MaxValue)
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_187"));
					
					// 10 is the minimum speed.
                    // 
                    this.animationSpeed = Math.Max(value, 10);

                    // ClearResolvedCache
                    //
                    this.DirtyAnimationSpeedResolved();

                    // Calculate new timer intervals.
                    //
                    ActivityIndicatorManager.RecalculateIntervals();
                }

            }
        }
        #endregion AnimationSpeed

        #region Appearance

        /// <summary>
        /// Gets/sets the related appearance.
        /// </summary>
        public AppearanceBase Appearance
        {
            get
            {
                return this.appearance;
            }
            set
            {
                this.appearance = value;
            }
        }
        #endregion Appearance

        #region BorderStyle

        /// <summary>
        /// Gets/sets the <see cref="UIElementBorderStyle">border style</see> used for elements.
        /// </summary>
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }
            set
            {
                this.borderStyle = value;
				this.ComponentRole.ClearCachedPropertyValues();
            }
        }
		#endregion BorderStyle

		#region BorderStyleResolved

		internal virtual UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				if (this.IsUsingThemes)
					return UIElementBorderStyle.None;

				object value;
				if (!this.ComponentRole.GetCachedProperty(0, out value))
				{
					AppStyling.UIRole uiRole = this.ComponentRole.GetRole(0);

					UIElementBorderStyle backupValue;

					if (ActivityIndicatorViewStyle.Aero == this.ViewStyleResolved)
						backupValue = UIElementBorderStyle.Rounded1;
					else
						backupValue = UIElementBorderStyle.InsetSoft;

					value = this.ComponentRole.CachePropertyValue(uiRole.BorderStyle,
																  this.borderStyle,
																  UIElementBorderStyle.Default,
																  backupValue,
																  0);
				}

				return (UIElementBorderStyle)value;

			}
		}
	#endregion BorderStyleResolved

        #region Enabled

        /// <summary>
        /// Gets/sets whether the indicator is animated.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;

                    // Calculate new timer intervals.
                    //
                    ActivityIndicatorManager.RecalculateIntervals();
                }
            }
        }

        #endregion Enabled

        #region RightToLeft

        /// <summary>
        /// Gets/sets how text and controls are to be displayed and arranged
        /// </summary>
        public virtual RightToLeft RightToLeft
        {
            get
            {
                return this.rightToLeft;
            }
            set
            {
                this.rightToLeft = value;
            }
        }
        #endregion RightToLeft

        #region UseOsThemes

        /// <summary>
        /// Gets/sets whether the control should use the current OS theme to draw elements if possible.
        /// </summary>
        public DefaultableBoolean UseOsThemes
        {
            get
            {
                return this.useOsThemes;
            }
            set
            {
                if (this.useOsThemes != value)
                {
                    this.useOsThemes = value;
                    this.useOsThemesResolved = null;
					this.ComponentRole.ClearCachedPropertyValues();


                    // Call to verify that we are not trying to animate. ActivityIndicator will 
                    // redraw in non-animated state.
                    //
                    ActivityIndicatorManager.RecalculateIntervals();
                }
            }
        }
        #endregion UseOsThemes

        #region UseOsThemesResolved

        /// <summary>
        /// Gets the current <see cref="UseOsThemes"/> setting.
        /// </summary>
        public bool UseOsThemesResolved
        {
            get
            {
                if (this.useOsThemesResolved == null)
                {
                    AppStyling.ComponentRole role = this.ComponentRole;

                    this.useOsThemesResolved = (DefaultableBoolean)AppStyling.StyleUtilities.CalculateResolvedValue(
                        role != null ? role.ResolutionOrder : AppStyling.ResolutionOrder.Default,
                        role != null ? (object)role.UseOsThemes : null,
                        this.useOsThemes,
                        DefaultableBoolean.Default,
                        DefaultableBoolean.False);

                }

                return this.useOsThemesResolved.Value == DefaultableBoolean.True;
            }
        }
        #endregion UseOsThemesResolved

        #region ViewStyle

        /// <summary>
        /// Gets/sets the <see cref="ActivityIndicatorViewStyle">view style</see> used to render the ActivityIndicator.
        /// </summary>
        public ActivityIndicatorViewStyle ViewStyle
        {
            get
            {
                return this.viewStyle;
            }
            set
            {
                this.viewStyle = value;
				this.ComponentRole.ClearCachedPropertyValues();
            }
        }
        #endregion ViewStyle

        #region ViewStyleResolved

        internal ActivityIndicatorViewStyle ViewStyleResolved
        {
            get
            {
                ActivityIndicatorViewStyle retVal = this.viewStyle;
                AppStyling.ComponentRole role = this.ComponentRole;

                if (role != null)
                {
                    ActivityIndicatorViewStyle backupSetting = XPThemes.IsAppThemeActive && Application.RenderWithVisualStyles ? ActivityIndicatorViewStyle.Aero : ActivityIndicatorViewStyle.Standard;
                    object value = role.GetProperty("ViewStyle");
					retVal = (ActivityIndicatorViewStyle)AppStyling.StyleUtilities.CalculateResolvedValue(role,
																										  value,
																										  this.viewStyle,
																										  ActivityIndicatorViewStyle.Default,
																										  backupSetting);
                }

                return retVal;
            }
        }
        #endregion ViewStyleResolved

        #region Element

        internal UIElement Element
        {
            get
            {
                return this.element;
            }
        }
        #endregion Element

        #region IsUsingThemes

        internal bool IsUsingThemes
        {
            get
            {
                if (this.UseOsThemesResolved && XPThemes.ThemesSupported)
                    return Application.RenderWithVisualStyles;

                return false;
            }
        }
        #endregion IsUsingThemes

        #region RoleName

        /// <summary>
        /// Returns the name of the <see cref="AppStyling.ComponentRole"/> with which this control is associated.
        /// </summary>
        protected virtual string RoleName
        {
            get { return "UltraActivityIndicator"; }
        }
        #endregion RoleName

        #region ResetAnimation

        /// <summary>
        /// Resets the animation.
        /// </summary>
        public virtual void ResetAnimation()
        {
            // Dirty the control to refresh
            //
            this.DirtyElement();
        }
        #endregion ResetAnimation

        #region ResolveAppearance

        /// <summary>
        /// Initializes an <see cref="AppearanceData"/> structure to reflect the 
        /// appearance of the ActivityIndicator and hash the passed in 
        /// <see cref="AppearancePropFlags"/> to reflect which properties
        /// need to be resolved still.
        /// </summary>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure to be initialized</param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/> specifying which properties need to be retrieved from the appearance</param>
        public virtual void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			AppStyling.RoleState resolutionState = AppStyling.RoleState.Normal;
			

			// Get the resolution information...
			//
			AppStyling.ComponentRole componentRole = this.ComponentRole;
			AppStyling.ResolutionOrderInfo order = AppStyling.ComponentRole.GetResolutionOrderInfo(componentRole);

			AppStyling.UIRole role = componentRole.GetRole( "ActivityIndicator" );


			// If the component and role are Style Before...
			//
			if ( order.UseStyleBefore && (role != null))
				role.ResolveAppearance( ref appearance, ref requestedProps, resolutionState );


			// If the component is Control Style Before or Style After...
			//
			if (order.UseControlInfo && (this.Appearance != null))
			    this.Appearance.MergeData(ref appearance, ref requestedProps);
				       

			// If the component and role are Style After...
			//
			if ( order.UseStyleAfter && (role != null))
				role.ResolveAppearance( ref appearance, ref requestedProps, resolutionState );


			// Get the view style defaults...
			//
			ActivityIndicatorViewStyle viewStyle = this.ViewStyleResolved;

			switch( viewStyle )
			{
				case ActivityIndicatorViewStyle.Aero:
					{
						if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							appearance.BackColor = SystemColors.Control;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						
						break;
					}
				case ActivityIndicatorViewStyle.Standard:
					{

						if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
						{
							appearance.BackColor = Color.FromArgb(255, 201, 201, 201);
							requestedProps = requestedProps &~ AppearancePropFlags.BackColor;
						}
						
						if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
						{
							appearance.BorderColor = SystemColors.ActiveBorder;
							requestedProps = requestedProps &~ AppearancePropFlags.BorderColor;
						}

						break;
					}
			}

        }
        #endregion ResolveAppearance

        #region DirtyElement

        internal void DirtyElement()
        {
            if (this.element != null)
                this.element.DirtyChildElements();
        }
        #endregion DirtyElement

        #region OnAppStylingChanged

        internal void OnAppStylingChanged()
        {
            this.useOsThemesResolved = null;
			this.ComponentRole.ClearCachedPropertyValues();

            // Calculate new timer intervals.
            //
            ActivityIndicatorManager.RecalculateIntervals();
        }
        #endregion OnAppStylingChanged

        #region CreateRole
        /// <summary>
        /// Creates a new component role.
        /// </summary>
        /// <returns></returns>
        protected AppStyling.ComponentRole CreateRole()
        {
            if (null == this.Element)
                return null;

            UltraControlBase control = this.Element.Control as UltraControlBase;

            if (null == control)
                return null;

            return control.ComponentRole;
        }
        #endregion CreateRole

        #region Internal

        #region AnimationSpeedResolved
        /// <summary>
        /// Clears resolved cache.
        /// </summary>
        protected virtual void DirtyAnimationSpeedResolved()
        {

        }

        /// <summary>
        /// Returns the animation speed.
        /// </summary>
        public virtual int AnimationSpeedResolved
        {
            get
            {
                return this.AnimationSpeed;
            }
        }
        #endregion AnimationSpeedResolved

        #region EnabledResolved

        /// <summary>
        /// Returns a flag indicating if the ActivityIndicator is enabled for animation.
        /// </summary>
        public virtual bool EnabledResolved
        {
            get
            {
                if ((false == this.enabled) ||
                    (0 >= this.animationSpeed) ||
                     (this.IsUsingThemes))
                    return false;

                return true;
            }
        }
        #endregion EnabledResolved

        #region Animate
        /// <summary>
        /// Animates the underlying element.
        /// </summary>
        public virtual void Animate()
        {
            // Dirty the control to refresh
            //
            this.DirtyElement();
        }
        #endregion Animate
        #endregion Internal

        #region ComponentRole

        /// <summary>
        /// Returns the <see cref="AppStyling.ComponentRole"/> associated with this object.
        /// </summary>
        public AppStyling.ComponentRole ComponentRole
        {
            get
            {
                if ( null == this.componentRole )
                    this.componentRole = this.CreateRole();

                return this.componentRole;
            }
        }
        #endregion ComponentRole
    }
	#endregion ActivityIndicatorInfoBase

}
