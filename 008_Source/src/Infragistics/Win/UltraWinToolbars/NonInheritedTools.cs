using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinToolbars
{


	// ToolsCollectionBase implements two set of IEnumerator, one of them enumerating over the
	// instance inherited tools and the other enumerating over both the inherited tools
	// and the instance tools. However this is problematic and inconsistent under certain
	// circumstances. Consider literal tools list that contains two buttons and a separator.
	// The instance could have a separator and two buttons whereas the root or super root
	// toolbars could have 3 items anywhere in the list. Every part of the ui we need to figure
	// out the coordinates of tools in the ui based on the definition of tools in the toolbar.
	// So we have to first take the inherited tools and then instance tools into account. When user
	// goes and drops new tools into the toolbar, they need to know exactly where they can drop which
	// means that we need a version of the list that only includes the inherited tools and a version
	// that includes the instance tools. The collections below establishes inherited tools only list
	// and quite a bit more functionality to make sorting the non, inherited behaviorally first and
	// then targetting a place for the new tools easier. Also the serialization code couldn't handle
	// the situation when a tool in the lists were inherited from different levels which we handle
	// in the process of updating the tools with the changes in appearances and such.


	/// <summary>
	/// NonInheritedTools (SharedProps.Tools and CustomProps.Tools) return an instance of 
	/// this type. This type provides corresponding methods (CopyTo, Count, this[]) which only
	/// pay attention to non-inherited tools. There may be inherited tools that we don't want
	/// to pay attention to and it's easier to just use this collection.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	public class NonInheritedTools : System.Collections.ICollection
	{
		#region Data

		private ToolsCollectionBase tools;

		private int cachedCount;
		private int cachedCountVersion = -1;

		#endregion // Data

		#region Constructors

		public NonInheritedTools( ToolsCollectionBase tools )
		{
			this.tools = tools;
		}

		#endregion // Constructors

		#region CopyTo

		public void CopyTo( Array array, int index )
		{
			for ( int i = 0, count = this.tools.Count; i < count; i++ )
			{
				ToolBase tool = this.tools[ i ];
				if ( !tool.IsInstanceInherited )
					array.SetValue( tool, index++ );
			}
		}

		#endregion // CopyTo

		#region Count

		public int Count
		{
			get
			{
				if ( this.cachedCountVersion != this.tools.Version )
				{
					this.cachedCount = 0;
					for ( int i = 0, count = this.tools.Count; i < count; i++ )
					{
						if ( !this.tools[ i ].IsInstanceInherited )
							this.cachedCount++;
					}
				}

				return this.cachedCount;
			}
		}

		#endregion // Count

		#region IsSynchronized

		public bool IsSynchronized
		{
			get { return this.tools.IsSynchronized; }
		}

		#endregion // IsSynchronized

		#region SyncRoot

		public object SyncRoot
		{
			get { return this.tools.SyncRoot; }
		}

		#endregion // SyncRoot

		#region GetEnumerator

		public IEnumerator GetEnumerator( )
		{
			return new NonInheritedToolEnumerator( this );
		}

		#endregion // GetEnumerator

		#region AddRange

		public void AddRange( ToolBase[] tools )
		{
			this.tools.AddRange( tools );
		}

		#endregion // AddRange

		#region Clear

		public void Clear( )
		{
			for ( int i = this.tools.Count - 1; i >= 0; i-- )
			{
				ToolBase tool = this.tools[ i ];
				if ( !tool.IsInstanceInherited )
					this.tools.RemoveAt( i );
			}
		} 

		#endregion // Clear

		#region this[int]

		public ToolBase this[ int index ]
		{
			get
			{
				for ( int i = 0, count = this.tools.Count; i < count; i++ )
				{
					ToolBase tool = this.tools[ i ];
					if ( !tool.IsInstanceInherited )
					{
						if ( 0 == index )
							return tool;

						index--;
					}
				}

				return null;			
			}
		}

		#endregion // this[int]

		#region NonInheritedToolEnumerator Class

		private class NonInheritedToolEnumerator : IEnumerator
		{
			#region Constructor
        
			public NonInheritedToolEnumerator( NonInheritedTools collection )
			{
				this.collection = collection;
				this.collectionVersion = this.collection.tools.Version;
			}

			#endregion Constructor
        
			#region Data
        
			private NonInheritedTools collection;
			private int collectionVersion;
			private int currentIndex = -1;

			#endregion Data

			#region Public Methods

			#region Current

			public object Current
			{
				get
				{
					Debug.Assert( this.collectionVersion == this.collection.tools.Version, "collection modified versions of as expected." );
					if ( this.currentIndex == -1 )
						return null;
					
					return this.collection[this.currentIndex];
				}
			}

			#endregion Current

			#region MoveNext

			public bool MoveNext( )
			{
				Debug.Assert( this.collectionVersion == this.collection.tools.Version, "collection modified versions of as expected." );

				if ( this.currentIndex < this.collection.Count - 1 )
				{
					this.currentIndex++;
					return true;
				}

				return false;
			}

			#endregion MoveNext

			#region Reset

			public void Reset( )
			{
				this.currentIndex = -1;
				this.collectionVersion = this.collection.tools.Version;   
			}

			#endregion Reset

			#endregion Public Methods

        } // End of NonInheritedToolEnumerator class

        #endregion Enumrator Class
    }
}
