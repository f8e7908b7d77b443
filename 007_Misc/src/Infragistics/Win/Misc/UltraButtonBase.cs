using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraButtonBase

	/// <summary>
	/// Base class of the push buttons (<see cref="UltraButton"/>, <see cref="UltraDropDownButton"/>): clicking
	/// with the mouse, the space bar or the enter key, the <see cref="IButtonControl"/> contract with the form,
	/// and the button look (style, focus rectangle, default outline).
	/// </summary>
	[ToolboxItem( false )]
	[DefaultEvent( "Click" )]
	public abstract class UltraButtonBase : ControlBase, IButtonControl
	{
		#region Member Variables

		private DialogResult dialogResult = DialogResult.None;
		private bool isDefault;
		private bool acceptsFocus = true;
		private bool showFocusRect = true;
		private bool showOutline = true;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new button.
		/// </summary>
		protected UltraButtonBase()
		{
			this.SetStyle( ControlStyles.StandardDoubleClick, false );
		}

		#endregion // Constructor

		#region Properties

		#region AcceptsFocus

		/// <summary>
		/// Returns or sets whether the button takes the focus when clicked or tabbed to.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_UltraButtonBase_P_AcceptsFocus" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool AcceptsFocus
		{
			get { return this.acceptsFocus; }
			set
			{
				if ( this.acceptsFocus != value )
				{
					this.acceptsFocus = value;
					this.SetStyle( ControlStyles.Selectable, value );
					this.NotifyPropChange( ButtonPropertyIds.AcceptsFocus );
				}
			}
		}

		#endregion // AcceptsFocus

		#region ButtonStyleResolved

		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				UIElementButtonStyle defaultStyle = this.UseOsThemesResolved
					? UIElementButtonStyle.WindowsXPCommandButton
					: UIElementButtonStyle.Button3D;

				return StyleUtils.GetResolvedButtonStyle( this, StyleUtils.GetMainRole( this ),
					UIElementButtonStyle.Default, defaultStyle );
			}
		}

		#endregion // ButtonStyleResolved

		#region DefaultSize

		/// <summary>
		/// Returns the size of a new button.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( 75, 23 ); }
		}

		#endregion // DefaultSize

		#region DialogResult

		/// <summary>
		/// Returns or sets the value handed to the form's <see cref="Form.DialogResult"/> when the button is clicked.
		/// </summary>
		[DefaultValue( DialogResult.None )]
		[LocalizedDescription( "LD_UltraButtonBase_P_DialogResult" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DialogResult DialogResult
		{
			get { return this.dialogResult; }
			set
			{
				if ( !Enum.IsDefined( typeof( DialogResult ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( DialogResult ) );

				if ( this.dialogResult != value )
				{
					this.dialogResult = value;
					this.NotifyPropChange( ButtonPropertyIds.DialogResult );
				}
			}
		}

		#endregion // DialogResult

		#region IsDefault

		// Whether the form made this button its default button (see NotifyDefault).
		internal bool IsDefault
		{
			get { return this.isDefault; }
		}

		#endregion // IsDefault

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion // IsDesignMode

		#region ReserveImageShadowSpace

		// The toolbar button look draws the image with a shadow while hot tracked.
		internal bool ReserveImageShadowSpace
		{
			get { return this.ButtonStyleResolved == UIElementButtonStyle.OfficeXPToolbarButton; }
		}

		#endregion // ReserveImageShadowSpace

		#region ShowFocusRect

		/// <summary>
		/// Returns or sets whether a focus rectangle is drawn inside the button while it has the focus.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_UltraButtonBase_P_ShowFocusRect" )]
		[LocalizedCategory( "LC_Appearance" )]
		public bool ShowFocusRect
		{
			get { return this.showFocusRect; }
			set
			{
				if ( this.showFocusRect != value )
				{
					this.showFocusRect = value;
					this.NotifyPropChange( ButtonPropertyIds.ShowFocusRect );
				}
			}
		}

		#endregion // ShowFocusRect

		#region ShowOutline

		/// <summary>
		/// Returns or sets whether the default button of the form is outlined.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_UltraButtonBase_P_ShowOutline" )]
		[LocalizedCategory( "LC_Appearance" )]
		public bool ShowOutline
		{
			get { return this.showOutline; }
			set
			{
				if ( this.showOutline != value )
				{
					this.showOutline = value;
					this.NotifyPropChange( ButtonPropertyIds.ShowOutline );
				}
			}
		}

		#endregion // ShowOutline

		#endregion // Properties

		#region Methods

		#region GetImageColorMapTable

		// The color of the image made transparent by the ImageTransparentColor of the application style, if any.
		internal ColorMap[] GetImageColorMapTable( object image )
		{
			if ( image == null )
				return null;

			Color transparentColor = (Color)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor,
				Color.Empty, Color.Empty, Color.Empty );

			if ( transparentColor.IsEmpty || transparentColor == Color.Transparent )
				return null;

			ColorMap map = new ColorMap();
			map.OldColor = transparentColor;
			map.NewColor = Color.Transparent;

			return new ColorMap[] { map };
		}

		#endregion // GetImageColorMapTable

		#region InvokeClick

		// Raises the Click of the button.
		internal virtual void InvokeClick()
		{
			this.OnClick( EventArgs.Empty );
		}

		#endregion // InvokeClick

		#region NotifyDefault

		/// <summary>
		/// Tells the button whether it is the default button of its form.
		/// </summary>
		public void NotifyDefault( bool value )
		{
			if ( this.isDefault != value )
			{
				this.isDefault = value;
				this.DirtyControlElement();
			}
		}

		#endregion // NotifyDefault

		#region OnClick

		/// <summary>
		/// Raises the <see cref="Control.Click"/> event and passes the <see cref="DialogResult"/> of the button
		/// on to its form.
		/// </summary>
		protected override void OnClick( EventArgs e )
		{
			Form form = this.FindForm();

			if ( form != null && this.dialogResult != DialogResult.None )
				form.DialogResult = this.dialogResult;

			base.OnClick( e );
		}

		#endregion // OnClick

		#region OnGotFocus / OnLostFocus

		/// <summary>
		/// Redraws the button with its focus rectangle.
		/// </summary>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );
			this.DirtyControlElement();
		}

		/// <summary>
		/// Redraws the button without its focus rectangle.
		/// </summary>
		protected override void OnLostFocus( EventArgs e )
		{
			base.OnLostFocus( e );
			this.DirtyControlElement();
		}

		#endregion // OnGotFocus / OnLostFocus

		#region OnKeyUp

		/// <summary>
		/// Clicks the button when the space bar is released.
		/// </summary>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp( e );

			if ( e.KeyCode == Keys.Space && !e.Handled )
				this.PerformClick();
		}

		#endregion // OnKeyUp

		#region PerformClick

		/// <summary>
		/// Clicks the button as the user would.
		/// </summary>
		public void PerformClick()
		{
			if ( this.Enabled && this.Visible )
				this.InvokeClick();
		}

		#endregion // PerformClick

		#region ProcessDialogKey

		/// <summary>
		/// Clicks the button when the enter key is pressed while it has the focus.
		/// </summary>
		protected override bool ProcessDialogKey( Keys keyData )
		{
			if ( keyData == Keys.Enter && this.Focused )
			{
				this.PerformClick();
				return true;
			}

			return base.ProcessDialogKey( keyData );
		}

		#endregion // ProcessDialogKey

		#region ResolveAppearanceHelper

		// Resolves the appearance of a part of the button in the given state: the role of the part in the
		// pressed or hot tracked state, then the Appearance of the button.
		internal void ResolveAppearanceHelper( UIElementButtonState state, ref AppearanceData appData,
			ref AppearancePropFlags flags, UIRole role )
		{
			RoleState roleState = RoleState.Normal;

			if ( Infragistics.Win.Utilities.IsPressed( state ) )
				roleState = RoleState.Pressed;
			else if ( ( state & UIElementButtonState.MouseOver ) != 0 && this.UseHotTrackingResolved )
				roleState = RoleState.HotTracked;

			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

			if ( roleState != RoleState.Normal && role != null && ( order.UseStyleBefore || order.UseStyleAfter ) )
				role.ResolveAppearance( ref appData, ref flags, roleState );

			StyleUtils.ResolveAppearance( this.HasAppearance ? this.Appearance : null, role, RoleState.Normal,
				order, ref appData, ref flags );
		}

		#endregion // ResolveAppearanceHelper

		#endregion // Methods
	}

	#endregion // UltraButtonBase
}
