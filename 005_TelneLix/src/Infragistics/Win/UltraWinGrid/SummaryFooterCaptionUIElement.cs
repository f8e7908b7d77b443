using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The caption at the top of a summary footer (see <see cref="UltraGridBand.SummaryFooterCaption"/>).
	/// </summary>
	public class SummaryFooterCaptionUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the caption of a summary footer.
		/// </summary>
		/// <param name="parent">The summary footer element.</param>
		public SummaryFooterCaptionUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Band

		private UltraGridBand Band
		{
			get
			{
				RowsCollection rows = (RowsCollection)this.GetContext( typeof( RowsCollection ), true );

				return null != rows ? rows.Band : null;
			}
		}

		#endregion Band

		#region InitAppearance

		/// <summary>
		/// Resolves the band's summary footer caption appearance.
		/// </summary>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridBand band = this.Band;

			if ( null == band )
				return;

			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( SummaryFooterCaptionUIElement ), requestedProps );
			context.Role = StyleUtils.GetRole( band, StyleUtils.Role.SummaryFooterCaption, out context.ResolutionOrder );

			band.ResolveAppearance( ref appearance, ref context );

			requestedProps = context.UnresolvedProps;
		}

		#endregion InitAppearance

		#region BorderStyle

		/// <summary>
		/// The band's resolved summary footer caption border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraGridBand band = this.Band;

				return null != band ? band.BorderStyleSummaryFooterCaptionResolved : UIElementBorderStyle.None;
			}
		}

		#endregion BorderStyle

		#region DrawForeground

		/// <summary>
		/// Draws the band's summary footer caption.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraGridBand band = this.Band;

			if ( null == band )
				return;

			string caption = band.SummaryFooterCaption;

			if ( null != caption && caption.Length > 0 )
				drawParams.DrawString( this.RectInsideBorders, caption, false, false );
		}

		#endregion DrawForeground

		#region UIRole

		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridBand band = this.Band;

				return null != band ? StyleUtils.GetRole( band, StyleUtils.Role.SummaryFooterCaption ) : null;
			}
		}

		#endregion UIRole
	}
}
