/*
 * Keeps a set of inline style attributes written as "name:value;name:value" text. It parses that
 * text into typed fields and a lazily created AppearanceBase, and writes the set attributes back
 * out in the same syntax. Every attribute has an unset state: a null object, a Default enum
 * member, an all-auto dimension or an appearance flag that has not been set. The IsAttributeSet,
 * merge, copy, compare and serialize paths all test that state by walking the InheritedAttributes
 * or AllAttributes name lists. Static helpers resolve the effective style of a node by walking its
 * Parent chain, and adjust sizes for margins, padding and borders during layout. The nested
 * MarginsInfo, DimensionInfo and FontSizeInfo types carry the parsed values for sides, lengths and
 * font size.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;
using Infragistics.Shared;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Each attribute is read and written through its lowercase name. SetAttribute is the one place
    /// that turns text into field values, and CopyValueHelper and HasSameValueHelper are the only
    /// places that copy or compare a single attribute between two instances. A new attribute
    /// therefore needs a case in each of those switches, in IsAttributeSet, and in GetStyleString.
    /// </summary>
    public class StyleInfo
    {
        /// <summary>
        /// Parse splits the whole string on ';' first and then each piece on ':'. For example,
        /// "color:red;font-weight:bold" yields the pairs (color, red) and (font-weight, bold).
        /// </summary>
        internal const char STYLE_ELEMS_SEPARATOR = ';';
        internal const char STYLE_NAME_VALUE_SEPARATOR = ':';

        /// <summary>
        /// These lowercase names are the switch keys of SetAttribute, IsAttributeSet,
        /// HasSameValueHelper and CopyValueHelper. The margin and padding side names (margin-left
        /// and the rest) are accepted by SetAttribute and IsAttributeSet, but they never appear in
        /// the attribute lists, so merges and comparisons treat margins and padding as one unit.
        /// </summary>
        internal const string ATTRIBUTE_COLOR = "color";
        internal const string ATTRIBUTE_BACK_COLOR = "background-color";
        internal const string ATTRIBUTE_FONT_FAMILY = "font-family";
        internal const string ATTRIBUTE_FONT_STYLE = "font-style";
        internal const string ATTRIBUTE_FONT_WEIGHT = "font-weight";
        internal const string ATTRIBUTE_FONT_SIZE = "font-size";
        internal const string ATTRIBUTE_TEXT_DECORATION = "text-decoration";
        internal const string ATTRIBUTE_MIN_WIDTH = "min-width";
        internal const string ATTRIBUTE_BACK_COLOR2 = "background-color2";
        internal const string ATTRIBUTE_BORDER_COLOR = "border-color";
        internal const string ATTRIBUTE_BORDER_COLOR_3D_BASE = "border-color-3d-base";
        internal const string ATTRIBUTE_BACK_GRADIENT_STYLE = "background-gradient-style";
        internal const string ATTRIBUTE_TEXT_SMOOTHING_MODE = "text-smoothing-mode";
        internal const string ATTRIBUTE_BORDER_STYLE = "border-style";
        internal const string ATTRIBUTE_BORDER_SIDES = "border-sides";
        internal const string ATTRIBUTE_SOLID_BORDER_WIDTH = "solid-border-width";
        internal const string ATTRIBUTE_MARGIN = "margin";
        internal const string ATTRIBUTE_MARGIN_LEFT = "margin-left";
        internal const string ATTRIBUTE_MARGIN_RIGHT = "margin-right";
        internal const string ATTRIBUTE_MARGIN_TOP = "margin-top";
        internal const string ATTRIBUTE_MARGIN_BOTTOM = "margin-bottom";
        internal const string ATTRIBUTE_PADDING = "padding";
        internal const string ATTRIBUTE_PADDING_LEFT = "padding-left";
        internal const string ATTRIBUTE_PADDING_RIGHT = "padding-right";
        internal const string ATTRIBUTE_PADDING_TOP = "padding-top";
        internal const string ATTRIBUTE_PADDING_BOTTOM = "padding-bottom";
        internal const string ATTRIBUTE_WIDTH = "width";
        internal const string ATTRIBUTE_HEIGHT = "height";
        internal const string ATTRIBUTE_FLOAT = "float";
        internal const string ATTRIBUTE_CLEAR_FLOAT = "clear";
        internal const string ATTRIBUTE_VERTICAL_ALIGNMENT = "vertical-align";
        internal const string ATTRIBUTE_LINE_ALIGNMENT = "text-align";

        internal const int DEFAULT_SOLID_BORDER_WIDTH = 0;

        /// <summary>
        /// Value constants are compared against nv.ValueLower in SetAttribute, and they are emitted
        /// by GetStyleString and GetAttributeValueAsString(BorderSides).
        /// </summary>
        internal const string VALUE_BOLD = "bold";
        internal const string VALUE_UNDERLINE = "underline";
        internal const string VALUE_ITALIC = "italic";
        internal const string VALUE_NORMAL = "normal";
        internal const string VALUE_TOP = "top";
        internal const string VALUE_RIGHT = "right";
        internal const string VALUE_BOTTOM = "bottom";
        internal const string VALUE_LEFT = "left";
        internal const string VALUE_CENTER = "center";
        internal const string VALUE_MIDDLE = "middle";
        internal const string VALUE_JUSTIFY = "justify";
        internal const string VALUE_TRUE = "true";
        internal const string VALUE_FALSE = "false";
        internal const string VALUE_ALL = "all";
        internal const string VALUE_NONE = "none";
        internal const string VALUE_AUTO =  "auto";
        internal const string VALUE_BOTH =  "both";
        internal const string VALUE_BASELINE = "baseline";
        /// <summary>
        /// line-through is the text-decoration value that turns on FontData.Strikeout. underline
        /// turns on FontData.Underline, and the two are kept mutually exclusive when parsed.
        /// </summary>
        internal const string VALUE_STRIKEOUT = "line-through";

        /// <summary>
        /// Both arrays are built on first use by the static properties below and then reused, so
        /// every caller receives the same array instance.
        /// </summary>
        private static string[] INHERITED_ATTRIBUTES = null;
        private static string[] ALL_ATTRIBUTES = null;

        /// <summary>
        /// Stays null until the Appearance getter or a parsed color or font attribute creates it.
        /// HasAppearance tests this field so that checks can skip allocation.
        /// </summary>
        private AppearanceBase appearance;
        /// <summary>
        /// Both null and a FontSizeInfo whose IsDefault is true count as an unset font-size.
        /// </summary>
        private FontSizeInfo fontSize;
        /// <summary>
        /// BorderSides.Default is the unset value, as tested by IsBorderSidesSet.
        /// </summary>
        private BorderSides borderSides = BorderSides.Default;
        /// <summary>
        /// Null means not specified. The Width, Height and MinWidth getters return the shared
        /// DimensionInfo.Auto instead of null.
        /// </summary>
        private DimensionInfo minWidth;

        private UIElementBorderStyle borderStyle;
        /// <summary>
        /// Only a value greater than zero counts as set. A solid-border-width that fails to parse
        /// is stored as -1, which therefore stays unset.
        /// </summary>
        private int solidBorderWidth;

        /// <summary>
        /// Null, or an instance whose four sides are all DimensionInfo.Auto, counts as unset for
        /// both margins and padding.
        /// </summary>
        private MarginsInfo margins;
        private MarginsInfo padding;
        
        private DimensionInfo width;
        private DimensionInfo height;

        /// <summary>
        /// Each enum field counts as set only when it differs from its Default member.
        /// </summary>
        private FloatType floatType;
        private ClearFloatingElements clearFloatingElements;

        private VerticalAlignment verticalAlignment;
        private LineAlignment lineAlignment;

        private TextSmoothingMode textSmoothingMode;

        /// <summary>
        /// The IME text style is not part of the style string and is not in either attribute list.
        /// Merge and copy never transfer it. It is only compared by the static Equals and carried
        /// over by Clone through MemberwiseClone.
        /// </summary>
        private IMETextStyle imeTextStyle;

        #region Constructors

        public StyleInfo()
        {
        }

        /// <summary>
        /// Parses into this instance. A null styleString leaves every attribute unset.
        /// </summary>
        public StyleInfo( string styleString )
        {
            StyleInfo.Parse(styleString, this);
        }
		#endregion //Constructors
		#region Static Properties

        /// <summary>
        /// These are the attributes that flow from an ancestor to its descendants. ResolveStyle,
        /// ClearInheritedAttributes and the onlyInheritableAttributes merge mode walk this list.
        /// Layout attributes such as width, margin, border-style and float are absent, so they
        /// apply only to the node that declares them. The same array is returned on every call, and
        /// changing an element would change behaviour for every caller.
        /// </summary>
        internal static string[] InheritedAttributes
        {
            get 
            {
                if (null == StyleInfo.INHERITED_ATTRIBUTES)
                {
                    StyleInfo.INHERITED_ATTRIBUTES = new string[]
                    {
                        ATTRIBUTE_COLOR,
                        ATTRIBUTE_BACK_COLOR,
                        ATTRIBUTE_BACK_COLOR2,
                        ATTRIBUTE_FONT_FAMILY,
                        ATTRIBUTE_FONT_STYLE,
                        ATTRIBUTE_FONT_WEIGHT,
                        ATTRIBUTE_FONT_SIZE,
                        ATTRIBUTE_TEXT_DECORATION,
                        ATTRIBUTE_BORDER_COLOR,
                        ATTRIBUTE_BORDER_COLOR_3D_BASE,
                        ATTRIBUTE_BACK_GRADIENT_STYLE,
                        ATTRIBUTE_TEXT_SMOOTHING_MODE,
                        ATTRIBUTE_VERTICAL_ALIGNMENT,
                        ATTRIBUTE_LINE_ALIGNMENT
                    };
                }

                return StyleInfo.INHERITED_ATTRIBUTES;
            }
        }

        /// <summary>
        /// This is the complete list walked by full merges, IsSubsetOf and GetSetAttributes.
        /// Margins and padding appear only as the whole "margin" and "padding" entries.
        /// </summary>
        internal static string[] AllAttributes
        {
            get 
            {
                if (null == StyleInfo.ALL_ATTRIBUTES)
                {
                    StyleInfo.ALL_ATTRIBUTES = new string[]
                    {
                        ATTRIBUTE_COLOR,
                        ATTRIBUTE_BACK_COLOR,
                        ATTRIBUTE_FONT_FAMILY,
                        ATTRIBUTE_FONT_STYLE,
                        ATTRIBUTE_FONT_WEIGHT,
                        ATTRIBUTE_FONT_SIZE,
                        ATTRIBUTE_TEXT_DECORATION,
                        ATTRIBUTE_MIN_WIDTH,
                        ATTRIBUTE_BACK_COLOR2,
                        ATTRIBUTE_BORDER_COLOR,
                        ATTRIBUTE_BORDER_COLOR_3D_BASE,
                        ATTRIBUTE_BACK_GRADIENT_STYLE,
                        ATTRIBUTE_TEXT_SMOOTHING_MODE,
                        ATTRIBUTE_BORDER_STYLE,
                        ATTRIBUTE_BORDER_SIDES,
                        ATTRIBUTE_SOLID_BORDER_WIDTH,
                        ATTRIBUTE_MARGIN,
                        ATTRIBUTE_PADDING,
                        ATTRIBUTE_WIDTH,
                        ATTRIBUTE_HEIGHT,
                        ATTRIBUTE_FLOAT,
                        ATTRIBUTE_CLEAR_FLOAT,
                        ATTRIBUTE_VERTICAL_ALIGNMENT,
                        ATTRIBUTE_LINE_ALIGNMENT
                    };
                }

                return StyleInfo.ALL_ATTRIBUTES;
            }
        }
		#endregion //Static Properties
		#region IsAttributeSet

        /// <summary>
        /// The name must already be lowercase, because the switch matches the lowercase constants
        /// exactly. Appearance-backed attributes are set only when the appearance exists and
        /// reports the matching property flag. The other attributes defer to the IsXxxSet
        /// properties, which compare each field against its unset state.
        /// </summary>
        internal bool IsAttributeSet(string attributeNameLowered)
        {
            switch (attributeNameLowered)
            {
                // Inherited attributes
                case ATTRIBUTE_COLOR:
                    // The HasAppearance check comes first so that a style without appearance
                    // answers false without allocating one through the Appearance getter.
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor);
                case ATTRIBUTE_BACK_COLOR:
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor);
                case ATTRIBUTE_BACK_COLOR2:
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2);
                case ATTRIBUTE_BACK_GRADIENT_STYLE:
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle);
                case ATTRIBUTE_BORDER_COLOR:
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor);
                case ATTRIBUTE_BORDER_COLOR_3D_BASE:
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase);
                case ATTRIBUTE_FONT_FAMILY:
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.FontName);
                case ATTRIBUTE_FONT_STYLE:
                    // font-style is stored as FontData.Italic and font-weight as FontData.Bold, so
                    // these two cases test those flags.
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.FontItalic);
                case ATTRIBUTE_FONT_WEIGHT:
                    return HasAppearance && this.appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold);
                case ATTRIBUTE_TEXT_DECORATION:
                    // text-decoration is backed by two font flags, and having either one set makes
                    // the attribute count as set.
                    return HasAppearance && (this.appearance.HasPropertyBeenSet(AppearancePropFlags.FontUnderline) || this.appearance.HasPropertyBeenSet(AppearancePropFlags.FontStrikeout));
                case ATTRIBUTE_FONT_SIZE:
                    return this.IsFontSizeSet;
                case ATTRIBUTE_MIN_WIDTH:
                    return this.IsMinWidthSet;

                case ATTRIBUTE_WIDTH:
                    return this.IsWidthSet;
                case ATTRIBUTE_HEIGHT:
                    return this.IsHeightSet;

                case ATTRIBUTE_TEXT_SMOOTHING_MODE:
                    return this.IsTextSmoothingModeSet;

                case ATTRIBUTE_BORDER_STYLE:
                    return this.IsBorderStyleSet;
                case ATTRIBUTE_BORDER_SIDES:
                    return this.IsBorderSidesSet;
                case ATTRIBUTE_SOLID_BORDER_WIDTH:
                    return this.IsSolidBorderWidthSet;

                // Any side name, or the shorthand name, reports whether any side of the margins
                // object is non-auto. Setting "margin-left" therefore also makes "margin" count as
                // set.
                case ATTRIBUTE_MARGIN_LEFT:
                case ATTRIBUTE_MARGIN_TOP:
                case ATTRIBUTE_MARGIN_RIGHT:
                case ATTRIBUTE_MARGIN_BOTTOM:
                case ATTRIBUTE_MARGIN:
                    return this.IsMarginsSet;

                case ATTRIBUTE_PADDING_LEFT:
                case ATTRIBUTE_PADDING_TOP:
                case ATTRIBUTE_PADDING_RIGHT:
                case ATTRIBUTE_PADDING_BOTTOM:
                case ATTRIBUTE_PADDING:
                    return this.IsPaddingSet;

                case ATTRIBUTE_FLOAT:
                    return this.IsFloatTypeSet;

                case ATTRIBUTE_CLEAR_FLOAT:
                    return this.IsClearFloatingElementsSet;

                case ATTRIBUTE_VERTICAL_ALIGNMENT:
                    return this.IsVerticalAlignmentSet;

                case ATTRIBUTE_LINE_ALIGNMENT:
                    return this.IsLineAlignmentSet;                    
            }

            // Names outside the switch are never reported as set, so merge loops silently skip
            // them.
            return false;
        }

        /// <summary>
        /// For each inheritable attribute that the ancestor has set, this style's own value is
        /// removed with RemoveAttribute. Attributes the ancestor leaves unset are kept. A null
        /// ancestor changes nothing.
        /// </summary>
        internal void ClearInheritedAttributes(StyleInfo ancestorStyle)
        {
            if (null == ancestorStyle)
                return;
            
            foreach (string attrName in StyleInfo.InheritedAttributes)
            {
                // Example: the ancestor sets color and font-weight, and this style sets color,
                // font-size and width. After the call, color is reset on this style, while
                // font-size (which the ancestor does not set) and width (which is not inheritable)
                // remain.
                if (ancestorStyle.IsAttributeSet(attrName))
                    this.RemoveAttribute(attrName);
            }
        }

        /// <summary>
        /// Builds a new style from the node and every ancestor, starting at the node itself.
        /// Because the merge keeps attributes already set on the result, the nearest node wins each
        /// attribute. Only inheritable attributes are taken, including from the starting node.
        /// </summary>
        internal static StyleInfo ResolveStyle(NodeBase n)
        {
            StyleInfo resultStyle = new StyleInfo();

            // Example: the child sets color red, and the parent sets color blue and font-weight
            // bold. The result has color red from the child and bold from the parent. Nodes whose
            // StyleIfAllocated is null are skipped.
            for (; null != n; n = n.Parent)
            {
                StyleInfo tmpStyle = n.StyleIfAllocated;
                if (null != tmpStyle)
                    StyleInfo.MergeStyles(resultStyle, tmpStyle , true);
            }

            return resultStyle;
        }

        #endregion IsAttributeSet

        #region HasSameValueHelper

        /// <summary>
        /// Compares one attribute between two styles without checking whether either side has it
        /// set; callers do that first. The appearance cases read through the Appearance getter, so
        /// a style that had no appearance gets an empty one created during the comparison. Unknown
        /// names compare as different.
        /// </summary>
        private static bool HasSameValueHelper(StyleInfo dest,  StyleInfo src, string attributeNameLowered)
        {
            switch(attributeNameLowered)
            {
                // Inherited attributes
                case ATTRIBUTE_COLOR:
                    return Parser.AreColorsSame(dest.Appearance.ForeColor, src.Appearance.ForeColor);
                case ATTRIBUTE_BACK_COLOR:
                    return Parser.AreColorsSame(dest.Appearance.BackColor, src.Appearance.BackColor);
                case ATTRIBUTE_BACK_COLOR2:
                    return Parser.AreColorsSame(dest.Appearance.BackColor2, src.Appearance.BackColor2);
                case ATTRIBUTE_BACK_GRADIENT_STYLE:
                    return dest.Appearance.BackGradientStyle == src.Appearance.BackGradientStyle;
                case ATTRIBUTE_BORDER_COLOR:
                    return Parser.AreColorsSame(dest.Appearance.BorderColor, src.Appearance.BorderColor);
                case ATTRIBUTE_BORDER_COLOR_3D_BASE:
                    return Parser.AreColorsSame(dest.Appearance.BorderColor3DBase, src.Appearance.BorderColor3DBase );

                case ATTRIBUTE_FONT_FAMILY:
                    // FontData is read on both sides and its Name values are compared with
                    // Parser.StringEquals.
                    return Parser.StringEquals(dest.Appearance.FontData.Name, src.Appearance.FontData.Name);
                case ATTRIBUTE_FONT_STYLE:
                    return dest.Appearance.FontData.Italic == src.Appearance.FontData.Italic;
                case ATTRIBUTE_FONT_WEIGHT:
                    return dest.Appearance.FontData.Bold == src.Appearance.FontData.Bold;
                case ATTRIBUTE_TEXT_DECORATION:
                    return dest.Appearance.FontData.Underline == src.Appearance.FontData.Underline &&
                            dest.Appearance.FontData.Strikeout == src.Appearance.FontData.Strikeout;
                case ATTRIBUTE_FONT_SIZE:
                    // FontSizeInfo.Equals treats null and default sizes as equal, so an absent
                    // font size matches one that was allocated but never given a value.
                    return StyleInfo.FontSizeInfo.Equals(dest.fontSize, src.fontSize);
                case ATTRIBUTE_MIN_WIDTH:
                    // DimensionInfo.Equals is true when both references are the same or both are
                    // null. Otherwise both must be non-null and have the same number and the same
                    // unit.
                    return StyleInfo.DimensionInfo.Equals(dest.minWidth, src.minWidth);

                case ATTRIBUTE_WIDTH:
                    return StyleInfo.DimensionInfo.Equals(dest.width, src.width);
                case ATTRIBUTE_HEIGHT:
                    return StyleInfo.DimensionInfo.Equals(dest.height, src.height);

                case ATTRIBUTE_TEXT_SMOOTHING_MODE:
                    return dest.textSmoothingMode == src.textSmoothingMode;

                case ATTRIBUTE_BORDER_STYLE:
                    return dest.borderStyle == src.borderStyle;
                case ATTRIBUTE_BORDER_SIDES:
                    return dest.borderSides == src.borderSides;
                case ATTRIBUTE_SOLID_BORDER_WIDTH:
                    return dest.solidBorderWidth == src.solidBorderWidth;

                case ATTRIBUTE_MARGIN:
                    // MarginsInfo.Equals compares the four sides one by one. It is false when
                    // either margins object is null, and true for the same instance.
                    return object.Equals(dest.margins, src.margins);
                case ATTRIBUTE_PADDING:
                    return object.Equals(dest.padding, src.padding);

                case ATTRIBUTE_FLOAT:
                    return dest.floatType == src.floatType;

                case ATTRIBUTE_CLEAR_FLOAT:
                    return dest.clearFloatingElements == src.clearFloatingElements;

                case ATTRIBUTE_VERTICAL_ALIGNMENT:
                    return dest.verticalAlignment == src.verticalAlignment;

                case ATTRIBUTE_LINE_ALIGNMENT:
                    return dest.lineAlignment == src.lineAlignment;
            }

            return false;
        }

        #endregion HasSameValueHelper
        
        #region CopyValueHelper

        /// <summary>
        /// Copies one attribute from src to dest unconditionally, even when src leaves it unset;
        /// MergeStylesHelper filters with IsAttributeSet first. Names that are not in the switch
        /// copy nothing.
        /// </summary>
        private static void CopyValueHelper(StyleInfo dest, StyleInfo src, string attributeNameLowered)
        {
            switch(attributeNameLowered)
            {
                // Inherited attributes
                case ATTRIBUTE_COLOR:
                    // Both appearances are reached through the Appearance getter, which creates
                    // dest's appearance when it is missing.
                    dest.Appearance.ForeColor = src.Appearance.ForeColor;
                    break;
                case ATTRIBUTE_BACK_COLOR:
                    dest.Appearance.BackColor = src.Appearance.BackColor;
                    break;
                case ATTRIBUTE_BACK_COLOR2:
                    dest.Appearance.BackColor2 = src.Appearance.BackColor2;
                    break;
                case ATTRIBUTE_BACK_GRADIENT_STYLE:
                    dest.Appearance.BackGradientStyle = src.Appearance.BackGradientStyle;
                    break;
                case ATTRIBUTE_BORDER_COLOR:
                    dest.Appearance.BorderColor = src.Appearance.BorderColor;
                    break;
                case ATTRIBUTE_BORDER_COLOR_3D_BASE:
                    dest.Appearance.BorderColor3DBase = src.Appearance.BorderColor3DBase;
                    break;

                case ATTRIBUTE_FONT_FAMILY:
                    dest.Appearance.FontData.Name = src.Appearance.FontData.Name;
                    break;
                case ATTRIBUTE_FONT_STYLE:
                    dest.Appearance.FontData.Italic = src.Appearance.FontData.Italic;
                    break;
                case ATTRIBUTE_FONT_WEIGHT:
                    dest.Appearance.FontData.Bold = src.Appearance.FontData.Bold;
                    break;
                case ATTRIBUTE_TEXT_DECORATION:
                    // text-decoration copies both the underline and the strikeout flags together,
                    // matching how SetAttribute keeps them as one attribute.
                    dest.Appearance.FontData.Underline = src.Appearance.FontData.Underline;
                    dest.Appearance.FontData.Strikeout = src.Appearance.FontData.Strikeout;
                    break;
                case ATTRIBUTE_FONT_SIZE:
                    // FontSizeInfo has public setters, so it is cloned here; otherwise a later
                    // change to one style's size would also change the other's.
                    dest.fontSize = null == src.fontSize ? null : src.fontSize.Clone();
                    break;

                case ATTRIBUTE_MIN_WIDTH:
                    // min-width is cloned, while width and height below copy the reference.
                    // DimensionInfo exposes no setters, so sharing the instance does not let one
                    // style alter the other.
                    dest.minWidth = null == src.minWidth ? null : src.minWidth.Clone();
                    break;

                case ATTRIBUTE_WIDTH:
                    dest.width = null == src.width ? null : src.width;
                    break;
                case ATTRIBUTE_HEIGHT:
                    dest.height = null == src.height ? null : src.height;
                    break;

                case ATTRIBUTE_TEXT_SMOOTHING_MODE:
                    dest.textSmoothingMode = src.textSmoothingMode;
                    break;

                case ATTRIBUTE_BORDER_STYLE:
                    dest.borderStyle = src.borderStyle;
                    break;
                case ATTRIBUTE_BORDER_SIDES:
                    dest.borderSides = src.borderSides;
                    break;
                case ATTRIBUTE_SOLID_BORDER_WIDTH:
                    dest.solidBorderWidth = src.solidBorderWidth;
                    break;

                case ATTRIBUTE_MARGIN:
                    // MarginsInfo sides can be reassigned through public setters, so margins and
                    // padding are cloned. The clone is shallow and still shares the immutable
                    // DimensionInfo sides.
                    dest.margins = null == src.margins ? null : src.margins.Clone();
                    break;
                case ATTRIBUTE_PADDING:
                    dest.padding = null == src.padding ? null : src.padding.Clone();
                    break;

                case ATTRIBUTE_FLOAT:
                    dest.floatType = src.floatType;
                    break;

                case ATTRIBUTE_CLEAR_FLOAT:
                    dest.clearFloatingElements = src.clearFloatingElements;
                    break;

                case ATTRIBUTE_VERTICAL_ALIGNMENT:
                    dest.verticalAlignment = src.verticalAlignment;
                    break;

                case ATTRIBUTE_LINE_ALIGNMENT:
                    dest.lineAlignment = src.lineAlignment;
                    break;
            }
        }
        #endregion CopyValueHelper

        #region MergeStyles
        /// <summary>
        /// Fills dest from src across all attributes, but attributes already set on dest keep their
        /// own values.
        /// </summary>
        internal static void MergeStyles( StyleInfo dest,  StyleInfo src )
        {
            StyleInfo.MergeStyles( dest, src, false );
        }

        /// <summary>
        /// Passing true restricts the merge to the InheritedAttributes list.
        /// </summary>
        internal static void MergeStyles( StyleInfo dest,  StyleInfo src, bool onlyInheritableAttributes )
        {
            StyleInfo.MergeStyles( dest, src, onlyInheritableAttributes, null);
        }

        /// <summary>
        /// Attribute names used as keys in excludeProps are skipped entirely. Their dictionary
        /// values are ignored.
        /// </summary>
        internal static void MergeStyles(StyleInfo dest, StyleInfo src, bool onlyInheritableAttributes, Dictionary<string,object> excludeProps )
        {
            StyleInfo.MergeStylesHelper(dest, src, onlyInheritableAttributes, true, excludeProps);
        }

        /// <summary>
        /// Unlike MergeStyles, this overwrites every attribute that src has set, even when dest
        /// already sets it. Attributes unset in src are left untouched on dest.
        /// </summary>
        internal static void CopyStyle(StyleInfo dest, StyleInfo src)
        {
            StyleInfo.CopyStyle(dest, src, false);
        }

        internal static void CopyStyle(StyleInfo dest, StyleInfo src, bool onlyInheritableAttributes)
        {
            StyleInfo.MergeStylesHelper(dest, src, onlyInheritableAttributes, false, null);
        }

        /// <summary>
        /// Adds the name of each attribute whose values differ between xx and yy, without checking
        /// whether either style sets it. Names already in the dictionary are skipped, so repeated
        /// calls accumulate a union. The dictionary is used as a set: the stored values are always
        /// null. Comparing reads the Appearance getter of both styles, which can create empty
        /// appearances on them.
        /// </summary>
        internal static void GetPropsWithDifferentValues(StyleInfo xx, StyleInfo yy, Dictionary<string, object> differentValues, bool onlyInheritableAttributes)
        {
            foreach (string attributeName in onlyInheritableAttributes ? StyleInfo.InheritedAttributes : StyleInfo.AllAttributes)
            {
                if (!differentValues.ContainsKey(attributeName) && !HasSameValueHelper(xx, yy, attributeName))
                    differentValues.Add(attributeName, null);
            }
        }

        /// <summary>
        /// Chooses the InheritedAttributes or AllAttributes list from the flag and forwards to the
        /// array-based overload.
        /// </summary>
        private static void MergeStylesHelper(StyleInfo dest,  StyleInfo src, bool onlyInheritableAttributes, bool keepSetAttributesOnDest, Dictionary<string, object> excludeProps)
        {
            StyleInfo.MergeStylesHelper(dest, src, onlyInheritableAttributes ? InheritedAttributes : AllAttributes, keepSetAttributesOnDest, excludeProps);
        }

        /// <summary>
        /// For each listed name, the attribute is copied from src only when it is not excluded, src
        /// has it set, and either keepSetAttributesOnDest is false or dest has it unset. The order
        /// of the list decides nothing here, because each attribute is copied independently.
        /// </summary>
        internal static void MergeStylesHelper(StyleInfo dest, StyleInfo src, string[] attributes, bool keepSetAttributesOnDest, Dictionary<string, object> excludeProps)
        {
            foreach (string attributeName in attributes)
            {
                // don't merge excluded properties
                if (excludeProps != null && excludeProps.ContainsKey(attributeName))
                    continue;

                // Example: src sets only color. With keepSetAttributesOnDest true and dest already
                // having a color, nothing changes. With false, dest's color becomes src's color.
                // In both cases every other attribute of dest stays as it was.
                if (!src.IsAttributeSet(attributeName))
                    continue;

                // if keepSetAttributesOnDest is true and the attr is already set
                // in dest then just keep it
                if ( keepSetAttributesOnDest && dest.IsAttributeSet(attributeName))
                    continue;

                StyleInfo.CopyValueHelper( dest, src, attributeName );
            }
        }
        #endregion MergeStyles

        #region IsSubsetOf

        /// <summary>
        /// True when every attribute this style sets is also set on style with an equal value. An
        /// empty style is a subset of any style. Attributes that only the argument sets do not
        /// matter.
        /// </summary>
        internal bool IsSubsetOf(StyleInfo style)
        {
            foreach (string attributeName in StyleInfo.AllAttributes)
            {
                if ( this.IsAttributeSet(attributeName) )
                {
                    if ( false == style.IsAttributeSet(attributeName) )
                        return false;

                    if ( false == StyleInfo.HasSameValueHelper(this, style, attributeName))
                        return false;
                }
            }

            return true;
        }
        #endregion IsSubsetOf

		#region Properties (non-Appearance)

        #region FontSize property

        /// <summary>
        /// The getter creates a default FontSizeInfo when none exists. That object is IsDefault, so
        /// just reading FontSize does not make font-size count as set.
        /// </summary>
        public FontSizeInfo FontSize
        {
            get
            {
                if (null == this.fontSize)
                    this.fontSize = new FontSizeInfo();

                return this.fontSize;
            }
            set
            {
                // The setter stores the given reference, which can be null. Null and default
                // values both count as unset.
                if (this.fontSize != value)
                    this.fontSize = value;
            }
        }

        internal bool IsFontSizeSet
        {
            get {
                // Set only when a FontSizeInfo exists and its size differs from the DEFAULT_SIZE
                // sentinel.
                return null != this.fontSize ? false == this.fontSize.IsDefault : false;
            }
        }

        /// <summary>
        /// Returns the raw field, possibly null, without the allocation that FontSize performs.
        /// </summary>
        internal FontSizeInfo FontSizeNonAlloc
        {
            get
            {
                return this.fontSize;
            }
            set
            {
                this.fontSize = value;
            }
        }

        #endregion FontSize property

        #region TextSmoothingMode property
        /// <summary>
        /// Control how the text is rendered with regard to antialiasing.
        /// </summary>
        public TextSmoothingMode TextSmoothingMode
        {
            get
            {
                return this.textSmoothingMode;
            }

            set
            {
                this.textSmoothingMode = value;
            }

        }
        internal bool IsTextSmoothingModeSet
        {
            get
            {
                // TextSmoothingMode.Default is the unset value. Any other mode is emitted by
                // GetStyleString as text-smoothing-mode.
                return TextSmoothingMode.Default != this.textSmoothingMode;
            }
        }
        #endregion TextSmoothingMode property

        #region BorderStyle property

        public UIElementBorderStyle BorderStyle
        {
            set
            {
                if (this.borderStyle != value)
                    this.borderStyle = value;
            }
            get
            {
                return this.borderStyle;
            }
        }

        internal bool IsBorderStyleSet
        {
            get
            {
                // UIElementBorderStyle.Default is the unset value. Parsing an unrecognized
                // border-style falls back to it.
                return UIElementBorderStyle.Default == this.borderStyle ? false : true;
            }
        }
        #endregion BorderStyle property

        #region BorderSides property

        public BorderSides BorderSides
        {
            get
            {
                return this.borderSides;
            }
            set
            {
                this.borderSides = value;
            }
        }

        internal bool IsBorderSidesSet
        {
            get
            {
                return BorderSides.Default == this.borderSides ? false : true;
            }


        }
        #endregion BorderSides property

        /// <summary>
        /// Has no public counterpart. It is written only by parsing and by copying from another
        /// style.
        /// </summary>
        internal int SolidBorderWidth 
        {
            get
            {
                return this.solidBorderWidth;
            }
            set
            {
                this.solidBorderWidth = value;
            }
        }

        internal bool IsSolidBorderWidthSet
        {
            get
            {
                // Zero and negative widths, including the -1 stored when parsing fails, count as
                // unset and are not serialized.
                return this.solidBorderWidth > 0;
            }
        }

        #region Appearance property

        /// <summary>
        /// Reading this property creates an Appearance on first use, which makes HasAppearance
        /// true. Code that only needs to test for an appearance should use HasAppearance or the
        /// appearance field.
        /// </summary>
        public AppearanceBase Appearance
        {
            get
            {
                if ( null == this.appearance )
                    this.appearance = new Appearance();

                return this.appearance;
            }
            set
            {
                this.appearance = value;
            }
        }

        internal bool HasAppearance
        {
            get
            {
                return null != this.appearance;
            }
        }
        #endregion Appearance property

        #region Margins property

        /// <summary>
        /// Raw access to the margins field, which can be null, without the allocation the Margins
        /// getter performs.
        /// </summary>
        internal MarginsInfo MarginsNonAlloc
        {
            get
            {
                return this.margins;
            }
            set
            {
                this.margins = value;
            }
        }

        /// <summary>
        /// The getter creates all-auto margins when none exist. IsMarginsSet still reports false
        /// until a side gets a non-auto value.
        /// </summary>
        public MarginsInfo Margins
        {
            get
            {
                if ( null == this.margins )
                    this.margins = new MarginsInfo();

                return this.margins;
            }
            set
            {
                this.margins = value;
            }
        }

        internal bool HasMargins
        {
            get
            {
                return null != this.margins;
            }
        }

        internal bool IsMarginsSet
        {
            get
            {
                // Set when margins exist and at least one side is not DimensionInfo.Auto.
                return null != this.margins ? this.margins.ShouldSerialize() : false;
            }
        }

        #endregion Margins property

        #region Padding property

        /// <summary>
        /// Raw padding field, possibly null, with the same rules as MarginsNonAlloc.
        /// </summary>
        internal MarginsInfo PaddingNonAlloc
        {
            get
            {
                return this.padding;
            }
            set
            {
                this.padding = value;
            }
        }

        /// <summary>
        /// Allocates all-auto padding on first read, like Margins.
        /// </summary>
        public MarginsInfo Padding
        {
            get
            {
                if ( null == this.padding )
                    this.padding = new MarginsInfo();

                return this.padding;
            }
            set
            {
                this.padding = value;
            }
        }

        internal bool HasPadding
        {
            get
            {
                return null != this.padding;
            }
        }

        internal bool IsPaddingSet
        {
            get
            {
                // Set when padding exists and at least one side is non-auto.
                return null != this.padding ? this.padding.ShouldSerialize() : false;
            }
        }

        #endregion Padding property

        #region Width property

        /// <summary>
        /// Raw width field, possibly null. The getter below returns Auto instead.
        /// </summary>
        internal DimensionInfo WidthNonAlloc
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// Get/set the width of the text.
        /// </summary>
        public DimensionInfo Width
        {
            get
            {
                // Never returns null: an unspecified width reads as the shared DimensionInfo.Auto.
                // Storing that same Auto instance keeps the width unset.
                return null == this.width ? DimensionInfo.Auto : this.width;
            }
            set
            {
                this.width = value;
            }
        }

        internal bool IsWidthSet 
        {
            get
            {
                // A width is set only when it is non-null and is not the Auto singleton.
                return null != this.width ? this.width.ShouldSerialize() : false;
            }
        }

        #endregion Width property

        #region MinWidth property

        internal DimensionInfo MinWidthNonAlloc
        {
            get
            {
                return this.minWidth;
            }
        }

        /// <summary>
        /// Get/set the min width of the text.
        /// </summary>
        internal DimensionInfo MinWidth
        {
            // MinWidth is internal, and like Width it reads as Auto when unspecified.
            get
            {
                return null == this.minWidth ? DimensionInfo.Auto :this.minWidth;
            }
            set
            {
                this.minWidth = value;
            }
        }

        internal bool IsMinWidthSet
        {
            get
            {
                // Same rule as IsWidthSet: non-null and not the Auto instance.
                return null != this.minWidth ? this.minWidth.ShouldSerialize() : false;
            }
        }

        #endregion MinWidth property

        #region Height property

        internal DimensionInfo HeightNonAlloc
        {
            get
            {
                return this.height;
            }
        }

        /// <summary>
        /// Get/set the height of the text.
        /// </summary>
        public DimensionInfo Height
        {
            get
            {
                // Never returns null: an unspecified height reads as DimensionInfo.Auto.
                return null == this.height ? DimensionInfo.Auto : this.height;
            }
            set
            {
                this.height = value;
            }
        }

        internal bool IsHeightSet
        {
            get
            {
                // Same rule as IsWidthSet, applied to height.
                return null != this.height ? this.height.ShouldSerialize() : false;
            }
        }

        #endregion Height property

        #region FloatType property
        public FloatType FloatType
        {
            get
            {
                return this.floatType;
            }
            set
            {
                this.floatType = value;
            }
        }
        internal bool IsFloatTypeSet
        {
            get {

                // FloatType.Default means unset. Parsing falls back to it for unrecognized float
                // values.
                return FloatType.Default != this.floatType;
            }
        }

        #endregion FloatType property

        #region ClearFloatingElements property
        public ClearFloatingElements ClearFloatingElements
        {
            get
            {
                return this.clearFloatingElements;
            }
            set
            {
                this.clearFloatingElements = value;
            }
        }

        internal bool IsClearFloatingElementsSet
        {
            get {

                // ClearFloatingElements.Default means unset. The clear value "both" is stored as
                // All.
                return ClearFloatingElements.Default != this.clearFloatingElements;
            }
        }
        #endregion ClearFloatingElements property

        #region VerticalAlignment property
        
        /// <summary>
        /// Get/set the vertical aligment for inline elements on a given line.
        /// </summary>
        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return this.verticalAlignment;
            }
            set
            {
                this.verticalAlignment = value;
            }
        }

        internal bool IsVerticalAlignmentSet
        {
            get {

                // VerticalAlignment.Default means unset, and only other values are written to
                // vertical-align.
                return VerticalAlignment.Default != this.verticalAlignment;
            }
        }
        #endregion VerticalAlignment property

        #region LineAlignment property

        /// <summary>
        /// Get/set the horizontal aligment for inline elements on a given line.
        /// </summary>
        public LineAlignment LineAlignment
        {
            get
            {
                return this.lineAlignment;
            }
            set
            {
                this.lineAlignment = value;
            }
        }

        internal bool IsLineAlignmentSet
        {
            get {

                // LineAlignment.Default means unset, and only other values are written to
                // text-align.
                return LineAlignment.Default != this.lineAlignment;
            }
        }
        #endregion LineAlignment property
        #endregion Properties (non-Appearance)
        #region Parse

        /// <summary>
        /// Parses into a new StyleInfo. For a null string it returns null.
        /// </summary>
        internal static StyleInfo Parse( string inlineStyleString )
        {
            return StyleInfo.Parse(inlineStyleString, null);
        }

        /// <summary>
        /// Parses into reuseStyleInfo when one is given, otherwise into a new instance. Attributes
        /// already on a reused instance stay unless the string sets them again.
        /// </summary>
        internal static StyleInfo Parse( string inlineStyleString, StyleInfo reuseStyleInfo )
        {
            StyleInfo si = reuseStyleInfo;

            // A null string returns reuseStyleInfo unchanged, so the result can be null. Any
            // non-null string, even "", produces an instance, because Split always returns at
            // least one element.
            if ( null != inlineStyleString )
            {
                string[] stylePairs = inlineStyleString.Split( StyleInfo.STYLE_ELEMS_SEPARATOR );
                if ( null != stylePairs &&
                     stylePairs.Length > 0 )
                {
                    if ( null == si )
                        si = new StyleInfo();

                    foreach ( string nameValue in stylePairs )
                    {
                        // A pair needs exactly one ':'. A piece without a colon, such as an empty
                        // trailing piece after the last ';', or a value that itself contains ':',
                        // is skipped without error.
                        string[] nvParts = nameValue.Split( STYLE_NAME_VALUE_SEPARATOR );
                        if ( 2 == nvParts.Length )
                        {
                            string name = nvParts[0].Trim();
                            // The name and value are trimmed, and surrounding quotes are removed
                            // from the value. For example, font-family: 'Arial' becomes the value
                            // Arial.
                            string val = Parser.TrimQuotes( nvParts[1].Trim() );

                            si.SetAttribute( name, val );
                        }
                    }
                }
            }
            return si;
        }

        /// <summary>
        /// Maps exactly "true" and "false" in the lowercase value to True and False. Any other
        /// value, including null, gives Default.
        /// </summary>
        internal static DefaultableBoolean ParseTrueFalse(ref AttributeNameValue nv)
        {
            if (Parser.StringEquals(VALUE_TRUE, nv.ValueLower))
                return DefaultableBoolean.True;

            if (Parser.StringEquals(VALUE_FALSE, nv.ValueLower))
                return DefaultableBoolean.False;

            return DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns whatever NodeFont.ParseColor writes to its out parameter. Its success result is
        /// not checked here.
        /// </summary>
        private static Color ParseColorHelper(string value)
        {
            Color color;
            NodeFont.ParseColor(value, out color);
            return color;
        }

        #endregion Parse

        #region SetAttribute


        /// <summary>
        /// Wraps the name and value in an AttributeNameValue so the ref overload can switch on its
        /// lowercase forms.
        /// </summary>
        internal void SetAttribute(string name, string value)
        {
            AttributeNameValue nvHolder = new AttributeNameValue(name, value);
            this.SetAttribute(ref nvHolder);
        }

        /// <summary>
        /// Applies one attribute. Unknown names are ignored. Passing a null value is how
        /// RemoveAttribute resets an attribute: for most cases that parse path yields null, Default
        /// or an unset value. Color-type attributes always assign a color through the Appearance
        /// property.
        /// </summary>
        internal void SetAttribute(ref AttributeNameValue nv)
        {
            string attrValue = nv.Value;
            switch(nv.NameLower)
            {
                case ATTRIBUTE_COLOR:
                    this.Appearance.ForeColor = StyleInfo.ParseColorHelper(attrValue);
                    break;
                case ATTRIBUTE_BACK_COLOR:
                    this.Appearance.BackColor = StyleInfo.ParseColorHelper(attrValue);
                    break;
                case ATTRIBUTE_FONT_FAMILY:
                    // A non-empty family sets the name. An empty or null value clears the name
                    // only when font data already exists, so a removal never creates an appearance
                    // or font data.
                    if (attrValue != null && attrValue.Length > 0)
                        this.Appearance.FontData.Name = attrValue;
                    else if (HasAppearance && this.Appearance.HasFontData)
                        this.Appearance.FontData.Name = null;
                    break;
                case ATTRIBUTE_FONT_STYLE:
                    // italic and oblique both map to True, and normal maps to False. Any other
                    // value, including a null value used for removal, resets Italic to Default,
                    // but only if font data exists.
                    if (Parser.StringEquals(VALUE_ITALIC, nv.ValueLower) || Parser.StringEquals("oblique", nv.ValueLower))
                        this.Appearance.FontData.Italic = DefaultableBoolean.True;
                    else if (Parser.StringEquals(VALUE_NORMAL, nv.ValueLower))
                        this.Appearance.FontData.Italic = DefaultableBoolean.False;
                    else if (HasAppearance && this.Appearance.HasFontData)
                        this.Appearance.FontData.Italic = DefaultableBoolean.Default;
                    break;
                case ATTRIBUTE_FONT_WEIGHT:
                    // bold maps to True and normal maps to False. Any other value resets Bold to
                    // Default when font data exists, the same scheme as font-style.
                    if (Parser.StringEquals(VALUE_BOLD, nv.ValueLower))
                        this.Appearance.FontData.Bold = DefaultableBoolean.True;
                    else if (Parser.StringEquals(VALUE_NORMAL, nv.ValueLower))
                        this.Appearance.FontData.Bold = DefaultableBoolean.False;
                    else if (HasAppearance && this.Appearance.HasFontData)
                        this.Appearance.FontData.Bold = DefaultableBoolean.Default;
                    break;
                case ATTRIBUTE_TEXT_DECORATION:
                    // underline and line-through each turn the other flag off, so at most one is
                    // True after parsing. none turns both off, and any other value resets both to
                    // Default.
                    if (Parser.StringEquals(VALUE_UNDERLINE, nv.ValueLower))
                    {
                        this.Appearance.FontData.Underline = DefaultableBoolean.True;
                        this.Appearance.FontData.Strikeout = DefaultableBoolean.False;
                    }
                    else if (Parser.StringEquals(VALUE_STRIKEOUT, nv.ValueLower))
                    {
                        this.Appearance.FontData.Strikeout = DefaultableBoolean.True;
                        this.Appearance.FontData.Underline = DefaultableBoolean.False;
                    }
                    else if (Parser.StringEquals(VALUE_NONE, nv.ValueLower))
                    {
                        this.Appearance.FontData.Underline = DefaultableBoolean.False;
                        this.Appearance.FontData.Strikeout = DefaultableBoolean.False;
                    }
                    else if (HasAppearance && this.Appearance.HasFontData)
                    {
                        this.Appearance.FontData.Underline = DefaultableBoolean.Default;
                        this.Appearance.FontData.Strikeout = DefaultableBoolean.Default;
                    }
                    break;
                case ATTRIBUTE_FONT_SIZE:
                    // The whole FontSizeInfo is replaced. An unparsable or null value stores null,
                    // which makes font-size unset.
                    this.fontSize = FontSizeInfo.ParseNoException(attrValue);
                    break;
                
                case ATTRIBUTE_MIN_WIDTH:
                    // Dimension parsing failures and the value "auto" both store null, which
                    // clears the dimension.
                    this.minWidth = DimensionInfo.ParseNoException(attrValue);
                    break;

                case ATTRIBUTE_WIDTH:
                    this.width = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_HEIGHT:
                    this.height = DimensionInfo.ParseNoException(attrValue);
                    break;

                case ATTRIBUTE_BACK_COLOR2:
                    this.Appearance.BackColor2 = StyleInfo.ParseColorHelper(attrValue);
                    break;
                case ATTRIBUTE_BACK_GRADIENT_STYLE:
                    // Each enum attribute is parsed through Parser.ParseEnumHelper with the enum's
                    // Default as the fallback, and Default is also that attribute's unset value.
                    this.Appearance.BackGradientStyle = (GradientStyle)Parser.ParseEnumHelper(typeof(GradientStyle), attrValue, GradientStyle.Default);
                    break;

                case ATTRIBUTE_TEXT_SMOOTHING_MODE:
                    this.textSmoothingMode = (TextSmoothingMode)Parser.ParseEnumHelper(typeof(TextSmoothingMode), attrValue, TextSmoothingMode.Default);
                    break;

                case ATTRIBUTE_BORDER_STYLE:
                    this.borderStyle = (UIElementBorderStyle)Parser.ParseEnumHelper(typeof(UIElementBorderStyle), attrValue, UIElementBorderStyle.Default);
                    break;
                case ATTRIBUTE_BORDER_SIDES:
                    // The value is split into words and the matching side flags are combined. For
                    // example, "top left" gives Top | Left. An "all" or "none" word replaces what
                    // was accumulated so far, and unknown words are ignored. When the split
                    // returns null or no words, sides stays All.
                    string[] sidesSplit = Parser.SplitString( attrValue );
                    BorderSides sides = BorderSides.All;
                    if ( null != sidesSplit && sidesSplit.Length > 0 )
                    {
                        sides = BorderSides.Default;
                        foreach ( string oneSide in sidesSplit )
                        {
                            switch (oneSide.ToLower())
                            {
                                case VALUE_LEFT:
                                    sides |= BorderSides.Left;
                                    break;
                                case VALUE_RIGHT:
                                    sides |= BorderSides.Right;
                                    break;
                                case VALUE_TOP:
                                    sides |= BorderSides.Top;
                                    break;
                                case VALUE_BOTTOM:
                                    sides |= BorderSides.Bottom;
                                    break;
                                case VALUE_ALL:
                                    sides = BorderSides.All;
                                    break;
                                case VALUE_NONE:
                                    sides = BorderSides.None;
                                    break;
                                  
                            }
                        }
                    }
                    this.borderSides = sides;
                    break;
                case ATTRIBUTE_SOLID_BORDER_WIDTH:
                    // A value that fails to parse gives -1, which IsSolidBorderWidthSet treats as
                    // unset.
                    this.solidBorderWidth = Parser.ParseInt( attrValue, -1 );  
                    break;
                case ATTRIBUTE_BORDER_COLOR:
                    this.Appearance.BorderColor = StyleInfo.ParseColorHelper(attrValue);
                    break;
                case ATTRIBUTE_BORDER_COLOR_3D_BASE:
                    this.Appearance.BorderColor3DBase = StyleInfo.ParseColorHelper(attrValue);
                    break;
                case ATTRIBUTE_MARGIN:
                    // The shorthand replaces the whole margins object, dropping sides set earlier.
                    // A parse failure stores null and clears all margins.
                    this.margins = MarginsInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_MARGIN_LEFT:
                    // Side names go through the Margins getter, which creates all-auto margins if
                    // needed, and change only that side. A null or invalid value becomes Auto
                    // through the MarginsInfo setter.
                    this.Margins.Left = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_MARGIN_TOP:
                    this.Margins.Top = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_MARGIN_RIGHT:
                    this.Margins.Right = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_MARGIN_BOTTOM:
                    this.Margins.Bottom = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_PADDING:
                    // The padding shorthand and padding sides follow the same rules as margin and
                    // its sides.
                    this.padding = MarginsInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_PADDING_LEFT:
                    this.Padding.Left = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_PADDING_TOP:
                    this.Padding.Top = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_PADDING_RIGHT:
                    this.Padding.Right = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_PADDING_BOTTOM:
                    this.Padding.Bottom = DimensionInfo.ParseNoException(attrValue);
                    break;
                case ATTRIBUTE_FLOAT:
                    this.floatType = (FloatType)Parser.ParseEnumHelper(typeof(FloatType), attrValue, FloatType.Default);
                    break;

                case ATTRIBUTE_CLEAR_FLOAT:
                    
                    // "both" has no ClearFloatingElements member of its own, so it is mapped to
                    // All before the general enum parse.
                    if (VALUE_BOTH == nv.ValueLower)
                        this.clearFloatingElements = ClearFloatingElements.All;
                    else
                        this.clearFloatingElements = (ClearFloatingElements)Parser.ParseEnumHelper(typeof(ClearFloatingElements), attrValue, ClearFloatingElements.Default);
                    break;

                case ATTRIBUTE_VERTICAL_ALIGNMENT:
                    this.verticalAlignment = (VerticalAlignment)Parser.ParseEnumHelper(typeof(VerticalAlignment), attrValue, VerticalAlignment.Default);
                    break;

                case ATTRIBUTE_LINE_ALIGNMENT:
                    this.lineAlignment = (LineAlignment)Parser.ParseEnumHelper(typeof(LineAlignment), attrValue, LineAlignment.Default);
                    break;
            }
        }
        #endregion SetAttribute

        #region RemoveAttribute(s)

        /// <summary>
        /// Removes each named attribute in turn through RemoveAttribute. Unknown names are ignored.
        /// </summary>
        internal void RemoveAttributes(IEnumerable<string> attributeNames)
        {
            foreach (string attrName in attributeNames)
                this.RemoveAttribute(attrName);
        }

        /// <summary>
        /// Removal reuses SetAttribute with a null value, so each attribute resets to whatever its
        /// parse path yields for null.
        /// </summary>
        internal void RemoveAttribute(string name)
        {
            this.SetAttribute(name, null);
        }
        #endregion RemoveAttribute(s)

        #region Clone
        /// <summary>
        /// MemberwiseClone copies the value fields and shares the DimensionInfo references, which
        /// have no setters. The appearance, margins, padding and font size can be changed in place,
        /// so each is cloned separately to keep the copy independent.
        /// </summary>
        internal StyleInfo Clone()
        {
            StyleInfo clone = (StyleInfo)this.MemberwiseClone();

            if ( null != this.appearance )
                clone.appearance = (AppearanceBase)this.appearance.Clone();

            if ( null != this.margins )
                clone.margins = this.margins.Clone();

            if ( null != this.padding )
                clone.padding = this.padding.Clone();

            if ( null != this.fontSize )
                clone.fontSize = this.fontSize.Clone();

            return clone;
        }
        #endregion Clone

        #region GetAttributeValueAsString

        /// <summary>
        /// All and None are written as single words. Otherwise the set sides are joined with spaces
        /// in the order top, right, bottom, left. For example, Left | Top gives "top left", which
        /// the border-sides parse in SetAttribute reads back as the same flags.
        /// </summary>
        internal static string GetAttributeValueAsString(BorderSides sides)
        {
            string attrVal = "";

            if (BorderSides.None == sides)
                attrVal = VALUE_NONE;
            else if (BorderSides.All == sides)
                attrVal = VALUE_ALL;
            else
            {
                attrVal = "";

                if ((sides & BorderSides.Top) == BorderSides.Top)
                    attrVal += (attrVal.Length > 0 ? " " : "") + VALUE_TOP;

                if ((sides & BorderSides.Right) == BorderSides.Right)
                    attrVal += (attrVal.Length > 0 ? " " : "") + VALUE_RIGHT;

                if ((sides & BorderSides.Bottom) == BorderSides.Bottom)
                    attrVal += (attrVal.Length > 0 ? " " : "") + VALUE_BOTTOM;

                if ((sides & BorderSides.Left) == BorderSides.Left)
                    attrVal += (attrVal.Length > 0 ? " " : "") + VALUE_LEFT;
            }

            return attrVal;
        }
        #endregion GetAttributeValueAsString

        #region GetStyleString

        /// <summary>
        /// Writes only set attributes, in a fixed order: appearance colors and gradient first, then
        /// font attributes, then the rest. Parse reads the result back. ToString, Equals,
        /// GetHashCode and ShouldSerialize all use this string.
        /// </summary>
        internal string GetStyleString()
        {
            StringBuilder sb = new StringBuilder();

            if (HasAppearance)
            {
                AppearanceBase a = this.appearance;

                // color-related attributes
                if (a.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_COLOR, a.ForeColor);

                if (a.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_BACK_COLOR, a.BackColor);

                if (a.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_BACK_COLOR2, a.BackColor2);

                if (a.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_BORDER_COLOR, a.BorderColor);

                if (a.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_BORDER_COLOR_3D_BASE, a.BorderColor3DBase);

                if (a.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_BACK_GRADIENT_STYLE, Parser.ToString(a.BackGradientStyle));

                // font attributes
                if ( a.HasFontData )
                {
                    // Once font data exists, the family and all three font flags are passed to
                    // AppendStyleAttribute. A flag left at Default is passed with a null value.
                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_FONT_FAMILY, a.FontData.Name);

                    DefaultableBoolean b = a.FontData.Italic;
                    string val = null;
                    if (DefaultableBoolean.True == b)
                        val = VALUE_ITALIC;
                    else if (DefaultableBoolean.False == b)
                        val = VALUE_NORMAL;

                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_FONT_STYLE, val);

                    b = a.FontData.Bold;
                    val = null;
                    if (DefaultableBoolean.True == b)
                        val = VALUE_BOLD;
                    else if (DefaultableBoolean.False == b)
                        val = VALUE_NORMAL;

                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_FONT_WEIGHT, val);

                    DefaultableBoolean u = a.FontData.Underline;
                    DefaultableBoolean s = a.FontData.Strikeout;

                    val = null;
                    // When both flags are True, only underline is written. none is written when
                    // either flag is explicitly False and neither is True.
                    if (DefaultableBoolean.True == u)
                        val = VALUE_UNDERLINE;
                    else if (DefaultableBoolean.True == s)
                        val = VALUE_STRIKEOUT;
                    else if ( DefaultableBoolean.False == u ||
                              DefaultableBoolean.False == s )
                        val = VALUE_NONE;

                    Parser.AppendStyleAttribute(sb, ATTRIBUTE_TEXT_DECORATION, val);
                }
            }

            if (this.IsTextSmoothingModeSet)
                Parser.AppendStyleAttribute(sb, ATTRIBUTE_TEXT_SMOOTHING_MODE, Parser.ToString(this.textSmoothingMode));
            if (this.IsBorderStyleSet)
                Parser.AppendStyleAttribute(sb, ATTRIBUTE_BORDER_STYLE, Parser.ToString(this.borderStyle));
            if (this.IsBorderSidesSet)
                Parser.AppendStyleAttribute(sb, ATTRIBUTE_BORDER_SIDES, StyleInfo.GetAttributeValueAsString(this.borderSides));

            // These helpers append only for non-null values. Auto dimensions and default font
            // sizes format as empty strings.
            FontSizeInfo.AppendStyleAtribute( this.fontSize, ATTRIBUTE_FONT_SIZE, sb );
            DimensionInfo.AppendStyleAtribute( this.minWidth, ATTRIBUTE_MIN_WIDTH, sb );
            DimensionInfo.AppendStyleAtribute( this.width, ATTRIBUTE_WIDTH, sb );
            DimensionInfo.AppendStyleAtribute( this.height, ATTRIBUTE_HEIGHT, sb );
            MarginsInfo.AppendStyleAtribute( this.margins, ATTRIBUTE_MARGIN, sb );
            MarginsInfo.AppendStyleAtribute( this.padding, ATTRIBUTE_PADDING, sb );

            // XmlConvert formats the width without culture-specific digits or separators, which
            // keeps the style string independent of the current culture.
            if (this.IsSolidBorderWidthSet)
                Parser.AppendStyleAttribute( sb, ATTRIBUTE_SOLID_BORDER_WIDTH, XmlConvert.ToString( this.solidBorderWidth));

            if (this.IsClearFloatingElementsSet)
                Parser.AppendStyleAttribute(sb, ATTRIBUTE_CLEAR_FLOAT, Parser.ToString(this.clearFloatingElements));

            if (this.IsFloatTypeSet)
                Parser.AppendStyleAttribute(sb, ATTRIBUTE_FLOAT, Parser.ToString(this.floatType));           

            if (this.IsVerticalAlignmentSet)
                Parser.AppendStyleAttribute(sb, ATTRIBUTE_VERTICAL_ALIGNMENT, Parser.ToString(this.verticalAlignment));

            if (this.IsLineAlignmentSet)
                Parser.AppendStyleAttribute(sb, ATTRIBUTE_LINE_ALIGNMENT, Parser.ToString(this.lineAlignment));
            
            return sb.ToString();
        }
        #endregion GetStyleString

        #region GetAttributes

        internal void GetAttributes(StringBuilder sb)
        {
            Parser.AppendAttribute(sb, "style", this.GetStyleString());
        }
        #endregion GetAttributes
            
		#region ResolveAppearance

        /// <summary>
        /// The font size is resolved first and clears the FontSize bit of info.flags when it
        /// produces a size. MergeData then receives those reduced flags.
        /// </summary>
        internal void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            if ( null != this.fontSize )
                this.fontSize.ResolveAppearance( ref appData, ref info );

            if ( null != this.appearance )
                this.appearance.MergeData( ref appData, ref info.flags );
        }

		#endregion ResolveAppearance
        #region Equals
        /// <summary>
        /// Two styles are equal when their style strings match and their IME text styles match. A
        /// null style counts as the empty string with the default IME style. For example, null
        /// equals new StyleInfo().
        /// </summary>
        internal static bool Equals(StyleInfo i1, StyleInfo i2)
        {
            string s1 = null != i1 ? i1.ToString() : string.Empty;
            string s2 = null != i2 ? i2.ToString() : string.Empty;

            if (s1 != s2)
                return false;

            IMETextStyle imeTS1 = null != i1 ? i1.imeTextStyle : default(IMETextStyle);
            IMETextStyle imeTS2 = null != i2 ? i2.imeTextStyle : default(IMETextStyle);

            if(imeTS1 != imeTS2)
                return false;

            return true;
        }

        public override bool Equals(object o)
        {
            return StyleInfo.Equals(this, o as StyleInfo);
        }

        /// <summary>
        /// Hashes only the style string. Styles that are equal under Equals have the same string
        /// and therefore the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetStyleString().GetHashCode();
        }
        #endregion Equals

        #region CalcSizeHelper

        /// <summary>
        /// Convenience overload that discards the two specified flags.
        /// </summary>
        internal Size CalcSizeHelper( Size defaultSize, ref PositionElementsInfo info )
        {
            bool tmp1, tmp2;
            return this.CalcSizeHelper(defaultSize, ref info, out tmp1, out tmp2);
        }

        /// <summary>
        /// Starts from defaultSize and replaces each dimension that is non-null and non-auto. The
        /// matching out flag reports which ones were replaced.
        /// </summary>
        internal Size CalcSizeHelper( Size defaultSize, ref PositionElementsInfo info, out bool widthSpecified, out bool heightSpecified )
        {
            widthSpecified = false;
            heightSpecified = false;

            Size size = defaultSize;
            if ( null != this.width && false == this.width.IsAuto )
            {
                if ( this.width.IsPercentage )
                {
                    int w = info.percentageSize.Width;
                    if (  w > 0 )
                    {
                        // A percentage uses info.percentageSize. For example, 50% of a width of
                        // 300 gives 150. When that reference width is zero or negative, the
                        // default width is kept and widthSpecified stays false.
                        size.Width = ( int)( w * ( this.width.Value / 100f ));
                        widthSpecified = true;
                    }
                }
                else
                {
                    // A pixel width is used as stored, with no margin, padding or border
                    // adjustment.
                    size.Width = this.width.Value;
                    widthSpecified = true;
                }
            }

            if ( null != this.height && false == this.height.IsAuto )
            {
                if ( this.height.IsPercentage )
                {
                    int h = info.percentageSize.Height;
                    if ( h > 0 )
                    {
                        // A percentage height follows the same rule, using
                        // info.percentageSize.Height.
                        size.Height = (int)(h * (this.height.Value / 100f));
                        heightSpecified = true;
                    }
                }
                else
                {
                    size.Height = this.height.Value;
                    heightSpecified = true;
                }
            }

            return size;
        }
        #endregion CalcSizeHelper

        #region LineAlignmentToHAlign

        /// <summary>
        /// Justify has no HAlign equivalent and becomes Left. Default and any other value become
        /// HAlign.Default.
        /// </summary>
        internal static HAlign LineAlignmentToHAlign(LineAlignment lineAlignment)
        {
            switch (lineAlignment)
            {
                case LineAlignment.Left:
                case LineAlignment.Justify:
                    return HAlign.Left;
                case LineAlignment.Center:
                    return HAlign.Center;
                case LineAlignment.Right:
                    return HAlign.Right;
            }

			return HAlign.Default;
        }
        #endregion LineAlignmentToHAlign

        #region HAlignToLineAlignment

        /// <summary>
        /// The reverse mapping never produces Justify, so a Justify alignment converted to HAlign
        /// and back comes back as Left.
        /// </summary>
        internal static LineAlignment HAlignToLineAlignment(HAlign hAlign)
        {
            switch (hAlign)
            {
                case HAlign.Left:
                    return LineAlignment.Left;
                case HAlign.Center:
                    return LineAlignment.Center;
                case HAlign.Right:
                    return LineAlignment.Right;
            }

            return LineAlignment.Default;
        }

        #endregion HAlignToLineAlignment

        #region ToBorder3DSide

        /// <summary>
        /// Starts from no sides and adds each Border3DSide whose BorderSides flag is present. None
        /// yields the empty value.
        /// </summary>
        internal static Border3DSide ToBorder3DSide(BorderSides sides)
        {
            Border3DSide border3DSide = (Border3DSide)0;

            if (BorderSides.None != sides)
            {
                if ((BorderSides.Left & sides) != 0)
                    border3DSide |= Border3DSide.Left;

                if ((BorderSides.Right & sides) != 0)
                    border3DSide |= Border3DSide.Right;

                if ((BorderSides.Top & sides) != 0)
                    border3DSide |= Border3DSide.Top;

                if ((BorderSides.Bottom & sides) != 0)
                    border3DSide |= Border3DSide.Bottom;
            }

            return border3DSide;
        }
        #endregion ToBorder3DSide

        #region Adjust for margins, padding

        /// <summary>
        /// Applies margins and padding through this class, then borders through the node.
        /// </summary>
        internal static void AdjustForMarginsBorderAndPadding(ref Size size, NodeBase node, bool inflate)
        {
            StyleInfo.AdjustForMarginsAndPadding(ref size, node, inflate);
            node.AdjustForBorders(ref size, inflate);
        }

        internal static void AdjustForMarginsAndPadding(ref Size size, NodeBase node, bool inflate)
        {
            // Nodes without an allocated style are left unchanged. Margins are applied before
            // padding, and MarginsInfo.Adjust ignores a null margins or padding object.
            StyleInfo si = node.StyleIfAllocated;
            if (null != si)
            {
                MarginsInfo.Adjust(ref size, si.margins, inflate);
                MarginsInfo.Adjust(ref size, si.padding, inflate);
            }
        }

        /// <summary>
        /// Each side counts its Value, and Auto sides count as 0. For example, margins of 5 and 3
        /// with left padding of 2 deflate a width of 100 to 90.
        /// </summary>
        internal static int AdjustWidthForMarginsAndPadding(int width, NodeBase node, bool inflate)
        {
            StyleInfo si = node.StyleIfAllocated;
            if (null != si)
            {
                width = MarginsInfo.AdjustWidth(width, si.margins, inflate);
                width = MarginsInfo.AdjustWidth(width, si.padding, inflate);
            }
            return width;
        }

        /// <summary>
        /// Uses the same margins-then-padding order as the width version, applied to the top and
        /// bottom values.
        /// </summary>
        internal static int AdjustHeightForMarginsAndPadding(int height, NodeBase node, bool inflate)
        {
            StyleInfo si = node.StyleIfAllocated;
            if (null != si)
            {
                height = MarginsInfo.AdjustHeight(height, si.margins, inflate);
                height = MarginsInfo.AdjustHeight(height, si.padding, inflate);
            }
            return height;
        }

        /// <summary>
        /// Only margins move the rectangle here. Padding and borders are not applied.
        /// </summary>
        internal static void AdjustForMargins(ref Rectangle rect, NodeBase node, bool inflate)
        {
            StyleInfo si = node.StyleIfAllocated;
            if (null != si)
                MarginsInfo.Adjust(ref rect, si.margins, inflate);
        }

        /// <summary>
        /// Adjusts for margins and padding first, then asks the node to adjust for its borders.
        /// </summary>
        internal static int AdjustWidthForMarginsBorderAndPadding(int width, NodeBase node, bool inflate)
        {
            width = StyleInfo.AdjustWidthForMarginsAndPadding(width, node, inflate);
            width = node.AdjustWidthForBorders(width, inflate);
            return width;
        }

        internal static int AdjustHeightForMarginsBorderAndPadding(int height, NodeBase node, bool inflate)
        {
            height = StyleInfo.AdjustHeightForMarginsAndPadding(height, node, inflate);
            height = node.AdjustHeightForBorders(height, inflate);
            return height;
        }
		#endregion Adjust for margins, padding

        #region ShouldSerialize

        /// <summary>
        /// A style is worth serializing when its style string is non-empty.
        /// </summary>
        internal bool ShouldSerialize()
        {
            string s = this.GetStyleString();

            return null != s ? s.Length > 0 : false;
        }
		#endregion ShouldSerialize

        #region IsEmpty


        internal bool IsEmpty
        {
            get
            {
                // Empty means that no attribute would be written. The IME text style is not
                // considered.
                return false == this.ShouldSerialize();
            }
        }
        #endregion IsEmpty

        #region ToString
        /// <summary>
        /// Returns the same text that GetStyleString produces, which Parse can read back.
        /// </summary>
        public override string ToString()
        {
            // just return the standard style string
            return this.GetStyleString();
        }
        #endregion ToString

        #region GetSetAttributes
        /// <summary>
        /// Lists set attribute names in the order of the chosen list. The margin and padding sides
        /// are never listed individually.
        /// </summary>
        internal string[] GetSetAttributes(bool onlyInheritedAttributes)
        {
            List<string> setAttributes = new List<string>();

            foreach (string attributeName in onlyInheritedAttributes ? StyleInfo.InheritedAttributes : StyleInfo.AllAttributes)
            {
                if (this.IsAttributeSet(attributeName))
                    setAttributes.Add(attributeName);
            }

            return setAttributes.ToArray();
        }

        /// <summary>
        /// Returns the set style attributes as an array of strings
        /// </summary>
        public string[] GetSetAttributes()
        {
            // Uses the full attribute list, not just the inheritable ones.
            return this.GetSetAttributes(false);
        }

        #endregion GetSetAttributes

        #region Internal Prop - IMETextStyleInfo

        /// <summary>
        /// The IME text style is kept only on this instance. It is not part of the style string,
        /// and merge and copy do not transfer it.
        /// </summary>
        internal IMETextStyle IMETextStyle
        {
            get
            {
                return imeTextStyle;
            }
            set
            {
                imeTextStyle = value;
            }
        }

        #endregion Internal Prop - IMETextStyleInfo
        #region Nested MarginsInfo class

        /// <summary>
        /// Used to define margins. The numeric value can be expressed in terms of pixels or percetages.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(MarginsInfo.MarginsInfoTypeConverter))]
        public class MarginsInfo
        {
            /// <summary>
            /// Starts with every side Auto, so a new instance does not count as set.
            /// </summary>
            public MarginsInfo()
                : this(DimensionInfo.Auto, DimensionInfo.Auto, DimensionInfo.Auto, DimensionInfo.Auto)
            {
            }

            /// <summary>
            /// Makes pixel sides from the four integers.
            /// </summary>
            internal MarginsInfo(int left, int top, int right, int bottom)
                : this( new DimensionInfo( left, false ),
                        new DimensionInfo( top, false ),
                        new DimensionInfo( right, false ),
                        new DimensionInfo( bottom, false ))
            {
            }

		    /// <summary>
		    /// Null arguments become Auto through InitDims, so no side is ever null after
		    /// construction.
		    /// </summary>
		    internal MarginsInfo(DimensionInfo left, DimensionInfo top, DimensionInfo right, DimensionInfo bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;

                this.InitDims();
            }

            /// <summary>
            /// Replaces null sides with the shared Auto instance. The side setters call it too, so
            /// callers can assign null to mean auto.
            /// </summary>
            private void InitDims()
            {
                if (null == this.left)
                    this.left = DimensionInfo.Auto;
                if (null == this.right)
                    this.right = DimensionInfo.Auto;
                if (null == this.top)
                    this.top = DimensionInfo.Auto;
                if (null == this.bottom)
                    this.bottom = DimensionInfo.Auto;
            }

            /// <summary>
            /// Assigns one shared DimensionInfo to all four sides. This is fine because
            /// DimensionInfo cannot be modified.
            /// </summary>
            internal void SetAllSides(int val, bool isPrecentage)
            {
                DimensionInfo di = new DimensionInfo(val, isPrecentage);
                this.left = di;
                this.top = di;
                this.right = di;
                this.bottom = di;
            }

            public DimensionInfo Left
            {
                get
                {
                    return this.left;
                }
                set
                {
                    // Assigning null makes the side Auto.
                    this.left = value;
                    this.InitDims();
                }
            }

            public DimensionInfo Right
            {
                get
                {
                    return this.right;
                }
                set
                {
                    this.right = value;
                    this.InitDims();
                }
            }

            public DimensionInfo Top
            {
                get
                {
                    return this.top;
                }
                set
                {
                    this.top = value;
                    this.InitDims();
                }
            }

            public DimensionInfo Bottom
            {
                get
                {
                    return this.bottom;
                }
                set
                {
                    this.bottom = value;
                    this.InitDims();
                }
            }

            /// <summary>
            /// Reads a one to four value shorthand in top, right, bottom, left order. "5px" sets
            /// all four sides. "5px 10px" gives top and bottom 5 and left and right 10. "1 2 3"
            /// adds bottom 3. "1 2 3 4" gives top 1, right 2, bottom 3 and left 4. When the split
            /// gives null or no values, the result is null.
            /// </summary>
            public static MarginsInfo Parse(string str)
            {
                string[] split = Parser.SplitString(str);
                if ( null == split ||
                     0 == split.Length )
                    return null;

                DimensionInfo left = null, right = null, top = null, bottom = null;

                //Set left/right/top/bottom to a default value
                DimensionInfo di = DimensionInfo.Parse( split[0] );
                bottom = top = right = left = di;

                if ( split.Length > 1 )
                {
                    //Set left and right to a user specified value
                    DimensionInfo tmpDI = DimensionInfo.Parse( split[1] );
                    left = tmpDI; right = tmpDI;
                }
                if ( split.Length > 2 )
                {
                    // A third value sets only the bottom. Top keeps the first value, and right
                    // keeps the second.
                    bottom = DimensionInfo.Parse( split[2]);
                }
                if (split.Length > 3 )
                {
                    // A fourth value overrides the left taken from the second value. Right keeps
                    // the second value.
                    left = DimensionInfo.Parse( split[3]);
                }
                // "auto" parses to a null side, which the constructor turns into Auto.
                return new MarginsInfo(left, top, right, bottom);
            }

            /// <summary>
            /// Any exception from parsing gives null. SetAttribute stores that null, which clears
            /// the margins or padding.
            /// </summary>
            internal static MarginsInfo ParseNoException(string str)
            {
                try
                {
                    return MarginsInfo.Parse( str );
                }
                catch 
                {
                    return null;
                }
            }

            public override string ToString()
            {
                // Always writes all four values with "auto" for unspecified sides. It returns an
                // empty string when every side is Auto.
                return this.GetAttributeValueAsString(true);
            }

            /// <summary>
            /// Compares sides with DimensionInfo.Equals, which matches on the number and the
            /// percentage flag.
            /// </summary>
            public override bool Equals(object o)
            {
                MarginsInfo o2 = o as MarginsInfo;
                return null != o2 &&
                       this.Top.Equals( o2.Top ) &&
                       this.Right.Equals( o2.Right ) &&
                       this.Bottom.Equals( o2.Bottom ) &&
                       this.Left.Equals( o2.Left );
            }

            public override int GetHashCode()
            {
                // The four side hashes are combined with XOR.
                return this.Top.GetHashCode() ^ this.Right.GetHashCode() ^ this.Bottom.GetHashCode() ^ this.Left.GetHashCode();
            }

            /// <summary>
            /// Produces the compact form that GetStyleString writes for margin and padding.
            /// </summary>
            internal string GetAttributeValueAsString()
            {
                return this.GetAttributeValueAsString(false);
            }

            internal bool ShouldSerialize()
            {
                return  this.Top.ShouldSerialize() ||
                        this.Bottom.ShouldSerialize() ||
                        this.Left.ShouldSerialize() ||
                        this.Right.ShouldSerialize();
            }

            /// <summary>
            /// Returns an empty string when all sides are Auto. Otherwise the value uses the fewest
            /// values Parse can expand back.
            /// </summary>
            internal string GetAttributeValueAsString(bool fullyExpandedVersion)
            {
                if (!this.ShouldSerialize())
                    return string.Empty;

                if (!fullyExpandedVersion)
                {
                    // Example: top=bottom=5px and left=right=10px gives "5px 10px". Top 1, left
                    // and right 2, and bottom 3 gives "1px 2px 3px". Any other mix writes all four
                    // values.
                    if (this.Top.Equals(this.Bottom) && this.Left.Equals(this.Right))
                    {
                        if (this.Top.Equals(this.Left))
                            //if ( top == right == bottom == left )
                            return this.Top.GetAttributeValueAsString(true);
                        else
                            //if ( top == bottom && Right == left )
                            return this.Top.GetAttributeValueAsString(true) + " " + this.Right.GetAttributeValueAsString(true);
                    }
                    else if (this.Left.Equals(this.Right))
                        return this.Top.GetAttributeValueAsString(true) + " " + this.Right.GetAttributeValueAsString(true) + " " + this.Bottom.GetAttributeValueAsString(true);
                }

                return this.Top.GetAttributeValueAsString(true) + " " + this.Right.GetAttributeValueAsString(true) + " " +
                       this.Bottom.GetAttributeValueAsString(true) + " " + this.Left.GetAttributeValueAsString(true);
            }

            internal static void AppendAtribute(MarginsInfo val, string attributeName, StringBuilder sb)
            {
                if (null != val)
                    Parser.AppendAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }


            internal static void AppendStyleAtribute(MarginsInfo val, string attributeName, StringBuilder sb)
            {
                if (null != val)
                    Parser.AppendStyleAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }

            /// <summary>
            /// The copy is shallow but enough, because DimensionInfo sides cannot be modified and
            /// the side setters only replace references.
            /// </summary>
            internal MarginsInfo Clone()
            {
                return (MarginsInfo)this.MemberwiseClone();
            }

            internal static void Inflate(ref Rectangle rect, MarginsInfo margins)
            {
                if (null != margins)
                    margins.Inflate(ref rect);
            }

            internal static void Deflate(ref Rectangle rect, MarginsInfo margins)
            {
                if (null != margins)
                    margins.Deflate(ref rect);
            }

            internal static void Inflate(ref Size sz, MarginsInfo margins)
            {
                if (null != margins)
                    margins.Inflate(ref sz);
            }

            internal static void Deflate(ref Size sz, MarginsInfo margins)
            {
                if (null != margins)
                    margins.Deflate(ref sz);
            }

            /// <summary>
            /// A null margins object leaves the size unchanged. Inflate grows the size by the
            /// margins, and deflate shrinks it.
            /// </summary>
            internal static void Adjust(ref Size sz, MarginsInfo margins, bool inflate)
            {
                if (inflate)
                    StyleInfo.MarginsInfo.Inflate(ref sz, margins);
                else
                    StyleInfo.MarginsInfo.Deflate(ref sz, margins);
            }

            internal static void Adjust(ref Rectangle rect, MarginsInfo margins, bool inflate)
            {
                if (inflate)
                    StyleInfo.MarginsInfo.Inflate(ref rect, margins);
                else
                    StyleInfo.MarginsInfo.Deflate(ref rect, margins);
            }

            /// <summary>
            /// Example: left 4 and right 6 inflate a width of 100 to 110, or deflate it to 90.
            /// </summary>
            internal static int AdjustWidth(int width, MarginsInfo margins, bool inflate)
            {
                if (inflate)
                    return StyleInfo.MarginsInfo.InflateWidth(width, margins);
                else
                    return StyleInfo.MarginsInfo.DeflateWidth(width, margins);
            }

            internal static int AdjustHeight(int height, MarginsInfo margins, bool inflate)
            {
                if (inflate)
                    return StyleInfo.MarginsInfo.InflateHeight(height, margins);
                else
                    return StyleInfo.MarginsInfo.DeflateHeight(height, margins);
            }

            internal static int InflateWidth(int w, MarginsInfo margins)
            {
                return null != margins ? margins.InflateWidth(w) : w;
            }

            internal static int DeflateWidth(int w, MarginsInfo margins)
            {
                return null != margins ? margins.DeflateWidth(w) : w;
            }

            internal static int InflateHeight(int h, MarginsInfo margins)
            {
                return null != margins ? margins.InflateHeight(h) : h;
            }

            internal static int DeflateHeight(int h, MarginsInfo margins)
            {
                return null != margins ? margins.DeflateHeight(h) : h;
            }            

            /// <summary>
            /// Expands outward: the origin moves up and left, and the size grows by both opposite
            /// sides. Auto sides contribute 0 because Value returns 0 for Auto.
            /// </summary>
            internal void Inflate(ref Rectangle rect)
            {
                // NOTE: all units have been resolved
                rect.X -= this.Left.Value;
                rect.Y -= this.Top.Value;
                rect.Width += (this.Left.Value + this.Right.Value);
                rect.Height += (this.Top.Value + this.Bottom.Value);
            }

            /// <summary>
            /// The exact inverse of Inflate on the rectangle. Large margins can drive the width or
            /// height negative, which nothing here checks.
            /// </summary>
            internal void Deflate(ref Rectangle rect)
            {
                // NOTE: all units have been resolved
                rect.X += this.Left.Value;
                rect.Y += this.Top.Value;
                rect.Width -= (this.Left.Value + this.Right.Value);
                rect.Height -= (this.Top.Value + this.Bottom.Value);
            }

            /// <summary>
            /// The size version adds the horizontal sides to the width and the vertical sides to
            /// the height. Position does not apply.
            /// </summary>
            internal void Inflate(ref Size sz)
            {
                // NOTE: all units have been resolved
                sz.Width += (this.Left.Value + this.Right.Value);
                sz.Height += (this.Top.Value + this.Bottom.Value);
            }

            internal void Deflate(ref Size sz)
            {
                // NOTE: all units have been resolved
                sz.Width -= (this.Left.Value + this.Right.Value);
                sz.Height -= (this.Top.Value + this.Bottom.Value);
            }

            internal int InflateWidth(int w)
            {
                return w + this.Left.Value + this.Right.Value;
            }

            internal int DeflateWidth(int w)
            {
                return w - this.Left.Value - this.Right.Value;
            }

            internal int InflateHeight(int h)
            {
                return h + this.Top.Value + this.Bottom.Value;
            }

            internal int DeflateHeight(int h)
            {
                return h - this.Top.Value - this.Bottom.Value;
            }

            /// <summary>
            /// Fills only this instance's null or Auto sides from source. Sides already specified
            /// here are kept, and a null source changes nothing.
            /// </summary>
            internal void Merge(MarginsInfo source)
            {
                if (null != source)
                {
                    if (null == this.left || this.left.IsAuto)
                        this.left = source.left;

                    if (null == this.right || this.right.IsAuto)
                        this.right = source.right;

                    if (null == this.top || this.top.IsAuto)
                        this.top = source.top;

                    if (null == this.bottom || this.bottom.IsAuto)
                        this.bottom = source.bottom;
                }
            }

            private DimensionInfo left = DimensionInfo.Auto;
            private DimensionInfo right = DimensionInfo.Auto;
            private DimensionInfo top = DimensionInfo.Auto;
            private DimensionInfo bottom = DimensionInfo.Auto;

            /// <summary>
            /// Lets property grids expand MarginsInfo into its four sides and convert it to and
            /// from list-separated text.
            /// </summary>
            public sealed class MarginsInfoTypeConverter : ExpandableObjectConverter
            {
                public override bool GetPropertiesSupported(ITypeDescriptorContext context)
                {
                    return true;
                }

                /// <summary>
                /// Picks the four side properties and orders them Left, Top, Right, Bottom. For a
                /// value that is not a MarginsInfo it returns null.
                /// </summary>
                public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
                {
                    PropertyDescriptorCollection retValue = null;

                    MarginsInfo mcbMargin = value as MarginsInfo;
                    if (null != mcbMargin)
                    {
                        PropertyDescriptorCollection propDescCol = TypeDescriptor.GetProperties(mcbMargin);
                        PropertyDescriptor[] descriptors = new PropertyDescriptor[4];
                        int n = 0;
                        foreach (PropertyDescriptor propDesc in propDescCol)
                        {
                            switch (propDesc.Name)
                            {
                                case "Left":
                                case "Top":
                                case "Right":
                                case "Bottom":
                                    descriptors[n] = propDesc;
                                    n++;
                                    break;
                            }
                        }
                        PropertyDescriptorCollection propertyDescriptorCollection = new PropertyDescriptorCollection(descriptors);
                        retValue = propertyDescriptorCollection.Sort(new string[] { "Left", "Top", "Right", "Bottom" });
                    }

                    return retValue;
                }

                public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
                {
                    if (typeof(string) == destinationType)
                        return true;

                    return base.CanConvertTo(context, destinationType);
                }

                /// <summary>
                /// Text output uses the culture's list separator. A null culture falls back to the
                /// current culture.
                /// </summary>
                public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
                {
                    if (typeof(string) == destinationType && value is MarginsInfo)
                    {
						if (null == culture)
							culture = CultureInfo.CurrentCulture;

						string separator = culture.TextInfo.ListSeparator;

                        MarginsInfo em = (MarginsInfo)value;

                        // When no side is set, the empty string is returned instead of four "auto"
                        // entries.
                        if ( false == em.ShouldSerialize() )
                            return em.ToString();

                        // The sides are written in Left, Top, Right, Bottom order. For example,
                        // with separator "," and all sides 5 pixels, the text is "5px, 5px, 5px,
                        // 5px", which ConvertFrom reads back in the same order.
                        return String.Format("{0}{4} {1}{4} {2}{4} {3}", em.Left, em.Top, em.Right, em.Bottom, separator);
                    }

                    return base.ConvertTo(context, culture, value, destinationType);
                }

                public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
                {
                    if (typeof(string) == sourceType)
                        return true;

                    return base.CanConvertFrom(context, sourceType);
                }

                /// <summary>
                /// Empty or blank text gives null. Otherwise exactly four parts are required, in
                /// Left, Top, Right, Bottom order.
                /// </summary>
                public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value)
                {
                    if (value is string)
                    {
                        if (null == culture)
                            culture = CultureInfo.CurrentCulture;

                        string separator = culture.TextInfo.ListSeparator;

                        string valueStr = ((string)value).Trim();

                        if (0 == valueStr.Length)
                            return null;

                        // The text is split on the first character of the list separator only.
                        string[] values = valueStr.Split(separator[0]);
                        if (4 != values.Length)
                            throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_188", valueStr, separator));

                        DimensionInfo[] dims = new DimensionInfo[values.Length];
                        // Each part is trimmed and parsed. "auto" or an empty part gives null,
                        // which the constructor turns into Auto. A malformed number throws from
                        // DimensionInfo.Parse.
                        for (int i = 0; i < dims.Length; i++)
                            dims[i] = DimensionInfo.Parse(values[i].Trim());

                        return new MarginsInfo(dims[0], dims[1], dims[2], dims[3]);
                    }

                    return base.ConvertFrom(context, culture, value);
                }
            }
        }
        #endregion Nested MarginsInfo class

        #region Nested DimensionInfo class


        /// <summary>
        /// Used to define a dimension. The numeric value can be expressed in terms of pixels or percetages.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(DimensionInfo.DimensionInfoTypeConverter))]
        public class DimensionInfo
        {
            /// <summary>
            /// The number is either pixels or a percentage, depending on isPercentage. For the Auto
            /// instance, the stored int.MinValue is hidden by the Value getter.
            /// </summary>
            private int val;
            private bool isPercentage;

            private static DimensionInfo ZERO;
            private static DimensionInfo AUTO;

            public DimensionInfo(int val, bool isPercentage)
            {
                this.val = val;
                this.isPercentage = isPercentage;
            }

            /// <summary>
            /// A shared zero-pixel instance, created on first use.
            /// </summary>
            public static DimensionInfo Zero
            {
                get
                {
                    if (DimensionInfo.ZERO == null)
                        ZERO = new DimensionInfo(0, false);

                    return ZERO;
                }
            }

            /// <summary>
            /// A shared sentinel, created on first use. Auto is recognised by reference only, never
            /// by its stored number.
            /// </summary>
            public static DimensionInfo Auto
            {
                get
                {
                    if (DimensionInfo.AUTO == null)
                        AUTO = new DimensionInfo(int.MinValue, false);

                    return AUTO;
                }
            }

            public int Value
            {
                get
                {
                    // Returns 0 for Auto, so margin and size arithmetic can add Auto sides without
                    // special cases.
                    return this.IsAuto ? 0 : this.val;
                }
            }

            public bool IsPercentage
            {
                get
                {
                    return this.isPercentage;
                }
            }

            public override string ToString()
            {
                return this.GetAttributeValueAsString( true );
            }

            internal bool IsAuto
            {
                get
                {
                    // Reference comparison: a separately constructed DimensionInfo(int.MinValue,
                    // false) is not Auto, even though DimensionInfo.Equals reports it equal to
                    // Auto.
                    return this == DimensionInfo.Auto;
                }
            }

            internal bool ShouldSerialize()
            {
                // Every dimension except the Auto instance is written out.
                return false == this.IsAuto;
            }

            internal string GetAttributeValueAsString()
            {
                // The default form returns an empty string for Auto, so no empty attribute is
                // written.
                return this.GetAttributeValueAsString(false);
            }

            /// <summary>
            /// Example: 12 pixels gives "12px", 50 percent gives "50%", and Auto gives "auto" or ""
            /// depending on the flag. Pixels always get the "px" suffix, even though Parse accepts
            /// bare numbers.
            /// </summary>
            internal string GetAttributeValueAsString(bool includeAutoStr)
            {
                if (this.IsAuto)
                    return includeAutoStr ? StyleInfo.VALUE_AUTO : string.Empty;

                string valStr = System.Xml.XmlConvert.ToString(val);

                if (this.IsPercentage)
                    valStr += "%";
                else // NOTE: always append the 'px'
                    valStr += "px";

                return valStr;
            }

            /// <summary>
            /// Returns null for null, empty or "auto". A trailing "%" marks a percentage, and "px"
            /// or no suffix means pixels. For example, "50%" gives 50 percent, and both "12px" and
            /// "12" give 12 pixels.
            /// </summary>
            public static DimensionInfo Parse(string str)
            {
                if (null == str ||
                     0 == str.Length)
                    return null;

                bool isPercentage = false;

                // The assignment inside the condition stores the percentage flag. "auto" is
                // checked only when neither suffix matched.
                if (isPercentage = str.EndsWith("%"))
                    str = str.Substring(0, str.Length - "%".Length);
                else if (str.EndsWith("px"))
                    str = str.Substring(0, str.Length - "px".Length);
                else if (Parser.StringEquals(str, StyleInfo.VALUE_AUTO, true))
                    return null;

                // Parser.ParseInt gets the text with the suffix removed. ParseNoException catches
                // anything it throws.
                int val = Parser.ParseInt(str);
                return new DimensionInfo(val, isPercentage);
            }

            /// <summary>
            /// Any parse exception gives null, which callers treat as unspecified or Auto.
            /// </summary>
            internal static DimensionInfo ParseNoException(string str)
            {
                try
                {
                    return DimensionInfo.Parse(str);
                }
                catch
                {
                    return null;
                }
            }

            internal static void AppendAtribute(DimensionInfo val, string attributeName, StringBuilder sb)
            {
                if (null != val)
                    Parser.AppendAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }


            /// <summary>
            /// Null dimensions are skipped. Auto dimensions append an empty value through the
            /// no-auto form.
            /// </summary>
            internal static void AppendStyleAtribute(DimensionInfo val, string attributeName, StringBuilder sb)
            {
                if (null != val)
                    Parser.AppendStyleAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }

            public override bool Equals(object o)
            {
                return DimensionInfo.Equals(this, o as DimensionInfo);
            }

            /// <summary>
            /// True for the same reference or both null. Otherwise both must be non-null with the
            /// same number and unit.
            /// </summary>
            internal static bool Equals(DimensionInfo a, DimensionInfo b)
            {
                return a == b ||
                        a != null && b != null && a.val == b.val && a.isPercentage == b.isPercentage
                        ;
            }

            public override int GetHashCode()
            {
                // Combines the number and unit hashes with XOR, matching the fields that Equals
                // compares.
                return this.val.GetHashCode() ^ this.isPercentage.GetHashCode();
            }

            internal DimensionInfo Clone()
            {
                return (DimensionInfo)this.MemberwiseClone();
            }

            #region Nested DimensionInfoTypeConverter class
            /// <summary>
            /// Lets designers show a dimension as its "12px", "50%" or "auto" text, and parse it
            /// back with DimensionInfo.Parse.
            /// </summary>
            public sealed class DimensionInfoTypeConverter : StringConverter
            {

                public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
                {
                    if (typeof(string) == destinationType && value is DimensionInfo)
                        return value.ToString();

                    return base.ConvertTo(context, culture, value, destinationType);
                }

                public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value)
                {
                    if (value is string)
                        return DimensionInfo.Parse((string)value);

                    return base.ConvertFrom(context, culture, value);
                }

            }
            #endregion Nested DimensionInfoTypeConverter class
        }
        #endregion Nested DimensionInfo class

        #region Nested FontSizeInfo class
        [Serializable]
        [TypeConverter(typeof(FontSizeInfo.FontSizeInfoTypeConverter))]
        public class FontSizeInfo
        {
            /// <summary>
            /// A sentinel meaning no size was given. IsDefault compares the size against it, and
            /// GetFontSizeInPoints returns 0 for it.
            /// </summary>
            internal const float DEFAULT_SIZE = float.MinValue;

            private float size;
            /// <summary>
            /// isSizeRelative marks a size that had a leading sign, which is added to the base
            /// size. isSizeInPoints marks a "pt" suffix. Sizes without "pt" are looked up in a step
            /// table.
            /// </summary>
            private bool isSizeRelative;
            private bool isSizeInPoints;
        
            /// <summary>
            /// Creates the default, unset size.
            /// </summary>
            internal FontSizeInfo()
                : this(FontSizeInfo.DEFAULT_SIZE, false, false)
            {
            }

            internal FontSizeInfo(float size, bool isSizeRelative, bool isSizeInPoints)
            {
                this.size = size;
                this.isSizeInPoints = isSizeInPoints;
                this.isSizeRelative = isSizeRelative;
            }

            public float Size
            {
                get
                {
                    return this.size;
                }
                set
                {
                    this.size = value;
                }
            }

            public bool IsSizeRelative
            {
                get
                {
                    return this.isSizeRelative;
                }
                set
                {
                    this.isSizeRelative = value;
                }
            }

            public bool IsSizeInPoints
            {
                get
                {
                    return this.isSizeInPoints;
                }
                set
                {
                    this.isSizeInPoints = value;
                }
            }

            public override string ToString()
            {
                return this.GetAttributeValueAsString();
            }

            /// <summary>
            /// Default sizes give "". Otherwise XmlConvert formats the size culture-invariantly. A
            /// non-negative relative size gets a "+", so that Parse sees it as relative again. For
            /// example, a relative 2 gives "+2", and a relative -1 in points gives "-1pt".
            /// </summary>
            internal string GetAttributeValueAsString()
            {
                string valStr = string.Empty;

                if (false == this.IsDefault)
                {
                    valStr = System.Xml.XmlConvert.ToString(this.Size);

                    if (this.IsSizeRelative && this.Size >= 0.0)
                        valStr = "+" + valStr;

                    if (this.IsSizeInPoints)
                        valStr += "pt";
                }
                return valStr;
            }

            internal static void AppendAtribute(FontSizeInfo val, string attributeName, StringBuilder sb)
            {
                if (null != val)
                    Parser.AppendAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }

            internal static void AppendStyleAtribute(FontSizeInfo val, string attributeName, StringBuilder sb)
            {
                if (null != val)
                    Parser.AppendStyleAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }

            /// <summary>
            /// Computes a size in points, or 0 when the size is the default. It first resolves only
            /// the owner's FontSize into a fresh AppearanceData to get the base size, and falls
            /// back to info.BaseFont when that base is not positive.
            /// </summary>
            private float GetFontSizeInPoints(ref ResolveAppearanceContext info)
            {
                if (FontSizeInfo.DEFAULT_SIZE == this.Size)
                    return 0.0f;

                float result = 0.0F;

                ResolveAppearanceContext newInfo = info;
                // The copied context requests only FontSize, so the owner resolves just the base
                // size. The caller's flags are left unchanged.
                newInfo.flags = AppearancePropFlags.FontSize;

                AppearanceData appData = new AppearanceData();
                                
                info.Owner.ResolveAppearance( ref appData, ref newInfo);

                float baseSize = appData.FontData.SizeInPoints;
                if (baseSize <= 0)
                    baseSize = info.BaseFont.SizeInPoints;

                if (false == this.IsSizeInPoints)
                {
                    // relative sizes are mapped to an offset added to the base size
                    int size = (int)this.Size;

                    if (this.IsSizeRelative)
                        size += 3;

                    // Example: "+1" is relative, so 1 + 3 gives index 4 and adds 2 points to the
                    // base size. A plain "3" gives index 3, which adds 0. Indexes are clamped to
                    // the range 0 to 7, so "9" adds 25.
                    int[] sizeMap = { -10, -4, -2, 0, 2, 4, 10, 25 };
                    size = Math.Min(sizeMap.Length - 1, Math.Max(0, size));

                    result = baseSize + sizeMap[size];
                }
                else
                {
                    // For example, "12pt" gives 12 points. "+2pt" adds 2 points to the base size,
                    // and "-4pt" subtracts 4.
                    result = this.Size;
                    if (IsSizeRelative)
                        result += baseSize;
                }

                // ensure we don't cross the barrier of a valid size
                return Math.Max(0.1f, result);
            }

            /// <summary>
            /// Acts only when FontSize is among the requested flags. A default size leaves both
            /// appData and flags unchanged.
            /// </summary>
            internal void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
            {
                if (AppearancePropFlags.FontSize == (info.flags & AppearancePropFlags.FontSize))
                {
                    float appDataFontSizeInPoints = this.GetFontSizeInPoints(ref info);

                    if (0 != appDataFontSizeInPoints)
                    {
                        appData.FontData.SizeInPoints = appDataFontSizeInPoints;
                        // XOR clears the FontSize bit here because the check above guarantees it
                        // is set. Later merges then treat the font size as already resolved.
                        info.flags ^= AppearancePropFlags.FontSize;
                    }
                }
            }


            public bool IsDefault
            {
                get
                {
                    return FontSizeInfo.DEFAULT_SIZE == this.size;
                }
            }


            public override bool Equals(object o)
            {

                if (o is FontSizeInfo)
                    return FontSizeInfo.Equals(this, (FontSizeInfo)o);

                return false;
            }

            public override int GetHashCode()
            {
                return this.size.GetHashCode() ^ this.isSizeInPoints.GetHashCode() ^ this.isSizeRelative.GetHashCode();
            }

            /// <summary>
            /// Null and default sizes are equal to each other. Otherwise both must be non-default
            /// with the same size, unit and relative flag. A default and a non-default size are
            /// never equal.
            /// </summary>
            internal static bool Equals(FontSizeInfo o1, FontSizeInfo o2)
            {
                bool o1IsDefault = null != o1 ? o1.IsDefault : true;
                bool o2IsDefault = null != o2 ? o2.IsDefault : true;

                if (o1IsDefault && o2IsDefault)
                    return true;

                return o1IsDefault == o2IsDefault &&
                       o1.isSizeInPoints == o2.isSizeInPoints &&
                       o1.isSizeRelative == o2.isSizeRelative &&
                       o1.size == o2.size;

            }

            internal static FontSizeInfo ParseNoException(string attributeValue)
            {
                try
                {
                    return FontSizeInfo.Parse(attributeValue);
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// Returns null for null or empty text. "12pt" is an absolute size in points. "+2" and
            /// "-1" are relative sizes without points. A bare "pt" keeps its text because the
            /// suffix is stripped only when something precedes it.
            /// </summary>
            internal static FontSizeInfo Parse(string attributeValue)
            {
                if (null == attributeValue ||
                    0 == attributeValue.Length)
                    return null;

                bool isSizeInPoints = false;
                bool isSizeRelative;
                float size;

                // is font in points?
                if (attributeValue.EndsWith("pt") && attributeValue.Length > "pt".Length)
                {
                    attributeValue = attributeValue.Substring(0, attributeValue.Length - "pt".Length);
                    isSizeInPoints = true;
                }

                // absolute or relative size?
                isSizeRelative = ('-' == attributeValue[0] || '+' == attributeValue[0]);

                // The sign stays in the text passed to Parser.ParseFloat, so "-1" is stored as -1
                // and "+2" as 2.
                size = Parser.ParseFloat(attributeValue);

                return new FontSizeInfo(size, isSizeRelative, isSizeInPoints);
            }

            /// <summary>
            /// All fields are value types, so MemberwiseClone gives a fully independent copy.
            /// </summary>
            internal FontSizeInfo Clone()
            {
                return (FontSizeInfo)this.MemberwiseClone();
            }

            /// <summary>
            /// Lets designers show a font size as its attribute text, and parse text back with
            /// FontSizeInfo.Parse. An empty string gives null.
            /// </summary>
            public sealed class FontSizeInfoTypeConverter : StringConverter
            {

                public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
                {
                    if (typeof(string) == destinationType && value is FontSizeInfo)
                        return value.ToString();

                    return base.ConvertTo(context, culture, value, destinationType);
                }

                public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value)
                {
                    if (value is string)
                        return FontSizeInfo.Parse((string)value);

                    return base.ConvertFrom(context, culture, value);
                }
            }
        }
        #endregion Nested FontSizeInfo class
    }
}
