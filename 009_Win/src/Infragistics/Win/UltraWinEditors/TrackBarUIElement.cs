#region Using directives

using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using System.Security.Permissions;


using Infragistics.Win.Layout;

using Infragistics.Shared.Serialization;
using Infragistics.Win.Design;
 
#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	#region TrackUIElement Class

	/// <summary>
	/// Defines the drawing for the Track area of the TrackBarEmbeddableElement.
	/// </summary>
	public class TrackUIElement : UIElement
	{
		#region Private Variables

		private int tickmarkOffset;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of TrackUIElement.
		/// </summary>
		public TrackUIElement( TrackAreaUIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		#region Not Exposed

		#region EmbeddableElement  (private)

		private TrackBarEmbeddableUIElement EmbeddableElement
		{
			get
			{
				return this.TrackAreaElement.EmbeddableElement;
			}
		}

		#endregion // EmbeddableElement  (private)

		#region TickmarkOffset

		internal int TickmarkOffset
		{
			get
			{
				return this.tickmarkOffset;
			}
			set
			{
				this.tickmarkOffset = value;
			}
		}

		#endregion // TickmarkOffset

		#region TrackAreaElement  (private)

		private TrackAreaUIElement TrackAreaElement
		{
			get
			{
				return (TrackAreaUIElement)this.Parent;
			}
		}

		#endregion // TrackAreaElement  (private)

		#endregion // Not Exposed
		#region Public
		#endregion // Public

		#endregion // Properties

		#region Methods

			#region Public
			#endregion // Public

			#region Non-Public

				#region Virtual Methods

				#region ClipSelf

		/// <summary>
		/// Specifies whether drawing should be clipped so that its descendants can't draw outside its bounds.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}

				#endregion ClipSelf
				#region DrawBackColor

		/// <summary>
		/// Draws the background of the element.
		/// </summary>
		/// <param name="drawParams">Params used for drawing the UIElement.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// If they have an image realized set for the background then
			// we leave it to the base to draw the image.
			//
			System.Drawing.Image image = drawParams.AppearanceData.GetImageBackground(this.Enabled);

			if (image != null)
				return;

			TrackBarViewStyle viewStyle = this.EmbeddableElement.TrackBarEditor.ViewStyleResolved;

			switch (viewStyle)
			{
				case TrackBarViewStyle.Unthemed:
					this.DrawUnthemedBackground(ref drawParams);
					return;

				case TrackBarViewStyle.Office2007:
					this.DrawOffice2007Background(ref drawParams);
					return;
			}

			base.DrawBackColor(ref drawParams);
		}

				#endregion DrawBackColor
				#region DrawOffice2007Background (private)
		
		private void DrawOffice2007Background(ref UIElementDrawParams drawParams)
		{
			// In this view style we use different colors to draw an inset border
			//
			Rectangle rect1;
			using (SolidBrush brush1 = Infragistics.Win.Utilities.CreateSolidBrush(drawParams.AppearanceData.BackColor))
			{
				if (this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal)
					rect1 = new Rectangle(this.Rect.X, this.Rect.Y, this.Rect.Width, 1);
				else
					rect1 = new Rectangle(this.Rect.X, this.Rect.Y, 1, this.Rect.Height);

				drawParams.Graphics.FillRectangle(brush1, rect1);
			}

			using (SolidBrush brush2 = Infragistics.Win.Utilities.CreateSolidBrush(drawParams.AppearanceData.BackColor2))
			{
				Rectangle rect2;
				if (this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal)
					rect2 = new Rectangle(this.Rect.X, this.Rect.Y + 1, this.Rect.Width, 1);
				else
					rect2 = new Rectangle(this.Rect.X + 1, this.Rect.Y, 1, this.Rect.Height);

				drawParams.Graphics.FillRectangle(brush2, rect2);
			}
		}

				#endregion DrawOffice2007Background (private)
				#region DrawUnthemedBackground (private)

		private void DrawUnthemedBackground(ref UIElementDrawParams drawParams)
		{
			Rectangle rx = drawParams.Element.Rect;

			// for Flat Mode fall back to drawparams call.
			// 
			UltraControlBase control = this.Control as UltraControlBase;

			if (control != null && control.UseFlatModeResolved) 
			{				
				drawParams.DrawBackColor( drawParams.InvalidRect );
				return;
			}

			// Define the color groups of the rectangle
			//
			GraphicsPath gpTopLeft, gpBottomRight, gpColorA;
			GraphicsPath gpColorB = null;
			gpColorA = null;
			gpBottomRight = null;
			gpTopLeft = null;

			if (this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal)
			{
				// Since the sides of the rectangle are tapering in the horizontal orientation we need
				// to check that the Height is greater then zero. This helps us to make sure don't have any
				// divide by zero errors.
				//
				int height = rx.Height; 

				if (height == 0)
					return;		
						
				gpTopLeft = new GraphicsPath();				

				gpTopLeft.AddRectangle( new Rectangle(rx.Left, rx.Top, rx.Width - 1, 1) );				
				gpTopLeft.AddRectangle( new Rectangle(rx.Left, rx.Top + 1, 1, rx.Height - 1) );
						
				height -= 1;
				
				if (height > 0)
				{
					gpBottomRight = new GraphicsPath();
					
					gpBottomRight.AddRectangle( new Rectangle(rx.Left, rx.Bottom - 1, rx.Width, 1));
					gpBottomRight.AddRectangle( new Rectangle(rx.Right - 1, rx.Top, 1, rx.Height - 1));

					height -= 1;

					if (height > 0)
					{
						int heightOver2;
						if (height > 1)
						{
							// Its important to do this division here since it can cause some rounding issues if we try to do it separately in the seperate calls.
							heightOver2 = height / 2;
						}
						else
						{
							heightOver2 = height;
						}

						gpColorA = new GraphicsPath();
						gpColorA.AddRectangle( new Rectangle(rx.X + 1, rx.Y + 1, rx.Width - 3, heightOver2));

						height -= heightOver2;

						if (height > 0)
						{
							gpColorB = new GraphicsPath();							
							gpColorB.AddRectangle(new Rectangle(rx.X + 1, rx.Y + heightOver2 + 1, rx.Width - 3, height));
							gpColorB.AddRectangle(new Rectangle(rx.Right - 2, rx.Top + 1, 1, rx.Height  - 2));

						}
					}
				}
			}
			else
			{
				// Since the sides of the rectangle are tapering in the vertical orientation we need
				// to check that the Width is greater then zero. This helps us to make sure don't have any
				// divide by zero errors.
				//
				int width = rx.Width;

				if (width == 0)
					return;			
			
				gpTopLeft = new GraphicsPath();

				gpTopLeft.AddRectangle( new Rectangle(rx.Left, rx.Top, 1, rx.Height - 1) );				
				gpTopLeft.AddRectangle( new Rectangle(rx.Left + 1, rx.Top,  rx.Width - 1, 1) );				

				width -= 1;

				if (width > 0)
				{
					gpBottomRight = new GraphicsPath();
					
					gpBottomRight.AddRectangle( new Rectangle(rx.Right - 1, rx.Top, 1, rx.Height));
					gpBottomRight.AddRectangle( new Rectangle(rx.Left, rx.Bottom - 1, rx.Width - 1, 1));

					width -= 1;

					if (width > 0)
					{
						int widthOver2;
						if (width > 1)
						{
							// Its important to divide here otherwise we end up with rounding issues.
							widthOver2 = width / 2;
						}
						else
						{
							widthOver2 = width;
						}

						gpColorA = new GraphicsPath();
						gpColorA.AddRectangle(new Rectangle(rx.X + 1, rx.Y + 1, widthOver2, rx.Height - 3));
						
						width -= widthOver2;

						if (width > 0)
						{
							gpColorB = new GraphicsPath();
							gpColorB.AddRectangle(new Rectangle(rx.X + widthOver2 + 1, rx.Y + 1, width, rx.Height - 3));
							gpColorB.AddRectangle(new Rectangle(rx.Left + 1, rx.Bottom - 2, rx.Width - 2, 1));
						}
					}
				}
			}

			// Fill the top left edge of the rectangle with the Border (Dark) Color.
			//
			if (gpTopLeft != null)
			{
				using (SolidBrush brushColorTopLeft = drawParams.CreateSolidBrush(drawParams.AppearanceData.BorderColor))
				{
					drawParams.Graphics.FillPath(brushColorTopLeft, gpTopLeft);
					gpTopLeft.Dispose();
				}
			}

			// Fill with left area of rectangle with BackColor
			//
			if (gpColorA != null)
			{
				using (SolidBrush brushColorA = drawParams.CreateSolidBrush(drawParams.AppearanceData.BackColor))
				{
					drawParams.Graphics.FillPath(brushColorA, gpColorA);
					gpColorA.Dispose();
				}
			}

			// Fill the right area of the rectangle with BackColor2
			//
			if (gpColorB != null)
			{
				using (SolidBrush brushBackColor2 = drawParams.CreateSolidBrush(drawParams.AppearanceData.BackColor2))
				{
					drawParams.Graphics.FillPath(brushBackColor2, gpColorB);
					gpColorB.Dispose();
				}
			}

			// Fill the right and bottom edge of the rectangle with the Border (Light) color.
			//
			if (gpBottomRight != null)
			{
				using (SolidBrush brushColorBottomRight = drawParams.CreateSolidBrush(drawParams.AppearanceData.BorderColor2))
				{
					drawParams.Graphics.FillPath(brushColorBottomRight, gpBottomRight);
					gpBottomRight.Dispose();
				}
			}
		}


				#endregion DrawUnthemedBackground (private)
				#region DrawTheme

		/// <summary>
		/// Used for theme related rendering.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
#pragma warning disable 618
			return XPThemes.TrackBar.DrawTrack( this.EmbeddableElement.TrackBarEditor.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect );
#pragma warning restore 618
		}

		#endregion DrawTheme

				#region InitAppearance

		/// <summary>
		/// Override to initialize the appearance of this element
		/// </summary>
		/// <param name="appearance">AppearanceData to initialize</param>
		/// <param name="requestedProps">AppearanceProps that are still needed</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.EmbeddableElement.ResolveTrackAppearance( ref appearance, ref requestedProps, this.UIRole );
		}

				#endregion InitAppearance
				#region OnMouseDown

		/// <summary>
		/// Called when the mouse is pressed on this element.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <param name="adjustableArea">True if a non-client area is being resized (probably a splitter).</param>
		/// <param name="captureMouseForElement">Element to captured the mouse</param>
		/// <returns>Returns a boolean determining whether subsequent mouse move/up/down messages should be sent to this control. </returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.TrackAreaElement.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

				#endregion OnMouseDown

				#endregion Virtual Methods

		#endregion Non-Public

		#endregion Methods

		#region UIRole

		/// <summary>
		/// Gets the role used to obtain the component role for this element.
		/// </summary>
		/// <value>The UI role.</value>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				ComponentRole component = this.GetComponentRole();
				string key = this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal ? "TrackBarTrackHorizontal" : "TrackBarTrackVertical";
				return component != null ? component.GetRole(key) : null;
			}
		}
		#endregion
	}
	
	#endregion // TrackUIElement Class

	#region TrackAreaUIElement Class
	
	/// <summary>
	/// Defines the drawing of the track area of the TrackBarEmbeddableElement.
	/// </summary>
	public class TrackAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of TrackAreaUIElement.
		/// </summary>
		public TrackAreaUIElement( TrackBarEmbeddableUIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		internal TrackBarEmbeddableUIElement EmbeddableElement
		{
			get
			{
				return (TrackBarEmbeddableUIElement)this.Parent;
			}
		}

		#endregion // Properties

		#region Methods

			#region Virtual Methods

				#region DrawBackColor

		/// <summary>
		/// Override (Empty) to eliminate background clearing.
		/// </summary>
		/// <param name="drawParams">Params used for drawing the UIElement.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

				#endregion DrawBackColor
				#region OnMouseDown

		/// <summary>
		/// Called when the mouse is pressed on this element.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <param name="adjustableArea">True if a non-client area is being resized (probably a splitter).</param>
		/// <param name="captureMouseForElement">Element to captured the mouse</param>
		/// <returns>Returns a boolean determining whether subsequent mouse move/up/down messages should be sent to this control. </returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button == MouseButtons.Left)
				this.EmbeddableElement.OnTrackMouseDown(e.Location);
			
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

				#endregion OnMouseDown
				#region PositionChildElements

		/// <summary>
		/// Called to position child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection childCollection = this.ChildElements;
			
			this.childElementsCollection = null;
			TrackUIElement trackUIElement = UIElement.ExtractExistingElement(childCollection, typeof(TrackUIElement), true) as TrackUIElement;

			if (trackUIElement == null)
				trackUIElement = new TrackUIElement( this );

			// Calculate the track element's rectangle
			//
			trackUIElement.Rect = this.EmbeddableElement.TrackRect;
			
			this.ChildElements.Add( trackUIElement );
		}

				#endregion PositionChildElements

			#endregion Virtual Methods

		#endregion Methods
	}

	#endregion // TrackAreaUIElement Class
}
