/*
 * Keeps a set of visited link references in a Hashtable that is created only when first needed.
 * The links are the keys and every value is null, so a membership check is a hash lookup. A null
 * link is stored under a shared sentinel key because a Hashtable key cannot be null.
 * IVisitedLinksManager queries are answered from the same set, ignoring link text and context.
 * Each public load and save method passes a flag to one private Load or Save, which picks a binary
 * or SOAP formatter and wraps the table in an ObjectStreamer dictionary under the name "Table".
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.FormattedLinkLabel
{
    public class VisitedLinksCollection : ICollection, IVisitedLinksManager
    {
        /// <summary>
        /// Sentinel stored in place of a null link reference, since a Hashtable key cannot be null;
        /// it is Serializable so it is written and read along with the rest of the table.
        /// </summary>
        [Serializable]
        private sealed class NullLinkRef
        {
            private static NullLinkRef val;

            // This disallows instantiation of this class
            private NullLinkRef()
            {
            }

            static NullLinkRef()
            {}

            // any NullLinkRef instance stands for a null link
            //
            public override bool Equals(object o)
            {
                return o is NullLinkRef;
            }

            public override int GetHashCode()
            {
                return 0;
            }

            internal static NullLinkRef Val
            {
                get
                {
                    // create the intance on demand
                    if (val == null)
                        val = new NullLinkRef();

                    return val;
                }
            }
        }


        /// <summary>
        /// Keys are link strings or NullLinkRef.Val, and values are always null. The field stays
        /// null until first needed and is set back to null by Clear.
        /// </summary>
        private Hashtable table;

        public VisitedLinksCollection()
        {
        }

        /// <summary>
        /// Creates the table on first access; Remove, Contains and Clear test the field directly
        /// instead, so they never allocate an empty table.
        /// </summary>
        private Hashtable Table
        {
            get
            {
                if (this.table == null)
                    this.table = new Hashtable();

                return this.table;
            }
        }

        private static object GetKey(string linkRef)
        {
            // Example: GetKey(null) returns NullLinkRef.Val, while GetKey("page.htm") returns the
            // string itself unchanged.
            return linkRef == null ? (object)NullLinkRef.Val: linkRef;
        }

        public void Add(string linkRef)
        {
            // Assigning through the indexer instead of calling Hashtable.Add means adding the same
            // link twice overwrites the entry rather than throwing.
            this.Table[GetKey(linkRef)] = null;
        }

        public void Remove(string linkRef)
        {
            if (this.table != null)
            {
                object key = GetKey(linkRef);
                // Removing a link that is not in the set does nothing.
                if (this.table.ContainsKey(key))
                    this.table.Remove(key);
            }
        }

        public void Clear()
        {
            if (this.table != null)
                this.table.Clear();

            // Dropping the table frees its storage; the next Add, Count or enumeration creates a
            // fresh one.
            this.table = null;
        }

        public bool Contains(string linkRef)
        {
            if (this.table != null)
            {
                object key = GetKey(linkRef);
                return this.table.ContainsKey(key);
            }

            return false;
        }

        /// <summary>
        /// Yields DictionaryEntry items whose Key is the link or the null sentinel and whose Value
        /// is null, not plain strings.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.Table.GetEnumerator();
        }

        public int Count
        {
            get
            {
                return this.Table.Count;
            }
        }

        void ICollection.CopyTo(Array arr, int startIndex)
        {
            // Copies DictionaryEntry items into arr, so arr must be able to hold that type.
            this.Table.CopyTo(arr, startIndex);
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return this.Table.IsSynchronized;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return this.Table.SyncRoot;
            }
        }

        internal bool IsLinkVisited(string href)
        {
            return this.Contains(href);
        }

        /// <summary>
        /// Only the link reference is recorded; linkText and context have no effect on whether a
        /// link counts as visited.
        /// </summary>
        void IVisitedLinksManager.AddToVisitedList(string linkRef, string linkText, object context)
        {
            this.Add(linkRef);
        }

        bool IVisitedLinksManager.IsLinkVisited(string linkRef, string linkText, object context)
        {
            return this.Contains(linkRef);
        }

        public void LoadFromBinary(Stream stream)
        {
            this.Load(stream, false);
        }

        public void LoadFromBinary(string filename)
        {
            this.Load(filename, false);
        }

        public void LoadFromXml(Stream stream)
        {
            this.Load(stream, true);
        }

        public void LoadFromXml(string filename)
        {
            this.Load(filename, true);
        }

        public void SaveAsBinary(Stream stream)
        {
            this.Save(stream, false);
        }

        public void SaveAsBinary(string filename)
        {
            this.Save(filename, false);
        }

        public void SaveAsXml(Stream stream)
        {
            this.Save(stream, true);
        }

        public void SaveAsXml(string filename)
        {
            this.Save(filename, true);
        }

        private void Save(string fileName, bool xml)
        {
            // FileMode.Create replaces any existing file; the finally block closes it even if
            // serialization throws.
            FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            try
            {
                this.Save(file, xml);
            }
            finally
            {
                file.Close();
            }
        }

        private void Save(Stream stream, bool xml)
        {
            if (stream == null)
                throw new ArgumentNullException(
                    SR.GetString((CultureInfo)null, "LE_V2_Exception_39"),
                    SR.GetString((CultureInfo)null, "LE_V2_Exception_40"));

            IFormatter formatter = CreateFormatter(xml);

            ObjectStreamer streamer = new ObjectStreamer("Infragistics.Win", 4);
            IDictionary serdict = streamer.Dictionary;

            // An empty table is left out of the stream, so loading that stream leaves links null
            // and the collection empty.
            if (this.Table.Count > 0)
            {
                serdict.Add("Table", this.Table);
            }

            // now write the stream
            //
            formatter.Serialize(stream, streamer);
        }

        private void Load(string fileName, bool xml)
        {
            // Opens an existing file read-only; the finally block closes it whether or not Load
            // succeeds.
            FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                this.Load(file, xml);
            }
            finally
            {
                file.Close();
            }
        }

        private void Load(Stream stream, bool xml)
        {
            if (stream == null)
                throw new ArgumentNullException(
                    SR.GetString((CultureInfo)null, "LE_V2_Exception_39"),
                    SR.GetString((CultureInfo)null, "LE_V2_Exception_40")); 

            IFormatter formatter = CreateFormatter(xml);

            // assign the custom serialization binder
            //
            formatter.Binder = new Win.Serialization.Binder();

            // Clear runs only after this call returns, so if Deserialize throws, the current
            // contents are kept.
            ObjectStreamer streamer	= formatter.Deserialize(stream) as ObjectStreamer;

            // clear the table before reloading
            // 
            this.Clear();

            // The dictionary contains serialized data for each sub-obj, and it does so
            // by using the SerializationEntry class.
            //
            Hashtable links		= null;
            // Only values that are SerializationEntry objects are examined, and only the one named
            // "Table" is used; if several share that name, the last one read wins.
            foreach (DictionaryEntry entry in streamer.Dictionary)
            {
                if (entry.Value is SerializationEntry)
                {
                    SerializationEntry item = (SerializationEntry)entry.Value;

                    switch (item.Name)
                    {
                        case "Table":
                            links	= (Hashtable)Infragistics.Shared.Serialization.Utils.DeserializeProperty(item, typeof(Hashtable), null);
                            break;
                    }
                }
            }

            if (links != null)
            {
                // The table was just cleared and the saved Hashtable's keys are unique, so Add
                // cannot meet a duplicate key here.
                foreach (DictionaryEntry entry in links)
                    this.Table.Add(entry.Key, entry.Value);
            }
        }

        private static IFormatter CreateFormatter(bool xml)
        {
            if (xml)
            {
                SoapFormatter xmlFormatter = new SoapFormatter();
                // Simple assembly style writes assembly names without strong-name details, so a
                // saved stream is not bound to one exact assembly identity.
                xmlFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                return xmlFormatter;
            }
            else
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                return binaryFormatter;
            }
        }

    }
}
