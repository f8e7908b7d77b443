/*
 * Lets one extender component attach a style settings object to standard Windows Forms controls,
 * so that each control takes part in App Styling through a component role. Settings live in a
 * dictionary keyed by control. GetStyleSettings creates them on demand and SetStyleSettings swaps
 * or removes them; both go through the same wiring and unwiring steps. Outside a BeginInit/EndInit
 * span, a newly wired settings object gets an InboxControlRole at once, named from the control's
 * type; inside that span, role creation waits for EndInit. Changes to the styler-wide defaults are
 * pushed to every stored settings object, and a static QueryComponentRole event is answered from
 * the dictionary until Dispose unhooks it and clears all entries.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling.Definitions;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Security.Permissions;

    #endregion // Using directives

    /// <summary>
    /// Provides the ability to apply App Styling settings to Inbox controls within an application by associating each Inbox control with a component role.
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>InboxControlStyler</b> extends the appearance support for managed code applications by providing a mechanism by which a style can be associated with an Inbox control through a <b>Style Settings</b> object. This allows multiple Inbox controls to be associated with the same component role in an external style library. That way when a change is made to the style for the component role, all managed code Inbox controls associated with the component role are automatically updated with the new style.</p>
    /// </remarks>
    [DefaultProperty("ApplyAppStyling")]
    [Designer("Infragistics.Win.AppStyling.Runtime.InboxControlStylerDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [LocalizedDescription("LD_InboxControlStyler")]
    [ProvideProperty("StyleSettings", typeof(Control))]
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.InboxControlStyler.bmp")]
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
    [UltraLicense("InboxControlStyler")]
    public class InboxControlStyler : UltraComponentBase, IUltraLicensedComponent, IExtenderProvider, ISupportInitialize
    {
        #region Constants

        /// <summary>
        /// The empty string is both the starting style set name and the value
        /// ShouldSerializeDefaultStyleSetName compares against, so any other value, null included,
        /// counts as changed.
        /// </summary>
        private const string DEFAULT_STYLESETNAME = "";
        /// <summary>
        /// Starting value of ApplyAppStyling; ShouldSerializeApplyAppStyling compares against it
        /// and ResetApplyAppStyling restores it.
        /// </summary>
        private const ApplyAppStyling DEFAULT_APPLYAPPSTYLING = ApplyAppStyling.UseControlSettingAndDefaultToEnabled;

        #pragma warning disable 1591
        /// <summary>
        /// Starting value of DefaultStyleLibraryName, declared internal so the rest of the assembly
        /// can compare against the same default.
        /// </summary>
        internal const string DEFAULT_STYLELIBRARYNAME = "";

        /// <summary>
        /// Property names used as the first slot of the matching PropInfo arrays below.
        /// </summary>
        internal const string Prop_ActiveLinkColor = "ActiveLinkColor";
        internal const string Prop_AutoArrange = "AutoArrange";
        internal const string Prop_BackColor = "BackColor";
        internal const string Prop_BackgroundImage = "BackgroundImage";
        internal const string Prop_BorderStyle = "BorderStyle";
        internal const string Prop_CalendarFont = "CalendarFont";
        internal const string Prop_CalendarForeColor = "CalendarForeColor";
        internal const string Prop_CalendarMonthBackground = "CalendarMonthBackground";
        internal const string Prop_CalendarTitleBackColor = "CalendarTitleBackColor";
        internal const string Prop_CalendarTitleForeColor = "CalendarTitleForeColor";
        internal const string Prop_CalendarTrailingForeColor = "CalendarTrailingForeColor";
        internal const string Prop_CheckBoxes = "CheckBoxes";
        internal const string Prop_CommandsVisibleIfAvailable = "CommandsVisibleIfAvailable";
        internal const string Prop_CommandsBackColor = "CommandsBackColor";
        internal const string Prop_CommandsForeColor = "CommandsForeColor";
        internal const string Prop_Cursor = "Cursor";
        internal const string Prop_CustomFormat = "CustomFormat";
        internal const string Prop_DisabledLinkColor = "DisabledLinkColor";
        internal const string Prop_DropDownAlign = "DropDownAlign";
        internal const string Prop_FlatStyle = "FlatStyle";
        internal const string Prop_ForeColor = "ForeColor";
        internal const string Prop_Font = "Font";
        internal const string Prop_Format = "Format";
        internal const string Prop_FullRowSelect = "FullRowSelect";
        internal const string Prop_HeaderStyle = "HeaderStyle";
        internal const string Prop_HelpBackColor = "HelpBackColor";
        internal const string Prop_HelpForeColor = "HelpForeColor";
        internal const string Prop_HelpVisible = "HelpVisible";
        internal const string Prop_HideSelection = "HideSelection";
        internal const string Prop_HotTrack = "HotTrack";
        internal const string Prop_HotTracking = "HotTracking";
        internal const string Prop_HoverSelection = "HoverSelection";
        internal const string Prop_Icon = "Icon";
        internal const string Prop_Image = "Image";
        internal const string Prop_ImageAlign = "ImageAlign";
        internal const string Prop_Indent = "Indent";
        internal const string Prop_IsSplitterFixed = "IsSplitterFixed";
        internal const string Prop_ItemHeight = "ItemHeight";
        internal const string Prop_LabelEdit = "LabelEdit";
        internal const string Prop_LabelWrap = "LabelWrap";
        internal const string Prop_LineColor = "LineColor";
        internal const string Prop_LinkBehavior = "LinkBehavior";
        internal const string Prop_LinkColor = "LinkColor";
        internal const string Prop_MaxDropDownItems = "MaxDropDownItems";
        internal const string Prop_Scrollable = "Scrollable";
        internal const string Prop_ShowCheckBox = "ShowCheckBox";
        internal const string Prop_ShowLines = "ShowLines";
        internal const string Prop_ShowPlusMinus = "ShowPlusMinus";
        internal const string Prop_ShowRootLines = "ShowRootLines";
        internal const string Prop_ShowTodayCircle = "ShowTodayCircle";
        internal const string Prop_ShowUpDown = "ShowUpDown";
        internal const string Prop_ShowWeekNumbers = "ShowWeekNumbers";
        internal const string Prop_Size = "Size";
        internal const string Prop_SplitterIncrement = "SplitterIncrement";
        internal const string Prop_SplitterWidth = "SplitterWidth";
        internal const string Prop_TextAlign = "TextAlign";
        /// <summary>
        /// Holds the same text as Prop_TextAlign. The two entries are told apart only by the type
        /// in their PropInfo arrays, ContentAlignment versus HorizontalAlignment, and by their
        /// description keys.
        /// </summary>
        internal const string Prop_TextAlignTextBox = "TextAlign";
        internal const string Prop_TickFrequency = "TickFrequency";
        internal const string Prop_TickStyle = "TickStyle";
        internal const string Prop_TitleBackColor = "TitleBackColor";
        internal const string Prop_TitleForeColor = "TitleForeColor";
        internal const string Prop_ToolbarVisible = "ToolbarVisible";
        internal const string Prop_TrailingForeColor = "TrailingForeColor";
        internal const string Prop_View = "View";
        internal const string Prop_ViewBackColor = "ViewBackColor";
        internal const string Prop_ViewForeColor = "ViewForeColor";
        internal const string Prop_VisitedLinkColor = "VisitedLinkColor";

        /// <summary>
        /// Each PropInfo array has six slots in the same order: the property name, its type, an
        /// optional converter object, a localized description key, a slot that is null in every
        /// entry, and a default value. The default is Color.Empty for color properties and null for
        /// all others.
        /// </summary>
        internal static object[] PropInfo_ActiveLinkColor = new object[]
        {
            Prop_ActiveLinkColor, typeof(Color), null, "LD_InboxControl_P_ActiveLinkColor", null, Color.Empty
        };
        internal static object[] PropInfo_AutoArrange = new object[]
        {
            Prop_AutoArrange, typeof(bool), null, "LD_InboxControl_P_AutoArrange", null, null
        };
        internal static object[] PropInfo_BackColor = new object[]
        {
            Prop_BackColor, typeof(Color), null, "LD_InboxControl_P_BackColor", null, Color.Empty
        };
        /// <summary>
        /// A second entry for the BackColor name that differs from PropInfo_BackColor only by
        /// supplying Converters.OpaqueColors in the converter slot. The CommandsBackColor,
        /// HelpBackColor and ViewBackColor entries supply it too.
        /// </summary>
        internal static object[] PropInfo_BackColorOpaque = new object[]
        {
            Prop_BackColor, typeof(Color), Converters.OpaqueColors, "LD_InboxControl_P_BackColor", null, Color.Empty
        };
        internal static object[] PropInfo_BackgroundImage = new object[]
        {
            Prop_BackgroundImage, typeof(Image), null, "LD_InboxControl_P_BackgroundImage", null, null
        };
        internal static object[] PropInfo_BorderStyle = new object[]
        {
            Prop_BorderStyle, typeof(BorderStyle), null, "LD_InboxControl_P_BorderStyle", null, null
        };
        internal static object[] PropInfo_CalendarFont = new object[]
        {
            Prop_CalendarFont, typeof(Font), null, "LD_InboxControl_P_CalendarFont", null, null
        };
        internal static object[] PropInfo_CalendarForeColor = new object[]
        {
            Prop_CalendarForeColor, typeof(Color), null, "LD_InboxControl_P_CalendarForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_CalendarMonthBackground = new object[]
        {
            Prop_CalendarMonthBackground, typeof(Color), null, "LD_InboxControl_P_CalendarMonthBackground", null, Color.Empty
        };
        internal static object[] PropInfo_CalendarTitleBackColor = new object[]
        {
            Prop_CalendarTitleBackColor, typeof(Color), null, "LD_InboxControl_P_CalendarTitleBackColor", null, Color.Empty
        };
        internal static object[] PropInfo_CalendarTitleForeColor = new object[]
        {
            Prop_CalendarTitleForeColor, typeof(Color), null, "LD_InboxControl_P_CalendarTitleForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_CalendarTrailingForeColor = new object[]
        {
            Prop_CalendarTrailingForeColor, typeof(Color), null, "LD_InboxControl_P_CalendarTrailingForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_CheckBoxes = new object[]
        {
            Prop_CheckBoxes, typeof(bool), null, "LD_InboxControl_P_CheckBoxes", null, null
        };
        internal static object[] PropInfo_CommandsBackColor = new object[]
        {
            Prop_CommandsBackColor, typeof(Color), Converters.OpaqueColors, "LD_InboxControl_P_CommandsBackColor", null, Color.Empty
        };
        internal static object[] PropInfo_CommandsForeColor = new object[]
        {
            Prop_CommandsForeColor, typeof(Color), null, "LD_InboxControl_P_CommandsForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_CommandsVisibleIfAvailable = new object[]
        {
            Prop_CommandsVisibleIfAvailable, typeof(bool), null, "LD_InboxControl_P_CommandsVisibleIfAvailable", null, null
        };
        internal static object[] PropInfo_Cursor = new object[]
        {
            Prop_Cursor, typeof(Cursor), null, "LD_InboxControl_P_Cursor", null, null
        };
        internal static object[] PropInfo_CustomFormat = new object[]
        {
            Prop_CustomFormat, typeof(string), null, "LD_InboxControl_P_CustomFormat", null, null
        };
        internal static object[] PropInfo_DisabledLinkColor = new object[]
        {
            Prop_DisabledLinkColor, typeof(Color), null, "LD_InboxControl_P_DisabledLinkColor", null, Color.Empty
        };
        internal static object[] PropInfo_DropDownAlign = new object[]
        {
            Prop_DropDownAlign, typeof(LeftRightAlignment), null, "LD_InboxControl_P_DropDownAlign", null, null
        };
        internal static object[] PropInfo_FlatStyle = new object[]
        {
            Prop_FlatStyle, typeof(FlatStyle), null, "LD_InboxControl_P_FlatStyle", null, null
        };
        internal static object[] PropInfo_Font = new object[]
        {
            Prop_Font, typeof(Font), null, "LD_InboxControl_P_Font", null, null
        };
        internal static object[] PropInfo_ForeColor = new object[]
        {
            Prop_ForeColor, typeof(Color), null, "LD_InboxControl_P_ForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_Format = new object[]
        {
            Prop_Format, typeof(DateTimePickerFormat), null, "LD_InboxControl_P_Format", null, null
        };
        internal static object[] PropInfo_FullRowSelect = new object[]
        {
            Prop_FullRowSelect, typeof(bool), null, "LD_InboxControl_P_FullRowSelect", null, null
        };
        internal static object[] PropInfo_HeaderStyle = new object[]
        {
            Prop_HeaderStyle, typeof(ColumnHeaderStyle), null, "LD_InboxControl_P_HeaderStyle", null, null
        };
        internal static object[] PropInfo_HelpBackColor = new object[]
        {
            Prop_HelpBackColor, typeof(Color), Converters.OpaqueColors, "LD_InboxControl_P_HelpBackColor", null, Color.Empty
        };
        internal static object[] PropInfo_HelpForeColor = new object[]
        {
            Prop_HelpForeColor, typeof(Color), null, "LD_InboxControl_P_HelpForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_HelpVisible = new object[]
        {
            Prop_HelpVisible, typeof(bool), null, "LD_InboxControl_P_HelpVisible", null, null
        };
        internal static object[] PropInfo_HideSelection = new object[]
        {
            Prop_HideSelection, typeof(bool), null, "LD_InboxControl_P_HideSelection", null, null
        };
        internal static object[] PropInfo_HotTrack = new object[]
        {
            Prop_HotTrack, typeof(bool), null, "LD_InboxControl_P_HotTrack", null, null
        };
        internal static object[] PropInfo_HotTracking = new object[]
        {
            Prop_HotTracking, typeof(bool), null, "LD_InboxControl_P_HotTracking", null, null
        };
        internal static object[] PropInfo_HoverSelection = new object[]
        {
            Prop_HoverSelection, typeof(bool), null, "LD_InboxControl_P_HoverSelection", null, null
        };
        internal static object[] PropInfo_Icon = new object[]
        {
            Prop_Icon, typeof(Icon), null, "LD_InboxControl_P_Icon", null, null
        };
        internal static object[] PropInfo_Image = new object[]
        {
            Prop_Image, typeof(Image), null, "LD_InboxControl_P_Image", null, null
        };
        internal static object[] PropInfo_ImageAlign = new object[]
        {
            Prop_ImageAlign, typeof(ContentAlignment), null, "LD_InboxControl_P_ImageAlign", null, null
        };
        internal static object[] PropInfo_Indent = new object[]
        {
            Prop_Indent, typeof(int), null, "LD_InboxControl_P_Indent", null, null
        };
        internal static object[] PropInfo_IsSplitterFixed = new object[]
        {
            Prop_IsSplitterFixed, typeof(bool), null, "LD_InboxControl_P_IsSplitterFixed", null, null
        };
        internal static object[] PropInfo_ItemHeight = new object[]
        {
            Prop_ItemHeight, typeof(int), null, "LD_InboxControl_P_ItemHeight", null, null
        };
        internal static object[] PropInfo_LabelEdit = new object[]
        {
            Prop_LabelEdit, typeof(bool), null, "LD_InboxControl_P_LabelEdit", null, null
        };
        internal static object[] PropInfo_LabelWrap = new object[]
        {
            Prop_LabelWrap, typeof(bool), null, "LD_InboxControl_P_LabelWrap", null, null
        };
        internal static object[] PropInfo_LineColor = new object[]
        {
            Prop_LineColor, typeof(Color), null, "LD_InboxControl_P_LineColor", null, Color.Empty
        };
        internal static object[] PropInfo_LinkBehavior = new object[]
        {
            Prop_LinkBehavior, typeof(LinkBehavior), null, "LD_InboxControl_P_LinkBehavior", null, null
        };
        internal static object[] PropInfo_LinkColor = new object[]
        {
            Prop_LinkColor, typeof(Color), null, "LD_InboxControl_P_LinkColor", null, Color.Empty
        };
        internal static object[] PropInfo_MaxDropDownItems = new object[]
        {
            Prop_MaxDropDownItems, typeof(int), null, "LD_InboxControl_P_MaxDropDownItems", null, null
        };
        internal static object[] PropInfo_Scrollable = new object[]
        {
            Prop_Scrollable, typeof(bool), null, "LD_InboxControl_P_Scrollable", null, null
        };
        internal static object[] PropInfo_ShowCheckBox = new object[]
        {
            Prop_ShowCheckBox, typeof(bool), null, "LD_InboxControl_P_ShowCheckBox", null, null
        };
        internal static object[] PropInfo_ShowLines = new object[]
        {
            Prop_ShowLines, typeof(bool), null, "LD_InboxControl_P_ShowLines", null, null
        };
        internal static object[] PropInfo_ShowPlusMinus = new object[]
        {
            Prop_ShowPlusMinus, typeof(bool), null, "LD_InboxControl_P_ShowPlusMinus", null, null
        };
        internal static object[] PropInfo_ShowRootLines = new object[]
        {
            Prop_ShowRootLines, typeof(bool), null, "LD_InboxControl_P_ShowRootLines", null, null
        };
        internal static object[] PropInfo_ShowTodayCircle = new object[]
        {
            Prop_ShowTodayCircle, typeof(bool), null, "LD_InboxControl_P_ShowTodayCircle", null, null
        };
        internal static object[] PropInfo_ShowUpDown = new object[]
        {
            Prop_ShowUpDown, typeof(bool), null, "LD_InboxControl_P_ShowUpDown", null, null
        };
        internal static object[] PropInfo_ShowWeekNumbers = new object[]
        {
            Prop_ShowWeekNumbers, typeof(bool), null, "LD_InboxControl_P_ShowWeekNumbers", null, null
        };
        internal static object[] PropInfo_Size = new object[]
        {
            Prop_Size, typeof(Size), null, "LD_InboxControl_P_Size", null, null
        };
        internal static object[] PropInfo_SplitterIncrement = new object[]
        {
            Prop_SplitterIncrement, typeof(int), null, "LD_InboxControl_P_SplitterIncrement", null, null
        };
        internal static object[] PropInfo_SplitterWidth = new object[]
        {
            Prop_SplitterWidth, typeof(int), null, "LD_InboxControl_P_SplitterWidth", null, null
        };
        internal static object[] PropInfo_TextAlign = new object[]
        {
            Prop_TextAlign, typeof(ContentAlignment), null, "LD_InboxControl_P_TextAlign", null, null
        };
        internal static object[] PropInfo_TextAlignTextBox = new object[]
        {
            Prop_TextAlignTextBox, typeof(HorizontalAlignment), null, "LD_InboxControl_P_TextAlignTextBox", null, null
        };
        internal static object[] PropInfo_TickFrequency = new object[]
        {
            Prop_TickFrequency, typeof(int), null, "LD_InboxControl_P_TickFrequency", null, null
        };
        internal static object[] PropInfo_TickStyle = new object[]
        {
            Prop_TickStyle, typeof(TickStyle), null, "LD_InboxControl_P_TickStyle", null, null
        };
        internal static object[] PropInfo_TitleBackColor = new object[]
        {
            Prop_TitleBackColor, typeof(Color), null, "LD_InboxControl_P_TitleBackColor", null, Color.Empty
        };
        internal static object[] PropInfo_TitleForeColor = new object[]
        {
            Prop_TitleForeColor, typeof(Color), null, "LD_InboxControl_P_TitleForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_ToolbarVisible = new object[]
        {
            Prop_ToolbarVisible, typeof(bool), null, "LD_InboxControl_P_ToolbarVisible", null, null
        };
        internal static object[] PropInfo_TrailingForeColor = new object[]
        {
            Prop_TrailingForeColor, typeof(Color), null, "LD_InboxControl_P_TrailingForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_View = new object[]
        {
            Prop_View, typeof(View), null, "LD_InboxControl_P_View", null, null
        };
        internal static object[] PropInfo_ViewBackColor = new object[]
        {
            Prop_ViewBackColor, typeof(Color), Converters.OpaqueColors, "LD_InboxControl_P_ViewBackColor", null, Color.Empty
        };
        internal static object[] PropInfo_ViewForeColor = new object[]
        {
            Prop_ViewForeColor, typeof(Color), null, "LD_InboxControl_P_ViewForeColor", null, Color.Empty
        };
        internal static object[] PropInfo_VisitedLinkColor = new object[]
        {
            Prop_VisitedLinkColor, typeof(Color), null, "LD_InboxControl_P_VisitedLinkColor", null, Color.Empty
        };

        /// <summary>
        /// A flat list of pairs, each a control type followed by its role name, closed by a null
        /// pair that RoleNameFromControl uses as its stop marker. Lookup takes the first type the
        /// control is assignable to, so a derived type must come before its base. LinkLabel derives
        /// from Label and is listed first, so a LinkLabel gets "Inbox LinkLabel" rather than "Inbox
        /// Label"; a pair for a Label subclass placed after Label would never be reached.
        /// </summary>
        internal static object[] InboxControlType_ComponentRoleNames = new object[]
        {
            typeof(System.Windows.Forms.Button), "Inbox Button",
            typeof(System.Windows.Forms.CheckBox), "Inbox CheckBox",
            typeof(System.Windows.Forms.ComboBox), "Inbox ComboBox",
            typeof(System.Windows.Forms.DateTimePicker), "Inbox DateTimePicker",
            typeof(System.Windows.Forms.GroupBox), "Inbox GroupBox",
            typeof(System.Windows.Forms.LinkLabel), "Inbox LinkLabel",
            typeof(System.Windows.Forms.Label), "Inbox Label",
            typeof(System.Windows.Forms.ListBox), "Inbox ListBox",
            typeof(System.Windows.Forms.ListView), "Inbox ListView",
            typeof(System.Windows.Forms.Panel), "Inbox Panel",
            typeof(System.Windows.Forms.PictureBox), "Inbox PictureBox",
            typeof(System.Windows.Forms.RadioButton), "Inbox RadioButton",
            typeof(System.Windows.Forms.MonthCalendar), "Inbox MonthCalendar",
            typeof(System.Windows.Forms.PropertyGrid), "Inbox PropertyGrid",
            typeof(System.Windows.Forms.RichTextBox), "Inbox RichTextBox",
            typeof(System.Windows.Forms.SplitContainer), "Inbox SplitContainer",
            typeof(System.Windows.Forms.Splitter), "Inbox Splitter",
            typeof(System.Windows.Forms.TabControl), "Inbox TabControl",
            typeof(System.Windows.Forms.TextBox), "Inbox TextBox",
            typeof(System.Windows.Forms.TrackBar), "Inbox TrackBar",
            typeof(System.Windows.Forms.TreeView), "Inbox TreeView",
            typeof(System.Windows.Forms.UserControl), "Inbox UserControl",

            null, null

        };
        #pragma warning restore 1591

        #endregion // Constants

        #region Member Variables

        /// <summary>
        /// The license returned through the explicit IUltraLicensedComponent.License. It stays null
        /// when validation in the constructor throws FileNotFoundException, and Dispose disposes it
        /// only when present.
        /// </summary>
        private Infragistics.Shared.UltraLicense _license;
        /// <summary>
        /// Each value is the settings object wired to its key control. Every other member reaches
        /// this field through StyleSettingsHashTable, which creates it on first use.
        /// </summary>
        private Dictionary<Control, InboxControlStyleSettings> _styleSettingsHashTable;
        /// <summary>
        /// Styler-wide defaults; the setters of the matching properties push changes down to every
        /// stored settings object.
        /// </summary>
        private ApplyAppStyling _applyAppStyling = DEFAULT_APPLYAPPSTYLING;
        private string _defaultStyleSetName = DEFAULT_STYLESETNAME;
        private string _defaultStyleLibraryName = DEFAULT_STYLELIBRARYNAME;
        /// <summary>
        /// Cached so that the delegate instance added in InitializeStyleSettings is the same one
        /// removed in SetStyleSettings.
        /// </summary>
        private SubObjectPropChangeEventHandler _subObjectPropChangeHandler;
        /// <summary>
        /// The container passed to the second constructor; the styler adds itself to it.
        /// </summary>
        private IContainer _container;
        /// <summary>
        /// True between ISupportInitialize.BeginInit and EndInit; while it is set,
        /// InitializeStyleSettings defers building component roles.
        /// </summary>
        private bool _initializing;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Creates an instance of the Inbox Control Styler.
        /// </summary>
        public InboxControlStyler()
        {
            // A FileNotFoundException from validation is swallowed and leaves _license null; any
            // other exception from LicenseManager.Validate propagates out of the constructor. The
            // as cast also yields null when the returned license is of another type.
            try { _license = LicenseManager.Validate(typeof(InboxControlStyler), this) as Infragistics.Shared.UltraLicense; }
            catch (System.IO.FileNotFoundException) { }

            // Subscribes to the static QueryComponentRole event. Only Dispose(true) removes this
            // subscription, so until then the static event keeps a reference to this styler.
            this.InitializeState();
        }

        /// <summary>
        /// Creates an instance of the Inbox Control Styler
        /// </summary>
        /// <param name="container">The container that the component should be added to</param>
        public InboxControlStyler(IContainer container) : this()
        {
            // Runs after the parameterless constructor has validated the license and hooked the
            // static event. A null container is allowed and simply skips registration.
            _container = container;

            if (_container != null)
                _container.Add(this);
        }

        #endregion Constructor

        #region Base Class Overrides

            #region Dispose

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// Disposes of managed resource used if disposing is true.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; otherwise the call goes straight
            // to the base class.
            if (disposing)
            {
                // Removing a new delegate built from the same target and method unhooks the one
                // added in InitializeState, because delegate equality compares target and method.
                RoleSelectionUI.QueryComponentRole -= new QueryComponentRoleEventHandler(OnQueryComponentRole);

                // The keys are copied to an array first because SetStyleSettings removes each
                // entry, and changing a Dictionary while enumerating it throws
                // InvalidOperationException.
                Dictionary<Control, InboxControlStyleSettings>.KeyCollection keys = this.StyleSettingsHashTable.Keys;
                Control[] controls = new Control[keys.Count];
                keys.CopyTo(controls, 0);

                // Passing null unhooks the control's Disposed handler and the settings object's
                // events, removes the entry, and disposes the settings object.
                for (int i = 0; i < controls.Length; i++)
                    this.SetStyleSettings(controls[i], null);

                if (_license != null)
                    _license.Dispose();
            }

            base.Dispose(disposing);
        }

            #endregion Dispose

        #endregion Base Class Overrides

        #region Public

        #region About

        /// <summary>
        /// Returns information about this component.
        /// </summary>
        [DesignOnly(true)]
        [Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true)]
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_InboxControlStyler_P_About")]
        public object About { get { return null; } }

        #endregion // About

        #region License

        /// <summary>
        /// Explicit implementation, reachable only through an IUltraLicensedComponent reference. It
        /// yields null when license validation failed with FileNotFoundException or returned
        /// another license type.
        /// </summary>
        Infragistics.Shared.UltraLicense Shared.IUltraLicensedComponent.License
        {
            get { return _license; }
        }

        #endregion // License

        #region ApplyAppStyling

        /// <summary>
        /// Determines whether the styling is applied to a matching Inbox control for a component role associated with a style in the specified style library.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_InboxControlStyler_P_ApplyAppStyling")]
        public ApplyAppStyling ApplyAppStyling
        {
            get { return _applyAppStyling; }
            set
            {
                _applyAppStyling = value;
                // The setter does not compare with the old value. Every assignment, even of the
                // same value, calls VerifyComponentRolesEnabled, which visits every stored
                // settings object.
                this.VerifyComponentRolesEnabled();
            }
        }

        /// <summary>
        /// Returns true if ApplyAppStyling has been changed since it was created.
        /// </summary>
        /// <returns>True if the ApplyAppStyling was changed.</returns>
        protected bool ShouldSerializeApplyAppStyling()
        {
            // A serialization helper found by the designer through the ShouldSerialize naming
            // pattern; it returns true for any value other than
            // UseControlSettingAndDefaultToEnabled.
            return !(_applyAppStyling == DEFAULT_APPLYAPPSTYLING);
        }

        /// <summary>
        /// Resets the value of ApplyAppStyling to  the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetApplyAppStyling()
        {
            _applyAppStyling = DEFAULT_APPLYAPPSTYLING;
        }

        #endregion ApplyAppStyling

        #region DefaultStyleLibraryName

        /// <summary>
        /// Indicates the default name of the style library containing the styles that are applied to the controls extended by the InboxControlStyler.
        /// </summary>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_InboxControlStyler_P_DefaultStyleLibraryName")]
        public string DefaultStyleLibraryName
        {
            get { return _defaultStyleLibraryName; }
            set
            {
                // Null is stored as an empty string, so the getter never returns null and
                // assigning null when the name is already empty is no change.
                if (value == null)
                    value = String.Empty;

                // Only a real change reaches VerifyComponentRolesStyleLibraryName, which asks each
                // stored settings object to re-check its library name.
                if (_defaultStyleLibraryName != value)
                {
                    _defaultStyleLibraryName = value;
                    this.VerifyComponentRolesStyleLibraryName();
                }
            }
        }

        #endregion DefaultStyleLibraryName

        #region DefaultStyleSetName

        /// <summary>
        /// Indicates the default name of the style set to look for in the style library when determining which specific style to apply to the controls extended by the InboxControlStyler.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_InboxControlStyler_P_DefaultStyleSetName")]
        public string DefaultStyleSetName
        {
            get { return _defaultStyleSetName; }
            set
            {
                // Null is stored as given here. Assigning null when the name is empty counts as a
                // change and triggers VerifyComponentRolesStyleSetName on every stored settings
                // object.
                if (_defaultStyleSetName != value)
                {
                    _defaultStyleSetName = value;
                    this.VerifyComponentRolesStyleSetName();
                }
            }
        }

        /// <summary>
        /// Returns true if DefaultStyleSetName has been changed since it was created.
        /// </summary>
        /// <returns>True if the DefaultStyleSetName was changed.</returns>
        protected bool ShouldSerializeDefaultStyleSetName()
        {
            // True for any name other than the empty default, null included.
            return _defaultStyleSetName != DEFAULT_STYLESETNAME;
        }

        /// <summary>
        /// Resets the value of DefaultStyleSetName to  the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDefaultStyleSetName()
        {
            _defaultStyleSetName = DEFAULT_STYLESETNAME;
        }

        #endregion DefaultStyleSetName

        #region HostingForm

        /// <summary>
        /// Scans the settings in dictionary order and returns the control of the first entry whose
        /// type passes the test below, cast with as. Returns null when no entry passes, including
        /// when the dictionary is empty.
        /// </summary>
        private System.Windows.Forms.Form HostingForm
        {
            get
            {
                foreach (KeyValuePair<System.Windows.Forms.Control, InboxControlStyleSettings> kvp in this.StyleSettingsHashTable)
                {
                    InboxControlStyleSettings style = kvp.Value;

                    if (style != null && style.Control != null)
                    {
                        Type type = style.Control.GetType();

                        // The test passes when the control's type is Form, a subclass of Form, or
                        // a type that Form itself is assignable to.
                        if (type == typeof(System.Windows.Forms.Form) || type.IsAssignableFrom(
                            typeof(System.Windows.Forms.Form)) || type.IsSubclassOf(
                            typeof(System.Windows.Forms.Form)))
                        {
                            return style.Control as System.Windows.Forms.Form;
                        }
                    }
                }
                return null;
            }
        }

        #endregion HostingForm

        #endregion // Public

        #region Internal

        #region StyleSettingsHashTable

        /// <summary>
        /// Created on first access, so the getter never returns null.
        /// </summary>
        internal Dictionary<Control, InboxControlStyleSettings> StyleSettingsHashTable
        {
            get
            {
                if (_styleSettingsHashTable == null)
                    _styleSettingsHashTable = new Dictionary<Control, InboxControlStyleSettings>();

                return _styleSettingsHashTable;
            }
        }

        #endregion StyleSettingsHashTable

        #region SubObjectPropChangeHandler

        /// <summary>
        /// The event handler invoked when the InboxControlStyleSettings sub-object fires a PropChange event.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            // Built once on first read; SetStyleSettings removes this same instance with -=.
            get
            {
                if (_subObjectPropChangeHandler == null)
                    _subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return _subObjectPropChangeHandler;
            }
        }

        #endregion // SubObjectPropChangeHandler

        #region IsDesignMode

        internal bool IsDesignMode
        {
            // Exposes the inherited DesignMode value to the rest of the assembly.
            get { return this.DesignMode; }
        }

        #endregion // IsDesignMode

        #endregion // Internal

        #region Private

        #region OnSubObjectPropChanged

        /// <summary>
        /// Invoked when a property on the InboxControlStyleSettings is changed.
        /// </summary>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Forwards a settings object's change to NotifyPropChange under the same PropId,
            // passing the original change info along as the second argument.
            this.NotifyPropChange(propChangeInfo.PropId, propChangeInfo);
        }

        #endregion // OnSubObjectPropChanged

        #region InitializeState

        private void InitializeState()
        {
            // Each styler instance adds its own handler to the static event, and
            // OnQueryComponentRole answers only for controls in this styler's dictionary.
            RoleSelectionUI.QueryComponentRole += new QueryComponentRoleEventHandler(OnQueryComponentRole);
        }

        #endregion // InitializeState

        #region InitializeStyleSettings

        private void InitializeStyleSettings(InboxControlStyleSettings styleSettings, Control control)
        {
            // The control and owner are set before the entry is added, so the ownership check in
            // SetStyleSettings sees this binding if the same object is passed again.
            styleSettings.Control = control;
            styleSettings.InboxControlStyler = this;
            // Both subscriptions are removed again in SetStyleSettings before the styler disposes
            // the settings object.
            styleSettings.SubObjectDisposed += new SubObjectDisposedEventHandler(OnSubObjectDisposed);
            styleSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            // Add throws ArgumentException on a duplicate key. Callers avoid it: GetStyleSettings
            // gets here only when the key is missing, and SetStyleSettings removes any existing
            // entry first.
            this.StyleSettingsHashTable.Add(control, styleSettings);
            // When the control is disposed, OnControlDisposed removes its entry and disposes its
            // settings.
            control.Disposed += new EventHandler(OnControlDisposed);

            // Outside BeginInit/EndInit the component role is built right away. Inside, EndInit
            // builds it for every entry once all settings are in place.
            if (!_initializing)
                InboxControlStyler.VerifyStyleSettingsComponentRole(styleSettings);
        }

        #endregion InitializeStyleSettings

        #region OnComponentRoleChanged

        private void OnQueryComponentRole(object sender, QueryComponentRoleEventArgs e)
        {
            InboxControlStyleSettings styleSettings;
            // Answers only for controls this styler holds. For any other control e.ComponentRole
            // is left as it was, so a value set by another subscriber is not overwritten.
            if (this.StyleSettingsHashTable.TryGetValue(e.Control, out styleSettings)
                && styleSettings != null)
            {
                e.ComponentRole = styleSettings.ComponentRole;
            }
        }

        #endregion OnComponentRoleChanged

        #region OnSubObjectDisposed

        private void OnSubObjectDisposed(SubObjectBase subObject)
        {
            // Runs when a settings object wired here is disposed. SetStyleSettings unhooks this
            // handler before it disposes an object itself, so this path handles disposal started
            // elsewhere.
            InboxControlStyleSettings styleSettings = subObject as InboxControlStyleSettings;

            if (styleSettings != null)
            {
                Control control = styleSettings.Control;

                Debug.Assert(control != null);

                // Removing the entry through SetStyleSettings with null keeps the dictionary from
                // holding a disposed settings object.
                if (control != null)
                    this.SetStyleSettings(control, null);
            }
        }

        #endregion // OnSubObjectDisposed

        #region RoleNameFromControl

        /// <summary>
        /// Maps a control to a role name by walking InboxControlType_ComponentRoleNames two slots
        /// at a time until the null marker. For example, a class derived from TextBox fails every
        /// test from Button through TabControl, matches TextBox at index 36, and gets "Inbox
        /// TextBox" from index 37.
        /// </summary>
        private static string RoleNameFromControl(Control control)
        {
            Type type = control.GetType();
            int i = 0;

            while (true)
            {
                object objRoleName = InboxControlStyler.InboxControlType_ComponentRoleNames[i];
                if (objRoleName == null)
                    break;

                Type controlType = objRoleName as Type;
                Debug.Assert(controlType != null);

                // IsAssignableFrom is true for the listed type itself and for every type derived
                // from it, so the first listed base type wins.
                if (controlType.IsAssignableFrom(type))
                    return InboxControlStyler.InboxControlType_ComponentRoleNames[i + 1] as string;

                i += 2;
            }

            // Forms are not in the table and are handled after it. Every remaining control,
            // including any subclass of a control type not listed, gets the general "Inbox
            // Control" role.
            if (typeof(System.Windows.Forms.Form).IsAssignableFrom(type))
                return "Inbox Form";
            else if (typeof(System.Windows.Forms.Control).IsAssignableFrom(type))
                return "Inbox Control";

            // An empty result tells VerifyStyleSettingsComponentRole to create no role.
            return string.Empty;
        }

        #endregion // RoleNameFromControl

        #region VerifyComponentRolesEnabled

        /// <summary>
        /// Pushes an ApplyAppStyling change to each stored settings object; null values are
        /// skipped.
        /// </summary>
        private void VerifyComponentRolesEnabled()
        {
            foreach (KeyValuePair<System.Windows.Forms.Control, InboxControlStyleSettings> kvp in this.StyleSettingsHashTable)
            {
                InboxControlStyleSettings styleSettings = kvp.Value;
                if (styleSettings != null)
                    styleSettings.VerifyComponentRoleEnabled();
            }
        }

        #endregion // VerifyComponentRolesEnabled

        #region VerifyStyleSettingsComponentRole

        /// <summary>
        /// Builds and assigns a role only for settings whose IsInitialized is false and whose
        /// control yields a non-empty role name. Otherwise it does nothing, so the calls from
        /// InitializeStyleSettings and EndInit leave an already initialized object untouched.
        /// </summary>
        private static void VerifyStyleSettingsComponentRole(InboxControlStyleSettings styleSettings)
        {
            if (styleSettings != null && !styleSettings.IsInitialized)
            {
                string roleName = RoleNameFromControl(styleSettings.Control);
                if (!string.IsNullOrEmpty(roleName))
                {
                    // The role receives both the settings object and the name, for example "Inbox
                    // Button" for a Button.
                    InboxControlRole componentRole = new InboxControlRole(styleSettings, roleName);
                    styleSettings.InitializeComponentRole(componentRole);
                }
            }
        }

        #endregion // VerifyStyleSettingsComponentRole

        #region VerifyComponentRolesStyleLibraryName

        /// <summary>
        /// Pushes a DefaultStyleLibraryName change to each stored settings object; null values are
        /// skipped.
        /// </summary>
        private void VerifyComponentRolesStyleLibraryName()
        {
            foreach (KeyValuePair<System.Windows.Forms.Control, InboxControlStyleSettings> kvp in this.StyleSettingsHashTable)
            {
                InboxControlStyleSettings styleSettings = kvp.Value;
                if (styleSettings != null)
                    styleSettings.VerifyComponentRoleStyleLibraryName();
            }
        }

        #endregion // VerifyComponentRolesStyleLibraryName

        #region VerifyComponentRolesStyleSetName

        /// <summary>
        /// Pushes a DefaultStyleSetName change to each stored settings object; null values are
        /// skipped.
        /// </summary>
        private void VerifyComponentRolesStyleSetName()
        {
            foreach (KeyValuePair<System.Windows.Forms.Control, InboxControlStyleSettings> kvp in this.StyleSettingsHashTable)
            {
                InboxControlStyleSettings styleSettings = kvp.Value;
                if (styleSettings != null)
                    styleSettings.VerifyComponentRoleStyleSetName();
            }
        }

        #endregion // VerifyComponentRolesStyleSetName

        #region OnComponentRoleStyleChanged

        internal static void OnComponentRoleStyleChanged(InboxControlStyleSettings controlStyleSettings)
        {
        }

        #endregion // OnComponentRoleStyleChanged

        #endregion // Private

        #region IExtenderProvider Members

        /// <summary>
        /// Decides which objects get the StyleSettings extender property. The checks run in order
        /// and the first one that applies decides; GetStyleSettings and SetStyleSettings also call
        /// this method as their gate.
        /// </summary>
        bool IExtenderProvider.CanExtend(object extendee)
        {
            // Controls and components from this library, and any object implementing
            // ISupportAppStyling, are excluded.
            if (extendee is UltraControlBase || extendee is UltraComponentBase || extendee is ISupportAppStyling)
                return false;

            // ScrollBar and ProgressBar controls are never extended.
            if (extendee is System.Windows.Forms.ScrollBar || extendee is System.Windows.Forms.ProgressBar)
                return false;

            if (extendee is IEmbeddedControl)
                return false;

            // Anything that is not a Control, null included, is rejected here.
            if (!(extendee is System.Windows.Forms.Control))
                return false;

            // A UserControl or Form is extended only when it is the designer's root component. For
            // example, a UserControl placed on a form being designed returns false, while the form
            // itself returns true. PrintPreviewDialog, which is a Form, skips this root check.
            if (extendee is System.Windows.Forms.UserControl || extendee is System.Windows.Forms.Form)
            {
                if (!(extendee is System.Windows.Forms.PrintPreviewDialog))
                {
                    // With no IDesignerHost service, as at run time or when the styler has no
                    // site, designer is null and the UserControl or Form is extended.
                    IDesignerHost designer = GetService(typeof(IDesignerHost)) as IDesignerHost;

                    if (designer != null && designer.RootComponent != extendee)
                        return false;
                }
            }
            return true;
        }

        #endregion // IExtenderProvider Members

        #region GetStyleSettings

        /// <summary>
        /// Returns the <b>InboxControlStyleSettings</b> instance represented by the specified <b>Inbox</b> control. If an instance of <b>InboxControlStyleSettings</b> is not associated with the control, a new one is created.
        /// </summary>
        /// <param name="control">Specifies the Inbox control on which the settings object resides.</param>
        /// <returns>The Style Settings object for this Inbox control.</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public InboxControlStyleSettings GetStyleSettings(System.Windows.Forms.Control control)
        {
            // Returns null for anything CanExtend rejects instead of throwing, including a null
            // control.
            if (!((IExtenderProvider)this).CanExtend(control))
                return null;

            // The first read creates and wires a settings object, so merely asking for a control's
            // settings adds an entry, hooks the control's Disposed event and, outside
            // initialization, builds its role.
            if (!this.StyleSettingsHashTable.ContainsKey(control))
            {
                this.InitializeStyleSettings(new InboxControlStyleSettings(), control);
            }

            return this.StyleSettingsHashTable[control];
        }

        #endregion // GetStyleSettings

        #region SetStyleSettings

        /// <summary>
        /// Replaces the <b>InboxControlStyleSettings</b> assigned to the specified control with a new settings instance. If null is passed or a collection of default values, the default object for the control is assigned.
        /// </summary>
        /// <param name="control">Specifies the Inbox control that reside on the settings object.</param>
        /// <param name="styleSettings">The new settings instance, null or default object.</param>
        public void SetStyleSettings(System.Windows.Forms.Control control, InboxControlStyleSettings styleSettings)
        {
            // Unlike GetStyleSettings, a null control throws here instead of being ignored.
            if (control == null)
                throw new ArgumentNullException("control");

            // Objects that CanExtend rejects are ignored without an error.
            if (!((IExtenderProvider)this).CanExtend(control))
                return;

            // A settings object already bound to a control may be reused only for that same
            // control on this same styler; binding it anywhere else throws ArgumentException. An
            // unbound object, whose Control is null, passes.
            if (styleSettings != null && styleSettings.Control != null)
                if (styleSettings.InboxControlStyler != this || styleSettings.Control != control)
                    throw new ArgumentException(SR.GetString("StyleSettingsAlreadyUsed"));

            // The incoming object is checked with VerifyNotDisposed before any existing entry is
            // touched.
            if (styleSettings != null)
                styleSettings.VerifyNotDisposed();

            InboxControlStyleSettings currentStyleSettings;
            if (this.StyleSettingsHashTable.TryGetValue(control, out currentStyleSettings))
            {
                // Passing the object already stored for this control changes nothing and keeps
                // that object alive.
                if (currentStyleSettings == styleSettings)
                    return;

                // The events and the dictionary entry are removed before Dispose, so
                // OnSubObjectDisposed is not called for this object and the removal cannot run a
                // second time.
                currentStyleSettings.SubObjectDisposed -= new SubObjectDisposedEventHandler(OnSubObjectDisposed);
                currentStyleSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.StyleSettingsHashTable.Remove(control);
                control.Disposed -= new EventHandler(OnControlDisposed);
                // The styler disposes each settings object it removes or replaces.
                currentStyleSettings.Dispose();
            }

            // Null means remove only. A non-null object is wired exactly as in GetStyleSettings,
            // including deferred role creation during initialization. For example,
            // SetStyleSettings(button, null) on a stored button unhooks and disposes its settings
            // and leaves no entry.
            if (styleSettings != null)
                this.InitializeStyleSettings(styleSettings, control);
        }

        #endregion // SetStyleSettings

        #region ShouldSerializeStyleSettings

        /// <summary>
        /// Determines if a property has been set.
        /// </summary>
        /// <param name="control">Specifies the Inbox control that reside on the settings object.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStyleSettings(System.Windows.Forms.Control control)
        {
            // A serialization helper for the StyleSettings extender property. It looks up with
            // TryGetValue rather than GetStyleSettings, so asking never creates an entry. It
            // returns false for a null control, a control with no entry or a null entry; otherwise
            // the settings object's own ShouldSerialize decides.
            if (control == null)
                return false;

            InboxControlStyleSettings styleSettings;
            if (!this.StyleSettingsHashTable.TryGetValue(control, out styleSettings))
                return false;

            if (styleSettings == null)
                return false;

            return styleSettings.ShouldSerialize();
        }

        #endregion // ShouldSerializeStyleSettings

        #region ResetStyleSettings

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        /// <param name="control">Specifies the Inbox control that reside on the settings object.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetStyleSettings(System.Windows.Forms.Control control)
        {
            // Resets the stored object's properties in place with Reset, and the object stays in
            // the dictionary. Null controls and controls without an entry are ignored, and no
            // settings object is created.
            if (control == null)
                return;

            InboxControlStyleSettings styleSettings;
            if (!this.StyleSettingsHashTable.TryGetValue(control, out styleSettings))
                return;

            if (styleSettings == null)
                return;

            styleSettings.Reset();
        }

        #endregion // ResetStyleSettings

        #region ISupportInitialize

        /// <summary>
        /// Called before a batch of settings is assigned, as with any ISupportInitialize component
        /// during designer-generated initialization.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            // The flag is cleared before the loop. VerifyStyleSettingsComponentRole skips settings
            // that are already initialized, so entries whose roles were built before BeginInit are
            // not rebuilt.
            _initializing = false;

            foreach (KeyValuePair<Control, InboxControlStyleSettings> kvp in this.StyleSettingsHashTable)
            {
                InboxControlStyler.VerifyStyleSettingsComponentRole(kvp.Value);
            }
        }

        #endregion // ISupportInitialize

        #region Event Handlers

        /// <summary>
        /// Invoked when the specified object is disposed.
        /// </summary>
        /// <param name="sender">The object that generated the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnControlDisposed(object sender, EventArgs e)
        {
            // The cast holds because this handler is attached only to Control.Disposed in
            // InitializeStyleSettings. SetStyleSettings with null unhooks this handler, removes
            // the entry and disposes the settings.
            Control control = (Control)sender;
            this.SetStyleSettings(control, null);
        }

        #endregion // Event Handlers
    }
}
