using Infragistics.Shared;

//locator class, not in the public namespace to not increase the complexity
internal class ResourceCustomizerLocator
{
    private ResourceCustomizerLocator() { }
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
