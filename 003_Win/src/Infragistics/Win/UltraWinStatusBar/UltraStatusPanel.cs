/*
 * Implements one panel of a status bar. The panel stores its settings (text, widths, style,
 * borders, formats and a linked control) and turns them into the text it displays and a width for
 * automatic sizing. Its setters share one pattern: return when the value is unchanged, validate,
 * call VerifyCanBeModified, store the value, clear cached measurements, then call NotifyPropChange
 * so the owning bar can react. The appearance holder and the progress, key-state and marquee info
 * objects are created lazily, and their change events come back through OnSubObjectPropChanged.
 * When a Control is linked, HookControl subscribes to its events so that the cursor-position and
 * character-position styles push live text through UpdateDisplayText. A nested type converter and
 * a nested accessible object expose the panel to designer serialization and to accessibility
 * clients.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.Design;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.AppStyling;
#endregion //Using directives

namespace Infragistics.Win.UltraWinStatusBar
{
	#region UltraStatusPanel

    /// <summary>
    /// Panel in an UltraStatusBar.
    /// </summary>
	[TypeConverter(typeof(UltraStatusPanel.UltraStatusPanelTypeConverter))]
	public class UltraStatusPanel : KeyedSubObjectBase
	{
		#region Member Variables
		
        /// <summary>
        /// The status bar this panel belongs to. It is set by the internal constructor or by
        /// InitControl, and InitControl refuses to move the panel to a second bar once it is set.
        /// While it is null the panel is standalone, and members such as ResolveAppearance,
        /// BorderStyleResolved and WidthResolved fall back to the panel's own values.
        /// </summary>
        private UltraStatusBar owningControl;

        /// <summary>
        /// Never null: both the internal constructor and the Text setter turn a null value into an
        /// empty string.
        /// </summary>
        private string text = TextDefault;

        /// <summary>
        /// Stored width. AutoSizeWidth returns it when the panel cannot auto-size, and
        /// WidthResolved returns it when no panel element has been laid out yet.
        /// </summary>
        private int width = WidthDefault;
		/// <summary>
		/// Lower bound applied to measured widths, both in MeasurePanelText and in AutoSizeWidth.
		/// </summary>
		private int minWidth = MinWidthDefault;
		private string toolTipText = string.Empty;

		/// <summary>
		/// Drives nearly every switch in this class. Change it only through the Style property,
		/// because control hooks and parenting depend on the value it had when they were set up.
		/// </summary>
		private PanelStyle style = PanelStyle.Text;

		/// <summary>
		/// Created on the first get or set of Appearance. OnSubObjectPropChanged compares its
		/// RootAppearance against the change source to recognise appearance edits.
		/// </summary>
		private AppearanceHolder appearanceHolder;
        private UIElementBorderStyle borderStyle;

		private bool enabled = true;
		private bool visible = true;

		private PanelSizingMode sizingMode = SizingModeDefault;

        /// <summary>
        /// Cached measured sizes of the text and image. Size.Empty means the value must be measured
        /// again; DirtyText and DirtyImage reset these fields, and UpdateAutoSizeInfo fills them.
        /// </summary>
        private Size autoSizeText = Size.Empty;
        private Size autoSizeImage = Size.Empty;
        
        /// <summary>
        /// The linked control. For ControlContainer panels it is reparented into the bar; for
        /// CharacterPosition and CursorPosition panels its events supply the live display text.
        /// </summary>
        private System.Windows.Forms.Control control;

		/// <summary>
		/// An empty value makes FormatDateTime fall back to the standard "d" or "t" patterns.
		/// </summary>
		private string dateTimeFormat = string.Empty;
        private string cursorPositionFormat = CursorPositionFormatDefault;
        private string characterPositionFormat = UltraStatusPanel.CharacterPositionFormatDefault;

        /// <summary>
        /// Collection used by Index to find this panel's position. Index reports -1 while it is
        /// null.
        /// </summary>
        private UltraStatusPanelsCollection owningCollection;
        /// <summary>
        /// Delegates are created once and cached, so each subscription and its later removal use
        /// the same instance.
        /// </summary>
        private MouseEventHandler mouseMoveHandler;
        private EventHandler selectionChangedHandler;
        private ContentsResizedEventHandler contentsResizedHandler;
        private EventHandler textChangedHandler;
        private EventHandler mouseLeaveHandler;

        /// <summary>
        /// Created lazily by ProgressBarInfo. CanAutoSize treats a panel whose progress info was
        /// never created as able to auto-size.
        /// </summary>
        private ProgressBarInfo progressBarInfo;
        /// <summary>
        /// Padding.Width is added on both the left and the right in AutoSizeWidth. A non-empty
        /// padding also lets button-style panels keep a border in BorderStyleResolved.
        /// </summary>
        private Size padding = new Size(0, 0);
        private KeyStateInfo keyStateInfo;

        /// <summary>
        /// Toggled by DoDefaultAction for StateButton panels, and reported as the Checked
        /// accessible state.
        /// </summary>
        private bool stateChecked = StateCheckedDefault;
        /// <summary>
        /// Live text pushed by the control event handlers. When it is null or empty, DisplayText
        /// falls back to Text for the AutoStatusText, CharacterPosition and CursorPosition styles.
        /// </summary>
        private string displayText;

        /// <summary>
        /// Created lazily by MarqueeInfo. InitControl and the Style setter reset it so the marquee
        /// starts over.
        /// </summary>
        private MarqueeInfo marqueeInfo;
        /// <summary>
        /// Stored and reported through NotifyPropChange only; this class does not read it during
        /// measuring.
        /// </summary>
        private DefaultableBoolean wrapText;
        /// <summary>
        /// Passed to every date, time and number formatting call. A null provider makes ToString
        /// use the current culture.
        /// </summary>
        private IFormatProvider formatInfo;
        private string accessibleDescription;
        private string accessibleName;
        /// <summary>
        /// Built once, on the first read of AccessibilityObject.
        /// </summary>
        private AccessibleObject accessibleObject;

        /// <summary>
        /// Boxed result of the border-style resolution. Null means BorderStyleResolved must compute
        /// it again; DirtyCachedPropertyValues clears it.
        /// </summary>
        private object cachedBorderStyle;
		#endregion //Member Variables
		
		#region Constructor
        
        /// <summary>
        /// Creates an instance of the UltraStatusPanel.
        /// </summary>
        public UltraStatusPanel() { }

		/// <summary>
		/// Constructor used when a collection creates the panel. It throws before any field is
		/// assigned if no collection is given, and it turns a null text into an empty string.
		/// </summary>
		internal UltraStatusPanel( string key, string text, PanelStyle style, UltraStatusPanelsCollection owningCollection ) 
		{
			if  ( null == owningCollection )
				throw new ArgumentNullException();

			this.owningCollection	= owningCollection;

            // The bar is taken from the collection, so a panel created this way is already
            // attached and InitControl will accept only that same bar.
            this.owningControl      = this.owningCollection.OwningControl;
            this.Key		   = key;

			if ( null == text )
				this.text = String.Empty;
			else
				this.text = text;
			
			// The field is written directly, bypassing the Style setter, so no control hooks,
			// parenting or notifications happen here.
			this.style = style;
		}
		#endregion //Constructor
		
		#region Methods

		#region Protected

        /// <summary>
        /// This internal method is called when the UltraStatusPanel is added to a UltraStatusBar
        /// </summary>
        /// <param name="owningControl"></param>
        protected internal void InitControl(UltraStatusBar owningControl)
        {
            // Adding the panel to the same bar again is allowed and simply repeats the
            // initialization below. A panel that has no bar yet can join any bar.
            if (this.owningControl != owningControl && this.owningControl != null)
            {
                // throw exception if this panel is added to different UltraStatusBars
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_12"));
            }
            // From here the bar is known, so the collection is replaced with the bar's Panels and
            // Index reflects the panel's position in that bar.
            this.owningControl = owningControl;
            this.owningCollection = this.owningControl.Panels;

            // ParentCustomControl does nothing without a bar, so a container control that was
            // assigned earlier is moved into the bar only now.
            ParentCustomControl();
            
            // reset the marquee
            //
            if (this.marqueeInfo != null)
                this.marqueeInfo.ResetMarquee();

            // Reads the keyboard toggle state again, so a panel that was detached while the key
            // changed still starts with the current state.
            if (keyStateInfo != null)
                keyStateInfo.Toggled = KeyStateManager.GetKeyState(keyStateInfo.Key);

            if (progressBarInfo != null)
            {
                // Binds the progress bar's named appearances to the bar's appearance collection,
                // which did not exist while the panel was standalone.
                progressBarInfo.InitAppearances(this.owningControl.Appearances);
                progressBarInfo.ComponentRole = this.owningControl == null ? null : this.owningControl.ComponentRole;
            }
        }

        /// <summary>
        /// Clears the cached text size on every call. Only panels in Automatic sizing mode also ask
        /// the element tree to re-layout, because only their width depends on the text; other
        /// panels measure again the next time UpdateAutoSizeInfo runs.
        /// </summary>
        internal void DirtyText() 
		{
			this.autoSizeText = Size.Empty;

			if ( this.sizingMode != PanelSizingMode.Automatic )
				return;

			UIElement uiElement = this.UIElement;

			// Dirties the child elements of the whole bar, not just this panel, because a change
			// in this panel's width moves the panels next to it.
			if ( null != uiElement )
				uiElement.ControlElement.DirtyChildElements( true );
		}

        /// <summary>
        /// Does for the cached image size what DirtyText does for the text size, and follows the
        /// same rule that only Automatic panels force a re-layout.
        /// </summary>
        internal void DirtyImage() 
		{
			this.autoSizeImage = Size.Empty;

			if ( this.sizingMode != PanelSizingMode.Automatic )
				return;

			UIElement uiElement = this.UIElement;

			if ( null != uiElement )
				uiElement.ControlElement.DirtyChildElements( true );
		}

        /// <summary>
        /// Internal method called to dirty cached property values.
        /// </summary>
        internal void DirtyCachedPropertyValues()
        {
            // The next read of BorderStyleResolved computes the style again instead of using the
            // cached value.
            this.cachedBorderStyle = null;
        }

        /// <summary>
        /// Stores text pushed by event handlers and repaints only on a real change. A null value
        /// returns DisplayText to its fallback text. The invalidate is skipped while the element is
        /// in the middle of drawing.
        /// </summary>
        internal void UpdateDisplayText(string newValue)
        {
            // Refresh if neccessary.
            if (this.displayText != newValue)
            {
                this.displayText = newValue;

                UIElement uiElement = this.UIElement;

                if (uiElement != null && !uiElement.IsDrawing)
                {
                    uiElement.Invalidate();
                }
            }
        }

        /// <summary>
        /// Has an effect only for ControlContainer panels that have a control; for other styles the
        /// linked control is not shown inside the panel.
        /// </summary>
        internal void SetCustomControlVisibility(bool value)
        {
            if (this.Style == PanelStyle.ControlContainer && this.control != null)
                this.control.Visible = value;
        }

        /// <summary>
        /// Reparenting to null detaches the container control from the bar. The style check means
        /// this must run while the style is still ControlContainer, which is why the Style and
        /// Control setters call it before changing their field.
        /// </summary>
        internal void UnparentCustomControl()
        {
            if (this.Style == PanelStyle.ControlContainer && this.control != null && this.UltraStatusBar != null)
                this.UltraStatusBar.ReparentControl(this.control, null);
        }

        /// <summary>
        /// Moves the container control into the bar. It does nothing until the panel has a bar and
        /// its style is ControlContainer.
        /// </summary>
        internal void ParentCustomControl()
        {
            if (this.Style == PanelStyle.ControlContainer && this.UltraStatusBar != null)
                this.UltraStatusBar.ReparentControl(this.control, this.UltraStatusBar);
        }
		#endregion //Protected

		#region Private

        /// <summary>
        /// Identifies the changed sub-object by reference. Each branch clears the cached sizes that
        /// the change can affect, then raises the panel's own change with the sub-object's id so
        /// listeners see which info changed. The base implementation runs in every case.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
            // An appearance can change the font and the image at once, so both cached sizes are
            // cleared.
            if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
            {
                this.DirtyImage();
                this.DirtyText();
                this.NotifyPropChange(StatusBarPropertyIds.Appearance, propChangeInfo);
            }
            else if (this.progressBarInfo == propChangeInfo.Source)
            {
                // Progress changes alter the text only for Progress-style panels. Clearing the
                // pushed text there also repaints the element whenever pushed text was present.
                if (this.Style == PanelStyle.Progress)
                {
                    this.DirtyText();
                    this.UpdateDisplayText(null);
                }
                this.NotifyPropChange(StatusBarPropertyIds.ProgressBarInfo, propChangeInfo);
            }
            else if (this.keyStateInfo == propChangeInfo.Source)
            {
                // A KeyStateInfo change may point it at a different key, so the toggle state is
                // read again before listeners are told.
                keyStateInfo.Toggled = KeyStateManager.GetKeyState(keyStateInfo.Key);
                this.NotifyPropChange(StatusBarPropertyIds.KeyStateInfo, propChangeInfo);
            }
            else if (this.marqueeInfo == propChangeInfo.Source)
            {
                // Only direction and marquee-style changes alter how MarqueeText is measured (the
                // vertical, flashing and typing cases wrap to the panel width), so other marquee
                // edits keep the cached text size.
                if (propChangeInfo.PropId is StatusBarPropertyIds)
                {
                    StatusBarPropertyIds propId = (StatusBarPropertyIds)propChangeInfo.PropId;

                    if (propId == StatusBarPropertyIds.Direction ||
                        propId == StatusBarPropertyIds.MarqueeStyle)
                    {
                        this.DirtyText();
                    }
                }
                this.NotifyPropChange(StatusBarPropertyIds.MarqueeInfo, propChangeInfo);
            }

			// call base implementation
			//
			base.OnSubObjectPropChanged( propChangeInfo );
        }

        /// <summary>
        /// Releases resources in order: the control's events are unhooked and the control is
        /// detached from the bar before the reference is dropped. Each sub-object's change event is
        /// removed before that sub-object is disposed, then the base cleanup runs.
        /// </summary>
        protected override void OnDispose()
        {
            UnhookControl();
            UnparentCustomControl();
            this.control = null;

            if (this.HasAppearance )
            {
                this.appearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
                this.appearanceHolder = null;
            }

            if (progressBarInfo != null)
            {
                progressBarInfo.SubObjectPropChanged -= SubObjectPropChangeHandler;
                progressBarInfo.Dispose();
                this.progressBarInfo = null;
            }

            if (keyStateInfo != null)
            {
                keyStateInfo.SubObjectPropChanged -= SubObjectPropChangeHandler;
                keyStateInfo.Dispose();
                this.keyStateInfo = null;
            }
            
            base.OnDispose();
        }


        /// <summary>
        /// Invokes panel specific behavior when the default action for an element 
        /// is performed.
        /// </summary>
        protected virtual void DoDefaultAction()
        {
            // Does nothing when the panel or its bar is disabled, or when there is no bar. Styles
            // other than the three handled below have no default action.
            if (!this.Enabled)
                return;

            if (this.UltraStatusBar == null || !this.UltraStatusBar.Enabled)
                return;

            switch (this.Style)
            {
                case PanelStyle.CharacterPosition:
                    {
                        ShowCaretPositionDialog();
                        break;
                    }
                case PanelStyle.Button:
                    {
                        // A Button panel reports clicks only through the bar's ButtonClick event;
                        // nothing is stored on the panel.
                        this.UltraStatusBar.FireEvent(StatusBarEventIds.ButtonClick, new PanelEventArgs(this));
                        break;
                    }
                case PanelStyle.StateButton:
                    {
                        // For StateButton panels the Checked setter raises ButtonClick itself, so
                        // no event is fired here.
                        Checked = !Checked;
                        break;
                    }
            }
        }

        /// <summary>
        /// No events are hooked in design mode. For every other case the Disposed handler is
        /// attached first, so that disposing the linked control clears Control. The style then
        /// chooses which extra events feed the display text.
        /// </summary>
        private void HookControl()
        {
            if (owningControl != null && owningControl.IsDesignMode)
                return;

            if (control == null)
                return;

            control.Disposed += new EventHandler(this.OnControlDisposed);
            
            switch (style)
            {
                case PanelStyle.CharacterPosition:
                    {
                        // Character positions are tracked only for a RichTextBox; any other
                        // control gets just the Disposed handler. The display text is computed at
                        // once so the panel is correct before the first selection change.
                        if (control is RichTextBox)
                        {
                            RichTextBox rTextBox = control as RichTextBox;
                            rTextBox.SelectionChanged  += SelectionChangedHandler;
                            UpdateSelectionDisplayText(rTextBox);
                            rTextBox.ContentsResized += RichTextContentsResizedHandler;
                            rTextBox.TextChanged     += RichTextChangedHandler;
                        }
                        break;
                    }
                case PanelStyle.CursorPosition:
                    {
                        if (control != null)
                        {
                            // Mouse movement updates the coordinates, and leaving the control
                            // clears them back to the panel's Text.
                            control.MouseMove    += MouseMoveHandler;
                            control.MouseLeave   += this.MouseLeaveHandler;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Mirrors HookControl and branches on the current style, so it must run before the style
        /// or the control changes; otherwise handlers attached for the old style stay subscribed.
        /// </summary>
        private void UnhookControl()
        {
            if (owningControl != null && owningControl.IsDesignMode)
                return;

            if (control == null)
                return;

            control.Disposed -= new EventHandler(this.OnControlDisposed);

            switch (style)
            {
                case PanelStyle.CharacterPosition:
                    {
                        if (control is RichTextBox)
                        {
                            RichTextBox rTextBox = control as RichTextBox;
                            rTextBox.ContentsResized -= RichTextContentsResizedHandler;
                            rTextBox.TextChanged     -= RichTextChangedHandler;
                            rTextBox.SelectionChanged -= SelectionChangedHandler;
                        }
                        break;
                    }
                case PanelStyle.CursorPosition:
                    {
                        if (control != null)
                        {
                            control.MouseMove    -= MouseMoveHandler;
                            control.MouseLeave   -= MouseLeaveHandler;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// A resize of the contents can re-wrap lines and change the line numbers, so the position
        /// text is computed again.
        /// </summary>
        private void OnRichTextContentsResized(object sender, ContentsResizedEventArgs e)
        {
            RichTextBox box = sender as RichTextBox;
            this.UpdateSelectionDisplayText(box);
        }

        /// <summary>
        /// Refreshes only when the caret sits at position 0; edits at other positions are left to
        /// the SelectionChanged handler.
        /// </summary>
        private void OnRichTextChanged(object sender, EventArgs e)
        {
            RichTextBox box = sender as RichTextBox;

            if (box != null && box.SelectionStart == 0)
            {
                this.UpdateSelectionDisplayText(box);
            }
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            RichTextBox box = sender as RichTextBox;
            this.UpdateSelectionDisplayText(box);
        }

        private void UpdateSelectionDisplayText(RichTextBox richText)
        {
            if (richText == null)
                return;

            try
            {
                int line      = 1;
                int character = 1;
                // The caret position; it is increased by one below and passed on as the character
                // count.
                int index     = richText.SelectionStart;
                string[] lines  = NativeWindowMethods.GetLines(richText);

                if (index > 0)
                {
                    line = richText.GetLineFromCharIndex(index);

                    System.Drawing.Point selectionPoint = NativeWindowMethods.GetPositionFromCharIndex( richText, index );
                    // The start of the line is found by pixel position at x = 0 on the caret's
                    // row, so with word wrap the character is counted from the start of the visual
                    // row, not from the start of the logical line.
                    int lineBegin = NativeWindowMethods.GetCharIndexFromPosition(richText, new System.Drawing.Point(0, selectionPoint.Y));
                    character = index - lineBegin;

                    // Restarts the counter to 1 when character is 0 (new line)
                    if (character == 0 || lines == null || lines.Length == 0 || line < lines.Length && lines[line].Length == 0 || line >= lines.Length && lines[lines.Length - 1].Length == 0 && index == richText.Text.Length)
                    {
                        // The caret is at the start of a row, on an empty line, or just after a
                        // final empty line at the end of the text, so the column shows as 1.
                        character = 1;
                    }
                    else
                    {
                        character++;
                    }

                    line++;
                }

                index++;

                // The [CharCount] token receives the 1-based caret index computed above, and the
                // line count comes from GetLineCount using the lines fetched earlier.
                this.UpdateDisplayText(this.FormatCharacterPosition(character, line, index, GetLineCount(richText, lines)));

                // Clears the cached text size so an Automatic panel re-measures the new position
                // text.
                this.DirtyText();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Convenience overload that fetches the lines itself.
        /// </summary>
        internal static int GetLineCount(RichTextBox richText)
        {
            return GetLineCount( richText, NativeWindowMethods.GetLines(richText) );
        }

        /// <summary>
        /// Returns 0 for a null box or null lines. Without word wrap the count is the number of
        /// logical lines. With word wrap, each line length plus one for its line break is summed to
        /// reach an index at the end of the text, and the visual row of that index plus one is
        /// returned. Example: lines "ab" and "cde" sum to 3 + 4 = 7, and the result is the row of
        /// index 7 plus 1.
        /// </summary>
        internal static int GetLineCount( RichTextBox richText, string[] lines )
        {
            if ( richText == null )
                return 0;

            if (lines == null)
                return 0;
            
            if (!richText.WordWrap)
                return lines.Length;
            
            int totalTextCount = 0;

            foreach (string l in lines)
                totalTextCount += l.Length + 1;

            totalTextCount = richText.GetLineFromCharIndex( totalTextCount ) + 1;

            return totalTextCount;
        }

        /// <summary>
        /// Clearing the pushed text makes DisplayText show the panel's Text again.
        /// </summary>
        private void OnMouseLeave(object sender, EventArgs e)
        {
            this.UpdateDisplayText( null );
            this.DirtyText();
        }

        /// <summary>
        /// The coordinates are relative to the control's client area, and only points inside its
        /// display rectangle are shown; any other point clears the text.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            System.Drawing.Point mouse = new System.Drawing.Point(e.X, e.Y);

            if (control != null &&
                control.DisplayRectangle.Contains(mouse))
            {
                this.UpdateDisplayText(this.FormatCursorPosition(mouse.X, mouse.Y));
            }
            else
            {
                this.UpdateDisplayText(null);
            }

            // The cached text size is cleared on every move, so an Automatic panel re-measures as
            // the digit count of the coordinates changes.
            this.DirtyText();
        }

        /// <summary>
        /// Goes through the Control setter, so the disposed control is unhooked and detached and a
        /// Control change is raised.
        /// </summary>
        private void OnControlDisposed(object sender, EventArgs e)
        {
            this.Control = null;
        }

        /// <summary>
        /// A custom format takes priority. If it throws, such as a FormatException for an invalid
        /// pattern, the exception is swallowed and the standard short date ("d") is used for Date
        /// panels or the short time ("t") for every other style.
        /// </summary>
        internal string FormatDateTime(System.DateTime date)
        {
            if (DateTimeFormat != null && DateTimeFormat.Length > 0)
                try
                {
                    return date.ToString(DateTimeFormat, FormatInfo);
                }
                catch
                {
                }

            if (this.style == PanelStyle.Date)
                return date.ToString("d", FormatInfo);

            return date.ToString("t", FormatInfo);
        }

        /// <summary>
        /// Uses the custom format when it is non-empty. An empty or null format, or one whose
        /// substitution throws, falls back to the default format.
        /// </summary>
        private string FormatCharacterPosition(int character, int line, int characterCount, int lineCount)
        {
            try
            {
                if (this.characterPositionFormat != null && this.characterPositionFormat.Length > 0)
                    return this.GetFormattedCharacterString(this.characterPositionFormat, line, character, characterCount, lineCount);
            }
            catch
            { }

            return this.GetFormattedCharacterString(CharacterPositionFormatDefault, line, character, characterCount, lineCount);            
        }

        private string GetFormattedCharacterString(string format, int line, int character, int characterCount, int lineCount)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(format);

            sb.Replace(CharacterPositionLine,      line.ToString(this.FormatInfo));
            sb.Replace(CharacterPositionCharacter, character.ToString(this.FormatInfo));
            sb.Replace(CharacterPositionLineCount, lineCount.ToString(this.FormatInfo));
            sb.Replace(CharacterPositionCharCount, characterCount.ToString(this.FormatInfo));

            return sb.ToString();
        }

        /// <summary>
        /// Follows the same fallback rule as FormatCharacterPosition: an empty custom format, or
        /// one that throws, gives way to "[X],[Y]".
        /// </summary>
        private string FormatCursorPosition(int x, int y)
        {
            try
            {
                if (this.cursorPositionFormat != null && this.cursorPositionFormat.Length > 0)
                    return this.GetFormattedCursorString(this.cursorPositionFormat, x, y);
            }
            catch
            { }

            return this.GetFormattedCursorString(CursorPositionFormatDefault, x, y);
        }

        private string GetFormattedCursorString(string format, int x, int y)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(format);

            sb.Replace(CursorPositionX, x.ToString(this.FormatInfo));
            sb.Replace(CursorPositionY, y.ToString(this.FormatInfo));

            // [Width] and [Height] are replaced only when a control is linked; otherwise the
            // tokens stay in the text as written.
            if (this.Control != null)
            {
                sb.Replace(UltraStatusPanel.CursorPositionWidth, this.Control.Width.ToString(this.FormatInfo));
                sb.Replace(UltraStatusPanel.CursorPositionHeight, this.Control.Height.ToString(this.FormatInfo));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Measuring callback for panels whose text changes over time. Most styles measure a
        /// widest-case sample instead of the current text, so an auto-sized panel keeps a steady
        /// width. Without a Graphics or a Font the result is Size.Empty; a style not handled below
        /// measures as Size.Empty, which then becomes the minimum width with zero height.
        /// </summary>
        private Size MeasurePanelText( Graphics g, Font f, StringFormat sf, string text )
        {
            if  (  null == g || null == f )
                return Size.Empty;

            Size size = Size.Empty;
            switch ( this.Style )
            {
                case PanelStyle.Marquee:
                    {
                        AppearanceData appearance = new AppearanceData();
                        AppearancePropFlags requestedProps = AppearancePropFlags.Image
                                                           | AppearancePropFlags.ImageHAlign;

                        // Only the image and its horizontal alignment are resolved, because they
                        // decide how much width the marquee text loses to the image.
                        this.ResolveAppearance( ref appearance, ref requestedProps );

                        string testString = this.Text;
                        Direction direction = this.MarqueeInfo.MarqueeDirection;
                        MarqueeStyle marqueeStyle = this.MarqueeInfo.MarqueeStyle;

                        // Vertical scrolling, flashing and typing marquees show the text wrapped
                        // inside the panel, so they are measured against the available width.
                        // Horizontal scrolling measures the text as a single unbounded line.
                        if (direction == Direction.TopToBottom ||
                            direction == Direction.BottomToTop ||
                            marqueeStyle == MarqueeStyle.Flashing ||
                            marqueeStyle == MarqueeStyle.Typing)
                        {
                            // Replaces the format flags on the caller's StringFormat with NoClip
                            // for this measurement.
                            sf.FormatFlags = StringFormatFlags.NoClip;

                            UIElement uiElement = this.UIElement;
                            // The available width is the laid-out element width when there is one,
                            // otherwise Width. Padding is removed on both sides, the cached image
                            // width is removed unless the image is centred, and the left and top
                            // border widths are removed.
                            int rectWidth = uiElement == null ? this.Width : uiElement.Rect.Width;
                            rectWidth -= this.Padding.Width * 2;

                            if (appearance.ImageHAlign != HAlign.Center)
                                rectWidth -= this.autoSizeImage.Width;

                            if (this.BorderStyleResolved != UIElementBorderStyle.None)
                            {
                                UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.BorderStyleResolved, Border3DSide.All, uiElement);
                                rectWidth -= borderWidths.Left + borderWidths.Top;
                            }

                            size = Size.Ceiling(DrawUtility.MeasureString(g, testString, f, rectWidth, sf, this.GdiDrawStringFlags));
                        }
                        else
                        {
                            size = Size.Ceiling(DrawUtility.MeasureString(g, testString, f, PointF.Empty, sf, this.GdiDrawStringFlags));
                        }
                    }

                    break;

                case PanelStyle.CharacterPosition:
                    {
                        // Large placeholder values reserve room for multi-digit numbers. The
                        // arguments run character, line, count, line count, so the sample has a
                        // 4-digit character, 6-digit line, 7-digit count and 6-digit line count.
                        string testString = this.FormatCharacterPosition(9999, 999999, 9999999, 999999);
                        size = Size.Ceiling(DrawUtility.MeasureString(g, testString, f, PointF.Empty, sf, this.GdiDrawStringFlags));
                    }
                    break;

                case PanelStyle.CursorPosition:
                    {
                        string testString = this.FormatCursorPosition(9999, 9999);
                        size = Size.Ceiling(DrawUtility.MeasureString(g, testString, f, PointF.Empty, sf, this.GdiDrawStringFlags));
                    }
                    break;

                case PanelStyle.KeyState:
                    {
                        SizeF onTextSize  = DrawUtility.MeasureString(g, this.KeyStateInfo.OnTextResolved, f, PointF.Empty, sf, this.GdiDrawStringFlags);
                        SizeF offTextSize = DrawUtility.MeasureString(g, this.KeyStateInfo.OffTextResolved, f, PointF.Empty, sf, this.GdiDrawStringFlags);

                        // Takes the larger of the on and off texts in each dimension, so toggling
                        // the key never changes the width.
                        SizeF testSize    = new SizeF(Math.Max(onTextSize.Width, offTextSize.Width), Math.Max(onTextSize.Height, offTextSize.Height));

                        size = Size.Ceiling(testSize);
                    }
                    break;

                case PanelStyle.AutoStatusText:
                    {
                        UltraStatusBar bar = this.UltraStatusBar;
                        // Returns before the minimum-width rule when there is no bar or no text
                        // list, so the result is Size.Empty in those cases.
                        if (bar == null)
                            return Size.Empty;

                        System.Collections.ICollection texts = bar.GetStatusBarTexts();
                        if (texts == null)
                            return Size.Empty;

                        SizeF maxValue = SizeF.Empty;

                        foreach (object o in texts)
                        {
                            // Entries that are not strings are skipped; the result is the widest
                            // and tallest of all texts the bar can show.
                            string testString = o as string;
                            if (testString != null)
                            {
                                SizeF currentSize = DrawUtility.MeasureString(g, testString, f, PointF.Empty, sf, this.GdiDrawStringFlags);

                                if (currentSize.Width > maxValue.Width)
                                    maxValue.Width = currentSize.Width;

                                if (currentSize.Height > maxValue.Height)
                                    maxValue.Height = currentSize.Height;
                            }
                        }

                        size = Size.Ceiling(maxValue);

                    }
                    break;

                case PanelStyle.Time:
                case PanelStyle.Date:
                    {
                        System.Drawing.SizeF maxValue = System.Drawing.SizeF.Empty;
                        // Samples 240 dates in the current year: months 3 to 12, days 22 to 29,
                        // and hours 0, 12 and 23 at 59:59. This covers every month name, two-digit
                        // days and both halves of the day. Starting at March keeps day 29 valid in
                        // every year.
                        int year = System.DateTime.Today.Year;

                        for (int monthOffset = 3; monthOffset <= 12; monthOffset++)
                        {
                            for (int dayOffset = 1; dayOffset < 9; dayOffset++)
                            {
                                int[] hours = new int[3] { 0, 12, 23 };
                                for (int i = 0; i < 3; i++)
                                {
                                    int testHour = hours[i];

                                    System.DateTime testTime = new System.DateTime(year, monthOffset, 21 + dayOffset, testHour, 59, 59);
                                    string testString = this.FormatDateTime(testTime);

                                    SizeF currentSize = DrawUtility.MeasureString(g, testString, f, PointF.Empty, sf, this.GdiDrawStringFlags);

                                    if (currentSize.Width > maxValue.Width)
                                        maxValue.Width = currentSize.Width;

                                    if (currentSize.Height > maxValue.Height)
                                        maxValue.Height = currentSize.Height;
                                }
                            }
                        }

                        size = Size.Ceiling(maxValue);
                        break;
                    }
            }

            // The minimum applies only to the width; the measured height is kept.
            if (size.Width < this.minWidth)
                return new Size(this.minWidth, size.Height);

            return size;
        }

        /// <summary>
        /// Returns the form that hosts the bar, or null when there is no bar or the lookup throws.
        /// </summary>
        private Form GetForm()
        {
            UltraStatusBar bar = this.UltraStatusBar;
            if (bar == null)
                return null;

            Form owningForm = null;
            try
            {
                owningForm = bar.FindForm();
            }
            catch
            {
            }

            return owningForm;
        }
		#endregion //Private

		#region Public

        /// <summary>
        /// Resolves the appearance <see cref="Infragistics.Win.AppearanceData"/> based on the requested appearance props <see cref="Infragistics.Win.AppearancePropFlags"/>.
        /// </summary>
        /// <returns>This method returns the resolved appearance by reference arguments. The return values of <see cref="Infragistics.Win.AppearancePropFlags"/> detected. Before computing, values for both parameters should be intiialized. The <see cref="Infragistics.Win.AppearancePropFlags"/> should be set with the flags of the properties that are in request for resolution. <see cref="Infragistics.Win.AppearanceData"/> should be initialized using one of the overloads of the AppearanceData constructor.<para> A default value of AppearancePropFlags.ForeColor if AppearancePropFlags is set to (AppearancePropFlags)0 (that is no properties have been requested) else (AppearancePropFlags)0 - that is no flags detected.</para>
        /// <p class="body">The <b>ResolveAppearance</b> method is used to resolve the <b>Appearance</b> of an item. For example, if the <b>BackColor</b> property is accessed on the <b>UltraStatusPanel</b> instance, then this method usually is called. . </p>
        /// <seealso cref="Infragistics.Win.AppearanceData"/>
        /// <seealso cref="Infragistics.Win.AppearancePropFlags"/>
        /// <seealso cref="Infragistics.Win.UIElement.ResolveAppearance(ref AppearanceData, ref AppearancePropFlags)"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolTip.UltraToolTipManager.ResolveAppearance(ref AppearanceData, ref AppearancePropFlags, UIRole)"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolTip.UltraToolTipManager.ResolveAppearance(ref AppearanceData, ref AppearancePropFlags, UIRole, UIAspect[])"/>
        /// <seealso cref="Infragistics.Win.UIElement.ResolveUIElementAppearance"/>
        /// </returns>
        public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Without a bar only the panel's own appearance, if it has one, is merged into the
			// request. With a bar, the whole resolution is handed to the bar.
			UltraStatusBar ownerControl = this.UltraStatusBar;

			if  ( null == ownerControl )
			{
				if ( this.HasAppearance )
					this.Appearance.MergeData( ref appearance, ref requestedProps );

				return;
			}

			ownerControl.ResolvePanelAppearance( this, ref appearance, ref requestedProps );
		}

        /// <summary>
        /// Creates a string representation of this instance.
        /// </summary>
        /// <returns>String representation of this instance.</returns>
        public override string ToString()
        {
            // Builds a short description from localized format strings: the style, the key when it
            // is non-empty, then one detail that depends on the style. Reading KeyStateInfo,
            // MarqueeInfo or ProgressBarInfo here creates those objects if they did not exist yet.
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat(SR.GetString("LD_PanelType"), this.Style);

            if (this.Key != null && this.Key.Length > 0)
                sb.AppendFormat(SR.GetString("LD_PanelKey"), this.Key);

            switch (this.Style)
            {
                case PanelStyle.ControlContainer:
                    {
                        if (this.Control != null)
                        {
                            // At design time the site name is the name shown in the designer, so
                            // it is preferred over the control's Name.
                            if (this.Control.Site != null)
                                sb.AppendFormat(SR.GetString("LD_PanelControlContainer"), this.Control.Site.Name);
                            else
                                sb.AppendFormat(SR.GetString("LD_PanelControlContainer"), this.Control.Name);
                        }

                        break;
                    }
                case PanelStyle.KeyState:
                    {
                        sb.AppendFormat(SR.GetString("LD_PanelKeyState"), this.KeyStateInfo.Key);
                        break;
                    }
                case PanelStyle.Marquee:
                    {
                        sb.AppendFormat(SR.GetString("LD_PanelMarquee"), this.MarqueeInfo.MarqueeStyle);
                        break;
                    }
                case PanelStyle.Progress:
                    {
                        sb.AppendFormat(SR.GetString("LD_PanelProgress"), this.ProgressBarInfo.Style);
                        break;
                    }
                case PanelStyle.StateButton:
                    {
                        if (this.Checked)
                            sb.Append(SR.GetString("LD_PanelChecked"));

                        break;
                    }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Shows the caret position dialog if the panel's style is CharacterPosition and the panel's control is a RichTextBox.
        /// </summary>
        /// <returns>Returns true if the <see cref="System.Windows.Forms.Form"/> is shown as a dialog.</returns>
        public bool ShowCaretPositionDialog()
        {
            // Returns false without showing anything unless the style is CharacterPosition, the
            // control is a RichTextBox and a bar exists. Handlers of the Before event can cancel
            // the dialog.
            RichTextBox box = this.Control as RichTextBox;

            if ( this.Style != PanelStyle.CharacterPosition || box == null)
                return false;

            UltraStatusBar bar = this.UltraStatusBar;
            if (bar == null)
                return false;

            CancelablePanelEventArgs cancelArguments = new CancelablePanelEventArgs(this);
            bar.FireEvent(StatusBarEventIds.BeforeDisplayCharacterPositionDialog, cancelArguments);
            if (cancelArguments.Cancel)
                return false;

            Infragistics.Win.UltraWinStatusBar.CaretPositionDialog dialog = new Infragistics.Win.UltraWinStatusBar.CaretPositionDialog();

            // The dialog is initialized from the text box, then shown modally, owned by the
            // hosting form when one is found.
            dialog.InitializeDialog( box );

            Form dialogOwner = null;
            try 
            {
                dialogOwner = this.GetForm();
            }
            catch
            {
            }

            // Any exception while showing the dialog is swallowed. The After event still fires and
            // true is returned whenever the dialog was not cancelled.
            try 
            {
                if (dialogOwner == null)
                    dialog.ShowDialog();
                else
                    dialog.ShowDialog(dialogOwner);
            } 
            catch
            {
            }

            bar.FireEvent(StatusBarEventIds.AfterDisplayCharacterPositionDialog, new PanelEventArgs(this));

            return true;
        }

        #region CreateAccessibilityInstance

        /// <summary>
        /// Returns the AccessibleObject from the object model.
        /// </summary>
        protected virtual AccessibleObject CreateAccessibilityInstance()
        {
            // A panel inside a bar gets its accessible object from the bar; a standalone panel
            // gets the default wrapper.
            if (this.UltraStatusBar != null)
                return this.UltraStatusBar.CreateAccessibilityInstance(this);
            else
                return new UltraStatusPanelAccessibleObject(this).AccessibleObject;
        }
        #endregion //CreateAccessibilityInstance
        #endregion //Public
		#endregion //Methods
		
		#region Properties

		#region Public

        #region Non-Browsable

        #region UltraStatusBar
        /// <summary>
        /// Returns the <see cref="UltraStatusBar"/> instance that contains the object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraStatusBar UltraStatusBar 
		{ 
			get
			{
                return this.owningControl;
			}
		}
        #endregion //UltraStatusBar

        #region UIElement
        /// <summary>
        /// Gets the panel UIElement.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanelUIElement UIElement
        {
            get
            {
                if (this.owningControl == null)
                    return null;

                // Searches the bar's element tree for the PanelUIElement whose context is this
                // panel. The result is null when there is no bar, and also when no element has
                // been created for the panel, such as before layout.
                return this.owningControl.UIElement.GetDescendant( typeof(PanelUIElement), this ) as PanelUIElement;
            }
        }
        #endregion //UIElement

        #region Appearance
		/// <summary>
		/// Returns the Appearance object.  By default UltraStatusPanel use the appearances collectionfrom its UltraStatusBar.  However, if you set the Appearance, the UltraStatusPanel will use its local apperance instead of that of its  UltraStatusBar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraStatusPanel_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance 
		{ 
			get
			{
				// Reading the property creates the holder, but HasAppearance stays false until the
				// holder actually holds an appearance.
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

                // The holder is re-bound to the bar's appearance collection on every read, so
                // named appearances resolve against the current bar.
                if (this.owningControl != null)
                    this.appearanceHolder.Collection = this.owningControl.Appearances;
				
                return this.appearanceHolder.Appearance;
			}
			set
			{
				// The update is skipped only when the holder already holds exactly this value.
				if( this.appearanceHolder == null || 
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}
					
                    if (this.owningControl != null)
                        this.appearanceHolder.Collection = this.owningControl.Appearances;

					this.appearanceHolder.Appearance = value;

                    // Only Automatic panels re-measure; for other modes the caches are cleared
                    // later, the next time something dirties them.
                    if (this.sizingMode == PanelSizingMode.Automatic)
                    {
                        this.DirtyText();
                        this.DirtyImage();
                    }

					NotifyPropChange( StatusBarPropertyIds.Appearance );
				}
			}
		}
        #endregion //Appearance

        #region HasAppearance
        /// <summary>
        /// Returns true if this UltraStatusPanel has an appearance object.
        /// Note : If an appearance object had been created then setting it to 
        ///        null will not get rid of the appearance and make <b>HasAppearance</b> 
        ///        return false. Instead the appearance object will be set with the 
        ///        default values. Use ResetAppearance method to remove the appearance 
        ///        object completly.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance { get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; } }
        #endregion //HasAppearance

        #region ResetAppearance
		/// <summary>
        /// Indicates whether the <b>Appearance</b> property should be persisted.
		/// </summary>
		/// <returns>Returns true if the <b>Appearance</b> property should be persisted. Otherwise false.</returns>
		protected bool ShouldSerializeAppearance()
		{
			// Persisted only when an appearance exists and the holder reports non-default data.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <b>Appearance</b> property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// A panel that never had an appearance raises no change notification.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange(StatusBarPropertyIds.Appearance);
			}
		}
		#endregion //ResetAppearance

        #region Width
        /// <summary>
        /// Gets or sets the width of the panel.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(WidthDefault)]
        [LocalizedDescription("LD_UltraStatusPanel_P_Width")]
        public int Width
        {
            get { return this.width; }
            set
            {
                // Zero is a valid width. The equality check runs first, so assigning the current
                // value never throws.
                if (this.width == value)
                    return;

                if (value < 0)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_13"));

                this.VerifyCanBeModified();

                this.width = value;

                // Accessibility clients are told the panel's location changed, using its index in
                // the bar.
                if (this.UltraStatusBar != null)
                    this.UltraStatusBar.AccessibilityNotifyClientsInternal(AccessibleEvents.LocationChange, this.Index);

                this.NotifyPropChange(StatusBarPropertyIds.Width);
            }
        }
        #endregion //Width

        #region ResolvedValues

        #region WidthResolved
        /// <summary>
        /// Accesses the panel width. If panel width isn't assigned, Resolved property return default width.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public int WidthResolved
        {
            // Prefers the width the panel was actually laid out at, forcing the layout to be
            // current first. It falls back to the stored width when the panel is detached or has
            // no element.
            get
            {
                if (this.owningControl == null)
                    return this.width;

                UIElement uiElement = this.UIElement;

                if (uiElement == null)
                    return this.width;

                uiElement.VerifyChildElements();

                return uiElement.Rect.Width;
            }
        }
        #endregion //WidthResolved

        #region SuggestedWidth
        /// <summary>
        /// Indicates the suggested width for the panel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int AutoSizeWidth
        {
            // Returns the stored width when there is no bar or the style cannot auto-size.
            // Otherwise it measures the image and text, adds button chrome or borders, adds the
            // padding on both sides and enforces MinWidth. Example: content 60 wide with a padding
            // width of 3 gives 66; with MinWidth 80 the result is 80.
            get
            {
                UltraStatusBar ownerControl = this.UltraStatusBar;

                if (ownerControl == null || !this.CanAutoSize)
                    return this.width;

                // Fills the cached image and text sizes before they are combined below.
                this.UpdateAutoSizeInfo();

                AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps	= AppearancePropFlags.Image
													| AppearancePropFlags.ImageHAlign;

				this.ResolveAppearance( ref appearance, ref requestedProps );

                ContentAlignment alignment = AppearanceData.ContentAlignmentFromHVAlign(appearance.ImageHAlign, appearance.ImageVAlign);

                int totalWidth = 0;

                // Button, StateButton and MDIList panels are measured as buttons. The two toggle
                // styles use the toggle button type, and Button uses a push button.
                if (this.IsButtonStyle)
                {
                    UIElementButtonType buttonType = this.IsStateButtonStyle ? UIElementButtonType.Toggle :
                                                                                UIElementButtonType.PushButton;
                    Size imageAndTextSize = ImageAndTextUIElement.CalculateButtonImageAndTextSize(this.autoSizeImage, this.autoSizeText,
                                                                                                    Size.Empty,
                                                                                                    Size.Empty,
                                                                                                    Size.Empty,
                                                                                                    false /* don't outline */,
                                                                                                    ownerControl.ButtonStyleResolved,
                                                                                                    buttonType,
                                                                                                    Border3DSide.All,
                                                                                                    alignment );

                    totalWidth = imageAndTextSize.Width;

                    Size panelPadding = this.Padding;

                    // BorderStyleResolved gives button styles no border when padding is empty, so
                    // the border widths are added only when padding is present.
                    if ( !panelPadding.IsEmpty )
                    {
                        UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.BorderStyleResolved, Border3DSide.All);
                        
                        totalWidth += borderWidths.Left + borderWidths.Right;
                    }
                }
                else
                {
                    Size imageAndTextSize = ImageAndTextUIElement.CalculateImageAndTextSize(this.autoSizeImage, this.autoSizeText,
                                                                                            Size.Empty,
                                                                                            Size.Empty,
                                                                                            Size.Empty,
                                                                                            false /* don't outline */,
                                                                                            this.BorderStyleResolved,
                                                                                            Border3DSide.All,
                                                                                            alignment);

                    totalWidth = imageAndTextSize.Width;
                }

                if (this.Padding.Width > 0)
                    totalWidth += Padding.Width * 2;

                if (totalWidth < this.MinWidth)
                    return this.MinWidth;

                return totalWidth;
            }
        }

        /// <summary>
        /// Measures only what the caches lack. It needs an owning bar, which supplies the image
        /// list and scaling. All rendering properties are resolved so the font used for measuring
        /// matches the font used for drawing.
        /// </summary>
        private void UpdateAutoSizeInfo() 
        {
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;

			this.ResolveAppearance( ref appearance, ref requestedProps );

			// Progress panels never reserve room for an image.
			if ( PanelStyle.Progress == this.Style )
				this.autoSizeImage = Size.Empty;
            else if ( Size.Empty == this.autoSizeImage )
                this.autoSizeImage = ImageAndTextUIElement.CalculateImageSize( appearance.GetImage( this.UltraStatusBar.ImageList ),this.UltraStatusBar.ScaleImages, this.UltraStatusBar.ScaledImageSize, false );
            
            if ( Size.Empty == this.autoSizeText )
            {
                ImageAndTextUIElement.MeasureStringDelegate converter			= null;

                // These styles measure through MeasurePanelText, which uses widest-case samples.
                // Every other style measures its current DisplayText directly.
                switch ( this.Style )
                {
                    case PanelStyle.AutoStatusText:
                    case PanelStyle.Date:
                    case PanelStyle.KeyState:
                    case PanelStyle.Marquee:
                    case PanelStyle.Time:
                        converter = new ImageAndTextUIElement.MeasureStringDelegate(MeasurePanelText);
                        break;
                }

                 // A text or image that measures exactly Size.Empty is measured again on each
                 // call, since that value means "not measured".
                 this.autoSizeText = ImageAndTextUIElement.CalculateTextSize( this.DisplayText, this.HotKeyPrefix, false, this.UltraStatusBar, ref appearance, converter );
				
            }
        }

        #region HotKeyPrefix
        /// <summary>
        /// Only Button and StateButton panels on a bar with UseMnemonic treat an ampersand as a
        /// mnemonic; every other style draws it literally.
        /// </summary>
        private HotkeyPrefix HotKeyPrefix
        {
            get
            {
                switch (this.Style)
                {
                    case PanelStyle.Button:
                    case PanelStyle.StateButton:
                        {
                            UltraStatusBar bar = this.UltraStatusBar;
                            if (bar != null)
                            {
                                if (bar.UseMnemonic)
                                    return HotkeyPrefix.Show;
                            }
                            break;
                        }
                }

                return HotkeyPrefix.None;
            }
        }
        #endregion //HotKeyPrefix

        /// <summary>
        /// The same image-and-text size as the non-button branch of AutoSizeWidth, but without
        /// borders, padding or the minimum width, and it returns the height as well.
        /// </summary>
        internal Size ImageAndTextSize
        {
            get 
            {
                this.UpdateAutoSizeInfo();

                AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps	= AppearancePropFlags.Image
													| AppearancePropFlags.ImageHAlign;

				this.ResolveAppearance( ref appearance, ref requestedProps );

                ContentAlignment alignment = AppearanceData.ContentAlignmentFromHVAlign(appearance.ImageHAlign, appearance.ImageVAlign);

                return ImageAndTextUIElement.CalculateImageAndTextSize(this.autoSizeImage, this.autoSizeText, 
                                                                                        Size.Empty,
                                                                                        Size.Empty,
                                                                                        Size.Empty,
                                                                                        false /* don't outline */,
                                                                                        UIElementBorderStyle.None,
                                                                                        Border3DSide.All,
                                                                                        alignment);
            }
        }
        #endregion //SuggestedWidth

        #endregion //ResolvedValues

        #region MinWidth
        /// <summary>
        /// Gets or sets the minimum width of the panel.
        /// </summary>
        [DefaultValue(MinWidthDefault)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraStatusPanel_P_MinWidth")]
        public int MinWidth
        {
            get { return this.minWidth; }
            set
            {
                if (this.minWidth == value)
                    return;

                this.VerifyCanBeModified();

                // No range check is made, so any value, including a negative one, is accepted.
                this.minWidth = value;

                this.NotifyPropChange(StatusBarPropertyIds.MinWidth);
            }
        }
        #endregion //MinWidth

        #region ToolTipText
        /// <summary>
        /// Gets or sets the tooltip text of the panel.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraStatusPanel_P_ToolTipText")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ToolTipText
        {
            get { return this.toolTipText; }
            set
            {
                if (value == this.toolTipText)
                    return;

                // ToolTipText is stored as given; a null value is kept as null.
                this.VerifyCanBeModified();

                this.toolTipText = value;

                this.NotifyPropChange(StatusBarPropertyIds.ToolTipText);
            }
        }
        #endregion //ToolTipText

        #region Style
        /// <summary>
        /// Gets or sets the style of the panel.
        /// </summary>
        [LocalizedDescription("LD_UltraStatusPanel_P_Style")]
        [DefaultValue(PanelStyle.Text)]
        [LocalizedCategory("LC_Appearance")]
        public PanelStyle Style
        {
            get { return this.style; }
            set
            {
                if (this.style == value)
                    return;

                // Undefined enum values are rejected before anything is changed.
                if (!Enum.IsDefined(typeof(PanelStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(PanelStyle));

                this.VerifyCanBeModified();

                // Hooks and parenting are removed while the old style is still set, because both
                // methods branch on the style; they are then set up again for the new style.
                this.UnhookControl();
                this.UnparentCustomControl();

                this.style = value;

                this.HookControl();
                this.ParentCustomControl();

                // Pushed text from the old style is discarded, and both cached sizes are cleared
                // because the new style may measure differently.
                this.UpdateDisplayText(null);
                this.DirtyText();
                this.DirtyImage();

                // Switching to Marquee restarts an existing marquee from the beginning.
                if (value == PanelStyle.Marquee && this.marqueeInfo != null)
                    this.marqueeInfo.ResetMarquee();

                this.NotifyPropChange(StatusBarPropertyIds.Style);
            }
        }
        #endregion //Style

        #region BorderStyle
        /// <summary>
        /// Gets or sets the border style of the panel.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(UIElementBorderStyle.Default)]
        [LocalizedDescription("LD_UltraStatusPanel_P_BorderStyle")]
        public UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                if (this.borderStyle == value)
                    return;

                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

                this.VerifyCanBeModified();

                this.borderStyle = value;

                // Clears both the bar-level style caches and this panel's cached border style, so
                // BorderStyleResolved picks up the new value.
                StyleUtils.DirtyCachedPropertyVals(this.UltraStatusBar);
                this.DirtyCachedPropertyValues();

                this.NotifyPropChange(StatusBarPropertyIds.BorderStyle);
            }
        }

        /// <summary>
        /// Returns the border style used to render the panel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // Button and StateButton panels with no padding always draw without a border.
                if (this.style == PanelStyle.Button || this.style == PanelStyle.StateButton)
                {
                    if (this.Padding == Size.Empty)
                        return UIElementBorderStyle.None;
                }

                UIElementBorderStyle resolvedBorderStyle;

                if (this.UltraStatusBar != null)
                {
                    // Resolved once and cached. The default comes from the bar's BorderStylePanel
                    // unless that is Default; in that case Office2007 views use no border and
                    // every other view uses InsetSoft. The explicit value, the role's border style
                    // and that default are passed to StyleUtils.
                    if (this.cachedBorderStyle == null)
                    {
                        UIElementBorderStyle defaultBorderStyle;

                        if (this.UltraStatusBar.BorderStylePanel != UIElementBorderStyle.Default)
                        {
                            defaultBorderStyle = this.UltraStatusBar.BorderStylePanel;
                        }
                        else
                        {
                            switch (this.UltraStatusBar.ViewStyleResolved)
                            {
                                case ViewStyle.Office2007:
                                    defaultBorderStyle = UIElementBorderStyle.None;
                                    break;
                                case ViewStyle.Office2003:
                                case ViewStyle.VisualStudio2005:
                                default:
                                    defaultBorderStyle = UIElementBorderStyle.InsetSoft;
                                    break;
                            }
                        }

                        this.cachedBorderStyle = StyleUtils.CachePropertyValue(this.UltraStatusBar, this.BorderPropId, this.UIRole.BorderStyle, this.borderStyle, UIElementBorderStyle.Default, defaultBorderStyle);
                    }

                    resolvedBorderStyle = (UIElementBorderStyle)this.cachedBorderStyle;
                }
                else
                {
                    // A standalone panel uses its explicit style, or InsetSoft when the style is
                    // Default.
                    resolvedBorderStyle = this.borderStyle != UIElementBorderStyle.Default ? this.borderStyle : UIElementBorderStyle.InsetSoft;
                }

                // The final value is adjusted for the panel's element, which may be null.
                return DrawUtility.AdjustBorderStyle(resolvedBorderStyle, this.UIElement);
            }
        }
        #endregion //BorderStyle

        #region Index
        /// <summary>
        /// Gets or sets the position of the panel in its collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraStatusPanel_P_Index")]
        [RefreshProperties(RefreshProperties.All)]
        [LocalizedCategory("LC_Appearance")]
        public int Index
        {
            get
            {
                // Returns -1 when the panel belongs to no collection.
                if (this.owningCollection == null)
                    return -1;

                return this.owningCollection.IndexOf(this);
            }
            set
            {
                // Negative values and panels without a collection are rejected before anything
                // changes.
                if (value < 0)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_14"));

                if (this.owningCollection == null)
                    throw new NotSupportedException(SR.GetString("LE_V2_Exception_15"));

                if (this.owningCollection.IndexOf(this) == value)
                    return;

                this.VerifyCanBeModified();

                ((System.Collections.IList)this.owningCollection)[value] = this;

                if (this.UltraStatusBar != null)
                    this.UltraStatusBar.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);

                this.NotifyPropChange(StatusBarPropertyIds.Index);
            }
        }
        #endregion //Index

        #region Control
        /// <summary>
        /// Gets or sets the control associated with the panel.
        /// </summary>
        [LocalizedDescription("LD_UltraStatusPanel_P_Control")]
        [TypeConverter(typeof(Infragistics.Win.UltraWinStatusBar.Design.PanelControlConverter))]
        [DefaultValue(null)]
        [LocalizedCategory("LC_Behavior")]
        [MergableProperty(false)]
        public System.Windows.Forms.Control Control
        {
            get { return this.control; }
            set
            {
                // The old control is unhooked and detached before the field changes. The new one
                // is parented and then hooked, and hooking a RichTextBox computes the position
                // text at once.
                if (this.control == value)
                    return;

                this.UnhookControl();
                this.UnparentCustomControl();

                this.VerifyCanBeModified();

                this.control = value;

                this.ParentCustomControl();
                this.HookControl();

                this.NotifyPropChange(StatusBarPropertyIds.Control);
            }
        }
        #endregion //Control

        #region Text
        /// <summary>
        /// Gets or sets the text of the panel.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TextDefault)]
        [Localizable(true)]
        [LocalizedDescription("LD_UltraStatusPanel_P_Text")]
        public string Text
        {
            get { return this.text; }
            set
            {
                // Null and an empty string count as the same value, so assigning null to an empty
                // Text does nothing.
                if (this.text == value || value == null && this.text == string.Empty)
                    return;

                this.VerifyCanBeModified();

                if (value == null)
                    this.text = string.Empty;
                else
                    this.text = value;

                this.DirtyText();

                // Accessibility clients are told the name changed, because the accessible Name
                // falls back to the display text.
                if (this.UltraStatusBar != null)
                    this.UltraStatusBar.AccessibilityNotifyClientsInternal(AccessibleEvents.NameChange, this.Index);

                this.NotifyPropChange(StatusBarPropertyIds.Text);
            }
        }
        #endregion //Text

        #region DisplayText
        /// <summary>
        /// Returns the text that is displayed in the panel.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayText
        {
            get
            {
                // Chooses the displayed text by style. Date and Time are formatted from the
                // current clock on every read. Progress text comes from the progress bar
                // formatter, which creates ProgressBarInfo if needed. Container panels show no
                // text.
                switch (this.style)
                {
                    case PanelStyle.Date:
                    case PanelStyle.Time:
                        return this.FormatDateTime(DateTime.Now);

                    case PanelStyle.ControlContainer:
                        return string.Empty;

                    case PanelStyle.Progress:
                        return UltraProgressBar.FormatText(this.ProgressBarInfo, null);

                    case PanelStyle.KeyState:
                        {
                            // A toggled key shows the on text. An untoggled key shows the off text
                            // only in ChangeText mode; every other display style keeps the on
                            // text.
                            if (this.KeyStateInfo.Toggled)
                                return this.KeyStateInfo.OnTextResolved;

                            if (this.KeyStateInfo.DisplayStyle == KeyStateDisplayStyle.ChangeText)
                                return this.KeyStateInfo.OffTextResolved;

                            return this.KeyStateInfo.OnTextResolved;
                        }

                    case PanelStyle.AutoStatusText:
                    case PanelStyle.CharacterPosition:
                    case PanelStyle.CursorPosition:
                        {
                            // Text pushed by the control handlers wins; without it the panel's own
                            // Text is shown.
                            if (this.displayText != null && this.displayText.Length > 0)
                                return this.displayText;

                            return this.text;
                        }

                    case PanelStyle.Marquee:
                        return this.MarqueeInfo.CurrentText;

                    default:
                        return this.text;
                }
            }
        }
        #endregion //DisplayText

        #region Enabled
        /// <summary>
        /// Gets or sets whether the panel is enabled.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_UltraStatusPanel_P_Enabled")]
        [LocalizedCategory("LC_Appearance")]
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                if (this.enabled == value)
                    return;

                this.VerifyCanBeModified();

                this.enabled = value;

                this.NotifyPropChange(StatusBarPropertyIds.Enabled);
            }
        }
        #endregion //Enabled

        #region Visible
        /// <summary>
        /// Gets or sets whether the panel is visible.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraStatusPanel_P_Visible")]
        [DefaultValue(true)]
        public bool Visible
        {
            get { return this.visible; }
            set
            {
                if (this.visible == value)
                    return;

                this.VerifyCanBeModified();

                this.visible = value;

                // Accessibility clients get Show or Hide to match the new visibility.
                if (this.UltraStatusBar != null)
                {
                    if (this.visible)
                        this.UltraStatusBar.AccessibilityNotifyClientsInternal(AccessibleEvents.Show, this.Index);
                    else
                        this.UltraStatusBar.AccessibilityNotifyClientsInternal(AccessibleEvents.Hide, this.Index);
                }

                this.NotifyPropChange(StatusBarPropertyIds.Visible);
            }
        }
        #endregion //Visible

        #region SizingMode
        /// <summary>
        /// Gets or sets how the panel is sized.
        /// </summary>
        [LocalizedDescription("LD_UltraStatusPanel_P_SizingMode")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(SizingModeDefault)]
        public PanelSizingMode SizingMode
        {
            get { return this.sizingMode; }
            set
            {
                if (this.sizingMode == value)
                    return;

                if (!Enum.IsDefined(typeof(PanelSizingMode), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(PanelSizingMode));

                this.VerifyCanBeModified();

                // Marquee text is dirtied while the old mode is still set, so a panel leaving
                // Automatic mode still re-lays out.
                if (this.Style == PanelStyle.Marquee)
                    this.DirtyText();

                this.sizingMode = value;

                this.NotifyPropChange(StatusBarPropertyIds.SizingMode);
            }
        }
        #endregion //SizingMode

        #region CharacterPositionFormat

        /// <summary>
        /// Gets or sets the format to use to display the line, character, line count and character count of a RichTextBox.
        /// </summary>
        /// <remarks>
        /// <p class='body'>The default value can be up to a 5 characters long.</p>
        /// <p class='body'>The following string substitutions can be used to dynamically change the value of this property:</p>
        /// <ul class='body'>
        ///     <li class='value'>[Line] -- An integer representing the current line.</li>
        ///     <li class='value'>[Char] -- An integer representing the current character.</li>
        ///     <li class='value'>[LineCount] -- An integer representing the total number of lines.</li>
        ///     <li class='value'>[CharCount] -- An integer representing the total number of characters.</li>
        /// </ul>
        /// <p class='body'>The <b>Line</b> numbers begin with 1.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraStatusPanel_P_CharacterPositionFormat")]
        [LocalizedCategory("LC_Appearance")]
        [Localizable(true)]
        public string CharacterPositionFormat 
        {
            get 
            { 
                // A null format reads as empty. FormatCharacterPosition then uses the default
                // format, while ShouldSerializeCharacterPositionFormat still reports it as
                // changed.
                return this.characterPositionFormat == null ? string.Empty : this.characterPositionFormat; 
            }

            set 
            { 
                if ( this.characterPositionFormat != value )
                {
			        this.VerifyCanBeModified();
                    this.characterPositionFormat = value;

                    // Recomputes the position text at once for CharacterPosition panels;
                    // UpdateSelectionDisplayText returns immediately when the control is not a
                    // RichTextBox.
                    if (this.style == PanelStyle.CharacterPosition)
                    {
                        this.DirtyText();
                        this.UpdateSelectionDisplayText(this.Control as RichTextBox);
                    }
                    this.NotifyPropChange( StatusBarPropertyIds.CharacterPositionFormat );
                }
            }
        }

        /// <summary>
        /// Used by the designer to determine if 
        /// the CharacterPositionFormat should be reset.
        /// </summary>
        protected bool ShouldSerializeCharacterPositionFormat()
        {
            // The default comes from resources at run time, so serialization compares against it
            // here instead of through a DefaultValue attribute.
            return this.characterPositionFormat != UltraStatusPanel.CharacterPositionFormatDefault;
        }

        /// <summary>
        /// Resets CharacterPositionFormat to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCharacterPositionFormat()
        {
            this.CharacterPositionFormat =  UltraStatusPanel.CharacterPositionFormatDefault;
        }


        #endregion //CharacterPositionFormat

        #region CursorPositionFormat

        /// <summary>
        /// Gets or sets the format to use to display the cursor position.
        /// </summary>
        /// <remarks>
        /// <p class='body'>The default value can be up to a 5 characters long.</p>
        /// <p class='body'>The following string substitutions can be used to dynamically change the value of this property:</p>
        /// <ul class='body'>
        ///     <li class='value'>[X] -- The x coordinate of the cursor's current position.</li>
        ///     <li class='value'>[Y] -- The y coordinate of the cursor's current position.</li>
        /// </ul>
        /// </remarks>
        [LocalizedDescription("LD_UltraStatusPanel_P_CursorPositionFormat")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(CursorPositionFormatDefault)]
        [Localizable(true)]
        public string CursorPositionFormat 
        {
            get 
            { 
                return this.cursorPositionFormat == null ? string.Empty : this.cursorPositionFormat; 
            }

            set 
            { 
                if ( this.cursorPositionFormat != value )
                {
			        this.VerifyCanBeModified();
                    this.cursorPositionFormat = value;

                    // Only the cached size is cleared; the new format appears on the next mouse
                    // move over the control.
                    if (this.style == PanelStyle.CursorPosition)
                        this.DirtyText();

                    this.NotifyPropChange( StatusBarPropertyIds.CursorPositionFormat );
                }
            }
        }
        #endregion //CursorPositionFormat

        #region DateTimeFormat

        /// <summary>
        /// Gets or sets the underlying DateTimeFormat object used to interpret the time and date value.
        /// </summary>
        /// <remarks>
        /// <p class='body'>By default the date and time values are displayed using short date and time format supplied by the looked up <see cref="P:UltraStatusPanel.FormatInfo"/>. If <b>DateTimeFormat</b> is specified, the date and time values are displayed using that format string supplied by the underlying DateTimeFormat object.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraStatusPanel_P_DateTimeFormat")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string DateTimeFormat 
        {
            get 
            { 
                return this.dateTimeFormat == null ? string.Empty : this.dateTimeFormat; 
            }

            set 
            { 
                if ( this.dateTimeFormat != value )
                {
			        this.VerifyCanBeModified();
                    this.dateTimeFormat = value;

                    // Date and Time panels re-measure, because the widest sample text depends on
                    // the format.
                    if (this.Style == PanelStyle.Date || this.Style == PanelStyle.Time)
                        this.DirtyText();
                    
                    this.NotifyPropChange( StatusBarPropertyIds.DateTimeFormat );
                }
            }
        }
        #endregion //DateTimeFormat

        #region ProgressBarInfo
        /// <summary>
        /// Gets the panels's ProgressBarInfo object.
        /// </summary>
        [LocalizedDescription("LD_UltraStatusPanel_P_ProgressBarInfo")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ProgressBarInfo ProgressBarInfo
        {
            get
            {
                // Created on first read. It copies the panel's current FormatInfo and, when a bar
                // exists, binds to its appearances and component role.
                if (this.progressBarInfo == null)
                {
                    this.progressBarInfo = new ProgressBarInfo();
                    this.progressBarInfo.SubObjectPropChanged += SubObjectPropChangeHandler;
                    this.progressBarInfo.FormatInfo = this.FormatInfo;

                    if (owningControl != null)
                    {
                        progressBarInfo.InitAppearances(owningControl.Appearances);
                        progressBarInfo.ComponentRole = owningControl.ComponentRole;
                    }
                }

                return this.progressBarInfo;
            }
        }

        /// <summary>
        /// Used by the designer to determine if the ProgressBarInfo should be persisted.
        /// </summary>
        protected bool ShouldSerializeProgressBarInfo()
        {
            return this.progressBarInfo != null && progressBarInfo.ShouldSerialize();
        }

        /// <summary>
        /// Resets ProgressBarInfo back to the default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetProgressBarInfo()
        {
            // Reset keeps the existing object and only restores its defaults; nothing is created
            // when none exists.
            if (this.progressBarInfo != null)
                this.progressBarInfo.Reset();
        }
        #endregion //ProgressBarInfo

        #region KeyStateInfo

        /// <summary>
        /// Gets the object that provides information about the appearance of a panel of the <see cref="PanelStyle.KeyState"/> style.
        /// </summary>
        [LocalizedDescription("LD_UltraStatusPanel_P_KeyStateInfo")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KeyStateInfo KeyStateInfo
        {
            get
            {
                // Created on first read with the keyboard's current toggle state for its key.
                if (this.keyStateInfo == null)
                {
                    this.keyStateInfo = new KeyStateInfo();
                    this.keyStateInfo.SubObjectPropChanged += SubObjectPropChangeHandler;

                    keyStateInfo.Toggled = KeyStateManager.GetKeyState(keyStateInfo.Key);
                }

                return this.keyStateInfo;
            }
        }

        /// <summary>
        /// Used by designer to determine if the KeyStateInfo should be serialized.
        /// </summary>
        protected bool ShouldSerializeKeyStateInfo()
        {
            return this.keyStateInfo != null && keyStateInfo.ShouldSerialize();
        }

        /// <summary>
        /// Resets KeyStateInfo back to the default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetKeyStateInfo()
        {
            if (this.keyStateInfo != null)
                this.keyStateInfo.Reset();
        }
        #endregion //KeyStateInfo

        #region Padding

        /// <summary>
        /// Gets or sets the padding associated with the content placed in the panel.
        /// </summary>
        [LocalizedDescription("LD_UltraStatusPanel_P_Padding")]
        [LocalizedCategory("LC_Appearance")]
        public Size Padding
        {
            get { return this.padding; }
            set
            {
                if (this.padding == value)
                    return;

                // Negative widths or heights are rejected. Zero padding equals Size.Empty, which
                // ShouldSerializePadding treats as the default.
                if (value.Width < 0 || value.Height < 0)
                    throw new ArgumentException(SR.GetString("LE_V2_Exception_16"));

                this.VerifyCanBeModified();

                this.padding = value;

                this.NotifyPropChange(StatusBarPropertyIds.Padding);
            }
        }

        /// <summary>
        /// Indicates if the <see cref="Padding"/> property should be persisted.
        /// </summary>
        protected bool ShouldSerializePadding()
        {
            return this.padding != Size.Empty;
        }

        /// <summary>
        /// Resets <see cref="Padding"/> back to the default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPadding()
        {
            this.Padding = Size.Empty;
        }

        #endregion Padding

        #region Checked

        /// <summary>
        /// Indicates whether the panel is in is currently checked.
        /// </summary>
        [LocalizedDescription("LD_UltraStatusPanel_P_Checked")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(StateCheckedDefault)]
        public bool Checked
        {
            get { return this.stateChecked; }
            set
            {
                if (this.stateChecked == value)
                    return;

                this.VerifyCanBeModified();

                this.stateChecked = value;
                
                // ButtonClick fires on every change of Checked, whether it comes from a click or
                // from code, and for any style while a bar exists.
                if (this.UltraStatusBar != null)
                    this.UltraStatusBar.FireEvent(StatusBarEventIds.ButtonClick, new PanelEventArgs(this));

                this.NotifyPropChange(StatusBarPropertyIds.Checked);
            }
        }

        /// <summary>
        /// Returns true if the style matched a style that is button-derived.
        /// </summary>
        private bool IsButtonStyle
        {
            get
            {
                // MDIList counts as a button style for measuring and for the Pressed accessible
                // state.
                switch (this.style)
                {
                    case PanelStyle.Button:
                    case PanelStyle.MDIList:
                    case PanelStyle.StateButton:
                        return true;
                    default:
                        return false;
                }

            }
        }
        /// <summary>
        /// Returns true if style is MDIList or StateButton.
        /// </summary>
        private bool IsStateButtonStyle
        {
            get
            {
                // Selects the toggle button type in AutoSizeWidth.
                return this.Style == PanelStyle.MDIList || Style == PanelStyle.StateButton;
            }
        }
        #endregion Checked
        #endregion //Non-Browsable

        #region Browsable

        #region Handlers

        /// <summary>
        /// Lazily created delegates; see the handler fields.
        /// </summary>
        private EventHandler SelectionChangedHandler
        {
            get
            {
                if ( this.selectionChangedHandler == null )
                    this.selectionChangedHandler = new EventHandler(OnSelectionChanged);

                return this.selectionChangedHandler;
            }
        }
        private ContentsResizedEventHandler RichTextContentsResizedHandler
        {
            get
            {
                if (this.contentsResizedHandler == null)
                    this.contentsResizedHandler = new ContentsResizedEventHandler(OnRichTextContentsResized);

                return this.contentsResizedHandler;
            }
        }
        private EventHandler RichTextChangedHandler
        {
            get
            {
                if (this.textChangedHandler == null)
                    this.textChangedHandler = new EventHandler(OnRichTextChanged);

                return this.textChangedHandler;
            }
        }
        private MouseEventHandler MouseMoveHandler
        {
            get
            {
                if (this.mouseMoveHandler == null)
                    this.mouseMoveHandler = new MouseEventHandler(OnMouseMove);

                return this.mouseMoveHandler;
            }
        }
        private EventHandler MouseLeaveHandler
        {
            get
            {
                if (this.mouseLeaveHandler == null)
                    this.mouseLeaveHandler = new EventHandler(OnMouseLeave);

                return this.mouseLeaveHandler;
            }
        }

        #endregion //Handlers

        #region CanAutoSize
        /// <summary>
        /// Progress panels auto-size only when their label is shown or when no progress info has
        /// been created. Container and MDIList panels keep their stored width, and all other styles
        /// can auto-size.
        /// </summary>
        private bool CanAutoSize
        {
            get
            {
                switch (Style)
                {
                    case PanelStyle.Progress:
                        {
                            return this.progressBarInfo == null || this.progressBarInfo.ShowLabel;
                        }

                    case PanelStyle.ControlContainer:
                    case PanelStyle.MDIList:
                        {
                            return false;
                        }
                }
                return true;
            }
        }
        #endregion //CanAutoSize

        #region MarqueeInfo

        /// <summary>
        /// Gets an object that provides information about the appearance of a panel of the <see cref="PanelStyle.Marquee"/> style.
        /// </summary>
        [LocalizedDescription("LD_UltraStatusPanel_P_MarqueeInfo")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MarqueeInfo MarqueeInfo
        {
            get 
            { 
                if (this.marqueeInfo == null)
                {
                    // The marquee info is given this panel when it is created and reports its
                    // changes back through the shared handler.
                    this.marqueeInfo = new MarqueeInfo(this);
                    this.marqueeInfo.SubObjectPropChanged += SubObjectPropChangeHandler;
                }

                return this.marqueeInfo;
            }
        }

        /// <summary>
        /// Used by designer to determine if the MarqueeInfo should be serialized.
        /// </summary>
        protected bool ShouldSerializeMarqueeInfo()
        {
            return this.marqueeInfo != null && this.marqueeInfo.ShouldSerialize();
        }

        /// <summary>
        /// Resets MarqueeInfo back to the default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarqueeInfo()
        {
            if (this.marqueeInfo != null)
                this.marqueeInfo.Reset();
        }
        #endregion //MarqueeInfo

        #region WrapText

        /// <summary>
        /// Indicates if the text in the panel should be wrapped if the <see cref="PanelSizingMode"/> is set to <see cref="PanelSizingMode.Automatic"/>.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property has no impact on the rendering of the text based on the value of the <see cref="PanelSizingMode"/> property.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraStatusBar_P_WrapText")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean WrapText
        {
            get
            {
                return this.wrapText;
            }

            set
            {
                // Values outside the three defined members are rejected before anything is stored.
                if (this.wrapText != value)
                {
                    // Verify that the value is one of DefaultableBoolean values.
                    if (value != DefaultableBoolean.False &&
                        value != DefaultableBoolean.True &&
                        value != DefaultableBoolean.Default
                    )
                        throw new InvalidEnumArgumentException("value",
                                                           (int)value,
                                                           typeof(DefaultableBoolean));

                    this.VerifyCanBeModified();

                    this.wrapText = value;

                    this.NotifyPropChange(StatusBarPropertyIds.WrapText);
                }
            }
        }
        #endregion //WrapText

        #region FormatInfoResolved

        /// <summary>
        /// When a panel's text is generated from a numeric value or appears influenced by an operating system locale setting, this property allows applications to relate such values to the culturally appropriate format.
        /// </summary>
        /// <value>The caller of this property can use GetFormat in a culture-specific way that enables proper handling run-time formatting based on the the number, currency, and date formatting symbols.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFormatProvider FormatInfo
        {
            get
            {
                return this.formatInfo;
            }

            set
            {
				// The new provider is also pushed into an existing progress info, so progress text
				// formats the same way; a progress info created later copies it on creation.
				if ( this.formatInfo == value )
					return;

				this.VerifyCanBeModified();

                this.formatInfo = value;
                DirtyText();

                if (this.progressBarInfo != null)
                    this.progressBarInfo.FormatInfo = value;

                this.NotifyPropChange(StatusBarPropertyIds.FormatInfo);
            }
        }
        #endregion //FormatInfoResolved

        #region AccessibilityObject

        /// <summary>
        /// Gets the AccessibleObject assigned to the panel.
        /// </summary>
        /// <value>Returns an instance of the AccessibleObject assigned to the panel.</value>
        /// <remarks>
        /// <p class="body">An object derived from AccessibleObject is responsible for exposing information about the <b>UIElement</b> class, which enables accessibility aids like Microsoft Active Accessibility (MSAA) to interact with it. A panel maintains a collection of UI element objects. A control interacts with an accessibility aid by passing the aid the AccessibleObject object assigned to this property.</p>
        /// <p class="body">This exposes additional information about the control's panel for the vision impaired.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public AccessibleObject AccessibilityObject
        {
            get
            {
                // Built once on first read; the instance is kept even if the panel later joins a
                // different bar.
                if (this.accessibleObject == null)
                    this.accessibleObject = CreateAccessibilityInstance();

                return this.accessibleObject;
            }
        }
        #endregion //AccessibilityObject

        #region AccessibleDescription
        /// <summary>
        /// Gets or sets the description that the accessibility object will report to accessibility client applications.
        /// </summary>
        /// <value>Returns the accessibility object's description. </value>
        /// <remarks>
        /// <p class="body">Setting the <b>AccessibleDescription</b> to null or <see cref="String.Empty"/> (String.Empty) causes the property to return a default value.</p>
        /// </remarks>
        [LocalizedDescription("The description of the panel displayed by accessibility clients.")]
        [LocalizedCategory("Accessibility")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string AccessibleDescription
        {
            get
            {
                return this.accessibleDescription;
            }

            set
            {
                if (value != this.accessibleDescription)
                {
					// At design time, changes to inherited panels are rejected before the value is
					// stored.
					this.VerifyCanBeModified();

                    this.accessibleDescription = value;

                    // Accessibility clients are told the description changed.
                    if (this.UltraStatusBar != null)
                        this.UltraStatusBar.AccessibilityNotifyClientsInternal(AccessibleEvents.DescriptionChange, this.Index);
                }
            }
        }

        #endregion //AccessibleDescription

        #region AccessibleName
        /// <summary>
        /// Gets or sets the name that the accessibility object will report to accessibility client applications.
        /// </summary>
        /// <value>Returns the accessibility object's name. </value>
        /// <remarks>
        /// <p class="body">Setting the <b>AccessibleName</b> to null or <see cref="String.Empty"/> (String.Empty) causes the property to return a default value.</p>
        /// </remarks>
        [LocalizedDescription("The name of the panel displayed by accessibility clients.")]
        [LocalizedCategory("Accessibility")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string AccessibleName
        {
            get
            {
                return this.accessibleName;
            }

            set
            {
                if (value != this.accessibleName)
                {
                    // This setter does not call VerifyCanBeModified, unlike the other setters.
                    this.accessibleName = value;

                    if (this.UltraStatusBar != null)
                        this.UltraStatusBar.AccessibilityNotifyClientsInternal(AccessibleEvents.NameChange, this.Index);
                }
            }
        }
        #endregion //AccessibleName

        #region DefaultAction
        /// <summary>
        /// Gets a description of the default action of the control. Returning null means the control cannot be invoked.
        /// </summary>
        protected virtual string DefaultAction
        {
            get
            {
                // Button pushes; StateButton offers check or uncheck depending on the current
                // state; CharacterPosition opens the caret position dialog. Every other style
                // returns null, meaning it cannot be invoked.
                switch (this.Style) 
                {
                    case PanelStyle.Button:
                        {
                            return SR.GetString("AccessibleActionPush");
                        }

                    case PanelStyle.StateButton:
                        {
                            if (!Checked)
                                return SR.GetString("AccessibleActionCheck");
                            else 
                                return SR.GetString("AccessibleActionUncheck");
                        }

                    case PanelStyle.CharacterPosition:
                        {
                            return SR.GetString("AccessibleActionShowCaretPosDialog");
                        }
                }

                return null;
            }
        }
        #endregion //DefaultAction

        #region GdiDrawStringFlags
        private GdiDrawStringFlags GdiDrawStringFlags
        {
            get
            {
                // Taken from the bar, so measuring matches the bar's text rendering; the bar may
                // be null.
                return DrawUtility.GetGdiDrawStringFlags( this.UltraStatusBar );
            }
        }

        #endregion //GdiDrawStringFlags

        #region UIRole
        /// <summary>
        /// Gets the panel role based on the panel style
        /// </summary>
        public UIRole UIRole
        {
            get
            {
                StyleUtils.Role role;

                // Maps each style to its own role, with a generic panel role for any unlisted
                // value, and resolves it against the bar.
                switch (this.style)
                {
                    case PanelStyle.AutoStatusText:
                        role = StyleUtils.Role.PanelAutoStatusText;
                        break;
                    case PanelStyle.Button:
                        role = StyleUtils.Role.PanelButton;
                        break;
                    case PanelStyle.CharacterPosition:
                        role = StyleUtils.Role.PanelCharacterPosition;
                        break;
                    case PanelStyle.CursorPosition:
                        role = StyleUtils.Role.PanelCursorPosition;
                        break;
                    case PanelStyle.ControlContainer:
                        role = StyleUtils.Role.PanelControlContainer;
                        break;
                    case PanelStyle.Date:
                        role = StyleUtils.Role.PanelDate;
                        break;
                    case PanelStyle.KeyState:
                        role = StyleUtils.Role.PanelKeyState;
                        break;
                    case PanelStyle.Marquee:
                        role = StyleUtils.Role.PanelMarquee;
                        break;
                    case PanelStyle.MDIList:
                        role = StyleUtils.Role.PanelMdiList;
                        break;
                    case PanelStyle.Progress:
                        role = StyleUtils.Role.PanelProgress;
                        break;
                    case PanelStyle.StateButton:
                        role = StyleUtils.Role.PanelStateButton;
                        break;
                    case PanelStyle.Text:
                        role = StyleUtils.Role.PanelText;
                        break;
                    case PanelStyle.Time:
                        role = StyleUtils.Role.PanelTime;
                        break;
                    default:
                        role = StyleUtils.Role.Panel;
                        break;
                }

                return StyleUtils.GetRole(this.UltraStatusBar, role);
            }
        }
        #endregion //UIRole

        #region BorderPropId
        private StyleUtils.CachedProperty BorderPropId
        {
            get
            {
                StyleUtils.CachedProperty id;

                // Each style has its own cache slot, so border styles resolved for different panel
                // styles are stored apart; unlisted values share the Text slot.
                switch (style)
                {
                    case PanelStyle.AutoStatusText:
                        id = StyleUtils.CachedProperty.BorderPanelAutoStatusText;
                        break;
                    case PanelStyle.Button:
                        id = StyleUtils.CachedProperty.BorderPanelButton;
                        break;
                    case PanelStyle.CharacterPosition:
                        id = StyleUtils.CachedProperty.BorderPanelCharacterPosition;
                        break;
                    case PanelStyle.CursorPosition:
                        id = StyleUtils.CachedProperty.BorderPanelCursorPosition;
                        break;
                    case PanelStyle.ControlContainer:
                        id = StyleUtils.CachedProperty.BorderPanelControlContainer;
                        break;
                    case PanelStyle.Date:
                        id = StyleUtils.CachedProperty.BorderPanelDate;
                        break;
                    case PanelStyle.KeyState:
                        id = StyleUtils.CachedProperty.BorderPanelKeyState;
                        break;
                    case PanelStyle.Marquee:
                        id = StyleUtils.CachedProperty.BorderPanelMarquee;
                        break;
                    case PanelStyle.MDIList:
                        id = StyleUtils.CachedProperty.BorderPanelMdiList;
                        break;
                    case PanelStyle.Progress:
                        id = StyleUtils.CachedProperty.BorderPanelProgress;
                        break;
                    case PanelStyle.StateButton:
                        id = StyleUtils.CachedProperty.BorderPanelStateButton;
                        break;
                    case PanelStyle.Text:
                        id = StyleUtils.CachedProperty.BorderPanelText;
                        break;
                    case PanelStyle.Time:
                        id = StyleUtils.CachedProperty.BorderPanelTime;
                        break;
                    default:
                        id = StyleUtils.CachedProperty.BorderPanelText;
                        break;
                }

                return id;
            }
        }
        #endregion //BorderPropId

        #endregion //Browsable

        #region Internal
        /// <summary>
        /// Marks a panel inherited from a base form or control; such panels cannot be changed at
        /// design time.
        /// </summary>
        internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}

		internal bool CanBeModified
		{
			get { return !this.Inherited; }
		}

		internal bool DesignMode
		{
			get
			{
				return this.owningControl != null && this.owningControl.IsDesignMode;
			}
		}

		/// <summary>
		/// Outside design mode this always returns, so at run time every setter proceeds. In design
		/// mode, changing an inherited panel throws NotSupportedException.
		/// </summary>
		internal void VerifyCanBeModified() 
		{
			if ( !this.DesignMode )
				return;

			if ( !this.CanBeModified )
				throw new System.NotSupportedException( SR.GetString("LE_CannotModifyInheritedObject") );
		}

        #endregion Internal
        #endregion //Public

		#endregion //Properties

        #region Private
        /// <summary>
        /// Backing field for Inherited.
        /// </summary>
        private bool inherited;
        #endregion Private

        #region Constants
        /// <summary>
        /// Constants used both as field initialisers and as DefaultValue attribute arguments, so
        /// designer reset and serialization agree with the starting values.
        /// </summary>
        private const string TextDefault = "";
        private const int WidthDefault = 100;
        private const int MinWidthDefault = 10;
        private const PanelSizingMode SizingModeDefault = PanelSizingMode.Fixed;

        /// <summary>
        /// Bracketed tokens replaced literally by GetFormattedCursorString and
        /// GetFormattedCharacterString.
        /// </summary>
        private const string CursorPositionX = "[X]";
        private const string CursorPositionY = "[Y]";
        private const string CursorPositionWidth = "[Width]";
        private const string CursorPositionHeight = "[Height]";
        private const string CharacterPositionLine = "[Line]";
        private const string CharacterPositionCharacter = "[Char]";
        private const string CharacterPositionLineCount = "[LineCount]";
        private const string CharacterPositionCharCount = "[CharCount]";
        private const string CursorPositionFormatDefault = "[X],[Y]";
        /// <summary>
        /// Read from resources once, when the type is first used; it is static readonly rather than
        /// const because its value is not known at compile time.
        /// </summary>
        private static readonly string CharacterPositionFormatDefault = SR.GetString("CharacterPositionFormatDefault");

        private const bool StateCheckedDefault = false;

        #endregion Constants

        #region UltraStatusPanelTypeConverter
        /// <summary>
        /// Type converter associated with <see cref="UltraStatusPanel"/>.
        /// </summary>
        /// <remarks>
        /// <seealso cref="UltraStatusPanel"/>
        /// </remarks>
        public sealed class UltraStatusPanelTypeConverter : TypeConverter
        {
            /// <summary>
            /// Returns whether a the given object can be converted to the given type.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
            /// <param name="destinationType">A Type that represents the type you want to convert to. </param>
            /// <returns>True if this object can be converted to the specified destination type, otherwise false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Declares support for InstanceDescriptor, which designer code serialization uses
                // to emit construction code for a panel.
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given value object into the specified destination type. 
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
            /// <param name="culture">A CultureInfo object that specifies the language of the returned string. </param>
            /// <param name="value">The Object to convert. </param>
            /// <param name="destinationType">The Type to convert the value parameter to. </param>
            /// <returns>The converted object.</returns>
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_10"));

                // Describes a panel as a call to the public parameterless constructor. Passing
                // false for isComplete tells the serializer that the properties must still be
                // written out separately.
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is UltraStatusPanel)
                {

                    System.Reflection.ConstructorInfo ctor = typeof(UltraStatusPanel).GetConstructor(new Type[] {});
                    if (ctor != null)
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] {}, false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion //UltraStatusPanelTypeConverter

      #region UltraStatusPanel.UltraStatusPanelAccessibleObject Class

        /// <summary>
        /// Encapsulates the AccessibleObject for a panel.
        /// </summary>
        public class UltraStatusPanelAccessibleObject : AccessibleObjectWrapper
        {
            /// <summary>
            /// The panel this accessible object describes. All answers are read from it live, so
            /// they follow later changes.
            /// </summary>
            private UltraStatusPanel panel;

            /// <summary>
            /// Constructs the object
            /// </summary>
            /// <param name="panel">The panel the accessible object represents.</param>
            public UltraStatusPanelAccessibleObject(UltraStatusPanel panel)
            {
                this.panel = panel;
            }

            /// <summary>
            /// Gets the control associated with marshalling calls to the accessible object.
            /// </summary>
            protected override Control GetMarshallingControl()
            {
                // Calls are marshalled through the bar, which is null for a standalone panel.
                return this.panel.UltraStatusBar;
            }

            /// <summary>
            /// Returns the AccessibleObject of a specified child.
            /// </summary>
            /// <param name="index">Specifies the child of interest.</param>
            /// <returns>Returns the child's AccessibleObject.</returns>
            public override AccessibleObject GetChild(int index)
            {
                // Only child elements that are accessible are counted, so the index refers to that
                // filtered list. An index past its end falls back to the base behaviour.
                UIElement element = panel.UIElement;

                if (element != null && element.HasChildElements)
                {

                    int childIndex = 0;
                    foreach (UIElement childElement in element.ChildElements)
                    {
                        if (childElement == null || !childElement.IsAccessibleElement)
                            continue;

                        if (childIndex == index)
                            return childElement.AccessibilityInstance;

                        childIndex++;
                    }

                }

                return base.GetChild(index);
            }

            /// <summary>
            /// Retrieves the number of children in the collection.
            /// </summary>
            /// <returns>An integer representing the number of child objects that are currently assigned to the parent accessible object. A return value of 1 indicates a single child accessible object with no additional children of its own. A child accessible object can itself have child accessible objects.</returns>
            public override int GetChildCount()
            {
                // Uses the same filter as GetChild so the count and the indexes agree. A panel
                // without an element has no children.
                int childCount = 0;

                UIElement element = panel.UIElement;

                if (element != null && element.HasChildElements)
                {
                    foreach (UIElement childElement in element.ChildElements)
                    {
                        if (childElement == null || !childElement.IsAccessibleElement)
                            continue;

                        childCount++;
                    }

                }

                return childCount;
            }

            /// <summary>
            /// Returns the tool's child AccessibleObject that contains the specified point.
            /// </summary>
            /// <param name="x">The x screen coordinate.</param>
            /// <param name="y">The y screen coordinate.</param>
            /// <returns>Returns the (child) AccessibleObject.</returns>
            public override AccessibleObject HitTest(int x, int y)
            {
                // Returns null when the panel has no element; otherwise hit testing is delegated
                // to the element.
                UIElement element = panel.UIElement;

                if (element == null)
                    return null;

                return element.HitTest(x, y);
            }

            /// <summary>
            /// Returns an object for navigating from this object. The navigation flag determines which object to navigate to based on the current object's spatial relation to it.
            /// </summary>
            /// <param name="navdir">One of the enumeration values.</param>
            /// <returns>Returns the navigated object.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Panels sit in a single row, so Up and Down lead nowhere. Left and Previous go to
                // the panel before this one, or to nothing from the first panel.
                switch (navdir)
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                        return null;

                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Previous:
                        if ( null == panel.UltraStatusBar )
                            return null;

                        int prevIndex = panel.Index;

                        if (prevIndex == 0)
                            return null;

                        return panel.UltraStatusBar.Panels[prevIndex-1].AccessibilityObject;

                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:

                        if ( null == panel.UltraStatusBar )
                            return null;

                        int nextIndex = panel.Index;

                        // Right and Next go to the following panel.
                        if (nextIndex < panel.UltraStatusBar.Panels.Count - 1)
                            return panel.UltraStatusBar.Panels[nextIndex+1].AccessibilityObject;

                        // only provide navigation to the size grip of the last panel - then navigate to the client
                        if (nextIndex == panel.UltraStatusBar.Panels.Count - 1)
                        {
                            UIElement sizeGripElement = panel.UltraStatusBar.UIElement.GetDescendant(typeof(SizeGripUIElement));
                            if ( sizeGripElement != null )
                                return sizeGripElement.AccessibilityInstance;

                            return null;
                        }

                        // Reached only when the panel is not in the last position, such as an
                        // index of -1, and the base implementation then decides.
                        break;
                }

                return base.Navigate(navdir);
            }

            /// <summary>
            /// Returns the default action of the panel.
            /// </summary>
            public override void DoDefaultAction()
            {
                // Forwards to the panel, which checks that both the panel and the bar are enabled.
                this.panel.DoDefaultAction();
            }

            /// <summary>
            /// Gets the default action of the panel.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return this.panel.DefaultAction;
                }
            }

            /// <summary>
            /// Returns the dimensions of the panel in relation to the parent control.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    // Bounds are in screen coordinates, converted through the element's control.
                    // The result is empty when there is no element or the control is disposed or
                    // disposing.
                    UIElement element = panel.UIElement;

                    Control control = element == null ? null : element.Control;

                    if (control != null && control.IsDisposed == false && control.Disposing == false)
                        return control.RectangleToScreen(element.Rect);

                    return Rectangle.Empty;
                }
            }

            /// <summary>
            /// Returns the keyboard shortcut.
            /// </summary>
            public override string KeyboardShortcut
            {
                get
                {
                    switch ( this.panel.Style )
                    {
                        case PanelStyle.Button:
                        case PanelStyle.StateButton:
                            {
                                // Only Button and StateButton panels report a shortcut: the first
                                // mnemonic character of their display text, or null when there is
                                // none.
                                char mnemonicCharacter = Utilities.GetFirstMnemonicChar( panel.DisplayText );

                                if ( '\0' != mnemonicCharacter )
                                    return new string(mnemonicCharacter, 1);
                                else
                                    return null;
                            }
                    }

                    return null;
                }
            }

            /// <summary>
            /// Returns the accessibility name.
            /// </summary>
            public override string Name
            {
                get
                {
                    // An explicitly set base name wins, then the panel's AccessibleName, then the
                    // display text without its mnemonic markers.
                    string name = base.Name;
                    if (name == null)
                    {
                        if ( panel.AccessibleName != null )
                            name = panel.AccessibleName;
                        else
                            name = Utilities.StripMnemonics(panel.DisplayText);
                    }
                    return(name);
                }

                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// Returns the UltraStatusBar accessible object that owns the panel.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    UltraStatusBar statusBar = panel.UltraStatusBar;
                    if (statusBar == null)
                        return null;

                    return statusBar.AccessibilityObject;
                }
            }

            /// <summary>
            /// Returns the Accessible role of the panel.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // Maps styles to roles; text-like styles, including Marquee, read as static
                    // text, and any unlisted value has no role.
                    switch ( this.panel.Style )
                    {
                        case PanelStyle.AutoStatusText:
                        case PanelStyle.CharacterPosition:
                        case PanelStyle.CursorPosition:
                        case PanelStyle.Date:
                        case PanelStyle.KeyState:
                        case PanelStyle.Text:
                            
                            return AccessibleRole.StaticText;

                        case PanelStyle.Marquee:

                            // return this because we don't show the border style at all because
                            // we try to fill the entire panel with the panel's content without
                            // the user having to know
                            return AccessibleRole.StaticText;

                        case PanelStyle.Time:
                            return AccessibleRole.Clock;

                        case PanelStyle.ControlContainer:
                            return AccessibleRole.Pane;

                        case PanelStyle.MDIList:
                            return AccessibleRole.Grouping;

                        case PanelStyle.Progress:
                            return AccessibleRole.ProgressBar;

                        case PanelStyle.Button:
                            return AccessibleRole.PushButton;

                        case PanelStyle.StateButton:
                            return AccessibleRole.CheckButton;
                    }

                    return AccessibleRole.None;
                }
            }

            /// <summary>
            /// Returns the accessability state
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    // Collects state flags. Invisible and Offscreen exclude each other: Offscreen
                    // is reported only for a visible panel whose element is missing or clipped to
                    // nothing.
                    AccessibleStates state			= AccessibleStates.None;
                    UltraStatusBar   statusBar      = this.panel.UltraStatusBar;
                    UIElement        panelElement   = this.panel.UIElement;

                    switch (this.panel.Style)
                    {
                        case PanelStyle.Marquee:
                            {
                                if (this.panel.MarqueeInfo.IsActive)
                                    state |= AccessibleStates.Marqueed;
                                break;
                            }
                        case PanelStyle.StateButton:
                            {
                                if (this.panel.Checked)
                                    state |= AccessibleStates.Checked;
                                break;
                            }
                    }

                    if ( false == this.panel.Visible ||
                        null == statusBar || false == statusBar.Visible )
                    {
                        state |= AccessibleStates.Invisible;
                    }
                    else if (panelElement == null ||
                        panelElement.ClipRect.Size.IsEmpty)
                    {
                        state |= AccessibleStates.Offscreen;
                    }

                    // The panel is unavailable when it or its bar is disabled, or when it has no
                    // bar.
                    if (false == this.panel.Enabled ||
                        null == statusBar || false == statusBar.Enabled)
                    {
                        state |= AccessibleStates.Unavailable;
                    }

                    // Sizeable requires both the Adjustable sizing mode and a bar whose resize
                    // style allows resizing.
                    if	(  this.panel.SizingMode == PanelSizingMode.Adjustable &&
                            null != statusBar &&
                            statusBar.ResizeStyle != ResizeStyle.None )
                    {
                        state |= AccessibleStates.Sizeable;
                    }

                    if (panelElement != null )
                    {
                        // Button-style panels report Pressed while their button element has the
                        // mouse held down.
                        if ( this.panel.IsButtonStyle )
                        {
                            PanelButtonUIElement buttonUIElement = panelElement.GetDescendant(typeof(PanelButtonUIElement)) as PanelButtonUIElement;
                            if (buttonUIElement != null &&
                                buttonUIElement.IsMouseDown)
                            {
                                state |= AccessibleStates.Pressed;
                            }
                        }
                    }

                    return state;
                }
            }

            /// <summary>
            /// Returns the value of the panel
            /// </summary>
            public override string Value
            {
                get
                {
                    // Only Progress panels report a value: the progress value as text. The setter
                    // below ignores assignments.
                    if (this.panel.Style == PanelStyle.Progress) 
                    {
                        return this.panel.progressBarInfo.Value.ToString();
                    }

                    return null;
                }
                set
                {
                }
            }
        }
        #endregion UltraStatusPanel.UltraStatusPanelAccessibleObject Class
    }
	#endregion //UltraStatusPanel
}
