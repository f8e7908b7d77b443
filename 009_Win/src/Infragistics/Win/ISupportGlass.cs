namespace Infragistics.Win
{
	using System.Drawing;	    

	/// <summary>
	/// For use with <see cref="UltraGlassPictureBox"/>.
	/// </summary>
	public interface ISupportGlass
	{
		/// <summary>
		/// Gets a value indicating whether the component has a transparent region.
		/// </summary>
		bool HasTransparentRegion { get; }

		/// <summary>
		/// Gets the transparent region.
		/// </summary>
		Region TransparentRegion { get; }

		/// <summary>
		/// Triggers an update of the <see cref="TransparentRegion"/> property
		/// and raises the PropertyChanged event.
		/// </summary>
		void UpdateTransparentRegion();
	}
}
