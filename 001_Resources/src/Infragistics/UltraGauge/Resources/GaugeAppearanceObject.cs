namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Globalization;

	/// <summary>
	/// Base class for the objects that define the appearance of a gauge.
	/// </summary>
	[TypeConverter(typeof(GaugeAppearanceObject.GaugeAppearanceObjectTypeConverter))]
	public abstract class GaugeAppearanceObject
	{
		#region Private Members

		private IGaugeComponent _GaugeComponent;

		#endregion //Private Members

		#region Constructors

		/// <summary>
		/// Creates a GaugeAppearanceObject.
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected GaugeAppearanceObject(IGaugeComponent gaugeComponent)
		{
			_GaugeComponent = gaugeComponent;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Returns the <see cref="IGaugeComponent"/> that is associated with the object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual IGaugeComponent GaugeComponent
		{
			get { return _GaugeComponent; }
		}

		/// <summary>
		/// Returns the order in which the properties are listed, or null for the default order.
		/// </summary>
		protected virtual string[] SortedPropertyNames
		{
			get { return null; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Sets the <see cref="GaugeComponent"/> property
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal virtual void SetComponent(IGaugeComponent gaugeComponent)
		{
			_GaugeComponent = gaugeComponent;
		}

		/// <summary>
		/// Invalidates the associated gauge component.
		/// </summary>
		protected virtual void Invalidate()
		{
			if (this.GaugeComponent != null)
				this.GaugeComponent.Invalidate();
		}

		internal virtual bool ShouldSerialize()
		{
			return false;
		}

		#endregion //Methods

		#region GaugeAppearanceObjectTypeConverter

		internal class GaugeAppearanceObjectTypeConverter : ExpandableObjectConverter
		{
			public GaugeAppearanceObjectTypeConverter()
			{
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
			}

			protected virtual InstanceDescriptor CreateInstanceDescriptor(object value)
			{
				return new InstanceDescriptor(value.GetType().GetConstructor(new Type[0]), new object[0], false);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return this.CreateInstanceDescriptor(value);

				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);

				GaugeAppearanceObject appearanceObject = value as GaugeAppearanceObject;
				if (appearanceObject != null)
					properties = properties.Sort(appearanceObject.SortedPropertyNames);

				return properties;
			}

			public override string ToString()
			{
				return this.GetType().Name;
			}
		}

		#endregion //GaugeAppearanceObjectTypeConverter
	}
}
