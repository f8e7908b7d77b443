using System;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// Represents the set of nonclient properties (the UI and appearance) for an Infragistics Editor's specific role within its containing control.
    /// </summary>
    public class InboxControlRole : ComponentRole
    {
        #region Member Variables

        private Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings _controlStyleSettings;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="InboxControlRole"/> instance.
        /// </summary>
        /// <param name="controlStyleSettings">The <see cref="Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings"/> with which this component role is associated.</param>
        /// <param name="componentRoleName">The name of this component role.</param>
        public InboxControlRole(Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings controlStyleSettings, string componentRoleName)
            : base(controlStyleSettings.Control, componentRoleName)
        {
            if (null == controlStyleSettings)
                throw new ArgumentNullException("controlStyleSettings");

            _controlStyleSettings = controlStyleSettings;
        }

        #endregion // Constructors

        #region Base Class Overrides

        /// <summary>
        /// Returns an object to use for invoking methods related to ISynchronizeInvoke.
        /// </summary>
        protected override ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                if (null == _controlStyleSettings)
                    return null;

                return _controlStyleSettings.Control;
            }
        }

        /// <summary>
        /// Called when the <see cref="ResolvedStyleSet"/> changes.
        /// </summary>
        protected override void OnStyleChanged()
        {
            if (_controlStyleSettings.Control.IsDisposed == false)
            {
                _controlStyleSettings.OnComponentRoleStyleChanged();
            }
        }

        #endregion
    }
}
