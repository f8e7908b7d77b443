using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An abstract base class for embeddable versions of editors that display their value in a
	/// text box part and have a drop down part.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>EditorWithTextDropDownControlBase</b> class is an abstract base 
	/// class for embeddable versions of editors that display their value in a text box part 
	/// and have a drop down part.</p>
	/// </remarks>
	public abstract class EditorWithTextDropDownControlBase : TextEditorControlBase, IProvidesEmbeddableEditor
	{
      private const UIElementBorderStyle		defaultBorderStyle		  = UIElementBorderStyle.Default;
	  private new const int						defaultMaxLength		  = 32767;
      private const ButtonAlignment             defaultDropDownButtonAlignment = ButtonAlignment.Right;
      private const DropDownListAlignment		defaultDropDownListAlignment = DropDownListAlignment.Left;
      private const ButtonDisplayStyle			defaultDropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
      private const DropDownStyle				defaultDropDownStyle			= DropDownStyle.Default;
      private const UIElementButtonStyle        defaultButtonStyle              = UIElementButtonStyle.Default;
      private const EmbeddableElementDisplayStyle defaultDisplayStyle         = EmbeddableElementDisplayStyle.Default;
      private const bool                        defaultAlwaysInEditMode         = false;
      private const bool                        defaultNullable                 = false;

        internal static readonly int defaultDropDownBasedControlWidth		= 144;
        internal static readonly int defaultDropDownBasedControlHeight	= 21;


      private AppearanceHolder                  buttonAppearance			= null;
      ButtonAlignment							dropdownButtonAlignment	     = defaultDropDownButtonAlignment;
      DropDownStyle					    		dropdownStyle = defaultDropDownStyle;
      UIElementButtonStyle						buttonStyle = defaultButtonStyle;
      EventHandler		  selectionChangeCommittedEventHandler		= null;
      EventHandler		  selectionChangedEventHandler		= null;
      CancelEventHandler  beforeDropDownEventHandler		= null;
      EventHandler		  afterDropDownEventHandler				= null;
      EventHandler		  afterCloseUpEventHandler				= null;

	#region Events

	private static readonly object EVENT_SELECTIONCHANGECOMMITTED	= new object();
    private static readonly object EVENT_SELECTIONCHANGED = new object();
	private static readonly object EVENT_BEFOREDROPDOWN = new object();
	private static readonly object EVENT_AFTERDROPDOWN = new object();
	private static readonly object EVENT_AFTERCLOSEUP = new object();

	/// <summary>
	/// Occurs when a new item is selected in the drop down list and the change is committed.
	/// </summary>
	/// <seealso cref="SelectionChanged"/>
	[LocalizedDescription("LD_UltraComboEditor_E_SelectionChangeCommitted")]
	public virtual event EventHandler SelectionChangeCommitted
	{
		add
		{
			Events.AddHandler(EVENT_SELECTIONCHANGECOMMITTED, value);
		}
		remove
		{
			Events.RemoveHandler(EVENT_SELECTIONCHANGECOMMITTED, value);
		}
	}

    /// <summary>
	/// Occurs when a new item is selected in the drop down list.
	/// </summary>
	/// <seealso cref="SelectionChangeCommitted"/>
	[LocalizedDescription("LD_UltraComboEditor_E_SelectionChanged")]
    public virtual event EventHandler SelectionChanged
	{
		add
		{
			Events.AddHandler(EVENT_SELECTIONCHANGED, value);
		}
		remove
		{
			Events.RemoveHandler(EVENT_SELECTIONCHANGED, value);
		}
	}

	/// <summary>
	/// Occurs when the user clicks the button to display the drop down list.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>BeforeDropDown</b> event occurs when the user clicks the button to display the drop down list.
	/// The event occurs before the drop down list is actually displayed. The programmer may use the event to do
	/// dynamic initialization of the drop down list before it is actually displayed. The programmer may also cancel
	/// the event to prevent the drop down list from displaying at all.</p>
	/// <seealso cref="AfterDropDown"/>
	/// <seealso cref="AfterCloseUp"/>
	/// </remarks>
	[LocalizedDescription("LD_UltraComboEditor_E_BeforeDropDown")]
	public event System.ComponentModel.CancelEventHandler BeforeDropDown
	{
		add
		{
			Events.AddHandler(EVENT_BEFOREDROPDOWN, value);
		}
		remove
		{
			Events.RemoveHandler(EVENT_BEFOREDROPDOWN, value);
		}
	}

	/// <summary>
	/// Occurs immediately after the drop down list has been shown to the user.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>AfterDropDown</b> event occurs after the drop down list has been shown to the user.</p>
	/// <seealso cref="BeforeDropDown"/>
	/// <seealso cref="AfterCloseUp"/>
	/// </remarks>
	[LocalizedDescription("LD_UltraComboEditor_E_AfterDropDown")]
	public event System.EventHandler AfterDropDown
	{
		add
		{
			Events.AddHandler(EVENT_AFTERDROPDOWN, value);
		}
		remove
		{
			Events.RemoveHandler(EVENT_AFTERDROPDOWN, value);
		}
	}


	/// <summary>
	/// Occurs immediately after the drop down list has been hidden from view.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>AfterCloseUp</b> event occurs immediately after the drop down list has been hidden from view.</p>
	/// <seealso cref="AfterDropDown"/>
	/// <seealso cref="BeforeDropDown"/>
	/// </remarks>
	[LocalizedDescription("LD_UltraComboEditor_E_AfterCloseUp")]
	public event System.EventHandler AfterCloseUp
	{
		add
		{
			Events.AddHandler(EVENT_AFTERCLOSEUP, value);
		}
		remove
		{
			Events.RemoveHandler(EVENT_AFTERCLOSEUP, value);
		}
	}
      #endregion Events

	#region Private Vars
     ButtonDisplayStyle dropdownButtonDisplayStyle = defaultDropDownButtonDisplayStyle;
      #endregion Private Vars

	#region Constructor
		/// <summary>
		/// Initializes a new instance of the EditorWithTextDropDownControlBase class.
		/// </summary>
		protected EditorWithTextDropDownControlBase()
		{
			this.SetStyle(ControlStyles.Selectable, true);
			this.ControlEditor.SelectionChanged += this.SelectionChangedEventHandler;
			this.ControlEditor.BeforeDropDown += this.BeforeDropDownEventHandler;
			this.ControlEditor.AfterCloseUp += this.AfterCloseUpEventHandler;
			this.ControlEditor.AfterDropDown +=this.AfterDropDownEventHandler;
		}
	#endregion Constructor

	#region Base Overrides

		#region ControlUIElement

		/// <summary>
		/// Returns the UI element for the control. (read-only)
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new EditorWithTextDropDownControlUIElementBase( this );

				return this.mainElement as ControlUIElementBase;
			}
		}

		#endregion ControlUIElement

		#region Dispose

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing">True if managed resources should be released.</param>
		protected override void Dispose( bool disposing )
		{
			if ( !disposing )
				return;

			if ( !this.ControlUIElement.Disposed )
				this.ControlUIElement.Dispose();

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		[Browsable( false )]
		protected override Size DefaultSize
		{
			get 
			{
                return new Size(defaultDropDownBasedControlWidth, defaultDropDownBasedControlHeight);
			}
		}

		#endregion DefaultSize

		#region Preproccess

		#region IsInputKey

		/// <summary>
		/// Called when the control is determining whether or not it is an input key
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool IsInputKey(Keys keyData) 
		{
			
			if ( Keys.F4 == keyData )
				return true;

			
			if (  Keys.Escape == keyData && this.InternalEditor.IsDroppedDown )
				return true;
            if (Keys.Tab == keyData || (Keys.Tab | Keys.Shift) == keyData)
                return true;

			
			return this.ControlEditor.IsInputKey(keyData);
		}

		#endregion IsInputKey

		#region IsInputChar

		/// <summary>
		/// Called when the control is determining whether or not it is an input char
		/// </summary>
		/// <param name="charCode"></param>
		/// <returns></returns>
		protected override bool IsInputChar( char charCode ) 
		{
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			
			return true;
		}

		#endregion IsInputChar

		#endregion Preproccess

		#region Selection

			#region OnGotFocus

		/// <summary>
		/// Processes the GotFocus event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnGotFocus( System.EventArgs e ) 
		{
			// Call base to fire event for host control
			base.OnGotFocus( e );
			     
			if ( this.dontEnterEditModeOnFocus )
				return;
     	    
			// if the editor isn't in edit mode
			if ( !this.ControlEditor.IsInEditMode )
			{
				// Enter edit mode
				EditorWithTextAndDropDownUIElementBase textElement = this.GetControlUIElement().GetDescendant( typeof(EditorWithTextAndDropDownUIElementBase) ) as EditorWithTextAndDropDownUIElementBase;

				if ( textElement != null )
				{
					this.ControlEditor.EnterEditMode( textElement );
				}
			}
     	    
			// Ensure that the focus didn't move (isn't on another control)
			if ( this.ControlEditor.IsInEditMode && this.ControlEditor.CanFocus && !this.ControlEditor.Focus() )
			{
				this.ControlEditor.ExitEditMode( false, true );
			}
		}
			#endregion OnGotFocus

			#region OnEnter

		/// <summary>
		/// Processes the Enter event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnter(System.EventArgs e)
		{
			base.OnEnter(e);

			if ( this.dontEnterEditModeOnFocus )
				return;
        
			// Dirty control ui element
			this.ControlUIElement.DirtyChildElements( true );
            
			// Verify the child elements
			this.ControlUIElement.VerifyChildElements( true );

			// If no children were created, the control is hidden and the update method must be called
			// to get things rolling.
			if ( this.ControlUIElement.ChildElements.Count == 0 )
			{
				this.Update();
			}

			// if the editor isn't in edit mode
			EditorWithTextAndDropDownUIElementBase textElement = this.ControlUIElement.GetDescendant( typeof(EditorWithTextAndDropDownUIElementBase) ) as EditorWithTextAndDropDownUIElementBase;

			if ( textElement != null && !this.ControlEditor.IsInEditMode )
			{
				// Enter edit mode
				this.ControlEditor.EnterEditMode( textElement );
			}
		}

			#endregion OnEnter

			#region OnLeave

		/// <summary>
		/// Processes the OnLeave event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLeave( System.EventArgs e ) 
		{
			if ( this.ControlEditor.IsInEditMode && !this.AlwaysInEditMode )
				this.ControlEditor.ExitEditMode( false, true );

			// Dirty control ui element
			this.ControlUIElement.DirtyChildElements( true );

			// Call base to fire event for host control
			base.OnLeave( e );
		}

			#endregion OnLeave

		#endregion Selection

		#region Event Handlers

		#region OnKeyDown

		/// <summary>
		/// Called when a key is pressed while the control has focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Called when a key is pressed while the control has focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
		}

		#endregion OnKeyDown

		#endregion Event Handlers

		#endregion Base Overrides

		#region Public Methods and Properties

		#region DropDownButtonDisplayStyle

		/// <summary>
		/// Determines when the drop down button is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get
			{
				return this.dropdownButtonDisplayStyle;
			}
			set
			{
				if ( this.dropdownButtonDisplayStyle != value )
				{
					this.dropdownButtonDisplayStyle = value;

					if ( this.HasInternalEditor )
						((EditorWithTextAndDropDownBase)this.InternalEditor).IncludeDropDownButton = value != ButtonDisplayStyle.Never;

					if ( this.HasExternalEditor )
						((EditorWithTextAndDropDownBase)this.ExternalEditor).IncludeDropDownButton = value != ButtonDisplayStyle.Never;

					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.DropDownButtonDisplayStyle );
				}
			}
		}

		#endregion DropDownButtonDisplayStyle

		#region ButtonStyle

		/// <summary>
		/// Determines the style of the drop down button.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if ( this.buttonStyle != value )
				{
					this.buttonStyle = value;
					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.ButtonStyle );
				}
			}
		}

		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle( this, StyleUtils.GetMainRole( this ), this.buttonStyle, UIElementButtonStyle.WindowsVistaButton );
			}
		}

		#endregion //ButtonStyle

		#region DropDownButtonAlignment

		/// <summary>
		/// Determines the side on which the drop down button is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public ButtonAlignment DropDownButtonAlignment
		{
			get
			{
				return this.dropdownButtonAlignment;
			}
			set
			{
				if ( this.dropdownButtonAlignment != value )
				{
					this.dropdownButtonAlignment = value;
					((EditorWithTextAndDropDownBase)this.ControlEditor).ButtonAlignment = value;
					((EditorWithTextAndDropDownBase)this.ProvidedEditor).ButtonAlignment = value;
					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.DropDownButtonAlignment );
				}
			}
		}

		#endregion DropDownButtonAlignment

		#region DropDownStyle

		/// <summary>
		/// Determines the style of the drop down.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownStyle")]
		[LocalizedCategory("LC_Behavior")]
		public virtual DropDownStyle DropDownStyle
		{
			get
			{
				return this.dropdownStyle;
			}
			set
			{
				if ( this.dropdownStyle != value )
				{
					this.dropdownStyle = value;

					if ( this.Editor.IsInEditMode )
						this.Editor.ExitEditMode( true, true );

					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.DropDownStyle );
				}
			}
		}

		#endregion DropDownStyle

		#region DropDown / CloseUp

		/// <summary>
		/// Gives the control focus and displays the drop down.
		/// </summary>
		/// <returns>True if the drop down was displayed.</returns>
		public bool DropDown()
		{
			this.Focus();

			if ( !this.ControlEditor.IsInEditMode )
				return false;

			return this.ControlEditor.DropDown();
		}

		/// <summary>
		/// Closes the drop down.
		/// </summary>
		public void CloseUp()
		{
			if ( !this.ControlEditor.IsInEditMode )
				return;

			this.ControlEditor.CloseUp();
		}

		#endregion DropDown / CloseUp

		#region Value

		/// <summary>
		/// Gets/sets the value of the control.
		/// </summary>
		[ LocalizedCategory( "LC_Data" )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		, Bindable( true	)
		, Browsable( false	)
		, LocalizedDescription( "LD_EditorWithTextDropDownControlBase_P_Value" )
		]
		public override object Value
		{
			get  
			{
				object val;

				// Try to get the value using the internal
				// get method.
				bool valueRetrieved = this.InternalGetValue( out val );

				if (valueRetrieved)
					return val;

                if (this.Nullable && this.Text.Length == 0)
                    return null;

				return this.Text;
			}
			set
			{
				bool valueSet = this.InternalSetValue( value );
				
                if ( !valueSet )
				{
					if ( value != null && value != System.DBNull.Value )	
						this.Text = this.ControlEditor.DataValueToText( value, this.Owner, null );
					else		
						this.Text = string.Empty;
				}

				if ( null != this.ControlUIElement )
					this.ControlUIElement.DirtyChildElements();

				// Notify of value change.
				this.NotifyPropChange( PropertyID.Value );
			}
		}

		/// <summary>
		/// Occurs when the Text property changes. Hidden since the text and the value
		/// of the control may differ.
		/// </summary>
		[Browsable (false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event EventHandler TextChanged 
		{
			add
			{
				base.TextChanged += value;
			}
			remove
			{
				base.TextChanged -= value;
			}
		}

		#endregion Value

		#region ResetDropDownButtonAlignment

		/// <summary>
		/// Resets the DropDownButtonAlignment property value to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownButtonAlignment() 
		{
            this.DropDownButtonAlignment = defaultDropDownButtonAlignment;
		}

		#endregion ResetDropDownButtonAlignment

		#region ResetDropDownButtonDisplayStyle

		/// <summary>
		/// Resets the DropDownButtonDisplayStyle  property value to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownButtonDisplayStyle() 
		{
            this.dropdownButtonDisplayStyle = defaultDropDownButtonDisplayStyle;
			this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion ResetDropDownButtonDisplayStyle

		#region ResetDropDownStyle

		/// <summary>
		/// Resets the DropDownStyle property value to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownStyle() 
		{
			this.DropDownStyle = defaultDropDownStyle;
			this.mainElement.DirtyChildElements( true );
		}

		#endregion ResetDropDownStyle

		#region ResetButtonStyle

		/// <summary>
		/// Resets the ButtonStyle property value to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonStyle() 
		{
			this.buttonStyle = defaultButtonStyle;
			this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion ResetButtonStyle

		#region [Should]Serialize[Property] methods

		/// <summary>
		/// Called by the property browser to determine whether to persist the DropDownButtonAlignment property
		/// </summary>
		/// <returns>True if the DropDownButtonAlignment property value does not equal the default value and so needs to be persisted</returns>
		protected bool ShouldSerializeDropDownButtonAlignment() 
		{
			return this.dropdownButtonAlignment != defaultDropDownButtonAlignment;
		}

		/// <summary>
		/// Called by the property browser to determine whether to persist the DropDownButtonDisplayStyle property
		/// </summary>
		/// <returns>True if the DropDownButtonDisplayStyle property value does not equal the default value and so needs to be persisted</returns>
		protected bool ShouldSerializeDropDownButtonDisplayStyle() 
		{
			return this.dropdownButtonDisplayStyle != defaultDropDownButtonDisplayStyle;
		}

		/// <summary>
		/// Called by the property browser to determine whether to persist the ButtonStyle property
		/// </summary>
		/// <returns>True if the ButtonStyle property value does not equal the default value and so needs to be persisted</returns>
		protected bool ShouldSerializeButtonStyle() 
		{
			return this.buttonStyle != defaultButtonStyle;
		}

		
		/// <summary>
		/// Called by the property browser to determine whether to persist the DropDownStyle property
		/// </summary>
		/// <returns>True if the DropDownStyle property value does not equal the default value and so needs to be persisted</returns>
		protected bool ShouldSerializeDropDownStyle() 
		{
			return this.dropdownStyle != defaultDropDownStyle;
		}

		#endregion [Should]Serialize[Property] methods

		/// <summary>
		/// Invokes the OnLeave method of the control.
		/// </summary>
		internal void InternalOnLeave()
		{
			this.OnLeave( new System.EventArgs() );
		}




		/// <summary>
		/// Resolves the specified appearance structures.
		/// </summary>
		/// <param name="appearance">The current appearance structure being resolved</param>
		/// <param name="requestedProps">A set of flags identifying which properties are being resolved by this call</param>
		public void ResolveButtonAppearance( 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			if ( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData( ref appearance, ref requestedProps );

			// Start by applying default colors
			// (which may be overridden later).
			//
			if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.BackColor ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.SystemColors.Control;

				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ( 0 != ((int)requestedProps & (int)AppearancePropFlags.BackColorDisabled ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = System.Drawing.SystemColors.Control;

				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.BackColorDisabled;
				}
			}
            
			if ( 0 != ((int)requestedProps & (int)AppearancePropFlags.ForeColor ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = System.Drawing.SystemColors.ControlText;

				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ( 0 != ((int)requestedProps & (int)AppearancePropFlags.ForeColorDisabled ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;

				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
				}
			}

			if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.BorderColor ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = System.Drawing.SystemColors.ControlDark;

				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
            
			if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.BorderColor3DBase ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;

				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}
			}

			if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.TextHAlign ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;

				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.TextHAlign;
				}
			}

			if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.TextVAlign ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;

				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.TextVAlign;
				}
			}

			if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.ImageHAlign ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
						
				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.ImageHAlign;
				}
			}

			if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.ImageVAlign ) &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
						
				// Clear the flag indicating that this prop needs to be resolved, 
				// because we just set it.
				unchecked
				{
					requestedProps &= ~AppearancePropFlags.ImageVAlign;
				}
			}

			// Resolve the remaining font settings.
			ResolveRemainingFontSettings( ref appearance, ref
				requestedProps );
		}

		#region ButtonAppearance

		/// <summary>
		/// Determines the appearance used to draw the drop down button of the editor
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Visible),
		LocalizedDescription("LD_UltraComboEditor_P_ButtonAppearance")
		]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				// Only create appearance object when asked for.
				if ( this.buttonAppearance == null )
				{
					this.buttonAppearance = new Infragistics.Win.AppearanceHolder();

					// Hook into the object's system.
					this.buttonAppearance.SubObjectPropChanged +=
						this.SubObjectPropChangeHandler;
				}

				return this.buttonAppearance.Appearance;
			}

			set
			{
				// If the current one or the passed in value are not null
				// and they are different then make the change
				//
				if ( this.buttonAppearance == null || 
					!this.buttonAppearance.HasAppearance ||
					value != this.buttonAppearance.Appearance )
				{
					// Only create appearance object when asked for.
					if ( this.buttonAppearance == null )
					{
						this.buttonAppearance = new Infragistics.Win.AppearanceHolder();

						// Hook into the object's system.
						this.buttonAppearance.SubObjectPropChanged +=
							this.SubObjectPropChangeHandler;
					}

					this.buttonAppearance.Appearance = value;
					this.ControlUIElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Indicates if the control has an appearance object instance.
		/// </summary>
		[
		Browsable (false),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)
		]
		public bool HasButtonAppearance
		{
			get { return this.buttonAppearance != null; }
		}

		/// <summary>
		/// Returns true if the 'AppearanceBase' instance should be persisted.
		/// </summary>
		/// <returns>
		/// True if a subobject of the appearance object has been modified
		/// </returns>
		protected bool  ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance &&
				this.buttonAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ButtonAppearance object to default settings.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearance.Reset();
				this.ControlUIElement.DirtyChildElements();
			}
		}

		#endregion ButtonAppearance

		#endregion Public Methods and Properties

		#region Private Methods and Properties

		#region Event Handlers

			#region Event Handler Properties

		/// <summary>
		/// Gets the handler property.
		/// </summary>
        protected EventHandler SelectionChangeCommittedEventHandler
		{
			get
			{
				
				if ( null == this.selectionChangeCommittedEventHandler )
				
					this.selectionChangeCommittedEventHandler = new EventHandler(this.OnSelectionChangeCommitted);
				
				return this.selectionChangeCommittedEventHandler;
			}
		}

		/// <summary>
		/// Gets the handler property.
		/// </summary>
        protected EventHandler SelectionChangedEventHandler
		{
			get
			{
				if (null == this.selectionChangedEventHandler)				
					this.selectionChangedEventHandler = new EventHandler(this.OnSelectionChanged);
				
				return this.selectionChangedEventHandler;
			}
		}


		#endregion Event Handler Properties

			#region OnSelectionChangeCommitted

		private void OnSelectionChangeCommitted(object sender, System.EventArgs args)
		{
			this.OnSelectionChangeCommitted( args );
		}

		/// <summary>
		/// Protected virtual method raise the SelectionChangeComitted event. Derived classes can override this method 
		/// to intercept this event.
		/// </summary>
		/// <param name="args">The event arguments</param>
		protected virtual void OnSelectionChangeCommitted( System.EventArgs args )
		{
			this.FireSelectionChangeCommitted(args);
		}

		#endregion OnSelectionChangeCommitted

		#region OnSelectionChanged

		private void OnSelectionChanged(object sender, System.EventArgs args)
		{
			this.OnSelectionChanged(args);
		}

		/// <summary>
		/// Raises the SelectionChanged event.
		/// </summary>
		/// <param name="args">An EventArgs that contains the event data.</param>
		protected virtual void OnSelectionChanged(System.EventArgs args)
		{
			this.FireSelectionChanged(args);
		}


		#endregion OnSelectionChanged

		#region OnValueChanged
		/// <summary>
		/// Derived classes must use this method to notify the existing UIElement about the value change.
		/// </summary>
		/// <param name="args"></param>
		protected override void OnValueChanged(System.EventArgs args) 
		{
			// The editor has a valid value, rely on it to convert correctly into display text.
			if ( this.ControlEditor.IsValid && 
				this.ControlEditor.Value != null )
			{
				this.SetText( this.ControlEditor.DataValueToText ( this.ControlEditor.Value, this.Owner, null ) );
				if (this.ControlEditor.CurrentEditText == string.Empty && this.Nullable)
				{
					this.SetText(null);
				}

				base.OnTextChanged(new System.EventArgs());
			}
			// Clear the text unless a data filter can handle the conversion.
			else if ( base.DataFilter == null ||
				this.ControlEditor.CanHandleConversionInternal( ConversionDirection.DisplayToEditor ) != Infragistics.Win.DefaultableBoolean.True )
			{
				this.Text = string.Empty;
			}
			else
				this.textValue = string.Empty;

			this.Modified = true;
			this.FireValueChanged( args );
		}
		#endregion OnValueChanged

			#region OnBeforeDropDown methods

		private void OnBeforeDropDown(object sender, System.ComponentModel.CancelEventArgs args)
		{
			this.OnBeforeDropDown(args);
		}


		/// <summary>
		/// Protected virtual method to raise the BeforeDropDown event. Overriden methods should call the base class method.
		/// </summary>
		/// <param name="args">System.ComponentModel.CancelEventArgs.</param>
		protected virtual void OnBeforeDropDown(System.ComponentModel.CancelEventArgs args)
		{
			this.FireBeforeDropDown(args);
		}
		#endregion // OnBeforeDropDown
			#region OnAfterDropDown

		private void OnAfterDropDown(object sender, System.EventArgs args)
		{
			this.OnAfterDropDown(args);
		}

		/// <summary>
		/// Protected virtual method to raise the AfterDropDown event. Overriden methods should call the base class method.
		/// </summary>
		/// <param name="args">System.EventArgs.</param>
		protected virtual void OnAfterDropDown(System.EventArgs args)
		{
			this.FireAfterDropDown(args);
		}

			#endregion // OnAfterDropDown

			#region OnAfterCloseUp

		private void OnAfterCloseUp(object sender, System.EventArgs args)
		{
			this.OnAfterCloseUp(args);
		}

		/// <summary>
		/// Protected virtual method to raise the AfterCloseUp event. Overriden methods should call the base class method.
		/// </summary>
		/// <param name="args">System.EventArgs.</param>
		protected virtual void OnAfterCloseUp(System.EventArgs args)
		{
			this.FireAfterCloseUp(args);
		}
			#endregion // OnAfterCloseUp

		#endregion Event Handlers

		#region Event Firing Methods

		#region FireSelectionChangeCommitted
		/// <summary>
		/// Raises the SelectionChangeCommitted event.
		/// </summary>
		internal protected virtual void FireSelectionChangeCommitted(System.EventArgs e)
		{
			// Raise event.
			EventHandler eh = (EventHandler)this.Events[ EVENT_SELECTIONCHANGECOMMITTED ];

			if (eh != null)
				eh( this, e );
		}

		#endregion FireSelectionChangeCommitted

		#region FireSelectionChanged
		/// <summary>
		/// Raises the SelectionChanged event.
		/// </summary>
		internal protected virtual void FireSelectionChanged(System.EventArgs e)
		{
			// Raise event.
			EventHandler eh = (EventHandler)this.Events[ EVENT_SELECTIONCHANGED ];

			if (eh != null)
				eh( this, e );
		}

		#endregion FireSelectionChanged

		#region FireBeforeDropDown
		/// <summary>
		/// Raises the BeforeDropDown event.
		/// </summary>
		internal protected virtual void FireBeforeDropDown(System.ComponentModel.CancelEventArgs e)
		{
			// Raise event.
			CancelEventHandler eh = (CancelEventHandler)this.Events[ EVENT_BEFOREDROPDOWN ];

			if (eh != null)
				eh( this, e );
		}
		#endregion FireBeforeDropDown

		#region FireAfterDropDown
		/// <summary>
		/// Raises the AfterDropDown event.
		/// </summary>
		internal protected virtual void FireAfterDropDown(System.EventArgs e)
		{
			// Raise event.
			EventHandler eh = (EventHandler)this.Events[ EVENT_AFTERDROPDOWN ];

			if (eh != null)
				eh( this, e );
		}


		#endregion FireAfterDropDown

		#region FireAfterCloseUp
		/// <summary>
		/// Raises the AfterCloseUp event.
		/// </summary>
		internal protected virtual void FireAfterCloseUp(System.EventArgs e)
		{
			// Raise event.
			EventHandler eh = (EventHandler)this.Events[ EVENT_AFTERCLOSEUP ];

			if (eh != null)
				eh( this, e );
		}

		#endregion FireAfterCloseUp

		#endregion Event Firing Methods

		#region Event Handler Properties

		/// <summary>
		/// Gets the handler property.
		/// </summary>
		protected System.ComponentModel.CancelEventHandler BeforeDropDownEventHandler
		{
			get
			{
				if (null == this.beforeDropDownEventHandler)
					this.beforeDropDownEventHandler = new CancelEventHandler(this.OnBeforeDropDown);

				return this.beforeDropDownEventHandler;
			}
		}

		/// <summary>
		/// Gets the handler property.
		/// </summary>
		protected System.EventHandler AfterDropDownEventHandler
		{
			get
			{
				if (null == this.afterDropDownEventHandler)
					this.afterDropDownEventHandler = new EventHandler(this.OnAfterDropDown);

				return this.afterDropDownEventHandler;
			}
		}

		/// <summary>
		/// Gets the handler property.
		/// </summary>
		protected System.EventHandler AfterCloseUpEventHandler
		{
			get
			{
				if (null == this.afterCloseUpEventHandler)
					this.afterCloseUpEventHandler = new EventHandler(this.OnAfterCloseUp);

				return this.afterCloseUpEventHandler;
			}
		}

		#endregion Event Handler Properties

		#region OnEditorKeyDown
        

		/// <summary>
		/// Called when a key is pressed while the editor is processing keys.
		/// </summary>
		/// <param name="args"></param>
		protected override void OnEditorKeyDown(System.Windows.Forms.KeyEventArgs args)
		{
			this.OnKeyDown(args);

            if (args.Handled)
                return;

			if ( args.KeyData == Keys.F4 )
			{
				if (this.ControlEditor.IsDroppedDown)
					this.ControlEditor.CloseUp();
				else
					this.ControlEditor.DropDown();

				args.Handled = true;
				return;
			}

			if ( args.KeyData == Keys.Escape && this.ControlEditor.IsDroppedDown )
            {
                this.ControlEditor.CloseUp();
				args.Handled = true;
				return;
			}

            bool processTab = args.KeyData == Keys.Tab || args.KeyData == (Keys.Tab | Keys.Shift);
                
            if (processTab)
            {
				// Leave edit mode before moving the focus
				if ( this.ControlEditor.IsInEditMode 
					&& !this.AlwaysInEditMode)
				{
					// The color picker performs its own processing
					// while the dropdown is displayed
					ColorPickerEditor editor = this.ControlEditor as ColorPickerEditor;

					if ( null != editor && editor.IsDroppedDown )
						return;

					this.ControlEditor.ExitEditMode( false, true );
				}

				bool processTabForward = true;
                
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    processTabForward = false;
                }

				try
				{
					if (TextEditorControlBase.IsOnUserControl(this))
					{
						this.dontEnterEditModeOnFocus = true;

						if (this.Focus())
							args.Handled = this.ProcessDialogKey( args.KeyData );

						return;
					}
				}
				finally
				{
					this.dontEnterEditModeOnFocus = false;
				}

				this.SetFocusToNextControl( processTabForward );
			}

			if ( processTab )
				return;

			IEmbeddableTextBoxListener listener = this.ControlEditor;
			listener.OnKeyDown( args );
		}

	
		#endregion OnEditorKeyDown

		#region EmbeddableMouseDownHandler
		private void OnEditorMouseDown( object sender, Infragistics.Win.EmbeddableMouseDownEventArgs e )
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
		}
		#endregion EmbeddableMouseDownHandler

        #region EmbeddableMouseUpHandler
        private void OnEditorMouseUp(object sender, Infragistics.Win.EmbeddableMouseEventArgs e)
        {
            try
            {
                this.bypassMouseHandlingValue = true;
            }
            finally
            {
				this.bypassMouseHandlingValue = false;
            }
        }
        #endregion //EmbeddableMouseUpHandler

		#region OnInternalSetValue
		/// <summary>
		/// Allows the derived editor to set it's value without the EmbeddableTextBase putting any constraints on the data type being set.
		/// </summary>
		/// <param name="newVal"></param>
		/// <returns></returns>
		internal virtual bool InternalSetValue( object newVal )
		{
			return false;
		}
		#endregion OnInternalSetValue

		#region OnInternalGetValue

		/// <summary>
		/// Allows the derived class to specify the value to be returned via the Value property.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		internal virtual bool InternalGetValue( out object val )
		{
			val = null;
			return false;
		}
		#endregion OnInternalGetValue

		#endregion Private Methods and Properties
		#region CreateOwner
       
		/// <summary>
		/// Creates and returns the EmbeddableEditorOwner for the control. Overriden to create the appropriate 
		/// EmbeddableEditorOwner instance
		/// </summary>
		/// <returns>EditorWithTextDropDownControlOwnerBase</returns>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new EditorWithTextDropDownControlOwnerBase(this);
		}

		#endregion CreateOwner


	}
}
