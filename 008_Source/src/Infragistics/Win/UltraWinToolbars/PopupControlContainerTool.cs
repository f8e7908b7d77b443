using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupControlContainerTool

	/// <summary>
	/// A tool used to host a control in a popup.
	/// </summary>
	[Serializable()]
	[TypeConverter (typeof(PopupControlContainerToolConverter))]
	public class PopupControlContainerTool : PopupControlContainerToolBase, ISerializable
	{
		#region Private Members

		private string controlName = null;

		#endregion // Private Members

		#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupControlContainerTool"/>
        /// </summary>
        /// <param name="key">The unique key that identifies the new tool.</param>
        public PopupControlContainerTool( string key ) : base( key )
		{
		}

		// base class implements ISerializable but doesn't follow the pattern so we need to do it here
		//
		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected PopupControlContainerTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			SerializationEntry sEntry;
			SerializationInfoEnumerator e = info.GetEnumerator( );
			while ( e.MoveNext( ) )
			{
				sEntry = e.Current;
				switch ( sEntry.Name )
				{
					case "Control":
						this.controlName = ( System.String ) Utils.DeserializeProperty( sEntry, typeof( System.String ), this.controlName ); 
						break;
				}  // switch (Key)
			} // end:while			
		}

		#endregion	// Constructors

		#region ISerialization Implementation

		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}
		#endregion ISerializatio Implementation

		#region Control

		/// <summary>
		/// Specifies the control that will be hosted by the popup control container.
		/// </summary>
		/// <remarks>
		/// <p class='body'>Note: The Control property is a 'mirror' of the ControlName property. When this property is set by user code, the ControlName property will be set</p>
		/// <seealso cref="ControlName"/>
		/// </remarks>
		[LocalizedDescription("LD_PopupControlContainerTool_P_Control")]
		[LocalizedCategory("LC_Behavior")]
		// This allows us to display a listbox with a list of names.
		//
		[TypeConverter("Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override Control Control
		{
			get
			{
				return this.ExtraSharedProps.Control;
			}

			set
			{
				if ( ControlContainerUtilities.SetControl( this, this.ExtraSharedProps, value ) )
					this.controlName = null;
			}
		}

		#region ShouldSerializeControl

		/// <summary>
		/// Indicates if the Control property value should be serialized.
		/// </summary>
		protected bool ShouldSerializeControl()
		{
			return this.IsRootTool && ControlContainerTool.ShouldSerializeControlReference( this );
		}

		#endregion ShouldSerializeControl

		#region ResetControl

		/// <summary>
		/// Resets the Control property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetControl()
		{
			this.ExtraSharedProps.Control = null;
		}

		#endregion ResetControl

		#endregion // Control

		#region ControlName

		/// <summary>
		/// (Infragistics Internal Property) <p class="body">Specifies the name of the control that will be hosted by the popup container.</p>
		/// </summary>
		/// <remarks>
		/// <p class='body'>Note: The ControlName property is regenerated when the Control property is set</p>
		/// <seealso cref="Control"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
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

		#region ShouldSerializeControlName

		/// <summary>
		/// Indicates if the ControlName property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeControlName()
		{
			return this.IsRootTool && this.ExtraSharedProps.ControlName != null && !this.ShouldSerializeControl(); 
		}

		#endregion ShouldSerializeControlName

		#endregion // ControlName

		#region Methods

		#region Reset
		/// <summary>
		/// Resets the value of all properties to their default value
		/// </summary>
		public override void Reset( )
		{
			this.ResetControl();
		}

		#endregion // Reset

		#region SyncControlWithName

		/// <summary>
		/// Attempts to 'refresh' the control property using the control's
		/// name.
		/// </summary>
		internal void SyncControlWithName()
		{
			ControlContainerUtilities.SyncControlWithName( this, this.ExtraSharedProps );			
		}

		#endregion // SyncControlWithName

		#region Clone

		/// <summary>
		/// Creates a copy of the instance
		/// </summary>
		/// <returns>The clone of this instance</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			PopupControlContainerTool tool = new PopupControlContainerTool( this.Key );
			tool.InitializeFrom( this, cloneNewInstance );
			return tool;
		}
		#endregion // Clone

		#endregion // Methods

		#region Base class overrides

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns the default accessible role of the tool.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return AccessibleRole.ButtonDropDown;
			}
		}

		#endregion // DefaultAccessibleRole

		#region GetObjectData

		/// <summary>
		/// Called when the object is serialized, and used to serialize itself. Call base classes implementation first.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Target streaming context. If destintion is null, context should use the stream as target.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			if ( this.ShouldSerializeControl( ) )
			{
				Utils.SerializeProperty( info, 
					"Control", ToolbarsManagerUtilities.GetName( this.Control ) );
			}
			else if ( this.ShouldSerializeControlName( ) )
			{
				Utils.SerializeProperty( info, 
					"Control", this.ControlName );
			}
		}

		#endregion // GetObjectData

		#region Initialize

		/// <summary>
		/// Called after the tool has been added to a collection of tools
		/// </summary>
		/// <param name="parentCollection">Associated collection</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

            ControlContainerUtilities.InitializeControl(this, this.controlName);
		}
		#endregion // Initialize

		#region IntializeFrom

		/// <summary>
		/// Copy properties from another instance
		/// </summary>
		/// <param name="sourceTool">The source tool</param>
		/// <param name="cloneNewInstance">Indicates if we need to clone new instance and its items</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
			
			if ( sourceTool is PopupControlContainerTool )
			{
				this.controlName = ((PopupControlContainerTool) sourceTool).controlName;
			}
		}

		#endregion // IntializeFrom

		#region InternalSetToolWithContainedControl
		/// <summary>
		/// Called when a new <see cref="ControlContainerTool.Control"/> has been set. The specified tool will automatically
		/// be updated accordingly.
		/// </summary>
		/// <param name="tool">The tool to be associated with the current value of the ContainedControl</param>
		protected internal override void InternalSetToolWithContainedControl(ToolBase tool)
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}

		#endregion // InternalSetToolWithContainedControl

		#region IsControlContainer

		/// <summary>
		/// Indicates if the tool is a type that can contain a control.
		/// </summary>
		public override bool IsControlContainer
		{
			get 
			{
				return true;
			}
		}
		#endregion // IsControlContainer

		#region IsContainedControlShared
		/// <summary>
		/// Indicates if the same control instance can be shared by multiple instances of the tool
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used to determine if the control can be cloned when there are multiple instances of the tool.</p>
		/// </remarks>
		protected internal override bool IsContainedControlShared
		{
			get 
			{
				return true;
			}
		}

		#endregion // IsContainedControlShared

		#region OnCustomizeModeBegin

		/// <summary>
		/// Notifies the tool that customization has begun.
		/// </summary>
		protected internal override void OnCustomizeModeBegin()
		{
			this.ExtraSharedProps.OnCustomizeModeBegin();
		}

		#endregion // OnCustomizeModeBegin

		#region OnCustomizeModeEnd

		/// <summary>
		/// Notifies the tool that customization has ended.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{
			this.ExtraSharedProps.OnCustomizeModeEnd();
		}

		#endregion // OnCustomizeModeEnd

		#region OnToolbarManagerDisposing
		/// <summary>
		/// Called when the associated ToolbarsManager is being disposed.
		/// </summary>
		internal override void OnToolbarManagerDisposing()
		{
			ControlContainerUtilities.OnToolbarManagerDisposing( this );
			base.OnToolbarManagerDisposing();
		}
		#endregion // OnToolbarManagerDisposing

		#region SyncControlAfterLoad

		/// <summary>
		/// Called after the control is loaded.
		/// </summary>
		internal override void SyncControlAfterLoad()
		{
			this.SyncControlWithName();
			base.SyncControlAfterLoad();
		}

		#endregion // SyncControlAfterLoad

		#region ToolWithContainedControl
		/// <summary>
		/// Returns the <see cref="ControlContainerTool"/> tool associated with the <see cref="ControlContainerTool.Control"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used when tools are shared. Even if multiple instances of the tool are created, the properties, including the associated ContainedControl is shared between all instances. However, only one instance of the ControlContainerTool can have focus. The property will always return the instance that was last dropped down.</p>
		/// </remarks>
		protected internal override ToolBase ToolWithContainedControl
		{
			get
			{
				return this.ExtraSharedProps.ToolWithControl;
			}
		}

		#endregion // ToolWithContainedControl

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the tool when it is displayed on a <see cref="PopupMenuTool"/> or <see cref="MenuTool"/>
		/// </summary>
		/// <value>The <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the tool </value>
		public override UIRole UIRoleOnMenus
		{
			get
			{
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemPopupControlContainer);
            }
		}

		#endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the tool when it is displayed on a <see cref="RibbonGroup"/> associated with an <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.Ribbon">Ribbon</see>.
		/// </summary>
		/// <value>The <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the tool </value>
		/// <seealso cref="UIRoleOnMenus"/>
		/// <seealso cref="UIRoleOnToolbars"/>
		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				
				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemPopupControlContainer);
			}
		}

		#endregion UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the tool when it is displayed on a <see cref="UltraToolbar"/>
		/// </summary>
		/// <value>The <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the tool </value>
		public override UIRole UIRoleOnToolbars
		{
			get
			{
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemPopupControlContainer);
            }
		}

		#endregion // UIRoleOnToolbars

		#endregion // Base class overrides
		
		#region Extra Shared Property Support

		#region ExtraSharedPropsCount

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override int ExtraSharedPropsCount 
		{ 
			get 
			{
				return base.ExtraSharedPropsCount + 1; 
			} 
		}

		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps
		private PopupControlContainerToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				PopupControlContainerToolExtraSharedProps extraSharedProps = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as PopupControlContainerToolExtraSharedProps;

				if ( extraSharedProps == null )
				{
					if ( this.SharedProps.RootTool != null )
						extraSharedProps = new PopupControlContainerToolExtraSharedProps( this.SharedProps.RootTool as PopupControlContainerTool );
					else
						extraSharedProps = new PopupControlContainerToolExtraSharedProps( this );

					this.SetExtraSharedProps( extraSharedProps, base.ExtraSharedPropsCount );
				}

				return extraSharedProps;
			}
		}
		#endregion // ExtraSharedProps

		#endregion // Extra Shared Property Support

		#region PopupControlContainerToolExtraSharedProps Class
		/// <summary>
		/// Class that holds shared properties associated with the PopupControlContainerTool
		/// </summary>
		private class PopupControlContainerToolExtraSharedProps : SubObjectBase, IControlContainerExtraSharedProps
		{

			#region Private Members
			//
			private PopupControlContainerTool owningTool;
			private Control control;
			private string controlName;
			private ToolBase toolWithControl;
			private bool enabledPreCustomize;
			private bool customizing;
			#endregion Private Members

			#region Constructor
			internal PopupControlContainerToolExtraSharedProps(PopupControlContainerTool owningTool)
			{
				this.owningTool = owningTool;
			}
			#endregion // Constructor

			#region Control
			/// <summary>
			/// Returns or sets the control associated with the control container tool
			/// </summary>
			public Control Control
			{
				get
				{
					return this.control;
				}
				set
				{
					if (value != this.control)
					{
						this.owningTool.VerifyCanBeModified();

						// If we currently have a control container associated with the control we need
						// to break the relationship.
						//
						if (this.owningTool.ToolWithContainedControl != null)
							this.owningTool.ToolWithContainedControl.SetToolWithContainedControl(false, null);

						this.control = value;
						this.controlName = ToolbarsManagerUtilities.GetName(this.control);

						// We need to associate ourself with the control if it is not currently
						// associated with the control.
						//
						UltraToolbarsManager mgr = this.owningTool.ToolbarsManager;
						if (this.control != null && mgr != null && mgr.Initialized)
							mgr.InternalSetToolWithControlHelper(this.owningTool.ToolWithContainedControl, this.owningTool.SharedProps.RootTool, null);

						this.owningTool.CallNotifyPropChange((Enum)Infragistics.Win.UltraWinToolbars.PropertyIds.Control);
					}
				}
			}
			#endregion // Control

			#region ControlName
			/// <summary>
			/// Returns or sets the name of the control
			/// </summary>
			internal string ControlName
			{
				get
				{
					if ( null != this.control )
						return ToolbarsManagerUtilities.GetName(this.control);
					else
						return this.controlName;
				}
				set
				{
					// we can't allow an empty string 
					if (null != value && value.Length == 0 )
						value = null;
	
					if ( value != this.controlName )
					{
						this.owningTool.VerifyCanBeModified();
						this.controlName = value;
						this.SyncControlWithName(false);
					}
				}
			}
			#endregion // ControlName

			#region ToolWithControl
			/// <summary>
			/// Returns or sets the tool associated with the control
			/// </summary>
			internal ToolBase ToolWithControl
			{
				get
				{
					if (this.toolWithControl == null)
						return null;

					if (ToolbarsManagerUtilities.GetParent(this.Control) == null)
						return null;

					return this.toolWithControl;
				}
				set
				{
					if (value != this.toolWithControl)
						this.toolWithControl = value;
				}
			}
			#endregion // ToolWithControl

			#region OnCustomizeModeBegin
			internal void OnCustomizeModeBegin()
			{
				if (this.customizing)
					return;

				if (this.control == null)
					return;

				UltraToolbarsManager manager = this.owningTool.ToolbarsManagerInControl;
				if (manager != null && manager.IsDesignMode)
					return;

				this.customizing = true;
				this.enabledPreCustomize = this.control.Enabled;
				this.control.Enabled = false;
			}
			#endregion // OnCustomizeModeBegin

			#region OnCustomizeModeEnd
			internal void OnCustomizeModeEnd()
			{
				if (!this.customizing)
					return;

				this.customizing = false;

				if (this.control != null)
					this.control.Enabled = this.enabledPreCustomize;
			}
			#endregion // OnCustomizeModeEnd

			#region SyncControlWithName
			/// <summary>
			/// Attempts to 'refresh' the control property using the control's
			/// name.
			/// </summary>
            public bool SyncControlWithName(bool allowUpdateControlName)
			{
				// If the name is null clear the control reference
				if ( null == this.controlName )
				{
                    if (allowUpdateControlName)
                    {
                        if (null != this.Control)
                            this.controlName = ToolbarsManagerUtilities.GetName(this.Control);
                    }
                    else
                        this.Control = null;

                    return true;
				}
				else if ( null != this.control && ToolbarsManagerUtilities.GetName(this.control) == this.controlName )
					return true;
				
				UltraToolbarsManager mgr = this.owningTool.ToolbarsManager;
				
				if ( null != mgr && mgr.Initialized )
				{
					// We should get the next available control.
					//
					Control c = mgr.GetControlFromName(this.controlName);

					if ( null != c )
					{
						this.Control = c;
						return true;
					}
				}
				
				this.Control = null;
				
				return false;
			}
			#endregion // SyncControlWithName
		}
		#endregion // PopupControlContainerToolExtraSharedProps Class

		#region PopupControlContainerToolConverter Class
		/// <summary>
		/// Base class definition for a TypeConverter-based converter that converts the tool
		/// to the parameters required to create a new instance of it.
		/// </summary>
		public class PopupControlContainerToolConverter : ExpandableObjectConverter
		{
			#region CanConvertTo

			/// <summary>
			/// Returns true if the converter can convert to the type specified.
			/// </summary>
			/// <param name="context">The optional context</param>
			/// <param name="destinationType">The destination type</param>
			public override bool CanConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType )
			{
				// we can always convert to a instance descriptor
				if ( destinationType == typeof(InstanceDescriptor) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			#endregion //CanConvertTo

			#region ConvertTo

			/// <summary>
			/// Converts the value to the specified type.
			/// </summary>
			/// <param name="context">The optional context</param>
			/// <param name="culture">The culture to use when converting</param>
			/// <param name="value">The instance of the object being converted</param>
			/// <param name="destinationType">The destination type</param>
			public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, 
												System.Globalization.CultureInfo culture, 
												object value, 
												System.Type destinationType )
			{
				if ( destinationType == typeof(InstanceDescriptor) )
				{
					ConstructorInfo ctor = typeof(PopupControlContainerTool).GetConstructor( new Type[] { typeof( string ) } );
					PopupControlContainerTool tool = (PopupControlContainerTool)value;

					return new InstanceDescriptor( ctor, new object[] { tool.Key }, false );
				}			

				return base.ConvertTo (context, culture, value, destinationType);
			}

			#endregion //ConvertTo
		}
		#endregion //PopupControlContainerToolConverter
	}
	#endregion
}
