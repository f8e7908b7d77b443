using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class TaskPaneToolMenuItem : ToolMenuItem
    {
        #region Constructor

        public TaskPaneToolMenuItem( ToolBase tool )
            : base( tool )
        {
        }

        #endregion Constructor

        #region Base Class Overrides

        #region DrawAsPressed

        /// <summary>
        /// Returns a boolean indicating whether this menu item should always be drawn the same way as when it is pressed.
        /// </summary>
        protected internal override bool DrawAsPressed
        {
            get
            {
                ToolBase tool = this.Tool;

                if ( tool.OwnerInternal is TaskPaneToolbarMenuTool )
                {
                    UltraTaskPaneToolbar owningTaskPaneToolbar = ( (TaskPaneToolbarMenuTool)tool.OwningMenuInternal ).OwningTaskPaneToolbar;

                    if ( owningTaskPaneToolbar != null && owningTaskPaneToolbar.SelectedTaskPaneTool == tool )
                        return true;
                }

                return false;
            }
        }

        #endregion DrawAsPressed

        #region DrawStateUsingCheckmark

        /// <summary>
        /// Returns a value indicating whether this menu item uses the a checkmark to determine when it should draw the checked state highlight
        /// </summary>
        protected internal override bool DrawStateUsingCheckmark
        {
            get
            {
                return true;
            }
        }

        #endregion DrawStateUsingCheckmark

        #endregion Base Class Overrides
    }
}
