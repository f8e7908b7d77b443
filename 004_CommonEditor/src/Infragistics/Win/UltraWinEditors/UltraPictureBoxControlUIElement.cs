using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
  #region UltraPictureBoxControlUIElement Class

  /// <summary>
  /// UI element for the UltraPictureBox control class.
  /// </summary>
  public class UltraPictureBoxControlUIElement : ControlUIElementBase
  {
    #region Private Member Variables
	
	private EmbeddableUIElementBase imageRendererElement = null;

		#endregion // Private Member Variables

		#region Constructor
		/// <summary>
    /// Initializes a new instance of the <see cref="UltraPictureBoxControlUIElement"/> class.
		/// </summary>
		/// <param name="pictureBox">The UltraPictureBox object that this is a UIelement for.</param>
    public UltraPictureBoxControlUIElement( UltraPictureBox pictureBox)
            : base(pictureBox, pictureBox)
		{
		}
		#endregion Constructor
		
		#region Protected / Public Methods

		#region PositionChildElements.
		/// <summary>
		/// Positions the child elements of this UltraPictureBox.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle r = this.RectInsideBorders;

			// SSP 5/31/06 BR12877
			// Clear the child elements directly and recreate what we need.
			//
			this.ChildElements.Clear( );

			// Load up the element (the render method will do all the work of drawing the element)
			// 
			EmbeddableUIElementBase element = this.ImageRendererElement;
		
			// Set the Rect for the element. This is particularly important the first time
			// through, since the element is created by the editor and there's not
			// yet a valid Rect at that time.
            //
			element.Rect = r;

			this.ChildElements.Add(element);
		}

		#endregion // PositionChildElements

		#endregion Protected / Public Methods

		#region Public Properties

		#region ImageRendererElement
		
        /// <summary>
        /// Gets the UltraPictureBox's ImageRenderer UIElement
        /// </summary>
		private EmbeddableUIElementBase ImageRendererElement
		{
			get 
			{
				UltraPictureBox pictureBox = this.PictureBox;

				EmbeddableEditorBase editorTemp = pictureBox.ImageRenderer;

				this.imageRendererElement = editorTemp.GetEmbeddableElement( this,
	                pictureBox.EditorOwner, pictureBox, /*target*/
	                true, // synch properties
	                true, // editorProps
	                true, // childElementNeedsSync
	                false, // forEditMode
	                this.imageRendererElement);

				return this.imageRendererElement;
			}
		}
		#endregion ImageRendererElement

		#region PictureBox
		/// <summary>
    /// The UltraPictureBox control associated with this UI element.
		/// </summary>
		/// <returns>Returns an UltraPictureBox Control object.</returns>
		public UltraPictureBox PictureBox
		{
			get { return (UltraPictureBox)Control; }
		}
		#endregion PictureBox

		#region UIRole
		/// <summary>
		/// The UI role for this element. This specifies the UIRole assigned to the associated component.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				AppStyling.ComponentRole role = this.GetComponentRole();

				return StyleUtils.GetRole( role, StyleUtils.Role.UltraPictureBox );
			}
		}
		#endregion UIRole

		#endregion // Public Properties
	}

	#endregion UltraPictureBoxControlUIElement Class
}
