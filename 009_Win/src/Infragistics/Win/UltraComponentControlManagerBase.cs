using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Security.Permissions;

using System.Security;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win
{
	#region UltraComponentControlManagerBase Class

	/// <summary>
	/// Class representing a component with the ability to manage a 
	/// collection of controls within a form.
	/// </summary>
	[DesignerAttribute("Infragistics.Win.Design.UltraComponentManagerDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	public abstract class UltraComponentControlManagerBase
		: UltraStylableComponent, IUltraControl
	{
		#region Private Members

		private const byte ResolvedValueUnset = 0xff;

		private IUIElementDrawFilter drawFilter;
		private IUIElementCursorFilter cursorFilter;
		private IUIElementCreationFilter creationFilter;
		private DefaultableBoolean useOsThemes;
		private DefaultableBoolean useFlatMode;
		private TextRenderingMode textRenderingMode;

		private byte useOsThemesResolved = 0xff;	// 0xff means unset
		private byte useFlatModeResolved = 0xff;	// 0xff means unset

		// For EnableAlphaBlending
		private bool alphaBlendEnabled = true;

		private bool visible = true;

		private System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursors.Default;

		private bool		enabled				= true;
		private bool		updating;

		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		protected UltraComponentControlManagerBase()
		{
		}

		#endregion Constructor

		#region Events

		[Shared.LocalizedDescription("LD_UltraComponentControlManagerBase_E_MouseEnterElement")]
		[Shared.LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseEnterElement
		{
			add
			{
				this.Events.AddHandler( EVENT_MOUSEENTERELEMENT, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_MOUSEENTERELEMENT, value );
			}
		}

		private static readonly object EVENT_MOUSEENTERELEMENT = new object();
        
		[Shared.LocalizedDescription("LD_UltraComponentControlManagerBase_E_MouseLeaveElement")]
		[Shared.LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseLeaveElement
		{
			add
			{
				this.Events.AddHandler( EVENT_MOUSELEAVEELEMENT, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_MOUSELEAVEELEMENT, value );
			}
		}
        
        private static readonly object EVENT_MOUSELEAVEELEMENT = new object();
        
        #endregion Events

		#region Methods

		#region PrivateMethods
		#endregion PrivateMethods

		#region ProtectedMethods

		/// <summary>
		/// Returns the selection manager for this control.  This could be either the control or one or it's 
		/// specific elements.  Returns null if the control doesn't support selection.
		/// </summary>
		/// <returns>The selection manager for this control or null if it doesn't support selection.</returns>
		protected virtual ISelectionManager GetSelectionManager()
		{
			return this as ISelectionManager;
		}

		/// <summary>
		/// OnMouseEnterElement
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMouseEnterElement( UIElementEventArgs e )
		{
			UIElementEventHandler eventHandlers = (UIElementEventHandler)Events[EVENT_MOUSEENTERELEMENT];
            
			if (eventHandlers!=null)
			{
				eventHandlers(this, e);
			}
		}

		/// <summary>
		/// OnMouseLeaveElement
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMouseLeaveElement( UIElementEventArgs e )
		{
			UIElementEventHandler eventHandlers;
            
			eventHandlers = (UIElementEventHandler)Events[EVENT_MOUSELEAVEELEMENT];
            
			if (eventHandlers!=null)
			{
				eventHandlers(this, e);
			}
		}

		#endregion ProtectedMethods

		#region AbstractMethods
		#endregion AbstractMethods

		#region Public_Methods

		#region IUltraControl Methods

		/// <summary>
		/// Invalidates the managed controls so that they will be redrawn.
		/// </summary>
		protected abstract void InvalidateControls();
		
		/// <summary>
		/// Marks the manager's controls as dirty so that they will be redrawn.
		/// </summary>
        protected abstract void DirtyChildElements();

		/// <summary>
		/// Applies the visible state of the manager to its controls.
		/// </summary>
		protected abstract void ChangeControlsVisibleState();

		/// <summary>
		/// Applies the enabled state of the manager to its controls.
		/// </summary>
		protected abstract void ChangeControlsEnabledState();

		#endregion IUltraControl Methods

		/// <summary>
		/// Signals the object that initialization is starting.
		/// </summary>
		public virtual void BeginUpdate()
		{
			this.updating = true;
		}

		/// <summary>
		/// Signals the object that initialization is complete.
		/// </summary>
		public void EndUpdate()
		{
			this.EndUpdate( true );
		}

		/// <summary>
		/// Signals the object that initialization is complete. An optional parameter is offered to turn
		/// off the invalidation of controls.
		/// </summary>
		/// <param name="invalidate">True to call InvalidateControls(). Call with False to suppress the call.</param>
		public virtual void EndUpdate( bool invalidate )
		{
			this.updating = false;

			if (invalidate)
				this.InvalidateControls();
		}

		/// <summary>
		/// Called after a control is initialized when used in conjunction with the ManageControl method.
		/// </summary>
		/// <param name="control"></param>
		protected internal virtual void ManagedControlInitialized( Control control )
		{
		}

		/// <summary>
		/// Called by the AppStyling infrastructure when the value reported by the AppStyling Manager has changed.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			this.useFlatModeResolved = 0xff;
			this.useOsThemesResolved = 0xff;

			this.InvalidateControls();
		}
		#endregion Public_Methods

		#endregion Methods

		#region Properties

		#region Public_Properties

		/// <summary>
		/// Indicates whether BeginUpdate has been called and EndUpdate has not yet been called.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsUpdating
		{
			get { return this.updating; }
		}

		#region FlatMode

		/// <summary>
		/// Determines whether a control's UI elements will be displayed using 3-d effects
		/// </summary>
		[Browsable(false)]
        [Obsolete("The 'FlatMode' property has been deprecated to support application styling. Use the 'UseFlatMode' property instead.")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Shared.LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		[Shared.LocalizedDescription("LD_UltraComponentControlManagerBase_P_FlatMode")]
		public bool FlatMode
		{
			set  
			{
                this.UseFlatMode = value ? DefaultableBoolean.True : DefaultableBoolean.Default;
			}
			get 
			{
				return this.useFlatMode == DefaultableBoolean.True;
			}
		}

        /// <summary>
        /// Determines whether a control's UI elements will be displayed using 3-d effects
        /// </summary>
        /// <remarks>
		/// <p class="body">
		/// The UseFlatModeResolved property can be used to determine the resolved value that will be applied to the object.
		/// </p>
		/// </remarks>
		/// <relatedtags>
		/// <relatedtag>UseFlatModeResolved</relatedtag>
		/// <relatedtag>ControlStyle</relatedtag>
		/// <relatedtag>Infragistics.Win.AppStyling.StyleManager</relatedtag>
		/// </relatedtags>		
        [Shared.LocalizedCategory("LC_Appearance")]
        [DefaultValue(DefaultableBoolean.Default)]
        [Shared.LocalizedDescription("LD_UltraControlBase_P_UseFlatMode")]
        public DefaultableBoolean UseFlatMode
        {
            get 
            {
                return this.useFlatMode;
            }

            set 
            {
                if ( value != this.useFlatMode )
                {
                    // Verify that we've got a valid "DefaultableBoolean" type.
                    //
                    Utilities.VerifyEnumIsValid( value, "UseFlatMode");

                    this.useFlatMode = value;

                    this.useFlatModeResolved = 0xff;

					this.DirtyChildElements();

                    this.NotifyPropChange( UltraControlPropIds.UseFlatMode );

					// Also notify the owner of the obsolete 'FlatMode' property.
					//
					this.NotifyPropChange( UltraControlPropIds.FlatMode );
                }
            }
        }
		
        /// <summary>
        /// Determines whether a control's UI elements will be displayed using 3-d effects, taking style into account.
        /// The FlatModeResolved property will be returned as 'true' if either UseFlatMode is set to 'True' or it is set to 'Default'
        /// and the value in the current style is 'true'.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseFlatModeResolved
        {
			get
			{
				if (0xff == this.useFlatModeResolved)
				{
					ComponentRole role = this.ComponentRole;
					this.useFlatModeResolved = (byte)(DefaultableBoolean)StyleUtilities.CalculateResolvedValue(
						role == null ? ResolutionOrder.Default : role.ResolutionOrder,
						(DefaultableBoolean)(role == null ? 0 : (int)role.UseFlatMode),
						this.useFlatMode,
						DefaultableBoolean.Default,
						DefaultableBoolean.False);
				}

				return this.useFlatModeResolved == (byte)DefaultableBoolean.True;
			}
        }
        #endregion FlatMode

		#region UseOsThemes
        
		/// <summary>
		/// Used to determine whether custom painters will support O/S themes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Obsolete("The 'SupportThemes' property has been deprecated to support application styling. Use the 'UseOsThemes' property instead.")]
		[DefaultValue(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraControlBase_P_SupportThemes")]
		public bool SupportThemes
		{
			set
			{
                this.UseOsThemes = value ? DefaultableBoolean.Default : DefaultableBoolean.False;
			}

			get
			{
				return this.UseOsThemes != DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// Used to determine whether themes should be enabled.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraControlBase_P_UseOsThemes")]
		public DefaultableBoolean UseOsThemes
		{
			set
			{
				if (value != this.useOsThemes)
				{
					// Verify that we've got a valid "DefaultableBoolean" type.
					Utilities.VerifyEnumIsValid( value, "UseOsThemes");

					this.useOsThemes = value;
						
					this.useOsThemesResolved = 0xff;

					this.InvalidateControls();
					this.NotifyPropChange( UltraControlPropIds.UseOsThemes );

					// Also notify the owner of the obsolete 'SupportThemes' property.
					//
					this.NotifyPropChange( UltraControlPropIds.SupportThemes );
				}
			}

			get
			{
				return this.useOsThemes;
			}
		}
        
		/// <summary>
		/// Returns the resolved value [.SupportThemes]
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool UseOsThemesResolved
		{
			get
			{
				if (0xff == this.useOsThemesResolved)
				{
					ComponentRole role = this.ComponentRole;
					this.useOsThemesResolved = (byte)(DefaultableBoolean)StyleUtilities.CalculateResolvedValue(
						role == null ? ResolutionOrder.Default : role.ResolutionOrder,
						(DefaultableBoolean)(role == null ? 0 : (int)role.UseOsThemes),
						this.useOsThemes,
						DefaultableBoolean.Default,
						DefaultableBoolean.True);
				}

				return this.useOsThemesResolved == (byte)DefaultableBoolean.True;
			}
		}
		#endregion UseOsThemes

		#region Cursor
        
		/// <summary>
		/// Returns or sets the default cursor for the elements controlled
		/// by this manager.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_Cursor")]
		public System.Windows.Forms.Cursor Cursor
		{
			get { return this.cursor; }
			set { this.cursor = value; }
		}

		/// <summary>
		/// Returns whether the Cursor property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized (it is not Cursors.Default)</returns>
		protected bool ShouldSerializeCursor() 
		{
			return this.cursor != System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Resets the Cursor property to the default value. (See ShouldSerializeCursor)
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetCursor()
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		#endregion Cursor

		#region AlphaBlendEnabled


		/// <summary>
		/// Determines whether the control supports alpha blending
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]

        [Obsolete("The 'AlphaBlendEnabled' property has been deprecated. The 'AlphaBlendMode' property should be used instead.")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_AlphaBlendEnabled")]
		[DefaultValue(true)]
		public virtual bool AlphaBlendEnabled
		{
			get
			{
				return this.alphaBlendEnabled;
			}
			set
			{
				if ( this.alphaBlendEnabled != value )
				{
					this.alphaBlendEnabled = value;
                    
					if ( value )
						this.alphaBlendMode = AlphaBlendMode.Optimized;
					else
						this.alphaBlendMode = AlphaBlendMode.Disabled;

					this.InvalidateControls();
					this.NotifyPropChange( UltraControlPropIds.AlphaBlendEnabled );
				}
			}
		}

        /// <summary>
        /// Determines whether the control supports alpha blending
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_AlphaBlendMode")]
		[DefaultValue( AlphaBlendMode.Optimized )]
		public AlphaBlendMode AlphaBlendMode
		{
			get
			{
				return this.alphaBlendMode;
			}
			set
			{
				if ( this.alphaBlendMode != value )
				{
					this.alphaBlendMode = value;
					this.InvalidateControls();
					this.NotifyPropChange( UltraControlPropIds.AlphaBlendMode );
				}
			}
		}

		#endregion AlphaBlendEnabled

		#region Visible

		/// <summary>
		/// Gets/Sets whether the element managed by this component is visible
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_Visible")]
		[DefaultValue(true)]
		public virtual bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;

					// Change the visible state of the child elements
					this.ChangeControlsVisibleState();

					this.NotifyPropChange( UltraComponentPropIds.Visible );
				}
			}
		}
		#endregion Visible

		#region Enabled

		/// <summary>
		/// Gets/Sets whether the element managed by this component is enabled. Defaut is True.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_Enabled")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }

			set 
			{
				if ( this.enabled == value )
					return;

				this.enabled = value;

				this.ChangeControlsEnabledState();

				this.NotifyPropChange( UltraComponentPropIds.Enabled );
			}
		}

		#endregion Enabled

		#region TextRenderingMode

		[LocalizedCategory("LC_Appearance")]
        [DefaultValue( TextRenderingMode.Default )]
        [LocalizedDescription("LD_UltraGridBase_P_TextRenderingMode")]
        public TextRenderingMode TextRenderingMode
        {
            get
            {
                return this.textRenderingMode;
            }
            set
            {
                if ( this.textRenderingMode != value )
                {
                    if ( false == Enum.IsDefined( typeof( TextRenderingMode ), value ) )
                        throw new InvalidEnumArgumentException( "TextRenderingMode", (int)value, typeof( TextRenderingMode ) );

                    this.textRenderingMode = value;
                    this.NotifyPropChange( UltraControlPropIds.TextRenderingMode );
                }
            }
        }

		#endregion TextRenderingMode

        #region DrawFilter

        /// <summary>
        /// Accesses the DrawFilter for this view. The DrawFilter affects the drawing of the
        /// elements before they are drawn and can prevent them from drawing.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IUIElementDrawFilter DrawFilter
        {
            get
            {
                return this.drawFilter;
            }

            set
            {
                if ( value != this.drawFilter )
                {
                    this.drawFilter = value;
                    this.InvalidateControls();
                    this.NotifyPropChange( UltraControlPropIds.DrawFilter );
                }
            }
        }

        #endregion DrawFilter

		#region CreationFilter

		/// <summary>
		/// Accesses the CreationFilter for this manager. The CreationFilter affects element creation.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUIElementCreationFilter CreationFilter
		{
			get
			{
				return this.creationFilter;
			}

			set
			{
				if ( value != this.creationFilter )
				{
					this.creationFilter = value;
					this.InvalidateControls();
					this.NotifyPropChange( UltraControlPropIds.CreationFilter );
				}
			}
		}

		#endregion CreationFilter

        #region CursorFilter

        /// <summary>
        /// Accesses the CursorFilter for this view. The CursorFilter affects the behavior of FormControlModule when it is setting the cursor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IUIElementCursorFilter CursorFilter
        {
            get
            {
                return this.cursorFilter;
            }
            set
            {
                if ( value != this.cursorFilter )
                {
                    this.cursorFilter = value;
                    this.NotifyPropChange( UltraControlPropIds.CursorFilter );
                }
            }
        }
		#endregion // CursorFilter

        #endregion Public_Properties

        #region IUltraControl Properties

        IUIElementDrawFilter IUltraControl.DrawFilter
		{
			get { return this.DrawFilter; }
		}

        /// <summary>
        /// Returns the <see cref="IUIElementCreationFilter"/>.
        /// </summary>
        IUIElementCreationFilter IUltraControl.CreationFilter
		{
			get { return this.CreationFilter; }
		}

		IUIElementCursorFilter IUltraControl.CursorFilter
		{
			get { return this.CursorFilter; }
		}

		ISelectionManager IUltraControl.SelectionManager
		{
			get{ return this.GetSelectionManager(); }
		}

		bool IUltraControl.IsFlatMode
		{
			get { return this.UseFlatModeResolved; }
		}

		bool IUltraControl.SupportThemes
		{
			get { return this.UseOsThemesResolved; }
		}

		System.Windows.Forms.Cursor IUltraControl.DefaultCursor
		{
			get { return this.Cursor; }
		}
        
		void IUltraControl.FireMouseEnterElement( UIElementEventArgs e )
		{
			this.OnMouseEnterElement( e );
		}
        
		void IUltraControl.FireMouseLeaveElement( UIElementEventArgs e )
		{
			this.OnMouseLeaveElement( e );
		}

		/// <summary>
		/// Returns the component's <see cref="AppStyling.ComponentRole"/> instance.
		/// </summary>
		AppStyling.ComponentRole IUltraControl.ComponentRole
		{
			get { return this.ComponentRole; }
		}

		#endregion IUltraControl Properties

		#endregion Properties
    }

	#endregion UltraComponentControlManagerBase Class	
}
