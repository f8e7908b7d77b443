namespace Infragistics.Shared {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // auto generated code
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infragistics.Shared.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AboutDialogDialogTitle {
            get {
                return ResourceManager.GetString("AboutDialogDialogTitle", resourceCulture);
            }
        }
        
        internal static string AboutDialogExpirationHeader {
            get {
                return ResourceManager.GetString("AboutDialogExpirationHeader", resourceCulture);
            }
        }
        
        internal static string AboutDialogLicenseDescriptionBeta {
            get {
                return ResourceManager.GetString("AboutDialogLicenseDescriptionBeta", resourceCulture);
            }
        }
        
        internal static string AboutDialogLicenseDescriptionBetaExpired {
            get {
                return ResourceManager.GetString("AboutDialogLicenseDescriptionBetaExpired", resourceCulture);
            }
        }
        
        internal static string AboutDialogLicenseDescriptionLicensed {
            get {
                return ResourceManager.GetString("AboutDialogLicenseDescriptionLicensed", resourceCulture);
            }
        }
        
        internal static string AboutDialogLicenseDescriptionTrial {
            get {
                return ResourceManager.GetString("AboutDialogLicenseDescriptionTrial", resourceCulture);
            }
        }
        
        internal static string AboutDialogLicenseDescriptionTrialExpired {
            get {
                return ResourceManager.GetString("AboutDialogLicenseDescriptionTrialExpired", resourceCulture);
            }
        }
        
        internal static string AboutDialogLicenseDescriptionUnknown {
            get {
                return ResourceManager.GetString("AboutDialogLicenseDescriptionUnknown", resourceCulture);
            }
        }
        
        internal static string AboutDialogLink2Header {
            get {
                return ResourceManager.GetString("AboutDialogLink2Header", resourceCulture);
            }
        }
        
        internal static string AboutDialogLink2URL {
            get {
                return ResourceManager.GetString("AboutDialogLink2URL", resourceCulture);
            }
        }
        
        internal static string AboutDialogLink2URLDisplayText {
            get {
                return ResourceManager.GetString("AboutDialogLink2URLDisplayText", resourceCulture);
            }
        }
        
        internal static string AboutDialogOkCaption {
            get {
                return ResourceManager.GetString("AboutDialogOkCaption", resourceCulture);
            }
        }
        
        internal static string AboutDialogProductInformationHeader {
            get {
                return ResourceManager.GetString("AboutDialogProductInformationHeader", resourceCulture);
            }
        }
        
        internal static string AboutDialogProductKeyHeader {
            get {
                return ResourceManager.GetString("AboutDialogProductKeyHeader", resourceCulture);
            }
        }
        
        internal static string AboutDialogRegisteredToHeader {
            get {
                return ResourceManager.GetString("AboutDialogRegisteredToHeader", resourceCulture);
            }
        }
        
        internal static string AboutDialogStatusHeader {
            get {
                return ResourceManager.GetString("AboutDialogStatusHeader", resourceCulture);
            }
        }
        
        internal static string AboutDialogVersionHeader {
            get {
                return ResourceManager.GetString("AboutDialogVersionHeader", resourceCulture);
            }
        }
        
        internal static string AboutDialogVisitUsAtHeader {
            get {
                return ResourceManager.GetString("AboutDialogVisitUsAtHeader", resourceCulture);
            }
        }
        
        internal static string AboutDialogWebFormsCommentsBody1 {
            get {
                return ResourceManager.GetString("AboutDialogWebFormsCommentsBody1", resourceCulture);
            }
        }
        
        internal static string AboutDialogWebFormsCommentsBody2 {
            get {
                return ResourceManager.GetString("AboutDialogWebFormsCommentsBody2", resourceCulture);
            }
        }
        
        internal static string AboutDialogWebFormsCommentsBody3 {
            get {
                return ResourceManager.GetString("AboutDialogWebFormsCommentsBody3", resourceCulture);
            }
        }
        
        internal static string AboutDialogWebFormsCommentsSummary {
            get {
                return ResourceManager.GetString("AboutDialogWebFormsCommentsSummary", resourceCulture);
            }
        }
        
        internal static string AboutDialogWebFormsCommentsTitle {
            get {
                return ResourceManager.GetString("AboutDialogWebFormsCommentsTitle", resourceCulture);
            }
        }
        
        internal static string AboutDialogWebFormsCommentsTitle1 {
            get {
                return ResourceManager.GetString("AboutDialogWebFormsCommentsTitle1", resourceCulture);
            }
        }
        
        internal static string AboutDialogWebFormsCommentsTitle2 {
            get {
                return ResourceManager.GetString("AboutDialogWebFormsCommentsTitle2", resourceCulture);
            }
        }
        
        internal static string AboutDialogWebFormsCommentsTitle3 {
            get {
                return ResourceManager.GetString("AboutDialogWebFormsCommentsTitle3", resourceCulture);
            }
        }
        
        internal static string AboutDialogWinFormsCommentsBody1 {
            get {
                return ResourceManager.GetString("AboutDialogWinFormsCommentsBody1", resourceCulture);
            }
        }
        
        internal static string AboutDialogWinFormsCommentsBody2 {
            get {
                return ResourceManager.GetString("AboutDialogWinFormsCommentsBody2", resourceCulture);
            }
        }
        
        internal static string AboutDialogWinFormsCommentsBody3 {
            get {
                return ResourceManager.GetString("AboutDialogWinFormsCommentsBody3", resourceCulture);
            }
        }
        
        internal static string AboutDialogWinFormsCommentsSummary {
            get {
                return ResourceManager.GetString("AboutDialogWinFormsCommentsSummary", resourceCulture);
            }
        }
        
        internal static string AboutDialogWinFormsCommentsTitle {
            get {
                return ResourceManager.GetString("AboutDialogWinFormsCommentsTitle", resourceCulture);
            }
        }
        
        internal static string AboutDialogWinFormsCommentsTitle1 {
            get {
                return ResourceManager.GetString("AboutDialogWinFormsCommentsTitle1", resourceCulture);
            }
        }
        
        internal static string AboutDialogWinFormsCommentsTitle2 {
            get {
                return ResourceManager.GetString("AboutDialogWinFormsCommentsTitle2", resourceCulture);
            }
        }
        
        internal static string AboutDialogWinFormsCommentsTitle3 {
            get {
                return ResourceManager.GetString("AboutDialogWinFormsCommentsTitle3", resourceCulture);
            }
        }
        
        internal static string CollectionItemCategory {
            get {
                return ResourceManager.GetString("CollectionItemCategory", resourceCulture);
            }
        }
        
        internal static System.Drawing.Size CustomPropertiesDialogButtonSize {
            get {
                object obj = ResourceManager.GetObject("CustomPropertiesDialogButtonSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }
        
        internal static string CustomPropertiesPageLabelObjects {
            get {
                return ResourceManager.GetString("CustomPropertiesPageLabelObjects", resourceCulture);
            }
        }
        
        internal static string CustomPropertiesPageMenuReset {
            get {
                return ResourceManager.GetString("CustomPropertiesPageMenuReset", resourceCulture);
            }
        }
        
        internal static string CustomPropertiesPageMenuShowDescription {
            get {
                return ResourceManager.GetString("CustomPropertiesPageMenuShowDescription", resourceCulture);
            }
        }
        
        internal static string CustomPropertiesPageMenuShowToolBar {
            get {
                return ResourceManager.GetString("CustomPropertiesPageMenuShowToolBar", resourceCulture);
            }
        }
        
        internal static System.Drawing.Size CustomPropertiesPageToolbarButtonSize {
            get {
                object obj = ResourceManager.GetObject("CustomPropertiesPageToolbarButtonSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }
        
        internal static string CustomPropertiesPageToolBarModifiedOnly {
            get {
                return ResourceManager.GetString("CustomPropertiesPageToolBarModifiedOnly", resourceCulture);
            }
        }
        
        internal static string CustomPropertiesPageToolBarObject {
            get {
                return ResourceManager.GetString("CustomPropertiesPageToolBarObject", resourceCulture);
            }
        }
        
        internal static string CustomPropertiesPageToolBarRefresh {
            get {
                return ResourceManager.GetString("CustomPropertiesPageToolBarRefresh", resourceCulture);
            }
        }
        
        internal static string DBNullLiteral {
            get {
                return ResourceManager.GetString("DBNullLiteral", resourceCulture);
            }
        }
        
        internal static string LD_KeyedSubObjectBase_P_Key {
            get {
                return ResourceManager.GetString("LD_KeyedSubObjectBase_P_Key", resourceCulture);
            }
        }
        
        internal static string LD_SubObjectBase_P_Tag {
            get {
                return ResourceManager.GetString("LD_SubObjectBase_P_Tag", resourceCulture);
            }
        }
        
        internal static string LDR_About_GraceExpired {
            get {
                return ResourceManager.GetString("LDR_About_GraceExpired", resourceCulture);
            }
        }
        
        internal static string LDR_About_InGrace {
            get {
                return ResourceManager.GetString("LDR_About_InGrace", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration1 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration1", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration10 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration10", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration2 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration2", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration3 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration3", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration4 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration4", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration5 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration5", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration6 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration6", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration7 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration7", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration8 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration8", resourceCulture);
            }
        }
        
        internal static string LDR_UltraProdInfo_Expiration9 {
            get {
                return ResourceManager.GetString("LDR_UltraProdInfo_Expiration9", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_10 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_10", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_11 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_11", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_12 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_12", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_13 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_13", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_14 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_14", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_15 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_15", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_18 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_18", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_19 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_19", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_20 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_20", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentException_21 {
            get {
                return ResourceManager.GetString("LE_ArgumentException_21", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_15 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_15", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_16 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_16", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_2 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_2", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_3 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_3", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentNullException_4 {
            get {
                return ResourceManager.GetString("LE_ArgumentNullException_4", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentOutOfRangeException_4 {
            get {
                return ResourceManager.GetString("LE_ArgumentOutOfRangeException_4", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentOutOfRangeException_5 {
            get {
                return ResourceManager.GetString("LE_ArgumentOutOfRangeException_5", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentOutOfRangeException_6 {
            get {
                return ResourceManager.GetString("LE_ArgumentOutOfRangeException_6", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentOutOfRangeException_7 {
            get {
                return ResourceManager.GetString("LE_ArgumentOutOfRangeException_7", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentOutOfRangeException_8 {
            get {
                return ResourceManager.GetString("LE_ArgumentOutOfRangeException_8", resourceCulture);
            }
        }
        
        internal static string LE_ArgumentOutOfRangeException_9 {
            get {
                return ResourceManager.GetString("LE_ArgumentOutOfRangeException_9", resourceCulture);
            }
        }
        
        internal static string LE_FormatException_1 {
            get {
                return ResourceManager.GetString("LE_FormatException_1", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_0 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_0", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_1 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_1", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_17 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_17", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_2 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_2", resourceCulture);
            }
        }
        
        internal static string LE_NotSupportedException_3 {
            get {
                return ResourceManager.GetString("LE_NotSupportedException_3", resourceCulture);
            }
        }
        
        internal static string LicensedProductActivationGracePrompt {
            get {
                return ResourceManager.GetString("LicensedProductActivationGracePrompt", resourceCulture);
            }
        }
        
        internal static string LicensedProductPromptDialogTitle {
            get {
                return ResourceManager.GetString("LicensedProductPromptDialogTitle", resourceCulture);
            }
        }
        
        internal static string LicensedProductTrialPeriodPrompt {
            get {
                return ResourceManager.GetString("LicensedProductTrialPeriodPrompt", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionBetaExpired {
            get {
                return ResourceManager.GetString("LicenseExceptionBetaExpired", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionGracePeriodExpired {
            get {
                return ResourceManager.GetString("LicenseExceptionGracePeriodExpired", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionIncomplete {
            get {
                return ResourceManager.GetString("LicenseExceptionIncomplete", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionInformationNotFound {
            get {
                return ResourceManager.GetString("LicenseExceptionInformationNotFound", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionInvalidCDKey {
            get {
                return ResourceManager.GetString("LicenseExceptionInvalidCDKey", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionSecurityPermission {
            get {
                return ResourceManager.GetString("LicenseExceptionSecurityPermission", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionTrialExpired {
            get {
                return ResourceManager.GetString("LicenseExceptionTrialExpired", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionUnlicensed {
            get {
                return ResourceManager.GetString("LicenseExceptionUnlicensed", resourceCulture);
            }
        }
        
        internal static string LicenseExceptionUnlicensedProgram {
            get {
                return ResourceManager.GetString("LicenseExceptionUnlicensedProgram", resourceCulture);
            }
        }
        
        internal static string PropertySetErrorCaption {
            get {
                return ResourceManager.GetString("PropertySetErrorCaption", resourceCulture);
            }
        }
        
        internal static string TransactionDescription_CustomPropertyPages {
            get {
                return ResourceManager.GetString("TransactionDescription_CustomPropertyPages", resourceCulture);
            }
        }
        
        internal static string TrialKey_AboutDialogLabel {
            get {
                return ResourceManager.GetString("TrialKey_AboutDialogLabel", resourceCulture);
            }
        }
        
        internal static string TypeDesc_Boolean {
            get {
                return ResourceManager.GetString("TypeDesc_Boolean", resourceCulture);
            }
        }
        
        internal static string TypeDesc_Byte {
            get {
                return ResourceManager.GetString("TypeDesc_Byte", resourceCulture);
            }
        }
        
        internal static string TypeDesc_Char {
            get {
                return ResourceManager.GetString("TypeDesc_Char", resourceCulture);
            }
        }
        
        internal static string TypeDesc_DateTime {
            get {
                return ResourceManager.GetString("TypeDesc_DateTime", resourceCulture);
            }
        }
        
        internal static string TypeDesc_DateTimeIncrement {
            get {
                return ResourceManager.GetString("TypeDesc_DateTimeIncrement", resourceCulture);
            }
        }
        
        internal static string TypeDesc_DBNull {
            get {
                return ResourceManager.GetString("TypeDesc_DBNull", resourceCulture);
            }
        }
        
        internal static string TypeDesc_Decimal {
            get {
                return ResourceManager.GetString("TypeDesc_Decimal", resourceCulture);
            }
        }
        
        internal static string TypeDesc_Double {
            get {
                return ResourceManager.GetString("TypeDesc_Double", resourceCulture);
            }
        }
        
        internal static string TypeDesc_I16 {
            get {
                return ResourceManager.GetString("TypeDesc_I16", resourceCulture);
            }
        }
        
        internal static string TypeDesc_I32 {
            get {
                return ResourceManager.GetString("TypeDesc_I32", resourceCulture);
            }
        }
        
        internal static string TypeDesc_I64 {
            get {
                return ResourceManager.GetString("TypeDesc_I64", resourceCulture);
            }
        }
        
        internal static string TypeDesc_Null {
            get {
                return ResourceManager.GetString("TypeDesc_Null", resourceCulture);
            }
        }
        
        internal static string TypeDesc_SByte {
            get {
                return ResourceManager.GetString("TypeDesc_SByte", resourceCulture);
            }
        }
        
        internal static string TypeDesc_Single {
            get {
                return ResourceManager.GetString("TypeDesc_Single", resourceCulture);
            }
        }
        
        internal static string TypeDesc_String {
            get {
                return ResourceManager.GetString("TypeDesc_String", resourceCulture);
            }
        }
        
        internal static string TypeDesc_U16 {
            get {
                return ResourceManager.GetString("TypeDesc_U16", resourceCulture);
            }
        }
        
        internal static string TypeDesc_U32 {
            get {
                return ResourceManager.GetString("TypeDesc_U32", resourceCulture);
            }
        }
        
        internal static string TypeDesc_U64 {
            get {
                return ResourceManager.GetString("TypeDesc_U64", resourceCulture);
            }
        }
        
        internal static string UltraPropertyPageCustomPropertyTabCaption {
            get {
                return ResourceManager.GetString("UltraPropertyPageCustomPropertyTabCaption", resourceCulture);
            }
        }
        
        internal static string UltraPropertyPageDialogButtonApply {
            get {
                return ResourceManager.GetString("UltraPropertyPageDialogButtonApply", resourceCulture);
            }
        }
        
        internal static string UltraPropertyPageDialogButtonCancel {
            get {
                return ResourceManager.GetString("UltraPropertyPageDialogButtonCancel", resourceCulture);
            }
        }
        
        internal static string UltraPropertyPageDialogButtonOk {
            get {
                return ResourceManager.GetString("UltraPropertyPageDialogButtonOk", resourceCulture);
            }
        }
        
        internal static string UltraPropertyPageDialogTitle {
            get {
                return ResourceManager.GetString("UltraPropertyPageDialogTitle", resourceCulture);
            }
        }
    }
}
