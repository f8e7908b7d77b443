/*
 * A label tool that belongs to an UltraTaskPaneToolbar. When constructed, it adds itself to that
 * toolbar's tools collection and becomes the root tool of its own shared properties. It appears
 * only on toolbars that have an owning task pane toolbar. By default it shows no image or tooltip
 * text, and its width can be set. During the final appearance phase it forces left-aligned text,
 * and bold text when the manager has MS colors, before handing off to the base resolution.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class TaskPaneToolbarLabelTool : LabelTool
	{
		private UltraTaskPaneToolbar owner;

		internal TaskPaneToolbarLabelTool( UltraTaskPaneToolbar owner )
			: base( null )
		{
			this.owner = owner;

			// Add the tool to the TaskPaneToolbar's tools collection.
			//
			this.OnAddedToCollection( owner.Tools );

			// Make this tool the root tool of it's tool collection.
			//
			this.SharedProps.InternalSetRootTool( this );

            this.SharedProps.Priority = 300;
		}

		internal UltraTaskPaneToolbar OwningTaskPaneToolbar
		{
			get
			{
				return this.owner;
			}
		}

		protected internal override bool CanSetToolWidth
		{
			get
			{
				return true;
			}
		}

		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return false;
			}
		}

		internal override string DefaultToolTipText
		{
			get
			{
				return string.Empty;
			}
		}

		internal override bool IsVisibleOnToolbar( UltraToolbarBase toolbar )
		{
			// Returns false for a null toolbar or for one without an owning task pane toolbar.
			return toolbar != null && toolbar.OwningTaskPaneToolbar != null;
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Size MinimumSize
		{
			get
			{
				// The minimum size is fixed and does not depend on content. It is hidden from the
				// property grid and is not serialized.
				return new Size( 1, 16 );
			}
		}

		protected override void ResolveAppearancePhase( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Only the final phase is changed here. Every other phase goes straight to the base
			// method.
			if ( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Final )
			{
				// When the style is applied first, the role's disabled-state appearance may supply
				// bold and horizontal alignment ahead of the defaults below.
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
					// Clearing the flag means the base call is no longer asked to resolve
					// alignment.
					requestedProps &= ~( AppearancePropFlags.TextHAlign );
				}

				// Bold is defaulted only when the manager has MS colors. Otherwise the base
				// resolves the font weight.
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
		/// Returns the UI role to apply to this tool on toolbars.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get { return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemTaskPaneLabel ); }
		}
	}
}
