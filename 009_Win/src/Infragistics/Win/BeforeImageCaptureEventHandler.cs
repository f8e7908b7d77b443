using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Delegate for event BeforeImageCapture
	/// </summary>
	internal delegate void BeforeImageCaptureEventHandler( object sender, BeforeImageCaptureEventArgs e );																																											
}
