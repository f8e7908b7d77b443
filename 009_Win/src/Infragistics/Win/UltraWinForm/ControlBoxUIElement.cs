using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;



namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// Represents the area on a <see cref="Form"/> in which its icon is displayed. When this element is double-clicked
    /// the <see cref="Form"/> is closed.
    /// </summary>
    public class ControlBoxUIElement : ImageUIElement
    {
        #region Private Members

        private Form        form;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ControlBoxUIElement"/>.
        /// </summary>
        public ControlBoxUIElement( UIElement parent, Image image, Form form ) : base ( parent, image )
        {
            this.form = form;
        }

        #endregion Constructor

        #region Initialize

        internal void Initialize(UIElement parent, Image image, Form form)
        {
            this.InitImageElement(image);
            this.form = form;
            this.SetParent(parent);
        }
        #endregion Initialize

        #region Properties

        #region FormManager

        private UltraFormManager FormManager
        {
            get
            {
                UltraFormDockArea dockArea = this.Control as UltraFormDockArea;
                if (dockArea != null)
                    return dockArea.FormManager;

                return null;
            }
        }
        #endregion //FormManager

        #region BorderSides

        /// <summary>
        /// This property is overriden. No border sides are drawn.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return 0;
            }
            set
            {
                base.BorderSides = value;
            }
        }
        #endregion BorderSides

        #endregion Properties

        #region Methods

        #region DrawTheme

        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            return false;
        }
        #endregion DrawTheme

        #region GetNonClientHitTestCode

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode(System.Drawing.Point point)
        {
            return NativeWindowMethods.HTCLIENT;
        }
        #endregion GetNonClientHitTestCode

        #region InitAppearance

        /// <summary>
        /// Intializes an <see cref="AppearancePropFlags"/> structure and a <see cref="AppearanceData"/> structure with the context
        /// resolved/param passed appearance.
        /// </summary>
        /// <param name="appearanceData">Reference to an unassigned AppearanceData structure that will have its members populated according to the property flags set in the next parameter. </param>
        /// <param name="requestedProps">Specifies the property flags that are to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            UltraFormDockArea dockArea = this.Control as UltraFormDockArea;
            if (dockArea != null)
            {
                dockArea.FormManager.ResolveControlBoxAppearance(ref appearanceData, ref requestedProps);
            }

            base.InitAppearance(ref appearanceData, ref requestedProps);
        }
        #endregion InitAppearance

        #region OnDoubleClick

        /// <summary>
        /// Called when the element is double-clicked.
        /// </summary>
        /// <param name="adjustableArea">True if the element was double-clicked in the adjustable area (such as the border).</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            if (!adjustableArea)
                this.form.Close();

            base.OnDoubleClick(adjustableArea);
        }
        #endregion // OnDoubleClick 

        #region OnMouseDown
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            UltraFormManager fm = this.FormManager;

            if (null != fm)
            {
                Rectangle rect;

                // If the form is a mdi child form and that mdi child form is maximized, then
                // use the mdi parent's rectangle so we can dispaly the system menu within the
                // caption buttons of the mdi child form.
                //
                if (this.form.IsMdiChild && FormWindowState.Maximized == this.form.WindowState)
                {
                    Form mdiParent = Utilities.GetMdiParent(this.form);
                    rect = mdiParent.RectangleToScreen(this.Rect);
                }
                else
                    rect = this.form.RectangleToScreen(this.Rect);

                fm.ShowSystemMenu(this.form, rect);
                return true;
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion OnMouseDown

        #endregion Methods
    }
}
