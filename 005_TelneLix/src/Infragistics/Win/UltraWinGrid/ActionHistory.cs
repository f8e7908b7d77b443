/*
 * Keeps an undo/redo history of grid cell value changes and runs the actions that make those
 * changes. ActionHistory holds two lazily created stacks, each capped at 100 entries.
 * PerformAction runs a new action, pushes the inverse action it returns onto the undo stack, and
 * empties the redo stack. Undo and Redo pop from one stack and push the resulting inverse onto the
 * other. ActionFactory supplies two actions: one sets a single cell value, and the other writes a
 * set of cell values, firing BeforeMultiCellOperation, updating rows according to the grid's
 * UpdateMode and handling per-cell errors.
 */
using System;
using System.Collections.Generic;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	#region ActionHistory

	/// <summary>
	/// Two stacks are kept per MultiCellOperationInfo; isPerformingAction stays raised while any
	/// action runs through PerformActionHelper and is exposed through IsPerformingAction.
	/// </summary>
	internal class ActionHistory
	{
		#region ActionBase Class

		/// <summary>
		/// Perform returns its inverse in undoAction; after a successful Perform, a null undoAction
		/// makes PerformActionHelper clear both stacks.
		/// </summary>
		internal abstract class ActionBase
		{
			private ActionHistory actionHistory;

			internal ActionHistory ActionHistory { get { return this.actionHistory; } }

			internal UltraGridLayout Layout { get { return this.ActionHistory.Layout; } }

			internal ActionBase(ActionHistory actionHistory)
			{
				GridUtils.ValidateNull(actionHistory);

				this.actionHistory = actionHistory;
			}

			internal abstract bool CanPerform(object context);

			internal abstract bool Perform(object context, out ActionBase undoAction);

			/// <summary>
			/// Defaults to true; MultiCellValuesAction passes it to ConvertToDataValue, and
			/// SingleCellValueAction copies it onto the actions it creates.
			/// </summary>
			private bool checkForReadOnlyCells = true;
			internal bool CheckForReadOnlyCells
			{
				get { return this.checkForReadOnlyCells; }
				set { this.checkForReadOnlyCells = value; }
			}
		}


		#endregion ActionBase Class

		#region ActionsCollection Class

		private class ActionsCollection
		{
			/// <summary>
			/// Push appends and then, once the count exceeds this cap, removes index 0, the oldest
			/// entry; the 101st push drops the first action ever pushed.
			/// </summary>
			private const int MAX_ITEMS = 100;

			private System.Collections.Generic.List<ActionBase> stack;

			internal ActionsCollection()
			{
				this.stack = new System.Collections.Generic.List<ActionBase>();
			}

			internal void Push(ActionBase action)
			{
				stack.Add(action);

				if (stack.Count > MAX_ITEMS)
					stack.RemoveAt(0);
			}

			/// <summary>
			/// On an empty stack, the index is -1 and List throws, so callers check Count or
			/// HasUndoActions/HasRedoActions first.
			/// </summary>
			internal ActionBase Peek()
			{
				return this.stack[Count - 1];
			}

			internal ActionBase Pop()
			{
				ActionBase action = this.Peek();
				this.stack.RemoveAt(this.Count - 1);
				return action;
			}

			internal int Count { get { return this.stack.Count; } }

			internal void Clear()
			{
				this.stack.Clear();
			}
		}

		#endregion // ActionsCollection Class

		#region Private/Internal Members

		private MultiCellOperationInfo multiCellOperationInfo;
		private ActionsCollection undoActions;
		private ActionsCollection redoActions;

		internal ActionHistory(MultiCellOperationInfo multiCellOperationInfo)
		{
			this.multiCellOperationInfo = multiCellOperationInfo;
		}

		internal MultiCellOperationInfo MultiCellOperationInfo { get { return this.multiCellOperationInfo; } }

		internal UltraGridLayout Layout { get { return this.MultiCellOperationInfo.Layout; } }

		/// <summary>
		/// Created on first use; HasUndoActions reads the field directly, so a query never
		/// allocates an empty stack.
		/// </summary>
		private ActionsCollection UndoActions
		{
			get
			{
				if (this.undoActions == null)
					this.undoActions = new ActionsCollection();

				return this.undoActions;
			}
		}

		private bool HasUndoActions
		{
			get { return this.undoActions != null && this.undoActions.Count > 0; }
		}

		private ActionsCollection RedoActions
		{
			get
			{
				if (this.redoActions == null)
					this.redoActions = new ActionsCollection();
				return this.redoActions;
			}
		}

		private bool HasRedoActions
		{
			get { return this.redoActions != null && this.redoActions.Count > 0; }
		}

		/// <summary>
		/// Returns the top entry without removing it, or null when the stack is absent or empty.
		/// </summary>
		ActionBase UndoActionOnQueue
		{
			get
			{
				return this.HasUndoActions ? this.UndoActions.Peek() : null;
			}
		}


		ActionBase RedoActionOnQueue
		{
			get
			{
				return this.HasRedoActions ? this.RedoActions.Peek() : null;
			}
		}

		private bool isPerformingAction = false;
		#endregion // Private/Internal Members

		#region Public Interface

		/// <summary>
		/// Only the top action is tested under an Undo context, while Undo itself may discard that
		/// action and fall through to older ones.
		/// </summary>
		internal bool CanUndo()
		{
			ActionBase actionBase = this.UndoActionOnQueue;

			return actionBase != null
				&& actionBase.CanPerform(new MultiCellOperationInfo.MultiCellOperationContext(MultiCellOperation.Undo));
		}

		internal bool CanRedo()
		{
			ActionBase actionBase = this.RedoActionOnQueue;

			return actionBase != null
				&& actionBase.CanPerform(new MultiCellOperationInfo.MultiCellOperationContext(MultiCellOperation.Redo));
		}

		/// <summary>
		/// The fields are set to null so the stacks are recreated by the lazy getters on the next
		/// push.
		/// </summary>
		internal void Clear()
		{
			if (this.HasUndoActions)
			{
				this.UndoActions.Clear();
				this.undoActions = null;
			}

			if (this.HasRedoActions)
			{
				this.RedoActions.Clear();
				this.redoActions = null;
			}
		}

		internal bool IsPerformingAction { get { return this.isPerformingAction; } }

		internal bool Undo()
		{
			return this.HasUndoActions && this.UndoRedoHelper(new MultiCellOperationInfo.MultiCellOperationContext(MultiCellOperation.Undo), this.UndoActions, this.RedoActions);
		}

		internal bool Redo()
		{
			return this.HasRedoActions && this.UndoRedoHelper(new MultiCellOperationInfo.MultiCellOperationContext(MultiCellOperation.Redo), this.RedoActions, this.UndoActions);
		}

		/// <summary>
		/// xxStack is the source and yyStack receives the inverse. Actions are popped and discarded
		/// until one passes CanPerform or the source runs empty. For example, with [A, B, C] where
		/// C's cells are all deleted, C is dropped and B runs. If none pass, the last action popped
		/// is still handed to Perform, and its result is returned. Callers guarantee a non-empty
		/// source.
		/// </summary>
		bool UndoRedoHelper(object actionContext, ActionsCollection xxStack, ActionsCollection yyStack)
		{
			ActionBase action = xxStack.Pop();

			while (!action.CanPerform(actionContext) && xxStack.Count > 0)
				action = xxStack.Pop();

			return this.PerformActionHelper(actionContext, action, yyStack);
		}

		/// <summary>
		/// The flag is saved and restored rather than reset, so a nested call leaves an outer
		/// call's value intact, and the finally block restores it even when Perform throws. On
		/// failure nothing is pushed. On success, the inverse goes onto undoList (the redo stack
		/// during Undo); a null inverse clears both stacks.
		/// </summary>
		private bool PerformActionHelper(object actionContext, ActionBase action, ActionsCollection undoList)
		{
			bool oldIsPerformingAction = this.isPerformingAction;

			this.isPerformingAction = true;

			try
			{
				ActionBase undoAction;

				bool retVal = action.Perform(actionContext, out undoAction);

				if (retVal)
				{
					if (undoAction != null)
						undoList.Push(undoAction);
					else
						this.Clear();
				}

				return retVal;
			}
			finally
			{
				this.isPerformingAction = oldIsPerformingAction;
			}
		}

		/// <summary>
		/// A successful new action discards the redo stack, while a failed one leaves both stacks
		/// untouched.
		/// </summary>
		internal bool PerformAction(object actionContext, ActionBase action)
		{
			bool performed = this.PerformActionHelper(actionContext, action, this.UndoActions);

			if (performed && this.HasRedoActions)
				this.RedoActions.Clear();

			return performed;
		}
		#endregion // Public Interface
	}

    #endregion // ActionHistory

	#region ActionFactory

	internal class ActionFactory
	{
		private ActionFactory()
		{
		}

		#region SingleCellValueAction Class

		internal class SingleCellValueAction : ActionHistory.ActionBase
		{
			private UltraGridCell cell;
			private object value;
			private bool dontExitEditMode;


			internal SingleCellValueAction(ActionHistory actionHistory, UltraGridCell cell, object newVal)
				: base(actionHistory)
			{
				GridUtils.ValidateNull(cell);

				this.cell = cell;
				this.value = newVal;
			}

			internal bool DontExitEditMode
			{
				get { return this.dontExitEditMode; }
				set { this.dontExitEditMode = value; }
			}

			/// <summary>
			/// The single cell is wrapped in a 1x1 CellsCollection; IsValueDisplayText false marks
			/// the stored value as a data value for the conversion step.
			/// </summary>
			private ActionFactory.MultiCellValuesAction CreateMultiCellValueAction()
			{
				UltraGridCell cell = this.cell;
				object newValue = this.value;
				UltraGridLayout layout = this.Layout;

				MultiCellOperationInfo.CellsCollection cellsCollection = new MultiCellOperationInfo.CellsCollection(layout, new UltraGridCell[] { cell }, 1, 1);
				MultiCellOperationInfo.CellValuesCollection cellValuesCollection = new MultiCellOperationInfo.CellValuesCollection(cellsCollection);

				MultiCellOperationInfo.CellValueHolder cvh = cellValuesCollection[cell];
				cvh.Value = newValue;
				cvh.IsValueDisplayText = false;

				return new ActionFactory.MultiCellValuesAction(this.ActionHistory, cellValuesCollection);
			}

			internal override bool CanPerform(object context)
			{
				return ActionFactory.MultiCellValuesAction.CanPerform(context, this.cell);
			}

			/// <summary>
			/// The inverse captures cell.Value before the change. Under a
			/// MultiCellOperationContext, the write goes through MultiCellValuesAction for its
			/// event, conversion and error handling, and that action's own inverse is dropped in
			/// favor of the single-cell one. Otherwise SetValueInternal is called directly. The
			/// inverse is assigned even when the write fails, and PerformActionHelper then ignores
			/// it.
			/// </summary>
			internal override bool Perform(object context, out ActionHistory.ActionBase undoAction)
			{
				undoAction = null;
				bool performed = false;

				if (this.CanPerform(context))
				{
					undoAction = new ActionFactory.SingleCellValueAction(this.ActionHistory, this.cell, this.cell.Value);
					undoAction.CheckForReadOnlyCells = this.CheckForReadOnlyCells;

					if (context is MultiCellOperationInfo.MultiCellOperationContext)
					{
						ActionFactory.MultiCellValuesAction multiCellAction = this.CreateMultiCellValueAction();
						multiCellAction.CheckForReadOnlyCells = this.CheckForReadOnlyCells;

						ActionHistory.ActionBase undoMultiAction;

						performed = multiCellAction.Perform(context, out undoMultiAction);
					}
					else
						performed = this.cell.SetValueInternal(this.value, false, false);

					if (this.cell != null && this.cell.IsFilterRowCell)
					{
						// only apply filters if cell is not in editing state
						UltraGridFilterCell filterCell = (UltraGridFilterCell)this.cell;
						if (!filterCell.IsInEditMode)
							filterCell.ApplyFilters();
					}
				}

				return performed;
			}
		}

		#endregion // SingleCellValueAction Class

		#region MultiCellValuesAction Class

		internal class MultiCellValuesAction : ActionHistory.ActionBase
		{
			private MultiCellOperationInfo.CellValuesCollection cellValues;

			internal MultiCellValuesAction(ActionHistory actionHistory, MultiCellOperationInfo.CellValuesCollection cellValues)
				: base(actionHistory)
			{
				this.cellValues = cellValues;
			}

			/// <summary>
			/// A cell counts as deleted when either it or its row has been disposed.
			/// </summary>
			internal static bool IsCellDeleted(UltraGridCell cell)
			{
				return cell.Disposed || cell.Row.Disposed;
			}

			/// <summary>
			/// A deleted cell always fails. Undo and Redo additionally need the band to allow that
			/// operation, and any other context or operation passes.
			/// </summary>
			internal static bool CanPerform(object context, UltraGridCell cell)
			{
				if (IsCellDeleted(cell))
					return false;

				if (context is MultiCellOperationInfo.MultiCellOperationContext)
				{
					MultiCellOperation operation = ((MultiCellOperationInfo.MultiCellOperationContext)context).operationBeingPerformed;

					switch (operation)
					{
						case MultiCellOperation.Undo:
						case MultiCellOperation.Redo:
							return cell.Band.IsMultiCellOperationAllowed(operation);
					}
				}

				return true;
			}

			/// <summary>
			/// One usable cell is enough; for example, with three cells and two deleted, the action
			/// still runs and Perform skips the deleted ones.
			/// </summary>
			internal override bool CanPerform(object context)
			{
				foreach (UltraGridCell cell in this.cellValues.Cells)
				{
					if (CanPerform(context, cell))
						return true;
				}

				return false;
			}

			/// <summary>
			/// Errors are only reported when the layout's grid is an UltraGrid; Perform then reads
			/// errorInfo.Action to choose whether to continue, clear, stop or revert.
			/// </summary>
			private void FireError(MultiCellOperationErrorInfo errorInfo)
			{
				UltraGrid grid = this.Layout.Grid as UltraGrid;

				if (grid != null)
					grid.InternalHandleMultiCellOperationError(errorInfo, false);
			}


			/// <summary>
			/// The row is recorded by UpdateRowHelper when SuspendInitializeRowFor returns false,
			/// and is resumed and gets InitializeRow fired once the operation reaches a different
			/// row or the final call passes a null cell.
			/// </summary>
			private UltraGridRow lastRow_InitializeRowSuspended = null;

			/// <summary>
			/// On success, the parent collection is told the user changed the cell. Exceptions are
			/// turned into error info, whose last argument is true while more cells follow, and are
			/// reported without rethrowing.
			/// </summary>
			private bool SetCellValueHelper(MultiCellOperationInfo.MultiCellOperationContext context, UltraGridCell cell, object value, out MultiCellOperationErrorInfo errorInfo)
			{
				errorInfo = null;

				try
				{
					bool set = cell.SetValueInternal(value, true, false, true);

					if (set && cell.Row != null && cell.Row.ParentCollection != null)
						cell.Row.ParentCollection.OnUserModifiedCellValue(cell);

					return set;
				}
				catch (System.Exception ex)
				{
					errorInfo = new MultiCellOperationErrorInfo(context.operationBeingPerformed, cell, ex, null, !this.IsLastCell(cell));

					this.FireError(errorInfo);

					return false;
				}
			}

			private bool IsLastCell(UltraGridCell cell)
			{
				return null != cell && cell == this.cellValues.Cells.LastCell;
			}

			/// <summary>
			/// lastCell is the previous successfully written cell, and currCell is the current one,
			/// or null for the closing call. The cell-change modes update currRow after each cell.
			/// The row-change modes update lastRow only when the row changes and another row
			/// follows, two or more rows are involved, or lastRow is not active. For example, a
			/// paste into one active row passes no update in the loop or in the closing call.
			/// </summary>
			private bool UpdateRowHelper(MultiCellOperationInfo.MultiCellOperationContext context, UltraGridCell lastCell, UltraGridCell currCell, UpdateMode updateMode, out MultiCellOperationErrorInfo errorInfo)
			{
				bool success = true;
				errorInfo = null;

				UltraGridRow lastRow = (null == lastCell ? null : lastCell.Row);
				UltraGridRow currRow = (null == currCell ? null : currCell.Row);

				DataErrorInfo dataErrorInfo = null;
				UltraGridCell errorCell = null;

				switch (updateMode)
				{
					case UpdateMode.OnCellChange:
					case UpdateMode.OnCellChangeOrLostFocus:
						{
							if (null != currRow)
							{
								success = currRow.Update(out dataErrorInfo);
								if (null != dataErrorInfo)
									errorCell = currCell;
							}

							break;
						}

					default:
						{
							if (lastRow != currRow && null != lastRow)
							{
								// the last row is updated when we move on to another row, when more than one
								// row is affected or when the last row is no longer the active row.
								if (null != currRow || this.cellValues.Cells.RowCount >= 2 || !lastRow.IsActiveRow)
								{
									if (UpdateMode.OnRowChange == updateMode
										|| UpdateMode.OnRowChangeOrLostFocus == updateMode)
									{
										success = lastRow.Update(out dataErrorInfo);
										if (null != dataErrorInfo)
											errorCell = lastCell;
									}
								}
							}

							if (this.lastRow_InitializeRowSuspended != currRow)
							{
								if (null != this.lastRow_InitializeRowSuspended)
								{
									UltraGridRow row = this.lastRow_InitializeRowSuspended;
									this.lastRow_InitializeRowSuspended = null;

									row.Layout.ResumeInitializeRowFor(row);
									row.FireInitializeRow();
								}

								if (null != currRow)
								{
									bool suspendInitializeRow = currRow.Layout.SuspendInitializeRowFor(currRow);
									if (!suspendInitializeRow)
										this.lastRow_InitializeRowSuspended = currRow;
								}
							}

							break;
						}
				}

				// A row update failure is reported against the cell whose row was updated:
				// currCell in the cell-change modes, lastCell otherwise.
				if (null != dataErrorInfo)
				{
					errorInfo = new MultiCellOperationErrorInfo(
						context.operationBeingPerformed,
						errorCell,
						null,
						dataErrorInfo,
						null != currCell && !this.IsLastCell(currCell));

					this.FireError(errorInfo);
				}

				return success;
			}

			/// <summary>
			/// The context is cast directly, so any other context type throws InvalidCastException.
			/// BeforeMultiCellOperation is fired before anything changes, and cancelling it returns
			/// false.
			/// </summary>
			internal override bool Perform(object contextParam, out ActionHistory.ActionBase undoActionParam)
			{
				undoActionParam = null;

				MultiCellOperationInfo.MultiCellOperationContext context = (MultiCellOperationInfo.MultiCellOperationContext)contextParam;

				UltraGrid grid = this.Layout.Grid as UltraGrid;

				if (grid == null || !this.CanPerform(context))
					return false;

				BeforeMultiCellOperationEventArgs e = new BeforeMultiCellOperationEventArgs(context.operationBeingPerformed, this.cellValues);
				grid.FireEvent(GridEventIds.BeforeMultiCellOperation, e);

				if (e.Cancel)
					return false;

				// we need to create a new cellValues to store the original values
				MultiCellOperationInfo.CellValuesCollection undoActionCellValues = MultiCellOperationInfo.GetCellValues(this.cellValues.Cells);

				// The inverse is handed out before conversion, so even later false returns carry
				// it; PerformActionHelper discards it on failure.
				ActionFactory.MultiCellValuesAction undoAction = new ActionFactory.MultiCellValuesAction(this.ActionHistory, undoActionCellValues);
				undoActionParam = undoAction;

				UltraGridCell trackingRowsCell;
				// Conversion may fail as a whole; the loop below stops when it reaches
				// trackingRowsCell, leaving that cell and those after it unwritten.
				if (!this.cellValues.ConvertToDataValue(context, out trackingRowsCell, this.CheckForReadOnlyCells))
					return false;

				List<UltraGridCell> updatedCells = new List<UltraGridCell>();

				MultiCellOperationErrorInfo errorInfo = null;

				UpdateMode updateMode = grid.UpdateMode;

				UltraGridCell lastCell = null;

				// the first modified cell is activated if the active cell is not one of the cells being modified
				bool activateFirstCell = false;

				if (context.operationBeingPerformed == MultiCellOperation.Paste
					|| context.operationBeingPerformed == MultiCellOperation.Redo
					|| context.operationBeingPerformed == MultiCellOperation.Undo)
				{
					UltraGridCell gridActiveCell = grid.ActiveCell;

					if (gridActiveCell == null || this.cellValues.Exists(gridActiveCell) == false)
					{
						activateFirstCell = true;
					}
				}

				foreach (UltraGridCell currCell in this.cellValues.Cells)
				{
					if (currCell == trackingRowsCell)
						break;

					if ( MultiCellValuesAction.IsCellDeleted( currCell ) )
						continue;

					// cells in the indeterminate state are not changed
                    if (this.cellValues[currCell].Ignore || this.cellValues[currCell].HasConversionError || currCell.Column.IgnoreMultiCellOperationResolved)
						continue;

					bool doCellValueSet;
					// A cell already holding the target value counts as written without calling
					// SetValueInternal, so it still takes part in row updates and in the inverse.
					if (!this.cellValues[currCell].HasSameValue)
					{
						doCellValueSet = this.SetCellValueHelper(context, currCell, this.cellValues[currCell].Value, out errorInfo);
					}
					else
						doCellValueSet = true;

					if (doCellValueSet)
					{
						updatedCells.Add(currCell);

						if (null == lastCell && activateFirstCell)
						{
							currCell.Activate();
						}

						// The return value is ignored, and errorInfo is replaced by the row
						// update's error, or null.
						UpdateRowHelper( context, lastCell, currCell, updateMode, out errorInfo );

						lastCell = currCell;
					}

                    if (errorInfo != null)
                    {
                        // The column default is written only when it differs, by reference, from
                        // the value that failed. A failure while clearing replaces errorInfo, so
                        // its Action decides what happens next.
                        if (MultiCellOperationErrorInfo.ErrorAction.ClearCellAndContinue == errorInfo.Action)
                        {
                            // clear the value of the cell and move to next cell
                            object clearValue = MultiCellOperationInfo.CellValuesCollection.GetColumnDefaultValue(currCell);

                            if (clearValue != this.cellValues[currCell].Value)
                            {
                                MultiCellOperationErrorInfo clearErrorInfo;
                                this.SetCellValueHelper(context, currCell, clearValue, out clearErrorInfo);
                                if (null != clearErrorInfo)
                                    errorInfo = clearErrorInfo;
                            }
                        }

                        // Revert and Stop end the loop, and any other action continues with the
                        // next cell.
                        if (MultiCellOperationErrorInfo.ErrorAction.Revert == errorInfo.Action
                            || MultiCellOperationErrorInfo.ErrorAction.Stop == errorInfo.Action)
                            break;
                    }
                }

				// When no cell was written, false is returned, so nothing is pushed to the
				// history.
				if(0 >= updatedCells.Count)
					return false;

				// The closing call with a null cell flushes the last row and resumes its
				// InitializeRow; it is skipped when reverting.
				if (null != lastCell)
				{
					if (null == errorInfo || MultiCellOperationErrorInfo.ErrorAction.Revert != errorInfo.Action)
					{
						UpdateRowHelper(context, lastCell, null, updateMode, out errorInfo);
					}
				}

				// Every written cell gets back the original value captured in the inverse, and the
				// operation reports failure.
				if (null != errorInfo && MultiCellOperationErrorInfo.ErrorAction.Revert == errorInfo.Action)
				{
					foreach (UltraGridCell restoreCell in updatedCells)
					{
						MultiCellOperationInfo.CellValueHolder restoreCvh = undoAction.cellValues[restoreCell];
						restoreCell.SetValueInternal(restoreCvh.Value, true, true);
					}

					return false;
				}

				// only the cells that were actually updated take part in the undo action
				foreach (UltraGridCell currCell in undoAction.cellValues.Cells)
					undoAction.cellValues[currCell].Ignore = true;

				// For example, if five cells were captured and two were skipped, the inverse
				// restores only the three that were written.
				foreach (UltraGridCell updateCell in updatedCells)
					undoAction.cellValues[updateCell].Ignore = false;

				// The third argument is true only when exactly one cell was updated.
				if (context.operationBeingPerformed == MultiCellOperation.Paste ||
					context.operationBeingPerformed == MultiCellOperation.Redo ||
					context.operationBeingPerformed == MultiCellOperation.Undo)
				{
					this.ActionHistory.MultiCellOperationInfo.ScrollAndSelect(updatedCells,
						true, 1 == updatedCells.Count);
				}


				return true;
			}
		}

		#endregion // MultiCellValuesAction Class
	}

	#endregion // ActionFactory
}
