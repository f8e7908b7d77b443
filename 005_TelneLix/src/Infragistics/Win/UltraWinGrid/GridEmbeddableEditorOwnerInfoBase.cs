using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Infragistics.Win;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win.UltraWinGrid;

using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Implementation of UI element specific editor info. For use of editors
	/// in UltraWinGrid cells.
	/// </summary>
	/// <example>
	/// Note that embeddable element does not keep the reference to this class,
	/// rather it is immutable (shared by all instances of the same grid but
	/// different columns).
	/// If clients need to implement alternative rendering style for embeddable
	/// editors in the grid, they need to implement an owner info, where every
	/// method passes ownerContext to cell (or better yet row as part of
	/// intermediate step) so that cell's can resolve embeddable element's state
	/// at the time. Similarly - changes of state need to be queried from owner
	/// info using owner context. This could be done adding method to the CellUIElement
	/// to make it after it's initialized to find the EmbeddableUIElementBase child
	/// and update it's state (based on cell). Which is actually a cool idea, to
	/// make each grid cell act as a host for the embeddable element (reusing one
	/// embeddable element for all cells, ie. editing grid cells would not mean
	/// allocating one instance of embeddable element for each cell).
	/// </example>
	internal abstract class GridEmbeddableEditorOwnerInfoBase : EmbeddableEditorOwnerBase
	{
		protected UltraGridColumn column;
		protected UltraGridBand band;
		protected UltraGridLayout layout;
		internal bool dontHandleOnBeforeEnterEditMode;

		/// <summary>
		/// Returns cached value for IsPrinting.  
		/// </summary>
		/// <remarks>Optimized. Don't just call Layout.IsPrintLayout.</remarks>
		private int cached_IsPrinting = -1;

		/// <summary>
		/// Consructor. Validates supplied parameter.
		/// </summary>
		/// <param name="column"></param>
		internal GridEmbeddableEditorOwnerInfoBase(UltraGridColumn column)
		{
			this.column = column;
			band        = column.Band;
			layout      = band.Layout;

			GridUtils.ValidateNull(layout);
		}


		#region Public internal members

		/// <summary>
		/// Column getter
		/// </summary>
		internal Infragistics.Win.UltraWinGrid.UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
		}


		/// <summary>
		/// Band getter
		/// </summary>
		internal Infragistics.Win.UltraWinGrid.UltraGridBand Band
		{
			get
			{
				return column.Band;
			}
		}

		/// <summary>
		/// Layout getter
		/// </summary>
		internal Infragistics.Win.UltraWinGrid.UltraGridLayout Layout
		{
			get
			{
				return this.layout;
			}
		}

		/// <summary>
		/// Grid getter
		/// </summary>
		internal Infragistics.Win.UltraWinGrid.UltraGridBase Grid
		{
			get
			{
				return layout.Grid;
			}
		}


		/// <summary>
		/// Gets the cell corresponding to this ownerinfo (if the cell has already been allocated)
		/// </summary>
		internal static UltraGridCell GetCellIfAllocatedFromOwnerContext(object owner, object ownerContext)
		{
			// get ownerinfo and column
			GridEmbeddableEditorOwnerInfoBase ownerInfo = owner as GridEmbeddableEditorOwnerInfoBase;
			if (ownerInfo == null ||
				ownerInfo.Column == null)
				return null;

			UltraGridRow row = GetRowFromOwnerContext(ownerContext);
			if (row == null)
				return null;

			return row.GetCellIfAllocated( ownerInfo.Column );
		}

		#endregion // Public internal members

			#region Private internal members

		/// <summary>
		/// Private helper method to extract CellUIElementBase.
		/// </summary>
		/// <param name="cellElement"></param>
		/// <returns></returns>
		internal static object GetOwnerContext(CellUIElementBase cellElement)
		{
			return cellElement;
		}

		/// <summary>
		/// Private helper method to extract UltraGridRow from ownerContext.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		internal static UltraGridRow GetRowFromOwnerContext(object ownerContext)
		{
			CellUIElementBase cell = ownerContext as CellUIElementBase;
			if (cell != null)
				return cell.Row;

			UltraGridRow row = ownerContext as UltraGridRow;
			if (row == null)
			{
				MergedCellUIElement mergedCellElement = GetWrappedElement(ownerContext) as MergedCellUIElement;
				if (mergedCellElement != null)
					row = mergedCellElement.Row;

				if (row == null)
				{
					Infragistics.Win.UIElement element = GetWrappedElement(ownerContext);
					if (element != null)
						row = (UltraGridRow)element.GetContext(typeof(UltraGridRow), true);

					if (row == null)
					{
						UltraGridCell cell2 = ownerContext as UltraGridCell;
						if (cell2 != null)
							row = cell2.Row;
					}
				}

			}

			return row;
		}

		/// <summary>
		/// Gets the element (if any) that was wrapped by the specified owner context
		/// </summary>
		internal static Infragistics.Win.UIElement GetWrappedElement(object ownerContext)
		{
			Infragistics.Win.UIElement element = ownerContext as Infragistics.Win.UIElement;
			if (element == null)
			{
				ToolTipOwnerContext toolTipOwner = ownerContext as ToolTipOwnerContext;
				if (toolTipOwner != null)
					element = GetWrappedElement(toolTipOwner.ownerContext);
			}
			return element;
		}

		internal static CellUIElementBase GetWrappedCellElement(object ownerContext)
		{
			CellUIElementBase cell = null;
			cell = ownerContext as CellUIElementBase;
			if (cell == null)
				cell = GetWrappedElement(ownerContext) as CellUIElementBase;
			return cell;
		}

        private static RowColRegionIntersectionUIElement InternalGetRCRIntersectionElemHelper(object ownerContext)
		{
			Infragistics.Win.UIElement elem = GetWrappedElement(ownerContext);
			if (elem == null)
				return null;

			return (RowColRegionIntersectionUIElement)elem.GetAncestor(typeof(RowColRegionIntersectionUIElement));
		}

        /// <summary>
        /// Gets the row scroll region (if any) used by the specified ownerContext
        /// </summary>
        internal static RowScrollRegion GetRowScrollRegion(object ownerContext)
		{
			RowColRegionIntersectionUIElement rcrElem = InternalGetRCRIntersectionElemHelper(ownerContext);

			if (rcrElem != null)
				return rcrElem.RowScrollRegion;

			return null;
		}


		/// <summary>
		/// Gets the ColScrollRegion (if any) used by the specified ownerContext
		/// </summary>
		internal static ColScrollRegion GetColScrollRegion(object ownerContext)
		{
			RowColRegionIntersectionUIElement rcrElem = InternalGetRCRIntersectionElemHelper(ownerContext);

			if (rcrElem != null)
				return rcrElem.ColScrollRegion;

			return null;
		}

		/// <summary>
		/// Gets the RowColRegionIntersectionUIElement associated with the ownerContext (or active scroll regions if no intersection object is found)
		/// </summary>
		internal RowColRegionIntersectionUIElement GetRCRIntersectionElem(object ownerContext)
		{
			RowScrollRegion rowScrollRegion = GetRowScrollRegion(ownerContext);
			ColScrollRegion colScrollRegion = GetColScrollRegion(ownerContext);

			if (rowScrollRegion == null)
				rowScrollRegion = Grid.ActiveRowScrollRegion;

			if (colScrollRegion == null)
				colScrollRegion = Grid.ActiveColScrollRegion;

			Infragistics.Win.UIElement childElement = null;

			childElement = layout.UIElementInternal;

			return childElement == null ? null : (RowColRegionIntersectionUIElement)childElement.GetDescendant(
				typeof(RowColRegionIntersectionUIElement),
				new object[] { rowScrollRegion, colScrollRegion });
		}

		#endregion // Private internal members

		#region IGeneric implementations

		#region DesignMode Property

		/// <summary>
		/// Indicates whether the element is being used while the cotnrol is in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get
			{
                UltraGridBase grid = Grid;
				if (grid != null)
					return grid.DesignMode;
				else
					return false;
			}

		}

		#endregion // DesignMode Property

		#region GetControlId

		/// <summary>
		/// Returns the top level control
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return Grid.EditorContainerControl;
		}


        #endregion // GetControlId

        #region GetPadding (from EmbeddableEditorOwnerBase)

        /// <summary>
        ///	Allows the owner to return the padding that should be applied to the embeddable element.
        ///	</summary>
        ///	<ul>
        ///		<li><p><b>ownerContext</b> - The context for which the padding is being requested.</p></li>
        ///		<li><p><b>padding</b> - The padding value to be returned.</p></li>
        ///	</ul>
        ///	<remarks>This method will only be called if the EmbeddableElement.RequestPadding returns false.</remarks>
        ///	<returns>True if the method is supported.</returns>
        ///	<seealso cref="EmbeddableElement.RequestPadding"/>
        ///	<seealso cref="EmbeddableEditorOwnerBase.GetPadding"/>
        /// <seealso cref="UltraGridColumn.CellPadding"/>
        /// <seealso cref="UltraGridColumn.CellPaddingResolved"/>
        /// <seealso cref="UltraGridColumn.CellPadding"/>
        ///	<seealso cref="UltraGridOverride.CellPadding"/>
        public override bool GetPadding(object ownerContext, out Size padding)
		{
			int cellPadding = this.band.CellPaddingResolved;

			padding = new Size(cellPadding, cellPadding);
			return true;
		}

		#endregion // GetPadding (from EmbeddableEditorOwnerBase)

		#region IsEnabled

		/// <summary>
		/// Indicates whether the element is not to be 'dimmed'. 
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsEnabled(object ownerContext)
		{
			Infragistics.Win.UIElement wrappedElement = GetWrappedElement(ownerContext);

			if (wrappedElement != null)
				return wrappedElement.Enabled;

			return false;
		}

		#endregion // IsEnabled

		#region IsReadOnly

		/// <summary>
		/// Indicates whether the element is not allowed to have an EditAreaState of 'Edit'
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsReadOnly(object ownerContext)
		{
			return !IsEnabled(ownerContext);
		}

		#endregion // IsReadOnly

		#region IsKeyMapped

		/// <summary>
		/// Called to determine if a key event is been mapped to a grid action.
		/// </summary>
		public override bool IsKeyMapped(Keys keyDataArg, EmbeddableUIElementBase element)
		{
			if (this.Column == null)
				return false;

			UltraGrid ultraGrid = this.Column.Layout.Grid as UltraGrid;

			if (ultraGrid == null)
				return false;

			// Let the embeddable element handle the key directly if alt is held down.
			if ((int)Keys.Alt == ((int)Keys.Alt & (int)keyDataArg))
				return false;
				
			return ultraGrid.KeyActionMappings.IsKeyMapped(keyDataArg, ultraGrid.GetCurrentState());
		}
		#endregion //IsKeyMapped
 
		#region OnEnterEditor

		/// <summary>
		/// Called when the editor element has entered into the edit mode, giving it an
		/// opportunity to allow the owner to perform any additional housekeeping
		/// tasks that are necessary when entering the edit mode.
		/// </summary>
		/// <param name="editor">Reference to the editor associated with the EmbeddableUIElementBase.
		/// When using the EditorWithText on a related UIElement that does not have a direct 
		/// reference to the EditorWithText, this reference should be used.</param>
		public override void OnEnterEditor(EmbeddableEditorBase editor)
		{
		}

		#endregion // OnEnterEditor 
    
		#region OnLeaveEditor

		/// <summary>
		/// Called when the editor element has been taken out of the edit mode, giving it an 
		/// opportunity to allow the owner to perform any additional housekeeping
		/// tasks that are necessary when leaving the edit mode.
		/// </summary>
		/// <param name="editor">Reference to the editor associated with the EmbeddableUIElementBase.
		/// When using the EditorWithText on a related UIElement that does not have a direct 
		/// reference to the EditorWithText, this reference should be used.</param>
		public override void OnLeaveEditor(EmbeddableEditorBase editor)
		{
		}

		#endregion // OnLeaveEditor

		#region OnEditorMouseDown

		/// <summary>
		/// Called whenever the EmbeddableUIElementBase is clicked - allows the owner an opportunity
		/// to invoke an editor when the element is clicked in display mode and display the control
		/// as if <b>EnterEditMode</b> was called.
		/// </summary>
		/// <param name="embeddableElem">Embeddable element object.</param>
		/// <param name="e">Provides information about mouse related events</param>
		/// <seealso cref="EmbeddableEditorOwnerBase.OnEditorMouseDown"/>
		public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
		{
            object ownerContext = embeddableElem.OwnerContext;
            if (ownerContext is MergedCellUIElement)
                ((MergedCellUIElement)ownerContext).OnEmbeddableElementMouseDown(this, e);
            else
            {
			    Infragistics.Win.UIElement wrappedElement = GetWrappedElement(ownerContext);

			    CellUIElementBase cell = wrappedElement == null ? null : (CellUIElementBase)wrappedElement.GetAncestor(typeof(CellUIElementBase));

			    if (cell != null)
                    cell.OnEmbeddableElementMouseDown(this, e);
            }
		}

		#endregion // OnEditorMouseDown

		#region OnEditorBeforeEnterEditMode
		/// <summary>
		/// Called before entering the edit mode. If returns false, entering is
		/// aborted.
		/// </summary>
		/// <param name="editor">The editor to enter into edit mode if this method 
		/// does not return false. If <b>EmbeddableUIElementBase.FocusOnMouseClick</b> is false,
		/// this parameter could be null.</param>
		/// <param name="embeddableElement">Element using editor, the editor is about to become embedded in.</param>
		/// <returns>True to enter edit mode, false to abort edit mode entering</returns>
		/// <remarks>Be careful when implementing this using editors like combo box. These editors are
		/// OK to be asked 'Will this action (EnterEditMode) modify the "host" (eg. current row/cell) ?' when
		/// they drop down. The return value of OnBeforeEnterEditMode does not prevent these auxiliary
		/// instances to do their job properly (see UltraWinEditors.ValueListEditor.OnBeforeEnterEditMode).
		/// </remarks>
		protected override bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase embeddableElement)
		{
            if (this.dontHandleOnBeforeEnterEditMode)
                return true;

			/*
			 * NOTE:
			 * If overriding this, invoke this implementation if you intend
			 * to perform additional preprocessing before the element enters
			 * the edit mode. Call this implemnentation (base) after your
			 * processing. Return false to abort edit-mode
			 * Return true to continue
			 */

			if (editor != embeddableElement.Editor)
				throw new InvalidOperationException("Embeddable element's Editor does not match the editor parameter of OnEditorBeforeEnterEditMode.");
			if (this != embeddableElement.Owner)
				throw new InvalidOperationException("Embeddable element's Owner does not match the owner OnEditorBeforeEnterEditMode method is called on.");

			UltraGridRow row = GetRowFromOwnerContext(embeddableElement.OwnerContext);

			if (row == null)
				throw new InvalidOperationException("Invalid onwer context on the embeddable element.");

			if (this.Band != row.Band)
				return false;

			UltraGridCell cell = row.Cells[this.Column];

			if (cell == null)
				return false;

			UltraGrid grid = this.Grid as UltraGrid;

			if (grid == null)
				throw new NotSupportedException(Infragistics.Shared.SR.GetString("LE_V2_NotSupportedException_309"));

			if (grid.DesignMode)
				return false;

			bool wasClearedSelected = grid.ClearAllSelected();

			if (wasClearedSelected)
				return false;

			if (!cell.CanEnterEditMode)
				return false;

			// This is important to make sure that the embeddable element is in the same active scroll region as the cell
			// that's being edited (checkbox).
			RowScrollRegion rowScrollRegion = GetRowScrollRegion(embeddableElement.OwnerContext);
			ColScrollRegion colScrollRegion = GetColScrollRegion(embeddableElement.OwnerContext);
			grid.ActiveRowScrollRegion      = rowScrollRegion;
			grid.ActiveColScrollRegion      = colScrollRegion;

			if (rowScrollRegion != grid.ActiveRowScrollRegion ||
				colScrollRegion != grid.ActiveColScrollRegion)
				return false;

			bool activatingFilterOperatorText = embeddableElement.GetAncestor(typeof(FilterOperatorUIElement)) != null;

			if (activatingFilterOperatorText)
			{
				if (editor != this.Column.FilterOperatorEditorOwnerInfo.GetEditor(embeddableElement.OwnerContext))
					return false;
			}
			else if (cell.EditorResolved != editor)
			{
				return false;
			}

			grid.ActiveCell = cell;

			if (grid.ActiveCell != cell)
				return false;

			if (activatingFilterOperatorText)
			{
				bool success = cell.EnterEditMode(false);

				return success == false;
			}

			this.Layout.HookIntoEditor( editor );
			
			return true;
		}

		#endregion // OnEditorBeforeEnterEditMode

		#region GetImageList

		/// <summary>
		/// Returns the ImageList that contains the images to be used when
		/// drawing.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns>An ImageList component that contains the ImagesList to be used when printing.</returns>
		public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
		{
            UltraGridBase grid = Grid;
			if (grid == null)
				return base.GetImageList(ownerContext);

            return grid.ImageList;
        }

		#endregion //GetImageList

		#region ShouldDrawFocus

		/// <summary>
		/// Called when we need to know whether the specified owner context should draw
		/// focus layout info.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns>True if the element should have focus rendering information calculated.</returns>
		/// <remarks>
		/// <p class="body">This is used by specific embeddable editor owners to determine which element's should
		/// get focus rendering and which should not. By default, this is called from the associated
		/// <b>EmbeddableUIElementBase.OnFocusChanged</b> but it is used anywhere where focus is
		/// changed such as the <see cref="IFocusableElement"/> and keyboard navigation (F2) related
		/// functionality.</p>
		/// </remarks>
		public override bool ShouldDrawFocus(object ownerContext)
		{
            return false;
		}

		#endregion //ShouldDrawFocus	
 
		#region AccessibilityNotifyClients

		/// <summary>
		/// Can be used to notify the client of events occuring in an element
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="eventId"></param>
		public override void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId)
		{
            // this is also called when we are only making the control cosmetically active - 
            // for example when the drop down is up.  In this case we don't want to send the
            // focus event.  Only when we really have the focus.
            if (AccessibleEvents.Focus != eventId || this.Grid.Focused)
            {
				// Call this internal method so the appropriate AccessibleEvent arg is supplied.
                this.Grid.AccessibilityNotifyClientsInternal(eventId, 0);
            }
        }

		#endregion //AccessibilityNotifyClients

		#region GetContextMenu

		/// <summary>
		/// Requests the owner to supply a ContextMenu for the EmbeddableUIElementBase. If implemented, the editor will
		/// use the supplied ContextMenu BEFORE the ContextMenu established by the
		/// <see cref="ContextMenuStrip"/> property is evaluated.
		/// </summary>
		/// <param name="ownerContext">The context for which the ContextMenu is being requested.</param>
		/// <returns>The ContextMenu that should be used with the associated Context.</returns>
		public override System.Windows.Forms.ContextMenu GetContextMenu(object ownerContext)
		{
			if (this.Grid != null && this.Grid.ContextMenu != null)
				return this.Grid.ContextMenu;

			return base.GetContextMenu(ownerContext);
		}

		#endregion //GetContextMenu

		#region GetContextMenuStrip

		/// <summary>
		/// Requests the owner to supply a ContextMenuStrip for the EmbeddableUIElementBase. If implemented,the editor will
		/// use the supplied ContextMenuStrip BEFORE the ContextMenuStrip established by the
		/// <see cref="ContextMenu"/> property is evaluated.
		/// </summary>
		/// <param name="ownerContext">The context for which the ContextMenu is being requested.</param>
		/// <returns>The ContextMenuStrip that should be used with the associated Context.</returns>
		public override System.Windows.Forms.ContextMenuStrip GetContextMenuStrip(object ownerContext)
		{
			if (this.Grid != null && this.Grid.ContextMenuStrip != null)
				return this.Grid.ContextMenuStrip;

			return base.GetContextMenuStrip(ownerContext);
		}

		#endregion // GetContextMenuStrip

		#region IsVertical

		/// <summary>
		/// indicates whether the UIElement is orthogonally (90 degrees) rotated.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsVertical(object ownerContext)
		{
			return false;
		}


		#endregion // IsVertical

		#region EnterEditModeOnClick

		/// <summary>
		/// Indicates whether the embeddable element should enter edit mode the first time it's
		/// clicked when not in edit mode. 
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool EnterEditModeOnClick(object ownerContext)
		{
			return false;
		}

		#endregion // EnterEditModeOnClick

		#region GetBorderStyle

		/// <summary>
		/// returns a border style indicating how the element is to be drawn [may not be supported by all embeddable ui elements]
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="borderStyle"></param>
		/// <returns></returns>
		public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			borderStyle = UIElementBorderStyle.None;

			return true;
		}

		#endregion // GetBorderStyle

		#region UseDefaultEditorCursor

		/// <summary>
		/// Returns whether the element should use the cursor supplied by the EditorBase instance
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		/// <seealso cref="EmbeddableEditorOwnerBase.UseDefaultEditorCursor"/>
		public override bool UseDefaultEditorCursor(object ownerContext)
		{
			return false;
		}
		#endregion //UseDefaultEditorCursor

			#region GetCachedGraphics

		/// <summary>
		/// Returns a cached graphics object for use in meauring operations.
		/// </summary>
		/// <param name="ownerContext">The context for which the Graphics object is being requested.</param>
		/// <returns>A Graphics object for use during measuring operations.</returns>
		/// <seealso cref="EmbeddableEditorOwnerBase.GetCachedGraphics"/>
		public override System.Drawing.Graphics GetCachedGraphics(object ownerContext)
		{
			return this.Layout.GetCachedGraphics();
		}


		#endregion //GetCachedGraphics

		#region ReleaseCachedGraphics

		/// <summary>
		/// Releases a cached Graphics object after it's no longer being used.
		/// </summary>
		/// <param name="gr">The Graphics object being released.</param>
		/// <seealso cref="EmbeddableEditorOwnerBase.ReleaseCachedGraphics"/>
		public override void ReleaseCachedGraphics(System.Drawing.Graphics gr)
		{
			this.Layout.ReleaseCachedGraphics(gr);
		}


		#endregion //ReleaseCachedGraphics

		#region ShouldShowOverflowIndicator

		/// <summary>
		/// Queries the owner as to whether the overflow indicator ('...') should be shown.
		/// </summary>
		/// <param name="ownerContext">The context for which the Graphics object is being requested.</param>
		/// <param name="showOverflowIndicator">OUT - Set to true if the overflow indicator should be displayed, false otherwise.</param>
		/// <param name="showToolTip">OUT - Set to true if a ToolTip should be shown containing the overflown text, false otherwise.</param>
		/// <param name="indicatorImage">OUT - Set to an Image if you want to customize the overflow indicator. Set this to null to use the system 
		/// default Overflow indicator text.</param>
		/// <seealso cref="EmbeddableEditorOwnerBase.ShouldShowOverflowIndicator"/>
		public override void ShouldShowOverflowIndicator(object ownerContext,
														 out bool showOverflowIndicator,
			                                             out bool showToolTip,
			                                             out Image indicatorImage)
		{
			base.ShouldShowOverflowIndicator(ownerContext, out showOverflowIndicator, out showToolTip, out indicatorImage);

			showToolTip = false;
		}


		#endregion //ShouldShowOverflowIndicator

		#endregion // IGeneric implementations

		#region ResolveAppearance (from EmbeddableEditorOwnerBase)

		/// <summary>
		/// Resolves the appearance for the editor.
		/// </summary>
		/// <param name="ownerContext">Owner context.</param>
		/// <param name="appearance">Resolved appearance will be passed back in this.</param>
		/// <param name="requestedProps">Requested properties.</param>
		/// <param name="area">Owner defined editor area.</param>
		/// <param name="hotTracking">Whether the editor is currently hot tracking.</param>
		/// <param name="customArea">String used to get a custom area appearance.</param>
		/// <returns></returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, 
												ref AppearancePropFlags requestedProps, 
												EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			return this.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, false );
		}

		/// <summary>
		/// Resolves the appearance for the editor.
		/// </summary>
		/// <param name="ownerContext">Owner context.</param>
		/// <param name="appearance">Resolved appearance will be passed back in this.</param>
		/// <param name="requestedProps">Requested properties.</param>
		/// <param name="area">Owner defined editor area.</param>
		/// <param name="hotTracking">Whether the editor is currently hot tracking.</param>
		/// <param name="customArea">String used to get a custom area appearance.</param>
		/// <param name="isProxyResolution">Boolean flag used proxy the resolution to the opposite.
		/// For example, false would resolve the cells and true would resolve contained in the row.</param>
		/// <returns></returns>
		internal bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area, bool hotTracking, string customArea,
			bool isProxyResolution)
		{

			if (area == EmbeddableEditorArea.Default || area == EmbeddableEditorArea.Editor)
			{
				// For all of the below, a substituted 'row' may be returned if
				// required or the ownerContext is not a cell.
				UltraGridRow row = GetRowFromOwnerContext(ownerContext);
				bool getCursor = (0 != (long)(requestedProps & AppearancePropFlags.Cursor));

				CellUIElementBase cellElem = GetWrappedCellElement(ownerContext);
				MergedCellUIElement mergedCellUIElement = ownerContext as MergedCellUIElement;
										
				if (cellElem == null && mergedCellUIElement != null)
					mergedCellUIElement.ResolveAppearance(ref appearance, ref requestedProps);
                else if (isProxyResolution)
                    row.ResolveCellAppearance(this.column, ref appearance, ref requestedProps, true, false, ForceActive.None, false, false, false, true);
                else
                {
					bool isRowHotTracked = cellElem != null ? GridUtils.IsRowHotTracking( cellElem ) : false;
					bool isCellHotTracked = isRowHotTracked ? GridUtils.IsHotTracking( cellElem, cellElem.isMouseOverCell ) : false;

					// If it's for the tooltip, then don't consider the hot tracking and just resolve the appeareance
					// for the owner context.
					// 
					if ( isRowHotTracked && ownerContext is ToolTipOwnerContext )
					{
						isCellHotTracked = isRowHotTracked = false;
					}

					this.Layout.ResolvedCachedCellAppearance( row, this.column, ref appearance, ref requestedProps,
						isCellHotTracked, isRowHotTracked );
                }

				// If the owner context is not part of an UltraGrid, set the cursor to Default.
				if ( getCursor )
				{
					if (this.Column.Layout == null || !(this.Column.Layout.Grid is UltraGrid))
					{
						if ((AppearancePropFlags.Cursor & requestedProps) != 0)
						{
							appearance.Cursor = Cursors.Default;
							requestedProps &= ~AppearancePropFlags.Cursor; 
						}
					}
                }

                return true;
			}
			else if(EmbeddableEditorArea.MaskLiterals == area)
			{
				this.Column.ResolveMaskLiteralsAppearance(ref appearance, ref requestedProps);

				return true;
			}
			else if (EmbeddableEditorArea.Button == area)
			{
                UltraGridRow row = GetRowFromOwnerContext(ownerContext);
				row.ResolveCellButtonAppearance(this.column, ref appearance, ref requestedProps);

				return true;
			}

			return base.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
		}

		#endregion // ResolveAppearance

		#region DrawAsActive
		/// <summary>
		/// Returns a DefaultableBoolean value indicating whether the element should be drawn accoriding
		/// to its active appearance.
		/// </summary>
		/// <param name="ownerContext">The context for which the state information is being requested.</param>
		/// <returns>A DefaultableBoolean value indicating whether the element should be drawn accoriding
		/// to its active appearance</returns>
		/// <seealso cref="EmbeddableEditorOwnerBase.DrawAsActive"/>
		public override Infragistics.Win.DefaultableBoolean DrawAsActive(object ownerContext)
		{
			Infragistics.Win.UIElement wrappedElement = GetWrappedElement(ownerContext);
			Infragistics.Win.UIElement embeddableElement = wrappedElement == null ? null : GridUtils.GetChild( wrappedElement, typeof(Infragistics.Win.EmbeddableUIElementBase) );
			Infragistics.Win.EmbeddableUIElementBase mainElem = this.layout.EmbeddableElementBeingEdited;

			if (null != embeddableElement && embeddableElement == mainElem)
			{
				return Infragistics.Win.DefaultableBoolean.True;
			}
			else if (null != mainElem)
			{
				return Infragistics.Win.DefaultableBoolean.False;
			}

			return Infragistics.Win.DefaultableBoolean.Default;
		}
		#endregion //DrawAsActive

		#region GetDropDownListOffset

		/// <summary>
		/// Member of IGenericEmbeddableEditorOwner
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		/// <seealso cref="EmbeddableEditorOwnerBase.GetDropDownListOffset"/>
		public override System.Drawing.Size GetDropDownListOffset(object ownerContext)
		{
			return base.GetDropDownListOffset( ownerContext );
		}

		#endregion //GetDropDownListOffset

		#region WrapText

		/// <summary>
		/// Member of IGenericEmbeddableEditorOwner
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		/// <seealso cref="EmbeddableEditorOwnerBase.WrapText"/>
		public override bool WrapText( object ownerContext )
		{
			return this.IsMultiLine( ownerContext );
		}

		#endregion //WrapText

		#region IsPrinting

		/// <summary>
		/// UWG4886 - Cell text may clip off with assigned StringFormat that contains format fags.  Therefore added this override.
		/// </summary>
		/// <returns>Boolean indicating whether the <see cref="UltraGridBase.UltraLayout"/> is used for printing or exporting.</returns>
		public override bool IsPrinting(object ownerContext)
		{
			if (-1 == this.cached_IsPrinting)
			{
				this.cached_IsPrinting = this.Layout.IsPrintLayout
							  ? 1
							  : 0;
			}

			return 1 == this.cached_IsPrinting;
		}

		#endregion // IsPrinting

		#region GetTextRenderingMode

		/// <summary>
		/// Member of IGenericEmbeddableEditorOwner
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		/// <seealso cref="EmbeddableEditorOwnerBase.GetTextRenderingMode"/>
		public override TextRenderingMode GetTextRenderingMode(object ownerContext)
		{
			// If exporting the layout then use GDI+ instead of the grid's TextRenderingMode.
			// 
			if ( this.Layout.IsExportLayout )
				return TextRenderingMode.GDIPlus;

            return this.Grid.TextRenderingMode;
        }

		#endregion //GetTextRenderingMode

		#region IsActionableAreaSupported

		/// <summary>
		/// Determines whether the specified <see cref="EmbeddableEditorOwnerBase.ActionableArea"/> is supported for the specified ownerContext.
		/// </summary>
		/// <param name="ownerContext">This is the context containing the element such as the <see cref="CellUIElementBase"/> or <see cref="HeaderUIElement"/> whose owner
		/// is being queried.</param>
		/// <param name="area">The area that is being tested for support.</param>
		public override bool IsActionableAreaSupported(object ownerContext, EmbeddableEditorOwnerBase.ActionableArea area)
		{
			if (this.Grid is UltraDropDownBase)
				return false;

			// If we're in edit mode, ignore the merged cell, since it's not relevant
			// when editing.  This would prevent the actionable areas from being displayed.
			//
			CellUIElement cellElem = ownerContext as CellUIElement;
			MergedCellUIElement mergedCellElem = cellElem == null ? null : cellElem.MergedCellElement;
			if (mergedCellElem != null && !cellElem.IsInEditMode)
			{
				// if we're in a merged cell, ignore the whole looking at MouseOverCell
				// they should look based on the entire merged cell (not just a subsection - this gets odd)
				return false;
			}

			return base.IsActionableAreaSupported(ownerContext, area);
		}

		#endregion //IsActionableAreaSupported
 
		#region GetComponentRole

		/// <summary>
		/// Returns the style role for the control which is being used as the editor for the embeddable element.
		/// </summary>
		public override Infragistics.Win.AppStyling.ComponentRole GetComponentRole(object ownerContext)
		{
			return this.Grid.ComponentRole;
		}

		#endregion //GetComponentRole

		#region GetScrollBarLook

		/// <summary>
		/// Returns the scrollbar look object to use for scrollbars contained within the embeddable editor element.
		/// </summary>
		/// <param name="ownerContext">The context for which the ScroilBarLook is being requested.</param>
		/// <returns>A ScrollBarLook or null to use whatever default is provided by the control.</returns>
		/// <remarks>		
		/// <para class="body">By enabling an embeddable element to obtain a specific ScrollBarLook, this aspect of the UI element can
		/// be fully customized to match the look and feel of its owner. For instance, a ScrollBarLook instance can be exposed on a grid
		/// or associated with a grid layout. Then, inside the GetScrollBarLook implemenation, you can return the ScrollBarLook associated
		/// with the particular grid or layout.</para>
		/// <para class="body">Some UI elements will ust the GetScrollBarLook method in order to know which ScrollBarLook object to utilize when
		/// instantiating scrollbars. However, some UI elements will not instantiate the scrollbars until they are requested, so this method will 
		/// only be called if the element needs to create scrollbars.</para>	
		/// <para class="body">If the control contains a ScrollBar, it will first call this method to see if the returned ScrollBarLook should
		/// be used before using its internal default.</para>
		/// </remarks>
		/// <seealso cref="EmbeddableEditorOwnerBase.GetScrollBarLook"/>
        public override Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object ownerContext)
		{
            UltraGridBase grid = Grid;
            if (grid == null)
                return null;

            return grid.DisplayLayout.ScrollBarLook;
        }

		#endregion //GetScrollBarLook	

		#region SuppressEnterLeaveInvalidation

		/// <summary>
		/// Indicates whether the element should not invalidate its position when it receives the mouse enter or leave messages.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool SuppressEnterLeaveInvalidation(object ownerContext)
		{
			CellHottrackInvalidationStyle resolvedCellHottrackInvalidationStyle = this.Layout.CellHottrackInvalidationStyleResolved;

			if (CellHottrackInvalidationStyle.Never == resolvedCellHottrackInvalidationStyle)
			{
				return true;
			}
			else if (CellHottrackInvalidationStyle.OnlyIfHottrackAppearance == resolvedCellHottrackInvalidationStyle)
			{
				EmbeddableElementDisplayStyle elemDispStyle = this.GetDisplayStyle( ownerContext );

				if (elemDispStyle == EmbeddableElementDisplayStyle.Default ||
					elemDispStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
				{
					return true;
				}
			}

			return false;
		}

		#endregion //SuppressEnterLeaveInvalidation

		#region ResolveDefaultAppearance

		/// <summary>
		/// Additional uncheck performance enhancement (UWG4861).
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <param name="customArea"></param>
		/// <returns></returns>
		public override bool ResolveDefaultAppearance(object ownerContext,
													  ref AppearanceData appearance, 
													  ref AppearancePropFlags requestedProps,
													  EmbeddableEditorArea area,
													  bool hotTracking,
													  string customArea)
		{
			if (area == EmbeddableEditorArea.Default || area == EmbeddableEditorArea.Editor)
			{
				// Requested for cursor and current column has a cursor set, remove
				// cursor from requested properties.  This is cached on Underlaying appearance
				// in Layout.ResolveCachedColumnAppearance.
				if ((long)(requestedProps & AppearancePropFlags.Cursor) != 0 &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor))
				{
					requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
				}

				return true;
			}
			else
				return base.ResolveDefaultAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
		}

        #endregion // ResolveDefaultAppearance

        #region ReleaseResources
        internal virtual void ReleaseResources()
        {

        }
        #endregion // ReleaseResources
	}
}
