namespace Infragistics.Win
{
    using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Win.UltraWinEditors;
	
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// UIElement for a buttonUI on an editor element with text and dropdown.
	/// inherits from basic button element.
	/// </summary>
	public class EditorWithTextBaseDropDownButtonUIElement : DropDownButtonUIElement
	{
		#region Member Variables

		/// <summary>
		/// Width of the drop down button when the display style is not Standard.
		/// </summary>
		public const int defaultDropDownButtonWidth = 14;

		private EmbeddableUIElementBase editorElement;
		
		// Keeps track of whether the button is pushed or not.
		//
		private bool pushed;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new EditorWithTextBaseDropDownButtonUIElement.
		/// </summary>
		/// <param name="parentElement">Parent element</param>
		public EditorWithTextBaseDropDownButtonUIElement( EmbeddableUIElementBase parentElement )
			: base( parentElement )
		{
			this.editorElement = parentElement;
		}

		#endregion Constructor

		#region AlignedLeft

		/// <summary>
		/// Returns true if the button has been aligned to the left edge
		/// (as opposed to it being aligned to the right edge) via the 
		/// ButtonAlignement property.
		/// </summary>
		protected virtual bool AlignedLeft
		{
			get
			{
				EditorWithTextAndDropDownUIElementBase tmp = this.GetAncestor( typeof( EditorWithTextAndDropDownUIElementBase ) ) as EditorWithTextAndDropDownUIElementBase;
				return null != tmp && ButtonAlignment.Left == tmp.ButtonAlignment;
			}
		}
		#endregion AlignedLeft

		#region ButtonStyle
		/// <summary>
		/// Returns the desired ButtonStyle.  It's resolved to the 
		/// overall StyleFrameworkButtonDrawStyle property if  it's 'default'.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
                ISupportsActiveBorders instance = this.editorElement as ISupportsActiveBorders;

				EmbeddableElementDisplayStyle displayStyle = instance.DisplayStyle;
				if (EmbeddableElementDisplayStyle.WindowsVista == displayStyle)
					return UIElementButtonStyle.WindowsVistaButton;

				if ( displayStyle == EmbeddableElementDisplayStyle.Standard )
				{
					UIElementButtonStyle drawStyle = UIElementButtonStyle.Button3D;

					if ( !this.editorElement.Owner.GetButtonStyle( this.editorElement.OwnerContext, out drawStyle ) )
						return Infragistics.Win.AppStyling.StyleUtilities.GetResolvedButtonStyle( this, UIElementButtonStyle.Default, UIElementButtonStyle.Button3D );
					else
						return drawStyle;
				}
				else
					return UIElementButtonStyle.Flat;
			}
		}
		#endregion ButtonStyle

		#region Pushed

		/// <summary>
		/// Setting true causes the state of the button to be  
		/// pushed.
		/// </summary>
		public bool Pushed
		{
			get
			{
				return this.pushed;
			}
			set
			{
				if ( this.pushed != value )
				{
					this.pushed = value;
				}
			}
		}

		#endregion Pushed

		#region ShouldDrawActiveBorders

		internal bool ShouldDrawActiveBorders
		{
			get
			{
				ISupportsActiveBorders instance = this.editorElement as ISupportsActiveBorders;

				if ( instance.DisplayStyle != EmbeddableElementDisplayStyle.Standard )
				{
					if ( this.editorElement.Owner.DrawAsActive( this.editorElement.OwnerContext ) == DefaultableBoolean.False )
						return false;
					else if ( this.editorElement.Owner.DrawAsActive( this.editorElement.OwnerContext ) == DefaultableBoolean.True )
						return true;
				}

				bool allowHotTracking = this.editorElement.Owner.IsHotTrackingEnabled( this.editorElement.OwnerContext );

				return (  ( instance.IsMouseOver && allowHotTracking )
					|| this.editorElement.IsInEditMode );
			}
		}

		#endregion ShouldDrawActiveBorders

		#region ButtonWidth

		internal int ButtonWidth
		{
			get
			{
				EmbeddableElementDisplayStyle displayStyle = this.editorElement.Owner.GetDisplayStyle( this.editorElement.OwnerContext );
				return GetButtonWidth(displayStyle);
			}
		}

		internal static int GetButtonWidth(EmbeddableElementDisplayStyle displayStyle)
		{
			return EmbeddableElementDisplayStyle.Standard == displayStyle
				? SystemInformation.VerticalScrollBarWidth
				: defaultDropDownButtonWidth;
		}

		#endregion // ButtonWidth

		#region EditorElement

		/// <summary>
		/// Returns the parent element that contains this UIElement.
		/// </summary>
		public EmbeddableUIElementBase EditorElement
		{
			get
			{
				return this.editorElement;
			}
		}
		#endregion EditorElement

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse down event occurs that should be processed by this element.
		/// </summary>
		/// <param name="e">MouseEventArgs instance containing the event data.</param>
		/// <param name="adjustableArea">if the cursor was inside an adjustable area</param>
		/// <param name="captureMouseForElement">Returns an element that should capture the mouse.
		/// This element will subsequently receive MouseMove and MouseMove calls as if
		/// The mouse is over it. If null then no mouse capturing is done.</param>
		/// <returns>True if the messagews should not be sent to the Form's default window proc.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, 
			bool adjustableArea, 
			ref UIElement captureMouseForElement )
		{
			bool handled = false;

            // Raise the mouse down event to allow for derived classes to do
            // something before we enter edit mode
            //
            handled = this.editorElement.RaiseMouseDownEvent(this, e, true);

			// If the editor is disabled, let the base handle the mouse down.
			//
			if ( !this.editorElement.Owner.IsEnabled( this.editorElement.OwnerContext ) )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				Infragistics.Win.EditorWithText embeddableEditor

					= this.editorElement.Editor as Infragistics.Win.EditorWithText;

				// If the editor is already droppeddown, then close it.
				//
				if ( !embeddableEditor.IsDroppedDown )
				{
					if ( !(	embeddableEditor.IsInEditMode &&
							this.editorElement == embeddableEditor.ElementBeingEdited ) &&
						this.editorElement.Owner.EnterEditModeOnClick( this.editorElement.OwnerContext ) )
					{
						embeddableEditor.EnterEditMode(  this.editorElement );

                        if (embeddableEditor.IsInEditMode
                            && (this.editorElement == embeddableEditor.ElementBeingEdited)
                            && !embeddableEditor.TextBox.Focused )
                        {
                            Control control = editorElement.Owner.GetControl(editorElement.OwnerContext);

							// If control.Focus returns false, it means focus isn't going
							// to go to the control so exit out of edit mode.
							//
							if ( null != control && false == control.Focus( ) )
								embeddableEditor.ExitEditMode( true, true );
                        }

						// Exit if the editor is not in edit mode for this element. The focus
						// call above may have entered edit mode for another element.
						//
						if ( !embeddableEditor.IsInEditMode || this.editorElement != embeddableEditor.ElementBeingEdited )
							return handled;
					}

					if ( embeddableEditor.IsInEditMode && 
                          this.editorElement == embeddableEditor.ElementBeingEdited )
					{
						if ( embeddableEditor.IsInEditMode )
							embeddableEditor.DropDown();

						return true;
					}
					else
					    return handled;
				}
				else if ( embeddableEditor.IsInEditMode &&
					embeddableEditor.IsDroppedDown &&
					this.editorElement == embeddableEditor.ElementBeingEdited )
					embeddableEditor.CloseUp();

				return handled;
			}
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement );
		}

		#endregion OnMouseDown
		
		#region OnMouseUp

		/// <summary>
		/// Called when a mouse up event occurs that should be processed by this element.
		/// </summary>
		/// <param name="e">MouseEventArgs instance containing the event data.</param>
		/// <returns>True if the messages should not be sent to the Form's default window proc.</returns>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			if ((e.Button & System.Windows.Forms.MouseButtons.Left) == 
				System.Windows.Forms.MouseButtons.Left )
			{
                // Raise the mouse up event to allow for derived classes to
                // react to it
                //
                this.editorElement.RaiseMouseUpEvent(this, e, true);

				return false;
			}
			return base.OnMouseUp (e);
		}

		#endregion OnMouseUp
		
		#region OnDoubleClick

		/// <summary>
		/// Subclasses can override this method to react to the DoubleClick event.
		/// </summary>
		/// <param name="adjustableArea">True if this double click occurred over the
		/// adjustable area of the element that is being clicked on</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			this.editorElement.RaiseDoubleClickEvent(this, true);
			base.OnDoubleClick(adjustableArea);
		}
		#endregion // OnDoubleClick

		#region DrawBorders

		/// <summary>
		/// Called when the borders should be drawn
		/// </summary>
		/// <param name="drawParams">Relevant information sufficient for drawing.</param>
		/// <remarks>
		/// <b>Notes to Inheritors: </b>Element's should override this 
		/// method to implement custom drawing logic. The default implementation uses
		/// the drawing info present in the AppearanceData to draw the borders.
		/// </remarks>
		protected override void DrawBorders( ref Infragistics.Win.UIElementDrawParams drawParams )
		{
			// Only draw the base borders if the display style is 'standard'.
			//
			UIElementButtonStyle borderStyle = this.ButtonStyle;
			EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.UltraWinEditors.Utilities.GetButtonDisplayStyle( this.editorElement, borderStyle );
			if ( displayStyle == EmbeddableElementDisplayStyle.Standard )
				base.DrawBorders( ref drawParams );

			if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista )
            {
			    EmbeddableUIElementBase embeddableUIElement = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				// Draw separate borders only for dropdown lists and not for dropdowns that
				// allow arbitrary text entry.
				//
				if ( null != embeddableUIElement && embeddableUIElement.Owner.MustSelectFromList( embeddableUIElement.OwnerContext ) )
			    {			        
				    base.DrawBorders(ref drawParams);
					return;
			    }
			}

            // These are the pens used for drawing
            Pen lightLightPen    = drawParams.GetPen( DrawCache.PenType.ControlLightLight, SystemColors.ControlLightLight );
            Pen controlPen      = drawParams.GetPen( DrawCache.PenType.Control, SystemColors.Control );
            Pen darkPen         = drawParams.GetPen( DrawCache.PenType.ControlDark, SystemColors.ControlDark );

            bool alignedLeft = this.AlignedLeft;

            Rectangle r = this.Rect;
            Graphics graphics = drawParams.Graphics;

            // Draw the borders based on the state of the button
            //
			if ( displayStyle == EmbeddableElementDisplayStyle.Office2000 )
            {
				if ( this.pushed )
				{
                    graphics.DrawLine( darkPen,      r.Left,      r.Top,      r.Right - 1, r.Top );
                    graphics.DrawLine( lightLightPen,     r.Left,      r.Bottom-1, r.Right - 1, r.Bottom - 1 );

                    if ( alignedLeft )
					{
                        graphics.DrawLine( controlPen, r.Right - 1, r.Top,      r.Right - 1, r.Bottom - 1 );
						graphics.DrawLine( darkPen,      r.Right - 2, r.Top, r.Right - 2, r.Bottom - 2 );
					}
					else
					{
						graphics.DrawLine( controlPen, r.Left+1 - 1,  r.Top,      r.Left+1 - 1,  r.Bottom - 1 );
						graphics.DrawLine( darkPen,      r.Left+1,  r.Top,      r.Left+1,  r.Bottom - 2 );
					}
					graphics.DrawLine( lightLightPen,     r.Right - 1, r.Top,      r.Right - 1, r.Bottom - 1 );
				}
                else if ( this.ShouldDrawActiveBorders )
                {
                    graphics.DrawLine( lightLightPen,      r.Left,      r.Top,      r.Right - 1, r.Top );
                    graphics.DrawLine( darkPen,     r.Left,      r.Bottom-1, r.Right - 1, r.Bottom - 1 );

                    if ( alignedLeft )
					{
                        graphics.DrawLine( controlPen, r.Right - 1, r.Top,      r.Right - 1, r.Bottom - 1 );				                        
						graphics.DrawLine( lightLightPen,      r.Right - 2, r.Top,      r.Right - 2, r.Bottom - 2 );
					}
					else
					{
						graphics.DrawLine( controlPen, r.Left,      r.Top,      r.Left,      r.Bottom - 1 );
						graphics.DrawLine( lightLightPen,      r.Left+1,      r.Top,      r.Left+1,      r.Bottom - 2 );
					}
					graphics.DrawLine( darkPen,     r.Right - 1, r.Top,      r.Right - 1, r.Bottom - 1 );
                }
                else
				{
					// In order to avoid slowing this all way down because it's
					// called often we are getting a solid pen from the cache and
					// setting the color to the BackColor of the appearance data.
					Pen solidPen = drawParams.GetPen( DrawCache.PenType.Solid, drawParams.AppearanceData.BackColor );
                    graphics.DrawLine( solidPen,      r.Left,      r.Top,      r.Right - 1, r.Top );
                    graphics.DrawLine( solidPen,      r.Left,      r.Top,      r.Left,      r.Bottom - 1 );
                    graphics.DrawLine( solidPen,     r.Left,      r.Bottom-1, r.Right - 1, r.Bottom - 1 );
                    graphics.DrawLine( solidPen,     r.Right - 1, r.Top,      r.Right - 1, r.Bottom - 1 );
                }
            }
			else if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP 
				|| displayStyle == EmbeddableElementDisplayStyle.Office2003 
				|| displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
			{
				if ( ! this.ShouldDrawActiveBorders )
				{
					// In order to avoid slowing this all way down because it's
					// called often we are getting a solid pen from the cache and
					// setting the color to the BackColor of the appearance data.
					Pen solidPen = drawParams.GetPen( DrawCache.PenType.Solid, drawParams.AppearanceData.BackColor );
					graphics.DrawLine( solidPen, r.Left,      r.Top,      r.Right - 1, r.Top );
					graphics.DrawLine( solidPen, r.Left,      r.Top,      r.Left,      r.Bottom - 1 );
					graphics.DrawLine( solidPen, r.Left,      r.Bottom-1, r.Right - 1, r.Bottom - 1 );
					graphics.DrawLine( solidPen, r.Right - 1, r.Top,      r.Right - 1, r.Bottom - 1 );
					return;
				}

				Color penColor = Infragistics.Shared.XPItemColor.HighlightBorder;
				if ( displayStyle == EmbeddableElementDisplayStyle.Office2003 )
					penColor = Office2003Colors.ToolBorder;
				else if ( displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
					penColor = VisualStudio2005ColorTable.Colors.ToolBorder;

				// Use a solid pen so it looks like the native drawing.
				Pen penSolid = drawParams.GetPen( DrawCache.PenType.Solid, penColor );

				if ( alignedLeft )
				{
					graphics.DrawLine( penSolid, r.Right - 1, r.Top,      r.Right - 1, r.Bottom - 1 );
				}
				else
				{
					graphics.DrawLine( penSolid, r.Left,      r.Top,      r.Left,      r.Bottom - 1 );
				}

				return;
			}
			else if ( displayStyle == EmbeddableElementDisplayStyle.Office2007
				|| displayStyle == EmbeddableElementDisplayStyle.WindowsVista )
			{
				Color penColor = drawParams.AppearanceData.BorderColor;
				
				if ( penColor.IsEmpty || penColor == Color.Transparent )
					return;

				// Draw the side of the button that faces the edit area.
				Border3DSide borderSides;
				if ( alignedLeft )
				{
					borderSides = Border3DSide.Right;
                }
				else
				{
					borderSides = Border3DSide.Left;
                }
				
				drawParams.DrawBorders(UIElementBorderStyle.Solid, borderSides);

				Color bgColor2 = drawParams.AppearanceData.BorderColor2;

				if ( bgColor2.IsEmpty || bgColor2 == Color.Transparent )
					return;
				else
				{
					Rectangle rect = drawParams.Element.Rect;
					rect = new Rectangle( rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 1 );

					drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.All, bgColor2, rect, drawParams.Element.ClipRect);
				}

				return;
			}
			else if (displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
			{
				drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.All);
			}
        }
		#endregion DrawBorders

		#region DrawForeground
		/// <summary>
		/// Called when the Foreground should be drawn
		/// </summary>
		/// <param name="drawParams">Relevant information sufficient for drawing.</param>
		/// <remarks>
		/// <b>Notes to Inheritors: </b>Element's should override this 
		/// method to implement custom drawing logic. The default implementation uses
		/// the drawing info present in the AppearanceData to draw the Foreground.
		/// </remarks>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			EmbeddableElementDisplayStyle displayStyle = this.editorElement.Owner.GetDisplayStyle( this.editorElement.OwnerContext );

			if ( displayStyle == EmbeddableElementDisplayStyle.Office2000 )
			{
				// Office2000 stuff ignores all of the 2000+ APIs and uses the foreColor.
				Rectangle r = this.Rect;

				if ( this.pushed )
					drawParams.DrawArrowIndicator( ScrollButton.Down, r, r.Size, UIElementButtonState.MouseDownAndOver, 
						UIElementButtonStyle.Button, this.ButtonType, true, false);
				else
					drawParams.DrawArrowIndicator( ScrollButton.Down, r, r.Size, UIElementButtonState.MouseOver, 
						UIElementButtonStyle.Button, this.ButtonType, true, false);

				return;
			}
			
			if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista)
			{
				EmbeddableUIElementBase embeddableUIElement = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				if ( embeddableUIElement != null )
				{
					// Only draw the arrow indicator if the edit is not a dropdown that allows arbitrary text
					// entry.
					//
					// ---------------------------------------------------------------------------------------
					if ( embeddableUIElement.Owner.MustSelectFromList( embeddableUIElement.OwnerContext ) )
					{
						Rectangle r = this.RectInsideBorders;

						int width = GetButtonWidth( displayStyle );

						r.X = r.Right - (width + 2);
						r.Width = width;

						drawParams.DrawArrowIndicator( ScrollButton.Down, r, r.Size, UIElementButtonState.MouseDownAndOver, 
							UIElementButtonStyle.Button, this.ButtonType, true, false);
					}
					// ---------------------------------------------------------------------------------------
					else
						base.DrawForeground(ref drawParams);
				}
				else
					base.DrawForeground(ref drawParams);
			}
			else			
				base.DrawForeground(ref drawParams);

		}
		#endregion DrawForeground
		
		#region InitAppearance

        /// <summary>
        /// Called when appearance data needs to be initialized
        /// </summary>
        /// <param name="appearance">AppearanceData instance whose properties need to be set. The appearance
        /// that gets passed contains all properties that have already been resolved. For example if the
        /// BackColor was already set to blue only the remaining properties are resolved and set in the 
        /// appearance parameter.</param>
        /// <param name="requestedPropFlags">These flags indicate what properties have already been 
        /// resolved and which ones are being requested. For example if only the BackColor and ForeColor need 
        /// to be resolved &amp; no others, then the flags will be AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor.</param>
        /// <remarks>
        /// <para class="body">Derived classes should use the overrides of this method to provide custom appearance properties by calling
        /// the ResolveAppearanceValue methods or by using the ResolveAppearanceMethod on the passed in
        /// AppearanceData structure.  This method calls ResolveControlAppearance to provide the control and application styling support, so
        /// derived classes should override this method and call the ResolveXXXAppearance methods to
        /// resolve a given expressed property first so AppStyling can then override those values as
        /// appropriate.</para>
        /// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{

			UIElementButtonStyle borderStyle = this.ButtonStyle;
			EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.UltraWinEditors.Utilities.GetButtonDisplayStyle( this.editorElement, borderStyle );
			// We don't want to set the element's alpha because it is set on the main element.
			//
			if (displayStyle != EmbeddableElementDisplayStyle.Standard &&
				(requestedPropFlags & AppearancePropFlags.ThemedElementAlpha) != 0 &&
				appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) == false)
			{
				appearance.ThemedElementAlpha = Alpha.Transparent;
				requestedPropFlags &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			switch( displayStyle )
			{
				case EmbeddableElementDisplayStyle.OfficeXP:
				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
				{
					this.ResolveStyleAndControlAppearance( ref appearance, ref requestedPropFlags );

					if ( this.ShouldDrawActiveBorders || Infragistics.Win.UltraWinEditors.Utilities.DrawAsActive( this.editorElement ) )
					{
						if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP )
						{
							if ( (AppearancePropFlags.BackColor & requestedPropFlags) != 0 )
							{
								if ( !this.pushed )
									appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseOver;
								else
									appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseDown;
								requestedPropFlags &= ~AppearancePropFlags.BackColor; 
							}
						}
                        else if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
						{									
							// The highlight gradient is used when the button is not pressed.
							//
							if ( ! this.pushed && ! this.editorElement.Editor.IsDroppedDown )
							{
								if ( ( AppearancePropFlags.BackColor & requestedPropFlags ) != 0 )
									appearance.BackColor = Office2003Colors.HighlightNotPressedGradientLight;

								if ( ( AppearancePropFlags.BackColor2 & requestedPropFlags ) != 0 )
									appearance.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
							}
							else
							{
								if ( ( AppearancePropFlags.BackColor & requestedPropFlags ) != 0 )
									appearance.BackColor = Office2003Colors.HighlightMouseDownGradientDark;

								if ( ( AppearancePropFlags.BackColor2 & requestedPropFlags ) != 0 )
									appearance.BackColor2 = Office2003Colors.HighlightMouseDownGradientLight;
							}

							if ( ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) != 0 )
								appearance.BackGradientStyle = GradientStyle.Vertical;

							
							requestedPropFlags &= ~AppearancePropFlags.BackColor;
							requestedPropFlags &= ~AppearancePropFlags.BackColor2;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;	
						}
						else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
						{
							if ( ( AppearancePropFlags.BackColor & requestedPropFlags ) != 0 )
							{
								if (!pushed && !this.editorElement.Editor.IsDroppedDown)
									appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;									
								else
									appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
							}

							if ( ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) != 0 )
								appearance.BackGradientStyle = GradientStyle.None;

							requestedPropFlags &= ~AppearancePropFlags.BackColor;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;							

						}
						if ( this.pushed )
						{
							UltraControlBase ultraControl = this.Control as UltraControlBase;
							bool themed = ( displayStyle == EmbeddableElementDisplayStyle.Office2003 || null == ultraControl || ultraControl.UseOsThemesResolved )
								&& XPThemes.ThemesSupported;
							if ( !themed )
								if ( ( AppearancePropFlags.ForeColor & requestedPropFlags ) != 0 )
								{
									appearance.ForeColor = SystemColors.HighlightText;
									requestedPropFlags &= ~AppearancePropFlags.ForeColor;
								}
						}
					}
					else if ( displayStyle == EmbeddableElementDisplayStyle.Office2003 )
					{									
						if ( ( AppearancePropFlags.BackColor & requestedPropFlags ) != 0 )
							appearance.BackColor = Office2003Colors.ToolbarGradientLight;
						if ( ( AppearancePropFlags.BackColor2 & requestedPropFlags ) != 0 )
							appearance.BackColor2 = Office2003Colors.ToolbarGradientDark;
						if ( ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) != 0 )
							appearance.BackGradientStyle = GradientStyle.Vertical;

						requestedPropFlags &= ~AppearancePropFlags.BackColor;
						requestedPropFlags &= ~AppearancePropFlags.BackColor2;
						requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;						
					}
					else if ( displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
					{
						if ( ( AppearancePropFlags.BackColor & requestedPropFlags ) != 0 )
							appearance.BackColor = VisualStudio2005ColorTable.Colors.DropDownButtonGradientLight;
						if ( ( AppearancePropFlags.BackColor2 & requestedPropFlags ) != 0 )
							appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DropDownButtonGradientDark;
						if ( ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) != 0 )
							appearance.BackGradientStyle = GradientStyle.Vertical;

						requestedPropFlags &= ~AppearancePropFlags.BackColor;
						requestedPropFlags &= ~AppearancePropFlags.BackColor2;
						requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;						
					}
					else
					{
						base.InitAppearance( ref appearance, ref requestedPropFlags );
					}
					break;
				}//desktop
				
				case EmbeddableElementDisplayStyle.Office2007:
				{
					#region Office 2007 Drawing
					this.ResolveStyleAndControlAppearance( ref appearance, ref requestedPropFlags );

					// Determine state
					// 
                    bool pressedState = this.editorElement.IsInEditMode ? this.editorElement.Editor.IsDroppedDown : false;

					if (!this.pushed)
					{
						if (editorElement.IsInEditMode)
							pressedState = editorElement.Editor.IsDroppedDown;
					}
					else
						pressedState = true;

					
					bool drawAsActive = Infragistics.Win.UltraWinEditors.Utilities.DrawAsActive( this.editorElement, borderStyle );
					bool hasFocus = false;
					if (editorElement.IsInEditMode)
					{
						Control control = this.editorElement.Owner.GetControl( this.editorElement.OwnerContext );
						hasFocus = control != null && control.ContainsFocus;
					}

					bool isMouseOver = this.IsMouseOver;
					bool activeState = hasFocus || isMouseOver;

					// BackColor
					//
					if ((requestedPropFlags & AppearancePropFlags.BackColor) != 0 )
					{
						if (pressedState)
							appearance.BackColor = Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
						else if (activeState)
							appearance.BackColor = Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
						else if (drawAsActive)
							appearance.BackColor = Office2007ColorTable.Colors.EditorButtonGradientDark;
						else
							appearance.BackColor = Office2007ColorTable.Colors.EditorBackColor;
						
						requestedPropFlags &= ~AppearancePropFlags.BackColor;
					}

					// BackColor2
					//
					if ((requestedPropFlags & AppearancePropFlags.BackColor2) != 0 )
					{
						Color backColor2 = Color.Empty;
						if (pressedState)
						{
							backColor2 = Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
						}
						else if (activeState)
						{
							backColor2 = Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
						}
						else if (drawAsActive)
						{
							backColor2 = Office2007ColorTable.Colors.EditorButtonGradientLight;
						}

						if (!backColor2.IsEmpty)
						{
							appearance.BackColor2 = backColor2;
							requestedPropFlags &= ~AppearancePropFlags.BackColor2;
						}
					}

					// BackGradientStyle
					//
					if ((requestedPropFlags & AppearancePropFlags.BackGradientStyle) != 0 )
					{
						if ( pressedState || activeState || drawAsActive )
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					// BackColorDisabled
					//
					if ((requestedPropFlags & AppearancePropFlags.BackColorDisabled) != 0 )
					{						
						appearance.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
					}

					// ForeColor
					//
					if ((requestedPropFlags & AppearancePropFlags.ForeColor) != 0 )
					{
                        if (Utilities.IsHighContrast)
                        {
                            if (isMouseOver || activeState || this.editorElement.IsHotTracking)
                            {
                                appearance.ForeColor = SystemColors.HighlightText;
                            }
                            else
                            {
                                appearance.ForeColor = Office2007ColorTable.Colors.EditorDropDownButtonArrow;
                            }
                        }
                        else
                        {
                            appearance.ForeColor = Office2007ColorTable.Colors.EditorDropDownButtonArrow;
                        }

						requestedPropFlags &= ~AppearancePropFlags.ForeColor;
					}

					// ForeColorDisabled
					//
					if ((requestedPropFlags & AppearancePropFlags.ForeColorDisabled) != 0 )
					{						
						appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
					}

					// BorderColor
					//
					if ((requestedPropFlags & AppearancePropFlags.BorderColor) != 0 )
					{
						Color borderColor = Color.Empty;
						if (pressedState)
							borderColor = Office2007ColorTable.Colors.EditorButtonPressedBorder;
						else if (activeState)
							borderColor = Office2007ColorTable.Colors.EditorButtonActiveBorder;
						else if (drawAsActive)
							borderColor = Office2007ColorTable.Colors.EditorBorder;
						else
							borderColor = Color.Transparent;

						appearance.BorderColor = borderColor;
						requestedPropFlags &= ~AppearancePropFlags.BorderColor;
					}

					// BorderColor2
					//
					if ((requestedPropFlags & AppearancePropFlags.BorderColor2) != 0 )
					{						
						Color borderColor2 = Color.Empty;
						if (pressedState)
							borderColor2 = Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
						else if (activeState)
							borderColor2 = Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
						else
							borderColor2 = Color.Transparent;

						appearance.BorderColor2 = borderColor2;
						requestedPropFlags &= ~AppearancePropFlags.BorderColor2;
					}

					#endregion Office 2007 Drawing
					break;
				}
			}//switch

			if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista )
			{
                // Determine state
                // 
                bool pressedState_ = this.editorElement.IsInEditMode ? this.editorElement.Editor.IsDroppedDown : false;

				if (!this.pushed)
				{
					if (editorElement.IsInEditMode)
						pressedState_ = editorElement.Editor.IsDroppedDown;
				}
				else
					pressedState_ = true;

                ButtonUIElementBase.ResolveWindowsVistaButtonAppearance(
                    ref appearance,
                    ref requestedPropFlags,
                    this.Enabled,
                    this.IsMouseDown,
                    true,
                    pressedState_,
                    this.IsMouseOver);
			}

			if ( displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
			{
                #region ScenicRibbon Drawing
				this.ResolveStyleAndControlAppearance( ref appearance, ref requestedPropFlags );

				// Determine state
				// 
				bool pressedState_ = this.editorElement.IsInEditMode ? this.editorElement.Editor.IsDroppedDown : false;

				if (!this.pushed)
				{
					if (editorElement.IsInEditMode)
						pressedState_ = editorElement.Editor.IsDroppedDown;
				}
				else
					pressedState_ = true;

				bool drawAsActive_ = Infragistics.Win.UltraWinEditors.Utilities.DrawAsActive( this.editorElement, borderStyle );
				bool hasFocus_ = false;
				if (editorElement.IsInEditMode)
				{
					Control control = this.editorElement.Owner.GetControl( this.editorElement.OwnerContext );
					hasFocus_ = control != null && control.ContainsFocus;
				}

				bool isMouseOver_ = this.IsMouseOver;
				bool activeState_ = hasFocus_ || isMouseOver_;

				// BackColor
				//
				if ((requestedPropFlags & AppearancePropFlags.BackColor) != 0 )
				{
					if (pressedState_)
						appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
					else if (activeState_)
						appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
					else if (drawAsActive_)
						appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
					else
						appearance.BackColor = Color.Transparent;
					
					requestedPropFlags &= ~AppearancePropFlags.BackColor;
				}

				// BackColor2
				//
				if ((requestedPropFlags & AppearancePropFlags.BackColor2) != 0 )
				{
					Color backColor2 = Color.Empty;
					if (pressedState_)
					{
						backColor2 = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
					}
					else if (activeState_)
					{
						backColor2 = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
					}
					else if (drawAsActive_)
					{
						backColor2 = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;
					}

					if (!backColor2.IsEmpty)
					{
						appearance.BackColor2 = backColor2;
						requestedPropFlags &= ~AppearancePropFlags.BackColor2;
					}
				}

				// BackGradientStyle
				//
				if ((requestedPropFlags & AppearancePropFlags.BackGradientStyle) != 0 )
				{
					if ( pressedState_ || activeState_ || drawAsActive_ )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
						requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
					}
				}

				// BackColorDisabled
				//
				if ((requestedPropFlags & AppearancePropFlags.BackColorDisabled) != 0 )
				{						
					appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
					requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
				}

				// ForeColor
				//
				if ((requestedPropFlags & AppearancePropFlags.ForeColor) != 0 )
				{
					if (Utilities.IsHighContrast)
					{
						if (isMouseOver_ || activeState_ || this.editorElement.IsHotTracking)
						{
							appearance.ForeColor = SystemColors.HighlightText;
						}
						else
						{
							appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorDropDownButtonArrow;
						}
					}
					else
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorDropDownButtonArrow;
					}

					requestedPropFlags &= ~AppearancePropFlags.ForeColor;
				}

				// ForeColorDisabled
				//
				if ((requestedPropFlags & AppearancePropFlags.ForeColorDisabled) != 0 )
				{						
					appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.EditorForeColorDisabled;
					requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
				}

				// BorderColor
				//
				if ((requestedPropFlags & AppearancePropFlags.BorderColor) != 0 )
				{
					Color borderColor = Color.Empty;
					if (pressedState_)
						borderColor = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
					else if (activeState_)
						borderColor = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
					else if (drawAsActive_)
						borderColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorBorder;
					else
						borderColor = Color.Transparent;

					appearance.BorderColor = borderColor;
					requestedPropFlags &= ~AppearancePropFlags.BorderColor;
				}

				#endregion ScenicRibbon Drawing
			}
			else
			{
                ISupportsActiveBorders instance = this.Parent as ISupportsActiveBorders;

				// The parent is not always a button ui element, so check for null.
				//
				// --------------------------------------------------------------------------------
				if ( null != instance )
				{
					Infragistics.Win.AppStyling.UIRole uiRole = this.UIRole;
					
					// Get the resolution order info object that specifies the order of style resolution.
					//
					Infragistics.Win.AppStyling.ResolutionOrderInfo resOrderInfo = StyleUtilities.GetResolutionOrder( 
						this.editorElement.Owner, this.editorElement.OwnerContext );

					if ( null != uiRole && ( resOrderInfo.UseStyleBefore || resOrderInfo.UseStyleAfter ) )
					{
						if ( this.IsPressed )
							uiRole.ResolveAppearance( ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Pressed );

						if ( this.ShouldDrawActiveBorders )
							uiRole.ResolveAppearance( ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.HotTracked );
					}
					
					// Use appearance for buttons instead of editors.
					//
					instance.ResolveButtonAppearance( ref appearance, ref requestedPropFlags,
						uiRole, Infragistics.Win.AppStyling.RoleState.Normal );
					
					// If framework didn't supply back or fore color set to SystemColors.Control or ControlText
					// respectively just like in case of ButtonBase.
					//
					if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColor ) 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = SystemColors.Control;
						requestedPropFlags &= ~AppearancePropFlags.BackColor;
					}
					
					if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						if ( ! this.editorElement.Owner.IsEnabled( this.editorElement.OwnerContext ) 
							|| this.editorElement.Owner.IsReadOnly( this.editorElement.OwnerContext ) )
							appearance.ForeColor = SystemColors.ControlDark;
						else
							appearance.ForeColor = SystemColors.ControlText;

						requestedPropFlags &= ~AppearancePropFlags.ForeColor;
					}
				}
				else
					base.InitAppearance( ref appearance, ref requestedPropFlags );
			}

			// Make the appearance opaque when the editor displays its text box in edit mode.
			//
			if ( this.editorElement.IsInEditMode )
			{
				EditorWithTextAndDropDownBase edTextDropDown = this.editorElement.Editor as EditorWithTextAndDropDownBase;

				if ( null != edTextDropDown && edTextDropDown.DisplaysTextBoxWhenInEditMode( this.editorElement ) )
					Infragistics.Win.EditorWithText.MakeAppearanceOpaque( ref appearance );
			}
		}

        #endregion InitAppearance


		#region IsPressed

		/// <summary>
		/// Returns true if the mouse is currently down over the element and the pressed UI
		/// should be drawn by subclasses.
		/// </summary>
		public override bool IsPressed
		{
			get
			{
				return base.IsPressed || this.Pushed || 
					( this.editorElement.IsInEditMode && this.editorElement.Editor.IsDroppedDown );
			}
		}
		#endregion IsPressed

		#region IsButtonStyleMouseActive

		/// <summary>
		/// Returns true if the IsMouseDown, IsPressed, IsMouseOver etc. values should be true only
		/// if the ButtonStyle is Flat or Button.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				UIElementButtonStyle highLevelButtonStyle = this.ButtonStyle;
				EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.UltraWinEditors.Utilities.GetButtonDisplayStyle( this.editorElement, highLevelButtonStyle );

				if ( displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
					displayStyle == EmbeddableElementDisplayStyle.WindowsVista ||
					displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
					return true;

				return base.IsButtonStyleMouseActive;
			}
		}
		#endregion IsButtonStyleMouseActive
        
        #region PositionChildElements

		/// <summary>
		/// This method is called by the framework when the element needs to position child elements always when the rect or clip rect of the element changes as well
		/// indirectly when the element does a synchronize
		/// </summary>
		/// <remarks>
		/// <p class="body">This method provides a convenient place for element who have child elements to position
		/// them in a single place.
		/// Elements deriving from UIElement should override this method to position themselves</p>
		/// <p class="body">This method is called by the framework before drawing begins so that those elements which need to 
		/// position themselves will get a chance to do so.</p>
		/// <p class="body"><b>Note:</b> Any elements which use the Rect property should override this method and position themselves
		/// if they have child elements</p>
		/// </remarks>
		protected override void PositionChildElements() 
		{
			EmbeddableElementDisplayStyle displayStyle = this.editorElement.Owner.GetDisplayStyle( this.editorElement.OwnerContext );

			if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista )
			{
				EmbeddableUIElementBase embeddableUIElement = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
				// Add the text element only for dropdown lists and not for dropdowns that
				// allow arbitrary text entry.
				//
				if ( null != embeddableUIElement && embeddableUIElement.Owner.MustSelectFromList( embeddableUIElement.OwnerContext ) )
				{
					UIElementsCollection orignalChildElementsCollection = this.childElementsCollection;

					// Set the childElementsCollection to null before accessing it using the
					// ChildElements property. Otherwise it will cause an infinite loop.
					//
					if ( this.childElementsCollection != null )
						this.childElementsCollection = null;

					Rectangle r = this.RectInsideBorders;

					int width = GetButtonWidth( displayStyle );

					r.Width -= ( width + 2 );

					EditorWithTextUIElement editorTextUIElement = (EditorWithTextUIElement)UIElement.ExtractExistingElement( orignalChildElementsCollection, typeof( EditorWithTextUIElement ), true);

					if (editorTextUIElement == null)
						editorTextUIElement = new EditorWithTextUIElement( this, embeddableUIElement.Owner, embeddableUIElement.Editor, embeddableUIElement.OwnerContext, embeddableUIElement.IncludeEditElements, embeddableUIElement.ReserveSpaceForEditElements, embeddableUIElement.DrawOuterBorders, embeddableUIElement.IsToolTip );
					else
						editorTextUIElement.Initialize( embeddableUIElement.Owner, embeddableUIElement.Editor, embeddableUIElement.OwnerContext, embeddableUIElement.IncludeEditElements, embeddableUIElement.ReserveSpaceForEditElements, embeddableUIElement.DrawOuterBorders, embeddableUIElement.IsToolTip );

					if ( displayStyle != EmbeddableElementDisplayStyle.Standard )
					{
						r.X += 1;
						r.Width -= 1;
					}

					editorTextUIElement.Rect = r;

					this.ChildElements.Add( editorTextUIElement );
				}
			}

			base.PositionChildElements();
		}
		#endregion PositionChildElements
	}
}
