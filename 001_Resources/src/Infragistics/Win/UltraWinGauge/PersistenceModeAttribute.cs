using System;

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// PersistenceModeAttribute marks a property as either to be XML serialized or ignored. 
	/// By using the attribute later we could control whether to persist a property or not
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	sealed class PersistenceModeAttribute : Attribute
	{
		private PersistenceMode _Mode;	

		/// <summary>
		/// Creates an instance of attribute with the specified mode
		/// </summary>
		/// <param name="mode">Persistence mode</param>
		public PersistenceModeAttribute(PersistenceMode mode)
		{
			_Mode = mode;
		}

		/// <summary>
		/// Readonly porperty returns the persistence mode for current obejct
		/// </summary>		
		public PersistenceMode Mode
		{
			get
			{
				return _Mode;
			}
		}
	}
}
