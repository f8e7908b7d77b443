using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Determines the settings for the tabs used in an <see cref="UltraTabbedMdiManager"/>, <see cref="UltraTabControl"/> or <see cref="UltraTabSharedControlsPage"/>.
	/// </summary>
    public partial class TabManager : Infragistics.Shared.SubObjectBase, IToolTipItem
    {
        // 6/7/04 UWT301
        //
        #region CalculateTabBorderWidths

        // 8/11/05 BR05521
		// Now that we set tabProvider.borders to corresponding border styles we need to
		// calculate the border widths with respect to the tab style and orientation.
		// 
        private UIElementBorderWidths CalculateTabBorderWidths( )
        {
            TabStyle tabStyle = this.StyleResolved;

			switch ( tabStyle )
			{
				case TabStyle.XPButtons: 
					return DrawUtility.CalculateButtonBorderWidths( this.TabButtonStyleResolved, UIElementButtonState.Normal,
						this.TabBorderSides, null, true );
				case TabStyle.Excel:
                case TabStyle.Office2003:
				case TabStyle.VisualStudio:
				case TabStyle.StateButtons:
					break;
				case TabStyle.Flat:
				{
					System.Windows.Forms.Border3DSide tabBorderSides = this.TabBorderSides;

					UIElementBorderWidths borderWidths = new UIElementBorderWidths( );

					bool rotatedText = this.IsVerticalTab;
					int borderWidth = rotatedText ? 1 : 8;
					int paddingWidth = rotatedText ? 8 : 1;

					if ( 0 != ( tabBorderSides & System.Windows.Forms.Border3DSide.Left  ) )
						borderWidths.Left = borderWidth;
					if ( 0 != ( tabBorderSides & System.Windows.Forms.Border3DSide.Right ) )
						borderWidths.Right = borderWidth;
					if ( 0 != ( tabBorderSides & System.Windows.Forms.Border3DSide.Top    ) )
						borderWidths.Top = paddingWidth;
					if ( 0 != ( tabBorderSides & System.Windows.Forms.Border3DSide.Bottom ) )
						borderWidths.Bottom = paddingWidth;

					return borderWidths;
				}				
				case TabStyle.Wizard:
					// 6/15/05 BR04457
					// Rewrote the wizard-style tabs to take advantage of the default tab element drawing  
					// and added ability to customize images this style.
					// 
					UIElementBorderWidths ret = new UIElementBorderWidths( );
					
					switch ( this.TabOrientationResolved )
					{
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							int left = 1, right = 1;
							ret.Right = right;
							ret.Left = left;
							ret.Bottom = 5;
							break;
						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
							int top = 1, bottom = 1;
							ret.Bottom = bottom;
							ret.Top = top;
							ret.Left = 5;
							break;
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							top = 1;
							bottom = 1;
							ret.Bottom = bottom;
							ret.Top = top;
							ret.Right = 5;
							break;
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:
						default:
							left = 1;
							right = 1;
							ret.Right = right;
							ret.Left = left;
							ret.Top = 5;
							break;
					}
					
					return ret;
				case TabStyle.PropertyPage2003:
				{
					UIElementBorderWidths ret3 = new UIElementBorderWidths( );
					int siz = (int)TabUtilities.CalculatePropertyPage2003TabWidth( this.cachedTabRowHeight ) + 2;
					switch ( this.TabOrientationResolved )
					{
						case TabOrientation.TopRight:
							ret3.Top 	 = 2;
							ret3.Left	 = 3;
							ret3.Right  = siz;
							break;
						case TabOrientation.BottomLeft:
							ret3.Bottom  = 2;
							ret3.Right	 = 3;
							ret3.Left  = siz;
							break;
						case TabOrientation.BottomRight:
							ret3.Bottom  = 2;
							ret3.Left	 = 3;
							ret3.Right  = siz;
							break;
						case TabOrientation.LeftTop:
							ret3.Left	 = 2;
							ret3.Bottom  = 3;
							ret3.Top	 = siz;
							break;
						case TabOrientation.LeftBottom:
							ret3.Left	 = 2;
							ret3.Top	 = 3;
							ret3.Bottom  = siz;
							break;
						case TabOrientation.RightTop:
							ret3.Right	 = 2;
							ret3.Bottom  = 3;
							ret3.Top	 = siz;
							break;
						case TabOrientation.RightBottom:
							ret3.Right	 = 2;
							ret3.Top	 = 3;
							ret3.Bottom  = siz;
							break;
						case TabOrientation.TopLeft:
						default:
							ret3.Top	 = 2;
							ret3.Right	 = 3;
							ret3.Left  = siz;
							break;
					}

					return ret3;
				}
				case TabStyle.VS2005:
				{
					UIElementBorderWidths ret4 = new UIElementBorderWidths( );
					switch ( this.TabOrientationResolved )
					{
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							int left2 = 2, right2 = 2;
							ret4.Right = right2;
							ret4.Left = left2;
							ret4.Bottom = 3;
							break;
						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
							int top2 = 2, bottom2 = 2;
							ret4.Bottom = bottom2;
							ret4.Top = top2;
							ret4.Left = 3;
							break;
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							top2 = 2;
							bottom2 = 2;
							ret4.Bottom = bottom2;
							ret4.Top = top2;
							ret4.Right = 3;
							break;
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:
						default:
							left2 = 2;
							right2 = 2;
							ret4.Right = right2;
							ret4.Left = left2;
							ret4.Top = 3;
							break;
					}
					return ret4;
				}				
			}

			// We need to calculate the widths below. So just set the border style
			// to corresponding border style when getting BaseBorderStyle.
			// 
			UIElementBorderStyle border = this.BaseBorderStyle;

			return DrawUtility.CalculateBorderWidths( border, this.TabBorderSides );
        }

		#endregion // CalculateTabBorderWidths
        
        // 7/9/03 - Optimizations
		// Added CalculateTabMetrics method.
		//
		#region CalculateTabMetrics

		private void CalculateTabMetrics( ITabItem tab, bool vertical,
			System.Drawing.Size imageSize, System.Drawing.Graphics g, System.Drawing.Size buttonSize )
		{
			if ( null == tab || ! tab.Visible )
				return;

			TabItemMetrics tabMetrics = GetTabItemMetrics( tab );

			if ( tabMetrics.TabRowNumber != 1 )
				tabMetrics.TabRowNumber = 1;

			// 8/7/07 - 7.3 Performance
			// Cache the fixed width
			tabMetrics.FixedWidth = tab.FixedWidth;

			// 6/9/07 - 7.3 Performance
			// Added cachedIsFixedSize and cachedFixedSize.
			// 
			if ( tabMetrics.FixedWidth < 1 && this.cachedIsFixedSize )
				tabMetrics.FixedWidth = this.cachedFixedSize.Width;

			// 8/7/07 - 7.3 Performance
			// Use the cached fixed width now
			if ( tabMetrics.FixedWidth > 0 )
			{
				if ( vertical )
					tabMetrics.OriginalDisplaySize = new Size( this.cachedTabRowHeight, tabMetrics.FixedWidth );
				else
					tabMetrics.OriginalDisplaySize = new Size( tabMetrics.FixedWidth, this.cachedTabRowHeight );

				tabMetrics.TotalSize = tabMetrics.OriginalDisplaySize;
				tabMetrics.DisplaySize = tabMetrics.OriginalDisplaySize;

				return;
			}

            // 6/15/05 BR04457
            // Rewrote the wizard-style tabs to take advantage of the default tab element drawing  
            // and added ability to customize images this style.
            // In addition fix a bug in the tab metrics calculation algorithm where the metrics
            // were not getting cleared when a tab item's resolved appearance changed.
            //
            if ( tabMetrics.metricsVersion == metricsVersion
                && tabMetrics.HasImage != DefaultableBoolean.Default && tabMetrics.HasText != DefaultableBoolean.Default )
            {
				tabMetrics.TotalSize = tabMetrics.OriginalDisplaySize;
				tabMetrics.DisplaySize = tabMetrics.OriginalDisplaySize;
				return;
            }

			// Get the appearance for the tab.
            // 6/9/04 - PropePropertyPageDotNet2003 and XP style tabs
            // Added Image(Horizontal|Vertical)Align appearance properties. These are separate 
            // from the FontHorizontal/VerticalAlign in the appearance because the tab image is not 
            // rotated where as the tab text is.
			//
			AppearanceData appearance = new AppearanceData( );
            AppearancePropFlags requiredProps = AppearancePropFlags.TextHAlign 
                | AppearancePropFlags.TextVAlign 
                | AppearancePropFlags.ImageHAlign 
                | AppearancePropFlags.ImageVAlign
                | AppearancePropFlags.Image;
			tab.ResolveAppearance( TabState.Normal,	ref appearance,	ref requiredProps  );

			// Store the alignment in the metrics object so we don't have to query from
			// the appearance object every time.
            //
            tabMetrics.ImageHAlign = appearance.ImageHAlign;
            tabMetrics.ImageVAlign = appearance.ImageVAlign;
            tabMetrics.TextHAlign = appearance.TextHAlign;
            tabMetrics.TextVAlign = appearance.TextVAlign;

            bool isVerticalText = this.IsVerticalText;
            bool isRotatedText = this.IsRotatedText;

            // 1/13/05 BR01812 - PropertyPage2003 and RotateOnly style tabs
            //
            TranslateAlignment( ref tabMetrics.TextHAlign, ref tabMetrics.TextVAlign, isVerticalText, isRotatedText );
            TranslateAlignment( ref tabMetrics.ImageHAlign, ref tabMetrics.ImageVAlign, isVerticalText, isRotatedText );

            // Set the image size.
			tabMetrics.ImageSize = tab.ImageSize;
            
            // 6/9/04 - PropePropertyPageDotNet2003 and XP style tabs
            // Store the HasImage in a DefaultableBoolean field instead.
            //
			tabMetrics.HasImage = tabMetrics.ImageSize.IsEmpty ? DefaultableBoolean.False : DefaultableBoolean.True;

			if ( DefaultableBoolean.True == tabMetrics.HasImage)
			{
				// Image resizing support
                switch ( this.tabProvider.ScaleImages )
				{
					case ScaleImage.Always:
				        tabMetrics.ImageSize = imageSize;
				        break;
					case ScaleImage.DownOnly:
						if (imageSize.Width < tabMetrics.ImageSize.Width ||
						    imageSize.Height < tabMetrics.ImageSize.Height)
						{
						    tabMetrics.ImageSize = imageSize;
						}
						break;
				}
			}

            // 3/21/07 BR20993
			// Added the if statement that caches text and text size in the metrics object 
			// and recalculates the text size only if the text changes.
			// 
			if ( tabMetrics.metricsVersion != metricsVersion || DefaultableBoolean.Default == tabMetrics.HasText )
            {
			    string tabText = tab.Text;
			    tabMetrics.HasText = ( null == tabText || 0 == tabText.Length ) ? DefaultableBoolean.False : DefaultableBoolean.True;

			    // Store the text's size in the metrics object. Recalculate it when the metrics
			    // need to be recalculated because the settings that affect the text's size such 
			    // as the tab text might have changed.
			    // 
			    if ( null != tabText && tabText.Length > 0 ) 
			    {
				    if ( null != g )
				    {
					    tabMetrics.TextSize = ImageAndTextUIElement.CalculateTextSize( tabText,
						    // 8/11/05 BR05521
						    // Now that we read the shortcut prefix processing setting from
						    // the greater tab provider, we need to get it off that instead
						    // of TabManager.
						    // 
						    tabProvider.HotkeyPrefix,
						    // 6/4/04 
						    // Added isVerticalText argument above.
						    // 
						    isVerticalText, g, this.MetricsFont, ref appearance, // 6/11/03 UWT32 - TabCaption requirement 
						    null, false, this.cachedDrawStringFlags | ( isRotatedText ? GdiDrawStringFlags.RotatedText : GdiDrawStringFlags.None ) );
				    }
				    else
				    {
					    tabMetrics.TextSize = new Size( 100, this.MetricsFont.Height );
					    if ( isVerticalText )
					    {
						    int width = tabMetrics.TextSize.Width;
						    tabMetrics.TextSize.Width = tabMetrics.TextSize.Height;
						    tabMetrics.TextSize.Height = width;
					    }
                        if ( isRotatedText )
                        {
                            int i = tabMetrics.TextSize.Width;
                            tabMetrics.TextSize.Width = tabMetrics.TextSize.Height;
                            tabMetrics.TextSize.Height = i;
                        }
				    }
                
				    // Make room for the correct margins
				    //
				    if ( isVerticalText )
				    {
					    tabMetrics.TextSize.Height += 2;
					}
				    else
				    {
					    tabMetrics.TextSize.Width += 2;
				    }
			    }				
            }

			if ( DefaultableBoolean.False == tabMetrics.HasText )
			{
				tabMetrics.TextSize = Size.Empty;
			}
            
			ContentAlignment alignment = AppearanceData.ContentAlignmentFromHVAlign( tabMetrics.ImageHAlign, tabMetrics.ImageVAlign );

			// 12/27/04
			// We need to plug in close and context help buttons into the out tab at this level.
			//
			if ( ! buttonSize.IsEmpty )
			{
				Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility closeBtnVis = this.GetCloseButtonVisibilityResolved( tab );
				if ( Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Never == closeBtnVis )
					buttonSize = Size.Empty;
			}
			
            // 6/9/04 - PropePropertyPageDotNet2003 and XP style tabs
            // Based on the style use the appropriate method to calculate the size.
            //
            Size tabSize;
            if ( TabStyle.StateButtons == StyleResolved )
                tabSize = this.GetTabButtonSize( null, tabMetrics.ImageSize, tabMetrics.TextSize, alignment, buttonSize );
            else
                tabSize = this.GetTabItemSize( null, tabMetrics.ImageSize, tabMetrics.TextSize, alignment, buttonSize );
            
            // 9/24/03 - Check for the MaxTabWidth
            int maxTabWidth = tabProvider.MaxTabWidth;
			if ( 0 != maxTabWidth )
			{
				if ( ! vertical && tabSize.Width > maxTabWidth )
					tabSize.Width = maxTabWidth;
				else if ( vertical && tabSize.Height > maxTabWidth )
					tabSize.Height = maxTabWidth;
			}

            // 9/24/03 - Check for the MinTabWidth
			// 12/1/05 - Optimizatons
			// Use the cached MinTabWidthResolved property instead of MinTabWidth.
			// 
			int minTabWidth = this.MinTabWidthResolved;
			if ( !vertical && tabSize.Width < minTabWidth )
				tabSize.Width = minTabWidth;
			else if ( vertical && tabSize.Height < minTabWidth )
				tabSize.Height = minTabWidth;

            // 6/9/07 BR24635
            // If the tab height is being fixed then set the tab size taking that into account.
			// 
			if ( this.cachedFixedSize.Height > 0 )
            {
                if ( vertical )
                    tabSize.Width = this.cachedFixedSize.Height;
                else
                    tabSize.Height = this.cachedFixedSize.Height;
            }

			tabMetrics.TotalSize = tabSize;						
			tabMetrics.OriginalDisplaySize = tabSize;			
			tabMetrics.DisplaySize = tabSize;

            // 6/15/05 BR04457
            // Rewrote the wizard-style tabs to take advantage of the default tab element drawing  
            // and added ability to customize images this style.
            // In addition fix a bug in the tab metrics calculation algorithm where the metrics
            // were not getting cleared when a tab item's resolved appearance changed.
            //
            tabMetrics.metricsVersion = metricsVersion;
        }

		#endregion // CalculateTabMetrics

		#region DisposeTabListMenuItems

		private void DisposeTabListMenuItems( bool imagesOnly )
		{
			if ( null != this.tabListContextMenu )
			{
				for ( int i = this.tabListContextMenu.MenuItems.Count - 1; i >= 0; i-- )
				{
					MenuItem mi = this.tabListContextMenu.MenuItems[i];

					// 4/18/05 BR03520
					// Changed the way menu items are added to the tab list menu. Use
					// Infragistics.Win.WelviLia.IGMenuItem class which allows for tab objects
					// to be stored in the Tag property.
					//
					Infragistics.Win.WelviLia.IGMenuItem igmi = mi as Infragistics.Win.WelviLia.IGMenuItem;
					if ( null != igmi && igmi.Tag is ITabItem )
						igmi.Image = null;

					if ( ! imagesOnly )
					{
						mi.Click -= TabListContextMenuClickEventHandler;
						this.tabListContextMenu.MenuItems.RemoveAt( i );
						mi.Dispose( );
					}
				}

				if ( null != this.tabListMenuItemImages )
				{
					foreach ( Image img in tabListMenuItemImages.Values )
						img.Dispose( );
					
					this.tabListMenuItemImages.Clear( );
				}
			}
		}

		#endregion // DisposeTabListMenuItems

        // 7/8/03 UWT22
		// Added GetFirstVisibleTabOnNextPage and GetFirstVisibleTabOnPreviousPage methods.
		//

		#region GetFirstVisibleTabOnNextPage

		private ITabItem GetFirstVisibleTabOnNextPage( ITabItem startingTab )
		{
			ITabItem ret;

			if ( this.IsMultiRowTabStyle )
			{
				ret = startingTab;
				int n = this.VisibleTabRowCount;
				while ( null != ret && n > 0 )
				{
					ret = this.GetFirstTabOnNextRow( ret );
					n--;
				}
			}
			else
			{
				Size areaSize = GetTabArea( );		
				ret = startingTab;

				bool vertical = this.IsVerticalTab;
				int interTabSpacing = this.InterTabSpacingResolved;
				int n = 0;

				while ( null != ret )
				{
					TabItemMetrics metrics = GetTabItemMetrics( ret );

					if ( vertical )
					{
						areaSize.Height -= metrics.DisplaySize.Height;
						if ( areaSize.Height <= 0 && n > 0 )
							break;

						areaSize.Height -= interTabSpacing;
					}
					else
					{
						areaSize.Width -= metrics.DisplaySize.Width;
						if ( areaSize.Width <= 0 && n > 0 )
							break;

						areaSize.Width -= interTabSpacing;
					}

					n++;
					ret = this.GetNextVisibleTabItem( ret );
				}
			}

			return ret;
		}

		#endregion // GetFirstVisibleTabOnNextPage

		#region GetFirstVisibleTabOnPreviousPage

		private ITabItem GetFirstVisibleTabOnPreviousPage( ITabItem startingTab )
		{
			ITabItem ret;

			if ( this.IsMultiRowTabStyle )
			{
				ret = startingTab;
				int n = this.VisibleTabRowCount;
				while ( null != ret && n > 0 )
				{
					ret = this.GetFirstTabOnPreviousRow( ret );
					n--;
				}
			}
			else
			{
				Size areaSize = GetTabArea( );
				ret = this.GetPreviousVisibleTabItem( startingTab );
				bool vertical = this.IsVerticalTab;
				int interTabSpacing = this.InterTabSpacingResolved;

				TabItemMetrics metrics = null == ret ? null : GetTabItemMetrics( ret );
				TabItemMetrics previousMetrics;
				while ( null != ret && null != metrics )
				{
					ITabItem previousTab = this.GetPreviousVisibleTabItem( ret );
					previousMetrics = null == previousTab ? null : GetTabItemMetrics( previousTab );

					if ( vertical )
					{
						areaSize.Height -= metrics.DisplaySize.Height;
						if ( null == previousMetrics || areaSize.Height <= previousMetrics.DisplaySize.Height )
							break;
						
						areaSize.Height -= interTabSpacing;
					}
					else
					{
						areaSize.Width -= metrics.DisplaySize.Width;
						if ( null == previousMetrics || areaSize.Width <= previousMetrics.DisplaySize.Width )
							break;

						areaSize.Width -= interTabSpacing;
					}

					metrics = previousMetrics;
					ret = previousTab;
				}
			}

			return ret;
		}

		#endregion // GetFirstVisibleTabOnPreviousPage

        // 7/9/03 UWT22
		// Added GetLastTabItemInView method.
		//

		#region GetLastTabItemInView

		private ITabItem GetLastTabItemInView( bool excludePartiallyInView )
		{
			Size areaSize = GetTabArea( );
			int interTabSpacing = this.InterTabSpacingResolved;
			bool vertical = this.IsVerticalTab;
			bool multiRow = this.IsMultiRowTabStyle;
			int maxRows = multiRow ? this.TabProvider.MaxVisibleTabRows : 1;
			int tabRowNumber = this.GetTabItemRowNumber( this.FirstDisplayedTabItem );
			int currentRowNumber = 1;
			int visibleOffset = 0;
			ITabItem lastTabItem = null;

			for ( int i = null == this.FirstDisplayedTabItem ? 0 : this.FirstDisplayedTabItem.Index; i < this.tabProvider.Tabs.Count; i++ )
			{
				ITabItem tab = this.tabProvider.Tabs[i] as ITabItem;
				if ( tab.Visible )
				{
					TabItemMetrics metrics = GetTabItemMetrics( tab );

					if ( multiRow && metrics.TabRowNumber != tabRowNumber )
					{
						if ( currentRowNumber >= maxRows )
							break;

						tabRowNumber++;
						currentRowNumber++;
						visibleOffset = 0;
					}

					// If the tab doesn't fit in the view and we are supposed
					// to exclue tabs that are partially in view, then break.
					//
					if ( excludePartiallyInView && ! multiRow 
						&& ( ( ! vertical && areaSize.Width < visibleOffset + metrics.DisplaySize.Width )
						|| ( vertical && areaSize.Height < visibleOffset + metrics.DisplaySize.Height ) ) )
						break;

					lastTabItem = tab;

					if ( ! multiRow )
					{
						if ( vertical )
							visibleOffset += metrics.DisplaySize.Height;					
						else
							visibleOffset += metrics.DisplaySize.Width;

						if ( ( ! vertical && areaSize.Width <= visibleOffset )
							|| ( vertical && areaSize.Height <= visibleOffset ) )
							break;

						visibleOffset += interTabSpacing;
					}
				}
			}

			return lastTabItem;
		}

		#endregion // GetLastTabItemInView

        // 7/9/03 UWT37 UWT20
		// Added GetRowArea method.
		//
		private Rectangle GetRowArea( )
		{
			// Return empty rectangle if the tab group element hasn't been crated yet.
			if ( null == this.tabGroupUIElement )
				return Rectangle.Empty;

			bool rectInitiated = false;
			Rectangle deviceUnits = Rectangle.Empty;
			foreach ( Object child in this.tabGroupUIElement.ChildElements )
			{
				if ( child is TabRowUIElement )
				{
					Rectangle childRect = ((UIElement)child).Rect;
					if ( ! rectInitiated )					
					{
						rectInitiated = true;
						deviceUnits = childRect;
					}
					else
						deviceUnits = Rectangle.Union( deviceUnits, childRect );
				}
			}

			return deviceUnits;
		}

        // 7/10/03 UWT27
		// Added GetScrollType method.
		//
		#region GetScrollType

		private ScrollType GetScrollType( System.Windows.Forms.ScrollButton direction, SpinButtonTypes spinButtonType )
		{
			switch ( spinButtonType )
			{
				case SpinButtonTypes.FirstOrLast:
					return this.IsScrollBackButton( direction ) ? ScrollType.First : ScrollType.Last;
				default:
				case SpinButtonTypes.NextOrPreviousItem:
					return this.IsScrollBackButton( direction ) ? ScrollType.Previous : ScrollType.Next;
				case SpinButtonTypes.NextOrPreviousPage:
				case SpinButtonTypes.PreviousPage:
				case SpinButtonTypes.NextPage:
					return this.IsScrollBackButton( direction ) ? ScrollType.PreviousPage : ScrollType.NextPage;
			}
		}

		#endregion // GetScrollType

		#region GetTextSize
		
		private Size GetTextSize( string text, Font font, Graphics g )
		{
			StringFormat stringformat = new StringFormat( StringFormatFlags.NoWrap );
            // 6/4/04 
			// Need to support going vertical because of the property page style tabs which
			// use the default tab drawing code and then draw the text on top of that
			// themselves without drawing it on the screen.
			//
			if ( this.IsVerticalText )
				stringformat.FormatFlags |= StringFormatFlags.DirectionVertical;

            // 8/11/05 BR05521
            // Now that we read the shortcut prefix processing setting from
            // the greater tab provider, we need to get it off that instead
            // of TabManager.
            // 
            stringformat.HotkeyPrefix = this.tabProvider.HotkeyPrefix;

            return this.GetTextSize( text, font, g, stringformat );
		}

		private Size GetTextSize( string text, Font font, Graphics g, StringFormat stringformat )
		{
			// Validate arguments
			//
			if ( null == text || null == g || null == stringformat )
				throw new ArgumentNullException( );

			return Size.Ceiling( DrawUtility.MeasureString( g, text, font, PointF.Empty, stringformat,
				this.cachedDrawStringFlags | ( this.IsRotatedText ? GdiDrawStringFlags.RotatedText : GdiDrawStringFlags.None ) ) );
		}
		#endregion GetTextSize

        // 7/9/03 - Optimizations
        // Added GetTabItemMetrics method. Many of the code was using the Tag property
        // of the tab item to access the TabItemMetrics object and did null checks.
        // We can do it right here so we don't have to write code all over the place.
        //
        #region GetTabItemMetrics

        private TabItemMetrics GetTabItemMetrics( ITabItem tab )
		{
  			TabItemMetrics metrics = tab.Tag as TabItemMetrics;
			if ( null == metrics )
			{
				metrics = new TabItemMetrics( );
				tab.Tag = metrics;
			}

			// 6/15/05 BR04457
            // Rewrote the wizard-style tabs to take advantage of the default tab element drawing  
            // and added ability to customize images this style.
            // In addition fix a bug in the tab metrics calculation algorithm where the metrics
            // were not getting cleared when a tab item's resolved appearance changed.
            //
            if ( ! this.inVerifyMetrics )
                this.VerifyMetrics( );

			return metrics;
		}

		#endregion // GetTabItemMetrics

		#region GetTabItemSize

		private Size GetTabItemSize( ITabItem tab, Size imgSize, Size textSize, ContentAlignment alignment, Size buttonSize )
		{
			// get the desired size for the image and text based on the alignment
			//
            // 7/9/03 - Optimizations
            // Instead of calculating borders all over the places, cache them at one place
            // in a member variable and calculate once and use it.
		    // 
            Size desiredSize = ImageAndTextUIElement.CalculateImageAndTextSize( imgSize, textSize,
                Size.Empty, Size.Empty, Size.Empty, false,
                UIElementBorderStyle.None, this.TabBorderSides, alignment );

            this.AddButtonSizeAndTabPadding( ref desiredSize, buttonSize );

			return this.AddTabBorders( tab, desiredSize, this.cachedBorderWidths );
		}

		#endregion GetTabItemSize

		#region GetTabArea

		private Size GetTabArea( )
		{
			this.VerifyMetrics( );

			return this.cachedAvailableTabAreaSize;
		}

		#endregion // GetTabArea

        // 6/9/04 - PropePropertyPageDotNet2003 and XP style tabs
		// Added GetTabButtonSize element.
		//

		#region GetTabButtonSize

		private Size GetTabButtonSize( ITabItem tab, Size imgSize, Size textSize, ContentAlignment alignment, Size buttonSize )
		{
			UIElementBorderWidths borderWidths = this.cachedBorderWidths;

			Size desiredSize = ImageAndTextUIElement.CalculateButtonImageAndTextSize(
                imgSize, textSize, Size.Empty, 
                Size.Empty, Size.Empty, false, 
                UIElementButtonStyle.Borderless, UIElementButtonType.Toggle, this.TabBorderSides, alignment );

			this.AddButtonSizeAndTabPadding( ref desiredSize, buttonSize );

			return this.AddTabBorders( tab, desiredSize, borderWidths );
		}

		#endregion // GetTabButtonSize

        // 3/21/07 BR20586
        // Returns the offset of the tab among the visible tabs.
        // 
        #region GetTabItemVisibleOffset

        private int GetTabItemVisibleOffset( ITabItem tab )
        {
			// 6/9/07 - 7.3 Performance
			// Added call to VerifyMetrics.
			// 
			this.VerifyMetrics( );

            if ( null == tab || ! tab.Visible )
                return -1;

            int i = tab.Index;
            int ret = i;

            // If the cachedVisibleTabCount is the same as cachedTabCount, then
            // all the tabs are visible so return the index.
            //
            if ( this.cachedVisibleTabCount == this.cachedTabCount )
                return ret;

            // If it's teh last tab, then just return the visible tab counnt - 1
            // as that will be the one before the last in the visible offsets.
            //
            if ( i == this.cachedTabCount )
                return this.cachedVisibleTabCount - 1;

            // For every invisible tab before it, we need to decrement one.
            //
            IList tabs = this.tabProvider.Tabs;
            ITabItem currentTab = null;
            for ( int j = 0; j <= i; j++ )
            {
                currentTab = tabs[j] as ITabItem;
                if ( null == currentTab || ! currentTab.Visible )
                    ret--;
            }

            return ret;
        }

        #endregion // GetTabItemVisibleOffset

        // 7/25/03 UWT26 & UWT885
		// Added InitializeFirstDisplayedTabItem method.
		//

		#region InitializeFirstDisplayedTabItem

		private bool InitializeFirstDisplayedTabItem( ITabItem tab, ScrollType scrollType, int scrollIncrement, bool fireScrollEvents )
		{
			ITabItem oldFirstDisplayedTabItem = this.firstDisplayedTabItem;

			try
			{
				if ( this.IsMultiRowTabStyle )
				{
					int rowNumber = this.GetTabItemRowNumber( tab );

                    // 8/21/03 UWT946
                    // For some reason an extra tab row was being scrolled into view when
                    // scrolling vertically. That's due to getting the first visible tab
                    // on a row which is out of view. Fix that by adjusting the row
                    // offset to a lower value if necessary.
                    //
					MultiRowSelectionStyle multiRowSelectionStyle = this.MultiRowSelectionStyleResolved;
					switch ( multiRowSelectionStyle )
					{
						case MultiRowSelectionStyle.ScrollRowWrap:
						case MultiRowSelectionStyle.ScrollRowSquish:
							break;
						default:
							if ( rowNumber + this.cachedTabRowsVisible - 1 > this.cachedTabRowsTotal )
								rowNumber = this.cachedTabRowsTotal + 1 - this.cachedTabRowsVisible;
							break;
					}

					tab = this.GetFirstVisibleTabOnRow( rowNumber );
				}
				else
				{
					Size areaSize = this.GetTabArea( );
					
					int interTabSpacing = this.InterTabSpacingResolved;
          
					bool vertical = this.IsVerticalTab;
					int visibleArea;
					if ( vertical )
						visibleArea = areaSize.Height;
					else
						visibleArea = areaSize.Width;
          
					// 7/30/03
					// Go forward if there is room.
					//
					for ( int i = tab.Index; i < tabProvider.Tabs.Count; i++ )
					{
						ITabItem currentTab = tabProvider.Tabs[i] as ITabItem;
						if ( currentTab.Visible )
						{
							TabItemMetrics metrics = GetTabItemMetrics( currentTab );
						
							if ( vertical )
								visibleArea -= metrics.DisplaySize.Height;
							else
								visibleArea -= metrics.DisplaySize.Width;

							// 8/11/03
							// If there is no room left, then break. Otherwise you always scroll
							// as far forward as possible.
							//
							if ( visibleArea <= 0 )
								break;

							visibleArea -= interTabSpacing;
						}
					}

					// If there is still room, go back in hopes of finding tabs that
					// fit in the remaining space.
					// 
					if ( visibleArea > 0 )
					{
						// Go back from tab index - 1.
						//
						for ( int i = tab.Index - 1; i >= 0; i-- )
						{
							ITabItem currentTab = tabProvider.Tabs[i] as ITabItem;
							if ( currentTab.Visible )
							{							
								TabItemMetrics metrics = GetTabItemMetrics( currentTab );

								int diff;
								if ( vertical )
									diff = metrics.DisplaySize.Height;
								else
									diff = metrics.DisplaySize.Width;

								if ( diff > visibleArea )
									break;

								diff += interTabSpacing;

								tab = currentTab;
								visibleArea -= diff;
							}
						}
					}
				}

                // 10/9/05 BR06793
                // If the new tab is the same as the firstDisplayedTabItem then we need
                // not scroll.
                //
                if ( tab == this.firstDisplayedTabItem )
                    return false;

				// 7/30/03 UWT26
				// Fire the BeforeScroll to allow the user to cancel the scrolling.
				//
				if ( fireScrollEvents )
					if ( null != this.TabScrolling )
					{
						TabScrollingEventArgs e = new TabScrollingEventArgs( scrollType, scrollIncrement );
						this.TabScrolling( this, e );

						
						if ( e.Cancel )
							return false;
					}


				// 8/7/03
				// If we have scroll buttons, then firstdisplayedtab index affects the dirty
				// state so only do the re-dirty if the old stasy was different.
				//
				bool oldVisibleEqual = this.firstDisplayedTabItem == this.FirstVisibleTabItem;

				this.firstDisplayedTabItem = tab;

				if ( DefaultableBoolean.False == this.AreScrollButtonsRequired )
				{
					Size availableSize = this.GetTabArea();
				
					if ( (cachedRequiredTabAreaSize.Height <= availableSize.Height &&
						cachedRequiredTabAreaSize.Width <= availableSize.Width)
						|| TabLayoutStyle.SingleRowJustified == this.TabProvider.TabLayoutStyle )
					{
                        // 5/5/06 BR12184
                        // If the firstVisibleTabItem is now the firstDisplayedTabItem or no longer is,
                        // then we need to mark it as dirty so the the tab button height gets updated since
                        // with the new settings we go from the tab buttons showing up to getting hidden.
                        // 
                        bool newVisibleEqual = this.firstDisplayedTabItem == this.FirstVisibleTabItem;
                        if ( oldVisibleEqual != newVisibleEqual )
                            this.Dirty( true, true, false );
					}
				}

				if ( null != tab )
					this.firstDisplayedTabItemIndex = tab.Index;
				else
					this.firstDisplayedTabItemIndex = -1;

				if ( null != this.tabGroupUIElement )
					this.tabGroupUIElement.DirtyChildElements( ! this.tabGroupUIElement.IsDrawing );

				if ( fireScrollEvents )
					if ( null != this.TabScrolled )
						this.TabScrolled( this, new TabScrolledEventArgs( scrollType, scrollIncrement ) );
			}
			finally
			{
				if ( oldFirstDisplayedTabItem != this.firstDisplayedTabItem )
					this.InitializeScrollBar( );
			}

			return true;
		}

		#endregion // InitializeFirstDisplayedTabItem

        // 8/20/03 UWT22
		// Moved InitializeScrollBar method from two of the derived classes to here.
		//
		#region InitializeScrollBar

		private void InitializeScrollBar( )
		{
            // 8/21/03 UWT559
			// The scrollbar only needs to be initialized if we have a thumb scroll button
			// (such as in a spin button).
			//                
			if ( ( this.ScrollButtonTypesResolved & ScrollButtonTypes.Thumb ) == 0 )
                return;

			if ( null == this.scrollBarInfo )
				return;

			if ( this.inInitializeScrollBar )
				return;

			this.inInitializeScrollBar = true;

            // 6/9/07 BR24099
			// Moved the first block of code here inside of this try block.
			// 
			try
			{
				// 3/4/04
				// We need to verify the metrics in here first because its possible
				// for the InitializeFirstDisplayedTabItem to get called before the
				// metrics are clculated.
				//
				VerifyMetrics( );

				ITabItem firstTab = this.FirstDisplayedTabItem;

				if ( this.cachedVisibleTabCount == 0 || this.TabRowCount == 0 || null == firstTab
					|| this.tabProvider.VisibleTabsCount == 0 
					|| ( this.cachedTabRowsVisible == this.cachedTabRowsTotal && this.IsMultiRowTabStyle ) )
				{
					this.scrollBarInfo.Initialize( 0, 0, 1, 1 );
				}
				else
				{
					int start = 0;
					int end = 0;
					int currentPos = 0;
					int largeChange = 1;
                    
					bool multiRow = this.IsMultiRowTabStyle;
					if ( multiRow )
					{
						start = 1;
                        
						MultiRowSelectionStyle multiRowSelectionStyle = this.MultiRowSelectionStyleResolved;
						switch ( multiRowSelectionStyle )
						{
							case MultiRowSelectionStyle.ScrollRowWrap:
							case MultiRowSelectionStyle.ScrollRowSquish:
								end = this.TabRowCount;
								break;
							default:
								// 7/14/05 BR05180 - Scroll to Tab Functionality
								// Don't show a gap when scrolling to the end in multi-row mode.
								//
								end = this.TabRowCount - this.VisibleTabRowCount + 1;
								break;
						}
                        
						currentPos = Math.Max(1, this.GetTabItemRowNumber( firstTab ) );
                        
						largeChange = this.VisibleTabRowCount;

					}
					else
					{
						ITabItem lastTab = this.LastVisibleTabItem;

						if ( null != lastTab )
						{
                            // 3/21/07 BR20586
                            // Use GetTabItemVisibleOffset because it takes into
                            // account the invisible tabs that are infornt of the lastTab.
                            //
							lastTab = this.GetLastTabThatCanFit( lastTab.Index, false );
							int endOffset = this.GetTabItemVisibleOffset( lastTab );
							end = endOffset;

							largeChange = 3;
							currentPos = this.GetTabItemVisibleOffset( firstTab );
						}
					}

					if ( InvertScrollBarValues )
					{
						int tmp = start;
						start = -end;
						end = -tmp;
						currentPos *= -1;
					}

					this.scrollBarInfo.Initialize( start, end, 1, largeChange );
					this.scrollBarInfo.Value = currentPos;
				}
			}
			finally
			{
				this.inInitializeScrollBar = false;
			}

			bool vertical = this.IsVerticalTab;
			if ( this.IsMultiRowTabStyle )
				vertical = !vertical;

            // 7/30/03
			// Apply the orientation and button style based on the orientation.
			//
			this.scrollBarInfo.Orientation = ( vertical ? Orientation.Vertical : Orientation.Horizontal );
			this.scrollBarInfo.ButtonStyle = ScrollThumbButtonStyle;
		}
		 
		#endregion // InitializeScrollBar

        // 7/8/03 - TabManager Optimizations
		// Added IsScrollBackButton method.
		//
		#region IsScrollBackButton

		private bool IsScrollBackButton( System.Windows.Forms.ScrollButton direction )
		{
			switch ( this.TabOrientationResolved )
			{
				case TabOrientation.TopRight:
					return System.Windows.Forms.ScrollButton.Right == direction || System.Windows.Forms.ScrollButton.Down == direction;
				case TabOrientation.BottomLeft:
					return System.Windows.Forms.ScrollButton.Left == direction || System.Windows.Forms.ScrollButton.Up == direction;
				case TabOrientation.BottomRight:
					return System.Windows.Forms.ScrollButton.Right == direction || System.Windows.Forms.ScrollButton.Up == direction;
				case TabOrientation.LeftTop:
					return System.Windows.Forms.ScrollButton.Right == direction || System.Windows.Forms.ScrollButton.Up == direction;
				case TabOrientation.LeftBottom:
					return System.Windows.Forms.ScrollButton.Right == direction || System.Windows.Forms.ScrollButton.Down == direction;
				case TabOrientation.RightTop:
					return System.Windows.Forms.ScrollButton.Left == direction || System.Windows.Forms.ScrollButton.Up == direction;
				case TabOrientation.RightBottom:
					return System.Windows.Forms.ScrollButton.Left == direction || System.Windows.Forms.ScrollButton.Down == direction;
				default:
				case TabOrientation.TopLeft:
					return System.Windows.Forms.ScrollButton.Left == direction || System.Windows.Forms.ScrollButton.Down == direction;
			}
		}

		#endregion // IsScrollBackButton

        // 7/8/03 UWT22
		// Added IsTabItemInView method.
		//
		#region IsTabItemInView

		private bool IsTabItemInView( ITabItem tab, bool excludePartiallyInView )
		{
			if ( null == tab )
				return false;

			if ( ! tab.Visible )
				return false;

			if ( tab == this.FirstDisplayedTabItem )
				return true;

			Size areaSize = GetTabArea( );
			int interTabSpacing = this.InterTabSpacingResolved;
			bool vertical = this.IsVerticalTab;
			bool multiRow = this.IsMultiRowTabStyle;
			int maxRows = multiRow ? this.cachedTabRowsVisible : 1;
			int tabRowNumber = this.GetTabItemRowNumber( this.FirstDisplayedTabItem );
			int currentRowNumber = 1;
			int visibleOffset = 0;
			int startIndex = null == this.FirstDisplayedTabItem ? 0 : this.FirstDisplayedTabItem.Index;

			int tabItemCount = this.tabProvider.Tabs.Count;
			int tabItemskipCount = tabItemCount;
			if ( multiRow && MultiRowSelectionStyle.ScrollRowWrap == this.MultiRowSelectionStyleResolved )
				tabItemskipCount += startIndex;

			for ( int i = startIndex; i < tabItemskipCount; i++ )
			{
				ITabItem currentTab = tabProvider.Tabs[i % tabItemCount] as ITabItem;
				if ( currentTab.Visible )
				{

					TabItemMetrics metrics = GetTabItemMetrics( currentTab );

					if ( multiRow && metrics.TabRowNumber != tabRowNumber )
					{
						if ( currentRowNumber >= maxRows )
							return false;
						
						// Row numbers wrap around from the last row to the first.
						// 
						if ( tabRowNumber == this.TabRowCount )
							tabRowNumber = 1;
						else
							tabRowNumber += 1;

						currentRowNumber++;
						visibleOffset = 0;
					}

					// If the tab doesn't fit in the view and we are supposed
					// to exclue tabs that are partially in view, then break.
					//
					if ( excludePartiallyInView && ! multiRow 
						&& ( ( ! vertical && areaSize.Width < visibleOffset + metrics.DisplaySize.Width )
						|| ( vertical && areaSize.Height < visibleOffset + metrics.DisplaySize.Height ) ) )
						break;

					if ( currentTab == tab )					
						return true;
                        					

					if ( ! multiRow )
					{
						if ( vertical )
							visibleOffset += metrics.DisplaySize.Height;					
						else
							visibleOffset += metrics.DisplaySize.Width;

						if ( ( ! vertical && areaSize.Width <= visibleOffset )
							|| ( vertical && areaSize.Height <= visibleOffset ) )
							break;

						visibleOffset += interTabSpacing;
					}
				}
			}

			return false;
		}

		#endregion IsTabItemInView

    }
}
