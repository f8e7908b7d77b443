#region Using directives

using System;

using Infragistics.Win.UltraWinToolbars;

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;

#endregion // Using directives
namespace Infragistics.Win.UltraWinToolbars
{
	#region GalleryPreviewUIElement

	/// <summary>
	/// The UIElement that hosts the children used to display the preview area and the 
	/// button area of the gallery tool.
	/// </summary>
	public class GalleryPreviewUIElement : UIElement, IPopupElement
	{
		#region Constants

		internal const int BUTTONAREAWIDTH = 16;

		#endregion Constants

		#region Member Variables

		private PopupGalleryTool gallery = null;

		private bool ignoreMouseEvents = false;
		private Point lastMousePosition = Point.Empty;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GalleryPreviewUIElement"/>.
		/// </summary>
		/// <param name="parent">The UIElement containing the header area.</param>
		/// <param name="gallery">The PopupGallery hosting the preview area</param>
		public GalleryPreviewUIElement(UIElement parent, PopupGalleryTool gallery)
			: base(parent)
		{
			this.InitializeElement(gallery);
		}
		#endregion Constructor

		#region Base Class Overrides

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style used for the element.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				switch (this.ToolbarsManager.StyleResolved)
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
						return UIElementBorderStyle.RoundedThin;
					default:
						return UIElementBorderStyle.Solid;
				}
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		#endregion // BorderStyle

		#region ClipSelf

		/// <summary>
		/// Indicates whether the area occupied by this element should be clipped to avoid drawing over it when 
		/// drawing the ChildElements.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				switch (this.ToolbarsManager.StyleResolved)
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
						return true;
					default:
						return base.ClipSelf;
				}
			}
		}
		#endregion // ClipSelf

		#region ContinueDescendantSearch

		/// <summary>
		/// Determines if the ancestor search should continue based on the context objects passed in.
		/// </summary>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			if (contexts != null)
			{
				for (int i = 0; i < contexts.Length; i++)
				{
					if (contexts[i] is ToolBase)
					{
						return (ToolBase)contexts[i] == this.GalleryTool;
					}
					else if (contexts[i] is GalleryToolItem)
					{
						GalleryToolItem item = (GalleryToolItem)contexts[i];
						return this.GalleryTool != null &&
							this.GalleryTool.IsSameLogicalTool(item.GalleryTool);
					}
				}
			}

			return true;
		}

		#endregion // ContinueDescendantSearch

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the element.
		/// </summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			ToolbarStyle style = this.ToolbarsManager.StyleResolved;

			switch ( style )
			{
				case ToolbarStyle.Office2007:
				case ToolbarStyle.ScenicRibbon:
				{
					AppearanceData appearance = new AppearanceData( );
					AppearancePropFlags flags = AppearancePropFlags.BorderColor;
					this.InitAppearance( ref appearance, ref flags );

					using ( Pen borderPen = new Pen( appearance.BorderColor ) )
					{
						DrawUtility.DrawRounded1Border( drawParams.Graphics
							, Border3DSide.All
							, borderPen
							, this.Rect
							, drawParams.InvalidRect
							, style == ToolbarStyle.ScenicRibbon ? Corners.TopRight : Corners.All
                            , true
							);
					}

					break;
				}
				default:
				{
					base.DrawBorders( ref drawParams );
					break;
				}
			}
		}

		#endregion // DrawBorders

		#region InitAppearance

		/// <summary>
		/// Initializes an appearance based upon statistics about this element.
		/// </summary>
		/// <param name="appearance">Appearance object being resolved.</param>
		/// <param name="requestedProps">Flags indicating which properties are being resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.ScenicRibbon:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreview;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				}

				case ToolbarStyle.Office2007:
				{
					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryPreviewBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				}

				case ToolbarStyle.WindowsVista:
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.Office2003:
				{
					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = this.ToolbarsManager.MSColors.ToolBorder;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					break;
				}

				case ToolbarStyle.OfficeXP:
				case ToolbarStyle.Office2000:
				{
					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = SystemColors.ControlDark;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					break;
				}
			}
		}
		#endregion // InitAppearance

		#region OnDispose

		/// <summary>
		/// Called after element has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			this.gallery.PreviewInfo.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(PreviewInfo_SubObjectPropChanged);
		}
		#endregion // OnDispose

		#region OnAfterDraw

		/// <summary>
		/// Called after the UI for the element has been drawn.
		/// </summary>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			// Indicate that the tool is being customized when it is selected in the
			// customize dialog.
			// 
			UltraToolbarsManager tm = this.ToolbarsManager;
			if ( null != tm && tm.Customizing && null != tm.CustomizeDialog && tm.CustomizeDialog.SelectedObject == this.GalleryTool )
			{
				using ( Pen checkerboardPen = Utilities.CreatePen( SystemColors.ControlText, 2 ) )
					drawParams.Graphics.DrawRectangle( checkerboardPen
						, Rectangle.Inflate( this.Rect, -1, -1 ) );
			}

			base.OnAfterDraw( ref drawParams );
		}

		#endregion // OnAfterDraw

		#region OnMouseDown

		/// <summary>
		/// Virtual function called when a MouseDown event has occurred over or captured by the element
		/// </summary>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick = true;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion // OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Virtual function called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			UltraToolbarsManager tbarManager = this.ToolbarsManager;

			if (tbarManager != null)
			{
				RibbonGroup group = (RibbonGroup)this.GetContext(typeof(RibbonGroup));

				if (group != null && tbarManager.Ribbon.CanHotTrack(group))
					tbarManager.InternalSetActiveTool(this.GalleryTool, true, false);
			}

			this.Invalidate();

			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Virtual function called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.GalleryTool.ForceDrawAsActive = false;

			// Deactivate the tool unless it is open and still displaying its popup.
			//
			if ( this.GalleryTool.IsActiveTool && ! this.GalleryTool.IsOpen )
				this.GalleryTool.IsActiveTool = false;

			this.Invalidate();

			base.OnMouseLeave();
		}

		#endregion // OnMouseLeave

		#region RectInsideBorders

		/// <summary>
		/// Returns the rect remaining after borders have been subtracted.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				switch (this.ToolbarsManager.StyleResolved)
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:

						// The thin rounded border region is not drawn within the bounds of the rect
						// as expected but is up against the right side and extends 1px past the 
						// bottom.
						//
						Rectangle rect = this.Rect;
						return new Rectangle(rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 3, this.Rect.Height - 2);
					default:
						return base.RectInsideBorders;
				}
			}
		}
		#endregion // RectInsideBorders

		#region Region

		/// <summary>
		/// Returns a region representing the element's rect including any borders.
		/// </summary>
		public override Region Region
		{
			get
			{
				switch (this.ToolbarsManager.StyleResolved)
				{
					case ToolbarStyle.ScenicRibbon:
						return Infragistics.Win.DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.RoundedThin, Corners.TopRight);
					case ToolbarStyle.Office2007:
						return Infragistics.Win.DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.RoundedThin, Corners.All );
					default:
						return base.Region;
				}
			}
		}

		#endregion // Region

		#region PositionChildElements

		/// <summary>
		/// Positions and sizes child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection collection = this.ChildElements;

			// clear cache in case we have fewer elements
			this.childElementsCollection = null;

			GalleryPreviewButtonAreaUIElement functionButtonArea =
				(GalleryPreviewButtonAreaUIElement)UIElement.ExtractExistingElement(collection, typeof(GalleryPreviewButtonAreaUIElement), true);

			if (functionButtonArea == null)
				functionButtonArea = new GalleryPreviewButtonAreaUIElement(this);

			Rectangle rect = this.Rect;
			Rectangle functionButtonAreaRect = new Rectangle(rect.Right - BUTTONAREAWIDTH, rect.Top, BUTTONAREAWIDTH, rect.Height);

			functionButtonArea.Rect = functionButtonAreaRect;

			base.ChildElements.Add(functionButtonArea);

			GalleryPreviewItemAreaUIElement previewItemArea =
				(GalleryPreviewItemAreaUIElement)UIElement.ExtractExistingElement(collection, typeof(GalleryPreviewItemAreaUIElement), true);

			if (previewItemArea == null)
				previewItemArea = new GalleryPreviewItemAreaUIElement(this, this.GalleryTool);

			Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle previewItemAreaRect = new Rectangle(rectInsideBorders.X, rectInsideBorders.Y, functionButtonAreaRect.Left - rectInsideBorders.Left, rectInsideBorders.Height);

			previewItemArea.Rect = previewItemAreaRect;

			base.ChildElements.Add(previewItemArea);
		}
		#endregion // PositionChildElements

		#endregion // Base Class Overrides

		#region Methods

		internal void InitializeElement(PopupGalleryTool gallery)
		{
			if (this.gallery != null)
				this.gallery.PreviewInfo.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.PreviewInfo_SubObjectPropChanged);

			this.PrimaryContext = gallery;

			this.gallery = gallery;
			this.gallery.PreviewInfo.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.PreviewInfo_SubObjectPropChanged);
		}

		internal void Update()
		{
			this.ignoreMouseEvents = true;
			this.Control.Update();
			this.ignoreMouseEvents = false;
		}
		#endregion // Methods

		#region Properties

            #region Internal Properties

        internal static int GetTotalBorderWidth(ToolbarStyle style)
        {
            switch (style)
            {
                case ToolbarStyle.Office2007:
                case ToolbarStyle.ScenicRibbon:
                    return 1;
                default:
                    return 2;
            }
        }

        internal PopupGalleryTool GalleryTool
        {
            get { return this.PrimaryContext as PopupGalleryTool; }
        }

        #region IgnoreMouseEvents
		
        internal bool IgnoreMouseEvents
        {
            get
            {
                return this.ignoreMouseEvents;
            }
        }
        #endregion // IgnoreMouseEvents

        #region LastMousePosition
		
        internal System.Drawing.Point LastMousePosition
        {
            get
            {
                return this.lastMousePosition;
            }
            set
            {
                this.lastMousePosition = value;
            }
        }
        #endregion // LastMousePosition

        internal UltraToolbarsManager ToolbarsManager
        {
            get { return this.GalleryTool.ToolbarsManager; }
        }

            #endregion Internal Properties

		#endregion // Properties

		#region Event Handlers

		#region PreviewInfo_SubObjectPropChanged
		
		private void PreviewInfo_SubObjectPropChanged(PropChangeInfo propChange)
		{
			this.DirtyChildElements();
		}
		#endregion // PreviewInfo_SubObjectPropChanged

		#endregion // Event Handlers

		#region IPopupElement Members

		void IPopupElement.ShowDropdown(bool delay)
		{
			this.GalleryTool.DropDown(delay);
		} 

		#endregion
	}
	#endregion // GalleryPreviewUIElement
} // namespace Infragistics.Win.UltraWinToolbars
