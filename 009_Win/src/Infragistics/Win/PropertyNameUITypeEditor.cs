using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract PropertyNameUITypeEditor
	/// </summary>
	public abstract class PropertyNameUITypeEditor : UITypeEditorListBase
	{
		#region GetObject

		/// <summary>
		/// Returns an object from 
		/// the context that should be used to load the object(s) in the
		/// property grid.
		/// </summary>
		/// <param name="context">Contextual object</param>
		public abstract object GetObject(object context);

		#endregion // GetObject

		#region GetListItems

		/// <summary>
		/// Virtual method to return the items in the list
		/// </summary>
		/// <returns>Retruns a list object</returns>
		protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
		{
			List<string> list = new List<string>();
			List<object> instancesList = new List<object>();
			if (context.Instance is Array)
			{
				foreach (object instance in (Array)context.Instance)
				{
					instancesList.Add(instance);
				}
			}
			else
			{
				instancesList.Add(context.Instance);
			}

			List<object> objectsList = this.GetObjectsFromInstances(instancesList);
			list = GetCommonPropertyList(objectsList);

			if (value != null)
			{
				if (list.Contains(value.ToString()) == true)
				{
					currentEntry = value;
				}
			}

			return list.ToArray();
		}

		#endregion // GetListItems

		#region ValidateEditItem

		/// <summary>
		/// Returns the value ot use for the control.
		/// </summary>
		protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
		{
			return selectedEntry;
		}

		#endregion // ValidateEditItem

		#region GetObjectsFromInstances

		private List<object> GetObjectsFromInstances(List<object> instanceList)
		{
			List<object> objectsList = new List<object>(instanceList.Count);

			foreach (object instance in instanceList)
			{
				objectsList.Add(this.GetObject(instance));
			}

			return objectsList;
		}

		#endregion // GetObjectsFromInstances

		#region GetCommonPropertyList

		/// <summary>
		/// Returns the sorted names of the bindable properties common to all the
		/// passed in objects.
		/// </summary>
		/// <param name="objectsList">Objects whose properties are compared.</param>
		protected static List<string> GetCommonPropertyList(List<object> objectsList)
		{
			List<string> list = new List<string>();
			if (objectsList.Count == 0)
				return list;

			object parent = objectsList[0];
			PropertyDescriptorCollection parentPDC = TypeDescriptor.GetProperties(parent);
			foreach (PropertyDescriptor pd in parentPDC)
			{
				BindableAttribute attribute = pd.Attributes[typeof(BindableAttribute)] as BindableAttribute;
				if (attribute != null && attribute.Bindable == true)
				{
					list.Add(pd.Name);
				}
			}

			for (int i = 1; i < objectsList.Count; i++)
			{

				parent = objectsList[i];
				if (parent != null)
				{
					parentPDC = TypeDescriptor.GetProperties(parent);
					for (int j = list.Count - 1; j >= 0; j--)
					{
						string propName = list[j];
						PropertyDescriptor pd = parentPDC.Find(propName, true);
						if (pd == null)
						{
							list.RemoveAt(j);
						}
						else
						{
							BindableAttribute attribute = pd.Attributes[typeof(BindableAttribute)] as BindableAttribute;
							if (attribute == null || attribute.Bindable == false)
							{
								list.RemoveAt(j);
							}
						}
					}
				}
			}

			list.Sort();
			return list;
		}

		#endregion // GetCommonPropertyList
	}
}
