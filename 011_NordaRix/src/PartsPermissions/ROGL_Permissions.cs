/*
 * Loads one user's rows from the GL_Permissions table into a read-only CSLA list and answers
 * access questions by scanning it. GetROGL_Permissions wraps the username in FilterCriteria and
 * hands it to DataPortal.Fetch, which runs DataPortal_Fetch. That method opens the connection, and
 * ExecuteFetch builds one ROGL_Permission per returned row through its private constructor. The
 * list accepts items only during the fetch. The indexer, CanViewJournals and
 * get_AccessToSpreadsheet each scan every row with a case-sensitive comparison and stop at the
 * first match.
 */
using System;
using Csla;
using Csla.Data;
using Microsoft.VisualBasic.CompilerServices;
using Sys2.Core;
using System.Security;
using System.Data;
using System.Data.SqlClient;

namespace PartsPermissions
{
    [Serializable]
    public class ROGL_Permission : ReadOnlyBase<ROGL_Permission>
    {
        private string mUsername;
        private string mSystem;
        private string mRole;
        private short mPermission;
        private string mCashDrawerPosition;
        private string mChksum;
        private string mGroupDescription;

        /// <summary>
        /// Marks Username as the key field (not an identity) for data-binding designers.
        /// </summary>
        [global::System.ComponentModel.DataObjectField(true, false)]
        public string Username
        {
            get
            {
                CanReadProperty("Username", true);
                return mUsername;
            }
        }

        public string System
        {
            get
            {
                CanReadProperty("System", true);
                return mSystem;
            }
        }

        public string Role
        {
            get
            {
                CanReadProperty("Role", true);
                return mRole;
            }
        }

        public short Permission
        {
            get
            {
                CanReadProperty("Permission", true);
                return mPermission;
            }
        }

        public string CashDrawerPosition
        {
            get
            {
                CanReadProperty("CashDrawerPosition", true);
                return mCashDrawerPosition;
            }
        }

        public string Chksum
        {
            get
            {
                CanReadProperty("Chksum", true);
                return mChksum;
            }
        }

        public string GroupDescription
        {
            get
            {
                CanReadProperty("GroupDescription", true);
                return mGroupDescription;
            }
        }

        /// <summary>
        /// The query filters on Username, so every row in one list has the same id; this value does
        /// not tell items within a list apart.
        /// </summary>
        protected override object GetIdValue()
        {
            return mUsername;
        }

        protected override void AddAuthorizationRules()
        {
        }

        internal static ROGL_Permission GetROGL_Permission(SafeDataReader dr)
        {
            return new ROGL_Permission(dr);
        }

        /// <summary>
        /// Fields start as empty strings or zero. SafeDataReader returns those same defaults for
        /// database nulls, so a null column reads back as "" or 0, never null.
        /// </summary>
        private ROGL_Permission(SafeDataReader dr)
        {
            mUsername = string.Empty;
            mSystem = string.Empty;
            mRole = string.Empty;
            mPermission = 0;
            mCashDrawerPosition = string.Empty;
            mChksum = string.Empty;
            mGroupDescription = string.Empty;

            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }
        
        private void FetchObject(SafeDataReader dr)
        {
            mUsername = dr.GetString("Username");
            mSystem = dr.GetString("System");
            mRole = dr.GetString("Role");
            // The Permission column must be readable as a 16-bit integer, or GetInt16 fails for
            // the row.
            mPermission = dr.GetInt16("Permission");
            mCashDrawerPosition = dr.GetString("Cash_Drawer_Position");
            mChksum = dr.GetString("chksum");
            mGroupDescription = dr.GetString("Group_Description");
        }
        
        private void FetchChildren(SafeDataReader dr)
        {
        }
    }

    [Serializable]
    public class ROGL_Permissions : ReadOnlyListBase<ROGL_Permissions, ROGL_Permission>
    {
        /// <summary>
        /// Carries the username from the factory method to DataPortal_Fetch; it is Serializable so
        /// the portal can pass it across a remote boundary.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public string Username;

            public FilterCriteria(string Username)
            {
                // A null argument stays null after the next line; ExecuteFetch sends an empty
                // string in its place.
                this.Username = string.Empty;
                this.Username = Username;
            }
        }

        public static bool CanGetObject()
        {
            return true;
        }

        /// <summary>
        /// The CLR name of this indexer is AccessToJournal. ID.ToString() yields the lowercase
        /// hyphenated form (8-4-4-4-12 hex digits), and the comparison is binary. A Role stored in
        /// uppercase therefore never matches.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("AccessToJournal")]
        public bool this[System.Guid ID]
        {
            get
            {
                foreach (ROGL_Permission ROGL_Permission in this)
                {
                    if (Operators.CompareString(ROGL_Permission.Role, ID.ToString(), false) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool CanViewJournals
        {
            get
            {
                foreach (ROGL_Permission ROGL_Permission in this)
                {
                    // True only if some row's GroupDescription is exactly "Journal". "journal"
                    // does not match, and an empty list gives false.
                    if (Operators.CompareString(ROGL_Permission.GroupDescription, "Journal", false) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool get_AccessToSpreadsheet(string ViewName)
        {
            foreach (ROGL_Permission ROGL_Permission in this)
            {
                // CompareString treats null as "". A null ViewName therefore matches a row whose
                // Role was null or empty in the database.
                if (Operators.CompareString(ROGL_Permission.Role, ViewName, false) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        private ROGL_Permissions()
        {
        }

        public static ROGL_Permissions GetROGL_Permissions(string Username)
        {
            if (!CanGetObject())
            {
                throw new SecurityException("User not authorized to view a ROGL_Permissions");
            }

            return DataPortal.Fetch<ROGL_Permissions>(new FilterCriteria(Username));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Common.DB("InfinityAccounting", "DB:")))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                try
                {
                    ExecuteFetch(cm, criteria);
                }
                catch (Exception ex)
                {
                    // Records the exception for the Visual Basic Err object. The bare throw then
                    // rethrows it with its stack trace intact.
                    ProjectData.SetProjectError(ex);
                    throw;
                }
                finally
                {
                    cn.Close();
                }
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlCommand cm, FilterCriteria criteria)
        {
            // Disposes the command created in DataPortal_Fetch once the reader is finished.
            using (cm)
            {
                cm.CommandType = CommandType.Text;
                cm.CommandText = "Select Username, System, Role, Permission, Cash_Drawer_Position, chksum, " + "Group_Description from GL_Permissions where Username = @Username";
                // A parameter keeps the username out of the SQL text. The null check turns a null
                // username into a search for an empty Username.
                cm.Parameters.AddWithValue("@Username", (object)criteria.Username ?? string.Empty);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Adds rows in the order the reader returns them; the query has no ORDER
                        // BY, so that order is not fixed.
                        Add(ROGL_Permission.GetROGL_Permission(dr));
                    }
                    dr.Close();
                }
            }
        }
    }
}
