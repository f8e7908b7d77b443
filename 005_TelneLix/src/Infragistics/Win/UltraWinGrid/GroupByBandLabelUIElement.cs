using System;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Class that is used to display a band label in the GroupByBox. It also provides accessibility information to
    /// assistive technology devices.
    /// </summary>
    public class GroupByBandLabelUIElement : UIElement
    {
        #region Variables
        AccessibleObject accessibleObject;

        GroupByBox.ButtonDefinition buttonDef;
        #endregion Variables

        #region Required methods

        // initialize the UIElement.
        internal GroupByBandLabelUIElement( UIElement parent, GroupByBox.ButtonDefinition buttonDef )
            : base( parent )
        {
            init( buttonDef );
        }

        internal void init( GroupByBox.ButtonDefinition buttonDef )
        {
            this.buttonDef = buttonDef;
            TextUIElement textUIElement = (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true );

            if ( textUIElement != null )
                textUIElement.Text = buttonDef.Caption;
        }

        /// <summary>
        /// Returns the border style of the band label.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.GroupByBox.BandLabelBorderStyleResolved;
            }
        }

        #endregion Required methods

        #region Helpers

        internal GroupByBox GroupByBox
        {
            get
            {
                return (GroupByBox)this.Parent.GetContext( typeof( GroupByBox ), true );
            }
        }

        internal UltraGridBand Band
        {
            get
            {
                return buttonDef.band;
            }
        }

        #endregion Helpers

        #region Overriden methods

        /// <summary>
        /// Initializes the passed in appearance
        /// </summary>
        /// <param name="appearance">The Appearance Object to initialize</param>
        /// <param name="requestedProps">Flags identifying which properties are needed</param>
        /// <remarks>
        /// <p class="body">On Entry: requestedProps contains a list of all of the properties needed
        /// by the caller.</p>
        /// <p class="body">On Exit: requestedProps contains a list of unresolved properties. Any 
        /// properties that were resolved in the call to this method should be removed from the 
        /// list.</p>
        /// </remarks>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.GroupByBox.ResolveBandLabelAppearance( ref appearance, requestedProps );
            requestedProps = requestedProps & ~AppearancePropFlags.ForceResolve
                & ~AppearancePropFlags.BackColor
                & ~AppearancePropFlags.BackColor2
                & ~AppearancePropFlags.BackGradientStyle
                & ~AppearancePropFlags.BackHatchStyle
                & ~AppearancePropFlags.BorderAlpha;
        }

        /// <summary>
        /// Positions the child elements - called by the framework as needed
        /// </summary>
        protected override void PositionChildElements()
        {
            // get our child elements
            UIElementsCollection oldChildElements = this.childElementsCollection;

            // clear our list of child elements
            this.childElementsCollection = null;

            // extract any elements we want to reuse
            TextUIElement textElem = (TextUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( TextUIElement ), true );
            ImageUIElement imageElem = (ImageUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( ImageUIElement ), true );

            // this is the rect we will put the child text/image elements in
            Rectangle textRect = this.RectInsideBorders;

            // get our appearance
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.Image |
                AppearancePropFlags.ForeColor |
                AppearancePropFlags.TextHAlign | AppearancePropFlags.FontData |
                AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

            InitAppearance( ref appData, ref flags );

            // get the element's image
            Image image = null;
            Size imageSize = Size.Empty;
            this.GroupByBox.CalcDisplayedImageSize( appData, textRect.Height, out image, out imageSize );

            if ( image != null )
            {
                if ( null == imageElem )
                    imageElem = new ImageUIElement( this, image );
                else
                    imageElem.Image = image;

                imageElem.Scaled = true;

                // restrict the width to 2 less than the rect. We don't want the image overlapping 
                // the border
                if ( textRect.Width > 2 && imageSize.Width > textRect.Width - 2 )
                    imageSize.Width = textRect.Width - 2;

                // set the rect of the image
                Rectangle imageRect = textRect;
                imageRect.Width = imageSize.Width;
                imageRect.Height = imageSize.Height;
                DrawUtility.AdjustHAlign( appData.ImageHAlign, ref imageRect, textRect );
                DrawUtility.AdjustVAlign( appData.ImageVAlign, ref imageRect, textRect );

                // avoid overlapping borders with the image
                if ( imageRect.Top == textRect.Top )
                    imageRect.Y++;
                else if ( imageRect.Bottom == textRect.Bottom )
                    imageRect.Y--;

                switch ( appData.ImageHAlign )
                {
                    case HAlign.Center:
                        break;

                    case HAlign.Right:
                        imageRect.X--;
                        textRect.Width -= imageRect.Width + 1;
                        break;

                    default:
                        imageRect.X++;
                        textRect.Width -= imageRect.Width + 1;
                        textRect.X += imageRect.Width + 1;
                        break;
                }

                imageElem.Rect = imageRect;
                this.ChildElements.Add( imageElem );
            }

            if ( null == textElem )
                textElem = new TextUIElement( this, buttonDef.Caption );

            textElem.Text = buttonDef.Caption;
            textElem.Rect = textRect;
            this.ChildElements.Add( textElem );
        }
        #endregion Overriden methods

        #region AccesibleObject

        /// <summary>
        /// Gets a value indicating whether this Element is accessible from the point of view of an assistive device.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the AccessibleObject that represents this UIElement.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if ( this.accessibleObject == null )
                {
                    this.accessibleObject = this.Band.Layout.Grid.CreateAccessibilityInstance( this );
                }

                return this.accessibleObject;
            }
        }

        public class GroupByBandlLabelAccessibleObject : UIElementAccessibleObject
        {
            public GroupByBandlLabelAccessibleObject( GroupByBandLabelUIElement element ) : base( element, AccessibleRole.StaticText ) { }

            private GroupByBox.ButtonDefinition Button
            {
                get
                {
                    return ( (GroupByBandLabelUIElement)this.UIElement ).buttonDef;
                }
            }

            public override string Name
            {
                get
                {
                    string name = base.Name;
                    if ( name == null )
                    {
                        GroupByBox.ButtonDefinition button = this.Button;
                        name = Infragistics.Win.Utilities.StripMnemonics( button.Caption );
                    }

                    return name;
                }
                set
                {
                    base.Name = value;
                }
            }
        }
        #endregion AccesibleObject
    }
}
