/*
 * Holds one scanned-document row as a CSLA child business object. Its fields are read from a data
 * reader and written back through stored procedures, on a transaction passed in by the caller.
 * Instances come only from the two internal factories. NewDoc_Scan gives an unsaved object filled
 * with Init's defaults. GetDoc_Scan fills one from a reader row, and includes the full image bytes
 * only when asked. Every property checks read or write rights under its own name, turns null
 * strings and arrays into empty ones, and reports a change only when the value differs. Insert,
 * Update and DeleteSelf skip objects with nothing to do, then reset CSLA's new and dirty flags to
 * match the database.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using Csla;

namespace IScanner
{
    /// <remarks>
    /// <para><b>Collection name:</b> Doc_Scans</para>
    /// <para><b>Collection description:</b> Collection of Doc_Scan instances: the scanned documents (rows of Doc_scan).</para>
    /// </remarks>
    [Serializable()]
    public class Doc_Scan : BusinessBase<Doc_Scan>
    {
        #region Class Variables
        #region Persisted Variables
        private int mID = 0;
        /// <summary>
        /// Marks Id as the primary key and identity column for data binding tools that read
        /// DataObjectField attributes. The property itself stays read-only.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes CSLA throw a security exception instead of returning false
                // when the current user may not read this property, so callers get an exception
                // rather than a silent default.
                CanReadProperty("Id", true);
                return mID;
            }
        }

        private string mName;
        public string Name
        {
            get
            {
                CanReadProperty("Name", true);
                return mName;
            }
            set
            {
                CanWriteProperty("Name", true);
                // Null becomes an empty string, so the field is never null; the mName.Equals call
                // on the next line relies on that.
                if (value == null) value = string.Empty;
                // The comparison is ordinal and case-sensitive. Changing "abc" to "ABC" counts as
                // a change, while assigning the same text again leaves IsDirty unchanged and
                // raises no PropertyChanged.
                if (!mName.Equals(value))
                {
                    mName = value;
                    // Lets CSLA mark the object dirty, run the rules for this property and raise
                    // PropertyChanged. Insert and Update write nothing unless the object is dirty.
                    PropertyHasChanged("Name");
                }
            }
        }

        private string mDescription;
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return mDescription;
            }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                if (!mDescription.Equals(value))
                {
                    mDescription = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Same null-to-empty step and change test as Name. The string columns from here through
        /// GLReferenceNumber differ only by name.
        /// </summary>
        private string mEntityNumber;
        public string EntityNumber
        {
            get
            {
                CanReadProperty("EntityNumber", true);
                return mEntityNumber;
            }
            set
            {
                CanWriteProperty("EntityNumber", true);
                if (value == null) value = string.Empty;
                if (!mEntityNumber.Equals(value))
                {
                    mEntityNumber = value;
                    PropertyHasChanged("EntityNumber");
                }
            }
        }

        private string mEntityReference;
        public string EntityReference
        {
            get
            {
                CanReadProperty("EntityReference", true);
                return mEntityReference;
            }
            set
            {
                CanWriteProperty("EntityReference", true);
                if (value == null) value = string.Empty;
                if (!mEntityReference.Equals(value))
                {
                    mEntityReference = value;
                    PropertyHasChanged("EntityReference");
                }
            }
        }

        private string mStockNumber;
        public string StockNumber
        {
            get
            {
                CanReadProperty("StockNumber", true);
                return mStockNumber;
            }
            set
            {
                CanWriteProperty("StockNumber", true);
                if (value == null) value = string.Empty;
                if (!mStockNumber.Equals(value))
                {
                    mStockNumber = value;
                    PropertyHasChanged("StockNumber");
                }
            }
        }

        private string mDealNumber;
        public string DealNumber
        {
            get
            {
                CanReadProperty("DealNumber", true);
                return mDealNumber;
            }
            set
            {
                CanWriteProperty("DealNumber", true);
                if (value == null) value = string.Empty;
                if (!mDealNumber.Equals(value))
                {
                    mDealNumber = value;
                    PropertyHasChanged("DealNumber");
                }
            }
        }

        private string mServiceInvoice;
        public string ServiceInvoice
        {
            get
            {
                CanReadProperty("ServiceInvoice", true);
                return mServiceInvoice;
            }
            set
            {
                CanWriteProperty("ServiceInvoice", true);
                if (value == null) value = string.Empty;
                if (!mServiceInvoice.Equals(value))
                {
                    mServiceInvoice = value;
                    PropertyHasChanged("ServiceInvoice");
                }
            }
        }

        private string mPartsInvoice;
        public string PartsInvoice
        {
            get
            {
                CanReadProperty("PartsInvoice", true);
                return mPartsInvoice;
            }
            set
            {
                CanWriteProperty("PartsInvoice", true);
                if (value == null) value = string.Empty;
                if (!mPartsInvoice.Equals(value))
                {
                    mPartsInvoice = value;
                    PropertyHasChanged("PartsInvoice");
                }
            }
        }

        private string mPONumber;
        public string PONumber
        {
            get
            {
                CanReadProperty("PONumber", true);
                return mPONumber;
            }
            set
            {
                CanWriteProperty("PONumber", true);
                if (value == null) value = string.Empty;
                if (!mPONumber.Equals(value))
                {
                    mPONumber = value;
                    PropertyHasChanged("PONumber");
                }
            }
        }

        private string mRENumber;
        public string RENumber
        {
            get
            {
                CanReadProperty("RENumber", true);
                return mRENumber;
            }
            set
            {
                CanWriteProperty("RENumber", true);
                if (value == null) value = string.Empty;
                if (!mRENumber.Equals(value))
                {
                    mRENumber = value;
                    PropertyHasChanged("RENumber");
                }
            }
        }

        private string mRentalInvoice;
        public string RentalInvoice
        {
            get
            {
                CanReadProperty("RentalInvoice", true);
                return mRentalInvoice;
            }
            set
            {
                CanWriteProperty("RentalInvoice", true);
                if (value == null) value = string.Empty;
                if (!mRentalInvoice.Equals(value))
                {
                    mRentalInvoice = value;
                    PropertyHasChanged("RentalInvoice");
                }
            }
        }

        private string mPartNumber;
        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return mPartNumber;
            }
            set
            {
                CanWriteProperty("PartNumber", true);
                if (value == null) value = string.Empty;
                if (!mPartNumber.Equals(value))
                {
                    mPartNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }

        private string mARInvoice;
        public string ARInvoice
        {
            get
            {
                CanReadProperty("ARInvoice", true);
                return mARInvoice;
            }
            set
            {
                CanWriteProperty("ARInvoice", true);
                if (value == null) value = string.Empty;
                if (!mARInvoice.Equals(value))
                {
                    mARInvoice = value;
                    PropertyHasChanged("ARInvoice");
                }
            }
        }

        private string mGLReferenceNumber;
        public string GLReferenceNumber
        {
            get
            {
                CanReadProperty("GLReferenceNumber", true);
                return mGLReferenceNumber;
            }
            set
            {
                CanWriteProperty("GLReferenceNumber", true);
                if (value == null) value = string.Empty;
                if (!mGLReferenceNumber.Equals(value))
                {
                    mGLReferenceNumber = value;
                    PropertyHasChanged("GLReferenceNumber");
                }
            }
        }

        private string mImagePath;
        public string ImagePath
        {
            get
            {
                CanReadProperty("ImagePath", true);
                return mImagePath;
            }
            set
            {
                CanWriteProperty("ImagePath", true);
                if (value == null) value = string.Empty;
                if (!mImagePath.Equals(value))
                {
                    mImagePath = value;
                    PropertyHasChanged("ImagePath");
                }
            }
        }

        /// <summary>
        /// A value type, so the setter has no null step. It is 0 from Init until set or fetched.
        /// </summary>
        private int mSecurityLevel;
        public int SecurityLevel
        {
            get
            {
                CanReadProperty("SecurityLevel", true);
                return mSecurityLevel;
            }
            set
            {
                CanWriteProperty("SecurityLevel", true);
                // int.Equals compares values, so setting 3 and then 3 again raises no second
                // change.
                if (!mSecurityLevel.Equals(value))
                {
                    mSecurityLevel = value;
                    PropertyHasChanged("SecurityLevel");
                }
            }
        }

        /// <summary>
        /// Defaults to the local time at construction and is replaced by the ScannedDate column on
        /// fetch. ScannedDateTime and ScannedDateString read this same field.
        /// </summary>
        private DateTime mScannedDate;
        public DateTime ScannedDate
        {
            get
            {
                CanReadProperty("ScannedDate", true);
                return mScannedDate;
            }
            set
            {
                CanWriteProperty("ScannedDate", true);
                // DateTime.Equals compares ticks only, so the same instant with a different Kind
                // counts as unchanged.
                if (!mScannedDate.Equals(value))
                {
                    mScannedDate = value;
                    PropertyHasChanged("ScannedDate");
                }
            }
        }

        /// <summary>
        /// Stored apart from the bytes, so it keeps the stored size even when the object was
        /// fetched without the image and ImageFile is empty.
        /// </summary>
        private int mImageFileSize;
        public int ImageFileSize
        {
            get
            {
                CanReadProperty("ImageFileSize", true);
                return mImageFileSize;
            }
            set
            {
                CanWriteProperty("ImageFileSize", true);
                if (!mImageFileSize.Equals(value))
                {
                    mImageFileSize = value;
                    PropertyHasChanged("ImageFileSize");
                }
            }
        }

        private string mImageFileType;
        public string ImageFileType
        {
            get
            {
                CanReadProperty("ImageFileType", true);
                return mImageFileType;
            }
            set
            {
                CanWriteProperty("ImageFileType", true);
                if (value == null) value = string.Empty;
                if (!mImageFileType.Equals(value))
                {
                    mImageFileType = value;
                    PropertyHasChanged("ImageFileType");
                }
            }
        }

        /// <summary>
        /// PreDef1 through PreDef10 follow the same pattern as Name. Each maps one-to-one to the
        /// column and procedure parameter of the same name.
        /// </summary>
        private string mPreDef1;
        public string PreDef1
        {
            get
            {
                CanReadProperty("PreDef1", true);
                return mPreDef1;
            }
            set
            {
                CanWriteProperty("PreDef1", true);
                if (value == null) value = string.Empty;
                if (!mPreDef1.Equals(value))
                {
                    mPreDef1 = value;
                    PropertyHasChanged("PreDef1");
                }
            }
        }

        private string mPreDef2;
        public string PreDef2
        {
            get
            {
                CanReadProperty("PreDef2", true);
                return mPreDef2;
            }
            set
            {
                CanWriteProperty("PreDef2", true);
                if (value == null) value = string.Empty;
                if (!mPreDef2.Equals(value))
                {
                    mPreDef2 = value;
                    PropertyHasChanged("PreDef2");
                }
            }
        }

        private string mPreDef3;
        public string PreDef3
        {
            get
            {
                CanReadProperty("PreDef3", true);
                return mPreDef3;
            }
            set
            {
                CanWriteProperty("PreDef3", true);
                if (value == null) value = string.Empty;
                if (!mPreDef3.Equals(value))
                {
                    mPreDef3 = value;
                    PropertyHasChanged("PreDef3");
                }
            }
        }

        private string mPreDef4;
        public string PreDef4
        {
            get
            {
                CanReadProperty("PreDef4", true);
                return mPreDef4;
            }
            set
            {
                CanWriteProperty("PreDef4", true);
                if (value == null) value = string.Empty;
                if (!mPreDef4.Equals(value))
                {
                    mPreDef4 = value;
                    PropertyHasChanged("PreDef4");
                }
            }
        }

        private string mPreDef5;
        public string PreDef5
        {
            get
            {
                CanReadProperty("PreDef5", true);
                return mPreDef5;
            }
            set
            {
                CanWriteProperty("PreDef5", true);
                if (value == null) value = string.Empty;
                if (!mPreDef5.Equals(value))
                {
                    mPreDef5 = value;
                    PropertyHasChanged("PreDef5");
                }
            }
        }

        private string mPreDef6;
        public string PreDef6
        {
            get
            {
                CanReadProperty("PreDef6", true);
                return mPreDef6;
            }
            set
            {
                CanWriteProperty("PreDef6", true);
                if (value == null) value = string.Empty;
                if (!mPreDef6.Equals(value))
                {
                    mPreDef6 = value;
                    PropertyHasChanged("PreDef6");
                }
            }
        }

        private string mPreDef7;
        public string PreDef7
        {
            get
            {
                CanReadProperty("PreDef7", true);
                return mPreDef7;
            }
            set
            {
                CanWriteProperty("PreDef7", true);
                if (value == null) value = string.Empty;
                if (!mPreDef7.Equals(value))
                {
                    mPreDef7 = value;
                    PropertyHasChanged("PreDef7");
                }
            }
        }

        private string mPreDef8;
        public string PreDef8
        {
            get
            {
                CanReadProperty("PreDef8", true);
                return mPreDef8;
            }
            set
            {
                CanWriteProperty("PreDef8", true);
                if (value == null) value = string.Empty;
                if (!mPreDef8.Equals(value))
                {
                    mPreDef8 = value;
                    PropertyHasChanged("PreDef8");
                }
            }
        }

        private string mPreDef9;
        public string PreDef9
        {
            get
            {
                CanReadProperty("PreDef9", true);
                return mPreDef9;
            }
            set
            {
                CanWriteProperty("PreDef9", true);
                if (value == null) value = string.Empty;
                if (!mPreDef9.Equals(value))
                {
                    mPreDef9 = value;
                    PropertyHasChanged("PreDef9");
                }
            }
        }

        private string mPreDef10;
        public string PreDef10
        {
            get
            {
                CanReadProperty("PreDef10", true);
                return mPreDef10;
            }
            set
            {
                CanWriteProperty("PreDef10", true);
                if (value == null) value = string.Empty;
                if (!mPreDef10.Equals(value))
                {
                    mPreDef10 = value;
                    PropertyHasChanged("PreDef10");
                }
            }
        }

        /// <summary>
        /// Guid.Empty from Init until set or fetched. Guid.Equals compares the 128-bit value, not
        /// the instance.
        /// </summary>
        private Guid mScanSequence;
        public Guid ScanSequence
        {
            get
            {
                CanReadProperty("ScanSequence", true);
                return mScanSequence;
            }
            set
            {
                CanWriteProperty("ScanSequence", true);
                if (!mScanSequence.Equals(value))
                {
                    mScanSequence = value;
                    PropertyHasChanged("ScanSequence");
                }
            }
        }

        /// <summary>
        /// Full file bytes. Fetch fills this only when includeImage is true, and only the insert
        /// sends it. Update never sends it, so an object fetched without the image keeps an empty
        /// array here without erasing the stored file.
        /// </summary>
        private byte[] mImageFile;
        public byte[] ImageFile
        {
            get
            {
                CanReadProperty("ImageFile", true);
                return mImageFile;
            }
            set
            {
                CanWriteProperty("ImageFile", true);
                // Null becomes a fresh empty array on each call, so assigning null always counts
                // as a change, even when the field already held an empty array.
                if (value == null) value = new byte[0];
                // Compares references, not contents. A new array holding the same bytes marks the
                // object changed, while bytes edited inside the current array do not.
                if (!ReferenceEquals(mImageFile, value))
                {
                    mImageFile = value;
                    PropertyHasChanged("ImageFile");
                }
            }
        }

        private string mSecurityGroup;
        public string SecurityGroup
        {
            get
            {
                CanReadProperty("SecurityGroup", true);
                return mSecurityGroup;
            }
            set
            {
                CanWriteProperty("SecurityGroup", true);
                if (value == null) value = string.Empty;
                if (!mSecurityGroup.Equals(value))
                {
                    mSecurityGroup = value;
                    PropertyHasChanged("SecurityGroup");
                }
            }
        }

        private string mSys2kNum;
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
                if (value == null) value = string.Empty;
                if (!mSys2kNum.Equals(value))
                {
                    mSys2kNum = value;
                    PropertyHasChanged("Sys2kNum");
                }
            }
        }

        private DateTime mFileDate;
        public DateTime FileDate
        {
            get
            {
                CanReadProperty("FileDate", true);
                return mFileDate;
            }
            set
            {
                CanWriteProperty("FileDate", true);
                if (!mFileDate.Equals(value))
                {
                    mFileDate = value;
                    PropertyHasChanged("FileDate");
                }
            }
        }

        /// <summary>
        /// Unlike ImageFile, FetchObject always reads it, and both the insert and the update write
        /// it through AddColumnParameters.
        /// </summary>
        private byte[] mImageFileThumb;
        public byte[] ImageFileThumb
        {
            get
            {
                CanReadProperty("ImageFileThumb", true);
                return mImageFileThumb;
            }
            set
            {
                CanWriteProperty("ImageFileThumb", true);
                if (value == null) value = new byte[0];
                if (!ReferenceEquals(mImageFileThumb, value))
                {
                    mImageFileThumb = value;
                    PropertyHasChanged("ImageFileThumb");
                }
            }
        }

        #endregion

        #region Grid Columns
        /// <summary>
        /// The upload date for the grid's other Upload Date columns: as a date and time, and as text.
        /// </summary>
        public DateTime ScannedDateTime
        {
            get
            {
                CanReadProperty("ScannedDateTime", true);
                // Returns the same field as ScannedDate but checks read rights under its own name,
                // so rules defined for ScannedDate do not cover this column.
                return mScannedDate;
            }
        }

        public string ScannedDateString
        {
            get
            {
                CanReadProperty("ScannedDateString", true);
                // Drops the time part and formats with the current culture's short date pattern,
                // so the text differs between machines with different regional settings.
                return mScannedDate.ToShortDateString();
            }
        }

        /// <summary>
        /// True for a document not uploaded yet.
        /// </summary>
        public bool imNew
        {
            get
            {
                // There is no CanReadProperty call here, unlike the data properties, so any caller
                // can read it. IsNew is true from construction until Insert or a fetch calls
                // MarkOld, and becomes true again after DeleteSelf.
                return IsNew;
            }
        }

        /// <summary>
        /// Captions of the grid's cell buttons (frmScanList.UltraGrid1_ClickCellButton acts on the caption).
        /// </summary>
        public string View
        {
            // The View, Edit and Delete properties return constant text with no rights check, so
            // every row of the grid shows the same captions.
            get { return "View"; }
        }

        public string Edit
        {
            get { return "Edit"; }
        }

        public string Delete
        {
            get { return "Delete"; }
        }
        #endregion
        #endregion

        #region Object Methods
        /// <summary>
        /// CSLA takes this value as the object's identity. New objects report 0 until the insert
        /// fills mID.
        /// </summary>
        protected override object GetIdValue()
        {
            return mID;
        }

        #endregion

        #region Data Access
        #region Data Access - Create
        /// <summary>
        /// Create new Doc_Scan
        /// </summary>
        /// <returns>New Doc_Scan</returns>
        internal static Doc_Scan NewDoc_Scan()
        {
            // Goes through the private constructor, which calls Init and MarkAsChild but not
            // MarkOld, so the result is an unsaved child object.
            return new Doc_Scan();
        }

        #endregion

        #region Data Access - Fetch
        /// <summary>
        /// Return Doc_Scan read from the supplied datareader
        /// </summary>
        /// <param name="dr">Datareader positioned on a Doc_scan row</param>
        /// <param name="includeImage">True when the row holds the ImageFile column</param>
        /// <returns>new instance of Doc_Scan</returns>
        internal static Doc_Scan GetDoc_Scan(SafeDataReader dr, bool includeImage)
        {
            // The reader must already be positioned on a row. This call reads that row but never
            // advances the reader.
            return new Doc_Scan(dr, includeImage);
        }

        #endregion

        #region Data Access - Constructor
        /// <summary>
        /// Initialize Doc_Scan with default values
        /// </summary>
        private Doc_Scan()
        {
            // Init must run first, so every string and array field is non-null before any setter's
            // Equals or ReferenceEquals check runs.
            Init();
            // Marks the object as a child, so CSLA expects it to be saved through its parent
            // rather than on its own.
            MarkAsChild();
        }

        /// <summary>
        /// Initialize Doc_Scan with data from datareader
        /// </summary>
        private Doc_Scan(SafeDataReader dr, bool includeImage)
        {
            // Init runs before Fetch. Fetch reads ImageFile only when includeImage is true, so
            // otherwise the field still holds Init's empty array.
            Init();
            MarkAsChild();
            // Fetch ends with MarkOld. The freshly loaded object is therefore neither new nor
            // dirty, and since fields are assigned directly, no PropertyHasChanged call happens
            // during loading.
            Fetch(dr, includeImage);
        }

        /// <summary>
        /// Gives every field a known value before anything reads it: strings and arrays are empty
        /// rather than null, numbers are 0 and the sequence is Guid.Empty.
        /// </summary>
        private void Init()
        {
            mID = 0;
            mName = string.Empty;
            mDescription = string.Empty;
            mEntityNumber = string.Empty;
            mEntityReference = string.Empty;
            mStockNumber = string.Empty;
            mDealNumber = string.Empty;
            mServiceInvoice = string.Empty;
            mPartsInvoice = string.Empty;
            mPONumber = string.Empty;
            mRENumber = string.Empty;
            mRentalInvoice = string.Empty;
            mPartNumber = string.Empty;
            mARInvoice = string.Empty;
            mGLReferenceNumber = string.Empty;
            mImagePath = string.Empty;
            mSecurityLevel = 0;
            // Local time, not UTC. FileDate below comes from a second DateTime.Now call, so the
            // two defaults can differ by a few ticks.
            mScannedDate = DateTime.Now;
            mImageFileSize = 0;
            mImageFileType = string.Empty;
            mPreDef1 = string.Empty;
            mPreDef2 = string.Empty;
            mPreDef3 = string.Empty;
            mPreDef4 = string.Empty;
            mPreDef5 = string.Empty;
            mPreDef6 = string.Empty;
            mPreDef7 = string.Empty;
            mPreDef8 = string.Empty;
            mPreDef9 = string.Empty;
            mPreDef10 = string.Empty;
            mScanSequence = Guid.Empty;
            mImageFile = new byte[0];
            mSecurityGroup = string.Empty;
            mSys2kNum = string.Empty;
            mFileDate = DateTime.Now;
            mImageFileThumb = new byte[0];
        }

        /// <summary>
        /// Fetch data from DataReader
        /// </summary>
        private void Fetch(SafeDataReader dr, bool includeImage)
        {
            // FetchObject reads every column except ImageFile. A query without that column
            // therefore works as long as includeImage is false.
            FetchObject(dr);
            // When includeImage is true, the ImageFile read falls back to an empty array: a DBNull
            // value is not a byte array, so the as cast yields null and the ?? operator supplies
            // new byte[0].
            if (includeImage)
                mImageFile = dr.GetValue("ImageFile") as byte[] ?? new byte[0];
            // Leaves the object counted as stored and unchanged, so Update skips an untouched
            // fetched row.
            MarkOld();
        }

        /// <summary>
        /// Fetch data for this object from DataReader
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Reads by column name, so column order in the query does not matter, but every column
            // named here must be present or the reader throws. SafeDataReader returns empty
            // strings and default values in place of database nulls, so the string fields stay
            // non-null.
            mID = dr.GetInt32("ID");
            mName = dr.GetString("Name");
            mDescription = dr.GetString("Description");
            mEntityNumber = dr.GetString("EntityNumber");
            mEntityReference = dr.GetString("EntityReference");
            mStockNumber = dr.GetString("StockNumber");
            mDealNumber = dr.GetString("DealNumber");
            mServiceInvoice = dr.GetString("ServiceInvoice");
            mPartsInvoice = dr.GetString("PartsInvoice");
            mPONumber = dr.GetString("PONumber");
            mRENumber = dr.GetString("RENumber");
            mRentalInvoice = dr.GetString("RentalInvoice");
            mPartNumber = dr.GetString("PartNumber");
            mARInvoice = dr.GetString("ARInvoice");
            mGLReferenceNumber = dr.GetString("GLReferenceNumber");
            mImagePath = dr.GetString("ImagePath");
            mSecurityLevel = dr.GetInt32("SecurityLevel");
            mScannedDate = dr.GetDateTime("ScannedDate");
            mImageFileSize = dr.GetInt32("ImageFileSize");
            mImageFileType = dr.GetString("ImageFileType");
            mPreDef1 = dr.GetString("PreDef1");
            mPreDef2 = dr.GetString("PreDef2");
            mPreDef3 = dr.GetString("PreDef3");
            mPreDef4 = dr.GetString("PreDef4");
            mPreDef5 = dr.GetString("PreDef5");
            mPreDef6 = dr.GetString("PreDef6");
            mPreDef7 = dr.GetString("PreDef7");
            mPreDef8 = dr.GetString("PreDef8");
            mPreDef9 = dr.GetString("PreDef9");
            mPreDef10 = dr.GetString("PreDef10");
            // A null ScanSequence comes back as Guid.Empty from SafeDataReader.
            mScanSequence = dr.GetGuid("ScanSequence");
            mSecurityGroup = dr.GetString("SecurityGroup");
            mSys2kNum = dr.GetString("Sys2kNum");
            mFileDate = dr.GetDateTime("FileDate");
            // Uses GetValue with an as cast rather than a typed getter, so DBNull becomes an empty
            // array, just as for ImageFile.
            mImageFileThumb = dr.GetValue("ImageFileThumb") as byte[] ?? new byte[0];
        }

        #endregion

        #region Data Access - Insert
        /// <summary>
        /// Insert data for this object in the database.
        /// </summary>
        internal void Insert(SqlTransaction tr, Doc_Scans parent)
        {
            // Returns without touching the database when no change is pending; mID then keeps
            // whatever value it had.
            if (this.IsDirty == false) return; //only persist dirty objects

            // If the command throws, the exception leaves before MarkOld runs. IsNew and IsDirty
            // stay set, so a later retry inserts again.
            ExecuteInsert(tr, parent);
            // From here on the object counts as stored and unchanged, with mID holding the new
            // key.
            MarkOld();
        }

        private void ExecuteInsert(SqlTransaction tr, Doc_Scans parent)
        {
            // The command runs on the caller's connection and transaction, so a rollback by the
            // caller also removes this row. The using block disposes only the command, not the
            // connection.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Doc_Add_Doc_Scan";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads the key the procedure returned in the output parameter. The unboxing cast
                // to int throws if the procedure leaves the parameter null.
                mID = (int)cm.Parameters["@ID"].Value;
            }
        }

        /// <summary>
        /// Column parameters come first, then the file bytes, then the output key. SqlClient passes
        /// stored-procedure parameters by name, so this order does not have to match the
        /// procedure's declaration.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, Doc_Scans parent)
        {
            AddColumnParameters(cm);
            // Sent only on insert; ExecuteUpdate has no @ImageFile parameter.
            cm.Parameters.AddWithValue("@ImageFile", mImageFile);
            // Adding mID gives the parameter its int type. Once the direction below is Output,
            // this value is not sent, and ExecuteInsert reads the value the procedure returns
            // instead.
            cm.Parameters.AddWithValue("@ID", mID);
            cm.Parameters["@ID"].Direction = ParameterDirection.Output;
        }
        #endregion

        #region Data Access - Update
        /// <summary>
        /// Update data for this object in the database (all but the stored file, which is never changed).
        /// </summary>
        internal void Update(SqlTransaction tr, Doc_Scans parent)
        {
            // Same dirty test as Insert. An untouched object is neither written nor re-marked.
            if (!this.IsDirty) return; //only persist dirty objects

            ExecuteUpdate(tr, parent);
            // After a successful update the object counts as stored and unchanged until the next
            // setter call.
            MarkOld();
        }

        private void ExecuteUpdate(SqlTransaction tr, Doc_Scans parent)
        {
            // Same connection and transaction handling as ExecuteInsert, but nothing is read back
            // after execution.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Doc_Update_Doc_Scan";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, Doc_Scans parent)
        {
            // Here @ID is an input that names the row to change; unlike the insert, there is no
            // output to read back.
            cm.Parameters.AddWithValue("@ID", mID);
            // The update sends the same column set as the insert except @ImageFile, so the stored
            // file bytes stay as they were, while ImageFileThumb is still rewritten.
            AddColumnParameters(cm);
        }

        /// <summary>
        /// The columns both the insert and the update write.
        /// </summary>
        private void AddColumnParameters(SqlCommand cm)
        {
            // AddWithValue infers each parameter's type from the field's .NET type: string becomes
            // nvarchar, int becomes int, Guid becomes uniqueidentifier and byte[] becomes
            // varbinary.
            cm.Parameters.AddWithValue("@Name", mName);
            cm.Parameters.AddWithValue("@Description", mDescription);
            cm.Parameters.AddWithValue("@EntityNumber", mEntityNumber);
            cm.Parameters.AddWithValue("@EntityReference", mEntityReference);
            cm.Parameters.AddWithValue("@StockNumber", mStockNumber);
            cm.Parameters.AddWithValue("@DealNumber", mDealNumber);
            cm.Parameters.AddWithValue("@ServiceInvoice", mServiceInvoice);
            cm.Parameters.AddWithValue("@PartsInvoice", mPartsInvoice);
            cm.Parameters.AddWithValue("@PONumber", mPONumber);
            cm.Parameters.AddWithValue("@RENumber", mRENumber);
            cm.Parameters.AddWithValue("@RentalInvoice", mRentalInvoice);
            cm.Parameters.AddWithValue("@PartNumber", mPartNumber);
            cm.Parameters.AddWithValue("@ARInvoice", mARInvoice);
            cm.Parameters.AddWithValue("@GLReferenceNumber", mGLReferenceNumber);
            cm.Parameters.AddWithValue("@ImagePath", mImagePath);
            cm.Parameters.AddWithValue("@SecurityLevel", mSecurityLevel);
            // DateTime values are sent as SQL datetime. DateTime.MinValue, which SafeDataReader
            // returns for a null date, is below that type's range, and such a value makes the
            // command fail.
            cm.Parameters.AddWithValue("@ScannedDate", mScannedDate);
            cm.Parameters.AddWithValue("@ImageFileSize", mImageFileSize);
            cm.Parameters.AddWithValue("@ImageFileType", mImageFileType);
            cm.Parameters.AddWithValue("@PreDef1", mPreDef1);
            cm.Parameters.AddWithValue("@PreDef2", mPreDef2);
            cm.Parameters.AddWithValue("@PreDef3", mPreDef3);
            cm.Parameters.AddWithValue("@PreDef4", mPreDef4);
            cm.Parameters.AddWithValue("@PreDef5", mPreDef5);
            cm.Parameters.AddWithValue("@PreDef6", mPreDef6);
            cm.Parameters.AddWithValue("@PreDef7", mPreDef7);
            cm.Parameters.AddWithValue("@PreDef8", mPreDef8);
            cm.Parameters.AddWithValue("@PreDef9", mPreDef9);
            cm.Parameters.AddWithValue("@PreDef10", mPreDef10);
            cm.Parameters.AddWithValue("@ScanSequence", mScanSequence);
            cm.Parameters.AddWithValue("@SecurityGroup", mSecurityGroup);
            cm.Parameters.AddWithValue("@Sys2kNum", mSys2kNum);
            cm.Parameters.AddWithValue("@FileDate", mFileDate);
            cm.Parameters.AddWithValue("@ImageFileThumb", mImageFileThumb);
        }
        #endregion

        #region Data Access - Delete
        /// <summary>
        /// Self delete
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're new then don't update the database
            if (this.IsNew) return;

            // Runs before MarkNew, so a delete that throws leaves the object still marked as
            // stored.
            ExecuteDelete(tr);
            // The object counts as new again but keeps its old mID. A later Insert would add a
            // fresh row and overwrite mID from the output parameter.
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Doc_Delete_Doc_Scan";
                // Deletes by key alone; no other field is sent.
                cm.Parameters.AddWithValue("@ID", mID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
        #endregion
    }
}
