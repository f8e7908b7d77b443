namespace Infragistics.Shared
{
	/// <summary>
	/// The delegate of PropChange event handler.
	/// </summary>
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange); 
}
