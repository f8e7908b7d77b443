using System;

using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// A UI element that displays one of the calculator's buttons.
    /// </summary>
	public class CalculatorButtonUIElement : ButtonUIElement
	{   
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CalculatorButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent"><see cref="Infragistics.Win.UIElement"/> objects that represents the parent element</param>
		/// <param name="context"><see cref="CalculatorButton"/> object</param>
		public CalculatorButtonUIElement( UIElement parent, CalculatorButton context ) : base( parent )
		{
			this.PrimaryContext = context;
		}

		#endregion	// Constructor

		#region CalculatorButton

		internal void Initialize( CalculatorButton context )
		{
			this.PrimaryContext = context;
		}
		#endregion	// CalculatorButton

		#region GetRoleEnum

		internal StyleUtils.Role GetRoleEnum()
		{
			StyleUtils.Role role;

			switch ( this.Button.Type )
			{
				case CalculatorButtonType.ActionButton:
					role = StyleUtils.Role.UltraCalculatorButtonAction;
					break;
				case CalculatorButtonType.Numeric:
					role = StyleUtils.Role.UltraCalculatorButtonNumeric;
					break;
				case CalculatorButtonType.Operator:
					role = StyleUtils.Role.UltraCalculatorButtonOperator;
					break;
				case CalculatorButtonType.OperatorImmediateAction:
					role = StyleUtils.Role.UltraCalculatorButtonImmediateAction;
					break;
				case CalculatorButtonType.OperatorPerformImmediateThenPendingCalculations:
					role = StyleUtils.Role.UltraCalculatorButtonImmediateThenPendingCalculations;
					break;
				case CalculatorButtonType.OperatorPerformPendingCalculations:
					role = StyleUtils.Role.UltraCalculatorButtonPendingCalculations;
					break;
				default:
					role = StyleUtils.Role.UltraCalculatorButton;
					break;
			}

			return role;
		}

		#endregion GetRoleEnum

		#region GetRole

		internal UIRole GetRole()
		{
			return StyleUtils.GetRole( this.UltraCalculator, this.GetRoleEnum() );
		}

		#endregion GetRole

		#region Button

		// Needs to be a different name than CalculatorButton since that's the name of the class
		//
		private CalculatorButton Button
		{
			get
			{
				return this.PrimaryContext as CalculatorButton;
			}
		}

		#endregion	// Button
		
		#region UltraCalculator

		internal UltraCalculator UltraCalculator
		{
			get
			{
				return this.Control as UltraCalculator;
			}
		}

		#endregion	// UltraCalculator

		#region InitAppearance

		/// <summary>
		/// Initializes the attributes of the UIElement's appearance.
		/// </summary>
		/// <param name="appearance"><see cref="Infragistics.Win.AppearanceData"/> structure that overrides should update</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/> enumeration that indicates which properties are being
		/// requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			CalculatorButton button = this.Button;

			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.UltraCalculator );

			UIRole role = this.UIRole;

			if ( this.IsPressed )
			{
				if ( order.UseStyleBefore || order.UseStyleAfter )
				{
					// If there's a role give it the first shot at resolving the Appearance
					//
					if ( null != role )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );
				}
			}

			if ( this.IsMouseOver )
				button.ResolveHotTrackingAppearance( this, ref appearance, ref requestedProps );
			
			button.ResolveAppearance( this, ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion	// InitAppearance

		#region OnClick

		/// <summary>
		/// Fires after the element (or an ancestor element) receives a click.
		/// </summary>
		/// <remarks>
		/// <para class="body">Notifies the UltraCalculator that the button was clicked.</para>
		/// </remarks>
		protected override void OnClick()
		{
			// Only send the calculator button click if the button is visible
			// and the left mouse button was pressed.
			//
			if ( this.Button.Visible && this.leftButtonDown )
				this.UltraCalculator.OnCalcButtonClick( this.Button );
		}

		#endregion	// OnClick

		#region PositionChildElements

		/// <summary>
		/// Sets the button's text and positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.Text = Button.Text;

			base.PositionChildElements();
		}

		#endregion	// PositionChildElements

		#region Methods

		#region IsButtonStyleMouseActive

		/// <summary>
		/// Returns true if a button appearance should be mouse active.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}
		#endregion

		/// <summary>
		/// Returns true if the element is drawn.
		/// </summary>
		public override bool IsElementDrawn
		{
			get
			{
				return Button.Visible;
			}
		}
		#region DrawTheme

		/// <summary>
		/// Called to have the element draw itself using OS theme.
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// When the owning control has theme disabled, we need to disable
			// theme drawing for this element as well. Normally theme drawing is
			// disabled through the mechnaism of linking the theme classes to
			// session and theme session of the control, however when the button
			// uses ButtonSoft theme style, it UltraCalculator doesn't get involved
			// in the drawing (i.e. disabling of UseOsThemes doesn't make it's way
			// to theme class) and as such control resorts to drawing using OS
			// theme and so we need to make sure that we don't use OS themes when
			// UseOsthemes is resolved to false.
			//
			UltraControlBase ucb = this.Control as UltraControlBase;
			if ( null != ucb && ! ucb.UseOsThemesResolved )
				return false;

			ucb = this.Control.Parent as UltraControlBase;
			if ( null != ucb && ! ucb.UseOsThemesResolved )
				return false;

			return base.DrawTheme( ref drawParams );
		}

		#endregion // DrawTheme

		#endregion Methods

		#region UIRole (Sealed)

		/// <summary>
		/// Returns a reference to the UIRole governing this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return this.GetRole();
			}
		}
		
		#endregion // UIRole
	}
}
