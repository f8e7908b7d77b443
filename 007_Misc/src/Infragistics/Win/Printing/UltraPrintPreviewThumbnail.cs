#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Text;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Printing;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A control that displays a Thumbnail version of the Preview Pages of an <see cref="UltraPrintPreviewControl"/>.
	/// </summary>
	[ToolboxBitmap(typeof(Infragistics.Win.Misc.ControlBase), "ToolboxBitmaps.CLR2.UltraPrintPreviewThumbnail.bmp"),
	LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)),
	Infragistics.Shared.LocalizedDescription("LD_UltraPrintPreviewThumbnail"),
	Infragistics.Shared.UltraLicense("UltraPrintPreviewThumbnail"),
	DefaultProperty("PreviewControl")]
	public class UltraPrintPreviewThumbnail : UltraPrintPreviewControlBase, IUltraLicensedComponent
	{
		#region Constants

		private const ViewBoxDisplayStyle ViewBoxDisplayStyleDefault = ViewBoxDisplayStyle.AllVisiblePreviewPages;

		#endregion	//	Constants

		#region Member Variables

		private UltraPrintPreviewControl previewControl;
		private Infragistics.Shared.UltraLicense license;

		private AppearanceHolder viewBoxAppearanceHolder;

		private PreviewThumbnailKeyActionMappingsCollection keyActionMappings;
		private AppearanceHolder currentPreviewPageNumberAppearanceHolder;
		private AppearanceHolder currentPreviewPageAppearanceHolder;
		private ViewBoxDisplayStyle viewBoxDisplayStyle = ViewBoxDisplayStyleDefault;
		private ViewBoxDragMode viewBoxDragMode = ViewBoxDragMode.Default;

		#endregion	//	Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraPrintPreviewThumbnail"/> class.
		/// </summary>
		public UltraPrintPreviewThumbnail()
		{
			// verify the UltraPrintPreviewThumbnail license at design time and runtime
			this.license = Infragistics.Win.Misc.Utilities.ValidateLicense( typeof( UltraPrintPreviewThumbnail ), this );

			// let the base class know that this control can take focus
			this.SetStyle(ControlStyles.Selectable, this.DefaultAcceptsFocus);
		}
		#endregion // Constructor

		#region Properties
		#region PreviewControl

		/// <summary>
		/// Provides access to the <see cref="UltraPrintPreviewControl"/> that this control takes its page information from and manages.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraPrintPreviewControl"/>
		/// <seealso cref="UltraPrintDocument"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_PreviewControl"), LocalizedCategory("LC_Data")]
		[DefaultValue(null)]
		public UltraPrintPreviewControl PreviewControl
		{
			get
			{
				return this.previewControl;
			}
			set
			{
				if (this.previewControl == value)
					return;

				if (this.previewControl != null)
				{
					this.previewControl.Disposed		-= new EventHandler(this.OnPreviewControlDisposed);
					this.previewControl.PreviewGenerated -= new EventHandler(this.OnPreviewGenerated);
					this.previewControl.PreviewInvalidated -= new EventHandler(this.OnPreviewInvalidated);
					this.previewControl.VisiblePreviewPagesChanged -= new EventHandler(this.OnVisiblePreviewPagesChanged);

					this.previewControl.Paint -= new System.Windows.Forms.PaintEventHandler(this.OnPreviewPaint);
					this.previewControl.CurrentPageChanged -= new EventHandler(this.OnPreviewCurrentPageChanged);
				}

				this.previewControl = value;

				if (this.previewControl != null)
				{
					this.previewControl.Disposed		+= new EventHandler(this.OnPreviewControlDisposed);
					this.previewControl.PreviewGenerated += new EventHandler(this.OnPreviewGenerated);
					this.previewControl.PreviewInvalidated += new EventHandler(this.OnPreviewInvalidated);
					this.previewControl.VisiblePreviewPagesChanged += new EventHandler(this.OnVisiblePreviewPagesChanged);

					this.previewControl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPreviewPaint);
					this.previewControl.CurrentPageChanged += new EventHandler(this.OnPreviewCurrentPageChanged);
				}

				if (this.IsInitializing == false)
				{
					this.Metrics.OnPreviewPagesReset();

					if (value != null)
						this.Metrics.OnPreviewPagesGenerated();
				}

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.PreviewControl);
			}
		}
		#endregion PreviewControl
		#region ViewBoxAppearance

		/// <summary>
		/// Gets or sets the default appearance object that will be used to render the ViewBox rectangle that indicates the currently visible PreviewPages.
		/// </summary>
		/// <remarks>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="CurrentPreviewPageAppearance"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_ViewBoxAppearance"), LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ViewBoxAppearance
		{
			get
			{
				if (this.viewBoxAppearanceHolder == null)
					this.CreateAppearanceHolder(ref this.viewBoxAppearanceHolder);

				return this.viewBoxAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder(ref this.viewBoxAppearanceHolder, value);

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.ViewBoxAppearance);
			}
		}

		/// <summary>
		/// Indicates if the <see cref="ViewBoxAppearance"/> property has been set to a non-default value.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ViewBoxAppearance"/>
		/// <seealso cref="ResetViewBoxAppearance"/>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasViewBoxAppearance
		{
			get
			{
				return this.viewBoxAppearanceHolder != null && this.viewBoxAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ViewBoxAppearance"/> needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeViewBoxAppearance()
		{
			return this.viewBoxAppearanceHolder != null && this.viewBoxAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ViewBoxAppearance"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ViewBoxAppearance"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetViewBoxAppearance()
		{
			if (this.HasViewBoxAppearance)
			{
				this.InvalidateElements();
				this.viewBoxAppearanceHolder.Reset();

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.ViewBoxAppearance);
			}
		}
		#endregion	//	ViewBoxAppearance
		#region CurrentState

		/// <summary>
		/// Gets the current thumbnail state.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This will determine the state of the next and previous printer arrow buttons and the
		/// enabling of the useful navigation keyboard's shortcuts, it can be a configuration of the
		/// following: <b>Pages</b>, <b>HasPreviousPage</b>, <b>HasNextPage</b>.
		/// </para>
		/// <seealso cref="Infragistics.Win.Printing.UltraPrintPreviewThumbnailStates"/> <seealso cref="Infragistics.Win.Printing.UltraPrintPreviewThumbnail.KeyActionMappings"/>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraPrintPreviewThumbnailStates CurrentState
		{
			get
			{
				UltraPrintPreviewThumbnailStates states = 0;

				if (this.PageCount > 0)
					states |= UltraPrintPreviewThumbnailStates.Pages;

				if (this.HasPreviousPage == true)
					states |= UltraPrintPreviewThumbnailStates.HasPreviousPage;

				if (this.HasNextPage == true)
					states |= UltraPrintPreviewThumbnailStates.HasNextPage;

				return states;
			}
		}
		#endregion CurrentState
		#region KeyActionMappings

		/// <summary>
		/// Provides access to keyboard mappings used to associate keystrokes with actions that affect the control's preview page display.
		/// </summary>
		/// <seealso cref="PreviewThumbnailKeyActionMappingsCollection"/>
		/// <seealso cref="UltraPrintPreviewThumbnailAction"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PreviewThumbnailKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if (this.keyActionMappings == null)
					this.keyActionMappings = new PreviewThumbnailKeyActionMappingsCollection();

				return this.keyActionMappings;
			}
		}
		#endregion	//	KeyActionMappings
		#region CurrentPreviewPageNumberAppearance

		/// <summary>
		/// Gets the object that controls the appearance of the page numbers of the thumbnail page corresponding with the current page in various states.
		/// </summary>
		/// <value>An AppearanceBase object containing the properties used to resolve the appearance of the page number belonging to the page displayed as current by the associated <see cref="PreviewControl"/>.</value>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="HasCurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="Settings.CurrentPageNumberAppearance"/>
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_CurrentPreviewPageNumberAppearance"), LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CurrentPreviewPageNumberAppearance
		{
			get
			{
				// Lazy-create the holder single-instance
				if (this.currentPreviewPageNumberAppearanceHolder == null)
					this.CreateAppearanceHolder(ref this.currentPreviewPageNumberAppearanceHolder);

				return this.currentPreviewPageNumberAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder(ref this.currentPreviewPageNumberAppearanceHolder, value);

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.CurrentPreviewPageNumberAppearance);
			}
		}

		/// <summary>
		/// Indicates if the <see cref="CurrentPreviewPageNumberAppearance"/> property has been set to a non-default value.
		/// </summary>
		/// <value>True if the <see cref="CurrentPreviewPageNumberAppearance"/> property has been set to a non-default value.</value>
		/// <remarks>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="ResetCurrentPreviewPageNumberAppearance"/>
		/// </remarks>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="HasCurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="Settings.CurrentPageNumberAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCurrentPreviewPageNumberAppearance
		{
			get
			{
				return this.currentPreviewPageNumberAppearanceHolder != null && this.currentPreviewPageNumberAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CurrentPreviewPageNumberAppearance"/> needs to be serialized.
		/// </summary>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="HasCurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="Settings.CurrentPageNumberAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCurrentPreviewPageNumberAppearance()
		{
			return this.currentPreviewPageNumberAppearanceHolder != null && this.currentPreviewPageNumberAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="CurrentPreviewPageNumberAppearance"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// </remarks>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="HasCurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="Settings.CurrentPageNumberAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCurrentPreviewPageNumberAppearance()
		{
			if (this.HasCurrentPreviewPageNumberAppearance)
			{
				this.InvalidateElements();
				this.currentPreviewPageNumberAppearanceHolder.Reset();
				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.CurrentPreviewPageNumberAppearance);
			}
		}
		#endregion CurrentPreviewPageNumberAppearance
		#region CurrentPreviewPageAppearance

		/// <summary>
		/// Gets or sets the default appearance object that will be used to render any page that is the page currently being displayed by the <see cref="UltraPrintPreviewControl"/>.
		/// </summary>
		/// <remarks>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// </remarks>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_CurrentPreviewPageAppearance"), LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CurrentPreviewPageAppearance
		{
			get
			{
				if (this.currentPreviewPageAppearanceHolder == null)
					this.CreateAppearanceHolder(ref this.currentPreviewPageAppearanceHolder);

				return this.currentPreviewPageAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder(ref this.currentPreviewPageAppearanceHolder, value);

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.CurrentPreviewPageAppearance);
			}
		}

		/// <summary>
		/// Indicates if the <see cref="CurrentPreviewPageAppearance"/> property has been set to a non-default value.
		/// </summary>
		/// <remarks>
		/// <seealso cref="CurrentPreviewPageAppearance"/>
		/// <seealso cref="ResetCurrentPreviewPageAppearance"/>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCurrentPreviewPageAppearance
		{
			get
			{
				return this.currentPreviewPageAppearanceHolder != null && this.currentPreviewPageAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CurrentPreviewPageAppearance"/> needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCurrentPreviewPageAppearance()
		{
			return this.currentPreviewPageAppearanceHolder != null && this.currentPreviewPageAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="CurrentPreviewPageAppearance"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <seealso cref="CurrentPreviewPageAppearance"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCurrentPreviewPageAppearance()
		{
			if (this.HasCurrentPreviewPageAppearance)
			{
				this.InvalidateElements();
				this.currentPreviewPageAppearanceHolder.Reset();
				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.CurrentPreviewPageAppearance);
			}
		}
		#endregion CurrentPreviewPageAppearance
		#region ViewBoxDisplayStyle

		/// <summary>
		/// Gets or sets a value that determines the display style of the thumbnail ViewBox rectangle.
		/// </summary>
		/// <seealso cref="ViewBoxDisplayStyle"/>
		/// <seealso cref="ViewBoxAppearance"/>
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_ViewBoxDisplayStyle"), LocalizedCategory("LC_Appearance")]
		[DefaultValue(ViewBoxDisplayStyleDefault)]
		public ViewBoxDisplayStyle ViewBoxDisplayStyle
		{
			get
			{
				return this.viewBoxDisplayStyle;
			}
			set
			{
				if (value == this.viewBoxDisplayStyle)
					return;

				Infragistics.Win.Misc.Utilities.VerifyIsValidEnum(typeof(ViewBoxDisplayStyle), (int)value);

				this.viewBoxDisplayStyle = value;

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.ViewBoxDisplayStyle);
			}
		}
		#endregion	//	ViewBoxDisplayStyle
		#region ViewBoxDragMode

		/// <summary>
		/// Gets or sets a value indicating whether the viewbox can be dragged outside the print preview page area (to the surrounding surface) or restricted, i.e. the pointer stops at the page boundaries.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="ViewBoxDragMode"/> specifies if the viewbox can be dragged outside the print preview page area (to the surrounding surface) or restricted, i.e. the pointer stops at the page boundaries. </p>
		/// <p class="body">The default mode is <see cref="ViewBoxDragMode.Default"/>, so depending on key being pressed by the user, the drag mode will depend on the key:</p>
		/// <ul>
		///	<li>by default or with Shift key pressed - rectangle can be dragged outside the borders and surrondings can be viewed.</li>
		/// <li>with Ctrl key pressed - the drag is restricted within the page area.</li></ul>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.Printing.ViewBoxDragMode"/>
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_ViewBoxDragMode")]
		[DefaultValue(ViewBoxDragMode.Default)]
		[LocalizedCategory("LC_Behavior")]
		public ViewBoxDragMode ViewBoxDragMode
		{
			get
			{
				return this.viewBoxDragMode;
			}
			set
			{
				if (value == this.viewBoxDragMode)
					return;

				Infragistics.Win.Misc.Utilities.VerifyIsValidEnum(typeof(ViewBoxDragMode), (int)value);
				this.viewBoxDragMode = value;

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.ViewBoxDragMode);
			}
		}
		#endregion ViewBoxDragMode
		#region ViewBoxDragModeResolved
		/// <summary>
		/// Gets the resolved drag mode for the view box.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the drag mode is set to default (i.e.: <see cref="Infragistics.Win.Printing.ViewBoxDragMode">ViewBoxDragMode.Default</see>), this property will return the appropriate mode based on the state of the Control key.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.Printing.UltraPrintPreviewThumbnail.ViewBoxDragMode"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ViewBoxDragMode ViewBoxDragModeResolved
		{
			get
			{
				if ( this.viewBoxDragMode != ViewBoxDragMode.Default )
					return this.viewBoxDragMode;

				if ( (Control.ModifierKeys & Keys.Control) != 0 )
					return ViewBoxDragMode.RestrictWithinPage;

				return ViewBoxDragMode.Free;
			}
		}
		#endregion ViewBoxDragModeResolved

		#endregion	//	Properties

		#region Methods

		#region PerformAction

		/// <summary>
		/// Scrolls the preview using the specified action code.
		/// </summary>
		/// <param name="actionCode">The scrolling action to be performed.</param>
		/// <returns>True if the action was succefully performed.</returns>
		/// <seealso cref="PreviewThumbnailKeyActionMappingsCollection"/>
		public bool PerformAction(UltraPrintPreviewThumbnailAction actionCode)
		{
			if (false == this.KeyActionMappings.IsActionAllowed(actionCode, this.CurrentState))
				return false;

			int preVV = this.Metrics.VerticalScrollInfo.Value;
			int preVH = this.Metrics.HorizontalScrollInfo.Value;

			switch (actionCode)
			{
				#region ScrollUp
				case UltraPrintPreviewThumbnailAction.ScrollUp:
					this.Metrics.VerticalScrollInfo.PerformAction(ScrollBarAction.SmallDecrement);
					return preVV != this.Metrics.VerticalScrollInfo.Value;
				#endregion	//	ScrollUp

				#region ScrollDown
				case UltraPrintPreviewThumbnailAction.ScrollDown:
					this.Metrics.VerticalScrollInfo.PerformAction(ScrollBarAction.SmallIncrement);
					return preVV != this.Metrics.VerticalScrollInfo.Value;
				#endregion	//	ScrollDown
				#region ScrollPageUp
				case UltraPrintPreviewThumbnailAction.ScrollPageUp:
					this.Metrics.VerticalScrollInfo.PerformAction(ScrollBarAction.LargeDecrement);
					return preVV != this.Metrics.VerticalScrollInfo.Value;
				#endregion	//	ScrollPageUp

				#region ScrollPageDown
				case UltraPrintPreviewThumbnailAction.ScrollPageDown:
					this.Metrics.VerticalScrollInfo.PerformAction(ScrollBarAction.LargeIncrement);
					return preVV != this.Metrics.VerticalScrollInfo.Value;
				#endregion	//	ScrollPageDown

				#region ScrollToTop
				case UltraPrintPreviewThumbnailAction.ScrollToTop:
					this.Metrics.VerticalScrollInfo.PerformAction(ScrollBarAction.First);
					return preVV != this.Metrics.VerticalScrollInfo.Value;
				#endregion	//	ScrollToTop

				#region ScrollToBottom
				case UltraPrintPreviewThumbnailAction.ScrollToBottom:
					this.Metrics.VerticalScrollInfo.PerformAction(ScrollBarAction.Last);
					return preVV != this.Metrics.VerticalScrollInfo.Value;
				#endregion	//	ScrollToBottom

				#region ScrollLeft
				case UltraPrintPreviewThumbnailAction.ScrollLeft:
					this.Metrics.HorizontalScrollInfo.PerformAction(ScrollBarAction.SmallDecrement);
					return preVH != this.Metrics.HorizontalScrollInfo.Value;
				#endregion	//	ScrollLeft

				#region ScrollRight
				case UltraPrintPreviewThumbnailAction.ScrollRight:
					this.Metrics.HorizontalScrollInfo.PerformAction(ScrollBarAction.SmallIncrement);
					return preVH != this.Metrics.HorizontalScrollInfo.Value;
				#endregion	//	ScrollRight

				#region ScrollPageLeft
				case UltraPrintPreviewThumbnailAction.ScrollPageLeft:
					this.Metrics.HorizontalScrollInfo.PerformAction(ScrollBarAction.LargeDecrement);
					return preVH != this.Metrics.HorizontalScrollInfo.Value;
				#endregion	//	ScrollPageLeft

				#region ScrollPageRight
				case UltraPrintPreviewThumbnailAction.ScrollPageRight:
					this.Metrics.HorizontalScrollInfo.PerformAction(ScrollBarAction.LargeIncrement);
					return preVH != this.Metrics.HorizontalScrollInfo.Value;
				#endregion	//	ScrollPageRight

				#region ScrollToLeft
				case UltraPrintPreviewThumbnailAction.ScrollToLeft:
					this.Metrics.HorizontalScrollInfo.PerformAction(ScrollBarAction.First);
					return preVH != this.Metrics.HorizontalScrollInfo.Value;
				#endregion	//	ScrollToLeft

				#region ScrollToRight
				case UltraPrintPreviewThumbnailAction.ScrollToRight:
					this.Metrics.HorizontalScrollInfo.PerformAction(ScrollBarAction.Last);
					return preVH != this.Metrics.HorizontalScrollInfo.Value;
				#endregion	//	ScrollToRight

				#region ScrollToFirstPage
				case UltraPrintPreviewThumbnailAction.ScrollToFirstPage:
					{
						this.CurrentPage = 1;

						return true;
					}
				#endregion	//	ScrollToFirstPage

				#region ScrollToLastPage
				case UltraPrintPreviewThumbnailAction.ScrollToLastPage:
					{
						this.CurrentPage = this.PageCount;

						return true;
					}
				#endregion	//	ScrollToLastPage

				#region ScrollToPreviousPage
				case UltraPrintPreviewThumbnailAction.ScrollToPreviousPage:
					return this.Metrics.ScrollToPreviousPage();
				#endregion	//	ScrollToPreviousPage

				#region ScrollToNextPage
				case UltraPrintPreviewThumbnailAction.ScrollToNextPage:
					return this.Metrics.ScrollToNextPage();

				#endregion	//	ScrollToNextPage

				#region Zoom[In/Out]
				case UltraPrintPreviewThumbnailAction.ZoomOut:
				case UltraPrintPreviewThumbnailAction.ZoomIn:
					return this.ChangeZoomUsingIncrements(actionCode == UltraPrintPreviewThumbnailAction.ZoomOut);
				#endregion	//	Zoom[In/Out]

				default:
					return false;
			}
		}
		#endregion	//	PerformAction

		#region OnPreviewControlDisposed
		private void OnPreviewControlDisposed(object sender, EventArgs e)
		{
			this.PreviewControl = null;
		} 
		#endregion	//	OnPreviewControlDisposed

		#region OnPreviewGenerated
		private void OnPreviewGenerated(object sender, EventArgs e)
		{
			this.Metrics.OnPreviewPagesGenerated();
		} 
		#endregion	//	OnPreviewGenerated

		#region OnPreviewInvalidated
		private void OnPreviewInvalidated(object sender, EventArgs e)
		{
			this.Metrics.OnPreviewPagesReset();
		}
		#endregion	//	OnPreviewInvalidated

		#region OnPreviewPaint
		private void OnPreviewPaint(object sender, PaintEventArgs e)
		{
			if (this.IsHandleCreated && this.Visible && false == this.IsUpdating)
			{
				this.Update();
			}
		} 
		#endregion	//	OnPreviewPaint

		#region OnVisiblePreviewPagesChanged
		private void OnVisiblePreviewPagesChanged(object sender, EventArgs e)
		{
			// don't invalidate the child elements if we're in the middle
			// adjusting the scrollbar values and potentially the viewbox
			// position
			if (this.Metrics.IsVerifyingMetrics)
				return;

			this.DirtyChildElements(true);
		} 
		#endregion	//	OnVisiblePreviewPagesChanged

		#region CreateAppearanceHolder
		/// <summary>
		/// Helper method used to create an appearance holder and listen for changes to the appearance if it hasn't already been created.
		/// </summary>
		/// <param name="appearanceHolder">The appearance holder to create</param>
		private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (null == appearanceHolder)
			{
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}
		#endregion	//	CreateAppearanceHolder

		#region SetAppearanceHolder
		/// <summary>
		/// Helper method used to set an appearance on a specific appearance holder. This method will create the holder if it doesn't already exist.
		/// </summary>
		/// <param name="appearanceHolder">reference to the holder that the value should be assigned to</param>
		/// <param name="value">The value to be assigned to the holder</param>
		private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
		{
			if (null == appearanceHolder || false == appearanceHolder.HasAppearance || value != appearanceHolder.Appearance)
			{
				if (null == appearanceHolder)
					this.CreateAppearanceHolder(ref appearanceHolder);

				appearanceHolder.Appearance = value;
			}
		} 
		#endregion	//	SetAppearanceHolder

		#region DisposeAppearanceHolder
		/// <summary>
		/// Helper method used to dispose of an appearance holder.
		/// </summary>
		/// <param name="appearanceHolder">The holder to dispose</param>
		private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (null != appearanceHolder)
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}
		#endregion	//	DisposeAppearanceHolder

		#region OnPreviewCurrentPageChanged
		private void OnPreviewCurrentPageChanged(object sender, EventArgs e)
		{
			this.EnsureCurrentPreviewPageIsInView();
		} 
		#endregion	//	OnPreviewCurrentPageChanged

		#region EnsureCurrentPreviewPageIsInView
		internal void EnsureCurrentPreviewPageIsInView()
		{
			if (this.PreviewControl == null)
				return;

			if (this.PageCount == 0)
				return;

			// if the user has clicked on the view box and is dragging it around
			// don't force the currently selected page into view otherwise the direction
			// that the user will drag will not match the reference page.
			if (this.ControlUIElement != null && this.ControlUIElement.ElementWithMouseCapture is PreviewPageViewBoxUIElement)
				return;
			
			int currentPage = this.PreviewControl.CurrentPage;
	
			this.Metrics.EnsurePageIsInView(currentPage - 1);
		}

		#endregion	//	EnsureCurrentPreviewPageIsInView

		#region ResolveViewBoxAppearance

		internal void ResolveViewBoxAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo roInfo;
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.PrintPreviewPageViewBox, out roInfo);

			if (roInfo.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (this.HasViewBoxAppearance && roInfo.UseControlInfo)
				this.ViewBoxAppearance.MergeData(ref appearance, ref requestedProps);

			if (roInfo.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor) == true)
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor) == true)
			{
				appearance.BorderColor = Color.Red;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}
		#endregion	//	ResolveViewBoxAppearance

		#region ResolvePageAppearance

		internal override void ResolvePageAppearance(UltraPreviewPageInfo page, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (page != null && page.PageNumber == this.CurrentPage && this.Settings.HasCurrentPageAppearance == true)
				this.Settings.CurrentPageAppearance.MergeData(ref appearance, ref requestedProps);

			if (page != null && this.previewControl != null && page.PageNumber == this.previewControl.CurrentPage && this.HasCurrentPreviewPageAppearance == true)
				this.CurrentPreviewPageAppearance.MergeData(ref appearance, ref requestedProps);

			base.ResolvePageAppearance(page, ref appearance, ref requestedProps);
		}

		#endregion	//	ResolvePageAppearance

		#region ResolvePageNumberAppearance

		internal override void ResolvePageNumberAppearance(int pageNumber, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolvePageNumberAppearance(
				pageNumber == this.CurrentPage,
				this.previewControl != null && pageNumber == this.previewControl.CurrentPage,
				ref appearance, 
				ref requestedProps);
		}

		internal void ResolvePageNumberAppearance(bool currentThumbnailPage, bool currentPrintPreviewPage, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{		
			ResolutionOrderInfo roInfo;
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.PrintPreviewPageNumber, out roInfo);

			if (currentThumbnailPage)
			{
				if (roInfo.UseStyleBefore && role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.CurrentPageInThumbnail);

				if (this.Settings.HasCurrentPageNumberAppearance == true && roInfo.UseControlInfo)
					this.Settings.CurrentPageNumberAppearance.MergeData(ref appearance, ref requestedProps);

				if (roInfo.UseStyleAfter && role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.CurrentPageInThumbnail);
			}

			if (currentPrintPreviewPage)
			{
				if (roInfo.UseStyleBefore && role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.CurrentInPrintPreview);

				if (this.HasCurrentPreviewPageNumberAppearance == true && roInfo.UseControlInfo)
					this.CurrentPreviewPageNumberAppearance.MergeData(ref appearance, ref requestedProps);

				if (roInfo.UseStyleAfter && role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.CurrentInPrintPreview);

				if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor) == true)
				{
					appearance.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor) == true)
				{
					appearance.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if (roInfo.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (this.Settings.HasPageNumberAppearance == true && roInfo.UseControlInfo)
				this.Settings.PageNumberAppearance.MergeData(ref appearance, ref requestedProps);

			if (roInfo.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			this.ResolveDefaultPageNumberAppearance(ref appearance, ref requestedProps);
		}
		#endregion	//	ResolvePageNumberAppearance

		#region Dispose

		/// <summary>
		/// Performs cleanup operations when the object is being disposed
		/// </summary>
		/// <param name="disposing">True if Dispose has explicitly been called and managed resources should be released.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.PreviewControl = null;

				this.DisposeAppearanceHolder(ref this.viewBoxAppearanceHolder);
				this.DisposeAppearanceHolder(ref this.currentPreviewPageAppearanceHolder);
				this.DisposeAppearanceHolder(ref this.currentPreviewPageNumberAppearanceHolder);
			}

			base.Dispose(disposing);
		}
		#endregion	//	Dispose

		#endregion	//	Methods

		#region Infragistics Internal Code

		#region UltraPrintPreviewControlBase Implementation

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int PageCount
		{
			get
			{
				if (this.PreviewControl == null)
					return 0;

				return this.PreviewControl.PageCount;
			}
		}

		/// <summary>
		/// Gets a specified preview page.
		/// </summary>
		/// <param name="pageIndex">The zero-based index of the page to return.</param>
		/// <returns>The specified preview page, or a null reference (Nothing in Visual Basic) if the specified index does not exist or the page hasn't been generated yet.</returns>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="pageIndex"/> is less than zero or greater than or equal to <see cref="PageCount"/>.</exception>
		protected internal override UltraPreviewPageInfo GetPreviewPage(int pageIndex)
		{
			if (this.PreviewControl == null)
				return null;

			return this.PreviewControl.GetPreviewPage(pageIndex);
		}

		/// <summary>
		/// Gets the minimum zoom value (0.02 or 2%) for this control.
		/// </summary>
		protected internal override double MinimumZoom { get { return 0.02; } }

		/// <summary>
		/// Gets the maximum zoom value (0.75 or 75%) for this control.
		/// </summary>
		protected internal override double MaximumZoom { get { return 0.75; } }

		/// <summary>
		/// Gets the default zoom for this control.
		/// </summary>
		protected internal override double DefaultZoom { get { return 0.10; } }

		/// <summary>
		/// Gets the default zoom mode for this control.
		/// </summary>
		protected internal override ZoomMode DefaultZoomMode { get { return ZoomMode.AutoFlow; } }

		/// <summary>
		/// Gets the default value of the <see cref="UltraPrintPreviewControlBase.AcceptsFocus"/> property for this control.
		/// </summary>
		protected internal override bool DefaultAcceptsFocus { get { return false; } }

		/// <summary>
		/// Gets the default value of the <see cref="UltraPrintPreviewControlBase.PageNumberDisplayStyle"/> for this control.
		/// </summary>
		protected internal override PageNumberDisplayStyle DefaultPageNumberDisplayStyle
		{
			get { return PageNumberDisplayStyle.LeftOfRow; }
		}

		/// <summary>
		/// Gets the default message that is displayed when there are no pages to display.
		/// </summary>
		protected internal override string PageAreaMessage
		{
			get
			{
				if (this.DesignMode && this.PreviewControl == null)
					return SR.GetString("PrintPreview_PreviewControl_NotSet");

				return base.PageAreaMessage;
			}
		}
		#endregion	//	UltraPrintPreviewControlBase Implementation

		#region Base Class Overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a property of sub-object or a collection of a control changes.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if (this.HasViewBoxAppearance == true &&
				this.viewBoxAppearanceHolder.RootAppearance == propChangeInfo.Source)
			{
				this.InvalidateElements();
				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.ViewBoxAppearance, propChangeInfo);
			}
			else if (this.HasCurrentPreviewPageAppearance == true &&
				this.currentPreviewPageAppearanceHolder.RootAppearance == propChangeInfo.Source)
			{
				this.InvalidateElements();
				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.CurrentPreviewPageAppearance, propChangeInfo);
			}
			else if (this.HasCurrentPreviewPageNumberAppearance == true &&
				this.currentPreviewPageNumberAppearanceHolder.RootAppearance == propChangeInfo.Source)
			{
				this.InvalidateElements();
				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.CurrentPreviewPageNumberAppearance, propChangeInfo);
			}
			else
				base.OnSubObjectPropChanged(propChangeInfo);
		} 
		#endregion

		#region IsInputKey

		protected override bool IsInputKey(Keys keyData)
		{
			if ( this.KeyActionMappings.IsKeyMapped( keyData, (long)this
				.CurrentState ) )
			{
				return true;
			}

			return base.IsInputKey( keyData );
		}

		#endregion //IsInputKey 

		#region DefaultZoomIncrements

		/// <summary>
		/// Returns an array containing the default zoom increment values
		/// </summary>
		/// <value>Array containing zoom factors to use when the ZoomIn and ZoomOut actions are performed. Valid values of the zoom factor range from 0.02 (2 percent) through 0.75 (75 percent). </value>
		/// <remarks>
		/// <seealso cref="MinimumZoom"/>
		/// <seealso cref="MaximumZoom"/>
		/// </remarks>
		protected internal override double[] DefaultZoomIncrements { get { return new double[] { 0.02, 0.04, 0.06, 0.0833, 0.12, 0.25, 0.3333, 0.5, 0.6667, 0.75 }; } }
	
		#endregion //DefaultZoomIncrements		

		#region CreateComponentRole
		/// <summary>
		/// Creates the ComponentRole object for this instance
		/// </summary>
		/// <returns>A <b>ComponentRole</b> instance</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new Infragistics.Win.Misc.MiscControlRole( this, StyleUtils.ComponentType.UltraPrintPreviewThumbnail );
		}
		#endregion //CreateComponentRole	
	
		#endregion	//	Base Class Overrides

		#region Obfuscation Exclusions

		#region About

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[DesignOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[MergableProperty(false)]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_About")]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		public object About { get { return null; } }

		#endregion //About

		#region License

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion	//	License

		#endregion //Obfuscation Exclusions

		#endregion	//	Infragistics Internal Code
	}
}
