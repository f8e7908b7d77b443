using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Represents an embedded button.
	/// </summary>
	public class EditorButton : EditorButtonBase
	{
		#region Private Vars

		private UIElementButtonStyle	buttonStyle;
		private AppearanceHolder		pressedAppearanceHolder = null;
		private string					text = null;

        private EditorButtonEventHandler clickDelegate = null;

		private AppearanceData		cachedAppearance = new AppearanceData();
		private Size				cachedTextSize = Size.Empty;
		private string				cachedText = null;

		#endregion //Private Vars 

		#region Constructors

		/// <summary>
		/// Constructor for EditorButton class.
		/// </summary>
		public EditorButton()
			: base()
		{			
		}

		/// <summary>
		/// Constructor for EditorButton class.
		/// </summary>
		/// <param name="key"></param>
		public EditorButton( string key )
			: base( key )
		{			
		}

		#endregion //Constructors

		#region Public Properties

		#region PressedAppearance

		/// <summary>
		/// Returns or sets the appearance to be used when the button is in a pressed state.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is merged with the normal embedded button appearance when the button is in a pressed state.</para>
		/// </remarks>
		/// <seealso cref="EditorButton.Appearance"/>
		/// <seealso cref="EditorButton.HasPressedAppearance"/>
		/// <seealso cref="EditorButton.ResetPressedAppearance"/>
		[LocalizedDescription("LD_EditorButton_P_PressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase PressedAppearance
		{
			get
			{
				if ( this.pressedAppearanceHolder == null )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.pressedAppearanceHolder.Collection = this.Appearances;
				return this.pressedAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.pressedAppearanceHolder == null ||
					 false == this.pressedAppearanceHolder.HasAppearance ||
					 value != this.pressedAppearanceHolder.Appearance )
				{
					if ( this.pressedAppearanceHolder == null )
					{
						this.pressedAppearanceHolder = new AppearanceHolder();
						this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.pressedAppearanceHolder.Collection = this.Appearances;
					this.pressedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( EditorButtonPropertyId.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="EditorButton.PressedAppearance"/> property is set (Read-only)
		/// </summary>
		/// <remarks>
		/// <para class="body">This property can be used to determine whether the appearance of an embedded button has been set. If not,
		/// accessing the <see cref="EditorButton.PressedAppearance"/> property will automatically create a new instance of an <see cref="T:Infragistics.Win.Appearance"/>
		/// in a not-visible state.</para>
		/// </remarks>
		/// <value>True if the <see cref="EditorButton.PressedAppearance"/> property has been set.</value>
		/// <seealso cref="EditorButton.PressedAppearance"/>
		/// <seealso cref="EditorButton.HasPressedAppearance"/>
		/// <seealso cref="EditorButton.ResetPressedAppearance"/>
		/// <seealso cref="Infragistics.Win.AppearancesCollection.Count"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearance
		{
			get
			{
				return null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the Forms designer to determine if the property should be persisted. 
		/// </summary>
		/// <returns>True if the property value has changed from its default and should be persisted.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializePressedAppearance()
		{
			return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		/// <seealso cref="EditorButton.PressedAppearance"/>
		/// <seealso cref="EditorButton.HasPressedAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPressedAppearance()
		{
			if ( this.HasPressedAppearance )
			{
				this.pressedAppearanceHolder.Reset();
				this.NotifyPropChange( EditorButtonPropertyId.PressedAppearance );
			}
		}
		#endregion PressedAppearance

		#region UIElementType

		/// <summary>
		/// [This is a static property on the button object.]
		/// This internal property provides the type of ui element
		/// that should be created for this button.
		/// </summary>
		internal protected override Type UIElementType
		{
			get
			{
				return typeof( EditorButtonUIElement );
			}
		}
		
		#endregion UIElementType

		#region ButtonStyle

		/// <summary>
		/// Returns or sets how the button draws
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_EditorButton_P_ButtonStyle")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle
		{
			get 
			{
				return this.buttonStyle;
			}
			set 
			{
				if (value == this.buttonStyle) return;

				if (!System.Enum.IsDefined(typeof(UIElementButtonStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

				this.buttonStyle = value;

				this.NotifyPropChange( EditorButtonPropertyId.ButtonStyle );
			}
		}
		#endregion
		
		#region Text	  

		/// <summary>
		/// Returns or sets the text 
		/// </summary>
		/// <seealso cref="EditorButton.Appearance"/>
		/// <seealso cref="EditorButton.HasPressedAppearance"/>
		/// <seealso cref="EditorButton.ResetPressedAppearance"/>
		[LocalizedDescription("LD_EditorButton_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[ Localizable(true) ]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if ( this.text == value )
					return;

				this.text = value;

				this.NotifyPropChange( EditorButtonPropertyId.Text );
			}
		}
		#endregion
		
		#region HasImage + HasText
		internal bool HasImage
		{
			get 
			{ 
				bool returnValue = false;
				if (this.HasAppearance &&
					this.Appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					returnValue = true;
				}
				else if (this.HasPressedAppearance && 
					this.PressedAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					returnValue = true;
				}
				return returnValue; 
			}
		}

		internal bool HasText
		{
			get 
			{ 
				return this.text != null && this.text.Length > 0;
			}
		}
		#endregion HasImage + HasText
		#endregion //Public Properties

		#region Methods

		#region AccessibleRole
		protected override AccessibleRole AccessibleRole 
		{ 
			get
			{
				return AccessibleRole.PushButton;
			}
		}
		#endregion
		
		#region GetDefaultAction
		protected override string GetDefaultAction( AccessibleObject button )
		{
			return SR.GetString( "AccessibleActionPush" );
		}
		#endregion //GetDefaultAction

		#region OnDispose

		/// <summary>
		/// Called when when the button is being disposed, but before its Disposed event is raised.
		/// </summary>
		protected override void OnDispose()
		{
			if (null != this.pressedAppearanceHolder)
			{
				this.pressedAppearanceHolder.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
				this.pressedAppearanceHolder = null;
			}

			base.OnDispose();
		}
		#endregion //OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub-object owned by this object is modified.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasPressedAppearance && propChange.Source == this.pressedAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( EditorButtonPropertyId.PressedAppearance, propChange );
			}
			    
			base.OnSubObjectPropChanged( propChange );
		}
		#endregion OnSubObjectPropChanged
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
			EditorButtonUIElement buttonElement = previousElement as EditorButtonUIElement;

			if ( buttonElement == null || buttonElement.Parent != parentElement )
			{
				buttonElement = new EditorButtonUIElement( parentElement );
			}

			buttonElement.Button = this;
			buttonElement.Enabled = this.Enabled;
			buttonElement.AutoScrollEnabled = false;

			return buttonElement;
		}
		#endregion CreateUIElement

		#region InitializeAppearances

		protected override void InitializeAppearances()
		{
			if ( this.pressedAppearanceHolder != null )
				this.pressedAppearanceHolder.Collection = this.Appearances;
			base.InitializeAppearances();
		}
		#endregion InitializeAppearances 

		#region Clone

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		public override object Clone()         
		{
			EditorButton newButton = new EditorButton();

			newButton.InitializeFrom( this );

			return newButton;

		}
		#endregion Clone 

		#region InitializeFrom and copy props methods

		/// <summary>
		/// Copies the properties of the specified button to this instance.
		/// </summary>
		/// <param name="button"></param>
		protected internal override void InitializeFrom( EditorButtonBase button )
		{
			base.InitializeFrom( button );

			EditorButton src = button as EditorButton;

			if ( src == null )
				return;


			if ( src.HasPressedAppearance )
			{
				AppearanceBase dummy = this.PressedAppearance;
				this.pressedAppearanceHolder.InitializeFrom( src.pressedAppearanceHolder );
			}
			else
				this.ResetPressedAppearance();

			this.text = src.text;
			this.buttonStyle = src.buttonStyle;
		}
		#endregion //InitializeFrom and copy props methods

		#region OnClick
		/// <summary>
		/// Raises the <see cref="EditorButton.Click"/> event.
		/// </summary>
		/// <param name="e">An EditorButtonEventArgs object containing the event data.</param>
		protected virtual void OnClick( EditorButtonEventArgs e )
		{
			if ( null != this.clickDelegate )
			{
				this.clickDelegate( this, e );
			}
		}
		#endregion //OnClick

		#region CreateInstanceDescriptor
		/// <summary>
		/// Returns an InstanceDescriptor for this object so the codedom serializer
		/// knows how to instantiate this object.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected override InstanceDescriptor CreateInstanceDescriptor( ITypeDescriptorContext context )
		{


			Type ownerType = typeof( EditorButton );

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

		#region OnButtonPropChanged

		protected internal virtual void ResolveAppearance(
			UIElementButtonState state, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedPropFlags,
			UIRole role, ComponentRole componentRole )
		{
			bool pressed = (UIElementButtonState.MouseDown & state) == UIElementButtonState.MouseDown;
			bool hot = (UIElementButtonState.MouseOver & state) == UIElementButtonState.MouseOver;

			ResolutionOrderInfo resInfo = ComponentRole.GetResolutionOrderInfo( componentRole );

			if ( pressed && hot )
			{
				if ( resInfo.UseStyleBefore )
					role.ResolveAppearance( ref appearance, ref requestedPropFlags, RoleState.Pressed );

				if ( this.HasPressedAppearance && resInfo.UseControlInfo )
					this.PressedAppearance.MergeData( ref appearance, ref requestedPropFlags );

				if ( resInfo.UseStyleAfter )
					role.ResolveAppearance( ref appearance, ref requestedPropFlags, RoleState.Pressed );
			}
			
			if ( hot )
			{
				if ( ( resInfo.UseStyleBefore || resInfo.UseStyleAfter) && 
					null != role )
					role.ResolveAppearance( ref appearance, ref requestedPropFlags, RoleState.HotTracked );
			}

			if ( resInfo.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedPropFlags, RoleState.Normal );
			if ( this.HasAppearance && resInfo.UseControlInfo )
				this.Appearance.MergeData ( ref appearance, ref requestedPropFlags );
			if ( resInfo.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedPropFlags, RoleState.Normal );
			
		}

		/// <summary>
		/// Invokes the OnClick method.
		/// </summary>
		/// <param name="e">An EditorButtonEventArgs object containing the event data.</param>
		internal void InvokeClick( EditorButtonEventArgs e )
		{
			this.OnClick( e );
		}

		#endregion

		#region CalculatePreferredSize
		
		protected override Size CalculatePreferredSize( EditorButtonInfo buttonInfo )
		{
			int vScrollSize = SystemInformation.VerticalScrollBarWidth;

			bool hasText = this.HasText;
			
			bool hasImage = this.HasImage;

			// if there is no image or text on the button, default to the scroll bar width
			if ( !hasImage && !hasText )
				return new Size( vScrollSize, vScrollSize );
			
			// get the text size
			Size textSize = this.CalculateTextSize( buttonInfo );

			// get the image size
			Size imageSize = hasImage ? buttonInfo.ImageSize : Size.Empty;

			ContentAlignment textAlignment = AppearanceData.ContentAlignmentFromHVAlign(
				cachedAppearance.ImageHAlign, cachedAppearance.ImageVAlign);

			// get the resolved button style
			UIElementButtonStyle resolvedStyle = this.ButtonStyle;

			if ( resolvedStyle == UIElementButtonStyle.Default )
				resolvedStyle = UIElementButtonStyle.Button;

			// get the preferred item size
			return ImageAndTextUIElement.CalculateButtonImageAndTextSize(
				imageSize, textSize, Size.Empty, Size.Empty, Size.Empty, false,
				resolvedStyle, UIElementButtonType.PushButton, Border3DSide.All, textAlignment );
		}

		protected Size CalculateTextSize( EditorButtonInfo buttonInfo )
		{
			if ( !this.HasText )
			{
				this.cachedTextSize = Size.Empty;
				return this.cachedTextSize;
			}

			// get the current appearance
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags propFlags = AppearancePropFlags.AllRender;

			ComponentRole componentRole = StyleUtilities.GetComponentRole( buttonInfo.Owner, buttonInfo.OwnerContext );
			UIRole role = GetRole( buttonInfo.Owner, buttonInfo.OwnerContext );

			
			// this will make the appData contain the correct appData based on state
			this.ResolveAppearance( UIElementButtonState.None, ref appData, ref propFlags, role, componentRole  );

			buttonInfo.MergeData( ref appData );

			bool hasFontData = appData.HasFontData;

			// update the cache if needed
			if ( this.cachedTextSize.IsEmpty ||
				cachedText != this.text ||
				hasFontData != cachedAppearance.HasFontData ||
				( hasFontData && EditorButtonInfo.IsFontDataDifferent( appData.FontData, cachedAppearance.FontData ) ) )
			{
				cachedText = this.text;
				FontData fontData = null;

				if ( appData.HasFontData )
					fontData = appData.FontData;

				// Calculate the text size 
				this.cachedTextSize = buttonInfo.MeasureString( fontData, this.text );

				this.cachedAppearance = appData;
			}

			return this.cachedTextSize;
		}
		#endregion CalculatePreferredSize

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

			this.OnClick(
			new EditorButtonEventArgs( this, parentAccessibleObject.Owner, parentAccessibleObject.OwnerContext ) );

		}
		#endregion //DoDefaultAction

		#region GetButtonStyleHelper
		internal UIElementButtonStyle GetButtonStyleHelper( UIElement editorButtonElem )
		{
			ComponentRole componentRole = editorButtonElem.GetComponentRole();
			UIRole uiRole = editorButtonElem.UIRole;
			UIElementButtonStyle elementButtonStyle = null == componentRole ? UIElementButtonStyle.Default : uiRole.GetButtonStyle(componentRole);
			return StyleUtilities.CalculateResolvedValue(componentRole, elementButtonStyle, ButtonStyle, UIElementButtonStyle.Default );
		}
		#endregion //GetButtonStyleHelper

		#endregion //Methods

		#region Events
        
		#region Click
		/// <summary>
		/// Provides an opportunity to perform any formatting when the user selects an embedded button.
		/// </summary>
		/// <remarks>
		/// <para class="body">The Click event of the EditorButton enables you to execute code when the user clicks on an embedded button. The Click event can be caused directly by the user selecting the button, or indirectly by some other method.</para>
		/// <para class="body">The EditorButtonEventArgs class inherits from System.EventArgs, and includes an EmbeddableEditorOwner and an object which provided as arguments to the Click event handler. The EmbeddableEditorOwner property represents the control which contains this instance of the EmbeddableEditorBase that owns the EditorButton. The Object property represents the context provided by the EmbeddableEditorOwner which contains this EmbeddableEditorBase.</para>
		/// <para class="body">The user can click on an embedded button while in edit mode. However, if the EmbeddableEditorBase instance has not entered edit mode, then the Click event will not fire until the EmbeddableEditorBase.EnterEditMode method has been called for this embeddable editor instance.</para>
		/// </remarks>
		public event EditorButtonEventHandler Click
		{
			add
			{
                if ( this.clickDelegate == null )
                    this.clickDelegate = value;
                else
                    this.clickDelegate = (EditorButtonEventHandler)System.Delegate.Combine( this.clickDelegate, value );
			}
			remove
			{
                if ( this.clickDelegate != null )
                    this.clickDelegate = (EditorButtonEventHandler)System.Delegate.Remove( this.clickDelegate, value );
			}
		}
		#endregion //Click

		#endregion //Events
	}
}
