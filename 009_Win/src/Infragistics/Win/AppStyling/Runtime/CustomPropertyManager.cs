/*
 * Holds a set of named custom properties built from AppStyleProperty definitions and exposes them
 * through the ComponentModel type-descriptor system, so property grids and the string indexer can
 * read and write them like ordinary properties. Initialize builds one private descriptor per
 * definition and seeds each value with its converter's reset value without raising events. Reads
 * and writes always pass through a descriptor, which calls back into the manager's private
 * GetValue and SetValue. SetValue converts a value to the declared type, lets the converter
 * validate it, stores it by name and raises PropertyChanged. A separate per-name table of color
 * categories must match the owner's library and makes a property serializable on its own.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStyling.Runtime
{
	#region CustomPropertyManager class

	/// <summary>
	/// Provides functionality for a collection of custom properties.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CustomPropertyManager : ICustomTypeDescriptor
	{
		#region Fields

		/// <summary>
		/// Current value of each custom property keyed by property name; replaced wholesale by
		/// Initialize and written only through the private SetValue.
		/// </summary>
		private StyleUtilities.StyleHashtable<string, object> values;
		/// <summary>
		/// Descriptors for the defined properties; their order drives GetPropertyNames and
		/// GetDefaultProperty.
		/// </summary>
		private PropertyDescriptorCollection properties;
		/// <summary>
		/// Handlers for PropertyChanged, combined and removed by hand in the event accessors.
		/// </summary>
		private CustomPropertyChangedEventHandler propChangedDelegate;
		/// <summary>
		/// Color category per property name; stays null until SetColorCategory first runs, so
		/// GetColorCategory must handle the null table.
		/// </summary>
		private StyleUtilities.StyleHashtable<string, ColorCategory> categories;
		/// <summary>
		/// Settings object whose Library is used to check that an assigned color category belongs
		/// to the same library.
		/// </summary>
		private CustomPropertyOwnerSettingsBase owner;
		#endregion

		#region constructors
		/// <summary>
		/// Builds a manager with no custom properties; Initialize turns the null array into an
		/// empty one.
		/// </summary>
		internal CustomPropertyManager(CustomPropertyOwnerSettingsBase owner)
			: this(owner, null)
		{
		}

		/// <summary>
		/// Initialize creates the values table and descriptor collection, so it must run before any
		/// other member is used.
		/// </summary>
		internal CustomPropertyManager(CustomPropertyOwnerSettingsBase owner, AppStyleProperty[] properties)
		{
			this.owner = owner;
			this.Initialize(properties);
		}
		#endregion

		#region properties

		/// <summary>
		/// Gets/sets a custom property.
		/// </summary>
		public object this[string propertyName]
		{
			// Unknown names throw ArgumentException; the lookup ignores case.
			get
			{
				AppStylePropertyDescriptor prop = this.GetPropertyDescriptor(propertyName);
				return prop.GetValue(this);
			}
			// Writing through the descriptor converts and validates the value, then raises both
			// PropertyChanged and the descriptor's ValueChanged.
			set
			{
				AppStylePropertyDescriptor prop = this.GetPropertyDescriptor(propertyName);
				prop.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets the total number of properties.
		/// </summary>
		public int PropertyCount
		{
			get
			{
				return this.properties.Count;
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Gets the color category to which the specified property has been assigned.
		/// </summary>
		/// <param name="propertyName">Property name for which the category is being queried.</param>
		/// <returns>The color category to which the property has been assigned.</returns>
		public ColorCategory GetColorCategory(string propertyName)
		{
			// With no table yet, every name reports ColorCategory.Default.
			if (this.categories == null)
				return ColorCategory.Default;

			// A name with no entry yields whatever TryGetValue leaves in value, the default of the
			// ColorCategory type.
			ColorCategory value;
			this.categories.TryGetValue(propertyName, out value);
			return value;
		}

		/// <summary>
		/// Sets the color category to which the specified property belongs.
		/// </summary>
		/// <param name="propertyName">Property name to set.</param>
		/// <param name="category">Color category to set.</param>
		/// <remarks>
		/// The color category will be persisted with the property and will take effect when the property value is transformed
		/// during an application style operation.
		/// </remarks>
		public void SetColorCategory(string propertyName, ColorCategory category)
		{
			// The table is created here even on the remove path, so later calls can rely on it
			// being non-null.
			if (this.categories == null)
				this.categories = StyleUtilities.CreateHashtable<string, ColorCategory>();

			// Null or default categories are never stored; they remove any entry instead, so the
			// table holds only non-default assignments.
			if (category != null && category.IsDefault == false)
			{
				ColorCategory existingCategory = this.GetColorCategory(propertyName);

				// Reassigning the same category is a no-op.
				if (existingCategory == category)
					return;

				// None and Default skip the library check; any other category must be in the owner
				// library's ColorCategories when a library is present, otherwise ArgumentException
				// is thrown and nothing is stored.
				if (category != null && category != ColorCategory.None && category != ColorCategory.Default)
				{
					ApplicationStyleLibrary library = this.owner.Library;
					if (library != null && !library.ColorCategories.Contains(category))
						throw new ArgumentException(SR.GetString("DifferentOwningApplicationLibrary"));
				}

				this.categories[propertyName] = category;
			}
			else
			{
				if (this.categories.ContainsKey(propertyName))
					this.categories.Remove(propertyName);
			}
		}

		/// <summary>
		/// Overload used by the indexer.
		/// </summary>
		private AppStylePropertyDescriptor GetPropertyDescriptor(string propertyName)
		{
			return this.GetPropertyDescriptor(propertyName, true);
		}

		/// <summary>
		/// Find is called with ignoreCase true, so "backcolor" resolves to a property named
		/// "BackColor".
		/// </summary>
		private AppStylePropertyDescriptor GetPropertyDescriptor(string propertyName, bool validate)
		{
			// make sure it exists
			PropertyDescriptor prop = this.properties.Find(propertyName, true);

			// Unknown names throw ArgumentException.
			if (prop == null)
				throw new ArgumentException(SR.GetString("CustomPropertyDoesNotExist", propertyName));

			return prop as AppStylePropertyDescriptor;
		}

		/// <summary>
		/// Returns an array of property names
		/// </summary>
		/// <returns></returns>
		public string[] GetPropertyNames()
		{
			// Names come out in the current order of the descriptor collection.
			string[] names = new string[this.properties.Count];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = this.properties[i].Name;
			}
			return names;
		}

		/// <summary>
		/// Overload that raises PropertyChanged; used by descriptor writes and resets.
		/// </summary>
		private void SetValue(AppStylePropertyDescriptor property, object value)
		{
			this.SetValue(property, value, true);
		}

		/// <summary>
		/// Validation failure throws before the values table is touched, so the previous value
		/// stays in place.
		/// </summary>
		private void SetValue(AppStylePropertyDescriptor property, object value, bool canRaiseChangeEvent)
		{
			// A non-null value is converted to the property type using StyleUtilities.CultureInfo;
			// null is stored as null without conversion.
			object val = value != null ? ValueConstraint.ValueToDataValue(value, property.PropertyType, StyleUtilities.CultureInfo, null) : null;

			AppStyleProperty sp = property.StyleProperty;
			if (sp != null)
			{
				string err = null;
				// The converter may replace val through the ref parameter, and the replaced value
				// is what gets stored; err carries the message for the exception.
				bool ok = sp.ConverterResolved.Validate(sp, ref val, ref err);
				if (ok == false)
					throw new ArgumentException(err);
			}

			this.values[property.Name] = val;

			// Initialize passes false so seeding default values raises no events.
			if (canRaiseChangeEvent)
				this.OnPropertyChanged(new CustomPropertyChangedEventArgs(property.Name));
		}

		/// <summary>
		/// A name never stored returns null.
		/// </summary>
		private object GetValue(AppStylePropertyDescriptor property)
		{
			object result;
			this.values.TryGetValue(property.Name, out result);
			return result;
		}

		internal void Initialize(AppStyleProperty[] properties)
		{
			// A fresh table discards all earlier values.
			this.values = StyleUtilities.CreateHashtable<string, object>();
			if (properties == null)
				properties = new AppStyleProperty[0];

			AppStylePropertyDescriptor[] props = new AppStylePropertyDescriptor[properties.Length];
			this.values.Clear();

			// Categories are cleared rather than dropped, so the table keeps existing once
			// created.
			if (this.categories != null)
				this.categories.Clear();

			for (int i = 0; i < props.Length; i++)
			{
				Attribute[] attributes = null;

				// Definition attributes are copied into an array for the descriptor; null
				// attributes are passed as null.
				if (properties[i].Attributes != null)
				{
					attributes = new Attribute[properties[i].Attributes.Count];
					properties[i].Attributes.CopyTo(attributes, 0);
				}
				props[i] = new AppStylePropertyDescriptor(properties[i], attributes);

				// Each value starts at its converter's reset value.
				this.SetValue(props[i], properties[i].ConverterResolved.GetResetValue(properties[i]), false);
			}

			this.properties = new PropertyDescriptorCollection(props);
			this.properties.Sort(Comparer.Default);
		}

		internal bool ShouldSerialize(string propertyName)
		{
			// The property is serialized when it has a non-default color category even if its
			// value is the reset value; otherwise the converter decides from the current value.
			AppStylePropertyDescriptor property = this.GetPropertyDescriptor(propertyName, false);
			if (property == null)
				return false;

			ColorCategory category = this.GetColorCategory(propertyName);
			if (category != null && category.IsDefault == false)
				return true;

			AppStyleProperty sp = property.StyleProperty;
			AppStylePropertyConverter converter = sp.ConverterResolved;
			object value = this.GetValue(property);
			return converter.ShouldSerialize(sp, value);
		}

		/// <summary>
		/// True as soon as any property needs serializing; false when none do or there are none.
		/// </summary>
		internal bool ShouldSerialize()
		{
			for (int i = 0; i < this.properties.Count; i++)
				if (this.ShouldSerialize(this.properties[i].Name))
					return true;

			return false;
		}

		internal string GetValueAsString(string propertyName)
		{
			// The converter formats the stored value, which may be null.
			AppStylePropertyDescriptor property = this.GetPropertyDescriptor(propertyName, false);

			if (property == null)
				return null;

			AppStyleProperty sp = property.StyleProperty;
			AppStylePropertyConverter converter = sp.ConverterResolved;
			object value = this.GetValue(property);

		   return converter.ConvertToString(sp, value);
		}

		/// <summary>
		/// Mirrors TypeDescriptor filtering: if the property carries an attribute of the filter's
		/// type it is excluded unless Match succeeds; if it carries none it is excluded unless the
		/// filter is the default for that attribute type. Example: a BrowsableAttribute(false)
		/// filter against a property with no Browsable attribute gives IsDefaultAttribute false, so
		/// the property is excluded.
		/// </summary>
		private static bool ExcludeProperty(PropertyDescriptor property, Attribute attribute)
		{
			if (attribute != null)
			{
				Attribute attr = property.Attributes[attribute.GetType()];
				if (attr != null)
					return !attribute.Match(attr);

				return !attribute.IsDefaultAttribute();
			}
			return false;
		}

		/// <summary>
		/// Reset all properties to default values
		/// </summary>
		public void Reset()
		{
			// Each descriptor's ResetValue writes the converter's reset value through SetValue, so
			// PropertyChanged fires once per property.
			if (this.properties != null)
				foreach (PropertyDescriptor prop in this.properties)
					prop.ResetValue(this);

			if (this.categories != null)
				this.categories.Clear();

			// Refresh makes the type-descriptor cache rebuild so grids pick up the reset values.
			TypeDescriptor.Refresh(this);
		}

		#endregion

		#region events
		/// <summary>
		/// Occurs when a property has been changed.
		/// </summary>
		public event CustomPropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Delegate.Combine appends, so handlers run in the order they were added.
				if (this.propChangedDelegate == null)
					this.propChangedDelegate = value;
				else
					this.propChangedDelegate = Delegate.Combine(this.propChangedDelegate, value) as CustomPropertyChangedEventHandler;
			}
			remove
			{
				// Removing a handler that was never added leaves the list unchanged.
				if (this.propChangedDelegate != null)
					this.propChangedDelegate = Delegate.Remove(this.propChangedDelegate, value) as CustomPropertyChangedEventHandler;
			}
		}
		#endregion

		#region internal events

		/// <summary>
		/// Raises the PropertyChanged event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnPropertyChanged(CustomPropertyChangedEventArgs e)
		{
			// With no handlers nothing is raised.
			if (this.propChangedDelegate != null)
				this.propChangedDelegate(this, e);
		}
		#endregion

		#region ToString
		/// <summary>
		/// Converts to a string.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			return string.Empty;
		}
		#endregion

		#region ICustomTypeDescriptor Members

		/// <summary>
		/// Passing true for noCustomTypeDesc stops TypeDescriptor from calling back into this
		/// implementation, which would otherwise recurse.
		/// </summary>
		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		/// <summary>
		/// The manager itself is the component for every descriptor, which is what VerifyComponent
		/// expects.
		/// </summary>
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			PropertyDescriptor[] props;

			// A property is kept only if no filter attribute excludes it; the original order is
			// preserved.
			if (attributes != null && attributes.Length > 0)
			{
				List<PropertyDescriptor> list = new List<PropertyDescriptor>();

				for (int i = 0; i < this.properties.Count; i++)
				{
					bool exclude = false;
					for (int j = 0; j < attributes.Length; j++)
						if (ExcludeProperty(this.properties[i], attributes[j]))
						{
							exclude = true;
							break;
						}

					if (exclude == false)
						list.Add(this.properties[i]);
				}

				props = list.ToArray();
			}
			else
			{
				props = new PropertyDescriptor[this.properties.Count];
				this.properties.CopyTo(props, 0);
			}

			// A new collection is returned each time, so callers cannot change the internal one.
			return new PropertyDescriptorCollection(props);
		}

		/// <summary>
		/// No filter, so all properties are returned.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(null);
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			// The first descriptor in the collection is the default property; null when there are
			// none.
			if (this.properties.Count > 0)
				return this.properties[0];

			return null;
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}
		#endregion

		#region AppStylePropertyDescriptor Class

		/// <summary>
		/// Bridges one AppStyleProperty to ComponentModel; it holds no value itself, since values
		/// live in the owning manager.
		/// </summary>
		private sealed class AppStylePropertyDescriptor : PropertyDescriptor
		{
			#region Fields

			private AppStyleProperty property;
			#endregion

			#region Constructor

			internal AppStylePropertyDescriptor(AppStyleProperty property, Attribute[] attrs)
				: base(property.PropertyName, attrs)
			{
				if (property == null)
					throw new ArgumentNullException();

				this.property = property;

			}
			#endregion

			#region Properties

			/// <summary>
			/// Returns the associated <see cref="AppStyleProperty"/>
			/// </summary>
			public AppStyleProperty StyleProperty
			{
				get
				{
					return this.property;
				}
			}
			#endregion

			#region Methods

			/// <summary>
			/// Any component other than a CustomPropertyManager throws ArgumentException.
			/// </summary>
			private static void VerifyComponent(object component)
			{
				if (!(component is CustomPropertyManager))
					throw new ArgumentException();
			}

			private AppStylePropertyConverter GetStyleConverter()
			{
				return this.property.ConverterResolved;
			}
			#endregion

			#region PropertyDescriptor abstract method implementations

			public override void SetValue(object component, object value)
			{
				CustomPropertyManager.AppStylePropertyDescriptor.VerifyComponent(component);
				CustomPropertyManager cpm = component as CustomPropertyManager;
				// The manager converts, validates, stores and raises PropertyChanged; ValueChanged
				// is then raised for handlers added through AddValueChanged.
				cpm.SetValue(this, value);
				this.OnValueChanged(component, EventArgs.Empty);
			}

			public override object GetValue(object component)
			{
				CustomPropertyManager.AppStylePropertyDescriptor.VerifyComponent(component);
				CustomPropertyManager cpm = component as CustomPropertyManager;
				return cpm.GetValue(this);
			}

			public override bool CanResetValue(object component)
			{
				// Every property can be reset, since the converter always supplies a reset value.
				return true;
			}

			public override Type ComponentType
			{
				get
				{
					return typeof(CustomPropertyManager);
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public override Type PropertyType
			{
				get
				{
					return property.PropertyType;
				}
			}

			public override bool ShouldSerializeValue(object component)
			{
				// Delegates to the converter with the manager's stored value, matching the
				// manager's own ShouldSerialize except that color categories are ignored here.
				AppStylePropertyConverter converter = this.GetStyleConverter();
				return converter.ShouldSerialize(this.property, this.GetValue(component));
			}

			public override void ResetValue(object component)
			{
				AppStylePropertyConverter converter = this.GetStyleConverter();
				// Resetting goes through SetValue, so the reset value is validated and both change
				// events fire.
				this.SetValue(component, converter.GetResetValue(this.property));
			}
			#endregion

			#region Virtual member overrides

			public override PropertyDescriptorCollection GetChildProperties(object component, Attribute[] filter)
			{
				// Null means the grid shows no nested child properties.
				return null;
			}

			public override object GetEditor(Type editorBaseType)
			{
				// The editor and the converter are looked up from the property's type, not from
				// the descriptor's attributes.
				return TypeDescriptor.GetEditor(this.property.PropertyType, editorBaseType);
			}

			public override TypeConverter Converter
			{
				get
				{
					return TypeDescriptor.GetConverter(this.PropertyType);
				}
			}

			public override string DisplayName
			{
				get
				{
					return this.property.DisplayName;
				}
			}

			public override string ToString()
			{
				return this.property.PropertyType.ToString();
			}

			public override string Description
			{
				get
				{
					// Without a definition description, the base value, taken from a
					// DescriptionAttribute, is used.
					if (property.Description != null)
						return property.Description;
					return base.Description;
				}
			}
			#endregion

		}
		#endregion
	}
	#endregion //CustomPropertyManager class

	#region CustomPropertyChangedEventArgs

	/// <summary>
	/// Provides a <see cref="EventArgs"/> for a property changed event on a <see cref="CustomPropertyManager"/>
	/// </summary>
	public class CustomPropertyChangedEventArgs : System.ComponentModel.PropertyChangedEventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CustomPropertyChangedEventArgs(string propertyName)
			: base(propertyName)
		{		}
	}
	#endregion //CustomPropertyChangedEventArgs
}
