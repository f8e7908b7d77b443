#region Using directives

using System;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The sections a mask is parsed into (see <see cref="InputMaskParser"/>), in the order of the mask.
	/// </summary>
	public class SectionsCollection : SubObjectsCollectionBase
	{
		#region Member Variables

		private MaskInfo maskInfo;
		private SectionBase[] cachedArray;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates an empty collection.
		/// </summary>
		public SectionsCollection( )
		{
		}

		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		/// <summary>
		/// Returns true: sections are only added by the parser.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Passes the changes of the sections on as a change of the Sections.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo info )
		{
			this.NotifyPropChange( PropertyIds.Sections, info );
		}

		/// <summary>
		/// Unhooks and releases the sections.
		/// </summary>
		protected override void OnDispose( )
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.cachedArray = null;
			this.InternalClear( );

			base.OnDispose( );
		}

		#endregion // Base Class Overrides

		#region Indexer

		/// <summary>
		/// Returns the section at the index.
		/// </summary>
		public SectionBase this[ int index ]
		{
			get
			{
				if ( null == this.cachedArray )
					this.cachedArray = (SectionBase[])this.List.ToArray( typeof( SectionBase ) );

				return this.cachedArray[ index ];
			}
		}

		#endregion // Indexer

		#region Properties

		/// <summary>
		/// Returns the mask info the sections belong to (null for sections that are only cached).
		/// </summary>
		internal MaskInfo MaskInfo
		{
			get { return this.maskInfo; }
		}

		/// <summary>
		/// Returns the editor of the mask info.
		/// </summary>
		internal EditorWithMask MaskedEdit
		{
			get { return null != this.maskInfo ? this.maskInfo.MaskEditor : null; }
		}

		/// <summary>
		/// Returns true if the mask has an hour, minute, second or AM/PM section.
		/// </summary>
		internal bool HasTimePortion
		{
			get
			{
				for ( int i = 0, count = this.Count; i < count; i++ )
				{
					if ( this[i].IsTimeSection )
						return true;
				}

				return false;
			}
		}

		#endregion // Properties

		#region Methods

		internal void Add( SectionBase section )
		{
			this.cachedArray = null;
			section.InitSectionsCollection( this );
			this.InternalAdd( section );
			section.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Returns the index of the section, or -1.
		/// </summary>
		public int IndexOf( SectionBase section )
		{
			return this.List.IndexOf( section );
		}

		// Binds the sections to the mask info whose editor shows them.
		internal void Initialize( MaskInfo maskInfo )
		{
			this.maskInfo = maskInfo;
		}

		// The number of plain number sections ("nnn") of the mask.
		internal int GetNumberSectionCount( )
		{
			int numberSections = 0;

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				if ( typeof( NumberSection ) == this[i].GetType( ) )
					numberSections++;
			}

			return numberSections;
		}

		// Returns a copy of the sections, their settings and their text, bound to the mask info.
		internal SectionsCollection InternalClone( MaskInfo maskInfo )
		{
			SectionsCollection clone = new SectionsCollection( );
			clone.maskInfo = maskInfo;

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				SectionBase section = this[i];
				SectionBase sectionClone = section.InternalClone( clone );

				// Sections that create their display chars in their constructor keep those, so the chars
				// (settings and text) are copied over.
				DisplayCharsCollection chars = section.DisplayChars;
				DisplayCharsCollection cloneChars = sectionClone.DisplayChars;

				for ( int j = 0, charCount = Math.Min( chars.Count, cloneChars.Count ); j < charCount; j++ )
				{
					if ( chars[j] != cloneChars[j] && chars[j].GetType( ) == cloneChars[j].GetType( ) )
						chars[j].InternalCopy( cloneChars[j] );
				}

				clone.Add( sectionClone );
			}

			return clone;
		}

		/// <summary>
		/// Returns a copy of the sections with their text, bound to the same mask info.
		/// </summary>
		public SectionsCollection Clone( )
		{
			return this.InternalClone( this.maskInfo );
		}

		#endregion // Methods
	}
}
