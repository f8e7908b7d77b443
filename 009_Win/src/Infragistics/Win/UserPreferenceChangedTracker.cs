using Debug	= System.Diagnostics.Debug;


using System;
using Microsoft.Win32;

namespace Infragistics.Win
{
	#region UserPreferenceChangedTracker

	/// <summary>
	/// UserPreferenceChangedTracker class.
	/// </summary>
	public class UserPreferenceChangedTracker : IDisposable
	{
		private WeakReference componentRef = null;

		/// <summary>
		/// Initializes a new <see cref="UserPreferenceChangedTracker"/>
		/// </summary>
		/// <param name="component"><see cref="IHandleUserPreferenceChanged"/> component.</param>
		public UserPreferenceChangedTracker(IHandleUserPreferenceChanged component)
		{
			this.componentRef = new WeakReference(component);
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(this.SystemEvents_UserPreferenceChanged);
		}

		private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			IHandleUserPreferenceChanged component = Utilities.GetWeakReferenceTarget(this.componentRef) as IHandleUserPreferenceChanged;

			if ( null != component )
				component.OnUserPreferenceChanged(sender, e);
		}

		#region IDisposable Members

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="UserPreferenceChangedTracker"/>
		/// </summary>
		public void Dispose()
		{
			SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(this.SystemEvents_UserPreferenceChanged);
		}

		#endregion
	}

	#endregion
}
