/*
 * Holds the state behind a grid's look and behaviour: its owner, bands, rows, scroll regions,
 * appearances, embedded editors, cursors, images, and many flags and version counters. Appearance
 * requests go through the merge helpers. Each helper applies the app-style role before and/or
 * after the layout's own appearance or its override's appearance, as the context's resolution
 * order dictates. ResolveColors then fills any colors still open from preferred values. Cursors
 * and the caption height are computed on first use and cached in fields. After loading,
 * OnDeserializationComplete reconnects each present child object to this layout.
 */
using System;
using Infragistics.Shared;

using System.ComponentModel;

using System.Runtime.Serialization;


 using System.ComponentModel.Design;



using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.Layout;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Printing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// Class that defines the visual look of the UltraWinGrid.
	/// </summary>
	[ Serializable(), TypeConverter( typeof(UltraGridLayout.LayoutTypeConverter) ) ]
	public partial class UltraGridLayout : 
		Infragistics.Shared.KeyedSubObjectBase,
		ICloneable,
		Infragistics.Win.UltraWinGrid.ISelectionStrategyProvider,
		System.Runtime.Serialization.ISerializable,		
		Infragistics.Win.IImageListProvider,
		Infragistics.Win.ISupportPresets
	{

		#region Member Variables

		internal const int					SUMMARY_FOOTER_SHADE_AMOUNT = 20;
		private const int					FILTER_ROW_CACHE_STEP = 6;
		private const int					LastLayoutAppearanceIndex = 4;
		private const int					SELECTION_BORDER_THICKNESS = 3;
		private const byte					DEFAULT_OVERLAY_ALPHA = 21;

		#region Serialization Order -- Do Not Rearrange

		private Infragistics.Win.AppearanceHolder[]		appearanceHolders = null;
		
		/// <summary>
		/// Owning grid; may be null, in which case ActiveRow, ActiveRowInternal and the ImageList
		/// provider return null, while CachedCaptionHeight reads its Text directly and so needs it
		/// set.
		/// </summary>
		private UltraGridBase				grid			    = null;
		/// <summary>
		/// May be null; the override merge helpers then merge only the external appearance, and
		/// HasOverrideAppearance reports false.
		/// </summary>
		private UltraGridOverride			overrideObj	        = null;
		private BandsCollection				bands				= null;
		/// <summary>
		/// Kept apart from bands; on deserialization both get InitLayout, this one first.
		/// </summary>
		private BandsSerializer				loadedBands         = null;
		private RowsCollection				rows				= null;	
		
		private int							bandCardViewVersion = 0;
		
		private ColScrollRegionsCollection	colScrollRegions	= null;
		private RowScrollRegionsCollection	rowScrollRegions	= null;
		private Infragistics.Win.ValueListsCollection				  valuelists		  = null;
		private Infragistics.Win.AppearancesCollection					  appearances		= null;

		// SelectionStrategies for each _type_ of Item..				 
		private Infragistics.Win.SelectionStrategyBase						  selectionStrategyCell	= null;
		private Infragistics.Win.SelectionStrategyBase						  selectionStrategyRow	= null;
		private Infragistics.Win.SelectionStrategyBase						  selectionStrategyGroupByRow = null;
		private Infragistics.Win.SelectionStrategyBase						  selectionStrategyColumn = null;
				 
		private Infragistics.Win.UIElement							  element			= null;
		private AutoFitStyle				autoFitStyle;
		private ViewStyleBase				viewStyleImpl	    = null;
		private Scrollbars					scrollbars;
		private ViewStyle					viewStyle;
		private ViewStyleBand				viewStyleBand;
		private bool						snaking				= false;
		private Infragistics.Win.UIElementBorderStyle		borderStyle;
		private int							interBandSpacing;
		private int							maxColScrollRegions;
		private int							maxRowScrollRegions;
		private System.Drawing.Color		rowConnectorColor	= System.Drawing.Color.Empty;
		private RowConnectorStyle			rowConnectorStyle;
		private TabNavigation				tabNavigation;
		private Infragistics.Win.UIElementBorderStyle		borderStyleCaption;
		private int							bandsOverallExtent;
		internal bool						synchronizedColListsDirty;
		/// <summary>
		/// Zero means "not yet computed": CachedCaptionHeight recomputes while it is zero, so a
		/// caption that measures to zero is measured again on every read.
		/// </summary>
		private int							cachedCaptionHeight = 0;
		private int							cachedFontHeight	= 0;
		private int							cachedBaseFontHeight = 0;	// this is the max font height unadjusted for cell extent

		private bool						initializingAllSubItems = false;
		private bool						scrollingColumns = false;

		private bool						scrollColIntoViewPending = false;
		private bool			            loadedBandsApplied = false;
				
		#endregion //



		private AddNewBox				    addNewBox	        = null;
		private GroupByBox				    groupByBox	        = null;

		// indicates that the text editing control's pos
		// and dimensions need to be recalculated
		private bool						textControlPositionDirty = false;

		private bool						gettingFirstCell     = false;

		// flag used to indicate WM_KEYDOWN was pressing spacebar
		// to toggle by keyboard 
		private bool						togglingByKybd		 = false;

		private bool						ignoreDataSourePositionChange = false;

        private int scrollableRowCountVersion = 0;

		// embeddables
		private Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollbarLook = null;

		// Auto-Size cursor...
		private System.Windows.Forms.Cursor		autoSizeCursor = null;
		private System.Windows.Forms.Cursor		rowAutoSizeCursor = null;

		// Activate with single click cursors...
		private System.Windows.Forms.Cursor		lineUpCursor=null;
		private System.Windows.Forms.Cursor		lineDownCursor=null;
		
		private int cellChildElementsCacheVersion = 0;
		private int rowChildElementsCacheVersion = 0;

		// ScrollStyle...
		private ScrollStyle						scrollStyle;

		private bool						dontFireCellChangeEvent = false;

		// EMBEDDABLE STUFF

		private Infragistics.Win.EditorWithMask editorWithMask = null;

		private Infragistics.Win.EditorWithText editorWithText = null;

		private Infragistics.Win.ColorPickerEditor		colorPickerEditor  = null;

		private Infragistics.Win.CheckEditor			checkEditor        = null;
		private Infragistics.Win.CheckEditor			checkEditorTriState = null;

		private Infragistics.Win.DateTimeEditor		dateTimeEditor     = null;

		private Infragistics.Win.EmbeddableImageRenderer			imageRenderer      = null;

		private Infragistics.Win.EmbeddableUIElementBase			embeddableElementBeingEdited = null;

		private RowScrollRegion								   embeddableElementBeingEdited_RowScrollRegion = null;
		private ColScrollRegion								   embeddableElementBeingEdited_ColScrollRegion = null;

		private bool										cancellingEditOperationFlag = false;
		private bool										forceExitEditOperationFlag = false;

		private Infragistics.Win.EmbeddableEditorBase		lastHookedEditor = null;
	
		private System.ComponentModel.CancelEventHandler	embeddableEditor_BeforeEnterEditModeEventHandler = null;
		private System.EventHandler							embeddableEditor_AfterEnterEditModeEventHandler = null;
		private Infragistics.Win.BeforeExitEditModeEventHandler				embeddableEditor_BeforeExitEditModeEventHandler = null;
		private System.EventHandler							embeddableEditor_AfterExitEditModeEventHandler = null;
		private System.ComponentModel.CancelEventHandler	embeddableEditor_BeforeDropDownEventHandler = null;
		private System.EventHandler							embeddableEditor_AfterCloseupEventHandler = null;
		private System.Windows.Forms.KeyEventHandler		embeddableEditor_KeyDownEventHandler = null;
		private System.Windows.Forms.KeyEventHandler        embeddableEditor_KeyUpEventHandler = null;
		private System.Windows.Forms.KeyPressEventHandler   embeddableEditor_KeyPressEventHandler = null;
		private System.EventHandler                         embeddableEditor_SelectionChangedEventHandler = null;

		private bool										priorityScrolling = false;
		
		// cached embedded images
		private System.Drawing.Image				filterDropDownButtonImage = null;
		private System.Drawing.Image				filterDropDownButtonImageActive = null;		
		private System.Drawing.Image				defaultActiveFilterDropDownButtonImage = null;
		private System.Drawing.Image				sigmaImage = null;		
		private System.Drawing.Image				filterDropDownButtonImageFromResource = null;
		private System.Drawing.Image				sigmaImageFromResource = null;

		private System.Drawing.Image                cardExpansionImage = null;
		private System.Drawing.Image                cardExpansionImageInverse = null;

		private int			rowFiltersVersionNumber    = 0;

		private bool										dontUpdateWhenSelecting = false;
 
		private CancelableAutoSizeEditEventArgs				lastAutoSizeEditEventArgs  = null;
		
		// Cache the cell and corresponding edit operand size between events
		UltraGridRow lastResolvedCellRow = null;
		UltraGridColumn lastResolvedCellColumn = null;
        private Infragistics.Win.AppearanceData lastResolvedCellAppData = new Infragistics.Win.AppearanceData();
		Infragistics.Win.AppearancePropFlags lastResolvedCellFlags = 0;

		bool lastResolvedHotTrackingRow;
		bool lastResolvedHotTrackingCell;
 
		private bool		in_EnsureDataSourceAttached = false;

		internal bool dataSourceAttachedAtLeastOnce = false;

		private RowPropertyCategories retainRowPropertyCategories = 0;

		private int rowLayoutVersion;
		private bool isExportLayout = false;

		private UltraGridCell cellGoingIntoEditMode = null;
		internal bool goingIntoEditModeByMouse = false;

		private bool useFixedHeaders = false;
		private System.Drawing.Image fixedHeaderOnImage = null;
		private System.Drawing.Image fixedHeaderOffImage = null;
		private System.Drawing.Image fixedHeaderOnImageFromResource = null;
		private System.Drawing.Image fixedHeaderOffImageFromResource = null;
		private System.Drawing.Image fixedRowOnImage = null;
		private System.Drawing.Image fixedRowOffImage = null;

		private int grandVerifyVersion = 0;
		private int scrollToFillVersion = 0;
		private bool extractDataStructureOnly = false;
		private LoadStyle loadStyle;

		// This is the new mechanism by which we'll determine if we need to 
		// verify the ColSpan of our cells.
		internal bool needToVerifyColSpan = true;

		private GridReference calcReference;
		private int calcManagerNotificationsSuspended_Counter = 0;
		private UltraGridRow storedCellValuesRow = null;
		private System.Collections.Hashtable storedCellValues = null;

		private System.Drawing.Image dataErrorImageFromResource = null;

		private int fixedRowsCollectionsVersion = 0;

		private Infragistics.Win.EmbeddableEditorBase filterOperatorEditor_AboveOperand = null;
		private Infragistics.Win.EmbeddableEditorBase filterOperatorEditor_WithOperand = null;
		private Infragistics.Win.ValueList			  filterOperatorValueListAll = null;

		private Infragistics.Win.EditorWithCombo filterRowComboEditor  = null;

		private Infragistics.Win.EditorWithText filterRowTextEditor = null;		

		private System.Drawing.Image filterClearButtonImageFromResource = null;

		private System.Drawing.Image filterRowSelectorImageFromResource = null;

		private object[] filterRowCache = null;

		private NewColumnLoadStyle newColumnLoadStyle;
		private NewBandLoadStyle   newBandLoadStyle;
		private bool			   isApplyingLayout		 = false;

		private Infragistics.Win.DefaultableBoolean columnChooserEnabled = Infragistics.Win.DefaultableBoolean.Default;

		private EmptyRowSettings emptyRowSettings = null;

		private System.Drawing.Image columnChooserButtonImageFromResource = null;

		private Infragistics.Win.EmbeddableImageRenderer groupByRowImageRenderer = null;

		private CellHottrackInvalidationStyle cellHottrackInvalidationStyle;

		private int cacheListenerCount;
		private System.Collections.Generic.Dictionary<UltraGridBand, CachedBandInfo> cachedBandData;
		private System.Collections.Generic.Dictionary<ChildBandsCollection, CachedChildBandsInfo> cachedChildBandsData;
		private System.Collections.Generic.Dictionary<UltraGridRow, CachedRowInfo> cachedRowData;

		// store flag indicating if grid is scrolling
		private bool isScrolling = false;

		private int columnHeaderHeightVersionNumber = 0;

		private Infragistics.Win.DefaultableBoolean captionVisible = Infragistics.Win.DefaultableBoolean.Default;

		private string clipboardCellDelimiter = null;
		private string clipboardRowSeparator = null;
		private string clipboardCellSeparator = null;

		internal bool hasColSpan = false;

		private static readonly PropertyIds[] AppearancePropIds;

		private AllowCardPrinting allowCardPrinting;
		private BandsCollection sortedBands = null;
		private bool isInSetCellValue = false;
		private RowSelectorImageInfo rowSelectorImages = null;
		private UltraGridCellProxy activeProxy = null;
		private bool drawing = false;
		private System.Collections.Hashtable multiCastAppearances = null;
		private Infragistics.Shared.SubObjectPropChangeEventHandler multicastAppearancePropChangeHandler = null;
		private static object ONE;

		internal object newColumnLoadStyleOverride = null;
		internal object newBandLoadStyleOverride = null;

		private UltraGridRow initializeRowSuspendedFor = null;
		private System.Collections.Generic.List<UltraGridRow> initializeRowSuspendedFor_List = null;

		private ActionHistory actionHistory = null;
		private bool useOptimizedDataResetMode = false;

		private int maxBandDepth = 100;
		private int maxBandDepthCurrentlyEnforced = 100;
		private int columnScrollbarSmallChange = 30;
		private UseScrollWindow useScrollWindow = UseScrollWindow.Both;
		private ScrollBounds scrollBounds = ScrollBounds.ScrollToLastItem;
		internal Infragistics.Win.AppStyling.StylePropertyCache propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( 82 );
		internal int sortedBandsVersion = int.MinValue;
		private System.Drawing.Color selectionOverlayColor = System.Drawing.Color.Empty;
		private System.Drawing.Color selectionOverlayBorderColor = System.Drawing.Color.Empty;
		private int selectionOverlayBorderThickness = -1;
		private System.Drawing.Color defaultSelectedBackColor = System.Drawing.SystemColors.Highlight;
		private System.Drawing.Color defaultSelectedForeColor = System.Drawing.SystemColors.HighlightText;
		/// <summary>
		/// Starts at 1 and rises by one on each call to InitializeDrawingFlag, so it changes both
		/// when a paint pass begins and when it ends.
		/// </summary>
		private int drawSequence = 1;
		internal System.Drawing.Rectangle lastPaintRect = System.Drawing.Rectangle.Empty;

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraGridLayout() : base( )
		{
			// The dirty flag is raised before Reset runs, and the keyed constructor below repeats
			// the same two steps, so every new layout begins from Reset's state with its column
			// lists marked for rebuilding.
			this.synchronizedColListsDirty = true;
			Reset();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">The key for UltraGridLayout</param>
		public UltraGridLayout( string key ) : base ( key )
		{
			this.synchronizedColListsDirty = true;
			this.Reset();
		}

		/// <summary>
		/// A null or empty array returns at once; null entries are skipped and the rest are
		/// disposed in index order. If one Dispose throws, the entries after it are not reached.
		/// </summary>
		internal static void DisposeObjects( System.IDisposable[] objectsToDispose ) 
		{
			if (objectsToDispose == null)
				return;
			if (objectsToDispose.Length == 0)
				return;
			for (int i = 0; i < objectsToDispose.Length; i++) 
			{
				if (objectsToDispose[i] != null)
					objectsToDispose[i].Dispose();
			}
		}
		#endregion Constructor

		#region Properties

		internal bool IsScrolling
		{
			get { return this.isScrolling; }
			set { this.isScrolling = value; }
		}

		internal UltraGridCellProxy ActiveProxy
		{
			get { return this.activeProxy; }
			set
			{
				// Casting both sides to object forces a reference comparison, so an overloaded
				// equality on the proxy type can't make two distinct proxies look equal; assigning
				// the same instance again is a no-op.
				if ( (object)this.activeProxy == (object)value )
					return;

				this.activeProxy = value;
			}
		}

		/// <summary>
		/// Indicates whether the layout is currently being drawn.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDrawing
		{
			// Only InitializeDrawingFlag changes this value.
			get { return this.drawing; }
		}

		internal int DrawSequence
		{
			get { return this.drawSequence; }
		}

		/// <summary>
		/// Called at the start and at the end of drawing. Each call bumps DrawSequence, so a value
		/// captured in one pass never matches the next. For example, sequence 1 becomes 2 when
		/// painting begins and 3 when it ends.
		/// </summary>
		internal void InitializeDrawingFlag( bool newState )
		{
			this.drawSequence++;
			this.drawing = newState;
			// Cached cell appearance data is dropped on every transition, so colors resolved
			// before or during a pass are not reused by the next one.
			this.DirtyCachedCellAppearanceData();

			// The sorted bands' draw cache is cleared only when drawing stops, so it survives for
			// the whole pass.
			if ( ! newState )
				this.SortedBands.ClearDrawCache();
		}

		internal System.Windows.Forms.Cursor AutoSizeCursor
		{
			get
			{
				// Loaded once and then kept for the layout's lifetime; the stream is closed once
				// the Cursor has been built from it.
				if ( null == this.autoSizeCursor )
				{
					// The Type overload looks the name up relative to that type's namespace, so
					// the embedded file must sit beside this class in the assembly's resources.
					System.IO.Stream s = typeof(UltraGridLayout).Module.Assembly.GetManifestResourceStream(
						typeof(UltraGridLayout),
						"AutoSize.cur");

					this.autoSizeCursor = new System.Windows.Forms.Cursor( s );
					s.Close();
				}
				return this.autoSizeCursor;
			}
		}

		/// <summary>
		/// Same lazy load-and-cache pattern as AutoSizeCursor, using the RowAutoSize.cur resource.
		/// </summary>
		internal System.Windows.Forms.Cursor RowAutoSizeCursor
		{
			get
			{
				if ( null == this.rowAutoSizeCursor )
				{
					System.IO.Stream s = typeof(UltraGridLayout).Module.Assembly.GetManifestResourceStream(
						typeof(UltraGridLayout),
						"RowAutoSize.cur");

					this.rowAutoSizeCursor = new System.Windows.Forms.Cursor( s );
					s.Close();
				}
				return this.rowAutoSizeCursor;
			}
		}

		/// <summary>
		/// Same lazy pattern, using the LineDown.cur resource.
		/// </summary>
		internal System.Windows.Forms.Cursor LineDownCursor
		{
			get
			{
				if ( null == this.lineDownCursor )
				{
					System.IO.Stream s = typeof(UltraGridLayout).Module.Assembly.GetManifestResourceStream(
						typeof(UltraGridLayout),
						"LineDown.cur");

					this.lineDownCursor = new System.Windows.Forms.Cursor( s );
					s.Close();
				}
				return this.lineDownCursor;
			}
		}

		/// <summary>
		/// Same lazy pattern, using the LineUp.cur resource.
		/// </summary>
		internal System.Windows.Forms.Cursor LineUpCursor
		{
			get
			{
				if ( null == this.lineUpCursor )
				{
					System.IO.Stream s = typeof(UltraGridLayout).Module.Assembly.GetManifestResourceStream(
						typeof(UltraGridLayout),
						"LineUp.cur");

					this.lineUpCursor = new System.Windows.Forms.Cursor( s );
					s.Close();
				}
				return this.lineUpCursor;
			}
		}

		internal bool ScrollingColumns 
		{
			get 
			{
				return this.scrollingColumns;

			}
			set
			{
				// Plain flag: the value is stored only when it changes, and no property-change
				// notification is raised.
				if ( this.scrollingColumns != value )
				{
					this.scrollingColumns = value;
				}
			}

		}
		/// <summary>
		/// Indicates whether in the middle of a major operation (Initializing All 
		/// Sub Layouts or Synchronizing).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InitializingAllSubItems
			{ get{ return this.initializingAllSubItems; } }

		internal bool IgnoreDataSourePositionChange
		{
			get 
			{
				return this.ignoreDataSourePositionChange;
			}
			set 
			{
				if (this.ignoreDataSourePositionChange != value)
				{
					this.ignoreDataSourePositionChange = value;
				}
			}
		}

		/// <summary>
		/// The layout Appearance is read only after HasAppearance reports one. An image with zero
		/// width or height counts as no background image.
		/// </summary>
		internal bool HasBackgroundImage
		{
			get
			{
				if (this.HasAppearance)
				{
					System.Drawing.Image img;
					Infragistics.Win.AppearanceData appData = this.Appearance.Data;
					img = appData.ImageBackground;
					if (img != null && img.Height > 0 && img.Width > 0)
						return true;
				}
				
				return false;
			}
		}

		/// <summary>
		/// Returns true only if every check passes. First, UseScrollWindow must allow the requested
		/// direction; for example, VerticalOnly with vertical false returns false at once.
		/// </summary>
		internal bool IsBackgroundScrollable(bool vertical)
		{
			if (vertical)
			{
				if (UseScrollWindow.Both != this.UseScrollWindow && UseScrollWindow.VerticalOnly != this.UseScrollWindow)
					return false;
			}
			else
			{
				if (UseScrollWindow.Both != this.UseScrollWindow && UseScrollWindow.HorizontalOnly != this.UseScrollWindow)
					return false;
			}

			// The data area element can veto window scrolling regardless of the UseScrollWindow
			// setting.
			if (null != this.DataAreaElement && this.DataAreaElement.dontUseUseScrollWindow)
				return false;

			if (this.HasAppearance && !GridUtils.IsBackgroundScrollable(this.Appearance))
				return false;

			// The empty-area appearance matters only when empty rows are shown and that appearance
			// has been allocated.
			if (this.HasEmptyRowSettings)
			{
				if (this.EmptyRowSettings.ShowEmptyRows && this.EmptyRowSettings.HasEmptyAreaAppearance && !GridUtils.IsBackgroundScrollable(this.EmptyRowSettings.EmptyAreaAppearance))
					return false;
			}

			return true;
		}
		
		
		/// <summary>
		/// Determines in which directions the display may be scrolled by scrolling the window contents.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public UseScrollWindow UseScrollWindow
		{
			get{ return this.useScrollWindow; }
			set
			{
				if ( value != this.useScrollWindow )
				{
					// Validation runs only when the value differs. The current value already
					// passed this check, so the early equality test never lets an undefined value
					// in.
					if ( false == System.Enum.IsDefined( typeof( UseScrollWindow ), value ) )
						throw new InvalidEnumArgumentException
							( "UseScrollWindow", (int)value, typeof(UseScrollWindow));
					this.useScrollWindow = value;
					this.NotifyPropChange( PropertyIds.UseScrollWindow );
				}
			}
		}

		internal bool ShouldSerializeUseScrollWindow()
		{
			// Both is the field's initial value and the value restored by ResetUseScrollWindow, so
			// only a different setting is serialized.
			return UseScrollWindow.Both != this.useScrollWindow;
		}

		internal void ResetUseScrollWindow()
		{
			this.UseScrollWindow = UseScrollWindow.Both;
		}
		
		internal int CachedCaptionHeight
		{
			get
			{
				// The caption appearance is resolved for all render properties. An image's height
				// is counted with one extra pixel, and the text height gets 4 pixels of padding
				// when it is nonzero.
				if (0 == this.cachedCaptionHeight)
				{
					ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(UltraGridLayout), AppearancePropFlags.AllRender);
					context.IsCaption = true;

					Size imageSize = new Size(0,0);
					string captionText = grid.Text;	

					AppearanceData appData = new AppearanceData();
					this.ResolveAppearance( ref appData, ref context );

					// determine the height of the image
					//
					if ( null != appData.Image )
					{
						Image img = appData.GetImage( this.Grid.ImageList );
                        if (img != null)
                        {
                            imageSize = img.Size;

                            // Consider the image height to be 1 pixel more (for bottom gap).
                            //
                            imageSize.Height++;
                        }
					}

					// A top- or bottom-aligned, horizontally centered image is stacked with the
					// text. For example, a 16-pixel image (17 with the gap) and 13-pixel text give
					// 17 + 13 + 4 = 34. With null text only the image height remains.
					if ( ( appData.ImageVAlign == VAlign.Top || appData.ImageVAlign == VAlign.Bottom ) &&
						appData.ImageHAlign == HAlign.Center )
					{
						this.cachedCaptionHeight = imageSize.Height;

						// If there is no text, don't calculate it.
						if ( null != captionText )
						{
							this.cachedCaptionHeight += 
								this.CalculateFontSize( ref appData, captionText ).Height;

							if ( 0 != this.cachedCaptionHeight )
								this.cachedCaptionHeight += 4;
						}
					}
					else
					{
						// If there is no text, don't calculate it.
						if ( null != captionText )
						{
							this.cachedCaptionHeight = 
								this.CalculateFontSize( ref appData, captionText ).Height;

							if ( 0 != this.cachedCaptionHeight )
								this.cachedCaptionHeight += 4;
						}

						// In every other alignment the image sits beside the text, so the taller
						// one wins. For example, text 13 + 4 = 17 and image 17 give 17.
						if ( this.cachedCaptionHeight < imageSize.Height )
							this.cachedCaptionHeight = imageSize.Height;
					}						
				}
				
				// Border thickness is added on read, not cached, once for each side. For example,
				// a cached 34 with a thickness of 1 returns 36; an uncomputed or zero height
				// returns 0 without borders.
				return 0 == this.cachedCaptionHeight ? 0 : ( this.cachedCaptionHeight + 2  * GetBorderThickness( this.BorderStyleCaption ) );
			}
		}

		#endregion Properties
		#region Methods

		#region Other

		#region Public

		/// <summary>
		/// Returns the ActiveRow.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public UltraGridRow ActiveRow
		{
			get{ return this.grid == null ? null : this.grid.ActiveRow; }
		}

		/// <summary>
		/// Returns the UltraGridCell for the current cell.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		internal UltraGridCell ActiveCell
		{
			get
			{ 
				// Only an UltraGrid owner has an active cell; any other kind of grid, or no grid,
				// yields null.
				UltraGrid ultraGrid = this.grid as UltraGrid;
				return null == ultraGrid ? null : ultraGrid.ActiveCell; 
			}
		}

		/// <summary>
		/// Returns the ActiveRow.
		/// </summary>
		internal UltraGridRow ActiveRowInternal
		{
			get{ return this.grid == null ? null : this.grid.ActiveRowInternal; }
		}

		/// <summary>
		/// Returns the UltraGridCell for the current cell.
		/// </summary>
		internal UltraGridCell ActiveCellInternal
		{
			get
			{ 
				UltraGrid ultraGrid = this.grid as UltraGrid;
				return null == ultraGrid ? null : ultraGrid.ActiveCellInternal; 
			}
		}

		/// <summary>
		/// Returns 0 when the box is hidden. Otherwise the box must fit both its prompt and a
		/// button, where a button is ButtonHeight plus 3 plus twice the button's border thickness.
		/// </summary>
		internal int AddNewBoxMaxHeight 
		{
			get
			{
				if (this.AddNewBox.Hidden)
					return 0;

				Size size = this.AddNewBox.PromptSize;
				int height = size.Height;
				int indentation = 0;
				int buttonHeight = this.addNewBox.ButtonHeight + 3 + 2 * this.GetButtonThickness(this.addNewBox.GetButtonStyleResolved(null));

				if ( buttonHeight > height )
					height = buttonHeight;

				if (null != this.SortedBands)
				{
					UltraGridBand prevBand = null;
					if (this.addNewBox.Style == AddNewBoxStyle.Full)
					{
						// Full style: indentation starts at max(8, height - buttonHeight) + 8 and
						// then grows for each visible band in SortedBands order.
						indentation = Math.Max(8, height - buttonHeight) + 8;
					}
					else
					{
						// Any other style returns here without walking the bands. For example,
						// prompt 15 and button 20 give height 20, indentation max(2, 0) + 2 = 4,
						// and a result of 20 + 2 × border + 4.
						indentation = Math.Max(2, height - buttonHeight) + 2;
						return Math.Max(height, indentation) + 2 * this.GetBorderThickness(this.addNewBox.BorderStyle) + 4;
					}
					
					// If SortedBands is null, neither style branch runs, and the result is just
					// height plus borders, without the extra 4.
					for (int i = 0; i < this.SortedBands.Count; i++)
					{
						if (false == this.sortedBands[i].Hidden)
						{
							int level = this.sortedBands[i].HierarchicalLevel;

							// The first visible band adds one button height. A band at the same or
							// a shallower level than the previous visible band adds buttonHeight +
							// 6, and a deeper one adds 8. For example, buttonHeight 20 and levels
							// 0, 1, 0 starting from 16 give 36, 44 and then 70.
							if (prevBand == null)
								indentation += buttonHeight;
							else if (level <= prevBand.HierarchicalLevel)
								indentation += buttonHeight + 6;
							else
								indentation += 8;

							prevBand = this.sortedBands[i];
						}
					}
				}
				// The taller of the content and the band indentation, plus top and bottom border
				// thickness.
				return Math.Max(height, indentation) + 2 * this.GetBorderThickness(this.addNewBox.BorderStyle);
			}
		}

		/// <summary>
		/// Subtracts the amount from each RGB channel, clamps each to 0..255 and keeps alpha. For
		/// example, (200, 100, 10) darkened by 20 gives (180, 80, 0); a negative amount lightens.
		/// </summary>
		internal static System.Drawing.Color DarkenColor( System.Drawing.Color color, int byAmount)
		{
			return System.Drawing.Color.FromArgb(
				color.A,                                                
				Math.Min(255, Math.Max(0, color.R - byAmount)),        
				Math.Min(255, Math.Max(0, color.G - byAmount)),        
				Math.Min(255, Math.Max(0, color.B - byAmount)));
		}

		/// <summary>
		/// Lightens unless adding the amount would push any channel above 255, in which case it
		/// darkens. For example, (100, 150, 200) by 20 gives (120, 170, 220), while white by 20
		/// gives (235, 235, 235).
		/// </summary>
		internal static System.Drawing.Color GetColorShade( System.Drawing.Color color, int byAmount)
		{
			// this will ensure that b/w colors will be properly shaded. Previously,
			// they'd appear to be inverted since this function would lighten dark
			// colors and would darken light ones.
			//
			if ( byAmount + color.R > 255 || byAmount + color.B > 255 || byAmount + color.G > 255 )
				return DarkenColor( color, byAmount );

			return LightenColor( color, byAmount);
		}

		internal static System.Drawing.Color LightenColor( System.Drawing.Color color, int byAmount)
		{
            // Lightening is darkening by the negated amount, with the same clamping.
            return DarkenColor( color, -byAmount );
		}

		/// <summary>
		/// A color is handled only if the context still lists it as unresolved and appData has not
		/// set it. On a non-selected pass, fore and border first get a chance from the layout's
		/// Default appearance under the control-area role. Back and fore then take their
		/// preferences when those are not empty. Border, and then back or fore, are filled from the
		/// preferences only when border is still open on a non-selected pass.
		/// </summary>
		internal void ResolveColors(
			ref AppearanceData appData,			
			ref ResolveAppearanceContext context,
			Color preferenceBack,
			Color preferenceBorder,
			Color preferenceFore,
			bool selectedPass )
		{
			// check for individual color components as these may be combined 
			//into a single flag
            bool resolveBack   = 0 != ((long)context.UnresolvedProps & (long)AppearancePropFlags.BackColor) && false == appData.HasPropertyBeenSet(AppearancePropFlags.BackColor);
            bool resolveBorder = 0 != ((long)context.UnresolvedProps & (long)AppearancePropFlags.BorderColor) && false == appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor);
            bool resolveFore   = 0 != ((long)context.UnresolvedProps & (long)AppearancePropFlags.ForeColor) && false == appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor);


			if ( resolveFore && false == selectedPass )
			{
				// UnresolvedProps is narrowed to ForeColor, so the layout merge can supply nothing
				// but the fore color. The flag is then re-read from appData to see whether the
				// merge set it.
				ResolveAppearanceContext localContext = context;
				
				localContext.UnresolvedProps = AppearancePropFlags.ForeColor;
				
				this.MergeLayoutAppearances(ref appData, ref localContext, UltraGridLayout.LayoutAppearanceIndex.Default, 
				StyleUtils.GetRole(this, StyleUtils.GetControlAreaRole(this)), RoleState.Normal);

				resolveFore = false == appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor);
			}

			if ( resolveBorder && false == selectedPass )
			{
				ResolveAppearanceContext localContext = context;
				
				localContext.UnresolvedProps = AppearancePropFlags.BorderColor;
				
				this.MergeLayoutAppearances(ref appData, ref localContext, UltraGridLayout.LayoutAppearanceIndex.Default, 
					StyleUtils.GetRole(this, StyleUtils.GetControlAreaRole(this)), RoleState.Normal);

				resolveBorder = false == appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor);
			}

			// A non-empty back preference is applied even on a selected pass; an empty one leaves
			// the flag open for the border branch below.
			if ( resolveBack )
				if ( false == preferenceBack.IsEmpty )
				{
					appData.BackColor = preferenceBack;
					context.UnresolvedProps &= ~AppearancePropFlags.BackColor;
				}

			if ( resolveFore )
				if ( false == preferenceFore.IsEmpty )
				{
					appData.ForeColor = preferenceFore;
					context.UnresolvedProps &= ~AppearancePropFlags.ForeColor;
				}

			// Selected passes stop here, and so does any pass whose border was already resolved;
			// preferences are then not forced in.
			if ( selectedPass || false == resolveBorder )
				return;
			
			// From here the preferences are assigned even when empty. For example, with Back, Fore
			// and Border open, a layout default that sets only ForeColor, an empty back preference
			// and a gray border preference, border becomes gray and back is set to the empty
			// color, with both flags cleared.
			if ( resolveBorder )
			{
				appData.BorderColor = preferenceBorder;
				context.UnresolvedProps &= ~AppearancePropFlags.BorderColor;
			}
			
			if ( resolveBack )
			{    
				appData.BackColor = preferenceBack;
				context.UnresolvedProps &= ~AppearancePropFlags.BackColor;
			}
			else if ( resolveFore )
			{
				appData.ForeColor = preferenceFore;
				context.UnresolvedProps &= ~AppearancePropFlags.ForeColor;
			}

		}

		internal void MergeOverrideAppearances( ref AppearanceData appData,
			ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index)
		{
			// The external appearance is merged before the override's own appearance at this
			// index, so it is offered the unresolved properties first.
			this.MergeExternalAppearance(ref appData, ref context.UnresolvedProps, index);

			if ( null != this.overrideObj )
			{
				AppearanceBase appearance = this.overrideObj.GetAppearanceIfAllocated( index );

				if ( appearance != null )
					appearance.MergeData( ref appData, ref context.UnresolvedProps );
			}
		}

		internal void MergeOverrideAppearances( ref AppearanceData appData,
			ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index)
		{
			this.MergeExternalAppearance(ref appData, ref flags, index);

			if ( null != this.overrideObj )
			{
				AppearanceBase appearance = this.overrideObj.GetAppearanceIfAllocated( index );

				if ( appearance != null )
					appearance.MergeData( ref appData, ref flags );
			}
		}

		internal void MergeOverrideAppearances( ref AppearanceData appData,
			ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index, RoleState roleState )
		{
			// Uses the role carried in the context.
			this.MergeOverrideAppearances(ref appData, ref context, index, context.Role, roleState);
		}

		internal void MergeOverrideAppearances( ref AppearanceData appData,
			ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index, Infragistics.Win.AppStyling.UIRole role, RoleState roleState )
		{
			// Order matters: style first when requested, then the layout's external and override
			// appearances, then style again when the style is set to come after.
			if (context.ResolutionOrder.UseStyleBefore)
				StyleUtils.ResolveAppearance(role, roleState, ref appData, ref context);

			if (context.ResolutionOrder.UseControlInfo)
				this.MergeOverrideAppearances(ref appData, ref context, index);

			if (context.ResolutionOrder.UseStyleAfter)
				StyleUtils.ResolveAppearance(role, roleState, ref appData, ref context);
		}

		internal bool HasOverrideAppearance(UltraGridOverride.OverrideAppearanceIndex index)
		{
			if (null != this.overrideObj)
				return this.overrideObj.HasAppearance(index);

			return false;
		}

		internal void MergeLayoutAppearances( ref AppearanceData appData,
			ref AppearancePropFlags flags,
			UltraGridLayout.LayoutAppearanceIndex index )
		{
			// Only an appearance already allocated for the index is merged; when none exists,
			// appData and flags are left as they were.
			AppearanceBase appearance = this.GetAppearanceIfAllocated( index );

			if ( null != appearance )
				appearance.MergeData( ref appData, ref flags );
		}

		internal void MergeLayoutAppearances( ref AppearanceData appData,
			ref AppearancePropFlags flags,
			UltraGridLayout.LayoutAppearanceIndex index, StyleUtils.Role eRole, RoleState roleState )
		{
			ResolutionOrderInfo resolutionOrder;
			// Looks up both the role and its resolution order for this layout, then merges style
			// and layout appearance in that order.
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this, eRole, out resolutionOrder);

			this.MergeLayoutAppearances(ref appData, ref flags, index, role, resolutionOrder, roleState);
		}

		internal void MergeLayoutAppearances( ref AppearanceData appData,
			ref AppearancePropFlags flags,
			UltraGridLayout.LayoutAppearanceIndex index, 
			Infragistics.Win.AppStyling.UIRole role,
			Infragistics.Win.AppStyling.ResolutionOrderInfo resOrderInfo,
			RoleState roleState )
		{
			if (resOrderInfo.UseStyleBefore)
				StyleUtils.ResolveAppearance(role, roleState, ref appData, ref flags);

			if (resOrderInfo.UseControlInfo)
				this.MergeLayoutAppearances( ref appData, ref flags, index );

			if (resOrderInfo.UseStyleAfter)
				StyleUtils.ResolveAppearance(role, roleState, ref appData, ref flags);
		}

		internal void MergeLayoutAppearances( ref AppearanceData appData,
			ref ResolveAppearanceContext context,
			UltraGridLayout.LayoutAppearanceIndex index, Infragistics.Win.AppStyling.UIRole role, RoleState roleState )
		{
			this.MergeLayoutAppearances(ref appData, ref context.UnresolvedProps, index, role, context.ResolutionOrder, roleState);
		}

		#region OnDeserializationComplete
		internal void OnDeserializationComplete()
		{
			this.OnDeserializationComplete(true);
		}
		/// <summary>
		/// The parameterless overload passes true. Column lists are marked dirty and appearance
		/// holders are initialized before any child is touched. Value lists are then handed the
		/// appearances collection.
		/// </summary>
		internal void OnDeserializationComplete(bool calledFromEndInit)
		{
			this.SynchronizedColListsDirty = true;

			this.InitAppearanceHolders();

			if ( null != this.valuelists )
				this.valuelists.InitAppearances( this.appearances );

			if ( null != this.colScrollRegions )
				this.colScrollRegions.InitLayout( this );

			if ( null != this.rowScrollRegions )
				this.rowScrollRegions.InitLayout( this );

			// Each child is skipped when null. Bands loaded from the stream are initialized before
			// the live bands collection, and both learn whether the call came from EndInit.
			if ( null != this.loadedBands )
				this.loadedBands.InitLayout( this, calledFromEndInit );

            
			if ( null != this.bands )
				this.bands.InitLayout( this, calledFromEndInit );

			if ( null != this.scrollbarLook )
				this.scrollbarLook.InitializeAppearances( this.Appearances );

			if (this.emptyRowSettings != null)
				this.emptyRowSettings.OnDeserializationComplete(this);

			if ( null != this.addNewBox )
				this.addNewBox.InitLayout( this );

			if ( null != this.groupByBox )
				this.groupByBox.InitLayout( this );

			if ( null != this.rowSelectorImages )
				this.rowSelectorImages.InitLayout( this );
		}
		#endregion //OnDeserializationComplete

		#endregion Public

		#endregion Other

		#endregion Methods		

		// implements required interface property getter
		System.Windows.Forms.ImageList Infragistics.Win.IImageListProvider.ImageList
		{
			get
			{
				// Image lists come from the owning grid; with no grid there is no list to provide.
				return this.grid == null ? null: this.grid.ImageList;
			}
		}
	}
}
