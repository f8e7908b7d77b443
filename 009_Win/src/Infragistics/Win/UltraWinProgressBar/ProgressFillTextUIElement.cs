using System.Drawing;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// UI element to display fill text of a progress bar.
	/// </summary>
	public class ProgressFillTextUIElement : Infragistics.Win.TextUIElement
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="text">Text to display.</param>
		public ProgressFillTextUIElement( ProgressBarFillUIElement parent, string text )
			: base( parent, text )
		{
		}

		/// <summary>
		/// Overridden. Draws the foreground of the text.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ProgressBarUIElement progUIElem = (ProgressBarUIElement)this.GetAncestor( typeof( ProgressBarUIElement ) );
			if ( null != progUIElem && ProgressBarStyle.Continuous != progUIElem.ProgressInfo.Style && ProgressBarStyle.Office2007Continuous != progUIElem.ProgressInfo.Style )
			{
				Graphics g = drawParams.Graphics;
				Region oldClip = g.Clip;
				Region reg = new Region( g.ClipBounds );
				if ( null != reg )
				{
					g.Clip = reg;
					reg.Dispose( );
				}

				base.DrawForeground( ref drawParams );

				if ( null != oldClip )
				{
					g.Clip = oldClip;
					oldClip.Dispose( );
				}
			}
			else
			{
				base.DrawForeground( ref drawParams );
			}
		}
	}
}
