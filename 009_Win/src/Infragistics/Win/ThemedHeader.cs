using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	#region ThemedHeader class

	/// <summary>
	/// A class which represents themed HEADER and its methods for drawing its various parts.
	/// </summary>
	public class ThemedHeader : ThemeItemBase
	{
		/// <summary>
		/// An enumeration that specifies the part of the header to draw.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Used by the <see cref="DrawHeaderItem(ThemedHeader.HeaderItemType, ref UIElementDrawParams, Rectangle, Rectangle, UIElementButtonState)"/> method.
		/// </para>
		/// </remarks>
		public enum HeaderItemType 
		{
			/// <summary>Specifies a part that's drawn as a rectangle.</summary>
			HeaderItem = 0,

			/// <summary>Specifies a part that's drawn as a partial rectangle with the left side missing.</summary>
			HeaderItemLeft = 1,

			/// <summary>Specifies a part that's drawn as a partial rectangle with the right side missing.</summary>
			HeaderItemRight = 2,

			/// <summary>Specifies a part that's drawn as a rectangle (same as HeaderItem).</summary>
			Normal = HeaderItem,

			/// <summary>Specifies a part that's drawn without the separator on its right side.</summary>
			SortedNoSeparators = 3
		};


		internal ThemedHeader( ) : base( "HEADER" ) { }

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if VisualStyleRenderer.IsSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="type"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="state"></param>
		public bool DrawHeaderItem(ThemedHeader.HeaderItemType type, 
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState state)
		{
			int partId;
			if (type == ThemedHeader.HeaderItemType.HeaderItem)
				partId = 1; // HP_HEADERITEM
			else if (type == ThemedHeader.HeaderItemType.HeaderItemLeft)
				partId = 2; // HP_HEADERITEMLEFT
			else
				partId = 3; // HP_HEADERITEMRIGHT

			int stateId = 0;

			if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				stateId = 3; // HIS_PRESSED
			else if ((state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				stateId = 2; // HIS_HOT
			else
				stateId = 1; // HIS_NORMAL

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if VisualStyleRenderer.IsSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="up"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		public bool DrawSortArrow(bool up, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int partId = 4; // HP_HEADERSORTARROW
			int stateId = up ? 1 /* HSAS_SORTEDUP */ : 2 /* HSAS_SORTEDDOWN */;

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}
	}
	#endregion // ThemedHeader class
}
