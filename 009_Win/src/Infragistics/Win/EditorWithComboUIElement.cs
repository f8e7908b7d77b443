using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Specialized EditorWithCombo element.
	/// </summary>
	public class EditorWithComboUIElement : EditorWithTextAndDropDownUIElementBase
	{
		#region Private Members

		private EditorWithCombo editorWithCombo;

		#endregion //Private Members

		#region Constructors

		/// <summary>
		/// Constructor for the EditorWithCombo element.
		/// </summary>
		public EditorWithComboUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EditorWithCombo editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
			this.editorWithCombo = editor;
		}

		/// <summary>
		/// Initialization of the EditorWithCombo element.
		/// </summary>
		public override void Initialize( EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			base.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
			this.editorWithCombo = (EditorWithCombo)editor;
		}

		#endregion //Constructors

		#region Methods

		#region Overrides


		/// <summary>
		/// CreateDropDownButton - Create the on the fly drop down button element for the current item
		/// </summary>
		/// <param name="oldElements">oldElements from which we can extract an existing element to reuse</param>
		/// <returns>Returns a UIElement to parent this element beneath</returns>
		protected override EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements)
		{
			EditorWithComboDropDownButtonUIElement editorWithComboDropDownButtonUIElement = UIElement.ExtractExistingElement(oldElements, typeof(EditorWithComboDropDownButtonUIElement), true) as EditorWithComboDropDownButtonUIElement;
			
			if ( null == editorWithComboDropDownButtonUIElement )
				editorWithComboDropDownButtonUIElement = new EditorWithComboDropDownButtonUIElement(this);

			return editorWithComboDropDownButtonUIElement;
		}

		 

		/// <summary>
		/// Returns the alignment of the drop down button
		/// </summary>
		protected internal override ButtonAlignment ButtonAlignment
		{
			get
			{
				return this.editorWithCombo.ButtonAlignment;
			}
		}

		#region ApplyDefaultButtonAppearance

		/// <summary>
		/// Populates the specified structure with the appearance properties of the button.
		/// </summary>
		/// <param name="appData">Structure into which the appearance properties will be placed. Note: The structure will not be reset.</param>
		/// <param name="requestedProps">Flags indicating which appearance properties are being requested.</param>
		protected override void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			EditorWithCombo.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
		}

		#endregion // ApplyDefaultButtonAppearance


		#endregion //Overrides

		#region Private/Internal

		#region IncludeDropDownButton

		/// <summary>
		/// Returns a boolean value indicating if the element should act as a drop down button.
		/// </summary>
		protected override bool IncludeDropDownButton
		{
			get
			{
				// don't include the button if the ButtonDisplayStyle is set to never display
				if (this.editorWithCombo.ButtonDisplayStyle == ButtonDisplayStyle.Never)
					return false;

				// if the ButtonDisplayStyle is set to always, return true
				if (ButtonDisplayStyle.Always == this.editorWithCombo.ButtonDisplayStyle)
					return true;

				// the drop down button of a combo is displayed by default
				if (ButtonDisplayStyle.Default == this.editorWithCombo.ButtonDisplayStyle)
					return true;

				// Use the owner's DrawAsActive setting first.
				DefaultableBoolean drawAsActive = this.Owner.DrawAsActive( this.OwnerContext );

				if ( DefaultableBoolean.True == drawAsActive )
					return true;
				else if ( DefaultableBoolean.False == drawAsActive )
					return false;

				// don't display the button if the editor with combo 
				// doesn't have hottracking enabled
				if ( false == this.Owner.IsHotTrackingEnabled(this.OwnerContext) )
					return false;

				// don't display the button if the mouse is not currently over the editor
				// and the user is not in edit mode
				if (!this.IsMouseOver && ! this.IsInEditMode)
					return false;

				return true;
			}
		}

		#endregion // IncludeDropDownButton

		#endregion //Private/Internal

		#endregion //Methods
	}    

}
