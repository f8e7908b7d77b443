/*
 * Holds a bindable collection of CustomizeZip items for one ZIP code or for all custom entries,
 * loading them through stored procedures and saving them in one transaction. Static factories
 * build a Criteria and hand it to the CSLA15 data portal, which calls back into DataPortal_Fetch,
 * DataPortal_Update or DataPortal_Delete. Fetch picks one of four procedures from the criteria
 * flags and adds one child per row. Update writes deleted children before the remaining ones. Add
 * and Contains compare items with Equals, while Remove(int) matches on Id.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;

namespace Infinity.ZipLookup
{

    [Serializable()]
    [Microsoft.VisualBasic.CompilerServices.OptionText()]

    public class CustomizeZips : CSLA15.BusinessCollectionBase
    {

        #region Properties

        /// <summary>
        /// Index is zero-based into the underlying list, and the stored object is cast back to
        /// CustomizeZip.
        /// </summary>
        public CustomizeZip this[int Index]
        {
            get { return (CustomizeZip)List[Index]; }
        }

        #endregion

        #region Methods

        #region Remove
        public void Remove(CustomizeZip obj)
        {
            List.Remove(obj);
        }
        public void Remove(int id)
        {
            // Only the first item with a matching Id is removed. The method returns right after,
            // so the loop never resumes over the changed list, and no match leaves the list
            // unchanged.
            foreach (CustomizeZip obj in List)
            {
                if (obj.Id.Equals(id))
                {
                    Remove(obj);
                    return;
                }
            }
        }
        #endregion // Remove

        #region Add
        public void Add(CustomizeZip obj)
        {
            // Duplicates, as judged by Contains and therefore by Equals, are skipped rather than
            // added twice.
            if (!Contains(obj))
            {
                List.Add(obj);
            }
        }
        #endregion // Add

        protected override object OnAddNew()
        {
            // Unlike Add, a new item is appended here without a Contains check.
            CustomizeZip item = CustomizeZip.NewCustomizeZip();
            List.Add(item);
            return item;
        }

        #region Contains

        public bool Contains(CustomizeZip item)
        {
            foreach (CustomizeZip var in List)
            {
                if (var.Equals(item))
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsDeleted(CustomizeZip item)
        {
            // Searches deletedList rather than the live list, which DataPortal_Update processes
            // and empties before it writes the live items.
            foreach (CustomizeZip var in deletedList)
            {
                if (var.Equals(item))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion // Contains

        #endregion // Methods

        #region Factory Methods & Constructor

        public static CustomizeZips NewCustomizeZips()
        {
            return new CustomizeZips();
        }

        public static CustomizeZips GetCustomizeZips(string ZIP, bool ZipInfo = false)
        {
            // With ZipInfo false, custom zips for ZIP are tried first through
            // Zip_Select_ZipCode_FromZipCustom, and only a null or empty result falls back to
            // Zip_Select_ZipCode_FromZipInfo. With ZipInfo true the first fetch is skipped and
            // list stays null, so the fallback runs Zip_Select_ZipCode_FromZipInfoNoCustom.
            CustomizeZips list = null;
            // if not Zip Info is true then Run Custom Zips
            if (!ZipInfo) {
                list = (CustomizeZips)CSLA15.DataPortal.Fetch(new Criteria(false, ZIP));
            }
            
            if (list == null || list.Count == 0)
            {
                list = (CustomizeZips)CSLA15.DataPortal.Fetch(new Criteria(true, ZIP, ZipInfo));
                return list;
            }
            else
            {
                return list;
            }
        }

        public static CustomizeZips GetCustomizeZips(bool All)
        {
            // All true reads every custom entry with no ZIP parameter. All false runs the per-ZIP
            // custom procedure with an empty ZIP.
            return (CustomizeZips)CSLA15.DataPortal.Fetch(new Criteria(All));
        }

        public static void DeleteCustomizeZips(bool All)
        {
            // The All argument is not placed in the criteria. DataPortal_Delete builds its own
            // all-entries fetch instead.
            CSLA15.DataPortal.Delete(new Criteria());
        }

        protected CustomizeZips()
        {
            // Turns on sorting, searching, editing, adding and removing for consumers of the
            // collection.
            AllowSort = true;
            AllowFind = true;
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        #endregion // Factory Methods

        #region Data Access

        // called to load data from the database
        protected override void DataPortal_Fetch(object Criteria)
        {
            var criteria = (Criteria)Criteria;
            using (var connection = new SqlConnection(CSLA15.Common.DB("GalaxyFinance", "DB:")))
            using (var cmd = new SqlCommand())
            {
                connection.Open();
                cmd.Connection = connection;
                cmd.CommandType = CommandType.StoredProcedure;
                // The All branch adds no parameter, and every other branch passes criteria.Zip as
                // @ZIP_CODE.
                if (criteria.All) {
                    cmd.CommandText = "Zip_Select_ZipCode_FromZipCustomAll"; }
                else {
                    if (criteria.RunZipInfoProcedure){
                        if (criteria.ZipInfoOnly) {
                            cmd.CommandText = "Zip_Select_ZipCode_FromZipInfoNoCustom";}
                        else{
                            //Zip_Select_ZipCode_FromZipInfo
                            cmd.CommandText = "Zip_Select_ZipCode_FromZipInfo"; }

                    }else{
                        //Zip_Select_ZipCode_FromZipCustom
                        cmd.CommandText = "Zip_Select_ZipCode_FromZipCustom"; }

                    cmd.Parameters.AddWithValue("@ZIP_CODE", criteria.Zip);
                }

                using (var dr = new CSLA15.Data.SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // The same flag that chose a ZIP-info procedure is handed to the child
                        // factory with each row.
                        List.Add(CustomizeZip.GetCustomizeZip(dr, criteria.RunZipInfoProcedure));
                    }
                }
            }
        }

        // called when the collection is updated
        protected override void DataPortal_Update()
        {
            using (var connection = new SqlConnection(CSLA15.Common.DB("GalaxyFinance", "DB:")))
            using (var cmd = new SqlCommand())
            {
                connection.Open();
                SqlTransaction transaction = null;

                try
                {
                    // Serializable isolation keeps the rows read and written here locked against
                    // other transactions until commit or rollback.
                    transaction = connection.BeginTransaction(IsolationLevel.Serializable);

                    // Deleted children are written first. deletedList is then emptied so that a
                    // later update does not send them again.
                    foreach (CustomizeZip item in deletedList)
                    {
                        item.Update(transaction, this);
                    }
                    // Make sure we flush the deleted items
                    deletedList.Clear();

                    // Now update remaining items
                    foreach (CustomizeZip item in List)
                    {
                        item.Update(transaction, this);
                    }

                    // All updates were sucessfull. Write transaction to database
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // A failure in any child update undoes every write made so far in this
                    // transaction, and the exception is then rethrown to the caller.
                    transaction.Rollback();
                    throw ex;
                }

                finally
                {
                    connection.Close();
                }
            }
        }

        // called to delete the dealer's custom zips: each one read is removed, and the update deletes the removed ones
        protected override void DataPortal_Delete(object Criteria)
        {
            // Criteria(true) sets All, so every custom entry is loaded into this collection before
            // clearing. The incoming criteria is not consulted.
            DataPortal_Fetch(new Criteria(true));
            List.Clear();
            DataPortal_Update();
        }
        #endregion // Data Access

        #region Criteria
        [Serializable()]
        [Microsoft.VisualBasic.CompilerServices.OptionText()]
        protected class Criteria : CSLA15.CriteriaBase
        {
            public bool RunZipInfoProcedure;
            public string Zip;
            public bool All;
            public bool ZipInfoOnly;

            public Criteria() : base(typeof(CustomizeZips))
            {
                RunZipInfoProcedure = false;
                Zip = "";
                All = false;
                ZipInfoOnly = false;
            }

            /// <summary>
            /// Chains to the default constructor, so All stays false and the fetch always uses a
            /// ZIP-specific procedure.
            /// </summary>
            public Criteria(bool RunZipInfoProcedure, string ZIP, 
                            bool ZipInfoOnly = false) : this()
            {
                this.RunZipInfoProcedure = RunZipInfoProcedure;
                Zip = ZIP;
                this.ZipInfoOnly = ZipInfoOnly;
            }

            /// <summary>
            /// Sets the same defaults as the parameterless constructor and assigns All last, so
            /// only All differs from them.
            /// </summary>
            public Criteria(bool all) : base(typeof(CustomizeZips))
            {
                RunZipInfoProcedure = false;
                Zip = "";
                All = false;
                ZipInfoOnly = false;
                All = all;
            }
        }
        #endregion // Criteria
    }
}

#pragma warning restore 1591
