using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using System.Runtime.CompilerServices;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win
{
    [ToolboxItem( false ) ]

    internal class ValueListDropDownUnsafe : ValueListDropDown
    {
        #region Constructor

        public ValueListDropDownUnsafe(ValueList valueList) : base( valueList ) { }

        #endregion Constructor

        #region Base Class Overrides

        protected override void WndProc( ref Message	message )
        {
            switch ( message.Msg )
            {
                // WM_MOUSEACTIVATE
                case 0x0021: // WM_MOUSEACTIVATE
                {
                    message.Result	= (IntPtr)0x0003; // MA_NOACTIVATE
                    return;
                }

                // Mono hands the mouse messages of a button pressed over another window (the
                // combo's drop down button) to the control with the capture in the coordinates
                // of that window: take the cursor's position in this control instead.
                case 0x0200: // WM_MOUSEMOVE
                case 0x0202: // WM_LBUTTONUP
                {
                    if ( this.Capture )
                    {
                        System.Drawing.Point point = this.PointToClient( Control.MousePosition );
                        message.LParam = (IntPtr)( ( point.Y << 16 ) | ( point.X & 0xFFFF ) );
                    }
                    break;
                }
            }

            base.WndProc(ref message);
        }

        #endregion Base Class Overrides
    }
}
