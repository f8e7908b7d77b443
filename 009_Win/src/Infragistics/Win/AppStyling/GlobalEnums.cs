namespace Infragistics.Win.AppStyling
{
	internal delegate void AssemblyStyleInfoLoadedEventHandler(object sender, AssemblyStyleInfoLoadedEventArgs e);

	internal delegate void BitArrayIteratorCallback(long bit, object context);

	/// <summary>
	/// Interface implemented by objects that support application styling.
	/// </summary>
	public interface ISupportAppStyling
	{
		/// <summary>
		/// Returns the <see cref="ComponentRole"/> instance that is used to apply appearance settings.
		/// </summary>
		ComponentRole ComponentRole { get; }
	}

	/// <summary>
	/// Describes groups of named colors.
	/// </summary>
	public enum NamedColorGroup
	{
		/// <summary>
		/// Office XP colors.
		/// </summary>
		OfficeXp			= 0,
		/// <summary>
		/// Office 2003 colors.
		/// </summary>
		Office2003			= 1,
		/// <summary>
		/// Visual Studio 2005 colors.
		/// </summary>
		VisualStudio2005	= 2,
		/// <summary>
		/// Office 2007 colors.
		/// </summary>
		Office2007			= 3,
		/// <summary>
		/// Windows Vista colors.
		/// </summary>
		WindowsVista		= 4
	}

	/// <summary>
	/// Describes the order in which control and application settings are resolved.
	/// </summary>
	public enum ResolutionOrder : byte
	{
		/// <summary>
		/// Default
		/// </summary>
		Default					= 0,
		/// <summary>
		/// Control settings first, then application settings.
		/// </summary>
		ControlThenApplication	= 1,
		/// <summary>
		/// Application settings first, then control settings.
		/// </summary>
		ApplicationThenControl	= 2,
		/// <summary>
		/// Only application settings.
		/// </summary>
		ApplicationOnly			= 3,
		/// <summary>
		/// Only control settings.
		/// </summary>
		ControlOnly				= 4,
		/// <summary>
		/// No settings are resolved.
		/// </summary>
		None					= 5,
		/// <summary>
		/// Application settings, then control settings, then application settings again.
		/// </summary>
		BeforeAndAfterStyle		= 6,
		/// <summary>
		/// The order of the default (same as Default).
		/// </summary>
		Normal					= Default,
		/// <summary>
		/// The property values, then the style (same as ControlThenApplication).
		/// </summary>
		PropertyValueThenStyle	= ControlThenApplication
	}
}
