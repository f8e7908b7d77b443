namespace Infragistics.Win.UltraWinToolbars
{
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;


	#region MdiParentMainMenuBarSettings
	/// <summary>
	/// An object that contains all the properties related to a toolbar displaying the menus (<b>main menu bar</b>) for an MDI parent form.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	internal class MdiParentMainMenuBarSettings : ToolbarSettingsBase
	{
		#region Constructor

		internal MdiParentMainMenuBarSettings( MdiParentMainMenuBar toolbar )
			: base( toolbar )
		{
		}

		#endregion // Constructor
	}

	#endregion // MdiParentMainMenuBarSettings
}
