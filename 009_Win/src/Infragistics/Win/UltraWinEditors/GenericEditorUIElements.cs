using System;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Shared;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinEditors
{
	#region EditorButtonUIElement

	/// <summary>
	/// Element for editor buttons.
	/// </summary>
	public class EditorButtonUIElement : ScrollButtonUIElement, IButtonDrawStateSource
	{
		#region Member Variables

		private ImageAndTextUIElementEx imageAndTextElement;
		private CheckIndicatorUIElement checkElement;
		private OptionButtonIndicatorUIElement optionElement;
		private EditorButton button;
		private UIRoleCache roleCache;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor for editor button UI element.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public EditorButtonUIElement(UIElement parent) : base(parent, ScrollButton.Down, 100, 250) {}

		#endregion // Constructor

		#region Public Props

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.UltraWinEditors.EditorButton"/> that the element represents.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>The elements path to the root is used to obtain state and ButtonStyle information.</p>
		/// </remarks>
		public EditorButton Button
		{
			get { return this.button; }
			set
			{
				if (value == this.button)
					return;

				// The role cached is no longer valid if the button has changed.
				this.roleCache.Reset();

				if (this.button != null)
					this.button.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(OnButtonPropChanged);

				this.button = value;

				// Set the primary context to the editor button so that when the user invokes the context menu
				// on an editor button embeddable element for an editor that does not support editor button
				// context menus, the context menu for the editor control will be shown for the editor button.
				this.PrimaryContext = this.button;

				if (this.button != null)
					this.button.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnButtonPropChanged);
			}
		}

		private EditorButton ButtonResolved
		{
			get { return this.button; }
		}

		internal ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{

				if (this.imageAndTextElement == null)
					this.imageAndTextElement = new ImageAndTextUIElementEx(this);

				return this.imageAndTextElement;
			}
		}

		internal CheckIndicatorUIElement CheckElement
		{
			get
			{
				if (null == this.checkElement)
					this.checkElement = new CheckIndicatorUIElement(this, this);

				return this.checkElement;
			}
		}

		internal OptionButtonIndicatorUIElement OptionElement
		{
			get
			{
				if (null == this.optionElement)
					this.optionElement = new OptionButtonIndicatorUIElement(this, this);

				return this.optionElement;
			}
		}

		private EmbeddableUIElementBase HighestEditorElement
		{
			get
			{
				EmbeddableUIElementBase lowestEmbeddableUIElement =
					this.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

				if (null == lowestEmbeddableUIElement)
					return null;

				return lowestEmbeddableUIElement.HighestLevelEmbeddableElement;
			}
		}

		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				EmbeddableUIElementBase editor = this.HighestEditorElement;

				if (null == editor)
					return EmbeddableElementDisplayStyle.Standard;

				return editor.Owner.GetDisplayStyle(editor.OwnerContext);
			}
		}

		// Property to determine if the borders should be drawn as active.
		internal bool ShouldDrawActiveBorders
		{
			get { return Utilities.DrawAsActive(this.HighestEditorElement); }
		}

		#endregion // Public Props

		#region Event Handlers

		/// <summary>
		/// Handles notifications from the button object for any property changes.
		/// </summary>
		/// <param name="propChangeInfo">Property change info object.</param>
		protected virtual void OnButtonPropChanged(PropChangeInfo propChangeInfo)
		{
			if (!this.childElementsCollectionDirty)
			{
				this.childElementsCollectionDirty = true;
				if (this.Parent != null)
					this.Parent.DirtyChildElements(true);
			}
		}

		#endregion // Event Handlers

		#region IButtonDrawStateSource Members

		System.Windows.Forms.ButtonState IButtonDrawStateSource.ButtonDrawState
		{
			get
			{
				System.Windows.Forms.ButtonState bs = System.Windows.Forms.ButtonState.Normal;

				if (this.IsMouseDownAndOver)
					bs = bs | System.Windows.Forms.ButtonState.Pushed;

				switch (this.CheckState)
				{
					case CheckState.Checked:
					case CheckState.Indeterminate:
						bs = bs | System.Windows.Forms.ButtonState.Checked;
						break;
				}

				if (!this.Enabled)
					bs = bs | System.Windows.Forms.ButtonState.Inactive;

				ControlUIElementBase controlElement = this.ControlElement;
				if (controlElement != null && controlElement.UltraControl.IsFlatMode)
				{
					bs = bs | System.Windows.Forms.ButtonState.Flat;
				}

				return bs;
			}
		}

		CheckState IButtonDrawStateSource.CheckState
		{
			get { return this.CheckState; }
		}

		UIElementButtonState IButtonDrawStateSource.ElementButtonState
		{
			get { return this.ButtonState; }
		}

		#endregion //IButtonDrawStateSource Members

		#region ButtonClick

		/// <summary>
		/// Invoked when the button is clicked
		/// </summary>
		/// <returns></returns>
		protected override bool ButtonClick()
		{
			// Check for null.
			//
			if (null == this.Button)
				return false;

			// Set the ParentEmbeddableElement and the ParentEmbeddableEditorOwner properties
			// on the EditorButtonEventArgs.
			//
			EmbeddableUIElementBase topMostEmbeddableElem = this.HighestEditorElement;

			this.Button.InvokeClick( new EditorButtonEventArgs( 
				this.Button, 
				null != topMostEmbeddableElem ? topMostEmbeddableElem.Owner : null,
				null != topMostEmbeddableElem ? topMostEmbeddableElem.OwnerContext : null ) );

			return true;
		}

		#endregion //ButtonClick

		#region IsButtonStyleMouseActive
		
		/// <summary>
		/// If true then the button style of the element will be changed on mouse over and mouse down events.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get { return true; }
		}

		#endregion //IsButtonStyleMouseActive

		#region ButtonStyle
		/// <summary>
		/// An enumeration that defines the 3d border effect drawn when the button is not
		/// pushed.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// The editor button calls the editor to get his style.
				EmbeddableUIElementBase lowestElement =	this.HighestEditorElement;

				if (lowestElement != null)
				{
					EmbeddableElementDisplayStyle displayStyle = lowestElement.Owner.GetDisplayStyle( lowestElement.OwnerContext );

					if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista )
						return UIElementButtonStyle.WindowsVistaButton;
					else if ( displayStyle != EmbeddableElementDisplayStyle.Standard )
						return UIElementButtonStyle.Borderless;
				}

				// Respect the button's own BorderStyle for the editor buttons.
				// 
				EditorButton button = this.ButtonResolved;

				UIElementButtonStyle paramsButtonStyle = button != null 
					? button.GetButtonStyleHelper( this ) : UIElementButtonStyle.Default;

				if ( UIElementButtonStyle.Default != paramsButtonStyle )
					return paramsButtonStyle;

				// Check if we should have a borderless button style.
				if ( button is StateEditorButton && ! ( (StateEditorButton) button ).IsStateButtonStyle )
					return UIElementButtonStyle.Borderless;

				if (lowestElement != null)
				{
					UIElementButtonStyle buttonStyle = UIElementButtonStyle.Button3D;

					if ( lowestElement.Owner.GetButtonStyle( lowestElement.OwnerContext, out buttonStyle ) )
						return buttonStyle;
				}

				return base.ButtonStyle;
			}
		}
		#endregion //ButtonStyle

		#region OnCheckStateChange

		/// <summary>
		/// Called when a check state change has occurred.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			StateEditorButton sem = this.Button as StateEditorButton;
					
			if (sem != null)
			{
				sem.InitCheckState( this.CheckState, this.HighestEditorElement );

				InitializeCheckState(sem.CheckState);
			}
			base.OnCheckStateChange();
		}
		#endregion

		#region DrawTheme

		/// <summary>
		/// Called when the element must be drawn and UseOSNonClientResolved - <see cref="UseOsThemes"/> is true are
		/// the proper OS supporting theming.
		/// Returns true if the element was drawn and the UIElement.Draw should return.
		/// </summary>
		/// <param name="drawParams">Draw parameters in case derived implementations want to draw themselves</param>
		/// <returns>True if border was drawn.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			if ( this.DisplayStyle != EmbeddableElementDisplayStyle.Standard )
				return false;

			EditorButton button = ButtonResolved;

			if (button == null)
				return false;
			
			UIElementButtonState buttonState = ButtonState;
			Rectangle drawBounds = Rect;

			if (button is DropDownEditorButtonBase)
			{
				if (!button.HasText && !button.HasImage)
					return XPThemes.ComboBox.DrawComboButton(ref drawParams, drawBounds, drawParams.InvalidRect, buttonState);

				bool ret = XPThemes.ToolBar.DrawToolbarButton(false, true, buttonState, ref drawParams, drawParams.InvalidRect, drawBounds);
				if (ret)
				{
					// Draw the arrow by ourselves.
					Rectangle arrowRect = this.RectInsideButtonBorders;
					arrowRect = new Rectangle(arrowRect.Right - 10, arrowRect.Bottom - (arrowRect.Height / 2 + 5), 10, 10);
					drawParams.DrawArrowIndicator( ScrollButton.Down, arrowRect, buttonState );
				}

				return ret;
			}

			// If the button is in the state that has just a glyph, we shouldn't draw a button.
			if ( button is StateEditorButton && ! ( (StateEditorButton) button ).IsStateButtonStyle )
				return false;

			return XPThemes.Button.DrawPushButton(ref drawParams, drawBounds, drawParams.InvalidRect, buttonState, false);
		}
		#endregion

		#region DrawBorders

		/// <summary>
		/// Called to allow the element to draw is borders. Base element draws the default 3D border.
		/// </summary>
		/// <param name="drawParams">Draw parameters in case derived implementations want to draw themselves</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			bool first = false;
			EditorButton editorButton = this.Button; 
			
			if ( editorButton != null &&
				editorButton.Editor is EmbeddableEditorButtonBase )
			{
				EmbeddableEditorButtonBase eeb = (EmbeddableEditorButtonBase)editorButton.Editor;

				// HasButtonsLeft makes the check quicker while the Contains method makes the actual check for us.
				if ( eeb.HasButtonsLeft && eeb.ButtonsLeft.Contains( editorButton ) )
				{
					first = true;
				}
			}

			Utilities.DrawButtonBorders( ref drawParams, this.HighestEditorElement, first );
		}
		#endregion

		#region DrawForeground

		/// <summary>
		/// Called after a theme portion of the image is drawn to allow any foreground portions to be drawn.
		/// </summary>
		/// <param name="drawParams">Draw parameters in case derived implementations want to draw themselves</param>
		/// <remarks>Base implementation draws the scroll button arrow.</remarks>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (this.ButtonResolved is DropDownEditorButtonBase)
			{
				// If a button has an image or any text then we are drawing the arrow
				// differently, beside the content of the button.
				if (!this.ButtonResolved.HasImage && !this.ButtonResolved.HasText)
				{
					base.DrawForeground(ref drawParams);
					return;
				}

				Rectangle r = this.RectInsideButtonBorders;
				Rectangle arrowRect = new Rectangle(r.Right - 10, r.Bottom - (r.Height / 2 + 5), 10, 10);
				drawParams.DrawArrowIndicator(ScrollButton.Down, arrowRect, this.ButtonState);
			}
		}

		#endregion

		#region InitAppearance

		/// <summary>
		/// Override of base InitAppearance is called from internally when the appearance of the element needs to be set.
		/// Note: If the elements drawing is theme based it will not call the elements DrawBackColor or DrawImageBackColor.
		/// </summary>
		/// <param name="appearance">AppearanceData that will be resolved.</param>
		/// <param name="requestedPropFlags">Indicates the specific properties that are being requested</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			try
			{
				// If the element is parented the resolve from the button so it has a chance to
				// modify or set the appearance based on its properties.
				if (null != this.ButtonResolved)
					this.ButtonResolved.ResolveAppearance(this.ButtonState, ref appearance, ref requestedPropFlags, this.UIRole, this.GetComponentRole() );

				// Support for the office styles of theming.
				// 
				// ----------------------------------------------------------------------------
				EmbeddableUIElementBase editor = this.HighestEditorElement;

				if (null == editor)
				{
					base.InitAppearance(ref appearance, ref requestedPropFlags);
					return;
				}

				UIElementButtonStyle buttonStyle = null != this.ButtonResolved
					? this.ButtonResolved.GetButtonStyleHelper( this ) : UIElementButtonStyle.Default;
				EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle( editor, buttonStyle );

				if ( EmbeddableElementDisplayStyle.Standard != displayStyle 
					&& ( requestedPropFlags & AppearancePropFlags.ThemedElementAlpha ) != 0 
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
				{
					appearance.ThemedElementAlpha = Alpha.Transparent;
					requestedPropFlags &= ~AppearancePropFlags.ThemedElementAlpha;
				}

				switch ( displayStyle )
				{
					case EmbeddableElementDisplayStyle.Standard:
						break;

					case EmbeddableElementDisplayStyle.OfficeXP:
						
						// Don't set the default XP button style when the button is just an arrow
						// and not a real button.
						if ( this.ButtonResolved is StateEditorButton == false ||
							( (StateEditorButton)this.ButtonResolved ).IsStateButtonStyle == true )
						{
							// Since we are not drawing the XP button theme, set the BackGradientStyle to None.
							appearance.BackGradientStyle = GradientStyle.None;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;

							bool mouseDownState = this.IsStateButtonDown || this.IsMouseDownAndOver;

							if (false == mouseDownState)
								mouseDownState = this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown;

							if ( Utilities.DrawAsActive( editor ) )
							{
								if (mouseDownState)
									appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseDown;
								else
									appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseOver;

								requestedPropFlags &= ~AppearancePropFlags.BackColor;


								// When we are using windows classic or XP themes and we are highlighting
								// the buttons, make the foreground highlighted text color so the dropdown
								// button arrows stand out.
								//
								if ( mouseDownState && false == XPThemes.IsThemeActive )
								{
									UltraControlBase ultraBase = this.Control as UltraControlBase;
									if (null != ultraBase && false == ultraBase.UseOsThemesResolved )
									{
										appearance.ForeColor = SystemColors.HighlightText;
										requestedPropFlags &= ~AppearancePropFlags.ForeColor;
									}
								}
							}

							if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
								&& 0 != ( requestedPropFlags & AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = SystemColors.Control;
								requestedPropFlags &= ~AppearancePropFlags.BackColor;
							}

							if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor )
								&& 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
							{
								appearance.ForeColor = SystemColors.ControlText;
								requestedPropFlags &= ~AppearancePropFlags.ForeColor;
							}

							return;
						}
						break;

					case EmbeddableElementDisplayStyle.Office2003:
					case EmbeddableElementDisplayStyle.VisualStudio2005:
						// Don't set the default XP button style when the button is just an arrow
						// and not a real button.
						if (this.ButtonResolved is StateEditorButton == false ||
							( (StateEditorButton)this.ButtonResolved ).IsStateButtonStyle == true)
						{
							// Since we are not drawing the XP button theme, we should draw the gradient,
							// therefore set the BackGradientStyle to Vertical.
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						
							bool mouseDownState = this.IsStateButtonDown || this
								.IsMouseDownAndOver;

							if (false == mouseDownState)
								mouseDownState = this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown;

							if ( Utilities.DrawAsActive( editor, buttonStyle ) )
							{
								// If this is an Office2003 style of editor button and the mouse is over,
								// set the back color to the highlight colors.
								//
								if ( false == mouseDownState )
								{
									if ( displayStyle == EmbeddableElementDisplayStyle.Office2003 )
									{
										appearance.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
										appearance.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
									}
									else if ( displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
									{
										appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
										appearance.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientDark;										
									}
								}
								else
								{
									if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
									{
										appearance.BackColor = Office2003Colors.HighlightMouseDownGradientDark;
										appearance.BackColor2 = Office2003Colors.HighlightMouseDownGradientLight;
									}
									else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
									{
										appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientDark;
										appearance.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
									}
								}

								requestedPropFlags &= ~AppearancePropFlags.BackColor2;
								requestedPropFlags &= ~AppearancePropFlags.BackColor;
							}
							else
							{
								if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
								{
									appearance.BackColor = Office2003Colors.ToolbarGradientLight;
									appearance.BackColor2 = Office2003Colors.ToolbarGradientDark;
								}
								else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
								{
									appearance.BackColor = VisualStudio2005ColorTable.Colors.DropDownButtonGradientLight;
									appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DropDownButtonGradientDark;
								}

								requestedPropFlags &= ~AppearancePropFlags.BackColor;
								requestedPropFlags &= ~AppearancePropFlags.BackColor2;
							}
							return;
						}
						break;

					case EmbeddableElementDisplayStyle.Office2007:
						{
							Color color;
							bool isDroppedDown;
							bool editModeResolved = editor.IsInEditMode;

							// We need to know if certain buttons are pressed so that we can draw the button down. 
							// For example this will allow us to implement the Office 2007 behavior of keeping
							// the button down when the dropdown is visible or when the check box button has been 
							// checked.
							// 
							if (this.IsStateButtonDown || this
								.IsMouseDownAndOver)
								isDroppedDown = true;
							else
								isDroppedDown = editModeResolved && this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown;

							bool drawAsActive = Utilities.DrawAsActive(editor, buttonStyle);

							if (editModeResolved)
							{
								Control ctl = editor.Owner.GetControl(editor.OwnerContext);

								editModeResolved = null != ctl ? ctl.ContainsFocus : false;
							}

							bool isMouseOverResolved = this.IsMouseOver;

							// If the editor has focus or the mouse is over, then highlight the editor button.
							// 
							if (editModeResolved || isMouseOverResolved)
								isMouseOverResolved = true;

							// BackColor.
							// 
							if (0 != (AppearancePropFlags.BackColor & requestedPropFlags))
							{
								if (isDroppedDown)
									appearance.BackColor = Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
								else if (isMouseOverResolved)
									appearance.BackColor = Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
								else if (drawAsActive)
									appearance.BackColor = Office2007ColorTable.Colors.EditorButtonGradientDark;
								else
									appearance.BackColor = Office2007ColorTable.Colors.EditorBackColor;

								requestedPropFlags &= ~AppearancePropFlags.BackColor;
							}

							// BackColor2.
							// 
							color = Color.Empty;
							if (0 != (AppearancePropFlags.BackColor2 & requestedPropFlags))
							{
								if (isDroppedDown)
									color = Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
								else if (isMouseOverResolved)
									color = Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
								else if (drawAsActive)
									color = Office2007ColorTable.Colors.EditorButtonGradientLight;

								if (false == color.IsEmpty)
								{
									appearance.BackColor2 = color;
									requestedPropFlags &= ~AppearancePropFlags.BackColor2;
								}
							}

							// Office2007GradientStyle.
							// 
							if (0 != (AppearancePropFlags.BackGradientStyle & requestedPropFlags))
							{
								if (isDroppedDown || isMouseOverResolved || drawAsActive)
								{
									appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
									requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
								}
							}

							// BackColorDisabled.
							// 
							if (0 != (AppearancePropFlags.BackColorDisabled & requestedPropFlags))
							{
								appearance.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
								requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
							}

							// ForeColor.
							// 
							if (0 != (AppearancePropFlags.ForeColor & requestedPropFlags))
							{
								appearance.ForeColor = Office2007ColorTable.Colors.EditorDropDownButtonArrow;
								requestedPropFlags &= ~AppearancePropFlags.ForeColor;
							}

							// ForeColorDisabled.
							// 
							if (0 != (AppearancePropFlags.ForeColorDisabled & requestedPropFlags))
							{
								appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
								requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
							}

							// BorderColor.
							// 
							if (0 != (AppearancePropFlags.BorderColor & requestedPropFlags))
							{
								color = Color.Empty;
								if (isDroppedDown)
									color = Office2007ColorTable.Colors.EditorButtonPressedBorder;
								else if (isMouseOverResolved)
									color = Office2007ColorTable.Colors.EditorButtonActiveBorder;
								else if (drawAsActive)
									color = Office2007ColorTable.Colors.EditorBorder;
								else
									color = Color.Transparent;

								appearance.BorderColor = color;
								requestedPropFlags &= ~AppearancePropFlags.BorderColor;
							}

							// BorderColor2.
							// 
							if (0 != (AppearancePropFlags.BorderColor2 & requestedPropFlags))
							{
								color = Color.Empty;
								if (isDroppedDown)
									color = Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
								else if (isMouseOverResolved)
									color = Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
								else
									color = Color.Transparent;

								appearance.BorderColor2 = color;
								requestedPropFlags &= ~AppearancePropFlags.BorderColor2;
							}
						}
						return;
					
					case EmbeddableElementDisplayStyle.WindowsVista:
						ButtonUIElementBase.ResolveWindowsVistaButtonAppearance( ref appearance, ref requestedPropFlags, this.Enabled, this.IsMouseDown, this.ButtonType != UIElementButtonType.PushButton, this.IsStateButtonDown, this.IsMouseOver );
						return;

					case EmbeddableElementDisplayStyle.ScenicRibbon:
						{
							EmbeddableUIElementBase editElement = this.HighestEditorElement;

							bool editModeResolved = editElement.IsInEditMode;
							bool isDroppedDownResolved;

							if ( this.IsStateButtonDown || this.IsMouseDownAndOver )
								isDroppedDownResolved = true;
							else
								isDroppedDownResolved = editModeResolved && this.Button is DropDownEditorButtonBase &&
									 ((DropDownEditorButtonBase)this.Button).IsDroppedDown;

							bool drawAsActive = Utilities.DrawAsActive( editElement, buttonStyle );

							if ( editModeResolved )
							{
								Control ctl = editElement.Owner.GetControl( editElement.OwnerContext );

								editModeResolved = null != ctl ? ctl.ContainsFocus : false;
							}

							bool isMouseOverResolved = this.IsMouseOver;

							// If the editor has focus or the mouse is over, then highlight the editor button.
							// 
							if ( editModeResolved || isMouseOverResolved )
								isMouseOverResolved = true;

							// BackColor.
							// 
							if ( 0 != ( AppearancePropFlags.BackColor & requestedPropFlags ) )
							{
								if ( isDroppedDownResolved )
									appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
								else if ( isMouseOverResolved )
									appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
								else if ( drawAsActive )
									appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
								else
									appearance.BackColor = ScenicRibbonColorTable.Colors.EditorBackColor;

								requestedPropFlags &= ~AppearancePropFlags.BackColor;
							}

							// BackColor2.
							// 
							Color color = Color.Empty;
							if ( 0 != ( AppearancePropFlags.BackColor2 & requestedPropFlags ) )
							{
								if ( isDroppedDownResolved )
									color = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
								else if ( isMouseOverResolved )
									color = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
								else if ( drawAsActive )
									color = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

								if ( false == color.IsEmpty )
								{
									appearance.BackColor2 = color;
									requestedPropFlags &= ~AppearancePropFlags.BackColor2;
								}
							}

							// Office2007GradientStyle.
							if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) )
							{
								if ( isDroppedDownResolved || isMouseOverResolved || drawAsActive )
								{
									appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
									requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
								}
							}

							// BackColorDisabled.
							if ( 0 != ( AppearancePropFlags.BackColorDisabled & requestedPropFlags ) )
							{
								appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
								requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
							}

							// ForeColor.
							if ( 0 != ( AppearancePropFlags.ForeColor & requestedPropFlags ) )
							{
								appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorDropDownButtonArrow;
								requestedPropFlags &= ~AppearancePropFlags.ForeColor;
							}

							// ForeColorDisabled.
							if ( 0 != ( AppearancePropFlags.ForeColorDisabled & requestedPropFlags ) )
							{
								appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.EditorForeColorDisabled;
								requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
							}

							// BorderColor.
							if ( 0 != ( AppearancePropFlags.BorderColor & requestedPropFlags ) )
							{
								color = Color.Empty;
								if ( isDroppedDownResolved )
									color = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
								else if ( isMouseOverResolved )
									color = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
								else if ( drawAsActive )
									color = ScenicRibbonColorTable.Colors.EditorBorder;
								else
									color = Color.Transparent;

								appearance.BorderColor = color;
								requestedPropFlags &= ~AppearancePropFlags.BorderColor;
							}
						}
						return;

					default:
						break;
				}
				// ----------------------------------------------------------------------------

				editor.Owner.ResolveAppearance( editor.OwnerContext, ref appearance, ref requestedPropFlags,
					EmbeddableEditorArea.Button, editor.IsHotTracking );

				// Call the overridden base method to actually fill in the appearance of the
				// specified properties.
				//
				base.InitAppearance(ref appearance, ref requestedPropFlags);

				// If the appearance has not been set then set it here.
				//

				if ( VAlign.Default == appearance.ImageVAlign )
					appearance.ImageVAlign = VAlign.Middle;


				if ( HAlign.Default == appearance.ImageHAlign )
					appearance.ImageHAlign = HAlign.Center;
			}
			finally
			{
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign )
					&& 0 != ( requestedPropFlags & AppearancePropFlags.TextHAlign ) )
				{
					appearance.TextHAlign = HAlign.Left;
					requestedPropFlags &= ~AppearancePropFlags.TextHAlign;
				}

				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign )
					&& 0 != ( requestedPropFlags & AppearancePropFlags.TextVAlign ) )
				{
					appearance.TextVAlign = VAlign.Middle;
					requestedPropFlags &= ~AppearancePropFlags.TextVAlign;
				}

				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) &&
					0 != ( requestedPropFlags & AppearancePropFlags.ImageHAlign ) )
				{
					appearance.ImageHAlign = HAlign.Left;
					requestedPropFlags &= ~AppearancePropFlags.ImageHAlign;
				}

				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) &&
					0 != ( requestedPropFlags & AppearancePropFlags.ImageVAlign ) )
				{
					appearance.ImageVAlign = VAlign.Middle;
					requestedPropFlags &= ~AppearancePropFlags.ImageVAlign;
				}

				// Remove the flags for the properties which the element never requests.
				requestedPropFlags &= ~( (AppearancePropFlags)0x3E00008 );
			}
		}

		#endregion

		#region PositionChildElements

		/// <summary>
		/// Called when positioning child elements should take place.
		/// </summary>
		/// <remarks>
		/// <p class="body">The PositionChildElements method is called when the element's list of child elements is being constructed.</p>
		/// <p class="note">
		/// <b>Note:</b> This method is not called until the <see cref="UIElement.DrawElement"/> method is called.
		/// <br></br>
		/// <br></br><b>Note:</b> If the Hidden property returns true then this method will not be called until the element is Visible.
		/// </p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			// references the element that is the button for this uielement.
			EditorButton button = ButtonResolved;

			// if there is no button return.
			if ( null == button )
				return;


			// Default to the rect of the button itself for a frame of reference.
			//
			Rectangle thisRect = this.RectInsideButtonBorders;
			Rectangle originalRect = thisRect;
			if (thisRect.Width <= 0 || thisRect.Height <= 0)
				return;

			// Check to see if the button has text.
			//
			bool hasText = button.HasText;
			bool hasImage = button.HasImage;

			// Make room for the dropdown arrow when the button has content.
			if ( button is DropDownEditorButtonBase )
			{
				if ( hasText || hasImage )
					thisRect.Width = thisRect.Width - 10;
			}

			if(thisRect.Width <= 0)
				return;

			EmbeddableUIElementBase editor = this.HighestEditorElement;

			// We will always position the state button before the textual or image portion of the
			// button.
			//
			if ( button is StateEditorButton )
			{
				StateEditorButton sem = button as StateEditorButton;

				if ( !sem.IsStateButtonStyle )
				{
					GlyphType gt = sem.IsCheckBoxStyle ? GlyphType.CheckBox : GlyphType.RadioButton;

					Size glyphSize = UIElementDrawParams.GetGlyphSize( gt, this );

					// Always save a small amount of space for the glyph so the text is not so close to it.
					Rectangle builtElementRect =
						new Rectangle( thisRect.X + 1, thisRect.Y, glyphSize.Width, glyphSize.Height );

					DrawUtility.AdjustVAlign( VAlign.Middle, ref builtElementRect, thisRect );

					// Center the item if there is no other text or image being drawn.
					//
					if ( !hasText && !hasImage )
						DrawUtility.AdjustHAlign( HAlign.Center, ref builtElementRect, thisRect );

					UIElement childElementReference;
					if ( sem.IsRadioButtonStyle )
						childElementReference = this.OptionElement;
					else
						childElementReference = this.CheckElement;

					childElementReference.Rect = builtElementRect;

					CheckState checkState = sem.CheckState;

					if ( null != editor )
					{
						// Use InitializeCheckStateEventArgs and invoke on the button.
						InitializeCheckStateEventArgs initCheckStateEventArgs =
							new InitializeCheckStateEventArgs( sem, editor.Owner, editor.OwnerContext, checkState );

						sem.InvokeInitializeCheckState( initCheckStateEventArgs );

						checkState = initCheckStateEventArgs.CheckState;
					}
					this.InitializeCheckState(checkState);

					this.ChildElements.Add(childElementReference);

					// Adjust the bounding rectangle to make room for the new
					// radiobutton element.
					//
					int offset = builtElementRect.Right - builtElementRect.Left;
					thisRect.Width = thisRect.Width - offset;
					thisRect.X = thisRect.X + offset;

				}
				else
				{
					CheckState checkState = sem.CheckState;

					if ( null != editor )
					{
						InitializeCheckStateEventArgs initCheckStateEventArgs2 =
							new InitializeCheckStateEventArgs( sem, editor.Owner, editor.OwnerContext, checkState );

						sem.InvokeInitializeCheckState( initCheckStateEventArgs2 );

						checkState = initCheckStateEventArgs2.CheckState;
					}
					this.InitializeCheckState(checkState);
				}
			}

			// If there is no image or text then return.
			//
			if (!hasText && !hasImage)

				return;

			// Referene the ImageAndTextElement. This is an element that is initialized
			// with pertinent values for this button. It is then added to the ChildElements
			// collection.
			//
			ImageAndTextUIElementEx ce = this.ImageAndTextElement;

			// Initialize the ImageAndTextElement.
			//
			ce.Text = button.Text;

			if ( button is AutoRepeatEditorButton )
			{
				this.AutoRepeatDelay = ( (AutoRepeatEditorButton) button ).Interval;
				this.InitialAutoRepeatDelay = ( (AutoRepeatEditorButton) button ).InitialDelay;
			}

			ce.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;

			// The text in an editor button does not wrap.
			//
			ce.WrapText = false;

			ce.MultiLine = false;
			ce.UseTextPlacement = false;

			// Imagesize on a button never changes based on available space
			//
			if ( null != editor )
			{
				// Make sure we use square shapes for button icons
				int smallestDimension = Math.Min( originalRect.Width, originalRect.Height );
				Size minSize = new Size( smallestDimension, smallestDimension );

				Size sizeOfImages;
				if ( editor.Owner.GetSizeOfImages( editor.OwnerContext, out sizeOfImages ) )
					ce.ScaledImageSize = sizeOfImages;
				else
					ce.ScaledImageSize = minSize;

			}

			ce.ScaleImage = ScaleImage.OnlyWhenNeeded;


			// Create a new AppearanceData object.
			//
			AppearanceData appearance = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			// Populate the AppearanceData object with the values from this object including
			// the button and the editors.
			//
			this.InitAppearance( ref appearance, ref flags );

			// If there are ColorMaps in the Editor Button appearance
			// apply them here.
			//
			ce.ImageElement.ColorMaps = null;
			if ( null != editor )
			{
				Color transparentColor = editor.Owner.GetImageTransparentColor(editor.OwnerContext);

				if ( transparentColor != Color.Transparent )
				{
					ColorMap [] cma = new ColorMap[1];
					cma[0] = new ColorMap();
					cma[0].NewColor = Color.Transparent;
					cma[0].OldColor = transparentColor;
					ce.ImageElement.ColorMaps = cma;
				}
			}

			// Copy the image horizontal and vertical alignment values to the ImageAndTextElement.
			// Since the ChildElement that we initialize this element with is not part of
			// the hierarchy it will not resolve anyothing from the hierarchy.
			ce.ImageHAlign   = appearance.ImageHAlign;
			ce.ImageVAlign   = appearance.ImageVAlign;
			ce.TextHAlign    = appearance.TextHAlign;
			ce.TextVAlign    = appearance.TextVAlign;

			// Transfer the image if it has been set.
			//
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				ImageList ctlImageList = null != editor ? editor.Owner.GetImageList( editor.OwnerContext ) : null;

				ce.Image = appearance.GetImage( ctlImageList );
			}
			else
				ce.Image = null;

			// Set the rect of the ImageAndTextElement to our computed bounds.
			//
			ce.Rect = thisRect;

			// Add the ImageAndTextElement as a child element of this UIElement.
			//
			this.ChildElements.Add(ce);
		}
		#endregion //PositionChildElements

		#region UIRole
		/// <summary>
		/// Returns the UIRole that should be associated with this
		/// element when UseAppStyling is true.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( this.roleCache.IsEmpty )
				{
					EditorButton editorButton = this.ButtonResolved;
					if ( editorButton == null )
						return base.UIRole;
					this.roleCache = new UIRoleCache( this, editorButton.UIRoleName );
				}
				return this.roleCache.Role;
			}
		}
		#endregion //UIRole

		#region OnMouseDown

		/// <summary>
		/// Called when the mouse is down over the element
		/// </summary>
		/// <param name="e">Arguments of the event</param>
		/// <param name="adjustableArea">Boolean indicating whether the element is in an area that can be adjusted by the user via UI.</param>
		/// <param name="captureMouseForElement">Optional UIElement reference that can be assigned to a UIElement with an overridden BeforeCaptureMouse method. BeforeCaptureMouse method gets invoked when the user attempts to move or resize the rendered element. Canceling the event will cancel the move or resize operation.</param>
		/// <returns>True if the UIElement is going to handle the processing of mouse events</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool isUltraWinEditorsMessage = false;
			EmbeddableUIElementBase editorElem = this.HighestEditorElement;
			if ( null != editorElem )
			{
				isUltraWinEditorsMessage = editorElem.RaiseMouseDownEvent( this, e, true );

				if ( false == this.Enabled )
					return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

				if ( e.Button == MouseButtons.Left )
				{
					EmbeddableEditorBase editor = editorElem.Editor;
					bool isEditElement = editor.IsInEditMode && (editorElem == editor.ElementBeingEdited);

					// The code that puts the control into edit mode is here
					// instead of EmbeddableUIElementBase.OnMouseDown.
					//
					if ( ! isEditElement && editorElem.Owner.EnterEditModeOnClick( editorElem.OwnerContext ) )
					{
						editor.EnterEditMode( editorElem );
						if ( ! editor.IsInEditMode )
							return isUltraWinEditorsMessage;
					}

					if ( ( editor.IsInEditMode && editorElem == editor.ElementBeingEdited )
						|| ( null != editorElem && editorElem.Owner.AlwaysRaiseEditorButtonEvents( editorElem.OwnerContext ) ) )
					{
						if ( this.Button is DropDownEditorButtonBase )
						{
							DropDownEditorButtonBase dropDownButton = this.Button as DropDownEditorButtonBase;
							if ( dropDownButton.IsDroppedDown )
							{
								dropDownButton.CloseUp();
							}
							else
							{
								// Let the dropdown button know the editor element so an editor
								// can use a custom popup ui element derived from EditorButtonUIElement.
								// 
								if ( dropDownButton is DropDownEditorButton )
									( (DropDownEditorButton)dropDownButton ).InitEditorElement( editorElem );

								dropDownButton.DropDown();
							}

							// To make the operation of masked edit editors' editor buttons consistent with the datetime
							// editor, we need to do this.
							// 
							this.leftButtonDown = true;

							return true;
						}
						else
						{
							return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
						}
					}

					return isUltraWinEditorsMessage;
				}

				return isUltraWinEditorsMessage;
			}
			else
			{
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			}
		}

		#endregion // OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse is down over the element
		/// </summary>
		/// <param name="e">Arguments of the event</param>
		/// <returns>True if the UIElement should start processing global mouse events</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if ( 0 != ( e.Button & MouseButtons.Left ) )
			{
				EmbeddableUIElementBase editorElem = this.HighestEditorElement;
				if (  null != editorElem )
				{
					editorElem.RaiseMouseUpEvent( this, e, true );
					return base.OnMouseUp(e);
				}
			}

			return base.OnMouseUp(e);
		}

		#endregion // OnMouseUp

		#region OnDoubleClick

		/// <summary>
		/// Called when the mouse is double clicked over the element
		/// </summary>
		/// <param name="adjustableArea">Boolean indicating whether the element is in an area that can be adjusted by the user via UI.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			EmbeddableUIElementBase editElement = this.HighestEditorElement;
			if ( null != editElement )
				editElement.RaiseDoubleClickEvent( this, true );

			base.OnDoubleClick( adjustableArea );
		}

		#endregion // OnDoubleClick

		#region OnControlFocus

		/// <summary>
		/// Called when the control containing this ui element gets the focus.
		/// </summary>
		/// <param name="controlElement"></param>
		protected override void OnControlFocus( ref ControlUIElementBase controlElement )
		{
			// Don't draw the focus on an editor button.
		}

		#endregion // OnControlFocus
	}
	#endregion // EditorButtonUIElement
}
