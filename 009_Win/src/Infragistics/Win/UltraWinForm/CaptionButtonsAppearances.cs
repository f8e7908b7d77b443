/*
 * Keeps one lazily created CaptionButtonAppearances per caption button, keyed by SystemButtonId,
 * with the Undefined key holding the default set that applies to every button. The public getters
 * create an entry on first read and subscribe this object to its SubObjectPropChanged event, so a
 * change inside any entry is re-raised from OnSubObjectPropChanged, tagged with the
 * FormButtonPropertyIds value for that button. The internal Has* properties check for an entry
 * without creating one, and the ShouldSerialize*, Reset* and resolution paths rely on them to
 * avoid allocating objects as a side effect. ResolveCaptionButtonAppearance applies a button's own
 * set before the default set. Binary serialization writes only entries that report non-default
 * values, under the same names the deserialization constructor reads back.
 */
using System;


using System.Collections.Generic;

using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinForm
{
    #region CaptionButtonsAppearances Class

    /// <summary>
	/// Provides access to caption button related appearances.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CaptionButtonsAppearances : SubObjectBase, ISerializable
	{
		#region Private Members

		/// <summary>
		/// Holds the entries: Undefined maps to the default set and the other keys map to single
		/// buttons. Null until ButtonAppearancesCache is first read, and set back to null by
		/// OnDispose.
		/// </summary>
		private Dictionary<SystemButtonId, CaptionButtonAppearances> buttonAppearancesCache;
		/// <summary>
		/// Passed to every CaptionButtonAppearances created by GetButtonAppearances.
		/// </summary>
		private UltraFormManager manager;

		#endregion //Private Members

		#region Constructor

        /// <summary>
		/// Initializes a new <see cref="CaptionButtonsAppearances"/> instance.
		/// </summary>
        internal CaptionButtonsAppearances(UltraFormManager manager)
		{
			this.manager = manager;
		}

        #endregion //Constructor
        
        #region Serialization Support (Deserialization constructor)

        /// <summary>
		/// Initializes a new <see cref="CaptionButtonsAppearances"/>.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/>.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization. </param>
		protected CaptionButtonsAppearances( SerializationInfo info, StreamingContext context )
		{
			

            // Each known entry name fills one cache key, and names not listed here are skipped.
            // Entries are written straight into the dictionary rather than through the public
            // getters.
            foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "DefaultButtonAppearances":
					{
						// The default set is stored under Undefined, the same key the
						// DefaultButtonAppearances getter and ResolveCaptionButtonAppearance read.
						this.ButtonAppearancesCache[SystemButtonId.Undefined] = (CaptionButtonAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonAppearances ), null );
						break;
					}
					case "CloseButtonAppearances":
					{
						this.ButtonAppearancesCache[SystemButtonId.Close] = (CaptionButtonAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonAppearances ), null );
						break;
					}
					case "ContextHelpButtonAppearances":
					{
						this.ButtonAppearancesCache[SystemButtonId.ContextHelp] = (CaptionButtonAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonAppearances ), null );
						break;
					}
					case "MaximizeButtonAppearances":
					{
						this.ButtonAppearancesCache[SystemButtonId.Maximize] = (CaptionButtonAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonAppearances ), null );
						break;
					}
                    case "MinimizeButtonAppearances":
                    {
                        this.ButtonAppearancesCache[SystemButtonId.Minimize] = (CaptionButtonAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonAppearances ), null );
                        break;
                    }
                    case "RestoreButtonAppearances":
                    {
                        this.ButtonAppearancesCache[SystemButtonId.Restore] = (CaptionButtonAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonAppearances ), null );
                        break;
                    }
					case "Tag":
					{
						DeserializeTag(entry);
						break;
					}
				}
			}            
		}

        #endregion //Serialization Support (Deserialization constructor)

        #region Base class overrides

        #region OnDispose

        /// <summary>
		/// Used to release any resources.
		/// </summary>
		protected override void OnDispose()
		{
            // Each child is detached from SubObjectPropChangeHandler before it is disposed, so a
            // disposed child no longer routes notifications into this object.
            if (this.buttonAppearancesCache != null)
            {
                foreach (SystemButtonId buttonId in this.buttonAppearancesCache.Keys)
                {
                    CaptionButtonAppearances objectToDispose = this.buttonAppearancesCache[buttonId];
                    objectToDispose.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    objectToDispose.Dispose();
                }

                // Setting the field to null makes every Has* check return false afterwards. A
                // later getter call would allocate a fresh dictionary through
                // ButtonAppearancesCache.
                this.buttonAppearancesCache.Clear();
                this.buttonAppearancesCache = null;
            }

			base.OnDispose();
		}
        #endregion // OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
		/// Invoked when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Contains information about the property whose value changed.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
            // Stays Undefined when the source matches none of the six entries. Each Has* test runs
            // before the comparison because the getter alone would create and hook a new object
            // just to compare against it.
            FormButtonPropertyIds id = FormButtonPropertyIds.Undefined;

			if ( this.HasDefaultButtonAppearances &&
				propChange.Source == this.DefaultButtonAppearances )
				id = FormButtonPropertyIds.DefaultButtonAppearances;
			else if (this.HasCloseButtonAppearances &&
				propChange.Source == this.CloseButtonAppearances)
				id = FormButtonPropertyIds.CloseButtonAppearances;
			else if (this.HasContextHelpButtonAppearances &&
				propChange.Source == this.ContextHelpButtonAppearances)
				id = FormButtonPropertyIds.ContextHelpButtonAppearances;
			else if (this.HasMaximizeButtonAppearances &&
				propChange.Source == this.MaximizeButtonAppearances)
				id = FormButtonPropertyIds.MaximizeButtonAppearances;
			else if (this.HasMinimizeButtonAppearances &&
				propChange.Source == this.MinimizeButtonAppearances)
				id = FormButtonPropertyIds.MinimizeButtonAppearances;
			else if (this.HasRestoreButtonAppearances &&
				propChange.Source == this.RestoreButtonAppearances)
				id = FormButtonPropertyIds.RestoreButtonAppearances;

            // Re-raises the change with the button-specific id, chaining the child's
            // PropChangeInfo so listeners can see which nested property changed.
            this.NotifyPropChange(id, propChange);
		}

		#endregion OnSubObjectPropChanged

        #region ToString
        /// <summary>
		/// For internal use only
		/// </summary>
		public override string ToString()
		{
			// An expandable property in a property grid gets its summary text from ToString, so
			// this leaves the row blank.
			return string.Empty; 
		}

		#endregion //ToString
        # endregion // Base class overrides

        #region Properties

        #region DefaultButtonAppearances

        /// <summary>
        /// Content visibility makes the designer write the nested object's properties instead of
        /// assigning a new instance; the getter never returns null, so that is always possible.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_DefaultButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		public CaptionButtonAppearances DefaultButtonAppearances
		{
			get
			{
                // Reading this property creates and caches the object, so code that must not
                // allocate should test HasDefaultButtonAppearances first.
                return this.GetButtonAppearances(SystemButtonId.Undefined, true);
			}
		}
		internal bool HasDefaultButtonAppearances
		{
			get
			{
                return this.HasCachedButtonAppearances(SystemButtonId.Undefined);
			}
		}
		/// <summary>
		/// True only when the default entry exists and itself reports non-default values; an entry
		/// that was read but never changed is not serialized.
		/// </summary>
		internal bool ShouldSerializeDefaultButtonAppearances()
        {
            return this.HasDefaultButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Undefined].ShouldSerialize();
		}
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetDefaultButtonAppearances() 
		{
            // Resets the existing instance in place, keeping its event subscription; nothing is
            // created when no entry exists.
            if ( this.HasDefaultButtonAppearances )
                this.ButtonAppearancesCache[SystemButtonId.Undefined].Reset();
        }
        #endregion // DefaultButtonAppearances 

        #region CloseButtonAppearances

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_CloseButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		public CaptionButtonAppearances CloseButtonAppearances
		{
			get
			{
                // Creates the Close entry on first read, as the other button getters do for their
                // keys.
                return this.GetButtonAppearances(SystemButtonId.Close, true);
			}
		}

        internal bool HasCloseButtonAppearances
		{
			get
			{
                return this.HasCachedButtonAppearances(SystemButtonId.Close);
			}
		}
        internal bool ShouldSerializeCloseButtonAppearances()
        {
            // Same rule as the default set: the entry must exist and report non-default values.
            return this.HasCloseButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Close].ShouldSerialize();
        }
        [
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetCloseButtonAppearances()
		{
            // No-op when no Close entry exists, so resetting never allocates.
            if (this.HasCloseButtonAppearances)
                this.ButtonAppearancesCache[SystemButtonId.Close].Reset();
		}
		#endregion // CloseButtonAppearances

		#region ContextHelpButtonAppearances

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_ContextHelpButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		public CaptionButtonAppearances ContextHelpButtonAppearances
		{
			get
			{
                return this.GetButtonAppearances(SystemButtonId.ContextHelp, true);
			}
		}

        internal bool HasContextHelpButtonAppearances
		{
			get
			{
                return this.HasCachedButtonAppearances(SystemButtonId.ContextHelp);
			}
		}
		internal bool ShouldSerializeContextHelpButtonAppearances()
        {
            // Same rule as the default set: the entry must exist and report non-default values.
            return this.HasContextHelpButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.ContextHelp].ShouldSerialize();
		}
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetContextHelpButtonAppearances()
		{
            if (this.HasContextHelpButtonAppearances)
                this.ButtonAppearancesCache[SystemButtonId.ContextHelp].Reset();
		}
        #endregion // ContextHelpButton Appearances

		#region MaximizeButtonAppearances

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_MaximizeButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		public CaptionButtonAppearances MaximizeButtonAppearances
		{
			get
			{
                return this.GetButtonAppearances(SystemButtonId.Maximize, true);
			}
		}

        internal bool HasMaximizeButtonAppearances
		{
			get
			{
                return this.HasCachedButtonAppearances(SystemButtonId.Maximize);
			}
		}
		internal bool ShouldSerializeMaximizeButtonAppearances()
        {
            // Same rule as the default set: the entry must exist and report non-default values.
            return this.HasMaximizeButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Maximize].ShouldSerialize();
		}
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetMaximizeButtonAppearances()
		{
            if (this.HasMaximizeButtonAppearances)
                this.ButtonAppearancesCache[SystemButtonId.Maximize].Reset();
		}
		#endregion // MaximizeButtonAppearances

		#region MinimizeButtonAppearances

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_MinimizeButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		public CaptionButtonAppearances MinimizeButtonAppearances
		{
			get
			{
                return this.GetButtonAppearances(SystemButtonId.Minimize, true);
			}
		}

        internal bool HasMinimizeButtonAppearances
		{
			get
			{
                return this.HasCachedButtonAppearances(SystemButtonId.Minimize);
			}
		}
		internal bool ShouldSerializeMinimizeButtonAppearances()
        {
            // Same rule as the default set: the entry must exist and report non-default values.
            return this.HasMinimizeButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Minimize].ShouldSerialize();
		}
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetMinimizeButtonAppearances()
		{
            if (this.HasMinimizeButtonAppearances)
                this.ButtonAppearancesCache[SystemButtonId.Minimize].Reset();
		}
		#endregion // MinimizeButtonAppearances

		#region RestoreButtonAppearances

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_RestoreButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		public CaptionButtonAppearances RestoreButtonAppearances
		{
			get
			{
                return this.GetButtonAppearances(SystemButtonId.Restore, true);
			}
		}

        internal bool HasRestoreButtonAppearances
		{
			get
			{
                return this.HasCachedButtonAppearances(SystemButtonId.Restore);
			}
		}
		internal bool ShouldSerializeRestoreButtonAppearances()
        {
            // Same rule as the default set: the entry must exist and report non-default values.
            return this.HasRestoreButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Restore].ShouldSerialize();
		}
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetRestoreButtonAppearances()
		{
            if (this.HasRestoreButtonAppearances)
                this.ButtonAppearancesCache[SystemButtonId.Restore].Reset();
		}
		#endregion // RestoreButtonAppearances

		#region ButtonAppearancesCache

		/// <summary>
		/// Unlike the field, this property never returns null, so it is used on paths that write or
		/// index entries. Read-only checks use the field directly to avoid creating an empty
		/// dictionary.
		/// </summary>
		private Dictionary<SystemButtonId, CaptionButtonAppearances> ButtonAppearancesCache
		{
			get 
			{
                if ( this.buttonAppearancesCache == null )
					this.buttonAppearancesCache = new Dictionary< SystemButtonId, CaptionButtonAppearances >();

                return this.buttonAppearancesCache;
			}
		}
		#endregion // ButtonAppearancesCache

        #region Manager
        private UltraFormManager Manager
        {
            get { return this.manager; }
        }
        #endregion // Manager

        #endregion //Properties

        #region Methods

        #region Reset

        /// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public void Reset()
		{
            // Resets every existing entry and then removes them all, so the next getter call
            // creates fresh, unmodified instances. Iterating Keys is allowed here because
            // ResetButtonAppearances does not add or remove keys.
            if (this.buttonAppearancesCache != null)
            {
                foreach (SystemButtonId menuId in this.buttonAppearancesCache.Keys)
                    this.ResetButtonAppearances(menuId);

                this.buttonAppearancesCache.Clear();
            }
		}

        #endregion // Reset

        #region ShouldSerialize

        /// <summary>
		/// Indicates if any properties need to be serialized.
		/// This method is used by the property grid at design time
		/// to determine if any prop setting node should be in bold.
		/// </summary>
		/// <returns>True if the properties should be serialized.</returns>
		public bool ShouldSerialize()
		{
            // Returns true at the first entry with non-default values; a null or empty cache gives
            // false.
            if (this.buttonAppearancesCache != null)
            {
                foreach (SystemButtonId menuId in this.buttonAppearancesCache.Keys)
                    if (this.buttonAppearancesCache[menuId].ShouldSerialize())
                        return true;
            }

			return false;
		}
		#endregion // ShouldSerialize

		#region GetButtonAppearances

		/// <summary>
		/// With create set to false a missing entry yields null; for example,
		/// GetButtonAppearances(Close, false) before any read of CloseButtonAppearances returns
		/// null. With create set to true the new object is built with the manager and this key,
		/// subscribed for change notifications, and stored.
		/// </summary>
		private CaptionButtonAppearances GetButtonAppearances(SystemButtonId menuId, bool create)
		{
			if (!this.HasCachedButtonAppearances(menuId))
			{
				// if not told to create the object then return null.
				//
				if (!create)
					return null;

				// otherwise create a Button Appearance instance
				//
				CaptionButtonAppearances buttonAppearances = new CaptionButtonAppearances(this.Manager, menuId);

				// hook up prop change notifications
				//
				buttonAppearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				// cache the value
				//
				this.ButtonAppearancesCache[menuId] = buttonAppearances;
			}

			// return the object
			//
			return this.ButtonAppearancesCache[menuId];
		}

        /// <summary>
        /// A key mapped to null counts as missing, so such an entry would be replaced on the next
        /// getter call.
        /// </summary>
        private bool HasCachedButtonAppearances(SystemButtonId menuId)
		{
			// The dictionary must exist, contain the requested key and hold a non-null object for it.
        
            return this.buttonAppearancesCache != null && this.buttonAppearancesCache.ContainsKey(menuId) && (object)this.buttonAppearancesCache[menuId] != null;
		}
		#endregion // GetButtonAppearances

		#region ResetButtonAppearances

		/// <summary>
		/// Uses create set to false, and the Has check guarantees the result is not null.
		/// </summary>
		private void ResetButtonAppearances(SystemButtonId menuId)
		{
			if (this.HasCachedButtonAppearances(menuId))
				this.GetButtonAppearances(menuId, false).Reset();
		}
		#endregion // ResetButtonAppearances 
	
        #region ResolveCaptionButtonAppearance

        /// <summary>
        /// The button's own set is applied first and the default set second; requestedProps is
        /// passed by ref through both calls, so the default set sees only what the specific set
        /// left requested. When menuId is Undefined the specific lookup is skipped, so the default
        /// set is applied only once.
        /// </summary>
        internal void ResolveCaptionButtonAppearance(SystemButtonId menuId, UltraFormManager.AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			CaptionButtonAppearances buttonSpecificAppearance = menuId == SystemButtonId.Undefined ? null : this.GetButtonAppearances(menuId, false);
			CaptionButtonAppearances defaultButtonAppearance = this.GetButtonAppearances(SystemButtonId.Undefined, false);
		
			bool useButtonSpecificAppearance = buttonSpecificAppearance != null;
			bool useDefaultButtonAppearance = defaultButtonAppearance != null;

            if ( useButtonSpecificAppearance )
				buttonSpecificAppearance.ResolveCaptionButtonAppearance( ref appearance, ref requestedProps, phase );

            if ( useDefaultButtonAppearance )
				defaultButtonAppearance.ResolveCaptionButtonAppearance( ref appearance, ref requestedProps, phase );
		}
        #endregion // ResolveCaptionButtonAppearance

        #region GetObjectData & GetObjectDataHelper

        // Overrides ISerializable.GetObjectData to handle serializing the object
		//
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
            // The explicit interface method forwards to the protected helper, which lets derived
            // classes reuse the serialization logic.
            GetObjectDataHelper(info, context);
		}

		/// <summary>
		/// Helper method called by ISerializable.GetObjectData implementation.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected void GetObjectDataHelper( SerializationInfo info, StreamingContext context ) 
		{
            // Each property's getter runs only after its ShouldSerialize check has confirmed the
            // entry exists, so no entry is created here. The names must match the cases in the
            // deserialization constructor.
            if (this.ShouldSerializeDefaultButtonAppearances())
                Utils.SerializeProperty(info, "DefaultButtonAppearances", this.DefaultButtonAppearances);
            if (this.ShouldSerializeCloseButtonAppearances())
                Utils.SerializeProperty(info, "CloseButtonAppearances", this.CloseButtonAppearances);
            if (this.ShouldSerializeContextHelpButtonAppearances())
                Utils.SerializeProperty(info, "ContextHelpButtonAppearances", this.ContextHelpButtonAppearances);
            if (this.ShouldSerializeMaximizeButtonAppearances())
                Utils.SerializeProperty(info, "MaximizeButtonAppearances", this.MaximizeButtonAppearances);
            if (this.ShouldSerializeMinimizeButtonAppearances())
                Utils.SerializeProperty(info, "MinimizeButtonAppearances", this.MinimizeButtonAppearances);
            if (this.ShouldSerializeRestoreButtonAppearances())
                Utils.SerializeProperty(info, "RestoreButtonAppearances", this.RestoreButtonAppearances);

            // Tag is written last, and the constructor reads it back through DeserializeTag.
            this.SerializeTag(info);
		}
		#endregion // GetObjectData & GetObjectDataHelper 
	
        #endregion //Methods
    }
    #endregion CaptionButtonsAppearances Class
}
