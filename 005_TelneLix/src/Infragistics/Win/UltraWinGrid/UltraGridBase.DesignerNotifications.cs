namespace Infragistics.Win.UltraWinGrid
{
	public abstract partial class UltraGridBase
	{
		#region DesignerChangeNotificationsDisabled

		/// <summary>
		/// Whether change notifications to the designer are held back; the bands of the grid set it while
		/// they resize row layout items so that the designer hears of the result once.
		/// </summary>
		internal new bool DesignerChangeNotificationsDisabled
		{
			get { return base.DesignerChangeNotificationsDisabled; }
			set { base.DesignerChangeNotificationsDisabled = value; }
		}

		#endregion // DesignerChangeNotificationsDisabled
	}
}
