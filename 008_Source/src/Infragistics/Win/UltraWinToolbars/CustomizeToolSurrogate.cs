/*
 * Lets a PropertyGrid in the customize dialog show a tool's properties through a wrapper object.
 * CustomizeToolSurrogate holds the tool, and its TypeConverter supplies the property list. The
 * converter takes the tool's own descriptors and drops those that are not browsable or are named
 * InstanceProps, Key, SharedProps or Tag. It wraps the rest, and each wrapper copies metadata from
 * the original descriptor. Every get, set, reset and serialize call is sent to the stored tool
 * rather than to the component the grid passes in.
 */
using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using System.Reflection;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CustomizeToolSurrogate
	/// <summary>
	/// This class is used as a surrogate for the tool that is shown in the PropertyGrid
	/// in the customization dialog.
	/// </summary>
	[TypeConverter( typeof( Infragistics.Win.UltraWinToolbars.CustomizeToolSurrogateConverter ) )]
	internal class CustomizeToolSurrogate
	{
		/// <summary>
		/// This is the tool that the wrapping descriptors read and write; the surrogate itself has
		/// none of the tool's properties.
		/// </summary>
		private ToolBase tool;

		public CustomizeToolSurrogate( ToolBase tool )
		{
			this.tool = tool;
		}

		internal ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}
	}
	#endregion // CustomizeToolSurrogate
	
	#region CustomizeToolSurrogateConverter
	/// <summary>
	/// Type converter used for the CustomizeToolSurrogate.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public sealed class CustomizeToolSurrogateConverter 
		: TypeConverter
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public CustomizeToolSurrogateConverter()
		{
		}

		#endregion Constructor

		#region GetPropertiesSupported

		/// <summary>
		/// Indicates if the get properties of this object is supported.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetPropertiesSupported( System.ComponentModel.ITypeDescriptorContext context )
		{
			// Returning true makes the grid call GetProperties to list nested properties, for any
			// context.
			return true;
		}

		#endregion //GetPropertiesSupported

		#region GetProperties

		/// <summary>
		/// Returns a collection of properties.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public override PropertyDescriptorCollection GetProperties( 
			System.ComponentModel.ITypeDescriptorContext context,
			Object value,
			Attribute[] attributes )
		{
			// Stays null when value is not a CustomizeToolSurrogate, and null is then returned.
			PropertyDescriptorCollection props = null;
			CustomizeToolSurrogate tool = value as CustomizeToolSurrogate;

			if ( null != tool )
			{
				// Only show relevant props, not MouseClickAction for example.
				//
				PropertyDescriptorCollection orig = TypeDescriptor.GetProperties( tool.Tool );

				// The first pass counts kept descriptors so the array can be sized exactly, and
				// the second fills it in the same order. For example, 10 descriptors with Key and
				// Tag excluded give an array of 8. Both passes must use the same predicate, or the
				// array is overrun or left with nulls.
				int count = 0;

				foreach (PropertyDescriptor pd in orig)
				{
					if (!CustomizeToolSurrogateConverter.ExcludeProperty(pd))
						count++;
				}

				PropertyDescriptor[] pds = new PropertyDescriptor[count];

				int i = 0;

				foreach (PropertyDescriptor pd in orig)
				{
					if (CustomizeToolSurrogateConverter.ExcludeProperty(pd))
						continue;

					// The wrapper is named by DisplayName and bound to tool.Tool, so later value
					// calls reach the tool itself.
					pds[i++] = new CustomizeToolSurrogatePropertyDescriptor(pd, pd.DisplayName, tool.Tool);
				}

				props = new PropertyDescriptorCollection( pds );
			}

			return props;
		}

		#endregion // GetProperties

		#region ExcludeProperty

		private static bool ExcludeProperty( PropertyDescriptor propDescriptor )
		{
			if ( !propDescriptor.IsBrowsable )
				return true;

			// Matching is on DisplayName rather than Name and is case-sensitive.
			switch ( propDescriptor.DisplayName )
			{
				case "InstanceProps":
				case "Key":
				case "SharedProps":
				case "Tag":
					return true;
			}

			return false;
		}

		#endregion //ExcludeProperty
	}
	#endregion // CustomizeToolSurrogateConverter
	
	#region CustomizeToolSurrogatePropertyDescriptor
	/// <summary>
	/// The property descriptor used to wrap proxy properties of a tool.
	/// </summary>
	internal class CustomizeToolSurrogatePropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor underlyingDescriptor;
		private ToolBase tool;

		/// <summary>
		/// Null attributes go to the base, because the Attributes override returns the underlying
		/// descriptor's collection instead.
		/// </summary>
		public CustomizeToolSurrogatePropertyDescriptor(
			PropertyDescriptor underlyingDescriptor,
			string name,
			ToolBase tool) : base(name, null)
		{
			this.underlyingDescriptor = underlyingDescriptor;
			this.tool = tool;
		}

		#region PropertyDescriptor Overrides

		public override string Category 
		{
			get { return this.underlyingDescriptor.Category; }
		}

		public override Type ComponentType 
		{
			get { return this.underlyingDescriptor.ComponentType; }
		}

		public override bool IsReadOnly 
		{
			get { return this.underlyingDescriptor.IsReadOnly; }
		}

		public override Type PropertyType 
		{
			get { return this.underlyingDescriptor.PropertyType; }
		}

		public override TypeConverter Converter 
		{
			get { return this.underlyingDescriptor.Converter; }
		}
		
		public override AttributeCollection Attributes
		{
			get { return this.underlyingDescriptor.Attributes; }
		}

		/// <summary>
		/// Each value member ignores component and uses the stored tool, because the grid passes
		/// the surrogate as the component.
		/// </summary>
		public override bool CanResetValue(object component)
		{
			return this.underlyingDescriptor.CanResetValue(this.tool);
		}

		public override object GetValue(object component)
		{
			return this.underlyingDescriptor.GetValue(this.tool);
		}

		public override void ResetValue(object component)
		{
			this.underlyingDescriptor.ResetValue(this.tool);
		}

		public override void SetValue(object component, object value)
		{
			this.underlyingDescriptor.SetValue(this.tool, value);
		}
		
		public override bool ShouldSerializeValue(object component)
		{
			return this.underlyingDescriptor.ShouldSerializeValue(this.tool);
		}

		#endregion //PropertyDescriptor Overrides

	}
	#endregion // CustomizeToolSurrogatePropertyDescriptor 
}
