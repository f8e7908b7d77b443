/*
 * Keeps an editable, data-bound list of Doc_Scan children that is loaded from and saved to the
 * Doc_scan table. GetDoc_Scans packs its filter into a FilterCriteria and hands it to the CSLA
 * data portal. The portal calls DataPortal_Fetch, which opens a transaction and lets ExecuteFetch
 * build one of four queries and add one child per row. When the list is saved, DataPortal_Update
 * deletes removed children first, then inserts or updates the rest, all in one transaction.
 * ListChanged events are switched off during fetch and save so that bound controls are not told
 * about each single change.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace IScanner
{
    [Serializable()]
    public class Doc_Scans : Csla.BusinessListBase<Doc_Scans, Doc_Scan>
    {
        /// <summary>
        /// Data binding calls this when a grid asks for a new row. It creates the child through its
        /// factory and adds it to the list, so the list tracks it and saves it later. It then
        /// returns the child so the grid can edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            Doc_Scan doc = Doc_Scan.NewDoc_Scan();
            this.Add(doc);
            return doc;
        }

        /// <summary>
        /// Each of these four checks returns true as written, so the security exceptions in the
        /// factory methods are not thrown.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        #region Factory Methods
        /// <summary>
        /// AllowNew must be true for bound controls to reach AddNewCore. AllowEdit and AllowRemove
        /// let grids change and delete rows.
        /// </summary>
        private Doc_Scans()
        {
            // use factory methods and do not use direct creation
            AllowNew = true;
            AllowEdit = true;
            AllowRemove = true;
        }

        /// <summary>
        /// Returns an empty list without touching the database.
        /// </summary>
        public static Doc_Scans NewDoc_Scans()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User Not authorized to add a Doc_Scans");
            return new Doc_Scans();
        }

        /// <summary>
        /// Where is a condition text that is put straight into the SQL, and it must not be null.
        /// GroupList follows "In", so it must already carry its parentheses, for example "(1,2)".
        /// IncludeImage adds the ImageFile column to the query.
        /// </summary>
        public static Doc_Scans GetDoc_Scans(string Where, string Username, string Sys2kNum, string GroupList, Boolean IncludeImage = false)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User Not authorized to view a Doc_Scans");

            return Csla.DataPortal.Fetch<Doc_Scans>(new FilterCriteria(Where, Username, Sys2kNum, IncludeImage, GroupList));
        }

        /// <summary>
        /// Called by the data portal with the criteria built in GetDoc_Scans.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
            {
                cn.Open();
                {
                    // The read runs in a transaction that is committed on success. On any error it
                    // is rolled back and the error is rethrown to the caller.
                    SqlTransaction tr = cn.BeginTransaction ();
                    try
                    {
                        ExecuteFetch(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                    finally
                    {
                        cn.Close();
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(System.Data.SqlClient.SqlTransaction tr, FilterCriteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.Text;

                Csla.Data.SafeDataReader dr;
                if (criteria.IncludeImage)
                {
                    if (criteria.where.Length > 0)
                        cm.CommandText = "select ID, name, description, entitynumber, entityreference, stocknumber, dealnumber, serviceinvoice, partsinvoice, ponumber, renumber, rentalinvoice, partnumber, arinvoice, glreferencenumber, imagepath, securitylevel, scanneddate, imagefilesize, imagefiletype, [PreDef1], [PreDef2], [PreDef3], [PreDef4], [PreDef5], [PreDef6], [PreDef7],  [PreDef8], [PreDef9], [PreDef10], ScanSequence, ImageFile, securitygroup, sys2knum , FileDate, imagefilethumb from Doc_scan where " + criteria.where + " and Sys2kNum = @Sys2kNum and securitygroup In " + criteria.GroupList + "";
                    else
                        cm.CommandText = "select ID, name, description, entitynumber, entityreference, stocknumber, dealnumber, serviceinvoice, partsinvoice, ponumber, renumber, rentalinvoice, partnumber, arinvoice, glreferencenumber, imagepath, securitylevel, scanneddate, imagefilesize, imagefiletype, [PreDef1], [PreDef2], [PreDef3], [PreDef4], [PreDef5], [PreDef6], [PreDef7],  [PreDef8], [PreDef9], [PreDef10], ScanSequence, ImageFile, securitygroup, sys2knum, FileDate, imagefilethumb   from Doc_scan where sys2knum = @Sys2kNum and securitygroup In " + criteria.GroupList + "";
                }
                else
                {
                    if (criteria.where.Length > 0)
                        cm.CommandText = "select ID, name, description, entitynumber, entityreference, stocknumber, dealnumber, serviceinvoice, partsinvoice, ponumber, renumber, rentalinvoice, partnumber, arinvoice, glreferencenumber, imagepath, securitylevel, scanneddate, imagefilesize, imagefiletype, [PreDef1], [PreDef2], [PreDef3], [PreDef4], [PreDef5], [PreDef6], [PreDef7],  [PreDef8], [PreDef9], [PreDef10], ScanSequence, securitygroup, sys2knum, FileDate, imagefilethumb   from Doc_scan where " + criteria.where + " and Sys2kNum = @Sys2kNum and securitygroup In " + criteria.GroupList + "";
                    else
                        cm.CommandText = "select ID, name, description, entitynumber, entityreference, stocknumber, dealnumber, serviceinvoice, partsinvoice, ponumber, renumber, rentalinvoice, partnumber, arinvoice, glreferencenumber, imagepath, securitylevel, scanneddate, imagefilesize, imagefiletype, [PreDef1], [PreDef2], [PreDef3], [PreDef4], [PreDef5], [PreDef6], [PreDef7],  [PreDef8], [PreDef9], [PreDef10], ScanSequence, securitygroup, sys2knum, FileDate, imagefilethumb   from Doc_scan where sys2knum = @Sys2kNum and securitygroup In " + criteria.GroupList + "";

                }
                // Sys2kNum is the only value sent as a parameter. A null value is replaced by an
                // empty string, so the parameter always has a value.
                cm.Parameters.AddWithValue("@Sys2kNum", criteria.Sys2kNum ?? string.Empty);
                using (dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // IncludeImage is passed on so the child knows whether the ImageFile
                        // column is in this result.
                        Doc_Scan exd = Doc_Scan.GetDoc_Scan(dr, criteria.IncludeImage);
                        this.Add(exd);
                    }

                    dr.Close();
                }
            }
        }
        #endregion

        #region FilterCriteria

        /// <summary>
        /// Marked serializable because the data portal may carry the criteria to another process.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public string where;
            public string Username;
            public string Sys2kNum;
            public Boolean IncludeImage;
            public string GroupList;
            public FilterCriteria(string where, string username, string sys2knum, Boolean IncludeImage, string GroupList)
            {
                this.where = where;
                this.IncludeImage = IncludeImage;
                this.Username = username;
                this.Sys2kNum = sys2knum;
                this.GroupList = GroupList;
            }
        }
        #endregion

        #region DataAccess

        /// <summary>
        /// Runs when the list is saved. Deletes go first, then inserts and updates, and every
        /// command shares the one transaction tr. If any step fails, all of them are rolled back
        /// together.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
            {
                cn.Open();
                {
                    var tr = cn.BeginTransaction();
                    try
                    {
                        foreach (Doc_Scan oDoc in DeletedList)
                        {
                            oDoc.DeleteSelf(tr);
                        }

                        // Clearing the list stops a later save from deleting the same rows again.
                        DeletedList.Clear();

                        // add/update any current child objects
                        foreach (Doc_Scan oDoc in this )
                        {
                            // IsNew alone picks between Insert and Update. This loop hands every
                            // existing child to Update, whether or not it changed, and passes the
                            // list itself as the parent.
                            if (oDoc.IsNew)
                            {
                                oDoc.Insert(tr, this);
                            }
                            else
                            {
                                oDoc.Update(tr, this);
                            }
                        }

                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
