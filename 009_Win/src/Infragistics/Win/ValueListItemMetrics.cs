using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	internal class ValueListItemMetrics
	{
        internal static readonly Size imagePadding = new Size( 0, 1 );

        /// <summary>
		/// Assuming the capital letter W is the widest character in the font, this string will produce
		/// a measurement width that is expected to be wider than most strings.
		/// </summary>
		internal const string genericHeightMeasurementString = "Wj";

		// when we measure the string we need to tack on some additional space.
		// this doesn't seem to get correctly calculated by the new GDI DrawString
		// calls that we're now using.
		internal const int textMeasurementErrorCorrection = 2;

		private ValueList valueList;
		private Hashtable valueListItemSizeCache;

		private Control cachedValueListOwnerControl;
		private EmbeddableElementDisplayStyle lastCachedDisplayStyle;
		private FontData lastOwnerFontData;

		public ValueListItemMetrics( ValueList valueList )
		{
			if ( valueList == null )
				throw new ArgumentNullException( "valueList" );

			this.valueList = valueList;

			IValueListOwner owner = this.valueList.Owner;
			if ( owner != null && owner.Control != null )
			{
				// hook the owner's control's font changed event
				this.HookFontChanged( owner.Control, true );
			}
		}

		private void HookFontChanged( Control control, bool hook )
		{
			if ( control == null )
				return;

			if ( hook )
				control.FontChanged += new EventHandler( this.OnValueListOwnerControlFontChanged );
			else
				control.FontChanged -= new EventHandler( this.OnValueListOwnerControlFontChanged );
		}

        #region OnValueListItemsCollectionContentsChanged

        internal void OnValueListItemsCollectionContentsChanged( object sender, ValueListChangedEventArgs e )
		{
			ValueListChangeType msg = e.ChangeType;
            switch ( msg )
            {
                case ValueListChangeType.ItemAdded:
                case ValueListChangeType.ItemRemoved:
                    this.DirtyCachedValueListItemSize( e.ValueListItem );
                    break;

                default:

                    this.InitializeValueListItemsSizeCache( true );

                    if ( this.valueList.HasDropDownControlBeenCreated && this.valueList.DropDown.IsDroppedDown )
                        this.valueList.DropDown.DoCloseUp();

                    break;
            }

			// Added an isdropped down check since HasDropDownControlBeenCreated
			// will be true even after the list is dropped down and closed up,
            // since we need the scrollmanager.
			//
			if ( this.valueList.HasDropDownControlBeenCreated && this.valueList.DropDown.IsDroppedDown )
				this.valueList.DropDown.UIElement.DirtyChildElements();
		}

		#endregion //OnValueListItemsCollectionContentsChanged

		#region OnValueListOwnerControlFontChanged

		/// <summary>
		/// Event handler for Font change events for the ValueListOwner.
		/// Reinitializes the itemsize cache
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void OnValueListOwnerControlFontChanged( object sender, EventArgs e )
		{
			// font may have changed on the vl's owner control
			this.InitializeValueListItemsSizeCache( false );
		}

		#endregion //OnValueListOwnerControlFontChanged

		#region OnValueListPropertyChanged

		internal void OnValueListPropertyChanged( PropChangeInfo propChangeInfo )
		{
			ValueListItem valueListItem = propChangeInfo.FindSource( typeof( ValueListItem ) ) as ValueListItem;
			ValueList vList = propChangeInfo.FindSource( typeof( ValueList ) ) as ValueList;

			// is is a valuelistitem property change?
			if ( valueListItem != null )
			{
				// DisplayText, AppearanceData, or DataValue may have changed, dirty cached size
				bool dataValueChanged   = ( propChangeInfo.FindPropId( ValueListPropIds.DataValue ) != null );
				bool displayTextChanged = ( propChangeInfo.FindPropId( ValueListPropIds.DisplayText ) != null );
				bool fontChanged        = ( propChangeInfo.FindPropId( AppearancePropIds.FontData ) != null );

				if ( fontChanged || displayTextChanged || dataValueChanged )
				{
					this.DirtyCachedValueListItemSize( valueListItem );
				}
			}

			// it is a valuelist property change?
			else if ( vList != null )
			{
				// Fontdata or DisplayStyle changed, refresh the metrics
				bool fontDataChanged       = ( propChangeInfo.FindPropId( AppearancePropIds.FontData ) != null );
				bool displayStyleChanged   = ( propChangeInfo.FindPropId( ValueListPropIds.DisplayStyle ) != null );

				if ( fontDataChanged || displayStyleChanged )
				{
					// we have to refresh since the resolved owner font may have changed
					this.InitializeValueListItemsSizeCache( false );
				}
			}
		}

		#endregion //OnValueListPropertyChanged  

		#region InitializeValueListItemsSizeCache

		internal void InitializeValueListItemsSizeCache( bool rebuild )
		{

			ValueListItemsCollection coll = this.valueList.ValueListItems;

			Hashtable hashkeys = this.valueListItemSizeCache == null ? this.ValueListItemsSizeCache : this.valueListItemSizeCache;

			if ( rebuild )
			{
				// clear the hashtable
				hashkeys.Clear();
			}

			int count = coll.Count;
			for ( int i = 0; i < count; i ++ )
			{
				ValueListItem listItem = coll[i];
				if ( !rebuild && hashkeys.Contains( listItem ) )
				{
					// if we aren't rebuilding, set any sizes already in 
					// the hash to empty we are basically just filling the
					// hash table with null entries at this point
					hashkeys[ listItem ] = Size.Empty;
				}
				else
				{
					hashkeys.Add( listItem, Size.Empty );
				}
			}
			
			if ( this.valueList.HasDropDownControlBeenCreated )
				this.valueList.DropDown.ScrollManager.IsDirty = true;

		}

		#endregion //InitializeValueListItemsSizeCache

		#region DirtyCachedValueListItemSize

		private void DirtyCachedValueListItemSize( ValueListItem item )
		{
			if ( item != null )
			{
				ValueListItemsCollection vlItemsColl	= this.valueList.ValueListItems;
				Hashtable hash							= this.ValueListItemsSizeCache;

				bool bBelongsInThisCollection		    = item.ValueListItemsCollection != null && item.ValueListItemsCollection == vlItemsColl;
				bool bTableContains					    = hash.Contains( item );

				// item doesnt belong in this collection
				if ( !bBelongsInThisCollection && bTableContains )
				{
					hash.Remove( item );
				}
				// item belongs to this collection but its not in the cache, add as dirty
				else if ( bBelongsInThisCollection && !bTableContains )
				{
					hash.Add( item, Size.Empty );
				}
					// otherwise set its size to dirty
				else if ( bBelongsInThisCollection && bTableContains )
				{
					// not checking drawmode != ODV since this function would not have
					// been hooked up to the propChangeNotifications otherwise
					hash[item] = Size.Empty;
				}
			}

			if ( this.valueList.HasDropDownControlBeenCreated )
				this.valueList.DropDown.ScrollManager.IsDirty = true;
		}

		#endregion // DirtyCachedValueListItemSize

		#region GetItemSize

		public Size GetItemSize( ValueListItem valueListItem )
		{
			// Any routines that call this method after the list items were modified
			// should use the other overload and pass in the index of the value list
			// item starting from which the change was made.
			//
			return this.GetItemSize( valueListItem, 0 );
		}

		// The start index is where the search for the index of the value list item
		// begins when the measure event arguments are created.
		//
		internal Size GetItemSize( ValueListItem valueListItem, int startIndex )
		{
			IValueListOwner owner  = this.valueList.Owner;
			Control controlOwner  = owner != null ? owner.Control : null;
			
			if ( null == controlOwner )
				return Size.Empty;

			bool fontChanged = false;

			// we need to check for ownerFont changes since this won't set notifications
			if ( this.valueListItemSizeCache != null )
			{
				fontChanged = false;
				Font ownerFont = controlOwner.Font ;
				AppearancePropFlags propFlagToFind = AppearancePropFlags.FontData;
				AppearanceData appearance = ValueList.GetResolvedAppearance( null, this.valueList, propFlagToFind );
				FontData valueListFontData = appearance.HasFontData ? appearance.FontData : null;

				// check if the font has changed
				if ( this.lastOwnerFontData == null )
				{
                    this.lastOwnerFontData = valueListFontData != null ? valueListFontData : FontData.FromFont( ownerFont );
				}
				else
				{
					if ( valueListFontData != null )
					{
						// first merge the ownerFont (if propsnotset then fontdata has
						// the properties of the ownerFont) with the vlFontData
						valueListFontData.MergeFont( ownerFont, false );

						// determine if there are desired propert differences between fontData's
						fontChanged = !this.lastOwnerFontData.IsSameFont( valueListFontData );
					}
					else
					{
						// determine if ownerfont has changed
						fontChanged = !this.lastOwnerFontData.IsSameAs( ownerFont );
					}

					// set either the last datavalue to the fontdata's merged with ownerfont, or
					// just the ownerFont
					if ( valueListFontData != null )
						this.lastOwnerFontData = valueListFontData;
					else
						this.lastOwnerFontData.MergeFont( ownerFont, true );
				}

				if ( fontChanged )
				{
					// the font changed so dirty all the cached sizes
					this.InitializeValueListItemsSizeCache( false );
				}
			}

			// now act upon cache
			Hashtable itemSizeCache = this.ValueListItemsSizeCache;

			if ( itemSizeCache.Contains( valueListItem ) )
			{
				Size size = (Size)itemSizeCache[valueListItem];

				if ( size.IsEmpty )
				{
					Graphics g = controlOwner.CreateGraphics();

					// reventually holds measured size
					Size measuredSize = Size.Empty;

					AppearanceData resolvedAppearance = ValueList.GetResolvedAppearance( valueListItem, this.valueList, 
                        AppearancePropFlags.FontName | AppearancePropFlags.Image | AppearancePropFlags.FontBold | 
                        AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | 
                        AppearancePropFlags.FontSize );

					Font fontNeedsDelete = null;

                    // There is no need to get the text size if we will be dispalying the picture instead.
                    if (this.valueList.DisplayStyle != ValueListDisplayStyle.Picture)
                    {
                        // for the text portion we need to use the fonts
                        Font font = null;
                        if (null != owner)
                            font = controlOwner == null ? Control.DefaultFont : controlOwner.Font;

                        if (resolvedAppearance.HasFontData)
                        {
                            fontNeedsDelete = resolvedAppearance.CreateFont(font);

                            if (null != fontNeedsDelete)
                                font = fontNeedsDelete;
                        }

                        string itemString = valueListItem.DisplayString;

                        // If there is no string then just measure 
                        // some generic string..
                        //
                        if (itemString.Length == 0)
                            itemString = genericHeightMeasurementString;

                        try
                        {
                            // For the measurement we need to store the result as 
                            // doubles and convert to int using Math.Ceiling
                            //
                            measuredSize = Size.Ceiling(DrawUtility.MeasureString(g, itemString, font,
                                DrawUtility.GetGdiDrawStringFlags(this.valueList.Owner)));

                            measuredSize.Width += textMeasurementErrorCorrection;
                        }

                        catch
                        {
                            // If we have a mismatch in the font or the container of the font then
                            // we'll get an exception. We'll catch the exception instead of looking at
                            // the type of font from each from the beginning.
                        }
                    }

					// for the picture portion we just have to figure out how to size the picture of the control
					// calc the picture size, and add it to the width if the picture is displayed
                    if ( valueList.DisplayPicture )
					{
						Image imageToDraw = resolvedAppearance.GetImage( owner.ImageList );
						Size pictureSize = Size.Empty;
						if ( imageToDraw != null )
						{
                            pictureSize = this.GetImageSize(measuredSize.Height, imageToDraw.Size);
						}

						// The padding is not all inclusive so add it instead of subtracting from the picture size.
						//
						pictureSize.Height += imagePadding.Height * 2;

						measuredSize.Width += pictureSize.Width;

						measuredSize.Height =  Math.Max( measuredSize.Height, pictureSize.Height );
					}

					// account for item borders
					UIElementBorderStyle borderStyle = valueListItem.BorderStyle;
					Border3DSide borderSides = ValueListItem.BorderSides;
					UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );

					measuredSize.Width += borders.Left + borders.Right;
					measuredSize.Height += borders.Top + borders.Bottom;

					this.AdjustSizeForCheckBox( ref measuredSize );

					int height = valueList.ItemHeight;

					// Just use the specified height when it is greater than zero
					// otherwise use the measured height.
					//
					if ( height > 0 )
						measuredSize.Height = height;

					// We don't really need this at this point, but we need to when we create 
					// the event args if we are a custom draw cell.. in any case, this way we
					// will have it right in the MeasureValueList event
					//
					int index = valueList.ValueListItems.IndexOf( valueListItem, startIndex );

					MeasureItemEventArgs e = new MeasureItemEventArgs( g, index, measuredSize.Height );
					e.ItemWidth = measuredSize.Width;

					MeasureValueListItemEventArgs itemArgs = new MeasureValueListItemEventArgs( e, valueListItem,
						resolvedAppearance );
					valueList.FireMeasureValueListItem( itemArgs );

					if ( !itemArgs.DoDefaultMeasuring )
					{
						// we grab measured size since it may have been changed
						// in our event
						measuredSize = new Size( itemArgs.MeasureItemEventArgs.ItemWidth, itemArgs.MeasureItemEventArgs.ItemHeight );
					}

					// Dispose of the font data.
					//
					if ( null != fontNeedsDelete )
						fontNeedsDelete.Dispose();

					// we need to free this object handle
					if ( g != null )
						g.Dispose();

					size = measuredSize;
					itemSizeCache[valueListItem] = size;
				}
				return size;
			}

			// we shouldn't get here since the itemsizehashtable should have
			// all the valuelistitems
			return Size.Empty;
			
		}

		#endregion //GetItemSize

		#region GetImageSize

		public Size GetImageSize( int itemHeight, Size imageSize )
		{
			Size scaledImageSize = imageSize;

			// bail out if there's no scaling
			if ( ScaleImage.Never == valueList.ScaleItemImage )
				return scaledImageSize;

			// we calc the scale based on the height - we don't want the image
			// scaled to smaller than the current height
			if ( itemHeight > 2 )
			{
				if ( ( scaledImageSize.Height > ( itemHeight - 2 ) ) || ( ScaleImage.Always == valueList.ScaleItemImage ) )
				{
					scaledImageSize.Width  = (int)( scaledImageSize.Width  * ( (double)( itemHeight - 2 ) / (double)scaledImageSize.Height ) );
					scaledImageSize.Height = ( itemHeight - 2 );
				}
			}

			return scaledImageSize;
		}	
				
		#endregion //GetImageSize
      
        #region GetItemHeightInfo

        internal void GetItemHeightInfo( out bool fixedHeight, out int itemHeight )
        {
            fixedHeight = false;
            itemHeight = 0;

            ValueListItemsCollection items = valueList.ValueListItems;
            int count = items.Count;
            if ( count == 0 )
            {
                fixedHeight = true;
                return;
            }

            // get the height of the first item
            Size size = this.GetItemSize( items[0] );
            int height = size.Height;

            for ( int i = 1; i < count; i++ )
            {
                ValueListItem item = items[i];
                Size itemSize = this.GetItemSize( item, i );
                int itemHeight2 = itemSize.Height;

                if ( itemHeight2 != height )
                    return;
            }

            fixedHeight = true;
            itemHeight = height;
        }

        #endregion //GetItemHeightInfo       

		#region GetBorderSize

		/// <summary>
		/// Returns the <see cref="Size"/> width and height of the ValueListDropDown's border relative to position 0,0
		/// of the ValueListDropDown
		/// </summary>
		/// <param name="control">ValueListDropDown control to calculate border size for </param>
		/// <returns>Size of the ValueListDropDown's border in pixels </returns>
		public static Size GetBorderSize( ValueListDropDown control )
		{
			Size borderSize = Size.Empty;
			ValueListDropDownUIElement mainUIElement = ( null != control ) ? control.UIElement : null;

			if ( null != mainUIElement )
			{
				UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( mainUIElement.BorderStyle );

				borderSize.Width = borders.Left + borders.Right;
				borderSize.Height = borders.Top + borders.Bottom;
			}

			return borderSize;	
		}
		#endregion GetBorderSize

		#region GetMruDividerHeight

		/// <summary>
		/// Returns the height of the divider that appears between the MRU items and the main list item.
		/// </summary>
		/// <param name="control">ValueListDropDown control to return the divider height from </param>
		/// <returns>Height of the divider between MRU and other list items</returns>
		public static int GetMruDividerHeight( ValueListDropDown control )
		{
			// don't bother with an arguement for pixel height of divider right now
			int mruSeparatorHeight = 0;

			// no control or no mrus?
			if ( null == control || !control.HasMRUItems )
				return mruSeparatorHeight;

			mruSeparatorHeight = 5;
			return mruSeparatorHeight;
		}
		#endregion GetMruDividerHeight

		#region GetItemAreaSize
		/// <summary>
		/// Returns size of the area used to draw the ValueListDropDown's  calculated from the actual
		/// client rectangle size.
		/// </summary>
		/// <param name="control">ValueListDropDown control to calculate size for </param>
		/// <returns>Size of area in pixels</returns>
		public static Size GetItemAreaSize( ValueListDropDown control )
		{
			Size itemAreaSize = Size.Empty;

			if ( control != null )
			{
				
				itemAreaSize = control.Size;

				// subtract off borders and scrollbars
				Size borderSize  = GetBorderSize( control );
				int scrollHeight = GetMruDividerHeight( control );
				int scrollWidth  = control.ScrollManager.NeedsVerticalScrollbar( itemAreaSize.Height ) ? SystemInformation.VerticalScrollBarWidth : 0;

				itemAreaSize.Width  = itemAreaSize.Width - ( scrollWidth + borderSize.Width );
				itemAreaSize.Height = itemAreaSize.Height - ( borderSize.Height + scrollHeight );
			}

			return itemAreaSize;
		}
		#endregion //GetItemAreaSize

		#region AdjustSizeForCheckBox

		internal void AdjustSizeForCheckBox( ref Size size )
		{
			ValueListDropDown.CheckBoxInfo checkBoxInfo = this.valueList.CheckBoxInfo;

			if ( checkBoxInfo == null )
				return;

			// Only measure when check boxes are shown.
			//
			if ( CheckStyle.None == checkBoxInfo.Style )
				return;
			
			VAlign vAlign = VAlign.Middle;
			HAlign hAlign = HAlign.Left;

			AppearanceData.HVAlignFromContentAlignment( checkBoxInfo.Alignment, out hAlign, out vAlign );

			// a center aligned checkbox is treated as left aligned
			hAlign = HAlign.Center == hAlign ? HAlign.Left : hAlign;

			Margins checkboxMargins = checkBoxInfo.Padding;
			Size checkBoxSize = checkBoxInfo.Size;

			checkBoxSize.Width += checkboxMargins.Width;
			checkBoxSize.Height += checkboxMargins.Height;

			size.Width += checkBoxSize.Width;
			size.Height = Math.Max( size.Height, checkBoxSize.Height );
		}
		#endregion //AdjustSizeForCheckBox

		#region GetCheckBoxRect

		internal Rectangle GetCheckBoxRect( ref Rectangle containingRect )
		{
			ValueListDropDown.CheckBoxInfo checkBoxInfo = this.valueList.CheckBoxInfo;

			if ( checkBoxInfo == null )
				return Rectangle.Empty;

			// Only measure when check boxes are shown.
			//
			if ( CheckStyle.None == checkBoxInfo.Style )
				return Rectangle.Empty;


			Rectangle checkBoxRect  = Rectangle.Empty;
			
			Rectangle checkBoxArea  = Rectangle.Empty;

			Margins checkboxMargins = checkBoxInfo.Padding;
			Size checkBoxSize		= checkBoxInfo.Size;

			// make the size of the checkBoxArea equal to the sum of the margins and the
			// checkbox size
			checkBoxSize.Width  += checkboxMargins.Width;
			checkBoxSize.Height += checkboxMargins.Height;

			checkBoxArea = containingRect;

			VAlign vAlign     = VAlign.Middle;
			HAlign hAlign     = HAlign.Left;

			AppearanceData.HVAlignFromContentAlignment( checkBoxInfo.Alignment, out hAlign, out vAlign );

			hAlign = HAlign.Center == hAlign ? HAlign.Left : hAlign;

			// get the left and top position of the checkbox
			switch ( hAlign )
			{
				case HAlign.Left:
				case HAlign.Center:	
										// set the initial checkboxarea x position
					checkBoxArea.X = containingRect.X;						
				
					containingRect.X += checkBoxSize.Width;
					containingRect.Width -= checkBoxSize.Width;

					break;

				case HAlign.Right:
					checkBoxArea.X = containingRect.Right - checkBoxSize.Width;
					containingRect.Width -= checkBoxSize.Width;
					break;
			}

			switch ( vAlign )
			{
				case VAlign.Top:
					checkBoxArea.Y = containingRect.Y;
					break;

				case VAlign.Middle:
					checkBoxArea.Y += ( containingRect.Height / 2 ) - ( checkBoxSize.Height / 2 );
					break;

				case VAlign.Bottom:
					checkBoxArea.Y = containingRect.Bottom - checkBoxSize.Height;
					break;
			}

			// size the checkbox area
			checkBoxArea.Size = checkBoxSize;
			
			// calc the checkbox rectangle inside its checkbox area
			// rect may get clipped off
			checkBoxRect = checkBoxArea;

			checkBoxRect.Size = checkBoxInfo.Size;

			checkBoxRect.X += checkboxMargins.Left;
			checkBoxRect.Y += checkboxMargins.Top;

			return checkBoxRect;
		}
		#endregion //GetCheckBoxRect

        #region ValueListItemsSizeCache

        public Hashtable ValueListItemsSizeCache
        {
            get
            {
                if ( this.valueListItemSizeCache == null )
                {
                    this.valueListItemSizeCache = new Hashtable( this.valueList.ValueListItems.Count );

                    this.InitializeValueListItemsSizeCache( true );
                }


                bool rebuild = false;

                // we need to check for ownerFont changes and control.Handle changes
                // since this won't set notifications
                IValueListOwner owner = this.valueList.Owner;
                Control  control = owner != null ? owner.Control : null;

                bool controlChanged = this.cachedValueListOwnerControl != control;

                if ( null == this.cachedValueListOwnerControl && null != control )
                {
                    this.cachedValueListOwnerControl = control;
                }

                if ( this.cachedValueListOwnerControl != null && control != null && controlChanged )
                {
                    // unhook the old owner control's font changed event
                    this.HookFontChanged( this.cachedValueListOwnerControl, false );

                    this.cachedValueListOwnerControl = control;

                    // hook the owner's control's font changed event
                    this.HookFontChanged( this.cachedValueListOwnerControl, true );

                    rebuild = true;
                }

                EmbeddableElementDisplayStyle displayStyle = owner == null ? EmbeddableElementDisplayStyle.Default : owner.DisplayStyle;

                if ( this.lastCachedDisplayStyle != displayStyle )
                {
                    rebuild = true;
                    this.lastCachedDisplayStyle = displayStyle;
                }

                if ( rebuild )
                    this.InitializeValueListItemsSizeCache( false );

                return this.valueListItemSizeCache;
            }
        }

        #endregion //ValueListItemsSizeCache
    }
}
