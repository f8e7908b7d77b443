using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraButton

	/// <summary>
	/// A push button drawn by the Infragistics element framework. It raises <see cref="Control.Click"/>
	/// when pressed with the mouse or the keyboard and, as an <see cref="IButtonControl"/>, closes its
	/// form with its <see cref="UltraButtonBase.DialogResult"/>.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraButton" )]
	public class UltraButton : UltraButtonBase
	{
		#region Member Variables

		private UltraButtonUIElement controlElement;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraButton"/>.
		/// </summary>
		public UltraButton()
		{
			// verify the UltraButton license at design time and runtime
			this.license = Utilities.ValidateLicense( typeof( UltraButton ), this );
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region ComponentType

		internal override StyleUtils.ComponentType ComponentType
		{
			get { return StyleUtils.ComponentType.UltraButton; }
		}

		#endregion // ComponentType

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraButtonUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#endregion // Base Class Overrides
	}

	#endregion // UltraButton

	#region UltraButtonUIElement

	/// <summary>
	/// The main element of an <see cref="UltraButton"/>: holds the face of the button, which is pressed and
	/// hot tracked under the mouse and shows the text and appearance of the button.
	/// </summary>
	public class UltraButtonUIElement : ControlUIElementBase
	{
		#region Member Variables

		private ButtonFaceUIElement buttonElement;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraButtonUIElement"/>.
		/// </summary>
		public UltraButtonUIElement( UltraButton button ) : base( button, button )
		{
		}

		#endregion // Constructor

		#region Button

		/// <summary>
		/// Returns the button of the element.
		/// </summary>
		public UltraButton Button
		{
			get { return this.Control as UltraButton; }
		}

		#endregion // Button

		#region PositionChildElements

		/// <summary>
		/// Places the face of the button over the whole control.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraButton button = this.Button;

			this.ChildElements.Clear();

			if ( button == null )
				return;

			if ( this.buttonElement == null )
				this.buttonElement = new ButtonFaceUIElement( this );

			this.buttonElement.Style = button.ButtonStyleResolved;
			this.buttonElement.Text = button.Text;
			this.buttonElement.HotkeyPrefix = button.HotkeyStyle;
			this.buttonElement.WrapText = button.WrapText;
			this.buttonElement.MultiLine = button.WrapText;
			this.buttonElement.Padding = button.Padding;
			this.buttonElement.HotTracking = button.UseHotTrackingResolved;
			this.buttonElement.IsDefaultButton = button.IsDefault && button.ShowOutline;
			this.buttonElement.Appearance = button.HasAppearance ? button.Appearance : null;
			this.buttonElement.Rect = this.Rect;

			this.ChildElements.Add( this.buttonElement );
		}

		#endregion // PositionChildElements

		#region ButtonFaceUIElement

		// The face of the button: its look comes from the UltraButton role of the application style, and it
		// draws the focus rectangle of the button.
		private class ButtonFaceUIElement : ImageAndTextButtonUIElement
		{
			internal ButtonFaceUIElement( UIElement parent ) : base( parent )
			{
			}

			protected override bool DrawsFocusRect
			{
				get
				{
					UltraButton button = this.Control as UltraButton;

					return button != null && button.Focused && button.ShowFocusRect;
				}
			}

			protected override void DrawFocus( ref UIElementDrawParams drawParams )
			{
				Rectangle rect = this.RectInsideButtonBorders;

				rect.Inflate( -1, -1 );
				drawParams.DrawFocusRectangle( rect );
			}

			public override UIRole UIRole
			{
				get
				{
					UltraButton button = this.Control as UltraButton;
					UIRole role = button != null ? StyleUtils.GetMainRole( button ) : null;

					return role != null ? role : base.UIRole;
				}
			}
		}

		#endregion // ButtonFaceUIElement
	}

	#endregion // UltraButtonUIElement
}
