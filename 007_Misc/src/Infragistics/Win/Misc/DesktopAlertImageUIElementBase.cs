using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// An element for rendering an image on a desktop alert window.
	/// </summary>
	public class DesktopAlertImageUIElementBase : Infragistics.Win.ImageUIElement
	{
		#region Private Vars

		private System.Drawing.Size imageSize = System.Drawing.Size.Empty;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="DesktopAlertImageUIElementBase"/>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="image">The Image that we are managing.</param>
		/// <param name="imageSize">The allowed size of the image.</param>
		public DesktopAlertImageUIElementBase(UIElement parentElement, System.Drawing.Image image, System.Drawing.Size imageSize) :
			base(parentElement, image)
		{
			this.Initialize(image, imageSize);
		}

		#endregion //Constructors

		#region Properties

		#region Context

		internal UltraDesktopAlertWindow DesktopAlertControl
		{
			get
			{
				return this.Control as UltraDesktopAlertWindow;
			}
		}

		#endregion //Context

		#region DesktopAlert
		/// <summary>
		/// Returns the attached <see cref="UltraDesktopAlert"/>.
		/// </summary>
		public UltraDesktopAlert DesktopAlert
		{
			get
			{
				UltraDesktopAlertWindow control = this.DesktopAlertControl;

				if (control == null)
					return null;

				return control.DesktopAlert;
			}
		}
		#endregion //DesktopAlert

		#region WindowInfo
		/// <summary>
		/// Gets a reference to the <see cref="UltraDesktopAlertWindowInfo"/> object associated with the window.
		/// </summary>
		public UltraDesktopAlertWindowInfo WindowInfo
		{
			get
			{
				UltraDesktopAlertWindow control = this.DesktopAlertControl;

				if (control == null)
					return null;

				return control.WindowInfo;
			}
		}
		#endregion //WindowInfo

		#endregion //Properties

		#region Methods

		#region Public
		
		#region Initialize
		/// <summary>
		/// Called by the constructor or by the containing element to (re)initilize an instance for (re)use.
		/// </summary>
		/// <param name="image">The Image that we are managing.</param>
		/// <param name="imageSize">The allowed size of the image.</param>
		public virtual void Initialize(System.Drawing.Image image, System.Drawing.Size imageSize)
		{
			System.Drawing.Size size = System.Drawing.Size.Empty;

			try
			{
				size = image != null ? image.Size : System.Drawing.Size.Empty;
			}
			catch
			{
			}

			// treat an image with empty size as a null image
			if (size.IsEmpty)
			{
				image = null;
				imageSize = System.Drawing.Size.Empty;
			}

			base.InitImageElement(image);

			this.imageSize = imageSize;

			System.Drawing.Size totalSize = image != null ? image.Size : imageSize;

			bool scaled = totalSize.Width != this.imageSize.Width ||
						  totalSize.Height != this.imageSize.Height;

			this.Scaled = scaled;

			// don't use colormaps since that is really for replacing those
			// colors with background colors when the control is disabled
			this.ColorMaps = null;
		}
		#endregion //Initialize

		#endregion //Public

		#endregion //Methods
	}

	#region MainImageUIElement Class
	/// <summary>
	/// Represents the main image area image element.
	/// </summary>
	public class MainImageUIElement : DesktopAlertImageUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="MainImageUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="image">The Image that we are managing.</param>
		/// <param name="imageSize">The desired size of the image</param>
		public MainImageUIElement(MainImageAreaUIElement parentElement, System.Drawing.Image image, System.Drawing.Size imageSize)
			: base(parentElement, image, imageSize)
		{
			this.Initialize(image, imageSize);
		}

		#endregion // Constructor

		#region Base Class Overriden Properties

		/// <summary>
		/// Returns the border style to be used when drawing the image element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Rounded1; }
		}

		#endregion //Base Class Overriden Properties

		#region Methods

		#region Public
		#region Initialize
		/// <summary>
		/// Called by the constructor or by the containing element to (re)initilize an instance for (re)use.
		/// </summary>
		/// <param name="image">The Image that we are managing.</param>
		/// <param name="imageSize">The desired size of the image</param>
		public override void Initialize(System.Drawing.Image image, System.Drawing.Size imageSize)
		{
			base.Initialize(image, imageSize);
			this.CenterImage = true;
		}
		#endregion //Initialize
		#endregion //Public

		#endregion //Methods
	}
	#endregion //MainImageUIElement Class
}
