#region Using directives

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>
    /// Editor for modifying ProgressBar Minimum, Maximum, and Value values.
    /// </summary>
    [ComVisible(false)]
    public class ProgressBarValueTypeEditor : Infragistics.Win.Design.TrackBarEditor
    {
        /// <summary>
        /// Indicates whether the present state of the design-time environment supports providing a visual representation for the specified value.
        /// </summary>
        /// <value>
        /// <b>true</b> if the design-time environment supports providing a visual representation for the specified value; otherwise <b>false</b>. 
        /// This editor always returns <b>false</b>.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This editor does not support painting previews.
        /// </p>
        /// </remarks>
        protected override bool PaintPreviewSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes the track bar.
        /// </summary>
        /// <param name="trackBar">The track bar to initialize.</param>
        /// <remarks>
        /// <p class="body">
        /// This method is called when a new TrackBar is created. Derived classes should override this method to initialize the ranges of the TrackBar (in display elements per tick mark).
        /// </p>
        /// </remarks>
        protected override void InitializeTrackBar(TrackBar trackBar)
        {
            base.InitializeTrackBar(trackBar);

            if (this.Context == null)
                return;

            IProgressBarInfo progressBar = this.Context.Instance as IProgressBarInfo;

            if (progressBar == null)
                return;

			trackBar.SetRange( progressBar.Minimum, progressBar.Maximum );
        }
	}
}
