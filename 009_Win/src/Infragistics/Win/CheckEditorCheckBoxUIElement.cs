using System;
using System.Windows.Forms;

namespace Infragistics.Win
{

	#region ValidateCheckStateEventArgs

	/// <summary>
	/// The event argument used by the ValidateCheckState event
	/// </summary>
	public class ValidateCheckStateEventArgs : System.EventArgs
	{
		private CheckState newCheckState = CheckState.Unchecked;

		/// <summary>
		/// Constructor of the ValidateCheckStateEventArgs class
		/// </summary>
		public ValidateCheckStateEventArgs(CheckState newCheckState)
		{
			this.newCheckState = newCheckState;
		}

		/// <summary>
		/// Gets or sets the proposed new check state
		/// </summary>
		public CheckState NewCheckState
		{
			get
			{
				return this.newCheckState;
			}
			set
			{
				if ( value != this.newCheckState )
				{
					this.newCheckState = value;
				}
			}
		}
	}
	#endregion //ValidateCheckStateEventArgs

	#region CheckEditorCheckBoxUIElement


	/// <summary>
	/// CheckEditorCheckBoxUIElement
	/// </summary>
	public class CheckEditorCheckBoxUIElement : CheckBoxWithImageUIElement
	{
		#region Constructors
		/// <summary>
		/// Initializes a new <b>CheckEditorCheckBoxUIElement</b>.
		/// </summary>
		/// <param name="parentElement"></param>
		public CheckEditorCheckBoxUIElement(UIElement parentElement)
			: base(parentElement)
		{
		}
		#endregion Constructors

		#region CheckUIElement
		private EmbeddableCheckUIElement CheckUIElement
		{
			get { return this.parentElement as EmbeddableCheckUIElement; }
		}
		#endregion CheckUIElement

		#region OnMouseDown
		/// <summary>
		/// Called when the left mouse button is pressed, this method eats the next mouseup message.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns>True if the message should be eaten.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool sendMouseDownToParent = false;

			try
			{
				
				if (this.CheckUIElement != null && this.CheckUIElement.Owner != null && this.CheckUIElement.Owner.DesignMode)
				{
					return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
				}

				// Added support for MouseDown events in embeddable editors
				// Added support for eating mouse down messages
				//
				if ( e.Button == System.Windows.Forms.MouseButtons.Left )
				{
					if ( this.CheckUIElement.RaiseMouseDownEvent(this, e, false) )
					{
						sendMouseDownToParent = this.CheckUIElement.IsInEditMode;
						if ( sendMouseDownToParent )
							base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

						return true;
					}
				
					sendMouseDownToParent = this.CheckUIElement.IsInEditMode;
					if ( sendMouseDownToParent )
						base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

				}
				else 
					return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

				return false;
			}
			finally
			{
				// If the editor is not in edit mode then we don't need to capture the mouse for 
				// this element since we are done handling the mouse event now (i.e. we don't 
				// have to consume a click).  If we capture the mouse, we run the risk of 
				// throwing off where clicking down near edges of the text elements will actually
				// put the editor in edit mode.
				// The added check of e.Button isn't enough to cover the case when you're dragging from a cell that isn't the
				// current (such as in an edit-only cell).  We still want to capture the mouse when dragging a selection in that case. 
				if ( !sendMouseDownToParent && e.Button != MouseButtons.Middle)
					captureMouseForElement = null;
			}
		}
		#endregion OnMouseDown

		#region OnCheckStateChange
		/// <summary>
		/// Called when the UIElement's check state changes.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			// Only cycle to next state if in edit mode
			//
			if (this.CheckUIElement.IsInEditMode)
				this.CheckUIElement.CheckEditor.SetNextState();
		}
		#endregion OnCheckStateChange

		#region PositionChildElements
		/// <summary>
		/// Sets the sizes of the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();
			if (this.textElement != null)
			{
				this.textElement.WrapText = true;
				if (this.CheckUIElement != null)
				{
					bool showHotkeyPrefix = this.CheckUIElement.Owner.ShowHotkeyPrefix(this.CheckUIElement.OwnerContext);
					bool showKeyboardCues = this.CheckUIElement.Owner.ShowKeyboardCues(this.CheckUIElement.OwnerContext);

					// Show the underline on the hotkey when the owner asks
					// for the hotkey prefix to be displayed.
					if (showHotkeyPrefix)
						this.textElement.HotkeyPrefix = showKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;
					else
						this.textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
				}
			}
		}
		#endregion PositionChildElements
	}

	#endregion //CheckEditorCheckBoxUIElement

}
