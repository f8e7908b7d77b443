namespace Infragistics.Win.Design
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// This is a custom UITypeEditor for enumeration types having the FlagsAttribute and with a defined 
	/// DefaultValue. Authors of elements with properties that have this UITypeEditor
	/// associated should be aware that checking the "Default" option in the editor
	/// will assign the enumeration entry with a value matching the DefaultValueAttribute
	/// which can be any value.
	/// </summary>
	public class DefaultableFlagsEnumerationUITypeEditor : Infragistics.Shared.FlagsEnumUITypeEditor
	{ 
		protected override void UpdateCheckBoxes( Type enumType, CheckedListBox list, long bitsToCheck, bool add )
		{
			// We are interested in the situation of setting a "Default" option, which
			// when clicked would uncheck all other options and check it.
			//
			if ( add )
			{
 				try
				{
					object defaultObject = Enum.Parse( enumType, "Default", true );
					
					if ( defaultObject != null )
					{
						long defaultLongValue = Convert.ToInt64( defaultObject );

						if ( 0 != defaultLongValue )
						{
							// If "Default" is being checked, then uncheck everything else first;
							// otherwise uncheck "Default" when other options are being checked.
							//
							if ( defaultLongValue == ( defaultLongValue & bitsToCheck ) )
							{
								base.UpdateCheckBoxes( enumType, list, 0, true );
							}
							else if ( 0 != bitsToCheck )
							{
								base.UpdateCheckBoxes( enumType, list, defaultLongValue, false );
							}
						}
					}
				}
				catch {	}
			}


			base.UpdateCheckBoxes( enumType, list, bitsToCheck, add );
		}
	}
}
