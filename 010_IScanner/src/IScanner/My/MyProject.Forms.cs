// VB's generated My.Forms, which C# does not generate: the default instance of each form the program opens
// through it, made on first use and made again once the form was closed and disposed.
namespace IScanner.My {
    
    
    internal static partial class MyProject {
        
        private static MyForms m_MyForms;
        
        [global::System.Diagnostics.DebuggerHidden()]
        internal static MyForms Forms {
            get {
                if (m_MyForms == null) {
                    m_MyForms = new MyForms();
                }
                return m_MyForms;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed class MyForms {
            
            private global::IScanner.frmScanList m_frmScanList;
            
            public global::IScanner.frmScanList frmScanList {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    if (m_frmScanList == null || m_frmScanList.IsDisposed) {
                        m_frmScanList = new global::IScanner.frmScanList();
                    }
                    return m_frmScanList;
                }
            }
        }
    }
}
