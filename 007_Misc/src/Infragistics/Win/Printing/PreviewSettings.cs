using System;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win.Printing
{

	#region UltraPrintPreviewControlSettings

	/// <summary>
	/// Encapsulates the settings associated with an <see cref="UltraPrintPreview"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PreviewSettings : SubObjectBase
	{
		#region Constants

		private const int ColumnCountDefault = 0;
		private const int RowCountDefault	 = 0;
		private const MousePanning MousePanningDefault = MousePanning.Default;

		#endregion Constants

		#region Member Variables

		private AppearanceHolder				appearanceHolder;
		private AppearanceHolder				pageAppearanceHolder;
		private AppearanceHolder				pageNumberAppearanceHolder;
		private AppearanceHolder				currentPageAppearanceHolder;
		private AppearanceHolder				currentPageNumberAppearanceHolder;

		private UIElementBorderStyle			borderStyle;
		private int								columns;
		private int								rows;
		private MousePanning					mousePanning;
		private PageNumberDisplayStyle			pageNumberDisplayStyle;

		private Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle	showVerticalScrollBar;
		private Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle	showHorizontalScrollBar;
		private Infragistics.Win.UltraWinScrollBar.ScrollBarLook			scrollBarLook;
		private Infragistics.Win.UltraWinScrollBar.ScrollMode				scrollMode;
		private Infragistics.Win.UltraWinScrollBar.ScrollTipStyle			scrollTipStyle;

		private ZoomMode						zoomMode;
		private double							zoom;

        private bool							acceptsFocus;

		private UltraPrintPreviewControlBase	control;
		#endregion Member Variables

		#region Constructor

		internal PreviewSettings( UltraPrintPreviewControlBase previewControl )
		{
			this.control			= previewControl;
			this.zoom				= previewControl.DefaultZoom;
			this.zoomMode			= previewControl.DefaultZoomMode;
			this.acceptsFocus		= previewControl.DefaultAcceptsFocus;
			this.pageNumberDisplayStyle = previewControl.DefaultPageNumberDisplayStyle;
		}

		#endregion Constructor

		#region Properties

			#region Public Properties

		/// <summary>
		/// Used to determine how the preview document zooms when the <see cref="UltraPrintPreview"/>'s size
		/// changes. Setting the ZoomMode to Default will use the DefaultZoomMode
		/// value from the control.
		/// </summary>
        /// <seealso cref="Printing.PreviewSettings.Zoom"/>
		[LocalizedDescription("LD_PreviewSettings_P_ZoomMode")]
		[LocalizedCategory("LC_Behavior")]
		public ZoomMode ZoomMode
		{
			get
			{
				return this.zoomMode;
			}
			set
			{
				if ( this.zoomMode == value )
					return;

				Misc.Utilities.VerifyIsValidEnum( typeof(ZoomMode), (int)value );
				this.zoomMode = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ZoomMode );
			}
		}
        /// <summary>
        /// Determines whether the <see cref="ZoomMode"/> property is different from its default value.
        /// </summary>
        /// <returns>True if the <see cref="ZoomMode"/> property should be persisted.</returns>
		/// <seealso cref="Printing.PreviewSettings.ZoomMode"/>
		protected virtual bool ShouldSerializeZoomMode()
		{
			return this.zoomMode	!= this.control.DefaultZoomMode;
		}

        /// <summary>
        /// Restores the <see cref="ZoomMode"/> property to its default value.
        /// </summary>
		/// <seealso cref="Printing.PreviewSettings.ZoomMode"/>
		public virtual void ResetZoomMode()
		{
			this.zoomMode	= this.control.DefaultZoomMode;
		}


		/// <summary>
		/// Determines the zoom of the preview document. Only valid when 
		/// <see cref="UltraPrintPreview.ZoomMode"/> is set to Custom.
		/// </summary>
        /// <remarks>
        /// <para class="body">If the <see cref="ZoomMode"/> property is set to a mode other than <see cref="Printing.ZoomMode.Custom"/>,
        /// this property will return the appropriate zoom value based on the current <see cref="UltraPrintPreviewControlBase.DisplayRectangle"/>,
        /// <see cref="UltraPrintPreviewControlBase.Size"/>, <see cref="ColorTextDocument.Size"/>, and <see cref="ColorTextDocument.Size"/>.</para>
        /// <para class="body">Both <see cref="UltraPrint.MinZoom"/> and <see cref="UltraPrint.MaxZoom"/> will limit the actual zoom applied to the preview.</para>
        /// </remarks>
        /// <seealso cref="Printing.PreviewSettings.ZoomMode"/>
        /// <seealso cref="Printing.UltraDocumentPrintTool.MaxZoom"/>
        /// <seealso cref="Printing.UltraDocumentPrintTool.MinZoom"/>
		[LocalizedDescription("LD_PreviewSettings_P_Zoom")]
		[LocalizedCategory("LC_Appearance")]
		public double  Zoom
		{
			get
			{
				return this.control.EnsureZoomIsInRange( this.zoom );
			}
			set
			{
				if ( this.zoom == value )
					return;

				this.zoom = value;

				if ( this.control != null )
					this.zoom = this.control.EnsureZoomIsInRange( this.zoom );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Zoom );
			}
		}
        /// <summary>
        /// Determines whether the <see cref="Zoom"/> property is different from its default value.
        /// </summary>
        /// <returns>True if the <see cref="Zoom"/> property should be persisted.</returns>
		protected virtual bool ShouldSerializeZoom()
		{
			return this.Zoom != this.control.DefaultZoom;
		}

        /// <summary>
        /// Restores the <see cref="Zoom"/> property to its default value.
        /// </summary>
		public virtual void ResetZoom()
		{
			this.Zoom = this.control.DefaultZoom;
		}

		/// <summary>
		/// Determines how many columns of pages to show, if <see cref="Rows"/> is 0.
		/// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to <strong>zero</strong>, will result in the 
        /// <see cref="UltraDocumentPrintTool.DefaultColumns"/> setting being used.</para>
        /// <para class="body">The <see cref="Rows"/> and <see cref="Columns"/> properties are related, 
        /// if both are zero <see cref="Rows"/> will take precedence. If the <see cref="Rows"/> property is
        /// set to a value other than zero, this overrides the <see cref="Columns"/> property.</para>
        /// </remarks>
        /// <seealso cref="Printing.PreviewSettings.Rows"/>
        /// <seealso cref="Printing.UltraDocumentPrintTool.DefaultColumns"/>
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( ColumnCountDefault )]
		[LocalizedDescription("LD_PreviewSettings_P_Columns")]
		public int Columns
		{
			get
			{
				return this.columns;
			}
			set
			{
				if ( this.columns == value )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, string.Format( "The '{0}' property must be at least '{1}'.", "Columns", ColumnCountDefault ) );

				this.columns = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Columns );
			}
		}

		/// <summary>
		/// Determines how many rows of pages to show.
		/// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to <strong>zero</strong>, will result in the 
        /// <see cref="UltraDocumentPrintTool.DefaultColumns"/> setting being used.</para>
        /// <para class="body">The <see cref="Rows"/> and <see cref="Columns"/> properties are related, 
        /// if both are zero <see cref="Rows"/> will take precedence. If the <see cref="Rows"/> property is
        /// set to a value other than zero, this overrides the <see cref="Columns"/> property.</para>
        /// </remarks>
        /// <seealso cref="Printing.PreviewSettings.Columns"/>
        /// <seealso cref="Printing.UltraDocumentPrintTool.DefaultColumns"/>
		[DefaultValue( RowCountDefault )]
		[LocalizedDescription("LD_PreviewSettings_P_Rows")]
		[LocalizedCategory("LC_Layout")]
		public int Rows
		{
			get
			{
				return this.rows;
			}
			set
			{
				if ( this.rows == value )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, string.Format( "The '{0}' property must be at least '{1}'.", "Rows", RowCountDefault ) );

				this.rows = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Rows );
			}
		}

		/// <summary>
		/// Used to determine how/if the page number and page number of display is displayed in the <see cref="UltraPrintPreview"/>.
		/// </summary>
        /// <seealso cref="Printing.PreviewSettings.PageNumberAppearance"/>
        /// <seealso cref="Printing.PreviewSettings.CurrentPageNumberAppearance"/>
		[LocalizedDescription("LD_PreviewSettings_P_PageNumberDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public PageNumberDisplayStyle PageNumberDisplayStyle
		{
			get
			{
				return this.pageNumberDisplayStyle;
			}
			set
			{
				if( this.pageNumberDisplayStyle == value )
					return;

                Misc.Utilities.VerifyIsValidEnum(typeof(PageNumberDisplayStyle), (int)value);
				this.pageNumberDisplayStyle = value;

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageNumberDisplayStyle );
			}
		}
        /// <summary>
        /// Determines whether the <see cref="PageNumberDisplayStyle"/> property is different from its default value.
        /// </summary>
        /// <returns>True if the <see cref="PageNumberDisplayStyle"/> property should be persisted.</returns>
		/// <seealso cref="Printing.PreviewSettings.PageNumberDisplayStyle"/>
		protected virtual bool ShouldSerializePageNumberDisplayStyle()
		{
			return this.PageNumberDisplayStyle	!= this.control.DefaultPageNumberDisplayStyle;
		}

        /// <summary>
        /// Restores the <see cref="PageNumberDisplayStyle"/> property to its default value.
        /// </summary>
		/// <seealso cref="Printing.PreviewSettings.PageNumberDisplayStyle"/>
		public virtual void ResetPageNumberDisplayStyle()
		{
			this.PageNumberDisplayStyle	= this.control.DefaultPageNumberDisplayStyle;
		}

		/// <summary>
		/// Used to determine the border style of the preview document.
		/// </summary>
        /// <seealso cref="Printing.PreviewSettings.PageAppearance"/>
		[DefaultValue( default(UIElementBorderStyle) )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PreviewSettings_P_BorderStyle")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value == this.borderStyle )
					return;

				Misc.Utilities.VerifyIsValidEnum( typeof(UIElementBorderStyle), (int)value  );

				this.borderStyle = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// UltraPrintPreviewControl AppearanceBase object indicating the BorderStyle, BorderColor and BorderColor2 of the UltraPrintPreviewControl.
		/// </summary>
        /// <remarks>
        /// <para class="body">This property is used to set the look of the <see cref="Infragistics.Win.UltraWinScrollBar.ScrollBarBase"/> within the <see cref="UltraPrintPreviewControlBase"/>.</para>
        /// <para class="body"><b>Note:</b> As a related scroll bar setting, the <see cref="UltraPrintPreviewControlBase.ShowScrollBars"/> property determines whether the scroll bar(s) are displayed.</para>
        /// </remarks>
        /// <example>
        /// <para class="body">The following code segment illustrates how to use this property to set the BorderStyle of the ScrollBar in an ultraPrintPreview1.</para>
        /// <code>
        ///		this.ultraPrintPreview1.Settings.ScrollBarLook.BorderStyle = UIElementBorderStyle.Solid;
        /// </code>
        /// </example>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_PreviewSettings_P_ScrollBarLook")]
		public UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get
			{
				if ( null == this.scrollBarLook || this.scrollBarLook.Disposed )
				{
					this.scrollBarLook = new PreviewScrollBarLook( );
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.scrollBarLook;
			}
		}
        /// <summary>
        /// Indicates whether the <see cref="ScrollBarLook"/> property should be persisted.
        /// </summary>
        /// <returns>True if the <see cref="ScrollBarLook"/> object has one or more properties that are different from their default value.</returns>
		protected bool ShouldSerializeScrollBarLook()
		{
			return null != this.scrollBarLook && this.scrollBarLook.ShouldSerialize( );
		}

        /// <summary>
        /// Resets all properties of the ScrollBarLook object to their default values.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetScrollBarLook()
		{
			if ( null != this.scrollBarLook )
				this.scrollBarLook.Reset( );
		}


		/// <summary>
		/// Determines if the horizontal ScrollBar is displayed.
		/// </summary>
        /// <seealso cref="Printing.UltraPrintPreviewControlBase.ShowScrollBars"/>
		[DefaultValue( UltraWinScrollBar.ScrollBarDisplayStyle.Automatic )]
		[LocalizedDescription("LD_PreviewSettings_P_ShowHorizontalScrollBar")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle ShowHorizontalScrollBar
		{
			get
			{
				return this.showHorizontalScrollBar;
			}
			set
			{
				if ( this.showHorizontalScrollBar == value )
					return;

				Misc.Utilities.VerifyIsValidEnum( typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle), (int)value);
				this.showHorizontalScrollBar = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ShowHorizontalScrollBar );
			}
		}

		/// <summary>
		/// Determines if the vertical ScrollBar is displayed.
		/// </summary>
        /// <seealso cref="Printing.UltraPrintPreviewControlBase.ShowScrollBars"/>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( UltraWinScrollBar.ScrollBarDisplayStyle.Automatic )]
		[LocalizedDescription("LD_PreviewSettings_P_ShowVerticalScrollBar")]
		public UltraWinScrollBar.ScrollBarDisplayStyle ShowVerticalScrollBar
		{
			get
			{
				return this.showVerticalScrollBar;
			}
			set
			{
				if ( this.showVerticalScrollBar == value )
					return;

				Misc.Utilities.VerifyIsValidEnum( typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle), (int)value);
				this.showVerticalScrollBar = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ShowVerticalScrollBar );
			}
		}

		/// <summary>
		/// Used to set the BorderStyle, BackColor and BackColor2 of the onscreen preview.<p></p>
        /// This property is also synchronized with the <see cref="Control.Appearance">Control.BackColor</see> property.<p></p>
        /// The backcolor of the preview make be overridden using the <see cref="Printing.PreviewSettings.BorderStyle"/> property.
		/// </summary>
        /// <remarks>
        /// <para class="body">This property determines the BackColor and BorderStyle of the area occupied by the <see cref="UltraPrintPreviewControlBase"/> at design time.</para>
        /// <para class="body"><b>Note: </b>This property will only be reflected at runtime when the <see cref="UltraPrintPreviewControlBase.UseConditionalUI"/> property has been set to true.</para>
        /// </remarks>
        /// <seealso cref="Printing.PreviewSettings.BorderStyle"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PreviewSettings_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
					this.CreateAppearanceHolder( ref this.appearanceHolder );

				return this.appearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.appearanceHolder, value );
				if ( null != this.control )
					this.control.SyncBackColor( );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Appearance );
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="Appearance"/> property should be persisted.
		/// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to false, such as by a call to the <see cref="ResetAppearance"/> method, causes the appearance object to inherit from its parent objects.</para>
        /// </remarks>
        /// <returns>True if the <see cref="Appearance"/> object has one or more properties that are different from their default value.</returns>
        /// <seealso cref="Printing.PreviewSettings.Appearance"/>
         [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasAppearance
        {
            get
            {
                return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
            }
        }
        protected bool ShouldSerializeAppearance()
		{
            return null != this.appearanceHolder && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to its default values.
		/// </summary>
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.control.InvalidateElements();
                this.appearanceHolder.Reset();
			    this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Appearance );
			}
		}


		/// <summary>
		/// Allows customization of the appearance properties (BackColor, BackgroundImage, etc.) of the page elements of the preview document when it is scrolled out of view.<br></br>
        /// The <see cref="AppearanceBase.BackColorDisabled"/> is set to the <see cref="SystemColors.ControlDark"/> by default.
		/// </summary>
        /// <remarks>
        /// <para class="body">This property determines the BackColor and BorderStyle of the area of the preview document when it has been scrolled out-of-view.</para>
        /// </remarks>
		/// <seealso cref="Printing.PreviewSettings.PageAppearance"/>
		/// <seealso cref="Printing.PreviewSettings.PageNumberAppearance"/>
		/// <seealso cref="Printing.PreviewSettings.CurrentPageAppearance"/>
		/// <seealso cref="Printing.PreviewSettings.CurrentPageNumberAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_PreviewSettings_P_PageAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PageAppearance
		{
			get
			{
				if ( null == this.pageAppearanceHolder )
					this.CreateAppearanceHolder( ref this.pageAppearanceHolder );

				return this.pageAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.pageAppearanceHolder, value );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageAppearance );
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="PageAppearance"/> property should be persisted.
		/// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to false, such as by a call to the <see cref="ResetAppearance"/> method, causes the appearance object to inherit from its parent objects.</para>
        /// </remarks>
        /// <returns>True if the <see cref="PageAppearance"/> object has one or more properties that are different from their default value.</returns>
        /// <seealso cref="Printing.PreviewSettings.PageAppearance"/>
        [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPageAppearance
        {
            get
            {
                return null != this.pageAppearanceHolder && this.pageAppearanceHolder.HasAppearance;
            }
        }
        protected bool ShouldSerializePageAppearance()
		{
            return null != this.pageAppearanceHolder && this.pageAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="PageAppearance"/> to its default values.
		/// </summary>
		public void ResetPageAppearance()
		{
			if ( this.HasPageAppearance )
			{
				this.control.InvalidateElements();
                this.pageAppearanceHolder.Reset();
                this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageAppearance );
			}
		}


		/// <summary>
		/// UltraPrintPreviewControl PageNumberAppearence uses AppearanceBase to define how the fonts appear at the bottom of the page
		/// </summary>
        /// <remarks>
        /// <para class="body">This property determines the appearance of the page number labels in the preview document at design-time and also when the 
        /// <see cref="UltraPrintPreviewControlBase.UseConditionalUI"/> property has been set to true.</para>
        /// </remarks>
        /// <example>
        /// <para class="body">The following code segment illustrates how to customize the PageNumberAppearence in ultraPrintPreview1.</para>
        /// <code>
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.BackColor = Color.FromArgb(((System.Byte)(0)), ((System.Byte)(48)), ((System.Byte)(134)));
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.BackColor2 = Color.FromArgb(((System.Byte)(0)), ((System.Byte)(4)), ((System.Byte)(36)));
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottom;
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.ForeColor = System.Drawing.Color.White;
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.ImageHAlign = Infragistics.Win.HAlign.Right;
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
        /// </code>
        /// </example>
        /// <seealso cref="Printing.PreviewSettings.PageNumberDisplayStyle"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_PreviewSettings_P_PageNumberAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PageNumberAppearance
		{
			get
			{
				if ( null == this.pageNumberAppearanceHolder )
					this.CreateAppearanceHolder( ref this.pageNumberAppearanceHolder );

				return this.pageNumberAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.pageNumberAppearanceHolder, value );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageNumberAppearance );
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="PageNumberAppearance"/> property should be persisted.
		/// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to false, such as by a call to the <see cref="ResetAppearance"/> method, causes the appearance object to inherit from its parent objects.</para>
        /// </remarks>
        /// <returns>True if the <see cref="PageNumberAppearance"/> object has one or more properties that are different from their default value.</returns>
        /// <seealso cref="Printing.PreviewSettings.PageNumberAppearance"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasPageNumberAppearance
        {
            get
            {
                return null != this.pageNumberAppearanceHolder && this.pageNumberAppearanceHolder.HasAppearance;
            }
        }
        protected bool ShouldSerializePageNumberAppearance()
		{
            return null != this.pageNumberAppearanceHolder && this.pageNumberAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="PageNumberAppearance"/> to its default values.
		/// </summary>
		public void ResetPageNumberAppearance()
		{
			if ( this.HasPageNumberAppearance )
			{
				this.control.InvalidateElements();
                this.pageNumberAppearanceHolder.Reset();
                this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageNumberAppearance );
			}
		}


		/// <summary>
		/// Allows customization of the appearance properties (BackColor, BackgroundImage, etc.) of the portion of the preview document that is visible. The 
        /// <see cref="AppearanceBase.BackColorDisabled"/> is set to the <see cref="SystemColors.ControlDark"/> by default.
		/// </summary>
        /// <remarks>
        /// <para class="body">This property determines the background color of the portion of the preview document that is currently displayed on the screen.</para>
        /// </remarks>
		/// <seealso cref="Printing.PreviewSettings.PageAppearance"/>
		/// <seealso cref="Printing.PreviewSettings.PageNumberAppearance"/>
		/// <seealso cref="Printing.PreviewSettings.CurrentPageAppearance"/>
		/// <seealso cref="Printing.PreviewSettings.CurrentPageNumberAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PreviewSettings_P_CurrentPageAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase CurrentPageAppearance
		{
			get
			{
				if ( null == this.currentPageAppearanceHolder )
					this.CreateAppearanceHolder( ref this.currentPageAppearanceHolder );

				return this.currentPageAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.currentPageAppearanceHolder, value );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageAppearance );
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="CurrentPageAppearance"/> property should be persisted.
		/// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to false, such as by a call to the <see cref="ResetCurrentPageAppearance"/> method, causes the appearance object to inherit from its parent objects.</para>
        /// </remarks>
        /// <returns>True if the <see cref="CurrentPageAppearance"/> object has one or more properties that are different from their default value.</returns>
        /// <seealso cref="Printing.PreviewSettings.CurrentPageAppearance"/>
        [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasCurrentPageAppearance
        {
            get
            {
                return null != this.currentPageAppearanceHolder && this.currentPageAppearanceHolder.HasAppearance;
            }
        }
        protected bool ShouldSerializeCurrentPageAppearance()
		{
            return null != this.currentPageAppearanceHolder && this.currentPageAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="CurrentPageAppearance"/> to its default values.
		/// </summary>
		public void ResetCurrentPageAppearance()
		{
			if ( this.HasCurrentPageAppearance )
			{
				this.control.InvalidateElements();
                this.currentPageAppearanceHolder.Reset();
                this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageAppearance );
			}
		}


		/// <summary>
		/// UltraPrintPreviewControl PageNumberAppearence uses AppearanceBase to define how the fonts appear at the bottom of the page
		/// </summary>
        /// <remarks>
        /// <para class="body">This property determines the appearance of the current page number label at design-time and also when the 
        /// <see cref="UltraPrintPreviewControlBase.UseConditionalUI"/> property has been set to true.</para>
        /// <para class="body">The current page label will only be displayed if the page is visible in the preview and the 
        /// <see cref="PageNumberDisplayStyle"/> property is not set to None.</para>
        /// </remarks>
        /// <example>
        /// <para class="body">The following code segment illustrates how to customize the CurrentPageNumberAppearence in ultraPrintPreview1.</para>
        /// <code>
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.BackColor = Color.FromArgb(((System.Byte)(0)), ((System.Byte)(48)), ((System.Byte)(134)));
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.BackColor2 = Color.FromArgb(((System.Byte)(0)), ((System.Byte)(4)), ((System.Byte)(36)));
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottom;
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.ForeColor = System.Drawing.Color.White;
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.ImageHAlign = Infragistics.Win.HAlign.Right;
        ///		this.ultraPrintPreview1.Settings.PageNumberAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
        /// </code>
        /// </example>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PreviewSettings_P_CurrentPageNumberAppearance")]
		public AppearanceBase CurrentPageNumberAppearance
		{
			get
			{
				if ( null == this.currentPageNumberAppearanceHolder )
					this.CreateAppearanceHolder( ref this.currentPageNumberAppearanceHolder );

				return this.currentPageNumberAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.currentPageNumberAppearanceHolder, value );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance );
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="CurrentPageNumberAppearance"/> property should be persisted.
		/// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to false, such as by a call to the <see cref="ResetCurrentPageNumberAppearance"/> method, causes the appearance object to inherit from its parent objects.</para>
        /// </remarks>
        /// <returns>True if the <see cref="CurrentPageNumberAppearance"/> object has one or more properties that are different from their default value.</returns>
        /// <seealso cref="Printing.PreviewSettings.CurrentPageNumberAppearance"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
        public bool HasCurrentPageNumberAppearance
        {
            get
            {
                return null != this.currentPageNumberAppearanceHolder && this.currentPageNumberAppearanceHolder.HasAppearance;
            }
        }
        protected bool ShouldSerializeCurrentPageNumberAppearance()
		{
            return null != this.currentPageNumberAppearanceHolder && this.currentPageNumberAppearanceHolder.ShouldSerialize();
        }

		/// <summary>
		/// Resets the <see cref="CurrentPageNumberAppearance"/> to its default values.
		/// </summary>
		public void ResetCurrentPageNumberAppearance()
		{
			if ( this.HasCurrentPageNumberAppearance )
			{
				this.control.InvalidateElements();
                this.currentPageNumberAppearanceHolder.Reset();
                this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance );
			}
		}


		/// <summary>
		/// Determines whether the preview control should get focus if it is clicked.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PreviewSettings_P_AcceptsFocus")]
		public bool AcceptsFocus
		{
			get
			{
				return this.acceptsFocus;
			}
			set
			{
				if ( this.acceptsFocus == value )
					return;

				this.acceptsFocus = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.AcceptsFocus );
			}
		}

        /// <summary>
        /// Restores the <see cref="AcceptsFocus"/> property to its default value.
        /// </summary>
 		/// <seealso cref="Printing.PreviewSettings.AcceptsFocus"/>
		public virtual void ResetAcceptsFocus()
		{
			this.AcceptsFocus	= this.control.DefaultAcceptsFocus;
		}

        /// <summary>
        /// Determines whether the <see cref="AcceptsFocus"/> property is different from its default value.
        /// </summary>
        /// <returns>True if the <see cref="AcceptsFocus"/> property should be persisted.</returns>
		/// <seealso cref="Printing.PreviewSettings.AcceptsFocus"/>
		protected virtual bool ShouldSerializeAcceptsFocus()
		{
			return this.AcceptsFocus	!= this.control.DefaultAcceptsFocus;
		}


		/// <summary>
		/// Determines how much the preview control scrolls when the built-in ScrollBar is clicked with the left mouse button.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_ScrollMode")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( default(UltraWinScrollBar.ScrollMode) )]
		public Infragistics.Win.UltraWinScrollBar.ScrollMode ScrollMode
		{
			get
			{
				return this.scrollMode;
			}
			set
			{
				if ( this.scrollMode == value )
					return;

				Misc.Utilities.VerifyIsValidEnum( typeof(Infragistics.Win.UltraWinScrollBar.ScrollMode), (int)value);
				this.scrollMode = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ScrollMode );
			}
		}


		/// <summary>
		/// Determines the style of the scroll tip displayed while the preview control is scrolled.
		/// </summary>
		[DefaultValue( default(UltraWinScrollBar.ScrollTipStyle) )]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PreviewSettings_P_ScrollTipStyle")]
		public UltraWinScrollBar.ScrollTipStyle ScrollTipStyle
		{
			get
			{
				return this.scrollTipStyle;
			}
			set
			{
				if ( this.scrollTipStyle == value )
					return;

				Misc.Utilities.VerifyIsValidEnum( typeof(Infragistics.Win.UltraWinScrollBar.ScrollTipStyle), (int)value);
				this.scrollTipStyle = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ScrollTipStyle );
			}
		}

		/// <summary>
		/// Determines if panning is enabled.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( MousePanningDefault )]
		[LocalizedDescription("LD_PreviewSettings_P_MousePanning")]
		public MousePanning MousePanning
		{
			get
			{
				return this.mousePanning;
			}
			set
			{
				if ( value == this.mousePanning )
					return;

				Misc.Utilities.VerifyIsValidEnum( typeof(MousePanning), (int)value );

				this.mousePanning = value;
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.MousePanning );
			}
		}

		#endregion Public Properties
		#region Internal Properties

		internal PageNumberDisplayStyle PageNumberDisplayStyleResolved
		{
			get
			{
                object val;

                if ( Win.Misc.StyleUtils.GetCachedPropertyVal(this.control, Win.Misc.StyleUtils.CachedProperty.PageNumberDisplayStyle, out val ) == false )
                    val = Win.Misc.StyleUtils.CachePropertyValue(
							this.control, 
							Win.Misc.StyleUtils.CachedProperty.PageNumberDisplayStyle, 
							this.PageNumberDisplayStyle, 
							PageNumberDisplayStyle.Default,
							this.control.DefaultPageNumberDisplayStyle);

				return (PageNumberDisplayStyle)val;
			}
		}
		#endregion Internal Properties

		#endregion Properties

		#region Methods

		#region Private / Internal Methods
			#region CreateAppearanceHolder

		private void CreateAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			// Only create a new holder if the existing holder is null.
			if ( null == appearanceHolder )
			{
				appearanceHolder = new AppearanceHolder( );
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

			#endregion CreateAppearanceHolder
			#region SetAppearanceHolder

		private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{
			if ( null == appearanceHolder || false == appearanceHolder.HasAppearance || value != appearanceHolder.Appearance )
			{
				if ( null == appearanceHolder )
					this.CreateAppearanceHolder( ref appearanceHolder );

				appearanceHolder.Appearance = value;
			}
		}

			#endregion SetAppearanceHolder
			#region DisposeAppearanceHolder

		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( null != appearanceHolder )
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset( );
				appearanceHolder = null;
			}
		}

			#endregion DisposeAppearanceHolder
			#region OnDispose

		/// <summary>
		/// Called when this object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeAppearanceHolder( ref this.appearanceHolder );
			this.DisposeAppearanceHolder( ref this.pageAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.pageNumberAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.currentPageAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.currentPageNumberAppearanceHolder );

			if ( null != this.scrollBarLook )
			{
				this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.scrollBarLook.Dispose( );
				this.scrollBarLook = null;
			}

            base.OnDispose();
		}

			#endregion OnDispose

			#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a contained object has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.SyncBackColor( );
				this.control.InvalidateElements( );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Appearance, propChangeInfo );
			}
			else if ( this.HasPageAppearance && this.pageAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.InvalidateElements( );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageAppearance, propChangeInfo );
			}
			else if ( this.HasPageNumberAppearance && this.pageNumberAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.InvalidateElements( );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PageNumberAppearance, propChangeInfo );
			}
			else if ( this.HasCurrentPageAppearance && this.currentPageAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.InvalidateElements( );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageAppearance, propChangeInfo );
			}
			else if ( this.HasCurrentPageNumberAppearance && this.currentPageNumberAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				this.control.InvalidateElements( );
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance, propChangeInfo );
			}
			else if ( this.scrollBarLook == propChangeInfo.Source )
			{
				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ScrollBarLook, propChangeInfo );
			}
			else 
				base.OnSubObjectPropChanged( propChangeInfo );
		}
		#endregion OnSubObjectPropChanged
            internal bool ShouldSerialize()
            {
                return this.borderStyle != default(UIElementBorderStyle) ||
					this.columns != ColumnCountDefault ||
					this.rows != RowCountDefault ||
                    this.mousePanning != MousePanningDefault ||
					this.showVerticalScrollBar != UltraWinScrollBar.ScrollBarDisplayStyle.Automatic ||
					this.showHorizontalScrollBar != UltraWinScrollBar.ScrollBarDisplayStyle.Automatic ||
					this.scrollMode != default(UltraWinScrollBar.ScrollMode) ||
					this.scrollTipStyle != default(UltraWinScrollBar.ScrollTipStyle) ||
                    this.ShouldSerializePageNumberDisplayStyle() ||
					this.ShouldSerializeZoomMode() ||
					this.ShouldSerializeAcceptsFocus() ||
					this.ShouldSerializeTag() ||
					this.ShouldSerializeZoom() ||
					this.ShouldSerializeAppearance()||
					this.ShouldSerializePageAppearance()||
					this.ShouldSerializePageNumberAppearance()||
					this.ShouldSerializeCurrentPageAppearance( )||
					this.ShouldSerializeCurrentPageNumberAppearance( )||
					this.ShouldSerializeScrollBarLook();

        }

        internal void Reset()
        {
			this.ResetAppearance();
			this.ResetPageAppearance();
			this.ResetPageNumberAppearance();
			this.ResetScrollBarLook();
            this.ResetTag();
        	this.ResetZoom();
			this.ResetZoomMode();
			this.ResetAcceptsFocus();
			this.ResetPageNumberDisplayStyle();
			this.ResetCurrentPageAppearance();
			this.ResetCurrentPageNumberAppearance();

			this.borderStyle			= default(UIElementBorderStyle);
			this.columns				= ColumnCountDefault;
			this.rows					= RowCountDefault;
			this.mousePanning			= MousePanningDefault;

			this.showVerticalScrollBar	= UltraWinScrollBar.ScrollBarDisplayStyle.Automatic;
			this.showHorizontalScrollBar= UltraWinScrollBar.ScrollBarDisplayStyle.Automatic;
			this.scrollMode				= default(UltraWinScrollBar.ScrollMode);
			this.scrollTipStyle			= default(UltraWinScrollBar.ScrollTipStyle);
        }


		#endregion Private / Internal Methods

		#region Public Methods


            #region ToString

		/// <summary>
		/// Returns a string representation of this object instance
		/// </summary>
		/// <returns>An empty result</returns>
		/// <remarks>Overridden to hide the inherited implementation</remarks>
		public override string ToString()
		{
			return string.Empty;
		}


            #endregion ToString


		#endregion Public Methods

		#endregion Methods

		#region PreviewScrollBarLook
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		private class PreviewScrollBarLook : UltraWinScrollBar.ScrollBarLook
		{
			#region ToString

			/// <summary>
			/// Returns a string representation of this object instance
			/// </summary>
			/// <returns>An empty result</returns>
			/// <remarks>Overridden to hide the inherited implementation</remarks>
            public override string ToString()
			{
				return string.Empty;
			}

			#endregion ToString
		}

		#endregion PreviewScrollBarLook
	}

	#endregion UltraPrintPreviewControlSettings
}
