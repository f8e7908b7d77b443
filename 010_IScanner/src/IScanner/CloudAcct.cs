/*
 * Holds one account record (dealer, address, contact, allowed space, billing numbers and an
 * on-hold flag) as a CSLA child business object. Instances come only from the internal factories:
 * NewCloudAcct for a blank account, or GetCloudAcct, which reads the current row of a
 * SafeDataReader, marks the object old and checks its rules. Each setter turns null into an empty
 * string, ignores an unchanged value and otherwise calls PropertyHasChanged, so CSLA marks the
 * object dirty and reruns that property's rules. Insert, Update and DeleteSelf take a
 * SqlTransaction that the caller owns and do nothing for a clean object. Otherwise they run the
 * Doc_Add_, Doc_Update_ or Doc_Delete_CloudAcct stored procedure on that transaction's connection
 * and then reset the object's new/old state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using Csla;
using Csla.Validation;
namespace IScanner
{
    /// <remarks>
	/// <para><b>Collection name:</b> CloudAccts</para>
	/// <para><b>Collection description:</b> Collection of CloudAcct instances.</para>
	/// </remarks>
    [Serializable()]
    public class CloudAcct : BusinessBase<CloudAcct>
    {
        #region Class Variables
		#region Persisted Variables
        private int mID = 0;
        /// <summary>
		/// ID: Stores ID
		/// </summary>
		[DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // The true argument makes CanReadProperty throw rather than return false when
                // reading is not allowed; AddAuthorizationRules below adds no roles for any
                // property.
                CanReadProperty("Id", true);
                return mID;
            }
        }

        /// <summary>
        /// Required and at most 100 characters (see AddSharedCommonRules); it starts as the empty
        /// string, so a new account breaks the required rule until a value is set.
        /// </summary>
        private string mSys2kNum = string.Empty;
        /// <summary>
		/// Sys2kNum: Stores Sys2kNum
		/// </summary>
        public string Sys2kNum
        {
            get
            {
                CanReadProperty("Sys2kNum", true);
                return mSys2kNum;
            }
            set
            {
                CanWriteProperty("Sys2kNum", true);
                // Storing null as an empty string keeps the field non-null, so the Equals call
                // below cannot throw and the string rules always see a string.
                if (value == null) value = string.Empty;
                // Assigning the text the field already holds returns here without marking the
                // object dirty, so writing the same value twice leaves IsDirty as it was.
                if (!mSys2kNum.Equals(value))
                {
                    mSys2kNum = value;
                    // Marks the object dirty, rechecks the rules attached to "Sys2kNum" and raises
                    // the change notice for data binding; the other setters follow the same
                    // pattern.
                    PropertyHasChanged("Sys2kNum");
                }
            }
        }

        private string mDealerName = string.Empty;
        /// <summary>
		/// DealerName: Stores DealerName
		/// </summary>
        public string DealerName
        {
            get
            {
                CanReadProperty("DealerName", true);
                return mDealerName;
            }
            set
            {
                CanWriteProperty("DealerName", true);
                if (value == null) value = string.Empty;
                if (!mDealerName.Equals(value))
                {
                    mDealerName = value;
                    PropertyHasChanged("DealerName");
                }
            }
        }

        private string mPassword = string.Empty;
        /// <summary>
		/// Password: Stores Password
		/// </summary>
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
                // Limited to 250 characters by the rules, not 100 like the other text fields.
                if (value == null) value = string.Empty;
                if (!mPassword.Equals(value))
                {
                    mPassword = value;
                    PropertyHasChanged("Password");
                }
            }
        }

        private int mSpaceAllowed = 0;
        /// <summary>
		/// SpaceAllowed: Stores SpaceAllowed
		/// </summary>
        public int SpaceAllowed
        {
            get
            {
                CanReadProperty("SpaceAllowed", true);
                return mSpaceAllowed;
            }
            set
            {
                CanWriteProperty("SpaceAllowed", true);
                // A value type cannot be null, so this setter and the other value-type setters
                // have no null step before the comparison.
                if (!mSpaceAllowed.Equals(value))
                {
                    mSpaceAllowed = value;
                    PropertyHasChanged("SpaceAllowed");
                }
            }
        }

        private string mStreet = string.Empty;
        /// <summary>
		/// Street: Stores Street
		/// </summary>
        public string Street
        {
            get
            {
                CanReadProperty("Street", true);
                return mStreet;
            }
            set
            {
                CanWriteProperty("Street", true);
                if (value == null) value = string.Empty;
                if (!mStreet.Equals(value))
                {
                    mStreet = value;
                    PropertyHasChanged("Street");
                }
            }
        }

        private string mCity = string.Empty;
        /// <summary>
		/// City: Stores City
		/// </summary>
        public string City
        {
            get
            {
                CanReadProperty("City", true);
                return mCity;
            }
            set
            {
                CanWriteProperty("City", true);
                if (value == null) value = string.Empty;
                if (!mCity.Equals(value))
                {
                    mCity = value;
                    PropertyHasChanged("City");
                }
            }
        }

        private string mState = string.Empty;
        /// <summary>
		/// State: Stores State
		/// </summary>
        public string State
        {
            get
            {
                CanReadProperty("State", true);
                return mState;
            }
            set
            {
                CanWriteProperty("State", true);
                if (value == null) value = string.Empty;
                if (!mState.Equals(value))
                {
                    mState = value;
                    PropertyHasChanged("State");
                }
            }
        }

        private string mZip = string.Empty;
        /// <summary>
		/// Zip: Stores Zip
		/// </summary>
        public string Zip
        {
            get
            {
                CanReadProperty("Zip", true);
                return mZip;
            }
            set
            {
                CanWriteProperty("Zip", true);
                if (value == null) value = string.Empty;
                if (!mZip.Equals(value))
                {
                    mZip = value;
                    PropertyHasChanged("Zip");
                }
            }
        }

        private string mPhoneNumber = string.Empty;
        /// <summary>
		/// PhoneNumber: Stores PhoneNumber
		/// </summary>
        public string PhoneNumber
        {
            get
            {
                CanReadProperty("PhoneNumber", true);
                return mPhoneNumber;
            }
            set
            {
                CanWriteProperty("PhoneNumber", true);
                if (value == null) value = string.Empty;
                if (!mPhoneNumber.Equals(value))
                {
                    mPhoneNumber = value;
                    PropertyHasChanged("PhoneNumber");
                }
            }
        }

        private string mContactPerson = string.Empty;
        /// <summary>
		/// ContactPerson: Stores ContactPerson
		/// </summary>
        public string ContactPerson
        {
            get
            {
                CanReadProperty("ContactPerson", true);
                return mContactPerson;
            }
            set
            {
                CanWriteProperty("ContactPerson", true);
                if (value == null) value = string.Empty;
                if (!mContactPerson.Equals(value))
                {
                    mContactPerson = value;
                    PropertyHasChanged("ContactPerson");
                }
            }
        }

        private string mEmailAddress = string.Empty;
        /// <summary>
		/// EmailAddress: Stores EmailAddress
		/// </summary>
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

        private bool mOnHold = false;
        /// <summary>
		/// OnHold: Stores OnHold
		/// </summary>
        public bool OnHold
        {
            get
            {
                CanReadProperty("OnHold", true);
                return mOnHold;
            }
            set
            {
                CanWriteProperty("OnHold", true);
                if (!mOnHold.Equals(value))
                {
                    mOnHold = value;
                    PropertyHasChanged("OnHold");
                }
            }
        }

        private string mSys2kBillingNumber = string.Empty;
        /// <summary>
		/// Sys2kBillingNumber: Stores Sys2kBillingNumber
		/// </summary>
        public string Sys2kBillingNumber
        {
            get
            {
                CanReadProperty("Sys2kBillingNumber", true);
                return mSys2kBillingNumber;
            }
            set
            {
                CanWriteProperty("Sys2kBillingNumber", true);
                if (value == null) value = string.Empty;
                if (!mSys2kBillingNumber.Equals(value))
                {
                    mSys2kBillingNumber = value;
                    PropertyHasChanged("Sys2kBillingNumber");
                }
            }
        }

        /// <summary>
        /// Filled from an Int64 column by FetchObject; neither the insert nor the update parameter
        /// lists include it.
        /// </summary>
        private double mSize = 0;
        /// <summary>
		/// Size: Stores Size
		/// </summary>
        public double Size
        {
            get
            {
                CanReadProperty("Size", true);
                return mSize;
            }
            set
            {
                CanWriteProperty("Size", true);
                // double.Equals, unlike ==, treats NaN as equal to NaN, so setting NaN twice
                // raises only one change.
                if (!mSize.Equals(value))
                {
                    mSize = value;
                    PropertyHasChanged("Size");
                }
            }
        }

        #endregion
        #endregion

        #region Object Methods
        /// <summary>
        /// CSLA uses this value as the object's identity; it is 0 for every account that has not
        /// been inserted or fetched yet.
        /// </summary>
        protected override object GetIdValue()
        {
            return mID;
        }

        #endregion

        #region Class Methods
        #region Custom Rules
        private void AddCustomRules()
        {
        }
        #endregion

        #region Shared Custom Rules
        private void AddSharedCustomRules()
        {
        }
        #endregion

        #region Entity Rules
        /// <summary>
        /// Runs the per-instance hook (empty here) and then the base class's rule setup.
        /// </summary>
        protected override void AddInstanceBusinessRules()
        {
            AddCustomRules();
            base.AddBusinessRules();
        }
        #endregion

        #region Common Code
        private void AddSharedCommonRules()
        {
            // A broken rule does not stop the value from being stored; it only lists the property
            // in the broken rules and makes IsValid false.
            ValidationRules.AddRule(CommonRules.StringRequired, "Sys2kNum");
            // Example: a 101-character Sys2kNum breaks this rule, and a 100-character one passes.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Sys2kNum", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerName", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Password", 250));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Street", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Zip", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PhoneNumber", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactPerson", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EmailAddress", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Sys2kBillingNumber", 100));
        }

        /// <summary>
        /// Registers the length and required rules above, then the shared custom hook, then the
        /// base class's rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddSharedCommonRules();
            AddSharedCustomRules();
            base.AddBusinessRules();
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Data Access
        #region Data Access - Create
        /// <summary>
        /// Create new CloudAcct
        /// </summary>
        /// <returns>New CloudAcct</returns>
        internal static CloudAcct NewCloudAcct()
        {
            // The private constructor sets the defaults, checks the rules and marks the object as
            // a child.
            return new CloudAcct();
        }

        #endregion

        #region Data Access - Fetch
		/// <summary>
        /// Return CloudAcct read from the supplied datareader
        /// </summary>
        /// <returns>new instance of CloudAcct</returns>
        internal static CloudAcct GetCloudAcct(SafeDataReader dr)
        {
            // The reader must already be positioned on the account row, because this call does not
            // advance it.
            return new CloudAcct(dr);
        }

        #endregion

        #region Data Access - Constructor
        /// <summary>
		/// Initialize CloudAcct with default values
		/// </summary>
        private CloudAcct()
        {
            // Resets every field, including ones that already have initializers, so both
            // constructors start from the same state.
            mID = 0;
            mSys2kNum = string.Empty;
            mDealerName = string.Empty;
            mPassword = string.Empty;
            mSpaceAllowed = 0;
            mStreet = string.Empty;
            mCity = string.Empty;
            mState = string.Empty;
            mZip = string.Empty;
            mPhoneNumber = string.Empty;
            mContactPerson = string.Empty;
            mEmailAddress = string.Empty;
            mOnHold = false;
            mSys2kBillingNumber = string.Empty;
            mSize = 0;
            // Runs before any property is set, so the new object starts invalid because Sys2kNum
            // is empty and required.
            ValidationRules.CheckRules();
            // As a child, this object is saved through Insert, Update and DeleteSelf with a
            // transaction passed in, rather than on its own.
            MarkAsChild();
        }

		/// <summary>
		/// Initialize CloudAcct with data from datareader
		/// </summary>
		/// <param name="dr">Datareader positioned on CloudAcct</param>
        
        private CloudAcct(SafeDataReader dr)
        {
            mID = 0;
            mSys2kNum = string.Empty;
            mDealerName = string.Empty;
            mPassword = string.Empty;
            mSpaceAllowed = 0;
            mStreet = string.Empty;
            mCity = string.Empty;
            mState = string.Empty;
            mZip = string.Empty;
            mPhoneNumber = string.Empty;
            mContactPerson = string.Empty;
            mEmailAddress = string.Empty;
            mOnHold = false;
            mSys2kBillingNumber = string.Empty;
            mSize = 0;
            // The fields are reset first so that any column the reader lacks cannot leave an older
            // value; Fetch then overwrites all of them.
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Fetch data from DataReader
        /// </summary>
        /// <param name="dr"></param>
        private void Fetch(SafeDataReader dr)
        {
			// MarkOld comes after the fields are loaded, so a fetched account is neither new nor
			// dirty, even though the loading wrote every field.
			FetchObject(dr);
			MarkOld();

            // Rules are checked against the loaded values, so a stored value that breaks a rule
            // (for example, a 120-character DealerName) shows up as invalid right after the fetch.
            ValidationRules.CheckRules();

            FetchChildren(dr);
        }

        /// <summary>
        /// Fetch data for this object from DataReader
        /// </summary>
        /// <param name="dr"></param>
        private void FetchObject(SafeDataReader dr)
        {
			// The fields are written directly rather than through the properties, which bypasses
			// the authorization checks and the change tracking during the load.
			mID = dr.GetInt32("ID");
			mSys2kNum = dr.GetString("Sys2kNum");
			mDealerName = dr.GetString("DealerName");
			mPassword = dr.GetString("Password");
			mSpaceAllowed = dr.GetInt32("SpaceAllowed");
			mStreet = dr.GetString("Street");
			mCity = dr.GetString("City");
			mState = dr.GetString("State");
			mZip = dr.GetString("Zip");
			mPhoneNumber = dr.GetString("PhoneNumber");
			mContactPerson = dr.GetString("ContactPerson");
			mEmailAddress = dr.GetString("EmailAddress");
			// Any non-zero value counts as on hold. Example: 1 or -1 gives true, while 0 or a null
			// column (read as 0) gives false.
			mOnHold = dr.GetInt16("onHold") != 0 ? true : false;
			mSys2kBillingNumber = dr.GetString("Sys2kBillingNumber");
			// The Int64 is widened to double, which holds exact whole numbers only up to 2^53.
			mSize = dr.GetInt64("Size");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #region Data Access - Insert
        /// <summary>
        /// Insert data for this object in the database.
        /// </summary>
        /// <param name="tr"></param>
        //Insert for Child Objects
        internal void Insert(SqlTransaction tr, CloudAccts parent)
        {
            // A new object is dirty from the start under CSLA, so a blank account is still
            // inserted; a clean one is skipped entirely.
            if (this.IsDirty == false) return; //only persist dirty objects

            ExecuteInsert(tr, parent);
            
            // Clears IsNew and IsDirty, so a later Update call does nothing until a property
            // changes again.
            MarkOld();
            // update child objects
            UpdateChildren(tr);
        }

		/// <summary>
		/// Insert data for this object in the database.
		/// </summary>
		/// <param name="tr"></param>
        private void ExecuteInsert(SqlTransaction tr, CloudAccts parent)
        {
            // The command uses the transaction's own connection, and the Transaction line below
            // must be set, because SqlCommand refuses to run on a connection that has a pending
            // local transaction unless it is enlisted.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Doc_Add_CloudAcct";
				AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
				// Reads the identity that the procedure returned. If the procedure leaves @ID as
				// DBNull, this cast throws InvalidCastException, and the caller's transaction is
				// then left for the caller to roll back.
				mID = (int)cm.Parameters["@ID"].Value;
            }
        }

		/// <summary>
		/// Build SqlCommand parameters to insert a new object.
		/// </summary>
		/// <param name="cm"></param>
		/// <param name="parent"></param>
        private void AddInsertParameters(SqlCommand cm, CloudAccts parent)
        {
			// AddWithValue takes each SQL type from the .NET type: strings become NVarChar, the
			// int becomes Int and the bool becomes Bit.
			cm.Parameters.AddWithValue("@Sys2kNum", mSys2kNum);
			cm.Parameters.AddWithValue("@DealerName", mDealerName);
			cm.Parameters.AddWithValue("@Password", mPassword);
			cm.Parameters.AddWithValue("@SpaceAllowed", mSpaceAllowed);
			cm.Parameters.AddWithValue("@Street", mStreet);
			cm.Parameters.AddWithValue("@City", mCity);
			cm.Parameters.AddWithValue("@State", mState);
			cm.Parameters.AddWithValue("@Zip", mZip);
			cm.Parameters.AddWithValue("@PhoneNumber", mPhoneNumber);
			cm.Parameters.AddWithValue("@ContactPerson", mContactPerson);
			cm.Parameters.AddWithValue("@EmailAddress", mEmailAddress);
			cm.Parameters.AddWithValue("@onHold", mOnHold);
			cm.Parameters.AddWithValue("@Sys2kBillingNumber", mSys2kBillingNumber);
			// The parameter is created with the current 0 so that its type is inferred as Int,
			// then switched to Output so the procedure can return the new ID.
			cm.Parameters.AddWithValue("@ID", mID);
            cm.Parameters["@ID"].Direction = ParameterDirection.Output;
        }
        #endregion

        #region Data Access - Update
        /// <summary>
		/// Update data for this object in the database.
		/// </summary>
		/// <param name="tr"></param>
        //Update for Child Objects
        internal void Update(SqlTransaction tr, CloudAccts parent)
        {
            // A clean object sends nothing, so calling Update on every child of a list only writes
            // the ones that changed.
            if (!this.IsDirty) return; //only persist dirty objects


            if (base.IsDirty)
            {
                // MarkOld runs only after ExecuteNonQuery returns, so if the procedure throws, the
                // object stays dirty and can be saved again.
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            // update child objects
            UpdateChildren(tr);
        }

		/// <summary>
		/// Update data for this object in the database.
		/// </summary>
		/// <param name="tr"></param>
        private void ExecuteUpdate(SqlTransaction tr, CloudAccts parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Doc_Update_CloudAcct";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

		/// <summary>
		/// Build SqlCommand parameters to update an existing object.
		/// </summary>
		/// <param name="cm"></param>
		/// <param name="parent"></param>
        private void AddUpdateParameters(SqlCommand cm, CloudAccts parent)
        {
			// @ID identifies the row to change; it holds the value fetched or returned by the
			// insert.
			cm.Parameters.AddWithValue("@ID", mID);
			cm.Parameters.AddWithValue("@Sys2kNum", mSys2kNum);
			cm.Parameters.AddWithValue("@DealerName", mDealerName);
			cm.Parameters.AddWithValue("@Password", mPassword);
			cm.Parameters.AddWithValue("@SpaceAllowed", mSpaceAllowed);
			cm.Parameters.AddWithValue("@Street", mStreet);
			cm.Parameters.AddWithValue("@City", mCity);
			cm.Parameters.AddWithValue("@State", mState);
			cm.Parameters.AddWithValue("@Zip", mZip);
			cm.Parameters.AddWithValue("@PhoneNumber", mPhoneNumber);
			cm.Parameters.AddWithValue("@ContactPerson", mContactPerson);
			cm.Parameters.AddWithValue("@EmailAddress", mEmailAddress);
			cm.Parameters.AddWithValue("@onHold", mOnHold);
			cm.Parameters.AddWithValue("@Sys2kBillingNumber", mSys2kBillingNumber);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        #endregion

        #region Data Access - Delete
		/// <summary>
        /// Self delete
        /// </summary>
        /// <param name="tr"></param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // A clean object is skipped, and so is a new one, because it has no stored row.
            if (!this.IsDirty) return; //only persist dirty objects

            // if we're new then don't update the database
            if (this.IsNew) return;

            ExecuteDelete(tr);
            // After the row is removed, the object counts as new again, so saving it later would
            // go through Insert.
            MarkNew();
        }

        /// <summary>
        /// Delete self from database.
        /// </summary>
        /// <param name="tr"></param>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Doc_Delete_CloudAcct";

                // Only the key is sent; the other fields are not read.
                cm.Parameters.AddWithValue("@ID", mID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
