namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Identifies the properties of the UltraPictureBox.
	/// </summary>
	public enum UltraPictureBoxPropertyIds
	{	
		/// <summary>
		/// Image
		/// </summary>
		Image,

		/// <summary>
		/// Appearance
		/// </summary>
		Appearance,
		
		/// <summary>
		/// DrawBorderShadow
		/// </summary>
		DrawBorderShadow,

		/// <summary>
		/// BorderStyle
		/// </summary>
		BorderStyle,
		
		/// <summary>
		/// BorderShadowColor
		/// </summary>
		BorderShadowColor,
		
		/// <summary>
		/// BorderShadowDepth
		/// </summary>
		BorderShadowDepth,
		
		/// <summary>
		/// MaintainAspectRatio
		/// </summary>
		MaintainAspectRatio,
		
		/// <summary>
		/// ScaleImage
		/// </summary>
		ScaleImage,
		
		/// <summary>
		/// AutoSize
		/// </summary>
		AutoSize,

		/// <summary>
		/// Specifies the image transparent color
		/// </summary>
		ImageTransparentColor,

		/// <summary>
		/// Specifies the padding (or margin) of the picture box.
		/// </summary>
		Padding,

		/// <summary>
		/// Specifies the default image to appear in the picture box when there's no image.
		/// </summary>
		DefaultImage
	}
}
