#region Using directives

using System.Runtime.InteropServices;

using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.AppStyling;

using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UltraComboEditor UIElement
	/// </summary>
	public class UltraComboEditorUIElement : ControlUIElementBase
	{
		private bool mouseOver = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraComboEditorUIElement"/> class.
		/// </summary>
		/// <param name="ultraComboEditor"></param>
		public UltraComboEditorUIElement(UltraComboEditor ultraComboEditor ) : base( ultraComboEditor, ultraComboEditor )
		{

		}

        /// <summary>
        /// Poisition child embeddable ui element within this element
        /// </summary>
        protected override void PositionChildElements()
		{

			UltraComboEditor combo = this.Control as UltraComboEditor;

                Infragistics.Win.UIElementsCollection tempChildElementsCollection = this.childElementsCollection;
                if (this.childElementsCollection != null)
                    this.childElementsCollection = null;

                Infragistics.Win.EditorWithComboUIElement ewcUI = (Infragistics.Win.EditorWithComboUIElement)
                    Infragistics.Win.UIElement.ExtractExistingElement(tempChildElementsCollection,
                    typeof(Infragistics.Win.EditorWithComboUIElement), true);

                bool isNewUIElement = ewcUI == null;

                Infragistics.Win.EditorWithComboUIElement editorUI =
                combo.EditorWithCombo.GetEmbeddableElement(
                this, combo.Owner, combo, true, false, true, ewcUI) as Infragistics.Win.EditorWithComboUIElement;

                editorUI.Rect = this.RectInsideBorders;
                this.ChildElements.Add(editorUI);

			// Call HookIntoEditorMouseEvents in case this is a new element.
			// 
			if ( isNewUIElement )
				combo.HookIntoEditorMouseEvents( editorUI );


		}


        /// <summary>
        /// Initializes the appearance to be used for this element
        /// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraComboEditor control = (UltraComboEditor)this.Control;

			control.ResolveAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

        /// <summary>
        /// OnPreMouseDown
        /// </summary>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			UltraComboEditor control = this.Control as UltraComboEditor;

			if ( control != null && control.BypassMouseHandling )
				return true;

			return base.OnPreMouseDown( ref msgInfo );
		}

        /// <summary>
        /// OnMouseUp
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			UltraComboEditor control = this.Control as UltraComboEditor;

			if ( control != null && control.BypassMouseHandling )
				return true;

			return base.OnMouseUp( e );
		}

		/// <summary>
		/// OnMouseEnter
		/// </summary>
		protected override void OnMouseEnter()
		{
            mouseOver = true;

			UltraComboEditor control = this.Control as UltraComboEditor;
			// Added logic to not show the button until the mouse moves
			// over the combo editor any time the editing actually starts.
			//
			if ( control.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter )
				this.DirtyChildElements( true );

			base.OnMouseEnter();
		}

        /// <summary>
        /// OnMouseLeave
        /// </summary>
		protected override void OnMouseLeave()
		{
			mouseOver = false;

			UltraComboEditor control = this.Control as UltraComboEditor;

			if ( control.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter
				|| control.AlwaysInEditMode )
				this.DirtyChildElements( true );

			base.OnMouseLeave();
		}

        /// <summary>
        /// Retrieves on which sides of the control the border should be drawn.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides { get { return Border3DSide.All; } }

        // In design mode the dropdown is displayed unless the display style is Never.
        internal bool ShouldDisplayDropdown
        {
            get
            {
                UltraComboEditor combo = this.Control as UltraComboEditor;
                if ((combo.IsDesignMode) && combo.DropDownButtonDisplayStyle != ButtonDisplayStyle.Never)
                    return true;

				if ( ButtonDisplayStyle.Always == combo.DropDownButtonDisplayStyle )
                    return true;

                if (ButtonDisplayStyle.Never == combo.DropDownButtonDisplayStyle)
                    return false;

                if (combo.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter)
                {
                    Infragistics.Win.EditorWithComboUIElement editorUIElement = this.GetDescendant(typeof(Infragistics.Win.EditorWithComboUIElement)) as Infragistics.Win.EditorWithComboUIElement;
                    if (null != editorUIElement)
                        return this.mouseOver || ((EmbeddableUIElementBase)editorUIElement).Editor.IsInEditMode;
                    else
                        return this.mouseOver || this.Control.ContainsFocus;
                }

                return true;
            }
        }

        /// <summary>
        /// Retrieves the UIRole of the object.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // We need an editor-specific role at this level
                // Since previewing each collapsed ComboEditor is not as useful an inspection
                // as previewing the expanded UIRole is.
                WinEditorsControlRole specificRole = this.GetComponentRole() as WinEditorsControlRole;
                if (specificRole != null)
                    return StyleUtils.GetRole(this.GetComponentRole(),
                    StyleUtils.GetMainRole(specificRole.ComponentType));

                return base.UIRole;
            }
        }

		internal bool IsMouseOverElement
		{
			get 
			{ 
                if (EmbeddableElement != null)
                    return EmbeddableElement.IsHotTracking;

                return mouseOver;
			}
		}

		internal EmbeddableUIElementBase EmbeddableElement
		{
			get 
			{
                return this.GetDescendant(typeof(EmbeddableUIElementBase))
                    as EmbeddableUIElementBase;
			}
		}

        /// <summary>
        /// Overridden. The element draws no background of its own.
        /// </summary>
        /// <param name="drawParams">Specifies the draw parameters used for drawing an element. It has the effective appearance and clipping region information.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
    }
} // Infragistics.Win.UltraWinEditors
