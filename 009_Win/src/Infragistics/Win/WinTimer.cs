/*
 * A Windows Forms timer whose Enabled setter raises the shared Utilities.inWinTimerSetEnabled
 * counter while the base setter runs.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region WinTimer Class
	internal sealed class WinTimer : System.Windows.Forms.Timer
	{
		internal WinTimer( System.ComponentModel.IContainer container )
			: base( container )	{ }

		internal WinTimer()
		{}

		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				try
				{
					Utilities.inWinTimerSetEnabled ++;
					base.Enabled = value;
				}
				catch
				{
				}
				finally
				{
					// This runs even if the set throws, so the counter returns to its earlier
					// value.
					Utilities.inWinTimerSetEnabled --;
				}
			}
		}
	}
	#endregion WinTimer Class
}
