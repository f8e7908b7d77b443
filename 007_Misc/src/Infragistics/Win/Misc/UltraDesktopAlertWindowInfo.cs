using System;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win.FormattedLinkLabel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Media;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Information about an <b>UltraDesktopAlert</b> window.
    /// </summary>
    /// <seealso cref="Infragistics.Win.Misc.UltraDesktopAlert"/>   
    public class UltraDesktopAlertWindowInfo : Infragistics.Shared.DisposableObject
    {
        object data = null;
        Image image = null;
        bool pinned = false;
        bool pinButtonVisible = false;
        object sound = null;

        UltraDesktopAlert owningDesktopAlert = null;

        Control desktopAlertWindow = null;

        string caption = string.Empty;
        string footerText = string.Empty;
        string key = string.Empty;
        string text = string.Empty;
        Screen screen = Infragistics.Win.Utilities.GetPrimaryScreen();
        ScreenPosition screenPosition = ScreenPosition.None;
        Point screenLocation = Point.Empty;
        Size calculatedSize = Size.Empty;

        DesktopAlertWindowAnimationManager animationManager = null;
        bool isInBeforeCloseHelper = false;
        bool isInAfterCloseHelper = false;

        DesktopAlertMetricsBase metrics = null;

        DesktopAlertButtonsCollectionBase visibleAlertButtons = null;

        UltraDesktopAlertResolvedPropertyCache desktopAlertPropertyCache = null;

        DesktopAlertWindowInfoDisposedHandler windowInfoDisposed;

        internal UltraDesktopAlertWindowInfo( UltraDesktopAlert desktopAlert, UltraDesktopAlertShowWindowInfo showWindowInfo )
        {
            if ( showWindowInfo == null )
                throw new ArgumentNullException( "showWindowInfo" );

            showWindowInfo.InitializeDesktopAlert( desktopAlert );

            this.InitializeFrom( showWindowInfo );
        }

        #region Public interface

        /// <summary>
        /// Returns the owning <see cref="UltraDesktopAlert"/>
        /// </summary>
        public UltraDesktopAlert DesktopAlert
        {
            get { return this.owningDesktopAlert; }
        }

        internal UltraDesktopAlertResolvedPropertyCache DesktopAlertPropertyCache
        {
            get
            {
                return this.desktopAlertPropertyCache;
            }
        }

        /// <summary>  
        /// Returns the desktop alert window.  
        /// </summary>  
        public Control DesktopAlertWindow
        {
            get
            {
                if ( this.desktopAlertWindow == null )
                {
                    this.desktopAlertWindow = new UltraDesktopAlertWindow( this );
                    this.desktopAlertWindow.Visible = false;
                }

                return this.desktopAlertWindow;
            }
        }

        internal UltraDesktopAlertWindow UltraDesktopAlertWindow
        {
            get { return this.DesktopAlertWindow as UltraDesktopAlertWindow; }
        }

        /// <summary>  
        /// Returns the caption that was displayed in the window.  
        /// </summary>  
        public string Caption
        {
            get { return this.caption; }
        }

        internal string CaptionResolved
        {
            get
            {
                return DesktopAlertPropertyCache.TreatCaptionAsLink ? DesktopAlertUtilities.TextToLink( this.Caption ) : this.Caption;
            }
        }

        /// <summary>  
        /// Returns the Data instance that was associated with the window.  
        /// </summary>  
        public object Data
        {
            get { return this.data; }
        }

        /// <summary>  
        /// Returns the footer text that was displayed in the window.  
        /// </summary>  
        public string FooterText
        {
            get { return this.footerText; }
        }

        internal string FooterTextResolved
        {
            get
            {
                return DesktopAlertPropertyCache.TreatFooterTextAsLink ? DesktopAlertUtilities.TextToLink( this.FooterText ) : this.FooterText;
            }
        }

        /// <summary>  
        /// Returns the Image instance that was displayed in the window.  
        /// </summary>  
        /// <value>Will be <b>null</b> if no image was displayed in the window.</value>
        /// <remarks>
        /// <para class="body">Use the <see cref="ImageResolved"/> property to test for a non-null, non-zero sized image.</para>
        /// </remarks>
        public Image Image
        {
            get { return this.image; }
        }

        /// <summary>  
        /// Convenience method. Returns the image that was displayed in the window.
        /// </summary>  
        public Image ImageResolved
        {
            get
            {
                Image image = null;

                if ( this.image != null )
                    image = this.image;
                else
                {
                    UltraDesktopAlert desktopAlert = this.DesktopAlert;
                    UltraDesktopAlertResolvedPropertyCache propCache = this.DesktopAlertPropertyCache;
                    if ( desktopAlert != null && propCache.ImageSizeResolved.IsEmpty == false )
                    {
                        AppearanceData imageAppData = new AppearanceData( );
                        AppearancePropFlags propFlags = AppearancePropFlags.Image;
                        desktopAlert.AppearanceManager.ResolveWindowAppearance( DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ClientArea, ref imageAppData, ref propFlags );

                        image = imageAppData.Image as Image;
                    }
                }

                return image;
            }
        }

        /// <summary>  
        /// Returns the key assigned to the window.  
        /// </summary>  
        public string Key
        {
            get { return this.key; }
        }

        internal bool HasKey
        {
            get { return this.key != null && this.key.Length > 0; }
        }

        /// <summary>  
        /// Gets/sets a value indicating whether the window is pinned in place.  
        /// </summary>  
        /// <value>When this property is set to <b>true</b> the window will not automatically close when the mouse is clicked on it.</value>      
        /// <seealso cref="PinButtonVisible"/>  
        /// <seealso cref="UltraDesktopAlert.ShowPinButton"/>  
        /// <seealso cref="UltraDesktopAlert.ShowPinButtonResolved"/> 
        public bool Pinned
        {
            get { return this.pinned; }
            set { this.SetPinnedHelper( value, true, true ); }
        }

        internal void SetPinnedHelper( bool newValue, bool updateUI, bool verifyAutoCloseTimer )
        {
            if ( newValue != this.pinned )
            {
                this.pinned = newValue;

                if ( updateUI && this.PinButtonVisible )
                {
                    UltraDesktopAlertWindow window = this.UltraDesktopAlertWindow;
                    UltraDesktopAlertWindowUIElement mainUIElement;
                    mainUIElement = window != null ? window.UIElement : null;

                    if ( mainUIElement != null )
                    {
                        PinButtonUIElement pinButtonUIElement = mainUIElement.GetDescendant( typeof( PinButtonUIElement ) ) as PinButtonUIElement;
                        if ( pinButtonUIElement != null )
                            pinButtonUIElement.DirtyChildElements( true );
                    }
                }

                // Re-start the AutoCloseTimer if the mouse is not actively over the window.
                //
                if ( verifyAutoCloseTimer )
                {
                    Point windowLocalMousePosition = this.desktopAlertWindow.PointToClient( Control.MousePosition );
                    if ( this.desktopAlertWindow.ClientRectangle.Contains( windowLocalMousePosition ) == false )
                        this.animationManager.InitializeAutoCloseTimer( true );
                }
            }
        }

        /// <summary>  
        /// Returns true if the pin button is displayed in the window.  
        /// </summary>  
        /// <seealso cref="Pinned"/>  
        /// <seealso cref="UltraDesktopAlert.ShowPinButton"/>  
        /// <seealso cref="UltraDesktopAlert.ShowPinButtonResolved"/> 
        public bool PinButtonVisible
        {
            get { return this.pinButtonVisible; }
        }

        /// <summary>  
        /// Returns the sound that was played when the window was shown.  
        /// </summary>  
        /// <seealso cref="UltraDesktopAlert.SoundEvent"/>  
        /// <seealso cref="UltraDesktopAlert.ShowDesktopAlert(object,string,string,Infragistics.Win.Misc.DesktopAlertButtonsCollection,string,string,System.Drawing.Image,bool,object,System.Windows.Forms.Screen)" />  
        public object Sound
        {
            get { return this.sound; }
        }

        /// <summary>  
        /// Returns the text that was displayed in the window.  
        /// </summary>  
        public string Text
        {
            get { return this.text; }
        }

        internal string TextResolved
        {
            get
            {
                return this.DesktopAlertPropertyCache.TreatTextAsLink ? DesktopAlertUtilities.TextToLink( this.Text ) : this.Text;
            }
        }

        /// <summary>  
        /// Returns the screen position where the window was displayed.  
        /// </summary>  
        /// <seealso cref="Infragistics.Win.Misc.ScreenPosition"/>  
        /// <seealso cref="UltraDesktopAlert.ScreenPosition"/>  
        /// <seealso cref="UltraDesktopAlert.ScreenPositionResolved"/>  
        /// <seealso cref="ScreenLocation"/>
        internal ScreenPosition ScreenPosition
        {
            get { return this.screenPosition; }
        }

        internal Point ScreenLocation
        {
            get
            {
                Point point = Point.Empty;

                Size windowSize = this.WindowSize;

                if ( this.screenPosition == ScreenPosition.Manual )
                {
                    point = this.screenLocation;

                    // Adjust the point to be with in the bounds of the containing screen.
                    DesktopAlertWindowLocationManager.VerifyScreenLocation( ref point, windowSize );
                }
                else
                    point = DesktopAlertWindowLocationManager.GetScreenLocation( this, this.screenPosition, windowSize, this.screen );

                return point;
            }
        }

        /// <summary>  
        /// Returns the <see cref="Screen"/> where the window was displayed.  
        /// </summary>  
        /// <seealso cref="Infragistics.Win.Misc.ScreenPosition"/>  
        /// <seealso cref="UltraDesktopAlert.ScreenPosition"/>  
        /// <seealso cref="UltraDesktopAlert.ScreenPositionResolved"/>  
        /// <seealso cref="ScreenLocation"/>
        internal Screen Screen
        {
            get { return this.screen; }
        }

        /// <summary>  
        /// Returns the bounds of the window.  
        /// </summary>  
        public Rectangle Bounds
        {
            get
            {
                if ( this.animationManager == null )
                    return Rectangle.Empty;

                return new Rectangle( this.animationManager.Location, this.WindowSize );
            }
        }

        internal DesktopAlertWindowAnimationManager AnimationManager
        {
            get
            {
                if ( this.animationManager == null )
                    this.animationManager = new DesktopAlertWindowAnimationManager( this );

                return this.animationManager;
            }
        }

        internal DesktopAlertMetricsBase Metrics
        {
            get
            {
                if ( this.metrics == null )
                {
                    bool isOffice2007Style = this.owningDesktopAlert.IsOffice2007Style;
                    if ( isOffice2007Style )
                        this.metrics = new Office2007Metrics( this );
                    else
                        this.metrics = new WindowsLiveMessengerMetrics( this );
                }

                return this.metrics;
            }
        }

        internal Size WindowSize
        {
            get
            {
                if ( this.calculatedSize == Size.Empty )
                {
                    DesktopAlertMetricsBase metrics = this.Metrics;
                    this.calculatedSize = metrics.WindowSize;
                }

                return this.calculatedSize;
            }
        }

        internal bool AutoCloseResolved
        {
            get
            {
                UltraDesktopAlertResolvedPropertyCache cache = this.DesktopAlertPropertyCache;
                return this.pinned == false && cache.AutoCloseResolved;
            }
        }

        internal DesktopAlertButtonsCollectionBase VisibleAlertButtons
        {
            get
            {
                UltraDesktopAlert desktopAlert = this.DesktopAlert;

                if ( this.visibleAlertButtons == null )
                    return desktopAlert.VisibleAlertButtons;

                return this.visibleAlertButtons;
            }
        }

        internal bool IsAnimating
        {
            get
            {
                return this.animationManager != null && this.animationManager.IsAnimating;
            }
        }

        /// <summary>  
        /// Closes the window.  
        /// </summary>  
        /// <seealso cref="UltraDesktopAlert.DesktopAlertClosing"/>  
        /// <seealso cref="UltraDesktopAlert.DesktopAlertClosed"/> 
        public void Close( )
        {
            this.BeforeCloseHelper( DesktopAlertCloseReason.Programmatic );
        }

        // Fires the closing event with the given close reason; also used when the
        // user closes the window via the close button.
        //
        internal void BeforeCloseHelper( DesktopAlertCloseReason closeReason )
        {
            // Prevent infinite recursion if the Form.Close is called in the disposed handler
            if ( this.isInBeforeCloseHelper )
                return;

            try 
            { 
                this.isInBeforeCloseHelper = true;

                UltraDesktopAlert desktopAlert = this.DesktopAlert;
                UltraDesktopAlertResolvedPropertyCache propCache = this.DesktopAlertPropertyCache;

                DesktopAlertWindowAnimationManager animMgr = this.AnimationManager;

                // Calculate doHideAnimation up front so that it doesn't
                // get skipped if the event gets cancelled
                //
                bool doHideAnimation = closeReason == DesktopAlertCloseReason.AutoCloseTimerElapsed &&
                    propCache.AnimationStyleAutoCloseResolved != AnimationStyle.None;

                // Fire the 'Closing' event
                //
                DesktopAlertClosingEventArgs e = new DesktopAlertClosingEventArgs( this, closeReason );
                desktopAlert.EventManager.FireEvent( DesktopAlertEventIds.DesktopAlertClosing, e );

                // If the close was cancelled, show this window again.
                //
                // If we're disposing, we can't cancel the event, or else subsequently trying to access
                // Form.Handle or using Form.BeginInvoke will result in various InvalidOperationExceptions.
                bool cancelCloseHelper = e.Cancel && ( closeReason != DesktopAlertCloseReason.Disposed );

                if ( cancelCloseHelper )
                {
                    // Restart the animation
                    animMgr.Start( AnimationSequence.ImmediateShow );
                }
                else if ( doHideAnimation )
                {
                    // If we're going to do a hide animation we need to stop our timer first.
                    animMgr.Stop( );
                    // The timer tick will raise the AfterClose event after the animation completes.
                }
                else
                {
                    this.AfterCloseHelper( );
                }
            }
            finally
            { 
                this.isInBeforeCloseHelper = false;
            }
        }

        internal void AfterCloseHelper( )
        {
            // Prevent infinite recursion if the Form.Close is called in the disposed handler
            if ( this.isInAfterCloseHelper )
                return;
            try
            {
                this.isInAfterCloseHelper = true;

                UltraDesktopAlert desktopAlert = this.DesktopAlert;

                // Close the window with a fade animation, if applicable.
                //
                this.UltraDesktopAlertWindow.Close( );

                // Fire the 'Closed' event
                //
                DesktopAlertClosedEventArgs e = new DesktopAlertClosedEventArgs( this );
                desktopAlert.EventManager.FireEvent( DesktopAlertEventIds.DesktopAlertClosed, e );
            }
            finally
            {
                this.Dispose();

                this.isInAfterCloseHelper = true;
            }
        }

        /// <summary>  
        /// Initiates the show animation  
        /// </summary>   
        internal void Show( )
        {
            UltraDesktopAlert desktopAlert = this.DesktopAlert;
            UltraDesktopAlertResolvedPropertyCache propCache = this.DesktopAlertPropertyCache;

            // Select the type of animation sequence we'll use to show this alert.
            //
            AnimationStyle showAnimationStyle = propCache.AnimationStyleShowResolved;
            AnimationSequence showSequence = ( showAnimationStyle != AnimationStyle.None ) ?
                AnimationSequence.GradualShow : AnimationSequence.ImmediateShow;

            DesktopAlertWindowInfoManager windowInfoManager = desktopAlert.WindowInfoManager;
            try
            {
                if ( false == propCache.AllowMultipleWindows )
                    windowInfoManager.CloseAll( );

                windowInfoManager.Register( this );

                DesktopAlertWindowAnimationManager animMgr = this.AnimationManager;

                // Check if the window info has been disposed.
                if ( this.Disposed )
                    return;

                // Initiate the animations.
                animMgr.CreateWindowImage( );
                this.PlaySound( );
                animMgr.Start( showSequence );
            }
            catch ( Exception e )
            {
                Dispose( );

                throw e;
            }
        }

        private void PlaySound( )
        {
            object sound = this.Sound;
            if ( sound != null )
            {
                SoundPlayer plingPlayer = null;

                bool isSystemSound = sound is SystemSound || sound is SystemSounds || sound is SoundEvents;

                if ( sound is string || sound is Stream )
                {
                    try
                    {
                        if ( sound is string )
                            plingPlayer = new SoundPlayer( sound as string );
                        else
                            plingPlayer = new SoundPlayer( sound as Stream );

                        plingPlayer.Play( );
                        plingPlayer.Dispose( );

                        isSystemSound = false;
                    }
                    catch
                    {
                        sound = SystemSounds.Beep;
                        isSystemSound = true;
                    }
                }

                if ( isSystemSound )
                {
                    SystemSound systemSound = null;

                    if ( sound is SoundEvents )
                    {
                        SoundEvents soundEvent = (SoundEvents)sound;
                        switch ( soundEvent )
                        {
                            case SoundEvents.Asterisk:
                                systemSound = SystemSounds.Asterisk;
                                break;
                            case SoundEvents.Exclamation:
                                systemSound = SystemSounds.Exclamation;
                                break;
                            case SoundEvents.Hand:
                                systemSound = SystemSounds.Hand;
                                break;
                            case SoundEvents.Question:
                                systemSound = SystemSounds.Question;
                                break;
                            default:
                                systemSound = SystemSounds.Beep;
                                break;
                        }
                    }
                    else
                        systemSound = sound as SystemSound;

                    if ( systemSound != null )
                        systemSound.Play( );
                }
            }
        }

        #endregion Public interface

        #region Internal interface

        internal void InitializeFrom( UltraDesktopAlertShowWindowInfo showWindowInfo )
        {
            this.owningDesktopAlert = showWindowInfo.DesktopAlert;
            this.caption = showWindowInfo.Caption;
            this.data = showWindowInfo.Data;
            this.footerText = showWindowInfo.FooterText;
            this.key = showWindowInfo.Key;
            this.image = showWindowInfo.Image;
            this.pinned = showWindowInfo.Pinned;
            this.pinButtonVisible = showWindowInfo.PinButtonVisible;
            this.sound = showWindowInfo.Sound;
            this.text = showWindowInfo.Text;
            this.screen = showWindowInfo.Screen;
            this.screenLocation = showWindowInfo.ScreenLocation;
            this.screenPosition = showWindowInfo.ScreenPositionResolved;
            this.visibleAlertButtons = showWindowInfo.HasCreatedVisibleAlertButtonsCollection ? showWindowInfo.VisibleAlertButtons : null;

            this.desktopAlertPropertyCache = new UltraDesktopAlertResolvedPropertyCache( this.owningDesktopAlert );
        }

        protected override void OnDispose( )
        {
            UltraDesktopAlertWindow desktopAlertWindow = this.UltraDesktopAlertWindow;
            if ( desktopAlertWindow != null )
            {
                desktopAlertWindow.Close( );
                desktopAlertWindow.Dispose( );

                this.desktopAlertWindow = null;
            }

            if ( this.animationManager != null )
                this.animationManager.Dispose( );

            if ( this.windowInfoDisposed != null )
                this.windowInfoDisposed( this );
        }

        internal void Move( Point screenPos ) 
        {
            Size windowSize = this.WindowSize;

            DesktopAlertWindowLocationManager.VerifyScreenLocation( ref screenPos, windowSize, true );

            UltraDesktopAlertWindow window = this.UltraDesktopAlertWindow;
            if ( window != null )
            {
                // When tiling multiple windows, only move the window if the potential
                // new position doesn't overlap any other windows.
                bool checkOverlap = this.DesktopAlertPropertyCache.TileMultipleWindows;
                if  ( checkOverlap == false || 
                      DesktopAlertWindowLocationManager.VerifyNoOverlap( ref screenPos, windowSize, this, 
                            this.DesktopAlert.WindowInfoManager.WindowInfoList, false ) )
                {
                    this.AnimationManager.Location = screenPos;

                    window.MoveWindow( screenPos );
                }
            }
        }

        internal FormattedTextLinkStatus GetLinkStatus( DesktopAlertLinkType linkType )
        {
            string text = string.Empty;

            switch ( linkType )
            {
                case DesktopAlertLinkType.Caption: text = this.CaptionResolved; break;
                case DesktopAlertLinkType.Text: text = this.TextResolved; break;
                case DesktopAlertLinkType.Footer: text = this.FooterTextResolved; break;
            }

            if ( text.Length > 0 )
            {
                try
                {
                    ParsedFormattedTextValue parsedTextValue = new ParsedFormattedTextValue( text );

                    return parsedTextValue.IsLink ? FormattedTextLinkStatus.IsLink :
                            parsedTextValue.ContainsLink ? FormattedTextLinkStatus.HasLink :
                            FormattedTextLinkStatus.NoLink;
                }
                catch
                {
                }
            }

            return FormattedTextLinkStatus.NoLink;
        }

        internal event DesktopAlertWindowInfoDisposedHandler WindowInfoDisposed
        {
            add { this.windowInfoDisposed += value; }
            remove { this.windowInfoDisposed -= value; }
        }
        
        #endregion Internal interface
    }
}
