using System.Resources;
using System.Security.Permissions;

namespace Infragistics.Shared
{
	/// <summary>
	/// The delegate of subobject disposed event.
	/// </summary>
	public delegate void SubObjectDisposedEventHandler(SubObjectBase notifier); 
}
