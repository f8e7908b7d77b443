// Stand-in for ApplicationServices.myUser (outside code, not on NuGet): a user's record (table Doc_Users of
// the Security database), read by the user's full name and saved back. Only the members IScanner calls.
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace ApplicationServices
{
    [Serializable()]
    public class myUser : BusinessBase<myUser>
    {
        private int mID = 0;
        private string mUsername = string.Empty;
        private string mSys2kNum = string.Empty;
        private string mPassword = string.Empty;
        private string mEmailAddress = string.Empty;
        private string mDefaultScannerGroup = string.Empty;
        private string mLicVersion = string.Empty;

        /// <summary>The user's full name, "Sys2kNum-user".</summary>
        public string Username
        {
            get
            {
                CanReadProperty("Username", true);
                return mUsername;
            }
        }

        /// <summary>The password, as Infinity.Security.modPassEncryption encrypts it.</summary>
        public string Password
        {
            get
            {
                CanReadProperty("Password", true);
                return mPassword;
            }
            set
            {
                CanWriteProperty("Password", true);
                if (value == null) value = string.Empty;
                if (!mPassword.Equals(value))
                {
                    mPassword = value;
                    PropertyHasChanged("Password");
                }
            }
        }

        public string EmailAddress
        {
            get
            {
                CanReadProperty("EmailAddress", true);
                return mEmailAddress;
            }
            set
            {
                CanWriteProperty("EmailAddress", true);
                if (value == null) value = string.Empty;
                if (!mEmailAddress.Equals(value))
                {
                    mEmailAddress = value;
                    PropertyHasChanged("EmailAddress");
                }
            }
        }

        public string DefaultScannerGroup
        {
            get
            {
                CanReadProperty("DefaultScannerGroup", true);
                return mDefaultScannerGroup;
            }
        }

        protected override object GetIdValue()
        {
            return mID;
        }

        private myUser()
        {
        }

        public static myUser GetmyUser(string Username)
        {
            return DataPortal.Fetch<myUser>(new Criteria(Username));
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

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["Security"].ConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "Doc_Select_User";
                    cm.Parameters.AddWithValue("@Username", criteria.Username);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        if (dr.Read())
                        {
                            mID = dr.GetInt32("ID");
                            mUsername = dr.GetString("Username");
                            mSys2kNum = dr.GetString("Sys2kNum");
                            mPassword = dr.GetString("Password");
                            mEmailAddress = dr.GetString("EmailAddress");
                            mDefaultScannerGroup = dr.GetString("DefaultScannerGroup");
                            mLicVersion = dr.GetString("LicVersion");
                        }
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["Security"].ConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "Doc_Update_User";
                    cm.Parameters.AddWithValue("@ID", mID);
                    cm.Parameters.AddWithValue("@Username", mUsername);
                    cm.Parameters.AddWithValue("@Sys2kNum", mSys2kNum);
                    cm.Parameters.AddWithValue("@Password", mPassword);
                    cm.Parameters.AddWithValue("@EmailAddress", mEmailAddress);
                    cm.Parameters.AddWithValue("@DefaultScannerGroup", mDefaultScannerGroup);
                    cm.Parameters.AddWithValue("@LicVersion", mLicVersion);
                    cm.ExecuteNonQuery();
                }
            }
        }
    }
}
