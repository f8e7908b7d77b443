using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    internal class GroupByBoxPromptProvider : Infragistics.Win.TextProviderBase
    {
        private GroupByBoxUIElement groupByBoxElement;

		internal GroupByBoxPromptProvider( GroupByBoxUIElement groupByBoxElement ) : base( groupByBoxElement )
		{
            this.groupByBoxElement = groupByBoxElement;
		}

        private GroupByBox GroupByBox
        {
            get
            {
                if ( this.groupByBoxElement == null )
                    return null;

                return this.groupByBoxElement.GroupByBox;
            }
        }

		/// <summary>
		/// Returns the text to display for an element.
		/// </summary>
		/// <param name="element">Element to return text for.</param>
		/// <returns>Text to display for an element.</returns>
		/// <remarks>
		/// <p class="body">For each element, an instance of this class is consulted for the text to display. The function is passed the element requesting the text to display.</p>
		/// </remarks>
		public override string GetText( DependentTextUIElement element )
		{
            if ( this.GroupByBox == null )
                return string.Empty;

            return this.GroupByBox.Prompt;
		}


    }// end of GroupByBoxPromptProvider class


}// end of namespace
