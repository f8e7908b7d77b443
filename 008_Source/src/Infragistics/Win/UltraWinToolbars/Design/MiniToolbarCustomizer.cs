namespace Infragistics.Win.UltraWinToolbars.Design
{
	using System.Collections;	// for ArrayList
    using Infragistics.Win.AppStyling;

	/// <summary>
	/// Customizer used to make design time adjustments to the mini toolbar instance.
	/// </summary>
	internal class MiniToolbarCustomizer : Infragistics.Win.UltraWinToolbars.Design.InPlaceCustomizerBase
	{
		// Constructor
		public MiniToolbarCustomizer( IUltraToolbarsManagerDesigner designer ) : base( designer )
		{
		}

		// Provide way to control the display of the designer buttons.
		//
		public override bool ShouldDisplayDesignerButtons
		{
			get
			{
				return false;
			}
		}

		// Provide way to control the display of the new tool placeholders.
		//
		/// <summary>
		/// Called to determine if a NewToolPlaceHolderTool should be appended to the end
		/// of the given tools collection.
		/// </summary>
		public override bool ShouldDisplayNewToolPlaceHolder( object toolsOwner )
		{
			if ( ! ( toolsOwner is Infragistics.Win.UltraWinToolbars.MiniToolbar ) )
				return false;
		
			return base.ShouldDisplayNewToolPlaceHolder( toolsOwner );
		}

		/// <summary>
		/// Determines whether the "Add subtool" and add to ribbon verbs are displayed.
		/// </summary>
		public override bool ShouldDisplayRibbonAddButtons
		{
			get { return false; }
		}
	}
}
