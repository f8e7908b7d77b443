using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Interface implemented by controls that derived from the <see cref="UltraControlBase"/> that
	/// support the specification of their <see cref="System.Windows.Forms.ImageList"/> via an interface. 
	/// </summary>
	/// <seealso cref="UltraControlBase.TargetedImageLists"/>
	
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	public interface IImageListProvider
	{
		/// <summary>
		/// Returns the current image list.
		/// </summary>
		ImageList ImageList{get;}
	}
}
