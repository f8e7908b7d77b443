/*
 * Lays out the face of an UltraCalculator control. At the top is a right-aligned display text,
 * with three edit buttons below it at the right. Below those is a main grid of twenty buttons,
 * with optional custom and memory panels to its left. Every size and gap is a reference pixel
 * value, scaled by the ratio of the area inside the borders to a reference size that depends on
 * which panels are shown. Each layout pass sets the old child elements aside, and the helpers
 * reuse elements of matching type from them, creating new ones only when none are found. Only the
 * Basic style is laid out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// UltraCalculator UI Element
	/// </summary>
	public class UltraCalculatorUIElement : Infragistics.Win.ControlUIElementBase
	{
        /// <summary>
        /// Display element, created lazily by TextElement and kept in this field across layout
        /// passes rather than taken from the old child collection.
        /// </summary>
        private CalculatorTextUIElement textElement = null;
        /// <summary>
        /// Sizes and gaps in pixels at the reference size given by OriginalControlSize; the layout
        /// methods multiply them by the current scale factors.
        /// </summary>
        private readonly int defaultTextHeight = 24;
        private readonly int defaultCalcButtonHeight = 28;
        private readonly int defaultCalcButtonWidth = 36;

        private readonly int defaultEditButtonHeight = 29;
        private readonly int defaultEditButtonWidth = 63;
        private readonly int defaultEditButtonTopSpace = 12;

        private readonly int defaultButtonSpacing = 4;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ultraCalculator">The UltraCalculator</param>
		public UltraCalculatorUIElement(UltraCalculator ultraCalculator) : base( ultraCalculator, ultraCalculator )
		{
		}

        /// <summary>
        /// Initializes the appearance of the CalculatorUIElement
        /// </summary>
        /// <param name="appearance">The appearance to modify</param>
        /// <param name="requestedProps">The required properties to be modified</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The calculator resolves its appearance before the base class receives the same
			// appearance and flags.
			this.UltraCalculator.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

        /// <summary>
        /// Positions the child elements of the CalculatorUIElement
        /// </summary>
        protected override void PositionChildElements()
		{
            CalculatorStyle style = this.UltraCalculator.CalculatorStyle;

            // Only Basic is handled; for any other style no child elements are positioned here.
            switch (style)
            {
                // current default drawing code
                case (CalculatorStyle.Basic):
                    this.PositionBasicLayout();
                    break;
            }
        }

        /// <summary>
        /// Returns the UIRole for the ui element.
        /// </summary>
        /// <value>
        /// Returns the UIRole for the ui element.
        /// </value>
        /// <remarks>
        /// <para class="body">
        /// Each ui element class may optionally override this property, which returns the UIRole that 
        /// will be associated with the element. A UIRole encapsulates information that may characterize 
        /// the ui element, such as a descriptive string, an accessible role, etc.
        /// </para>
        /// </remarks>
        /// <seealso cref="UIElement.GetUIRoleDefault()"/>
        /// <seealso cref="Control.SetUIRole(int, UIRole)"/>
        /// <seealso cref="Control.AddUIRoleLink(int, int, int, bool)"/>
		/// <seealso cref="Infragistics.Win.DefaultUIRole"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraCalculator);
            }
        }


        #region PositionBasicLayout

        private void PositionBasicLayout()
        {
            // The old children are set aside so the helpers can pull reusable elements from them,
            // and the collection is cleared so this pass adds every child afresh.
            UIElementsCollection oldElements = this.childElementsCollection;
            if (this.childElementsCollection != null)
                this.childElementsCollection = null;

            // Scale factors are the current inside-border size over the reference size. For
            // example, 496 by 390 pixels with only memory buttons shown (reference 248 by 195)
            // gives 2 and 2, so a calc button becomes 72 by 56 and the spacing 8.
            float widthChange = (1f / (OriginalControlSize.Width)) * this.RectInsideBorders.Width;
            float heightChange = (1f / (OriginalControlSize.Height)) * this.RectInsideBorders.Height;

            // The display width is the inside-border Right coordinate less two, and its height is
            // the scaled default.
            SizeF textDimension = new SizeF(this.RectInsideBorders.Right - 2, defaultTextHeight * heightChange);
            SizeF editButtonDimension = new SizeF(defaultEditButtonWidth * widthChange, defaultEditButtonHeight * heightChange);
            SizeF calcButtonDimension = new SizeF(defaultCalcButtonWidth * widthChange, defaultCalcButtonHeight * heightChange);

            // Spacings are truncated to whole pixels, so a scale below 0.25 turns the 4-pixel gaps
            // into zero.
            int buttonHoriSpace = (int)(defaultButtonSpacing * widthChange);
            int buttonVertSpace = (int)(defaultButtonSpacing * heightChange);
            int editButtonTopSpace = (int)(defaultEditButtonTopSpace * heightChange);
            int calcButtonTopSpace = (int)(defaultButtonSpacing * 2 * heightChange);

            this.TextElement.Rect = new Rectangle(this.RectInsideBorders.Location, textDimension.ToSize());
            this.ChildElements.Add(this.TextElement);

            Rectangle textBounds = this.TextElement.Rect;
            // The first edit button is aligned to the display's right edge and placed below it
            // after the scaled top gap. The next two are stepped leftward by one button width plus
            // a gap, so buttons 34, 33 and 32 run from right to left.
            Rectangle editButtonBounds = new Rectangle(new Point(textBounds.Location.X + this.TextElement.Rect.Size.Width - editButtonDimension.ToSize().Width, this.TextElement.Rect.Location.Y + this.TextElement.Rect.Size.Height + editButtonTopSpace), editButtonDimension.ToSize());
            // Keeps the first edit button's bounds; its Bottom is the top edge for all the button
            // panels below.
            Rectangle editRectBounds = editButtonBounds;

            CalculatorButtonUIElement buttonElement = GetCalculatorButtonUIElement(oldElements, this.UltraCalculator.Buttons[34]);
            buttonElement.Rect = editButtonBounds;
            this.ChildElements.Add(buttonElement);

            editButtonBounds.Offset(-(editButtonBounds.Width + buttonHoriSpace), 0);
            buttonElement = GetCalculatorButtonUIElement(oldElements, this.UltraCalculator.Buttons[33]);
            buttonElement.Rect = editButtonBounds;
            this.ChildElements.Add(buttonElement);

            editButtonBounds.Offset(-(editButtonBounds.Width + buttonHoriSpace), 0);
            buttonElement = GetCalculatorButtonUIElement(oldElements, this.UltraCalculator.Buttons[32]);
            buttonElement.Rect = editButtonBounds;
            this.ChildElements.Add(buttonElement);

            Rectangle textRect = this.TextElement.Rect;
            // Base panel sizes before stretching are one column for memory, two for custom and
            // five for the main grid. Each is four rows tall with three vertical gaps, and all
            // start at the display's left edge.
            Rectangle customMemoryButtonBounds = new Rectangle(textRect.Location.X, editRectBounds.Bottom + calcButtonTopSpace, calcButtonDimension.ToSize().Width, 4 * calcButtonDimension.ToSize().Height + buttonVertSpace * 3);
            Rectangle customButtonBounds = new Rectangle(textRect.Location.X, editRectBounds.Bottom + calcButtonTopSpace, 2 * calcButtonDimension.ToSize().Width + buttonHoriSpace, 4 * calcButtonDimension.ToSize().Height + buttonVertSpace * 3);
            Rectangle calcButtonBounds = new Rectangle(textRect.Location.X, editRectBounds.Bottom + calcButtonTopSpace, 5 * calcButtonDimension.ToSize().Width + buttonHoriSpace * 4, 4 * calcButtonDimension.ToSize().Height + buttonVertSpace * 3);
            int useTotalWidth = calcButtonBounds.Width;
            int newSpacing = 0;
            // The gap between panels is three horizontal button gaps wide.
            int minSpacing = 3 * buttonHoriSpace;

            // show everything
            if (this.UltraCalculator.ShowCustomButtons && this.UltraCalculator.ShowMemoryButtons)
            {
                // With both panels, the width left after the base widths and two panel gaps is
                // split in thirds. Custom and memory each take a third, and the main grid absorbs
                // the rest at the final stretch. The panels run custom, memory, main from left to
                // right.
                useTotalWidth = useTotalWidth + customButtonBounds.Width + customMemoryButtonBounds.Width + (minSpacing * 2);

                // positioning
                newSpacing = (this.TextElement.Rect.Width - useTotalWidth) / 3;
                customButtonBounds.Width += newSpacing;
                customMemoryButtonBounds.Width += newSpacing;

                customMemoryButtonBounds.X = customButtonBounds.Right + minSpacing;
                calcButtonBounds.X = customMemoryButtonBounds.Right + minSpacing;
                // The custom panel uses buttons 24 to 31 as two columns of four, and the memory
                // panel uses buttons 0 to 3 as one column.
                this.PositionCalcButtonSet(24, 32, 4, customButtonBounds, oldElements);
                this.PositionCalcButtonSet(0, 4, 4, customMemoryButtonBounds, oldElements);

                TextUIElement textButtonElement = GetTextUIElement(oldElements, this.UltraCalculator.GetMemoryText());
                // The memory text label sits above the memory panel, in the same row as the edit
                // buttons, inset 4 pixels horizontally and 2 vertically.
                Rectangle textButtonRect = new Rectangle(customMemoryButtonBounds.X, customMemoryButtonBounds.Y - ((int)editButtonDimension.Height + calcButtonTopSpace), customMemoryButtonBounds.Width, (int)editButtonDimension.Height);
                textButtonRect.Inflate(-4, -2);
                textButtonElement.Rect = textButtonRect;
                this.ChildElements.Add(textButtonElement);
            }
            else if (this.UltraCalculator.ShowCustomButtons)
            {
                // With one panel, the leftover width is halved: one half widens that panel and the
                // other is left for the main grid.
                useTotalWidth = useTotalWidth + customButtonBounds.Width + minSpacing;
                // positioning
                newSpacing = (this.TextElement.Rect.Width - useTotalWidth) / 2;
                customButtonBounds.Width += newSpacing;

                calcButtonBounds.X = customButtonBounds.Right + minSpacing;
                this.PositionCalcButtonSet(24, 32, 4, customButtonBounds, oldElements);
            }
            else if (this.UltraCalculator.ShowMemoryButtons)
            {
                useTotalWidth = useTotalWidth + customMemoryButtonBounds.Width + minSpacing;
                // positioning
                newSpacing = (this.TextElement.Rect.Width - useTotalWidth) / 2;
                customMemoryButtonBounds.Width += newSpacing;
                calcButtonBounds.X = customMemoryButtonBounds.Right + minSpacing;
                this.PositionCalcButtonSet(0, 4, 4, customMemoryButtonBounds, oldElements);

                TextUIElement textButtonElement = GetTextUIElement(oldElements, this.UltraCalculator.GetMemoryText());
                Rectangle textButtonRect = new Rectangle(customMemoryButtonBounds.X, customMemoryButtonBounds.Y - ((int)editButtonDimension.Height + calcButtonTopSpace), customMemoryButtonBounds.Width, (int)editButtonDimension.Height);
                textButtonRect.Inflate(-4, -2);
                textButtonElement.Rect = textButtonRect;
                this.ChildElements.Add(textButtonElement);
            }
            else
            {
                // With no side panels, the main grid starts at the display's left edge and matches
                // its width.
                calcButtonBounds.X = this.TextElement.Rect.Location.X;
                calcButtonBounds.Width = this.TextElement.Rect.Size.Width;
            }

            // Stretches the main grid so its right edge meets the display's right edge, which
            // takes up any leftover from the integer divisions above.
            calcButtonBounds.Width = calcButtonBounds.Width + ((this.TextElement.Rect.Location.X + this.TextElement.Rect.Size.Width) - calcButtonBounds.Right);
            // The main grid uses buttons 4 to 23 as five columns of four.
            this.PositionCalcButtonSet(4, 24, 4, calcButtonBounds, oldElements);

        }

        /// <summary>
        /// Fills rectBound with buttons from startIndex up to endIndex (exclusive), column by
        /// column and top to bottom within each column, with rowCount rows per column. It expects a
        /// non-empty range and a positive rowCount, since columns is derived from them and is used
        /// as a divisor below.
        /// </summary>
        private void PositionCalcButtonSet(int startIndex, int endIndex, int rowCount, Rectangle rectBound, UIElementsCollection oldElements)
        {
            float widthChange = (1f / (OriginalControlSize.Width)) * this.RectInsideBorders.Width;
            float heightChange = (1f / (OriginalControlSize.Height)) * this.RectInsideBorders.Height;
            SizeF calcButtonDimension = new SizeF(defaultCalcButtonWidth * widthChange, defaultCalcButtonHeight * heightChange);
            int buttonHoriSpace = (int)(defaultButtonSpacing * widthChange);
            int buttonVertSpace = (int)(defaultButtonSpacing * heightChange);

            // Columns are the count divided by rows, rounded up; for example, 20 buttons in 4 rows
            // gives 5, and 6 buttons would give 2.
            int columns = (endIndex - startIndex) / rowCount;
            if ((endIndex - startIndex) % rowCount != 0)
            {
                columns++;
            }
            Rectangle buttonBound = new Rectangle(rectBound.Location, calcButtonDimension.ToSize());
            // The width left after the base-size columns and gaps is shared by integer division.
            // For example, a 400-pixel rectangle with five 72-pixel columns and 8-pixel gaps
            // leaves 400 - 392 = 8, so each column gains 1.
            int newExpectedWidth = rectBound.Width - (buttonBound.Width * columns + buttonHoriSpace * (columns - 1));
            int newButtonWidth = newExpectedWidth / columns;
            int currCalcButtonIndex = startIndex;

            for (int c = 0; c < columns; c++)
            {
                buttonBound.Y = rectBound.Location.Y;
                for (int r = 0; r < rowCount; r++)
                {
                    CalculatorButtonUIElement buttonElement = GetCalculatorButtonUIElement(oldElements, this.UltraCalculator.Buttons[currCalcButtonIndex]);
                    buttonElement.Rect = buttonBound;
                    // The last column is stretched to the rectangle's right edge instead, so any
                    // rounding remainder ends up there.
                    if (c == columns - 1)
                    {
                        Rectangle buttonWidthBound = buttonElement.Rect;
                        buttonWidthBound.Width += (rectBound.Right - buttonWidthBound.Right);
                        buttonElement.Rect = buttonWidthBound;
                    }
                    else
                    {
                        Rectangle buttonWidthBound = buttonElement.Rect;
                        buttonWidthBound.Width += newButtonWidth;
                        buttonElement.Rect = buttonWidthBound;
                    }
                    // The bottom row is stretched so it ends one pixel above the inside-border
                    // bottom, whatever the panel's own height.
                    if (r == rowCount - 1)
                    {
                        Rectangle buttonHeightBound = buttonElement.Rect;
                        buttonHeightBound.Height = buttonHeightBound.Height + (this.RectInsideBorders.Bottom - buttonBound.Bottom - 1);
                        buttonElement.Rect = buttonHeightBound;
                    }
                    this.ChildElements.Add(buttonElement);
                    // The cursor moves down by the base height, not a stretched one, since only
                    // the bottom row is stretched.
                    buttonBound.Y += buttonBound.Height + buttonVertSpace;
                    currCalcButtonIndex++;
                }
                // The next column starts one base width plus a gap to the right; buttonBound
                // itself never takes on the added width.
                buttonBound.X = buttonBound.Right + buttonHoriSpace;
            }
        }


        #endregion PositionBasicLayout

        #region Helper

        /// <summary>
        /// Takes an element of this type out of the old collection when one is found and
        /// reinitializes it with buttonContext; otherwise it creates a new one with this element as
        /// parent.
        /// </summary>
        private CalculatorButtonUIElement GetCalculatorButtonUIElement(UIElementsCollection oldElements, CalculatorButton buttonContext)
        {
            CalculatorButtonUIElement buttonElement = (CalculatorButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(CalculatorButtonUIElement), true);
            if (buttonElement == null)
            {
                buttonElement = new CalculatorButtonUIElement(this, buttonContext);
            }
            else
            {
                buttonElement.Initialize(buttonContext);
            }
            return buttonElement;
        }

        private TextUIElement GetTextUIElement(UIElementsCollection oldElements, string text)
        {
            // Follows the same reuse pattern as the buttons; whether the element is reused or new,
            // its border and centring are applied each time.
            TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true);
            if (textElement == null)
            {
                textElement = new TextUIElement(this, text);
            }
            else
            {
                textElement.Text = text;
            }
            textElement.BorderStyle = UIElementBorderStyle.Inset;

            textElement.TextHAlign = Infragistics.Win.HAlign.Center;
            textElement.TextVAlign = Infragistics.Win.VAlign.Middle;

            return textElement;
        }

        private UltraCalculator UltraCalculator
        {
            get
            {
                // Null when the control is of another type.
                return this.Control as UltraCalculator;
            }
        }

        internal CalculatorTextUIElement TextElement
        {
            get
            {
                if (this.textElement == null)
                {
                    // The initial text is zero followed by the calculator's decimal symbol, read
                    // once when the element is created.
                    this.textElement = new CalculatorTextUIElement(this, "0" + this.UltraCalculator.DecimalSymbol);
                    this.textElement.TextHAlign = Infragistics.Win.HAlign.Right;
                }
                return this.textElement;
            }
        }

        private Size OriginalControlSize
        {
            get
            {
                // Reference size of the layout. The 248-pixel width assumes memory buttons are
                // shown and custom buttons hidden. Hiding memory removes a 40-pixel column plus a
                // 4-pixel gap (giving 204), and showing custom adds two columns and a gap (84
                // more), so showing both gives 332. Height is always 195, and the width never
                // reaches zero.
                int calcButtonWidth = defaultCalcButtonWidth + defaultButtonSpacing;
                int width = 248;

                if (!this.UltraCalculator.ShowMemoryButtons)
                    width -= (calcButtonWidth + defaultButtonSpacing);
                if (this.UltraCalculator.ShowCustomButtons)
                    width += (2 * calcButtonWidth + defaultButtonSpacing);

                return new Size(width, 195);
            }
        }

        #endregion Helper

        #region BorderStyle

        /// <summary>
        /// [Obsolete] - Use BorderStyleResolved or check the Calculator's BorderStyle property.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Returns the calculator's resolved border style rather than a value stored on the
                // element.
                return this.UltraCalculator.BorderStyleResolved;
            }
        }
        #endregion BorderStyle


    }

}
