using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Win.UIElementRoles;

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>
    /// The base <see cref="UIElement"/> for the <see cref="UltraProgressBar"/> class.
    /// </summary>
    /// <remarks>
    /// <p class="body">The ProgressBarControlUIElement class is used to provide the core user interface for an <see cref="UltraProgressBar"/> control.</p>
    /// </remarks>
    /// <seealso cref="UltraProgressBar"/>
    /// 
    public class ProgressBarControlUIElement : ControlUIElementBase
	{
        #region Fields

		private ProgressBarEmbeddableUIElement	progressBarElement;
        #endregion Fields

        #region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="progress">The UltraProgressBar control</param>
		public ProgressBarControlUIElement(UltraProgressBar progress) : base(progress, progress)
		{
		}
		#endregion Constructors

        #region Properties

			/// <summary>
			/// Returns the progress bar whose user interface is being manged by this UIElement.
			/// </summary>
			[ Browsable(false) ]
			public UltraProgressBar UltraProgressBar
			{
				get
				{
					return (UltraProgressBar)this.Control;
				}
			}
        #endregion Properties

        #region Protected/Internal methods
		/// <summary>
		/// The internal Windows object to be used when rendering the ProgressBar.
		/// </summary>
		private ProgressBarEmbeddableUIElement ProgressBarElement
		{
			get
			{
				if (this.progressBarElement == null)
				{
					this.progressBarElement = new ProgressBarEmbeddableUIElement 
						(this, this.UltraProgressBar.ProgressBarOwner, this.UltraProgressBar.ProgressEditor, null,false,false,true,false);
				}
				return this.progressBarElement;
			}
		}
        /// <summary>
        /// Positions the element's child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();

            UIElement element = this.ProgressBarElement;
            element.Rect = this.RectInsideBorders;
            this.ChildElements.Add( element );
        }

        #endregion Protected/Internal methods

        #region InitializeRole

        /// <summary>
        /// Overridden.  Returns the <see cref="UIRole"/> for this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return this.UltraProgressBar.ComponentRole.GetRole(ProgressBarUIRole.ProgressBar);
            }
        }
        #endregion //InitializeRole

    }
}
