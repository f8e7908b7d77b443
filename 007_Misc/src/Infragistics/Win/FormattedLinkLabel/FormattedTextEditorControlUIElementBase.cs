using System;

using Infragistics.Shared;

using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Display area associated with the <see cref="UltraFormattedTextEditor"/> class.
	/// </summary>
	public class FormattedTextEditorControlUIElementBase : ControlUIElementBase
	{
		#region Private Vars
        private FormattedLinkEmbeddableUIElement formattedLinkEmbeddableElement;
		#endregion Private Vars

		#region Constructor
        internal FormattedTextEditorControlUIElementBase(UltraFormattedTextEditorBase control)
			: base(control, control)
		{
			// Attach the appropriate context.
			//
            this.PrimaryContext = control;
		}

		#endregion // Constructor

		#region Internal Methods

		internal UltraFormattedTextEditorBase Control
		{
			get { return (UltraFormattedTextEditorBase)PrimaryContext; }
		}
		#endregion Internal Methods

		#region EditorElement

		internal FormattedLinkEmbeddableUIElement EditorElement
		{
			get
			{
				if (null == formattedLinkEmbeddableElement)
				{
					UltraFormattedTextEditorBase control = Control;

					// The ownerContext needs to be the formatted text editor control.
					this.formattedLinkEmbeddableElement = (FormattedLinkEmbeddableUIElement)control.Editor.GetEmbeddableElement(this, control.EditorOwnerInfo, control, true, true, true, this.formattedLinkEmbeddableElement);
				}

				return this.formattedLinkEmbeddableElement;
			}
		}
		#endregion EditorElement

		#region Base class overrides

			#region InitAppearance

		/// <summary>
		/// Resolves the appearance for the control area.
		/// </summary>
		/// <param name="appData">An <see cref="Infragistics.Win.AppearanceData"/> that'll be resolved with the appearance of the control.</param>
		/// <param name="flags">A value indicating the property flags to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
            this.Control.ResolveAppearance(ref appData, ref flags);
		}

		#endregion // InitAppearance

			#region PositionChildElements

		/// <summary>
		/// Positions child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			FormattedLinkEmbeddableUIElement editorElement = this.EditorElement;
			editorElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add(editorElement);
		}
		#endregion // PositionChildElements

            #region PerformKeyAction
		/// <summary>
		/// Called from PerformAction to process key actions (only).
		/// </summary>
		/// <param name="actionCode">The action that was raised.</param>
		/// <param name="shift">True if shift is depressed.</param>
		/// <param name="control">True if control is depressed.</param>
		/// <returns>True if the action was performed.</returns>
		protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			return false;
		}
		#endregion // PerformKeyAction



        #region DrawBackColor

        /// <summary>
        /// Draws the background of the element.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        #endregion //DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Draws the element's image background.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        #endregion //DrawImageBackground


			#region UIRole

		/// <summary>
		/// Returns the UIRole used to style this element.
		/// </summary>
		public override UIRole UIRole
		{
			get { return StyleUtils.GetMainRole(this.Control); }
        }

        #endregion //UIRole




		#endregion Base class overrides

	}

	/// <summary>
	/// Display area associated with the <see cref="UltraFormattedLinkLabel"/> class.
	/// </summary>
	public class FormattedLinkLabelControlUIElement : FormattedTextEditorControlUIElementBase
	{
		#region Constructor

        internal FormattedLinkLabelControlUIElement(UltraFormattedLinkLabel linkLabel)
            : base(linkLabel)
		{
		}

		#endregion // Constructor

		#region Properties

		internal UltraFormattedLinkLabel LinkLabel
		{
			get { return (UltraFormattedLinkLabel)Control; }
		}

		#endregion // Properties
    }
}
