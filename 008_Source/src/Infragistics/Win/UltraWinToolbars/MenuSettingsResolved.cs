// MenuSettingsResolved: the settings a popup menu uses, resolved from the menu's own settings and the manager's
// MenuSettings; written from its callers.

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The settings of a popup menu tool in effect: its own settings where set, else the manager's menu settings,
	/// else the defaults.
	/// </summary>
	public class MenuSettingsResolved
	{
		private PopupMenuTool owningTool;

		internal MenuSettingsResolved( PopupMenuTool owningTool )
		{
			this.owningTool = owningTool;
		}

		internal PopupMenuTool OwningTool
		{
			get { return this.owningTool; }
		}

		// The settings now resolve for another instance of the tool.
		internal void InitializeOwningTool( PopupMenuTool owningTool )
		{
			this.owningTool = owningTool;
		}

		private MenuSettings ToolSettings
		{
			get { return this.owningTool.Settings; }
		}

		private MenuSettings ManagerSettings
		{
			get
			{
				UltraToolbarsManager manager = this.owningTool.ToolbarsManager;
				return null != manager ? manager.MenuSettings : null;
			}
		}

		/// <summary>
		/// Whether the popup is a menu or a toolbar.
		/// </summary>
		public PopupStyle PopupStyleResolved
		{
			get
			{
				PopupStyle style = this.ToolSettings.PopupStyle;

				if ( style == PopupStyle.Default && null != this.ManagerSettings )
					style = this.ManagerSettings.PopupStyle;

				return style == PopupStyle.Default ? PopupStyle.Menu : style;
			}
		}

		public bool UseLargeImagesResolved
		{
			get
			{
				DefaultableBoolean value = this.ToolSettings.UseLargeImages;

				if ( value == DefaultableBoolean.Default && null != this.ManagerSettings )
					value = this.ManagerSettings.UseLargeImages;

				if ( value != DefaultableBoolean.Default )
					return value == DefaultableBoolean.True;

				UltraToolbarsManager manager = this.owningTool.ToolbarsManager;
				return null != manager && manager.UseLargeImagesOnMenuResolved;
			}
		}

		public LabelMenuDisplayStyle LabelDisplayStyleResolved
		{
			get
			{
				LabelMenuDisplayStyle style = this.ToolSettings.LabelDisplayStyle;

				if ( style == LabelMenuDisplayStyle.Default && null != this.ManagerSettings )
					style = this.ManagerSettings.LabelDisplayStyle;

				return style == LabelMenuDisplayStyle.Default ? LabelMenuDisplayStyle.Standard : style;
			}
		}

		public bool IsSideStripVisibleResolved
		{
			get
			{
				DefaultableBoolean value = this.ToolSettings.IsSideStripVisible;

				if ( value == DefaultableBoolean.Default && null != this.ManagerSettings )
					value = this.ManagerSettings.IsSideStripVisible;

				return value == DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Space around the side strip's image (-1 where unset everywhere: 2 pixels).
		/// </summary>
		public int SideStripImagePaddingResolved
		{
			get
			{
				int padding = this.ToolSettings.SideStripImagePadding;

				if ( padding < 0 && null != this.ManagerSettings )
					padding = this.ManagerSettings.SideStripImagePadding;

				return padding < 0 ? 2 : padding;
			}
		}

		/// <summary>
		/// Width of the side strip (0 where unset everywhere: room for the text in a small caption font).
		/// </summary>
		public int SideStripWidthResolved
		{
			get
			{
				int width = this.ToolSettings.SideStripWidth;

				if ( width <= 0 && null != this.ManagerSettings )
					width = this.ManagerSettings.SideStripWidth;

				return width > 0 ? width : System.Windows.Forms.SystemInformation.SmallCaptionButtonSize.Height + 4;
			}
		}

		public string SideStripTextResolved
		{
			get
			{
				string text = this.ToolSettings.SideStripText;

				if ( ( null == text || text.Length == 0 ) && null != this.ManagerSettings )
					text = this.ManagerSettings.SideStripText;

				return null != text && text.Length > 0 ? text : this.owningTool.CaptionResolved;
			}
		}

		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				ToolDisplayStyle style = this.ToolSettings.ToolDisplayStyle;

				if ( style == ToolDisplayStyle.Default && null != this.ManagerSettings )
					style = this.ManagerSettings.ToolDisplayStyle;

				return style == ToolDisplayStyle.Default ? ToolDisplayStyle.DefaultForToolType : style;
			}
		}

		public bool ShowToolTipsResolved
		{
			get
			{
				DefaultableBoolean value = this.ToolSettings.ShowToolTips;

				if ( value == DefaultableBoolean.Default && null != this.ManagerSettings )
					value = this.ManagerSettings.ShowToolTips;

				return value != DefaultableBoolean.False;
			}
		}
	}
}
