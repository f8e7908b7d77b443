#region Using directives

using Infragistics.Shared;

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.IO;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	
	/// <summary>
	/// UltraControlContainerEditor is control wrapper around the <see cref="ControlContainerEditor"/>. Clients can use the UltraControlContainerEditor to hold any unmanaged control within the owner control that is being used for editing so that the user can make use of any artifacts of the unmanaged control that are not provided by the control infrastructure. Clients can set the unmanaged control via the <see cref="ControlContainerEditor.EditingControl"/> property. When the user enters edit mode, the provided unmanaged control will be become a child of the owner control and will be made visible and the owner control will direct all keyboard input to this unmanaged control. The <see cref="ControlContainerEditor"/>, in addition, provides support for that cases where the unmanaged editing control exposes its keyboard input through a property. For example, if a text box control, which is provided by the owner control for editing, is aggregated by a container control and if the container control exposes a property for accessing the text of the text box, then the ControlContainerEditor can be set up to direct any keyboard input to that property as opposed to the text box editing control. TO do that, the client can set the value of the ControlContainerEditor.EditingControlPropertyName to the name of the property (Text in this example).Using <see cref="ControlContainerEditor.RenderingControl"/>or <see cref="ControlContainerEditor.RenderingControlPropertyName"/>, client can also capture an image of any controls whose Image  property is to be displayed during display mode.
	/// </summary>
	[ToolboxItemFilter( "System.Windows.Forms", System.ComponentModel.ToolboxItemFilterType.Allow )]
	[LocalizedDescription("LD_UltraControlContainerEditor")]
    [DefaultProperty("RenderingControl")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraControlContainerEditorDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [UltraLicense("UltraControlContainerEditor")]
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraControlContainerEditor.bmp")]
	public class UltraControlContainerEditor : UltraComponentBase, IUltraLicensedComponent, IProvidesEmbeddableEditor, System.ComponentModel.ISupportInitialize, INamedComponent
	{

		private UltraLicense license = null;
		private ControlContainerEditor editor = null;

        // Moved the name property to this smaller class.
        //
        private string name = null;

        // Implemented ISupportInitialize and used beginning and end initialize times to 
        // initialize some state.
        //
        private bool initializing = false;

        // Cached value of containing control. We keep a reference so the containing control
        // will be there in the Undo in case its removed from the form.
        //
        private ContainerControl containingControl = null;

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Creates a new UltraControlContainerEditor instance.
		/// </summary>
		public UltraControlContainerEditor()
		{
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraControlContainerEditor), this) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			InitializeComponent();
		}

		/// <summary>
		/// Adds the control to the specified container and creates a new instance of the UltraControlContainerEditor class.
		/// </summary>
		/// <param name="container"></param>
		public UltraControlContainerEditor(System.ComponentModel.IContainer container) : 
			this()
		{
			container.Add( this );
		}

		#region ApplyOwnerAppearanceToEditingControl

		/// <summary>
		/// Indicates if the appearance of the owning control should be applied to the <see cref="EditingControl"/>. If the owning control doesnt have a <see cref="Appearances.UltraControlAppearanceHelper.ShouldApplyControlAppearance">ApplyControlAppearance</see> method, this property has no effect. When the user enter edit mode, the ControlContainerEditor applies the owning control's appearance to the editing control via the owner's <see cref="Appearances.UltraControlAppearanceHelper.ApplyControlAppearance">ApplyControlAppearance</see> method. Note, if the Appearance is transparent, it will not be applied. If the property value is set to true, the Appearance of the owning control is applied to the <see cref="EditingControl"/>.
		/// </summary>
		[LocalizedDescription("LD_UltraControlContainerEditor_P_ApplyOwnerAppearanceToEditingControl")]
		[LocalizedCategory("LC_Appearance")]
		public bool ApplyOwnerAppearanceToEditingControl 
		{
			get 
			{
				return this.ControlContainerEditor.ApplyOwnerAppearanceToEditingControl;			
			}
			set
			{
				if ( this.ControlContainerEditor.ApplyOwnerAppearanceToEditingControl == value )
					return;

                this.ControlContainerEditor.ApplyOwnerAppearanceToEditingControl = value;

				this.NotifyPropChange( ControlContainerPropertyIds.ApplyOwnerAppearanceToEditingControl );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ApplyOwnerAppearanceToEditingControl"/> property should be serialized
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeApplyOwnerAppearanceToEditingControl() 
		{
			return !this.ControlContainerEditor.ApplyOwnerAppearanceToEditingControl;
		}

		/// <summary>
		/// Resets the <see cref="ApplyOwnerAppearanceToEditingControl"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetApplyOwnerAppearanceToEditingControl() 
		{
			this.ApplyOwnerAppearanceToEditingControl = true;
		}

		#endregion	// ApplyOwnerAppearanceToEditingControl

		#region EditingControl
		/// <summary>
		/// Returns or sets an unmanaged  <see cref="System.Windows.Forms.Control">control</see> that is to be used by the user to interact with the owning control during edit mode. If the user enters edit mode and an unmanaged control is provided by the owning control, the provided unmanaged control is used instead of the managed editor, thus providing the user with a full functioning WinForms editing experience. Settting this property directly is required for Popup Editors such as the UltraDateTimeEditor since a visible parent control must be provided for the embedded unmanaged control. This parent control is the ControlContainerEditor as in the UltraDateTimeEditor's TextBox. This wraps up any unmanaged editing control that is to be parented to the owning control, making the aggregated unmanaged control behave like a managed control to the extent possible.
		/// </summary>
		[LocalizedDescription("LD_UltraControlContainerEditor_P_EditingControl")]
		[LocalizedCategory("LC_Behavior")]
		public System.Windows.Forms.Control EditingControl 
		{
			get 
			{
				return this.ControlContainerEditor.EditingControl;			
			}
			set
			{
				if ( this.ControlContainerEditor.EditingControl == value )
					return;
				
				this.ControlContainerEditor.EditingControl = value;

				this.NotifyPropChange( ControlContainerPropertyIds.EditingControl );
			}
		}
		/// <summary>
		/// Returns true if the <see cref="EditingControl"/> property should be serialized
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeEditingControl() 
		{
			return this.ControlContainerEditor.EditingControl != null;
		}

		/// <summary>
		/// Resets the <see cref="EditingControl"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetEditingControl() 
		{
			this.EditingControl = null;
		}

		#endregion	// EditingControl


		#region EditingControlPropertyName
		/// <summary>
		/// By default, the unmanaged editing control provided by the EditingControl is given the input focus when the user enters edit mode and the control renders itself. In this way the user can interact with the owning control using the unmanaged control. However, if the unmanaged editing control is nested within another winforms control that aggregates the editing functionality and provides a property for that editing that behaves like a managed editor during edit mode, such as a  MonthCalendar, then the keyboard focus and editing can be directed to that contained control property thus providing for full functionality during edit mode. This property, which takes a string value, represents the editing property to which keyboard input should be directed instead of to the <see cref="EditingControl"/>. Thus users can set a control that hosts the true WinForms editing control and then set the name of the property that may hosts the editing control and has full functionality. Examples of such controls that can be used as editing controls, in addition to the MonthCalendar, are the UserControl, ComboBox and GroupBox.
		/// </summary>
		[LocalizedDescription("LD_UltraControlContainerEditor_P_EditingControlPropertyName")]
		[LocalizedCategory("LC_Behavior")]
		[Editor("Infragistics.Win.EditingControlPropertyNameUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string EditingControlPropertyName 
		{
			get 
			{
				return this.ControlContainerEditor.EditingControlPropertyName;			
			}
			set
			{
				if ( this.ControlContainerEditor.EditingControlPropertyName == value )
					return;
				
				this.ControlContainerEditor.EditingControlPropertyName = value;

				this.NotifyPropChange( ControlContainerPropertyIds.EditingControlPropertyName );
			}
		}
		/// <summary>
		/// Returns true if the <see cref="EditingControlPropertyName"/> property should be serialized
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeEditingControlPropertyName() 
		{
			return this.ControlContainerEditor.EditingControlPropertyName != null;
		}

		/// <summary>
		/// Resets the <see cref="EditingControlPropertyName"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEditingControlPropertyName() 
		{
			this.EditingControlPropertyName = null;
		}

		#endregion	// EditingControlPropertyName

		#region ApplyOwnerAppearanceToRenderingControl

		/// <summary>
		/// Indicates if the appearance of the owning control should be applied to the <see cref="RenderingControl"/>. If the owning control doesnt have a <see cref="Appearances.UltraControlAppearanceHelper.ShouldApplyControlAppearance">ApplyControlAppearance</see> method, this property has no effect. When the owning control is rendered, the ControlContainerEditor applies the owning control's appearance to the rendering control via the owner's <see cref="Appearances.UltraControlAppearanceHelper.ApplyControlAppearance">ApplyControlAppearance</see> method. Note, if the Appearance is transparent, it will not be applied. If the property value is set to true, the Appearance of the owning control is applied to the owner's <see cref="RenderingControl"/>.
		/// </summary>
		[LocalizedDescription("LD_UltraControlContainerEditor_P_ApplyOwnerAppearanceToRenderingControl")]
		[LocalizedCategory("LC_Appearance")]
		public bool ApplyOwnerAppearanceToRenderingControl 
		{
			get 
			{
				return this.ControlContainerEditor.ApplyOwnerAppearanceToRenderingControl;			
			}
			set
			{
				if ( this.ControlContainerEditor.ApplyOwnerAppearanceToRenderingControl == value )
					return;

				this.ControlContainerEditor.ApplyOwnerAppearanceToRenderingControl = value;

                this.NotifyPropChange(ControlContainerPropertyIds.ApplyOwnerAppearanceToRenderingControl);	
			}
		}
		/// <summary>
		/// Returns true if the <see cref="ApplyOwnerAppearanceToRenderingControl"/> property should be serialized
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeApplyOwnerAppearanceToRenderingControl() 
		{
			return !this.ControlContainerEditor.ApplyOwnerAppearanceToRenderingControl;
		}

		/// <summary>
		/// Resets the <see cref="ApplyOwnerAppearanceToRenderingControl"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetApplyOwnerAppearanceToRenderingControl() 
		{
			this.ApplyOwnerAppearanceToRenderingControl = true;
		}

		#endregion	// ApplyOwnerAppearanceToRenderingControl

		#region RenderingControl
		/// <summary>
		/// The ControlContainerEditor can also provide support for the case in which the client owner control also uses an unmanaged control (see <see cref="EditingControl"/>) to render the editing control. In some cases, users may prefer a different rendering control. For example, with UltraCalendarCombo, a combo box is normally used to edit as well as render the control. However, UltraCalendarCombo is designed so that users can change the rendering control to a label which, in conjunction with UltraCalendarCombo, provides the same look during rendering as the combo box but with less system overhead. Therefore one may provide a separate control for rendering and a separate control for editing during edit mode for the client owner control. This property, which takes a <see cref="System.Windows.Forms.Control"/> in the extended object model, can be used to provide that rendering control.
		/// </summary>
		[LocalizedDescription("LD_UltraControlContainerEditor_P_RenderingControl")]
		[LocalizedCategory("LC_Behavior")]
		public System.Windows.Forms.Control RenderingControl 
		{
			get 
			{
				return this.ControlContainerEditor.RenderingControl;			
			}
			set
			{
				if ( this.ControlContainerEditor.RenderingControl == value )
					return;

				this.ControlContainerEditor.RenderingControl = value;

				this.NotifyPropChange( ControlContainerPropertyIds.RenderingControl );
			}
		}
		/// <summary>
		/// Returns true if the <see cref="RenderingControl"/> property should be serialized
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeRenderingControl() 
		{
			return this.ControlContainerEditor.RenderingControl != null;
		}

		/// <summary>
		/// Resets the <see cref="RenderingControl"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRenderingControl() 
		{
			this.RenderingControl = null;
		}

		#endregion	// RenderingControl

		#region RenderingControlPropertyName

		/// <summary>
		/// By default the control you specify as the <see cref="RenderingControl"/> is parented to the owner control and is made visible when the owner render itself. In this way the control acts like a managed control during rendering. However if the RenderingControl is hosted by a WinForms parent control, such as the GroupBox and you wish the RenderingControl do couple with the parent control, then you can by specify the name of the property of the parent control indirectly rendering the property as a standard WinForms control.
		/// </summary>
		[Editor("Infragistics.Win.RenderingControlPropertyNameUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_RenderingControlPropertyName")]
		[LocalizedCategory("LC_Behavior")]
		public string RenderingControlPropertyName 
		{
			get 
			{
				return this.ControlContainerEditor.RenderingControlPropertyName;			
			}
			set
			{
				if ( this.ControlContainerEditor.RenderingControlPropertyName == value )
					return;
				
				this.ControlContainerEditor.RenderingControlPropertyName = value;

                this.NotifyPropChange(ControlContainerPropertyIds.RenderingControlPropertyName);	
			}
		}
		/// <summary>
		/// Returns true if the <see cref="RenderingControlPropertyName"/> property should be serialized
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeRenderingControlPropertyName() 
		{
			return this.ControlContainerEditor.RenderingControlPropertyName != null;
		}

		/// <summary>
		/// Resets the <see cref="RenderingControlPropertyName"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRenderingControlPropertyName() 
		{
			this.RenderingControlPropertyName = null;
		}

		#endregion	// RenderingControlPropertyName

		#region EnterEditModeMouseBehavior

		/// <summary>
		/// This property provides the control over behavior of the ControlContainerEditor when mouse input enters the owner control it represents. The editor can either enter edit mode when the mouse enters the owner control or only it atually enters edit mode through some other means.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_EnterEditModeMouseBehavior")]
		public EnterEditModeMouseBehavior EnterEditModeMouseBehavior 
		{
			get 
			{
				return this.ControlContainerEditor.EnterEditModeMouseBehavior;			
			}
			set
			{
				if ( this.ControlContainerEditor.EnterEditModeMouseBehavior == value )
					return;
				
				this.ControlContainerEditor.EnterEditModeMouseBehavior = value;

				this.NotifyPropChange( ControlContainerPropertyIds.EnterEditModeMouseBehavior );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="EnterEditModeMouseBehavior"/> property should be serialized
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeEnterEditModeMouseBehavior() 
		{
			return this.ControlContainerEditor.EnterEditModeMouseBehavior != EnterEditModeMouseBehavior.EnterEditModeOnly;
		}

		/// <summary>
		/// Resets the <see cref="EnterEditModeMouseBehavior"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEnterEditModeMouseBehavior() 
		{
			this.EnterEditModeMouseBehavior = EnterEditModeMouseBehavior.EnterEditModeOnly;
		}

		#endregion	// EnterEditModeMouseBehavior

        #region ContainingControl

        /// <summary>
        /// Returns or sets the ContainerControl instance that contains the editor.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ContainingControl property provides a reference to the ContainerControl that physically contains the named component. This is required by the NamedComponentManager in that the NamedComponent Registration and retrieval process requires that a location/container be maintained for each registered component.</p>
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ContainerControl ContainingControl
        {
            get { return this.containingControl; }
            set
            {
                if (value != this.containingControl)
                {
                    if (this.containingControl != null)
                        NamedComponentManager.UnRegisterNamedComponent(this);

                    this.containingControl = value;

                    // Register components only when not initializing and not in design mode since
                    // the serialization code will take care of ensuring that the ContainingControl
                    // property is always initialized properly in design mode.
                    //
                    if (!this.initializing && !this.DesignMode && null != value)
                        NamedComponentManager.RegisterNamedComponent(this);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ContainingControl"/> property should be serialized
        /// </summary>
        /// <returns>True if the property should be serialized</returns>
        protected bool ShouldSerializeContainingControl()
        {
            return this.containingControl != null;
        }

        #endregion //ContainingControl

        #region ControlContainerEditor

        // Added this so we can make the ControlContainerEditor lazy initialized in
        // order to facilitate setting of styles using the property grid.
        //
        private ControlContainerEditor ControlContainerEditor
        {
            get
            {
                if (null == this.editor)
                {
                    this.editor = new ControlContainerEditor();
                }

                return this.editor;
            }
        }
        #endregion // ControlContainerEditor

        #region DesignerHost Property

        internal IDesignerHost DesignerHost
        {
            get { return this.GetService(typeof(IDesignerHost)) as IDesignerHost; }
        }

        #endregion // DesignerHost Property

        #region Site

        /// <summary>
        /// Returns or sets the object that maps this component to its container in the form.
        /// </summary>
        public override ISite Site
        {
            get
            {
                return base.Site;
            }

            set
            {
                // Unregister the component before setting the new value of the site. Site gets set to null
                // in Dispose method at run time.
                //
                if (null == value)
                    NamedComponentManager.UnRegisterNamedComponent(this);

                base.Site = value;

                if (null != value && value.DesignMode)
                {
                    this.containingControl = this.GetContainingControl();

                    // Register components only when not initializing since
                    // the serialization code will take care of ensuring that the ContainingControl
                    // property is always initialized properly in design mode.
                    //
                    if (!this.initializing)
                        NamedComponentManager.RegisterNamedComponent(this);
                }
            }
        }
        #endregion //Site

        #region GetContainingControl

        private ContainerControl GetContainingControl()
        {
            IDesignerHost designerHost = this.DesignerHost;
            System.ComponentModel.IContainer container = null != designerHost ? designerHost.Container : null;

            // the 1st component will be the form
            return null != container && 0 < container.Components.Count
                ? container.Components[0] as ContainerControl
                : null;
        }

        #endregion //GetContainingControl

        #region About

        /// <summary>
        /// Displays the classes 'About' dialog in the IDE
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DesignOnly(true)]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraScrollBar_P_About")]
        public object About
        {
            get { return null; }
        }

        #endregion // About

        #region UltraLicense

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion // UltraLicense

        #region ISupportInitialize Implementation


        void ISupportInitialize.BeginInit()
        {
            this.initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            this.initializing = false;

            NamedComponentManager.RegisterNamedComponent(this);
        }

        #endregion // ISupportInitialize Implementation


		#region IProvidesEmbeddableEditor Members

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				return this.ControlContainerEditor;
			}
		}

		#endregion	// IProvidesEmbeddableEditor Members

        #region INamedComponent Implementation

        #region Name

        /// <summary>
        /// Returns/sets the name of the UltraControlContainerEditor.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>Name</b> property is used to help in identifying this component in a container that holds several ControlContainerEditor objects.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string Name
        {
            get
            {
                if (null == this.name && this.DesignMode && null != this.Site && null != this.Site.Name)
                    this.name = this.Site.Name;

                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        #endregion // Name

        #region INamedComponent Implementation

        Control INamedComponent.ContainingControl
        {
            get { return this.ContainingControl; }
        }

        #endregion // INamedComponent Implementation

        #endregion // INamedComponent Implementation

        #region Base Class Overrides

        /// <summary>
        /// Disposes of the component and its resources when the component is no longer in use and has called Dispose()
        /// </summary>
        /// <param name="disposing">Specifies if the component is explicity disposing (true)</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unregister the name component before disposing of the object just in case serialization was screwed up 
                // and a control is being recreated without correctly being registered or intentionally replacing itself.
                //
                NamedComponentManager.UnRegisterNamedComponent(this);

                if (components != null)
                {
                    components.Dispose();
                }

                if (this.license != null)
                {
                    this.license.Dispose();
                    this.license = null;
                }


            }

            base.Dispose(disposing);
        }

        #endregion // Base Class Overrides

        #region InitializeComponent

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion // InitializeComponent
    }
}
