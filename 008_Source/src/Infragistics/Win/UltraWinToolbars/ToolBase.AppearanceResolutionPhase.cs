using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
    {
        #region AppearanceResolutionPhase enum

        /// <summary/>
        protected internal enum AppearanceResolutionPhase
        {
            // SSP 12/18/07 ExcelStyle Scrollbars Appearance
            // Added Initial.
            // 
            /// <summary/>
            Initial = 0,

            /// <summary/>
            HotTrack = 1,

            /// <summary/>
            Pressed = 2,

            /// <summary/>
            Tool = 3,

            /// <summary/>
            ToolOwner = 4,

            /// <summary/>
            Final = 5
        }

        #endregion // AppearanceResolutionPhase enum
    }
}
