using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The main UIElement of the UltraScrollBar control
	/// </summary>	
	public class UltraScrollBarControlUIElement : ControlUIElementBase
	{
		private ScrollBarUIElement	scrollBarUIElement = null;	

		/// <summary>
		/// Initializes an instance of the UltraScrollBarControlUIElement
		/// </summary>
		/// <param name="owner">The UltraScrollBar that uses this element</param>
		public UltraScrollBarControlUIElement( UltraScrollBar owner ) : base( owner, owner )
		{
		}		


		#region Accessor Methods

		/// <summary>
		/// Handles the focus case.
		/// </summary>
		/// <param name="msgInfo">Struct containing message information.</param>
		/// <returns>True to end the message, false to allow it to pass on to the next handler.</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			if ( !this.Control.Focused && this.Control.CanSelect )
			{
				try
				{
					if ( DisposableObject.HasSamePublicKey( this.Control.GetType() ) )
						Utilities.FocusControl( this.Control );
					else
						this.Control.Focus();
				}
				catch{}
			}

			return base.OnPreMouseDown( ref msgInfo );
		}

		/// <summary>
		/// The owning control as an UltraScrollBar object
		/// </summary>
		public UltraScrollBar UltraScrollBar
		{
			get{ return (UltraScrollBar)this.Control; }
		}
    #endregion // Accessor Methods

    #region Overridden methods

		/// <summary>
		/// Adds the scroll bar element
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clear the collection first
			//
			this.ChildElements.Clear();

			if ( this.scrollBarUIElement == null || this.scrollBarUIElement.Disposed )
				this.scrollBarUIElement = new ScrollBarUIElement( this, this.UltraScrollBar.ScrollBarInfo );
			scrollBarUIElement.Rect = this.Rect;
			
			// Add the scroll bar UIElement
			//
			this.ChildElements.Add ( this.scrollBarUIElement );    
		}

		/// <summary>
		/// Keyboard mappings that are to be used
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get{ return this.UltraScrollBar.KeyActionMappings; }
		}

		/// <summary>
		/// Returns the current state of the control
		/// </summary>
		protected override long CurrentState
		{
			get{ return (int)this.UltraScrollBar.CurrentState; }
		}

		/// <summary>
		/// Performs the specified action
		/// </summary>
		/// <returns>True if the key mapping action could be performed</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			return this.UltraScrollBar.InternalPerformKeyAction ( (ScrollBarAction)actionCode, shift, control, false );
		}

		#endregion Overridden methods

	}
}
