using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The pin button in a header that fixes and unfixes the header.
	/// </summary>
	public class FixedHeaderIndicatorUIElement : ImageUIElementBase
	{
		#region Private Members

		private MouseButtons lastMouseDownButton = MouseButtons.None;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates the fixed header indicator of a header element.
		/// </summary>
		/// <param name="parent">The header element.</param>
		public FixedHeaderIndicatorUIElement( UIElement parent ) : base( parent )
		{
			this.CenterImage = true;
		}

		#endregion Constructor

		#region Header

		private HeaderBase Header
		{
			get { return (HeaderBase)this.GetContext( typeof( HeaderBase ), true ); }
		}

		#endregion Header

		#region Image

		/// <summary>
		/// The layout's fixed header image for a fixed header, its unfixed header image otherwise.
		/// </summary>
		public override Image Image
		{
			get
			{
				HeaderBase header = this.Header;

				if ( null == header || null == header.Band || null == header.Band.Layout )
					return null;

				UltraGridLayout layout = header.Band.Layout;

				return header.Fixed ? layout.FixedHeaderOnImage : layout.FixedHeaderOffImage;
			}
			set
			{
				throw new NotSupportedException( Shared.SR.GetString( "LE_V2_NotSupportedException_305" ) );
			}
		}

		#endregion Image

		#region OnMouseDown, OnMouseUp

		/// <summary>
		/// Remembers a left button press so that releasing it over the element toggles the header.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( !adjustableArea && e.Button == MouseButtons.Left )
			{
				this.lastMouseDownButton = e.Button;
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Fixes an unfixed header and unfixes a fixed one.
		/// </summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( MouseButtons.Left == this.lastMouseDownButton )
			{
				this.lastMouseDownButton = MouseButtons.None;

				HeaderBase header = this.Header;
				if ( null != header && this.Rect.Contains( e.X, e.Y ) )
				{
					header.Fixed = !header.Fixed;
					return true;
				}
			}

			return base.OnMouseUp( e );
		}

		#endregion OnMouseDown, OnMouseUp
	}
}
