/*
 * Hosts an embeddable editor inside the cells of a DataGridView column and connects the grid's
 * edit, mouse, layout and styling flow to that editor. Subclasses supply the editor and a
 * ColumnOwner through CreateEditor and CreateOwner; the Editor and Owner properties create each
 * one lazily on first use. The owner answers the editor's per-cell questions (value, format, null
 * text, appearance, read-only) by reading the UltraDataGridViewCell passed as owner context. When
 * the column joins a grid, OnDataGridViewChanged moves every grid handler from the previous grid
 * to the new one, and layout-changing grid events dirty a lazily built control element so the
 * per-cell elements are rebuilt. Appearance is resolved in priority order: edit mode, then
 * selected, then the column's cell appearance and the grid's inherited cell style; mouse events on
 * an editing cell are stored in thread-static weak references and replayed to the control element
 * in grid coordinates.
 */
namespace Infragistics.Win.UltraDataGridView {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using Infragistics.Shared;
    using Infragistics.Win;

    /// <summary>
    /// The class is abstract: a concrete column must implement CreateEditor and CreateOwner. It
    /// implements IUltraControl so elements built under its control element can query its filters,
    /// flat mode and theme support, and raise mouse enter and leave events through it.
    /// </summary>
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [UltraLicense("UltraColumnBase")]
    public abstract class UltraColumnBase : DataGridViewColumn, IUltraControl, IUltraLicensedComponent {
        /// <summary>
        /// Each thread has its own slot, shared by every column on that thread. The weak reference
        /// lets the event args be collected, so a later read can find Target null; the replay
        /// methods then do nothing.
        /// </summary>
        [ ThreadStatic ]
        internal static WeakReference lastCellMouseDownEventArgs = null;
        /// <summary>
        /// Set on every cell mouse-up and cleared again right after OnCellMouseUp has replayed it
        /// to an editing cell, so the parameterless ProcessMouseUp cannot replay the same event
        /// twice.
        /// </summary>
        [ ThreadStatic ]
        internal static WeakReference lastCellMouseUpEventArgs = null;

        /// <summary>
        /// Keys into the Events dictionary. Each event has its own object instance, so handlers of
        /// different events are stored under distinct keys.
        /// </summary>
        private static readonly object EVENT_AFTERENTEREDITMODE = new object();
        private static readonly object EVENT_AFTEREXITEDITMODE = new object();
        private static readonly object EVENT_MOUSEENTERELEMENT = new object();
        private static readonly object EVENT_MOUSELEAVEELEMENT = new object();

        /// <summary>
        /// Created on first access to Editor, which also wires its events; disposed and cleared
        /// when the hosting grid is disposed, so the next access creates a fresh editor.
        /// </summary>
        private EmbeddableEditorBase editor;
        /// <summary>
        /// Created on first access to Owner and kept for the column's lifetime.
        /// </summary>
        private ColumnOwner owner;

        /// <summary>
        /// Null is stored as given, but the DefaultNewRowValue getter reports it as DBNull.Value.
        /// </summary>
        private object defaultNewRowValue;
        /// <summary>
        /// DisplayStyleResolved turns Default into Standard before the owner hands it to the
        /// editor.
        /// </summary>
        private EmbeddableElementDisplayStyle displayStyle;
        private UIElementButtonStyle buttonStyle;
        private IUIElementCreationFilter creationFilter;
        private IUIElementCursorFilter cursorFilter;
        private IUIElementDrawFilter drawFilter;
        private EventHandlerDictionary events;
        private bool flatMode;

        /// <summary>
        /// The three holders are created on demand by their property getters or setters and each is
        /// subscribed to the shared SubObjectPropChangeEventHandler, so a property change in any of
        /// them repaints the column.
        /// </summary>
        private AppearanceHolder cellAppearanceHolder;
        private AppearanceHolder selectedCellAppearanceHolder;
        private AppearanceHolder editCellAppearanceHolder;

        /// <summary>
        /// Starts true to match the DefaultValue(true) attribute on SupportsThemes.
        /// </summary>
        private bool supportsThemes = true;
        /// <summary>
        /// ShouldSerializeImageTransparentColor compares against this starting value, so only a
        /// changed color is serialized.
        /// </summary>
        private System.Drawing.Color transparentColor = System.Drawing.Color.Transparent;

        /// <summary>
        /// The grid whose events are currently hooked. It is kept separately because when
        /// OnDataGridViewChanged runs, DataGridView already returns the new grid, and the old one
        /// is still needed to remove the handlers.
        /// </summary>
        private DataGridView cachedGrid;

        /// <summary>
        /// Root element covering the grid's client area, built on first use of ControlUIElement. It
        /// is reset to null when the grid changes or is disposed; SafeDirtyChildElements tests this
        /// field so it never builds the element just to dirty it.
        /// </summary>
        private UltraColumnControlUIElement controlUIElement;

        // We move the setting of KeyEntersEditMode to the row. The framework automatically
        // enters cell edit mode as soon as you click on the cell. Getting grid to not do
        // that is diffcult since that means handling the mouse events.
        //
        internal bool shouldEnterEditMode;

        // Editor's AfterExitEditMode event doesn't get fired when the cell editor exits edit mode
        // because of focus change. So hold on to the editor in the CellEndEdit method to support
        // that scenario.
        //
        internal EmbeddableEditorBase lastEditorInEditMode;

        // Added a new event to SubObjectPropChangedSink which returns subobject property change
        // events for potentially many sub objects. Use that from now on instead of creating an
        // individual event handler for each property change of the editor. This will reduce the
        // memory consumption.
        // 
        private SubObjectPropChangeEventHandler subObjectPropChangeEventHandler;

        /// <summary>
        /// Remains null when validation throws FileNotFoundException in the constructor; Dispose
        /// releases it when present.
        /// </summary>
        private Infragistics.Shared.UltraLicense license;

        /// <summary>
        /// Must not return null; the Editor getter throws a NullReferenceException in that case.
        /// </summary>
        protected abstract EmbeddableEditorBase CreateEditor( );

        /// <summary>
        /// Called once, on the first read of Owner.
        /// </summary>
        protected abstract ColumnOwner CreateOwner( );

        /// <summary>
        /// The virtual DefaultSortMode is read here, so an override runs before the derived
        /// constructor's body has run and must not depend on fields that body sets. Installing an
        /// UltraDataGridViewCell template makes the grid create cells that can host the editor for
        /// every new row.
        /// </summary>
        public UltraColumnBase( ) {
            try {
                // A FileNotFoundException from validation is swallowed and leaves license null;
                // any other exception propagates out of the constructor.
                this.license = LicenseManager.Validate( typeof( UltraColumnBase ), this ) as UltraLicense;
            } catch ( System.IO.FileNotFoundException ) { }

			this.SortMode = this.DefaultSortMode;

			this.CellTemplate = new UltraDataGridViewCell( );
        }

        public UltraColumnBase( System.ComponentModel.IContainer container ) : this( ) {
			// A null container is accepted; the column is then simply not added to one.
			if ( null != container )
				container.Add( this );
        }

        /// <summary>
        /// Occurs after the column's editor enters edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraColumnBase_E_AfterEnterEditMode")]
        public event EventHandler AfterEnterEditMode {
            // Handlers are kept in the lazily created Events dictionary under a private key, not
            // in a compiler-generated field; the other three events below follow the same pattern.
            add { this.Events.AddHandler( UltraColumnBase.EVENT_AFTERENTEREDITMODE, value );  }
            remove { this.Events.RemoveHandler( UltraColumnBase.EVENT_AFTERENTEREDITMODE, value ); }
        }

        /// <summary>
        /// Occurs after the column's editor exits edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraColumnBase_E_AfterExitEditMode")]
        public event EventHandler AfterExitEditMode {
            add { this.Events.AddHandler( UltraColumnBase.EVENT_AFTEREXITEDITMODE, value );  }
            remove { this.Events.RemoveHandler( UltraColumnBase.EVENT_AFTEREXITEDITMODE, value ); }
        }
        
        /// <summary>
        /// Occurs when the mouse enters any element maintained by this object's owned collection.
        /// </summary>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraColumnBase_E_MouseEnterElement")]
        public event UIElementEventHandler MouseEnterElement {
            add { this.Events.AddHandler( UltraColumnBase.EVENT_MOUSEENTERELEMENT, value );  }
            remove { this.Events.RemoveHandler( UltraColumnBase.EVENT_MOUSEENTERELEMENT, value ); }
        }
        
        /// <summary>
        /// Occurs when the mouse moves away from any element maintained by this object's collection.
        /// </summary>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraColumnBase_E_MouseLeaveElement")]
        public event UIElementEventHandler MouseLeaveElement {
            add { this.Events.AddHandler( UltraColumnBase.EVENT_MOUSELEAVEELEMENT, value );  }
            remove { this.Events.RemoveHandler( UltraColumnBase.EVENT_MOUSELEAVEELEMENT, value ); }
        }

        /// <summary>
        /// The handler is hooked on the whole grid, so it first filters to this column's index.
        /// Cells that are not UltraDataGridViewCell are left to the grid; for the rest, the edit is
        /// cancelled unless ShouldEnterEditModeResolved allows it, which it always does under
        /// EditProgrammatically.
        /// </summary>
        private void grid_CellBeginEdit( object sender, DataGridViewCellCancelEventArgs e ) {
            if ( e.ColumnIndex != this.Index )
                return;

            UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;
            if ( null == cell )
                return;

            if ( !cell.Column.ShouldEnterEditModeResolved )
                e.Cancel = true;
        }

        /// <summary>
        /// The editor does not raise AfterExitEditMode when it loses edit mode through a focus
        /// change, so the editor remembered in lastEditorInEditMode is told to exit here. The field
        /// is then cleared so a later end-edit does not repeat the call.
        /// </summary>
        private void grid_CellEndEdit( object sender, DataGridViewCellEventArgs e ) {
            if ( e.ColumnIndex != this.Index )
                return;

			if ( null != this.lastEditorInEditMode ) {
				this.lastEditorInEditMode.ExitEditMode( true, true );
				this.lastEditorInEditMode = null;
			}
        }

		/// <summary>
		/// Shared by many grid events with different argument types; every one derives from
		/// EventArgs, so the single method fits them all. A pending edit is committed because cell
		/// geometry changed under the editor, except when the rows collection changed, which
		/// arrives as CollectionChangeEventArgs. The elements are then dirtied in every case.
		/// </summary>
		void grid_ElementSizeChanged(object sender, System.EventArgs e) {
			if (null != this.lastEditorInEditMode && !(e is System.ComponentModel.CollectionChangeEventArgs))
				this.DataGridView.EndEdit( DataGridViewDataErrorContexts.Commit );

			this.SafeDirtyChildElements();
		}

        /// <summary>
        /// Handlers are removed from cachedGrid, the grid being disposed, and the column drops its
        /// references to it and to the control element built for it. The editor is disposed and
        /// cleared, so a later Editor read creates and wires a new one.
        /// </summary>
        private void grid_Disposed( object sender, EventArgs e ) {
            this.UnHookGridEvents( this.cachedGrid );

            // We should just dispose the editor and clear the reference to it.
            // 
			if ( null != this.editor ) {
				this.editor.Dispose( );
				this.editor = null;
			}

            this.cachedGrid = null;
            this.controlUIElement = null;
		}

		/// <summary>
		/// Marks the grid's current cell dirty as soon as the editor's value changes, so the grid
		/// treats the cell as changed and commits it when the edit ends.
		/// </summary>
		void editor_ValueChanged(object sender, System.EventArgs e) {
			this.DataGridView.NotifyCurrentCellDirty(true);
		}

		void editor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// On Escape the editor leaves edit mode first, and then the grid ends its edit.
			// InitialValueRestoration is among the contexts passed, so any data error raised in
			// that step is reported in that context.
			if (e.KeyData == Keys.Escape) {
				this.editor.ExitEditMode( true, false );
                
				this.DataGridView.EndEdit( 
					DataGridViewDataErrorContexts.Parsing | DataGridViewDataErrorContexts.InitialValueRestoration );
			}
		}

		/// <summary>
		/// Re-raises the editor's event from the column, so subscribers receive the column as
		/// sender.
		/// </summary>
		void editor_AfterEnterEditMode(object sender, System.EventArgs e) {
			this.OnAfterEnterEditMode( e );
		}

		void editor_AfterExitEditMode(object sender, System.EventArgs e) {
			this.OnAfterExitEditMode( e );
		}
        
		/// <summary>
		/// Every property change reported by the editor or by any appearance holder arrives here
		/// and repaints the column. An override that reacts to particular changes should still call
		/// the base method to keep that repaint.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange ) {
			this.SafeDirtyChildElements();
        }

        /// <summary>
        /// The order matters: the old grid is unhooked before cachedGrid is overwritten, and the
        /// control element is dropped because it was sized and parented for the old grid. A null
        /// new grid simply leaves nothing hooked.
        /// </summary>
        protected override void OnDataGridViewChanged( ) {
			this.UnHookGridEvents( this.cachedGrid );

			this.cachedGrid = this.DataGridView;
			this.controlUIElement = null;

			this.HookGridEvents( this.DataGridView );
		}

        /// <summary>
        /// Handler removal with a newly created delegate works because delegate equality compares
        /// target and method. The editor's four handlers are removed here, but the editor itself is
        /// disposed only in grid_Disposed. Each holder is unsubscribed and then dropped, so the
        /// Has*Appearance properties return false afterwards.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if ( null != this.license ) {
                this.license.Dispose( );
                this.license = null;
            }

			if ( null != this.editor ) {
				this.editor.KeyDown -= new System.Windows.Forms.KeyEventHandler( this.editor_KeyDown );
				this.editor.ValueChanged -= new System.EventHandler( this.editor_ValueChanged );
				this.editor.AfterEnterEditMode -= new System.EventHandler( this.editor_AfterEnterEditMode );
				this.editor.AfterExitEditMode -= new System.EventHandler( this.editor_AfterExitEditMode );
			}

			if ( null != this.cellAppearanceHolder ) {
				this.cellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;

				this.cellAppearanceHolder = null;
			}

			if ( null != this.editCellAppearanceHolder ) {
				this.editCellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;

                this.editCellAppearanceHolder = null;
			}

			if ( null != this.selectedCellAppearanceHolder ) {
				this.selectedCellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;

                this.selectedCellAppearanceHolder = null;
			}

            base.Dispose( disposing );
		}

		/// <summary>
		/// Falls back to object when the column has no ValueType.
		/// </summary>
		internal protected virtual System.Type FormattedValueType {
			get {
				if (null != this.ValueType)
					return this.ValueType;
				return typeof (object);
			}
		}
        
		/// <summary>
		/// The base Clone copies the DataGridViewColumn state, and InitializeFrom adds this class's
		/// own settings. If the base returns an object that is not an UltraColumnBase, null is
		/// returned.
		/// </summary>
		public override System.Object Clone() {
			UltraColumnBase column = base.Clone() as UltraColumnBase;
			if (null != column)
				column.InitializeFrom(this);
			return column;
		}

		/// <summary>
		/// Fill, ColumnHeader and None are left entirely to the base class. Every other mode
		/// measures cells through the editor; the header width is included only for AllCells and
		/// DisplayedCells, and NotSet or AllCellsExceptHeader measure every row without the header.
		/// </summary>
		public override int GetPreferredWidth(DataGridViewAutoSizeColumnMode autoSizeColumnMode, bool fixedHeight) {
			// If SizeToFit is set then we don't need to precompute the preferred width of the column. This will
			// reduce the overhead when SizeToFit is set.
			//
            switch ( autoSizeColumnMode ) {
                case DataGridViewAutoSizeColumnMode.Fill:
                case DataGridViewAutoSizeColumnMode.ColumnHeader:
                case DataGridViewAutoSizeColumnMode.None:
                    return base.GetPreferredWidth( autoSizeColumnMode, fixedHeight );
            }

			int prefWidth =	0;

			// Seeds the maximum with the base width, which is at least the header's. For example,
			// a header of 80 and cells measuring 60 and 120 give 120; cells of at most 50 give 80.
			bool bCalculateHeaderWidth = DataGridViewAutoSizeColumnMode.AllCells == autoSizeColumnMode || 
				DataGridViewAutoSizeColumnMode.DisplayedCells == autoSizeColumnMode;
			if ( bCalculateHeaderWidth )
				prefWidth = base.GetPreferredWidth( autoSizeColumnMode, fixedHeight );

			bool onlyVisibleRows = DataGridViewAutoSizeColumnMode.DisplayedCells == autoSizeColumnMode ||
					DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader == autoSizeColumnMode;
			DataGridViewCell firstDisplayedCell = onlyVisibleRows ? this.DataGridView.FirstDisplayedCell : null;
			// In displayed-only modes the loop starts at the first displayed row. When nothing is
			// displayed it starts at RowCount, so no row is measured and the result is the header
			// width for DisplayedCells or 0 for DisplayedCellsExceptHeader.
			int firstIndex = onlyVisibleRows ? ( null != firstDisplayedCell ? firstDisplayedCell.RowIndex : this.DataGridView.RowCount ) : 0;

			// Iterate only for the visible rows when DisplayedCells/DisplayedCellsExceptHeader is specifed
			// as the autoSizeColumnMode.
            for (int i = firstIndex; i < this.DataGridView.RowCount; i++) {
				if ( onlyVisibleRows ) {
					// The rectangle is empty for a row that isn't shown, so the loop stops at the
					// first hidden row after the first displayed one. Rows 40 to 59 on screen, for
					// example, mean only those 20 rows are measured.
					Rectangle rowRect = this.DataGridView.GetRowDisplayRectangle( i, false );
					if ( rowRect.IsEmpty )
						break;
				}

				// The cell is passed as owner context, so the editor measures through the owner
				// using that cell's value and style.
				UltraDataGridViewCell cell = this.DataGridView.Rows[i].Cells[this.Index] as UltraDataGridViewCell;
                Size size = this.Editor.GetSize(this.Owner, cell, false, true, false);
                prefWidth = Math.Max(size.Width, prefWidth);
            }

            return prefWidth;
        }
        
		/// <summary>
		/// The base never lets a key start editing; a subclass overrides this to choose the keys
		/// that do.
		/// </summary>
		internal protected virtual bool KeyEntersEditMode( System.Windows.Forms.KeyEventArgs e ) {
			return false;
		}

		internal protected virtual void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell ) { }
        
        
		/// <summary>
		/// The value reaches the editor only while it is in edit mode; at other times the
		/// assignment is ignored.
		/// </summary>
		internal protected virtual object FormattedValue {
			set  {
				if (this.Editor.IsInEditMode)
					this.Editor.Value = value;
			}
		}

		/// <summary>
		/// While the cell is editing and the editor reports its value as valid, the live editor
		/// value is returned; otherwise the cell's stored value is read through the owner. The
		/// context argument is not consulted.
		/// </summary>
		internal protected virtual object GetFormattedValue(DataGridViewDataErrorContexts context, UltraDataGridViewCell cell) {
			if (cell.EditorIsInEditMode && this.editor.IsValid)
				return this.Editor.Value;

			return this.Owner.GetValue(cell);
		}

		/// <summary>
		/// Returns Rectangle.Empty when no element for the cell exists among the control element's
		/// children.
		/// </summary>
		internal protected virtual System.Drawing.Rectangle GetValueAreaRect( UltraDataGridViewCell cell ) {
			UIElement elem = this.GetElementFromCell(cell);
			return null != elem ? elem.Rect : System.Drawing.Rectangle.Empty;
		}

		/// <summary>
		/// The grid's own verdict in dataGridViewWantsInputKey is ignored; the editor alone decides
		/// which keys it consumes.
		/// </summary>
		internal protected virtual bool IsInputKey(Keys keyData, bool dataGridViewWantsInputKey) {
			return this.Editor.IsInputKey(keyData);
		}

		/// <summary>
		/// Returns the formatted value unchanged; the cell style is not consulted.
		/// </summary>
		internal protected virtual object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle) {
			return formattedValue;
		}

		/// <summary>
		/// The args are recorded on every mouse-down, even when the cell isn't editing, so that
		/// ProcessMouseDown can replay them later, for instance once editing has begun. They are
		/// replayed at once only when the cell is already in edit mode.
		/// </summary>
		internal protected virtual void OnCellMouseDown( DataGridViewCellMouseEventArgs e ) {
			UltraColumnBase.lastCellMouseDownEventArgs = new WeakReference( e );

			UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;
			if ( cell.EditorIsInEditMode )
				this.ProcessMouseDown( e );
		}

		/// <summary>
		/// Replayed immediately only when the cell is editing, and the stored args are then cleared
		/// so they cannot be replayed again later.
		/// </summary>
		internal protected virtual void OnCellMouseUp( DataGridViewCellMouseEventArgs e ) {
			UltraColumnBase.lastCellMouseUpEventArgs = new WeakReference( e );

			UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;
			if ( cell.EditorIsInEditMode ) {
				this.ProcessMouseUp( cell );
				UltraColumnBase.lastCellMouseUpEventArgs = null;
			}
		}

		internal protected virtual void OnCellKeyPress( KeyPressEventArgs e, int rowIndex ) { }

		internal protected virtual void OnCellKeyDown( KeyEventArgs e, int rowIndex ) { }

		/// <summary>
		/// Guards against stale args in the shared thread-static slot: they are replayed only when
		/// the cell belongs to this column's grid and the recorded row and column match the cell.
		/// Args recorded for another cell are ignored.
		/// </summary>
		internal void ProcessMouseDown( DataGridViewCell cell ) {
			DataGridViewCellMouseEventArgs args = UltraColumnBase.lastCellMouseDownEventArgs == null ? null : 
				UltraColumnBase.lastCellMouseDownEventArgs.Target as DataGridViewCellMouseEventArgs;

			if ( null != args && cell.DataGridView == this.DataGridView &&
				args.RowIndex == cell.RowIndex && args.ColumnIndex == cell.ColumnIndex )
				this.ProcessMouseDown( args );
		}

		/// <summary>
		/// Unlike the overload taking a cell, this replays whatever args are stored without
		/// checking which cell they came from; it does nothing when none are stored or they have
		/// been collected.
		/// </summary>
		protected internal void ProcessMouseDown( ) {
			DataGridViewCellMouseEventArgs args = UltraColumnBase.lastCellMouseDownEventArgs == null ? null : 
				UltraColumnBase.lastCellMouseDownEventArgs.Target as DataGridViewCellMouseEventArgs;

			this.ProcessMouseDown( args );
		}

        /// <summary>
        /// Returns at once when there are no args to replay.
        /// </summary>
        private void ProcessMouseDown( DataGridViewCellMouseEventArgs args ) {
            if ( null == args )
                return;

            // Editor was not resolving mouse up events. Mouse down gets resolved but mouse up
            // does not resolve because the mouse is released while over the grid instead of
            // the edit control itself.
            // 
            Rectangle cellRect = this.DataGridView.GetCellDisplayRectangle( args.ColumnIndex, args.RowIndex, false );
            // The grid reports mouse positions relative to the cell, while the control element
            // spans the grid's client area, so the cell's display origin is added. A click at (5,
            // 3) in a cell whose display rectangle starts at (200, 44) becomes (205, 47).
            MouseEventArgs mouseArgs = new MouseEventArgs( args.Button, args.Clicks, 
                cellRect.X + args.X, cellRect.Y + args.Y, args.Delta );

            // Reading ControlUIElement builds the element if it does not exist yet, so a replay
            // can create it.
            this.ControlUIElement.InternalProcessMouseDown( this.DataGridView, mouseArgs );
        }

		/// <summary>
		/// The same guard as the mouse-down overload: the args must match this cell's row and
		/// column, and the cell must belong to this column's grid.
		/// </summary>
		internal void ProcessMouseUp( DataGridViewCell cell ) {
			DataGridViewCellMouseEventArgs args = UltraColumnBase.lastCellMouseUpEventArgs == null ? null : 
				UltraColumnBase.lastCellMouseUpEventArgs.Target as DataGridViewCellMouseEventArgs;

			if ( null != args && cell.DataGridView == this.DataGridView &&
				args.RowIndex == cell.RowIndex && args.ColumnIndex == cell.ColumnIndex )
				this.ProcessMouseUp( args );
		}

		/// <summary>
		/// Replays the stored mouse-up args without a cell check; it does nothing when they are
		/// absent or collected.
		/// </summary>
		protected internal void ProcessMouseUp( ) {
			DataGridViewCellMouseEventArgs args = UltraColumnBase.lastCellMouseUpEventArgs == null ? null : 
				UltraColumnBase.lastCellMouseUpEventArgs.Target as DataGridViewCellMouseEventArgs;

			this.ProcessMouseUp( args );
		}

		/// <summary>
		/// Mirrors the mouse-down path: cell-relative coordinates are shifted by the cell's display
		/// origin before being handed to the control element.
		/// </summary>
		private void ProcessMouseUp( DataGridViewCellMouseEventArgs args ) {
			if ( null == args )
				return;

			// Editor was not resolving mouse up events. Mouse down gets resolved but mouse up
			// does not resolve because the mouse is released while over the grid instead of
			// the edit control itself.
			// 
			Rectangle cellRect = this.DataGridView.GetCellDisplayRectangle( args.ColumnIndex, args.RowIndex, false );
			MouseEventArgs mouseArgs = new MouseEventArgs( args.Button, args.Clicks, 
				cellRect.X + args.X, cellRect.Y + args.Y, args.Delta );

			this.ControlUIElement.InternalProcessMouseUp( this.DataGridView, mouseArgs );
		}

		/// <summary>
		/// A null grid is ignored. Events with different delegate types all route to
		/// grid_ElementSizeChanged because each handler's parameter is compatible with EventArgs.
		/// Every subscription made here must have a matching removal in UnHookGridEvents, or the
		/// grid keeps the column alive and keeps calling it.
		/// </summary>
		private void HookGridEvents( DataGridView grid ) {
			if ( null == grid )
				return;

			grid.CellBeginEdit += new DataGridViewCellCancelEventHandler( this.grid_CellBeginEdit );
			grid.CellEndEdit += new DataGridViewCellEventHandler( this.grid_CellEndEdit );

			// Hook in several other grid events so we can dirty the editors when those events occur.
			// 
			grid.BorderStyleChanged += new EventHandler( this.grid_ElementSizeChanged );
			grid.CellBorderStyleChanged += new EventHandler( this.grid_ElementSizeChanged );
			grid.ColumnHeadersHeightChanged += new EventHandler( this.grid_ElementSizeChanged );
			grid.ColumnWidthChanged += new DataGridViewColumnEventHandler( this.grid_ElementSizeChanged );
			grid.MarginChanged += new EventHandler( this.grid_ElementSizeChanged );
			grid.RowHeadersWidthChanged += new EventHandler( this.grid_ElementSizeChanged );
			grid.RowHeightChanged += new DataGridViewRowEventHandler( this.grid_ElementSizeChanged );
			grid.Scroll += new ScrollEventHandler( this.grid_ElementSizeChanged );
			grid.Sorted += new EventHandler( this.grid_ElementSizeChanged );

			// Handle case when the grid gets disposed while in edit mode.
			//
			grid.Disposed += new EventHandler( this.grid_Disposed );

			// Also hook into the Rows collection's CollectionChanged event so when the rows 
			// get added or removed, we can regenerate the elements.
			//
			grid.Rows.CollectionChanged += new CollectionChangeEventHandler( this.grid_ElementSizeChanged );

			grid.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler( this.grid_ElementSizeChanged );
		}

		/// <summary>
		/// Mirrors HookGridEvents exactly. A null grid is ignored, which covers the first attach,
		/// when cachedGrid is still null.
		/// </summary>
		private void UnHookGridEvents( DataGridView grid ) {
			if ( null == grid )
				return;

			grid.CellBeginEdit -= new DataGridViewCellCancelEventHandler( this.grid_CellBeginEdit );
			grid.CellEndEdit -= new DataGridViewCellEventHandler( this.grid_CellEndEdit );

			grid.BorderStyleChanged -= new EventHandler( this.grid_ElementSizeChanged );
			grid.CellBorderStyleChanged -= new EventHandler( this.grid_ElementSizeChanged );
			grid.ColumnHeadersHeightChanged -= new EventHandler( this.grid_ElementSizeChanged );
			grid.ColumnWidthChanged -= new DataGridViewColumnEventHandler( this.grid_ElementSizeChanged );
			grid.MarginChanged -= new EventHandler( this.grid_ElementSizeChanged );
			grid.RowHeadersWidthChanged -= new EventHandler( this.grid_ElementSizeChanged );
			grid.RowHeightChanged -= new DataGridViewRowEventHandler( this.grid_ElementSizeChanged );
			grid.Scroll -= new ScrollEventHandler( this.grid_ElementSizeChanged );
			grid.Sorted -= new EventHandler( this.grid_ElementSizeChanged );

			grid.Disposed -= new EventHandler( this.grid_Disposed );

			grid.Rows.CollectionChanged -= new CollectionChangeEventHandler( this.grid_ElementSizeChanged );

			grid.ColumnDisplayIndexChanged -= new DataGridViewColumnEventHandler( this.grid_ElementSizeChanged );
		}

		/// <summary>
		/// Returns the embeddable element that displays the specified cell.
		/// </summary>
		[ System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced) ]
		protected internal EmbeddableUIElementBase GetElementFromCell( UltraDataGridViewCell cell ) {
			// Searches only the direct children of the control element and builds that element if
			// it is missing.
			return this.GetElementFromCell( cell, this.ControlUIElement.ChildElements );
		}

        [ System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced) ]
        protected internal EmbeddableUIElementBase GetElementFromCell(UltraDataGridViewCell cell, UIElementsCollection elements) {
            // Linear scan that returns the first embeddable element whose OwnerContext compares
            // equal to the cell with ==, or null when none matches.
            foreach ( UIElement elem in elements ) {
                EmbeddableUIElementBase embeddableElement = elem as EmbeddableUIElementBase;
                if ( null != embeddableElement && embeddableElement.OwnerContext == cell )
                    return embeddableElement;
            }
            return null;
        }

		/// <summary>
		/// Reads the handler from the Events dictionary and invokes it only when one is registered;
		/// an override should call the base to keep raising the event.
		/// </summary>
		protected virtual void OnAfterEnterEditMode( EventArgs e ) {
			EventHandler handler = (EventHandler)Events[EVENT_AFTERENTEREDITMODE];

			if ( null != handler )
				handler( this, e );
		}

		protected virtual void OnAfterExitEditMode( EventArgs e ) {
			EventHandler handler = (EventHandler)Events[EVENT_AFTEREXITEDITMODE];

			if ( null != handler )
				handler( this, e );
		}

		protected virtual void OnMouseEnterElement( UIElementEventArgs e ) {
			UIElementEventHandler handler = (UIElementEventHandler)Events[EVENT_MOUSEENTERELEMENT];

			if ( null != handler )
				handler( this, e );
		}

		protected virtual void OnMouseLeaveElement( UIElementEventArgs e ) {
			UIElementEventHandler handler = (UIElementEventHandler)Events[EVENT_MOUSELEAVEELEMENT];

			if ( null != handler )
				handler( this, e );
		}

        /// <summary>
        /// Elements under the control element report mouse entry through IUltraControl, which is
        /// turned into the column's public event.
        /// </summary>
        void IUltraControl.FireMouseEnterElement( UIElementEventArgs e ) {
            this.OnMouseEnterElement( e );
        }
 
        void IUltraControl.FireMouseLeaveElement( UIElementEventArgs e ) {
            this.OnMouseLeaveElement( e );
        }


		/// <summary>
		/// Phases are applied from highest to lowest priority. Every shown resolve step sets a
		/// property only while it is still requested and not yet set, then clears its request flag,
		/// so an earlier phase wins. For example, an editing, selected cell whose edit appearance
		/// sets BackColor keeps that color, and the selected phase can still fill ForeColor.
		/// </summary>
		protected internal void ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea ) {
			UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;

			if (cell.EditorIsInEditMode)
				this.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, AppearancePhase.EditMode );

			if ( cell.Selected )
				this.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, AppearancePhase.Selected );

			this.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, AppearancePhase.Normal );
		}
        
		/// <summary>
		/// The phases in the order ResolveAppearance applies them.
		/// </summary>
		internal protected enum AppearancePhase {
			EditMode,
			Selected,
			Normal
		}

		/// <summary>
		/// Virtual so a subclass can add to or replace a single phase; EditMode merges only when an
		/// edit appearance exists.
		/// </summary>
		internal protected virtual void ResolveAppearancePhase( 
			object ownerContext, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea,
			AppearancePhase phase ) {
			switch ( phase ) {
				case AppearancePhase.EditMode:
					if ( this.HasEditCellAppearance )
						this.EditCellAppearance.MergeData( ref appearance, ref requestedProps );
					break;

				case AppearancePhase.Selected:
					this.ResolveSelectedCellAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
					break;

				case AppearancePhase.Normal:
					if ( this.HasCellAppearance )
						this.CellAppearance.MergeData( ref appearance, ref requestedProps );

					// After the column's cell appearance, anything still unset falls back to the
					// grid's inherited cell style.
					ResolveCellStyle( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
					break;
			}
		}

		/// <summary>
		/// The column's selected appearance is merged first; selection colors from the grid's
		/// inherited style then fill the back and fore colors that remain unset.
		/// </summary>
		private void ResolveSelectedCellAppearance( 
			object ownerContext, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea ) {

			if ( this.HasSelectedCellAppearance )
				this.SelectedCellAppearance.MergeData( ref appearance, ref requestedProps );

			UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
            DataGridViewCellStyle cellStyle = cell.InheritedStyle;

            if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) ) {
                // A SelectionBackColor of Color.Empty means the style gives none, so the system
                // highlight color is used.
                if ( Color.Empty == cellStyle.SelectionBackColor )
                    appearance.BackColor = SystemColors.Highlight;
                else
                    appearance.BackColor = cellStyle.SelectionBackColor;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor ) ) {
                if ( Color.Empty == cellStyle.SelectionForeColor )
                    appearance.ForeColor = SystemColors.HighlightText;
                else
                    appearance.ForeColor = cellStyle.SelectionForeColor;

                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

		/// <summary>
		/// Converts the grid's inherited cell style into appearance values for anything still
		/// requested and unset. Colors come from the selection or the normal pair depending on
		/// cell.Selected, each falling back to a system color when the style leaves it as
		/// Color.Empty.
		/// </summary>
		private static void ResolveCellStyle( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea ) {
			UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
			DataGridViewCellStyle cellStyle = cell.InheritedStyle;

			if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) ) {
				if ( !cell.Selected ) {
					if ( Color.Empty == cellStyle.BackColor )
						appearance.BackColor = SystemColors.Window;
					else	
						appearance.BackColor = cellStyle.BackColor;
				} else {
					if ( Color.Empty == cellStyle.SelectionBackColor )
						appearance.BackColor = SystemColors.Highlight;
					else
						appearance.BackColor = cellStyle.SelectionBackColor;
				}

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor ) ) {
				if ( !cell.Selected ) {
					if ( Color.Empty == cellStyle.ForeColor )
						appearance.ForeColor = SystemColors.WindowText;
					else
						appearance.ForeColor = cellStyle.ForeColor;
				} else {
					if ( Color.Empty == cellStyle.SelectionForeColor )
						appearance.ForeColor = SystemColors.HighlightText;
					else
						appearance.ForeColor = cellStyle.SelectionForeColor;
				}

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			// Disabled colors do not come from the cell style; they are fixed system colors.
			if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled ) ) {
                appearance.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }

			if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled ) ) {
                appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
            }

			// Font size, name and styles, and also both alignments and trimming, are filled only
			// when the style has a Font; without one they stay unset here.
			if ( null != cellStyle.Font ) {
				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontSize ) ) {
					appearance.FontData.SizeInPoints = cellStyle.Font.SizeInPoints;
					requestedProps &= ~AppearancePropFlags.FontSize;
				}

				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign ) ) {
					appearance.TextHAlign = GetHAlign( cellStyle.Alignment );
					requestedProps &= ~AppearancePropFlags.TextHAlign;
				}

				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign ) ) {
					appearance.TextVAlign = GetVAlign( cellStyle.Alignment );
					requestedProps &= ~AppearancePropFlags.TextVAlign;
				}

				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontName ) ) {
					appearance.FontData.Name = cellStyle.Font.Name;
					requestedProps &= ~AppearancePropFlags.FontName;
				}

				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontBold ) ) {
					appearance.FontData.Bold = GetDefaultableBoolean( cellStyle.Font.Bold );
					requestedProps &= ~AppearancePropFlags.FontBold;
				}

				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontItalic ) ) {
					appearance.FontData.Italic = GetDefaultableBoolean( cellStyle.Font.Italic );
					requestedProps &= ~AppearancePropFlags.FontItalic;
				}

				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontStrikeout ) ) {
					appearance.FontData.Strikeout = GetDefaultableBoolean( cellStyle.Font.Strikeout );
					requestedProps &= ~AppearancePropFlags.FontStrikeout;
				}

				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontUnderline ) ) {
					appearance.FontData.Underline = GetDefaultableBoolean( cellStyle.Font.Underline );
					requestedProps &= ~AppearancePropFlags.FontUnderline;
				}

				// Trimming is always resolved to ellipsis, whatever the style says.
				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.TextTrimming ) ) {
					appearance.TextTrimming = TextTrimming.EllipsisCharacter;
					requestedProps &= ~AppearancePropFlags.TextTrimming;
				}
			}
		}

		/// <summary>
		/// True only when the flag is still requested and the appearance has not already set it.
		/// For example, with BackColor and ForeColor requested and BackColor already set, BackColor
		/// yields false and ForeColor true.
		/// </summary>
		internal protected static bool ShouldSetAppearanceProp( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags propFlag ) {
			return ( 0 != ( requestedProps & propFlag ) ) && !appearance.HasPropertyBeenSet( propFlag );
		}

		/// <summary>
		/// Maps a plain bool onto the True and False values; Default is never produced.
		/// </summary>
		private static DefaultableBoolean GetDefaultableBoolean( bool value ) {
			return value ? DefaultableBoolean.True : DefaultableBoolean.False;
		}

		/// <summary>
		/// The horizontal part of the grid's nine-way alignment; NotSet and any value not listed
		/// map to Default.
		/// </summary>
		private static HAlign GetHAlign( DataGridViewContentAlignment dataGridViewContentAlignment ) {
			switch ( dataGridViewContentAlignment ) {
				case DataGridViewContentAlignment.BottomLeft:
				case DataGridViewContentAlignment.TopLeft:
				case DataGridViewContentAlignment.MiddleLeft:
					return HAlign.Left;

				case DataGridViewContentAlignment.BottomCenter:
				case DataGridViewContentAlignment.TopCenter:
				case DataGridViewContentAlignment.MiddleCenter:
					return HAlign.Center;

				case DataGridViewContentAlignment.BottomRight:
				case DataGridViewContentAlignment.MiddleRight:
				case DataGridViewContentAlignment.TopRight:
					return HAlign.Right;
			}

			return HAlign.Default;
		}

		/// <summary>
		/// The vertical part of the same alignment; NotSet and any value not listed map to Default.
		/// </summary>
		private static VAlign GetVAlign( DataGridViewContentAlignment dataGridViewContentAlignment ) {
			switch ( dataGridViewContentAlignment ) {
				case DataGridViewContentAlignment.BottomRight:
				case DataGridViewContentAlignment.BottomCenter:
				case DataGridViewContentAlignment.BottomLeft:
					return VAlign.Bottom;

				case DataGridViewContentAlignment.TopRight:
				case DataGridViewContentAlignment.TopCenter:
				case DataGridViewContentAlignment.TopLeft:
					return VAlign.Top;

				case DataGridViewContentAlignment.MiddleLeft:
				case DataGridViewContentAlignment.MiddleCenter:
				case DataGridViewContentAlignment.MiddleRight:
					return VAlign.Middle;
			}

			return VAlign.Default;
		}

		// Dirties the child elements only when the control element has already been created,
		// so that it isn't created needlessly.
		//
		protected internal void SafeDirtyChildElements( ) {
			if ( null != this.controlUIElement ) {
				// The whole control element is dirtied, so every cell's element is rebuilt on the
				// next use.
				this.controlUIElement.DirtyChildElements( false );

				if ( null != this.DataGridView )
					this.DataGridView.Invalidate( this.DataGridView.GetColumnDisplayRectangle( this.Index, true ) );
			}
		}

		/// <summary>
		/// Called once by the Editor getter, right after CreateEditor. An override should call the
		/// base to keep these handlers, which Dispose removes again, and the shared property-change
		/// delegate, which routes editor property changes to a repaint.
		/// </summary>
		protected virtual void InitializeEditor( ) {
			this.editor.KeyDown += new System.Windows.Forms.KeyEventHandler( this.editor_KeyDown );
			this.editor.ValueChanged += new System.EventHandler( this.editor_ValueChanged );
			this.editor.AfterEnterEditMode += new System.EventHandler( this.editor_AfterEnterEditMode );
			this.editor.AfterExitEditMode += new System.EventHandler( this.editor_AfterExitEditMode );
			this.editor.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
		}

		/// <summary>
		/// Appearances are cloned so the two columns never share an appearance object; when the
		/// source has none, this column's own is reset. The remaining settings are copied field by
		/// field, and the editor and owner are not copied, so the clone creates its own on first
		/// use.
		/// </summary>
		protected virtual void InitializeFrom( UltraColumnBase source ) {
			if ( null == source )
				throw new ArgumentNullException( "source" );

			if ( source.HasCellAppearance )
				this.CellAppearance = source.CellAppearance.Clone( ) as AppearanceBase;
			else if ( this.HasCellAppearance )
				this.ResetCellAppearance( );

			if ( source.HasEditCellAppearance )
				this.EditCellAppearance = source.EditCellAppearance.Clone( ) as AppearanceBase;
			else if ( this.HasEditCellAppearance )
				this.ResetEditCellAppearance( );

			if ( source.HasSelectedCellAppearance )
				this.SelectedCellAppearance = source.SelectedCellAppearance.Clone( ) as AppearanceBase;
			else if ( this.HasSelectedCellAppearance )
				this.ResetSelectedCellAppearance( );

			this.buttonStyle = source.buttonStyle;
			this.creationFilter = source.creationFilter;
			this.defaultNewRowValue = source.defaultNewRowValue;
			this.displayStyle = source.displayStyle;
			this.drawFilter = source.drawFilter;
			this.flatMode = source.flatMode;
			this.supportsThemes = source.supportsThemes;
			this.transparentColor = source.transparentColor;
		}

        /// <summary>
        /// Created on first use with an initial capacity of 8.
        /// </summary>
        protected Infragistics.Shared.EventHandlerDictionary Events {
            get {
				if ( null == this.events )
                    this.events = new EventHandlerDictionary( 8 );
                
                return this.events;
            }
        }

		/// <summary>
		/// One delegate is created and cached, and then shared by the editor and all three
		/// appearance holders.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeEventHandler {
			get {
				if ( null == this.subObjectPropChangeEventHandler )
					this.subObjectPropChangeEventHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeEventHandler;
			}
		}

		internal protected ColumnOwner Owner {
			get {
				if (null == this.owner)
					this.owner = this.CreateOwner();
				return this.owner;
			}
        }

		/// <summary>
		/// Requires DataGridView to be set. The rectangle is taken from the grid's client area only
		/// when the element is created.
		/// </summary>
		protected internal UltraColumnControlUIElement ControlUIElement {
			get {
				if ( null == this.controlUIElement ) {
					this.controlUIElement = new UltraColumnControlUIElement( this.DataGridView, this );
					this.controlUIElement.Rect = this.DataGridView.ClientRectangle;
				}

				return this.controlUIElement;
			}
		}

        /// <summary>
        /// Returns a valid System.Type for the current CellType.
        /// </summary>
        protected internal virtual Type DefaultValueType {
            get { return typeof( object ); }
        }

        /// <summary>
        /// Maps Default to Standard, so the editor never receives Default from the owner.
        /// </summary>
        internal EmbeddableElementDisplayStyle DisplayStyleResolved {
            get {
                EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;
                return  EmbeddableElementDisplayStyle.Default == displayStyle ? EmbeddableElementDisplayStyle.Standard : displayStyle;
            }
        }

		/// <summary>
		/// Under EditProgrammatically editing is always allowed; otherwise the per-column flag,
		/// which may be set from the row, decides.
		/// </summary>
		internal bool ShouldEnterEditModeResolved
		{
			get
			{
				if ( this.DataGridView.EditMode == DataGridViewEditMode.EditProgrammatically )
					return true;

				return this.shouldEnterEditMode;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_UltraColumnBase_P_CellAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase CellAppearance {
			// Reading the property creates and subscribes the holder, but HasCellAppearance
			// depends on the holder's HasAppearance, not on the holder existing, so a read alone
			// does not mark the column as having an appearance.
			get {
				if ( null == this.cellAppearanceHolder ) {
					this.cellAppearanceHolder = new AppearanceHolder( );
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}
				return this.cellAppearanceHolder.Appearance;
			}
			set {
				// Skips the work only when a holder exists, already has an appearance and receives
				// the same object; any other assignment stores the value and repaints.
				if ( null == this.cellAppearanceHolder || !this.cellAppearanceHolder.HasAppearance || value != this.cellAppearanceHolder.Appearance ) {
					if ( null == this.cellAppearanceHolder ) {
						this.cellAppearanceHolder = new AppearanceHolder( );
						this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}
					this.cellAppearanceHolder.Appearance = value;

					this.SafeDirtyChildElements();
				}
			}
		}

		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public bool HasCellAppearance {
			get {
				return null != this.cellAppearanceHolder ? this.cellAppearanceHolder.HasAppearance : false;
			}
		}

		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeCellAppearance( ) {
			return this.HasCellAppearance ? this.cellAppearanceHolder.ShouldSerialize( ) : false;
		}

		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public void ResetCellAppearance( ) {
			if ( this.HasCellAppearance )
				this.cellAppearanceHolder.Reset( );
		}

		[ LocalizedDescription( "LD_UltraColumnBase_P_ButtonStyle" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle ButtonStyle {
			get {
				return this.buttonStyle;
			}
			// The setter repaints even when the value is unchanged.
			set {
				this.buttonStyle = value;

				this.SafeDirtyChildElements();
			}
		}

		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public IUIElementCreationFilter CreationFilter {
			get {
				return this.creationFilter;
			}
			// Changing a filter does not dirty the elements; the new filter takes effect whenever
			// elements are next created or drawn.
			set {
				this.creationFilter = value;
			}
		}

		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ), System.ComponentModel.Browsable( false ) ]
		public IUIElementCursorFilter CursorFilter {
			get {
				return this.cursorFilter;
			}
			set {
				this.cursorFilter = value;
			}
		}

		[ LocalizedDescription( "LD_UltraColumnBase_P_DefaultNewRowValue" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ Editor( typeof(PrimitiveTypeUITypeEditor), typeof(UITypeEditor) ) ]
		[ TypeConverter( typeof(PrimitiveTypeConverter) ) ]
		[ DefaultValue( null ) ]
		public object DefaultNewRowValue {
			// A stored null is reported as DBNull.Value, so callers never receive null.
			get {
				if ( null == this.defaultNewRowValue )
					return DBNull.Value;
				
				return this.defaultNewRowValue;
			}
			set {
                this.defaultNewRowValue = value;
			}
		}

		[ LocalizedDescription( "LD_UltraColumnBase_P_DisplayStyle" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ DefaultValue( EmbeddableElementDisplayStyle.Standard )]
		public EmbeddableElementDisplayStyle DisplayStyle {
			get {
				return this.displayStyle;
			}
			set {
				this.displayStyle = value;

				this.SafeDirtyChildElements();
			}
		}

		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public IUIElementDrawFilter DrawFilter {
			get {
				return this.drawFilter;
			}
			set {
				this.drawFilter = value;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraColumnBase_P_EditCellAppearance" ) ]
		public AppearanceBase EditCellAppearance {
			// Lazily created and subscribed in the same way as CellAppearance.
			get {
				if ( null == this.editCellAppearanceHolder ) {
					this.editCellAppearanceHolder = new AppearanceHolder( );
                    this.editCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.editCellAppearanceHolder.Appearance;
			}
			set {
				// Same rule as CellAppearance: an identical object assigned to an existing
				// appearance is ignored.
				if ( null == this.editCellAppearanceHolder || !this.editCellAppearanceHolder.HasAppearance || value != this.editCellAppearanceHolder.Appearance ) {
					if ( null == this.editCellAppearanceHolder ) {
						this.editCellAppearanceHolder = new AppearanceHolder( );
						this.editCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}
					this.editCellAppearanceHolder.Appearance = value;

					this.SafeDirtyChildElements();
				}
			}
		}

		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public bool HasEditCellAppearance {
			get {
				return null != this.editCellAppearanceHolder ? this.editCellAppearanceHolder.HasAppearance : false;
			}
		}

		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeEditCellAppearance( ) {
			return this.HasEditCellAppearance ? this.editCellAppearanceHolder.ShouldSerialize( ) : false;
		}

		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public void ResetEditCellAppearance( ) {
			if ( this.HasEditCellAppearance )
				this.editCellAppearanceHolder.Reset( );
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ LocalizedDescription("LD_UltraColumnBase_P_Editor") ]
		[ LocalizedCategory("LC_Behavior") ]
		public EmbeddableEditorBase Editor {
			// The null check turns a bad CreateEditor implementation into an immediate exception
			// instead of a failure in a later call.
			get {
				if ( null == this.editor ) {
					this.editor = this.CreateEditor();
					if ( null == this.editor )
						throw new NullReferenceException( "CreateEditor must return a valid editor" );

					// Wiring happens only on creation, so the handlers are attached exactly once
					// per editor instance.
					this.InitializeEditor();
				}
				return this.editor;
			}
		}

		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraColumnBase_P_FlatMode" ) ]
		[ DefaultValue( false )]
		public bool FlatMode {
			get {
				return this.flatMode;
			}
			// Repaints on every assignment, changed or not.
			set {
				this.flatMode = value;

				this.SafeDirtyChildElements();
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_UltraColumnBase_P_SelectedCellAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase SelectedCellAppearance {
			get {
				if ( null == this.selectedCellAppearanceHolder ) {
					this.selectedCellAppearanceHolder = new AppearanceHolder( );
                    this.selectedCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}
				return this.selectedCellAppearanceHolder.Appearance;
			}
			set {
				// Same assignment rule as the other two appearance properties.
				if ( null == this.selectedCellAppearanceHolder || !this.selectedCellAppearanceHolder.HasAppearance || value != this.selectedCellAppearanceHolder.Appearance ) {
					if ( null == this.selectedCellAppearanceHolder ) {
						this.selectedCellAppearanceHolder = new AppearanceHolder( );
						this.selectedCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}
					this.selectedCellAppearanceHolder.Appearance = value;

					this.SafeDirtyChildElements();
				}
			}
		}

		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public bool HasSelectedCellAppearance {
			get {
				return null != this.selectedCellAppearanceHolder ? this.selectedCellAppearanceHolder.HasAppearance : false;
			}
		}

		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeSelectedCellAppearance( ) {
			return this.HasSelectedCellAppearance ? this.selectedCellAppearanceHolder.ShouldSerialize( ) : false;
		}

		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public void ResetSelectedCellAppearance( ) {
			if ( this.HasSelectedCellAppearance )
				this.selectedCellAppearanceHolder.Reset( );
		}

		[ LocalizedDescription( "LD_UltraColumnBase_P_SupportsThemes" ) ]
		[ DefaultValue( true ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public bool SupportsThemes {
			get {
				return this.supportsThemes;
			}
			// Repaints on every assignment; IUltraControl.SupportThemes reads this value.
			set {
				this.supportsThemes = value;
				this.SafeDirtyChildElements();
			}
		}

		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraColumnBase_P_ImageTransparentColor" ) ]
		public Color ImageTransparentColor {
			get { 
				return this.transparentColor; 
			}
			set {
				// Repaints only when the color actually changes.
				if ( value != this.transparentColor ) {
					this.transparentColor = value;
					this.SafeDirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Serialized only when the color differs from Transparent.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor( ) {
			return this.transparentColor != Color.Transparent;
		}

		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public void ResetImageTransparentColor( ) {
			// Assigns the field directly and always repaints, even when the color is already
			// Transparent.
			this.transparentColor = Color.Transparent;
			this.SafeDirtyChildElements( );
		}
        
		/// <summary>
		/// Determines whether the Sort feature is enabled for the column. 
		/// </summary>
		protected virtual DataGridViewColumnSortMode DefaultSortMode{
			get
			{
				// Subclasses override this to change the starting sort mode; the constructor,
				// ShouldSerializeSortMode and ResetSortMode all read it.
				return DataGridViewColumnSortMode.Automatic;
			}
		}
        
		/// <summary>
		/// Determines whether the Sort feature is enabled for the column. 
		/// </summary>
		public new DataGridViewColumnSortMode SortMode{
			get{
				return base.SortMode;
			}
			set{
				base.SortMode = value;
			}
		}

        /// <summary>
		/// Returns true if the SortMode differs from its default value.
		/// </summary>
		protected bool ShouldSerializeSortMode( )
		{
			// Serialized only when the mode differs from DefaultSortMode, whatever a subclass
			// overrides it to return.
			return this.SortMode != this.DefaultSortMode;
		}

        /// <summary>
		/// Resets the value of the property back to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSortMode( )
		{
			// Writes the base property directly, which is the same value the public SortMode
			// setter stores.
			base.SortMode = this.DefaultSortMode;
		}

        // These are the properties that we need to implement to implement the
        // IUltraControl interface.
        //
		Infragistics.Win.AppStyling.ComponentRole IUltraControl.ComponentRole {
			// Elements drawn for the column therefore get no component role.
			get {
				// Returning null from ComponentRole is ok.
				// 
				return null;
            }
        }

		IUIElementCreationFilter IUltraControl.CreationFilter {
            get  { return this.CreationFilter; }
        }

		IUIElementCursorFilter IUltraControl.CursorFilter {
            get  { return this.CursorFilter; }
        }

        /// <summary>
        /// The column always reports the default cursor.
        /// </summary>
        Cursor IUltraControl.DefaultCursor {
            get  { return Cursors.Default; }
        }

		IUIElementDrawFilter IUltraControl.DrawFilter {
            get  { return this.DrawFilter; }
        }

        bool IUltraControl.IsFlatMode {
            get  { return this.FlatMode; }
        }

		/// <summary>
		/// No selection manager is supplied.
		/// </summary>
		ISelectionManager IUltraControl.SelectionManager {
			get { return null; }
		}

        bool IUltraControl.SupportThemes {
            get  { return this.SupportsThemes; }
        }

		/// <summary>
		/// Null when license validation threw FileNotFoundException in the constructor or after
		/// Dispose.
		/// </summary>
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License {
			get	{
				return this.license;
			}
		}

		/// <summary>
		/// Adapter the editor calls back into for every per-cell question. The methods that take an
		/// owner context cast it to UltraDataGridViewCell and read the cell and its inherited
		/// style, while column-wide settings come from the column given to the constructor.
		/// </summary>
		protected internal class ColumnOwner : EmbeddableEditorOwnerBase {
			private UltraColumnBase column;

			protected ColumnOwner( UltraColumnBase column ) {
				this.column = column;
			}

			public UltraColumnBase Column {
				get { return this.column; }
			}

			public override bool DesignMode {
				get {
					// A column with no site is never treated as in design mode.
					return null != this.column.Site ? this.column.Site.DesignMode : false;
				}
			}

			/// <summary>
			/// Clicking never makes the editor enter edit mode by itself; editing starts through
			/// the grid's own edit flow, which grid_CellBeginEdit filters.
			/// </summary>
			public override bool EnterEditModeOnClick( object ownerContext ) {
				return false;
			}

			public override Control GetControl( object ownerContext ) {
				return this.column.DataGridView;
			}

			/// <summary>
			/// Returning true with None tells the editor the owner supplies the border style, so
			/// cells draw no border of their own and the grid's borders are left alone.
			/// </summary>
			public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle ) {
				borderStyle = UIElementBorderStyle.None;
				return true;
			}

			public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle ) {
				buttonStyle = this.column.ButtonStyle;
				return true;
			}

			/// <summary>
			/// Falls back to the base answer only when the column has no ValueType.
			/// </summary>
			public override Type GetDataType( object ownerContext ) {
				if ( null != this.column.ValueType )
					return this.column.ValueType;

				return base.GetDataType( ownerContext );
			}

			public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext ) {
				return this.column.DisplayStyleResolved;
			}

			/// <summary>
			/// The editor comes from the cell's own column.
			/// </summary>
			public override EmbeddableEditorBase GetEditor( object ownerContext ) {
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				return cell.Column.Editor;
			}

			/// <summary>
			/// Each cell stores its own editor context, which the editor reads here and writes back
			/// through SetEditorContext.
			/// </summary>
			public override object GetEditorContext( object ownerContext ) {
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				return cell.editorContext;
			}

			public override EmbeddableUIElementBase GetEditorElement( object ownerContext ) {
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				EmbeddableEditorBase cellEditor = this.GetEditor( ownerContext );
				if ( null == cellEditor )
					return null;

				// The element already built for the cell, if any, is passed in so the editor can
				// reuse it rather than build a new one each time.
				return cellEditor.GetEmbeddableElement( cell.Column.GetElementFromCell( cell ), this, ownerContext, null );
			}

			/// <summary>
			/// Format string and provider come from the cell's inherited style, so grid-level
			/// formatting reaches the editor.
			/// </summary>
			public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider ) {
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				format = cell.InheritedStyle.Format;
				provider = cell.InheritedStyle.FormatProvider;
			}

			public override Color GetImageTransparentColor( object ownerContext ) {
				return this.column.ImageTransparentColor;
			}

			/// <summary>
			/// The style's NullValue is converted to text with ToString and always reported as
			/// provided.
			/// </summary>
			public override bool GetNullText( object ownerContext, out string nullText ) {
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				nullText = cell.InheritedStyle.NullValue.ToString( );
				return true;
			}

			public override object GetValue( object ownerContext ) {
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				return cell.Value;
			}

			/// <summary>
			/// Read-only is decided per column; row- or cell-level read-only is not consulted here.
			/// </summary>
			public override bool IsReadOnly( object ownerContext ) {
				return this.column.ReadOnly;
			}

			/// <summary>
			/// Delegates to the column's phased resolution and always reports that it handled the
			/// request.
			/// </summary>
			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea ) {
				this.column.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
				return true;
			}

			public override void SetEditorContext( object ownerContext, object editorContext ) {
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				cell.editorContext = editorContext;
			}

			/// <summary>
			/// Both True and NotSet wrap text; only an explicit False disables wrapping.
			/// </summary>
			public override bool WrapText( object ownerContext ) {
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				return DataGridViewTriState.False != cell.InheritedStyle.WrapMode;
			}
		}
    
    }
}
