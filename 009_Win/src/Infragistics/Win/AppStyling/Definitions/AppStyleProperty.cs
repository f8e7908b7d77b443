#region Using directives

using System;
using System.Drawing;
using Color     = System.Drawing.Color;
using Icon      = System.Drawing.Icon;
using Image     = System.Drawing.Image;
using Size      = System.Drawing.Size;
using Font      = System.Drawing.Font;

using Float     = System.Single;
using System.ComponentModel;
using System.Windows.Forms;
using Stream    = System.IO.Stream;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling.Runtime;
using Utils     = Infragistics.Shared.Serialization.Utils;

#endregion // Using directives

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// Defines the default values for custom <see cref="AppStyleProperty"/> instances and component
	/// role UI elements for use with the style resolution framework.
	/// </summary>
	public sealed class AppStyleProperty
	{
		#region Private Variables

		private String propertyName;
		private Type propertyType;
		private AppStylePropertyConverter converter;
		private ValueConstraint constraint;
		private String description;
		private Object defaultValue;
		private String displayName;
		private AttributeCollection attributes;

		#endregion // Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="AppStyleProperty"/>.
		/// </summary>
		/// <param name="propertyName">Name of the property</param>
		/// <param name="propertyType">Type of the property</param>
		public AppStyleProperty( String propertyName, Type propertyType )
			: this( propertyName, propertyType, null )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="AppStyleProperty"/> .
		/// </summary>
		/// <param name="propertyName">Name of the property</param>
		/// <param name="propertyType">Type of the property</param>
		/// <param name="converter">Converter to use for the property</param>
		public AppStyleProperty( String propertyName, Type propertyType, AppStylePropertyConverter converter )
			: this( propertyName, propertyType, converter, null )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="AppStyleProperty"/>.
		/// </summary>
		/// <param name="propertyName">Name of the property</param>
		/// <param name="propertyType">Type of the property</param>
		/// <param name="converter">Converter to use for the property</param>
		/// <param name="attributes">Attributes for the property (similar to .NET)</param>
		public AppStyleProperty( String propertyName, Type propertyType, AppStylePropertyConverter converter, AttributeCollection attributes )
			: this( propertyName, propertyType, converter, null, attributes )
		{
		}

		internal AppStyleProperty( String propertyName, Type propertyType, AppStylePropertyConverter converter, String displayName, AttributeCollection attributes )
		{
			if ( null == propertyName )
				throw new ArgumentNullException( "propertyName" );

			if ( null == propertyType )
				throw new ArgumentNullException( "propertyType" );

			if ( propertyName.IndexOfAny( new char[] { '.' } ) >= 0 )
				throw new ArgumentException( SR.GetString( "InvalidCustomPropertyName" ) );

			this.propertyName = propertyName;
			this.propertyType = propertyType;
			this.converter = converter;
			this.displayName = displayName;

			this.attributes = attributes;
		}

		#endregion // Constructors

		#region Public Properties

		/// <summary>
		/// Gets the name of the property
		/// </summary>
		public String PropertyName
		{
			get { return this.propertyName; }
		}

		/// <summary>
		/// Gets the type of the property
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The type of a property defines how the property is represented in a <see cref="StyleSet"/> property grid.
		/// </para>
		/// <para class="body">
		/// The type specified is used to determine how to allow the user to specify a property value in an ultrawinpropertygrid
		/// and what type of property value is assigned to <see cref="AppStyleBase.Properties"/> after a user has made a change to
		/// it in a property grid.
		/// </para>
		/// <para class="body">
		/// For example, if the type were set to <see cref="System.Drawing.Color"/> and the user changed its value
		/// to red in a property grid then the value assigned back to the <see cref="AppStyleBase.Properties"/> object would 
		/// be red (<see cref="PropertyValue.Value"/> returns a <see cref="System.Drawing.Color"/> whose 
		/// <see cref="System.Drawing.Color.Name"/> is red).
		/// </para>
		/// <para class="body">
		/// Also, using a <see cref="System.Drawing.Color"/> type for a property indicates that the user should specify
		/// a color for the property. The resolution framework uses this information to properly resolve 
		/// color aliases (e.g. <see cref="Framework.Office2007ColorTable.ControlAccent"/>) into their associated color 
		/// for the actual UI being rendered.
		/// </para>
		/// </remarks>
		public Type PropertyType
		{
			get { return this.propertyType; }
		}

		/// <summary>
		/// Gets and sets the converter to use for the current property.
		/// </summary>
		public AppStylePropertyConverter Converter
		{
			get { return this.converter; }
			set { this.converter = value; }
		}

		// If no converter has been set, the default converter is used.
		//
		internal AppStylePropertyConverter ConverterResolved
		{
			get
			{
				if (null != this.converter)
					return this.converter;

				return Infragistics.Win.AppStyling.Definitions.Converters.Default;
			}
		}

		/// <summary>
		/// Gets or sets the description for the property.
		/// </summary>
		public String Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// Gets and sets the constraint to use for this property during validation.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		///	A process validating a custom property will use the constraint, if one is specified, to ensure the specified
		///	value is valid. Built-in constraints are NumericConstraint and EnumConstraint.
		///	INoUIValueConstraint can be followed if a custom constraint is needed.
		/// </para>
		/// </remarks>
		public ValueConstraint Constraint
		{
			get { return this.constraint; }
			set { this.constraint = value; }
		}

		/// <summary>
		/// Gets or sets the value to use for this custom property if the panel is cleared or the
		/// sheet is unloaded or the user is simply testing the appearance.
		/// </summary>
		public Object DefaultValue
		{
			get { return this.defaultValue; }
			set { this.defaultValue = value; }
		}

		internal String DisplayName
		{
			get { return this.displayName ?? this.propertyName; }
		}

		/// <summary>
		/// Gets the collection of attributes
		/// </summary>
		public AttributeCollection Attributes
		{
			get { return this.attributes; }
		}

		#endregion // Public Properties

		#region Methods

		internal AppStyleProperty Clone(string displayName)
		{
			AppStyleProperty clone = new AppStyleProperty( this.propertyName, this.propertyType, this.converter, displayName, null );
			
			clone.constraint = this.constraint;
			clone.defaultValue = this.defaultValue;
			clone.description = this.description;

			return clone;
		}

		#endregion // Methods
	}
}
