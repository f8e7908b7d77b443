/*
 * Splits a caption into one or two lines and measures each line, reserving room for a drop-down
 * arrow on the second line. Each constructor leads to the one that takes a hotkey prefix. That
 * constructor stores the prefix and runs CalculateTextInfo once, with the image width as the
 * minimum width. Callers then read the results through the read-only properties. CalculateTextInfo
 * uses SplitWithSeparators to break the text into pieces, then hands pieces to whichever line is
 * narrower until both lines are balanced.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;


using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
    {
        #region RemoveLargeRibbonButtonTextInfoCache Class
        internal class LargeRibbonButtonTextInfoCache
        {
            // The appearance properties the image and the text of a large ribbon button or a group caption are laid out with.
            internal const AppearancePropFlags ImageTextPropFlags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign |
                AppearancePropFlags.ImageVAlign | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;

            // cached values
            System.Drawing.Text.HotkeyPrefix hotkeyPrefix;
            /// <summary>
            /// Set to 1 or 2 by CalculateTextInfo, and to 0 by Clear.
            /// </summary>
            int lineCount;
            string line1;
            /// <summary>
            /// Null when the caption fits on one line.
            /// </summary>
            string line2;

            /// <summary>
            /// Takes the caption, the image size and the hotkey prefix from the tool itself.
            /// </summary>
            internal LargeRibbonButtonTextInfoCache(ToolBase tool, Graphics g, Font font, Size dropDownArrowSize)
                : this(tool.CaptionResolved, tool.ImageSizeResolved, g, font, dropDownArrowSize, tool.HotkeyPrefix)
            { }

            /// <summary>
            /// Measures with HotkeyPrefix.Hide, so ampersands in the caption are treated as prefix
            /// markers and not measured as visible characters.
            /// </summary>
            internal LargeRibbonButtonTextInfoCache(string caption, Size imageSize, Graphics g, Font font, Size dropDownArrowSize)
                : this(caption, imageSize, g, font, dropDownArrowSize, System.Drawing.Text.HotkeyPrefix.Hide)
            { }

            Size line1Size = Size.Empty;
            Size line2Size = Size.Empty;
            Size totalTextSize = Size.Empty;

            internal LargeRibbonButtonTextInfoCache(string caption, Size imageSize, Graphics g, Font font, Size dropDownArrowSize, System.Drawing.Text.HotkeyPrefix hotkeyPrefix)
            {
                this.hotkeyPrefix = hotkeyPrefix;

                // A caption no wider than the image stays on one line, and a two-line total width
                // is never reported below this value.
                int minWidthOfLine1 = imageSize.Width;

                CalculateTextInfo(caption, g, font, minWidthOfLine1, dropDownArrowSize);
            }

            private void CalculateTextInfo(string text, Graphics g, Font font, int minWidth, Size dropDownArrowSize)
            {
                if (null == text)
                    text = string.Empty;
                // Explicit line breaks become spaces so that the split below chooses the break.
                // Trimming keeps leading and trailing spaces from becoming separator pieces.
                text = text.Replace(Environment.NewLine, " ");
                text = text.Trim();


                SizeF totalTextSize = SizeF.Empty;
                bool singleLine = false;

                string[] words = null;
                using (System.Drawing.StringFormat sf = new System.Drawing.StringFormat())
                {
                    // Every measurement below uses this format, so ampersands are handled
                    // according to the stored prefix.
                    sf.HotkeyPrefix = hotkeyPrefix;

                    SizeF textSize = DrawUtility.MeasureString(g, text, font, PointF.Empty, sf);

                    if (textSize.Width <= minWidth)
                        singleLine = true;
                    if (!singleLine)
                    {
                        words = SplitWithSeparators(text);
                        // A caption with no space or hyphen cannot be broken, so it stays on one
                        // line even when it is wider than minWidth.
                        if (words.Length <= 1)
                            singleLine = true;
                    }

                    if (singleLine)
                    {
                        this.lineCount = 1;
                        this.line1 = text;
                        this.line2 = null;
                        this.line1Size = Size.Ceiling(textSize);
                        // Line2Size still gets the height of one line, measured from a sample
                        // string, even though there is no second line.
                        this.line2Size = Size.Ceiling(DrawUtility.MeasureString(g, "Wj", font));

                        totalTextSize = textSize;

                        // calculate height
                        //
                        SizeF heightMetrics = DrawUtility.MeasureString(g, "Wj\r\nWj", font);

                        // The height is always that of two lines, so one-line and two-line
                        // captions report the same vertical space.
                        totalTextSize.Height = heightMetrics.Height;

                        this.totalTextSize = Size.Ceiling(totalTextSize);

                        return;
                    }

                        int dropDownWidth = dropDownArrowSize.Width;

                        // cut is the next piece to append to line1 from the front, and index is
                        // the next piece to prepend to line2 from the back. line1 already holds
                        // piece 0.
                        int cut = 1;
                        int index = words.Length - 1;

                        string line1 = words[0];
                        string line2 = string.Empty;

                        SizeF line1Size = DrawUtility.MeasureString(g, line1, font, PointF.Empty, sf);
                        // line2 starts as just the drop-down arrow, so its width always includes
                        // the arrow.
                        SizeF line2Size = dropDownArrowSize;

                        int line1Width = (int)Math.Ceiling(line1Size.Width);
                        int line2Width = dropDownWidth;

                        // Runs once per remaining piece, so every piece lands on exactly one line,
                        // and each step grows the narrower line. Example with widths Paste=30,
                        // Special=40, space=3 and arrow=5, where the pieces are Paste, space,
                        // Special: 30>5, so line2 becomes Special at 45. Then 30<=45, so line1
                        // becomes "Paste " at 33. If the arrow stays wider than line1, every piece
                        // goes to line1 and line2 stays empty.
                        for (int i = words.Length - 1; i > 0; i--)
                        {
                            if (line1Width <= line2Width)
                            {
                                line1 += words[cut];
                                line1Size = DrawUtility.MeasureString(g, line1, font, PointF.Empty, sf);
                                line1Width = (int)Math.Ceiling(line1Size.Width);
                                cut++;
                            }
                            else
                            {
                                line2 = words[index] + line2;
                                line2Size = DrawUtility.MeasureString(g, line2, font, PointF.Empty, sf);
                                line2Size.Width += dropDownWidth;
                                line2Width = (int)Math.Ceiling(line2Size.Width);
                                index--;
                            }
                        }

                        int maxWidth = Math.Max(line1Width, line2Width);

                        // Re-measures the whole caption wrapped at the wider line's width to get
                        // the total height.
                        textSize = DrawUtility.MeasureString(g, text, font, maxWidth, sf);

                        // The wrapped measurement leaves out the arrow, so when line2 with its
                        // arrow is wider, that width is used instead.
                        if (line2Width > line1Width)
                            textSize.Width = maxWidth;

                        if (textSize.Width < minWidth)
                            textSize.Width = minWidth;

                        this.lineCount = 2;
                        this.line1 = line1;
                        this.line2 = line2;
                        this.line1Size = Size.Ceiling(line1Size);
                        this.line2Size = Size.Ceiling(line2Size);

                        this.totalTextSize = Size.Ceiling(textSize);
                        return;
                }
            }


            private void Clear()
            {
                this.lineCount = 0;
                this.line1 = null;
                this.line2 = null;

                // Returns the line fields to a state with no lines.
                this.line1Size = this.line2Size = this.line2Size = Size.Empty;
            }

            /// <summary>
            /// Breaks text into pieces whose concatenation equals the input. Each space becomes its
            /// own piece, and a hyphen stays on the end of the word before it. The last accumulated
            /// piece is always added, even if it is empty. For example, "Re-do it" gives Re-, do,
            /// space, it, and two adjacent spaces produce an empty piece between them.
            /// </summary>
            private static string[] SplitWithSeparators(string text)
            {
                System.Collections.Generic.List<string> words = new System.Collections.Generic.List<string>();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                char[] chars = text.ToCharArray();
                foreach (char c in chars)
                {
                    if (c == ' ')
                    {
                        words.Add(sb.ToString());
                        words.Add(c.ToString());

                        sb.Length = 0;
                    }
                    else if (c == '-')
                    {
                        sb.Append(c);

                        words.Add(sb.ToString());

                        sb.Length = 0;
                    }
                    else
                        sb.Append(c);
                }
                words.Add(sb.ToString());

                return words.ToArray();
            }

            public int LineCount { get { return this.lineCount; } }

            public string Line1 { get { return this.line1; } }

            public string Line2 { get { return this.line2; } }

            public Size Line1Size { get { return this.line1Size; } }

            public Size Line2Size { get { return this.line2Size; } }

            public Size TotalTextSize { get { return this.totalTextSize; } }
        }
        #endregion //RemoveLargeRibbonButtonTextInfoCache Class
    }
}
