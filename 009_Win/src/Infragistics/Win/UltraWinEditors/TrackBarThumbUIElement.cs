using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The thumb element of a TrackBar.
	/// </summary>
	public class TrackBarThumbUIElement : ButtonUIElementBase
	{
		#region Private Vars
		
		private int		cursorOffset;
		
		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TrackBarThumbUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		public TrackBarThumbUIElement( TrackBarEmbeddableUIElement parent ) : base( parent )
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region ButtonState

		/// <summary>
		/// Returns or sets the button state. Includes the pressed state while the thumb is being dragged.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState ret = base.ButtonState;

				if ( this.EmbeddableElement.IsThumbDragging )
					ret |= UIElementButtonState.MouseDownAndOver;

				return ret;
			}
			set
			{
				base.ButtonState = value;
			}
		}

		#endregion // ButtonState

		#region ButtonStyle

		// Overrode ButtonStyle so we can return Borderless. We create the border in our own
		// custom way.
		// 
		/// <summary>
		/// Returns the button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return UIElementButtonStyle.Borderless;
			}
		}

		#endregion // ButtonStyle

		#region DrawBackColor
		
		/// <summary>
		/// Overriden. Draws the back color.
		/// </summary>
		/// <param name="drawParams">Draw params structure</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams ) 
		{
			// If image is default image used with non-themed appearnce settings then
			// don't draw the back color because it gets drawn on top of our image. Note
			// that image in that case is custom drawn.
			// 
			Image backImage = drawParams.AppearanceData.GetImage( null );

			if ( null != backImage && EmbeddableElement.IsDefaultNonThemeImage( backImage ) )
				return;

			base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

		#region DrawImage
		
		/// <summary>
		/// Overriden. Draws the image.
		/// </summary>
		/// <param name="drawParams">Draw params structure</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams ) 
		{
			Image backImage = drawParams.AppearanceData.GetImage( null );

			if ( null != backImage )
			{
				ImageAttributes imageAttrs = null;

				if ( EmbeddableElement.IsDefaultNonThemeImage( backImage ) )
				{
					imageAttrs = new ImageAttributes( );

					Color backColor = drawParams.AppearanceData.GetBackColor( this.Enabled );
					ColorMap magenta  = new ColorMap( ); magenta.OldColor = Color.Magenta; magenta.NewColor = backColor;
					ColorMap red = new ColorMap( ); red.OldColor = Color.Red;
					ColorMap yellow = new ColorMap( ); yellow.OldColor = Color.Yellow;
					ColorMap green = new ColorMap( ); green.OldColor = Color.Green;
					ColorMap blue = new ColorMap( ); blue.OldColor = Color.Blue;

					UltraControlBase control = this.EmbeddableElement.Control as UltraControlBase;
					if ( null != control && control.UseFlatModeResolved )
					{
						Color borderColor = drawParams.AppearanceData.BorderColor;
						red.NewColor	= borderColor;
						yellow.NewColor = backColor;
						green.NewColor	= backColor;
						blue.NewColor	= borderColor;
					}
					else
					{
						Color borderColorBase = drawParams.AppearanceData.BorderColor3DBase;

						bool borderColorBaseControl = borderColorBase == SystemColors.Control; 

						red.NewColor = borderColorBaseControl ? SystemColors.ControlLightLight : DrawUtility.LightLight( borderColorBase );
						yellow.NewColor = borderColorBaseControl ? SystemColors.ControlLight : DrawUtility.Light( borderColorBase );
						green.NewColor = borderColorBaseControl ? SystemColors.ControlDark : DrawUtility.Dark( borderColorBase );
						blue.NewColor = borderColorBaseControl ? SystemColors.ControlDarkDark : DrawUtility.DarkDark( borderColorBase );
					}

					imageAttrs.SetRemapTable( new ColorMap[]{ magenta, red, yellow, green, blue } );
				}
                
				drawParams.DrawImage( backImage, this.Rect, false, imageAttrs );
			}
		}

		#endregion // DrawImage

		#region DrawTheme

		/// <summary>
		/// Overriden. If the themes are enabled and the application has themes enabled 
		/// then this method draws the thumb using Windows theming.
		/// </summary>
		/// <param name="drawParams">Draw params structure.</param>
		/// <returns>False if the element no longer has Theme rendering, otherwise True</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return XPThemes.TrackBar.DrawThumb( this.TrackBarEditor.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState );
		}

		#endregion // DrawTheme

		#region InitAppearance
		
		/// <summary>
		/// Overriden. Initializes appearance. Sets the appropriate appearance properties depending
		/// upon the button presence state (state takes precedence).
		/// </summary>
		/// <param name="appearanceData">Appearance object to initialize</param>
		/// <param name="requestedProps">Appearance properties to be initialized</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps ) 
		{
			((TrackBarEmbeddableUIElement)this.parentElement).ResolveThumbAppearance( ref appearanceData, ref requestedProps, this.ButtonState, this.UIRole );
			requestedProps = requestedProps ^ AppearancePropFlags.Image;
			if ( TrackBarViewStyle.Standard == this.TrackBarEditor.ViewStyleResolved )
				base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		#endregion // InitAppearance

		#region IsButtonStyleMouseActive
		
		// Overrode IsButtonStyleMouseActive so the border/back color is drawn for the element
		// when the mouse is over it.
		// 
		/// <summary>
		/// Returns true.
		/// </summary>
		protected override bool  IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}
		#endregion // IsButtonStyleMouseActive
		
		#region OnCaptureAborted

		/// <summary>
		/// Called when the mouse movement capturing has been aborted.
		/// Set IsThumbDragging to false.
		/// </summary>
		internal protected override void OnCaptureAborted()
		{
			this.EmbeddableElement.IsThumbDragging = false;
			base.OnCaptureAborted();
		}
		#endregion //OnCaptureAborted

		#region OnMouseDown

		/// <summary>
		/// Processes mouse down notification.
		/// </summary>
		/// <param name="e">MouseEventArgs structure containing information about the event.</param>
		/// <param name="adjustableArea">Whether the notification took place in the element's adjustable
		/// region.</param>
		/// <param name="captureMouseForElement">Reference to the element that mouse has to captured 
		/// for.</param>
		/// <returns>Returns true if this method has handled mouse down; otherwise false.</returns>
		internal protected override bool OnMouseDown(
			MouseEventArgs e, 
			bool adjustableArea, 
			ref UIElement captureMouseForElement )
		{
			bool baseRetVal = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			this.parentElement.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( MouseButtons.Left == e.Button && this.TrackBarEditor.ElementBeingEdited == this.Parent )
			{
				this.EmbeddableElement.IsThumbDragging = true;
			
				// Remember the offset of the mouse from the thumb's center so the thumb
				// doesn't jump under the mouse arrow while dragging.
				//
				int x;
                int y;
		
				if ( System.Windows.Forms.Orientation.Horizontal == this.TrackBarEditor.Orientation)
				{
					x = this.Rect.Left + this.Rect.Width / 2;
					this.cursorOffset = e.X - x;
				}
				else // vertical
				{
					y = this.Rect.Top + this.Rect.Height / 2;
					this.cursorOffset = e.Y - y;
				}
			}
			return baseRetVal;
		} 

		#endregion // OnMouseDown
		
		#region OnMouseMove

		/// <summary>
		/// If IsThumbDragging then interprets the mousePosition and sets the new value appropriately.
		/// </summary>
		/// <param name="e">MouseEventArgs structure containing information about the event.</param>
		internal protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( this.EmbeddableElement.IsThumbDragging )
			{
				int thumbPos;
                int padFromControlBoundsToTrackArea;
                int padFromControlBoundsToTrackArea2;

				int minTrackLimit;
				int maxTrackLimit;
				int val;

				if ( System.Windows.Forms.Orientation.Horizontal == this.TrackBarEditor.Orientation)
				{
					padFromControlBoundsToTrackArea = this.EmbeddableElement.EffectiveTrackArea.X - this.EmbeddableElement.AdditionalTrackExtentMin;
					padFromControlBoundsToTrackArea2 = this.Rect.Width/2;
					thumbPos = this.cursorOffset + padFromControlBoundsToTrackArea2 + padFromControlBoundsToTrackArea + this.EmbeddableElement.LogicalThumbOffset;
				}
				else
				{
					padFromControlBoundsToTrackArea = this.EmbeddableElement.EffectiveTrackArea.Y - this.EmbeddableElement.AdditionalTrackExtentMax;
					padFromControlBoundsToTrackArea2 = this.Rect.Height/2;
					thumbPos = this.cursorOffset + padFromControlBoundsToTrackArea2 + padFromControlBoundsToTrackArea + this.EmbeddableElement.LogicalThumbOffset;
				}
		
				val = ((TrackBarEmbeddableUIElement)this.parentElement).GetValueFromPoint( e.Location, thumbPos );

				minTrackLimit = this.EmbeddableElement.MinValue;
				maxTrackLimit = this.EmbeddableElement.MaxValue;

				if ( val < minTrackLimit )
					val = minTrackLimit;
				else if ( val > maxTrackLimit )
					val = maxTrackLimit;

				this.TrackBarEditor.SetEditorValueWithEvents( val, TrackBarActionSource.Thumb );

			}

			base.OnMouseMove( e );
		}
		#endregion //OnMouseMove

		#region OnMouseUp
		
		// Overrode OnMouseUp so when the left mouse button is released we get out of the 
		// dragging mode.
		// 
		/// <summary>
		/// Called when the mouse button is released on the element.
		/// </summary>
		/// <param name="e">MouseEventArgs structure containing information about the event.</param>
		/// <returns>Returns true to stop being mouse relays to the parent element; otherwise false.</returns>
		internal protected override bool OnMouseUp(MouseEventArgs e)
		{
			if ( MouseButtons.Left == e.Button )
				this.EmbeddableElement.IsThumbDragging = false;

			return base.OnMouseUp( e );
		}
		#endregion //OnMouseUp
		
		#endregion //Base Class Overrides		

		#region Properties

		#region UIRole
		
		/// <summary>
		/// The UIRole of the element. Returns Infragistics.Win.AppStyling.UIRoles.TrackBarThumbHorizontal 
		/// or Infragistics.Win.AppStyling.UIRoles.TrackBarThumbVertical depending upon the orientation.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				ComponentRole compRole = this.GetComponentRole();
				string roleName = System.Windows.Forms.Orientation.Vertical != this.TrackBarEditor.Orientation
					? "TrackBarThumbHorizontal" 
					: "TrackBarThumbVertical";
				return null != compRole ? compRole.GetRole( roleName ) : null;
			}
		}

		#endregion // UIRole
	    
		#region EmbeddableElement

		private TrackBarEmbeddableUIElement EmbeddableElement
		{
			get
			{
				return (TrackBarEmbeddableUIElement)this.parentElement;
			}
		}
		#endregion //EmbeddableElement

		#region TrackBarEditor

		private TrackBarEditor TrackBarEditor
		{
			get
			{
				return this.EmbeddableElement.TrackBarEditor;
			}
		}

		#endregion // TrackBarEditor

		#endregion //Properties

	}
}
