/*
 * Handles the list form's bulk field edit, a few link buttons and the lookup of this workstation's
 * scanner address. ChangeFieldValues opens frmSetValue with the groups and headers, writes its
 * text boxes into the same cells of every selected grid row, and can save at once through
 * SaveScans. LoadIPScannerAddress reads the ScannerIPSetup rows for the name GetComputerName
 * returns, which prefers the remote desktop client's name over the local machine's, and keeps ip
 * and port in mIPAddress and mPort. Timer1_Tick asks the background save BWSave to cancel when it
 * is still running.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace IScanner {
    public partial class frmScanList : Form {
        private void btnPurchase_Click(object sender, EventArgs e) {
            // Appends the current user's name (My.User.Name) to the purchase page's query string
            // and opens it in the default browser.
            Process.Start("http://vendor-store.example/purchase.aspx?cid=" + My.MyProject.User.Name);
        }

        private void txtQSearch_Click(object sender, EventArgs e) {
            // Each click in the quick-search box runs the search.
            QSearch();
        }

        private void UltraButton4_Click_2(object sender, EventArgs e) {
            ChangeFieldValues();
        }

        private void ChangeFieldValues() {
            frmSetValue oFrm = new frmSetValue();
            oFrm.DefaultGroup = DefaultGroup;
            oFrm.myGroups = myGroups;
            oFrm.mScanHeaders = mScanHeaders;
            oFrm.ShowDialog(this);
            int i;

            // A cancelled dialog leaves OKClicked false, so no row is touched and nothing is
            // saved.
            if (oFrm.OKClicked) {
                // Every selected row receives the same values from the dialog.
                for (i = 0; i < UltraGrid1.Selected.Rows.Count; i++) {
                    // With UltraCheckEditor1 checked, only non-empty boxes are written, so a blank
                    // box keeps the row's existing value; unchecked, every box is written and a
                    // blank box clears the cell. For example, with it checked and only
                    // txtDealNumber holding "D-7", each selected row's DealNumber becomes "D-7"
                    // and its other fields stay as they were.
                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtEntityNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["EntityNumber"].Value = oFrm.txtEntityNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["EntityNumber"].Value = oFrm.txtEntityNumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtDescription.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["Description"].Value = oFrm.txtDescription.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["Description"].Value = oFrm.txtDescription.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtAcctRefNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["GLReferenceNumber"].Value = oFrm.txtAcctRefNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["GLReferenceNumber"].Value = oFrm.txtAcctRefNumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtARInvNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["ARInvoice"].Value = oFrm.txtARInvNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["ARInvoice"].Value = oFrm.txtARInvNumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtDealNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["DealNumber"].Value = oFrm.txtDealNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["DealNumber"].Value = oFrm.txtDealNumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtEntityRef.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["EntityReference"].Value = oFrm.txtEntityRef.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["EntityReference"].Value = oFrm.txtEntityRef.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPartNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PartNumber"].Value = oFrm.txtPartNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PartNumber"].Value = oFrm.txtPartNumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPartsInvNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PartsInvoice"].Value = oFrm.txtPartsInvNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PartsInvoice"].Value = oFrm.txtPartsInvNumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPONumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PONumber"].Value = oFrm.txtPONumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PONumber"].Value = oFrm.txtPONumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtRentalNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["RentalInvoice"].Value = oFrm.txtRentalNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["RentalInvoice"].Value = oFrm.txtRentalNumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtRENumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["RENumber"].Value = oFrm.txtRENumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["RENumber"].Value = oFrm.txtRENumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtServiceNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["ServiceInvoice"].Value = oFrm.txtServiceNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["ServiceInvoice"].Value = oFrm.txtServiceNumber.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtStockNumber.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["StockNumber"].Value = oFrm.txtStockNumber.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["StockNumber"].Value = oFrm.txtStockNumber.Text;
                    }

                    // PreDef1 to PreDef10 follow the same rule as the named fields.
                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef1.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef1"].Value = oFrm.txtPreDef1.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef1"].Value = oFrm.txtPreDef1.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef2.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef2"].Value = oFrm.txtPreDef2.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef2"].Value = oFrm.txtPreDef2.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef3.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef3"].Value = oFrm.txtPreDef3.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef3"].Value = oFrm.txtPreDef3.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef4.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef4"].Value = oFrm.txtPreDef4.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef4"].Value = oFrm.txtPreDef4.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef5.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef5"].Value = oFrm.txtPreDef5.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef5"].Value = oFrm.txtPreDef5.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef6.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef6"].Value = oFrm.txtPreDef6.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef6"].Value = oFrm.txtPreDef6.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef7.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef7"].Value = oFrm.txtPreDef7.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef7"].Value = oFrm.txtPreDef7.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef8.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef8"].Value = oFrm.txtPreDef8.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef8"].Value = oFrm.txtPreDef8.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef9.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef9"].Value = oFrm.txtPreDef9.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef9"].Value = oFrm.txtPreDef9.Text;
                    }

                    if (oFrm.UltraCheckEditor1.Checked) {
                        if (oFrm.txtPreDef10.Text.Length > 0) {
                            UltraGrid1.Selected.Rows[i].Cells["PreDef10"].Value = oFrm.txtPreDef10.Text;
                        }
                    } else {
                        UltraGrid1.Selected.Rows[i].Cells["PreDef10"].Value = oFrm.txtPreDef10.Text;
                    }
                }

                // Save is chosen in the dialog and stores the edits right away; otherwise they
                // stay unsaved in mScans.
                if (oFrm.Save) {
                    SaveScans();
                }
            }
        }

        private void Timer1_Tick(object sender, EventArgs e) {
            // CancelAsync only sets CancellationPending, and it throws unless the worker allows
            // cancellation; the save work itself must check the flag to stop.
            if (BWSave.IsBusy) {
                BWSave.CancelAsync();
            }
        }

        private void LoadIPScannerAddress() {
            // An empty connection string means no security database is set up, and the address
            // keeps its earlier value.
            string mConnectionString = CSLA15.Common.DB("Security", "DB:");

            if (mConnectionString.Length > 0) {
                System.Data.SqlClient.SqlConnection mConn = new System.Data.SqlClient.SqlConnection(mConnectionString);
                System.Data.DataSet myData = new System.Data.DataSet("IPs");
                try {
                    mConn.Open();
                    // The workstation name goes in as a parameter rather than being joined into
                    // the SQL text.
                    System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter("Select * From ScannerIPSetup where WorkStation = @WorkStation", mConn);
                    sda.SelectCommand.Parameters.AddWithValue("@WorkStation", GetComputerName());
                    sda.Fill(myData, "ScannerIPs");
                } finally {
                    // The connection is disposed even when Open or Fill throws; the exception
                    // still reaches the caller.
                    mConn.Dispose();
                }
                System.Data.DataTable myTable = myData.Tables["ScannerIPs"];

                System.Data.DataRow myRow;
                System.Collections.IEnumerator myEnumerator = default(System.Collections.IEnumerator);
                try {
                    myEnumerator = myTable.Rows.GetEnumerator();
                    // With several rows for one workstation each row overwrites the one before, so
                    // the last row returned wins; with no rows, mIPAddress and mPort keep their
                    // earlier values.
                    while (myEnumerator.MoveNext()) {
                        myRow = (System.Data.DataRow)myEnumerator.Current;
                        mIPAddress = myRow["ip"].ToString();
                        mPort = myRow["port"].ToString();
                    }
                } finally {
                    // Disposes the enumerator when it supports it, as a foreach loop would.
                    if (myEnumerator is IDisposable) {
                        ((IDisposable)myEnumerator).Dispose();
                    }
                }
            }
        }

        public string GetComputerName() {
            string GetComputerName = null;
            Cassia.ITerminalServicesManager manager = new Cassia.TerminalServicesManager();
            Cassia.ITerminalServicesSession session = manager.CurrentSession;
            // In a remote desktop session ClientName is the connecting client machine's name, so
            // the scanner set up for the user's own workstation is found.
            GetComputerName = session.ClientName;
            // In a console session ClientName is empty, and the local computer name is used
            // instead.
            if (GetComputerName.Length == 0) {
                GetComputerName = My.MyProject.Computer.Name;
            }

            return GetComputerName;
        }
    }
}
