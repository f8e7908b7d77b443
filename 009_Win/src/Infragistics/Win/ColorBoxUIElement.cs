using System.Drawing;

namespace Infragistics.Win
{
    #region ColorBoxUIElement
    /// <summary>
    /// Displays a thumbnail of a <see cref="Color"/>.
    /// </summary>
    public class ColorBoxUIElement : UIElement
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorBoxUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public ColorBoxUIElement( UIElement parent ) : base( parent )
        { }

        #endregion // Constructors

        #region Base Class Overrides

        #region BorderStyle

        /// <summary>
        /// Gets the border style that is resolved based on the appearance and settings of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion // BorderStyle

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance using the <see cref="Color"/>.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            appearance.BackColor = this.Color;

            // Give the appearance resolution callback a
            // chance to change things.
            //
            if ( this.appearanceResolutionCallback != null )
                this.appearanceResolutionCallback( ref appearance, ref requestedProps );

            if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                // if no backcolor has been resolved then set the backcolor to transparent
                //
                appearance.BackColor = Color.Transparent;

                
                // Make sure we remove the backcolor flag from the requestedProps
                //
                requestedProps &= ~AppearancePropFlags.BackColor;
                
            }
            

            appearance.BackColorAlpha = Alpha.Opaque;

            requestedProps &= ~AppearancePropFlags.BackColor;
            
            // Remove text trimming so it doesn't force WordEllipsis!
            requestedProps &= ~AppearancePropFlags.TextTrimming;
        }

        #endregion // InitAppearance

        #endregion // Base Class Overrides

        #region Properties

		#region Color	

        /// <summary>
        /// Returns the current Color
        /// </summary>
        internal Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }
		#endregion // Color

        #region AppearanceResolutionCallback
        /// <summary>
        /// An internal property that returns/sets an event that is called
        /// by the appearance resolution.
        /// </summary>
        internal ResolveAppearanceCallback AppearanceResolutionCallback
        {
            get
            {
                return this.appearanceResolutionCallback;
            }
            set
            {
                this.appearanceResolutionCallback = value;
            }
        }
        #endregion //AppearanceResolutionCallback

        #endregion // Properties

        #region Member Variables
        private ResolveAppearanceCallback appearanceResolutionCallback;
        private Color color = SystemColors.Control;
        #endregion // Member Variables
    }
    #endregion // ColorBoxUIElement
}
