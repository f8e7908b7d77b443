using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// UIElement class used to represent an overflow indicator for the <see cref="EditorWithTextUIElement"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">When the owner of the associated editor indicates that the overflow indicator should be shown,
	/// this element is displayed. If the combo drop down button is shown, a tooltip is displayed while the mouse is over it.
    /// </para>    
    /// </remarks>
	public class EditorWithTextOverflowIndicatorUIElement : ImageUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the EditorWithTextOverflowIndicatorUIElement class.
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
        /// <param name="toolTipText">Text to display as a tooltip over the overflow images</param>
        public EditorWithTextOverflowIndicatorUIElement( UIElement parent, string toolTipText )
            : base( parent, null )
		{
            this.Initialize( toolTipText );
		}
        #endregion // Constructor
          
        #region Base Class Overrides
		
		#region Initialize

		internal void Initialize( string toolTipText )
		{
            this.toolTipText = toolTipText;
			this.CenterImage = true;
		}

		#endregion // Initialize

		#endregion // Base Class Overrides

			#region Mouse Event Handlers

			#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
        protected internal override void OnMouseEnter()
		{
            base.OnMouseEnter();
            bool showOverflowIndicator;
            bool showComboDropDownButton;
            Image overflowImage;

			EditorWithTextUIElement editorWithTextUIElement = this.GetAncestor( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;
			if ( editorWithTextUIElement == null )
				return;

			editorWithTextUIElement.Owner.ShouldShowOverflowIndicator( editorWithTextUIElement.OwnerContext,
				out showOverflowIndicator,
				out showComboDropDownButton,
				out overflowImage );

            if (showComboDropDownButton)
            {
                ControlUIElementBase controlElement = this.ControlElement;

                this.toolTip = new Infragistics.Win.ToolTip(controlElement.Control, controlElement.ComponentRole);
				this.toolTip.AutoPopDelay = 0;
                this.toolTip.ToolTipText = this.toolTipText;
                this.toolTip.Show();
            }
		}

            #endregion // OnMouseEnter

			#region OnMouseLeave

         /// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
        protected internal override void OnMouseLeave()
		{
            base.OnMouseLeave();

			// hide the tooltip if it is visible
			if ( this.toolTip != null && !this.toolTip.Disposed )
			{
				this.toolTip.Hide();
                this.toolTip.Dispose();
                this.toolTip = null;
			}
        }

			#endregion // OnMouseLeave

			#endregion // Mouse Event Handlers

        #region OnDispose

        /// <summary>
        /// Called when the element is being disposed
        /// </summary>
        protected override void OnDispose()
        {
            // hide the tooltip if it is visible
			if ( this.toolTip != null && false == this.toolTip.Disposed )
			{
                this.toolTip.Dispose();
                this.toolTip = null;
			}

            base.OnDispose();
        }

        #endregion // OnDispose

        #region Private Vars

        private string	                toolTipText;
		private Infragistics.Win.ToolTip toolTip;

        #endregion // Private Vars
    }
}
