/*
 * Works out the size of a message box dialog and of its header, content, button and footer areas,
 * and builds its button list. GenerateMetricsData must run first: it picks the screen, builds an
 * ascending list of candidate widths, creates and measures the buttons, and then calls
 * GetDialogSize. GetDialogSize measures every area once at no width limit. If the result is wider
 * than the smallest candidate, it measures again at successive candidates until the total height
 * fits the screen. The final area measurements are cached for the area properties, and the client
 * and window sizes are stored in MessageBoxControl_Size and Dialog_Size.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.FormattedLinkLabel;
using System.Drawing;
using System.Drawing.Text;
using Infragistics.Win.UltraWinTabs;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraMessageBox
{
    /// <summary>
    /// MessageBox metrics information class
    /// </summary>
    internal class MessageBoxMetrics : DisposableObject
    {
        #region Constructor

        /// <summary>
        /// The list of candidate widths is created here but stays empty until GenerateMetricsData
        /// fills it. It holds three entries, or four on Vista.
        /// </summary>
        internal MessageBoxMetrics(UltraMessageBoxInfo messageBoxInfo)
        { 
            this.messageBoxInfo = messageBoxInfo;
            Dialog_PossibleDialogWidth = new List<int>(4);
          
            // This is 10 pixels on each side horizontally and 1 vertically. CreateAreaInfo
            // subtracts it twice from each area's limit, so an area loses 20 pixels of width and 2
            // of height.
            GeneralImagePadding = new Size( 10, 1 );
        }

        #endregion Constructor

        #region Constants

        // button area
        internal const int ButtonArea_ButtonDistanceFromTop = 11;
        /// <summary>
        /// These button-area constants, apart from the last three used by
        /// GetMinWidthBasedOnButtons, are not read in this class.
        /// </summary>
        internal const int ButtonArea_ButtonTextPadding = 5;
        internal const int ButtonArea_MinimumButtonWidth = 89;
        internal const int ButtonArea_MinimumButtonHeight = 26;
        internal const int ButtonArea_MinPixelsToAlignSideOfButtons = 10;
        internal const int ButtonArea_MinPixelsToNonAlignedSideOfButtons = 44;
        internal const int ButtonArea_MinPixelsToSideOfCenteredButtons = 10;
        internal const int ButtonArea_PixelsBetweenButtons = 8;

        // content area        
        internal const int ContentArea_ChildElementHorizontalMargin = 15;
        /// <summary>
        /// These margins equal the padding sizes that CreateAreaInfo hard-codes for each area: 15
        /// by 15 for the header and footer, and 15 by 25 for the content.
        /// </summary>
        internal const int ContentArea_ChildElementVerticalMargin = 25;

        // dialog
        internal const int Dialog_DefaultWidthForMaxMinProperties = 0;
        /// <summary>
        /// This signature matches GetScreenFromControl. It lets GenerateMetricsData pass that
        /// method to Control.Invoke when the active form belongs to another thread.
        /// </summary>
        public delegate Screen GetScreenFromControlDelegate( Control control );

        // footer area
        internal const int FooterArea_ChildElementHorizontalMargin = 15;
        internal const int FooterArea_ChildElementVerticalMargin = 15;

        // header area
        internal const int HeaderArea_ChildElementHorizontalMargin = 15;
        internal const int HeaderArea_ChildElementVerticalMargin = 15;

        #endregion Constants

        #region Static Fields

        // We will mimic vista's Task Dialog. Here, we would like the static fields to return as close to
        // 38 and 8 as possible.
        internal static readonly int Dialog_FormBorderHeight;
        /// <summary>
        /// These are read once per process from SystemInformation, so they do not follow later
        /// changes to the system metrics.
        /// </summary>
        internal static readonly int Dialog_FormBorderWidth;
        internal static readonly int Dialog_FormCaptionHeight;

        #endregion Static Fields

        #region Static Constructor

        static MessageBoxMetrics()
        {
            // Only one border height is added to the window height in GetDialogSize, while the
            // border width is counted on both sides.
            Dialog_FormBorderHeight = SystemInformation.FixedFrameBorderSize.Height;
            Dialog_FormBorderWidth = SystemInformation.FixedFrameBorderSize.Width;
            Dialog_FormCaptionHeight = SystemInformation.CaptionHeight;
        }

        #endregion Static Constructor

        #region Fields

        /// <summary>
        /// This maps each area to its measured size. It is null until GetDialogSize runs, and it
        /// holds no header or footer entry when those areas are absent.
        /// </summary>
        private Dictionary<MessageBoxElement, MessageBoxAreaInfo> areaInfoCache;
        private List<MessageBoxButton> buttons;
        /// <summary>
        /// This stays the primary screen until GenerateMetricsData chooses a screen.
        /// </summary>
        private Screen displayScreen = Screen.PrimaryScreen;
        /// <summary>
        /// Maximum height the dialog is allowed to grow to
        /// </summary>
        internal int Dialog_MaximumHeight;
        /// <summary>
        /// Candidate client widths in ascending order. GetDialogSize reads the first entry without
        /// checking, so the list must be filled before that call.
        /// </summary>
        internal List<int> Dialog_PossibleDialogWidth;
        internal Size Dialog_Size = Size.Empty;       
        internal readonly Size GeneralImagePadding;   
        /// <summary>
        /// This is the client size without the window frame, while Dialog_Size includes the borders
        /// and caption.
        /// </summary>
        internal Size MessageBoxControl_Size = Size.Empty;
        private UltraMessageBoxInfo messageBoxInfo;

        #endregion Fields

        #region Properties

        #region ButtonAreaInfo

        internal MessageBoxAreaInfo ButtonAreaInfo
        {
            get
            {
                // This returns null before GetDialogSize has cached any area measurements.
                return this.GetCachedAreaInfo( MessageBoxElement.ButtonArea );
            }
        }

        #endregion ButtonAreaInfo

        #region Buttons

        internal List<MessageBoxButton> Buttons
        {
            get
            {
                // The list is created lazily, so reading Buttons always yields a list, possibly an
                // empty one.
                if ( this.buttons == null )
                { 
                    this.buttons = new List<MessageBoxButton>();
                }
                return this.buttons;
            }
        }

        #endregion Buttons

        #region ContentAreaInfo

        internal MessageBoxAreaInfo ContentAreaInfo
        {
            get
            {
                return this.GetCachedAreaInfo( MessageBoxElement.ContentArea );
            }
        }

        #endregion ContentAreaInfo

        #region DisplayScreen

        internal Screen DisplayScreen
        {
            get
            {
                return this.displayScreen;
            }
        }

        #endregion DisplayScreen

        #region HasButtons

        internal bool HasButtons
        {
            get
            {
                // This reads the field rather than the property so that checking for buttons does
                // not create the list.
                if ( this.buttons != null )
                    return this.buttons.Count > 0;
                
                return false;
            }
        }

        #endregion HasButtons

        #region HeaderAreaInfo

        internal MessageBoxAreaInfo HeaderAreaInfo
        {
            get
            {
                // This is null whenever the message box has no header, because no header entry is
                // ever cached in that case.
                return this.GetCachedAreaInfo( MessageBoxElement.HeaderArea );
            }
        }

        #endregion HeaderAreaInfo

        #region FooterAreaInfo

        internal MessageBoxAreaInfo FooterAreaInfo
        {
            get
            {
                // This is null whenever the message box has no footer, for the same reason as the
                // header.
                return this.GetCachedAreaInfo( MessageBoxElement.FooterArea );
            }
        }

        #endregion FooterAreaInfo      

        #region MessageBoxInfo

        internal UltraMessageBoxInfo MessageBoxInfo
        {
            get
            {
                return this.messageBoxInfo;
            }
        }

        #endregion MessageBoxInfo

        #endregion Properties

        #region Methods

        #region Internal Methods

        #region CalculateTotalHeight(...)

        private int CalculateTotalHeight( Dictionary<MessageBoxElement, MessageBoxAreaInfo> cache )
        {
            int totalHeight = 0;

            // This adds up the minimum heights of whichever areas are present. Widths play no part
            // in the sum.
            foreach ( MessageBoxAreaInfo areaInfo in cache.Values )
            {
                totalHeight += areaInfo.minSizeOfArea.Height;
            }

            return totalHeight;
        }

        #endregion CalculateTotalHeight(...)

        #region CreateAreaInfo

        private MessageBoxAreaInfo CreateAreaInfo( Size preferredSize, AppearanceData appearance, MessageBoxElement area )
        {
            // This measures one area. Its image and text are limited to preferredSize minus the
            // image padding, and the area's own padding is added around them. The button area
            // skips all of this and returns early.
            Control ctrl = this.messageBoxInfo.MessageBoxControl;
            UltraMessageBoxInfo info = this.MessageBoxInfo;
            MessageBoxAreaInfo areaInfo = new MessageBoxAreaInfo();

            string text = string.Empty;
            string textFormatted = string.Empty;
            ParsedFormattedTextValue textParsed = null;
            Size paddingSize = Size.Empty;
            ScaleImage scaleImage = ScaleImage.Never;
            bool wordWrap = false;

            // get the text base on the area
            switch ( area )
            {
                case MessageBoxElement.HeaderArea:

                    text = info.Header;
                    textFormatted = info.HeaderFormatted;
                    textParsed = info.HeaderParsed;
                    paddingSize = new Size( 15, 15 );
                    scaleImage = ScaleImage.Never;
                    wordWrap = false;

                    break;

                case MessageBoxElement.ContentArea:

                    text = info.Text;
                    textFormatted = info.TextFormatted;
                    textParsed = info.TextParsed;
                    paddingSize = new Size( 15, 25 );
                    scaleImage = ScaleImage.Never;
                    wordWrap = true;

                    break;

                case MessageBoxElement.ButtonArea:
	        
                    // The width comes from the measured buttons. The height is the first button's
                    // height plus 21, so 26-pixel buttons give an area 47 pixels tall. This needs
                    // CreateButtons and the button measuring to have run first.
                    areaInfo.minSizeOfArea = new Size( this.GetMinWidthBasedOnButtons(),
                        (this.HasButtons ? this.Buttons[0].ButtonSize.Height + 22 - 1 : 0) );

                    return areaInfo;
            
                case MessageBoxElement.FooterArea:

                    text = info.Footer;
                    textFormatted = info.FooterFormatted;
                    textParsed = info.FooterParsed;
                    paddingSize = new Size( 15, 15 );
                    scaleImage = ScaleImage.Never;
                    wordWrap = true;

                    break;
            }

            // get the image size
            if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
            {
                // An image is counted only when the appearance explicitly sets one. Otherwise
                // imageSize stays empty and takes no width from the text.
                Image image = appearance.GetImage( null );

                if ( image != null )
                {
                    areaInfo.imageSize = ImageAndTextUIElement.CalculateImageSize(image, scaleImage, image.Size, false);
                }
            }

            // set the size limits for both the image and text
            Size imageAndTextMaxSize = new Size( preferredSize.Width - (GeneralImagePadding.Width * 2) - areaInfo.imageSize.Width,
                                                preferredSize.Height - (GeneralImagePadding.Height * 2) );
            // A negative limit in either direction collapses the whole limit to Size.Empty. The
            // first pass in GetDialogSize passes a width of 0, so the width works out to 0 − 30 −
            // 20 and always lands here.
            if ( imageAndTextMaxSize.Width < 0 || imageAndTextMaxSize.Height < 0 )
                imageAndTextMaxSize = Size.Empty;

            // calculate the text size
            if ( textParsed != null )
            {
                // Parsed formatted text takes precedence over the plain text. isFormatted records
                // this so that the matching size calculation is chosen below.
                areaInfo.textSize = ImageAndFormattedTextUIElement.CalculateTextSize(textParsed, ctrl, ref appearance, wordWrap, imageAndTextMaxSize ); 
                areaInfo.isFormatted = true;
            }
            else
            {
                areaInfo.textSize = ImageAndTextUIElement.CalculateTextSize(text, HotkeyPrefix.None, false, ctrl, ref appearance, wordWrap, imageAndTextMaxSize );
            }

            // now given the image size and the text size we can calculate the size
            // of the entire image & text area. We should not include the area border
            // width in the image and text area calculation
            //
            if (areaInfo.isFormatted)
            {
                areaInfo.minSizeOfArea = ImageAndFormattedTextUIElement.CalculateImageAndTextSize(
                    areaInfo.imageSize, areaInfo.textSize, this.GeneralImagePadding, Size.Empty,
                    paddingSize, UIElementBorderStyle.None, Border3DSide.All, ContentAlignment.MiddleLeft);
            }
            else
            {
                areaInfo.minSizeOfArea = ImageAndTextUIElement.CalculateImageAndTextSize(
                        areaInfo.imageSize, areaInfo.textSize, this.GeneralImagePadding, Size.Empty,
                        paddingSize, false, UIElementBorderStyle.None, Border3DSide.All, ContentAlignment.MiddleLeft);
            }

            return areaInfo;
        }

        #endregion CreateAreaInfo

        #region GenerateMessageBoxAreaInfosBasedOnWidth

		private Dictionary<MessageBoxElement, MessageBoxAreaInfo> GenerateMessageBoxAreaInfosBasedOnWidth(int width,
			ref AppearanceData headerAppearance, ref AppearanceData contentAppearance, 
			ref AppearanceData buttonAreaAppearance, ref AppearanceData footerAppearance)
		{
			// The caption and one border height are taken out of the screen height to leave the
			// space available for the client areas.
			int maximumHeight = this.Dialog_MaximumHeight - ( Dialog_FormCaptionHeight + Dialog_FormBorderHeight );
			Dictionary<MessageBoxElement, MessageBoxAreaInfo> infos = new Dictionary<MessageBoxElement, MessageBoxAreaInfo>();
			UltraMessageBoxInfo messageBoxInfo = MessageBoxInfo;

			if (messageBoxInfo.HasHeader)
				infos[MessageBoxElement.HeaderArea] = CreateAreaInfo(new Size(width - 30, maximumHeight - 30), headerAppearance, MessageBoxElement.HeaderArea);

			// The content area is always measured. Its height allowance loses 50 because its
			// vertical padding is 25 on each side.
			infos[MessageBoxElement.ContentArea] = CreateAreaInfo(new Size(width - 30, maximumHeight - 50), contentAppearance, MessageBoxElement.ContentArea);
			// The button area is always measured. CreateAreaInfo returns before it reads this
			// preferred size, so these offsets do not affect the result.
			infos[MessageBoxElement.ButtonArea] = CreateAreaInfo(new Size(width - 88, maximumHeight - 22), buttonAreaAppearance, MessageBoxElement.ButtonArea);

			if (messageBoxInfo.HasFooter)
				infos[MessageBoxElement.FooterArea] = CreateAreaInfo(new Size(width - 30, maximumHeight - 30), footerAppearance, MessageBoxElement.FooterArea);

			return infos;
		}

		#endregion GenerateMessageBoxAreaInfosBasedOnWidth

		#region GetCachedAreaInfo

		private MessageBoxAreaInfo GetCachedAreaInfo( MessageBoxElement key )
        {
            // A missing key is treated the same as a cache that has not been built. In both cases
            // the result is null and no exception is thrown.
            if ( this.areaInfoCache == null ||
                 false == this.areaInfoCache.ContainsKey( key ) )
                return null;

            return this.areaInfoCache[key];
        }

        #endregion GetCachedAreaInfo

        #region GetMinWidthBasedOnCaption

        private int GetMinWidthBasedOnCaption()
        {
            // The caption font is used so that the title text measures as the system would draw
            // it.
            int width = this.GetTextSize( this.messageBoxInfo.Caption, SystemFonts.CaptionFont ).Width;

            // get caption buttons which always include the close button
            width += XPThemes.Window.GetCaptionButtonSize( ThemedWindow.SystemButtonType.Close, false ).Width;

            // add margins
            width += ( Dialog_FormBorderWidth * 2 ) + 10;   //additional 10 for a bit more room, since we don't know the actual number of caption buttons

            // The result is the caption text width plus the close button width, plus both borders
            // and 10 extra pixels.
            return width;
        }

        #endregion GetMinWidthBasedOnCaption

        #region GetScreenFromControl

        /// <summary>
        /// Gets the Screen object representing the Screen where the Control resides.
        /// </summary>
        /// <param name="control">The Control from which to get the Screen object.</param>
        /// <returns>Returns the Screen object indicating the Screen the Control where belongs.</returns>
        private Screen GetScreenFromControl( Control control )
        {
            // Reading Handle must happen on the control's own thread, which is why
            // GenerateMetricsData marshals this call with Invoke when needed.
            IntPtr intPtr = control.Handle;
            return Screen.FromHandle( intPtr );
        }

        #endregion GetScreenFromControl

        #region GetTextSize

        /// <summary>
        /// Gets the text size using this instance control's graphics
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private Size GetTextSize( string text, Font font )
        {
            Size retValue = Size.Empty;

            // Without a message box control there is nothing to measure with, so an empty size is
            // returned.
            if ( this.MessageBoxInfo != null &&
                 this.MessageBoxInfo.MessageBoxControl != null )
            {
                Graphics g = null;

                try
                {
                    g = DrawUtility.GetCachedGraphics( this.MessageBoxInfo.MessageBoxControl );

                    SizeF sizeF = DrawUtility.MeasureString( g, text, font );
                    // ToSize truncates the fractional part, so 73.8 pixels of text becomes 73.
                    retValue = sizeF.ToSize();
                }
                finally
                {
                    // The release is in finally so that the cached graphics is returned even if
                    // measuring throws.
                    DrawUtility.ReleaseCachedGraphics( g );
                }
            }

            return retValue;
        }

        internal Size GetTextSize(string text, AppearanceData appearance, Font defaultFont)
        {
            Font localFont = null;
            // The appearance font is built on top of the control's font. It is created just for
            // this measurement and disposed afterwards, while defaultFont belongs to the caller
            // and is left alone.
            if (appearance.HasFontData)
                localFont = appearance.CreateFont(this.MessageBoxInfo.MessageBoxControl.Font);

			Size retVal = this.GetTextSize(text, localFont == null ? defaultFont : localFont);

			if (localFont != null)
				localFont.Dispose();

			return retVal;
        }

		#endregion GetTextSize

		#region Init

		internal void CreateButtons( MessageBoxButtons messageBoxButtons, DefaultableBoolean displayHelp )
        {
            // Any previous buttons are cleared first, so calling this again replaces the set
            // instead of adding to it.
            if ( this.HasButtons )
                this.buttons.Clear();

            // The tests below run in order and give the button order: YesNoCancel yields Yes, No,
            // Cancel; OKCancel yields OK, Cancel; RetryCancel yields Retry, Cancel;
            // AbortRetryIgnore yields Abort, Retry, Ignore.
            if ( messageBoxButtons == MessageBoxButtons.OK ||
                 messageBoxButtons == MessageBoxButtons.OKCancel )
            {
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.OK ) );
            }

            if ( messageBoxButtons == MessageBoxButtons.RetryCancel )
            {
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.RETRY ) );
            }

            if ( messageBoxButtons == MessageBoxButtons.YesNo ||
                 messageBoxButtons == MessageBoxButtons.YesNoCancel )
            {
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.YES ) );
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.NO ) );
            }

            if ( messageBoxButtons == MessageBoxButtons.OKCancel ||
                 messageBoxButtons == MessageBoxButtons.RetryCancel ||
                 messageBoxButtons == MessageBoxButtons.YesNoCancel )
            {
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.CANCEL ) );
            }

            if ( messageBoxButtons == MessageBoxButtons.AbortRetryIgnore )
            {
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.ABORT ) );
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.RETRY ) );
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.IGNORE ) );
            }

            // we know help is not valid when show is called so we just need to
            // check the display help property
            if( displayHelp == DefaultableBoolean.True )
            {
                // Help is appended after all the other buttons, but only when displayHelp is
                // explicitly True.
                this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.HELP ) );
            }
        }

        /// <summary>
        /// The order of steps matters here. The screen must be chosen before the candidate widths
        /// and maximum height are worked out. Buttons must be created and measured before
        /// GetDialogSize, because its width calculations read the button sizes.
        /// </summary>
        internal void GenerateMetricsData()
        {
            UltraMessageBoxInfo messageBoxInfo = this.MessageBoxInfo;
           
            //
            // Get the screen that the dialog will be displayed on.
            //
            // First we can try using the owner
			Screen displayScreen = null;
			// The owner's screen is tried first, then the active form's screen, then the primary
			// screen.
			if (messageBoxInfo.Owner != null)
				displayScreen = Screen.FromHandle(messageBoxInfo.Owner.Handle);

            if (displayScreen == null)
            {
                // Next we can try the active form
                Form activeForm = Utilities.ActiveForm;

                if ( activeForm != null && activeForm.IsHandleCreated )
                {
                    // Invoke runs GetScreenFromControl on the form's thread so that reading Handle
                    // is valid. The result is cast back to a Screen.
                    if ( activeForm.InvokeRequired )
                    {
                        object[] param = { activeForm };
                        displayScreen = activeForm.Invoke( new GetScreenFromControlDelegate( GetScreenFromControl ), param ) as Screen;
                    }
                    else
			        {
				        displayScreen = GetScreenFromControl(activeForm);
                    }
                }
            }

            // Finally if neither the user's owner or the active form helped, then we default to the primary screen
            if ( displayScreen == null )
            {
                displayScreen = Screen.PrimaryScreen; 
            }

            this.displayScreen = displayScreen;

            // calculate the possible dialog widths

            #region Calc

            // get the form border width * 2
            int formBorderWidth2 = Dialog_FormBorderWidth * 2;

            // first, we should fill an array with different widths we could use
            this.Dialog_PossibleDialogWidth.Clear();
                       
			// Always attempt to constrain the main message box
			// parent by width first. Depending on the display resolution, this seems like the most logical choice for most cases.
			// Also, do not default these minimum and maximum. Mimic VISTA's TaskDialog, where if not specified, the width becomes the
			// min and max, which is provided by our defaults.
			if (Utilities.IsVista)
				this.Dialog_PossibleDialogWidth.Add( 482 - formBorderWidth2);

            // For example, with a 1920-pixel working area and 3-pixel borders, the entries are
            // 1203, 1434 and 1683. On Vista, 476 comes first, so the list stays ascending.
            this.Dialog_PossibleDialogWidth.Add((int)(displayScreen.WorkingArea.Width * 0.63) - formBorderWidth2);  // approx 36% of display resolution width             
			this.Dialog_PossibleDialogWidth.Add((int)(displayScreen.WorkingArea.Width * 0.75) - formBorderWidth2);  // approx 25% of display resolution width             
			this.Dialog_PossibleDialogWidth.Add((int)(displayScreen.WorkingArea.Width * 0.88) - formBorderWidth2);  // approx 12% of display resolution width             			

			// set the maximum height the dialog is allowed to grow
            this.Dialog_MaximumHeight = displayScreen.WorkingArea.Height;

            // make sure the width 
            int tempWidth = messageBoxInfo.MaximumWidthResolved - formBorderWidth2;
            // A value of 0 or less means no usable maximum was set, so the candidates are left as
            // they are. Any candidate at or above the maximum is dropped, and the maximum is
            // appended in their place. For example, a maximum of 1300 gives 1294 and turns the
            // list into 476, 1203, 1294. If nothing is dropped, the maximum is not added.
            if ( tempWidth > 0 )
            {
                bool addedResolvedWidth = false;

                // we need to remove the possible widths that are greater than
                // resolved width
                for ( int i = this.Dialog_PossibleDialogWidth.Count - 1; i >= 0; i-- )
                {
                    if ( this.Dialog_PossibleDialogWidth[i] >= tempWidth )
                    {
                        this.Dialog_PossibleDialogWidth.RemoveAt( i );
                        addedResolvedWidth = true;
                    }
                }

                // now add the possible resolved width
                // here we can't just add we have to make sure that the possible
                // resolved width in properly listed in the list
                if ( addedResolvedWidth )
                    this.Dialog_PossibleDialogWidth.Add( tempWidth );
            }

            tempWidth = messageBoxInfo.MinimumWidthResolved;
            // Any candidate at or below the minimum is dropped, and the minimum is inserted at the
            // front, which keeps the list ascending. For example, a minimum of 500 turns 476,
            // 1203, 1294 into 500, 1203, 1294. If the minimum exceeds every entry, the list
            // becomes just that minimum, so it never ends up empty.
            if ( tempWidth > 0 )
            {
                bool addedResolvedWidth = false;

                // we need to remove the possible widths that are less than
                // resolved width
                for ( int i = this.Dialog_PossibleDialogWidth.Count - 1; i >= 0; i-- )
                {
                    if ( this.Dialog_PossibleDialogWidth[i] <= tempWidth )
                    {
                        this.Dialog_PossibleDialogWidth.RemoveAt( i );
                        addedResolvedWidth = true;
                    }
                }

                // now add the possible resolved width                
                if ( addedResolvedWidth )
                    this.Dialog_PossibleDialogWidth.Insert( 0, tempWidth );
            }

            #endregion Calc

            // get appearance for the button area
            AppearanceData messageBoxAppearance = new AppearanceData(); 
            // Only the font is resolved, because the buttons are measured here only for the width
            // and height of their text.
            AppearancePropFlags resolutionFlags = AppearancePropFlags.FontData;
            MessageBoxControl parentPopup = this.messageBoxInfo.MessageBoxControl;
            Font controlFont = parentPopup.Font;
            Font localFont = null;

            this.CreateButtons( messageBoxInfo.Buttons, messageBoxInfo.ShowHelpButtonResolved );

            // calculate the size for the button(s) in the message box
            messageBoxInfo.ResolveButtonAppearance( ref messageBoxAppearance, ref resolutionFlags, true );
            if ( messageBoxAppearance.HasFontData )
                localFont = messageBoxAppearance.CreateFont( this.MessageBoxInfo.MessageBoxControl.Font );

            foreach ( MessageBoxButton button in this.Buttons )
            {
                string text = button.Text;
					// The button font from the appearance is preferred. The control's own font is
					// used only when the appearance has no font data.
					Size theSize = this.GetTextSize(text, localFont == null ? controlFont : localFont);

                button.SetTextSize( theSize );
            }

            // dispose of local font
            if ( localFont != null )
            {
                // The font was created just for measuring the buttons, so it is disposed once
                // every button is measured.
                localFont.Dispose();
                localFont = null;
            }

            // now calculate the width of the dialog
			// We should attempt to size our dialog within a configurable range based on percent of display resolution width.
            this.Dialog_Size = this.GetDialogSize();
        }

        internal Size GetDialogSize()
        {
            UltraMessageBoxInfo messageBoxInfo = this.MessageBoxInfo;

            // get appearance 
            AppearanceData contentAppearance = new AppearanceData();
            AppearanceData buttonAreaAppearance = new AppearanceData();
            AppearanceData headerAppearance = new AppearanceData();
            AppearanceData footerAppearance = new AppearanceData();

            // The flags are passed by reference, so they are reset to AllRender before each area's
            // resolution. This keeps one call's changes to the flags from carrying into the next.
            AppearancePropFlags resolutionFlags = AppearancePropFlags.AllRender;
            if (messageBoxInfo.HasHeader)
                messageBoxInfo.ResolveHeaderAppearance(ref headerAppearance, ref resolutionFlags, true);

            resolutionFlags = AppearancePropFlags.AllRender;
            messageBoxInfo.ResolveContentAreaAppearance(ref contentAppearance, ref resolutionFlags, true);

            resolutionFlags = AppearancePropFlags.AllRender;
            messageBoxInfo.ResolveButtonAreaAppearance( ref buttonAreaAppearance, ref resolutionFlags, true );

            if (messageBoxInfo.HasFooter)
            {
                resolutionFlags = AppearancePropFlags.AllRender;
                messageBoxInfo.ResolveFooterAppearance(ref footerAppearance, ref resolutionFlags, true);
            }

            int minHeight = 0;
            int minWidth = 0;
            int headerWidth = 0;

            int minWidthBasedOnCaption = this.GetMinWidthBasedOnCaption();
            
            int minWidthBasedOnButtons = this.GetMinWidthBasedOnButtons();
            int borderWidth = 2;
            // This adds room for a border on each side of the buttons, using the system border
            // width.
            minWidth = minWidthBasedOnButtons + (borderWidth * SystemInformation.BorderSize.Width);
            minWidth = Math.Max(minWidthBasedOnCaption, minWidth);

            // set the dialog width
            Dictionary<MessageBoxElement, MessageBoxAreaInfo> messageBoxAreaInfos = this.GenerateMessageBoxAreaInfosBasedOnWidth(0,
                ref headerAppearance, ref contentAppearance, ref buttonAreaAppearance, ref footerAppearance);

            foreach (MessageBoxAreaInfo areaInfo in messageBoxAreaInfos.Values)
            {
                minWidth = Math.Max(minWidth, areaInfo.minSizeOfArea.Width);
                minHeight += areaInfo.minSizeOfArea.Height;
            }

            // The header width is kept separately, because the header is not word wrapped and must
            // fit within whatever width is chosen below.
            if (messageBoxAreaInfos.ContainsKey(MessageBoxElement.HeaderArea))
                headerWidth = messageBoxAreaInfos[MessageBoxElement.HeaderArea].minSizeOfArea.Width;

            // now we need to check the width resize properties to set the width resolved value
            minWidth = Math.Max(minWidth, messageBoxInfo.MinimumWidthResolved);

            // Determine the minimum width so that the possible widths can attempt to have precedence.
            if (minWidth > this.Dialog_PossibleDialogWidth[0])
            {
                for (int i = 0; i < this.Dialog_PossibleDialogWidth.Count; i++)
                {
                    if ((i >= (Dialog_PossibleDialogWidth.Count - 1)) ||
                        (headerWidth <= Dialog_PossibleDialogWidth[i]))
                    {
                        minWidth = Dialog_PossibleDialogWidth[i];
                        messageBoxAreaInfos = this.GenerateMessageBoxAreaInfosBasedOnWidth(minWidth,
                            ref headerAppearance, ref contentAppearance, ref buttonAreaAppearance, ref footerAppearance);

                        minHeight = this.CalculateTotalHeight(messageBoxAreaInfos);

                        if (minHeight <= this.Dialog_MaximumHeight)
                            break;
                    }
                }
            }

            // The measurements from the last pass are cached so that the area properties report
            // sizes that match the chosen width.
            this.areaInfoCache = messageBoxAreaInfos;
            this.MessageBoxControl_Size = new Size(minWidth, minHeight);

            // The border width is added on both sides, while the caption and one border height are
            // added to the height. For example, a 1203 by 300 client area with a 23-pixel caption
            // and 3-pixel borders becomes 1209 by 326.
            return new Size(minWidth + (Dialog_FormBorderWidth * 2),
                minHeight + Dialog_FormCaptionHeight + Dialog_FormBorderHeight);
        }

        internal int GetMinWidthBasedOnButtons()
        {
            int minWidthBasedOnButtons = 0;
            
            // Centered buttons reserve 10 pixels on each side. Other alignments reserve 44 pixels
            // on one side and 10 on the other.
            if ( this.MessageBoxInfo.ButtonAlignmentResolved == HAlign.Center )                
                minWidthBasedOnButtons = MessageBoxMetrics.ButtonArea_MinPixelsToSideOfCenteredButtons * 2;
            else
                minWidthBasedOnButtons = MessageBoxMetrics.ButtonArea_MinPixelsToNonAlignedSideOfButtons + MessageBoxMetrics.ButtonArea_MinPixelsToAlignSideOfButtons;

            for ( int i = 0; i < this.Buttons.Count; i++ )
            {
                minWidthBasedOnButtons += this.Buttons[i].ButtonSize.Width;
            }

            // For example, three 89-pixel buttons aligned to one side need 54 + 267 + 16 = 337
            // pixels. With no buttons, this term is −8, so centered alignment gives 12.
            minWidthBasedOnButtons += MessageBoxMetrics.ButtonArea_PixelsBetweenButtons * (this.Buttons.Count - 1);

            return minWidthBasedOnButtons;
        }

        #endregion Init

        #endregion Internal Methods

        #region IDisposable Related

        protected override void OnDispose()
        {
            // Once everything is disposed, we don't have to do any other clean up.

            this.messageBoxInfo = null;
            // The button list is emptied and released. The cached area measurements are not
            // cleared here.
            if (this.buttons != null)
            {
                this.buttons.Clear();
                this.buttons = null;
            }
        }

        #endregion IDisposable Related        

        #endregion Methods
    }

    /// <summary>
    /// Information about how large a item is
    /// </summary>
    internal class MessageBoxAreaInfo
    {
        #region Fields

        /// <summary>
        /// isFormatted is true when the text was measured as parsed formatted text. minSizeOfArea
        /// includes the image, the text, the image padding and the area's own padding. For the
        /// button area, only minSizeOfArea is filled in.
        /// </summary>
        public bool isFormatted;
        public Size imageSize = Size.Empty;
        public Size textSize = Size.Empty;
        public Size minSizeOfArea = Size.Empty;

        #endregion Fields
    }
}
