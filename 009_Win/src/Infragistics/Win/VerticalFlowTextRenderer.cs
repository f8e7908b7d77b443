using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws text vertically, one character per row, in columns laid out from left to right.
	/// </summary>
	internal sealed class VerticalFlowTextRenderer : IDisposable
	{
		#region Private Members

		/// <summary>
		/// The character used when text exceeds the layout.
		/// </summary>
		private const char EllipsisCharacter = '…';

		/// <summary>
		/// The width of each column (base size before special formatting, like the addition of ellipses).
		/// </summary>
		private readonly float columnWidth;

		/// <summary>
		/// The layout items.
		/// </summary>
		private readonly List<CharacterLayoutItem> characterLayoutItems;

		/// <summary>
		/// The indices of the first <see cref="CharacterLayoutItem"/> in each column.
		/// </summary>
		private readonly List<int> firstLayoutItemIndicesInColumns;

		/// <summary>
		/// The font to use to display the text.
		/// </summary>
		private readonly Font font;

		/// <summary>
		/// The behavior flags.
		/// </summary>
		private readonly StringFormatFlags formatFlags;

		/// <summary>
		/// The format used when drawing or measuring individual characters.
		/// </summary>
		private readonly StringFormat formatForIndividualCharacters;

		/// <summary>
		/// The graphics with which to measure or draw the string.
		/// </summary>
		private readonly Graphics graphics;

		/// <summary>
		/// The layout area for the text (in physical space).
		/// </summary>
		private readonly SizeF layoutArea;

		/// <summary>
		/// The reason the layout is being performewd.
		/// </summary>
		private readonly LayoutReason layoutReason;

		/// <summary>
		/// Indices of characters with a leading '&amp;' mnemonic.
		/// </summary>
		private readonly List<int> mnemonicCharacterIndices;

		/// <summary>
		/// The height of each row in a column (base size before special formatting, like the addition of ellipses).
		/// </summary>
		private readonly float rowHeight;

		/// <summary>
		/// The text format flags.
		/// </summary>
		private readonly TextFormatFlags textFormatFlags;

		/// <summary>
		/// The trimming method to use with WinForms, in the case when we are using WinForms to draw the string.
		/// </summary>
		private readonly StringTrimming trimming;

		/// <summary>
		/// Whether to use the GDI+ helpers for rendering, as opposed to the WinForms text helpers.
		/// </summary>
		private readonly bool useGDIPlus;

		/// <summary>
		/// Whether wrapping is enabled in the layout area.
		/// </summary>
		private readonly bool wrappingEnabled;

		/// <summary>
		/// Mutable clone of the characters from <see cref="DrawStringParameters.Text"/>;
		/// used when <see cref="mnemonicCharacterIndices"/> contains values.
		/// </summary>
		private char[] characters;

		/// <summary>
		/// The number of characters that fit.
		/// </summary>
		private int charactersFittedCount;

		/// <summary>
		/// The number of columns that were added to the layout.
		/// </summary>
		private int columnCount;

		/// <summary>
		/// The current character being processed in the layout.
		/// </summary>
		private char currentCharacter;

		/// <summary>
		/// The zero-based index of <see cref="currentCharacter"/>.
		/// </summary>
		private int currentCharacterIndex;

		/// <summary>
		/// The visibility state of the current character.
		/// </summary>
		private CharacterVisibility currentCharacterVisibility;

		/// <summary>
		/// True if the column that is currently being laid out has been added to <see cref="characterLayoutItems"/> and <see cref="overallSize"/>.
		/// </summary>
		private bool currentColumnHasBeenAddedToOverallArea;

		/// <summary>
		/// The zero-based index of the current word in the column, or -1 if the start of the column is indentified as whitespace.
		/// </summary>
		private int currentWordIndexInColumn;

		/// <summary>
		/// True if the next word character in the column will start a new word; false to ignore the boundary created by the next word character.
		/// </summary>
		private bool doesNextWordCharacterStartNewWord;

		/// <summary>
		/// The character ranges to replace with ellipses when <see cref="trimming"/> is <see cref="StringTrimming.EllipsisPath"/>.
		/// </summary>
		private List<CharacterRange> ellipsisPathReplacements;

		/// <summary>
		/// When wrapping is active, forces a new column when a word character is encountered (marks the current character as <see cref="CharacterVisibility.WrappedToNextColumn"/>) through <see cref="PreProcessSpaceCharacter"/>.
		/// </summary>
		private bool forceNewColumnForWrapping;

		/// <summary>
		/// The physical origin of the next character to be laid out.
		/// </summary>
		private PointF nextCharacterLocation;

		/// <summary>
		/// The overall size of the layout.
		/// </summary>
		private SizeF overallSize;

		/// <summary>
		/// True when clipping has occurred.
		/// </summary>
		private bool terminateLayout;

		/// <summary>
		/// Initializes a new instance of the <see cref="VerticalFlowTextRenderer"/> class.
		/// </summary>
		/// <param name="parameters">The structure of draw parameters.</param>
		/// <param name="layoutReason">The reason for the layout.</param>
		private VerticalFlowTextRenderer(ref DrawStringParameters parameters, LayoutReason layoutReason)
		{
			this.currentWordIndexInColumn = -1;
			this.doesNextWordCharacterStartNewWord = true;

			this.useGDIPlus = DrawUtility.UseGDIPlusHelper(parameters.DrawStringFlags, parameters.FormatResolved);
			this.textFormatFlags = DrawUtility.TextFormatFlagsFromStringFormat(parameters.FormatResolved, parameters.DrawStringFlags);

			this.characterLayoutItems = new List<CharacterLayoutItem>();
			this.characters = parameters.Text.Replace('\t', ' ').ToCharArray();
			this.font = parameters.Font;
			this.graphics = parameters.Graphics;
			this.formatForIndividualCharacters = (StringFormat)parameters.FormatResolved.Clone();

			this.formatForIndividualCharacters.Alignment = StringAlignment.Center;
			this.formatForIndividualCharacters.LineAlignment = StringAlignment.Near;
			this.formatForIndividualCharacters.FormatFlags &= StringFormatFlags.NoFontFallback;
			this.formatForIndividualCharacters.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

			// Initialize the column width and row height.
			//
			SizeF rowSize;
			if (this.useGDIPlus)
			{
				rowSize = graphics.MeasureString(@"W", font);

				if ((this.textFormatFlags & TextFormatFlags.NoPadding) == TextFormatFlags.NoPadding)
					rowSize.Width = this.CalculateGDIPlusCharacterWidth('W');
			}
			else
			{
				// The WinForms method of measuring the width of a string doesn't take trailing spaces into account
				// (i.e. when set to StringFormat.MeasureTrailingSpaces).
				// 
				rowSize = TextRenderer.MeasureText(
					graphics, @"W", font, Size.Empty,
					this.textFormatFlags & (TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform | TextFormatFlags.NoPadding));
			}

			this.columnWidth = rowSize.Width;
			this.rowHeight = rowSize.Height;

			this.firstLayoutItemIndicesInColumns = new List<int>();
			this.formatFlags = parameters.FormatResolved.FormatFlags;
			this.layoutReason = layoutReason;
			this.layoutArea = parameters.LayoutSize;
			this.mnemonicCharacterIndices = new List<int>();
			this.trimming = parameters.FormatResolved.Trimming;
			this.wrappingEnabled = layoutArea.Height > 0 &&
				(textFormatFlags & TextFormatFlags.WordBreak) == TextFormatFlags.WordBreak;

			// Perform layout.
			//
			this.ProcessMnemonicCharacters();
			this.PerformLayout();
		}

		void IDisposable.Dispose()
		{
			this.formatForIndividualCharacters.Dispose();
		}

		#endregion Private Members

		#region AdjustTextOrigin

		/// <summary>
		/// Adjusts the location, when using Graphics.DrawString, so the text-related width and/or height does not span outside of the associated 
		/// layout width and/or height.
		/// </summary>
		/// <param name="textSize">The actual size of the text.</param>
		/// <param name="layoutArea">The layout area for the text.</param>
		/// <param name="alignment">The horizontal alignment.</param>
		/// <param name="lineAlignment">The vertical alignment.</param>
		/// <returns>The new origin for the text.</returns>
		private static PointF AdjustTextOrigin(SizeF textSize, RectangleF layoutArea, StringAlignment alignment, StringAlignment lineAlignment)
		{
			return new PointF(
				AdjustTextOriginHelper(alignment, layoutArea.X, layoutArea.Width, textSize.Width),
				AdjustTextOriginHelper(lineAlignment, layoutArea.Y, layoutArea.Height, textSize.Height));
		}

		/// <summary>
		/// Adjusts the coordinate, when using Graphics.DrawString, so the text-related dimension does not span
		/// outside of the associated layout dimension.
		/// </summary>
		/// <param name="alignment">The text alignment applicable to the dimension.</param>
		/// <param name="layoutOrigin">The associated layout coordinate.</param>
		/// <param name="layoutSpan">A dimension of the layout area.</param>
		/// <param name="textSpan">A dimension of the text.</param>
		/// <returns>An adjusted coordinate value that takes the <paramref name="textSpan"/> into consideration.</returns>
		/// <remarks>
		/// <para>Internally, Graphics.DrawString clips the text when <see cref="StringFormatFlags.NoClip"/> is not specified.
		/// (This is based on actual observation, not on the documentation which says that the text will be clipped only when
		/// NoLineWrapping is specified.) We really don't want that behavior on the smallest grapheme; if it is to be clipped,
		/// we want the clipping to occur with the largest grapheme. This method helps provide that scenario by adjusting the
		/// coordinates so that the text that can't fit in the associated layout dimension is placed outside of the layout area,
		/// to be clipped there such that it is not actually displayed.</para>
		/// </remarks>
		private static float AdjustTextOriginHelper(StringAlignment alignment, float layoutOrigin, float layoutSpan, float textSpan)
		{
			switch (alignment)
			{
				case StringAlignment.Near: return layoutOrigin;
				case StringAlignment.Center: return layoutOrigin + (layoutSpan - textSpan) / 2;
				case StringAlignment.Far: return layoutOrigin + (layoutSpan - textSpan);

				default:
					// For an unrecognized alignment value, never adjust the coordinate.
					//
					Debug.Assert(false, "Unrecognized StringAlignment value: " + alignment);
					return layoutOrigin;
			}
		}

		#endregion AdjustTextOrigin

		#region DrawString

		/// <summary>
		/// Draws the string, with character wrapping, clipping, and trimming.
		/// </summary>
		/// <param name="parameters">The draw string parameters.</param>
		public static void DrawString(ref DrawStringParameters parameters)
		{
			if (string.IsNullOrEmpty(parameters.Text))
				return;

			using (VerticalFlowTextRenderer renderer = new VerticalFlowTextRenderer(ref parameters, LayoutReason.Draw))
			{
				Region originalClip = null;
				try
				{
					// Calculate the adjusted point if Graphics.DrawString is to be used.
					//
					var origin = AdjustTextOrigin(
						renderer.overallSize,
						parameters.LayoutBounds,
						parameters.FormatResolved.Alignment,
						parameters.FormatResolved.LineAlignment);

					// Clip the text outside the layout area, unless the layout size is empty.
					//
					if (!parameters.LayoutSize.IsEmpty && renderer.IsClippingEnabled)
					{
						originalClip = parameters.Graphics.Clip;
						parameters.Graphics.SetClip(new RectangleF(origin, renderer.overallSize), CombineMode.Intersect);
					}

					foreach (CharacterLayoutItem layoutItem in renderer.characterLayoutItems)
					{
						// Get the character location.
						//
						var characterRect = new RectangleF(
							origin.X + layoutItem.Location.X, origin.Y + layoutItem.Location.Y,
							renderer.columnWidth, renderer.rowHeight);

						// Get the character text.
						//
						string characterText;
						if (layoutItem.ReplaceWithEllipsis)
						{
							characterText = EllipsisCharacter.ToString();
						}
						else
						{
							characterText = renderer.characters[layoutItem.Index].ToString();
							if (renderer.mnemonicCharacterIndices.Contains(layoutItem.Index))
								characterText = "&" + characterText;
						}

						// Draw the text.
						//
						if (renderer.useGDIPlus)
						{
							parameters.Graphics.DrawString(characterText, parameters.Font, parameters.Brush, characterRect, renderer.formatForIndividualCharacters);
						}
						else
						{
							var color = parameters.Brush.Color;

							TextRenderer.DrawText(parameters.Graphics, characterText, parameters.Font,
								Rectangle.Round(characterRect),
								color,
								renderer.TextFormatFlagsForIndividualCharacters);
						}
					}
				}
				finally
				{
					if (originalClip != null)
					{
						parameters.Graphics.Clip = originalClip;
						originalClip.Dispose();
					}
				}
			}
		}

		#endregion DrawString

		#region MeasureString

		/// <summary>
		/// Measures the size needed to display the string drawn with the vertical flow renderer; outputs the number of characters fit, when specified.
		/// </summary>
		/// <param name="parameters">The draw string parameters.</param>
		/// <param name="trackCharactersFitted">True to track how many characters fit.</param>
		/// <param name="charactersFitted">The number of characters fit, when true is passed in for <paramref name="trackCharactersFitted"/>.</param>
		/// <param name="linesFilled">When true is passed in for <paramref name="trackCharactersFitted"/> to track characters fit, this parameter reports the number of columns filled; otherwise this is always 0.</param>
		/// <returns>The size of the layout area required to draw the string, starting at 0, 0.</returns>
		public static SizeF MeasureString(ref DrawStringParameters parameters, bool trackCharactersFitted, out int charactersFitted, out int linesFilled)
		{
			charactersFitted = 0;
			linesFilled = 0;

			if (string.IsNullOrEmpty(parameters.Text))
				return SizeF.Empty;

			using (VerticalFlowTextRenderer renderer = new VerticalFlowTextRenderer(
				ref parameters,
				trackCharactersFitted ? LayoutReason.MeasureTrackCharactersFitted : LayoutReason.Measure))
			{
				if (trackCharactersFitted)
				{
					charactersFitted = renderer.charactersFittedCount;
					linesFilled = renderer.columnCount;
				}

				return renderer.overallSize;
			}
		}

		#endregion MeasureString

		#region Layout

		#region AddCurrentCharacterToLayout

		/// <summary>
		/// Adds the current character to the row layout, which internally adjusts <see cref="overallSize"/> to include the 
		/// last line area.
		/// </summary>
		private void AddCurrentCharacterToLayout()
		{
			bool ellipsify = this.currentCharacterVisibility == CharacterVisibility.ReplacedWithEllipsis;

			// For the character counter, skim to the end of the line if ellipsis is required.
			//
			if (ellipsify)
			{
				for (int i = this.currentCharacterIndex; i < this.characters.Length; i++)
				{
					char lineCharacter = this.characters[i];

					if (lineCharacter != Convert.ToChar(Keys.Space))
						break;

					this.charactersFittedCount++;
				}
			}
			else
			{
				this.charactersFittedCount++;

				if (this.mnemonicCharacterIndices.Contains(this.currentCharacterIndex))
					this.charactersFittedCount++;
			}

			if (this.currentCharacterVisibility == CharacterVisibility.CutoffButIncludedInCharacterCount)
			{
				// Count the current character before returning.
				//
				return;
			}

			// We have to take into account the case where IncludeTrailingSpace is not specified, and the current character
			// is a space and we've wrapped onto the next column at the same time; since WinForms effectively strips the trailing
			// space when IncludeTrailingSpace is not specified, the width of that column may be wider than the width after applying
			// the trailing space.
			//
			this.VerifyCurrentColumnIsIncludedInLayout();

			// Apply the layout information.
			//
			this.characterLayoutItems.Add(
				new CharacterLayoutItem(this.nextCharacterLocation, this.currentCharacterIndex, ellipsify));

			this.overallSize.Height = Math.Max(this.overallSize.Height, this.nextCharacterLocation.Y + this.rowHeight);
		}

		#endregion AddCurrentCharacterToLayout

		#region AdjustColumnAlignments

		/// <summary>
		/// Vertically aligns the characters in each column, based on the <see cref="textFormatFlags"/>.
		/// </summary>
		private void AdjustColumnAlignments()
		{
			// Initialize the alignment for each column to Near (default), but if we are supposed to vertically center or
			// align to the bottom, apply that to each column.
			//
			StringAlignment alignment = StringAlignment.Near;
			if ((this.textFormatFlags & TextFormatFlags.VerticalCenter) == TextFormatFlags.VerticalCenter)
			{
				alignment = StringAlignment.Center;
			}
			else if ((this.textFormatFlags & TextFormatFlags.Bottom) == TextFormatFlags.Bottom)
			{
				alignment = StringAlignment.Far;
			}

			if (alignment == StringAlignment.Near)
				return;

			for (int i = 0; i < this.firstLayoutItemIndicesInColumns.Count; i++)
			{
				// Get the lower and upper bounds of the character indices for the current column.
				//
				int firstLayoutItemIndexInColumn = this.firstLayoutItemIndicesInColumns[i];
				int lastLayoutItemIndexInColumn = this.IndexOfLastLayoutItemInColumn(i);

				// Get the number of characters in the current column.
				//
				int characterCount = lastLayoutItemIndexInColumn - firstLayoutItemIndexInColumn + 1;

				if (characterCount == 0)
					continue;

				// First determine how much height is taken up by the layout items currently in the current column.
				//
				float totalCharacterArea = this.rowHeight * characterCount;

				// Calculate the vertical adjustment for the current column based on the alignment and the difference between the total character area
				// and the overall layout height.
				//
				float verticalAdjustment;
				if (alignment == StringAlignment.Center)
					verticalAdjustment = (this.overallSize.Height - totalCharacterArea) / 2;
				else if (alignment == StringAlignment.Far)
					verticalAdjustment = this.overallSize.Height - totalCharacterArea;
				else
					continue;

				if (verticalAdjustment <= 0)
					continue;

				// Adjust the location of every layout item in the column.
				//
				for (int j = firstLayoutItemIndexInColumn; j <= lastLayoutItemIndexInColumn; j++)
				{
					var item = this.characterLayoutItems[j];
					item.Location = new PointF(item.Location.X, item.Location.Y + verticalAdjustment);
					this.characterLayoutItems[j] = item;
				}
			}
		}

		#endregion AdjustColumnAlignments

		#region AdvanceToEndOfWord

		/// <summary>
		/// Returns the char index of the word end. Also sets the layout position based on how many characters we encountered.
		/// </summary>
		private void AdvanceToEndOfWord(ref int characterIndex, ref float characterBottom)
		{
			if (DoesCharacterEndCurrentWord(this.characters[characterIndex]))
				return;

			characterIndex++;
			while (characterIndex < this.characters.Length)
			{
				char character = this.characters[characterIndex];

				if (DoesCharacterEndPreviousWord(character))
				{
					characterIndex--;
					return;
				}

				if (IsDisplayCharacter(character))
				{
					// Offset the row position.
					//
					characterBottom += this.rowHeight;

					if (DoesCharacterEndCurrentWord(character))
						return;
				}

				characterIndex++;
			}

			// If we didn't find an end, assume it all just fits on one column.
			//
			characterIndex = this.characters.Length - 1;
		}

		#endregion AdvanceToEndOfWord

		#region AdvanceToNextWordCharacterInColumn

		/// <summary>
		/// Advances the character index to the next word character in the column without changing the word character state;
		/// returns -1 if the new line is short-circuited.
		/// </summary>
		private void AdvanceToNextWordCharacterInColumn(ref int characterIndex, ref float characterBottom)
		{
			characterIndex++;
			while (characterIndex < this.characters.Length)
			{
				char character = this.characters[characterIndex];

				if (character == '\n')
					break;

				if (IsDisplayCharacter(character))
				{
					characterBottom += this.rowHeight;

					// Preserve the current state.
					//
					if (IsWordCharacter(character))
						return;
				}

				characterIndex++;
			}

			// If we didn't find any, return false for the character index.
			//
			characterIndex = -1;
		}

		#endregion AdvanceToNextWordCharacterInColumn

		#region BeginNextColumn

		/// <summary>
		/// Starts a new column in the outer layout by adding another width, resetting the row position, and 
		/// preemptively determining the state of the parent, clipping, and trimming states.
		/// </summary>
		/// <returns>True to continue processing; false otherwise.</returns>
		private bool BeginNextColumn()
		{
			// Move over to the next column position on the outer layout.
			//
			this.nextCharacterLocation.X += this.columnWidth;

			// Move the spatial origin back to the top.
			//
			this.nextCharacterLocation.Y = 0;

			// If line wrapping is not enabled but we have character trimming, make sure the origin is within the bounds.
			//
			if (!this.CanDisplayPartialColumns &&
				DrawUtility.DoesViolateLayoutWidth(this.layoutArea, this.nextCharacterLocation.X + this.columnWidth))
			{
				this.terminateLayout = true;
				return false;
			}

			// If any of the clipping, no line wrapping, or trimming are enabled, make sure the origin is within the
			// bounds.
			// 
			bool applyLayoutWidth = true;
			
			if (StringTrimming.None != this.trimming)
				applyLayoutWidth = false;
			else if (this.IsClippingEnabled && !this.ShouldCountCompletelyClippedCharacters)
				applyLayoutWidth = false;

			if (!applyLayoutWidth && DrawUtility.DoesViolateLayoutWidth(this.layoutArea, this.nextCharacterLocation.X))
			{
				this.terminateLayout = true;
				return false;
			}

			// Begin the next column, but avoid it until we need to (or initialize it look-ahead style if we can).
			//
			this.currentColumnHasBeenAddedToOverallArea = false;
			this.forceNewColumnForWrapping = false;

			this.firstLayoutItemIndicesInColumns.Add(this.characterLayoutItems.Count);

			// Reset the word status for the current column.
			//
			this.doesNextWordCharacterStartNewWord = true;
			this.currentWordIndexInColumn = -1;

			// Apply take into account the look-ahead character.
			//
			// NOTE: We won't call BeginNextColumn again after this in the look-ahead case, so don't worry about setting 
			// this again.
			//
			UpdateWordStatus(this.currentCharacter, ref this.currentWordIndexInColumn, ref this.doesNextWordCharacterStartNewWord);
			this.currentCharacterVisibility = GetCharacterVisibility(this.currentCharacterIndex, this.currentWordIndexInColumn, this.nextCharacterLocation.Y);

			// Return true for the normal case.
			//
			return true;
		}

		#endregion BeginNextColumn

		#region CalculateGDIPlusCharacterWidth

		/// <summary>
		/// Calculates the width of char using GDI+ MeasureCharacters.
		/// </summary>
		/// <param name="character">The character to calculate the width.</param>
		/// <returns></returns>
		private float CalculateGDIPlusCharacterWidth(char character)
		{
			string text = character.ToString();

			this.formatForIndividualCharacters.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(0, 1) });

			Region[] returnRegions = graphics.MeasureCharacterRanges(text, font, new RectangleF(0, 0, float.MaxValue, float.MaxValue), this.formatForIndividualCharacters);
			try
			{
				RectangleF resultantRect = returnRegions[0].GetBounds(graphics);
				return resultantRect.Width;
			}
			finally
			{
				// Dispose the Regions.
				//
				for (int i = 0; i < returnRegions.Length; i++)
					returnRegions[i].Dispose();
			}
		}

		#endregion CalculateGDIPlusCharacterWidth

		#region DoesCharacterEndCurrentWord

		/// <summary>
		/// Gets a value indicating whether the character ends the current word.
		/// </summary>
		private static bool DoesCharacterEndCurrentWord(char character)
		{
			switch (character)
			{
				case '-':
				case '%':
				case '!':
				case '?':
				case ')':
				case ']':
					return true;

				default:
					return false;
			}
		}

		#endregion DoesCharacterEndCurrentWord

		#region DoesCharacterEndPreviousWord

		/// <summary>
		/// Gets a value indicating whether the character ends the previous word.
		/// </summary>
		private static bool DoesCharacterEndPreviousWord(char character)
		{
			return IsNonWordCharacter(character) || DoesCharacterForceNewWord(character);
		}

		#endregion DoesCharacterEndPreviousWord

		#region DoesCharacterForceNewWord

		/// <summary>
		/// Gets a value indicating whether the character forces a new word.
		/// </summary>
		/// <returns></returns>
		private static bool DoesCharacterForceNewWord(char character)
		{
			// Added '[' and '(' and '-' to this list to emulate word wrapping on those non-whitespace characters.
			// 
			switch (character)
			{
				case '[':
				case '(':
				case '-':
					return true;

				default:
					return false;
			}
		}

		#endregion DoesCharacterForceNewWord

		#region DoesNextWordCharacterStartNewWord

		/// <summary>
		/// Gets a value indicating whether the character starts a new word.
		/// </summary>
		private static bool DoesNextWordCharacterStartNewWord(char character)
		{
			return IsNonWordCharacter(character) || DoesCharacterEndCurrentWord(character);
		}

		#endregion DoesNextWordCharacterStartNewWord

		#region GetCharacterVisibility

		/// <summary>
		/// Gets a value indicating whether the character is visible.
		/// </summary>
		private CharacterVisibility GetCharacterVisibility(int characterIndex, int wordIndexInColumn, float characterTop)
		{
			char character;

			// If wrapping has been forced because the next character to lay out is a word character, .
			//
			if (this.forceNewColumnForWrapping)
				return CharacterVisibility.WrappedToNextColumn;

			// Get the current character.
			// 
			character = this.characters[characterIndex];

			// Take clipping into account by processing the character visibility opposite to how it would normally be
			// processed.
			//
			if (!IsDisplayCharacter(character))
				return CharacterVisibility.InView;

			// Fast and efficient assumption for 0-height layout areas.
			//
			if (this.layoutArea.Height == 0
				// Also if the trimming is none, we can just display the whole thing since no paritial placement
				// of the text will be allowed. Basically this is an optimization that will let us return from
				// this function in such cases.
				// 
				|| ( 0 == characterTop && StringTrimming.EllipsisPath != this.trimming && (IsWordCharacter( character ) 
					|| this.wrappingEnabled || this.trimming == StringTrimming.None || 
					this.trimming == StringTrimming.Character || this.trimming == StringTrimming.Word))
				)
				return CharacterVisibility.InView;

			// If we are cutting off, return true if we are within the layout height.
			//
			if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, characterTop))
			{
				// Have to be able to wrap to the next area.
				//
				if (this.wrappingEnabled)
					return CharacterVisibility.WrappedToNextColumn;

				if (this.IsClippingEnabled || this.trimming != StringTrimming.None)
				{
					if (this.ShouldCountCompletelyClippedCharacters)
						return CharacterVisibility.CutoffButIncludedInCharacterCount;
					else
						return CharacterVisibility.Cutoff;
				}

				// Otherwise, if there is no clipping and no trimming apply, the character will be shown
				// even though it exeeds the layout height.
				//
				return CharacterVisibility.InView;
			}
			
			// If wrapping, clipping, and trimming are disabled, there is nothing else to check, so return true.
			//
			if (!this.wrappingEnabled && this.trimming == StringTrimming.None)
				return CharacterVisibility.InView;

			// We need to peek ahead to ensure the next character fits in addition to the current character.
			//
			float nextCharacterTop = characterTop + this.rowHeight;

			// If the next checkable character would exceed the current layout, count this one as cutoff.
			// NOTE: If we are doing ellipsis path trimming, we don't do this check, because there is the possibility that the
			// ellipsed string will be shorter than the maximum width.  We'll handle the cutting off in that 
			// area later because we have to count ell ipses anyway.
			//
			if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, nextCharacterTop) &&
				this.trimming != StringTrimming.EllipsisPath)
			{
				if (this.wrappingEnabled)
					return CharacterVisibility.WrappedToNextColumn;

				return CharacterVisibility.Cutoff;
			}

			// Take wrapping and trimming into account to skip somewhere in the string to find out if this is the 
			// right character to display.
			//
			if (this.wrappingEnabled)
			{
				// If this is the first character or a whitespace character, just display it.
				//
				if (wordIndexInColumn <= 0 || IsNonWordCharacter(character))
					return CharacterVisibility.InView;


				// Find the end of this word.
				//
				this.AdvanceToEndOfWord(ref characterIndex, ref nextCharacterTop);

				// If the end of the word goes outside of the layout area bounds, wrap to the next column.
				//
				if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, nextCharacterTop))
					return CharacterVisibility.WrappedToNextColumn;

				return CharacterVisibility.InView;
			}

			// Handle special trimming cases before checking the next-word position.
			//
			if (this.trimming == StringTrimming.EllipsisPath)
				return GetCharacterVisibilityEllipsisPath(characterIndex);

			// Take the next word into account and see if we should display the current character.
			//
			bool isWordTrimming = this.trimming == StringTrimming.Word || this.trimming == StringTrimming.EllipsisWord;
			bool isEllipsis = this.trimming == StringTrimming.EllipsisCharacter || this.trimming == StringTrimming.EllipsisWord;

			if (IsNonWordCharacter(character))
			{
				if (!isEllipsis)
					return CharacterVisibility.InView;

				// If we need to trim, get the next word character in the column.
				//
				this.AdvanceToNextWordCharacterInColumn(ref characterIndex, ref nextCharacterTop);

				// The entire rest of the string is whitespace, so the user will see the rest of it.
				//
				if (characterIndex == -1)
					return CharacterVisibility.InView;

				// If the next word exceeds the layout height, use an ellipsis.
				//
				if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, nextCharacterTop))
					return CharacterVisibility.ReplacedWithEllipsis;

				// Otherwise, set the word index of this word and keep processing.
				//
				wordIndexInColumn++;
			}

			// If we need sub-word trimming, get the end of the current word.
			// 
			if (isWordTrimming && wordIndexInColumn != 0)
			{
				this.AdvanceToEndOfWord(ref characterIndex, ref nextCharacterTop);

				// If the current word exceeds the layout height, use an ellipsis.
				//
				if ( DrawUtility.DoesViolateLayoutHeight( this.layoutArea, nextCharacterTop ) )
				{
					return isEllipsis
						? CharacterVisibility.ReplacedWithEllipsis
						: CharacterVisibility.Cutoff;
				}
			}

			// If we are using whole word clipping without ellipsis mode, we're done so return true;
			// we know that the current character is within the region.
			//
			if (!isEllipsis)
				return CharacterVisibility.InView;

			// Now that the word is taken into account, we need to get the 'next next word', which is a word
			// that won't fit as a whole word (not trimmed by Char).
			// NOTE: The comparison uses current row height + next row height because we enforced the current word is already within 
			// the bounds.
			//
			if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, nextCharacterTop + this.rowHeight))
			{
				// Calculate the next possible word character.
				//
				this.AdvanceToNextWordCharacterInColumn(ref characterIndex, ref nextCharacterTop);

				// If the rest of the string is whitespace, let the string display. (This is a bug workaround that WinForms
				// has when the layout only allows one line but there is excess whitespace.)
				//
				if (characterIndex == -1)
					return CharacterVisibility.InView;
				else
					return CharacterVisibility.ReplacedWithEllipsis;
			}

			// Otherwise, return true (by default).
			//
			return CharacterVisibility.InView;
		}

		#endregion GetCharacterVisibility

		#region GetCharacterVisibilityEllipsisPath

		/// <summary>
		/// Returns a value indicating whether the character at the given index should be shown with ellipsis path trimming, which is
		/// the most complex of the character visibility cases.
		/// </summary>
		/// <param name="characterIndex">The index of the character to check.</param>
		/// <returns></returns>
		private CharacterVisibility GetCharacterVisibilityEllipsisPath(int characterIndex)
		{
			// Check through each replacement and return the appropriate state.
			//
			foreach (CharacterRange replacement in this.EllipsisPathReplacements)
			{
				if (characterIndex < replacement.First)
					return CharacterVisibility.InView;
				else if (characterIndex < replacement.First + replacement.Length)
					return CharacterVisibility.ReplacedWithEllipsis;
			}

			// Otherwise, if none of the replacements are in range, return InView.
			//
			return CharacterVisibility.InView;
		}

		#endregion GetCharacterVisibilityEllipsisPath

		#region GetEllipsisPathReplacementForColumn

		/// <summary>
		/// Returns a CharacterRange that specifies the replacement for the ellipsis.
		/// </summary>
		/// <param name="firstCharacterIndexInColumn">Lower bound for the character search.</param>
		/// <param name="lastCharacterIndexInColumn">Upper bound for the character search.</param>
		/// <returns></returns>
		private CharacterRange GetEllipsisPathReplacementForColumn(int firstCharacterIndexInColumn, int lastCharacterIndexInColumn)
		{
			// Start at the bottom of the layout area.
			//
			float bottom = this.layoutArea.Height;

			// Search backwards from the last character in the column.
			//
			for (int i = lastCharacterIndexInColumn; i >= firstCharacterIndexInColumn; i--)
			{
				char character = this.characters[i];
				if (!IsDisplayCharacter(character))
					continue;

				// Decrement the bottom pointer for the next character.
				//
				bottom -= this.rowHeight;

				// If the next character would be offset outside of the bounds, the current character
				// IS offset outside the bounds. In this case, we would have to trim this character and all of the remaining characters; 
				// start looking for a separator at least two characters above the current index (for at least one ellipses and one other character).
				//
				if (bottom - this.rowHeight < 0)
				{
					for (; i >= firstCharacterIndexInColumn + 2; i--)
					{
						char replacementCharacter = this.characters[i];
						// IF THE SEPARATOR AT THE DISPLAYABLE BOUNDARY OF THE TEXT MAKES IT TOO BIG,
						// CUT ACCORDING TO THE SEPARATOR BANK
						//
						if (IsEllipsisPathSeparator(replacementCharacter))
							return new CharacterRange(firstCharacterIndexInColumn, i - firstCharacterIndexInColumn);
					}

					// Otherwise, if we couldn't find any right off the bat, assume we can't fit one.
					//
					break;
				}

				// Otherwise, we know we already are past the ellipsis width boundary. In this case we want to calculate
				// the minimum location for us to start working back to find a replacement character.  The minimum 
				// location is found by calculating a bottom as if ellipsis boundary and then counting out the remaining
				// characters toward the ellipsis bank.
				//
				if (IsEllipsisPathSeparator(character))
				{
					int replacementIndex = i;

					for (i = firstCharacterIndexInColumn; i < replacementIndex - 1; i++)
					{
						character = this.characters[i];
						if (IsDisplayCharacter(character))
						{
							bottom -= this.rowHeight;
							if (bottom - this.rowHeight < 0)
								// This range starts at the current character and goes to the right-most
								// ellipsis path separator.
								return new CharacterRange(i, replacementIndex - i);
						}
					}

					// If we didn't find any separators, there is nothing to do and we need to exit the loop otherwise
					// we will get an invalid CharacterRange.
					break;
				}
			}

			// If we can't replace the range, return -1 to indicate that.
			//
			return new CharacterRange(-1, -1);
		}

		#endregion GetEllipsisPathReplacementForColumn

		#region GetFirstCharactersInColumns

		/// <summary>
		/// Returns a list of all of the first characters in column blocks.
		/// </summary>
		/// <returns></returns>
		private List<int> GetFirstCharactersInColumns()
		{
			var list = new List<int>
				{
					0
				};

			for (int i = 0; i < this.characters.Length; i++)
			{
				if (this.characters[i] == '\n')
					list.Add(i + 1);
			}

			return list;
		}

		#endregion GetFirstCharactersInColumns

		#region IndexOfLastLayoutItemInColumn

		/// <summary>
		/// Returns the index of the layout item with which the end of the given column ends. 
		/// </summary>
		/// <param name="columnIndex">The index of the column to check.</param>
		private int IndexOfLastLayoutItemInColumn(int columnIndex)
		{
			// If the column is the last one, just return the last item index.
			//
			if (columnIndex == this.firstLayoutItemIndicesInColumns.Count - 1)
				return this.characterLayoutItems.Count - 1;

			// Otherwise, return the item index before the next starting column item.
			//
			return this.firstLayoutItemIndicesInColumns[columnIndex + 1] - 1;
		}

		#endregion IndexOfLastLayoutItemInColumn

		#region IsDisplayCharacter

		/// <summary>
		/// Returns false if the character is a carriage return or a new line; otherwise true.
		/// </summary>
		/// <param name="character"></param>
		private static bool IsDisplayCharacter(char character)
		{
			return
				// Filters the carriage return character value.
				//
				(character != '\r') &&

				// Filters the new line character value.
				//
				(character != '\n');
		}

		#endregion IsDisplayCharacter

		#region IsEllipsisPathSeparator

		/// <summary>
		/// Returns true if the character is a path separator used by the EllipsisPath style.
		/// </summary>
		private static bool IsEllipsisPathSeparator(char character)
		{
			switch (character)
			{
				case ':':
				case '\\':
					return true;
			}

			return false;
		}

		#endregion IsEllipsisPathSeparator

		#region IsNonWordCharacter

		/// <summary>
		/// Returns true if the character is not a word character; may be opposite the value of <see cref="IsWordCharacter"/>
		/// in the future.
		/// </summary>
		/// <param name="character">The character to check.</param>
		private static bool IsNonWordCharacter(char character)
		{
			return !IsWordCharacter(character);
		}

		#endregion IsNonWordCharacter

		#region IsWordCharacter

		/// <summary>
		/// Returns true if the character is a word character; may be opposite the value of <see cref="IsNonWordCharacter"/> in
		/// the future.
		/// </summary>
		/// <param name="character">The character to check.</param>
		private static bool IsWordCharacter(char character)
		{
			switch (character)
			{
				case '\t':
				case '\n':
				case ' ':
					return false;

				default:
					return true;
			}
		}

		#endregion IsWordCharacter

		#region LayoutCurrentCharacter

		/// <summary>
		/// Adds the current character to layout and moves to the next point on the layout.
		/// </summary>
		private void LayoutCurrentCharacter()
		{
			// Don't add control characters to the final output string and don't calculate the paragraph break spacing.
			//
			if (!IsDisplayCharacter(this.currentCharacter))
				return;

			// If the next character is supposed to be wrapped to the next column, begin the next column.
			//
			if (this.currentCharacterVisibility == CharacterVisibility.WrappedToNextColumn &&
				!this.BeginNextColumn())
			{
				return;
			}

			// Optimization that's baked in for completely clipped characters.
			//
			try
			{
				if (this.currentCharacterVisibility != CharacterVisibility.Cutoff)
				{
					// Add the current character to the layout and to the current column.
					//
					this.AddCurrentCharacterToLayout();
				}
			}
			finally
			{
				// Move to the next spot on the layout.
				//
				this.nextCharacterLocation.Y += this.rowHeight;
			}
		}

		#endregion LayoutCurrentCharacter

		#region PerformLayout

		/// <summary>
		/// Performs the character layout.
		/// </summary>
		private void PerformLayout()
		{
			// Start the layout by imparting a width and height to the layout bounds.
			//
			this.nextCharacterLocation = new PointF(-this.columnWidth, 0);
			if (!this.BeginNextColumn())
				return;

			// Repeat for each source character.
			//
			this.currentCharacterIndex = 0;
			while (this.terminateLayout == false && this.currentCharacterIndex < this.characters.Length)
			{
				this.currentCharacter = this.characters[this.currentCharacterIndex];

				// Process the current row based on the character and/or layout conditions.
				//
				this.ProcessCurrentCharacter();

				// Finsh processing this beat and continue to the next one.
				//
				this.PostProcessCurrentCharacter();
				this.currentCharacterIndex++;
			}

			if (this.IsClippingEnabled)
			{
				if (this.layoutArea.Height > 0)
					this.overallSize.Height = Math.Min(this.overallSize.Height, this.layoutArea.Height);

				if (this.layoutArea.Width > 0)
					this.overallSize.Width = Math.Min(this.overallSize.Width, this.layoutArea.Width);
			}

			// Once we have the overall size and maximum, go back through each column and adjust for vertical alignment.
			//
			this.AdjustColumnAlignments();
		}

		#endregion PerformLayout

		#region PopulateEllipsisPathReplacements

		/// <summary>
		/// Populates the ellipsis path replacements list.
		/// </summary>
		private void PopulateEllipsisPathReplacements()
		{
			this.ellipsisPathReplacements = new List<CharacterRange>();

			// Don't bother to calculate the replacements if the height is 0.
			//
			if (this.layoutArea.Height == 0)
				return;

			// Calculate each column once and store the result, to continually expand the replacement range until we
			// find a valid part to exclude throughout the whole thing.
			//
			// First populate all of the character indices that point at the first column, minus one (to get the last of the 
			// previous column's indices).
			//
			var indices = this.GetFirstCharactersInColumns();
			for (int i = 0; i < indices.Count; i++)
			{
				// Get the current index and the next index.
				//
				int currentIndex = indices[i];

				int nextIndex;
				if (i == indices.Count - 1)
					nextIndex = this.characters.Length - 1;
				else
					nextIndex = indices[i + 1] - 2;

				// Get the replacement range for the column defined by the current and next indices.
				//
				CharacterRange replacement = this.GetEllipsisPathReplacementForColumn(currentIndex, nextIndex);

				// If the replacement is applicable, store it.
				//
				if (replacement.First != -1)
					this.ellipsisPathReplacements.Add(replacement);
			}
		}

		#endregion PopulateEllipsisPathReplacements

		#region PostProcessCurrentCharacter

		/// <summary>
		/// Post-processes the current row layout.
		/// </summary>
		private void PostProcessCurrentCharacter()
		{
			switch (this.currentCharacterVisibility)
			{
				case CharacterVisibility.InView:
					if (this.wrappingEnabled)
					{
						float bottom = this.nextCharacterLocation.Y + 1;
						if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, bottom))
						{
							this.BeginNextColumn();
						}
					}
					return;

				case CharacterVisibility.Cutoff:
					this.ProcessNextNewLine();
					return;

				case CharacterVisibility.CutoffButIncludedInCharacterCount:
					return;

				case CharacterVisibility.ReplacedWithEllipsis:
					// For ellipses, they will have been replaced starting with the current character, so we check ahead to
					// look for more replace ellipsis characters, and in the process update the visibility status.
					//
					if (this.trimming == StringTrimming.EllipsisPath)
					{
						while (this.currentCharacterIndex < this.characters.Length)
						{
							if (CharacterVisibility.ReplacedWithEllipsis !=
								this.GetCharacterVisibilityEllipsisPath(this.currentCharacterIndex + 1))
							{
								break;
							}

							this.currentCharacterIndex++;
						}
					}
					else
					{
						this.ProcessNextNewLine();
					}
					return;
			}
		}

		#endregion PostProcessCurrentCharacter

		#region PreProcessSpaceCharacter

		/// <summary>
		/// This method is called before processing a whitespace character, and is used to ensure that WinForms' behavior of excluding
		/// the last whitespace character is replicated.
		/// </summary>
		private void PreProcessSpaceCharacter()
		{
			// Get the current cached visibility state so we don't overwrite any states from GetCharacterVisibilityStatus; if any of
			// the clipping logic has kicked in, we don't want to overwrite that.
			//
			CharacterVisibility currentVisibility = this.currentCharacterVisibility;

			try
			{
				// A cut off space is still counted.
				//
				if (this.currentCharacterVisibility == CharacterVisibility.Cutoff)
				{
					this.currentCharacterVisibility = CharacterVisibility.CutoffButIncludedInCharacterCount;
					return;
				}

				// A space that would wrap is counted but not displayed; the next character starts the new column.
				//
				if (this.currentCharacterVisibility == CharacterVisibility.WrappedToNextColumn)
				{
					this.forceNewColumnForWrapping = true;
					this.currentCharacterVisibility = CharacterVisibility.CutoffButIncludedInCharacterCount;
					return;
				}

				if (this.currentCharacterVisibility != CharacterVisibility.InView)
					return;

				// If trailing spaces are not measured, and if the character is visible, check to see if there is another word or
				// PARAGRAPH break (this.nextCharacterLocation.Y == 0) following, in which case we want to force WinForms behavior.
				//
				if (this.ShouldMeasureTrailingSpaces)
					return;

				if (this.nextCharacterLocation.Y == 0)
					return;

				// Look through the following characters for another word character.
				//
				int index = this.currentCharacterIndex;
				float bottom = this.nextCharacterLocation.Y + this.rowHeight;
				this.AdvanceToNextWordCharacterInColumn(ref index, ref bottom);

				// If no more word characters were found, indicate that this space is cut off, but counted (because
				// IncludeTrailingSpace is not specified).
				//
				if (index == -1)
				{
					this.currentCharacterVisibility = CharacterVisibility.CutoffButIncludedInCharacterCount;
					return;
				}

				// If a new word character was found, evaluate visibility to see if it fits.
				//
				// NOTE: We don't need to check for ellipsis replacements here, because we return whenever the visibility is not InView.
				//
				CharacterVisibility newVisibility = this.GetCharacterVisibility(
					index, this.currentWordIndexInColumn + 1, bottom - this.rowHeight);

				// If the new character visibility is InView, don't change anything about the current row.
				//
				if (newVisibility == CharacterVisibility.InView)
					return;

				// Otherwise, set the row visibility to the new visibility.
				//
				this.currentCharacterVisibility = newVisibility;
			}
			finally
			{
				// If either of the states changed above, then re-process once to check for ellipsis replacement.
				//
				// NOTE: This is very rarely used, and thus relatively inexpensive; it also ensures that GetCharacterVisibility
				// can be used in this method AND in ProcessCurrentCharacter.
				//
				if (this.currentCharacterVisibility != currentVisibility)
					this.PreProcessSpaceCharacter();
			}
		}

		#endregion PreProcessSpaceCharacter

		#region ProcessCurrentCharacter

		/// <summary>
		/// Processes the current character.
		/// </summary>
		private void ProcessCurrentCharacter()
		{
			// Pre-Process Phase
			// -----------------
			//
			// Process the current character's word status to ensure that wrapping is calculated properly.
			//
			UpdateWordStatus(this.currentCharacter, ref this.currentWordIndexInColumn, ref this.doesNextWordCharacterStartNewWord);

			// Update the current character's visibility status.
			//
			this.currentCharacterVisibility = this.GetCharacterVisibility(this.currentCharacterIndex, this.currentWordIndexInColumn, this.nextCharacterLocation.Y);

			// Process Phase
			// -------------
			//
			// Process the current character based on its value.
			//
			switch (this.currentCharacter)
			{
				case '\t':
					break;

				case '\n':
					this.ProcessNewLineCharacter(true);
					break;

				case '\r':
					this.charactersFittedCount++;
					break;

				case ' ':
					// Perform some special processing, aside from layout, to ensure accurate WinForms matching.
					//
					this.PreProcessSpaceCharacter();
					goto default;

				default:
					// Lay out the captured character, possibly forcing a new column (change of this.nextCharacterLocation), and
					// determine whether or not it should be displayed.
					//
					this.LayoutCurrentCharacter();
					break;
			}
		}

		#endregion ProcessCurrentCharacter

		#region ProcessMnemonicCharacters

		/// <summary>
		/// Processes any mnemonic characters, i.e. “&amp;mnemonic”, removing them from the string and marking the index.
		/// </summary>
		private void ProcessMnemonicCharacters()
		{
			// If mnemonic processing is disabled, exit.
			//
			if ((this.textFormatFlags & TextFormatFlags.NoPrefix) == TextFormatFlags.NoPrefix)
				return;

			var list = new List<char>(this.characters);
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == '&')
				{
					list.RemoveAt(i);
					if (i < list.Count && list[i] == '&')
						continue;
					this.mnemonicCharacterIndices.Add(i);
					i--;
				}
			}

			// Don't overwrite the characters if no mnemonics were removed when scanning.
			//
			if (list.Count == this.characters.Length)
				return;

			this.characters = list.ToArray();
		}

		#endregion ProcessMnemonicCharacters

		#region ProcessNewLineCharacter

		/// <summary>
		/// Processes a new line character.
		/// </summary>
		private void ProcessNewLineCharacter(bool includeNewLineInCharacterCount)
		{
			// Ensure that the layout has been recognized and added to the overall layout.
			//
			this.VerifyCurrentColumnIsIncludedInLayout();

			// Increment the character count if the argument specifies it.
			//
			if (includeNewLineInCharacterCount)
				this.charactersFittedCount++;

			// Wrap over to the next column; if the column can't be layed out, terminate.
			//
			if (!this.BeginNextColumn())
				this.terminateLayout = true;
		}

		#endregion ProcessNewLineCharacter

		#region ProcessNextNewLine

		/// <summary>
		/// Processes the inner loop until another new line character is found, or it runs out of characters.
		/// </summary>
		private void ProcessNextNewLine()
		{
			while (this.currentCharacterIndex < this.characters.Length)
			{
				if (this.characters[this.currentCharacterIndex] == '\n')
				{
					this.ProcessNewLineCharacter(false);
					break;
				}

				this.currentCharacterIndex++;
			}
		}

		#endregion ProcessNextNewLine

		#region UpdateWordStatus

		/// <summary>
		/// Updates the word index depending upon the specified character and word status.
		/// </summary>
		private static void UpdateWordStatus(char character, ref int wordIndexInColumn, ref bool doesNextWordCharacterStartNewWord)
		{
			// Increment the number of words if the current character is a word.
			//
			if (doesNextWordCharacterStartNewWord && IsWordCharacter(character) || DoesCharacterForceNewWord(character))
				wordIndexInColumn++;

			// Update the word status by checking if the current character is a whole word or is an ending character 
			// like a dash or comma.
			//
			doesNextWordCharacterStartNewWord = DoesNextWordCharacterStartNewWord(character);
		}

		#endregion UpdateWordStatus

		#region VerifyCurrentColumnIsIncludedInLayout

		/// <summary>
		/// Verifies that the current column is included in the layout, if <see cref="currentColumnHasBeenAddedToOverallArea"/> 
		/// is false; prevents adding unnecessary layout space for new columns when there are no additional characters.
		/// </summary>
		private void VerifyCurrentColumnIsIncludedInLayout()
		{
			// If the current column has already been included, return, we don't need to do anything.
			//
			if (this.currentColumnHasBeenAddedToOverallArea)
				return;

			// Otherwise, indicate the current column has been added.
			//
			this.currentColumnHasBeenAddedToOverallArea = true;

			// Increment the number of columns.
			//
			this.columnCount++;

			this.overallSize.Width += this.columnWidth;
			this.overallSize.Height = Math.Max(this.rowHeight, this.overallSize.Height);
		}

		#endregion VerifyCurrentColumnIsIncludedInLayout

		#endregion Layout

		#region Properties

		/// <summary>
		/// Gets a value indicating whether wrapping can be disabled if there is no room for a whole column (even if there is partial space).
		/// </summary>
		private bool CanDisplayPartialColumns
		{
			get
			{
				return (this.textFormatFlags & TextFormatFlags.TextBoxControl) != TextFormatFlags.TextBoxControl;
			}
		}

		/// <summary>
		/// Gets the ellipsis path replacements, populating them on first use.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<CharacterRange> EllipsisPathReplacements
		{
			get
			{
				if (this.ellipsisPathReplacements == null)
					this.PopulateEllipsisPathReplacements();

				return this.ellipsisPathReplacements;
			}
		}

		/// <summary>
		/// Returns true if any clipping style is not <see cref="StringFormatFlags.NoClip"/>.
		/// </summary>
		private bool IsClippingEnabled
		{
			get
			{
				return (this.textFormatFlags & TextFormatFlags.NoClipping) != TextFormatFlags.NoClipping;
			}
		}

		/// <summary>
		/// Returns true if the layout is just being measured, and not actually drawn.
		/// </summary>
		private bool IsMeasuring
		{
			get
			{
				switch (this.layoutReason)
				{
					case LayoutReason.Measure:
					case LayoutReason.MeasureTrackCharactersFitted:
						return true;

					default:
						// We only consider Draw not a measure.
						//
						return false;
				}
			}
		}

		/// <summary>
		/// Returns true if the partially cutoff characters should count towards the characters fitted count.
		/// </summary>
		private bool ShouldCountCompletelyClippedCharacters
		{
			get
			{
				return this.trimming == StringTrimming.None && this.layoutReason == LayoutReason.MeasureTrackCharactersFitted;
			}
		}

		/// <summary>
		/// Returns true if the trailing spaces should be measured in the layout; used for determining
		/// whether the trailing space width should be included in dimensions.
		/// </summary>
		/// <returns></returns>
		private bool ShouldMeasureTrailingSpaces
		{
			get
			{
				return this.IsMeasuring && (this.formatFlags & StringFormatFlags.MeasureTrailingSpaces) == StringFormatFlags.MeasureTrailingSpaces;
			}
		}

		/// <summary>
		/// Gets the text format flags for the individual character drawing, which have the same appearance as the
		/// base draw text format flags.
		/// </summary>
		private TextFormatFlags TextFormatFlagsForIndividualCharacters
		{
			get
			{
				var flags = this.textFormatFlags;

				// Remove any horizontal alignment indicators.
				//
				flags &= ~TextFormatFlags.Left;
				flags &= ~TextFormatFlags.Right;

				// WinForms vertical flow calculates origin based on center and middle of the origin-based layout area; when using
				// for individual characters we need to override that.
				//
				return flags | TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPadding | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform;
			}
		}

		#endregion Properties

		#region Types

		#region CharacterLayoutItem [Private Struct]

		/// <summary>
		/// Represents the character location, index in the string that is being laid out, and whether the character
		/// should be replaced with an ellipsis.
		/// </summary>
		private struct CharacterLayoutItem
		{
			public PointF Location;
			public readonly int Index;
			public readonly bool ReplaceWithEllipsis;

			public CharacterLayoutItem(PointF location, int index, bool replaceWithEllipsis)
			{
				this.Location = location;
				this.Index = index;
				this.ReplaceWithEllipsis = replaceWithEllipsis;
			}
		}

		#endregion CharacterLayoutItem [Private Struct]

		#region CharacterVisibility [Private Enum]

		/// <summary>
		/// Indicates the visibility state of a character.
		/// </summary>
		private enum CharacterVisibility
		{
			/// <summary>
			/// The character is within the limits of the area (inside margins).
			/// </summary>
			InView,

			/// <summary>
			/// The character is located outside of the allowable area such that it should be considered clipped.
			/// </summary>
			Cutoff,

			/// <summary>
			/// The character is cut off, but counts as a character because it is one of the final characters in line spacing.
			/// </summary>
			CutoffButIncludedInCharacterCount,

			/// <summary>
			/// The character is located inside the allowable area, but indicates (usually in conjunction with a word
			/// clipping marker) that the area is about to become exceeded and should display an ellipsis.
			/// </summary>
			ReplacedWithEllipsis,

			/// <summary>
			/// The character is located outside of the allowable area, but it is ok for it to be wrapped to the next
			/// allowable column.
			/// </summary>
			WrappedToNextColumn,
		}

		#endregion CharacterVisibility [Private Enum]

		#region LayoutReason [Private Enum]

		/// <summary>
		/// Indicates the reason <see cref="VerticalFlowTextRenderer.PerformLayout"/> was called.
		/// </summary>
		private enum LayoutReason
		{
			/// <summary>
			/// The layout is being requested because the text is actually being rendered.
			/// </summary>
			Draw,

			/// <summary>
			/// The layout is being requested because the text is being measured.
			/// </summary>
			Measure,

			/// <summary>
			/// The layout is being requested because the text is being measured and partially displayed characters are to be
			/// incorporated into a character count.
			/// </summary>
			MeasureTrackCharactersFitted,
		}

		#endregion LayoutReason [Private Enum]

		#endregion Types
	}
}
