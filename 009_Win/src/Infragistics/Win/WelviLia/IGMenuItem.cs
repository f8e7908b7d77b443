using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

using Infragistics.Win;

using Infragistics.Shared;
using Win = Infragistics.Win;
using Draw = Infragistics.Win.DrawUtility;
using ControlPaint = System.Windows.Forms.ControlPaint;
using Infragistics.Win.WelviLia;


namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// Items used by instances of the IGContextMenu class.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class IGMenuItem : MenuItem
	{
		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="IGMenuItem"/> class.
		/// </summary>
		public IGMenuItem() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IGMenuItem"/> class.
		/// </summary>
		public IGMenuItem( MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text,
			EventHandler onClick, EventHandler onPopup, EventHandler onSelect, MenuItem[] items ) :
			base( mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IGMenuItem"/> class.
		/// </summary>
		public IGMenuItem( string text ) : base( text )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IGMenuItem"/> class.
		/// </summary>
		public IGMenuItem( string text, EventHandler onClick ) 
			: base( text, onClick )
		{
		}	

		/// <summary>
		/// Initializes a new instance of the <see cref="IGMenuItem"/> class.
		/// </summary>
		public IGMenuItem( string text, EventHandler onClick, Shortcut shortcut )
			: base( text, onClick, shortcut )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IGMenuItem"/> class.
		/// </summary>
		public IGMenuItem( string text, MenuItem[] items ) 
			: base( text, items )
		{
		}
		
		#endregion Ctor

		#region StyleResolved

		/// <summary>
		/// Resolves the MenuStyle for a menu item by checking the context menu that 
		/// owns the menu item and determining its style.
		/// </summary>
		protected MenuStyle StyleResolved
		{
			get
			{
				IGContextMenu c = this.GetContextMenu() as IGContextMenu;

				return null != c ? c.StyleResolved : MenuStyle.Standard;
			}
		}

		#endregion //StyleResolved

		#region SeparatorSize

		/// <summary>
		/// Gets the system size of a menu separator between menu items.
		/// </summary>
		protected virtual Size SeparatorSize
		{
			get
			{
				switch ( this.StyleResolved )
				{
					case MenuStyle.Office2000:
						return new Size(2, 10);  //this is just good looking
					case MenuStyle.OfficeXP:
					case MenuStyle.Office2003:
					case MenuStyle.VisualStudio2005:
					case MenuStyle.Office2007:
					case MenuStyle.VisualStudio2008:
						return new Size(2,3);
					case MenuStyle.Standard:
					default:
						return new Size(2, 8);
				}
			}
		}

		#endregion //SeparatorSize

		#region IsSeparator

		/// <summary>
		/// Indicates what kind of swatch to draw for a given menu item, i.e. 
		/// does the menu item act like a regular menu item or a spacer between menu 
		/// items.
		/// </summary>
		protected bool IsSeparator
		{
			get {return (Text == @"-");}
		}

		#endregion //IsSeparator

		#region IsRightToLeft

		/// <summary>
		/// Indicates if the menu item is part of a menu that has right to left orientation.
		/// </summary>
		protected bool IsRightToLeft
		{
			get
			{
				ContextMenu p = GetContextMenu();
				if (p != null)
				{
					if (p.RightToLeft == RightToLeft.Yes)
						return true;
					else
						return false;
				}
				else
				{
					MainMenu m = GetMainMenu();
					if (m!=null && (m.RightToLeft == RightToLeft.Yes) )
						return true;
					else
						return false;
				}
			}
		}

		#endregion //IsRightToLeft

		#region RequiresArrowArea

		/// <summary>
		/// Gets whether the item requires an arrow area in which an arrow indicator
		/// is displayed to indicate that the item has subitems.
		/// </summary>
		protected bool RequiresArrowArea
		{
			get {return (this.MenuItems.Count > 0);}
		}

		#endregion //RequiresArrowArea

		#region ArrowAreaWidth

		/// <summary>
		/// Gets the width of the arrow area of the item.
		/// </summary>
		protected int ArrowAreaWidth
		{
			get {return (RequiresArrowArea ? 16 : 0);}
		}

		#endregion //ArrowAreaWidth

		#region PreTextSpace

		/// <summary>
		/// Gets the amount of free space to provide before the text of the menu item.
		/// </summary>
		protected virtual int PreTextSpace
		{
			get
			{
				MenuStyle examineStyle = StyleResolved;
				switch (examineStyle)
				{
					case MenuStyle.Office2000:
						return 2;
					case MenuStyle.OfficeXP:
					case MenuStyle.Office2003:
					case MenuStyle.VisualStudio2005:
					case MenuStyle.Office2007:
					case MenuStyle.VisualStudio2008:
					case MenuStyle.ScenicRibbon:
						return 8;
					default:
						return 7;
				}
			}
		}

		#endregion //PreTextSpace

		#region ShortcutString

		/// <summary>
		/// Gets the localized string represented by the shortcut assigned 
		/// to this item for display in the item.
		/// </summary>
		protected virtual string ShortcutString
		{
			get {return Utilities.GetLocalizedShortcutString(this.Shortcut);}
		}

		#endregion //ShortcutString

		#region ShowShortcutResolved

		/// <summary>
		/// Indicates whether or not the shortcut key for a given menu item 
		/// should be displayed.
		/// </summary>
		protected virtual bool ShowShortcutResolved
		{
			get
			{
				IGContextMenu igcm = GetContextMenu() as IGContextMenu;
				if (null != igcm && false == igcm.ShowShortcuts)
				{
					return false;
				}

				if (this.ShowShortcut)
				{
					if (this.Shortcut == Shortcut.None)
					{
						return false;
					}
					else
					{
						return true;
					}
				}
				else
				{
					return false;
				}
			}
		}

		#endregion //ShowShortcutResolved

		#region MSColors

		/// <summary>
		/// Microsoft colors that are used for the Office and Visual Studio menu styles
		/// </summary>
		internal MicrosoftColorTable MSColors
		{
			get 
			{
				if (StyleResolved == MenuStyle.Office2003)
					return Office2003ColorTable.Colors;

				if (StyleResolved == MenuStyle.VisualStudio2005)
					return VisualStudio2005ColorTable.Colors;

				if (StyleResolved == MenuStyle.Office2007)
					return Office2007ColorTable.Colors;

				if (StyleResolved == MenuStyle.VisualStudio2008)
					return VisualStudio2008ColorTable.Colors;

				if ( this.StyleResolved == MenuStyle.ScenicRibbon )
					return ScenicRibbonColorTable.Colors;

				return null;
			}
		}

		#endregion //MSColors

		#region ThemesActive

		internal static bool ThemesActive
		{
			get 
			{
				if (XPThemes.ThemesSupported && XPThemes.IsThemeActive)
					return XPThemes.AppControlsThemeThemed;

				return false;
			}
		}

		#endregion //ThemesActive

		#region Image

		private object image;

		/// <summary>
		/// Gets/sets the image that will be displayed in this menu item
		/// </summary>
		public object Image
		{
			get {return image;}
			set {image = value;}
		}

		#endregion //Image

		#region Overridden Methods

		#region OnMeasureItem

		/// <summary>
		/// Processes a <see cref="MeasureItemEventArgs"/> event, which
		/// occurs before the menu is displayed for the first time.
		/// </summary>
		/// <param name="e">An <see cref="MeasureItemEventArgs"/> that contains the event data. This provides the owner-drawn menu with the necessary size information.</param>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem (e);

			Size itemSize = GetItemSize(e);
			e.ItemHeight = itemSize.Height;
			e.ItemWidth = itemSize.Width;
		}

		#endregion //OnMeasureItem	

		#region OnDrawItem

		/// <summary>
		/// Processes a <see cref="DrawItemEventArgs"/> event, which occurs when a visual
		/// aspect of an owner-drawn menu changes.
		/// </summary>
		/// <param name="e">A <see cref="DrawItemEventArgs"/> event that contains the event data. The event data identifies which item you should draw and provides other drawing information.</param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem (e);
			DrawMenuItem(e);
		}

		#endregion //OnDrawItem	

		#region CloneMenu

		/// <summary>
		/// Clones this menu item.
		/// </summary>
		public override MenuItem CloneMenu()
		{
			IGMenuItem copy = new IGMenuItem();
			copy.CloneMenu(this);
			copy.Image = Image;
			copy.Tag   = this.Tag;
			return copy;
		}

		#endregion //CloneMenu	

		#endregion Overridden Methods

		#region Size and Drawing Functions

		#region GetItemSize

		/// <summary>
		/// Gets the size that this item should be during measuring.
		/// </summary>
		protected virtual Size GetItemSize(System.Windows.Forms.MeasureItemEventArgs e)
		{
			MenuStyle style = this.StyleResolved;
			if (IsSeparator)
			{
				return SeparatorSize;
			}
			switch (style)
			{
				case MenuStyle.Standard:
					return GetStandardItemSize(e);
				case MenuStyle.Office2000:
					return Get2000ItemSize(e);
				case MenuStyle.Office2003:
				case MenuStyle.VisualStudio2005:
				case MenuStyle.Office2007:
				case MenuStyle.VisualStudio2008:
				case MenuStyle.ScenicRibbon:
					return Get2003ItemSize ( e );
				default:
					return GetXPItemSize(e);
			}
		}

		#endregion //GetItemSize	

		#region DrawMenuItem

		/// <summary>
		/// Draws the menu item on a popup menu.
		/// </summary>
		protected virtual void DrawMenuItem(DrawItemEventArgs e)
		{
			MenuStyle style = this.StyleResolved;
			switch(style)
			{
				case MenuStyle.Standard:
					DrawStandardItem(e); return;
				case MenuStyle.Office2000:
					Draw2000Item(e); return;
				case MenuStyle.Office2003:
				case MenuStyle.VisualStudio2005:
				case MenuStyle.Office2007:
				case MenuStyle.ScenicRibbon:
					Draw2003Item(e); 
					return;
				case MenuStyle.VisualStudio2008:
					Draw2008Item(e);
					return;
				default:
					DrawXPItem(e);
					return;
			}
		}

		#endregion //DrawMenuItem	

		#region IsBottomItem

		/// <summary>
		/// Determines whether the item at the specified index bounds the bottom of the menu.
		/// </summary>
		/// <param name="index">The index of the item within its parent.</param>
		protected bool IsBottomItem( int index )
		{
			if ( this.Parent == null )
				return false;

			if ( this.Parent.MenuItems.Count - 1 <= index )
				return true;

			MenuItem nextMenuItem = this.Parent.MenuItems[index + 1];

			if ( nextMenuItem.Text == "-" || nextMenuItem.BarBreak || nextMenuItem.Break )
				return true;

			return false;
		}

		#endregion //IsBottomItem

		#region GetStringFormat

		/// <summary>
		/// Gets a string format for use in measuring and drawing the menu item.
		/// </summary>
		/// <param name="selected">Whether the menu item is selected.</param>
		protected System.Drawing.StringFormat GetStringFormat(bool selected)
		{
			bool isRightToLeft = this.IsRightToLeft;
			System.Drawing.StringFormat temp = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.FitBlackBox | System.Drawing.StringFormatFlags.NoWrap);
			if (isRightToLeft)
				temp.FormatFlags |= System.Drawing.StringFormatFlags.DirectionRightToLeft;
			temp.HotkeyPrefix = HotkeyPrefix.Show;
			temp.Alignment = System.Drawing.StringAlignment.Near;
			temp.LineAlignment = System.Drawing.StringAlignment.Center;
			return temp;
		}

		#endregion //GetStringFormat

		#region GetImageSize

		/// <summary>
		/// Gets the size of the image area.
		/// </summary>
		protected System.Drawing.Size GetImageSize()
		{
			System.Drawing.Size imageSize = IGContextMenu.ImageSizeDefault;

			IGContextMenu igcm = GetContextMenu() as IGContextMenu;
			if (null != igcm)
			{
				imageSize = igcm.ImageSize;
			}

			System.Drawing.Size paddingSize = this.ImageAreaPadding;

			if (  imageSize.Height + paddingSize.Height < SystemInformation.MenuFont.Height)
			{
				int square = SystemInformation.MenuFont.Height - paddingSize.Height;
				imageSize = new Size(square, square);
			}

			return imageSize;
		}

		#endregion //GetImageSize

		#region ImageAreaPadding

		/// <summary>
		/// The amount of space to place around the image within its area.
		/// </summary>
		protected virtual Size ImageAreaPadding
		{
			get 
			{
				System.Drawing.Size padding = System.Drawing.Size.Empty;
				switch (this.StyleResolved)
				{
					case MenuStyle.Standard:
					default:
						padding += new System.Drawing.Size(2, 2);
						// The standard item needs extra padding since the image
						// is drawn on top of the selected rectangle.
						padding += new System.Drawing.Size(2, 2);
						break;
					case MenuStyle.Office2000:
						padding += new System.Drawing.Size(2, 2);
						padding += new System.Drawing.Size(1, 1);
						// Office2000 style draws the outer border outside of the checked rectangle- 
						//     therefore we're adding one to the width 
						padding.Width += 1;
						break;
					case MenuStyle.Office2007:
					case MenuStyle.OfficeXP:
					case MenuStyle.Office2003:
					case MenuStyle.VisualStudio2005:
					case MenuStyle.VisualStudio2008:
					case MenuStyle.ScenicRibbon:
						padding += new System.Drawing.Size(2, 2);
						padding += new System.Drawing.Size(2, 2);
						padding.Width += 3;
						break;
				}

				return padding;
			}
		}

		#endregion //ImageAreaPadding

		#region GetImageAreaSize

		/// <summary>
		/// The size of the optional image area, which includes padding.
		/// </summary>
		protected virtual Size GetImageAreaSize()
		{
			System.Drawing.Size imageSize = this.GetImageSize();
			imageSize += this.ImageAreaPadding;
			return imageSize;
		}

		#endregion //GetImageAreaSize

		#region DrawMenuGlyph

		/// <summary>
		/// Draws the glyph (checkbox or radio button) that corresponds based on the 
		/// passed in color.
		/// </summary>
		protected static void DrawMenuGlyph(Graphics g, Rectangle rect, MenuGlyph glyph, Color foreColor)
		{
			Bitmap bmp=null;
			Graphics gg=null;
			Graphics gDest = null;
			Bitmap bmpDest = null;
			ImageAttributes attr = null;
			try
			{
				bmp = new Bitmap(rect.Width, rect.Height, g);
				gg = Graphics.FromImage( bmp );
				// Need a bounding rectangle with a rectangle starting at 0,0
				Rectangle tRect = new Rectangle(0,0, rect.Width, rect.Height);
				ControlPaint.DrawMenuGlyph(gg, tRect, glyph);
				// Create a Bitmap to draw into, create a Graphics object from it
				bmpDest = new Bitmap(rect.Width, rect.Height, g);
				gDest = Graphics.FromImage(bmpDest);
				attr = new ImageAttributes();
				// The map will take any black pixels and turn them into our menu's foreColor
				ColorMap fore = new ColorMap();
				fore.OldColor = Color.Black;
				fore.NewColor = foreColor;
				// It will also take any white pixels and turn them transparent - which is 
				// what we want
				ColorMap trans = new ColorMap();
				trans.OldColor = Color.White;
				trans.NewColor = Color.Transparent;
				attr.SetRemapTable(new ColorMap[] { fore, trans });
				// Draw the original image to our new one applying the ImageAttributes object
				gDest.DrawImage(bmp, tRect, 
					0,0, rect.Width, rect.Height,
					GraphicsUnit.Pixel, attr);
				// Move the rect over by one
				rect.X += 1;
				// Draw the new image in the original Graphics object.
				g.DrawImageUnscaled(bmpDest, rect);
			}
			finally
			{
				// Dispose our Graphics and Bitmap objects
				if (null != bmpDest )
					bmpDest.Dispose();
				if (null != gDest)
					gDest.Dispose();
				if (null != attr)
					attr.Dispose();
				if ( null != bmp )
					bmp.Dispose();
				if ( null != gg )
					gg.Dispose( );
			}
		}

		#endregion //DrawMenuGlyph

		#region GetImage

		/// <summary>
		/// Checks the icon that might be in the image property and returns
		/// the appropriate image
		/// </summary>
		protected virtual object GetImage()
		{
			if (this.image is System.Drawing.Image)
			{
				return this.image;
			}
			if (this.image == null)
			{
				return null;
			}
			IGContextMenu igcm = GetContextMenu() as IGContextMenu;
			if (null != igcm && null != igcm.ImageList)
			{
				return AppearanceData.GetImageFromImageList(this.image, igcm.ImageList);
			}
			return null;
		}

		#endregion //GetImage

		#region DrawText

		/// <summary>
		/// Draws the text and optional shortcut on the item.
		/// </summary>
		protected void DrawText(Graphics g, Color foreColor, Rectangle textRect, StringFormat stringFormat)
		{
			System.Drawing.Font font = SystemInformation.MenuFont;

			RectangleF textLayoutRect = new RectangleF(textRect.X, textRect.Y, textRect.Width, textRect.Height);

			// Go ahead and offset the text rect by a fraction of a pixel.  This works differently depending
			// on how the device context this will draw to is scaled.
			textLayoutRect.Offset(.5f, .5f);

			SolidBrush textBrush = Utilities.CreateSolidBrush(foreColor);

			try
			{
				bool showShortcut = this.ShowShortcutResolved;

				if (showShortcut &&
					this.IsRightToLeft)
				{
					stringFormat.Alignment = StringAlignment.Far;
				}
				else
				{
					stringFormat.Alignment = StringAlignment.Near;
				}

				DrawUtility.DrawString(g, this.Text, font, textBrush, textLayoutRect, stringFormat);

				if (showShortcut)
				{
					string shortcutString = this.ShortcutString;

					if (this.IsRightToLeft)
					{
						stringFormat.Alignment = StringAlignment.Near;
					}
					else
					{
						stringFormat.Alignment = StringAlignment.Far;
					}

					DrawUtility.DrawString(g, shortcutString, font, textBrush, textLayoutRect, stringFormat);
				}
			}
			finally
			{
				if (null != textBrush)
					((IDisposable)textBrush).Dispose();
			}
		}	

		#endregion //DrawText

		#region CreatePen

		private static Pen CreatePen( Pen oldPen, Color color, float width)
		{
			if (null == oldPen)
				return Utilities.CreatePen(color, width);

			oldPen.Color = Utilities.GetNonSystemColor(color);
			oldPen.Width = width;

			return oldPen;
		}

		#endregion //CreatePen

		#region FillRect

		private static void FillRect(Graphics g, Rectangle rect, Color color)
		{
			Brush brush = Utilities.CreateSolidBrush(color);
			g.FillRectangle(brush, rect);
			brush.Dispose();
		}

		#endregion //FillRect

		#endregion //Size and Drawing Functions

		#region DrawDisabledImage

		private static void DrawDisabledImage(Graphics g, Image img, Point destination,  System.Drawing.Size imgSize)
		{
			if (null == img || null == g) 
				return ;

			Image temp = img;
			Image bitmap = null;
			Graphics ig = null;
			try
			{
				if (temp.Size != imgSize  )
				{
					bitmap = new Bitmap (imgSize.Width, imgSize.Height, g);
					ig = Graphics.FromImage(bitmap);
					ig.DrawImage(temp, 
						0, 0, 
						imgSize.Width, 
						imgSize.Height);

					temp = bitmap;
				}

				DrawUtility.DrawImageDisabled(g, temp ,
					destination.X, destination.Y, Color.Transparent);
			}
			finally
			{
				if (null != bitmap)
					bitmap.Dispose();
				if (null != ig)
					ig.Dispose();
			}
		}

		#endregion // DrawDisabledImage

		#region CopyImageHelper

		private static Image CopyImageHelper(Image original, Size imageSize, bool makeTransparent)
		{
			Image returnValue = DrawUtility.CopyImage(original, null, imageSize);

			if (makeTransparent	&&	returnValue is Bitmap)
			{
				try 
				{
					((Bitmap)returnValue).MakeTransparent();
				}
				catch
				{
				}	
			}

			return returnValue;
		}

		#endregion //CopyImageHelper

		#region Office XP Item Drawing

		#region DrawXPItem

		private void DrawXPItem (DrawItemEventArgs e)
		{
			bool isBottomItem = this.IsBottomItem( e.Index );

			Rectangle itemRect = e.Bounds;

			bool separator = this.IsSeparator;

			bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			Infragistics.Win.WelviLia.IGContextMenu igMenu = 
				this.GetContextMenu() as Infragistics.Win.WelviLia.IGContextMenu;

			if ( !this.Enabled &&
				(null != igMenu && igMenu.HighlightDisableItemsResolved == Infragistics.Win.DefaultableBoolean.False ))
			{
				isSelected = false;
			}

			FillRect(e.Graphics, itemRect, Infragistics.Shared.XPItemColor.MenuDroppedBackColor);
			itemRect.Size -= new Size(1,1);

			if ( ! isBottomItem)
			{
				itemRect.Height -= 1;
			}

			Size imageSize = GetImageSize();
			Size imageAreaSize = GetImageAreaSize();

			Rectangle logicalItemRect = e.Bounds;
			imageAreaSize.Height = logicalItemRect.Height;

			// Initialize to null since if this is not reassigned, Dispose call below would 
			// fail.
			Pen pen = null;

			// Repaint the item leaving enough room at the left for the image swatch
			//
			FillRect( e.Graphics, new Rectangle( itemRect.Location, imageAreaSize ), Infragistics.Shared.XPItemColor.MenuIconArea );
			itemRect.Width -= 2;
			itemRect.X += 1;

			// At first only draw padding around the selected item
			if ( ! separator && isSelected)
			{
				// Fill the background with the highlight color
				FillRect( e.Graphics, itemRect, Infragistics.Shared.XPItemColor.HighlightMouseOver );

				pen = CreatePen( pen, Infragistics.Shared.XPItemColor.HighlightBorder, 1.0f );
				e.Graphics.DrawRectangle( pen, itemRect );
			}

			// first let's see if we are drawing a separator
			//
			if ( separator )
			{									 
				int rightSideOfMarginSpace = this.PreTextSpace + imageAreaSize.Width;
				itemRect.X += rightSideOfMarginSpace;							  
				itemRect.Width -= rightSideOfMarginSpace;

				itemRect.Y += 1;					

				Point start = itemRect.Location;
				Point end = start;
				end.X += itemRect.Width;

				pen = CreatePen( pen, Infragistics.Shared.XPItemColor.ToolSeparator, 1.0f );
				e.Graphics.DrawLine(pen, start, end);
			}
			else
			{
				Point topCorner = itemRect.Location;

				// First draw the the selected rectangle if there is a checkbox
				// this may take overide the highlighted rectangle
				//
				if ( this.Checked )
				{
					Rectangle selRect = new Rectangle(topCorner.X + 1, topCorner.Y + 1, 
						imageSize.Width + 3, imageSize.Height + 3);

					// fill the rectangle OR an extra gray basic area and
					// paint the border by checking if we are selecting.
					if ( isSelected )
					{
						FillRect(e.Graphics, selRect, Infragistics.Shared.XPItemColor.HighlightMouseDown);
					}

					pen = CreatePen( pen, Infragistics.Shared.XPItemColor.HighlightBorder, 1.0f );
					e.Graphics.DrawRectangle(pen, selRect);
				}

				// Paint the icon area (leave a 1 pixel border at top/left) on the selected
				// rectangle, this will matter depending on which style we're seeing. This
				// image will be drawn within the last call to guarantee visible image
				itemRect.Inflate(-1, -1);

				// Draw the image
				Image image = this.GetImage() as Image;

				Rectangle imageRect = new Rectangle(topCorner.X + 3, topCorner.Y + 3, imageSize.Width, imageSize.Height);
				if ( null != image )
				{
					Image temp = image;

					// An img can only be used one time in each call of DrawImage - have to copy it
					Image copy = null;
					try
					{
						if (temp is Bitmap)
						{
							// We need to use a copy of the same bitmap for painting the 
							// menu item otherwise dispose problems occurr
							copy = CopyImageHelper(temp, imageSize, true);
							temp = copy;
						}
						if ( isSelected )
						{
							DrawDisabledImage(e.Graphics, temp, new Point(imageRect.X + 1, imageRect.Y + 1), imageSize);
							e.Graphics.DrawImage( temp, imageRect.X - 1, imageRect.Y - 1, imageSize.Width, imageSize.Height); // Use an offset ImageRect
						}
						else
						{
							if ( this.Enabled )
								e.Graphics.DrawImage( temp, imageRect.X, imageRect.Y, imageSize.Width, imageSize.Height );
							else
								DrawDisabledImage(e.Graphics, temp, new Point(itemRect.X + 2, itemRect.Y + 2), imageSize);
						}
					}
					finally
					{
						if (null != copy)
							copy.Dispose();
					}
				}
				// Draw a checkmark if appropriate
				else
				{
					if ( this.Checked )
					{
						MenuGlyph glyph = RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark;
						Color glyphColor = SystemColors.MenuText;

						DrawMenuGlyph(e.Graphics, imageRect, glyph, glyphColor);
					}
				}

				itemRect.Width -= imageAreaSize.Width;
				itemRect.X += imageAreaSize.Width;

				// Remove the arrow area from the text rect
				itemRect.Width -= this.ArrowAreaWidth;

				Color textColor;

				if ( ! this.Enabled )
				{
					textColor = SystemColors.GrayText;
				}
				else
				{
					textColor = isSelected ? SystemColors.MenuText : SystemColors.WindowText;
				}

				StringFormat stringFormat = GetStringFormat(isSelected);
				try
				{
					this.DrawText(e.Graphics, textColor, itemRect, stringFormat);
				}
				finally
				{
					if (null != stringFormat)
						((IDisposable)stringFormat).Dispose();
				}
			}

			if (null != pen)
				pen.Dispose();
		}

		#endregion //DrawXPItem

		#region GetXPItemSize

		private Size GetXPItemSize(MeasureItemEventArgs e)
		{
			if (IsSeparator)
			{
				return this.SeparatorSize;
			}

			bool isBottomItem = this.IsBottomItem( e.Index );
			//
			// Get a wrapper that represents the size of the image area.
			// This area is consistent in size for all members in the popup.
			//
			Size imageAreaSize = GetImageAreaSize();

			Font menuFont = SystemInformation.MenuFont;
			//
			// Prepare a StringFormat object to measure the item text
			//
			System.Drawing.StringFormat stringFormat = this.GetStringFormat(false);

			// Measure the item text with the item font/StringFormat object
			// Round the size calculated upwards to odd values so no such artifacts appear
			Size sz1 = Size.Ceiling(DrawUtility.MeasureString(e.Graphics, this.Text, menuFont, new PointF(0,0), stringFormat));

			if (this.ShowShortcutResolved)
			{
				// Get the string format for measuring the shortuct text
				string s = this.ShortcutString;

				Size sz2 = Size.Ceiling(Draw.MeasureString( e.Graphics, s, menuFont, new PointF(0,0), stringFormat));

				// Add it to the size of the item text
				sz1.Width += sz2.Width + 3; //add a little extra padding
				sz1.Height = Math.Max(sz1.Height, sz2.Height);
			}

			int width = imageAreaSize.Width + this.PreTextSpace + sz1.Width + ArrowAreaWidth;

			int height = Math.Max(imageAreaSize.Height, sz1.Height);

			Size itemSize = new Size(width, height);

			itemSize += new Size(2, 2);
			itemSize.Width += 2;

			//other wise in 1 instance we would see a thick white line at the bottom of the item
			do 
			{
				if ( isBottomItem )
					break;

				(itemSize.Height)++;
			}while ( false );

			if (null != stringFormat)
				stringFormat.Dispose();

			return itemSize;
		}

		#endregion //GetXPItemSize	

		#endregion Office XP Item Drawing

		#region Office 2003 Item Drawing

		#region Draw2003Item

		private void Draw2003Item (DrawItemEventArgs e)
		{
			bool isBottomItem = this.IsBottomItem( e.Index );

			Rectangle itemRect = e.Bounds;

			bool separator = this.IsSeparator;

			bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			Infragistics.Win.WelviLia.IGContextMenu igMenu = 
				this.GetContextMenu() as Infragistics.Win.WelviLia.IGContextMenu;

			if (!this.Enabled &&
				(null != igMenu && igMenu.HighlightDisableItemsResolved == Infragistics.Win.DefaultableBoolean.False))
			{
				isSelected = false;
			}

			FillRect(e.Graphics, itemRect, this.MSColors.MenuDroppedBackColor);
			itemRect.Size -= new Size(1,1);

			if ( ! isBottomItem)
			{
				itemRect.Height -= 1;
			}

			Size imageSize = GetImageSize();
			Size imageAreaSize = GetImageAreaSize();

			Rectangle logicalItemRect = e.Bounds;
			imageAreaSize.Height = logicalItemRect.Height;

			// Initialize to null since if this is not reassigned, Dispose call below would 
			// fail.
			Pen pen = null;

			// Repaint the item leaving enough room at the left for the image swatch
			//
			Rectangle imageRect = new Rectangle( itemRect.Location, imageAreaSize );
			LinearGradientBrush imageBrush = new LinearGradientBrush(imageRect, this.MSColors.MenuIconAreaGradientLight, this.MSColors.MenuIconAreaGradientDark, LinearGradientMode.Horizontal);
			try 
			{
				if (StyleResolved == MenuStyle.VisualStudio2005 && ThemesActive)
				{
					Blend b = new Blend();
					float[] value = new float[] { 0.0F, 0.1F, 0.35F, 1.0F, 1.0F };
					float[] positions = new float[]{0.0F, 0.5F, 0.6F, 0.95F, 1.0F};

					b.Factors = value;
					b.Positions = positions;
					imageBrush.Blend = b;
				}

				e.Graphics.FillRectangle(imageBrush, imageRect);
			}
			finally
			{
				if (null != imageBrush)
					imageBrush.Dispose();
			}

			itemRect.Width -= 2;

			itemRect.X += 1;

			// At first only draw padding around the selected item
			if ( ! separator && isSelected)
			{
				MenuStyle style = StyleResolved;
				if (style == MenuStyle.Office2007 ||
					style == MenuStyle.ScenicRibbon )
				{
					float divisionRatio = 0.5f;

					LinearGradientBrush dropdownBackgroundBrush = 
						new LinearGradientBrush(itemRect, 
						Office2007ColorTable.Colors.ButtonHighlightGradientDark, 
						Office2007ColorTable.Colors.ButtonHighlightGradientLight, 
						LinearGradientMode.Vertical);

					Blend blend = new Blend(3);
					blend.Positions = new float[] { 0.0F, divisionRatio, 1.0F };
					blend.Factors = new float[] { 0.0F, 0.0F, 1.0F };
					dropdownBackgroundBrush.Blend = blend;

					e.Graphics.FillRectangle(dropdownBackgroundBrush, itemRect);

					// Make new rect from top to division ratio
					Rectangle shine = itemRect;
					int newHeight = (int)((float)shine.Height * divisionRatio);
					shine.Height = newHeight;

					int topAlpha = 240;  // out of 255
					int bottomAlpha = 50;  // out of 255
					Color topColor = Color.FromArgb(topAlpha, Color.White);
					Color bottomColor = Color.FromArgb(bottomAlpha, Color.White);

					LinearGradientBrush shineBrush = 
						new LinearGradientBrush(shine, topColor, bottomColor, LinearGradientMode.Vertical);

					e.Graphics.FillRectangle(shineBrush, shine);

					dropdownBackgroundBrush.Dispose();
					shineBrush.Dispose();

					DrawUtility.DrawOffice2007RibbonButtonBorders(e.Graphics, itemRect, itemRect, Corners.None,
						Office2007ColorTable.Colors.ButtonHighlightBorderGradientDark,
						Office2007ColorTable.Colors.ButtonHighlightBorderGradientLight,
						Office2007ColorTable.Colors.ButtonHighlightBorderInner);
				} 
				else
				{
					FillRect(e.Graphics, itemRect, MSColors.HighlightPopupMenuItem);
					pen = CreatePen( pen, MSColors.ToolBorder, 1.0f );
					e.Graphics.DrawRectangle(pen, itemRect);
				}
			}

			// first let's see if we are drawing a separator
			//
			if ( separator )
			{									 
				int rightSideOfMarginSpace = this.PreTextSpace + imageAreaSize.Width;
				itemRect.X += rightSideOfMarginSpace;							  
				itemRect.Width -= rightSideOfMarginSpace;

				itemRect.Y += 1;

				Point start = itemRect.Location;
				Point end = start;
				end.X += itemRect.Width;

				pen = CreatePen( pen, MSColors.SeparatorDark, 1.0f );
				e.Graphics.DrawLine(pen, start, end);
			}
			else
			{
				Point topCorner = itemRect.Location;

				// First draw the the selected rectangle if there is a checkbox
				// this may take overide the highlighted rectangle
				//
				if (this.Checked)
				{
					Rectangle selRect = new Rectangle(topCorner.X + 1, topCorner.Y + 1, 
						imageSize.Width + 3, imageSize.Height + 3);

					// fill the rectangle OR an extra gray basic area and
					// paint the border by checking if we are selecting.
					if (this.Enabled) 
					{
						MenuStyle themeResolvedMenuStyle = this.StyleResolved;
						if (isSelected && 
							themeResolvedMenuStyle != MenuStyle.Office2007  && 
							themeResolvedMenuStyle != MenuStyle.ScenicRibbon ) 
						{
							FillRect(e.Graphics, selRect, MSColors.HighlightPressedGradientDark);
						}
						else if (themeResolvedMenuStyle == MenuStyle.Office2007)
						{
							FillRect(e.Graphics, selRect, Office2007ColorTable.Colors.ContextMenuImageBackColor);
						}
						else if (themeResolvedMenuStyle == MenuStyle.ScenicRibbon)
						{
							FillRect(e.Graphics, selRect, ScenicRibbonColorTable.Colors.ContextMenuImageBackColor);
						}
						else
						{
							FillRect(e.Graphics, selRect, MSColors.HighlightPressedGradientLight);
						}

						if (themeResolvedMenuStyle == MenuStyle.Office2007)
						{
							pen = CreatePen( pen, Office2007ColorTable.Colors.ColorBoxHotTrackedBorder1, 1.0f );
						}
						else if (themeResolvedMenuStyle == MenuStyle.ScenicRibbon)
							pen = CreatePen( pen, ScenicRibbonColorTable.Colors.ContextMenuImageBorderColor, 1.0f );
						else
							pen = CreatePen( pen, MSColors.PopupMenuBorder, 1.0f );
					}
					else
					{
						pen = CreatePen( pen, System.Drawing.SystemColors.GrayText, 1.0f );
					}

					e.Graphics.DrawRectangle(pen, selRect);
				}

				// Paint the icon area (leave a 1 pixel border at top/left) on the selected
				// rectangle, this will matter depending on which style we're seeing. This
				// image will be drawn within the last call to guarantee visible image
				itemRect.Inflate(-1, -1);

				// Draw the image
				Image image = this.GetImage() as Image;

				if ( null != image )
				{
					Image temp = image;

					// An img can only be used one time in each call of DrawImage - have to copy it
					Image copy = null;
					try 
					{
						if (temp is Bitmap)
						{
							// We need to use a copy of the same bitmap for painting the 
							// menu item otherwise dispose problems occurr
							copy = CopyImageHelper(temp, imageSize, true);
							temp = copy;
						}
						if (this.Enabled)
						{
							e.Graphics.DrawImage( temp, topCorner.X + 3, topCorner.Y + 3, imageSize.Width, imageSize.Height);
						}
						else
						{
							DrawDisabledImage(e.Graphics, temp, new Point(topCorner.X + 3, topCorner.Y + 3), imageSize);
						}
					}
					finally
					{
						if (null != copy)
							copy.Dispose();
					}
				}
				else if ( this.Checked )
				{
					MenuGlyph glyph = RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark;

					Color glyphColor;
					ContextMenu contextMenu = this.GetContextMenu();
					if ((this.StyleResolved == MenuStyle.Office2007 ||
						this.StyleResolved == MenuStyle.ScenicRibbon) &&
						(contextMenu is IGContextMenu && !this.RadioCheck))
					{
						Bitmap glyphBitmap = ((IGContextMenu)contextMenu).Office2007CheckGlyph;

						// there is only a check, not a radio style
						e.Graphics.DrawImageUnscaled(glyphBitmap, new Rectangle(topCorner.X + 2, topCorner.Y + 2, glyphBitmap.Width, glyphBitmap.Height));
					}
					else
					{
						if (this.StyleResolved == MenuStyle.Office2007)
							glyphColor = Office2007ColorTable.Colors.ContextMenuForeColor;
						else if (this.StyleResolved == MenuStyle.ScenicRibbon)
							glyphColor = ScenicRibbonColorTable.Colors.MenuItemForeColor;
						else 
							glyphColor = SystemColors.MenuText;

						DrawMenuGlyph(e.Graphics, new Rectangle(topCorner.X + 3, topCorner.Y + 3, imageSize.Width, imageSize.Height), glyph, glyphColor);
					}
				}

				// Remove the image area from the text rect
				itemRect.Width -= imageAreaSize.Width;
				itemRect.X += imageAreaSize.Width;

				// Remove the arrow area from the text rect
				itemRect.Width -= this.ArrowAreaWidth;

				Color textColor;

				MenuStyle style = this.StyleResolved;
				if (!Enabled)
				{
					if ( style == MenuStyle.ScenicRibbon )
						textColor = ScenicRibbonColorTable.Colors.MenuItemForeColorDisabled;
					else
						textColor = SystemColors.GrayText;
				}
				else
				{
					if (style == MenuStyle.Office2007)
						textColor = Office2007ColorTable.Colors.ContextMenuForeColor;
					else if (style == MenuStyle.ScenicRibbon)
						textColor = ScenicRibbonColorTable.Colors.MenuItemForeColor;
					else
						textColor = SystemColors.WindowText;
				}

				StringFormat stringFormat = GetStringFormat(isSelected);
				try
				{
					this.DrawText(e.Graphics, textColor, itemRect, stringFormat);
				}
				finally
				{
					if (null != stringFormat)
						((IDisposable)stringFormat).Dispose();
				}
			}

			if (null != pen)
				pen.Dispose();
		}

		#endregion //Draw2003Item

		#region Get2003ItemSize

		private Size Get2003ItemSize(MeasureItemEventArgs e)
		{
			if (IsSeparator)
			{
				return this.SeparatorSize;
			}

			bool isBottomItem = this.IsBottomItem( e.Index );
			//
			// Get a wrapper that represents the size of the image area.
			// This area is consistent in size for all members in the popup.
			//
			Size imageAreaSize = GetImageAreaSize();

			Font menuFont = SystemInformation.MenuFont;
			//
			// Prepare a StringFormat object to measure the item text
			//
			System.Drawing.StringFormat stringFormat = this.GetStringFormat(false);

			// Measure the item text with the item font/StringFormat object
			// Round the size calculated upwards to odd values so no such artifacts appear
			Size sz1 = Size.Ceiling(DrawUtility.MeasureString(e.Graphics, this.Text, menuFont, new PointF(0,0), stringFormat));

			if (this.ShowShortcutResolved)
			{
				// Get the string format for measuring the shortuct text
				string s = this.ShortcutString;

				Size sz2 = Size.Ceiling(Draw.MeasureString( e.Graphics, s, menuFont, new PointF(0,0), stringFormat));

				// Add it to the size of the item text
				sz1.Width += sz2.Width + 3; //add a little extra padding
				sz1.Height = Math.Max(sz1.Height, sz2.Height);
			}

			int width = imageAreaSize.Width + this.PreTextSpace + sz1.Width + ArrowAreaWidth;

			int height = Math.Max(imageAreaSize.Height, sz1.Height);

			Size itemSize = new Size(width, height);

			itemSize += new Size(2, 2);
			itemSize.Width += 2;

			//other wise in 1 instance we would see a thick white line at the bottom of the item
			do 
			{
				if ( isBottomItem )
					break;

				(itemSize.Height)++;
			}while ( false );

			if (null != stringFormat)
				stringFormat.Dispose();

			return itemSize;
		}

		#endregion //Get2003ItemSize

		#endregion Office 2003 Item Drawing

		#region Office 2000 Item Drawing

		#region Draw2000Item

		private void Draw2000Item (DrawItemEventArgs e)
		{
			Rectangle itemRect = e.Bounds;

			bool separator = this.IsSeparator;

			bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			Infragistics.Win.WelviLia.IGContextMenu igMenu = 
				this.GetContextMenu() as Infragistics.Win.WelviLia.IGContextMenu;

			if ( !this.Enabled &&
				(null != igMenu && igMenu.HighlightDisableItemsResolved == Infragistics.Win.DefaultableBoolean.False ))
			{
				isSelected = false;
			}

			Size imageSize = GetImageSize();
			Size imageAreaSize = GetImageAreaSize();

			Rectangle logicalItemRect = e.Bounds;
			imageAreaSize.Height = logicalItemRect.Height;

			Pen pen = null;

			if (separator)
			{
				// Pull the left edge of the rectangle over and draw an edge on the top
				FillRect(e.Graphics, itemRect, SystemColors.Control);

				itemRect.X += 12;
				itemRect.Width -= 12;

				int midPoint = itemRect.Top + ( itemRect.Height / 2 );

				// Draw Dark line
				pen = CreatePen( pen, SystemColors.ControlDark, 1.0f );
				e.Graphics.DrawLine(pen, 
					itemRect.Left, 
					midPoint,
					itemRect.Right, 
					midPoint);

				// Draw bevelling (very subtle)
				midPoint += 1;
				pen = CreatePen( pen, SystemColors.ControlLightLight, 1.0f );
				e.Graphics.DrawLine(pen, 
					itemRect.Left, 
					midPoint,
					itemRect.Right, 
					midPoint);
				pen.Dispose();
				pen = null;

				return;
			}
			else
			{
				Image image = this.GetImage() as Image;

				// See if we need to go ahead and fill the entire rectangle with the
				// highlight color.   We don't want this condition if there is an image
				// that will enclose the selected rectangle
				if ( null == image && ! this.Checked && isSelected )
				{
					FillRect(e.Graphics, itemRect, SystemColors.Highlight);
				}
				else
				{
					FillRect(e.Graphics, itemRect, SystemColors.Control);
				}

				// Paint the check or selection graphics
				//
				Point topCorner = itemRect.Location;

				if ( this.Checked || (isSelected && null != image) )
				{
					Rectangle selRect = new Rectangle(topCorner.X, topCorner.Y,
						imageSize.Width + 2, imageSize.Height + 2);

					if ( this.Checked )
					{
						// Draw checked looking glyph
						Brush brush2 = new HatchBrush(HatchStyle.Percent50, Utilities.GetNonSystemColor(SystemColors.Control), Utilities.GetNonSystemColor(SystemColors.ControlLightLight));
						try
						{
							e.Graphics.FillRectangle(brush2, selRect);
						}
						finally
						{
							if (null != brush2)
								((IDisposable)brush2).Dispose();
						}
					}

					if ( this.Checked )
						pen = CreatePen( pen, SystemColors.ControlDark, 1.0f);
					else
						pen = CreatePen( pen, SystemColors.ControlLightLight, 1.0f);

					e.Graphics.DrawLine(pen, selRect.Left, selRect.Top, 
						selRect.Right - 1, selRect.Top);
					e.Graphics.DrawLine(pen, selRect.Left, selRect.Top, 
						selRect.Left, selRect.Bottom - 1);

					if ( this.Checked )
						pen = CreatePen( pen, SystemColors.ControlLightLight, 1.0f);
					else
						pen = CreatePen( pen, SystemColors.ControlDark, 1.0f);

					e.Graphics.DrawLine(pen, selRect.Right, selRect.Top, 
						selRect.Right, selRect.Bottom);

					e.Graphics.DrawLine(pen,selRect.Left, selRect.Bottom, 
						selRect.Right, selRect.Bottom);
				}

				// Paint the icon area on the selected rectangle, this will
				// matter depending on which style we're seeing. This image
				// will be drawn within the last call to guarantee visible image
				Rectangle tempImageRect = new Rectangle( topCorner.X+1, topCorner.Y+1 , 
					imageSize.Width,imageSize.Height);	
				if (this.Checked)
				{
					tempImageRect.Offset(1,1);
				}

				// Draw the image
				if ( null != image )
				{
					Image temp = image;

					// An img can only be used one time in each call of DrawImage - have to copy it
					Image copy = null;
					try 
					{
						if (temp is Bitmap)
						{
							// We need to use a copy of the same bitmap for painting the 
							// menu item otherwise dispose problems occurr
							copy = CopyImageHelper(temp, imageSize, true);
							temp = copy;
						}

						if (false == Enabled)
						{
							DrawDisabledImage(e.Graphics, temp ,
								tempImageRect.Location, tempImageRect.Size);
						}
						else
						{
							e.Graphics.DrawImage( temp, 
								tempImageRect.X,
								tempImageRect.Y, tempImageRect.Width, tempImageRect.Height);
						}
					}
					finally
					{
						if (null != copy)
							copy.Dispose();
					}
				}
				else if ( this.Checked )
				{
					MenuGlyph glyph = RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark;					
					Color glyphColor = SystemColors.MenuText;

					DrawMenuGlyph(e.Graphics, tempImageRect, glyph, glyphColor);
				}

				itemRect.Width -= imageAreaSize.Width;
				itemRect.X += imageAreaSize.Width;

				// Remove the arrow area from the text rect
				itemRect.Width -= this.ArrowAreaWidth;
				Color textColor;

				if ( true == isSelected)
				{
					if (this.Checked == true || image != null)
					{
						FillRect(e.Graphics, itemRect, SystemColors.Highlight);
					}
				}

				if ( false == this.Enabled)
				{
					textColor = SystemColors.GrayText;
				}
				else if ( isSelected )
				{
					textColor = SystemColors.HighlightText;
				}
				else
				{
					textColor = SystemColors.ControlText;
				}

				StringFormat stringFormat = GetStringFormat(isSelected);
				try
				{
					this.DrawText(e.Graphics, textColor, itemRect, stringFormat);
				}
				finally
				{
					if (stringFormat != null)
						((IDisposable)stringFormat).Dispose();
				}
			}
		}

		#endregion //Draw2000Item

		#region Get2000ItemSize

		private Size Get2000ItemSize(MeasureItemEventArgs e)
		{
			if (IsSeparator)
			{
				return this.SeparatorSize;
			}
			//
			// Get a wrapper that represents the size of the image area.
			// This area is consistent in size for all members in the popup.
			//
			Size imageAreaSize = GetImageAreaSize();

			Font menuFont = SystemInformation.MenuFont;
			//
			// Prepare a StringFormat object to measure the item text
			//
			System.Drawing.StringFormat stringFormat = this.GetStringFormat(false);

			// Measure the item text with the item font/StringFormat object
			// Round the size calculated upwards to odd values so no such artifacts appear
			Size sz1 = Size.Ceiling(DrawUtility.MeasureString(e.Graphics, this.Text, menuFont, new PointF(0,0), stringFormat));

			if (this.ShowShortcutResolved)
			{
				// Get the string format for measuring the shortuct text
				string s = this.ShortcutString;

				Size sz2 = Size.Ceiling(Draw.MeasureString( e.Graphics, s, menuFont, new PointF(0,0), stringFormat));

				// Add it to the size of the item text
				sz1.Width += sz2.Width + 3; //add a little extra padding
				sz1.Height = Math.Max(sz1.Height, sz2.Height);
			}

			int width = imageAreaSize.Width + this.PreTextSpace + sz1.Width + ArrowAreaWidth;

			int height = Math.Max(imageAreaSize.Height, sz1.Height);

			Size itemSize = new Size(width, height);

			if (null != stringFormat)
				stringFormat.Dispose();

			return itemSize;		
		}

		#endregion //Get2000ItemSize

		#endregion Office 2000 Item Drawing

		#region Standard Item Drawing

		#region DrawStandardItem

		private void DrawStandardItem(DrawItemEventArgs e)
		{
			Rectangle itemRect = e.Bounds;

			bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			IGContextMenu igMenu =
				this.GetContextMenu() as Infragistics.Win.WelviLia.IGContextMenu;

			if (!this.Enabled &&
				(null != igMenu && igMenu.HighlightDisableItemsResolved == Infragistics.Win.DefaultableBoolean.False))
			{
				isSelected = false;
			}

			Size imageSize = GetImageSize();

			Size imageAreaSize = GetImageAreaSize();

			// Initialize to null since if this is not reassigned, Dispose call below would 
			// fail.
			Pen pen = null;

			if (isSelected)
			{
				FillRect(e.Graphics, itemRect, SystemColors.Highlight);
			}
			else
			{
				FillRect(e.Graphics, itemRect, SystemColors.Menu);
			}

			imageAreaSize.Height = e.Bounds.Height;

			Image image = this.GetImage() as Image;

			Point topCorner = itemRect.Location;
			Rectangle imageRect = new Rectangle(topCorner.X + 2, topCorner.Y + 2, imageSize.Width, imageSize.Height);

			if (null != image)
			{
				Image temp = image;

				// An img can only be used one time in each call of DrawImage - have to copy it
				Image copy = null;
				try
				{
					if (temp is Bitmap)
					{
						// We need to use a copy of the same bitmap for painting the 
						// menu item otherwise dispose problems occurr
						copy = CopyImageHelper(temp, imageSize, true);
						temp = copy;
					}

					if (!this.Enabled)
					{
						DrawDisabledImage(e.Graphics, temp, imageRect.Location, imageRect.Size);
					}
					else
					{
						// Do not use the Size of the image since the editor that was used
						// to pick the image probably knew nothing about the default menu
						// image size. Therefore, we want to use the size we want from the
						// context menu
						e.Graphics.DrawImage(temp,
							imageRect.X,
							imageRect.Y,
							imageRect.Width,
							imageRect.Height);
					}
				}
				finally
				{
					if (null != copy)
						copy.Dispose();
				}
			}
			// Draw a checkmark if appropriate
			else
			{
				if (this.Checked)
				{
					MenuGlyph glyph = RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark;
					Color glyphColor = !isSelected ?
						SystemColors.MenuText : SystemColors.HighlightText;

					DrawMenuGlyph(e.Graphics, imageRect, glyph, glyphColor);
				}
			}

			itemRect.Width -= imageAreaSize.Width;

			itemRect.X += imageAreaSize.Width;

			// Remove the arrow area from the text rect
			itemRect.Width -= this.ArrowAreaWidth;

			// Paint the background highlight color is selected or has image
			if (isSelected)
			{
				if (this.Checked == true || image != null)
					FillRect(e.Graphics, itemRect, SystemColors.Highlight);
			}

			Color textColor;

			if (false == this.Enabled)
			{
				textColor = SystemColors.GrayText;
			}
			else if (isSelected)
			{
				textColor = SystemColors.HighlightText;
			}
			else
			{
				textColor = SystemColors.MenuText;
			}

			System.Drawing.StringFormat stringFormat = GetStringFormat(isSelected);
			try
			{
				this.DrawText(e.Graphics, textColor, itemRect, stringFormat);
			}
			finally
			{
				if (null != stringFormat)
					((IDisposable)stringFormat).Dispose();
			}

			if (null != pen)
				pen.Dispose();
		}

		#endregion //DrawStandardItem

		#region GetStandardItemSize

		private Size GetStandardItemSize(MeasureItemEventArgs e)
		{
			if (IsSeparator)
			{
				return this.SeparatorSize;
			}

			Size imageAreaSize = GetImageAreaSize();

			Font menuFont = SystemInformation.MenuFont;
			System.Drawing.StringFormat stringFormat = this.GetStringFormat(false);

			Size sz1 = Size.Ceiling(DrawUtility.MeasureString(e.Graphics, this.Text, menuFont, new PointF(0, 0), stringFormat));

			if (this.ShowShortcutResolved)
			{
				// Get the string format for measuring the shortuct text
				string s = this.ShortcutString;

				Size sz2 = Size.Ceiling(Draw.MeasureString(e.Graphics, s, menuFont, new PointF(0, 0), stringFormat));

				// Add it to the size of the item text
				sz1.Width += sz2.Width + 3; //add a little extra padding
				sz1.Height = Math.Max(sz1.Height, sz2.Height);
			}

			int width = imageAreaSize.Width + this.PreTextSpace + sz1.Width + ArrowAreaWidth;

			int height = Math.Max(imageAreaSize.Height, sz1.Height);

			Size itemSize = new Size(width, height);

			if (null != stringFormat)
				stringFormat.Dispose();

			return itemSize;
		}

		#endregion //GetStandardItemSize

		#endregion //Standard Item Drawing

		#region Visual Studio 2008 Item Drawing

		private void Draw2008Item (DrawItemEventArgs e)
		{
			bool isBottomItem = this.IsBottomItem( e.Index );

			Rectangle itemRect = e.Bounds;

			bool separator = this.IsSeparator;

			bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			IGContextMenu igMenu = 
				this.GetContextMenu() as Infragistics.Win.WelviLia.IGContextMenu;

			if ( !this.Enabled &&
				(null != igMenu && igMenu.HighlightDisableItemsResolved == Infragistics.Win.DefaultableBoolean.False ))
			{
				isSelected = false;
			}

			FillRect(e.Graphics, itemRect, MSColors.MenuDroppedBackColor);
			itemRect.Size -= new Size(4,0);
			itemRect.X += 2;

			if ( ! isBottomItem)
			{
				itemRect.Height -= 1;
			}

			Size imageSize = GetImageSize();
			Size imageAreaSize = GetImageAreaSize();

			Rectangle logicalItemRect = e.Bounds;
			imageAreaSize.Height = logicalItemRect.Height;

			// Initialize to null since if this is not reassigned, Dispose call below would 
			// fail.
			Pen pen = null;

			Rectangle imageRect = new Rectangle( itemRect.Location, imageAreaSize );
			LinearGradientBrush imageBrush = new LinearGradientBrush(
				new Rectangle( imageRect.X - 1, imageRect.Y, imageRect.Width + 1, imageRect.Height ),
				VisualStudio2008ColorTable.Colors.MenuIconAreaGradientLight,
				VisualStudio2008ColorTable.Colors.MenuIconAreaGradientDark, 
				LinearGradientMode.Horizontal);
			try 
			{
				e.Graphics.FillRectangle(imageBrush, imageRect);
			}
			finally
			{
				if (null != imageBrush)
					imageBrush.Dispose();
			}

			// Draw the separator lines between the image area and the text area.
			using (Pen imageAndTextRectLinePen = new Pen(VisualStudio2008ColorTable.Colors.MenuIconAreaSeparator))
				e.Graphics.DrawLine(imageAndTextRectLinePen, imageRect.Right, imageRect.Top, imageRect.Right, imageRect.Bottom);

			using (Pen textAreaToRightOfTextRectLinePen = new Pen(System.Drawing.Color.White))
				e.Graphics.DrawLine(textAreaToRightOfTextRectLinePen, imageRect.Right + 1, imageRect.Top, imageRect.Right + 1, imageRect.Bottom);

			itemRect.Width -= 2;
			itemRect.X += 1;

			// At first only draw padding around the selected item
			if ( ! separator && isSelected)
			{
				float divisionRatio = 0.5f;

				LinearGradientBrush dropdownBackgroundBrush = 
					new LinearGradientBrush(itemRect, 
					VisualStudio2008ColorTable.Colors.MenuItemHighlightGradientLight, 
					VisualStudio2008ColorTable.Colors.MenuItemHighlightGradientDark, 
					LinearGradientMode.Vertical);

				Blend blend = new Blend(3);
				blend.Positions = new float[] { 0.0F, divisionRatio, 1.0F };
				blend.Factors = new float[] { 0.0F, 1.0F, 1.0F };
				dropdownBackgroundBrush.Blend = blend;

				e.Graphics.FillRectangle(dropdownBackgroundBrush, Rectangle.Inflate( itemRect, -1, -1 ));

				TempDrawCache tempTempDrawCache = new TempDrawCache(e.Graphics, Win.ColorRenderMode.Color);
				try
				{
					DrawUtility.DrawBorders(e.Graphics, UIElementBorderStyle.Rounded3, System.Windows.Forms.Border3DSide.All,
						VisualStudio2008ColorTable.Colors.MenuItemHighlightBorder, Color.Empty, Color.Empty, itemRect, itemRect, false, tempTempDrawCache, false);
				}
				finally
				{
					if (null != tempTempDrawCache)
						((IDisposable)tempTempDrawCache).Dispose();
				}
			}

			// first let's see if we are drawing a separator
			//
			if ( separator )
			{									 
				int rightSideOfMarginSpace = this.PreTextSpace + imageAreaSize.Width;
				itemRect.X += rightSideOfMarginSpace;							  
				itemRect.Width -= rightSideOfMarginSpace;

				itemRect.Y += 1;					

				Point start = itemRect.Location;
				Point end = start;
				end.X += itemRect.Width;

				pen = CreatePen( pen, MSColors.SeparatorDark, 1.0f );
				e.Graphics.DrawLine(pen, start, end);
			}
			else
			{
				Point topCorner = itemRect.Location;

				// First draw the the selected rectangle if there is a checkbox
				// this may take overide the highlighted rectangle
				if (this.Checked)
				{
					Rectangle selRect = new Rectangle(topCorner.X + 1, topCorner.Y + 1, 
						imageSize.Width + 3, imageSize.Height + 3);

					// fill the rectangle OR an extra gray basic area and
					// paint the border by checking if we are selecting.
					if (this.Enabled) 
					{
						if ( isSelected )
						{
							FillRect(e.Graphics, selRect, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkHighlight);
							pen = CreatePen( pen, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkHighlightBorder, 1.0f );
						}
						else
						{
							FillRect(e.Graphics, selRect, VisualStudio2008ColorTable.Colors.MenuItemCheckmark);
							pen = CreatePen( pen, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkBorder, 1.0f );
						}
					}
					else
					{
						pen = CreatePen( pen, System.Drawing.SystemColors.GrayText, 1.0f );
					}

					e.Graphics.DrawRectangle(pen, selRect);
				}

				// Paint the icon area (leave a 1 pixel border at top/left) on the selected
				// rectangle, this will matter depending on which style we're seeing. This
				// image will be drawn within the last call to guarantee visible image
				itemRect.Inflate(-1, -1);

				// Draw the image
				Image image = this.GetImage() as Image;

				if ( null != image )
				{
					Image temp = image;

					// An img can only be used one time in each call of DrawImage - have to copy it
					Image copy = null;
					try 
					{
						if (temp is Bitmap)
						{
							// We need to use a copy of the same bitmap for painting the 
							// menu item otherwise dispose problems occurr
							copy = CopyImageHelper(temp, imageSize, true);
							temp = copy;
						}

						if (this.Enabled)
						{
							e.Graphics.DrawImage( temp, topCorner.X + 3, topCorner.Y + 3, imageSize.Width, imageSize.Height);
						}
						else
						{
							DrawDisabledImage(e.Graphics, temp, new Point(topCorner.X + 3, topCorner.Y + 3), imageSize);
						}
					}
					finally
					{
						if (null != copy)
							copy.Dispose();
					}
				}
				else if ( this.Checked )
				{
					MenuGlyph glyph = RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark;
					Color glyphColor = VisualStudio2008ColorTable.Colors.ContextMenuForeColor;

					DrawMenuGlyph(e.Graphics, new Rectangle(topCorner.X + 3, topCorner.Y + 3, imageSize.Width, imageSize.Height), glyph, glyphColor);
				}

				itemRect.Width -= ( imageAreaSize.Width + this.PreTextSpace );
				itemRect.X += ( imageAreaSize.Width + this.PreTextSpace );

				// Remove the arrow area from the text rect
				itemRect.Width -= this.ArrowAreaWidth;

				Color textColor;

				if ( ! this.Enabled )
				{
					textColor = SystemColors.GrayText;
				}
				else
				{
					textColor = isSelected ? VisualStudio2008ColorTable.Colors.ContextMenuHighlightForeColor : VisualStudio2008ColorTable.Colors.ContextMenuForeColor;
				}

				StringFormat stringFormat = GetStringFormat(isSelected);
				try
				{
					this.DrawText(e.Graphics, textColor, itemRect, stringFormat);
				}
				finally
				{
					if (null != stringFormat)
						((IDisposable)stringFormat).Dispose();
				}
			}

			if ( null != pen )
				pen.Dispose();
		}

		#endregion //Visual Studio 2008 Item Drawing
	}
}
