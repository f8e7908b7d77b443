using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The auto preview area below the cells of a row: it shows the row's description
	/// when the band enables auto preview.
	/// </summary>
	public class RowAutoPreviewUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the auto preview element of a row.
		/// </summary>
		/// <param name="parent">The row's cell area.</param>
		/// <param name="rect">The area the preview takes.</param>
		public RowAutoPreviewUIElement( UIElement parent, Rectangle rect ) : base( parent )
		{
			this.Rect = rect;
		}

		#endregion Constructor

		#region Row

		private UltraGridRow Row
		{
			get { return (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true ); }
		}

		#endregion Row

		#region InitAppearance

		/// <summary>
		/// Resolves the row's preview appearance, then the band's row preview appearance.
		/// </summary>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridRow row = this.Row;

			if ( null == row )
				return;

			if ( row.HasPreviewAppearance )
				row.PreviewAppearance.MergeData( ref appearance, ref requestedProps );

			if ( 0 == requestedProps )
				return;

			UltraGridBand band = row.BandInternal;

			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridRow ), requestedProps );
			context.Role = StyleUtils.GetRole( band, StyleUtils.Role.Row, out context.ResolutionOrder );
			context.IsRowPreview = true;

			band.ResolveAppearance( ref appearance, ref context );

			requestedProps = context.UnresolvedProps;
		}

		#endregion InitAppearance

		#region DrawForeground

		/// <summary>
		/// Draws the row's description, indented by the band's auto preview indentation and wrapped
		/// over the lines of the preview area.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraGridRow row = this.Row;

			if ( null == row )
				return;

			string text = row.Description;

			if ( null == text || 0 == text.Length )
				return;

			Rectangle rect = this.RectInsideBorders;
			int indentation = Math.Min( Math.Max( 0, row.BandInternal.AutoPreviewIndentation ), rect.Width );

			rect.X += indentation;
			rect.Width -= indentation;

			drawParams.DrawString( rect, text, true, true );
		}

		#endregion DrawForeground
	}
}
