using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Element used to display the checkbox for the item.
	/// </summary>
    public class ValueListItemCheckBoxUIElement : CheckBoxUIElement
    {
		#region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent">Parent <see cref="ValueListItemUIElement"/> of this element</param>
        public ValueListItemCheckBoxUIElement( ValueListItemUIElement parent ) : base( parent )
        {
        }

		#endregion // Constructor

		#region SetCheckState

		internal void SetCheckState(CheckState checkState)
		{
			this.SetCheckState( checkState, true );
		}

		internal void SetCheckState(CheckState checkState, bool setOnElement)
		{
			if (setOnElement)
				this.CheckState = checkState;

			// Update the underlying ValueListItem.
			//
			ValueListItemUIElement itemElement		= this.parentElement as ValueListItemUIElement;

			if ( itemElement != null )
			{
				itemElement.ValueListItem.CheckState	= this.CheckState;

				// Force the MRU items to redraw.
				//
				ValueListDropDown dropDown = this.Control as ValueListDropDown;

				if ( dropDown != null && dropDown.MRUItems.Count > 0 )
				{
					UIElement controlElement = this.ControlElement;

					if ( controlElement != null )
						controlElement.DirtyChildElements( true );
				}
			}
		}
		#endregion //SetCheckState

		#region OnCheckStateChange
		/// <summary>
		/// Invoked when the check state has been changed.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			this.SetCheckState(this.CheckState, false);
			base.OnCheckStateChange();
		}
		#endregion //OnCheckStateChange

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse is down over this element.
		/// </summary>
		/// <param name="e">MouseEventArgs instance containing the event data.</param>
		/// <param name="adjustableArea">True if the point is situated in a resizable part of the element</param>
		/// <param name="captureMouseForElement">An out-parameter that allows the element to specify that it should get focus, based on the underlying implementation.</param>
		/// <returns>A boolean indicating whether further custom or standard actions should be aborted</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Record that the mouse was pressed over the checkbox so the
			// item element can tell in the mouse up.
			//
			if ( e.Button == MouseButtons.Left )
			{
				ValueListDropDown dropDown = this.Control as ValueListDropDown;

				if (dropDown != null)
					dropDown.LastMouseDownWasOnCheckBox = true;
			}

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion //OnMouseDown

		#region OnControlFocus
		/// <summary>
		/// Hides the OnControlFocus implementation since the dropdown typically does not
		/// want it to take focus.
		/// </summary>
		/// <param name="controlElement">Ancestor element used to determine modal appearance</param>
		protected override void OnControlFocus(ref ControlUIElementBase controlElement)
		{
		}

		#endregion //OnControlFocus
	}
}
