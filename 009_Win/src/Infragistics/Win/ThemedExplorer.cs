/*
 * Supplies text colors, sizes and painting for explorer-bar style panes. Each value is taken first
 * from the shell style resource file of the current visual theme, and otherwise from the system
 * theme part data reached through the ThemeItemBase methods. ThemedExplorer is the public side:
 * each property or draw method asks its private ThemeSectionParser whether any sections were
 * parsed, then reads or draws from them, or else falls back to GetThemeColor, DrawThemeBackground
 * or the theme item size calls. The parser loads the resource library lazily on first use of
 * Sections and reads its UIFILE text. It splits that text with regular expressions into sections,
 * items and name/value attributes, and memoizes lookups in lock-guarded dictionaries. A theme
 * handle reset clears the parser, so the next call loads the library and the sections again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;


namespace Infragistics.Win
{
	#region ThemedExplorer
	/// <summary>
	/// base structure for the theming data on the Explorer. Used to store the handle to the 
	/// the shell style resource library and the common color and part methods for themes. 
	/// </summary>
    public class ThemedExplorer : ThemeItemBase
    {
        #region Private Variables

        /// <summary>
        /// One parser per instance. Its Sections load lazily on the first IsSectionsEmpty read, so
        /// even a simple color property can be what loads the resource library and parses its text.
        /// </summary>
        private ThemeSectionParser sectionParser = new ThemeSectionParser();

        #endregion

        #region Properties

		#region Public Properties

        #region GroupHeaderColor

        /// <summary>
        /// Returns Color.Empty when themes are off. Otherwise it returns the Normal foreground of
        /// the button item in sectionss from the shell style, or, when no sections were parsed, the
        /// TEXTCOLOR of theme part 8 in the state that Normal maps to.
        /// </summary>
        public Color GroupHeaderColor
        {
            get
            {
                if (!XPThemes.ThemesSupported)
                    return Color.Empty;

                if (!this.sectionParser.IsSectionsEmpty)
                    return this.sectionParser.GetForegroundColor
                        (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD
                        ,ExplorerButtonState.Normal);
                else
                    return GetThemeColor(8, GetExplorerButtonState(ExplorerButtonState.Normal), ThemeColorProperty.TEXTCOLOR);
            }
        }
        #endregion //GroupHeaderColor
		
        #region GroupItemColor

        /// <summary>
        /// Reads the Normal foreground of the button item in sectiontaskss. The header-color
        /// fallback below applies only when no sections were parsed at all, not when this single
        /// item or attribute is absent.
        /// </summary>
        public Color GroupItemColor
        {
            get
            {
                if (!XPThemes.ThemesSupported)
                    return Color.Empty;

                if (!this.sectionParser.IsSectionsEmpty)
                    return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALITEM, ExplorerButtonState.Normal);
                else
                    // There is no specific theme alement for items under normal group
                    // Using the header color for now.
                    return this.GroupHeaderColor;
            }
        }
        #endregion //GroupItemColor

        #region ActiveGroupHeaderColor

        /// <summary>
        /// Hot counterpart of GroupHeaderColor. Through the parser it reads the foreground of
        /// element [id=atom(title)][mousefocused] in sectionss; without sections it asks part 8 for
        /// the state that GetExplorerButtonState gives for Hot.
        /// </summary>
        public Color ActiveGroupHeaderColor
        {
            get
            {
                if (!XPThemes.ThemesSupported)
                    return Color.Empty;

                if (!this.sectionParser.IsSectionsEmpty)
                    return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD, ExplorerButtonState.Hot);
                else
                    return GetThemeColor(8, GetExplorerButtonState(ExplorerButtonState.Hot), ThemeColorProperty.TEXTCOLOR);
                
            }
        }
        #endregion //ActiveGroupHeaderColor
		
        #region ActiveGroupItemColor

        /// <summary>
        /// Hot item foreground from sectiontaskss, with the same fallback rule as GroupItemColor,
        /// here through ActiveGroupHeaderColor, which performs its own ThemesSupported check again.
        /// </summary>
        public Color ActiveGroupItemColor
        {
            get
            {
                if (!XPThemes.ThemesSupported)
                    return Color.Empty;
                if (!this.sectionParser.IsSectionsEmpty)
                    return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALITEM, ExplorerButtonState.Hot);

                    // There is no specific theme alement for items under normal group
                    // Using the header color for now.
                else
                    return this.ActiveGroupHeaderColor;
                
            }
        }
        #endregion //ActiveGroupItemColor
		
        #region SpecialGroupHeaderColor

        /// <summary>
        /// Same pattern for the special group: the Normal foreground of button [id=atom(header)] in
        /// mainsectionss, or the TEXTCOLOR of theme part 12 when nothing was parsed.
        /// </summary>
        public Color SpecialGroupHeaderColor
        {
            get
            {
                if (!XPThemes.ThemesSupported)
                    return Color.Empty;

                if (!this.sectionParser.IsSectionsEmpty)
                    return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD, ExplorerButtonState.Normal);
                else
                    return GetThemeColor(12, GetExplorerButtonState(ExplorerButtonState.Normal), ThemeColorProperty.TEXTCOLOR);
            }

        }
        #endregion //SpecialGroupHeaderColor
		
        #region ActiveSpecialGroupHeaderColor

        /// <summary>
        /// The Hot state resolves to element [id=atom(title)][mousefocused] in mainsectionss, the
        /// same item header the normal group uses but looked up in the other section.
        /// </summary>
        public Color ActiveSpecialGroupHeaderColor
        {
            get
            {
                if (!XPThemes.ThemesSupported)
                    return Color.Empty;

                if (!this.sectionParser.IsSectionsEmpty)
                    return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD
                        ,ExplorerButtonState.Hot);
                else
                    return GetThemeColor(12, GetExplorerButtonState(ExplorerButtonState.Hot), ThemeColorProperty.TEXTCOLOR);
                
            }
        }
        #endregion //ActiveSpecialGroupHeaderColor
		
        #region BackgroundGradient

        /// <summary>
        /// First color of the pane background. Unlike the text colors it does not test
        /// ThemesSupported. GetBackgroundGradient computes all three outputs at once, so each of
        /// the three background properties makes one call and keeps only its own piece. Example: a
        /// taskpane background of gradient(rgb(255,255,255), rgb(0,0,255), 1) gives white here,
        /// blue from BackgroundGradient2 and Vertical from BackgroundGradientStyle.
        /// </summary>
        public Color BackgroundGradient
        {
            get
            {

                if (!this.sectionParser.IsSectionsEmpty)
                {
                    Color color1;
                    Color color2;
                    GradientStyle gradientStyle;
                    this.sectionParser.GetBackgroundGradient(out color1, out color2,out gradientStyle);
                    return color1;
                }
                else
                    return GetThemeColor(0, 0, ThemeColorProperty.GRADIENTCOLOR1);
            }
        }
        #endregion //BackgroundGradient

        #region BackGroundGradient2

        /// <summary>
        /// Second gradient color. It equals the first color for a plain rgb or argb background, and
        /// both are white for an rcbmp picture background. Without sections it reads GRADIENTCOLOR2
        /// of part 0, state 0.
        /// </summary>
        public Color BackgroundGradient2
        {
            get
            {
                if (!this.sectionParser.IsSectionsEmpty)
                {
                    Color color1;
                    Color color2;
                    GradientStyle gradientStyle;
                    this.sectionParser.GetBackgroundGradient(out color1, out color2, out gradientStyle);
                    return color2;
                }
                else
                    return GetThemeColor(0, 0, ThemeColorProperty.GRADIENTCOLOR2);
                
            }
        }

        #endregion //BackGroundGradient2

        #region BackGroundGradientStyle

        /// <summary>
        /// With sections this is None for solid or picture backgrounds, and Horizontal or Vertical
        /// from a gradient's third argument. Without sections it is fixed at Vertical rather than
        /// read from the theme.
        /// </summary>
        public GradientStyle BackgroundGradientStyle
        {
            get
            {
                if (!this.sectionParser.IsSectionsEmpty)
                {
                    Color color1;
                    Color color2;
                    GradientStyle gradientStyle;
                    this.sectionParser.GetBackgroundGradient(out color1, out color2, out gradientStyle);
                    return gradientStyle;
                }
                else
                    return GradientStyle.Vertical;
                
            }
        }
        
        #endregion BackGroundGradientStyle

        #region GroupFillColor

        /// <summary>
        /// Normal group fill: with sections, the background attribute of tasklist
        /// [id=atom(tasklist)] in sectionss, read as a single color, so a gradient or picture value
        /// there yields Color.Empty. Without sections it is the FILLCOLOR of theme part 5.
        /// </summary>
        public Color GroupFillColor
        {
            get
            {
                if (!this.sectionParser.IsSectionsEmpty)
                    return this.sectionParser.GetBackgroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND);
                else
                    return GetThemeColor(5, 0, ThemeColorProperty.FILLCOLOR);
            }
        }
        #endregion //GroupFillColor
		
        #region GroupBorderColor

        /// <summary>
        /// Reads the bordercolor attribute of the same tasklist item, otherwise the BORDERCOLOR of
        /// part 5. Like the fill color, it has no ThemesSupported check.
        /// </summary>
        public Color GroupBorderColor
        {
            get
            {
                if (!this.sectionParser.IsSectionsEmpty)
                    return this.sectionParser.GetBorderColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND);
                else
                    return GetThemeColor(5,0 , ThemeColorProperty.BORDERCOLOR);
            }
        }
        #endregion //GroupBorderColor
		
		#endregion //Public Properties
		
        #endregion //Properties

        #region	Methods

        #region	Public Instance Methods

		#region ThemedExplorer

		/// <summary>
		/// Internal, so instances are created only inside this assembly. Passes the EXPLORERBAR
		/// class name to ThemeItemBase; the part and state numbers used below are
		/// EXPLORERBAR_CLASSPARTS and EXPLORERBAR_CLASSSTATES values.
		/// </summary>
		internal ThemedExplorer() : base("EXPLORERBAR") 
		{
		}

        #endregion //ThemedExplorer

        #region DrawPinButton

        /// <summary>
        /// Picks a pin part state from the button flags and the pinned flag, then paints the
        /// EBP_HEADERPIN part and returns the result of that draw call. The flags are tested in
        /// order and the first hit wins: Inactive, then MouseDownAndOver, then MouseOver.
        /// </summary>
        public bool DrawPinButton(bool pinned, UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, bool scale)
        {
            int itemPart = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERPIN;
            // Pin states: 1 normal, 2 hot, 3 pressed, 4 pinned, 5 pinned hot, 6 pinned pressed.
            int itemState;
            // The Inactive case gives the same states as the final else, so an inactive button
            // never shows the hot or pressed look, whatever mouse flags it carries.
            if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
            {
                if (pinned)
                    itemState = 4;
                else
                    itemState = 1;
            }
            else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
            {
                // Example: pinned with MouseDownAndOver set maps to 6, and unpinned maps to 3.
                // This test runs before the MouseOver test, so a state carrying both flags gets
                // the pressed look.
                if (pinned)
                    itemState = 6;
                else
                    itemState = 3;
            }
            else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
            {
                if (pinned)
                    itemState = 5;
                else
                    itemState = 2;
            }
            else
            {
                if (pinned)
                    itemState = 4;
                else
                    itemState = 1;
            }

            // When scale is true, DrawSystemSizeItemPart gets rect alone and clipRect is not used;
            // otherwise DrawThemeBackground clips to clipRect.
            if (scale)
                return this.DrawSystemSizeItemPart(ref drawParams, itemPart, itemState, rect);
            else
                return this.DrawThemeBackground(ref drawParams, itemPart, itemState, rect, clipRect);
        }
        #endregion //DrawPinButton
		
        #region GetExplorerButtonPart

        /// <summary>
        /// Maps a button type to its EXPLORERBAR part number. Anything not listed, including values
        /// outside the enum, falls to EBP_HEADERCLOSE, so a part number is returned for every
        /// input.
        /// </summary>
        private static int GetExplorerButtonPart(ExplorerButtonType type)
        {
            switch(type)
            {
                case ExplorerButtonType.HeaderClose:
                {
                    return (int)(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERCLOSE);
                }
                case ExplorerButtonType.SpecialGroupCollapse:
                {
                    return (int)(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPCOLLAPSE);
                }
                case ExplorerButtonType.SpecialGroupExpand:
                {
                    return (int)(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPEXPAND);
                }
                case ExplorerButtonType.NormalGroupCollapse:
                {
                    return (int)(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPCOLLAPSE);
                }
                case ExplorerButtonType.NormalGroupExpand:
                {
                    return (int)(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPEXPAND);
                }
                case ExplorerButtonType.IEBarMenu:
                {
                    return (int)(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_IEBARMENU);
                }
                default:
                {
                    return (int)(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERCLOSE);
                }
            }

        }
        #endregion //GetExplorerButtonPart
		
        #region GetExplorerButtonState

        /// <summary>
        /// Maps Normal, Hot and Pressed onto the EBHC_ state numbers, and unknown values fall back
        /// to EBHC_NORMAL. The same numbers are also passed for other parts, such as the header
        /// text color lookups above.
        /// </summary>
        private static int GetExplorerButtonState(ExplorerButtonState state)
        {
            switch(state)
            {
                case ExplorerButtonState.Normal:
                {
                    return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSSTATES.EBHC_NORMAL;
                }
                case ExplorerButtonState.Hot:
                {
                    return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSSTATES.EBHC_HOT;
                }
                case ExplorerButtonState.Pressed:
                {
                    return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSSTATES.EBHC_PRESSED;
                }
                default:
                {
                    return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSSTATES.EBHC_NORMAL;
                }
            }

        }
        #endregion //GetExplorerButtonState

        #region DrawButton
        /// <summary>
        /// Actually draws the button's image object on the 
        /// specified graphics object.
        /// </summary>
        /// <param name="buttonType">Type of the button</param>
        /// <param name="buttonState">Current state of the button</param>
        /// <param name="drawParams">Draw params structure</param>
        /// <param name="rect">Location to paint the button</param>
        /// <param name="clipRect">Clipping rectangle of the graphics object</param>
        /// <returns>True if the button has been painted.</returns>
        public bool DrawButton(ExplorerButtonType buttonType, ExplorerButtonState buttonState, ref UIElementDrawParams drawParams,
                                        Rectangle rect, Rectangle clipRect)
        {
            // The part, the state and the theme's native part size are all worked out first, even
            // when the shell style path below ends up doing the drawing.
            int		   itemPart  = GetExplorerButtonPart(buttonType);
            int		   itemState = GetExplorerButtonState(buttonState);
            Size	   partSize  = this.GetThemeItemSize(ref drawParams, itemPart, itemState);

            // Only the four group expand and collapse buttons consult the shell style. HeaderClose
            // and IEBarMenu go straight to the theme part.
            switch ( buttonType )
            {
                case ExplorerButtonType.SpecialGroupCollapse:
                case ExplorerButtonType.SpecialGroupExpand:
                case ExplorerButtonType.NormalGroupCollapse:
                case ExplorerButtonType.NormalGroupExpand:
                {
                    // Group buttons return false when themes are unavailable, before either source
                    // is tried. Other button types go on to the theme draw without this test.
                    if (!XPThemes.ThemesSupported)
                        return false;

                    // If there are sections in the shellstyle resource, use the shell style by default. 
                    // Otherwise draw the standard system image.
                    if (this.sectionParser.IsSectionsEmpty == false)
                        return this.sectionParser.DrawAttribute(ref drawParams, rect, clipRect, sectionParser.GetButtonAttribute( buttonType, buttonState ) );
                    
                    // Reached only when no sections were parsed. When sections exist, the shell
                    // style result above is returned as it is, so a false from DrawAttribute is
                    // not retried with the theme part.
                    break;
                }
                default:
                    break;
            }


            // When rect differs from the theme's native size, the part is scaled into rect.
            // Example: a 16x16 part in a 20x20 rect uses DrawSystemSizeItemPart, while a 16x16
            // rect is drawn by DrawThemeBackground with clipping.
            if ( partSize != rect.Size )
                return this.DrawSystemSizeItemPart( ref drawParams, itemPart, itemState, rect );
            else
                return this.DrawThemeBackground(ref drawParams, itemPart, itemState, rect, clipRect);
        }
        #endregion //DrawButton
		
        #region GetButtonSize

        /// <summary>
        /// Returns the image width of the button based 
        /// on the button's button type and button state.
        /// </summary>
        /// <param name="buttonType">Button type of interest.</param>
        /// <param name="buttonState">The button's current state</param>
        /// <param name="drawParams">Draw params structure</param>
        /// <returns>The width of the button rect.</returns>
        public Size GetButtonSize(ExplorerButtonType buttonType, ExplorerButtonState buttonState, ref UIElementDrawParams drawParams)
        {
            // The shell style size comes from the content attribute of the button's arrow item.
            // Only an rcbmp picture there yields a size; any other value gives Size.Empty.
            Size	   buttonSize = Size.Empty;

            if (this.sectionParser.IsSectionsEmpty == false)
                buttonSize = sectionParser.GetAttributeMinSize(sectionParser.GetButtonAttribute(buttonType, buttonState));

            // Size.Empty, whether from no sections, a non-picture attribute or a failed image
            // load, falls back to the theme part's own size. Example: HeaderClose maps to
            // rgb(0,0,0) in GetButtonAttribute, which has no picture size, so its size comes from
            // the theme.
            if ( buttonSize == Size.Empty )
            {
                int		    itemPart  = GetExplorerButtonPart(buttonType);
                int		    itemState = GetExplorerButtonState(buttonState);
                return this.GetThemeItemSize(ref drawParams, itemPart, itemState);
            }
            else
                return buttonSize;
        
        }
        #endregion //GetButtonSize
		
        #region GetButtonSize

        /// <summary>
        /// Same lookup as the other overload, except that the theme part is measured with a
        /// Graphics instead of draw params.
        /// </summary>
        public Size GetButtonSize(ExplorerButtonType buttonType, ExplorerButtonState buttonState, Graphics g)
        {
            Size buttonSize = Size.Empty;

            // If there are sections in the shellstyle resource, get the 
            // size of the button from the shellstyle.
            // Otherwise just get the size of the standard system image.
            if (this.sectionParser.IsSectionsEmpty == false)
                buttonSize = sectionParser.GetAttributeMinSize(sectionParser.GetButtonAttribute(buttonType, buttonState));

            if (buttonSize == Size.Empty)
            {
                int itemPart = GetExplorerButtonPart(buttonType);
                int itemState = GetExplorerButtonState(buttonState);
                return this.GetThemeItemSize(g, itemPart, itemState);
            }
            else
                return buttonSize;
        }
        #endregion //GetButtonSize
        
        #region DrawBackground

        /// <summary>
        /// Chooses an EXPLORERBAR background part by type, always with state 0, then paints from
        /// the shell style or from the theme part.
        /// </summary>
        public bool DrawBackground(BackgroundType type, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
        {
            int itemPart = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERBACKGROUND;
            int itemState = 0;
            // A type not listed here keeps the header background part set above.
            switch (type)
            {
                case (BackgroundType.Header):
                    break;
                case (BackgroundType.NormalGroup):
                    itemPart = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND;
                    break;
                case (BackgroundType.SpecialGroup):
                    itemPart = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPBACKGROUND;
                    break;
                case (BackgroundType.NormalGroupHeader):
                    itemPart = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD;
                    break;
                case (BackgroundType.SpecialGroupHeader):
                    itemPart = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD;
                    break;
                case (BackgroundType.FlatBorder):
                    // The flat, bordered background of a normal group, drawn from the theme part
                    // itself and not from the pictures of the shell style.
                    itemPart = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND;
                    break;
            }

            // Header and FlatBorder use the theme part and skip both the ThemesSupported test and
            // the shell style. The three group types return false when themes are unavailable.
            if (type != BackgroundType.Header && type != BackgroundType.FlatBorder)
            {
                if (!XPThemes.ThemesSupported)
                    return false;

                // If there are sections in the shellstyle resource, use the shell style by default. 
                // Otherwise draw the standard system image.
                if (this.sectionParser.IsSectionsEmpty == false)
                {
                    // A null border thickness makes DrawAttribute draw a picture scaled over the
                    // whole rect. The two header types instead get the header borderthickness
                    // margins, and the picture is drawn stretched with those stretch margins.
                    Margins borderThickness = null;

                    // The shell style borders only applies to the header area.
                    if (type == BackgroundType.NormalGroupHeader)
                        borderThickness = sectionParser.GetHeaderBorderThicknesses(HeaderType.NormalGroupHeader);
                    else if (type == BackgroundType.SpecialGroupHeader)
                        borderThickness = sectionParser.GetHeaderBorderThicknesses(HeaderType.SpecialGroupHeader);

                    // The shell style result is returned directly. For a group type with sections,
                    // a false here is not followed by a theme draw.
                    return sectionParser.DrawAttribute(ref drawParams, rect, clipRect, sectionParser.GetBackgroundAttribute(type), borderThickness );
                }
            }

            // Reached for Header, for FlatBorder, or for a group type when no sections were
            // parsed.
            return this.DrawThemeBackground(ref drawParams, itemPart, itemState, rect, clipRect);
        }

        #endregion DrawBackground
        
        #region DrawExplorerBackground

        /// <summary>
        /// Paints the pane background from the taskpane section's background attribute. Unlike the
        /// other draw methods it has no theme-part fallback, so false means nothing was painted.
        /// </summary>
        public bool DrawExplorerBackground(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
        {
            if (!XPThemes.ThemesSupported)
                return false;

            // If there are no sections in the shellstyle resource, just return false indicating
            // no background was drawn. Otherwise draw the shell style background.
            if (this.sectionParser.IsSectionsEmpty)
                return false;


            return this.sectionParser.DrawAttribute(ref drawParams, rect, clipRect, this.sectionParser.GetExplorerBackgroundAttribute());
            
        }
        #endregion //DrawExplorerBackground
        #endregion	//Public Instance Methods

        #region Base Class Overrides

        #region ThemeHandleReset

        /// <summary>
        /// Hands off to Reset, which empties the parser's cached lookups, frees the style library
        /// and drops the sections. The next property or draw call then reloads them from whichever
        /// theme is current.
        /// </summary>
        protected override void ThemeHandleReset()
        {
            // Clear all theme information.
            this.Reset();
        }
        #endregion //ThemeHandleReset
		
		#endregion //Base Class Overrides
		
        #region Private Instance Methods

        #region Reset

        private void Reset()
        {
            this.sectionParser.Reset();
        }
        #endregion //Reset
		
        #region GetHeaderBorderThicknesses

        /// <summary>
        /// Exposes the header borderthickness from the style. With no sections the result is a
        /// one-pixel margin on each side.
        /// </summary>
        public Margins GetHeaderBorderThicknesses(HeaderType headerType)
        {
            if (this.sectionParser.IsSectionsEmpty == false)
                return this.sectionParser.GetHeaderBorderThicknesses(headerType);
            else
                return new Margins(1, 1, 1, 1, false);
        }
        #endregion //GetHeaderBorderThicknesses
		
        #region GetHeaderPadding

        /// <summary>
        /// Header padding parsed from the style's rect(l, t, r, b) padding value. With no sections
        /// it is one pixel on each side, the same as the border thickness default.
        /// </summary>
        public Margins GetHeaderPadding(HeaderType headerType)
        {
            if (this.sectionParser.IsSectionsEmpty == false)
                return this.sectionParser.GetHeaderPadding(headerType);
            else
                return new Margins(1, 1, 1, 1, false);
        }
        #endregion //GetHeaderPadding
        #endregion //Private Instance Methods

        #endregion //Methods
		
		#region ThemeSectionParser

        #region ThemeSectionParser Class

        /// <summary>
		/// Class used to take the embedded styles resource from the shellstyle and split sections into token/value pairs.
		/// </summary>
		private class ThemeSectionParser
		{
            #region ThemeSectionParser nested classes...

			#region Nested ShellStyleSection

			/// <summary>
			/// One parsed style block. Name holds the block's resid value, such as sectionss, and
			/// Items holds its selectors in file order. The array is stored and returned exactly as
			/// given.
			/// </summary>
			private class ShellStyleSection
			{
				#region Private Variables
				
				private ShellStyleItem[] items;
				private string name;
				
				#endregion Private Variables

				#region Constructor
				
				internal ShellStyleSection(string name, ShellStyleItem[] items)
					{
					this.name = name;
                        this.items = items;
					}
				
				#endregion Constructor

				#region Properties

				public string Name
				{
					get { return this.name; }
				}
				
				public ShellStyleItem[] Items
				{
					get { return this.items; }
				}
				#endregion Properties
			}

			#endregion Nested ShellStyleSection

			#region Nested ShellStyleItem

			/// <summary>
			/// One selector with its braced body. Header is the trimmed selector text, such as
			/// button [id=atom(header)], which lookups compare as an exact string. Attributes keeps
			/// the name/value pairs in file order.
			/// </summary>
			private class ShellStyleItem
			{
				#region Private Variables
				
				private ShellStyleItemAttribute[] attributes;
				private string header;
				
				#endregion Private Variables

				#region Constructor
				
				internal ShellStyleItem(string header, ShellStyleItemAttribute[] attributes)
				{
					this.header = header;
                        this.attributes = attributes;
				}
				
				#endregion Constructor

				#region Properties


				public string Header
				{
					get { return this.header; }
				}

				public ShellStyleItemAttribute[] Attributes
				{
					get { return this.attributes; }
				}
				#endregion Properties

				
				/// <summary>
				/// Returns the selector header as the item's display string.
				/// </summary>
				public override string ToString()
				{
					return this.header;
				}
			}

			#endregion Nested ShellStyleItem

			#region Nested ShellStyleItemAttribute

			/// <summary>
			/// A single name and value pair from an item body, both trimmed, such as foreground and
			/// rgb(0,0,0). The value stays raw text and is parsed only when a lookup needs it.
			/// </summary>
			internal class ShellStyleItemAttribute
			{
				#region Private Variables

				private string name;
				private string value;
				
				#endregion Private Variables

				#region Constructor
				
				internal ShellStyleItemAttribute(string name, string value)
					{
					this.name = name;
                        this.value = value;
					}
				
				#endregion Constructor

				#region Properties
				public string Name
				{
					get { return this.name; }
				}

				public string Value
				{
					get { return this.value; }
				}
				#endregion Properties
			}

			#endregion Nested ShellStyleItemAttribute

			#region AttributeType Enum

			/// <summary>
			/// Lower-case members spelled like the attribute names of the style text. The static
			/// constructor indexes them by their ToString names.
			/// </summary>
			internal enum AttributeType
			{
				fontstyle,
				layoutpos,
				background,
				animation,
				bordercolor,
                content,
                padding,
				margin,
				foreground,
				width,
				alpha,
				fontsize,
				fontface,
				cursor,
				contentalign,
				borderthickness,
				height,
				fontweight,
				unknown,
			}
			#endregion AttributeType Enum

			#region DualKeyHashtable

			/// <summary>
			/// Two-level map: the first key picks an inner Dictionary, and the second key picks the
			/// value inside it. Every operation locks the outer dictionary, so Add, Clear and
			/// TryGetValue never overlap with each other.
			/// </summary>
			private class DualKeyHashtable<TKey1, TKey2, TValue>
			{
				#region Private Vars

				Dictionary<TKey1, Dictionary<TKey2, TValue>> mainTable = new Dictionary<TKey1, Dictionary<TKey2, TValue>>();

				#endregion //Private Vars

				#region Constructors

				public DualKeyHashtable()
				{
				}
				#endregion //Constructors

				#region Methods

				#region Add
			
				/// <summary>
				/// Creates the inner table on the first use of key1. Dictionary.Add on the inner
				/// table throws ArgumentException if the key pair is already present, which is why
				/// callers check the cache again inside their own lock before adding.
				/// </summary>
				public void Add(TKey1 key1, TKey2 key2, TValue value)
				{
					lock (this.mainTable)
					{
						Dictionary<TKey2, TValue> secondaryTable;
						if (!this.mainTable.TryGetValue(key1, out secondaryTable))
						{
							secondaryTable = new Dictionary<TKey2, TValue>();
							this.mainTable.Add(key1, secondaryTable);
						}

						secondaryTable.Add(key2, value);
					}
				}

				#endregion //Add

				#region Clear

				/// <summary>
				/// Drops the outer table and with it every inner table; the next Add builds inner
				/// tables afresh.
				/// </summary>
				public void Clear()
				{
					lock (this.mainTable)
					{
						this.mainTable.Clear();
					}
				}

				#endregion //Clear

				#region TryGetValue

				/// <summary>
				/// A miss on either level returns false with value set to default(TValue), which is
				/// Color.Empty for the color table and null for the string table.
				/// </summary>
				public bool TryGetValue(TKey1 key1, TKey2 key2, out TValue value)
				{
					lock (this.mainTable)
					{
						Dictionary<TKey2, TValue> secondaryTable;
						if (!this.mainTable.TryGetValue(key1, out secondaryTable))
						{
							value = default(TValue);
							return false;
						}

						return secondaryTable.TryGetValue(key2, out value);
					}
				}

				#endregion //TryGetValue

				#endregion //Methods
			
			}
			#endregion //DualKeyHashtable

			#region GradientInfo

			/// <summary>
			/// Immutable result of parsing a gradient(...) attribute: its two end colors and its
			/// LinearGradientMode. It is reused so the regex runs once per distinct attribute text.
			/// </summary>
			private class GradientInfo
			{
				public readonly Color Color1;
				public readonly Color Color2;
				public readonly LinearGradientMode Mode;

				public GradientInfo(Color color1, Color color2, LinearGradientMode mode)
				{
					this.Color1 = color1;
					this.Color2 = color2;
					this.Mode = mode;
				}
			}

			#endregion //GradientInfo

			#endregion ThemeSectionParser nested classes...

			#region Private Vars

			/// <summary>
			/// Handle from LoadLibraryEx for the style file. IntPtr.Zero means not loaded;
			/// IsShellStyleModuleLoaded tests for it and UnloadShellStyleLibrary restores it.
			/// </summary>
			private IntPtr	hModuleShellStyle = IntPtr.Zero;
			/// <summary>
			/// Path used for the latest load attempt, as returned by CurrentShellStylePath.
			/// </summary>
			private string	shellStylePath;
            /// <summary>
            /// Null until the Sections getter loads it, and set back to null by Reset. After a load
            /// it is never null, because a failed load is stored as an empty array.
            /// </summary>
            private ShellStyleSection[]	sections;
            /// <summary>
            /// Guards the one-time load in Sections, so two threads cannot both load the library
            /// and parse its text.
            /// </summary>
            private object sectionLoadSynchLock = new object();

            /// <summary>
            /// Shared map from attribute name to AttributeType, filled once by the static
            /// constructor.
            /// </summary>
            private static readonly Dictionary<string, AttributeType> attributeTypeTable;

            // Since we cache all these values we need to ensure thread safe
            // access to the cache
            private object backgroundAttributesSynchLock = new object();
            private object backgroundColorsSynchLock = new object();
            private object borderColorsSynchLock = new object();
            private object borderThicknessesSynchLock = new object();
            private object buttonAttributesSynchLock = new object();
            private object cachedGradientsSynchLock = new object();
            private object cachedColorsSynchLock = new object();
            private object cachedImagesSynchLock = new object();
            private object foregroundColorsSynchLock = new object();
            private object headerPaddingsSynchLock = new object();

            /// <summary>
            /// The caches below are created on first use by their matching properties and emptied
            /// by Reset. Each has its own lock object above, so lookups of different kinds do not
            /// block one another.
            /// </summary>
            private Dictionary<BackgroundType, string> backgroundAttributes;
            private Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color> backgroundColors;
            private Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color> borderColors;
            private Dictionary<HeaderType, Margins> borderThicknesses;
            /// <summary>
            /// Keyed by both button type and state, because the Hot state looks up a different item
            /// than Normal.
            /// </summary>
            private DualKeyHashtable<ExplorerButtonType, ExplorerButtonState, string> buttonAttributes;
            /// <summary>
            /// Keyed by the full attribute text, so two spellings of the same gradient are cached
            /// separately.
            /// </summary>
            private Dictionary<string, GradientInfo> cachedGradients;
            private Dictionary<string, Color> cachedColors;
            /// <summary>
            /// Holds bitmaps built from resource pictures. The cache owns them, and Reset disposes
            /// each one before clearing.
            /// </summary>
            private Dictionary<string, Image> cachedImages;
            private DualKeyHashtable<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, ExplorerButtonState, Color> foregroundColors;
            private Dictionary<HeaderType, Margins> headerPaddings;
			/// <summary>
			/// Color.Empty means the first background color has not been computed yet. An
			/// unparsable background also leaves it empty, so such a background is parsed again on
			/// every call.
			/// </summary>
			private Color cachedBackgroundGradient;
			private Color cachedBackgroundGradient2;
			/// <summary>
			/// Meaningful only once cachedBackgroundGradient has been set; Default marks the
			/// cleared state.
			/// </summary>
			private GradientStyle	cachedBackgroundGradientStyle = GradientStyle.Default;

			#endregion

            #region Static constructor

            /// <summary>
            /// Fills attributeTypeTable from Enum.GetValues, keyed by each member's ToString, so
            /// the string fontsize maps to AttributeType.fontsize. The indexer assignment
            /// overwrites on a repeated name instead of throwing.
            /// </summary>
            static ThemeSectionParser()
            {
                Array attributes = Enum.GetValues(typeof(AttributeType));
                ThemeSectionParser.attributeTypeTable = new Dictionary<string, AttributeType>(attributes.Length);
                foreach (AttributeType attribute in attributes)
                {
                    ThemeSectionParser.attributeTypeTable[attribute.ToString()] = attribute;
                }
            }
            #endregion //Static constructor

			#region Constructors

			/// <summary>
			/// Reset here runs while every cache is still null and no library is loaded, so in
			/// effect it only sets the background fields and sections to their cleared values.
			/// </summary>
			public ThemeSectionParser()
			{
				this.Reset();
			}
			#endregion //Constructors

			#region Methods

			#region Private Methods

			#region Static Methods

			#region ColorFromString

			/// <summary>
			/// Turns one style color value into a Color by its prefix: #hex through
			/// ColorTranslator.FromHtml, argb(a, r, g, b), rgb(r, g, b), or else a known color
			/// name. Any exception while parsing is caught and traced to Debug, and the result is
			/// then Color.Empty. Unreadable or unknown values also give Color.Empty.
			/// </summary>
			private static Color ColorFromString(string value)
			{
				Color color = Color.Empty;
                // Trimmed first, so leading spaces, such as those the gradient regex leaves in its
                // second argument, do not defeat the prefix tests.
                value = value.Trim();
				try
				{
                    if(value.StartsWith("#"))
                        color = ColorTranslator.FromHtml(value);
                    else if(value.StartsWith("argb"))
                    {
                        // Each group captures the leading digits of its field, and [^,]* skips
                        // whatever follows them up to the comma. The match is not anchored at the
                        // end, so text after the closing parenthesis, such as the comma the
                        // gradient regex leaves in place, is allowed.
                        Regex re = new Regex(
    @"\s*" +
    @"argb" +
    @"\s*" +
    @"\(" +
    @"\s*" +
    @"(?<a>\d*)" +     
    @"[^,]*" +
    @"\," +
    @"\s*" +
    @"(?<r>\d*)" +
    @"[^,]*" +
    @"\," +
    @"\s*" +
    @"(?<g>\d*)" +
    @"[^,]*" +
    @"\," +
    @"\s*" +
    @"(?<b>\d*)" +
    @"[^\\]*" +
    @"\)" ,RegexOptions.ExplicitCapture | RegexOptions.Singleline );

                        Match m = re.Match(value);
                        if (m.Success)
                        {
                            // An empty digit group makes int.Parse throw, which the catch turns
                            // into Color.Empty.
                            int a = int.Parse(m.Groups["a"].Value);
                            // An alpha of 0 is read as fully opaque 255. Example: argb(0, 10, 20,
                            // 30) comes out opaque, while argb(128, 10, 20, 30) keeps alpha 128.
                            if(a == 0)
                              a = 255;

                            int r = int.Parse(m.Groups["r"].Value);
                            int g = int.Parse(m.Groups["g"].Value);
                            int b = int.Parse(m.Groups["b"].Value);
                            // A component above 255 makes Color.FromArgb throw, which also ends as
                            // Color.Empty through the catch below.
                            color = Color.FromArgb(a,r,g,b);
                        }
                    }
                    else if(value.StartsWith("rgb"))
                    {
                        // Same shape as the argb pattern without the alpha field; the resulting
                        // color is fully opaque.
                        Regex re = new Regex(
    @"\s*" +
    @"rgb" +
    @"\s*" +
    @"\(" +
    @"\s*" +
    @"(?<r>\d*)" +
    @"[^,]*" +
    @"\," +
    @"\s*" +
    @"(?<g>\d*)" +
    @"[^,]*" +
    @"\," +
    @"\s*" +
    @"(?<b>\d*)" +
    @"[^\\]*" +
    @"\)" ,RegexOptions.ExplicitCapture | RegexOptions.Singleline );

                        Match m = re.Match(value);
                        if (m.Success)
                        {
                            int r = int.Parse(m.Groups["r"].Value);
                            int g = int.Parse(m.Groups["g"].Value);
                            int b = int.Parse(m.Groups["b"].Value);
                            color = Color.FromArgb(r,g,b);
                        }
                    }
                    else
                    {
                        // A name counts only when System.Drawing knows it as a color, such as
                        // white. Any other word is turned into Color.Empty.
                        color = Color.FromName(value.Trim());
                        if (!color.IsKnownColor)
                            color = Color.Empty;
                    }
				}
				catch (System.Exception e)
				{
					// Errors stop here after a debug trace, so for malformed text the caller gets
					// Color.Empty rather than an exception.
					System.Diagnostics.Debug.WriteLine(e.Message);
				}
                
                return color;
			}
			#endregion //ColorFromString

            #region RectFromString

			/// <summary>
			/// Parses rect(l, t, r, b) with optionally signed integers into a Rectangle built by
			/// FromLTRB, which here only carries four numbers. Example: rect(2, 3, 4, 5) gives X 2,
			/// Y 3, Width 2, Height 2, and reading back Left, Top, Right and Bottom gives 2, 3, 4,
			/// 5 again. Text that does not match, or numbers too large for int, give
			/// Rectangle.Empty.
			/// </summary>
			private static Rectangle RectFromString(string value)
			{
                value = value.Trim();
                
                Regex re = new Regex(
    @"\s*" +
    @"rect" +
    @"\s*" +
    @"\(" +
    @"\s*" +
    @"(?<l>[-+]?\d+)" +     
    @"[^,]*" +
    @"\," +
    @"\s*" +
    @"(?<t>[-+]?\d+)" +
    @"[^,]*" +
    @"\," +
    @"\s*" +
    @"(?<r>[-+]?\d+)" +
    @"[^,]*" +
    @"\," +
    @"\s*" +
    @"(?<b>[-+]?\d+)" +
    @"[^\\]*" +
    @"\)" ,RegexOptions.ExplicitCapture | RegexOptions.Singleline );

                Match m = re.Match(value);
                if (m.Success)
                {
                    try
                    {
                        return Rectangle.FromLTRB(
                            int.Parse(m.Groups["l"].Value),
                            int.Parse(m.Groups["t"].Value),
                            int.Parse(m.Groups["r"].Value),
                            int.Parse(m.Groups["b"].Value));
                    }
                    catch
                    {
                        return Rectangle.Empty;
                    }
                }
                return Rectangle.Empty;
			}
			#endregion //RectFromString
			#endregion // Static Methods

			#region Instance Methods

            #region Dispose

            /// <summary>
            /// Not an IDisposable implementation. It only runs Reset, and OnApplicationExit calls
            /// it at shutdown.
            /// </summary>
            public void Dispose()
			{
                this.Reset();
			}
			#endregion //Dispose
			
            #region DrawAttribute

            /// <summary>
            /// Convenience form with no border thickness, so pictures are drawn scaled over rect.
            /// </summary>
            public bool DrawAttribute(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, string attribute)
            {
                return this.DrawAttribute(ref drawParams, rect, invalidRect, attribute, null);
            }

            /// <summary>
            /// Paints one style value into rect by its prefix: gradient(...) fills with a linear
            /// gradient, rcbmp(...) draws a bitmap from the style library, dtb values are declined,
            /// and anything else is tried as a solid color. Fills are clipped to the overlap of
            /// rect and invalidRect, but the gradient brush spans the whole rect, so its colors
            /// line up across partial repaints. Returns true only when a branch drew something.
            /// </summary>
            public bool DrawAttribute(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, string attribute, Margins borderThickness)
            {
                // Empty when rect and invalidRect do not overlap; the fills then paint nothing but
                // still return true.
                Rectangle paintRect = Rectangle.Intersect(rect,invalidRect);
                Graphics g = drawParams.Graphics;

                // The prefix tests are case sensitive and run on the untrimmed text, so leading
                // spaces or upper case send a value to the solid color branch.
                if (attribute.StartsWith("gradient"))
                {
                    GradientInfo gradient; 

                    // A cached gradient skips the regex. The cache holds only attributes whose
                    // mode was 0 or 1.
                    if (CachedGradients.ContainsKey(attribute))
                    {
                        gradient = CachedGradients[attribute];
                        using (LinearGradientBrush lgb = new LinearGradientBrush(rect, gradient.Color1, gradient.Color2, gradient.Mode))
                        {
                            g.FillRectangle(lgb, paintRect);
                            return true;
                        }
                    }

                    // Example: gradient(rgb(255,255,255), rgb(0,0,255), 1) gives first =
                    // rgb(255,255,255) with its trailing comma, second = the text rgb(0,0,255)
                    // with a leading space and trailing comma, and third = a space and 1. The
                    // parenthesised alternatives keep a color function's own commas inside its
                    // argument.
                    Regex re = new Regex(
                        @"\s*" +
                        @"gradient" +
                        @"\s*" +
                        @"\(" +
                        @"\s*" +
                        @"(?<first>([^,(]*(\,|(\([^)]*\)\s*\,))))" +    // Get the first argument up until the comma and spaces after comma.  The first part of this expression supports embedded functions with commas.
                        @"(?<second>[^,(]*(\,|(\([^\)]*\)\s*\,)))" +    // Get the second argument up until the comma and spaces after comma.  The first part of this expression supports embedded functions with commas.
                        @"(?<third>[^)]*)" +                            // Get everything up to the close paranthesis.
                        @"\)", RegexOptions.ExplicitCapture | RegexOptions.Singleline);

                    Match m = re.Match(attribute);
                    if (m.Success)
                    {
                        Color color1 = ThemeSectionParser.ColorFromString(m.Groups["first"].Value);
                        Color color2 = ThemeSectionParser.ColorFromString(m.Groups["second"].Value);
                        // int.Parse accepts the spaces around the third argument. A 0 means
                        // Horizontal, 1 means Vertical, and any other number returns false without
                        // caching.
                        int mode = int.Parse(m.Groups["third"].Value);
                        LinearGradientMode gradientMode;
                        switch (mode)
                        {
                            case 0:
                                gradientMode = LinearGradientMode.Horizontal;
                                break;
                            case 1:
                                gradientMode = LinearGradientMode.Vertical;
                                break;
                            default:
                                return false;
                        }

                        // Cached before painting, keyed by the exact attribute text.
                        this.CachedGradients.Add(attribute, new GradientInfo(color1, color2, gradientMode));
                        using (LinearGradientBrush lbr = new LinearGradientBrush(rect, color1, color2, gradientMode))
                        {
                            g.FillRectangle(lbr, paintRect);
                            return true;
                        }
                    }
                }
                else if (attribute.StartsWith("rcbmp"))
                {
                    Image image;
                    // A cached picture is redrawn without touching the library: stretched with the
                    // border margins when they are given, otherwise scaled from its full size into
                    // rect.
                    if (this.CachedImages.ContainsKey(attribute))
                    {
                        image = this.CachedImages[attribute];
                        
                        if(borderThickness != null)
                        {
                            AppearanceData appData = new AppearanceData(); 
                            appData.ImageBackground = image;
                            appData.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
                            appData.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(borderThickness.Left, borderThickness.Top, borderThickness.Right, borderThickness.Bottom);
                            DrawUtility.DrawImageBackground(g, ref appData,
                                drawParams.AlphaBlendMode, drawParams.InvalidRect, drawParams.Element, null);
                        }
                        else
                            g.DrawImage(image, rect,
                                       0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                            
                        return true;
                    }           

                    // Requires exactly seven comma-separated fields, of which only the first
                    // (resource id) and third (transparent color) are used. The seventh field runs
                    // up to the first closing parenthesis.
                    Regex re = new Regex(
                       @"\s*" +
                       @"rcbmp" +
                       @"\s*" +
                       @"\(" +
                       @"\s*" +
                       @"(?<resId>([^,]*))" +
                       @"\," +
                       @"\s*" +
                       @"(?<second>([^,]*))" +
                       @"\," +
                       @"\s*" +
                       @"(?<color>([^,]*))" +
                       @"\," +
                       @"\s*" +
                       @"(?<fourth>([^,]*))" +
                       @"\," +
                       @"\s*" +
                       @"(?<fifth>([^,]*))" +
                       @"\," +
                       @"\s*" +
                       @"(?<sixth>([^,]*))" +
                       @"\," +
                       @"\s*" +
                       @"(?<seventh>([^)]*))" +
                       @"\)", RegexOptions.ExplicitCapture | RegexOptions.Singleline);

                    Match m = re.Match(attribute);
                    if (m.Success)
                    {
                        // The id is requested as the string #id, the integer-resource form that
                        // LoadImage accepts, with CREATEDIBSECTION so the pixel bits can be read
                        // directly. A failed load skips to the final return false.
                        int resId = int.Parse(m.Groups["resId"].Value);
                        // The trimmed raw text is kept so its first character can be tested below.
                        string colorString = m.Groups["color"].Value.Trim();
                        Color color = ThemeSectionParser.ColorFromString(m.Groups["color"].Value);

                        IntPtr hImg = XPThemes.NativeWindowMethods.LoadImage(hModuleShellStyle, "#" + resId.ToString(),
                            XPThemes.NativeWindowMethods.ResourceImageType.IMAGE_BITMAP, 0, 0,
                            XPThemes.NativeWindowMethods.LoadImageOptions.CREATEDIBSECTION);

                        if (hImg != IntPtr.Zero)
                        {
                            XPThemes.NativeWindowMethods.BITMAP bitMap = new XPThemes.NativeWindowMethods.BITMAP();

                            // Fills bitMap with the DIB's size, stride, depth and bits pointer. A
                            // zero return means the query failed, and the picture then takes the
                            // FromHbitmap route.
                            int retVal = XPThemes.NativeWindowMethods.GetBitmap(hImg, Marshal.SizeOf(typeof(XPThemes.NativeWindowMethods.BITMAP)), ref bitMap);

                            // Only 32-bit pictures of positive size are wrapped directly, which
                            // keeps their alpha channel; other depths go through
                            // Image.FromHbitmap.
                            if (retVal != 0 && bitMap.bmBitsPixel == 32 && bitMap.bmWidth > 0 && bitMap.bmHeight > 0)
                            {
                                // Wraps the DIB's bits, using its own stride, as Format32bppArgb.
                                // Rotate180FlipX then amounts to a vertical flip, which turns the
                                // bottom-up DIB rows right side up.
                                Bitmap bitmap = new Bitmap(bitMap.bmWidth, bitMap.bmHeight, bitMap.bmWidthBytes, System.Drawing.Imaging.PixelFormat.Format32bppArgb, bitMap.bmBits);

                                bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);

                                // Stored before drawing; from then on the cached path above serves
                                // this attribute.
                                CachedImages.Add(attribute, bitmap);

                                if (borderThickness != null)
                                {
                                    AppearanceData appData = new AppearanceData();
                                    appData.ImageBackground = bitmap;
                                    appData.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
                                    appData.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(borderThickness.Left, borderThickness.Top, borderThickness.Right, borderThickness.Bottom);
                                    DrawUtility.DrawImageBackground(g, ref appData,
                                        drawParams.AlphaBlendMode, drawParams.InvalidRect, drawParams.Element, null);
                                }
                                else
                                    g.DrawImage(bitmap, rect,
                                               0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                                
                            }
                            else
                            {
                                // FromHbitmap builds the bitmap from the handle, and the handle is
                                // then released with DeleteObject at the end of this branch.
                                Bitmap bitmap = Image.FromHbitmap(hImg);
                                CachedImages.Add(attribute, bitmap);

                                // A color field that starts with a digit but did not parse, such
                                // as 0, is read as black, so black pixels become transparent. A
                                // field such as -1 starts with a sign rather than a digit and
                                // leaves the picture opaque.
                                if (color.IsEmpty && colorString.Length > 0 && Char.IsNumber(colorString, 0))
                                    color = Color.Black;

                                // MakeTransparent changes the cached bitmap itself, so the
                                // transparency persists for later draws.
                                if (color.IsEmpty == false)
                                    bitmap.MakeTransparent(color);

                                if (borderThickness != null)
                                {
                                    AppearanceData appData = new AppearanceData();
                                    appData.ImageBackground = bitmap;
                                    appData.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
                                    appData.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(borderThickness.Left, borderThickness.Top, borderThickness.Right, borderThickness.Bottom);
                                    DrawUtility.DrawImageBackground(g, ref appData,
                                        drawParams.AlphaBlendMode, drawParams.InvalidRect, drawParams.Element, null);
                                }
                                else
                                    g.DrawImage(bitmap, rect,
                                               0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);

                                NativeWindowMethods.DeleteObject(hImg);
                            }
                            // True as soon as an image handle was obtained, whichever branch drew
                            // it.
                            return true;
                        }
                    }
                }
                else if (!attribute.StartsWith("dtb"))
                {
                    // Anything that is not gradient, rcbmp or dtb is treated as a solid color. dtb
                    // values fall through to the final return false.
                    Color color;
                    if (this.CachedColors.ContainsKey(attribute))
                    {
                        color = this.CachedColors[attribute];
                    }
                    else
                    {
                        color = ThemeSectionParser.ColorFromString(attribute);
                        // Only colors that parse are cached, so an unreadable value is parsed
                        // again on each call and returns false each time.
                        if (!color.IsEmpty)
                            this.CachedColors.Add(attribute, color);
                        else
                            return false;
                    }

                    using (Brush brush = new SolidBrush(color))
                    {
                        g.FillRectangle(brush, paintRect);
                        return true;
                    }
                }
                // Reached for dtb values, for gradient or rcbmp text that the regex did not match,
                // and for pictures whose handle could not be loaded.
                return false;
            }
			#endregion //DrawAttribute

            #region GetAttributeMinSize

            /// <summary>
            /// Returns a picture's pixel size for an rcbmp attribute, and Size.Empty for anything
            /// else, which callers take as no style size. A picture already drawn comes from the
            /// image cache. Otherwise it is loaded, measured and freed at once without caching, so
            /// repeated calls before the first draw reload it each time.
            /// </summary>
            public Size GetAttributeMinSize(string attribute)
            {
                if (attribute.StartsWith("rcbmp"))
                {
                    if (this.CachedImages.ContainsKey(attribute))
                    {
                        Image image = CachedImages[attribute];
                        return new Size(image.Width, image.Height);
                    }

                    Regex re = new Regex(
                        @"\s*" +
                        @"rcbmp" +
                        @"\s*" +
                        @"\(" +
                        @"\s*" +
                        @"(?<resId>([^,]*))" +
                        @"\," +
                        @"\s*" +
                        @"(?<second>([^,]*))" +
                        @"\," +
                        @"\s*" +
                        @"(?<color>([^,]*))" +
                        @"\," +
                        @"\s*" +
                        @"(?<fourth>([^,]*))" +
                        @"\," +
                        @"\s*" +
                        @"(?<fifth>([^,]*))" +
                        @"\," +
                        @"\s*" +
                        @"(?<sixth>([^,]*))" +
                        @"\," +
                        @"\s*" +
                        @"(?<seventh>([^)]*))" +
                        @"\)", RegexOptions.ExplicitCapture | RegexOptions.Singleline);

                    Match m = re.Match(attribute);
                    if (m.Success)
                    {
                        // Same resource naming as in DrawAttribute. The color field is not read,
                        // since only the size matters here.
                        int resId = int.Parse(m.Groups["resId"].Value);
                        
                        IntPtr hImg = XPThemes.NativeWindowMethods.LoadImage(hModuleShellStyle, "#" + resId.ToString(),
                            XPThemes.NativeWindowMethods.ResourceImageType.IMAGE_BITMAP, 0, 0,
                            XPThemes.NativeWindowMethods.LoadImageOptions.CREATEDIBSECTION);

                        if (hImg != IntPtr.Zero)
                        {
                            // The nested finally blocks release both the GDI+ image and the GDI
                            // handle, even though the size is returned from inside them.
                            try
                            {
                                Image image = Image.FromHbitmap(hImg);
                                try
                                {
                                    return new Size(image.Width, image.Height);
                                }
                                finally
                                {
                                    if (image != null)
                                        image.Dispose();
                                }
                            }
                            finally
                            {
                                NativeWindowMethods.DeleteObject(hImg);
                            }
                        }
                    }
                }
                return Size.Empty;
            }
            #endregion GetAttributeMinSize

            #region GetAttributeValue
            
            /// <summary>
            /// Looks up one attribute by exact section name, item header and attribute name. Only
            /// the first section with a matching name is searched, and within it only the first
            /// item with a matching header. If that item lacks the attribute, the search stops with
            /// String.Empty rather than trying a later item with the same header. Example:
            /// (sectionss, button, foreground) returns the foreground text of the first button item
            /// in sectionss.
            /// </summary>
            private string GetAttributeValue(string sectionId, string itemId, string attributeId)	
			{
                // Reading Sections here is what loads the library and parses the file on first
                // use.
                foreach (ShellStyleSection section in this.Sections)
				{
					if (section.Name == sectionId)
					{
                        foreach (ShellStyleItem item in section.Items)
						{
							if (item.Header == itemId)
							{
                                foreach (ShellStyleItemAttribute attribute in item.Attributes)
								{
									if (attribute.Name == attributeId)
									{
                                        return attribute.Value;
									}
								}
								return String.Empty;
							}
						}
						break;
					}

				}
				return String.Empty;
			}
			#endregion
			
            #region GetBackgroundAttribute
            /// <summary>
            /// Maps a background type to a section and item and returns that item's background
            /// text, memoized per type. Header, FlatBorder and any other type get the constant
            /// rgb(0,0,0), which is not cached.
            /// </summary>
            public string GetBackgroundAttribute(BackgroundType type)
            {
                // check cache outside the lock since this could be called a lot
                // and can remain thread safe for reading
                if (this.BackgroundAttributes.ContainsKey(type))
                    return this.BackgroundAttributes[type];

                lock (this.backgroundAttributesSynchLock)
                {
                    // if we queued up on the lock check the cache first
                    if (this.BackgroundAttributes.ContainsKey(type))
                        return this.BackgroundAttributes[type];

                    string sectionId;
                    string itemId;
                    string attributeValue;

                    switch (type)
                    {
                        case (BackgroundType.NormalGroup):
                            {
                                sectionId = "sectionss";
                                itemId = "tasklist [id=atom(tasklist)]";
                                break;
                            }
                        // The special group prefers a watermark item when its section has one.
                        // Example: a mainsectionss without tasklist [id=atom(watermark)] falls
                        // back to its plain tasklist item.
                        case (BackgroundType.SpecialGroup):
                            {
                                sectionId = "mainsectionss";
                                itemId = "tasklist [id=atom(watermark)]";

                                if (!this.IsItemInSection(sectionId, itemId))
                                    itemId = "tasklist [id=atom(tasklist)]";
                                break;
                            }
                        case (BackgroundType.NormalGroupHeader):
                            {
                                sectionId = "sectionss";
                                itemId = "button";
                                break;
                            }
                        case (BackgroundType.SpecialGroupHeader):
                            {
                                sectionId = "mainsectionss";
                                itemId = "button [id=atom(header)]";
                                break;
                            }
                        default:
                            return "rgb(0,0,0)";
                    }
                    // A missing attribute is cached too, so the sections are searched only once
                    // per type until Reset.
                    attributeValue = GetAttributeValue(sectionId, itemId, "background");
                    this.BackgroundAttributes.Add(type, attributeValue);

                    return attributeValue;
                }
            }
            #endregion //GetBackgroundAttribute

            #region GetBackgroundColor

            /// <summary>
            /// Like GetBackgroundAttribute, but for the two group background parts, and the
            /// background text is parsed as a single color. Any other part returns Color.Empty
            /// without caching. A gradient or picture background parses to Color.Empty, which is
            /// cached like any other result.
            /// </summary>
            public Color GetBackgroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS part)
			{
                // check cache outside the lock since this could be called a lot
                // and can remain thread safe for reading
                if (this.BackgroundColors.ContainsKey(part))
                    return this.BackgroundColors[part];

                lock (this.backgroundColorsSynchLock)
                {
                    // if we queued up on the lock check the cache first
                    if (this.BackgroundColors.ContainsKey(part))
                        return this.BackgroundColors[part];

                    string sectionName;
                    string itemName;

                    switch (part)
                    {
                        case (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND):
                            {
                                sectionName = "sectionss";
                                itemName = "tasklist [id=atom(tasklist)]";
                                break;
                            }
                        case (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPBACKGROUND):
                            {
                                sectionName = "mainsectionss";
                                itemName = "tasklist [id=atom(tasklist)]";
                                break;
                            }
                        default:
                            return Color.Empty;
                    }
                    Color color = ThemeSectionParser.ColorFromString(GetAttributeValue(sectionName, itemName, "background"));
                    this.BackgroundColors.Add(part, color);

                    return color;
                }
			}
			#endregion //GetBackgroundColor

            #region GetBackgroundGradient

            /// <summary>
            /// Reads the taskpane background and splits it into two colors and a style. A gradient
            /// gives its two colors and Horizontal or Vertical; a plain rgb or argb color gives
            /// that color twice with None; an rcbmp picture gives white twice with None. Results
            /// are kept in the three cachedBackground fields. Any other text, such as a named or #
            /// color or unmatched gradient text, returns Empty, Empty and None, and nothing is
            /// cached.
            /// </summary>
            public void GetBackgroundGradient(out Color color1, out Color color2, out GradientStyle gradientStyle)
			{
				//This cache works because either no section and the background
				//is always transparent, or there is a section and the background is always the same.
				if(this.cachedBackgroundGradient.IsEmpty == false)
				{
					color1 = this.cachedBackgroundGradient;
					color2 = this.cachedBackgroundGradient2;
					gradientStyle = this.cachedBackgroundGradientStyle;
					return;
				}

				// GetExplorerBackgroundAttribute has no cache of its own, so every uncached call
				// here walks the sections again.
				string backgroundAttribute = this.GetExplorerBackgroundAttribute();
				if (backgroundAttribute.StartsWith("gradient"))
				{
					Regex re = new Regex(
						@"\s*" +
						@"gradient" +
						@"\s*" +
						@"\(" +
						@"\s*" +
						@"(?<first>([^,(]*(\,|(\([^)]*\)\s*\,))))" +	// Get the first argument up until the comma and spaces after comma.  The first part of this expression supports embedded functions with commas.
						@"(?<second>[^,(]*(\,|(\([^\)]*\)\s*\,)))" +	// Get the second argument up until the comma and spaces after comma.  The first part of this expression supports embedded functions with commas.
						@"(?<third>[^)]*)" +							// Get everything up to the close paranthesis.
						@"\)" ,RegexOptions.ExplicitCapture | RegexOptions.Singleline );
							
					Match m = re.Match(backgroundAttribute);
					if ( m.Success )
					{
						this.cachedBackgroundGradient = ThemeSectionParser.ColorFromString(m.Groups["first"].Value);
						color1 = this.cachedBackgroundGradient;
                        
						this.cachedBackgroundGradient2 = ThemeSectionParser.ColorFromString(m.Groups["second"].Value);
						color2 = this.cachedBackgroundGradient2;

						// Mode 0 means horizontal and 1 vertical. Any other number is taken as
						// vertical here, whereas DrawAttribute returns false for such a gradient.
						int mode = int.Parse(m.Groups["third"].Value);
						switch ( mode )
						{
							case 0:
								this.cachedBackgroundGradientStyle = GradientStyle.Horizontal;
								gradientStyle = this.cachedBackgroundGradientStyle;
								break;
							case 1:
								this.cachedBackgroundGradientStyle = GradientStyle.Vertical;
								gradientStyle = this.cachedBackgroundGradientStyle;
								break;
							default:
								this.cachedBackgroundGradientStyle = GradientStyle.Vertical;
								gradientStyle = this.cachedBackgroundGradientStyle;
								break;
						}
						return;
					}
				}
				else if (backgroundAttribute.StartsWith("rgb") || backgroundAttribute.StartsWith("argb"))
				{
					// Both prefixes are tested because argb text does not start with rgb. Example:
					// argb(255, 0, 0, 255) gives opaque blue for both colors with no gradient.
					this.cachedBackgroundGradient = ThemeSectionParser.ColorFromString(backgroundAttribute);
					color1 = this.cachedBackgroundGradient;
					this.cachedBackgroundGradient2 = color1;
					color2 = this.cachedBackgroundGradient2;
					this.cachedBackgroundGradientStyle = GradientStyle.None;
					gradientStyle = this.cachedBackgroundGradientStyle;
					return;
				}
				else if (backgroundAttribute.StartsWith("rcbmp"))
				{
					// A picture background reports solid white with no gradient.
					this.cachedBackgroundGradient = Color.White;
					color1 = this.cachedBackgroundGradient;
					this.cachedBackgroundGradient2 = color1;
					color2 = this.cachedBackgroundGradient2;
					this.cachedBackgroundGradientStyle = GradientStyle.None;
					gradientStyle = this.cachedBackgroundGradientStyle;
					return;
				}

				color1 = Color.Empty;
				color2 = Color.Empty;
				gradientStyle = GradientStyle.None;
            }
			#endregion
			
            #region GetBorderColor

            /// <summary>
            /// Uses the same section and item choice as GetBackgroundColor but reads bordercolor.
            /// Results are cached per part, Color.Empty included.
            /// </summary>
            public Color GetBorderColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS part)
			{
                // check cache outside the lock since this could be called a lot
                // and can remain thread safe for reading
                if (this.BorderColors.ContainsKey(part))
                    return this.BorderColors[part];

                lock (this.borderColorsSynchLock)
                {
                    // if we queued up on the lock check the cache first
                    if (this.BorderColors.ContainsKey(part))
                        return this.BorderColors[part];

                    string sectionName;
                    string itemName;
                    switch (part)
                    {
                        case (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND):
                            {
                                sectionName = "sectionss";
                                itemName = "tasklist [id=atom(tasklist)]";
                                break;
                            }
                        case (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPBACKGROUND):
                            {
                                sectionName = "mainsectionss";
                                itemName = "tasklist [id=atom(tasklist)]";
                                break;
                            }
                        default:
                            return Color.Empty;
                    }
                    Color color = ThemeSectionParser.ColorFromString(GetAttributeValue(sectionName, itemName, "bordercolor"));
                    this.BorderColors.Add(part, color);
                    return color;
                }
			}
			#endregion
			
            #region GetButtonAttribute

            /// <summary>
            /// Finds the content text for an expand or collapse arrow. Collapse buttons use the
            /// [selected] arrow item, and the Hot state appends [mousefocused]. Example:
            /// SpecialGroupCollapse in the Hot state looks up element
            /// [id=atom(arrow)][selected][mousefocused] in mainsectionss. Pressed uses the same
            /// item as Normal. Button types other than the four group arrows return rgb(0,0,0)
            /// without caching.
            /// </summary>
            public string GetButtonAttribute(ExplorerButtonType buttonType, ExplorerButtonState buttonState)
			{
                string buttonAttribute;
                // check cache outside the lock since this could be called a lot
                // and can remain thread safe for reading
                if (this.ButtonAttributes.TryGetValue(buttonType, buttonState, out buttonAttribute))
                    return buttonAttribute;

                lock (this.buttonAttributesSynchLock)
                {
                    // if we queued up on the lock check the cache first
                    if (this.ButtonAttributes.TryGetValue(buttonType, buttonState, out buttonAttribute))
                        return buttonAttribute;

                    string sectionId;
                    string itemId;
                    switch (buttonType)
                    {
                        case (ExplorerButtonType.NormalGroupExpand):
                            {
                                sectionId = "sectionss";
                                itemId = "element [id=atom(arrow)]";
                                break;
                            }
                        case (ExplorerButtonType.NormalGroupCollapse):
                            {
                                sectionId = "sectionss";
                                itemId = "element [id=atom(arrow)][selected]";
                                break;
                            }
                        case (ExplorerButtonType.SpecialGroupExpand):
                            {
                                sectionId = "mainsectionss";
                                itemId = "element [id=atom(arrow)]";
                                break;
                            }
                        case (ExplorerButtonType.SpecialGroupCollapse):
                            {
                                sectionId = "mainsectionss";
                                itemId = "element [id=atom(arrow)][selected]";
                                break;
                            }
                        default:
                            return "rgb(0,0,0)";
                    }

                    switch (buttonState)
                    {

                        case ExplorerButtonState.Normal:
                            break;
                        case ExplorerButtonState.Hot:
                            itemId += "[mousefocused]";
                            break;
                        case ExplorerButtonState.Pressed:
                            break;
                        default:
                            break;
                    }
                    // Cached under the type and state pair, so Normal and Pressed hold separate
                    // entries with the same text.
                    buttonAttribute = GetAttributeValue(sectionId, itemId, "content");
                    this.ButtonAttributes.Add(buttonType, buttonState, buttonAttribute);

                    return buttonAttribute;
                }
            }
			#endregion //GetButtonAttribute
			
			#region GetExplorerBackgroundAttribute

			/// <summary>
			/// The background text of element [id=atom(sectionlist)] in the taskpane section.
			/// DrawExplorerBackground and GetBackgroundGradient both read it, and it is not
			/// memoized.
			/// </summary>
			public string GetExplorerBackgroundAttribute()
			{
				return this.GetAttributeValue("taskpane", "element [id=atom(sectionlist)]", "background");
			}
			#endregion
			
            #region GetForegroundColor

            /// <summary>
            /// Text color for a part and state. Each of the four supported parts picks a section;
            /// Normal and Pressed use the part's base item, and Hot uses element
            /// [id=atom(title)][mousefocused] in that section. Example: EBP_SPECIALGROUPHEAD with
            /// Normal reads the foreground of button [id=atom(header)] in mainsectionss. Other
            /// parts return Color.Empty without caching. Every parsed result, Color.Empty included,
            /// is cached per pair.
            /// </summary>
            public Color GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS part, ExplorerButtonState buttonState)
			{
                Color color;
                // check cache outside the lock since this could be called a lot
                // and can remain thread safe for reading
                if (this.ForegroundColors.TryGetValue(part, buttonState, out color))
                    return color;

                lock (this.foregroundColorsSynchLock)
                {
                    // if we queued up on the lock check the cache first
                    if (this.ForegroundColors.TryGetValue(part, buttonState, out color))
                        return color;

                    string sectionName;
                    string itemName;
                    switch (part)
                    {
                        case (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD):
                            {
                                sectionName = "sectionss";
                                switch (buttonState)
                                {
                                    case (ExplorerButtonState.Normal):
                                        {
                                            itemName = "button";
                                            break;
                                        }
                                    case (ExplorerButtonState.Hot):
                                        {
                                            itemName = "element [id=atom(title)][mousefocused]";
                                            break;
                                        }
                                    default:
                                        {
                                            itemName = "button";
                                            break;
                                        }
                                }
                                break;
                            }
                        case (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD):
                            {
                                sectionName = "mainsectionss";
                                switch (buttonState)
                                {
                                    case (ExplorerButtonState.Normal):
                                        {
                                            itemName = "button [id=atom(header)]";
                                            break;
                                        }
                                    case (ExplorerButtonState.Hot):
                                        {
                                            itemName = "element [id=atom(title)][mousefocused]";
                                            break;
                                        }
                                    default:
                                        {
                                            itemName = "button [id=atom(header)]";
                                            break;
                                        }
                                }
                                break;
                            }
                        // Items are only defined for tasks sections, not for the normal colored sections.
                        case (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALITEM):
                            {
                                sectionName = "sectiontaskss";
                                switch (buttonState)
                                {
                                    case (ExplorerButtonState.Normal):
                                        {
                                            itemName = "button";
                                            break;
                                        }
                                    case (ExplorerButtonState.Hot):
                                        {
                                            itemName = "element [id=atom(title)][mousefocused]";
                                            break;
                                        }
                                    default:
                                        {
                                            itemName = "button";
                                            break;
                                        }
                                }
                                break;
                            }
                        // Items are only defined for tasks sections, not for the normal colored sections.
                        case (XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPITEM):
                            {
                                sectionName = "mainsectiontaskss";
                                switch (buttonState)
                                {
                                    case (ExplorerButtonState.Normal):
                                        {
                                            itemName = "button";
                                            break;
                                        }
                                    case (ExplorerButtonState.Hot):
                                        {
                                            itemName = "element [id=atom(title)][mousefocused]";
                                            break;
                                        }
                                    default:
                                        {
                                            itemName = "button";
                                            break;
                                        }
                                }
                                break;
                            }
                        default:
                            return Color.Empty;
                    }
                    color = ThemeSectionParser.ColorFromString(GetAttributeValue(sectionName, itemName, "foreground"));
                    this.ForegroundColors.Add(part, buttonState, color);

                    return color;
                }
			}
			#endregion
			
            #region GetHeaderBorderThicknesses
            
            /// <summary>
            /// Reads borderthickness as rect(l, t, r, b) from the header item of the section for
            /// the header type, and caches the Margins per type. A value that does not match the
            /// rect pattern parses to Rectangle.Empty and so gives zero on each side.
            /// </summary>
            public Margins GetHeaderBorderThicknesses(HeaderType headerType)
            {
                // check cache outside the lock since this could be called a lot
                // and can remain thread safe for reading
                if (this.BorderThicknesses.ContainsKey(headerType))
                    return this.BorderThicknesses[headerType];

                lock (this.borderThicknessesSynchLock)
                {
                    // if we queued up on the lock check the cache first
                    if (this.BorderThicknesses.ContainsKey(headerType))
                        return this.BorderThicknesses[headerType];

                    string sectionName;
                    string itemName;
                    switch (headerType)
                    {
                        case (HeaderType.NormalGroupHeader):
                            {
                                sectionName = "sectionss";
                                itemName = "button";
                                break;
                            }
                        case (HeaderType.SpecialGroupHeader):
                            {
                                sectionName = "mainsectionss";
                                itemName = "button [id=atom(header)]";
                                break;
                            }
                        default:
                            return new Margins(0, 0, 0, 0, true);
                    }

                    Rectangle rectangle = RectFromString(GetAttributeValue(sectionName, itemName, "borderthickness"));

                    // DrawBackground in ThemedExplorer passes these margins to DrawAttribute as
                    // the stretch margins for header pictures.
                    Margins padding = new Margins(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom, true);
                    this.BorderThicknesses.Add(headerType, padding);
                    return padding;
                }
            }
            #endregion //GetHeaderBorderThicknesses
			
            #region GetHeaderPadding
            
            /// <summary>
            /// Same lookup as GetHeaderBorderThicknesses, but on the padding attribute and with its
            /// own cache and lock. Example: padding: rect(4, 2, 4, 2) on the sectionss button item
            /// gives Margins of 4, 2, 4, 2.
            /// </summary>
            public Margins GetHeaderPadding(HeaderType headerType)
            {
                // check cache outside the lock since this could be called a lot
                // and can remain thread safe for reading
                if (this.HeaderPaddings.ContainsKey(headerType))
                    return this.HeaderPaddings[headerType];

                lock (this.headerPaddingsSynchLock)
                {
                    // if we queued up on the lock check the cache first
                    if (this.HeaderPaddings.ContainsKey(headerType))
                        return this.HeaderPaddings[headerType];

                    string sectionName;
                    string itemName;
                    switch (headerType)
                    {
                        case (HeaderType.NormalGroupHeader):
                            {
                                sectionName = "sectionss";
                                itemName = "button";
                                break;
                            }
                        case (HeaderType.SpecialGroupHeader):
                            {
                                sectionName = "mainsectionss";
                                itemName = "button [id=atom(header)]";
                                break;
                            }
                        default:
                            return new Margins(0, 0, 0, 0, true);
                    }

                    Rectangle rectangle = RectFromString(GetAttributeValue(sectionName, itemName, "padding"));

                    Margins padding = new Margins(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom, true);
                    this.HeaderPaddings.Add(headerType, padding);
                    return padding;
                }
            }
            #endregion //GetHeaderPadding
			
            #region IsItemInSection

            /// <summary>
            /// True when the first section named sectionId has an item with exactly that header;
            /// later sections with the same name are not examined.
            /// </summary>
            private bool IsItemInSection(string sectionId, string itemId)
			{
                foreach (ShellStyleSection section in this.Sections)
				{
					if (section.Name == sectionId)
					{
                        foreach (ShellStyleItem item in section.Items)
						{
							if (item.Header == itemId)
							{
									return true;
							}
						}
						break;
					}

				}
				return false;
			}
			#endregion
            
			#region LoadSections

			/// <summary>
			/// Returns null when the UI text is missing or empty, and the Sections getter turns
			/// that into an empty array.
			/// </summary>
			private ShellStyleSection[] LoadSections()
			{
				// Get the UI "file".
				string uiFile = LoadUiFile();

				// Parse the UI "file" int the appropriate sections.
				ShellStyleSection[] sections = null;
				if (uiFile != null && uiFile.Length > 0)
					sections = ParseUiFile(uiFile);

				return sections;
			}

			#endregion

			#region LoadShellStyleLibrary
			
			/// <summary>
			/// With no style file for the current theme it returns with the handle still zero and
			/// no exit handler registered, and LoadUiFile then runs with that zero handle.
			/// </summary>
			private void LoadShellStyleLibrary()
			{
				// If we have already been loaded, don't try again.  This is to make sure the shell style library is
				// released (via FreeLibrary) when the application shuts down (otherwise it can hang Visual Studio).
				// When the app closes it unloads all DLLS.
				if (this.IsShellStyleModuleLoaded)
					return;

				this.shellStylePath = ThemeSectionParser.CurrentShellStylePath;
				if (this.shellStylePath == null)
					return;

				// 2 = LOAD_LIBRARY_AS_DATAFILE
				this.hModuleShellStyle = XPThemes.NativeWindowMethods.LoadLibraryEx(this.shellStylePath,IntPtr.Zero,2);

				// Call OnApplicationExit to release resources when we application exits
				Application.ApplicationExit += new EventHandler(OnApplicationExit);
			}
			#endregion

			#region LoadUiFile

			/// <summary>
			/// Finds resource 1 of type UIFILE, loads it, and copies sizeResource bytes as ANSI
			/// text. A zero size or zero handle at any step gives null. The copy is taken by
			/// length, so the text does not need a terminating null character.
			/// </summary>
			private string LoadUiFile()
			{
				IntPtr hUiResource = XPThemes.NativeWindowMethods.FindResource(this.hModuleShellStyle, new IntPtr(1), "UIFILE");
				if (hUiResource != IntPtr.Zero)
				{
					int sizeResource = XPThemes.NativeWindowMethods.SizeofResource(hModuleShellStyle, hUiResource);
					if (sizeResource > 0)
					{
						IntPtr hGlobalUiFile = XPThemes.NativeWindowMethods.LoadResource(hModuleShellStyle, hUiResource);
						if (hGlobalUiFile != IntPtr.Zero)
						{
							return Marshal.PtrToStringAnsi(hGlobalUiFile, sizeResource);
						}
					}
				}
				return null;
			}
			#endregion
			
            #region OnApplicationExit

            /// <summary>
            /// Registered on Application.ApplicationExit by LoadShellStyleLibrary. Dispose runs
            /// Reset, which frees the library and removes this handler.
            /// </summary>
            private void OnApplicationExit(object sender, EventArgs e)
			{
				this.Dispose();
            }
			#endregion //OnApplicationExit
			
            #region ParseUiFile

            /// <summary>
            /// Three nested regex passes build the section tree: style blocks first, then selector
            /// { body } items inside each block, then name: value; pairs inside each body. Example:
            /// &lt;style resid=sectionss&gt; button { foreground: rgb(0,0,0); } &lt;/style&gt;
            /// yields section sectionss with item button holding attribute foreground = rgb(0,0,0).
            /// Each array is sized from its match count, so no slot is left null.
            /// </summary>
            private static ShellStyleSection[] ParseUiFile(string uiFile)
			{
				// Parse out the sections.
                Regex re = new Regex(
					@"[^\<]*" + 
					@"(?<stylestart>\<\s*style" +
					@"[^\>]*" +
					@"\>)" +
					@"(?<stylecontents>[^\<]*)" +
					@"(?<styleend>\<\s*\/\s*style" +
					@"[^\>]*" +
					@"\>)" +
					@"[\<]*" ,RegexOptions.ExplicitCapture | RegexOptions.Singleline );
							
				// The block regex ends stylecontents at the first <, so a block body cannot
				// contain that character.
				MatchCollection allMatches = re.Matches(uiFile);							

				// Create an array big enough to hold the sections.
				ShellStyleSection[] sections = new ShellStyleSection[allMatches.Count];

				// Parse the resource id of each section as well as the body of the section.
				Regex resourceIdRegex = new Regex(
					@"\<\s*style" +
					@"[^(resid)]*" +
					@"(resid" +
						@"\s*" +
						@"=" +
						@"\s*" +
						@"(?<resourceid>[^\s\>]*))" +
					@"[^\>]*" +
					@"\>" ,RegexOptions.ExplicitCapture | RegexOptions.Singleline );				
				
				// An item is a header up to { and a body up to the first }, so bodies cannot nest
				// braces. Whitespace before the header is skipped, and the header is trimmed
				// later.
				Regex itemRegex = new Regex(
					@"\s*" +
					@"(?<itemHeader>[^\{]*)" +
					@"\{" +
					@"(?<itemBody>[^\}]*)" +
					@"\}" ,RegexOptions.ExplicitCapture | RegexOptions.Singleline );				

				// An attribute is a name up to : and a value up to ;, so a value cannot contain a
				// semicolon, and a final pair without its ; does not match.
				Regex attributeRegex = new Regex(
					@"\s*" +
					@"(?<name>[^:]*)" +
					@"\:\s*" +
					@"(?<value>[^;]*)" +
					@"\;" ,RegexOptions.ExplicitCapture | RegexOptions.Singleline );				

				for (int i = 0; i < allMatches.Count; i++)
				{
					Match sectionMatch = allMatches[i];
					string sectionStartNode = sectionMatch.Groups["stylestart"].Value.Trim();
					string body = sectionMatch.Groups["stylecontents"].Value.Trim();

					// The resid value is read up to whitespace or >. A block without it keeps
					// String.Empty as its name.
					Match sectionMatchResourceName = resourceIdRegex.Match(sectionStartNode);

                    string resourceId = String.Empty;
					if (sectionMatchResourceName.Success)
						resourceId = sectionMatchResourceName.Groups["resourceid"].Value;

					MatchCollection itemMatches = itemRegex.Matches(body);
					ShellStyleItem[] items = new ShellStyleItem[itemMatches.Count];

					// Break out individual items in the section.
					for (int j = 0; j < itemMatches.Count; j++)
					{
						Match itemMatch = itemMatches[j];
						string itemHeader = itemMatch.Groups["itemHeader"].Value.Trim();
						string itemBody = itemMatch.Groups["itemBody"].Value.Trim();

						MatchCollection attributeMatches = attributeRegex.Matches(itemBody);
						ShellStyleItemAttribute[] attributes = new ShellStyleItemAttribute[attributeMatches.Count];

						// Break out individual attributes for this item.
						for (int k = 0; k < attributeMatches.Count; k++)
						{
							Match attributeMatch = attributeMatches[k];
							// Both parts are trimmed, so foreground : rgb(0,0,0) ; is stored as
							// foreground and rgb(0,0,0).
							attributes[k] = new ShellStyleItemAttribute( attributeMatch.Groups["name"].Value.Trim(),
								attributeMatch.Groups["value"].Value.Trim() );
						}
						items[j] = new ShellStyleItem(itemHeader,attributes);
					}

					sections[i] = new ShellStyleSection(resourceId, items);
				}

				return sections;
			}
			#endregion
			
            #region Reset

            /// <summary>
            /// Empties the background gradient fields and the cached lookup tables listed below,
            /// disposes cached images, unloads the style library and drops the sections, so the
            /// next Sections read reloads from the current theme. Each table is cleared under its
            /// own lock, with a null test both before and inside the lock; tables never created
            /// stay null.
            /// </summary>
            internal void Reset()
			{
				// Emptying the first color is what marks the gradient cache as stale for
				// GetBackgroundGradient.
				this.cachedBackgroundGradient = Color.Empty;
				this.cachedBackgroundGradient2 = Color.Empty;
				this.cachedBackgroundGradientStyle = GradientStyle.Default;

                // Since we cache all these values we need to ensure thread safe
                // access to the cache

                // clear cached table
                if (this.backgroundAttributes != null)
                    lock (this.backgroundAttributesSynchLock)
                    {
                        if (this.backgroundAttributes != null)
                            this.backgroundAttributes.Clear();
                    }


                // clear cached table
                if (this.backgroundColors != null)
                    lock (this.backgroundColorsSynchLock)
                    {
                        if (this.backgroundColors != null)
                            this.backgroundColors.Clear();
                    }

                // clear cached table
                if (this.borderColors != null)
                    lock (this.borderColorsSynchLock)
                    {
                        if (this.borderColors != null)
                            this.borderColors.Clear();
                    }
                
                // clear cached table
                if (this.buttonAttributes != null)
                    lock (this.buttonAttributesSynchLock)
                    {
                        if (this.buttonAttributes != null)
                            this.buttonAttributes.Clear();
                    }

                // clear cached table
                if (this.cachedColors != null)
                    lock (this.cachedColorsSynchLock)
                    {
                        if (this.cachedColors != null)
                            this.cachedColors.Clear();
                    }
                // clear cached table
                if (this.cachedGradients != null)
                    lock (this.cachedGradientsSynchLock)
                    {
                        if (this.cachedGradients != null)
                            this.cachedGradients.Clear();
                    }

                // clear cached table
                if (this.foregroundColors != null)
                    lock (this.foregroundColorsSynchLock)
                    {
                        if (this.foregroundColors != null)
                            this.foregroundColors.Clear();
                    }
                
                // clear cached table
                if (this.headerPaddings != null)
                    lock (this.headerPaddingsSynchLock)
                    {
                        if (this.headerPaddings != null)
                            this.headerPaddings.Clear();
                    }

				// clear cached table
                if (this.cachedImages != null)
                    lock (this.cachedImagesSynchLock)
                    {
                        // makre sure the images in the cache are disposed
                        if (this.cachedImages != null)
                        {
                            // Images are disposed before the dictionary is cleared, because the
                            // cache is what holds them.
                            foreach (Image image in this.cachedImages.Values)
                            {
                                image.Dispose();
                            }

                            this.cachedImages.Clear();
                        }
                    }

                // The library is freed after the caches are emptied, and sections becomes null
                // afterwards, so the next Sections read loads the library again before parsing.
                this.UnloadShellStyleLibrary();
                this.sections = null;
			}
			#endregion
			
            #region UnloadShellStyleLibrary

            /// <summary>
            /// Does nothing when no handle is held, so repeated calls from Reset and from the exit
            /// handler free the library only once.
            /// </summary>
            private void UnloadShellStyleLibrary()
			{
				// If we have already been unloaded, don't try to free library again.  This sucks but there is no better way
				// to ensure that the library is unloaded during shutdown.  I tried to use AppDomain and its events but when 
				// the App unloads it calls AppDomainUnload not ProcessExit.  I do not know why.
				if (!this.IsShellStyleModuleLoaded)
					return;

                // undo the assignment to the event we did when we loaded the shell style dll for two reasons:
                // 1) We don't need to free the library anymore when the app exits because we're going to free it now
                // 2) We need to do this command to release the reference to us so we can be freed
                Application.ApplicationExit -= new EventHandler(OnApplicationExit);

				// The handler removed above is a new delegate, but delegate equality compares
				// target and method, so it matches the one added in LoadShellStyleLibrary. The
				// handle is set to zero after FreeLibrary, so IsShellStyleModuleLoaded then
				// reports false.
				XPThemes.NativeWindowMethods.FreeLibrary(this.hModuleShellStyle);
				this.hModuleShellStyle = IntPtr.Zero;
            }
			#endregion //UnloadShellStyleLibrary

			#endregion Instance Methods

			#endregion Private Methods

			#endregion Methods

			#region Properties

			#region Private Properties

            /// <summary>
            /// Created on first use with double-checked locking on the same lock the lookups use.
            /// The outer null test avoids taking the lock once the table exists.
            /// </summary>
            private DualKeyHashtable<ExplorerButtonType, ExplorerButtonState, string> ButtonAttributes
            {
                get
                {
                    if (this.buttonAttributes == null)
                        lock (this.buttonAttributesSynchLock)
                        {
                            if (this.buttonAttributes == null)
                                this.buttonAttributes = new DualKeyHashtable<ExplorerButtonType, ExplorerButtonState, string>();
                        }
                    return this.buttonAttributes;
                }
            }

            #region SECTION HANDLING

            #region Sections

            /// <summary>
            /// Loads on first read: the library, then the parsed sections. A null result is
            /// replaced by an empty array, so a failed load is not retried until Reset sets the
            /// field to null again. Double-checked locking keeps two threads from loading at once.
            /// </summary>
            private ShellStyleSection[] Sections
            {
                get 
                {
                    if (this.sections == null)
                        lock (this.sectionLoadSynchLock)
                        {
                            if (this.sections == null)
                            {
                                this.LoadShellStyleLibrary();
                                this.sections = this.LoadSections();
                                if (this.sections == null)
                                    this.sections = new ThemeSectionParser.ShellStyleSection[0];
                            }
                        }

                    return 
                        this.sections; 
                }
            }
            #endregion //Sections

            #endregion //Section Handling

            #endregion Private Properties

			#region Cache Properties

			#region BackgroundAttributes

			/// <summary>
			/// Same lazy creation as ButtonAttributes. Reset clears this table but leaves it
			/// allocated.
			/// </summary>
			private Dictionary<BackgroundType, string> BackgroundAttributes
			{
				get 
				{
                    // Use dictionary instead of hashtable to reduce allocations and boost speed
                    if (this.backgroundAttributes == null)
                        lock (this.backgroundAttributesSynchLock)
                        {
                            if (this.backgroundAttributes == null)
                                this.backgroundAttributes = new Dictionary<BackgroundType, string>();
                        }
                    return this.backgroundAttributes;
                }
			}
			#endregion //BackgroundAttributes

			#region BackgroundColors

			/// <summary>
			/// Group background colors keyed by part, filled by GetBackgroundColor.
			/// </summary>
			private Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color> BackgroundColors 
			{
				get
				{
                    // Use dictionary instead of hashtable to reduce allocations and boost speed
                    if (this.backgroundColors == null)
                        lock (this.backgroundColorsSynchLock)
                        {
                            if (this.backgroundColors == null)
                                this.backgroundColors = new Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, System.Drawing.Color>();
                        }
                    return this.backgroundColors;
				}
			}
			#endregion //BackgroundColors

			#region BorderColors

			/// <summary>
			/// Border colors keyed by part, filled by GetBorderColor.
			/// </summary>
			private Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color> BorderColors 
			{
				get
				{
                    // Use dictionary instead of hashtable to reduce allocations and boost speed
                    if (this.borderColors == null)
                        lock (this.borderColorsSynchLock)
                        {
                            if (this.borderColors == null)
                                this.borderColors = new Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, System.Drawing.Color>();
                        }
                    return this.borderColors;
				}
			}
			#endregion //BorderColors

            #region BorderThicknesses

            /// <summary>
            /// Header border margins keyed by header type, filled by GetHeaderBorderThicknesses.
            /// </summary>
            private Dictionary<HeaderType, Margins> BorderThicknesses
            {
                get
                {
                    // Use dictionary instead of hashtable to reduce allocations and boost speed
                    if (this.borderThicknesses == null)
                        lock (this.borderThicknessesSynchLock)
                        {
                            if (this.borderThicknesses == null)
                                this.borderThicknesses = new Dictionary<HeaderType, Margins>();
                        }
                    return this.borderThicknesses;
                }
            }
            #endregion //BorderThicknesses
			
			#region CachedColors

			/// <summary>
			/// Solid colors keyed by attribute text, filled by the color branch of DrawAttribute.
			/// </summary>
			private Dictionary<string, Color> CachedColors 
			{
				get
				{
                    // Use dictionary instead of hashtable to reduce allocations and boost speed
                    if (this.cachedColors == null)
                        lock (this.cachedColorsSynchLock)
                        {
                            if (this.cachedColors == null)
                                this.cachedColors = new Dictionary<string, System.Drawing.Color>();
                        }
                    return this.cachedColors;
				}
			}
			#endregion //CachedColors

            #region CachedGradients

            /// <summary>
            /// Parsed gradients keyed by attribute text, filled by DrawAttribute.
            /// </summary>
            private Dictionary<string, GradientInfo> CachedGradients
            {
                get
                {
                    // Use dictionary instead of hashtable to reduce allocations and boost speed
                    if (this.cachedGradients == null)
                        lock (this.cachedGradientsSynchLock)
                        {
                            if (this.cachedGradients == null)
                                this.cachedGradients = new Dictionary<string, GradientInfo>();
                        }
                    return this.cachedGradients;
                }
            }
            #endregion //CachedGradients

			#region CachedImages

			/// <summary>
			/// Bitmaps keyed by rcbmp attribute text. GetAttributeMinSize reads its sizes from here
			/// when an entry is present.
			/// </summary>
			private Dictionary<string, Image> CachedImages 
			{
				get
				{
                    // Use dictionary instead of hashtable to reduce allocations and boost speed
                    if (this.cachedImages == null)
                        lock (this.cachedImagesSynchLock)
                        {
                            if (this.cachedImages == null)
                                this.cachedImages = new Dictionary<string, System.Drawing.Image>();
                        }
                    return this.cachedImages;
				}
			}
			#endregion //CachedImages

			#region CurrentShellStylePath

			/// <summary>
			/// Builds the style library path from the current theme: the theme file's directory,
			/// then Shell, then the color scheme name, then shellstyle.dll. Example: a theme file
			/// in directory D with color name C gives D, Shell, C and shellstyle.dll joined by the
			/// separator. Returns null unless both the theme file and that library exist on disk.
			/// </summary>
			private static string CurrentShellStylePath
			{
				get
				{
					// Setup out buffers for calling GetCurrentThemeName.
					StringBuilder themeName = new StringBuilder(255);
					StringBuilder colorBuffer = new StringBuilder(255);
					StringBuilder sizeBuffer = new StringBuilder(255);

					// Only the theme file name and the color scheme name are asked for; null is
					// passed in place of the size name buffer.
					XPThemes.NativeWindowMethods.GetCurrentThemeName(themeName,themeName.Capacity,colorBuffer,colorBuffer.Capacity,null,sizeBuffer.Capacity);
					string myTheme = themeName.ToString();
					string themeColor = colorBuffer.ToString();

					// Build the path to the shellstyle DLL. This differs from the theme resources path.
					if (File.Exists(myTheme))
					{
						string systemThemeResourceLib = string.Format("{0}{1}Shell{2}{3}{4}shellstyle.dll",Path.GetDirectoryName(myTheme),
							Path.DirectorySeparatorChar,
							Path.DirectorySeparatorChar,
							themeColor.ToString(),
							Path.DirectorySeparatorChar);
					
						if (File.Exists(systemThemeResourceLib))
							return systemThemeResourceLib;
					}
					return null;
				}
			}
			#endregion

            #region ForegroundColors

            /// <summary>
            /// Text colors keyed by part and state, filled by GetForegroundColor.
            /// </summary>
            private DualKeyHashtable<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, ExplorerButtonState, Color> ForegroundColors
            {
                get
                {
                    if (this.foregroundColors == null)
                        lock (this.foregroundColorsSynchLock)
                        {
                            if (this.foregroundColors == null)
                                this.foregroundColors = new DualKeyHashtable<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, ExplorerButtonState, Color>();
                        }

                    return this.foregroundColors;
                }
            }
            #endregion //ForegroundColors

            #region HeaderPaddings

            /// <summary>
            /// Header paddings keyed by header type, filled by GetHeaderPadding.
            /// </summary>
            private Dictionary<HeaderType, Margins> HeaderPaddings
            {
                get
                {
                    // Use dictionary instead of hashtable to reduce allocations and boost speed
                    if (this.headerPaddings == null)
                        lock (this.headerPaddingsSynchLock)
                        {
                            if (this.headerPaddings == null)
                                this.headerPaddings = new Dictionary<HeaderType, Margins>();
                        }
                    return this.headerPaddings;
                }
            }
            #endregion //HeaderPaddings

            #region IsShellStyleModuleLoaded

            /// <summary>
            /// True while a library handle is held; the load and unload methods both test it, so
            /// each acts at most once per handle.
            /// </summary>
            private bool IsShellStyleModuleLoaded { get { return (this.hModuleShellStyle != IntPtr.Zero); } }

			#endregion IsShellStyleModuleLoaded

			#region IsSectionsEmpty

			/// <summary>
			/// Reading it forces the lazy load in Sections. It is true when no style text was found
			/// or the text held no style blocks, and that is what sends ThemedExplorer to its
			/// theme-part fallbacks.
			/// </summary>
			internal bool IsSectionsEmpty { get { return (this.Sections.Length == 0); } }

			#endregion IsSectionsEmpty

			#endregion Cache Properties

			#endregion Properties
        }
		#endregion ThemeSectionParser Class

		#endregion ThemeSectionParser

		#region ExplorerButtonType enum

		/// <summary>
		/// Contains the various buttons of the Explorerbar that can be drawn.
		/// </summary>
		public enum ExplorerButtonType : int
		{
			/// <summary>
			/// HeaderClose button
			/// </summary>
			HeaderClose,

			/// <summary>
			/// NormalGroupExpand button
			/// </summary>
			NormalGroupExpand,

			/// <summary>
			/// NormalGroupCollapse button
			/// </summary>
			NormalGroupCollapse,

			/// <summary>
			/// SpecialGroupExpand button
			/// </summary>
			SpecialGroupExpand,

			/// <summary>
			/// SpecialGroupCollapse button
			/// </summary>
			SpecialGroupCollapse,

			/// <summary>
			/// IEBarMenu button
			/// </summary>
			IEBarMenu,
		}
		#endregion //ExplorerButtonType enum

		#region ExplorerBarResourceImage Enum

		private enum ExplorerBarResourceImage : int
		{
			Header = 0,
			Button,
		}
		#endregion ExplorerBarResourceImage

		#region ExplorerButtonState Enum
		/// <summary>
		/// Pressed maps to EBHC_PRESSED for the theme part, but the style lookups treat it like
		/// Normal.
		/// </summary>
		public enum ExplorerButtonState : int
		{
            /// <summary>
            /// Normal
            /// </summary>
            Normal = 0,

            /// <summary>
            /// Hot
            /// </summary>
            Hot,

            /// <summary>
            /// Pressed
            /// </summary>
            Pressed
		}
		#endregion ExplorerButtonState
		
		#region BackgroundType Enum
		/// <summary>
		/// Header and FlatBorder are drawn only from the theme part; the other three types can come
		/// from the style file.
		/// </summary>
		public enum BackgroundType : int
		{
			Header = 0, 

			NormalGroup,

			SpecialGroup,

			NormalGroupHeader,

			SpecialGroupHeader,

			FlatBorder
		}
		#endregion BackgroundType Enum
		
		#region HeaderType Enum
		/// <summary>
		/// Selects the header item, the sectionss button or the mainsectionss button
		/// [id=atom(header)], for the border thickness and padding lookups.
		/// </summary>
		public enum HeaderType : int
		{
			NormalGroupHeader, 

			SpecialGroupHeader
		}
		#endregion HeaderType Enum
	#endregion //ThemedExplorer
	}
}
