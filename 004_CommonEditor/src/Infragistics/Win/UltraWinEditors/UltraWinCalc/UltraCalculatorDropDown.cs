#region Using directives


using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// A calculator dropdown.
	/// </summary>
	[DefaultProperty( "Buttons" )]
	[LocalizedDescription("LD_UltraCalculatorDropDown")]
	[ToolboxBitmap( typeof( UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraCalculatorDropDown.bmp" )]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultEvent("ValueChanged")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDownDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[Infragistics.Shared.UltraLicense("UltraCalculatorDropDown")]
	public class UltraCalculatorDropDown : EditorWithTextDropDownControlBase, IProvidesEmbeddableEditor,
		IUltraLicensedComponent
	{
		#region Member Variables

		// Locals
		//
		private readonly Size defaultDropDownSize = new Size(256, 210);
		private const CalculatorDropDownStyle defaultCalculatorDropDownStyle = CalculatorDropDownStyle.ResetToZero;

		private Infragistics.Shared.UltraLicense license = null;
		private bool autoCloseUpOnEquals = false;
		private System.ComponentModel.Container components = null;

		// Instance of the calculator dropdown
		protected CalcDropDownHost	calcDropDownHostValue;

		// The ultraCalculator.CalculatorDropDownStyle
		private CalculatorDropDownStyle calculatorDropDownStyle = defaultCalculatorDropDownStyle;
		private System.Drawing.Size dropDownSize = new System.Drawing.Size(256, 210);		

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraCalculatorDropDown"/>
		/// </summary>
		public UltraCalculatorDropDown() : base()
		{
			try 
			{
				this.license = LicenseManager.Validate(typeof(UltraCalculatorDropDown), this) as Infragistics.Shared.UltraLicense;
			} 
			catch (System.IO.FileNotFoundException) 
			{
				// Keep going if attempting to validate license results in exception.
			}

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion // Constructors

		#region Base Class Overrides

		#region Events

		#region OnBeginInit
		/// <summary>
		/// Called when the Begin Init method has been called signaling the begining of the control initialization.
		/// </summary>
		protected override void OnBeginInit()
		{
			ISupportInitialize IEditorInit = this.CalcDropDownHost.UltraCalculator as ISupportInitialize;
			if ( IEditorInit != null )
				IEditorInit.BeginInit();

			base.OnBeginInit();
		}
		#endregion // OnBeginInit

		#region OnEndInit
		/// <summary>
		/// Called when the End Init method has been called signaling the end of the control initialization.
		/// </summary>
		protected override void OnEndInit()
		{
			ISupportInitialize IEditorInit = this.CalcDropDownHost.UltraCalculator as ISupportInitialize;
			if ( IEditorInit != null )
				IEditorInit.EndInit();

			base.OnEndInit();
		}
		#endregion // OnEndInit
		#endregion //Events

		#region Dispose
		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing">True to release managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && this.calcDropDownHostValue != null )
			{
				this.calcDropDownHostValue.Dispose();
				this.calcDropDownHostValue = null;
			}

			base.Dispose(disposing);
		}
		#endregion // Dispose

		#region CreateEditorWithText
		/// <summary>
		/// Creates the editor used by the control.
		/// </summary>
		protected override EditorWithText CreateEditorWithText()
		{
			return new CalcDropDownEditor( this );
		}

		/// <summary>
		/// Creates the editor used by the control for the specified owner.
		/// </summary>
		/// <param name="owner">The owner of the editor.</param>
		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new CalcDropDownEditor( owner, this );
		}
		#endregion // CreateEditorWithText

		#region CreateComponentRole
		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraCalculatorDropDown );
		}
		#endregion // CreateComponentRole

		#endregion // Base Class Overrides

		#region Properties

		#region Public Properties

		#region About
		/// <summary>
		/// Displays the about dialog at design time.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_About")]
		[LocalizedCategory("LC_Design")]
		[ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public object About
		{
			get { return null; }
		}
		#endregion // About

		#region UIElement
		/// <summary>
		/// Returns the main <see cref="Infragistics.Win.UIElement"/> of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_UIElement")]
		[LocalizedCategory("LC_Misc")]
		[Browsable(false)]
		public Infragistics.Win.UIElement UIElement
		{
			get
			{	
				return this.ControlUIElement; 
			}
		}
		#endregion //UIElement

		#region AutoCloseUpOnEquals
		/// <summary>
		/// Returns or sets a value indicating if the dropdown should close when the '=' key is pressed.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_AutoCloseUpOnEquals")]
		public bool AutoCloseUpOnEquals
		{
			get { return this.autoCloseUpOnEquals; }
			set
			{
				if ( this.autoCloseUpOnEquals != value ) 
				{
					this.autoCloseUpOnEquals = value;
				}
			}
		}
		#endregion //AutoCloseUpOnEquals

		#region CalculatorDropDownStyle
		/// <summary>
		/// Returns or sets the default idle behavior of the calculator.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculator_P_CaclulatorDropDownStyle")]
		public CalculatorDropDownStyle CalculatorDropDownStyle
		{
			get{ return this.calculatorDropDownStyle; }
			set
			{
				if (this.calculatorDropDownStyle != value)
				{
					this.calculatorDropDownStyle = value;
				}
			}
		}
		#endregion //CalculatorDropDownStyle

		#region CaclulatorDropDownStyle
		/// <summary>
		/// Returns or sets the default idle behavior of the calculator.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculator_P_CaclulatorDropDownStyle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public CaclulatorDropDownStyle CaclulatorDropDownStyle
		{
			get
			{
				if ((CalculatorDropDownStyle.ResetToZero).Equals(this.calculatorDropDownStyle))
					return CaclulatorDropDownStyle.ResetToZero;
				else
					return CaclulatorDropDownStyle.KeepCurrentValue;

			}
			set
			{
				if ((CaclulatorDropDownStyle.ResetToZero).Equals(value))
					this.calculatorDropDownStyle = CalculatorDropDownStyle.ResetToZero;
				else
					this.calculatorDropDownStyle = CalculatorDropDownStyle.KeepCurrentValue;
			}
		}
		#endregion //CaclulatorDropDownStyle

		#region Buttons
		/// <summary>
		/// Returns an instance of the CalculatorButtonCollection property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_Buttons")]
		[Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public CalculatorButtonCollection Buttons
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.Buttons;
			}
		}
		#endregion //Buttons

		#region AutoDetectDecimalSymbol
		/// <summary>
		/// Determines whether the calculator automatically sets its decimal separator symbol based on the current system locale.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculator_P_AutoDetectDecimalSymbol")]
		public bool AutoDetectDecimalSymbol
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.AutoDetectDecimalSymbol;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.AutoDetectDecimalSymbol = value;
			}
		}
		#endregion //AutoDetectDecimalSymbol

		#region ShouldSerializeAutoDetectDecimalSymbol
		/// <summary>
		/// Serializes the definition
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAutoDetectDecimalSymbol()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAutoDetectDecimalSymbol();
		}
		#endregion //ShouldSerializeAutoDetectDecimalSymbol

		#region ResetAutoDetectDecimalSymbol
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoDetectDecimalSymbol()
		{
			this.CalcDropDownHost.UltraCalculator.ResetAutoDetectDecimalSymbol();
		}
		#endregion //ResetAutoDetectDecimalSymbol

		#region AutoDetectGroupSymbol
		/// <summary>
		/// Determines whether the calculator automatically sets its group symbol based on the current system locale.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculator_P_AutoDetectGroupSymbol")]
		public bool AutoDetectGroupSymbol
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.AutoDetectGroupSymbol;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.AutoDetectGroupSymbol = value;
			}
		}
		#endregion //AutoDetectGroupSymbol

		#region ShouldSerializeAutoDetectGroupSymbol
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAutoDetectGroupSymbol()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAutoDetectGroupSymbol();
		}
		#endregion //ShouldSerializeAutoDetectGroupSymbol

		#region ShouldSerializeAutoCloseUpOnEquals
		/// <summary>
		/// Serializes the definition
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeAutoCloseUpOnEquals()
		{
			return this.AutoCloseUpOnEquals;
		}
		#endregion //ShouldSerializeAutoCloseUpOnEquals

		#region ShouldSerializeCaclulatorDropDownStyle
		/// <summary>
		/// Serializes the definition
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeCaclulatorDropDownStyle()
		{
			return this.ShouldSerializeCalculatorDropDownStyle();
		}
		#endregion //ShouldSerializeCaclulatorDropDownStyle

		#region ResetCaclulatorDropDownStyle
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCaclulatorDropDownStyle()
		{
			this.ResetCalculatorDropDownStyle();
		}
		#endregion //ResetCaclulatorDropDownStyle

		#region ShouldSerializeCalculatorDropDownStyle
		/// <summary>
		/// Serializes the definition
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorDropDownStyle()
		{
			return CalculatorDropDownStyle.ResetToZero != this.CalculatorDropDownStyle;
		}
		#endregion //ShouldSerializeCalculatorDropDownStyle

		#region ResetCalculatorDropDownStyle
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorDropDownStyle()
		{
			this.CalculatorDropDownStyle = CalculatorDropDownStyle.ResetToZero;
		}
		#endregion //ResetCalculatorDropDownStyle

		#region ResetAutoCloseUpOnEquals
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoCloseUpOnEquals()
		{
			this.AutoCloseUpOnEquals = false;
		}
		#endregion //ResetAutoCloseUpOnEquals

		#region ResetAutoDetectGroupSymbol
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoDetectGroupSymbol()
		{
			this.CalcDropDownHost.UltraCalculator.ResetAutoDetectGroupSymbol();
		}
		#endregion //ResetAutoDetectGroupSymbol

		#region ShouldSerializeCalculatorMemoryDisplayText
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorMemoryDisplayText()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeMemoryDisplayText();
		}
		#endregion //ShouldSerializeCalculatorMemoryDisplayText

		#region ResetCalculatorMemoryDisplayText
		/// <summary>
		/// Reset the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorMemoryDisplayText()
		{
			this.CalcDropDownHost.UltraCalculator.ResetMemoryDisplayText();
		}
		#endregion //ResetCalculatorMemoryDisplayText

		#region CalculatorMemoryDisplayText
		/// <summary>
		/// Returns or sets the memory display text of the calculator.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorMemoryText")]
		public string CalculatorMemoryDisplayText
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.MemoryDisplayText;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.MemoryDisplayText = value;
			}
		}
		#endregion // CalculatorMemoryDisplayText

		#region ShouldSerializeCalculatorShowCustomButtons
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		public bool ShouldSerializeCalculatorShowCustomButtons()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeShowCustomButtons();
		}
		#endregion //ShouldSerializeCalculatorShowCustomButtons

		#region ResetCalculatorShowCustomButtons
		/// <summary>
		/// Reset the definition for this property.
		/// </summary>
		public void ResetCalculatorShowCustomButtons()
		{
			this.CalcDropDownHost.UltraCalculator.ResetShowCustomButtons();
		}
		#endregion //ResetCalculatorShowCustomButtons

		#region CalculatorCustomButtons
		/// <summary>
		/// Returns or sets a value that determines whether custom buttons will be displayed in the UI.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorShowCustomButtons")]
		public bool CalculatorShowCustomButtons
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.ShowCustomButtons;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.ShowCustomButtons = value;
			}
		}		
		#endregion //CalculatorCustomButtons

		#region CalculatorAppearance
		/// <summary>
		/// Returns or sets an instance of an <b>Appearance</b> object used to determine the visual display of a calculator control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase CalculatorAppearance
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.Appearance;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.Appearance = value;
			}
		}

		#endregion //CalculatorAppearance

		#region CalculatorButtonHotTrackingAppearance
		/// <summary>
		/// Returns or sets an instance of an <b>Appearance</b> object used to determine the visual display of a calculator control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorButtonHotTrackingAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase CalculatorButtonHotTrackingAppearance
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.ButtonHotTrackingAppearance;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.ButtonHotTrackingAppearance = value;
			}
		}

		#endregion //CalculatorButtonHotTrackingAppearance

		#region CalculatorButtonAppearance
		/// <summary>
		/// Returns or sets an instance of an <b>Appearance</b> object used to determine the visual display of a calculator control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorButtonAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase CalculatorButtonAppearance
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.ButtonAppearance;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.ButtonAppearance = value;
			}
		}

		#endregion //CalculatorButtonAppearance

		#region CalculatorEditAppearance
		/// <summary>
		/// Returns or sets an instance of an <b>Appearance</b> object used to determine the visual display of a calculator control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorEditAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase CalculatorEditAppearance
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.EditAppearance;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.EditAppearance = value;
			}
		}

		#endregion //CalculatorEditAppearance

		#region HasCalculatorButtonHotTrackingAppearance
		/// <summary>
		/// Indicates whether this object has a valid instance of CalculatorButtonHotTrackingAppearance
		/// </summary>
		/// <remarks>
		/// <p class="body">The value will be False before the <see cref="CalculatorButtonHotTrackingAppearance"/> property has been set and after the reset method is called on the object.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal bool HasCalculatorButtonHotTrackingAppearance
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.HasButtonHotTrackingAppearance;
			}
		}

		#endregion // HasCalculatorButtonHotTrackingAppearance

		#region HasCalculatorButtonAppearance
		/// <summary>
		/// Indicates whether this object has a valid instance of CalculatorButtonAppearance
		/// </summary>
		/// <remarks>
		/// <p class="body">The value will be False before the <see cref="CalculatorButtonAppearance"/> property has been set and after the reset method is called on the object.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal bool HasCalculatorButtonAppearance
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.HasButtonAppearance;
			}
		}

		#endregion // HasCalculatorButtonAppearance

		#region HasCalculatorAppearance
		/// <summary>
		/// Indicates whether this object has a valid instance of CalculatorAppearance
		/// </summary>
		/// <remarks>
		/// <p class="body">The value will be False before the <see cref="CalculatorAppearance"/> property has been set and after the reset method is called on the object.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal bool HasCalculatorAppearance
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.HasAppearance;
			}
		}

		#endregion // HasCalculatorAppearance

		#region HasCalculatorEditAppearance
		/// <summary>
		/// Indicates whether this object has a valid instance of CalculatorEditAppearance
		/// </summary>
		/// <remarks>
		/// <p class="body">The value will be False before the <see cref="CalculatorEditAppearance"/> property has been set and after the reset method is called on the object.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal bool HasCalculatorEditAppearance
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.HasEditAppearance;
			}
		}

		#endregion // HasCalculatorEditAppearance				

		#region ShouldSerializeCalculatorButtonAppearance
		/// <summary>
		/// Serializes the definition
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorButtonAppearance()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeButtonAppearance();
		}
		#endregion //ShouldSerializeCalculatorButtonAppearance

		#region ShouldSerializeCalculatorButtonHotTrackingAppearance
		/// <summary>
		/// Serializes the definition
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorButtonHotTrackingAppearance()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeButtonHotTrackingAppearance();
		}
		#endregion //ShouldSerializeCalculatorButtonHotTrackingAppearance

		#region ShouldSerializeCalculatorAppearance
		/// <summary>
		/// Serializes the definition
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorAppearance()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAppearance();
		}
		#endregion //ShouldSerializeCalculatorAppearance

		#region ShouldSerializeCalculatorEditAppearance
		/// <summary>
		/// Serializes the definition
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCalculatorEditAppearance()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeEditAppearance();
		}
		#endregion //ShouldSerializeCalculatorEditAppearance

		#region ResetCalculatorAppearance
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorAppearance()
		{
			this.CalcDropDownHost.UltraCalculator.ResetAppearance();
		}
		#endregion //ResetCalculatorAppearance

		#region ResetCalculatorButtonAppearance
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorButtonAppearance()
		{
			this.CalcDropDownHost.UltraCalculator.ResetButtonAppearance();
		}
		#endregion //ResetCalculatorButtonAppearance

		#region ResetCalculatorButtonHotTrackingAppearance
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorButtonHotTrackingAppearance()
		{
			this.CalcDropDownHost.UltraCalculator.ResetButtonHotTrackingAppearance();
		}
		#endregion //ResetCalculatorButtonHotTrackingAppearance

		#region ResetCalculatorEditAppearance
		/// <summary>
		/// Reset the definition for this property
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCalculatorEditAppearance()
		{
			this.CalcDropDownHost.UltraCalculator.ResetEditAppearance();
		}
		#endregion //ResetCalculatorEditAppearance

		#region CalculatorShowMemoryButtons
		/// <summary>
		/// Returns or sets a value that determines whether the memory buttons are visible in the calculator.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorShowMemoryButtons")]
		public bool CalculatorShowMemoryButtons
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.ShowMemoryButtons;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.ShowMemoryButtons = value;
			}
		}
		#endregion //CalculatorShowMemoryButtons
		
		#region ShouldSerializeCalculatorShowMemoryButtons
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		public bool ShouldSerializeCalculatorShowMemoryButtons()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeShowMemoryButtons();
		}
		#endregion //ShouldSerializeCalculatorShowMemoryButtons

		#region ResetCalculatorShowMemoryButtons
		/// <summary>
		/// Reset the definition for this property.
		/// </summary>
		public void ResetCalculatorShowMemoryButtons()
		{
			this.CalcDropDownHost.UltraCalculator.ResetShowMemoryButtons();
		}
		#endregion //ResetCalculatorShowMemoryButtons

		#region ResetDecimalSymbol
		/// <summary>
		/// Reset the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDecimalSymbol()
		{
			this.CalcDropDownHost.UltraCalculator.ResetDecimalSymbol();
		}
		#endregion //ResetDecimalSymbol

		#region ShouldSerializeDecimalSymbol
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeDecimalSymbol()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeDecimalSymbol();
		}
		#endregion //ShouldSerializeDecimalSymbol


		#region DecimalSymbol
		/// <summary>
		/// Returns or sets text the is displayed as a decimal separator for numeric formats such as Currency and Decimal.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
		public string DecimalSymbol
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.DecimalSymbol;
			}
			set
			{
				if ( this.AutoDetectDecimalSymbol && this.DesignMode && !this.isInitializing  )
				{
					throw new Exception( SR.GetString("LE_UltraCalculator_Exception_DecimalSymbol") );
				}

				this.CalcDropDownHost.UltraCalculator.DecimalSymbol = value;

			}
		}
		#endregion //DecimalSymbol

		#region ResetDigitGrouping
		/// <summary>
		/// Reset the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDigitGrouping()
		{
			this.CalcDropDownHost.UltraCalculator.ResetDigitGrouping();
		}
		#endregion //ResetDigitGrouping

		#region ShouldSerializeDigitGrouping
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeDigitGrouping()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeDigitGrouping();
		}
		#endregion //ShouldSerializeDigitGrouping

		#region DigitGrouping
		/// <summary>
		/// True if the numbers in the calculator are grouping or False if they are not
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription	("LDR_UltraCalculator_P_DigitGrouping")]
		public bool DigitGrouping
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.DigitGrouping;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.DigitGrouping = value;
			}
		}
		#endregion //DigitGrouping

		#region ShouldSerializeDropDownSize
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeDropDownSize()
		{
			return this.DropDownSize.Height != this.defaultDropDownSize.Height || this.DropDownSize.Width != this.defaultDropDownSize.Width;
		}
		#endregion //ShouldSerializeDropDownSize

		#region DropDownSize
		/// <summary>
		/// Returns or sets the size of the dropdown.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculatorDropDown_P_DropDownSize")]
		[Localizable(true)]
		public Size DropDownSize
		{
			get { return this.dropDownSize; }
			set { this.dropDownSize = value; }
		}
		#endregion //DropDownSize

		#region ResetDropDownSize
		/// <summary>
		/// Reset the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownSize()
		{
			this.DropDownSize = this.defaultDropDownSize;
		}
		#endregion //ResetDropDownSize

		#region ResetGroupSize
		/// <summary>
		/// Reset the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupSize()
		{
			this.CalcDropDownHost.UltraCalculator.ResetGroupSize();
		}
		#endregion //ResetGroupSize

		#region ShouldSerializeGroupSize
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeGroupSize()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeGroupSize();
		}
		#endregion //ShouldSerializeGroupSize

		#region GroupSize
		/// <summary>
		/// Returns or sets and integer value representing the number of digits to be grouped when Digit Grouping is enabled.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription	("LD_UltraCalculatorDropDown_P_GroupSize")]
		public int GroupSize
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.GroupSize;
			}
			set
			{
				this.CalcDropDownHost.UltraCalculator.GroupSize = value;
			}
		}
		#endregion //GroupSize

		#region ResetGroupSymbol
		/// <summary>
		/// Reset the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupSymbol()
		{
			this.CalcDropDownHost.UltraCalculator.ResetGroupSymbol();
		}
		#endregion //ResetGroupSymbol

		#region ShouldSerializeGroupSymbol
		/// <summary>
		/// Serializes the definition for this property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeGroupSymbol()
		{
			return this.CalcDropDownHost.UltraCalculator.ShouldSerializeGroupSymbol();
		}
		#endregion //ShouldSerializeGroupSymbol

		#region GroupSymbol
		/// <summary>
		/// Returns or sets the text that is displayed as the digit group separator.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
		public string GroupSymbol
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.GroupSymbol;
			}
			set
			{
				if ( this.AutoDetectGroupSymbol && this.DesignMode && !this.isInitializing )
				{
					throw new Exception( SR.GetString("LE_UltraCalculator_Exception_GroupSymbol") );
				}
				
				this.CalcDropDownHost.UltraCalculator.GroupSymbol = value;
			}
		}
		#endregion //GroupSymbol

		#region Editor
		/// <summary>
		/// Returns an EmbeddableEditorBase for an Embbedable class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override EmbeddableEditorBase Editor
		{ 
			get { return this.ProvidedEditor; } 
		}
		#endregion //Editor

		#region CalculatorDisplayValue
		/// <summary>
		/// Return the Calculator display value.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorDisplayValue")]
		[Browsable( false )]
		public decimal CalculatorDisplayValue
		{
			get
			{
				return this.CalcDropDownHost.UltraCalculator.DisplayValue;
			}
		}
		#endregion //CalculatorDisplayValue

		#region CalcDropDownHost

		internal CalcDropDownHost CalcDropDownHost
		{
			get
			{
				if (this.calcDropDownHostValue == null)
				{
					this.calcDropDownHostValue = new CalcDropDownHost(this);
				}
				this.calcDropDownHostValue.Size = this.dropDownSize;
				return this.calcDropDownHostValue;
			}

		}

		#endregion // CalcDropDownHost

		#endregion //Public Properties

		#endregion //Properties

		#region Methods

		#region Public Methods

		#region CloseUp(bool cancel)
		/// <summary>
		/// Hides the current dropdown window and if <paramref name="cancel"/> is false, sets the value of the editor to the current value of the dropdown.
		/// </summary>
		/// <param name="cancel">Determines whether the current dropdown value should be applied to the editor.</param>
		public void CloseUp(bool cancel)
		{
			// apply the calculator value unless cancelled, then close the dropdown
			//
			if (!cancel)
				this.ControlEditor.Value = this.CalcDropDownHost.UltraCalculator.DisplayValue;
			this.ControlEditor.CloseUp();
		}
		#endregion // CloseUp

		#region PushButton
		/// <summary>
		/// Simulates a button click on a calculator button with the specified key.
		/// </summary>
		/// <param name="key">The key of the calculator button to use.</param>
		public void PushButton(string key)
		{
			this.CalcDropDownHost.UltraCalculator.PushButton(key);
		}
		#endregion // PushButton

		#region IsDroppedDown

		/// <summary>
		/// Returns true if the dropdown is currently displayed.
		/// </summary>
		[Browsable( false )]
		public bool IsDroppedDown
		{
			get
			{
				return this.ControlEditor.IsDroppedDown;
			}
		}

		#endregion // IsDroppedDown

		#region CalculatorClear

		/// <summary>
		/// Clear 
		/// </summary>
		public void CalculatorClear()
		{
			this.CalcDropDownHost.UltraCalculator.Clear();
		}

		#endregion // CalculatorClear

		#region CalculatorClearEntry

		/// <summary>
		/// CE
		/// </summary>
		public void CalculatorClearEntry()
		{
			this.CalcDropDownHost.UltraCalculator.ClearEntry();
		}

		#endregion // CalculatorClearEntry

		#region CalculatorBackspace

		/// <summary>
		/// Performs a backspace on the calculator's current entry.
		/// </summary>
		public void CalculatorBackspace()
		{
			this.CalcDropDownHost.UltraCalculator.BackSpace();
		}

		#endregion // CalculatorBackspace

		#region CalculatorMemoryAdd

		/// <summary>
		///  Add last displayed value to memory
		/// </summary>
		public void CalculatorMemoryAdd()
		{
			this.CalcDropDownHost.UltraCalculator.MemoryAdd();
		}

		#endregion // CalculatorMemoryAdd

		#region CalculatorMemoryAdd

		/// <summary>
		///  Add specified value to memory
		/// </summary>
		public void CalculatorMemoryAdd(decimal number)
		{
			this.CalcDropDownHost.UltraCalculator.MemoryAdd(number);
		}

		#endregion // CalculatorMemoryAdd

		#region CalculatorMemoryRecall

		/// <summary>
		/// Recall value from memory
		/// </summary>
		public void CalculatorMemoryRecall()
		{
			this.CalcDropDownHost.UltraCalculator.MemoryRecall();
		}

		#endregion // CalculatorMemoryRecall

		#region CalculatorMemoryStore

		/// <summary>
		/// Store value to memory
		/// </summary>
		public void CalculatorMemoryStore()
		{
			this.CalcDropDownHost.UltraCalculator.MemoryStore();
		}

		#endregion // CalculatorMemoryStore

		#region CalculatorMemoryStore

		/// <summary>
		/// Store specified value to memory
		/// </summary>
		public void CalculatorMemoryStore(decimal number)
		{
			this.CalcDropDownHost.UltraCalculator.MemoryStore(number);
		}

		#endregion // CalculatorMemoryStore

		#region CalculatorMemoryClear

		/// <summary>
		/// Clear memory
		/// </summary>
		public void CalculatorMemoryClear()
		{
			this.CalcDropDownHost.UltraCalculator.MemoryClear();
		}

		#endregion // CalculatorMemoryClear

		#endregion //Public Methods

		#region Protected Methods

		#region OnBeforeDropDown
		/// <summary>
		/// Called before the drop down control is displayed.
		/// </summary>
		protected override void OnBeforeDropDown(System.ComponentModel.CancelEventArgs args)
		{
			if (this.CalcDropDownHost != null)
			{
				this.CalcDropDownHost.UseOsThemes = this.UseOsThemes;
				if (this.CalcDropDownHost.UltraCalculatorDropDown != null)
				{
					this.CalcDropDownHost.UltraCalculatorDropDown.UseOsThemes = this.UseOsThemes;
				}
			}
			base.OnBeforeDropDown(args);
		}

		#endregion // OnBeforeDropDown

		#region CreateOwner
		/// <summary>
		/// Creates a new owner info
		/// </summary>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new UltraCalculatorDropDownOwnerInfo( this );
		}
		#endregion //CreateOwner

		#endregion //Protected Methods

		#region Private Methods
		#region InitializeComponent
		/// <summary>
		/// Instantiates the Control Container component.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion //InitializeComponent
		#endregion //Private Methods

		#endregion //Methods

		#region Events

		#region BeforeButtonClicked

		private static readonly object EVENT_BEFOREBUTTONCLICKED = new object();

		/// <summary>
		/// This event is called before a calculator button is clicked.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event can be used to cancel the operation if desired.</p>
		/// </remarks>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_BeforeButtonClicked")]
		public event BeforeButtonClickedEventHandler BeforeButtonClicked
		{
			add 
			{
				this.Events.AddHandler(EVENT_BEFOREBUTTONCLICKED, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_BEFOREBUTTONCLICKED, value);
			}
		}

		#endregion // BeforeButtonClicked

		#region AfterCalculationComplete

		private static readonly object EVENT_AFTERCALCULATIONCOMPLETE = new object();

		/// <summary>
		/// This event is called after a custom calculation has been executed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is called after calculation has executed and custom calculations have been executed.</p>
		/// </remarks>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_AfterCalculationComplete")]
		public event EventHandler AfterCalculationComplete
		{
			add 
			{
				this.Events.AddHandler(EVENT_AFTERCALCULATIONCOMPLETE, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_AFTERCALCULATIONCOMPLETE, value);
			}
		}


		internal void OnAfterCalculationComplete( object sender, EventArgs e )
		{
			this.OnAfterCalculationComplete(e);
		}

		/// <summary>
		/// Raises the AfterCalculationComplete event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnAfterCalculationComplete(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERCALCULATIONCOMPLETE];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion // AfterCalculationComplete

		#region BeforeButtonClicked

		internal void OnBeforeButtonClicked( object sender, OnBeforeButtonClickedEventArgs e )
		{
			this.OnBeforeButtonClicked(e);
		}

		/// <summary>
		/// Raises the BeforeButtonClicked event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnBeforeButtonClicked(OnBeforeButtonClickedEventArgs e)
		{
			BeforeButtonClickedEventHandler eventHandler = (BeforeButtonClickedEventHandler)this.Events[EVENT_BEFOREBUTTONCLICKED];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion // BeforeButtonClicked

		#region BeforeCalculatePending
		private static readonly object EVENT_BEFORECALCULATEPENDING = new object();
		/// <summary>
		/// This event is called before calculator button click causes CalculatePending.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_BeforeCalculatePending")]
		public event BeforeCalculatePendingEventHandler BeforeCalculatePending
		{
			add 
			{
				this.Events.AddHandler(EVENT_BEFORECALCULATEPENDING, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_BEFORECALCULATEPENDING, value);
			}
		}

		internal void OnBeforeCalculatePending( object sender, OnCalculatePendingEventArgs e )
		{
			this.OnBeforeCalculatePending(e);
		}

		/// <summary>
		/// Raises the BeforeCalculatePending event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnBeforeCalculatePending(OnCalculatePendingEventArgs e)
		{
			BeforeCalculatePendingEventHandler eventHandler = (BeforeCalculatePendingEventHandler)this.Events[EVENT_BEFORECALCULATEPENDING];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion BeforeCalculatePending

		#region AfterCalculatePending
		private static readonly object EVENT_AFTERCALCULATEPENDING = new object();
		/// <summary>
		/// This event is called after a CalculatePending has executed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event occures after CalculatePending and before a CalculateImmediate event.</p>
		/// </remarks>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_AfterCalculatePending")]
		public event EventHandler AfterCalculatePending
		{
			add 
			{
				this.Events.AddHandler(EVENT_AFTERCALCULATEPENDING, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_AFTERCALCULATEPENDING, value);
			}
		}

		internal void OnAfterCalculatePending( object sender, EventArgs e )
		{
			this.OnAfterCalculatePending( e );
		}

		/// <summary>
		/// Raises the AfterCalculatePending event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnAfterCalculatePending(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERCALCULATEPENDING];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion AfterCalculatePending

		#region BeforeCalculateImmediate
		private static readonly object EVENT_BEFORECALCULATEIMMEDIATE = new object();
		/// <summary>
		/// This event is called before calculator button click causes CalculateImmediate.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event occures before CalculateImmediate calculation has started.</p>
		/// </remarks>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_BeforeCalculateImmediate")]
		public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate
		{
			add 
			{
				this.Events.AddHandler(EVENT_BEFORECALCULATEIMMEDIATE, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_BEFORECALCULATEIMMEDIATE, value);
			}
		}

		internal void OnBeforeCalculateImmediate( object sender, OnCalculateImmediateEventArgs e )
		{
			this.OnBeforeCalculateImmediate(e);
		}

		/// <summary>
		/// Raises the BeforeCalculateImmediate event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnBeforeCalculateImmediate(OnCalculateImmediateEventArgs e)
		{
			BeforeCalculateImmediateEventHandler eventHandler = (BeforeCalculateImmediateEventHandler)this.Events[EVENT_BEFORECALCULATEIMMEDIATE];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion BeforeCalculateImmediate

		#region AfterCalculateImmediate
		private static readonly object EVENT_AFTERCALCULATEIMMEDIATE = new object();
		/// <summary>
		/// This event is called after calculator button click causes CalculateImmediate.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event occures after CalculateImmediate.</p>
		/// </remarks>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_AfterCalculateImmediate")]
		public event EventHandler AfterCalculateImmediate
		{
			add 
			{
				this.Events.AddHandler(EVENT_AFTERCALCULATEIMMEDIATE, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_AFTERCALCULATEIMMEDIATE, value);
			}
		}

		internal void OnAfterCalculateImmediate( object sender, EventArgs e )
		{
			this.OnAfterCalculateImmediate( e );
		}

		/// <summary>
		/// Raises the AfterCalculateImmediate event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnAfterCalculateImmediate(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERCALCULATEIMMEDIATE];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion AfterCalculateImmediate

		#region DefaultCalculationFail
		private static readonly object EVENT_DEFAULTCALCULATIONFAIL = new object();
		/// <summary>
		/// This event is called if the calculation of the default calculator causes an error.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_DefaultCalculationFail")]
		public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail
		{
			add 
			{
				this.Events.AddHandler(EVENT_DEFAULTCALCULATIONFAIL, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_DEFAULTCALCULATIONFAIL, value);
			}
		}


		private void OnDefaultCalculationFail( object sender, OnDefaultCalculationFailEventArgs e )
		{
			this.OnDefaultCalculationFail(e);
		}

		/// <summary>
		/// Raises the DefaultCalculationFail event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnDefaultCalculationFail(OnDefaultCalculationFailEventArgs e)
		{
			BeforeDefaultCalculationFailEventHandler eventHandler = (BeforeDefaultCalculationFailEventHandler)this.Events[EVENT_DEFAULTCALCULATIONFAIL];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion DefaultCalculationFail

		#region BeforeActionButtonPressed
		private static readonly object EVENT_BEFOREACTIONBUTTONPRESSED = new object();
		/// <summary>
		/// This event is called before an action button is pressed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event can be used to cancel the operation if desired.</p>
		/// </remarks>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_BeforeActionButtonPressed")]
		public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed
		{
			add 
			{
				this.Events.AddHandler(EVENT_BEFOREACTIONBUTTONPRESSED, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_BEFOREACTIONBUTTONPRESSED, value);
			}
		}

		internal void OnBeforeActionButtonPressed( object sender, OnCalculateImmediateEventArgs e )
		{
			this.OnBeforeActionButtonPressed(e);
		}

		/// <summary>
		/// Raises the BeforeActionButtonPressed event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnBeforeActionButtonPressed(OnCalculateImmediateEventArgs e)
		{
			BeforeCalculateImmediateEventHandler eventHandler = (BeforeCalculateImmediateEventHandler)this.Events[EVENT_BEFOREACTIONBUTTONPRESSED];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion BeforeActionButtonPressed

		#region AfterActionButtonPressed
		private static readonly object EVENT_AFTERACTIONBUTTONPRESSED = new object();
		/// <summary>
		/// This event is called after an action button is pressed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event occures after a calculator operation has executed.</p>
		/// </remarks>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_AfterActionButtonPressed")]
		public event EventHandler AfterActionButtonPressed
		{
			add 
			{
				this.Events.AddHandler(EVENT_AFTERACTIONBUTTONPRESSED, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_AFTERACTIONBUTTONPRESSED, value);
			}
		}

		internal void OnAfterActionButtonPressed( object sender, EventArgs e )
		{
			this.OnAfterActionButtonPressed( e);
		}

		/// <summary>
		/// Raises the AfterActionButtonPressed event.
		/// </summary>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnAfterActionButtonPressed(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERACTIONBUTTONPRESSED];

			if ( eventHandler != null )
			{
				if ( e == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10") );

				eventHandler( this, e );
			}

		}
		#endregion AfterActionButtonPressed

		#region AfterButtonClicked
		private static readonly object EVENT_AFTERBUTTONCLICKED = new object();
		/// <summary>
		/// This event is called after a calculator button is clicked.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraCalculator_E_AfterButtonClicked")]
		public event CalculatorButtonEventHandler AfterButtonClicked
		{
			add 
			{
				this.Events.AddHandler(EVENT_AFTERBUTTONCLICKED, value); 
			}
			remove 
			{
				this.Events.RemoveHandler(EVENT_AFTERBUTTONCLICKED, value);
			}
		}

		/// <summary>
		/// Raises the AfterButtonClicked event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event occures after a calculator button is clicked.</p>
		/// </remarks>
		/// <param name="e">Event data associated with this event.</param>
		protected internal virtual void OnAfterButtonClicked(CalculatorButtonEventArgs e)
		{
			CalculatorButtonEventHandler eventHandler = (CalculatorButtonEventHandler)this.Events[EVENT_AFTERBUTTONCLICKED];

			if ( eventHandler != null )
			{
				eventHandler( this, e );
			}

		}
		#endregion // AfterButtonClicked

		#endregion // Events

		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{ 
				return this.license; 
			}
		}

		#endregion
	}
}
