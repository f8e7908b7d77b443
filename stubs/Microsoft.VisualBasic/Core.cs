// Part of the stand-in for Microsoft.VisualBasic.dll (Debian's Mono has none): hands calls on to the netstandard2.0
// build of NuGet's Microsoft.VisualBasic package. That build has this assembly's name, which Mono maps onto this
// assembly whenever it is referenced, so it is loaded from its bytes (kept as a resource here) as a separate assembly.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualBasic.CompilerServices
{
    internal static class Core
    {
        private static readonly Assembly Library = Load();

        private static Assembly Load()
        {
            using (Stream stream = typeof(Core).Assembly.GetManifestResourceStream("Microsoft.VisualBasic.netstandard.dll"))
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return Assembly.Load(bytes.ToArray());
            }
        }

        /// <summary>The package's public static method typeName.methodName whose parameters are those of T.</summary>
        internal static T Method<T>(string typeName, string methodName) where T : Delegate
        {
            Type[] parameterTypes = typeof(T).GetMethod("Invoke").GetParameters().Select(p => p.ParameterType).ToArray();
            MethodInfo method = Library.GetType("Microsoft.VisualBasic.CompilerServices." + typeName, true)
                .GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, null, parameterTypes, null);
            return (T)Delegate.CreateDelegate(typeof(T), method);
        }
    }
}
