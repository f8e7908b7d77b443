using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Button = System.Windows.Forms.Button;
using Infragistics.Win;





namespace Infragistics.Win
{
	/// <summary>
	/// Displays a date and time.
	/// </summary>
	public class DateTimeEditorUIElement : EmbeddableUIElementBase, ISupportsActiveBorders
	{
		internal const int interElementPadding = 1;
		private bool mouseOver;
		private EmbeddableMouseDownEventHandler editorWithMaskMouseDownHandler = null;
		private bool inPositionChildElements;

		/// <summary>
		///  Initializes a new <see cref="DateTimeEditorUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The parent element to the embeddable element.</param>
		/// <param name="owner"> The embeddable editor owner.</param>
		/// <param name="editor">The editor to be associated with the element.</param>
		/// <param name="ownerContext">The owner context for this embeddable element.</param>
		/// <param name="includeEditElements">True if the element should include the editing elements.</param>
		/// <param name="reserveSpaceForEditElements">True if the element should reserve space for editing elements.</param>
		/// <param name="drawOuterBorders">True if we should draw the outer border on the element.</param>
		/// <param name="isToolTip">True if this element is for the control for use within cell tooltips.</param>
		public DateTimeEditorUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			:
			base(parentElement, owner, editor, ownerContext, 
				includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip) { }

		/// <summary>
		/// Initialize appearance structure with the appearance properties contributed from this element.
		/// </summary>
		/// <param name="appearance">The appearance to be initialized.  Only those properties whose corresponding flags are
		/// contained in the 'requestedPropFlags' flags-enum variable should be initialized.</param>
		/// <param name="requestedPropFlags">The flags indicating which appearance properties are being requested.  This should
		/// be kept in sync with the flags passed in via the appearance parameter.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
            if (this.IsToolTip)
                EmbeddableEditorBase.ApplyToolTipAppearance(ref appearance, ref requestedPropFlags, this);

			ValidatorManager.MergeErrorAppearance(this, ref appearance, ref requestedPropFlags);

			this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedPropFlags, this.IsHotTracking );

			EmbeddableEditorBase.MergeDisplayStyleAppearance( this.DisplayStyle, ref appearance, ref requestedPropFlags, this );

			EmbeddableEditorBase.MergeThemedEditAreaAppearance( this, ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Positions any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			try
			{
				this.inPositionChildElements = true;

				UIElementsCollection elements = this.childElementsCollection;
				DateTimeEditor editor = this.Editor as DateTimeEditor;
				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				if (this.childElementsCollection != null)
					this.childElementsCollection = null;

				editor.UpdateEditorWithMaskSpinButtonDisplayStyle(this);

				EditorWithMaskEmbeddableUIElement editElement = (EditorWithMaskEmbeddableUIElement)UIElement.ExtractExistingElement(elements, typeof(EditorWithMaskEmbeddableUIElement), true);
				if (editElement == null)
				{
					editElement = new EditorWithMaskEmbeddableUIElement(this, this.Owner, this.Editor, this.OwnerContext,
						this.IncludeEditElements, this.ReserveSpaceForEditElements, this.DrawOuterBorders, this.IsToolTip);
				}
				else
				{
					editElement.MouseDown -= this.editorWithMaskMouseDownHandler;
					editElement.Initialize( this.Owner, this.Editor, this.OwnerContext, this.IncludeEditElements,
						this.ReserveSpaceForEditElements, this.DrawOuterBorders, this.IsToolTip);

					this.editorWithMaskMouseDownHandler = new EmbeddableMouseDownEventHandler(this.OnEditorWithMaskMouseDown);
					editElement.MouseDown += this.editorWithMaskMouseDownHandler;
				}

				// modifying indent for 3D borders
				int edgeAdjustment = 0;
				if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
					edgeAdjustment = EmbeddableEditorBase.BorderThickness + 1;
				else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP ||
						 displayStyle == EmbeddableElementDisplayStyle.Office2003  ||
						 displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 ||
						 displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
                         displayStyle == EmbeddableElementDisplayStyle.WindowsVista ||
                         displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
					edgeAdjustment = EmbeddableEditorBase.BorderThickness;

				int buttonWidth = 0;
				const int TOOL_TIP_BUTTON_WIDTH = 0;


				Rectangle bounds = this.Rect;
				Rectangle clientRect = this.ClientRect;
				if (this.IncludeEditElements && this.ShouldDisplayDropDownButton)
				{
					DateTimeEditorDropDownButtonUIElement buttonElement = (DateTimeEditorDropDownButtonUIElement)UIElement.ExtractExistingElement(elements, typeof(DateTimeEditorDropDownButtonUIElement), true);
					if (buttonElement == null)
						buttonElement = new DateTimeEditorDropDownButtonUIElement( this );

					buttonWidth = buttonElement.ButtonWidth;

					if (displayStyle == EmbeddableElementDisplayStyle.Standard)
					{
						int xPosition = clientRect.Right - buttonWidth;
						if (editor.DropDownButtonAlignment == ButtonAlignment.Left)
							xPosition = clientRect.Left;

						buttonElement.Rect = new Rectangle(xPosition, clientRect.Top, buttonWidth, clientRect.Height); 
					}
					else
					{
						int xPosition = bounds.Right - buttonWidth - edgeAdjustment;
						if (editor.DropDownButtonAlignment == ButtonAlignment.Left)
							xPosition = bounds.Left + edgeAdjustment;

						buttonElement.Rect = new Rectangle(xPosition, bounds.Top + edgeAdjustment, buttonWidth, bounds.Height - edgeAdjustment * 2);
					}

					this.ChildElements.Add(buttonElement);
				}

				int drawButtonWidth = 0;
				if (this.IncludeEditElements && this.ShouldDisplayDropDownButton || this.ReserveSpaceForEditElements)
					drawButtonWidth = buttonWidth;

				int offset = 0;
				if ( this.IsToolTip )
					offset = TOOL_TIP_BUTTON_WIDTH;
				else if (this.ShouldDisplaySpinButtons && editor.SpinButtonAlignment == ButtonAlignment.Left)
					offset = 0;

				int xpos = clientRect.Left + offset;
				if (displayStyle == EmbeddableElementDisplayStyle.Standard)
				{
					if (editor.DropDownButtonAlignment == ButtonAlignment.Left)
						xpos += drawButtonWidth;

					editElement.Rect = new Rectangle(xpos, clientRect.Top, clientRect.Width - (drawButtonWidth + offset), clientRect.Height);
				}
				else
				{
					if (editor.DropDownButtonAlignment == ButtonAlignment.Left)
						xpos += drawButtonWidth;

					editElement.Rect = new Rectangle( xpos, bounds.Top + edgeAdjustment, bounds.Width - (drawButtonWidth + (edgeAdjustment * 2)), bounds.Height - (edgeAdjustment * 2));
				}

				this.ChildElements.Add(editElement);
			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

		#region ShouldDisplayDropDownButton

		internal bool ShouldDisplayDropDownButton
		{
			get
			{
				DateTimeEditor editor = this.Editor as DateTimeEditor;
				if (editor == null)
					return false;

				if (editor.DropDownButtonDisplayStyle == ButtonDisplayStyle.Always)
					return true;

				// the drop down button of a date editor is displayed by default
				if (editor.DropDownButtonDisplayStyle == ButtonDisplayStyle.Default)
					return true;

				if (editor.DropDownButtonDisplayStyle == ButtonDisplayStyle.Never)
					return false;

				if (editor.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter)
				{
					if (this.Owner.DesignMode || editor.IsInEditMode)
						return true;
					else
						return this.IsMouseOver;
				}

				Debug.Fail("Invalid edit button display style!");
				return false;
			}
		}

		#endregion ShouldDisplayDropDownButton

		#region ShouldDisplaySpinButtons

		internal bool ShouldDisplaySpinButtons
		{
			get
			{
				DateTimeEditor editor = this.Editor as DateTimeEditor;
				if (editor == null)
					return false;

				if (editor.GetSpinButtonDisplayStyle() == ButtonDisplayStyle.Always)
					return true;

				if (editor.GetSpinButtonDisplayStyle() == ButtonDisplayStyle.Never)
					return false;

				// the spin buttons of a date editor are not displayed by default
				if (editor.GetSpinButtonDisplayStyle() == ButtonDisplayStyle.Default)
					return false;

				if (editor.GetSpinButtonDisplayStyle() == ButtonDisplayStyle.OnMouseEnter)
				{
					if (this.Owner.DesignMode || editor.IsInEditMode)
						return true;
					else
						return this.IsMouseOver;
				}

				Debug.Fail("Invalid edit button display style!");
				return false;
			}
		}

		#endregion ShouldDisplaySpinButtons

		/// <summary>
		/// Called before the element is drawn
		/// </summary>
		protected override void OnBeforeDraw()
		{
			if (!this.inPositionChildElements)
				this.DirtyChildElements(false);

			base.OnBeforeDraw();
		}

		private void OnEditorWithMaskMouseDown(object sender, EmbeddableMouseDownEventArgs e)
		{
			if ( e.MouseArgs.Button == MouseButtons.Left )
			{
				DateTimeEditor editor = this.Editor as DateTimeEditor;
				if ( editor.IsInEditMode == false )
					editor.EnterEditMode(this);
			}
		}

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

		void ISupportsActiveBorders.ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UIRole role, RoleState roleState)
		{
			EmbeddableEditorOwnerBase owner = this.Owner;
			object context = this.OwnerContext;

			Infragistics.Win.AppStyling.ResolutionOrderInfo order = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder(owner, context);
			Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(true, order, role, ref appData, ref requestedProps, roleState);

			bool resolved = owner.ResolveAppearance(context, ref appData, ref requestedProps, EmbeddableEditorArea.Button, this.IsHotTracking);

			Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(false, order, role, ref appData, ref requestedProps, roleState);

			if (false == resolved)
				DateTimeEditor.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
		}

		#endregion

		#region DisplayStyle

		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				return this.Owner.GetDisplayStyle(this.OwnerContext);
			}
		}
		#endregion DisplayStyle

		#region IsMouseOver

		internal bool IsMouseOver
		{
			get { return this.mouseOver; }
		}

		#endregion IsMouseOver

		#region GetBackColor

		internal System.Drawing.Color GetBackColor()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags =	AppearancePropFlags.BackColor;

			this.InitAppearance( ref appData, ref flags);

			return appData.BackColor;
		}

		#endregion //GetBackColor 

		#region GetForeColor

		internal System.Drawing.Color GetForeColor()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags =	AppearancePropFlags.ForeColor;

			this.InitAppearance( ref appData, ref flags);

			return appData.ForeColor;
		}

		#endregion //GetForeColor

		internal System.Drawing.Rectangle ClientRect
		{
			get
			{
				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				if ( displayStyle == EmbeddableElementDisplayStyle.Standard)
					return this.RectInsideBorders;

				Rectangle bounds = this.Rect;

				if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP ||
					displayStyle == EmbeddableElementDisplayStyle.Office2003 ||
					displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 ||
					displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
                    displayStyle == EmbeddableElementDisplayStyle.WindowsVista ||
                    displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
					bounds.Inflate(-EmbeddableEditorBase.BorderThickness, -EmbeddableEditorBase.BorderThickness);
				else if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
					bounds.Inflate(-(EmbeddableEditorBase.BorderThickness + 1), -(EmbeddableEditorBase.BorderThickness + 1));

				return bounds;
			}
		}

		/// <summary>
		/// The OnMouseEnter method is called by default from the base OnMouseMove method the first time it determines that the mouse cursor is over this element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.mouseOver = true;

			base.OnMouseEnter();

			// if the subclass says we need to suppress this dirtying with its own knowldege about
			// whether inplace controls are displayed, they can do so via the override to the 
			// SuppressEnterLeaveInvalidation method. the base one always returns false
			if (!this.Owner.SuppressEnterLeaveInvalidation(this.OwnerContext))
			{
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// The OnMouseLeave method is called by default from the base OnMouseMove method the first time it determines that the mouse cursor is no longer over this element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.mouseOver = false;

			base.OnMouseLeave();

			// if the subclass says we need to suppress this dirtying with its own knowldege about
			// whether inplace controls are displayed, they can do so via the override to the 
			// SuppressEnterLeaveInvalidation method. the base one always returns false
			if (!this.Owner.SuppressEnterLeaveInvalidation(this.OwnerContext))
			{
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Indicates what border style the element should have.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				return EditorWithText.CalculateBorderStyle( this );
			}
			set { }
		}

		#region OnMouseDown

		/// <summary>
		/// Called when the left mouse button is pressed and this element is under the mouse cursor.
		/// </summary>
		/// <param name="e">Mouse position and event data.</param>
		/// <param name="adjustableArea">Indicates whether the mouse click occurred over some area on the element where we can resize</param>
		/// <param name="captureMouseForElement">A UIElement can be returned to indicate which element should have mouse capture. This allows elements to intercept all mouse input until the mouse button is released or the control loses mouse capture for another reason.</param>
		/// <returns>A boolean value indicating whether the mouse event has been processed, if True is returned then no further processing will occur for the event</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{			 
			if (this.Owner != null && this.Owner.DesignMode)
				return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

			bool eatMessage = false;
			bool notifyParent;
			EmbeddableMouseDownEventArgs args;

			args = new EmbeddableMouseDownEventArgs(this, false, e, false, false);
			this.RaiseMouseDownEvent(args);

			eatMessage = args.EatMessage;
			notifyParent = args.NotifyParentElement;

			if (e.Button == MouseButtons.Left)
			{
				DateTimeEditor editor = this.Editor as DateTimeEditor;
				if (!editor.IsInEditMode && Owner.EnterEditModeOnClick(this.OwnerContext))
					editor.EnterEditMode(this);

				if (eatMessage || !notifyParent)
					return eatMessage;
				else
					return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion //OnMouseDown

		/// <summary>
		/// Get or set the this embeddable element's <seealso cref="EmbeddableEditorBase.Enabled"/> property. 
		/// Indicates whether this embeddable element is enabled. This
		/// property will complement the user interface role resolution
		/// via the AppStyling.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return this.Owner.IsEnabled( this.OwnerContext );
			}
			set
			{
				base.Enabled = value;
			}
		}

		#region IsDataFullyVisible

		/// <summary>
		/// Indicates if the data is fully visible within the associated element.
		/// </summary>
		/// <value>
		/// A boolean value indicating if the text is being clipped.
		/// </value>
		/// <remarks>
		/// <para class="body">If the text within the the associated element is being clipped this property returns 
		/// false. If the text is being fully displayed this property returns true.</para>
		/// </remarks>
		public override bool IsDataFullyVisible
		{
			get
			{
				EditorWithMaskEmbeddableUIElement eWMUIElement = this.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) ) as EditorWithMaskEmbeddableUIElement;

				if ( eWMUIElement == null )
					return false;

				return eWMUIElement.IsDataFullyVisible;
			}
		}

		#endregion IsDataFullyVisible

		/// <summary>
		/// Method that draws the element using the Themes API.
		/// </summary>
		/// <param name="drawParams">An object encpsulating information about how the element should be drawn.</param>
		/// <returns>True if the element was drawn; False if not.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			UltraControlBase ultraControlBase = this.Control as UltraControlBase;

			if (null == ultraControlBase || !ultraControlBase.UseOsThemesResolved)
				return false;

			if (this.DisplayStyle != EmbeddableElementDisplayStyle.Standard)
				return false;

			// Handle internally drawn borders.
			if (!this.DrawOuterBorders)
				return false;

			ThemedEdit.EditState editState = ThemedEdit.EditState.Normal;

			if (this.Owner.IsReadOnly(this.OwnerContext))
				editState = ThemedEdit.EditState.ReadOnly;

			if (!this.Owner.IsEnabled(this.OwnerContext))
				editState = ThemedEdit.EditState.Disabled;

			return XPThemes.Edit.DrawEditArea(editState, ref drawParams, this.Rect, drawParams.InvalidRect);
		}

	}
}
