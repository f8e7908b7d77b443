using System;
using System.IO;
using System.Xml;


namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// Stores basic information about a preset.
	/// </summary>
	/// <seealso cref="XmlPresetStorageProvider"/>	
    public class PresetInfo
	{
		#region Member Variables
		private FileInfo fileInfo;
		private string name = string.Empty;
		private string description = string.Empty;
		private PresetType presetType = PresetType.All;
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="PresetInfo"/> class.
		/// </summary>
		/// <param name="fileInfo"><see cref="System.IO.FileInfo"/> that will be used to initialize the <see cref="FileInfo"/></param>
		/// <param name="name">The name of the preset. This information would be loaded from the preset file</param>
		/// <param name="description">The description. This information would be loaded from the preset file</param>
		/// <param name="presetType">The preset type. This information would be loaded from the preset file</param>
		public PresetInfo( FileInfo fileInfo, string name, string description, PresetType presetType )
		{
			this.fileInfo		= fileInfo;
			this.name			= name;
			this.description	= description;
			this.presetType	= presetType;
		}
		#endregion // Constructor

		#region Statics
		/// <summary>
		/// Returns a PresetInfo instance from a stream
		/// </summary>
		/// <param name="stream">Readable stream containing a valid XmlPresetStorageProvider preset</param>
		/// <returns>PresetInfo if successful otherwise null.</returns>
		public static PresetInfo LoadFromXml(Stream stream, object target)
		{
			return PresetInfo.LoadFromXmlStreamOrReader( stream, target );
		}

        /// <summary>
        /// Returns a PresetInfo instance from a text reader
        /// </summary>
        /// <param name="stream">Readable text-based stream containing a valid XmlPresetStorageProvider preset</param>
        /// <returns>PresetInfo if successful otherwise null.</returns>
        public static PresetInfo LoadFromXml( TextReader stream, object target )
        {
            return PresetInfo.LoadFromXmlStreamOrReader( stream, target );
        }

        private static PresetInfo LoadFromXmlStreamOrReader( object reader, object target )
		{
			PresetInfo presetInfo = null;

			try
			{
				presetInfo = new PresetInfo( null, string.Empty, string.Empty, PresetType.All );

				Serializer serializer = new Serializer( target );

                XmlDocument objXMLDoc = serializer.GetDocumentFromStream( reader );

				if (objXMLDoc == null)
					return null;

                Stream streamReader = reader as Stream;
                if ( streamReader != null )
                    streamReader.Seek( 0, SeekOrigin.Begin );

				XmlNode commentNode = objXMLDoc.FirstChild;
				while( commentNode != null && commentNode.NodeType != XmlNodeType.Comment && commentNode.NextSibling != null )
					commentNode = commentNode.NextSibling;

				if ( commentNode != null && commentNode.NodeType == XmlNodeType.Comment )
				{
					XmlTextReader commentReader = new XmlTextReader( commentNode.InnerText.Trim(), XmlNodeType.Element, null );
					commentReader.XmlResolver = null;
					XmlDocument commentDoc = new XmlDocument( );

					commentDoc.Load( commentReader );
					XmlNode commentDocRoot = commentDoc.DocumentElement;

					if ( commentDocRoot != null && string.Compare( commentDocRoot.Name, "PresetInfo", true ) == 0 )
					{
						XmlAttribute attrib;

						if ( null != ( attrib = commentDocRoot.Attributes["PresetType"] ) &&
							 attrib.Value != null && attrib.Value.Length > 0 )
						{
							presetInfo.presetType = (PresetType)Enum.Parse( typeof( PresetType ), attrib.Value, true );
						}
						if ( null != ( attrib = commentDocRoot.Attributes["PresetDescription"] ) &&
							 attrib.Value != null && attrib.Value.Length > 0 )
						{
							presetInfo.description = attrib.Value;
						}
						if ( null != ( attrib = commentDocRoot.Attributes["PresetName"] ) &&
							 attrib.Value != null && attrib.Value.Length > 0 )
						{
							presetInfo.name = attrib.Value;
						}
					}
				}
			}
			catch( XmlException )
			{
				/* If the stream doesn't contain valid XML, swallow the exception. */
			}
			return presetInfo;
		}

        /// <summary>
        /// Returns a PresetInfo instance from a file
        /// </summary>
        /// <param name="fileInfo"><see cref="System.IO.FileInfo"/> for the preset file</param>
        /// <returns>PresetInfo if successful otherwise null</returns>
		/// <seealso cref="XmlPresetStorageProvider"/>		
        public static PresetInfo LoadFromXml( FileInfo fileInfo, object target )
		{
			if (fileInfo == null || !fileInfo.Exists )
				return null;

			PresetInfo presetInfo = null;
			Stream readStream = null;
			try
			{
				readStream = fileInfo.OpenRead( );
				presetInfo = LoadFromXmlStreamOrReader( readStream, target );
				if ( presetInfo != null )
				{
					presetInfo.fileInfo = fileInfo;
					if ( presetInfo.name == null || presetInfo.name.Length == 0 )
						presetInfo.name = fileInfo.Name;
				}
			}
			catch( FileLoadException )
			{
				presetInfo = null;
			}
			finally
			{
				if (null != readStream)
					readStream.Close();
				readStream = null;
			}		
			return presetInfo;
		}
		#endregion // Statics

		#region Properties

		#region FileInfo
		/// <summary>
		/// The <see cref="System.IO.FileInfo"/> for the preset file. 
		/// This information can be used when reading and writing the preset.
		/// </summary>
		public FileInfo FileInfo
		{
			get
			{
				return this.fileInfo;
			}
		}
		#endregion // FileInfo

		#region Description
		/// <summary>
		/// The user friendly description of the preset.
		/// </summary>
		/// <seealso cref="Name"/>
		public string Description
		{
			get
			{
				return this.description;
			}
		}
		#endregion // Description

		#region Name
		/// <summary>
		/// Returns a name of the preset.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}

		}
		#endregion // Name

		#region PresetType
		/// <summary>
		/// Identifes the type of objects the preset is applicable to.
		/// </summary>
		public PresetType PresetType
		{
			get
			{
				return this.presetType;
			}
		}
		#endregion // PresetType

		#endregion // Properties
	}
}
