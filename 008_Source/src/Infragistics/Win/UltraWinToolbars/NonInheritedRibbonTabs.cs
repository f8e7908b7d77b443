// NonInheritedRibbonTabs: written from its caller (Ribbon.NonInheritedRibbonTabs) after the pattern of
// NonInheritedContextualTabGroups: the tabs of a ribbon that were not inherited from a base form.
namespace Infragistics.Win.UltraWinToolbars
{
	#region NonInheritedRibbonTabs class

	/// <summary>
	/// The tabs of a <see cref="Ribbon"/> that are not inherited.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class NonInheritedRibbonTabs
	{
		private RibbonTabCollection tabs;

		/// <summary>
		/// Creates the view over the specified tabs.
		/// </summary>
		/// <param name="tabs">The tabs of the ribbon.</param>
		public NonInheritedRibbonTabs( RibbonTabCollection tabs )
		{
			this.tabs = tabs;
		}

		/// <summary>
		/// Returns the number of tabs that are not inherited.
		/// </summary>
		public int Count
		{
			get
			{
				int count = 0;

				for ( int i = 0, tabCount = this.tabs.Count; i < tabCount; i++ )
				{
					if ( !this.tabs[i].Inherited )
						count++;
				}

				return count;
			}
		}

		/// <summary>
		/// Removes the tabs that are not inherited.
		/// </summary>
		public void Clear()
		{
			for ( int i = this.tabs.Count - 1; i >= 0; i-- )
			{
				if ( !this.tabs[i].Inherited )
					this.tabs.RemoveAt( i );
			}
		}
	}

	#endregion // NonInheritedRibbonTabs class
}
