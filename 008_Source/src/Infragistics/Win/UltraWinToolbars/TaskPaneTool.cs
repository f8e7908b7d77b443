namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using System.Globalization;

    using PropID = Infragistics.Win.UltraWinToolbars.PropertyIds;

    /// <summary>
    /// Represents a tool that displays content in a pane on a <see cref="UltraTaskPaneToolbar"/>
    /// </summary>
    [Serializable, TypeConverter( typeof( TaskPaneTool.TaskPaneToolConverter ) )]
    public class TaskPaneTool : ToolBase, ISerializable
    {
        #region TaskPaneToolConverter Class

        /// <summary>
        /// Type Converter class to convert to instance descriptor
        /// </summary>
        public class TaskPaneToolConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public TaskPaneToolConverter() : base( )
            {
            }

            /// <summary>
            /// Determines if a conversion to a specific type is possible.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                    return true;
                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            /// Converts the given value object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">The context.</param>
            /// <param name="culture">The culture.</param>
            /// <param name="value">The value.</param>
            /// <param name="destinationType">Type of the destination.</param>
            /// <returns>An <see cref="T:System.Object"/> that represents the converted value.</returns>
            /// <exception cref="T:System.NotSupportedException">The conversion cannot be performed. </exception>
            /// <exception cref="T:System.ArgumentNullException">The destinationType parameter is null. </exception>
            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                {
                    // Find the constructor that takes the key as its only parameter.
                    // 
                    ConstructorInfo ci = typeof( TaskPaneTool ).GetConstructor( new System.Type[] { typeof(string) } );
                    TaskPaneTool tool = (TaskPaneTool)value;
                    return new InstanceDescriptor( ci, new object[] { tool.Key }, false );
                }
                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
        #endregion TaskPaneToolConverter Class

        #region TaskPaneToolExtraSharedProps class

        private class TaskPaneToolExtraSharedProps : SubObjectBase, IControlContainerExtraSharedProps
        {
            #region Member Variables

            // TaskPaneTool associated with this extra shared props instance.
            private TaskPaneTool owningTool = null;

            private System.Windows.Forms.Control control = null;

            private string controlName = null;

            private ToolBase toolWithControl = null;
            
            internal string headerCaption = null;
            internal TaskPaneToolResizeMode resizeMode = TaskPaneToolResizeMode.Default;

            internal DefaultableBoolean autoActivateControl;

            #endregion // Member Variables

            internal TaskPaneToolExtraSharedProps( TaskPaneTool owningTool )
            {
                this.owningTool = owningTool;
            }

            internal DefaultableBoolean AutoActivateControl
            {
                get
                {
                    return this.autoActivateControl;
                }
                set
                {
                    if ( value != this.autoActivateControl )
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.autoActivateControl = value;

                        this.owningTool.CallNotifyPropChange( PropertyIds.AutoActivateControl );
                    }
                }
            }

            /// <summary>
            /// Returns or sets the control to display in the pane associated with this tool.
            /// </summary>
            public Control Control
            {
                get
                {
                    return this.control;
                }
                set
                {
                    if ( value != this.control )
                    {
                        this.owningTool.VerifyCanBeModified( );

                        this.control = value;

                        this.controlName = ToolbarsManagerUtilities.GetName( this.control );

                        this.owningTool.CallNotifyPropChange( PropertyIds.Control );
                        this.owningTool.OnControlSet( );
                    }
                }
            }

            internal string ControlName
            {
                get
                {
                    if ( null != this.control )
                        return ToolbarsManagerUtilities.GetName( this.control );

                    return this.controlName;
                }
                set
                {
					if ( null != value && value.Length == 0 )
						value = null;

                    if ( value != this.controlName )
                    {
                        this.owningTool.VerifyCanBeModified( );

                        this.controlName = value;

                        this.SyncControlWithName( false );
                    }
                }
            }

			internal string HeaderCaption
			{
				get
				{
					return this.headerCaption;
				}
				set
				{
					if ( value != this.headerCaption )
					{
						this.owningTool.VerifyCanBeModified( );

						this.headerCaption = value;

						this.owningTool.CallNotifyPropChange( PropID.HeaderCaption );
					}
				}
			}

            internal TaskPaneToolResizeMode ResizeMode
			{
				get
				{
					return this.resizeMode;
				}
				set
				{
					if ( value != this.resizeMode )
					{
						this.owningTool.VerifyCanBeModified( );

						this.resizeMode = value;

						this.owningTool.CallNotifyPropChange( PropID.ResizeMode );
					}
				}
			}

            internal ToolBase ToolWithControl
            {
                get
                {
                    if ( null == this.toolWithControl )
                        return null;

                    try
                    {
                        if ( null != this.Control && null == this.Control.Parent)
                            return null;
                    }
                    catch { }

                    return this.toolWithControl;
                }
                set
                {
                    if ( value != this.toolWithControl )
                    {
                        this.toolWithControl = value;
                    }
                }
            }

            /// <summary>
            /// Syncs the control with the control name. This is used to sync up the control after deserialization
            /// because controls are serialized as a string.
            /// </summary>
            public bool SyncControlWithName( bool allowUpdateControlName )
            {
                if ( null == this.controlName )
                {
                    if ( allowUpdateControlName )
                    {
                        if ( null != this.Control )
                            this.controlName = ToolbarsManagerUtilities.GetName( this.Control );
                    }
                    else
                    {
                        this.Control = null;
                    }
                    return true;
                }

                if ( null != this.control && ToolbarsManagerUtilities.GetName( this.control ) == this.controlName )
                    return true;

                UltraToolbarsManager tbsManager = this.owningTool.ToolbarsManager;
                if ( null != tbsManager && tbsManager.Initialized )
                {
                    Control newCtl = tbsManager.GetControlFromName( this.controlName );
                    if ( null != newCtl )
                    {
                        this.Control = newCtl;
                        return true;
                    }
                }

                this.Control = null;
                return false;
            }
        }

        #endregion // TaskPaneToolExtraSharedProps class

        #region Member Variables

        // Instance of TaskPaneToolExtraSharedProps that we use when we are not using the
        // shared props, i.e. after we were deserialized.
        // 
        private TaskPaneToolExtraSharedProps serializedProps = null;

        // Workaround to problems with deserializing controls. We serialize control as a string name
        // (because they are not serializable), though on deserailization we temporarily store
        // the deserialized name into this member variable, and then later copy it to the 
        // ExtraSharedProps.ControlName.
        // 
        private string controlName = null;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
        /// Class constructor. Initializes a new <see cref="TaskPaneTool"/> instance with the specifed key.
		/// </summary>
		/// <param name="key">Key used to identify the tool.</param>
        public TaskPaneTool(string key)
            : base(key)
        {
        }

		#endregion Constructor

		#region Deserialization Constructor

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		protected TaskPaneTool( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            SerializationInfoEnumerator e = info.GetEnumerator();

            while ( e.MoveNext() )
            {
                SerializationEntry sEntry = e.Current;

                switch ( sEntry.Name )
                {
                    case "Control":
                        this.controlName = (string)Utils.DeserializeProperty( sEntry, typeof( string ), this.controlName );
                        break;
                    case "HeaderCaption":
                        this.SerializedProps.headerCaption = (string)Utils.DeserializeProperty( sEntry, typeof( string ), this.SerializedProps.headerCaption );
                        break;
                    case "ResizeMode":
                        this.SerializedProps.resizeMode = (TaskPaneToolResizeMode)Utils.DeserializeProperty( sEntry, typeof( TaskPaneToolResizeMode ), this.SerializedProps.resizeMode );
                        break;
                    case "AutoActivateControl":
                        this.SerializedProps.autoActivateControl = (DefaultableBoolean)Utils.DeserializeProperty( sEntry, typeof( DefaultableBoolean ), this.SerializedProps.autoActivateControl );
                        break;
                }
            }
        }
		#endregion Deserialization Constructor

        #region AutoActivateControl

		/// <summary>
		/// Returns or sets whether to auto activate the control in the currently selected tool when the user hovers over the tool on the pane's tool bar.
		/// </summary>
		/// <value>Set to True to make the control in the pane active when this tool is hovered.</value>
		/// <remarks>
		/// <para class="body">
		/// By default, <b>AutoActivateControl</b> is set to <b>Default</b> which causes the <see cref="TaskPaneTool"/> to use the setting on the parent <see cref="UltraTaskPaneToolbar"/> as defined by its <see cref="UltraTaskPaneToolbar.ToolAutoActivateControl"/> property setting.
		/// </para>
		/// <para class="body">
		/// When set to an explicit value, then the <see cref="TaskPaneTool"/> will have either auto activate or not auto activate behavior. <b>AutoActivateControl</b> property of the parent toolbar will become ineffective.
		/// </para>
		/// </remarks>
		[ LocalizedDescription("LD_TaskPaneTool_P_AutoActivateControl")]
		[ LocalizedCategory("LC_Appearance") ]
		public DefaultableBoolean AutoActivateControl
		{
			get
			{
				return this.ExtraSharedProps.AutoActivateControl;
			}
			set
			{
				this.ExtraSharedProps.AutoActivateControl = value;
			}
		}

		/// <summary>
		/// Specifies whether the <see cref="AutoActivateControl"/> property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeAutoActivateControl( )
		{
			if ( this.IsRootTool && this.ExtraSharedProps.AutoActivateControl != DefaultableBoolean.Default )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="AutoActivateControl"/> property.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAutoActivateControl( )
		{
			this.AutoActivateControl = DefaultableBoolean.Default;
		}

		#endregion // AutoActivateControl

		#region Caption
		//
		/// <summary>
		/// Returns or sets the caption to display on the pane header. If this property is null, the tool caption is used.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_TaskPaneTool_P_HeaderCaption") ]
		public string HeaderCaption
		{
			get
			{
				return ExtraSharedProps.HeaderCaption;
			}
			set
			{			
				ExtraSharedProps.HeaderCaption = value;
			}
		}

		protected internal bool ShouldSerializeHeaderCaption( )
		{
			if ( this.IsRootTool && null != ExtraSharedProps.HeaderCaption )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="HeaderCaption"/> property.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderCaption( )
		{
			this.HeaderCaption = null;
		}
		#endregion // Caption

        #region OwningTaskPaneToolbar

        internal UltraTaskPaneToolbar OwningTaskPaneToolbar
        {
            get
            {
                ToolBase parent = this.OwnerIsToolbarInternal ? this.OwningToolbarInternal.TearawayToolOwnerInternal : this.OwningMenuInternal;
                return null != parent && 
			           parent.OwnerIsToolbarInternal && 
			           null != parent.OwningToolbarInternal.OwningTaskPaneToolbar 
					 ? parent.OwningToolbarInternal.OwningTaskPaneToolbar : null;
            }
        }

        #endregion // OwningTaskPaneToolbar

        #region ResizeMode

		/// <summary>
		/// Returns or sets whether to snap the size of the pane to that of the content in the pane.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		///	If this property is set to <b>True</b> the pane will display all the content it contains,
		/// sizing itself to just be big enough to display all the content.
		/// </para>
		/// </remarks>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_TaskPaneTool_P_ResizeMode") ]
		public TaskPaneToolResizeMode ResizeMode
		{
			get
			{
				return ExtraSharedProps.ResizeMode;
			}
			set
			{				
				ExtraSharedProps.ResizeMode = value;
			}
		}

		protected internal bool ShouldSerializeResizeMode( )
		{
			if ( this.IsRootTool && TaskPaneToolResizeMode.Default != ExtraSharedProps.resizeMode )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="ResizeMode"/> property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetResizeMode( )
		{
			this.ResizeMode = TaskPaneToolResizeMode.Default;
		}

		/// <summary>
		/// Returns the <see cref="ResizeMode"/> setting to use for this tool.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns the <see cref="ResizeMode"/> setting to use for this tool. If <b>ResizeMode</b> on this tool
		/// is set to non-default value, this property returns that, otherwise the <b>ToolResizeMode</b> of the
		/// parent <see cref="UltraTaskPaneToolbar"/> if set. Otherwise <b>AutoSizeBothDimensions</b> is returned.
		/// </para>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public TaskPaneToolResizeMode ResizeModeResolved
		{
			get
			{
				if ( this.ResizeMode != TaskPaneToolResizeMode.Default )
					return this.ResizeMode;
                
				if ( null != this.OwningTaskPaneToolbar && this.OwningTaskPaneToolbar.ShouldSerializeToolResizeMode( ) )
					return this.OwningTaskPaneToolbar.ToolResizeMode;

				return TaskPaneToolResizeMode.AutoSizeBothDimensions;
			}
		}

		#endregion ResizeMode

		#region SerializedProps

		private TaskPaneToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( this.serializedProps == null )
					this.serializedProps = new TaskPaneToolExtraSharedProps( this );

				return this.serializedProps;
			}
		}

		#endregion SerializedProps

		#region OnControlSet

		internal void OnControlSet( )
		{
			if ( null == this.ToolbarsManager || false == this.ToolbarsManager.Initialized || this.ToolbarsManager.Loading )
				return;

			foreach ( ToolBase tool in this.SharedProps.ToolInstances )
			{
				ToolBase toolBeingDisplayed = tool.ToolBeingDisplayed;

				UltraTaskPaneToolbar taskPaneToolbar = toolBeingDisplayed.OwningToolbar as UltraTaskPaneToolbar;
				if ( null != taskPaneToolbar && taskPaneToolbar.SelectedTaskPaneTool == toolBeingDisplayed )
					taskPaneToolbar.EnsureSelectedToolControlIsParented( );
			}
		}

		#endregion // OnControlSet

		#region SyncControlWithName

		internal void SyncControlWithName( )
		{
			ControlContainerUtilities.SyncControlWithName( this, this.ExtraSharedProps );
		}

		#endregion // SyncControlWithName

		#region SynchronizeVisibleSetting

		private void SynchronizeVisibleSetting( )
		{
            ControlContainerUtilities.SynchronizeVisibleSetting(this, this.ExtraSharedProps, typeof(Infragistics.Win.Pager.UltraPagerContentControl), false);
        }

		#endregion // SynchronizeVisibleSetting

		#region AddMenuItems

		internal override void AddMenuItems( ToolBase tool, MenuItemsCollection menuItems, MenuItemBase[] oldMenuItems )
		{
            menuItems.Add(new TaskPaneToolMenuItem(tool));
        }

		#endregion AddMenuItems

        #region Clone

        internal protected override ToolBase Clone(bool cloneNewInstance)
        {
            TaskPaneTool clonedTool = new TaskPaneTool(this.Key);
            clonedTool.InitializeFrom(this, cloneNewInstance);

            return clonedTool;
        }

        #endregion // Clone

        #region DefaultAccessibleRole

        protected override AccessibleRole DefaultAccessibleRole
        {
            get { return System.Windows.Forms.AccessibleRole.None; }
        }

        #endregion // DefaultAccessibleRole

        #region DefaultAction

        protected override string DefaultAction
        {
            get { return null; }
        }

        #endregion // DefaultAction

        #region GetToolbarUIElementType

        internal protected override Type GetToolbarUIElementType()
        {
            return null;
        }

        #endregion // GetToolbarUIElementType

        #region IsVisibleOnMenus

        internal protected override bool IsVisibleOnMenus 
        { 
            get { return true; } 
        }

                #endregion // IsVisibleOnMenus

                #region IsVisibleOnToolbar

        internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
        {
			return null != toolbar && null != toolbar.OwningTaskPaneToolbar;
        }
                #endregion // IsVisibleOnToolbar

                #region IsVisibleOnToolbars

        internal protected override bool IsVisibleOnToolbars 
        { 
            get { return false; } 
        }

        #endregion // IsVisibleOnToolbars

        #region IsVisibleOnVerticalToolbars

        internal protected override bool IsVisibleOnVerticalToolbars 
        { 
            get { return false; } 
        }

        #endregion // IsVisibleOnVerticalToolbars

        #region OnShortcutKeyPressed
        //
        internal protected override void OnShortcutKeyPressed()
        {
            this.OnToolClick();
        }
        #endregion // OnShortcutKeyPressed

        #region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object (for example, <see cref="Infragistics.Win.AppearanceBase.Image"/> property on an <see cref="Infragistics.Win.UltraWinToolbars.ButtonTool"/>'s appearance) has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			base.OnSubObjectPropChanged( propChange );

			this.SynchronizeVisibleSetting( );
		}

        #endregion // OnSubObjectPropChanged

        #region OnToolbarManagerDisposing

        internal override void OnToolbarManagerDisposing()
        {
            ControlContainerUtilities.OnToolbarManagerDisposing(this);            

            base.OnToolbarManagerDisposing();
        }

        #endregion // OnToolbarManagerDisposing

        
        #region SyncControlAfterLoad

        internal override void SyncControlAfterLoad( )
        {
            this.SyncControlWithName( );

            base.SyncControlAfterLoad( );
        }

		#endregion // SyncControlAfterLoad

        #region OnToolClick
        //
        /// <summary>
        /// Called when the user clicks the tool in a way that clicks it.
        /// </summary>
        protected internal override void OnToolClick()
        {
			// If this is the root tool, act on the first visible instance of it.
			// 
			TaskPaneTool instanceTool = this;
			if ( this.OwnerInternal is UltraToolbarsManager )
			{
				foreach ( ToolBase tool in this.SharedProps.ToolInstances )
				{
					ToolBase underlyingTool = tool is TaskPaneTool ? tool : tool.UnderlyingTool;

					if ( underlyingTool is TaskPaneTool && underlyingTool.VisibleResolved )
					{
						instanceTool = (TaskPaneTool)underlyingTool;
						break;
					}
				}
			}

			UltraTaskPaneToolbar ttb = instanceTool.OwningTaskPaneToolbar;

			if ( null != ttb )
				ttb.OnTaskPaneToolClick( instanceTool );
        }
        #endregion // OnToolClick

        #region OnVisibleChanged

        internal protected override void OnVisibleChanged()
        {
            this.SynchronizeVisibleSetting( );

            base.OnVisibleChanged();
        }

		#endregion // OnVisibleChanged

		#region Control

		/// <summary>
		/// Returns or sets the control to display in the pane associated with this tool.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ TypeConverter( "Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" ) ]
		[ LocalizedDescription("LD_ControlContainerTool_P_Control") ]
		[ Browsable( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ EditorBrowsable( EditorBrowsableState.Always ) ]
		public override System.Windows.Forms.Control Control
		{
			get
			{
				this.SynchronizeVisibleSetting( );

				return this.ExtraSharedProps.Control;
			}
			set
			{
				if( ControlContainerUtilities.SetControl( this, this.ExtraSharedProps, value ) )
					this.controlName = null;
			}
		}

		/// <summary>
		/// Specifies whether the <see cref="Control"/> property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeControl( )
		{
			return this.IsRootTool 
				&& ControlContainerTool.ShouldSerializeControlReference( this );
		}

		/// <summary>
		/// Resets the control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetControl( )
		{
			this.ExtraSharedProps.Control = null;
		}

		#endregion // Control

		#region ControlName

		/// <summary>
		/// Returns or sets the name of the control to use.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Browsable( false ) ]
		public string ControlName
		{
			get
			{
				return this.ExtraSharedProps.ControlName;
			}
			set
			{
				this.ExtraSharedProps.ControlName = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeControlName( )
		{
			return this.IsRootTool && this.ExtraSharedProps.ControlName != null && ! this.ShouldSerializeControl( );
		}

		#endregion // ControlName

		#region IsControlContainer

		/// <summary>
		/// Returns true if the tool contains a control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsControlContainer
		{
			get
			{
				return true;
			}
		}

		#endregion // IsControlContainer

		#region IsContainedControlShared

		internal protected override bool IsContainedControlShared
		{
			get
			{
				return true;
			}
		}

		#endregion // IsContainedControlShared

		#region ToolWithContainedControl

		internal protected override ToolBase ToolWithContainedControl
		{
			get
			{
				return this.ExtraSharedProps.ToolWithControl;
			}
		}

		#endregion // ToolWithContainedControl

		#region InternalSetToolWithContainedControl

		internal protected override void InternalSetToolWithContainedControl( ToolBase tool )
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}

		#endregion // InternalSetToolWithContainedControl

		#region Initialize

		// Sync up the deserialized values and the control in our name with the Control property.
		// 
		internal protected override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Copy the deserialized values into the extra shared props.
			// 
			if ( null != this.serializedProps )
			{
				this.ExtraSharedProps.headerCaption = this.serializedProps.headerCaption;
				this.ExtraSharedProps.resizeMode = this.serializedProps.resizeMode;
				this.ExtraSharedProps.autoActivateControl = this.serializedProps.autoActivateControl;
				this.serializedProps = null;
			}

			// Sync up the control with the deserialized control name.
			// 
			ControlContainerUtilities.InitializeControl( this, this.controlName );
		}

		#endregion // Initialize

		#region InitializeFrom

		internal protected override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			if ( ! ( sourceTool is TaskPaneTool ) )
				return;

			if ( !cloneNewInstance )
			{
				this.ExtraSharedProps.headerCaption = ((TaskPaneTool)sourceTool).ExtraSharedProps.HeaderCaption;
				this.ExtraSharedProps.resizeMode = ((TaskPaneTool)sourceTool).ExtraSharedProps.resizeMode;

				this.ExtraSharedProps.autoActivateControl = ((TaskPaneTool)sourceTool).ExtraSharedProps.autoActivateControl;

				this.controlName = ((TaskPaneTool)sourceTool).controlName;
			}
		}

		#endregion // InitializeFrom

		#region GetObjectData

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeControl( ) )
				Utils.SerializeProperty( info, "Control", ToolbarsManagerUtilities.GetName( this.Control ) );
			else if ( this.ShouldSerializeControlName( ) )
				Utils.SerializeProperty( info, "Control", this.ControlName );

			if ( this.ShouldSerializeHeaderCaption( ) )
				Utils.SerializeProperty( info, "HeaderCaption", this.HeaderCaption );

			if ( this.ShouldSerializeResizeMode( ) )
				Utils.SerializeProperty( info, "ResizeMode", this.ResizeMode );	

			if ( this.ShouldSerializeAutoActivateControl( ) )
				Utils.SerializeProperty( info, "AutoActivateControl", this.AutoActivateControl );			
		}

		#endregion // GetObjectData

		#region DefaultAllowMultipleInstances
		//
		internal protected override bool DefaultAllowMultipleInstances
		{
			get 
			{
				return false;
			}
		}
		#endregion // DefaultAllowMultipleInstances
        
		#region DefaultShowInCustomizer
		
        internal protected override bool DefaultShowInCustomizer
        {
            get 
            { 
                return false;
            }
        }
        
		#endregion // DefaultShowInCustomizer

        #region UIRoleOnMenus

        /// <summary>
        /// The instance of <see cref="Infragistics.Win.AppStyling.UIRole"/> on menus
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemTaskPane);
            }
        }

        #endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
        /// The instance of <see cref="Infragistics.Win.AppStyling.UIRole"/> on <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroup"/>.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get { return null; }
        }

        #endregion // UIRoleOnRibbonGroups

        #region UIRoleOnToolbars

        /// <summary>
        /// The instance of <see cref="Infragistics.Win.AppStyling.UIRole"/> on toolbars.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton);
            }
        }

		#endregion // UIRoleOnToolbars

		#region ISerializable.GetObjectData +Security permission override

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // ISerializable.GetObjectData +Security permission override

		#region ExtraSharedProps

		/// <summary>
		/// Number of extra shared props objects derived classes have. Base class returns 0.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}

        private TaskPaneToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				TaskPaneToolExtraSharedProps result = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as TaskPaneToolExtraSharedProps;
				if ( null == result )
				{
					// In band sharing.
					// 
					if ( null != this.SharedProps.RootTool )
						result = new TaskPaneToolExtraSharedProps( this.SharedProps.RootTool as TaskPaneTool );
					else
						result = new TaskPaneToolExtraSharedProps( this );

					this.SetExtraSharedProps( result, base.ExtraSharedPropsCount );
				}

				return result;
			}
		}

		#endregion // ExtraSharedProps
    }
}
