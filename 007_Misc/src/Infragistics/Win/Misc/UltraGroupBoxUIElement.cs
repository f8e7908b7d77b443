using System;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;


using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
    using Infragistics.Win.AppStyling;
	/// <summary>
	/// Represents an element that is the parent element for an <b>ultragroupbox</b> object.
	/// </summary>
	///	<seealso cref="UltraGroupBox"/>
	///	<seealso cref="UltraGroupBox.UIElement"/>
	///	<seealso cref="Infragistics.Win.UIElement"/>
	///	<seealso cref="Infragistics.Win.UIElement.ChildElements"/>
	public class UltraGroupBoxUIElement : ControlUIElementBase
	{
        #region Data Members
		
		private GroupBoxHeaderUIElement groupBoxHeaderUIElement;
		private GroupBoxContentAreaUIElement groupBoxContentAreaUIElement;
        private Size captionSize = Size.Empty;

		#endregion Data Members

		#region Constructor
		/// <summary>
		/// Creates an instance of the UltraGroupBoxUIElement class.
		/// </summary>
		///	<param name="groupBoxControl">A reference to an instance of the <b>UltraGroupBox</b>.</param>
		///	<seealso cref="UltraGroupBox"/>
		public UltraGroupBoxUIElement( UltraControlBase groupBoxControl ) : base( groupBoxControl, groupBoxControl )
		{	
		}
		#endregion Constructor

		#region GroupBox
		/// <summary>
		/// The instance of the <b>UltraGroupBox</b> that is associated with the UIElement.
		/// </summary>
		///	<value>Returns the associated <b>UltraGroupBox</b> object.</value>
		public UltraGroupBox GroupBox
		{
			get { return this.Control as UltraGroupBox; }
		}
		#endregion GroupBox

		#region UIRole

        /// <summary>
        /// Returns the UIRole object assoiated with this UIElement.
        /// </summary>
		/// <remarks>
		/// <para class="body">The <see cref="UIRole"/> defines elements such as the main elements borders, background, appearance, etc. It also references a collection of <see cref="SubObjectRole"/> objects that define other aspects of the <see cref="UIElement"/>'s appearance.</para>
        /// </remarks>
        /// <seealso cref="AppStyling.RoleResolutionOrderInfo"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return StyleUtils.GetMainRole(this.GroupBox);
            }
        }

        #endregion //UIRole

        #region Control Merged Appearance Methods

        #region InitAppearance

        /// <summary>
        /// This method is called to load the AppearanceData from the Control.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.GroupBox != null)
                this.GroupBox.ResolveAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

        #endregion //Control Merged Appearance Methods 	
    
		#region PositionChildElements

		/// <summary>
		/// Performs the sizing and postiioning of the <see cref="UIElement"/>'s 
		/// immedialte child elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is invoked by the <see cref="UIElement"/>'s 
		/// 'founder' when it is time to position the <see cref="UIElement"/>'s child elements.
		/// Derived classes that support child element should use the 
		/// <see cref="UIElement"/>.<see cref="UIElement.ChildElements"/>.<see cref="UIElementsCollection.Add(UIElement)"/> and <see cref="UIElementsCollection.Remove(UIElement)"/> methods to 
		/// maintain the <see cref="UIElement"/>'s child element collection. The 
		/// <see cref="UIElement"/>'s <see cref="UIElement.PositionChildElements"/> implementation is 
		/// responsible for determining the size and position of 
		/// all of the element's children.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> Do not call PositionChildElements directly. Instead call any of the methods 
		/// on the element that cause it to be invalidated. You can also call 
		/// <see cref="UIElement.DirtyChildElements"/>. The next time the control is repainted
		/// or GetUIElement() is called to retrieve the main element, it will update and reposition
		/// all of its children.
		/// </p>
		/// </remarks>
		protected override void PositionChildElements()
		{
            // remove all existing child elements to make sure they are in the right z order
            //
			this.ChildElements.Clear();
			
			UltraGroupBox groupBox;
			GroupBoxContentAreaUIElement areaToPositionWithinBorders = null;
			GroupBoxHeaderUIElement header = null;

			groupBox = this.GroupBox;
			header = this.Header;
			areaToPositionWithinBorders = this.ContentArea;
			
			if ( groupBox == null || header == null || areaToPositionWithinBorders == null)
				return;

			ConfigureContentArea( groupBox, areaToPositionWithinBorders );
			DetermineHeaderSize( groupBox, areaToPositionWithinBorders, header );
			AdjustContentAreaSizeAndLocation( groupBox, areaToPositionWithinBorders, header );
            AdjustHeaderLocation( groupBox, areaToPositionWithinBorders, header );

			// Add the contentarea and header at the end so that header always paint after contentarea(for 3d
			// effect
			this.ChildElements.Add( areaToPositionWithinBorders );
            this.ChildElements.Add(header);
		}
		#endregion PositionChildElements

        #region CaptionSize

        /// <summary>
        /// Retrieves the size of the caption once it has been measured.
        /// </summary>
        internal Size CaptionSize
        {
            get
            {
                return this.captionSize;
            }
        }

        #endregion

        #region ContentArea

        internal GroupBoxContentAreaUIElement ContentArea
        {
            get
            {
                if (null == this.groupBoxContentAreaUIElement)
                    this.groupBoxContentAreaUIElement = new GroupBoxContentAreaUIElement(this);

                return this.groupBoxContentAreaUIElement;
            }
        }

        #endregion //ContentArea

        #region Header

        internal GroupBoxHeaderUIElement Header
        {
            get
            {
                if (null == this.groupBoxHeaderUIElement)
                    this.groupBoxHeaderUIElement = new GroupBoxHeaderUIElement(this);

                return this.groupBoxHeaderUIElement;
            }
        }

        #endregion Header

        #region ConfigureContentArea

        private void ConfigureContentArea(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea)
		{
            contentArea.Rect = groupBox.ClientRectangle;
		}


		#endregion ConfigureContentArea

		#region DetermineHeaderSize
        internal Size DetermineImageSize(UltraGroupBox groupBox, ref AppearanceData appData)
        {
            Size imageSize = Size.Empty;

            AppearancePropFlags requestedProps = (AppearancePropFlags)0x1FFFFFFFFFL;
            groupBox.ResolveHeaderAppearance(ref appData, ref requestedProps);
            groupBox.ResolveAppearance(ref appData, ref requestedProps);

            Image img = appData.GetImage(null);
            if (img != null)
                imageSize = img.Size;

            return imageSize;
        }

		private void DetermineHeaderSize(	UltraGroupBox				groupBox, 
											GroupBoxContentAreaUIElement contentArea, 
											GroupBoxHeaderUIElement		header )
		{
            AppearanceData appData = new AppearanceData();
            Size imageSize = this.DetermineImageSize(groupBox, ref appData);
            
			if ( groupBox.HeaderIsHorizontal )
			{
				DetermineHorizontalHeaderSize( groupBox, contentArea, header, imageSize, ref appData);
			}
			else
			{
				DetermineVerticalHeaderSize( groupBox, contentArea, header, imageSize, ref appData);
			}
		}

        private void DetermineHorizontalHeaderSize(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header, Size imageSize, ref AppearanceData appData)
        {
            // We know the size of the header is the size of the contentarea so we can create a clipped
            // image of that size and see how big the caption text should be
            //
            Rectangle contentAreaRect = contentArea.RectInsideBorders;

            Size availableSpace = contentAreaRect.Size;

            bool expansionIndicatorVisible = groupBox.HasExpansionIndicator;

            // usable width is the available width minus the unavailable area.  The 
            // left side area which is the unavailable area is a fixed size.  We can 
            // calculate the size of the right area once we has the size of the 
            // caption text
            //
            int unavailableWidth = this.GetUnavailableHorizontalHeaderSpace(groupBox, contentArea, header,
                imageSize, ref appData);
            availableSpace.Width -= unavailableWidth;
            
            Size captionTextSize = this.GetSizeOfCaption(groupBox, ref appData, availableSpace, false);

            Rectangle headerRect = new Rectangle(new Point(0,0), contentArea.RectInsideBorders.Size);
                
            headerRect.Height = Math.Max(imageSize.Height, captionTextSize.Height);
            
            if (expansionIndicatorVisible)
                headerRect.Height = Math.Max(headerRect.Height, groupBox.ExpansionIndicatorSize.Height);
            headerRect.Width -= (groupBox.OutsideHeaderSpacing * 2);

            if (groupBox.HeaderSpansEntireContentArea)
                headerRect.Width -= 2;	// Okay, this just makes things space better with the expansion indicator

            if (this.GroupBox.Text != null)
            {
                if (this.GroupBox.Text != string.Empty || imageSize != Size.Empty)
                    headerRect.Height += 2;
            }


            UIElementBorderWidths borderWidths = header.GetBorderWidths(header.BorderStyle, header.BorderSides);
            headerRect.Height += borderWidths.Top + borderWidths.Bottom;

            header.Rect = headerRect;

        }

        private void DetermineVerticalHeaderSize(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header, Size imageSize, ref AppearanceData appData)
        {
            // We know the size of the header is the size of the contentarea so we can create a clipped
            // image of that size and see how big the caption text should be
            //
            Rectangle contentAreaRect = contentArea.RectInsideBorders;

            Size availableSpace = contentAreaRect.Size;
            bool expansionIndicatorVisible = groupBox.HasExpansionIndicator;

            // usable height is the available height minus the unavailable area.  The 
            // left side area which is the unavailable area is a fixed size.  We can 
            // calculate the size of the top area once we has the size of the 
            // caption text
            //
            int unavailableHeight = this.GetUnavailableVerticalHeaderSpace(groupBox, contentArea, header,
                imageSize, ref appData);

            availableSpace.Height -= unavailableHeight;

            Size captionTextSize = this.GetSizeOfCaption(groupBox, ref appData, availableSpace, true);

            Rectangle headerRect = new Rectangle(new Point(0, 0), contentArea.RectInsideBorders.Size);

            headerRect.Width = Math.Max(imageSize.Width, captionTextSize.Width);

            if (groupBox.HasExpansionIndicator)
                headerRect.Width = Math.Max(headerRect.Width, groupBox.ExpansionIndicatorSize.Width);
            headerRect.Height -= groupBox.OutsideHeaderSpacing * 2;

            if (groupBox.HeaderSpansEntireContentArea)
                headerRect.Height -= 2;	// Okay, this just makes things space better with the expansion indicator

            if (!string.IsNullOrEmpty(this.GroupBox.Text) || imageSize != Size.Empty)
                headerRect.Width += 2;

            UIElementBorderWidths borderWidths = header.GetBorderWidths(header.BorderStyle, header.BorderSides);
            headerRect.Width += borderWidths.Left + borderWidths.Right;

            header.Rect = headerRect;

        }

        private Size GetSizeOfCaption(UltraGroupBox groupBox, ref AppearanceData appData,
            Size availableSpace, bool textIsVertical)
        {
            Font font = null;
			Graphics graphics = DrawUtility.GetCachedGraphics( this.Control );

            StringFormat stringFormat = null;

			try
			{            
				// Created the appropriate font for caption text from the appearance object.
				//
				font = appData.HasFontData ? appData.CreateFont( groupBox.Font ) : groupBox.Font;
				// If we got some reason back a null font then just use the default font.
				//
				if ( null == font )
					font = groupBox.Font;

                stringFormat = new StringFormat();

                if ( !groupBox.WrapText )
					stringFormat.FormatFlags |= StringFormatFlags.NoWrap;

                if ( textIsVertical )
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                
                // Mnemonics => "this&& should be displayed for this"
                string text = groupBox.UseMnemonic ? this.CaptionTextWithAmpersandsRemoved : groupBox.Text;
                 
                if (groupBox.WrapText)
                    this.captionSize = Size.Ceiling(DrawUtility.MeasureString(graphics,
                        text, font,
                        availableSpace,
                        stringFormat,
                        DrawUtility.GetGdiDrawStringFlags(this)));
                else
                    this.captionSize = Size.Ceiling(DrawUtility.MeasureString(graphics,
                        text, font,
                        PointF.Empty,
                        stringFormat,
                        DrawUtility.GetGdiDrawStringFlags(this)));

                if (this.captionSize.Width > 0)
                    this.captionSize.Width += 1;
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( graphics );

                if ( font != groupBox.Font )
					font.Dispose();

                if ( null != stringFormat )
                    stringFormat.Dispose();
			}

            return this.captionSize;
        }
		#endregion DetermineHeaderSize

        #region AdjustContentAreaSizeAndLocation

        private void AdjustContentAreaSizeAndLocation(	UltraGroupBox				groupBox, 
															GroupBoxContentAreaUIElement contentArea,
															GroupBoxHeaderUIElement		header )
		{
			// When the header is within the borders we don't need to adjust anything
			// because the headers size is the size of the content area
			//
			if ( groupBox.HeaderIsInsideBorder )
				return;

			Size sizeToAdd = this.CalculateDeflationSizeForContentArea(groupBox, header.Rect.Size);
			Rectangle rect = contentArea.Rect;
				
			// deflate the rect for where the <clientarea> should go							 
			rect.Width	-= sizeToAdd.Width;
			rect.Height -= sizeToAdd.Height;

			// When the control is in a form that is auto-shrinking, the groupbox gets shrinked a lot too
			// causing everything inside the groupbox to get shrinked too, which is undesirable. Adjust the
			// height/width to take up the minimum space leaving enough space for the content area.
			//
			int minRemainingSpace = groupBox.BorderWidth + 1;
			if ( rect.Height < minRemainingSpace )
			{
				sizeToAdd.Height -= minRemainingSpace - rect.Height;
				rect.Height = minRemainingSpace;
			}
			else if ( rect.Width < minRemainingSpace )
			{
				sizeToAdd.Width -= minRemainingSpace - rect.Width;
				rect.Width = minRemainingSpace;
			}

			// shift it down/right (offset from zero point of the <borderarea>) by how much we deflated it
			//
			if ( groupBox.HeaderIsOnTop || groupBox.HeaderIsOnLeft )
				rect.Offset( sizeToAdd.Width, sizeToAdd.Height );
                
			// set the new rect
			contentArea.Rect = rect;
        }

        private Size CalculateDeflationSizeForContentArea(UltraGroupBox groupBox, Size headerSize)
        {
            Size sizeToAdd = Size.Empty;

			if ( groupBox.HeaderIsHorizontal )
			{
                if (groupBox.HeaderIsOnBorder)
                {
                    sizeToAdd.Height = headerSize.Height / 2;
                }
                else if (headerSize.Height > 0)
                    sizeToAdd.Height = headerSize.Height + groupBox.HeaderOutsideBorderOffset;
			}
			else
			{
                if (groupBox.HeaderIsOnBorder)
                {
                    sizeToAdd.Width = headerSize.Width / 2;
                }
                else if (headerSize.Width > 0)
                    sizeToAdd.Width = headerSize.Width + groupBox.HeaderOutsideBorderOffset;
			}

            return sizeToAdd;
        }

        #endregion //AdjustContentAreaSizeAndLocation

        #region AdjustHeaderLocation

        private void AdjustHeaderLocation(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
        {
            // first adjust the header location horizontally
            //
            if ( groupBox.HeaderIsHorizontal )
                AdjustHorizontalHeaderLocation(groupBox, contentArea, header);
            else
                AdjustVerticalHeaderLocation(groupBox, contentArea, header);

            // if the header is inside the borders we have to adjust it by the <borderarea> width
            // then let the groupbox to deal with the border width (since there is no space created for
            // the header when it's drawn inside the <borderarea>)
            //
            if (groupBox.HeaderIsInsideBorder)
                AdjustHeaderLocationWhenInsideBorder(groupBox, contentArea, header);
        }

        private void AdjustHorizontalHeaderLocation(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
        {
            if ( !groupBox.HeaderSpansEntireContentArea )
				header.Offset( GroupBoxUtil.CaptionOffset, 0 );
            else
				header.Offset( 1, 0 );

            // set the vertical location of the header when header is on the bottom
            //
            if (groupBox.HeaderIsOnBottom)
            {
                int headerBottom = groupBox.ClientRectangle.Bottom - header.Rect.Height;

                int headerTop = header.Rect.Top;

                int moveDownBy = headerBottom - headerTop;

                header.Offset(0, moveDownBy);
            }
        }

        // this is the tricky part of header position code(it moves the header inside <BorderArea>
        // because the <BorderArea> isn't full client area, it's the ClientRect minus header, 
        // in the position code we catered for the header being above the <BorderArea> by calculating
        // HeaderWidth + SomeExtraOffset.  When the header is going to be on top of the border just
        // adjust the headers left and bottom by the bordersize plus the extra offset.
        //
        private void AdjustHeaderLocationWhenInsideBorder(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
        {
            Rectangle headerRect = header.Rect;

            switch (groupBox.ViewStyleResolved)
            {
                case GroupBoxViewStyle.Office2003:
                case GroupBoxViewStyle.VisualStudio2005:
                case GroupBoxViewStyle.Office2007:
                // If border style is rounded and header alignment is inside border, don't adjust the header positon.
				// 
                    if (GroupBoxBorderStyle.Rounded == groupBox.BorderStyleResolved)
				        return;
                    break;
            }
            
			if ( groupBox.BordersAreRectangular )
			{
				// shrink the size cuz we don't need anything taking up that area
				//
				if ( groupBox.HeaderIsHorizontal )
					headerRect.Inflate( -groupBox.BorderWidth, 0 );
				else
					headerRect.Inflate( 0, -groupBox.BorderWidth );
			}

			if ( groupBox.HeaderIsHorizontal )
			{
				if ( groupBox.HeaderIsOnTop )
					headerRect.Offset( 0, groupBox.BorderWidth + groupBox.HeaderInsideBorderOffset );
				else
					headerRect.Offset( 0,  - groupBox.BorderWidth - groupBox.HeaderInsideBorderOffset);
			}
			else
			{
				if ( groupBox.HeaderIsOnLeft )
					headerRect.Offset( groupBox.BorderWidth + groupBox.HeaderInsideBorderOffset, 0 );
				else
					headerRect.Offset( - groupBox.BorderWidth - groupBox.HeaderInsideBorderOffset, 0 );
			}

			// set the some position calculations
			//
			header.Rect = headerRect;
		}
		
        private void AdjustVerticalHeaderLocation(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
        {
            if ( !groupBox.HeaderSpansEntireContentArea )
				header.Offset( 0, GroupBoxUtil.CaptionOffset );
            else
				header.Offset( 0, 1 );

            // set the horizontal header location when the header is on the right
            //
            if (groupBox.HeaderIsOnRight)
            {
                int headerRight = groupBox.ClientRectangle.Right - header.Rect.Width;

                int headerLeft = header.Rect.Left;

                int moveRightBy = headerRight - headerLeft;

                header.Offset(moveRightBy, 0);

                header.Rect = new Rectangle(header.Rect.X, header.Rect.Y, header.Rect.Width, header.Rect.Height);
            }
        }

        #endregion //AdjustHeaderLocation

        #region GetUnavailableVerticalHeaderSpace

        private int GetUnavailableVerticalHeaderSpace(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header, Size imageSize, ref AppearanceData appData)
        {
            int unavailableVerticalSpace = 0;

            bool expansionIndicatorVisible = groupBox.HasExpansionIndicator;

            if (expansionIndicatorVisible)
            {
                unavailableVerticalSpace += groupBox.ExpansionIndicatorOffsetFromBorder +
                                            groupBox.ExpansionIndicatorOffsetFromCaption + groupBox.ExpansionIndicatorSize.Height;
            }
            unavailableVerticalSpace += groupBox.OutsideHeaderSpacing * 2;

            if (groupBox.HeaderIsInsideBorder)
                unavailableVerticalSpace += groupBox.BorderWidth * 2;

            // image height
            unavailableVerticalSpace += imageSize.Height;

            if (groupBox.HeaderSpansEntireContentArea)
                unavailableVerticalSpace += 2;	// Okay, this just makes things space better with the expansion indicator

            // inetrnal padding at header
            unavailableVerticalSpace += groupBox.InsideHeaderCaptionPadding * 2;

            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(groupBox.HeaderBorderStyleResolved);

            unavailableVerticalSpace += borderWidths.Top + borderWidths.Bottom;

            return unavailableVerticalSpace;
        }

        #endregion //GetUnavailableVerticalHeaderSpace

        #region GetPreferredVerticalHeaderHeight

        /// <summary>
        /// Gets the preferred height for a vertical header.
        /// </summary>
        /// <returns>The height the header should have in order to show the prefix icon and text</returns>
        public int GetPreferredVerticalHeaderHeight()
        {
            UltraGroupBox groupBox = this.GroupBox;
            GroupBoxHeaderUIElement header = this.Header;
            GroupBoxContentAreaUIElement contentArea = this.ContentArea;

            AppearanceData appData = new AppearanceData();

            AppearancePropFlags requestedProps = (AppearancePropFlags)0x1FFFFFFFFFL;
            groupBox.ResolveHeaderAppearance(ref appData, ref requestedProps);
            groupBox.ResolveAppearance(ref appData, ref requestedProps);

            Size imageSize = Size.Empty;
            if (appData.Image != null)
                imageSize = (appData.Image as Image).Size;
            
            int imageHeight = this.GetUnavailableVerticalHeaderSpace(groupBox, contentArea, header, imageSize, ref appData);

            Size captionTextSize = this.GetSizeOfCaption(groupBox, ref appData, new Size(int.MaxValue, int.MaxValue), true);

            // size of caption given infinity width and height
            return captionTextSize.Height + imageHeight;
        }

        #endregion //GetPreferredVerticalHeaderHeight

        #region GetUnavailableHorizontalHeaderSpace

        private int GetUnavailableHorizontalHeaderSpace(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header, Size imageSize, ref AppearanceData appData)
        {
            int unavailableHorizontalSpace = 0;

            bool expansionIndicatorVisible = groupBox.HasExpansionIndicator;

            if (expansionIndicatorVisible)
            {
                unavailableHorizontalSpace += groupBox.ExpansionIndicatorOffsetFromBorder +
                                              groupBox.ExpansionIndicatorOffsetFromCaption + groupBox.ExpansionIndicatorSize.Width;
            }
            unavailableHorizontalSpace += groupBox.OutsideHeaderSpacing * 2;

            if (groupBox.HeaderIsInsideBorder)
                unavailableHorizontalSpace += groupBox.BorderWidth * 2;

            // image width
            unavailableHorizontalSpace += imageSize.Width;

            if (groupBox.HeaderSpansEntireContentArea)
                unavailableHorizontalSpace += 2;	// Okay, this just makes things space better with the expansion indicator

            // inetrnal padding at header
            unavailableHorizontalSpace += groupBox.InsideHeaderCaptionPadding * 2;

            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(groupBox.HeaderBorderStyleResolved);
            
            unavailableHorizontalSpace += borderWidths.Left + borderWidths.Right;

            return unavailableHorizontalSpace;
        }

        #endregion //GetUnavailableHorizontalHeaderSpace

        #region GetPreferredHorizontalHeaderWidth

		/// <summary>
		/// Gets the preferred width for a horizontal header.
		/// </summary>
		/// <returns>The width the header should have in order to show all the header contents.</returns>
		public int GetPreferredHorizontalHeaderWidth()
		{
			UltraGroupBox groupBox = this.GroupBox;
			GroupBoxHeaderUIElement header = this.Header;
			GroupBoxContentAreaUIElement contentArea = this.ContentArea;

			AppearanceData appData = new AppearanceData();

			AppearancePropFlags requestedProps = (AppearancePropFlags)0x1FFFFFFFFFL;
			groupBox.ResolveHeaderAppearance(ref appData, ref requestedProps);
			groupBox.ResolveAppearance(ref appData, ref requestedProps);

			Size imageSize = Size.Empty;
			if (appData.Image != null)
				imageSize = (appData.Image as Image).Size;
            
			int imageWidth = this.GetUnavailableHorizontalHeaderSpace(groupBox, contentArea, header, imageSize, ref appData);

			Size captionTextSize = this.GetSizeOfCaption(groupBox, ref appData, new Size(int.MaxValue, int.MaxValue), false);

			// size of caption given infinity width and height
			return captionTextSize.Width + imageWidth;
		}

		#endregion //GetPreferredHorizontalHeaderWidth

		#region CaptionTextWithAmpersandsRemoved

        // Mnemonics => "this&& should be displayed for this"
        private string CaptionTextWithAmpersandsRemoved
        {
            get
            {
                StringBuilder sb = new StringBuilder(this.GroupBox.Text);
                bool previousCharacterWasAmpersand = true;
                bool lastCharacterWasAmpersand = false;
                                
                for (int i = sb.Length-1; i >= 0; i--)
                {
                    if (sb.Length == 0)
                        break;
                    if (sb[i] == '&')
                    {
                        if (previousCharacterWasAmpersand)
                        {
                            // remove one of the double ampersands
                            sb.Remove(i, 1);
                        }
                        else
                        {
                            lastCharacterWasAmpersand = true;
                        }
                        previousCharacterWasAmpersand = lastCharacterWasAmpersand;
                        if (lastCharacterWasAmpersand)
                            lastCharacterWasAmpersand = false;
                    }
                    else
                    {
                        previousCharacterWasAmpersand = true;
                    }
                } 
                return sb.ToString();
            }
        }

		#endregion //CaptionTextWithAmpersandsRemoved

	}//end UltraGroupBoxUIElement

}
