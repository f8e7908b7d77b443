using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// The default settings of one of the basic buttons of the <see cref="UltraCalculator"/>: its keys,
	/// its text, its type and the color of its text.
	/// </summary>
	internal sealed class CalculatorButtonInitializationInfo
	{
		#region Member Variables

		private Keys keyCode;
		private Keys secondaryKeyCode;
		private string text;
		private CalculatorButtonType type;
		private Color foreColor;

		#endregion // Member Variables

		#region Constructor

		internal CalculatorButtonInitializationInfo( Keys keyCode, Keys secondaryKeyCode, string text, CalculatorButtonType type, Color foreColor )
		{
			this.keyCode			= keyCode;
			this.secondaryKeyCode	= secondaryKeyCode;
			this.text				= text;
			this.type				= type;
			this.foreColor			= foreColor;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The key that pushes the button.
		/// </summary>
		internal Keys KeyCode
		{
			get { return this.keyCode; }
		}

		/// <summary>
		/// The second key that pushes the button, or Keys.None.
		/// </summary>
		internal Keys SecondaryKeyCode
		{
			get { return this.secondaryKeyCode; }
		}

		/// <summary>
		/// The text and the key of the button.
		/// </summary>
		internal string Text
		{
			get { return this.text; }
		}

		/// <summary>
		/// The type of the button.
		/// </summary>
		internal CalculatorButtonType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// The color of the text of the button.
		/// </summary>
		internal Color ForeColor
		{
			get { return this.foreColor; }
		}

		#endregion // Properties
	}
}
