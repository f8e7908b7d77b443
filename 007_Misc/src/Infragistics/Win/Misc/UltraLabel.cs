using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraLabel

	/// <summary>
	/// A label drawn by the Infragistics element framework: shows its text placed and colored by its
	/// <see cref="ControlBase.Appearance"/> (for instance <see cref="AppearanceBase.TextHAlign"/>).
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraLabel" )]
	public class UltraLabel : ControlBase
	{
		#region Member Variables

		private UltraLabelUIElement controlElement;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraLabel"/>.
		/// </summary>
		public UltraLabel()
		{
			// verify the UltraLabel license at design time and runtime
			this.license = Utilities.ValidateLicense( typeof( UltraLabel ), this );

			// a label takes no focus and may show the background of its parent
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.TabStop = false;
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region ComponentType

		internal override StyleUtils.ComponentType ComponentType
		{
			get { return StyleUtils.ComponentType.UltraLabel; }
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
					this.controlElement = new UltraLabelUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region DefaultSize

		/// <summary>
		/// Returns the size of a new label.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( 100, 23 ); }
		}

		#endregion // DefaultSize

		#endregion // Base Class Overrides
	}

	#endregion // UltraLabel

	#region UltraLabelUIElement

	/// <summary>
	/// The main element of an <see cref="UltraLabel"/>: takes its colors and alignment from the label's
	/// resolved appearance and holds the text of the label.
	/// </summary>
	public class UltraLabelUIElement : ControlUIElementBase
	{
		#region Member Variables

		private TextUIElement textElement;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraLabelUIElement"/>.
		/// </summary>
		public UltraLabelUIElement( UltraLabel label ) : base( label, label )
		{
		}

		#endregion // Constructor

		#region Label

		/// <summary>
		/// Returns the label of the element.
		/// </summary>
		public UltraLabel Label
		{
			get { return this.Control as UltraLabel; }
		}

		#endregion // Label

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance of the label (style and <see cref="ControlBase.Appearance"/>) before the colors
		/// of the control.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraLabel label = this.Label;

			if ( label != null )
				label.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Places the text of the label inside its borders.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraLabel label = this.Label;

			this.ChildElements.Clear();

			if ( label == null )
				return;

			if ( this.textElement == null )
				this.textElement = new TextUIElement( this, label.Text );

			Rectangle rect = this.RectInsideBorders;
			Size padding = label.Padding;

			rect.Inflate( -padding.Width, -padding.Height );

			this.textElement.Text = label.Text;
			this.textElement.MultiLine = true;
			this.textElement.WrapText = label.WrapText;
			this.textElement.HotkeyPrefix = label.HotkeyStyle;
			this.textElement.Rect = rect;

			this.ChildElements.Add( this.textElement );
		}

		#endregion // PositionChildElements
	}

	#endregion // UltraLabelUIElement
}
