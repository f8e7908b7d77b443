/*
 * Pairs a toolbar with its relative hidden location and makes that pair serializable. Serializing
 * writes the location and the toolbar's key, not the toolbar itself. The deserialization
 * constructor restores only the key and location, so Toolbar stays null until Initialize looks the
 * key up in a manager's Toolbars collection.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Runtime.Serialization;
    using Infragistics.Shared.Serialization;

    /// <summary>
    /// Helper class used to save the re-dock information on a toolbar.
    /// </summary>
    [Serializable]
    internal sealed class RelativeHiddenToolbarInfo : ISerializable
	{
		#region Private Variables

        /// <summary>
        /// Set by the public constructor or by Initialize; null on a freshly deserialized instance.
        /// </summary>
        private UltraToolbar        toolbar;
        /// <summary>
        /// Filled only by the deserialization constructor and read only by Initialize.
        /// </summary>
        private string              deserializedToolbarKey;
        private RelativeHiddenToolbarLocation           relativeLocation;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="toolbar"></param>
		/// <param name="relativeLocation"></param>
		public RelativeHiddenToolbarInfo( UltraToolbar toolbar, RelativeHiddenToolbarLocation relativeLocation )
		{
			this.toolbar = toolbar;
			this.relativeLocation = relativeLocation;
		}

		#endregion Constructor

        #region SerializationConstructor

        /// <summary>
        /// Initializes a new <see cref="RelativeHiddenToolbarInfo"/> instance.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        private RelativeHiddenToolbarInfo(SerializationInfo info, StreamingContext context)
        {
            SerializationEntry entryread;
            // Entries are matched by name while enumerating. Order does not matter, unknown names
            // are skipped, and a missing entry leaves its field at the default.
            SerializationInfoEnumerator info_enumerator = info.GetEnumerator();            
            while (info_enumerator.MoveNext())
            {
                entryread = info_enumerator.Current;

                switch (entryread.Name)
                {
                    case "ToolbarKey":
                        this.deserializedToolbarKey = (System.String)Utils.DeserializeProperty(entryread, typeof(System.String), this.deserializedToolbarKey);
                        break;

                    case "RelativeLocation":
                        this.relativeLocation = (RelativeHiddenToolbarLocation)Utils.DeserializeProperty(entryread, typeof(RelativeHiddenToolbarLocation), this.relativeLocation);
                        break;
                }
            }
        }

        #endregion //SerializationConstructor

        #region Methods

        #region ISerializable.GetObjectData Method

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Utils.SerializeProperty(info, "RelativeLocation", this.RelativeLocation);
            // Requires Toolbar to be non-null, meaning the instance was built with a toolbar or
            // has been resolved through Initialize.
            Utils.SerializeProperty(info, "ToolbarKey", this.Toolbar.Key);
        } 

        #endregion //ISerializable.GetObjectData Method	

        #region PostDeserializationInitialize

        /// <summary>
        /// Initializes the toolbar reference after deserialization.
        /// </summary>        
        /// <returns></returns>
        public bool Initialize(UltraToolbarsManager toolbarsManager)
        {
			// Example: if the stored key is not in the collection, IndexOf returns -1. The method
			// then returns false and leaves toolbar unchanged.
			int index = toolbarsManager.Toolbars.IndexOf(this.deserializedToolbarKey);

            if (index < 0)
                return false;

            this.toolbar = toolbarsManager.Toolbars[index];

            return true;
        }  
      
		#endregion PostDeserializationInitialize	

        #endregion Methods

		#region Properties

		/// <summary>
		///  Relative Hidden Toolbar Location
		/// </summary>
		public RelativeHiddenToolbarLocation RelativeLocation
		{
			get { return this.relativeLocation; }
		}


		/// <summary>
		/// The toolbar.
		/// </summary>
        public UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		#endregion Properties
	}
}
