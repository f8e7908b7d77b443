using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// UIElement object for the EditorWithMask.
	/// </summary>
	public class MaskedEditUIElement : UIElement
	{
		#region Private members

		private EditAreaUIElement editAreaUIElement;

		// Basically when the masked edit has focus and the user presses a key,
		// we want to make the key act as it did when the mask was active.
		//
		private bool hasCapture;

		// To avoid drag issue when checking for drag (SmartDoubleClick), in mouse down always displaying
		// as editable not read only.
		//
		private System.Drawing.Point lastMouseDownPoint = System.Drawing.Point.Empty;

		#endregion // Private members

		#region Constructors

		/// <summary>
		/// Constructor for the MaskedEditUIElement class
		/// </summary>
		/// <param name="parent"></param>
		public MaskedEditUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion // Constructors

		#region Accessors

		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get
			{
				return (EditorWithMaskEmbeddableUIElement)this.GetAncestor( typeof( EditorWithMaskEmbeddableUIElement ) );
			}
		}

		internal EmbeddableUIElementBase EditorElement
		{
			get
			{
				return this.MaskedEditEmbeddableElement.HighestLevelEmbeddableElement;
			}
		}

		internal EditorWithMask MaskedEdit
		{
			get
			{
				return (EditorWithMask)this.GetContext( typeof( EditorWithMask ), true );
			}
		}

		internal MaskInfo MaskInfo
		{
			get
			{
				EditorWithMaskEmbeddableUIElement element1 = this.MaskedEditEmbeddableElement;
				return null != element1 ? element1.MaskInfo : null;
			}
		}

		internal EditInfo EditInfo
		{
			get
			{
				EditorWithMaskEmbeddableUIElement element1 = this.MaskedEditEmbeddableElement;
				return null == element1 ? null : element1.EditInfo;
			}
		}

		#endregion // Accessors

		#region Overrides
		/// <summary>
		/// Initializes the appearance of this element.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			EmbeddableUIElementBase embeddableElement = this.EditorElement;

			if ( null != embeddableElement && embeddableElement.IsToolTip )
				EmbeddableEditorBase.ApplyToolTipAppearance( ref appData, ref requestedProps, embeddableElement );

			ValidatorManager.MergeErrorAppearance( embeddableElement, ref appData, ref requestedProps );

			EditorWithMask.ResolveAppearance( ref appData, ref requestedProps, this.MaskedEditEmbeddableElement );
		}

		/// <summary>
		/// Gets the border style of the control area, which is drawn by DrawBorders method.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{ 				
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Positions the child elements of this element, either a text element displaying the
		/// display text or the edit area element.
		/// </summary>
		protected override void PositionChildElements()
		{
			MaskInfo maskInfo = this.MaskInfo;

			if ( null == maskInfo || null == maskInfo.Sections || 0 >= maskInfo.Sections.Count )
			{
				this.ChildElements.Clear();
				return;
			}

			Rectangle bounds = this.RectInsideBorders;
			// Make sure that borders are taken into account when positioning the text or the edit
			// area contained within. Take into account the border sizes specified in MaskInfo.
			//
			Size borderSize = maskInfo.Padding;
			bounds.Inflate( -borderSize.Width, -borderSize.Height );

			bool nullText = maskInfo.ShouldDisplayAsNullText( );
			if ( ! maskInfo.IsBeingEdited || nullText || maskInfo.MaskEditor.DisplayFormattedTextWhenNotFocused && maskInfo.HasFormat && ! maskInfo.IsBeingEditedAndFocused )
			{
				bool displayingFormattedLiterals = false;
				bool displayingFormatttedPromptChars = false;

				// We need to look at the appearances of the mask literals and the prompt
				// characters to decide whether the edit area has to be displayed.
				// 
				if ( ! nullText && ! maskInfo.HasFormat )
				{
					bool transparentBackground;
					AppearanceData literalsAppData = new AppearanceData( );
					AppearancePropFlags literalsRequestedProps = AppearancePropFlags.AllRender;
					maskInfo.ResolveMaskLiteralsAppearance( ref literalsAppData, ref literalsRequestedProps, out transparentBackground );
					if ( AppearancePropFlags.AllRender != literalsRequestedProps && transparentBackground )
						displayingFormattedLiterals = true;

					if ( ! displayingFormattedLiterals )
					{
						AppearanceData promptAppData = new AppearanceData( );
						AppearancePropFlags promptRequestedProps = AppearancePropFlags.AllRender;
						maskInfo.ResolvePromptCharAppearance( ref promptAppData, ref promptRequestedProps, out transparentBackground );
						if ( AppearancePropFlags.AllRender != promptRequestedProps && transparentBackground )
							displayingFormatttedPromptChars = true;
					}
				}

				if ( nullText || ( ! displayingFormattedLiterals && ! displayingFormatttedPromptChars ) )
				{
					TextUIElement textElem = (TextUIElement)UIElement.ExtractExistingElement( this.ChildElements,
						typeof( TextUIElement ), true );

					this.ChildElements.Clear();

					if ( null == textElem )
						textElem = new TextUIElement( this, maskInfo.GetDisplayText() );
					else
						textElem.Text = maskInfo.GetDisplayText();

					textElem.TrackTextArea = false;
					textElem.Rect = bounds;

					this.ChildElements.Add( textElem );
					return;
				}
			}

			this.ChildElements.Clear();

			bool create_element = null == this.editAreaUIElement;
			if ( create_element )
				this.editAreaUIElement = new EditAreaUIElement( this );

			Size size = this.editAreaUIElement.CalcSize( );

			Rectangle elemRect = bounds;
			elemRect.Width = size.Width;
			elemRect.Height = Math.Min( size.Height, bounds.Height );

			// Figure out element's height and vertical position
			//
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
			maskInfo.ResolveAppearance( ref appData, ref requestedProps );

			switch ( appData.TextVAlign )
			{
				default:
				case VAlign.Top:
					elemRect.Y = bounds.Top;
					break;
				case VAlign.Middle:
					elemRect.Y = bounds.Top + ( bounds.Height - elemRect.Height ) / 2;
					break;
				case VAlign.Bottom:
					elemRect.Y = bounds.Bottom - elemRect.Height;

					// Do not allow to go above the top of the inner area.
					//
					elemRect.Y -= Math.Min( 2, elemRect.Y - bounds.Y );
					break;
			}

			int offset = 0;

			// If there is a scroll position, use it. Otherwise align the element accoding to
			// text horizontal alignment.
			//
			EditInfo editInfo = this.EditInfo;
			if ( null != editInfo )
			{
				offset = editInfo.editAreaElementOffset;

				if ( offset < 0 && elemRect.Right + offset < bounds.Right - 2 )
					offset = Math.Min( 0, bounds.Right - 2 - elemRect.Right );
			}

			if ( 0 == offset && elemRect.Width < bounds.Width )
			{
				switch ( appData.TextHAlign )
				{
					case HAlign.Center:
                        offset = ( bounds.Width - elemRect.Width ) / 2;
						break;

					case HAlign.Right:
						// We want to line up the end of non-literal section with the bounds.
						//
						offset = bounds.Width - elemRect.Width;

						// Use the border thickness 2.
						// 
						offset -= 2;
						break;
				}
			}

			elemRect.Offset( offset, 0 );
			this.editAreaUIElement.Rect = elemRect;
			this.ChildElements.Add( this.editAreaUIElement );
		}

		/// <summary>
		/// Gets a boolean value indicating if children elements should clipped when positioned outside of this element's rect.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// Since we are positioning the edit area element within padding, clip children.
				// Borders or paddings should result in clipping.
				//
				return true;
			}
		}

		/// <summary>
		/// Gets the rect of the children elements.
		/// </summary>
		protected override System.Drawing.Rectangle ClipRectChildren
		{
			get
			{
				System.Drawing.Rectangle rect = this.RectInsideBorders;

				// Inflate by the Padding amount.
				//
				Size size1 = this.MaskInfo.Padding;
				rect.Inflate( -size1.Width, -size1.Height );

				return rect;
			}
		}

		internal Rectangle InternalClipRectChildren
		{
			get
			{
				return this.ClipRectChildren;
			}
		}

		/// <summary>
		/// Gets the Cursors
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// Use the Cursor property off the masked edit's appearance.
				//
				EditorWithMaskEmbeddableUIElement maskEmbeddableElement = this.MaskedEditEmbeddableElement;
				if ( null != maskEmbeddableElement && null != maskEmbeddableElement.MaskInfo )
				{
					Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData( );
					Infragistics.Win.AppearancePropFlags requestedProps = Infragistics.Win.AppearancePropFlags.Cursor;

					maskEmbeddableElement.MaskInfo.ResolveAppearance( ref appData, ref requestedProps );

					if ( null != appData.Cursor )
						return appData.Cursor;
				}

				// Display the text cursor for nested masked editors.
				//
				bool applyTextCursor = false;
				EmbeddableUIElementBase editor = ( null != this.MaskedEdit ) ? this.MaskedEdit.ElementBeingEdited : null; 
				if ( null != editor && ! editor.IsToolTip )
				{
					// Flag to display as I-Beam
					applyTextCursor = ( editor == this.GetAncestor( editor.GetType( ) ) );
				}

				if ( applyTextCursor )
					return Cursors.IBeam;

                return base.Cursor;
			}
		}

		/// <summary>
		/// Draws the image background only when the control uses OS themes.
		/// </summary>
		/// <param name="drawParams"> UIElementDrawParams object that contain information the UIElement will need to properly draw itself to the canvas. </param>
		protected override void DrawImageBackground( ref Infragistics.Win.UIElementDrawParams drawParams )
		{
			UltraControlBase ctl = drawParams.ControlElement.Control as UltraControlBase;

			if (ctl != null && ctl.UseOsThemesResolved)
				base.DrawImageBackground( ref drawParams );
		}

		/// <summary>
		/// Draw the back color by filling the entire rectangle bounds of the rect.
		/// </summary>
		/// <param name="drawParams"> UIElementDrawParams object that contain information the UIElement will need to properly draw itself to the canvas. </param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// NOOP to prevent any drawing of the background by the base class.
		}

		/// <summary>
		/// Draws the foreground
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// NOOP to prevent any drawing of the foreground by the base class.
		}

		/// <summary>
		/// Handles the MouseDown event for this element
		/// </summary>
		/// <param name="e"></param>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			MaskInfo maskInfo = this.MaskInfo;
			bool processed = false;

			EditInfo editInfo = this.EditInfo;
			EditorWithMask maskEditor = this.MaskedEdit;

			// The mask editor has to be in edit mode.
			//
			if ( null == maskInfo || ! maskEditor.IsInEditMode || 
				null == maskEditor.ElementBeingEdited || maskEditor.ElementBeingEdited != this.EditorElement )
			{
				// Use transition into edit mode. Transition into edit mode will analyze data anamolies
				// that result in mismatch between round treip data values and display values at the time
				// we get into edit mode. And if those data anamolies are in the selected element coordinates
				// after the focus has gone to the masked edit, then it will attempt to adjust the mouse
				// offset to account for the shift in masked edit coordinates.
				// 
				bool baseProcessed = false;
				try
				{
					if ( null != maskInfo )
					{
						maskInfo.transitingIntoEditModeInMouseDown = true;
						maskInfo.transitingIntoEditModeInMouseDownMousePoint = new Point( e.X, e.Y );
					}

					baseProcessed = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
					processed = true;
				}
				finally
				{
					if ( null != maskInfo )
					{
						maskInfo.transitingIntoEditModeInMouseDown = false;
						maskInfo.transitingIntoEditModeInMouseDownMousePoint = System.Drawing.Point.Empty;
					}
				}

				// Logic to scroll the chars into view when the mouse down give focus to the masked
				// editor. Otherwise if there are chars after the mouse down point but too far to
				// the right or left, they will not be visible.
				// 
				EditInfo info = this.EditInfo;
				if ( null != info && info.MaskInfo.IsBeingEditedAndFocused )
				{
					// Reset the EditAreaElement's offset and call ScrollCaretIntoView after base class
					// OnMouseDown that will possibly change the EditInfo's EditChars and display chars,
					// to scroll the text accordingly.
					// 
					info.editAreaElementOffset = 0;
					info.ScrollCaretIntoView( false );
				}

				if ( maskEditor.ElementBeingEdited != this.EditorElement ||
					null == editInfo )
				{
					return baseProcessed;
				}
			}

			try
			{
				bool giveFocusToControlInCloneBuild = false;
				if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( maskEditor.GetType( ) ) )
				{
					// In the clone build we want to give the focus in the MouseDown so that we get
					// focus exactly the same time as the Windows Forms version. If we don't
					// do so in the mouse down then we will get the focus in the OnPaint which is not
					// optimal.
					//
					giveFocusToControlInCloneBuild = true;
				}

				maskInfo = this.MaskInfo;
				maskEditor = this.MaskedEdit;
				if ( null != maskInfo && maskEditor.IsInEditMode && 
					maskEditor.ElementBeingEdited == this.EditorElement )
				{
					Control control = maskInfo.Owner.GetControl( maskInfo.OwnerContext );

					// The masked edit control gets focus in MouseDown. This is so that 
					// we do focus checks in other events as late as we can to fix MouseUp getting fired
					// before MouseDown problems.
					//
					if ( null != control )
					{
						maskEditor.InternalInMouseDownGivingFocusToControl = true;
						try
						{
							// In the clone builds, synchronously give the focus because in the
							// winforms version we synchronously go through focus sequence when
							// giving focus to a control.
							// 
							if ( giveFocusToControlInCloneBuild )
							{
								Infragistics.Win.Utilities.FocusControl( control );
							}
							else
							{
								// Focus() call may throw an exception, for example in case of a
								// deadlock between the main thread and another thread that is
								// executing.
								// 
								try
								{
									control.Focus( );
								}
								catch
								{
								}
							}
						}
						finally
						{
							// Re-calculate the editor reference since the reference may have become
							// stale if there was a Dispose() call inside the Focus call above.
							//
							maskEditor = this.MaskedEdit;
							maskEditor.InternalInMouseDownGivingFocusToControl = false;
						}
					}
				}
			}
			catch ( Exception )
			{
			}

			// Check the MaskInfo variable again. It may be disposed because of 
			// giving focus to the masked control.
			//
			maskInfo = this.MaskInfo;
			if ( null == maskInfo || ! maskEditor.IsInEditMode || null == maskEditor.ElementBeingEdited || 
				maskEditor.ElementBeingEdited != this.EditorElement )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( processed && null != editInfo && MaskMode.IncludeBoth != editInfo.MaskInfo.DisplayMode )
			{
				// Scroll the last character in the current section into view otherwise
				// the editor may not be able to display previously filled chars in the editor.
				// For example, For hh:mm:ss in 00:55:66 if you clicked right before 66 to place
				// the focus in that section, we were not seeing the 55 since it was scrolled out
				// of view.
				// 
				EditSectionBase lastSection = editInfo.LastEditSection;
				if ( lastSection is NumberSection || lastSection is Infragistics.Win.UltraWinMaskedEdit.FractionPart )
				{
					InputCharBase lastFilledDisplayChar = editInfo.LastFilledDisplayChar;

					// If no filled chars in the section, just scroll the last char into view
					//
					int lastIndex = lastFilledDisplayChar == null ? editInfo.GetTotalNumberOfDisplayChars( ) - 1 : lastFilledDisplayChar.OverallIndexInEdit;
					editInfo.ScrollDisplayCharIntoView( lastIndex );

					InputCharBase firstFilledDisplayChar = editInfo.FirstFilledDisplayChar;
					int firstIndex = firstFilledDisplayChar == null ? 0 : firstFilledDisplayChar.OverallIndexInEdit;
					editInfo.ScrollDisplayCharIntoView( firstIndex );
				}

				editInfo.ScrollCaretIntoView( false );
			}

			// If the click was a right click then don't give the focus and do any of the 
			// processing and return.
			//
			if ( System.Windows.Forms.MouseButtons.Right == e.Button )
				return false;


			// Basically when the masked edit has focus and the user presses a key, we want
			// to make the key act as it did when the mask was active. In order for the
			// UIElement and its related code to be involved, element has to have the capture.
			//
			captureMouseForElement = this;
			this.hasCapture = true;

			// We have to set MouseDownPoint to prevent drag mouse issue when checking for validation,
			// we have to check for smart doubleclick
			// if there's no movement of the mouse then return false
			//
			this.lastMouseDownPoint = new System.Drawing.Point( e.X, e.Y );

			// If the mouse down was not processed above, tell the EditInfo object
			// that the element was clicked.
			//
			if ( ! processed && null != editInfo )
			{
				// Simulate a multi cast delegate. Send notification to the edit info object as well.
				editInfo.MaskedEditUIElementClicked( new Point( e.X, e.Y ) );
			}

			return true;
		}
		/// <summary>
		/// 
		/// Called when double-clicked
		/// 
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// Even though we handle mouse down we don't handle double clicks. So select all!
			//
			EditInfo editInfo = this.EditInfo;
			if ( null != editInfo )
				editInfo.SelectAll( );

			base.OnDoubleClick( adjustableArea );
		}
		/// <summary>
		/// Handles the MouseMove event for this element
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if ( this.hasCapture )
			{
				// We have to set MouseDownPoint to prevent drag mouse issue when checking for validation,
				// we have to check for smart doubleclick
				// if there's no movement of the mouse then return false
				//
				bool valid = Point.Empty != this.lastMouseDownPoint &&
					4 > Math.Abs( e.X - this.lastMouseDownPoint.X );
                
				if ( valid )
				{
					base.OnMouseMove( e );
					return;
				}

				// Once it's processed, reset the point to prevent any further comparison
				// of e.X with this point
				//
				this.lastMouseDownPoint = Point.Empty;

				EditInfo editInfo = this.EditInfo;
				if ( null != editInfo )
					editInfo.MouseDragged( new Point( e.X, e.Y ) );
			}
			else
				base.OnMouseMove( e );
		}

		/// <summary>
		/// Handles the MouseUp event for this element
		/// </summary>
		/// <param name="e"></param>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			this.hasCapture = false;
			this.lastMouseDownPoint = Point.Empty;

			bool handled = base.OnMouseUp( e );

			EditInfo editInfo = this.EditInfo;
			if ( null != editInfo )
				editInfo.MaskedEditUIElementMouseUp( new Point(e.X, e.Y) );

			// If the click was a right click then show the context menu.
			//
			if ( System.Windows.Forms.MouseButtons.Right == e.Button )
			{
				this.MaskedEdit.ShowContextMenu( new Point( e.X, e.Y ) );

				return false;
			}

			return handled;
		}

		/// <summary>
		/// Called when mouse capture is lost because of some aborting action.
		/// </summary>
		protected internal override void OnCaptureAborted( )
		{
			// Reset the hasCapture flag so we don't get OnMouseMoves and mouse up despite
			// having lost capture.
			//
			this.hasCapture = false;
		}

		#endregion // Overrides
	}
}
