using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The pin button in a row selector that fixes and unfixes the row.
	/// </summary>
	public class FixedRowIndicatorUIElement : ImageUIElementBase
	{
		#region Private Members

		private MouseButtons lastMouseDownButton = MouseButtons.None;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates the fixed row indicator of a row selector.
		/// </summary>
		/// <param name="parent">The row selector element.</param>
		public FixedRowIndicatorUIElement( UIElement parent ) : base( parent )
		{
			this.CenterImage = true;
		}

		#endregion Constructor

		#region Row

		private UltraGridRow Row
		{
			get { return (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true ); }
		}

		private static bool IsFixed( UltraGridRow row )
		{
			return FixedRowStyle.Default != row.FixedResolvedLocation;
		}

		#endregion Row

		#region Image

		/// <summary>
		/// The layout's fixed row image for a fixed row, its unfixed row image otherwise.
		/// </summary>
		public override Image Image
		{
			get
			{
				UltraGridRow row = this.Row;

				if ( null == row )
					return null;

				return IsFixed( row ) ? row.Layout.FixedRowOnImage : row.Layout.FixedRowOffImage;
			}
			set
			{
				throw new NotSupportedException( Shared.SR.GetString( "LE_V2_NotSupportedException_305" ) );
			}
		}

		#endregion Image

		#region OnMouseDown, OnMouseUp

		/// <summary>
		/// Remembers a left button press so that releasing it over the element toggles the row.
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
		/// Fixes an unfixed row and unfixes a fixed one: the row is added to or removed from the
		/// fixed rows of its collection.
		/// </summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( MouseButtons.Left == this.lastMouseDownButton )
			{
				this.lastMouseDownButton = MouseButtons.None;

				UltraGridRow row = this.Row;
				if ( null != row && null != row.ParentCollection && this.Rect.Contains( e.X, e.Y ) )
				{
					if ( IsFixed( row ) )
						row.ParentCollection.FixedRows.Remove( row );
					else
						row.ParentCollection.FixedRows.Add( row );

					return true;
				}
			}

			return base.OnMouseUp( e );
		}

		#endregion OnMouseDown, OnMouseUp
	}
}
