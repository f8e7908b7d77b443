using System;
using System.Configuration;
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
	/// An abstract base class for creating user settings supported by the WinEditors
    /// that support a ValueListDropdown.
	/// </summary>
	public abstract class UltraApplicationSettingsBase : System.Configuration.ApplicationSettingsBase 
	{
        #region Fields

        private IComponent owner;        

        #endregion Fields

        #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="owner">Component that owns this component</param>
            /// <param name="settingsKey">The unique key representing the component within the <see cref="ApplicationSettingsBase.Context"></see></param>
		    protected UltraApplicationSettingsBase( IComponent owner, string settingsKey ) : base( owner, settingsKey )
		    {
                if (owner == null)
                {
                    throw new ArgumentNullException("owner");
                }

                this.owner = owner;                 
		    }

        #endregion Constructor

        #region Base class overrides

            /// <summary>
            /// Trap the ArgumentException while designing because if the editor is not being used the property is considered an invalid user setting.
            /// </summary>
            public override void Save()
            {
                try
                {
                    base.Save();
                }
                catch (ArgumentException)
                {
                    // We have to allow exceptions at runtime
                    if (!DesignMode)
                        throw;
                }
            }

            private bool DesignMode
            {
                get
                {
                    ISite site = this.owner.Site;

                    // The site may be null at design time
                    if (site == null)
                        return false;
                    
                    return site.DesignMode;
                }
            }

        #endregion Base class overrides
	}
}
