using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class TaskPaneToolbarMenuTool : PopupMenuTool
	{
		private UltraTaskPaneToolbar owner;

		internal TaskPaneToolbarMenuTool( UltraTaskPaneToolbar owner )
			: base( null )
		{
			this.owner = owner;

			// Add the tool to the TaskPaneToolbar's tools collection.
			//
			this.OnAddedToCollection( owner.Tools );

			// Make this tool the root tool of it's tool collection.
			//
			this.SharedProps.InternalSetRootTool( this );

			this.SharedProps.Priority = 500;
		}

		internal UltraTaskPaneToolbar OwningTaskPaneToolbar
		{
			get
			{
				return this.owner;
			}
		}

		protected internal override ArrowUIElement.ArrowSize ArrowSize
		{
			get
			{
				return ArrowUIElement.ArrowSize.Large;
			}
		}

		/// <summary>
		/// Returns the logical size of an instance of this tool. The logical size
		/// is the minimum size needed to show the tool and not clip its display.
		/// </summary>
		/// <returns></returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			if ( this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar )
			{

				Size maxArrowSize = Size.Empty;

				if ( this.DisplayDropDownArrow )
				{
					maxArrowSize = ToolbarsManager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down, this.ArrowSize ).Size;
				}

				int minWidth = this.ToolbarsManager == null ? 6 :
					this.ToolbarsManager.MSColors == null ? 5 : 6;

				Size size = new Size( minWidth, 16 );

				// Add the needed dropdown width/height to the current width/height.
				//
				if ( this.DisplayDropDownArrow )
				{
					if ( this.IsVertical )
						size.Height += maxArrowSize.Width + 4;
					else
						size.Width += maxArrowSize.Width + 4;
				}

				// Add space for element spacings.
				//
				if ( this.IsVertical )
					size.Width += 4;
				else
					size.Height += 4;

				return size;
			}
			else
				return base.CalculateLogicalSizeOfToolInstance();
		}

		protected internal override bool CanSetToolWidth
		{
			get
			{
				return true;
			}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Size DefaultSize
		{
			get
			{
				if ( this.OwningTaskPaneToolbar != null && this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar )
					return new Size( 0, 16 );

				return new Size( 16, 16 );
			}
		}

		internal override string DefaultToolTipText
		{
			get
			{
				return UltraTaskPaneToolbar.HeaderMenuToolToolTipText;
			}
		}

		internal override bool IsVisibleOnToolbar( UltraToolbarBase toolbar )
		{
			return toolbar != null && toolbar.OwningTaskPaneToolbar != null;
		}

		internal override Infragistics.Win.AppStyling.UIRole MenuUIRole
		{
			get { return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.TaskPaneToolbarMenu ); }
		}

		protected override void ResolveAppearancePhase( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Final )
			{
				if ( phaseInfo.ResolutionOrder.UseStyleBefore )
				{
					phaseInfo.UIRole.ResolveAppearance( ref appearance,
						ref requestedProps,
						Infragistics.Win.AppStyling.RoleState.Disabled,
						AppearancePropFlags.FontBold | AppearancePropFlags.TextHAlign );
				}

				if ( ( requestedProps & AppearancePropFlags.TextHAlign ) == AppearancePropFlags.TextHAlign )
				{
					appearance.TextHAlign = HAlign.Left;
					requestedProps &= ~( AppearancePropFlags.TextHAlign );
				}

				if ( phaseInfo.Manager != null && phaseInfo.Manager.MSColors != null )
				{
					if ( ( requestedProps & AppearancePropFlags.FontBold ) == AppearancePropFlags.FontBold )
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~( AppearancePropFlags.FontBold );
					}
				}
			}

			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Gets whether an attempt should be made to display the tooltip associated with this <see cref="ToolBase"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool ShouldDisplayToolTip
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the UI role to apply to this tool on menus.</summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get { return null; }
		}

		/// <summary>
		/// Returns the UI role to apply to this tool on toolbars.</summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get {
				return StyleUtils.GetRole( this.ToolbarsManagerInControl,
					this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar
						? StyleUtils.Role.ToolbarItemTaskPaneMenuWithLabel
						: StyleUtils.Role.ToolbarItemTaskPaneMenu );
			}
		}
	}
}
