#region Using directives


using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An element that serves as the background <b>UIElement</b> for the <see cref="UltraTrackBar"/>.
	/// </summary>
    public class UltraTrackBarUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="trackBar">The owning <b>UltraTrackBar</b>.</param>
		public UltraTrackBarUIElement(UltraTrackBar trackBar) : base(trackBar, trackBar)
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region InitAppearance
		/// <summary>
		/// Responsible for resolving the appearance for this element.
		/// </summary>
		/// <param name="appearance">Appearance (passed by reference)</param>
		/// <param name="requestedProps">Requested Properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.TrackBarControl.ResolveAppearance(ref appearance, ref requestedProps);

			// call base class methods
			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Used to position the embeddable element of the track bar editor inside this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.childElementsCollection;

			if (this.childElementsCollection != null)
				this.childElementsCollection = null;

			TrackBarEmbeddableUIElement trackBarElement = (TrackBarEmbeddableUIElement)UIElement.ExtractExistingElement(oldElements, typeof(TrackBarEmbeddableUIElement), true);


			EmbeddableUIElementBase trackBarUIElement = this.TrackBarControl.TrackBarEditor.GetEmbeddableElement(this, this.TrackBarControl.OwnerInfo, this.TrackBarControl, false, false, false, trackBarElement);

			trackBarUIElement.Rect = this.RectInsideBorders;

			if (!this.TrackBarControl.TrackBarEditor.IsInEditMode)
				this.TrackBarControl.TrackBarEditor.EnterEditMode(trackBarUIElement);

			this.ChildElements.Add( trackBarUIElement );
		}
		#endregion //PositionChildElements
		#region Rect
		/// <summary>
		/// Returns or sets the CLR Rectangle of the element within its parent container.
		/// </summary>
		public override Rectangle Rect
		{
			get
			{
				return base.Rect;
			}
			set
			{
				base.Rect = value;
				this.VerifyChildElements(this.ControlElement, false); // Note: Using 'this.ControlElement' instead of 'this'
																	// as it creates an infinite loop when resizing the window to a smaller size.

			}
		}
		#endregion //Rect

		#endregion //Base Class Overrides
		#region UIRole

		/// <summary>
		/// Returns the UI role.
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{
				return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraTrackBar);
			}
		}
		#endregion //UIRole		

		#region Properties

		#region TrackBarControl
		private UltraTrackBar TrackBarControl
		{
			get
			{
				return this.Control as UltraTrackBar;
			}
		}
		#endregion //TrackBarControl

		#endregion Properties



	}
}
