using System;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Marks a property whose value is serialized through another property of the same object (the surrogate),
	/// so the property counts as modified whenever the surrogate does.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class SurrogatePropertySerializerAttribute : Attribute
	{
		private string propertyName;

		/// <summary>
		/// Initializes the attribute with the name of the surrogate property.
		/// </summary>
		/// <param name="propertyName">The name of the property that serializes the decorated property.</param>
		public SurrogatePropertySerializerAttribute(string propertyName)
		{
			this.propertyName = propertyName;
		}

		/// <summary>
		/// Returns the name of the property that serializes the decorated property.
		/// </summary>
		public string PropertyName
		{
			get { return this.propertyName; }
		}
	}
}
