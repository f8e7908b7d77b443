#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;


#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// EmbeddableTextBox derived class. NOTE : This class
	/// functions as the main TextBox class for the Infragistic controls.
	/// </summary>
	[ComVisible( false )]
	[ToolboxItem( false )]
	public class EmbeddableTextBoxWithUIPermissions : EmbeddableTextBox
	{
		#region Constants

		private const int WM_CANCELMODE				= 0x1F;
		private const int WM_KEYDOWN				= 0x100;
		private const int WM_KEYUP					= 0x101;
		private const int WM_CHAR					= 0x102;
		private const int WM_IME_STARTCOMPOSITION	= 0x10D;
		private const int WM_IME_ENDCOMPOSITION		= 0x10E;
		private const int WM_IME_COMPOSITION		= 0x10F;
		private const int WM_LBUTTONDOWN			= 0x201;
		private const int WM_LBUTTONDBLCLK			= 0x203;
		private const int WM_PASTE					= 0x302;
		private const int UWM_SIMULATE_LBUTTONDOWN	= 0x500;

		#endregion // Constants

		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public EmbeddableTextBoxWithUIPermissions() { }

		/// <summary>
		/// Constructor. Pass in owning Editor.
		/// </summary>
		/// <param name="owningEditor">Owning editor</param>
		public EmbeddableTextBoxWithUIPermissions( EditorWithText owningEditor )
			: base( owningEditor ) { }
		#endregion // Constructor

		#region ConvertPointToLParam

		internal static long ConvertPointToLParam( Point pt )
		{
			return pt.X | ( pt.Y << 16 );
		}

		#endregion ConvertPointToLParam

		#region SimulateLButtonDown

		internal void SimulateLButtonDown()
		{
			bool oldInSimulateMouseDown = this.inSimulateMouseDown;

			this.inSimulateMouseDown = true;

			try
			{
				// If the left button is still down, then we need to pretend that it was just pressed
				//
				// Check to see whether the left button is still down, because sometimes when the first
				// windows form is displayed, we get Mouse Up message BEFORE the mouse-down message can be
				// processed. 
				if ( Control.MouseButtons == MouseButtons.Left )
				{
					Point cursorLoc = Control.MousePosition;
					
					if ( this.OwningElement.Editor.ElementBeingEdited != null )
						cursorLoc = this.PointToClient( cursorLoc );

					// Encode the the mouse pos into lParam.
					//
					long mousePos = ConvertPointToLParam( cursorLoc );
					// This Windows Message mechanism is a very fragile one and prone to crashes,
					// so it is wrapped in a try/catch.
					NativeWindowMethods.SendMessage( this.Handle, UWM_SIMULATE_LBUTTONDOWN, IntPtr.Zero, new IntPtr( mousePos ) );
				}
			}
			catch{}
			finally
			{
				this.inSimulateMouseDown = oldInSimulateMouseDown;
			}
		}

		#endregion //SimulateLButtonDown

		#region CancelMode

		internal void CancelMode()
		{
			try
			{
				NativeWindowMethods.SendMessage(this.Handle, WM_CANCELMODE, IntPtr.Zero, IntPtr.Zero);
			}
			catch{}
		}

		#endregion //CancelMode

		#region ProcessKeyMessage

		// Calls IsKeyMapped and exits early in case the key is mapped through
		// the owner's key action mappings.
		//
		/// <summary>
		/// Overridden. Processes the specified Windows message.
		/// </summary>
		/// <param name="msg">by reference</param>
		/// <returns>Whether or not the message has ben processed.</returns>
		protected override bool ProcessKeyMessage(ref Message msg)
		{
			bool propagateMessage	= false;

			switch ( msg.Msg )
			{
				case WM_KEYDOWN:
				{
					this.lastProcessedDialogKeyChar = '\0';

					if ( ( msg.WParam == new IntPtr((int)Keys.Return) && this.ProcessEnterKeyAsChar )
						||
						( msg.WParam == new IntPtr((int)Keys.Tab) && this.ProcessTabKeyAsChar ) )
					{
						return base.ProcessKeyMessage( ref msg );
					}

					Keys keyData = Keys.None;

					if ( !this.GetKeyDataFromIntPtr( msg.WParam, out keyData ) )
						return base.ProcessKeyMessage( ref msg );

					if ( this.ShouldProcessDialogKey( keyData )
						&&
						this.ProcessDialogKey( keyData ) )
					{
						this.lastProcessedDialogKeyChar = (char)(int)msg.WParam;
						return true;
					}				

					propagateMessage = this.ProcessKeyPreview( ref msg );

					// Only call the OnKeyDown methods if the key was not already processed
					// in the ProcessKeyPreview method (this prevents calling OnKeyDown multiple times)
					//
					if ( !propagateMessage )
						this.OnKeyDown( CreateKeyEventArgs( keyData ) );

					return true;
				}
						
				case WM_CHAR:
				{
					if (this.OwningElement == null)
						return true;

					if ( msg.WParam == new IntPtr((int)Keys.Return)
						&&
						this.ProcessEnterKeyAsChar )
					{
						return base.ProcessKeyMessage( ref msg );
					}

					if ( msg.WParam == new IntPtr((int)Keys.Tab)
						&&
						this.ProcessTabKeyAsChar )
					{
						return base.ProcessKeyMessage( ref msg );
					}

					// If the pressed key is mapped then don't process the message.
					//
					if ( msg.WParam == new IntPtr( (int)Keys.Space ) &&
						null != this.OwningElement )
					{
						Keys keyCode = Keys.Space | Control.ModifierKeys;
						if ( this.OwningElement.Owner.IsKeyMapped( keyCode, this.OwningElement ) )
							return true;
					}

					char keyChar = '\0';

					if ( !GetCharFromIntPtr( msg.WParam, out keyChar ) )
						return base.ProcessKeyMessage( ref msg );

					if ( this.lastProcessedDialogKeyChar == keyChar )
					{
						// If we previously processed this key as a dialog key
						// then get out of here
						//
						this.lastProcessedDialogKeyChar = '\0';
						return true;
					}
					else
					{
						this.lastProcessedDialogKeyChar = '\0';
					}

					propagateMessage = this.ProcessKeyPreview( ref msg );
                    
					// Only call the OnKeyPress methods if the key was not already processed
					// in the ProcessKeyPreview method
					//
					if ( !propagateMessage )
						this.OnKeyPress( new KeyPressEventArgs( keyChar ) );

					return true;
				}
					
				case WM_KEYUP:
				{
					this.lastProcessedDialogKeyChar = '\0';

					if (this.OwningElement == null)
						return true;

					if ( msg.WParam == new IntPtr((int)Keys.Return)
						&&
						this.ProcessEnterKeyAsChar )
					{
						return base.ProcessKeyMessage( ref msg );
					}

					if ( msg.WParam == new IntPtr((int)Keys.Tab)
						&&
						this.ProcessTabKeyAsChar )
					{
						return base.ProcessKeyMessage( ref msg );
					}

					Keys keyData = Keys.None;

					if ( !this.GetKeyDataFromIntPtr( msg.WParam, out keyData ) )
						return base.ProcessKeyMessage( ref msg );
									
					propagateMessage = this.ProcessKeyPreview( ref msg );

					// Only call the OnKeyUp method if the key was not already processed
					// in the ProcessKeyPreview method
					//
					if ( !propagateMessage )
						this.OnKeyUp( CreateKeyEventArgs( keyData ) );

					return true;
				}
			}

			// For all other messages outside the ones
			// we consume above, take the default branch and just
			// return the default value calling the base method
			//
			return base.ProcessKeyMessage( ref msg );		
		}

		#endregion //ProcessKeyMessage

		#region GetKeyDataFromIntPtr

		private bool GetKeyDataFromIntPtr( IntPtr val, out Keys keyData )
		{
			if ( null == this.OwningElement )
			{
				keyData = Keys.None;
				return false;
			}

			if ( val == new IntPtr( (int)Keys.Tab ) )
			{
				keyData = Keys.Tab | Control.ModifierKeys;
				return this.OwningElement.Owner.IsKeyMapped( keyData, this.OwningElement );
			}
			else if ( val == new IntPtr( (int)Keys.Escape ) )
			{
				keyData = Keys.Escape | Control.ModifierKeys;
				return this.OwningElement.Owner.IsKeyMapped( keyData, this.OwningElement );
			}
			else if ( val == new IntPtr( (int)Keys.Return ) )
			{
				keyData = Keys.Return | Control.ModifierKeys;
				return this.OwningElement.Owner.IsKeyMapped( keyData, this.OwningElement );
			}
			else
			{
				keyData = Keys.None;
				return false;
			}
		}

		#endregion //GetKeyDataFromIntPtr
	
		#region GetCharFromIntPtr

		private static bool GetCharFromIntPtr( IntPtr val, out char keyChar )
		{
			if ( val == new IntPtr( (int)Keys.Tab ) || val == new IntPtr((int)Keys.Escape) || val == new IntPtr((int)Keys.Return) )
			{
				keyChar = (char)(int)val;
				return true;
			}
			else
			{
				keyChar = '\0';
				return false;
			}
		}

		#endregion //GetCharFromIntPtr

		#region ShouldProcessDialogKey

		private bool ShouldProcessDialogKey( Keys keyData )
		{
			// we don't want to process ESC, RETURN and TAB here if someone
			// has mapped the corresponding dialog keys in the key action mappings
			
			if ( null == this.OwningElement )
				return true;

			return !this.OwningElement.Owner.IsKeyMapped( keyData, this.OwningElement );
		}

		#endregion //ShouldProcessDialogKey

		#region CreateKeyEventArgs

		internal static KeyEventArgs CreateKeyEventArgs( Keys keyData )
		{
			Keys keyCode = keyData | (Control.ModifierKeys & Keys.Control);
			keyCode |=(Control.ModifierKeys & Keys.Shift);
			keyCode |=(Control.ModifierKeys & Keys.Alt);

			return new KeyEventArgs( keyCode );
		}


		#endregion //CreateKeyEventArgs

		#region OwningFormHasAcceptButton

		internal bool OwningFormHasAcceptButton
		{
			get
			{
				try
				{
					// We need to make sure that the code executes in full trust.
					// Use portions inside this try block inside a UIPermission.Assert.
					//
					UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
					uiPermission.Assert( );

					Form owningForm = this.FindForm( );

					if ( owningForm != null && owningForm.AcceptButton != null )
					{
						return true;
					}
				}
				catch{}

				return false;
			}
		}

		#endregion //OwningFormHasAcceptButton	
    
		#region ProcessEnterKeyAsChar

		internal bool ProcessEnterKeyAsChar
		{
			get
			{
				// Only process the return key as a char if the Editor is 
				// multiline - prevents a situation
				// in which the return key is not processed at all.
				//
				if (!this.Multiline)
					return false;

				// If the multiline editor is really supposed to behave like a 
				// single line text box, because the AcceptsReturn is false and
				// there is an accept button on the form, don't process the return key
				// as a char.
				//
				if ((!this.AcceptsReturn) && this.OwningFormHasAcceptButton)
					return false;
                
				if (this.OwningElement == null)
					return false;

				Keys keyData = Keys.Return;
				keyData |= Control.ModifierKeys;

				if ( this.OwningElement.Owner.IsKeyMapped( keyData, this.OwningElement ) )
					return false;

				return true;
			}
		}

		#endregion //ProcessEnterKeyAsChar

		#region ProcessTabKeyAsChar

		internal bool ProcessTabKeyAsChar
		{
			get
			{
				// Only process the tab key as a char if the Editor is 
				// multiline and accepts tabs.
				//
				if ( !this.Multiline )
					return false;

				if ( !this.AcceptsTab )
					return false;
                
				if ( null == this.OwningElement )
					return false;

				Keys keyData = Keys.Tab;
				keyData |= Control.ModifierKeys;

				if ( this.OwningElement.Owner.IsKeyMapped( keyData, this.OwningElement ) )
					return false;

				return true;
			}
		}

		#endregion //ProcessTabKeyAsChar

		#region IsFullTrust

		// Editors always report full trust since we need full trust for some of the
		// members we need to use.
		// 
		internal override bool IsFullTrust 
		{
			get
			{
				return true;
			}
		}

		#endregion // IsFullTrust

		#region WndProc

		/// <summary>
		/// Overridden. Processes Windows messages.
		/// </summary>
		/// <param name="m">The message to process.</param>
		protected override void WndProc( ref Message m )
		{
			switch ( m.Msg )
			{
				case WM_LBUTTONDOWN:
				{
					// A button down that closely follows a simulated button down
					// is treated as a double click.
					// 
					TimeSpan doubleClickTime = DateTime.Now - last_UWM_SIMULATE_LBUTTONDOWN_message;

					if ( doubleClickTime.TotalMilliseconds <= SystemInformation.DoubleClickTime )
						m.Msg = WM_LBUTTONDBLCLK;

					last_UWM_SIMULATE_LBUTTONDOWN_message = DateTime.MinValue;

					break;
				}

				case UWM_SIMULATE_LBUTTONDOWN:

					// Track the time when we receive simulate wm_lbuttondown. If we receive
					// a button down, then check to see if the two messages are within a 
					// double click delay.
					// 
					last_UWM_SIMULATE_LBUTTONDOWN_message = DateTime.Now;

					m.Msg = WM_LBUTTONDOWN;
					break;
				case WM_IME_STARTCOMPOSITION:	
					isInIMEComposition = true;
					break;
				case WM_IME_ENDCOMPOSITION:	
					isInIMEComposition = false;
					break;
				case WM_IME_COMPOSITION:
					this.CallBaseWndProcWithIgnoreTextChanged( ref m );
					return;
				case WM_PASTE:

					// Ignore the text changes if there is no text on the clipboard.
					//
					if ( false == Clipboard.ContainsData( DataFormats.Text ) )
					{
						this.CallBaseWndProcWithIgnoreTextChanged( ref m );
						return;
					}

					break;
			}
			
			base.WndProc( ref m );
		}

		/// <summary>
		/// Returns true while a mouse down is being simulated.
		/// </summary>
        protected override bool IsSimulatingMouseDown
        {
            get { return this.inSimulateMouseDown; }
        }

		private void CallBaseWndProcWithIgnoreTextChanged( ref Message m )
		{
			bool ignoreTextChanged = this.ignoreTextChanged;
			this.ignoreTextChanged = true;

			try
			{
				base.WndProc( ref m );
			}
			finally
			{
				this.ignoreTextChanged = ignoreTextChanged;
			}
		}

		private static DateTime last_UWM_SIMULATE_LBUTTONDOWN_message = DateTime.MinValue;

		#endregion // WndProc

		#region OnIgnoreTextChanged

		// Backtab and tab are supposed to move to the
		// previous and next edit respectively. Keep track of the last
		// processed dialog key (well the dialog char to be more precise),
		// so when we handle the WM_CHAR in the ProcessKeyMessage, we can
		// tell whether the KEYDOWN message was processed.
		// 
		private char lastProcessedDialogKeyChar = '\0';

        #region NAS v9.1 BeforeEnterEditMode

        private bool inSimulateMouseDown = false;

        #endregion NAS v9.1 BeforeEnterEditMode

        private bool ignoreTextChanged = false;

        internal override bool IgnoreTextChanged 
		{
			get{ return this.ignoreTextChanged; }
		}

		#endregion // OnIgnoreTextChanged

		#region IsInIMEComposition

		// Editor could be in IME composition mode. In which case any keys the user pressed
		// specific to IME should not be passed thru to the parent.
		// 
		// Use some native messages to detect when the editor goes into IME composition mode.
		// 
		private bool isInIMEComposition = false;
		
		/// <summary>
		/// Returns true when the editor is in IME composition mode.
		/// </summary>
		internal override bool IsInIMEComposition 
		{
			get 
			{
				return this.isInIMEComposition;
			}
		}

		#endregion // IsInIMEComposition
	}
}
