/*
 * Exposes the form's controls, a binding source and a load timer as properties over private
 * backing fields, so that assigning a control also moves its event subscriptions. For the controls
 * whose events the form reacts to, the setter builds the handler delegates, unsubscribes them from
 * the control currently held, stores the new value, then subscribes them to that value. Controls
 * with no events wired, such as most labels, the text editors, panels and toolbar dock areas, only
 * store the value. Every setter is synchronized on the form instance, so two threads cannot be
 * swapping controls and their handlers at the same moment. No control is created here, so the
 * wiring happens only when something assigns these properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace IScanner
{
    public partial class frmScanList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Grid with the most wiring in the form. Ten events are routed to form methods whenever a
        /// grid is assigned: drag and drop, mouse movement over the grid and its UI elements, row
        /// initialization, cell button clicks and row deletion.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinGrid.UltraGrid UltraGrid1
        {
            // Only the setter takes the lock. The getter reads the backing field directly and
            // returns null until a grid has been assigned.
            get
            {
                return _UltraGrid1;
            }
            // Synchronized on an instance member locks the form object itself for the whole
            // setter. The detach, store and attach steps below therefore run as one unit with
            // respect to every other synchronized setter on this form. Any other code that locks
            // on the form instance also contends with these setters.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The ten delegates are built fresh on each call. Removing them from the old grid
                // still works because delegate equality compares the target and the method. A new
                // delegate for UltraGrid1_DragEnter on this form therefore matches the one added
                // by the previous call.
                DragEventHandler value_DragEnter = UltraGrid1_DragEnter;
                System.Windows.Forms.MouseEventHandler value_MouseUp = ultragrid1_MouseUp;
                Infragistics.Win.UIElementEventHandler value_MouseLeaveElement = ugrid_MouseLeaveElement;
                Infragistics.Win.UIElementEventHandler value_MouseEnterElement = ugrid_MouseEnterElement;
                EventHandler value_MouseLeave = UgridMessages_MouseLeave;
                EventHandler value_MouseHover = UgridMessages_MouseHover;
                DragEventHandler value_DragDrop = UltraGrid1_DragDrop;
                Infragistics.Win.UltraWinGrid.InitializeRowEventHandler value_InitializeRow = UltraGrid1_InitializeRow;
                Infragistics.Win.UltraWinGrid.CellEventHandler value_ClickCellButton = UltraGrid1_ClickCellButton;
                Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler value_BeforeRowsDeleted = UltraGrid1_BeforeRowsDeleted;
                // On the first assignment the field is still null, so there is nothing to detach.
                // Without this check the removal lines would throw a NullReferenceException.
                if (_UltraGrid1 != null)
                {
                    // Unsubscribing before the field is overwritten is what stops a replaced grid
                    // from calling back into this form. If the assignment came first, the old grid
                    // could no longer be reached through the field, and its handlers could not be
                    // removed here.
                    _UltraGrid1.DragEnter -= value_DragEnter;
                    _UltraGrid1.MouseUp -= value_MouseUp;
                    _UltraGrid1.MouseLeaveElement -= value_MouseLeaveElement;
                    _UltraGrid1.MouseEnterElement -= value_MouseEnterElement;
                    _UltraGrid1.MouseLeave -= value_MouseLeave;
                    _UltraGrid1.MouseHover -= value_MouseHover;
                    _UltraGrid1.DragDrop -= value_DragDrop;
                    _UltraGrid1.InitializeRow -= value_InitializeRow;
                    _UltraGrid1.ClickCellButton -= value_ClickCellButton;
                    _UltraGrid1.BeforeRowsDeleted -= value_BeforeRowsDeleted;
                }

                // Reassigning the grid that is already held goes through detach, then attach. Each
                // event ends up with one subscription rather than two, so handlers never run twice
                // per event.
                _UltraGrid1 = value;
                // Assigning null leaves the form with no grid and no grid handlers, and later
                // reads of the property return null.
                if (_UltraGrid1 != null)
                {
                    // Each event receives a single handler from this form. DragEnter and DragDrop
                    // only arrive if the grid's AllowDrop is true, and this setter does not set
                    // it. MouseEnterElement and MouseLeaveElement are raised for UI elements
                    // inside the grid, while MouseLeave and MouseHover are raised for the grid
                    // control as a whole.
                    _UltraGrid1.DragEnter += value_DragEnter;
                    _UltraGrid1.MouseUp += value_MouseUp;
                    _UltraGrid1.MouseLeaveElement += value_MouseLeaveElement;
                    _UltraGrid1.MouseEnterElement += value_MouseEnterElement;
                    _UltraGrid1.MouseLeave += value_MouseLeave;
                    _UltraGrid1.MouseHover += value_MouseHover;
                    _UltraGrid1.DragDrop += value_DragDrop;
                    // InitializeRow is raised by the grid for each row as that row is initialized,
                    // so its handler runs per row rather than once per grid.
                    _UltraGrid1.InitializeRow += value_InitializeRow;
                    _UltraGrid1.ClickCellButton += value_ClickCellButton;
                    // BeforeRowsDeleted is raised before the grid removes rows, which lets the
                    // handler act while those rows still exist.
                    _UltraGrid1.BeforeRowsDeleted += value_BeforeRowsDeleted;
                }
            }
        }

        /// <summary>
        /// Binding source with no events wired. The setter only stores it, so replacing it does not
        /// rebind any control that was bound to the previous source.
        /// </summary>
        internal virtual System.Windows.Forms.BindingSource Doc_ScansBindingSource
        {
            get
            {
                return _Doc_ScansBindingSource;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Doc_ScansBindingSource = value;
            }
        }

        /// <summary>
        /// Single-event button whose Click is routed to UltraButton1_Click. It uses the same
        /// detach, store, attach sequence as the grid, so swapping or clearing the button never
        /// leaves a duplicate or stale subscription.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton UltraButton1
        {
            get
            {
                return _UltraButton1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Rebuilt on every call. Its equality with the delegate added earlier is what lets
                // the removal below find it.
                EventHandler value_Click = UltraButton1_Click;
                if (_UltraButton1 != null)
                {
                    _UltraButton1.Click -= value_Click;
                }

                // Stored only after the old button is detached, so the replaced button stops
                // calling UltraButton1_Click.
                _UltraButton1 = value;
                if (_UltraButton1 != null)
                {
                    _UltraButton1.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// The only label in this form with a Click handler; its clicks go to UltraLabel1_Click,
        /// using the same swap sequence as the buttons.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraLabel UltraLabel1
        {
            get
            {
                return _UltraLabel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = UltraLabel1_Click;
                if (_UltraLabel1 != null)
                {
                    _UltraLabel1.Click -= value_Click;
                }

                _UltraLabel1 = value;
                if (_UltraLabel1 != null)
                {
                    _UltraLabel1.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// This editor and the editors and labels that follow it have no events wired. Each setter
        /// only stores the value, and the getter returns null until the value has been assigned.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtName
        {
            get
            {
                return _txtName;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtName = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtEntityNumber
        {
            get
            {
                return _txtEntityNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtEntityNumber = value;
            }
        }

        /// <summary>
        /// Labels are stored separately from the editors beside them. Replacing an editor through
        /// its property leaves the label held by the matching label property unchanged, and the
        /// reverse is also true.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraLabel lblEntityNumber
        {
            get
            {
                return _lblEntityNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblEntityNumber = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtEntityRef
        {
            get
            {
                return _txtEntityRef;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtEntityRef = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblEntityRef
        {
            get
            {
                return _lblEntityRef;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblEntityRef = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtStockNumber
        {
            get
            {
                return _txtStockNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtStockNumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblStockNumber
        {
            get
            {
                return _lblStockNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblStockNumber = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtDealNumber
        {
            get
            {
                return _txtDealNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtDealNumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblDeal
        {
            get
            {
                return _lblDeal;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDeal = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtServiceNumber
        {
            get
            {
                return _txtServiceNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtServiceNumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblServiceInv
        {
            get
            {
                return _lblServiceInv;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblServiceInv = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPartsInvNumber
        {
            get
            {
                return _txtPartsInvNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPartsInvNumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPartsInv
        {
            get
            {
                return _lblPartsInv;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPartsInv = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPONumber
        {
            get
            {
                return _txtPONumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPONumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPO
        {
            get
            {
                return _lblPO;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPO = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtRENumber
        {
            get
            {
                return _txtRENumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtRENumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblRE
        {
            get
            {
                return _lblRE;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblRE = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtRentalNumber
        {
            get
            {
                return _txtRentalNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtRentalNumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblRental
        {
            get
            {
                return _lblRental;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblRental = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPartNumber
        {
            get
            {
                return _txtPartNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPartNumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblParts
        {
            get
            {
                return _lblParts;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblParts = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtARInvNumber
        {
            get
            {
                return _txtARInvNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtARInvNumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblARInv
        {
            get
            {
                return _lblARInv;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblARInv = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtAcctRefNumber
        {
            get
            {
                return _txtAcctRefNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtAcctRefNumber = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblAcctRef
        {
            get
            {
                return _lblAcctRef;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblAcctRef = value;
            }
        }

        /// <summary>
        /// Click goes to btnSearch_Click. Assigning null detaches the old button and leaves the
        /// form with no button behind this property.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton btnSearch
        {
            get
            {
                return _btnSearch;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Created before the null check so the same delegate value serves both the removal
                // from the old button and the addition to the new one.
                EventHandler value_Click = btnSearch_Click;
                if (_btnSearch != null)
                {
                    _btnSearch.Click -= value_Click;
                }

                _btnSearch = value;
                if (_btnSearch != null)
                {
                    _btnSearch.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// The panel, file label, progress bar and progress header are stored without handlers.
        /// Assigning them changes only which object their getters return.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraPanel UltraPanel1
        {
            get
            {
                return _UltraPanel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _UltraPanel1 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblFile
        {
            get
            {
                return _lblFile;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblFile = value;
            }
        }

        /// <summary>
        /// The setter does not reset the bar's value or range. A new bar keeps whatever settings it
        /// carries when it is assigned.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinProgressBar.UltraProgressBar UltraProgressBar1
        {
            get
            {
                return _UltraProgressBar1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _UltraProgressBar1 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblProgessHeader
        {
            get
            {
                return _lblProgessHeader;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblProgessHeader = value;
            }
        }

        /// <summary>
        /// Click goes to UltraButton2_Click.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton UltraButton2
        {
            get
            {
                return _UltraButton2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = UltraButton2_Click;
                if (_UltraButton2 != null)
                {
                    _UltraButton2.Click -= value_Click;
                }

                _UltraButton2 = value;
                if (_UltraButton2 != null)
                {
                    _UltraButton2.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// The toolbars manager raises ToolClick for clicks on any tool it owns. This one
        /// subscription to UltraToolbarsManager1_ToolClick therefore covers every toolbar and menu
        /// tool, and the handler receives the clicked tool in its event arguments.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UltraToolbarsManager1
        {
            get
            {
                return _UltraToolbarsManager1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Only ToolClick is wired, so other manager events such as tool value changes are
                // not routed to the form by this setter.
                Infragistics.Win.UltraWinToolbars.ToolClickEventHandler value_ToolClick = UltraToolbarsManager1_ToolClick;
                if (_UltraToolbarsManager1 != null)
                {
                    _UltraToolbarsManager1.ToolClick -= value_ToolClick;
                }

                _UltraToolbarsManager1 = value;
                if (_UltraToolbarsManager1 != null)
                {
                    _UltraToolbarsManager1.ToolClick += value_ToolClick;
                }
            }
        }

        /// <summary>
        /// The four dock areas are stored without handlers. Their property names begin with a
        /// single underscore and their backing fields with two, so __Form1_Toolbars_Dock_Area_Left
        /// is the field behind _Form1_Toolbars_Dock_Area_Left.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Left
        {
            get
            {
                return __Form1_Toolbars_Dock_Area_Left;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                __Form1_Toolbars_Dock_Area_Left = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Right
        {
            get
            {
                return __Form1_Toolbars_Dock_Area_Right;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                __Form1_Toolbars_Dock_Area_Right = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Top
        {
            get
            {
                return __Form1_Toolbars_Dock_Area_Top;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                __Form1_Toolbars_Dock_Area_Top = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Bottom
        {
            get
            {
                return __Form1_Toolbars_Dock_Area_Bottom;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                __Form1_Toolbars_Dock_Area_Bottom = value;
            }
        }

        /// <summary>
        /// The ten txtPreDef editors and lblPD labels are declared from 10 down to 1, alternating
        /// editor and label. None of them has events wired, so each setter is a plain store.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef10
        {
            get
            {
                return _txtPreDef10;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef10 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD10
        {
            get
            {
                return _lblPD10;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD10 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef9
        {
            get
            {
                return _txtPreDef9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef9 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD9
        {
            get
            {
                return _lblPD9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD9 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef8
        {
            get
            {
                return _txtPreDef8;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef8 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD8
        {
            get
            {
                return _lblPD8;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD8 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef7
        {
            get
            {
                return _txtPreDef7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef7 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD7
        {
            get
            {
                return _lblPD7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD7 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef6
        {
            get
            {
                return _txtPreDef6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef6 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD6
        {
            get
            {
                return _lblPD6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD6 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef5
        {
            get
            {
                return _txtPreDef5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef5 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD5
        {
            get
            {
                return _lblPD5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD5 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef4
        {
            get
            {
                return _txtPreDef4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef4 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD4
        {
            get
            {
                return _lblPD4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD4 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef3
        {
            get
            {
                return _txtPreDef3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef3 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD3
        {
            get
            {
                return _lblPD3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD3 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef2
        {
            get
            {
                return _txtPreDef2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef2 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD2
        {
            get
            {
                return _lblPD2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD2 = value;
            }
        }

        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtPreDef1
        {
            get
            {
                return _txtPreDef1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPreDef1 = value;
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel lblPD1
        {
            get
            {
                return _lblPD1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPD1 = value;
            }
        }

        /// <summary>
        /// btnScan's Click is routed to UltraButton3_Click, not to a method named after btnScan.
        /// That method is different from UltraButton3_Click_1, which the UltraButton3 property
        /// wires below, so the two buttons do not share a handler.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton btnScan
        {
            get
            {
                return _btnScan;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Each setter names its handler directly. Renaming UltraButton3_Click means
                // updating this line, while the UltraButton3 setter stays unaffected.
                EventHandler value_Click = UltraButton3_Click;
                if (_btnScan != null)
                {
                    _btnScan.Click -= value_Click;
                }

                _btnScan = value;
                if (_btnScan != null)
                {
                    _btnScan.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// Click goes to btnClear_Click, which is separate from the UltraButton5_Click method used
        /// by btnClearAdvanced.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton btnClear
        {
            get
            {
                return _btnClear;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnClear_Click;
                if (_btnClear != null)
                {
                    _btnClear.Click -= value_Click;
                }

                _btnClear = value;
                if (_btnClear != null)
                {
                    _btnClear.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// Only this editor's Click event is wired, so its handler runs when the editor is clicked.
        /// Typing raises no Click, so text changes are not delivered through this subscription.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinEditors.UltraTextEditor txtQSearch
        {
            get
            {
                return _txtQSearch;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = txtQSearch_Click;
                if (_txtQSearch != null)
                {
                    _txtQSearch.Click -= value_Click;
                }

                _txtQSearch = value;
                if (_txtQSearch != null)
                {
                    _txtQSearch.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// UltraLabel16 and UltraLabel17 have no handlers, unlike UltraLabel1.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraLabel UltraLabel16
        {
            get
            {
                return _UltraLabel16;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _UltraLabel16 = value;
            }
        }

        /// <summary>
        /// The setter subscribes to none of the combo editor's events, so a change of selection is
        /// not pushed to the form through this property. Its value has to be read from the editor
        /// when needed.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinEditors.UltraComboEditor UltraComboEditor1
        {
            get
            {
                return _UltraComboEditor1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _UltraComboEditor1 = value;
            }
        }

        /// <summary>
        /// Click goes to UltraButton3_Click_1, distinct from the UltraButton3_Click method that
        /// btnScan uses.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton UltraButton3
        {
            get
            {
                return _UltraButton3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = UltraButton3_Click_1;
                if (_UltraButton3 != null)
                {
                    _UltraButton3.Click -= value_Click;
                }

                _UltraButton3 = value;
                if (_UltraButton3 != null)
                {
                    _UltraButton3.Click += value_Click;
                }
            }
        }

        internal virtual Infragistics.Win.Misc.UltraLabel UltraLabel17
        {
            get
            {
                return _UltraLabel17;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _UltraLabel17 = value;
            }
        }

        /// <summary>
        /// PnlQS and PnlAS are plain panels. btnQS and btnAS, declared beside them, are the ones
        /// with Click handlers: btnQS_Click and btnAS_Click.
        /// </summary>
        internal virtual System.Windows.Forms.Panel PnlQS
        {
            get
            {
                return _PnlQS;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PnlQS = value;
            }
        }

        /// <summary>
        /// Click goes to btnAS_Click. Detaching before assignment means only the most recently
        /// assigned button reaches the handler.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton btnAS
        {
            get
            {
                return _btnAS;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnAS_Click;
                if (_btnAS != null)
                {
                    _btnAS.Click -= value_Click;
                }

                _btnAS = value;
                if (_btnAS != null)
                {
                    _btnAS.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Panel PnlAS
        {
            get
            {
                return _PnlAS;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PnlAS = value;
            }
        }

        /// <summary>
        /// Click goes to btnQS_Click, wired with the same detach, store, attach order as every
        /// other single-event control here.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton btnQS
        {
            get
            {
                return _btnQS;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnQS_Click;
                if (_btnQS != null)
                {
                    _btnQS.Click -= value_Click;
                }

                _btnQS = value;
                if (_btnQS != null)
                {
                    _btnQS.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// btnImport's Click goes to UltraButton4_Click. Renaming that handler requires changing
        /// this setter.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton btnImport
        {
            get
            {
                return _btnImport;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = UltraButton4_Click;
                if (_btnImport != null)
                {
                    _btnImport.Click -= value_Click;
                }

                _btnImport = value;
                if (_btnImport != null)
                {
                    _btnImport.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// btnClearAdvanced's Click goes to UltraButton5_Click.
        /// </summary>
        internal virtual Infragistics.Win.Misc.UltraButton btnClearAdvanced
        {
            get
            {
                return _btnClearAdvanced;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = UltraButton5_Click;
                if (_btnClearAdvanced != null)
                {
                    _btnClearAdvanced.Click -= value_Click;
                }

                _btnClearAdvanced = value;
                if (_btnClearAdvanced != null)
                {
                    _btnClearAdvanced.Click += value_Click;
                }
            }
        }

        /// <summary>
        /// Windows Forms timer whose Tick, raised on the UI thread through its message loop, is
        /// routed to LoadTimer_Tick. The setter does not start or stop it: assigning a timer only
        /// wires Tick. Replacing a running timer leaves the old one running but no longer connected
        /// to LoadTimer_Tick.
        /// </summary>
        internal virtual System.Windows.Forms.Timer LoadTimer
        {
            get
            {
                return _LoadTimer;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Tick = LoadTimer_Tick;
                if (_LoadTimer != null)
                {
                    _LoadTimer.Tick -= value_Tick;
                }

                // A timer assigned here keeps its own Enabled and Interval values. Whether ticks
                // begin depends on those values, not on this assignment.
                _LoadTimer = value;
                if (_LoadTimer != null)
                {
                    _LoadTimer.Tick += value_Tick;
                }
            }
        }
    }
}
