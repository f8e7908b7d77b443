namespace Infragistics.Win
{		
	/// <summary>
    /// A structure that specifies the size of a border.
	/// </summary>
    /// <remarks>
	/// <p class="body">UIElementBorderWidths is a structure that is used to represent the size of each of the UIElement's
	/// 4 borders. The borders are the top, left, right, and bottom. The size of each border is specified in a unit of pixels.
	/// </p>
    /// </remarks>
	public struct UIElementBorderWidths
	{
			#region Left

		/// <summary>
		/// Returns and can be used to set the width of the Left border in pixels.
		/// </summary>
		public int Left
		{
			get { return this.left; }
			set { this.left = value; }
		}
			#endregion

			#region Top

		/// <summary>
		/// Returns and can be used to set the width of the Top border in pixels.
		/// </summary>
		public int Top
		{
			get { return this.top; }
			set { this.top = value; }
		}
			#endregion

			#region Right

		/// <summary>
		/// Returns and can be used to set the width of the Right border in pixels.
		/// </summary>
		public int Right
		{
			get { return this.right; }
			set { this.right = value; }
		}
			#endregion

			#region Bottom

		/// <summary>
		/// Returns and can be used to set the width of the Bottom border in pixels.
		/// </summary>
		public int Bottom
		{
			get { return this.bottom; }
			set { this.bottom = value; }
		}
			#endregion


		// private implementation
		private int left;
		private int top;
		private int right;
		private int bottom;
	}
}
