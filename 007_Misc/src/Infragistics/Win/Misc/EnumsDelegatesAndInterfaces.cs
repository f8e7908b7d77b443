namespace Infragistics.Win.Misc {
    
    public enum TilePanelPropertyIds {
        
        AllowMoving = 0,
        
        AnimationsEnabled = 1,
        
        Appearance = 2,
        
        Appearances = 3,
        
        BorderStyle = 4,
        
        Caption = 5,
        
        CloseButtonAppearance = 6,
        
        CloseButtonHotTrackAppearance = 7,
        
        Control = 8,
        
        DropAreaAppearance = 9,
        
        DropAreaBorderStyle = 10,
        
        EmptyTileAreaAppearance = 11,
        
        EmptyTileAreaBorderStyle = 12,
        
        HeaderAppearance = 13,
        
        HeaderExtent = 14,
        
        HeaderPosition = 15,
        
        ImageList = 16,
        
        LargeTileOrientation = 17,
        
        LargeTilePosition = 18,
        
        LargeTiles = 19,
        
        MaximumColumns = 20,
        
        MaximumVisibleLargeTiles = 21,
        
        MaximumRows = 22,
        
        MaximumSize = 23,
        
        MinimumColumns = 24,
        
        MinimumTileSize = 25,
        
        MinimumRows = 26,
        
        PositionInNormalMode = 27,
        
        ScrollBarLook = 28,
        
        Settings = 29,
        
        ShowCloseButton = 30,
        
        ShowTileShadow = 31,
        
        ShowStateChangeButton = 32,
        
        State = 33,
        
        StateChangeButtonLargeAppearance = 34,
        
        StateChangeButtonLargeHotTrackAppearance = 35,
        
        StateChangeButtonNormalAppearance = 36,
        
        StateChangeButtonNormalHotTrackAppearance = 37,
        
        Tiles = 38,
        
        TileSettings = 39,
    }
    
    public enum TileState {
        
        Normal = 0,
        
        Large = 1,
    }
    
    public delegate void TileStateChangedEventHandler(object sender, TileStateChangedEventArgs e);
    
    public delegate void TileStateChangingEventHandler(object sender, TileStateChangingEventArgs e);
    
    public enum UltraNavigationBarAction {
        
        ActivateFirstLocation = 0,
        
        ActivateLastLocation = 1,
        
        ActivateNextLocation = 2,
        
        ActivatePreviousLocation = 3,
        
        ExpandActiveLocation = 4,

        SelectActiveLocation = 5,

        OpenPreviousLocationsDropDownList = 6,

        CloseLocationsDropDownList = 7,

        CollapseExpandedLocation = 7,
        
        ClosePreviousLocationsDropDownList = 8,

        PageUp = 9,

        PageDown = 10,

        EnterEditMode = 11,

        ExitEditModeCommit = 12,
        
        ExitEditModeCancel = 13,
    }
    
    [System.FlagsAttribute()]
    public enum UltraNavigationBarStates : long {
        
        None = 0,
        
        InEditMode = 1,
        
        LocationActive = 2,
        
        LocationExpanded = 4,
        
        FirstLocationButtonActive = 8,
        
        LastLocationButtonActive = 16,
        
        FirstLocationListItemActive = 32,
        
        LastLocationListItemActive = 64,
        
        ExpandedLocationHasSelectedLocation = 128,
        
        PreviousLocationsDropDownVisible = 256,
        
        PreviousLocationsDropDownHasSelectedItem = 512,
        
        ActiveLocationHasDropDownButton = 1024,
        
        EditorHasText = 2048,
        
        HasPreviousLocations = 4096,

        [System.ComponentModel.BrowsableAttribute(false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HotTracking = 8192,
    }
    
    internal enum UltraSplitterEventID {
        
        SplitterDragStart = 0,
        
        SplitterDragging = 1,
        
        SplitterDragCompleted = 2,

        SplitterDragCancelled = 3,
    }

    public delegate void ValidatingHandler(object sender, ValidatingEventArgs e);
    
    public delegate void ValidationErrorHandler(object sender, ValidationErrorEventArgs e);
    
    public enum ValidationStatus {
        
        Valid = 0,
        
        ValueNullOrEmpty = 1,
        
        ConditionFailure = 2,
        
        ConversionFailure = 3,
        
        EditorValueInvalid = 4,
        
        ProgrammaticFailure = 5,
    }
    
    public enum ValidationTrigger {
        
        Default = 0,
        
        OnValidating = 1,
        
        OnPropertyValueChanged = 2,
        
        Programmatic = 3,
    }
    
    public enum ValidatorEventIds {

        Undefined = 0,
        
        Validating = 1,
        
        ValidationError = 2,

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        LastEventId = 2,
    }
    
    public enum ValidatorPropertyIds {

        Undefined = 0,

        ErrorAppearance = 1,
        
        ErrorImageAlignment = 2,
        
        ErrorImageBlinkRate = 3,
        
        ErrorImageBlinkStyle = 4,
        
        ErrorImagePadding = 5,
        
        ErrorImageSize = 6,
        
        ErrorImageTransparentColor = 7,

        MessageBoxIcon = 8,

        NotificationSettings = 9,
        
        ValidationSettings = 10,
        
        ValidationGroups = 11,
        
        ValidationGroup = 12,
        
        Validator = 13,
        
        ValidationTrigger = 14,
        
        ValidationGroupAdded = 15,
        
        ValidationGroupRemoved = 16,
        
        ValidationGroupsCollectionCleared = 17,

        Enabled = 18,
        
        Action = 19,
        
        Caption = 20,

        Image = 21,
        
        Sound = 22,

        Text = 23,
        
        DataType = 24,
        
        EmptyValueCriteria = 25,

        IsRequired = 26,
        
        RetainFocusOnError = 27,
        
        Condition = 28,

        ValidationPropertyName = 29,

        MergeErrorAppearanceCriteria = 30,
    }
    
    internal enum VistaColorization {
        
        Default,
        
        Graphite,
        
        Blue,
        
        Teal,
        
        Red,
        
        Orange,
        
        Pink,
        
        Frost,
        
        UseOsSetting,
    }
}

namespace Infragistics.Win.Misc.CommonControls {

    public enum AnimationType {
        
        AviFile = 0,
        
        FindFolder = 0x96,
        
        FindFile = 0x97,
        
        FindComputer = 0x98,
        
        FileCopy = 0xa1,
        
        FileMove = 0xa0,
        
        FileDeleteToRecycle = 0xa2,
        
        EmptyRecycleBin = 0xa3,
        
        FileDelete = 0xa4,
    }
    
    [System.FlagsAttribute()]
    public enum CommonControlClasses {
        
        ListViewClasses = 0x00000001,
        TreeViewClasses = 0x00000002,
        BarClasses = 0x00000004,
        TabClasses = 0x00000008,
        UpDownClass = 0x00000010,
        ProgressClass = 0x00000020,
        HotKeyClass = 0x00000040,
        AnimateClass = 0x00000080,
        Win95Classes = 0x000000ff,
        DateClasses = 0x00000100,
        UserExClasses = 0x00000200,
        CoolClasses = 0x00000400,
        InternetClasses = 0x00000800,
        PageScrollClasses = 0x00001000,
        NativeFontControlClasses = 0x00002000,
        StandardClasses = 0x00004000,
        LinkClass = 0x00008000,
    }

    internal interface IAutoScrollContainerPanelUnsafe {
        void InternalAdjustFormScrollbars(bool enable);
        System.Drawing.Point InternalScrollToControl(System.Windows.Forms.Control activeControl);
        void InternalWndProc(ref System.Windows.Forms.Message m);
    }

    internal interface IAutoScrollControl {
        void DirtyControlElement();
        bool AutoScroll { get; set; }
        System.Windows.Forms.AutoSizeMode AutoSizeMode { get; set; }
        System.Windows.Forms.Control Control { get; }
        Infragistics.Win.ControlUIElementBase ControlElement { get; }
        bool HasMultipleScrollRegions { get; }
        bool HasScrollBarLook { get; }
        Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; }
        string Name { get; }
        System.Windows.Forms.RightToLeft RightToLeft { get; }
    }
}

namespace Infragistics.Win.Misc.TilePanel.UIActionNotification {
    
    public interface IUIActionNotifier {
        
        event TileHeaderButtonClickedHandler TileHeaderButtonClicked;
        
        event TileHeaderButtonClickingHandler TileHeaderButtonClicking;
    }

    public delegate void TileHeaderButtonClickedHandler(object sender, TileHeaderButtonClickedEventArgs args);
    
    public delegate void TileHeaderButtonClickingHandler(object sender, TileHeaderButtonClickingEventArgs args);
    
    internal enum TilePanelUINotification {
        
        TileHeaderButtonClicked,
        
        TileHeaderButtonClicking,
    }
}

namespace Infragistics.Win.Misc.UltraWinDesktopAlert {
    
    internal delegate void DesktopAlertWindowInfoDisposedHandler(UltraDesktopAlertWindowInfo windowInfo);

    internal enum ImageName {
        Default_Image_32,
        Default_Button_16,
        Default_Caption_16,
        PinButton,
        UnpinButton,
        GripIndicator,
        CloseButton_Office2007,
        CloseButton_WindowsLiveMessenger,
        DropDownButton,
        ButtonContent,
        FlushLeftImage,
        FlushRightImage,
        Image48,
    }
    
    internal enum UltraDesktopAlertApplicationStylingCustomProperty {
        Style,
        MainImageAreaBorderColor,
    }
    
    internal enum UltraDesktopAlertApplicationStylingRole {
        DesktopAlertLink,
        DesktopAlertCaptionLink,
        DesktopAlertTextLink,
        DesktopAlertFooterTextLink,
        DesktopAlertButton,
        DesktopAlertCloseButton,
        DesktopAlertDropDownButton,
        DesktopAlertPinButton,
        DesktopAlertGripArea,
        DesktopAlertCaptionArea,
        DesktopAlertControlArea,
    }
}

namespace Infragistics.Win.Misc.UltraWinNavigationBar {
    
    public delegate void ActionButtonClickedHandler(object sender, ActionButtonEventArgs e);
    
    public delegate void ActionButtonToolTipDisplayingHandler(object sender, ActionButtonToolTipDisplayingEventArgs e);
    
    public delegate void ActiveLocationChangedHandler(object sender, ActiveLocationChangedEventArgs e);
    
    public delegate void ActiveLocationChangingHandler(object sender, ActiveLocationChangingEventArgs e);
    
    public delegate void EnteredEditModeHandler(object sender, EditModeEventArgs e);
    
    public delegate void EnteringEditModeHandler(object sender, CancelableEditModeEventArgs e);
    
    public enum EventGroups {
        
        AllEvents,
        
        BeforeEvents,
        
        AfterEvents,
    }
    
    public delegate void ExitedEditModeHandler(object sender, EditModeEventArgs e);
    
    public delegate void ExitingEditModeHandler(object sender, ExitingEditModeEventArgs e);

    internal interface IAccessibleEntity {

        bool Focused { get; }
        bool Visible { get; }
        bool Expanded { get; }
        bool Collapsed { get; }
        bool Pressed { get; }
        bool HotTracked { get; }

        System.Windows.Forms.AccessibleRole AccessibleRole { get; }
        string Name { get; }
        string DisplayName { get; }
        string Description { get; }
        string DefaultAction { get; }

        void DoDefaultAction();

    }

    internal interface ISubObjectOwner {

        UltraNavigationBar Control { get; }

        void DirtyLocationTextButtonMetrics();

    }


    internal enum ImageName : int {

        Undefined = -1,
        Folder = 0,
        ChevronLeft = 1,
        DropDownButtonDown = 2,
        DropDownButtonRight = 3,
        PreviousLocationsDropDown = 4,
        PreviousLocationsDropDownEditMode = 5,
        ChevronDown = 6,
        TriangleDown = 7,
        TriangleUp = 8,
        EditModeMinimizeSelectedExpandedArea = 9,
        ExpandedAreaArrow = 10,
    }

    public delegate void InitializeLocationsHandler(object sender, InitializeLocationsEventArgs e);
    
    public delegate void LocationCollapsedHandler(object sender, LocationCollapsedEventArgs e);
    
    public delegate void LocationExpandedHandler(object sender, LocationExpandedEventArgs e);
    
    public delegate void LocationExpandingHandler(object sender, LocationExpandingEventArgs e);
    
    public delegate void LocationToolTipDisplayingHandler(object sender, LocationToolTipDisplayingEventArgs e);
    
    public delegate void NavigationPathParseErrorHandler(object sender, NavigationPathParseErrorEventArgs e);
    
    public delegate void SelectedLocationChangedHandler(object sender, SelectedLocationChangedEventArgs e);
    
    public delegate void SelectedLocationChangingHandler(object sender, SelectedLocationChangingEventArgs e);
    
    public delegate void ToolTipDisplayingHandler(object sender, ToolTipDisplayingEventArgs e);

    internal enum UltraNavigationBarApplicationStylingCustomProperty : int {
        BaseColor,
    }

    internal enum UltraNavigationBarApplicationStylingRole : int {

        /// <summary>
        ///  The Style for a ButtonElement.
        /// </summary>
        NavigationBarButton,

        /// <summary>
        /// The style for a LocationTextButtonUIElement.
        /// </summary>
        NavigationBarLocationTextButton,

        /// <summary>
        /// The style for a LocationDropDownButtonUIElement.
        /// </summary>
        NavigationBarLocationDropDownButton,

        /// <summary>
        /// The style for a ClickableText.
        /// </summary>
        NavigationBarLocationButton,

        /// <summary>
        /// The style for a LocationListItemUIElement.
        /// </summary>
        NavigationBarLocationListItem,

        /// <summary>
        /// The style for a PreviousLocationsDropDownButtonUIElement.
        /// </summary>
        NavigationBarPreviousLocationsDropDownButton,

        /// <summary>
        /// The style for a FooterLocationsDropDown which is used for displaying the PreviousLocationsList
        /// and the LocationsList.
        /// </summary>
        NavigationBarPreviousLocationsDropDownList,

        /// <summary>
        /// The style for a FooterLocationsDropDown which is used for displaying the PreviousLocationsList
        /// and the LocationsList.
        /// </summary>
        NavigationBarLocationsDropDownList,

        /// <summary>
        /// The style for a LocationTextEditorClickAreaUIElement.
        /// </summary>
        NavigationBarEditModeClickArea,

        /// <summary>
        /// The style for a ButtonElement.
        /// </summary>
        NavigationBarSelectedLocationImageArea,

        /// <summary>
        /// The style for an ActionButtonUIElement.
        /// </summary>
        NavigationBarActionButton,

        /// <summary>
        /// The style for the UltraNavigationBarControlUIElement.
        /// </summary>
        NavigationBarControlArea,
}

    public enum UltraNavigationBarEventIds {

        MouseEnterElement = 0,
        MouseLeaveElement = 1,

        ActionButtonClicked = 2,
        EnteringEditMode = 3,
        EnteredEditMode = 4,
        ExitingEditMode = 5,
        ExitedEditMode = 6,
        InitializeLocations = 7,
        ActiveLocationChanging = 8,
        ActiveLocationChanged = 9,
        LocationExpanding = 10,
        LocationExpanded = 11,
        SelectedLocationChanging = 12,
        SelectedLocationChanged = 13,
        NavigationPathParseError = 14,

        LocationCollapsed = 15,
        LocationToolTipDisplaying = 16,
        ActionButtonToolTipDisplaying = 17,

        PreviousLocationsDropDownButtonToolTipDisplaying = 18,


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        LastEventId = 18
    }

}

namespace Infragistics.Win.Printing {

    /// <summary>
    /// Specifies the type of cursor for the preview.
    /// </summary>
    internal enum CursorType {
        /// <summary>
        /// The dynamic zoom cursor type.
        /// </summary>
        DynamicZoom,

        /// <summary>
        /// The open hand cursor type.
        /// </summary>
        HandOpen,

        /// <summary>
        /// The closed hand cursor type.
        /// </summary>
        HandClosed,

        /// <summary>
        /// The snapshot cursor type.
        /// </summary>
        SnapShot,

        /// <summary>
        /// The zoom in cursor type.
        /// </summary>
        ZoomIn,

        /// <summary>
        /// The zoom out cursor type.
        /// </summary>
        ZoomOut,

        /// <summary>
        /// The zoom not allowed cursor type.
        /// </summary>
        ZoomNotAllowed,
    }

    /// <summary>
    /// Specifies the various dirty states for metrics.
    /// </summary>
    [System.Flags]
    internal enum MetricsDirtyStates {
        /// <summary>
        /// None of the states are dirty.
        /// </summary>
        None = 0,

        /// <summary>
        /// The page number size info state is dirty.
        /// </summary>
        PageNumberSizeInfo = (1 << 0),

        /// <summary>
        /// The client area size info state is dirty.
        /// </summary>
        ClientAreaSizeInfo = (1 << 1),

        /// <summary>
        /// The preview rows state is dirty.
        /// </summary>
        PreviewRows = (1 << 2),

        /// <summary>
        /// The horizontal scroll info is dirty.
        /// </summary>
        HorzScrollInfo = (1 << 4),

        /// <summary>
        /// The vertical scroll info is dirty.
        /// </summary>
        VertScrollInfo = (1 << 5),

        /// <summary>
        /// The horizontal and vertical scroll info states are dirty.
        /// </summary>
        ScrollInfo = HorzScrollInfo | VertScrollInfo,

        /// <summary>
        /// The Layout related metrics are dirty.
        /// </summary>
        Layout = PreviewRows | ScrollInfo,

        /// <summary>
        /// The Ruler info is dirty.
        /// </summary>
        RulerInfo = 1 << 6,

        /// <summary>
        /// All the states are dirty.
        /// </summary>
        All = -1
    }

    /// <summary>
    /// Specifies the display style for page numbers.
    /// </summary>
    public enum PageNumberDisplayStyle {
        /// <summary>
        /// Specifies the default display style.
        /// </summary>
        Default,

        /// <summary>
        /// Specifies the page number to be displayed to the left of each row.
        /// </summary>
        LeftOfRow,

        /// <summary>
        /// Specifies the page number to be displayed below each previewed page.
        /// </summary>
        BelowEachPage,

        /// <summary>
        /// Specifies no page number display.
        /// </summary>
        None
    }

    /// <summary>
    /// Mouse action for the preview.
    /// </summary>
    public enum PreviewMouseAction {
        /// <summary>
        /// Specifies no activity.
        /// </summary>
        None,

        /// <summary>
        /// Specifies handtool mode.
        /// </summary>
        Hand,

        /// <summary>
        /// Specifies snapshot mode.
        /// </summary>
        Snapshot,

        /// <summary>
        /// Specifies dynamiczoom mode.
        /// </summary>
        DynamicZoom,

        /// <summary>
        /// Specifies zoomout mode.
        /// </summary>
        ZoomOut,

        /// <summary>
        /// Specifies zoomin mode.
        /// </summary>
        ZoomIn
    }

    /// <summary>
    /// Specifies the various display styles for rulers.
    /// </summary>
    internal enum RulerDisplayStyle {
        /// <summary>
        /// No ruler will be displayed.
        /// </summary>
        None,

        /// <summary>
        /// Specifies that rulers will be displayed only for the current page.
        /// </summary>
        CurrentPage,
    }

    /// <summary>
    /// Specifies the various units for rulers.
    /// </summary>
    internal enum RulerUnit {
        /// <summary>
        /// Specifies the default ruler unit.
        /// </summary>
        Default,

        /// <summary>
        /// Specifies inches.
        /// </summary>
        Inches,

        /// <summary>
        /// Specifies centimeters.
        /// </summary>
        Centimeters,

        /// <summary>
        /// Specifies millimeters.
        /// </summary>
        Millimeters,

        /// <summary>
        /// Specifies points.
        /// </summary>
        Points,

        /// <summary>
        /// Specifies picas.
        /// </summary>
        Picas,

        /// <summary>
        /// Specifies pixels.
        /// </summary>
        Pixels
    }

    /// <summary>
    /// Specifies the various actions for a ultra print preview control.
    /// </summary>
    public enum UltraPrintPreviewControlAction {
        /// <summary>
        /// Scroll to the next page.
        /// </summary>
        ScrollPageDown = 1,

        /// <summary>
        /// Scroll to the previous page.
        /// </summary>
        ScrollPageUp = 2,

        /// <summary>
        /// Scroll to the top.
        /// </summary>
        ScrollToTop = 3,

        /// <summary>
        /// Scroll to the bottom.
        /// </summary>
        ScrollToBottom = 4,

        /// <summary>
        /// Scroll down.
        /// </summary>
        ScrollDown = 5,

        /// <summary>
        /// Scroll up.
        /// </summary>
        ScrollUp = 6,

        /// <summary>
        /// Scroll to the left page.
        /// </summary>
        ScrollPageLeft = 7,

        /// <summary>
        /// Scroll to the right page.
        /// </summary>
        ScrollPageRight = 8,

        /// <summary>
        /// Scroll to the left.
        /// </summary>
        ScrollToLeft = 9,

        /// <summary>
        /// Scroll to the right.
        /// </summary>
        ScrollToRight = 10,

        /// <summary>
        /// Scroll left.
        /// </summary>
        ScrollLeft = 11,

        /// <summary>
        /// Scroll right.
        /// </summary>
        ScrollRight = 12,

        /// <summary>
        /// Zoom out.
        /// </summary>
        ZoomOut = 13,

        /// <summary>
        /// Zoom in.
        /// </summary>
        ZoomIn = 14,

        /// <summary>
        /// Go to the previous view in the history.
        /// </summary>
        PreviousView = 15,

        /// <summary>
        /// Go to the next view in the history.
        /// </summary>
        NextView = 16,

        /// <summary>
        /// Clear the view history.
        /// </summary>
        ClearViewHistory = 17,

        /// <summary>
        /// Scroll to the first page.
        /// </summary>
        ScrollToFirstPage = 18,

        /// <summary>
        /// Scroll to the last page.
        /// </summary>
        ScrollToLastPage = 19,

        /// <summary>
        /// Scroll to the previous page.
        /// </summary>
        ScrollToPreviousPage = 20,

        /// <summary>
        /// Scroll to the next page.
        /// </summary>
        ScrollToNextPage = 21
    }

    /// <summary>
    /// Specifies the various property ids of the UltraPrintPreviewControl.
    /// </summary>
    public enum UltraPrintPreviewControlPropertyIds {
        /// <summary>
        /// Identifies the Document property.
        /// </summary>
        Document = 0,

        /// <summary>
        /// Identifies the UseAntiAlias property
        /// </summary>
        UseAntiAlias = 1,

        /// <summary>
        /// Identifies the PreviewControl property.
        /// </summary>
        PreviewControl,

        /// <summary>
        /// Identifies the ZoomMode property.
        /// </summary>
        ZoomMode,

        /// <summary>
        /// Identifies the Zoom property.
        /// </summary>
        Zoom,

        /// <summary>
        /// Identifies the Columns property.
        /// </summary>
        Columns,

        /// <summary>
        /// Identifies the Rows property.
        /// </summary>
        Rows,

        /// <summary>
        /// Identifies the PageNumberDisplayStyle property.
        /// </summary>
        PageNumberDisplayStyle,

        /// <summary>
        /// Identifies the BorderStyle proeprty.
        /// </summary>
        BorderStyle,

        /// <summary>
        /// Identifies the ShowHorizontalScrollBar property.
        /// </summary>
        ShowHorizontalScrollBar,

        /// <summary>
        /// Identifies the ShowVerticalScrollBar property.
        /// </summary>
        ShowVerticalScrollBar,

        /// <summary>
        /// Identifies the Appearance property.
        /// </summary>
        Appearance,

        /// <summary>
        /// Identifies the PageAppearance property.
        /// </summary>
        PageAppearance,

        /// <summary>
        /// Identifies the ScrollBarLook property.
        /// </summary>
        ScrollBarLook,

        /// <summary>
        /// Identifies the AcceptsFocus property.
        /// </summary>
        AcceptsFocus,

        /// <summary>
        /// Identifies the ScrollMode property.
        /// </summary>
        ScrollMode,

        /// <summary>
        /// Identifies the ScrollTipStyle property.
        /// </summary>
        ScrollTipStyle,

        /// <summary>
        /// Identifies the PreviewMouseAction property.
        /// </summary>
        MouseAction,

        /// <summary>
        /// Identifies the DisplayPreviewStatus property.
        /// </summary>
        DisplayPreviewStatus,

        /// <summary>
        /// Identifies the AutoGeneratePreview property.
        /// </summary>
        AutoGeneratePreview,

        /// <summary>
        /// Identifies the MousePanning property.
        /// </summary>
        MousePanning,

        /// <summary>
        /// Identifies the MaximumPreviewPages property.
        /// </summary>
        MaximumPreviewPages,

        /// <summary>
        /// Identifies the UltraPrintPreviewControlSettings property.
        /// </summary>
        Settings,

        /// <summary>
        /// Identifies the PageNumberAppearance property.
        /// </summary>
        PageNumberAppearance,

        /// <summary>
        /// Identifies the ViewBoxAppearance property.
        /// </summary>
        ViewBoxAppearance,

        /// <summary>
        /// Identifies the CurrentPageNumberAppearance property.
        /// </summary>
        CurrentPageNumberAppearance,

        /// <summary>
        /// Identifies the CurrentPageAppearance property.
        /// </summary>
        CurrentPageAppearance,

        /// <summary>
        /// Identifies the CurrentPreviewPageNumberAppearance property.
        /// </summary>
        CurrentPreviewPageNumberAppearance,

        /// <summary>
        /// Identifies the CurrentPreviewPageAppearance property.
        /// </summary>
        CurrentPreviewPageAppearance,

        /// <summary>
        /// Identifies the ViewBoxDisplayStyle property.
        /// </summary>
        ViewBoxDisplayStyle,

        /// <summary>
        /// Identifies the ViewBoxDragMode property.
        /// </summary>
        ViewBoxDragMode
    }

    /// <summary>
    /// Specifies the various states of the UltraPrintPreviewControl.
    /// </summary>
    [System.Flags]
    public enum UltraPrintPreviewControlStates {
        /// <summary>
        /// Specified there are pages to preview.
        /// </summary>
        Pages = 0x01,

        /// <summary>
        /// Specifies that hand tool is on.
        /// </summary>
        MouseActionHand = 0x02,

        /// <summary>
        /// Specifies no activity.
        /// </summary>
        MouseActionNone = 0x04,

        /// <summary>
        /// Specifies snapshot mode is on.
        /// </summary>
        MouseActionSnapshot = 0x08,

        /// <summary>
        /// Specifies dynamiczoom mode is on.
        /// </summary>
        MouseActionDynamicZoom = 0x10,

        /// <summary>
        /// Specifies zoomin mode is on.
        /// </summary>
        MouseActionZoomIn = 0x20,

        /// <summary>
        /// Specifies zoomout mode is on.
        /// </summary>
        MouseActionZoomOut = 0x40,

        /// <summary>
        /// Specifies that there is a previous view in the view history.
        /// </summary>
        HasPreviousView = 0x80,

        /// <summary>
        /// Specifies that there is a next view in the view history.
        /// </summary>
        HasNextView = 0x100,

        /// <summary>
        /// Specifies that there are previous pages in the document.
        /// </summary>
        HasPreviousPage = 0x200,

        /// <summary>
        /// Specifies that there are next pages in the document.
        /// </summary>
        HasNextPage = 0x400,
    }

    /// <summary>
    /// Specifies the various actions for a ultra print preview thumbnail.
    /// </summary>
    public enum UltraPrintPreviewThumbnailAction {
        /// <summary>
        /// Scroll to the next page.
        /// </summary>
        ScrollPageDown = 1,

        /// <summary>
        /// Scroll to the previous page.
        /// </summary>
        ScrollPageUp = 2,

        /// <summary>
        /// Scroll to the top.
        /// </summary>
        ScrollToTop = 3,

        /// <summary>
        /// Scroll to the bottom.
        /// </summary>
        ScrollToBottom = 4,

        /// <summary>
        /// Scroll down.
        /// </summary>
        ScrollDown = 5,

        /// <summary>
        /// Scroll up.
        /// </summary>
        ScrollUp = 6,

        /// <summary>
        /// Scroll to the left page.
        /// </summary>
        ScrollPageLeft = 7,

        /// <summary>
        /// Scroll to the right page.
        /// </summary>
        ScrollPageRight = 8,

        /// <summary>
        /// Scroll to the left.
        /// </summary>
        ScrollToLeft = 9,

        /// <summary>
        /// Scroll to the right.
        /// </summary>
        ScrollToRight = 10,

        /// <summary>
        /// Scroll left.
        /// </summary>
        ScrollLeft = 11,

        /// <summary>
        /// Scroll right.
        /// </summary>
        ScrollRight = 12,

        /// <summary>
        /// Scroll to the first page.
        /// </summary>
        ScrollToFirstPage = 13,

        /// <summary>
        /// Scroll to the last page.
        /// </summary>
        ScrollToLastPage = 14,

        /// <summary>
        /// Scroll to the previous page.
        /// </summary>
        ScrollToPreviousPage = 15,

        /// <summary>
        /// Scroll to the next page.
        /// </summary>
        ScrollToNextPage = 16,

        /// <summary>
        /// Zoom out.
        /// </summary>
        ZoomOut = 17,

        /// <summary>
        /// Zoom in.
        /// </summary>
        ZoomIn = 18
    }

    /// <summary>
    /// Specifies the various states of the UltraPrintPreviewThumbnail.
    /// </summary>
    [System.Flags]
    public enum UltraPrintPreviewThumbnailStates {
        /// <summary>
        /// Specified there are pages to preview.
        /// </summary>
        Pages = 0x01,

        /// <summary>
        /// Specifies that there are previous pages in the document.
        /// </summary>
        HasPreviousPage = 0x02,

        /// <summary>
        /// Specifies that there are next pages in the document.
        /// </summary>
        HasNextPage = 0x04
    }

    /// <summary>
    /// Specifies the various view box display styles.
    /// </summary>
    public enum ViewBoxDisplayStyle {
        /// <summary>
        /// Specifies that the view box be displayed on all visible preview pages.
        /// </summary>
        AllVisiblePreviewPages,

        /// <summary>
        /// Specifies that the view box be displayed on the current preview page.
        /// </summary>
        CurrentPreviewPage,

        /// <summary>
        /// Specifies no view box display.
        /// </summary>
        None
    }

    /// <summary>
    /// Specifies the various drag modes for moving the view box on a preview page.
    /// </summary>
    public enum ViewBoxDragMode {
        /// <summary>
        /// Specifies the default drag mode which is to move the view box within a page 
        /// if the mouse is within the page; else, the view box is moved freely.
        /// </summary>
        Default,

        /// <summary>
        /// Specifies that the view boxs be restricted within the page.
        /// </summary>
        RestrictWithinPage,

        /// <summary>
        /// Specifies that the view box be moved freely.
        /// </summary>
        Free,

        /// <summary>
        /// Specifies that the view box can not be moved with the mouse.
        /// </summary>
        None
    }

    /// <summary>
    /// Specifies the various modes for zooming a print preview.
    /// </summary>
    public enum ZoomMode {
        /// <summary>
        /// A preview is displayed with the specified Zoom level.
        /// </summary>
        Standard,

        /// <summary>
        /// The zoom is automatically adjusted to flow the pages into either one or two columns.
        /// </summary>
        AutoFlow,

        /// <summary>
        /// The zoom is adjusted to ensure that the entire page width is visible.
        /// </summary>
        PageWidth,

        /// <summary>
        /// The zoom is adjusted to ensure that the page width at the default margin is visible.
        /// </summary>
        MarginsWidth,

        /// <summary>
        /// The zoom is adjusted to ensure that an entire preview page is visible.
        /// </summary>
        WholePage
    }
}
