using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraMessageBox
{
	#region UltraMessageBoxManager

	/// <summary>
	/// Manager component used to determine the appearance and behavior of the UltraMessageBox.
	/// </summary>
	[LocalizedDescription("LD_UltraMessageBoxManager")]
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraMessageBoxManager.bmp"), ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[ LicenseProvider( typeof( UltraLicenseProvider ) ) ]
	[ UltraLicense("UltraMessageBoxManager") ]
	[Designer("Infragistics.Shared.UltraComponentDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	public class UltraMessageBoxManager : UltraComponentControlManagerBase, IUltraLicensedComponent
	{
		#region Private Members

		#region License

		private Infragistics.Shared.UltraLicense license = null;

		#endregion //License
		
		private HAlign buttonAlignment = HAlign.Default;
		private IContainer container;
		private Control containingControl;
		private DefaultableBoolean enableSounds = DefaultableBoolean.Default;
		private int maximumWidth = 0;
		private int minimumWidth = 0;

		private Infragistics.Win.AppearancesCollection		appearances			= null;
		private Infragistics.Win.AppearanceHolder			appearanceHolder		    = null; 
		private Infragistics.Win.AppearanceHolder			buttonAppearanceHolder		= null;
		private Infragistics.Win.AppearanceHolder			buttonAreaAppearanceHolder	= null; 
		private Infragistics.Win.AppearanceHolder			contentAreaAppearanceHolder	= null;
		private Infragistics.Win.AppearanceHolder			footerAppearanceHolder		= null;
        private Infragistics.Win.AppearanceHolder			headerAppearanceHolder		= null; 
		private Infragistics.Win.AppearanceHolder			buttonPressedAppearanceHolder = null;
		private Infragistics.Win.AppearanceHolder            buttonHotTrackAppearanceHolder = null; 

		private Infragistics.Shared.SubObjectPropChangeEventHandler		subObjectPropChangeHandler = null;
		internal const string								AppStyling_ButtonAlignment = "ButtonAlignment";
		internal const string								AppStyling_Style = "Style";

		private MessageBoxStyle	style = MessageBoxStyle.Default;

		#endregion Private Members

		#region Constructor/Dispose

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMessageBoxManager"/> class.
		/// </summary>
		public UltraMessageBoxManager() : base()
		{
			// The Validate method can return null, so the result is checked with 'as'.
			//
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraMessageBoxManager), this) as Infragistics.Shared.UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
				// This exception is trapped but not reported here.
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMessageBoxManager"/> class with the specified container. 
		/// </summary>
		/// <param name="container">An <see cref="IContainer"/> that represents the container for the component.</param>
		public UltraMessageBoxManager(IContainer container) : this()
		{
			this.container = container;
			if (null != this.container)
				this.container.Add(this);
		}

		#endregion Constructor

		#region Base Class Overrides

		#region ChangeControlsEnabledState

		/// <summary>
		/// This method is called from OnEnableChanging when the Enabled property. Derived classes can override this method to 
		/// refresh their UIElement state. No implementation provided in the base class.
		/// </summary>
		protected override void ChangeControlsEnabledState()
		{
		}
		#endregion //ChangeControlsEnabledState

		#region ChangeControlsVisibleState

		/// <summary>
		/// This method is called from OnVisibleChanged when the Visible property. Derived classes can override this method to 
		/// refresh their UIElement state. No implementation provided in the base class.
		/// </summary>
		protected override void ChangeControlsVisibleState()
		{
		}
		#endregion //ChangeControlsVisibleState

		#region DirtyChildElements

		/// <summary>
		/// Overriden. MessageBoxManager does not exist in a Control container, so there is no need to iterate over any Controls.
		/// </summary>
		protected override void DirtyChildElements()
		{
		}
		#endregion //DirtyChildElements

		#region InvalidateControls

		/// <summary>
		/// Overriden. MessageBoxManager does not exist in a Control container, so there is no need to iterate over any Controls.
		/// </summary>
		protected override void InvalidateControls()
		{
		}
		#endregion //InvalidateControls

		#region Visible

		/// <summary>
		/// Not applicable to the manager, hence the property is non-browsable.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		#endregion // Visible

		#region Enabled

		/// <summary>
		/// Not applicable to the manager, hence the property is non-browsable.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		#endregion // Enabled

        #region ContainingControl
        /// <summary>
        /// Gets or sets the containing control at design time
        /// </summary>
        /// <value>a control</value>
        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DefaultValue( null ) ]
        public Control ContainingControl
        {
            get { return containingControl; }
            set 
            {
                if ( value != this.containingControl )
                {
                    this.containingControl = value;                    
                }
            }
        }
        #endregion ContainingControl

		#region CreateComponentRole

		/// <summary>
		/// Creates an instance of the component' role.
		/// </summary>
		/// <returns>A <see cref="ComponentRole"/> instance.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new MessageBoxManagerComponentRole(this);
		}
		#endregion //CreateComponentRole

		#region Dispose

		/// <summary>
		/// Clears up resources held by this component.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (null != this.appearanceHolder)
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}

				if (null != this.headerAppearanceHolder)
				{
					this.headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.headerAppearanceHolder.Reset();
					this.headerAppearanceHolder = null;
				}

				if (null != this.contentAreaAppearanceHolder)
				{
					this.contentAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.contentAreaAppearanceHolder.Reset();
					this.contentAreaAppearanceHolder = null;
				}

				if (null != this.buttonAreaAppearanceHolder)
				{
					this.buttonAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.buttonAreaAppearanceHolder.Reset();
					this.buttonAreaAppearanceHolder = null;
				}

				if (null != this.buttonAppearanceHolder)
				{
					this.buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.buttonAppearanceHolder.Reset();
					this.buttonAppearanceHolder = null;
				}

				if (null != this.footerAppearanceHolder)
				{
					this.footerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.footerAppearanceHolder.Reset();
					this.footerAppearanceHolder = null;
				}

                if (null != this.buttonPressedAppearanceHolder)
                {
                    this.buttonPressedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.buttonPressedAppearanceHolder.Reset();
                    this.buttonPressedAppearanceHolder = null;
                }

				if (null != this.buttonHotTrackAppearanceHolder)
				{
					this.buttonHotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.buttonHotTrackAppearanceHolder.Reset();
					this.buttonHotTrackAppearanceHolder = null;
				}

				#region License

				if ( null != this.license )
				{
					this.license.Dispose();
					this.license = null;
				}

				#endregion //License
			}

			base.Dispose(disposing);
		}
		#endregion //Dispose

		#region ISite


		/// <summary>
		/// Gets or sets a <see cref="System.ComponentModel.ISite"/> associated with the <see cref="Component"/>.
		/// </summary>
		public override System.ComponentModel.ISite Site
		{
			get
			{	
				return base.Site;
			}
			set
			{
				base.Site = value;

                if ( null != value && value.DesignMode )
                    this.containingControl = this.GetContainingControl();
			}
		}
		#endregion ISite

		#endregion Base Class Overrides

		#region Properties

		#region Appearances

		/// <summary>
        /// Returns or sets a collection of appearances that can be applied to specific parts of the message box.
		/// </summary>
		/// <value>
        /// An collection of <see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">Appearance</see> objects.
		/// </value>
		/// <remarks>
        /// <para class="note"><b>Note:</b> Appearances in this collection can be assigned to the <see cref="Infragistics.Win.UltraMessageBox.MessageData.Appearance">Appearance</see> property for a given <see cref="Infragistics.Win.UltraMessageBox.MessageData"/> object.</para>
        /// <para class="note"><b>Note:</b> Appearances can be assigned to parts of the message box using the appearance properties exposed by the <see cref="Infragistics.Win.UltraMessageBox.UltraMessageBoxManager"/>, specifically the usage restrictions specified in the table below.</para>
		/// <para></para>
		/// <table><tr><td align=left><b>Structure</b></td><td align=middle><b>Default Value</b></td><td align=middle><b>Description</b></td></tr>
		/// 
		/// <tr><td align=left><see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">Appearance</see></td><td align=middle></td><td align=middle>This appearance is applied to all the areas of the UltraMessageBox. </td></tr>
		/// 
		/// <tr><td align=left><see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">ButtonAppearance</see></td><td align=middle></td><td align=middle>This appearance is applied to all buttons of the UltraMessageBox. </td></tr>
		/// 
        /// <tr><td align=left><see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">ButtonAreaAppearance</see></td><td align=middle></td><td align=middle>This appearance is applied to the UltraMessageBox button area.</td></tr>
        /// 
        /// <tr><td align=left><see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">ContentAreaAppearance</see></td><td align=middle></td><td align=middle>This appearance is applied to the UltraMessageBox content area.</td></tr>
        /// 
        /// <tr><td align=left><see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">FooterAppearance</see></td><td align=middle></td><td align=middle>This appearance is applied to the UltraMessageBox footer area.</td></tr>
        /// 
        /// <tr><td align=left><see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">HeaderAppearance</see></td><td align=middle></td><td align=middle>This appearance is applied to the UltraMessageBox header area.</td></tr>
		/// 
		/// <tr><td align=left><see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">ButtonPressedAppearance</see></td><td align=middle></td><td align=middle>This appearance is applied to a button of the UltraMessageBox when it is pressed.</td></tr>
		/// 
		/// <tr><td align=left><see cref="Infragistics.Win.UltraMessageBox.AppearanceBase">ButtonHotTrackAppearance</see></td><td align=middle></td><td align=middle>This appearance is applied to a button of the UltraMessageBox when it is hottracked. This defaults to ButtonAppearance.</td></tr>
		/// 
		/// </table>
		/// </remarks>
		[LocalizedDescription("LD_UltraMessageBox_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances 
		{
			get
			{
				if ( this.appearances == null  )
				{
					// We dont know about ImageList for this control. 
					this.appearances = new AppearancesCollection((Infragistics.Win.IImageListProvider)null);
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}			
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAppearances()
		{
			return (null != this.appearances && this.appearances.Count > 0);
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetAppearances() 
		{
			if ( this.appearances != null )
			{   
				this.appearances.Clear();
				this.NotifyPropChange( MessageBoxPropertyIds.Appearances );
			}
		}

		#region Appearance

		/// <summary>
        /// Returns or sets the default appearance that the message box will use.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null  )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.appearances;
				return this.appearanceHolder.Appearance;
			}

			set
			{
				if ( this.appearanceHolder == null
					|| !this.appearanceHolder.HasAppearance
					|| value != this.appearanceHolder.Appearance ) 
				{
					if ( this.appearanceHolder == null  )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the control has a control specific appearance set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				if ( this.appearanceHolder != null )
					return this.appearanceHolder.HasAppearance;

				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance() 
		{
			if ( this.HasAppearance )
				return this.appearanceHolder.ShouldSerialize();

			return false;
		}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance() 
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.Appearance );
			}
		}

		#endregion //Appearance

		#region ButtonAppearance

		/// <summary>
        /// Returns or sets the appearance of a button.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_ButtonAppearance")]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if ( this.buttonAppearanceHolder == null  )
				{
					this.buttonAppearanceHolder = new AppearanceHolder();
					this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonAppearanceHolder.Collection = this.appearances;
				return this.buttonAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.buttonAppearanceHolder == null
					|| !this.buttonAppearanceHolder.HasAppearance
					|| value != this.buttonAppearanceHolder.Appearance ) 
				{
					if ( this.buttonAppearanceHolder == null  )
					{
						this.buttonAppearanceHolder = new AppearanceHolder();
						this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearanceHolder.Collection = this.appearances;
					this.buttonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the control has a control specific appearance set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonAppearance
		{
			get
			{
				if ( this.buttonAppearanceHolder != null )
					return this.buttonAppearanceHolder.HasAppearance;

				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonAppearance() 
		{
			if ( this.HasButtonAppearance )
				return this.buttonAppearanceHolder.ShouldSerialize();

			return false;
		}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance() 
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ButtonAppearance );
			}
		}

		#endregion //ButtonAppearance

		#region ButtonPressedAppearance

		/// <summary>
        /// Gets or sets the appearance for a button that is pressed.
		/// </summary>

        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )  ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_ButtonPressedAppearance")]
		public AppearanceBase ButtonPressedAppearance
		{
			get
			{
				if ( this.buttonPressedAppearanceHolder == null  )
				{
					this.buttonPressedAppearanceHolder = new AppearanceHolder();
					this.buttonPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonPressedAppearanceHolder.Collection = this.appearances;
				return this.buttonPressedAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.buttonPressedAppearanceHolder == null
					|| !this.buttonPressedAppearanceHolder.HasAppearance
					|| value != this.buttonPressedAppearanceHolder.Appearance ) 
				{
					if ( this.buttonPressedAppearanceHolder == null  )
					{
						this.buttonPressedAppearanceHolder = new AppearanceHolder();
						this.buttonPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonPressedAppearanceHolder.Collection = this.appearances;
					this.buttonPressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonPressedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the control has a control specific appearance set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonPressedAppearance
		{
			get
			{
				if ( this.buttonPressedAppearanceHolder != null )
					return this.buttonPressedAppearanceHolder.HasAppearance;

				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonPressedAppearance() 
		{
			if ( this.HasButtonPressedAppearance )
				return this.buttonPressedAppearanceHolder.ShouldSerialize();

			return false;
		}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonPressedAppearance() 
		{
			if ( this.HasButtonPressedAppearance )
			{
				this.buttonPressedAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ButtonPressedAppearance );
			}
		}

		#endregion //ButtonPressedAppearance

		#region ButtonHotTrackAppearance

		/// <summary>
        /// Returns or sets the appearance for a button that is hot.
		/// </summary>
        
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )  ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_ButtonHotTrackAppearance")]
		public AppearanceBase ButtonHotTrackAppearance
		{
			get
			{
				if ( this.buttonHotTrackAppearanceHolder == null  )
				{
					this.buttonHotTrackAppearanceHolder = new AppearanceHolder();
					this.buttonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonHotTrackAppearanceHolder.Collection = this.appearances;
				return this.buttonHotTrackAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.buttonHotTrackAppearanceHolder == null
					|| !this.buttonHotTrackAppearanceHolder.HasAppearance
					|| value != this.buttonHotTrackAppearanceHolder.Appearance ) 
				{
					if ( this.buttonHotTrackAppearanceHolder == null  )
					{
						this.buttonHotTrackAppearanceHolder = new AppearanceHolder();
						this.buttonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonHotTrackAppearanceHolder.Collection = this.appearances;
					this.buttonHotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the control has a control specific appearance set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonHotTrackAppearance
		{
			get
			{
				if ( this.buttonHotTrackAppearanceHolder != null )
					return this.buttonHotTrackAppearanceHolder.HasAppearance;

				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonHotTrackAppearance() 
		{
			if ( this.HasButtonHotTrackAppearance )
				return this.buttonHotTrackAppearanceHolder.ShouldSerialize();

			return false;
		}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonHotTrackAppearance() 
		{
			if ( this.HasButtonHotTrackAppearance )
			{
				this.buttonHotTrackAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ButtonHotTrackAppearance );
			}
		}

		#endregion //ButtonHotTrackAppearance

        #region ButtonAreaAppearance

		/// <summary>
        /// Returns or sets the appearance for the button area of the message box.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_ButtonAreaAppearance")]
		public AppearanceBase ButtonAreaAppearance
		{
			get
			{
				if ( this.buttonAreaAppearanceHolder == null  )
				{
					this.buttonAreaAppearanceHolder = new AppearanceHolder();
					this.buttonAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonAreaAppearanceHolder.Collection = this.appearances;
				return this.buttonAreaAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.buttonAreaAppearanceHolder == null
					|| !this.buttonAreaAppearanceHolder.HasAppearance
					|| value != this.buttonAreaAppearanceHolder.Appearance ) 
				{
					if ( this.buttonAreaAppearanceHolder == null  )
					{
						this.buttonAreaAppearanceHolder = new AppearanceHolder();
						this.buttonAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAreaAppearanceHolder.Collection = this.appearances;
					this.buttonAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the control has a control specific appearance set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonAreaAppearance
		{
			get
			{
				if ( this.buttonAreaAppearanceHolder != null )
					return this.buttonAreaAppearanceHolder.HasAppearance;

				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonAreaAppearance() 
		{
			if ( this.HasButtonAreaAppearance )
				return this.buttonAreaAppearanceHolder.ShouldSerialize();

			return false;
		}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAreaAppearance() 
		{
			if ( this.HasButtonAreaAppearance )
			{
				this.buttonAreaAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ButtonAreaAppearance );
			}
		}

		#endregion //ButtonAreaAppearance

		#region ContentAreaAppearance

		/// <summary>
        /// Returns or sets the appearance for the content area of the message box.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_ContentAreaAppearance")]
		public AppearanceBase ContentAreaAppearance
		{
			get
			{
				if ( this.contentAreaAppearanceHolder == null  )
				{
					this.contentAreaAppearanceHolder = new AppearanceHolder();
					this.contentAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.contentAreaAppearanceHolder.Collection = this.appearances;
				return this.contentAreaAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.contentAreaAppearanceHolder == null
					|| !this.contentAreaAppearanceHolder.HasAppearance
					|| value != this.contentAreaAppearanceHolder.Appearance ) 
				{
					if ( this.contentAreaAppearanceHolder == null  )
					{
						this.contentAreaAppearanceHolder = new AppearanceHolder();
						this.contentAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.contentAreaAppearanceHolder.Collection = this.appearances;
					this.contentAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ContentAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the control has a control specific appearance set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasContentAreaAppearance
		{
			get
			{
				if ( this.contentAreaAppearanceHolder != null )
					return this.contentAreaAppearanceHolder.HasAppearance;

				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeContentAreaAppearance() 
		{
			if ( this.HasContentAreaAppearance )
				return this.contentAreaAppearanceHolder.ShouldSerialize();

			return false;
		}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetContentAreaAppearance() 
		{
			if ( this.HasContentAreaAppearance )
			{
				this.contentAreaAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ContentAreaAppearance );
			}
		}

		#endregion //ContentAreaAppearance

        #region FooterAppearance

		/// <summary>
        /// Returns or sets the appearance for the footer, which is displayed by default between the alert image and the buttons.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_FooterAppearance")]
		public AppearanceBase FooterAppearance
		{
			get
			{
				if ( this.footerAppearanceHolder == null  )
				{
					this.footerAppearanceHolder = new AppearanceHolder();
					this.footerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.footerAppearanceHolder.Collection = this.appearances;
				return this.footerAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.footerAppearanceHolder == null
					|| !this.footerAppearanceHolder.HasAppearance
					|| value != this.footerAppearanceHolder.Appearance ) 
				{
					if ( this.footerAppearanceHolder == null  )
					{
						this.footerAppearanceHolder = new AppearanceHolder();
						this.footerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.footerAppearanceHolder.Collection = this.appearances;
					this.footerAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.FooterAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the control has a control specific appearance set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFooterAppearance
		{
			get
			{
				if ( this.footerAppearanceHolder != null )
					return this.footerAppearanceHolder.HasAppearance;

				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFooterAppearance() 
		{
			if ( this.HasFooterAppearance )
				return this.footerAppearanceHolder.ShouldSerialize();

			return false;
		}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFooterAppearance() 
		{
			if ( this.HasFooterAppearance )
			{
				this.footerAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.FooterAppearance );
			}
		}

		#endregion //FooterAppearance

		#region HeaderAppearance

		/// <summary>
        /// Returns or sets the appearance for the header, which is displayed by default above the alert image.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_HeaderAppearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				if ( this.headerAppearanceHolder == null  )
				{
					this.headerAppearanceHolder = new AppearanceHolder();
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.headerAppearanceHolder.Collection = this.appearances;
				return this.headerAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.headerAppearanceHolder == null
					|| !this.headerAppearanceHolder.HasAppearance
					|| value != this.headerAppearanceHolder.Appearance ) 
				{
					if ( this.headerAppearanceHolder == null  )
					{
						this.headerAppearanceHolder = new AppearanceHolder();
						this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.headerAppearanceHolder.Collection = this.appearances;
					this.headerAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.HeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the control has a control specific appearance set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderAppearance
		{
			get
			{
				if ( this.headerAppearanceHolder != null )
					return this.headerAppearanceHolder.HasAppearance;

				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeHeaderAppearance() 
		{
			if ( this.HasHeaderAppearance )
				return this.headerAppearanceHolder.ShouldSerialize();

			return false;
		}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderAppearance() 
		{
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.HeaderAppearance );
			}
		}

		#endregion //HeaderAppearance

		#endregion //Appearances
		
		#region ButtonAlignment

		/// <summary>
        /// Returns or sets the alignment of buttons within the button area.
		/// </summary>
		/// <value>One of the <see cref="HAlign">HAlign</see> enumeration values.</value>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_ButtonAlignment")]
		public HAlign ButtonAlignment 
		{
			get
			{
				return this.buttonAlignment;
			}
			set
			{
				if( this.buttonAlignment != value )
				{
					if( !Enum.IsDefined( typeof( HAlign ), value) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( HAlign ) );

					this.buttonAlignment = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonAlignment );
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonAlignment() 
		{
			return  this.buttonAlignment != HAlign.Default;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetButtonAlignment() 
		{
			this.ButtonAlignment = HAlign.Default;
		}
		#endregion //ButtonAlignment

		#region EnableSounds

		/// <summary>
		/// Returns or sets whether sounds may be heard when a message box is displayed.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraMessageBox_P_EnableSounds")]
		public DefaultableBoolean EnableSounds 
		{
			get
			{
				return this.enableSounds;
			}
			set
			{
				if( this.enableSounds != value )
				{
					if( !Enum.IsDefined( typeof( DefaultableBoolean ), value) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					this.enableSounds = value;
					this.NotifyPropChange( MessageBoxPropertyIds.EnableSounds );
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeEnableSounds() 
		{
			return  this.enableSounds != DefaultableBoolean.Default;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEnableSounds() 
		{
			this.EnableSounds = DefaultableBoolean.Default;
		}
		#endregion //EnableSounds

		#region MaximumWidth

		/// <summary>
		/// Sets a maximum width for the message box in pixels
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_MaximumWidth")]
		public int MaximumWidth 
		{
			get
			{
				return this.maximumWidth;
			}
			set
			{
				if ( this.maximumWidth != value )
				{
					this.maximumWidth = value;
					this.NotifyPropChange(  MessageBoxPropertyIds.MaximumWidth );
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMaximumWidth() 
		{
			return this.maximumWidth != 0;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMaximumWidth() 
		{
            this.MaximumWidth = 0;
		}

		#endregion //MaximumWidth

		#region MinimumWidth

		/// <summary>
		/// Sets a minimum width for the message box in pixels
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_MinimumWidth")]
		public int MinimumWidth 
		{
			get
			{
				return this.minimumWidth;
			}
			set
			{
				if ( this.minimumWidth != value )
				{
					this.minimumWidth = value;
					this.NotifyPropChange(  MessageBoxPropertyIds.MinimumWidth );
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinimumWidth() 
		{
            return this.minimumWidth != 0;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMinimumWidth() 
		{
            this.MinimumWidth = 0;
		}

		#endregion //MinimumWidth

		#region Style

		/// <summary>
		/// Returns or sets the style of message box: InfoPath, OutlookExpress, Default, or UltraMessageBox.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMessageBox_P_Style")]
		public MessageBoxStyle Style 
		{
			get
			{
				return this.style;
			}
			set
			{
				if( this.style != value )
				{
					if( !Enum.IsDefined( typeof( MessageBoxStyle ), value) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( MessageBoxStyle ) );

					this.style = value;
					this.NotifyPropChange( MessageBoxPropertyIds.Style );
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStyle() 
		{
			return  this.style != MessageBoxStyle.Default;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyle() 
		{
			this.Style = MessageBoxStyle.Default;
		}
		#endregion //Style
	
		#region SubObjectPropChangeHandler

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (null == this.subObjectPropChangeHandler)
				{
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);
				}

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion //SubObjectPropChangeHandler

		#endregion //Properties

		#region Methods
	
			#region Show

		/// <summary>
		/// Displays a message box with the specified text.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show( string text )
		{
            return UltraMessageBoxManager.ShowDialogHelper( null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DefaultableBoolean.Default, null );
		}

		/// <summary>
		/// Displays a message box with the specified text and owner.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text)
		{
			return UltraMessageBoxManager.ShowDialogHelper( owner, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DefaultableBoolean.Default, null );
		}

		/// <summary>
		/// Displays a message box with the specified text and caption.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show( string text, string caption )
		{
			return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DefaultableBoolean.Default, null );
		}
			
		/// <summary>
		/// Displays a message box with the specified text, caption and owner.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption)
		{
			return UltraMessageBoxManager.ShowDialogHelper( owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DefaultableBoolean.Default, null );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, and buttons.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons  )
		{
			return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DefaultableBoolean.Default, null );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, and owner.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
		{
			return UltraMessageBoxManager.ShowDialogHelper( owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DefaultableBoolean.Default, null );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, and icon.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon  )
		{
			return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, DefaultableBoolean.Default, null );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, and owner.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return UltraMessageBoxManager.ShowDialogHelper( owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, DefaultableBoolean.Default, null );
		}
			
		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, and default button.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton  )
		{
			return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, null );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, and owner.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return UltraMessageBoxManager.ShowDialogHelper( owner, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, null );
		}
			
		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, and flag to determine if the Help button should appear.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="displayHelpButton">Indicates true to display the Help button.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool displayHelpButton)
		{
			return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, buttons, icon, defaultButton, displayHelpButton ? DefaultableBoolean.True : DefaultableBoolean.False, null);
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, and path to the Help file.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="helpFilePath">The path and name of the Help file to display when the user clicks the Help button.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string helpFilePath )
		{
			using ( HelpInfo helpInfo = new HelpInfo( helpFilePath ) )
				return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, helpInfo );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, owner, and path to the Help file.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="helpFilePath">The path and name of the Help file to display when the user clicks the Help button.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string helpFilePath)
		{
			using ( HelpInfo helpInfo = new HelpInfo( helpFilePath ) )
				return UltraMessageBoxManager.ShowDialogHelper( owner, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, helpInfo );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, path to the Help file, and <see cref="HelpNavigator"/> value.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="helpFilePath">The path and name of the Help file to display when the user clicks the Help button.</param>
		/// <param name="helpNavigator">One of the <see cref="HelpNavigator"/> values (e.g., HelpNavigator.Topic, HelpNavigator.Index and HelpNavigator.Find)</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string helpFilePath, HelpNavigator helpNavigator)
		{
			using ( HelpInfo helpInfo = new HelpInfo( helpFilePath, helpNavigator ) )
				return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, helpInfo );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, path to the Help file, and keyword associated with the topic to display.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="helpFilePath">The path and name of the Help file to display when the user clicks the Help button.</param>
		/// <param name="keyword">The keyword to display of the Help file</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string helpFilePath, string keyword)
		{
			using ( HelpInfo helpInfo = new HelpInfo( helpFilePath, keyword ) )
				return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, helpInfo );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, owner, path to the Help file, and <see cref="HelpNavigator"/> value.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="helpFilePath">The path and name of the Help file to display when the user clicks the Help button.</param>
		/// <param name="helpNavigator">One of the <see cref="HelpNavigator"/> values (e.g., HelpNavigator.Topic, HelpNavigator.Index and HelpNavigator.Find)</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string helpFilePath, HelpNavigator helpNavigator)
		{
			using ( HelpInfo helpInfo = new HelpInfo( helpFilePath, helpNavigator ) )
				return UltraMessageBoxManager.ShowDialogHelper( owner, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, helpInfo );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, owner, path to the Help file, and keyword associated with the topic to display.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="helpFilePath">The path and name of the Help file to display when the user clicks the Help button.</param>
		/// <param name="keyword">The keyword to display of the Help file</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string helpFilePath, string keyword)
		{
			using ( HelpInfo helpInfo = new HelpInfo( helpFilePath, keyword ) )
				return UltraMessageBoxManager.ShowDialogHelper( owner, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, helpInfo );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, path to the Help file, <see cref="HelpNavigator"/> value, and object that defines extra information that the Help file may use.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="helpFilePath">The path and name of the Help file to display when the user clicks the Help button.</param>
		/// <param name="helpNavigator">One of the <see cref="HelpNavigator"/> values (e.g., HelpNavigator.Topic, HelpNavigator.Index and HelpNavigator.Find)</param>
		/// <param name="param">An object that defines extra information that the Help file may use. </param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string helpFilePath, HelpNavigator helpNavigator, object param)
		{
			using ( HelpInfo helpInfo = new HelpInfo( helpFilePath, helpNavigator, param ) )
				return UltraMessageBoxManager.ShowDialogHelper( null, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, helpInfo );
		}

		/// <summary>
		/// Displays a message box with the specified text, caption, buttons, icon, default button, owner, path to the Help file, <see cref="HelpNavigator"/> value, and object that defines extra information that the Help file may use.
		/// </summary>
		/// <param name="owner">Identifies the owner of the window.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the caption.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values.</param>
		/// <param name="helpFilePath">The path and name of the Help file to display when the user clicks the Help button.</param>
		/// <param name="helpNavigator">One of the <see cref="HelpNavigator"/> values (e.g., HelpNavigator.Topic, HelpNavigator.Index and HelpNavigator.Find)</param>
		/// <param name="param">An object that defines extra information that the Help file may use. </param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string helpFilePath, HelpNavigator helpNavigator, object param)
		{
			using ( HelpInfo helpInfo = new HelpInfo( helpFilePath, helpNavigator, param ) )
				return UltraMessageBoxManager.ShowDialogHelper( owner, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default, helpInfo );
		}

		/// <summary>
		/// Displays the message box.
		/// <para class="note"><b>Note:</b> This method invokes the static/shared method 'Show' on <see cref="UltraMessageBoxManager" /> using the parameters specified in the UltraMessageBoxInfo object.</para>
		/// </summary>
		/// <param name="messageBoxInfo">An <see cref="UltraMessageBoxInfo"/> instance that will be used to define the attributes of the resulting message box.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public static DialogResult Show( UltraMessageBoxInfo messageBoxInfo )
		{
			return UltraMessageBoxManager.ShowDialogHelper( messageBoxInfo );
		}

		/// <summary>
		/// Displays the message box.
		/// <para class="note"><b>Note:</b> This method may invoke the static/shared method 'Show' on <see cref="UltraMessageBoxManager" />.</para>
		/// </summary>
		/// <param name="messageBoxInfo">An <see cref="UltraMessageBoxInfo"/> instance that will be used to define the attributes of the resulting message box.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		public DialogResult ShowMessageBox( UltraMessageBoxInfo messageBoxInfo )
		{
			messageBoxInfo.Manager = this;

			return UltraMessageBoxManager.Show( messageBoxInfo );
		}

			#endregion //Show

			#region Private

		private static DialogResult ShowDialogHelper( System.Windows.Forms.IWin32Window owner, 
													string text, string caption,
													MessageBoxButtons buttons,
													MessageBoxIcon icon, 
													MessageBoxDefaultButton defaultButton,
													DefaultableBoolean displayHelpButton,
													HelpInfo helpInfo )
		{
            using ( UltraMessageBoxInfo messageBoxInfo = new UltraMessageBoxInfo( MessageBoxStyle.Default, owner, text, caption, buttons, icon, defaultButton, displayHelpButton, helpInfo ) )
                return UltraMessageBoxManager.ShowDialogHelper( messageBoxInfo );
		}

        private static DialogResult ShowDialogHelper( UltraMessageBoxInfo messageBoxInfo )
		{
            using ( MessageBoxDialog messageBoxDialog = new MessageBoxDialog() )
			{
                messageBoxDialog.InitializeDialog( messageBoxInfo );

				// Temporarily set Control.CheckForIllegalCrossThreadCalls to false so that
				// showing the message box on a separate thread does not fail the cross thread
				// check when the dialog is closed. The original value is restored afterwards.
				// 
				bool checkForIllegalCrossThreadCalls = Control.CheckForIllegalCrossThreadCalls;

				try
				{
					Control.CheckForIllegalCrossThreadCalls = false;

					// Call ShowDialog and just return its result. We use own button
					// so we don't have to pass them back
                    return messageBoxDialog.ShowDialog( messageBoxInfo.Owner == null ? Utilities.ActiveForm : messageBoxInfo.Owner );
				}
				finally
				{
					Control.CheckForIllegalCrossThreadCalls = checkForIllegalCrossThreadCalls;
				}
			}
		}

		private Control GetContainingControl( )
		{
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			if (host == null)
				return null;

			return host.RootComponent as Control;
		}

			#endregion //Private

		#region OnSubObjectPropChange
		/// <summary>
		/// Called when a change notification is recieved from a subobject.
		/// </summary>
		/// <param name="propChangeInfo">Contains information about the change.</param>
		protected virtual void OnSubObjectPropChange(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
				if (this.HasAppearance && 
					propChangeInfo.Source == this.appearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(  MessageBoxPropertyIds.Appearance, propChangeInfo );
					return;
				}

				if (this.HasHeaderAppearance && 
					propChangeInfo.Source == this.headerAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(  MessageBoxPropertyIds.HeaderAppearance, propChangeInfo );
					return;
				}

				if (this.HasContentAreaAppearance && 
					propChangeInfo.Source == this.contentAreaAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(  MessageBoxPropertyIds.ContentAreaAppearance, propChangeInfo );
					return;
				}

				if (this.HasButtonAreaAppearance && 
					propChangeInfo.Source == this.buttonAreaAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(  MessageBoxPropertyIds.ButtonAreaAppearance, propChangeInfo );
					return;
				}

				if (this.HasButtonAppearance && 
					propChangeInfo.Source == this.buttonAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(  MessageBoxPropertyIds.ButtonAppearance, propChangeInfo );
					return;
				}

				if (this.HasFooterAppearance && 
					propChangeInfo.Source == this.footerAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(  MessageBoxPropertyIds.FooterAppearance, propChangeInfo );
					return;
				}

				if (this.HasButtonPressedAppearance && 
					propChangeInfo.Source == this.buttonPressedAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(  MessageBoxPropertyIds.ButtonPressedAppearance, propChangeInfo );
					return;
				}

				if (this.HasButtonHotTrackAppearance && 
					propChangeInfo.Source == this.buttonHotTrackAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(  MessageBoxPropertyIds.ButtonHotTrackAppearance, propChangeInfo );
					return;
				}
		}
		#endregion //OnSubObjectPropChange

		#endregion Methods

		#region Events

		#region HelpButtonClicked

		/// <summary>
        /// Event indicating that the user clicked the help button.
		/// </summary>
		[LocalizedDescription("LD_UltraMessageBoxManager_E_HelpButtonClicked")]
		public event System.EventHandler HelpButtonClicked;

		#region OnHelpButtonClicked

		internal void OnHelpButtonClicked()
		{
			if (this.HelpButtonClicked != null)
				this.HelpButtonClicked(this, EventArgs.Empty);
		}

		#endregion OnHelpButtonClicked

		#endregion HelpButtonClicked

		#endregion Events
		
		/// <exclude/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		, Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )
		, LocalizedDescription( "LD_UltraMessageBox_P_About" )
		, LocalizedCategory( "LC_Design"  )
		, EditorBrowsable( EditorBrowsableState.Never )
		, DesignOnly(true)
		, ParenthesizePropertyName( true ) ]
		public object About { get { return null; } }

		#region IUltraLicensedComponent.License

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License 
		{
			get 
			{
				return this.license;
			}
		}

		#endregion // IUltraLicensedComponent.License

		#region MessageBoxManagerComponentRole

		internal class MessageBoxManagerComponentRole : ComponentRole
		{
			#region Constructor

			internal MessageBoxManagerComponentRole( UltraMessageBoxManager messageBoxManager )
				: base( messageBoxManager, "UltraMessageBoxManager" )
			{
			}

			#endregion // Constructor

			#region OnStyleChanged

            protected override void OnStyleChanged( )
            {
            }

			#endregion // OnStyleChanged

			#region SynchronizingObject

			protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
			{
				get
				{
					return this.MessageBoxManager.GetContainingControl( );
				}
            }

			#endregion // SynchronizingObject

			#region MessageBoxManager

			internal UltraMessageBoxManager MessageBoxManager
			{
				get
				{
					return (UltraMessageBoxManager)this.Component;
				}
            }

			#endregion // MessageBoxManager
		}

		#endregion // MessageBoxManagerComponentRole
	}
	#endregion UltraMessageBoxManager
}
