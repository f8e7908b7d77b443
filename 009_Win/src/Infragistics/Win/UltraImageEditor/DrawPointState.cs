/*
 * Sets single pixels of the owner's EditImage while a mouse button is held over the magnified
 * view. The left button paints DrawingForeColor and the right button paints DrawingBackColor.
 * MouseMove reuses MouseDown, so a drag paints every point it reaches. Any other button, or Undo
 * during a press, resets the edit image and sets isCancelled.
 */
#region Using directives

using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


#endregion // Using directives

namespace Infragistics.Win.UltraImageEditor
{
	#region DrawPointState

	internal class DrawPointState : EditStateBase
	{
		/// <summary>
		/// Owned by this state and released only through Dispose.
		/// </summary>
		private Cursor pencilCursor;

		#region Constructor

		public DrawPointState(UltraImageEditor owner)
			: base(owner)
		{
			Assembly assembly = typeof(Infragistics.Win.UltraControlBase).Module.Assembly;
			// Loads the pencil cursor from a resource embedded next to UltraControlBase.
			System.IO.Stream cursor = assembly.GetManifestResourceStream(typeof(Infragistics.Win.UltraControlBase), "UltraImageEditor.Cursors.Pencil.cur");
			this.pencilCursor = new Cursor(cursor);
			// The stream is closed only after the Cursor has been built from it.
			cursor.Close();
		}

		#endregion //Constructor

		#region Public Methods
		
		#region Dispose

		public void Dispose()
		{
			this.pencilCursor.Dispose();
		}
	
		#endregion //Dispose

		#endregion //Public Methods

		#region Public Overridden Properties

		#region Cursor

		public override Cursor Cursor
		{
			// The pencil shows only over the magnified view, the one area where MouseDown paints.
			get { return this.owner.IsMouseOverBlowUp ? pencilCursor : Cursors.Arrow; }
		}
	
		#endregion //Cursor

		#region EditMode

		public override ImageEditMode EditMode { get { return ImageEditMode.DrawPoint; } }

		#endregion //EditMode

		#endregion //Public Overidden Properties

		#region Public Overridden Methods

		#region MouseDown
		
		public override void MouseDown( Point virtualPosition )
		{
			if (!this.isCancelled && this.owner.IsMouseOverBlowUp)
			{
				
				// Control.MouseButtons is the live button state, and equality needs exactly one
				// button. Left and right held together fall to the else branch and cancel the
				// stroke.
				if (Control.MouseButtons == MouseButtons.Left)
					this.owner.EditImage[virtualPosition.X, virtualPosition.Y] = this.owner.DrawingForeColor.ToArgb();
				else if (Control.MouseButtons == MouseButtons.Right)
					this.owner.EditImage[virtualPosition.X, virtualPosition.Y] = this.owner.DrawingBackColor.ToArgb();
				else
				{
					// With no button held, a move does nothing. Any other combination discards the
					// edit and notifies listeners.
					if (Control.MouseButtons != MouseButtons.None)
					{
						this.isCancelled = true;
						this.owner.ResetEditImage();
						this.owner.RepaintMagView();
						this.owner.FireDuringImageEdit();
					}
					return;
				}
	
				// Repaints only the single pixel just written, as a 1x1 rectangle.
				this.RepaintVirtualRectangle(Rectangle.FromLTRB(virtualPosition.X, virtualPosition.Y, virtualPosition.X + 1, virtualPosition.Y + 1), false);
				this.owner.FireDuringImageEdit();
			}
		}
	
		#endregion //MouseDown

		#region MouseMove

		public override void MouseMove( Point virtualPosition )
		{
			this.MouseDown(virtualPosition);
		}

		#endregion //MouseMove

		#region Undo

		public override bool Undo()
		{
			if (!this.isCancelled)
			{
				// Undo can discard the edit only while a button is still held.
				if (Control.MouseButtons != MouseButtons.None)
				{
					this.owner.ResetEditImage();
					this.isCancelled = true;
					return true;
				}
			}

			// False when already cancelled or when no button is down.
			return false;
		}

		#endregion //Undo

		#endregion //Public Overridden Methods

	}
	
	#endregion //DrawPointState
}
