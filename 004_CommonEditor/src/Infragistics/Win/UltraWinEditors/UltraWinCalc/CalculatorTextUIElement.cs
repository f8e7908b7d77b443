using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// A UI element that displays the calculator's edit area text.
    /// </summary>
	public class CalculatorTextUIElement : TextUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CalculatorTextUIElement"/> class.
		/// </summary>
		/// <param name="parent"><see cref="Infragistics.Win.UIElement"/> object that represents the parent element</param>
		/// <param name="text">Text of the element</param>
		public CalculatorTextUIElement( UIElement parent, string text )
			: base( parent, text ) 
		{
		}
		
		#endregion	// Constructor

		#region InitAppearance

		/// <summary>
		/// Initializes the attributes of the UIElement's appearance.
		/// </summary>
		/// <param name="appearance"><see cref="Infragistics.Win.AppearanceData"/> structure that overrides should update</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/> enumeration that indicates which properties are being
		/// requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.UltraCalculator.ResolveEditAppearance( ref appearance, ref requestedProps );
		}

		#endregion	// InitAppearance

		#region UltraCalculator

		internal UltraCalculator UltraCalculator
		{
			get
			{
				return Control as UltraCalculator;
			}
		}

		#endregion	// UltraCalculator

		#region BorderStyle

		/// <summary>
		/// determines the border style of the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraCalculator control = this.UltraCalculator;
				if ( null == control )
					return UIElementBorderStyle.Inset;
				return control.BorderStyleEditAreaResolved;
			}
		}

		#endregion	// BorderStyle

		#region DrawsBackColor

		/// <summary>
		/// A boolean indicating whether the element draws the element's appearance backcolor. If
		/// false then BackColor and ForeColor are ignored (not drawn). We need this for the edit
		/// element since we want to draw the theme background color.
		/// </summary>
		protected override bool DrawsBackColor
		{ 
			get { return true; }
		}
		#endregion // DrawsBackColor

		#region DrawTheme

		/// <summary>
		/// Called to have the element draw itself using OS theme.
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// When the owning control has theme disabled, we need to disable
			// theme drawing for this element as well. Normally theme drawing is
			// disabled through the mechnaism of linking the theme classes to
			// session and theme session of the control, however when the edit
			// area uses ButtonSoft theme style, it UltraCalculator doesn't get involved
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

			Infragistics.Win.ThemedEdit.EditState editState = Infragistics.Win.ThemedEdit.EditState.Normal; 
			bool success = Infragistics.Win.XPThemes.Edit.DrawEditArea( editState, ref drawParams,
				this.Rect, drawParams.InvalidRect );
			
			if ( success )
				this.DrawForeground( ref drawParams );

			return success;
		}

		#endregion // DrawTheme

		#region DrawsFocusRect

		// The focus rect is drawn when the calculator has focus and ShowFocus
		// property is set to true.
		//
		/// <summary>
		/// Indicates if the element draws the focus rectangle.
		/// </summary>
		protected override bool DrawsFocusRect
		{ 
			get 
			{
				UltraCalculator calc = this.Control as UltraCalculator;
				return null != calc && calc.Focused && calc.ShowFocus;
			} 
		}

		#endregion // DrawsFocusRect

		#region UIRole (Sealed)

		/// <summary>
		/// Returns a reference to the UIRole governing this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.GetComponentRole(), StyleUtils.Role.UltraCalculatorEditArea );
			}
		}
		
		#endregion // UIRole
	}
}
