using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
    #region UltraOptionSetUIElement Class

	/// <summary>
	/// The main element for an UltraOptionSet control.
	/// </summary>
    public class UltraOptionSetUIElement : ControlUIElementBase
    {
        #region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="control">The UltraOptionSet associated with the UIElement tree</param>
        public UltraOptionSetUIElement(UltraOptionSet control) : base(control, control )
		{
		}
		#endregion //Constructor

        #region Base class overrides

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements within the control
		/// </summary>
		protected override void PositionChildElements()
		{
			// Save off the elements collection before calling create
			//
			UIElementsCollection elementsToReuse = this.childElementsCollection;

			// make sure this is only initialize once
			if (this.childElementsCollection != null)
				this.childElementsCollection = null;

			OptionSetEmbeddableUIElement uiElement = (OptionSetEmbeddableUIElement)UIElement.ExtractExistingElement(elementsToReuse, typeof(OptionSetEmbeddableUIElement), true);

			// Get/create an embeddable element for the option set editor
			EmbeddableUIElementBase embeddableUIElement = this.UltraOptionSetControl.OptionSetEditor.GetEmbeddableElement(
				this,
				this.UltraOptionSetControl.OwnerInfo,
				this.UltraOptionSetControl,
				true, true, false, uiElement);

			embeddableUIElement.Rect = this.RectInsideBorders;

			// Put the option set editor in edit mode
			if (!this.UltraOptionSetControl.OptionSetEditor.IsInEditMode)
				this.UltraOptionSetControl.OptionSetEditor.EnterEditMode(embeddableUIElement);

            this.ChildElements.Add(embeddableUIElement);
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
        /// Overriden. Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">The structure to initialize.</param>
		/// <param name="requestedProps">An AppearancePropFlags value indicating which appearance properties are being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.UltraOptionSetControl.ResolveAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

        #region UIRole

        /// <summary>
        /// Returns the UIRole associated with the element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraOptionSet);
            }
        }
        #endregion //UIRole

        #endregion //Base class overrides

        #region Properties

        #region UltraOptionSetControl

		/// <summary>
		/// Returns the associated UltraOptionSet instance.
		/// </summary>
        private UltraOptionSet UltraOptionSetControl
        {
            get
            {
                return this.Control as UltraOptionSet;
            }
        }
        #endregion // UltraOptionSetControl

        #region BorderStyle
        /// <summary>
        /// Returns the resolved border style of the control.
        /// </summary>
        public override Infragistics.Win.UIElementBorderStyle BorderStyle
        {
            get
            {
				return this.UltraOptionSetControl.BorderStyleResolved;
            }

        }

        #endregion // BorderStyle

        #endregion	//Properties

		#region OnPreMouseDown
		/// <summary>
		/// Overridden. OnPreMouseDown processes mouse down events. Returns true if further processing should be terminated.
		/// </summary>
		/// <param name="msgInfo">The MouseMessageInfo populated with all events for the mouse down event.</param>
		/// <returns>True if further processing should terminate.</returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			if (msgInfo.Buttons != MouseButtons.Right)
			{
				// If the control is enabled and the control does not have the input focus
				// set the input focus to the control
				if (this.Control.Enabled && !this.Control.ContainsFocus)
				{
					if (!UltraOptionSetControl.IsDesignMode)
						EditorUtilities.FocusControl(this.Control);

					// We should return and not proccess the mouse down
					// because the first click of a mouse down should be to get the focus.
					if (!this.Control.ContainsFocus && !UltraOptionSetControl.IsDesignMode)
						return true;
				}
			}

			// Else we have the focus and should start the editing process...

			OptionSetEmbeddableUIElement chkE = (this.GetDescendant(typeof(OptionSetEmbeddableUIElement)) as OptionSetEmbeddableUIElement);

			if (chkE != null)
			{
				if (!chkE.Editor.IsInEditMode)
				{
					chkE.Editor.EnterEditMode(chkE);
					chkE.Owner.OnEnterEditor(chkE.Editor);
				}
			}

			return false;
		}
		#endregion OnPreMouseDown
    }

    #endregion //UltraOptionSetUIElement Class
}
