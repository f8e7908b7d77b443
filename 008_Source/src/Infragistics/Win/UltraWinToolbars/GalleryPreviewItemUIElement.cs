using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// An element that represents a visible popup gallery preview item.
    /// </summary>
    public class GalleryPreviewItemUIElement : GalleryItemUIElementBase
    {
        #region Private Variables

        private GalleryPreviewUIElement previewAreaElement;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="GalleryPreviewItemUIElement"/>
        /// </summary>
        /// <param name="parent">The parent element</param>
        /// <param name="item">The <see cref="GalleryToolItem"/> represented by this element</param>
        public GalleryPreviewItemUIElement(UIElement parent, GalleryToolItem item)
            : base(parent, item)
        {
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns a reference to the <see cref="PopupGalleryTool"/> owning 
        /// the associated <see cref="GalleryToolItem"/>
        /// </summary>
        protected internal override PopupGalleryTool GalleryTool
        {
            get
            {
                GalleryPreviewItemAreaUIElement parent = (GalleryPreviewItemAreaUIElement)this.Parent;
                return parent.GalleryTool;
            }
        }

		#region IgnoreMouseEvents
		/// <summary>
		/// Indicates whether this <see cref="GalleryItemUIElementBase"/> should ignore mouse events
		/// </summary>
		protected internal override bool IgnoreMouseEvents
		{
			get
			{
				return this.PreviewAreaElement.IgnoreMouseEvents;
			}
		}
		#endregion IgnoreMouseEvents

		#region ItemLocation
		/// <summary>
		/// Gets the <see cref="GalleryArea"/> location of the <see cref="GalleryToolItem"/>
		/// item associated with this element
		/// </summary>
		public override GalleryArea ItemLocation
		{
			get { return GalleryArea.Preview; }
		}
		#endregion ItemLocation

		#region LastMousePosition
		/// <summary>
		/// Gets or sets the last mouse position reported by this element
		/// </summary>
		protected internal override Point LastMousePosition
		{
			get
			{
                return this.PreviewAreaElement == null
                    ? base.LastMousePosition
                    : this.PreviewAreaElement.LastMousePosition;
			}
			set
			{
                if (this.PreviewAreaElement == null)
					base.LastMousePosition = value;
				else
					this.PreviewAreaElement.LastMousePosition = value;
			}
		}
		#endregion LastMousePosition

		#region ShowText
		internal override bool ShowText
		{
			get { return this.GalleryTool.ShowItemTextInPreview; }
		}
		#endregion ShowText

		#region ToolTipExclusionRect
		/// <summary>
		/// Overrridden. Returns the screen rect that is the toolbar bounds. This will prevent 
		/// a tooltip from showing when the mouse is over another item.
		/// </summary>
		protected override Rectangle ToolTipExclusionRect
		{
			get
			{
                UIElement bounds = this.GetAncestor(typeof(RibbonAreaUIElement));

                if (bounds == null)
                    bounds = this.GetAncestor(typeof(RibbonTabPageUIElement));

                if (bounds == null)
                    bounds = this.GetAncestor(typeof(RibbonGroupUIElement));

                Control control = this.Control;

                if (control != null && bounds != null)
                    return control.RectangleToScreen(bounds.Rect);

				return base.ToolTipExclusionRect;
			}
		}
		#endregion ToolTipExclusionRect

		#region ToolTipLocation
		/// <summary>
		/// Overridden. Allows an object to display a locationas for a tooltip when it needs it. 
		/// Essentially, this object can override that tooltip by implementing <see cref="IProvideToolTipLocation" />
		/// </summary>
		protected override Point ToolTipLocation
		{
			get 
			{
				Point location = base.ToolTipLocation;
				Control control = this.Control;

				if (control != null)
				{
                    UIElement bounds = this.GetAncestor(typeof(RibbonAreaUIElement));

                    if (bounds == null)
                        bounds = this.GetAncestor(typeof(RibbonTabPageUIElement));

                    if (bounds == null)
                        bounds = this.GetAncestor(typeof(RibbonGroupUIElement));

                    if (bounds != null)
                        location = control.PointToScreen(new Point(this.Rect.Left, bounds.Rect.Bottom + 5));
                    else
                        location = control.PointToScreen(this.Rect.Location);
				}

				return location;
			}
		}
		#endregion ToolTipLocation

		#region UIRole
		public override UIRole UIRole
		{
			get
			{
				return this.Item.PreviewUIRole;
			}
		}
		#endregion UIRole

		internal GalleryPreviewUIElement PreviewAreaElement
        {
            get
            {
                if (this.previewAreaElement == null)
                    this.previewAreaElement = (GalleryPreviewUIElement)this.GetAncestor(typeof(GalleryPreviewUIElement));

                return this.previewAreaElement;
            }
        }

        #endregion Properties
	}
}
