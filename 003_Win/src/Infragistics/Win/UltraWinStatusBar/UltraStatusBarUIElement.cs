using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// UIElement that represents StatusBar window
	/// </summary>
	public class UltraStatusBarUIElement : ControlUIElementBase
	{
		private ImageAndTextUIElement		imageAndtextElement;
		private SizeGripUIElement			sizeGripElement;
		UltraStatusBarBorderAreaResizeUIElement[]	borderResizeElements;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">Object that owns this element (required)</param>
		public UltraStatusBarUIElement(UltraStatusBar owner) : base(owner,owner)
		{
		}

		/// <summary>
		/// Associated control
		/// </summary>
		public UltraStatusBar UltraStatusBar
		{
			get
			{
                return this.Control as UltraStatusBar;
			}
		}

		/// <summary>
		/// Which sides of the element to draw a border on.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				Border3DSide borderSides = base.BorderSides;

                // Only the top border is drawn when the rounded form's status bar is docked to the bottom.
                if ( this.StatusBar.IsFormRounded
					&& this.StatusBar.Dock == DockStyle.Bottom)
                    borderSides &= Border3DSide.Top;

                return borderSides;
			}
			
			set { base.BorderSides = value; }
		}

        /// <summary>
        /// Gets the border style of the element.
        /// </summary>		
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UltraStatusBar.BorderStyleResolved;
            }
        }

		private SizeGripUIElement SizeGripElement
		{
			get
			{
				if( null == this.sizeGripElement || this.sizeGripElement.Disposed)
					this.sizeGripElement = new SizeGripUIElement( this );

				return this.sizeGripElement;
			}
		}

		private ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				if( null == this.imageAndtextElement || this.imageAndtextElement.Disposed )
					this.imageAndtextElement = new ImageAndTextUIElement( this.UltraStatusBar, this );
				else
					this.imageAndtextElement.InitProvider( this.UltraStatusBar );

				return this.imageAndtextElement;
			}
		}

		internal UltraStatusBar StatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}


		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> to use when applying <see cref="Infragistics.Win.UltraControlStyle"/>.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.UltraStatusBar, StyleUtils.Role.StatusBar );
			}
		}

		/// <summary>
		/// Returns a value that corresponds to the element at the specified point.
		/// </summary>
		/// <param name="point">The mouse location</param>
		/// <returns>A hit test code</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never )]
		public override int GetNonClientHitTestCode(Point point)
		{
			if ( SizeGripElement.Contains( point ) )
				return NativeWindowMethods.HTBOTTOMRIGHT;
			return NativeWindowMethods.HTCLIENT;
		}

        /// <summary>
		/// Called to initialize an AppearanceData object that is normally passed into
        /// DrawStatusBar. The StatusBarUIElement resolves the control's appearance props
        /// and then calls base.
        /// </summary>
        /// <param name="appearance">The appearance to be modified.</param>
        /// <param name="requestedProps">The flags representing the requested properties.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // The UltraStatusBar needs to resolve the appearance BEFORE we call base
            // so the requestedProps will take the resolved appearance into account.
            UltraStatusBar statusBar = this.UltraStatusBar;
            if (null != statusBar && false == statusBar.Disposing)
                statusBar.ResolveAppearance( ref appearance, ref requestedProps);

			base.InitAppearance (ref appearance, ref requestedProps);
        }


		/// <summary>
		/// Causes the element to call PositionandPanel function to set the bounds
		/// of the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = base.ChildElements;

			// clear child elements; don't dispose in case we can reuse after repositioning.
			// We do this via the childElementsCollection because the ChildElements property
			// will return a non-null collection. We want the non-null collection, just want
			// it to be empty.
			//
			this.childElementsCollection = null;

			// will be used to position the text or image element within the client area

			Rectangle rectInside = this.RectInsideBorders;


			UltraStatusBar statusBar = this.UltraStatusBar;

			int borderWidth = 4;
			if ( null != statusBar.ToolbarsManager )
				borderWidth = statusBar.ToolbarsManager.RoundedFormBorderWidth; 

			if ( statusBar.IsFormRounded )
			{
				rectInside.X += borderWidth;
				rectInside.Width -= borderWidth * 2;
				rectInside.Height -= borderWidth;
			}
			

			if( UltraStatusBar.SizeGripVisibleResolved == DefaultableBoolean.True )
			{
				// we'll add the size grip first, so it is not pushed away by the child elements we add later
				int size = 16;
				size = Math.Min( size, Math.Min( rectInside.Height, rectInside.Width ) );
				this.SizeGripElement.Rect = new Rectangle( rectInside.Right - size + 2,
					rectInside.Bottom - size + 2, size, size );

				this.ChildElements.Add( this.SizeGripElement );

				// Reduce the inside rectangle consider the new one from the size grip
				rectInside.Width = this.SizeGripElement.Rect.Left - rectInside.X;

				if ( rectInside.Width <= 0 )
					return;
			}

			if ( statusBar.IsFormRounded )
				rectInside.Width -= 2;


			#region Create and position draggable border areas

			if ( statusBar.IsFormRounded && !NativeWindowMethods.IsDWMCompositionEnabled )
			{
				Rectangle rect = this.Rect;
				Rectangle bottomRect = new Rectangle( );

                bottomRect.X = rect.Left;
                bottomRect.Y = rect.Height - borderWidth;
                bottomRect.Height = borderWidth;
                bottomRect.Width = rect.Right - bottomRect.Left;

                if ( bottomRect.Width > 1 )
				{                    
                    this.InitBorderElement( 0, NativeWindowMethods.HTBOTTOM, bottomRect );
				}

                bottomRect.X = rect.Left;
                bottomRect.Y = rect.Top;
                bottomRect.Height = rect.Height - borderWidth;
                bottomRect.Width = borderWidth;

                if ( bottomRect.Height > 1 )
				{
                    this.InitBorderElement( 1, NativeWindowMethods.HTLEFT, bottomRect );
				}

                bottomRect.X = rect.Right - borderWidth;
                bottomRect.Y = rect.Top;
                bottomRect.Width = borderWidth;
                bottomRect.Height = rect.Height - borderWidth;

                if ( bottomRect.Height > 1 )
				{
					this.InitBorderElement( 2, NativeWindowMethods.HTRIGHT, bottomRect );
				}

                bottomRect.X = rect.Right - borderWidth;
                bottomRect.Y = rect.Bottom - borderWidth;
                bottomRect.Height = borderWidth;
                bottomRect.Width = borderWidth;
                this.InitBorderElement( 3, NativeWindowMethods.HTBOTTOMRIGHT, bottomRect );


                bottomRect.X = rect.Left;
                bottomRect.Y = rect.Bottom - borderWidth;
                bottomRect.Height = borderWidth;
                bottomRect.Width = borderWidth;
                this.InitBorderElement( 4, NativeWindowMethods.HTBOTTOMLEFT, bottomRect );

			}

			#endregion Create and position draggable border areas

			// now we need to account for space ( between the text and the border ) that's specified via the padding property
			// This is before adding panel elements.
			UIElementMargins padding = this.UltraStatusBar.Padding;
			rectInside -= padding;

			if ( this.UltraStatusBar.ViewStyleResolved == ViewStyle.Office2003 )
			  {
			    rectInside.Height -= 1;
			    rectInside.X += 1;
			  }

			// either use the built-in ImageAndtext element, or use the panels
			if ( false == statusBar.PanelsVisibleResolved )
			{
				// Hide any panels
				foreach ( UltraStatusPanel panel in statusBar.Panels )
					panel.SetCustomControlVisibility( false );

                this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(null);

				this.ImageAndTextElement.Rect = rectInside;

				this.ChildElements.Add( this.ImageAndTextElement );
			}
			else 
			{
				// get the panels and the total of the minimum widths of all the panels
				UltraStatusBar oStatusBar = this.UltraStatusBar;
				UltraStatusPanelsCollection oPanels = oStatusBar.Panels;
				if ( null == oPanels || oPanels.Disposed || oPanels.Count == 0 )
					return;
				UltraStatusPanel oPanel = null;								

				// remaining amount. decrement from this "PanelInsetsLeft" and see if we have any more room.
				int oRemainingAmt = rectInside.Width;

				// this value is used to tell us how much space is left with all the autosize panels sized
				// and the minimum widths for the spring panels set. then if spring panels want to grow we can
				// take into account the spring panel's minimum widths
				int oRemainingAmtWithMins = rectInside.Width;

				// new additions here - we have minimum widths for panel sizing mode "spring" type so we want to calculate those
				// out so that we know that if the two bigger spring panels can't grow to SpringPanelSize all the way, we can use
				// the minimum widths of the other panels and just set the remaining amountof the spring panels to the minimum widths
				int sumMinWidthOfSpringPanels = 0;
				int numSpringPanels = 0;
				int sumSizeOfSizablePanels = 0;
				int interPanelSpace = oStatusBar.InterPanelSpacing;
				
				int lastPanelIndex = 0;
				for( int i = 0; i < oPanels.Count; i++ )
				{
					oPanel = oStatusBar.Panels[i];

					// save this index
					lastPanelIndex = i;

					// only if we should display this panel...
					if ( oPanel.Visible && false == oPanel.Disposed )
					{
						switch( oPanel.SizingMode )
						{
							case PanelSizingMode.Automatic:							
								oRemainingAmtWithMins -= oPanel.AutoSizeWidth;
								oRemainingAmt -= oPanel.AutoSizeWidth;
								sumSizeOfSizablePanels += oPanel.AutoSizeWidth;
								break;
							case PanelSizingMode.Spring:
								oRemainingAmtWithMins -= oPanel.MinWidth;
								oRemainingAmt -= oPanel.MinWidth;
								numSpringPanels++;
								sumMinWidthOfSpringPanels += oPanel.MinWidth;
								break;
							case PanelSizingMode.Fixed:
							default:
								oRemainingAmtWithMins -= oPanel.Width;
								oRemainingAmt -= oPanel.Width;
								break;
						}
						oRemainingAmtWithMins -= interPanelSpace;
						oRemainingAmt -= interPanelSpace;

						if ( oRemainingAmt <= 0 )
							break;
					}
				}

				// in this case, the user has the option of allowing panels in the collection bleed off the sides of the status bar
				// be considered visible. the sum of the minwidths of all the panels have been calced so we know how much room we need
				// to display everything. so till widen to the right of the status bar and set everything to fixed mode
				if ( lastPanelIndex == oPanels.Count - 1 )
				{
					oRemainingAmt += interPanelSpace;
					oRemainingAmtWithMins += interPanelSpace;
				}
				
				if( oRemainingAmt <= 0 )
				{
					// in this case the total width of all the status bar panels are > the status bar width, so 
					// we just need to fit them all in forward order and not worry about the fact that some of the
					// status bar panels will bleed off either right or left side depending on your layout
					// basically, this is just padding the sum of all the widths so we know when we need to 
					// start showing the user less status bar panels
					for( int i = 0; i < oPanels.Count; i++ )
					{
						// cache this for looping through
						oPanel = oStatusBar.Panels[i];

						// If out of real estate, or not visibile, set hidden and go on to the next.
						if( rectInside.Width <= 0 || false == oPanel.Visible || oPanel.Disposed )
						{
							oPanel.SetCustomControlVisibility( false );
							continue;
						} 
                        // figure out how big we want the subsequent status bar panel
						int newWidthCandidate = 0;
                        switch( oPanel.SizingMode )
						{
							case PanelSizingMode.Automatic:								
								// For autoSize panels, the AutoSizeWidth is set in the OnPaintStatusBar
								// event handler when we clear it. we can only use this autosize value
								// after the OnPaintStatusBar event handler.
								newWidthCandidate = oPanel.AutoSizeWidth;
								break;
							case PanelSizingMode.Spring:
								newWidthCandidate = oPanel.MinWidth;
								break;
							case PanelSizingMode.Fixed:
							default:
								newWidthCandidate = oPanel.Width;
								break;
						}

                        AddPanelHelper( oPanel, oldElements, ref rectInside, newWidthCandidate );
						AddPanelSplitterHelper( oPanel, oldElements, ref rectInside, interPanelSpace );
                        oPanel.SetCustomControlVisibility(true);
                    }
				} 
				// this is the case where we have all the panels fitting in only within the width of the status bar.
				else if ( oRemainingAmtWithMins > 0)
				{
					// this is total amt now available for panels with a SizingMode of SPRING that has some minimum Width specified
					int totalAmtAvailableForSpringPanels = sumMinWidthOfSpringPanels + oRemainingAmtWithMins;

					// this is the default amount that Spring Panels will use if the amount for all of them is greater than the above minimums
					int springPanelDefaultWidth = (numSpringPanels == 0) ? 0 : totalAmtAvailableForSpringPanels / numSpringPanels;

					int tmpWidth = springPanelDefaultWidth;

					if ( numSpringPanels > 0)
					{
						// loop through and see if any handles passed the tmpWidth and have more of the real estate left. we want to give
						// some spring panels more of an amt than others if their minimum width is greater than the default width so that
						// all the spring panels have their minimum widths displayed, assuming we have at least that much real estate to begin with
						// otherwise, the logic in the end that sets the panel bounds to width 0 will come into play
						for (int i = 0; i < oPanels.Count; i++)
						{
							oPanel = oStatusBar.Panels[i];

							if ( oPanel.Visible && !oPanel.Disposed )
							{
								if ( oPanel.SizingMode == PanelSizingMode.Spring && oPanel.MinWidth > tmpWidth )
								{
									totalAmtAvailableForSpringPanels -= oPanel.MinWidth;
									numSpringPanels--;
								}
							}
						}

						// reset the temporary width for the spring panels that are left, based on how many
						// are left and what the total amount left is.
						if ( numSpringPanels > 0 )
							tmpWidth = totalAmtAvailableForSpringPanels / numSpringPanels;
					}

					for( int i = 0; i < oPanels.Count; i++ )
					{
						oPanel = oStatusBar.Panels[i];

						if( rectInside.Width <= 0 || false == oPanel.Visible || oPanel.Disposed )
						{
							oPanel.SetCustomControlVisibility( false );
							continue;
						}        

						// based on the sizing mode, choose a width to pass to the AddPanel sub
						int widthToUse = 0;
						switch( oPanel.SizingMode )
						{
							case PanelSizingMode.Automatic:
								widthToUse = oPanel.AutoSizeWidth;
								break;
							case PanelSizingMode.Spring:

								// if the min width of this panel is bigger than the default spring width, then
								// use this minimum width for that one panel
								if ( oPanel.MinWidth > springPanelDefaultWidth )
								    widthToUse = oPanel.MinWidth;
								// else, we want to use the remaining amt of what this panel would take up at its largest. we
								// do this to avoid rounding errors - the last spring panel takes whatever is left so that the
								// spring panels together fill the available space.
								else
								{
									if (numSpringPanels == 1)
										widthToUse = totalAmtAvailableForSpringPanels ;
									else
										widthToUse = tmpWidth;

									// recalculate this so that the tmpWidth finally added changes for the rest of the statusbar panels
									totalAmtAvailableForSpringPanels -= widthToUse;

									numSpringPanels--;
								}
								break;
							case PanelSizingMode.Fixed:
							default:
								widthToUse = oPanel.Width;
								break;
						}

						AddPanelHelper( oPanel, oldElements, ref rectInside, widthToUse );
						AddPanelSplitterHelper( oPanel, oldElements, ref rectInside, interPanelSpace );
						oPanel.SetCustomControlVisibility( true );
					}
				}
			}    

			// add the resizing elements back in after we add the panel elements
			if ( null != this.borderResizeElements && this.UltraStatusBar.IsFormRounded  )
				for ( int i = 0; i < this.borderResizeElements.Length; i++ )
					if( this.borderResizeElements[i] != null && this.childElementsCollection != null )
						this.childElementsCollection.Add( this.borderResizeElements[i] );
		}

		private void AddPanelSplitterHelper( UltraStatusPanel panel, UIElementsCollection oldElements, ref Rectangle workRect, int width )
		{
			width = Math.Min( width, workRect.Width );
			if ( width <= 0 )
				return;

			if ( ResizeStyle.None != this.UltraStatusBar.ResizeStyle && null != panel &&
				panel.SizingMode == PanelSizingMode.Adjustable )
			{
				PanelSplitterUIElement oPanelSplitter = this.ExtractExistingElementWithContext( oldElements, typeof( PanelSplitterUIElement ), panel ) as PanelSplitterUIElement;
				if ( null == oPanelSplitter )
					oPanelSplitter = new PanelSplitterUIElement(this, panel);
				else
                    oPanelSplitter.Initialize( panel );

				oPanelSplitter.Rect = new Rectangle( workRect.X, workRect.Y, width, workRect.Height ); 
				
				this.ChildElements.Add(oPanelSplitter);
			}

			workRect.Width -= width;
			workRect.X += width;		
		}

		// Helper function needed in AddPanelHelper.
		private UIElement ExtractExistingElementWithContext(UIElementsCollection oldElements, Type elementType, object context)
		{
			if (null == context)
				return null;

			for ( int i = 0; i < oldElements.Count; i++ )
			{
				UIElement element = oldElements[ i ];

				if ( element != null && element.GetType( ) == elementType && element.GetContext( context.GetType( ) ) == context )
				{
					oldElements[ i ] = null;
					return element;
				}
			}

			return null;
		}

		// Helper function used in PositionChildElements to replace numerous calls
		// to AddPanel each time with small variations in panel width selection.
		private void AddPanelHelper( UltraStatusPanel panel, UIElementsCollection oldElements, ref Rectangle workRect, int width )
		{
			PanelUIElement oPanel = this.ExtractExistingElementWithContext( oldElements, typeof( PanelUIElement ), panel ) as PanelUIElement;
			if ( null == oPanel )
				oPanel = new PanelUIElement(this, panel);
			else
				oPanel.Initialize( panel );

			width = Math.Min( width, workRect.Width );


			// If the width of a marquee panel has changed, we need to dirty the text
			// on the panel so it rescrolls.
			if ( panel.Style == PanelStyle.Marquee )
			{
				if ( oPanel.Rect.Width != width )
					panel.DirtyText( );
			}

			// add the panel, which will go through our PaintPanel
			oPanel.Rect = new Rectangle( workRect.X, workRect.Y, width, workRect.Height );
			this.ChildElements.Add(oPanel);

			// adjust the workingRect width and X based on what the panel ended up using
			workRect.Width -= width;
			workRect.X += width;
		}

		/// <summary>
		/// Draws the theme for the element.
		/// </summary>
		/// <param name="drawParams">The params for drawing this element.</param>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Render themed only if it's set to Standard
			if(this.UltraStatusBar != null && this.UltraStatusBar.ViewStyleResolved != Infragistics.Win.UltraWinStatusBar.ViewStyle.Standard)
			{
				return false;				
			}

            if ( drawParams.AppearanceData.GetBackColor( this.Enabled ) == Color.Transparent )
                return XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.Background, ref drawParams, this.Rect, drawParams.InvalidRect );

			this.DrawBackColor(ref drawParams);
			return XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.Background, ref drawParams, this.Rect, drawParams.InvalidRect );
		}

        /// <summary>
        /// Called to draw the background of the element. This method draws the element's background color
        /// using the element's real RectInsideBorders coordinates before the clipping rectangle is set. If the 
        /// element's background does not extend to its borders then this method should be overriden.
        /// </summary>
        /// <param name="drawParams">Contains a UIElementDrawParams object which provides useful arguments for 
        /// drawing such as graphics object and clipping rectangle.</param>
        /// <remarks>
        /// <p class="body">Note: This method will be called before the clipping rectangle is set so the element's background
        /// is drawn in the elements full client area. This means that the clipping rectangle of the 
        /// drawParams instance is not limited to the element's client area and should not be used to determine 
        /// whether the entire region is drawn. Rather the element's RectInsideBorders property should be used.</p>
        /// </remarks>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
			if (null != this.UltraStatusBar && this.UltraStatusBar.ViewStyleResolved == ViewStyle.VisualStudio2005)
			{
				// Use a gradient brush to render the VS2005 background look
				Blend blend = new Blend();

				// uses a subtle portion of the color (offwhite - light blue - off white) to give the statusbar a metallic effect
				blend.Factors = new float[] { 0, 0.1f, 0.35f, 1, 1 };
				blend.Positions = new float[] { 0, 0.5f, 0.6f, 0.95f, 1 };
				drawParams.DrawBackColor( ref drawParams.AppearanceData, this.RectInsideBorders, drawParams.InvalidRect, this.Enabled, blend);
			}
			else
			{
				base.DrawBackColor (ref drawParams);
			}
        }
		
		#region Create and position draggable border areas

		/// <summary>
		/// Creates the UIElements that represent the draggable borders of ultrastatus bar
		/// </summary>
		/// <param name="index"></param>
		/// <param name="hitTestCode"></param>
		/// <param name="rect"></param>
		private void InitBorderElement( int index, int hitTestCode, Rectangle rect )
		{
			if ( null == this.borderResizeElements )
				this.borderResizeElements = new UltraStatusBarBorderAreaResizeUIElement[5];

			if ( null == this.borderResizeElements[index] )
			{
				this.borderResizeElements[index] = new UltraStatusBarBorderAreaResizeUIElement( this, this.StatusBar, hitTestCode ) ;
			}

			this.borderResizeElements[index].Rect = rect;
		}

		#endregion Create and position draggable border areas

	}
}
