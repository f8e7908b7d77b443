using System;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The derived class of the EditorWithTextOwner.
	/// The <see cref="EmbeddableEditorOwnerBase"/> class is passed on the 
	/// <see cref="EmbeddableEditorBase.BeginEdit(EmbeddableEditorOwnerBase,Object)"/>
	/// API and is implemented by different owning objects. An editor needs the 
	/// owning object in order to retrieve the data to edit, and to 
	/// persist the result of the editing operation.
	/// </summary>
	public class EditorWithTextOwner : TextEditorControlOwnerBase
	{		
		#region Private Vars
		private UltraTextEditor control;
		private EditorWithText editor;
		#endregion // Private Vars

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control"></param>
		public EditorWithTextOwner( UltraTextEditor control ) : base(control)
		{
			// ssp 1/3/05 - BR08616
			// Added null check.
			//
			if ( null == control )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_3") );

			// Save the main editor's control
			this.control = control;
			this.editor = control.ControlEditor;
		}
		#endregion // Constructor

		#region GetPasswordChar
		/// <summary>
		/// Returns the password character to use.
		/// </summary>
		/// <param name="ownerContext">The context that was set in <see cref="EmbeddableEditorBase.BeginEdit(Object)(EmbeddableEditorOwnerBase, Object)"/></param>
		/// <param name="passwordChar">The desired password character.</param>
		/// <returns>True to indicate that a change is desired otherwise false to indicate no changes desired.</returns>
		/// <remarks>
		/// This method is called by an internal implementation of <see cref="EditorWithText"/> to set
		/// the password-like replacement character for a user input field. Note that the desired character
		/// is returned in the passwordChar argument even if the value could not be determined during the
		/// call to the GetPasswordChar() method.
		/// </remarks>
		public override bool GetPasswordChar(object ownerContext, out char passwordChar)
		{
            // SSP
            // Moved the logic down into the TextEditor itself to avoid code duplication
			passwordChar = this.control.PasswordChar;
			return true;
		}
		#endregion // GetPasswordChar

		
		#region GetSpellChecker
		/// <summary>
		/// Returns the SpellChecker to be used with a given instance of context.
		/// </summary>
		/// <param name="ownerContext">The context that was set in <see cref="EmbeddableEditorBase.BeginEdit(Object)(EmbeddableEditorOwnerBase, Object)"/></param>
		/// <returns>The <see cref="UltraSpellChecker0"/> to use or null if not assigned.</returns>
		public override IUltraSpellChecker GetSpellChecker(object ownerContext)
		{
            return this.control.SpellChecker;
		}
		#endregion // GetSpellChecker

		#region WrapText
		/// <summary>
		/// Method used to identify if the embeddable editor owner supports wrapping.
		/// </summary>
		/// <param name="ownerContext">The context that was set in <see cref="EmbeddableEditorBase.BeginEdit(Object)(EmbeddableEditorOwnerBase, Object)"/></param>
		/// <returns>True if the owner supports wrapping otherwise false.</returns>
		public override bool WrapText(object ownerContext)
		{
			return this.control.WordWrap;
		}
		#endregion // WrapText

		#region DrawAsActive
		/// <summary>
		/// Method used to identify if the text box should draw as though it's active on the screen.
		/// </summary>
		/// <param name="ownerContext">The context that was set in <see cref="EmbeddableEditorBase.BeginEdit(EmbeddableEditorOwnerBase,Object)"/></param>
		/// <returns>If the return value is DefaultableBoolean.True then the editor will draw as though it's active.
		/// If the return value is DefaultableBoolean.False then the editor will draw as though it's inactive.
		/// If the return value is DefaultableBoolean.Default then the editor will draw according to it's DisplayStyle property setting
		/// </returns>
		public override DefaultableBoolean DrawAsActive(object ownerContext)
		{
			// If we are in design mode, disabled state is not displayed.
			if ( this.DesignMode )
				return DefaultableBoolean.True;

			// If the control is disabled, the text box is inactive
			if ( !control.Enabled )
				return DefaultableBoolean.False;

			// SSP 4/7/04 - UltraTextEditor Always In Edit Mode
			// When the control is always in edit mode, draw as active when it
			// contains the focus or the mouse is over it.
			// 
			if ( control.AlwaysInEditMode && EmbeddableElementDisplayStyle.VisualStudio2005 != control.DisplayStyleResolved )
            {
                // MRS NAS v7.3
                // DrawAsActive is called to determine whether the text
                // in this control should display as inactive (grey) or 
                // as active (blackOrWhate)
                // Both the control's Focused flag and its IsMouseOverElement
                // routine come back false when the mouse is hovering over
                // the editor while in AlwaysInEditMode. BUT, the EmbeddableEditor
                // reports that its IsHotTracking flag is set, so that needs to be
                // taken into account.
                //
				if ( control.ContainsFocus )
					return DefaultableBoolean.True;

				UltraTextEditorUIElement element = this.control.UIElement;
				if ( element != null )
				{
					if ( element.IsMouseOverElement)
						return DefaultableBoolean.True;
					else
						return DefaultableBoolean.False;
				}
			}

			Form parentForm			= TextEditorControlBase.GetParentForm(control);

			// Unless the display style is VisualStudio2005, draw as inactive when the control is not on the active form
			if( EmbeddableElementDisplayStyle.VisualStudio2005 != control.DisplayStyleResolved && ! Utilities.IsControlOnActiveForm( control ))
				return DefaultableBoolean.False;			

			// Return default otherwise.
			return DefaultableBoolean.Default;
		}
		#endregion // DrawAsActive

		#region GetTextBoxScrollbars
		/// <summary>
		/// Returns a value indicating which scrollbars to show.
		/// </summary>
		/// <param name="ownerContext">The context that was set in <see cref="EmbeddableEditorBase.BeginEdit(Object)(EmbeddableEditorOwnerBase, Object)"/></param>
		public override ScrollBars GetTextBoxScrollBars(object ownerContext)
		{
			return control.Scrollbars;
		}
		#endregion // GetTextBoxScrollbars
		#region IsKeyMapped method

		//JM-690 IsKeyMapped override. 
		//
		// JJD 1/9/03
		// Only handle tab keys if we are multiline and accepts tab
		// is true. Otherwise let the base editor class handle mapping
		//
		/// <summary>
		/// Used to determine if a key is mapped to an action.  
		/// Returns true if the key is mapped which causes it to be skipped 
		/// during the input callback (OnKeyPress).
		/// </summary>
		/// <param name="keyData">Flags of the key pressed</param>
		/// <param name="element">element in focus or a child of the element in focus</param>
		public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			// SSP 2/4/03
			// Address the multiline case as previously we didn't handle it and it would
			// result in an unhandled exception.
			//
			if ( System.Windows.Forms.Keys.Tab == keyData && control.AcceptsTab && control.Multiline )
				return false;

			// return true so the text box doesn't process the tab
			if((Keys.Tab == keyData || ( ( Keys.Tab | Keys.Shift ) == keyData)))
				return true;

			// SSP 1/11/06 BR08660
			// If the control is multiline and AcceptsReturn is true then 
			// return false so the item gets passed down onto the editor's
			// edit control and enter key can type new lines into the text.
			// 
			if ( Keys.Return == keyData && control.Multiline && control.AcceptsReturn )
				return false;

			// SSP 4/15/04
			// Space is used by checkbox editors to toggle the state.
			//
			if ( Keys.Space == ( Keys.KeyCode & keyData ) )
				return false;

			if ( control.InternalIsInputKey( keyData ) )
				return true;

			return false;
		}
		#endregion IsKeyMapped method
	

	}
}
