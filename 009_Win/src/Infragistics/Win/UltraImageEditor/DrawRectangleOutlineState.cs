/*
 * Draws an unfilled rectangle in drawingColor on the owner's edit image, spanning from the
 * mouse-down point to the current virtual point.
 */
#region Using directives

using System;
using System.Drawing;


#endregion // Using directives

namespace Infragistics.Win.UltraImageEditor
{
	#region DrawRectangleOutlineState


	internal class DrawRectangleOutlineState : DrawShapeBase
	{
		#region Constructor

		public DrawRectangleOutlineState(UltraImageEditor owner) : base(owner) { }

		#endregion //Constructor

		#region Public Overridden Properties

		#region EditMode

		public override ImageEditMode EditMode { get { return ImageEditMode.DrawRectangleOutline; } }

		#endregion //EditMode


		#endregion //Public Overridden Properties

		#region Protected Overridden Methods

		#region DrawShape

		protected override void DrawShape( Point virtualPosition )
		{
			// Normalises the two corners so that dragging in any direction works. For example, a
			// press at (4,7) and the current point (1,3) give the rectangle (1,3,4,5). The +1
			// keeps both end pixels, so a click without movement still draws a 1x1 rectangle.
			this.owner.DrawRectangleOutlineOnEditImage(this.drawingColor, new Rectangle(Math.Min(virtualPosition.X, this.mouseDownPosition.X), 
				Math.Min(virtualPosition.Y, this.mouseDownPosition.Y), Math.Abs(virtualPosition.X - this.mouseDownPosition.X) + 1, Math.Abs(virtualPosition.Y - this.mouseDownPosition.Y) + 1));
		}


		#endregion //DrawShape
		
		#endregion // Protected Overridden Methods
	}
	
	#endregion //DrawRectangleOutlineState
}
