/*
 * Keeps up to three appearances for a button (normal, hot-tracked and pressed), one per fixed slot
 * in an array of AppearanceHolder objects. Slots are created lazily by GetAppearance and
 * SetAppearance, which also bind each holder to the owning control's Appearances collection and
 * subscribe to its change event. Changes from a holder come back through OnSubObjectPropChanged
 * and are forwarded as property notifications, using ids that derived classes may override. Reset,
 * should-serialize, dispose and ISerializable helpers walk the same slots, and the serialization
 * constructor rebuilds them from entries whose names match those written by GetObjectDataHelper.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Class that holds references to appearance objects for ButtonElement's and their parent elements.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ButtonAppearancesBase : Infragistics.Shared.SubObjectBase
    {
        /// <summary>
        /// Null until the first get or set of an appearance, or until deserialization meets an
        /// appearance entry; individual slots stay null until used.
        /// </summary>
        protected AppearanceHolder[] appearanceHolder;
        private ISubObjectOwner owner;

        /// <summary>
        /// A null owner is rejected here, but InitOwner can later store any value, so Control and
        /// SetCollection still check for null.
        /// </summary>
        internal ButtonAppearancesBase(ISubObjectOwner owner)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            this.owner = owner;
        }

        /// <summary>
        /// Id reported when the slot 0 holder changes; derived classes override these three ids to
        /// report their own property ids.
        /// </summary>
        internal virtual NavigationBarPropertyIds AppearancePropId
        {
            get { return NavigationBarPropertyIds.Appearance; }
        }

        internal virtual NavigationBarPropertyIds HotTrackAppearancePropId
        {
            get { return NavigationBarPropertyIds.HotTrackAppearance; }
        }

        internal virtual NavigationBarPropertyIds PressedAppearancePropId
        {
            get { return NavigationBarPropertyIds.PressedAppearance; }
        }

        internal UltraNavigationBar Control
        {
            get
            {
                if (this.owner == null)
                    return null;

                return this.owner.Control;
            }
        }

        /// <summary>
        /// Slot positions in appearanceHolder; OnSubObjectPropChanged, serialization and the
        /// deserialization constructor address slots only through these.
        /// </summary>
        internal static readonly int BUTTON_APPEARANCE_INDEX = 0;
        internal static readonly int BUTTON_HOTTRACK_APPEARANCE_INDEX = 1;
        internal static readonly int BUTTON_PRESSED_APPEARANCE_INDEX = 2;

        /// <summary>
        /// ResetHelper and ShouldSerializeHelper loop to this constant directly, so they cover
        /// slots 0 to 2 even if AppearancePropertyCount is overridden to a larger value.
        /// </summary>
        internal static readonly int APPEARANCE_PROPERTY_COUNT = 3;

        /// <summary>
        /// Used for range checks, the array length and the dispose loop.
        /// </summary>
        protected internal virtual int AppearancePropertyCount { get { return ButtonAppearancesBase.APPEARANCE_PROPERTY_COUNT; } }

        internal Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner Owner { get { return this.owner; } }

        /// <summary>
        /// Holders that already have a collection keep it, because SetCollection only fills an
        /// empty one.
        /// </summary>
        internal void InitOwner(Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner owner)
        {
            this.owner = owner;
        }

        #region Base class overrides.

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called to notify the derived class that a property on a subobject has changed.
        /// </summary>
        /// <param name="propChange">Information about the change</param>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            // Stays Undefined when the source matches none of the three root appearances, and then
            // nothing is forwarded.
            NavigationBarPropertyIds id = NavigationBarPropertyIds.Undefined;     // a property id that we know how to handle

            if (this.appearanceHolder != null)
            {
                // Slots are tested in order normal, hot-track, pressed, and the first holder whose
                // RootAppearance is the source decides the id.
                if (this.appearanceHolder[ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX] != null
                    && propChange.Source == this.appearanceHolder[ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX].RootAppearance)
                    id = this.AppearancePropId;
                else if (this.appearanceHolder[ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX] != null
                         && propChange.Source == this.appearanceHolder[ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX].RootAppearance)
                    id = this.HotTrackAppearancePropId;
                else if (this.appearanceHolder[ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX] != null
                         && propChange.Source == this.appearanceHolder[ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX].RootAppearance)
                    id = this.PressedAppearancePropId;
            }

            if (id != NavigationBarPropertyIds.Undefined)
                this.NotifyPropChange(id, propChange);
        }

        #endregion OnSubObjectPropChanged

        #region OnDispose

        /// <summary>
        /// Called when this object is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Detaches handlers and disposes every stored appearance before the object goes away.
            this.DisposeAppearances();
        }

        #endregion OnDispose

        #region ResetHelper, ShouldSerializeHelper

        internal void ResetHelper()
        {
            // ResetAppearance skips slots without an appearance, so nothing is allocated here.
            for (int i = 0; i < ButtonAppearancesBase.APPEARANCE_PROPERTY_COUNT; i++)
                this.ResetAppearance(i);
        }

        internal bool ShouldSerializeHelper()
        {
            // Stops at the first slot that has an appearance to serialize.
            for (int i = 0; i < ButtonAppearancesBase.APPEARANCE_PROPERTY_COUNT; i++)
            {
                if (this.GetShouldSerializeAppearance(i))
                    return true;
            }

            return false;
        }

        #endregion ResetHelper, ShouldSerializeHelper

        #region ToString

        /// <summary>
        /// Returns an empty string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Empty;
        }

        #endregion ToString

        #endregion Base class overrides.

        #region GetAppearance, SetAppearance
        /// <summary>
        /// Out-of-range indices give null. Any valid index creates the array and the holder if they
        /// are missing, so even a read allocates.
        /// </summary>
        internal AppearanceBase GetAppearance(int index)
        {
            int min = this.AppearancePropertyCount;

            if (index < 0 || index >= min)
                return null;

            this.CreateAppearanceHolderArray(min);

            if (this.appearanceHolder[index] == null)
            {
                this.appearanceHolder[index] = new AppearanceHolder();
				// Routes the holder's changes through the base handler into
				// OnSubObjectPropChanged.
				this.appearanceHolder[index].SubObjectPropChanged += base.SubObjectPropChangeHandler;
            }

            this.SetCollection(this.appearanceHolder[index]);

            return this.appearanceHolder[index].Appearance;
        }

        /// <summary>
        /// Returns true only when the stored appearance really changed; an out-of-range index or
        /// the same reference gives false.
        /// </summary>
        internal bool SetAppearance(int index, AppearanceBase value)
        {
            int min = this.AppearancePropertyCount;

            if (index < 0 || index >= min)
                return false;

            this.CreateAppearanceHolderArray(min);

            if (this.appearanceHolder[index] == null)
            {
                this.appearanceHolder[index] = new AppearanceHolder();
				this.appearanceHolder[index].SubObjectPropChanged += base.SubObjectPropChangeHandler;
            }
            else
            {
				// Holders restored by the serialization constructor are not subscribed, while ones
				// created here are; removing before adding leaves exactly one subscription in
				// either case.
				this.appearanceHolder[index].SubObjectPropChanged -= base.SubObjectPropChangeHandler;
				this.appearanceHolder[index].SubObjectPropChanged += base.SubObjectPropChangeHandler;
            }

            this.SetCollection(this.appearanceHolder[index]);

            if (value != this.appearanceHolder[index].Appearance)
            {
                this.appearanceHolder[index].Appearance = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing once the array exists, so its length is fixed by the first call.
        /// </summary>
        internal void CreateAppearanceHolderArray(int propertyCount)
        {
            if (this.appearanceHolder == null)
                this.appearanceHolder = new AppearanceHolder[propertyCount];
        }

        /// <summary>
        /// Unlike GetAppearance, this only reads and never creates the array or a holder.
        /// </summary>
        internal bool GetHasAppearance(int index)
        {
            int min = this.AppearancePropertyCount;

            if (index < 0 || index >= min)
                return false;

            return (this.appearanceHolder != null
                   && this.appearanceHolder[index] != null
                   && this.appearanceHolder[index].HasAppearance);
        }

        internal bool GetShouldSerializeAppearance(int index)
        {
            int min = this.AppearancePropertyCount;

            if (index < 0 || index >= min)
                return false;

            // GetHasAppearance has already checked the slot's holder, so it is not null when
            // ShouldSerialize is called.
            return this.GetHasAppearance(index) && this.appearanceHolder[index].ShouldSerialize();
        }

        internal void ResetAppearance(int index)
        {
            int min = this.AppearancePropertyCount;

            if (index < 0 || index >= min)
                return;

            if (this.GetHasAppearance(index))
                this.appearanceHolder[index].Reset();
        }

        /// <summary>
        /// Only a holder without a collection is bound, and only when an owner with a control
        /// exists; if Appearances is not an AppearancesCollection, the "as" cast gives null and the
        /// collection stays unset.
        /// </summary>
        private void SetCollection(AppearanceHolder appearanceHolder)
        {
            if (appearanceHolder != null && appearanceHolder.Collection == null)
            {
                UltraNavigationBar control = this.owner != null ? this.owner.Control : null;

                if (control != null)
                    appearanceHolder.Collection = control.Appearances as AppearancesCollection;
            }
        }
        #endregion // GetAppearance, SetAppearance

        /// <summary>
        /// Each used slot has its handler removed, its appearance disposed if it has one, and is
        /// cleared. The array itself stays, so a later GetAppearance builds fresh holders.
        /// </summary>
        internal void DisposeAppearances()
        {
            if (this.appearanceHolder != null)
            {
                int min = this.AppearancePropertyCount;

                for (int i = 0; i < min; i++)
                {
                    AppearanceHolder holder = this.appearanceHolder[i];

                    if (holder != null)
                    {
						holder.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
                        
                        if (holder.HasAppearance)
                            holder.Appearance.Dispose();

                        this.appearanceHolder[i] = null;
                    }
                }
            }
        }

        #region GetObjectDataHelper

		// ISerializable require the following flags.
		// 
		[SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected void GetObjectDataHelper(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {

            // Each slot is written under the name the serialization constructor switches on; slots
            // with nothing to serialize are left out.
            if (this.GetShouldSerializeAppearance(ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX))
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Appearance", this.appearanceHolder[ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX]);

            if (this.GetShouldSerializeAppearance(ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX))
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "HotTrackAppearance", this.appearanceHolder[ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX]);

            if (this.GetShouldSerializeAppearance(ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX))
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "PressedAppearance", this.appearanceHolder[ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX]);

            // The tag is written last, after the appearances.
            this.SerializeTag(info);
        }

        #endregion //GetObjectDataHelper

        #region Constructor - (SerializationInfo, StreamingContext)

        /// <summary>
        /// Sets no owner, so Control returns null and SetCollection binds nothing until InitOwner
        /// runs. Restored holders are not subscribed to change events here.
        /// </summary>
        protected ButtonAppearancesBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Read once through the virtual property, so a derived override decides the array
            // length even during construction.
            int appearancePropertyCount = this.AppearancePropertyCount;

            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Appearance":
                        this.CreateAppearanceHolderArray(appearancePropertyCount);
                        this.appearanceHolder[BUTTON_APPEARANCE_INDEX] = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "HotTrackAppearance":
                        this.CreateAppearanceHolderArray(appearancePropertyCount);
                        this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX] = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "PressedAppearance":
                        this.CreateAppearanceHolderArray(appearancePropertyCount);
                        this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX] = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    // Entries with any other name are skipped by the switch.
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        #endregion //Constructor - (SerializationInfo, StreamingContext)
    }
}
