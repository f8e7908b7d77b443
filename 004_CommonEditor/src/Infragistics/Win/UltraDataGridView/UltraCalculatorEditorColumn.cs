#region Using directives
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using System.Drawing.Design;
using System.Globalization;
#endregion // Using directives

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// A built-in column editor which contains a UltraCalc. 
	/// </summary>
    /// <seealso cref="UltraWinEditors.UltraTextEditor"/>
    /// <seealso cref="UltraTextDropDownEditorColumnBase"/>
    [ToolboxBitmap( typeof(UltraWinEditors.UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCalculatorDropDown.bmp")] 
	public class UltraCalculatorEditorColumn : UltraTextDropDownEditorColumnBase
	{
		/// <summary>
		/// Initializes a new <see cref="UltraCalculatorEditorColumn"/> instance.
		/// </summary>
		public UltraCalculatorEditorColumn() : base() 
		{
        }

        /// <summary>
        /// Initializes a new <see cref="UltraCalculatorEditorColumn"/> instance.
        /// </summary>
        /// <param name="container">An instance of IContainer that the column will become a part of.</param>
        public UltraCalculatorEditorColumn(IContainer container) : this() { }

		#region Base Class Overrides

        #region ColumnOwner

        /// <summary>
        /// Creates a new instance of a ColumnOwner object to this column.
        /// </summary>
        /// <returns>A new ColumnOwner</returns>
        protected override UltraColumnBase.ColumnOwner CreateOwner	( )
        {
             return new UltraCalculatorEditorColumn.ColumnOwner( this );
        }

        /// <summary>
        /// Represents a column level hider object.
        /// </summary>
        /// <remarks>
        /// <p>Properties on this object
        /// are applied specifically to this object and all of
        /// it's owned objects.</p>
        /// </remarks>
        protected class ColumnOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
        {
            /// <summary>
            /// Initializes a new <b>ColumnOwner</b> 
            /// </summary>
            /// <param name="column">Owner</param>
            public ColumnOwner( UltraCalculatorEditorColumn column )
                : base( column )
            {
            }

            private UltraCalculatorEditorColumn UltraCalculatorEditorColumn
            {
                get
                {
                    return this.Column as UltraCalculatorEditorColumn;
                }
            }
        }

        #endregion // ColumnOwner

        /// <summary>
        /// CreateEditor method is called to create the editor of the type specified by EditorType property.
        /// </summary>
        /// <returns>The editor depending on the set EditorType property.</returns>
        protected override EmbeddableEditorBase CreateEditor(  )
        {
			return UltraCalculatorDropDown.Editor as CalcDropDownEditor;
        }

		#endregion // Base Class Overrides

		#region AutoCloseUpOnEquals
		/// <summary>
		/// Determines whether the items list is closed when the key press equal sign occurs.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoCloseUpOnEquals")]
		public bool AutoCloseUpOnEquals
		{
			get 
			{
				return this.UltraCalculatorDropDown.AutoCloseUpOnEquals;
			}
			set 
			{
				this.UltraCalculatorDropDown.AutoCloseUpOnEquals = value;
			}
		}
		#endregion //AutoCloseUpOnEquals
			
		#region AutoDetectDecimalSymbol
		/// <summary>
		/// Gets or sets whether the dropdowns decimal symbol is auto detected based on the cultures number format DecimalSeparator property.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>AutoDetectDecimalSymbol</b> sets whether the dropdown attempts to auto detect the decimal symbol based on the <see cref="System.Globalization.NumberFormatInfo.DecimalSeparator">DecimalSeparator</see> of the <see cref="System.Globalization.NumberFormatInfo">NumberFormatInfo</see> object of the current culture.</p>
		/// </remarks> 
		/// <seealso cref="AutoDetectGroupSymbol">AutoDetectGroupSymbol</seealso>
		/// <seealso cref="DecimalSymbol"/>
		/// <seealso cref="GroupSymbol"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo.DecimalSeparator"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo.NumberGroupSeparator"/>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoDetectDecimalSymbol")]
		public bool AutoDetectDecimalSymbol
		{
			get
			{
				return UltraCalculatorDropDown.AutoDetectDecimalSymbol;
			}
			set
			{
				UltraCalculatorDropDown.AutoDetectDecimalSymbol = value;
			}
		}
		#endregion //AutoDetectDecimalSymbol
			
		#region AutoDetectGroupSymbol
		/// <summary>
		/// Gets or sets whether the dropdowns group symbol is auto detected based on the cultures number format NumberGroupSeparator property.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>AutoDetectGroupSymbol</b> sets whether the dropdown attempts to auto detect the group symbol based on the <see cref="System.Globalization.NumberFormatInfo.NumberGroupSeparator">NumberGroupSeparator</see> of the <see cref="System.Globalization.NumberFormatInfo">NumberFormatInfo</see> object for the current culture.</p>
		/// </remarks> 
		/// <seealso cref="AutoDetectDecimalSymbol">AutoDetectDecimalSymbol</seealso>
		/// <seealso cref="DecimalSymbol"/>
		/// <seealso cref="GroupSymbol"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo.DecimalSeparator"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo.NumberGroupSeparator"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoDetectGroupSymbol")]
		[DefaultValue(true)]
		public bool AutoDetectGroupSymbol
		{
			get
			{
				return UltraCalculatorDropDown.AutoDetectGroupSymbol;
			}
			set
			{
				UltraCalculatorDropDown.AutoDetectGroupSymbol = value;
			}
		}
		#endregion //AutoDetectGroupSymbol
			
		#region CalculatorButtons
		/// <summary>
		/// Provides access to the collection of CustomButton items.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtons")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CalculatorButtonCollection CalculatorButtons
		{
			get 
			{ 
				return UltraCalculatorDropDown.Buttons;
			}
		}
		#endregion //CalculatorButtons
			
		#region CalculatorDropDownStyle
		/// <summary>
		/// Gets or sets the way the dropdown should handle numbers while no calculation is pending.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>CalculatorDropDownStyle</b> determines the way the dropdown reacts when a number key is pressed while no calculation is pending.</p>
		/// <p class="body">Setting this property to <b>ResetToZero</b> (the default) causes the dropdown to clear the display before displaying the new number, that is, the display is reset to zero before displaying the next number the user presses.  Setting this property to <b>AppendToEnd</b> will allow the number to be appended to the string showing as the display.  Please note this is done using the decimal symbol associated to the current culture.  If "<b>1.50</b>" is the display and the user presses "<b>3</b>", the result would not be "<b>1.5030</b>", it would simply be "<b>1.503</b>".  This is because a string of "<b>5030</b>" would be meaningless and would be treated as a leading Zero.</p>
		/// </remarks> 
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(CalculatorDropDownStyle.ResetToZero)]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorDropDownStyle")]
		public CalculatorDropDownStyle CalculatorDropDownStyle
		{
			get
			{
				return UltraCalculatorDropDown.CalculatorDropDownStyle;
			}
			set
			{
				UltraCalculatorDropDown.CalculatorDropDownStyle = value;
			}
		}
		#endregion //CalculatorDropDownStyle
			
		#region CalculatorAppearance
		/// <summary>
		/// Provides access to the <see cref="AppearanceBase">Appearance</see> settings used for the calculator area of the UltraCalculatorDropDown
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]        
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorAppearance")]
		public AppearanceBase CalculatorAppearance
		{
			get
			{
				return UltraCalculatorDropDown.CalculatorAppearance;
			}
			set
			{
				UltraCalculatorDropDown.CalculatorAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if this property should be persisted in code gen
		/// </summary>
		/// <returns>True if the Appearance has been set</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCalculatorAppearance()
		{
			return UltraCalculatorDropDown.ShouldSerializeCalculatorAppearance();
		}

		/// <summary>
		/// Resets the color properties to default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalculatorAppearance()
		{
			UltraCalculatorDropDown.ResetCalculatorAppearance();
		}
		#endregion //CalculatorAppearance
			
		#region CalculatorButtonHotTrackingAppearance
		/// <summary>
		/// Provides access to the <see cref="AppearanceBase">Appearance</see> settings used when the mouse is hovering over a calculator button on the UltraCalculatorDropDown.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]        
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtonHotTrackingAppearance")]
		public AppearanceBase CalculatorButtonHotTrackingAppearance
		{
			get
			{
				return UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance;
			}
			set
			{
				UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if this property should be persisted in code gen
		/// </summary>
		/// <returns>True if the Appearance has been set</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCalculatorButtonHotTrackingAppearance()
		{
			return UltraCalculatorDropDown.ShouldSerializeCalculatorButtonHotTrackingAppearance();
		}

		/// <summary>
		/// Resets the color properties to default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalculatorButtonHotTrackingAppearance()
		{
			UltraCalculatorDropDown.ResetCalculatorButtonHotTrackingAppearance();
		}
		#endregion //CalculatorButtonHotTrackingAppearance
			
		#region CalculatorButtonAppearance
		/// <summary>
		///	Gets or sets the appearance of the Calculator Buttons.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]        
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtonAppearance")]
		public AppearanceBase CalculatorButtonAppearance
		{
			get
			{
				return UltraCalculatorDropDown.CalculatorButtonAppearance;
			}
			set
			{
				UltraCalculatorDropDown.CalculatorButtonAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if this property should be persisted in code gen
		/// </summary>
		/// <returns>True if the Appearance has been set</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCalculatorButtonAppearance()
		{
			return UltraCalculatorDropDown.ShouldSerializeCalculatorButtonAppearance();
		}

		/// <summary>
		/// Resets the color properties to default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalculatorButtonAppearance()
		{
			UltraCalculatorDropDown.ResetCalculatorButtonAppearance();
		}
		#endregion //CalculatorButtonAppearance
			
		#region CalculatorEditAppearance
		/// <summary>
		/// Gets or sets the appearance of the text that is viewable in the calculators edit area.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]        
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorEditAppearance")]
		public AppearanceBase CalculatorEditAppearance
		{
			get
			{
				return UltraCalculatorDropDown.CalculatorEditAppearance;
			}
			set
			{
				UltraCalculatorDropDown.CalculatorEditAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if this property should be persisted in code gen
		/// </summary>
		/// <returns>True if the Appearance has been set</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCalculatorEditAppearance()
		{
			return UltraCalculatorDropDown.ShouldSerializeCalculatorEditAppearance();
		}

		/// <summary>
		/// Resets the color properties to default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalculatorEditAppearance()
		{
			UltraCalculatorDropDown.ResetCalculatorEditAppearance();
		}
		#endregion //CalculatorEditAppearance
			
		#region CalculatorMemoryDisplayText
		/// <summary>
		/// Gets and sets the text to be displayed when a value is placed into the calculators edit area by using the calculator buttons.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("M")]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorMemoryDisplayText")]
		public string CalculatorMemoryDisplayText
		{
			get
			{
				return UltraCalculatorDropDown.CalculatorMemoryDisplayText;
			}
			set
			{
				UltraCalculatorDropDown.CalculatorMemoryDisplayText = value;
			}
		}
		#endregion //CalculatorMemoryDisplayText
			
		#region CalculatorShowCustomButtons
		/// <summary>
		/// Determines whether to show the custom buttons of the CalculatorButtons collection or not.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorShowCustomButtons")]
		public bool CalculatorShowCustomButtons
		{
			get
			{
				return UltraCalculatorDropDown.CalculatorShowCustomButtons;
			}
			set
			{
				UltraCalculatorDropDown.CalculatorShowCustomButtons = value;
			}
		}
		#endregion //CalculatorShowCustomButtons
			
		#region CalculatorShowMemoryButtons
		/// <summary>
		/// Determines whether to show the Memory buttons.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorShowMemoryButtons")]
		public bool CalculatorShowMemoryButtons
		{
			get
			{
				return UltraCalculatorDropDown.CalculatorShowMemoryButtons;
			}
			set
			{
				UltraCalculatorDropDown.CalculatorShowMemoryButtons = value;
			}
		}
		#endregion //CalculatorShowMemortButtons
			
		#region DecimalSymbol
		/// <summary>
		/// Gets or sets the decimal symbol used in the calculator.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>DecimalSymbol</b> specifies the symbol used to display and parse decimal values within the dropdown. If 
		/// <b>UltraCalculatorEditor.AutoDetectDecimalSymbol</b> is true, then the DecimalSymbol is changed
		/// to reflect the same value as that
		/// in the Threads current UI culture's <see cref="System.Globalization.NumberFormatInfo.NumberDecimalSeparator">NumberDecimalSeparator</see></p>
		/// </remarks>
		/// <seealso cref="AutoDetectDecimalSymbol">AutoDetectDecimalSymbol</seealso>
		/// <seealso cref="AutoDetectGroupSymbol">AutoDetectGroupSymbol</seealso>
		/// <seealso cref="GroupSymbol"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo.NumberDecimalSeparator"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo.NumberGroupSeparator"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DecimalSymbol")]
		public string DecimalSymbol
		{
			get
			{
				return UltraCalculatorDropDown.DecimalSymbol;
			}
			set
			{
				UltraCalculatorDropDown.DecimalSymbol = value;
			}
		}

		/// <summary>
		/// Returns true if property should be persisted in code gen.
		/// </summary>
		/// <returns>True if value has been changed from the default. False otherwize.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDecimalSymbol()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeDecimalSymbol();
		}
		
		/// <summary>
		/// Resets DecimalSymbol to it's default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDecimalSymbol()
		{
			this.UltraCalculatorDropDown.ResetDecimalSymbol();
		}
		#endregion //DecimalSymbol
			
		#region DigitGrouping
		/// <summary>
		/// Gets or sets whether digit grouping is used or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">If true, digit grouping is used in the display.</p>
		/// </remarks>
		/// <seealso cref="GroupSymbol"/>
		/// <seealso cref="GroupSize"/>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DigitGrouping")]
		public bool DigitGrouping
		{
			get
			{
				return UltraCalculatorDropDown.DigitGrouping;
			}
			set
			{
				UltraCalculatorDropDown.DigitGrouping = value;
			}
		}
		#endregion //DigitGrouping

		#region DropDownSize
		/// <summary>
		/// Gets or sets the initial size of the DropDownSize area in both width and height.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DropDownSize")]
		public Size DropDownSize
		{
			get
			{
				return UltraCalculatorDropDown.DropDownSize;
			}
			set
			{
				UltraCalculatorDropDown.DropDownSize = value;
			}
		}
		
		/// <summary>
		/// Returns true if this property is set
		/// </summary>
		/// <returns>True if Dimensions have changed</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownSize()
		{
			return UltraCalculatorDropDown.ShouldSerializeDropDownSize();
		}

		/// <summary>
		/// Resets the DropDownSize to the default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownSize()
		{
			UltraCalculatorDropDown.ResetDropDownSize();
		}

		#endregion //DropDownSize
		
		#region GroupSize
		/// <summary>
		/// Gets or sets the group size for the dropdown.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>GroupSize</b> is an integer property that determines how many digits to show separated by the <b>GroupSymbol</b>.  For example EU countries typically use a "." to seperate their digits, whereas the US uses a ",". Please note that also grouping is done in groups of three default, such as 123,456,789.  However, if the GroupSize is set to 2, the users prompt would display 123,45,67,89.</p>
		/// </remarks> 
		/// <seealso cref="GroupSize"/>
		/// <seealso cref="DigitGrouping"/>
		/// <seealso cref="GroupSymbol"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_GroupSize")]
		public int GroupSize
		{
			get
			{
				return UltraCalculatorDropDown.GroupSize;
			}
			set
			{
				UltraCalculatorDropDown.GroupSize = value;
			}
		}
		
		/// <summary>
		/// Returns true if property should be persisted in code gen.
		/// </summary>
		/// <returns>True if value has been changed from the default. False otherwize.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeGroupSize()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeGroupSize();
		}
		
		/// <summary>
		/// Resets GroupSize to it's default value.
		/// </summary>   
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGroupSize()
		{
			this.UltraCalculatorDropDown.ResetGroupSize();
		}
		#endregion //GroupSize
			
		#region GroupSymbol
		/// <summary>
		/// Gets or sets the group symbol used in the calculator.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>GroupSymbol</b> specifies the symbol used to display and parse digit grouping within the dropdown. If 
		/// UltraCalculatorEditor.AutoDetectGroupSymbol is true, then the GroupSymbol is changed
		/// to reflect the same value as that
		/// in the Threads current UI culture's <see cref="System.Globalization.NumberFormatInfo.NumberGroupSeparator">NumberGroupSeparator</see></p>
		/// </remarks>
		/// <seealso cref="AutoDetectDecimalSymbol">AutoDetectDecimalSymbol</seealso>
		/// <seealso cref="AutoDetectGroupSymbol">AutoDetectGroupSymbol</seealso>
		/// <seealso cref="DecimalSymbol"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo.NumberDecimalSeparator"/>
		/// <seealso cref="System.Globalization.NumberFormatInfo.NumberGroupSeparator"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_GroupSymbol")]
		public string GroupSymbol
		{
			get
			{
				return UltraCalculatorDropDown.GroupSymbol;
			}
			set
			{
				UltraCalculatorDropDown.GroupSymbol = value;
			}
		}
		
		/// <summary>
		/// Returns true if property should be persisted in code gen.
		/// </summary>
		/// <returns>True if value has been changed from the default. False otherwize.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeGroupSymbol()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeGroupSymbol();
		}
		
		/// <summary>
		/// Resets GroupSymbol to it's default value.
		/// </summary>  
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGroupSymbol()
		{
			this.UltraCalculatorDropDown.ResetGroupSymbol();
		}
		#endregion //GroupSymbol

        #region UltraWinCalcDropDown

		private UltraCalculatorDropDown ultraCalculatorDropDown;

		private UltraCalculatorDropDown UltraCalculatorDropDown
		{
			get
			{
				if (this.ultraCalculatorDropDown == null)
				{
					this.ultraCalculatorDropDown = new UltraCalculatorDropDown();
					this.ultraCalculatorDropDown.AfterActionButtonPressed += new System.EventHandler(this.ultraCalculatorDropDown_AfterActionButtonPressed);
					this.ultraCalculatorDropDown.AfterButtonClicked += new UltraWinEditors.UltraWinCalc.CalculatorButtonEventHandler(this.ultraCalculatorDropDown_AfterButtonClicked);
					this.ultraCalculatorDropDown.AfterCalculateImmediate += new System.EventHandler(this.ultraCalculatorDropDown_AfterCalculateImmediate);
					this.ultraCalculatorDropDown.AfterCalculatePending += new System.EventHandler(this.ultraCalculatorDropDown_AfterCalculatePending);
					this.ultraCalculatorDropDown.AfterCalculationComplete += new System.EventHandler(this.ultraCalculatorDropDown_AfterCalculationComplete);
					this.ultraCalculatorDropDown.BeforeActionButtonPressed += new UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler(this.ultraCalculatorDropDown_BeforeActionButtonPressed);
					this.ultraCalculatorDropDown.BeforeButtonClicked += new UltraWinEditors.UltraWinCalc.BeforeButtonClickedEventHandler(this.ultraCalculatorDropDown_BeforeButtonClicked);
					this.ultraCalculatorDropDown.BeforeCalculateImmediate += new UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler(this.ultraCalculatorDropDown_BeforeCalculateImmediate);
					this.ultraCalculatorDropDown.BeforeCalculatePending += new UltraWinEditors.UltraWinCalc.BeforeCalculatePendingEventHandler(this.ultraCalculatorDropDown_BeforeCalculatePending);
					this.ultraCalculatorDropDown.DefaultCalculationFail += new UltraWinEditors.UltraWinCalc.BeforeDefaultCalculationFailEventHandler(this.ultraCalculatorDropDown_DefaultCalculationFail);
				}
				return this.ultraCalculatorDropDown;
			}
		}
		#endregion //UltraWinCalcDropDown

		#region Public Events

		#region AfterActionButtonPressed

		private static readonly object EVENT_AFTERACTIONBUTTONPRESSED = new object();
        
		/// <summary>
		/// Raised after a custom button with as ButtonActionType = NumericEditMode, DecimalSeparator, or Enter is clicked and calculation has completed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterActionButtonPressed")]
		public event System.EventHandler AfterActionButtonPressed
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
		
		/// <summary>
		/// Called when the action button has been pressed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnAfterActionButtonPressed( System.EventArgs e )
		{
			System.EventHandler handler = (System.EventHandler)this.Events[ EVENT_AFTERACTIONBUTTONPRESSED ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_AfterActionButtonPressed(object sender, System.EventArgs e)
		{
			this.OnAfterActionButtonPressed(e);
		}
		#endregion // AfterActionButtonPressed
			
		#region AfterButtonClicked

		private static readonly object EVENT_AFTERBUTTONCLICKED = new object();

		/// <summary>
		/// Raised after any button on the dropdown has been clicked and it is not the Numeric Edit Mode, the Decimal Separator, or the Enter Button.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterButtonClicked")]
		public event UltraWinEditors.UltraWinCalc.CalculatorButtonEventHandler AfterButtonClicked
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
		/// Called when a calculator button is clicked that is not an action button.
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected virtual void OnAfterButtonClicked( UltraWinEditors.UltraWinCalc.CalculatorButtonEventArgs e )
		{
			UltraWinEditors.UltraWinCalc.CalculatorButtonEventHandler handler = (UltraWinEditors.UltraWinCalc.CalculatorButtonEventHandler)this.Events[ EVENT_AFTERBUTTONCLICKED ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_AfterButtonClicked(object sender, UltraWinEditors.UltraWinCalc.CalculatorButtonEventArgs e)
		{
			this.OnAfterButtonClicked( e );
		}
		#endregion //AfterButtonClicked
			
		#region AfterCalculateImmediate

		private static readonly object EVENT_AFTERCALCULATEIMMEDIATE = new object();

		/// <summary>
		/// Raised after a buton with Action type of CalculateImmediate has been clicked and the calculation has completed
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculateImmediate")]
		public event System.EventHandler AfterCalculateImmediate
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
		
		/// <summary>
		/// Called after a calculate immediate action is invoked.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnAfterCalculateImmediate( System.EventArgs e )
		{
			System.EventHandler handler = (System.EventHandler)this.Events[ EVENT_AFTERCALCULATEIMMEDIATE ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_AfterCalculateImmediate(object sender, System.EventArgs e)
		{
			this.OnAfterCalculateImmediate(e);
		}
		#endregion //AfterCalculateImmediate
			
		#region AfterCalculatePending

		private static readonly object EVENT_AFTERCALCULATEPENDING = new object();

		/// <summary>
		/// Raised after a custom button with an ActionType of CalculatePending has been clicked and the calculate has occured.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculatePending")]
		public event System.EventHandler AfterCalculatePending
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
		
		/// <summary>
		/// Called after calculation completes for CalculationPending button actions.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnAfterCalculatePending( System.EventArgs e )
		{
			System.EventHandler handler = (System.EventHandler)this.Events[ EVENT_AFTERCALCULATEPENDING ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_AfterCalculatePending(object sender, System.EventArgs e)
		{
			this.OnAfterCalculatePending( e );
		}
		#endregion //AfterCalculatePending
			
		#region AfterCalculationComplete

		private static readonly object EVENT_AFTERCALCULATIONCOMPLETE = new object();

		/// <summary>
		/// Raised after all processing for what ever action is done to the calculator is done (such as calculation, append digit, append decimal).
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculationComplete")]
		public event System.EventHandler AfterCalculationComplete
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
		
		/// <summary>
		/// Called after the calculation is complete.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnAfterCalculationComplete( System.EventArgs e )
		{
			System.EventHandler handler = (System.EventHandler)this.Events[ EVENT_AFTERCALCULATIONCOMPLETE ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_AfterCalculationComplete(object sender, System.EventArgs e)
		{
			this.OnAfterCalculationComplete(e);
		}
		#endregion //AfterCalculationComplete
			
		#region BeforeActionButtonPressed

		private static readonly object EVENT_BEFOREACTIONBUTTONPRESSED = new object();

		/// <summary>
		/// Raised before a custom button with as ButtonActionType = NumericEditMode, DecimalSeparator, or Enter is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeActionButtonPressed")]
		public event UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler BeforeActionButtonPressed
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
		
		/// <summary>
		/// Called before an action button is invoked.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnBeforeActionButtonPressed(UltraWinEditors.UltraWinCalc.OnCalculateImmediateEventArgs e )
		{
			UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler handler = (UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler)this.Events[ EVENT_BEFOREACTIONBUTTONPRESSED ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_BeforeActionButtonPressed(object sender, UltraWinEditors.UltraWinCalc.OnCalculateImmediateEventArgs e)
		{
			this.OnBeforeActionButtonPressed(e);
		}
		#endregion // BeforeActionButtonPressed
			
		#region BeforeButtonClicked

		private static readonly object EVENT_BEFOREBUTTONCLICKED = new object();

		/// <summary>
		/// Raised before any button on the dropdown has been clicked and it is not the Numeric Edit Mode, the Decimal Separator, or the Enter Button.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeButtonClicked")]
		public event UltraWinEditors.UltraWinCalc.BeforeButtonClickedEventHandler BeforeButtonClicked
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
		
		/// <summary>
		/// Called before a calculator button is clicked.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnBeforeButtonClicked(UltraWinEditors.UltraWinCalc.OnBeforeButtonClickedEventArgs e )
		{
			UltraWinEditors.UltraWinCalc.BeforeButtonClickedEventHandler handler = (UltraWinEditors.UltraWinCalc.BeforeButtonClickedEventHandler)this.Events[ EVENT_BEFOREBUTTONCLICKED ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_BeforeButtonClicked(object sender, UltraWinEditors.UltraWinCalc.OnBeforeButtonClickedEventArgs e)
		{
			this.OnBeforeButtonClicked(e);
		}
		#endregion //BeforeButtonClicked
			
		#region BeforeCalculateImmediate

		private static readonly object EVENT_BEFORECALCULATEIMMEDIATE = new object();

		/// <summary>
		/// Raised before a button with Action type of CalculateImmediate has been clicked
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeCalculateImmediate")]
		public event UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler BeforeCalculateImmediate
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
		
		/// <summary>
		/// Called before calculate immediate action begins.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnBeforeCalculateImmediate(UltraWinEditors.UltraWinCalc.OnCalculateImmediateEventArgs e )
		{
			UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler handler = (UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler)this.Events[ EVENT_BEFORECALCULATEIMMEDIATE ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_BeforeCalculateImmediate(object sender, UltraWinEditors.UltraWinCalc.OnCalculateImmediateEventArgs e)
		{
			this.OnBeforeCalculateImmediate(e);
		}
		#endregion //BeforeCalculateImmediate
			
		#region BeforeCalculatePending

		private static readonly object EVENT_BEFORECALUTEBEPENDING = new object();

		/// <summary>
		/// Raised before a button whose ActionType = PendingCalculate is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeCalculatePending")]
		public event UltraWinEditors.UltraWinCalc.BeforeCalculatePendingEventHandler BeforeCalculatePending
		{
			add
			{
				this.Events.AddHandler(EVENT_BEFORECALUTEBEPENDING, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_BEFORECALUTEBEPENDING, value);
			}
		}
		
		/// <summary>
		/// Called when a custom calcuate pending button is clicked.
		/// </summary>
		/// <param name="e">React to this event and change OperatorType before this calculator button is clicked.</param>
		protected virtual void OnBeforeCalculatePending(UltraWinEditors.UltraWinCalc.OnCalculatePendingEventArgs e )
		{
			UltraWinEditors.UltraWinCalc.BeforeCalculatePendingEventHandler handler = (UltraWinEditors.UltraWinCalc.BeforeCalculatePendingEventHandler)this.Events[ EVENT_BEFORECALUTEBEPENDING ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_BeforeCalculatePending(object sender, UltraWinEditors.UltraWinCalc.OnCalculatePendingEventArgs e)
		{
			this.OnBeforeCalculatePending(e);
		}
		#endregion //BeforeCalculatePending
		
		#region DefaultCalcuationFail

		private static readonly object EVENT_DEFAULTCALCULATIONFAIL = new object();

		/// <summary>
		/// Raised when the parse does not succeed or one of the calculations fails for some reason.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_DefaultCalcuationFail")]
		public event UltraWinEditors.UltraWinCalc.BeforeDefaultCalculationFailEventHandler DefaultCalcuationFail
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
		
		/// <summary>
		/// Called when default calculation to display fail value fails.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnDefaultCalculationFail(UltraWinEditors.UltraWinCalc.OnDefaultCalculationFailEventArgs e )
		{
			UltraWinEditors.UltraWinCalc.BeforeDefaultCalculationFailEventHandler handler = (UltraWinEditors.UltraWinCalc.BeforeDefaultCalculationFailEventHandler)this.Events[ EVENT_DEFAULTCALCULATIONFAIL ];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		private void ultraCalculatorDropDown_DefaultCalculationFail(object sender, UltraWinEditors.UltraWinCalc.OnDefaultCalculationFailEventArgs e)
		{
		   this.OnDefaultCalculationFail(e);
		}
		#endregion //DefaultCalcuationFail

		#endregion //Public Events
	}
}
