#region Using directives

using System;
using System.Drawing;
using Color     = System.Drawing.Color;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using Stream    = System.IO.Stream;

using Infragistics.Shared;
using System.Runtime.Serialization.Formatters.Soap;
using Cursor    = System.Windows.Forms.Cursor;


#endregion // Using directives

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// Used by style framework to convert custom <see cref="AppStyleProperty"/> values for
	/// serialization and deserialization.
	/// </summary>
	public abstract class AppStylePropertyConverter
	{
		/// <summary>
		/// Converts the property value to a string.
		/// </summary>
		/// <param name="property">Property</param>
		/// <param name="value">Value</param>
		/// <returns>String representation of the value.</returns>
		public abstract String ConvertToString( AppStyleProperty property, Object value );

		/// <summary>
		/// Converts the string representation to the actual property value.
		/// </summary>
		/// <param name="property">Property</param>
		/// <param name="value">String representation of the property.</param>
		/// <returns>Actual property value</returns>
		public abstract Object ConvertFromString( AppStyleProperty property, String value );

		/// <summary>
		/// Gets the value to reset the property to.
		/// </summary>
		/// <param name="property">Property</param>
		/// <returns>Value to reset the custom property to.</returns>
		public abstract Object GetResetValue( AppStyleProperty property );

		/// <summary>
		/// Determines whether the property value should be serialized.
		/// </summary>
		/// <param name="property">Property</param>
		/// <param name="value">Value</param>
		/// <returns>true if serializing</returns>
		public abstract Boolean ShouldSerialize( AppStyleProperty property, Object value );

		/// <summary>
		/// Validates the property.
		/// </summary>
		/// <param name="property">Property</param>
		/// <param name="value">Value</param>
		/// <param name="errorMessage">Error message</param>
		/// <returns>true if valid</returns>
		public abstract Boolean Validate( AppStyleProperty property, ref Object value, ref String errorMessage );
	}

	#region AppStylePropertyComparer

	internal class AppStylePropertyComparer : IComparer<AppStyleProperty>
	{
		#region IComparer<AppStyleProperty> Members

		int IComparer<AppStyleProperty>.Compare( AppStyleProperty x, AppStyleProperty y )
		{
			if ( x == y )
				return 0;

			if ( x == null )
				return -1;

			if ( y == null )
				return 1;

			return x.PropertyName.CompareTo( y.PropertyName );
		}

		#endregion
	}

	#endregion //AppStylePropertyComparer

	#region Converters

	internal class Converters
	{
		private static readonly AppStylePropertyConverter defaultConverter = new DefaultConverter();
		private static readonly AppStylePropertyConverter opaqueColorConverter = new OpaqueColorConverter();

		public static AppStylePropertyConverter Default
		{
			get { return defaultConverter; }
		}

		internal static AppStylePropertyConverter OpaqueColors
		{
			get { return opaqueColorConverter; }
		}

		internal class DefaultConverter : AppStylePropertyConverter
		{
			public override string ConvertToString( AppStyleProperty property, object value )
			{
				if ( null == value )
					return null;

				if (value is string)
					return (string)value;

				if (value is NamedColor)
					return ((Color)((NamedColor)value).Original).Name;

				if (value is Color)
				{
					Color color = (Color) value;
					
					// knowncolor names are what we want in the xml for previously defined colors
					// in the .net framework
					if (NamedColor.IsCustomColor(color.Name) == false)
						return StyleUtilities.ConvertToString(new ColorConverter(), value);

					return ((Color)value).Name;
				}

				if (value is Cursor)
					return StyleUtilities.CursorToXmlString((Cursor)value);

				if (value is Icon)
					return StyleUtilities.ValueToSerializedByteArray(value);
				if (value is Image)
					return StyleUtilities.ValueToSerializedByteArray(value);
				if (value is ImageBackgroundStretchMargins)
					return StyleUtilities.ConvertToString(new ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter(), value);
				if (value is GlyphInfoBase)
					return StyleUtilities.ConvertGlyphInfoToString((GlyphInfoBase)value);

				TypeConverter typeConverter = TypeDescriptor.GetConverter(value);

				if (null != typeConverter && typeConverter.CanConvertTo(null, typeof(string)))
				{
					try
					{
						return StyleUtilities.ConvertToString(typeConverter, value);
					}
					catch
					{
						// oh well - doesn't support the conversion
					}
				}

				return null;
			}

			public override Object ConvertFromString( AppStyleProperty property, String value )
			{
				Type propertyType = null != property ? property.PropertyType : null;

				if (null != propertyType)
				{
					if (propertyType == typeof(string))
						return value;

					if (propertyType == typeof(Color))
						return StyleUtilities.ParseColor(value);

					if (propertyType == typeof(Icon))
						return StyleUtilities.ParseIcon(value);

					if (propertyType == typeof(Image))
						return StyleUtilities.ParseImage(value);

					if (typeof(Enum).IsAssignableFrom(propertyType))
						return StyleUtilities.ParseEnum(propertyType, value);

					if (propertyType == typeof(System.Windows.Forms.Cursor))
						return StyleUtilities.ParseCursor(value);

					if (propertyType == typeof(float))
						return StyleUtilities.ParseFloat(value);

					if (propertyType == typeof(short))
						return StyleUtilities.ParseShort(value);

					if (propertyType == typeof(int))
						return Int32.Parse(value, NumberStyles.Integer, StyleUtilities.CultureInfo);

					if (propertyType == typeof(ImageBackgroundStretchMargins))
						return StyleUtilities.ParseStretchMargins(value);
					if (propertyType == typeof(GlyphInfoBase))
						return StyleUtilities.ParseGlyphInfo(value);

					TypeConverter tc = TypeDescriptor.GetConverter(propertyType);

					if (null != tc && tc.CanConvertFrom(null, typeof(string)))
					{
						try
						{
							return StyleUtilities.ConvertFromString(tc, value);
						}
						catch
						{
							// oh well - doesn't support the conversion
						}
					}
				}

				return null;

			}

			public override Object GetResetValue( AppStyleProperty property )
			{
				Type propertyType = null != property ? property.PropertyType : null;

				if (null != property && null != property.DefaultValue)
				{
					if (property.DefaultValue is ICloneable)
						return ((ICloneable)property.DefaultValue).Clone();

					return property.DefaultValue;
				}

				if (propertyType == typeof(string))
					return null;

				if (propertyType == typeof(Color))
					return Color.Empty;

				if (propertyType == typeof(Icon))
					return null;

				if (propertyType == typeof(Image))
					return null;

				if (propertyType == typeof(Cursor))
					return System.Windows.Forms.Cursors.Default;

				if (propertyType == typeof(ImageBackgroundStretchMargins))
					return ImageBackgroundStretchMargins.Empty;

				if (typeof(Enum).IsAssignableFrom(propertyType) || propertyType.IsPrimitive)
					return null;

				if (propertyType == typeof(Font))
					return null;

				if (propertyType == typeof(DefaultableInteger))
					return DefaultableInteger.Default;

				if (propertyType == typeof(GlyphInfoBase))
					return null;

				return null;

			}

			public override Boolean ShouldSerialize( AppStyleProperty property, Object value )
			{
				if (null != value)
				{
					if (null != property && null != property.DefaultValue)
						return false == StyleUtilities.Equals(property.DefaultValue, value);

					if (value is string)
						return true;
					
					if (value is Color)
						return Color.Empty.Equals(value) == false;

					if (value is Cursor)
						return Cursors.Default.Equals(value) == false;

					if (value is ImageBackgroundStretchMargins)
						return ImageBackgroundStretchMargins.Empty.Equals(value) == false;

					if (value is Icon)
						return true;
					if (value is Image)
						return true;

					if (value is Font)
						return true;

					if (value is Size)
						return true;

					if (value is DefaultableInteger)
					{
						DefaultableInteger defInt = (DefaultableInteger)value;

						return defInt.IsDefault == false;
					}

					Type type = value.GetType();

					if (typeof(Enum).IsAssignableFrom(type) || type.IsPrimitive)
						return true;
				}

				return false;

			}

			public override Boolean Validate( AppStyleProperty property, ref Object value, ref String errorMessage )
			{
				errorMessage = null;

				if (null != property.Constraint)
				{
					bool isValid = property.Constraint.Validate(value, property.PropertyType, ValueConstraintFlags.All, StyleUtilities.CultureInfo, null, ref errorMessage);

					if (!isValid)
					{
						return false;
					}
				}

				if (null == value)
					value = this.GetResetValue(property);

				return true;
			}
		}

		// This converter behaves just like the default converter except it does not allow
		// translucent or transparent colors.
		//
		internal class OpaqueColorConverter : DefaultConverter
		{
			public override bool Validate( AppStyleProperty property, ref Object value, ref String errorMessage )
			{
				if (value is Color)
				{
					Color color = (Color)value;

					// only check transparent colors if the value isn't empty
					if (color.A < 255 && color.IsEmpty == false)
					{
						errorMessage = SR.GetString("TransparentColorsNotSupported");
						return false;
					}
				}

				return base.Validate( property, ref value, ref errorMessage );
			}
		}
	}

	#endregion //Converters

	/// <summary>
	/// Information about an editor for use with the <see cref="UIAreaDefinition"/> .
	/// </summary>
	/// <remarks>
	/// <para class="body">
	///	When a component is attempting to resolve a custom property, objects have the opportunity
	/// </para>
	/// <para class="body">
	///	to define how a custom property should be resolved. The <see cref="UIAreaDefinition"/> object will
	///	define the list of associated roles and the properties, among other things. The role that defined the property
	/// </para>
	/// <para class="body">
	///	will override the [global] component role defined custom property.
	/// </para>
	/// </remarks>
	public sealed class EditorDefinition
	{
		private Type editorType;
		private String[] relatedRoles;

		/// <summary>
		/// Initializes a new <see cref="EditorDefinition"/>.
		/// </summary>
		/// <param name="editorType">Type of editor</param>
		public EditorDefinition( Type editorType )
			: this( editorType, null )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="EditorDefinition"/> .
		/// </summary>
		/// <param name="editorType">Type of editor</param>
		/// <param name="relatedRoles">Array of related role names.</param>
		public EditorDefinition( Type editorType, String[] relatedRoles )
		{
			if ( null == editorType )
				throw new ArgumentNullException();

			if ( typeof( EmbeddableEditorBase ).IsAssignableFrom( editorType ) == false )
				throw new ArgumentException();

			if ( editorType.IsAbstract )
				throw new ArgumentException();

			this.editorType = editorType;
			this.relatedRoles = relatedRoles;
		}

		/// <summary>
		/// Gets the type of the editor.
		/// </summary>
		public Type EditorType
		{
			get { return this.editorType; }
		}

		/// <summary>
		/// Gets or sets the list of names of <see cref="ComponentRoleDefinition.Name"/> defining the UI areas
		/// this editor may represent.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The roles should reference the logical areas that the editor's need to resolve their properties dynamically.
		/// For example, a combo editor may contain these roles: itemrow, itemarea, and editarea - where itemrow would be used for
		/// an <see cref="Infragistics.Win.AppStyling.Runtime.AppearanceData"/> instance whose value is resolved against the resolved  
		/// <see cref="ComboBoxStyleSettings"/>.<see cref="ComboBoxStyleSettings.ItemRow"/> property.
		/// </para>
		/// </remarks>
		public String[] RelatedRoles
		{
			get { return this.relatedRoles; }
			set { this.relatedRoles = value; }
		}
	}

	/// <summary>
	/// Describes a component role.
	/// </summary>
	public sealed class ComponentRoleDefinition
	{
		#region Private Variables

		private String name;
		private Type componentType;
		private Type editorType;
		private bool usesScrollbars;
		private String[] relatedRoles;
		private AppStyleProperty[] properties;
		private SupportedComponentProperties supportedProperties;
		private String[] sharedObjects;

		private bool usesToolTips = false;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ComponentRoleDefinition"/> .
		/// </summary>
		/// <param name="componentName">Name of the component role (e.g. "UltraButton").</param>
		/// <param name="componentType">Type of the component for which this definition provides defaults (e.g. <see cref="Infragistics.Win.UltraWinEditors.UltraButton"/> ).</param>
		public ComponentRoleDefinition( String componentName, Type componentType )
		{
			if ( null == componentName )
				throw new ArgumentNullException( "componentName" );

			if ( null == componentType )
				throw new ArgumentNullException( "componentType" );

			this.name = componentName;
			this.componentType = componentType;
		}

		#endregion // Constructor

		#region Public Static Properties

		/// <summary>
		/// Returns typeof( <see cref="EmbeddableEditorBase"/> ). Convenience property for simply returning the typeof( <see cref="EmbeddableEditorBase"/> ).
		/// </summary>
		public static Type AllEditors
		{
			get { return typeof( EmbeddableEditorBase ); }
		}

		#endregion // Public Static Properties

		#region Public Instance Properties

		/// <summary>
		/// Gets the name of the component (e.g. "UltraButtton" ).
		/// </summary>
		public String Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets the <see cref="Type"/> of the component for which this defintion provides defaults.
		/// </summary>
		public Type ComponentType
		{
			get { return this.componentType; }
		}

		/// <summary>
		/// Gets or sets the <see cref="Type"/> of <see cref="EmbeddableEditorBase"/> used for embeddable component roles.
		/// </summary>
		public Type EditorType
		{
			get { return this.editorType; }
			set
			{
				// if not null, must inherit from editor base
				if ( value != null && ( false == typeof( EmbeddableEditorBase ).IsAssignableFrom( value ) ) )
					throw new ArgumentException( SR.GetString( "InvalidComponentRoleEditorType" ) );

				this.editorType = value;
			}
		}
         
		/// <summary>
		/// Gets or sets a boolean indicating whether this component role uses scrollbars.
		/// </summary>
		public bool UsesScrollbars
		{
			get { return this.usesScrollbars; }
			set { this.usesScrollbars = value; }
		}

		/// <summary>
		/// Gets or sets the associated roles with this component role.
		/// </summary>
		public String[] RelatedRoles
		{
			get { return this.relatedRoles; }
			set { this.relatedRoles = value; }
		}

		/// <summary>
		/// Gets or sets the custom properties for the component role.
		/// </summary>
		public AppStyleProperty[] CustomProperties
		{
			get { return this.properties; }
			set { this.properties = value; }
		}

		/// <summary>
		/// Gets or sets SupportedComponentProperties value specifying which properties are supported by this component role.
		/// </summary>
		public SupportedComponentProperties SupportedProperties
		{
			get { return this.supportedProperties; }
			set { this.supportedProperties = value; }
		}

		/// <summary>
		/// Gets or sets the shared object roles supported by this component role
		/// </summary>
		public String[] SharedObjects
		{
			get { return this.sharedObjects; }
			set { this.sharedObjects = value; }
		}

		/// <summary>
		/// Specifies whether this component role uses tooltips.
		/// </summary>
		public bool UsesToolTips
		{
			get { return this.usesToolTips; }
			set { this.usesToolTips = value; }
		}

		#endregion // Public Instance Properties
	}

	/// <summary>
	/// Describes a shared object.
	/// </summary>
	public sealed class SharedObjectDefinition
	{
		#region Private Variables

		private String name;
		private Type objectType;
		private String[] relatedRoles;
		private String[] relatedComponentRoles;
		private String[] relatedSharedObjects;
		private AppStyleProperty[] properties;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="SharedObjectDefinition"/> object.
		/// </summary>
		/// <param name="name">Name of the object.</param>
		/// <param name="objectType">Type of the object.</param>
		public SharedObjectDefinition( String name, Type objectType )
			: this( name, objectType, null )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="SharedObjectDefinition"/> object.
		/// </summary>
		/// <param name="name">Name of the object.</param>
		/// <param name="objectType">Type of the object.</param>
		/// <param name="relatedRoles">Names of the related roles those are interested in this object.</param>
		public SharedObjectDefinition( String name, Type objectType, params String[] relatedRoles )
			: this( name, objectType, relatedRoles, null )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="SharedObjectDefinition"/> object.
		/// </summary>
		/// <param name="name">Name of the object.</param>
		/// <param name="objectType">Type of the object.</param>
		/// <param name="relatedRoles">Names of the related roles those are interested in this object.</param>
		/// <param name="relatedComponentRoles">Names of the related component roles those are interested in this object.</param>
		public SharedObjectDefinition( String name, Type objectType, String[] relatedRoles, String[] relatedComponentRoles )
		{
			if ( null == name )
				throw new ArgumentNullException( "name" );

			if ( null == objectType )
				throw new ArgumentNullException( "objectType" );

			this.name = name;
			this.objectType = objectType;
			this.relatedRoles = relatedRoles;
			this.relatedComponentRoles = relatedComponentRoles;
		}

		#endregion // Constructor

		#region Public Instance Properties

		/// <summary>
		/// Gets the name of the shared object.
		/// </summary>
		public String Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets the <see cref="Type"/> of the object for which this defintion provides defaults.
		/// </summary>
		public Type ObjectType
		{
			get { return this.objectType; }
		}

		/// <summary>
		/// Gets or sets an array of the role names of the shared role
		/// </summary>
		public String[] RelatedRoles
		{
			get { return this.relatedRoles; }
			set { this.relatedRoles = value; }
		}

		/// <summary>
		/// Gets or sets an array of the component role names of the shared role
		/// </summary>
		public String[] RelatedComponentRoles
		{
			get { return this.relatedComponentRoles; }
			set { this.relatedComponentRoles = value; }
		}

		/// <summary>
		/// Gets or sets the custom properties for the shared object.
		/// </summary>
		public AppStyleProperty[] CustomProperties
		{
			get { return this.properties; }
			set { this.properties = value; }
		}

		/// <summary>
		/// Gets or sets an array of the shared role names of the shared role
		/// </summary>
		public String[] RelatedSharedObjects
		{
			get { return this.relatedSharedObjects; }
			set { this.relatedSharedObjects = value; }
		}

		#endregion // Public Instance Properties
	}

	/// <summary>
	/// Defines the logical UI roles in an Infragistics component.
	/// </summary>
	public sealed class UIRoleDefinition
	{
		#region Private Variables

		private String name;
		private String baseRole;
		private RoleState states;
		private String description;
		private SupportedRoleProperties supportedProperties;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UIRoleDefinition"/> .
		/// </summary>
		/// <param name="name">Name of the UI role (e.g. "combo.item.row.selector").</param>
		/// <param name="baseRole">Name of the role specified in <c>BaseRole</c> attribute. This role should inherit its settings from this role.</param>
		public UIRoleDefinition( String name, String baseRole )
			: this( name, baseRole, RoleState.Normal )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UIRoleDefinition"/> .
		/// </summary>
		/// <param name="name">Name of the UI role (e.g. "combo.item.row.selector").</param>
		/// <param name="baseRole">Name of the role specified in <c>BaseRole</c> attribute. This role should inherit its settings from this role.</param>
		/// <param name="supportedProperties">Flags indicating supported properties.</param>
		public UIRoleDefinition( String name, String baseRole, SupportedRoleProperties supportedProperties )
			: this( name, baseRole, RoleState.Normal, supportedProperties )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UIRoleDefinition"/> .
		/// </summary>
		/// <param name="name">Name of the UI role (e.g. "combo.item.row.selector").</param>
		/// <param name="baseRole">Name of the role specified in <c>BaseRole</c> attribute. This role should inherit its settings from this role.</param>
		/// <param name="states">Bit flags specifying all the default states used by this role.</param>
		public UIRoleDefinition( String name, String baseRole, RoleState states )
			: this( name, baseRole, states, SupportedRoleProperties.None )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UIRoleDefinition"/> .
		/// </summary>
		/// <param name="name">Name of the UI role (e.g. "combo.item.row.selector").</param>
		/// <param name="baseRole">Name of the role specified in <c>BaseRole</c> attribute. This role should inherit its settings from this role.</param>
		/// <param name="states">Bit flags specifying all the default states used by this role.</param>
		/// <param name="supportedProperties">Flags indicating supported properties.</param>
		public UIRoleDefinition( String name, String baseRole, RoleState states, SupportedRoleProperties supportedProperties )
		{
			if ( null == name || name.Length == 0 )
				throw new ArgumentException();

			this.name = name;
			this.baseRole = baseRole;
			this.states = states;
			this.supportedProperties = supportedProperties;
		}

		#endregion // Constructor
			
		#region Public Instance Properties

		/// <summary>
		/// Gets the name of the role.
		/// </summary>
		public String Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets the name of the role from which default properties should be initialized. 
		/// </summary>
		public String BaseRole
		{
			get { return this.baseRole; }
		}

		/// <summary>
		/// Gets or sets bit flags specifying all the default states used by this role.
		/// </summary>
		public RoleState States
		{
			get { return this.states; }
			set { this.states = value; }
		}

		/// <summary>
		/// Gets or sets the description for the role.
		/// </summary>
		public String Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// Gets or sets flags indicating supported properties.
		/// </summary>
		public SupportedRoleProperties SupportedProperties
		{
			get { return this.supportedProperties; }
			set { this.supportedProperties = value; }
		}

		#endregion // Public Instance Properties
	}

	/// <summary>
	/// Base class for the logic for defining application styles using the 
	/// application style resolution through code.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	///	To enable a library to provide application styling for component roles
	/// </para>
	/// <para class="body">
	///	in its assembly, it should provide an implementation of this class which
	/// </para>
	/// <para class="body">
	/// describe the roles used within its assembly. The assembly must be marked with
	/// </para>
	/// <para class="body">
	/// the <see cref="AssemblyStyleInfoAttribute"/> to identify the custom AssemblyStyleInfo
	/// </para>
	/// <para class="body">
	/// which can be loaded.
	/// </para>
	/// </remarks>
	public abstract class AssemblyStyleInfo
	{
		/// <summary>
		/// Returns an array of <see cref="UIRoleDefinition"/> instances. This method won't be called unless the associated assembly has the <see cref="AssemblyStyleInfoAttribute"/>.
		/// </summary>
		/// <returns>Array of <see cref="UIRoleDefinition"/> instances.</returns>
		public abstract UIRoleDefinition[] GetRoles();

		/// <summary>
		/// Gets a list of the <see cref="ComponentRoleDefinition"/> instances.
		/// </summary>
		/// <returns>Array of <see cref="ComponentRoleDefinition"/> instances.</returns>
		public abstract ComponentRoleDefinition[] GetComponents();

		/// <summary>
		/// Gets an list of <see cref="SharedObjectDefinition"/> instances used within the <see cref="StyleSet"/> instances at run-time.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		///	By default a null (<b>Nothing</b> in Visual Basic) value
		/// </para>
		/// <para class="body">
		///	can be returned from this method indicating that there are no [<see cref="SharedObjectDefinition"/>]
		/// </para>
		/// <para class="body">
		///	instances in this library.
		/// </para>
		/// </remarks>
		/// <returns>Array of <see cref="SharedObjectDefinition"/> instances or null (<b>Nothing</b> in Visual Basic) .</returns>
		public virtual SharedObjectDefinition[] GetSharedObjects()
		{
			return null;
		}
	}

	/// <summary>
	/// Specifies the class to instantiate to get style information about the assembly.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public sealed class AssemblyStyleInfoAttribute : Attribute
	{
		private Type assemblyStyleInfoType;
		
		/// <summary>
		/// Initializes a new <object>AssemblyStyleInfoAttribute</object>
		/// </summary>
		/// <param name="assemblyStyleInfoType">Type derived from the <see cref="AssemblyStyleInfo"/> class.</param>
		public AssemblyStyleInfoAttribute( Type assemblyStyleInfoType )
		{
			if ( null == assemblyStyleInfoType )
				throw new ArgumentNullException( "assemblyStyleInfoType" );

			if ( typeof( AssemblyStyleInfo ).IsAssignableFrom( assemblyStyleInfoType ) == false )
				throw new ArgumentException( SR.GetString( "InvalidAssemblyInfoType" ) );

			this.assemblyStyleInfoType = assemblyStyleInfoType;		
		}

		/// <summary>
		/// Gets the type of the AssemblyStyleInfo instance
		/// </summary>
		public Type AssemblyStyleInfoType
		{
			get
			{
				return this.assemblyStyleInfoType;
			}
		}

		/// <summary>
		/// Overridden. Generates a hash code.
		/// </summary>
		/// <returns>Hashcode</returns>
		public override int GetHashCode()
		{
			return this.assemblyStyleInfoType.GetHashCode();
		}

		/// <summary>
		/// Overridden. Determines whether the object is equal to the current instance.
		/// </summary>
		/// <param name="obj">Object to compare</param>
		/// <returns><c>true</c> if the object is the equivalent</returns>
		public override bool Equals( object obj )
		{
			return obj is AssemblyStyleInfoAttribute && ( ( (AssemblyStyleInfoAttribute)obj ).AssemblyStyleInfoType == this.assemblyStyleInfoType );
		}
	}
}
