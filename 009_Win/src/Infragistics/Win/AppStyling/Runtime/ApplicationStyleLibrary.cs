// Written for the build: the style library object the runtime style settings (style sets, styles,
// states, resources, color categories) belong to, and the base class of the keyed style settings.
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
#endregion // Using directives

namespace Infragistics.Win.AppStyling.Runtime
{
	#region Class ApplicationStyleLibrary

	/// <summary>
	/// An application style library: its style sets, resources and color categories, kept in step
	/// with the <see cref="StyleLibraryInfo"/> they edit.
	/// </summary>
	public class ApplicationStyleLibrary
	{
		#region Member Variables

		private StyleLibraryInfo				info;
		private List<StyleSetSettings>			styleSets;
		private ResourceSettingsCollection		resources;
		private ColorCategoryCollection			colorCategories;

		#endregion // Member Variables

		#region Constructor

		internal ApplicationStyleLibrary( StyleLibraryInfo info )
		{
			if ( info == null )
				throw new ArgumentNullException( "info" );

			this.info = info;
		}

		#endregion // Constructor

		#region Properties

		internal StyleLibraryInfo Info
		{
			get { return this.info; }
		}

		/// <summary>
		/// Returns the style sets of the library.
		/// </summary>
		public List<StyleSetSettings> StyleSets
		{
			get
			{
				if ( this.styleSets == null )
				{
					this.styleSets = new List<StyleSetSettings>( this.info.StyleSetCount );

					for ( int i = 0, count = this.info.StyleSetCount; i < count; i++ )
						this.styleSets.Add( new StyleSetSettings( this, this.info.GetStyleSet( i ) ) );
				}

				return this.styleSets;
			}
		}

		/// <summary>
		/// Returns the resources of the library.
		/// </summary>
		public ResourceSettingsCollection Resources
		{
			get
			{
				if ( this.resources == null )
				{
					this.resources = new ResourceSettingsCollection( this );
					this.resources.Initialize( );
				}

				return this.resources;
			}
		}

		/// <summary>
		/// Returns the color categories of the library.
		/// </summary>
		public ColorCategoryCollection ColorCategories
		{
			get
			{
				if ( this.colorCategories == null )
				{
					this.colorCategories = new ColorCategoryCollection( this );
					this.colorCategories.Initialize( );
				}

				return this.colorCategories;
			}
		}

		#endregion // Properties

		#region Methods

		// Called after a color category was added or removed: the resources pick up the category
		// objects that now stand for the names they hold.
		internal void RefreshColorCategories( )
		{
			if ( this.resources == null )
				return;

			for ( int i = 0, count = this.resources.Count; i < count; i++ )
				this.resources[ i ].InitializeColorCategory( );
		}

		// Called before a resource takes a new name: renames it in the library and in every state using it.
		internal void OnResourceRenaming( ResourceSettings resource, string newName )
		{
			this.info.RenameResource( resource.Name, newName );
		}

		// Called before a resource is removed: removes it from the library and from every state using it.
		internal void OnResourceRemoving( ResourceSettings resource )
		{
			this.info.RemoveResource( resource.Name );
		}

		#endregion // Methods
	}

	#endregion // Class ApplicationStyleLibrary

	#region Class KeyedStyleSettingsBase

	/// <summary>
	/// Base class of the keyed settings of a style set. Its type descriptor leaves out the properties
	/// the derived class does not support.
	/// </summary>
	public abstract class KeyedStyleSettingsBase : KeyedSubObjectBase, ICustomTypeDescriptor
	{
		#region Member Variables

		private StyleSetSettings owner;

		#endregion // Member Variables

		#region Constructor

		internal KeyedStyleSettingsBase( StyleSetSettings owner, string key ) : base( key )
		{
			this.owner = owner;
		}

		#endregion // Constructor

		#region Owner

		/// <summary>
		/// Returns the style set the settings belong to.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public StyleSetSettings Owner
		{
			get { return this.owner; }
		}

		#endregion // Owner

		#region ShouldIncludeProperty

		internal virtual bool ShouldIncludeProperty( PropertyDescriptor propertyDescriptor, Attribute[] attributes )
		{
			return true;
		}

		private PropertyDescriptorCollection GetFilteredProperties( PropertyDescriptorCollection properties, Attribute[] attributes )
		{
			List<PropertyDescriptor> list = new List<PropertyDescriptor>( properties.Count );

			foreach ( PropertyDescriptor property in properties )
			{
				if ( this.ShouldIncludeProperty( property, attributes ) )
					list.Add( property );
			}

			return new PropertyDescriptorCollection( list.ToArray( ) );
		}

		#endregion // ShouldIncludeProperty

		#region ICustomTypeDescriptor Members

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties( Attribute[] attributes )
		{
			return this.GetFilteredProperties( TypeDescriptor.GetProperties( this, attributes, true ), attributes );
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties( )
		{
			return this.GetFilteredProperties( TypeDescriptor.GetProperties( this, true ), null );
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes( )
		{
			return TypeDescriptor.GetAttributes( this, true );
		}

		string ICustomTypeDescriptor.GetClassName( )
		{
			return TypeDescriptor.GetClassName( this, true );
		}

		string ICustomTypeDescriptor.GetComponentName( )
		{
			return TypeDescriptor.GetComponentName( this, true );
		}

		TypeConverter ICustomTypeDescriptor.GetConverter( )
		{
			return TypeDescriptor.GetConverter( this, true );
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent( )
		{
			return TypeDescriptor.GetDefaultEvent( this, true );
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty( )
		{
			return TypeDescriptor.GetDefaultProperty( this, true );
		}

		object ICustomTypeDescriptor.GetEditor( Type editorBaseType )
		{
			return TypeDescriptor.GetEditor( this, editorBaseType, true );
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents( Attribute[] attributes )
		{
			return TypeDescriptor.GetEvents( this, attributes, true );
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents( )
		{
			return TypeDescriptor.GetEvents( this, true );
		}

		object ICustomTypeDescriptor.GetPropertyOwner( PropertyDescriptor pd )
		{
			return this;
		}

		#endregion // ICustomTypeDescriptor Members
	}

	#endregion // Class KeyedStyleSettingsBase
}
