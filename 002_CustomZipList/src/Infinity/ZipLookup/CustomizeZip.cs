/*
 * Holds one editable child zip record with change tracking from the CSLA base class; the string
 * setters turn null into "" and mark the record dirty only on a real change. Records are created
 * empty through NewCustomizeZip or loaded from a data reader through GetCustomizeZip, which marks
 * them old. Update then writes the record's state inside the parent's transaction, choosing a
 * delete, add or update stored procedure.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;

namespace Infinity.ZipLookup
{

    // One zip code of CustomizeZips: a dealer's own entry (table ZipCustom) or, when read through the
    // zip info procedures with ID 0, an entry of the zip code list itself, which is never written back.
    [Serializable()]
    public class CustomizeZip : CSLA15.BusinessBase
    {

        #region Properties

        /// <summary>
        /// Zero for a new record until Update reads back the output parameter of the add procedure.
        /// </summary>
        private int mId;
        private string mZipCode = "";
        private string mCity = "";
        private string mState = "";
        private string mCounty = "";
        /// <summary>
        /// Set only in Fetch; when true, Update writes nothing for this record.
        /// </summary>
        private bool mFromZipList;

        public int Id
        {
            get { return mId; }
        }

        public string ZipCode
        {
            get { return mZipCode; }
            set
            {
                // Null becomes "", so the fields never hold null, and setting null on an already
                // empty field does not mark the record dirty.
                if (value == null) value = "";
                if (mZipCode != value)
                {
                    mZipCode = value;
                    MarkDirty();
                }
            }
        }

        public string City
        {
            get { return mCity; }
            set
            {
                if (value == null) value = "";
                if (mCity != value)
                {
                    mCity = value;
                    MarkDirty();
                }
            }
        }

        public string State
        {
            get { return mState; }
            set
            {
                if (value == null) value = "";
                if (mState != value)
                {
                    mState = value;
                    MarkDirty();
                }
            }
        }

        public string County
        {
            get { return mCounty; }
            set
            {
                if (value == null) value = "";
                if (mCounty != value)
                {
                    mCounty = value;
                    MarkDirty();
                }
            }
        }

        #endregion // Properties

        #region Factory Methods & Constructor

        public static CustomizeZip NewCustomizeZip()
        {
            return new CustomizeZip();
        }

        internal static CustomizeZip GetCustomizeZip(CSLA15.Data.SafeDataReader dr, bool ZipInfo)
        {
            CustomizeZip item = new CustomizeZip();
            item.Fetch(dr, ZipInfo);
            return item;
        }

        private CustomizeZip()
        {
            // The constructor is private, so records come only from the two factories; MarkAsChild
            // marks each record as a child of a parent collection.
            MarkAsChild();
        }

        #endregion // Factory Methods & Constructor

        #region Data Access

        private void Fetch(CSLA15.Data.SafeDataReader dr, bool ZipInfo)
        {
            mId = dr.GetInt32("ID");
            mZipCode = dr.GetString("ZIP_CODE");
            mCity = dr.GetString("CITY");
            mState = dr.GetString("STATE");
            mCounty = dr.GetString("COUNTY");
            // Only rows read with ZipInfo true and an ID of 0 count as list entries; an ID-0 row
            // read with ZipInfo false is still written back.
            mFromZipList = ZipInfo && mId == 0;
            // MarkOld clears the new and dirty state, so a just-fetched record is not written back
            // until a property changes.
            MarkOld();
        }

        // called by CustomizeZips.DataPortal_Update for each changed or removed entry
        internal void Update(SqlTransaction transaction, CustomizeZips parent)
        {
            if (mFromZipList || !IsDirty)
            {
                return;
            }

            using (var cmd = transaction.Connection.CreateCommand())
            {
                cmd.Transaction = transaction;
                cmd.CommandType = CommandType.StoredProcedure;
                if (IsDeleted)
                {
                    // A deleted record that was never saved has no row to remove. MarkNew
                    // afterwards makes a second Update skip the delete.
                    if (!IsNew)
                    {
                        cmd.CommandText = "Zip_Delete_ZipCustom";
                        cmd.Parameters.AddWithValue("@ID", mId);
                        cmd.ExecuteNonQuery();
                    }
                    MarkNew();
                    return;
                }

                // Both procedures take the same parameters; @ID is an input for the update and an
                // output for the add.
                cmd.CommandText = IsNew ? "Zip_Add_ZipCustom" : "Zip_Update_ZipCustom";
                cmd.Parameters.AddWithValue("@ZIP_CODE", mZipCode);
                cmd.Parameters.AddWithValue("@CITY", mCity);
                cmd.Parameters.AddWithValue("@STATE", mState);
                cmd.Parameters.AddWithValue("@COUNTY", mCounty);
                SqlParameter id = cmd.Parameters.AddWithValue("@ID", mId);
                if (IsNew)
                {
                    id.Direction = ParameterDirection.Output;
                }
                cmd.ExecuteNonQuery();
                // For an update this reads back the input value, so mId is unchanged; for an add
                // it takes the id the procedure returned. Convert.ToInt32 throws if the output is
                // left as DBNull.
                mId = Convert.ToInt32(id.Value);
                // Reached only if ExecuteNonQuery succeeds; if it throws, the record stays new or
                // dirty.
                MarkOld();
            }
        }

        #endregion // Data Access
    }
}

#pragma warning restore 1591
