namespace Infragistics.Win.UltraWinToolbars
{
	//	DeadKeys are characters that are not displayed when inserted into
	//	an internal buffer until some other keystroke comes along (like an accent
	//	key for the language when it's not specific with an accented character). When
	//	we use the below MapVirtualKey API, we wipe out the internal dead key buffer
	//	and therefore we have to re-insert dead key into the buffer; otherwise, we end
	//	up with translations that are off - for example, it'll result in '`a` instead
	//	of 'a' because the internal dead key buffer has a tilde in it. When we re-insert
	//	the dead key, we have to save the keyboard state when it happens so we can
	//	reset it no matter what keystrokes come along - we have to be able to reset it
	//	since certain keystrokes REALLY WANT to insert a deadkey into a buffer...

	internal class DeadKeyInfo
	{
		#region Private Variables

		private int		wParam		= 0;

		private int		scanCode	= 0;

		private byte[]	keyState	= null;

		#endregion Private Variables

		#region Constructor

		public DeadKeyInfo( int wParam, int scanCode, byte[] keyState )
		{
			this.wParam		= wParam;
			this.scanCode	= scanCode;
			this.keyState	= keyState;
		}

		#endregion Constructor

		#region Methods

			#region RestoreState

		public void RestoreState()
		{
			byte[]	buf = new byte[2];
			NativeWindowMethods.ToUnicodeApi( this.wParam, this.scanCode, this.keyState, buf, 2, 0 );
		}

			#endregion RestoreState

		#endregion Methods
	}
}
