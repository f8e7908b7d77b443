/*
 * Reads the space allowance of one Sys2kNum from the Sys2kNumbers table into a read-only object.
 * GetDoc_SpaceAllowed wraps the key in a Criteria and calls the data portal. The portal runs
 * DataPortal_Fetch, which opens a transaction around ExecuteFetch, and FetchObject copies the two
 * columns of the first row into the fields.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace IScanner
{
    [Serializable()]
    public class Doc_SpaceAllowed : Csla.ReadOnlyBase<Doc_SpaceAllowed>
    {
        #region Business Methods
        /// <summary>
        /// Both fields hold the constructor defaults of empty and 0 until FetchObject fills them.
        /// </summary>
        private string mSys2kNum;
        private int mSpaceAllowed;

        [System.ComponentModel.DataObjectField(true, false)]
        public string Sys2kNum
        {
            get
            {
                // With true, CanReadProperty throws if reading is not allowed.
                // AddAuthorizationRules adds no rules here.
                CanReadProperty("Sys2kNum", true);
                return this.mSys2kNum;

            }
        }

        public int SpaceAllowed
        {
            get
            {
                CanReadProperty("SpaceAllowed", true);
                return this.mSpaceAllowed;

            }
        }


        /// <summary>
        /// CSLA uses this value as the object's identity, so two instances with the same Sys2kNum
        /// count as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return mSys2kNum;
        }
        #endregion

        #region Common Rules
        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        public static bool CanGetObject()
        {
            return true;
        }

        /// <summary>
        /// Private so that callers must go through GetDoc_SpaceAllowed.
        /// </summary>
        private Doc_SpaceAllowed()
        {
            // Prevent direct creation
            this.mSys2kNum = String.Empty;
            this.mSpaceAllowed = 0;
        }

        public static Doc_SpaceAllowed GetDoc_SpaceAllowed(string sys2kNum)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a Doc_SpaceAllowed");            
                
            return Csla.DataPortal.Fetch<Doc_SpaceAllowed>(new Criteria(sys2kNum));
        }

        /// <summary>
        /// Called by the data portal. The read runs in a transaction that is committed on success,
        /// or rolled back with the error rethrown.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
            {
                cn.Open();
                {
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
                cm.CommandText = "SELECT Sys2kNum, SpaceAllowed FROM Sys2kNumbers where sys2knum = @Sys2kNum";
                // A null key is replaced by an empty string, so the parameter always has a value.
                cm.Parameters.AddWithValue("@Sys2kNum", criteria.Sys2kNum ?? string.Empty);

                using (var dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);

                    FetchChildren(dr);

                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Precondition: the requested Sys2kNum has a row in Sys2kNumbers, because the result of
        /// Read is not checked before the columns are read.
        /// </summary>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            dr.Read();
            mSys2kNum = dr.GetString("Sys2kNum");
            mSpaceAllowed = dr.GetInt32("SpaceAllowed");
        }

        /// <summary>
        /// There are no child objects to load, so this step of the fetch does nothing.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }
        #endregion

        #region FilterCriteria

        /// <summary>
        /// Serializable so the data portal can carry the key to another process.
        /// </summary>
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
