// Stand-in for Sys2.Core's Common (outside code that NuGet does not serve):
// the connection strings of the program's databases, read from its configuration file.
using System.Configuration;

namespace Sys2.Core
{
    public static class Common
    {
        /// <summary>The connection string named prefix + name (e.g. "DB:Security") in the program's connectionStrings,
        /// else in its appSettings; empty when neither holds it.</summary>
        public static string DB(string name, string prefix)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[prefix + name];
            if (setting != null)
            {
                return setting.ConnectionString;
            }
            return ConfigurationManager.AppSettings[prefix + name] ?? string.Empty;
        }
    }
}
