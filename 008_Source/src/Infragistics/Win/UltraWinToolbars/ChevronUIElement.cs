#region Using directives

using System.Drawing;
using System.Drawing.Imaging;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region ChevronUIElement 

    /// <summary>
    /// A UIElement that draws the up/down arrows.
    /// </summary>
    public class ChevronUIElement : Infragistics.Win.ImageUIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ChevronUIElement"/> class.
        /// </summary>
        /// <param name="parentElement">Parent element</param>
        /// <param name="image">Image</param>
        internal ChevronUIElement(Infragistics.Win.UIElement parentElement, Image image)
            : base(parentElement, image)
        {
        }

        #endregion //Constructor
        #region Base Overrides

        #region GetImageAttributes

        /// <summary>
        /// Called to gets the Attribute settings used by the
        /// Graphics object when drawing the image.
        /// </summary>
        /// <param name="drawParams">Parameters used when drawing the element.</param>
        protected override System.Drawing.Imaging.ImageAttributes GetImageAttributes(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            ImageAttributes imageAttributes = base.GetImageAttributes(ref drawParams);

            // Magenta is the remapped color since it will 
            // match the Magenta ForeColor used in the resources
			Color colorRemap = drawParams.AppearanceData.ForeColor;
            if ( colorRemap != Color.Magenta )
            {
                ColorMap[] map = new ColorMap[1];
                map[0] = new ColorMap();
                map[0].NewColor = colorRemap;
                map[0].OldColor = Color.Magenta;

                imageAttributes.SetRemapTable(map);
            }

            return imageAttributes;
        }

        #endregion //GetImageAttributes

        #endregion //Base Overrides
    }

    #endregion //ChevronUIElement
}
