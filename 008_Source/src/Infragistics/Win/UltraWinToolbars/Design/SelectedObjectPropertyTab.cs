/*
 * Lets a property grid, when handed the toolbars manager, show the properties of the object
 * currently selected in the manager's customize dialog instead of the manager's own. GetProperties
 * wraps each descriptor of that selected object in a SurrogatePropertyDescriptor; the grid keeps
 * passing the manager as the component, and each surrogate call swaps it for the dialog's current
 * selection at call time. Editors, converters and contexts handed out by the surrogate are wrapped
 * as well. Their context's Instance becomes the selected object, and their PropertyDescriptor
 * becomes the unwrapped original. Selection lookups depend on the manager's Customizing flag and
 * CustomizeDialog; only the descriptor also falls back to CustomizeDialogBeingExited.
 */
namespace Infragistics.Win.UltraWinToolbars.Design
{
	#region Using directives

	using System;
	using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

	using System.ComponentModel;
	using System.Drawing.Design;

    #endregion //Using directives

	/// <summary>
	/// Property tab used to show the <see cref="Infragistics.Win.UltraWinToolbars.CustomizeDialog.SelectedObject"/> property as the selected object of the dialog.
	/// </summary>
	internal class SelectedObjectPropertyTab : PropertyTab
	{
		#region Private Vars

		/// <summary>
		/// Loaded once in the constructor and owned by this tab. Bitmap returns this same instance,
		/// and Dispose releases it.
		/// </summary>
		private global::System.Drawing.Bitmap bitmap;

		#endregion //Private Vars

		#region SelectedObjectPropertyTab

		/// <summary>
		/// Creates a new SelectedObjectPropertyTab
		/// </summary>
		public SelectedObjectPropertyTab()
		{
			// Get the toolbox bitmap from the assembly resource stream.
			global::System.IO.Stream resStream = typeof(UltraToolbarsManager).Module.Assembly.GetManifestResourceStream(typeof(UltraToolbarsManager), "ToolboxBitmaps.CLR2.UltraToolbarsManager.bmp");
			
			// The as-cast leaves the field null if the decoded image is not a Bitmap; Dispose and
			// the Bitmap getter both tolerate null.
			this.bitmap = global::System.Drawing.Image.FromStream(resStream) as global::System.Drawing.Bitmap;
		}
		#endregion //SelectedObjectPropertyTab

		#region UnHooking

		/// <summary>
		/// Releases the managed and unmanaged resources used by the <see cref="SelectedObjectPropertyTab"/>.
		/// </summary>
		/// <param name="disposing">A boolean indicating whether the object is being disposed. If true it is being disposed, otherwise it's being finalized.</param>
		protected override void Dispose(bool disposing)
		{
			// Only explicit disposal releases the image. Nulling the field stops a second Dispose
			// call from disposing it again, and Bitmap returns null afterwards.
			if (disposing && this.bitmap != null)
			{
				this.bitmap.Dispose();
				this.bitmap = null;
			}

			base.Dispose(disposing);
		}

		#endregion //UnHooking

		#region Bitmap

		/// <summary>
		/// Gets the bitmap that is displayed.
		/// </summary>
		public override global::System.Drawing.Bitmap Bitmap
		{
			get
			{
				return this.bitmap;
			}
		}

		#endregion //Bitmap

		#region TabName

		/// <summary>
		/// Gets the name of the tab.
		/// </summary>
		public override string TabName
		{
			get
			{
				// The tab caption is read from the shared localized string resources on each
				// access.
				return Shared.SR.GetString("CustomizeDlgSelectObjectPropertyTab");
			}
		}

		#endregion //TabName

		#region GetProperties

		/// <summary>
		/// Returns the properties for the specified <paramref name="component"/>
		/// </summary>
		/// <param name="component">Object for which to retrieve properties</param>
		/// <param name="attributes">An array of <see cref="Attribute"/> objects where each attribute can be used to specify additional criteria for filtering</param>
		/// <returns>A collection of PropertyDescriptors</returns>
		public override global::System.ComponentModel.PropertyDescriptorCollection GetProperties(object component, global::System.Attribute[] attributes)
		{
			// Passes a null context, so the manager is taken from the component argument itself.
			return GetProperties(null, component, attributes);
		}

		/// <summary>
		/// Returns the properties for the specified <paramref name="component"/>
		/// </summary>
		/// <param name="context">Object that can be used to gain additional context information</param>
		/// <param name="component">Object for which to retrieve properties</param>
		/// <param name="attributes">An array of <see cref="Attribute"/> objects where each attribute can be used to specify additional criteria for filtering</param>
		/// <returns>A collection of PropertyDescriptors</returns>
		public override global::System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, global::System.Attribute[] attributes)
		{
			// The type test uses the component, but the manager is read from context.Instance when
			// a context exists. If that instance is not a manager, manager becomes null and
			// GetSelectedObject yields null.
			if (component is UltraToolbarsManager)
			{
				UltraToolbarsManager manager = (context != null ? context.Instance : component) as UltraToolbarsManager;
				object selectedObject = GetSelectedObject(manager);
				if (selectedObject == null)
				{
					// The result is null, not an empty collection, when the dialog is not open or
					// nothing is selected in it.
					return null;
				}

				TypeConverter converter = TypeDescriptor.GetConverter(selectedObject);
				// The selected object's own converter is queried with a null context, and the
				// caller's attribute filter is passed straight through.
				PropertyDescriptorCollection instanceProperties = converter.
					GetProperties(null, selectedObject, attributes);

				List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
				foreach (PropertyDescriptor descriptor in instanceProperties)
				{
					AttributeCollection attributeCollection = descriptor.Attributes;
					// The original attributes are copied so the surrogate carries the same
					// metadata (category, description, editor and so on) as the descriptor it
					// wraps.
					Attribute[] PropertyAttributes = new Attribute[attributeCollection.Count];
					attributeCollection.CopyTo(PropertyAttributes, 0);

					// The wrapped descriptor belongs to the selected object, but the grid will
					// call the surrogate with the manager. The surrogate re-resolves the selection
					// on every call, so, for example, a GetValue made after the user picks another
					// tool reads from that tool.
					SurrogatePropertyDescriptor newDescriptor = new SurrogatePropertyDescriptor(
						descriptor, PropertyAttributes);
					properties.Add(newDescriptor);
				}

				return new PropertyDescriptorCollection(properties.ToArray());
			}
			else if (component is Control)
			{
				// Controls other than the manager show no properties on this tab.
				return null;
			}
			else
			{
				// Any other object gets its ordinary properties through its converter, using the
				// caller's context.
				TypeConverter converter = TypeDescriptor.GetConverter(component);
				if (converter != null)
				{
					return converter.GetProperties(context, component, attributes);
				}

				// Used only when no converter was found.
				return TypeDescriptor.GetProperties(component, attributes);
			}
		} 

		#endregion //GetProperties

		#region GetDefaultProperty

		/// <summary>
		/// Returns the default <see cref="PropertyDescriptor"/> for the specified <paramref name="component"/> 
		/// </summary>
		/// <param name="component">Object for which to retrieve default properties</param>
		/// <returns>A <see cref="PropertyDescriptor"/> or null</returns>
		public override PropertyDescriptor GetDefaultProperty(object component)
		{
			UltraToolbarsManager manager = component as UltraToolbarsManager;
			if (manager != null)
			{
				object selectedObject = GetSelectedObject(manager);
				if (selectedObject == null)
				{
					return null;
				}

				// The default property comes from the selected object, not from the manager.
				PropertyDescriptor descriptor = TypeDescriptor.GetDefaultProperty(selectedObject);
				if (descriptor == null)
				{
					return null;
				}

				// Unlike GetProperties, the default-property surrogate is built with an empty
				// attribute array rather than copies of the original attributes.
				return new SurrogatePropertyDescriptor(descriptor, new Attribute[0]);
			}

			// Non-manager components get the base tab's default property.
			return base.GetDefaultProperty(component);
		}

		#endregion //GetDefaultProperty

		#region GetSelectedObject

		private static object GetSelectedObject(UltraToolbarsManager manager)
		{
			// This check ignores CustomizeDialogBeingExited, so surrogates are only produced while
			// the dialog is open. The descriptor's own lookup further down also accepts the
			// exiting dialog.
			if (manager != null && manager.Customizing && manager.CustomizeDialog != null)
			{
				return manager.CustomizeDialog.SelectedObject;
			}

			return null;
		}

		#endregion //GetSelectedObject

		#region Surrogate classes

		#region SurrogatePropertyDescriptor class

		/// <summary>
		/// Takes its Name from the wrapped descriptor, so the grid lists the selected object's
		/// property names. Each component argument is mapped to the current selection before it is
		/// forwarded, so one descriptor instance follows selection changes.
		/// </summary>
		private class SurrogatePropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor baseDescriptor;
			
			internal SurrogatePropertyDescriptor(PropertyDescriptor baseDescriptor, Attribute[] attributes)
				: base(baseDescriptor.Name, attributes)
			{
				this.baseDescriptor = baseDescriptor;
			}
			#region PropertyDescriptor members

			public override bool CanResetValue(object component)
			{
				// A component that is not a manager is forwarded as null.
				return this.baseDescriptor.CanResetValue(GetSelectedObject(component));
			}

			public override Type ComponentType
			{
				get
				{
					return this.baseDescriptor.ComponentType;
				}
			}

			public override object GetValue(object component)
			{
				return this.baseDescriptor.GetValue(GetSelectedObject(component));
			}

			public override bool IsReadOnly
			{
				get
				{
					return this.baseDescriptor.IsReadOnly;
				}
			}

			public override Type PropertyType
			{
				get
				{
					return this.baseDescriptor.PropertyType;
				}
			}

			public override void ResetValue(object component)
			{
				this.baseDescriptor.ResetValue(GetSelectedObject(component));
			}

			public override void SetValue(object component, object value)
			{
				this.baseDescriptor.SetValue(GetSelectedObject(component), value);
			}

			public override bool ShouldSerializeValue(object component)
			{
				// Returns false instead of asking the wrapped descriptor about a null component.
				object selectedObject = GetSelectedObject(component);
				if (selectedObject == null)
				{
					return false;
				}

				return this.baseDescriptor.ShouldSerializeValue(selectedObject);
			}

			public override void AddValueChanged(object component, EventHandler handler)
			{
				this.baseDescriptor.AddValueChanged(GetSelectedObject(component), handler);
			}

			public override void RemoveValueChanged(object component, EventHandler handler)
			{
				this.baseDescriptor.RemoveValueChanged(GetSelectedObject(component), handler);
			}

			public override PropertyDescriptorCollection GetChildProperties(object instance, Attribute[] filter)
			{
				return this.baseDescriptor.GetChildProperties(GetSelectedObject(instance), filter);
			} 
			
			public override object GetEditor(Type editorBaseType)
			{
				// A UITypeEditor is wrapped so that the context it receives reports the selected
				// object as its Instance. Any other editor object is returned as is.
				object editor = this.baseDescriptor.GetEditor(editorBaseType);
				
				if (editor is UITypeEditor)
					editor = new SurrogateUITypeEditor(editor as UITypeEditor);
				
				return editor;
			}

			public override TypeConverter Converter
			{
				get
				{
					// A new wrapper is created on each access. It remaps the context of every
					// conversion call in the same way the editor wrapper does.
					return new SurrogateTypeConverter(this.baseDescriptor.Converter);
				}
			}

			public override string ToString()
			{
				return this.baseDescriptor.ToString();
			}

			public override string DisplayName
			{
				get
				{
					return this.baseDescriptor.DisplayName;
				}
			}

			/// <summary>
			/// SurrogateTypeDescriptorContext reads this to hand editors and converters the real
			/// descriptor instead of the wrapper.
			/// </summary>
			internal PropertyDescriptor OriginalDescriptor { get { return this.baseDescriptor; } }

			#endregion //PropertyDescriptor members

			#region GetSelectedObject

			private static object GetSelectedObject(object component)
			{
				UltraToolbarsManager manager = component as UltraToolbarsManager;
				if (manager != null)
				{
					// When Customizing is false or CustomizeDialog is null, the dialog held in
					// CustomizeDialogBeingExited supplies the selection instead. If neither is
					// set, null is returned.
					if (manager.Customizing && manager.CustomizeDialog != null)
						return manager.CustomizeDialog.SelectedObject;
					else
					if (manager.CustomizeDialogBeingExited != null)
						return manager.CustomizeDialogBeingExited.SelectedObject;
				}

				return null;
			}

			#endregion //GetSelectedObject
		}

		#endregion //SurrogatePropertyDescriptor class

		#region SurrogateTypeConverter class

		/// <summary>
		/// Every overload only swaps the context for a SurrogateTypeDescriptorContext and forwards
		/// all other arguments unchanged to the wrapped converter.
		/// </summary>
		internal class SurrogateTypeConverter : TypeConverter
		{
			TypeConverter original;
			internal SurrogateTypeConverter(TypeConverter original)
			{
				this.original = original;
			}


			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return this.original.CanConvertFrom(GetActualContext(context), sourceType);
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				return this.original.CanConvertTo(GetActualContext(context), destinationType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, global::System.Globalization.CultureInfo culture, object value)
			{
				return this.original.ConvertFrom(GetActualContext(context), culture, value);
			}

			public override object ConvertTo(ITypeDescriptorContext context, global::System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				return this.original.ConvertTo(GetActualContext(context), culture, value, destinationType);
			}

			public override object CreateInstance(ITypeDescriptorContext context, global::System.Collections.IDictionary propertyValues)
			{
				return this.original.CreateInstance(GetActualContext(context), propertyValues);
			}

			public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
			{
				return this.original.GetCreateInstanceSupported(GetActualContext(context));
			}

			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				return this.original.GetProperties(GetActualContext(context), value, attributes);
			}

			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return this.original.GetPropertiesSupported(GetActualContext(context));
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return this.original.GetStandardValues(GetActualContext(context));
			}

			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return this.original.GetStandardValuesExclusive(GetActualContext(context));
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return this.original.GetStandardValuesSupported(GetActualContext(context));
			}

			public override bool IsValid(ITypeDescriptorContext context, object value)
			{
				return this.original.IsValid(GetActualContext(context), value);
			}

			/// <summary>
			/// A new wrapper is made on each call, even for a null context; the wrapper itself
			/// handles a null original.
			/// </summary>
			internal static ITypeDescriptorContext GetActualContext (ITypeDescriptorContext context)
			{
				return new SurrogateTypeDescriptorContext(context);
			}
		}

		#endregion //SurrogateTypeConverter class

		#region SurrogateTypeDescriptorContext class

		/// <summary>
		/// Change notifications, Container and GetService pass through to the original context, and
		/// each returns a neutral value when there is no original. Only Instance and
		/// PropertyDescriptor are remapped.
		/// </summary>
		private class SurrogateTypeDescriptorContext : ITypeDescriptorContext
		{
			private ITypeDescriptorContext original;

			internal SurrogateTypeDescriptorContext(ITypeDescriptorContext context)
			{
				this.original = context;
			}

			#region ITypeDescriptorContext members

			public void OnComponentChanged()
			{
				if (this.original != null)
				{
					this.original.OnComponentChanged();
				}
			}

			public bool OnComponentChanging()
			{
				// With no original context, this reports false, so the change is treated as not
				// allowed to proceed.
				return this.original != null && this.original.OnComponentChanging();
			}

			public IContainer Container
			{
				get
				{
					return this.original == null ? null : this.original.Container;
				}
			}

			public object Instance
			{
				get
				{
					return this.GetActualInstance();
				}
			}

			public PropertyDescriptor PropertyDescriptor
			{
				get
				{
					if (this.original == null)
					{
						return null;
					}

					PropertyDescriptor descriptor = this.original.PropertyDescriptor;
					SurrogatePropertyDescriptor wrapper = descriptor as SurrogatePropertyDescriptor;
					// A wrapped descriptor is unwrapped so that consumers see the descriptor of
					// the selected object's type. Any other descriptor passes through.
					return wrapper == null ? descriptor : wrapper.OriginalDescriptor;
				}
			}

			#endregion //ITypeDescriptorContext members

			#region IServiceProvider members

			public object GetService(Type serviceType)
			{
				return this.original == null ? null : this.original.GetService(serviceType);
			}

			#endregion //IServiceProvider members

			/// <summary>
			/// Maps a manager instance to its dialog's selection only while customizing, and unlike
			/// the descriptor's lookup it ignores CustomizeDialogBeingExited. Otherwise, including
			/// for instances that are not managers, the original Instance is returned.
			/// </summary>
			private object GetActualInstance()
			{
				if (this.original != null)
				{
					UltraToolbarsManager manager = this.original.Instance as UltraToolbarsManager;
					if (manager != null && manager.Customizing && manager.CustomizeDialog != null)
					{
						return manager.CustomizeDialog.SelectedObject;
					}
				}
				else
				{
					return null;
				}

				return this.original.Instance;
			}
		}

		#endregion //SurrogateTypeDescriptorContext class

		#region SurrogateUITypeEditor class
		/// <summary>
		/// Forwards each call to the wrapped editor with the context replaced by a
		/// SurrogateTypeDescriptorContext; the provider and value are passed unchanged.
		/// </summary>
		internal class SurrogateUITypeEditor : UITypeEditor
		{
			private UITypeEditor originalTypeEditor;

			internal SurrogateUITypeEditor(UITypeEditor originalTypeEditor)
			{
				this.originalTypeEditor = originalTypeEditor;
			}
			internal static ITypeDescriptorContext GetActualContext(ITypeDescriptorContext context)
			{
				return new SurrogateTypeDescriptorContext(context);
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				return this.originalTypeEditor.EditValue(GetActualContext(context), provider, value);
			}

			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return this.originalTypeEditor.GetEditStyle(GetActualContext(context));
			}

			public override bool GetPaintValueSupported(ITypeDescriptorContext context)
			{
				return this.originalTypeEditor.GetPaintValueSupported(GetActualContext(context));
			}

			public override void PaintValue(PaintValueEventArgs e)
			{
				// The event arguments are rebuilt around the wrapped context, keeping the same
				// value, graphics and bounds, because the context cannot be swapped on the
				// existing arguments.
				PaintValueEventArgs actualPaintValueEventArgs = new PaintValueEventArgs(GetActualContext(e.Context), e.Value, e.Graphics, e.Bounds);
				this.originalTypeEditor.PaintValue(actualPaintValueEventArgs);
			}
		}
		#endregion //SurrogateUITypeEditor class

		#endregion //Surrogate classes
	}
}
