using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UIElementRoles;

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>
    ///  Represents the border and text area of the progress bar
    /// </summary>
    public class ProgressBarUIElement : UIElement
    {
        private IProgressBarInfo progressInfo;
        private TextUIElement textElement = null;

        private ProgressBarFillUIElement fillElement;

        private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressBarUIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="info">Object that encompasses progress bar properties.</param>
        public ProgressBarUIElement( UIElement parent, IProgressBarInfo info )
            : base( parent )
        {
            if ( null == info )
                throw new ArgumentNullException();

            this.progressInfo = info;
        }

        /// <summary>
        /// Gets the progress info associated with this element.
        /// </summary>
        protected internal IProgressBarInfo ProgressInfo
        {
            get { return this.progressInfo; }
        }

        /// <summary>
        /// The text as shown in the area of the container.
        /// </summary>
        public string Text
        {
            get { return this.TextElement.Text; }
        }

        /// <summary>
        /// Returns the currently progress percentage complete.
        /// </summary>
        public int Percent
        {
            get
            {
                if ( this.ProgressInfo == null )
                    return 0;

                decimal delta = this.ProgressInfo.Maximum - this.ProgressInfo.Minimum;
                decimal percent = delta == 0 ? 0 : (decimal)(this.ProgressInfo.Value - this.ProgressInfo.Minimum) / delta;
                return (int)(percent * 100);
            }
        }

        /// <summary>
        /// Returns the element that draws the text.
        /// </summary>
        private TextUIElement TextElement
        {
            get
            {
                if ( null == this.textElement )
                {
                    this.textElement = new TextUIElement( this, string.Empty );
                }

                return this.textElement;
            }
        }

        private ProgressBarFillUIElement FillElement
        {
            get
            {
                if ( null == this.fillElement )
                    this.fillElement = new ProgressBarFillUIElement( this );

                return this.fillElement;
            }
        }

        private Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if ( this.subObjectPropChangeHandler == null )
                    this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

                return this.subObjectPropChangeHandler;
            }
        }

        /// <summary>
        /// Overridden. Returns the element's UI role
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                if ( null == this.ProgressInfo )
                    return null;
                // The UI role can be a UICustomRole, so we need to get it from the progress info
                return this.ProgressInfo.UIRole;
            }
        }

        [Obsolete( "The Initialize method is obsolete. No longer used. Scheduled for removal in an upcoming release." )]
        /// <summary>
        /// Initializes the object
        /// </summary>
        /// <param name="progressInfo">The owner implements IProgressBarInfo interface.</param>
        public void Initialize( IProgressBarInfo progressInfo )
        {
            if ( progressInfo == null )
                throw new ArgumentNullException( Shared.SR.GetString( "LE_ArgumentNullException_147" ) );

            // We no longer subscribe for the property changes here anymore since we
            // are no longer keeping track of the element objects.
            //
            this.progressInfo = progressInfo;
        }

        private void OnSubObjectPropChange( Infragistics.Shared.PropChangeInfo propChangeInfo )
        {
            this.DirtyChildElements();
        }

        private void InitializeText()
        {
            string formattedText = UltraProgressBar.FormatText( this.ProgressInfo, null );
            if ( string.Compare( formattedText,
                this.TextElement.Text,
                false,
                System.Globalization.CultureInfo.CurrentCulture ) != 0 )
                this.TextElement.Text = formattedText;
        }

        /// <summary>
        /// Initializes the appearance based on the current customer values.
        /// </summary>
        /// <param name="appearance">Appearance to be initialized</param>
        /// <param name="requestedProps">flags indicating what properties should to set on the appearance</param>
        protected override void InitAppearance( ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps )
        {
            // Figure out what props to merge - don't bother with the backcolor since we draw the border ourselves.
            bool mergeTextHAlign = ( requestedProps & AppearancePropFlags.TextHAlign ) != 0;
            bool mergeTextVAlign = ( requestedProps & AppearancePropFlags.TextVAlign ) != 0;

            if ( this.ProgressInfo != null )
            {
                this.ProgressInfo.ResolveAppearance( ref appearance, ref requestedProps );
            }

            if ( mergeTextHAlign )
                this.TextElement.TextHAlign = appearance.TextHAlign;

            if ( mergeTextVAlign )
                this.TextElement.TextVAlign = appearance.TextVAlign;

            // set the text
            this.InitializeText();

            bool vertical = this.ProgressInfo.Orientation == Orientation.Vertical;
            if ( this.TextElement.Vertical != vertical )
                this.TextElement.Vertical = vertical;

            if ( this.TextElement.Rotated != vertical )
                this.TextElement.Rotated = vertical;
        }

        /// <summary>
        /// Overridden. Invoked by DirtyChildElements to position the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // Position the fill ui element. The 3d-ness of the border is drawn by the text
            // and the fill element.
            // 
            // ------------------------------------------------------------------------------
            Rectangle rect = this.RectInsideBorders;

            // clear out child element collection first
            this.ChildElements.Clear();

            // Position the text element
            // 
            this.TextElement.Rect = rect;
            this.ChildElements.Add( this.TextElement );

            // Position the fill ui element.
            // 
            this.FillElement.Rect = rect;
            this.ChildElements.Add( this.FillElement );
            // ------------------------------------------------------------------------------
        }

        /// <summary>
        /// Overridden. Draws the element using XP themes.
        /// </summary>
        /// <param name="drawParams">The drawing parameters</param>
        /// <returns>True if the element was drawn</returns>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            return XPThemes.ProgressBar.DrawProgressBarBorder( this.ProgressInfo.Orientation, ref drawParams,
                this.Rect, drawParams.InvalidRect );
        }

        // The BorderStyle of IProgressBarInfo is honored instead of the BorderStyle
        // property of the control.
        // 
        #region BorderStyle

        /// <summary>
        /// Overridden. Returns the border style for element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.ProgressInfo.BorderStyle;
            }
        }
        #endregion // BorderStyle

        /// <summary>
        /// Draws the background color; additional drawing beyond base UIElement drawing.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        /// <remarks>
        /// <para class="note">
        /// <b>Note:</b> To ensure correct drawing when overriding, please refer to the "Drawing Books" section in
        /// <see cref="UIElement.DrawImpl"/>.
        /// </para>
        /// </remarks>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            base.DrawBackColor( ref drawParams );
        }
    }
}
