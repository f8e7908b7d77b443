namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// Constant values for UIRoles supported by the UltraFormManager.
    /// </summary>
    public class UltraFormUIRoleName
    {
        private UltraFormUIRoleName() { }

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's DockableControlHost.
        /// </summary>
        public const string UltraFormDockArea = "UltraFormDockArea";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's DockableControArea that is docked on the left or right.
        /// </summary>
        public const string UltraFormDockAreaVertical = "UltraFormDockAreaVertical";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's DockableControArea that is docked on the top or bottom.
        /// </summary>
        public const string UltraFormDockAreaHorizontal = "UltraFormDockAreaHorizontal";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's DockableControArea that is docked on the left.
        /// </summary>
        public const string UltraFormDockAreaLeft = "UltraFormDockAreaLeft";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's DockableControArea that is docked on the right.
        /// </summary>
        public const string UltraFormDockAreaRight = "UltraFormDockAreaRight";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's DockableControArea that is docked on the top.
        /// </summary>
        public const string UltraFormDockAreaTop = "UltraFormDockAreaTop";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's DockableControArea that is docked on the bottom.
        /// </summary>
        public const string UltraFormDockAreaBottom = "UltraFormDockAreaBottom";

        /// <summary>
        /// Name of the UIRole used by menus.
        /// </summary>
        public const string Menu = "Menu";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's system menu.
        /// </summary>
        public const string UltraFormSystemMenu = "UltraFormSystemMenu";

        /// <summary>
        /// Name of the UIRole used by the items of the UltraFormManager's system menu.
        /// </summary>
        public const string UltraFormItemSystemMenu = "UltraFormItemSystemMenu";

        /// <summary>
        /// Name of the UIRole used by the action items of the UltraFormManager's system menu.
        /// </summary>
        public const string UltraFormItemSystemAction = "UltraFormItemSystemAction";

        /// <summary>
        /// Name of the UIRole used by the close item of the UltraFormManager's system menu.
        /// </summary>
        public const string UltraFormItemSystemActionClose = "UltraFormItemSystemActionClose";

        /// <summary>
        /// Name of the UIRole used by the minimize item of the UltraFormManager's system menu.
        /// </summary>
        public const string UltraFormItemSystemActionMinimize = "UltraFormItemSystemActionMinimize";

        /// <summary>
        /// Name of the UIRole used by the restore item of the UltraFormManager's system menu.
        /// </summary>
        public const string UltraFormItemSystemActionRestore = "UltraFormItemSystemActionRestore";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form.
        /// </summary>
        public const string UltraFormArea = "UltraFormArea";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's caption area.
        /// </summary>
        public const string UltraFormCaptionArea = "UltraFormCaptionArea";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's caption area buttons.
        /// </summary>
        public const string UltraFormCaptionButtonBase = "UltraFormCaptionButtonBase";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's caption area custom buttons.
        /// </summary>
        public const string UltraFormCaptionButton = "UltraFormCaptionButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's caption area close button.
        /// </summary>
        public const string UltraFormCaptionCloseButton = "UltraFormCaptionCloseButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's caption area maximize button.
        /// </summary>
        public const string UltraFormCaptionMaximizeButton = "UltraFormCaptionMaximizeButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's caption area minimize button.
        /// </summary>
        public const string UltraFormCaptionMinimizeButton = "UltraFormCaptionMinimizeButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's caption area restore button.
        /// </summary>
        public const string UltraFormCaptionRestoreButton = "UltraFormCaptionRestoreButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's caption area context help button.
        /// </summary>
        public const string UltraFormCaptionContextHelpButton = "UltraFormCaptionContextHelpButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's maximized Mdi child form caption area buttons.
        /// </summary>
        public const string UltraFormMaximizedMdiChildCaptionButton = "UltraFormMaximizedMdiChildCaptionButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's maximized Mdi child form close button.
        /// </summary>
        public const string UltraFormMaximizedMdiChildCaptionCloseButton = "UltraFormMaximizedMdiChildCaptionCloseButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's maximized Mdi child form maximize button.
        /// </summary>
        public const string UltraFormMaximizedMdiChildCaptionMaximizeButton = "UltraFormMaximizedMdiChildCaptionMaximizeButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's maximized Mdi child form minimize button.
        /// </summary>
        public const string UltraFormMaximizedMdiChildCaptionMinimizeButton = "UltraFormMaximizedMdiChildCaptionMinimizeButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's maximized Mdi child form restore button.
        /// </summary>
        public const string UltraFormMaximizedMdiChildCaptionRestoreButton = "UltraFormMaximizedMdiChildCaptionRestoreButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's maximized Mdi child form context help button.
        /// </summary>
        public const string UltraFormMaximizedMdiChildCaptionContextHelpButton = "UltraFormMaximizedMdiChildCaptionContextHelpButton";

        /// <summary>
        /// Name of the UIRole used by the UltraFormManager's form's border.
        /// </summary>
        public const string UltraFormBorder = "UltraFormBorder";

        /// <summary>
        /// Name of the UIRole used by the menubar of an MDI parent form with a maximized Mdi child form.
        /// </summary>
        public const string UltraFormMaximizedMdiChildMenuBar = "UltraFormMaximizedMdiChildMenuBar";
    }
}
