namespace Infragistics.Win.FormattedLinkLabel
{
	// ------------------------------------------------------
	internal class NodeUnknown : NodeBase
	{
	} // NodeUnknown
}
