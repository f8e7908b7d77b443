using System; 
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Used internally to serialize <see cref="ColumnHeader">ColumnHeaders</see>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Serializable()]
    public class SerializedColumnID : System.Runtime.Serialization.ISerializable
    {
        private int relativeIndex;
        private bool bound;
        private SortIndicator sortIndicator;
        private bool isGroupByColumn;
        private string key;

        internal SerializedColumnID(int relativeIndex, bool bound, string key)
            : this(relativeIndex, bound, SortIndicator.None, false, key)
        {
        }

        internal SerializedColumnID( int relativeIndex, bool bound, SortIndicator sortIndicator, bool isGroupByColumn, string key )
        {
            this.relativeIndex = relativeIndex;
            this.bound = bound;
            this.sortIndicator = sortIndicator;
            this.isGroupByColumn = isGroupByColumn;
            this.key = key;
        }

        internal int RelativeIndex { get { return this.relativeIndex; } }
        internal bool Bound { get { return this.bound; } }
        internal SortIndicator SortIndicator { get { return this.sortIndicator; } }
        internal bool IsGroupByColumn { get { return this.isGroupByColumn; } }
        internal string Key { get { return this.key; } }

        /// <summary>
        /// Adds the key, relative index, bound state, sort indicator and group-by state
        /// of the column to the 'info' parameter.
        /// </summary>
        /// <param name="info">Information that is needed to serialize or deserialize an object.</param>
        /// <param name="context">Describes the source and destination of the serialized stream specified by info.</param>
        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
        void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Shared.Serialization.Utils.SerializeProperty(info, "Key", this.key);
            Shared.Serialization.Utils.SerializeProperty(info, "RelativeIndex", this.relativeIndex);
            Shared.Serialization.Utils.SerializeProperty(info, "Bound", this.bound);
            Shared.Serialization.Utils.SerializeProperty(info, "SortIndicator", this.sortIndicator);
            Shared.Serialization.Utils.SerializeProperty(info, "IsGroupByColumn", this.isGroupByColumn);
        }

        /// <summary>
        /// Initializes a new instance of the SerializedColumnID class with the specified
        /// serialization information and streaming context.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        protected SerializedColumnID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Iterate over the contents of the info shortcut list
            System.Runtime.Serialization.SerializationEntry entry;
            foreach (System.Runtime.Serialization.SerializationEntry tempLoopVar_entry in info)
            {
                entry = tempLoopVar_entry;
                switch (entry.Name)
                {
                    case "Key":
                        this.key = (string)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), key);
                        break;
                    case "RelativeIndex":
                        this.relativeIndex = (int)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), relativeIndex);
                        break;
                    case "Bound":
                        this.bound = (bool)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), bound);
                        break;
                    case "SortIndicator":
                        this.sortIndicator = (SortIndicator)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(SortIndicator), sortIndicator);
                        break;
                    case "IsGroupByColumn":
                        this.isGroupByColumn = (bool)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), isGroupByColumn);
                        break;
                }
            }
        }
    }
}
