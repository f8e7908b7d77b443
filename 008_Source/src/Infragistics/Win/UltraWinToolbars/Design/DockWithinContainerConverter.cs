using System;

using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Provides a custom <see cref="ReferenceConverter"/> that only offers the controls
	/// which can be used as the container within which the toolbars are docked.
	/// </summary>
	public class DockWithinContainerConverter : ReferenceConverter
	{
		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		public DockWithinContainerConverter(Type type) : base(type) { }

		/// <summary>
		/// Overridden. Determines if the value can be assigned to the property
		/// </summary>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			return UltraToolbarsManager.CanControlBeDockWithinContainer(value, true);
		}
	}
}
