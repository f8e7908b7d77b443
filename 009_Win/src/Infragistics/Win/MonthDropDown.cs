using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
    /// <summary>
    /// MonthCalendar customized for use in the DateTimeEditor 
    /// </summary>
    [ToolboxItem( false ) ]
	public class MonthDropDown : System.Windows.Forms.MonthCalendar
	{
		#region Private Members

		private DateTimeEditor editor        = null;
		private System.DateTime originalSelectedDate = DateTime.Now;
        Nullable<DateTime> lastAutomaticallySelectedDate = null;
		
        // workaround for manager event handling
        //
        internal System.Windows.Forms.Timer dropdownButtonTimer = null;

        internal bool valueWasInvalidOnDropDown = false;
        protected System.Windows.Forms.Control ownerControl = null;
        internal bool dateWasSelectedByUser = false;
        internal bool isInOnDateChanged = false;

        private System.Windows.Forms.MonthCalendar.HitArea lastMouseDownHitArea = System.Windows.Forms.MonthCalendar.HitArea.Nowhere;
        private int currentView;

        internal enum MonthCalendarView
        {
            Undefined = -1,
            Month = 0,
            Year = 1,
            Decade = 2,
            Century = 3
        }

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MonthDropDown"/> class.
		/// </summary>
		/// <param name="editor">The owning editor.</param>
		public MonthDropDown( DateTimeEditor editor )
		{
			this.editor = editor; 
			this.MaxSelectionCount = 1;

            IntPtr handle = this.Handle;
		}
        #endregion //Constructor

        #region Methods

		#region Internal Methods

        internal void DoDropDown(EmbeddableUIElementBase element)
        {
            this.editor = element.Editor as DateTimeEditor;
            this.ownerControl = element.Owner.GetControl(element.OwnerContext);

            #region Resolve Appearance

            AppearanceData appData = new AppearanceData();

            AppearancePropFlags flags = AppearancePropFlags.BackColor 
                                      | AppearancePropFlags.ForeColor
                                      | AppearancePropFlags.FontName 
                                      | AppearancePropFlags.FontBold 
                                      | AppearancePropFlags.FontItalic 
                                      | AppearancePropFlags.FontUnderline 
                                      | AppearancePropFlags.FontStrikeout 
                                      | AppearancePropFlags.FontSize 
                                      | AppearancePropFlags.Cursor;

			EmbeddableEditorOwnerBase owner = editor.ElementBeingEdited.Owner;
			object ownerContext = editor.ElementBeingEdited.OwnerContext;

			ResolutionOrderInfo resInfo;
			UIRole role = StyleUtilities.GetRole(owner,
				ownerContext,
				"DotNetMonthDropDown", out resInfo);

            StyleUtilities.ResolveAppearance(true, resInfo, role, ref appData, ref flags, RoleState.Normal);

			bool stopSearching = false;
			if (resInfo.UseControlInfo)
				stopSearching = owner.ResolveAppearance(editor.ElementBeingEdited.OwnerContext,
					ref appData, ref flags, EmbeddableEditorArea.DropDown);

            StyleUtilities.ResolveAppearance(false, resInfo, role, ref appData, ref flags, RoleState.Normal);

            if (!stopSearching)
                owner.ResolveAppearance(editor.ElementBeingEdited.OwnerContext, ref appData, ref flags);

            // resolve the elements display style
            //
            EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(editor.ElementBeingEdited.OwnerContext);

            EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appData, ref flags, editor.ElementBeingEdited );

            appData.BackColor = this.VerifyColorOpacity(appData.BackColor);
            appData.ForeColor = this.VerifyColorOpacity(appData.ForeColor);

            if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                this.BackColor = appData.BackColor;

            if ( appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                this.ForeColor = appData.ForeColor;

            if ( appData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
                this.Cursor = appData.Cursor;

            // resolve the title colors
            UIRole titleRole = StyleUtilities.GetRole(owner,
                ownerContext,
                "DotNetMonthDropDownTitle", out resInfo);
            
            AppearanceData titleAppData = new AppearanceData();
            AppearancePropFlags titleFlags = AppearancePropFlags.BackColor
                                           | AppearancePropFlags.ForeColor;

            // resolve the title appearance from the role info
            StyleUtilities.ResolveAppearance(true, resInfo, titleRole, ref titleAppData, ref titleFlags, RoleState.Normal);

            StyleUtilities.ResolveAppearance(false, resInfo, titleRole, ref titleAppData, ref titleFlags, RoleState.Normal);

            if ( titleAppData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                this.TitleBackColor = titleAppData.BackColor;

            if ( titleAppData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                this.TitleForeColor = titleAppData.ForeColor;

            #endregion //Resolve Appearance

            #region Set Font

            // set the control's font
            //
            this.Font = null == this.ownerControl ? this.Font : this.ownerControl.Font;

            Font font = appData.FontData.CreateFont( this.Font );

            if (null != font)
				this.Font = font.Clone() as Font;

			if ( null != font)
				font.Dispose();

            #endregion //Set Font
            
            #region Set Position

            Size dropDownSize = this.Size;
			Rectangle rect = element.Rect;
			Point origin = new Point( rect.Left, rect.Bottom );
			origin = element.Owner.GetControl( element.OwnerContext ).PointToScreen( origin );

			Size dropDownOffset = element.Owner.GetDropDownListOffset( element.OwnerContext );
			origin.Offset( dropDownOffset.Width, dropDownOffset.Height );

			// adjust the position based on the alignment of the dropdown
			if ( this.editor.DropDownListAlignment == DropDownListAlignment.Right )
			{
				origin = new Point( origin.X - ( this.SingleMonthSize.Width - rect.Width ), origin.Y );
			}
			else if ( this.editor.DropDownListAlignment == DropDownListAlignment.Center )
			{
				// Center the dropdown.
				//
				origin.X += rect.Width / 2;
				origin.X = origin.X - this.SingleMonthSize.Width / 2;
			}

			#endregion //Set Position
				
			#region Determine Current Text

			// set the selection to the current date in the editor
			//
			DateTime currentDate = DateTime.Today;

            valueWasInvalidOnDropDown = false;

            bool haveValidDateTime = false;

			object dateTimeValue = null;

			if ( this.editor.IsValid )
			{
                dateTimeValue = this.editor.EditorWithMaskValue; 
				if ( null != dateTimeValue && dateTimeValue != DBNull.Value )
					haveValidDateTime = true;
			}

			// if this editor has a valid date value then use it
			//
			if ( haveValidDateTime )
			{
                string dateTimeString;
				
                if ((dateTimeString = dateTimeValue as string) != null)
                {
                    string mask;
                    IFormatProvider formatProvider;
                    this.editor.ElementBeingEdited.Owner.GetFormatInfo(this.editor.ElementBeingEdited.OwnerContext, out mask, out formatProvider);

                    try
                    {
                        if (this.editor.ElementBeingEdited != null)
                        {
                            string maskInput;
                            MaskMode maskDisplayMode, maskDataMode;
                            MaskMode clipMode;
                            this.editor.ElementBeingEdited.Owner.GetMaskInfo(this.editor.ElementBeingEdited.OwnerContext,
                                out maskInput,
                                out maskDisplayMode,
                                out maskDataMode,
                                out clipMode);

                            if (null != maskInput)
                            {
                                string dateTimeStringMask = this.editor.GetText(maskDisplayMode);
                                if (dateTimeStringMask != null)
                                    dateTimeString = dateTimeStringMask;
                            }
                        }

                        currentDate = DateTime.Parse(dateTimeString, formatProvider);
                    }
                    catch
                    {
                        // we already know it is not valid (needs to be enhanced to know why)
                        //
                        currentDate = DateTime.Today;
                        this.valueWasInvalidOnDropDown = true;
                    }
                }
                else
                {
                    // the editor Value is not a string
                    //
                    try
                    {
                        currentDate = (System.DateTime)dateTimeValue;
                    }
                    catch
                    {
                        // we already know it is not valid (needs to be enhanced to know why)
                        //
                        currentDate = DateTime.Today;
                        this.valueWasInvalidOnDropDown = true;
                    }
                }
            }
			else
			{
                this.valueWasInvalidOnDropDown = true;
            }

            // honor the editor's Minimum and Maximum DateTime values
            //
			object minDate = this.editor.EditInfo.CalculateTrueMinValue();
			object maxDate = this.editor.EditInfo.CalculateTrueMaxValue();

			DateTime min = minDate is DateTime ? (DateTime)minDate : this.editor.MinDate;
			DateTime max = maxDate is DateTime ? (DateTime)maxDate : this.editor.MaxDate;

			#endregion //Determine Current Text

			#region Set Constraints

            try
            {
                this.MinDate = min;
            }
            catch
            {
            }
            try
            {
                this.MaxDate = max;
            }
            catch
            {
            }

            #endregion //Set Constraints

            // if the date is valid then use it for the selection
            // 

            if (currentDate >= min && currentDate <= max && currentDate >= this.MinDate && currentDate <= this.MaxDate)
            {
                // If the current date falls within both the editor's range and
                // the MonthCalendar's range then use it to set SelectionStart 
                // and SelectionEnd.
                //
                SelectionStart = SelectionEnd = currentDate;
            }
            else if (currentDate < min || currentDate < this.MinDate)
            {
                this.SelectionEnd = this.SelectionStart = this.MinDate >= this.editor.MinDate ? this.MinDate : this.editor.MinDate;
            }
            else
            {
                this.SelectionEnd = this.SelectionStart = max;
            }

            #region Show DropDown

			// Use the actual cliprect of the element when showing the drop down as opposed to its
			// bounding rect.
			// 
			Rectangle screenRect = element.Control.RectangleToScreen(rect);
			this.dateWasSelectedByUser = false;
			this.originalSelectedDate = this.SelectionStart;
			DropDownManager.DropDown(element.Owner.GetControl(element.OwnerContext), this, null, new System.EventHandler(this.OnDropDownManagerCloseUp), screenRect, dropDownSize, origin, false);
			
			NativeWindowMethods.ShowWindow(this.Handle, NativeWindowMethods.ShowWindowEnum.ShowNoActivate);

           // workaround for manager event handling (MOUSEUP msg occurs before CLOSEUP msg)
           //
            DateTimeEditorDropDownButtonUIElement dropdownButtonButton = element.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement;
            if ( dropdownButtonButton != null )
            {
                this.dropdownButtonTimer = Infragistics.Win.Utilities.CreateTimer();
                this.dropdownButtonTimer.Tick += new EventHandler( this.OnDropDownButtonTimerTick );
                this.dropdownButtonTimer.Interval = 150;
                this.dropdownButtonTimer.Enabled = true;
            }

            #endregion //Show DropDown
         }

         internal void OnDropDownButtonTimerTick( object sender, System.EventArgs e )
         {
             if ( null != this.editor.ElementBeingEdited )
             {
                 DateTimeEditorDropDownButtonUIElement dropdownButtonButton = this.editor.ElementBeingEdited.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement;
                 if ( dropdownButtonButton != null )
                 {
                     dropdownButtonButton.ButtonState = UIElementButtonState.MouseOver;
                     dropdownButtonButton.Invalidate();
                 }
             }

             this.dropdownButtonTimer.Tick -= new EventHandler( this.OnDropDownButtonTimerTick );
             this.dropdownButtonTimer.Dispose();
             this.dropdownButtonTimer = null;
         }

         internal void OnDropDownManagerCloseUp( object sender, System.EventArgs e )
         {
             if ( this.valueWasInvalidOnDropDown &&
                  this.SelectionStart == this.originalSelectedDate.Date &&
                  this.dateWasSelectedByUser 
                  )
             {
                 this.OnDateChanged( new DateRangeEventArgs( this.SelectionStart, this.SelectionEnd ) );
             }
             this.DoCloseUp(false, true);
         }

         internal void DoCloseUp(bool closeDropDownManager, bool callEditorCloseUp)
         {
             EmbeddableUIElementBase element = this.editor.ElementBeingEdited;

             Control ownerControl = null == element ?
                 this.ownerControl :
                 element.Owner.GetControl(element.OwnerContext);

             if (closeDropDownManager)
                 DropDownManager.CloseDropDown(ownerControl);

             if (callEditorCloseUp && null != this.editor)
                 this.editor.CloseUp();

             this.editor.CacheForDisposal(this);
         }

        #endregion //Internal Methods

		#region Protected Methods

		#region OnKeyDown

		/// <summary>
		/// Raises the KeyDown event of the editor being edited. Alt+DownArrow, Alt+UpArrow, F4 and Escape
		/// close the drop-down, as does Enter while the month view is displayed.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
            if (null != this.editor.ElementBeingEdited)
                this.editor.ElementBeingEdited.Editor.RaiseKeyDownEvent(e);

            if (e.Handled)
                return;

            if ((null == this.editor.ElementBeingEdited || !this.editor.ElementBeingEdited.Editor.IsInEditMode))
            {
                this.DoCloseUp(true, true);
                e.Handled = true;
                return;
            }

            if (((e.KeyData & Keys.Alt) == Keys.Alt 
                    && ((e.KeyData & Keys.Down) == Keys.Down || (e.KeyData & Keys.Up) == Keys.Up))
                || e.KeyData == Keys.F4)
            {
                this.DoCloseUp(true, true);
                e.Handled = true;
                return;
            }

            bool keyWasOk = false;

            // Only close up on the return key if the month calendar is the 
            // current view - otherwise the keys should do the default thing as 
            // in the year/decade/century view we want the arrow keys, PgUp, PgDown, 
            // and Enter keys to move the current selection among months, years 
            // and decades respectively.
            bool monthCalendarIsCurrentView = this.CurrentView == MonthCalendarView.Month || this.CurrentView == MonthCalendarView.Undefined;

            switch (e.KeyData)
            {
                case Keys.Return:
                    {
                        keyWasOk = monthCalendarIsCurrentView;
                    }
                    break;
                case Keys.Escape:
                    {
                        keyWasOk = true;
                    }
                    break;
            }
			
			if (keyWasOk)
            {
                this.DoCloseUp(true, true);
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

		#endregion // OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// Called when a key has been released.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		protected override void OnKeyUp(KeyEventArgs e)
        {
            if (null != this.editor.ElementBeingEdited)
                this.editor.ElementBeingEdited.Editor.RaiseKeyUpEvent(e);

            if (e.Handled)
                return;

            bool monthCalendarIsCurrentView = e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Left || e.KeyData == Keys.Right;

            // query the current view
            if (!monthCalendarIsCurrentView && this.IsHandleCreated)
            {
                IntPtr hr = NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.MCM_GETCURRENTVIEW, IntPtr.Zero, IntPtr.Zero );

                this.currentView = hr.ToInt32();
            }

            base.OnKeyUp(e);
        }

		#endregion // OnKeyUp

		#region OnKeyPress

		/// <summary>
		/// A key has been pressed down.
		/// </summary>
		/// <param name="e">An <see cref="KeyPressEventArgs"/> that contains the event data.</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
            if (null != this.editor.ElementBeingEdited)
                this.editor.ElementBeingEdited.Editor.RaiseKeyPressEvent(e);
			
			if (e.Handled)
				return;

			base.OnKeyPress(e);
        }

		#endregion // OnKeyPress

		#region OnMouseDown

        /// <summary>
        /// Called while a mouse button is being pressed.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
			base.OnMouseDown(e);

            MonthCalendar.HitTestInfo hitInfo = this.HitTest(e.X, e.Y);

            if (hitInfo != null)
            {
                System.Windows.Forms.MonthCalendar.HitArea hitArea = hitInfo.HitArea;

                // If the title was clicked then switch the current view
                // to the year view.
                //
                if (this.lastMouseDownHitArea == MonthCalendar.HitArea.Nowhere &&
                    hitArea == MonthCalendar.HitArea.TitleBackground &&
                    Utilities.IsVista)
                {
                    this.currentView = 1;
                }

                this.lastMouseDownHitArea = hitArea;
            }
        }

		#endregion // OnMouseDown


		#region OnMouseUp

		/// <summary>
		/// Called while a mouse button is being released.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (this.lastMouseDownHitArea != HitArea.TitleYear)
			{
                MonthCalendar.HitTestInfo hitInfo = this.HitTest(e.X, e.Y);


                if (hitInfo.HitArea == HitArea.Date ||
                    hitInfo.HitArea == HitArea.NextMonthDate ||
                    hitInfo.HitArea == HitArea.PrevMonthDate ||
                    hitInfo.HitArea == HitArea.TodayLink)
                {
                    if ( this.valueWasInvalidOnDropDown )
                    {
                        if ( hitInfo.HitArea == HitArea.Date ||
                             ( hitInfo.HitArea == HitArea.TodayLink && Utilities.IsVista ) )
                        {
                            if ( this.SelectionStart == this.originalSelectedDate.Date )
                                this.dateWasSelectedByUser = true;
                        }
                    }

                    // Only close up while the month view is displayed.
                    //
                    if (this.currentView == 0)
                        this.DoCloseUp(true, true);

					if ( hitInfo.HitArea == HitArea.Date &&
						 this.CurrentView == MonthCalendarView.Month &&
						 null != this.lastAutomaticallySelectedDate )
					{
						DateRangeEventArgs e2 = new DateRangeEventArgs( 
							this.lastAutomaticallySelectedDate.Value, 
							this.lastAutomaticallySelectedDate.Value );
					
						// Invoke OnDateChanged which in turn will raise the DateChanged event. Newer versions
						// of .NET months control raise DateChanged event even if the date selection is set
						// to the same date if the the date is being selected based on the user mouse interaction.
						// 
						this.OnDateChanged( e2 );

						// Reset the lastAutomaticallySelectedDate to indicate that it is raised
						// for that date already.
						// 
						this.lastAutomaticallySelectedDate = null;
					}
				}
	        }

			base.OnMouseUp( e );

			// Determine the current view on mouse up
			// so that the default keys processing can be customized
			//
			if (Utilities.IsVista)
			{
				System.IntPtr retVal = NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.MCM_GETCURRENTVIEW, System.IntPtr.Zero, System.IntPtr.Zero);

				this.currentView = (int)retVal;
			}
		}

		#endregion // OnMouseUp


		#region OnDateSelected

		/// <summary>
		/// Raises the <see cref="MonthCalendar.DateSelected"/> event.
		/// </summary>
		/// <param name="drevent">A <see cref="DateRangeEventArgs"/> that contains the event data.</param>
		protected override void OnDateSelected(DateRangeEventArgs drevent)
		{
			base.OnDateSelected(drevent);

			// If nothing is already selected in the editor, the DateChanged event will not
			// fire if the user selects the already selected date. To prevent this, call
			// OnDateChanged manually. The editor being invalid must be handled as well.
			if (!this.editor.IsValid 
				|| (string.IsNullOrEmpty(this.editor.GetText(Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw)) // Invalid values will return a blank MaskMode.Raw value.
				&& drevent.Start == drevent.End && drevent.Start == this.SelectionStart))
			{
				this.OnDateChanged(new DateRangeEventArgs(drevent.Start, drevent.End));
			}

		}


		#endregion // OnDateSelected

		#region OnDateChanged

		/// <summary>
		/// Raises the <see cref="MonthCalendar.DateChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="DateRangeEventArgs"/> that contains the event data.</param>
		protected override void OnDateChanged(DateRangeEventArgs e)
        {
            // Make sure the new selection is within the min/ max constraints
            DateTime selectedDate = e.Start;

            if (selectedDate > this.MaxDate)
                selectedDate = this.MaxDate;
            else
                if (selectedDate < this.MinDate)
                    selectedDate = this.MinDate;

            this.SelectionEnd = selectedDate;

			// If the calendar is not being dropped down by the user, then we are being called in the DoDropDown method to ensure the calendar
			// is configured. Return because we don't want to set the editor's value.
			if ( this.lastAutomaticallySelectedDate == null &&
				this == this.editor.lastMonthDropDown )
			{
				return;
			}

			this.lastAutomaticallySelectedDate = null;

            switch (this.CurrentView)
            {
				// Year, decade, and century dates can be displayed 
				// and selected without the editor updating or the drop 
				// down closing up.
				//
                case MonthDropDown.MonthCalendarView.Year:
                case MonthDropDown.MonthCalendarView.Decade:
                case MonthDropDown.MonthCalendarView.Century:
                    this.lastAutomaticallySelectedDate = e.Start;
                    return;
            }

            try
            {
				this.isInOnDateChanged = true;

				// Make the dropdown manager not close up on deactivate during the time 
				// between the suspend and the resume.
				//
				DropDownManager.SuspendCloseOnDeactivate();

				this.dateWasSelectedByUser = true;

				// don't set the value on an editor's instantiation
				//
				if (null != this.editor.ElementBeingEdited)
				{
					// We need to raise the SelectionChanged event before the DateTime is set.
					if (this.editor.IsDroppedDown)
						this.editor.RaiseSelectionChangedEvent();

					DateTime dateSelection = e.Start;

					// Retain the time of day of the editor's current value.
					object origValue;
					DateTime origDateTime;
					try
					{
						origValue = this.editor.EditorWithMaskValue;

						// value will be DBNull if the editor is not valid.
						if (origValue != DBNull.Value)
						{
							origDateTime = (DateTime)origValue;

							if (origDateTime.Hour != 0 || origDateTime.Minute != 0 || origDateTime.Second != 0)
							{
								dateSelection = new DateTime(dateSelection.Year, dateSelection.Month, dateSelection.Day, origDateTime.Hour, origDateTime.Minute, origDateTime.Second);
							}
						}
					}
					catch
					{
						// do nothing
					}

					// Ensure that value being set is within the editor MaxDate and MinDate.
					DateTime min = this.editor.MinDate;
					if (dateSelection < min)
						dateSelection = min;
					else
					{
						DateTime max = this.editor.MaxDate;
						if (dateSelection > max)
							dateSelection = max;
					}

					// Explicitly set the DateTime of the editor to the selection here.
                    this.editor.EditorWithMaskValue = dateSelection;

					if ( null != this.editor.ElementBeingEdited )
						this.editor.ElementBeingEdited.DirtyChildElements();
				}
			}
			finally
			{
				base.OnDateChanged(e);
				
				this.isInOnDateChanged = false;

				DropDownManager.ResumeCloseOnDeactivate();
			}
		}

		#endregion // OnDateChanged

		#region OnInputKey
		/// <summary>
		/// Overridden. Returns a value indicating whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">Combination of modifier and key flags to be processed.</param>
		/// <returns>true if the specified key is a regular input key; otherwise, false.</returns>
		protected override bool IsInputKey( Keys keyData )
		{
			// We need this extra check (checking for this.editor.IsInEditMode) as the drop down
			// is erroneously shown on KeyDown when we showdropdown on focus.
			//
			if ( null == this.editor || ! this.editor.IsInEditMode )
				return false;

			if ( base.IsInputKey( keyData ) )
				return true;

			if ( this.editor.ElementBeingEdited.Owner.IsKeyMapped( keyData, this.editor.ElementBeingEdited ) )
				return true;
	            
			if ( this.editor.IsInputKey( keyData ) )
				return true;



			return false;
		}
		#endregion // OnInputKey

		#endregion // Protected Methods

        #region Private Methods

        internal System.Drawing.Color VerifyColorOpacity(System.Drawing.Color color)
        {
            if (this.GetStyle(ControlStyles.SupportsTransparentBackColor))
                return color;
            else
                return Color.FromArgb(255, color);
        }

        #endregion //Private Methods

        #region Base Method Overrides

        #region Dispose
        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="System.Windows.Forms.MonthCalendar"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }		
        #endregion //Dispose

        #endregion //Base Method Overrides

        #endregion //Methods

		#region Properties

		#region CurrentView

		/// <summary>
		/// Returns the current view of the calendar if it is maintained at all. The returned value
		/// could be Undefined which indicates the calendar has no idea of the current view.
		/// </summary>
		internal MonthCalendarView CurrentView
		{
			get
			{
				return Utilities.IsVista ? (MonthCalendarView)this.currentView : MonthCalendarView.Undefined;
			}
		}

		#endregion // CurrentView

		#endregion // Properties

	}

    /// <summary>
    /// MonthCalendar customized for use in the DateTimeEditor, drawn with a border.
    /// </summary>
    /// <seealso cref="MonthDropDown"/>
    [ToolboxItem(false)]
    [ComVisible(false)]
    public class MonthDropDownWithUIPermissions : MonthDropDown
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonthDropDownWithUIPermissions"/> class.
        /// </summary>
        /// <param name="editor">The owning editor.</param>
        public MonthDropDownWithUIPermissions(DateTimeEditor editor)
            : base(editor) { }

        const int WS_BORDER = 0x00800000;

        /// <summary>
        /// Overridden. 
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
				CreateParams createParams = base.CreateParams;
                createParams.Style |= WS_BORDER;
                return createParams;
            }
        }
    }
}
