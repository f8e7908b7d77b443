using System;
using Infragistics.Shared;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	#region ResourceInfo Class

	/// <summary>
	/// Describes a particular resource that belongs to a StyleLibraryInfo object.
	/// </summary>
	internal class ResourceInfo : AppearanceInfo		
	{
		private string unparsedValue;
		private StyleLibraryInfo owner;

		internal ResourceInfo( StyleLibraryInfo owner )
		{
			this.owner = owner;
		}

		internal ResourceInfo Clone( StyleLibraryInfo owner )
		{
			ResourceInfo newObj = new ResourceInfo( owner );
			newObj.unparsedValue = this.unparsedValue;
			return newObj;
		}

        internal bool CopyToClipboard()
        {
            string name = owner.GetResourceName( this );

            StringBuilder sb = new StringBuilder();
            TextWriter writer = new StringWriter( sb );
            XmlTextWriter xmlWriter = new XmlTextWriter( writer );
            xmlWriter.Formatting = Formatting.Indented;

            xmlWriter.WriteStartDocument();
            StyleSaveInfo saveInfo = new StyleSaveInfo( xmlWriter, false, Win.AppStyling.Runtime.StyleLibraryCategories.All, false );
    		this.Save( saveInfo, name );
            xmlWriter.WriteEndDocument();

            writer.Close();
            string formattedXml = sb.ToString();

            // Now copy this string to the clipboard as well...
            //
            try
            {
                DataFormats.Format format = DataFormats.GetFormat( "AppStyling Resource" );
                DataObject obj = new DataObject( format.Name, formattedXml );
                Utilities.CopyToClipboard( obj, true );
                return true;
            }
            catch( Exception )
            {
                return false;
            }            
        }

		internal static ResourceInfo Create( XmlReader reader, StyleParseInfo parseInfo )
		{
			// We need to get the attribute first to make sure we know the name of the style
			// resource, if we're not not paying attention to the style resources we should 
			// just skip this node.
			if( reader.AttributeCount == 0 || reader.MoveToAttribute( "name" ) == false )
			{
				parseInfo.ResourceName = null;
				reader.Skip();
				return null;
			}
			string name = reader.Value;
			if( name == null || name.Length == 0 )
			{
				reader.Skip();
				return null;
			}
			parseInfo.ResourceName = name;
			ResourceInfo newObj = new ResourceInfo( parseInfo.Library );

			reader.MoveToElement();
			switch( parseInfo.LoadOption )
			{
				case StyleLoadOption.None:
				case StyleLoadOption.ValidateAndDiscard:
					
					// Keep the raw xml so it can be parsed later...
					newObj.unparsedValue = reader.ReadOuterXml();
					if( newObj.unparsedValue != null && newObj.unparsedValue.Length == 0 )
						newObj.unparsedValue = null;
					else if( parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard )
						newObj.LoadContents( parseInfo );
			
					break;

				case StyleLoadOption.ValidateAndStore:

					// If we're storing the object then call the shared LoadContents()...
					//       
					AppearanceInfo.LoadContents( reader, parseInfo, newObj, "resource" );

					// After the shared code has loaded the info for this object it should be
					// positioned at the end of the node, read to get to the next node
					// but verify that it's at the end of the node.
					//
					if( reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "resource" )
						reader.Read();
					else if( reader.NodeType == XmlNodeType.Element && reader.IsEmptyElement && reader.LocalName == "resource" )
						reader.Read();

					break;
			}
		
			return newObj;
		}

		internal void EnsureParsed( string name )
		{
			if( this.unparsedValue != null )
			{
				StyleParseInfo parseInfo = new StyleParseInfo( StyleLoadOption.None, this.owner );
				parseInfo.ResourceName = name;
				this.LoadContents( parseInfo );
			}
		}

		private void LoadContents( StyleParseInfo parseInfo )
		{
			// since we kept the unparsed value we need to create a reader to go over it again...
			//
			XmlParserContext context = new XmlParserContext( null, null, "resource", null, null, null, null, null, XmlSpace.None );
			XmlTextReader reader = new XmlTextReader( this.unparsedValue, XmlNodeType.Element, context );
			reader.MoveToContent();

			AppearanceInfo.LoadContents( reader, parseInfo, this, "resource" );

			// The unparsedValue is discarded if we parsed them successfully...
			//
			if( parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard )
			{
				this.DisposeContents();
			}
			else
			{
				this.unparsedValue = null;
			}
		}

		protected internal override void Save(StyleSaveInfo saveInfo, string name)
		{
			XmlWriter writer = saveInfo.Writer;

			this.EnsureParsed( name );

			writer.WriteStartElement( "resource" );
			writer.WriteAttributeString( "name", name );

			this.SaveContents( writer );

			writer.WriteEndElement();
		}
	}

	#endregion // ResourceInfo Class
}
