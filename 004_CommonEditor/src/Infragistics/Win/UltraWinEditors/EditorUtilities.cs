using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
    internal static class EditorUtilities
    {
        #region Methods

        #region FocusControl

        /// <summary>
        /// Try to set the focus on the specified control and return whether the focus was successfully 
        /// set on the control.
        /// </summary>
        /// <param name="control">The control on which to set the focus.</param>
        /// <returns>True if the focus was set; otherwise False.</returns>
        internal static bool FocusControl(Control control)
        {
            try
            {
                return control.Focus();
            }
            catch (System.Security.SecurityException)
            {
                try
                {
                    if (control.CanFocus)
                    {
                        NativeWindowMethods.SetFocusApi(control.Handle);
                    }
                }
                catch (System.Security.SecurityException)
                {
                }
            }

            return control.Focused;
        }

        #endregion // FocusControl

        #region AreValuesEqual
        /// <summary>
        /// Compares the two objects using an Equals call, or simply does a Reference compare.
        /// </summary>
        /// <returns>A flag indicating whether the two values are equivalent</returns>
        internal static bool AreValuesEqual(object val1, object val2)
        {
            if (val1 == null && val2 == null)
                return true;
            else if (object.Equals(val1, val2))
                return true;

            return val1 == val2;
        }
        #endregion //AreValuesEqual

        #region IsActiveControl
        internal static bool IsActiveControl(Control control)
        {
            try
            {
                UIPermission p = new UIPermission(UIPermissionWindow.AllWindows);
                p.Assert();
                return Utilities.IsActiveControl(control);
            }
            catch (System.Security.SecurityException)
            {
                return false;
            }
        }
        #endregion //IsActiveControl

        #region IsNullOrDBNull

        internal static bool IsNullOrDBNull(object value)
        {
            return value == null || value == DBNull.Value;
        }

        #endregion //IsNullOrDBNull

        #endregion //Methods

    }
}
