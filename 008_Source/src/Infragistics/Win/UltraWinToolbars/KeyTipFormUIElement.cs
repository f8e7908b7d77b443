/*
 * Acts as the root UI element of the key tip form. It paints no background of its own, and on each
 * layout pass it rebuilds its children from the key tips the manager currently holds.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System.Windows.Forms;

    internal class KeyTipFormUIElement : ControlUIElementBase
    {
        #region Fields

        private KeyTipForm form;
        private KeyTipManager keyTipManager;

        #endregion // Fields

        #region Constructor

        public KeyTipFormUIElement(KeyTipForm form, KeyTipManager keyTipManager)
            : base(form, form)
        {
            this.form = form;
            this.keyTipManager = keyTipManager;
        }

        #endregion // Constructor

        #region Base Class Overrides

        /// <summary>
        /// Takes the back colour request out of the flags before calling base, so the base cannot
        /// resolve it again and the area stays transparent.
        /// </summary>
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            if (((int)requestedProps & (int)AppearancePropFlags.BackColor) != 0)
            {
                requestedProps = requestedProps & (Infragistics.Win.AppearancePropFlags)~(int)AppearancePropFlags.BackColor;
                appearance.BackColor = System.Drawing.Color.Transparent;
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Children are rebuilt from scratch on every pass. Tips that are not visible are left out,
        /// and each element is attached to this form before it is added.
        /// </summary>
        protected override void PositionChildElements()
        {
            ((System.Collections.ArrayList)this.ChildElements).Clear();

            foreach (KeyTip keyTip in this.keyTipManager.CurrentKeyTips)
            {
                if (keyTip.IsVisible)
                {
                    keyTip.UIElement.SetForm(this.form);
                    this.ChildElements.Add(keyTip.UIElement);
                }
            }
        }

        #endregion //Base Class Overrides
    }
}
