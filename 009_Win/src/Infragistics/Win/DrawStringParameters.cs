#region Using directives

using System;
using System.Drawing;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Represents parameters for drawing a string of text.
	/// </summary>
	public struct DrawStringParameters
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of a <see cref="DrawStringParameters"/> struct.
		/// </summary>
		/// <param name="graphics"><see cref="System.Drawing.Graphics"/> to draw to.</param>
		/// <param name="text">String of text to draw.</param>
		/// <param name="font"><see cref="System.Drawing.Font">Font</see> to draw the string of text.</param>
		/// <param name="brush"><see cref="System.Drawing.Brush"/> to draw the string of text.</param>
		/// <param name="layoutBounds"><see cref="System.Drawing.Rectangle"/> the text should be drawn within.</param>
		/// <param name="format"><see cref="System.Drawing.StringFormat"/> for the string of text.</param>
		/// <param name="drawStringFlags"><see cref="GdiDrawStringFlags"/> for the string of text.</param>
		/// <param name="textOrientation"><see cref="TextOrientationInfo"/> for the string of text.</param>
		public DrawStringParameters(
			Graphics graphics, 
			string text, 
			Font font,
			SolidBrush brush, 
			RectangleF layoutBounds, 
			StringFormat format, 
			GdiDrawStringFlags drawStringFlags,
			TextOrientationInfo textOrientation )
		{
			this.graphics		= graphics;
			this.text			= text;
			this.font			= font;
			this.brush			= brush;
			this.layoutBounds	= layoutBounds;
			this.format			= format;
			this.drawStringFlags = drawStringFlags;
			this.textOrientation = textOrientation;
		}

		#endregion Constructors

		#region Properties

		#region Brush

		/// <summary>
		/// Gets/sets the <see cref="Brush"/> used for drawing operations.
		/// </summary>
		public SolidBrush Brush
		{
			get
			{
				return this.brush;
			}
			set
			{
				this.brush = value;
			}
		}

		#endregion Brush

		#region DrawStringFlags

		/// <summary>
		/// Gets/sets the <see cref="GdiDrawStringFlags"/> used for drawing operations.
		/// </summary>
		public GdiDrawStringFlags DrawStringFlags
		{
			get
			{
				return this.drawStringFlags;
			}
			set
			{
				this.drawStringFlags = value;
			}
		}

		#endregion DrawStringFlags

		#region Font

		/// <summary>
		/// Gets/sets the <see cref="Font"/> used for drawing operations.
		/// </summary>
		public Font Font
		{
			get
			{
				return this.font;
			}
			set
			{
				this.font = value;
			}
		}

		#endregion Font

		#region Format

		/// <summary>
		/// Gets/sets the <see cref="StringFormat"/> used for drawing operations.
		/// </summary>
		public StringFormat Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
		}

		#region FormatResolved

		internal StringFormat FormatResolved
		{
			get
			{
				StringFormat val = this.format;

				if ( val == null )
					val = StringFormat.GenericDefault;

				return val;
			}
		}

		#endregion FormatResolved

		#endregion Format

		#region Graphics

		/// <summary>
		/// Gets/sets a <see cref="Graphics"/> used for drawing operations.
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				return this.graphics;
			}
			set
			{
				this.graphics = value;
			}
		}

		#endregion Graphics

		#region LayoutBounds

		/// <summary>
		/// Gets/sets the <see cref="System.Drawing.RectangleF"/> used for drawing operations.
		/// </summary>
		public RectangleF LayoutBounds
		{
			get
			{
				return this.layoutBounds;
			}
			set
			{
				this.layoutBounds = value;
			}
		}

		#endregion LayoutBounds

		#region LayoutLocation

		/// <summary>
		/// Gets/sets the <see cref="System.Drawing.PointF"/> used for drawing operations.
		/// </summary>
		public PointF LayoutLocation
		{
			get
			{
				return this.layoutBounds.Location;
			}
			set
			{
				if ( this.LayoutLocation == value )
					return;

				this.LayoutBounds = new RectangleF( value, this.LayoutSize );
			}
		}

		#endregion LayoutLocation

		#region LayoutSize

		/// <summary>
		/// Gets/sets a <see cref="System.Drawing.SizeF"/> used for drawing operations.
		/// </summary>
		public SizeF LayoutSize
		{
			get
			{
				return this.layoutBounds.Size;
			}
			set
			{
				if ( this.LayoutSize == value )
					return;

				this.LayoutBounds = new RectangleF( this.LayoutLocation, value );
			}
		}

		#endregion LayoutSize

		#region Text

		/// <summary>
		/// Gets/sets the string of text used for drawing operations.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		#endregion Text

		#region TextOrientation

		/// <summary>
		/// Gets or sets the <see cref="TextOrientationInfo"/> used for drawing operations.
		/// </summary>		
		public TextOrientationInfo TextOrientation
		{
			get
			{
				return this.textOrientation;
			}
			set
			{
				this.textOrientation = value;
			}
		}

		#region TextOrientationResolved

		internal TextOrientationInfo TextOrientationResolved
		{
			get
			{
				TextOrientationInfo textOrientation = this.textOrientation;

				if ( textOrientation == null)
					textOrientation = TextOrientationInfo.Horizontal;

				return textOrientation;
			}
		}

		#endregion TextOrientationResolved

		#endregion TextOrientation

		#endregion Properties

		#region Member variables

		private RectangleF		layoutBounds;
		private SolidBrush		brush;
		private GdiDrawStringFlags drawStringFlags;
		private Font			font;
		private StringFormat	format;
		private Graphics		graphics;
		private string			text;
		private TextOrientationInfo textOrientation;

		#endregion Member variables
	}
}
