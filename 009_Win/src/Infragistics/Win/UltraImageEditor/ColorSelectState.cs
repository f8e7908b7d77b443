/*
 * Eyedropper state: clicking or dragging over the magnified view copies the pixel under the cursor
 * into a drawing color. The left button sets the owner's fore color and the right button sets the
 * back color, then the color-selected event is raised with the slot that changed. No pixels are
 * edited, so Undo reports nothing to undo. MouseUp is overridden as empty, so the base commit
 * never runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace Infragistics.Win.UltraImageEditor
{
    internal class ColorSelectState : EditStateBase
    {
        #region Private Members

        private Cursor colorSelectorCursor;

        #endregion //Private Members

        #region Constructor

        public ColorSelectState(UltraImageEditor owner)
            : base(owner)
        {
            Type t = typeof(UltraControlBase);
            // The Type overload of GetManifestResourceStream prefixes the resource name with the
            // namespace of UltraControlBase.
            Stream s = t.Module.Assembly.GetManifestResourceStream(t, "UltraImageEditor.Cursors.ColorSelector.cur");
            colorSelectorCursor = new Cursor(s);
            // The Cursor is built from the stream before the stream is closed.
            s.Close();
        }

        #endregion //Constructor

        #region Public Methods

        /// <summary>
        /// Releases the cursor loaded in the constructor.
        /// </summary>
        public void Dispose()
        {
            colorSelectorCursor.Dispose();
        }

        #endregion //Public Methods

        #region Base Class Method Overrides

        public override void MouseDown(Point virtualPosition)
        {
            if (this.owner.IsMouseOverBlowUp)
            {
                // These are exact comparisons, so holding both buttons or only the middle button
                // picks nothing.
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    // EditImage holds ARGB ints indexed [x, y]. FromArgb turns the sampled int
                    // into a Color.
                    this.owner.DrawingForeColor =
                        Color.FromArgb(this.owner.EditImage[virtualPosition.X, virtualPosition.Y]);

                    this.owner.FireColorSelectColorChanged(
                        new ColorSelectedEventArgs(this.owner.DrawingForeColor, ImageEditColorType.ForeColor));
                }
                else if (Control.MouseButtons == MouseButtons.Right)
                {
                    this.owner.DrawingBackColor =
                        Color.FromArgb(this.owner.EditImage[virtualPosition.X, virtualPosition.Y]);

                    this.owner.FireColorSelectColorChanged(
                        new ColorSelectedEventArgs(this.owner.DrawingBackColor, ImageEditColorType.BackColor));
                }
            }
        }

        public override void MouseMove(Point virtualPosition)
        {
            // Reusing MouseDown means a drag with a button held keeps sampling the pixel under the
            // cursor.
            MouseDown(virtualPosition);
        }

        /// <summary>
        /// Left empty so the base MouseUp does not commit after a pick.
        /// </summary>
        public override void MouseUp(Point virtualPosition)
        {
        }

        public override bool Undo()
        {
            // There is no real way to undo in this edit state
            return false;
        }

        public override Cursor Cursor
        {
            get
            {
                // The dropper cursor shows only over the blow-up; the arrow shows everywhere else.
                if (this.owner.IsMouseOverBlowUp)
                {
                    return this.colorSelectorCursor;
                }
                else
                {
                    return Cursors.Arrow;
                }
            }
        }

        public override ImageEditMode EditMode
        {
            get { return ImageEditMode.ColorSelect; }
        }
        #endregion //Base Class Method Overrides
    }
}
