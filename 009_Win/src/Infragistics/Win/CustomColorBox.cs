/*
 * A color palette control that draws cells through a lazily created UI element and reports picks
 * through ColorChanged, MouseUpOnColor and a commit delegate. DisplayStyle picks the layout:
 * VisualStudio shows 64 cells, 48 fixed colors plus the 16 custom colors, and no special buttons,
 * while every other style shows 40 fixed colors with optional automatic, transparent and
 * more-colors buttons. Custom colors live in one static array shared by all instances unless
 * UseSharedCustomColors is turned off. Navigate arranges cells and buttons into rows for arrow-key
 * movement, and the nested accessible objects reuse it, numbering children with the automatic
 * button first. SetBoundsCore always applies DefaultSize, so style and button changes resize the
 * control by assigning any Size.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// A style pallet control
	/// </summary>
	[ToolboxItem(false)]
	public class CustomColorBox : UltraControlBase, IColorPickerChildControl
	{
		#region Constants
        /// <summary>
        /// Each visible automatic or transparent row adds this height plus InterButtonSpacingY to
        /// the default height; with both shown the non-VisualStudio height is 117 + 2 × (23 + 1) =
        /// 165.
        /// </summary>
        internal const int SpecialButtonHeight = 23;
        internal const int NonVisualStudioHeight = 144;
        internal const int InterButtonSpacingY = 1;
		#endregion Constants

		#region Private class Variables
        /// <summary>
        /// Owns the timers made by Utilities.CreateTimer, so disposing it in Dispose also reaches
        /// any wait or tooltip timer still alive.
        /// </summary>
        private System.ComponentModel.Container components;
        private CustomColorBoxDisplayStyle customColorBoxDisplayStyle;
        private CustomColorBoxUIElement mainElement;
        /// <summary>
        /// Per-instance custom colors, read and written only while useSharedCustomColors is false;
        /// the CustomColors property chooses between this and the static array.
        /// </summary>
        private CustomColor[] customColors;
        /// <summary>
        /// One array for every CustomColorBox in the process; the first instance constructed in
        /// shared mode fills it and later instances reuse it.
        /// </summary>
        private static CustomColor[] sharedCustomColors;
        /// <summary>
        /// Backing value for Color; the Color setter also pushes it into the UI element as the
        /// selected color.
        /// </summary>
        private Color color;
        private ColorPickerEditor colorPickerEditor;
        private ToolTip toolTip;
        /// <summary>
        /// Raw option; layout and navigation read ShowTransparentColorResolved, which also requires
        /// a non-VisualStudio style.
        /// </summary>
        bool showTransparentColor = false;
        /// <summary>
        /// Runs only during the short window after a shown tooltip is hidden; while it exists the
        /// next tooltip appears with no delay.
        /// </summary>
        private System.Windows.Forms.Timer waitTimer;
        /// <summary>
        /// Delays the first tooltip; its tick shows the pending text and then the timer is thrown
        /// away.
        /// </summary>
        private System.Windows.Forms.Timer tooltipTimer;
        /// <summary>
        /// True from StartWaitTimer until KillWaitTimer; ShowToolTip reads it to decide between
        /// immediate and delayed display.
        /// </summary>
        private bool inToolTipAutoShowMode;
		#endregion Private class Variables

		#region CustomColorBox
		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Win.CustomColorBox"/> class.
		/// </summary>
		public CustomColorBox()
		{
			// Field initializers, including useSharedCustomColors = true, have already run, so
			// this either fills the shared array on first construction or leaves an existing one
			// alone.
			this.InitCustomColors();
			// This call is required by the Windows.Forms
			this.InitializeComponent();
		}
		#endregion CustomColorBox

		#region Dispose
		/// <summary>
		/// Dispose of the object
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Managed members are released only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing)
			{
				if (this.components != null) 
				{
					// Disposing the container also disposes any timer created into it; the Kill
					// calls below still unhook and clear the fields.
					this.components.Dispose();
                    this.components = null;
				}
                // Clearing the field means a later ControlUIElement access would build a new
                // element rather than return a disposed one.
                if (this.mainElement != null)
                {
                    this.mainElement.Dispose();
                    this.mainElement = null;
                }
                // The tooltip is created lazily and may already be null if HideToolTip disposed
                // it.
                if (this.toolTip != null)
                {
                    this.toolTip.Dispose();
                    this.toolTip = null;
                }

                // Dropping the commit delegate releases the reference to whatever object receives
                // committed selections.
                if (this.selectionCommittedDelegate != null)
                    this.selectionCommittedDelegate = null;

                // Both Kill methods check their field for null, unhook Tick and clear the field;
                // KillWaitTimer also leaves tooltip auto-show mode.
                this.KillTooltipTimer();
                this.KillWaitTimer();
			}

			// Base disposal runs last so the handle and base resources outlive the member cleanup
			// above.
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region InitializeComponent
        /// <summary>
        /// Only the container is created here; timers and the tooltip are created on first use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
		#endregion InitializeComponent

        #region ControlUIElement
        /// <summary>
        /// Overriden. Returns the top level UIElement.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            // Created on first access; the Color setter and CustomColorBoxUIElement property both
            // go through here, so the element exists as soon as either is used.
            get
            {
                if (this.mainElement == null)
                {
                    this.mainElement = new CustomColorBoxUIElement(this);
                }

                return this.mainElement;
            }
        }
        #endregion ControlUIElement

        #region DefaultSize
        /// <summary>
        /// Default Size
        /// </summary>
        protected override System.Drawing.Size DefaultSize
        {
            get
            {
                // VisualStudio never shows the special buttons, so its size is fixed at 195 by
                // 195.
                if (this.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio)
                {
                    return new Size(195, 195);
                }
                // Base size for the 40-cell palette with the more-colors row; for example, with
                // only the automatic button shown the height becomes 117 + 24 = 141.
                Size size = new Size(148, 117);
                // ShowAutomaticColorButton is already false in VisualStudio style, but that style
                // returned above anyway.
                if (this.ShowAutomaticColorButton)
                    size.Height += CustomColorBox.SpecialButtonHeight + CustomColorBox.InterButtonSpacingY;

                if (this.ShowTransparentColorResolved)
                    size.Height += CustomColorBox.SpecialButtonHeight + CustomColorBox.InterButtonSpacingY;

                return size;
            }
        }
        #endregion DefaultSize

        #region SetBoundsCore
        /// <summary>
        /// Overriden. Make the control a fixed size.
        /// </summary>
        /// <param name="x">The x coordinate of the control's new Location</param>
        /// <param name="y">The y coordinate of the control's new Location</param>
        /// <param name="width">The new width of the control.</param>
        /// <param name="height">The new height of the control.</param>
        /// <param name="specified">A value indicating which values are being specified through the preceding parameters.</param>
        protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
        {
            // Set the bounds to the minimum size.
            Size size = this.DefaultSize;
            // Requested width and height are discarded and only location is honored, so any Size
            // assignment ends at DefaultSize; DisplayStyle and DirtyControlHelper rely on this by
            // setting Size to 0 by 0.
            base.SetBoundsCore(x, y, size.Width, size.Height, specified);
        }
        #endregion SetBoundsCore

        #region OnKeyDown
        /// <summary>
        /// Overriden. Allow keyboard navigation
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F2 asks the UI element to open its color picker; IsInputKey lets F2 reach this
            // method.
            if (e.KeyCode == Keys.F2)
            {
                this.mainElement.ShowColorPicker();
            }
            else if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space || e.KeyCode == Keys.Escape)
            {
                // KeyData carries modifier bits, so only a bare Escape cancels; Shift+Escape
                // passes the KeyCode test above but is handled as a commit.
                bool cancel = e.KeyData == Keys.Escape;
                // On Return or Space the UI element acts on the focused cell first, so the Color
                // reported next can already reflect that cell.
                if (!cancel)
                    this.mainElement.ProcessFocusedElement();
                
                // The commit delegate property is an explicit interface member, so it is reached
                // through this interface reference.
                IColorPickerChildControl colorBox = this;
                // The delegate receives the control's current Color and whether the key was a
                // cancel; with no delegate set, nothing is reported.
                if (colorBox.SelectionCommittedDelegate != null)
                    colorBox.SelectionCommittedDelegate(this.Color, cancel);
            }
            else
            {
                // Every other key, including ones that are not arrows, is handed to the UI
                // element, which decides whether it moves focus.
                this.mainElement.ShiftFocus(e.KeyCode);
            }
            // Base handling still raises KeyDown for every key, after the control's own
            // processing.
            base.OnKeyDown(e);
        }
        #endregion OnKeyDown

        #region IsInputKey
        /// <summary>
        /// Overriden. Allow keyboard navigation.
        /// </summary>
        /// <param name="keyData">One of the Keys values (unused).</param>
        /// <returns>Boolean indicating whether key is a valid input key.</returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys and F2 are claimed as input keys so they reach OnKeyDown instead of being
            // used for dialog navigation; Escape is not listed here.
            if (keyData == Keys.Up || 
                keyData == Keys.Down || 
                keyData == Keys.Left || 
                keyData == Keys.Right ||
                keyData == Keys.F2)
            {
                return true;
            }
            // Return and Space commit the focused cell, so they must also reach OnKeyDown.
            if (keyData == Keys.Return || keyData == Keys.Space)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }
        #endregion IsInputKey

        #region DisplayStyle

        /// <summary>
        /// Gets/sets the display style of the control.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CustomColorBoxDisplayStyle DisplayStyle
		{

            // The enum field starts at its zero value, so a new control uses whichever style that
            // value names.
            get { return this.customColorBoxDisplayStyle;}
            set
            {
                // Returning early on an unchanged value avoids a needless resize and accessibility
                // reorder.
                if (value == this.customColorBoxDisplayStyle)
                    return;

                // Only the VisualStudio layout has a different cell set (64 versus 40), so the
                // cached cells are dropped only when switching into or out of it; switching among
                // other styles keeps them.
                if ( value == CustomColorBoxDisplayStyle.VisualStudio || 
                    this.customColorBoxDisplayStyle == CustomColorBoxDisplayStyle.VisualStudio )
                    this.colorBoxes = null;

                // The new style must be stored before the resize below, because DefaultSize reads
                // DisplayStyle.
                this.customColorBoxDisplayStyle = value;
                // invalidate to redraw
                if (this.IsHandleCreated)
                    this.Invalidate();

                // Any size works here because SetBoundsCore replaces it with the new style's
                // DefaultSize.
                this.Size = new Size(0, 0);
                // The child count changes with the style, so accessibility clients are told the
                // children were reordered.
                this.InternalNotifyAccessibleClients(AccessibleEvents.Reorder);

                if (null != this.mainElement)
                {
                    // Child elements are rebuilt, then SelectedColor is reassigned so the focused
                    // and selected cells are looked up again in the new layout.
                    this.mainElement.DirtyChildElements();
                    
                    // Refresh the focused and selected elements based on the new size.
                    // 
                    this.CustomColorBoxUIElement.SelectedColor = this.Color;
                }
            }
        }
        #endregion DisplayStyle

        #region CustomColors
        /// <summary>
        /// Gets or sets the custom colors.
        /// </summary>
        public CustomColor[] CustomColors
        {
            get
            {
                // In shared mode the static array is returned even if it is null; the constructor
                // fills it for the first shared instance.
                if (this.useSharedCustomColors)
                {
					// The read and write of the static array are bracketed by the monitor of this
					// instance.
					System.Threading.Monitor.Enter(this);
					try{return sharedCustomColors;}
					finally{System.Threading.Monitor.Exit(this);}
                }
                else
                {
                    // Covers an instance switched to per-instance mode after construction: the
                    // constructor filled only the shared array, so the first get here builds 16
                    // fresh white entries.
                    if (this.customColors == null)
                        this.InitCustomColors();
                    return this.customColors;
                }
            }
            set
            {
                // A shared-mode assignment replaces the colors for every instance that uses the
                // shared array.
                if (this.useSharedCustomColors)
                {
                    System.Threading.Monitor.Enter(this);
					try{sharedCustomColors = value;}
					finally{System.Threading.Monitor.Exit(this);}

                }
                else
                {
                    // The VisualStudio ColorBoxes getter copies the last 16 cells from
                    // CustomColors on every access, so a new array shows up without clearing the
                    // cache.
                    this.customColors = value;
                }
            }
        }
        #endregion CustomColors

        #region Color
        /// <summary>
        /// The currently selected color
        /// </summary>
        public System.Drawing.Color Color
        {
            // Reading returns the stored value only; it does not consult the UI element.
            get {return this.color;}
            set
            {
                // Assigning here does not raise ColorChanged; FireColorChanged is the path that
                // updates the value and notifies listeners.
                this.color = value;
                // Set the selected color.
                this.CustomColorBoxUIElement.SelectedColor = value;
            }
        }

        #endregion Color
        
        #region FireBeforeShowMoreColorsDialog
        internal bool FireBeforeShowMoreColorsDialog()
        {
            // A fresh args object starts with Cancel false, so with no handler the result is false
            // and the dialog may proceed.
            CancelEventArgs e = new CancelEventArgs();

            if (null != this.BeforeShowMoreColorsDialog)
                this.BeforeShowMoreColorsDialog(this, e);

            // True means a handler cancelled and the caller should skip showing the dialog.
            return e.Cancel;
        }
        #endregion FireBeforeShowMoreColorsDialog
        
        #region FireAfterShowMoreColorsDialog
        internal void FireAfterShowMoreColorsDialog()
        {
            // Raised with empty args once the dialog has closed; there is no result to report
            // here.
            EventArgs e = new EventArgs();

            if (null != this.AfterShowMoreColorsDialog)
                this.AfterShowMoreColorsDialog(this, e);
        }
        #endregion FireAfterShowMoreColorsDialog

        #region FireColorChanged
        internal void FireColorChanged(Color color)
        {
            // Without mouse args MouseUpOnColor is not raised, which suits selections made from
            // code or the keyboard.
            this.FireColorChanged(color, null);
        }

        internal void FireColorChanged(Color color, MouseEventArgs mouseArgs)
        {
            // The value is stored before any event so handlers reading Color see the new
            // selection.
            this.Color = color;

            // ColorChanged is raised even when the new color equals the old one.
            if (this.ColorChanged != null)
                this.ColorChanged(this, EventArgs.Empty);

            // MouseUpOnColor is raised only for selections that came with mouse data, after
            // ColorChanged.
            if (mouseArgs != null && this.MouseUpOnColor != null)
                this.MouseUpOnColor(this, mouseArgs);

            // post the accessible notifications about the color changing in case it 
            // was done in code as opposed to being selected through the ui
            this.InternalNotifyAccessibleClients(AccessibleEvents.ValueChange);
        }
        #endregion FireColorChanged

        #region InitCustomColors
        private void InitCustomColors()
        {
            // When a shared array already exists, leaving it alone keeps custom colors that other
            // instances may have changed.
            if (this.useSharedCustomColors && sharedCustomColors != null)
                return;

            // Each entry uses the index constructor, which sets white with indexes 0 to 15; the
            // assignment goes through CustomColors, so it lands in the static or instance array
            // depending on the mode.
            this.CustomColors = new CustomColor[16] {
                                                        new CustomColor(0),
                                                        new CustomColor(1),
                                                        new CustomColor(2),
                                                        new CustomColor(3),
                                                        new CustomColor(4),
                                                        new CustomColor(5),
                                                        new CustomColor(6),
                                                        new CustomColor(7),
                                                        new CustomColor(8),
                                                        new CustomColor(9),
                                                        new CustomColor(10),
                                                        new CustomColor(11),
                                                        new CustomColor(12),
                                                        new CustomColor(13),
                                                        new CustomColor(14),
                                                        new CustomColor(15)
                                                    };
        }
        #endregion InitCustomColors

        #region UseSharedCustomColors
        /// <summary>
        /// Gets or sets whether or not the custom colors array is shared among all CustomColorBox instances.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool UseSharedCustomColors
        {
            // Reports the mode only; which array is in use is decided when CustomColors is read.
            get { return this.useSharedCustomColors; }
            // Switching the flag does not copy colors between arrays; the next CustomColors read
            // simply returns the other array, creating the per-instance one if needed.
            set { this.useSharedCustomColors = value; }
        }
        #endregion UseSharedCustomColors

        #region ColorPickerEditor
        /// <summary>
        /// Stored for other code to read; nothing in this control uses it.
        /// </summary>
        internal ColorPickerEditor ColorPickerEditor
        {
            get { return this.colorPickerEditor; }
            set { this.colorPickerEditor = value; }
        }
        #endregion ColorPickerEditor

        #region CustomColorBoxUIElement
        internal CustomColorBoxUIElement CustomColorBoxUIElement
        {
            // Reading this forces creation of the main element through ControlUIElement.
            get{ return this.ControlUIElement as CustomColorBoxUIElement;}
        }
        #endregion CustomColorBoxUIElement

        #region Tooltip Support

        #region ToolTip
        /// <summary>
        /// Created on demand with this control as owner; HideToolTip disposes it, so a later show
        /// gets a new instance.
        /// </summary>
        private ToolTip ToolTip
        {
            get
            {
                if (this.toolTip == null)
                    this.toolTip = new ToolTip(this);

                return this.toolTip;
            }
        }
        #endregion ToolTip

        #region WaitTimer
        private Timer WaitTimer
        {
            get
            {
                // Created into the components container so disposal of the control also reaches
                // it.
                if (null == this.waitTimer)
                {
                    this.waitTimer = Utilities.CreateTimer( this.components);

                    // The auto-show window lasts 250 ms; a tooltip requested within that time
                    // after a hide is shown at once.
                    this.waitTimer.Interval = 250;
                    this.waitTimer.Tick += new EventHandler(this.OnWaitTimerTick);
                }

                return this.waitTimer;
            }
        }
        #endregion WaitTimer

        #region TooltipTimer
        private Timer TooltipTimer
        {
            get
            {
                if (null == this.tooltipTimer)
                {
                    // Also created into the components container.
                    this.tooltipTimer = Utilities.CreateTimer( this.components);

                    // A 750 ms delay before the first tooltip in a hover sequence is shown.
                    this.tooltipTimer.Interval = 750;
                    this.tooltipTimer.Tick += new EventHandler(this.OnTooltipTimerTick);
                }

                return this.tooltipTimer;
            }
        }
        #endregion TooltipTimer

        #region KillWaitTimer
        private void KillWaitTimer()
        {
            if (null != this.waitTimer)
            {
                // when we kill the timer, we're no longer in tooltip auto show mode
                this.inToolTipAutoShowMode = false;

                // The field is cleared before the timer is stopped, so any call made during
                // teardown sees null and does nothing.
                Timer temp = this.waitTimer;
                this.waitTimer = null;

                // Disabling, unhooking and disposing together leave no live timer and no handler
                // referencing this control.
                temp.Enabled = false;
                temp.Tick -= new EventHandler(this.OnWaitTimerTick);
                temp.Dispose();
            }
        }
        #endregion KillWaitTimer

        #region KillTooltipTimer
        private void KillTooltipTimer()
        {
            if (null != this.tooltipTimer)
            {
                // Same teardown order as KillWaitTimer, without touching auto-show mode.
                Timer temp = this.tooltipTimer;
                this.tooltipTimer = null;

                temp.Enabled = false;
                temp.Tick -= new EventHandler(this.OnTooltipTimerTick);
                temp.Dispose();
            }
        }
        #endregion KillTooltipTimer

        #region StartWaitTimer
        private void StartWaitTimer()
        {
            // Skips while disposing, and does not restart a running window, so repeated hides
            // cannot stretch it beyond one interval.
            if (this.IsDisposed || this.Disposing || (null != this.waitTimer && this.waitTimer.Enabled))
                return;

            // Auto-show mode is set before the timer starts so a ShowToolTip in the same window
            // sees it.
            this.inToolTipAutoShowMode = true;
            this.WaitTimer.Start();
        }
        #endregion StartWaitTimer

        #region OnWaitTimerTick
        private void OnWaitTimerTick(object sender, EventArgs e)
        {
            // The first tick ends the window, which makes the wait timer one-shot: 250 ms after a
            // hide, auto-show mode ends.
            this.KillWaitTimer();
        }
        #endregion OnWaitTimerTick

        #region OnTooltipTimerTick
        private void OnTooltipTimerTick(object sender, EventArgs e)
        {
            // One-shot as well: the timer is removed before the tooltip shows.
            this.KillTooltipTimer();

            // The tooltip may have been disposed by HideToolTip while the delay was pending, so it
            // is shown only if it still exists.
            if (null != this.toolTip && !this.toolTip.Disposed)
                this.ToolTip.Show();
        }
        #endregion OnTooltipTimerTick

        #region ShowToolTip

        internal void ShowToolTip(CustomColor colorBox, string toolTip)
        {
            // Captured first because KillWaitTimer below clears the mode.
            bool showImediately = this.inToolTipAutoShowMode;

            // Any request inside the window ends it, even when no tooltip ends up being shown.
            if (this.inToolTipAutoShowMode)
                this.KillWaitTimer();

            // VisualStudio style never shows tooltips, and a null or empty text shows nothing.
            if ( this.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio || null == toolTip || this.IsDisposed || this.Disposing || toolTip.Length == 0)
                return;

            // set the tooltip style
            this.ToolTip.DisplayStyle = this.DisplayStyle == CustomColorBoxDisplayStyle.Office2007 
                ? ToolTipDisplayStyle.Office2007 : ToolTipDisplayStyle.Classic;

            // Within the auto-show window the text is shown at once; for example, leaving one cell
            // and entering the next within 250 ms shows the new tooltip without the 750 ms delay.
            if (showImediately)
            {
                this.ToolTip.ToolTipText = toolTip;
                this.ToolTip.Show();
            }
            else
            {
                // Otherwise the text is set now and shown when the delay timer ticks.
                this.ToolTip.ToolTipText = toolTip;
                this.TooltipTimer.Start();
            }
        }
        #endregion ShowToolTip

        #region HideToolTip
        internal void HideToolTip()
        {
            // Nothing was ever shown or requested, so there is nothing to hide.
            if (null == this.toolTip)
                return;
            
            // A pending delay is cancelled and the tooltip object is kept; it was never shown.
            if ( null != this.tooltipTimer )
                this.KillTooltipTimer();
            else
            {
                // The tooltip was shown, so it is disposed and the short auto-show window begins.
                this.toolTip.Dispose();
                this.toolTip = null;
                this.StartWaitTimer();
            }
        }
        #endregion HideToolTip

        #endregion Tooltip Support

        #region Variables
        /// <summary>
        /// Shared mode is the default, and this initializer runs before the constructor body calls
        /// InitCustomColors.
        /// </summary>
        private bool useSharedCustomColors = true;
        /// <summary>
        /// The automatic button is shown by default in styles other than VisualStudio.
        /// </summary>
        private bool showAutomaticColor = true;

        /// <summary>
        /// Cached palette cells; DisplayStyle clears it when switching into or out of VisualStudio.
        /// </summary>
        private CustomColor[] colorBoxes;
        /// <summary>
        /// The special items are single cached instances because Navigate and the accessibility
        /// code recognize them by reference.
        /// </summary>
        private CustomColor automaticColor;
        private CustomColor showMoreColor;
        private CustomColor transparentColor;
        #endregion Variables

        #region AutomaticColorItem
        internal CustomColor AutomaticColorItem
        {
            get
            {
                // The color is SystemColors.WindowText as read on first access and is kept
                // afterwards.
                if (this.automaticColor == null)
                    this.automaticColor = new CustomColor(SystemColors.WindowText);

                return this.automaticColor;
            }
        }
        #endregion AutomaticColorItem

        #region MoreColorsItem
        internal CustomColor MoreColorsItem
        {
            get
            {
                // The more-colors item carries Color.Empty and exists only to be recognized by
                // reference.
                if (this.showMoreColor == null)
                    this.showMoreColor = new CustomColor(Color.Empty);

                return this.showMoreColor;
            }
        }
        #endregion MoreColorsItem
       
        #region ShowAutomaticColorButton
        internal bool ShowAutomaticColorButton
        {
            get
            {
                // Both the option and a non-VisualStudio style are needed; DefaultSize, Navigate
                // and the accessible child numbering all depend on this value.
                return this.showAutomaticColor && this.DisplayStyle != CustomColorBoxDisplayStyle.VisualStudio;
            }
        }
        #endregion ShowAutomaticColorButton

        #region ShowMoreColorsButton
        internal bool ShowMoreColorsButton
        {
            get
            {
                // The more-colors button appears in every style except VisualStudio.
                return this.DisplayStyle != CustomColorBoxDisplayStyle.VisualStudio;
            }
        }
        #endregion ShowMoreColorsButton

        #region DisplaysCustomColors
        internal bool DisplaysCustomColors
        {
            get
            {
                // Only the VisualStudio layout includes the 16 custom colors as cells.
                return this.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio;
            }
        }
        #endregion DisplaysCustomColors

        #region ColorBoxCount
        private int ColorBoxCount
        {
            // Eight columns throughout: 64 cells is eight rows (six fixed plus two custom), 40
            // cells is five rows.
            get { return this.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio ? 64 : 40; }
        }
        #endregion ColorBoxCount

        #region ColorBoxes
        // this is an array of all the colors.
        internal CustomColor[] ColorBoxes
        {
            // Built once per layout; later calls return the cache, refreshing only the custom part
            // in VisualStudio style.
            get
            {
                // Create an array for the basic colors.
                if (this.colorBoxes == null)
                {
                    // If the display style is visual studio then show the Visual Studio colors,
                    // otherwise show the colors shown by the color picker in Office 2003.
                    // 
                    if (this.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio)
                    {
                        // 48 fixed colors in six rows of eight, followed by the 16 CustomColors
                        // entries as cells 48 to 63; reading CustomColors here may build the
                        // array.
                        this.colorBoxes = new CustomColor[64] {
                                                                  new CustomColor(Color.White),  new CustomColor(Color.FromArgb(255, 192, 192)), new CustomColor(Color.FromArgb(255, 224, 192)),  new CustomColor(Color.FromArgb(223, 255, 192)), new CustomColor(Color.FromArgb(192, 255, 192)),                                            new CustomColor(Color.FromArgb(192, 255, 255)),  new CustomColor(Color.FromArgb(192,192,255)),  new CustomColor(Color.FromArgb(255,192,255)),
                                                                  new CustomColor(Color.FromArgb(224,224,224)),  new CustomColor(Color.FromArgb(255,128,128)),  new CustomColor(Color.FromArgb(255,192,128)),  new CustomColor(Color.FromArgb(255,255,128)), new CustomColor(Color.FromArgb(128,255,128)),                                            new CustomColor(Color.FromArgb(128,255,255)),    new CustomColor(Color.FromArgb(128,128,255)),  new CustomColor(Color.FromArgb(255,128,255)),
                                                                  new CustomColor(Color.Silver),                 new CustomColor(Color.Red),                 new CustomColor(Color.FromArgb(255, 128, 0)),   new CustomColor(Color.Yellow),  new CustomColor(Color.Lime),                                               new CustomColor(Color.Aqua),                     new CustomColor(Color.Blue),                   new CustomColor(Color.Magenta),
                                                                  new CustomColor(Color.Gray),                   new CustomColor(Color.FromArgb(192,0,0)),   new CustomColor(Color.FromArgb(192,64,0)),    new CustomColor(Color.FromArgb(192,192,0)),new CustomColor(Color.FromArgb(0,192,0)),                                             new CustomColor(Color.FromArgb(0,192,192)),      new CustomColor(Color.FromArgb(0,0,192)),      new CustomColor(Color.FromArgb(192,0,192)),
                                                                  new CustomColor(Color.FromArgb(64,64,64)),     new CustomColor(Color.Maroon),              new CustomColor(Color.FromArgb(128,64,0)),     new CustomColor(Color.Olive), new CustomColor(Color.Green),                                                 new CustomColor(Color.Teal),                     new CustomColor(Color.Navy),                   new CustomColor(Color.Purple),
                                                                  new CustomColor(Color.Black),                  new CustomColor(Color.FromArgb(64,0,0)),    new CustomColor(Color.FromArgb(128,64,64)),    new CustomColor(Color.FromArgb(64, 64,0)),         new CustomColor(Color.FromArgb(0,64,0)),                                             new CustomColor(Color.FromArgb(0,64,64)),        new CustomColor(Color.FromArgb(0,0,64)),       new CustomColor(Color.FromArgb(64,0,64)),
                                                                  // Add the 16 custom colors at the end of the array.
                                                                  CustomColors[0], CustomColors[1], CustomColors[2], CustomColors[3], CustomColors[4], CustomColors[5], CustomColors[6], CustomColors[7],
                                                                  CustomColors[8], CustomColors[9], CustomColors[10], CustomColors[11], CustomColors[12], CustomColors[13], CustomColors[14], CustomColors[15]
                                                              };
                    }
                    else
                    {
                        // The non-VisualStudio palette is 40 fixed colors in five rows of eight
                        // and contains no custom colors.
                        this.colorBoxes = new CustomColor[]
                                                                  {
                                                                       new CustomColor( Color.Black ),                 new CustomColor( Color.FromArgb( 153,  51,   0) ),  new CustomColor( Color.FromArgb(  51,  51,   0) ), new CustomColor( Color.FromArgb(  0,  51,   0) ), new CustomColor( Color.FromArgb(  0,  51, 102) ), new CustomColor( Color.FromArgb(  0,   0, 128) ), new CustomColor( Color.FromArgb( 51,  51, 153) ), new CustomColor( Color.FromArgb( 51,  51,  51) ), 
                                                                       new CustomColor( Color.FromArgb(128,   0,   0) ),  new CustomColor( Color.FromArgb(255, 102,   0) ),  new CustomColor( Color.FromArgb(128, 128,   0) ), new CustomColor( Color.FromArgb(  0, 128,   0) ), new CustomColor( Color.FromArgb(  0, 128, 128) ), new CustomColor( Color.FromArgb(  0,   0, 255) ), new CustomColor( Color.FromArgb( 102, 102, 153) ), new CustomColor( Color.FromArgb( 128, 128, 128) ), 
                                                                       new CustomColor( Color.FromArgb(255,   0,   0) ),  new CustomColor( Color.FromArgb(255, 153,   0) ),  new CustomColor( Color.FromArgb(153, 204,   0) ), new CustomColor( Color.FromArgb( 51, 153, 102) ), new CustomColor( Color.FromArgb( 51, 204, 204) ), new CustomColor( Color.FromArgb( 51, 102, 255) ), new CustomColor( Color.FromArgb( 128,   0, 128) ), new CustomColor( Color.FromArgb( 153, 153, 153) ), 
                                                                       new CustomColor( Color.FromArgb(255,   0, 255) ),  new CustomColor( Color.FromArgb(255, 204,   0) ),  new CustomColor( Color.FromArgb(255, 255,   0) ), new CustomColor( Color.FromArgb(  0, 255,   0) ), new CustomColor( Color.FromArgb(  0, 255, 255) ), new CustomColor( Color.FromArgb(  0, 204, 255) ), new CustomColor( Color.FromArgb( 153,  51, 102) ), new CustomColor( Color.FromArgb( 192, 192, 192) ), 
                                                                       new CustomColor( Color.FromArgb(255, 153, 204) ),  new CustomColor( Color.FromArgb(255, 204, 153) ),  new CustomColor( Color.FromArgb(255, 255, 153) ), new CustomColor( Color.FromArgb( 204, 255, 204) ), new CustomColor( Color.FromArgb( 204, 255, 255) ), new CustomColor( Color.FromArgb( 153, 204, 255) ), new CustomColor( Color.FromArgb( 204, 153, 255) ), new CustomColor( Color.FromArgb( 255, 255, 255) ),
                                                                  };
                    }
                }
                // fill the last rows with the custom colors
                else if (this.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio)
                {
                    // Custom colors start at 64 - 16 = 48, so cells 48 to 63 are reassigned on
                    // every read, picking up a replaced array or a change of sharing mode.
                    int row = this.ColorBoxCount - 16;

                    for (int i = 0; i < 16; i++)
                    {
                        // CustomColors is read on each pass, which in shared mode enters the
                        // monitor each time.
                        CustomColor[] colors = this.CustomColors;
                        this.colorBoxes[i + row] = colors[i];
                    }
                }

                return this.colorBoxes;
            }
        }

        #endregion ColorBoxes

        #region Navigate
        /// <summary>
        /// Returns the color object in the specified direction.
        /// </summary>
        /// <param name="focusColor">The current color object</param>
        /// <param name="navigation">The direction to navigate</param>
        /// <returns></returns>
        internal CustomColor Navigate(CustomColor focusColor, System.Windows.Forms.AccessibleNavigation navigation)
        {
            // ignore first and last
            if (navigation == AccessibleNavigation.FirstChild || navigation == AccessibleNavigation.LastChild)
                return null;

            // Get the color boxes. 
            CustomColor[] colors = this.ColorBoxes;

            // is the focus color the special color item - more colors, transparent, or automatic
            //
            bool focusColorMoreColorsItem = false;
            // Only one of these flags, or a palette index, can describe the focused item, and the
            // special items are compared by reference only when they are shown.
            bool focusColorAutomaticColorItem = false;
            int focusColorIndex = -1;

            bool focusColorTransparentColor = false;

            // If focusColor is the more colors, automatic or transparent item, then set the
            // appropriate flag.
            // 
            if (this.ShowMoreColorsButton && focusColor == this.MoreColorsItem)
                focusColorMoreColorsItem = true;
            else if (this.ShowAutomaticColorButton && focusColor == this.AutomaticColorItem)
                focusColorAutomaticColorItem = true;
            else if (this.ShowTransparentColorResolved && focusColor == this.TransparentColorItem)
                focusColorTransparentColor = true;
            else 
            {
                // An item found neither among the special buttons nor in the palette is treated as
                // having no focus, which jumps focus to the first or last item below.
                focusColorIndex = Array.IndexOf(colors, focusColor);
                if (-1 == focusColorIndex)
                    focusColor = null;
            }

            // how many colors across
            int colorsAcross = 8;
            // how many rows is this
            int totalRows = colors.Length / colorsAcross;

            // Each visible special button adds one single-cell row; for example, a
            // non-VisualStudio palette with automatic and more-colors buttons has 5 + 2 = 7 rows.
            if ( this.ShowAutomaticColorButton )
                totalRows++;

            if ( this.ShowTransparentColorResolved )
                totalRows++;
                
            if ( this.ShowMoreColorsButton )
                totalRows++;

            // A jagged grid: palette rows hold eight cells and special-button rows hold one.
            CustomColor[][] colorItems = new CustomColor[totalRows][];
            int i = 0;
            int focusColorRow = 0;
            int focusColorColumn = 0;

            // This counts palette rows, not cells: 40 / 8 = 5 or 64 / 8 = 8.
            int colorCount = colors.Length / colorsAcross;
            int j;

            // Row order is automatic, then transparent, then the palette rows, then more colors;
            // the focused row is recorded as each special row is placed.
            if (this.ShowAutomaticColorButton)
            {
                if ( focusColorAutomaticColorItem )
                    focusColorRow = i;

                colorItems[i++] = new CustomColor[] { this.AutomaticColorItem };
            }

            if (this.ShowTransparentColorResolved)
            {
                if ( focusColorTransparentColor )
                    focusColorRow = i;

                colorItems[i++] = new CustomColor[] { this.TransparentColorItem };
            }

            // A palette cell's row is shifted down by the special rows above it; with automatic
            // and transparent shown, cell 13 lands at row 2 + 13 / 8 = 3, column 13 % 8 = 5.
            if ( focusColorIndex >= 0 )
            {
                focusColorRow = i + ( focusColorIndex / colorsAcross ); 
                focusColorColumn = focusColorIndex % colorsAcross;
            }

            // Copies the flat palette into rows, cell j × 8 + k going to row j's column k.
            for (j = 0; j < colorCount; j++)
            {
                colorItems[i] = new CustomColor[colorsAcross];
                for (int k = 0; k < colorsAcross; k++)
                {
                    colorItems[i][k] = colors[j * colorsAcross + k];
                }
                i++;
            }

            // More colors is always the final row, which Previous or Up from no focus selects
            // first.
            if (this.ShowMoreColorsButton)
            {
                if ( focusColorMoreColorsItem )
                    focusColorRow = i;

                colorItems[i++] = new CustomColor[] { this.MoreColorsItem };
            }

            // find the cell to be focused on

            int currentRow = focusColorRow;

            // The row before the move is kept in currentRow so the right-edge test below applies
            // only to horizontal moves.
            if (focusColor == null)
            {
                // shift focus
                switch (navigation)
                {
                    // With no usable focus, backward moves start from the last cell of the last
                    // row and forward moves from the first cell.
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Previous:
                        // The last row may be the one-cell more-colors row, so the column comes
                        // from that row's own length.
                        focusColorRow = colorItems.Length - 1;
                        focusColorColumn = colorItems[focusColorRow].Length - 1;
                        break;
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                        focusColorRow = 0;
                        focusColorColumn = 0;
                        break;
                    default:
                        // sometimes we get the call with an invalid direction
                        // for instance we will get into this method when the
                        // name/controls are changing (which causes a tab order
                        // to be established) and the value of Direction will
                        // be ControlFocusOrder.
                        return null;
                }
            }
            else
            {
                // Up and Down change the row and keep the column; Left, Right, Previous and Next
                // change only the column.
                switch (navigation)
                {
                    case AccessibleNavigation.Up:
                        focusColorRow--;
                        break;
                    case AccessibleNavigation.Down:
                        focusColorRow++;
                        break;
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Previous:
                        focusColorColumn--;
                        break;
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Right:
                        focusColorColumn++;
                        break;
                    default:
                        // sometimes we get the call with an invalid direction
                        // for instance we will get into this method when the
                        // name/controls are changing (which causes a tab order
                        // to be established) and the value of Direction will
                        // be ControlFocusOrder.
                        return null;
                }

                // Stepping right past a row's end moves to the next row, and the column is reset
                // to 0 below; for example, cell 7 with Right gives column 8, so the next row's
                // first cell, which is cell 8.
                if (focusColorRow == currentRow &&
                    focusColorColumn >= colorItems[focusColorRow].Length)
                {
                    // reached right end, move down
                    focusColorRow++;
                }
                else if (focusColorColumn < 0)
                {
                    // reached left end, move up
                    focusColorRow--;
                }

                // Rows wrap vertically, so Down from the last row reaches the first row and Up
                // from the first row reaches the last.
                if (focusColorRow < 0)
                {
                    // wrap to last object
                    focusColorRow = colorItems.Length - 1;
                }
                else if (focusColorRow > colorItems.Length - 1)
                {
                    // wrap to first object
                    focusColorRow = 0;
                }

                // After a vertical move the old column may not exist in the new row; Down from
                // column 5 of the last palette row into the one-cell more-colors row gives column
                // 0.
                if (focusColorColumn >= colorItems[focusColorRow].Length)
                {
                    // wrap to left end
                    focusColorColumn = 0;
                }
                else if (focusColorColumn < 0)
                {
                    // wrap to right end
                    focusColorColumn = colorItems[focusColorRow].Length - 1;
                }
            }

            // extract return value
            return colorItems[focusColorRow][focusColorColumn];
        }
        #endregion Navigate

        #region InternalNotifyAccessibleClients
        /// <summary>
        /// Notifications need a window handle, so they are skipped until the handle exists.
        /// </summary>
        internal void InternalNotifyAccessibleClients(AccessibleEvents eventId)
        {
            if (!this.IsHandleCreated)
                return;

            // A child id of -1 refers to the control as a whole rather than to one of its
            // children.
            this.AccessibilityNotifyClients(eventId, -1);
        }

        /// <summary>
        /// Child ids here follow the same numbering as GetChild: automatic is 0 and palette cells
        /// are shifted by one when it is shown.
        /// </summary>
        internal void InternalNotifyAccessibleClients(AccessibleEvents eventId, CustomColor customColor)
        {
            if (!this.IsHandleCreated)
                return;

            if (customColor == null)
                return;

            int childID = -1;

            // With automatic shown and 40 cells, more colors is child 41, which GetChild turns
            // into 40 after its decrement and resolves to the button.
            if (this.ShowAutomaticColorButton && this.AutomaticColorItem == customColor)
                childID = 0;
            else if (this.ShowMoreColorsButton && this.MoreColorsItem == customColor)
                childID = this.ColorBoxCount + 1;
            else
            {
                // Items not in the palette, including the transparent item, give -1 here and
                // produce no notification.
                childID = Array.IndexOf(this.ColorBoxes, customColor);

                if (-1 != childID && this.ShowAutomaticColorButton)
                    childID += 1;
            }

            // Unknown items are dropped rather than reported against the whole control.
            if (-1 == childID)
                return;

            this.AccessibilityNotifyClients(eventId, childID);
        }
        #endregion InternalNotifyAccessibleClients

        #region CustomColorBoxControlAccessibleObject Class

        /// <summary>
        /// CustomColorBoxControlAccessibleObject
        /// </summary>
		protected class CustomColorBoxControlAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
		{
            #region Constants
            /// <summary>
            /// Negative values mark the special buttons so they never collide with palette
            /// positions 0 to ColorBoxCount - 1; GetColorBox and GetChildItemName map them back.
            /// </summary>
            private const int ShowMoreColorIndex = -1;
            private const int AutomaticColorIndex = -2;
            private const int TransparentColorIndex = -3;
            #endregion Constants

            #region Class Variables
            // store them separately instead of in the color boxes because they take away
            // from one of the chid elements and makes it more difficult to track which child
            // we're accessing

			private CustomColorBoxButtonAccessibleObject[] colorBoxAccessibleObjects = null;
			/// <summary>
			/// The special-button wrappers are created once and reused, so clients see the same
			/// object on each GetChild.
			/// </summary>
			private CustomColorBoxButtonAccessibleObject showMoreColorsObject = null;
			private CustomColorBoxButtonAccessibleObject automaticColorObject = null;
            private CustomColorBoxButtonAccessibleObject transparentColorObject = null;
            #endregion Class Variables

            #region Constructor
            /// <summary>
            /// Initializes a new instance of <see cref="CustomColorBoxControlAccessibleObject"/>.
            /// </summary>
            /// <param name="colorBox">Specifies the CustomColorBox this object is associated with.</param>
            public CustomColorBoxControlAccessibleObject(CustomColorBox colorBox)
                : base(colorBox) { }
            #endregion Constructor

			#region ColorBox
			/// <summary>
			/// Owner is the control passed to the constructor; the cast yields null if it is some
			/// other control.
			/// </summary>
			private CustomColorBox ColorBox
			{
				get
				{
					return this.Owner as CustomColorBox;
				}
			}
			#endregion ColorBox

			#region Role
			/// <summary>
			/// Returns the role of the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
                    // The palette is exposed as a list whose children report the ListItem role.
                    return System.Windows.Forms.AccessibleRole.List;
				}
			}
			#endregion Role

            #region GetChild
            /// <summary>
            /// Returns the child by its index
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public override System.Windows.Forms.AccessibleObject GetChild(int index)
            {
                // if we're showing the automatic button then we'll have an additional
                // child. we need to normalize the index to match the color box array
                if (this.ColorBox.ShowAutomaticColorButton)
                {
                    // Child 0 is the automatic button when it is shown; every later index is
                    // lowered by one to become a palette position.
                    if (index == 0)
                    {
						if (null == this.automaticColorObject)
							this.automaticColorObject = new CustomColorBoxButtonAccessibleObject(this, AutomaticColorIndex);

						return this.automaticColorObject.AccessibleObject;
                    }

                    index--;
                }


                // Past the palette, the transparent button is checked before more colors, and both
                // are looked for at position ColorBoxCount, so when transparent is on it takes
                // that slot.
                if (index >= this.ColorBox.ColorBoxCount)
                {
                    if (this.ColorBox.ShowTransparentColor	&& index == this.ColorBox.ColorBoxCount )
                    {
                        if ( null == this.transparentColorObject )
                            this.transparentColorObject = new CustomColorBoxButtonAccessibleObject( this, TransparentColorIndex );

                        return this.transparentColorObject.AccessibleObject;
                    }

                    if (this.ColorBox.ShowMoreColorsButton && index == this.ColorBox.ColorBoxCount)
                    {
						if (null == this.showMoreColorsObject)
							this.showMoreColorsObject = new CustomColorBoxButtonAccessibleObject(this, ShowMoreColorIndex);

						return this.showMoreColorsObject.AccessibleObject;
                    }
                }

                // Any other position beyond the palette has no child.
                if (index >= this.ColorBox.ColorBoxCount)
                    return null;

                // The wrapper array is rebuilt when the cell count changes, such as after a switch
                // between 40 and 64 cells, which discards all old wrappers.
                if (this.colorBoxAccessibleObjects == null ||
                    this.colorBoxAccessibleObjects.Length != this.ColorBox.ColorBoxCount)
                {
                    this.colorBoxAccessibleObjects = new CustomColorBoxButtonAccessibleObject[this.ColorBox.ColorBoxCount];
                }

                // Palette wrappers are created per slot on first request and reused afterwards.
                if (this.colorBoxAccessibleObjects[index] == null)
                    this.colorBoxAccessibleObjects[index] = new CustomColorBoxButtonAccessibleObject(this, index);

                return this.colorBoxAccessibleObjects[index].AccessibleObject;
            }
            #endregion GetChild

            #region GetChildCount
            /// <summary>
            /// Returns the number of child elements
            /// </summary>
            /// <returns></returns>
            public override int GetChildCount()
            {
                // return the number of colors + optionally the "automatic" or "show more colors" button
                int count = this.ColorBox.ColorBoxCount;

                // Example: a non-VisualStudio palette with automatic and more-colors buttons gives
                // 40 + 1 + 1 = 42 children.
                if (this.ColorBox.ShowAutomaticColorButton)
                    count++;

                if (this.ColorBox.ShowMoreColorsButton)
                    count++;

                if ( this.ColorBox.ShowTransparentColor )
                    count++;

                return count;
            }
            #endregion GetChildCount

            #region GetColorBox
            /// <summary>
            /// Maps an index to its item: the negative constants to the special buttons, anything
            /// else to a palette cell.
            /// </summary>
            private CustomColor GetColorBox(int index)
            {
                if (index == ShowMoreColorIndex)
                    return this.ColorBox.MoreColorsItem;

                if (index == AutomaticColorIndex)
                    return this.ColorBox.AutomaticColorItem;

                if ( index == TransparentColorIndex )
                    return this.ColorBox.TransparentColorItem;
                
                CustomColor[] colors = this.ColorBox.ColorBoxes;
                
                // Positions past the palette, such as after the layout shrank, yield null rather
                // than an exception.
                if (index >= colors.Length)
                    return null;

                return colors[index];
            }
            #endregion GetColorBox

            #region GetChildItemName
            internal string GetChildItemName(int index)
            {
                // VisualStudio names come from Color.ToString, giving a known color name or its
                // ARGB parts.
                if ( this.ColorBox.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio )
                {
                    Color color = this.GetColor(index);
                    return color.ToString();
                }

                if (index == ShowMoreColorIndex)
                    return SR.GetString("CustomColorToolTipMoreColors");

                if (index == AutomaticColorIndex)
                    return SR.GetString("CustomColorToolTipAutomaticColor");

                if ( index == TransparentColorIndex )
                    return SR.GetString("LDR_CustomColorBoxUIElement_Transparent");


                // Other styles look up a localized name whose key ends with the palette position,
                // for example CustomColorEditToolTip5 for cell 5.
                return SR.GetString(string.Format("CustomColorEditToolTip{0}", index));
            }
            #endregion GetChildItemName

            #region GetColor
            internal Color GetColor(int index)
            {
                CustomColor color = this.GetColorBox(index);
                // A missing cell reports Color.Empty rather than null.
                return color == null ? Color.Empty : color.Color;
            }
            #endregion GetColor

			#region GetChildElement
			/// <summary>
			/// The UI child is found by searching for a CustomColorBoxChildElement whose context is
			/// the same CustomColor object.
			/// </summary>
			internal CustomColorBoxChildElement GetChildElement(int index)
			{
				// get the custom color object
				CustomColor color = this.GetColorBox(index);

				return color == null ? null : 
					this.ColorBox.CustomColorBoxUIElement.GetDescendant(typeof(CustomColorBoxChildElement),	color) 
						as CustomColorBoxChildElement;
			}
			#endregion GetChildElement

            #region GetChildBounds
            /// <summary>
            /// Bounds are in screen coordinates, and Rectangle.Empty means the element or its
            /// control is gone.
            /// </summary>
            internal Rectangle GetChildBounds(int index)
            {
				UIElement element = this.GetChildElement(index);

				if (null == element)
					return Rectangle.Empty;

				Control control = element.Control;

				if (control == null || control.IsDisposed || control.Disposing)
                    return Rectangle.Empty;

				return control.RectangleToScreen(element.Rect);
            }
            #endregion GetChildBounds

            #region PerformChildNavigation
            /// <summary>
            /// Converts the child index to its item, lets the palette's Navigate pick the next
            /// item, then converts that back to an accessible child.
            /// </summary>
            internal System.Windows.Forms.AccessibleObject PerformChildNavigation(int index, System.Windows.Forms.AccessibleNavigation direction)
            {
                // get the color currently associated with the child id
                CustomColor currentColor = this.GetColorBox(index);

                // let the pallette find the next element
                CustomColor nextColor = this.ColorBox.Navigate(currentColor, direction);

                // A null or special-button result is not in the palette and gives -1.
                int newIndex = Array.IndexOf(this.ColorBox.ColorBoxes, nextColor);

                // if we got a result see if it was a color or one of the special buttons
                if (-1 != newIndex)
                {
                    // Palette positions are shifted by one when the automatic button occupies
                    // child 0.
                    if (this.ColorBox.ShowAutomaticColorButton)
                        return this.GetChild(newIndex + 1);

                    return this.GetChild(newIndex);
                }

                if (this.ColorBox.ShowAutomaticColorButton && this.ColorBox.AutomaticColorItem == nextColor)
					return this.GetChild(0);

                // More colors is mapped to the last child index.
                if (this.ColorBox.ShowMoreColorsButton && this.ColorBox.MoreColorsItem == nextColor)
                    return this.GetChild(this.GetChildCount() - 1);

                return null;
            }
            #endregion PerformChildNavigation
        
            #region GetChildState
            internal AccessibleStates GetChildState(int index)
            {
                AccessibleStates state = AccessibleStates.None;

                // Visibility comes from the whole list's bounds: with no on-screen rectangle every
                // child reports Invisible, otherwise every child is focusable and selectable.
                Rectangle bounds = this.Bounds;

                if (bounds.IsEmpty)
                    state |= AccessibleStates.Invisible;
                else
                {
                    state |= AccessibleStates.Focusable;
                    state |= AccessibleStates.Selectable;
                }
                // get the color object for this index
                CustomColor color = this.GetColorBox(index);

				if (null != color && null != this.ColorBox.CustomColorBoxUIElement)
				{
					// Outside VisualStudio style the focused cell also counts as selected; in
					// VisualStudio style focus and selection are reported separately.
					if (this.ColorBox.DisplayStyle != CustomColorBoxDisplayStyle.VisualStudio)
					{
						if ( color == this.ColorBox.CustomColorBoxUIElement.FocusedColorBox )
						{
							state |= AccessibleStates.Focused;
							state |= AccessibleStates.Selected;
						}
					}
					else
					{
						if (color == this.ColorBox.CustomColorBoxUIElement.FocusedColorBox)
							state |= AccessibleStates.Focused;

						if (color == this.ColorBox.CustomColorBoxUIElement.SelectedColorBox)
							state |= AccessibleStates.Selected;
					}
				}

                // A disabled control marks every child unavailable on top of the other states.
                if (!this.Owner.Enabled)
                    state |= AccessibleStates.Unavailable;

                return state;
            }
            #endregion GetChildState

            #region GetDefaultAction
            internal string GetDefaultAction(int index)
            {
                // Customizable cells advertise opening the color dialog; all others advertise
                // selecting their color.
                CustomColorBoxChildElement element = this.GetChildElement(index);
                if (element != null && element.IsCustomizable )
                    return SR.GetString("AccessibleActionShowColorDialog");

                return SR.GetString("AccessibleActionSelectColorItem");
            }
            #endregion GetDefaultAction
    
            #region DoDefaultAction
            internal void DoDefaultAction(int index)
            {
                // For a customizable cell the picker opens on its color, or on the control's
                // current color when the cell is empty, and the result becomes the selection.
                CustomColorBoxChildElement element = this.GetChildElement(index);
                if (element != null && element.IsCustomizable )
                {
                    Color color = element.Color;
                    if (color.IsEmpty)
                    {
                        this.ColorBox.FireColorChanged(element.ShowColorPicker(this.ColorBox.Color));
                    }
                    else
                        this.ColorBox.FireColorChanged(element.ShowColorPicker(element.Color));

                }
                else
                {
                    // Other cells select their color directly; an index with no cell does nothing.
                    CustomColor selectedColor = this.GetColorBox(index);
                    if (selectedColor != null)
                        this.ColorBox.FireColorChanged(selectedColor.Color);                        
                }
            }
            #endregion DoDefaultAction

            #region CustomColorBoxButtonAccessibleObject Class
            /// <summary>
            /// Lightweight per-child wrapper that stores only its index and forwards every query to
            /// the parent list object.
            /// </summary>
            internal class CustomColorBoxButtonAccessibleObject : AccessibleObjectWrapper
            {
                private CustomColorBoxControlAccessibleObject parent;
                private int index;

                #region Constructor
                internal CustomColorBoxButtonAccessibleObject(CustomColorBoxControlAccessibleObject parent, int index)
                {
                    this.parent = parent;
                    this.index = index;
                }
                #endregion Constructor

                #region Index
                public int Index
                {
                    get { return this.index; }
                }
                #endregion Index

                #region GetMarshallingControl
                /// <summary>
                /// Calls on this wrapper are marshalled through the color box control.
                /// </summary>
                protected override System.Windows.Forms.Control GetMarshallingControl()
                {
                    return this.parent.ColorBox;
                }
                #endregion GetMarshallingControl

                #region Parent
                public override AccessibleObject Parent
                {
                    get
                    {
                        return this.parent;
                    }
                }
                #endregion Parent

                #region Role
                public override System.Windows.Forms.AccessibleRole Role
                {
                    get
                    {
                        return System.Windows.Forms.AccessibleRole.ListItem;
                    }
                }
                #endregion Role

                #region State
                public override AccessibleStates State
                {
                    get
                    {
                        return this.parent.GetChildState(this.Index);
                    }
                }
                #endregion State

                #region Name
                public override string Name
                {
                    get
                    {
                        // An explicitly assigned name wins; otherwise the name is computed from
                        // the index on each read.
                        string name = base.Name;
                        if (name == null)
                            name = this.parent.GetChildItemName(this.index);

                        return name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }
                #endregion Name

                #region DefaultAction
                public override string DefaultAction
                {
                    get
                    {
                        return this.parent.GetDefaultAction(this.Index);
                    }
                }
                #endregion DefaultAction

                #region DoDefaultAction
                public override void DoDefaultAction()
                {
                    this.parent.DoDefaultAction(this.Index);
                }
                #endregion DoDefaultAction

                #region Bounds
                public override Rectangle Bounds
                {
                    get
                    {
                        return this.parent.GetChildBounds(this.Index);
                    }
                }
                #endregion Bounds

                #region GetChildCount
                public override int GetChildCount()
                {
                    // Each cell or button is a leaf with no children.
                    return 0;
                }
                #endregion GetChildCount

                #region Navigate
                public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation direction)
                {
                    return this.parent.PerformChildNavigation(this.Index, direction);
                }
                #endregion Navigate

                #region CanPerformDefaultAction
                protected override bool CanPerformDefaultAction
                {
                    get
                    {
                        // A disabled owner blocks the default action before the base check runs.
                        bool enabled = this.parent.Owner.Enabled;

                        if (enabled == false)
                            return false;

                        return base.CanPerformDefaultAction;
                    }
                }
                #endregion CanPerformDefaultAction
            }
            #endregion CustomColorBoxButtonAccessibleObject Class

        }
        #endregion CustomColorBoxControlAccessibleObject Class

        #region CreateAccessibilityInstance
        /// <summary>
        /// Creates a new System.Windows.Forms.Control.ControlAccessibleObject for this control.
        /// </summary>
        /// <returns>A new System.Windows.Forms.Control.ControlAccessibleObject for this control</returns>
        protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
        {
			// The custom accessible object supplies the palette children and their navigation.
			return new CustomColorBoxControlAccessibleObject(this);
        }
        #endregion CreateAccessibilityInstance

        #region ShowTransparentColor

        /// <summary>
        /// Gets or sets a value that determines whether a checkbox representing a
        /// transparent color appears in the display.
        /// </summary>
        [DefaultValue( false )]
        public bool ShowTransparentColor
        {
            get
            {
                return this.showTransparentColor;
            }

            set
            {
                // An unchanged value returns early so no resize or reorder happens.
                if ( value == this.showTransparentColor )
                    return;

                this.showTransparentColor = value;

                // The row count and size change, so layout, accessibility and selection are
                // refreshed.
                this.DirtyControlHelper( );
            }
        }
        #endregion ShowTransparentColor

        #region ShowTransparentColorResolved

        internal bool ShowTransparentColorResolved
        {
            get 
            {
                // VisualStudio style hides the transparent button regardless of the option.
                return this.showTransparentColor && this.DisplayStyle != CustomColorBoxDisplayStyle.VisualStudio;
            }
        }

        #endregion ShowTransparentColorResolved

        #region TransparentColorItem
        internal CustomColor TransparentColorItem
        {
            get
            {
                // Created once with Color.Transparent and recognized by reference in Navigate and
                // GetColorBox.
                if (this.transparentColor == null)
                    this.transparentColor = new CustomColor( Color.Transparent );

                return this.transparentColor;
            }
        }
        #endregion TransparentColorItem
        
        #region DirtyControlHelper
        /// <summary>
        /// A helper method for the CustomColorBoxControl classes
        /// </summary>
        private void DirtyControlHelper( )
        {
            // Same refresh sequence the DisplayStyle setter runs: repaint, resize, notify, rebuild
            // children, reselect.
            if ( this.IsHandleCreated )
                this.Invalidate( );

            // SetBoundsCore turns this into DefaultSize, which now counts the changed button rows.
            this.Size = new Size(0, 0);
            // Children appear or disappear, so accessibility clients are told to re-read them.
            this.InternalNotifyAccessibleClients(AccessibleEvents.Reorder);

            if (null != this.mainElement)
            {
                // Reassigning SelectedColor after the rebuild maps the current Color onto the new
                // child elements.
                this.mainElement.DirtyChildElements();
                
                // Refresh the focused and selected elements based on the new size.
                // 
                this.CustomColorBoxUIElement.SelectedColor = this.Color;
            }
        }
        #endregion DirtyControlHelper

        #region ShowAutomaticColor

        /// <summary>
        /// Gets or sets a value that determines whether a checkbox representing an
        /// automatic color appears in the display.
        /// </summary>
        [DefaultValue( false )]
        public bool ShowAutomaticColor
        {
            get
            {
                return this.showAutomaticColor;
            }

            set
            {
                // An unchanged value returns early so no resize or reorder happens.
                if ( value == this.showAutomaticColor )
                    return;

                this.showAutomaticColor = value;

                // The automatic row changes the height and shifts accessible child numbering, so
                // everything is refreshed.
                this.DirtyControlHelper( );
            }
        }
        #endregion ShowAutomaticColor




        // Private members for IColorPickerChildControl.
        //
        ColorPickerControlSelectionCommittedDelegate selectionCommittedDelegate;








        #region IColorPickerChildControl Members

        /// <summary>
        /// Only keys accepted by IsInputKey are processed; Escape is not one of them, so it returns
        /// false here without cancelling.
        /// </summary>
        bool IColorPickerChildControl.ProcessKey(Keys keyData)
        {
            if (this.IsInputKey(keyData))
            {
                KeyEventArgs e = new KeyEventArgs(keyData);
                this.OnKeyDown(e);
                // The result is whatever Handled holds after OnKeyDown, which KeyDown handlers
                // raised by base.OnKeyDown can set.
                return e.Handled;
            }
            return false;
        }        

        /// <summary>
        /// Explicit implementation, so OnKeyDown reaches it through an interface reference; Dispose
        /// clears the stored delegate.
        /// </summary>
        ColorPickerControlSelectionCommittedDelegate IColorPickerChildControl.SelectionCommittedDelegate
        {
            get { return this.selectionCommittedDelegate; }
            set { this.selectionCommittedDelegate = value; }
        }

        #endregion

        #region Public Events








        /// <summary>
        /// Event that is fired after the selection is changed.
        /// </summary>
        public event MouseEventHandler MouseUpOnColor;

        /// <summary>
        /// Raised when the selected color is changed.
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// Raised before the more colors dialog shows up.
        /// </summary>
        public event CancelEventHandler BeforeShowMoreColorsDialog;

        /// <summary>
        /// Raised after the more colors dialog is dismissed.
        /// </summary>
        public event EventHandler AfterShowMoreColorsDialog;



        #endregion Public Events
    }
}
