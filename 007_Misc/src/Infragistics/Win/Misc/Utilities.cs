using System;
using System.Drawing;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Threading;
using System.ComponentModel;
using Infragistics.Win.Misc.CommonControls;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Contains static utility methods that are shared amongst several or all of our 
    /// infragistics controls.
    /// </summary>
    internal class Utilities
    {
        /// <summary>
        /// Utilities object can not be created as it is a static class
        /// </summary>
        private Utilities() { }

        /// <summary>
        /// Validates the specified license
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="instance">Control instance</param>
        internal static UltraLicense ValidateLicense(Type type, object instance)
        {
            try
            {
                return LicenseManager.Validate(type, instance) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
                // If the license file could not be found, then we won't be able to validate it. 
                // In this case, we don't want to just throw an exception since the developer may
                // be trying to edit the project that they got from source control. That is, since
                // the license file is excluded, it cannot be found. Unfortunately we do not have a
                // design option such as DesignMode or the RuntimeLicenseContext to attempt to check
                // for when we're at design time because we do not want to invoke control 
                // instantiation during design time. Teh best we can do is to prevent an 
                // exception from being thrown that prevents developers from opening.
                // 
                return null;
            }
        }

        #region VerifyIsValidEnum
        /// <summary>
        /// Verifies is valid enum value and throw an exception if this is not the case
        /// </summary>
        /// <param name="enumType">Type of the enum to check against</param>
        /// <param name="value">Enum value</param>
        public static void VerifyIsValidEnum(Type enumType, int value)
        {
            if (!Enum.IsDefined(enumType, value))
                throw new InvalidEnumArgumentException("value", value, enumType);
        }
        #endregion //VerifyIsValidEnum

        #region IsFontDataChange

        /// <summary>
        /// Returns true if the PropChangeInfo represents an appearance related Font change
        /// </summary>
        /// <param name="propChangeInfo"></param>
        /// <returns></returns>
        public static bool IsFontDataChange(PropChangeInfo propChangeInfo)
        {
            if (null == propChangeInfo)
                return false;

            if (propChangeInfo.PropId is FontDataPropIds)
                return true;

            if (propChangeInfo.Source is AppearanceBase &&
                null != propChangeInfo.Trigger)
                return IsFontDataChange(propChangeInfo.Trigger);

            if (!(propChangeInfo.PropId is AppearancePropIds))
                return false;

            AppearancePropIds propId = (AppearancePropIds)propChangeInfo.PropId;

            return propId == AppearancePropIds.FontData || propId == (AppearancePropIds)1001;
        }
        #endregion //IsFontDataChange

        #region ShouldSetAppearanceProperty
        internal static bool ShouldSetAppearanceProperty( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags appearanceProperty)
        {
            if ( appearance.HasPropertyBeenSet(appearanceProperty) )
                return false;

            return (requestedProps & appearanceProperty) == appearanceProperty;;
        }
        #endregion //ShouldSetAppearanceProperty

        #region Normalize
		
    	/// <summary>
		/// Returns a normalized rectangle, i.e. a rectangle with a positive width and height
		/// </summary>
		/// <param name="rectangle">The rectangle to normalize</param>
		/// <returns>A normalized rectangle</returns>
		internal static Rectangle Normalize(Rectangle rectangle)
		{
			if (rectangle.Width >= 0 && rectangle.Height >= 0)
				return rectangle;

			// Use min instead of abs because the left and right may be reversed,
			// e.g. the left could be at position 10 and the right could be at position 
			// 0 in RightToLeft oriented explorer bar and we want to obtain a normalized
			// rectangle (10, 0) - (10, 0) and not (10 10) - (0 0)
			int left = Math.Min(rectangle.Left, rectangle.Right  + 1);
			int top = Math.Min(rectangle.Top, rectangle.Bottom  + 1);

			return new Rectangle(left, 
				top, 
				Math.Abs(rectangle.Width),
				Math.Abs(rectangle.Height));
		}
		#endregion //Normalize		

        #region IsClipboardUsagePossible
        // Calling the clipboard requires the thread to be in STA mode
        // otherwise an exception is thrown.
        //
        internal static bool IsClipboardUsagePossible
        {
            get
            {
                return Thread.CurrentThread.GetApartmentState() == ApartmentState.STA;
            }
        }
        #endregion IsClipboardUsagePossible

        #region ResetCursorPosition
        internal static void ResetCursorPosition()
        {
            Utilities.SetCursorPosition(Cursor.Position);
        }
        #endregion  // ResetCursorPosition

        #region Round

        // Helper methods so we can specify to use Bankers Rounding or regular rounding.
        internal static double Round(double value)
        {
            return Utilities.Round(value, true);
        }

        internal static double Round(double value, bool useBankersRounding)
        {
            return Utilities.Round(value, 0, useBankersRounding);
        }

        internal static double Round(double value, int decimalPlaces)
        {
            return Utilities.Round(value, decimalPlaces, true);
        }

        internal static double Round(double value, int decimalPlaces, bool useBankersRounding)
        {
            if (useBankersRounding)
                return Math.Round(value, decimalPlaces);

            // "round away from zero" method
            double multiplier = Math.Pow(10.0, decimalPlaces);
            double result = value * multiplier + (value < 0 ? -0.5 : 0.5);
            result = result >= 0 ? Math.Floor(result) : Math.Ceiling(result);
            result /= multiplier;

            return result;
        }
        #endregion  // Round

        #region SetCursorPosition

        internal static bool SetCursorPosition(Point screenPosition)
        {
            if (Utilities.failedToSetCursorPosition)
                return false;

            try
            {
                Cursor.Position = screenPosition;
            }
            catch (System.Security.SecurityException)
            {
                // we don't have full trust, so we can't set the cursor position.
                // notify the operating system native methods directly

                try
                {
                    NativeWindowMethods.SetCursorPosApi(screenPosition);
                }
                catch (System.Security.SecurityException)
                {
                    // set an indicator so we don't try and do this repeatedly
                    Utilities.failedToSetCursorPosition = true;
                }
            }

            // always return true in this situation because important logic depends only 
            // on whether we are allowed to move the cursor or not.
            return true;
        }
        #endregion  // SetCursorPosition

        #region FocusControl
        internal static bool FocusControl(Control control)
        {
            try
            {
                return control.Focus();
            }
            catch (System.Security.SecurityException)
            {
                // we don't have full trust, so we can't focus the control, notify the native methods directly
                try
                {
                    if (control.CanFocus)
                        NativeWindowMethods.SetFocusApi(control.Handle);
                }
                catch (System.Security.SecurityException)
                {
                }
            }

            return control.Focused;
        }
        #endregion  // FocusControl

        #region GetParent

        internal static Control GetParent(Control control)
        {
            if (control == null)
                return null;

            try
            {
                UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);

                if (Utilities.CanAssert)
                    uiPermission.Assert();

                return control.Parent;
            }
            catch (System.Security.SecurityException)
            {
                // we don't have UI permissions, so we can't get the parent
            }

            return null;
        }

        #endregion  // GetParent
        [ThreadStatic]
        private static bool? canAssert;

        #region GetWeakReferenceTarget

        internal static object GetWeakReferenceTarget(WeakReference weakRef)
        {
            try
            {
                if (weakRef == null || weakRef.IsAlive == false)
                    return null;

                return weakRef.Target;
            }
            catch (InvalidOperationException)
            {
                // The WeakReference object may have been created on a different thread and we are
                // trying to retrieve it's target on a differnt thread, so just return null.
                return null;
            }
        }

        #endregion  // GetWeakReferenceTarget

        #region CanAssert

        public static bool CanAssert
        {
            get
            {
                if (Utilities.canAssert.HasValue == false)
                {
                    try
                    {
                        UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
                        uiPermission.Assert();

                        Utilities.canAssert = true;
                    }
                    catch (InvalidOperationException)
                    {
                        Utilities.canAssert = false;
                    }
                    catch (System.Security.SecurityException)
                    {
                        Utilities.canAssert = false;
                    }
                }

                return Utilities.canAssert.Value;
            }
        }
        #endregion  // CanAssert

        private static bool failedToSetCursorPosition = false;
    }
}
