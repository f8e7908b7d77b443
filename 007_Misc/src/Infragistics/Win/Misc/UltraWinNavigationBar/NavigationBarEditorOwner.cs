/*
 * Hosts an EditorWithCombo on the navigation bar so that the selected location's path can be
 * edited as text, with a drop-down of previous locations. The embeddable-editor framework calls
 * the overrides for the value, appearance, value list and display settings, while BeginEdit,
 * EndEdit and DropDown are the bar's own entry points. The per-session editor handlers are hooked
 * just before entering edit mode and unhooked after exit or when entry is cancelled; they raise
 * the bar's EnteringEditMode, EnteredEditMode, ExitingEditMode and ExitedEditMode events and carry
 * the path through editModeNavigationPath. On an applied exit, the edited text is resolved to a
 * location that becomes the selected location, or else a parse-error event is raised. The editor,
 * value list and embeddable element are created lazily and released by Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    #region NavigationBarEditorOwner Classes

    internal class NavigationBarEditorOwner : EmbeddableEditorOwnerBase
    {
        #region Private Members

        private UltraNavigationBar      navigationBar;
        private EditorWithCombo         editorWithCombo;
        /// <summary>
        /// Built once by GetEmbeddableElement; later calls return this same element whatever owner
        /// context they pass.
        /// </summary>
        private EmbeddableUIElementBase embeddableElement;
        /// <summary>
        /// Shared list that OnBeforeDropDown refills from the previous locations each time the
        /// editor is about to drop down.
        /// </summary>
        private ValueList               valueList;
        /// <summary>
        /// Path shown while editing: it is cleared when entry starts, taken from the
        /// EnteringEditMode arguments, replaced by the edited text on an applied exit, and cleared
        /// again after exit.
        /// </summary>
        private string                  editModeNavigationPath = string.Empty;
        /// <summary>
        /// Passed by reference to PopulateValueList on every drop-down, so that call can read and
        /// update it between drop-downs.
        /// </summary>
        private int                     previousLocationsCollectionVersion = Int32.MinValue;

        /// <summary>
        /// True only while EndEdit is inside ExitEditMode and the list was open, so
        /// OnBeforeExitEditMode can report the change as coming from the drop-down list rather than
        /// from typed text.
        /// </summary>
        private bool editorWasDroppedDownWhenExitEditModeWasCalled = false;

        #endregion // Private Members

        internal NavigationBarEditorOwner(UltraNavigationBar navigationBar)
        {
            this.navigationBar = navigationBar;
        }

        #region Base Class Overrides

        #region GetEditorElement

        /// <summary>
        /// Gets an instance of an editor element.
        /// </summary>
        /// <param name="ownerContext">Owner context.</param>
        /// <returns>An element.</returns>
        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            // Ignores ownerContext and passes the selected location, which only matters the first
            // time, before the element is cached.
            return this.GetEmbeddableElement(this.navigationBar.SelectedLocation);
        }

        #endregion // GetEditorElement

        #region GetEditor

        /// <summary>
        /// Gets an instance of an editor.
        /// </summary>
        /// <param name="ownerContext">Owner context.</param>
        /// <returns>An editor or null.</returns>
        public override EmbeddableEditorBase GetEditor(object ownerContext)
        {
            return this.EditorWithCombo;
        }

        #endregion // GetEditor

        #region DesignMode

        /// <summary>
        /// Indicates whether control is in design mode.
        /// </summary>
        public override bool DesignMode
        {
            get { return false; }
        }

        #endregion // DesignMode

        #region GetValue

        /// <summary>
        /// Returns the path of the selected location.
        /// </summary>
        public override object GetValue(object ownerContext)
        {
            // The owner context should be the selected location.
            //
            UltraNavigationBarLocation location = ownerContext as UltraNavigationBarLocation;
            // Gives the edit-mode form of the path, the same format OnBeforeEnterEditMode offers
            // to EnteringEditMode handlers.
            return location.GetFullPath(FullPathFormat.EditMode);
        }

        #endregion // GetValue

        #region GetDataType

        /// <summary>
        /// Returns the data type of the path.
        /// </summary>
        public override Type GetDataType(object ownerContext)
        {
            return typeof(string);
        }

        #endregion // GetDataType

        #region GetImageTransparentColor

        /// <summary>
        /// Returns the transparent color for images.
        /// </summary>
        public override Color GetImageTransparentColor(object ownerContext)
        {
            return Color.Transparent;
        }

        #endregion // GetImageTransparentColor

        #region GetValueList

        /// <summary>
        /// Gets the valuelist. The valuelist will contain all the visible locations of the selected
        /// location's parent.
        /// </summary>
        public override IValueList GetValueList(object ownerContext)
        {
            return this.ValueList;
        }

        #endregion // GetValueList

        #region GetSizeOfImages
        /// <summary>
        /// Returns images that can be drawn in the editor element drawing area. Returns empty size.
        /// </summary>
        public override bool GetSizeOfImages(object ownerContext, out Size sizeOfImages)
        {
            sizeOfImages = Size.Empty;
            return true;
        }

        #endregion // GetSizeOfImages

        #region IsEnabled

        /// <summary>
        /// Indicates the enabled state of the control.
        /// </summary>
        public override bool IsEnabled(object ownerContext)
        {
            return this.navigationBar.Enabled;
        }

        #endregion // IsEnabled

        #region IsReadOnly

        /// <summary>
        /// Returns false.
        /// </summary>
        public override bool IsReadOnly(object ownerContext) 
        {
            return false;
        }

        #endregion // IsReadOnly

        #region ResolveAppearance

        /// <summary>
        /// Called to resolve the appearance for editmode area.
        /// </summary>
        public override bool ResolveAppearance(
            object ownerContext, 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, 
            EmbeddableEditorArea area,
            bool hotTracking, 
            string customArea)
        {
            // Text and image areas take the bar's edit-mode control appearance, and the drop-down
            // button takes the previous-locations list appearance; any other area returns false
            // because nothing was resolved here.
            if ( area == EmbeddableEditorArea.Text ||
                 area == EmbeddableEditorArea.Image )
            {
                this.navigationBar.AppearanceManager.ResolveControlAppearance(ref appearance, ref requestedProps, ControlUIState.EditMode);
                return true;
            }
            else if ( area == EmbeddableEditorArea.DropDownButton )
            {
                this.navigationBar.AppearanceManager.ResolvePreviousLocationsDropDownListAppearance(ref appearance, ref requestedProps);
                return true;
            }

            return false;
        }

        #endregion // ResolveAppearance

        #region GetControl

        /// <summary>
        /// Returns the navigationbar.
        /// </summary>
        public override Control GetControl(object ownerContext) 
        { 
            return this.navigationBar; 
        }

        #endregion // GetControl

        #region GetBorderStyle

        /// <summary>
        /// Returns the border style of the editor.
        /// </summary>
        public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
        {
            borderStyle = UIElementBorderStyle.None;
            return true;
        }

        #endregion // GetBorderStyle

        #region ShouldDrawFocus

        /// <summary>
        /// Returns false.
        /// </summary>
        public override bool ShouldDrawFocus(object ownerContext)
        {
            return false;
        }

        #endregion // ShouldDrawFocus

        #region OnEditorBeforeEnterEditMode

        /// <summary>
        /// Called before the editor enters edit mode.
        /// </summary>
        protected override bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
        {
            // Clears any path left over from an earlier session, then hooks the editor's events so
            // OnBeforeEnterEditMode sees this attempt; no check of its own blocks entry.
            this.editModeNavigationPath = null;
            this.HookEditorEvents(editor, true);

            return true;
        }

        #endregion // OnEditorBeforeEnterEditMode

        #region GetDisplayStyle

        /// <summary>
        /// Returns the editmode element display style.
        /// </summary>
        public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
        {
            return EmbeddableElementDisplayStyle.TextImageAndButton;
        }

        #endregion // GetDisplayStyle

        #region OnLeaveEditor

        public override void OnLeaveEditor(EmbeddableEditorBase editor)
        {
            base.OnLeaveEditor(editor);

            // Leaving the editor commits the text rather than discarding it, so the path still
            // goes through OnBeforeExitEditMode's lookup and events.
            this.EndEdit(false, true);
        }

        #endregion // OnLeaveEditor

        #endregion // Base Class Overrides

        #region EditorWithCombo

        /// <summary>
        /// Created on first use with the drop-down button always shown; the combo events are hooked
        /// once here and unhooked only in Dispose.
        /// </summary>
        internal EditorWithCombo EditorWithCombo
        {
            get
            {
                if (this.editorWithCombo == null)
                {
                    this.editorWithCombo = new EditorWithCombo(this);
                    this.editorWithCombo.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                    this.HookEditorWithComboEvents(true);
                }

                return this.editorWithCombo;
            }
        }
        #endregion // EditorWithCombo

        #region HookEditorWithComboEvents

        /// <summary>
        /// Works on the field directly, so the editor must already exist; the EditorWithCombo
        /// getter and Dispose are the only callers, and both ensure that.
        /// </summary>
        private void HookEditorWithComboEvents(bool hook)
        {
            if (hook)
            {
                editorWithCombo.BeforeDropDown += new CancelEventHandler(this.OnBeforeDropDown);
                editorWithCombo.AfterCloseUp +=     new EventHandler(this.OnAfterCloseUp);

                editorWithCombo.SelectionChangeCommitted += new EventHandler(this.OnSelectionChangeCommitted);
            }
            else
            {
                editorWithCombo.BeforeDropDown -= new CancelEventHandler(this.OnBeforeDropDown);
                editorWithCombo.AfterCloseUp -= new EventHandler(this.OnAfterCloseUp);

                editorWithCombo.SelectionChangeCommitted -= new EventHandler(this.OnSelectionChangeCommitted);
            }
        }

        #endregion // HookEditorWithComboEvents

        #region ValueList

        /// <summary>
        /// The the value list associated with the editor.
        /// </summary>
        internal ValueList ValueList
        {
            get 
            {
                if (this.valueList == null)
                {
                    // Right-aligned and showing full formatted text; its width and maximum item
                    // count are set just before each drop-down.
                    this.valueList = new ValueList();
                    this.valueList.DropDownListAlignment = DropDownListAlignment.Right;
                    this.valueList.DisplayStyle = ValueListDisplayStyle.DisplayFullFormattedText;
                }

                return this.valueList;
            }
        }

        #endregion // ValueList

        #region IsDroppedDown, IsInEditMode

        internal bool IsInEditMode
        {
            get
            {
                // Reports false when no editor has been created, without creating one.
                return this.editorWithCombo != null
                    && this.editorWithCombo.IsInEditMode;
            }
        }

        internal bool IsDroppedDown
        {
            get
            {
                return this.editorWithCombo != null
                    && this.editorWithCombo.IsDroppedDown;
            }
        }
        #endregion // IsDroppedDown, IsInEditMode

        #region Event handlers

        #region HookEditorEvents

        /// <summary>
        /// A null editor is ignored. Hooking and unhooking must come in pairs, because hooking
        /// twice without unhooking would make every event arrive twice.
        /// </summary>
        internal void HookEditorEvents(EmbeddableEditorBase editor, bool hook)
        {
            if ( null == editor )
                return;

            if (hook)
            {
                editor.BeforeEnterEditMode  += new CancelEventHandler(this.OnBeforeEnterEditMode);
                editor.AfterEnterEditMode   += new EventHandler(this.OnAfterEnterEditMode);

                editor.BeforeExitEditMode   += new BeforeExitEditModeEventHandler(this.OnBeforeExitEditMode);
                editor.AfterExitEditMode    += new EventHandler(this.OnAfterExitEditMode);

                editor.KeyDown     += new KeyEventHandler(this.OnKeyDown);
                editor.KeyPress    += new KeyPressEventHandler(this.OnKeyPress);
                editor.KeyUp       += new KeyEventHandler(this.OnKeyUp);

                editor.ValueChanged += new EventHandler(this.OnValueChanged);

            }
            else
            {
                editor.BeforeEnterEditMode  -= new CancelEventHandler(this.OnBeforeEnterEditMode);
                editor.AfterEnterEditMode   -= new EventHandler(this.OnAfterEnterEditMode);

                editor.BeforeExitEditMode   -= new BeforeExitEditModeEventHandler(this.OnBeforeExitEditMode);
                editor.AfterExitEditMode    -= new EventHandler(this.OnAfterExitEditMode);

                editor.KeyDown     -= new KeyEventHandler(this.OnKeyDown);
                editor.KeyPress    -= new KeyPressEventHandler(this.OnKeyPress);
                editor.KeyUp       -= new KeyEventHandler(this.OnKeyUp);

                editor.ValueChanged -= new EventHandler(this.OnValueChanged);
            }
        }

        #endregion // HookEditorEvents

        #region OnBeforeDropDown

        private void OnBeforeDropDown(object sender, CancelEventArgs e)
        {
            ValueList valueList = this.ValueList;
            // The width and item count are read from the bar each time, so changes to them take
            // effect at the next drop-down.
            valueList.DropDownListWidth = this.navigationBar.Metrics.PreviousLocationsDropDownListWidth;
            valueList.MaxDropDownItems  = this.navigationBar.PreviousLocationsMaxDropDownItems;

            this.navigationBar.PreviousLocations.PopulateValueList(valueList, ref this.previousLocationsCollectionVersion);

            // There's nothing in the value list. Don't drop-down.
            //
            if ( valueList.ValueListItems.Count == 0 )
                e.Cancel = true;
        }

        #endregion // OnBeforeDropDown

        #region OnAfterCloseUp

        private void OnAfterCloseUp(object sender, EventArgs e)
        {
            // The button's look depends on whether the list is open, so it is redrawn once the
            // list closes.
            this.navigationBar.RefreshPreviousLocationsDropDownButton();
        }

        #endregion // OnAfterCloseUp

        #region OnSelectionChangeCommitted

        private void OnSelectionChangeCommitted(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
            // Commits only when the selection came from the open list; EndEdit then records the
            // dropped-down state, so the change is reported as a DropDownList change.
            if (null != editor && editor.IsDroppedDown)
                this.EndEdit(false, true);
        }
        #endregion // OnSelectionChangeCommitted

        #region OnKeyDown

        /// <summary>
        /// Called when editor funnels in a key down.
        /// </summary>
        /// <param name="sender">editor sending the event</param>
        /// <param name="e">event args</param>
        internal void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Key events go through the bar's own handlers, so keyboard handling while editing
            // matches the bar's handling outside edit mode.
            this.navigationBar.InternalOnKeyDown(e);
        }

        #endregion // OnKeyDown

        #region OnKeyPress

        /// <summary>
        /// Called when editor funnels in a key press.
        /// </summary>
        /// <param name="sender">editor sending the event</param>
        /// <param name="e">event args</param>
        internal void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            this.navigationBar.InternalOnKeyPress(e);
        }

        #endregion // OnKeyPress

        #region OnKeyUp

        /// <summary>
        /// Called when editor funnels in a key up.
        /// </summary>
        /// <param name="sender">editor sending the event</param>
        /// <param name="e">event args</param>
        internal void OnKeyUp(object sender, KeyEventArgs e)
        {
            this.navigationBar.InternalOnKeyUp(e);
        }

        #endregion // OnKeyUp

        #region OnValueChanged

        private void OnValueChanged(object sender, EventArgs e)
        {
        }

        #endregion // OnValueChanged

        #region OnBeforeEnterEditMode

        internal void OnBeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            // Collapses the bar's expansion state before editing starts, then offers the edit-mode
            // path to EnteringEditMode handlers, which may cancel or replace it.
            this.navigationBar.ExpansionManager.Collapse();

            string path = this.navigationBar.SelectedLocation.GetFullPath(FullPathFormat.EditMode);
            CancelableEditModeEventArgs editModeEvent = new CancelableEditModeEventArgs(path, editor);
            this.navigationBar.EventManager.FireEvent( UltraNavigationBarEventIds.EnteringEditMode, editModeEvent);

            // A handler's cancel is passed straight back to the editor, which then does not enter
            // edit mode.
            e.Cancel = editModeEvent.Cancel;

            if ( !e.Cancel )
            {
                // The handler may have changed NavigationPath, so this value, not the selected
                // location's path, is what the editor will show.
                this.editModeNavigationPath = editModeEvent.NavigationPath;
            }
            else
            {
                // No need to listen if editor is not going in edit mode
                //
                this.HookEditorEvents( editor, false );
            }
        }

        #endregion // OnBeforeEnterEditMode

        #region OnAfterEnterEditMode

        internal void OnAfterEnterEditMode(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            // Selecting all of the text lets the first keystroke replace the whole path; the bar's
            // elements are then dirtied so it redraws in edit mode before EnteredEditMode fires.
            editor.Value = this.editModeNavigationPath;
            editor.SelectAll();

            this.navigationBar.UIElement.DirtyChildElements(true);

            EditModeEventArgs editModeEvent = new EditModeEventArgs();
            this.navigationBar.EventManager.FireEvent( UltraNavigationBarEventIds.EnteredEditMode, editModeEvent );
        }

        #endregion // OnAfterEnterEditMode

        #region OnBeforeExitEditMode

        internal void OnBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
            UltraNavigationBarEventManager eventManager = this.navigationBar.EventManager;

            // Handlers receive the current text and whether changes are being applied; setting
            // Cancel keeps the editor in edit mode.
            ExitingEditModeEventArgs editModeEvent = new ExitingEditModeEventArgs(editor.CurrentEditText, editor, e.ApplyChanges );
            eventManager.FireEvent( UltraNavigationBarEventIds.ExitingEditMode, editModeEvent );
            e.Cancel = editModeEvent.Cancel;

            // Only an exit that applies changes and is not cancelled navigates; a discarded or
            // cancelled exit leaves the selection alone.
            if ( e.ApplyChanges && !e.Cancel )
            {
                this.editModeNavigationPath = editor.CurrentEditText;
                UltraNavigationBarLocation location = this.navigationBar.FromFullPath(this.editModeNavigationPath);
                
                // The text matched no location. If a parse-error handler sets StayInEditMode, the
                // editor shows error.Path with all text selected and the exit is cancelled;
                // otherwise the exit goes ahead and the selection does not change.
                if ( null == location )
                {
                    NavigationPathParseErrorEventArgs error = new NavigationPathParseErrorEventArgs(this.editModeNavigationPath);
                    eventManager.FireNavigationPathParseErrorEvent(error);

                    if (error.StayInEditMode)
                    {
                        editor.Value = error.Path;
                        editor.SelectAll();
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // DropDownList when the exit happened while the list was open, as with a
                    // committed list selection, and Editor when the path was typed.
                    SelectedLocationChangeKind changeKind = this.editorWasDroppedDownWhenExitEditModeWasCalled ? SelectedLocationChangeKind.DropDownList : SelectedLocationChangeKind.Editor;
                    this.navigationBar.SetSelectedLocationHelper( location, changeKind, true, true );

                    // Only when ExitingEditMode handlers ask for it does the location go in at
                    // index 0 of the previous locations.
                    if (editModeEvent.AddToPreviousLocations)
                        this.navigationBar.PreviousLocations.Insert(0, location);
                }
            }
        }

        #endregion // OnBeforeExitEditMode

        #region OnAfterExitEditMode

        internal void OnAfterExitEditMode(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
            // Unhooks this session's handlers, which are hooked again at the next entry, then
            // clears the path, redraws and fires ExitedEditMode.
            this.HookEditorEvents(editor, false);

            this.editModeNavigationPath = null;

            this.navigationBar.UIElement.DirtyChildElements(true);

            EditModeEventArgs editModeEvent = new EditModeEventArgs();
            this.navigationBar.EventManager.FireEvent(UltraNavigationBarEventIds.ExitedEditMode, editModeEvent);
        }

        #endregion // OnAfterExitEditMode

        #endregion // Event handlers

        #region Dispose

        internal void Dispose()
        {
            if (null != this.editorWithCombo)
            {
                // Forces an exit that discards the edit, so teardown never navigates; the combo
                // handlers are removed before the editor is disposed.
                this.EndEdit(true, false);
                this.HookEditorWithComboEvents(false);
                this.editorWithCombo.Dispose();
                this.editorWithCombo = null;
            }

            if ( null != this.embeddableElement )
            {
                this.embeddableElement.Dispose();
                this.embeddableElement = null;
            }

            if ( null != this.valueList )
            {
                this.valueList.Dispose();
                this.valueList = null;
            }
        }

        #endregion // Dispose

        #region BeginEdit

        internal bool BeginEdit(UltraNavigationBarLocation selectedLocation)
        {
            return BeginEdit(selectedLocation, false);
        }

        internal bool BeginEdit(UltraNavigationBarLocation selectedLocation, bool dropDown)
        {
            EditorWithCombo editor = this.EditorWithCombo;

            // The selected location only serves as context if this is the first time the element
            // is built.
            EmbeddableUIElementBase editorElement = this.GetEmbeddableElement(selectedLocation);

            bool result = editor.EnterEditMode(editorElement, true);

            // The drop-down request is dropped when there are no previous locations to show.
            if (dropDown && this.navigationBar.PreviousLocations.Count == 0)
                dropDown = false;

            if (result)
            {
                if (dropDown)
                {
                    // Layout is refreshed before the list opens, so it opens from up-to-date
                    // element positions.
                    UIElement rootElement = this.navigationBar.UIElement;
                    if (null != rootElement)
                    {
                        rootElement.DirtyChildElements(false);
                        rootElement.VerifyChildElements();
                    }

                    editor.DropDown();
                }
            }

            // The result reports only whether edit mode was entered, not whether the list opened.
            return result;
        }

        #endregion // BeginEdit

        #region EndEdit

        /// <summary>
        /// Returns false without doing anything when there is no editor or it is not editing;
        /// otherwise returns ExitEditMode's result. The flag lives only for that call, and finally
        /// clears it even if the exit throws.
        /// </summary>
        internal bool EndEdit(bool forceExit, bool applyChanges)
        {
            if ( null == this.editorWithCombo || !this.editorWithCombo.IsInEditMode )
                return false;

            try
            {
                this.editorWasDroppedDownWhenExitEditModeWasCalled = this.editorWithCombo.IsDroppedDown;
                return this.editorWithCombo.ExitEditMode(forceExit, applyChanges);
            }
            finally
            {
                this.editorWasDroppedDownWhenExitEditModeWasCalled = false;
            }
        }

        #endregion // EndEdit

        #region DropDown

        /// <summary>
        /// Reading EditorWithCombo creates the editor if it is missing. Outside edit mode this
        /// returns false; closing always reports true, and opening returns what editor.DropDown
        /// returns.
        /// </summary>
        internal bool DropDown(bool dropDown)
        {
            bool result = false;

            EditorWithCombo editor = this.EditorWithCombo;
            if ( editor.IsInEditMode )
            {
                if ( dropDown )
                {
                    result = editor.DropDown();
                }
                else
                {
                    result = true;
                    editor.CloseUp();
                }
            }

            return result;
        }

        #endregion // DropDown

        #region GetEmbeddableElement

        /// <summary>
        /// The element is built once against the bar's root element, with this object as its owner.
        /// </summary>
        internal EmbeddableUIElementBase GetEmbeddableElement(object ownerContext)
        {
            if (null == this.embeddableElement)
            {
                EditorWithCombo editor = this.EditorWithCombo;

                this.embeddableElement = editor.GetEmbeddableElement(
                                                            this.navigationBar.UIElement,
                                                            this,
                                                            ownerContext,
                                                            false, false, false, null);
            }

            return this.embeddableElement;
        }
        #endregion // GetEmbeddableElement
    }

    #endregion // NavigationBarEditorOwner Classes
}
