using System;
using System.Drawing.Design;
using System.Runtime.Serialization;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

	/// <summary>
	/// Contains per tool per toolbar settings that can be accessed by setting the <see cref="ToolBase.SharedPropsInternal"/>.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class InstanceProps : ToolPropsBase, ISerializable
	{

		#region Private Member Variables

		private ToolBase				tool;
		private bool					isFirstInGroup;
		private DefaultableBoolean		visible;
		private DefaultableBoolean		spring;
		private bool					isFirstInGroupInitialized;
        private RibbonToolSize preferredSizeOnRibbon;
        private RibbonToolSize minimumSizeOnRibbon;
		private bool					recentlyUsed			= true;
		private string					buttonGroup				= String.Empty;

		#endregion Private Member Variables

		#region Infrastructure

		internal InstanceProps( ToolBase tool )
		{
			this.tool = tool; 

			if ( null != tool )
				this.isFirstInGroup = tool.DefaultIsFirstInGroup;
		}

		private InstanceProps(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "IsFirstInGroup":
						this.isFirstInGroup = (bool)Utils.DeserializeProperty( entry, typeof( bool ),  this.isFirstInGroup );
						this.isFirstInGroupInitialized = true;
						break;
					case "RecentlyUsed":
						this.recentlyUsed = (bool)Utils.DeserializeProperty( entry, typeof( bool ),  this.recentlyUsed );
						break;
					case "Spring":
						this.spring = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ),  this.spring );
						break;
					case "Visible":
						this.visible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ),  this.visible );
						break;

                    case "PreferredSizeOnRibbon":
                        this.preferredSizeOnRibbon = (RibbonToolSize)Utils.DeserializeProperty(entry, typeof(RibbonToolSize), this.preferredSizeOnRibbon);
                        break;
                    case "MinimumSizeOnRibbon":
                        this.minimumSizeOnRibbon = (RibbonToolSize)Utils.DeserializeProperty(entry, typeof(RibbonToolSize), this.minimumSizeOnRibbon);
                        break;

					case "ButtonGroup":
						this.buttonGroup = (string)Utils.DeserializeProperty( entry, typeof( string ), this.buttonGroup );
						break;
				}
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeIsFirstInGroup())
				Utils.SerializeProperty(info, "IsFirstInGroup", this.isFirstInGroup);

			if (this.ShouldSerializeRecentlyUsed())
				Utils.SerializeProperty(info, "RecentlyUsed", this.recentlyUsed);

			if (this.ShouldSerializeSpring())
				Utils.SerializeProperty(info, "Spring", this.spring);

			if (this.ShouldSerializeVisible())
				Utils.SerializeProperty(info, "Visible", this.visible);

            if (this.ShouldSerializePreferredSizeOnRibbon()) Utils.SerializeProperty(info, "PreferredSizeOnRibbon", this.preferredSizeOnRibbon);
            if (this.ShouldSerializeMinimumSizeOnRibbon()) Utils.SerializeProperty(info, "MinimumSizeOnRibbon", this.minimumSizeOnRibbon);

			if (this.ShouldSerializeButtonGroup())
				Utils.SerializeProperty(info, "ButtonGroup", this.buttonGroup);
		}

		internal override void Initialize( ToolBase tool )
		{
			this.tool = tool;

			if ( null != tool && false == this.isFirstInGroupInitialized )
				this.isFirstInGroup = tool.DefaultIsFirstInGroup;

			base.Initialize( tool );
		}

		#endregion Infrastructure

		#region Public Methods

		#region ButtonGroup

		/// <summary>
		/// Returns or sets a string to group StateButtonTool and ButtonTool instances together.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>ButtonGroup</b> is used to group StateButtonTool and ButtonTool instances together when shown on the UI. 
		/// When multiple StateButtonTool and ButtonTool instances are shown with the same <b>ButtonGroup</b>, only the first 
		/// instance of the StateButtonTool and ButtonTool instances are displayed with all of the other instances having a checkbox
		/// that when clicked on will switch the instance being displayed.
		/// </para>
		/// <para class="body">
		/// Notes:
		/// <ul>
		/// <li>The setting is set for each tool in a collection instance. Therefore the same tool can exist on 
		/// different toolbars or popup menus and each will have their own ButtonGroup.</li>
		/// <li>The StateButtonTool instances need to have the <see cref="ButtonToolBase.ButtonStyle"/> set to <see cref="ButtonStyle.Button"/> for 
		/// the checkbox and window to be displayed.</li>
		/// </ul>
		/// </para>
		/// <para class="body">
		/// An Example of a usage of the <b>ButtonGroup</b> would be to have a buttons to switch to different views:
		/// <br>[Design View] [Source] [Preview]
		/// </br>
		/// The Design View button would be a StateButtonTool with the <b>ButtonGroup</b> set to &quot;ViewButtons&quot;. If the button
		/// is checked then the toolbar will display: [Design View <b>^</b>]
		/// When &quot;Source&quot; is checked the toolbar would display:[Source <b>^</b>]. Clicking on &quot;Design View&quot;
		/// would hide the source button and show design view button instead.
		/// </para>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_InstanceProps_P_ButtonGroup")]
		public string ButtonGroup
		{
			get { return this.buttonGroup; }
			set
			{
                if (value == null)
                    value = string.Empty;

				if ( value != this.buttonGroup )
				{
					this.VerifyCanBeModified( );
					this.buttonGroup = value;
					this.NotifyPropChange( PropertyIds.ButtonGroup );
				}
			}
		}

		/// <summary>
		/// Used to determine whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonGroup( )
		{
			return null != this.buttonGroup && 0 < this.buttonGroup.Length;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonGroup( )
		{
			this.ButtonGroup = String.Empty;
		}

		#endregion //ButtonGroup

		#region IsFirstInGroup

		/// <summary>
		/// <p class="body">This property determines whether a toolbar tool should have special UI formatting set to indicate that this tool is the first in the group of tools. The formatting depends on which toolbar style is being used. By default, it applies a separator bar to the left of the toolbar item with the <b>IsFirstInGroup</b> property set to <b>true</b>.</p>
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_InstanceProps_P_IsFirstInGroup")]
		public bool IsFirstInGroup
		{
			get
			{ 
				return this.isFirstInGroup; 
			}

			set
			{
				if ( value != this.isFirstInGroup )
				{
					this.VerifyCanBeModified( );

                    this.isFirstInGroup = value;

					// When the property is explicitly set remmeber that.
					//
					this.isFirstInGroupInitialized = true;

					this.NotifyPropChange( PropertyIds.IsFirstInGroup );
				}
			}
		}



		/// <summary>
		/// Used to determine whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeIsFirstInGroup() 
		{ 
			if ( null != this.tool )
				return this.isFirstInGroup != this.tool.DefaultIsFirstInGroup;

			return this.isFirstInGroup;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsFirstInGroup() 
		{
			this.IsFirstInGroup = false; 
		}

		#endregion //IsFirstInGroup
		
		#region MinimumSizeOnRibbon

        /// <summary>
        /// Specifies the minimum size a <see cref="ToolBase"/> will draw at when the <see cref="ToolbarsManager"/>'s
        /// <see cref="UltraToolbarsManager.Ribbon"/> property's <see cref="UltraRibbon.AllowSizingOfGroups"/> property 
        /// is <b>true</b> and the area of the <see cref="UltraRibbon"/> associated with the <see cref="IRibbonItem"/>
        /// with its <see cref="IRibbonItem.Tools"/> containing this <b>ToolBase</b> is being resized.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// As the area of the <b>UltraRibbon</b> is resized, the display of the <b>IRibbonItem</b>'s tools will change to accommodate 
        /// the available space on the <b>UltraRibbon</b>. For <see cref="LabelTool"/> instances, this mainly determines whether the 
        /// <see cref="ToolBase.InstanceDisplaysText"/> and <see cref="ToolBase.InstanceDisplaysImage"/> properties will return <b>true</b>
        /// if the current size will fit all the conditions set for the associated item. If the area is resized to an appropriate size, 
        /// the <b>LabelTool</b> will be able to display different sizes of content - <see cref="Size"/> for details on the various sizes supported by a tool.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> The <b>LabelTool</b> will never be drawn larger than its content size.
        /// </para>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_InstanceProps_P_MinimumSizeOnRibbon")]
        public RibbonToolSize MinimumSizeOnRibbon
        {
            get
            {
                return this.minimumSizeOnRibbon;
            }
            set
            {
                if (value != this.minimumSizeOnRibbon)
                {
                    this.VerifyCanBeModified();

                    if (false == Enum.IsDefined(typeof(RibbonToolSize), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(RibbonToolSize));

                    this.minimumSizeOnRibbon = value;
                    this.NotifyPropChange(PropertyIds.MinimumSizeOnRibbon);
                }
            }
        }

        /// <summary>
        /// Used to determine whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.
        /// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMinimumSizeOnRibbon()
        {
            return this.minimumSizeOnRibbon != RibbonToolSize.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimumSizeOnRibbon()
        {
            this.MinimumSizeOnRibbon = RibbonToolSize.Default;
        }

		#endregion //MinimumSizeOnRibbon
        
		#region PreferredSizeOnRibbon

        /// <summary>
        /// Specifies the preferred size of a <see cref="ToolBase"/> when the <see cref="ToolbarsManager"/>'s
        /// <see cref="UltraToolbarsManager.Ribbon"/> property's <see cref="UltraRibbon.AllowSizingOfGroups"/> property 
        /// is <b>true</b>.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// When the <b>UltraRibbon</b> is being resized, tools associated with an <see cref="IRibbonItem"/> may be calculate their
        /// optimal display given the size of the area they are being shown in. Instances of a <see cref="LabelTool"/> may use the 
        /// <b>PreferredSizeOnRibbon</b> as one of the factors considered in choosing their optimal size.
        /// </para>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_InstanceProps_P_PreferredSizeOnRibbon")]
        public RibbonToolSize PreferredSizeOnRibbon
        {
            get
            {
                return this.preferredSizeOnRibbon;
            }
            set
            {
                if (value != this.preferredSizeOnRibbon)
                {
                    this.VerifyCanBeModified();

                    if (false == Enum.IsDefined(typeof(RibbonToolSize), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(RibbonToolSize));

                    this.preferredSizeOnRibbon = value;
                    this.NotifyPropChange(PropertyIds.PreferredSizeOnRibbon);
                }
            }
        }

        /// <summary>
        /// Used to determine whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.
        /// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePreferredSizeOnRibbon()
        {
            return this.preferredSizeOnRibbon != RibbonToolSize.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPreferredSizeOnRibbon()
        {
            this.PreferredSizeOnRibbon = RibbonToolSize.Default;
        }

		#endregion //PreferredSizeOnRibbon

        #region RecentlyUsed

        /// <summary>
        /// Returns or sets a value indicating whether the <see cref="ToolBase"/> has been recently used. This is used to determine 
        /// whether the <see cref="MenuTool"/> (or related classes) is added to the <see cref="UltraToolbarsManager.RecentlyUsedMenuTools"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// When a <b>ToolBase</b> with a true value for <b>RecentlyUsed</b> is clicked and the it is displayed on a menu, it will be added to the
        /// beginning of the <see cref="UltraToolbarsManager.RecentlyUsedMenuTools"/> collection. This in turn allows the end user to click on
        /// the recently used items in the future without having to go through the tree of menus.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_InstanceProps_P_RecentlyUsed")]
        [LocalizedCategory("LC_Appearance")]
        public bool RecentlyUsed
        {
            get
            {
                return this.recentlyUsed;
            }
            set
            {
                if (value != this.recentlyUsed)
                {
                    this.VerifyCanBeModified();
                    this.recentlyUsed = value;
                    this.NotifyPropChange(PropertyIds.RecentlyUsed);
                }
            }
        }

        /// <summary>
        /// Used to determine whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRecentlyUsed()
        {
            return false == this.recentlyUsed;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetRecentlyUsed()
        {
            this.RecentlyUsed = true;
        }

        #endregion //RecentlyUsed

		#region Spring

		/// <summary>
		/// This property contains the value that will determine whether a non-docked <see cref="ToolbarBase" /> should set its width to the maximum available width. If <b>true</b> is returned for at least one tool in a toolbar, toolbar's width will be set to the maximum availalble width. The toolbar will position its tools using all availalble space. This might not be applicable to all toolbar styles. Office2000 style and the Microsoft Internet Explorer 4.0 style use this method for positioning the tools. The <see cref="ToolDisplayStyle" /> of the toolbar must be specified as <b>Default</b>. 
		/// In a docked toolbar, a spring tool will determine that a toolbar's width will be set to the width of the 'ToolbarDockArea'. Setting the toolbar's width explicitly in a docked toolbar will override this behavior.
		/// <seealso cref="ToolBase.IsFirstInGroup" />
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>IsFirstInGroup</b>
		/// <b>IsFirstInGroup</b> property determines whether a toolbar tool should have special UI formatting set to indicate that this tool is the first in the group of tools. The formatting depends on which toolbar style is being used. By default, it applies a separator bar to the left of the toolbar item with the <b>IsFirstInGroup</b> property set to <b>true</b>.
		/// </p>
		/// <p class="body">If the resolved value for this property is true and the tool not in a docked toolbar, the tool's size will be driven by the <see cref="ToolBase.Size" /> property, and there will be no spring effect on the tool.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_InstanceProps_P_Spring")]
		public DefaultableBoolean Spring
		{
			get 
			{ 
				return this.spring;  
			}

			set
			{
				if ( value != this.spring )
				{
					this.VerifyCanBeModified();

					if ( false == Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_9") );

					this.spring = value;
					this.NotifyPropChange( PropertyIds.Spring );
				}
			}
		}

		/// <summary>
		/// Used to determine whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSpring() 
		{ 
			return this.spring != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpring() 
		{
			this.Spring = DefaultableBoolean.Default; 
		}


		#endregion //Spring

		#region Tool

		/// <summary>
		/// Returns the associated tool.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override ToolBase Tool
		{
			get 
			{
				return this.tool;
			}
		}

		#endregion //Tool

		#region Visible

		/// <summary>
		/// Determines if the tool should be shown on the toolbar or not.
		/// <para>Note: The <see cref="ToolOverride.Visible" /> property also has to set to true to show the tool.</para>
		/// </summary>
		[LocalizedDescription("LD_InstanceProps_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean Visible
		{
			get 
			{ 
				return this.visible;  
			}
			set
			{
				if ( value != this.visible )
				{
					this.VerifyCanBeModified( );

					if ( false == Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_10") );

					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Used to determine whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeVisible() 
		{ 
			return this.visible != DefaultableBoolean.Default; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible() 
		{ 
			this.Visible = DefaultableBoolean.Default; 
		}

		#endregion //Visible

		#endregion //Public Methods
			
		#region Base Class Overrides

		#region ToolbarsManager
		/// <summary>
		/// Returns the associated ToolbarsManager.
		/// </summary>
		protected internal override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null != this.tool )
					return this.tool.ToolbarsManager;

				return null;
			}
		}
		#endregion //ToolbarsManager


		#region Reset
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetIsFirstInGroup();
			this.ResetRecentlyUsed();
			this.ResetSpring();	
			this.ResetVisible();	
            this.ResetPreferredSizeOnRibbon();
            this.ResetMinimumSizeOnRibbon();
			this.ResetButtonGroup();
		}
		#endregion // Reset



		#endregion // Base Class Overrides
	
		#region Private/Internal Methods
		/// <summary>
		/// Performs a deep copy to the specified target
		/// </summary>
		/// <param name="owningTool">Tool that will own the cloned props</param>
		/// <returns>A clone of the original props.</returns>
		internal InstanceProps Clone( ToolBase owningTool )
		{
			InstanceProps newProps   = new InstanceProps(owningTool);
			newProps.InitializeFrom ( this );
			
			return newProps;
		}

		/// <summary>
		/// Copies certain properties to the specified props instance.
		/// </summary>
		/// <param name="props"></param>
		internal void CopyMergeProps(InstanceProps props)
		{
			if (null == props)
				return;

			// copy the following properties
			//
			this.buttonGroup = props.buttonGroup;
            this.preferredSizeOnRibbon = props.preferredSizeOnRibbon;
            this.minimumSizeOnRibbon = props.minimumSizeOnRibbon;
		}

		internal void InitializeFrom( InstanceProps sourceProps )
		{
			base.InitializeFrom( sourceProps );

			this.isFirstInGroup = sourceProps.isFirstInGroup;
			this.recentlyUsed = sourceProps.RecentlyUsed;
			this.spring		= sourceProps.Spring;
			this.visible	= sourceProps.Visible;
			this.tagValue	= sourceProps.Tag;

			this.preferredSizeOnRibbon = sourceProps.preferredSizeOnRibbon;
            this.minimumSizeOnRibbon = sourceProps.minimumSizeOnRibbon;

			this.buttonGroup = sourceProps.buttonGroup;
		}
		#endregion Private/Internal Methods

		#region Protected/Internal Methods
		/// <summary>
		/// Returns true if any of the properties are set to a non-default value.
		/// </summary>
		protected internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize( )
				|| this.ShouldSerializeIsFirstInGroup( )
				|| this.ShouldSerializeRecentlyUsed()
				|| this.ShouldSerializeSpring( )
                || this.ShouldSerializePreferredSizeOnRibbon()
                || this.ShouldSerializeMinimumSizeOnRibbon()
				|| this.ShouldSerializeButtonGroup( )
				|| this.ShouldSerializeVisible( );
		}

		#endregion Protected/Internal Methods

	}
}
