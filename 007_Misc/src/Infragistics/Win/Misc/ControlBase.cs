using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region ControlBase

	/// <summary>
	/// Base class of the text and image controls of this assembly (<see cref="UltraButton"/>, <see cref="UltraLabel"/>,
	/// <see cref="UltraDropDownButton"/>): holds the <see cref="Appearance"/> of the control and resolves it
	/// together with the application style of the control.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class ControlBase : UltraControlBase, IUltraLicensedComponent
	{
		#region Member Variables

		/// <summary>
		/// The license of the control, which each control validates in its constructor.
		/// </summary>
		internal UltraLicense license;

		/// <summary>
		/// Implementation of IUltraLicensedComponent.License
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		private AppearanceHolder appearanceHolder;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private ImageList imageList;
		private Size padding = Size.Empty;
		private bool useMnemonic = true;
		private bool wrapText = true;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ControlBase"/>.
		/// </summary>
		protected ControlBase()
		{
		}

		#endregion // Constructor

		#region Properties

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance (colors, font, text alignment) of the control.
		/// </summary>
		[LocalizedDescription( "LD_ControlBase_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null
					|| !this.appearanceHolder.HasAppearance
					|| value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( ControlBasePropertyIds.Appearance );
				}
			}
		}

		internal bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		#endregion // Appearance

		#region HotkeyStyle

		// How an ampersand in the text is drawn.
		internal System.Drawing.Text.HotkeyPrefix HotkeyStyle
		{
			get { return this.useMnemonic ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None; }
		}

		#endregion // HotkeyStyle

		#region ImageList

		/// <summary>
		/// Returns or sets the image list from which an <see cref="AppearanceBase.Image"/> given as an index or key is taken.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_ControlBase_P_ImageList" )]
		[LocalizedCategory( "LC_Appearance" )]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				if ( this.imageList != value )
				{
					this.imageList = value;
					this.NotifyPropChange( ControlBasePropertyIds.ImageList );
				}
			}
		}

		#endregion // ImageList

		#region Padding

		/// <summary>
		/// Returns or sets the space between the edge of the control and its text and image.
		/// </summary>
		[LocalizedDescription( "LD_ControlBase_P_Padding" )]
		[LocalizedCategory( "LC_Layout" )]
		public new Size Padding
		{
			get { return this.padding; }
			set
			{
				if ( this.padding != value )
				{
					this.padding = value;
					this.NotifyPropChange( ControlBasePropertyIds.Padding );
				}
			}
		}

		#endregion // Padding

		#region UseHotTrackingResolved

		// Whether the control changes its look under the mouse, as the application style says (by default it does).
		internal bool UseHotTrackingResolved
		{
			get
			{
				DefaultableBoolean value = (DefaultableBoolean)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.UseHotTracking,
					DefaultableBoolean.Default, DefaultableBoolean.Default, DefaultableBoolean.True );

				return value != DefaultableBoolean.False;
			}
		}

		#endregion // UseHotTrackingResolved

		#region UseMnemonic

		/// <summary>
		/// Returns or sets whether an ampersand in the text underlines the next character instead of being shown.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_ControlBase_P_UseMnemonic" )]
		[LocalizedCategory( "LC_Appearance" )]
		public bool UseMnemonic
		{
			get { return this.useMnemonic; }
			set
			{
				if ( this.useMnemonic != value )
				{
					this.useMnemonic = value;
					this.NotifyPropChange( ControlBasePropertyIds.UseMnemonic );
				}
			}
		}

		#endregion // UseMnemonic

		#region WrapText

		/// <summary>
		/// Returns or sets whether text too long for the control wraps onto further lines.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_ControlBase_P_WrapText" )]
		[LocalizedCategory( "LC_Appearance" )]
		public bool WrapText
		{
			get { return this.wrapText; }
			set
			{
				if ( this.wrapText != value )
				{
					this.wrapText = value;
					this.NotifyPropChange( ControlBasePropertyIds.WrapText );
				}
			}
		}

		#endregion // WrapText

		#region ComponentType

		// The entry of the control in the StyleUtils tables.
		internal abstract StyleUtils.ComponentType ComponentType { get; }

		#endregion // ComponentType

		#region SubObjectPropChangeHandler

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler

		#endregion // Properties

		#region Methods

		#region CreateComponentRole

		/// <summary>
		/// Creates the role through which the control takes its look from the application style.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new MiscControlRole( this, this.ComponentType );
		}

		#endregion // CreateComponentRole

		#region DirtyControlElement

		internal void DirtyControlElement()
		{
			ControlUIElementBase element = this.ControlUIElement;

			if ( element != null )
				element.DirtyChildElements();

			this.Invalidate();
		}

		#endregion // DirtyControlElement

		#region Dispose

		/// <summary>
		/// Releases the appearance of the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region GetImageSize

		// The size the image of the resolved appearance is drawn at.
		internal Size GetImageSize( ref AppearanceData appearance )
		{
			Image image = appearance.GetImage( this.imageList );

			return image != null ? image.Size : Size.Empty;
		}

		#endregion // GetImageSize

		#region OnAppStyleChanged

		internal void OnAppStyleChanged()
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.DirtyControlElement();
		}

		#endregion // OnAppStyleChanged

		#region OnPropertyChanged

		/// <summary>
		/// Redraws the control when one of its properties changes.
		/// </summary>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			this.DirtyControlElement();

			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region OnSubObjectPropChanged

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( ControlBasePropertyIds.Appearance, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnTextChanged

		/// <summary>
		/// Redraws the control with its new text.
		/// </summary>
		protected override void OnTextChanged( EventArgs e )
		{
			this.DirtyControlElement();

			base.OnTextChanged( e );
		}

		#endregion // OnTextChanged

		#region ResolveAppearance

		// Resolves the appearance of the control: the application style of its main role and its Appearance,
		// in the resolution order of its component role.
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, RoleState state )
		{
			StyleUtils.ResolveAppearance( this, this.HasAppearance ? this.Appearance : null,
				StyleUtils.GetMainRole( this.ComponentType ), state, ref appData, ref flags );
		}

		#endregion // ResolveAppearance

		#endregion // Methods
	}

	#endregion // ControlBase
}
