/*
 * Loads one stored document's bytes and file type through the CSLA data portal. GetRO_DocScan
 * wraps the id in a Criteria and hands it to DataPortal.Fetch, which runs DataPortal_Fetch. That
 * method calls the stored procedure Doc_Select_Doc_Scan on the PTracker connection and fills the
 * fields, which are read-only from then on; each property checks read rights before returning.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace IScanner
{
    /// <summary>
    /// One stored document's file (Doc_scan.ImageFile and its type), read when the user views it.
    /// </summary>
    [Serializable()]
    public class RO_DocScan : Csla.ReadOnlyBase<RO_DocScan>
    {
        #region Business Methods
        private int mID;
        private byte[] mImageFile;
        private string mImageFileType;

        public byte[] ImageFile
        {
            get
            {
                // With true as the second argument, CSLA throws instead of returning false when
                // the current user may not read this property.
                CanReadProperty("ImageFile", true);
                return this.mImageFile;
            }
        }

        public string ImageFileType
        {
            get
            {
                CanReadProperty("ImageFileType", true);
                return this.mImageFileType;
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity; it stays 0 when the fetch found no row.
        /// </summary>
        protected override object GetIdValue()
        {
            return mID;
        }
        #endregion

        #region Factory Methods

        public static bool CanGetObject()
        {
            return true;
        }

        private RO_DocScan()
        {
            // Prevent direct creation
            this.mImageFile = new byte[0];
            this.mImageFileType = String.Empty;
        }

        public static RO_DocScan GetRO_DocScan(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a RO_DocScan");

            return Csla.DataPortal.Fetch<RO_DocScan>(new Criteria(id));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "Doc_Select_Doc_Scan";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);

                    using (var dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is read; with no row every field keeps its
                        // constructor default.
                        if (dr.Read())
                        {
                            mID = dr.GetInt32("ID");
                            // A database null, or any value that is not a byte array, becomes an
                            // empty array rather than null.
                            mImageFile = dr.GetValue("ImageFile") as byte[] ?? new byte[0];
                            // SafeDataReader returns an empty string in place of a database null.
                            mImageFileType = dr.GetString("ImageFileType");
                        }
                        dr.Close();
                    }
                }
            }
        }
        #endregion

        #region FilterCriteria

        /// <summary>
        /// Marked serializable so the criteria can travel through the data portal to wherever
        /// DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;
            public Criteria(int id)
            {
                this.Id = id;
            }
        }
        #endregion
    }
}
