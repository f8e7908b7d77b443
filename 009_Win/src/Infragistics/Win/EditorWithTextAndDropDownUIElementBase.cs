using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Security.Permissions;


using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
    /// <summary>
    /// Base class for basic embeddable elements.
    /// </summary>
    public class EditorWithTextAndDropDownUIElementBase : EmbeddableUIElementBase, ISupportsActiveBorders
    {
        #region Nested Types

        /// <summary>
        /// Describes the child element processing phases.
        /// </summary>
        protected enum ChildElementPhase
        {
            /// <summary>Phase before processing of edit elements.</summary>
            BeforeEditElements,

            /// <summary>Phase after processing of edit elements.</summary>
            AfterEditElements,

            /// <summary>Phase before processing of the text element.</summary>
            BeforeTextElement,

            /// <summary>Phase after processing of the text element.</summary>
            AfterTextElement,
        }
        #endregion //Nested Types

        #region Member Variables

        private bool inPositionChildElements = false;

        #endregion // Member Variables

        #region OnBeforeDraw

        /// <summary>
        ///Called immediately before drawing. Ensures the child elements are drawn.
        /// </summary>
        protected override void OnBeforeDraw()
        {
			// Call DirtyChildElements if we are not inside PositionChildElements
			if (!this.inPositionChildElements)
				this.DirtyChildElements(false);

            base.OnBeforeDraw();
        }

        #endregion // OnBeforeDraw

        #region CONSTRUCTOR
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentElement">The parent element</param>
        /// <param name="owner">The owner of the element.</param>
        /// <param name="editor">The editor object for this element.</param>
        /// <param name="ownerContext">The element's owner context object</param>
        /// <param name="includeEditElements">Whether to reserve space for edit-related elements such as the drop down question button.</param>
        /// <param name="reserveSpaceForEditElements">Whether to keep space for edit-related elements as they are suppressed. Overrides includeEditElements if true.</param>
        /// <param name="drawOuterBorders">Whether to draw the outer borders.</param>
        /// <param name="isToolTip">Whether to draw as a tooltip.</param>
        public EditorWithTextAndDropDownUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
        }

        #endregion CONSTRUCTOR

        #region EditorWithText
        /// <summary>
        /// Returns the parent editor object.
        /// </summary>
        protected EditorWithText EditorWithText
        {
            get { return this.Editor as EditorWithText; }
        }
        #endregion //EditorWithText

        #region InitAppearance
        /// <summary>
        /// This is where we add in stuff that takes precedence over that in the supplied appearance.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
        {
            #region ToolTip

            if (this.IsToolTip)
            {
                EmbeddableEditorBase.ApplyToolTipAppearance(ref appearance, ref requestedPropFlags, this);
            }

            #endregion //ToolTip

            #region Merge in the style
			Infragistics.Win.AppStyling.UIRole role = null;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder(this);
            if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
            {
				role = this.UIRole;

				if (null != role)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Normal);
            }

            #endregion //Merge in the style

            ValidatorManager.MergeErrorAppearance(this, ref appearance, ref requestedPropFlags);

            #region Force NullText Appearance

            bool resolvedAppearance = false;
            bool isHotTracking = this.IsHotTracking;

            if (!this.IsInEditMode)
            {
                string nullText = string.Empty;

                if (this.Owner.GetNullText(this.OwnerContext, out nullText) &&
                    nullText != null &&
                    nullText.Length > 0)
                {
                    object val = this.Owner.GetValue(this.OwnerContext);

                    if (val == null ||
                        val == DBNull.Value)
                    {
                        resolvedAppearance = this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.NullText, isHotTracking);
                    }
                }
            }

            #endregion //Force NullText Appearance

            #region Text

            if (!resolvedAppearance)
            {
                resolvedAppearance = this.Owner.ResolveAppearance(
                    this.OwnerContext, ref appearance, ref requestedPropFlags,
                    EmbeddableEditorArea.Text, this.IsHotTracking);
            }

            #endregion //Text

            #region DisplayStyle

            EmbeddableEditorBase.MergeDisplayStyleAppearance(this.DisplayStyle, ref appearance, ref requestedPropFlags, this);

            #endregion //DisplayStyle

            #region ThemedEditArea

            EmbeddableEditorBase.MergeThemedEditAreaAppearance(this, ref appearance, ref requestedPropFlags);

            #endregion //ThemedEditArea

            #region Default Appearance
            if (!resolvedAppearance)
                EditorWithText.ApplyDefaultAppearance(ref appearance, ref requestedPropFlags);
            #endregion //Default Appearance

            #region InEditMode

            if (this.IsInEditMode)
            {
                EditorWithTextAndDropDownBase editor = this.Editor as EditorWithTextAndDropDownBase;

                // If the editor displays its own TextBox in edit mode, we have to
                // prevent this element from painting on top of it. This can occur
                // with custom draw styles with non-opaque alphas used in edit mode.
                if (editor != null && editor.DisplaysTextBoxWhenInEditMode(this))
                {
                    // If the backcolor is available, ensure the alpha is opaque.
                    if (((long)requestedPropFlags & (long)AppearancePropFlags.BackColorAlpha) == (long)AppearancePropFlags.BackColorAlpha)
                    {
                        appearance.BackColorAlpha = Alpha.Opaque;
                        requestedPropFlags &= ~AppearancePropFlags.BackColorAlpha;
                    }

                    // If the foreground is available, ensure the alpha is opaque.
                    if (((long)requestedPropFlags & (long)AppearancePropFlags.ForegroundAlpha) == (long)AppearancePropFlags.ForegroundAlpha)
                    {
                        appearance.ForegroundAlpha = Alpha.Opaque;
                        requestedPropFlags &= ~AppearancePropFlags.ForegroundAlpha;
                    }
                }

                // these guys look weird in edit mode
                appearance.BackGradientStyle = GradientStyle.None;
            }

            #endregion //InEditMode
        }

        #endregion //InitAppearance

        #region PositionChildElements
        /// <summary>
        /// Creates and positions the element.
        /// </summary>
        protected override void PositionChildElements()
        {
            try
            {
				this.inPositionChildElements = true;

                UIElementsCollection oldElements = this.childElementsCollection;
                bool invokePositionElements = this.InvokePositionElements;
                Rectangle workRect = this.ClientRect;
                Rectangle originalRect = workRect;
                EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

                if (null != this.childElementsCollection)
                    this.childElementsCollection = null;

				int borderOffsetSize = Infragistics.Win.UltraWinEditors.Utilities.GetBorderOffset(displayStyle);
                bool includeEditElements = this.IncludeEditElements;
                bool reserveSpaceForEditElements = this.ReserveSpaceForEditElements;
                bool includeDataArea = true;

                bool includeDropDownButton = this.IncludeDropDownButton;

                if (invokePositionElements)
                    workRect = this.PositionElements(workRect,
                        ChildElementPhase.BeforeEditElements, oldElements);

                if (includeEditElements || reserveSpaceForEditElements)
                {
                    if (includeDropDownButton)
                    {
						bool isButtonLeftAligned = (this.ButtonAlignment == Infragistics.Win.ButtonAlignment.Left);

						int buttonWidth = EditorWithTextBaseDropDownButtonUIElement.GetButtonWidth(displayStyle);

                        Rectangle ddRect = Rectangle.Empty;

                        if (displayStyle == EmbeddableElementDisplayStyle.Standard)
                        {
							int left = workRect.Right - buttonWidth;
							if (isButtonLeftAligned)
								left = workRect.Left;

							ddRect = new Rectangle(left, workRect.Top, buttonWidth, workRect.Height);

                            workRect.Width -= buttonWidth;
							if (isButtonLeftAligned)
								workRect.X += buttonWidth;
                        }
                        else if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista && Owner.MustSelectFromList(OwnerContext))
                        {
                            ddRect = Rect;
                            ddRect.X = workRect.X - 1;
                            ddRect.Width = workRect.Width + 2;
                            includeDataArea = false;
                        }
                        else if (workRect.Top == originalRect.Top && workRect.Bottom == originalRect.Bottom)
                        {
                            Rectangle myRect = Rect;

							int left;
							if (isButtonLeftAligned)
								left = myRect.Left + borderOffsetSize;
							else
								left = myRect.Right - buttonWidth - borderOffsetSize;

                            ddRect = new Rectangle(left,
                                myRect.Top + borderOffsetSize, buttonWidth,
                                myRect.Height - (borderOffsetSize * 2));

                            // This isn't as clean as I'd like, but a dropdown question mark
                            // left one pixel of border and it can get obscured.
                            //
							if (isButtonLeftAligned)
							{
								if (workRect.Left < ddRect.Right)
								{
									int offset = ddRect.Right - workRect.Left;
									workRect.Width -= offset;
									workRect.X += offset;
								}
							}
							else
							{
								if (workRect.Right > ddRect.Left)
									workRect.Width -= workRect.Right - ddRect.Left;
							}
                        }
                        else
                        {
						int left = workRect.Right - buttonWidth;
						if (isButtonLeftAligned)
							left = workRect.Left;

						ddRect = new Rectangle(left, workRect.Top, buttonWidth, workRect.Height);
                            workRect.Width -= buttonWidth;
							if (isButtonLeftAligned)
								workRect.X += buttonWidth;
                        }

                        if (includeEditElements)
                        {
                            EditorWithTextBaseDropDownButtonUIElement ddElem = this.CreateDropDownButton(oldElements);
                            if (ddElem == null)
                                ddElem = new EditorWithTextBaseDropDownButtonUIElement(this);

                            ddElem.Rect = ddRect;

                            this.ChildElements.Add(ddElem);
                        }
                    }
                }

                if (invokePositionElements)
                    workRect = this.PositionElements(workRect,
                        ChildElementPhase.AfterEditElements, oldElements);

                if (invokePositionElements)
                    workRect = this.PositionElements(workRect,
                        ChildElementPhase.BeforeTextElement, oldElements);

                if (includeDataArea)
                {
                    EditorWithTextUIElement textElement = (EditorWithTextUIElement)
                        UIElement.ExtractExistingElement((ArrayList)oldElements, typeof(EditorWithTextUIElement), true);
                    if (textElement == null)
						textElement = new EditorWithTextUIElement(this, this.Owner, this.Editor, this.OwnerContext, this.IncludeEditElements, this.ReserveSpaceForEditElements, this.DrawOuterBorders, this.IsToolTip);
                    else
                        textElement.Initialize(this.Owner, this.Editor, this.OwnerContext, this.IncludeEditElements, this.ReserveSpaceForEditElements, this.DrawOuterBorders, this.IsToolTip);

					if (displayStyle != EmbeddableElementDisplayStyle.Standard)
					{
						workRect.X += 1;
						workRect.Width -= 1;
					}

                    textElement.Rect = workRect;

					this.ChildElements.Add(textElement);

                }

                if (invokePositionElements)
                    workRect = this.PositionElements(workRect,
                        ChildElementPhase.AfterTextElement, oldElements);
            }
            finally
            {
				this.inPositionChildElements = false;
            }
        }

        /// <summary>
        /// Positions descendent elements.
        /// </summary>
        /// <remarks>
        /// This can be overriden to add additional elements.
        /// </remarks>
        /// <param name="workRect">The unallocated portion of the client rectangle.</param>
        /// <param name="phase">Current phase of creation.</param>
        /// <param name="oldElements">List of unused elements from the previous iteration.</param>
        /// <returns>The single rectangle to position elements in.</returns>
        protected virtual System.Drawing.Rectangle PositionElements(
            System.Drawing.Rectangle workRect, ChildElementPhase phase,
            UIElementsCollection oldElements)
        {
            return workRect;
        }

        /// <summary>
        /// Indicates whether to call PositionElements.
        /// </summary>
        /// <remarks>This can be overriden to add additional elements.</remarks>
        /// <returns>True if PositionElements should be called.</returns>
        protected virtual bool InvokePositionElements
        {
            get { return false; }
        }

        /// <summary>
        /// Creates the drop down button.
        /// </summary>
        /// <remarks>Override this to return an element that inherits the drop down button uielement.</remarks>
        /// <param name="oldElements">List of unused elements from the previous iteration.</param>
        /// <returns>A drop down button element.</returns>
        protected virtual Infragistics.Win.EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements)
        {
            Infragistics.Win.EditorWithTextBaseDropDownButtonUIElement dropDownElement = (Infragistics.Win.EditorWithTextBaseDropDownButtonUIElement)
                    UIElement.ExtractExistingElement((ArrayList)oldElements, typeof(Infragistics.Win.EditorWithTextBaseDropDownButtonUIElement), true);
            if (dropDownElement == null)
                dropDownElement = new Infragistics.Win.EditorWithTextBaseDropDownButtonUIElement(this);

            return dropDownElement;
        }

        #endregion // PositionChildElements

        #region OnMouseEnter
        /// <summary>
        /// Called when the mouse enters the bounds of the element.
        /// </summary>
        ///<seealso cref="UIElement.MouseEnter"/>
        internal protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // make sure the child elements are refreshed so
            // the buttons update for hottracking
			this.DirtyChildElements();
        }
        #endregion //OnMouseEnter

        #region OnMouseLeave
        /// <summary>
        /// Called when the mouse leaves the bounds of the element.
        /// </summary>
        ///<seealso cref="UIElement.MouseLeave"/>
        internal protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            // make sure the child elements are refreshed so
            // the buttons update for hottracking
			this.DirtyChildElements();
        }
        #endregion //OnMouseLeave

        #region BorderStyle
		/// <summary>
		/// Specifies the border style of the element.
		/// </summary>
		///<seealso cref="UIElementBorderStyle"/>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return Infragistics.Win.EditorWithText.CalculateBorderStyle(this);
			}
			set
			{
			}
		}
		#endregion BorderStyle

		#region Enabled

		/// <summary>
		/// Returns/sets a boolean indicating whether element is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return this.Owner.IsEnabled(this.OwnerContext);
			}
			set
			{
				base.Enabled = value;
			}
		}
		#endregion //Enabled

		#region IsDataFullyVisible
		/// <summary>
		/// Indicates if the data of the element is fully visible.
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				EditorWithTextUIElement textElement = GetDescendant(typeof(EditorWithTextUIElement)) as EditorWithTextUIElement;

				if (textElement == null)
					return false;

				return textElement.IsDataFullyVisible;
			}
		}
		#endregion //IsDataFullyVisible

        #region ISupportsActiveBorders Members

        EmbeddableElementDisplayStyle ISupportsActiveBorders.DisplayStyle
        {
            get { return this.DisplayStyle; }
        }

        bool ISupportsActiveBorders.IsMouseOver
        {
            get { return this.IsMouseOver; }
        }

        Color ISupportsActiveBorders.BackColor
        {
            get { return this.GetBackColor(); }
        }

        void ISupportsActiveBorders.ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.RoleState roleState)
        {
            EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext = this.OwnerContext;
			AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder(owner, ownerContext);

            // First, merge in the role.
			//
            Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(true, resolutionOrder, role, ref appData, ref requestedProps, roleState);

            // Now, merge in the Appearance. 
            // If resolved, done. Otherwise look to the role if if we need to at 
            // this point.
			//
            bool resolvedAppearance = owner.ResolveAppearance(ownerContext, ref appData, ref requestedProps, EmbeddableEditorArea.Button, this.IsHotTracking);

            Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(false, resolutionOrder, role, ref appData, ref requestedProps, roleState);

            // Finally, apply our defaults.
			//
            if (!resolvedAppearance)
				this.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
        }
        #endregion // ISupportsActiveBorders Members

        #region DisplayStyle

        internal EmbeddableElementDisplayStyle DisplayStyle
        {
            get
            {
                return this.Owner.GetDisplayStyle(this.OwnerContext);
            }
        }

        #endregion //DisplayStyle

        #region IsMouseOver

        internal bool IsMouseOver
        {
            get
            {
                return this.IsMouseOverElement;
            }
        }

        #endregion //IsMouseOver

        #region GetBackColor
        /// <summary>
        /// Returns the resolved back color.
        /// </summary>
        /// <returns>Resolved back color.</returns>
        internal Color GetBackColor()
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.BackColor;
            this.InitAppearance(ref appearance, ref flags);

            return appearance.BackColor;
        }
        #endregion //GetBackColor

        #region ClientRect

        internal Rectangle ClientRect
        {
            get
            {
                return Infragistics.Win.UltraWinEditors.Utilities.CalculateClientRect(this.DisplayStyle, this);
            }
        }
        #endregion //ClientRect

        #region DrawTheme
        /// <summary>
        /// Draws the themed edit area if the element uses the standard display style and draws its outer borders.
        /// </summary>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            if (this.DisplayStyle != EmbeddableElementDisplayStyle.Standard)
                return false;

            if (!this.DrawOuterBorders)
                return false;

            ThemedEdit.EditState state = Infragistics.Win.ThemedEdit.EditState.Normal;

			// We need to account for the disabled state, otherwise for combos that in the disabled
            // state and have the ButtonAlignment = Left, the themeded editors will be drawn with
            // the wrong colors
            //
            if (this.Owner.IsReadOnly(this.OwnerContext))
                state = ThemedEdit.EditState.ReadOnly;
			
			if (!this.Owner.IsEnabled( this.OwnerContext))
                state = ThemedEdit.EditState.Disabled;

            return XPThemes.Edit.DrawEditArea(state, ref drawParams, this.Rect, drawParams.InvalidRect);
        }

        #endregion DrawTheme

        #region ButtonAlignment
		internal protected virtual Infragistics.Win.ButtonAlignment ButtonAlignment
		{
			get
			{
				if (this.Editor is EditorWithTextAndDropDownBase)
					return ((EditorWithTextAndDropDownBase)this.Editor).ButtonAlignment;

				return Infragistics.Win.ButtonAlignment.Right;
			}
		}
		#endregion // ButtonAlignment

		#region ApplyDefaultButtonAppearance
		/// <summary>
		/// Applies the default appearance of the button.
		/// </summary>
		/// <param name="appData">The appearance instance to modify.</param>
		/// <param name="requestedProps">The property requested.</param>
		protected virtual void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if (this.Editor is EditorWithTextAndDropDownBase)
				EditorWithTextAndDropDownBase.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
		}
		#endregion //ApplyDefaultButtonAppearance

		#region IncludeDropDownButton
		/// <summary>
		/// Indicates if the element should have a dropdown button.
		/// </summary>
		protected virtual bool IncludeDropDownButton
		{
			get 
			{
				if (this.Editor is EditorWithTextAndDropDownBase)
					return ((EditorWithTextAndDropDownBase)this.Editor).IncludeDropDownButton;

				return false;
			}
		}
		#endregion // IncludeDropDownButton
	}
}
