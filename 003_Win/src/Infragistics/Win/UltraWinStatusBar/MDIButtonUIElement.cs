#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion // Using directives 

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// UIElement of a status panel button of UltraStatusBar control for MDI.
    /// </summary>
	public class MDIButtonUIElement : DependentImageAndTextButtonUIElement
	{
		#region Private Variables

		private System.Windows.Forms.Form form;

		private System.Drawing.Image image = null;

		private EventHandler textChangedHandler = null;

        
        private System.IO.Stream stream = null;

        private System.Windows.Forms.AccessibleObject accessibleObject;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes the <see cref="MDIButtonUIElement"/>.
		/// </summary>
		/// <param name="isActive">Used to initialize CheckState.</param>
		/// <param name="provider">The element provider.</param>
		/// <param name="parent">The parent UIElement.</param>
		public MDIButtonUIElement( bool isActive,
			IUIElementImageAndTextProvider provider,
			UIElement parent ) : base( provider, 
			parent, 
			UIElementButtonType.Toggle )
		{	
			this.InitializeCheckState( isActive );
		}

		#endregion // Constructor

		#region Private Properties

		private EventHandler TextChangedHandler
		{
			get
			{
				if ( null == this.textChangedHandler )
					this.textChangedHandler = new EventHandler( this.OnFormTextChanged );

				return this.textChangedHandler;
			}
		}

		private UltraStatusBar UltraStatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}

		#endregion // Private Properties

		#region Public Properties

		/// <summary>
		/// Returns or sets the MDI child form associated with this button.
		/// </summary>
		public Form Form
		{
			get
			{
				return this.form;
			}
			set
			{
				if ( this.form == value )
					return;

				if ( null != this.form )
					this.form.TextChanged -= this.TextChangedHandler;

				this.form = value;

				if ( null != this.form )
                    this.form.TextChanged += this.TextChangedHandler;

				this.RefreshIcon( );

				this.PrimaryContext = value;

				if ( ! this.IsDrawing )
					this.Invalidate( );
			}
		}

		/// <summary>
		/// Returns form's icon image. Returns null if the form hasn't got an icon image or
		/// if it has control box not set or if the form has been added as a tabbed mdi child 
		/// form.
		/// </summary>
		public Image FormImage
		{
			get
			{
				if ( null != this.form && ! this.form.ControlBox )
				{
					// Check whether tabbed mdi is turned off or not.
					//
					UltraWinTabs.ITabbedMdiManager manager = UltraWinTabs.MdiParentManager.GetTabbedMdiManager( this.form.MdiParent );
					if ( null == manager || ! manager.Enabled )
						return null;
				}

				return this.image;
			}
		}

		#endregion // Public Properties

		#region Base Class Overrides

		/// <summary>
		/// Returns the button style from the parent <see cref="Win.UltraWinStatusBar.UltraStatusBar"/> control.
		/// </summary>
		public override Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraStatusBar ultraStatusBar = this.UltraStatusBar;
				if ( null == ultraStatusBar )
					return base.ButtonStyle;

				return ultraStatusBar.ButtonStyleMdiButton;
			}
		}

		/// <summary>
		/// Overriden. Determines if the element should participate in accessibility layer.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Overriden. Returns the <see cref="System.Windows.Forms.AccessibleObject"/>
		/// of an element that is associated with element's user interface. 
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.accessibleObject )
					this.accessibleObject = this.UltraStatusBar.CreateAccessibilityInstance( this );
	
				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Returns if the object is enabled. Returns true if the ultra control and all its parents are enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// If the form is null or is disabled then return false.
				//
				if ( null == this.Form || ! this.Form.Enabled )
					return false;
				
				return base.Enabled;
			}
		}

		/// <summary>
		/// The UIRole associated with this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.UltraStatusBar, StyleUtils.Role.PanelMdiButton );
			}
		}

		#endregion // Base Class Overrides

		#region Public/Internal/Private Methods

		#region RefreshIcon

		/// <summary>
		/// Gets the icon of the <see cref="Form"/> as a image.
		/// </summary>
		public void RefreshIcon( )
		{
			if ( null != this.image )
			{
				this.image.Dispose( );
				this.image = null;

				if( this.stream != null)
				{
					this.stream.Close();
					this.stream = null;
				}
			}

			Form frm = this.form;
			if ( null != frm && null != frm.Icon )
				this.image = this.form.Icon.ToBitmap( );
		}

		#endregion // RefreshIcon

		#region OnCheckStateChanged
		
		/// <summary>
		/// Called when the check state of the element has changed.
		/// </summary>
		protected override void OnCheckStateChange( )
		{
			try
			{
				if ( null != this.form && null != this.form.MdiParent )
				{
					if ( this.form == this.form.MdiParent.ActiveMdiChild )
						this.InitializeCheckState( true );
					else
					{
						if ( FormWindowState.Minimized == this.form.WindowState )
						{
							FormWindowState activeFormState = FormWindowState.Normal;
							if ( ! ( null == this.form.MdiParent.ActiveMdiChild )
								&&	! ( FormWindowState.Minimized == this.form.MdiParent.ActiveMdiChild.WindowState ) )
							{
								activeFormState = this.form.MdiParent.ActiveMdiChild.WindowState;
							}

							this.form.WindowState = activeFormState;
						}
						else
							this.form.Activate( );
					}
				}
			}
			catch
			{
				// Just in case exceptions are thrown on .net runtimes.
			}

			base.OnCheckStateChange( );
		}

		#endregion // OnCheckStateChanged

		// CanClickButton returns false if the button is checked (is the active mdi child form).
		//

		#region CanClickButton

		/// <summary>
		/// Returns false if the button is being clicked and the form instance
		/// that this button corresponds to is already active. Otherwise returns
		/// the base class implementation.
		/// </summary>
		protected override bool CanClickButton
		{
			get
			{
				if ( this.IsChecked )
					return false;

				return base.CanClickButton;
			}
		}

		#endregion // CanClickButton


		#region OnDispose

		// Reset the form to null and also make sure to dispose of the image.
		// 
		/// <summary>
		/// Overridden. Called when the element has been marked as disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.form )
				this.form.TextChanged -= this.TextChangedHandler;

			if ( null != this.form )
				this.form = null;

			if ( null != this.image )
			{
				this.image.Dispose( );
				this.image = null;
			}

			base.OnDispose();
		}

		#endregion // OnDispose

		#region OnFormTextChanged

		/// <summary>
		/// Subscribed to the <see cref="Form"/>'s TextChanged event.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void OnFormTextChanged( object sender, System.EventArgs e )
		{
			if ( ! this.IsDrawing )
				this.Invalidate( );
		}

		#endregion // OnFormTextChanged 

		#endregion // Public/Internal/Private Methods

		#region MdiButtonAccessibleObject class

		/// <summary>
		/// Represents the accessible object for <see cref="MDIButtonUIElement"/>.
		/// </summary>
		public class MdiButtonAccessibleObject : ButtonElementAccessibleObject		
		{
			#region Constructor
			
			/// <summary>
			/// Initializes a new <see cref="MdiButtonAccessibleObject"/>
			/// </summary>
			/// <param name="element"><see cref="MDIButtonUIElement"/> instance that this accessible object represents.</param>
			public MdiButtonAccessibleObject( MDIButtonUIElement element )
				: base( element )				
			{
			}

			#endregion // Constructor

			#region Name

			/// <summary>
			/// Overriden. Returns or sets name for the accessible object
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( null != name )
						return name;

					MDIButtonUIElement mdiButtonUIElement = (MDIButtonUIElement)this.UIElement;

					return ( (TextUIElementBase)mdiButtonUIElement.ImageAndTextElement.TextElement ).Text;
				}
				set
				{
					base.Name = value;
				}
			}


			#endregion // Name 

		}

		#endregion // MdiButtonAccessibleObject class

		#region MouseHoverHandling

		/// <summary>
		/// Returns true so that the element receives mouse hover notifications.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Displays tooltip with the full text if the text isn't shown all due to lack of space.
		/// </summary>
		protected override void OnMouseHover( )
		{
			base.OnMouseHover( );

			if ( null != this.ImageAndTextElement )
			{
				TextUIElementBase txtElem = this.ImageAndTextElement.TextElement;

				if ( null != txtElem && null != txtElem.Text && txtElem.CharactersRendered < txtElem.Text.Length )
				{
					UltraStatusPanel panel = this.GetContext( typeof( UltraStatusPanel ), true ) as UltraStatusPanel;
					this.UltraStatusBar.DisplayMDIPanelToolTip( panel, txtElem.Text );
				}
			}
		}

		/// <summary>
		/// Hides the tooltip.
		/// </summary>
		protected override void OnMouseLeave( ) 
		{
			this.UltraStatusBar.HidePanelToolTip( );

			base.OnMouseLeave( );
		}

		#endregion // MouseHoverHandling
	}
}
