// Part of the stand-in for Microsoft.VisualBasic.dll (Debian's Mono has none): the VB runtime functions the parts call
// that NuGet's Microsoft.VisualBasic package does not hold (message box, beep, shell, string and file functions).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public enum CompareMethod
    {
        Binary = 0,
        Text = 1
    }

    [Flags]
    public enum MsgBoxStyle
    {
        OkOnly = 0,
        OkCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5,
        Critical = 16,
        Question = 32,
        Exclamation = 48,
        Information = 64,
        DefaultButton1 = 0,
        DefaultButton2 = 256,
        DefaultButton3 = 512
    }

    public enum MsgBoxResult
    {
        Ok = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }

    public enum AppWinStyle : short
    {
        Hide = 0,
        NormalFocus = 1,
        MinimizedFocus = 2,
        MaximizedFocus = 3,
        NormalNoFocus = 4,
        MinimizedNoFocus = 6
    }

    public sealed class Interaction
    {
        private Interaction()
        {
        }

        public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons = MsgBoxStyle.OkOnly, object Title = null)
        {
            string title = Title == null ? Assembly.GetEntryAssembly()?.GetName().Name ?? string.Empty : Title.ToString();
            MessageBoxIcon icon;
            switch ((int)Buttons & 0x70)
            {
                case (int)MsgBoxStyle.Critical: icon = MessageBoxIcon.Hand; break;
                case (int)MsgBoxStyle.Question: icon = MessageBoxIcon.Question; break;
                case (int)MsgBoxStyle.Exclamation: icon = MessageBoxIcon.Exclamation; break;
                case (int)MsgBoxStyle.Information: icon = MessageBoxIcon.Asterisk; break;
                default: icon = MessageBoxIcon.None; break;
            }
            MessageBoxDefaultButton defaultButton;
            switch ((int)Buttons & 0x300)
            {
                case (int)MsgBoxStyle.DefaultButton2: defaultButton = MessageBoxDefaultButton.Button2; break;
                case (int)MsgBoxStyle.DefaultButton3: defaultButton = MessageBoxDefaultButton.Button3; break;
                default: defaultButton = MessageBoxDefaultButton.Button1; break;
            }
            // the low bits of MsgBoxStyle and MessageBoxButtons, and the values of MsgBoxResult and DialogResult, agree
            DialogResult result = MessageBox.Show(Prompt == null ? string.Empty : Prompt.ToString(), title,
                (MessageBoxButtons)((int)Buttons & 0xF), icon, defaultButton);
            return (MsgBoxResult)(int)result;
        }

        /// <summary>Asks for a line of text in a small dialog; returns it, or an empty string when cancelled.</summary>
        public static string InputBox(string Prompt, string Title = "", string DefaultResponse = "", int XPos = -1, int YPos = -1)
        {
            using (Form form = new Form())
            using (Label label = new Label())
            using (TextBox text = new TextBox())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                // An empty Title gives an empty title bar in this stub, unlike Visual Basic, which
                // then shows the application's title.
                form.Text = Title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = XPos < 0 || YPos < 0 ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
                form.Location = new System.Drawing.Point(XPos, YPos);
                form.ClientSize = new System.Drawing.Size(360, 110);
                form.MinimizeBox = form.MaximizeBox = false;
                label.SetBounds(9, 9, 342, 40);
                label.Text = Prompt;
                text.SetBounds(9, 52, 342, 20);
                text.Text = DefaultResponse;
                ok.SetBounds(195, 80, 75, 23);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                cancel.SetBounds(276, 80, 75, 23);
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                form.Controls.AddRange(new Control[] { label, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK ? text.Text : string.Empty;
            }
        }

        public static void Beep()
        {
            System.Media.SystemSounds.Beep.Play();
        }

        /// <summary>Runs the program named at the start of PathName with the rest as its arguments, passed on as they are
        /// written; with Wait, waits up to Timeout ms and returns 0 if it ended, else its process id.</summary>
        public static int Shell(string PathName, AppWinStyle Style = AppWinStyle.MinimizedFocus, bool Wait = false, int Timeout = -1)
        {
            string command = PathName.Trim();
            string program;
            string arguments;
            if (command.StartsWith("\""))
            {
                int close = command.IndexOf('"', 1);
                program = command.Substring(1, close - 1);
                arguments = command.Substring(close + 1).Trim();
            }
            else
            {
                int space = command.IndexOf(' ');
                program = space < 0 ? command : command.Substring(0, space);
                arguments = space < 0 ? string.Empty : command.Substring(space + 1).Trim();
            }
            // Mono splits the arguments as a Unix shell does, '\' being an escape there: doubled, each '\' of the
            // command line reaches the program as written (a Windows path)
            ProcessStartInfo info = new ProcessStartInfo(program, arguments.Replace("\\", "\\\\"));
            info.UseShellExecute = false;
            switch (Style)
            {
                case AppWinStyle.Hide: info.WindowStyle = ProcessWindowStyle.Hidden; break;
                case AppWinStyle.MinimizedFocus:
                case AppWinStyle.MinimizedNoFocus: info.WindowStyle = ProcessWindowStyle.Minimized; break;
                case AppWinStyle.MaximizedFocus: info.WindowStyle = ProcessWindowStyle.Maximized; break;
                default: info.WindowStyle = ProcessWindowStyle.Normal; break;
            }
            using (Process process = Process.Start(info))
            {
                if (Wait && process.WaitForExit(Timeout))
                {
                    return 0;
                }
                return process.Id;
            }
        }
    }

    public sealed class Strings
    {
        private Strings()
        {
        }

        /// <summary>1-based position of String2 in String1, 0 when absent.</summary>
        public static int InStr(string String1, string String2, CompareMethod Compare = CompareMethod.Binary)
        {
            if (string.IsNullOrEmpty(String1))
            {
                return 0;
            }
            if (string.IsNullOrEmpty(String2))
            {
                return 1;
            }
            return IndexOf(String1, String2, 0, Compare) + 1;
        }

        /// <summary>Expression from position Start on, with up to Count (-1: all) occurrences of Find replaced.</summary>
        public static string Replace(string Expression, string Find, string Replacement, int Start = 1, int Count = -1, CompareMethod Compare = CompareMethod.Binary)
        {
            if (Count < -1)
            {
                throw new ArgumentException("Count must be -1 or more", "Count");
            }
            if (Start <= 0)
            {
                throw new ArgumentException("Start must be 1 or more", "Start");
            }
            if (Expression == null || Start > Expression.Length)
            {
                return null;
            }
            string text = Expression.Substring(Start - 1);
            if (string.IsNullOrEmpty(Find) || Count == 0)
            {
                return text;
            }
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            int from = 0;
            int done = 0;
            int at;
            while ((Count == -1 || done < Count) && (at = IndexOf(text, Find, from, Compare)) >= 0)
            {
                result.Append(text, from, at - from).Append(Replacement);
                from = at + Find.Length;
                done++;
            }
            return result.Append(text, from, text.Length - from).ToString();
        }

        /// <summary>Expression cut at each Delimiter into at most Limit (-1: any number of) pieces.</summary>
        public static string[] Split(string Expression, string Delimiter = " ", int Limit = -1, CompareMethod Compare = CompareMethod.Binary)
        {
            if (string.IsNullOrEmpty(Expression))
            {
                return new string[] { string.Empty };
            }
            if (string.IsNullOrEmpty(Delimiter) || Limit == 1)
            {
                return new string[] { Expression };
            }
            System.Collections.Generic.List<string> pieces = new System.Collections.Generic.List<string>();
            int from = 0;
            int at;
            while ((Limit == -1 || pieces.Count < Limit - 1) && (at = IndexOf(Expression, Delimiter, from, Compare)) >= 0)
            {
                pieces.Add(Expression.Substring(from, at - from));
                from = at + Delimiter.Length;
            }
            pieces.Add(Expression.Substring(from));
            return pieces.ToArray();
        }

        private static int IndexOf(string text, string find, int from, CompareMethod compare)
        {
            if (compare == CompareMethod.Text)
            {
                return CultureInfo.CurrentCulture.CompareInfo.IndexOf(text, find, from,
                    CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth);
            }
            return text.IndexOf(find, from, StringComparison.Ordinal);
        }
    }

    public sealed class Information
    {
        private Information()
        {
        }

        public static bool IsNothing(object Expression)
        {
            return Expression == null;
        }

        /// <summary>True for numbers, booleans, and strings or characters that read as a number (also &amp;H hex, &amp;O octal).</summary>
        public static bool IsNumeric(object Expression)
        {
            IConvertible value = Expression as IConvertible;
            if (value == null)
            {
                return false;
            }
            switch (value.GetTypeCode())
            {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                case TypeCode.Char:
                case TypeCode.String:
                    string text = value.ToString(CultureInfo.CurrentCulture).Trim();
                    if (text.StartsWith("&H", StringComparison.OrdinalIgnoreCase))
                    {
                        return long.TryParse(text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out long hex);
                    }
                    if (text.StartsWith("&O", StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            Convert.ToInt64(text.Substring(2), 8);
                            return true;
                        }
                        catch (FormatException)
                        {
                            return false;
                        }
                    }
                    return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double number);
                default:
                    return false;
            }
        }
    }

    public sealed class DateAndTime
    {
        private DateAndTime()
        {
        }

        public static DateTime Now
        {
            get { return DateTime.Now; }
        }
    }

    public sealed class FileSystem
    {
        private FileSystem()
        {
        }

        /// <summary>Deletes the files PathName names (its file name may hold * and ?); throws when none matches.</summary>
        public static void Kill(string PathName)
        {
            string directory = Path.GetDirectoryName(PathName);
            if (string.IsNullOrEmpty(directory))
            {
                directory = Directory.GetCurrentDirectory();
            }
            string[] files = Directory.Exists(directory) ? Directory.GetFiles(directory, Path.GetFileName(PathName)) : new string[0];
            if (files.Length == 0)
            {
                throw new FileNotFoundException("File not found: " + PathName, PathName);
            }
            foreach (string file in files)
            {
                File.Delete(file);
            }
        }
    }
}
