/*
 * Saves an object's designer-visible properties to XML and reads them back, using TypeDescriptor
 * property descriptors rather than XmlSerializer. Each public static entry point creates a
 * short-lived Serializer bound to one target and, for presets, sets its PresetType before any
 * work, because GetFilteredProperties reads it. Saving runs WriteLayoutToXml into a recursive
 * WriteProperties, which turns simple values into attributes and nested objects, collections and
 * images into child elements. Loading builds an XmlTextReader whose namespace manager is preloaded
 * with tag prefixes, parses it into an XmlDocument, and finds the element for the target type.
 * ProcessXmlData then walks that element, setting properties from attributes and recursing into
 * child elements.
 */
#region Using directives


using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Text;
using System.Collections.Generic;

#endregion // Using directives


namespace Infragistics.Win.UltraWinGauge
{
    #region Serializer

    /// <summary>
    /// Instances are created only inside the static Save and Load methods, one per call. Each holds
    /// the target and the preset type for a single save or load pass.
    /// </summary>
    public class Serializer
    {
        #region Fields

        /// <summary>
        /// The root object being written or filled. Its type also drives tag-prefix lookup,
        /// namespace registration and resolution of collection item types during loading.
        /// </summary>
        private object target;
        /// <summary>
        /// Defaults to All. It only affects the result when a filter node is present, because
        /// GetFilteredProperties returns the unfiltered property set otherwise.
        /// </summary>
        private PresetType presetType = PresetType.All;
        #endregion // Fields

        #region Constructor

        internal Serializer(object target)
        {
            this.target = target;
        }
        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Filter document supplied by targets that implement ISupportPresetSerialization. For any
        /// other target it is null, which turns off property filtering on save and turns off the
        /// reset step on load.
        /// </summary>
        private XmlDocument Exclusions
        {
            get
            {
                if (target is ISupportPresetSerialization)
                {
                    return ((ISupportPresetSerialization)target).FilterDocument;
                }
                return null;
            }
        }

        private PresetType PresetType
        {
            get
            {
                return presetType;
            }
            set
            {
                presetType = value;
            }
        }

        /// <summary>
        /// An empty result means the root element is written and searched as the bare type name.
        /// Callers append ':' only when the prefix is non-empty, giving either "prefix:TypeName" or
        /// "TypeName".
        /// </summary>
        private string TagPrefix
        {
            get
            {
                if (target == null)
                {
                    return string.Empty;
                }
                return this.GetTagPrefixForType(target.GetType());
            }
        }

        private string TargetNamespace
        {
            get
            {
                if (this.Target == null)
                {
                    return string.Empty;
                }
                return this.Target.GetType().Namespace;
            }
        }

        private object Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }
        #endregion // Properties


        #region Methods

        #region LoadPreset

        /// <summary>
        /// Loads the layout and appearance settings from the specified preset file.
        /// </summary>
        /// <param name="target">Target object that must be serialized.</param>
        /// <param name="filePath">Path and name of the xml file.</param>
        /// <param name="reset">Determines whether the saved settings overwrite the current settings or whether the properties of the target object values are first reset before loading the saved values from the file.</param>
        /// <seealso cref="LoadPreset( object, Stream, bool)"/>
        /// <seealso cref="LoadPreset( object, TextReader, bool)"/>
        /// <seealso cref="SavePreset( object, String, string, string, PresetType)"/>
        public static void LoadPreset(object target, string filePath, bool reset)
        {
            // Stays null if reading the preset header fails. In that case the serializer keeps its
            // default PresetType of All.
            PresetInfo info = null;

            // Unlike the Stream and TextReader overloads, which return silently, this overload
            // rejects a null target with an exception.
            if (target == null)
            {
                throw new System.ArgumentException("LE_PresetLoadTargetNull_Msg", "target");
            }

            FileStream fs = null;

            try
            {
                // If the file cannot be opened, fs stays null, the finally block does nothing, and
                // the exception from File.OpenRead reaches the caller.
                fs = File.OpenRead(filePath);
                info = PresetInfo.LoadFromXml(fs, target);
            }
            finally
            {
                if (fs != null)
                {
                    // The layout is read inside the finally block, on the same FileStream that was
                    // just passed to PresetInfo.LoadFromXml.
                    Serializer s = new Serializer(target);
                    if (info != null)
                    {
                        // The header's preset type is copied onto the serializer so that
                        // GetFilteredProperties limits the reset step to the same property group
                        // that was saved.
                        s.presetType = info.PresetType;
                    }
                    s.ReadLayoutFromXml(s.GetXmlReader(fs), reset);
                    // This overload opened the file, so it closes it here. The Stream and
                    // TextReader overloads leave closing to their callers.
                    fs.Close();
                    fs = null;
                    s = null;
                }
            }
        }

        /// <summary>
        /// Loads the appearance and layout settings from the specified stream object.
        /// </summary>
        /// <param name="target">Target object that must be serialized.</param>
        /// <param name="xtw">Stream object that contains the XML source.</param>
        /// <param name="reset">Determines whether the saved settings overwrite the current settings or whether the properties of the target object values are first reset before loading the saved values from the file.</param>
        /// <seealso cref="LoadPreset( object, String, bool)"/>
        /// <seealso cref="LoadPreset( object, TextReader, bool)"/>
        /// <seealso cref="SavePreset( object, String, string, string, PresetType)"/>
        public static void LoadPreset(object target, Stream xtw, bool reset)
        {
            // Null arguments are ignored rather than reported, so a missing stream loads nothing
            // and raises no error.
            if (target == null || xtw == null)
            {
                return;
            }
            
            // The header and the layout are both read from the same stream object. Any reading
            // position left by the header pass carries into GetXmlReader.
            PresetInfo info = PresetInfo.LoadFromXml(xtw, target);

            Serializer s = new Serializer(target);
            if (info != null)
            {
                s.presetType = info.PresetType;
            }
            // The caller's stream is not closed here, so it remains open after loading.
            s.ReadLayoutFromXml(s.GetXmlReader(xtw), reset);
            
            s = null;
        }

        /// <summary>
        /// Loads the appearance and layout settings from the specified text reader.
        /// </summary>
        /// <param name="target">Target object that must be serialized.</param>
        /// <param name="reader">Text Reader object that contains the XML source.</param>
        /// <param name="reset">Determines whether the saved settings overwrite the current settings or whether the properties of the target object values are first reset before loading the saved values from the file.</param>
        /// <seealso cref="LoadPreset( object, String, bool)"/>
        /// <seealso cref="LoadPreset( object, Stream, bool)"/>
        /// <seealso cref="SavePreset( object, String, string, string, PresetType)"/>
        public static void LoadPreset(object target, TextReader reader, bool reset)
        {
            if (target == null || reader == null)
            {
                return;
            }

            // A TextReader can be consumed only once. The whole text is therefore buffered, then
            // parsed twice: through a StringReader for the header, and as an XML fragment string
            // for the layout.
            string content = reader.ReadToEnd();

            Serializer s = new Serializer(target);

            PresetInfo info = PresetInfo.LoadFromXml(new StringReader(content), target);

            if (info != null)
            {
                s.presetType = info.PresetType;
            }
            s.ReadLayoutFromXml(s.GetXmlReader(content), reset);

            s = null;
        }
        #endregion // LoadPreset

        #region GetPresetHeader

        /// <summary>
        /// Builds the text written as an XML comment ahead of the root element. Empty or null name
        /// and description drop their attributes. For example, name "Dial", desc null and type All
        /// give &lt;PresetInfo PresetName="Dial"  PresetType="All" /&gt;, with a double space where
        /// the description would go.
        /// </summary>
        private string GetPresetHeader(string name, string desc, PresetType presetType)
        {
            return string.Format("<PresetInfo {0} {1} {2} />",
                name != null && name.Length > 0 ? string.Format("PresetName=\"{0}\"", name) : string.Empty,
                desc != null && desc.Length > 0 ? string.Format("PresetDescription=\"{0}\"", desc) : string.Empty,
                string.Format("PresetType=\"{0}\"", Enum.GetName(typeof(PresetType), presetType)));
        }
        #endregion // GetPresetHeader

        #region Tag prefixes

        /// <summary>
        /// Maps a prefix and local name from a collection item's tag to a type, so that
        /// ProcessXmlData can construct missing items. It returns null at once when the target is
        /// not an IComponent.
        /// </summary>
        private System.Type GetTypeFromPrefix(string prefix, string objectName)
        {
            System.Type foundType = null;
            IComponent component = target as IComponent;
            if (component != null)
            {
                TagPrefixAttribute tagPrefixAttribute = this.GetTagPrefixAttribute(target.GetType().Assembly);

                // Every TagPrefixAttribute whose TagPrefix equals the requested prefix reassigns
                // foundType. The loop does not stop early, so the result comes from the last
                // matching attribute examined, walking from the target type toward its base types.
                for (System.Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
                {
                    object[] attributes = type.Assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true);
                    foreach (TagPrefixAttribute attribute in attributes)
                    {
                        if (attribute.TagPrefix == prefix)
                        {
                            foundType = type.Assembly.GetType(attribute.NamespaceName + "." + objectName);
                        }
                    }
                }

                // Falls back to assemblies referenced by the target's assembly. A referenced
                // assembly is considered only if it passes IsSignedByInfragistics and is already
                // loaded in the AppDomain, matched by full name. Only its first TagPrefixAttribute
                // is checked, and the search stops at the first type found.
                if (foundType == null)
                {
                    AssemblyName[] referencedAssemblies = target.GetType().Assembly.GetReferencedAssemblies();
                    Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

                    foreach (AssemblyName referencedAssembly in referencedAssemblies)
                    {
                        if (this.IsSignedByInfragistics(referencedAssembly))
                        {
                            foreach (Assembly loadedAssembly in loadedAssemblies)
                            {
                                if (loadedAssembly.FullName == referencedAssembly.FullName)
                                {
                                    tagPrefixAttribute = this.GetTagPrefixAttribute(loadedAssembly);
                                    if (tagPrefixAttribute != null && tagPrefixAttribute.TagPrefix == prefix)
                                    {
                                        foundType = loadedAssembly.GetType(tagPrefixAttribute.NamespaceName + "." + objectName);
                                        break;
                                    }
                                }
                            }
                            if (foundType != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return foundType;
        }

        /// <summary>
        /// Returns the first TagPrefixAttribute of the assembly, or null when the assembly is null
        /// or carries none.
        /// </summary>
        private TagPrefixAttribute GetTagPrefixAttribute(Assembly assembly)
        {
            if (assembly != null)
            {
                Attribute[] attributes = assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true) as Attribute[];
                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0] as TagPrefixAttribute;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every TagPrefix in attribute order. When there are none, it returns null rather
        /// than an empty array, so callers must check for null.
        /// </summary>
        private string[] GetAllAssemblyPrefixes(Assembly assembly)
        {
            string[] prefixes = null;
            if (assembly != null)
            {
                Attribute[] attributes = assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true) as Attribute[];
                TagPrefixAttribute tagPrefixAttribute = null;
                if (attributes != null && attributes.Length > 0)
                {
                    prefixes = new string[attributes.Length];
                    for (int i = 0; i < attributes.Length; i++)
                    {
                        tagPrefixAttribute = attributes[i] as TagPrefixAttribute;
                        prefixes[i] = tagPrefixAttribute.TagPrefix;
                    }
                }
            }
            return prefixes;
        }

        /// <summary>
        /// When an assembly declares several prefixes, the one whose NamespaceName equals the
        /// type's namespace wins. If none matches, the loop ends on the last attribute examined and
        /// that prefix is used. With a single attribute, its prefix is used regardless of
        /// namespace. With no attribute, the result is "".
        /// </summary>
        private string GetTagPrefixForType(System.Type objectType)
        {
            string prefix = "";
            Assembly assembly = Assembly.GetAssembly(objectType);
            if (assembly != null)
            {
                Attribute[] attributes = assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true) as Attribute[];
                TagPrefixAttribute tagPrefixAttribute = null;
                if (attributes != null && attributes.Length > 0)
                {
                    if (attributes.Length > 1)
                    {
                        foreach (Attribute attribute in attributes)
                        {
                            tagPrefixAttribute = attribute as TagPrefixAttribute;
                            if (tagPrefixAttribute != null && tagPrefixAttribute.NamespaceName == objectType.Namespace)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        tagPrefixAttribute = attributes[0] as TagPrefixAttribute;
                    }

                    if (tagPrefixAttribute != null)
                    {
                        prefix = tagPrefixAttribute.TagPrefix;
                    }
                }
            }
            return prefix;
        }

        /// <summary>
        /// Used to build the "urn:" namespace URI registered for each referenced assembly's prefix
        /// in GetXmlReader.
        /// </summary>
        private string GetTargetNamespaceForType(System.Type objectType)
        {
            return objectType.Namespace;
        }
        #endregion // Tag prefixes

        #region SaveAsXml

        /// <summary>
        /// Saves all property values of the target object as xml to the specified <see cref="System.IO.TextWriter">TextWriter</see> object.
        /// </summary>
        /// <param name="target">Target object that must be serialized.</param>
        /// <param name="writer">The <see cref="System.IO.TextWriter">TextWriter</see> object to save to.</param>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static void SaveAsXml(object target, TextWriter writer)
        {
            // Null target or writer makes the call a no-op.
            if (target == null || writer == null)
            {
                return;
            }

            Serializer s = new Serializer(target);
            // The XmlTextWriter wraps the caller's writer and is neither flushed nor closed here.
            // Getting the output out of the TextWriter is left to the caller.
            XmlTextWriter xmlWriter = new XmlTextWriter(writer);
            xmlWriter.Formatting = Formatting.Indented;
            // Passes an empty comment, no filter and serializeAllValues true. Every top-level
            // property still has to pass ShouldSerializeValue in WriteProperties, so the flag only
            // widens the sub-properties written for Content-visible properties.
            s.WriteLayoutToXml(xmlWriter, string.Empty, null, true);
        }

        /// <summary>
        /// Saves the target object to the file described by the specified preset information.
        /// </summary>
        /// <param name="target">Target object that must be serialized.</param>
        /// <param name="presetInfo">Preset information that holds the file, name, description and preset type.</param>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static void SaveAsXml(object target, PresetInfo presetInfo)
        {
            // Missing preset info, file info or target returns without writing anything.
            if (presetInfo == null || presetInfo.FileInfo == null || target == null)
            {
                return;
            }

            XmlTextWriter xmlWriter = null;

            try
            {
                // Any failure to create the file is swallowed. The method then returns through the
                // null check below without writing.
                xmlWriter = new XmlTextWriter(presetInfo.FileInfo.FullName, Encoding.UTF8);
            }
            catch (Exception)
            {
            }

            if (xmlWriter == null)
            {
                return;
            }

            xmlWriter.Formatting = Formatting.Indented;
            Serializer s = new Serializer(target);
            // Set before writing so the filter document's property lists are applied for the
            // requested preset type.
            s.PresetType = presetInfo.PresetType;
            s.WriteLayoutToXml(xmlWriter, s.GetPresetHeader(presetInfo.Name, presetInfo.Description, presetInfo.PresetType));
            // Closing the writer ends the document and releases the file handle.
            xmlWriter.Close();
        }
        #endregion // SaveAsXml

        #region SavePreset

        /// <summary>
        /// Saves the target object to the specified <see cref="System.IO.TextWriter">TextWriter</see> object.
        /// </summary>
        /// <param name="target">Target object that must be serialized.</param>
        /// <param name="textWriter">The <see cref="System.IO.TextWriter">TextWriter</see> object to save to.</param>
        /// <param name="name">Name for the preset.</param>
        /// <param name="desc">Description for the preset.</param>
        /// <param name="presetType">Determines whether the Appearance, Layout, or both will be saved to the file.</param>
        /// <seealso cref="SavePreset( object, Stream, string, string, PresetType)"/>
        /// <seealso cref="SavePreset( object, String, string, string, PresetType)"/>
        /// <seealso cref="LoadPreset( object, String, bool)"/>
        public static void SavePreset(object target, TextWriter textWriter, string name, string desc, PresetType presetType)
        {
            // Both arguments are checked up front. The messages are resource-style keys passed
            // through unchanged.
            if (target == null)
            {
                throw new System.ArgumentException("LE_PresetLoadTargetNull_Msg", "target");
            }

            if (textWriter == null)
            {
                throw new System.ArgumentException("LE_PresetLoadStreamNull_Msg", "textWriter");
            }

            // The caller's TextWriter is wrapped but not flushed or closed here, so the caller
            // keeps ownership of it.
            XmlTextWriter xmlWriter = new XmlTextWriter(textWriter);
            xmlWriter.Formatting = Formatting.Indented;

            Serializer s = new Serializer(target);
            s.PresetType = presetType;

            s.WriteLayoutToXml(xmlWriter, s.GetPresetHeader(name, desc, presetType));
            s = null;
        }

        /// <summary>
        /// Saves the target object to the specified stream.
        /// </summary>
        /// <param name="target">Target object that must be serialized.</param>
        /// <param name="fileStream">The stream object to save to.</param>
        /// <param name="name">Name for the preset.</param>
        /// <param name="desc">Description for the preset.</param>
        /// <param name="presetType">Determines whether the Appearance, Layout, or both will be saved to the file.</param>
        /// <seealso cref="LoadPreset( object, Stream, bool)"/>
        /// <seealso cref="SavePreset( object, String, string, string, PresetType)"/>
        /// <seealso cref="SavePreset( object, TextWriter, string, string, PresetType)"/>
        /// <seealso cref="LoadPreset( object, String, bool)"/>
        public static void SavePreset(object target, Stream fileStream, string name, string desc, PresetType presetType)
        {
            if (target == null)
            {
                throw new System.ArgumentException("LE_PresetLoadTargetNull_Msg", "target");
            }

            if (fileStream == null)
            {
                throw new System.ArgumentException("LE_PresetLoadStreamNull_Msg", "fileStream");
            }

            Serializer s = new Serializer(target);

            // We use UTF-8 encoding here, because the StreamWriter class cannot decode the unicode encoding type, which is what the default encoding type is.
            XmlTextWriter xmlWriter = new XmlTextWriter(fileStream, Encoding.UTF8);
            xmlWriter.Formatting = Formatting.Indented;
            s.PresetType = presetType;
            s.WriteLayoutToXml(xmlWriter, s.GetPresetHeader(name, desc, presetType));
            // Flushed but not closed, so the caller's stream stays open and its position ends
            // after the written document.
            xmlWriter.Flush();

            s = null;
            xmlWriter = null;
        }

        /// <summary>
        /// Saves the target object to the specified file.
        /// </summary>
        /// <param name="target">Target object that must be serialized.</param>
        /// <param name="fileName">The file to save to.</param>
        /// <param name="name">Name for the preset.</param>
        /// <param name="desc">Description for the preset.</param>
        /// <param name="presetType">Determines whether the Appearance, Layout, or both will be saved to the file.</param>
        /// <seealso cref="LoadPreset( object, String, bool)"/>
        /// <seealso cref="SavePreset( object, Stream, string, string, PresetType)"/>
        /// <seealso cref="SavePreset( object, TextWriter, string, string, PresetType)"/>
        public static void SavePreset(object target, string fileName, string name, string desc, PresetType presetType)
        {
            if (target == null)
            {
                throw new System.ArgumentException("LE_PresetLoadTargetNull_Msg", "target");
            }

            XmlTextWriter xmlWriter = null;

            // If the XmlTextWriter constructor throws, xmlWriter stays null, the finally block
            // skips the write, and the exception propagates.
            try
            {
                // We use UTF-8 encoding here, because the StreamWriter class cannot decode the unicode encoding type, which is what the default encoding type is.
                xmlWriter = new XmlTextWriter(fileName, Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
            }
            finally
            {
                // Writing happens in the finally block, only once the writer exists. The file is
                // flushed and closed here because this overload created it.
                if (xmlWriter != null)
                {
                    Serializer s = new Serializer(target);
                    s.PresetType = presetType;
                    s.WriteLayoutToXml(xmlWriter, s.GetPresetHeader(name, desc, presetType));
                    xmlWriter.Flush();
                    xmlWriter.Close();
                    s = null;
                }
            }
        }
        #endregion // SavePreset

        #region WriteLayoutToXml

        /// <summary>
        /// Save paths that carry a preset header use the target's own filter document and write
        /// only values that ShouldSerializeValue reports.
        /// </summary>
        private void WriteLayoutToXml(XmlTextWriter xmlWriter, string commentNode)
        {
            WriteLayoutToXml(xmlWriter, commentNode, this.Exclusions);
        }

        private void WriteLayoutToXml(XmlTextWriter xmlWriter, string commentNode, XmlDocument filterDoc)
        {
            this.WriteLayoutToXml(xmlWriter, commentNode, filterDoc, false);
        }
        /// <summary>
        /// Serializes the properties of an object into a text XML file.
        /// </summary>
        /// <param name="xmlWriter">The <see cref="System.Xml.XmlTextWriter">XmlTextWriter</see> to write the XML to.</param>
        /// <param name="commentNode">Comment to write to the new node.</param>
        /// <param name="filterDoc">An xml document containing filter settings that determine what properties to export.</param>
        /// <param name="serializeAllValues">Determines if all property values should be serialized or only the ones which are different from the default.</param>
        private void WriteLayoutToXml(XmlTextWriter xmlWriter, string commentNode, XmlDocument filterDoc, bool serializeAllValues)
        {
            // The prefix is computed before the null-writer check, so a null writer still costs a
            // reflection lookup before the method returns.
            string prefix = this.TagPrefix;
            if (prefix != null && prefix.Length > 0)
                prefix += ":";
            if (xmlWriter == null)
            {
                return;
            }

            // Writes the declaration, then the comment, then the root element. For a target type
            // Gauge with prefix x, the root element is named "x:Gauge". All properties become
            // attributes or children of that element.
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteComment(commentNode);
            xmlWriter.WriteStartElement(prefix + target.GetType().Name);

            // Only the document element of the filter is passed down. Deeper filter elements are
            // picked out per property by name in WriteProperties.
            XmlNode filterNode = filterDoc != null ? filterDoc.DocumentElement : null;
            this.WriteProperties(xmlWriter, target, filterNode, serializeAllValues);

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
        }

        /// <summary>
        /// Writes a nested object as an element named after the property. That object's own
        /// properties become attributes or children of this element.
        /// </summary>
        private void WriteInnerProperty(XmlTextWriter xmlWriter, PropertyDescriptor prop, object component, XmlNode filterNode, bool serializeAllValues)
        {
            xmlWriter.WriteStartElement(prop.Name);
            this.WriteProperties(xmlWriter, prop.GetValue(component), filterNode, serializeAllValues);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Handles three shapes. An ICollection becomes one child element per non-null item, each
        /// named with its runtime type and prefix. An Image becomes base64 PNG text. Anything else
        /// has its filtered properties written as attributes, with nested objects written as child
        /// elements.
        /// </summary>
        private void WriteProperties(XmlTextWriter xmlWriter, object component, XmlNode filterNode, bool serializeAllValues)
        {
            if (component == null)
            {
                return;
            }

            // Inner properties are queued and written after the loop because an XmlWriter cannot
            // write an attribute once a child element has been started. Writing them inline would
            // break as soon as a later property produced an attribute.
            Queue innerPropertyQueue = new Queue();

            if (component is ICollection)
            {
                // Items are copied into an array first. The same filterNode is passed to every
                // item, so all items of a collection share one filter.
                object[] array = new object[((ICollection)component).Count];
                ((ICollection)component).CopyTo(array, 0);
                for (int n = 0; n < array.Length; n++)
                {
                    object iListObj = array[n];
                    if (iListObj != null)
                    {
                        string prefix = this.GetTagPrefixForType(iListObj.GetType());
                        if (prefix != null && prefix.Length > 0)
                            prefix += ":";
                        xmlWriter.WriteStartElement(prefix + iListObj.GetType().Name);
                        this.WriteProperties(xmlWriter, iListObj, filterNode, serializeAllValues);
                        xmlWriter.WriteEndElement();
                    }
                }
            }
            else if (component is System.Drawing.Image)
            {
                // Encoding as PNG lets ProcessXmlData restore the image with Image.FromStream from
                // the base64 text.
                Image image = (Image)component;
                using (MemoryStream stream = new MemoryStream())
                {
                    image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    byte[] buffer = stream.ToArray();
                    xmlWriter.WriteBase64(buffer, 0, buffer.Length);
                }
            }
            else
            {
                PropertyDescriptorCollection componentProperties = this.GetFilteredProperties(component, filterNode);

                if (componentProperties != null)
                {
                    foreach (PropertyDescriptor prop in componentProperties)
                    {
                        if (prop != null)
                        {
                            bool isInnerProperty = false;
                            // PersistenceMode.InnerProperty marks properties written as child
                            // elements rather than attributes.
                            PersistenceModeAttribute persistAttr = prop.Attributes[typeof(PersistenceModeAttribute)] as PersistenceModeAttribute;
                            if (persistAttr != null)
                            {
                                isInnerProperty = persistAttr.Mode == PersistenceMode.InnerProperty;
                            }
                            // Hidden properties are never written. The ShouldSerializeValue check
                            // below skips values that are still at their default.
                            if (prop.SerializationVisibility != DesignerSerializationVisibility.Hidden)
                            {
                                if (prop.ShouldSerializeValue(component))
                                {
                                    if (isInnerProperty)
                                    {
                                        XmlNode currentFilterNode = null;
                                        if (filterNode != null)
                                        {
                                            // The descendant axis finds the first element with
                                            // this property's name anywhere below the current
                                            // filter node, not only a direct child.
                                            currentFilterNode = filterNode.SelectSingleNode("descendant::" + prop.Name);
                                        }
                                        innerPropertyQueue.Enqueue(new object[] { prop, component, currentFilterNode });
                                    }
                                    else if (prop.SerializationVisibility == DesignerSerializationVisibility.Content)
                                    {
                                        if (prop.ShouldSerializeValue(component) || serializeAllValues)
                                        {
                                            foreach (PropertyDescriptor innerProp in prop.GetChildProperties(prop.GetValue(component)))
                                            {
                                                if (innerProp.SerializationVisibility == DesignerSerializationVisibility.Visible)	// don't show properties set to content or hidden
                                                {
                                                    if (innerProp.ShouldSerializeValue(prop.GetValue(component)) || serializeAllValues)
                                                    {
                                                        if (innerProp.Converter.CanConvertTo(typeof(string)))
                                                        {
                                                            try
                                                            {
                                                                // Invariant conversion keeps numbers and colors
                                                                // culture-independent, matching
                                                                // ConvertFromInvariantString in ProcessXmlData.
                                                                xmlWriter.WriteAttributeString(
                                                                    prop.Name + "-" + innerProp.Name,
                                                                    innerProp.Converter.ConvertToInvariantString(
                                                                    innerProp.GetValue(prop.GetValue(component))
                                                                ));
                                                            }
                                                            catch (NullReferenceException) { }
                                                            // gets thrown when serializing fonts - ignore
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (prop.ShouldSerializeValue(component) || serializeAllValues)
                                    {
                                        // Properties whose converter cannot produce a string are
                                        // silently left out of the output.
                                        if (prop.Converter.CanConvertTo(typeof(string)))
                                        {
                                            xmlWriter.WriteAttributeString(prop.Name, prop.Converter.ConvertToInvariantString(prop.GetValue(component)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Queued inner properties are written here in the order they were found, after every
            // attribute of this element has been emitted.
            if (innerPropertyQueue != null && innerPropertyQueue.Count > 0)
            {
                while (innerPropertyQueue.Count > 0)
                {
                    object[] array = (innerPropertyQueue.Dequeue() as object[]);
                    this.WriteInnerProperty(xmlWriter, array[0] as PropertyDescriptor, array[1], array[2] as XmlNode, serializeAllValues);
                }
            }
        }





        /// <summary>
        /// Returns the full TypeDescriptor property set when there is no filter node. Otherwise it
        /// reads three space-separated name lists from the node's attributes, where "*" as the
        /// first entry means no explicit list. It then chooses a set by PresetType and removes the
        /// exclusions. For example, AppearanceProperties="BackColor ForeColor" and
        /// BehaviorProperties="Enabled" give BackColor, ForeColor and Enabled for All, only
        /// BackColor and ForeColor for Appearance, and only Enabled for Behavior.
        /// </summary>
        private PropertyDescriptorCollection GetFilteredProperties(object component, XmlNode filterNode)
        {
            if (component == null)
            {
                return null;
            }

            string[] exclusions = null;
            string[] behaviorProperties = null;
            string[] appearanceProperties = null;

            PropertyDescriptorCollection allProps = TypeDescriptor.GetProperties(component);
            // we want to remove the properties by copying them to another collection, so we need an editable collection.
            // We could also keep track and have them not serialized.
            ArrayList propsToSerialize = new ArrayList(allProps);

            ArrayList filteredAppearanceProps = null;
            ArrayList filteredBehaviorProps = null;

            if (filterNode != null)
            {
                if (filterNode.Attributes != null && filterNode.Attributes.Count > 0)
                {
                    XmlAttribute exclusionsAttribute = filterNode.Attributes["Exclusions"];
                    if (exclusionsAttribute != null)
                    {
                        // Names are split on single spaces, so two spaces in a row produce an
                        // empty name. That name matches no property.
                        exclusions = exclusionsAttribute.Value.Split(new char[] { ' ' });
                    }

                    exclusionsAttribute = filterNode.Attributes["BehaviorProperties"];
                    if (exclusionsAttribute != null)
                    {
                        behaviorProperties = exclusionsAttribute.Value.Split(new char[] { ' ' });
                    }

                    exclusionsAttribute = filterNode.Attributes["AppearanceProperties"];
                    if (exclusionsAttribute != null)
                    {
                        appearanceProperties = exclusionsAttribute.Value.Split(new char[] { ' ' });
                    }
                }

                if (appearanceProperties != null && appearanceProperties.Length > 0 && appearanceProperties[0] != "*")
                {
                    filteredAppearanceProps = new ArrayList();
                    for (int i = 0; i < appearanceProperties.Length; i++)
                    {
                        // Listed appearance names that the component does not have are skipped.
                        PropertyDescriptor descriptor = allProps[appearanceProperties[i]];
                        if (descriptor != null)
                        {
                            filteredAppearanceProps.Add(descriptor);
                        }
                    }
                }

                if (behaviorProperties != null && behaviorProperties.Length > 0 && behaviorProperties[0] != "*")
                {
                    filteredBehaviorProps = new ArrayList();
                    for (int i = 0; i < behaviorProperties.Length; i++)
                    {
                        PropertyDescriptor descriptor = allProps[behaviorProperties[i]];
                        filteredBehaviorProps.Add(descriptor);
                    }
                }

                switch (this.PresetType)
                {
                    // With no explicit appearance list, All keeps every property even if a
                    // behavior list exists. With one, the behavior names are merged in without
                    // duplicates.
                    case PresetType.All:
                        if (filteredAppearanceProps != null)
                        {
                            propsToSerialize = filteredAppearanceProps;
                            if (filteredBehaviorProps != null)
                            {
                                foreach (PropertyDescriptor prop in filteredBehaviorProps)
                                {
                                    if (!propsToSerialize.Contains(prop))
                                    {
                                        propsToSerialize.Add(prop);
                                    }
                                }
                            }
                        }
                        break;
                    case PresetType.Behavior:
                        if (filteredBehaviorProps != null)
                        {
                            propsToSerialize = filteredBehaviorProps;
                        }
                        break;
                    case PresetType.Appearance:
                        if (filteredAppearanceProps != null)
                        {
                            propsToSerialize = filteredAppearanceProps;
                        }
                        // filter out anything that's specifically listed as behavior property or exclusion
                        if ((appearanceProperties == null || (appearanceProperties.Length <= 1 && appearanceProperties[0] == "*")) && filteredBehaviorProps != null && filteredBehaviorProps.Count > 0)
                        {
                            for (int i = 0; i < filteredBehaviorProps.Count; i++)
                            {
                                propsToSerialize.Remove(filteredBehaviorProps[i]);
                            }
                        }
                        break;
                }

                if (exclusions != null && exclusions.Length > 0)
                {
                    for (int i = 0; i < exclusions.Length; i++)
                    {
                        // Exclusions are applied last, for every preset type. Removing a name that
                        // the list does not contain changes nothing.
                        propsToSerialize.Remove(allProps[exclusions[i]]);
                    }
                }
                // A new collection is built from the selected descriptors in list order, which is
                // the order their attributes are written or reset.
                return new PropertyDescriptorCollection(propsToSerialize.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
            }
            return allProps;
        }
        #endregion // WriteLayoutToXml

        #region LoadFromXml

        /// <summary>
        /// Loads property settings from the specified stream object that contains xml that was generated by this class.
        /// </summary>
        /// <param name="target">Target object that must be deserialized.</param>
        /// <param name="stream">Stream object that contains the XML source.</param>
        /// <param name="reset">Determines whether the saved settings overwrite the current settings or whether the properties of the target object values are first reset before loading the saved values from the file.</param>
        /// <seealso cref="LoadFromXml( object, string, bool)"/>
        /// <seealso cref="SaveAsXml( System.Object, System.IO.TextWriter)"/>
        /// <seealso cref="SaveAsXml( object, PresetInfo)"/>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static void LoadFromXml(object target, Stream stream, bool reset)
        {
            // Null target or stream makes the call a no-op. The stream is not closed here.
            if (target == null || stream == null)
            {
                return;
            }

            Serializer serializer = new Serializer(target);
            XmlTextReader xmlReader = serializer.GetXmlReader(stream);
            if (xmlReader != null)
            {
                // Passes no filter document, so ProcessXmlData skips its reset step and the reset
                // argument has no effect on this path.
                serializer.ReadLayoutFromXml(xmlReader, reset, null);
            }
        }

        /// <summary>
        /// Loads property settings from the specified string that contains xml that was generated by this class.
        /// </summary>
        /// <param name="target">Target object being serialized</param>
        /// <param name="XmlFragment">String containing the xml fragment that corresponds to the root node of the target object's type.</param>
        /// <param name="reset">Determines whether the saved settings overwrite the current settings or whether the properties of the target object values are first reset before loading the saved values from the file.</param>
        /// <seealso cref="LoadFromXml( object, Stream, bool)"/>
        /// <seealso cref="SaveAsXml( System.Object, System.IO.TextWriter)"/>
        /// <seealso cref="SaveAsXml( object, PresetInfo)"/>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static void LoadFromXml(object target, string XmlFragment, bool reset)
        {
            // A null or empty fragment returns without touching the target.
            if (target == null || XmlFragment == null || XmlFragment.Length == 0)
            {
                return;
            }

            Serializer serializer = new Serializer(target);
            // The string is parsed as an element fragment, so it may be a single element without
            // an XML declaration.
            XmlTextReader xmlReader = serializer.GetXmlReader(XmlFragment);
            if (xmlReader != null)
            {
                serializer.ReadLayoutFromXml(xmlReader, reset, null);
                serializer = null;
            }
        }

        /// <summary>
        /// Combines reader creation and parsing. It returns null when the input is not well-formed
        /// XML or is of an unsupported type.
        /// </summary>
        internal XmlDocument GetDocumentFromStream(object stream)
        {
            XmlTextReader xr = GetXmlReader(stream);
            return this.GetXmlDocument(xr);
        }

        /// <summary>
        /// Builds an XmlTextReader in element-fragment mode whose namespace manager already knows
        /// the tag prefixes. Prefixed element names such as "x:Gauge" then parse without xmlns
        /// declarations. The input object is dispatched by runtime type: string, FileStream,
        /// TextReader or other Stream.
        /// </summary>
        private XmlTextReader GetXmlReader(object stream)
        {
            XmlTextReader xr = null;

            NameTable nametable = new NameTable();
            XmlNamespaceManager nsManager = new XmlNamespaceManager(nametable);

            // Decoded with ASCII so it can be compared with referenced assemblies' public key
            // tokens decoded the same way.
            string infragisticsPublicKeyToken = Encoding.ASCII.GetString( InfragisticsPublicKeyBytes );

            // Each prefix from the target's type hierarchy is registered with an empty namespace
            // URI. This loop runs outside any try block.
            for (System.Type type = this.Target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                string[] tagPrefixes = this.GetAllAssemblyPrefixes(type.Assembly);
                if (tagPrefixes != null)
                {
                    foreach (string prefix in tagPrefixes)
                    {
                        nsManager.AddNamespace(prefix, "");
                    }
                }
            }

            AssemblyName[] referencedAssemblies = target.GetType().Assembly.GetReferencedAssemblies();
            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            // first pass, we sif for tagprefixes in assemblies that are loaded and signed by Infragistics
            foreach (AssemblyName referencedAssembly in referencedAssemblies)
            {
                try
                {
                    // A referenced assembly is skipped only when both its token string and the
                    // stored key string are non-empty and differ. Assemblies without a token are
                    // still examined.
                    byte[] pkt = referencedAssembly.GetPublicKeyToken();
                    string ptkstr = string.Empty;
                    if (pkt != null && pkt.Length > 0)
                    {
                        ptkstr = Encoding.ASCII.GetString(pkt);
                    }

                    if ((ptkstr != null && ptkstr.Length > 0) &&
                         (infragisticsPublicKeyToken != null && infragisticsPublicKeyToken.Length > 0) &&
                         (!infragisticsPublicKeyToken.Equals(ptkstr)))
                    {
                        continue;
                    }

                    // go through the loaded assemblies for infragistics signed assemblies
                    foreach (Assembly loadedAssembly in loadedAssemblies)
                    {
                        // Only assemblies already loaded in the AppDomain are examined, matched by
                        // full name. Nothing is loaded here.
                        if (loadedAssembly.FullName == referencedAssembly.FullName)
                        {
                            // retrieve all the types within the assembly and determine the prefix and namespace name
                            System.Type[] exportedTypes = loadedAssembly.GetExportedTypes();
                            if (exportedTypes != null && exportedTypes.Length > 0)
                            {
                                // Maps the prefix of the assembly's first exported type to "urn:"
                                // plus that type's namespace. For a type in namespace A.B, the URI
                                // becomes "urn:A.B".
                                nsManager.AddNamespace(GetTagPrefixForType(exportedTypes[0]), "urn:" + GetTargetNamespaceForType(exportedTypes[0]));
                            }

                            // look for additional tagPrefixAttributes
                            string[] tagPrefixes = GetAllAssemblyPrefixes(loadedAssembly);
                            if (tagPrefixes != null && tagPrefixes.Length > 0)
                            {
                                for (int i = 0; i < tagPrefixes.Length; i++)
                                {
                                    // Further prefixes are registered only if they are not already
                                    // mapped to a non-empty URI, so the mapping made just above is
                                    // not replaced.
                                    string currentPrefix = nsManager.LookupNamespace(tagPrefixes[i]);
                                    if (currentPrefix == null || currentPrefix.Length == 0)
                                    {
                                        nsManager.AddNamespace(tagPrefixes[i], "urn:infragistics.com");
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            XmlParserContext context = new XmlParserContext(null, nsManager, null, XmlSpace.None);
            if (stream != null)
            {
                // A string is treated as the XML text itself, not a file path. If the reader
                // constructor raises an XmlException, null is returned.
                if (stream is String)
                {
                    try
                    {
                        xr = new XmlTextReader((string)stream, XmlNodeType.Element, context);
                    }
                    catch (XmlException)
                    {
                    }
                }
                else if (stream is System.IO.FileStream)
                {
                    // FileStream is tested before the general Stream case, although both use the
                    // same reader constructor.
                    xr = new XmlTextReader(((System.IO.FileStream)stream), XmlNodeType.Element, context);

                }
                else if (stream is TextReader)
                {
                    // A TextReader is consumed to its end and parsed as fragment text.
                    string content = ((TextReader)stream).ReadToEnd();
                    xr = new XmlTextReader(content, XmlNodeType.Element, context);
                }
                else if (stream is Stream)
                {
                    xr = new XmlTextReader((Stream)stream, XmlNodeType.Element, context);
                }
            }
            if (xr != null)
            {
                // With no resolver, external DTDs and entities referenced by the input are not
                // fetched.
                xr.XmlResolver = null;
            }
            return xr;
        }

        /// <summary>
        /// Returns null on malformed XML or an invalid reader state. Load callers treat null as
        /// nothing to apply.
        /// </summary>
        private XmlDocument GetXmlDocument(XmlTextReader xmlReader)
        {
            //Construct the XmlDocument
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlReader);
            }
            catch (XmlException)
            {
                return null;
            }
            catch (System.InvalidOperationException)
            {
                return null;
            }
            return doc;
        }

        /// <summary>
        /// Preset loads apply the target's filter document, so the reset step can run for
        /// ISupportPresetSerialization targets.
        /// </summary>
        private void ReadLayoutFromXml(XmlTextReader xmlReader, bool reset)
        {
            this.ReadLayoutFromXml(xmlReader, reset, this.Exclusions);
        }
        #endregion // LoadFromXml

        #region IsSignedBy
        
        /// <summary>
        /// Compares the assembly's public key token with the stored key, with both decoded as ASCII
        /// strings. It returns false for a null name, when reading the token fails, or when the
        /// token is empty.
        /// </summary>
        private bool IsSignedByInfragistics( AssemblyName assembly )
        {
            if ( assembly == null )
                return false;

            byte[] assemblyKeyBuff = null;

            try
            {
                assemblyKeyBuff = assembly.GetPublicKeyToken();
            }
            catch ( Exception )
            {
            }

            string assemblyKey = string.Empty;

            if ( assemblyKeyBuff != null && assemblyKeyBuff.Length > 0 )
                assemblyKey = Encoding.ASCII.GetString( assemblyKeyBuff );

            return
                (  assemblyKey != null
                && assemblyKey.Length > 0
                && assemblyKey.Equals( Encoding.ASCII.GetString( InfragisticsPublicKeyBytes ) ) );
        }

        /// <summary>
        /// Convenience overload that checks an Assembly through its AssemblyName.
        /// </summary>
        private bool IsSignedByInfragistics( Assembly assembly )
        {
            return assembly != null && this.IsSignedByInfragistics( assembly.GetName() );
        }
        #endregion // IsSignedBy
        
        #region ReadLayoutFromXml

        /// <summary>
        /// The load counterpart of WriteLayoutToXml. It parses the input, locates the element for
        /// the target, and hands it to ProcessXmlData together with the root of the filter
        /// document. A parse failure returns without changing the target.
        /// </summary>
        private void ReadLayoutFromXml(XmlTextReader xmlReader, bool reset, XmlDocument filterDoc)
        {
            string prefix = this.TagPrefix;
            if (prefix != null && prefix.Length > 0)
                prefix += ":";

            // Construct the XmlDocument
            XmlDocument doc = this.GetXmlDocument(xmlReader);
            if (doc == null)
            {
                return;
            }

            // Get the node in the xml which contains our control
            // First check if the Type of the control is the root node
            // The node should be either in the form <NamespaceName.ControlType...>
            XmlNode node = this.FindControlNode(doc.DocumentElement, prefix + target.GetType().Name);
            // If no element carries the target's own type name, base types that pass the namespace
            // and signature checks are tried from most derived upward as "prefix:BaseName". Data
            // saved from a base type can therefore load into a derived target.
            if (node == null)
            {
                for (System.Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
                {
                    if (type.Namespace.StartsWith("Infragistics.") && this.IsSignedByInfragistics(type.Assembly))
                    {
                        node = this.FindControlNode(doc.DocumentElement, this.GetTagPrefixForType(type) + ":" + type.Name);
                        if (node != null)
                        {
                            break;
                        }
                    }
                }
            }

            XmlNode filterNode = null;
            if (filterDoc != null)
            {
                filterNode = filterDoc.DocumentElement;
            }
            // When no element matched, node is null and ProcessXmlData returns immediately,
            // leaving the target unchanged.
            this.ProcessXmlData(this.target, node, this.target, false, reset, filterNode);
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first element whose qualified name,
        /// including any prefix, equals componentName, ignoring case.
        /// </summary>
        private XmlNode FindControlNode(XmlNode node, string componentName)
        {
            if (node == null)
            {
                return null;
            }

            XmlNode tempNode = null;

            if (string.Compare(node.Name, componentName, true) == 0)
            {
                return node;
            }
            else if (node.HasChildNodes)
            {
                // Check if any of the children contain the component
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    tempNode = this.FindControlNode(childNode, componentName);
                    if (tempNode != null)
                    {
                        return tempNode;
                    }
                }
                return tempNode;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true when the descriptor reports a resettable value, or when the property is
        /// read-only and its declaring type has a public parameterless Reset method named after it.
        /// For example, a read-only property Appearance would need a ResetAppearance() method.
        /// </summary>
        private bool CanResetValue(PropertyDescriptor prop, object target)
        {
            return prop != null &&
                (prop.CanResetValue(target) ||
                (prop.IsReadOnly && prop.ComponentType.GetMethod("Reset" + prop.Name, new System.Type[] { }) != null));
        }

        /// <summary>
        /// Applies one XML element to currentObj, with three branches. Arrays take Index/Value
        /// children, lists are matched to child elements by position, and other objects take
        /// attributes as properties and recurse into child elements. ignoreCase is false on every
        /// call made in this class, so property name lookups here are case-sensitive.
        /// </summary>
        private void ProcessXmlData(object control, XmlNode node, object currentObj, bool ignoreCase, bool reset, XmlNode filterNode)
        {
            if (control == null || node == null || currentObj == null)
            {
                return;
            }
            PropertyDescriptorCollection filteredProps = null;
            // The reset step runs only when reset is requested and a filter node exists. Filtered
            // properties of currentObj are restored before any saved value is applied, so
            // properties missing from the file end at their defaults.
            if (reset && filterNode != null)
            {
                filteredProps = this.GetFilteredProperties(currentObj, filterNode);
                if (filteredProps != null)
                {
                    foreach (PropertyDescriptor prop in filteredProps)
                    {
                        try
                        {
                            if (this.CanResetValue(prop, currentObj))
                            {
                                prop.ResetValue(currentObj);
                            }
                        }
                        catch (Exception)
                        {
                            // some properties when you do reset, like the Format string on control. They just silently fail.
                        }
                    }
                }
            }

            object value = null;

            // If the object is an array, set the array values...this can't be done via reflection
            if (currentObj is Array)
            {
                Array currentArray = (Array)currentObj;

                // Only children that carry both Index and Value are used. For example, <Item
                // Index="2" Value="5"/> applied to an int[] sets element 2 to 5 through
                // Int32Converter.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode != null && childNode.Attributes != null && childNode.Attributes["Index"] != null && childNode.Attributes["Value"] != null)
                    {
                        // An Index that is not a number, or lies outside the array, makes
                        // Convert.ToInt32 or SetValue throw. Neither is caught in this method.
                        int n = Convert.ToInt32(childNode.Attributes["Index"].Value);

                        value = childNode.Attributes["Value"].Value;
                        TypeConverter converter = TypeDescriptor.GetConverter(currentArray.GetType().GetElementType());
                        if (converter != null && converter.CanConvertFrom(typeof(string)))
                        {
                            value = converter.ConvertFromInvariantString((string)value);
                        }

                        currentArray.SetValue(value, n);
                    }
                }
            }
            else if (currentObj is IList)
            {
                // For collection objects, we dynamically add new items to the collection if they don't exist
                int index = 0;
                // index advances for every child node, so child i is paired with the list item at
                // position i. Existing items are reused whatever their type, and only positions
                // beyond Count create new items.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode != null)
                    {
                        object obNode = null;
                        if (((IList)currentObj).Count < index + 1)
                        {
                            // get the child node (xmltag) of the current node without the namespace part and look up the actual Type
                            string fullTagName = childNode.Name;
							// Splits the tag on ':' into prefix and local name. For example,
							// "x:Range" gives ["x", "Range"].
							string[] tagParts = fullTagName != null && fullTagName.Length > 0 || TagPrefix == "" ? fullTagName.Split(':') : new string[] { TagPrefix, childNode.LocalName };
							// An unprefixed tag such as "Range" is looked up with an empty prefix.
							if (tagParts.Length < 2)
							{
								tagParts = new string[] { string.Empty, fullTagName };
							}
							
                            // Construct an instance of the type that the XML node represents and add it to the collection
                            Type type = GetTypeFromPrefix(tagParts[0], tagParts[1]);
                            if (type != null)
                            {
                                // Only types with a public parameterless constructor can be
                                // created. Otherwise obNode stays null and the recursive call
                                // below returns without doing anything.
                                ConstructorInfo iCstInfo = type.GetConstructor( System.Type.EmptyTypes );
                                if ( iCstInfo != null )
                                    obNode = iCstInfo.Invoke( new object[0] );

                                if (obNode != null)
                                {
                                    // A typed Add(type) method is preferred over IList.Add when
                                    // the collection declares one.
                                    MethodInfo methodInfo = currentObj.GetType().GetMethod("Add", new System.Type[] { type });
                                    if (methodInfo != null)
                                    {
                                        methodInfo.Invoke(currentObj, new object[] { obNode });
                                    }
                                    else
                                    {
                                        ((IList)currentObj).Add(obNode);
                                    }
                                }
                            }
                        }
                        else
                        {
                            
                            // If the item already exists in the ICollection instance, use that instance
                            obNode = ((IList)currentObj)[index];
                        }

                        // The child filter is taken by the same position as the child element,
                        // parallel to how list items are matched.
                        ProcessXmlData(
                            control,
                            childNode,
                            obNode,
                            false,
                            reset,
                            filterNode != null && filterNode.ChildNodes != null && filterNode.ChildNodes.Count > index ? filterNode.ChildNodes[index] : null
                            );
                    }
                    index++;
                }
            }
            else
            {
                // process the top-level attributes
                foreach (XmlAttribute attNode in node.Attributes)
                {
                    object targetObj = currentObj;
                    PropertyDescriptor prop = null;

                    // An attribute name with one '-' addresses a sub-property, so "Font-Bold" sets
                    // Bold on the value of Font. Names with more than one '-' leave prop null and
                    // are ignored.
                    if (attNode.Name.IndexOf('-') > -1)
                    {
                        // we've got an inner property reference:
                        string[] levels = attNode.Name.Split('-');
                        if (levels != null && levels.Length == 2)
                        {
                            prop = TypeDescriptor.GetProperties(currentObj).Find(levels[0], ignoreCase);
                            if (prop != null)
                            {
                                targetObj = prop.GetValue(currentObj);
                                prop = TypeDescriptor.GetProperties(targetObj).Find(levels[1], ignoreCase);
                            }
                        }
                    }
                    else
                    {
                        prop = TypeDescriptor.GetProperties(targetObj).Find(attNode.Name, ignoreCase);
                    }
                    // Read-only properties cannot be set from attributes. Their contents can still
                    // be filled through child elements.
                    if (prop != null && !prop.IsReadOnly)
                    {
                        #region Convert types

                        value = attNode.Value;

                        if (prop.Converter.CanConvertFrom(typeof(string))
                            || prop.PropertyType == typeof(object))
                        {
                            try
                            {
                                // If conversion fails, int properties retry with ParseInt. Any
                                // other property type rethrows, which aborts the rest of the load.
                                value = prop.Converter.ConvertFromInvariantString((string)value);
                            }
                            catch
                            {
                                if (prop.PropertyType == typeof(int))
                                    value = ParseInt((string)value);
                                else
                                    throw;
                            }

                            try
                            {
                                // Failures while setting the property are swallowed, so one
                                // rejected value does not stop the remaining attributes.
                                prop.SetValue(targetObj, value);
                            }
                            catch { }
                        }
                        #endregion // Convert types
                    }
                }

                // process the child nodes
                foreach (XmlNode childNode in (node.ChildNodes))
                {
                    // Only elements that have children or attributes are treated as property
                    // elements.
                    if (childNode.HasChildNodes || childNode.Attributes.Count != 0)
                    {
                        PropertyDescriptor prop = TypeDescriptor.GetProperties(currentObj).Find(childNode.Name, ignoreCase);

                        XmlNode currentFilterNode = null;
                        if (filterNode != null && filterNode.ChildNodes != null && prop != null)
                        {
                            currentFilterNode = filterNode.SelectSingleNode("descendant::" + prop.Name);
                        }
                        // When the filter has no element for a property that passed the filter, an
                        // element with AppearanceProperties="*" is created and appended to the
                        // filter document. That modifies the document, and the nested object's
                        // whole property set is then reset during this load.
                        if (currentFilterNode == null && prop != null && filteredProps != null && filteredProps[prop.Name] != null)
                        {
                            currentFilterNode = filterNode.OwnerDocument.CreateElement(prop.Name);
                            filterNode.AppendChild(currentFilterNode);
                            XmlAttribute att = currentFilterNode.Attributes.Append(filterNode.OwnerDocument.CreateAttribute("AppearanceProperties"));
                            att.Value = "*";
                        }
                        if (prop != null)
                        {
                            // Image properties are read from base64 PNG text. The decoded image is
                            // copied into a new Bitmap, so the assigned value does not depend on
                            // the MemoryStream disposed at the end of this block.
                            if (prop.PropertyType == typeof(System.Drawing.Image))
                            {
                                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(childNode.InnerText)))
                                {
                                    prop.SetValue(currentObj, new Bitmap(System.Drawing.Image.FromStream(stream)));
                                }
                            }
                            else
                            {
                                // Recursion fills the existing nested object in place instead of
                                // replacing it. This is how read-only properties such as
                                // collections get their contents loaded.
                                this.ProcessXmlData(control, childNode, prop.GetValue(currentObj), ignoreCase, reset, currentFilterNode);
                            }
                        }
                    }
                }
            }
        }

        #region parse int object
        /// <summary>
        /// Keeps only digit characters and parses them. "12px" becomes 12, and "-5" becomes 5
        /// because the sign is dropped. An empty input returns 0, while input with no digits makes
        /// int.Parse throw a FormatException.
        /// </summary>
        private int ParseInt(string s)
        {
            if (s == null || s.Length == 0)
                return 0;
            char[] chars = s.ToCharArray();
            StringBuilder buffer = new StringBuilder();
            foreach (char c in chars)
                if (char.IsDigit(c))
                    buffer.Append(c);
            return int.Parse(buffer.ToString());
        }
        #endregion
        #endregion // ReadLayoutFromXml

        #region Fields

        #region InfragisticsPublicKeyBytes

        /// <summary>
        /// Stored key compared with public key tokens by IsSignedByInfragistics and GetXmlReader.
        /// Both sides are decoded with ASCII before the comparison.
        /// </summary>
        private static byte[] InfragisticsPublicKeyBytes = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        #endregion //InfragisticsPublicKeyBytes

        #endregion Fields
        #endregion // Methods

    }
    #endregion // Serializer
}
