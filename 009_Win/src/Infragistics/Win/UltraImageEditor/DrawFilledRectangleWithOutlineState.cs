/*
 * Draws a rectangle with a one-pixel outline in drawingColor and a fill in drawingColor2 onto the
 * owner's edit image. The rectangle spans from the mouse-down point to the current virtual point.
 */
#region Using directives

using System;
using System.Drawing;


#endregion // Using directives

namespace Infragistics.Win.UltraImageEditor
{
	#region DrawFilledRectangleWithOutlineState


	internal class DrawFilledRectangleWithOutlineState : DrawShapeBase
	{
		#region Constructor

		public DrawFilledRectangleWithOutlineState(UltraImageEditor owner)
			: base(owner)
		{
		}


		#endregion //Constructor

		#region Public Overridden Properties

		#region EditMode

		public override ImageEditMode EditMode
		{
			get { return ImageEditMode.DrawFilledRectangleWithOutline; }
		}

		#endregion //EditMode

		#endregion //Public Overridden Properties

		#region Protected Overridden Methods

		#region DrawShape

		protected override void DrawShape(Point virtualPosition)
		{
			// Either corner may be the press point, so Min picks the top-left and Abs+1 counts
			// both ends. For example, a press at (5,2) and the current point (2,6) give x=2, y=2,
			// width 4 and height 5.
			Rectangle shape = new Rectangle(Math.Min(virtualPosition.X, this.mouseDownPosition.X), Math.Min(virtualPosition.Y, this.mouseDownPosition.Y),
				Math.Abs(virtualPosition.X - this.mouseDownPosition.X) + 1, Math.Abs(virtualPosition.Y - this.mouseDownPosition.Y) + 1);
			this.owner.DrawRectangleOutlineOnEditImage(this.drawingColor, shape);
			// Shrinks the rectangle by one pixel on every side so the fill stays inside the
			// outline. For example, (2,2,4,5) becomes (3,3,2,3). A width or height of 1 or 2
			// becomes zero or negative.
			shape.Inflate(-1, -1);
			this.owner.DrawFilledRectangleOnEditImage(this.drawingColor2, shape);
		}


		#endregion //DrawShape

		#endregion //Protected Overridden Methods
	}
	
	#endregion //DrawFilledRectangleWithOutlineState
}
