namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The data type a chaptered column reports: the column stands for a child band, its cells
	/// hold that band's rows and no editor edits them. Only used through typeof.
	/// </summary>
	internal sealed class ChapteredColumnType
	{
		private ChapteredColumnType( )
		{
		}
	}
}
