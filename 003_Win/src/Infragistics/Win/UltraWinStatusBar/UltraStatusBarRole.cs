using Infragistics.Win.AppStyling;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// Role implementation for the UltraStatusBar component.
    /// </summary>
    public class UltraStatusBarRole : ComponentRole
    {
        private UltraStatusBar statusBar;

        /// <summary>
        /// Initializes a new instance of a UltraStatusBarRole.
        /// </summary>
        public UltraStatusBarRole(UltraStatusBar statusBar) : base(statusBar, "UltraStatusBar") 
        {      
            this.statusBar = statusBar;
            PropertiesCacheCount = 19;
         }

        /// <summary>
        /// Returns a list of the strings that can be used as roles with this ComponentRole.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            return StyleUtils.GetRoleNames();
        }

        /// <summary>
        /// Called by the underlying implementation to notify that role has been cleared, set or a value changed.
        /// </summary>
        protected override void OnStyleChanged()
        {
            this.statusBar.OnAppStyleChanged();
        }

        /// <summary>
        /// Gets the object that marshals asynchronous .NET events.
        /// </summary>
        /// <remarks>
        /// <para class="body">This object is primarily used to marshal events that occur in background threads (such as when properties are being reset) to events on the main/GUI thread.</para>
        /// <seealso cref="System.Windows.Forms.Control.Invoke"/>
        /// </remarks>
        /// <value>
        /// The object that is used to synchronously invoke event handlers for our component's events, so that event handlers always execute on the original GUI thread. Since the component's events are
        /// always executed at either design-time or run-time, the GUI thread always exists.
        /// </value>
        protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return this.statusBar;
            }
        }
    }

    internal class StatusBarUIRoleNames
	{
		internal const string StatusBar = "UltraStatusBar";
		internal const string Button = "StatusBarButton";
		internal const string PanelButtonElement = "StatusBarPanelButton";
		internal const string PanelStateButtonElement = "StatusBarPanelStateButton";
		internal const string PanelMdiButton = "StatusBarMdiButton";
		internal const string SizeGrip = "StatusBarSizeGrip";
		internal const string PanelSplitter = "StatusBarPanelSplitterBar";

		internal const string Panel = "StatusBarPanel";
		internal const string PanelAutoStatusText = "StatusBarAutoStatusTextPanel";
		internal const string PanelButton = "StatusBarButtonPanel";
		internal const string PanelCharacterPosition = "StatusBarCharacterPositionPanel";
		internal const string PanelCursorPosition = "StatusBarCursorPositionPanel";
		internal const string PanelControlContainer = "StatusBarControlContainerPanel";
		internal const string PanelDate = "StatusBarDatePanel";
		internal const string PanelKeyState = "StatusBarKeyStatePanel";
		internal const string PanelMarquee = "StatusBarMarqueePanel";
		internal const string PanelMdiList = "StatusBarMdiListPanel";
		internal const string PanelProgress = "StatusBarProgressPanel";
		internal const string PanelStateButton = "StatusBarStateButtonPanel";
		internal const string PanelText = "StatusBarTextPanel";
		internal const string PanelTime = "StatusBarTimePanel";

		internal const string ProgressBar = "StatusBarProgressBar";

		private StatusBarUIRoleNames() { }
	}

}
