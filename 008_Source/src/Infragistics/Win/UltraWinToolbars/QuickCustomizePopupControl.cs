/*
 * Hosts the quick customize agent's popup. Its UI element is created on first request and then
 * reused. Create first tries to build the QuickCustomizePopupControlTrusted subclass, whose key
 * override routes navigation and Escape keys to the toolbars manager. If that throws a
 * SecurityException, Create falls back to the plain control.
 */
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizePopupControl Class
	/// <summary>
	/// The custom popupcontrol used for a quickcustomizetool.
	/// </summary>
    internal class QuickCustomizePopupControl : PopupControlBase
	{
		/// <summary>
		/// Cached element, built on the first GetControlUIElement call and returned on every later
		/// call.
		/// </summary>
		private QuickCustomizePopupControlUIElement mainElement = null;

        internal QuickCustomizePopupControl( QuickCustomizeAgentBase quickCustomizeAgent)
			: base( quickCustomizeAgent )
		{
		}

		#region Properties

		#region QuickCustomizeAgent
		/// <summary>
		/// Yields null when MenuAgent is not a QuickCustomizeAgentBase.
		/// </summary>
		internal QuickCustomizeAgentBase QuickCustomizeAgent
		{
			get
			{
				return this.MenuAgent as QuickCustomizeAgentBase;
			}
		}

		#endregion //QuickCustomizeAgent
		#region SupportsAnimation

        protected internal override bool SupportsAnimation
		{
			get
			{
				return true;
			}
		}

		
		#endregion SupportsAnimation

		#region Toolbar
		internal UltraToolbarBase Toolbar
		{
			get { return this.QuickCustomizeAgent.Toolbar; }
		}

		#endregion //Toolbar

		#region UIElement

		/// <summary>
		/// Goes through GetControlUIElement, so reading this also creates the element if it doesn't
		/// exist yet.
		/// </summary>
		internal QuickCustomizePopupControlUIElement UIElement
		{
			get
			{
				return this.GetControlUIElement() as QuickCustomizePopupControlUIElement;
			}
		}

		#endregion //UIElement
		#endregion //Properties

		#region Overrides

		#region GetControlUIElement

        protected internal override ControlUIElementBase GetControlUIElement()
		{
			if ( this.mainElement == null )
				this.mainElement = new QuickCustomizePopupControlUIElement( this );

			return this.mainElement;
		}

		#endregion //GetControlUIElement

		#endregion //Overrides

		#region Methods

		#region CreateControl
		/// <summary>
		/// On a SecurityException the plain control is returned, which has no ProcessDialogKey
		/// override.
		/// </summary>
		internal static QuickCustomizePopupControl Create( QuickCustomizeAgentBase quickCustomizeAgent )
		{
			try
			{
				return QuickCustomizePopupControl.CreateTrusted( quickCustomizeAgent );
			}
			catch (System.Security.SecurityException)
			{
				return new QuickCustomizePopupControl( quickCustomizeAgent );	
			}
		}
		#endregion //CreateControl

		#region CreateTrusted
		private static QuickCustomizePopupControl CreateTrusted( QuickCustomizeAgentBase quickCustomizeAgent )
		{
			return new QuickCustomizePopupControlTrusted( quickCustomizeAgent );
		}

		#endregion CreateTrusted

		#endregion //Methods
	}
	#endregion //QuickCustomizePopupControl Class

	internal class QuickCustomizePopupControlTrusted : QuickCustomizePopupControl
	{
		internal QuickCustomizePopupControlTrusted( QuickCustomizeAgentBase quickCustomizeAgent ) : base( quickCustomizeAgent )
		{ 
		}
		/// <summary>
		/// The LinkDemand requires the immediate caller to hold UIPermission for all windows.
		/// </summary>
		[UIPermission( SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows )]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Strips modifiers, so Shift+Tab becomes Tab and the manager sees only the bare key.
			Keys actualKeyData = keyData & ~( Keys.Shift | Keys.Control | Keys.Alt );

			// since the popup is being shown by another control, it won't get handled as normal
			if ( actualKeyData == Keys.Tab ||
				actualKeyData == Keys.Up ||
				actualKeyData == Keys.Down ||
				actualKeyData == Keys.Left || 
				actualKeyData == Keys.Right ||
				actualKeyData == Keys.Enter )
			{
				return this.MenuAgent.ToolbarsManager.ProcessNavigationKey( actualKeyData, false );
			}
			else
				if ( actualKeyData == Keys.Escape &&
					this.MenuAgent.IsOpen )
			{
				// Escape is intercepted only while the agent is open. Once it is closed, Escape
				// falls through to the base handling.
				return this.MenuAgent.ToolbarsManager.ProcessEscapeKey( false );
			}

			// Every other key reaches the base with its original modifiers intact.
			return base.ProcessDialogKey( keyData );
		}
	}
}
