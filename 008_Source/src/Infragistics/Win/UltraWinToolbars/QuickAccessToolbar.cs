#region Using directives

using System;

using System.Runtime.Serialization;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Object representing a quick access toolbar.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class QuickAccessToolbar : UltraToolbarBase, IDeserializationCallback, IToolsCollectionOwner
	{
		#region Nested Types

		internal class ContextMenuToolsEditor : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
			{
				return UITypeEditorEditStyle.Modal;
			}
	
			public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
			{
				if ( provider != null )
				{
					// Access Windows Forms Editor Service 
					IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );
					if ( editorService != null )
					{
						ToolsCollection toolsCollection = value as ToolsCollection;
						if ( toolsCollection != null && toolsCollection.Owner is QuickAccessToolbar )
						{
							QuickAccessToolbar qatBar = toolsCollection.Owner as QuickAccessToolbar;
							string[] savedToolKeys = qatBar.ContextMenuToolKeys;

							if ( savedToolKeys == null )
								savedToolKeys = new string[0];

							QatContextMenuToolsDialog dlg = new QatContextMenuToolsDialog( toolsCollection.ToolbarsManager );

							if ( editorService.ShowDialog( dlg ) == DialogResult.Cancel )
							{
								// reset to state before dialog edit
								qatBar.ContextMenuToolKeys = savedToolKeys;
								qatBar.LoadContextMenuTools();
							}
						}
					}
				}

				return value;
			}

		}

		public class QuickAccessToolbarAccessibleObject : ToolbarAccessibleObject
		{
			private QuickAccessToolbar quickAccessToolbar = null;

			public QuickAccessToolbarAccessibleObject( QuickAccessToolbar quickAccessToolbar )
				: base( quickAccessToolbar )
			{
				this.quickAccessToolbar = quickAccessToolbar;
			}

			/// <summary>
			/// Gets the name of an accessible object.
			/// </summary>
			/// <seealso cref="QuickAccessToolbar.AccessibleName"/>
			public override string Name
			{
				get
				{
					string name = this.quickAccessToolbar.AccessibleName;

					if ( name != null && name.Length > 0 )
						return name;

					return SR.GetString( "AccessibleName_QuickAccessToolbar" );
				}
				set
				{
					this.quickAccessToolbar.AccessibleName = value;
				}
			}


			/// <summary>
			/// <see cref="AccessibleObject.Parent"/>
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.QuickAccessToolbar.Ribbon.AccessibilityObject;
				}
			}

			/// <summary>
			/// Returns the <see cref="QuickAccessToolbar"/> object that this accessible object 
			/// is describing.
			/// </summary>
			public QuickAccessToolbar QuickAccessToolbar
			{
				get
				{
					return this.quickAccessToolbar;
				}
			}
		}

		#endregion
        
		#region Private Variables

		private const QuickAccessToolbarLocation DefaultLocation = QuickAccessToolbarLocation.AboveRibbon;
		private const bool DefaultVisible = true;
		private Ribbon ribbon;
		private QuickAccessToolbarLocation location = DefaultLocation;
		private QuickAccessToolbarSettings settings;
		private QuickAccessToolbarSettingsResolved settingsResolved;
		private bool visible = DefaultVisible;

		// Context menu tools
		private ToolsCollection contextMenuTools;
		private string[] contextMenuToolKeys;
		
		// This is the list of tools from merged toolbar that should be hidden and not shown in the drop down
		private List<string> hiddenMergedContextMenuToolKeys;

		private QatCustomizeMenuTool qatCustomizeMenuTool;

		#endregion //Private Variables

		#region Constructor

		internal QuickAccessToolbar( Ribbon ribbon )
		{
			this.ribbon = ribbon;
		}

		/// <summary>
		/// Constructor used during deserialization to initialize a new instance with the serialized property values.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected QuickAccessToolbar( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Settings":
						this.settings = (QuickAccessToolbarSettings)Utils.DeserializeProperty( entry, typeof( QuickAccessToolbarSettings ), this.settings );
						break;
					case "Location":
						this.location = (QuickAccessToolbarLocation)Utils.DeserializeProperty( entry, typeof( QuickAccessToolbarLocation ), this.location );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					case "ContextMenuToolKeys":
						this.contextMenuToolKeys = (string[])Utils.DeserializeProperty( entry, typeof( string[] ), null );
						break;
					case "HiddenMergedContextMenuToolKeys":
						this.hiddenMergedContextMenuToolKeys = (List<string>)Utils.DeserializeProperty( entry, typeof( List<string> ), this.hiddenMergedContextMenuToolKeys );
						break;
				}
			}
		}

		#endregion //Constructor

		#region Infrastructure

		#region AccessibilityNotifyClientsInternal
		internal override void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			UltraToolbarsDockArea ribbonContainer = this.Ribbon.RibbonContainer;
			if ( ribbonContainer != null )
				ribbonContainer.AccessibilityNotifyClientsInternal( accEvent, childID );
		}
		#endregion //AccessibilityNotifyClientsInternal

		#region AccessibleParent

		internal override AccessibleObject AccessibleParent
		{
			get
			{
				Control control = this.Ribbon.RibbonContainer;

				if ( control == null )
					return null;
				
				return control.AccessibilityObject;
			}
		}

		#endregion //AccessibleParent

		#region AllowCustomizeResolved

		internal override bool AllowCustomizeResolved
		{
			get
			{
				// only allow customizer is its appropriate
				return this.ToolbarsManager.CanCustomizerAffectRibbon;
			}
		}

		#endregion //AllowCustomizeResolved

		#region AreTransitionsEnabled 

		/// <summary>
		/// Returns a value indicating if tracking transitions should be shown between the tools.
		/// </summary>
		internal override bool AreTransitionsEnabled
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				
				return null != manager && TransitionAreas.None != ( manager.TransitionAreasResolved & TransitionAreas.QuickAccessToolbar );
			}
		}

		#endregion //AreTransitionsEnabled

		#region BumpToolsWhenCustomizing

		internal override bool BumpToolsWhenCustomizing
		{
			get
			{
				return true;
			}
		}

		#endregion //BumpToolsWhenCustomizing

		#region CanBeDragged

		internal override bool CanBeDragged
		{
			get
			{
				// the qat shouldn't be draggable
				return false;
			}
		}

		#endregion //CanBeDragged

		#region Clone
		internal override UltraToolbarBase Clone()
		{
			throw new NotSupportedException( "The Quick Access Toolbar can not be cloned." );
		}
		#endregion //Clone

		#region CloseOpenSubmenuTools
		internal override void CloseOpenSubmenuTools( ToolBase excludeTool, bool delay )
		{
			if ( this.qatCustomizeMenuTool != null && this.qatCustomizeMenuTool != excludeTool &&
				this.qatCustomizeMenuTool.IsMenuAgentCreated )
			{
				this.qatCustomizeMenuTool.CloseDropDown( delay );
			}

			base.CloseOpenSubmenuTools( excludeTool, delay );
		}
		#endregion //CloseOpenSubmenuTools

		#region CreateQuickCustomizeTool
		internal override QuickCustomizeToolBase CreateQuickCustomizeTool()
		{
			return new QatQuickCustomizeTool( this );
		}
		#endregion //CreateQuickCustomizeTool

		#region DefaultToolComparer

		internal override IComparer<ToolBase> DefaultToolComparer
		{
			get { return ToolBase.ToolIndexComparer.Instance; }
		}

		#endregion //DefaultToolComparer

		#region ExtraTools

		internal override ToolBase[] ExtraTools
		{
			get
			{
				int count = 0;

				if ( this.Tools.NewToolPlaceHolder != null )
					count ++;

				ToolBase[] tools = new ToolBase[count];

				int index = 0;

				if ( this.Tools.NewToolPlaceHolder != null )
					tools[index++] = this.Tools.NewToolPlaceHolder;
				
				return tools;
			}
		}

		#endregion //ExtraTools

		#region FillEntireRowResolved

		internal override bool FillEntireRowResolved
		{
			get
			{
				return this.Location == QuickAccessToolbarLocation.BelowRibbon;
			}
		}

		#endregion //FillEntireRowResolved

		#region GetObjectData
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		[SuppressMessage( "Microsoft.Usage", "CA2240:ImplementISerializableCorrectly" )]
		[SuppressMessage( "Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes" )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.settings );

			if ( !this.visible )
				Utils.SerializeProperty( info, "Visible", this.visible );

			if ( this.ShouldSerializeLocation() )
				Utils.SerializeProperty( info, "Location", this.location );

			if ( this.ShouldSerializeContextMenuToolKeys() )
				Utils.SerializeProperty( info, "ContextMenuToolKeys", this.ContextMenuToolKeys );

			if ( this.hiddenMergedContextMenuToolKeys != null && this.hiddenMergedContextMenuToolKeys.Count > 0 )
				Utils.SerializeProperty( info, "HiddenMergedContextMenuToolKeys", this.hiddenMergedContextMenuToolKeys );

			base.GetObjectData(info, context);
		}

		#endregion //GetObjectData

		#region GetToolbarPickerRootToolbars
		internal override UltraToolbarBase[] GetToolbarPickerRootToolbars()
		{
			return new UltraToolbarBase[] { this };
		}
		#endregion //GetToolbarPickerRootToolbars

		#region InitializeFrom
		internal override void InitializeFrom( UltraToolbarBase toolbar )
		{
			base.InitializeFrom(toolbar);

			QuickAccessToolbar qat = toolbar as QuickAccessToolbar;
			if ( qat != null )
			{
				this.location		= qat.location;
				this.visible		= qat.visible;
			}
		}

		#endregion //InitializeFrom

		#region IsVisible

		protected override bool IsVisible
		{
			get { return this.Visible; }
		}

		#endregion // IsVisible

		#region Key 

		/// <summary>
		/// Unique key which identifies the toolbar.
		/// </summary>
		/// <seealso cref="QuickAccessToolbar"/>
		/// <seealso cref="QuickAccessToolbar"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override string Key
		{
			get { return base.Key; }
			set { base.Key = value; }
		}

		#endregion //Key

		#region MergeMdiChildToolbar
		internal override void MergeMdiChildToolbar( UltraToolbarBase toolbar )
		{
			base.MergeMdiChildToolbar( toolbar );

			QuickAccessToolbar qat = (QuickAccessToolbar)toolbar;

			// merge the context menu tools
			if ( this.HasContextMenuTools || qat.HasContextMenuTools )
			{
				this.ContextMenuTools.MergeMdiChildTools( qat.ContextMenuTools );

				// sync the hidden state of any known tools
				this.SyncHiddenContextMenuToolKeys();
			}
		}
		#endregion //MergeMdiChildToolbar

		#region MinimumToolWidth

		internal override int MinimumToolWidth
		{
			get
			{
				if ( this.Tools.NewToolPlaceHolder != null && this.Tools.NewToolPlaceHolder.IsVisible( false ) )
					return this.Tools.NewToolPlaceHolder.WidthResolved;

				return base.MinimumToolWidth;
			}
		}

		#endregion //MinimumToolWidth

		#region Navigate

		internal override AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			switch ( navdir )
			{
				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
					UltraToolbarsDockArea ribbonContainer = this.ribbon.RibbonContainer;
					if ( ribbonContainer == null )
						return null;

					return ribbonContainer.NavigateToolbar( this, navdir );
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Previous:
					return this.Ribbon.Navigate( RibbonAccessibleChildItem.QAT, navdir );
				default:
					return null;
			}
		}

		#endregion // Navigate

		#region OnBeforeToolRemovedFromCollection

		internal override void OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			base.OnBeforeToolRemovedFromCollection( tool, toolsCollection );

			// re-calculate the height of ribbon tabs
			this.Ribbon.Metrics.Dirty( Ribbon.RibbonMetricsFlags.QatSizeChanged );
		}

		#endregion // OnBeforeToolRemovedFromCollection

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object has been modified.
		/// </summary>
		/// <param name="propChange">Information about the modification.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropertyIds propId;
			
			if ( propChange.Source == this.settings )
				propId = PropertyIds.Settings;
			else if ( propChange.Source == this.contextMenuTools )
				propId = PropertyIds.ContextMenuTools;
			else
			{
				base.OnSubObjectPropChanged( propChange );
				return;
			}

			this.NotifyPropChange( propId, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnToolAddedToCollection

		internal override void OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			base.OnToolAddedToCollection( tool, toolsCollection );

			// re-calculate the height of ribbon tabs
			this.Ribbon.Metrics.Dirty( Ribbon.RibbonMetricsFlags.QatSizeChanged );
		}

		#endregion // OnToolAddedToCollection

		#region PaddingTopResolved
		internal override int PaddingTopResolved
		{
			get { return this.SettingsResolved.PaddingTopResolved; }
		}
		#endregion //PaddingTopResolved

		#region PaddingBottomResolved
		internal override int PaddingBottomResolved
		{
			get { return this.SettingsResolved.PaddingBottomResolved; }
		}
		#endregion //PaddingBottomResolved

		#region PaddingLeftResolved
		internal override int PaddingLeftResolved
		{
			get { return this.SettingsResolved.PaddingLeftResolved; }
		}
		#endregion //PaddingLeftResolved

		#region PaddingRightResolved
		internal override int PaddingRightResolved
		{
			get { return this.SettingsResolved.PaddingRightResolved; }
		}
		#endregion //PaddingRightResolved

		#region QuickCustomizeToolMinHeight
		internal override int QuickCustomizeToolMinHeight
		{
			get
			{
				return 22;
			}
		}
		#endregion //QuickCustomizeToolMinHeight

		#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		/// <seealso cref="QuickAccessToolbar"/>
		/// <seealso cref="QuickAccessToolbar"/>
		public override void Reset()
		{
			this.ResetLocation();
			this.Visible = QuickAccessToolbar.DefaultVisible;

			if ( this.settings != null )
				this.Settings.Reset();

			base.Reset();
		}

		#endregion //Reset

		#region ResolveDefaultAppearance

		internal override void ResolveDefaultAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		#endregion //ResolveDefaultAppearance

		#region RestrictToolToToolbarWidth
		internal override bool RestrictToolToToolbarWidth
		{
			get
			{
				return true;
			}
		}
		#endregion //RestrictToolToToolbarWidth

		#region SettingsInternal
		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return this.Settings; }
		}
		#endregion //SettingsInternal

		#region ShouldSerialize
		/// <summary>
		/// Returns true if properties are not set to their default values.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || 
				this.ShouldSerializeContextMenuToolKeys() || 
				this.ShouldSerializeLocation() || 
				this.ShouldSerializeSettings() || 
				!this.Visible;
		}
		#endregion //ShouldSerialize
		
		#region ShowQuickCustomizeTool
		internal override bool ShowQuickCustomizeTool
		{
			get
			{
				return this.Location == QuickAccessToolbarLocation.BelowRibbon;
			}
		}
		#endregion //ShowQuickCustomizeTool

		#region ShowToolTipsResolved

		internal override bool ShowToolTipsResolved
		{
			get { return this.SettingsResolved.ShowToolTipsResolved; }
		}

		#endregion //ShowToolTipsResolved

		#region ToolbarsManager

		/// <summary>
		/// Returns the control to which the toolbar is assigned to.
		/// </summary>
		[SuppressMessage( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Public API surface.")]
		public sealed override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				UltraToolbarsManager manager = this.ribbon.ToolbarsManager;

				if ( null == manager || manager.Initializing )
					return null;

				return manager;
			}
		}

		#endregion //ToolbarsManager

		#region ToolDisplayStyleResolved

		internal override ToolDisplayStyle ToolDisplayStyleResolved
		{
			get { return this.SettingsResolved.ToolDisplayStyleResolved; }
		}

		#endregion //ToolDisplayStyleResolved

		#region ToolbarType
		internal override ToolbarType ToolbarType
		{
			get { return ToolbarType.QuickAccessToolbar; }
		}
		#endregion //ToolbarType

		#region ToolSpacingResolved

		internal override int ToolSpacingResolved
		{
			get { return this.SettingsResolved.ToolSpacingResolved; }
		}

		#endregion //ToolSpacingResolved

		#region UIElementType

		internal override Type UIElementType
		{
			get { return typeof( ToolbarUIElement ); }
		}

		#endregion //UIElementType

		#region UIRole

		/// <summary>
		/// Used to obtain the appropriate AppStyle role for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( null == mgr )
					return null;

				if ( this.Location == QuickAccessToolbarLocation.AboveRibbon )
					return StyleUtils.GetRole( mgr, StyleUtils.Role.QuickAccessToolbarTop );
				else
					return StyleUtils.GetRole( mgr, StyleUtils.Role.QuickAccessToolbarBottom );
			}
		}
		#endregion //UIRole

		#region UseLargeImagesResolved
		internal override bool UseLargeImagesResolved
		{
			get { return this.SettingsResolved.UseLargeImagesResolved; }
		}
		#endregion //UseLargeImagesResolved

		#region VisibleResolvedInternal
		internal override bool VisibleResolvedInternal
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( ( this.IsVisible || ( mgr != null && mgr.EnforceOffice2007Resolution ) ) 
					&& ( this.ribbon != null && this.ribbon.VisibleResolved ) )
					return !this.ribbon.Metrics.HideRibbonArea;

				return false;
			}
		}
		#endregion //VisibleResolvedInternal

		#endregion //Infrastructure

		#region Properties

		#region Public Properties

		#region Ribbon

		/// <summary>
		/// Returns the ribbon with which the toolbar is associated.
		/// </summary>
		[SuppressMessage( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Public API surface.")]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		#endregion //Ribbon

		#region ContextMenuTools

		/// <summary>
		/// Returns the collection of merged tools accessible to the toolbar.
		/// </summary>
		[LocalizedDescription( "LD_QuickAccessToolbar_P_ContextMenuTools" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[TypeConverter( typeof( TypeConverter ) )]
		[Editor(typeof(ContextMenuToolsEditor ), typeof(UITypeEditor))]
		public ToolsCollection ContextMenuTools
		{
			get
			{
				if ( null == this.contextMenuTools )
				{
					this.contextMenuTools = new ToolsCollection( this );
					this.contextMenuTools.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.contextMenuTools;
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		protected bool ShouldSerializeContextMenuTools()
		{
			return false;
		}

		/// <summary>
		/// Resets the <see cref="QuickAccessToolbar.ContextMenuTools"/> collection to its default state.
		/// </summary>
		/// <seealso cref="QuickAccessToolbar.ContextMenuTools"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetContextMenuTools()
		{
			if ( null != this.contextMenuTools )
				this.contextMenuTools.Clear();
		}


		#endregion //ContextMenuTools

			#region ContextMenuToolKeys

		internal bool HasContextMenuTools
		{
			get
			{
				return ( this.contextMenuTools != null && this.contextMenuTools.Count > 0 )
					|| ( this.contextMenuToolKeys != null && this.contextMenuToolKeys.Length > 0 );
			}
		}

		/// <summary>
		/// Returns an array of keys of the tools in the collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public string[] ContextMenuToolKeys
		{
			get
			{
				string[] keyList = null;

				if ( this.ContextMenuTools.Count > 0 )
				{
					keyList = new string[this.ContextMenuTools.Count];

					for ( int i = 0, count = this.ContextMenuTools.Count; i < count; i++ )
					{
						keyList[i] = this.ContextMenuTools[i].Key;
					}
				}

				return keyList;
			}
			set
			{
				this.contextMenuToolKeys = value;
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		protected bool ShouldSerializeContextMenuToolKeys()
		{
			return this.contextMenuTools != null && this.contextMenuTools.Count > 0;
		}

		#endregion //ContextMenuToolKeys

		#region Location

		/// <summary>
		/// Returns or sets the location of the quick access toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Corresponds to the location shown in the Quick Access Toolbar location context menu.</p>
		/// </remarks>
		/// <seealso cref="Ribbon.QATLocation"/>
		[LocalizedCategory( "LC_Layout" )]
		[LocalizedDescription( "LD_QuickAccessToolbar_P_Location" )]
		public QuickAccessToolbarLocation Location
		{
			get { return this.location; }
			set
			{
				if ( value != this.location )
				{
					this.VerifyCanBeModified();

					if ( !Enum.IsDefined( typeof( QuickAccessToolbarLocation ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( QuickAccessToolbarLocation ) );

					this.location = value;

					this.NotifyPropChange( PropertyIds.Location );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		protected bool ShouldSerializeLocation()
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			return QuickAccessToolbarLocation.AboveRibbon != this.location
				&& ( null == this.Ribbon 
				|| !this.Ribbon.IsDesignMode 
				|| null == mgr || !mgr.EnforceOffice2007Resolution );
		}

		/// <summary>
		/// Resets the <see cref="Location"/> property to its default value.
		/// </summary>
		public void ResetLocation()
		{
			this.Location = QuickAccessToolbarLocation.AboveRibbon;
		}

		#endregion //Location

		#region Settings

		/// <summary>
		/// Returns the settings for the toolbar.
		/// </summary>
		[LocalizedDescription( "LD_QuickAccessToolbar_P_Settings" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public QuickAccessToolbarSettings Settings
		{
			get
			{
				if ( this.settings == null )
				{
					this.settings = new QuickAccessToolbarSettings( this );
					this.settings.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		protected bool ShouldSerializeSettings()
		{
			return null != this.settings && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="QuickAccessToolbar.Settings"/> collection to its default state.
		/// </summary>
		/// <seealso cref="QuickAccessToolbar.Settings"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSettings()
		{
			if ( null != this.settings )
				this.settings.Reset();
		}

		#endregion //Settings

		#region SettingsResolved

		/// <summary>
		/// Returns the resolved settings.
		/// </summary>
		/// <seealso cref="QuickAccessToolbar"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public QuickAccessToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new QuickAccessToolbarSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion //SettingsResolved

		#region Visible

		/// <summary>
		/// Returns or sets a value indicating if the qat is visible.
		/// </summary>
		[LocalizedDescription( "LD_QuickAccessToolbar_P_Visible" )]
		[DefaultValue( true )]
		[LocalizedCategory( "LC_Layout" )]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value != this.visible )
				{
					this.VerifyCanBeModified();

					UltraToolbarsManager mgr = this.ToolbarsManager;
					if ( !value && mgr != null && mgr.EnforceOffice2007Resolution )
						throw new InvalidOperationException( SR.GetString( "ChangeHideQatWhenCompatibilityIsEnabled" ) );

					this.visible = value;

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		#endregion //Visible

		#endregion //Public Properties

		#region Internal Properties

		#region MenuItems

		internal void AddQatMenuItems( MenuAgentBase menuAgent, ToolBase qatCustomizeTool )
		{
			QatCustomizeMenuTool qatCustomizeMenuTool = qatCustomizeTool as QatCustomizeMenuTool;

			menuAgent.MenuItems.Clear();

			if ( null != qatCustomizeMenuTool || !this.ToolsHaveBeenBumped )
			{
				if ( this.contextMenuTools != null )
				{
					bool anyVisibleTool = false;
					for ( int i = 0, count = this.ContextMenuTools.Count; i < count; i++ )
					{
						ToolBase tool = this.contextMenuTools[i];

						// Skip merge tools that are not initialized. Instead we only want to check the
						// underlying tools since only those will get cloned and added to the collection
						// upon initialization.
						// 
						if ( tool.IsMdiMergeTool && null == tool.UnderlyingTool )
							continue;

						if ( !tool.SharedProps.Visible )
							continue;

						// As long as one tool is visible that needs to get added to the customization menu, go ahead
						// and show the header.
						if ( !anyVisibleTool )
						{
							menuAgent.MenuItems.Add( new QatCustomizeHeaderMenuItem( menuAgent ) );
							anyVisibleTool = true;
						}

						menuAgent.MenuItems.Add( new QatCustomizeToolMenuItem( tool ) );
					}
				}

				menuAgent.MenuItems.Add( new QuickAccessToolbarPositionMenuItem( menuAgent.MenuItems.Count > 0 ) );
				menuAgent.MenuItems.Add( new MinimizeRibbonMenuItem( false ) );
			}
		}

		internal string GetKeyTipAtIndex(int index)
		{
			if ( index < 0 )
				return null;
			
			KeyTipManager manager = this.ToolbarsManager.Ribbon.KeyTipManager;

			#region Regular implementation
			int itemBasedIndex = index + 1;

			// skip the values that are reserved for quick keys
			for (int i = 1; i <= itemBasedIndex && i < 10; i++)
			{
				char charValue = i.ToString(CultureInfo.CurrentCulture)[0];

				if ( manager.IsReserved( charValue ) )
					itemBasedIndex++;
			}
 
			// the first nine items use the single digits
			if (itemBasedIndex <= 9)
			{
				return itemBasedIndex.ToString( CultureInfo.CurrentCulture );
			}

			// skip this if its reserved
			if ( manager.IsReserved( 0.ToString(CultureInfo.CurrentCulture)[0] ) )
				return null;
			
			// beyond 9, the other values start with a zero prefix
			if (itemBasedIndex <= 18)
			{
				// counting downward gives a sequence of numbers in the form 09..01
				int tempVal = 19 - itemBasedIndex;

				return tempVal.ToString("00", CultureInfo.CurrentCulture);
			}

			// now we've gone beyond the valid single character index so now we prefix it with
			// zero and use the alpha
			//
			// can't use Chr/AscW since we want Chr(65) to be an "A" regardless of the locale
			char alphaChar = Convert.ToChar( 65 + ( itemBasedIndex - 19 ) );

			// the value needs to generate a valid alpha-character.
			if ( ! char.IsLetter( alphaChar ) )
				return null;

			return "0" + alphaChar.ToString( CultureInfo.CurrentCulture );
			#endregion //Regular implementation
		}
		#endregion //GetKeyTipAtIndex
 
		#region GetNextTool
		internal ToolBase GetNextTool( ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly )
		{
			ToolBase tool = null;

			if ( this.Tools.Count > 0 )
				tool = this.Tools.GetNextTool( startAtTool, visibleToolsOnly, selectableToolsOnly, false, false );

			if ( tool == null && this.QuickCustomizeTool != null && ! this.ShowQuickCustomizeTool )
			{
				if ( startAtTool is QatQuickCustomizeTool )
					startAtTool = null;
				else if ( !visibleToolsOnly || this.QuickCustomizeTool.VisibleResolved )
				{
					if ( ! selectableToolsOnly || ( this.QuickCustomizeTool.EnabledResolved && this.QuickCustomizeTool.CanActivate ) )
						tool = this.QuickCustomizeTool;
				}
			}

			return tool;
		}
		#endregion //GetNextTool

		#region GetPreviousTool
		internal ToolBase GetPreviousTool( ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly )
		{
			ToolBase tool = null;

			if ( startAtTool == null || startAtTool.Index < 0 )
			{
				if ( this.QuickCustomizeTool != null && ! this.ShowQuickCustomizeTool )
				{
					if ( startAtTool == this.QuickCustomizeTool )
						startAtTool = null;
					else if ( !visibleToolsOnly || this.QuickCustomizeTool.VisibleResolved )
					{
						if ( ! selectableToolsOnly || ( this.QuickCustomizeTool.EnabledResolved && this.QuickCustomizeTool.CanActivate ) )
							tool = this.QuickCustomizeTool;
					}
				}
			}

			if ( tool == null && this.Tools.Count > 0 )
				tool = this.Tools.GetPreviousTool( startAtTool, visibleToolsOnly, selectableToolsOnly, false, false );

			return tool;
		}
		#endregion //GetPreviousTool

		#region GetQatCustomizeMenuTool
		internal ToolBase GetQatCustomizeMenuTool( UltraToolbar bumpedToolbar )
		{
			if ( null == this.qatCustomizeMenuTool || this.qatCustomizeMenuTool.Owner != bumpedToolbar )
			{
				// NOTE: We know that the qatCustomizeMenuTool won't be the Tools.ToolClicked since we don't include it in the tools.
				if ( null != this.qatCustomizeMenuTool )
					this.qatCustomizeMenuTool.Dispose();

				this.qatCustomizeMenuTool = new QatCustomizeMenuTool( bumpedToolbar );
			}

			return this.qatCustomizeMenuTool;
		}
		#endregion //GetQatCustomizeMenuTool 
        
		#region HookupAllSubObjects

		internal void HookupAllSubObjects()
		{
			this.HookupTools();
			this.LoadContextMenuTools();
		}

		#endregion // HookupAllSubObjects

		#region Initialize
		internal override void Initialize( object owner )
		{
			Ribbon ribbon = owner as Ribbon;

			this.ribbon = ribbon;

			base.Initialize ( owner );

			if ( null != this.settings )
				this.settings.Initialize( this );
		}
		#endregion //Initialize
		
		#region IsMergedContextMenuToolHidden
		internal bool IsMergedContextMenuToolHidden( ToolBase tool )
		{
			// If the tool is not merged tool or is not in the hidden list, return false.
			//
			if ( null == this.hiddenMergedContextMenuToolKeys )
				return false;

			return this.hiddenMergedContextMenuToolKeys.Contains( tool.Key );
		}
		#endregion //IsMergedContextMenuToolHidden

		#region LoadContextMenuTools
		private void LoadContextMenuTools()
		{
			// If there are any tools saved as tool keys from deserialization, add them to the context 
			// menu tools collection.
			//
			if ( null != this.contextMenuToolKeys )
			{
				this.ContextMenuTools.ClearInternal( );
				
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( null != mgr )
				{
					// Temporarily remove the prop change handler so we don't dirty things while comparing and 
					// setting up the grouped collection.
					//
					this.contextMenuTools.SubObjectPropChanged -= SubObjectPropChangeHandler;

					foreach (string key in this.contextMenuToolKeys) 
					{
						int index = mgr.Tools.IndexOf(key);

						if ( index >= 0 )
						{
							this.ContextMenuTools.AddTool( key );
						}
						// First search the manager.Tools and then the manager.MergedTools.
						// 
						else
						{
							index = mgr.MergedTools.IndexOf( key );
							if ( index >= 0 )
							{
								ToolBase mergedToolTemplate = mgr.MergedTools[index];
								ToolBase mergedTool = mergedToolTemplate.Clone( true );
								this.ContextMenuTools.Add( mergedTool );
							}
						}
					}

					this.contextMenuTools.SubObjectPropChanged += SubObjectPropChangeHandler;

					this.contextMenuToolKeys = null;

					this.SyncHiddenContextMenuToolKeys( );
				}
			}
		}

		#endregion // LoadContextMenuTools

		#region OnDeserialization

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// make sure to resubscribe
			if( null != this.settings)
				this.settings.SubObjectPropChanged += SubObjectPropChangeHandler;

			this.OnDeserialization( sender );
		}

		/// <summary>
		/// Called when deserialization is complete.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion // OnDeserialization

		#region ResetState
		/// <summary>
		/// Resets the state of the object
		/// </summary>
		public void ResetState()
		{
			// remove all cusomizations in the toolbar
			this.Tools.ResetCustomizations( );
			
			// call to force the recalcs
			if ( this.UIElement != null )
				this.UIElement.Parent.DirtyChildElements();
		}
		#endregion //ResetState
		
		#region SetMergedContextMenuToolVisibility
		internal void SetMergedContextMenuToolVisibility( ToolBase tool, bool visible )
		{
			Debug.Assert( null != tool );

			if ( visible )
			{
				if ( null != this.hiddenMergedContextMenuToolKeys )
					this.hiddenMergedContextMenuToolKeys.Remove( tool.Key );
			}
			else
			{
				if ( null == this.hiddenMergedContextMenuToolKeys )
					this.hiddenMergedContextMenuToolKeys = new List<string>( );

				this.hiddenMergedContextMenuToolKeys.Add( tool.Key );
			}

			this.ToolbarsManager.DirtyAllElements();

			// re-calculate the height of ribbon tabs
			this.Ribbon.Metrics.Dirty( Ribbon.RibbonMetricsFlags.QatSizeChanged );
		}
		#endregion //SetMergedContextMenuToolVisibility
		
		#region SyncHiddenContextMenuToolKeys
		internal void SyncHiddenContextMenuToolKeys( )
		{
			List<string> newList = new List<string>( );

			string[] keys = this.ContextMenuToolKeys;

			if ( null == keys )
			{
				this.hiddenMergedContextMenuToolKeys = null;
				return;
			}

			foreach (string key in keys) 
			{
				if ( !this.Tools.Exists( key ) )
					continue;

				ToolBase tool = this.Tools[key];

				// Skip the root tools since they don't relate to merged tools.
				//
				if ( tool.IsRootTool )
					continue;

				if ( !tool.VisibleResolved )
				{
					if ( null != tool.UnderlyingToolRaw )
					{
						newList.Add( key );
					}
					else if ( null != this.hiddenMergedContextMenuToolKeys && this.hiddenMergedContextMenuToolKeys.Contains( key ) )
					{
						// Also make sure the merged tools without underlying tools (i.e. after the underlying tools
						// are removed from the toolbar) are getting preserved in the list.
						//
						newList.Add( key );
					}
				}
			}

			this.hiddenMergedContextMenuToolKeys = newList;
		}
		#endregion //SyncHiddenContextMenuToolKeys 
        
		#endregion //Internal Properties

		#endregion //Properties

		#region IToolsCollectionOwner Interface Implementation
		//
		#region IToolsCollectionOwner.AllowDuplicateKeysInCollection

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return AllowDuplicates.AllowMergePlaceholderDuplicates;
		}

		#endregion // IToolsCollectionOwner.AllowDuplicateKeysInCollection

		#region IToolsCollectionOwner.CloneToolsWhenAddedToCollection

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
		{
			return toolsCollection == this.Tools;
		}

		#endregion // IToolsCollectionOwner.CloneToolsWhenAddedToCollection

		#region IToolsCollectionOwner.CanAddTool



		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			if ( toolsCollection == this.contextMenuTools )
				return true;

			return null != tool && tool.CanAddToQuickAccessToolbar;
		}
			#endregion //IToolsCollectionOwner.CanAddTool
			
			#region IToolsCollectionOwner.OnToolRemovedFromCollection
		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			PopupRibbonGroupTool popupTool = tool as PopupRibbonGroupTool;

			// If the user removed a popup group tool for the group in the ribbon we consider the group
			// removed altogether like in Excel.
			if ( toolsCollection == this.Tools && popupTool != null )
			{
				var group = popupTool.Group;

				if ( group != null && group.UnderlyingGroup != null )
					group.UnderlyingGroup.RemoveRootPopupGroupTool( false );
			}
		}
			#endregion //IToolsCollectionOwner.OnToolRemovedFromCollection 
        
		#endregion // IToolsCollectionOwner Interface Implementation
	}
}
