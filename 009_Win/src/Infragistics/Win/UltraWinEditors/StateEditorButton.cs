using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An embedded state button
	/// </summary>
	/// <remarks>
	/// <para class="body">An embedded state button is a regular button which can display as a state button, check box, radio button or a tri-state button. It can also draw its appearance differently when checked or in an indeterminate state.</para>
	/// </remarks>
	public class StateEditorButton : EditorButton
	{
		#region Constants

		private const CheckState CheckStateDefault = CheckState.Unchecked;
		private const StateButtonDisplayStyle DisplayStyleDefault = StateButtonDisplayStyle.CheckBox;

		#endregion Constants

		#region Private Vars

		private CheckState					checkState = StateEditorButton.CheckStateDefault;
		private StateButtonDisplayStyle		displayStyle = StateEditorButton.DisplayStyleDefault;

        private InitializeCheckStateEventHandler	initializeDelegate = null;
	
        private EditorButtonEventHandler			afterCheckStateChanged = null;
		private BeforeCheckStateChangedEventHandler	beforeCheckStateChanged = null;

        #endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Constructor for StateEditorButton class.
		/// </summary>
		public StateEditorButton()
			: base()
		{			
		}

		/// <summary>
		/// Constructor for StateEditorButton class.
		/// </summary>
		/// <param name="key"></param>
		public StateEditorButton( string key )
			: base( key )
		{			
		}

		#endregion //Constructors

		#region Public Properties

		#region CheckState

		/// <summary>
		/// The state of the embedded check box.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_StateEditorButton_P_CheckState") ]
		[DefaultValue( StateEditorButton.CheckStateDefault )]
		public CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				if ( this.checkState == value )
					return;

				if ( ! System.Enum.IsDefined(typeof(CheckState), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(CheckState));

				this.InitCheckState( value, 
					null != this.Editor ? this.Editor.ElementBeingEdited : null );
			}
		}
		#endregion

		#region Checked

		/// <summary>
		/// Convenience method for CheckState property.
		/// </summary>
		/// <remarks>
		/// <P>Returns true if <see cref="StateEditorButton.CheckState"/> property is equal to this CheckState.Checked and false otherwise. When coerced, changes the CheckState property value to CheckState.Checked if this property is true or CheckState.Unchecked if this property is false.</P>
		/// </remarks>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_StateEditorButton_P_Checked") ]
		[DefaultValue( false )]		
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool Checked
		{
			get
			{	
				return this.CheckState != CheckState.Unchecked;
			}
			set
			{
				if ( value == this.Checked )
					return;

				this.CheckState = value ? 
					CheckState.Checked : CheckState.Unchecked;
			}
		}
		#endregion Checked

		#region DisplayStyle

		/// <summary>
		/// The style in which the embedded button will be displayed.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_StateEditorButton_P_DisplayStyle") ]
		[DefaultValue( StateEditorButton.DisplayStyleDefault )]
		public StateButtonDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}
			set
			{
				if ( this.displayStyle == value )
					return;

				if ( ! System.Enum.IsDefined(typeof(StateButtonDisplayStyle), value ) )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(StateButtonDisplayStyle));

				this.displayStyle = value;

				this.NotifyPropChange( EditorButtonPropertyId.DisplayStyle );
			}
		}
		#endregion

        #region IsStateButtonStyle

        /// <summary>
		/// [This is a static property on the button object.]
		/// This internal property can be used to determine what kind of a state
		/// button we being querried. It checks for the ones that are styled as state 
		/// buttons and not glyphs.
		/// </summary>
		internal bool IsStateButtonStyle
		{
			get
			{
				return this.displayStyle == StateButtonDisplayStyle.StateButton ||
					this.displayStyle == StateButtonDisplayStyle.StateButtonTriState;
			}
		}
		#endregion IsStateButtonStyle

		#region IsCheckBoxStyle

		/// <summary>
		/// [This is a static property on the button object.]
		/// This internal property can be used to determine what kind of a state
		/// button we being querried. It checks for the ones that are styled as glyphs
		/// in particular the checkboxes as opposed to radio buttons.
		/// </summary>
		internal bool IsCheckBoxStyle
		{
			get
			{
				return	this.displayStyle == StateButtonDisplayStyle.CheckBox ||
						this.displayStyle == StateButtonDisplayStyle.CheckBoxTriState;
			}
		}
		#endregion IsCheckBoxStyle

		#region IsRadioButtonStyle

		/// <summary>
		/// [This is a static property on the button object.]
		/// This internal property can be used to determine what kind of a state
		/// button we being querried. It checks for the ones that are styled as glyphs
		/// in particular the radio buttons as opposed to check boxes.
		/// </summary>
		internal bool IsRadioButtonStyle
		{
			get
			{
				return this.displayStyle == StateButtonDisplayStyle.RadioButton;
			}
		}
		#endregion IsRadioButtonStyle

		#region IsThreeState

		/// <summary>
		/// [This is a static property on the button object.]
		/// This internal property can be used to determine if the state button
		/// can go in the indeterminate state.
		/// </summary>
		internal bool IsThreeState
		{
			get
			{
				return this.displayStyle == StateButtonDisplayStyle.CheckBoxTriState ||
					this.displayStyle == StateButtonDisplayStyle.StateButtonTriState;
			}
		}
		#endregion IsThreeState
		#endregion //Public Properties

		#region Methods

		#region AccessibleRole
		protected override AccessibleRole AccessibleRole 
		{ 
			get
			{
				// based on styles, the accessible role will be either radio button or check button.
				if ( this.IsRadioButtonStyle )
					return AccessibleRole.RadioButton;

				// for anything else, assume as check button
				return AccessibleRole.CheckButton;
			}
		}
		#endregion
		
		#region GetDefaultAction
		protected override string GetDefaultAction( AccessibleObject buttonAccessibleObject )
		{
			EditorButtonBase.EditorButtonBaseAccessibleObject buttonDerivedAccessibleObject =
				AccessibleObjectWrapper.FromAccessibleObject( buttonAccessibleObject ) as EditorButtonBase.EditorButtonBaseAccessibleObject;

			if ( buttonDerivedAccessibleObject == null )
				return null;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject parentAccessibleObject = 
				buttonDerivedAccessibleObject.InternalParent;

			if ( parentAccessibleObject == null )
				return null;

            CheckState currentState = CheckState.Unchecked;

			if ( ! parentAccessibleObject.IsInEditMode )
			{
				InitializeCheckStateEventArgs e = new InitializeCheckStateEventArgs( 
					this, parentAccessibleObject.Owner, parentAccessibleObject.OwnerContext,
					CheckState.Unchecked );

				this.OnInitializeCheckState( e );

				currentState = e.CheckState;
			}
			else
			{
				currentState = this.CheckState;
			}

			currentState = CheckEditor.CalculateNextState( currentState, this.IsThreeState );

            switch ( currentState )
            {
                case CheckState.Unchecked:
                    return SR.GetString( "AccessibleActionUncheck" );

                case CheckState.Indeterminate:
                    return SR.GetString( "AccessibleActionSetIndeterminate" );

                default:
                    return SR.GetString( "AccessibleActionCheck" );

            }
		}
		#endregion //GetDefaultAction

		#region UIRoleName
		internal protected override string UIRoleName
		{
			get { return "StateEditorButton"; }
		}
		#endregion //UIRoleName

		#region Clone

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		public override object Clone()
		{
			StateEditorButton newButton = new StateEditorButton();

			newButton.InitializeFrom( this );

			return newButton;

		}
		#endregion //Clone 

		#region InitializeFrom and copy props methods

		/// <summary>
		/// Copies the properties of the specified button to this instance.
		/// </summary>
		/// <param name="button"></param>
		protected internal override void InitializeFrom( EditorButtonBase button )
		{
			base.InitializeFrom( button );

			StateEditorButton src = button as StateEditorButton;

			if ( src == null )
				return;

			this.checkState = src.checkState;
			this.displayStyle = src.displayStyle;
		}
		#endregion //InitializeFrom and copy props methods

		#region CreateInstanceDescriptor
		/// <summary>
		/// Returns an InstanceDescriptor for this object so the codedom serializer
		/// knows how to instantiate this object.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected override InstanceDescriptor CreateInstanceDescriptor( ITypeDescriptorContext context )
		{


			Type ownerType = typeof( StateEditorButton );

			if ( this.Key != null && this.Key.Length > 0 )
			{
				ConstructorInfo cInfo = ownerType.GetConstructor( new Type[] { typeof( string ) } );
				return new InstanceDescriptor( cInfo,
					new object[] { this.Key },
					false );
			}
			else
			{
				ConstructorInfo cInfo = ownerType.GetConstructor( new Type[] { } );
				return new InstanceDescriptor( cInfo,
					new object[] { },
					false );
			}
		}
		#endregion CreateInstanceDescriptor 

		#region CreateUIElement

		/// <summary>
		/// Internal method meant to create the embeddable editor button ui elements. If
		/// a non-null value is returned, the button is expected to invoke the InitializeInternal
		/// method. If null is returned, then that usually signifies that the button 
		/// is of certain style wherein it does not need to create a ui element.
		/// </summary>
		/// <param name="previousElement">previous embeddable button ui element</param>
		/// <param name="parentElement">parent embeddable button ui element</param>
		protected internal override UIElement CreateUIElement( UIElement previousElement, UIElement parentElement )
		{
			UIElement buttonElement = base.CreateUIElement( previousElement, parentElement );

			EditorButtonUIElement stateButtonElement = buttonElement as EditorButtonUIElement;

			if ( stateButtonElement != null )
			{
				stateButtonElement.ButtonType = UIElementButtonType.Toggle;
				stateButtonElement.ThreeState = this.displayStyle == StateButtonDisplayStyle.CheckBoxTriState ||
					this.displayStyle ==  StateButtonDisplayStyle.StateButtonTriState;
			}

			return buttonElement;
		}
		#endregion CreateUIElement

		#region CalculatePreferredSize

		protected override Size CalculatePreferredSize( EditorButtonInfo buttonInfo )
		{
			Size size = base.CalculatePreferredSize( buttonInfo );

			if ( ! this.IsStateButtonStyle )
			{
				const int margin = 13;
				GlyphType glyphType = this.IsRadioButtonStyle ? GlyphType.RadioButton : GlyphType.CheckBox;
				ControlUIElementBase mainUIElement = buttonInfo.Control as IUltraControlElement != null ?
					((IUltraControlElement)buttonInfo.Control).MainUIElement : null;
				Size glyphSize = UIElementDrawParams.GetGlyphSize( glyphType, buttonInfo.Owner,
					buttonInfo.OwnerContext, mainUIElement );

				// if there is a text or an image on the button, just add that image to the size
				if ( this.HasText || this.HasImage )
					size.Width += glyphSize.Width + 1;
					// else start at a default width and add the check box size
				else
					size.Width = Math.Max( size.Width, (glyphSize.Width + (SystemInformation.VerticalScrollBarWidth - margin)) );

				size.Width = Math.Max( size.Width, (glyphSize.Width + (SystemInformation.VerticalScrollBarWidth - margin)) );
			}
			return size;
		}
		#endregion CalculatePreferredSize

        #region InitCheckState

        /// <summary>
        /// Allows you to initialize the current check state of the button.
        /// </summary>
        /// <param name="newState">The new check state for the button</param>
        public void InitCheckState( CheckState newState )
        {
			if ( ! System.Enum.IsDefined(typeof(CheckState), newState ) )
				throw new InvalidEnumArgumentException("newState", (int)newState, typeof(CheckState));

			this.checkState = newState;

			this.NotifyPropChange( EditorButtonPropertyId.CheckState );
        }

        internal void InitCheckState( CheckState newState, EmbeddableUIElementBase editorElement )
        {
			if ( newState == this.checkState )
				return;

            // raise the event...
            //
            BeforeCheckStateChangedEventArgs e1 = new BeforeCheckStateChangedEventArgs( this, newState,
                null != editorElement ? editorElement.Owner : null, 
                null != editorElement ? editorElement.OwnerContext : null );
            
            this.OnBeforeCheckStateChanged( e1 );
            if ( e1.Cancel )
                return;

            this.InitCheckState( e1.NewCheckState );

            // raise the event...
            //
            EditorButtonEventArgs e2 = new EditorButtonEventArgs( this,
                null != editorElement ? editorElement.Owner : null, 
                null != editorElement ? editorElement.OwnerContext : null );
            
            this.OnAfterCheckStateChanged( e2 );
        }

        #endregion InitCheckState

        #region DoDefaultAction

        /// <summary>
        /// Performs the default action for the specified accessible object.
        /// </summary>
        /// <param name="buttonAccessibleObject">Button accessible object.</param>
        protected override void DoDefaultAction( AccessibleObject buttonAccessibleObject )
        {
            EditorButtonBase.EditorButtonBaseAccessibleObject buttonDerivedAccessibleObject =
                AccessibleObjectWrapper.FromAccessibleObject( buttonAccessibleObject ) as EditorButtonBase.EditorButtonBaseAccessibleObject;

            if ( buttonDerivedAccessibleObject == null )
                return;

            EmbeddableEditorBase.EmbeddableEditorAccessibleObject parentAccessibleObject = 
                buttonDerivedAccessibleObject.InternalParent;

            if ( parentAccessibleObject == null )
                return;

            if ( ! parentAccessibleObject.EnterEditMode( ) )
                return;

			StateButtonDisplayStyle displayStyle = this.DisplayStyle;

			switch ( displayStyle )
			{
				case StateButtonDisplayStyle.CheckBox :
				case StateButtonDisplayStyle.RadioButton :
				case StateButtonDisplayStyle.StateButton :
					this.Checked = ! this.Checked;
					break;
                
				case StateButtonDisplayStyle.CheckBoxTriState :
				case StateButtonDisplayStyle.StateButtonTriState :
					this.CheckState = 
						CheckEditor.CalculateNextState( this.CheckState, true );
					break;

				default :
					break;
			}
        }
        #endregion //DoDefaultAction
		#region OnInitializeCheckState

		/// <summary>
		/// Used by the framework to build the check state when the user presses on the button,
		/// causing the check state to change. 
		/// </summary>
		/// <param name="e">An InitializeCheckStateEventArgs object containing the event data.</param>
		/// <seealso cref="StateEditorButton.InitializeCheckState"/>
		protected virtual void OnInitializeCheckState( InitializeCheckStateEventArgs e )
		{
            if ( null != this.initializeDelegate )
            {
                this.initializeDelegate( this, e );
            }
		}
		#endregion //OnInitializeCheckState

        #region InvokeInitializeCheckState

        /// <summary>
        /// Invokes the OnInitializeCheckState method.
        /// </summary>
        /// <param name="e">An InitializeCheckStateEventArgs object containing the event data.</param>
        internal void InvokeInitializeCheckState( InitializeCheckStateEventArgs e )
        {
            this.OnInitializeCheckState( e );
        }

        #endregion

		#endregion //Methods

		#region Events
        #region InitializeCheckState
		/// <summary>
		/// Occurs when the framework needs to update the check state of the embedded button.
		/// </summary>
		public event InitializeCheckStateEventHandler InitializeCheckState
		{
			add
			{
				if ( this.initializeDelegate == null )
					this.initializeDelegate = value;
				else
					this.initializeDelegate = 
						(InitializeCheckStateEventHandler)System.Delegate.Combine( this.initializeDelegate, value );
			}
			remove
			{
				if ( this.initializeDelegate != null )
					this.initializeDelegate = 
						(InitializeCheckStateEventHandler)System.Delegate.Remove( this.initializeDelegate, value );                
			}
		}
		#endregion //InitializeCheckState
		#region AfterCheckStateChanged

		/// <summary>
		/// Occurs after the check state has been set, but before the UIElement tree has been regenerated. 
		/// </summary>
		/// <remarks>This event is useful for adding any formatting after the check state has changed.</remarks>
		public event EditorButtonEventHandler AfterCheckStateChanged
		{
			add
			{
                if ( this.afterCheckStateChanged == null )
                    this.afterCheckStateChanged = value;
                else
                    this.afterCheckStateChanged = (EditorButtonEventHandler)System.Delegate.Combine( this.afterCheckStateChanged, value );
			}
			remove
			{
                if ( this.afterCheckStateChanged != null )
                    this.afterCheckStateChanged = (EditorButtonEventHandler)System.Delegate.Remove( this.afterCheckStateChanged, value );
			}
		}
		#endregion //AfterCheckStateChanged
		#region BeforeCheckStateChanged
		/// <summary>
		/// Occurs before the check state is changed and before the UIElement tree has been regenerated.
		/// </summary>
		/// <remarks><p class="body">This event allows you to specify a new value for the check state, and this value will be applied instead of the default value.</p></remarks>
		public event BeforeCheckStateChangedEventHandler BeforeCheckStateChanged
		{
			add
			{
                if ( this.beforeCheckStateChanged == null )
                    this.beforeCheckStateChanged = value;
                else
                    this.beforeCheckStateChanged = (BeforeCheckStateChangedEventHandler)System.Delegate.Combine( this.beforeCheckStateChanged, value );
			}
			remove
			{
                if ( this.beforeCheckStateChanged != null )
                    this.beforeCheckStateChanged = (BeforeCheckStateChangedEventHandler)System.Delegate.Remove( this.beforeCheckStateChanged, value );
			}
		}
		#endregion //BeforeCheckStateChanged
		#region OnAfterCheckStateChanged
		/// <summary>
		/// Raises the <see cref="StateEditorButton.AfterCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">An EditorButtonEventArgs object containing the event data.</param>
		/// <remarks><p class="body">This method is used to build upon the code supplied in the AfterCheckStateChanged event without overriding it.</p></remarks>
		protected internal virtual void OnAfterCheckStateChanged( EditorButtonEventArgs e )
		{
            if ( this.afterCheckStateChanged != null )
                this.afterCheckStateChanged( this, e );
		}
		#endregion //OnAfterCheckStateChanged
		#region OnBeforeCheckStateChanged
		/// <summary>
		/// Raises the <see cref="StateEditorButton.BeforeCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">A BeforeCheckStateChangedEventArgs object containing the event data.</param>
		/// <remarks><p class="body">This method is used to build upon the code supplied in the BeforeCheckStateChanged event without overriding it.</p></remarks>
		protected internal virtual void OnBeforeCheckStateChanged( BeforeCheckStateChangedEventArgs e )
		{
            if ( this.beforeCheckStateChanged != null )
                this.beforeCheckStateChanged( this, e );
		}
		#endregion //OnBeforeCheckStateChanged

        #endregion //Events        
	}

}
