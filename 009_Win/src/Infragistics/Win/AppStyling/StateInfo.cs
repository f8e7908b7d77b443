/*
 * Holds the appearance settings for one role state, plus an ordered list of resource names, and
 * reads and writes them as a "state" XML element. Create reads the "name" attribute into
 * parseInfo.RoleState, then AppearanceInfo.LoadContents loads the body, with ParseElement handling
 * a nested "resources" element. Save writes the same shape back. CreateResource moves chosen
 * properties out of this state into a resource on the owning library.
 */
using System.Xml;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStyling
{
	#region StateInfo class
	/// <summary>
	/// Internal class used to describe a state configuration in a style library.
	/// </summary>
	internal class StateInfo : AppearanceInfo
	{
		#region Constructor
		/// <summary>
		/// Parameter-less constructor.
		/// </summary>
		internal StateInfo() : base()
		{
		}

		internal StateInfo( AppearancePropFlags appearanceFlags, object[] appearanceValues ) : base( appearanceFlags, appearanceValues )
		{
		}
		#endregion //Constructor
		#region Properties
		#region HasResources
		/// <summary>
		/// Tests the field directly, so checking for resources never allocates the list the way the
		/// Resources getter does.
		/// </summary>
		internal bool HasResources
		{
			get
			{
				return this.resources != null && this.resources.Count > 0;
			}
		}
		#endregion //HasResources
		#region Resources

		private IGStringCollection resources;
		/// <summary>
		/// Created on first access, so reading this property always allocates the list.
		/// </summary>
		internal IGStringCollection Resources
		{
			get
			{
				if ( this.resources == null )
					this.resources = new IGStringCollection();

				return this.resources;
			}
		}
		#endregion //Resources
		#endregion // Properties

		#region Methods
		#region Create
		internal static StateInfo Create( XmlReader reader, StyleParseInfo parseInfo )
		{
			// A missing name resets RoleState to Normal and skips the whole element; the caller
			// gets null.
			if ( reader.AttributeCount == 0 || !reader.MoveToAttribute( "name" ) )
			{
				parseInfo.RoleState = RoleState.Normal;
				reader.Skip();
				return null;
			}

			object val = parseInfo.ParseEnum( typeof(RoleState), reader.Value );

			// An unrecognized state name skips the element and leaves parseInfo.RoleState at its
			// previous value.
			if ( val == null )
			{
				reader.Skip();
				return null;
			}

			// RoleState is set before LoadContents runs, so parseInfo holds this state while the
			// contents load.
			parseInfo.RoleState = (RoleState)val;
	
			StateInfo state = new StateInfo();

			AppearanceInfo.LoadContents( reader, parseInfo, state, "state" );

			return state;
		}
		#endregion //Create

		#region CreateResource

		/// <summary>
		/// If resetAndUseResource is set, the copied properties are cleared here and the new name
		/// goes to index 0, ahead of any existing names.
		/// </summary>
		internal ResourceInfo CreateResource( StyleLibraryInfo owner, string resourceName, AppearancePropFlags propertiesToCopy, bool resetAndUseResource )
		{
			ResourceInfo resource = owner.AddResource( resourceName );

			resource.InitializeFrom( this, propertiesToCopy );

			if ( resetAndUseResource )
			{
				this.Reset( propertiesToCopy );
				this.Resources.Insert( 0, resourceName );
			}

			return resource;
		}

		#endregion //CreateResource

		#region ParseElement

		/// <summary>
		/// Loads extra data from the element.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="parseInfo"></param>
		protected override void ParseElement( XmlReader reader, StyleParseInfo parseInfo )
		{
			if ( reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement && reader.LocalName == "resources" )
			{ 
				// When Resources is not among the requested categories, the whole element is
				// skipped and no names load.
				if ( ( parseInfo.Categories & StyleLibraryCategories.Resources ) != 0 )
				{ 
					// Reads until the matching end tag; empty names are dropped, duplicates are
					// kept.
					while ( reader.Read() )
					{
						if ( reader.NodeType == XmlNodeType.Element )
						{
							if ( reader.LocalName == "name" && !reader.IsEmptyElement )
							{
								string s = reader.ReadString();

								if ( s != null && s.Length > 0 )
									this.Resources.Add( s );
							}
						}
						else if ( reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "resources" )
							return;
					}
				}
				else
				{
					reader.Skip();
				}
			}
		}

		#endregion //ParseElement

		#region Save
		protected internal override void Save( StyleSaveInfo saveInfo, string name )
		{
			XmlWriter writer = saveInfo.Writer;

			writer.WriteStartElement( "state" );

			writer.WriteAttributeString( "name", name );

			this.SaveContents( writer );

			// Names are written in list order only when some exist and the Resources category is
			// being saved.
			if ( this.HasResources && saveInfo.ShouldSave( StyleLibraryCategories.Resources ) )
			{
				writer.WriteStartElement( "resources" );

				for ( int i = 0; i < this.resources.Count; i++ )
				{
					writer.WriteElementString( "name", resources[i] );
				}

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}
		#endregion //Save
		#region ShouldSerialize
		/// <summary>
		/// True if the base has content for these categories, or if Resources is requested and the
		/// list is non-empty.
		/// </summary>
		protected internal override bool ShouldSerialize( StyleLibraryCategories categories )
		{
			if ( base.ShouldSerialize( categories ) )
				return true;

			if ( ( StyleLibraryCategories.Resources & categories ) != 0 )
				return this.HasResources;

			return false;
		}
		#endregion //ShouldSerialize

		#endregion // Methods
	}
	#endregion //StateInfo class
}
