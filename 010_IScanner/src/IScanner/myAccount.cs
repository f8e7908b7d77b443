/*
 * Represents one account row as an editable CSLA business object: fields hold the columns,
 * property setters guard and track changes, and validation rules cap string lengths and require
 * JalmebexNum. Callers get instances only through the static factories, which go through
 * DataPortal. The portal then calls the matching DataPortal_ method here, which opens a connection
 * from the "PTracker" connection string and runs a stored procedure. Fetch looks a row up by
 * JalmebexNum, while update and delete address it by ID, so ID must come from a fetch or an insert
 * before those work. Insert, update and delete each run inside one transaction that is rolled back
 * and rethrown on any exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Security.Principal;
using System.Data.SqlTypes;
using Csla.Data;
using Csla;
using Csla.Validation;
using System.ComponentModel;
using System.Security;

namespace IScanner
{
	[Serializable()] 
	public class myAccount : BusinessBase<myAccount>
	{ 
		#region Business Properties and Methods
		private int mID		= 0; 
		/// <summary>
		/// String fields start as empty strings, not null, and the setters below keep it so, which
		/// lets them call Equals on the current value without a null check.
		/// </summary>
		private string mJalmebexNum		= ""; 
		private string mDealerName		= ""; 
		private string mPassword		= ""; 
		private int mSpaceAllowed		= 0; 
		private string mStreet		= ""; 
		private string mCity		= ""; 
		private string mState		= ""; 
		private string mZip		= ""; 
		private string mPhoneNumber		= ""; 
		private string mContactPerson		= ""; 
		private string mEmailAddress		= ""; 
		private short mOnHold		= 0; 
		private string mJalmebexBillingNumber		= ""; 

		/// <summary>
		/// Marks Id as the primary and identity key for data-bound controls. There is no setter, so
		/// only FetchObject and ExecuteInsert change it.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)] 
		public int Id
		{
			get 
			{ 
				// Passing true makes CanReadProperty throw rather than return false when the
				// current user may not read this property.
				CanReadProperty("Id", true);
				return mID; 
			} 
		} 
	
		public string JalmebexNum
		{
			get 
			{ 
				CanReadProperty("JalmebexNum", true);
				return mJalmebexNum; 
			} 
			set 
			{ 
				CanWriteProperty("JalmebexNum", true);
				// Null is stored as an empty string, so assigning null and assigning "" have the
				// same effect.
				if (value == null) value = string.Empty;
				// Only a real change calls PropertyHasChanged, which marks the object dirty,
				// reruns this property's rules and raises change notification. Assigning "ABC"
				// over "ABC" leaves IsDirty as it was.
				if (!mJalmebexNum.Equals(value)) 
				{ 
					mJalmebexNum = value; 
					PropertyHasChanged("JalmebexNum");
				} 
			} 
		} 
	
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
				// Value type, so there is no null case; Equals compares the numbers.
				if (!mSpaceAllowed.Equals(value)) 
				{ 
					mSpaceAllowed = value; 
					PropertyHasChanged("SpaceAllowed");
				} 
			} 
		} 
	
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
	
		public short OnHold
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
	
		public string JalmebexBillingNumber
		{
			get 
			{ 
				CanReadProperty("JalmebexBillingNumber", true);
				return mJalmebexBillingNumber; 
			} 
			set 
			{ 
				CanWriteProperty("JalmebexBillingNumber", true);
				if (value == null) value = string.Empty;
				if (!mJalmebexBillingNumber.Equals(value)) 
				{ 
					mJalmebexBillingNumber = value; 
					PropertyHasChanged("JalmebexBillingNumber");
				} 
			} 
		} 
	
		/// <summary>
		/// The framework uses this value as the object's identity, so two new, unsaved accounts
		/// both report 0.
		/// </summary>
		protected override object GetIdValue()
		{
			return mID; 
		}
	
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1811:AvoidUncalledPrivateCode", Justification="Used by Csla.Validation namespace")]
		private void AddCustomRules() 
		{
		}
	
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1811:AvoidUncalledPrivateCode", Justification="Used by Csla.Validation namespace")]
		private void AddSharedCustomRules() 
		{
		}
	
		/// <summary>
		/// Per-instance hook. AddCustomRules is empty, so this adds nothing itself before calling
		/// the base AddBusinessRules.
		/// </summary>
		protected override void AddInstanceBusinessRules()
		{
			AddCustomRules();
			base.AddBusinessRules();
		}
	
		/// <summary>
		/// Each rule runs when its property changes and on every CheckRules call. A 101-character
		/// City breaks its rule and makes the object invalid, and an empty JalmebexNum breaks the
		/// required rule. Password allows 250 characters; every other string allows 100.
		/// </summary>
		private void AddSharedCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "JalmebexNum");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("JalmebexNum", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerName", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Password", 250));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Street", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Zip", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PhoneNumber", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactPerson", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EmailAddress", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("JalmebexBillingNumber", 100));
		}
	
		/// <summary>
		/// Registers the common length and required rules first, then the shared custom rules,
		/// which are currently empty.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddSharedCommonRules();
			AddSharedCustomRules();
			base.AddBusinessRules();
		}
	
		/// <summary>
		/// No authorization rules are registered here.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}
		#endregion 
		#region Factory Methods
	
		/// <summary>
		/// These four checks all return true as written, and the factories and Save consult them
		/// before any portal call.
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
	
		/// <summary>
		/// Private so that instances come only from the factories and the data portal.
		/// </summary>
		private myAccount() 
		{ 
		} 
	
		/// <summary>
		/// DataPortal.Create reaches the parameterless DataPortal_Create below, which only checks
		/// rules. The new object therefore starts with empty fields and a broken JalmebexNum
		/// required rule.
		/// </summary>
		public static myAccount NewmyAccount()
		{
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a myAccount");
			return DataPortal.Create<myAccount>();
		} 
	
		/// <summary>
		/// The criteria carry only the number string; their Id stays 0.
		/// </summary>
		public static myAccount GetmyAccount(string JalmebexNumber)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a myAccount");
			return (DataPortal.Fetch<myAccount>(new Criteria(JalmebexNumber)));
		}
	
		/// <summary>
		/// Deletes by key without loading the object. DataPortal routes the int-based Criteria to
		/// DataPortal_Delete.
		/// </summary>
		public static void DeletemyAccount(int id)
		{
			if (!CanDeleteObject())
				throw new System.Security.SecurityException("User not authorized to remove a myAccount");
			DataPortal.Delete(new Criteria(id));
		}
	
		/// <summary>
		/// The checks run in the order delete, add, edit, and the edit check applies to every save,
		/// including inserts and deletes. base.Save then calls DataPortal_Insert, DataPortal_Update
		/// or DataPortal_DeleteSelf according to IsNew and IsDeleted. It returns the object that
		/// comes back from the portal, which callers should use in place of this one.
		/// </summary>
		public override myAccount Save() 
		{
			if (this.IsDeleted && !CanDeleteObject())
				throw new System.Security.SecurityException("User not authorized to remove a myAccount");
			if (this.IsNew && !CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a myAccount");
			if (!CanEditObject())
				throw new System.Security.SecurityException("User not authorized to update a myAccount");
			return base.Save();
		}
		#endregion 
		#region Data Access
	
		/// <summary>
		/// Serializable so it can cross the data portal. Each constructor fills one field, and the
		/// other keeps its default of 0 or null.
		/// </summary>
		[Serializable()] 
		private class Criteria
		{
			public int Id;
			public string JalmebexNumber;
	
			public Criteria (int id)
			{ 
				Id = id;
			} 
	
			public Criteria (string JalmebexNumber)
			{ 
				this.JalmebexNumber = JalmebexNumber;
			} 
		} 
	
		/// <summary>
		/// RunLocal keeps creation on the client, since nothing here touches the database.
		/// </summary>
		[RunLocal()] 
		protected void DataPortal_Create(object criteria)
		{
			ValidationRules.CheckRules();
		}
	
		[RunLocal()] 
		protected void DataPortal_Create()
		{
			ValidationRules.CheckRules();
		} 
	
		/// <summary>
		/// Opens a connection for the single fetch. The using block disposes it even if
		/// ExecuteFetch throws before Close.
		/// </summary>
		private void DataPortal_Fetch(Criteria criteria)
		{
			using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
				cn.Close();
			}
		}
	
		private void ExecuteFetch(SqlConnection cn, Criteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "Doc_Select_JalmebexNumber";
				cm.Parameters.AddWithValue("@JalmebexNum", criteria.JalmebexNumber);
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					FetchObject(dr);
					ValidationRules.CheckRules();
					FetchChildren(dr);
					dr.Close();
				}
			}
		} 
	
		/// <summary>
		/// SafeDataReader returns empty strings and zeros for database nulls, so the fields keep
		/// their non-null invariant. Column names must match the procedure's result set, including
		/// the lowercase "onHold".
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			dr.Read();
			mID = dr.GetInt32("ID");
			mJalmebexNum = dr.GetString("JalmebexNum");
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
			mOnHold = dr.GetInt16("onHold");
			mJalmebexBillingNumber = dr.GetString("JalmebexBillingNumber");
		}
	
		private void FetchChildren(SafeDataReader dr)
		{
		}
	
		/// <summary>
		/// Insert and UpdateChildren share one transaction. A failure in either rolls both back,
		/// and the exception still reaches the caller.
		/// </summary>
		protected override void DataPortal_Insert()
		{
			using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
			{
				cn.Open();
				using (SqlTransaction tr = cn.BeginTransaction())
				{
					try
					{
						ExecuteInsert(tr);
						UpdateChildren(tr);
						tr.Commit();
					}
					catch
					{
						tr.Rollback();
						throw;
					}
				}
				cn.Close();
			}
		}
	
		private void ExecuteInsert(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "Doc_Add_JalmebexNumber";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				// The procedure sets @new_ID, and the cast turns that output into the new key held
				// in mID.
				mID = (int)cm.Parameters["@new_ID"].Value;
			}
		}
	
		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@JalmebexNum", mJalmebexNum);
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
			cm.Parameters.AddWithValue("@JalmebexBillingNumber", mJalmebexBillingNumber);
			// Added with the current mID only to create and type the parameter. With Output
			// direction, the procedure's value replaces it.
			cm.Parameters.AddWithValue("@new_ID", mID).Direction = ParameterDirection.Output;
		}
	
		/// <summary>
		/// An unchanged object skips the update statement but still runs UpdateChildren and
		/// commits.
		/// </summary>
		protected override void DataPortal_Update()
		{
			using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
			{
				cn.Open();
				using (SqlTransaction tr = cn.BeginTransaction())
				{
					try
					{
						if (this.IsDirty)
							ExecuteUpdate(tr);
						UpdateChildren(tr);
						tr.Commit();
					}
					catch
					{
						tr.Rollback();
						throw;
					}
				}
				cn.Close();
			}
		}
	
		private void ExecuteUpdate(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "Doc_Update_JalmebexNumber";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}
	
		private void AddUpdateParameters(SqlCommand cm)
		{
			// @ID selects the row. Every other column is rewritten from the fields, not only the
			// ones that changed.
			cm.Parameters.AddWithValue("@ID", mID);
			cm.Parameters.AddWithValue("@JalmebexNum", mJalmebexNum);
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
			cm.Parameters.AddWithValue("@JalmebexBillingNumber", mJalmebexBillingNumber);
		}
	
		private void UpdateChildren(SqlTransaction tr)
		{
		}
	
		/// <summary>
		/// Reuses the criteria path with the loaded key, so deleting a fetched object and calling
		/// DeletemyAccount with its Id end in the same procedure.
		/// </summary>
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(new Criteria(mID));
		}
	
		private void DataPortal_Delete(Criteria criteria)
		{
			using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
			{
				cn.Open();
				using (SqlTransaction tr = cn.BeginTransaction())
				{
					try
					{
						ExecuteDelete(tr, criteria);
						tr.Commit();
					}
					catch
					{
						tr.Rollback();
						throw;
					}
				}
				cn.Close();
			}
		}
	
		/// <summary>
		/// Only criteria.Id is sent; a Criteria built from a number string would pass 0.
		/// </summary>
		private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "Doc_Delete_JalmebexNumber";
				cm.Parameters.AddWithValue("@ID", criteria.Id);
				cm.ExecuteNonQuery();
			}
		} 
		#endregion 
	} 
} 
