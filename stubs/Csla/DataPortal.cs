// Stand-in for CSLA .NET's data portal (outside code that NuGet does not serve).
// It always runs locally: it makes the business object and calls its DataPortal_XYZ method
// by reflection, choosing the overload whose parameter takes the criteria.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Csla.Core;

namespace Csla
{
    /// <summary>
    /// Runs every call in process: it makes the business object and picks the DataPortal_XYZ
    /// overload whose one parameter has the criteria's exact type, else one that accepts it. For
    /// Update it chooses insert, update or delete from the object's state.
    /// </summary>
    public static class DataPortal
    {
        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Create<T>()
        {
            T obj = (T)Activator.CreateInstance(typeof(T), true);
            Call(obj, "DataPortal_Create", null);
            BusinessBase root = obj as BusinessBase;
            if (root != null)
            {
                root.MarkNewByPortal();
            }
            return obj;
        }

        public static T Fetch<T>(object criteria)
        {
            T obj = (T)Activator.CreateInstance(typeof(T), true);
            BusinessBase root = obj as BusinessBase;
            if (root != null)
            {
                root.MarkOldByPortal();
            }
            Call(obj, "DataPortal_Fetch", criteria);
            return obj;
        }

        public static void Delete(object criteria)
        {
            // the criteria class is nested in the business class it deletes
            Type objectType = criteria.GetType().DeclaringType;
            if (objectType == null)
            {
                throw new ArgumentException("Criteria must be nested in its business class", "criteria");
            }
            object obj = Activator.CreateInstance(objectType, true);
            Call(obj, "DataPortal_Delete", criteria);
        }

        /// <summary>
        /// Internal here, while CSLA's DataPortal.Update is public, so code outside this assembly
        /// cannot call it.
        /// </summary>
        internal static T Update<T>(T obj)
        {
            BusinessBase single = obj as BusinessBase;
            if (single == null)
            {
                Call(obj, "DataPortal_Update", null);
                return obj;
            }
            if (single.IsDeleted)
            {
                if (!single.IsNew)
                {
                    Call(obj, "DataPortal_DeleteSelf", null);
                }
                single.MarkNewByPortal();
            }
            else
            {
                Call(obj, single.IsNew ? "DataPortal_Insert" : "DataPortal_Update", null);
                single.MarkOldByPortal();
            }
            return obj;
        }

        private static void Call(object obj, string methodName, object criteria)
        {
            MethodInfo method = FindMethod(obj.GetType(), methodName, criteria);
            if (method == null)
            {
                throw new NotSupportedException(obj.GetType().Name + " has no " + methodName +
                    (criteria == null ? "()" : "(" + criteria.GetType().Name + ")"));
            }
            // CSLA's data portal wraps such failures in DataPortalException; here the caller gets
            // the business object's own exception.
            try
            {
                method.Invoke(obj, method.GetParameters().Length == 0 ? null : new object[] { criteria });
            }
            catch (TargetInvocationException ex)
            {
                // hand the caller the exception the business object threw
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName, object criteria)
        {
            MethodInfo fallback = null;
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(AllInstance | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (criteria == null && ps.Length == 0)
                    {
                        return m;
                    }
                    if (criteria != null && ps.Length == 1)
                    {
                        if (ps[0].ParameterType == criteria.GetType())
                        {
                            return m;
                        }
                        if (fallback == null && ps[0].ParameterType.IsInstanceOfType(criteria))
                        {
                            fallback = m;
                        }
                    }
                }
            }
            return fallback;
        }
    }

    /// <summary>Marks a DataPortal_XYZ method that runs on the client; this stand-in runs every one there.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute
    {
    }
}
