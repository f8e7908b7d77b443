using System;
using System.Drawing;

using System.Windows.Forms;

using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	/// <summary>
	/// A class that is used to manage where the Drop and Drag indicator are shown.
	/// </summary>
	public class DragDropIndicatorManager : DisposableObject
	{
		internal const string	AppStyle_DropIndicatorColor = "DropIndicatorColor";
		internal const string	AppStyle_TopArrowIndicatorImage = "TopArrowImage";	
		internal const string	AppStyle_BottomArrowIndicatorImage = "BottomArrowImage";	
		internal const string	AppStyle_LeftArrowIndicatorImage = "LeftArrowImage";	
		internal const string	AppStyle_RightArrowIndicatorImage = "RightArrowImage";		

		#region Private Members

		private DragIndicatorControl	dragIndicator;
		private DropIndicatorControl	dropIndicator;	
	
        private Control                 indicatorParent; 
		private Form					dropIndicatorForm;    
		private Form					dragIndicatorForm; 

		// Store for the properties
		//
		private Point							offset = Point.Empty;	
		private Orientation						indicatorOrientation = Orientation.Vertical;		
		private Control							dropSource;
		private ArrowSize						dropIndicatorArrowSize;		
		private IndicatorShape					dropIndicatorShape;	
		private bool							hasDropSourceChanged = true;	
		private double							dragIndicatorOpacity = 1.0;
        private ComponentRole                   componentRole;

        #endregion //Private Members

        #region Constructors

        /// <summary>
		/// Constructor for the class.
		/// </summary>
		/// <param name="indicatorOrientation">The orientation of the drop indicator</param>
		/// <param name="dropSource">The control that the drag drop operation will take place in</param>
		public DragDropIndicatorManager( Orientation indicatorOrientation, Control dropSource ) : 
			this( Point.Empty, new UIElement[0], indicatorOrientation, dropSource )
		{
		}

        /// <summary>
        /// Initializes a new <see cref="DragDropIndicatorManager"/>
        /// </summary>
        /// <param name="dragIndicatorOpacity">The Opacity that should be used when using a separate window for the drag indicator.</param>
        /// <param name="indicatorOrientation">The orientation of the drop indicator</param>
        /// <param name="dropSource">The control that the drag drop operation will take place in</param>
        public DragDropIndicatorManager(Orientation indicatorOrientation, Control dropSource, double dragIndicatorOpacity) :
            this(Point.Empty, new UIElement[0], indicatorOrientation, dropSource)
        {
            this.dragIndicatorOpacity = dragIndicatorOpacity;
        }


		/// <summary>
		/// Constructor for the class.
		/// </summary>
		/// <param name="offset">The offset for the drag indicator</param>
		/// <param name="element">The element used for the drag indicator</param>
		/// <param name="indicatorOrientation">The orientation of the drop indicator</param>
		/// <param name="dropSource">The control that the drag drop operation will take place in</param>
		public DragDropIndicatorManager( Point offset, UIElement element, Orientation indicatorOrientation, Control dropSource ) :
			this( offset, new UIElement[] { element }, indicatorOrientation, dropSource )
		{
		}

		/// <summary>
		/// Constructor for the class.
		/// </summary>
		/// <param name="offset">The offset for the drag indicator</param>
		/// <param name="elements">The elements used for the drag indicator</param>
		/// <param name="indicatorOrientation">The orientation of the drop indicator</param>
		/// <param name="dropSource">The control that the drag drop operation will take place in</param>
		public DragDropIndicatorManager(	Point offset, 
											UIElement[] elements, 
											Orientation indicatorOrientation, 
											Control dropSource ) : this(	offset, 
																			elements, 
																			indicatorOrientation, 
																			dropSource,
																			1.0 )
		{
		}


		/// <summary>
		/// Constructor for the class.
		/// </summary>
		/// <param name="offset">The offset for the drag indicator</param>
		/// <param name="elements">The elements used for the drag indicator</param>
		/// <param name="indicatorOrientation">The orientation of the drop indicator</param>
		/// <param name="dropSource">The control that the drag drop operation will take place in</param>
		/// <param name="dragIndicatorOpacity">The Opacity that should be used when using a separate window for the drag indicator.</param>
		public DragDropIndicatorManager(	Point offset, 
											UIElement[] elements, 
											Orientation indicatorOrientation, 
											Control dropSource,
											double dragIndicatorOpacity ) : this( offset, elements, indicatorOrientation, dropSource, null )
		{
            if (dropSource is ISupportAppStyling)
                this.componentRole = ((ISupportAppStyling)dropSource).ComponentRole;

            if (this.componentRole == null && elements != null && elements.Length > 0)
                this.componentRole = elements[0].GetComponentRole();

			this.dragIndicatorOpacity = dragIndicatorOpacity;


		}


		/// <summary>
		/// Constructor for the class.
		/// </summary>
		/// <param name="offset">The offset for the drag indicator</param>
		/// <param name="elements">The elements used for the drag indicator</param>
		/// <param name="indicatorOrientation">The orientation of the drop indicator</param>
		/// <param name="dropSource">The control that the drag drop operation will take place in</param>
		/// <param name="componentRole">ComponentRole whose AppStyling properties will be used to draw the drop/drag indicators.</param>
		public DragDropIndicatorManager( Point offset, UIElement[] elements, Orientation indicatorOrientation, Control dropSource, AppStyling.ComponentRole componentRole)
		{
			this.offset     			= offset;
			this.InitializeDragIndicator(elements);															
			this.indicatorOrientation	= indicatorOrientation;
			this.dropSource				= dropSource;
			this.componentRole          = componentRole;
		}
		
		#endregion Constructors

		#region Properties

		#region Public Properties

		/// <summary>
		/// Offset of the drag indicator from the current mouse position
		/// </summary>
		public Point DragIndicatorOffset
		{
			get { return this.offset; }
			set 
			{
				if ( this.offset == value )
					return;

				this.offset = value;
			}
		}


		/// <summary>
		/// The orientation of the drop indicator
		/// </summary>
		/// <remarks>
		/// The orientation property determines how the Drop indicator will
		/// be drawn.
		/// </remarks>
		public Orientation DropIndicatorOrientation
		{
			get { return this.indicatorOrientation; }
			set
			{
				if ( value == this.indicatorOrientation )
					return;

				this.indicatorOrientation = value;				
			}
		}


		/// <summary>
		/// The control that the drag drop operaton will take place in
		/// </summary>
		public Control DropSource
		{
			get { return this.dropSource; }
			set 
			{
				if ( value == this.dropSource )
					return;

				this.dropSource = value;
				this.indicatorParent	= null;
				this.hasDropSourceChanged = true;
				// no need to re-initialize since we have not changed
				// the drawing part, only the parent visual site
			}
		}


		/// <summary>
		/// The size of the Drop indicator arrow
		/// </summary>
		public ArrowSize DropIndicatorArrowSize
		{
			get 
			{ 
				return this.dropIndicatorArrowSize; 
			}
			set
			{
				if ( this.dropIndicatorArrowSize == value )
					return;

				this.dropIndicatorArrowSize = value;
			}
		}


		/// <summary>
		/// The shape of the Drop indicator.
		/// </summary>
		public IndicatorShape DropIndicatorShape
		{
			get
			{
				return this.dropIndicatorShape;
			}
			set
			{
				if ( this.dropIndicatorShape == value )
					return;

				this.dropIndicatorShape = value;
			}
		}

		#region IsDragIndicatorVisible
		/// <summary>
		/// Returns true if the drag indicator is currently visible.
		/// </summary>
		public bool IsDragIndicatorVisible
		{
			get
			{
				if (null == this.dragIndicator)
					return false;

				// the form's visible property is what gets set when showing the
				// drag indicator; the dragIndicator's visible isn't necessarily in sync
				//
				if (this.dragIndicatorForm != null )
					return this.dragIndicatorForm.Visible;

				 return this.dragIndicator.Visible;	
			}
		}
		#endregion IsDragIndicatorVisible

		#region IsDropIndicatorVisible
		/// <summary>
		/// Returns true if the drop indicator is currently visible.
		/// </summary>
		public bool IsDropIndicatorVisible
		{
			get
			{
				if (null == this.dropIndicator)
					return false;

				// the form's visible property is what gets set when we hide/show the drop indicator
				//
				if (this.dropIndicatorForm != null )
					return this.dropIndicatorForm.Visible;

				return this.dropIndicator.Visible;	
			}
		}
		#endregion //IsDropIndicatorVisible

		#region DragIndicatorRectangle

		/// <summary>
		/// Returns the screen rectangle of the drag indicator or an empty rectangle if it is not visible.
		/// </summary>
		public System.Drawing.Rectangle DragIndicatorRectangle
		{
			get
			{
				if (!this.IsDragIndicatorVisible)
					return System.Drawing.Rectangle.Empty;

				if (this.dragIndicatorForm != null)
					return this.dragIndicatorForm.Bounds;

				if (null == this.indicatorParent ||
					this.indicatorParent.Disposing ||
					this.indicatorParent.IsDisposed)
					return System.Drawing.Rectangle.Empty;

				return this.indicatorParent.RectangleToScreen(this.dragIndicator.Bounds);

			}
		}

		#endregion //DragIndicatorRectangle

		#region DropIndicatorRectangle

		/// <summary>
		/// Returns the screen rectangle of the drop indicator or an empty rectangle if it is not visible.
		/// </summary>
		public System.Drawing.Rectangle DropIndicatorRectangle
		{
			get
			{
				if (!this.IsDropIndicatorVisible)
					return System.Drawing.Rectangle.Empty;

				if (this.dropIndicatorForm != null)
					return this.dropIndicatorForm.Bounds;

				if (null == this.indicatorParent ||
					this.indicatorParent.Disposing ||
					this.indicatorParent.IsDisposed)
					return System.Drawing.Rectangle.Empty;

				return this.indicatorParent.RectangleToScreen(this.dropIndicator.Bounds);

			}
		}

		#endregion //DropIndicatorRectangle

		#endregion Public Properties

		#region Protected Properties
		/// <summary>
		/// The drag indicator
		/// </summary>
		protected DragIndicatorControl DragIndicator
		{
			get 
			{ 
				if ( this.dragIndicator == null )
				{
					this.dragIndicator					= this.CreateDragIndicatorControl( );
					this.dragIndicator.Visible			= false;
				}

				return this.dragIndicator;
			}
		}


		/// <summary>
		/// The drop indicator
		/// </summary>
		protected DropIndicatorControl DropIndicator
		{
			get { 
				if ( this.dropIndicator == null )
				{
					this.dropIndicator					= this.CreateDropIndicatorControl( );
					this.dropIndicator.Visible			= false;
				}

				return this.dropIndicator; 
			}
		}
		#endregion Protected Properties

		#region Internal Properties

		#region IsDropIndicatorUsingCustomImages

		/// <summary>
		/// Returns true if any of the images used for the drop indicator are set on the <see cref="DragDropIndicatorSettings"/>.
		/// </summary>
		internal bool IsDropIndicatorUsingCustomImages
		{
			get
			{
				if ( null == this.dropIndicator || false == this.dropIndicator.HasDragDropIndicatorSettings )
					return false;

				return this.dropIndicator.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet;
			}
		}
			#endregion //IsDropIndicatorUsingCustomImages
		#endregion //Internal Properties

		#endregion Properties

		#region Methods

		#region Protected Methods

		/// <summary>
		/// Creates the <see cref="DropIndicatorControl"/>
		/// </summary>
		/// <returns></returns>
		protected virtual DropIndicatorControl CreateDropIndicatorControl( )
		{
			return new DropIndicatorControl( this.componentRole) ;
		}


		/// <summary>
		/// Creates the <see cref="DragIndicatorControl"/>
		/// </summary>
		/// <returns></returns>
		protected virtual DragIndicatorControl CreateDragIndicatorControl( )
		{
			return new DragIndicatorControl( );
		}
		
		private static Form CreateForm()
		{
			try
			{
				SecurityPermission temp1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				if (Infragistics.Win.Utilities.CanAssert)
					temp1.Assert();

				return CreateIndicatorForm();
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}

		private static Form CreateIndicatorForm()
		{
			
			return new IndicatorForm();
		}
		
		private static Control GetRootParentControl(Control sourceControl)
		{
			if (sourceControl == null)
				return null;

			Control control1 = null;

			try
			{
				// try to get the form of the source, so we can set it as the Parents for the DragIndicator and DropIndicator
				control1 = sourceControl.FindForm(); 
			}
			catch (System.Security.SecurityException)
			{
			}

			if (control1 == null)
			{ 
				control1 = sourceControl;
				// loop through and get the Top level control, 
				// so when we are drag and dropping outside the source, we still show where the operation is going to drop
				try
				{
					while (control1.Parent != null)
						control1 = control1.Parent;				
				}
				catch (System.Security.SecurityException)
				{
				}
			}

			return control1;

		}
		#endregion //Protected Methods

		#region Public Methods

		#region HideDragIndicator

		/// <summary>
		/// Hides the Drag Indicator
		/// </summary>
		public void HideDragIndicator( )
		{
			if (this.dragIndicatorForm != null)
			{
				this.dragIndicatorForm.Visible = false;
			}
			else if (this.dragIndicator != null)
			{
				this.dragIndicator.Visible = false;
			}
		}
		#endregion HideDragIndicator

		#region HideDropIndicator

		/// <summary>
		/// Hides the Drop Indicator
		/// </summary>
		public void HideDropIndicator( )
		{
			if (this.dropIndicatorForm != null)
			{
				this.dropIndicatorForm.Visible = false;
			}
			else if (this.dropIndicator != null)
			{
				this.dropIndicator.Visible = false;
			}
		}
		#endregion HideDropIndicator

		#region InitializeDragIndicator(UIElement)
		
		/// <summary>
		/// Used to initialize the drag indicator before calling ShowDragIndicator.
		/// </summary>
		/// <param name="element">The element that will be used to generate the drag image</param>
		public void InitializeDragIndicator( UIElement element )
		{
			if ( null == element && null == this.dragIndicator)
				return;

			this.DragIndicator.Initialize( element );
		}
		#endregion InitializeDragIndicator(UIElement)

		#region InitializeDragIndicator(UIElement[])

		/// <summary>
		/// Used to initialize the drag indicator before calling ShowDragIndicator.
		/// </summary>
		/// <param name="elements">The elements that will be used to generate the drag image</param>
		public void InitializeDragIndicator( UIElement[] elements )
		{
			if ( null == elements || 0 == elements.Length )
				if ( null == this.dragIndicator )
					return;

			this.DragIndicator.Initialize( elements );
		}
		#endregion InitializeDragIndicator(UIElement[])

		#region InitializeDragIndicator(Image)
		
		/// <summary>
		/// Initializes the drag indicator with the Image object. Should be called when using the CreateDragImage event
		/// </summary>
		/// <param name="image">Image to initialize the drag indicator with</param>
		public void InitializeDragIndicator( Image image )
		{
			this.InitializeDragIndicator( image, null );
		}


		/// <summary>
		/// Initializes the drag indicator with the Image object and region. Should be called when using the CreateDragImage event
		/// </summary>
		/// <param name="image">Image to initialize the drag indicator with</param>
		/// <param name="imageRegion">The region to set the indicators area</param>
		public void InitializeDragIndicator( Image image, Region imageRegion )
		{
			if ( null == image && null == imageRegion && null == this.dragIndicator )
				return;

			this.DragIndicator.Initialize( image, imageRegion );
		}
		#endregion InitializeDragIndicator(Image)

		#region InitializeDropIndicator

		/// <summary>
		/// Initializes the drop indicator with a <see cref="Brush"/>
		/// </summary>
		/// <param name="brush"><see cref="Brush"/> that used to draw the drop indicator</param>
		public void InitializeDropIndicator( Brush brush )
		{
			this.DropIndicator.Brush = brush;
		}

		/// <summary>
		/// Initializes the drop indicator with <see cref="DragDropIndicatorSettings"/>.
		/// </summary>
		/// <param name="dragDropIndicatorSettings">The settings to use for the drop indicator.</param>
		public void InitializeDropIndicator( DragDropIndicatorSettings dragDropIndicatorSettings )
		{
			this.DropIndicator.DragDropIndicatorSettings = dragDropIndicatorSettings;

			if ( this.DropIndicator.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet )
			{
				//set custom images as the shape that must be used
				this.DropIndicator.DropIndicatorShape = this.dropIndicatorShape = IndicatorShape.CustomImage;
			}
		}
		#endregion InitializeDropIndicator

		#region IsInSeparateForm

		private bool IsInSeparateForm(Control indicatorControl)
		{
			if (indicatorControl == this.dragIndicator)
				return this.dragIndicatorForm != null;

			return this.dropIndicatorForm != null;
		}

		#endregion //IsInSeparateForm

		#region OnDispose
		/// <summary>
		/// Called when the object is disposing.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.dropIndicatorForm != null)
			{
				this.dropIndicatorForm.Dispose();
				this.dropIndicatorForm = null;
			}

			if (dropIndicator != null)
			{
				if (!this.dropIndicator.IsDisposed && !this.dropIndicator.Disposing)
					this.dropIndicator.Dispose();

				this.dropIndicator = null;
			}

			if (this.dragIndicatorForm != null)
			{
				this.dragIndicatorForm.Dispose();
				this.dragIndicatorForm = null;
			}

			if (dragIndicator != null)
			{
				if (!this.dragIndicator.IsDisposed && !this.dragIndicator.Disposing)
					this.dragIndicator.Dispose();

				this.dragIndicator = null;
			}

			this.dropSource = null;
			this.indicatorParent = null;
		}
		#endregion //OnDispose

		#region ShowDragIndicator

		/// <summary>
		/// Shows the Drag Indicator at the current mouse position.
		/// </summary>
		public void ShowDragIndicator( )
		{
			this.ShowDragIndicator( Control.MousePosition );
		}


		/// <summary>
		/// Shows the Drag Indicator at the specified location
		/// </summary>
		/// <param name="mouseLocation">The position on the screen to draw to center the Drag Indicator</param>
		public void ShowDragIndicator( Point mouseLocation )
		{
			this.VerifyParent( this.DragIndicator, this.dragIndicatorOpacity );

			Point tempLocation = mouseLocation;
			// check to make sure the mouse is inside the parent area
			if ( null != indicatorParent )
			{
				// convert to parent's client coords
				tempLocation = indicatorParent.PointToClient( tempLocation );
			}

			// apply the specified offsets to the location
			tempLocation.Offset(this.offset.X, offset.Y );
			
			if (this.dragIndicatorForm != null)
			{
				if (!this.dragIndicatorForm.Visible)
				{
					this.ShowForm(this.dragIndicatorForm, new System.Drawing.Rectangle(tempLocation, this.dragIndicator.Size));
					this.dragIndicatorForm.Visible = true;
				}
				else if (this.dragIndicatorForm.Location != tempLocation)
					this.dragIndicatorForm.Location = tempLocation;

				if (this.dragIndicatorForm.Region == null && this.dragIndicator.Region != null)
				{
					System.Drawing.Region thisClone = this.dragIndicator.Region.Clone();
					this.dragIndicatorForm.Region = thisClone;
				}
			}
			else if (this.dragIndicator.Location != tempLocation )
				this.dragIndicator.Location = tempLocation;

			// if not visible
			//
			if ( !this.dragIndicator.Visible )
				this.dragIndicator.Visible = true;
		}

		#endregion ShowDragIndicator

		#region ShowDropIndicator
		/// <summary>
		/// Ataches the drop indicator to the drop target.  
		/// </summary>
		/// <param name="dropRect">Rectangle size of drop target</param>
		/// <param name="alignment">Where the drop indicator should be shown</param> 
		public void ShowDropIndicator( Rectangle dropRect, IndicatorAlignment alignment)
		{
			this.VerifyParent( this.DropIndicator, 1 );

			bool changeSize = (!this.DropIndicatorOrientation.Equals(this.DropIndicator.Orientation)) ||
							   dropRect.Size != this.DropIndicator.ItemSize ||
								this.DropIndicatorArrowSize != this.DropIndicator.DropIndicatorArrowSize||
								this.DropIndicatorShape != this.DropIndicator.DropIndicatorShape;

			if (changeSize)
			{
				if (this.dropIndicatorForm != null)
					this.dropIndicatorForm.Visible = false;

				this.DropIndicator.DropIndicatorArrowSize	= this.DropIndicatorArrowSize;
				this.DropIndicator.DropIndicatorShape		= this.DropIndicatorShape;
				this.DropIndicator.Orientation				= this.DropIndicatorOrientation;
				this.DropIndicator.ItemSize					= dropRect.Size;


			}

			// Get the drop indicator position
			//	
			Point tempLocation = this.DropIndicator.GetDropIndicatorLocation(dropRect, alignment);

			if ( null != indicatorParent )
				tempLocation = indicatorParent.PointToClient( tempLocation );

			if (this.dropIndicatorForm != null)
			{
				if (!this.dropIndicatorForm.Visible)
				{
					this.ShowForm(this.dropIndicatorForm, new System.Drawing.Rectangle(tempLocation, this.dropIndicator.Size));

					if (!this.dropIndicatorForm.Visible)
						this.dropIndicatorForm.Visible = true;
				}
				else
				{
					System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(tempLocation, this.dropIndicator.Size);

					if (bounds != this.dropIndicatorForm.Bounds)
						this.dropIndicatorForm.Bounds = bounds;

				}

				if ( ( changeSize || this.dropIndicatorForm.Region == null )  && 
						this.dropIndicator.Region != null)
				{
					try
					{							
						// assert the permission needed to set the region of the form;
						// whenever we do this we need to revert the assert afterwards
						UIPermission temp1 = new UIPermission(UIPermissionWindow.AllWindows);
						if (Infragistics.Win.Utilities.CanAssert)
							temp1.Assert();

						System.Drawing.Region thisClone = this.dropIndicator.Region.Clone();
						this.dropIndicatorForm.Region = thisClone;
						
						System.Security.CodeAccessPermission.RevertAssert();
					}
					catch (System.Security.SecurityException)
					{
					}
				}
			}
			else if ( this.dropIndicator.Location != tempLocation)
				this.dropIndicator.Location = tempLocation;

			// if not visible
			//
			if ( !this.dropIndicator.Visible )
				this.dropIndicator.Visible = true;
		}


		/// <summary>
		/// Ataches the drop indicator to the drop target.  
		/// </summary>
		/// <param name="dropRect">Rectangle size of drop target</param>
		/// <param name="alignment">Where the drop indicator should be shown</param> 
		/// <param name="orientation">The orientation of the drop indicator</param>  
		public void ShowDropIndicator( Rectangle dropRect, IndicatorAlignment alignment, Orientation orientation )
		{
			this.DropIndicatorOrientation = orientation;

			this.ShowDropIndicator( dropRect, alignment);
		}


		#endregion ShowDropIndicator

		#region ShowForm

		private void ShowForm(Form form, Rectangle rect)
		{
			try
			{
				SecurityPermission temp1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				if (Infragistics.Win.Utilities.CanAssert)
					temp1.Assert();

				this.ShowFormUnsafe(form, rect);
			}		
			catch (System.Security.SecurityException)
			{
				if (form != null && !form.IsDisposed && !form.Disposing)
					form.Bounds = rect;
			}
		}

		private void ShowFormUnsafe(Form form, Rectangle rect)
		{
			IndicatorForm ifrmShow = form as IndicatorForm;

			if (null == ifrmShow)
				return;

			if (ifrmShow == this.dragIndicatorForm ||
				this.dragIndicatorForm == null ||
				!this.dragIndicatorForm.IsHandleCreated ||
				!this.dragIndicatorForm.Visible)
			{
				ifrmShow.Show(rect, NativeWindowMethods.HWND_TOPMOST);
			}
			else
			{
				ifrmShow.Show(rect, this.dropIndicatorForm.Handle);
			}
		}
		#endregion //ShowForm

		#region VerifyParent

		private void VerifyParent(Control indicatorControl, double opacity)
		{
			Control parent = Utilities.GetParent(indicatorControl);
			
			if (!this.hasDropSourceChanged && (this.IsInSeparateForm(indicatorControl) || 
				this.indicatorParent != null && parent == this.indicatorParent))
				return;

			if (this.IsInSeparateForm(indicatorControl))
				return;

			if (parent == null)
			{
				Form form = CreateForm();

				if (form != null)
				{
					form.Opacity = opacity;
					indicatorControl.Parent = form;
					form.Size = indicatorControl.Size;

					if (indicatorControl == this.dragIndicator)
						this.dragIndicatorForm = form;
					else
						this.dropIndicatorForm = form;

					return;
				}
			}

			// checking if the indicatorParent is null in case the constructor was passed a null value
			if ( indicatorParent == null )
				this.indicatorParent = DragDropIndicatorManager.GetRootParentControl( this.dropSource );	

			// only make it a child of the indicator parent if it isn't one already
			if (parent == null || Utilities.GetParent(this.indicatorParent) != this.indicatorParent)
				indicatorControl.Parent = this.indicatorParent;

			indicatorControl.BringToFront();

			this.hasDropSourceChanged = false;
		}
		#endregion //VerifyParent

		#endregion Public Methods

		#endregion Methods

		#region ArrowSize Enum

		/// <summary>
		/// Drop Indicator arrow size enum
		/// </summary>
		public enum ArrowSize
		{
			/// <summary>
			/// A smaller arrow size 
			/// </summary>
			Small,			
			/// <summary>
			/// A larger arrow size 
			/// </summary>
			Large			
		}
		#endregion ArrowSize Enum

		#region DropIndicatorSide Enum
		internal enum DropIndicatorSide
		{
			Bottom,
			Left,
			Right,
			Top
		}
		#endregion //DropIndicatorSide Enum 
		
		#region IndicatorShape Enum

		/// <summary>
		/// Drop Indicator shape enum
		/// </summary>
		public enum IndicatorShape 
		{
			/// <summary>
			/// Arrows (up,down,left, right)  
			/// </summary>
			Arrows,			
			/// <summary>
			/// Rectangle
			/// </summary>
			Rectangle,			
			/// <summary>
			/// Image
            ///</summary>
            CustomImage,
		}
		#endregion IndicatorShape Enum

		#region IndicatorForm class
		private class IndicatorForm : Form
		{
			private const int SW_SHOWNA = 8;

			internal IndicatorForm( )
			{
				this.ControlBox	= false;
				this.ShowInTaskbar = false;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.HelpButton = false;
				this.FormBorderStyle = FormBorderStyle.None;

				// The following styles are set to optimize the drawing:
				// 1) setting uservisible and opaque eliminates the white backcolor drawing first
				// 2) selectable is turned off to stop the tabbing
				// 3) StandardClick is turned off since this control doesnt respond to mouseclicks
				// 4) setting allpaintinginwmpaint keeps the control from erasing the background so we don't
				//		get any flicker
				// 5) setting usermouse stops some additional drawing

				this.SetStyle( ControlStyles.Selectable, false );
				this.SetStyle( ControlStyles.StandardClick, false );
				this.SetStyle( ControlStyles.UserMouse, true );
				this.SetStyle( ControlStyles.Opaque, true );
				this.SetStyle( ControlStyles.UserPaint, true );
				this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			}

			protected override void WndProc(ref Message m)
			{
				switch (m.Msg)
				{
					case NativeWindowMethods.WM_GETMINMAXINFO:
					{
						base.WndProc(ref m);

						IntPtr ptr = m.LParam;
						NativeWindowMethods.MINMAXINFO info = 
							(NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(ptr, typeof(NativeWindowMethods.MINMAXINFO));
						info.ptMinTrackSize = new NativeWindowMethods.POINT(1, 1);

						Marshal.StructureToPtr(info, ptr, true);
						m.Result = IntPtr.Zero;
						return;
					}

					case NativeWindowMethods.WM_NCHITTEST:
						m.Result = (IntPtr)NativeWindowMethods.HTTRANSPARENT;
						return;
				}
				
				base.WndProc (ref m);
			}
			
			internal void Show(Rectangle rect, IntPtr insertAfter)
			{
				// The SWP_NOZORDER flag is not used since it caused problems if the visible
				// one was hidden and then shown again.
				//
				if (this.Visible && this.Bounds == rect)
					return;
				
				if (rect.Size != this.Size)
				{
				NativeWindowMethods.SetWindowPos(
					this.Handle, 
					insertAfter, 
					rect.X,
					rect.Y,
					rect.Width,
					rect.Height,
					NativeWindowMethods.SWP_NOACTIVATE);
				}
				else
				{
					NativeWindowMethods.SetWindowPos(
						this.Handle, 
						insertAfter, 
						rect.X,
						rect.Y,
						0,
						0,
						NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE);
				}
				
				NativeWindowMethods.ShowWindow(this.Handle, SW_SHOWNA);
			}
		}
		#endregion // IndicatorForm class
	}
}
