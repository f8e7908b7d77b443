/*
 * Describes one message box button: its type, its caption, the mnemonic character taken from that
 * caption, and the size it needs on screen. Captions come first from the library's localized
 * resources. Any that are missing fall back to strings loaded once from the system User32.dll and
 * cached for all buttons. The layout code measures the caption and passes the result to
 * SetTextSize, and ButtonSize then pads that size and keeps it within the minimum button metrics.
 * DialogResultFromButtonType turns a button type into the result the dialog returns when that
 * button is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Shared;
using System.Text;

namespace Infragistics.Win.UltraMessageBox
{
    /// <summary>
    /// Represents an individual button.
    /// </summary>
    internal class MessageBoxButton : DisposableObject
    {
        #region Constructor

        /// <summary>
        /// The caption keeps its mnemonic markers here so the mnemonic character can be read from
        /// it; callers who need display text without markers use the static overload with
        /// stripMnemonics set.
        /// </summary>
        internal MessageBoxButton( MessageBoxButtonType type )
        {
            this.type = type;
            this.text = GetButtonText( type );
            this.nmemonic = Utilities.GetFirstMnemonicChar( this.text );
        }

        #endregion Constructor

        #region Private Members

        /// <summary>
        /// Shared by every instance and filled on first access through CommandButtonSystemStrings,
        /// so User32.dll is loaded at most once per lookup cycle rather than once per button.
        /// </summary>
        private static Dictionary<MessageBoxButtonType, string> commandButtonSystemStrings;
        private AccessibleObject accessibleObjectInstance;
        /// <summary>
        /// Stays empty until ButtonSize computes it from a non-empty text size; after that it is
        /// returned as is.
        /// </summary>
        private Size buttonSize = Size.Empty;
        private char nmemonic;
        private string text = string.Empty;
        private Size textSize = Size.Empty;
        private MessageBoxButtonType type = MessageBoxButtonType.OK;

        #endregion //Private Members

        #region Methods

        #region DialogResultFromButtonType
        /// <summary>
        /// Every type without its own case, including HELP, maps to DialogResult.None.
        /// </summary>
        internal static DialogResult DialogResultFromButtonType( MessageBoxButtonType type )
        {
            switch( type )
            {
                case MessageBoxButtonType.OK:
                    return DialogResult.OK;
                case MessageBoxButtonType.CANCEL:
                    return DialogResult.Cancel;
                case MessageBoxButtonType.ABORT:
                    return DialogResult.Abort;
                case MessageBoxButtonType.RETRY:
                    return DialogResult.Retry;
                case MessageBoxButtonType.IGNORE:
                    return DialogResult.Ignore;
                case MessageBoxButtonType.YES:
                    return DialogResult.Yes;
                case MessageBoxButtonType.NO:
                    return DialogResult.No;
                case MessageBoxButtonType.HELP:
                    // this is a seperate case since any button type not handled from
                    // above will return none therefore we really can not handle specific behaviors
                    // for particular buttons that do not have a corresponding dialog result
                    
                    // this will prevent the messagebox from closing while we
                    // need to ensure that the help window is launched if/when the button is pressed
                    return DialogResult.None;
                default:
                    return DialogResult.None;
            }
        }

        #endregion //DialogResultFromButtonType (Static)	

        #region GetButtonText

        /// <summary>
        /// A null or empty resource string falls through to the system strings. A type with no case
        /// in the switch also falls through, since buttonText stays empty for it.
        /// </summary>
        internal static string GetButtonText( MessageBoxButtonType buttonType, bool stripMnemonics )
        {
			// We need to check our own RES files for localized text 
			// before delegating to the OS
			string buttonText = string.Empty;
			switch(buttonType)
			{
				case MessageBoxButtonType.OK:
					buttonText = SR.GetString("MessageBoxButtonOK");
					break;

				case MessageBoxButtonType.CANCEL:
					buttonText = SR.GetString("MessageBoxButtonCancel");
					break;

				case MessageBoxButtonType.ABORT:
					buttonText = SR.GetString("MessageBoxButtonAbort");
					break;

				case MessageBoxButtonType.RETRY:
					buttonText = SR.GetString("MessageBoxButtonRetry");
					break;

				case MessageBoxButtonType.IGNORE:
					buttonText = SR.GetString("MessageBoxButtonIgnore");
					break;

				case MessageBoxButtonType.YES:
					buttonText = SR.GetString("MessageBoxButtonYes");
					break;

				case MessageBoxButtonType.NO:
					buttonText = SR.GetString("MessageBoxButtonNo");
					break;

				case MessageBoxButtonType.HELP:
					buttonText = SR.GetString("MessageBoxButtonHelp");
					break;
			}

			if (string.IsNullOrEmpty(buttonText))
				buttonText = CommandButtonSystemStrings[buttonType];

			// Stripping happens after the fallback, so system strings lose their mnemonic markers
			// as well.
			if ( stripMnemonics )
                buttonText = Utilities.StripMnemonics( buttonText );

            return buttonText;
        }

        /// <summary>
        /// Gets the button text, keeping its mnemonics.
        /// </summary>
        private static string GetButtonText( MessageBoxButtonType buttonType )
        {
            return MessageBoxButton.GetButtonText( buttonType, false );
        }

        #endregion GetButtonText

        #region RetrieveOSButtonStringsDictionary
        /// <summary>
        /// The returned dictionary holds an entry for every MessageBoxButtonType value, either from
        /// User32.dll or from the fallback.
        /// </summary>
        private static Dictionary<MessageBoxButtonType, string> RetrieveOSButtonStringsDictionary()
        {
            Dictionary<MessageBoxButtonType, string> dictionary = new Dictionary<MessageBoxButtonType, string>();

            try
            {
                // A single 256-character buffer is reused for each string, and its contents are
                // copied out with ToString before the next load.
                StringBuilder buff = new StringBuilder( 256 );
                IntPtr dllHinst = NativeWindowMethods.LoadLibraryApi( System.Environment.SystemDirectory + @"\User32.dll" );

                // The numeric value of each enum member is passed as the string resource ID inside
                // User32.dll.
                foreach ( MessageBoxButtonType b in Enum.GetValues( typeof( MessageBoxButtonType ) ) )
                {
                    NativeWindowMethods.LoadStringApi( dllHinst, (uint)b, buff, buff.Capacity );
                    dictionary[b] = buff.ToString();
                }
            }
            catch
            {
                // Not sure when this would ever happen, but if WIN32 type functionality was used to
                // get the title bar buttons names, we'll need a hard coded fall back
                foreach ( MessageBoxButtonType t in  Enum.GetValues( typeof( MessageBoxButtonType ) ) )
                    dictionary[t] = Enum.GetName( typeof( MessageBoxButtonType ), t );
            }

            return dictionary;
        }
        #endregion //RetrieveOSButtonStringsDictionary

        #region SetTextSize

        /// <summary>
        /// Must be called before ButtonSize is first read with a non-empty size, because once that
        /// size is cached, later calls here no longer change it.
        /// </summary>
        internal void SetTextSize( Size size )
        {
            this.textSize = size;
        }

        #endregion SetTextSize

        #endregion //Methods

        #region Properties

        #region AccessibleObjectInstance

        internal AccessibleObject AccessibleObjectInstance
        {
            get
            {
                return this.accessibleObjectInstance;
            }
            set
            {
                this.accessibleObjectInstance = value;
            }
        }

        #endregion AccessibleObjectInstance

        #region ButtonSize

        internal Size ButtonSize
        {
            get
            {
                // The cached value is returned first, so a change made through SetTextSize after
                // caching has no effect.
                if ( false == this.buttonSize.IsEmpty )
                    return this.buttonSize;

                // The minimum is returned without being cached, so a text size supplied later is
                // still used.
                if ( this.textSize.IsEmpty )
                    return new Size( MessageBoxMetrics.ButtonArea_MinimumButtonWidth, MessageBoxMetrics.ButtonArea_MinimumButtonHeight );

                // Ten pixels of padding is added to each dimension. For example, text 80 wide
                // yields 90 unless the minimum width is larger.
                int width = Math.Max( this.textSize.Width + 10, MessageBoxMetrics.ButtonArea_MinimumButtonWidth );
                int height = Math.Max( this.textSize.Height + 10, MessageBoxMetrics.ButtonArea_MinimumButtonHeight );
                this.buttonSize = new Size( width, height );

                return this.buttonSize;
            }
        }

        #endregion ButtonSize

        #region CommandButtonSystemStrings
        /// <summary>
        /// The cache is created on first read, and every later read returns the same dictionary.
        /// </summary>
        private static Dictionary<MessageBoxButtonType, string> CommandButtonSystemStrings
        {
            get
            {
                if ( commandButtonSystemStrings == null )
                {
                    commandButtonSystemStrings = RetrieveOSButtonStringsDictionary();
                }
                return commandButtonSystemStrings;
            }
        }
        #endregion // CommandButtonSystemStrings

        #region Mnemonic

        internal char Mnemonic
        {
            get
            {
                return this.nmemonic;
            }
        }

        #endregion Mnemonic

        #region Text

        internal string Text
        {
            get
            {
                return this.text;
            }
        }

        #endregion Text

        #region Type

        internal MessageBoxButtonType Type
        {
            get
            {
                return this.type;
            }
        }

        #endregion Type

        #endregion Properties

        #region IDisposable Related

        /// <summary>
        /// Only the reference is released here; the accessible object itself is not disposed by
        /// this method.
        /// </summary>
        protected override void OnDispose()
        {
            if ( this.accessibleObjectInstance != null )
            {
                this.accessibleObjectInstance = null;
            }
        }

        #endregion IDisposable Related
    }
}
