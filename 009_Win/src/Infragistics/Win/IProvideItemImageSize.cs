using Infragistics.Win.AppStyling;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win
{
	/// <summary>
	/// Interface implemented by types that can provide sizes for images based on the <see cref="ComponentRole"/>
	/// and <see cref="ImageList"/>.
	/// </summary>
	public interface IProvideItemImageSize
	{
		/// <summary>
		/// Returns the preferred item image size based on the <see cref="ComponentRole"/> and the <see cref="ImageList"/> 
		/// that the component role is being used in.
		/// </summary>
		/// <param name="componentRole">The ComponentRole instance the image is being used in.</param>
		/// <param name="imageList">The ImageList that contains the image.</param>
		/// <returns>The preferred size of the item image.</returns>
		Size GetItemImageSize( ComponentRole componentRole, ImageList imageList );
	}
}
