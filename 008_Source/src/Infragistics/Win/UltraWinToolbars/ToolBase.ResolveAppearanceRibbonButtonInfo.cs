/*
 * Wraps a button type and a state value used to resolve a ribbon button's appearance, and exposes
 * the state as separate boolean tests. Each flag property masks the integer value of the state
 * with a single bit, so several can be true at once. For example, a state with value 3 reports
 * both IsMouseDown and IsMouseOver, while IsStateButtonDown stays false.
 */
using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
    {
        internal struct ResolveAppearanceRibbonButtonInfo
        {
            #region Member Variables

            private UIElementButtonType buttonType;
            private UIElementButtonState buttonState;

            #endregion // Member Variables

            #region Constructor

            internal ResolveAppearanceRibbonButtonInfo(UIElementButtonType buttonType, UIElementButtonState buttonState)
            {
                this.buttonType = buttonType;
                this.buttonState = buttonState;
            }

            #endregion // Constructor

            #region Properties
            /// <summary/>
            public UIElementButtonType ButtonType
            {
                get { return buttonType; }
            }

            /// <summary/>
            public bool IsMouseDown
            {
                get { return 1 == (1 & (int)buttonState); }
            }

            /// <summary/>
            public bool IsStateButton
            {
                // Every button type other than PushButton counts as a state button.
                get { return ButtonType != UIElementButtonType.PushButton; }
            }

            /// <summary/>
            public bool IsStateButtonDown
            {
                // Tests the bit with value 8 on its own, without consulting IsStateButton or the
                // button type.
                get { return 8 == (8 & (int)buttonState); }
            }

            /// <summary/>
            public bool IsMouseOver
            {
                get { return 2 == (2 & (int)buttonState); }
            }

            #endregion // Properties
        }

    }
}
