using System.Xml;

namespace Infragistics.Win.AppStyling
{
	#region StyleSaveInfo Class

	/// <summary>
	/// A simple helper class used to pass around information to object's that are being saved...
	/// </summary>
	internal class StyleSaveInfo
	{
		private XmlWriter writer;
		private bool saveEmptyElements;
		private Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories options;
		private bool updateLastModifiedDate;

		/// <summary>
		/// Constructor that creates this object with the specified XmlWriter object.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="saveEmptyElements"></param>
		/// <param name="options"></param>
		/// <param name="updateLastModifiedDate"></param>
		internal StyleSaveInfo( XmlWriter writer, bool saveEmptyElements, Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories options, bool updateLastModifiedDate )
		{
			this.writer = writer;
			this.saveEmptyElements = saveEmptyElements;
			this.options = options;
			this.updateLastModifiedDate = updateLastModifiedDate;
		}

		/// <summary>
		/// The XmlWriter object the current save operation is using.
		/// </summary>
		internal XmlWriter Writer
		{
			get { return this.writer; }
		}

		/// <summary>
		/// Whether empty elements should be written.
		/// </summary>
		internal bool SaveEmptyElements
		{
			get { return this.saveEmptyElements; }
		}

		/// <summary>
		/// Options that determine what parts of the styling should be saved.
		/// </summary>
		internal Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories Options
		{
			get { return this.options;  }
		}

		/// <summary>
		/// True if the LastModifiedDate should be updated during the save process
		/// </summary>
		internal bool UpdateLastModifiedDate
		{
			get { return this.updateLastModifiedDate; }
		}

		/// <summary>
		/// Convenienve method returns true if the specified option flag is turned
		/// on, otherwise returns false. 
		/// </summary>
		/// <param name="option"></param>
		/// <returns></returns>
		internal bool ShouldSave( Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories option )
		{
			return 0 != ( option & this.options );
		}
	}

	#endregion // StyleSaveInfo Class
}
