using Infragistics.Shared;

#region ResourceCustomizerLocator

// The resource customizer of this assembly: SR looks up customized strings in it before the
// assembly's own resources (each assembly of the suite has its own).
//
internal class ResourceCustomizerLocator
{
	internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}

#endregion // ResourceCustomizerLocator
