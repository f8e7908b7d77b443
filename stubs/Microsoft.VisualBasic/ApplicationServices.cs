// Part of the stand-in for Microsoft.VisualBasic.dll (Debian's Mono has none): VB's application framework, on which
// the program's generated My.MyApplication and My.User stand. A plain host: it shows the main form and runs it.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.ApplicationServices
{
    public enum AuthenticationMode
    {
        Windows = 0
    }

    public enum ShutdownMode
    {
        AfterMainFormCloses = 0
    }

    public class ApplicationBase
    {
        private AssemblyInfo mInfo;

        public AssemblyInfo Info
        {
            get
            {
                if (mInfo == null)
                {
                    mInfo = new AssemblyInfo(Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly());
                }
                return mInfo;
            }
        }
    }

    public class ConsoleApplicationBase : ApplicationBase
    {
        private ReadOnlyCollection<string> mCommandLineArgs = new ReadOnlyCollection<string>(new string[0]);

        /// <summary>The arguments the program was started with (without the program's own name).</summary>
        public ReadOnlyCollection<string> CommandLineArgs
        {
            get { return mCommandLineArgs; }
        }

        internal void SetCommandLineArgs(string[] args)
        {
            mCommandLineArgs = new ReadOnlyCollection<string>(args ?? new string[0]);
        }
    }

    public class WindowsFormsApplicationBase : ConsoleApplicationBase
    {
        // IScanner's My.MyApplication while its generated part (which passes Windows) waits for its windows
        public WindowsFormsApplicationBase() : this(AuthenticationMode.Windows)
        {
        }

        public WindowsFormsApplicationBase(AuthenticationMode authenticationMode)
        {
            // Windows authentication: My.User is the account the program runs under
            if (authenticationMode == AuthenticationMode.Windows)
            {
                Thread.CurrentPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            }
        }

        public event UnhandledExceptionEventHandler UnhandledException;

        // This stand-in does not look for a running copy of the program: every start opens its own window.
        protected bool IsSingleInstance { get; set; }

        public bool EnableVisualStyles { get; set; }

        // Kept for the generated code; the program's settings are saved by its own settings class.
        public bool SaveMySettingsOnExit { get; set; }

        protected ShutdownMode ShutdownStyle { get; set; }

        protected Form MainForm { get; set; }

        protected virtual void OnCreateMainForm()
        {
        }

        /// <summary>Makes the main form and runs the message loop until it closes.</summary>
        public void Run(string[] commandLine)
        {
            SetCommandLineArgs(commandLine);
            if (EnableVisualStyles)
            {
                Application.EnableVisualStyles();
            }
            OnCreateMainForm();
            Application.Run(MainForm);
        }

        /// <summary>Raises UnhandledException; true when a handler took the exception.</summary>
        protected virtual bool OnUnhandledException(UnhandledExceptionEventArgs e)
        {
            UnhandledExceptionEventHandler handler = UnhandledException;
            if (handler == null)
            {
                return false;
            }
            handler(this, e);
            if (e.ExitApplication)
            {
                Application.Exit();
            }
            return true;
        }

        public void DoEvents()
        {
            Application.DoEvents();
        }
    }

    public delegate void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e);

    public class UnhandledExceptionEventArgs : ThreadExceptionEventArgs
    {
        public UnhandledExceptionEventArgs(bool exitApplication, Exception exception) : base(exception)
        {
            ExitApplication = exitApplication;
        }

        public bool ExitApplication { get; set; }
    }

    /// <summary>Facts about the program's assembly.</summary>
    public class AssemblyInfo
    {
        private readonly Assembly mAssembly;

        public AssemblyInfo(Assembly currentAssembly)
        {
            mAssembly = currentAssembly;
        }

        public string DirectoryPath
        {
            get { return Path.GetDirectoryName(mAssembly.Location); }
        }

        public Version Version
        {
            get { return mAssembly.GetName().Version; }
        }

        public string CompanyName
        {
            get
            {
                AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(mAssembly, typeof(AssemblyCompanyAttribute));
                return company == null ? string.Empty : company.Company;
            }
        }
    }

    /// <summary>The user the program runs for: the current thread's principal.</summary>
    public class User
    {
        public IPrincipal CurrentPrincipal
        {
            get { return Thread.CurrentPrincipal; }
        }

        public string Name
        {
            get { return CurrentPrincipal.Identity.Name; }
        }
    }
}
