/*
 * Holds an in-memory style library and reads and writes it as a "styleLibrary" XML document. The
 * library has ordered style sets with a name index, named resources, color category names, a
 * component-to-style-set map, metadata and two library-wide color settings. Loading goes through
 * the stream constructor into Import, which fills the collections from XML and then repairs or
 * rejects circular BasedOn chains and an unknown default style set. Renames and removals of
 * resources, color categories and style sets are pushed to every style set and resource that
 * refers to them by name. Resources can be copied between libraries or pasted from the clipboard,
 * always under a name made unique by GetClipboardName. StyleInfoBase is the abstract base for
 * items that decide per category whether to be saved and are written under a name supplied by
 * their owner.
 */
namespace Infragistics.Win.AppStyling
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Text;
	using System.Xml;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win.AppStyling.Runtime;
	using Infragistics.Win;

	#region StyleLibraryInfo Class

	/// <summary>
	/// Used to hold the distinct collections of styles, resources... for 
	/// a specified StyleLibrary.
	/// </summary>
	internal class StyleLibraryInfo : IDisposable
	{
		#region Constants

		/// <summary>
		/// Reserved color category names: GetColorCategoryNameException rejects them, and Import
		/// skips colorCategory elements carrying either value instead of adding or rejecting them.
		/// </summary>
		internal const string ColorCategoryNone = "{None}";
		internal const string ColorCategoryDefault = "{Default}";
		#endregion Constants
	
		#region Internal Constructors

		#region StyleLibraryInfo

		/// <summary>
		/// Creates an instance of the StyleLibraryInfo class.
		/// </summary>
		internal StyleLibraryInfo( )
		{
			// The value cache used by StoreValue is the only collection created here; the others
			// are built on first use through their properties.
			objectValueTable = StyleUtilities.CreateHashtable<object, object>(10);
		}

		/// <summary>
		/// Loads every category from the stream; ImportResources uses the private overload below to
		/// load resources only.
		/// </summary>
		internal StyleLibraryInfo( System.IO.Stream stream, StyleLoadOption loadOption ) : this( stream, loadOption, Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories.All )
		{
		}
		/// <summary>
		/// Chaining to the parameterless constructor makes sure the value cache exists before
		/// Import runs.
		/// </summary>
		private StyleLibraryInfo( System.IO.Stream stream, StyleLoadOption loadOption, Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories categories ) : this( )
		{
			// Disposing the BufferedStream in the finally block also closes the caller's stream,
			// whether Import succeeds or throws.
			BufferedStream bs = new BufferedStream( stream );
			try
			{
				XmlTextReader reader = new XmlTextReader( bs );
				// With no resolver the reader does not fetch external resources referenced from
				// the document, such as DTDs.
				reader.XmlResolver = null;
				Import( reader, loadOption, categories );
			}
			finally
			{
				if ( bs != null )
					bs.Dispose( );
			}
		}
		#endregion StyleLibraryInfo

		#endregion Internal Constructors

		#region Private/Internal Properties

		#region ColorCategories

		/// <summary>
		/// Created on first access like the other collection properties; methods that only need to
		/// test for contents check the backing field first, so they do not allocate an empty
		/// collection.
		/// </summary>
		private IGStringCollection ColorCategories
		{
			get
			{
				if ( null == this.colorCategories )
					this.colorCategories = new IGStringCollection( 3 );

				return this.colorCategories;
			}
		}
		#endregion //ColorCategories
		
		#region StyleSets

		/// <summary>
		/// Keeps style sets in insertion order for index access and save order; StyleSetsTable
		/// indexes the same objects by name. Adds and removes update both, and renames re-key only
		/// the table.
		/// </summary>
		private List<StyleSetInfo> StyleSets
		{
			get 
			{
				if ( null == this.styleSets )
					this.styleSets = new List<StyleSetInfo>( 3 );

				return this.styleSets; 
			}
		}

		#endregion //StyleSets

		#region StyleSetsTable

		private StyleUtilities.StyleHashtable<string, StyleSetInfo> StyleSetsTable
		{
			get
			{
				if ( null == this.styleSetsTable )
					this.styleSetsTable = StyleUtilities.CreateHashtable<string, StyleSetInfo>();

				return this.styleSetsTable;
			}
		}
		#endregion //StyleSetsTable

		#region Resources
		private StyleUtilities.StyleHashtable<string, ResourceInfo> Resources
		{
			get
			{
				if ( null == resourceTable )
					resourceTable = StyleUtilities.CreateHashtable<string, ResourceInfo>();

				return resourceTable;
			}
		}
		#endregion Resources

		#region StyleSetTargetComponents

		/// <summary>
		/// Maps a component role name to the name of the one style set that targets it.
		/// </summary>
		private StyleUtilities.StyleHashtable<string, string> StyleSetTargetComponents
		{
			get
			{
				if ( null == this.styleSetTargetCompTable )
					this.styleSetTargetCompTable = StyleUtilities.CreateHashtable<string, string>();

				return this.styleSetTargetCompTable;
			}
		}
		#endregion //StyleSetTargetComponents

		#region DefaultStyleSet

		internal string DefaultStyleSet
		{
			get { return this.defaultStyleSet; }
			// An empty string is turned into null, and a name that is not an existing style set
			// throws, so the style set must be added first. Import writes the field directly
			// because the styleSets attribute is read before its child style sets, and it checks
			// the name once loading ends.
			set
			{
				if ( value != null )
				{
					if ( value.Length == 0 )
						value = null;
					else if ( !this.HasStyleSet( value ) )
						throw new System.InvalidOperationException( SR.GetString("InvalidDefaultStyleSet", value ) );
				}

				this.defaultStyleSet = value;
			}
		}

		#endregion DefaultStyleSet

		#region ColorCategoryCount

		internal int ColorCategoryCount
		{
			get { return this.ColorCategories.Count; }
		}
		#endregion ColorCategoryCount

		#region MetaData

		internal StyleLibraryMetadata MetaData
		{
			get
			{
				if ( null == this.metaData )
					this.metaData = new StyleLibraryMetadata( );

				return this.metaData;
			}
		}
		#endregion MetaData

		#region Office2007ColorScheme
		internal Office2007ColorScheme Office2007ColorScheme
		{
			get { return this.office2007ColorScheme; }
			set { this.office2007ColorScheme = value; }
		}
		#endregion Office2007ColorScheme

		#region Office2007CustomBlendColor
		/// <summary>
		/// Backed by an object field so that null can mean "not set"; the getter then returns
		/// Color.Empty. Setting Color.Empty stores a boxed Color rather than null, so Save will
		/// still write the attribute.
		/// </summary>
		internal Color Office2007CustomBlendColor
		{
			get
			{
				if ( this.office2007CustomBlendColor is Color )
					return (Color)this.office2007CustomBlendColor;

				return Color.Empty;
			}
			set { this.office2007CustomBlendColor = value; }
		}
		#endregion Office2007CustomBlendColor

		#region StyleSetCount

		internal int StyleSetCount
		{
			get { return this.StyleSets.Count; }
		}
		#endregion StyleSetCount

		#region ResourceCount
		internal int ResourceCount
		{
			get { return this.Resources.Count; }
		}
		#endregion ResourceCount

		#endregion Private/Internal Properties

		#region Private/Internal Methods

		#region AddColorCategory

		internal string AddColorCategory( string name )
		{
			// The duplicate test reads only the field, so the first call does not allocate just to
			// check. Empty or reserved names are rejected afterwards by ValidateColorCategoryName.
			if ( this.colorCategories != null && this.colorCategories.Contains( name ) )
				throw new System.InvalidOperationException( SR.GetString("DuplicateApplicationStyleObjectName", "ColorCategory", name ) );

			StyleLibraryInfo.ValidateColorCategoryName( name, true );

			this.ColorCategories.Add( name );

			return name;
		}
		#endregion AddColorCategory

		#region AddStyleSet
		internal StyleSetInfo AddStyleSet( string name )
		{
			// A null name passes this test because HasStyleSet returns false for null, and it is
			// then rejected by the empty-name check.
			if ( this.HasStyleSet( name ) )
				throw new System.ArgumentException( );

			if ( name == null || name.Length == 0 )
				throw new System.InvalidOperationException( SR.GetString("EmptyStyleSetNameNotAllowed") );

			StyleSetInfo styleSet = new StyleSetInfo( this, name );
			this.StyleSets.Add( styleSet );

			this.StyleSetsTable[ name ] = styleSet;

			return styleSet;
		}
		#endregion AddStyleSet

		#region AddResource
		internal ResourceInfo AddResource( string name )
		{
			// ValidateResourceName throws for null, empty or already used names, so Add never
			// meets a duplicate key here.
			this.ValidateResourceName( name );

			ResourceInfo resource = new ResourceInfo( this );
			this.Resources.Add( name, resource );

			return resource;
		}
		#endregion AddResource

		#region AddTargetComponent
		internal void AddTargetComponent( string styleSet, string component )
		{
			string existingComponent;

			// A component may be targeted by only one style set; if it is already mapped to a
			// different style set, an InvalidOperationException is raised.
			if ( this.StyleSetTargetComponents.TryGetValue( component, out existingComponent ) && existingComponent != styleSet )
				throw new System.InvalidOperationException( SR.GetString("ComponentTargetedByAnotherStyleSet", component, styleSet ) );
				
			this.StyleSetTargetComponents.Add( component, styleSet );
		}
		#endregion AddTargetComponent

		#region CanPasteResource
		internal static bool CanPasteResource( )
		{
			// Any exception from clipboard access, for example when the clipboard cannot be
			// opened, is reported as false rather than thrown.
			try
			{
				IDataObject data = Clipboard.GetDataObject( );
				// "AppStyling Resource" is the clipboard format name under which PasteResource
				// looks for serialized resource XML.
				System.Windows.Forms.DataFormats.Format format = System.Windows.Forms.DataFormats.GetFormat( "AppStyling Resource" );

                return null != data && data.GetDataPresent(format.Name);

            }
            catch (Exception)
            {
				return false;
			}
		}
		#endregion CanPasteResource

		#region CanUseBasedOn

		/// <summary>
		/// Follows the BasedOn chain from newBasedOn until a name does not resolve; reaching
		/// styleSet itself means the change would form a cycle. Example: with A based on B and B
		/// based on nothing, setting B's BasedOn to "A" walks to A, then to B, finds B and returns
		/// false. A null or unknown newBasedOn returns true at once.
		/// </summary>
		internal bool CanUseBasedOn( StyleSetInfo styleSet, string newBasedOn )
		{
			string basedOn = newBasedOn;

			StyleSetInfo basedOnStyleSetNew;

			while ( this.TryGetStyleSet( basedOn, out basedOnStyleSetNew ) )
			{
				// if we have looped back around to use thes tyleSet, then we have a
				// circular reference
				if ( basedOnStyleSetNew == styleSet )
					return false;

				basedOn = basedOnStyleSetNew.BasedOn;
			}
			return true;

		}
		#endregion CanUseBasedOn

		#region ClearCachedObjects

		/// <summary>
		/// Empties the cache filled by StoreValue, so values stored afterwards start new shared
		/// instances.
		/// </summary>
		internal void ClearCachedObjects( )
		{
			if ( null != this.objectValueTable )
				this.objectValueTable.Clear( );
		}
		#endregion ClearCachedObjects

		#region ClearResources

		internal void ClearResources( )
		{
			if ( null != this.resourceTable )
				this.Resources.Clear();

			// After the table is emptied, each style set receives OnResourceRemoved with a null
			// name, since no single resource name applies.
			int count = this.StyleSetCount;

			for ( int i = 0; i < count; i++ )
			{
				StyleSetInfo styleSet = this.GetStyleSet( i );
				styleSet.OnResourceRemoved( null );
			}
		}
		#endregion ClearResources

		#region Clone
		
		/// <summary>
		/// Builds a new library whose style sets and resources are cloned against the copy, so they
		/// belong to the new owner, with style set order and names kept. Color categories are
		/// copied, but the target component table is shared by reference, so later additions or
		/// removals through either library show in both. The default style set name, metadata and
		/// value cache are not carried over by this method.
		/// </summary>
		internal StyleLibraryInfo Clone( )
		{
			StyleLibraryInfo slInfo = new StyleLibraryInfo( );

			if ( null != this.styleSets )
			{
				for ( int i = 0, count = this.styleSets.Count; i < count; i++ )
				{
					StyleSetInfo styleSetInfo = this.styleSets[ i ];
					StyleSetInfo clone = styleSetInfo.Clone( slInfo );
					slInfo.StyleSets.Add( clone );
					slInfo.StyleSetsTable.Add( clone.Name, clone );
				}
			}

			if ( null != this.resourceTable )
			{
				IDictionaryEnumerator enumerator = GetResourceEnumerator( );
				while ( enumerator.MoveNext( ) )
				{
					string key = (string)enumerator.Key;
					ResourceInfo val = (ResourceInfo)enumerator.Value;
					slInfo.Resources.Add( key, val.Clone( slInfo ) );
				}
			}

			// We don't modify existing style sets so we can just reference the same table.
			//
			if ( null != this.styleSetTargetCompTable )
				slInfo.styleSetTargetCompTable = this.styleSetTargetCompTable;

			if ( null != this.colorCategories )
				slInfo.colorCategories = (IGStringCollection)this.colorCategories.Clone( );

			slInfo.office2007ColorScheme = this.office2007ColorScheme;
			slInfo.office2007CustomBlendColor = this.office2007CustomBlendColor;

			return slInfo;
		}
		#endregion Clone

		#region CopyResource

		internal string CopyResource( string resourceName )
		{
			// Copies a resource within this library; because the source name is already taken, the
			// copy always gets a different, unique name.
			return StyleLibraryInfo.CopyResource( this, this, resourceName );
		}

		internal static string CopyResource( StyleLibraryInfo srcLibrary, StyleLibraryInfo destLibrary, string resourceName )
		{
			ResourceInfo resource = srcLibrary.GetResource( resourceName );
			return StyleLibraryInfo.CopyResource( resource, resourceName, destLibrary );
		}

		/// <summary>
		/// The copy is a new ResourceInfo owned by destLibrary and initialized from all render and
		/// cursor appearance properties of the source. A missing source throws
		/// InvalidOperationException and an empty name throws ArgumentNullException. The returned
		/// name is the one actually used, which differs from resourceName whenever destLibrary
		/// already has that name.
		/// </summary>
		private static string CopyResource( ResourceInfo resource, string resourceName, StyleLibraryInfo destLibrary )
		{
			if ( resource == null )
				throw new System.InvalidOperationException( SR.GetString("ResourceDoesNotExist", resourceName ) );

			if ( resourceName == null || resourceName.Length == 0 )
				throw new System.ArgumentNullException( SR.GetString("EmptyResourceNameNotAllowed") );

			ResourceInfo newResource = new ResourceInfo( destLibrary );

			if ( null != resource )
				newResource.InitializeFrom( resource, AppearancePropFlags.AllRenderAndCursor );

			string uniqueName = StyleLibraryInfo.GetClipboardName( resourceName, destLibrary.Resources );

			destLibrary.Resources.Add( uniqueName, newResource );

			return uniqueName;
		}
		#endregion CopyResource

		#region GetClipboardName

		/// <summary>
		/// Returns name unchanged when it is free. Otherwise it tries the "DuplicateNameTemplate"
		/// string built from name, then the "DuplicateNameTemplateMultiple" string with counters 2,
		/// 3 and upward until a key not in nameTable is found. Example: if name and the first
		/// template form are both taken and the counter-2 form is free, the counter-2 form is
		/// returned.
		/// </summary>
		internal static string GetClipboardName( string name, StyleUtilities.StyleHashtable<string, ResourceInfo> nameTable )
		{
			string clipboardName;

			if ( nameTable.ContainsKey( name ) )
			{
				clipboardName = SR.GetString( "DuplicateNameTemplate", name );

				if ( nameTable.ContainsKey( clipboardName ) )
				{
					int i = 2;

					do
					{
						clipboardName = SR.GetString( "DuplicateNameTemplateMultiple", i++, name );
					} while ( nameTable.ContainsKey( clipboardName ) );
				}
			}
			else
				clipboardName = name;

			return clipboardName;
		}
		#endregion GetClipboardName

		#region GetColorCategoryNames

		internal string[] GetColorCategoryNames( )
		{
			return this.ColorCategories.ToArray( );
		}
		#endregion GetColorCategoryNames

		#region GetResource

		internal ResourceInfo GetResource( string name )
		{
			// Null or empty names return null. A found resource is passed through EnsureParsed
			// with its name before being returned, a step that GetResourceEnumerator does not
			// perform.
			if ( string.IsNullOrEmpty( name ) )
				return null;

			ResourceInfo info;
			if ( this.Resources.TryGetValue( name, out info ) && null != info )
				info.EnsureParsed( name );

			return info;
		}
		#endregion GetResource

		#region GetResourceNames

		internal string[] GetResourceNames( )
		{
			// Returns a snapshot sorted with the default string comparer, which is
			// culture-sensitive.
			Dictionary<string, ResourceInfo>.KeyCollection keys = this.Resources.Keys;
			List<string> list = new List<string>((IEnumerable<string>)keys);
			list.Sort();
			return list.ToArray();
		}
		#endregion GetResourceNames

		#region GetResourceEnumerator
		internal IDictionaryEnumerator GetResourceEnumerator( )
		{
			return this.Resources.GetEnumerator( );
		}
		#endregion GetResourceEnumerator

		#region GetResourceName

		/// <summary>
		/// Searches all entries for this exact object reference and returns an empty string, not
		/// null, when it is not in this library.
		/// </summary>
		internal string GetResourceName( ResourceInfo resource )
		{
			IDictionaryEnumerator enumerator = this.GetResourceEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				if ( resource == enumerator.Value )
					return enumerator.Key as string;
			}

			return string.Empty;
		}
		#endregion GetResourceName

		#region GetStyleSet

		internal StyleSetInfo GetStyleSet( string name )
		{
			// A null name returns null instead of reaching the table; the index overload below
			// throws for an out-of-range index.
			if ( name == null )
				return null;

			StyleSetInfo info;
			this.StyleSetsTable.TryGetValue( name, out info );
			return info;
		}

		internal StyleSetInfo GetStyleSet( int index )
		{
			return this.StyleSets[ index ];
		}
		#endregion GetStyleSet

		#region GetTargetStyleSet

		/// <summary>
		/// Returns the name of the style set that targets the component, or null when none does or
		/// when the role name is null.
		/// </summary>
		internal string GetTargetStyleSet( string componentRoleName )
		{
			if ( componentRoleName == null )
				return null;

			string targetStyleSet;
			this.StyleSetTargetComponents.TryGetValue( componentRoleName, out targetStyleSet );
			return targetStyleSet;
		}
		#endregion GetTargetStyleSet

		#region HasResource

		internal bool HasResource( string resourceName )
		{
			// Checks the field so that a library without resources does not create an empty table.
			if ( resourceTable != null )
				return this.Resources.ContainsKey( resourceName );
			else
				return false;
		}
		#endregion HasResource

		#region HasStyleSet

		internal bool HasStyleSet( string styleSetName )
		{
			if ( null != styleSetName )
				return this.StyleSetsTable.ContainsKey( styleSetName );

			return false;
		}
		#endregion HasStyleSet

		#region ImportResources

		/// <summary>
		/// Loads only the resources category from the stream into a temporary library, then copies
		/// each resource into this one under a unique name. The returned names follow the temporary
		/// library's enumeration order, and an entry differs from its name in the stream when it
		/// collided with an existing resource.
		/// </summary>
		internal string[] ImportResources( System.IO.Stream stream, StyleLoadOption loadOption )
		{
			StyleLibraryInfo resourceSL = new StyleLibraryInfo( stream, loadOption, Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories.Resources );

			int count = resourceSL.ResourceCount;
			string[] names = new string[ count ];
			ResourceInfo[] resources = new ResourceInfo[ count ];

			int itemNum = 0;
			foreach (KeyValuePair<string, ResourceInfo> entry in resourceSL.Resources)
			{
				names[itemNum] = entry.Key;
				resources[itemNum] = entry.Value;
				itemNum++;
			}

			string[] adjustedResourceNames = ImportResources( resources, names );

			resourceSL.Dispose( );

			return adjustedResourceNames;
		}

		/// <summary>
		/// resources and resourceNames are parallel arrays. Each copy is added immediately, so
		/// later names in the same batch are also checked against earlier ones.
		/// </summary>
		internal string[] ImportResources( ResourceInfo[] resources, string[] resourceNames )
		{
			string[] adjustedResourceNames = new string[ resources.Length ];

			for ( int i = 0; i < resources.Length; i++ )
			{
				ResourceInfo resource = resources[ i ];

				string uniqueName = StyleLibraryInfo.CopyResource( resource, resourceNames[ i ], this );
				adjustedResourceNames[ i ] = uniqueName;
			}

			return adjustedResourceNames;
		}
		#endregion ImportResources

		#region PasteResource

		/// <summary>
		/// Reads the first element of the clipboard XML as a resource with Validate loading.
		/// ResourceInfo.Create leaves the resource's name in parseInfo.ResourceName, which is made
		/// unique before the resource is added. Any failure while reading or parsing is swallowed;
		/// the method then returns null and name stays null.
		/// </summary>
		internal ResourceInfo PasteResource( out string name )
		{
			name = null;

			if ( StyleLibraryInfo.CanPasteResource( ) )
			{
				try
				{
					IDataObject data = Clipboard.GetDataObject( );
					System.Windows.Forms.DataFormats.Format format = System.Windows.Forms.DataFormats.GetFormat( "AppStyling Resource" );

					string dataString = data.GetData( format.Name ) as string;

					if ( null != dataString && dataString.Length > 0 )
					{
						StringReader stringReader = new StringReader( dataString );
						XmlTextReader reader = new XmlTextReader( stringReader );
						reader.XmlResolver = null;
						StyleParseInfo parseInfo = new StyleParseInfo( StyleLoadOption.Validate, this );

						while ( reader.Read( ) )
						{
							if ( reader.NodeType == XmlNodeType.Element )
								break;
						}

						ResourceInfo resource = ResourceInfo.Create( reader, parseInfo );
						stringReader.Close( );
						name = StyleLibraryInfo.GetClipboardName( parseInfo.ResourceName, this.Resources );
						this.Resources.Add( name, resource );
						return resource;
					}
						
				}
                catch (Exception)
                {
				}
			}
        
			return null;
		}
		#endregion PasteResource
    
		#region RenameColorCategory

		internal void RenameColorCategory( string oldName, string newName )
		{
			// The new name is validated and checked for duplicates before the old one is removed,
			// so a rejected rename, including renaming to the same name, changes nothing.
			StyleLibraryInfo.ValidateColorCategoryName( newName, true );

			if ( this.ColorCategories.Contains( newName ) )
				throw new System.InvalidOperationException( SR.GetString("DuplicateApplicationStyleObjectName", "ColorCategory", newName ) );

			this.ColorCategories.Remove( oldName );
			this.ColorCategories.Add( newName );

			int count = this.StyleSetCount;

			for ( int i = 0; i < count; i++ )
			{
				StyleSetInfo styleSet = this.GetStyleSet( i );
				styleSet.OnColorCategoryRenamed( oldName, newName );
			}

			// Every resource whose ColorCategory equals oldName is switched to the new name, in
			// addition to the style sets notified above.
			IDictionaryEnumerator enumerator = this.GetResourceEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				ResourceInfo resource = (ResourceInfo)enumerator.Value;

				if ( resource.ColorCategory == oldName )
					resource.ColorCategory = newName;
			}
		}
		#endregion RenameColorCategory
    
		#region RenameResource

		internal void RenameResource( string oldName, string newName )
		{
			// Validation runs first, so renaming to the same name throws the duplicate error. A
			// missing oldName throws ArgumentException. The same ResourceInfo object is kept under
			// the new key, and each style set is then notified to update its references.
			ValidateResourceName( newName );

			ResourceInfo resourceInfo = this.GetResource( oldName );

			if ( resourceInfo == null )
				throw new System.ArgumentException( );

			this.Resources.Remove( oldName );
			this.Resources.Add( newName, resourceInfo );

			int count = this.StyleSetCount;

			for ( int i = 0; i < count; i++ )
			{
				StyleSetInfo styleSet = this.GetStyleSet( i );
				styleSet.OnResourceRenamed( oldName, newName );
			}
		}
		#endregion RenameResource

		#region RemoveColorCategory

		/// <summary>
		/// Style sets are notified and resources in the removed category get a null ColorCategory;
		/// an unknown name still runs these notifications.
		/// </summary>
		internal void RemoveColorCategory( string name )
		{
			this.ColorCategories.Remove( name );

			int count = this.StyleSetCount;

			for ( int i = 0; i < count; i++ )
			{
				StyleSetInfo styleSet = this.GetStyleSet( i );
				styleSet.OnColorCategoryRemoved( name );
			}

			IDictionaryEnumerator enumerator = this.GetResourceEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				ResourceInfo resource = (ResourceInfo)enumerator.Value;

				if ( resource.ColorCategory == name )
					resource.ColorCategory = null;
			}
		}
		#endregion RemoveColorCategory

		#region RemoveResource

		/// <summary>
		/// Each style set is then told the removed name so it can drop references to it.
		/// </summary>
		internal void RemoveResource( string name )
		{
			this.Resources.Remove( name );

			int count = this.StyleSetCount;

			for ( int i = 0; i < count; i++ )
			{
				StyleSetInfo styleSet = this.GetStyleSet( i );
				styleSet.OnResourceRemoved( name );
			}	
		}
		#endregion RemoveResource
    
		#region RemoveStyleSet

		/// <summary>
		/// Removes the style set from both the list and the name table, then clears BasedOn on the
		/// style sets that pointed to it. It also drops its component mappings and clears the
		/// default if it was the default. The indexes of later style sets shift down by one.
		/// </summary>
		internal void RemoveStyleSet( int index )
		{
			StyleSetInfo styleSet = this.GetStyleSet( index );
			this.styleSets.RemoveAt( index );
			this.styleSetsTable.Remove( styleSet.Name );

			// clear the basedon of any style sets that are based upon this one
			for ( int i = 0, count = this.styleSets.Count; i < count; i++ )
			{
				StyleSetInfo baseOnStyleSet = this.styleSets[ i ];

				if ( StyleUtilities.AreEqual( baseOnStyleSet.BasedOn, styleSet.Name ) )
					baseOnStyleSet.BasedOn = null;
			}

			string[] components = styleSet.GetTargetComponents( );

			if ( null != components )
			{
				for ( int i = 0; i < components.Length; i++ )
					this.StyleSetTargetComponents.Remove( components[i] );
			}

			if ( StyleUtilities.AreEqual( styleSet.Name, this.defaultStyleSet ) )
				this.defaultStyleSet = null;
		}
		#endregion RemoveStyleSet

		#region RemoveTargetComponent

		internal void RemoveTargetComponent( string component )
		{
			if ( null != this.styleSetTargetCompTable && this.styleSetTargetCompTable.ContainsKey( component ) )
				this.StyleSetTargetComponents.Remove( component );
		}
		#endregion RemoveTargetComponent

		#region Save

		/// <summary>
		/// Writes UTF-8 indented XML with a styleLibrary root. Library attributes are written
		/// before any child element because an XmlWriter only accepts attributes while the start
		/// tag is still open. Color categories are written regardless of options, style sets in
		/// list order and resources sorted by name. The writer is flushed but not closed, so the
		/// stream stays open for the caller.
		/// </summary>
		internal void Save( System.IO.Stream stream, bool saveEmptyElements, Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories options, bool updateLastModifiedDate )
		{
			XmlTextWriter xmlTextWriter = new XmlTextWriter( stream, System.Text.Encoding.UTF8 );
			xmlTextWriter.Formatting = Formatting.Indented;
			xmlTextWriter.WriteStartDocument( );

			xmlTextWriter.WriteStartElement( "styleLibrary" );

			StyleSaveInfo saveInfo = new StyleSaveInfo( xmlTextWriter, saveEmptyElements, options, updateLastModifiedDate );

			// We only need to write the element if the value is something besides the enumeration
			// default.
			//
            if (default(Office2007ColorScheme) != this.office2007ColorScheme)
                xmlTextWriter.WriteAttributeString("office2007ColorScheme", StyleUtilities.ValueToXmlString(this.office2007ColorScheme));

			if ( this.office2007CustomBlendColor != null )
				xmlTextWriter.WriteAttributeString( "office2007CustomBlendColor", StyleUtilities.ValueToXmlString( this.office2007CustomBlendColor ) );
		    		
			if ( StyleLibraryMetadata.ShouldSave( saveInfo ) )
			{
				xmlTextWriter.WriteStartElement( "annotation" );
				this.MetaData.Save( saveInfo );
				xmlTextWriter.WriteEndElement();
			}

			if ( this.colorCategories != null && this.colorCategories.Count > 0 )
			{
				xmlTextWriter.WriteStartElement( "colorCategories" );

				for ( int i = 0, count = this.colorCategories.Count; i < count; i++ )
				{
					xmlTextWriter.WriteStartElement( "colorCategory" );
					xmlTextWriter.WriteAttributeString( "name", colorCategories[i] );
					xmlTextWriter.WriteEndElement( );
				}

				xmlTextWriter.WriteEndElement( );
			}

			// Style sets and resources are each written only when there is at least one and their
			// category is selected in options.
			if ( this.StyleSetCount > 0 && saveInfo.ShouldSave( Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories.StyleSets ) )
			{
				xmlTextWriter.WriteStartElement( "styleSets" );

				if ( this.DefaultStyleSet != null )
					xmlTextWriter.WriteAttributeString( "defaultStyleSet", this.DefaultStyleSet );

				foreach (var styleSet in styleSets )
					styleSet.Save( saveInfo, styleSet.Name );

				xmlTextWriter.WriteEndElement( );
			}

			if ( this.ResourceCount > 0 && saveInfo.ShouldSave( Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories.Resources ) )
			{
				xmlTextWriter.WriteStartElement( "resources" );

                // the resources are written sorted by name so that the output order stays stable
                //
                Dictionary<string, ResourceInfo>.KeyCollection keys = this.Resources.Keys;
                List<string> list = new List<string>((IEnumerable<string>)keys);
                list.Sort();

                foreach ( string key in list )
                    this.Resources[key].Save(saveInfo, key);
                    
				xmlTextWriter.WriteEndElement( );
			}

			xmlTextWriter.WriteEndElement();
			xmlTextWriter.WriteEndDocument( );
			xmlTextWriter.Flush( );
		}
		#endregion Save

		#region StoreValue

		/// <summary>
		/// Returns a shared instance for equal values: the first value stored for a key is returned
		/// for every later equal value until ClearCachedObjects or a ValidateAndDiscard import
		/// empties the cache. Null passes through unchanged. Example: storing two separately
		/// created equal values returns the first object both times.
		/// </summary>
		internal object StoreValue( object value )
		{
			if ( null != value )
			{
				if ( objectValueTable.ContainsKey( value ) )
					value = objectValueTable[value];
				else
					objectValueTable[value] = value;
			}
			
			return value;
		}
		#endregion StoreValue

		#region ValidateNameChange

		/// <summary>
		/// Throws ArgumentNullException for null or empty names and InvalidOperationException when
		/// the name is already used.
		/// </summary>
		internal void ValidateResourceName( string newName )
		{
			if ( newName == null || newName.Length == 0 )
				throw new System.ArgumentNullException( SR.GetString("EmptyResourceNameNotAllowed") );

			if ( HasResource( newName ) )
				throw new System.InvalidOperationException( SR.GetString("DuplicateResourceName", newName ) );
		}

		/// <summary>
		/// Returns the exception instead of throwing it, so ValidateColorCategoryName can choose
		/// between throwing and reporting false.
		/// </summary>
		private static Exception GetColorCategoryNameException( string newName )
		{
			if ( newName == null || newName.Length == 0 )
				return new System.ArgumentNullException( SR.GetString("EmptyColorCategoryNameNotAllowed") );

			if ( newName == ColorCategoryNone )
				return new System.ArgumentException( SR.GetString("ColorCategoryNameReserved") );

			if ( newName == ColorCategoryDefault )
				return new System.ArgumentException( SR.GetString("ColorCategoryNameReserved") );

			return null;
		}

		// The bool param indicates whether to throw the exception or not.
		// 
		internal static bool ValidateColorCategoryName( string newName, bool canThrowExceptions )
		{
			Exception ex = StyleLibraryInfo.GetColorCategoryNameException( newName );

			if ( null != ex && canThrowExceptions )
				throw ex;

			return null == ex;
		}

		/// <summary>
		/// Besides checking, this applies the rename's side effects: it re-keys the name table,
		/// repoints BasedOn of dependent style sets and updates the default style set. It reads the
		/// old name from styleSet.Name, so it must run before the style set's own name changes.
		/// Renaming to the same name passes, because the table lookup finds the style set itself.
		/// </summary>
		internal void ValidateNameChange( StyleSetInfo styleSet, string newName )
		{
			if ( newName == null || newName.Length == 0 )
				throw new System.InvalidOperationException( SR.GetString("EmptyStyleSetNameNotAllowed") );

			// the name of the stylesets are used as keys for the style set hashtable so we need to
			// check to see if this is a duplicate before letting them change the name.
			//
			string oldName = styleSet.Name;

			StyleSetInfo foundStyleSet;

			if ( this.StyleSetsTable.TryGetValue( newName, out foundStyleSet ) && foundStyleSet != styleSet )
				throw new System.InvalidOperationException( SR.GetString("DuplicateStyleSetName", newName ) );

			this.StyleSetsTable.Remove( oldName );
			this.StyleSetsTable.Add( newName, styleSet );

			// now we need to update any style sets which are based on this one.
			for ( int i = 0, count = this.styleSets.Count; i < count; i++ )
			{
				StyleSetInfo baseStyleSet = this.styleSets[ i ];

				if ( StyleUtilities.AreEqual( baseStyleSet.BasedOn, oldName ) )
					baseStyleSet.BasedOn = newName;
			}

			if ( StyleUtilities.AreEqual( oldName, this.defaultStyleSet ) )
				this.defaultStyleSet = newName;
		}

		/// <summary>
		/// Throws when CanUseBasedOn finds that newBasedOn leads back to styleSet.
		/// </summary>
		internal void ValidateBasedOnChange( StyleSetInfo styleSet, string newBasedOn )
		{
			if ( !this.CanUseBasedOn( styleSet, newBasedOn ) )
				throw new System.InvalidOperationException( SR.GetString( "BasedOnChangeCausesCircularReference", styleSet.Name, styleSet.BasedOn, newBasedOn ) );
		}
		#endregion ValidateNameChange

		#endregion Private/Internal Methods

		#region Private Methods

		#region Import
		/// <summary>
		/// Positions the reader on the first element, which must be styleLibrary, and reads its
		/// attributes. It then walks all following nodes, dispatching on element names at any
		/// depth; unmatched elements are stepped into by Read, so their children are still
		/// examined.
		/// </summary>
		private void Import( XmlReader reader, StyleLoadOption loadOption, Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories categories )
		{
			if ( reader == null )
				throw new System.ArgumentNullException( "reader" );

			while ( reader.NodeType != XmlNodeType.Element )
			{
				if ( !reader.Read( ) )
					break;
			}

			if ( reader.NodeType != XmlNodeType.Element || reader.LocalName != "styleLibrary" )
				throw new System.InvalidOperationException( SR.GetString("InvalidStyleLibraryStream") );

			StyleParseInfo parseInfo = new StyleParseInfo( loadOption, this, categories );


			// parseInfo is built before this reassignment, so within this method the change only
			// affects the final check: a style-sets-only import never clears the value cache.
			if ( StyleLoadOption.ValidateAndStore != loadOption
                && 0 != ( categories & StyleLibraryCategories.StyleSets )
                && 0 == ( categories & StyleLibraryCategories.Resources )
                )
			{
				// if we're only going to be importing style sets then we need to pass off
				// info about the libraryInfo so our validation logic will work correctly.
				// i'll just force the load to pass off the library info
				loadOption = StyleLoadOption.ValidateAndStore;
			}

			// first read the attributes for the library
			if ( reader.MoveToFirstAttribute( ) )
			{
				do
				{
					switch ( reader.LocalName )
					{
						case "office2007ColorScheme":
                            
							// When ParseEnum returns null, the current scheme is kept.
							object value = parseInfo.ParseEnum( Office2007ColorScheme.Default, reader.Value );

							if ( value != null )
								this.office2007ColorScheme = (Office2007ColorScheme)value;

							break;
						case "office2007CustomBlendColor":
							object blendColor = parseInfo.ParseColor( reader.Value );

							// we check to determine if its a named color as some of the 
							// color values (such as changes in the opacity) are properly
							// parsed as Colors. this check ensures we don't store such a value
							if ( blendColor != null && !(blendColor is NamedColor) )
								this.office2007CustomBlendColor = blendColor;

							break;
					}				

				} while ( reader.MoveToNextAttribute( ) );
			}
			

			// The Create methods and Skip leave the reader on the node after the element they
			// handled. alreadyRead makes the next pass examine that node instead of calling Read
			// and passing over it.
			bool alreadyRead = false;
			while ( alreadyRead || reader.Read( ) )
			{
				alreadyRead = false;

				if ( reader.NodeType == XmlNodeType.Element )
				{
					if ( reader.LocalName == "styleSet" )
					{
						if ( 0 != ( categories & StyleLibraryCategories.StyleSets ) )
						{
							// Duplicate or empty names are dropped silently unless parseInfo
							// allows exceptions, in which case they throw.
							StyleSetInfo newStyleSet = StyleSetInfo.Create( reader, parseInfo );

							if ( !this.HasStyleSet( newStyleSet.Name ) )
							{
								if (newStyleSet.Name == null || newStyleSet.Name.Length == 0)
								{
									if ( parseInfo.CanThrowExceptions )
										throw new System.InvalidOperationException(SR.GetString("EmptyStyleSetNameNotAllowed"));
								}
								else
								{
									this.StyleSets.Add( newStyleSet );
									this.StyleSetsTable.Add( newStyleSet.Name, newStyleSet );
								}
							}
							else if ( parseInfo.CanThrowExceptions )
								throw new System.InvalidOperationException( SR.GetString( "DuplicateStyleSetName", newStyleSet.Name ) );

							// The element has already been consumed and the reader is positioned
							// on the next node, so we should not read again.
                            //
							alreadyRead = true;
						}
						else
						{
							reader.Skip( );
						}
					}
					else if ( reader.LocalName == "resource" )
					{
						if ( 0 != ( categories & StyleLibraryCategories.Resources ) )
						{
							// ResourceInfo.Create reports the resource's name through
							// parseInfo.ResourceName, which is reset after each resource so the
							// next one cannot inherit it.
							ResourceInfo resourceInfo = ResourceInfo.Create( reader, parseInfo );

							if (parseInfo.ResourceName == null || parseInfo.ResourceName.Length == 0)
							{
								if ( parseInfo.CanThrowExceptions)
									throw new System.InvalidOperationException(SR.GetString("EmptyResourceNameNotAllowed"));
							}
							else if (!this.Resources.ContainsKey(parseInfo.ResourceName))
							{
								this.Resources.Add(parseInfo.ResourceName, resourceInfo);
							}
							else if (parseInfo.CanThrowExceptions)
								throw new InvalidOperationException(SR.GetString("DuplicateResourceName", parseInfo.ResourceName));

							parseInfo.ResourceName = null;

							// The Read puts cursor back on the next element
							alreadyRead = true;
						}
						else
						{
							reader.Skip( );
						}
					}
					else if ( reader.LocalName == "styleSets" )
					{
						// Only the default name is taken here; the next Read moves on to the
						// element's children, the style sets themselves. The name's validity is
						// checked after loading.
						if ( ( 0 != ( categories & StyleLibraryCategories.StyleSets ) ) && reader.HasAttributes && reader.MoveToAttribute( "defaultStyleSet" ) && reader.HasValue )
							this.defaultStyleSet = reader.Value;
					}
					else if ( reader.LocalName == "annotation" )
					{
						// Metadata is loaded whichever categories are selected.
						this.MetaData.Load( reader, parseInfo );
					}
					else if ( reader.LocalName == "colorCategory" )
					{
						// Reserved names are ignored silently. New valid names are added, while
						// invalid ones are dropped or throw depending on parseInfo; a repeated
						// name throws only when exceptions are allowed.
						if ( reader.MoveToAttribute( "name" ) 
							&& reader.Value != StyleLibraryInfo.ColorCategoryNone 
							&& reader.Value != StyleLibraryInfo.ColorCategoryDefault )
						{
							if ( !this.ColorCategories.Contains( reader.Value ) )
							{
								// Don't break upon encountering invalid color category names in strict mode.
								// 
								if ( StyleLibraryInfo.ValidateColorCategoryName( reader.Value, parseInfo.CanThrowExceptions ) )
									this.AddColorCategory( reader.Value );
							}
							else if ( parseInfo.CanThrowExceptions )
							{
								throw new System.InvalidOperationException( SR.GetString("DuplicateApplicationStyleObjectName", "ColorCategory", reader.Value ) );
							}
						}

						reader.Skip( );
						alreadyRead = true;
					}
				}
			}

			// we'll resolve the basedon by going the other way - validating whether a basedon 
			// was assigned in giving the style set then checking that style set to ensure it
			// couldn't possibly lead back to this style set. we do this because there is a potential
			// that the code above could have resulted in a style set in the middle of the chain
			// to be removed if it was empty (has no appearance and does not have a valid basedon)
			//
			StyleSetInfo basedOnStyleSetNew;
			// For each style set the chain is walked at most count steps, so a cycle that does not
			// pass through the starting set cannot loop forever. Example: with A based on B and B
			// based on A, the walk from A reaches B and then A, so A's BasedOn is cleared or an
			// exception is raised; B's walk then stops at A, whose BasedOn is now null.
			int count = this.StyleSetCount;

			for ( int i = 0; i < count; i++ )
			{
				StyleSetInfo styleSet = this.styleSets[ i ];
				StyleSetInfo currentlyCheckedSet = null;
				string basedOn = styleSet.BasedOn;
				int steps = 0;

				while ( steps++ < count && this.TryGetStyleSet( basedOn, out basedOnStyleSetNew) )
				{
					currentlyCheckedSet = basedOnStyleSetNew;

					// if we have looped back around to use thes tyleSet, then we have a
					// circular reference
					if ( currentlyCheckedSet == styleSet )
					{
						if ( parseInfo.CanThrowExceptions )
							throw new System.InvalidOperationException( SR.GetString("StyleSetBasedOnHasCircularReference", styleSet.Name) );
						else
							styleSet.BasedOn = null;

						break;
					}

					basedOn = currentlyCheckedSet.BasedOn;
				}
			}

			// A default that names a style set which was not loaded throws, or is cleared in
			// lenient mode.
			if ( null != this.defaultStyleSet && !this.HasStyleSet( this.defaultStyleSet ) )
			{
				if ( parseInfo.CanThrowExceptions )
					throw new System.InvalidOperationException( SR.GetString("InvalidDefaultStyleSet", this.defaultStyleSet ) );

				this.defaultStyleSet = null;
			}

			if ( loadOption == StyleLoadOption.ValidateAndDiscard )
			{
				// Clear out any objects we've created while loading - this way they are completely
				// gone.
				//
				this.objectValueTable.Clear( );
			}
		}
		#endregion Import

		#region TryGetStyleSet

		private bool TryGetStyleSet( string name, out StyleSetInfo styleSet )
		{
			// Built on GetStyleSet, so a null name yields false.
			styleSet = this.GetStyleSet( name );
			return null != styleSet;
		}
		#endregion //TryGetStyleSet

		#endregion Private Methods

		#region IDisposable Members

		public void Dispose( )
		{
		}

		#endregion IDisposable Members

		#region Private Instance Members

		/// <summary>
		/// Ordered store used for index access and save order; styleSetsTable maps names to the
		/// same objects.
		/// </summary>
		private List<StyleSetInfo>		styleSets;
		private StyleUtilities.StyleHashtable<string, StyleSetInfo>	styleSetsTable;
		/// <summary>
		/// Cache behind StoreValue, in which each key maps to the instance handed out for it.
		/// </summary>
		private StyleUtilities.StyleHashtable<object, object> objectValueTable;
		private StyleUtilities.StyleHashtable<string, ResourceInfo>	resourceTable;
		/// <summary>
		/// Component role name to style set name; Clone shares this table with the copy.
		/// </summary>
		private StyleUtilities.StyleHashtable<string, string>		styleSetTargetCompTable;
		/// <summary>
		/// Null when there is no default; updated when the named style set is renamed or removed.
		/// </summary>
		private string				defaultStyleSet;
		private StyleLibraryMetadata metaData;
        private IGStringCollection colorCategories;
        private Office2007ColorScheme office2007ColorScheme;
		/// <summary>
		/// Null means no custom blend color; when set by Import it holds a parsed value that is not
		/// a NamedColor.
		/// </summary>
		private object office2007CustomBlendColor;
		#endregion Private Instance Members
	}

	#endregion StyleLibraryInfo Class

	#region StyleInfoBase
	/// <summary>
	/// Derived items decide per category whether they need saving, and are written under a name the
	/// caller passes, as resources are keyed by name in the library rather than carrying one.
	/// </summary>
	internal abstract class StyleInfoBase : Infragistics.Shared.DisposableObject
	{
		// the base class should just know to serialize what it considers necessary. this is
		// necessary because for some subclasses the results may differ based upon the source
		// of the serialization as was the case with hte style sets
		protected internal abstract bool ShouldSerialize( StyleLibraryCategories categories );

		/// <summary>
		/// Asks the per-category overload about all categories at once.
		/// </summary>
		internal bool ShouldSerialize( )
		{
			return this.ShouldSerialize( StyleLibraryCategories.All );
		}

		protected internal abstract void Save( StyleSaveInfo saveInfo, string name );
	}
	#endregion //StyleInfoBase
}
