using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using System.Security.Permissions;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// UIElement for a RibbonGroup when the group is displayed in the RibbonTabAreaUIElement.
	/// </summary>
	public class RibbonGroupButtonUIElement : ButtonUIElementBase
	{
        
        #region Private Members



		private RibbonGroup group;
        private TextUIElement textElementLine1 = null;
        private TextUIElement textElementLine2 = null;
        private ArrowUIElement arrowElement = null;
        private bool forceMouseOver = false;

        #endregion //Private Members

        #region Constructor


		internal RibbonGroupButtonUIElement( UIElement parent, RibbonGroup group ) : base( parent )
		{
			this.Initialize( group );
		}


        #endregion //Constructor

        #region Properties

         #region ArrowElement


        internal ArrowUIElement ArrowElement
		{
			get 
			{
                ArrowUIElement.ArrowSize size = ArrowUIElement.ArrowSize.Small;

                bool initialize = this.arrowElement == null;

                if ( initialize )
                    this.arrowElement = new ArrowUIElement( this, group.ToolbarsManager, 
						ArrowUIElement.ArrowOrientation.Down, size );
				else
					this.arrowElement.Initialize( ArrowUIElement.ArrowOrientation.Down, size );

				return this.arrowElement;
			}            
		}


		#endregion //ArrowElement

		#region BorderStyleRegion


		private UIElementBorderStyle BorderStyleRegion
		{
			get
			{
				return Ribbon.RibbonMetrics.GetBorderStyleRegion( this.ButtonStyle );
			}
		}
		#endregion // BorderStyleRegion

		// Added ForceMouseOver property. This is necessary for items in quick access toolbar.
		// 
		#region ForceMouseOver

		internal bool ForceMouseOver
		{
			get
			{
				return this.forceMouseOver;
			}
			set
			{
				this.forceMouseOver = value;

				if ( value )
				{
					this.buttonStateValue |= UIElementButtonState.MouseOver;
					this.OnButtonStateChange( );
				}
				else
				{
					// (If we are not in the mouse over region) call VerifyMouseOverButton
					// to take off the mouse over state.
					// 
					if ( 0 != ( this.buttonStateValue & UIElementButtonState.MouseOver ) )
						this.VerifyMouseOverButton( );
				}
			}
		}

		#endregion // ForceMouseOver

		#region Group

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroup"/>
		/// that this element represents.
		/// </summary>
		public RibbonGroup Group
		{
			get
			{
				return this.group;
			}
		}


		#endregion //Group

        #region TextElementLine1


        private TextUIElement TextElementLine1
		{
			get
			{
				if (this.textElementLine1 == null)
				{
					this.textElementLine1 = new TextUIElement(this, null);
                    this.textElementLine1.HotkeyPrefix = this.group.HotkeyPrefix;
				}
				return this.textElementLine1;
			}			
		}


		#endregion //TextElementLine1

        #region TextElementLine2


        private TextUIElement TextElementLine2
		{
			get
			{
				if (this.textElementLine2 == null)
				{
					this.textElementLine2 = new TextUIElement(this, null);
					this.textElementLine2.TextHAlign = HAlign.Left;
                    this.textElementLine2.HotkeyPrefix = this.group.HotkeyPrefix;
				}
				return this.textElementLine2;
			}			
		}


		#endregion //TextElementLine2

        #endregion //Properties

        
        #region Methods


        #region Initialize
		
        
		internal void Initialize( RibbonGroup group )
		{
			this.group = group;
			this.PrimaryContext = group;
		}


		#endregion //Initialize


        #endregion //Methods

        #region Overrides


        #region BorderStyle



		/// <summary>
        /// Read/Writable. Indicates the border style of the object's 3D border. Default is inherited.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				RibbonGroup group = this.group;
				Ribbon ribbon = group != null ? group.Ribbon : null;

				// Use the optimized GroupButtonBorderStyleResolved of the ribbon.
				// 
				if ( null != ribbon )
					return ribbon.GroupButtonBorderStyleResolved;

				return base.BorderStyle;
			}
			set
			{
				throw new NotSupportedException( );
			}
		}


		#endregion //BorderStyle

        #region ButtonClick


        /// <summary>
		/// Invoked when the group button has been clicked.
		/// </summary>
		/// <returns>Always true.</returns>
		protected override bool ButtonClick()
		{	
			this.group.OnGroupButtonClicked( this );

			return true;
		}

		#endregion //ButtonClick
		
        #region ButtonStyle


        /// <summary>
        /// Read/write. Indicates the ButtonStyle of the button.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                Ribbon ribbon = null != this.group ? this.group.Ribbon : null;

                if ( null == ribbon )
                    return base.ButtonStyle;

                return ribbon.Metrics.CollapsedRibbonGroupButtonStyle;
            }
        }


		#endregion //ButtonStyle
        
        
        #region ClipSelf

        /// <summary>
        /// Indicates if a UIElement is obstructed by its parent.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return DrawUtility.IsRoundedBorderStyle( this.BorderStyleRegion );
            }
        }
        #endregion //ClipSelf        
        

        #region DrawBackColor


        /// <summary>
        /// Draw the back color.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor( ref drawParams );

            Color color = Color.Empty;

			// The alpha blend of the outer glow could be a previous color
			// so we need to pull the color from the color table rather
			// than the state button.
			//
            bool drop = this.group.IsGroupPopupOpen || this.group.IsGroupPopupOpening;
			if (drop)
			{
				color = Office2007ColorTable.Colors.ButtonPressedGlow;
			}
			else if (this.IsMouseOver && group.CanHotTrack)
            {
                color = Office2007ColorTable.Colors.ButtonHighlightGlow;
            }

            if (color.IsEmpty)
                return;

            DrawUtility.DrawGlowGradient(this.Rect,
                GlowOrientation.Bottom, drawParams.Graphics, color,
                ToolBase.OuterGlowColor, (byte)50, 0, 100 );                
        }



		#endregion //DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the border.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams that you can use to get the current drawing cache, if any.</param>
		/// <seealso cref="UIElement.DrawBorders"/>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			UIElementButtonState buttonState = this.ButtonState;

			if ( null != this.group )
			{
				if ( this.group.IsGroupPopupOpen )
					buttonState |= UIElementButtonState.SelectedActive;
				else if ( this.IsMouseOver && ! group.CanHotTrack )
				{
					buttonState &= ~UIElementButtonState.MouseOver;
				}
			}

			// This might not work for custom styles, but you can 
			// always implement your own ButtonUIElementBase-derived button.
			//
            drawParams.DrawButtonBorders( this.ButtonStyle,
                                          buttonState,
                                          this.BorderSides,
                                          this.Rect,
                                          drawParams.InvalidRect,
                                          IsDefaultButton );										 
		}

		#endregion //DrawBorders

        #region InitAppearance


		/// <summary>
		/// Invoked to allow the element to init the appearance used to draw the element.
		/// </summary>
		/// <param name="appearanceData"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            Debug.Assert(null != this.group);
            this.group.ResolveButtonAppearance(this.ButtonState, ref appearanceData, ref requestedProps);
        }


        #endregion //InitAppearance

		#region OnAfterDraw

		/// <summary>
		/// Called after the item has been rendered.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams that you can use to get the current drawing cache, if any.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			if( this.Group != null && this.Group.IsGroupPopupOpen == false )
			{
				ControlUIElementBase controlElement = drawParams.ControlElement;

				UltraToolbarsManager toolbarsManager = controlElement != null ? controlElement.UltraControl as UltraToolbarsManager  : null;

				if ( toolbarsManager != null && toolbarsManager.Customizing && toolbarsManager.CustomizeDialog != null && toolbarsManager.CustomizeDialog.SelectedObject == this.Group )
				{
					toolbarsManager.DrawToolSelectionRect( Rectangle.Inflate(this.RectInsideBorders, -1, -1), ref drawParams );
				}
                
				base.OnAfterDraw (ref drawParams);
			}
		}

		#endregion //OnAfterDraw

		#region OnButtonStateChange

		/// <summary>
		/// Called after the button state has changed but before the control has been notified.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// Added ForceMouseOver property. This is necessary for items in quick access toolbar.
			// 
			if ( this.forceMouseOver && 0 == ( this.buttonStateValue & ( UIElementButtonState.MouseDown | UIElementButtonState.MouseOver ) ) )
				this.buttonStateValue |= UIElementButtonState.MouseOver;

			base.OnButtonStateChange( );
		}

		#endregion //OnButtonStateChange
        
        #region OnMouseHover



        /// <summary>
        /// Displays the tool tip.
        /// </summary>
        protected override void OnMouseHover()
		{            
            RibbonGroup group = this.Group;

            if (group != null && group.SettingsResolved.ShowToolTips)
            {
                // No need to show tooltip if the group popup is open.
                // The CanHotTrack property checks whether the tooltip
                // may be shown even if this is not the group being hovered over.
                if (group != null && !group.IsGroupPopupOpen && group.CanHotTrack)
                {
                    UltraToolbarsManager tbmg = group.ToolbarsManager;

                    if (tbmg != null)
                    {
                        Rectangle excludeRect = Rectangle.Empty;
                        Point location = Point.Empty;

                        // find the earliest ribbonheader above us
                        UIElement ribbonElem = this.GetAncestor(typeof(RibbonTabAreaUIElement));

                        if (null == ribbonElem)
                            ribbonElem = this.GetAncestor(typeof(RibbonTabPageUIElement));

                        if (null == ribbonElem)
                            ribbonElem = this.GetAncestor(typeof(RibbonGroupUIElement));

                        Control control = this.Control;

                        if (control != null)
                        {

                            location = control.PointToScreen(this.Rect.Location);
                        }
                        if (null != ribbonElem)
                            excludeRect = control.RectangleToScreen(ribbonElem.Rect);

                        group.ToolbarsManager.DisplayToolTipHelper(
                            group.Caption, null, null, null,
                            false, excludeRect, location);
                    }
                }
            }
            
			
			base.OnMouseHover();
		}


		#endregion //OnMouseHover
        
        #region OnMouseLeave


		/// <summary>
		/// Hides the ToolTip.
		/// </summary>
		protected override void OnMouseLeave()
		{
            if (group != null && group.SettingsResolved.ShowToolTips && group.ToolbarsManager != null)
			{
				group.ToolbarsManager.HideToolTip();
			}

			if (this.group != null && this.group.AreToolTransitionsEnabled)
			{
				// allow other elements to fade up/down as the mouse leaves
				base.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.BackgroundColor);                						
			}

			base.OnMouseLeave();
		}


		#endregion //OnMouseLeave

		#region PositionChildElements

		/// <summary>
		/// Positions the image, caption and arrow elements of the group button.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear( );
            
			ToolBase.LargeRibbonButtonTextInfoCache textInfo = this.group.LargeRibbonButtonTextInfo;

			// If LargeRibbonButtonTextInfo is null, we cannot do anything.
            // 
            if ( null == textInfo )
                return;

			Size imageSize = group.ToolbarsManager.ImageSizeLarge;

			// Leave room for the image and for 2 lines of text. Also we need to subtract
			// the caption height.
			// 
			int imageAreaHeight = imageSize.Height + 4 + 2;
			int textAreaHeight = textInfo.TotalTextSize.Height + 2 + 2;
			Rectangle rectNoCaption = this.Rect;
			rectNoCaption.Height -= group.Ribbon.Metrics.DefaultGroupCaptionHeightWithBorders;

			Rectangle rectImage = rectNoCaption;
			Rectangle rectText = rectNoCaption;
			int extraHeight = rectNoCaption.Height - ( imageAreaHeight + textAreaHeight );

			// Absorb the extra height by the text element instead of by the image.
			//
			rectText.Height = rectNoCaption.Height - imageAreaHeight;
			if ( extraHeight > 0 )
				rectText.Height -= extraHeight / 2;
			rectText.Y = rectNoCaption.Bottom - rectText.Height;
			rectImage.Height -= rectText.Height;


			// Determine the position of the group's image element, if the group has an image.
			//
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;

			// Make sure we init the image using the element's appearance
			//
			
			InitAppearance( ref appearance, ref flags );
			
			Image image = appearance.GetImage( group.ToolbarsManager.ImageListLarge  );			

			if (image != null)
			{
				Rectangle rect = new Rectangle(Point.Empty, imageSize);

				DrawUtility.AdjustHAlign(HAlign.Center, ref rect, rectImage);
				DrawUtility.AdjustVAlign(VAlign.Middle, ref rect, rectImage);				

				ImageUIElement imageElement = new ImageUIElement(this, image);
				imageElement.CenterImage = true;
				imageElement.ReserveShadowSpace = group.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP;
				this.ChildElements.Add(imageElement);			

				DefaultableBoolean hotTrack = this.IsHotTracked ? DefaultableBoolean.True : DefaultableBoolean.False;

				imageElement.ColorMaps = group.ToolbarsManager.GetTransparentColorMapTable( 
					image, true, hotTrack);

				imageElement.Rect = rectImage;
			}

			if ( textInfo.LineCount == 0 )
				return;

			// Determine the position of the buttons' caption and set the position
			// of the text element
			//
			Rectangle totalTextRect = new Rectangle( Point.Empty, textInfo.TotalTextSize );
			DrawUtility.AdjustHAlign( HAlign.Center, ref totalTextRect, rectText );
			DrawUtility.AdjustVAlign( VAlign.Middle, ref totalTextRect, rectText );
			Rectangle line1Rect = new Rectangle( Point.Empty, textInfo.Line1Size );
			DrawUtility.AdjustHAlign( HAlign.Center, ref line1Rect, totalTextRect );
			DrawUtility.AdjustVAlign( VAlign.Top, ref line1Rect, totalTextRect );
			Rectangle line2Rect = new Rectangle( Point.Empty, textInfo.Line2Size );
			DrawUtility.AdjustHAlign( HAlign.Center, ref line2Rect, totalTextRect );
			DrawUtility.AdjustVAlign( VAlign.Bottom, ref line2Rect, totalTextRect );

			
			TextElementLine1.Text = textInfo.Line1;
			TextElementLine1.Rect = line1Rect;
			this.ChildElements.Add ( this.TextElementLine1 );

			if ( textInfo.LineCount < 2 )
			{
				// Leave a rect for the arrow
				ArrowUIElement arrowElem = this.ArrowElement;
				Size arrowSize = arrowElem.Image.Size;
				Rectangle rectArrow	= new Rectangle( Point.Empty, arrowSize );
				DrawUtility.AdjustHAlign( HAlign.Center, ref rectArrow, line2Rect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref rectArrow, line2Rect );

				arrowElem.Rect = rectArrow;
				this.ChildElements.Add( arrowElem );
			}
			else
			{
				TextElementLine2.Text = textInfo.Line2;
				TextElementLine2.Rect = line2Rect;
				this.ChildElements.Add( this.TextElementLine2 );

				// Leave a rect for the arrow
				ArrowUIElement arrowElem = this.ArrowElement;
				Size arrowSize = arrowElem.Image.Size;
				Rectangle rectArrow	= new Rectangle( Point.Empty, arrowSize );
				DrawUtility.AdjustHAlign( HAlign.Right, ref rectArrow, line2Rect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref rectArrow, line2Rect );

				arrowElem.Rect = rectArrow;
				this.ChildElements.Add( arrowElem );
			}
		}


		#endregion //PositionChildElements
      
		#region Region

		/// <summary>
		/// Returns the 3D Region from the UIElement.
		/// </summary>
		/// <remarks><para>This property is used internally to determine the clip region when items are contained within another as well as for mouse hit testing on the elements within the ui.</para></remarks>
		public override Region Region 
		{
			get
			{
				return DrawUtility.CreateBorderRegion( this.Rect, BorderStyleRegion, Corners.All );
			}
		}


		#endregion //Region

		#region UIRole

		/// <summary>
		/// Associated role whose colors are used when drawing the element in the UIElement. Default are ribbon and ribbon group related roles.
		/// </summary>
		public override AppStyling.UIRole UIRole 
		{
			get
			{
				return this.group.UIRoleCollapsed;
			}
		}


		#endregion //UIRole

		#region WantsMouseHoverNotification

		/// <summary>
		/// This property returns true by default. To improve performance of tooltips, it will return false for elements that 
		/// do not implement OnMouseHover.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		#endregion // WantsMouseHoverNotification

		#endregion //Overrides
	}
}
