using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A control placed on a row edit template that stands for a cell of the template's row.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGridCellProxy : UltraControlBase
	{
		private CellProxyUIElement element;

		/// <summary>
		/// The element the proxy draws with.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.element )
					this.element = new CellProxyUIElement( this );

				return this.element;
			}
		}

		/// <summary>
		/// The application style changed: the proxy is drawn again with it.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			if ( null != this.element )
				this.element.DirtyChildElements( true );

			this.Invalidate( true );
		}

		// The root element of the proxy.
		private class CellProxyUIElement : ControlUIElementBase
		{
			internal CellProxyUIElement( UltraGridCellProxy proxy )
				: base( proxy, proxy )
			{
			}
		}
	}
}
