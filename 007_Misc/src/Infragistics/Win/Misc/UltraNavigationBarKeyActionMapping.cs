using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Defines a mapping between a <see cref="UltraNavigationBarAction"/>
	/// and the key pressed.
	/// </summary>
	public class UltraNavigationBarKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <b>UltraNavigationBarKeyActionMapping</b> class.
		/// </summary>
		/// <param name="keyCode">Member of the Keys enumeration that identifies a key.</param>
		/// <param name="actionCode">Specifies the <see cref="UltraNavigationBarAction"/> to invoke for the supplied combination of keys.</param>
		/// <param name="stateDisallowed">Specifies a combination of <b>UltraNavigationBarStates</b> that are not allowed while the key combination is pressed. <b>KeyActionMapping</b> instances with state-disallowed settings that match the current <see cref="UltraNavigationBar.State"/> of the <see cref="UltraNavigationBar"/> will not be used when determining the <see cref="UltraNavigationBarAction"/> to execute for a key.</param>
		/// <param name="stateRequired">Specifies a combination of <b>UltraNavigationBarStates</b> that are required while the key combination is pressed. <b>KeyActionMapping</b> instances with state-required settings that do not match the current <see cref="UltraNavigationBar.State"/> of the <see cref="UltraNavigationBar"/> will not be used when determining the <see cref="UltraNavigationBarAction"/> to execute for a key. To specify multiple combinations of states, create additional <b>KeyActionMapping</b> objects with the different state combinations.</param>
		/// <param name="specialKeysDisallowed">Specifies a combination of <see cref="SpecialKeys"/> that are not allowed while the key combination is pressed. <b>KeyActionMapping</b> instances with special keys disallowed settings that match the current <b>SpecialKeys</b> pressed will not be used when determining the <see cref="UltraNavigationBarAction"/> to execute for a key.</param>
		/// <param name="specialKeysRequired">Specifies a combination of <see cref="SpecialKeys"/> that are required while the key combination is pressed. <b>KeyActionMapping</b> instances with special-keys-required settings that do not match the current <b>SpecialKeys</b> pressed will not be used when determining the <see cref="UltraNavigationBarAction"/> to execute for a key. To specify multiple combinations of special keys, create additional <b>KeyActionMapping</b> objects with the different state combinations.</param>
		public UltraNavigationBarKeyActionMapping(Keys keyCode, UltraNavigationBarAction actionCode, UltraNavigationBarStates stateDisallowed, UltraNavigationBarStates stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired) : base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{}
		#region Base Class Overrides

		#region ActionCode
		/// <summary>
		/// Gets/sets a value indicating which <see cref="UltraNavigationBarAction"/> to invoke for the supplied combination of keys.
		/// </summary>
		/// <value>Specifies a UltraNavigationBarAction to be invoked when a combination of <see cref="KeyCode"/>, <see cref="StateDisallowed"/>, <see cref="StateRequired"/>, <see cref="SpecialKeysDisallowed"/>, and <see cref="SpecialKeysRequired"/> are pressed. Can be specified as <see cref="UltraNavigationBarAction.None"/> if no action is to be taken while the key(s) are pressed.</value>
		new public UltraNavigationBarAction ActionCode
		{
			get
			{
				return (UltraNavigationBarAction)base.ActionCode;
			}
			set
			{
				if (!Enum.IsDefined(typeof(UltraNavigationBarAction), value))
				{
					throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_13"));
				}
				base.ActionCode = value;
			}
		}
		#endregion ActionCode

		#region StateDisallowed
		/// <summary>
		/// Gets/sets a value indicating which <b>UltraNavigationBarStates</b> are disallowed while the key combination is pressed.
		/// </summary>
		/// <value>Specifies a combination of <b>UltraNavigationBarStates</b> that are not allowed while the key combination is pressed. <b>KeyActionMapping</b> instances with state-disallowed settings that match the current <see cref="UltraNavigationBar.State"/> of the <see cref="UltraNavigationBar"/> will not be used when determining the <see cref="UltraNavigationBarAction"/> to execute for a key.</value>
		new public UltraNavigationBarStates StateDisallowed
		{
			get
			{
				return (UltraNavigationBarStates)base.StateDisallowed;
			}
			set
			{
				base.StateDisallowed = (long)value;
			}
		}
		#endregion StateDisallowed

		#region StateRequired
		/// <summary>
		/// Gets/sets a value indicating which <b>UltraNavigationBarStates</b> are required while the key combination is pressed.
		/// </summary>
		/// <value>Specifies a combination of <b>UltraNavigationBarStates</b> that are required while the key combination is pressed. <b>KeyActionMapping</b> instances with state-required settings that do not match the current <see cref="UltraNavigationBar.State"/> of the <see cref="UltraNavigationBar"/> will not be used when determining the <see cref="UltraNavigationBarAction"/> to execute for a key. To specify multiple combinations of states, create additional <b>KeyActionMapping</b> objects with the different state combinations.</value>
		new public UltraNavigationBarStates StateRequired
		{
			get
			{
				return (UltraNavigationBarStates)base.StateRequired;
			}
			set
			{
				base.StateRequired = (long)value;
			}
		}
		#endregion StateRequired

		#endregion Base Class Overrides
	}
}
