using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win
{
    /// <summary>
    /// The UIElement for UltraColorPicker.
    /// </summary>
    public class EmbeddableColorPickerUIElement : EditorWithTextAndDropDownUIElementBase
    {
        private ColorBoxUIElement colorBoxUIElement = null;

		/// <summary>
		/// Initializes a new instance of the <b>EmbeddableColorPickerUIElement</b> class.
		/// </summary>
		/// <param name="parentElement">Parent for this element</param>
		/// <param name="owner">The EmbeddableEditorOwnerBase object</param>
		/// <param name="editor">Editor associated with this element</param>
		/// <param name="ownerContext">The context for interpreting the data values</param>
		/// <param name="includeEditElements">Indicates whether the element is the Editing element.</param>
		/// <param name="reserveSpaceForEditElements">Indicates whether space is reserved for editing elements</param>
        /// <param name="drawOuterBorders">Indicates whether the element draws outer borders</param>
        /// <param name="isToolTip">Indicates whether the element is currently being rendered in a ToolTip</param>
        public EmbeddableColorPickerUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

        /// <summary>
        /// Returns the name of the color.
        /// </summary>
        /// <param name="color">The color for which the name is returned.</param>
        /// <returns>The display name of the color.</returns>
        public static string GetColorName(Color color)
        {
            if (color.IsKnownColor
                || color.IsNamedColor
                || color.IsSystemColor)
            {
                return color.Name;
            }

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Color));

            // empty value are serialized into an empty string.
            if (color.IsEmpty)
                return string.Empty;

            return converter.ConvertToString(color);
        }

		/// <summary>
		/// Disposes of resources associated with this instance
		/// </summary>
		protected override void OnDispose()
		{
            if (this.colorBoxUIElement != null)
            {
                this.colorBoxUIElement.Dispose();
                this.colorBoxUIElement = null;
            }
		}

        /// <summary>
        /// Returns the UIElement for the ColorBox.
        /// </summary>
        protected ColorBoxUIElement ColorBoxUIElement
        {
            get
            {
                if (this.colorBoxUIElement == null)
                {
                    this.colorBoxUIElement = new ColorBoxUIElement(this);
                }

                return this.colorBoxUIElement;
            }
        }
        
        /// <summary>
        /// Positions elements in the TextAndDropDown editor.
        /// </summary>
        /// <param name="workRect">The remaining rect</param>
        /// <param name="phase">This method will be invoked twice, one for the non-text element, and again for the text element.</param>
        /// <param name="oldElements">The existing elements collection brefore repositioning. This needs to be passed to prevent the effects of modifying a collection in a collection modified event handler</param>
        /// <returns>The remaining rect is returned</returns>
        protected override System.Drawing.Rectangle PositionElements(System.Drawing.Rectangle workRect, ChildElementPhase phase, UIElementsCollection oldElements)
		{
            // First divide out the space for the glyph
            if (phase == ChildElementPhase.BeforeTextElement)
            {
                this.ColorBoxUIElement.Color = ((ColorPickerEditor)this.Editor).GetElementDisplayColor(this);

                Rectangle colorBoxRect = workRect;
                colorBoxRect.Inflate(0, -1);
                colorBoxRect.Width = 20;
                colorBoxRect.X += 1;

                this.ColorBoxUIElement.Rect = colorBoxRect;

                this.ChildElements.Add(this.ColorBoxUIElement);

                workRect.Width -= 22;
                workRect.X += 22;
            }

            return workRect;
        }

        protected override bool InvokePositionElements
        {
            get
            {
                return true;
            }   
        }

        private EditorWithTextUIElement GetEditorWithTextChildUIElement()
        {
            for (int i = 0; i < this.ChildElements.Count; i++)
            {
                if (typeof(EditorWithTextUIElement) == this.ChildElements[i].GetType())
                    return this.ChildElements[i] as EditorWithTextUIElement;
            }

            return null;
        }
	}
}
