using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Represents the border for one page on the <see cref="UltraPrintPreviewControlBase">UltraPrintPreview</see> control.
	/// </summary>
	/// <remarks>
	/// <para  class="body">
	/// This class contains the working logic for drawing one page's border as well as containing
	/// references to the elements needed for displaying the shadows for the page. This element serves
	/// as a parent for the PreviewPageUIElement.
	/// </para>
	/// </remarks>
	public class PreviewPageFrameUIElement : UIElement
	{
		#region Member Variables

		private UltraPreviewPageInfo page;
		private PreviewPageUIElement pageElement;
		private PreviewPageShadowUIElement shadowRightElement;
		private PreviewPageShadowUIElement shadowBottomElement;
		private PreviewPageNumberUIElement pageNumberElement;
		private Rectangle pageRect;
		private Rectangle shadowRightRect;
		private Rectangle shadowBottomRect;
		private Rectangle pageNumberRect;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent UI element.</param>
		/// <param name="page">The object the element will represent.</param>
		public PreviewPageFrameUIElement( PreviewPageAreaUIElement parent, UltraPreviewPageInfo page )
			: base( parent )
		{
			this.Initialize( page );
		}

		#endregion //Constructor

		#region Properties

		#region Page
		/// <summary>
		/// The page this element represents.
		/// </summary>
		public UltraPreviewPageInfo Page
		{
			get { return this.page; }
		}
		#endregion //Page

		#region PreviewControl
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}
		#endregion //PreviewControl

		#region PageElement

		private PreviewPageUIElement PageElement
		{
			get
			{
				if ( null == this.pageElement )
				{
					this.pageElement = new PreviewPageUIElement( this, page );
				}
				else
				{
					this.pageElement.Initialize( page );
				}

				return this.pageElement;
			}
		}

		#endregion //PageElement

		#region PageNumberElement

		private PreviewPageNumberUIElement PageNumberElement
		{
			get
			{
				if ( null == pageNumberElement )
				{
					this.pageNumberElement = new PreviewPageNumberUIElement( this, 0 );
				}

				return pageNumberElement;
			}
		}

		#endregion //PageNumberElement

		#region ShadowRightElement

		private PreviewPageShadowUIElement ShadowRightElement
		{
			get
			{
				if ( null == this.shadowRightElement )
				{
					this.shadowRightElement = new PreviewPageShadowUIElement( this );
				}

				return this.shadowRightElement;
			}
		}

		#endregion //ShadowRightElement

		#region ShadowBottomElement

		private PreviewPageShadowUIElement ShadowBottomElement
		{
			get
			{
				if ( null == this.shadowBottomElement )
				{
					this.shadowBottomElement = new PreviewPageShadowUIElement( this );
				}

				return this.shadowBottomElement;
			}
		}

		#endregion //ShadowBottomElement

		#region PageRect

		internal Rectangle PageRect
		{
			get { return this.pageRect; }
			set { this.pageRect = value; }
		}
		#endregion //PageRect

		#region ShadowRightRect

		internal Rectangle ShadowRightRect
		{
			get { return this.shadowRightRect; }
			set { this.shadowRightRect = value; }
		}
		#endregion //ShadowRightRect

		#region ShadowBottomRect

		internal Rectangle ShadowBottomRect
		{
			get { return this.shadowBottomRect; }
			set { this.shadowBottomRect = value; }
		}
		#endregion //ShadowBottomRect

		#region PageNumberRect

		internal Rectangle PageNumberRect
		{
			get { return this.pageNumberRect; }
			set { this.pageNumberRect = value; }
		}
		#endregion //PageNumberRect

		#endregion //Properties

		#region Methods

		#region Initialize

		internal void Initialize( UltraPreviewPageInfo page )
		{
			this.page = page;
			this.PrimaryContext = page;
		}
		#endregion //Initialize

		#endregion //Methods
		
		#region Overrides

		#region InitAppearance

		/// <summary>
		/// Overriden. Return our type-specific settings.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Override. Arranges the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// clear the child elements collection
			this.ChildElements.Clear();

			// check the page for null
			if ( this.page == null )
				// if there is no page, return
				return;

			// check to see if we need to add the right shadow element
			if ( !this.shadowRightRect.IsEmpty )
			{
				this.ShadowRightElement.Rect = this.shadowRightRect;
				this.ChildElements.Add( this.ShadowRightElement );
			}

			// check to see if we need to add the bottom shadow element
			if ( !this.shadowBottomRect.IsEmpty )
			{
				this.ShadowBottomElement.Rect = this.shadowBottomRect;
				this.ChildElements.Add( this.ShadowBottomElement );
			}

			// check to see if we need to add the page number element
			if ( !this.pageNumberRect.IsEmpty )
			{
				this.PageNumberElement.Rect = this.pageNumberRect;
				this.PageNumberElement.Initialize( this.page.PageNumber);
				this.ChildElements.Add( this.PageNumberElement);
			}

			// set the element rect
			this.PageElement.Rect = this.pageRect;

			// add the element to the child elements collection
			this.ChildElements.Add( this.PageElement );
		}
		#endregion //PositionChildElements

		#endregion //Overrides
	}
}
