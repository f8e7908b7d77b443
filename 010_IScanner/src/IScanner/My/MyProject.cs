// VB's generated My.MyProject, which C# does not generate: the program's Computer, Application and User
// objects, made on first use (its Forms are in MyProject.Forms.cs).
namespace IScanner.My {
    
    
    internal static partial class MyProject {
        
        /// <summary>
        /// Filled on the first read of Computer and kept from then on; the two fields below follow
        /// the same pattern.
        /// </summary>
        private static MyComputer m_Computer;
        
        private static MyApplication m_Application;
        
        private static global::Microsoft.VisualBasic.ApplicationServices.User m_User;
        
        [global::System.Diagnostics.DebuggerHidden()]
        internal static MyComputer Computer {
            get {
                if (m_Computer == null) {
                    m_Computer = new MyComputer();
                }
                return m_Computer;
            }
        }
        
        [global::System.Diagnostics.DebuggerHidden()]
        internal static MyApplication Application {
            get {
                if (m_Application == null) {
                    // Main runs this instance, and its catch reports through the same object, so
                    // both need this one cached MyApplication.
                    m_Application = new MyApplication();
                }
                return m_Application;
            }
        }
        
        [global::System.Diagnostics.DebuggerHidden()]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User {
            get {
                if (m_User == null) {
                    // Under the Windows authentication mode chosen in MyApplication's constructor,
                    // this reports the Windows user once the application framework has started.
                    m_User = new global::Microsoft.VisualBasic.ApplicationServices.User();
                }
                return m_User;
            }
        }
    }
}
