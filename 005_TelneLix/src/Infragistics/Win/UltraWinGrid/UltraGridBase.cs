using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base of the grid, the combo and the drop-down: the display layout, the binding to a data source,
	/// the active scroll regions and row, and the events the layout's objects raise through the control.
	/// </summary>
	[ToolboxItem( false )]
	public abstract partial class UltraGridBase : UltraControlBase, ISupportInitialize, IUltraLicensedComponent
	{
		#region Member Variables

		private UltraGridLayout layout;
		private object dataSource;
		private string dataMember = string.Empty;
		private BindingManagerBase bindingManager;
		private int initializing;
		private bool inInitializeLayout;
		private bool firstDraw = true;
		private ImageList imageList;
		private IUltraCalcManager calcManager;
		private RowScrollRegion activeRowScrollRegion;
		private ColScrollRegion activeColScrollRegion;
		private ValueList filterDropDown;
		private Cursor hideColumnCursor;
		private int rowSynchronizationSuspended;
		private bool dataBindPending;

		internal bool inSet_ListManager;
		internal bool tempActiveRow_ScrollIntoView;

		// Set by the constructors of the grid, the combo and the drop-down as they validate their licence.
		internal UltraLicense license;

		#endregion // Member Variables

		#region Events shared by the grid, combo and drop-down

		private static readonly object EVENT_INITIALIZELAYOUT = new object();
		private static readonly object EVENT_INITIALIZEROW = new object();
		private static readonly object EVENT_BEFORESORTCHANGE = new object();
		private static readonly object EVENT_AFTERSORTCHANGE = new object();
		private static readonly object EVENT_BEFORECOLPOSCHANGED = new object();
		private static readonly object EVENT_AFTERCOLPOSCHANGED = new object();
		private static readonly object EVENT_BEFOREGROUPPOSCHANGED = new object();
		private static readonly object EVENT_AFTERGROUPPOSCHANGED = new object();
		private static readonly object EVENT_FILTERROW = new object();
		private static readonly object EVENT_BEFOREROWFILTERDROPDOWN = new object();
		private static readonly object EVENT_BEFOREROWFILTERCHANGED = new object();
		private static readonly object EVENT_AFTERROWFILTERCHANGED = new object();
		private static readonly object EVENT_BEFORECUSTOMROWFILTERDIALOG = new object();
		private static readonly object EVENT_BEFOREROWFILTERDROPDOWNPOPULATE = new object();
		private static readonly object EVENT_AFTERROWFILTERDROPDOWNPOPULATE = new object();
		private static readonly object EVENT_FILTERCELLVALUECHANGED = new object();
		private static readonly object EVENT_INITIALIZEROWSCOLLECTION = new object();
		private static readonly object EVENT_BEFORECOLUMNCHOOSERDISPLAYED = new object();
		private static readonly object EVENT_BEFOREBANDHIDDENCHANGED = new object();
		private static readonly object EVENT_AFTERBANDHIDDENCHANGED = new object();
		private static readonly object EVENT_BEFOREHEADERCHECKSTATECHANGED = new object();
		private static readonly object EVENT_AFTERHEADERCHECKSTATECHANGED = new object();
		private static readonly object EVENT_BEFOREROWREGIONSCROLL = new object();
		private static readonly object EVENT_AFTERROWREGIONSCROLL = new object();
		private static readonly object EVENT_BEFORECOLREGIONSCROLL = new object();

		/// <summary>
		/// Occurs after the layout was bound to the data source, before the rows are shown.
		/// </summary>
		public event InitializeLayoutEventHandler InitializeLayout
		{
			add { this.Events.AddHandler( EVENT_INITIALIZELAYOUT, value ); }
			remove { this.Events.RemoveHandler( EVENT_INITIALIZELAYOUT, value ); }
		}

		/// <summary>
		/// Occurs when a row is created or its data changed, so that it can be set up.
		/// </summary>
		public event InitializeRowEventHandler InitializeRow
		{
			add { this.Events.AddHandler( EVENT_INITIALIZEROW, value ); }
			remove { this.Events.RemoveHandler( EVENT_INITIALIZEROW, value ); }
		}

		/// <summary>Occurs before the sorted columns change.</summary>
		public event BeforeSortChangeEventHandler BeforeSortChange
		{
			add { this.Events.AddHandler( EVENT_BEFORESORTCHANGE, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFORESORTCHANGE, value ); }
		}

		/// <summary>Occurs after the sorted columns changed.</summary>
		public event BandEventHandler AfterSortChange
		{
			add { this.Events.AddHandler( EVENT_AFTERSORTCHANGE, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERSORTCHANGE, value ); }
		}

		/// <summary>Occurs before columns are moved, sized or swapped.</summary>
		public event BeforeColPosChangedEventHandler BeforeColPosChanged
		{
			add { this.Events.AddHandler( EVENT_BEFORECOLPOSCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFORECOLPOSCHANGED, value ); }
		}

		/// <summary>Occurs after columns were moved, sized or swapped.</summary>
		public event AfterColPosChangedEventHandler AfterColPosChanged
		{
			add { this.Events.AddHandler( EVENT_AFTERCOLPOSCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERCOLPOSCHANGED, value ); }
		}

		/// <summary>Occurs before groups are moved, sized or swapped.</summary>
		public event BeforeGroupPosChangedEventHandler BeforeGroupPosChanged
		{
			add { this.Events.AddHandler( EVENT_BEFOREGROUPPOSCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREGROUPPOSCHANGED, value ); }
		}

		/// <summary>Occurs after groups were moved, sized or swapped.</summary>
		public event AfterGroupPosChangedEventHandler AfterGroupPosChanged
		{
			add { this.Events.AddHandler( EVENT_AFTERGROUPPOSCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERGROUPPOSCHANGED, value ); }
		}

		/// <summary>Occurs when the row filters are evaluated for a row.</summary>
		public event FilterRowEventHandler FilterRow
		{
			add { this.Events.AddHandler( EVENT_FILTERROW, value ); }
			remove { this.Events.RemoveHandler( EVENT_FILTERROW, value ); }
		}

		/// <summary>Occurs before the filter drop-down of a column is shown.</summary>
		public event BeforeRowFilterDropDownEventHandler BeforeRowFilterDropDown
		{
			add { this.Events.AddHandler( EVENT_BEFOREROWFILTERDROPDOWN, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREROWFILTERDROPDOWN, value ); }
		}

		/// <summary>Occurs before the filter of a column changes.</summary>
		public event BeforeRowFilterChangedEventHandler BeforeRowFilterChanged
		{
			add { this.Events.AddHandler( EVENT_BEFOREROWFILTERCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREROWFILTERCHANGED, value ); }
		}

		/// <summary>Occurs after the filter of a column changed.</summary>
		public event AfterRowFilterChangedEventHandler AfterRowFilterChanged
		{
			add { this.Events.AddHandler( EVENT_AFTERROWFILTERCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERROWFILTERCHANGED, value ); }
		}

		/// <summary>Occurs before the custom filter dialog is shown.</summary>
		public event BeforeCustomRowFilterDialogEventHandler BeforeCustomRowFilterDialog
		{
			add { this.Events.AddHandler( EVENT_BEFORECUSTOMROWFILTERDIALOG, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFORECUSTOMROWFILTERDIALOG, value ); }
		}

		/// <summary>Occurs before the filter drop-down is filled.</summary>
		public event BeforeRowFilterDropDownPopulateEventHandler BeforeRowFilterDropDownPopulate
		{
			add { this.Events.AddHandler( EVENT_BEFOREROWFILTERDROPDOWNPOPULATE, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREROWFILTERDROPDOWNPOPULATE, value ); }
		}

		/// <summary>Occurs after the filter drop-down was filled.</summary>
		public event AfterRowFilterDropDownPopulateEventHandler AfterRowFilterDropDownPopulate
		{
			add { this.Events.AddHandler( EVENT_AFTERROWFILTERDROPDOWNPOPULATE, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERROWFILTERDROPDOWNPOPULATE, value ); }
		}

		/// <summary>Occurs when the value of a cell of the filter row changes.</summary>
		public event FilterCellValueChangedEventHandler FilterCellValueChanged
		{
			add { this.Events.AddHandler( EVENT_FILTERCELLVALUECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_FILTERCELLVALUECHANGED, value ); }
		}

		/// <summary>Occurs when a rows collection is created.</summary>
		public event InitializeRowsCollectionEventHandler InitializeRowsCollection
		{
			add { this.Events.AddHandler( EVENT_INITIALIZEROWSCOLLECTION, value ); }
			remove { this.Events.RemoveHandler( EVENT_INITIALIZEROWSCOLLECTION, value ); }
		}

		/// <summary>Occurs before the column chooser is shown.</summary>
		public event BeforeColumnChooserDisplayedEventHandler BeforeColumnChooserDisplayed
		{
			add { this.Events.AddHandler( EVENT_BEFORECOLUMNCHOOSERDISPLAYED, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFORECOLUMNCHOOSERDISPLAYED, value ); }
		}

		/// <summary>Occurs before a band is hidden or shown.</summary>
		public event BeforeBandHiddenChangedEventHandler BeforeBandHiddenChanged
		{
			add { this.Events.AddHandler( EVENT_BEFOREBANDHIDDENCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREBANDHIDDENCHANGED, value ); }
		}

		/// <summary>Occurs after a band was hidden or shown.</summary>
		public event AfterBandHiddenChangedEventHandler AfterBandHiddenChanged
		{
			add { this.Events.AddHandler( EVENT_AFTERBANDHIDDENCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERBANDHIDDENCHANGED, value ); }
		}

		/// <summary>Occurs before the check box of a column header changes.</summary>
		public event BeforeHeaderCheckStateChangedEventHandler BeforeHeaderCheckStateChanged
		{
			add { this.Events.AddHandler( EVENT_BEFOREHEADERCHECKSTATECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREHEADERCHECKSTATECHANGED, value ); }
		}

		/// <summary>Occurs after the check box of a column header changed.</summary>
		public event AfterHeaderCheckStateChangedEventHandler AfterHeaderCheckStateChanged
		{
			add { this.Events.AddHandler( EVENT_AFTERHEADERCHECKSTATECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERHEADERCHECKSTATECHANGED, value ); }
		}

		/// <summary>Occurs before a row scroll region scrolls.</summary>
		public event BeforeRowRegionScrollEventHandler BeforeRowRegionScroll
		{
			add { this.Events.AddHandler( EVENT_BEFOREROWREGIONSCROLL, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREROWREGIONSCROLL, value ); }
		}

		/// <summary>Occurs after a row scroll region scrolled.</summary>
		public event RowScrollRegionEventHandler AfterRowRegionScroll
		{
			add { this.Events.AddHandler( EVENT_AFTERROWREGIONSCROLL, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERROWREGIONSCROLL, value ); }
		}

		/// <summary>Occurs before a column scroll region scrolls.</summary>
		public event BeforeColRegionScrollEventHandler BeforeColRegionScroll
		{
			add { this.Events.AddHandler( EVENT_BEFORECOLREGIONSCROLL, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFORECOLREGIONSCROLL, value ); }
		}

		/// <summary>
		/// Raises a common event through its handler delegate.
		/// </summary>
		internal void FireCommonEvent( CommonEventIds id, EventArgs e )
		{
			this.FireCommonEvent( id, e, true );
		}

		/// <summary>
		/// Raises a common event unless the control is still initializing; checkInitializing false raises it anyway.
		/// Returns whether the event was raised.
		/// </summary>
		internal bool FireCommonEvent( CommonEventIds id, EventArgs e, bool checkInitializing )
		{
			if ( checkInitializing && this.Initializing )
				return false;

			object key;
			switch ( id )
			{
				case CommonEventIds.FilterRow: key = EVENT_FILTERROW; break;
				case CommonEventIds.AfterSortChange: key = EVENT_AFTERSORTCHANGE; break;
				case CommonEventIds.BeforeSortChange: key = EVENT_BEFORESORTCHANGE; break;
				case CommonEventIds.BeforeColPosChanged: key = EVENT_BEFORECOLPOSCHANGED; break;
				case CommonEventIds.AfterColPosChanged: key = EVENT_AFTERCOLPOSCHANGED; break;
				case CommonEventIds.BeforeRowFilterDropDown: key = EVENT_BEFOREROWFILTERDROPDOWN; break;
				case CommonEventIds.BeforeRowFilterChanged: key = EVENT_BEFOREROWFILTERCHANGED; break;
				case CommonEventIds.AfterRowFilterChanged: key = EVENT_AFTERROWFILTERCHANGED; break;
				case CommonEventIds.BeforeCustomRowFilterDialog: key = EVENT_BEFORECUSTOMROWFILTERDIALOG; break;
				case CommonEventIds.BeforeRowFilterDropDownPopulate: key = EVENT_BEFOREROWFILTERDROPDOWNPOPULATE; break;
				case CommonEventIds.FilterCellValueChanged: key = EVENT_FILTERCELLVALUECHANGED; break;
				case CommonEventIds.InitializeRowsCollection: key = EVENT_INITIALIZEROWSCOLLECTION; break;
				case CommonEventIds.BeforeColumnChooserDisplayed: key = EVENT_BEFORECOLUMNCHOOSERDISPLAYED; break;
				case CommonEventIds.BeforeBandHiddenChanged: key = EVENT_BEFOREBANDHIDDENCHANGED; break;
				case CommonEventIds.AfterBandHiddenChanged: key = EVENT_AFTERBANDHIDDENCHANGED; break;
				case CommonEventIds.BeforeHeaderCheckStateChanged: key = EVENT_BEFOREHEADERCHECKSTATECHANGED; break;
				case CommonEventIds.AfterHeaderCheckStateChanged: key = EVENT_AFTERHEADERCHECKSTATECHANGED; break;
				case CommonEventIds.AfterRowFilterDropDownPopulate: key = EVENT_AFTERROWFILTERDROPDOWNPOPULATE; break;
				default: return false;
			}

			this.RaiseEvent( key, e );
			return true;
		}

		/// <summary>
		/// Calls the handlers registered under the key with the control as the sender.
		/// </summary>
		internal void RaiseEvent( object key, EventArgs e )
		{
			Delegate handler = this.Events[key];
			if ( null != handler )
				handler.DynamicInvoke( new object[] { this, e } );
		}

		internal void FireInitializeRow( InitializeRowEventArgs e )
		{
			if ( !this.Initializing )
				this.RaiseEvent( EVENT_INITIALIZEROW, e );
		}

		internal bool HasInitializeRowHandlers
		{
			get
			{
				return null != this.Events[EVENT_INITIALIZEROW];
			}
		}

		internal void FireInitializeLayout( InitializeLayoutEventArgs e )
		{
			this.inInitializeLayout = true;
			try
			{
				this.RaiseEvent( EVENT_INITIALIZELAYOUT, e );
			}
			finally
			{
				this.inInitializeLayout = false;
			}
		}

		internal void FireBeforeColPosChanged( BeforeColPosChangedEventArgs e )
		{
			this.FireCommonEvent( CommonEventIds.BeforeColPosChanged, e );
		}

		internal void FireAfterColPosChanged( AfterColPosChangedEventArgs e )
		{
			this.FireCommonEvent( CommonEventIds.AfterColPosChanged, e );
		}

		internal void FireBeforeGroupPosChanged( BeforeGroupPosChangedEventArgs e )
		{
			if ( !this.Initializing )
				this.RaiseEvent( EVENT_BEFOREGROUPPOSCHANGED, e );
		}

		internal void FireAfterGroupPosChanged( AfterGroupPosChangedEventArgs e )
		{
			if ( !this.Initializing )
				this.RaiseEvent( EVENT_AFTERGROUPPOSCHANGED, e );
		}

		internal void FireBeforeRowRegionScroll( BeforeRowRegionScrollEventArgs e )
		{
			this.RaiseEvent( EVENT_BEFOREROWREGIONSCROLL, e );
		}

		internal void FireAfterRowRegionScroll( RowScrollRegionEventArgs e )
		{
			this.RaiseEvent( EVENT_AFTERROWREGIONSCROLL, e );
		}

		internal void FireBeforeColRegionScroll( BeforeColRegionScrollEventArgs e )
		{
			this.RaiseEvent( EVENT_BEFORECOLREGIONSCROLL, e );
		}

		#endregion // Events shared by the grid, combo and drop-down

		#region Constructor

		/// <summary>
		/// Creates the control.
		/// </summary>
		protected UltraGridBase()
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.Selectable, true );
		}

		#endregion // Constructor

		#region License

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion // License

		#region DisplayLayout

		/// <summary>
		/// The layout the control displays: its bands, columns, rows and settings.
		/// </summary>
		[LocalizedCategory( "LC_Layout" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraGridLayout DisplayLayout
		{
			get
			{
				if ( null == this.layout )
				{
					this.layout = new UltraGridLayout();
					this.layout.InitGrid( this );
					this.layout.SubObjectPropChanged += this.OnLayoutPropChanged;
				}

				return this.layout;
			}
		}

		internal bool HasDisplayLayout
		{
			get
			{
				return null != this.layout;
			}
		}

		private void OnLayoutPropChanged( PropChangeInfo propChange )
		{
			if ( this.IsHandleCreated && !this.IsUpdating )
				this.Invalidate();

			this.NotifyPropChange( PropertyIds.Layout, propChange );
		}

		/// <summary>
		/// The rows of the first band.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RowsCollection Rows
		{
			get
			{
				return this.DisplayLayout.Rows;
			}
		}

		#endregion // DisplayLayout

		#region UI element

		/// <summary>
		/// The element that displays the layout.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				return this.DisplayLayout.UIElementInternal as ControlUIElementBase;
			}
		}

		/// <summary>
		/// Creates the main element that displays the layout.
		/// </summary>
		internal virtual UIElement CreateRootElement( UltraGridLayout layout )
		{
			return new UltraGridUIElement( this, layout, true );
		}

		/// <summary>
		/// The control the rows are drawn on (the control itself, or the drop-down of a combo).
		/// </summary>
		internal virtual Control ControlForGridDisplay
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// The control the cell editors are placed on.
		/// </summary>
		internal virtual Control EditorContainerControl
		{
			get
			{
				return this.ControlForGridDisplay;
			}
		}

		/// <summary>
		/// The client rectangle of the control the rows are drawn on.
		/// </summary>
		internal Rectangle GridClientAreaRectangle
		{
			get
			{
				return this.ControlForGridDisplay.ClientRectangle;
			}
		}

		/// <summary>
		/// True until the control was painted the first time.
		/// </summary>
		internal bool FirstDraw
		{
			get
			{
				return this.firstDraw;
			}
		}

		internal void ResetFirstDrawFlag()
		{
			this.firstDraw = true;
		}

		/// <summary>
		/// Attaches the data source if that is still pending, then draws the layout.
		/// </summary>
		protected override void OnPaint( PaintEventArgs pe )
		{
			if ( this.dataBindPending && !this.Initializing )
				this.DataBind();

			if ( this.firstDraw )
			{
				this.firstDraw = false;
				this.DisplayLayout.EnsureUIElementRectInitialized();
			}

			this.DisplayLayout.InitializeDrawingFlag( true );
			try
			{
				base.OnPaint( pe );
			}
			finally
			{
				this.DisplayLayout.InitializeDrawingFlag( false );
			}
		}

		/// <summary>
		/// Positions the elements again for the new size.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );

			if ( null != this.layout )
			{
				UIElement element = this.layout.UIElementInternal;
				if ( null != element )
					element.Rect = new Rectangle( Point.Empty, this.ControlForGridDisplay.ClientSize );

				this.layout.DirtyGridElement();
			}
		}

		/// <summary>
		/// Measures again with the new font.
		/// </summary>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );

			if ( null != this.layout )
			{
				this.layout.OnBaseFontChanged();
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>
		/// Scrolls part of the control by blitting (used by the scroll regions).
		/// </summary>
		internal int InternalScrollControl( int xAmount, int yAmount, Rectangle scrollRect, Rectangle clipRect,
			ref Rectangle updateRect, bool eraseBackground, bool invalidate, bool scrollChildren, short smoothScrollAmount )
		{
			return this.ScrollControl( xAmount, yAmount, scrollRect, clipRect, ref updateRect, eraseBackground, invalidate, scrollChildren, smoothScrollAmount );
		}

		#endregion // UI element

		#region Data binding

		/// <summary>
		/// The data the control shows: a list, a DataSet, DataTable, DataView, BindingSource or IListSource.
		/// </summary>
		[LocalizedCategory( "LC_Data" )]
		[DefaultValue( null )]
		[AttributeProvider( typeof( IListSource ) )]
		[RefreshProperties( RefreshProperties.All )]
		public object DataSource
		{
			get
			{
				return this.dataSource;
			}
			set
			{
				if ( value != this.dataSource )
					this.SetDataBinding( value, this.dataMember );
			}
		}

		/// <summary>
		/// The list of the data source the first band shows.
		/// </summary>
		[LocalizedCategory( "LC_Data" )]
		[DefaultValue( "" )]
		public string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				if ( value != this.dataMember )
					this.SetDataBinding( this.dataSource, value );
			}
		}

		/// <summary>
		/// Binds the control to the data source and data member.
		/// </summary>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.dataSource = dataSource;
			this.dataMember = null != dataMember ? dataMember : string.Empty;

			if ( this.Initializing )
			{
				this.dataBindPending = true;
				return;
			}

			this.DataBind();
		}

		/// <summary>
		/// Binds the control to its data source again.
		/// </summary>
		public void DataBind()
		{
			this.dataBindPending = false;
			this.Set_ListManager( this.dataSource, this.dataMember );
		}

		/// <summary>
		/// The binding manager of the first band.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public BindingManagerBase BindingManager
		{
			get
			{
				return this.bindingManager;
			}
		}

		/// <summary>
		/// Rebuilds the bands, columns and rows from the data source.
		/// </summary>
		private void Set_ListManager( object newDataSource, string newDataMember )
		{
			UltraGridLayout layout = this.DisplayLayout;

			this.inSet_ListManager = true;
			try
			{
				BindingManagerBase newBindingManager = null;

				if ( null != newDataSource )
				{
					BindingContext context = this.BindingContext;
					if ( null == context )
					{
						context = new BindingContext();
						this.BindingContext = context;
					}

					newBindingManager = context[newDataSource, newDataMember];
				}

				this.bindingManager = newBindingManager;

				UltraGridBand[] oldBands = layout.Bands.ClearAllButBandZero();

				layout.Rows.InternalClearRows();
				layout.BandZero.InitListManager( newBindingManager, newDataMember, oldBands );

				layout.dataSourceAttachedAtLeastOnce = true;
				layout.SynchronizedColListsDirty = true;
				layout.DirtyColumnMetrics();
				layout.RowScrollRegions.DirtyAllVisibleRows( true );

				this.OnDataSourceChanged();

				this.FireInitializeLayout( new InitializeLayoutEventArgs( layout ) );

				layout.DirtyGridElement();
			}
			finally
			{
				this.inSet_ListManager = false;
			}

			if ( this.IsHandleCreated )
				this.Invalidate();
		}

		/// <summary>
		/// Called after the control was bound to a new data source.
		/// </summary>
		internal virtual void OnDataSourceChanged()
		{
			this.activeRowScrollRegion = null;
			this.activeColScrollRegion = null;
		}

		/// <summary>
		/// Binds to the data source now if the binding was put off.
		/// </summary>
		internal void EnsureDataSourceAttached()
		{
			if ( this.dataBindPending && !this.Initializing )
				this.DataBind();
		}

		/// <summary>
		/// The binding context; a new one rebinds the data source.
		/// </summary>
		public override BindingContext BindingContext
		{
			get
			{
				return base.BindingContext;
			}
			set
			{
				base.BindingContext = value;
			}
		}

		/// <summary>
		/// Rebinds when the binding context changes.
		/// </summary>
		protected override void OnBindingContextChanged( EventArgs e )
		{
			base.OnBindingContextChanged( e );

			if ( null != this.dataSource && !this.inSet_ListManager && !this.Initializing && null != this.BindingContext )
				this.DataBind();
		}

		/// <summary>
		/// True while the rows do not follow the list's changes.
		/// </summary>
		internal bool RowSynchronizationSuspended
		{
			get
			{
				return this.rowSynchronizationSuspended > 0;
			}
		}

		internal void SuspendRowSynchronization()
		{
			this.rowSynchronizationSuspended++;
		}

		internal void ResumeRowSynchronization()
		{
			if ( this.rowSynchronizationSuspended > 0 && 0 == --this.rowSynchronizationSuspended && null != this.layout )
				this.layout.Rows.DirtyRows();
		}

		/// <summary>
		/// Reports an error of the data (for example a failing binding manager) to the user.
		/// </summary>
		internal virtual void InternalHandleDataError( string message, Exception exception, bool showMessage )
		{
			if ( showMessage && !this.DesignMode )
				MessageBox.Show( this, null != exception ? message + Environment.NewLine + exception.Message : message,
					SR.GetString( "DataErrorMessageTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		#endregion // Data binding

		#region ISupportInitialize

		/// <summary>
		/// Starts the initialization of the control (from the designer code).
		/// </summary>
		public void BeginInit()
		{
			this.initializing++;
		}

		/// <summary>
		/// Ends the initialization and binds the data source if it was set meanwhile.
		/// </summary>
		public void EndInit()
		{
			if ( this.initializing > 0 && 0 == --this.initializing )
			{
				if ( null != this.layout )
					this.layout.OnDeserializationComplete( true );

				if ( this.dataBindPending )
					this.DataBind();
			}
		}

		/// <summary>
		/// True between BeginInit and EndInit.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Initializing
		{
			get
			{
				return this.initializing > 0;
			}
		}

		/// <summary>
		/// True while the InitializeLayout event is raised.
		/// </summary>
		internal bool InInitializeLayout
		{
			get
			{
				return this.inInitializeLayout;
			}
		}

		#endregion // ISupportInitialize

		#region Active objects

		/// <summary>
		/// The active row.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract UltraGridRow ActiveRow { get; set; }

		/// <summary>
		/// The active row without side effects (no row is created or synchronized).
		/// </summary>
		internal abstract UltraGridRow ActiveRowInternal { get; }

		/// <summary>
		/// The active row scroll region.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RowScrollRegion ActiveRowScrollRegion
		{
			get
			{
				RowScrollRegionsCollection regions = this.DisplayLayout.RowScrollRegions;

				if ( null == this.activeRowScrollRegion || !regions.Contains( this.activeRowScrollRegion ) || this.activeRowScrollRegion.Hidden )
					this.activeRowScrollRegion = regions.DefaultActiveRegion;

				return this.activeRowScrollRegion;
			}
			set
			{
				if ( null != value && value != this.activeRowScrollRegion && this.DisplayLayout.RowScrollRegions.Contains( value ) && !value.Hidden )
				{
					RowScrollRegion old = this.activeRowScrollRegion;
					this.activeRowScrollRegion = value;

					if ( null != old )
						old.Invalidate();
					value.Invalidate();
				}
			}
		}

		/// <summary>
		/// The active column scroll region.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ColScrollRegion ActiveColScrollRegion
		{
			get
			{
				return this.GetActiveColScrollRegion( true );
			}
			set
			{
				if ( null != value && value != this.activeColScrollRegion && this.DisplayLayout.ColScrollRegions.Contains( value ) && !value.Hidden )
				{
					ColScrollRegion old = this.activeColScrollRegion;
					this.activeColScrollRegion = value;

					if ( null != old )
						old.Invalidate();
					value.Invalidate();
				}
			}
		}

		/// <summary>
		/// The active column scroll region; with initializeMetrics the header positions are made current first.
		/// </summary>
		internal ColScrollRegion GetActiveColScrollRegion( bool initializeMetrics )
		{
			ColScrollRegionsCollection regions = this.DisplayLayout.GetColScrollRegions( initializeMetrics );

			if ( null == this.activeColScrollRegion || !regions.Contains( this.activeColScrollRegion ) || this.activeColScrollRegion.Hidden )
				this.activeColScrollRegion = regions.DefaultActiveRegion;

			return this.activeColScrollRegion;
		}

		/// <summary>
		/// Returns the first or last visible row of the first band.
		/// </summary>
		internal UltraGridRow GetRow( ChildRow childRow )
		{
			RowsCollection rows = this.DisplayLayout.Rows;
			return ChildRow.Last == childRow ? rows.GetLastVisibleRow() : rows.GetFirstVisibleRow();
		}

		#endregion // Active objects

		#region Images, fonts, misc

		/// <summary>
		/// True when the control is hosted by a designer (for the layout's objects, which are not components).
		/// </summary>
		internal new bool DesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}

		/// <summary>
		/// The images the appearances of the layout can refer to by index.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( null )]
		public ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				if ( value != this.imageList )
				{
					this.imageList = value;

					if ( null != this.layout )
						this.layout.DirtyGridElement();
				}
			}
		}

		/// <summary>
		/// The size of the images of the image list (empty without an image list).
		/// </summary>
		internal Size GetSizeOfImages()
		{
			return null != this.imageList ? this.imageList.ImageSize : Size.Empty;
		}

		/// <summary>
		/// The formula calculation manager the columns' formulas are calculated by.
		/// </summary>
		[Browsable( false ), DefaultValue( null )]
		public IUltraCalcManager CalcManager
		{
			get
			{
				return this.calcManager;
			}
			set
			{
				this.calcManager = value;
			}
		}

		/// <summary>
		/// The value list used as the filter drop-down of the column headers.
		/// </summary>
		internal ValueList FilterDropDown
		{
			get
			{
				if ( null == this.filterDropDown )
				{
					this.filterDropDown = new ValueList();
					this.filterDropDown.DisplayStyle = ValueListDisplayStyle.DisplayText;
				}

				return this.filterDropDown;
			}
		}

		internal bool HasFilterDropDown
		{
			get
			{
				return null != this.filterDropDown;
			}
		}

		/// <summary>
		/// The cursor shown when a header is dragged off the grid to hide its column.
		/// </summary>
		internal Cursor HideColumnCursor
		{
			get
			{
				if ( null == this.hideColumnCursor )
					this.hideColumnCursor = Cursors.No;

				return this.hideColumnCursor;
			}
		}

		/// <summary>
		/// Which action a click on a header takes when no override sets it.
		/// </summary>
		internal virtual HeaderClickAction HeaderClickActionDefault
		{
			get
			{
				return HeaderClickAction.SortSingle;
			}
		}

		/// <summary>
		/// The position a column header takes when it has none of its own: the column's index.
		/// </summary>
		internal virtual int GetDefaultColumnHeaderVisiblePosition( UltraGridColumn column )
		{
			return null != column ? column.Index : -1;
		}

		/// <summary>
		/// The smallest height of the headers of a band set by the control, or null for none.
		/// </summary>
		internal virtual int? GetMinimumBandHeadersHeight( UltraGridBand band )
		{
			return null;
		}

		/// <summary>
		/// The tool tip used for the cells and headers.
		/// </summary>
		internal protected virtual Infragistics.Win.ToolTip TooltipTool
		{
			get
			{
				return null;
			}
		}

		#endregion // Images, fonts, misc

		#region Keyboard

		/// <summary>
		/// The key mappings of the control.
		/// </summary>
		internal abstract KeyActionMappingsBase GetKeyActionMappings();

		/// <summary>
		/// The state flags the key mappings are matched against.
		/// </summary>
		internal abstract long GetCurrentState();

		/// <summary>
		/// Performs a mapped key action.
		/// </summary>
		internal abstract bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown );

		#endregion // Keyboard

		#region Accessibility

		/// <summary>
		/// Creates the accessible object for the wrapper of a grid object.
		/// </summary>
		internal AccessibleObject CreateAccessibilityInstance( AccessibleObjectWrapper wrapper )
		{
			return new AccessibleObjectWrapper.UltraAccessibleObject( wrapper );
		}

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childId )
		{
			this.AccessibilityNotifyClients( accEvent, childId );
		}

		#endregion // Accessibility

		#region Dragging

		/// <summary>
		/// True when dragging at the point should scroll the grid: the point is outside the data area.
		/// </summary>
		internal bool ShouldScrollGridOnDragMoveHelper( Point point )
		{
			Rectangle dataArea = this.DisplayLayout.DataArea;
			return !dataArea.IsEmpty && !dataArea.Contains( point );
		}

		/// <summary>
		/// The column chooser a column is being dragged from, if any.
		/// </summary>
		internal virtual UltraGridColumnChooser GetDraggingColumnChooser()
		{
			return null;
		}

		/// <summary>
		/// True when the point (in control coordinates) lies over a shown column chooser.
		/// </summary>
		internal virtual bool IsOverColumnChooser( Point point, bool pointInScreenCoordinates )
		{
			return false;
		}

		/// <summary>
		/// Returns the layout group of the row layout at the point, looking from the start element down.
		/// </summary>
		internal ILayoutGroup GetLayoutGroupFromPointInternal( Point point, UIElement startElement )
		{
			UIElement element = this.GetLayoutGroupContainerElement( point, startElement );
			if ( null == element )
				return null;

			return element.GetContext( typeof( UltraGridGroup ), true ) as UltraGridGroup;
		}

		/// <summary>
		/// Returns the deepest element at the point that holds a row layout group.
		/// </summary>
		internal UIElement GetLayoutGroupContainerElement( Point point, UIElement startElement )
		{
			UIElement element = null != startElement ? startElement : this.DisplayLayout.UIElementInternal;
			if ( null == element )
				return null;

			UIElement found = element.ElementFromPoint( point );
			while ( null != found && null == found.GetContext( typeof( UltraGridGroup ), false ) )
				found = found.Parent;

			return found;
		}

		#endregion // Dragging

		#region External appearance hooks

		// A control that takes appearances from an outside source (a host that styles the grid) overrides
		// these; the grid itself has no outside source.

		internal virtual bool GetExternalCellAppearance( UltraGridColumn column, UltraGridRow row, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalRowAppearance( UltraGridRow row, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalColumnCellAppearance( UltraGridColumn column, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalColumnHeaderAppearance( UltraGridColumn column, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideCellAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideHeaderAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowSelectorAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowSelectorHeaderAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayColor( out Color color )
		{
			color = Color.Empty;
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayBorderColor( out Color color )
		{
			color = Color.Empty;
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayBorderThickness( out int thickness )
		{
			thickness = -1;
			return false;
		}

		internal virtual bool GetExternalAllowRowLayoutColMovingResolved( out GridBagLayoutAllowMoving value )
		{
			value = GridBagLayoutAllowMoving.Default;
			return false;
		}

		internal virtual EmbeddableElementDisplayStyle? GetExternalDisplayStyle()
		{
			return null;
		}

		internal virtual bool? GetExternalSupportsVerticalMousePanning( ColScrollRegion csr )
		{
			return null;
		}

		/// <summary>
		/// Lets a host handle vertical mouse panning; returns true if it did.
		/// </summary>
		internal virtual bool ExternalOnMousePanVertical( int delta )
		{
			return false;
		}

		#endregion // External appearance hooks

		#region App styling

		/// <summary>
		/// The application styling role of the control.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
#pragma warning disable 618
			return new UltraGridRole( this );
#pragma warning restore 618
		}

		#endregion // App styling

		#region Dispose

		/// <summary>
		/// Releases the layout and the drop-downs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.layout )
				{
					this.layout.SubObjectPropChanged -= this.OnLayoutPropChanged;
					this.layout.Dispose();
					this.layout = null;
				}

				if ( null != this.filterDropDown )
				{
					this.filterDropDown.Dispose();
					this.filterDropDown = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose
	}
}
