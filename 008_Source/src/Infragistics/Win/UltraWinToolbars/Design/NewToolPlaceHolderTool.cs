using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Placeholder tool shown at design time for adding a new tool.
	/// </summary>
	internal class NewToolPlaceHolderTool : ButtonTool
	{
		private ToolsCollection owningCollection;

		internal NewToolPlaceHolderTool(ToolsCollection owningTools) : base( "" )
		{
			this.SharedProps.Caption = SR.GetString("NewToolPlaceHolderCaption");
			this.owningCollection = owningTools;

			base.OnAddedToCollection(owningTools);
			
			this.SharedProps.InternalSetRootTool(this);
		}

		#region Clone
		/// <summary>
		/// Used to get a new instance of the same part
		/// </summary>
		/// <param name="cloneNewInstance">If true will reset any 'this instance' properties on the source instance</param>
		/// <returns>A new instance of the specified part</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			NewToolPlaceHolderTool newTool = new NewToolPlaceHolderTool(this.owningCollection);

			newTool.InitializeFrom( this, cloneNewInstance );

			return newTool;
		}

		#endregion Clone

		#region ResolveAppearancePhase

		/// <summary>
		/// Called during ResolveAppearance to give an opportunity to user defined tools and tools that
		/// change base color pallete to make their changes before child colors are resolved in the second
		/// pass through this method. 
		/// </summary>
		/// <param name="phaseInfo"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void ResolveAppearancePhase( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearancePhase

		#region DefaultImage
		/// <summary>
		/// Specifies a default image.
		/// </summary>
		protected internal override Image DefaultImage
		{ 
			get
			{
				return this.ToolbarsManager.InsertToolBitmap;
			}
		}
		#endregion DefaultImage

		#region DefaultInstanceDisplaysTextOnToolbars
		/// <summary>
		/// Specifies if there should be text displayed on toolbars by default.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return true;
			}
		}
		#endregion DefaultInstanceDisplaysTextOnToolbars

		#region DefaultInstanceDisplaysImageOnToolbars
		/// <summary>
		/// Specifies if there should be an image displayed a toolbars by default.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				if (this.IsOnQat)
					return true;

				return false;
			}
		}
		#endregion DefaultInstanceDisplaysImageOnToolbars

		#region DefaultInstanceDisplaysImageOnMenus
		/// <summary>
		/// Specifies if there should be an image displayed a toolbars by default.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnMenus
		{
			get
			{
				return false;
			}
		}
		#endregion DefaultInstanceDisplaysImageOnMenus

		#region IsVisibleOnToolbar
		internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
		{
			return true;
		}
		#endregion IsVisibleOnToolbar

		#region VirtualTool
		private IProvideToolCustomizeInfo virtualTool;
		
		
		internal IProvideToolCustomizeInfo VirtualTool
		{
			get
			{
				if ( virtualTool == null )
				{
					virtualTool = new NewToolPlaceHolderInfo(this);
				}


				return virtualTool;
			}
		}

		#region NewToolPlaceHolderInfo
		private class NewToolPlaceHolderInfo : IProvideToolCustomizeInfo
		{
			NewToolPlaceHolderTool tool;

			internal NewToolPlaceHolderInfo(NewToolPlaceHolderTool tool)
			{
				this.tool = tool;
			}

			bool IProvideToolCustomizeInfo.OwnerIsMenu { get { return this.tool.OwnerIsMenuInternal; } }
			bool IProvideToolCustomizeInfo.OwnerIsToolbar { get { return this.tool.OwnerIsToolbarInternal; } }
			PopupMenuTool IProvideToolCustomizeInfo.OwningMenu { get { return this.tool.OwningMenuInternal; } }

			UltraToolbar IProvideToolCustomizeInfo.OwningToolbar { get { return this.tool.OwningToolbarInternal as UltraToolbar; } }
			UIElement IProvideToolCustomizeInfo.UIElement { get { return this.tool.UIElement; } }

			object IProvideToolCustomizeInfo.Owner { get { return this.tool.Owner; } }

		}
		#endregion NewToolPlaceHolderInfo
		#endregion VirtualTool

		#region UIRoleOnMenus
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemNewToolPlaceHolder);
			}
		}
		#endregion	//UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManagerInControl;
				if (tm == null)
					return null;

				return StyleUtils.GetRole(tm, StyleUtils.Role.RibbonGroupItemNewToolPlaceHolder);
			}
		}

		#endregion  // UIRoleOnRibbonGroups

		#region UIRoleOnToolbars
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemNewToolPlaceHolder);
			}
		}
		#endregion	//UIRoleOnToolbars
	}
}
