using System;
using Infragistics.Shared;

using Collections = System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Collection of user-defined color categories.
	/// </summary>
	public class ColorCategoryCollection : DisposableObjectCollectionBase
	{
		private ApplicationStyleLibrary owner;

		internal ColorCategoryCollection(ApplicationStyleLibrary owner)
		{
			this.owner = owner;
		}

		#region ICollectionBase implementation

		/// <summary>
		/// Gets the initial capacity.
		/// </summary>
		protected override int InitialCapacity { get { return 3; } }

		/// <summary>
		/// Indicates whether this collection is read-only.
		/// </summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>
		/// Returns a string representation of this collection.
		/// </summary>
		/// <returns>String representation of the collection.</returns>
		public override string ToString()
		{
			return SR.GetString("CollectionCount", this.Count);
		}
		#endregion //ICollectionBase Implementation	
	
		#region Properties

		/// <summary>
		/// Gets the color category at the specified index.
		/// </summary>
		public ColorCategory this[int index]
		{
			get { return (ColorCategory)this.List[index]; }
		}

		/// <summary>
		/// Gets the color category with the specified name.
		/// </summary>
		public ColorCategory this[string name]
		{
			get 
			{
				int index = this.IndexOf( name );
				return this[index];
			}
		}

		internal ApplicationStyleLibrary Owner
		{
			get { return this.owner; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Creates a new color category with the specified name. 
		/// </summary>
		/// <param name="name">Name of the color category to add.</param>
		/// <returns>ColorCategory object which can be used to define the colors contained
		/// in this color category</returns>
		public ColorCategory Add(string name)
		{
			return Insert( this.Count, name );
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].Collection = null;
				this.Owner.Info.RemoveColorCategory( this[i].Name );
			}

			this.Owner.RefreshColorCategories();

			this.List.Clear();
		}

		/// <summary>
		/// Indicates whether a color category exists with the specified name.
		/// </summary>
		/// <param name="name">The name of the color category to check for.</param>
		/// <returns>True if a color category exists with the specified name</returns>
		public bool Exists(string name)
		{
			return ( IndexOf( name ) != -1 );
		}

        internal ColorCategory GetColorCategory( string infoColorCategory )
        {
			if ( infoColorCategory == "{None}" )
				return ColorCategory.None;

			if ( infoColorCategory == null ||
				 infoColorCategory.Length == 0 ||
				 infoColorCategory == "{Default}")
				return ColorCategory.Default;
			
			int index = this.IndexOf( infoColorCategory );

			if ( index >= 0 )
				return this[ index ];

			// no exact match; retrieve default color category
			//
			return ColorCategory.Default;
		}

		/// <summary>
		/// Gets the index an element.
		/// </summary>
		/// <param name="name">Color category to get index for</param>
		/// <returns>Index of specified element</returns>
		public int IndexOf(string name)
		{
			for( int i = 0, count = this.List.Count; i < count; i++ )
			{
				ColorCategory cc = this[i];
				
				if ( cc.Name == name )
					return i;
			}

			return -1;
		}

		internal void Initialize()
		{		
            // We need to track the current ColorCategory objects, so we don't unnessecarily
            // prolifferate them.

            Dictionary<string, ColorCategory> currentSettings = new Dictionary<string, ColorCategory>( );

            int count = this.Count;
            for (int i = 0; i < count; i++)
                currentSettings.Add( this[i].Name, this[i] );

            this.List.Clear();

            StyleLibraryInfo info = this.Owner.Info;
            
            if (info.ColorCategoryCount > 0)
            {
                string[] colorCategoryNames = info.GetColorCategoryNames();
                for (int i = 0; i < colorCategoryNames.Length; i++)
                {
                    string name                 = colorCategoryNames[i];
                    ColorCategory settings;

					if ( !currentSettings.TryGetValue( name, out settings ) )
                        this.List.Add( new ColorCategory( this, name ) );
                    else
                    {
                        currentSettings.Remove( name );
                        this.List.Add( settings );
                    }
                }
            }
			
			// Dispose the settings we don't need.
			// 
			foreach ( Collections.DictionaryEntry entry in (Collections.IDictionary)currentSettings )
			{
				ColorCategory colorCategory = entry.Value as ColorCategory;
				colorCategory.Dispose( );
			}
		}

		/// <summary>
		/// Inserts a new color category with the specified name at the specified index.
		/// </summary>
		/// <param name="index">Zero-based postion of the new color category.</param>
		/// <param name="name">Name of the color category to add.</param>
		/// <returns></returns>
		public ColorCategory Insert(int index, string name)
		{
			int currentIndex = this.IndexOf( name );

			if ( -1 != currentIndex )
			{
				string message = SR.GetString( "DuplicateApplicationStyleObjectName", "ColorCategory", name );
				throw new ArgumentException( message );
			}

			this.Owner.Info.AddColorCategory( name );

			ColorCategory cc = new ColorCategory( this, name );
			this.List.Insert( index, cc );

			return cc;
		}

		/// <summary>
		/// Moves the color category with the specified name up one position in the collection.
		/// </summary>
		/// <param name="name">Name of the color category to move.</param>
		public void MoveUp(string name)
		{
			int index = this.IndexOf( name );

			if ( index > 0 )
			{
				ColorCategory settings = this[ index ];
				this.List.RemoveAt( index );
				this.List.Insert( index - 1, settings);
			}
		}

		/// <summary>
		/// Moves the color category with the specified name down one position in the collection.
		/// </summary>
		/// <param name="name">Name of the color category to move.</param>
		public void MoveDown(string name)
		{
			int index = this.IndexOf( name );

			if (index < (this.Count - 1))
			{
				ColorCategory settings = this[ index ];
				this.List.RemoveAt( index );
				this.List.Insert(index + 1, settings);
			}
		}

		/// <summary>
		/// Removes the specified color category instance from the collection.
		/// </summary>
		/// <param name="colorCategory">Instance of color category to remove.</param>
		public void Remove(ColorCategory colorCategory)
		{
			int index = this.IndexOf( colorCategory );

			if ( index >= 0 )
				this.RemoveAt( index );
		}

		/// <summary>
		/// Removes the color category with the specified name from the collection.
		/// </summary>
		/// <param name="name">Name of the color category to remove.</param>
		public void Remove(string name)
		{
			int index = this.IndexOf( name );

			if ( index >= 0 )
				this.RemoveAt( index );
		}

		/// <summary>
		/// Removes the color category at the specified index from the collection.
		/// </summary>
		/// <param name="index">Index of the color category to remove.</param>
        public void RemoveAt( int index )
		{
            ColorCategory colorCategory = this[ index ];
            
            this.List.RemoveAt( index );
            colorCategory.Collection = null;

			this.Owner.Info.RemoveColorCategory( colorCategory.Name );
            this.Owner.RefreshColorCategories();
		}
		#endregion //Methods	
	
	}
}
