/*
 * Holds up to twelve appearance slots for one tool: a base, a hot-tracked and a pressed
 * appearance, each in a general, menu, toolbar and ribbon-group variant. Each slot lives in its
 * own lazily created AppearanceHolder. Getters and setters create that holder on first use,
 * subscribe to its change events and hand it the toolbars manager reached through the owning
 * ToolPropsBase, so a change inside an appearance comes back through OnSubObjectPropChanged and is
 * raised under the matching property id. Serialization writes only the slots whose ShouldSerialize
 * check passes, plus the base class's tag, and the deserialization constructor restores them by
 * entry name. A deserialized instance has no owner and no subscriptions until Initialize runs,
 * while InitializeFrom copies clones of another instance's set slots without raising
 * notifications.
 */
using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Object that contains appearance settings for all the states a tool can be in.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Serializable()]
    public class ToolAppearances : SubObjectBase, ISerializable
    {

        #region Constructor

        /// <summary>
        /// Only code in this assembly can create one. No holders exist yet, so every Has property
        /// reads false until an appearance is assigned or a getter is read.
        /// </summary>
        internal ToolAppearances(ToolPropsBase toolPropsBase)
        {
            // The owner is the only route to the tool and its toolbars manager. While it is null,
            // Tool and ToolbarsManager both return null and every holder is handed a null manager.
            this.toolPropsBase = toolPropsBase;
        }
        #endregion //Constructor

        #region Implementation of ISerializable

        /// <summary>
        /// The link demand requires immediate callers to hold serialization formatter permission.
        /// An entry is written only for a slot that holds an appearance its holder agrees to
        /// serialize, so an untouched slot leaves no entry and comes back from deserialization as a
        /// null holder.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each entry name written here must match a case label in the deserialization
            // constructor. That constructor ignores names it does not know, so renaming one side
            // only would silently drop that appearance on load.
            if (this.ShouldSerializeAppearance())
                Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

            if (this.ShouldSerializeAppearanceOnMenu())
                Utils.SerializeProperty(info, "AppearanceOnMenu", this.appearanceOnMenuHolder);

            if (this.ShouldSerializeAppearanceOnToolbar())
                Utils.SerializeProperty(info, "AppearanceOnToolbar", this.appearanceOnToolbarHolder);

            if (this.ShouldSerializeHotTrackAppearance())
                Utils.SerializeProperty(info, "HotTrackAppearance", this.hotTrackAppearanceHolder);

            if (this.ShouldSerializeHotTrackAppearanceOnMenu())
                Utils.SerializeProperty(info, "HotTrackAppearanceOnMenu", this.hotTrackAppearanceOnMenuHolder);

            if (this.ShouldSerializeHotTrackAppearanceOnToolbar())
                Utils.SerializeProperty(info, "HotTrackAppearanceOnToolbar", this.hotTrackAppearanceOnToolbarHolder);

            if (this.ShouldSerializePressedAppearance())
                Utils.SerializeProperty(info, "PressedAppearance", this.pressedAppearanceHolder);

            if (this.ShouldSerializePressedAppearanceOnMenu())
                Utils.SerializeProperty(info, "PressedAppearanceOnMenu", this.pressedAppearanceOnMenuHolder);

            if (this.ShouldSerializePressedAppearanceOnToolbar())
                Utils.SerializeProperty(info, "PressedAppearanceOnToolbar", this.pressedAppearanceOnToolbarHolder);

			// NA 2007 Vol 3 - Context Popup
            this.SerializeTag(info);

			// TFS11629 - Ribbon Support
			// Added appearances for Ribbon
			#region Added appearances for Ribbon

			if (this.ShouldSerializeAppearanceOnRibbonGroup())
				Utils.SerializeProperty(info, "AppearanceOnRibbonGroup", this.appearanceOnRibbonGroupHolder);

			// The ribbon-group entries come after the tag, but order is irrelevant to the reader,
			// which switches on each entry's name rather than its position.
			if (this.ShouldSerializeHotTrackAppearanceOnRibbonGroup())
				Utils.SerializeProperty(info, "HotTrackAppearanceOnRibbonGroup", this.hotTrackAppearanceOnRibbonGroupHolder);

			// The pressed ribbon-group slot is the last of twelve appearance entries. A fully
			// customised tool therefore writes at most thirteen entries, counting the tag, if
			// SerializeTag adds at most one.
			if (this.ShouldSerializePressedAppearanceOnRibbonGroup())
				Utils.SerializeProperty(info, "PressedAppearanceOnRibbonGroup", this.pressedAppearanceOnRibbonGroupHolder);

			#endregion //Added appearances for Ribbon
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="info">Serialization Information</param>
		/// <param name="context">Streaming Context</param>
		protected ToolAppearances(SerializationInfo info, StreamingContext context)
		{
			// Walks every stored entry instead of asking for values by name, so an absent entry
			// throws nothing and simply leaves its holder null. This constructor sets neither
			// toolPropsBase nor any event subscription, so Initialize must run afterwards to
			// attach the owner, the manager's appearance collection and the change handlers.
			SerializationEntry entry;
			SerializationInfoEnumerator data = info.GetEnumerator();
			// Each pass handles exactly one entry; a stream with zero entries produces an instance
			// with every slot empty.
			while (data.MoveNext())
			{
				entry = data.Current;

				// The switch has no default branch, so entries with names this class does not
				// recognise are skipped without error.
				switch (entry.Name)
				{
					// Every holder is restored the same way: DeserializeProperty is called with
					// the entry, the AppearanceHolder type and a null third argument, and the
					// result is cast back to AppearanceHolder.
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "AppearanceOnMenu":
						this.appearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "AppearanceOnToolbar":
						this.appearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "HotTrackAppearance":
						this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "HotTrackAppearanceOnMenu":
						this.hotTrackAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "HotTrackAppearanceOnToolbar":
						this.hotTrackAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "PressedAppearance":
						this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "PressedAppearanceOnMenu":
						this.pressedAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "PressedAppearanceOnToolbar":
						this.pressedAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					// The tag is delegated to the base class, pairing with the SerializeTag call
					// in GetObjectData.
					case "Tag":
						// NA 2007 Vol 3-1 - Context Popup
						base.DeserializeTag(entry);
						break;

					// TFS11629 - Ribbon Support
					// Added appearances for Ribbon
					#region Added appearances for Ribbon

					case "AppearanceOnRibbonGroup":
						// A stream written before the ribbon-group slots existed carries none of
						// these three names, so their holders stay null and the Has checks read
						// false.
						this.appearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "HotTrackAppearanceOnRibbonGroup":
						this.hotTrackAppearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					case "PressedAppearanceOnRibbonGroup":
						this.pressedAppearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					
					#endregion //Added appearances for Ribbon
				}
			}
		}
		#endregion //Implementation of ISerializable

		#region SubObjectPropChanged

		/// <summary>
		/// Maps a change raised inside one holder back to the public property it belongs to. It
		/// compares each set holder's RootAppearance with the change's source using ==, then raises
		/// NotifyPropChange with that slot's id and the original change. The checks run in a fixed
		/// order and stop at the first match. If one appearance object were the root of both
		/// Appearance and PressedAppearance, only PropertyIds.Appearance would be raised. A change
		/// that matches no slot is not forwarded at all.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			#region Appearance
			// The Has check comes first, so a null holder, or one with no appearance, is never
			// dereferenced or matched.
			if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
				return;
			}
			#endregion // Appearance
			
			#region AppearanceOnMenu
			// Checked second, so an appearance shared with the base slot is reported as
			// Appearance, never as AppearanceOnMenu.
			if (this.HasAppearanceOnMenu && this.appearanceOnMenuHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.AppearanceOnMenu, propChange);
				return;
			}
			#endregion // AppearanceOnMenu

			#region AppearanceOnToolbar
			// Toolbar slot, third in the order.
			if (this.HasAppearanceOnToolbar && this.appearanceOnToolbarHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.AppearanceOnToolbar, propChange);
				return;
			}
			#endregion // AppearanceOnToolbar

			#region HotTrackAppearance
			// The hot-track group starts here, after all three general slots. The same first-match
			// rule applies across groups.
			if (this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.HotTrackAppearance, propChange);
				return;
			}
			#endregion // HotTrackAppearance

			#region HotTrackAppearanceOnMenu
			// Hot-track slot for menus, checked only after the general hot-track slot.
			if (this.HasHotTrackAppearanceOnMenu && this.hotTrackAppearanceOnMenuHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnMenu, propChange);
				return;
			}
			#endregion // HotTrackAppearanceOnMenu

			#region HotTrackAppearanceOnToolbar
			// Hot-track slot for toolbars.
			if (this.HasHotTrackAppearanceOnToolbar && this.hotTrackAppearanceOnToolbarHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnToolbar, propChange);
				return;
			}
			#endregion // HotTrackAppearanceOnToolbar

			#region PressedAppearance
			// The pressed group follows, with the same base, menu, toolbar order as the groups
			// above.
			if (this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.PressedAppearance, propChange);
				return;
			}
			#endregion // PressedAppearance

			#region PressedAppearanceOnMenu
			// Pressed slot for menus.
			if (this.HasPressedAppearanceOnMenu && this.pressedAppearanceOnMenuHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnMenu, propChange);
				return;
			}
			#endregion // PressedAppearanceOnMenu

			#region PressedAppearanceOnToolbar
			// Pressed slot for toolbars, the last of the nine non-ribbon checks.
			if (this.HasPressedAppearanceOnToolbar && this.pressedAppearanceOnToolbarHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnToolbar, propChange);
				return;
			}
			#endregion // PressedAppearanceOnToolbar

			// TFS11629 - Ribbon
			#region Added AppearanceOnRibbonGroup

			#region AppearanceOnRibbonGroup
			if (this.HasAppearanceOnRibbonGroup && null != this.appearanceOnRibbonGroupHolder && this.appearanceOnRibbonGroupHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.AppearanceOnRibbonGroup, propChange);
				return;
			}
			#endregion // AppearanceOnRibbonGroup

			#region HotTrackAppearanceOnRibbonGroup
			// The ribbon-group checks come last. They repeat the null test on the holder even
			// though the Has property already includes it.
			if (this.HasHotTrackAppearanceOnRibbonGroup && null != this.hotTrackAppearanceOnRibbonGroupHolder && this.hotTrackAppearanceOnRibbonGroupHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnRibbonGroup, propChange);
				return;
			}
			#endregion // HotTrackAppearanceOnRibbonGroup

			#region PressedAppearanceOnRibbonGroup
			// The final check. Falling past it means the change source belongs to no slot, and the
			// method returns without notifying.
			if (this.HasPressedAppearanceOnRibbonGroup && null != this.pressedAppearanceOnRibbonGroupHolder && this.pressedAppearanceOnRibbonGroupHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnRibbonGroup, propChange);
				return;
			}
			#endregion // PressedAppearanceOnRibbonGroup

			#endregion // Added AppearanceOnRibbonGroup
		}
		#endregion //SubObjectPropChanged

		#region ToString

		/// <summary>
		/// An empty string means the object's text shows nothing instead of the type name. One
		/// example is the collapsed value of the expandable entry that a property grid builds
		/// through ExpandableObjectConverter.
		/// </summary>
		public override string ToString()
		{
			return string.Empty;
		}
		#endregion //ToString

		#region Public Properties
		
		#region Appearance
		
		/// <summary>
		/// Returns or sets the appearance for the item.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			// Reading the property is enough to create and subscribe a holder. Even a read-only
			// access, such as from a designer, leaves a non-null holder behind, while
			// HasAppearance still depends on whether that holder reports an appearance.
			get
			{
				// A null holder here means first access, or a deserialized stream that had no
				// Appearance entry.
				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder();

					// Subscribed once, when the holder is created, so changes inside the holder
					// reach this object and can be forwarded by OnSubObjectPropChanged as
					// PropertyIds.Appearance.
					this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Runs on every read, not only at creation. A holder created while the tool had no
				// manager is therefore handed the manager on a later read; until then the manager
				// passed is null.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager);

				// Returns whatever appearance the holder exposes; what that is when nothing was
				// assigned is decided by AppearanceHolder.
				return this.appearanceHolder.Appearance;
			}

			// Assigning creates the holder if needed, hands it the manager, stores the value, and
			// raises PropertyIds.Appearance unless a bulk copy is running.
			set
			{
				// The assignment goes ahead when there is no holder, when the holder has no
				// appearance, or when the new value differs from the stored one. Assigning the
				// same appearance twice makes the second call a no-op with no notification. The
				// comparison reads the holder's field-level Appearance, not the public getter, so
				// no holder is created just to compare.
				if ( null == this.appearanceHolder ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					// Creation mirrors the getter, so a holder first made by assignment is
					// subscribed exactly like one made by reading.
					if (null == this.appearanceHolder)
					{
						this.appearanceHolder = new AppearanceHolder();

						this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// The manager is handed over before the value is stored, in the same order the
					// getter uses.
					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager);

					// Stores the new appearance in the holder; a null value is passed straight
					// through to the holder.
					this.appearanceHolder.Appearance = value;

					// isInitializing is true only inside InitializeFrom, so bulk copying raises no
					// per-property notification. An ordinary assignment raises
					// PropertyIds.Appearance once.
					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// The appearance, if one has been set; null otherwise (none is created).
		/// </summary>
		internal AppearanceBase Sure
		{
			// Returns null instead of calling the getter when nothing is set, so callers can probe
			// the slot without creating a holder.
			get { return this.HasAppearance ? this.Appearance : null; }
		}

		/// <summary>
		/// True if the appearance has been set and has any of the properties set.
		/// </summary>
		internal bool HasPropertyBeenSet( AppearancePropFlags props )
		{
			// Short-circuits on HasAppearance, so an unset slot answers false without creating a
			// holder. Otherwise it passes the same flags to the appearance's own
			// HasPropertyBeenSet.
			return this.HasAppearance && this.Appearance.HasPropertyBeenSet( props );
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the Appearance property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				// The null test covers the state before first access and after loading a stream
				// without an Appearance entry.
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the Appearance property should be serialized
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			// Both parts must hold: an appearance is present, and the holder's own ShouldSerialize
			// agrees. The result drives GetObjectData and the class-wide ShouldSerialize, and the
			// designer finds it by its ShouldSerialize naming convention.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Acts only on a set slot, so resetting an empty slot raises nothing.
			if (this.HasAppearance)
			{
				// The holder is reset in place rather than discarded, so it keeps its event
				// subscription and manager for later use.
				this.appearanceHolder.Reset();
				// The notification is raised unconditionally after a reset, even inside
				// InitializeFrom, because this path does not check isInitializing.
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}
		#endregion //Appearance

		#region AppearanceOnMenu
		
		/// <summary>
		/// Returns or sets the appearance to use for the item when it is displayed on a menu.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_AppearanceOnMenu")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase AppearanceOnMenu
		{
			// Menu slot getter: it follows the same lazy create, subscribe and hand-over steps as
			// the base Appearance getter, on its own holder.
			get
			{
				if (null == this.appearanceOnMenuHolder)
				{
					this.appearanceOnMenuHolder = new AppearanceHolder();

					this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceOnMenuHolder, this.ToolbarsManager);

				return this.appearanceOnMenuHolder.Appearance;
			}

			set
			{
				// The same three-way change test as the base setter; an unchanged value raises no
				// PropertyIds.AppearanceOnMenu notification.
				if ( null == this.appearanceOnMenuHolder ||
					!this.appearanceOnMenuHolder.HasAppearance ||
					value != this.appearanceOnMenuHolder.Appearance)
				{
					if (null == this.appearanceOnMenuHolder)
					{
						this.appearanceOnMenuHolder = new AppearanceHolder();

						this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceOnMenuHolder, this.ToolbarsManager);

					this.appearanceOnMenuHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.AppearanceOnMenu);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the AppearanceOnMenu property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearanceOnMenu
		{
			get
			{
				// False for a null holder, so a slot only read but never assigned can still report
				// false, depending on the holder.
				return this.appearanceOnMenuHolder != null && this.appearanceOnMenuHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceOnMenu property should be serialized
		/// </summary>
		protected bool ShouldSerializeAppearanceOnMenu()
		{
			// Controls whether the AppearanceOnMenu entry is written by GetObjectData.
			return this.HasAppearanceOnMenu && this.appearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the AppearanceOnMenu property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceOnMenu()
		{
			// Resets and notifies only when the menu slot is set; Reset calls this second.
			if (this.HasAppearanceOnMenu)
			{
				this.appearanceOnMenuHolder.Reset();
				this.NotifyPropChange(PropertyIds.AppearanceOnMenu);
			}
		}
		#endregion //AppearanceOnMenu
		
		#region AppearanceOnToolbar

		/// <summary>
		/// Returns or sets the appearance to use for the item when it is displayed on a toolbar.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_AppearanceOnToolbar")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase AppearanceOnToolbar
		{
			// Toolbar slot getter, following the same pattern on appearanceOnToolbarHolder.
			get
			{
				if (null == this.appearanceOnToolbarHolder)
				{
					this.appearanceOnToolbarHolder = new AppearanceHolder();

					this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceOnToolbarHolder, this.ToolbarsManager);

				return this.appearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// Assignment proceeds only on a missing holder, an empty holder or a different
				// value.
				if ( null == this.appearanceOnToolbarHolder ||
					!this.appearanceOnToolbarHolder.HasAppearance ||
					value != this.appearanceOnToolbarHolder.Appearance)
				{
					if (null == this.appearanceOnToolbarHolder)
					{
						this.appearanceOnToolbarHolder = new AppearanceHolder();

						this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceOnToolbarHolder, this.ToolbarsManager);

					this.appearanceOnToolbarHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.AppearanceOnToolbar);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the AppearanceOnToolbar property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearanceOnToolbar
		{
			get
			{
				// Null-safe presence test used by serialization, reset, change mapping and
				// InitializeFrom.
				return this.appearanceOnToolbarHolder != null && this.appearanceOnToolbarHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceOnToolbar property should be serialized
		/// </summary>
		protected bool ShouldSerializeAppearanceOnToolbar()
		{
			// Gates the AppearanceOnToolbar entry.
			return this.HasAppearanceOnToolbar && this.appearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the AppearanceOnToolbar property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceOnToolbar()
		{
			// Third reset in the order Reset uses.
			if (this.HasAppearanceOnToolbar)
			{
				this.appearanceOnToolbarHolder.Reset();
				this.NotifyPropChange(PropertyIds.AppearanceOnToolbar);
			}
		}
		#endregion //AppearanceOnToolbar

		#region HotTrackAppearance
			
		/// <summary>
		/// Returns or sets the appearance to use for the item when it is in its hot-tracking state.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearance
		{
			// Hot-track getter: creating the holder here also subscribes it, so later changes
			// raise PropertyIds.HotTrackAppearance.
			get
			{
				if (null == this.hotTrackAppearanceHolder)
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();

					this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceHolder, this.ToolbarsManager);

				return this.hotTrackAppearanceHolder.Appearance;
			}

			set
			{
				// The same skip-if-unchanged rule applies to the hot-track slot.
				if ( null == this.hotTrackAppearanceHolder ||
					!this.hotTrackAppearanceHolder.HasAppearance ||
					value != this.hotTrackAppearanceHolder.Appearance)
				{
					if (null == this.hotTrackAppearanceHolder)
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();

						this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceHolder, this.ToolbarsManager);
					
					this.hotTrackAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.HotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the HotTrackAppearance property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance
		{
			get
			{
				// Reads false for both a missing holder and a holder without an appearance.
				return this.hotTrackAppearanceHolder != null && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearance property should be serialized
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			// Gates the HotTrackAppearance entry.
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackAppearance property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance()
		{
			// Resetting an unset hot-track slot does nothing and raises nothing.
			if (this.HasHotTrackAppearance)
			{
				this.hotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackAppearance);
			}
		}
		#endregion //HotTrackAppearance
		
		#region HotTrackAppearanceOnMenu
			
		/// <summary>
		/// Returns or sets the appearance to use for the item when it is in its hot-tracking state and displayed on a menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the appearance used when the cursor is positioned over the item.</p>
		/// </remarks>
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnMenu")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearanceOnMenu
		{
			// Hot-track menu getter, same lazy pattern.
			get
			{
				if (null == this.hotTrackAppearanceOnMenuHolder)
				{
					this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder();

					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceOnMenuHolder, this.ToolbarsManager);

				return this.hotTrackAppearanceOnMenuHolder.Appearance;
			}

			set
			{
				// Unchanged assignments are ignored without notification.
				if ( null == this.hotTrackAppearanceOnMenuHolder ||
					!this.hotTrackAppearanceOnMenuHolder.HasAppearance ||
					value != this.hotTrackAppearanceOnMenuHolder.Appearance)
				{
					if (null == this.hotTrackAppearanceOnMenuHolder)
					{
						this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder();

						this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceOnMenuHolder, this.ToolbarsManager);

					this.hotTrackAppearanceOnMenuHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnMenu);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the HotTrackAppearanceOnMenu property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearanceOnMenu
		{
			get
			{
				// Presence test for the hot-track menu slot.
				return this.hotTrackAppearanceOnMenuHolder != null && this.hotTrackAppearanceOnMenuHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearanceOnMenu property should be serialized
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearanceOnMenu()
		{
			// Gates the HotTrackAppearanceOnMenu entry.
			return this.HasHotTrackAppearanceOnMenu && this.hotTrackAppearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackAppearanceOnMenu property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearanceOnMenu()
		{
			// Fifth reset called by Reset.
			if (this.HasHotTrackAppearanceOnMenu)
			{
				this.hotTrackAppearanceOnMenuHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnMenu);
			}
		}
		#endregion //HotTrackAppearanceOnMenu
		
		#region HotTrackAppearanceOnToolbar

		/// <summary>
		/// Returns or sets the appearance to use for the item when it is in its hot-tracking state and displayed on a toolbar.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnToolbar")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearanceOnToolbar
		{
			// Hot-track toolbar getter, same lazy pattern.
			get
			{
				if (null == this.hotTrackAppearanceOnToolbarHolder)
				{
					this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder();

					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceOnToolbarHolder, this.ToolbarsManager);

				return this.hotTrackAppearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// Same change test as the other setters.
				if ( null == this.hotTrackAppearanceOnToolbarHolder ||
					!this.hotTrackAppearanceOnToolbarHolder.HasAppearance ||
					value != this.hotTrackAppearanceOnToolbarHolder.Appearance)
				{
					if (null == this.hotTrackAppearanceOnToolbarHolder)
					{
						this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder();

						this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceOnToolbarHolder, this.ToolbarsManager);

					this.hotTrackAppearanceOnToolbarHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnToolbar);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the HotTrackAppearanceOnToolbar property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearanceOnToolbar
		{
			get
			{
				// Presence test for the hot-track toolbar slot.
				return this.hotTrackAppearanceOnToolbarHolder != null && this.hotTrackAppearanceOnToolbarHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearanceOnToolbar property should be serialized
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearanceOnToolbar()
		{
			// Gates the HotTrackAppearanceOnToolbar entry.
			return this.HasHotTrackAppearanceOnToolbar && this.hotTrackAppearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackAppearanceOnToolbar property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearanceOnToolbar()
		{
			// Sixth reset called by Reset.
			if (this.HasHotTrackAppearanceOnToolbar)
			{
				this.hotTrackAppearanceOnToolbarHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnToolbar);
			}
		}
		#endregion //HotTrackAppearanceOnToolbar
		
		#region PressedAppearance

		/// <summary>
		/// Returns or sets the appearance to use for the item when it is in its pressed state.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase PressedAppearance
		{
			// Pressed getter: it creates, subscribes and hands over the manager just like the
			// other slots.
			get
			{
				if (null == this.pressedAppearanceHolder)
				{
					this.pressedAppearanceHolder = new AppearanceHolder();

					this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceHolder, this.ToolbarsManager);

				return this.pressedAppearanceHolder.Appearance;
			}

			set
			{
				// An unchanged pressed appearance is ignored.
				if ( null == this.pressedAppearanceHolder ||
					!this.pressedAppearanceHolder.HasAppearance ||
					value != this.pressedAppearanceHolder.Appearance)
				{
					if (null == this.pressedAppearanceHolder)
					{
						this.pressedAppearanceHolder = new AppearanceHolder();

						this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceHolder, this.ToolbarsManager);

					this.pressedAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.PressedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the PressedAppearance property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearance
		{
			get
			{
				// Presence test for the pressed slot.
				return this.pressedAppearanceHolder != null && this.pressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearance property should be serialized
		/// </summary>
		protected bool ShouldSerializePressedAppearance()
		{
			// Gates the PressedAppearance entry.
			return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the PressedAppearance property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearance()
		{
			// Seventh reset called by Reset.
			if (this.HasPressedAppearance)
			{
				this.pressedAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.PressedAppearance);
			}
		}
		#endregion //PressedAppearance
			
		#region PressedAppearanceOnMenu
			
		/// <summary>
		/// Returns or sets the appearance to use for the item when it is in its pressed state and displayed on a menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the appearance used when the left mouse button is pressed and the cursor is positioned over the item.</p>
		/// </remarks>
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnMenu")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase PressedAppearanceOnMenu
		{
			// Pressed menu getter, same lazy pattern.
			get
			{
				if (null == this.pressedAppearanceOnMenuHolder)
				{
					this.pressedAppearanceOnMenuHolder = new AppearanceHolder();

					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceOnMenuHolder, this.ToolbarsManager);

				return this.pressedAppearanceOnMenuHolder.Appearance;
			}

			set
			{
				// Same change test; notification is suppressed during InitializeFrom.
				if ( null == this.pressedAppearanceOnMenuHolder ||
					!this.pressedAppearanceOnMenuHolder.HasAppearance ||
					value != this.pressedAppearanceOnMenuHolder.Appearance)
				{
					if (null == this.pressedAppearanceOnMenuHolder)
					{
						this.pressedAppearanceOnMenuHolder = new AppearanceHolder();

						this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceOnMenuHolder, this.ToolbarsManager);

					this.pressedAppearanceOnMenuHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.PressedAppearanceOnMenu);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the PressedAppearanceOnMenu property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearanceOnMenu
		{
			get
			{
				// Presence test for the pressed menu slot.
				return this.pressedAppearanceOnMenuHolder != null && this.pressedAppearanceOnMenuHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearanceOnMenu property should be serialized
		/// </summary>
		protected bool ShouldSerializePressedAppearanceOnMenu()
		{
			// Gates the PressedAppearanceOnMenu entry.
			return this.HasPressedAppearanceOnMenu && this.pressedAppearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the PressedAppearanceOnMenu property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearanceOnMenu()
		{
			// Eighth reset called by Reset.
			if (this.HasPressedAppearanceOnMenu)
			{
				this.pressedAppearanceOnMenuHolder.Reset();
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnMenu);
			}
		}
		#endregion //PressedAppearanceOnMenu
		
		#region PressedAppearanceOnToolbar
			
		/// <summary>
		/// Returns or sets the appearance to use for the item when it is in its pressed state and displayed on a toolbar.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnToolbar")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase PressedAppearanceOnToolbar
		{
			// Pressed toolbar getter, same lazy pattern.
			get
			{
				if (null == this.pressedAppearanceOnToolbarHolder)
				{
					this.pressedAppearanceOnToolbarHolder = new AppearanceHolder();

					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceOnToolbarHolder, this.ToolbarsManager);

				return this.pressedAppearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// Same change test as the other setters.
				if ( null == this.pressedAppearanceOnToolbarHolder ||
					!this.pressedAppearanceOnToolbarHolder.HasAppearance ||
					value != this.pressedAppearanceOnToolbarHolder.Appearance)
				{
					if (null == this.pressedAppearanceOnToolbarHolder)
					{
						this.pressedAppearanceOnToolbarHolder = new AppearanceHolder();

						this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceOnToolbarHolder, this.ToolbarsManager);

					this.pressedAppearanceOnToolbarHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.PressedAppearanceOnToolbar);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the PressedAppearanceOnToolbar property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearanceOnToolbar
		{
			get
			{
				// Presence test for the pressed toolbar slot.
				return this.pressedAppearanceOnToolbarHolder != null && this.pressedAppearanceOnToolbarHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearanceOnToolbar property should be serialized
		/// </summary>
		protected bool ShouldSerializePressedAppearanceOnToolbar()
		{
			// Gates the PressedAppearanceOnToolbar entry.
			return this.HasPressedAppearanceOnToolbar && this.pressedAppearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the PressedAppearanceOnToolbar property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearanceOnToolbar()
		{
			// Ninth reset called by Reset, the last before the tag is reset.
			if (this.HasPressedAppearanceOnToolbar)
			{
				this.pressedAppearanceOnToolbarHolder.Reset();
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnToolbar);
			}
		}
		#endregion //PressedAppearanceOnToolbar

		#region Added AppearanceOnRibbonGroup

		#region AppearanceOnRibbonGroup
		/// <summary>
		/// Returns or sets the appearance to use for the item when it is displayed on a ribbon group.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_AppearanceOnRibbonGroup")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase AppearanceOnRibbonGroup
		{
			// Ribbon-group getter. Reading it creates appearanceOnRibbonGroupHolder, which
			// otherwise stays null for tools never shown on a ribbon group.
			get
			{
				if (null == this.appearanceOnRibbonGroupHolder)
				{
					this.appearanceOnRibbonGroupHolder = new AppearanceHolder();

					this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceOnRibbonGroupHolder, this.ToolbarsManager);

				return this.appearanceOnRibbonGroupHolder.Appearance;
			}

			set
			{
				// Same change test; a change raises PropertyIds.AppearanceOnRibbonGroup.
				if ( null == this.appearanceOnRibbonGroupHolder ||
					!this.appearanceOnRibbonGroupHolder.HasAppearance ||
					value != this.appearanceOnRibbonGroupHolder.Appearance)
				{
					if (null == this.appearanceOnRibbonGroupHolder)
					{
						this.appearanceOnRibbonGroupHolder = new AppearanceHolder();

						this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceOnRibbonGroupHolder, this.ToolbarsManager);

					this.appearanceOnRibbonGroupHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.AppearanceOnRibbonGroup);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the AppearanceOnRibbonGroup property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearanceOnRibbonGroup
		{
			get
			{
				// Presence test for the ribbon-group slot.
				return this.appearanceOnRibbonGroupHolder != null && this.appearanceOnRibbonGroupHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceOnRibbonGroup property should be serialized
		/// </summary>
		protected bool ShouldSerializeAppearanceOnRibbonGroup()
		{
			// Gates the AppearanceOnRibbonGroup entry.
			return this.HasAppearanceOnRibbonGroup && this.appearanceOnRibbonGroupHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the AppearanceOnRibbonGroup property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceOnRibbonGroup()
		{
			// Called by Reset after the tag is reset.
			if (this.HasAppearanceOnRibbonGroup)
			{
				this.appearanceOnRibbonGroupHolder.Reset();
				this.NotifyPropChange(PropertyIds.AppearanceOnRibbonGroup);
			}
		}
		#endregion //AppearanceOnRibbonGroup
		
		#region HotTrackAppearanceOnRibbonGroup
		/// <summary>
		/// Returns or sets the appearance to use for the item when it is in its hot - tracking state.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnRibbonGroup")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackAppearanceOnRibbonGroup
		{
			// Hot-track ribbon-group getter, same lazy pattern.
			get
			{
				if (null == this.hotTrackAppearanceOnRibbonGroupHolder)
				{
					this.hotTrackAppearanceOnRibbonGroupHolder = new AppearanceHolder();

					this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceOnRibbonGroupHolder, this.ToolbarsManager);

				return this.hotTrackAppearanceOnRibbonGroupHolder.Appearance;
			}

			set
			{
				// Same change test as the other setters.
				if ( null == this.hotTrackAppearanceOnRibbonGroupHolder ||
					!this.hotTrackAppearanceOnRibbonGroupHolder.HasAppearance ||
					value != this.hotTrackAppearanceOnRibbonGroupHolder.Appearance)
				{
					if (null == this.hotTrackAppearanceOnRibbonGroupHolder)
					{
						this.hotTrackAppearanceOnRibbonGroupHolder = new AppearanceHolder();

						this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceOnRibbonGroupHolder, this.ToolbarsManager);
					
					this.hotTrackAppearanceOnRibbonGroupHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnRibbonGroup);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the HotTrackAppearanceOnRibbonGroup property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearanceOnRibbonGroup
		{
			get
			{
				// Presence test for the hot-track ribbon-group slot.
				return this.hotTrackAppearanceOnRibbonGroupHolder != null && this.hotTrackAppearanceOnRibbonGroupHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearanceOnRibbonGroup property should be serialized
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearanceOnRibbonGroup()
		{
			// Gates the HotTrackAppearanceOnRibbonGroup entry.
			return this.HasHotTrackAppearanceOnRibbonGroup && this.hotTrackAppearanceOnRibbonGroupHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackAppearanceOnRibbonGroup property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearanceOnRibbonGroup()
		{
			// Eleventh slot reset by Reset.
			if (this.HasHotTrackAppearanceOnRibbonGroup)
			{
				this.hotTrackAppearanceOnRibbonGroupHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnRibbonGroup);
			}
		}
		#endregion //HotTrackAppearanceOnRibbonGroup
		
		#region PressedAppearanceOnRibbonGroup
			
		/// <summary>
		/// Returns or sets the appearance to use for the item when it is in its pressed state.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnRibbonGroup")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PressedAppearanceOnRibbonGroup
		{
			// Pressed ribbon-group getter, same lazy pattern.
			get
			{
				if (null == this.pressedAppearanceOnRibbonGroupHolder)
				{
					this.pressedAppearanceOnRibbonGroupHolder = new AppearanceHolder();

					this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceOnRibbonGroupHolder, this.ToolbarsManager);

				return this.pressedAppearanceOnRibbonGroupHolder.Appearance;
			}

			set
			{
				// Same change test; a change raises PropertyIds.PressedAppearanceOnRibbonGroup.
				if ( null == this.pressedAppearanceOnRibbonGroupHolder ||
					!this.pressedAppearanceOnRibbonGroupHolder.HasAppearance ||
					value != this.pressedAppearanceOnRibbonGroupHolder.Appearance)
				{
					if (null == this.pressedAppearanceOnRibbonGroupHolder)
					{
						this.pressedAppearanceOnRibbonGroupHolder = new AppearanceHolder();

						this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceOnRibbonGroupHolder, this.ToolbarsManager);

					this.pressedAppearanceOnRibbonGroupHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.PressedAppearanceOnRibbonGroup);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the PressedAppearanceOnRibbonGroup property
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearanceOnRibbonGroup
		{
			get
			{
				// Presence test for the last slot.
				return this.pressedAppearanceOnRibbonGroupHolder != null && this.pressedAppearanceOnRibbonGroupHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearanceOnRibbonGroup property should be serialized
		/// </summary>
		protected bool ShouldSerializePressedAppearanceOnRibbonGroup()
		{
			// Gates the PressedAppearanceOnRibbonGroup entry, the last one GetObjectData writes.
			return this.HasPressedAppearanceOnRibbonGroup && this.pressedAppearanceOnRibbonGroupHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the PressedAppearanceOnRibbonGroup property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearanceOnRibbonGroup()
		{
			// The final reset called by Reset.
			if (this.HasPressedAppearanceOnRibbonGroup)
			{
				this.pressedAppearanceOnRibbonGroupHolder.Reset();
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnRibbonGroup);
			}
		}
		#endregion //PressedAppearanceOnRibbonGroup

		#endregion // Added AppearanceOnRibbonGroup
		#endregion // Public Properties

		#region Internal Properties
		/// <summary>
		/// Null when there is no owner, for example after deserialization and before Initialize.
		/// </summary>
		internal ToolBase Tool
		{
			get
			{
				return this.toolPropsBase != null ? this.toolPropsBase.Tool : null;
			}
		}
		/// <summary>
		/// Chains through Tool, so a missing owner or a tool without a manager both yield null.
		/// Every getter and setter passes this value to its holder.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.Tool != null ? this.Tool.ToolbarsManager : null;
			}
		}
		#endregion //Internal Properties

		#region Public Methods

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Calling this method will reset all properties, for which ShouldSerializeXXX methods exist (such as ShouldSerializeBackgroundImage), back to their default values.</p>
		/// </remarks>
		public virtual void Reset()
		{
			// Resets every slot in turn; each call raises a notification only for a slot that was
			// set. Resetting an instance with nothing set therefore raises nothing, apart from
			// whatever ResetTag does.
			this.ResetAppearance();
			this.ResetAppearanceOnMenu();
			this.ResetAppearanceOnToolbar();
			this.ResetHotTrackAppearance();
			this.ResetHotTrackAppearanceOnMenu();
			this.ResetHotTrackAppearanceOnToolbar();
			this.ResetPressedAppearance();
			this.ResetPressedAppearanceOnMenu();
			this.ResetPressedAppearanceOnToolbar();

			// NA 2007 Vol 3 - Context Popup
			base.ResetTag();

			#region Added AppearanceOnRibbonGroup

			// The ribbon-group slots are reset after the tag, in the same order as they appear
			// elsewhere.
			this.ResetAppearanceOnRibbonGroup();
			
			this.ResetHotTrackAppearanceOnRibbonGroup();
			
			this.ResetPressedAppearanceOnRibbonGroup();

			#endregion // Added AppearanceOnRibbonGroup

		}

		#endregion //Public Methods

		#region Internal Methods

		/// <summary>
		/// True when any slot or the tag needs saving. The || chain stops at the first true result,
		/// so later checks are skipped once one slot qualifies.
		/// </summary>
		internal protected virtual bool ShouldSerialize()
		{
			return	this.ShouldSerializeAppearance()	||
					this.ShouldSerializeAppearanceOnMenu()	||
					this.ShouldSerializeAppearanceOnToolbar()	||
					this.ShouldSerializeHotTrackAppearance()	||
					this.ShouldSerializeHotTrackAppearanceOnMenu()	||
					this.ShouldSerializeHotTrackAppearanceOnToolbar() ||
					this.ShouldSerializePressedAppearance() ||
					this.ShouldSerializePressedAppearanceOnMenu()	||
                    this.ShouldSerializePressedAppearanceOnToolbar()	|| 
                    // NA 2007 Vol 3 - Context Popup
					this.ShouldSerializeTag()

			// TFS11629 - Ribbon
			#region Added AppearanceOnRibbonGroup

					|| this.ShouldSerializeAppearanceOnRibbonGroup()
					|| this.ShouldSerializeHotTrackAppearanceOnRibbonGroup()
					|| this.ShouldSerializePressedAppearanceOnRibbonGroup();

			#endregion // Added AppearanceOnRibbonGroup

		}

		/// <summary>
		/// Attaches an owner after construction or deserialization. When a manager is reachable,
		/// every existing holder is pointed at the manager's Appearances collection and subscribed
		/// to change events. Holders that are still null are skipped, because the getters and
		/// setters set them up when first used. With no manager reachable, only the owner is
		/// stored.
		/// </summary>
		internal void Initialize(ToolPropsBase toolPropsBase)
		{
			// Must be stored first, because the ToolbarsManager lookup on the next line goes
			// through it.
			this.toolPropsBase = toolPropsBase;

			// Read once into a local, since the property walks owner to tool to manager on every
			// access.
			UltraToolbarsManager tbMgr = this.ToolbarsManager;

			// Without a manager there is no collection to attach, and no holder is subscribed
			// here.
			if (null != tbMgr)
			{
                if (null != this.appearanceHolder)
                {
                    // Points the holder at the manager's shared appearance collection directly,
                    // rather than through ToolbarsManagerUtilities.
                    this.appearanceHolder.Collection = tbMgr.Appearances;
                    // Needed for holders that came from deserialization, which the constructor
                    // left unsubscribed; without it, their changes would never reach
                    // OnSubObjectPropChanged.
                    this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.appearanceOnMenuHolder)
                {
                    this.appearanceOnMenuHolder.Collection = tbMgr.Appearances;
                    this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.appearanceOnToolbarHolder)
                {
                    this.appearanceOnToolbarHolder.Collection = tbMgr.Appearances;
                    this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.hotTrackAppearanceHolder)
                {
                    this.hotTrackAppearanceHolder.Collection = tbMgr.Appearances;
                    this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.hotTrackAppearanceOnMenuHolder)
                {
                    this.hotTrackAppearanceOnMenuHolder.Collection = tbMgr.Appearances;
                    this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.hotTrackAppearanceOnToolbarHolder)
                {
                    this.hotTrackAppearanceOnToolbarHolder.Collection = tbMgr.Appearances;
                    this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.pressedAppearanceHolder)
                {
                    this.pressedAppearanceHolder.Collection = tbMgr.Appearances;
                    this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.pressedAppearanceOnMenuHolder)
                {
                    this.pressedAppearanceOnMenuHolder.Collection = tbMgr.Appearances;
                    this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.pressedAppearanceOnToolbarHolder)
                {
                    this.pressedAppearanceOnToolbarHolder.Collection = tbMgr.Appearances;
                    this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

				// TFS11629 - Ribbon
				#region Added AppearanceOnRibbonGroup

				if (null != this.appearanceOnRibbonGroupHolder)
				{
					// The ribbon-group holders get the same collection and subscription, each only
					// when already present.
					this.appearanceOnRibbonGroupHolder.Collection = tbMgr.Appearances;
					this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.hotTrackAppearanceOnRibbonGroupHolder)
				{
					this.hotTrackAppearanceOnRibbonGroupHolder.Collection = tbMgr.Appearances;
					this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.pressedAppearanceOnRibbonGroupHolder)
				{
					this.pressedAppearanceOnRibbonGroupHolder.Collection = tbMgr.Appearances;
					this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				#endregion // Added AppearanceOnRibbonGroup
			}
        }

        /// <summary>
        /// Copies, from another instance, a clone of every slot the source has set. It assigns
        /// through the public setters, so each target holder is created, subscribed and handed the
        /// manager. Slots the source leaves empty are not cleared on this instance, and the tag is
        /// not copied. A null source throws at the first Has check.
        /// </summary>
        internal void InitializeFrom(ToolAppearances source)
        {
            // Set before any setter runs, so none of the assignments below raises a notification.
            this.isInitializing = true;

            // The finally block clears the flag even if a Clone call throws. Otherwise every later
            // assignment would stop notifying.
            try
            {
                // The source appearance is passed through Clone and cast with as before it is
                // assigned to the matching setter.
                if (source.HasAppearance)
                    this.Appearance = source.Appearance.Clone() as AppearanceBase;

                if (source.HasAppearanceOnMenu)
                    this.AppearanceOnMenu = source.AppearanceOnMenu.Clone() as AppearanceBase;

                if (source.HasAppearanceOnToolbar)
                    this.AppearanceOnToolbar = source.AppearanceOnToolbar.Clone() as AppearanceBase;

                if (source.HasHotTrackAppearance)
                    this.HotTrackAppearance = source.HotTrackAppearance.Clone() as AppearanceBase;

                if (source.HasHotTrackAppearanceOnMenu)
                    this.HotTrackAppearanceOnMenu = source.HotTrackAppearanceOnMenu.Clone() as AppearanceBase;

                if (source.HasHotTrackAppearanceOnToolbar)
                    this.HotTrackAppearanceOnToolbar = source.HotTrackAppearanceOnToolbar.Clone() as AppearanceBase;

                if (source.HasPressedAppearance)
                    this.PressedAppearance = source.PressedAppearance.Clone() as AppearanceBase;

                if (source.HasPressedAppearanceOnMenu)
                    this.PressedAppearanceOnMenu = source.PressedAppearanceOnMenu.Clone() as AppearanceBase;

                if (source.HasPressedAppearanceOnToolbar)
                    this.PressedAppearanceOnToolbar = source.PressedAppearanceOnToolbar.Clone() as AppearanceBase;

				// TFS11629 - Ribbon
				#region Added AppearanceOnRibbonGroup

				if (source.HasAppearanceOnRibbonGroup)
					this.AppearanceOnRibbonGroup = source.AppearanceOnRibbonGroup.Clone() as AppearanceBase;

				// The ribbon-group slots are copied under the same rule: only when set on the
				// source.
				if (source.HasHotTrackAppearanceOnRibbonGroup)
					this.HotTrackAppearanceOnRibbonGroup = source.HotTrackAppearanceOnRibbonGroup.Clone() as AppearanceBase;

				if (source.HasPressedAppearanceOnRibbonGroup)
					this.PressedAppearanceOnRibbonGroup = source.PressedAppearanceOnRibbonGroup.Clone() as AppearanceBase;

				#endregion // Added AppearanceOnRibbonGroup
			}
            finally
            {
                // Restores normal notification once copying ends, whether it finished or failed.
                this.isInitializing = false;
            }
        }

        #endregion //Internal Methods

        /// <summary>
        /// Owner, set by the internal constructor or by Initialize; null after deserialization
        /// until Initialize runs.
        /// </summary>
        private ToolPropsBase toolPropsBase;

        /// <summary>
        /// One holder per slot. Each is null until its property is read or assigned, or its entry
        /// is deserialized, and the Has properties guard every dereference.
        /// </summary>
        private AppearanceHolder appearanceHolder;
        private AppearanceHolder appearanceOnMenuHolder;
        private AppearanceHolder appearanceOnToolbarHolder;
        private AppearanceHolder hotTrackAppearanceHolder;
        private AppearanceHolder hotTrackAppearanceOnMenuHolder;
        private AppearanceHolder hotTrackAppearanceOnToolbarHolder;
        private AppearanceHolder pressedAppearanceHolder;
        private AppearanceHolder pressedAppearanceOnMenuHolder;
        private AppearanceHolder pressedAppearanceOnToolbarHolder;

		// TFS11629 - Ribbon
		#region Added AppearancesOnRibbonGroup

		private AppearanceHolder appearanceOnRibbonGroupHolder;
		/// <summary>
		/// Ribbon-group holders, null for any tool whose ribbon-group appearances were never
		/// touched or loaded.
		/// </summary>
		private AppearanceHolder hotTrackAppearanceOnRibbonGroupHolder;
		private AppearanceHolder pressedAppearanceOnRibbonGroupHolder;

		#endregion // Added AppearancesOnRibbonGroup

		/// <summary>
		/// True only while InitializeFrom runs. The setters check it to suppress notifications,
		/// while the Reset methods ignore it.
		/// </summary>
		private bool isInitializing;
	}
}
