/*
 * Lets an abstract adapter stand in for a component when type information is queried. Its
 * ICustomTypeDescriptor members forward to TypeDescriptor for the wrapped component, but
 * properties, converters and UI editors come back wrapped in nested surrogates. Those surrogates
 * unwrap any adapter they are given, whether as context instance, component or value, before
 * calling the real descriptor, converter or editor. Subclasses steer the result through two hooks:
 * ShouldIncludeProperty decides which properties appear, and WrapPropertyValue transforms each
 * value read through a surrogate descriptor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Infragistics.Shared
{
    /// <summary>
    /// Subclass instances of this class to properly delegate type descriptor
    /// requests without the need to subclass TypeDescriptionProvider.
    /// </summary>
	public abstract class CustomTypeDescriptorAdapter : ICustomTypeDescriptor
	{
		/// <summary>
		/// The wrapped object. The constructor rejects null, and GetHashCode and Equals rely on
		/// that. The nested surrogates reach it through Component, or directly through this field.
		/// </summary>
		protected object component;

		protected CustomTypeDescriptorAdapter( object component )
		{
			// Failing here keeps null out of every later forward call and out of the hash code.
			if ( component == null )
				throw new ArgumentNullException( "component" );

			this.component = component;
		}
        
		// The component is exposed internally only, so that it is not reachable
		// through a public property.
		//
		internal object Component
		{
			get
			{
				return this.component;
			}
		}

		/// <summary>
		/// Hashing the component keeps the hash consistent with Equals, which also compares
		/// components.
		/// </summary>
		public override int GetHashCode()
		{
			return this.component.GetHashCode();
		}

		public override bool Equals( object obj )
		{
			CustomTypeDescriptorAdapter adapter = obj as CustomTypeDescriptorAdapter;
			if ( adapter == null )
				return false;

			// Components are compared by reference, and runtime types must match exactly. So two
			// adapters of different subclasses wrapping the same object x are unequal, while two
			// instances of one subclass wrapping x are equal.
			return adapter.component == this.component && adapter.GetType() == this.GetType();
		}

		// Returns the component's converter wrapped in a surrogate converter so that
		// contexts and values passed to it are unwrapped to the actual component.
		//
		public virtual System.ComponentModel.TypeConverter GetConverter()
		{
			// A new wrapper is created on each call. Through it, a context whose Instance is this
			// adapter reaches the component's converter as the component itself.
			return new SurrogateTypeConverter( TypeDescriptor.GetConverter( this.component ) );
		}

		#region ICustomTypeDescriptor Members

		public virtual EventDescriptorCollection GetEvents( Attribute[] attributes )
		{
			// Events are passed through unchanged: neither filtered nor wrapped in surrogates.
			return TypeDescriptor.GetEvents( this.component, attributes );
		}

		public virtual EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents( this.component );
		}

		public virtual string GetComponentName()
		{
			return TypeDescriptor.GetComponentName( this.component );
		}

		public virtual object GetPropertyOwner( PropertyDescriptor pd )
		{
			// The owner is always the component, never the adapter, whatever descriptor is passed
			// in.
			return this.component;
		}

		public virtual AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes( this.component );
		}

		public virtual PropertyDescriptorCollection GetProperties( Attribute[] attributes )
		{
			// TypeDescriptor first applies the attribute filter. The same attributes are then
			// handed to ShouldIncludeProperty, so a subclass can filter further on them.
			return this.GetFilteredProperties( TypeDescriptor.GetProperties( this.component, attributes ), attributes );
		}

		public virtual PropertyDescriptorCollection GetProperties()
		{
			// Passing false lets the component's own custom type descriptor, if it has one, take
			// part. The hook receives null attributes here.
			return this.GetFilteredProperties( TypeDescriptor.GetProperties( this.component, false ), null );
		}

		public virtual object GetEditor( Type editorBaseType )
		{
			return TypeDescriptor.GetEditor( this.component, editorBaseType );
		}

		public virtual PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty( this.component );
		}

		public virtual EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent( this.component );
		}

		public virtual string GetClassName()
		{
			return TypeDescriptor.GetClassName( this.component );
		}

		#endregion // ICustomTypeDescriptor Members

		/// <summary>
		/// Builds a new collection that keeps the input order and holds one surrogate per property
		/// the hook accepts. An empty input, or a hook that rejects everything, gives an empty
		/// collection. SurrogateTypeConverter.GetProperties also calls this, so expanded adapters
		/// are filtered the same way.
		/// </summary>
		private PropertyDescriptorCollection GetFilteredProperties( PropertyDescriptorCollection properties,
			Attribute[] attributes )
		{
			ArrayList list = new ArrayList( );

			foreach( PropertyDescriptor td in properties )
			{
				if ( this.ShouldIncludeProperty( td, attributes ) )
				{
					// The surrogate carries the original's attributes, copied into an array
					// because the PropertyDescriptor base constructor takes Attribute[].
					Attribute[ ] attrs = new Attribute[td.Attributes.Count];
					td.Attributes.CopyTo( attrs, 0 );

					list.Add( new SurrogatePropertyDescriptor( td.Name, attrs, td, this ) );
				}
			}

			return new PropertyDescriptorCollection( (PropertyDescriptor[])list.ToArray(typeof(PropertyDescriptor)) );
		}

		/// <summary>
		/// Default hook: every property is included.
		/// </summary>
		protected virtual bool ShouldIncludeProperty( PropertyDescriptor propertyDescriptor, Attribute[] attributes )
		{
			return true;
		}

		/// <summary>
		/// Default hook: the value is returned unchanged. It is applied only in GetValue, so
		/// SetValue forwards whatever value it receives without reversing this transformation.
		/// </summary>
		protected virtual object WrapPropertyValue( object value )
		{
			return value;
		}

		#region SurrogatePropertyDescriptor Class

		/// <summary>
		/// Looks like the original descriptor in name, attributes, types and display name. Each
		/// call that takes a component unwraps an adapter first, and each value read goes through
		/// the owning adapter's WrapPropertyValue.
		/// </summary>
		private class SurrogatePropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor originalProperty;
			private CustomTypeDescriptorAdapter adapter;

			public SurrogatePropertyDescriptor( string name, Attribute[] attribs,
				PropertyDescriptor originalProperty, CustomTypeDescriptorAdapter adapter ) :
				base( name, attribs )
			{
				this.originalProperty = originalProperty;
				this.adapter = adapter;
			}

			public override void SetValue( object component, object value )
			{
				// Only the component is unwrapped; the value passes through as given.
				originalProperty.SetValue( Unwrap( component ), value );
			}
            
			public override object GetValue( object component )
			{
				object value = originalProperty.GetValue( Unwrap( component ) );
				// The adapter that built this surrogate decides how the raw value is presented.
				return adapter.WrapPropertyValue( value );
			}
            
			public override bool CanResetValue( object component )
			{
				return originalProperty.CanResetValue( Unwrap( component ) );
			}
            
			public override Type ComponentType
			{
				get
				{
					return originalProperty.ComponentType;
				}
			}
            
			public override bool IsReadOnly
			{
				get
				{
					return originalProperty.IsReadOnly; 
				}
			}
            
			public override Type PropertyType
			{
				get
				{
					return originalProperty.PropertyType; 
				}
			}
            
			public override bool ShouldSerializeValue( object component )
			{
				return originalProperty.ShouldSerializeValue( Unwrap( component ) );
			}

			public override void ResetValue( object component )
			{
				originalProperty.ResetValue( Unwrap( component ) );
			}
            
			public override void AddValueChanged( object component, EventHandler handler )
			{
				originalProperty.AddValueChanged( Unwrap( component ), handler );
			}
            
			public override PropertyDescriptorCollection GetChildProperties( object component, Attribute[] filter )
			{
				return originalProperty.GetChildProperties( Unwrap( component ), filter );
			}
            
			public override object GetEditor(Type editorBaseType)
			{
				// The editor is requested from the original descriptor, so it reflects that
				// descriptor's attributes.
				object result = originalProperty.GetEditor(editorBaseType);

				// Return an instance of SurrogateUITypeEditor only if the original property
				// descriptor returns a UITypeEditor. Otherwise return what it returned.
				//
				if ( result is UITypeEditor )
					return new SurrogateUITypeEditor( (UITypeEditor)result );
								
				return result;
			}
            
			public override void RemoveValueChanged( object component, EventHandler handler )
			{
				originalProperty.RemoveValueChanged( Unwrap( component ), handler );
			}
            
			/// <summary>
			/// A new surrogate converter is built on every read of this property.
			/// </summary>
			public override TypeConverter Converter
			{
				get 
				{
					// Return the wrapped up converter (SurrogateTypeConverter) instead of
					// orignalProperty.Converter.
					//
					return new SurrogateTypeConverter( this.originalProperty.Converter );
				}
			}
            
			public override string ToString()
			{
				return originalProperty.ToString();
			}
            
			public override string DisplayName
			{
				get
				{
					return originalProperty.DisplayName; 
				}
			}

            
			/// <summary>
			/// Exposed so the surrogate context can hand the original descriptor to converters and
			/// editors.
			/// </summary>
			public PropertyDescriptor OriginalDescriptor
			{
				get
				{
					return this.originalProperty;
				}
			}


			/// <summary>
			/// Peels off exactly one level. An adapter wrapping x yields x, but an adapter wrapping
			/// another adapter yields the inner adapter, and a non-adapter is returned as is.
			/// </summary>
			private static object Unwrap( object component )
			{
				if (component is CustomTypeDescriptorAdapter)
					component = ((CustomTypeDescriptorAdapter)component).Component;

				return component;
			}

			/// <summary>
			/// Overridden. Returns the hash code for the current object.
			/// </summary>
			/// <returns>The hash code.</returns>
			public override int GetHashCode()
			{
				// Hashing the original makes a surrogate hash like the descriptor it wraps,
				// matching the Equals branch that compares against the original.
				return this.originalProperty.GetHashCode();
			}

			/// <summary>
			/// Overridden. Determines whether the specified object is equal to the current object
			/// </summary>
			/// <param name="obj">The object to compare with the current object.</param>
			/// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
			public override bool Equals(object obj)
			{
				// If the object being compared is of the same type, perform the actual weak equals by comparing
				// the base class components.
				if(obj is SurrogatePropertyDescriptor)
					return base.Equals(obj);
					
				// Otherwise compare this object to the wrapped object.
				return this.originalProperty.Equals(obj);
			}
		}

		#endregion

		#region SurrogateTypeConverter Class

		/// <summary>
		/// Forwards each conversion call to the original converter, after wrapping a non-null
		/// context and unwrapping an adapter passed as the value.
		/// </summary>
		private class SurrogateTypeConverter : System.ComponentModel.TypeConverter
		{
			private System.ComponentModel.TypeConverter original;

			public SurrogateTypeConverter( System.ComponentModel.TypeConverter original )
			{
				this.original = original;
			}

			public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
			{
				return original.CanConvertFrom( GetActualContext( context ), sourceType );
			}

			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				return original.CanConvertTo( GetActualContext( context ), destinationType );
			}

			/// <summary>
			/// One-level unwrap, the same rule that SurrogatePropertyDescriptor.Unwrap applies.
			/// </summary>
			public static object GetActualValue( object value )
			{
				if ( value is CustomTypeDescriptorAdapter )
					return ((CustomTypeDescriptorAdapter)value).Component;
				return value;
			}

			public static ITypeDescriptorContext GetActualContext( ITypeDescriptorContext context )
			{
				// A missing context stays missing, so the original converter sees the null it
				// would have received without the surrogate.
				if ( context == null )
					return null;
				// A fresh wrapper is created on every call; none is cached.
				return new SurrogateTypeDescriptorContext( context );
			}

			public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
			{
				return original.ConvertFrom( GetActualContext( context ), culture, GetActualValue( value ) );
			}

			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				return original.ConvertTo( GetActualContext( context ), culture, GetActualValue( value ), destinationType );
			}

			public override object CreateInstance( ITypeDescriptorContext context, IDictionary propertyValues )
			{
				// Only the context is adapted; adapter entries in the property dictionary are
				// passed on as they are.
				return original.CreateInstance( GetActualContext( context ), propertyValues );
			}

			public override bool GetCreateInstanceSupported( ITypeDescriptorContext context )
			{
				return original.GetCreateInstanceSupported( GetActualContext( context ) );
			}

			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				// Properties are read from the unwrapped value. If that value was an adapter and
				// the result is non-empty, the adapter filters them again and turns them into
				// surrogates, so expanding an adapter yields the same view that its own
				// GetProperties gives.
				PropertyDescriptorCollection propX= original.GetProperties( GetActualContext( context ), GetActualValue( value ), attributes );
				if( propX != null && propX.Count > 0 && value is Infragistics.Shared.CustomTypeDescriptorAdapter )
					propX = ((Infragistics.Shared.CustomTypeDescriptorAdapter)value).GetFilteredProperties(propX, attributes);
				return propX;
			}

			public override bool GetPropertiesSupported( ITypeDescriptorContext context )
			{
				return original.GetPropertiesSupported( GetActualContext( context ) );
			}

			public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
			{
				return original.GetStandardValues( GetActualContext( context ) );
			}

			public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
			{
				return original.GetStandardValuesExclusive( GetActualContext( context ) );
			}

			public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
			{
				return original.GetStandardValuesSupported( GetActualContext( context ) );
			}

			public override bool IsValid( ITypeDescriptorContext context, object value )
			{
				return original.IsValid( GetActualContext( context ), GetActualValue( value ) );
			}
		}

		/// <summary>
		/// Presents the caller's context with adapters removed. The instance becomes the component,
		/// and a surrogate descriptor becomes its original. Every other member forwards directly.
		/// </summary>
		private class SurrogateTypeDescriptorContext : ITypeDescriptorContext, IServiceProvider
		{
			private ITypeDescriptorContext original;

			public SurrogateTypeDescriptorContext( ITypeDescriptorContext context)
			{
				original = context;
			}

			#region ITypeDescriptorContext Members

			public void OnComponentChanged()
			{
				original.OnComponentChanged();
			}

			public bool OnComponentChanging()
			{
				return original.OnComponentChanging();
			}

			public IContainer Container
			{
				get {  return original.Container; }
			}

			public object Instance
			{
				get
				{
					// Unwraps one level, so the original converter or editor sees the real
					// component as the instance.
					object originalInstance = original.Instance;
					if(originalInstance is CustomTypeDescriptorAdapter)
						originalInstance = ((CustomTypeDescriptorAdapter)originalInstance).Component;

					return originalInstance;
				}
			}

			public PropertyDescriptor PropertyDescriptor
			{
				get 
				{ 
					// Converters and editors receive the descriptor they would get without the
					// adapter, not the surrogate.
					PropertyDescriptor originalProp = original.PropertyDescriptor;
					if(originalProp is SurrogatePropertyDescriptor)
						return ((SurrogatePropertyDescriptor)originalProp).OriginalDescriptor;
					else
						return originalProp;

				}
			}

			#endregion

			#region IServiceProvider Members

			public object GetService(Type serviceType)
			{
				// Returns null instead of dereferencing when no context was wrapped. The other
				// members here have no such check.
				if (null == original)
					return null;

				return original.GetService(serviceType);
			}

			#endregion
		}

		/// <summary>
		/// Lets the original editor work on the real component. The context is wrapped, and adapter
		/// values are unwrapped before editing or painting.
		/// </summary>
		private class SurrogateUITypeEditor : UITypeEditor
		{
			private UITypeEditor originalEditor;

			public SurrogateUITypeEditor( UITypeEditor originalEditor )
			{
				this.originalEditor = originalEditor;
			}

			public static ITypeDescriptorContext GetActualContext( ITypeDescriptorContext context )
			{
				// As in the converter, a null context is not wrapped.
				if ( context == null )
					return null;
				return new SurrogateTypeDescriptorContext( context );
			}

			private static object GetActualObject( object value )
			{
				// Reads the protected field directly, which gives the same object as the Component
				// property.
				if ( value is CustomTypeDescriptorAdapter )
					return ( (CustomTypeDescriptorAdapter)value ).component;
				return value;
			}

			public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
			{
				// The provider is passed unchanged, and the edited result is returned as the
				// original editor produced it, without wrapping it back into an adapter.
				return originalEditor.EditValue( GetActualContext( context ), provider, GetActualObject( value ) );
			}

			public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
			{
				// Edit style and paint support come straight from the original editor, using the
				// adapted context.
				return originalEditor.GetEditStyle( GetActualContext( context ) );
			}

			public override bool GetPaintValueSupported( ITypeDescriptorContext context )
			{
				return originalEditor.GetPaintValueSupported( GetActualContext( context ) );
			}

			public override bool IsDropDownResizable
			{
				get
				{
					return originalEditor.IsDropDownResizable;
				}
			}

			public override void PaintValue( PaintValueEventArgs e )
			{
				// A new event-args object is built because the context and value must be replaced.
				// Graphics and bounds are reused, so the original editor paints into the caller's
				// surface.
				PaintValueEventArgs ee = new PaintValueEventArgs(GetActualContext( e.Context ), GetActualObject( e.Value ), e.Graphics, e.Bounds );
				originalEditor.PaintValue( ee );
			}	

			/// <summary>
			/// Overridden. Determines whether the specified object is equal to the current object
			/// </summary>
			/// <param name="obj">The object to compare with the current object.</param>
			/// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
			public override bool Equals(object obj)
			{
				// If the object being compared is of the same type, perform the actual weak equals by comparing
				// the base class components.
				if(obj is SurrogateUITypeEditor)
					return base.Equals(obj);
					
				// Otherwise compare this object to the wrapped object.
				return this.originalEditor.Equals(obj);
			}

			/// <summary>
			/// Overridden. Returns the hash code for the current object.
			/// </summary>
			/// <returns>The hash code.</returns>
			public override int GetHashCode()
			{
				// Hashing the wrapped editor matches the Equals branch that compares against it.
				return this.originalEditor.GetHashCode();
			}

			/// <summary>
			/// Overridden. Returns a string that represents the current object.
			/// </summary>
			/// <returns>A string that represents the current object.</returns>
			public override string ToString()
			{
				// The text is the original editor's, so the surrogate is indistinguishable from it
				// in string form.
				return originalEditor.ToString();
			}
		}
		#endregion	
	}
}
