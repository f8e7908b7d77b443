using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents a control used to paint different types of 'drop indicator' arrows.
	/// Typically, this control is placed as a top level window, hidden initially and
	/// adjusted dynamically to a proper location on the screen during a drag run.
	/// </summary>
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	public class DropIndicatorControl : System.Windows.Forms.Control, Infragistics.Win.Layout.ILayoutItem,
		Infragistics.Win.UltraWinDock.IDockingAreaEx, Infragistics.Win.UltraWinDock.IDockingArea
	{
		private Size itemSize = Size.Empty;
		private Orientation orientation = Orientation.Vertical;
		private Brush brush;
		private DragDropIndicatorManager.ArrowSize dropIndicatorArrowSize;
		private DragDropIndicatorManager.IndicatorShape dropIndicatorShape;
		private Infragistics.Win.AppStyling.ComponentRole componentRole;
		private CustomRegionInfo lastCustomRegionInfo;

		#region Cache fields

		private System.Drawing.Brush brushResolved;
		private bool disposeBrushResolved;
		private int styleManagerVersion;
		private Infragistics.Win.AppStyling.StyleManager styleManager;

		#endregion Cache fields

		#region DragDropIndicatorSettings

		private DragDropIndicatorSettings dragDropIndicatorSettings;

		#endregion DragDropIndicatorSettings

		/// <summary>
		/// Initializes a new <see cref="DropIndicatorControl"/>
		/// </summary>
		public DropIndicatorControl() : this( null ) { }

		/// <summary>
		/// Initializes a new <see cref="DropIndicatorControl"/>
		/// </summary>
		/// <param name="componentRole"></param>
		public DropIndicatorControl(Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.StandardClick, false);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.Opaque, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
			this.SetStyle(ControlStyles.FixedHeight, true);

			this.componentRole = componentRole;

			// Remains disabled as to not mess with the overlayed indicator 
			// as well as draw with gray areas
			this.Enabled = false;
		}

		/// <summary>
		/// Gets/sets the default item size (the size of the indicator starndalone)
		/// </summary>
		public Size ItemSize
		{
			get
			{ 
				return this.itemSize;
			}
			set
			{ 
				if (this.itemSize == value)
					return;

				this.itemSize = value;

				this.UpdateRegion();
			}
		}

		/// <summary>
		/// Gets/sets the orientation
		/// </summary>
		[DefaultValue(Orientation.Vertical)]
		public Orientation Orientation
		{
			get
			{ 
				return this.orientation;
			}
			set
			{
				if (this.orientation == value)
					return;

				this.orientation = value;

				this.UpdateRegion();
			}
		}

		/// <summary>
		/// Gets/sets the brush to use when painting
		/// </summary>
		public Brush Brush
		{
			get
			{ 
				return this.brush;
			}
			set
			{
				if (this.brush == value)
					return;

				// make a copy so what was originally passed in is not owned by us
				this.brush = value == null ? null : value.Clone() as Brush;
			}
		}

		/// <summary>
		/// Gets/sets the size of the arrow
		/// </summary>
		/// <remarks>
		/// <para class="body">You can specify one of the following in this property:</para>
		/// <para class="body"><table class="propTable">
		/// <tr>
		///		<th>Setting</th>
		///		<th>Description</th>
		/// </tr>
		/// <tr>
		///		<td>Small</td>
		///		<td>The arrow size is 9 x 9</td>
		/// </tr>
		/// <tr>
		///		<td>Large</td>
		///		<td>The arrow size is 18 x 32</td>
		/// </tr>
		/// </table></para>
		/// <para class="body">The value is ignored if <see cref="DragDropIndicatorManager.DropIndicatorShape"/> is 
		/// set to anon-arrow shape, such as Rectangle or CustomImage.</para>
		/// </remarks>
		/// <seealso cref="DragDropIndicatorManager.DropIndicatorShape"/>
		public DragDropIndicatorManager.ArrowSize DropIndicatorArrowSize
		{
			get
			{
				return this.dropIndicatorArrowSize; 
			}
			set
			{
				if (this.dropIndicatorArrowSize == value)
					return;

				this.dropIndicatorArrowSize = value;

				this.UpdateRegion();
			}
		}

		/// <summary>
		/// Gets/sets the shape of the drop indicator
		/// </summary>
		/// <remarks>
		/// <para class="body">You can specify one of the following in this property:</para>
		/// <para class="body"><table class="propTable">
		/// <tr>
		///		<th>Setting</th>
		///		<th>Description</th>
		/// </tr>
		/// <tr>
		///		<td>Arrow</td>
		///		<td>The indicator will be shaped as an arrow</td>
		/// </tr>
		/// <tr>
		///		<td>Rectangle</td>
		///		<td>The indicator will be shaped as (partially filled) rectangle</td>
		/// </tr>
		/// <tr>
		///		<td>CustomImage</td>
		///		<td>The indicator can be shaped using custom image(s). If both the 'up/down' 
		///		and 'left/right' images are specified, the control will alternate
		///		between them depending on its orientation. If only one of the sides is
		///		specified, the image will be used as given.</td>
		/// </tr>
		/// </table></para>
		/// </remarks>
		/// <seealso cref="DragDropIndicatorManager.ArrowSize"/>
		/// <seealso cref="DragDropIndicatorManager.TopArrowImage"/>
		/// <seealso cref="DragDropIndicatorManager.BottomArrowImage"/>
		/// <seealso cref="DragDropIndicatorManager.LeftArrowImage"/>
		/// <seealso cref="DragDropIndicatorManager.RightArrowImage"/>
		public DragDropIndicatorManager.IndicatorShape DropIndicatorShape
		{
			get
			{ 
				return this.dropIndicatorShape; 
			}
			set
			{
				if (this.dropIndicatorShape == value)
					return;

				this.dropIndicatorShape = value;

				this.UpdateRegion();
			}
		}

		#region BrushResolved
		private Brush BrushResolved
		{
			get
			{
				if (null == brushResolved || this.IsCacheDirty)
					this.CalculateBrushResolved();

				return this.brushResolved;
			}
		}
		#endregion BrushResolved

		#region IsCacheDirty

		private bool IsCacheDirty
		{
			get
			{
				if (null != this.componentRole)
					return (this.componentRole.StyleManager != this.styleManager || (this.styleManager != null && this.styleManagerVersion != this.styleManager.Version));

				return false;
			}
		}

		#endregion IsCacheDirty

		#region DragDropIndicatorSettings

		/// <summary>
		/// Returns or sets the settings associated with drag-and-drop operations.
		/// </summary>
		/// <seealso cref="DragDropIndicatorSettings"/>
		/// <seealso cref="HasDragDropIndicatorSettings"/>
		public DragDropIndicatorSettings DragDropIndicatorSettings
		{
			get
			{
				if (!this.HasDragDropIndicatorSettings)
					this.dragDropIndicatorSettings = new DragDropIndicatorSettings();

				return this.dragDropIndicatorSettings;
			}

			set
			{
				this.dragDropIndicatorSettings = value;

				if (this.HasDragDropIndicatorSettings)
				{
					Color dropColor = this.dragDropIndicatorSettings.Color;
					if ( ! dropColor.IsEmpty )
						this.brush = Utilities.CreateSolidBrush(this.dragDropIndicatorSettings.Color);
				}
			}
		}

		/// <summary>
		/// Returns True when the DragDropIndicatorSettings object has been created.
		/// </summary>
		/// <seealso cref="DragDropIndicatorSettings"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDragDropIndicatorSettings
		{
			get
			{
				return (null != this.dragDropIndicatorSettings);
			}
		}

		#endregion DragDropIndicatorSettings

		/// <summary>
		/// Updates the region.
		/// </summary>
		protected virtual void UpdateRegion()
		{
			if (!this.Created) 
				return;

			CustomRegionInfo customRegionInfo = null;
			Region region = null;

			switch (this.DropIndicatorShape)
			{
				case DragDropIndicatorManager.IndicatorShape.Arrows:
					customRegionInfo = GetCustomArrowRegion( this.itemSize, this.orientation );

					if (customRegionInfo == null)
						region = DropIndicatorControl.GetArrowRegion(this.ItemSize, this.Orientation, this.GetArrowSizeResolved());
					break;

				case DragDropIndicatorManager.IndicatorShape.CustomImage:
					customRegionInfo = new CustomRegionInfo(this.ItemSize, this.orientation,
						this.orientation == Orientation.Vertical ? this.DragDropIndicatorSettings.ImageTopResolved : this.DragDropIndicatorSettings.ImageLeftResolved,
						this.orientation == Orientation.Vertical ? this.DragDropIndicatorSettings.ImageBottomResolved : this.DragDropIndicatorSettings.ImageRightResolved
						);
					break;

				case DragDropIndicatorManager.IndicatorShape.Rectangle:
				default:
					region = DropIndicatorControl.GetRectangleRegion( this.ItemSize);
					break;
			}

			if (customRegionInfo == null)
			{
				Size size;
				Graphics g = null;

				try
				{
					g = DrawUtility.GetCachedGraphics(this);
					size = Rectangle.Ceiling(region.GetBounds(g)).Size;
				}
				finally
				{
					DrawUtility.ReleaseCachedGraphics(g);
				}

				this.Size    = size;
				this.Region = region;
			}
			else
			{
				this.Size   = customRegionInfo.ImageRegion.ShapeImage.Size;
				this.Region = customRegionInfo.ImageRegion.Region;
			}

			// dispose of the last customizations
			//
			CustomRegionInfo oldCustom = this.lastCustomRegionInfo;
			this.lastCustomRegionInfo = customRegionInfo;
			if ( null != oldCustom )
				oldCustom.Dispose();

			this.Invalidate();
		}

		private static Point[] GetDownArrowPoints(Size size)
		{
			int w1 = size.Width;
			int w3 = w1 / 3;
			int w2 = w3 * 2;

			int h2 = size.Height;
			int h1 = h2 / 2;

			return new Point[] {
								   new Point(0, h1),
								   new Point(w3, h1),
								   new Point(w3, 0),
								   new Point(w2, 0),
								   new Point(w2, h1),
								   new Point(w1, h1),
								   new Point(w1 / 2 - 1, h2),
								   new Point(0, h1)
							   };
		}

		private static Point[] GetUpArrowPoints(Size size)
		{
			int w1 = size.Width;
			int w3 = w1 / 3;
			int w2 = w3 * 2;

			int h2 = size.Height;
			int h1 = h2 / 2;

			return new Point[] {
								   new Point(-1, h1),
								   new Point(w1 / 2 - 1, -2),
								   new Point(w1, h1),
								   new Point(w2, h1),
								   new Point(w2, h2),
								   new Point(w3, h2),
								   new Point(w3, h1),
								   new Point(0, h1)
							   };
		}

		private Size GetArrowSizeResolved()
		{
			DragDropIndicatorManager.ArrowSize result = this.dropIndicatorArrowSize;

			switch (result)
			{
				case DragDropIndicatorManager.ArrowSize.Small:
					return new Size( 9, 9 );
				case DragDropIndicatorManager.ArrowSize.Large:
					return new Size( 18, 32 );

				default:
					return new Size(9,9);
			}	
		}
	
		private CustomRegionInfo GetCustomArrowRegion(Size itemSize, Orientation orientation)
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolution = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( this.componentRole );

			Image topOrLeftImage = null;
			Image bottomOrRightImage = null;

			if ( resolution.UseStyleBefore ||
				resolution.UseStyleAfter )
			{
				if (orientation == Orientation.Vertical)
				{
					topOrLeftImage     = this.componentRole.GetProperty("DragDropIndicatorManager", "TopArrowImage") as Image;
					bottomOrRightImage = this.componentRole.GetProperty("DragDropIndicatorManager", "BottomArrowImage") as Image;
				}
				else
				{
					topOrLeftImage     = this.componentRole.GetProperty("DragDropIndicatorManager", "LeftArrowImage") as Image;
					bottomOrRightImage = this.componentRole.GetProperty("DragDropIndicatorManager", "RightArrowImage") as Image;
				}
			}

			if (topOrLeftImage != null || bottomOrRightImage != null)
				return new CustomRegionInfo( itemSize, orientation, topOrLeftImage, bottomOrRightImage );

			return null;
		}
	
		private static Region GetArrowRegion(Size itemSize, Orientation orientation, Size arrowSize)
		{
			Matrix translation = null;
			Matrix transform   = null;
			GraphicsPath gpath = null;
			Region region      = null;

			bool horizontal = (orientation == Orientation.Horizontal);

			Point[] pointsDown = DropIndicatorControl.GetDownArrowPoints(arrowSize);
			if (horizontal)
				pointsDown[7].X--;

			Point[] pointsUp = DropIndicatorControl.GetUpArrowPoints(arrowSize);
			if (horizontal)
				pointsUp[1].Y++;

			try
			{
				gpath = new GraphicsPath();

				translation = new Matrix();

				gpath.AddPolygon(pointsDown);

				if (horizontal)
					translation.Translate(0, itemSize.Width + arrowSize.Height + 1 ,MatrixOrder.Append);
				else
					translation.Translate(0, itemSize.Height + arrowSize.Height + 1 ,MatrixOrder.Append);

				translation.TransformPoints(pointsUp);

				gpath.AddPolygon(pointsUp);

				region = new Region(gpath);

				if (horizontal)
				{
					transform = new Matrix(0, 1, 1, 0, 0, 0);
					region.Transform(transform);
				}
			}
			finally
			{
				if (translation != null) translation.Dispose();					
				if (transform   != null) transform.Dispose();				
				if (gpath != null) gpath.Dispose();
			}

			return region;
		}

		private static Region GetRectangleRegion(Size itemSize)
		{
			Region region      = null;

			Rectangle rect1 = new Rectangle( Point.Empty, itemSize);

			Rectangle rect2 = new Rectangle( Point.Empty, itemSize);
			rect2.Inflate( -2, -2 );

			region      = new Region(rect1);
			region.Exclude(rect2);

			return region;
		}

		/// <summary>
		/// Overriden
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.lastCustomRegionInfo == null)
			{
				Brush brush = this.BrushResolved;
				// paint with the brush - exclude on the parent will be responsible for final shape
				if (brush != null)
					e.Graphics.FillRectangle(brush, e.ClipRectangle);
			}
			else
			{
				e.Graphics.DrawImage(this.lastCustomRegionInfo.Image, this.ClientRectangle, 0, 0, this.lastCustomRegionInfo.Image.Width, this.lastCustomRegionInfo.Image.Height, GraphicsUnit.Pixel);
			}
			
			base.OnPaint (e);
		}

		/// <summary>
		/// Overriden.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// got the handle so update the region
			this.UpdateRegion();
		}

		/// <summary>
		/// Gets suggested location of the control based on the given rectangle and suggested alignment
		/// </summary>
		/// <param name="itemBounds">item bounds</param>
		/// <param name="alignment">alignment</param>
		/// <returns></returns>
		public virtual Point GetDropIndicatorLocation(Rectangle itemBounds, IndicatorAlignment alignment)
		{  
			if (this.DropIndicatorShape == DragDropIndicatorManager.IndicatorShape.Rectangle)
				return itemBounds.Location;
			
			Size arrowSize;

			if (this.lastCustomRegionInfo == null)
			{
				arrowSize = this.GetArrowSizeResolved();
				if (this.Orientation == Orientation.Horizontal)
					arrowSize = new Size(arrowSize.Height, arrowSize.Width);
			}
			else
				arrowSize = this.lastCustomRegionInfo.ArrowSize;
			
			int w = arrowSize.Width;
			int h = arrowSize.Height;
			int dw = w / 2;
			int dh = h / 2;

			switch (alignment)
			{
				default:
				case IndicatorAlignment.Near:

					if (this.Orientation == Orientation.Vertical)
						return new Point(itemBounds.Left - dw, itemBounds.Top - h);

					return new Point(itemBounds.Left - w, itemBounds.Top - dh);
			
				case IndicatorAlignment.Far:

					if (this.Orientation == Orientation.Vertical)
						return new Point(itemBounds.Left + itemBounds.Width - (dw + 1), itemBounds.Top - h);
					
					return new Point(itemBounds.Left - w, itemBounds.Top + itemBounds.Height - (dh + 1));
			
				case IndicatorAlignment.Center:

					if (this.Orientation == Orientation.Vertical)
						return new Point(itemBounds.Left + itemBounds.Width / 2 - dw, itemBounds.Top - h);
					
					return new Point(itemBounds.Left - w, itemBounds.Top + itemBounds.Height / 2 - dh);
			}
		}

		/// <summary>
		/// Overriden.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if ( this.lastCustomRegionInfo != null )
					this.lastCustomRegionInfo.Dispose();

				if ( this.disposeBrushResolved )
					this.brushResolved.Dispose();

				if ( this.HasDragDropIndicatorSettings )
					this.dragDropIndicatorSettings.Dispose();
			}

			base.Dispose (disposing);
		}

		private void CalculateBrushResolved() 
		{
			this.VerifyCache();

			Brush result;

			Infragistics.Win.AppStyling.ResolutionOrderInfo resolution = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( this.componentRole );

			object dropIndicatorColorValue = (this.componentRole == null) ? null : this.componentRole.GetProperty("DragDropIndicatorManager", "DropIndicatorColor");
			Color dropIndicatorColor = dropIndicatorColorValue is Color ? (Color)dropIndicatorColorValue : Color.Empty;

			if (resolution.UseStyleBefore && !dropIndicatorColor.IsEmpty)
				result = null;
			else if (resolution.UseControlInfo && this.brush != null)
				result = this.brush;
			else if (resolution.UseStyleAfter && !dropIndicatorColor.IsEmpty)
				result = null;
			else
				result = Brushes.Red;

			if (result == null)
			{
				result = Utilities.CreateSolidBrush(dropIndicatorColor);
				this.disposeBrushResolved = true;
			}
			else
				this.disposeBrushResolved = false;

			this.brushResolved = result;
		}

		private void ClearCachedValues() 
		{
			if (this.disposeBrushResolved)
				this.brushResolved.Dispose();
		}
	
		private void VerifyCache() 
		{
			if (this.IsCacheDirty)
			{
				this.ClearCachedValues();

				this.styleManager = this.componentRole != null ? this.componentRole.StyleManager : null;
				this.styleManagerVersion = this.styleManager != null ? this.styleManager.Version : int.MinValue;
			}
		}

		#region CustomRegionInfo

		class CustomRegionInfo : Infragistics.Shared.DisposableObject
		{
			Image leftTopImage;
			Image rightBottomImage;
			ImageRegion imageRegion;
			Size arrowSize;

			public CustomRegionInfo(Size itemSize, Orientation orientation,Image leftTopImage, Image rightBottomImage)
			{
				bool vertical = orientation == Orientation.Vertical;

				this.leftTopImage = leftTopImage;
				this.rightBottomImage = rightBottomImage;

				Size sizeLT = leftTopImage == null ? Size.Empty : leftTopImage.Size;
				Size sizeRB = rightBottomImage == null ? Size.Empty : rightBottomImage.Size;

				Size bounds = Size.Empty;

				if (vertical)
				{
					bounds.Height = itemSize.Height + sizeLT.Height + sizeRB.Height;
					bounds.Width  = System.Math.Max(sizeLT.Width,sizeRB.Width);
				}
				else
				{
					bounds.Width = itemSize.Width + sizeLT.Width + sizeRB.Width;
					bounds.Height  = System.Math.Max(sizeLT.Height,sizeRB.Height);
				}

				Image image = new Bitmap(bounds.Width, bounds.Height);
				Rectangle r = new Rectangle(System.Drawing.Point.Empty, bounds);

				using (Graphics g = Graphics.FromImage(image))
				{
					g.Clear(Color.Transparent);

					Rectangle recLT = new Rectangle(Point.Empty,sizeLT);
					Rectangle recRB = new Rectangle(Point.Empty,sizeRB);

					if (vertical)
					{
						DrawUtility.AdjustHAlign(HAlign.Center, ref recLT, r);
						DrawUtility.AdjustHAlign(HAlign.Center, ref recRB, r);
						DrawUtility.AdjustVAlign(VAlign.Bottom, ref recRB, r);
					}
					else
					{
						DrawUtility.AdjustVAlign(VAlign.Middle, ref recLT, r);
						DrawUtility.AdjustVAlign(VAlign.Middle, ref recRB, r);
						DrawUtility.AdjustHAlign(HAlign.Right, ref recRB, r);
					}

					if (leftTopImage != null)
						g.DrawImage(leftTopImage, recLT, 0, 0, recLT.Width, recLT.Height, GraphicsUnit.Pixel);

					if (rightBottomImage != null)
						g.DrawImage(rightBottomImage, recRB, 0, 0, recRB.Width, recRB.Height, GraphicsUnit.Pixel);
				}

				this.imageRegion = new ImageRegion(image, Color.Transparent);

				if (vertical)
					this.arrowSize = new Size( image.Width, sizeLT.Height );
				else
					this.arrowSize = new Size( sizeLT.Width, image.Height );
			}

			internal ImageRegion ImageRegion
			{
				get
				{
					return this.imageRegion;
				}
			}

			public Image Image
			{
				get
				{
					return this.imageRegion == null ? null : this.imageRegion.ShapeImage;
				}
			}

			public Size ArrowSize
			{
				get
				{
					return this.arrowSize;
				}
			}

			protected override void OnDispose()
			{
				if (this.imageRegion!=null)
				{
					if (this.imageRegion.ShapeImage != null)
						this.imageRegion.ShapeImage.Dispose();
					
					this.imageRegion.Dispose();
				}
			} 
		}

		#endregion CustomRegionInfo

		#region IDockingArea Members

		int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
		{
			get
			{
				return 10;
			}
		}

		Infragistics.Win.UltraWinDock.DockingAreaPosition Infragistics.Win.UltraWinDock.IDockingAreaEx.Position
		{
			get
			{
				return Infragistics.Win.UltraWinDock.DockingAreaPosition.Front;
			}
		}

		#endregion

		#region ILayoutItem Members

		bool Infragistics.Win.Layout.ILayoutItem.IsVisible
		{ 
			get
			{
				return false;
			}
		}
		Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
		{ 
			get
			{
				return Size.Empty;
			}
		}

		Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
		{
			get
			{
				return Size.Empty;
			}
		}
		#endregion
	}

	/// <summary>
	/// Represents a control used when dragging one or more objects. It doubles
	/// as a 'window' that is dragged around and also as a 'floating selection'
	/// for single item
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.DesignTimeVisible(false)]
	public class DragIndicatorControl : System.Windows.Forms.Control, Infragistics.Win.Layout.ILayoutItem,
		Infragistics.Win.UltraWinDock.IDockingAreaEx, Infragistics.Win.UltraWinDock.IDockingArea
	{
		private Image image;
		private Image imageToDispose;

		/// <summary>
		/// Initializes a new <see cref="DragIndicatorControl"/>
		/// </summary>
		public DragIndicatorControl()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.StandardClick, false);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
			this.SetStyle(ControlStyles.FixedHeight, true);

			// Remains disabled as to not mess with the overlayed indicator 
			// as well as draw with gray areas
			this.Enabled = false;
		}

		#region Initialize

		/// <summary>
		/// Feeds the image from the existing elements
		/// </summary>
		/// <param name="element">top element</param>
		public void Initialize(UIElement element)
		{
			this.Initialize( new UIElement[] { element } );
		}

		/// <summary>
		/// Feeds the image from the existing elements
		/// </summary>
		/// <param name="elements">array of elements representing hierarchy, major first followed by minors</param>
		public void Initialize(UIElement[] elements)
		{
			if (elements == null || elements.Length == 0)
			{
				this.Initialize((Image)null);
				return;
			}

			Rectangle rect = DragIndicatorControl.GetBoundingRect(elements);

			Bitmap result = null;
			Graphics gr = null;
			Matrix m = null;
			Region r = null;

			try
			{
				result = new Bitmap(rect.Width, rect.Height);

				gr = Graphics.FromImage(result);

				m = new Matrix(1,0,0,1, -rect.X, -rect.Y);

				gr.RenderingOrigin = new Point(rect.X,rect.Y);
				gr.Transform = m;

				foreach (UIElement e in elements)
				{
					if (e == null)
						continue;

					e.Draw(gr,e.Rect, false, AlphaBlendMode.Optimized);

					if (r == null)
						r = e.Region;
					else
						r.Union( e.Region );
				}
			}
			finally
			{
				if (gr != null) gr.Dispose();
				if (m != null) m.Dispose();
				if (r != null) r.Translate(-rect.X, -rect.Y);
			}

			this.Initialize(result, r);
		}

		// Returns the smallest rectangle that contains the rects of all the elements.
		private static Rectangle GetBoundingRect(UIElement[] elements)
		{
			Rectangle rect = Rectangle.Empty;

			foreach (UIElement e in elements)
			{
				if (e == null)
					continue;

				rect = rect.IsEmpty ? e.Rect : Rectangle.Union(rect, e.Rect);
			}

			return rect;
		}

		/// <summary>
		/// Feeds the image with the specific image
		/// </summary>
		/// <param name="image"></param>
		public void Initialize(Image image)
		{
			this.Initialize(image, null);
		}

		/// <summary>
		/// Feeds the image and a region for this control
		/// </summary>
		/// <param name="image"></param>
		/// <param name="imageRegion"></param>
		public void Initialize(Image image, Region imageRegion)
		{
			this.image = image;
					
			if (null != this.image)
				this.Size = this.image.Size;

			this.Region = imageRegion;
			this.Invalidate();
		}

		#endregion Initialize
	
		/// <summary>
		/// Overriden.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			if (this.image != null)
				e.Graphics.DrawImageUnscaled(this.image, 0,0);
		}

		/// <summary>
		/// Overriden.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.imageToDispose != null)
				{
					this.imageToDispose.Dispose();
					this.imageToDispose = null;
				}
				this.image = null;
				
			}

			base.Dispose (disposing);
		}

		#region IDockingArea Members

		int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
		{
			get
			{
				return 9;
			}
		}

		Infragistics.Win.UltraWinDock.DockingAreaPosition Infragistics.Win.UltraWinDock.IDockingAreaEx.Position
		{
			get
			{
				return Infragistics.Win.UltraWinDock.DockingAreaPosition.Front;
			}
		}

		#endregion

		#region ILayoutItem Members

		bool Infragistics.Win.Layout.ILayoutItem.IsVisible
		{ 
			get
			{
				return false;
			}
		}
		Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
		{ 
			get
			{
				return Size.Empty;
			}
		}

		Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
		{
			get
			{
				return Size.Empty;
			}
		}
		#endregion
	}
}
