using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The separator between the headers of a band and its rows (see <see cref="UltraGridOverride.SpecialRowSeparator"/>).
	/// </summary>
	public class SpecialRowSeparatorUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a special row separator.
		/// </summary>
		/// <param name="parent">The band headers element.</param>
		public SpecialRowSeparatorUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Initialize

		internal void Initialize( RowsCollection rows )
		{
			this.PrimaryContext = rows;
		}

		#endregion Initialize

		#region Band

		private UltraGridBand Band
		{
			get
			{
				RowsCollection rows = (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
				if ( null != rows )
					return rows.Band;

				return (UltraGridBand)this.GetContext( typeof( UltraGridBand ), true );
			}
		}

		#endregion Band

		#region InitAppearance

		/// <summary>
		/// Resolves the band's special row separator appearance.
		/// </summary>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridBand band = this.Band;

			if ( null != band )
				band.ResolveSpecialRowSeparatorAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region BorderStyle, BorderSides

		/// <summary>
		/// The band's resolved special row separator border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraGridBand band = this.Band;

				return null != band ? band.BorderStyleSpecialRowSeparatorResolved : UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// The separator spans the width of the band: it has borders at the top and the bottom.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.Top | Border3DSide.Bottom;
			}
		}

		#endregion BorderStyle, BorderSides

		#region UIRole

		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridBand band = this.Band;

				return null != band ? StyleUtils.GetRole( band, StyleUtils.Role.SpecialRowSeparator ) : null;
			}
		}

		#endregion UIRole
	}
}
