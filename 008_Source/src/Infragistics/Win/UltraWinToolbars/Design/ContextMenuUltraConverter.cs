/*
 * Supplies the property grid with a drop-down list of popup tool keys and shows a null value using
 * the manager's none literal. GetStandardValues first looks for the toolbars manager on an
 * ExtenderProvidedPropertyAttribute of the edited property. If there is none, it walks up the
 * edited control's parents and asks UltraToolbarsManager.FromContainer at each one. It then
 * gathers the keys of tools that derive from PopupToolBase, after a leading null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.ComponentModel.Com2Interop;

#region Infragistics using(s)

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

#endregion Infragistics using(s)	


namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// A type converter providing a more inclusive standard collection than the 
	/// default for the ToolbarsManager property.
	/// </summary>
	public class ContextMenuUltraConverter : TypeConverter
	{
		#region GetStandardValuesSupported
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// Returning true makes the property grid show a drop-down list of values.
			return true;
		}
		#endregion GetStandardValuesSupported

		#region GetStandardValuesExclusive
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Returning true limits the property to the listed values, so a key that is not a
			// popup tool cannot be typed in.
			return true;
		}
		#endregion GetStandardValuesExclusive

		#region GetStandardValues
		/// <summary>
		/// Returns the keys of the popup tools of the associated toolbars manager, preceded by null.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList _values = new ArrayList ();

			// Null always comes first and stands for no menu; when no manager is found, it is the
			// only value returned.
			_values.Add (null);

			if (context == null)
				return new StandardValuesCollection (_values);

			Control _control = context.Instance as Control;
			UltraToolbarsManager _ultraToolbarsManager = null;

			AttributeCollection _attributeCollection = context.PropertyDescriptor.Attributes;

			// An extender-provided property records the component that provides it, so a manager
			// found here is used ahead of the parent search.
			foreach (Attribute _attribute in _attributeCollection)
			{
				ExtenderProvidedPropertyAttribute _pprovidedPropertyAttribute = _attribute as ExtenderProvidedPropertyAttribute;

				if (_pprovidedPropertyAttribute != null && _pprovidedPropertyAttribute.Provider is UltraToolbarsManager)
				{
					_ultraToolbarsManager = _pprovidedPropertyAttribute.Provider as UltraToolbarsManager;
					break;
				}
			}

			if (_ultraToolbarsManager == null)
			{
				if (_control == null)
					return new StandardValuesCollection (_values);

				// The search starts at the parent, not the control itself, and stops at the first
				// ancestor with a manager: for a control in a panel on a form, it checks the panel
				// and then the form.
				while (_control.Parent != null)
				{
					_control = _control.Parent;
					_ultraToolbarsManager = UltraToolbarsManager.FromContainer (_control);
					if (_ultraToolbarsManager != null)
						break;
				}
			}

			if (_ultraToolbarsManager == null)
				return new StandardValuesCollection (_values);


			for (int i = 0; i < _ultraToolbarsManager.Tools.Count; i ++)
			{
				ToolBase _toolBase = _ultraToolbarsManager.Tools[i];

				// Tools that do not derive from PopupToolBase are skipped.
				if (_toolBase is PopupToolBase)
					_values.Add (_ultraToolbarsManager.Tools[i].Key);
			}

			// Sorting is skipped when only null is present; the default comparer orders null
			// before other values, so null stays first after sorting.
			if (_values.Count > 1)
				_values.Sort ();

			return new StandardValuesCollection (_values);
		}
		#endregion GetStandardValues

        #region ConvertTo

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null value is shown as NoneLiteral instead of empty text; every other conversion
            // is left to the base converter.
            if (destinationType == typeof(String) && value == null)
            {
                return UltraToolbarsManager.NoneLiteral;
            }
            return base.ConvertTo (context, culture, value, destinationType);
        }
        #endregion ConvertTo
    }
}
