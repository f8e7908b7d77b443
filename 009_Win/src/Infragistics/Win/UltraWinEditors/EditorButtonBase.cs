namespace Infragistics.Win.UltraWinEditors
{
	#region Using directives

	using System;
	using Infragistics.Win;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using Infragistics.Shared;

	#endregion //Using directives

	/// <summary>
	/// The base class that supplies button behavior for an editor.
	/// </summary>
	[TypeConverter(typeof(EditorButtonBase.EditorButtonBaseConverter))]
	public abstract class EditorButtonBase : KeyedSubObjectBase, ICloneable
	{
		#region Member Variables

		private const int WidthDefault = 0;

		private bool enabled = true;
		private bool visible = true;
		private AppearanceHolder appearanceHolder;
		private AppearancesCollection appearances;
		private EmbeddableEditorBase editor;
		private int width;
		private System.Drawing.Size preferredSize;
		private string accessibleName;
		private string accessibleDescription;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of EditorButtonBase
		/// </summary>
		protected EditorButtonBase()
		{
		}

		/// <summary>
		/// Initializes a new instance of EditorButtonBase with a key
		/// </summary>
		/// <param name="key">A descriptive string that can be used as an
		/// identifier for this instance</param>
		protected EditorButtonBase(string key)
			: base(key)
		{

		}
		#endregion // Constructor

		#region Properties

		#region Public

		#region Appearance

		/// <summary>
		/// Gets or sets the appearance which will be used by the button.
		/// </summary>
		/// <value>An <see cref="AppearanceBase"/> instance.</value>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_EditorButtonBase_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange(EditorButtonPropertyId.Appearance);
				}
			}
		}
		/// <summary>
		/// Returns or sets whether the Appearance property has been set.
		/// </summary>
		/// <value>If true returns true</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				if (this.appearanceHolder != null)
					return this.appearanceHolder.HasAppearance;
				else
					return false;
			}
		}
		/// <summary>
		/// Indicates whether the selector's <see cref="Appearance"/> has been set.
		/// </summary>
		/// <returns>True if the appearance has been set.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance()
		{
			if (this.HasAppearance)
				return this.appearanceHolder.ShouldSerialize();
			else
				return false;
		}
		/// <summary>
		/// Resets the <see cref="Appearance"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange(EditorButtonPropertyId.Appearance);
			}
		} 
		#endregion //Appearance

		#region Appearances

		/// <summary>
		/// Gets or sets the collection of <see cref="Infragistics.Win.AppearanceBase"/> instances for the EditorButtonBase instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppearancesCollection Appearances
		{
			get
			{
				return this.appearances;
			}
			set
			{
				if (value == this.appearances)
					return;

				this.appearances = value;
				this.InitializeAppearances();

				this.NotifyPropChange(EditorButtonPropertyId.Appearances);
			}
		}

		#endregion //Appearances

		#region Editor

		/// <summary>
		/// Returns the editor that this button is associated with
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		} 

		#endregion //Editor

		#region Enabled

		/// <summary>
		/// Returns/sets whether the EditorButtonBase is enabled.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_EditorButtonBase_P_Enabled")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;
				this.NotifyPropChange(EditorButtonPropertyId.Enabled);
			}
		}

		#endregion // Enabled

		#region Visible

		/// <summary>
		/// Returns/sets whether the button is visible. See also <see cref="Width"/>.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_EditorButtonBase_P_Visible")]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if (this.visible == value)
					return;

				this.visible = value;
				this.NotifyPropChange(EditorButtonPropertyId.Visible);
			}
		}
		#endregion //Visible

		#region Width

		/// <summary>
		/// Returns/sets the (preferred) width of the button. See also <see cref="Visible"/> and <see cref="WidthResolved"/>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(WidthDefault)]
		[LocalizedDescription("LD_EditorButtonBase_P_Width")]
		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				if (this.width == value)
					return;

				if (value < 0)
					throw new ArgumentOutOfRangeException("value", value, "The 'Width' property must be at least 0.");

				this.width = value;

				this.NotifyPropChange(EditorButtonPropertyId.Width);
			}
		}

		/// <summary>
		/// Returns the 'resolved' width of the button, this is the same as <see cref="Width"/> unless it is zero, in which case it returns the preferred width that <see cref="CachePreferredSize(EmbeddableEditorOwnerBase, object)"/> had previously calculated. Note that AutoSize is not taken into account in this property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int WidthResolved
		{
			get
			{
				if (this.width > 0)
					return this.width;

				return this.preferredSize.Width;
			}
		}

		#endregion // Width

		#region AccessibleName

		/// <summary>
		/// Returns/sets the string that will be returned when the AccessibleObject.Name property is accessed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The AccessibleObject.Name is verbose description that is used by accessibility aids to identify the object. 
		/// This is the string that is returned to accessibility client applications (such as screen readers) 
		/// when they read this object's Name property. 
		/// </p>
		/// <p class="body">
		/// This property should be set to a string that describes what the object is. For example an 'X' button that 
		/// closes the dropdown might have an AccessibleName of 'Close Dropdown'. 
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Accessibility")]
		[Localizable(true)]
		[LocalizedDescription("LD_EditorButtonBase_P_AccessibleName")]
		[DefaultValue(null)]
		public string AccessibleName
		{
			get
			{
				return this.accessibleName;
			}
			set
			{
				if (String.Compare(value, this.accessibleName) == 0)
					return;

				this.accessibleName = value;
				this.NotifyPropChange(EditorButtonPropertyId.AccessibleName);
			}
		}

		#endregion // AccessibleName

		#region AccessibleDescription

		/// <summary>
		/// Returns/sets the string that will be returned when the AccessibleObject.Description property is accessed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The AccessibleObject.Description is verbose description that is used by accessibility aids to identify the object. 
		/// This is the string that is returned to accessibility client applications (such as screen readers) 
		/// when they read this object's Description property. 
		/// </p>
		/// <p class="body">
		/// This property should be set to a string that describes what the object is. For example an 'X' button that 
		/// closes the dropdown might have an AccessibleDescription of 'Close Dropdown'. 
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Accessibility")]
		[Localizable(true)]
		[DefaultValue(null)]
		[LocalizedDescription("LD_EditorButtonBase_P_AccessibleDescription")]
		public string AccessibleDescription
		{
			get
			{
				return this.accessibleDescription;
			}
			set
			{
				if (String.Compare(value, this.accessibleDescription) == 0)
					return;

				this.accessibleDescription = value;
				this.NotifyPropChange(EditorButtonPropertyId.AccessibleDescription);
			}
		}

		#endregion // AccessibleDescription

		#endregion // Public

		#region Protected

		/// <summary>
		/// Called when the default action on the button's AccessibleObject is about to be performed. By default this returns null. Subclasses must override this to support actions like Expand/Collapse to allow assistive technologies to perform the action on this object.
		/// </summary>
		/// <param name="button">The button's AccessibleObject. In this case the Default Action corresponds the checked state of a <see cref="CheckButton"/>. The AccessibleObject.CheckState property can be used to determine the current state and return the appropriate string for the DefaultAction.</param>
		/// <returns>A string representing the default action. The string should be localized.</returns>
		protected virtual string GetDefaultAction(AccessibleObject button)
		{
			return null;
		}

		/// <summary>
		/// Returns a string identifying the ui-role of the button. If the button is associated with an <see cref="EmbeddableEditorOwnerBase"/> this is used to determine the <see cref="Infragistics.Win.AppStyling.UIRole"/> that is applied to the component. Internally the UltraEditor control uses these strings in the 'EmbeddableButton' role. See the topic <a href="UltraWinEditors">Using UIRoles to Customize the UltraEditor</a> for more information.
		/// </summary>
		protected internal virtual string UIRoleName { get { return "EditorButton"; } }

		/// <summary>
		/// This method is invoked when this object is being disposed. Derived classes should override this method to perform any necessary cleanup. Note: The base class will still be disposed if the derived implementation throws an exception.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			this.appearances = null;

			base.OnDispose();
		}

		/// <summary>
		/// This method is invoked when a property of a subobject has changed. This may occur when appearance properties change for example.
		/// </summary>
		/// <param name="propChange">The <see cref="Infragistics.Shared.PropChangeInfo"/> structure describes the change that occurred and contains a reference to the subobject that triggered the change. If the PropChangeInfo does not contain the type of change that occurred, the subobject may be queried.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// anytime appearance changes, just forward the info out
			//
			if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
				this.NotifyPropChange(EditorButtonPropertyId.Appearance, propChange);

			base.OnSubObjectPropChanged(propChange);
		}

		/// <summary>
		/// Used to determine if a key is an input key or a regular key.
		/// </summary>
		/// <param name="keyData">The key to process.</param>
		/// <returns>True if the key is an input key otherwise False.</returns>
		protected internal virtual bool IsInputKey(Keys keyData)
		{
			return false;
		}
		/// <summary>
		/// Used to handle a key being pressed down.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> that has key pressed information.</param>
		protected internal virtual void ProcessKeyDown(KeyEventArgs e)
		{
		}
		/// <summary>
		/// Used to handle a key being released.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> that has key pressed information.</param>
		protected internal virtual void ProcessKeyUp(KeyEventArgs e)
		{
		}
		/// <summary>
		/// This method is invoked when the <see cref="EditorButtonBase"/> is initialized. It is invoked <i>after</i> Appearances property is set. 
		/// </summary>
		protected virtual void InitializeAppearances()
		{
			if (this.appearanceHolder != null)
				this.appearanceHolder.Collection = this.Appearances;
		}

		/// <summary>
		/// Copies the properties from the specified EditorButtonBase instance to this one.
		/// </summary>
		protected internal virtual void InitializeFrom(EditorButtonBase button)
		{
			if (button == null)
				return;

			if (button.HasAppearance)
			{
				// access the Appearance property so it is created if it isn't already
				//
				AppearanceBase appearance = this.Appearance;

				this.appearanceHolder.InitializeFrom(button.appearanceHolder);
			}
			else
				ResetAppearance();

			this.appearances = button.appearances;
			this.enabled = button.enabled;
			this.tagValue = button.tagValue;
			this.visible = button.visible;
			this.width = button.width;
			this.Key = button.Key;
			this.tagValue = button.tagValue;
		}

		/// <summary>
		/// Initializes the editor associated with this button
		/// </summary>
		/// <param name="editor">The <see cref="EmbeddableEditorBase"/> object.</param>
		protected internal virtual void InitializeEditor(EmbeddableEditorBase editor)
		{
			this.editor = editor;
		}

		#endregion // Protected

		#region Private Instance

		internal void CachePreferredSize(EditorButtonInfo buttonInfo)
		{
			this.preferredSize = this.CalculatePreferredSize(buttonInfo);
		}

		#endregion // Private Instance

		#endregion // Properties

		#region Methods

		#region Public Methods

		#region ToString

		/// <summary>
		/// Returns a text representation of the instance.
		/// </summary>
		/// <returns>A String containing the name of the type.</returns>
		public override string ToString()
		{
			return this.GetType().Name;
		}

		#endregion // ToString

		#region GetRole

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> that will be used by the button for styling purposes.
		/// </summary>
		/// <param name="owner">The owner of the editor the button belongs to.</param>
		/// <param name="ownerContext">Context of the owner initiating the request.</param>
		/// <returns>The role of the button, or null if there is no owner.</returns>
		public virtual Infragistics.Win.AppStyling.UIRole GetRole( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( owner == null )
				return null;

			return Infragistics.Win.AppStyling.StyleUtilities.GetRole( owner, ownerContext, this.UIRoleName );
		}

		#endregion // GetRole

		#endregion // Public Methods

		#region Protected Methods

		#region CreateInstanceDescriptor

		/// <summary>
		/// This method is used by the default TypeConverter and creates an instance descriptor
		/// that can be used to reconstruct this instance at runtime.
		/// </summary>
		protected abstract InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context);

		#endregion // CreateInstanceDescriptor

		#region CalculatePreferredSize

		/// <summary>
		/// This method is invoked to calculate and return the preferred size of the effects of this button.
		/// </summary>
		/// <param name="buttonInfo">The <see cref="EditorButtonInfo"/> structure holding contextual information for the calculation</param>
		protected abstract System.Drawing.Size CalculatePreferredSize(EditorButtonInfo buttonInfo);

		#endregion // CalculatePreferredSize

		#region CachePreferredSize

		/// <summary>
		/// Calculates the Preferred Size for the Button. The cached width can be accessed via the <see cref="WidthResolved"/> property.
		/// </summary>
		/// <param name="owner">The owner of the editor the button belongs to.</param>
		/// <param name="ownerContext">Context of the owner initiating the request.</param>
		protected internal void CachePreferredSize(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			using ( EditorButtonInfo buttonInfo = new EditorButtonInfo( owner, ownerContext ) )
				this.CachePreferredSize( buttonInfo );
		}

		#endregion // CachePreferredSize

		#region CreateUIElement

		/// <summary>
		/// Creates and synchronizes the ui element associated with the button.
		/// </summary>
		/// <param name="previousElement">The previous ui element that was applicable for the button.</param>
		/// <param name="parentElement">The parent ui element.</param>
		/// <returns>A new instance of an element which derives from ButtonUIElementBase or a previous element if it can be synchronized.</returns>
		protected internal abstract UIElement CreateUIElement(UIElement previousElement, UIElement parentElement);

		#endregion // CreateUIElement				

		#region UIElementType

		/// <summary>
		/// Used by the UIElement creation to check and see if a the previous element is of an appropriate type.
		/// </summary>
		protected internal abstract System.Type UIElementType { get; }

		#endregion   // UIElementType

		#region Clone

		/// <summary>
		/// Creates a copy of the instance
		/// </summary>
		/// <returns>A new instance of the button.</returns>
		public abstract object Clone();

		#endregion // Clone		

		#region CreateAccessibilityInstance

		/// <summary>
		/// Called by the accessibility infrastructure to return the AccessibilityObject for this instance. This is protected so specific Editor buttons can override this.
		/// </summary>
		/// <returns>An <see cref="EditorButtonBaseAccessibleObject"/> instance representing the button.</returns>
		protected internal virtual AccessibleObject CreateAccessibilityInstance(EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent)
		{
			return new EditorButtonBaseAccessibleObject(parent, this).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

		#region DoDefaultAction

		/// <summary>
		/// Called by the accessibility infrastructure to invoke the DefaultAction if the CanPerformDefaultAction is true and DefaultAction is not null. This is protected so specific Editor buttons can override this.
		/// </summary>
		/// <param name="button">The button's AccessibleObject.</param>
		protected virtual void DoDefaultAction( AccessibleObject button )
		{
		}

		#endregion // DoDefaultAction

		#region AccessibleRole

		/// <summary>
		/// Called by the accessibility infrastructure to return the AccessibilityObject.Role for the button. Subclasses must override this to return the value appropriate to the button type.
		/// </summary>
		protected abstract AccessibleRole AccessibleRole { get; }

		#endregion // AccessibleRole

		#endregion // Protected Methods

		#endregion // Methods

		#region Nested Classes
		#region EditorButtonBaseConverter

        /// <summary>
        /// A <see cref="TypeConverter"/> that converts an <see cref="EditorButtonBase"/> instance to an <see cref="InstanceDescriptor"/> so that it can be serialized and later recreated.
        /// </summary>
        public class EditorButtonBaseConverter : ExpandableObjectConverter
        {
			/// <summary>
			/// Returns whether this converter can convert an object of the given type to the type of this converter. (Overrides 'CanConvertTo(ITypeDescriptorContext, Type).'
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof(InstanceDescriptor) )
					return true;
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information. (Overrides 'ConvertTo(ITypeDescriptorContext, CultureInfo, Object, Type).'
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value to.</param>
			/// <returns>Returns the converted object if successful, otherwise raises an exception.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_0") );

				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is EditorButtonBase )
				{
					InstanceDescriptor id = ((EditorButtonBase)value).CreateInstanceDescriptor( context );

					if ( id != null )
						return id;
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //EditorButtonBaseConverter

		#region EditorButtonBaseAccessibleObject
		/// <summary>
		/// A class that derives from AccessibleObject. Subclasses can derive from this to implement new AccessibleObjects for editor buttons.
		/// </summary>
		protected internal class EditorButtonBaseAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
		{
			System.WeakReference btnReference;

			/// <summary>
			/// Initializes a new <see cref="EditorButtonBaseAccessibleObject"/>
			/// </summary>
			/// <param name="parent">The accessible object of the editor.</param>
			/// <param name="button">The button this object represents.</param>
			public EditorButtonBaseAccessibleObject( EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent, EditorButtonBase button )
				: base(parent)
			{
				this.btnReference = new WeakReference(button);
			}

			/// <summary>
			/// Gets the accessible Role. This is determined by the editor button type.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return this.Button.AccessibleRole; }
			}

			/// <summary>
			/// Gets a bitmapped value that indicates the state of the button.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
					EditorButtonBase button = this.Button;

					if ( button == null )
						return state | AccessibleStates.Unavailable;

					if ( button.Visible == false )
					{
						state |= AccessibleStates.Invisible;
					}
					else
					{
						UIElement element = this.UIElement;
						if ( element == null || element.Rect.IsEmpty )
						{
							state |= AccessibleStates.Invisible;
						}
						else if ( element is ButtonUIElementBase )
						{
							ButtonUIElementBase buttonElement = element as ButtonUIElementBase;
							if ( buttonElement.IsMouseDownAndOver )
								state |= AccessibleStates.Pressed;
							else if ( buttonElement.IsMouseOver )
								state |= AccessibleStates.HotTracked;

							if ( buttonElement.ButtonType == UIElementButtonType.Toggle )
							{
								if ( buttonElement.CheckState == CheckState.Checked )
									state |= AccessibleStates.Checked;
								else if ( buttonElement.CheckState == CheckState.Indeterminate )
									state |= AccessibleStates.Mixed;
							}
						}
					}

					if ( button.Enabled == false )
					{
						state |= AccessibleStates.Unavailable;
					}
					else
					{
						AccessibleStates parentState = this.Parent.State;

						if ( ( parentState & AccessibleStates.ReadOnly ) != 0 )
							state |= AccessibleStates.ReadOnly;

						if ( ( parentState & AccessibleStates.Unavailable ) != 0 )
							state |= AccessibleStates.Unavailable;
					}

					return state;
				}
			}

			/// <summary>
			/// Gets or sets the accesible name.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( name == null )
						name = this.Button.AccessibleName;

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets a string representing the default action for the button. This is determined by calling <see cref="EditorButtonBase.GetDefaultAction"/>.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return this.Button.GetDefaultAction( this.AccessibleObject );
				}
			}

			/// <summary>
			/// If the string returned by the DefaultAction property is non-null, this calls the <see cref="EditorButtonBase.DoDefaultAction"/>.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.Button.DoDefaultAction( this.AccessibleObject );
			}

			/// <summary>
			/// Returns true if the button is enabled otherwise it delegates to the base class' implementation.
			/// </summary>
			protected override bool CanPerformDefaultAction
			{
				get
				{
					EditorButtonBase button = this.Button;

					if ( button == null || !button.Enabled )
						return false;

					return base.CanPerformDefaultAction;
				}
			}

			/// <summary>
			/// Returns a reference to the EditorButtonBase instance the AccessibleObject represents.
			/// </summary>
			protected internal EditorButtonBase Button
			{
				get
				{
					return Infragistics.Win.Utilities.GetWeakReferenceTarget(this.btnReference) as EditorButtonBase;
				}
			}

			/// <summary>
			/// Used by the methods of this object to validate the call is coming from an AccessibleObject that is still corresponds the current UI.
			/// </summary>
			/// <param name="button">The button to compare with.</param>
			/// <returns>True if this object represents the specified button.</returns>
			internal bool IsSameButton( EditorButtonBase button )
			{
				return Button == button;
			}
		} 
		#endregion // EditorButtonBaseAccessibleObject
		#endregion // Nested-Classes
	}
}
