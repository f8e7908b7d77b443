/*
 * Lists the row selector header styles; Default is 0, so an unset value means Default.
 */
namespace Infragistics.Win.UltraWinGrid
{
	public enum RowSelectorHeaderStyle
	{
		Default = 0,
		None = 1,
		ExtendFirstColumn = 2,
		SeparateElement = 3,
		ColumnChooserButton = 4,
		ColumnChooserButtonFixedSize = 5,
		ColumnChooserButtonEdge = 6,
		ColumnChooserButtonWithSync = 7,
		TextAndPicture = 8
	}
}
