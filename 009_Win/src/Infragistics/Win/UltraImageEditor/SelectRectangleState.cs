/*
 * Runs a rectangular selection tool over the owner's ARGB pixel arrays, which are indexed [x, y].
 * With no selection, a drag that starts inside the image draws a marquee through the owner's
 * ReversePixel flags. On release, the covered pixels are lifted into copyImage, and workingImage
 * becomes a clone of the editor image with that area filled with DrawingBackColor. While a
 * selection exists, mouse down hit-tests for a move or one of eight resize handles. Each mouse
 * move then recomposites copyImage over workingImage into owner.EditImage. The original* fields
 * hold the last committed state; CommitChanges refreshes them, and Undo, Escape and edit-info
 * restore read from them.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion
namespace Infragistics.Win.UltraImageEditor
{
    #region SelectRectangleState
    internal class SelectRectangleState : EditStateBase
    {
        #region Member variables

        /// <summary>
        /// Moves from NoSelection to DraggingSelection while a marquee is drawn, then to Selection
        /// on release. From Selection it enters MoveSelection or ResizeSelection for the length of
        /// a drag, and returns to Selection on mouse up.
        /// </summary>
        protected SelectionMode mode;

        /// <summary>
        /// These original* fields are the state captured at the last CommitChanges,
        /// BeforeEditInfoApplied or AfterEditInfoApplied. Undo and Escape roll back to them, and
        /// PopulateEditInfo stores them.
        /// </summary>
        protected int[,]    originalWorkingImage;
        /// <summary>
        /// Holds the background drawn everywhere outside the selection. If Ctrl is held at mouse
        /// down, it is replaced by a clone of the current composited image, so the selected pixels
        /// stay behind as a copy when the selection is moved or resized.
        /// </summary>
        protected int[,]    workingImage;
        /// <summary>
        /// Holds the lifted or pasted pixels, drawn at selectRect. It is null after ResetSelection,
        /// so methods that loop over it need an active selection.
        /// </summary>
        protected int[,]    copyImage;
        protected int[,]    originalCopyImage;

        /// <summary>
        /// Set in MouseDown from the handle under the cursor, and read on every mouse move in
        /// ShowMousedOverPixel while resizing.
        /// </summary>
        private UltraImageEditor.ResizeType resizeType;
        /// <summary>
        /// Also serves as the fixed anchor for resizing. Each mouse move rebuilds selectRect from
        /// this rectangle plus the total displacement since mouse down, rather than adding up small
        /// steps.
        /// </summary>
        protected Rectangle originalSelectRect;
        protected Rectangle selectRect = Rectangle.Empty;

        private Cursor currentCursor;
        /// <summary>
        /// Set when OffsetSelection defers its commit. KeyUp clears it and commits once for all
        /// nudges made before the key release.
        /// </summary>
        private bool isShifting = false;
		#endregion
        #region Constructor
        public SelectRectangleState(UltraImageEditor owner) : base(owner)
        {
            this.mode           = SelectionMode.NoSelection;
            this.currentCursor  = Cursors.Arrow;
        }
        #endregion
        #region Base Overrides

        #region AfterEditInfoApplied
		/// <summary>
		/// Restores the selection from an SRSEditInfo, writing the same values into both the
		/// current and the original fields so the restored state counts as committed. Any other
		/// AdditionInfo leaves the state untouched. The mode follows the rectangle: a non-empty
		/// rectangle means Selection.
		/// </summary>
		public override void AfterEditInfoApplied(EditInfo ei)
		{
			SRSEditInfo srsei = ei.AdditionInfo as SRSEditInfo;

			if(null != srsei)
			{
				this.copyImage = this.originalCopyImage = srsei.CopyImage;
				this.workingImage = this.originalWorkingImage = srsei.WorkingImage;
				this.selectRect = this.originalSelectRect = srsei.SelectRect;

				if(this.selectRect != Rectangle.Empty)
					this.mode = SelectionMode.Selection;
				else
					this.mode = SelectionMode.NoSelection;
			}
		}
		#endregion //AfterEditInfoApplied

		#region BeforeEditInfoApplied
        /// <summary>
        /// Snapshots the current references into the original fields before an edit info is
        /// applied.
        /// </summary>
        public override void BeforeEditInfoApplied()
		{
			this.originalCopyImage		= this.copyImage;
			this.originalWorkingImage   = this.workingImage;
			this.originalSelectRect     = this.selectRect;
		}
		#endregion

		#region EscapeKeyPressed
		/// <summary>
		/// With a mouse button held, an in-progress marquee is dropped without a commit. In any
		/// mode with a selection, the copy and rectangle return to their committed values and are
		/// redrawn. Setting isCancelled makes later mouse moves and the mouse up ignore the drag,
		/// and that mouse up clears the flag. With no button held, the selection is cleared and
		/// committed.
		/// </summary>
		protected override void EscapeKeyPressed()
		{
			if(Control.MouseButtons != MouseButtons.None)
			{
				if(this.mode == SelectionMode.DraggingSelection)
					this.ResetSelection(false);
				else if(this.mode != SelectionMode.NoSelection)
				{
					this.copyImage		= this.originalCopyImage;
					this.selectRect     = this.originalSelectRect;
					this.DrawCopyOnEditImage();

					this.mode = SelectionMode.Selection;
					this.owner.DarkRect = Rectangle.Empty;
				}
				this.isCancelled = true;
                this.owner.RepaintMagView();
			}
			else
				this.ResetSelection();
		}
		#endregion

		#region KeyDown
		/// <summary>
		/// Delete removes the current selection. All other keys fall through to the base handling.
		/// </summary>
		public override void KeyDown(KeyEventArgs e)
		{
			switch(e.KeyData)
			{
				case Keys.Delete:
					this.DeleteSelection();
					break;
				default:
					base.KeyDown(e);
					break;
			}
		}
		#endregion

		#region KeyUp
		/// <summary>
		/// Any key release ends a deferred nudge from OffsetSelection, committing the accumulated
		/// offset as one change.
		/// </summary>
		public override void KeyUp(KeyEventArgs e)
		{
			if(this.isShifting == true)
			{
				this.isShifting = false;
				this.CommitChanges();
			}
		}
		#endregion

		#region MouseDown
		/// <summary>
		/// The virtual mouse-down point is the origin for move and resize deltas and the fixed
		/// corner of a marquee. Nothing else happens unless a selection already exists.
		/// </summary>
		public override void MouseDown(Point virtualPosition)
		{
            this.mouseDownPosition = virtualPosition;
			if(this.mode == SelectionMode.Selection)
			{
				// The hit test uses the current client-space mouse position rather than
				// virtualPosition, because the edge-middle handles are narrower than one virtual
				// pixel and are checked in real pixels.
				PositionType pt = this.GetPositionType(owner.PointToClient(Control.MousePosition));
				switch(pt)
				{
					case PositionType.NewSelect:
						// Clicking outside drops the selection without committing. Because the
						// mode is now NoSelection, the same drag can start a new marquee.
						this.ResetSelection(false);
						break;
					case PositionType.Move:
						this.mode			= SelectionMode.MoveSelection;
						// While moving, the owner's DarkRect marks the rectangle at its starting
						// place.
						this.owner.DarkRect = selectRect;
						if((Control.ModifierKeys & Keys.Control) != 0)
							workingImage = (int[,])this.owner.EditImage.Clone();
						break;
					default:
						// Every remaining position type is a resize handle, mapped below to the
						// matching ResizeType.
						this.mode = SelectionMode.ResizeSelection;
						switch(pt)
						{
							case PositionType.SizeNSTop:
								this.resizeType = UltraImageEditor.ResizeType.TopCenter;
								break;
							case PositionType.SizeNSBottom:
								this.resizeType = UltraImageEditor.ResizeType.BottomCenter;
								break;
							case PositionType.SizeWELeft:
								this.resizeType = UltraImageEditor.ResizeType.LeftCenter;
								break;
							case PositionType.SizeWERight:
								this.resizeType = UltraImageEditor.ResizeType.RightCenter;
								break;
							case PositionType.SizeNWSETopLeft:
								this.resizeType = UltraImageEditor.ResizeType.TopLeftCorner;
								break;
							case PositionType.SizeNWSEBottomRight:
								this.resizeType = UltraImageEditor.ResizeType.BottomRightCorner;
								break;
							case PositionType.SizeNESWTopRight:
								this.resizeType = UltraImageEditor.ResizeType.TopRightCorner;
								break;
							case PositionType.SizeNESWBottomLeft:
								this.resizeType = UltraImageEditor.ResizeType.BottomLeftCorner;
								break;
						}
						if((Control.ModifierKeys & Keys.Control) != 0)
							workingImage = (int[,])this.owner.EditImage.Clone();
						break;
				}
			}
		}
		#endregion

		#region MouseUp
		/// <summary>
		/// Acts only when all buttons are released and the gesture was not cancelled. A cancelled
		/// gesture just clears isCancelled here, ready for the next one.
		/// </summary>
		public override void MouseUp(Point virtualPosition)
		{
			if(isCancelled == false && Control.MouseButtons == MouseButtons.None)
			{
				if(this.mode == SelectionMode.MoveSelection)
				{
					this.mode          = SelectionMode.Selection;
					// The final offset is the total displacement since mouse down. For example,
					// down at (10,10) and up at (14,7) moves the rectangle by (4,-3).
					this.selectRect.Offset(virtualPosition.X - this.mouseDownPosition.X, virtualPosition.Y - mouseDownPosition.Y);
					Rectangle r = new Rectangle(new Point(0, 0), new Size(this.owner.EditImage.GetLength(0), this.owner.EditImage.GetLength(1)));
					// A selection dropped entirely outside the image bounds is discarded with a
					// commit.
					if(!r.IntersectsWith(this.selectRect))
					{
						this.ResetSelection();
					}
					// Commits only if the rectangle differs from the committed one, so a click
					// with no movement adds no change. After the reset above the two are equal, so
					// no second commit happens.
					this.CommitChangesIfSelectionMoved();
					this.owner.DarkRect = Rectangle.Empty;
				}
				else if(this.mode == SelectionMode.ResizeSelection)
				{     
					this.mode = SelectionMode.Selection;
					// During the drag, each redraw stretched a temporary copy from the unchanged
					// copyImage. Here the stretch is baked in, so copyImage matches selectRect's
					// size again.
					this.copyImage = StretchImage(this.selectRect.Size, this.copyImage);
					this.CommitChangesIfSelectionMoved();
				}
				else if(this.mode == SelectionMode.DraggingSelection &&
					this.mouseDownPosition.X >= 0 &&
					this.mouseDownPosition.X < this.owner.EditImage.GetLength(0) &&
					this.mouseDownPosition.Y >= 0 &&
					this.mouseDownPosition.Y < this.owner.EditImage.GetLength(1))
				{
					// An empty rectangle after a marquee drag means nothing was selected.
					if(this.selectRect != Rectangle.Empty)
					{
						this.mode = SelectionMode.Selection;
						// EditImage itself still shows the pixels under the selection. Only
						// workingImage gets the back-colour hole, which becomes visible once the
						// selection moves or is deleted.
						this.workingImage = (int[,])this.owner.EditImage.Clone();
						this.copyImage = this.GetImagePortion(selectRect);

						// The fill is clamped to the RealImage dimensions.
						int X = System.Math.Min(selectRect.Right, this.owner.RealImage.GetLength(0));
						int Y = System.Math.Min(selectRect.Bottom, this.owner.RealImage.GetLength(1));

						for(int i = System.Math.Max(0, selectRect.X); i < X; i++)
							for(int j = System.Math.Max(0, selectRect.Y); j < Y; j++)
								workingImage[i, j] = this.owner.DrawingBackColor.ToArgb();
					}
					else
						this.mode = SelectionMode.NoSelection;

					// Commits the new selection, then clears every ReversePixel flag so the
					// marquee outline is no longer marked.
					this.CommitChanges();
					for(int i = 0; i < this.owner.ReversePixel.GetLength(0); i++)
						for(int j = 0; j < this.owner.ReversePixel.GetLength(1); j++)
							this.owner.ReversePixel[i, j] = false;
				}
                // Runs for every uncancelled release, whatever branch was taken.
                this.owner.RepaintMagView();
			}
			else
				this.isCancelled = false;
		}
		#endregion

		#region PopulateEditInfo
		/// <summary>
		/// Stores the last committed state, not the in-progress values, and sets ChangeState.
		/// </summary>
		public override void PopulateEditInfo(EditInfo ei)
		{
			ei.AdditionInfo = new SRSEditInfo(this.originalCopyImage, this.originalWorkingImage, this.originalSelectRect);
			ei.ChangeState = true;
		}
		#endregion

		#region Undo
		/// <summary>
		/// Returns true only when it cancelled a gesture in progress: a marquee, a move or a
		/// resize. In Selection or NoSelection modes it changes nothing and returns false.
		/// </summary>
		public override bool Undo()
		{
			if(this.mode == SelectionMode.DraggingSelection)
			{
				this.ResetSelection(false);

				// Clears the marquee flags over the EditImage dimensions.
				for(int i = 0; i < this.owner.EditImage.GetLength(0); i++)
					for(int j = 0; j < this.owner.EditImage.GetLength(1); j++)
						this.owner.ReversePixel[i, j] = false;

				this.isCancelled = true;
				return true;
			}
			else if(this.mode == SelectionMode.MoveSelection ||
				this.mode == SelectionMode.ResizeSelection)
			{
				// Rolls back all three values to the committed state and recomposites EditImage
				// from them.
				this.mode = SelectionMode.Selection;
				this.selectRect = this.originalSelectRect;
				this.copyImage = originalCopyImage;
				this.workingImage = originalWorkingImage;
				this.owner.DarkRect = Rectangle.Empty;
				this.DrawCopyOnEditImage();

				this.isCancelled = true;
				return true;
			}
			return false;
		}
		#endregion

		#region ShowMousedOverPixel
		/// <summary>
		/// Receives the previous and current virtual mouse positions. With a button held and no
		/// cancel, it previews a move or resize, or draws the marquee. With no button held, it
		/// reverses pixels along the path from the old to the new position when outside the
		/// selection (inflated by one pixel). It repaints the magnified view only when the cursor
		/// enters that area from outside.
		/// </summary>
		public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
		{
            if(MouseButtons.None != Control.MouseButtons)
            {
                if(this.isCancelled == false)
                {
                    const int MINIMUMDIMENSION = 1;

                    if(this.mode == SelectionMode.MoveSelection)
                    {
                        // oldPosition is the offset drawn on the previous move. The first repaint
                        // covers the rectangle at that old place, one pixel larger on each side to
                        // take in the outline.
                        Point oldPosition = new Point(oldVirtualPosition.X - this.mouseDownPosition.X, oldVirtualPosition.Y - this.mouseDownPosition.Y);
                        Point diffPosition = new Point(virtualPosition.X - this.mouseDownPosition.X, virtualPosition.Y - this.mouseDownPosition.Y);
                        Rectangle darkRect = this.selectRect;
                        darkRect.Offset(diffPosition);
                        this.owner.DarkRect = darkRect;

                        // Composites at the offset without touching selectRect, which stays at its
                        // mouse-down place until MouseUp applies the offset.
                        this.DrawCopyOnEditImage(diffPosition);

                        this.RepaintVirtualRectangle(Rectangle.FromLTRB(this.selectRect.Left + oldPosition.X - 1, this.selectRect.Top + oldPosition.Y - 1,
                            this.selectRect.Right + oldPosition.X + 1, this.selectRect.Bottom + oldPosition.Y + 1), true);

                        this.RepaintVirtualRectangle(Rectangle.FromLTRB(this.selectRect.Left + diffPosition.X, this.selectRect.Top + diffPosition.Y,
                            this.selectRect.Right + diffPosition.X, this.selectRect.Bottom + diffPosition.Y), true);

                        this.owner.FireDuringImageEdit();
                    }
                    else if(this.mode == SelectionMode.ResizeSelection)
                    {
                        // Every handle keeps a size of at least one pixel and holds the opposite
                        // edge fixed. For TopCenter with Y=10 and Height=20 (bottom 30), a drag of
                        // +25 gives Y=min(35,29)=29 and Height=max(1,-5)=1, so the bottom stays at
                        // 30. Edges that a case does not assign keep their current values.
                        Point diffPosition = new Point(virtualPosition.X - this.mouseDownPosition.X, virtualPosition.Y - this.mouseDownPosition.Y);
                        switch(this.resizeType)
                        {
                            case UltraImageEditor.ResizeType.TopCenter:
                                this.selectRect.X       = this.originalSelectRect.X;
                                this.selectRect.Y       = Math.Min(this.originalSelectRect.Y + diffPosition.Y, this.originalSelectRect.Bottom - MINIMUMDIMENSION);
                                this.selectRect.Width   = this.originalSelectRect.Width;
                                this.selectRect.Height  = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Height - diffPosition.Y);
                                break;
                            case UltraImageEditor.ResizeType.BottomCenter:
                                this.selectRect.Height  = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Height + diffPosition.Y);
                                break;
                            case UltraImageEditor.ResizeType.LeftCenter:
                                this.selectRect.X       = Math.Min(this.originalSelectRect.X + diffPosition.X, this.originalSelectRect.Right - MINIMUMDIMENSION);
                                this.selectRect.Y       = this.originalSelectRect.Y;
                                this.selectRect.Width   = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Width - diffPosition.X);
                                this.selectRect.Height  = this.originalSelectRect.Height;
                                break;
                            case UltraImageEditor.ResizeType.RightCenter:
                                this.selectRect.Width   = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Width + diffPosition.X);
                                break;
                            case UltraImageEditor.ResizeType.TopLeftCorner:
                                this.selectRect.X       = Math.Min(this.originalSelectRect.X + diffPosition.X, this.originalSelectRect.Right - MINIMUMDIMENSION);
                                this.selectRect.Y       = Math.Min(this.originalSelectRect.Y + diffPosition.Y, this.originalSelectRect.Bottom - MINIMUMDIMENSION);
                                this.selectRect.Width   = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Width - diffPosition.X);
                                this.selectRect.Height  = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Height - diffPosition.Y);
                                break;
                            case UltraImageEditor.ResizeType.TopRightCorner:
                                this.selectRect.Y       = Math.Min(this.originalSelectRect.Y + diffPosition.Y, this.originalSelectRect.Bottom - MINIMUMDIMENSION);
                                this.selectRect.Width   = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Width + diffPosition.X);
                                this.selectRect.Height  = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Height - diffPosition.Y);

                                this.selectRect.X       = this.originalSelectRect.X;
                                break;
                            case UltraImageEditor.ResizeType.BottomLeftCorner:
                                this.selectRect.X       = Math.Min(this.originalSelectRect.X + diffPosition.X, this.originalSelectRect.Right - MINIMUMDIMENSION);
                                this.selectRect.Width   = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Width - diffPosition.X);
                                this.selectRect.Height  = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Height + diffPosition.Y);
                                this.selectRect.Y       = this.originalSelectRect.Y;
                                break;
                            case UltraImageEditor.ResizeType.BottomRightCorner:
                                this.selectRect.Width   = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Width + diffPosition.X);
                                this.selectRect.Height  = Math.Max(MINIMUMDIMENSION, this.originalSelectRect.Height + diffPosition.Y);
                                break;
                        }

                        // In ResizeSelection mode, this draw stretches copyImage to the current
                        // size on every move.
                        this.DrawCopyOnEditImage();
                        this.owner.RepaintMagView();
                        this.owner.FireDuringImageEdit();
                    }
                    else if(this.mouseDownPosition.X >= 0 && this.mouseDownPosition.X < this.owner.EditImage.GetLength(0) &&
                        this.mouseDownPosition.Y >= 0 && this.mouseDownPosition.Y < this.owner.EditImage.GetLength(1))
                    {
                        if(this.mode == SelectionMode.NoSelection)
                        {
                            // The first move of a marquee drag switches the mode and repaints the
                            // row and column through the cursor and an outline just outside the
                            // image.
                            this.mode = SelectionMode.DraggingSelection;
                            this.RepaintVirtualRectangle(Rectangle.FromLTRB(virtualPosition.X, 0, virtualPosition.X + 1, this.owner.EditImage.GetLength(1)), false);
                            this.RepaintVirtualRectangle(Rectangle.FromLTRB(0, virtualPosition.Y, this.owner.EditImage.GetLength(0), virtualPosition.Y + 1), false);
                            this.RepaintVirtualRectangleOutline(Rectangle.FromLTRB(-1, -1, this.owner.EditImage.GetLength(0) + 1, this.owner.EditImage.GetLength(1) + 1));
                        }
                        else if(this.mode == SelectionMode.DraggingSelection)
                        {
                            this.SelectionDragged(virtualPosition);
                        }
                    }
                }
            }
            else if(this.mode == SelectionMode.NoSelection || Rectangle.Inflate(this.selectRect, 1, 1).Contains(virtualPosition) == false)
				this.ReversePixelsInLine(oldVirtualPosition, virtualPosition);
            else if(Rectangle.Inflate(this.selectRect, 1, 1).Contains(oldVirtualPosition) == false)
                this.owner.RepaintMagView();
		}
		#endregion

		#endregion

        #region Methods
		/// <summary>
		/// Recomposites with the selection at its own location.
		/// </summary>
		private void DrawCopyOnEditImage()
        {
            this.DrawCopyOnEditImage(new Point(0, 0));
        }

		/// <summary>
		/// Clamps the selection to the image bounds before hit-testing, so the handles of a partly
		/// off-image selection sit on its visible edges. For example, X=-5, Y=2, Width=10, Height=4
		/// is tested as left 0, top 2, right 5, bottom 6.
		/// </summary>
		private PositionType GetPositionType(Point realPosition)
		{
			return this.GetPositionType(realPosition, Rectangle.FromLTRB(Math.Max(0, this.selectRect.Left), Math.Max(0, this.selectRect.Top),
				Math.Min(this.owner.EditImage.GetLength(0), this.selectRect.Right), Math.Min(this.owner.EditImage.GetLength(1), this.selectRect.Bottom)));
		}

        /// <summary>
        /// The result has r's size, while source offsets come from selectRect's location. MouseUp
        /// passes selectRect itself.
        /// </summary>
        protected int[,] GetImagePortion(Rectangle r)
        {
            int[,] returnImage = new int[r.Width, r.Height];
            for(int i = 0; i < r.Width; i++)
                for(int j = 0; j < r.Height; j++)
                    returnImage[i, j] = this.owner.EditImage[i + this.selectRect.X, j + this.selectRect.Y];
            return returnImage;
        }

        /// <summary>
        /// Rebuilds every EditImage pixel within workingImage's bounds. Pixels inside selectRect,
        /// shifted by the offset, come from the copy; all others come from workingImage. With
        /// selectRect at (2,3) and offset (1,0), pixel (3,3) reads copy[0,0]. Copy pixels that fall
        /// outside the image are not drawn.
        /// </summary>
        protected virtual void DrawCopyOnEditImage(Point offsetFromSelectRect)
        {
            if(this.mode == SelectionMode.ResizeSelection)
            {
                // While resizing, a stretched temporary copy is drawn so the stored copyImage
                // keeps its mouse-down pixels.
                int[,] copyImage = SelectRectangleState.StretchImage(this.selectRect.Size, this.copyImage);
                for(int i = 0; i < this.workingImage.GetLength(0); i++)
                    for(int j = 0; j < this.workingImage.GetLength(1); j++)
                        if(this.selectRect.Contains(i - offsetFromSelectRect.X, j - offsetFromSelectRect.Y))
                            this.owner.EditImage[i, j] = copyImage[i - this.selectRect.X - offsetFromSelectRect.X, j - this.selectRect.Y - offsetFromSelectRect.Y];
                        else
                            this.owner.EditImage[i, j] = this.workingImage[i, j];
            }
            else
            {
                for(int i = 0; i < this.workingImage.GetLength(0); i++)
                    for(int j = 0; j < this.workingImage.GetLength(1); j++)
                        if(this.selectRect.Contains(i - offsetFromSelectRect.X, j - offsetFromSelectRect.Y))
                            this.owner.EditImage[i, j] = this.copyImage[i - this.selectRect.X - offsetFromSelectRect.X, j - this.selectRect.Y - offsetFromSelectRect.Y];
                        else
                            this.owner.EditImage[i, j] = this.workingImage[i, j];
            }
        }

        /// <summary>
        /// The rectangle spans both the anchor pixel and the current pixel, clamped to the image.
        /// Down at (5,5) and current at (2,8) gives left 2, top 5, right 6, bottom 9, which is a
        /// 4×4 selection. Its border pixels are then flagged in ReversePixel, and both the new and
        /// the old outlines are repainted.
        /// </summary>
        protected virtual void SelectionDragged(Point virtualPosition)
        {
            Rectangle oldRect = this.selectRect;
            int left	= Math.Max(0, Math.Min(virtualPosition.X, this.mouseDownPosition.X));
            int top		= Math.Max(0, Math.Min(virtualPosition.Y, this.mouseDownPosition.Y));
            int right   = Math.Min(this.owner.EditImage.GetLength(0), Math.Max(virtualPosition.X, this.mouseDownPosition.X) + 1);
            int bottom  = Math.Min(this.owner.EditImage.GetLength(1), Math.Max(virtualPosition.Y, this.mouseDownPosition.Y) + 1);

            this.selectRect = Rectangle.FromLTRB(left, top, right, bottom);

            for(int i = this.selectRect.Left; i < this.selectRect.Right; i ++)
            {
                this.owner.ReversePixel[i, this.selectRect.Top] = true;
                this.owner.ReversePixel[i, this.selectRect.Bottom - 1] = true;
            }
            for(int i = this.selectRect.Top; i < this.selectRect.Bottom; i ++)
            {
                this.owner.ReversePixel[this.selectRect.Left, i] = true;
                this.owner.ReversePixel[this.selectRect.Right - 1, i] = true;
            }
            this.RepaintVirtualRectangleOutline(this.selectRect);
            this.RepaintVirtualRectangleOutline(oldRect);
        }

        /// <summary>
        /// Resizes an image from its original size to the new size passed in. Returns
        /// the resulting image.
        /// </summary>
        /// <param name="newSize"></param>
        /// <param name="originalImage"></param>
        /// <returns></returns>
        protected static int[,] StretchImage(Size newSize, int[,] originalImage)
        {
            // Uses nearest-neighbour sampling at pixel centres. Shrinking a width of 4 to 2 reads
            // columns (int)(4*0.5/2)=1 and (int)(4*1.5/2)=3. Since (i+0.5)/newWidth stays below 1,
            // indexes never reach the source length. A zero target dimension yields an empty
            // array.
            float origX = (float)originalImage.GetLength(0);
            float origY = (float)originalImage.GetLength(1);
            int[,] returnImage = new int[newSize.Width, newSize.Height];
            for(int i = 0; i < newSize.Width; i ++)
                for(int j = 0; j < newSize.Height; j ++)
                    returnImage[i, j] = originalImage[(int)(origX * (i + .5) / newSize.Width), (int)(origY * (j + .5) / newSize.Height)];
            return returnImage;
        }

        /// <summary>
        /// Used when changing colors.
        /// </summary>
        /// <param name="existingColor"></param>
        /// <param name="newColor"></param>
        public void ChangeColor(Color existingColor, Color newColor)
        {
            // Replaces only exact ARGB matches, alpha included, and only inside copyImage. It then
            // redraws, commits and repaints the selection.
            int oldArgb = existingColor.ToArgb();
            int newArgb = newColor.ToArgb();
            for(int i = 0; i < this.copyImage.GetLength(0); i++)
                for(int j = 0; j < this.copyImage.GetLength(1); j++)
                    if(this.copyImage[i, j] == oldArgb)
                        this.copyImage[i, j] = newArgb;
            this.DrawCopyOnEditImage();
            this.CommitChanges();
            this.RepaintVirtualRectangle(this.selectRect, false);
        }

		/// <summary>
		/// Commits the changes made to the image and stores the current selection state as the original state.
		/// </summary>
		public virtual void CommitChanges()
		{
			// The original fields take the same array references, not copies. A later in-place
			// edit of copyImage, as in ChangeColor or InvertColors, therefore also changes
			// originalCopyImage until the next reassignment.
			this.owner.CommitChanges();

			this.originalSelectRect = this.selectRect;
			this.originalWorkingImage = this.workingImage;
			this.originalCopyImage = this.copyImage;
		}

		/// <summary>
		/// Depending on whether a change was made, will commit changes or not to allow for undo/redo.
		/// </summary>
		public void CommitChangesIfSelectionMoved()
		{
			// Check whether a change has been made.
			if(this.originalSelectRect != this.selectRect)
				this.CommitChanges();
		}

        /// <summary>
        /// Deletes the selection. Just resets the selection to an empty rectangle and sets the
        /// EditImage to the working image.
        /// </summary>
        public void DeleteSelection()
        {
            // EditImage becomes a clone of the background. The selected area therefore shows the
            // back colour, or the source pixels if Ctrl made workingImage a plain clone. The
            // cleared selection is committed.
            if(this.mode == SelectionMode.NoSelection)
                return;
            this.owner.EditImage = (int[,])this.workingImage.Clone();
            this.ResetSelection();
        }

        /// <summary>
        /// Flips the selection horizontally.
        /// </summary>
        public void FlipHorizontally()
        {
            // The clone only supplies an array of the right shape, and every element is
            // overwritten. Column i moves to width-1-i, so for width 5, column 0 goes to 4 and
            // column 2 stays put.
            int[,] newCopyImage = (int[,])this.copyImage.Clone();
            for(int i = 0; i < this.copyImage.GetLength(0); i++)
                for(int j = 0; j < this.copyImage.GetLength(1); j++)
                    newCopyImage[this.copyImage.GetLength(0) - 1 - i, j] = this.copyImage[i, j];
            this.copyImage = newCopyImage;
            this.DrawCopyOnEditImage();
            this.CommitChanges();
            this.RepaintVirtualRectangle(this.selectRect, false);
        }

        /// <summary>
        /// Flips the selection vertically.
        /// </summary>
        public void FlipVertically()
        {
            // Row j moves to height-1-j. Otherwise the flow matches the horizontal flip: redraw,
            // commit, repaint.
            int[,] newCopyImage = (int[,])this.copyImage.Clone();
            for(int i = 0; i < this.copyImage.GetLength(0); i++)
                for(int j = 0; j < this.copyImage.GetLength(1); j++)
                    newCopyImage[i, this.copyImage.GetLength(1) - 1 - j] = this.copyImage[i, j];
            this.copyImage = newCopyImage;
            this.DrawCopyOnEditImage();
            this.CommitChanges();
            this.RepaintVirtualRectangle(this.selectRect, false);
        }

		/// <summary>
		/// Gets the type of selection rectangle position the point is over.
		/// </summary>
		/// <param name="realPosition">Location in client</param>
		/// <param name="visibleSelectRect">The rectangle to use as the select rect</param>
		/// <returns>Which resizing nubbin the mouse would be over.</returns>
		public PositionType GetPositionType(Point realPosition, Rectangle visibleSelectRect)
		{
			// Handles lie on a one-pixel ring just outside visibleSelectRect. The four ring
			// corners are corner handles. An edge-middle handle also needs the real cursor
			// coordinate to fall between the real-pixel positions of the midpoints ±0.5; for Top
			// 10 and Bottom 20 these are 14.5 and 15.5. Any other point on the ring or inside
			// means Move, and anywhere else means NewSelect.
			Point virtualPosition = this.owner.GetVirtualPosition(realPosition);

            Rectangle checkRectangle = visibleSelectRect;
            checkRectangle.Inflate(1, 1);
			if(checkRectangle.Contains(virtualPosition))
			{
				if(virtualPosition.X == visibleSelectRect.Left - 1)
				{
					if(virtualPosition.Y == visibleSelectRect.Top - 1)
						return PositionType.SizeNWSETopLeft;
					else if(virtualPosition.Y == visibleSelectRect.Bottom)
						return PositionType.SizeNESWBottomLeft;
					else
					{
						int top = this.owner.GetRealYPixel((visibleSelectRect.Top + visibleSelectRect.Bottom - 1) / 2F) + this.owner.PMagView.Location.Y;
						int bottom = this.owner.GetRealYPixel((visibleSelectRect.Top + visibleSelectRect.Bottom + 1) / 2F) + this.owner.PMagView.Location.Y;
						if(realPosition.Y >= top && realPosition.Y < bottom)
							return PositionType.SizeWELeft;
					}
				}
				else if(virtualPosition.X == visibleSelectRect.Right)
				{
					if(virtualPosition.Y == visibleSelectRect.Top - 1)
						return PositionType.SizeNESWTopRight;
					else if(virtualPosition.Y == visibleSelectRect.Bottom)
						return PositionType.SizeNWSEBottomRight;
					else
					{
						int top = this.owner.GetRealYPixel((visibleSelectRect.Top + visibleSelectRect.Bottom - 1) / 2F) + this.owner.PMagView.Location.Y;
						int bottom = this.owner.GetRealYPixel((visibleSelectRect.Top + visibleSelectRect.Bottom + 1) / 2F) + this.owner.PMagView.Location.Y;
						if(realPosition.Y >= top && realPosition.Y < bottom)
							return PositionType.SizeWERight;
					}
				}
				else if(virtualPosition.Y == visibleSelectRect.Top - 1 || virtualPosition.Y == visibleSelectRect.Bottom)
				{
					int left = this.owner.GetRealXPixel((visibleSelectRect.Left + visibleSelectRect.Right - 1) / 2F) + this.owner.PMagView.Location.X;
					int right = this.owner.GetRealXPixel((visibleSelectRect.Left + visibleSelectRect.Right + 1) / 2F) + this.owner.PMagView.Location.X;
					if(realPosition.X >= left && realPosition.X < right)
					{
						if(virtualPosition.Y == visibleSelectRect.Top - 1)
							return PositionType.SizeNSTop;
						else
							return PositionType.SizeNSBottom;
					}
				}
				return PositionType.Move;
			}
			return PositionType.NewSelect;
		}

        /// <summary>
        /// Inverts the copy image.
        /// </summary>
        public virtual void InvertColors()
        {
            // Keeps alpha and replaces each RGB channel with 255 minus its value. For example,
            // (A255, R10, G200, B0) becomes (A255, R245, G55, B255).
            for(int i = 0; i < this.copyImage.GetLength(0); i++)
                for(int j = 0; j < this.copyImage.GetLength(1); j++)
                {
                    Color c = Color.FromArgb(this.copyImage[i, j]);
                    this.copyImage[i, j] = Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B).ToArgb();
                }
            this.DrawCopyOnEditImage();
            this.RepaintVirtualRectangle(this.selectRect, false);
            this.CommitChanges();
        }

		/// <summary>
		/// Tells the ImageEditState that the mouse moved. This is so that cursor changes can be made when necessary.
		/// </summary>
		/// <param name="virtualPosition">The position the mouse is over in virtual terms.</param>
		/// <param name="realPosition">The position the mouse is over in realized terms.</param>
		public void MouseMovePerRealPixel(Point virtualPosition, Point realPosition)
		{
			// Updates the cursor only when no button is held, so the cursor chosen before a drag
			// stays fixed during it.
			if(Control.MouseButtons == MouseButtons.None)
			{
				if(this.mode != SelectionMode.NoSelection)
				{
					PositionType pt = this.GetPositionType(realPosition);
					switch(pt)
					{
						case PositionType.NewSelect:
							this.currentCursor = Cursors.Arrow;
							break;
						case PositionType.Move:
							this.currentCursor = Cursors.SizeAll;
							break;
						case PositionType.SizeNSTop:
						case PositionType.SizeNSBottom:
							this.currentCursor = Cursors.SizeNS;
							break;
						case PositionType.SizeWELeft:
						case PositionType.SizeWERight:
							this.currentCursor = Cursors.SizeWE;
							break;
						case PositionType.SizeNWSETopLeft:
						case PositionType.SizeNWSEBottomRight:
							this.currentCursor = Cursors.SizeNWSE;
							break;
						case PositionType.SizeNESWTopRight:
						case PositionType.SizeNESWBottomLeft:
							this.currentCursor = Cursors.SizeNESW;
							break;
						default:
							break;
					}
				}
				else
					this.currentCursor = Cursors.Arrow;
			}
		}

        /// <summary>
        /// Offsets the current selection.
        /// </summary>
        /// <param name="offset"></param>
        public void OffsetSelection(Point offset, bool waitForKeyUp)
        {
            // The repaint covers the union of the committed and the current rectangle, one pixel
            // larger. With deferred commits, this spans every position reached since the last
            // commit.
            this.selectRect.Offset(offset);
            this.DrawCopyOnEditImage();
            this.RepaintVirtualRectangle(Rectangle.Inflate(Rectangle.Union(this.originalSelectRect, this.selectRect), 1, 1), false);
            if(waitForKeyUp)
                this.isShifting = true;
            else
                this.CommitChanges();
        }

        /// <summary>
        /// Resets the selection.
        /// </summary>
        public void ResetSelection()
        {
            // Clears the selection and commits the result.
            this.ResetSelection(true);
        }

		/// <summary>
		/// Resets the selection and tells if changes should be committed.
		/// </summary>
		/// <param name="commitChanges">If true, will commit changes to EditInfos (useful for Undo/Redo).</param>
		public virtual void ResetSelection(bool commitChanges)
		{
			// Clears the rectangle and copy but leaves workingImage and EditImage alone. The last
			// composited pixels therefore remain in the image.
			this.selectRect         = Rectangle.Empty;
			this.copyImage          = null;
			this.mode               = SelectionMode.NoSelection;
			this.currentCursor      = Cursors.Arrow;
			if(commitChanges)
				this.CommitChanges();
            this.owner.RepaintMagView();
        }

        /// <summary>
        /// Rotates the original selection image to the left.
        /// </summary>
        public virtual void RotateLeft()
        {
            // Rotates the committed originalCopyImage, not the current copy; the two match after
            // each commit. Source pixel (i,j) goes to (j, W-1-i), so in a 3×2 source, (0,0) lands
            // at (0,2). The rectangle keeps its top-left corner and swaps width and height.
            this.copyImage = new int[this.originalCopyImage.GetLength(1), this.originalCopyImage.GetLength(0)];
            for(int i = 0; i < this.originalCopyImage.GetLength(0); i ++)
                for(int j = 0; j < this.originalCopyImage.GetLength(1); j ++)
                    this.copyImage[j, this.originalCopyImage.GetLength(0) - 1 - i] = this.originalCopyImage[i, j];

            this.selectRect = new Rectangle(this.selectRect.Location, new Size(this.selectRect.Height, this.selectRect.Width));

            this.DrawCopyOnEditImage();
            // The old area must be repainted before CommitChanges, because the commit overwrites
            // originalSelectRect with the rotated rectangle.
            this.RepaintVirtualRectangle(Rectangle.Inflate(this.originalSelectRect, 1, 1), false);
            this.CommitChanges();
            this.RepaintVirtualRectangle(Rectangle.Inflate(this.selectRect, 1, 1), false);
        }

        /// <summary>
        /// Rotates the original selection image to the right.
        /// </summary>
        public virtual void RotateRight()
        {
            // Source pixel (i,j) goes to (H-1-j, i), so (0,0) lands at (H-1, 0).
            this.copyImage = new int[this.originalCopyImage.GetLength(1), this.originalCopyImage.GetLength(0)];
            for(int i = 0; i < this.originalCopyImage.GetLength(0); i ++)
                for(int j = 0; j < this.originalCopyImage.GetLength(1); j ++)
                    this.copyImage[this.originalCopyImage.GetLength(1) - 1 - j, i] = this.originalCopyImage[i, j];

            this.selectRect = new Rectangle(this.selectRect.Location, new Size(this.selectRect.Height, this.selectRect.Width));

            this.DrawCopyOnEditImage();
            // Repaints the pre-rotation area before the commit replaces originalSelectRect.
            this.RepaintVirtualRectangle(Rectangle.Inflate(this.originalSelectRect, 1, 1), false);
            this.CommitChanges();
            this.RepaintVirtualRectangle(Rectangle.Inflate(this.selectRect, 1, 1), false);
        }

        public void SetPasteImage(System.Drawing.Bitmap image)
        {
            // The current EditImage becomes the background, and the bitmap is placed at the origin
            // as a new selection, then drawn and committed. Parts of a bitmap larger than the
            // image are kept in copyImage but not drawn.
            this.workingImage = (int[,])this.owner.EditImage.Clone();
            this.copyImage = new int[image.Width, image.Height];
            this.selectRect = new Rectangle(new Point(0, 0), image.Size);
            this.mode = SelectionMode.Selection;

			for(int i = 0; i < image.Width; i ++)
                for(int j = 0; j < image.Height; j ++)
                    this.copyImage[i, j] = image.GetPixel(i, j).ToArgb();

            this.DrawCopyOnEditImage();
            this.CommitChanges();
            this.RepaintVirtualRectangle(this.selectRect, false);
        }
        #endregion 

        #region Properties

        #region CopyImage
        /// <summary>
        /// The current image that is being used for the clipboard action.
        /// </summary>
        public int[,] CopyImage
        {
            // Returns null whenever the rectangle is empty, even if copyImage still holds an
            // array.
            get { return this.selectRect == Rectangle.Empty ? null : this.copyImage; }
            set { this.copyImage = value; }
        }
        #endregion

		#region Cursor
		public override Cursor Cursor
		{
			get { return this.currentCursor; }
		}
		#endregion

		#region EditMode
		public override ImageEditMode EditMode
		{
			get { return ImageEditMode.SelectRectangle; }
		}
		#endregion

        #region IsSelectionMade
        /// <summary>
        /// True during a marquee drag as well as for a finished selection.
        /// </summary>
        public bool IsSelectionMade
        {
            get { return (this.mode != SelectionMode.NoSelection); }
        }
        #endregion

        #region SelectRect
        public Rectangle SelectRect
        {
            get { return this.selectRect; }
            set
            {
                // Sets the mode from the rectangle's emptiness only; copyImage and workingImage
                // are left unchanged.
                this.selectRect = value;
                if(this.selectRect != Rectangle.Empty)
                    this.mode = SelectionMode.Selection;
                else
                    this.mode = SelectionMode.NoSelection;
            }
        }
        #endregion

        #region ShouldDrawSelectRect
        public bool ShouldDrawSelectRect
        {
            // Excludes MoveSelection, where DarkRect marks the rectangle, and DraggingSelection,
            // where the marquee is drawn through ReversePixel flags.
            get { return (this.mode == SelectionMode.Selection || this.mode == SelectionMode.ResizeSelection); }
        }
        #endregion

        #endregion

        #region Private/Internal Members
        #region Enums
        /// <summary>
        /// Hit-test results from GetPositionType. MouseMovePerRealPixel maps each one to a cursor,
        /// and MouseDown maps each Size value to a ResizeType.
        /// </summary>
        internal enum PositionType
        {
            NewSelect,
            Move,
            SizeNSTop,
            SizeNSBottom,
            SizeWELeft,
            SizeWERight,
            SizeNWSETopLeft,
            SizeNWSEBottomRight,
            SizeNESWTopRight,
            SizeNESWBottomLeft,
        }
        protected enum SelectionMode
        {
            NoSelection,
            DraggingSelection,
            Selection,
            MoveSelection,
            ResizeSelection,
        }
        #endregion
        #region EditInfo classes
        /// <summary>
        /// Holds the three committed values for an edit info. The arrays are stored by reference,
        /// not copied.
        /// </summary>
        protected class SRSEditInfo
        {
            private int[,] copyImage;
            private int[,] workingImage;
            private Rectangle selectRect;
            public SRSEditInfo(int[,] copyImage, int[,] workingImage, Rectangle selectRect)
            {
                this.copyImage = copyImage;
                this.workingImage = workingImage;
                this.selectRect = selectRect;
            }

            public int[,] CopyImage { get { return this.copyImage; } }
            public int[,] WorkingImage { get { return this.workingImage; } }
            public Rectangle SelectRect { get { return this.selectRect; } }
        }
        #endregion
        #endregion
    }
    #endregion
}
