#region Using Directives		

using System;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using System.Drawing.Imaging;

#endregion // Using Directives

namespace Infragistics.Win
{
    /// <summary>
    /// Utility class for DrawString
    /// </summary>
	public partial class DrawUtility
	{
		#region DrawString methods

        /// <summary>
        /// Draws a text string with the specified font, brush, ForeColor and drawing point. The text is drawn using the GDI.
        /// </summary>
        /// <param name="gr">The target Graphics.</param>
        /// <param name="text">The string to be drawn.</param>
        /// <param name="font">The <see cref="Font"/> used to draw the text.</param>
        /// <param name="brush">The <see cref="SolidBrush"/> with which the text is drawn.</param>
        /// <param name="point">The location, relative to the drawing surface, to place the String.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font,
            SolidBrush brush, PointF point, GdiDrawStringFlags drawStringFlags)
        {
            // mimic Graphics.DrawString, converting all of the coordinates
            // to Point and Size structures and then call the
            // GDI DrawString function
            //
            Point roundPoint = Point.Ceiling(point);
            Rectangle rect = new Rectangle(roundPoint.X, roundPoint.Y,
                Int32.MaxValue, Int32.MaxValue);

            DrawStringHelper(gr, text, font, brush, rect, new StringFormat(),
                drawStringFlags);
        }

        /// <summary>
        /// Draws a text string with the specified font, brush, ForeColor and drawing point. The text is drawn using the GDI.
        /// </summary>
        /// <param name="gr">The target Graphics.</param>
        /// <param name="text">The string to be drawn.</param>
        /// <param name="font">The <see cref="Font"/> used to draw the text.</param>
        /// <param name="point">The location, relative to the drawing surface, to place the String.</param>
        /// <param name="color">The Color the text will be drawn with.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font, Point point,
            Color color, GdiDrawStringFlags drawStringFlags)
        {
            Rectangle rect = new Rectangle(point, 
                new Size(Int32.MaxValue, Int32.MaxValue));
            
            using (SolidBrush brush = new SolidBrush(color))
            {
                DrawStringHelper(gr, text, font, brush, rect, new StringFormat(),
                    drawStringFlags);
            }
        }

        /// <summary>
        /// Draws a text string with the specified font, brush and layout. The text is drawn using the GDI.
        /// </summary>
        /// <param name="gr">The target Graphics.</param>
        /// <param name="text">The string to be drawn.</param>
        /// <param name="font">The <see cref="Font"/> used to draw the text.</param>
        /// <param name="brush">The <see cref="SolidBrush"/> with which the text is drawn.</param>
        /// <param name="bounds">The bounding rectangle that defines the layout area.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font,
            SolidBrush brush, RectangleF bounds, GdiDrawStringFlags drawStringFlags)
        {
            DrawString(gr, text, font, brush, Rectangle.Ceiling(bounds), 
                new StringFormat(), drawStringFlags);
        }

        /// <summary>
        /// Draws a text string with the specified font, brush and layout. The text is drawn using the GDI.
        /// </summary>
        /// <param name="gr">The target Graphics.</param>
        /// <param name="text">The string to be drawn.</param>
        /// <param name="font">The <see cref="Font"/> used to draw the text.</param>
        /// <param name="bounds">The bounding rectangle that defines the layout area.</param>
        /// <param name="color">The Color the text will be drawn with.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font,
            RectangleF bounds, Color color, GdiDrawStringFlags drawStringFlags)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                DrawString(gr, text, font, brush, 
                    Rectangle.Ceiling(bounds), 
                    new StringFormat(), drawStringFlags);
            }
        }

        /// <summary>
        /// Draws a text string with the specified font, brush and layout. The text is drawn using the GDI.
        /// </summary>
        /// <param name="gr">The target Graphics.</param>
        /// <param name="text">The string to be drawn.</param>
        /// <param name="font">The <see cref="Font"/> used to draw the text.</param>
        /// <param name="brush">The <see cref="SolidBrush"/> with which the text is drawn.</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the drawn text.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the drawn text.</param>
        /// <param name="stringFormat">Text formatting attributes, such as line spacing and alignment,  that are applied to the drawn text. StringFormat.GenericDefault is the default.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font,
            SolidBrush brush, float x, float y, StringFormat stringFormat,
            GdiDrawStringFlags drawStringFlags)
        {
            Point roundPoint = Point.Ceiling(new PointF(x, y));
            Rectangle rect = new Rectangle(roundPoint, new Size(Int32.MaxValue, Int32.MaxValue));

            DrawStringHelper(gr, text, font,
                brush, Rectangle.Ceiling(rect), 
                stringFormat, drawStringFlags);
        }

		/// <summary>
		/// Draws a text string with the specified font, brush and layout. The text is drawn using the GDI.
		/// </summary>
		/// <param name="gr">The target Graphics.</param>
		/// <param name="text">The string to be drawn.</param>
		/// <param name="font">The <see cref="Font"/> used to draw the text.</param>
		/// <param name="x">The x-coordinate of the upper-left corner of the drawn text.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the drawn text.</param>
		/// <param name="color">The Color the text will be drawn with.</param>
		/// <param name="stringFormat">Text formatting attributes, such as line spacing and alignment,  that are applied to the drawn text. StringFormat.GenericDefault is the default.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
		/// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font,
            float x, float y, Color color, StringFormat stringFormat,
            GdiDrawStringFlags drawStringFlags)
        {
            Point roundPoint = Point.Ceiling(new PointF(x, y));
            Rectangle rect = new Rectangle(roundPoint, new Size(Int32.MaxValue, Int32.MaxValue));

            using (SolidBrush brush = new SolidBrush(color))
            {
                DrawStringHelper(gr, text, font, brush,
                    Rectangle.Ceiling(rect), 
                    stringFormat, drawStringFlags);
            }
        }

		/// <summary>
		/// Draws a text string with the specified font, brush and layout. The text is drawn using the GDI.
		/// </summary>
		/// <param name="gr">The target Graphics.</param>
		/// <param name="text">The string to be drawn.</param>
		/// <param name="font">The <see cref="Font"/> used to draw the text.</param>
		/// <param name="brush">The <see cref="SolidBrush"/> with which the text is drawn.</param>
		/// <param name="point">The location, relative to the drawing surface, to place the String.</param>
		/// <param name="stringFormat">Text formatting attributes, such as line spacing and alignment,  that are applied to the drawn text. StringFormat.GenericDefault is the default.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
		/// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font,
            SolidBrush brush, PointF point, StringFormat stringFormat,
            GdiDrawStringFlags drawStringFlags)
		{
            Point roundPoint = Point.Ceiling(point);
            Rectangle rect = new Rectangle(roundPoint, 
                new Size(Int32.MaxValue, Int32.MaxValue));

            DrawStringHelper(gr, text, font, brush, rect, stringFormat, 
                drawStringFlags);
        }

        /// <summary>
        /// Draws a text string with the specified font, brush and layout. The text is drawn using the GDI.
        /// </summary>
        /// <param name="gr">The target Graphics.</param>
        /// <param name="text">The string to be drawn.</param>
        /// <param name="font">The <see cref="Font"/> used to draw the text.</param>
        /// <param name="point">The location, relative to the drawing surface, to place the String.</param>
        /// <param name="color">The Color the text will be drawn with.</param>
        /// <param name="stringFormat">Text formatting attributes, such as line spacing and alignment,  that are applied to the drawn text. StringFormat.GenericDefault is the default.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font,
            PointF point, Color color, StringFormat stringFormat,
            GdiDrawStringFlags drawStringFlags)
        {
            Point roundPoint = Point.Ceiling(point);
            Rectangle rect = new Rectangle(roundPoint,
                new Size(Int32.MaxValue, Int32.MaxValue));

            using (SolidBrush brush = new SolidBrush(color))
            {
                DrawStringHelper(gr, text, font, brush, rect, stringFormat, 
                    drawStringFlags);
            }
        }

		/// <summary>
		/// Draws a text string with the specified font, brush and layout. The text is drawn using the GDI.
		/// </summary>
		/// <param name="gr">The target Graphics.</param>
		/// <param name="text">The string to be drawn.</param>
		/// <param name="font">The <see cref="Font"/> used to draw the text.</param>
		/// <param name="brush">The <see cref="SolidBrush"/> with which the text is drawn.</param>
		/// <param name="bounds">The bounding rectangle that defines the layout area.</param>
		/// <param name="stringFormat">Text formatting attributes, such as line spacing and alignment,  that are applied to the drawn text. StringFormat.GenericDefault is the default.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
		/// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text, Font font,
            SolidBrush brush, RectangleF bounds, StringFormat stringFormat,
            GdiDrawStringFlags drawStringFlags)
        {
            DrawStringHelper(gr, text, font, brush, Rectangle.Ceiling(bounds), 
                stringFormat, drawStringFlags);
        }

        /// <summary>
        /// Draws a text string with the specified font, brush and layout. The text is drawn using the GDI.
        /// </summary>
        /// <param name="gr">The target Graphics.</param>
        /// <param name="text">The string to be drawn.</param>
        /// <param name="font">The <see cref="Font"/> used to draw the text.</param>
        /// <param name="color">The Color the text will be drawn with.</param>
        /// <param name="bounds">The bounding rectangle that defines the layout area.</param>
        /// <param name="stringFormat">Text formatting attributes, such as line spacing and alignment,  that are applied to the drawn text. StringFormat.GenericDefault is the default.</param>
        /// <param name="drawStringFlags">Flags that describe how the drawing should be performed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="gr"/> is null or <paramref name="text"/> is null or <paramref name="font"/> is null.</exception>
        /// <exception cref="Win32Exception">Error rendering the string</exception>
        /// <seealso cref="UltraControlBase.TextRenderingMode"/>
        public static void DrawString(Graphics gr, string text,
            Font font, Color color,
            RectangleF bounds, StringFormat stringFormat,
            GdiDrawStringFlags drawStringFlags)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                DrawStringHelper(gr, text, font, brush, Rectangle.Ceiling(bounds), 
                    stringFormat, drawStringFlags);
            }
        }

		/// <summary>
		/// Converts the string format to appropriate members of TextFormatFlags for the GDI
		/// </summary>
		/// <param name="stringFormat">The input string format</param>
        internal static TextFormatFlags TextFormatFlagsFromStringFormat(StringFormat stringFormat)
		{
            return TextFormatFlagsFromStringFormat(stringFormat,
                GdiDrawStringFlags.None);
        }

        /// <summary>
        /// Converts the string format to appropriate members of TextFormatFlags for the GDI
        /// </summary>
        /// <param name="stringFormat">The input string format</param>
        /// <param name="drawStringFlags">Drawing string flags</param>
        internal static TextFormatFlags TextFormatFlagsFromStringFormat(StringFormat stringFormat,
            GdiDrawStringFlags drawStringFlags)
        {
            TextFormatFlags tff = TextFormatFlags.Default;
            tff |= TextFormatFlags.PreserveGraphicsClipping;
            tff |= TextFormatFlags.PreserveGraphicsTranslateTransform;

            if (stringFormat != null)
            {
                // set horizontal alignment
                //
                switch (stringFormat.Alignment)
                {
                    case StringAlignment.Near:
                        // default
                        break;
                    case StringAlignment.Center:
                        tff |= TextFormatFlags.HorizontalCenter;
                        break;
                    case StringAlignment.Far:
                        tff |= TextFormatFlags.Right;
                        break;
                }

                // set vertical alignment
                //
                switch (stringFormat.LineAlignment)
                {
                    case StringAlignment.Near:
                        // default
                        break;
                    case StringAlignment.Center:
                        tff |= TextFormatFlags.VerticalCenter;
                        break;
                    case StringAlignment.Far:
                        tff |= TextFormatFlags.Bottom;
                        break;
                }

                StringFormatFlags stringFormatFlags = stringFormat.FormatFlags;

                // set right to left flag
                //
                if ((stringFormatFlags & StringFormatFlags.DirectionRightToLeft)
                    == StringFormatFlags.DirectionRightToLeft)
                {
                    tff |= TextFormatFlags.RightToLeft;
                }

                // set if line is limited to the specified height and width, when the 
                // height and width are greater, use Textbox style size
                //
                if ((stringFormatFlags & StringFormatFlags.LineLimit)
                    == StringFormatFlags.LineLimit)
                {
                    tff |= TextFormatFlags.TextBoxControl;
                }

                // set to not clip anything
                //
                if ((stringFormatFlags & StringFormatFlags.NoClip)
                    == StringFormatFlags.NoClip)
                {
                    tff |= TextFormatFlags.NoClipping;
                }

                // not wrap text
                //
                if ((stringFormatFlags & StringFormatFlags.NoWrap)
                    == 0)
                {
                    tff |= TextFormatFlags.WordBreak;
                }

                // ellipsis text
                //
                switch (stringFormat.Trimming)
                {
                    case StringTrimming.None:
                    case StringTrimming.Character:
                    case StringTrimming.Word:
                        // default
                        break;
                    case StringTrimming.EllipsisCharacter:
                        tff |= TextFormatFlags.EndEllipsis;
                        break;
                    case StringTrimming.EllipsisWord:
                        tff |= TextFormatFlags.WordEllipsis;
                        break;
                    case StringTrimming.EllipsisPath:
                        // shows the end of the path with ellipsis, doesn't give default
                        tff |= TextFormatFlags.PathEllipsis;
                        break;
                }

                // check for prefix
                //
                switch (stringFormat.HotkeyPrefix)
                {
                    case HotkeyPrefix.None:
                        // turn off prefix
                        tff |= TextFormatFlags.NoPrefix;
                        break;
                    case HotkeyPrefix.Show:
                        // default
                        break;
                    case HotkeyPrefix.Hide:
                        // hide prefix
                        tff |= TextFormatFlags.HidePrefix;
                        break;
                }
            }
            else
            {
                // default for DrawString
                //
                tff |= TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak;
	        }

            // an ampersand is drawn as it is, not as a mnemonic prefix
            //
            if ((drawStringFlags & GdiDrawStringFlags.NoPrefix)
                == GdiDrawStringFlags.NoPrefix)
            {
                tff &= ~TextFormatFlags.HidePrefix;
                tff |= TextFormatFlags.NoPrefix;
            }

            // set up padding
            //
            if ((drawStringFlags & GdiDrawStringFlags.NoPadding)
                == GdiDrawStringFlags.NoPadding)
            {
                tff |= TextFormatFlags.NoPadding;
            }

            return tff;
        }

        /// <summary>
        /// Gets the flags for the specified value list owner.
        /// </summary>
        /// <param name="owner">The value list owner.</param>
        /// <returns>The draw string flags.</returns>
        internal static GdiDrawStringFlags GetGdiDrawStringFlags(
            IValueListOwner owner)
        {
            return DrawUtility.GetGdiDrawStringFlags(owner != null ? owner.Control : null);
        }

        /// <summary>
        /// Gets the flags for the specified control.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <returns>The draw string flags.</returns>
        /// <remarks>If the control implements <see cref="T:IUltraControlElement"/> then 
        /// <see cref="T:ControlUIElementBase"/> is used to get the values.</remarks>
        internal static GdiDrawStringFlags GetGdiDrawStringFlags(
            Control ctrl)
        {
            IUltraControlElement ultraControlElement = ctrl as IUltraControlElement;

            return DrawUtility.GetGdiDrawStringFlags(
                ultraControlElement != null ? ultraControlElement.MainUIElement : null);
        }

        /// <summary>
        /// Gets the draw string flags for the specified control.
        /// </summary>
        /// <param name="ultraControl">The control.</param>
        public static GdiDrawStringFlags GetGdiDrawStringFlags(UltraControlBase ultraControl)
        {
            return DrawUtility.GetGdiDrawStringFlags((Control)ultraControl);
        }

        /// <summary>
        /// Gets the draw string flags for the specified component.
        /// </summary>
        /// <param name="ultraComponent">The component.</param>
        public static GdiDrawStringFlags GetGdiDrawStringFlags(UltraComponentBase ultraComponent)
        {
            bool isPrinting = false;

            TextRenderingMode textRenderingMode = ultraComponent is UltraComponentControlManagerBase
                ? ((UltraComponentControlManagerBase)ultraComponent).TextRenderingMode
                : TextRenderingMode.Default;

            return DrawUtility.GetGdiDrawStringFlags(isPrinting, textRenderingMode);
        }

        /// <summary>
        /// Gets the draw string flags for the specified editor.
        /// </summary>
        /// <param name="editorElem">The editor.</param>
        public static GdiDrawStringFlags GetGdiDrawStringFlags(EmbeddableUIElementBase editorElem)
        {
            return DrawUtility.GetGdiDrawStringFlags(
                editorElem != null ? editorElem.Owner : null,
                editorElem != null ? editorElem.OwnerContext : null);
        }

        /// <summary>
        /// Gets the draw string flags for the specified owner.
        /// </summary>
        /// <param name="owner">The editor owner.</param>
        /// <param name="ownerContext">The editor owner context.</param>
        public static GdiDrawStringFlags GetGdiDrawStringFlags(
            EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            bool isPrinting = false;
            TextRenderingMode textRenderingMode = TextRenderingMode.Default;

            if (owner != null)
            {
                isPrinting = owner.IsPrinting(ownerContext);
                textRenderingMode = owner.GetTextRenderingMode(ownerContext);
            }

            return DrawUtility.GetGdiDrawStringFlags(isPrinting, textRenderingMode);
        }

        /// <summary>
        /// Gets the draw string flags for the specified UI element.
        /// </summary>
        /// <param name="elem">The UI element.</param>
        public static GdiDrawStringFlags GetGdiDrawStringFlags(UIElement elem)
        {
            // the editor ui element is a better sources on the rendering 
            // information than control ui element
            //
            EmbeddableUIElementBase editorElem = elem != null
                ? elem.GetAncestor(typeof(EmbeddableUIElementBase))
                    as EmbeddableUIElementBase
                : null;

            if (editorElem != null)
            {
                return DrawUtility.GetGdiDrawStringFlags(editorElem);
            }

            ControlUIElementBase controlElem = elem != null
                ? elem.ControlElement as ControlUIElementBase
                : null;

            return controlElem != null
                ? DrawUtility.GetGdiDrawStringFlags(controlElem.IsPrint,
                    controlElem.TextRenderingMode)
                : GdiDrawStringFlags.None;
        }

        /// <summary>
        /// Gets the flags for the specified values.
        /// </summary>
        /// <param name="isPrint">True if it's a print operation.</param>
        /// <param name="textRenderingMode">The text rendering mode.</param>
        internal static GdiDrawStringFlags GetGdiDrawStringFlags(
            bool isPrint,
            TextRenderingMode textRenderingMode)
        {
            GdiDrawStringFlags flags = GdiDrawStringFlags.None;

            // set up drawing flags based on whether this is a print operation
            //
            if (isPrint)
            {
                flags |= GdiDrawStringFlags.IsPrinting;
            }

            // now depending on the text rendering mode, we need to verify if we're
            // painting only for GDI, so that we say what flag to use for the GDI
            //
            if (TextRenderingMode.GDIPlus == textRenderingMode)
            {
                flags |= GdiDrawStringFlags.GDIPlus;
            }
            else if (TextRenderingMode.GDI == textRenderingMode)
            {
                flags |= GdiDrawStringFlags.GDI;
            }

            return flags;
        }

		#endregion // DrawString methods

        #region DrawImage method
        private static void DrawImage(Graphics g, Image image, Rectangle destRect, ImageAttributes imgAttributes, ImageBackgroundStretchMargins margins)
        {
            // Don't draw image if its null
            //
            if (image == null)
                return;


            int	x1			= margins.Left;
            int	y1			= margins.Top;
            int x3__		= (margins.Right == 0) ? 0 : margins.Right + 1;
            int	x3			= x3__;
            int	y3__		= ( margins.Bottom == 0) ? 0 :  margins.Bottom + 1;
            int	y3			= y3__;

            Size	imageSize	= image.Size;
            int		totalX		= x1 + x3;

            // Adjust the left and right sections of the image's stretching
            // to prevent overlapping
            //
            if ( totalX >= imageSize.Width )
            {
                double	percent;

                // adjust absolute values by percent so the correct area is preserved
                // in both places

                percent	= (double)x1 / (double)totalX;

                x1	= (int)( imageSize.Width * percent );
                x3	= imageSize.Width - x1 - 1;
            }

            int	totalY = y1 + y3;

            if ( totalY >= imageSize.Height )
            {
                double	percent;

                percent = (double)y1 / (double)totalY;

                y1	= (int)( imageSize.Height * percent );
                y3	= imageSize.Height - y1 - 1;
            }
		

            // Adjust the left and right sections of the destination rect
            // to prevent overlapping
            //
            if ( x1 + x3 > destRect.Width )
            {
                x1 = destRect.Width / 2;
                x3 = destRect.Width - x1;
            }

            if ( y1 + y3 > destRect.Height )
            {
                y1 = destRect.Height / 2;
                y3 = destRect.Height - y1;
            }
		


            int	midWidthSource	= imageSize.Width	- ( x1 + x3 );
            int	midHeightSource	= imageSize.Height	- ( y1 + y3 );
            int	midWidthDest	= destRect.Width	- ( x1 + x3 );
            int	midHeightDest	= destRect.Height	- ( y1 + y3 );
            Rectangle	sourceRectangle	= Rectangle.Empty, destRectangle = Rectangle.Empty;

            for ( int i = 0; i < 9; i++ )
            {
                switch ( i )
                {
                    case 0:
                        // Top-Left
                        sourceRectangle	= new Rectangle( 0,		0,	x1,					y1 );
                        destRectangle	= new Rectangle( destRect.X,				destRect.Y,	x1,	y1 );
                        break;
                    case 1:
                        // Top-Mid
                        sourceRectangle	= new Rectangle( x1,	0,	midWidthSource,		y1 );
                        destRectangle	= new Rectangle( destRectangle.Right,	destRect.Y,	midWidthDest,	y1 );
                        break;
                    case 2:
                        // Top-Right
                        sourceRectangle	= new Rectangle( sourceRectangle.Right,	0,	x3,	y1 );
                        destRectangle	= new Rectangle( destRectangle.Right,	destRect.Y,	x3, y1 );
                        break;
                    case 3:
                        // Mid-Left
                        sourceRectangle	= new Rectangle( 0,	y1,				x1,					midHeightSource	);
                        destRectangle	= new Rectangle( destRect.X,	destRect.Y + y1,	x1,		midHeightDest	);
                        break;
                    case 4:
                        // Mid-Mid
                        sourceRectangle	= new Rectangle( x1,	y1,	midWidthSource,		midHeightSource	);
                        destRectangle	= new Rectangle( destRectangle.Right,	destRect.Y + y1,	midWidthDest,	midHeightDest	);
                        break;
                    case 5:
                        // Mid-Right
                        sourceRectangle	= new Rectangle( sourceRectangle.Right,	y1,	x3,					midHeightSource	);
                        destRectangle	= new Rectangle( destRectangle.Right,	destRect.Y + y1,	x3,				midHeightDest	);
                        break;
                    case 6:
                        // Bottom-Left
                        sourceRectangle	= new Rectangle( 0,		sourceRectangle.Bottom,		x1,	y3 );
                        destRectangle	= new Rectangle( destRect.X,			destRectangle.Bottom,	x1,	y3 );
                        break;
                    case 7:
                        // Bottom-Mid
                        sourceRectangle	= new Rectangle( x1,	sourceRectangle.Top,	midWidthSource,	y3 );
                        destRectangle	= new Rectangle( destRectangle.Right,	destRectangle.Top,	midWidthDest,	y3 );
                        break;
                    case 8:
                        // Bottom-Right
                        sourceRectangle	= new Rectangle( sourceRectangle.Right, sourceRectangle.Top, x3, y3 );
                        destRectangle	= new Rectangle( destRectangle.Right,	destRectangle.Top, x3, y3 );
                        break;
                }

                if ( sourceRectangle.Width > 0 && sourceRectangle.Height > 0 && destRectangle.Width > 0 && destRectangle.Height > 0 )
                {
                    g.DrawImage( image, destRectangle, sourceRectangle.X, sourceRectangle.Y, sourceRectangle.Width, sourceRectangle.Height, GraphicsUnit.Pixel, imgAttributes );
                }
            }
        }
        #endregion //DrawImage method

        #region DrawRoundedBorder methods

        /// <summary>
        /// Draws a rounded border using 1 pixel of thickness with straight edges
        /// </summary>
        /// <param name="gr">The graphics object to draw with.</param>
        /// <param name="sides">Indicates the sides that are to be drawn.</param>
        /// <param name="pen">The pen to draw with.</param>
        /// <param name="rect">The total bounding rect pre-inset.</param>
        /// <param name="invalidRect">Invalide Rectangle</param>
        /// <param name="roundedCorners">Rounded Corners</param>
        /// <param name="insetCorners">if true, the corners will be inset by one pixel when drawing
        /// the straight lines.</param>
        public static void DrawRounded1Border(Graphics gr, System.Windows.Forms.Border3DSide sides,
            Pen pen, Rectangle rect, Rectangle invalidRect, 
            Corners roundedCorners, bool insetCorners)
        {
            // normalize to paint properly
            Rectangle	rectBorder = rect;

            rectBorder.Width -= 1;
            rectBorder.Height -= 1;

            bool	paintLeftSide	= ( invalidRect.Left <= rectBorder.Left ) && ( ( sides & System.Windows.Forms.Border3DSide.Left ) != 0 );
            bool	paintTopSide	= ( invalidRect.Top <= rectBorder.Top ) && ( ( sides & System.Windows.Forms.Border3DSide.Top ) != 0 );
            bool	paintRightSide	= ( invalidRect.Right >= rectBorder.Right - 1 ) && ( ( sides & System.Windows.Forms.Border3DSide.Right ) != 0 );
            bool	paintBottomSide	= ( invalidRect.Bottom >= rectBorder.Bottom - 1 ) && ( ( sides & System.Windows.Forms.Border3DSide.Bottom ) != 0 );
            int		topLeftCorner	= ( roundedCorners & Corners.TopLeft ) != 0 ? 1 : 0;
            int		topRightCorner	= ( roundedCorners & Corners.TopRight ) != 0 ? 1 : 0;
            int		bottomLeftCorner	= ( roundedCorners & Corners.BottomLeft ) != 0 ? 1 : 0;
            int		bottomRightCorner	= ( roundedCorners & Corners.BottomRight ) != 0 ? 1 : 0;
            int		inset			= insetCorners ? 1 : 0;

            if ( paintLeftSide )
            {
                gr.DrawLine( pen, rectBorder.Left, rectBorder.Bottom - bottomLeftCorner - inset, 
                    rectBorder.Left, rectBorder.Top + topLeftCorner + inset );
            }

            if ( paintTopSide )
            {
                gr.DrawLine( pen, rectBorder.Left + topLeftCorner, rectBorder.Top, 
                    rectBorder.Right - topRightCorner, rectBorder.Top );
            }

            if ( paintRightSide )
            {
                gr.DrawLine( pen, rectBorder.Right, rectBorder.Top + topRightCorner + inset, 
                    rectBorder.Right, rectBorder.Bottom - bottomRightCorner - inset );
            }

            if ( paintBottomSide )
            {
                gr.DrawLine( pen, rectBorder.Left + bottomLeftCorner, rectBorder.Bottom, 
                    rectBorder.Right - bottomRightCorner, rectBorder.Bottom );
            }

            if ( insetCorners )
            {
                if ( ( roundedCorners & Corners.TopLeft ) != 0 )
                {
                    if ( paintLeftSide || paintTopSide )
                        gr.DrawLine( pen, rectBorder.Left, rectBorder.Top + 1, rectBorder.Left + 1, rectBorder.Top + 1 );
                }

                if ( ( roundedCorners & Corners.TopRight ) != 0 )
                {
                    if ( paintRightSide || paintTopSide )
                        gr.DrawLine( pen, rectBorder.Right, rectBorder.Top + 1, rectBorder.Right - 1, rectBorder.Top + 1 );
                }

                if ( ( roundedCorners & Corners.BottomRight ) != 0 )
                {
                    if ( paintRightSide || paintBottomSide )
                        gr.DrawLine( pen, rectBorder.Right, rectBorder.Bottom - 1, rectBorder.Right - 1, rectBorder.Bottom - 1 );
                }

                if ( ( roundedCorners & Corners.BottomLeft ) != 0 )
                {
                    if ( paintLeftSide || paintBottomSide )
                        gr.DrawLine( pen, rectBorder.Left, rectBorder.Bottom - 1, rectBorder.Left + 1, rectBorder.Bottom - 1 );
                }
            }
        }

        /// <summary>
        /// Draws a rounded border using 1 pixel of thickness with straight edges
        /// </summary>
        /// <param name="gr">The graphics object to draw with.</param>
        /// <param name="sides">Indicates the sides that are to be drawn.</param>
        /// <param name="upperColor">The color of the upper top/left.</param>
        /// <param name="lowerColor">The color of the lower right.</param>
        /// <param name="rect">The total bounding rect pre-inset.</param>
        /// <param name="invalidRect">Invalide Rectangle</param>
        private static void DrawRoundedSmallEtchedBorder(Graphics gr, System.Windows.Forms.Border3DSide sides, Color upperColor, Color lowerColor,
            Rectangle rect, Rectangle invalidRect)
        {
            // normalize to paint properly
            Rectangle	rectBorder = rect;

            rectBorder.Width -= 1;
            rectBorder.Height -= 1;

            rectBorder.Offset(1, 1);

            Color lightlightColor = Color.FromArgb(121, 255, 255, 255);

            // draw the white part of the border on the same points to the left and bottom
            using (Pen pen = new Pen(lightlightColor))
            {
                // Draw segments of the etch using the white line
                Infragistics.Win.DrawUtility.DrawRounded1Border(gr, sides, pen, rectBorder, invalidRect, Corners.All, true);
            }

            rectBorder.Offset(-1, -1);

            using (LinearGradientBrush brush = new LinearGradientBrush(Rectangle.Inflate(rectBorder, 1, 1), upperColor, lowerColor, LinearGradientMode.Vertical))
            using (Pen pen = new Pen(brush))
            {
                // Draw segments of the etch using the gradient line
                Infragistics.Win.DrawUtility.DrawRounded1Border(gr, sides, pen, rectBorder, invalidRect, Corners.All, true);
            }
        }

        private static void DrawRoundedBorderHelper(IDrawCache drawCache,
            Graphics gr, System.Windows.Forms.Border3DSide sides,
            Corners roundedCorners, Pen pen,
            DrawCache.PenType penType,
            Rectangle rect,
            Rectangle invalidRect,
            int radius)
        {
            if (radius < 0)
                radius = 0;

            int hRadius = rect.Width / 2;
            int vRadius = rect.Height / 2;
            int maxRadius = Math.Min(hRadius, vRadius);
            int roundRadius = radius;

            if (radius > maxRadius)
                roundRadius = maxRadius;

            // normalize to paint properly
            Rectangle outerRect = rect;
            if (penType == DrawCache.PenType.Thick)
                outerRect = Rectangle.FromLTRB(rect.Left + 1, rect.Top + 1, rect.Right, rect.Bottom);

            outerRect.Width -= 1;
            outerRect.Height -= 1;

            bool	paintLeftSide	= ( invalidRect.Left <= outerRect.Left ) && ( ( sides & System.Windows.Forms.Border3DSide.Left ) != 0 );
            bool	paintTopSide	= ( invalidRect.Top <= outerRect.Top ) && ( ( sides & System.Windows.Forms.Border3DSide.Top ) != 0 );
            bool	paintRightSide	= ( invalidRect.Right >= outerRect.Right - 1 ) && ( ( sides & System.Windows.Forms.Border3DSide.Right ) != 0 );
            bool	paintBottomSide	= ( invalidRect.Bottom >= outerRect.Bottom - 1 ) && ( ( sides & System.Windows.Forms.Border3DSide.Bottom ) != 0 );

        if ( paintLeftSide )
            gr.DrawLine( pen, outerRect.Left, outerRect.Bottom - roundRadius, 
                outerRect.Left, outerRect.Top + roundRadius );

        if ( paintTopSide )
            gr.DrawLine( pen, outerRect.Left + roundRadius, outerRect.Top, 
                outerRect.Right - roundRadius, outerRect.Top );

        if ( paintRightSide )
            gr.DrawLine( pen, outerRect.Right, outerRect.Top + roundRadius, 
                outerRect.Right, outerRect.Bottom - roundRadius );

        if ( paintBottomSide )
            gr.DrawLine( pen, outerRect.Left + roundRadius, outerRect.Bottom, 
                outerRect.Right - roundRadius, outerRect.Bottom );

            if (roundRadius > 0)
            {
                int arcSize = roundRadius * 2;

                SmoothingMode oldSmoothing = gr.SmoothingMode;
                gr.SmoothingMode = SmoothingMode.AntiAlias;

                int correction = penType == DrawCache.PenType.Thick ? 1 : 0;

                if (paintLeftSide && paintTopSide && ( roundedCorners & Corners.TopLeft ) != 0)
                {
                    gr.DrawArc(pen, outerRect.Left, outerRect.Top, arcSize - correction, arcSize - correction, 180, 90);
                }
                else
                {
                    if ( correction > 0 )
                        gr.SmoothingMode = oldSmoothing;

                    if (paintLeftSide)
                        gr.DrawLine(pen, new Point(outerRect.Left, outerRect.Top),
                            new Point(outerRect.Left, outerRect.Top + roundRadius));

                    if (paintTopSide)
                        gr.DrawLine(pen, new Point(outerRect.Left - correction, outerRect.Top),
                            new Point(outerRect.Left + roundRadius, outerRect.Top));

                    if ( correction > 0 )
                        gr.SmoothingMode = SmoothingMode.AntiAlias;
                }

                if (paintRightSide && paintBottomSide && ( roundedCorners & Corners.BottomRight ) != 0)
                {
                    gr.DrawArc(pen, outerRect.Right - arcSize - correction, outerRect.Bottom - arcSize - correction, arcSize, arcSize, 0, 90);
                }
                else
                {
                    if ( correction > 0 )
                        gr.SmoothingMode = oldSmoothing;

                    if (paintRightSide)
                        gr.DrawLine(pen, new Point(outerRect.Right, outerRect.Bottom - roundRadius),
                            new Point(outerRect.Right, outerRect.Bottom + correction));

                    if ( paintBottomSide )
                        gr.DrawLine( pen, new Point( outerRect.Right - roundRadius, outerRect.Bottom ),
                            new Point( outerRect.Right + correction, outerRect.Bottom ) );

                    if ( correction > 0 )
                        gr.SmoothingMode = SmoothingMode.AntiAlias;
                }

                if ( paintTopSide && paintRightSide && ( roundedCorners & Corners.TopRight ) != 0 )
                {
                    gr.DrawArc(pen, outerRect.Right - arcSize - correction, outerRect.Top, arcSize, arcSize, 270, 90);
                }
                else
                {
                    if ( correction > 0 )
                        gr.SmoothingMode = oldSmoothing;

                    if (paintRightSide)
                        gr.DrawLine(pen, new Point(outerRect.Right, outerRect.Top),
                            new Point(outerRect.Right, outerRect.Top + roundRadius));

                    if ( paintTopSide )
                        gr.DrawLine( pen, new Point( outerRect.Right - roundRadius, outerRect.Top ),
                            new Point( outerRect.Right + correction, outerRect.Top ) );

                    if ( correction > 0 )
                        gr.SmoothingMode = SmoothingMode.AntiAlias;
                }

                if ( paintBottomSide && paintLeftSide && ( roundedCorners & Corners.BottomLeft ) != 0 )
                {
                    gr.DrawArc(pen, outerRect.Left, outerRect.Bottom - arcSize - correction, arcSize, arcSize, 90, 90);
                }
                else
                {
                    if ( correction > 0 )
                        gr.SmoothingMode = oldSmoothing;

                    if (paintLeftSide)
                        gr.DrawLine(pen, new Point(outerRect.Left, outerRect.Bottom - roundRadius),
                            new Point(outerRect.Left, outerRect.Bottom + correction));

                    if (paintBottomSide)
                        gr.DrawLine(pen, new Point(outerRect.Left - correction, outerRect.Bottom),
                            new Point(outerRect.Left + roundRadius, outerRect.Bottom));
                }

                gr.SmoothingMode = oldSmoothing;
            }
        }

        #endregion // DrawRoundedBorder methods

        #region CreateRegion methods

        /// <summary>
		/// Creates a clip region based on the border style.
		/// </summary>
		public static Region CreateBorderRegion(Rectangle borderRect,
			UIElementBorderStyle borderStyle)
		{
			return DrawUtility.CreateBorderRegion( borderRect, borderStyle, Corners.All );
		}

		/// <summary>
		/// Creates a clip region based on the border style.
		/// </summary>
		public static Region CreateBorderRegion(Rectangle borderRect,
			UIElementBorderStyle borderStyle, Corners roundedCorners)
		{
            switch ( borderStyle )
            {
                case UIElementBorderStyle.RoundedFlat:
                    return CreateRoundedSmallRegion( borderRect, roundedCorners );
                case UIElementBorderStyle.RoundedEtched:
                    return CreateRoundedSmallEtchedRegion( borderRect );
                case UIElementBorderStyle.RoundedSoft:
                    return CreateRoundedRegion( borderRect, 3, roundedCorners );
                case UIElementBorderStyle.RoundedExtremeSoft:
                    return CreateRoundedRegion( borderRect, 4, roundedCorners );
                case UIElementBorderStyle.RoundedSoftFlat:
                    return CreateRoundedRegion( borderRect, 2, roundedCorners );
            }

            // if we are taking over the full rectangle then just return that one... no need to create a path
			return new Region(borderRect);
        }

        /// <summary>
        /// Returns a boolean indicating whether the spcified border style should be used to create a UI element's client rect region
        /// </summary>
        public static bool IsRoundedBorderStyle(UIElementBorderStyle borderStyle)
        {
            switch ( borderStyle )
            {
                case UIElementBorderStyle.RoundedFlat:
                case UIElementBorderStyle.RoundedEtched:
                case UIElementBorderStyle.RoundedSoft:
                case UIElementBorderStyle.RoundedExtremeSoft:
                case UIElementBorderStyle.RoundedSoftFlat:
                    return true;
            }

            return false;
        }

		/// <summary>
		/// Creates a rounded rectangular region based on a bounding rectangle.
		/// </summary>
		/// <param name="rect">The bounding rect of the desired region to create.</param>
		/// <param name="radius">The radius of the rounded corners.</param>
		public static Region CreateRoundedRegion(Rectangle rect, int radius)
		{
			return DrawUtility.CreateRoundedRegion(rect, radius, Corners.All);
		}
		#endregion // Create region
	}
}
