// Stand-in for ApplicationServices.Groups (outside code, not on NuGet): the scanner groups a user may see
// (table Doc_UserGroups of the Security database). Only the members IScanner calls.
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace ApplicationServices
{
    [Serializable()]
    public class Groups : ReadOnlyListBase<Groups, Group>
    {
        private Groups()
        {
        }

        /// <summary>The groups of a user, by the user's full name ("Sys2kNum-user").</summary>
        public static Groups GetGroups(string Username)
        {
            return DataPortal.Fetch<Groups>(new Criteria(Username));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["Security"].ConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "Doc_Select_UserGroups";
                    cm.Parameters.AddWithValue("@Username", criteria.Username);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(new Group(dr.GetString("SGroup")));
                        }
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        [Serializable()]
        private class Criteria
        {
            public string Username;

            public Criteria(string username)
            {
                this.Username = username;
            }
        }
    }

    [Serializable()]
    public class Group : ReadOnlyBase<Group>
    {
        private readonly string mGroupName;

        internal Group(string groupName)
        {
            mGroupName = groupName;
        }

        public string GroupName
        {
            get
            {
                CanReadProperty("GroupName", true);
                return mGroupName;
            }
        }

        protected override object GetIdValue()
        {
            return mGroupName;
        }
    }
}
