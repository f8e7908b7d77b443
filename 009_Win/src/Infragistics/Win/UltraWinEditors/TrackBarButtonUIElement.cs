namespace Infragistics.Win.UltraWinEditors
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// TrackBar UIElement for Minimum, Maximum, Increment and Decrement buttons.
	/// </summary>
	public class TrackBarButtonUIElement : ScrollButtonUIElement
	{
		#region Private Members

		private const int		DefaultAutoRepeatDelay	= 100;

		// Indicates which type of button this will act as.
		private TrackBarButtonType buttonType;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="buttonType">Indicates the type of button to create.</param>
		/// <param name="parent">Parent UIElement.</param>
		/// <remarks>
		/// <para class="body">
		/// Initializes a new instance of the <see cref="TrackBarButtonUIElement"/> class.
		/// </para>
		/// </remarks>
		public TrackBarButtonUIElement( TrackBarButtonType	buttonType,
										TrackBarEmbeddableUIElement parent )
										: base(parent, ScrollButton.Down)
		{
			this.buttonType		= buttonType;
			this.PrimaryContext	= buttonType;

			this.AutoRepeatDelay = DefaultAutoRepeatDelay;
		}

		#endregion

		#region Overrides for TrackBarButtonUIElement

		/// <summary>
		/// Returns the UIElementButtonStyle for this element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				switch ( this.TrackBarEditor.ViewStyleResolved )
				{
					case TrackBarViewStyle.Office2007:
					case TrackBarViewStyle.VisualStudio2005:
						return UIElementButtonStyle.Borderless;
					default:
						TrackBarEmbeddableUIElement parent = (TrackBarEmbeddableUIElement)this.parentElement;
						if ( parent.Owner.GetButtonStyle( parent.OwnerContext, out UIElementButtonStyle buttonStyle ) )
							return buttonStyle;

						return base.ButtonStyle;
				}
			}

		}

		/// <summary>
		/// Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">Structure containing information for drawing the element.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Don't do anything here. All drawing should be handled in DrawTheme.
		}

		/// <summary>
		/// Draws the image for the button
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImage(ref UIElementDrawParams drawParams) 
		{
			Image image = drawParams.AppearanceData.GetImage( null );
			if (image != null) 
			{
				ImageAttributes imageAttrs = null;
				TrackBarEmbeddableUIElement parent = (TrackBarEmbeddableUIElement)this.parentElement;
				if ( parent.IsDefaultNonThemeImage( image ) )
				{
					ColorMap cm = new ColorMap();
					cm.OldColor = Color.Magenta;
					cm.NewColor = drawParams.AppearanceData.GetForeColor( this.Enabled );

					imageAttrs = new ImageAttributes();
					imageAttrs.SetRemapTable( new ColorMap[] { cm } );
				}

				drawParams.DrawImage( image, this.Rect, false, imageAttrs );
			}
		}

		/// <summary>
		/// Draws the button element using XP theme.
		/// </summary>
		/// <param name="drawParams">Structure containing information for drawing the element.</param>
		/// <returns>True if the button was drawn using the themes, false otherwise.</returns>
		protected override bool	DrawTheme( ref UIElementDrawParams drawParams )
		{
			bool baseResult			= XPThemes.Button.DrawPushButton( ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState, false );

			this.DrawImage(ref drawParams);

			return baseResult;
		}

		/// <summary>
		/// Method in which the element should initialize its appearance.
		/// </summary>
		/// <param name="appearanceData">Structure in which to resolve the appearance</param>
		/// <param name="requestedProps">Flags indicating which appearance properties still need to be resolved (overriden property will be set to false)</param>
		protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			((TrackBarEmbeddableUIElement)this.parentElement).ResolveButtonAppearance(	ref appearanceData, 
																						ref requestedProps, 
																						ButtonState, 
																						this.UIRole, 
																						this.buttonType ); 
			base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		/// <summary>
		/// Indicates whether this element should obey mouse events.
		/// </summary>
		protected override bool	IsButtonStyleMouseActive
		{
             get { return true; }
		}

		/// <summary>
		/// Called when the button element is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

			// Perform action only if we are enabled, and only on the active trackbar.
			if ( this.Enabled && this.TrackBarEditor.ElementBeingEdited == this.parentElement )
			{
				switch(this.buttonType)
				{
						// Decrement (smaller).
					case TrackBarButtonType.Decrement:
						this.TrackBarEditor.PerformAction( TrackBarAction.SmallDecrement, TrackBarActionSource.DecrementButton );
						return;

						// Increment (larger).
					case TrackBarButtonType.Increment:
						this.TrackBarEditor.PerformAction( TrackBarAction.SmallIncrement, TrackBarActionSource.IncrementButton );
						return;

						// Jump to Min.
					case TrackBarButtonType.Minimum:
						this.TrackBarEditor.PerformAction( TrackBarAction.First, TrackBarActionSource.MinimumButton );
						return;

						// Jump to Max.
					case TrackBarButtonType.Maximum:
						this.TrackBarEditor.PerformAction( TrackBarAction.Last, TrackBarActionSource.MaximumButton );
						return;
				}
			}
		}
		
		/// <summary>
		/// Called when the left mouse button is pressed down.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		/// <param name="adjustableArea">True if the area is in the adjustable border area.</param>
		/// <param name="captureMouseForElement">The element that should capture the mouse.</param>
		/// <returns>True if the base method was called.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// ok, we want to make sure the parent also is engaged (for activation)
			this.parentElement.OnMouseDown( e, adjustableArea, ref captureMouseForElement);

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Returns the ui role for this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				Orientation orientation = this.TrackBarEditor.Orientation;
				string uiElementName;

				switch ( this.buttonType )
				{
					case TrackBarButtonType.Decrement:
						uiElementName = Orientation.Vertical == orientation ? "TrackBarDecrementButtonVertical" : "TrackBarDecrementButtonHorizontal";
						break;
					case TrackBarButtonType.Increment:
						uiElementName = Orientation.Vertical == orientation ? "TrackBarIncrementButtonVertical" : "TrackBarIncrementButtonHorizontal";
						break;
					case TrackBarButtonType.Minimum:
						uiElementName = Orientation.Vertical == orientation ? "TrackBarMinButtonVertical" : "TrackBarMinButtonHorizontal";
						break;
					case TrackBarButtonType.Maximum:
						uiElementName = Orientation.Vertical == orientation ? "TrackBarMaxButtonVertical" : "TrackBarMaxButtonHorizontal";
						break;
					default:
						uiElementName = "TrackBarButton";
						break;
				}

				// Get the ui role from the resolved component role
				ComponentRole role = this.GetComponentRole();
				if (role == null)
					return null;

				return role.GetRole(uiElementName);
			}
		}
		#endregion

		#region TrackBarEditor		

		private TrackBarEditor TrackBarEditor
		{
			get { return ( (TrackBarEmbeddableUIElement)this.parentElement).TrackBarEditor; }
		}

		#endregion
	}
}
