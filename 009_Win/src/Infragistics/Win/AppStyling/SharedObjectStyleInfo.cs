/*
 * Represents a named shared object in style XML. Create reads a sharedObject element, records its
 * name attribute in the parse info and passes the element body to the inherited LoadContents. Save
 * writes the same element back with its inherited properties. A single Empty instance stands for a
 * sharedObject element that has no name attribute.
 */
using Infragistics.Win.AppStyling.Runtime;
using System.Xml;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling
{
    internal class SharedObjectStyleInfo : CustomPropertyInfo
    {
        internal static readonly SharedObjectStyleInfo Empty;
        static SharedObjectStyleInfo()
        {
            SharedObjectStyleInfo.Empty = new SharedObjectStyleInfo();
        }

        #region Constructor

        internal SharedObjectStyleInfo()
        {
        }

        #endregion // Constructor

        #region IsEmpty

        public override bool IsEmpty
        {
            // Compares by reference against the singleton, so any other instance reports non-empty
            // even when nothing is set on it.
            get { return SharedObjectStyleInfo.Empty == this; }
        }

        #endregion // IsEmpty

        #region Create

        internal static SharedObjectStyleInfo Create(XmlReader reader, StyleParseInfo parseInfo)
        {
            // Cleared first so a nameless element carries no name over from an earlier one. Such
            // an element yields Empty and its body is not loaded.
            parseInfo.SharedObjectName = null;

            if (false == reader.MoveToAttribute("name"))
                return SharedObjectStyleInfo.Empty;

            parseInfo.SharedObjectName = reader.Value;

            SharedObjectStyleInfo info = new SharedObjectStyleInfo();

            // Every attribute is scanned, and the name attribute's value is also stored as
            // ComponentName before LoadContents runs.
            reader.MoveToFirstAttribute();
            do
            {
                if (reader.LocalName == "name")
                {
                    parseInfo.ComponentName = reader.Value;
                }
            } while (reader.MoveToNextAttribute());

            info.LoadContents(reader, parseInfo, "sharedObject");

            return info;
        }

        #endregion // Create

        #region Save

        protected internal override void Save(StyleSaveInfo saveInfo, string name)
        {
            XmlWriter writer = saveInfo.Writer;
            writer.WriteStartElement("sharedObject");

            // A null name leaves out the attribute, but an empty string is still written.
            if (null != name)
                writer.WriteAttributeString("name", name);

            base.SaveProperties(saveInfo);

            writer.WriteEndElement();
        }

        #endregion // Save
    }
}
