namespace IScanner.My {
    /// <summary>
    /// MyApplication extensibility class for the Application Framework.
    ///
    /// This class may be used to handle application level events, such as
    /// startup, shutdown, unhandled exceptions, and StartNextInstance.
    /// </summary>
    public partial class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase {
        [global::System.STAThreadAttribute()]
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
        static void Main(string[] Args) {
            try {
                global::IScanner.My.MyProject.Application.Run(Args);
            }
            catch (global::System.Exception UnhandledException) {
                if (global::IScanner.My.MyProject.Application.UnhandledException(UnhandledException)) {
                    throw new global::System.Reflection.TargetInvocationException(UnhandledException);
                }
            }
        }

        // Main's catch: raises the application framework's UnhandledException event for the exception;
        // true when no handler took it, so that Main throws it on.
        internal new bool UnhandledException(global::System.Exception Exception) {
            return !this.OnUnhandledException(new global::Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs(true, Exception));
        }
    }
}
