/*
 * Holds the settings for a pager that scrolls one hosted control along a single axis, and turns
 * them into resolved styles, appearances, scroll positions and layout events. Setters store the
 * new value and raise NotifyPropChange, and the enum-typed setters validate it first.
 * OnObjectPropChanged then dirties or invalidates the UI elements reached through ActiveElement.
 * When a content control is assigned, its position, contained-control and maximum-scroll events
 * are hooked, so the position moves both ways between this object and that control through
 * SetPosition. Resolved border styles, button styles and appearances come from app-styling role
 * caches that are filled lazily from ActiveElement, so ActiveElement must be set before any role
 * can be found. The UI elements drive scroll-button clicks, resize computation and content-area
 * painting through internal methods and events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
namespace Infragistics.Win.Pager
{
	/// <summary>
	/// This object provides information about how the positioning information for the pager and how to display elements inside of it.
	/// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PagerInfo : SubObjectBase
	{
        #region Constants

        /// <summary>
        /// Lower bound applied by ButtonExtentResolved. Any ButtonExtent below 10, including the
        /// default of -1, resolves to 10.
        /// </summary>
        private const int MinimumButtonExtent = 10;

        private const bool AutoScrollDefault = true;
        private const Orientation OrientationDefault = Orientation.Vertical;
        /// <summary>
        /// -1 marks the extent as unset. ButtonExtentResolved then maps it to MinimumButtonExtent.
        /// </summary>
        private const int ButtonExtentDefault = -1;
        /// <summary>
        /// -1 marks the increment as unset. ScrollIncrementResolved then falls back to
        /// ButtonExtentResolved.
        /// </summary>
        private const int ScrollIncrementDefault = -1;
        private const int PositionDefault = 0;
        private const PagerDisplayStyle DisplayStyleDefault = PagerDisplayStyle.Office2003;
        #endregion //Constants

        #region Private Member Variables

        /// <summary>
        /// The control being scrolled. It is copied from ContentControl.ControlToScroll when a
        /// content control is assigned and again when that control reports its contained control
        /// changed. It has no public setter.
        /// </summary>
        private Control control;
        private bool autoScroll = AutoScrollDefault;
        private Orientation orientation = OrientationDefault;
        private int buttonExtent = ButtonExtentDefault;
        private UIElementBorderStyle contentAreaBorderStyle;
        private UIElementBorderStyle borderStyle;
        private UIElementButtonStyle buttonStyle;
        private PagerDisplayStyle displayStyle = DisplayStyleDefault;
        private int position = PositionDefault;
        private int scrollIncrement = ScrollIncrementDefault;
        /// <summary>
        /// Each holder is created lazily on first get or set and subscribes to
        /// SubObjectPropChangeHandler, so edits made inside the appearance are forwarded through
        /// OnSubObjectPropChanged.
        /// </summary>
        private AppearanceHolder scrollButtonAppearanceHolder;
        private AppearanceHolder hotTrackScrollButtonAppearanceHolder;
        private AppearanceHolder contentAreaAppearanceHolder;

        private UltraPagerContentControl contentControl;
        /// <summary>
        /// The pager UI element currently displaying this object. Role caches, resolved styles and
        /// DirtyElements all start from it. While it is null, no role cache can be filled.
        /// </summary>
        private PagerUIElement activeElement;

        /// <summary>
        /// Optional delegates invoked during ResolveScrollButtonAppearance. Each runs in the
        /// control pass, before the matching appearance holder is merged.
        /// </summary>
        private ResolveAppearanceCallback scrollButtonResolveCallback;
        private ResolveAppearanceCallback hotTrackScrollButtonResolveCallback;

        /// <summary>
        /// Snapshot of the last computation in BeforePositionPagerElements: the pager size, the
        /// size given to the control, and the control's hash code. It lets repeated layouts skip
        /// the resize and the PagerControlResize event.
        /// </summary>
        private int lastResizeHashCode;
        private System.Drawing.Size lastResizeAvailableSize;
        private System.Drawing.Size lastResizeCalculatedSize;

        /// <summary>
        /// Role caches start empty and are filled on first use once activeElement is set. This
        /// class only assigns them when they are empty and never clears them.
        /// </summary>
        UIRoleCache roleCache;
        UIRoleCache roleCacheContentArea;
        UIRoleCache roleCacheScrollButtonBase;
        UIRoleCache roleCacheScrollButtonUp;
        UIRoleCache roleCacheScrollButtonDown;
        #endregion //Private Member Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
		public PagerInfo()
		{
		}

		#endregion //Constructor

        #region Public Properties

        #region ScrollButtonAppearance

        /// <summary>
        /// Returns or sets appearance of the scroll buttons
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PagerInfo_P_ScrollButtonAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollButtonAppearance
        {
            // Reading this property creates the holder if it is missing, so even a read allocates.
            // Use HasScrollButtonAppearance to test for an appearance without creating one.
            get
            {
                if (null == this.scrollButtonAppearanceHolder) 
                    this.CreateAppearanceHolder(ref this.scrollButtonAppearanceHolder);
    
                return scrollButtonAppearanceHolder.Appearance;
            }


            // A change notification is raised on every set, including when SetAppearanceHolder
            // skipped the assignment because the value was already in place.
            set
            {
                this.SetAppearanceHolder( ref this.scrollButtonAppearanceHolder, value );
                this.NotifyPropChange(PagerInfoPropertyIds.ScrollButtonAppearance);
            }
		}



		/// <summary>
		/// Indicates if the <see cref="ScrollButtonAppearance"/> has been created.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasScrollButtonAppearance
		{
			// False both when no holder exists and when a holder exists without an appearance.
			// This lets callers check without triggering lazy creation.
			get	{ return scrollButtonAppearanceHolder != null && this.scrollButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if this object has non-default values and should be 
		/// serialized. For internal use only.
		/// </summary>
        protected bool ShouldSerializeScrollButtonAppearance()
		{
			// Delegates the decision to the holder. A holder that was never created is never
			// serialized.
			return scrollButtonAppearanceHolder != null && scrollButtonAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ScrollButtonAppearance"/> back to an unset state.
        /// </summary>
        public void ResetScrollButtonAppearance()
        {
            // Resetting only notifies when an appearance actually exists, so resetting an unused
            // property raises no change.
            if (this.HasScrollButtonAppearance)
            {
                this.scrollButtonAppearanceHolder.Reset();
                this.NotifyPropChange(PagerInfoPropertyIds.ScrollButtonAppearance);
            }
        }

        #endregion // ScrollButtonAppearance

        #region HotTrackScrollButtonAppearance

        /// <summary>
        /// Returns or sets appearance of the scroll buttons when hot tracked
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PagerInfo_P_HotTrackScrollButtonAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackScrollButtonAppearance
        {
            // Creates the hot-track holder on demand, in the same way as ScrollButtonAppearance.
            get
            {
                if (null == this.hotTrackScrollButtonAppearanceHolder) 
                    this.CreateAppearanceHolder(ref this.hotTrackScrollButtonAppearanceHolder);
    
                return hotTrackScrollButtonAppearanceHolder.Appearance;
            }


            // Notifies unconditionally after the holder update, like the other appearance setters.
            set
            {
                this.SetAppearanceHolder( ref this.hotTrackScrollButtonAppearanceHolder, value );
                this.NotifyPropChange(PagerInfoPropertyIds.HotTrackScrollButtonAppearance);
            }
		}



		/// <summary>
		/// Indicates if the <see cref="HotTrackScrollButtonAppearance"/> has been created.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackScrollButtonAppearance
		{
			// Checked by ResolveScrollButtonAppearance before merging, so that resolution never
			// creates a holder.
			get	{ return hotTrackScrollButtonAppearanceHolder != null && this.hotTrackScrollButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if this object has non-default values and should be 
		/// serialized. For internal use only.
		/// </summary>
        protected bool ShouldSerializeHotTrackScrollButtonAppearance()
		{
			return hotTrackScrollButtonAppearanceHolder != null && hotTrackScrollButtonAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="HotTrackScrollButtonAppearance"/> back to an unset state.
        /// </summary>
        public void ResetHotTrackScrollButtonAppearance()
        {
            // Only an existing hot-track appearance is reset and reported.
            if (this.HasHotTrackScrollButtonAppearance)
            {
                this.hotTrackScrollButtonAppearanceHolder.Reset();
                this.NotifyPropChange(PagerInfoPropertyIds.HotTrackScrollButtonAppearance);
            }
        }

        #endregion // HotTrackScrollButtonAppearance

        #region ContentAreaAppearance

        /// <summary>
        /// Returns or sets appearance of the content area
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PagerInfo_P_ContentAreaAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ContentAreaAppearance
        {
            // Creates the content-area holder on demand.
            get
            {
                if (null == this.contentAreaAppearanceHolder) 
                    this.CreateAppearanceHolder(ref this.contentAreaAppearanceHolder);
    
                return contentAreaAppearanceHolder.Appearance;
            }


            // Notifies after the holder update. OnObjectPropChanged then repaints the element and
            // the content control.
            set
            {
                this.SetAppearanceHolder( ref this.contentAreaAppearanceHolder, value );
                this.NotifyPropChange(PagerInfoPropertyIds.ContentAreaAppearance);
            }
		}



		/// <summary>
		/// Indicates if the <see cref="ContentAreaAppearance"/> has been created.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasContentAreaAppearance
		{
			// Checked by ResolveContentAreaAppearance so that resolving never allocates a holder.
			get	{ return contentAreaAppearanceHolder != null && this.contentAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if this object has non-default values and should be 
		/// serialized. For internal use only.
		/// </summary>
        protected bool ShouldSerializeContentAreaAppearance()
		{
			return contentAreaAppearanceHolder != null && contentAreaAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ContentAreaAppearance"/> back to an unset state.
        /// </summary>
        public void ResetContentAreaAppearance()
        {
            // Only an existing content-area appearance is reset and reported.
            if (this.HasContentAreaAppearance)
            {
                this.contentAreaAppearanceHolder.Reset();
                this.NotifyPropChange(PagerInfoPropertyIds.ContentAreaAppearance);
            }
        }

        #endregion // ContentAreaAppearance

        #region AutoScroll

        /// <summary>
        /// Returns or sets whether to display scroll buttons when the content exceeds the length of the available space.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PagerInfo_P_AutoScroll")]
        [DefaultValue(AutoScrollDefault)]
		public bool AutoScroll
		{
			get { return autoScroll; }
			set 
			{
                // Setting the same value returns early, so no property change is raised. The same
                // pattern guards the other simple setters.
                if (value == this.autoScroll)
                    return;

                this.autoScroll = value;
                this.NotifyPropChange(PagerInfoPropertyIds.AutoScroll);
            }
		}

        #endregion //AutoScroll

        #region Control

        /// <summary>
        /// Returns the control being panned if it has been assigned as the <see cref="UltraPager.ContentControl"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control Control
        {
            get { return this.control; }
        }

        #endregion //Control

        #region Orientation

        /// <summary>
        /// Returns or sets the orientation for the content
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PagerInfo_P_Orientation")]
        [DefaultValue(OrientationDefault)]
        public Orientation Orientation
        {
            // Orientation decides which axis scrolls. IsScrollButtonVisible,
            // BeforePositionPagerElements and the resize event all branch on it.
            get { return this.orientation; }
            set 
            {
                if (value == this.orientation)
                    return;

                // Validation runs after the equality check. An undefined value throws
                // InvalidEnumArgumentException only when it differs from the current one.
                VerifyIsValidEnum(typeof(Orientation), (int)value);

                this.orientation = value;

                // The new orientation is pushed to the content control before notifying, so
                // handlers of the change see both objects in step.
                if (null != this.ContentControl)
                    this.ContentControl.Orientation = value;

                this.NotifyPropChange(PagerInfoPropertyIds.Orientation);
            }
        }

        #endregion //Orientation

        #region ButtonExtent

        /// <summary>
        /// Returns or sets the size of each scroll button
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PagerInfo_P_ButtonExtent")]
        [DefaultValue(ButtonExtentDefault)]
        public int ButtonExtent
        {
            get { return this.buttonExtent; }
            set 
            {
                // No range check is done here. Zero and negative values are stored as given and
                // are only raised to MinimumButtonExtent when ButtonExtentResolved is read.
                if (value == this.buttonExtent)
                    return;

                this.buttonExtent = value;
                this.NotifyPropChange(PagerInfoPropertyIds.ButtonExtent);
            }
        }

        /// <summary>
        /// Clamped extent used for layout and scrolling. For example, 5 gives 10, -1 gives 10, and
        /// 24 gives 24.
        /// </summary>
        internal int ButtonExtentResolved
        {
            get
            {
                if (this.buttonExtent < MinimumButtonExtent)
                    return MinimumButtonExtent;

                return this.buttonExtent;			
            }
        }

        #endregion //ButtonExtent

        #region ButtonStyle

        /// <summary>
        /// Gets or sets the <see cref="UIElementButtonStyle"/>
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PagerInfo_P_ButtonStyle")]
        [DefaultValue(UIElementButtonStyle.Default)]
        public UIElementButtonStyle ButtonStyle
        {
            get 
            { 
                return this.buttonStyle; 
            }
            set 
            {
                if (this.buttonStyle == value)
                    return;

                VerifyIsValidEnum(typeof(UIElementButtonStyle), (int)value);

                this.buttonStyle = value;
                this.NotifyPropChange(PagerInfoPropertyIds.ButtonStyle);
            }
        }

        /// <summary>
        /// The resolved value of the button style taking into account the <see cref="BorderStyle"/>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIElementButtonStyle ButtonStyleResolved
        {
            get 
            {			
				// The fallback style depends on DisplayStyle: Button3D for Office2003 and
				// Borderless for every other display style.
				UIElementButtonStyle defaultStyle = this.displayStyle == PagerDisplayStyle.Office2003 ? 
					UIElementButtonStyle.Button3D : 
					UIElementButtonStyle.Borderless;

                // Fills the scroll-button base role cache on first use once an active element
                // exists. Without one, the cache stays empty and the local value decides.
                if (this.roleCacheScrollButtonBase.IsEmpty && this.ActiveElement != null)
                    this.roleCacheScrollButtonBase = new UIRoleCache(this.ActiveElement, "PagerScrollButton");


                UIElementButtonStyle resolvedButtonStyle;
                
                // When a styled component is present, CalculateResolvedValue chooses between the
                // role's button style and the local ButtonStyle by the component's resolution
                // order. Default is passed as the unset marker and defaultStyle as the last
                // fallback.
                if( roleCacheScrollButtonBase.IsEmpty == false &&
                    roleCacheScrollButtonBase.Component != null ) 
                {
                    UIElementButtonStyle roleButtonStyle = this.roleCacheScrollButtonBase.Role.GetButtonStyle(this.roleCacheScrollButtonBase.Component);
          
                    resolvedButtonStyle = (UIElementButtonStyle) StyleUtilities.CalculateResolvedValue(this.roleCacheScrollButtonBase.Component.ResolutionOrder, roleButtonStyle, this.buttonStyle,  UIElementButtonStyle.Default, defaultStyle );

                }
				else if (this.buttonStyle == UIElementButtonStyle.Default)
				{
					resolvedButtonStyle = defaultStyle;
				}
				else
				{
					resolvedButtonStyle = this.buttonStyle;
				}
				// The chosen style is always passed through DrawUtility.AdjustedButtonStyle with
				// the active element, which may still be null here.
				return DrawUtility.AdjustedButtonStyle(resolvedButtonStyle, this.ActiveElement);
				
            }
        }

        #endregion //ButtonStyle

        #region BorderStyle

        /// <summary>
        /// Returns or sets the border style used when displaying the pager.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PagerInfo_P_BorderStyle")]
        [DefaultValue(UIElementBorderStyle.Default)]
        public UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }

            set
            {
                if (this.borderStyle == value)
                    return;

                VerifyIsValidEnum(typeof(UIElementBorderStyle), (int)value);

                this.borderStyle = value;
                this.NotifyPropChange(PagerInfoPropertyIds.BorderStyle);
            }
        }

        /// <summary>
        /// Returns or sets the resolved border style used when displaying the pager.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // The role is looked up only when an active element exists. Reading UIRole also
                // fills roleCache as a side effect.
                UIRole role = null;

                if ( null != this.ActiveElement )
                {
                    role = this.UIRole as Infragistics.Win.AppStyling.UIRole;
                }

                UIElementBorderStyle resolvedBorderStyle;
                // roleCache.Component is read after the UIRole access above may have filled the
                // cache. Without an active element, the empty cache is read as is.
                ComponentRole styleElement = roleCache.Component;
            
                if (  role != null &&
                      styleElement != null )
                {
                    UIElementBorderStyle styleBorderStyle = role.BorderStyle;

                    // Style and local value are resolved by the component's order, with None as
                    // the final fallback. A pager with no style and a Default border therefore
                    // draws no border.
                    resolvedBorderStyle = (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(styleElement.ResolutionOrder, styleBorderStyle, this.borderStyle, UIElementBorderStyle.Default, UIElementBorderStyle.None );
                }
                else if (this.borderStyle == UIElementBorderStyle.Default)
                {
                    resolvedBorderStyle = UIElementBorderStyle.None;
                }
                else
                {
                    // An explicit local border style is used when no styled role applies.
                    resolvedBorderStyle = this.borderStyle;
                }
                // The result is adjusted for the active element before it is returned, as
                // ButtonStyleResolved does.
                return DrawUtility.AdjustBorderStyle(resolvedBorderStyle, this.ActiveElement);
            }
        }

        #endregion //BorderStyle

        #region ContentAreaBorderStyle

        /// <summary>
        /// Returns or sets the border style used when displaying the pager content area.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PagerInfo_P_ContentAreaBorderStyle")]
        [DefaultValue(UIElementBorderStyle.Default)]
        public UIElementBorderStyle ContentAreaBorderStyle
        {
            get { return contentAreaBorderStyle; }

            set
            {
                // Same early-return and enum-validation pattern as BorderStyle, but for the inner
                // content area.
                if (this.contentAreaBorderStyle == value)
                    return;

                VerifyIsValidEnum(typeof(UIElementBorderStyle), (int)value);

                this.contentAreaBorderStyle = value;
                this.NotifyPropChange(PagerInfoPropertyIds.ContentAreaBorderStyle);
            }
        }

        /// <summary>
        /// Returns or sets the resolved border style used when displaying the pager.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIElementBorderStyle ContentAreaBorderStyleResolved
        {
            get
            {
                UIRole role = null;

                if (null != this.ActiveElement)
                {
                    // Uses the content-area role. Reading it fills roleCacheContentArea, which is
                    // read on the next line.
                    role = this.UIRoleContentArea;
                }

                UIElementBorderStyle resolvedBorderStyle;
                ComponentRole styleElement = roleCacheContentArea.Component;

                if ( role != null &&
                     styleElement != null)
                {
                    UIElementBorderStyle styleBorderStyle = role.BorderStyle;

                    // Same resolution as BorderStyleResolved, but against contentAreaBorderStyle
                    // and the content-area component's resolution order.
                    resolvedBorderStyle = (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(styleElement.ResolutionOrder, styleBorderStyle, this.contentAreaBorderStyle,UIElementBorderStyle.Default, UIElementBorderStyle.None );
                }
                else if (this.contentAreaBorderStyle == UIElementBorderStyle.Default)
                {
                    // Default with no styled role resolves to None.
                    resolvedBorderStyle = UIElementBorderStyle.None;
                }
                else
                {
                    resolvedBorderStyle = this.contentAreaBorderStyle;
                }
                // IsScrollButtonVisible uses this resolved style to subtract border widths from
                // the available space.
                return DrawUtility.AdjustBorderStyle(resolvedBorderStyle, this.ActiveElement);
            }
        }


        #endregion //ContentAreaBorderStyle

        #region ScrollIncrement

        /// <summary>
        /// Returns or sets the increment used when scrolling the content
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PagerInfo_P_ScrollIncrement")]
        [DefaultValue(ScrollIncrementDefault)]
        public int ScrollIncrement
        {
            get { return this.scrollIncrement; }
            set 
            {
                // No validation is done: 0 or negative increments are stored and later returned as
                // is by ScrollIncrementResolved, unless the value is exactly -1.
                if (value == this.scrollIncrement)
                    return;

                this.scrollIncrement = value;
                this.NotifyPropChange(PagerInfoPropertyIds.ScrollIncrement);
            }
        }

        /// <summary>
        /// Returns the <see cref="ScrollIncrement"/> taking into account its default value
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ScrollIncrementResolved
        {
            get
            {
                // Only the exact value -1 falls back. For example, with ScrollIncrement -1 and
                // ButtonExtent 24 the result is 24; with both -1 it is 10; an increment of 15
                // stays 15.
                if (this.ScrollIncrement == -1)
                    return this.ButtonExtentResolved;

                return this.ScrollIncrement;
            }
        }

        #endregion //ScrollIncrement

        #region Position

        /// <summary>
        /// Returns or sets the initial position of the content within the pager
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PagerInfo_P_Position")]
        [DefaultValue(PositionDefault)]
        public int Position
        {
            get { return this.position; }
            set
            {
                // The public setter always notifies through SetPosition, which clamps against the
                // content control when a control is present.
                this.SetPosition(value, true);
            }
        }
        #endregion //Position

        #region ContentControl

        /// <summary>
        /// Returns or sets the content control that will be provided with sizing information.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraPagerContentControl ContentControl
        {
            get { return this.contentControl; }
            set
            {
                // The old content control is unhooked before it is replaced, so it can no longer
                // change this object's position or raise layout changes here.
                this.UnhookContentControl();

                this.contentControl = value;

                this.HookContentControl();

                // State is copied only when a control is assigned. Assigning null leaves the
                // previous Control reference in the control field.
                if (null != this.ContentControl)
                {
                    // The form might initialize after the controls have been set up. If that's the case, the banner pager and content control
                    // won't have time to synchronize. Set these properties on the content control so it will be updated appropriately.
                    this.ContentControl.Orientation = this.Orientation;
                    // Setting Position on the content control first aligns it with the stored
                    // value. The contained control is then cached for clamping and layout.
                    this.ContentControl.Position = this.Position;
                    this.control = this.ContentControl.ControlToScroll;
                }
            }
        }

        /// <summary>
        /// Without a content control this returns int.MaxValue, so callers treat the range as
        /// unbounded.
        /// </summary>
        internal int MaximumScrollPosition
        {
            get
            {
                if (null == this.ContentControl)
                    return int.MaxValue;
                
                return this.ContentControl.MaxScrollPosition;
            }
        }

        /// <summary>
        /// Maps the display style to its color table. The checks are mutually exclusive, and any
        /// style not listed returns null, which makes the color properties below fall back to
        /// system or XP colors.
        /// </summary>
        private MicrosoftColorTable ColorTable
        {
            get
            {
                if (this.IsWindowsVista)
                    return WindowsVistaColorTable.Colors;

                if (this.IsOffice2007)
                    return Office2007ColorTable.Colors;

                if (this.IsVisualStudio2005)
                    return VisualStudio2005ColorTable.Colors;

                if (this.IsOffice2003)
                    return Office2003ColorTable.Colors;

                if (this.IsScenicRibbon)
                    return ScenicRibbonColorTable.Colors;

                return null;
            }
        }

        private bool IsVisualStudio2005
        {
            get
            {
                return this.displayStyle == PagerDisplayStyle.VisualStudio2005;
            }
        }

        private bool IsOffice2003
        {
            get
            {
                return this.displayStyle == PagerDisplayStyle.Office2003;
            }
        }

        private bool IsOffice2007
        {
            get
            {
                return this.displayStyle == PagerDisplayStyle.Office2007;
            }
        }

        private bool IsScenicRibbon
        {
            get
            {
                return this.displayStyle == PagerDisplayStyle.ScenicRibbon;
            }
        }

        private bool IsWindowsVista
        {
            get
            {
                return this.displayStyle == PagerDisplayStyle.WindowsVista;
            }
        }

        /// <summary>
        /// Normal scroll-button fill: from the color table when one exists, otherwise
        /// SystemColors.Control.
        /// </summary>
        private Color TaskPaneScrollButtonColor
        {
            get
            {
                if (null != this.ColorTable)
                    return this.ColorTable.TaskPaneScrollButton;

                return SystemColors.Control;
            }
        }

        /// <summary>
        /// Normal scroll-button border: from the table, otherwise SystemColors.ControlDark.
        /// </summary>
        private Color TaskPaneScrollButtonBorderColor
        {
            get
            {
                if (null != this.ColorTable)
                    return this.ColorTable.TaskPaneScrollButtonBorder;

                return SystemColors.ControlDark;
            }
        }

        /// <summary>
        /// Hot-tracked fill. Without a table, Office2003 reuses the normal fill and other styles
        /// use the XP mouse-over highlight.
        /// </summary>
        private Color HotTrackTaskPaneScrollButtonColor
        {
            get
            {
                if (null != this.ColorTable)
                    return this.ColorTable.HighlightTaskPaneScrollButton;

                if (this.DisplayStyle == PagerDisplayStyle.Office2003)
                    return this.TaskPaneScrollButtonColor;

                return XPItemColor.HighlightMouseOver;
            }
        }

        /// <summary>
        /// Hot-tracked border, chosen with the same fallbacks as the hot-tracked fill.
        /// </summary>
        private Color HotTrackTaskPaneScrollButtonBorderColor
        {
            get
            {
                if (null != this.ColorTable)
                    return this.ColorTable.HighlightTaskPaneScrollButtonBorder;

                if (this.DisplayStyle == PagerDisplayStyle.Office2003)
                    return this.TaskPaneScrollButtonBorderColor;

                return XPItemColor.HighlightBorder;
            }
        }

        #endregion //ContentControl

        #region DisplayStyle

        /// <summary>
        /// Returns or sets the display style to be used. This allows representation of the pager as it
        /// would like in other applications like Visual Studio or Office.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PagerInfo_P_DisplayStyle")]
        [DefaultValue(DisplayStyleDefault)]
        public PagerDisplayStyle DisplayStyle
        {
            get { return this.displayStyle; }
            set 
            {
                // Changing DisplayStyle also changes the button-style fallback in
                // ButtonStyleResolved and the color table used for default scroll-button colors.
                if (value == this.displayStyle)
                    return;

                VerifyIsValidEnum(typeof(PagerDisplayStyle), (int)value);

                this.displayStyle = value;
                this.NotifyPropChange(PagerInfoPropertyIds.DisplayStyle);
            }
        }
        #endregion //DisplayStyle

        #region ActiveElement

        /// <summary>
        /// Assigned by the pager element without any notification. Role caches already filled from
        /// an earlier element are not rebuilt when this changes.
        /// </summary>
        internal PagerUIElement ActiveElement
        {
            get { return this.activeElement; }
            set
            {
                this.activeElement = value;
            }
        }
        #endregion //ActiveElement

        #region ScrollButtonResolveCallback

        /// <summary>
        /// Returns or sets the delegate which will be used to allow appearance resolution on a scroll button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResolveAppearanceCallback ScrollButtonResolveCallback
        {
            // Stored as given. The callback runs only when the component's order includes control
            // info and the button is not hot-tracked.
            get { return this.scrollButtonResolveCallback; }
            set { this.scrollButtonResolveCallback = value; }
        }
        #endregion //ScrollButtonResolveCallback

        #region HotTrackScrollButtonResolveCallback

        /// <summary>
        /// Returns or sets the delegate which will be used to allow appearance resolution on a scroll button when the cursor is over the element.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResolveAppearanceCallback HotTrackScrollButtonResolveCallback
        {
            // Runs only on the hot-tracked path of ResolveScrollButtonAppearance.
            get { return this.hotTrackScrollButtonResolveCallback; }
            set { this.hotTrackScrollButtonResolveCallback = value; }
        }
        #endregion //HotTrackScrollButtonResolveCallback

        #region UIRole

        internal Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Creates the "Pager" role cache once an active element exists. Until then the
                // empty cache's Role is returned unchanged.
                if (this.roleCache.IsEmpty && this.activeElement != null)
                    this.roleCache = new UIRoleCache(this.activeElement, "Pager");

                return this.roleCache.Role;
            }
        }

        internal Infragistics.Win.AppStyling.UIRole UIRoleContentArea
        {
            get
            {
                // Lazily creates the content-area role cache, under the same condition as UIRole.
                if (this.roleCacheContentArea.IsEmpty && this.activeElement != null)
                    this.roleCacheContentArea = new UIRoleCache(this.activeElement, "PagerContentArea" );

                return this.roleCacheContentArea.Role;
            }
        }

        internal Infragistics.Win.AppStyling.UIRole UIRoleScrollButtonUp
        {
            get
            {
                // Lazily creates the up-button role cache. ResolveScrollButtonAppearance reads the
                // resolution order from this cache's component for both directions.
                if (this.roleCacheScrollButtonUp.IsEmpty && this.activeElement != null)
                    this.roleCacheScrollButtonUp = new UIRoleCache(this.activeElement, "PagerScrollButtonUp");

                return this.roleCacheScrollButtonUp.Role;
            }
        }

        internal Infragistics.Win.AppStyling.UIRole UIRoleScrollButtonDown
        {
            get
            {
                // Lazily creates the down-button role cache.
                if (this.roleCacheScrollButtonDown.IsEmpty && this.activeElement != null)
                    this.roleCacheScrollButtonDown = new UIRoleCache(this.activeElement, "PagerScrollButtonDown");

                return this.roleCacheScrollButtonDown.Role;
            }
        }
        #endregion //UIRole

        #endregion //Public Properties

        #region Private Methods

        /// <summary>
        /// Removes the three handlers added by HookContentControl. Each delegate targets the same
        /// method, so removal matches the earlier subscription.
        /// </summary>
        private void UnhookContentControl()
        {
            if (null == this.contentControl)
                return;

            this.contentControl.PositionChanged -= new EventHandler(this.OnContentControlPositionChanged);
            this.contentControl.ControlToScrollChanged -= new EventHandler(this.OnContentControlContainedControlChanged);
            this.contentControl.MaxScrollPositionChanged -= new EventHandler(this.OnContentControlMaxScrollPositionChanged);
        }
        /// <summary>
        /// Subscribes to position, contained-control and max-scroll changes, which feed
        /// OnContentControlPositionChanged and OnPositionInfoChanged.
        /// </summary>
        private void HookContentControl()
        {
            if (null == this.contentControl)
                return;

            this.contentControl.PositionChanged += new EventHandler(this.OnContentControlPositionChanged);
            this.contentControl.ControlToScrollChanged += new EventHandler(this.OnContentControlContainedControlChanged);
            this.contentControl.MaxScrollPositionChanged += new EventHandler(this.OnContentControlMaxScrollPositionChanged);
        }
        #endregion //Private Methods

        #region Internal Methods

        /// <summary>
        /// Up and Left map to the up role, while Down, Right and any other value map to the down
        /// role. Both role properties are read first, so both caches are filled whichever button is
        /// asked for.
        /// </summary>
        internal UIRole GetRoleFromScrollButtonType( ScrollButton buttonType )
        {
            UIRole roleUp = this.UIRoleScrollButtonUp;
            UIRole roleDown = this.UIRoleScrollButtonDown;

            switch (buttonType)
            {
                case ScrollButton.Up:
                case ScrollButton.Left:
                    return roleUp;
                    
                default:
                    return roleDown;
            }
        }

        /// <summary>
        /// Builds the content-area appearance in this order: style before, then the control's
        /// ContentAreaAppearance, then style after, as chosen by the component's resolution order.
        /// It finally defaults the text to centered.
        /// </summary>
        internal void ResolveContentAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            UIRole roleContentArea = this.UIRoleContentArea;
            
            // With no role or no styled component, the method returns without touching the
            // appearance, so the centering defaults below are skipped too.
            if (roleContentArea == null || this.roleCacheContentArea.Component == null)
                return;

            ResolutionOrderInfo orderInfo = this.roleCacheContentArea.Component.GetResolutionOrderInfo();

            if ( orderInfo.UseStyleBefore )
                roleContentArea.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// The local appearance is merged only when one exists, so resolving never creates a
			// holder.
			if (orderInfo.UseControlInfo && this.HasContentAreaAppearance)
				this.ContentAreaAppearance.MergeData( ref appearance, ref requestedProps );

            if ( orderInfo.UseStyleAfter )
                roleContentArea.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // Preserve the settings for TextHAlign and TextVAlign that were set prior to this
            if ( PagerInfo.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign ))
            {
                // Centering applies only when no earlier pass set the alignment and the caller
                // requested it. Clearing the flag marks it as resolved.
                appearance.TextHAlign = HAlign.Center;
                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }
            
			if ( PagerInfo.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign ))
			{
                appearance.TextVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
		}

        /// <summary>
        /// The role depends on the button direction, but the resolution order always comes from the
        /// up-button cache's component.
        /// </summary>
        internal void ResolveScrollButtonAppearance(ScrollButton buttonType, UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UIRole role = this.GetRoleFromScrollButtonType(buttonType);

            // With no role or no styled component, the callbacks, appearances and color defaults
            // are all skipped.
            if (role == null || this.roleCacheScrollButtonUp.Component == null)
                return;

            ResolutionOrderInfo orderInfo = this.roleCacheScrollButtonUp.Component.GetResolutionOrderInfo();

            // The MouseOver bit selects the hot-tracked path. That path uses the HotTracked role
            // state, the hot-track callback and the hot-track appearance, then returns before the
            // normal path.
            if ((UIElementButtonState.MouseOver & state) != 0)
            {                
                if (orderInfo.UseStyleBefore)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

                if (orderInfo.UseControlInfo)
                {
                    // The callback runs before the hot-track appearance is merged. Both run only
                    // when the resolution order includes control info.
                    if (null != this.hotTrackScrollButtonResolveCallback)
                        this.hotTrackScrollButtonResolveCallback.Invoke(ref appearance, ref requestedProps);

                    if (this.HasHotTrackScrollButtonAppearance)
                        this.HotTrackScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);
                }
                
                if (orderInfo.UseStyleAfter)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

                // Color-table defaults fill back and border colors only when they are still unset
                // and were requested.
                if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = this.HotTrackTaskPaneScrollButtonColor;
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                }
                if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = this.HotTrackTaskPaneScrollButtonBorderColor;
                    requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                }
                
                return;
            }
           
            // Normal state runs the same three passes with RoleState.Normal and the non-hot
            // callback and appearance.
            if (orderInfo.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (orderInfo.UseControlInfo)
            {
                if (null != this.scrollButtonResolveCallback)
                    this.scrollButtonResolveCallback.Invoke(ref appearance, ref requestedProps);

                if (this.HasScrollButtonAppearance)
                    this.ScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if (orderInfo.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                
            // Default fill and border come from the normal, non-hot color properties.
            if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
            {
                appearance.BackColor = this.TaskPaneScrollButtonColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
            if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = this.TaskPaneScrollButtonBorderColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }
            
            // Only the normal state defaults ThemedElementAlpha to UseAlphaLevel. The hot-tracked
            // path leaves it for the caller.
            if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ThemedElementAlpha))
            {
                appearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
                requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
            }
        }
        #endregion //Internal Methods

        #region Base Class Overrides

		#region DisposeInternalObjects

        /// <summary>
        /// Does nothing when the holder already exists. A new holder is wired to
        /// SubObjectPropChangeHandler so edits inside it reach OnSubObjectPropChanged.
        /// </summary>
        private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
        {
            if (null == appearanceHolder)
            {
                appearanceHolder = new AppearanceHolder();
                appearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
            }
        }
        private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
        {
            // Assigns when the holder is missing or empty, or when the value differs from the
            // current appearance, so re-assigning the same appearance is skipped. Assigning null
            // to a missing holder still creates one.
            if (null == appearanceHolder || !appearanceHolder.HasAppearance || value != appearanceHolder.Appearance)
            {
                if (null == appearanceHolder) 
                    this.CreateAppearanceHolder(ref appearanceHolder);
    
                appearanceHolder.Appearance = value;
            }
        }

        /// <summary>
        /// Detaches the handler before resetting and dropping the holder. After this the field is
        /// null, and a later get creates a fresh holder.
        /// </summary>
        private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
        {
            if (null != appearanceHolder)
            {
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                appearanceHolder.Reset();
                appearanceHolder = null;
            }
        }

		/// <summary>
		/// Called when this object is being disposed
		/// </summary>
		protected override void OnDispose()
		{
            // Each of the three holders is released in turn before the base dispose runs.
            this.DisposeAppearanceHolder(ref this.contentAreaAppearanceHolder);
            this.DisposeAppearanceHolder(ref this.hotTrackScrollButtonAppearanceHolder);
            this.DisposeAppearanceHolder(ref this.scrollButtonAppearanceHolder);

            base.OnDispose();
		}

		#endregion //DisposeInternalObjects

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property of a sub object has been modified.
        /// </summary>
        /// <param name="propChangeInfo">Contains information about the property change of the subobject.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Matches the change source against each holder's RootAppearance and re-raises it
            // under that appearance's property id, which OnObjectPropChanged uses to repaint.
            // Changes that match none go to the base class.
            if (this.HasContentAreaAppearance && this.contentAreaAppearanceHolder.RootAppearance == propChangeInfo.Source)
            {
                this.NotifyPropChange(PagerInfoPropertyIds.ContentAreaAppearance, propChangeInfo);
                return;
            }
            if (this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.RootAppearance == propChangeInfo.Source)
            {
                this.NotifyPropChange(PagerInfoPropertyIds.ScrollButtonAppearance, propChangeInfo);
                return;
            }
            if (this.HasHotTrackScrollButtonAppearance && this.hotTrackScrollButtonAppearanceHolder.RootAppearance == propChangeInfo.Source)
            {
                this.NotifyPropChange(PagerInfoPropertyIds.HotTrackScrollButtonAppearance, propChangeInfo);
                return;
            }

            base.OnSubObjectPropChanged (propChangeInfo);
        }
        #endregion //OnSubObjectPropChanged

        #region ShouldSerialize

        /// <summary>
		/// Returns true if this object has non-default values and should be 
		/// serialized. For internal use only.
		/// </summary>
		public bool ShouldSerialize()
		{
			// True when any appearance or the tag needs serializing, or any simple field differs
			// from its default. Fields are compared directly, so resolved values play no part.
			return this.ShouldSerializeContentAreaAppearance() ||
                this.ShouldSerializeHotTrackScrollButtonAppearance() ||
                this.ShouldSerializeScrollButtonAppearance() ||
				this.ShouldSerializeTag() ||

				this.autoScroll != AutoScrollDefault ||
                this.borderStyle != UIElementBorderStyle.Default ||
				this.buttonExtent != ButtonExtentDefault ||
                this.buttonStyle != UIElementButtonStyle.Default ||
				this.contentAreaBorderStyle != UIElementBorderStyle.Default ||
                this.displayStyle != DisplayStyleDefault ||
                this.orientation != OrientationDefault ||
				this.position != PositionDefault ||
				this.scrollIncrement != ScrollIncrementDefault;
		}
		#endregion //ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public void Reset()
		{
			// The appearances are reset first. Their resets only notify when an appearance exists.
			this.ResetContentAreaAppearance();
            this.ResetHotTrackScrollButtonAppearance();
            this.ResetScrollButtonAppearance();
            this.ResetTag();

            // Goes through the public setters, so each property that actually changes raises its
            // own notification and unchanged ones stay silent. Position still goes through
            // SetPosition.
            this.AutoScroll = AutoScrollDefault;
            this.BorderStyle = UIElementBorderStyle.Default;
            this.ButtonExtent = ButtonExtentDefault;
            this.ButtonStyle = UIElementButtonStyle.Default;
            this.ContentAreaBorderStyle = UIElementBorderStyle.Default;
            this.DisplayStyle = DisplayStyleDefault;
            this.Orientation = OrientationDefault;
            this.Position = PositionDefault;
            this.ScrollIncrement = ScrollIncrementDefault;
		}
		#endregion //Reset
		#endregion //Base Class Overrides

        #region Private/Internal Methods

        #region VerifyIsValidEnum

        /// <summary>
        /// Enum.IsDefined accepts only declared members, so combined or out-of-range values throw
        /// InvalidEnumArgumentException.
        /// </summary>
        private static void VerifyIsValidEnum(Type enumType, int value)
        {
            if (!Enum.IsDefined(enumType, value))
                throw new InvalidEnumArgumentException("value", value, enumType);
        }

        #endregion //VerifyIsValidEnum

        #region SetPosition
        /// <summary>
        /// Without a Control, the value is stored unclamped, even if negative, and no notification
        /// is raised even when notify is true.
        /// </summary>
        private void SetPosition(int newPosition, bool notify)
        {
            if (this.position == newPosition)
                return;

            int oldPosition = this.position;

            if (null == this.Control)
            {
                this.position = newPosition;
                return;
            }

            if (null != this.ContentControl)
            {
                // make sure the new position doesn't exceed the control
                int maxPosition = this.ContentControl.GetMaxScrollPosition(this.Control);
                // Clamps to the content control's maximum for this control. For example, with a
                // maximum of 300, a request of 500 becomes 300.
                newPosition = Math.Min(maxPosition, newPosition);
            }

            // make sure the position doesn't go negative
            newPosition = Math.Max(0, newPosition);

            this.position = newPosition;

            if (null != this.ContentControl)
            {
                // The content control may adjust the value it is given, so its Position is read
                // back and becomes the stored value.
                this.ContentControl.Position = newPosition;
                this.position = this.ContentControl.Position;
            }

            // Notification compares the old value with the value read back. A request that ends up
            // unchanged after clamping raises nothing.
            if (notify && oldPosition != this.Position)
                this.NotifyPropChange(PagerInfoPropertyIds.Position);
        }
        #endregion //SetPosition

        #region IsScrollButtonVisible
        /// <summary>
        /// Decides whether a scroll button should show. With no Control, no button is visible. The
        /// leading (left or top) button shows whenever Position is above 0. The trailing button
        /// depends on remaining content versus visible space.
        /// </summary>
        internal bool IsScrollButtonVisible(bool leftTop, Size sizeAvailable, bool isFlatMode)
        {
            if (null == this.Control)
                return false;

            if (leftTop)
                return this.Position > 0;

            // The control's length along the scroll axis.
            int extent = 0;
            if (this.Orientation == Orientation.Vertical)
                extent = this.Control.Height;
            else
                extent = this.Control.Width;

            // Available space is first reduced by the resolved content-area border widths on both
            // sides.
            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.ContentAreaBorderStyleResolved, isFlatMode);
            
            sizeAvailable.Width -= borderWidths.Left + borderWidths.Right;
            sizeAvailable.Height -= borderWidths.Top + borderWidths.Bottom;

            // The recursive call takes the leftTop branch and returns at once. When the leading
            // button shows, its extent is also removed from the visible length.
            if (this.IsScrollButtonVisible(true, sizeAvailable, isFlatMode))
            {
                if (this.Orientation == Orientation.Vertical)
                    sizeAvailable.Height -= this.ButtonExtentResolved;
                else
                    sizeAvailable.Width -= this.ButtonExtentResolved;
            }

            int clientExtent = 0;
            if (this.Orientation == Orientation.Vertical)
                clientExtent = sizeAvailable.Height;
            else
                clientExtent = sizeAvailable.Width;

            // Example, vertical: control height 500, available 200, borders 2 on each side,
            // ButtonExtentResolved 20, Position 100. This gives a client extent of 200 - 4 - 20 =
            // 176. Since 176 < 500 - 100, the check continues.
            if (clientExtent >= (extent - this.Position))
                return false;

            // With that example, 500 - (176 + 100) = 224 > 20, so the button shows. At Position
            // 310, 500 - 486 = 14 <= 20 and the trailing button hides.
            if (this.Position > 0 && (extent - (clientExtent + this.Position)) <= this.ButtonExtentResolved)
                return false;
            
            return true;
        }
        #endregion //IsScrollButtonVisible

        #region OnContentControlPositionChanged
        /// <summary>
        /// Mirrors the content control's position into this object. A backward move that lands
        /// within one button extent of the start snaps to 0: with extent 20 and Position 50, a
        /// reported 15 becomes 0, while a reported 60 stays 60.
        /// </summary>
        private void OnContentControlPositionChanged(object sender, EventArgs e)
        {
            int position = this.ContentControl.Position;

            if (position < this.Position && position <= this.ButtonExtentResolved)
                position = 0;
            
            // Assigning through the Position setter clamps the value, pushes it back to the
            // content control and notifies when it differs.
            this.Position = position;
        }
        #endregion //OnContentControlPositionChanged

        #region OnContentControlContainedControlChanged
        /// <summary>
        /// Refreshes the cached control. When the new contained control is null, SetPosition takes
        /// its no-control branch and stores 0 directly, without notification.
        /// </summary>
        private void OnContentControlContainedControlChanged(object sender, EventArgs e)
        {
            // update the local control
            this.control = this.ContentControl.ControlToScroll;

            // reset out position since the content has changed
            if (null == this.control)
                this.SetPosition(0, true);

            // Raised in every case, so layout is rebuilt for the new content.
            this.OnPositionInfoChanged(EventArgs.Empty);
        }
        #endregion // OnContentControlContainedControlChanged

        #region OnContentControlMaxScrollPositionChanged
        private void OnContentControlMaxScrollPositionChanged(object sender, EventArgs e)
        {
            // A new maximum can change button visibility, so the layout is rebuilt and listeners
            // are told.
            this.OnPositionInfoChanged(EventArgs.Empty);
        }
        #endregion //OnContentControlMaxScrollPositionChanged

        #region ProcessScrollButtonClick
        /// <summary>
        /// Computes the next position for a clicked scroll button, lets Scrolling cancel it, then
        /// assigns it and raises Scrolled.
        /// </summary>
        internal void ProcessScrollButtonClick(PagerScrollButtonUIElement scrollButton)
        {
            if (null == scrollButton)
                return;

            int position = this.Position;
            bool isScrollDown = false;

            switch (scrollButton.ScrollButtonType)
            {
                case ScrollButton.Up:
                case ScrollButton.Left:
                    // Moving back subtracts one resolved increment.
                    position -= this.ScrollIncrementResolved;
                    break;

                case ScrollButton.Down:
                case ScrollButton.Right:
                    isScrollDown = true;
                    // While Position is below one button extent, the first forward step adds a
                    // button extent on top of the increment. With both at 20, a click from 0 goes
                    // to 40, and the next from 40 goes to 60.
                    if (this.Position < this.ButtonExtentResolved)
                        position = this.ButtonExtentResolved + this.ScrollIncrementResolved;
                    else
                        position += this.ScrollIncrementResolved;
                    break;
            }// end switch

            int buttonExtent = this.ButtonExtentResolved;

            // Moving back into the first button extent snaps to 0. With extent 20, going back from
            // 40 gives 20, which becomes 0.
            if (!isScrollDown && position <= buttonExtent)
                position = 0;

            // Nothing is raised when the computed position equals the current one.
            if (position != this.Position)
            {
                CancelEventArgs e = new CancelEventArgs();
                this.OnScrolling(e);

                if (e.Cancel)
                    return;

                // The setter may clamp the value further. Scrolled is raised even if clamping left
                // the position where it was.
                this.Position = position;

                this.OnScrolled(EventArgs.Empty);
            }

        }
        #endregion //ProcessScrollButtonClick

        #region ShouldSetAppearanceProperty

        /// <summary>
        /// True only when the appearance does not already hold the property and every requested bit
        /// of it is set in requestedProps. Callers clear the flag after filling it themselves.
        /// </summary>
        internal static bool ShouldSetAppearanceProperty(
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, 
            AppearancePropFlags appearanceProperty )
        {
            if (appearance.HasPropertyBeenSet(appearanceProperty))
                return false;

            return (requestedProps & appearanceProperty) == appearanceProperty;
        }
        #endregion //ShouldSetAppearanceProperty

        #region PositionInfoChanged event
        internal event EventHandler PositionInfoChanged;

        /// <summary>
        /// When the active element has a parent, that parent's children are dirtied, invalidated
        /// and verified at once, and then listeners are told.
        /// </summary>
        internal void OnPositionInfoChanged(EventArgs e)
        {
            if (null != this.activeElement && this.activeElement.Parent != null)
                this.DirtyElements(true, true, true);

            if (this.PositionInfoChanged != null)
                this.PositionInfoChanged(this, e);
        }
        #endregion //PositionInfoChanged event

        #region DirtyElements
        /// <summary>
        /// parent chooses between the active element's parent and the element itself. invalidate is
        /// passed to DirtyChildElements, and verify rebuilds the children immediately. Nothing
        /// happens without an active element.
        /// </summary>
        private void DirtyElements(bool parent, bool invalidate, bool verify)
        {
            if (this.activeElement == null)
                return;

            UIElement element = parent ? this.activeElement.Parent : this.activeElement;

            if (element != null)
            {
                element.DirtyChildElements(invalidate);

                if (verify)
                    element.VerifyChildElements();
            }
        }
        #endregion //DirtyElements

        #region OnObjectPropChanged

        /// <summary>
        /// Invoked when a property has been modified
        /// </summary>
        /// <param name="propChangeInfo">Contains information about the change</param>
        protected override void OnObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Only PagerInfoPropertyIds are handled here. Every change, handled or not, still
            // reaches the base class.
            if (propChangeInfo.PropId is PagerInfoPropertyIds)
            {
                switch ((PagerInfoPropertyIds)propChangeInfo.PropId)
                {
                    case PagerInfoPropertyIds.Position:
                        // A position change only marks the active element's children for
                        // repositioning, without invalidating or verifying.
                        this.DirtyElements(false, false, false);
                        break;
                    case PagerInfoPropertyIds.Orientation:
                        
                        #region Update Size
                        // Make sure to reset the size of the child control since the
                        // orientation changed.
                        //
                        if (null != this.ContentControl && null != this.ActiveElement)
                        {
                            // Orientation changes the scroll axis, so the content control is
                            // resized to the element's inner rectangle and the children are
                            // dirtied with invalidation.
                            this.ContentControl.Bounds = this.ActiveElement.RectInsideBorders;
                            this.DirtyElements(false, true, false);
                        }
                        #endregion //Update Size

                        break;
                    case PagerInfoPropertyIds.ScrollButtonAppearance:
                    case PagerInfoPropertyIds.HotTrackScrollButtonAppearance:
                	case PagerInfoPropertyIds.ContentAreaAppearance:
                    case PagerInfoPropertyIds.ButtonExtent:
					case PagerInfoPropertyIds.BorderStyle:
					case PagerInfoPropertyIds.ContentAreaBorderStyle:
                    case PagerInfoPropertyIds.ButtonStyle:
                    case PagerInfoPropertyIds.DisplayStyle:
                        // Visual settings dirty and invalidate the active element's children. The
                        // content control is invalidated only once its window handle exists.
                        // AutoScroll and ScrollIncrement changes reach only the base class.
                        this.DirtyElements(false, true, false);

                        if (null != this.contentControl && this.contentControl.IsHandleCreated )
                        {
                            this.contentControl.Invalidate();
                        }
                        break;
                }
            }

            base.OnObjectPropChanged (propChangeInfo);
        }
        #endregion // OnObjectPropChanged
        
        #region Scrolling event
        internal event CancelEventHandler Scrolling;

        /// <summary>
        /// A handler that sets Cancel stops ProcessScrollButtonClick before the position changes.
        /// </summary>
        internal void OnScrolling(CancelEventArgs e)
        {
            if (this.Scrolling != null)
                this.Scrolling(this, e);
        }
        #endregion //Scrolling event

        #region Scrolled event
        internal event EventHandler Scrolled;

        /// <summary>
        /// Raised after the new position has been assigned.
        /// </summary>
        internal void OnScrolled(EventArgs e)
        {
            if (this.Scrolled != null)
                this.Scrolled(this, e);
        }
        #endregion //Scrolled event

        #region PagerControlResize event
        internal event PagerControlResizeEventHandler PagerControlResize;

        /// <summary>
        /// Handlers may replace NewControlSize on the event arguments. BeforePositionPagerElements
        /// applies whatever size remains.
        /// </summary>
        private void OnPagerControlResize(PagerControlResizeEventArgs e)
        {
            if (null != this.PagerControlResize)
                this.PagerControlResize(this, e);
        }
        #endregion //PagerControlResize event

        #region BeforePositionPagerElements
        /// <summary>
        /// Sizes the scrolled control before the pager's children are positioned. It applies only
        /// to the active element and only while a Control exists.
        /// </summary>
        internal void BeforePositionPagerElements(PagerUIElement pagerElement)
        {
            if (pagerElement != this.ActiveElement)
                return;

            if (this.Control == null)
                return;

            System.Drawing.Size size = pagerElement.Rect.Size;
            System.Drawing.Size controlSize = this.Control.Size;

            // The cross axis is matched to the pager while the scroll axis keeps the control's own
            // length. Vertical example: a 150x200 pager and a 120x600 control give 150x600.
            if (this.Orientation == Orientation.Vertical)
                controlSize.Width = size.Width;
            else
                controlSize.Height = size.Height;

            // Compares the cross-axis length with the last size applied.
            bool clientSizeChanged = this.Orientation == Orientation.Vertical ?
                controlSize.Width != this.lastResizeCalculatedSize.Width :
                controlSize.Height != this.lastResizeCalculatedSize.Height;

            // Skips everything when the pager size, the cross-axis length and the control's hash
            // code all match the last run, so the event fires only on a real change.
            if (this.lastResizeAvailableSize == size && !clientSizeChanged &&
                this.lastResizeHashCode == this.Control.GetHashCode())
            {
                return;
            }

            // The snapshot is taken before the event, so the size recorded is the computed one,
            // not any size a handler substitutes.
            this.lastResizeAvailableSize = size;
            this.lastResizeCalculatedSize = controlSize;
			this.lastResizeHashCode = this.Control.GetHashCode();

            // Fire the event with the calculated size before assigning it so the
            // control is only updated once if the size is modified in the event.
            //
            PagerControlResizeEventArgs e = new PagerControlResizeEventArgs(
                this.Orientation, size, controlSize, this.Control);

            // The event is raised before the size is applied, so the control's size is set only
            // once.
            this.OnPagerControlResize(e);

            this.Control.Size = e.NewControlSize;

            // When the control now fits within the pager along the scroll axis, scrolling is reset
            // to 0 without notification.
            if (this.Orientation == Orientation.Horizontal && this.Control.Width <= size.Width)
            {
                this.SetPosition(0, false);
                return;
            }
            
            if (this.Orientation == Orientation.Vertical && this.Control.Height <= size.Height)
            {
                this.SetPosition(0, false);
                return;
            }
        }
        #endregion //BeforePositionPagerElements

        #region OnPaintContentArea
        /// <summary>
        /// Raises PaintContentArea with the given graphics and clip.
        /// </summary>
        private void OnPaintContentArea(PaintEventArgs e)
        {
            if (this.PaintContentArea != null)
                this.PaintContentArea(this, e);
        }
        #endregion //OnPaintContentArea

        #region PaintContentArea
        internal event PaintEventHandler PaintContentArea;

        /// <summary>
        /// Custom content painting happens only when no content control is assigned. With a content
        /// control, drawing is left to that control.
        /// </summary>
        internal void DrawContentArea(ref UIElementDrawParams drawParams)
        {
            if (this.ContentControl != null)
                return;

            // PaintEventArgs is built from the draw parameters' graphics and invalid rectangle, so
            // handlers draw only within the area being repainted.
            this.OnPaintContentArea(new PaintEventArgs(drawParams.Graphics, drawParams.InvalidRect));            
        }
        #endregion // DrawContentArea

        #endregion //Private/Internal Methods

    }

}
