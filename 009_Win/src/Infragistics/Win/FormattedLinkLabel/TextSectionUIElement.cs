using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;

using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A TextSectionUIElement displays a portion of the text of a NodeText.
	/// </summary>
	public class TextSectionUIElement : SectionUIElement
	{
		private String			text;
		private Margins			margins;
		internal int			textBaseLine;
		// track which section has the ellipsis and where the ellipsis should appear
		internal PositionElementsInfo.ElementTextTrimmingInfo textTrimmingInfo;
		// track the information needed to draw the special IME underline
		private IMETextStyle	imeTextStyle;

		/// <summary>
		/// Constructor. Basic initialization only is done. Sections will be instantiated and
		/// initialized by the FormattedTextUIElement.
		/// </summary>
		public TextSectionUIElement(UIElement parent) : base(parent)
		{
		}

		internal void Initialize(NodeText textNode, String text, IMETextStyle imeTextStyle )
		{
			this.Initialize(textNode);

			this.text = text;

			this.textTrimmingInfo = null;

			this.imeTextStyle = imeTextStyle;
		}


		internal override int GetCaretPositionFromPoint(PositionElementsCache cache, Point location)
		{
			FormattedTextUIElement formattedTextElem = this.FormattedTextElem;
			NodeBase node = this.Node;
			int	caretPosition;
			if (formattedTextElem != null && node != null)
			{
				Font						font = cache.GetFont(node);
				NodeText nodeText = node as NodeText;
                
                if (nodeText != null)
                    cache.InitializeTextSmoothingMode(nodeText);

				int charOffset		= cache.GetClosestCaretLocation(this.Text, font, location.X - this.Rect.X);

				if (charOffset < 0)
					return charOffset;

				caretPosition		= charOffset + (this.CaretRange.Start + cache.EditInfo.GetNodeCaretStartPosition(node));
			}
			else
				return -1;

			return caretPosition;
		}

		internal override void GetCaretAndSelectionRects(PositionElementsCache cache,
										FormattedTextEditInfo.Range selectionRange, int caretPosition,
										out Rectangle selectionRect, out Rectangle caretRect)
		{
			selectionRect	= Rectangle.Empty;
			caretRect		= Rectangle.Empty;

			NodeBase node	= this.Node;
			FormattedTextEditInfo editInfo = cache.EditInfo;
			if (editInfo == null || node == null)
				return;

			FormattedTextEditInfo.Range	sectionRange = this.CaretRange;
			int	textStartOffset = sectionRange.Start;

			// make the section range relative to this section
			sectionRange.Start	= 0;

			Rectangle			boundsRect	= this.Rect;
			String				text		= this.Text;

            NodeText nodeText = node as NodeText;
            if (nodeText != null)
                cache.InitializeTextSmoothingMode(nodeText);

			Font				font		= cache.GetFont(node);

			// get the rect for the selection
			if (!selectionRange.IsEmpty)
			{
				// get the range relative to this section
				selectionRange.Offset(-textStartOffset);

				FormattedTextEditInfo.Range	intersection = FormattedTextEditInfo.Range.Intersect(selectionRange, sectionRange);

				if (!intersection.IsEmpty)
				{
					if (intersection.Contains(sectionRange))
					{
						selectionRect	= new Rectangle(0, 0, boundsRect.Width, boundsRect.Height);
					}
					else
					{
						selectionRect	= cache.MeasurePart(text, intersection.Start, intersection.Length, font);
						if (!selectionRect.IsEmpty)
						{
							selectionRect.Y		= 0;
							selectionRect.Height = boundsRect.Height;

							if (intersection.Start == sectionRange.Start)
							{
								// extend the selection to the left edge of the section
								int aSpace = selectionRect.X;
								if (aSpace > 0)
								{
									selectionRect.X		-= aSpace;
									selectionRect.Width += aSpace;
								}
							}

							if (intersection.End == sectionRange.End)
							{
								// extend the selection to the right edge of the section
								int cSpace = boundsRect.Width - selectionRect.Right;
								if (cSpace > 0)
								{
									selectionRect.Width += cSpace;
								}
							}
						}
					}
				}
			}


			// measure the caret position
			//
			if (caretPosition >= 0)
			{
				caretPosition = caretPosition - textStartOffset;

				if (sectionRange.Contains(caretPosition, true))
				{
					int caretXLocation = cache.MeasureCaretLocation(text, caretPosition, font);

					if (caretXLocation >= 0)
					{
						if (caretPosition == sectionRange.Start)
							caretXLocation = 0;

						if (caretPosition == sectionRange.End)
							caretXLocation = boundsRect.Width;

						caretRect = new Rectangle(caretXLocation, 0, 1, boundsRect.Height);
					}
				}
			}
		}

		public String Text
		{
			get	{ return this.text; }
			set	{ this.text = value; }
		}

		public Margins Margins
		{
			get	{ return this.margins; }
			set	{ this.margins = value; }
		}


		/// <summary>
		/// Draws the content area rectangle
		/// </summary>
		/// <param name="drawParams">The draw parameters</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (this.imeTextStyle == IMETextStyle.IMENotConverted)
			{
				// draw the text normally, then again in dark blue without an underline
				//
				this.DrawForegroundHelper(ref drawParams);
				Color saveFore = drawParams.AppearanceData.ForeColor;
				DefaultableBoolean saveUnderline = drawParams.AppearanceData.FontData.Underline;
				drawParams.AppearanceData.ForeColor = Color.FromArgb(0x00, 0x00, 0x7f);
				drawParams.AppearanceData.FontData.Underline = DefaultableBoolean.False;
				this.DrawForegroundHelper(ref drawParams);
				drawParams.AppearanceData.ForeColor = saveFore;
				drawParams.AppearanceData.FontData.Underline = saveUnderline;
			}
			else
			{
				// get the rect for the selection and then eliminate that portion of the
				// text from being rendered
				//
				Rectangle selectedRect = this.GetSelectedRectHelper();

				if (selectedRect.IsEmpty)
				{
					// just draw the text normally if there's no selection
					this.DrawForegroundHelper(ref drawParams);
				}
				else
				{
					Graphics graphics = drawParams.Graphics;
					Region saveClip = graphics.Clip;

					// draw the stuff not overlapped by the highlighted text
					graphics.ExcludeClip(selectedRect);
					this.DrawForegroundHelper(ref drawParams);
					graphics.Clip = saveClip;

					// draw the stuff overlapped by the highlighted text
					Color saveBackColor = drawParams.AppearanceData.BackColor;
					Color saveForeColor = drawParams.AppearanceData.ForeColor;
					drawParams.AppearanceData.BackColor = SystemColors.Highlight;
					drawParams.AppearanceData.ForeColor = SystemColors.HighlightText;

					graphics.IntersectClip(selectedRect);
					this.DrawForegroundHelper(ref drawParams);

					// restore old values
					drawParams.AppearanceData.BackColor = saveBackColor;
					drawParams.AppearanceData.ForeColor = saveForeColor;
					graphics.Clip = saveClip;
					if (saveClip != null)
						saveClip.Dispose();
				}

				//	Handles drawing of the dashed IME underline outside the selection.
				//	
				if(this.imeTextStyle == IMETextStyle.IMEConverted )
				{
					Region saveClip = null;
					try
					{
						Graphics g = drawParams.Graphics;
						if ( ! selectedRect.IsEmpty )
						{
							saveClip = g.Clip;
							g.ExcludeClip( selectedRect );
						}
						Pen pen = new Pen( drawParams.AppearanceData.ForeColor, 1.0F );
						try
						{
							pen.DashPattern = new float[] { 3, 3, 3, 3, 3, 3 };
							Rectangle r = this.Rect;
							int baseLine = r.Y + this.GetTextBaseLine();
							g.DrawLine( pen, r.Left, baseLine, r.Right, baseLine );
						}
						finally
						{
							if (pen != null)
								((System.IDisposable)pen).Dispose();
						}
						if ( ! selectedRect.IsEmpty )
						{
							g.Clip = saveClip;
						}
					}
					finally
					{
						if (saveClip != null)
							saveClip.Dispose();
					}
				}
			}
		}

		private void DrawForegroundHelper(ref UIElementDrawParams drawParams)
		{
			FormattedTextUIStateInfo uiInfo = this.UIStateInfo;
			NodeText nodeText = this.Node as NodeText;
			String text = this.Text;
			if (uiInfo == null || nodeText == null || text == null || text.Length == 0)
				return;

			Rectangle textRect = this.RectInsideBorders;

			// adjust rect for margins
			if (this.margins != null)
				textRect = this.margins.AdjustRect(textRect, false);

			// don't draw the full text if we're wanting to show an
			// ellipsis instead.
			if (this.textTrimmingInfo != null && this.textTrimmingInfo.ellipsisCharPos >= 0)
			{
				// reset the text being displayed and the width of the rect being drawn
				text	= text.Substring(0, this.textTrimmingInfo.ellipsisCharPos);
				textRect.Width = this.textTrimmingInfo.ellipsisLocX;
			}

            uiInfo.InitializeTextSmoothingMode(nodeText);

			// Override underlining properties if IME style is specified
			DefaultableBoolean underline
				= drawParams.AppearanceData.FontData.Underline;
			if (this.imeTextStyle == IMETextStyle.IMEConverted)
				drawParams.AppearanceData.FontData.Underline
					= DefaultableBoolean.False;
			TextSectionUIElement.DrawTextHelper(ref drawParams, uiInfo, text, textRect);
			if (this.imeTextStyle == IMETextStyle.IMEConverted)
				drawParams.AppearanceData.FontData.Underline
					= underline;
		}

		internal static void DrawTextHelper(ref UIElementDrawParams drawParams, 
												FormattedTextUIStateInfo uiInfo, string text, Rectangle rect)
		{
			StringFormat stringFormat = uiInfo.GetCachedStringFormat(ref drawParams);
			Font font = drawParams.Font;
			Graphics graphics = drawParams.Graphics;

			if ( PositionElementsCache.UseThemedText(uiInfo.Owner) )
			{
				VisualStyleRenderer rendererText = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);
				if (rendererText.Handle != IntPtr.Zero)
				{
					GraphicsTransform transform = GraphicsTransform.CacheGraphicsTransform(graphics);
					IntPtr hdc = drawParams.Graphics.GetHdc();
					IntPtr hfont = drawParams.Font.ToHfont();

					IntPtr savedFont = IntPtr.Zero;
					try
					{
                        uint dwFlags = (uint)(TextFormatFlags.HorizontalCenter
                            | TextFormatFlags.VerticalCenter
                            | TextFormatFlags.SingleLine
                            | TextFormatFlags.NoClipping
                            | TextFormatFlags.NoPrefix
                            | TextFormatFlags.WordEllipsis);

                        NativeWindowMethods.DTT_FLAGS dttFlags = NativeWindowMethods.DTT_FLAGS.DTT_COMPOSITED
                            | NativeWindowMethods.DTT_FLAGS.DTT_GLOWSIZE
                            | NativeWindowMethods.DTT_FLAGS.DTT_TEXTCOLOR;

						GdiDrawStringFlags drawStringFlags = PositionElementsCache.GetGDIDrawStringFlags(uiInfo.Owner);

						NativeWindowMethods.DTTOPTS opts = new NativeWindowMethods.DTTOPTS(
							 Marshal.SizeOf( typeof( NativeWindowMethods.DTTOPTS ) ),
							 (int)dttFlags,
							 (uint)System.Drawing.ColorTranslator.ToWin32( drawParams.AppearanceData.GetForeColor( drawParams.IsElementEnabled ) ),
							 0,
							 0,
							 0,
							 NativeWindowMethods.POINT.FromPoint(Point.Empty),
                             0,
                             0,
                             0,
                             0,
                             true,
							 ( drawStringFlags & GdiDrawStringFlags.ThemedWithGlow ) != 0 ? 7 : 0,
							 0,
							 IntPtr.Zero );


						// if there is a parent then use its rect to make sure we don't
						// draw outside its bounds
						Rectangle drawnRect = rect;

						if ( drawParams.Element.Parent != null)
						{
							Rectangle parentRect = drawParams.Element.Parent.Rect;

							// take the smaller of the two
							if ( parentRect.Width < drawnRect.Width )
								drawnRect.Width = parentRect.Width;
							if ( parentRect.Height < drawnRect.Height )
								drawnRect.Height = parentRect.Height;
						}

                        // Transform the drawn rect based on the graphics' transform
						// This allows us to do things like support angle text.
						transform.TransformRectangle(ref drawnRect);

						NativeWindowMethods.RECT rectTemp = NativeWindowMethods.RECT.FromRectangle(drawnRect);

						savedFont = NativeWindowMethods.SelectObject(hdc, hfont);

						int hr = NativeWindowMethods.DrawThemeTextExApi(
							rendererText.Handle,
							hdc, 1, 0, text,
							text.Length, dwFlags, ref rectTemp,
							ref opts);

						if (hr == 0)
						{
							return;
						}
					}
					finally
					{
						if (savedFont != IntPtr.Zero)
						{
							NativeWindowMethods.SelectObject(hdc, savedFont);
						}

						NativeWindowMethods.DeleteObject(hfont);
						Utilities.ReleaseGraphicsHdc(drawParams.Graphics, hdc);
						transform.Dispose();
					}
				}
			}
			
			bool useGDINative = PositionElementsCache.UseGDIOrThemedHelper(uiInfo, stringFormat);

			// use GDI which will display in is the best font rending available
			if (useGDINative)
			{
				TextFormatFlags formatting = PositionElementsCache.GetTextFormatFlags(stringFormat);
				Color forecolor = drawParams.AppearanceData.GetForeColor(drawParams.IsElementEnabled);

				forecolor = drawParams.GetAlphaBlendColor(forecolor);

                TextRenderer.DrawText(graphics, text, font, rect, forecolor, formatting);
            }
            else
                graphics.DrawString(text, font, drawParams.TextBrush, rect, stringFormat);
        }



		/// <summary>
		/// Called to intersect the passed in clip rectangle with any rectangle needed to clip any extra adornments
		/// that the element draws outside its border. 
		/// </summary>
		/// <param name="invalidRect">The invalid rect that will be clipped</param>
		/// <returns>A clipped rect</returns>
		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect )
		{
			// add extra pixels on the right to make sure that italic 
			// and/or very stylized fonts aren't cut off
			Rectangle one_extra_pixel = this.Rect;
			one_extra_pixel.Width += 2;
			return Rectangle.Intersect( one_extra_pixel, invalidRect );
		}

		private int GetTextBaseLine()
		{
			FormattedTextEditInfo editInfo		= this.EditInfo;
			int					nodePos			= editInfo.GetNodeCaretStartPosition(this.Node);
			Rectangle			selectionRect;

			if (this.Node != null)
			{
				bool isCacheCreated;
				PositionElementsCache cache		= editInfo.CreatePositionElementsCache(out isCacheCreated);
				Font font						= null;
				try
				{
					nodePos						-= editInfo.GetNodeCaretStartPosition(this.Node);
					if (nodePos < 0)
						return 0;

					FormattedTextEditInfo.Range	range	= new FormattedTextEditInfo.Range(nodePos, 1);
					selectionRect					= this.GetSelectionRect(cache, range);
					selectionRect.Offset(this.Rect.Location);

					PositionElementsInfo		info		= new PositionElementsInfo(cache, null);
					font							= cache.GetFont(this.Node);
					int cellAscent;
					int lineHeight;
					int baseLine;
					NodeText.TextLayoutInfo.GetDescentAndHeight(ref info, font,
						out cellAscent,
						out lineHeight,
						out baseLine);
					return baseLine;
				}
				finally
				{
					if (isCacheCreated)
						cache.Dispose();
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the edit info from the FormattedLinkEmbeddableUIElement.
		/// </summary>
		internal FormattedTextEditInfo EditInfo
		{
			get 
			{
				FormattedLinkEmbeddableUIElement linkUIElem
					= (FormattedLinkEmbeddableUIElement)this.GetAncestor(typeof(FormattedLinkEmbeddableUIElement));

				if (linkUIElem == null)
					return null;

				return linkUIElem.EditInfo;
			}
		}
	}
}
