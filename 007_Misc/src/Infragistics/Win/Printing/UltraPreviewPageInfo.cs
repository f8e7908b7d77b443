using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Contains the informaiton for an individual page being displayed
	/// in the PrintPreview control.
	/// </summary>
	public class UltraPreviewPageInfo : Infragistics.Shared.SubObjectBase
	{
		#region Private Members

		private Image image;
		private int pageNumber;
		private Size physicalSize;
		private Rectangle marginBounds;

		#endregion Private Members

		#region Constructor

		internal UltraPreviewPageInfo( int pageNumber, Rectangle marginBounds )
		{
			this.pageNumber		= pageNumber;
			this.marginBounds	= marginBounds;
		}

		#endregion Constructor

		#region Properties

		#region Public

		/// <summary>
		/// Returns the 'Image' preview of the page ... 
		/// physically scaled to 'PhysicalSize'.
		/// </summary>
		public Image Image { get { return this.image; } }

		/// <summary>
		/// Returns the physical size being shown for page.
		/// </summary>
		public Size PhysicalSize { get { return this.physicalSize; } }

		/// <summary>
		/// Returns the margin bounds for the page.
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">
		/// The margins are returned as a <see cref="Rectangle"/> with the 
		/// coordinates being in pixels.</para>
		/// </remarks>
		public Rectangle MarginBounds { get { return this.marginBounds; } }

		/// <summary>
		/// Returns the page number of the page this info describes.
		/// </summary>
		public int PageNumber { get { return this.pageNumber; } }

		#endregion Public

		#endregion Properties

		#region Methods

		#region Public

		#region InitializePreviewPageInfo

		internal void InitializePreviewPageInfo( Image image, Size physicalSize )
		{
			this.image			= image;
			this.physicalSize	= physicalSize;
		}

		#endregion InitializePreviewPageInfo

		#endregion Public

		#region Protected

		/// <summary>
		/// Called from base class 'Dispose' to perform
		/// any object cleanup/destruction
		/// </summary>
		protected override void OnDispose()
		{
			if (this.image != null)
			{
				this.image.Dispose();
				this.image = null;
			}

			base.OnDispose();
		}

		#endregion Protected

		#endregion Methods
	}
}
