using System.Windows.Forms;
using System.Drawing.Imaging;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// UIElement that displays a button inside a status panel.
	/// </summary>
	public class PanelButtonUIElement : DependentImageAndTextButtonUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <b>PanelButtonUIElement</b>.
		/// </summary>
		/// <param name="provider"><see cref="IUIElementImageAndTextProvider"/> that will be used to the determine the image and text to display.</param>
		/// <param name="parent">The parent element of this element.</param>
		public PanelButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent) : base(provider, parent) { }

		#endregion Constructor

		#region Panel

		/// <summary>
		/// Returns the panel assosciated with this UIElement.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get { return this.GetContext(typeof(UltraStatusPanel), true) as UltraStatusPanel; }
		}

		#endregion // Panel

		#region UIRole

		public override UIRole UIRole
		{
			get
			{
				UltraStatusPanel panel = this.Panel;
				if (panel != null)
				{
					if (panel.Style == PanelStyle.Button)	
						return StyleUtils.GetRole(this.Panel, StyleUtils.Role.PanelButtonElement);
					
					else if (panel.Style == PanelStyle.StateButton)
						return StyleUtils.GetRole(this.Panel, StyleUtils.Role.PanelStateButtonElement);
				}
				
				return null;
			}
		}
		#endregion UIRole

		#region InvokeButtonClickEvent

		private void InvokeButtonClickEvent()
		{
			UltraStatusBar ultraStatusBar = this.Control as UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if (ultraStatusBar != null && panel != null)
			{
				PanelEventArgs args = new PanelEventArgs(panel);
				ultraStatusBar.FireEvent(StatusBarEventIds.ButtonClick, args);
			}
		}

		#endregion InvokeButtonClickEvent

		#region OnClick

		protected override void OnClick()
		{
			// Only fire the button click event after ShouldButtonClick has been called to 
			// ensure the control is in a valid state.
			// 
			if (this.ButtonType == UIElementButtonType.PushButton &&
				this.leftButtonDown && this.CanClickButton)
			{
				this.InvokeButtonClickEvent();
			}

			base.OnClick();
		}

		#endregion OnClick

		#region OnCheckStateChange

		protected override void OnCheckStateChange()
		{
			UltraStatusPanel panel = this.Panel;

			if (panel != null)
				panel.Checked = this.IsChecked;

			base.OnCheckStateChange();
		}

		#endregion OnCheckStateChange

		#region InitializeDefaultAppearance

		/// <summary>
		/// Called from InitializeResolvedAppearance to initialize the 
		/// default appearance for this object.
		/// </summary>
		/// <param name="requestedProps">Prop flags of unresolved properties.</param>
		/// <param name="appearanceData">Reference to AppearanceData object whose props are to be resolved.</param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			switch (this.ButtonStyle)
			{
				case UIElementButtonStyle.WindowsVistaRibbonGalleryItem:
				case UIElementButtonStyle.WindowsVistaRibbonButton:
					base.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );
					break;
			}

			this.Panel.ResolveAppearance(ref appearanceData, ref requestedProps);
		}

		#endregion // InitializeDefaultAppearance

		#region InitAppearance

		internal void InitAppearanceInternal(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearance(ref appearanceData, ref requestedProps);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraStatusBar sb = this.Control as UltraStatusBar;
            if (sb != null && sb.ViewStyleResolved == ViewStyle.Office2007)
            {
                if (this.Enabled && 
                    false == this.IsMouseDown && 
                    false == this.IsMouseOver && 
                    false == this.IsStateButtonDown &&
                    false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
                    (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
                {
                    appearance.ForeColor = Office2007ColorTable.Colors.StatusBarForeColor;
                    requestedProps = (requestedProps & ~AppearancePropFlags.ForeColor);
                }

                ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(ref appearance,
                    ref requestedProps,
                    this.Enabled,
                    this.IsMouseDown,
                    this.ButtonType == UIElementButtonType.Toggle,
                    this.IsStateButtonDown,
                    this.IsMouseOver);
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }

		#endregion InitAppearance
	}
}
