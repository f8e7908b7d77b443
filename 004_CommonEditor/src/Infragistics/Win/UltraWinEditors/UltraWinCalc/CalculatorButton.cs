using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// A <see cref="CalculatorButton"/> object encapsulates the elements that make up a single
	/// button element in the <see cref="UltraCalculator"/> control.
	/// </summary>
	[ TypeConverter( typeof( CalculatorButton.CalculatorButtonTypeConverter ) ) ]
	public class CalculatorButton : Infragistics.Shared.KeyedSubObjectBase
	{
        /// <summary>
		/// Custom Type Converter for the <see cref="CalculatorButton"/> object. This is so we can open the serialized properties
		/// without the <see cref="UltraCalculator"/> source present.
		/// </summary>
		public sealed class CalculatorButtonTypeConverter : ExpandableObjectConverter
		{
			#region CanConvertTo
			/// <summary>
			/// Overriden. Returns whether this converter can convert an object to the given type.
			/// </summary>
			/// <param name="context">Context</param>
			/// <param name="destinationType">Destination type.</param>
			/// <returns>True if this converter can convert an object to the given type.</returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context,
				Type destinationType) 
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
			#endregion CanConvertTo

			#region ConvertTo
			/// <summary>
			/// Overriden. Converts the item to the destination type.
			/// </summary>
			/// <param name="context">Context</param>
			/// <param name="culture">Culture</param>
			/// <param name="value">Value</param>
			/// <param name="destinationType">Destination Type</param>
			/// <returns>An object of the destination type.</returns>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value, 
				Type destinationType) 
			{
				if (destinationType==null)
					throw new ArgumentNullException( Infragistics.Shared.SR.GetString("LE_V2_Exception_0") );

				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is CalculatorButton)
				{
					CalculatorButton button = (CalculatorButton)value;
					System.Reflection.ConstructorInfo cInfo = typeof(CalculatorButton).GetConstructor(new Type[] {typeof(int)});
					
					if (cInfo != null)
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(cInfo, new object[] {button.Index}, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
			#endregion ConvertTo
		}

		private int keyCode				 = 0;
		private int keyCodeAlternate	 = 0;

		private AppearanceHolder appearanceHolder;
		private AppearanceHolder hotTrackingAppearanceHolder;

		#region Eventual v2 - constructor without index

		/// <summary>
		/// Constructor for the <see cref="CalculatorButton"/> object. Not exposed for v1 where <see cref="CalculatorButton"/> objects
		/// cannot exist outside of the <see cref="UltraCalculator"/> object.
		/// </summary>
		/// <param name="Index">The index of the button in the old fixed array.</param>
		public CalculatorButton( int Index ) : this(true,
			GetBasicInitInfoFromIndex(Index).Text,
			Index,
			GetBasicInitInfoFromIndex(Index).Type,
			GetBasicInitInfoFromIndex(Index).KeyCode,
			GetBasicInitInfoFromIndex(Index).SecondaryKeyCode ) { }
		#endregion Eventual v2 - constructor without index

		
		/// <summary>
		/// Defaults for the button. Part 1. Basic Initialization Information.
		/// We'll need this stuff for the Collections editor and for the ResetButton methods.
		/// </summary>
		private CalculatorButtonType type;

		private bool						visible				= true;
		private int							index				= -1; // backwards compatibility
		private string						text				= "";

		/// <summary>
		/// Constructor for the <see cref="CalculatorButton"/> object. Not exposed in Infragistics V1,
		/// where <see cref="CalculatorButton"/> objects cannot be created outside the context of the 
		/// <see cref="UltraCalculatorManager"/> object.
		/// </summary>
		/// <param name="Visible">Whether the button will be visible.</param>
		/// <param name="Text">The text that appears in the button.</param>
		/// <param name="Index">The index of the button, for backwards compatibility with the old fixed array of buttons.</param>
		/// <param name="type"><see cref="CalculatorButtonType"/> of button.</param>
		/// <param name="keyCode"><see cref="System.Windows.Forms.Keys"/> for keydown to generate the primary click event.</param>
		/// <param name="keyCodeAlternate"><see cref="System.Windows.Forms.Keys"/> secondary keydown, for default behavior generates the same primary click event.</param>
		internal CalculatorButton ( bool Visible, string Text, int Index, CalculatorButtonType type, Keys keyCode, Keys keyCodeAlternate )
		{
			this.type	= type;

			this.visible = Visible;
			this.text = Text;
			this.index = Index;
			this.keyCode = (int) keyCode;
			this.keyCodeAlternate = (int) keyCodeAlternate;
		}

		internal CalculatorButton( string buttonKey, CalculatorButtonType type )
		{
			this.Key = buttonKey;
			this.type = type;
		}

		[ System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public CalculatorButtonType Type
		{
			get
			{
				return this.type;
			}

			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// The text of the button.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_CalculatorButton_P_Text"),
		Localizable(true), 
		System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
		]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
				NotifyPropChange( PropertyID.Text );
			}
		}

		/// <summary>
		/// Returns or sets the int value representing Keys enumeration for the button.
		/// Used for backwards compatibility with older versions. 
		/// The ResetKeyCode() of the button will set this property to the appropriate default for the button.
		/// </summary>
		[ Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
             ]
		public int KeyCodeValue
		{
			get
			{
				return this.keyCode;
			}
			set
			{
				this.keyCode = value;
			}
		}

		/// <summary>
		/// Returns or sets the keycode associated with the button. Invokes a pushbutton event when a user presses the enter key while focused for the button.
		/// <seealso cref="KeyCodeAlternate"/>
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_CalculatorButton_P_KeyCode"),
		System.ComponentModel.Editor( typeof( System.Windows.Forms.Design.ShortcutKeysEditor ), typeof(System.Drawing.Design.UITypeEditor) ),
 		TypeConverter( typeof (System.Windows.Forms.KeysConverter) ),
		System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public System.Windows.Forms.Keys KeyCode
		{
			get
			{
				return (System.Windows.Forms.Keys) this.keyCode;
			}
			set
			{
				this.keyCode = (int) value;
			}
		}

		/// <summary>
		/// Returns true if the key code has been changed from the default.
		/// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeKeyCode()
		{
			return ( this.keyCode != (int) CalculatorButton.GetBasicInitInfoFromIndex(index).KeyCode );		
		}

		/// <summary>
		/// Resets the key code to the default for the <see cref="CalculatorButton "/>
		/// <seealso cref="ShouldSerializeKeyCode"/>
		/// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetKeyCode()
		{
			if( this.ShouldSerializeKeyCode() )
			{
				this.keyCode		= (int) CalculatorButton.GetBasicInitInfoFromIndex(index).KeyCode;
				NotifyPropChange( PropertyID.KeyCode );
			}
		}

		/// <summary>
		/// Returns or sets the alternate int value representing a second key to generate the same button behavior.
		/// Used for backwards compatibility with older versions. 
		/// The ResetKeyCode() of the button will set this property to the appropriate default for the button.
		/// </summary>
		[ Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
             ]
		public int KeyCodeAlternateValue
		{
			get
			{
				return this.keyCodeAlternate;
			}
			set
			{
				this.keyCodeAlternate = value;
			}
		}

		/// <summary>
		/// Returns or sets the alternate keycode associated with the button. Invokes a pushbutton event when a user presses the enter key while focused for the button.
		/// <seealso cref="KeyCodeAlternate"/>
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_CalculatorButton_P_KeyCodeAlternate"),
		System.ComponentModel.Editor( typeof( System.Windows.Forms.Design.ShortcutKeysEditor ), typeof(System.Drawing.Design.UITypeEditor) ),
 		TypeConverter( typeof (System.Windows.Forms.KeysConverter) ),
        System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public System.Windows.Forms.Keys KeyCodeAlternate
		{
			get
			{
				return (System.Windows.Forms.Keys) this.keyCodeAlternate;
			}
			set
			{
				this.keyCodeAlternate = (int) value;
			}
		}

		/// <summary>
		/// Returns true if the key code has been changed from the default, for backwards compatibility.
		/// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeKeyCodeAlternate()
		{
			return ( this.keyCodeAlternate != (int) CalculatorButton.GetBasicInitInfoFromIndex(index).SecondaryKeyCode );		
		}

		/// <summary>
		/// Resets the alternate key code to the default for the <see cref="CalculatorButton "/>
		/// <seealso cref="ShouldSerializeKeyCode"/>
		/// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetKeyCodeAlternate()
		{
			if( this.ShouldSerializeKeyCodeAlternate() )
			{
				this.keyCodeAlternate		= (int) CalculatorButton.GetBasicInitInfoFromIndex(index).SecondaryKeyCode;
				NotifyPropChange( PropertyID.KeyCodeAlternate );
			}
		}

		/// <summary>
		/// Fixed index of the <see cref="CalculatorButton"/>, for backwards compatibility.
		/// In version2, the indexes go in sequence, so 0 will not be a valid index for instance because the textboxes are factored out 
		/// (time and date buttons were removed!) In version 1, you can use the index to do a statement like
		/// if ( UltraCalculatorManager1.Buttons[4].Selected = true ) { do stuff based on the 
		/// assumption that you know what any given button index is. This is no longer the case.
		/// You'll need to go based on either the <see cref="CalculatorButton.KeyCode"/> or the 
		/// <see cref="CalculatorButton.Key"/>.
		/// </summary>
		internal int Index
		{
			get	
			{
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}

		/// <summary>
		/// Specify True Visible if you want the button to be visible, false if you want it to be hidden, although part of a group.
		/// Part of a group under the collection.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_CalculatorButton_P_Visible"),
		System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
		]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
				NotifyPropChange( PropertyID.Visible );
			}
		}

		/// <summary>
		/// Appearance for the calculator button. Will apply to top and middle, unless HotTracking is overridden.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_CalculatorButton_P_Appearance"),
		System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
		]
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
				if( this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.appearanceHolder.Appearance = value;
					NotifyPropChange( PropertyID.Appearance );
				}
			}
		}

		/// <summary>
		/// Appearance for the calculator button when HotTracking is true. In version 1 the 'HotTracking'
		/// border for the calculator buttons was hardcoded. There was not even an option to turn it off.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_CalculatorButton_P_HotTrackingAppearance"),
		System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
		]
		public AppearanceBase HotTrackingAppearance
		{
			get
			{
				if ( this.hotTrackingAppearanceHolder == null )
				{
					this.hotTrackingAppearanceHolder = new AppearanceHolder();
					this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.hotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				if( this.hotTrackingAppearanceHolder == null ||
					!this.hotTrackingAppearanceHolder.HasAppearance ||
					value != this.hotTrackingAppearanceHolder.Appearance )
				{
					if( this.hotTrackingAppearanceHolder == null )
					{
						this.hotTrackingAppearanceHolder = new AppearanceHolder();
						this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.hotTrackingAppearanceHolder.Appearance = value;
					NotifyPropChange( PropertyID.Appearance );
				}
			}
		}

        private AccessibleObject accessibleObject;

        /// <summary>
        /// <para>Returns the accessibility object.</para>
        /// </summary>
        [ Browsable (false) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public  AccessibleObject AccessibilityObject
        {
            get
            {
                if( accessibleObject == null )
                {
                    accessibleObject = this.CreateAccessibilityInstance();
                }
                return accessibleObject;
            }
        }

        private String accessibleDescription;

        /// <summary>
        /// <para>Gets/Sets the accessible description of the button that is exposed by accessibility clients.</para>
        /// </summary>
        [ LocalizedCategory("LC_Accessibility"),
        LocalizedDescription("LD_CalculatorButton_P_AccessibleDescription"),
        DefaultValue( ( string ) null ),
		Localizable (true) ]
        public String AccessibleDescription
        {
            get
            {
                return this.accessibleDescription;
            }
            set
            {
                this.accessibleDescription = value;
            }
        }

        private String accessibleName;

        /// <summary>
        /// <para>Gets/Sets the accessible name of the button that is exposed by accessibility clients.</para>
        /// </summary>
        [ LocalizedCategory("LC_Accessibility"),
        LocalizedDescription("LD_CalculatorButton_P_AccessibleName"),
        DefaultValue( ( string ) null ),
		Localizable (true) ]
        public String AccessibleName
        {
            get
            {
                return this.accessibleName;
            }
            set
            {
                this.accessibleName = value;
            }
        }

		/// <summary>
		/// Indicates whether a property needs to be persisted.
		/// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		internal bool ButtonShouldSerialize
		{
			get
			{
				return  this.ShouldSerializeAppearance()			||
						this.ShouldSerializeHotTrackingAppearance()	||
						base.ShouldSerializeTag()					||
						this.ShouldSerializeType()					||
						this.ShouldSerializeText()					||
						this.ShouldSerializeVisible()				||
						this.ShouldSerializeKeyCode()				||
						this.accessibleDescription != null			||
						this.ShouldSerializeKeyCodeAlternate();
			}
		}

		/// <summary>
		/// Resets the Appearance to default
		/// </summary>
		/// <seealso cref="ResetHotTrackingAppearance"/>
		/// <seealso cref="ResetKey"/>
		/// <seealso cref="ResetType"/>
		/// <seealso cref="ResetText"/>
		/// <seealso cref="ResetVisible"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance() 
		{ 
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				NotifyPropChange( PropertyID.Appearance );
			}
		}

		/// <summary>
		/// Resets the HotTrackingAppearance to default
		/// </summary>
		/// <seealso cref="ResetAppearance"/>
		/// <seealso cref="ResetKey"/>
		/// <seealso cref="ResetType"/>
		/// <seealso cref="ResetText"/>
		/// <seealso cref="ResetVisible"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackingAppearance() 
		{ 
			if ( this.HasHotTrackingAppearance )
			{
				this.hotTrackingAppearanceHolder.Reset();
				NotifyPropChange( PropertyID.Appearance );
			}
		}

		/// <summary>
		/// Resets the ResetVisible back to the default.
		/// </summary>
		/// <seealso cref="ResetAppearance"/>
		/// <seealso cref="ResetHotTrackingAppearance"/>
		/// <seealso cref="ResetKey"/>
		/// <seealso cref="ResetType"/>
		/// <seealso cref="ResetText"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetVisible() 
		{ 
			if ( true != this.visible )
			{
				this.visible = true;
				NotifyPropChange( PropertyID.Visible );
			}
		}

		/// <summary>
		/// Resets the Text back to the default.
		/// </summary>
		/// <seealso cref="ResetAppearance"/>
		/// <seealso cref="ResetHotTrackingAppearance"/>
		/// <seealso cref="ResetKey"/>
		/// <seealso cref="ResetType"/>
		/// <seealso cref="ResetVisible"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetText() 
		{ 
			if ( this.ShouldSerializeText() )
			{
				this.text			= CalculatorButton.GetBasicInitInfoFromIndex(index).Text;
				NotifyPropChange( PropertyID.Text );
			}
		}

		/// <summary>
		/// Resets the key.
		/// </summary>
		/// <seealso cref="ResetAppearance"/>
		/// <seealso cref="ResetHotTrackingAppearance"/>
		/// <seealso cref="ResetType"/>
		/// <seealso cref="ResetText"/>
		/// <seealso cref="ResetVisible"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public override void ResetKey() 
		{
			if ( this.ShouldSerializeKey())
			{
				base.Key = CalculatorButton.GetBasicInitInfoFromIndex(index).Text;
			}
		}

		/// <summary>
		/// Resets the type to default
		/// </summary>
		/// <seealso cref="ResetAppearance"/>
		/// <seealso cref="ResetHotTrackingAppearance"/>
		/// <seealso cref="ResetKey"/>
		/// <seealso cref="ResetText"/>
		/// <seealso cref="ResetVisible"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetType()
		{
			if( this.ShouldSerializeType() )
			{
				this.type = CalculatorButton.GetBasicInitInfoFromIndex(index).Type;
			}

		}

		/// <summary>
		/// Indicates if Appearance property has been set.
		/// </summary>
		/// <seealso cref="ResetAppearance"/>
		/// <seealso cref="HasHotTrackingAppearance"/>
        [ Browsable (false) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				return ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Indicates if HotTrackingAppearance property has been set.
		/// </summary>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="ResetHotTrackingAppearance"/>
        [ Browsable (false) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHotTrackingAppearance
		{
			get
			{
				return ( null != this.hotTrackingAppearanceHolder 
						&& this.hotTrackingAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Indicates if Key should be persisted.  
		/// </summary>
		/// <returns></returns>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public override bool ShouldSerializeKey()
		{	// by overriding this method and returning true, this causes key to be written even if it is the same as someOwner.Key
			return true;
		}
		#region Any (AG-specific) method that has a corresponding Should - if you want to force serialization when certain other properties are set.

		/// <summary>
		/// Indicates if Appearance should be persisted.
		/// </summary>
		/// <returns></returns>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Indicates if HotTrackingAppearance should be persisted.
		/// </summary>
		/// <returns></returns>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeHotTrackingAppearance()
		{
			return this.HasHotTrackingAppearance && this.hotTrackingAppearanceHolder.ShouldSerialize();
		}
		#endregion Any (AG-specific) method that has a corresponding Should - if you want to force serialization when certain other properties are set.

		/// <summary>
		/// Returns true if Visible has been set to be serialized, i.e. has been changed from the default.
		/// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeVisible()
		{
			return ( false == this.visible );
		}

		/// <summary>
		/// Returns true if Text has been changed from the default.
		/// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeText()
		{
			return ( this.text != CalculatorButton.GetBasicInitInfoFromIndex(index).Text );		
		}

		/// <summary>
		/// Returns true if Type has been changed from the default.
		/// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeType()
		{
			return ( this.type != CalculatorButton.GetBasicInitInfoFromIndex(index).Type );
		}
		
		#region Resolve Appearance
		internal void ResolveAppearance( 
			CalculatorButtonUIElement element, 
			ref AppearanceData appData,
			ref AppearancePropFlags requestedProps )
		{
			AppStyling.ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( null != element ? element.UltraCalculator : null );
			AppStyling.UIRole role = null != element ? element.UIRole : null;

			// Call ResolveAppearance on the role before merging with ones from this 
			// button object.
			//
			if ( resOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Normal );

			if ( this.HasAppearance && resOrder.UseControlInfo )
			{
				this.appearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

				if ( AppearancePropFlags.Empty == requestedProps )
				    return;
			}

			// Resolve the button appearance from the UltraCalculator 
			// which in turn gets it from either the CalculatorButton_Middle or CalculatorButton_Top
			// depending upon the state of the button.
			//
			if ( resOrder.UseControlInfo )
				element.UltraCalculator.ResolveButtonAppearance( ref appData, ref requestedProps, false );

			// Call ResolveAppearance on the role after merging with ones from this 
			// button object.
			//
			if ( resOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Normal );

			// Resolve the button appearance defaults from the UltraCalculator and also
			// set the base colors and alignments and other appearance settings.
			// 
			element.UltraCalculator.ResolveButtonAppearanceDefaults( ref appData, ref requestedProps );

			// Set a few base colors and other appearance settings.
			//
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = CalculatorButton.GetBasicInitInfoFromIndex(Index).ForeColor;
				requestedProps &= (~AppearancePropFlags.ForeColor);
			}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Center;
				requestedProps &= (~AppearancePropFlags.TextHAlign );
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps &= (~AppearancePropFlags.TextVAlign );
			}
		}

		internal void ResolveHotTrackingAppearance( 
			CalculatorButtonUIElement element, 
			ref AppearanceData appData,
			ref AppearancePropFlags requestedProps )
		{
			AppStyling.ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( null != element ? element.UltraCalculator : null );
			AppStyling.UIRole role = null != element ? element.UIRole : null;

			// Call ResolveAppearance on the role before merging with ones from this 
			// button object.
			//
			if ( resOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.HotTracked );

			if ( this.HasHotTrackingAppearance && resOrder.UseControlInfo )
			{
				this.hotTrackingAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

				if ( AppearancePropFlags.Empty == requestedProps )
				    return;
			}

			// Resolve the button appearance from the UltraCalculator 
			// which in turn gets it from either the CalculatorButton_Middle or CalculatorButton_Top
			// depending upon the state of the button.
			//
			element.UltraCalculator.ResolveHotTrackingAppearance( ref appData, ref requestedProps );

			// Call ResolveAppearance on the role after merging with ones from this 
			// button object.
			//
			if ( resOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.HotTracked );
		}

		static CalculatorButton( )
		{
		}


		#region Basic Initialization Information
        
        internal static CalculatorButtonInitializationInfo GetBasicInitInfoFromIndex( 
			int index ) 
		{
			if ( items == null )
			{
				CalculatorButtonInitializationInfo[] itemsLocal = new CalculatorButtonInitializationInfo[ 35 ];

				itemsLocal[ 0 ]	= new CalculatorButtonInitializationInfo(  ( Keys.L | Keys.Control ),
					Keys.None, "MC", CalculatorButtonType.ActionButton, Color.Red );

				itemsLocal[ 1 ]	= new CalculatorButtonInitializationInfo( ( Keys.R | Keys.Control ),
					Keys.None, "MR", CalculatorButtonType.ActionButton, Color.Red );

				itemsLocal[ 2 ]	= new CalculatorButtonInitializationInfo( ( Keys.M | Keys.Control ),
					Keys.None, "MS", CalculatorButtonType.ActionButton , Color.Red );

				itemsLocal[ 3 ]	= new CalculatorButtonInitializationInfo(  ( Keys.P | Keys.Control ),
					Keys.None, "M+", CalculatorButtonType.ActionButton , Color.Red );

				itemsLocal[ 4 ]	= new CalculatorButtonInitializationInfo(  Keys.D7,
					Keys.NumPad7, "7", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 5 ]	= new CalculatorButtonInitializationInfo(  Keys.D4,
					Keys.NumPad4, "4", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 6 ]	= new CalculatorButtonInitializationInfo( Keys.D1,
					Keys.NumPad1, "1", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 7 ]	= new CalculatorButtonInitializationInfo( Keys.D0,
					Keys.NumPad0, "0", CalculatorButtonType.Numeric, Color.Blue );			

				itemsLocal[ 8 ]	= new CalculatorButtonInitializationInfo( Keys.D8,
					Keys.NumPad8, "8", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 9 ]	= new CalculatorButtonInitializationInfo( Keys.D5,
					Keys.NumPad5, "5", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 10 ]	= new CalculatorButtonInitializationInfo( Keys.D2,
					Keys.NumPad2, "2", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 11 ]	= new CalculatorButtonInitializationInfo( Keys.F9,
					Keys.None, "+/-", CalculatorButtonType.OperatorImmediateAction , Color.Blue );

				itemsLocal[ 12 ]	= new CalculatorButtonInitializationInfo( Keys.D9,
					Keys.NumPad9, "9", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 13 ]	= new CalculatorButtonInitializationInfo( Keys.D6,
					Keys.NumPad6, "6", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 14 ]	= new CalculatorButtonInitializationInfo( Keys.D3,
					Keys.NumPad3, "3", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 15 ]	= new CalculatorButtonInitializationInfo( Keys.Decimal,
					Keys.OemPeriod, ".", CalculatorButtonType.Numeric, Color.Blue );

				itemsLocal[ 16 ]	= new CalculatorButtonInitializationInfo( Keys.OemQuestion,
	                Keys.Divide, "/", CalculatorButtonType.Operator, Color.Red );

				// backwards-stupid spacing added to key code to get around bug in version 1
				itemsLocal[ 17 ]	= new CalculatorButtonInitializationInfo( Keys.Back| Keys.ShiftKey | Keys.Space | Keys.Shift,
					Keys.Multiply, "*", CalculatorButtonType.Operator, Color.Red );

				itemsLocal[ 18 ]	= new CalculatorButtonInitializationInfo( Keys.OemMinus,
					Keys.Subtract, "-", CalculatorButtonType.Operator, Color.Red );

				itemsLocal[ 19 ]    = new CalculatorButtonInitializationInfo( Keys.LButton | Keys.RButton | Keys.Back | Keys.ShiftKey | Keys.Space | Keys.F17 | Keys.Shift,
					Keys.Add, "+", CalculatorButtonType.Operator, Color.Red );			

				itemsLocal[ 20 ]	= new CalculatorButtonInitializationInfo( Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Shift,
					Keys.None, "sqrt", CalculatorButtonType.OperatorImmediateAction , Color.Blue );

				itemsLocal[ 21 ]	= new CalculatorButtonInitializationInfo( Keys.LButton | Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Shift,
					Keys.None, "%", CalculatorButtonType.OperatorImmediateAction , Color.Blue );

				itemsLocal[ 22 ]	= new CalculatorButtonInitializationInfo( Keys.R, 
					Keys.None, "1/x", CalculatorButtonType.OperatorImmediateAction , Color.Blue );

				itemsLocal[ 23 ]	= new CalculatorButtonInitializationInfo( Keys.Return,
					Keys.Oemplus, "=", CalculatorButtonType.OperatorPerformPendingCalculations , Color.Red );

				// "Note" - The ID's are slightly out of order for the following, so use key.

				itemsLocal[ 24 ]	= new CalculatorButtonInitializationInfo( Keys.F1 | Keys.Shift,
					Keys.None, "C1", CalculatorButtonType.ActionButton , Color.Blue );	//ID = 31

				itemsLocal[ 25 ]	= new CalculatorButtonInitializationInfo( Keys.F2 | Keys.Shift,
					Keys.None, "C2", CalculatorButtonType.ActionButton , Color.Blue );	//ID = 32

				itemsLocal[ 26 ]	= new CalculatorButtonInitializationInfo( Keys.F15,
					Keys.None, "C3", CalculatorButtonType.ActionButton , Color.Blue );	//ID = 33

				itemsLocal[ 27 ]	= new CalculatorButtonInitializationInfo( Keys.F16,
					Keys.None, "C4", CalculatorButtonType.ActionButton , Color.Blue );	//ID = 34

				itemsLocal[ 28 ]	= new CalculatorButtonInitializationInfo( Keys.F13,
					Keys.None, "C5", CalculatorButtonType.ActionButton , Color.Blue );	//ID = 35

				itemsLocal[ 29 ]	= new CalculatorButtonInitializationInfo( Keys.F14,
					Keys.None, "C6", CalculatorButtonType.ActionButton , Color.Blue );	//ID = 36

				itemsLocal[ 30 ]	= new CalculatorButtonInitializationInfo( Keys.F15,
					Keys.None, "C7", CalculatorButtonType.ActionButton , Color.Blue );	//ID = 37

				itemsLocal[ 31 ]	= new CalculatorButtonInitializationInfo( Keys.F16,
					Keys.None, "C8", CalculatorButtonType.ActionButton , Color.Blue );	//ID = 38

				// end of "Note"

				itemsLocal[ 32 ]	= new CalculatorButtonInitializationInfo( Keys.Back,
					Keys.None, "Backspace", CalculatorButtonType.ActionButton , Color.Red );

				itemsLocal[ 33 ]	= new CalculatorButtonInitializationInfo( Keys.Delete,
					Keys.None, "CE", CalculatorButtonType.ActionButton , Color.Red );

				itemsLocal[ 34 ]	= new CalculatorButtonInitializationInfo( Keys.Escape,
					Keys.None, "C", CalculatorButtonType.ActionButton , Color.Red );

				items = itemsLocal;
			}

			return items[ index ];
		}

		// items[] array for basic button caption, type, and keycode initialization values.

        /// <summary>
        /// backing field for Items
        /// </summary>
        static CalculatorButtonInitializationInfo[] items;

		#endregion Basic Initialization Information

		#region ResetAll
		internal void ResetAll() 
		{
			this.ResetAppearance();
			this.ResetHotTrackingAppearance();
			this.ResetKey();
			this.ResetTag();
			this.ResetText();
			this.ResetVisible();
			this.ResetKeyCode();
			this.ResetKeyCodeAlternate();

			this.accessibleDescription = null;
		}
		#endregion ResetAll

		#endregion ResolveAppearance

		#region ToString override

		/// <summary>
		/// Returns string representation of this CalculatorButton which is the Text of the button or the Key if the Text is empty.
		/// </summary>
		public override string ToString()
		{
			if ( this.Text != String.Empty )
				return "Text = " + this.Text;

			if ( this.Key != String.Empty )
				return "Key = " + this.Key;

			return "Index = " + this.Index.ToString();
		}

		#endregion ToString override

		#region OnSubObjectPropChanged

		/// <summary>
		/// Handler for property changes of the subobjects this object holds.
		/// </summary>
		/// <param name="propChange">PropChangeInfo which contains information as to which
		/// subobject change and the property that caused the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// a property of a subobject has changed
			// generate our own PropChange notification of the collection
			this.NotifyPropChange( PropertyID.SubObject, propChange );
		}			


		#endregion OnSubObjectPropChanged

        #region AccessibilityInstance

        /// <summary>
        /// <para>Overridable method that allows derived classes to create their own instance of an accessibility object. This method gets called once the first time the AccessibilityObject is
        /// requested.</para>
        /// </summary>
        protected virtual AccessibleObject CreateAccessibilityInstance()
        {
            return new CalculatorButtonAccessibleObject( this ).AccessibleObject;
        }

        /// <summary>
        /// An <see cref="AccessibleObject"/> for the calculator button.
        /// </summary>
        public class CalculatorButtonAccessibleObject : AccessibleObjectWrapper
        {
            private CalculatorButton button;

            /// <summary>
            /// Initializes a new instance of the CalculatorButtonAccessibleObject object.
            /// </summary>
            /// <param name="button">The calculator button</param>
            public CalculatorButtonAccessibleObject( CalculatorButton button )
                : base()
            {
                this.button = button;
            }

            /// <summary>
            /// Returns the associated calculator button.
            /// </summary>
            public CalculatorButton Button
            {
                get
                {
                    return this.button;
                }
            }

            /// <summary>
            /// Returns the associated calculator.
            /// </summary>
            public UltraCalculator Calculator
            {
                get
                {
                    CalculatorButtonCollection buttonsCollection = this.Button.PrimaryCollection as CalculatorButtonCollection;

                    if ( null == buttonsCollection )
                        return null;

                    return buttonsCollection.Control;
                }
            }

            /// <summary>
            /// Returns the associated calculator-button ui-element.
            /// </summary>
            public Infragistics.Win.UIElement UIElement
            {
                get
                {
                    UltraCalculator calculator = this.Calculator;

                    if ( calculator != null && !calculator.IsDisposed )
                        return calculator.UIElement.GetDescendant( typeof( CalculatorButtonUIElement ), this.Button );

                    return null;
                }
            }

            /// <summary>
            /// Returns the control used for marshaling.
            /// </summary>
            protected override Control GetMarshallingControl()
            {
                return this.Calculator;
            }

            /// <summary>
            /// Returns the parent of the object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    if ( this.Calculator != null )
                        return this.Calculator.AccessibilityObject;

                    return null;
                }
            }

            /// <summary>
            /// Returns the role of the object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.PushButton;
                }
            }

            /// <summary>
            /// Returns or sets the name of the object.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if ( name == null )
                    {
                        if ( this.Button.AccessibleName != null )
                            name = this.Button.AccessibleName;
                        else
                            name = Infragistics.Win.Utilities.StripMnemonics( this.Button.Text );
                    }

                    return name;
                }

                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// Returns or sets a string representing the shortcut key for this object.
            /// </summary>
            public override string KeyboardShortcut
            {
                get
                {
                    return Infragistics.Win.Utilities.GetLocalizedKeyString( this.Button.KeyCode );
                }
            }

            /// <summary>
            /// Returns the state of the object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    CalculatorButton button = this.Button;
                    Infragistics.Win.UIElement element = null;
                    UltraCalculator ctl = this.Calculator;

                    if ( !button.Visible || ( ctl != null && !ctl.IsButtonVisible( button ) ) )
                        state |= AccessibleStates.Invisible;
                    else
                    {
                        element = this.UIElement;
                        if ( null == element || element.ClipRect.IsEmpty )
                            state |= AccessibleStates.Invisible;
                    }

                    if ( element != null && !element.Enabled )
                        state |= AccessibleStates.Unavailable;
                    else if ( ( state & AccessibleStates.Invisible ) != 0 )
                        state |= AccessibleStates.Unavailable;
                    else
                    {
                        ButtonUIElementBase buttonEl = element as ButtonUIElementBase;

                        if ( buttonEl != null )
                        {
                            if ( buttonEl.IsMouseDownAndOver )
                                state |= AccessibleStates.Pressed;
                            else if ( buttonEl.IsMouseOver )
                                state |= AccessibleStates.HotTracked;
                        }
                    }

                    return state;
                }
            }

            /// <summary>
            /// Returns the description of the default action.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return Infragistics.Shared.SR.GetString( "AccessibleActionCalculatorButtonPush" );
                }
            }

            /// <summary>
            /// Performs the object's default action.
            /// </summary>
            public override void DoDefaultAction()
            {
                UltraCalculator ctl = this.Calculator;

                if ( ctl != null )
                    ctl.PushButton( this.Button );
            }

            /// <summary>
            /// Returns the number of children that belong to the object.
            /// </summary>
            public override int GetChildCount()
            {
                return 0;
            }

            /// <summary>
            /// Navigates to another object.
            /// </summary>
            /// <param name="navdir">An AccessibleNavigation that indicates in which direction to navigate.</param>
            /// <returns>An AccessibleObject that represents the navigation destination. If this method is unable to navigate to another
            /// object, it returns null.</returns>
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                switch ( navdir )
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        if ( this.Calculator != null )
                            return this.Calculator.NavigateChildren( navdir, this.Button );
                        break;

                    default:
                        return base.Navigate( navdir );
                }

                return null;
            }

            /// <summary>
            /// Returns the bounding rectangle of the object.
            /// </summary>
            public override System.Drawing.Rectangle Bounds
            {
                get
                {
                    Infragistics.Win.UIElement element = this.UIElement;
                    Control ctl = null == element ? null : element.Control;

                    if ( ctl != null && !ctl.IsDisposed && !ctl.Disposing )
                        return ctl.RectangleToScreen( element.Rect );

                    return Rectangle.Empty;
                }
            }
        }

        #endregion // AccessibilityInstance
    }
}
