/*
 * Keeps a keyed collection of per-role style wrappers paired with the style entries in an owning
 * style set's info. The constructor fills the collection from the styles already in that info. Add
 * creates the info entry before wrapping it, and RemoveAt deletes the info entry before dropping
 * the wrapper. Each StyleSettings reads and writes its border and button style straight through to
 * its StyleInfo. It stores a value only when it differs from the property default and creates its
 * states collection on first use.
 */
using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;




// disable warnings on XML comments that are missing
#pragma warning disable 1591

namespace Infragistics.Win.AppStyling.Runtime
{
	[TypeConverter(typeof(ExpandableCollectionConverter))]
	public class StyleSettingsCollection : KeyedSubObjectsCollectionBase
	{
		private StyleSetSettings owner;

		internal StyleSettingsCollection(StyleSetSettings owner)
		{
			this.owner = owner;

			// add any subobjects
			//
			if (owner.Info.GetStyleCount() > 0)
			{
				System.Collections.IDictionaryEnumerator e = owner.Info.GetStyleEnumerator();

				while (e.MoveNext())
					this.Add((string)e.Key, (StyleInfo)e.Value);
			}
		}

		#region ICollectionBase Implementation
		/// <summary>
		/// Returns false since empty keys are not allowed.
		/// </summary>
		public override bool AllowEmptyKeys { get { return false; } }

		protected override int InitialCapacity { get { return 3; } }

		public override bool IsReadOnly { get { return false; } }
		public override string ToString()
		{
			return SR.GetString( "CollectionCount", this.Count );
		}
		#endregion //ICollectionBase Implementation

		#region Properties
		public StyleSettings this[int index] { get { return this.GetItem( index ) as StyleSettings; } }
		public StyleSettings this[string key] { get { return this.GetItem( key ) as StyleSettings; } }
		internal StyleSetSettings Owner { get { return this.owner; } }
		#endregion //Properties

		#region Methods

		public StyleSettings Add( string roleName )
		{
            // A role name already in the info is rejected before any entry is created for it.
            if ( this.Owner.Info.GetStyle( roleName ) != null )
            {
                string message = SR.GetString( "DuplicateApplicationStyleObjectName", "StyleSettings", roleName );
                throw new InvalidOperationException( message );
            }

			StyleInfo roleInfo = Owner.Info.GetStyle( roleName, true, true );

			return this.Add( roleName, roleInfo );
		}

		private StyleSettings Add(string name, StyleInfo roleInfo)
		{
			StyleSettings role = new StyleSettings(owner, name, roleInfo);

			base.InternalAdd(role);

			return role;
		}

		public void Clear()
		{
			// Removing from the end keeps the remaining indexes valid as the collection shrinks,
			// and each removal also drops the style from the owner's info.
			for (int i = this.Count - 1; i >= 0; i--)
				this.RemoveAt(i);
		}

		internal void Flush()
		{
			int count = this.Count;
			for (int i = 0; i < count; i++)
				this[i].Flush();
		}

		public StyleSettings GetStyle(string name, bool createIfNull)
		{
			// With createIfNull, a missing name goes through the public Add, which creates the
			// info entry as well.
			int index = this.IndexOf(name);

			if (index >= 0)
				return this[index];
			else if (createIfNull)
				return this.Add(name);
			else
				return null;
		}

		public void Remove(string key)
		{
			RemoveAt(this.IndexOf(key));
		}

		public void Remove(StyleSettings settings)
		{
			Remove(settings.Key);
		}

		public void RemoveAt(int index)
		{
			if (index >= this.Count)
				throw new ArgumentOutOfRangeException();
			
			StyleSettings item = this[index];

			// remove from the Info
			this.owner.Info.RemoveStyle( item.Key );

			// remove it from the collection
			base.InternalRemoveAt(index);
		}

		public bool ShouldSerialize()
		{
			// One style needing serialization is enough, and an empty collection returns false.
			foreach ( StyleSettings item in this )
				if ( item.ShouldSerialize() )
					return true;

			return false;
		}
		#endregion //Methods
	}

	public class StyleSettings : KeyedStyleSettingsBase
	{
		private StyleInfo info;
		private StateSettingsCollection states;

		internal StyleSettings(StyleSetSettings owner, string key, StyleInfo info) : base(owner, key)
		{
			this.info = info;
		}

		internal override bool ShouldIncludeProperty(PropertyDescriptor propertyDescriptor, Attribute[] attributes)
		{
			// Only BorderStyle and ButtonStyle are filtered. Their name is parsed
			// case-insensitively into the supported-property enumeration, and the property shows
			// only if the style manager supports it for this role key. Every other property is
			// included.
			switch (propertyDescriptor.Name)
			{
				case "BorderStyle":
				case "ButtonStyle":
					Definitions.SupportedRoleProperties property = (Definitions.SupportedRoleProperties)Enum.Parse(typeof(Definitions.SupportedRoleProperties), propertyDescriptor.Name, true);
					return StyleManager.IsPropertySupported( Key, property );
				default:
					return true;
			}
		}

		#region Properties
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get { return (UIElementBorderStyle)GetProperty(StyleProperty.BorderStyle); }
			set { SetProperty(StyleProperty.BorderStyle, value); }
		}

		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle
		{
			get { return (UIElementButtonStyle)GetProperty(StyleProperty.ButtonStyle); }
			set { SetProperty(StyleProperty.ButtonStyle, value); }
		}

		/// <summary>
		/// Reading States allocates the collection, so ShouldSerializeStates and Flush test the
		/// field instead.
		/// </summary>
		public StateSettingsCollection States
		{
			get
			{
				if (this.states == null)
					this.states = new StateSettingsCollection(this);
				return this.states;
			}
		}

		protected bool ShouldSerializeStates()
		{
			if (this.states != null)
				this.states.Flush();

			// Flushing first lets pending state changes reach the info before its state flags are
			// checked.
			return this.info.StateFlags != RoleState.None;
		}

		public void ResetStates()
		{
			// Clearing goes through the States getter only when there is something to clear: a
			// created collection or state flags already set in the info.
			if (this.states != null || this.info.StateFlags != RoleState.None)
				this.States.Clear();
		}

		internal StyleInfo Info { get { return this.info; } }
		#endregion // Properties

		#region Methods
		internal void Flush()
		{
			if (this.states != null)
				this.states.Flush();
		}

		private void SetProperty(StyleProperty property, object value)
		{
			// A value equal to the property's default removes the entry instead of storing it, so
			// a reset property leaves no stored entry in the info.
			if ( StyleUtilities.Equals( value, StyleUtilities.GetDefaultValue( property ) )  )
				this.info.Remove(property);
			else
				this.info.Add(property, value);
		}

		private object GetProperty(StyleProperty property)
		{
			return this.info.GetPropertyValue(property, true);
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Both properties are reset through their setters, so SetProperty's default rule
			// removes their entries.
			this.BorderStyle = UIElementBorderStyle.Default;
			this.ButtonStyle = UIElementButtonStyle.Default;
			this.ResetStates();
			base.ResetTag();
		}

		public bool ShouldSerialize()
		{
			return this.info.ShouldSerialize();
		}
		#endregion // Methods
	}
}
