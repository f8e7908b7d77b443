using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The position of the physical page being printed among the logical pages: x counts the pages across
	/// the width of the grid, y the logical pages down.
	/// </summary>
	internal class Page
	{
		internal int x;
		internal int y;

		internal Page( int x, int y )
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Goes back to the first page.
		/// </summary>
		internal void Reset()
		{
			this.x = 0;
			this.y = 0;
		}
	}
}
