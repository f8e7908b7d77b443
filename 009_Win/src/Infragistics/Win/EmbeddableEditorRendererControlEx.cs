/*
 * Renders like the base control but lets the mouse pass through it. It answers every hit test as
 * transparent and hands all other messages to the base window procedure.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
    /// <summary>
    /// The extended verison of the <see cref="EmbeddableEditorRendererControl"/>.
    /// </summary>
    internal class EmbeddableEditorRendererControlEx : EmbeddableEditorRendererControl
    {
        #region Constants

        private const int WM_NCHITTEST = 0x0084;
        private const int HTTRANSPARENT = -1;

        #endregion Constants

        #region Constructor

        internal EmbeddableEditorRendererControlEx()
            : base()
        { } 

        #endregion Constructor

        #region WndProc

        protected override void WndProc(ref Message m)
        {
            switch ( m.Msg )
            {
                    #region WM_NCHITTEST

                // HTTRANSPARENT makes Windows send the mouse message to the window beneath in the
                // same thread, so clicks reach whatever lies behind this control.
                case WM_NCHITTEST:
                    m.Result = (IntPtr)HTTRANSPARENT;
                    break; 
                    #endregion //WM_NCHITTEST

                default:
                    base.WndProc( ref m );
                    break;
            }
        } 
        #endregion //WndProc
    }

}
