using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	#region AddNewBoxPromptProvider Class

	internal class AddNewBoxPromptProvider: Infragistics.Win.TextProviderBase
	{
        protected string text;

  
		internal AddNewBoxPromptProvider( UIElement element ): base( element )
		{
            this.text = SR.GetString("AddNewBoxDefaultPrompt");
		}



		/// <summary>
		/// Called when overall appearance is being determined.
		/// </summary>
		/// <param name="elem">The UIElement associated with this AppearanceDelegate.</param>
		/// <param name="appData">A structure to carry the resolved rendering and behavioral
		/// characteristics for the UIElement.</param>
		/// <param name="flags">Required characteristics.</param>
		public override void InitElementAppearance( UIElement elem, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			AddNewBox addNewBox = elem == null ? null : (AddNewBox)elem.GetContext( typeof( AddNewBox ) );
			if ( addNewBox != null )
				addNewBox.InternalResolvePromptAppearance( ref appData, ref flags );

			base.InitElementAppearance( elem, ref appData, ref flags );
		}

		internal string Text
		{
			get
			{
				return this.text;			
			}
			set
			{
                this.text = value;                
			}
		}

        public override string GetText(DependentTextUIElement element)
        {
            return this.text;
        }
	}
	#endregion AddNewBoxPromptProvider Class
}
