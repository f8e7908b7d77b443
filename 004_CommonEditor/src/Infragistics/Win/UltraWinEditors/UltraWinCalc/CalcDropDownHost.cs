/*
 * Hosts an UltraCalculator in a drop-down surface, placing it above an optional strip reserved for
 * OK and Cancel buttons, and relays each calculator event to the owning UltraCalculatorDropDown.
 * The constructor creates the calculator, subscribes its events and hooks SizeChanged for layout,
 * and Dispose removes those subscriptions. OKButtonPressed and CancelButtonPressed record whether
 * the value should be committed and close the attached CalcDropDownEditor, so
 * AttachToCalcDropDownEditor must run before either is invoked. ShouldCommitControlValue exposes
 * that choice and ResetControl restores the default. Button appearances live in lazily created
 * holders whose changes dirty the UI element and raise property change notifications.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using Infragistics.Win.Layout;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    // A control that is designed to be placed in a DropDownControlCollection
    // so it can be dropped down by a dropdown editor 
    //
    [ToolboxItem(false)]
	public class CalcDropDownHost : UltraControlBase
	{
        #region Member Variables

        /// <summary>
        /// Set only by AttachToCalcDropDownEditor; it stays null until then, and both OK and Cancel
        /// handlers dereference it.
        /// </summary>
        private CalcDropDownEditor			calcDropDownEditor;
        /// <summary>
        /// Passed as the explicit setting to StyleUtils in BorderStyleResolved, which combines it
        /// with the role and a themed or unthemed fallback.
        /// </summary>
        private UIElementBorderStyle borderStyle;
        private UltraCalculatorDropDown ultraCalculatorDropDown;
        /// <summary>
        /// Cached so every holder subscribes and any later unsubscribe uses the same delegate
        /// instance.
        /// </summary>
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
        /// <summary>
        /// Created on first get or set of OKButtonAppearance; while null, HasOkButtonAppearance
        /// reports false and resolution falls through to the defaults.
        /// </summary>
        private AppearanceHolder okButtonAppearanceHolder;
        private AppearanceHolder cancelButtonAppearanceHolder;
        private UltraCalculator ultraCalculator;
        /// <summary>
        /// Created lazily by ControlUIElement and reused for the life of the control.
        /// </summary>
        private CalcDropDownHostUIElement mainElement;
        #endregion //Member Variables

        #region BorderStyleResolved

        internal UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // The fallback is Raised when OS themes are off and Solid when they are on, used
                // when neither the role nor the explicit setting decides.
                return StyleUtils.GetResolvedBorderStyle(this, StyleUtils.Role.UltraCalculatorDropDownHost,
                    this.borderStyle,
                    !this.UseOsThemesResolved ? UIElementBorderStyle.Raised : UIElementBorderStyle.Solid);
            }
        }

        #endregion //BorderStyleResolved

        #region UltraCalculator

        internal UltraCalculator UltraCalculator
        {
            get
            {
                return ultraCalculator ;
            }
        }

        #endregion //UltraCalculator

        #region DefaultButton size and offsets

        /// <summary>
        /// Fixed layout constants, exposed read-only so layout code outside this class can size and
        /// place the buttons consistently with the space reserved in Control_SizeChanged.
        /// </summary>
        internal Size DefaultButtonSize
        {
            get { return this.defaultButtonSize; }
        }

        internal int DefaultButtonSpace
        {
            get { return this.defaultButtonSpace; }
        }

        internal int DefaultButtonHPad
        {
            get { return this.defaultButtonHPad; }
        }

        internal int DefaultButtonVPad
        {
            get { return this.defaultButtonVPad; }
        }

        #endregion // DefaultButton size and offsets

        #region SubObjectPropChangeHandler
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        { 
            get
            {
                // Creating the delegate once means both appearance holders share one handler
                // instance.
                if ( null == this.subObjectPropChangeHandler )
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
                
                return this.subObjectPropChangeHandler;
            }

        }
        #endregion //SubObjectPropChangeHandler

        #region CancelButtonAppearance
        /// <summary>
        /// Returns or sets the cancel button's appearance.
        /// </summary>
        [ LocalizedDescription("LD_CalcDropDownHost_P_CancelButtonAppearance") 
         , LocalizedCategory("LC_OK Button Appearance")
         , DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public AppearanceBase CancelButtonAppearance
        {
            get
            {
                // Even a read creates the holder and subscribes the handler, so later edits to the
                // returned appearance are reported through OnSubObjectPropChanged.
                if ( null == this.cancelButtonAppearanceHolder )
                {
                    this.cancelButtonAppearanceHolder = new AppearanceHolder();
                    this.cancelButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;  
                }        

                return this.cancelButtonAppearanceHolder.Appearance;         
            }
            set
            {
                // Assignment proceeds when there is no holder, the holder is empty, or the value
                // differs; reassigning the appearance already held is a no-op and raises no
                // notification.
                if ( null == this.cancelButtonAppearanceHolder || 
                    !this.cancelButtonAppearanceHolder.HasAppearance ||
                    value != this.cancelButtonAppearanceHolder.Appearance )
                {
                    // The holder may still be null here when the setter runs before any get, so it
                    // is created and subscribed the same way as in the getter.
                    if ( null == this.cancelButtonAppearanceHolder )
                    {
                        this.cancelButtonAppearanceHolder = new AppearanceHolder();
                        this.cancelButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;  
                    }   

                    // set the new value
                    this.cancelButtonAppearanceHolder.Appearance = value;
            
                    this.NotifyPropChange( PropertyID.CancelButtonAppearance );
                }
            }
        }
        #endregion // CancelButtonAppearance
        
        #region OKButtonAppearance
        /// <summary>
        /// Returns or sets the ok button's appearance.
        /// </summary>
        [ LocalizedCategory("LC_OK Button Appearance") 
        , LocalizedDescription("LD_CalcDropDownHost_P_OKButtonAppearance")
        , DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public AppearanceBase OKButtonAppearance
        {
            get
            {
                // Same lazy creation as the cancel holder: reading the property is enough to
                // attach the change handler.
                if ( null == this.okButtonAppearanceHolder )
                {
                    this.okButtonAppearanceHolder = new AppearanceHolder();
                    this.okButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;  
                }        

                return this.okButtonAppearanceHolder.Appearance;         
            }
            set
            {
                // Skips the update only when a holder exists, already has an appearance, and that
                // appearance is the one being assigned.
                if ( null == this.okButtonAppearanceHolder || 
                    !this.okButtonAppearanceHolder.HasAppearance ||
                    value != this.okButtonAppearanceHolder.Appearance )
                {
                    if ( null == this.okButtonAppearanceHolder )
                    {
                        this.okButtonAppearanceHolder = new AppearanceHolder();
                        this.okButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;  
                    }   

                    // set the new value
                    this.okButtonAppearanceHolder.Appearance = value;
            
                    this.NotifyPropChange( PropertyID.CancelButtonAppearance );
                }
            }
        }
        #endregion //OKButtonAppearance
       
		/// <summary>
		/// Defaults to true; only CancelButtonPressed sets it false, and OKButtonPressed or
		/// ResetControl restore it.
		/// </summary>
		private bool shouldCommitValue = true;

        /// <summary>
        /// Height, in pixels, taken from the bottom of the calculator's area when ShowOKCancel is
        /// true, leaving room for the buttons.
        /// </summary>
        private readonly int defaultButtonSpace = 30;
        private readonly int defaultButtonHPad = 5;
        private readonly int defaultButtonVPad = 5;

        /// <summary>
        /// Each button is 80 by 25 pixels, which fits inside the 30-pixel strip with space to
        /// spare.
        /// </summary>
        private readonly System.Drawing.Size defaultButtonSize = new System.Drawing.Size(80, 25);

        #region Constructors

		/// <summary>
		/// Base constructor
		/// </summary>
		public CalcDropDownHost(UltraCalculatorDropDown ultraCalculatorDropDown) : base()
		{
            // The drop-down must be non-null, because the UseOsThemes line below reads from the
            // stored field.
            this.ultraCalculatorDropDown = ultraCalculatorDropDown;
            this.InitializeComponent(ultraCalculatorDropDown);
            
            // Use the same OsThemesSetting
            this.UseOsThemes = this.ultraCalculatorDropDown.UseOsThemes;
		}

        #endregion

        #region UltraCalculatorDropDown

        internal UltraCalculatorDropDown UltraCalculatorDropDown
        {
            get
            {
                return ultraCalculatorDropDown;
            }
        }

        #endregion //UltraCalculatorDropDown     
    
        // Required designer variable.
		//
		private System.ComponentModel.Container components = null;

		#region Myele
        /// <summary>
        /// Builds the single child control: the calculator is created with the owning drop-down,
        /// ten of its events are routed to relay handlers, it is added to Controls, and SizeChanged
        /// is hooked to lay it out; Dispose removes each of those ten subscriptions.
        /// </summary>
        private void InitializeComponent(UltraCalculatorDropDown ultraCalculatorDropDown)
		{
            this.ultraCalculator = new UltraCalculator(ultraCalculatorDropDown);
            this.ultraCalculator.BeforeCalculateImmediate += new BeforeCalculateImmediateEventHandler(this.Calculator_BeforeCalculateImmediate);
            this.ultraCalculator.BeforeCalculatePending   += new BeforeCalculatePendingEventHandler(this.Calculator_BeforeCalculatePending);
            this.ultraCalculator.DefaultCalculationFail   += new BeforeDefaultCalculationFailEventHandler(this.Calculator_DefaultCalculationFail);
            this.ultraCalculator.AfterCalculateImmediate  += new EventHandler(this.Calculator_AfterCalculateImmediate);
            this.ultraCalculator.BeforeActionButtonPressed+= new BeforeCalculateImmediateEventHandler(this.Calculator_BeforeActionButtonPressed);
            this.ultraCalculator.AfterCalculatePending    += new EventHandler(this.Calculator_AfterCalculatePending);
            this.ultraCalculator.AfterActionButtonPressed += new EventHandler(this.Calculator_AfterActionButtonPressed);
            this.ultraCalculator.AfterCalculationComplete += new System.EventHandler(this.Calculator_AfterCalculationComplete);
            this.ultraCalculator.BeforeButtonClicked      += new BeforeButtonClickedEventHandler(this.Calculator_BeforeButtonClicked);
            this.ultraCalculator.AfterButtonClicked       += new CalculatorButtonEventHandler(this.Calculator_AfterButtonClicked);
            
            this.Controls.AddRange(
                 new System.Windows.Forms.Control[] 
                 { 
                     this.ultraCalculator 
                 }
            );
        
            this.SizeChanged += new EventHandler(this.Control_SizeChanged);    
		}

        
        /// <summary>
        /// Supplies the root UI element for this control; creating it once keeps the same element,
        /// and its child button elements, across calls.
        /// </summary>
        protected override Infragistics.Win.ControlUIElementBase ControlUIElement
        {
            get
            {
                if (this.mainElement == null)
                    this.mainElement = new CalcDropDownHostUIElement(this);

                return this.mainElement;
            }
        }

        private CalcDropDownHostUIElement CalcDropDownHostUIElement
        {
            get
            {
                // The cast always succeeds here because ControlUIElement only ever returns a
                // CalcDropDownHostUIElement.
                return this.ControlUIElement as CalcDropDownHostUIElement;
            }
        }

		#endregion Myele

        #region Skin Manager

        /// <summary>
        /// Gives the app-styling system a role of the drop-down host type, which StyleUtils uses
        /// for border and appearance resolution.
        /// </summary>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraCalculatorDropDownHost);
        }

      
        #endregion // Skin Manager

        #region OnSubObjectPropChanged
        protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
        {
            // Changes arriving before the control's handle exists are ignored, so nothing is
            // invalidated or notified during setup.
            if ( this.Created )
            {
                PropertyID propId;
                // The change source is compared with each holder's RootAppearance to tell which
                // button's appearance changed; a change from any other source returns without
                // notifying.
                if ( this.HasCancelButtonAppearance &&
					 propChangeInfo.Source == this.cancelButtonAppearanceHolder.RootAppearance )
				{
                    propId = PropertyID.CancelButtonAppearance;
                    // Dirtying child elements recursively makes the button elements re-resolve
                    // their appearance on the next paint.
                    this.CalcDropDownHostUIElement.DirtyChildElements(true);
				}
                else if ( this.HasOkButtonAppearance &&
                          this.okButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
                {
                    propId = PropertyID.CancelButtonAppearance;
                    this.CalcDropDownHostUIElement.DirtyChildElements(true);
                }
                else
                    return;

                // The original change info is passed along so listeners can see the nested
                // property that actually changed.
                this.NotifyPropChange( propId, propChangeInfo );
            }
        }

        #endregion // OnSubObjectPropChanged

        #region Dispose

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
        /// 
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when disposing explicitly; the finalizer path goes
			// straight to the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				} 
                // Removing with new delegate instances works because delegate equality compares
                // target and method; nulling the field afterwards makes a repeated Dispose skip
                // this block.
                if (ultraCalculator != null)
                {
                    ultraCalculator.BeforeCalculateImmediate -= new BeforeCalculateImmediateEventHandler(this.Calculator_BeforeCalculateImmediate);
                    ultraCalculator.BeforeCalculatePending   -= new BeforeCalculatePendingEventHandler(this.Calculator_BeforeCalculatePending);
                    ultraCalculator.DefaultCalculationFail   -= new BeforeDefaultCalculationFailEventHandler(this.Calculator_DefaultCalculationFail);
                    ultraCalculator.AfterCalculateImmediate  -= new EventHandler(this.Calculator_AfterCalculateImmediate);
                    ultraCalculator.BeforeActionButtonPressed-= new BeforeCalculateImmediateEventHandler(this.Calculator_BeforeActionButtonPressed);
                    ultraCalculator.AfterCalculatePending    -= new EventHandler(this.Calculator_AfterCalculatePending);
                    ultraCalculator.AfterActionButtonPressed -= new EventHandler(this.Calculator_AfterActionButtonPressed);
                    ultraCalculator.AfterCalculationComplete -= new System.EventHandler(this.Calculator_AfterCalculationComplete);
                    ultraCalculator.BeforeButtonClicked      -= new BeforeButtonClickedEventHandler(this.Calculator_BeforeButtonClicked);
                    ultraCalculator.AfterButtonClicked       -= new CalculatorButtonEventHandler(this.Calculator_AfterButtonClicked);

                    this.ultraCalculator = null;
                }   
			}
			base.Dispose( disposing );
		}
		#endregion Dispose

        #region Event Handlers
        /// <summary>
        /// Each relay forwards a calculator event to the drop-down, passing this host rather than
        /// the calculator as the sender.
        /// </summary>
        private void Calculator_AfterCalculationComplete(object sender, System.EventArgs e)
        {
           this.UltraCalculatorDropDown.OnAfterCalculationComplete(this, e);
        }

        private void Calculator_BeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
        {
             this.UltraCalculatorDropDown.OnBeforeButtonClicked(this, e);
        }

        private void Calculator_AfterActionButtonPressed(object sender, System.EventArgs e)
        {
            this.UltraCalculatorDropDown.OnAfterActionButtonPressed(this, e);
        }

        private void Calculator_AfterCalculateImmediate(object sender, System.EventArgs e)
        {
           this.UltraCalculatorDropDown.OnAfterCalculateImmediate(this, e); 
        }

        private void Calculator_AfterCalculatePending(object sender, System.EventArgs e)
        {
            this.UltraCalculatorDropDown.OnAfterCalculatePending(this, e);
        }

        /// <summary>
        /// Unlike most relays, this one and the after-button-clicked relay pass only the event
        /// arguments to the drop-down.
        /// </summary>
        private void Calculator_DefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
        {
            this.UltraCalculatorDropDown.OnDefaultCalculationFail(e);
        }


        private void Calculator_BeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
        {
            this.UltraCalculatorDropDown.OnBeforeActionButtonPressed(this, e); 
        }

        private void Calculator_BeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
        {
            this.UltraCalculatorDropDown.OnBeforeCalculateImmediate(this, e);
        }

        private void Calculator_BeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
        {
            this.UltraCalculatorDropDown.OnBeforeCalculatePending(this, e);
        }

        private void Calculator_AfterButtonClicked(object sender, CalculatorButtonEventArgs e)
        {
            this.UltraCalculatorDropDown.OnAfterButtonClicked(e);
        }
        #endregion EventHandlers

        /// <summary>
        /// Determines if the OK button appearance has been set or not
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasOkButtonAppearance
        {
            // True only when a holder exists and holds an appearance; a holder created by a mere
            // read but never assigned still counts, depending on HasAppearance.
            get { return this.okButtonAppearanceHolder != null && this.okButtonAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines if the cancel button appearance has been set or not
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCancelButtonAppearance
        {
            get { return this.cancelButtonAppearanceHolder != null && this.cancelButtonAppearanceHolder.HasAppearance; }
        }

        private bool showOKCancel = true;

        /// <summary>
        /// Read by Control_SizeChanged, so changing it takes effect on the next size change rather
        /// than immediately.
        /// </summary>
        public bool ShowOKCancel
        {
            get { return this.showOKCancel; }
            set 
            { 
                this.showOKCancel = value;
            }
        }
       
        #region Control_SizeChanged
        private void Control_SizeChanged(object sender, EventArgs e)
        {
            // For a 200 by 250 host: the rectangle starts at (0,0,200,250), shrinks by 2 on each
            // side to (2,2,196,246), then shifts right to (3,2,196,246).
            Rectangle initRect = new Rectangle(new Point(0,0), this.Size);
            initRect.Inflate(-2, -2);
            initRect.Offset(1, 0);                       
            
            if (this.showOKCancel)
            {                                
                this.ultraCalculator.Location = initRect.Location;                
                Size size = initRect.Size;
                // Continuing that example with buttons shown, the calculator gets 196 by 216,
                // leaving a 30-pixel strip at the bottom.
                size.Height -= this.defaultButtonSpace;
                this.ultraCalculator.Size = size;                
            }
            else
            {
                this.ultraCalculator.Location = initRect.Location;                
                // Without buttons the calculator fills the whole inset rectangle, 196 by 246 in
                // the example above.
                this.ultraCalculator.Size = initRect.Size ;                
            }
        }

        #endregion        
      
		#region Resolve Appearances

        /// <summary>
        /// Resolves the CancelButtonAppearance.
        /// </summary>
        /// <param name="appData">AppearanceData marshaled by reference.</param>
        /// <param name="requestedProps">AppearancePropFlags marshaled by reference.</param>
        public void ResolveCancelButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // The explicit appearance is merged first; MergeData clears the flags it satisfies, so
            // when nothing remains requested the defaults are skipped.
            if ( this.HasCancelButtonAppearance )
            {
                this.cancelButtonAppearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);

                if ( requestedProps == 0 )
                    return;
            }

            // Reached when no appearance is set or some requested properties are still open,
            // letting the shared defaults fill only those.
            this.ResolveOkCancelAppearanceDefaults(ref appData, ref requestedProps);
        }

        /// <summary>
        /// Resolves the OkButtonAppearance.
        /// </summary>
        /// <param name="appData">AppearanceData marshaled by reference.</param>
        /// <param name="requestedProps">AppearancePropFlags marshaled by reference.</param>
        public void ResolveOkButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            if ( this.HasOkButtonAppearance )
            {
                this.okButtonAppearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);

                if ( requestedProps == 0 )
                    return;
            }
            
            this.ResolveOkCancelAppearanceDefaults(ref appData, ref requestedProps);
        }

        /// <summary>
        /// Resolves OKButton and CancelButton appearance defaults.
        /// </summary>
        /// <param name="appData">AppearanceData marshaled by reference.</param>
        /// <param name="requestedProps">AppearancePropFlags marshaled by reference.</param>
        
        internal void ResolveOkCancelAppearanceDefaults(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {            
            // A default is applied only when the property is both still requested and not already
            // set, then its flag is cleared so later resolvers leave it alone.
            if (( requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
                !appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ))
            {
                // Button text defaults to centred horizontally and, below, middle-aligned
                // vertically.
                appData.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if (( requestedProps & AppearancePropFlags.TextVAlign) != 0 && 
                !appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ))
            {
                appData.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
        }

        /// <summary>
        /// Applies the host role's appearance at the points the resolution order allows; when
        /// StyleUtils returns no role, appData and flags are left unchanged.
        /// </summary>
        internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            ResolutionOrderInfo orderInfo;
            UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.UltraCalculatorDropDownHost, out orderInfo);
            if (orderInfo.UseStyleBefore && null != role)
                role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
            if (orderInfo.UseStyleAfter && null != role)
                role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
        }

		#endregion Resolve Appearances

		#region Initialize

		/// <summary>
		/// Initialized an instance 
		/// </summary>
		/// <param name="editor">current editor instance, must be a CalcDropDownEditor instance.</param>
		internal void AttachToCalcDropDownEditor(CalcDropDownEditor editor)
		{
			// Must be called before either button handler runs, since both close up through this
			// editor.
			this.calcDropDownEditor = editor;
		}

		#endregion Initialize

		#region Event Handlers

		internal void OKButtonPressed(object sender, UIElementEventArgs e)
		{
			// Recorded before CloseUp so code reacting to the close sees the commit decision
			// already made.
			shouldCommitValue = true;
            this.calcDropDownEditor.CloseUp();
		}

		internal void CancelButtonPressed(object sender, UIElementEventArgs e)
		{
			// Marks the value as not to be committed, then closes the drop-down the same way as
			// OK.
			shouldCommitValue = false;
            this.calcDropDownEditor.CloseUp();
		}

        #endregion Event Handlers

		#region DropDown, Reset, Value Management

		/// <summary>
		/// Restores the commit default so a prior Cancel does not carry over to the next drop-down.
		/// </summary>
		internal void ResetControl()
		{
			shouldCommitValue = true;
		}

		/// <summary>
		/// Reports whether the last close came from something other than Cancel; it stays true
		/// until CancelButtonPressed runs.
		/// </summary>
		internal bool ShouldCommitControlValue()
		{
            return this.shouldCommitValue;
		}

		#endregion DropDown, Values, Reset

	
	}
}
