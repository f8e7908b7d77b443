#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Data;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Resources;
using System.Timers;
using System.Reflection;

using Microsoft.Win32;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.AppStyling;

#endregion

namespace Infragistics.Win
{
    #region Utilities

    /// <summary>
    /// Utility class which provides some static utility methods which are useful to users.
    /// </summary>
    public class Utilities
    {
        #region KeyDescription private class

        private class KeyDescription
        {
            Keys key;

            string description;

            internal KeyDescription(Keys key, string description)
            {
                this.key = key;
                this.description = description;
            }
        

            internal Keys Key
            {
                get { return this.key; }
            }
    
        
            internal string Description
            {
                get { return this.description; }
            }
        }

        #endregion //KeyDescription private class

        #region ComparerWrapper class

        private class ComparerWrapper<T> : IComparer<T>
        {
            private IComparer comparer;

            public ComparerWrapper(IComparer comparer)
            {
                this.comparer = comparer;
            }

            public int Compare(T x, T y)
            {
                return this.comparer.Compare(x, y);
            }
        }
        #endregion //ComparerWrapper class

        #region Private Vars
        
        private const char DefaultSeparator = '+';

        private static KeyDescription[] localizedKeyDescriptions = null;

        [ThreadStatic]
        internal static int inWinTimerSetEnabled = 0;

        internal static readonly bool IsVista;

		static Utilities()
		{
            IsVista = Environment.OSVersion.Version.Major >= 6;

            NeedRefreshHighContrast = true;
            cachedIsHighContrast = false;
            
            // Register an event handler for the SystemEvents.UserPreferenceChanged.
            // Asserting the UIPermission avoids walking the whole stack for the demands
            // made while hooking the event.
            try
            {
                UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
                uiPermission.Assert();
                Utilities.InitUserPreferenceChanged();
            }
            catch
            {
            }
		}
        #endregion //Private Vars

        #region Constructor

        private Utilities()
		{
		}

        #endregion //constructor

        #region LocalizedShortKeyDescription

        private static KeyDescription[] LocalizedKeyDescriptions
        {
            get
            {
                if (localizedKeyDescriptions != null)
                    return localizedKeyDescriptions;

                object syncLock = typeof(KeyDescription);
                Monitor.Enter(syncLock);
                try
                {
                    // We need unmanaged code permission in order to get the
                    // KeyNameText. Without it no localized descriptions are built.
                    try
                    {
                        SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                        sp.Assert();
                        sp.Demand();
                    }
                    catch
                    {                   
                        return null;
                    }

                    Keys[] keys = new Keys[] { Keys.Menu, Keys.ControlKey, Keys.ShiftKey,
																					Keys.Back, Keys.Delete, Keys.Insert,
                                         Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9, 
                                         Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F, Keys.G, Keys.H, Keys.I, Keys.J, Keys.K, Keys.L, Keys.M, Keys.N, Keys.O, Keys.P, Keys.Q, Keys.R, Keys.S, Keys.T, Keys.U, Keys.V, Keys.W, Keys.X, Keys.Y, Keys.Z, 
                                         Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6, Keys.F7, Keys.F8, Keys.F9, Keys.F10, Keys.F11, Keys.F12
                    };

                    Utilities.localizedKeyDescriptions = new KeyDescription[keys.Length];
                    
                    for (int i = 0; i < keys.Length; i++)
                        Utilities.localizedKeyDescriptions[i] = new KeyDescription(keys[i], Utilities.GetLocalizedKeyStringHelper(keys[i]));
                }
                finally
                {
                    Monitor.Exit(syncLock);
                }

                return localizedKeyDescriptions;
            }
        }
        #endregion //LocalizedShortKeyDescription

        #region ParseShortcutString method

        /// <summary>
        /// Parses a string and converts it to a <see cref="Shortcut"/> value using the current culture and the default key separator (+) char.
        /// </summary>
        /// <param name="shortcutString">String to parse</param>
        /// <returns>
        /// The ShortCut value that would be returned if the string was specified as a key on an control.  
        /// For example, Utilities.ParseShortcutString(&quot;Ctrl+Shift+A&quot;) is equivalent to Shortcut.CtrlShiftA.  
        /// </returns>
        public static Shortcut ParseShortcutString(string shortcutString)
        {
            return Utilities.ParseShortcutString(shortcutString, Utilities.DefaultSeparator);
        }

        /// <summary>
        /// Parses a string representation of a shortcut key and converts it to a <see cref="Shortcut"/> value using the current culture.
        /// </summary>
        /// <param name="shortcutString">String to parse</param>
        /// <param name="separator">An optional char that contains the separator used in the string.  This is typically '+' or ','</param>
        /// <returns>
        /// The ShortCut value that would be returned if the string was a key on a control.  
        /// For example, Utilities.ParseShortcutString(&quot;Ctrl+Shift+A&quot;, '+') is equivalent to Shortcut.CtrlShiftA.  
        /// </returns>
        public static Shortcut ParseShortcutString(string shortcutString, char separator)
        {
            if (Utilities.LocalizedKeyDescriptions == null)
            {
                try
                {
                    string tmp = shortcutString.Replace(separator.ToString(), String.Empty);
                    return (Shortcut)Enum.Parse(typeof(Shortcut), tmp, true);
                }
                catch
                {
                    return Shortcut.None;
                }
            }


            string[] keys = shortcutString.Split(new char[] { separator }, 3);
            Shortcut ret = Shortcut.None;

            foreach (string key in keys)
            {
                Keys k = Keys.None;

                foreach (KeyDescription description in Utilities.LocalizedKeyDescriptions)
                {
                    if (String.Compare(key, description.Description, true, CultureInfo.CurrentCulture) == 0)
                    {
                        k = description.Key;
                        break;
                    }
                }

                if (k == Keys.None)
                    return Shortcut.None;

                switch (k)
                {
                    case Keys.ControlKey:
                        ret |= (Shortcut)Keys.Control;
                        break;
                    case Keys.ShiftKey:
                        ret |= (Shortcut)Keys.Shift;
                        break;
                    case Keys.Menu:
                        ret |= (Shortcut)Keys.Alt;
                        break;
                    default:
                        ret = ret | (Shortcut)k;
                        break;
                }
            }

            //probably not necessary, but it doesn't hurt.
            if (!System.Enum.IsDefined(typeof(Shortcut), ret))
                return Shortcut.None;

            return ret;


        }
        #endregion //ParseShortcutString method

        #region GetLocalizedShortcutString methods


        #region GetLocalizedShortcutString(Shortcut shortcut)

        /// <summary>
        /// Returns a localized string representation of the Shortcut value provided using the default key separator (+) char.
        /// </summary>
        /// <param name="shortcut"><see cref="Shortcut"/> value to convert to a string</param>
        /// <returns>Returns a user friend string representation of the supplied keys.  e.g. GetLocalizedShortcutString(Shortcut.CtrlShiftA) returns &quot;Ctrl+Shift+A&quot;.</returns>
        public static string GetLocalizedShortcutString(Shortcut shortcut)
        {
            return Utilities.GetLocalizedShortcutString(shortcut, Utilities.DefaultSeparator);
        }
        #endregion //GetLocalizedShortcutString(Shortcut shortcut)

        #region GetLocalizedShortcutString(Shortcut shortcut, char separator)
        /// <summary>
        /// Returns a localized string representation of the Shortcut value provided.
        /// </summary>
        /// <param name="shortcut"><see cref="Shortcut"/> value to convert to a string</param>
        /// <param name="separator">An optional char that contains the key separator used when returning the string. This is typically '+' or ','</param>
        /// <returns>Returns a user friendly string representation of the supplied keys.  e.g. GetLocalizedShortcutString(Shortcut.CtrlShiftA, '+') returns &quot;Ctrl+Shift+A&quot;.</returns>
        public static string GetLocalizedShortcutString(Shortcut shortcut, char separator)
        {
            if (shortcut == Shortcut.None)
                return String.Empty;

            return GetLocalizedKeyString((Keys)shortcut, separator);
        }
        #endregion //GetLocalizedShortcutString(Shortcut shortcut, char separator)

        #endregion //GetLocalizedShortcutString methods

        #region GetLocalizedKeyString methods

        #region GetLocalizedKeyString(Keys keys)
        /// <summary>
        /// Returns a localized string representation of the Keys value provided using the default key separator (+) char.
        /// </summary>
        /// <param name="keys"><see cref="Keys"/> value to convert to a string</param>
        /// <returns>Returns a user friendly string representation of the supplied keys.  e.g. GetLocalizedKeyString(Keys.Control|Keys.Shift | Keys.A) returns &quot;Ctrl+Shift+A&quot;.</returns>
        public static string GetLocalizedKeyString(Keys keys)
        {
            return GetLocalizedKeyString(keys, Utilities.DefaultSeparator);
        }
        #endregion //GetLocalizedKeyString(Keys keys)

        #region GetLocalizedKeyString(Keys keys, char separator)
        /// <summary>
        /// Returns a localized string representation of the Keys value provided.
        /// </summary>
        /// <param name="keys"><see cref="Keys"/> value to convert to a string</param>
        /// <param name="separator">An optional char that contains the key separator used when returning the string. This is typically '+' or ','</param>
        /// <returns>Returns a user friendly string representation of the supplied keys.  e.g. GetLocalizedKeyString(Keys.Control|Keys.Shift | Keys.A, '+') returns &quot;Ctrl+Shift+A&quot;.</returns>
        public static string GetLocalizedKeyString(Keys keys, char separator)
        {
            bool alt = (int)(keys & Keys.Alt) != 0;
            bool control = (int)(keys & Keys.Control) != 0;
            bool shift = (int)(keys & Keys.Shift) != 0;
            long lk = ((int)keys) & 0xffff;
            Keys k = (Keys)Enum.ToObject(typeof(Keys), lk);

		    bool canAssert;

            SecurityPermission localPerm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            try
            {
                localPerm.Assert();
                localPerm.Demand();
                canAssert = true;
            }
            catch
            {
                canAssert = false;
            }

            StringBuilder sb = new StringBuilder();

            // Since the localized key string uses GetKeyNameText under the covers as well,
            // lets use that only if we can.
            //
            if (alt && k != Keys.Menu )  // don't need to do the alt if the key itself is the alt key
            {
                if ( canAssert )
			        sb.Append(GetLocalizedKeyStringHelper(Keys.Menu));
                else
                    sb.Append(SR.GetString("DefaultMenuKey"));

                sb.Append(separator);
            }

			if (control && k != Keys.ControlKey)
			{
                if (canAssert)
    				sb.Append(GetLocalizedKeyStringHelper(Keys.ControlKey));
                else
                    sb.Append(SR.GetString("DefaultControlKey"));

                sb.Append(separator);
			}

			if (shift && k != Keys.ShiftKey)
			{
                if (canAssert)
    				sb.Append(GetLocalizedKeyStringHelper(Keys.ShiftKey));
                else
                    sb.Append(SR.GetString("DefaultShiftKey"));

                sb.Append(separator);
			}

            if (canAssert)
            {
                sb.Append(GetLocalizedKeyStringHelper(k));
            }
            else
            {
                // We are dealing with a non localized value here. Digits are written
                // as the digit itself, all other keys use the enum name.
                switch (k)
                {
                    case Keys.D0:
                        sb.Append("0");
                        break;
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                        sb.Append((((int)k) - (int)Keys.D1 + 1).ToString());
                        break;
                    default:
                        sb.Append(k.ToString());
                        break;
                }
            }

            return sb.ToString();
        }
        #endregion //GetLocalizedKeyString(Keys keys, char separator)
        
        #region GetLocalizedKeyStringHelper

        private static string GetLocalizedKeyStringHelper(Keys key)
        {
            string ret = GetLocalizedKeyStringUnsafe(key);

            if (ret == null || ret.Length == 0)
                return key.ToString();

            return ret;
        }
        #endregion //GetLocalizedKeyStringHelper

        #region GetLocalizedKeyStringUnsafe

        private static string GetLocalizedKeyStringUnsafe(Keys key)
        {
            long lkey = (int)key & 0xffff;
            StringBuilder keyName = new StringBuilder(256);
            long scanCode = NativeWindowMethods.MapVirtualKey((uint)lkey, 0);

            scanCode <<= 16;

            /* Set the ExtendedKey bit if the keycode is 1 of the 10 navigation keys */
            if (lkey == (long)Keys.Delete ||
                lkey == (long)Keys.Insert ||
                lkey == (long)Keys.NumLock ||
                ((lkey >= (long)Keys.PageUp) && (lkey <= (long)Keys.Down)))
            {
                scanCode |= 1 << 24;
            }

            NativeWindowMethods.GetKeyNameText((int)scanCode, keyName, 256);

            return keyName.ToString();
        }
        #endregion //GetLocalizedUnsafeKeyStringUnsafe
        #endregion //GetLocalizedKeyString methods

        #region CopyGraphics
        /// <summary>
        /// Copies the contents of the DC associated with the source graphics onto the DC associated with the destination graphics object.
        /// </summary>
        /// <param name="destGraphics">Destination graphics object to copy the contents onto.</param>
        /// <param name="destLocation">Where the contents should be copied in the destination graphics.</param>
        /// <param name="sourceGraphics">Source graphics object to copy the contents from.</param>
        /// <param name="sourceRect">Specified rectangle from source graphics to copy the contents from.</param>
        /// <returns>Whether the contents were copied successfully.</returns>
        public static bool CopyGraphics( Graphics destGraphics, Point destLocation,
            Graphics sourceGraphics, Rectangle sourceRect )
        {
            try
            {
                SecurityPermission secPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
                if ( Utilities.CanAssert )
                    secPerm.Assert( );

                IntPtr srcHdc = IntPtr.Zero;
                IntPtr dstHdc = IntPtr.Zero;

                try
                {
                    srcHdc = sourceGraphics.GetHdc( );
                    dstHdc = destGraphics.GetHdc( );

                    // 0x00CC0020 is the SRCCOPY raster operation
                    NativeWindowMethods.BitBltApi( dstHdc, destLocation.X, destLocation.Y,
                        sourceRect.Width, sourceRect.Height, srcHdc, 
                        sourceRect.Left, sourceRect.Top, 0x00CC0020 );
                }
                finally
                {
                    if ( IntPtr.Zero != srcHdc )
                        sourceGraphics.ReleaseHdc( srcHdc );

                    if ( IntPtr.Zero != dstHdc )
                        destGraphics.ReleaseHdc( dstHdc );
                }

                System.Security.CodeAccessPermission.RevertAssert();
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion //CopyGraphics

        #region CaptureScreen
        
        /// <summary>
        /// Utility method that takes a screen shot around the specified location.
        /// </summary>
        /// <param name="pt">Location to take a screen shot around</param>
        /// <param name="size">Size of the area for screen shot which will have the 
        /// specified location at its center</param>
        /// <returns>Captured screen image</returns>
        public static Bitmap CaptureScreen( Point pt, Size size )
        {
            Rectangle rect = new Rectangle( pt, size );
            rect.Offset( -size.Width / 2, -size.Height / 2 );

            return CaptureScreen( rect );
        }

        /// <summary>
        /// Utility method that takes a screen shot at the specified rectangle.
        /// </summary>
        /// <param name="rect">Area to take a screen shot at.</param>
        /// <returns>Captured screen image</returns>
        public static Bitmap CaptureScreen( Rectangle rect )
        {
            if ( 0 == rect.Width || 0 == rect.Height )
                return null;

            SecurityPermission secPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

            Graphics bmpGraphics = null;

            try
            {
                secPerm.Demand( );

                Bitmap bmp = new Bitmap( rect.Width, rect.Height );

                bmpGraphics = Graphics.FromImage( bmp );
                Graphics screenGraphics = Graphics.FromHwnd( IntPtr.Zero );

                bool success = Utilities.CopyGraphics( bmpGraphics, Point.Empty,
                    screenGraphics, rect );

                if ( success )
                    return bmp;
            }
            catch
            {
            }
            finally
            {
                if ( null != bmpGraphics )
                    bmpGraphics.Dispose( );
            }

            return null;
        }
        #endregion //CaptureScreen

        #region CreateTimer
        /// <summary>
        /// Utility method that creates a formless System.Windows.Forms.Timer in the context of the current thread.
        /// </summary>
        /// <returns>A new timer.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Windows.Forms.Timer CreateTimer()
        {
            return new WinTimer();
        }

        /// <summary>
        /// Utility method that creates a formless System.Windows.Forms.Timer  associated with the specified container in the context of the current thread.
        /// </summary>
        /// <param name="container">The container that the timer is added to.</param>
        /// <returns>A new timer.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Windows.Forms.Timer CreateTimer(IContainer container)
        {
            return new WinTimer( container );
        }
        #endregion //CreateTimer
        
        #region ScreenFromRectangle
        /// <summary>
        /// Retrieves the <see cref="Screen"/> that contains or is closest to the specified rectangle.
        /// </summary>
        /// <param name="rect">Input rectangle.</param>
        /// <returns>A Screen object that represents the screen that contains or is closest to the specified rectangle.</returns>
        public static Screen ScreenFromRectangle(Rectangle rect)
        {
            return Utilities.ScreenFromRectangle( rect, Rectangle.Empty );
        }

        // We want to guarantee that there's a visible element on the 
        // screen so if the specified rectangle (positioned appropriately)
        // doesn't fall entirely on a single screen then choose the best fit
        // screen for the bulk of the rect with a preference on another rect
        // being contained.
        //
        internal static Screen ScreenFromRectangle(Rectangle rect, Rectangle mustContainRect )
        {
            Screen primaryScreen = Screen.PrimaryScreen;

            bool mustMeetCriteriaExists = !mustContainRect.IsEmpty;

			Rectangle primaryScreenBounds;
			if (primaryScreen != null)
			{
				primaryScreenBounds = primaryScreen.Bounds;

				Rectangle integerResult = Rectangle.Intersect(primaryScreenBounds, rect);
				if (!integerResult.IsEmpty)
				{
					// If there is a given rectangle that must be contained, only use the
					// primary screen when it contains that rectangle as well.
					//
					if (!mustMeetCriteriaExists || primaryScreenBounds.Contains(mustContainRect))
					{
						if (integerResult.Width > Math.Min(primaryScreenBounds.Width, rect.Width) / 2)
						{
							if (integerResult.Height > Math.Min(primaryScreenBounds.Height, rect.Height) / 2)
								return primaryScreen;
						}
					}
				}
			}

            Screen[] screens = Screen.AllScreens;

            if ( screens.Length == 1 )
                return screens[0];

            int size = 0;
            Screen secondaryScreen = null;

            int indexOfPriortScreen = -1;

            for ( int i = 0; i < screens.Length; i++ )
            {
                Screen screen = screens[i];
                Rectangle screenBounds = screen.Bounds;

                // forget this screen if the screenBounds doesn't contain the given rect
                if ( mustMeetCriteriaExists && indexOfPriortScreen >= 0 && !screenBounds.Contains(mustContainRect) )
                    continue;

                Rectangle intersection = Rectangle.Intersect(screenBounds, rect);

                if (intersection.Size == rect.Size)
                    return screen;

                int area = intersection.Width * intersection.Height;

                if ( area != 0 &&
                    mustMeetCriteriaExists &&
                    0 > indexOfPriortScreen &&
                    screenBounds.Contains(mustContainRect) )
                {
                    size = area;
                    secondaryScreen = screen;
                    indexOfPriortScreen = i;
                }

                if (area > size)
                {
                    size = area;
                    secondaryScreen = screen;
                }
            }

            if (secondaryScreen != null)
                return secondaryScreen;

            // if no intersection we need to consider which screen is closest
            Point screenCenter = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
            int smallestDistance = int.MaxValue;
            Screen boundedScreen = null;

            for (int i = 0; i < screens.Length; i++)
            {
                Screen screen = screens[i];
                Rectangle bounds = screen.Bounds;

                Point boundsCenter = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);

                //Manhattan distance
                int distance = Math.Abs(screenCenter.X - boundsCenter.X) + Math.Abs(screenCenter.Y - boundsCenter.Y);
                if (distance < smallestDistance)
                {
                    smallestDistance = distance;
                    boundedScreen = screen;
                }
            }
            if (boundedScreen != null)
                return boundedScreen;

            return Screen.PrimaryScreen;
        }
        #endregion //ScreenFromRectangle

        #region ScreenFromPoint
        /// <summary>
        /// Retrieves the Screen that contains or is closest to the specified point.
        /// </summary>
        /// <param name="point">Input point.</param>
        /// <returns>The screen that contains or is closest to the point.</returns>
        public static Screen ScreenFromPoint(Point point)
        {
            Screen[] screens = Screen.AllScreens;

            foreach (Screen screen in screens)
            {
                Rectangle screenBounds = screen.Bounds;

                if (screenBounds.Contains(point))
                    return screen;
            }

            double? smallestDistance = null;
            Screen boundedScreen = null;

            foreach (Screen screen in screens)
            {
                Rectangle bounds = screen.Bounds;

                //Determine which screen is closest (as the crow flys)
                Point boundsCenter = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);

                double distance = GetDistance(point, boundsCenter);
                if (smallestDistance == null || distance < smallestDistance)
                {
                    smallestDistance = distance;
                    boundedScreen = screen;
                }
            }

            if (boundedScreen != null)
                return boundedScreen;

            return Screen.PrimaryScreen;
        }
        #endregion //ScreenFromPoint

        #region GetDistance

        /// <summary>
        /// Returns the distance between two points using the distance formula
        /// </summary>
        /// <param name="pointA">The first point.</param>
        /// <param name="pointB">The second point.</param>
        /// <returns>The distance between the points.</returns>
        public static double GetDistance(Point pointA, Point pointB)
        {
            int dX = Math.Abs(pointA.X - pointB.X);
            int dY = Math.Abs(pointA.Y - pointB.Y);
            return Math.Sqrt(dX * dX + dY * dY);
        }
        #endregion //GetDistance

        #region SortMerge

        /// <summary>
        /// Sorts an <see cref="ArrayList"/>.
        /// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="arrayList">Source object that contains the elements to be sorted for the current instance.</param>
        /// <param name="comparer">Specifies the object to use when comparing items.</param>
		/// <exception cref="ArgumentNullException">
		/// If any of the parameters is null.
		/// </exception>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
		public static void SortMerge(ArrayList arrayList, IComparer comparer)
        {
            if (arrayList == null)
                throw new ArgumentNullException("arrayList");

            if (comparer == null)
                throw new ArgumentNullException("comparer");
            
            object[] arr = arrayList.ToArray();
            SortMerge(arr, null, comparer);
            arrayList.Clear();
            arrayList.AddRange(arr);
        }

        /// <summary>
        /// Sorts an array of objects.
		/// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="arr">An one dimensional <see cref="Array"/> to sort.</param>
        /// <param name="comparer">
        /// A <see cref="IComparer"/> that determines how the elements in the array should be compared.
        /// </param>
        public static void SortMerge(object[] arr, IComparer comparer)
        {
            SortMerge(arr, null, comparer);
        }

        /// <summary>
        /// Sorts an array of objects. You must provide an additional array that will be used as a temp storage when sorting
        /// the input array.
		/// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="arr">An one dimensional <see cref="Array"/> to sort.</param>
        /// <param name="tmpArr">
        /// An additional array of the same length as <paramref name="arr"/> that will be used as a temp storage when sorting
        /// the input <paramref name="arr"/>.
        /// </param>
        /// <param name="comparer">
        /// Specifies the object to use when comparing items.
        /// </param>
        public static void SortMerge(object[] arr, object[] tmpArr, IComparer comparer)
        {
			Utilities.SortMerge(arr, tmpArr, comparer, 0, arr.Length - 1);
        }

		/// <summary>
		/// Sorts an array of objects.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="arr">Array of objects to sort.</param>
		/// <param name="tmpArr">
		/// An additional array of the same length as <paramref name="arr"/> that will be used as a temp storage when sorting
		/// the input <paramref name="arr"/>.
		/// </param>
		/// <param name="comparer">
		/// Specifies the object to use when comparing items.
		/// </param>
		/// <param name="si">Start index.</param>
		/// <param name="ei">End index.</param>
		/// <exception cref="ArgumentNullException">
		/// If <paramref name="arr"/> or <paramref name="comparer" /> are null.
		/// </exception>
		/// <remarks>Only the elements from <paramref name="si"/> through <paramref name="ei"/> (inclusive) are sorted;
		/// all other elements are left untouched.</remarks>
		[SuppressMessage("Microsoft.Design",
			"CA1062:Validate arguments of public methods", MessageId = "0")]
		public static void SortMerge(object[] arr, object[] tmpArr, IComparer comparer, int si, int ei)
        {
			if (arr == null)
				throw new ArgumentNullException("arr");

			if (comparer == null)
				throw new ArgumentNullException("comparer");

			if (tmpArr == null)
				tmpArr = (object[])arr.Clone();
			else
				Array.Copy(arr, tmpArr, arr.Length);

			Utilities.SortMergeHelper<object>(arr, tmpArr, new ComparerWrapper<object>(comparer), si, ei);
        }

		/// <summary>
		/// Sorts a generic list.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <typeparam name="T">Type of values in the <paramref name="list"/>.</typeparam>
		/// <param name="list">List to sort.</param>
		/// <param name="comparer">
		/// Specifies the object to use when comparing items.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// If either <paramref name="list"/> or <paramref name="comparer" /> are null.
		/// </exception>
		[SuppressMessage("Microsoft.Design",
		    "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static void SortMergeGeneric<T>(List<T> list, IComparer<T> comparer)
		{
			if (list == null)
				throw new ArgumentNullException("list");

			if (comparer == null)
				throw new ArgumentNullException("comparer");

			T[] arr = list.ToArray();
			Utilities.SortMergeGeneric<T>(arr, null, comparer);
			list.Clear();
			list.AddRange(arr);
		}

		/// <summary>
		/// Sorts an array of objects.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <typeparam name="T">Type of values in the <paramref name="arr"/> array.</typeparam>
		/// <param name="arr">Array of objects to sort.</param>
		/// <param name="comparer" >Comparer with a sort implementation to use when sorting.</param>
		/// <exception cref="ArgumentNullException">
		/// If either <paramref name="arr"/> or <paramref name="comparer" /> are null.
		/// </exception>
		public static void SortMergeGeneric<T>(T[] arr, IComparer<T> comparer)
		{
			Utilities.SortMergeGeneric<T>(arr, null, comparer);
		}

		/// <summary>
		/// Sorts an array of objects. 
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <typeparam name="T">Type of values in the <paramref name="arr"/> array.</typeparam>
		/// <param name="arr">Array of objects to sort.</param>
		/// <param name="tmpArr">
		/// An additional array of the same length as <paramref name="arr"/> that will be used as a temp storage when sorting
		/// the input <paramref name="arr"/>.
		/// </param>
		/// <param name="comparer" >Comparer with a sort implementation to use when sorting.</param>
		/// <exception cref="ArgumentNullException">
		/// If either <paramref name="arr"/> or <paramref name="comparer" /> are null.
		/// </exception>
		[SuppressMessage("Microsoft.Design",
		    "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static void SortMergeGeneric<T>(T[] arr, T[] tmpArr, IComparer<T> comparer)
		{
			Utilities.SortMergeGeneric<T>(arr, tmpArr, comparer, 0, arr.Length - 1);
		}

		/// <summary>
		/// Sorts an array elements in the range specified by <paramref name="si"/> and <paramref name="ei"/>.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <typeparam name="T">Type of values in the <paramref name="arr"/> array.</typeparam>
		/// <param name="arr">Array of objects to sort.</param>
		/// <param name="tmpArr">
		/// An additional array of the same length as <paramref name="arr"/> that will be used as a temp storage when sorting
		/// the input <paramref name="arr"/>.
		/// </param>
		/// <param name="comparer" >Comparer with a sort implementation to use when sorting.</param>
		/// <param name="si">Start index.</param>
		/// <param name="ei">End index.</param>
		/// <exception cref="ArgumentNullException">
		/// If <paramref name="arr"/> or <paramref name="comparer" /> are null.
		/// </exception>
		/// <remarks>Only the elements from <paramref name="si"/> through <paramref name="ei"/> (inclusive) are sorted;
		/// all other elements are left untouched.</remarks>
		[SuppressMessage("Microsoft.Design",
		    "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static void SortMergeGeneric<T>(T[] arr, T[] tmpArr, IComparer<T> comparer, int si, int ei)
		{
			if (arr == null)
				throw new ArgumentNullException("arr");

			if (comparer == null)
				throw new ArgumentNullException("comparer");

			if (tmpArr == null)
				tmpArr = (T[])arr.Clone();
			else
				Array.Copy(arr, tmpArr, arr.Length);

			Utilities.SortMergeHelper<T>(arr, tmpArr, comparer, si, ei);
		}

		private static void SortMergeHelper<T>(T[] arr, T[] tmpArr, IComparer<T> comparer, int si, int ei)
		{
			// If we have a small partition withing the input array we will do a simple
			// insertion sort on this partition of the input array. The array that
			// is sorted this way is the input array.
			//
			if (ei - si < 6)
			{
				for (int i = 1 + si; i <= ei; i++)
				{
					T currentItem = arr[i];
					int insertAt;
					for (insertAt = i; insertAt > si; insertAt--)
					{
						T prevItem = arr[insertAt - 1];

						if (comparer.Compare(currentItem, prevItem) >= 0)
							break;

						arr[insertAt] = prevItem;
					}

					if (i != insertAt)
						arr[insertAt] = currentItem;
				}

				return;
			}

			// Recursively call SortMerge on the bottom half of the array and then on
			// the top half. Note that we are sorting from the input array into the 
			// temp array. This way after we are finished with the merge below, the
			// result is located in the input array.
			//
			int mi = (si + ei) / 2;
			Utilities.SortMergeHelper<T>(tmpArr, arr, comparer, si, mi);
			Utilities.SortMergeHelper<T>(tmpArr, arr, comparer, 1 + mi, ei);

			// Now we will merge by merging from both sorted sets of the temp array into the
			// original input array.
			//
			int mi1 = si;
			int mi2 = 1 + mi;
			for (int i = si; i <= ei; i++)
			{
				T item1 = default(T);
				T item2 = default(T);
				if ( mi1 <= mi )
					item1 = tmpArr[mi1];

				if ( mi2 <= ei )
					item2 = tmpArr[mi2];

				// Pull from the first set if comparer says so or there is no item in the
				// second set to compare against. The latter condition is required so we
				// don't pull in more items than what the second set contains.
				//
				if (mi2 > ei || (mi1 <= mi && comparer.Compare(item1, item2) <= 0))
				{
					arr[i] = item1;
					mi1++;
				}
				else
				{
					arr[i] = item2;
					mi2++;
				}
			}
		}
        #endregion //SortMerge

        #region GetInheritanceAttribute method

        /// <summary>
        /// Returns the inheritance attribute the specified component.
        /// </summary>
        /// <param name="component">Provider of the component</param>
        public static InheritanceAttribute GetInheritanceAttribute(Component component)
        {
            try
            {
                AttributeCollection attributes = TypeDescriptor.GetAttributes(component);
                
                if (null != attributes)
                {
                    foreach (Attribute attr in attributes)
                        if (attr is InheritanceAttribute)
                            return attr as InheritanceAttribute;
                }
            }
            catch(SecurityException)
            {
            }

            return null;
        }
        #endregion //GetInheritanceAttribute method

        #region IsActiveFormRelated

        /// <summary>
        /// Returns whether the specified control exists on the current active form.
        /// </summary>
        /// <param name="control">The control that is to be checked.</param>
        /// <returns>True if the specified control exists on the current active form, otherwise false.</returns>
        public static bool IsActiveFormRelated(Control control)
        {
            return Utilities.IsActiveFormRelated(control, false);
        }

        /// <summary>
        /// Returns whether the specified control exists on the current active form.
        /// </summary>
        /// <param name="control">The control that is to be checked.</param>
        /// <param name="checkFocus">Specifies whether to check for the focus of the control. If control doesn't have focus, returns true if checkFocus is false otherwise returns false.</param>
        /// <returns>True if the specified control exists on the current active form, otherwise false.</returns>
        [SuppressMessage("Microsoft.Design",
             "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static bool IsActiveFormRelated(Control control, bool checkFocus)
        {
            if (control == null)
                throw new ArgumentNullException();

            UIPermission uiPerm = new UIPermission(UIPermissionWindow.AllWindows);
            if (Utilities.CanAssert)
                uiPerm.Assert();

            Form form = control.FindForm();

            if (form == null)
            {
                // If the form is null and the control has the focus currently, then 
                // return true.
                //
                if ( checkFocus && null == Form.ActiveForm 
                    && control.ContainsFocus )
                    return true;

                return false;
            }

            while (!form.IsMdiChild && null != form.Parent)
            {
                form = form.Parent.FindForm();

                if (form == null)
                    return false;
            }

            Form af = Form.ActiveForm;
            while (null != af)
            {
                if (af.IsMdiContainer && af.ActiveMdiChild == form)
                    return true;

                if (af == form)
                    return true;

                af = af.Owner;
            }
            CodeAccessPermission.RevertAssert();

            SecurityPermission secPerm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            secPerm.Assert();

            IntPtr handle = NativeWindowMethods.GetForegroundWindowApi();

            if (handle != IntPtr.Zero)
            {
                // -8 is GWL_HWNDPARENT (the owner window)
                for (; IntPtr.Zero != handle; handle = NativeWindowMethods.GetWindowLong(handle, -8))
                {
                    if (control.Handle == handle || form.Handle == handle ||
                         DropDownManager.IsChildControl(control, handle))
                        return true;
                }
            }

            CodeAccessPermission.RevertAssert();

            return false;
        }
        #endregion //IsActiveFormRelated

		#region FindContainedControlByName
		
		/// <summary>
		/// Finds a child control within a UserControl or other container with the specified name.  
		/// Returns null if the control cannot be found.  This method is recursive and looks through all nested containers as well.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="container"><see cref="Control"/> in which to search for the control.</param>
		/// <param name="controlName">Name of the control to find.</param>
		[SuppressMessage("Microsoft.Design",
			"CA1062:Validate arguments of public methods", MessageId = "0")]
		public static Control FindContainedControlByName(Control container, string controlName)
        {
            foreach (Control c in container.Controls)
            {
                if (c.Name.Equals(controlName))
                    return c;

                Control found = FindContainedControlByName(c, controlName);
                if (null != found)
                    return found;
            }

            return null;
        }

		/// <summary>
		/// Finds a child component in a UserControl or other container with the specified name.  
		/// Returns null if the component cannot be found.  This method will also find child controls 
		/// within the container and will recurse through nested containers.
		/// For more information on how Component instances are named and how FindContainedComponentByName
		/// finds the instance, see the Remarks section for <see cref="NamedComponentManager"/>.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="container"><see cref="Control"/> in which to search for the component.</param>
		/// <param name="componentName">Name of the component to find.</param>
		/// <see cref="NamedComponentManager"/>
		[SuppressMessage("Microsoft.Design",
		    "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static Component FindContainedComponentByName(Control container, string componentName)
        {

            Control foundControl = FindContainedControlByName(container, componentName);
            if (null != foundControl)
                return foundControl;

            foreach (Control c in container.Controls)
            {
                Component component = FindContainedComponentByName(c, componentName);
                if (component != null)
                    return component;
            }

            return NamedComponentManager.GetNamedComponent(container, componentName) as Component;
        }
		#endregion //FindContainedControlByName

        #region IsControlOnActiveForm

        /// <summary>
        /// Returns whether the specified control is on the active form.
        /// </summary>
        /// <param name="control">The control that is to be checked.</param>
        /// <returns>True if the specified control is on the active form, otherwise false.</returns>
        public static bool IsControlOnActiveForm(Control control)
        {
            return Utilities.IsControlOnActiveForm(control, false);
        }

        /// <summary>
        /// Returns whether the specified control is on the active form.
        /// </summary>
        /// <param name="control">The control that is to be checked.</param>
        /// <param name="checkFocus">Specifies whether to check for the focus of the control. If control doesn't have focus, returns true if checkFocus is false otherwise returns false.</param>
        /// <returns>True if the specified control is on the active form, otherwise false.</returns>
        [SuppressMessage("Microsoft.Design",
              "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static bool IsControlOnActiveForm(Control control, bool checkFocus)
        {
            try
            {
                UIPermission uiPerm = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    uiPerm.Assert();

                Form form = control.FindForm();

                // Sometimes the form of the control cannot be used to determine the active
                // state (e.g. the control isn't hosted on a form or the form is hosted within
                // another window), so check the window hierarchy directly instead.
                if (form == null || (!form.IsMdiChild && form.IsHandleCreated && IntPtr.Zero != NativeWindowMethods.GetAncestorApi(form.Handle, 1)))
				{
					//If this wasn't able to be found, then the owner control is not based on a form.
					//For such controls (like Acrobat plugin), we cannot determine an active form,
					//but instead have to see if the control is a child.
					
					if ( !control.IsHandleCreated )
					{
						return false;
					}
					
					try
                    {

                        IntPtr hWnd = NativeWindowMethods.GetForegroundWindowApi();
                        IntPtr hWnd2 = control.Handle;
                        Form foreground = Control.FromHandle(hWnd) as Form;

                        //First check to see if the foreground window is an owned window, as that would mean the control is also on the active parent
                        if (foreground != null && foreground is IOwnedForm)
                        {
                            Control parent = ((IOwnedForm)foreground).Owner;
                            while (parent != null && control != null)
                            {
                                if (parent == control)
                                    return true;

                                control = control.Parent;
                            }
                        }

                        //Check other cases (active child forms)
                        while (hWnd2 != IntPtr.Zero)
                        {
                            if (hWnd2 == hWnd)
                                return true;
                            hWnd2 = NativeWindowMethods.GetParentApi(hWnd2);
                        }
                    }
                    catch (SecurityException)
                    {
                    }

                    return false;
                }

                {
                    Form af = Form.ActiveForm;

                    if (af != null)
                    {
                        if (af == form)
                            return true;

                        if (form != null && af == form.MdiParent && af.ActiveMdiChild == form)
                            return true;

                        if (af.IsMdiContainer)
                        {
                            Form activeChild = af.ActiveMdiChild;
                            for ( ; null != form ; form = form.ParentForm )
                            {
                                if ( form.ParentForm == activeChild )
                                    return true;
                            }
                            return false;
                        }
                        // go up the window parent chain till we get to the top or the form
                        for (; null != form; form = form.ParentForm)
                        {
                            if (form.ParentForm == af)
                                return true;
                        }
                    }
                    // if no active form, just check to see if the control is contained
                    else if ( checkFocus && control != null && control.ContainsFocus)
                    {
                        return true;
                    }
                }

            }
            catch (Exception)
            {
            }

            return false;
        }
        #endregion //IsControlOnActiveForm

        #region Message Filter Related
        /// <summary>
        /// Adds a message filter to monitor Windows messages as they are routed through the message pump.
        /// </summary>
        /// <param name="value">The implementation of <see cref="IMessageFilter"/> to install.</param>
        public static void AddMessageFilter(IMessageFilter value)
        {
            if (value == null)
                return;

            Utilities.MessageFilterManager.Instance.AddMessageFilter(value, false);
        }

        /// <summary>
        /// Removes a message filter from the thread's native message pump. This method will do nothing if the
        /// filter could not be found in the message pump.
        /// </summary>
        /// <param name="value">The implementation of <see cref="IMessageFilter"/> to remove.</param>
		public static void RemoveMessageFilter(IMessageFilter value)
        {
			if (value == null)
				return;

            Utilities.MessageFilterManager.Instance.RemoveMessageFilter(value);
        }

        /// <summary>
        /// Forces the thread to always use the native message pump to process messages rather than
        /// the .NET implementation. By default, the .NET 1.0 and 1.1 framework rely on a native
        /// modal loop (such as when a user is resizing or moving a window) to implement filtering
        /// although filtering is exposed as described in the remarks.
        /// </summary>
        /// <remarks>
        /// <para><see cref="AddMessageFilter"/> provides managed access for message filtering, but obtains its capabilities by relying on the .NET message pump implemented by the Application class. This means that during native modal loops for a window (such as resizing) the loop will continue to run without the message filter being available.</para>
		/// <para>This method will switch to a native message pump where the keyboard processing should not be stopped once a native modal loop is started as described above.
        /// This should only be used when the application/control will require it as switching to a native message pump has its own side effects. Namely, 
        /// this method will cause the thread have a message pump installed so the message filter will be available. However, when a native modal loop is
        /// started, any messages delivered to a control on the thread will be ignored (just as they would be) but will not be passed on to the message filter
        /// <seealso cref="AddMessageFilter"/>
        /// </para>
        /// </remarks>
        public static void ForceNativeMessageFilter()
        {
            Utilities.MessageFilterManager.Instance.ForceNativeMessageFilter();
        }

        /// <summary>
        /// Causes the installed message filter to be used when keyboard messages are processed in order to support processing
        /// keys. This must be called when the thread is about to enter a native modal loop such as when a user clicks on the title
        /// bar to move the window and does not wish the underlying .NET application to know the window has entered a modal state.
        /// </summary>
        public static void EnterNativeMessageFilterMode()
        {
            Utilities.MessageFilterManager.Instance.EnterNativeMessageFilterMode();
        }

        /// <summary>
        /// Causes the installed message filter to be used when keyboard messages are processed in order to support processing
        /// keys. This must be invoked only after <see cref="EnterNativeMessageFilterMode"/> has been invoked once the window
        /// is no longer modal and the thread is running normally.
        /// </summary>
        public static void ExitNativeMessageFilterMode()
        {
            Utilities.MessageFilterManager.Instance.ExitNativeMessageFilterMode();
        }

		#endregion // Message Filter Related

		#region GetTimeZones
		/// <summary>
		/// Returns the list of time zones available on the system.
		/// </summary>
		/// <returns>An <see cref="ArrayList"/> of <see cref="TimeZoneInfo"/> objects.</returns>
		public static ArrayList GetTimeZones()
        {
			ArrayList tz;
			try
			{
				tz = GetTimeZonesImpl();

			}
			catch (Exception)
			{
				tz = Utilities.GetTimeZonesFromTable();
			}

			return tz;
        }

		private static ArrayList GetTimeZonesImpl()
        {

			String strTimeZonesNTKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";
			String strTimeZones9XKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Time Zones";
			
			RegistryPermission rp = null;
			
			try
			{
				String strPermission = @"HKEY_LOCAL_MACHINE\" + strTimeZonesNTKey + ";" + @"HKEY_LOCAL_MACHINE\" + strTimeZones9XKey;
			    rp = new RegistryPermission(RegistryPermissionAccess.Read, strPermission);
			    rp.Demand();
            }
			catch
			{
				return GetTimeZonesFromTable();
			}


			RegistryKey key = null;
            key = Registry.LocalMachine.OpenSubKey(strTimeZonesNTKey, false);

            if( key == null)
			{
			    key = Registry.LocalMachine.OpenSubKey(strTimeZones9XKey, false);
			}

            if(key == null)
            {
                return GetTimeZonesFromTable();
            }


            String[] timeZoneIDs = key.GetSubKeyNames();

            if(timeZoneIDs == null)
            {
                return GetTimeZonesFromTable();
            }

		    String timeZoneID = null;
		    RegistryKey timeZoneKey = null;
		    ArrayList timeZones = new ArrayList(timeZoneIDs.Length);


		    for(int i = 0; i < timeZoneIDs.Length; i++)
		    {
                timeZoneID = timeZoneIDs[i];

                if(timeZoneID != null)
                {
                    timeZoneKey = key.OpenSubKey(timeZoneID, false);

                    if(timeZoneKey != null)
                    {

                        String displayName = timeZoneKey.GetValue("Display") as string;
                        String standardName = timeZoneKey.GetValue("Std") as string;
                        String daylightSavingsName = timeZoneKey.GetValue("Dlt") as string;
                        object indexValue = timeZoneKey.GetValue("Index");
                        int index = (indexValue is int)?(int)indexValue:-1;

                        byte[] timeZoneInfoBlock = new byte[44];
						timeZoneInfoBlock = timeZoneKey.GetValue("TZI") as byte[];
                        
						TimeZoneInfo tzInfo = new TimeZoneInfo(displayName, standardName, daylightSavingsName, index, timeZoneInfoBlock);

						RegistryKey dynaKey = null;
						try
						{
							dynaKey = timeZoneKey.OpenSubKey("Dynamic DST");
						}
						catch
						{
						}

						if (dynaKey != null)
							tzInfo.SetDynamicDSTEntries(dynaKey);
						
						timeZones.Add(tzInfo);
                    }
                }
				
            }

			timeZones.Sort();
			return timeZones;
        }

		/// <summary>
		/// Returns a fixed list of time zones not dependent on the registry for windows XP compatibility
		/// </summary>
		/// <returns>An <see cref="ArrayList"/> of <see cref="TimeZoneInfo"/> objects.</returns>
		private static ArrayList GetTimeZonesFromTable()
		{
			ArrayList timeZones = new ArrayList(75);
			

			timeZones.Add(new TimeZoneInfo	(
				720, /*GMTOffset*/
				0,
				-60,
				"(GMT-12:00) International Date Line West", /* displayName */
				"Dateline Standard Time",/* standardName */
				"Dateline Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				0)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				660, /*GMTOffset*/
				0,
				-60,
				"(GMT-11:00) Midway Island, Samoa", /* displayName */
				"Samoa Standard Time",/* standardName */
				"Samoa Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				1)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				600, /*GMTOffset*/
				0,
				-60,
				"(GMT-10:00) Hawaii", /* displayName */
				"Hawaiian Standard Time",/* standardName */
				"Hawaiian Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				2)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				540, /*GMTOffset*/
				0,
				-60,
				"(GMT-09:00) Alaska", /* displayName */
				"Alaskan Standard Time",/* standardName */
				"Alaskan Daylight Time",/* daylightName */
				new DateTime(2007,11, 4,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,11,2,0,0,0), /* endDaylightTimeService */
				3)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				480, /*GMTOffset*/
				0,
				-60,
				"(GMT-08:00) Pacific Time (US & Canada)", /* displayName */
				"Pacific Standard Time",/* standardName */
				"Pacific Daylight Time",/* daylightName */
				new DateTime(2007,11, 4,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,11,2,0,0,0), /* endDaylightTimeService */
				4)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				480, /*GMTOffset*/
				0,
				-60,
				"(GMT-08:00) Tijuana, Baja California", /* displayName */
				"Pacific Standard Time (Mexico)",/* standardName */
				"Pacific Daylight Time (Mexico)",/* daylightName */
				new DateTime(2007,10,28,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 4, 1,2,0,0,0), /* endDaylightTimeService */
				-2147483579)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				420, /*GMTOffset*/
				0,
				-60,
				"(GMT-07:00) Arizona", /* displayName */
				"US Mountain Standard Time",/* standardName */
				"US Mountain Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				15)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				420, /*GMTOffset*/
				0,
				-60,
				"(GMT-07:00) Chihuahua, La Paz, Mazatlan - New", /* displayName */
				"Mountain Standard Time (Mexico)",/* standardName */
				"Mountain Daylight Time (Mexico)",/* daylightName */
				new DateTime(2007,10,28,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 4, 1,2,0,0,0), /* endDaylightTimeService */
				-2147483580)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				420, /*GMTOffset*/
				0,
				-60,
				"(GMT-07:00) Chihuahua, La Paz, Mazatlan - Old", /* displayName */
				"Mexico Standard Time 2",/* standardName */
				"Mexico Daylight Time 2",/* daylightName */
				new DateTime(2007,10,28,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 4, 1,2,0,0,0), /* endDaylightTimeService */
				13)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				420, /*GMTOffset*/
				0,
				-60,
				"(GMT-07:00) Mountain Time (US & Canada)", /* displayName */
				"Mountain Standard Time",/* standardName */
				"Mountain Daylight Time",/* daylightName */
				new DateTime(2007,11, 4,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,11,2,0,0,0), /* endDaylightTimeService */
				10)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				360, /*GMTOffset*/
				0,
				-60,
				"(GMT-06:00) Central America", /* displayName */
				"Central America Standard Time",/* standardName */
				"Central America Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				33)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				360, /*GMTOffset*/
				0,
				-60,
				"(GMT-06:00) Central Time (US & Canada)", /* displayName */
				"Central Standard Time",/* standardName */
				"Central Daylight Time",/* daylightName */
				new DateTime(2007,11, 4,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,11,2,0,0,0), /* endDaylightTimeService */
				20)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				360, /*GMTOffset*/
				0,
				-60,
				"(GMT-06:00) Guadalajara, Mexico City, Monterrey - New", /* displayName */
				"Central Standard Time (Mexico)",/* standardName */
				"Central Daylight Time (Mexico)",/* daylightName */
				new DateTime(2007,10,28,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 4, 1,2,0,0,0), /* endDaylightTimeService */
				-2147483581)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				360, /*GMTOffset*/
				0,
				-60,
				"(GMT-06:00) Guadalajara, Mexico City, Monterrey - Old", /* displayName */
				"Mexico Standard Time",/* standardName */
				"Mexico Daylight Time",/* daylightName */
				new DateTime(2007,10,28,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 4, 1,2,0,0,0), /* endDaylightTimeService */
				30)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				360, /*GMTOffset*/
				0,
				-60,
				"(GMT-06:00) Saskatchewan", /* displayName */
				"Canada Central Standard Time",/* standardName */
				"Canada Central Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				25)); /*idNumber*/

			timeZones.Add(new TimeZoneInfo	(
				300, /*GMTOffset*/
				0,
				-60,
				"(GMT-05:00) Bogota, Lima, Quito, Rio Branco", /* displayName */
				"SA Pacific Standard Time",/* standardName */
				"SA Pacific Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				45)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				300, /*GMTOffset*/
				0,
				-60,
				"(GMT-05:00) Eastern Time (US & Canada)", /* displayName */
				"Eastern Standard Time",/* standardName */
				"Eastern Daylight Time",/* daylightName */
				new DateTime(2007,11, 4,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,11,2,0,0,0), /* endDaylightTimeService */
				35)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				300, /*GMTOffset*/
				0,
				-60,
				"(GMT-05:00) Indiana (East)", /* displayName */
				"US Eastern Standard Time",/* standardName */
				"US Eastern Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				40)); /*idNumber*/

			timeZones.Add(new TimeZoneInfo	(
				240, /*GMTOffset*/
				0,
				-60,
				"(GMT-04:00) Atlantic Time (Canada)", /* displayName */
				"Atlantic Standard Time",/* standardName */
				"Atlantic Daylight Time",/* daylightName */
				new DateTime(2007,11, 4,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,11,2,0,0,0), /* endDaylightTimeService */
				50)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				240, /*GMTOffset*/
				0,
				-60,
				"(GMT-04:00) Caracas, La Paz", /* displayName */
				"SA Western Standard Time",/* standardName */
				"SA Western Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				55)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				240, /*GMTOffset*/
				0,
				-60,
				"(GMT-04:00) Manaus", /* displayName */
				"Central Brazilian Standard Time",/* standardName */
				"Central Brazilian Daylight Time",/* daylightName */
				new DateTime(2007, 2,25,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,11, 4,2,0,0,0), /* endDaylightTimeService */
				-2147483576)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				240, /*GMTOffset*/
				0,
				-60,
				"(GMT-04:00) Santiago", /* displayName */
				"Pacific SA Standard Time",/* standardName */
				"Pacific SA Daylight Time",/* daylightName */
				new DateTime(2007,3,10,23,59,59,0),/* startDaylightTimService */ 
				new DateTime(2007,10,13,23,59,59,0), /* endDaylightTimeService */
				56)); /*idNumber*/

			timeZones.Add(new TimeZoneInfo	(
				210, /*GMTOffset*/
				0,
				-60,
				"(GMT-03:30) Newfoundland", /* displayName */
				"Newfoundland Standard Time",/* standardName */
				"Newfoundland Daylight Time",/* daylightName */
				new DateTime(2007,10,28,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 4, 1,2,0,0,0), /* endDaylightTimeService */
				60)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				180, /*GMTOffset*/
				0,
				-60,
				"(GMT-03:00) Brasilia", /* displayName */
				"E. South America Standard Time",/* standardName */
				"E. South America Daylight Time",/* daylightName */
				new DateTime(2007, 2,25,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,11, 4,2,0,0,0), /* endDaylightTimeService */
				65)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				180, /*GMTOffset*/
				0,
				-60,
				"(GMT-03:00) Buenos Aires, Georgetown", /* displayName */
				"SA Eastern Standard Time",/* standardName */
				"SA Eastern Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				70)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				180, /*GMTOffset*/
				0,
				-60,
				"(GMT-03:00) Greenland", /* displayName */
				"Greenland Standard Time",/* standardName */
				"Greenland Daylight Time",/* daylightName */
				new DateTime(2007,10,28,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 4, 1,2,0,0,0), /* endDaylightTimeService */
				73)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				180, /*GMTOffset*/
				0,
				-60,
				"(GMT-03:00) Montevideo", /* displayName */
				"Montevideo Standard Time",/* standardName */
				"Montevideo Daylight Time",/* daylightName */
				new DateTime(2007, 3,11,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,10, 7,2,0,0,0), /* endDaylightTimeService */
				-2147483575)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				120, /*GMTOffset*/
				0,
				-60,
				"(GMT-02:00) Mid-Atlantic", /* displayName */
				"Mid-Atlantic Standard Time",/* standardName */
				"Mid-Atlantic Daylight Time",/* daylightName */
				new DateTime(2007,9,30,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,3,25,2,0,0,0), /* endDaylightTimeService */
				75)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				60, /*GMTOffset*/
				0,
				-60,
				"(GMT-01:00) Azores", /* displayName */
				"Azores Standard Time",/* standardName */
				"Azores Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,3,25,2,0,0,0), /* endDaylightTimeService */
				80)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				60, /*GMTOffset*/
				0,
				-60,
				"(GMT-01:00) Cape Verde Is.", /* displayName */
				"Cape Verde Standard Time",/* standardName */
				"Cape Verde Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				83)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				0, /*GMTOffset*/
				0,
				-60,
				"(GMT) Casablanca, Monrovia, Reykjavik", /* displayName */
				"Greenwich Standard Time",/* standardName */
				"Greenwich Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				90)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				0, /*GMTOffset*/
				0,
				-60,
				"(GMT) Greenwich Mean Time : Dublin, Edinburgh, Lisbon, London", /* displayName */
				"GMT Standard Time",/* standardName */
				"GMT Daylight Time",/* daylightName */
				new DateTime(2007,10,28,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,1,0,0,0), /* endDaylightTimeService */
				85)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-60, /*GMTOffset*/
				0,
				-60,
				"(GMT+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna", /* displayName */
				"W. Europe Standard Time",/* standardName */
				"W. Europe Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				110)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-60, /*GMTOffset*/
				0,
				-60,
				"(GMT+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague", /* displayName */
				"Central Europe Standard Time",/* standardName */
				"Central Europe Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				95)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-60, /*GMTOffset*/
				0,
				-60,
				"(GMT+01:00) Brussels, Copenhagen, Madrid, Paris", /* displayName */
				"Romance Standard Time",/* standardName */
				"Romance Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				105)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-60, /*GMTOffset*/
				0,
				-60,
				"(GMT+01:00) Sarajevo, Skopje, Warsaw, Zagreb", /* displayName */
				"Central European Standard Time",/* standardName */
				"Central European Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				100)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-60, /*GMTOffset*/
				0,
				-60,
				"(GMT+01:00) West Central Africa", /* displayName */
				"W. Central Africa Standard Time",/* standardName */
				"W. Central Africa Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				113)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				-60,
				"(GMT+02:00) Amman", /* displayName */
				"Jordan Standard Time",/* standardName */
				"Jordan Daylight Time",/* daylightName */
				new DateTime(2007, 9,28,1,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,29,0,0,0,0), /* endDaylightTimeService */
				-2147483582)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				-60,
				"(GMT+02:00) Athens, Bucharest, Istanbul", /* displayName */
				"GTB Standard Time",/* standardName */
				"GTB Daylight Time",/* daylightName */
				new DateTime(2007,10,28,4,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,3,0,0,0), /* endDaylightTimeService */
				130)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				-60,
				"(GMT+02:00) Beirut", /* displayName */
				"Middle East Standard Time",/* standardName */
				"Middle East Daylight Time",/* daylightName */
				new DateTime(2007,10,27,23,59,59,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,0,0,0,0), /* endDaylightTimeService */
				-2147483583)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				-60,
				"(GMT+02:00) Cairo", /* displayName */
				"Egypt Standard Time",/* standardName */
				"Egypt Daylight Time",/* daylightName */
				new DateTime(2007, 9,27,23,59,59,0),/* startDaylightTimService */ 
				new DateTime(2007, 4,26,23,59,59,0), /* endDaylightTimeService */
				120)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				-60,
				"(GMT+02:00) Harare, Pretoria", /* displayName */
				"South Africa Standard Time",/* standardName */
				"South Africa Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				140)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				-60,
				"(GMT+02:00) Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius", /* displayName */
				"FLE Standard Time",/* standardName */
				"FLE Daylight Time",/* daylightName */
				new DateTime(2007,10,28,4,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,3,0,0,0), /* endDaylightTimeService */
				125)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				-60,
				"(GMT+02:00) Jerusalem", /* displayName */
				"Jerusalem Standard Time",/* standardName */
				"Jerusalem Daylight Time",/* daylightName */
				new DateTime(2007, 9,16,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,30,2,0,0,0), /* endDaylightTimeService */
				135)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				-60,
				"(GMT+02:00) Minsk", /* displayName */
				"E. Europe Standard Time",/* standardName */
				"E. Europe Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				115)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-120, /*GMTOffset*/
				0,
				60,
				"(GMT+02:00) Windhoek", /* displayName */
				"Namibia Standard Time",/* standardName */
				"Namibia Daylight Time",/* daylightName */
				new DateTime(2007, 4, 1,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 9, 2,2,0,0,0), /* endDaylightTimeService */
				-2147483578)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-180, /*GMTOffset*/
				0,
				-60,
				"(GMT+03:00) Baghdad", /* displayName */
				"Arabic Standard Time",/* standardName */
				"Arabic Daylight Time",/* daylightName */
				new DateTime(2007,10, 7,4,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 4, 1,3,0,0,0), /* endDaylightTimeService */
				158)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-180, /*GMTOffset*/
				0,
				-60,
				"(GMT+03:00) Kuwait, Riyadh", /* displayName */
				"Arab Standard Time",/* standardName */
				"Arab Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				150)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-180, /*GMTOffset*/
				0,
				-60,
				"(GMT+03:00) Moscow, St. Petersburg, Volgograd", /* displayName */
				"Russian Standard Time",/* standardName */
				"Russian Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				145)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-180, /*GMTOffset*/
				0,
				-60,
				"(GMT+03:00) Nairobi", /* displayName */
				"E. Africa Standard Time",/* standardName */
				"E. Africa Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				155)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-180, /*GMTOffset*/
				0,
				-60,
				"(GMT+03:00) Tbilisi", /* displayName */
				"Georgian Standard Time",/* standardName */
				"Georgian Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				-2147483577)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-210, /*GMTOffset*/
				0,
				-60,
				"(GMT+03:30) Tehran", /* displayName */
				"Iran Standard Time",/* standardName */
				"Iran Daylight Time",/* daylightName */
				new DateTime(2007, 9,25,2,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3, 4,2,0,0,0), /* endDaylightTimeService */
				160)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-240, /*GMTOffset*/
				0,
				-60,
				"(GMT+04:00) Abu Dhabi, Muscat", /* displayName */
				"Arabian Standard Time",/* standardName */
				"Arabian Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				165)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-240, /*GMTOffset*/
				0,
				-60,
				"(GMT+04:00) Baku", /* displayName */
				"Azerbaijan Standard Time",/* standardName */
				"Azerbaijan Daylight Time",/* daylightName */
				new DateTime(2007,10,28,5,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,4,0,0,0), /* endDaylightTimeService */
				-2147483584)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-240, /*GMTOffset*/
				0,
				-60,
				"(GMT+04:00) Yerevan", /* displayName */
				"Caucasus Standard Time",/* standardName */
				"Caucasus Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				170)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-270, /*GMTOffset*/
				0,
				-60,
				"(GMT+04:30) Kabul", /* displayName */
				"Afghanistan Standard Time",/* standardName */
				"Afghanistan Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				175)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-300, /*GMTOffset*/
				0,
				-60,
				"(GMT+05:00) Ekaterinburg", /* displayName */
				"Ekaterinburg Standard Time",/* standardName */
				"Ekaterinburg Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				180)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-300, /*GMTOffset*/
				0,
				-60,
				"(GMT+05:00) Islamabad, Karachi, Tashkent", /* displayName */
				"West Asia Standard Time",/* standardName */
				"West Asia Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				185)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-330, /*GMTOffset*/
				0,
				-60,
				"(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi", /* displayName */
				"India Standard Time",/* standardName */
				"India Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				190)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-330, /*GMTOffset*/
				0,
				-60,
				"(GMT+05:30) Sri Jayawardenepura", /* displayName */
				"Sri Lanka Standard Time",/* standardName */
				"Sri Lanka Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				200)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-345, /*GMTOffset*/
				0,
				-60,
				"(GMT+05:45) Kathmandu", /* displayName */
				"Nepal Standard Time",/* standardName */
				"Nepal Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				193)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-360, /*GMTOffset*/
				0,
				-60,
				"(GMT+06:00) Almaty, Novosibirsk", /* displayName */
				"N. Central Asia Standard Time",/* standardName */
				"N. Central Asia Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				201)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-360, /*GMTOffset*/
				0,
				-60,
				"(GMT+06:00) Astana, Dhaka", /* displayName */
				"Central Asia Standard Time",/* standardName */
				"Central Asia Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				195)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-390, /*GMTOffset*/
				0,
				-60,
				"(GMT+06:30) Yangon (Rangoon)", /* displayName */
				"Myanmar Standard Time",/* standardName */
				"Myanmar Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				203)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-420, /*GMTOffset*/
				0,
				-60,
				"(GMT+07:00) Bangkok, Hanoi, Jakarta", /* displayName */
				"SE Asia Standard Time",/* standardName */
				"SE Asia Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				205)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-420, /*GMTOffset*/
				0,
				-60,
				"(GMT+07:00) Krasnoyarsk", /* displayName */
				"North Asia Standard Time",/* standardName */
				"North Asia Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				207)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-480, /*GMTOffset*/
				0,
				-60,
				"(GMT+08:00) Beijing, Chongqing, Hong Kong, Urumqi", /* displayName */
				"China Standard Time",/* standardName */
				"China Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				210)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-480, /*GMTOffset*/
				0,
				-60,
				"(GMT+08:00) Irkutsk, Ulaan Bataar", /* displayName */
				"North Asia East Standard Time",/* standardName */
				"North Asia East Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				227)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-480, /*GMTOffset*/
				0,
				-60,
				"(GMT+08:00) Kuala Lumpur, Singapore", /* displayName */
				"Malay Peninsula Standard Time",/* standardName */
				"Malay Peninsula Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				215)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-480, /*GMTOffset*/
				0,
				-60,
				"(GMT+08:00) Perth", /* displayName */
				"W. Australia Standard Time",/* standardName */
				"W. Australia Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				225)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-480, /*GMTOffset*/
				0,
				-60,
				"(GMT+08:00) Taipei", /* displayName */
				"Taipei Standard Time",/* standardName */
				"Taipei Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				220)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-540, /*GMTOffset*/
				0,
				-60,
				"(GMT+09:00) Osaka, Sapporo, Tokyo", /* displayName */
				"Tokyo Standard Time",/* standardName */
				"Tokyo Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				235)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-540, /*GMTOffset*/
				0,
				-60,
				"(GMT+09:00) Seoul", /* displayName */
				"Korea Standard Time",/* standardName */
				"Korea Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				230)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-540, /*GMTOffset*/
				0,
				-60,
				"(GMT+09:00) Yakutsk", /* displayName */
				"Yakutsk Standard Time",/* standardName */
				"Yakutsk Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				240)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-570, /*GMTOffset*/
				0,
				-60,
				"(GMT+09:30) Adelaide", /* displayName */
				"Cen. Australia Standard Time",/* standardName */
				"Cen. Australia Daylight Time",/* daylightName */
				new DateTime(2007, 3,25,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,10,28,2,0,0,0), /* endDaylightTimeService */
				250)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-570, /*GMTOffset*/
				0,
				-60,
				"(GMT+09:30) Darwin", /* displayName */
				"AUS Central Standard Time",/* standardName */
				"AUS Central Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				245)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-600, /*GMTOffset*/
				0,
				-60,
				"(GMT+10:00) Brisbane", /* displayName */
				"E. Australia Standard Time",/* standardName */
				"E. Australia Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				260)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-600, /*GMTOffset*/
				0,
				-60,
				"(GMT+10:00) Canberra, Melbourne, Sydney", /* displayName */
				"AUS Eastern Standard Time",/* standardName */
				"AUS Eastern Daylight Time",/* daylightName */
				new DateTime(2007, 3,25,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,10,28,2,0,0,0), /* endDaylightTimeService */
				255)); /*idNumber*/

			timeZones.Add(new TimeZoneInfo	(
				-600, /*GMTOffset*/
				0,
				-60,
				"(GMT+10:00) Guam, Port Moresby", /* displayName */
				"West Pacific Standard Time",/* standardName */
				"West Pacific Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				275)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-600, /*GMTOffset*/
				0,
				-60,
				"(GMT+10:00) Hobart", /* displayName */
				"Tasmania Standard Time",/* standardName */
				"Tasmania Daylight Time",/* daylightName */
				new DateTime(2007, 3,25,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,10, 7,2,0,0,0), /* endDaylightTimeService */
				265)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-600, /*GMTOffset*/
				0,
				-60,
				"(GMT+10:00) Vladivostok", /* displayName */
				"Vladivostok Standard Time",/* standardName */
				"Vladivostok Daylight Time",/* daylightName */
				new DateTime(2007,10,28,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007, 3,25,2,0,0,0), /* endDaylightTimeService */
				270)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-660, /*GMTOffset*/
				0,
				-60,
				"(GMT+11:00) Magadan, Solomon Is., New Caledonia", /* displayName */
				"Central Pacific Standard Time",/* standardName */
				"Central Pacific Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				280)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-720, /*GMTOffset*/
				0,
				-60,
				"(GMT+12:00) Auckland, Wellington", /* displayName */
				"New Zealand Standard Time",/* standardName */
				"New Zealand Daylight Time",/* daylightName */
				new DateTime(2007, 3,18,3,0,0,0),/* startDaylightTimService */ 
				new DateTime(2007,10, 7,2,0,0,0), /* endDaylightTimeService */
				290)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-720, /*GMTOffset*/
				0,
				-60,
				"(GMT+12:00) Fiji, Kamchatka, Marshall Is.", /* displayName */
				"Fiji Standard Time",/* standardName */
				"Fiji Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				285)); /*idNumber*/
			
			timeZones.Add(new TimeZoneInfo	(
				-780, /*GMTOffset*/
				0,
				-60,
				"(GMT+13:00) Nuku'alofa", /* displayName */
				"Tonga Standard Time",/* standardName */
				"Tonga Daylight Time",/* daylightName */
				new DateTime(1,1,1,0,0,0,0),/* startDaylightTimService */ 
				new DateTime(1,1,1,0,0,0,0), /* endDaylightTimeService */
				300)); /*idNumber*/
			
			return timeZones;
		}
		#endregion //GetTimeZones
        
		#region GetFirstMnemonicChar

		/// <summary>
		/// Returns the first mnemonic character contained in the specified string or '\0' if no such character is found.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="text">Text to check.</param>
		/// <returns>The upper case mnemonic character or '\0'.</returns>
		public static char GetFirstMnemonicChar(string text)
		{
			return GetFirstMnemonicChar(text, CultureInfo.CurrentUICulture);
		}

        /// <summary>
        /// Returns the first mnemonic character contained in the specified string or '\0' if no such character is found.
        /// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="text">Text to check.</param>
		/// <param name="culture"><see cref="System.Globalization.CultureInfo"/> to use</param>
        /// <returns>The mnemonic character or '\0'.</returns>
		[SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Char.ToUpper(System.Char)", Justification = "The calling method and CA1305 say to specify a culture. ToUpper(char) is a method (so no further specification required)")]
		public static char GetFirstMnemonicChar(string text, CultureInfo culture)
		{
			if (text == null || text.Length < 1)
				return '\0';

			int index = text.IndexOf('&');

			if (index < 0)
				return '\0';

			for ( int i = index ; i < text.Length - 1; i = index )
			{
				char c = text[i + 1];

				if (Char.IsLetterOrDigit(c))
				{
					if (culture != null)
						return Char.ToUpper(c, culture);
					else
						return c;
				}

				index = text.IndexOf('&', i + 2);
				if ( index <= i )
					break;
			}

			return '\0';
		}
        #endregion //GetFirstMnemonicChar

        #region StripMnemonics
        /// <summary>
        /// Removes all mnemonic characters (identified by the ampersand &amp;) from the supplied string.
        /// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="text">Text to modify</param>
        /// <returns>The input text with any ampersands (&amp;) stripped from it</returns>
		[SuppressMessage("Microsoft.Design",
			"CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Design",
			"RecommendCasingForEnumerations", MessageId = "0")]
		public static string StripMnemonics(string text)
        {
            if ( text == null || text.Length < 1 )
                return text;

            int amp = text.IndexOf('&');
            if ( amp < 0 )
                return text;

            try
            {
                int iPtr = 1;
                int iAmp = amp;

                // Add 1 to the length so we can store an sentinal at the end of the
                // array indicating that the text length has been reached.
                //
                int[] indices = new int[text.Length / 2 + 1];
                indices[0] = amp;           // first ampersand index
                while ( iAmp < text.Length - 2)
                {
                    amp = text.IndexOf('&', iAmp + 2);
                    if (amp <= iAmp)
                        break;

                    indices[iPtr] = amp;
                    iAmp = amp;
                    iPtr++;
                }

                StringBuilder sb = new StringBuilder(text.Length+1);

                for (int i = 0; i < iPtr; i++) 
                {
                    if (i == 0 && indices[i] > 0)
                    {
                        sb.Append(text.Substring(0, indices[i]));
                    }

                    // last '&' is handled differently
                    if (i == iPtr - 1) 
                    {
                        if (indices[i]+1 < text.Length)
                            sb.Append(text.Substring(indices[i] + 1));
                    }
                    else 
                    {
                        sb.Append(text.Substring(indices[i] + 1, indices[i+1] - (1 + indices[i])));
                    }
                }
                text = sb.ToString();
            }
            catch
            {
            }

            return text;
        }
        #endregion //StripMnemonics

        #region GetFirstLineOfString
        /// <summary>
        /// Returns the first line of the specified string.
        /// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="text">String to extract the first line from.</param>
        public static string GetFirstLineOfString( string text )
        {
            if ( null == text || 0 == text.Length )
                return text;

            string[] lines = text.Split( Environment.NewLine.ToCharArray( ), 2 );

            if ( lines.Length > 0 )
                return lines[0];

            return text;
        }
        #endregion //GetFirstLineOfString

        #region CreateSolidBrush
        /// <summary>
        /// (Static) Returns a solid brush based on the specified color
        /// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="color">The Color of the brush</param>
		public static SolidBrush CreateSolidBrush( Color color)
		{
			if (color.IsSystemColor)
				color = Color.FromArgb(color.ToArgb());

			return new SolidBrush(color);
		}
		#endregion //CreateSolidBrush	

		#region CreatePen
		/// <summary>
		/// Returns a <see cref="Pen"/> instance based on the specified color.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="color"><see cref="Color"/> of the returned <see cref="Pen"/>.</param>
		public static Pen CreatePen( Color color )
		{
			if (color.IsSystemColor)
				color = Color.FromArgb(color.ToArgb());

			return new Pen(color);
		}
		#endregion //CreatePen

		#region CreatePen with width
		/// <summary>
		/// Returns a <see cref="Pen"/> instance based on the specified color and width.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="color">Color of the returned <see cref="Pen"/>.</param>
		/// <param name="width">Width of the pen</param>
		public static Pen CreatePen( Color color, float width)
		{
			if (color.IsSystemColor)
				color = Color.FromArgb(color.ToArgb());

			return new Pen(color, width);
		}
		#endregion //CreatePen

		#region GetNonSystemColor
		/// <summary>
		/// Returns the non-system color equivalent of the specified color.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="color"><see cref="Color"/> that is to be checked</param>
		public static Color GetNonSystemColor(Color color) 
		{
			if ( color.IsSystemColor )
				color = Color.FromArgb(color.ToArgb());

			return color;
		}
		#endregion //GetNonSystemColor

        #region GetLocalizedString
		/// <summary>
		/// Returns the localized string for the specified resource name
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="name">The name of the string resource</param>
		public static string GetLocalizedString(string name)
		{
            return SR.GetString(name);
		}
		#endregion //GetLocalizedString

		#region GetTextHeight

		/// <summary>
		/// Returns the top coordinate of a string drawn as a single line (it does not have to be)
		/// assuming the alignment is as specified as if it is first measured with the specified graphics using the specified font and then drawn using the same GDI functions used in DrawUtility instead of the managed versions. This is
		/// helpful when trying to draw directly using the managed versions after text that was drawn with GDI as there may be
		/// differences in the positioning of the text.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="control">The control on which the text is to be drawn.</param>
		/// <param name="alignment">The <see cref="ContentAlignment"/> with which the text is to be aligned</param>
		/// <param name="font">The font for the text to be rendered with.</param>
		/// <exception cref="InvalidOperationException">
		/// If control's handle cannot be created.
		/// </exception>
		/// <returns>The y-coordinate of the text.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public static int GetTextHeight( Control control, ContentAlignment alignment, Font font )
		{
			Rectangle rect = control.ClientRectangle;

			int fontHeightToAscentOffset = 0;
			int fontHeight = 0;
			Graphics graphics = control.CreateGraphics();

			try
			{
				NativeWindowMethods.TextMetric tm = Utilities.GetGDITextMetrics(graphics, font);

				fontHeightToAscentOffset = tm.tmAscent + 1;
				fontHeight = tm.tmHeight;
			}
			finally
			{
				if(graphics != null)
					graphics.Dispose();
			}

			ContentAlignment topFilter = ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight;
			ContentAlignment middleFilter = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;



			if ((alignment & topFilter) != 0)
				return rect.Top + fontHeightToAscentOffset;

			if ((alignment & middleFilter) != 0)
				return rect.Top + rect.Height / 2 - fontHeight/2 + fontHeightToAscentOffset;

			return rect.Bottom - fontHeight + fontHeightToAscentOffset;
		}
		#endregion //GetTextHeight

		#region GetGDIMetrics
		/// <summary>
		/// Returns a text metrics structure for the specified graphics and font.
		/// </summary>
		/// <param name="graphics">Graphics which are to be used to draw the text.</param>
		/// <param name="font">Font for the metrics that should be returned.</param>
		/// <returns>The text metrics.</returns>
		internal static NativeWindowMethods.TextMetric GetGDITextMetrics( Graphics graphics, Font font )
		{
			IntPtr hdc = graphics.GetHdc( );
			

			IntPtr hf = font.ToHfont( );
			IntPtr oldFont = NativeWindowMethods.SelectObject( new HandleRef(graphics, hdc), new HandleRef(font,hf) );
			
			NativeWindowMethods.TextMetric tm = new NativeWindowMethods.TextMetric( );
			NativeWindowMethods.GetTextMetrics( new HandleRef(graphics, hdc), tm);

			NativeWindowMethods.SelectObject( new HandleRef(graphics, hdc), new HandleRef(font,oldFont) );
			graphics.ReleaseHdc( );
			NativeWindowMethods.DeleteObject( hf );

			return tm;
		}
		#endregion //GetGDIMetrics

		#region IsNumericType

		/// <summary>
		/// Indicates whether the specified type is a numeric data type.
		/// </summary>
		/// <param name="type">Type to check.</param>
		/// <returns>True if the data type is one of the following: sbyte, int16, int32, int64, byte, uint16, uint32, uint64, single, double, decimal.</returns>
		public static bool IsNumericType( Type type )
		{
			if ( type.IsPrimitive || type == typeof(decimal) )
			{
				if (type != typeof(bool) && type != typeof(char))
					return true;
			}

			return false;
		}
		#endregion //IsNumericType

		#region IsActiveControl

		/// <summary>
		/// Returns whether the specified control is the active control of its container and of all
		/// ancestor containers.
		/// </summary>
		/// <param name="control">The control that is to be checked.</param>
		/// <returns>True if the control is the active control, otherwise false.</returns>
		public static bool IsActiveControl( Control control )
		{
			if ( control is IContainerControl && ((IContainerControl)control).ActiveControl != null )
				return false;

			IContainerControl cc = control.GetContainerControl();

			if ( null == cc )
				return true;

			return IsActiveControlHelper( control, cc );
		}

		internal static bool IsActiveControlHelper( Control control )
		{
			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPerm.Assert( );

				return Infragistics.Win.Utilities.IsActiveControl( control );
			}
			catch ( SecurityException )
			{
				return false;
			}
		}

		private static bool IsActiveControlHelper( Control control, IContainerControl container )
		{
			if ( container.ActiveControl == control )
			{
				Control cont = container as Control;
				if ( null == cont.Parent )
					return true;

				IContainerControl cc2 = cont.Parent.GetContainerControl();
				if ( null != cc2 )
					return IsActiveControlHelper( cont, cc2 );
			}

			return false;
		}
		#endregion

		#region CreateLargestFont

		/// <summary>
		/// Returns a font that represents the 'largest' font represented by the array of appearances.
		/// <para><b>Requirements:</b>CoreD</para>
		/// </summary>
		/// <param name="appearances"><see cref="AppearanceData"></see> array of appearances</param>
		/// <param name="baseFont"><see cref="Font"/> for the base appearance to be used in resolving the font properties</param>
		/// <returns>An instance of a <see cref="Font"/> object.</returns>
		public static Font CreateLargestFont(AppearanceData[] appearances, Font baseFont)
 		{
			return Utilities.CreateLargestFont(appearances, baseFont, GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Returns a font that represents the 'largest' font represented by the array of appearances.
		/// </summary>
		/// <param name="appearances"><see cref="AppearanceData"></see> array of appearances</param>
		/// <param name="baseFont"><see cref="Font"/> for the base appearance to be used in resolving the font properties</param>
		/// <param name="gdiDrawStringFlags">Flags to be passed to <see cref="Graphics.MeasureString(String, Font)" /></param>
		/// <returns>An instance of a <see cref="Font"/> object.</returns>
		[SuppressMessage("Microsoft.Language", "CSE0002:UseGenericsForUsingLists", Justification="VB Backwards compatibility")]
		public static Font CreateLargestFont(AppearanceData[] appearances, Font baseFont, GdiDrawStringFlags gdiDrawStringFlags)
		{
			if (baseFont == null)
				baseFont = Control.DefaultFont;

			if (appearances == null || appearances.Length == 0)
				return baseFont.Clone() as Font;

			//find all the fonts and add them to the array
			Font[] fonts = new Font[appearances.Length];
			
			int fontCount = 0;

			for(int i = 0; i < appearances.Length; i++)
			{
				AppearanceData appData = appearances[i];

				if (!appData.HavePropertiesBeenSet(AppearancePropFlags.FontData))
					continue;

				// look to see if we already have an appearance with matching font data. If so, 
				// there is no reason to look at it twice so just go to the next item
				//
				bool foundDupe = false;

				for(int j = i + 1; j < appearances.Length; j++)
				{
					AppearanceData appData2 = appearances[j];

					// don't bother with appearances that don't set the font stuff
					if (!appData2.HavePropertiesBeenSet(AppearancePropFlags.FontData))
						continue;

					if ((appData.IsSameFont(ref appData2)))
					{
						foundDupe = true;
						break;
					}
				}

				if (foundDupe)
					continue;

				Font testFont = appData.CreateFont(baseFont);

				if (testFont != null)
				{
					fonts[ fontCount ] = testFont;
					fontCount ++;
				}
			}

			if (fontCount == 0)
				return baseFont.Clone() as Font;

			Font retFont = baseFont;			

			Graphics graphics = DrawUtility.GetCachedGraphics(null);
			
			try
			{
				string measureString = "Wj";
				Size zeroSize = Size.Ceiling(DrawUtility.MeasureString(graphics, measureString, baseFont, gdiDrawStringFlags));
				
				int area = zeroSize.Width * zeroSize.Height;

				for(int i = 0; i < fontCount; i++)
				{
					Font testFont = fonts[i];
					
					Size testSize = Size.Ceiling(DrawUtility.MeasureString(graphics, measureString, testFont, gdiDrawStringFlags));

					int testArea = testSize.Height * testSize.Width;

					if (testArea > area)
					{
						retFont = testFont;
						area = testArea;
					}
				}
			}
			finally
			{
				if (graphics != null)
					DrawUtility.ReleaseCachedGraphics(graphics);

				// dispose all the fonts that are not being returned
				for(int i = fontCount-1; i >= 0; i--)
					if (fonts[i] != retFont && fonts[i] != null)
						fonts[i].Dispose();
			}

			if (retFont == baseFont)
				retFont = baseFont.Clone() as Font;

			return retFont;
		}
		
		#endregion //CreateLargestFont

        #region UserPreferenceChanged Related

        private static void InitUserPreferenceChanged()
        {
            SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
        }

        private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            if (e.Category == UserPreferenceCategory.Desktop)
                return;

            if (e.Category == UserPreferenceCategory.Color)
                Utilities.NeedRefreshHighContrast = true;
        }

        #endregion //UserPreferenceChanged Related
        
        #region CopyToClipboard method

		/// <summary>
		/// Copies the specified data to the system <see cref="Clipboard"/>.
		/// </summary>
		/// <param name="data">Data to copy to the <see cref="Clipboard"/>.</param>
		/// <param name="copy">True to create a copy of the data; false to move the data to the Clipboard.</param>
        /// <remarks>
        /// <p class="note"><b>Note: </b>Callers require unmanaged code permission in order for this method to succeed.</p>
        /// </remarks>
        public static void CopyToClipboard(Object data, Boolean copy)
        {
		    Clipboard.SetDataObject(data, copy);
        }
        #endregion //CopyToClipboard method

		// Helper method to verify that the value provided is a valid enum
		//
		#region VerifyEnumIsValid

		internal static void VerifyEnumIsValid( Enum enumValue, string argumentName)
		{
			Type enumType = enumValue.GetType();
			if (false == System.Enum.IsDefined(enumType, enumValue))
				throw new System.ComponentModel.InvalidEnumArgumentException(argumentName, (int)Enum.ToObject(enumType, enumValue), enumType);
		}
		#endregion //VerifyEnumIsValid

		#region VerifyNonNull

		internal static void VerifyNonNull(object o)
		{
			if (o == null)
				throw new ArgumentNullException();
		}
		#endregion //VerifyNonNull

		#region ShouldSetAppearanceProperty
		internal static bool ShouldSetAppearanceProperty( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags appearanceProperty )
		{
			if ( appearance.HasPropertyBeenSet(appearanceProperty ) )
				return false;

			return (requestedProps & appearanceProperty) == appearanceProperty;
		}
		#endregion //ShouldSetAppearanceProperty

		#region GetUnderlyingType

		/// <summary>
		/// Returns the underlying type of a nullable type or the specified type itself if it is not nullable.
		/// </summary>
		/// <param name="type">The type to evaluate.</param>
		/// <returns>The underlying type, or null if <paramref name="type"/> is null.</returns>
		public static Type GetUnderlyingType(Type type)
		{
			if (type == null)
				return null;

			Type underlyingType = Nullable.GetUnderlyingType(type);
			if (underlyingType != null)
				type = underlyingType;

			return type;
		}
		#endregion //GetUnderlyingType

        #region RemovePreFilterMessageFilter
        
        internal static void RemovePreFilterMessageFilter(IMessageFilter filter)
        {
            Utilities.MessageFilterManager.Instance.RemoveMessageFilter(filter);
        }
        #endregion

        #region AddPreFilterMessageFilter
        internal static void AddPreFilterMessageFilter(IMessageFilter filter)
        {
            Utilities.MessageFilterManager.Instance.AddMessageFilter(filter, true);
        }
        #endregion

		#region IsPressed / IsHotTracked

		/// <summary>
		/// Returns whether the specified button state represents a pressed button.
		/// </summary>
		/// <param name="state">The button state to evaluate.</param>
		/// <returns>True if the mouse is down and over the button.</returns>
		public static bool IsPressed(UIElementButtonState state)
		{
			return (state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver;
		}

		/// <summary>
		/// Returns whether the specified button state represents a hot tracked button.
		/// </summary>
		/// <param name="state">The button state to evaluate.</param>
		/// <returns>True if the mouse is over the button but not pressed.</returns>
		public static bool IsHotTracked(UIElementButtonState state)
		{
			return (state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseOver;
		}
		#endregion //IsPressed / IsHotTracked

		#region IsLineLimit

		internal static bool IsLineLimit(TextTrimming textTrimming)
		{
			switch (textTrimming)
			{
				case TextTrimming.NoneWithLineLimit:
				case TextTrimming.CharacterWithLineLimit:
				case TextTrimming.EllipsisCharacterWithLineLimit:
				case TextTrimming.EllipsisPathWithLineLimit:
				case TextTrimming.EllipsisWordWithLineLimit:
				case TextTrimming.WordWithLineLimit:
					return true;
				default:
					return false;
			}
		}
		#endregion //IsLineLimit

		#region GetPrimaryScreen

		/// <summary>
		/// Returns the primary screen or, if it is not available, the screen closest to the origin.
		/// </summary>
		/// <returns>A <see cref="Screen"/> instance.</returns>
		public static Screen GetPrimaryScreen()
		{
			Screen primaryScreen = Screen.PrimaryScreen;

			if (primaryScreen == null)
				return Utilities.ScreenFromRectangle(Rectangle.Empty);

			return primaryScreen;
		}
		#endregion //GetPrimaryScreen

		#region TextToStringTrimming

		internal static void TextToStringTrimming(TextTrimming textTrimming, ref StringTrimming stringTrimming)
		{
			stringTrimming = Utilities.TextToStringTrimming(textTrimming, stringTrimming);
		}

		internal static StringTrimming TextToStringTrimming(TextTrimming textTrimming, StringTrimming defStringTrimming)
		{
			StringTrimming stringTrimming = defStringTrimming;

			switch (textTrimming)
			{
				case TextTrimming.None:
				case TextTrimming.NoneWithLineLimit:
					stringTrimming = StringTrimming.None;
					break;
				case TextTrimming.Character:
				case TextTrimming.CharacterWithLineLimit:
					stringTrimming = StringTrimming.Character;
					break;
				case TextTrimming.EllipsisCharacter:
				case TextTrimming.EllipsisCharacterWithLineLimit:
					stringTrimming = StringTrimming.EllipsisCharacter;
					break;
				case TextTrimming.EllipsisPath:
				case TextTrimming.EllipsisPathWithLineLimit:
					stringTrimming = StringTrimming.EllipsisPath;
					break;
				case TextTrimming.EllipsisWord:
				case TextTrimming.EllipsisWordWithLineLimit:
					stringTrimming = StringTrimming.EllipsisWord;
					break;
				case TextTrimming.Word:
				case TextTrimming.WordWithLineLimit:
					stringTrimming = StringTrimming.Word;
					break;
			}

			return stringTrimming;
		}
		#endregion //TextToStringTrimming
		
		#region Public Properties

        #region InWinTimerSetEnabled
        /// <summary>
        /// Indicates whether a timer's enabled state is currently being set on this thread.
        /// </summary>
		public static bool InWinTimerSetEnabled
        {
            get { return Utilities.inWinTimerSetEnabled > 0; }
        }
        #endregion //InWinTimerSetEnabled

		#region ResolveControlBackColor (UIRole version)
		
		/// <summary>
		/// Utility method used by controls to determine the color that should be used to clear the control prior to drawing its contents.
		/// </summary>
		/// <param name="role">The <see cref="UIRole"/> that defines the appearance of the control. This may be null if a UIRole isn't used.</param>
		/// <param name="roi">The <see cref="ResolutionOrderInfo"/> that defines the order that the role, appearance and system provide relatively to each other.</param>
		/// <param name="appearance">The <see cref="AppearanceBase"/> that defines the appearance for this control.</param>
		/// <param name="controlBackColor">The <see cref="Control.BackColor"/> for the control.</param>
		/// <returns>The color to be used to clear the control prior to drawing its contents.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static Color ResolveControlBackColor(UIRole role, ResolutionOrderInfo roi, AppearanceBase appearance, System.Drawing.Color controlBackColor)
		{
			AppearanceData data = new AppearanceData();

			// we only care about these properties since we really just need to tell what to 
			// clear the control with
			AppearancePropFlags props = AppearancePropFlags.BackColor |
				AppearancePropFlags.AlphaLevel |
				AppearancePropFlags.BackColorAlpha |
				AppearancePropFlags.BackColor2 |
				AppearancePropFlags.BackGradientStyle;

			if (roi.UseStyleBefore && role != null)
				role.ResolveAppearance(ref data, ref props, RoleState.Normal);

			if (appearance != null && roi.UseControlInfo)
				appearance.MergeData(ref data, ref props);

			if ((props & AppearancePropFlags.BackColor) != 0 && !controlBackColor.IsEmpty)
				props &= ~AppearancePropFlags.BackColor;

			if (roi.UseStyleAfter && role != null)
				role.ResolveAppearance(ref data, ref props, RoleState.Normal);

			return ResolveControlBackColor(ref data, controlBackColor);
		}

		#endregion //ResolveControlBackColor (UIRole version)

		#region ResolveControlBackColor (AppearanceData version)

		/// <summary>
		/// Utility method used by controls to determine the color that should be used to clear the control prior to drawing its contents.
		/// </summary>
		/// <param name="appData">The <see cref="AppearanceData"/> that defines the appearance.</param>
		/// <param name="controlBackColor">The <see cref="Control.BackColor"/> for the control.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static Color ResolveControlBackColor(ref AppearanceData appData, System.Drawing.Color controlBackColor)
		{
			if (appData.BackColorAlpha == Alpha.Transparent)
				return Color.Transparent;

			if (appData.BackColorAlpha != Alpha.Opaque)
			{
				if (appData.AlphaLevel != 0 && appData.AlphaLevel != 255)
					return Color.Transparent;
			}

			if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				return controlBackColor;

			Color color = appData.BackColor;

			if (color.A == 255)
			{
				GradientStyle gradientStyle = appData.BackGradientStyle;
				if (gradientStyle == GradientStyle.Default)
					gradientStyle = GradientStyle.None;

				if (gradientStyle == GradientStyle.None)
					return appData.BackColor;

				Color color2 = appData.BackColor2;
				if (color2.A == 255)
					return appData.BackColor;
			}

			return Color.Transparent;
		}

		#endregion //ResolveControlBackColor (AppearanceData version)

		#region ActiveForm

		internal static Form ActiveForm
		{
			get
			{
				try
				{
					UIPermission uiPerm = new UIPermission(UIPermissionWindow.AllWindows);
					if (Utilities.CanAssert)
						uiPerm.Assert();

					Form activeForm = Form.ActiveForm;

					while (activeForm != null && (activeForm.Disposing || activeForm.IsDisposed))
						activeForm = activeForm.Owner;

					if (activeForm == null || activeForm.Disposing || activeForm.IsDisposed)
						return null;

					return activeForm;
				}
				catch (SecurityException)
				{
					return null;
				}
			}
		}
		#endregion //ActiveForm

		#endregion // Public Properties

		#region Internal Methods

		#region ProcessEvent

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		internal static void ProcessEvent(Control control, ControlUIElementBase.ProcessEvent eventToProcess, EventArgs e)
		{
			if (control.IsDisposed)
				return;

			IControlElementEventProcessor processor = control as IControlElementEventProcessor;
			if (processor == null || !processor.HasControlUIElements)
				return;

			List<WeakReference> elements = processor.ControlUIElements;

			// since we don't place any locks on adding elements or elements disposing
			// we must work on a copy
			WeakReference[] testArray = elements.ToArray();

			for (int i = 0; i < testArray.Length; i++)
			{
				WeakReference weakRef = testArray[i];
				ControlUIElementBase uiElement = GetWeakReferenceTarget(weakRef) as ControlUIElementBase;

				if (uiElement == null)
					continue;

				if ((uiElement.EventsToProcess & eventToProcess) != 0)
				{
					switch (eventToProcess)
					{
						case ControlUIElementBase.ProcessEvent.Click:
							uiElement.ProcessClick(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.Disposed:
							uiElement.ProcessDisposed(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.DoubleClick:
							uiElement.ProcessDoubleClick(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.FontChanged:
							uiElement.ProcessFontChanged(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.GotFocus:
							uiElement.ProcessGotFocus(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.KeyDown:
							uiElement.ProcessKeyDown(e as KeyEventArgs);
							break;
						case ControlUIElementBase.ProcessEvent.LostFocus:
							uiElement.ProcessLostFocus(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.MouseDown:
							uiElement.ProcessMouseDown(control, e as MouseEventArgs);
							break;
						case ControlUIElementBase.ProcessEvent.MouseEnter:
							uiElement.ProcessMouseEnter(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.MouseHover:
							uiElement.ProcessMouseHover(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.MouseLeave:
							uiElement.ProcessMouseLeave(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.MouseMove:
							uiElement.ProcessMouseMove(control, e as MouseEventArgs);
							break;
						case ControlUIElementBase.ProcessEvent.MouseUp:
							uiElement.ProcessMouseUp(control, e as MouseEventArgs);
							break;
						case ControlUIElementBase.ProcessEvent.ParentChanged:
							uiElement.ProcessParentChanged(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.Resize:
							uiElement.ProcessResize(control, e);
							break;
						case ControlUIElementBase.ProcessEvent.VisibleChanged:
							uiElement.ProcessVisibleChanged(control, e);
							break;
					}
				}
			}

			// clean up the any items that have been collected
			for (int i = elements.Count - 1; i >= 0; i--)
			{
				WeakReference weakRef = elements[i];

				if (null == GetWeakReferenceTarget(weakRef))
					elements.RemoveAt(i);
			}

		}
		#endregion //ProcessEvent	

		#region RemoveControlElementFromEventProcessorElements
		internal static void RemoveControlElementFromEventProcessorElements(ControlUIElementBase controlElement, List<WeakReference> controlElements)
		{
			for (int i = controlElements.Count - 1; i >= 0; i--)
			{
				WeakReference weakRef = controlElements[i];

				if (Object.ReferenceEquals(GetWeakReferenceTarget(weakRef), controlElement))
					controlElements.RemoveAt(i);
			}
		}
		#endregion //RemoveControlElementFromEventProcessorElements	
		
		#region GetWeakReferenceTarget
		internal static object GetWeakReferenceTarget(WeakReference weakRef)
		{
			try
			{
				if (weakRef == null || false == weakRef.IsAlive)
					return null;

				return weakRef.Target;
			}
			catch (System.InvalidOperationException)
			{
				return null;
			}
		}
		#endregion //GetWeakReferenceTarget

		#region GetXLParam
		internal static int GetXLParam(IntPtr lParam)
		{
			return (short)((int)lParam << 16 >> 16);
		}
		#endregion //GetXLParam

		#region GetYLParam
		internal static int GetYLParam(IntPtr lParam)
		{
			return (short)((int)lParam >> 16);
		}
		#endregion //GetYLParam

		#region FocusControlWithoutScrollingIntoView

		/// <summary>
		/// Focus the specified control and maintain the current autoscroll offset (if any). This method will set the autoscroll
		/// offset of the specified control to the absolute location of the control realative to the scroll control and then set
		/// the focus back to the same value once the focus has been set.
		/// </summary>
		/// <param name="control">The control with focus</param>
		/// <remarks>
		/// This method can be used to change the focus without having the underlying control/window cause the autoscroll
		/// behavior to scroll the control into view.
		/// </remarks>
		public static void FocusControlWithoutScrollingIntoView( Control control )
		{
			Point autoScrollOffset = control.AutoScrollOffset;
		
			try
			{
				// Calculate the autoscroll offset that keeps the current scroll position of the
				// first auto scrolling parent and assign it before focusing the control so the
				// container does not scroll the control into view.
				//
				Point pt = control.Location;
				Control parent = Utilities.GetParent( control );

				while ( null != parent )
				{
					ScrollableControl sc = parent as ScrollableControl;

					if ( null != sc && sc.AutoScroll )
					{
						Point scrollOffset = Utilities.GetDisplayRectLocationToScrollControlIntoView( sc, control );

						pt = new Point( autoScrollOffset.X + sc.DisplayRectangle.X - scrollOffset.X, autoScrollOffset.Y + sc.DisplayRectangle.Y - scrollOffset.Y );
						break;
					}

					// The autoscroll offset of the control is the absolute location of the control
					// relative to the scrollable control so keep adding the parent's location 
					// until we come to the scrollable control.
					//
					pt.Offset(parent.Location);
				
					parent = Utilities.GetParent( parent );
				}

				control.AutoScrollOffset = pt;
				
				Utilities.FocusControl( control );
			}
			finally
			{
				// reset the autoscroll offset to whatever it was before.
				//
				control.AutoScrollOffset = autoScrollOffset;
			}
		}
		#endregion // FocusControlWithoutScrollingIntoView

        #region DefaultCompare

        /// <summary>
        /// Helper method that compares values. Utilizes the <see cref="IComparable"/> if implemented by the data exposing object.  Also handles comparing of data sources like Int32s, Decimals, Doubles etc.
        /// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="x">Data exposing object 1.</param>
        /// <param name="y">Data exposing object 2.</param>
        /// <param name="caseInSensitive">If true then string compare is case insensitive.</param>
        /// <returns>Returns an integer indicative of the comparison. Returns 0 if x == y, -1 if x &lt; y, 1 if x &gt; y.</returns>
        public static int DefaultCompare(object x, object y, bool caseInSensitive )
        {
            return DefaultCompare(x, y, false, caseInSensitive);
        }
        #region DefaultCompare (with duringSort)
        /// <summary>
        /// Helper method that compares values. Utilizes the <see cref="IComparable"/> if implemented by the data exposing object.  Also handles comparing of data sources like Int32s, Decimals, Doubles etc.
        /// <para><b>Requirements:</b>CoreD</para>
        /// </summary>
        /// <param name="x">Data exposing object 1.</param>
        /// <param name="y">Data exposing object 2.</param>
        /// <param name="duringSort">If true then we want the result to be based on the string representation of the values.</param>
        /// <param name="caseInSensitive">If true then string compare is case insensitive.</param>
        /// <returns>Returns an integer indicative of the comparison. Returns 0 if x == y, -1 if x &lt; y, 1 if x &gt; y.</returns>
		[SuppressMessage("Microsoft.Design", 
		"CA1062:Validate arguments of public methods", MessageId = "0")]
		public static int DefaultCompare(object x, object y, bool duringSort, bool caseInSensitive)
        {
            if (x == null || x == System.DBNull.Value)
            {
                if (y == null || y == System.DBNull.Value)
                {
					return 0;
                }
                return -1;
            }
            
			if (y == null || y == System.DBNull.Value)            
                return 1;
            
            if (caseInSensitive)
            {
                string xStr = x as string;
                string yStr = y as string;

                if (null != xStr && null != yStr)
                    return string.Compare(xStr, yStr, caseInSensitive, CultureInfo.CurrentCulture);
            }

            if (x is IComparable)
				return ((IComparable)x).CompareTo(y);
            
            if (x.GetType() != y.GetType())
            {
                throw new Exception(String.Format(SR.GetString("LE_Exception_240"), x.GetType(), y.GetType()));
            }

            int compareResult = 0;	
            Type xType = x.GetType();

            // Use reference equality to compare types
            if (typeof(string) == xType)
            {
                compareResult = string.Compare((string)x, (string)y, false, CultureInfo.CurrentCulture);
            }
            else if (typeof(char) == xType)
            {
                if ((char)x < (char)y)
                    compareResult = -1;
                else if ((char)x > (char)y)
                    compareResult = 1;
                
            }
            else if (typeof(int) == xType)
            {
                if ((int)x < (int)y)
                    compareResult = -1;
                else if ((int)x > (int)y)
                    compareResult = 1;
            }
            else if (typeof(uint) == xType)
            {
                if ((uint)x < (uint)y)
                    compareResult = -1;
                else if ((uint)x > (uint)y)
                    compareResult = 1;
            }
            else if (typeof(long) == xType)
            {
                if ((long)x < (long)y)
                    compareResult = -1;
                else if ((long)x > (long)y)
                    compareResult = 1;
            }
            else if (typeof(ulong) == xType)
            {
                if ((ulong)x < (ulong)y)
                    compareResult = -1;
                else if ((ulong)x > (ulong)y)
                    compareResult = 1;
            }
            else if (typeof(short) == xType)
            {
                if ((short)x < (short)y)
                    compareResult = -1;
                else if ((short)x > (short)y)
                    compareResult = 1;
            }
            else if (typeof(ushort) == xType)
            {
                if ((ushort)x < (ushort)y)
                    compareResult = -1;
                else if ((ushort)x > (ushort)y)
                    compareResult = 1;
            }
            else if (typeof(double) == xType)
            {
                if ((double)x < (double)y)
                    compareResult = -1;
                else if ((double)x > (double)y)
                    compareResult = 1;
            }
            else if (typeof(float) == xType)
            {
                if ((float)x < (float)y)
                    compareResult = -1;
                else if ((float)x > (float)y)
                    compareResult = 1;
            }
            else if (typeof(decimal) == xType)
            {
                if ((decimal)x < (decimal)y)
                    compareResult = -1;
                else if ((decimal)x > (decimal)y)
                    compareResult = 1;
            }
            else if (typeof(DateTime) == xType)
            {
				// The comparison operators on DateTime compare the ticks.
				if ( (DateTime)x < (DateTime)y )
					compareResult = -1;
				else if ( (DateTime)x > (DateTime)y )
					compareResult = 1;
            }
            else if (typeof(DayOfWeek) == xType)
            {
                if ((DayOfWeek)x < (DayOfWeek)y)
                    compareResult = -1;
                else if ((DayOfWeek)x > (DayOfWeek)y)
                    compareResult = 1;
            }
            else if (typeof(byte) == xType)
            {
                if ((byte)x < (byte)y)
                    compareResult = -1;
                else if ((byte)x > (byte)y)
                    compareResult = 1;
            }
            else if (typeof(sbyte) == xType)
            {
                if ((sbyte)x < (sbyte)y)
                    compareResult = -1;
                else if ((sbyte)x > (sbyte)y)
                    compareResult = 1;
            }
            else if (typeof(Color) == xType)
            {   
                Color colorX = (Color)x;
                int colorCompareX = colorX.ToArgb();
                Color colorY = (Color)y;
                int colorCompareY = colorY.ToArgb();
                if (colorCompareX < colorCompareY)
                    compareResult = -1;
                else if (colorCompareX > colorCompareY)
                    compareResult = 1;
            }
            else
            {
                if (!duringSort)
                {
                    compareResult = x.Equals(y) ? 0 : -2;
                }
                else
                {
                    // Get the string representation of each of the sort values and then use that
                    string xStr = x.ToString();
                    string yStr = y.ToString();

                    compareResult = string.Compare(xStr, yStr, false, CultureInfo.CurrentCulture);
                }

            }

            return compareResult;
        }
        #endregion
        #endregion //DefaultCompare

        #region IsNullOrEmptyString

        internal static bool IsNullOrEmptyString(string value)
        {
			return String.IsNullOrEmpty(value);
        }

        #endregion IsNullOrEmptyString

		#region FocusControl
		internal static bool FocusControl(Control control)
		{
			try
			{
				UltraControlBase ultraControl = control as UltraControlBase;
				if (ultraControl != null)
					return ultraControl.FocusInternal();

				return control.Focus();
			}
			catch (SecurityException)
			{
				try
				{
					if (control.CanFocus)
					{
						IntPtr handle = control.Handle;
						NativeWindowMethods.SetFocusApi(handle);
					}
				}
				catch
				{
				}
			}

			return control.Focused;
		}
		#endregion //FocusControl

		#region GetParent
		/// <summary>
		/// Returns the parent of the specified control or null if it cannot be obtained.
		/// </summary>
		/// <param name="control">The control whose parent is returned.</param>
		/// <returns>The parent control or null.</returns>
		public static Control GetParent( Control control )
		{
			if ( control == null )
				return null;

			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPerm.Assert( );

				return control.Parent;
			}
			catch (SecurityException)
			{
			}

			return null;
		}
		#endregion // GetParent

		#region GetMdiParent
		internal static Form GetMdiParent( Form form )
		{
			if ( form == null || !form.IsMdiChild )
				return null;

			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPerm.Assert( );

				return form.MdiParent;
			}
			catch ( SecurityException )
			{
			}

			return null;
		}
		#endregion // GetMdiParent

		#region GetOwner
		internal static Form GetOwner( Form form )
		{
			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPerm.Assert( );

				return form.Owner;
			}
			catch ( SecurityException )
			{
				return null;
			}
		}
	
		#endregion // GetOwner

		#region VerifyPermission

		internal static void VerifyPermission(System.Security.IStackWalk permission)
		{
			// First assert, then check
			permission.Assert();
			VerifyPermissionHelper( permission );
		}

		private static void VerifyPermissionHelper( System.Security.IStackWalk permission )
		{
			permission.Demand();
		}

		#endregion // VerifyPermission

		#region ActivateForm
		internal static void ActivateForm( Form form )
		{
			try
			{
				form.Activate();
			}
			catch ( SecurityException )
			{
				if ( form.Visible && form.IsHandleCreated )
				{
					// If mdi child, send the message to the mdi client
					// to activate the window. This will activate the
					// child form and bring it to front.
					//
					if ( form.IsMdiChild )
					{
						MdiClient mdiParent = Utilities.GetParent(form) as MdiClient;
						if ( null != mdiParent )
						{
							try
							{
								// 0x0222 is WM_MDIACTIVATE
								NativeWindowMethods.SendMessageApi( mdiParent.Handle, 0x0222, form.Handle, IntPtr.Zero );
							}
							catch ( SecurityException )
							{
							}
						}
					}
					else
					{
						try
						{
							NativeWindowMethods.SetForegroundWindowApi( form.Handle );
						}
						catch ( SecurityException )
						{
						}
					}
				}
			}
		}
		#endregion // ActivateForm

		#region GetContainerControl
		internal static IContainerControl GetContainerControl( Control control )
		{
			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				uiPerm.Assert( );

				return control.GetContainerControl( );
			}
			catch ( SecurityException )
			{
				return null;
			}
		}
		#endregion // GetContainerControl

		#region ControlFromChildHandle
		internal static Control ControlFromChildHandle( IntPtr handle )
		{
			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPerm.Assert( );

				return Control.FromChildHandle( handle );
			}
			catch ( SecurityException )
			{
				return null;
			}
		}
		#endregion // ControlFromChildHandle

		#region ControlFromHandle
		internal static Control ControlFromHandle( IntPtr handle )
		{
			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPerm.Assert( );

				return Control.FromHandle( handle );
			}
			catch ( SecurityException )
			{
				return null;
			}
		}
		#endregion // ControlFromHandle

		#region FindForm
		internal static Form FindForm( Control control )
		{
			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPerm.Assert( );

				return control.FindForm( );
			}
			catch ( SecurityException )
			{
				return null;
			}
		}
		#endregion // FindForm

		#region GraphicsFromHdc
		internal static Graphics GraphicsFromHdc( IntPtr hdc )
		{
			try
			{
				SecurityPermission secPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					secPerm.Assert( );

				return Graphics.FromHdc( hdc );
			}
			catch ( SecurityException )
			{
				return null;
			}
		}
		#endregion // GraphicsFromHdc

		#region ReleaseGraphicsHdc
		internal static void ReleaseGraphicsHdc( Graphics grfx, IntPtr hdc )
		{
			try
			{
				SecurityPermission secPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					secPerm.Assert( );

				grfx.ReleaseHdc( hdc );
			}
			catch ( SecurityException )
			{
			}
		}
		#endregion // ReleaseGraphicsHdc

		#region SetControlCapture

		internal static void SetControlCapture( Control control, bool capture )
		{
            // If the control is already in the desired capture state, do nothing.
            if (control.Capture == capture)
                return;

			if ( !capture )
			{
				control.Capture = capture;
				return;
			}

			try
			{
				control.Capture = capture;
			}
			catch ( SecurityException )
			{
				try
				{
					if ( control.IsHandleCreated )
						NativeWindowMethods.SetCaptureApi( control.Handle );
				}
				catch ( SecurityException )
				{
				}
			}
		}
		#endregion // SetControlCapture

		#region SetActiveControl

		internal static void SetActiveControl( IContainerControl container, Control activeControl )
		{
			try
			{
				container.ActiveControl = activeControl;
			}
			catch ( SecurityException )
			{
			}
		}
		#endregion // SetActiveControl

		#region DegreesToRadians
		internal static double DegreesToRadians( int degrees )
		{
			return degrees * System.Math.PI / 180;
		} 
		#endregion 

        #region IsHighContrast

        private static bool cachedIsHighContrast = false;
        internal static bool NeedRefreshHighContrast = true;

        /// <summary>
        /// Returns whether the system is using a high contrast color scheme.
        /// </summary>
        public static bool IsHighContrast
        {
            get
            {
                if (Utilities.NeedRefreshHighContrast)
                {
					Utilities.NeedRefreshHighContrast = false;

					Utilities.cachedIsHighContrast =
						SystemInformation.HighContrast ||
						SystemColors.Control.ToArgb() == Color.Black.ToArgb() && SystemColors.ControlText.ToArgb() == Color.White.ToArgb() ||
						SystemColors.Control.ToArgb() == Color.White.ToArgb() && SystemColors.ControlText.ToArgb() == Color.Black.ToArgb();
                }

                return Utilities.cachedIsHighContrast;
            }
        }
        #endregion //IsHighContrast

        #region SetFocusToOwnerIfActive
        /// <summary>
        /// Focuses ownerControl if childControl is active.
        /// </summary>
        /// <param name="ownerControl">The control to focus.</param>
        /// <param name="childControl">The control whose active state is checked.</param>
        internal static void SetFocusToOwnerIfActive( Control ownerControl, Control childControl )
        {
			if (childControl == null)
				return;

			Utilities.SetFocusToOwnerIfActive( ownerControl, childControl, Utilities.IsActiveControlHelper( childControl ) );
        }

        internal static void SetFocusToOwnerIfActive( Control ownerControl, Control childControl, bool isActiveControl )
        {
			if (childControl == null)
				return;

			if ( null != ownerControl && !ownerControl.Disposing && !ownerControl.IsDisposed )
			{
				Form childControlForm = UltraControlBase.GetParentForm( ownerControl );
				if ( null != childControlForm )
				{
					while ( !childControlForm.IsMdiChild && !childControlForm.TopLevel )
					{
						// Walk up the parent chain until either we find a mdi child or a toplevel
						// form.
						//
						Control containerControlParent = Utilities.GetParent( childControlForm );
						if ( null == containerControlParent )
							break;

						Form cc2Form = UltraControlBase.GetParentForm( containerControlParent );
						if ( null == cc2Form )
							break;

						childControlForm = cc2Form;
					}

					// Focus the owner control while avoiding having it scrolled into view.
					if ( isActiveControl && Utilities.ActiveForm == childControlForm )
						Utilities.FocusControlWithoutScrollingIntoView( ownerControl );
					else if (childControlForm.IsMdiChild && childControlForm.MdiParent == Utilities.ActiveForm && childControlForm.MdiParent.ActiveMdiChild == childControlForm &&
						childControlForm.MdiParent.ActiveControl == childControlForm &&
						isActiveControl)
					{
						Utilities.FocusControlWithoutScrollingIntoView( ownerControl );
					}
				}
				else
				{
					// If the control doesn't contain focus anymore and we are active control
					// take the focus back.
					//
					if ( isActiveControl && childControl.Focused )
						Utilities.FocusControlWithoutScrollingIntoView( ownerControl );
				}
			
            }
        }
        #endregion // SetFocusToOwnerIfActive

        #region ToString
        /// <summary>
        /// Formats the specified value using a registered <see cref="ICustomFormatter"/> or the value's <see cref="IFormattable"/> implementation.
        /// </summary>
        internal static string ToString(object value, string format, IFormatProvider provider, bool ignoreFormatIfEmpty)
        {
            string formattedValue = null;

            if (provider != null)
            {
                ICustomFormatter formatter = provider.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;

                if (formatter != null)
                    formattedValue = formatter.Format(format, value, provider);
            }

            if (formattedValue == null && value is IFormattable)
            {
                if (ignoreFormatIfEmpty == false || Utilities.IsNullOrEmptyString(format) == false)
                    formattedValue = ((IFormattable)value).ToString(format, provider);
            }

            return formattedValue;
        }
        #endregion ToString

        #region ToGenericIList

		internal static IList<T> ToGenericIList<T>(System.Collections.IList list)
		{
			IList<T> genericList = new List<T>(list.Count);
			foreach (T item in list)
				genericList.Add(item);

			return genericList;
		}

        #endregion ToGenericIList

        #region IsFormActive
        /// <summary>
        /// Returns whether the specified form is or has an ancestor that is the active form.
        /// </summary>
        /// <param name="form">The form that is to be checked.</param>
        /// <returns>True if the specified form is or has an ancestor that is the active form, otherwise false.</returns>
        public static bool IsFormActive(Form form)
        {
            try
            {
                UIPermission uiPerm = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    uiPerm.Assert();

                Form activeForm = Form.ActiveForm;

                if (activeForm != null)
                {
                    if (activeForm == form)
                        return true;

                    if (form != null && activeForm == form.MdiParent && activeForm.ActiveMdiChild == form)
                        return true;

                    if (activeForm.Modal == false)
                    {
                        Form currentForm = activeForm.Owner;

                        while (currentForm != null)
                        {
                            if (currentForm == form)
                                return true;

                            currentForm = currentForm.Owner;
                        }
                    }

                    if (activeForm.IsMdiContainer)
                    {
                        Form activeChild = activeForm.ActiveMdiChild;
                        for (; form != null; form = form.ParentForm)
                        {
                            if (form.ParentForm == activeChild)
                                return true;
                        }

                        return false;
                    }
                    // go up the window parent chain till we get to the top or the form
                    for (; form != null; form = form.ParentForm)
                    {
                        if (form.ParentForm == activeForm)
                            return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
        #endregion //IsFormActive

		#region RefreshMessageFilter

        /// <summary>
        /// Refreshes the message filter, ensuring that it is re-applied.
        /// </summary>
		/// <remarks>
		/// If the message filter is currently installed in the application's message pump it is removed
		/// so that it will be re-applied the next time it is needed. This can be used, for example, when
		/// window handles have been recreated.
		/// </remarks>
		public static void RefreshMessageFilter()
		{
			MessageFilterManager.RefreshMessageFilter();
		}
		#endregion //RefreshMessageFilter

		#region GetDisplayRectLocationToScrollControlIntoView
		
		/// <summary>
		/// Returns the display rectangle location of the specified scrollable control that would
		/// bring the specified control into view, taking the auto scroll margin and the control's
		/// <see cref="Control.AutoScrollOffset"/> into account.
		/// </summary>
		/// <param name="autoScrollControl">The scrollable control.</param>
		/// <param name="control">The control to scroll into view.</param>
		/// <returns>The display rectangle location.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static Point GetDisplayRectLocationToScrollControlIntoView( ScrollableControl autoScrollControl, Control control )
		{
			Rectangle displayRectangle = autoScrollControl.DisplayRectangle;
			Rectangle clientRectangle = autoScrollControl.ClientRectangle;
			int x = displayRectangle.X;
			int y = displayRectangle.Y;

			Size resolvedAutoScrollMargin = Utilities.GetResolvedAutoScrollMargin( autoScrollControl );

			Rectangle controlBounds = control.Bounds;


			Control parentControl = Utilities.GetParent( control );

			if ( null != parentControl && parentControl != autoScrollControl )
				controlBounds = autoScrollControl.RectangleToClient(parentControl.RectangleToScreen(controlBounds));

            if (controlBounds.X < resolvedAutoScrollMargin.Width)
            {
                x = displayRectangle.X + resolvedAutoScrollMargin.Width - controlBounds.X;
            }
            else if (controlBounds.Right + resolvedAutoScrollMargin.Width > clientRectangle.Width)
            {
                x = clientRectangle.Width - (controlBounds.Right + resolvedAutoScrollMargin.Width - displayRectangle.X);
                if (controlBounds.X + x - displayRectangle.X < resolvedAutoScrollMargin.Width)
                {
                    x = displayRectangle.X + resolvedAutoScrollMargin.Width - controlBounds.X;
                }
            }
            if (controlBounds.Y < resolvedAutoScrollMargin.Height)
            {
                y = displayRectangle.Y + resolvedAutoScrollMargin.Height - controlBounds.Y;
            }
			else if (controlBounds.Bottom + resolvedAutoScrollMargin.Height > clientRectangle.Height)
            {
                y = clientRectangle.Height - (controlBounds.Bottom + resolvedAutoScrollMargin.Height - displayRectangle.Y);
                if (controlBounds.Y + y - displayRectangle.Y < resolvedAutoScrollMargin.Height)
                {
                    y = displayRectangle.Y + resolvedAutoScrollMargin.Height - controlBounds.Y;
                }
			}

			// The AutoScrollOffset cannot be greater than 0 so adding it compensates for it.
			//
			x += control.AutoScrollOffset.X;
			y += control.AutoScrollOffset.Y;

			return new Point(x, y);
		}
		#endregion //GetDisplayRectLocationToScrollControlIntoView

		#region GetResolvedAutoScrollMargin

		private static Size GetResolvedAutoScrollMargin( ScrollableControl autoScrollControl )
		{
			if ( autoScrollControl.Controls.Count == 0 )
				return Size.Empty;

			// Start off by taking the padding into account.
			Size size = autoScrollControl.AutoScrollMargin;
			size.Height += autoScrollControl.Padding.Bottom;
			size.Width += autoScrollControl.Padding.Right;

			for ( int i = 0; i < autoScrollControl.Controls.Count; i++ )
			{
				Control control = autoScrollControl.Controls[i];
				if ( control != null && control.Visible )
				{
					switch ( control.Dock )
					{
						case DockStyle.Bottom:
						{
							size.Height += control.Size.Height;
							break;
						}

						case DockStyle.Right:
						{
							size.Width += control.Size.Width;
							break;
						}
					}
				}
			}

			return size;
		}
		#endregion // GetResolvedAutoScrollMargin

		#region GetNextCheckState
		/// <summary>
		/// Calculates and returns the next check state in a sequence for given old check state.
		/// </summary>
		/// <param name="checkState">Specifes the old check state for which to calculate next check state.</param>
		/// <param name="supportsIndeterminateState">Specifies whethe the next check state is calculated to include intermediate state in the sequence.</param>
		/// <returns>The next check state.</returns>
		public static CheckState GetNextCheckState( CheckState checkState, bool supportsIndeterminateState )
		{
			if ( supportsIndeterminateState )
			{
				switch ( checkState )
				{
					case CheckState.Unchecked:
						return CheckState.Checked;
					case CheckState.Checked:
						return CheckState.Indeterminate;
					case CheckState.Indeterminate:
						return CheckState.Unchecked;
				}

				return CheckState.Checked;
			}

			return checkState == CheckState.Checked || checkState == CheckState.Indeterminate
				? CheckState.Unchecked : CheckState.Checked;
		}
		#endregion // GetNextCheckState

		#region IsFormOrOwnedFormActive

		/// <summary>
		/// Returns whether the specified form or any of the form(s) that are 'owned' by the form are active.
		/// </summary>
		/// <param name="form">The form that is to be checked.</param>
		/// <param name="associatedForms">Additional forms that count as active forms of <paramref name="form"/>.</param>
		/// <returns>True if the form or one of its associated forms is active, otherwise false.</returns>
		public static bool IsFormOrOwnedFormActive( Form form, IEnumerable associatedForms )
        {
            try
            {
                UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
                if ( Utilities.CanAssert )
                    uiPerm.Assert( );

                Form activeForm = ActiveForm;

                if ( activeForm != null )
                {
                    if ( activeForm == form )
                        return true;

					if ( null != form && activeForm == form.MdiParent && activeForm.ActiveMdiChild == form )
						return true;

					if ( null != associatedForms )
					{
						foreach ( Form f in associatedForms )
						{
							if ( activeForm == f )
								return true;
						}
					}

                    if (activeForm.Modal == false)
                    {
                        Form currentForm = activeForm.Owner;

                        while (currentForm != null)
                        {
                            if (currentForm == form)
                                return true;

							if (currentForm.ActiveMdiChild == form)
                                return true;

                            Form tmp = currentForm.Owner;
                            if (tmp != null)
                                currentForm = tmp;
                            else
                                currentForm = currentForm.MdiParent;
                        }
                    }

                    if ( activeForm.IsMdiContainer )
                    {
                        Form activeChild = activeForm.ActiveMdiChild;
                        for ( ; form != null; form = form.ParentForm )
                        {
                            if ( form.ParentForm == activeChild )
                                return true;
                        }

                        return false;
                    }
                    // go up the window parent chain till we get to the top or the form
                    for ( ; form != null; form = form.ParentForm )
                    {
                        if ( form.ParentForm == activeForm )
                            return true;
                    }
                }
            }
            catch ( Exception )
            {
            }

            return false;
        }
		#endregion // IsFormOrOwnedFormActive
		
        #region IsNullableType

        /// <summary>
        /// (Static) Determines if the type is nullable generic type.
        /// </summary>
        public static bool IsNullableType(Type type)
        {
            if (type == null)
                return false;

            if (type.IsGenericType == false)
                return false;

            type = type.GetGenericTypeDefinition();

            return type == typeof(Nullable<>);
        }
        #endregion //IsNullableType

		#region CorrectActiveControl

		// For mdi child forms, the active control of the form is altered when the control's
		// visible state is changed. Clear it and restore it to the parent of the control later.
		// 
		internal static void CorrectActiveControl( Control control )
		{
			// Don't try to set the active control if the control is disposed
			if (control == null || control.Disposing || control.IsDisposed )
				return;

			// If the control is visible, there's no need to correct the active control.
			// 
			if ( control.Visible )
				return;

			// Only correct the active control for the MdiChild forms.
			// 
			Form form = Utilities.GetContainerControl( control ) as Form;
			if ( null != form && !form.Disposing && !form.IsDisposed && form.IsMdiChild )
			{
				if ( form.ActiveControl == control )
				{
					Control prevActiveControl = Utilities.GetParent( control );
					// Remove it directly setting it on the form's private active control field.
					//
					try
					{
						Utilities.SetActiveControlFieldHelper( form, null, false );

						// Set back the active control to the parent if it's not null. This is done
						// asynchronously so a newly shown child control itself has a chance to set
						// its active control on the form.
						// 
						if ( null != prevActiveControl )
						{
							prevActiveControl.BeginInvoke( 
                                        new SetActiveControlFieldDelegate(SetActiveControlField), 
                                        new Object[] { form, prevActiveControl } );
						}
					}
					catch ( Exception )
					{
						Utilities.SetActiveControl( form, prevActiveControl );
					}
				}
			}
		}

		private delegate void SetActiveControlFieldDelegate( Form form, Control activeControl );
		private static void SetActiveControlField( Form form, Control activeControl )
		{
			try
			{
				Utilities.SetActiveControlFieldHelper( form, activeControl, true );
			}
			catch ( Exception )
			{
			}
		}
		
		private static void SetActiveControlFieldHelper( Form form, Control activeControl, bool checkActiveControlIsNull )
		{
			ReflectionPermission reflectionPerm = new ReflectionPermission( ReflectionPermissionFlag.MemberAccess );
			if ( Utilities.CanAssert )
				reflectionPerm.Assert( );

			FieldInfo activeControlField = typeof( System.Windows.Forms.ContainerControl ).GetField( "activeControl",
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly );

			// Don't overwrite it if something else has set it in the meantime.
			//
			if ( checkActiveControlIsNull && null != activeControlField.GetValue( form ) )
				return;

			activeControlField.SetValue( form, activeControl );
		}
		#endregion // CorrectActiveControl

		#region IsActiveControlInContainer
		internal static bool IsActiveControlInContainer( Control control )
		{
			try
			{
				UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPerm.Assert( );

				return Utilities.IsActiveControlInContainerHelper( control );
			}
			catch ( SecurityException )
			{
				return false;
			}
		}
		
		internal static bool IsActiveControlInContainerHelper( Control control )
		{
			IContainerControl cc = control.GetContainerControl();

			// If the IContainerControl is this control then get its parent's container control
			if (cc == control && control.Parent != null)
				cc = control.Parent.GetContainerControl();

			if ( null == cc )
				return true;

			return IsActiveControlHelper( control, cc );
		}
		#endregion // IsActiveControlInContainer

		#region DragScrollTimerIntervalFromDelta

		/// <summary>
		/// Calculates the interval of a drag scroll timer based on how far the mouse is outside the scroll area.
		/// The interval decreases exponentially from <paramref name="max"/> to <paramref name="min"/> as the delta grows.
		/// </summary>
		/// <param name="delta">Distance of the mouse from the scroll area.</param>
		/// <param name="screenSize">Size of the screen in the scroll direction.</param>
		/// <param name="min">The minimum interval.</param>
		/// <param name="max">The maximum interval.</param>
		/// <returns>The timer interval.</returns>
		public static int DragScrollTimerIntervalFromDelta(int delta, int screenSize, int min, int max)
		{
			min = Math.Abs(min);
			max = Math.Abs(max);
			delta = Math.Abs(delta);

			double range = Math.Log((double)(max / min));
			double ratio = (double)delta / (double)screenSize;
			ratio = Math.Abs(ratio * range);

			int interval = (int)(max / Math.Pow(Math.E, ratio));
			interval = Math.Min(interval, max);
			interval = Math.Max(interval, min);

			return interval;
		}
		#endregion //DragScrollTimerIntervalFromDelta

		#region EnableFormCloseButton

		/// <summary>
		/// Enables or disables the close item of the system menu (and thereby the close button) of the specified window.
		/// </summary>
		/// <param name="window">The window whose close button is changed.</param>
		/// <param name="enabled">True to enable the close button; false to gray it out.</param>
		public static void EnableFormCloseButton(IWin32Window window, bool enabled)
		{
			const int SC_CLOSE = 0xF060;
			const int MF_ENABLED = 0;
			const int MF_GRAYED = 1;

			try
			{
				IntPtr systemMenu = NativeWindowMethods.GetSystemMenuApi(window.Handle, false);
				int flags = enabled ? MF_ENABLED : MF_GRAYED;
				NativeWindowMethods.EnableMenuItemApi(systemMenu, SC_CLOSE, flags);
			}
			catch (SecurityException)
			{
			}
		}
		#endregion //EnableFormCloseButton

		#region Message Filter Related Classes

		[SuppressUnmanagedCodeSecurity]
		private class MessageFilterManager : IMessageFilter
		{
			#region Constants

			private const int PM_REMOVE = 1; 
			private const int PM_NOREMOVE = 0;
 
			#endregion //Constants

			#region Member Variables

			// fields used in native modal loop support
			private bool alwaysUseNativeMessageFilter = false; // forces us to always use the native message filter
			private int nativeFilterRequestCount = 0;

			private LinkedList<IMessageFilter> filters;
			private List<LinkedListNode<IMessageFilter>> cachedNextFilters;

			// each thread has its own message filter manager
			[ThreadStatic]
			private static MessageFilterManager instance;

			private bool hookfailed;
			private NativeWindowMethods.HookProc hookProc;
			private bool usingApplicationFilter;
			private bool usingNativeFilter;
			private IntPtr hookHandle = IntPtr.Zero;

			#endregion //Member Variables

			#region Constructor
			private MessageFilterManager()
			{
				// the finalizer is only needed while a hook is set
				GC.SuppressFinalize(this);
			}

			#endregion //Constructor

            #region Finalizer

            ~MessageFilterManager()
            {
                ReleaseHook();
            }

            #endregion //Finalizer

            #region HookProc

            private IntPtr HookProc(int ncode, IntPtr wParam, IntPtr lParam)
            {
                if (ncode >= 0 && wParam.ToInt64() == PM_REMOVE)
                {
                    try
                    {
                        if (this.ShouldUseApplicationFilter)
                        {
                            IntPtr retValue = NativeWindowMethods.CallNextHookEx(hookHandle, ncode, wParam, lParam);

                            SwitchToApplicationFilter();

                            return retValue;
                        }

                        NativeWindowMethods.MSG msg = (NativeWindowMethods.MSG)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.MSG));

                        Message m = Message.Create(msg.hwnd, msg.message, msg.wParam, msg.lParam);

                        if (((IMessageFilter)this).PreFilterMessage(ref m))
                        {
                            msg.message = 0;
                            Marshal.StructureToPtr(msg, lParam, true);

                            return IntPtr.Zero;
                        }

                        // 0x0002 is WM_DESTROY - release the hook after passing the message on
                        if (m.Msg == 0x0002)
                        {
                            try
                            {
                                return NativeWindowMethods.CallNextHookEx(hookHandle, ncode, wParam, lParam);
                            }
                            finally
                            {
                                ReleaseHook();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // ignore any exceptions thrown here otherwise the custom filter could be removed without us
                        // knowing
                    }

                }

                return NativeWindowMethods.CallNextHookEx(hookHandle, ncode, wParam, lParam);
            }
            #endregion //HookProc

			#region PreFilterMessage

			bool IMessageFilter.PreFilterMessage(ref Message m)
			{
				if (filters != null)
				{
					int index = this.cachedNextFilters.Count;

					// add a node we'll cache the next filter at
					this.cachedNextFilters.Add(null);

					try
					{
						LinkedListNode<IMessageFilter> node = filters.First;

						// if someone removed the the previous, we need to use the cached info
						while (node != null)
						{
							this.cachedNextFilters[index] = node.Next;
							if (node.Value.PreFilterMessage(ref m))
								return true;

							node = this.cachedNextFilters[index];
						}
					}
					catch (Exception e)
					{
						Application.OnThreadException(e);
						return true;
					}
					finally
					{
						// remove the current node 
						this.cachedNextFilters.RemoveAt(index);
					}
				}

				return false;
			}
			#endregion //PreFilterMessage

			#region AddMessageFilter
			internal void AddMessageFilter(IMessageFilter filter, bool isPreFilter)
			{
				if (null == filters)
				{
					this.filters = new LinkedList<IMessageFilter>();
					this.cachedNextFilters = new List<LinkedListNode<IMessageFilter>>();
				}

				if ( isPreFilter )
				{
					this.filters.AddFirst( filter );
				}
				else
				{
					LinkedListNode<IMessageFilter> linkedNode = this.filters.AddLast( filter );

					if (this.cachedNextFilters != null)
						for (int i = 0; i < this.cachedNextFilters.Count; i++)
						{
							LinkedListNode<IMessageFilter> node = this.cachedNextFilters[i];
							if (node == null)
								this.cachedNextFilters[i] = linkedNode;
						}
				}

				if (this.filters.Count == 1)
				{
					if ( this.ShouldUseApplicationFilter )
						SwitchToApplicationFilter();
					else
						SwitchToNativeFilter();
				}
			}
			#endregion //AddMessageFilter

			#region EnterNativeMessageFilterMode

			internal void EnterNativeMessageFilterMode()
			{
				int filterRequestCount = Interlocked.Increment(ref this.nativeFilterRequestCount);

				// if this is not from a nested 'request' and we have already hooked the
				// application, switch to a native filter
				if (filterRequestCount == 1 && this.filters != null && this.filters.Count > 0)
					SwitchToNativeFilter();
			}
			#endregion //EnterNativeMessageFilterMode

            #region ExitNativeMessageFilterMode
            internal void ExitNativeMessageFilterMode()
            {
                int filterRequestCount = Interlocked.Decrement(ref this.nativeFilterRequestCount);

                // if we're done with the last 'modal state request', switch the app back
                // over to the application filter
                if (filterRequestCount == 0 && this.filters != null && this.filters.Count > 0 && this.alwaysUseNativeMessageFilter == false)
                    SwitchToApplicationFilter();
            }
            #endregion //ExitNativeMessageFilterMode

			#region ForceNativeMessageFilter

			internal void ForceNativeMessageFilter()
			{
				this.alwaysUseNativeMessageFilter = true;

				SwitchToNativeFilter();
			}
			#endregion //ForceNativeMessageFilter
            
			#region RemoveMessageFilter
			internal void RemoveMessageFilter( IMessageFilter filter )
			{
				if (this.cachedNextFilters != null)
				{
					LinkedListNode<IMessageFilter> node = filters.Find(filter);

					for (int i = 0; i < this.cachedNextFilters.Count; i++)
					{
						LinkedListNode<IMessageFilter> cachedNode = this.cachedNextFilters[i];

						// if were were in the middle of enumerating this particular node, get the next one to process
						if (cachedNode != null && cachedNode == node)
							this.cachedNextFilters[i] = cachedNode.Next;
					}
				}

				if ( filters != null )
					filters.Remove( filter );

				// remove the native filter if the last filter was removed
				if (filters != null && filters.Count == 0 && this.usingNativeFilter)
					RemoveNativeFilter();
			}
			#endregion //RemoveMessageFilter

			#region RefreshMessageFilter
			internal static void RefreshMessageFilter()
			{
				// only worry about the instance if we ever created it
				if (MessageFilterManager.instance != null)
				{
					// only worry about it if it was filtering
					if (instance.usingApplicationFilter)
					{
						Application.RemoveMessageFilter(instance);
						instance.usingApplicationFilter = false;
					}
				}
			}
			#endregion //RefreshMessageFilter

			#region ReleaseHook

            private void ReleaseHook()
			{
				if (hookfailed || hookHandle == IntPtr.Zero)
					return;

				try
				{
					NativeWindowMethods.UnhookWindowsHookExApi(hookHandle);
					hookHandle = IntPtr.Zero;

					// no need to finalize once the hook has been released
					GC.SuppressFinalize(this);
				}
				catch
				{
				}
			}
			#endregion //ReleaseHook

		    #region SetHook

			private void SetHook()
			{
				if (hookfailed || hookHandle != IntPtr.Zero)
					return;

				try
				{
					// 3 is WH_GETMESSAGE
					hookHandle = NativeWindowMethods.SetWindowsHookExApi(3, hookProc, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi());
					GC.ReRegisterForFinalize(this);
				}
				catch
				{
					this.hookfailed = true;
				}
			}

			#endregion //SetHook

			#region SwitchToApplicationFilter

			private void SwitchToApplicationFilter()
			{
				if (this.usingNativeFilter)
					RemoveNativeFilter();

				// use it if not already in use
				if (!this.usingApplicationFilter)
				{
					Application.AddMessageFilter(this);
					this.usingApplicationFilter = true;
				}
			}
			#endregion //SwitchToApplicationFilter

			#region SwitchToNativeFilter

			private void SwitchToNativeFilter()
			{
				// remove it from the .NET app if we were using it
				if (this.usingApplicationFilter)
				{
					Application.RemoveMessageFilter(this);
					this.usingApplicationFilter = false;
				}

				// use it if not already in use
				if (!this.usingNativeFilter)
					AddNativeFilter();
			}
			#endregion //SwitchToNativeSwitch

			#region ShouldUseApplicationFilter

			private bool ShouldUseApplicationFilter
			{
				get
				{
					// use the application filter if we have not been told to always use the native
					// filter, are not in a native modal loop and the thread runs a message loop
					if (this.alwaysUseNativeMessageFilter == false && 
						this.nativeFilterRequestCount == 0 &&
						Application.MessageLoop == true)
						return true;

					return false;
				}
			}
			#endregion //ShouldUseApplicationFilter

			#region AddNativeFilter

			private void AddNativeFilter()
			{
				this.usingNativeFilter = true;

				if (this.hookProc == null)
					PrepareForHook();

				SetHook();

				// no user32 hook (Mono): the application filter, which Mono runs in every message loop,
				// although it reports no message loop once a modal one has ended
				if (this.hookfailed)
					SwitchToApplicationFilter();
			}
			#endregion //AddNativeFilter

			#region RemoveNativeFilter

			private void RemoveNativeFilter()
			{
				this.usingNativeFilter = false;

				ReleaseHook();
			}
			#endregion //RemoveNativeFilter

			#region PrepareForHook

			private void PrepareForHook()
			{
				// Keep a reference to the delegate so it isn't collected while the native hook is set.
				this.hookProc = new NativeWindowMethods.HookProc(HookProc);

				Application.ApplicationExit += new EventHandler(OnApplicationExit);

				if (AppDomain.CurrentDomain != null)
					AppDomain.CurrentDomain.DomainUnload += new EventHandler(OnAppDomainUnloaded);
			}
			#endregion //PrepareForHook

			#region OnApplicationExit

			private void OnApplicationExit(object sender, EventArgs e)
			{
				Application.ApplicationExit -= new EventHandler(OnApplicationExit);

				if (AppDomain.CurrentDomain != null)
					AppDomain.CurrentDomain.DomainUnload -= new EventHandler(OnAppDomainUnloaded);

				ReleaseHook();
			}
			#endregion //OnApplicationExit

			#region OnAppDomainUnloaded

			private void OnAppDomainUnloaded(object sender, EventArgs e)
			{
				Application.ApplicationExit -= new EventHandler(OnApplicationExit);

				if (sender is AppDomain)
					((AppDomain)sender).DomainUnload -= new EventHandler(OnAppDomainUnloaded);

				ReleaseHook();
			}
            #endregion //OnAppDomainUnloaded

            #region Instance

            internal static MessageFilterManager Instance
            {
                get
                {
                    if (MessageFilterManager.instance == null)
                    {
                        MessageFilterManager.instance = new MessageFilterManager();
                    }

                    return MessageFilterManager.instance;
                }
            }
            #endregion //Instance
        }
		#endregion // Message Filter Related Classes

		#region CanAssert

		[ThreadStatic]
		private static bool? canAssert = null;

		/// <summary>
        /// Indicates whether the assembly can assert permissions (typically
        /// UIPermissionWindow.AllWindows).
        /// </summary>
		public static bool CanAssert
		{
			get
			{
				if ( canAssert == null )
				{
					try
					{
						UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
						uiPermission.Assert( );
						canAssert = true;
					}
					catch ( InvalidOperationException )
					{
						canAssert = false;
					}
					catch ( System.Security.SecurityException )
					{
						canAssert = false;
					}
				}

				return canAssert.Value;
			}
		}
		#endregion CanAssert

		#region IsDataMemberChangeRequired

		/// <summary>
		/// Returns a boolean indicating if it is necessary to set the DataMember for the control/dataSource pair. If the value is false, it indicates that the BindingContext already 
		/// has a currency manager for that dataSource so we will actually get an exception if we set the dataMember to an empty string or a value that is not valid for the dataSource.
		/// </summary>
		/// <param name="control">The control on which we are binding to our data member</param>
		/// <param name="dataSource">The value to be bound to the control.DataSource property</param>
		/// <param name="dataMember">The value to be bound to the control.DataMember property</param>
		public static bool IsDataMemberChangeRequired(Control control, object dataSource, string dataMember)
		{
			// no data member has been specified so it must be set
			if (string.IsNullOrEmpty(dataMember))
				return true;

			// if the control has not yet been created, the BindingContext cannot be used
			// so the DataMember cannot be set yet.
			if (null != control && !control.Created)
				return false;

			//Not all controls have a BindingContext
			if (control.BindingContext == null)
				return false;

			if (dataSource != null)
			{
				System.Windows.Forms.CurrencyManager cm = control.BindingContext[dataSource] as System.Windows.Forms.CurrencyManager;

				// if there is no currency manager associated with the dataSource, there is nothing to set
				if (cm == null)
					return false;

				// check whether the binding context already knows the data member
				try
				{
					if (control.BindingContext[dataSource, dataMember] != null)
						return false;
				}
				catch
				{
				}

				// check whether the data member is a property of the items
				PropertyDescriptorCollection propertyCollection = cm.GetItemProperties();
				if (propertyCollection[dataMember] != null)
					return false;
			}

			return true;
		}
		#endregion //IsDataMemberChangeRequired

		#region HasVisibleMenuStrip

		internal static bool HasVisibleMenuStrip(Form form)
		{
			foreach (Control control in form.Controls)
			{
				if (control is ToolStrip)
					return true;
			}

			return false;
		}
		#endregion HasVisibleMenustrip

		#endregion // Internal Methods
	}
    #endregion //Utilities
}
