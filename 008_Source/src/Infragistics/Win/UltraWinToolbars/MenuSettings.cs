using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A class that contains all menu settings.
    /// </summary>
	[ Serializable ]
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public class MenuSettings : Infragistics.Win.UltraWinToolbars.SettingsBase, ISerializable
	{
		#region Private Variables

		private AppearanceHolder				sideStripAppearanceHolder;
		private AppearanceHolder				iconAreaAppearanceHolder;
		private AppearanceHolder				iconAreaExpandedAppearanceHolder;
		private PopupStyle						popupStyle = PopupStyle.Default;
		private Infragistics.Win.DefaultableBoolean isSideStripVisible  = DefaultableBoolean.Default;
		private string							sideStripText;
		private int								sideStripWidth = 0;
		private LabelMenuDisplayStyle			labelDisplayStyle = LabelMenuDisplayStyle.Default;
		private int								sideStripImagePadding = -1;

		#endregion // Private Variables

		#region Constructors

		/// <summary>
		/// Creates an instance of the MenuSettings class
		/// </summary>
		/// <param name="owner">The owner of the settings.</param>
		internal MenuSettings( object owner ) : base( owner ) 
		{
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected MenuSettings( SerializationInfo info, StreamingContext context ) 
			: base( info, context )
		{
			// Iterate through the serialization info
			//
			SerializationInfoEnumerator en = info.GetEnumerator( );
			while ( en.MoveNext( ) )
			{
				SerializationEntry e = en.Current;
				switch ( e.Name )
				{
					case "IconAreaAppearance":
					{
						this.iconAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( e, typeof( AppearanceHolder ), this.iconAreaAppearanceHolder );
						break;
					}
					case "IconAreaExpandedAppearance":
					{
						this.iconAreaExpandedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( e, typeof( AppearanceHolder ), this.iconAreaExpandedAppearanceHolder );
						break;
					}
					case "IsSideStripVisible":
					{
						this.isSideStripVisible = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( e, typeof( Infragistics.Win.DefaultableBoolean ), this.isSideStripVisible );
						break;
					}
					case "LabelDisplayStyle":
					{
						this.labelDisplayStyle = (LabelMenuDisplayStyle)Utils.DeserializeProperty( e, typeof( LabelMenuDisplayStyle ), this.labelDisplayStyle );
						break;
					}
					case "PopupStyle":
					{
						this.popupStyle = (PopupStyle)Utils.DeserializeProperty( e, typeof( PopupStyle ), this.popupStyle );
						break;
					}
					case "SideStripAppearance":
					{
						this.sideStripAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( e, typeof( AppearanceHolder ), this.sideStripAppearanceHolder );
						break;
					}
					case "SideStripImagePadding":
					{
						this.sideStripImagePadding = (int)Utils.DeserializeProperty( e, typeof( int ), this.sideStripImagePadding );
						break;
					}
					case "SideStripText":
					{
						this.sideStripText = (string)Utils.DeserializeProperty( e, typeof( string ), this.sideStripText );
						break;
					}
					case "SideStripWidth":
					{
						this.sideStripWidth = (int)Utils.DeserializeProperty( e, typeof( int ), this.sideStripWidth );
						break;
					}
					case "Tag":
					{
						this.DeserializeTag( e );
						break;
					}
				}
			}
		}

		#endregion // Constructors	
    
		#region GetObjectData

		/// <summary>
		/// GetObjectData override for serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeIconAreaAppearance() )
			{
				Utils.SerializeProperty( info, "IconAreaAppearance", this.iconAreaAppearanceHolder );
			}

			if ( this.ShouldSerializeIconAreaExpandedAppearance() )
			{
				Utils.SerializeProperty( info, "IconAreaExpandedAppearance", this.iconAreaExpandedAppearanceHolder );
			}

			if ( this.ShouldSerializeLabelDisplayStyle() )
			{
				Utils.SerializeProperty( info, "LabelDisplayStyle", this.labelDisplayStyle );
			}

			if ( this.ShouldSerializeIsSideStripVisible() )
			{
				Utils.SerializeProperty( info, "IsSideStripVisible", this.isSideStripVisible );
			}

			if ( this.ShouldSerializePopupStyle() )
			{
				Utils.SerializeProperty( info, "PopupStyle", this.popupStyle );
			}

			if ( this.ShouldSerializeSideStripAppearance() )
			{
				Utils.SerializeProperty( info, "SideStripAppearance", this.sideStripAppearanceHolder );
			}

			if ( this.ShouldSerializeSideStripImagePadding() )
			{
				Utils.SerializeProperty( info, "SideStripImagePadding", this.sideStripImagePadding );
			}

			if ( this.ShouldSerializeSideStripText() )
			{
				Utils.SerializeProperty( info, "SideStripText", this.sideStripText );
			}

			if ( this.ShouldSerializeSideStripWidth() )
			{
				Utils.SerializeProperty( info, "SideStripWidth", this.sideStripWidth );
			}
		}

		#endregion // GetObjectData

		#region Clone

		/// <summary>
		///  Creates a copy of the settings
		/// </summary>
		/// <param name="newOwner">The object to be the new settings owner ( could be null ).</param>
		/// <returns>A copy of the settings.</returns>
		internal override SettingsBase Clone( object newOwner ) 
		{
			MenuSettings settings = new MenuSettings( newOwner ); 

			settings.InitializeFrom( this );

			return settings;
		}

		#endregion // Clone

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance from specified settings object.
		/// </summary>
		/// <param name="settings"></param>
		internal override void InitializeFrom( SettingsBase settings )
		{
			base.InitializeFrom( settings );

			MenuSettings menuSetSettings = settings as MenuSettings;
			
			if ( menuSetSettings == null )
				return;

			// use the properties to force the appearance holders to be instantiated
			if ( menuSetSettings.HasIconAreaAppearance )			
				this.IconAreaAppearance = (AppearanceBase)menuSetSettings.IconAreaAppearance.Clone(); 

			// use the properties to force the appearance holders to be instantiated
			if ( menuSetSettings.HasIconAreaExpandedAppearance      )			
				this.IconAreaExpandedAppearance = (AppearanceBase)menuSetSettings.IconAreaExpandedAppearance.Clone();
			
			this.isSideStripVisible             = menuSetSettings.isSideStripVisible;
			this.labelDisplayStyle              = menuSetSettings.labelDisplayStyle;
			this.popupStyle                     = menuSetSettings.popupStyle;

			if ( menuSetSettings.HasSideStripAppearance )
				this.SideStripAppearance            = (AppearanceBase)menuSetSettings.SideStripAppearance.Clone();

			this.sideStripImagePadding          = menuSetSettings.sideStripImagePadding;
			this.sideStripText                  = menuSetSettings.sideStripText;
			this.sideStripWidth                 = menuSetSettings.sideStripWidth;
		}

		#endregion // InitializeFrom
		
		#region Public Properties

		#region IconAreaAppearance

		/// <summary>
		/// Returns or sets the Appearance object used to determine the formatting of menu items.
		/// </summary>
		/// <remarks>
		/// <p class="body">An Appearance object encapsulates the display properties for a user interface element on a menu such as colors, font, and alignment. 
		/// You can set any or all of the Appearance properties for strong formatting, or use the Theme and StyleLibraryName properties for visual styling. </p>
		/// <p class="body">The IconAreaAppearance property is the Appearance object that determines how the area of the menu containing the menu 
		/// item images is drawn when the menu is not expanded. This property affects only the appearance of the menu, not the menu items.</p>
		/// <para class="note"><b>Note:</b> This property is ignored if the <see cref="LabelDisplayStyle"/> property is set to <b>Both</b>.</para>
		/// </remarks>
		[LocalizedDescription("LD_MenuSettings_P_IconAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase IconAreaAppearance
		{
			get
			{
				if ( this.iconAreaAppearanceHolder == null )
				{
					this.iconAreaAppearanceHolder = new AppearanceHolder( );
					this.iconAreaAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaAppearanceHolder, this.ToolbarsManager );

				return this.iconAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.iconAreaAppearanceHolder == null ||
					   ! this.iconAreaAppearanceHolder.HasAppearance ||
					     value != this.iconAreaAppearanceHolder.Appearance )
				{
					if ( this.iconAreaAppearanceHolder == null )
					{
						this.iconAreaAppearanceHolder = new AppearanceHolder( );
						this.iconAreaAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaAppearanceHolder, this.ToolbarsManager );

					this.iconAreaAppearanceHolder.Appearance = value;

					base.NotifyPropChange( PropertyIds.IconAreaAppearance );
				}

			}
		}
    
		/// <summary>
		/// Indicates whether this Settings Instance has an instance of an Appearance object.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false )]
		public bool HasIconAreaAppearance
		{
			get
			{
				return this.iconAreaAppearanceHolder != null &&
					   this.iconAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Resets the IconAreaAppearance property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIconAreaAppearance( ) 
		{ 
			if ( this.HasIconAreaAppearance )
			{
				this.iconAreaAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.IconAreaAppearance );
			}
		}

		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeIconAreaAppearance( ) { return this.HasIconAreaAppearance && this.iconAreaAppearanceHolder.ShouldSerialize( ); }

		#endregion // IconAreaAppearance

		#region IconAreaExpandedAppearance

		/// <summary>
		/// Returns or sets the Appearance object used to determine the formatting of menu items.
		/// </summary>
		/// <remarks>
		/// <p class="body">An Appearance object encapsulates the display properties for a user interface element on a menu such as colors, font, and alignment. 
		/// You can set any or all of the Appearance properties for strong formatting, or use the Theme and StyleLibraryName properties for visual styling. </p>
		/// <p class="body">The IconAreaExpandedAppearance property is the Appearance object that determines how the area of the menu containing the menu 
		/// item images is drawn when the menu is expanded. This property affects only the appearance of the menu, not the menu items.</p>
		/// <para class="note"><b>Note:</b> This property is ignored if the <see cref="LabelDisplayStyle"/> property is set to <b>Both</b>.</para>
		/// </remarks>
		[LocalizedDescription("LD_MenuSettings_P_IconAreaExpandedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase IconAreaExpandedAppearance
		{
			get
			{
				if ( this.iconAreaExpandedAppearanceHolder == null )
				{
					this.iconAreaExpandedAppearanceHolder = new AppearanceHolder( );
					this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaExpandedAppearanceHolder, this.ToolbarsManager );

				return this.iconAreaExpandedAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.iconAreaExpandedAppearanceHolder == null ||
					! this.iconAreaExpandedAppearanceHolder.HasAppearance ||
					value != this.iconAreaExpandedAppearanceHolder.Appearance )
				{
					if ( this.iconAreaExpandedAppearanceHolder == null )
					{
						this.iconAreaExpandedAppearanceHolder = new AppearanceHolder( );
						this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaExpandedAppearanceHolder, this.ToolbarsManager );

					this.iconAreaExpandedAppearanceHolder.Appearance = value;

					base.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance );
				}

			}
		}
    
		/// <summary>
		/// Indicates whether this Settings Instance has an instance of an Appearance object.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false )]
		public bool HasIconAreaExpandedAppearance
		{
			get
			{
				return this.iconAreaExpandedAppearanceHolder != null &&
					this.iconAreaExpandedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Resets the IconAreaExpandedAppearance property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIconAreaExpandedAppearance( ) 
		{ 
			if ( this.HasIconAreaExpandedAppearance )
			{
				this.iconAreaExpandedAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance );
			}
		}

		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeIconAreaExpandedAppearance( ) { return this.HasIconAreaExpandedAppearance && this.iconAreaExpandedAppearanceHolder.ShouldSerialize( ); }

		#endregion // IconAreaExpandedAppearance

		#region IsSideStripVisible

		/// <summary>
		/// Determines whether to display the side strip on menus.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_IsSideStripVisible")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.DefaultableBoolean IsSideStripVisible 
		{ 
			get
			{
				return this.isSideStripVisible;
			}

			set 
			{
				if ( value != this.isSideStripVisible )
				{
					this.isSideStripVisible = value; 
					this.NotifyPropChange( PropertyIds.IsSideStripVisible);
				}
			}
		}

		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeIsSideStripVisible( ) { return this.isSideStripVisible != DefaultableBoolean.Default; }

		/// <summary>
		/// Resets the IsSideStripVisible property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIsSideStripVisible( ) { this.IsSideStripVisible = DefaultableBoolean.Default; }

		#endregion // IsSideStripVisible

		#region LabelDisplayStyle

		/// <summary>
		/// Used to determine how menu text is displayed on menu items.
		/// </summary>
		/// <remarks>
		/// <p class="body">The LabelDisplayStyle property is used to determine how menu text is displayed on menu items.</p>
		/// </remarks>
		[LocalizedDescription("LD_MenuSettings_P_LabelDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public LabelMenuDisplayStyle LabelDisplayStyle
		{
			get
			{
				return this.labelDisplayStyle;
			}
			set
			{
				if ( value != this.labelDisplayStyle )
				{
					if ( !Enum.IsDefined( typeof( LabelMenuDisplayStyle ), value ) )
						throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_128"));

					// use the local var to prevent recursion
					this.labelDisplayStyle = value;

					this.NotifyPropChange( PropertyIds.LabelDisplayStyle );
				}
			}
		}
		
		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeLabelDisplayStyle( ) { return this.labelDisplayStyle != LabelMenuDisplayStyle.Default; }

		/// <summary>
		/// Resets the LabelDisplayStyle property to its default state. Resetting this property
		/// exposes the underlying propety value of parent Settings objects.
		/// </summary>
		/// <seealso cref="LabelDisplayStyle"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLabelDisplayStyle( )
		{
			this.LabelDisplayStyle = LabelMenuDisplayStyle.Default;
		}

		#endregion // LabelDisplayStyle

		#region PopupStyle

		/// <summary>
		/// Used to set the visual appearance of menus.
		/// </summary>
		/// <remarks>
		/// <P class="body">
		/// The PopupStyle property takes a value of type <see cref="PopupStyle" />.
		/// </P>
		/// <p class="body">Use this property to make menus appear as traditional, check box, radio button, or Office-2000 style.</p>
		/// </remarks>
		/// <seealso cref="PopupStyle" />
		[LocalizedDescription("LD_MenuSettings_P_PopupStyle")]
		[LocalizedCategory("LC_Appearance")]
		public PopupStyle PopupStyle
		{
			get
			{
				return this.popupStyle;
			}
			set
			{
				if ( value != this.popupStyle )
				{
					if ( !Enum.IsDefined( typeof( PopupStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_31") );

					PopupMenuTool menuTool = this.Owner as PopupMenuTool;
					if ( null != menuTool )
					{
						if ( !menuTool.AllowPopupStyle( value ) )
							throw new InvalidOperationException( SR.GetString("InvalidPopupStyleForMenu") );
					}

					// use the local var to prevent recursion
					this.popupStyle = value;

					this.NotifyPropChange( PropertyIds.PopupStyle );
				}
			}
		}
		
		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializePopupStyle( ) { return this.popupStyle != PopupStyle.Default; }

		/// <summary>
		/// Resets the PopupStyle property to its default state. Resetting this property
		/// exposes the underlying propety value of parent Settings objects.
		/// </summary>
		/// <seealso cref="PopupStyle"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPopupStyle( )
		{
			this.PopupStyle = PopupStyle.Default;
		}

		#endregion // PopupStyle

		#region SideStripAppearance

		/// <summary>
		/// Returns or sets the Appearance object used to determine the formatting of the area containing the menu items on a menu in a Menu Bar.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_SideStripAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase SideStripAppearance
		{
			get
			{
				if ( this.sideStripAppearanceHolder == null )
				{
					this.sideStripAppearanceHolder = new AppearanceHolder( );
					this.sideStripAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.sideStripAppearanceHolder, this.ToolbarsManager );

				return this.sideStripAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.sideStripAppearanceHolder == null ||
					   ! this.sideStripAppearanceHolder.HasAppearance ||
					     value != this.sideStripAppearanceHolder.Appearance )
				{
					if ( this.sideStripAppearanceHolder == null )
					{
						this.sideStripAppearanceHolder = new AppearanceHolder( );
						this.sideStripAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.sideStripAppearanceHolder, this.ToolbarsManager );

					this.sideStripAppearanceHolder.Appearance = value;

					base.NotifyPropChange( PropertyIds.SideStripAppearance );
				}

			}
		}
    
		/// <summary>
		/// Indicates whether this Settings Instance has an instance of an Appearance object.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSideStripAppearance
		{
			get
			{
				return this.sideStripAppearanceHolder != null &&
					   this.sideStripAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSideStripAppearance( ) { return this.HasSideStripAppearance && this.sideStripAppearanceHolder.ShouldSerialize( ); }

		/// <summary>
		/// Resets the SideStripAppearance property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripAppearance( ) 
		{ 
			if ( this.HasSideStripAppearance )
			{
				this.sideStripAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.SideStripAppearance );
			}
		}

		#endregion // SideStripAppearance

		#region SideStripImagePadding

		/// <summary>
		/// Determines the number of pixels to reserve when computing the size of the image in the side strip.
		/// </summary>
		/// <remarks>
		/// <p class="body">The SideStripImagePadding property is used to increase the amount of space reserved for the image portion of the side strip.</p>
		/// <p class="body">This can be done when the default size of the reserved space is insufficient to display an image as defined 
		/// by the currently associated style  engine (such as Office XP) and the <see cref="UltraToolbarsManager.DisplayStyle"/> property.</p>
		/// </remarks>
		/// <seealso cref="SideStripText"/>
		/// <seealso cref="SideStripAppearance"/>
		/// <seealso cref="SideStripWidth"/>
		[LocalizedDescription("LD_MenuSettings_P_SideStripImagePadding")]
		[LocalizedCategory("LC_Appearance")]
		public int SideStripImagePadding
		{
			get	{ return this.sideStripImagePadding; }
			set
			{
				if ( value != this.sideStripImagePadding )
				{
					this.sideStripImagePadding = value;

					this.NotifyPropChange( PropertyIds.SideStripImagePadding );
				}
			}
		}
		
		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeSideStripImagePadding( ) { return this.sideStripImagePadding != -1; }

		/// <summary>
		/// Resets the SideStripImagePadding property to its default state. Resetting this property
		/// exposes the underlying propety value of parent Settings objects.
		/// </summary>
		/// <seealso cref="SideStripImagePadding"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripImagePadding( )
		{
			this.SideStripImagePadding = -1;
		}
		#endregion // SideStripImagePadding

		#region SideStripText

		/// <summary>
		/// Determines the text to display in the sidestrip region of the menus.
		/// </summary>
		[Localizable( true ) ]
		[LocalizedDescription("LD_MenuSettings_P_SideStripText")]
		[LocalizedCategory("LC_Appearance")]
		public string SideStripText 
		{
			get { return this.sideStripText; }
			set 
			{
				if ( value != this.sideStripText)
				{
					this.sideStripText = value;

					this.NotifyPropChange(PropertyIds.SideStripText);
				}
			}
		}

		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeSideStripText( ) { return this.sideStripText != null && this.sideStripText.Length > 0; }


		/// <summary>
		/// Resets the SideStripText property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripText( ) { this.SideStripText = String.Empty; }

		#endregion // SideStripText

		#region SideStripWidth

		/// <summary>
		/// Returns or sets the width of the side strip area for the menus. If set to zero then a default value will be used.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_SideStripWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int SideStripWidth 
		{
			get{ return this.sideStripWidth; }
			set 
			{
				if ( value != this.sideStripWidth )
				{
					this.sideStripWidth = value;

					this.NotifyPropChange(PropertyIds.SideStripWidth);
				}
			} 
		}
		
		/// <summary>
		/// Helper function to consolidate logic to determine whether to serialize or not.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeSideStripWidth( ) { return this.sideStripWidth != 0; }

		/// <summary>
		/// Resets the SideStripWidth property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripWidth( )
		{
			this.SideStripWidth = 0;
		}

		#endregion // SideStripWidth

		#endregion // Public Properties

		#region Reset_AllProperties


		/// <summary>
		/// Resets all of the properties on this object to their default values.
		/// </summary>        
		public override void Reset( )
		{
			base.Reset( );

			this.ResetIconAreaAppearance( );
			this.ResetIconAreaExpandedAppearance( );
			this.ResetIsSideStripVisible( );
			this.ResetLabelDisplayStyle( );
			this.ResetPopupStyle( );
			this.ResetSideStripAppearance( );
			this.ResetSideStripText( );
			this.ResetSideStripWidth( );
			this.ResetSideStripImagePadding( );
		}


		#endregion // Reset_AllProperties

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Object that describes the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasSideStripAppearance &&
				this.sideStripAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.SideStripAppearance, propChange );
			else if ( this.HasIconAreaAppearance &&
				this.iconAreaAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.IconAreaAppearance, propChange );
			else if ( this.HasIconAreaExpandedAppearance &&
				this.iconAreaExpandedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance, propChange );
			else
				base.OnSubObjectPropChanged(propChange);
		}

		#endregion // OnSubObjectPropChanged

        /// <summary>
        /// Initializes/re-initializes object.
        /// </summary>
        /// <param name="owner">Owner of this object.</param>
        protected internal override void Initialize( object owner ) 
        {
			bool wasToolbarsManagerNull = null == this.ToolbarsManager;

			base.Initialize( owner );

			if ( wasToolbarsManagerNull && null != this.ToolbarsManager )
			{
				if ( null != this.iconAreaAppearanceHolder )
				{
					this.iconAreaAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.iconAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.iconAreaExpandedAppearanceHolder )
				{
					this.iconAreaExpandedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.sideStripAppearanceHolder )
				{
					this.sideStripAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.sideStripAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
        }

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether private variables are to be serialized.
		/// </summary>
		/// <returns></returns>
		protected internal override bool ShouldSerialize( )
		{
			return base.ShouldSerialize( ) ||
				   this.ShouldSerializeIconAreaAppearance( ) ||
				   this.ShouldSerializeIconAreaExpandedAppearance( ) ||
				   this.ShouldSerializeIsSideStripVisible( ) ||
				   this.ShouldSerializeLabelDisplayStyle( ) ||
				   this.ShouldSerializePopupStyle( ) ||
				   this.ShouldSerializeSideStripAppearance( ) ||
				   this.ShouldSerializeSideStripImagePadding( ) ||
				   this.ShouldSerializeSideStripText( ) ||
				   this.ShouldSerializeSideStripWidth( );
		}

		#endregion // ShouldSerialize
	}
}
