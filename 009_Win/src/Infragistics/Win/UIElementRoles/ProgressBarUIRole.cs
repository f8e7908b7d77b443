namespace Infragistics.Win.UIElementRoles
{
	/// <summary>
	/// Indexes of the cached roles of the UltraProgressBar's component role (see its GetRoleNames).
	/// </summary>
	public static class ProgressBarUIRole
	{
		/// <summary>The role of the progress bar ("UltraProgressBar").</summary>
		public const int ProgressBar = 0;

		/// <summary>The role of the fill area ("ProgressBarFill").</summary>
		public const int ProgressBarFill = 1;
	}
}
