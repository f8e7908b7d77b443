namespace Infragistics.Win.UltraWinToolbars.Design
{
	
	
	/// <summary>
	///		Abstract base class for the UIElement which represents a button in the toolbars representation.
	/// </summary>
	public abstract class ToolbarsDesignerButtonUIElement : Infragistics.Win.ImageAndTextButtonExUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element</param>
		protected ToolbarsDesignerButtonUIElement( Infragistics.Win.UIElement parent ) : base( parent )
		{
		}
		#endregion Constructor

		#region System overrides

		#region InitAppearance

		/// <summary>
		/// Overriden. Initializes appearance
		/// </summary>
		/// <param name="appearance">AppearanceData to initialize</param>
		/// <param name="requestedProps">Requested properties flags (what properties are to be applied to the <paramref name="appearance"/>)</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsDockArea control = this.Control as UltraToolbarsDockArea;

			if ( control != null && 
				control.ToolbarsManager != null )
				UltraToolbarsManager.ResolveDesignerButtonAppearance( ref appearance, ref requestedProps );

			base.InitAppearance(ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Overriden. Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ButtonState |= Infragistics.Win.UIElementButtonState.MouseDown;

			base.PositionChildElements();
		}
		#endregion PositionChildElements

		#endregion System overrides
	}

	/// <summary>
	/// Design element for the MiniToolbar button in the Designer Host. Derived from ToolbarsDesignerButtonUIElement.
	/// </summary>
	public class DesignMiniToolbarButtonUIElement : ToolbarsDesignerButtonUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public DesignMiniToolbarButtonUIElement(Infragistics.Win.UIElement parent) : base(parent)
		{
		}
		#endregion Constructor

		#region ButtonClick

		/// <summary>
		/// Handles the default Button Click action.
		/// </summary>
		protected override bool ButtonClick( )
		{
			UltraToolbarsManager manager = this.ControlElement.UltraControl as UltraToolbarsManager;

			if ( manager != null )
				manager.MiniToolbar.ShowDesigner( );

			return true;
			
		}
		#endregion ButtonClick

	}
}
