#region Using directives

using System;

using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// The event arguments for the PropertyChanged events of the UIElement.
	/// </summary>
	public class PropertyChangedEventArgs : System.EventArgs
	{
		#region Private Members

		private Infragistics.Shared.PropChangeInfo propChangeInfo;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="propChangeInfo">Info on the Property that has Changed</param>
		public PropertyChangedEventArgs( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			this.propChangeInfo = propChangeInfo;
		}

		#endregion Constructor

		#region ChangeInfo

		/// <summary>
		/// Return the PropChangeInfo that describes the property that has 
		/// changed.
		/// </summary>
		public PropChangeInfo ChangeInfo
		{
			get { return propChangeInfo; }
		}

		#endregion ChangeInfo
	}
}
