// Part of the stand-in for Microsoft.VisualBasic.dll (Debian's Mono has none): the compiler services the parts call.
// Operators, Conversions and ProjectData hand on to NuGet's Microsoft.VisualBasic package (see Core.cs);
// StringType.StrLike and Versioned.IsNumeric, which that package lacks, are written here.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.VisualBasic.CompilerServices
{
    public sealed class Operators
    {
        /// <summary>
        /// Each delegate is bound when the class is first used, so if the package cannot be loaded
        /// or a method is not found, the first call to any member fails with a
        /// TypeInitializationException. The real class has no such lookup and cannot fail this way.
        /// </summary>
        private static readonly Func<string, string, bool, int> compareString = Core.Method<Func<string, string, bool, int>>("Operators", "CompareString");
        private static readonly Func<object, object, object> concatenateObject = Core.Method<Func<object, object, object>>("Operators", "ConcatenateObject");
        private static readonly Func<object, object, object> addObject = Core.Method<Func<object, object, object>>("Operators", "AddObject");
        private static readonly Func<object, object, bool, bool> conditionalCompareObjectEqual = Core.Method<Func<object, object, bool, bool>>("Operators", "ConditionalCompareObjectEqual");
        private static readonly Func<object, object, bool, bool> conditionalCompareObjectNotEqual = Core.Method<Func<object, object, bool, bool>>("Operators", "ConditionalCompareObjectNotEqual");

        private Operators()
        {
        }

        public static int CompareString(string Left, string Right, bool TextCompare)
        {
            return compareString(Left, Right, TextCompare);
        }

        public static object ConcatenateObject(object Left, object Right)
        {
            return concatenateObject(Left, Right);
        }

        public static object AddObject(object Left, object Right)
        {
            return addObject(Left, Right);
        }

        public static bool ConditionalCompareObjectEqual(object Left, object Right, bool TextCompare)
        {
            return conditionalCompareObjectEqual(Left, Right, TextCompare);
        }

        public static bool ConditionalCompareObjectNotEqual(object Left, object Right, bool TextCompare)
        {
            return conditionalCompareObjectNotEqual(Left, Right, TextCompare);
        }
    }

    public sealed class Conversions
    {
        private static readonly Func<object, string> toStringObject = Core.Method<Func<object, string>>("Conversions", "ToString");
        private static readonly Func<int, string> toStringInteger = Core.Method<Func<int, string>>("Conversions", "ToString");
        private static readonly Func<double, string> toStringDouble = Core.Method<Func<double, string>>("Conversions", "ToString");
        private static readonly Func<object, double> toDoubleObject = Core.Method<Func<object, double>>("Conversions", "ToDouble");
        private static readonly Func<string, double> toDoubleString = Core.Method<Func<string, double>>("Conversions", "ToDouble");
        private static readonly Func<object, int> toIntegerObject = Core.Method<Func<object, int>>("Conversions", "ToInteger");
        private static readonly Func<string, int> toIntegerString = Core.Method<Func<string, int>>("Conversions", "ToInteger");
        private static readonly Func<object, byte> toByteObject = Core.Method<Func<object, byte>>("Conversions", "ToByte");
        private static readonly Func<string, bool> toBooleanString = Core.Method<Func<string, bool>>("Conversions", "ToBoolean");

        private Conversions()
        {
        }

        public static string ToString(object Value)
        {
            return toStringObject(Value);
        }

        public static string ToString(int Value)
        {
            return toStringInteger(Value);
        }

        public static string ToString(double Value)
        {
            return toStringDouble(Value);
        }

        public static double ToDouble(object Value)
        {
            return toDoubleObject(Value);
        }

        public static double ToDouble(string Value)
        {
            return toDoubleString(Value);
        }

        public static int ToInteger(object Value)
        {
            return toIntegerObject(Value);
        }

        public static int ToInteger(string Value)
        {
            return toIntegerString(Value);
        }

        public static byte ToByte(object Value)
        {
            return toByteObject(Value);
        }

        public static bool ToBoolean(string Value)
        {
            return toBooleanString(Value);
        }
    }

    public sealed class ProjectData
    {
        private static readonly Action<Exception> setProjectError = Core.Method<Action<Exception>>("ProjectData", "SetProjectError");
        private static readonly Action clearProjectError = Core.Method<Action>("ProjectData", "ClearProjectError");

        private ProjectData()
        {
        }

        public static void SetProjectError(Exception ex)
        {
            setProjectError(ex);
        }

        public static void ClearProjectError()
        {
            clearProjectError();
        }
    }

    public sealed class StringType
    {
        private StringType()
        {
        }

        /// <summary>VB's Like: ? one character, * any run, # one digit, [list] / [!list] one character in / not in the list.</summary>
        public static bool StrLike(string Source, string Pattern, CompareMethod CompareOption)
        {
            StringBuilder regex = new StringBuilder("^");
            string pattern = Pattern ?? string.Empty;
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '?')
                {
                    regex.Append('.');
                }
                else if (c == '*')
                {
                    regex.Append(".*");
                }
                else if (c == '#')
                {
                    regex.Append("[0-9]");
                }
                else if (c == '[')
                {
                    int close = pattern.IndexOf(']', i + 1);
                    if (close < 0)
                    {
                        throw new ArgumentException("Invalid pattern: " + Pattern, "Pattern");
                    }
                    string list = pattern.Substring(i + 1, close - i - 1);
                    bool negate = list.StartsWith("!");
                    if (negate)
                    {
                        list = list.Substring(1);
                    }
                    regex.Append(negate ? "[^" : "[");
                    foreach (char member in list)
                    {
                        regex.Append(member == '-' ? "-" : Regex.Escape(member.ToString()).Replace("]", "\\]"));
                    }
                    regex.Append(']');
                    i = close;
                }
                else
                {
                    regex.Append(Regex.Escape(c.ToString()));
                }
            }
            regex.Append('$');
            RegexOptions options = RegexOptions.Singleline | RegexOptions.CultureInvariant;
            if (CompareOption == CompareMethod.Text)
            {
                options |= RegexOptions.IgnoreCase;
            }
            return Regex.IsMatch(Source ?? string.Empty, regex.ToString(), options);
        }
    }

    public sealed class Versioned
    {
        private Versioned()
        {
        }

        public static bool IsNumeric(object Expression)
        {
            return Information.IsNumeric(Expression);
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DesignerGeneratedAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class OptionTextAttribute : Attribute
    {
    }
}
