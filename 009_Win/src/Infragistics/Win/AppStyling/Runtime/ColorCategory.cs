using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Represents a color category used to categorize <see cref="StyleInstance"/> objects.
	/// </summary>
	public class ColorCategory : Infragistics.Shared.DisposableObject
	{
		private const string NoneName = "{None}"; 
		private const string DefaultName = "{Default}"; 
		
		private string name;
		private static readonly ColorCategory noneInstance;
		private static readonly ColorCategory defaultInstance;
		private ColorCategoryCollection collection;

		static ColorCategory()
		{
			noneInstance = new ColorCategory( NoneName );
			defaultInstance = new ColorCategory( DefaultName );
		}

		/// <summary>
		/// Creates a ColorCategory object for the None or Default instance.
		/// </summary>
		private ColorCategory(string name)
		{
			this.name = name;
		}

		internal ColorCategory(ColorCategoryCollection collection, string name)
		{
			this.collection = collection;
			this.Name = name;
		}

		/// <summary>
		/// Returns the parent collection of which this color category is a member.
		/// </summary>
		internal ColorCategoryCollection Collection { get { return this.collection; } set { this.collection = value; } }

		/// <summary>
		/// Returns the global 'Default' instance of <see cref="ColorCategory"/>.
		/// </summary>
		public static ColorCategory Default { get { return defaultInstance; } }

		/// <summary>
		/// Returns a boolean indicating whether this color category represents the global 'None' instance of <see cref="ColorCategory"/>.
		/// </summary>
		[Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsNone
		{
			get { return this == noneInstance; }
		}

		/// <summary>
		/// Returns a boolean indicating whether this color category represents the global 'Default' instance of <see cref="ColorCategory"/>.
		/// </summary>
		[Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsDefault
		{
			get { return this == defaultInstance; }
		}


		/// <summary>
        /// Returns or sets the category name.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set
			{
				if ( null == value )
					value = string.Empty;

                if ( null != noneInstance && noneInstance.name == value && noneInstance != this )
                {
                    throw new System.ArgumentException( SR.GetString( "ColorCategoryNameReserved" ) );
                }
                if ( null != defaultInstance && defaultInstance.name == value && defaultInstance != this )
                {
                    throw new System.ArgumentException( SR.GetString( "ColorCategoryNameReserved" ) );
                }
                if ( null != noneInstance && noneInstance == this )
                {
                    throw new System.InvalidOperationException( SR.GetString( "ColorCategoryNotModifiable" ) );
                }
                if ( null != defaultInstance && defaultInstance == this )
                {
                    throw new System.InvalidOperationException( SR.GetString( "ColorCategoryNotModifiable" ) );
                }

                if ( null == this.collection && null != defaultInstance && null != noneInstance )
                    throw new System.InvalidOperationException();

                if ( null == this.name )
                {
                    //  Inital call into setter.
                    StyleLibraryInfo.ValidateColorCategoryName( value, true );
                }
                else
                {
					this.Collection.Owner.Info.RenameColorCategory(this.name, value);
				}

				this.name = value;
			}
		}

		/// <summary>
		/// Returns the global <see cref="ColorCategory"/> instance defining that no color category has been specified.
		/// </summary>
		public static ColorCategory None { get { return noneInstance; } }

		/// <summary>
		/// Returns a boolean indicating whether this color category represents the specified color category.  Takes into account the None and Default instances.
		/// </summary>
		internal bool IsSameColorCategory( string colorCategory, ApplicationStyleLibrary library )
		{
			if ( this.IsNone )
				return this.name == colorCategory;
			
			if ( this.IsDefault )
			{
				if ( null != colorCategory && colorCategory.Length > 0 )
					return colorCategory == DefaultName;

				return true;
			}

			return this.name == colorCategory && null != this.Collection && this.Collection.Owner == library;
		}



		#region OnDispose

		/// <summary>
		/// Called when [dispose].
		/// </summary>
		protected override void OnDispose()
		{
			// nothing to do
		}

		#endregion // OnDispose
	}
}
