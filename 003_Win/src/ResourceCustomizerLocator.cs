using System.Resources;
using Infragistics.Shared;

internal class ResourceCustomizerLocator
{
    /// <summary>
    /// To change the effective resources that will be used at run-time, set the new resources with the Customize sub-function.
    /// </summary>
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
