using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides information about a mouse message.
	/// </summary>
	/// <remarks>
	/// <para class="body">This structure is used by the UltraCombo and UltraDropDown when displaying element tool tips to convey information about the initiating mouse event. It is used as a property of the <see cref="ToolTipItemInitializeEventArgs"/> class.</para>
	/// </remarks>
	public struct MouseMessageInfo
	{
		private System.Windows.Forms.MouseButtons	buttons;
		private Infragistics.Win.MouseMessageType	mouseMessageType;
		private int									x;
		private int									y;

		/// <summary>
		/// Initializes a new instance of the <see cref="MouseMessageInfo"/> structure.
		/// </summary>
		public MouseMessageInfo( MouseButtons buttons, Infragistics.Win.MouseMessageType mouseMessageType, int x, int y  )
		{
			this.buttons			= buttons;
			this.mouseMessageType	= mouseMessageType;
			this.x					= x;
			this.y					= y;
		}

		/// <summary>
		/// Returns a combination of one or more <see cref="System.Windows.Forms.MouseButtons"/> enums.
		/// </summary>
		public System.Windows.Forms.MouseButtons Buttons { get { return this.buttons; } }

		/// <summary>
		/// Returns the circumstance under which the message occured.
		/// </summary>
		public Infragistics.Win.MouseMessageType MouseMessageType { get { return this.mouseMessageType; } }

		/// <summary>
		/// Returns the horizontal location of the message.
		/// </summary>
		public int X { get { return this.x; } }
		
		/// <summary>
		/// Returns the vertical location of the message.
		/// </summary>
		public int Y { get { return this.y; } }
	}
}
