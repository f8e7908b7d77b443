using System;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	#region CurrencyEditorOwner Class

	/// <summary>
	/// Currency editor's owner object used to get contextual information such as 
	/// appearance, value constraints etc for the control.
	/// <i>This class is provided as a public interface and is not intended to be
	/// instantiated by the user.</i>
	/// </summary>
	public class CurrencyEditorOwner : NumericEditorOwnerBase
	{
		#region Constructor

		public CurrencyEditorOwner( UltraCurrencyEditor control ) : base( control )
		{
			if ( null == control )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_3" ) );

			this.control = control;
		}
		#endregion // Constructor

		#region Overridden Methods
		#region GetDataType

		public override Type GetDataType( object ownerContext )
		{
			return typeof( decimal );
		}
		#endregion // GetDataType

        #region GetImageList
		/// <summary>
		/// Returns a reference to a System.Windows.Forms.ImageList control. 
		/// </summary>
		/// <param name="ownerContext">Owner's context which was supplied when 
		/// instantiating the editor</param>
		/// <returns>A System.Windows.Forms.ImageList control. If this method returns
		/// null then editors are not allowed to display images. </returns>
		/// <remarks>
		/// <para class="body">Editors will typically query the owner object to see if they can
		/// display images. If return value is null then no images can be displayed and no space will
		/// be reserved for displaying the imagelist. By default this method returns the editor's ImageList
		/// attribute which is by default null, therefore indicating that no image list has been specified.</para></remarks>
		public override ImageList GetImageList( object ownerContext )
		{
			return this.control.ImageList;
		}
        #endregion // GetImageList

		#region IsNullable

		public override bool IsNullable( object ownerContext )
		{
			return true;
		}
		#endregion // IsNullable
		#endregion // Overridden Methods
	}
	#endregion // CurrencyEditorOwner Class

}
