using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// UI element for the drawing and layout of a form dock area.
	/// </summary>
	public class UltraFormDockAreaUIElement : ControlUIElementBase
	{
        #region Member variables

        private UltraFormDockArea   dockArea        = null;
        private bool				isPopupArea     = false;
        private UltraFormDockAreaResizeUIElement[] resizeAreas;

        #endregion // Member variables

        #region Constructor

        internal UltraFormDockAreaUIElement( UltraFormDockArea dockArea, bool isPopupArea )
            : base(dockArea, dockArea.FormManager)
		{
			this.dockArea = dockArea;
			this.isPopupArea = isPopupArea;
        }
		#endregion // Constructor

		#region Base Class Overrides

        #region DrawBackColor
        /// <summary>
        /// Called when the BackColor needs to be drawn.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams structure that contains the parameters for drawing.</param>
		/// <remarks>
		/// <p class="body">The DrawBackColor method is called during the draw phase of the UIElement and is responsible for drawing the BackColor property of the item.</p>
		/// <p class="body">The appearance that should be used for this UIElement is accessible from the AppearanceData property of the UIElementDrawParams. Each property in the appearance data structure is already initialized with the correct property value. The properties are initialized in order of precedence: the Appearance objects associated with specific states take precedence over general ones (the Appearance for the UltraToolbar over the Appearance for the ToolbarsManager.)</p>
		/// <p class="body">The UIElementDrawParams instance is a ValueType (Structure) and is passed by reference to this method. Because of this, you may change any field, such as the Appearance, to effect the drawing of child elements.</p>
		/// </remarks>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if ( !FormManagerUtilities.DrawRegionedAreaForGlass( this.dockArea, this, ref drawParams ) )
				base.DrawBackColor( ref drawParams );
		}
		#endregion // DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Called when the background image needs to be drawn.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams structure that contains the parameters for drawing.</param>
		/// <remarks>
		/// <p class="body">The DrawImageBackground method is called during the draw phase of the UIElement and is responsible for drawing the BackgroundImage property of the item.</p>
		/// <p class="body">The appearance that should be used for this UIElement is accessible from the AppearanceData property of the UIElementDrawParams. Each property in the appearance data structure is already initialized with the correct property value. The properties are initialized in order of precedence: the Appearance objects associated with specific states take precedence over general ones (the Appearance for the UltraToolbar over the Appearance for the ToolbarsManager.)</p>
		/// <p class="body">The UIElementDrawParams instance is a ValueType (Structure) and is passed by reference to this method. Because of this, you may change any field, such as the Appearance, to effect the drawing of child elements.</p>
		/// </remarks>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if ( !FormManagerUtilities.DrawRegionedBackgroundImageForGlass( this.dockArea, this, ref drawParams ) )
				base.DrawImageBackground( ref drawParams );
		}
		#endregion // DrawImageBackground

        #region BorderStyle
        /// <summary>
        /// Overriden. Returns UIElementBorderStyle.None.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }
        #endregion // BorderStyle

        #region ChildElementArrayCapacity

        /// <summary>
        /// Overridden. Returns the array capacity for child elements cache.
        /// </summary>
        protected override int ChildElementArrayCapacity
        {
            get
            {
                return 5;
            }
        }

        #endregion // ChildElementArrayCapacity

        #region InitAppearance

		/// <summary>
		/// Called when the appearance needs to be initialized.
		/// </summary>
		/// <param name="appearance">The AppearanceData instance that should be initialized.</param>
		/// <param name="requestedProps">Flags that determine which properties should be resolved.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			if ( null == this.FormManager )
				return;

			this.FormManager.ResolveDockAreaAppearance( this.dockArea, ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

        #region UIRole

        /// <summary>
        /// The UI role of the ui element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return this.dockArea != null ? this.dockArea.UIRole : null;
            }
        }

        #endregion // UIRole

		#endregion // Base Class Overrides

		#region Methods

		#region PositionChildElements
		/// <summary>
		/// Overriden. Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
            // We are layering multiple small elements on each corner to
            // track mouse and display cursor over each of the small
            // portions.
            //
			UIElementsCollection origCollection = this.ChildElements;

			// Rather than modifying our collection repeatedly, we'll
			// clear it and just readd it.
			//
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

            UltraFormManager formManager = this.FormManager;

            UltraFormManager parentFormManager = null != formManager
                ? formManager.MdiParentManagerInternal : null;
            if ( null == parentFormManager )
                parentFormManager = formManager;

            // Determine if we also need to add a sizing area.
            //
            bool addedResizableArea = false;
            if ( null != parentFormManager && parentFormManager.IsFormRounded )
            {
                if ( this.dockArea.ContainsResizingArea || 
                    DockedPosition.Top == this.dockArea.DockedPosition )
                {
                    addedResizableArea = true;

                    int sizingBorderWidth = 8;

                    UltraFormDockArea centerDockArea = formManager.GetDockAreas( )[1];

                    switch ( this.dockArea.DockedPosition )
                    {
                        case DockedPosition.Top:
                        case DockedPosition.Bottom:
                            UltraFormDockArea leftDockArea = parentFormManager.GetValidDockArea( DockedPosition.Left );
                            UltraFormDockArea rightDockArea = parentFormManager.GetValidDockArea( DockedPosition.Right );
                            bool includeLeft = null != leftDockArea && leftDockArea.ContainsResizingArea;
                            bool includeRight = null != rightDockArea && rightDockArea.ContainsResizingArea;
                            int borderWidth = formManager.RoundedFormBorderWidth;

                            // If docked at top then put the top resizing element layered above the
                            // bottom resizing element.
                            //
                            if ( DockedPosition.Top == this.dockArea.DockedPosition )
                            {
                                int height = this.FormManager.FormStyleSettings.HasGlassArea ? 4 : borderWidth;
                                this.InitBorderElement( 0, NativeWindowMessages.HTTOP,
									new Rectangle( rect.X, rect.Top, rect.Width, height ) );

                                if ( includeLeft )
                                    this.InitBorderElement( 3, NativeWindowMessages.HTTOPLEFT,
                                        new Rectangle( rect.X, rect.Y, sizingBorderWidth, sizingBorderWidth ) );
                                else
                                    this.UnInitBorderElement( 3 );

                                if ( includeRight )
                                    this.InitBorderElement( 4, NativeWindowMessages.HTTOPRIGHT,
                                        new Rectangle( rect.Right - sizingBorderWidth, 
                                                        rect.Y, sizingBorderWidth, sizingBorderWidth ) );
                                else
                                    this.UnInitBorderElement( 4 );
                            }
                            else
                            {
								if ( this.FormManager.ShouldIncludeResizeArea( DockedPosition.Bottom ) )
								    this.InitBorderElement( 0, NativeWindowMessages.HTBOTTOM,
								        new Rectangle( rect.X, rect.Bottom - borderWidth, 
								                        rect.Width, borderWidth ) );
								else
									this.UnInitBorderElement( 0 );

                                if ( includeLeft )
                                    this.InitBorderElement( 3, NativeWindowMessages.HTBOTTOMLEFT,
                                        new Rectangle( rect.X, rect.Bottom - sizingBorderWidth, 
                                                        sizingBorderWidth, sizingBorderWidth ) );
                                else
                                    this.UnInitBorderElement( 3 );

                                if ( includeRight )
                                    this.InitBorderElement( 4, NativeWindowMessages.HTBOTTOMRIGHT,
                                        new Rectangle( rect.Right - sizingBorderWidth, 
                                                        rect.Bottom - sizingBorderWidth, sizingBorderWidth, sizingBorderWidth ) );
                                else
                                    this.UnInitBorderElement( 4 );
                            }

							if ( DockedPosition.Top == this.dockArea.DockedPosition ||
								centerDockArea.Size.Height > borderWidth )
                            {
                                if ( includeLeft )
									this.InitBorderElement( 1, NativeWindowMessages.HTLEFT,
										new Rectangle( rect.X, rect.Y, borderWidth, rect.Height ) );
                                else
                                    this.UnInitBorderElement( 1 );

                                if ( includeRight )
                                    this.InitBorderElement( 2, NativeWindowMessages.HTRIGHT,
                                        new Rectangle( rect.Right - borderWidth, rect.Y, borderWidth, rect.Height ) );
                                else
                                    this.UnInitBorderElement( 2 );
                            }
                            else
                            {
                                this.UnInitBorderElement( 1 );
                                this.UnInitBorderElement( 2 );
                            }

							if ( includeLeft )
							{
							    rect.Width -= borderWidth;
							    rect.X = rect.X + borderWidth;
							}
							if ( includeRight )
							    rect.Width -= borderWidth;

							if ( DockedPosition.Bottom == this.dockArea.DockedPosition
							    && this.FormManager.ShouldIncludeResizeArea( DockedPosition.Bottom ) )
							{
							    rect.Height -= borderWidth;
							}

                            break;
                        case DockedPosition.Left:
                            {
                                borderWidth = formManager.RoundedFormBorderWidth;
                                this.InitBorderElement( 0, NativeWindowMessages.HTLEFT,
									new Rectangle( rect.X, rect.Y, borderWidth, rect.Height ) );

                                // Special case where the dock area below this area is only borderWidth
                                // pixels of height and it spans the entire height of the form. In this
                                // case we need to show the bottom resizing area.
                                //
                                UltraFormDockArea dockAreaBelow = centerDockArea;
                                if ( null != dockAreaBelow && dockAreaBelow.IsOutermostDockArea &&
                                    borderWidth == dockAreaBelow.Size.Height )
                                {
                                    this.InitBorderElement( 1, NativeWindowMessages.HTBOTTOMLEFT,
                                        new Rectangle( rect.X, 
											rect.Bottom + borderWidth - sizingBorderWidth,
                                            sizingBorderWidth, sizingBorderWidth ) );
                                }
                                else
                                    this.UnInitBorderElement( 1 );

                                // Shift to the right.
                                //
                                rect.X = rect.X + borderWidth;
                                rect.Width = rect.Width - borderWidth;

                                break;
                            }
                        case DockedPosition.Right:
                            {
                                borderWidth = formManager.RoundedFormBorderWidth;
                                this.InitBorderElement( 0, NativeWindowMessages.HTRIGHT,
                                    new Rectangle( rect.Right - borderWidth, rect.Y, borderWidth, rect.Height ) );

                                // Special case where the dock area below this area is only borderWidth
                                // pixels of height and it spans the entire height of the form. In this
                                // case we need to show the bottom resizing area.
                                //
                                UltraFormDockArea dockAreaBelow = centerDockArea;
                                if ( null != dockAreaBelow && dockAreaBelow.IsOutermostDockArea &&
                                    borderWidth == dockAreaBelow.Size.Height )
                                {
                                    this.InitBorderElement( 1, NativeWindowMessages.HTBOTTOMRIGHT,
                                        new Rectangle( rect.Right - sizingBorderWidth,
                                            rect.Bottom + borderWidth - sizingBorderWidth,
                                            sizingBorderWidth, sizingBorderWidth ) );
                                }
                                else
                                    this.UnInitBorderElement( 1 );

                                // Shrink from the right.
                                //
                                rect.Width = rect.Width - borderWidth;

                                break;
                            }
                    }
                }
                else
                {
                    // Hide the resize areas.
                    //
                    if ( null != this.resizeAreas )
                    {
                        for ( int i = 0, count = this.resizeAreas.Length; i < count; i++ )
                            this.UnInitBorderElement( i );
                    }

                    DockedPosition position = this.dockArea.DockedPosition;

					int borderWidth2 = formManager.RoundedFormBorderWidth;

                    if ( DockedPosition.Top == position || 
                        ( DockedPosition.Bottom == position && 
                            this.dockArea.Size.Height > borderWidth2 ) )
                    {
                        UltraFormDockArea areaOnLeft = this.FormManager.GetValidDockArea( DockedPosition.Left );
                        if ( null != areaOnLeft && areaOnLeft.ContainsResizingArea )
                        {
                            this.InitBorderElement( 1, NativeWindowMessages.HTLEFT,
                                new Rectangle( rect.X, rect.Y, borderWidth2, rect.Height ) );

                            rect.Width = rect.Width - borderWidth2;
                            rect.X = rect.X + borderWidth2;
                        }
                        else
                            this.UnInitBorderElement( 1 );

                        UltraFormDockArea areaOnRight = this.FormManager.GetValidDockArea( DockedPosition.Right );
                        if ( null != areaOnRight && areaOnRight.ContainsResizingArea )
                        {
                            this.InitBorderElement( 2, NativeWindowMessages.HTRIGHT,
                                new Rectangle( rect.Right - borderWidth2, rect.Y, borderWidth2, rect.Height ) );

                            rect.Width = rect.Width - borderWidth2;
                        }
                        else
                            this.UnInitBorderElement( 2 );
                    }
                }
            }

            // When docked at the top with a resizing area, add the form area element
            // above the remaining content.
            //
			if ( addedResizableArea && DockedPosition.Top == this.dockArea.DockedPosition )
			{
				UltraFormAreaUIElement areaUIElement = ExtractExistingElement( origCollection,
					typeof( UltraFormAreaUIElement ), true ) as UltraFormAreaUIElement;

				if ( null == areaUIElement )
					areaUIElement = new UltraFormAreaUIElement( this );

				Rectangle mdiAreaR = rect;
				mdiAreaR.X = this.RectInsideBorders.X;
				mdiAreaR.Width = this.RectInsideBorders.Width;
				mdiAreaR.Height = Math.Min(mdiAreaR.Height,
					formManager.FormStyleSettings.Metrics.UltraFormAreaAreaHeight );
				areaUIElement.Rect = mdiAreaR;
				this.ChildElements.Add( areaUIElement );

				rect.Y += mdiAreaR.Height;
				rect.Height -= mdiAreaR.Height;
			}

            // For emulating maximized MDI forms, we keep the maximized child window menu bar 
            // in the dock area.
            //
            if ( this.dockArea.IsMdiParentMenuBarInDockArea )
            {
                UIElement uiElement = ExtractExistingElement( origCollection, 
                    typeof( MaximizedMdiChildFormCaptionAreaUIElement ), true ) as MaximizedMdiChildFormCaptionAreaUIElement;

                if ( null == uiElement )
                    uiElement = new MaximizedMdiChildFormCaptionAreaUIElement( this, this.dockArea ); 

                int menuHeight = this.dockArea.MdiChildMenuBarHeight;
                Rectangle childMenuR = rect;
                childMenuR.Height = Math.Min( childMenuR.Height, menuHeight );
                uiElement.Rect = childMenuR;
                this.ChildElements.Add( uiElement );

                rect.Y += childMenuR.Height;
                rect.Height -= childMenuR.Height;
            }

			// Add the resizing areas that were initialized above.
			//
			if ( addedResizableArea || null != parentFormManager && parentFormManager.IsFormRounded )
			{
                if ( null != this.resizeAreas )
				{
					// If the glass area is there, then we should not draw the remaining
					// resizing areas. Only the top resizing area needs to be drawn.
					// 
					bool hasGlassArea        = this.FormManager.FormStyleSettings.HasGlassArea;

					for ( int i = 0; i < this.resizeAreas.Length; i++ )
					{					
						if ( null != this.resizeAreas[i] )
						{
							if ( ! hasGlassArea || ( hasGlassArea && this.resizeAreas[i].IsTop ) )
								this.ChildElements.Add( this.resizeAreas[i] );
						}
					}
				}
			}
		}
		#endregion PositionChildElements

        #region InitBorderElement

        private void InitBorderElement( int index, int hitTestCode, Rectangle rect )
        {
            if ( null == this.resizeAreas )
                this.resizeAreas = new UltraFormDockAreaResizeUIElement[ 5 ];

            if ( null == this.resizeAreas[ index ] )
                this.resizeAreas[ index ] = 
                    new UltraFormDockAreaResizeUIElement( this, this.dockArea, hitTestCode );

            this.resizeAreas[ index ].Rect = rect;
        }

        #endregion // InitBorderElement

        #region InvalidateResizeAreas

        internal void InvalidateResizeAreas( )
        {
            if ( null != this.resizeAreas )
            {
                for ( int i = 0; i < this.resizeAreas.Length; i++ )
                {
                    if ( null != this.resizeAreas[ i ] )
                        this.resizeAreas[ i ].Invalidate( );
                }
            }
        }

        #endregion // InvalidateResizeAreas
		
		#region UnInitBorderElement

        private void UnInitBorderElement(int index)
        {
            if ( null == this.resizeAreas )
                return;

            if ( null == this.resizeAreas[ index ] )
                return;

            this.resizeAreas[ index ].Dispose( );
            this.resizeAreas[ index ] = null;
        }

        #endregion // UnInitBorderElement

		#endregion // Methods

        #region Properties
		/// <summary>
		/// Gets a reference to the FormManager object. Returns null if it is not available.
		/// </summary>
        public UltraFormManager FormManager
        {
            get { return this.dockArea.FormManager; }
        }
		#endregion Properties
	}
}
