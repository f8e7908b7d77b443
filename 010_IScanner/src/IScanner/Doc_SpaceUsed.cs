/*
 * Loads a read-only total of image file sizes for one Sys2kNum value from the PTracker database.
 * GetDoc_SpaceUsed wraps the key in a Criteria and passes it to the CSLA data portal, which calls
 * DataPortal_Fetch. That method opens a connection, starts a transaction and hands it to
 * ExecuteFetch, which runs a grouped SUM query. FetchObject then fills the two fields from the
 * first result row, and the properties return them after a read check.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace IScanner
{
    [Serializable()]
    public class Doc_SpaceUsed: Csla.ReadOnlyBase<Doc_SpaceUsed>
    {
        #region Business Methods
        /// <summary>
        /// Also serves as the object's identity through GetIdValue.
        /// </summary>
        private string mSys2kNum;
        private long mSize;

        [System.ComponentModel.DataObjectField(true, false)]
        public string Sys2kNum
        {
            get
            {
                // The true argument asks CSLA to throw rather than return false when reading is
                // not allowed.
                CanReadProperty("Sys2kNum", true);
                return this.mSys2kNum;

            }
        }

        public long Size
        {
            get
            {
                CanReadProperty("Size", true);
                return this.mSize;

            }
        }


        protected override object GetIdValue()
        {
            return mSys2kNum;
        }
        #endregion

        #region Common Rules
        /// <summary>
        /// Left empty, so this class registers no role rules for CanReadProperty to apply.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        public static bool CanGetObject()
        {
            // Always true, so the SecurityException in GetDoc_SpaceUsed is never thrown.
            return true;
        }

        private Doc_SpaceUsed()
        {
            // Prevent direct creation
            this.mSys2kNum=String.Empty;
            // These defaults remain when no row matches: an empty key and a size of zero.
            this.mSize=0;
        }

        public static Doc_SpaceUsed GetDoc_SpaceUsed(string sys2kNum)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a Doc_SpaceUsed");            
                
            return Csla.DataPortal.Fetch<Doc_SpaceUsed>(new Criteria(sys2kNum));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
            {
                cn.Open();
                {
                    // On any exception the transaction is rolled back and the exception rethrown.
                    var tr = cn.BeginTransaction();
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
        }

        private void ExecuteFetch(System.Data.SqlClient.SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.Text;
                // Casting to bigint before SUM keeps large totals, such as 2,000,000,000 plus
                // 1,000,000,000, from overflowing int. HAVING keeps only the group for the
                // requested key, so at most one row returns.
                cm.CommandText = "SELECT Sys2kNum, SUM(CAST(ImageFileSize AS bigint)) AS Size FROM dbo.Doc_Scan GROUP BY Sys2kNum having sys2knum = @Sys2kNum";
                // A null key is sent as an empty string rather than as a null parameter.
                cm.Parameters.AddWithValue("@Sys2kNum", criteria.Sys2kNum ?? string.Empty);
                
                using (var dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    
                    FetchChildren(dr);

                    dr.Close();
                }
            }
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // Only the first row is read, and an empty result leaves the constructor defaults in
            // place.
            if (dr.Read())
            {

                mSys2kNum = dr.GetString("Sys2kNum");
                mSize = dr.GetInt64("Size");
            }
        }

        /// <summary>
        /// Empty, so nothing beyond the single row is read from the reader.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }
        #endregion

        #region FilterCriteria

        [Serializable()]
        private class Criteria
        {
            public string Sys2kNum;
            public Criteria(string sys2kNum)
            {
                this.Sys2kNum = sys2kNum;
            }
        }
        #endregion
    }
}
