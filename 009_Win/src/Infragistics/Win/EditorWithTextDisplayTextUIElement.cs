using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// UIElement class used to display pretty printed text of the editor with text control.
	/// </summary>
	/// <remarks>
	/// <para class="body">This element can display the text of the number or datetime, applying such formatting as grouping characters, etc.
	/// The text that is displayed will be controlled by the mask if a mask has been used.</para>
	/// </remarks>
	public class EditorWithTextDisplayTextUIElement: TextUIElement
	{	
		#region Private Member Variables

		private EditorWithTextUIElement editorWithTextUIElement  = null;
		
		#endregion // Private Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <b>EditorWithTextDisplayTextUIElement</b>.
		/// </summary>
		/// <param name="parentElement">Parent element</param>
		/// <param name="text">Initial text that will be shown.</param>
		public EditorWithTextDisplayTextUIElement( UIElement parentElement, string text )
			: base( parentElement, text )
		{
			if ( parentElement is EditorWithTextUIElement )
				this.editorWithTextUIElement = parentElement as EditorWithTextUIElement;
		}

		#endregion

		#region Element Support Methods

		/// <summary>
		/// Overridden. Called when the mouse button is pressed over the element.
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <param name="adjustableArea">Not applicable</param>
		/// <param name="captureMouseForElement">Capture mouse on this element</param>
		/// <returns>Whether or not to return and stop bubbling up this message.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			EditorWithText editorWithText = this.editorWithTextUIElement.Editor as EditorWithText;

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Pass mouse button released events to the EditorUIElement from <see cref="TextUIElement"/>.
		/// </summary>
		/// <param name="e">The event args</param>
		/// <returns>True to stop bubbling</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			EditorWithText editorWithText = this.editorWithTextUIElement.Editor as EditorWithText;
            if( editorWithText != null )
                editorWithText.EnteringEditFromMouseClick = false;

            return base.OnMouseUp( e );
		}

		#endregion // Element Support Methods

		#region InitAppearance

		/// <summary>
		/// Used to initialize the appearance of element. 
		/// </summary>
		/// <remarks>
		/// <para class="body">This element responds to the appearance properties associated
		/// with the main editor element, such as those associated with the
		/// <b>Inactive</b> and <b>Disabled</b> states.</para> 
		/// </remarks>
		/// <param name="appearance">An appearance object.</param>
		/// <param name="requestedPropFlags">The properties that are needed.</param>
		protected override void InitAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedPropFlags )
		{
            if ( this.editorWithTextUIElement.HighestLevelEmbeddableElement.IsToolTip )
                EmbeddableEditorBase.ApplyToolTipAppearance( ref appearance, ref requestedPropFlags, this.editorWithTextUIElement );

            bool isHotTracking = this.editorWithTextUIElement.IsHotTracking;

            if ( !this.editorWithTextUIElement.Owner.ResolveAppearance(
                this.editorWithTextUIElement.OwnerContext,
                ref appearance, 
                ref requestedPropFlags, 
                EmbeddableEditorArea.Custom,
                isHotTracking,
                "SelectedText" ) )
            {
                base.InitAppearance( ref appearance, ref requestedPropFlags );
            }

            if ( this.editorWithTextUIElement != null && this.editorWithTextUIElement.IsInEditMode )
            {
                EditorWithText editorWithText = this.editorWithTextUIElement.Editor as EditorWithText;
                if ( editorWithText != null && editorWithText.DisplaysTextBoxWhenInEditMode( this.editorWithTextUIElement ) )
                {
                    EditorWithText.MakeAppearanceOpaque( ref appearance );
                    appearance.BackGradientStyle = GradientStyle.None;
                }
            }
		}

		#endregion // InitAppearance

		#region DrawsFocusRect

        /// <summary>
        /// Determines whether this element should draw a focus rect.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get 
            {
                return this.editorWithTextUIElement.Owner.ShouldDrawFocus( this.editorWithTextUIElement.OwnerContext );
            }
        }

        #endregion // DrawsFocusRect

        #region DrawBackColor

        /// <summary>
        /// Draws the back color of the element using the resolved selected text appearance.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.BackColor |
                AppearancePropFlags.BackColor2 |
                AppearancePropFlags.BackGradientStyle |
                AppearancePropFlags.BackHatchStyle;

            if ( !this.editorWithTextUIElement.Owner.ResolveAppearance(
                this.editorWithTextUIElement.OwnerContext,
                ref appearance,
                ref requestedProps,
                EmbeddableEditorArea.Custom,
                false,
                "SelectedText" ) )
                return;

            if ( appearance.BackColor.IsEmpty )
                appearance.BackColor = SystemColors.Window;

            Rectangle rect = this.RectInsideBorders;

            Control control = drawParams.ControlElement != null ? drawParams.ControlElement.Control : null;

            DrawUtility.DrawBackColor( control, drawParams.Graphics, ref appearance, rect, rect, true, drawParams.AlphaBlendMode );
        }

        #endregion // DrawBackColor

        #region Enabled

        /// <summary>
        /// Returns whether the owner of the editor element is enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return this.editorWithTextUIElement.Owner.IsEnabled( this.editorWithTextUIElement.OwnerContext );
            }
            set
            {
                base.Enabled = value;
            }
        }

        #endregion // Enabled

        #region NoPadding

        /// <summary>
        /// Returns false when the editor is a combo whose owner requires selection from the list; otherwise true.
        /// </summary>
        protected internal override bool NoPadding
        {
            get
            {
                if ( this.editorWithTextUIElement != null &&
                    this.editorWithTextUIElement.Owner != null &&
                    this.editorWithTextUIElement.Editor is EditorWithCombo &&
                    this.editorWithTextUIElement.Owner.MustSelectFromList( this.editorWithTextUIElement.OwnerContext ) )
                    return false;

                return true;
            }
        }

        #endregion // NoPadding
    }
}
