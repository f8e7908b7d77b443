#region Using directives

using System;
using System.Collections.Generic;

#endregion	// Using directives

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The path of an <see cref="UltraNavigationBar"/>: its root location, the locations between, and its
	/// selected location, in that order.
	/// </summary>
	internal class NavigationBarSelectedLocationsCollection
	{
		#region Member Variables

		private UltraNavigationBar navigationBar;
		private List<UltraNavigationBarLocation> path;

		#endregion // Member Variables

		#region Constructor

		internal NavigationBarSelectedLocationsCollection( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The number of locations in the path.
		/// </summary>
		internal int Count
		{
			get { return this.Path.Count; }
		}

		/// <summary>
		/// The location at the given level of the path; 0 is the root location.
		/// </summary>
		internal UltraNavigationBarLocation this[ int index ]
		{
			get { return this.Path[ index ]; }
		}

		private List<UltraNavigationBarLocation> Path
		{
			get
			{
				if ( this.path == null )
				{
					List<UltraNavigationBarLocation> list = new List<UltraNavigationBarLocation>( );
					UltraNavigationBarLocation root = this.navigationBar.RootLocation;

					for ( UltraNavigationBarLocation location = this.navigationBar.SelectedLocation;
						location != null; location = location.Parent )
					{
						list.Insert( 0, location );
					}

					// A path that does not lead to the root location (the selected location was removed)
					// falls back to the root location.
					if ( list.Count == 0 || list[ 0 ] != root )
					{
						list.Clear( );
						list.Add( root );
					}

					this.path = list;
				}

				return this.path;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns the location of the path that is a child of the given location, or null when the given
		/// location is the selected location or not in the path.
		/// </summary>
		internal UltraNavigationBarLocation GetSelectedLocation( UltraNavigationBarLocation parentLocation )
		{
			List<UltraNavigationBarLocation> list = this.Path;
			int index = list.IndexOf( parentLocation );

			return index >= 0 && index + 1 < list.Count ? list[ index + 1 ] : null;
		}

		/// <summary>
		/// Returns true if the location is in the path.
		/// </summary>
		internal bool IsSelected( UltraNavigationBarLocation location )
		{
			return location != null && this.Path.Contains( location );
		}

		/// <summary>
		/// Forgets the path; it is built again from the selected location when next used.
		/// </summary>
		internal void Reset()
		{
			this.path = null;
		}

		/// <summary>
		/// Selects the last location of the path before the first one that was hidden, so that the path
		/// only holds visible locations.
		/// </summary>
		internal void VerifyForVisibility()
		{
			List<UltraNavigationBarLocation> list = this.Path;

			for ( int i = 1; i < list.Count; i++ )
			{
				if ( !list[ i ].Visible )
				{
					this.navigationBar.SetSelectedLocationHelper( list[ i - 1 ], SelectedLocationChangeKind.Programmatic, true, true );
					return;
				}
			}
		}

		#endregion // Methods
	}
}
