namespace Infragistics.Win.UltraWinEditors
{
	using System.Drawing;
	using System.Collections.Generic;
	using System.Collections;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;

	/// <summary>
	/// Abstract class for EmbeddableEditorButtonUIElements
	/// </summary>
	public abstract class EmbeddableEditorButtonUIElementBase : EmbeddableUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="EmbeddableEditorButtonUIElementBase"/>
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="owner"></param>
		/// <param name="editor"></param>
		/// <param name="ownerContext"></param>
		/// <param name="includeEditElements"></param>
		/// <param name="reserveSpaceForEditElements"></param>
		/// <param name="drawOuterBorders"></param>
		/// <param name="isToolTip"></param>
		protected EmbeddableEditorButtonUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, 
			bool drawOuterBorders, bool isToolTip) : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}
		#endregion //Constructor

		#region Methods
		#region CreateButtonElements
		/// <summary>
		/// Creates the elements that represent the right and left buttons.
		/// </summary>
		/// <param name="workRect">The extent of the element.</param>
		/// <param name="addButtonElements">True to add new elements to the parent</param>
		/// <param name="displayStyle"></param>
		/// <param name="clientRect"></param>
		/// <param name="oldElements">The existing buttons that can be reused.</param>
		/// <returns>A collection of Ui-elements that represent the left and right area of the ResizableButtonUIElement</returns>
		protected virtual System.Collections.ICollection CreateButtonElements(ref Rectangle workRect, bool addButtonElements, EmbeddableElementDisplayStyle displayStyle, Rectangle clientRect, UIElementsCollection oldElements)
		{
			EmbeddableEditorButtonBase editorButtonBase = this.Editor as EmbeddableEditorButtonBase;

			if (editorButtonBase != null &&
				workRect.Width > 0 &&
				workRect.Height > 0)
			{
				if (editorButtonBase.HasButtonsLeftForDisplay || editorButtonBase.HasButtonsRightForDisplay)
				{
					List<UIElement> buttonElements = null;

					editorButtonBase.CalculateButtonExtent( this.Owner, this.OwnerContext );
			
					// The buttons are laid out in the same order whether existing elements
					// are reused or not. The first pass handles the right buttons, going
					// backwards while moving in from the right of the work rect. The second
					// pass handles the left buttons, going forward while moving in from the
					// left of the work rect.
					//
					for (int i = 0; i < 2; i++)
					{
						bool isLeft = i == 1;
						EditorButtonsCollection buttons = isLeft
							? editorButtonBase.ButtonsLeftInternal
							: editorButtonBase.ButtonsRightInternal;

						if ( buttons.Count != 0 )
						{
							int j			= isLeft ? 0 : buttons.Count - 1;
							int bEnd		= isLeft ? buttons.Count : -1;
							int bIncrement	= isLeft ? 1 : -1;

							while (j != bEnd)
							{
								EditorButtonBase button = buttons[j];

								if (button.Visible)
								{
									int buttonWidth = button.WidthResolved; 

									if ( buttonWidth > 0 )
									{
										Rectangle buttonRect = Utilities.CalculateButtonRect( ref workRect, isLeft, buttonWidth );

										if (addButtonElements)
										{
											UIElement existing = null;
											if (oldElements != null)
												existing = UIElement.ExtractExistingElement(oldElements, button.UIElementType, true, button) as UIElement;

											UIElement childElement = button.CreateUIElement(existing, this);

											if (childElement != null)
											{
												childElement.Rect = buttonRect;

												if (buttonElements == null)
													buttonElements = new List<UIElement>(8);

												buttonElements.Add(childElement);
											}
										}

										if (workRect.Width <= 0 || workRect.Height <= 0)
											break;
									}
								}

								j += bIncrement;
							}

							if (workRect.Width <= 0 || workRect.Height <= 0)
								return buttonElements;
						}
					}

					return buttonElements;
				}
			}

			return null;
		}
		#endregion //CreateButtonElements
		#endregion //Methods
	}
}
