using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraPanel

	/// <summary>
	/// A container control: the controls it holds are placed on its <see cref="ClientArea"/>, which fills the panel.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraPanel" )]
	public class UltraPanel : UltraControlBase, IUltraLicensedComponent
	{
		#region Member Variables

		private UltraPanelClientArea clientArea;
		private UltraPanelUIElement controlElement;

		private UltraLicense license;

		/// <summary>
		/// Implementation of IUltraLicensedComponent.License
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraPanel"/> with its empty <see cref="ClientArea"/>.
		/// </summary>
		public UltraPanel()
		{
			// verify the UltraPanel license at design time and runtime
			this.license = Utilities.ValidateLicense( typeof( UltraPanel ), this );

			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;

			this.clientArea = new UltraPanelClientArea();
			this.clientArea.Dock = DockStyle.Fill;
			this.Controls.Add( this.clientArea );
		}

		#endregion // Constructor

		#region Properties

		#region ClientArea

		/// <summary>
		/// Returns the control that holds the child controls of the panel.
		/// </summary>
		[LocalizedDescription( "LD_UltraPanel_P_ClientArea" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraPanelClientArea ClientArea
		{
			get { return this.clientArea; }
		}

		#endregion // ClientArea

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraPanelUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region DefaultSize

		/// <summary>
		/// Returns the size of a new panel.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( 200, 100 ); }
		}

		#endregion // DefaultSize

		#endregion // Properties

		#region Methods

		#region OnSizeChanged

		/// <summary>
		/// Sizes the client area with the panel at once, not at the next layout, so that the anchors of its children,
		/// placed while the layout is suspended, count from the panel's size.
		/// </summary>
		protected override void OnSizeChanged( EventArgs e )
		{
			base.OnSizeChanged( e );
			this.clientArea.Bounds = this.DisplayRectangle;
		}

		#endregion // OnSizeChanged

		#region CreateComponentRole

		/// <summary>
		/// Creates the role through which the panel takes its look from the application style.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraPanel );
		}

		#endregion // CreateComponentRole

		#endregion // Methods
	}

	#endregion // UltraPanel

	#region UltraPanelClientArea

	/// <summary>
	/// The area of an <see cref="UltraPanel"/> on which its child controls are placed.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraPanelClientArea : Panel
	{
	}

	#endregion // UltraPanelClientArea

	#region UltraPanelUIElement

	/// <summary>
	/// The main element of an <see cref="UltraPanel"/>; draws the background of the panel.
	/// </summary>
	public class UltraPanelUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="UltraPanelUIElement"/>.
		/// </summary>
		public UltraPanelUIElement( UltraPanel panel ) : base( panel, panel )
		{
		}
	}

	#endregion // UltraPanelUIElement
}
