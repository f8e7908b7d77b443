// Stand-in for Infinity.Common.StringFunctions (outside code, not on NuGet): only what IScanner calls.
using System;

namespace Infinity.Common
{
    public static class StringFunctions
    {
        /// <summary>
        /// The value of "[Key=value]" in a text such as the program's command line
        /// ("[StockNumber=A123] [Action=Scan]"); the key is matched ignoring case. Empty when the key is absent.
        /// </summary>
        public static string QueryString(string Key, string Text)
        {
            string start = "[" + Key + "=";
            int i = Text.IndexOf(start, StringComparison.OrdinalIgnoreCase);
            if (i < 0)
                return string.Empty;
            i += start.Length;
            int j = Text.IndexOf(']', i);
            return j < 0 ? Text.Substring(i).TrimEnd() : Text.Substring(i, j - i);
        }
    }
}
