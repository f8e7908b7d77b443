// Stand-in for CSLA .NET 1.x's data portal and criteria (outside code that NuGet does not serve).
// It always runs locally: it makes the business object the criteria names and calls its DataPortal_XYZ method
// by reflection.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace CSLA15
{
    /// <summary>Criteria that name the business class they fetch or delete.</summary>
    [Serializable]
    public class CriteriaBase
    {
        public Type ObjectType;

        public CriteriaBase(Type type)
        {
            ObjectType = type;
        }
    }

    public static class DataPortal
    {
        public static object Fetch(object criteria)
        {
            object obj = Create(criteria);
            Call(obj, "DataPortal_Fetch", criteria);
            return obj;
        }

        public static void Delete(object criteria)
        {
            Call(Create(criteria), "DataPortal_Delete", criteria);
        }

        public static object Update(object obj)
        {
            Call(obj, "DataPortal_Update", null);
            return obj;
        }

        private static object Create(object criteria)
        {
            CriteriaBase named = criteria as CriteriaBase;
            Type type = named != null ? named.ObjectType : criteria.GetType().DeclaringType;
            return Activator.CreateInstance(type, true);
        }

        private static void Call(object obj, string methodName, object criteria)
        {
            Type[] parameterTypes = criteria == null ? Type.EmptyTypes : new Type[] { typeof(object) };
            MethodInfo method = obj.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, parameterTypes, null);
            try
            {
                method.Invoke(obj, criteria == null ? null : new object[] { criteria });
            }
            catch (TargetInvocationException ex)
            {
                // hand the caller the exception the business object threw
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }

    public static class Common
    {
        /// <summary>The connection string named prefix + name (e.g. "DB:Security") in the program's connectionStrings,
        /// else in its appSettings; empty when neither holds it.</summary>
        public static string DB(string name, string prefix)
        {
            System.Configuration.ConnectionStringSettings setting = System.Configuration.ConfigurationManager.ConnectionStrings[prefix + name];
            if (setting != null)
            {
                return setting.ConnectionString;
            }
            return System.Configuration.ConfigurationManager.AppSettings[prefix + name] ?? string.Empty;
        }

        /// <summary>The program's appSettings value of name; empty when it has none.</summary>
        public static string AppConfig(string name)
        {
            return System.Configuration.ConfigurationManager.AppSettings[name] ?? string.Empty;
        }
    }
}
