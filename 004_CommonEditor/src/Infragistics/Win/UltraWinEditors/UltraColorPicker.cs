using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraColorPicker
    /// <summary>A control for displaying, editing and selecting a color.</summary>
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraColorPicker.bmp")]
    [Designer("Infragistics.Win.UltraWinEditors.UltraColorPickerDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [LicenseProviderAttribute(typeof(UltraLicenseProvider))]
    [UltraLicenseAttribute("UltraColorPicker")]
    [LocalizedDescription("LD_UltraColorPicker")]
    [DefaultProperty("Color")]
    [DefaultEvent("ColorChanged")]
    public class UltraColorPicker : EditorWithTextDropDownControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
        #region Private Vars

        private static readonly object EVENT_COLORWIN32CHANGED = new object();
        private static readonly object EVENT_COLOROLECHANGED = new object();
        private static readonly object EVENT_COLORHTMLCHANGED = new object();
        private static readonly object EVENT_COLORCOLORCHANGED = new object();

        private UltraLicense license;
        private System.ComponentModel.Container components;

        Color colorValue = System.Drawing.SystemColors.Control;
        Color defaultColorValue = System.Drawing.SystemColors.Control;
        bool allowEmpty = true;
        
        // We need to track the last value that was valid. If it changes, we need to fire value changed
        // notification.
        // 
        private Color lastValidColor = System.Drawing.SystemColors.Control;

        [ EditorBrowsable( EditorBrowsableState.Never), Browsable( false ) ]
		[Obsolete( "This event is no longer supported and will be removed in a future version of control.", false )]
		public override event System.EventHandler SelectionChangeCommitted;

        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never) ]
		[Obsolete( "This event is no longer supported and will be removed in a future version of control.", false )]
		public override event System.EventHandler SelectionChanged;

		#endregion Private Vars

		public UltraColorPicker()
		{
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraColorPicker), this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null) 
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		#region Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion Designer generated code

		#region Base class overrides
		#region Events
		/// <summary>
		/// Occurs when the Color property has changed.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		public new event System.EventHandler ColorWin32Changed
		{
			add { this.Events.AddHandler( EVENT_COLORWIN32CHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_COLORWIN32CHANGED, value ); }
		}
        /// <summary>
        /// Occurs when the Color property has changed.
        /// </summary>
        [LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
        public new event System.EventHandler ColorOleChanged
        {
            add { this.Events.AddHandler(EVENT_COLOROLECHANGED, value); }
            remove { this.Events.RemoveHandler(EVENT_COLOROLECHANGED, value); }
        }
        /// <summary>
        /// Occurs when the Color property has changed.
        /// </summary>
        [LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
        public new event System.EventHandler ColorHtmlChanged
        {
            add { this.Events.AddHandler(EVENT_COLORHTMLCHANGED, value); }
            remove { this.Events.RemoveHandler(EVENT_COLORHTMLCHANGED, value); }
        }
        /// <summary>
        /// Occurs when the Color property has changed.
        /// </summary>
        [LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
        public event System.EventHandler ColorChanged
        {
            add { this.Events.AddHandler(EVENT_COLORCOLORCHANGED, value); }
            remove { this.Events.RemoveHandler(EVENT_COLORCOLORCHANGED, value); }
        }
		#endregion Events
	
		#region Methods

		/// <summary>
		/// Overriden. Returns newly created instance of <see cref="ColorPickerEditor"/>
		/// </summary>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText( ) { return new ColorPickerEditor( ); }

		/// <summary>
		/// Overriden. Returns newly created instance of <see cref="ColorPickerEditor"/>
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText(Infragistics.Win.EmbeddableEditorOwnerBase owner) 
		{ 
			return new ColorPickerEditor(owner); 
		}


		/// <summary>
		/// Creates the owner. This method is to be overriden by the derived controls to create
		/// an owner object that implements IControlOwner interface appropriate for the derived control.
		/// </summary>
		/// <returns></returns>
		protected override EmbeddableEditorOwnerBase CreateOwner() 
		{ 
			return new ColorPickerControlOwnerInfo(this); 
		}


		/// <summary>
		/// OnValueChanged
		/// </summary>
		/// <param name="args"></param>
		protected override void OnValueChanged( System.EventArgs args )
		{
			if ( this.ControlEditor.IsValid && this.ControlEditor.Value != null )
			{
				try
				{
					this.colorValue = (Color)this.ControlEditor.Value;
				}
				catch
				{
					// do nothing
				}

				this.SetText( this.GetDisplayStrFromColor( (Color)this.ControlEditor.Value ) );
			}

			if ( this.ControlEditor.CurrentEditText.Length == 0 )
			{
				this.ControlEditor.Value = this.AllowEmpty ? Color.Empty : this.DefaultColor;

				if ( null != this.UIElement )
					this.UIElement.DirtyChildElements( true );
			}

            this.OnTextChanged( new System.EventArgs() );

			this.Modified = true;

			// We need to track the last value that was valid. If it changes, we need to 
			// fire value changed notification.
			// 
			if ( this.lastValidColor != this.colorValue )
			{
				this.FireValueChanged( args );
                OnAllColorChanged();

				this.lastValidColor = this.colorValue;
			}
		}

		internal override bool InternalSetValue( object newVal )
		{
			if ( ! ( newVal is Color ) )
				return false;

			Color ownerColor = (Color) newVal;

			if ( this.IsInEditMode )
				this.ControlEditor.Value = ownerColor;
			else
				this.colorValue = ownerColor;

			return true;
		}

		internal override bool InternalGetValue( out object val )
		{
			if ( this.IsInEditMode )
				val = this.ControlEditor.Value;
			else
				val = (object)this.colorValue;

			return true;
		}
		#endregion Methods
		#endregion Base class overrides


        #region ComponentRole management

        /// <summary>
        /// Called to create an instance of the control role for this control.
        /// </summary>
        /// <returns>An instance of a control role.</returns>
        protected override AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraColorPicker);
        }

        #endregion //ComponentRole management

        #region Events

        // Raises ColorChanged, ColorHtmlChanged, ColorOleChanged and
        // ColorWin32Changed with the same eventargs object.
        // 
        private void OnAllColorChanged( )
        {
            EventArgs args = new EventArgs( );
            this.OnColorChanged( this, args );
            this.OnColorHtmlChanged( this, args );
            this.OnColorOleChanged( this, args );
            this.OnColorWin32Changed( this, args );
        }

        void OnColorChanged(object sender, EventArgs e)
        {
            this.OnColorChanged(e);
        }
        /// <summary>
        /// Raises the ColorChanged event.
        /// </summary>
        protected void OnColorChanged(EventArgs e)
        {
            EventHandler onColorChanged = (EventHandler)this.Events[EVENT_COLORCOLORCHANGED];
            if (onColorChanged != null)
                onColorChanged(this, e);
        }

        void OnColorHtmlChanged(object sender, EventArgs e)
        {
            this.OnColorHtmlChanged(e);
        }
        /// <summary>
        /// Raises the ColorChanged event.
        /// </summary>
        protected void OnColorHtmlChanged(EventArgs e)
        {
            EventHandler onColorChanged = (EventHandler)this.Events[EVENT_COLORHTMLCHANGED];
            if (onColorChanged != null)
                onColorChanged(this, e);
        }
        void OnColorOleChanged(object sender, EventArgs e)
        {
            this.OnColorOleChanged(e);
        }
        /// <summary>
        /// Raises the ColorChanged event.
        /// </summary>
        protected void OnColorOleChanged(EventArgs e)
        {
            EventHandler onColorChanged = (EventHandler)this.Events[EVENT_COLOROLECHANGED];
            if (onColorChanged != null)
                onColorChanged(this, e);
        }
        void OnColorWin32Changed(object sender, EventArgs e)
        {
            this.OnColorWin32Changed(e);
        }
        /// <summary>
        /// Raises the ColorChanged event.
        /// </summary>
        protected void OnColorWin32Changed(EventArgs e)
        {
            EventHandler onColorChanged = (EventHandler)this.Events[EVENT_COLORWIN32CHANGED];
            if (onColorChanged != null)
                onColorChanged(this, e);
        }
        #endregion //Events

        #region Properties

        #region Public Properties

        #region About

        /// <summary>
		/// Returns information about this control.
		/// </summary>
		[DesignOnly(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraColorPicker_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		public object About 
		{
			get { return null; }
		}
		#endregion	//About


		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }


		#region Editor
		/// <summary>
		/// Returns the EmbeddableEditorBase implementation
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Infragistics.Win.EmbeddableEditorBase Editor 
		{
			get 
			{ 
				return this.ProvidedEditor; 
			}
		}
		#endregion // Editor




		#region Color
		/// <summary>
		/// Gets or sets the color assigned to this UltraColorPicker control.
		/// </summary>
		[LocalizedDescription( "LD_UltraColorPicker_P_Color" )]
		[LocalizedCategory( "LC_Behavior" )]
		[Bindable( true )]
		public Color Color
		{
			get
            {
                if ( this.colorValue == Color.Empty && !this.AllowEmpty )
				    return this.DefaultColor;

                return this.colorValue;
			}
			set
            {
                if ( value == this.colorValue )
                    return;

				Color val = value;

				// Only default the value if the allow empty is set to false.
				// 
				if ( val == Color.Empty && ! this.AllowEmpty )
					val = this.DefaultColor;

                this.colorValue = val;

                if ( !this.ColorPickerEditor.IsInEditMode )
                {
                    this.Modified = false;
                    // OnTextChanged needs to be called after the TextChange
                    // event is fired by the editor.
                    // 
                    this.OnTextChanged( new EventArgs() );
                    this.FireValueChanged( new EventArgs( ) );

                    // Fire the property change notification for the ColorHtml, etc...
                    // properties.
                    // 
                    this.OnAllColorChanged( );
                }
                else
				    this.ColorPickerEditor.Value = val;

				this.ControlUIElement.DirtyChildElements( true );
			}
		}
		#endregion // Color

		#region ColorOle
		/// <summary>
		/// Gets/sets the ARGB color as OLE ColorOle value for the control
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable( true )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int ColorOle
		{
			get { return ColorTranslator.ToOle( this.Color ); }
			set { this.Color = ColorTranslator.FromOle(value); }
		}
		#endregion // ColorOle

		#region ColorHtml
		/// <summary>
		/// Gets/sets the ARGB color as Html for the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable( true )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string ColorHtml
		{
			get { return ColorTranslator.ToHtml( this.Color ); }
			set { this.Color = ColorTranslator.FromHtml(value);}
		}
		#endregion // ColorHtml

		#region ColorWin32
		/// <summary>
		/// Gets/sets the ARGB color as win32 value for the control
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable( true )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int ColorWin32
		{
			get { return ColorTranslator.ToWin32( this.Color ); }
			set {	this.Color = ColorTranslator.FromWin32(value); }
		}
		#endregion // ColorWin32

		#region DefaultColor
		/// <summary>
		/// Gets or sets the default color of the ColorPicker control.
		/// </summary>
		[LocalizedDescription( "LD_UltraColorPicker_P_DefaultColor" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Color DefaultColor
		{
            get 
            { 
                if ( !this.ColorPickerEditor.IsInEditMode )
                    return this.defaultColorValue;

                return this.ColorPickerEditor.DefaultColor;
            }
			set 
            { 
                if ( !this.ColorPickerEditor.IsInEditMode )
                    this.defaultColorValue = value;
				else
                    this.ColorPickerEditor.DefaultColor = value;

               	this.ControlUIElement.DirtyChildElements( true );
            }
		}

        /// <summary>
		/// Returns true if the current color is different from the default color.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeColor() 
		{
            if ( this.ColorPickerEditor.IsInEditMode )
                return this.ColorPickerEditor.ShouldSerializeColor();

            return this.colorValue != this.defaultColorValue;
		}

        /// <summary>
		/// Returns true if the current default color is different from the system default color.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeDefaultColor() 
		{ 
            if ( this.ColorPickerEditor.IsInEditMode )
                return this.ColorPickerEditor.ShouldSerializeDefaultColor();

            return this.defaultColorValue != System.Drawing.SystemColors.Control;
		}

		/// <summary>
		/// Resets the color.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColor( ) 
		{
            if ( this.ColorPickerEditor.IsInEditMode )
                this.ColorPickerEditor.ResetColor();
            else
                this.colorValue = this.defaultColorValue;

			this.ControlUIElement.DirtyChildElements( true );
		}

		/// <summary>
		/// Resets the default color.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDefaultColor( ) 
		{ 
            if ( this.ColorPickerEditor.IsInEditMode )
                this.ColorPickerEditor.ResetDefaultColor();
            else
                this.defaultColorValue = System.Drawing.SystemColors.Control;

			this.ControlUIElement.DirtyChildElements( true );
		}
		#endregion // DefaultColor

		#region AllowEmpty
		/// <summary>
		/// Returns true if empty colors are allowed.
		/// </summary>
		[LocalizedDescription( "LD_UltraColorPicker_P_AllowEmpty" )]
		[LocalizedCategory( "LC_Behavior")]
		public bool AllowEmpty
		{
			get
			{   
                if ( !this.ColorPickerEditor.IsInEditMode )
                    return this.allowEmpty;

                return this.ColorPickerEditor.AllowEmpty;
			}
			set
			{
                if ( !this.ColorPickerEditor.IsInEditMode )
				    this.allowEmpty = value;
				else
                    this.ColorPickerEditor.AllowEmpty = value;

                this.ControlUIElement.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// Returns true if the allow empty setting is different from true.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAllowEmpty() { return !this.allowEmpty; }

		/// <summary>
		/// Resets allow empty to true
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowEmpty() 
		{
			this.allowEmpty = true; 

            this.ControlUIElement.DirtyChildElements( true );
		}
		#endregion // AllowEmpty

		#region CustomColors
		/// <summary>
		/// Returns or sets a collection of <see cref="Infragistics.Win.CustomColor"/> objects. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public CustomColor[] CustomColors
		{
			get { return this.ColorPickerEditor.CustomColors; }
			set { this.ColorPickerEditor.CustomColors = value; }
		}
		#endregion //CustomColors
        
        #region DropDownStyle
        [ 
			Browsable( false ),
			EditorBrowsable( EditorBrowsableState.Never ), 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
			Obsolete( "This property is no longer supported and will be removed in a future version of control.", false )
		]
		public override DropDownStyle DropDownStyle { get { return DropDownStyle.DropDown; } set { } }
		#endregion // DropDownStyle 

		#region UIElement
		/// <summary>
		/// Returns a reference to the primary UIElement.  This is useful in scenarios 
		/// where you would like to programmatically manipulate the display.
		/// </summary>
		[Browsable( false )]
		[LocalizedDescription( "LD_UltraTextEditor_P_UIElement" )]
		[LocalizedCategory( "LC_Misc" )]
		public UIElement UIElement { get { return this.ControlUIElement; } }
		#endregion //UIElement
        
        #region Text
        
        /// <summary>
		/// Gets/Sets the text associated with the control.  
		/// </summary>
		public override string Text 
		{
			get 
			{ 
				bool haveEditor = this.ControlEditor.IsInEditMode && ! this.ControlEditor.IsEnteringEditMode;
				if ( haveEditor )
				{
					string editText = this.ControlEditor.CurrentEditText;
					this.SetText( editText );
					return editText;
				}
				else
				{
					return this.GetDisplayStrFromColor( this.colorValue );
				}
			}
			set
			{
				if ( this.ControlEditor.IsInEditMode && ! this.ControlEditor.IsEnteringEditMode )
				{
					// If we have a dataFilter, call ColorFromString to do the
					// conversion; otherwise, just set the edit valued
					//
                    if (this.DataFilter != null)
                        this.ControlEditor.Value = ColorPickerEditor.ColorFromString(value, this.DefaultColor, this.AllowEmpty);
                    else
                        this.ControlEditor.Value = value;
				}
				else
				{
					Color newColor = ColorPickerEditor.ColorFromString( value, DefaultColor, AllowEmpty );

                    if ( this.colorValue != newColor )
                    {
                        this.colorValue = newColor;
                        this.Modified = false;

                        // OnTextChanged needs to be called after the TextChange
                        // event is fired by the editor.
                        // 
                        this.OnTextChanged( new EventArgs() );

					    this.FireValueChanged( new EventArgs( ) );

						// Fire the property change notification for the ColorHtml, etc...
						// properties.
						// 
						this.OnAllColorChanged( );

                        if ( null != this.UIElement )
                            this.UIElement.DirtyChildElements( true );
                    }
				}
			}
		}
		#endregion //Text

		#endregion // Public Properties

        #region Private Properties

        private ColorPickerEditor ColorPickerEditor
        {
            get { return this.ControlEditor as ColorPickerEditor; }
        }

        #endregion // Private Properties

        #endregion //Properties

        #region Methods

        #region Base class overrides
        /// <summary>
		/// Overridden. Called after the control enters in the edit mode. Editing of the value with the embedded editor
		/// occurs in the edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode( System.EventArgs args )
		{
			base.OnAfterEnterEditMode( args );

			this.ColorPickerEditor.AllowEmpty   = this.allowEmpty;
			this.ColorPickerEditor.DefaultColor = this.defaultColorValue;

			Color ownerColor;
			if ( this.colorValue == Color.Empty && !this.AllowEmpty )
				ownerColor = this.defaultColorValue;
			else
				ownerColor = this.colorValue;

			this.ColorPickerEditor.Value = ownerColor;

			this.lastValidColor = ownerColor;
		}
        #endregion //Base class overrides

        #region Private/internal methods

        private string GetDisplayStrFromColor( Color ownerColor )
        {
            object dataValue = this.ControlEditor.GetDataFilteredDestinationValue( ownerColor, ConversionDirection.ConvertToDestinationDataType, this.Owner, this );
            object displayValue = this.ControlEditor.GetDataFilteredDestinationValue( dataValue, ConversionDirection.ConvertToString, this.Owner, this );
            return (string)displayValue;
        }

        #endregion // private/internal methods

        #endregion // Methods


	}

	#endregion //UltraColorPicker
}
