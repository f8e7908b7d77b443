using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	[ SubObjectExtender( typeof( PreviewControlKeyActionMappingDesigner ) ) ]
	public class PreviewControlKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// The constructor used to define the mapping.
		/// </summary>
		/// <param name="keyCode">The code for the key that triggers an action</param>
		/// <param name="actionCode">The action triggered by the key code.</param>
		/// <param name="stateDisallowed">The states where the action is disallowed.</param>
		/// <param name="stateRequired">The state required for the action.</param>
		/// <param name="specialKeysDisallowed">Special keys that are not allowed during the key stroke.</param>
		/// <param name="specialKeysRequired">Special keys required during the key stroke.</param>
		public PreviewControlKeyActionMapping( Keys keyCode, 
			UltraPrintPreviewControlAction actionCode, UltraPrintPreviewControlStates stateDisallowed, UltraPrintPreviewControlStates stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, 
			specialKeysDisallowed, specialKeysRequired )
		{
		}


		#region Properties

		/// <summary>
		/// The code for the action the key will perform.
		/// </summary>
		public UltraPrintPreviewControlAction ActionCode
		{
			get
			{
				return (UltraPrintPreviewControlAction)base.ActionCode;
			}
			set
			{
				Infragistics.Win.Misc.Utilities.VerifyIsValidEnum( typeof( UltraPrintPreviewControlAction ), (int)value );
				base.ActionCode = (Enum)value;
			}
		}

		/// <summary>
		/// A bit-mask that defines the states where the key action is not valid.
		/// </summary>
		public UltraPrintPreviewControlStates StateDisallowed
		{
			get{ return (UltraPrintPreviewControlStates)base.StateDisallowed; }
			set{ base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// A bit-mask that defines the states where the key action is valid.
		/// </summary>
		public UltraPrintPreviewControlStates StateRequired
		{
			get{ return (UltraPrintPreviewControlStates)base.StateRequired; }
			set{ base.StateRequired = (long)value; }
		}

		#endregion Properties
	}
}
