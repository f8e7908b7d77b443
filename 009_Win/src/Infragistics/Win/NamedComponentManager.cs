using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Infragistics.Win
{
    /// <summary>
    /// Provides for the registration of <see cref="INamedComponent"/> instances.
    /// </summary>
    /// <remarks>
    /// <p class="body">This allows the mapping of a <see cref="T:System.Windows.Forms.Control"/> 
    /// and <see cref="T:System.String"/> to an <see cref="INamedComponent"/> instance 
    /// at runtime.</p>
    /// </remarks>
    public class NamedComponentManager
    {
        #region Private Members

        private static List<NamedComponentInfo> namedComponentInfoList;

        private static List<NamedComponentInfo> NamedComponentInfoList
        {
            get
            {
                if (namedComponentInfoList == null)
                {
                    namedComponentInfoList = new List<NamedComponentInfo>();
                }

                return namedComponentInfoList;
            }
        }

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the NamedComponentManager class.
        /// </summary>
        public NamedComponentManager()
        {
        }
        #endregion //Constructor

        #region GetNamedComponent

        /// <summary>
        /// Returns the <see cref="INamedComponent"/> associated with the specified container and name.
        /// </summary>
        /// <param name="container"><see cref="T:System.Windows.Forms.Control"/> serving as container for the NamedComponent</param>
        /// <param name="name">Name of the NamedComponent</param>
        /// <returns>A reference to the <see cref="INamedComponent"/> associated with the specified container and name, or null if 
        /// there is no such NamedComponent.</returns>
        public static INamedComponent GetNamedComponent(Control container, string name)
        {
            INamedComponent result = null;

            if (namedComponentInfoList != null)
            {
                for (int i = namedComponentInfoList.Count - 1; i >= 0; i--)
                {
                    NamedComponentInfo ncInfo = namedComponentInfoList[i];
                    if (!ncInfo.IsStillValid)
                    {
                        namedComponentInfoList.RemoveAt(i);
                        continue;
                    }

                    if (ncInfo.Container == container &&
                        string.Compare(ncInfo.Name, name, false) == 0)
                    {
                        result = ncInfo.Component;
                    }
                }
            }
            
            return result;
        }
        #endregion //GetNamedComponent

        #region RegisterNamedComponent

        /// <summary>
        /// Registers an <see cref="INamedComponent"/> implemented by the developer. This method is intended for use
        /// by developers who have implemented the <see cref="INamedComponent"/> interface for their own custom
        /// objects.
        /// </summary>
        /// <param name="component"><see cref="INamedComponent"/> implemented by the developer</param>
        /// <remarks>
        /// <p class="body">Developers may use the <see cref="RegisterNamedComponent"/> method to register objects which implement
        /// the <see cref="INamedComponent"/> interface. After the objects are registered, they can be referenced by calling the 
        /// <see cref="GetNamedComponent"/> method.</p>
        /// </remarks>
        public static void RegisterNamedComponent(INamedComponent component)
        {
            if (namedComponentInfoList != null)
            {
                for (int i = namedComponentInfoList.Count - 1; i >= 0; i--)
                {
                    NamedComponentInfo ncInfo = namedComponentInfoList[i];
                    if (!ncInfo.IsStillValid || ncInfo.Component == component)
                    {
                        namedComponentInfoList.RemoveAt(i);
                    }
                }
            }

            NamedComponentInfo newNcInfo = new NamedComponentInfo(component);
            NamedComponentInfoList.Add(newNcInfo);
        }
        #endregion //RegisterNamedComponent

        #region UnRegisterNamedComponent

        /// <summary>
        /// Unregisters the specified <see cref="INamedComponent"/>.
        /// </summary>
        /// <param name="component">An object implementing <see cref="INamedComponent"/></param>
        public static void UnRegisterNamedComponent(INamedComponent component)
        {
            if (namedComponentInfoList == null)
                return;

            for (int i = namedComponentInfoList.Count - 1; i >= 0; i--)
            {
                NamedComponentInfo ncInfo = namedComponentInfoList[i];
                if (!ncInfo.IsStillValid || ncInfo.Component == component)
                {
                    namedComponentInfoList.RemoveAt(i);
                }
            }
        }
        #endregion //UnRegisterNamedComponent

        #region VerifyList

        private static void VerifyList()
        {
            if (namedComponentInfoList == null)
                return;

            for (int i = namedComponentInfoList.Count - 1; i >= 0; i--)
            {
                NamedComponentInfo ncInfo = namedComponentInfoList[i];
                if (!ncInfo.IsStillValid)
                {
                    namedComponentInfoList.RemoveAt(i);
                }
            }
        }
        #endregion //VerifyList

        #region NamedComponentInfo Class (nested)

        private class NamedComponentInfo
        {
            private WeakReference container = null;

            private string name;

            private WeakReference component = null;

            public NamedComponentInfo(INamedComponent component)
            {
                Container = component.ContainingControl;
                name = component.Name;
                Component = component;
            }

            public Control Container
            {
                get { return Utilities.GetWeakReferenceTarget(container) as Control; }
                set 
                {
                    if (value == null)
                        throw new ArgumentNullException();

                    container = new WeakReference(value); 
                }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public INamedComponent Component
            {
                get { return Utilities.GetWeakReferenceTarget(component) as INamedComponent; }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException();

                    component = new WeakReference(value);
                }
            }

            public bool IsStillValid
            {
                get { return container == null || component == null ? false : true; }
            }
        }
        #endregion //NamedComponentInfo Class (nested)
    }
}
