#region Using directives 

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Security;
using System.Collections;
using System.IO;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling.Runtime;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>
	/// Component used for adding a custom ToolTip to a control.
	/// </summary>
	/// <remarks>
	/// <para class="body"><see cref="UltraToolTipManager"/> can be used to add custom tooltips to any control. Control specific tooltip information is provided by setting the <see cref="UltraToolTipInfo"/> on the control using the <see cref="UltraToolTipManager.SetUltraToolTip"/> method.</para>
	/// </remarks>
	/// <seealso cref="UltraToolTipManager"/>
	/// <seealso cref="UltraToolTipInfo"/>
	/// <seealso cref="ToolTipAppearance"/>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[LocalizedDescription("LD_UltraToolTipManager")]
	[ProvideProperty("UltraToolTip", typeof(System.Windows.Forms.Control))]
	[Designer("Infragistics.Shared.UltraComponentDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[DefaultProperty("DisplayStyle")]
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraToolTipManager.bmp")]
	[UltraLicense("UltraToolTipManager")]
	public class UltraToolTipManager : UltraStylableComponent, IExtenderProvider, IUltraLicensedComponent
	{
		#region Private data members

		private Infragistics.Shared.UltraLicense license;
 		private IContainer			container;
		private Hashtable			extenderPropertyTable;
		private Hashtable			childControlTable;			
		private ToolTip				tooltip;
		private int					autoPopDelay = ToolTip.DEFAULT_AUTO_POP_DELAY;
		private string				toolTipTitle = string.Empty;
		private int					initialDelay = 500;
		private ToolTipDisplayStyle	displayStyle = ToolTipDisplayStyle.Default;
		private bool				enabled = true;
		private SubObjectPropChangeEventHandler	subObjectPropChangeHandler;
		private AppearanceHolder				appearanceHolder;
		private AppearanceHolder				toolTipTitleAppearanceHolder;
		private ToolTipImage					toolTipImage;
		private ResolveToolTipAppearanceCallback		appearanceResolutionCallback;
		private ResolveToolTipAppearanceCallback		toolTipTitleAppearanceResolutionCallback;
		private bool							hasToolTipDisplayed;

		private static Point nullPoint = new Point( int.MinValue, int.MinValue );
		private Point lastShowPoint = nullPoint;

		private Control containingControl;
		private ToolTipTextStyle toolTipTextStyle;

		#endregion Private data members

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraToolTipManager"/>
		/// </summary>
		public UltraToolTipManager() 
		{
			try
			{
				license = LicenseManager.Validate( typeof(Infragistics.Win.UltraWinToolTip.UltraToolTipManager), this ) as Infragistics.Shared.UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				
			}

			this.extenderPropertyTable = new System.Collections.Hashtable(5);
		}

		/// <summary>
		/// Initializes a new <see cref="UltraToolTipManager"/> 
		/// </summary>
		/// <param name="container"><see cref="IContainer"/> the <see cref="UltraToolTipManager"/> will be added to.</param>
		public UltraToolTipManager( IContainer container ) : this()
		{
			this.container = container;
			if ( this.container != null )
			{
				this.container.Add( this );
			}
		}

		#endregion // Constructors

		#region Public Properties

		#region Appearance

		/// <summary>
		/// Returns or sets a value representing the appearance used to display the ToolTipText.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property controls the appearance of the ToolTip for the entire <see cref="UltraToolTipManager"/> including all controls that are managed by the component.  The <see cref="UltraToolTipInfo.Appearance"/> property can be used to override the appearance for an individual control if needed.</para>
		/// </remarks>
		/// <seealso cref="ToolTipTitleAppearance"/>
		/// <seealso cref="UltraToolTipInfo.Appearance"/>
		/// <seealso cref="UltraToolTipInfo.ToolTipTitleAppearance"/>
		[LocalizedDescription("LD_UltraToolTip_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder();

					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}	

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.appearanceHolder || 
					false == this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if (null == this.appearanceHolder)
					{
						this.appearanceHolder = new AppearanceHolder();

						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( ToolTipPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Internal property for determining if the appearance has been set via the designer or api
		/// </summary>
		internal bool HasAppearance
		{
			get
			{
				return (this.appearanceHolder == null) ? false : this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeAppearance()
		{
			if ( this.HasAppearance )
				return this.appearanceHolder.ShouldSerialize();
			return false;
		}

		/// <summary>
		/// Resets the appearance to its default state. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ToolTipPropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region AutoPopDelay

		/// <summary>
		/// Gets/sets the delay before then tooltip hides if it hasn't been moused over yet
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_AutoPopDelay")]
		[LocalizedCategory("LC_Behavior")]
		public int AutoPopDelay
		{
			get
			{
				return this.autoPopDelay;
			}

			set
			{
				if ( this.autoPopDelay != value )
				{
					this.autoPopDelay = value;
					this.NotifyPropChange( ToolTipPropertyIds.AutoPopDelay );
				}
			}
		}

		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeAutoPopDelay()
		{
			return this.autoPopDelay != ToolTip.DEFAULT_AUTO_POP_DELAY;
		}

		/// <summary>
		/// Resets the value to the default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAutoPopDelay()
		{
			this.AutoPopDelay = ToolTip.DEFAULT_AUTO_POP_DELAY;
		}

		#endregion // AutoPopDelay

		/// <summary>
		/// Returns or sets a value representing the style of the ToolTipText 
		/// display.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property defines whether the tooltip text is displayed as a basic tooltip or in the style of a balloon. A balloon will typically be much more elaborate in its appearance and will draw the eye of the user due to its bright colors.</para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription( "LD_UltraToolTip_P_DisplayStyle" )]
		public ToolTipDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }

			set
			{
				if ( this.displayStyle != value )
				{
					this.displayStyle = value;
					this.NotifyPropChange( ToolTipPropertyIds.DisplayStyle );
				}
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="ToolTipDisplayStyle"/> that will actually be used when displaying tooltips for this manager.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		public ToolTipDisplayStyle DisplayStyleResolved
		{
			get
			{
				ComponentRole role = this.ComponentRole;

				if (null != role)
				{
					object value = role.GetProperty(AppStyling_DisplayStyle);
					return (ToolTipDisplayStyle)StyleUtilities.CalculateResolvedValue(role,
						value, this.DisplayStyle, ToolTipDisplayStyle.Default, ToolTipDisplayStyle.Standard);
				}

				return this.DisplayStyle;
			}
		}

		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		/// <seealso cref="DisplayStyle" />
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != ToolTipDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the value to the default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = ToolTipDisplayStyle.Default;
		}

		#region Enabled

		/// <summary>
		/// Returns or sets a value indicating whether the controls attached should have an ad hoc ToolTip display
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}

			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;
					this.NotifyPropChange( ToolTipPropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeEnabled()
		{
			return !this.enabled;
		}

		/// <summary>
		/// Resets the value to the default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

		#endregion // Enabled

		#region ToolTipTitleAppearance

		/// <summary>
		/// Provides access to the appearance settings for the ToolTipTitle of the control
		/// </summary>
		/// <remarks>
		/// <para class="body">This property controls the appearance of the ToolTip Title for the entire <see cref="UltraToolTipManager"/> including all controls that are managed by the component.  The <see cref="UltraToolTipInfo.ToolTipTitleAppearance"/> property can be used to override the appearance for an individual control if needed.</para>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="UltraToolTipInfo.Appearance"/>
		/// <seealso cref="UltraToolTipInfo.ToolTipTitleAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipTitleAppearance")]
		public AppearanceBase ToolTipTitleAppearance
		{
			get
			{
				if (null == this.toolTipTitleAppearanceHolder)
				{
					this.toolTipTitleAppearanceHolder = new AppearanceHolder();

					this.toolTipTitleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.toolTipTitleAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.toolTipTitleAppearanceHolder == null || 
					!this.toolTipTitleAppearanceHolder.HasAppearance || 
					value != this.toolTipTitleAppearanceHolder.Appearance )
				{
					if (null == this.toolTipTitleAppearanceHolder)
					{
						this.toolTipTitleAppearanceHolder = new AppearanceHolder();

						this.toolTipTitleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.toolTipTitleAppearanceHolder.Appearance = value;
					this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance );
				}
			}
		}

		internal bool HasToolTipTitleAppearance
		{
			get { return this.toolTipTitleAppearanceHolder != null && this.toolTipTitleAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipTitleAppearance()
		{
			return this.HasToolTipTitleAppearance && this.toolTipTitleAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to its default state. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetToolTipTitleAppearance()
		{
			if ( this.HasToolTipTitleAppearance )
			{
				this.toolTipTitleAppearanceHolder.Reset();
				this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance );
			}
		}

		#endregion // ToolTipTitleAppearance
	
		#region ToolTipImage
		/// <summary>
		/// Gets or sets the value indicating whether and which image is displayed at the start of the ToolTip Title. This property can be set to a value from an <see cref="ToolTipImage"/> enumeration. 
		/// </summary>
		/// <remarks>
		/// <para class="body">This property defines if and where an image should display within the ToolTip. If no image should be displayed, then the value should be set to ToolTipImage.None. Other values for this property will show an default image provided by the underlying ToolTip functionality. 
		/// <ul>
		///		<li>The available default image options are as follows: None, Info, Warning and Error. </li>
		/// </ul>
		/// The following code will modify the ToolTipImage property:
		/// <code>
		/// DataGridViewController1.ToolTipImage = ToolTipImage.Error;
		/// </code>
		/// </para>
		/// </remarks>
		[ LocalizedDescription("LD_UltraToolTip_P_ToolTipImage") ]
		[ LocalizedCategory("LC_Appearance") ]
		public ToolTipImage ToolTipImage
		{
			get
			{
				return this.toolTipImage;
			}

			set
			{
				if( this.toolTipImage != value )
				{
					this.toolTipImage = value;
					this.NotifyPropChange( ToolTipPropertyIds.ToolTipImage );
				}
			}
		}

		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipImage()
		{
			return ( this.toolTipImage != ToolTipImage.Default );
		}

		/// <summary>
		/// Resets the value to the default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipImage()
		{
			ToolTipImage = ToolTipImage.Default;
		}
		#endregion ToolTipImage

		#region ToolTipTitle

		/// <summary>
		/// Gets and sets the text used for the ToolTip title.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipTitle")]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Localizable(true)]
		public string ToolTipTitle
		{
			get
			{
				return this.toolTipTitle;
			}

			set
			{
				if( this.toolTipTitle != value )
				{
                    if ( null == value )
						value = string.Empty;
					this.toolTipTitle = value;
					this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitle );
				}
			}
		}

		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipTitle()
		{
			return this.toolTipTitle.Length > 0;
		}

		/// <summary>
		/// Resets the value to the default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipTitle()
		{
			this.ToolTipTitle = string.Empty;
		}
	
	#endregion ToolTipTitle

		#region InitialDelay

		/// <summary>
		/// ToolTip InitialDelay
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_InitialDelay")]
		[LocalizedCategory("LC_Behavior")]
		public int InitialDelay
		{
			get
			{
				return this.initialDelay;
			}

			set
			{
				if ( this.initialDelay != value )
				{
					this.initialDelay = value;
					this.NotifyPropChange( ToolTipPropertyIds.InitialDelay );
				}
			}
		}

		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeInitialDelay()
		{
			return this.initialDelay != 500;
		}

		/// <summary>
		/// Resets the value to the default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetInitialDelay()
		{
			this.InitialDelay = 500;
		}

		#endregion // InitialDelay

		/// <summary>
		/// The control that contains this UltraToolTipManager if it is on a form or another control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[DefaultValue( null ) ]
		[Browsable( false ) ]
		public Control ContainingControl
		{
			get
			{
				return this.containingControl;
			}

			set
			{
				if ( value != this.containingControl )
				{
					this.containingControl = value;
				}
			}
		}

		#endregion // Public Properties

		#region Private/Internal Properties

		#region ExtenderPropertyTable

		private Hashtable ExtenderPropertyTable
		{
			get
			{
				return this.extenderPropertyTable;
			}
		}

		#endregion // ExtenderPropertyTable

		#region ChildControlTable

		private Hashtable ChildControlTable
		{
			get
			{
				if( null == this.childControlTable )
				{					
					this.childControlTable = new System.Collections.Hashtable( 6 );
				}
				return this.childControlTable;
			}
		}

		#endregion ChildControlTable

		#region IsBalloon

		internal bool IsBalloon
		{
			get
			{
				return this.DisplayStyleResolved == ToolTipDisplayStyle.BalloonTip;
			}
		}

		#endregion IsBalloon

		#region AppearanceResolutionCallback

		internal ResolveToolTipAppearanceCallback AppearanceResolutionCallback
		{
			get
			{
				if (null == this.appearanceResolutionCallback)
					this.appearanceResolutionCallback = new ResolveToolTipAppearanceCallback(this.OnResolveToolTipAppearance);

				return this.appearanceResolutionCallback;
			}
		}

		#endregion AppearanceResolutionCallback

		#region ToolTipTitleAppearanceResolutionCallback

		internal ResolveToolTipAppearanceCallback ToolTipTitleAppearanceResolutionCallback
		{
			get
			{
				if (null == this.toolTipTitleAppearanceResolutionCallback)
					this.toolTipTitleAppearanceResolutionCallback = new ResolveToolTipAppearanceCallback(this.OnResolveToolTipTitleAppearance);

				return this.toolTipTitleAppearanceResolutionCallback;
			}
		}

		#endregion ToolTipTitleAppearanceResolutionCallback

		#endregion // Private/Internal Properties

		#region Base Class Overriders

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the component and optionally releases the managed resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.extenderPropertyTable && this.extenderPropertyTable.Count > 0 )
				{
					object[] keys = new object[this.ExtenderPropertyTable.Keys.Count];
					this.ExtenderPropertyTable.Keys.CopyTo( keys, 0 );

					foreach ( Control key in keys )
					{
						this.SetUltraToolTip( key, null );
					}
				}

				// We still need to remove the handlers and dispose of the tooltip even if we don't
				// have any control infos hooked.
				//
				this.DisposeToolTip();

				if ( null != this.license )
				{
					this.license.Dispose();
					this.license = null;
				}
			}
			base.Dispose (disposing);
		}
		#endregion Dispose

		#region OnPropertyChanged

		/// <summary>
		/// Notifies the component that a property has changed resetting the HasToolTipDisplayed flag
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			this.hasToolTipDisplayed = false;
			this.lastShowPoint = nullPoint;

			base.OnPropertyChanged(e);
		}

		#endregion // OnPropertyChanged

		#region CreateComponentRole
		/// <summary>
		/// Called when the <see cref="UltraStylableComponent.ComponentRole"/> is first retrieved and will create an instance of a <see cref="ComponentRole"/>.
		/// </summary>
		/// <returns>A <see cref="ComponentRole"/> relative to this instance.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new ToolTipManagerComponentRole(this);
		}
		#endregion //CreateComponentRole

		#region Site

		/// <summary>
		/// Returns or sets the site of the component.
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;
				if (null != value && value.DesignMode)
				{
					this.containingControl = this.GetContainingControl();
				}
			}
		}
		#endregion // Site

		#endregion // Base Class Overriders

		#region Public Methods

		#region GetUltraToolTip
		/// <summary>
		/// Returns the UltraToolTip property for the specified Control object. 
		/// </summary>
		/// <remarks>
		/// <para class="body">If the <see cref="UltraToolTipManager"/> doesn't have an <see cref="UltraToolTipInfo"/> object for the specified control then a new <see cref="UltraToolTipInfo"/> object is created and added to the set of properties that the <see cref="UltraToolTipManager"/> manages. If the method is passed a null object, a null gets returned.</para>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public UltraToolTipInfo GetUltraToolTip( Control control )
		{
			if ( null == control )
				return null;

			if ( !((IExtenderProvider)this).CanExtend( control ) )
				return null;

			UltraToolTipInfo toolTipInfo = this.ExtenderPropertyTable[control] as UltraToolTipInfo;
			if ( null == toolTipInfo )
			{
				// Force the hooking if we have our own UI for hooking (EmbeddableTextBox) to 
				// make sure we pickup on the popup control when it is created/shown.
				//
				this.HookExtenderComponent(control);
				
				toolTipInfo = new UltraToolTipInfo();

				toolTipInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.ExtenderPropertyTable.Add( control, toolTipInfo );
			}

			return toolTipInfo;
		}

		#endregion GetUltraToolTip

		#region SetUltraToolTip
		
		/// <summary>
		/// Sets the UltraToolTip property for the specified Control object
		/// </summary>
		public void SetUltraToolTip( Control control, UltraToolTipInfo toolTipInfo )
		{
			if ( ((IExtenderProvider)this).CanExtend( control ) )
			{
				UltraToolTipInfo oldToolTipInfo = this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;
				if ( null != oldToolTipInfo )
				{
					oldToolTipInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
					this.UnhookExtenderComponent( control );
					this.ExtenderPropertyTable.Remove( control );

					this.DisposeToolTipIfOwned( control );
				}

				if ( null != toolTipInfo )
				{
					toolTipInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.HookExtenderComponent( control );

					this.ExtenderPropertyTable.Add( control, toolTipInfo );
				}
			}
		}
		
		#endregion SetUltraToolTip

		#region IExtenderProvider Members
		bool IExtenderProvider.CanExtend(object extendee)
		{
			if ( extendee is Control )
				return true;
			return false;
		}
		#endregion IExtenderProvider Members

		#region DesignerMethods
		/// <summary>
		/// Used by design time to determine if all appearance properties are in default state.
		/// </summary>
		/// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
		/// <param name="control"></param>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeUltraToolTip( Control control )
		{
			if ( null == control )
				return false;

			UltraToolTipInfo toolTipInfo = this.ExtenderPropertyTable[control] as UltraToolTipInfo;
			if ( null == toolTipInfo )
				return false;

			return toolTipInfo.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to its default state. 
		/// </summary>
		/// <param name="control"></param>
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetUltraToolTip( Control control )
		{
			if ( null == control )
				return;

			UltraToolTipInfo toolTipInfo = this.ExtenderPropertyTable[control] as UltraToolTipInfo;
			if ( null == toolTipInfo )
				return;

			toolTipInfo.Reset();
		}
		#endregion DesignerMethods

		#region UnhookControlMouseMove

		private void UnhookExtenderComponent( Control control )
		{
			if ( null != control )
			{
				// We use the MouseLeave as well as the MouseMove since the
				// mouse could just stay still and the tip is still being shown.
				//
				control.MouseLeave -= new EventHandler( this.OnExtendedControlMouseLeave );
				control.MouseMove -= new MouseEventHandler( this.OnExtendedControlMouseMove );

				control.Disposed -= new EventHandler( this.OnExtendedControlDisposed );

				if (!IsEmbeddableTextBox(control))
				{
					// We also need to watch for when the user adds a textbox to the 
					// control.
					//
					control.ControlAdded -= new ControlEventHandler( this.OnExtendedControlControlAdded );
					control.ControlRemoved -= new ControlEventHandler( this.OnExtendedControlControlRemoved );

					// remove any child maps
					Control[] childControls = new Control[this.ChildControlTable.Keys.Count];
					this.ChildControlTable.Keys.CopyTo(childControls, 0);
					foreach (Control child in childControls)
					{
						Control value = this.ChildControlTable[child] as Control;
						if (value == control)
						{
							this.UnhookExtenderComponent(child);
							this.ChildControlTable.Remove(child);
						}
					}
				}
			}
		}

		#endregion UnhookControlMouseMove

		#region HookControlMouseMove

		private void HookExtenderComponent( Control control )
		{
			if ( null != control )
			{
				// We use the MouseLeave as well as the MouseMove since the
				// mouse could just stay still and the tip is still being shown.
				//
				control.MouseLeave += new EventHandler( this.OnExtendedControlMouseLeave );
				control.MouseMove += new MouseEventHandler( this.OnExtendedControlMouseMove );

				control.Disposed += new EventHandler( this.OnExtendedControlDisposed );

				if (!IsEmbeddableTextBox(control))
				{
					// We also need to watch for when the user adds a textbox to the 
					// control.
					//
					control.ControlAdded += new ControlEventHandler( this.OnExtendedControlControlAdded );
					control.ControlRemoved += new ControlEventHandler( this.OnExtendedControlControlRemoved );

					// Loop through the control's children looking for the embeddable
					// text box child and map it to the parent so we can look up the tip
					// for the control.
					foreach( Control child in control.Controls )
					{
						if (IsEmbeddableTextBox(child))
						{
							this.HookExtenderComponent( child );
							this.ChildControlTable.Add( child, control );
						}
					}
				}
			}
		}

		#endregion HookControlMouseMove

		#endregion // Public Methods

		
		#region Private Methods

		#region OnExtendedControlMouseMove

		private void OnExtendedControlMouseMove( object sender, MouseEventArgs e )
		{
			Control control = sender as Control;

			if ( IsEmbeddableTextBox( control ) )
			{
				control = this.ChildControlTable[control] as Control;
			}

			if (false == this.hasToolTipDisplayed)
			{
				if (null == this.tooltip || false == this.tooltip.IsVisible)
				{
					// If the mouse button is down then we don't want to display tooltips.
					//
					if (MouseButtons.None == e.Button && false == DropDownManager.IsDroppedDown(control))
					{
                        this.ShowToolTipHelper(false, control, false, nullPoint);
					}
					else
					{
						this.HideToolTip();
						this.hasToolTipDisplayed = true;
					}
				}
			}
		}

		private void OnExtendedControlMouseLeave( object sender, EventArgs e )
		{
			this.HideToolTip();
			this.hasToolTipDisplayed = false;
			this.lastShowPoint = nullPoint;
		}

		#endregion OnExtendedControlMouseMove

		#region OnExtendedControlDisposed

		private void OnExtendedControlDisposed( object sender, EventArgs e )
		{
			Control control = sender as Control;

			if ( IsEmbeddableTextBox( control ) )
			{
				this.UnhookExtenderComponent( control );
				this.ChildControlTable.Remove( control );
			}
			else
				this.SetUltraToolTip( control, null );
		}

		#endregion OnExtendedControlDisposed

		#region OnExtendedControlControlAdded
		private void OnExtendedControlControlAdded(object sender, ControlEventArgs e)
		{
			if ( IsEmbeddableTextBox( e.Control ) )
			{
				this.HookExtenderComponent( e.Control );
				this.ChildControlTable.Add( e.Control, sender );
			}
		}
		#endregion OnExtendedControlControlAdded

		#region OnExtendedControlControlRemoved
		private void OnExtendedControlControlRemoved(object sender, ControlEventArgs e)
		{
			if ( IsEmbeddableTextBox( e.Control ) )
			{
				this.UnhookExtenderComponent( e.Control );
				this.ChildControlTable.Remove( e.Control );
			}
		}
		#endregion OnExtendedControlControlRemoved

		#region Show

		private void ShowToolTipHelper( bool calledByUser, Control control, bool excludeControlBounds, Point targetPoint )
		{
			Rectangle excludeRect;

			if ( excludeControlBounds )
				excludeRect = control.RectangleToScreen( control.ClientRectangle );
			else
				excludeRect = Rectangle.Empty;
			
			this.ShowToolTipHelperHelper( calledByUser, control, excludeRect, targetPoint );
		}

		private void ShowToolTipHelper( bool calledByUser, Control control, Rectangle exclusionRect, Point targetPoint )
		{
			this.ShowToolTipHelperHelper( calledByUser, control, exclusionRect, targetPoint );
		}

		private void ShowToolTipHelperHelper( bool calledByUser, Control control, Rectangle exclusionRect, Point targetPoint )
		{
			if (this.DesignMode)
				return;
			
			// if the called by user on a specific control then
			// make sure it isn't null
			if ( null == control )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_187") );

			// If the Tooltip Manager is disabled then only do if called by user
			if ( !calledByUser && !this.Enabled )
				return;

			UltraToolTipInfo toolTipInfo = this.ExtenderPropertyTable[control] as UltraToolTipInfo;

			// If the control doesn't have a registered UltraToolTipInfo object then return
			if ( null == toolTipInfo )
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_187") );

			// If the UltraToolTipInfo is disabled on this control then return
			if ( !calledByUser && DefaultableBoolean.False == toolTipInfo.Enabled )
				return;

			// If the UltraToolTipInfo doesn't have any text then return
			if ( DefaultableBoolean.Default == toolTipInfo.Enabled )
			{
                string text = this.GetResolvedToolTipText( toolTipInfo );
                if ( null == text ||
                     0 == text.Length )
					return;
			}

			
			// Recycle the tooltip and mainly get rid of the tooltip if its owner control
			// is not the same as the new control (param).
			//
			this.DisposeToolTipIfNeeded( control );
			
			if ( null == this.tooltip )
			{
				this.tooltip = new ToolTip( control, this.ComponentRole );

				// This sets the owner window of the tooltip window.
				//
				this.tooltip.OwnerInternal = GetOwningForm( control );

				this.tooltip.ToolTipDisplayed += new EventHandler(OnToolTipDisplayed );
			}

			this.ResolveToolTipProperties( control );

			if ( calledByUser )
				this.tooltip.InitialDelay = 0;

			if ( targetPoint == nullPoint )
			{
				targetPoint = Control.MousePosition;

				if (!this.IsBalloon)
				{
					Point offset = Infragistics.Win.NativeWindowMethods.ToolTipOffset;

					targetPoint.Offset(offset.X, offset.Y);
				}
			}

			if ( calledByUser || targetPoint != this.lastShowPoint )
			{
				this.HideToolTip();

				this.tooltip.Show( targetPoint, 0, true, true, true, exclusionRect, true, true );

				this.lastShowPoint = targetPoint;
			}
		}

		internal static Form GetOwningForm( Control control )
		{
			Form form;

            try
			{
				UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					perm.Assert( );

				form = control.FindForm();
            }
            catch (SecurityException)
            {
                form = null;
            }

			return form;
		}
        #endregion // Show

        #region Helper Methods

        #region DisposeToolTipIfNeeded

        private void DisposeToolTipIfNeeded( Control newOwner )
		{
			if ( null != this.tooltip )
			{
				if ( this.tooltip.OwningControl != newOwner || 
					// If the owner isn't the same then we should dispose the tip.
					//
					(this.tooltip.OwnerInternal != null && (this.tooltip.OwnerInternal.IsDisposed || this.tooltip.OwnerInternal != GetOwningForm(newOwner)) ) )
					this.DisposeToolTip();
			}
		}

		#endregion DisposeToolTipIfNeeded

		#region DisposeToolTipIfOwned

		private void DisposeToolTipIfOwned( Control owner )
		{
			if ( null != this.tooltip && this.tooltip.OwningControl == owner )
				this.DisposeToolTip( );
		}

		#endregion // DisposeToolTipIfOwned

		#region DisposeToolTip

		private void DisposeToolTip( )
		{
			if ( null != this.tooltip )
			{
				this.tooltip.Hide( );
				this.tooltip.Dispose( );
				this.tooltip = null;
			}
		}

		#endregion DisposeToolTip

		#region GetContainingControl
		private Control GetContainingControl()
		{
			IDesignerHost designer = this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;

			if (null == designer)
				return null;

			return designer.RootComponent as Control;
		}
		#endregion // GetContainingControl


		#endregion Helper Methods

		/// <summary>
		/// Returns a boolean flag that depends on whether the Tooltip is visible or NOT.
		/// </summary>
		public bool IsToolTipVisible()
		{
			return this.tooltip != null ? this.tooltip.IsVisible : false;
		}

		/// <summary>
		/// Returns a boolean flag that indicates if TooltipManager has a visible ToolTip that belongs to the specific owner control.
		/// </summary>
		/// <param name="owningControl"></param>
		/// <returns></returns>
		public bool IsToolTipVisible( System.Windows.Forms.Control owningControl )
		{
			if( this.tooltip != null && this.tooltip.OwningControl == owningControl )
				return this.tooltip.IsVisible;

			return false;
		}

		#endregion // Private Methods

		#region Events

		/// <summary>
		/// Called when a sub object of the component has a property value change.
		/// </summary>
		/// <param name="propChange"><see cref="PropChangeInfo"/> object containing information pertaining to the sub object property change.</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
				this.NotifyPropChange(ToolTipPropertyIds.Appearance, propChange);
			else if (this.HasToolTipTitleAppearance && propChange.Source == this.toolTipTitleAppearanceHolder.RootAppearance)
				this.NotifyPropChange(ToolTipPropertyIds.ToolTipTitleAppearance, propChange);
			else if (propChange.Source is UltraToolTipInfo)
				this.NotifyPropChange(ToolTipPropertyIds.ToolTipInfo, propChange);
		}

		#region OnResolveToolTipAppearance

		private void OnResolveToolTipAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Control control)
		{
			// get the uti for the control
			UltraToolTipInfo info = this.ExtenderPropertyTable[control] as UltraToolTipInfo;

			// if a uti was found and it has an appearance then cascade the remaining values
			if (null != info && info.HasAppearance)
				info.Appearance.MergeData(ref appearance, ref requestedProps);

			if (this.HasAppearance)
				this.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		#endregion OnResolveToolTipAppearance

		#region OnResolveToolTipTitleAppearance

		private void OnResolveToolTipTitleAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Control control)
		{
			// get the uti for the control
			UltraToolTipInfo info = this.ExtenderPropertyTable[control] as UltraToolTipInfo;

			// if a uti was found and it has an appearance then cascade the remaining values

			if ( null != info && info.HasToolTipTitleAppearance )
				info.ToolTipTitleAppearance.MergeData( ref appearance, ref requestedProps );

			if ( this.HasToolTipTitleAppearance )
				this.ToolTipTitleAppearance.MergeData( ref appearance, ref requestedProps );

			this.OnResolveToolTipAppearance( ref appearance, ref requestedProps, control );
		}

		#endregion OnResolveToolTipTitleAppearance

		#region OnToolTipDisplayed

		private void OnToolTipDisplayed(object sender, EventArgs e)
		{
			this.hasToolTipDisplayed = true;
		}

		#endregion OnToolTipDisplayed

		#region ResolveToolTipProperties

		private void ResolveToolTipProperties( Control control )
		{
			UltraToolTipInfo toolTipInfo = null;

			if ( null == this.tooltip )
				return;

			// Identify the tooltip Info object for the control (if it exists)
			toolTipInfo = this.ExtenderPropertyTable[control] as UltraToolTipInfo;

			// Set properties to resolved values
			// Figure out if it is a formatted or raw string, then set the text.
			this.tooltip.ToolTipTextStyle = this.GetResolvedToolTipTextStyle( toolTipInfo );
            this.tooltip.ToolTipText = GetResolvedToolTipText( toolTipInfo, this.tooltip.ToolTipTextStyle );

            this.tooltip.ToolTipImage = GetResolvedToolTipImage( toolTipInfo );
			this.tooltip.ToolTipTitle = GetResolvedToolTipTitle( toolTipInfo );

			this.tooltip.AppearanceResolutionCallback = this.AppearanceResolutionCallback;
			this.tooltip.ToolTipTitleAppearanceResolutionCallback = this.ToolTipTitleAppearanceResolutionCallback;

			this.tooltip.AutoPopDelay = this.AutoPopDelay;
			this.tooltip.InitialDelay = this.InitialDelay;

			this.tooltip.DisplayStyle = this.DisplayStyleResolved;
		}

		#endregion ResolveToolTipProperties

		#region GetResolvedToolTipImage

		private ToolTipImage GetResolvedToolTipImage( UltraToolTipInfo toolTipInfo )
		{
			ToolTipImage resolvedToolTipImage = Infragistics.Win.ToolTipImage.Default;
			if ( null != toolTipInfo )
				resolvedToolTipImage = toolTipInfo.ToolTipImage;
			if ( ToolTipImage.Default == resolvedToolTipImage )
				resolvedToolTipImage = this.ToolTipImage;
			return resolvedToolTipImage;
		}

		#endregion // GetResoledToolTipImage

		#region GetResolvedToolTipTitle

		private string GetResolvedToolTipTitle( UltraToolTipInfo toolTipInfo )
		{
			String title = null;

			if( null != toolTipInfo )
				title = toolTipInfo.ToolTipTitle;

			if ( null == title )
				title = this.toolTipTitle;

			return title;
		}

		#endregion // GetResolvedToolTipTitle

		#region IsEmbeddableTextBox

		private static bool IsEmbeddableTextBox( Control control )
		{
			EmbeddableTextBox tb = control as EmbeddableTextBox;

			if (null != tb)
				return true;

			return false;
		}

		#endregion // IsEmbeddableTextBox

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Accessor for the UltraControlBase's SubObjectPropertyChangeHandler
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler
		#endregion // Events
		
		#region IUltraLicensedComponent Members

		[LocalizedDescription("LD_UltraScrollBar_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]		
		[Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[DesignOnly(true)]
		[ParenthesizePropertyName(true)]
		public object About
		{
			get { return null; }
		}

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return license; }
		}

		#endregion
	
        #region ToolTipTextStyle

        /// <summary>
        /// Gets/sets whether tooltip text contains formatting.
        /// </summary>
        [LocalizedDescription("LD_UltraToolTip_P_ToolTipTextStyle")]
        public ToolTipTextStyle ToolTipTextStyle
        {
            get { return this.toolTipTextStyle; }
            set
            {
                if ( toolTipTextStyle == value )
                    return;

                this.toolTipTextStyle = value;
                this.NotifyPropChange( ToolTipPropertyIds.ToolTipTextStyle );
            }
        }

        /// <summary>
        /// Used by design time to determine if all appearance properties are in default state.
        /// </summary>
        /// <returns>Returns True if any property has been set and should be persisted, otherwise false</returns>
        [
        EditorBrowsable( EditorBrowsableState.Never )
        ]
        public bool ShouldSerializeToolTipTextStyle( )
        {
            return ( this.toolTipTextStyle != ToolTipTextStyle.Default );
        }

        /// <summary>
        /// Resets the value to the default value
        /// </summary>
        [
        EditorBrowsable( EditorBrowsableState.Never )
        ]
        public void ResetToolTipTextStyle( )
        {
            this.ToolTipTextStyle = ToolTipTextStyle.Default;
        }

        #endregion // ToolTipTextStyle

        #region ToolTip text and style helpers

        private string GetResolvedToolTipText( UltraToolTipInfo toolTipInfo )
        {
            // Determine resolved ToolTipTextStyle
            ToolTipTextStyle toolTipTextStyleResolved = GetResolvedToolTipTextStyle( toolTipInfo );

            // Get tooltip text based on the TextStyle
            return GetResolvedToolTipText( toolTipInfo, toolTipTextStyleResolved );
        }

	    private static string GetResolvedToolTipText( UltraToolTipInfo toolTipInfo, ToolTipTextStyle toolTipTextStyleResolved )
	    {
	        switch ( toolTipTextStyleResolved )
	        {
	            case ToolTipTextStyle.Raw:
	                return toolTipInfo.ToolTipText;
	            case ToolTipTextStyle.Formatted:
                    return toolTipInfo.ToolTipTextFormatted;

	            default:
	                return null;
	        }
	    }

	    private ToolTipTextStyle GetResolvedToolTipTextStyle( UltraToolTipInfo toolTipInfo )
	    {
	        ToolTipTextStyle toolTipTextStyleInfo = toolTipInfo.ToolTipTextStyle;
            ToolTipTextStyle toolTipTextStyleManager = this.ToolTipTextStyle;

	        ToolTipTextStyle toolTipTextStyleResolved;

	        if ( ToolTipTextStyle.Default == toolTipTextStyleInfo )
	        {
                if ( ToolTipTextStyle.Default == toolTipTextStyleManager )
	            {
	                if ( ( toolTipInfo.ToolTipTextFormatted != null ) &&
	                     ( toolTipInfo.ToolTipTextFormatted.Length > 0 ) )
	                {
	                    toolTipTextStyleResolved = ToolTipTextStyle.Formatted;
	                }
	                else
	                {
	                    toolTipTextStyleResolved = ToolTipTextStyle.Raw;
	                }
	            }
	            else
	            {
	                toolTipTextStyleResolved = ToolTipTextStyle;
	            }

	        }
	        else
	        {
	            toolTipTextStyleResolved = toolTipInfo.ToolTipTextStyle;
	        }

	        return toolTipTextStyleResolved;
	    }
	
        #endregion // ToolTip text and style helpers

        #region Public Methods

        /// <summary>
        /// Shows the tooltip for the specified control.
        /// </summary>
        /// <param name="control">Control to show tooltip for.</param>
        /// <remarks>
        /// <para class="body">This method shows the ToolTip attached to the specified control. This is useful for cases when you don't want to wait for the <see cref="UltraToolTipInfo.ShowDelay"/> to pass, or when you have overridden the OnMouseMove event for <see cref="Control"/> and you want to display the Tooltip based on additional constraints. Typically you'll need to call <see cref="HideToolTip"/> if you call this method.</para> 
        /// </remarks>
        public void ShowToolTip( Control control )
        {
            this.ShowToolTipHelper( true, control, false, nullPoint );
        }

        /// <summary>
        /// Shows the tooltip for the specified control.
        /// </summary>
        /// <param name="control">Control to show tooltip for.</param>
        /// <param name="excludeControlBounds">Tooltip will not overlap this control if true.</param>
        /// <remarks>
        /// <para class="body">This method shows the ToolTip attached to the specified control. This is useful for cases when you don't want to wait for the <see cref="UltraToolTipInfo.ShowDelay"/> to pass, or when you have overridden the OnMouseMove event for <see cref="Control"/> and you want to display the Tooltip based on additional constraints. Typically you'll need to call <see cref="HideToolTip"/> if you call this method.</para> 
        /// </remarks>
        public void ShowToolTip( Control control, bool excludeControlBounds )
        {
            this.ShowToolTipHelper( true, control, excludeControlBounds, nullPoint );
        }

        /// <summary>
        /// Shows the tooltip for the specified control.
        /// </summary>
        /// <param name="control">Control to show tooltip for.</param>
        /// <param name="excludeControlBounds">Tooltip will not overlap this control if true.</param>
        /// <param name="targetPoint">Screen coordinates of the point that tooltip must activate at. Note that you may get a different tooltip position as tooltip may be adjusted if it's going to fall off the screen.</param>
        /// <remarks>
        /// <para class="body">This method shows the ToolTip attached to the specified control. This is useful for cases when you don't want to wait for the <see cref="UltraToolTipInfo.ShowDelay"/> to pass, or when you have overridden the OnMouseMove event for <see cref="Control"/> and you want to display the Tooltip based on additional constraints. Typically you'll need to call <see cref="HideToolTip"/> if you call this method.</para> 
        /// </remarks>
        public void ShowToolTip( Control control, bool excludeControlBounds, Point targetPoint )
        {
            this.ShowToolTipHelper( true, control, excludeControlBounds, targetPoint );
        }

        /// <summary>
        /// Shows the tooltip for the specified control at the given target point.
        /// </summary>
        /// <param name="control">Control to show tooltip for.</param>
        /// <param name="targetPoint">Screen coordinates of the point that tooltip must activate at.</param>
        public void ShowToolTip( Control control, Point targetPoint )
        {
            this.ShowToolTipHelper( true, control, false, targetPoint );
        }

        /// <summary>
        /// Shows the tooltip for the specified control with the given exclusion rectangle and target point.
        /// </summary>
        /// <param name="control">Control to show tooltip for.</param>
        /// <param name="exclusionRect">Tooltip will not overlap this rectangle (in screen coordinates).</param>
        /// <param name="targetPoint">Screen coordinates of the point that tooltip must activate at. Note that you may get a different tooltip position as tooltip may be adjusted if it's going to fall off the screen.</param> 
        /// <remarks>
        /// <para class="body">This method shows the ToolTip attached to the specified control. This is useful for cases when you don't want to wait for the <see cref="UltraToolTipInfo.ShowDelay"/> to pass, or when you have overridden the OnMouseMove event for <see cref="Control"/> and you want to display the Tooltip based on additional constraints. Typically you'll need to call <see cref="HideToolTip"/> if you call this method.</para> 
        /// </remarks>
        public void ShowToolTip( Control control, Rectangle exclusionRect, Point targetPoint )
        {
            this.ShowToolTipHelper( true, control, exclusionRect, targetPoint );
        }

        /// <summary>
        /// Shows the tooltip for the specified control with the given exclusion rectangle.
        /// </summary>
        /// <param name="control">Control to show tooltip for.</param>
        /// <param name="exclusionRect">Tooltip will not overlap the rectangle in screen coordinates that are being passed in.</param>
        /// <remarks>
        /// <para class="body">This method shows the ToolTip attached to the specified control. This is useful for cases when you don't want to wait for the <see cref="UltraToolTipInfo.ShowDelay"/> to pass, or when you have overridden the OnMouseMove event for <see cref="Control"/> and you want to display the Tooltip based on additional constraints. Typically you'll need to call <see cref="HideToolTip"/> if you call this method.</para> 
        /// </remarks>
        public void ShowToolTip( Control control, Rectangle exclusionRect )
        {
            this.ShowToolTipHelper( true, control, exclusionRect, nullPoint );
        }

        /// <summary>
        /// Hides the ToolTip if it is visible from a previous show call.
        /// </summary>
        public void HideToolTip()
        {
            if ( this.tooltip != null )
                this.tooltip.Hide();
        }
		#endregion // Public Methods

		#region AppStyling

		#region Private Members

		internal const string AppStyling_DisplayStyle = "DisplayStyle";

		#region ToolTipManagerComponentRole Class
		private class ToolTipManagerComponentRole : ComponentRole
		{
			internal ToolTipManagerComponentRole( UltraToolTipManager tooltipManager )
				: base(tooltipManager, "UltraToolTipManager")
			{
			}

			/// <summary>
			/// Called when the <see cref="ComponentRole.Style"/> has changed either because the role has been explicitly associated with a different style and when the <see cref="ComponentRole"/> that is marked as the <see cref="StyleSetBase.CurrentRole"/>. Derived classes may need to reprocess properties relative to the new style.
			/// </summary>
			protected override void OnStyleChanged()
			{
			}

			internal UltraToolTipManager TooltipManager
			{
				get { return (UltraToolTipManager)this.Component; }
			}

			/// <summary>
			/// Returns an object that can be used to synchronize invocations to the ui.
			/// </summary>
			protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
			{
				get { return this.TooltipManager.ContainingControl; }
			}
}
		#endregion //ToolTipManagerComponentRole Class

		#endregion //Private Members	

		#endregion //AppStyling
	}
}
