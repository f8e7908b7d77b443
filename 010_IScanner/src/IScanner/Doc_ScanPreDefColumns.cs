/*
 * Holds one record of caption strings looked up by a Sys2kNum value, and reads and writes it
 * through SQL Server stored procedures on the "PTracker" connection string. Callers use the static
 * factory methods and Save, which go through the CSLA DataPortal. The DataPortal in turn calls the
 * DataPortal_ methods here, and each of those opens its own connection and transaction, runs one
 * command through an Execute helper, and commits or rolls back. Setters turn null into an empty
 * string and mark the object dirty only on a real change. A fetch that finds no row leaves the
 * defaults in place and marks the object new, so a later Save inserts it.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Security.Principal;
using System.Data;

namespace IScanner
{
  /// <summary>
  /// Doc_ScanPreDefColumns (editable root object).<br/>
  /// This is a generated base class of <see cref="Doc_ScanPreDefColumns"/> business object.
  /// </summary>
  [Serializable()]
  public class Doc_ScanPreDefColumns : BusinessBase<Doc_ScanPreDefColumns>
  {
    #region Business Properties and Methods

    #region Id Property

    /// <summary>
    /// Gets the id.
    /// </summary>
    /// <value>The id.</value>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get
      {
        // Passing true makes CanReadProperty throw a SecurityException instead of returning false
        // when the read is denied. AddAuthorizationRules registers no roles, so CSLA's default
        // lets the read through. Id has no setter: mID is written only by FetchObject from the ID
        // column or by ExecuteInsert from the output parameter.
        CanReadProperty("Id", true);
        return mID;
      }
    }
    #endregion

    #region PreDefCaption1 Property
    /// <summary>
    /// Pre Def Caption 1
    /// </summary>
    public string PreDefCaption1
    {
      get
      {
        CanReadProperty("PreDefCaption1", true);
        return mPreDefCaption1;
      }
      set
      {
        // CanWriteProperty also throws on denial. Every setter in the class follows the same
        // order: check permission, turn null into empty, compare, assign, then notify.
        CanWriteProperty("PreDefCaption1", true);
        // Turning null into an empty string keeps the field non-null. The constructor also starts
        // every field at empty, so the Equals call below always has a non-null receiver.
        if (value == null)
        {
          value = string.Empty;
        }
        // Assigning an equal value does nothing: setting "Header" over "Header" leaves IsDirty as
        // it was, which lets DataPortal_Update skip its command. PropertyHasChanged marks the
        // object dirty, reruns the rules for this property (here the 20-character maximum) and
        // raises change notification.
        if ((!mPreDefCaption1.Equals(value)))
        {
          mPreDefCaption1 = value;
          PropertyHasChanged("PreDefCaption1");
        }
      }
    }
    #endregion

    #region PreDefCaption2 Property
    /// <summary>
    /// Pre Def Caption 2
    /// </summary>
    public string PreDefCaption2
    {
      get
      {
        CanReadProperty("PreDefCaption2", true);
        return mPreDefCaption2;
      }
      set
      {
        CanWriteProperty("PreDefCaption2", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption2.Equals(value)))
        {
          mPreDefCaption2 = value;
          PropertyHasChanged("PreDefCaption2");
        }
      }
    }
    #endregion

    #region PreDefCaption3 Property
    /// <summary>
    /// Pre Def Caption 3
    /// </summary>
    public string PreDefCaption3
    {
      get
      {
        CanReadProperty("PreDefCaption3", true);
        return mPreDefCaption3;
      }
      set
      {
        CanWriteProperty("PreDefCaption3", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption3.Equals(value)))
        {
          mPreDefCaption3 = value;
          // This is a real change, so the 20-character rule for PreDefCaption3 runs again now. A
          // 21-character value leaves a broken rule, and IsValid stays false until the value is
          // shortened.
          PropertyHasChanged("PreDefCaption3");
        }
      }
    }
    #endregion

    #region PreDefCaption4 Property
    /// <summary>
    /// Pre Def Caption 4
    /// </summary>
    public string PreDefCaption4
    {
      get
      {
        CanReadProperty("PreDefCaption4", true);
        return mPreDefCaption4;
      }
      set
      {
        CanWriteProperty("PreDefCaption4", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption4.Equals(value)))
        {
          mPreDefCaption4 = value;
          PropertyHasChanged("PreDefCaption4");
        }
      }
    }
    #endregion

    #region PreDefCaption5 Property
    /// <summary>
    /// Pre Def Caption 5
    /// </summary>
    public string PreDefCaption5
    {
      get
      {
        CanReadProperty("PreDefCaption5", true);
        return mPreDefCaption5;
      }
      set
      {
        CanWriteProperty("PreDefCaption5", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption5.Equals(value)))
        {
          mPreDefCaption5 = value;
          PropertyHasChanged("PreDefCaption5");
        }
      }
    }
    #endregion

    #region PreDefCaption6 Property
    /// <summary>
    /// Pre Def Caption 6
    /// </summary>
    public string PreDefCaption6
    {
      get
      {
        CanReadProperty("PreDefCaption6", true);
        return mPreDefCaption6;
      }
      set
      {
        CanWriteProperty("PreDefCaption6", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption6.Equals(value)))
        {
          mPreDefCaption6 = value;
          PropertyHasChanged("PreDefCaption6");
        }
      }
    }
    #endregion

    #region PreDefCaption7 Property
    /// <summary>
    /// Pre Def Caption 7
    /// </summary>
    public string PreDefCaption7
    {
      get
      {
        CanReadProperty("PreDefCaption7", true);
        return mPreDefCaption7;
      }
      set
      {
        CanWriteProperty("PreDefCaption7", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption7.Equals(value)))
        {
          mPreDefCaption7 = value;
          PropertyHasChanged("PreDefCaption7");
        }
      }
    }
    #endregion

    #region PreDefCaption8 Property
    /// <summary>
    /// Pre Def Caption 8
    /// </summary>
    public string PreDefCaption8
    {
      get
      {
        CanReadProperty("PreDefCaption8", true);
        return mPreDefCaption8;
      }
      set
      {
        CanWriteProperty("PreDefCaption8", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption8.Equals(value)))
        {
          mPreDefCaption8 = value;
          PropertyHasChanged("PreDefCaption8");
        }
      }
    }
    #endregion

    #region PreDefCaption9 Property
    /// <summary>
    /// Pre Def Caption 9
    /// </summary>
    public string PreDefCaption9
    {
      get
      {
        CanReadProperty("PreDefCaption9", true);
        return mPreDefCaption9;
      }
      set
      {
        CanWriteProperty("PreDefCaption9", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption9.Equals(value)))
        {
          mPreDefCaption9 = value;
          PropertyHasChanged("PreDefCaption9");
        }
      }
    }
    #endregion

    #region PreDefCaption10 Property
    /// <summary>
    /// Pre Def Caption 10
    /// </summary>
    public string PreDefCaption10
    {
      get
      {
        CanReadProperty("PreDefCaption10", true);
        return mPreDefCaption10;
      }
      set
      {
        CanWriteProperty("PreDefCaption10", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPreDefCaption10.Equals(value)))
        {
          // PreDefCaption10 is the last property with a max-length rule. Sys2kNum and every
          // caption property after it have no length rule, so values of any length reach the
          // stored procedures unchecked.
          mPreDefCaption10 = value;
          PropertyHasChanged("PreDefCaption10");
        }
      }
    }
    #endregion

    #region Sys2kNum Property
    /// <summary>
    /// Sys2k Num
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
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mSys2kNum.Equals(value)))
        {
          // Sys2kNum is also the value DataPortal_DeleteSelf sends to the delete procedure.
          // Changing it on a loaded object therefore changes which rows a later delete through
          // Save targets.
          mSys2kNum = value;
          PropertyHasChanged("Sys2kNum");
        }
      }
    }
    #endregion

    #region EntityNumberCaption Property
    /// <summary>
    /// Entity Number Caption
    /// </summary>
    public string EntityNumberCaption
    {
      get
      {
        CanReadProperty("EntityNumberCaption", true);
        return mEntityNumberCaption;
      }
      set
      {
        CanWriteProperty("EntityNumberCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mEntityNumberCaption.Equals(value)))
        {
          mEntityNumberCaption = value;
          PropertyHasChanged("EntityNumberCaption");
        }
      }
    }
    #endregion

    #region EntityReferenceCaption Property
    /// <summary>
    /// Entity Reference Caption
    /// </summary>
    public string EntityReferenceCaption
    {
      get
      {
        CanReadProperty("EntityReferenceCaption", true);
        return mEntityReferenceCaption;
      }
      set
      {
        CanWriteProperty("EntityReferenceCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mEntityReferenceCaption.Equals(value)))
        {
          mEntityReferenceCaption = value;
          PropertyHasChanged("EntityReferenceCaption");
        }
      }
    }
    #endregion

    #region StockNumberCaption Property
    /// <summary>
    /// Stock Number Caption
    /// </summary>
    public string StockNumberCaption
    {
      get
      {
        CanReadProperty("StockNumberCaption", true);
        return mStockNumberCaption;
      }
      set
      {
        CanWriteProperty("StockNumberCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mStockNumberCaption.Equals(value)))
        {
          mStockNumberCaption = value;
          PropertyHasChanged("StockNumberCaption");
        }
      }
    }
    #endregion

    #region DealNumberCaption Property
    /// <summary>
    /// Deal Number Caption
    /// </summary>
    public string DealNumberCaption
    {
      get
      {
        CanReadProperty("DealNumberCaption", true);
        return mDealNumberCaption;
      }
      set
      {
        CanWriteProperty("DealNumberCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mDealNumberCaption.Equals(value)))
        {
          mDealNumberCaption = value;
          PropertyHasChanged("DealNumberCaption");
        }
      }
    }
    #endregion

    #region ServiceInvoiceCaption Property
    /// <summary>
    /// Service Invoice Caption
    /// </summary>
    public string ServiceInvoiceCaption
    {
      get
      {
        CanReadProperty("ServiceInvoiceCaption", true);
        return mServiceInvoiceCaption;
      }
      set
      {
        CanWriteProperty("ServiceInvoiceCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mServiceInvoiceCaption.Equals(value)))
        {
          mServiceInvoiceCaption = value;
          PropertyHasChanged("ServiceInvoiceCaption");
        }
      }
    }
    #endregion

    #region PartsInvoiceCaption Property
    /// <summary>
    /// Parts Invoice Caption
    /// </summary>
    public string PartsInvoiceCaption
    {
      get
      {
        CanReadProperty("PartsInvoiceCaption", true);
        return mPartsInvoiceCaption;
      }
      set
      {
        CanWriteProperty("PartsInvoiceCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPartsInvoiceCaption.Equals(value)))
        {
          mPartsInvoiceCaption = value;
          PropertyHasChanged("PartsInvoiceCaption");
        }
      }
    }
    #endregion

    #region PONumberCaption Property
    /// <summary>
    /// PO Number Caption
    /// </summary>
    public string PONumberCaption
    {
      get
      {
        CanReadProperty("PONumberCaption", true);
        return mPONumberCaption;
      }
      set
      {
        CanWriteProperty("PONumberCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPONumberCaption.Equals(value)))
        {
          mPONumberCaption = value;
          PropertyHasChanged("PONumberCaption");
        }
      }
    }
    #endregion

    #region RENumberCaption Property
    /// <summary>
    /// RE Number Caption
    /// </summary>
    public string RENumberCaption
    {
      get
      {
        CanReadProperty("RENumberCaption", true);
        return mRENumberCaption;
      }
      set
      {
        CanWriteProperty("RENumberCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mRENumberCaption.Equals(value)))
        {
          mRENumberCaption = value;
          PropertyHasChanged("RENumberCaption");
        }
      }
    }
    #endregion

    #region RentalInvoiceCaption Property
    /// <summary>
    /// Rental Invoice Caption
    /// </summary>
    public string RentalInvoiceCaption
    {
      get
      {
        CanReadProperty("RentalInvoiceCaption", true);
        return mRentalInvoiceCaption;
      }
      set
      {
        CanWriteProperty("RentalInvoiceCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mRentalInvoiceCaption.Equals(value)))
        {
          mRentalInvoiceCaption = value;
          PropertyHasChanged("RentalInvoiceCaption");
        }
      }
    }
    #endregion

    #region PartNumberCaption Property

    /// <summary>
    /// Parts Number Caption
    /// </summary>
    public string PartNumberCaption
    {
      get
      {
        CanReadProperty("PartNumberCaption", true);
        return mPartNumberCaption;
      }
      set
      {
        CanWriteProperty("PartNumberCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mPartNumberCaption.Equals(value)))
        {
          mPartNumberCaption = value;
          PropertyHasChanged("PartNumberCaption");
        }
      }
    }
    #endregion

    #region ARInvoiceCaption Property
    /// <summary>
    /// Ar Invoice Caption
    /// </summary>
    public string ARInvoiceCaption
    {
      get
      {
        CanReadProperty("ARInvoiceCaption", true);
        return mARInvoiceCaption;
      }
      set
      {
        CanWriteProperty("ARInvoiceCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mARInvoiceCaption.Equals(value)))
        {
          mARInvoiceCaption = value;
          PropertyHasChanged("ARInvoiceCaption");
        }
      }
    }
    #endregion

    #region GLReferenceNumberCaption Property
    /// <summary>
    /// GL Reference Number Caption
    /// </summary>
    public string GLReferenceNumberCaption
    {
      get
      {
        CanReadProperty("GLReferenceNumberCaption", true);
        return mGLReferenceNumberCaption;
      }
      set
      {
        CanWriteProperty("GLReferenceNumberCaption", true);
        if (value == null)
        {
          value = string.Empty;
        }
        if ((!mGLReferenceNumberCaption.Equals(value)))
        {
          mGLReferenceNumberCaption = value;
          PropertyHasChanged("GLReferenceNumberCaption");
        }
      }
    }
    #endregion

    #region Private Properties
    private int mID;
    private string mPreDefCaption1;
    private string mPreDefCaption2;
    private string mPreDefCaption3;
    private string mPreDefCaption4;
    private string mPreDefCaption5;
    private string mPreDefCaption6;
    private string mPreDefCaption7;
    private string mPreDefCaption8;
    private string mPreDefCaption9;
    private string mPreDefCaption10;
    /// <summary>
    /// Filled from the Sys2kNum column on fetch. It is not copied from the fetch criteria, so it
    /// stays empty when no row is found.
    /// </summary>
    private string mSys2kNum;
    private string mEntityNumberCaption;
    private string mEntityReferenceCaption;
    private string mStockNumberCaption;
    private string mDealNumberCaption;
    private string mServiceInvoiceCaption;
    private string mPartsInvoiceCaption;
    private string mPONumberCaption;
    private string mRENumberCaption;
    private string mRentalInvoiceCaption;
    private string mPartNumberCaption;
    private string mARInvoiceCaption;
    private string mGLReferenceNumberCaption;
    /// <summary>
    /// Backing value read and written only by the private indexer below.
    /// </summary>
    private string _dB;
    #endregion

    #region Private Methods
    /// <summary>
    /// IndexerName makes this indexer show up under the property name DB. The key argument p1 is
    /// ignored: any key returns, or replaces, the same single _dB value.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("DB")]
    private string this[string p1]
    {
      get
      {
        return _dB;
      }
      set
      {
        _dB = value;
      }
    }

    #endregion

    #endregion

    /// <summary>
    /// CSLA uses this value as the object's identity for equality, hashing and ToString. Every
    /// unsaved instance reports 0 until an insert writes back the generated key.
    /// </summary>
    protected override object GetIdValue()
    {
      return mID;
    }

    #region Validation Rules
    private void AddCustomRules()
    {
    }

    private void AddSharedCustomRules()
    {
    }

    /// <summary>
    /// Per-instance rule hook. It runs AddCustomRules, which adds nothing, and then the base
    /// class's AddBusinessRules.
    /// </summary>
    protected override void AddInstanceBusinessRules()
    {
      AddCustomRules();
      base.AddBusinessRules();
    }

    private void AddSharedCommonRules()
    {
      // Each rule breaks when its property's length exceeds 20 characters. They run on
      // PropertyHasChanged and on CheckRules. A broken rule makes IsValid false, and CSLA's base
      // Save refuses to save an invalid object.
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption1", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption2", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption3", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption4", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption5", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption6", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption7", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption8", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption9", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PreDefCaption10", 20));
    }

    /// <summary>
    /// Shared rules run in this order: the length limits, then the empty custom hook, then whatever
    /// the base class adds.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddSharedCommonRules();
      AddSharedCustomRules();
      base.AddBusinessRules();
    }
    #endregion

    #region Authorization Rules
    /// <summary>
    /// No allow or deny roles are added, so property-level checks fall back to CSLA's default.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }
    #endregion

    #region Factory Methods

    /// <summary>
    /// Determines whether this instance [can get object].
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance [can get object]; otherwise, <c>false</c>.
    /// </returns>
    public static bool CanGetObject()
    {
      // This and the three methods below return true unconditionally. As written, none of the
      // security checks in the factory methods or in Save can throw.
      return true;
    }

    /// <summary>
    /// Determines whether this instance [can add object].
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance [can add object]; otherwise, <c>false</c>.
    /// </returns>
    public static bool CanAddObject()
    {
      return true;
    }

    /// <summary>
    /// Determines whether this instance [can edit object].
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance [can edit object]; otherwise, <c>false</c>.
    /// </returns>
    public static bool CanEditObject()
    {
      return true;
    }

    /// <summary>
    /// Determines whether this instance [can delete object].
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance [can delete object]; otherwise, <c>false</c>.
    /// </returns>
    public static bool CanDeleteObject()
    {
      return true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Doc_ScanPreDefColumns"/> class.
    /// </summary>
    /// <remarks> Do not use to create a Csla object.  Use factory methods instead.</remarks>
    private Doc_ScanPreDefColumns()
    {
      // Prevent direct creation
      mID = 0;
      mPreDefCaption1 = string.Empty;
      mPreDefCaption2 = string.Empty;
      mPreDefCaption3 = string.Empty;
      mPreDefCaption4 = string.Empty;
      mPreDefCaption5 = string.Empty;
      mPreDefCaption6 = string.Empty;
      mPreDefCaption7 = string.Empty;
      mPreDefCaption8 = string.Empty;
      mPreDefCaption9 = string.Empty;
      mPreDefCaption10 = string.Empty;
      mSys2kNum = string.Empty;
      mEntityNumberCaption = string.Empty;
      mEntityReferenceCaption = string.Empty;
      mStockNumberCaption = string.Empty;
      mDealNumberCaption = string.Empty;
      mServiceInvoiceCaption = string.Empty;
      mPartsInvoiceCaption = string.Empty;
      mPONumberCaption = string.Empty;
      mRENumberCaption = string.Empty;
      mRentalInvoiceCaption = string.Empty;
      mPartNumberCaption = string.Empty;
      mARInvoiceCaption = string.Empty;
      mGLReferenceNumberCaption = string.Empty;
    }

    /// <summary>
    /// Factory method. Creates a new <see cref="Doc_ScanPreDefColumns"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="Doc_ScanPreDefColumns"/> object.</returns>
    public static Doc_ScanPreDefColumns NewDoc_ScanPreDefColumns()
    {
      // The permission check runs before any data access, so a denial throws without creating an
      // object.
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a Doc_ScanPreDefColumns");

      // DataPortal.Create routes to one of the DataPortal_Create methods below. Those only run the
      // rules, so the new object keeps the constructor's empty strings and Id 0.
      return DataPortal.Create<Doc_ScanPreDefColumns>();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="Doc_ScanPreDefColumns"/> object, based on given parameters.
    /// </summary>
    /// <param name="Sys2kNum">The Sys2k Num.</param>
    /// <returns>A reference to the fetched <see cref="Doc_ScanPreDefColumns"/> object.</returns>
    public static Doc_ScanPreDefColumns GetDoc_ScanPreDefColumns(string Sys2kNum)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a Doc_ScanPreDefColumns");
      // Runs DataPortal_Fetch with the given key. If no row matches, the returned object is still
      // non-null, but IsNew is true and its captions are empty.
      return DataPortal.Fetch<Doc_ScanPreDefColumns>(new Criteria(Sys2kNum));
    }



    /// <summary>
    /// Factory method. Deletes a <see cref="Doc_ScanPreDefColumns"/> object.
    /// </summary>
    public static void DeleteDoc_ScanPreDefColumns()
    {
      if (!CanDeleteObject())
        throw new System.Security.SecurityException("User not authorized to remove a Doc_ScanPreDefColumns");
      // The parameterless Criteria carries an empty Sys2kNum, so the delete procedure receives an
      // empty string rather than a specific record's key.
      DataPortal.Delete(new Criteria());
    }

    /// <summary>
    /// Factory method. Saves the Doc_ScanPreDefColumns object.
    /// </summary>
    /// <returns></returns>
    public override Doc_ScanPreDefColumns Save()
    {
      // The checks chain with else-if in this order: delete, then add, then edit. For example, a
      // deleted object that passes the delete check still goes on to the IsNew and CanEditObject
      // checks. Only the first failing branch throws.
      if (IsDeleted && !CanDeleteObject())
        throw new System.Security.SecurityException("User not authorized to remove a Doc_ScanPreDefColumns");
      else if (IsNew && !CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a Doc_ScanPreDefColumns");
      else if (!CanEditObject())
        throw new System.Security.SecurityException("User not authorized to update a Doc_ScanPreDefColumns");
      // Based on IsNew and IsDeleted, base.Save sends the object to DataPortal_Insert,
      // DataPortal_Update or DataPortal_DeleteSelf. Callers should keep the instance Save returns
      // rather than the one they called it on.
      return base.Save();
    }

    #endregion

    #region Saveable Members
    /// <summary>
    /// Initializes a new object.
    /// </summary>
    [RunLocal()]
    protected void DataPortal_Create(object criteria)
    {
      // RunLocal makes creation run where it is called instead of through a remote portal. Running
      // CheckRules here fills in the broken-rule state up front; with all captions empty, no
      // length rule is broken.
      ValidationRules.CheckRules();
    }
    /// <summary>
    /// Initializes a new object.
    /// </summary>
    [RunLocal()]
    protected void DataPortal_Create()
    {
      // The parameterless overload behaves the same way, so whichever Create overload the
      // DataPortal picks, the result is the same.
      ValidationRules.CheckRules();
    }
    #endregion

    #region Criteria

    /// <summary>
    /// Criteria.
    /// </summary>
    [Serializable()]
    private class Criteria
    {
      /// <summary>
      /// Gets or sets the Sys2kNum.
      /// </summary>
      /// <value>The Sys2kNum.</value>
      public string Sys2kNum;

      /// <summary>
      /// Initializes a new instance of the <see cref="Criteria"/> class.
      /// </summary>
      /// <param name="Sys2kNum">The Sys2k Num.</param>
      public Criteria(string Sys2kNum)
      {
        // The empty assignment is immediately replaced by the argument, so a null key passed in
        // stays null here.
        this.Sys2kNum = "";
        this.Sys2kNum = Sys2kNum;
      }
      /// <summary>
      /// Initializes a new instance of the <see cref="Criteria"/> class.
      /// </summary>
      public Criteria()
      {
        // Used by DeleteDoc_ScanPreDefColumns, so that delete call always carries an empty
        // Sys2kNum.
        Sys2kNum = "";
      }
    }
    #endregion

    #region Data Access

    private void DataPortal_Fetch(Criteria criteria)
    {
      // If the "PTracker" entry is missing from configuration, the indexer returns null and
      // reading ConnectionString throws before any connection is opened.
      using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
      {
        cn.Open();
        // The read runs inside its own transaction. A commit follows a successful fetch, and any
        // exception rolls it back.
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          ExecuteFetch(tr, criteria);
          tr.Commit();
        }
        catch (Exception)
        {
          // Rolling back first and then using a bare throw passes the original exception and its
          // stack trace to the DataPortal caller.
          tr.Rollback();
          throw;
        }
        finally
        {
          cn.Close();
        }
      }
    }

    private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        // The stored procedure is chosen by name, and its only input is the criteria's Sys2kNum,
        // sent as @Sys2kNum.
        cmd.CommandText = "Doc_Select_Doc_ScanPreDefColumn";
        cmd.Parameters.AddWithValue("@Sys2kNum", criteria.Sys2kNum);
        // SafeDataReader returns defaults (an empty string, 0) instead of DBNull for null columns,
        // so the fields never receive null from the database.
        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
        {
          // Fields are loaded before CheckRules, so the broken-rule state reflects the fetched
          // values. For example, a stored 25-character PreDefCaption1 arrives already invalid.
          FetchObject(dr);
          ValidationRules.CheckRules();
          FetchChildren(dr);
          dr.Close();
        }
      }
    }

    private void FetchObject(SafeDataReader dr)
    {
      // Only the first row is read, and any extra rows are ignored. With no row, for example for
      // an unknown Sys2kNum, every field keeps its empty default, Id stays 0, and MarkNew makes a
      // later Save insert rather than update.
      if (dr.Read())
      {
        // Columns are read by name, so a column missing from the procedure's result set makes the
        // read throw, and the surrounding transaction is rolled back.
        mID = dr.GetInt32("ID");
        mPreDefCaption1 = dr.GetString("PreDefCaption1");
        mPreDefCaption2 = dr.GetString("PreDefCaption2");
        mPreDefCaption3 = dr.GetString("PreDefCaption3");
        mPreDefCaption4 = dr.GetString("PreDefCaption4");
        mPreDefCaption5 = dr.GetString("PreDefCaption5");
        mPreDefCaption6 = dr.GetString("PreDefCaption6");
        mPreDefCaption7 = dr.GetString("PreDefCaption7");
        mPreDefCaption8 = dr.GetString("PreDefCaption8");
        mPreDefCaption9 = dr.GetString("PreDefCaption9");
        mPreDefCaption10 = dr.GetString("PreDefCaption10");
        mSys2kNum = dr.GetString("Sys2kNum");
        mEntityNumberCaption = dr.GetString("EntityNumberCaption");
        mEntityReferenceCaption = dr.GetString("EntityReferenceCaption");
        mStockNumberCaption = dr.GetString("StockNumberCaption");
        mDealNumberCaption = dr.GetString("DealNumberCaption");
        mServiceInvoiceCaption = dr.GetString("ServiceInvoiceCaption");
        mPartsInvoiceCaption = dr.GetString("PartsInvoiceCaption");
        mPONumberCaption = dr.GetString("PONumberCaption");
        mRENumberCaption = dr.GetString("RENumberCaption");
        mRentalInvoiceCaption = dr.GetString("RentalInvoiceCaption");
        mPartNumberCaption = dr.GetString("PartNumberCaption");
        mARInvoiceCaption = dr.GetString("ARInvoiceCaption");
        mGLReferenceNumberCaption = dr.GetString("GLReferenceNumberCaption");
      }
      else
        MarkNew();
    }

    /// <summary>
    /// Empty hook, called while the reader is still open, for loading related data from the same
    /// result set.
    /// </summary>
    private void FetchChildren(SafeDataReader dr)
    {
    }

    /// <summary>
    /// Inserts a new Doc_ScanPreDefColumns object in the database.
    /// </summary>
    protected override void DataPortal_Insert()
    {
      using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
      {
        cn.Open();
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          // The insert and the empty child step share one transaction, so a failure in either one
          // rolls back both.
          ExecuteInsert(tr);
          UpdateChildren(tr);
          tr.Commit();
        }
        catch (Exception)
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

    private void ExecuteInsert(SqlTransaction tr)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandText = "Doc_Add_Doc_ScanPreDefColumn";
        AddInsertParameters(cmd);
        cmd.ExecuteNonQuery();
        // The generated key is read back from the output parameter after the command runs. If the
        // procedure leaves it as DBNull, Convert.ToInt32 throws, and DataPortal_Insert rolls the
        // insert back.
        mID = Convert.ToInt32(cmd.Parameters["@ID"].Value);
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@PreDefCaption1", mPreDefCaption1);
      cm.Parameters.AddWithValue("@PreDefCaption2", mPreDefCaption2);
      cm.Parameters.AddWithValue("@PreDefCaption3", mPreDefCaption3);
      cm.Parameters.AddWithValue("@PreDefCaption4", mPreDefCaption4);
      cm.Parameters.AddWithValue("@PreDefCaption5", mPreDefCaption5);
      cm.Parameters.AddWithValue("@PreDefCaption6", mPreDefCaption6);
      cm.Parameters.AddWithValue("@PreDefCaption7", mPreDefCaption7);
      cm.Parameters.AddWithValue("@PreDefCaption8", mPreDefCaption8);
      cm.Parameters.AddWithValue("@PreDefCaption9", mPreDefCaption9);
      cm.Parameters.AddWithValue("@PreDefCaption10", mPreDefCaption10);
      cm.Parameters.AddWithValue("@Sys2kNum", mSys2kNum);
      cm.Parameters.AddWithValue("@EntityNumberCaption", mEntityNumberCaption);
      cm.Parameters.AddWithValue("@EntityReferenceCaption", mEntityReferenceCaption);
      cm.Parameters.AddWithValue("@StockNumberCaption", mStockNumberCaption);
      cm.Parameters.AddWithValue("@DealNumberCaption", mDealNumberCaption);
      cm.Parameters.AddWithValue("@ServiceInvoiceCaption", mServiceInvoiceCaption);
      cm.Parameters.AddWithValue("@PartsInvoiceCaption", mPartsInvoiceCaption);
      cm.Parameters.AddWithValue("@PONumberCaption", mPONumberCaption);
      cm.Parameters.AddWithValue("@RENumberCaption", mRENumberCaption);
      cm.Parameters.AddWithValue("@RentalInvoiceCaption", mRentalInvoiceCaption);
      cm.Parameters.AddWithValue("@PartNumberCaption", mPartNumberCaption);
      cm.Parameters.AddWithValue("@ARInvoiceCaption", mARInvoiceCaption);
      cm.Parameters.AddWithValue("@GLReferenceNumberCaption", mGLReferenceNumberCaption);
      // The current mID (0 for a new object) only gives AddWithValue an int type. Because the
      // parameter is marked Output, the procedure's assigned value replaces it after execution.
      cm.Parameters.AddWithValue("@ID", mID).Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Updates in the database all changes made to the Doc_ScanPreDefColumns object.
    /// </summary>
    protected override void DataPortal_Update()
    {
      using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
      {
        cn.Open();
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          // The update command is sent only when something changed. Because setters skip
          // PropertyHasChanged for equal values, a fetched object with no real edits sends no
          // update, but the transaction still commits.
          if (base.IsDirty)
            ExecuteUpdate(tr);
          UpdateChildren(tr);
          tr.Commit();
        }
        catch (Exception)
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

    private void ExecuteUpdate(SqlTransaction tr)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandText = "Doc_Update_Doc_ScanPreDefColumn";
        AddUpdateParameters(cmd);
        cmd.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      // @ID, taken from fetch or insert, is sent alongside every field. Sys2kNum travels as an
      // ordinary value like the captions.
      cm.Parameters.AddWithValue("@ID", mID);
      cm.Parameters.AddWithValue("@PreDefCaption1", mPreDefCaption1);
      cm.Parameters.AddWithValue("@PreDefCaption2", mPreDefCaption2);
      cm.Parameters.AddWithValue("@PreDefCaption3", mPreDefCaption3);
      cm.Parameters.AddWithValue("@PreDefCaption4", mPreDefCaption4);
      cm.Parameters.AddWithValue("@PreDefCaption5", mPreDefCaption5);
      cm.Parameters.AddWithValue("@PreDefCaption6", mPreDefCaption6);
      cm.Parameters.AddWithValue("@PreDefCaption7", mPreDefCaption7);
      cm.Parameters.AddWithValue("@PreDefCaption8", mPreDefCaption8);
      cm.Parameters.AddWithValue("@PreDefCaption9", mPreDefCaption9);
      cm.Parameters.AddWithValue("@PreDefCaption10", mPreDefCaption10);
      cm.Parameters.AddWithValue("@Sys2kNum", mSys2kNum);
      cm.Parameters.AddWithValue("@EntityNumberCaption", mEntityNumberCaption);
      cm.Parameters.AddWithValue("@EntityReferenceCaption", mEntityReferenceCaption);
      cm.Parameters.AddWithValue("@StockNumberCaption", mStockNumberCaption);
      cm.Parameters.AddWithValue("@DealNumberCaption", mDealNumberCaption);
      cm.Parameters.AddWithValue("@ServiceInvoiceCaption", mServiceInvoiceCaption);
      cm.Parameters.AddWithValue("@PartsInvoiceCaption", mPartsInvoiceCaption);
      cm.Parameters.AddWithValue("@PONumberCaption", mPONumberCaption);
      cm.Parameters.AddWithValue("@RENumberCaption", mRENumberCaption);
      cm.Parameters.AddWithValue("@RentalInvoiceCaption", mRentalInvoiceCaption);
      cm.Parameters.AddWithValue("@PartNumberCaption", mPartNumberCaption);
      cm.Parameters.AddWithValue("@ARInvoiceCaption", mARInvoiceCaption);
      cm.Parameters.AddWithValue("@GLReferenceNumberCaption", mGLReferenceNumberCaption);
    }

    /// <summary>
    /// Empty hook, called inside the insert and update transactions, for saving related data.
    /// </summary>
    private void UpdateChildren(SqlTransaction tr)
    {
    }

    protected override void DataPortal_DeleteSelf()
    {
      // The delete is keyed by the Sys2kNum the object currently holds, not by mID. An object
      // fetched with no matching row holds an empty Sys2kNum, so the delete procedure receives an
      // empty string.
      DataPortal_Delete(new Criteria(mSys2kNum));
    }

    private void DataPortal_Delete(Criteria criteria)
    {
      using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
      {
        cn.Open();
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          ExecuteDelete(tr, criteria);
          tr.Commit();
        }
        catch (Exception)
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

    private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandText = "PS_Delete_Doc_ScanPreDefColumns";
        // The delete procedure receives only @Sys2kNum. Whatever it matches on that value is
        // removed within this transaction.
        cmd.Parameters.AddWithValue("@Sys2kNum", criteria.Sys2kNum);
        cmd.ExecuteNonQuery();
      }
    }
    #endregion
  }
}
