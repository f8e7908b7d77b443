#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Security;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
#endregion //Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class PositionElementsCache : IDisposable
    {
        #region Member Variables

        internal const int MAX_MEASURE_PARTS = 32; // measure up to 32 parts at a time...

        private Graphics graphics = null;
        private bool releaseGraphicsOnDispose = false;
        private bool isGraphicsFromEditorOwner = false;
		private Font baseFont;
        private IFormattedLinkLabelOwner owner;

        private StringFormat measureTextStringFormat;
        internal AppearanceData DefaultAppearanceData;

        private FormattedTextEditInfo editInfo;
        private TextSmoothingModeSetter textSmoothingModeSetter;

        internal PositionElementsInfo.TextTrimmingInfo textTrimmingInfo;

        private Dictionary<NodeBase, Font> fontCache;
        private List<Font> fontsToDispose;
        private Dictionary<Font, FontDimensions> cachedFontDimensions = new Dictionary<Font, FontDimensions>();

        private TextFormatFlags cachedMeasureTextTextFormatFlags;
        private bool cachedMeasureTextUseGdi;
        private Dictionary<MeasureTextCacheInfo, Size> cacheMeasuredText = new Dictionary<MeasureTextCacheInfo, Size>();
        private bool? cachedUseThemedText;
        private bool isCreatedForEditInfoCaching;

        #endregion //Member Variables

        #region Constructors

        public PositionElementsCache(IFormattedLinkLabelOwner owner, Graphics graphics)
        {
            this.Initialize(owner, graphics, false, null);
        }

        public PositionElementsCache(IFormattedLinkLabelOwner owner, UIElement containerElem)
            : this(owner, containerElem, false)
        {
        }

        public PositionElementsCache(IFormattedLinkLabelOwner owner, UIElement containerElem, bool isForEditInfoCaching)
        {
            this.isCreatedForEditInfoCaching = isForEditInfoCaching;

            this.isGraphicsFromEditorOwner = false;
            Graphics graphics = null;
            LinkEditorInfo linkEditor = owner as LinkEditorInfo;
            if (null != linkEditor)
            {
                graphics = linkEditor.Owner.GetCachedGraphics(linkEditor.OwnerContext);

                this.isGraphicsFromEditorOwner = null != graphics;
            }

            if (graphics == null)
                graphics = DrawUtility.GetCachedGraphics(containerElem.Control);
            
			FormattedTextEditInfo editInfo = null;

            FormattedLinkEmbeddableUIElement embeddableUIElement;
            embeddableUIElement = (FormattedLinkEmbeddableUIElement)containerElem.GetAncestor(typeof(FormattedLinkEmbeddableUIElement));

			if (null != embeddableUIElement && embeddableUIElement.IsInEditMode)
			{
				FormattedTextEditInfo tmpEditInfo = embeddableUIElement.EditInfo;

				if (null != tmpEditInfo && embeddableUIElement == tmpEditInfo.EmbeddableElem)
					editInfo = tmpEditInfo;
			}

			this.Initialize(owner, graphics, true, editInfo);
        }

        private void Initialize(
            IFormattedLinkLabelOwner owner, 
            Graphics graphics, 
            bool releaseGraphicsOnDispose,
            FormattedTextEditInfo editInfo)
        {
            this.owner = owner;
            this.graphics = graphics;
            this.releaseGraphicsOnDispose = releaseGraphicsOnDispose;

            this.baseFont = owner.BaseFont;

            this.measureTextStringFormat = null;
            this.editInfo = editInfo;

            ResolveAppearanceContext appearanceContext = new ResolveAppearanceContext(this.owner, this.baseFont);
            this.DefaultAppearanceData = new AppearanceData();
            owner.ResolveAppearance(ref this.DefaultAppearanceData, ref appearanceContext);

            this.textSmoothingModeSetter = new TextSmoothingModeSetter(this.owner, this.graphics);

            this.InitializeTextTrimmingInfo();
        }
        #endregion //Constructors

        #region Base Class Overrides

        internal bool IsInEditMode
        {
            get { return null != this.editInfo; }
        }

        private void InitializeTextTrimmingInfo()
        {
            TextTrimming textTrimming = this.TextTrimmingResolved;

            if (TextTrimming.None != textTrimming)
                this.textTrimmingInfo = new PositionElementsInfo.TextTrimmingInfo(textTrimming);
        }

        private TextTrimming TextTrimmingResolved
        {
            get
            {
                TextTrimming textTrimming = this.DefaultAppearanceData.TextTrimming;

                switch (textTrimming)
                {
                    case TextTrimming.Character:
                    case TextTrimming.EllipsisCharacter:
                    case TextTrimming.EllipsisWord:
                    case TextTrimming.Word:
                    case TextTrimming.NoneWithLineLimit:
                    case TextTrimming.CharacterWithLineLimit:
                    case TextTrimming.EllipsisCharacterWithLineLimit:
                    case TextTrimming.EllipsisWordWithLineLimit:
                    case TextTrimming.WordWithLineLimit:
                        if (this.IsInEditMode)
                            textTrimming = TextTrimming.None;

                        LinkEditorInfo linkEditor = this.owner as LinkEditorInfo;

                        if (null != linkEditor && null != linkEditor.Editor
                            && ScrollBarDisplayStyle.Never != linkEditor.Editor.ScrollBarDisplayStyle)
                        {
                            textTrimming = TextTrimming.None;
                        }
                        break;

                        // here as they are not currently supported with plain text...
                    case TextTrimming.EllipsisPath:
                    case TextTrimming.EllipsisPathWithLineLimit:
                        // not valid with the control
                    default:
                        textTrimming = TextTrimming.None;
                        break;
                }

                return textTrimming;
            }
        }

        internal void InitializeTextSmoothingMode(NodeText n)
        {
            this.textSmoothingModeSetter.InitializeTextSmoothingMode(n);
        }

        public void Dispose()
        {
            if (null != this.measureTextStringFormat)
            {
                measureTextStringFormat.Dispose();
                this.measureTextStringFormat = null;
            }

            if (null != this.graphics)
            {
                this.textSmoothingModeSetter.RestoreTextSomoothingMode();

                if (this.releaseGraphicsOnDispose)
                {
                    if (this.isGraphicsFromEditorOwner)
                    {
                        LinkEditorInfo linkEditor = this.owner as LinkEditorInfo;

                        if (null != linkEditor)
                        {
                            linkEditor.Owner.ReleaseCachedGraphics(this.graphics);
                            this.graphics = null;
                        }
                    }

                    if(null != this.graphics)
                        DrawUtility.ReleaseCachedGraphics(this.graphics);
                }
                this.graphics = null;

                if (this.fontsToDispose != null)
                {
                    // don't dispose of the last one in the list since it is the
                    // same as the base font
                    for (int i = this.fontsToDispose.Count - 1; i > 0; i--)
                        this.fontsToDispose[i].Dispose();
                }

                this.fontsToDispose = null;
                this.fontCache = null;
            }

            if (null != this.cachedFontDimensions)
            {
                foreach (KeyValuePair<Font, FontDimensions> kvp in this.cachedFontDimensions)
                {
                    // don't dispose of it if it is coming from the appearance data
                    if (kvp.Value.DisposeFont)
                        kvp.Key.Dispose();
                }

                this.cachedFontDimensions.Clear();
            }
        }
        #endregion //Base Class Overrides

        #region Internal

        internal Font BaseFont
        {
            get { return this.baseFont; }
        }

        internal Graphics Graphics
        {
            get { return this.graphics; }
        }
        public IFormattedLinkLabelOwner Owner
        {
            get { return this.owner; }
        }

        internal static StringFormat CreateStringFormat(bool forDrawing)
        {
            StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();

            StringFormatFlags flags = sf.FormatFlags;
            flags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

			flags &= ~StringFormatFlags.LineLimit;

            sf.FormatFlags = flags;
            sf.Alignment = StringAlignment.Near;
            sf.Trimming = StringTrimming.None;

            return sf;
        }

        internal StringFormat MeasureTextStringFormat
        {
            get 
            {
                if (null == this.measureTextStringFormat)
                {
                    this.measureTextStringFormat = CreateStringFormat(false);

                    if (this.isCreatedForEditInfoCaching)
                    {
                        this.cachedMeasureTextTextFormatFlags = GetTextFormatFlags(this.measureTextStringFormat);
                        this.cachedMeasureTextUseGdi = this.UseGDIOrThemedHelper(this.measureTextStringFormat);
                    }
                }

                return this.measureTextStringFormat; 
            }
        }

        private static CharacterRange[] GetSubRangesHelper(CharacterRange[] arr, int len)
        {
            if (arr.Length == len)
                return arr;

            CharacterRange[] result = new CharacterRange[len];

            for (int i = 0; i < result.Length; i++)
                result[i] = arr[i];

            return result;
        }

        internal void ReMeasureParts(string text, int[] parts, float[] widths, int partStartIndex, int partEndIndex, Font font, out float lineHeight)
        {
            const int MAX_RANGES = PositionElementsCache.MAX_MEASURE_PARTS;

            RectangleF rect = new RectangleF(0,0,float.MaxValue, float.MaxValue);
            float max = 0;
            Graphics graphics = this.Graphics;
            StringFormat sf = this.MeasureTextStringFormat;
            TextFormatFlags textFormatFlags = this.GetMeasureTextTextFormatFlags();
            bool useGdi = this.GetMeasureTextUseGdi();

            CharacterRange[] charRanges = new CharacterRange[Math.Min((1 + partEndIndex) - partStartIndex, MAX_RANGES)];

            for (int i = 1 + partStartIndex; i <= 1 + partEndIndex; )
            {
                int start = parts[i-1];
                int j;

                for (j = 0; j < charRanges.Length && i+j <= 1 + partEndIndex; j++)
                {
                    int end = parts[i+j-1];
                    charRanges[j] = new CharacterRange(end - start, parts[i+j] - end);
                }

                // we could probably use an approach like the textutils class uses by
                // measuring 1 chars, then a full range, measure 2 chars then 2ranges,
                // etc. combining that with a sizing range. that might reduce the 
                // difference between measuring up until a position and measuring the rest 
                // but this approach the minor difference should generally be negligible
                // and most of the rest of the error comes from where the drawstring 
                // actually begins drawing relative to where you start passing them in.
                //
                CharacterRange[] subRanges = GetSubRangesHelper(charRanges, j);

                if (null != subRanges && subRanges.Length > 0)
                {
                    int len = subRanges[subRanges.Length - 1].First + subRanges[subRanges.Length - 1].Length;
                    string sub = Infragistics.Win.FormattedLinkLabel.Parser.Substring(text, start, len);

                    RectangleF[] results;

                    // We need to use the TextRenderer since GDI+ will add the white space back
                    // into a character range, which would place the following range beyond the
                    // text excluding the trailing whitespace.
                    // The TextRenderer's implementation is more closely aligned with the same
                    // structure. This was originally implemented to allow for the AA layout which - 
                    // once again - changed when we changed to alawys use the TextRenderer for easier
                    // handling of text wrapping. See the elem's PositionChildElements for more information.
                    //
                    if (useGdi)
                        results = MeasureCharacterRangesGDI(sub, font, textFormatFlags, subRanges);
                    else
                    {
                        // we need to include some other char to measure to prevent GDI+ from measuring the character range 
                        // this includes the whitespace. this will inevitably reduce the vertical size to of the range
                        // mostly notably when a linefeed or control character is included. 
                        //
                        if (Infragistics.Win.FormattedLinkLabel.Parser.IsWhiteSpace(sub, sub.Length - 1))
                            sub += 'h'; // anything other than whitespace - this char is not being measured - just trying to get a proper rect

                        sf.SetMeasurableCharacterRanges(subRanges);
                        Region[] regions = graphics.MeasureCharacterRanges(sub, font, rect, sf);
                        results = new RectangleF[regions.Length];
                        for (int n = 0; n < regions.Length; n++)
                        {
                            Region region = regions[n];
                            results[n] = region.GetBounds(graphics);
                            region.Dispose();
                        }
                    }

                    float left = 0;

                    // In theory we should have gotten the proper location for each character and
                    // thanks to the MeasureTrailingSpaces flag the widths of the individual ranges should 
                    // include the widths of the trailing spaces. However, we've noticed some cases
                    // where it seems to mismeasure in some circumstances (when there are multiple elements 
                    // with a space at the end of some range?). 
                    //
                    // Prior to this change we were just taking the difference of the right point with the
                    // previous right point and then storing that result as each of the widths for the 
                    // individual measuremetns. This led to us either truncating some widths or - when
                    // we were having problems - treating the results as having 0.
                    //
                    // Since we don't seem to be able to rely on MeasureCharacterRanges to get the proper
                    // answer and since we utilized this approach to workaround some other problems, we
                    // changed this so that when a character had a 0/negative width it was assumed that the
                    // specific range had not correctly measured and we instead just estimate the width.
                    // This is hardly an optimal solution and will result in some slightly inaccurate - but
                    // it seems usable - results.
                    //
                    for (int j2 = 0; j2 < results.Length; j2++)
                    {
                        RectangleF childRect = results[j2];
                        float childWidth = childRect.Right - left;

                        if (childWidth <= 0 && j2 == results.Length - 1)
                        {
                            // estimate the width based off of the width of the character
                            // before it if any...
                            //
                            if (j2 > 0)
                                childWidth = (left / (subRanges[j2].First - subRanges[0].First));

                            // if everything else fails just make it a fraction of the height of the font... 
                            if (childWidth <= 0)
                                childWidth = (font.Height) / 2.5F;
                        }

                        widths[i+j2-1] = childWidth;
                        left += childWidth;
                        max = Math.Max(max, childRect.Height);
                    }
                }

                i += charRanges.Length;
            }

            lineHeight = max;
        }

        internal float[] MeasureParts(string text, int[] parts, Font font, out float lineHeight)
        {
            float[] widths = new float[parts.Length-1];
            this.ReMeasureParts(text, parts, widths, 0, parts.Length-2, font, out lineHeight);
            return widths;
        }

		internal GdiDrawStringFlags GetGDIDrawStringFlags()
		{
			return GetGDIDrawStringFlags(this.Owner);
		}

        internal bool UseGDIOrThemedHelper()
        {
            return this.GetMeasureTextUseGdi();
        }

        internal bool UseGDIOrThemedHelper(StringFormat sf)
        {
            return UseGDIOrThemedHelper(this.GetGDIDrawStringFlags(), sf);
        }

        internal static bool UseGDIOrThemedHelper(FormattedTextUIStateInfo info, StringFormat sf)
        {
            return UseGDIOrThemedHelper(GetGDIDrawStringFlags(info.Owner), sf);
        }

        internal static bool UseGDIOrThemedHelper(GdiDrawStringFlags gdiDrawStringFlags, StringFormat sf)
        {
            if (DrawUtility.UseGDIPlusHelper(gdiDrawStringFlags, sf))
                return UseThemedText(gdiDrawStringFlags);

            return true;
        }

		internal static GdiDrawStringFlags GetGDIDrawStringFlags(IFormattedLinkLabelOwner owner)
		{
                return owner.GdiDrawStringFlags;
		}

		internal bool UseThemedText()
		{
            if (null != this.cachedUseThemedText)
                return this.cachedUseThemedText.Value;

            bool result = UseThemedText(this.owner);

            if (this.isCreatedForEditInfoCaching)
                this.cachedUseThemedText = result;

            return result;
		}
		internal static bool UseThemedText(IFormattedLinkLabelOwner owner)
		{
			// generally see if this is vista and it is handling it...
			if (!Utilities.IsVista)
				return false;
			
			GdiDrawStringFlags flags = GetGDIDrawStringFlags(owner);

			if ((flags & GdiDrawStringFlags.Themed) == 0)
				return (flags & GdiDrawStringFlags.ThemedWithGlow) != 0;

			return true;
		}

		internal static bool UseThemedText(GdiDrawStringFlags flags)
		{
			if ((flags & GdiDrawStringFlags.Themed) == 0)
				return (flags & GdiDrawStringFlags.ThemedWithGlow) != 0;

			return true;
		}

        internal static TextFormatFlags GetTextFormatFlags(StringFormat sf)
        {
            TextFormatFlags textFormatFlags = DrawUtility.TextFormatFlagsFromStringFormat(sf);

            // remove a bunch of extra flags the TextRenderer doesn't need
            textFormatFlags &=
                ~(TextFormatFlags.LeftAndRightPadding |
                TextFormatFlags.WordEllipsis |
                TextFormatFlags.WordBreak);

            textFormatFlags |= TextFormatFlags.NoClipping;
            textFormatFlags |= TextFormatFlags.NoPadding;

            return textFormatFlags;
        }

        internal SizeF MeasureTextGDIOrThemed(string text, Font font)
        {
            TextFormatFlags textFormatFlags = GetMeasureTextTextFormatFlags();

            return this.MeasureTextGDIOrThemed(text, font, textFormatFlags);

        }

        private SizeF MeasureTextGDIOrThemed(string text, Font font, TextFormatFlags textFormatFlags)
        {
            bool useGdi = !this.UseThemedText();

            if (!useGdi && text != "…")
            {
                try
                {
                    // must be done for TextFormatFlags ... 
                    SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        sp.Assert();

                    // must be retrieved from the graphics
                    IntPtr hdc = graphics.GetHdc();

                    // must get the hFont from the font
                    IntPtr hFont = font.ToHfont();

                    // select in the font into the DC
                    IntPtr hFontOld = NativeWindowMethods.SelectObject(hdc, hFont);

                    CodeAccessPermission.RevertAssert();

                    int dwFlags = 
                        NativeWindowMethods.DT_SINGLELINE |
                        NativeWindowMethods.DT_NOCLIP |
                        NativeWindowMethods.DT_CALCRECT |
                        NativeWindowMethods.DT_NOPREFIX;

                    VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);
                    NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT(0, 0, 0, 0);
                    NativeWindowMethods.RECT rectRet;

                    // get the size of the text based off of the style
                    NativeWindowMethods.GetThemeTextExtentApi(
                        renderer.Handle,
                        hdc,
                        1,
                        0, //WM_DOCPARTID
                        text,
                        text.Length,
                        dwFlags,
                        ref rect,
                        out rectRet);

                    // We don't have a matched call to DeleteDC
                    NativeWindowMethods.SelectObject(hdc, hFontOld);
                    // free the GDI object
                    NativeWindowMethods.DeleteObject(hFont);

                    Utilities.ReleaseGraphicsHdc(graphics, hdc);

                    return new SizeF(rectRet.right - rectRet.left, rectRet.bottom - rectRet.top);
                } 
                catch (SecurityException)
                {
                    return this.MeasureTextGDI(text, font, textFormatFlags);
                }
            } 
            else
                return this.MeasureTextGDI(text, font, textFormatFlags);
        }

        private RectangleF[] MeasureCharacterRangesGDI(string text, Font font, TextFormatFlags textFormatFlags, CharacterRange[] ranges)
        {
            RectangleF[] bounds = new RectangleF[ranges.Length];

            float accum = 0;
            for (int i = 0; i < ranges.Length; i++)
            {
                CharacterRange range = ranges[i];
                string rangeText = text.Substring(range.First, range.Length);

                SizeF size = this.MeasureTextGDIOrThemed(rangeText, font, textFormatFlags);

                bounds[i] = new RectangleF(accum, 0, size.Width, size.Height);

                accum += size.Width;
            }

            return bounds;
        }

        internal SizeF MeasureText(string text, int startIndex, int length, Font font)
        {
            SizeF size = SizeF.Empty;

            text = Infragistics.Win.FormattedLinkLabel.Parser.Substring(text, startIndex, length);

            if (text.Length > 0)
            {
                CharacterRange[] ranges = new CharacterRange[] { new CharacterRange(0, text.Length) };
                StringFormat sf = this.MeasureTextStringFormat;
                TextFormatFlags textFormatFlags = this.GetMeasureTextTextFormatFlags();
                bool useGdi = this.GetMeasureTextUseGdi();

                if (useGdi)
                {
                    return this.MeasureTextGDIOrThemed(text, font, textFormatFlags);
                }

                if (Infragistics.Win.FormattedLinkLabel.Parser.IsWhiteSpace(text, text.Length - 1) )
                {
                    // we need to include some other char to measure to prevent GDI+ from measuring the character range 
                    // this includes the whitespace. this will inevitably reduce the vertical size to of the range
                    // mostly notably when a linefeed or control character is included. 
                    text += 'W';

                    ranges = new CharacterRange[] { ranges[0], new CharacterRange(text.Length - 1, 1) };
                }

                sf.SetMeasurableCharacterRanges(ranges);
                RectangleF rect = new RectangleF(0,0,float.MaxValue, float.MaxValue);

                Region[] results = this.Graphics.MeasureCharacterRanges(text, font, rect, sf);
                sf.SetMeasurableCharacterRanges(new CharacterRange[0]);
                
                Region region = results != null && results.Length > 0 ? results[0] : null;

                if (region != null)
                {
                    RectangleF rectF = region.GetBounds(this.Graphics);

                    size = rectF.Size;

                    region.Dispose();

                    if (results.Length > 1)
                    {
                        for (int i = 1; i < results.Length; i++)
                            results[i].Dispose();
                    }
                }
                else
                    size = DrawUtility.MeasureString(this.Graphics, text, font, new SizeF(float.MaxValue, float.MaxValue), sf);
            }
            

            return size;
        }

        internal Rectangle MeasurePart(string text, int index, int length, Font font)
        {
            int selIndex;
            int[] parts;

            if (index == 0 && length == text.Length)
            {
                parts = new int[] { 0, text.Length };
                selIndex = 0;
            }
            else if (index == 0)
            {
                parts = new int[] { 0, length, text.Length };
                selIndex = 0;
            }
            else
            {
                parts = new int[] { 0, index, index + length, text.Length };
                selIndex = 1;
            }

            float lineHeight;
            float[] widths = this.MeasureParts(text, parts, font, out lineHeight);

            return new Rectangle(
                selIndex > 0 ? (int)widths[0] : 0,
                0,
                (int)Math.Round(widths[selIndex]),
                (int)Math.Round(lineHeight));
        }

        internal int MeasureCaretLocation(string text, int caretLocation, Font font)
        {
            if (caretLocation == 0) return 0;

            Rectangle lhs = this.MeasurePart(text, 0, caretLocation, font);

            return lhs.Right;
        }

        internal int GetClosestCaretLocation(string text, Font font, int caretLocationX)
        {
            if (caretLocationX == 0 || text.Length == 0)
                return 0;

            int low = 0;
            int high = text.Length;
            int closest = -1;
            int cDiff = 0;

            while (low <= high)
            {
                int middle = (low + high) / 2;
                int pos = this.MeasureCaretLocation(text, middle, font);

                if (pos > caretLocationX)
                {
                    high = middle - 1;
                }
                else if (pos < caretLocationX)
                {
                    low = middle + 1;
                }
                else
                    return middle;

                int diff = Math.Abs(caretLocationX - pos);

                if (closest < 0 || diff < cDiff)
                {
                    closest = middle;
                    cDiff = diff;
                }
            }

            return closest;
        }

        internal FormattedTextEditInfo EditInfo
        {
            get { return this.editInfo; }
        }

        internal void ResolveAppearanceHelper(NodeBase node, ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            ResolveAppearanceContext context = new ResolveAppearanceContext(this.Owner, this.BaseFont);
            context.flags = flags;
            node.ResolveAppearance(ref appData, ref context);

            AppearanceData.Merge(ref appData, ref this.DefaultAppearanceData, ref context.flags);
            flags = context.flags;
        }

        internal Font GetFont(NodeBase node)
        {
            bool disposeFont = false;

            Font font;

            if (false == this.FontCache.TryGetValue(node, out font))
            {
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.FontData;

                this.ResolveAppearanceHelper(node, ref appData, ref flags);
                font = this.BaseFont;

                Font tmpFont = appData.CreateFont(font);

                if (tmpFont != null)
                {
                    font = tmpFont;
                    disposeFont = true;
                }

                this.fontCache[node] = font;
            }

            if (disposeFont)
                this.FontsToDispose.Add(font);

            return font;
        }

        internal int GetFontHeight(Font font)
        {
            return (int)Math.Ceiling(font.GetHeight(this.Graphics));
        }

        internal int GetFontHeight(NodeBase node)
        {
            Font font = this.GetFont(node);
            return this.GetFontHeight(font);
        }
		#endregion //Internal

        #region Private

        private List<Font> FontsToDispose
        {
            get
            {
                if (null == this.fontsToDispose)
                    this.fontsToDispose = new List<Font>();

                return this.fontsToDispose;
            }
        }

        private Dictionary<NodeBase, Font> FontCache
        {
            get
            {
                if (null == this.fontCache)
                    this.fontCache = new Dictionary<NodeBase, Font>();

                return this.fontCache;
            }
        }

        public Dictionary<Font, FontDimensions> CachedFontDimensions
        {
            get { return this.cachedFontDimensions; }
        }

        private TextFormatFlags GetMeasureTextTextFormatFlags()
        {
            StringFormat sf = this.MeasureTextStringFormat;

            if (this.isCreatedForEditInfoCaching)
                return this.cachedMeasureTextTextFormatFlags;

            return GetTextFormatFlags(sf);
        }

        public bool GetMeasureTextUseGdi()
        {
            StringFormat sf = this.MeasureTextStringFormat;

            if (this.isCreatedForEditInfoCaching)
                return this.cachedMeasureTextUseGdi;

            return this.UseGDIOrThemedHelper(sf);
        }

        public bool IsCreatedForEditInfoCaching
        {
            get { return this.isCreatedForEditInfoCaching; }
        }

        private Size MeasureTextGDI(string text, Font font, TextFormatFlags textFormatFlags)
        {
            Size measureSize = new Size(int.MaxValue, int.MaxValue);

            if (!this.isCreatedForEditInfoCaching)
                return TextRenderer.MeasureText(this.Graphics, text, font, measureSize, textFormatFlags);

            MeasureTextCacheInfo key = new MeasureTextCacheInfo(text, font, textFormatFlags);
            Size result;

            if (!this.cacheMeasuredText.TryGetValue(key, out result))
            {
                result = TextRenderer.MeasureText(this.Graphics, text, font, measureSize, textFormatFlags);
                this.cacheMeasuredText[key] = result;
            }

            return result;
        }

        private class MeasureTextCacheInfo
        {
            Font font;
            string text;
            TextFormatFlags textFormatFlags;

            public MeasureTextCacheInfo(string text, Font font, TextFormatFlags textFormatFlags)
            {
                this.text = text;
                this.font = font;
                this.textFormatFlags = textFormatFlags;
            }

            public override bool Equals(object obj)
            {
                MeasureTextCacheInfo other = obj as MeasureTextCacheInfo;

                if (null == other)
                    return false;

                if (this.text != other.text)
                    return false;

                if (this.textFormatFlags != other.textFormatFlags)
                    return false;

                if (false == this.font.Equals(other.font))
                    return false;

                return true;
            }

            public override int GetHashCode()
            {
                return this.text.GetHashCode()
                    ^ this.textFormatFlags.GetHashCode()
                    ^ this.font.GetHashCode();
            }
        }
        #endregion //Private

        internal struct TextSmoothingModeSetter
        {
            private NodeText lastNode;
            private System.Drawing.Text.TextRenderingHint origTextRenderingHint;
            private bool restoreTextRenderingHint;
            private Infragistics.Win.TextSmoothingMode lastTextSmoothingMode;
            private Infragistics.Win.TextSmoothingMode editorTextSmoothingMode;
            private Graphics graphics;

            internal TextSmoothingModeSetter(IFormattedLinkLabelOwner owner, Graphics g)
            {
                this.graphics = g;
                this.lastNode = null;
                this.origTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                this.restoreTextRenderingHint = false;
                this.lastTextSmoothingMode = Infragistics.Win.TextSmoothingMode.Default;

                //  this is the linkLabel.UltraEditor.
                LinkEditorInfo linkEditor = owner as LinkEditorInfo;
                this.editorTextSmoothingMode = null != linkEditor
                    ? linkEditor.Editor.TextSmoothingMode
                    : Infragistics.Win.TextSmoothingMode.Default;
            }

            internal void InitializeTextSmoothingMode(NodeText n)
            {
                // we may seem to have an unnecessary second check in the  condition below. the reason why we have this check instead of just a check for the lastNode
                // is that we have put the virtual GetTextSmoothingMode() method in NodeText class that a user will almost never override. It will be possible to 
                // override this method by a person writing his own type derived from NodeText. Also, since the property defaults to 'Default", there will almost 
                // certainly be a case when this method will get repeatedly called, until the user explicitly sets the same value for the Text Layout TextSmothingMode
                // as that of the control itself.

                if (this.lastNode != n)
                {
                    this.lastNode = n;

                    //  see if this node has a TextSmoothingMode different than default. Otherwise, defer to the Editor.
                    Infragistics.Win.TextSmoothingMode mode = n.TextSmoothingMode;
                    // if the mode specified in the node is default, see if the editor explicitly implements a 
                    // TextSmoothing mode
                    if (Infragistics.Win.TextSmoothingMode.Default == mode)
                    {
                        mode = editorTextSmoothingMode;
                    }
                    
                    this.InitializeTextSmoothingMode(mode);
                }
            }

            private void InitializeTextSmoothingMode(Infragistics.Win.TextSmoothingMode mode)
            {
                // early exit if the modes are the same.
                if (this.lastTextSmoothingMode != mode)
                {
                    //  Set up the original properties the first time.
                    if (!this.restoreTextRenderingHint)
                    {
                        //  If this is not going to be set, just return. 
                        if ((mode == Infragistics.Win.TextSmoothingMode.Default) ||
                            (mode == Infragistics.Win.TextSmoothingMode.SystemSettings))
                        {
                            return;
                        }
                        else
                        {
                            //  cache the orig value and mark it as currently dirty
                            this.origTextRenderingHint = this.graphics.TextRenderingHint;
                            this.restoreTextRenderingHint = true;
                        }
                    }

                    this.lastTextSmoothingMode = mode;
                    // Only the antialias mode sets the AA mode
                    if (null != this.graphics)
                    {
                        this.graphics.TextRenderingHint =
                            (mode == Infragistics.Win.TextSmoothingMode.AntiAlias)
                                ? System.Drawing.Text.TextRenderingHint.AntiAlias
                                : this.origTextRenderingHint;
                    }

                }
            }

            public void RestoreTextSomoothingMode()
            {
                //  If dirty, restore the original value
                if (this.restoreTextRenderingHint)
                {
                    if (null != this.graphics)
                    {
                        this.graphics.TextRenderingHint = this.origTextRenderingHint;
                    }
                }
            }
        }

        internal class FontDimensions
        {
            private int ascent;
            private int descent;
            private bool disposeFont;
            private int height;

            public FontDimensions(int height, int descent, int ascent, bool disposeFont)
            {
                this.height = height;
                this.descent = descent;
                this.ascent = ascent;
                this.disposeFont = disposeFont;
            }

            public int Ascent
            {
                get { return this.ascent; }
            }

            public int Descent
            {
                get { return this.descent; }
            }

            public bool DisposeFont
            {
                get { return this.disposeFont; }
            }

            public int Height
            {
                get { return this.height; }
            }
        }
    }
}
