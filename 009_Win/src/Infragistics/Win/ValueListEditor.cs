using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Collections.Generic;

namespace Infragistics.Win
{
	[ System.Runtime.InteropServices.ComVisible( false ) ]
	public class ValueListEditor : UITypeEditor
	{
		/// <summary>
		/// An internal class to hold ValueLists for the drop down.
		/// </summary>
		private class ValueListData
		{
			private IValueList	valueList;
			private string		displayString;
			
			/// <summary>
			/// Public constructor, takes an IValueList as it parameter.
			/// </summary>
			/// <param name="valueList">IValueList to set as as Value.</param>
			public ValueListData(IValueList valueList)
			{
				this.valueList = valueList;
				
				if (valueList == null)
					displayString = Shared.SR.GetString("ValueListNull");
				else
					displayString = TypeDescriptor.GetConverter(typeof(IValueList)).ConvertTo(valueList,typeof(string)) as String;
			}
			
			/// <summary>
			/// The IValueList that is referenced.
			/// </summary>
			public IValueList Value
			{
				get { return valueList; }
			}
			
			/// <summary>
			/// Override of ToString() for this class.
			/// </summary>
			/// <returns>The string representation of this object.</returns>
			public override string ToString()
			{
				return this.displayString;
			}
		}

		/// <summary>
		/// WindowsFormsEditorService used to access to do the actual editing.
		/// </summary>
		IWindowsFormsEditorService	edSvc;
		
		/// <summary>
		/// Get the EditStyle.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <returns>This will always return UITypeEditorEditStyle.DropDown.</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		
		/// <summary>
		/// Provides modal editing for a value of an object's property.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext.</param>
		/// <param name="provider">IServiceProvider.</param>
		/// <param name="value">Current value of the the object's property.</param>
		/// <returns>The new value of the object's property.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(null != context &&  context.Instance != null && null != provider)
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				
				if(this.edSvc != null)
				{
					IValueListOwner owner = context.Instance as IValueListOwner;
					IValueListsCollectionProvider collectionProvider = context.Instance as IValueListsCollectionProvider;

					// there's no sense going any farther if the control of our owner is
					// null or if the ValueLists is null
					if ( null == owner || null == owner.Control || null == owner.ValueLists )
					{
						// fall back to the IValueListsCollectionProvider
						if ( null == collectionProvider || null == collectionProvider.Control )
							return value;
					}

					// Ignore whatever's currently in the string for now as the list will always
					// dominate the selection.
					//
					string valueString;
					
					if(value is IValueList)
						valueString = TypeDescriptor.GetConverter(typeof(IValueList)).ConvertTo(value,typeof(string)) as String;
					else
						valueString = string.Empty;

					DropDownListBox ctrl = null;

					// let's see if we can retrieve a root control
					IDesignerHost designerHost				= (IDesignerHost)provider.GetService ( typeof(IDesignerHost) );
					System.Windows.Forms.Control rootControl	= designerHost != null ? designerHost.RootComponent as System.Windows.Forms.Control : 
						null != owner && null != owner.Control ? GetTopLevelControl(owner.Control)
						: GetTopLevelControl(collectionProvider.Control);

					// create the dropdownlistbox
					if ( null != owner && null != owner.Control && null != owner.ValueLists )
						ctrl = CreateListBox(owner.Control, owner.ValueLists, valueString, rootControl);
					else // IValueListsCollectionProvider support
						ctrl = CreateListBox(collectionProvider.Control, collectionProvider.ValueLists, valueString, rootControl);

					if (ctrl.PreferredHeight < ctrl.Height)
						ctrl.Height = ctrl.PreferredHeight;
					
					this.edSvc.DropDownControl(ctrl);
					
					if (ctrl.SelectedItem != null && ctrl.WasItemClicked == true)
					{
						ValueListData vldata = ctrl.SelectedItem as ValueListData;
						
						if (null != vldata)
							value = vldata.Value;
					}
				}
			}
			
			return value;
		}

		private static Control GetTopLevelControl(System.Windows.Forms.Control control)
		{
			Control rootControl;

			// just in case the control isn't created or in a frame/popup the following
			// may throw a security exception. if this happens we'll just ignore the
			// failure a set the rootControl to null.
			try
			{
				rootControl = control.TopLevelControl;
			}
			catch (System.Security.SecurityException)
			{
				rootControl = null;
			}

			return rootControl;
		}
		
		private DropDownListBox CreateListBox(System.Windows.Forms.Control ctrl, ValueListsCollection valueLists, string valueListKey, System.Windows.Forms.Control rootControl)
		{
			// Create the actual ListBox and initialize it.
			DropDownListBox listBox = null;
			
			// Get a list of ValueListData objects.
			ValueListData[]	items = this.GetValueListItems(ctrl, valueLists, rootControl);
			ValueListData defaultItem = FindDefaultItem(items, valueListKey);

			listBox = new DropDownListBox(items, defaultItem);
			// add an event handler so we can signal we're done
			listBox.Click += new EventHandler(OnListClick);

			return listBox;
		}

		private static ValueListData FindDefaultItem(ValueListData[] items, string valueListKey)
		{
			if (null == items || 0 == items.Length || null == valueListKey || 0 == valueListKey.Length)
				return null;

			// check by value list key
			foreach (ValueListData item in items)
			{
				if (valueListKey.Equals(item.ToString()))
					return item;
			}

			return null;
		}
		
		private ValueListData[] GetValueListItems(System.Windows.Forms.Control ctrl, ValueListsCollection valueLists, System.Windows.Forms.Control rootControl)
		{
			List<ValueListData> valueListItems = new List<ValueListData>( 6 );

			// first loop thru the ValueListCollection and add any valueLists in there.
			if ( null != valueLists )
			{
                foreach (ValueList valueList in valueLists)
                    valueListItems.Add(new ValueListData(valueList));
			}
			
			// next loop thru the root control's control collection and look for any IValueLists.
			try
			{
				if (null != rootControl)
					CheckControlsCollection(valueListItems, rootControl.Controls);
			}
			catch (Exception)
			{}
			
			// Add an empty entry to the bottom of the list.
			// This represents a blank value
			valueListItems.Add(new ValueListData(null));
			
			return valueListItems.ToArray();
		}
		
		private void CheckControlsCollection(List<ValueListData> items, System.Windows.Forms.Control.ControlCollection controls)
		{
			if ( null == controls )
				return;

			foreach(Control control in controls)
			{
				bool isValueList = control is IValueList;
				
				// if the Control implements IValueList, check to see if it's
				// ValueListBindableAttribute is set to false.
				if (isValueList)
				{
					ValueList.ValueListBindableAttribute attr = null;
					
					//  Retrieve the ValueListBindableAttribute.
					object[] attrs = control.GetType().GetCustomAttributes(true);
					
					if ( null != attrs)
					{
						for (int i = 0; i < attrs.Length; i++)
						{
							attr = attrs[i] as ValueList.ValueListBindableAttribute;
							
							if (null != attr)
							{
								isValueList = attr.Bindable;
								break;
							}
						}
					}
				}
				
				if (isValueList)
					items.Add(new ValueListData(control as IValueList));
				else
					CheckControlsCollection(items, control.Controls);
			}
		}
		
		private void OnListClick(object sender, EventArgs e)
		{
			if ( this.edSvc != null )
				this.edSvc.CloseDropDown();
		}

	}	

}
