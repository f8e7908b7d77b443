using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// Drop down button element used by the date time editor.
	/// </summary>
	public class DateTimeEditorDropDownButtonUIElement : EditorWithComboDropDownButtonUIElement
	{
		private EmbeddableUIElementBase editorElement;

		/// <summary>
		/// Editor combo button UIElement constructor
		/// </summary>
		/// <param name="parentElement"></param>
		public DateTimeEditorDropDownButtonUIElement( EmbeddableUIElementBase parentElement )
			: base( parentElement )
		{
            this.editorElement = parentElement;
		}

        /// <summary>
        /// Indicates if the element should be aligned to the left side of the container rect.
        /// </summary>
        protected override bool AlignedLeft
        {
            get
            {
                if ( this.editorElement != null )
                {
                    DateTimeEditor timeEditor = this.editorElement.Editor as DateTimeEditor;

                    if ( timeEditor != null )
                        return timeEditor.DropDownButtonAlignment == ButtonAlignment.Left;
                }

                return base.AlignedLeft;
            }
        }

        /// <summary>
        /// Called when the left mouse button is depressed.
        /// </summary>
        /// <param name="e">Details about the event</param>
        /// <param name="adjustableArea">Indicates if the mouse is over the adjustable area of an element</param>
        /// <param name="captureMouseForElement">Handle to set if the element should receive future mouse events before other elements</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e,
            bool adjustableArea,
			ref UIElement captureMouseForElement )
		{
			bool processed = false;

			processed = this.editorElement.RaiseMouseDownEvent(this, e, true); 

			if ( e.Button == MouseButtons.Left )
			{
				DateTimeEditor editor = this.editorElement.Editor as DateTimeEditor;

				if ( ! editor.IsInEditMode )
					if ( this.editorElement.Owner.EnterEditModeOnClick( 
						this.editorElement.OwnerContext ) )
					{
						editor.EnterEditMode( this.editorElement );
                        
						if ( ! editor.IsInEditMode )
							return processed;
					}

				if ( editor.IsInEditMode )
				{
					if ( this.editorElement == editor.ElementBeingEdited )
					{
						Control control = editorElement.Owner.GetControl( this.editorElement.OwnerContext );

						if ( control != null && ! control.ContainsFocus )
						{
                            if ( ! control.Focus() )
                                editor.ExitEditMode( true, true );
						}
					}

					if ( editor.IsInEditMode )
						editor.DropDown();

					return processed;
				}

				return processed;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
	}
}
