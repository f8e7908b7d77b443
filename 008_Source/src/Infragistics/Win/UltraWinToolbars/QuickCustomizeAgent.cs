using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizeAgent Class
	/// <summary>
	/// The drop down agent for regular popup menus.
	/// </summary>
	internal class QuickCustomizeAgent : QuickCustomizeAgentBase
	{
		#region Constructor

		public QuickCustomizeAgent( QuickCustomizeTool quickCustomizeTool )
			: base(quickCustomizeTool)
		{
		}
		
		#endregion Constructor

		#region Base Class Overrides

		#region OkToDropDown

		/// <summary>
		/// Determines whether the drop down should be displayed.
		/// </summary>
        protected internal override bool OkToDropDown
		{
			get
			{
				return true;
			}
		}
		#endregion OkToDropDown

		#region ShouldShowImages

		/// <summary>
		/// Returns true if the tool associated with the menuitem should show its image within the item.
		/// </summary>
        protected internal override bool ShouldShowImages(object context)
		{	
			// with our new 2003 ui, we do not have an area for images and the image for the tool MUST
			// come from somewhere else.
			return false;
		}

		#endregion //ShouldShowImages

		#region UIROle
		internal override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{ 
				UltraToolbarsManager mgr = this.ToolbarsManager;

				return null != mgr ? StyleUtils.GetRole( mgr, StyleUtils.Role.QuickCustomizeToolbar ) : null; 
			}
		}
		#endregion //UIRole

		#region RootToolbars

        internal override UltraToolbarBase[] RootToolbars
        {
            get
            {
                if ( this.BumpedToolsToolbar != null )
				{
					return base.RootToolbars;	
				}

                UltraToolbarBase[] pickerRootToolbars = this.Toolbar.GetToolbarPickerRootToolbars();

                if (pickerRootToolbars != null && pickerRootToolbars.Length > 0 )
				{
					return pickerRootToolbars;	
				}

                return new UltraToolbarBase[] { this.Toolbar };
            }
        }
		#endregion //RootToolbars

		#endregion Base Class Overrides
	}
	#endregion //QuickCustomizeAgent Class
}
