/*
 * Draws a straight line in drawingColor on the owner's edit image, from the point where the mouse
 * was pressed to the current virtual point.
 */
#region Using directives

using System.Drawing;


#endregion // Using directives

namespace Infragistics.Win.UltraImageEditor
{
	#region DrawLineState

	internal class DrawLineState : DrawShapeBase
	{
		#region Constructor

		public DrawLineState(UltraImageEditor owner) : base(owner) { }

		#endregion //Constructor

		#region Public Overridden Properties

		#region EditMode

		public override ImageEditMode EditMode { get { return ImageEditMode.DrawLine; } }

		#endregion //EditMode

		#endregion //Public Overridden Properties

		#region Protected Overridden Methods

		#region DrawShape

		protected override void DrawShape( Point virtualPosition )
		{
			// Each call draws from the same fixed start, mouseDownPosition, so only the end point
			// follows the mouse.
			this.owner.DrawLineOnEditImage(this.drawingColor, this.mouseDownPosition, virtualPosition);
		}

		#endregion //DrawShape

		#endregion //Protected Overridden Methods
	}
	
	#endregion //DrawLineState
}
