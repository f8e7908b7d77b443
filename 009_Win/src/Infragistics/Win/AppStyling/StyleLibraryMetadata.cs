using System;
using System.Globalization;
using System.Xml;

namespace Infragistics.Win.AppStyling
{
	#region StyleLibraryMetadata Class

	/// <summary>
	/// This class holds data which is metadata to the actual appearance baseed data. It generally
	/// describes the style library, who authored it, when it was last modified, etc...
	/// </summary>
	internal class StyleLibraryMetadata
	{
		private	string		author;
		private	string		description;
		private	string		copyright;
		private	object		lastModifiedUtc;
		private	string		version;
		private	string		permittedUsage;

		internal string Author
		{
			get	{ return this.author; }
			set	{ this.author = value; }
		}

		internal string Copyright
		{
			get { return this.copyright; }
			set	{ this.copyright = value; }
		}

		internal string Description
		{
			get	{ return this.description; }
			set	{ this.description = value; }
		}

		internal DateTime LastModifiedLocal
		{
			get 
			{ 
				if( this.lastModifiedUtc == null )
					return DateTime.MinValue;

				DateTime time = (DateTime)this.lastModifiedUtc;
				return time.ToLocalTime();
			}
		}

		private DateTime LastModifiedUTC
		{
			get 
			{ 
				if( this.lastModifiedUtc == null )
					return DateTime.UtcNow;

				return (DateTime)this.lastModifiedUtc;
			}
		}

		/// <summary>
		/// Returns/sets the usage permissions from the style library.
		/// </summary>
		internal string PermittedUsage
		{
			get	{ return this.permittedUsage; }
			set	{ this.permittedUsage = value; }
		}


		internal string Version
		{
			get	{ return this.version; }
			set	{ this.version = value; }
		}

		/// <summary>
		/// Can be called to load metadata from the specified XmlReader object. While the XmlReader is 
		/// considered valid the this method will be called when an annotation element is read. The 
		/// contents of the annotation should be like so...
		/// <code>
		/// <annotation>
		///		<author>string here</author>
		///		<copyright>string here</copyright>
		///		<description>string here</description>
		///		<version>string here</version>
		///		<permittedUsage>string here</permittedUsage>
		///		<lastModified>string here</lastModified>
		/// </annotation>
		/// </code>
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="parseInfo"></param>
		internal void Load( XmlReader reader, StyleParseInfo parseInfo )
		{
			if( reader.LocalName == "annotation" && reader.IsEmptyElement )
				return;

			reader.MoveToElement();
			while( reader.Read() )
			{
				if( reader.LocalName == "annotation" && reader.NodeType == XmlNodeType.EndElement )
					return;

				// Skip empty nodes, these are only legal when serializing and may have 
				// a zero length...
				//
				if( reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement )
					continue;

				// Do a switch on the localname instead of looping through all the names
				//
				switch( reader.LocalName )
				{
					case "author":			ReadString( reader, ref this.author );		break;
					case "copyright":		ReadString( reader, ref this.copyright );	break;
					case "description":		ReadString( reader, ref this.description );	break;
					case "version":			ReadString( reader, ref this.version );		break;
					case "permittedUsage":	ReadString( reader, ref this.permittedUsage );break;

					case "lastModified":	
						string str = reader.ReadString();
						this.lastModifiedUtc = parseInfo.ParseDateTime( str );
						break;
				}
			}
		}


		/// <summary>
		/// Reads the string from the specified XmlReader object and assigns it to
		/// the specified target, but only if it's not empty...
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="target"></param>
		private static void ReadString( XmlReader reader, ref string target )
		{
			string result = reader.ReadString();
			if( result != null && result.Length > 0 )
				target = result;
		}
		
		internal static bool ShouldSave( StyleSaveInfo saveInfo )
		{
			// this isn't really a styling category nor does it really match up to the
			// settings so we can't exclude it just because a particular style category
			// may not be serialized. Rather, the metadata should be loaded/saved when
			// the library is opened in its entirety.
			return true;
		}

		/// <summary>
		/// Writes the elements for each set property to the writer of the specified
		/// save info object.
		/// </summary>
		/// <param name="saveInfo"></param>
		internal void Save( StyleSaveInfo saveInfo )
		{
			if( this.author != null )
				saveInfo.Writer.WriteElementString( "author", StyleUtilities.ValueToXmlString( this.author ) );

			if( this.copyright != null )
				saveInfo.Writer.WriteElementString( "copyright", StyleUtilities.ValueToXmlString( this.copyright ) );
			
			if( this.description != null )
				saveInfo.Writer.WriteElementString( "description", StyleUtilities.ValueToXmlString( this.description ) );

			if( this.version != null )
				saveInfo.Writer.WriteElementString( "version", StyleUtilities.ValueToXmlString( this.version ) );

			if( this.permittedUsage != null )
				saveInfo.Writer.WriteElementString( "permittedUsage", StyleUtilities.ValueToXmlString( this.permittedUsage ) );

			if( saveInfo.UpdateLastModifiedDate )
			{
				this.lastModifiedUtc = DateTime.UtcNow;
			}

			if( this.lastModifiedUtc != null )
				saveInfo.Writer.WriteElementString( "lastModified", this.LastModifiedUTC.ToString( "s", StyleUtilities.CultureInfo ) );
		}
	}
	#endregion // StyleLibraryMetadata Class
}
