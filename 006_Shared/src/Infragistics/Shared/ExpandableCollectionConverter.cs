using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared
{
    /// <summary>
    /// Class that implements an expandable TypeConverter for an ICollection object.
    /// </summary>
    public class ExpandableCollectionConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this object supports properties, using the specified context.
        /// </summary>
        /// <param name="context"></param>
        /// <returns>true</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Retrieves the set of properties for this type.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = null;

            if (!(value is ICollection) || ((ICollection)value).Count == 0)
                return null;

            PropertyDescriptor[] dps = new PropertyDescriptor[((ICollection)value).Count];

            IEnumerator e = ((ICollection)value).GetEnumerator();

            if (e == null)
                return null;

            int count = ((ICollection)value).Count;
            if (value is IList)
            {
                IList list = value as IList;
                for (int i = 0; i < count; ++i)
                {
                    object item = list[i];
                    if (item != null)
                    {
                        string itemName = this.GetItemName(i, item, count);
                        dps[i] = new CollectionItemPropertyDescriptor(item, itemName, i);
                    }
                }
            }
            else
            {
                int i = 0;

                while (e.MoveNext())
                {
                    object item = e.Current;
                    if (item != null)
                    {
                        string itemName = this.GetItemName(i, item, count);
                        dps[i] = new CollectionItemPropertyDescriptor(item, itemName, i);
                    }

                    ++i;
                }
            }

            properties = new PropertyDescriptorCollection(dps);
            return properties;
        }

        /// <summary>
        /// Returns the name to use for an item in the property grid.
        /// </summary>
        /// <param name="index">Index of the item in the collection.</param>
        /// <param name="item">Item in the collector whose name to get.</param>
        /// <param name="count">The total number of items in the collection.</param>
        /// <returns>The index followed by a "- " and the item type/</returns>
        protected virtual string GetItemName( int index, object item, int count )
        {
            int maxDigits = count.ToString().Length;
            if (item == null)
                return string.Format("{0}", index.ToString().PadLeft(maxDigits, ' '));

            return string.Format("{0} - {1}", index.ToString().PadLeft(maxDigits, ' '), item.GetType().Name);
        }


    }

    /// <summary>
    /// Simple wrapper class used by ExpandableCollectionConverter to display readonly objects in the designer.
    /// </summary>
    public class CollectionItemPropertyDescriptor : PropertyDescriptor
    {
        private object baseObject;
        private Type objType;
        private int index;

        internal CollectionItemPropertyDescriptor(object baseObject, string name, int index)
            : base(name, null)
        {
            this.baseObject = baseObject;
            this.objType = baseObject.GetType();
            this.index = index;
        }

        /// <summary>
        /// Returns the category of the descriptor.
        /// </summary>
        public override string Category
        {
            get
            {
				return SR.GetString("CollectionItemCategory");
            }
        }

        /// <summary>
        /// Returns the type of the component that was passed into the constructor
        /// </summary>
        public override Type ComponentType
        {
			get	{ return objType; }
        }

        /// <summary>
        /// Returns always true.
        /// </summary>
        public override bool IsReadOnly
        {
			get	{ return true; }
		}

        /// <summary>
        /// Returns the Type of the object used to initialize the descriptor.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return objType;
            }
        }

        /// <summary>
        /// Returns true if the object supports a Reset method.
        /// </summary>
        /// <param name="component">Ignored.</param>
        /// <returns>True if the object has a Reset method.</returns>
        public override bool CanResetValue(object component)
		{
			System.Reflection.MethodInfo method = objType.GetMethod("Reset");

			if (null == method)
				return false;

			return true;
        }

        /// <summary>
        /// Returns the object used to initialize this descriptor.
        /// </summary>
        /// <param name="component">Ignored</param>
        /// <returns>The value of the property</returns>
        public override object GetValue(object component)
        {
            return baseObject;
        }

        /// <summary>
        /// Calls the object's Reset
        /// </summary>
        /// <param name="component">Ignored.</param>
        public override void ResetValue(object component)
        {
			System.Reflection.MethodInfo method = objType.GetMethod("Reset");

			if (null == method)
				return;
			
			System.Reflection.ParameterInfo[] parameters = method.GetParameters();
			
			if (null == parameters || 0 == parameters.Length)
				method.Invoke(baseObject, null);
		}

        /// <summary>
        /// Does nothing because the object is read only.
        /// </summary>
        /// <param name="component">Ignored.</param>
        /// <param name="value">Ignored.</param>
        public override void SetValue(object component, object value)
        {
        }

        /// <summary>
        /// Calls the object's ShouldSerialize if it has one, other wise returns true.
        /// </summary>
        /// <param name="component">Ignored.</param>
        /// <returns>True or the result of calling the object's ShouldSerialize method.</returns>
        public override bool ShouldSerializeValue(object component)
        {
            System.Reflection.MethodInfo method = objType.GetMethod("ShouldSerialize", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            if (null == method)
                return true;

            System.Reflection.ParameterInfo[] parameters = method.GetParameters();

            if (null == parameters || 0 == parameters.Length)
            {
                if (method.ReturnType == typeof(bool))
                    return (bool)method.Invoke(baseObject, null);
            }

            return true;
        }

        /// <summary>
        /// The index of the item in the collection from which this object's instance object came from.
        /// </summary>
        public int Index { get { return this.index; } }
    }
}
