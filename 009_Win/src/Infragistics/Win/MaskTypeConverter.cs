using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Converter to translate between user-friendly editor description and mask values.
	/// </summary>
	public class MaskTypeConverter : StringConverter
	{
		/// <summary>
		/// Constructs a mask type converter instance and intializes it.
		/// </summary>
		public MaskTypeConverter()
		{		
		}

		/// <summary>
		/// Returns whether this object supports a standard set of values that can be picked from a list.
		/// </summary>
		/// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
		/// <returns>Returns 'true' if GetStandardValues should be called to find a common set of values the object supports</returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns table containing list of suggested masks and mask descriptions.
		/// </summary>
		/// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
		/// <returns>Returns table containing list of suggested masks and description of each one.</returns>
		internal static MaskDescPair[] GetStandardMasks(ITypeDescriptorContext context)
		{
			IEditType edit = GetEditType(context);
			if (edit != null)
			{
				Type type = edit.EditType;
				String[] masksAndDescs = null;
				if (type != null)
				{
					if ( typeof(System.String) != type)
					{
						masksAndDescs = GetMasks(type);
					}
					else
					{
						masksAndDescs = GetAllMasks();
					}
				}

				if (masksAndDescs != null && masksAndDescs.Length > 0)
				{
					System.Collections.Generic.List<MaskDescPair> list = new System.Collections.Generic.List<MaskDescPair>();
					for (int i = 1; i < masksAndDescs.Length; i+=2)
					{
						list.Add(new MaskDescPair(masksAndDescs[i], masksAndDescs[i-1]));
					}

					return list.ToArray();
				}
			}

			return null;
		}

		private static String[] GetAllMasks()
		{
			List<String> allMasks = new List<string>();
			allMasks.AddRange( GetMasks(typeof(String)));
			allMasks.AddRange( GetMasks(typeof(DateTime)));
			allMasks.AddRange( GetMasks(typeof(Double)));
			allMasks.AddRange( GetMasks(typeof(Int32)));
			allMasks.AddRange( GetMasks(typeof(UInt32)));
			allMasks.AddRange( GetMasks(typeof(SByte)));
			allMasks.AddRange( GetMasks(typeof(Byte)));
			return allMasks.ToArray();
		}

		private static String[] GetMasks(Type dataType)
		{
			String[] masks = null;
			if (typeof(System.String) == dataType)
			{
				masks = new String[] {SR.GetString("EditorWithMask_InputMask_TelephoneNumber", "1"),
						 "(###) ###-####",
						 SR.GetString("EditorWithMask_InputMask_TelephoneNumber", "2"),
						 "(###) ###-#### Ext. 99999",
						 SR.GetString("EditorWithMask_InputMask_SocialSecurity"),
						 "###-##-####",
						 SR.GetString("EditorWithMask_InputMask_Name"),
						 ">A<AAAAAAAAAA"};
			}
			else if (typeof(System.DateTime) == dataType)
			{
				masks = new String[] {SR.GetString("EditorWithMask_InputMask_Date", "1"),
						"{date}",
						SR.GetString("EditorWithMask_InputMask_Time", "1"),
						"{time}",
						SR.GetString("EditorWithMask_InputMask_Time", "2"),
						"{longtime}",
						SR.GetString("EditorWithMask_InputMask_DateAndTime", "1"),
						"{date} {time}",
						SR.GetString("EditorWithMask_InputMask_DateAndTime", "2"),
						"{date} {longtime}",
						SR.GetString("EditorWithMask_InputMask_Date", "2"),
						"{LOC}mm/dd/yy",
						SR.GetString("EditorWithMask_InputMask_Date", "3"),
						"{LOC}mm/dd/yyyy",
						SR.GetString("EditorWithMask_InputMask_Date", "4"),
						"{LOC}yyyy/mm/dd",
						SR.GetString("EditorWithMask_InputMask_Time", "3"),
						"{LOC}hh:mm tt",
						SR.GetString("EditorWithMask_InputMask_24HourTime"),
						"{LOC}hh:mm",
						SR.GetString("EditorWithMask_InputMask_TimeWithSecond"),
						"{LOC}hh:mm:ss tt",
						SR.GetString("EditorWithMask_InputMask_DateAndTime", "3"),
						"{LOC}mm/dd/yyyy hh:mm:ss tt"
					};
			}
			else if (typeof(System.Decimal) == dataType)
			{
				masks = new String[] {SR.GetString("EditorWithMask_InputMask_Currency", "1"),
						"{currency:9.2}",
						SR.GetString("EditorWithMask_InputMask_CurrencyAllowNegative", "2"),
						"{currency:-9.2}",
						SR.GetString("EditorWithMask_InputMask_Currency3", "3"),
						"{currency:-9.2:c}",
						SR.GetString("EditorWithMask_InputMask_Currency4", "4"),
						"{currency:+9.2:c}",
						SR.GetString("EditorWithMask_InputMask_Currency", "5"),
						"{LOC}$ n,nnn,nnn.nn",
						SR.GetString("EditorWithMask_InputMask_CurrencyAllowNegative", "6"),
						"{LOC}$ -n,nnn,nnn.nn"
					};

			}
			else if (typeof(System.Double) == dataType || typeof(System.Single) == dataType)
			{
				masks = new String[] {
						SR.GetString("EditorWithMask_InputMask_DoubleFloat", "1"),
						"{double:9.4}",
						SR.GetString("EditorWithMask_InputMask_DoubleFloatAllowNegative", "2"),
						"{double:-9.4}",
						SR.GetString("EditorWithMask_InputMask_DoubleFloat3", "3"),
						"{double:-9.4:c}",
						SR.GetString("EditorWithMask_InputMask_DoubleFloat4", "4"),
						"{double:+9.4:c}",
						SR.GetString("EditorWithMask_InputMask_DoubleFloat", "5"),
						"{LOC}nnnnnnn.nn",
						SR.GetString("EditorWithMask_InputMask_DoubleFloatAllowNegative", "6"),
						"{LOC}-nnnnnnnnnn.nn",
						SR.GetString("EditorWithMask_InputMask_DoubleFloat7", "7"),
						"{LOC}+nnnnnnnnnn.nn",
						SR.GetString("EditorWithMask_InputMask_DoubleFloat8", "8"),
						"{LOC}nn,nnn,nnn.nn",
						SR.GetString("EditorWithMask_InputMask_DoubleFloat", "9"),
						"nnnnnnn"
		 			};
			}
			else if (typeof(System.Int32) == dataType || typeof(System.Int16) == dataType || typeof(System.Int64) == dataType)
			{
				masks = new String[] {SR.GetString("EditorWithMask_InputMask_Integer", "1"),
						"nnnnnnnnn",
						SR.GetString("EditorWithMask_InputMask_IntegerWithGroupCharacters", "2"),
						"{LOC}nn,nnn,nnn",
						SR.GetString("EditorWithMask_InputMask_IntegerAllowNegative", "3"),
						"-nnnnnnnnn",
						SR.GetString("EditorWithMask_InputMask_IntegerAllowNegative", "4"),
						"+nnnnnnnnn"
					};
			}
			else if (typeof(System.UInt32) == dataType || typeof(System.UInt16) == dataType || typeof(System.UInt64) == dataType)
			{
				masks = new String []{SR.GetString("EditorWithMask_InputMask_Integer", "1"),
						"nnnnnnnnn",
						SR.GetString("EditorWithMask_InputMask_Integer", "2"),
						"nn,nnn,nnn",
						SR.GetString("EditorWithMask_InputMask_IntegerWithGroupCharacters", "3"),
						"{LOC}nn,nnn,nnn"
					};
			}
			else if (typeof(System.SByte) == dataType)
			{
				masks = new String[] {SR.GetString("EditorWithMask_InputMask_Byte"),
						"nnn",
						SR.GetString("EditorWithMask_InputMask_SignedByte", "1"),
						"-nnn",
						SR.GetString("EditorWithMask_InputMask_SignedByte", "2"),
						"+nnn"
					};
			}
			else if (typeof(System.Byte) == dataType)
			{
				masks = new String[] {SR.GetString("EditorWithMask_InputMask_Byte"),
						"nnn"
					};
			}


			return masks;
		}
		/// <summary>
		/// Return a list of standard values supported by this data type.
		/// </summary>
		/// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
		/// <returns>Returns a new instance of System.ComponentModel.TypeConverter.StandardValuesCollection containing a standard set of valid values, or null if the data type does not support a standard set of values.</returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{			

			MaskTypeConverter.MaskDescPair[] masksAndDescs = GetStandardMasks(context);

			if (masksAndDescs != null)
			{
				List<String> masks = new List<string>();
				foreach (MaskDescPair mp in masksAndDescs)
				{
					masks.Add(mp.mask);
				}

				if (masks.Count <= 0)
					return null;

				return new System.ComponentModel.TypeConverter.StandardValuesCollection(masks);
			}

			return null;
		}

		private static IEditType GetEditType(ITypeDescriptorContext context)
		{
			object obj = context.Instance;
			if (!(obj is IEditType))
			{
				ICustomTypeDescriptor ctd = obj as ICustomTypeDescriptor;

				if ( ctd != null )
					obj = ctd.GetPropertyOwner(context.PropertyDescriptor) as IEditType;
			}

			return obj as IEditType;
		}

		internal class MaskDescPair
		{
			internal String mask;
			internal String desc;

			internal MaskDescPair(String mask, String desc)
			{
				this.mask = mask;
				this.desc = desc;
			}
			
			#region Object Overrides
			public override bool Equals(object val)
			{
				String sVal = val as String;
				if (sVal != null && sVal == mask)
					return true;

				MaskDescPair pair = val as MaskDescPair;
				if (pair != null && pair.mask == mask)
					return true;
				
				return false;
			}

			public override int GetHashCode()
			{
				return mask.GetHashCode();
			}

			public override String ToString()
			{
				string temp = this.mask;

				if ( this.desc != null && this.desc.Length > 0 )
					temp += " : " + this.desc;

				return temp;
			}
			#endregion //Object Overrides
		}
	}
	#region MaskUITypeEditor Class

	/// <summary>
	/// Used to display a drop-down listbox of of valid masks for this editor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MaskUITypeEditor : UITypeEditorListBase
	{
		/// <summary>
		/// Initialize the list box for this editor
		/// </summary>
		/// <param name="listbox">An initialized list box of type System.Windows.Forms.ListBox.</param>
		protected override void InitializeListBox(ListBox listbox)
		{
			base.InitializeListBox(listbox);

			listbox.HorizontalScrollbar = true;

			// we need to have the list box wide enough to comfortably display strings the length of the masks
			listbox.Width = 300;

			listbox.Height = listbox.PreferredHeight + 2 * SystemInformation.HorizontalScrollBarHeight;
		}

		/// <summary>
		/// Get a collection of valid values that the editor knows how to display and edit
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that indicates the context the editor is being called in.</param>
		/// <param name="provider">An IServiceProvider through which we can get the IWindowsFormsEditorService that we are being hosted by</param>
		/// <param name="value">The current value of the property we are editing</param>
		/// <param name="currentEntry">A reference to an object representing the current entry being displayed in the editor.</param>
		/// <returns>An array of objects each of which has properties or members that describe a valid property value</returns>
		protected override object [] GetListItems( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry )
		{
			if (context != null && context.PropertyDescriptor != null)
			{
				MaskTypeConverter converter = context.PropertyDescriptor.Converter as MaskTypeConverter;
				if (converter != null)
				{
					return MaskTypeConverter.GetStandardMasks(context);
				}
			}

			return new object[0];
		}

		/// <summary>
		/// Invoked when a new item is edited, offering an opportunity to validate the new value before returning it.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that indicates the context the editor is being called in.</param>
		/// <param name="provider">An IServiceProvider through which we can get the IWindowsFormsEditorService that we are being hosted by</param>
		/// <param name="value">The current value of the property we are editing</param>
		/// <param name="selectedEntry">The item that was selected for editing</param>
		/// <returns>The object that should be used as the selected item.</returns>
		protected override object ValidateEditItem( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry )
		{
			if (selectedEntry is MaskTypeConverter.MaskDescPair)
				return ((MaskTypeConverter.MaskDescPair)selectedEntry).mask;

			return selectedEntry;
		}

	} 
	#endregion //MaskUITypeEditor Class

}
