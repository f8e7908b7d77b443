using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Permissions;
using Infragistics.Shared;
using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that allows selection of a font name from a drop-down list.         
	/// </summary>
	/// <remarks>
	/// <para class="body">The FontNameEditor provides a drop-down list of available font names on the local system.
	/// The embeddable editor supports ability to resolve appearance from the appearances collection based on priority of resolution.</para>
	/// <para class="body">The FontNameEditor has properties that allow you to show font names in their own font and enable or disable the display of an indicator that tells whether a font is TrueType or not.</para>
	/// <para class="body">See Also: <see cref="EmbeddableEditorBase"/>, <see cref="EditorWithCombo"/>, <see cref="EditorWithText"/>, <see cref="EditorWithMask"/>, <see cref="UltraNumericEditor"/></para>
	///		<seealso cref="EditorWithCombo"/>
	///		<seealso cref="UltraDropDownBase"/>
	///		<seealso cref="EmbeddableEditorBase"/>
	///		<seealso cref="EmbeddableEditorOwnerBase"/>
	///		<seealso cref="ValueList"/>
	///		<seealso cref="FontNameEditor.ShowFontNamesInFont"/>
	///		<seealso cref="FontNameEditor.ShowFontTypeIndicator"/>
	///		<seealso cref="EmbeddableTextBoxListener"/>
	///		<seealso cref="ValueListItemsCollection"/>
	/// </remarks>
	public class FontNameEditor : EditorWithCombo, IEmbeddableTextBoxListener, System.ICloneable
	{
		#region Constants

		private const float defaultFontSize = 12F;

		#endregion Constants

		#region Constructor
        /// <summary>
        /// Constructor   c'tor
        /// </summary>
        public FontNameEditor()
			: base()
		{

            this.Initialize();
		}

        /// <summary>
        /// Constructor
        /// </summary>
        public FontNameEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
		{
            this.Initialize();
		}
		#endregion Constructor

		#region Settings

		private List<string> fontNameList;
		private System.EventHandler installedFontsChangedHandler;
		private System.Drawing.Bitmap trueTypeFontImage;
		private ValueList internalValueList;
		private DrawValueListItemEventHandler drawValueListItemHandler;
		private bool showFontNamesInFont = true;
		private bool showFontTypeIndicator = true;
		private bool repopulateValueList = true;
		private int longestItemWidth = -1;
		private int selectedIndexBeforeDropDown = -1;

		#endregion Settings

		#region OnDispose

		/// <summary>
		/// Overridden. Called when the object is being disposed. Clean up and event subscriptions.
		/// </summary>
		protected override void OnDispose()
		{
			// The SystemEvents class holds onto its event listeners,
			// so always unsubscribe when done.
			try
			{
				this.HookIntoInstalledFontsChangedEvent(false);
			}
			catch
			{
			}

			if (this.internalValueList != null)
				this.internalValueList.InitializeValueListItems -= new EventHandler( this.OnInitializeValueListItems );
            this.InternalValueList.DrawValueListItem -= this.DrawValueListItemHandler;
            this.drawValueListItemHandler = null;
			base.OnDispose();
		}

		#endregion OnDispose

		#region InternalGetFontNameList

		internal List<string> GetFontNameList()
		{
			if (this.fontNameList == null)
			{
				this.fontNameList = new List<string>(50);

				System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();

				foreach(FontFamily fontFamily in fonts.Families)
					this.fontNameList.Add(fontFamily.Name);

				this.fontNameList.Sort();
			}

			return this.fontNameList;
		}

		internal static int GetFontNameListCount()
		{
			System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();

			if (fonts != null)
				return fonts.Families.GetLength(0);

			return 0;
		}
		#endregion InternalGetFontNameList

		#region InternalPopulateValueListWithFontNames

		internal void PopulateValueListWithFontNames()
		{
			if (!repopulateValueList)
				return;

			this.repopulateValueList = false;

			// Use the cached font name list since creating a font collection
			// every time can become very slow.
			List<string> stringList = GetFontNameList();

			if (this.InternalValueList.ValueListItems.Count == stringList.Count)
			{
				this.InternalValueList.BumpContentsVersion();
				return;
			}

			this.InternalValueList.ValueListItems.Clear();

            ValueListItem valueListItem = null;

			foreach(string valueListString in stringList)
			{
				valueListItem = this.InternalValueList.ValueListItems.Add(valueListString);

				if (this.showFontNamesInFont == true)
					valueListItem.Appearance.FontData.Name = valueListString;
			}


			this.InternalValueList.BumpContentsVersion();
		}
		#endregion InternalPopulateValueListWithFontNames

		#region InternalPermissionsSafeIsFontHumanReadable
		/// <summary>
		/// Uses a variety of approaches to try to safely determine whether the requested font is human readable.
		/// </summary>
		/// <param name="fontName">The name of the font to inspect for readability.</param>
		/// <returns><b>true</b> if the font with the specified name is human readable; otherwise <b>false</b>.</returns>
		internal static bool PermissionsSafeIsFontHumanReadable(string fontName)
		{
			try
			{
				// Assert the unmanaged code permission when possible before
				// calling DrawUtility.IsFontHumanReadable.
				SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				// Check if we are safe to assert the permission.
				if (Utilities.CanAssert)
					sp.Assert();

				return DrawUtility.IsFontHumanReadable(fontName);
			}
			catch
			{
				// Otherwise, determine whether it is readable by using the Font.GdiCharSet property,
				// which doesn't throw exceptions. If the character set of the font is "Symbol", it is
				// a Symbol font and we can't read it.
				using (Font font = new Font(fontName, 8.25f))
				{
					if (font == null)
						return false;

					bool retVal = font.GdiCharSet != 2;// SYMBOL_CHARSET;
					return retVal;
				}
			}
		} 
		#endregion InternalPermissionsSafeIsFontHumanReadable

		#region InternalGetImageRect
		
		// Use a helper method to determine the image rect.
		private static Rectangle GetImageRect(Rectangle bounds, ref Image image)
		{
			if (image == null)
				return Rectangle.Empty;

			float pct = (float)image.Width / (float)image.Height;

			Size imageSize = new Size(image.Width, image.Height);
			Size maxSize = new Size((int)((bounds.Height - 2) * pct), bounds.Height - 2);
			imageSize.Width = Math.Min(maxSize.Width, imageSize.Width);
			imageSize.Height = Math.Min(maxSize.Height, imageSize.Height);

			return new Rectangle(
				bounds.Left + 1, bounds.Top + bounds.Height / 2 - imageSize.Height / 2,
				imageSize.Width, imageSize.Height);
		}
		#endregion InternalGetImageRect

		#region LongestItemWidth


		private int LongestItemWidth
		{
			get
			{
				if (this.longestItemWidth >= 0)
					return longestItemWidth;

				if (this.InternalValueList.Owner.Control == null)
					return -1;           

				Graphics g = DrawUtility.GetCachedGraphics(this.InternalValueList.Owner.Control);

                Font font = new Font(FontFamily.GenericSansSerif.Name, 8.25f);

				Font f2 = null;

				int maxWidth = 0;
				int totalWidth = 0;
               
				// Loop through each of the value list items to see the max width required              
                foreach (ValueListItem valueListItem in this.InternalValueList.ValueListItems)
				{
					totalWidth = 0;
					maxWidth = 0;
					string itemText = valueListItem.DisplayString;

					// A font that is not human readable gets its name drawn in the default
					// font followed by a sample text in the font itself.
					if (ShowFontNamesInFont && !PermissionsSafeIsFontHumanReadable(itemText))
					{
						Size totalSize = DrawUtility.MeasureString(
							g, itemText, 
							font, 
							DrawUtility.GetGdiDrawStringFlags(InternalValueList.Owner)).ToSize();

						totalWidth += totalSize.Width + 2;;
						itemText = "AbCdEfGhIj";
						maxWidth = totalSize.Height;
					}

                    
					AppearanceData appData = valueListItem.Appearance.Data;

                    AppearancePropFlags requestedPropsFlagForVLAppearance = AppearancePropFlags.FontData;
					this.InternalValueList.Owner.ResolveValueListAppearance(
                        ref appData, requestedPropsFlagForVLAppearance );

					if (appData.HasFontData)
					{
						if (appData.FontData.SizeInPoints == 0)
							appData.FontData.SizeInPoints = defaultFontSize;

                        f2 = appData.FontData.CreateFont(this.InternalValueList.Owner.Control.Font);
					}

					Font measureFont = f2 != null  ? f2 : this.InternalValueList.Owner.Control.Font;
                    
					Size s = DrawUtility.MeasureString(
						g,
						itemText, 						
						measureFont).ToSize();
					
					
					totalWidth += s.Width;
					maxWidth = Math.Max(maxWidth, s.Height);

					if (f2 != null)
					{
						f2.Dispose();
						f2 = null;
					}

					this.longestItemWidth = Math.Max(totalWidth, this.longestItemWidth);
				}

				// Only account for the image when the font type indicator is shown.
				if (this.ShowFontTypeIndicator)
				{
					int imageWidth = this.TrueTypeFontImage.Width;
					imageWidth = Math.Min(imageWidth, maxWidth + 2);

					this.longestItemWidth += imageWidth;
				}

				DrawUtility.ReleaseCachedGraphics(g);
				font.Dispose();

				// Take into account the scroll bar width so the longest item doesn't get elipsed in a list
				// with scroll bar even if it can fit the scroll bar.
				// 
				if ( null != this.InternalValueList && this.InternalValueList.ValueListItems.Count > this.InternalValueList.MaxDropDownItems )
					this.longestItemWidth += SystemInformation.VerticalScrollBarWidth;

                

				return this.longestItemWidth;
			}
		}
		#endregion LongestItemWidth

		#region InternalOnEmbeddableTextBoxListenerKeyDown

		/// <summary>
		/// Notification from the attached <see cref="EmbeddableTextBoxListener"/> that the 
		/// KeyDown event was fired for the TextBox.
		/// </summary>
		/// <param name="e">Event args</param>
		protected internal override void InternalOnEmbeddableTextBoxListenerKeyDown(KeyEventArgs e)
		{
			if (this.InternalValueList.ValueListItems.Count == 0)
            {
                if (this.DropDownStyle == Win.DropDownStyle.DropDownList)
                {
                    if (e.KeyData == Keys.Right || e.KeyData == Keys.Left)
                    {
                        RefreshList();
                    }
                }
                if (e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Next || e.KeyData == Keys.Prior || e.KeyData == Keys.Home || e.KeyData == Keys.End)
                {
                    RefreshList();
                }
            }

            // if the drop down is dropped, undo the changes
            if (e.KeyData == Keys.Escape && this.IsDroppedDown && this.ValueList != null)
            {
                this.ValueList.SelectedItemIndex = selectedIndexBeforeDropDown;
                this.ValueList.CloseUp();
                e.Handled = true;
                return;
            }

            if (e.KeyData == Keys.Return)
            {
                IMRUListProvider mruProvider = this;
                ValueListItem valueListItem = this.InternalValueList.SelectedItem as ValueListItem;

                if (mruProvider != null
                    && valueListItem != null
                    && this.HasMRUList == true
                    && this.IsDroppedDown == false)
                {
                    mruProvider.OnSelectionChangeCommitted(valueListItem);
                    this.InternalValueList.BumpContentsVersion();
                    e.Handled = true;
                    return;
                }
            }

			base.InternalOnEmbeddableTextBoxListenerKeyDown( e );
		}
		#endregion InternalOnEmbeddableTextBoxListenerKeyDown

		#region Initialize



        internal void Initialize()
		{
			try
			{
				// we want to cache in the button bitmap of the same name
				// if one exists.
				this.EditorSharedObjectName = "FontNameEditor";

				try
				{
					this.HookIntoInstalledFontsChangedEvent(true);

					// The SystemEvents class (which is what we use to detect when
					// a font is added or removed) will wait until it detects some
					// activity within the app to send a notification that the font
					// was added. It is possible that the user could add a font, open
					// the drop down and quickly close it without any other user activity,
					// so the installed fonts are also checked when the application goes idle.
					this.HookIntoApplicationIdleEvent(true);
				}
				catch
				{
				}


				// this editor has it's own MRU list
				this.HasMRUList = true;
                
				// set InternalValueList properties
				this.InternalValueList.MaxDropDownItems = 12;
				this.DrawMode			= DrawMode.OwnerDrawFixed;

                this.InternalValueList.DrawMode = this.DrawMode;

				// max mru items = 10
				this.MaxMRUItems = 10;

                //  -1 which signifies that we want to auto-size the drop down list width and height to match that of the items in the value list.           
				this.InternalValueList.DropDownListWidth = -1;

				// We are going to be drawing the font names, so set it's drawmode to ownerdrawfixed
                this.InternalValueList.DrawMode = DrawMode.OwnerDrawFixed;

				// set value list alignment to left
				this.InternalValueList.DropDownListAlignment = DropDownListAlignment.Left;

				// pass the mruprovider in
				this.InternalValueList.MRUListProvider = this;

                this.InternalValueList.DrawValueListItem += this.DrawValueListItemHandler;
			}
			catch
			{
			}
		}

		#region HookIntoInstalledFontsChangedEvent

		private void HookIntoInstalledFontsChangedEvent(bool hook)
		{
			if (hook)
				SystemEvents.InstalledFontsChanged += this.InstalledFontsChangedHandler;
			else
			{
				SystemEvents.InstalledFontsChanged -= this.InstalledFontsChangedHandler;

				this.installedFontsChangedHandler = null;
			}
		} 

		#endregion // HookIntoInstalledFontsChangedEvent

		#region HookIntoApplicationIdleEvent
		private void HookIntoApplicationIdleEvent(bool hook)
		{
			if (hook)
				Application.Idle += new EventHandler(OnApplicationIdle);
			else
				Application.Idle -= new EventHandler(OnApplicationIdle);
		} 

		#endregion //HookIntoApplicationIdleEvent

		#endregion Initialize

		#region InternalGetItemFont

		// Adorn the item's font if its greater than the item bounds.
		// Since we are drawing it ourselves, we need to calculate it
		// ourselves.
		//
		private bool GetItemFont( FontData fontData, DrawValueListItemEventArgs args, out Font font, out int itemWidth )
		{
			Font f = fontData.CreateFont( this.InternalValueList.Owner.Control.Font );

			if ( null == f )
			{
				font = this.InternalValueList.Owner.Control.Font;

				Graphics g = DrawUtility.GetCachedGraphics( this.InternalValueList.Owner.Control );
				Size size = DrawUtility.MeasureString( g, args.ValueListItem.DisplayText, font, DrawUtility.GetGdiDrawStringFlags(InternalValueList.Owner) ).ToSize();
				
				itemWidth = size.Width;

				DrawUtility.ReleaseCachedGraphics( g );

				return false;
			}
			
			Graphics graphics = DrawUtility.GetCachedGraphics( this.InternalValueList.Owner.Control );
			bool shouldBreak = false;

			itemWidth = 0;

			float origFontHeight = f.SizeInPoints;

			// Exit the loop when the font size was reduced so much such that it falls
			// below the min allowed font size of 1 point.
			// 
			while ( ! shouldBreak )
			{
				SizeF g2 = DrawUtility.MeasureString(graphics, args.ValueListItem.DisplayText, f, DrawUtility.GetGdiDrawStringFlags(InternalValueList.Owner));
                
				Size size = g2.ToSize( );
				itemWidth = size.Width;

				float newFontHeight = f.SizeInPoints;
				FontStyle style = f.Style;
				string family = f.Name;

				if ( size.Height < args.DrawItemEventArgs.Bounds.Height )
				{
					shouldBreak = true;

					// If the font size was reduced, try to increase it again slightly
					// in order to make the item font match the item rect.
					// 
					if ( origFontHeight != newFontHeight )
					{
						// Try increasing the font by 0.5 in 0.05 increments.
						//
						for ( float i = newFontHeight; i < newFontHeight + 0.5f; i += 0.05f )
						{
							if ( null != f )
								f.Dispose( );

							f = new Font( f.Name, i, style );

							g2 = DrawUtility.MeasureString( graphics, args.ValueListItem.DisplayText, f,  DrawUtility.GetGdiDrawStringFlags(InternalValueList.Owner) );

							// If the measured height is greater than the item height then reinitialize
							// the font with a size slightly smaller than the previous one and break
							// out of the loop as we have found the suitable font size.
							//
							size = g2.ToSize( );
							if ( size.Height >= args.DrawItemEventArgs.Bounds.Height )
							{
								if ( null != f )
									f.Dispose( );

								f = new Font( f.Name, i - 0.05f, style );
								break;
							}
						}
					}
				}
				else
				{
					// The string is taller than the item rect, so reduce the font size.
					//
					newFontHeight = f.SizeInPoints - 0.5f;

					if ( newFontHeight < 1f )
					{
						newFontHeight = 1f;
						shouldBreak = true;
					}

					if ( null != f )
						f.Dispose( );

					f = new Font( family, newFontHeight, style );
				}
			}

			font = f;

			if ( null != graphics )
				DrawUtility.ReleaseCachedGraphics( graphics );

			return true;
		}
		#endregion InternalGetItemFont

		#region DoDropDown


		
		// Re-initializes the drop down list width, the font and the drop down
		// parent based on the element being edited.
		//
		protected override bool DoDropDown()
		{
            selectedIndexBeforeDropDown = this.ValueList.SelectedItemIndex;
            
            this.ValueList.Activate(this);

            this.PopulateValueListWithFontNames();

            this.InternalValueList.DropDownListWidth = this.DropDownListWidthResolved;

			// Make the list at least as wide as the element being edited.
			int additionalWidth =
				this.ElementBeingEdited.Owner.GetDropDownListAdditionalWidth(this.ElementBeingEdited.OwnerContext);
			int minimumWidth = additionalWidth + this.ElementBeingEdited.Rect.Width;

			this.InternalValueList.DropDown.Parent = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);
			this.InternalValueList.DropDownListWidth = Math.Max(
				this.InternalValueList.DropDownListWidth,
				minimumWidth);

			IValueListOwner ownerToUse = this;
				
			if (null != ownerToUse)
			{
				// Use the resolved appearance
				//
				// -----------------------------------------------------------------------
                AppearanceData appearance = new AppearanceData();

				if (this.ShowFontNamesInFont)
				{
					AppearancePropFlags requestedProps = AppearancePropFlags.FontSize;
					ownerToUse.ResolveValueListAppearance(ref appearance, requestedProps);

					if (appearance.FontData.SizeInPoints == 0)
						appearance.FontData.SizeInPoints = defaultFontSize;

					// Set the font on the drop down list itself rather than its item collection.
					//
					this.InternalValueList.DropDown.Font = 
						new Font( FontFamily.GenericSansSerif, appearance.FontData.SizeInPoints );

					// Since we have a different font, we should also recalc the DropDownItemHeight
					//
					this.InternalValueList.ItemHeight = this.GetItemHeight(InternalValueList.DropDown);
				}
				else
				{
					if (null != ownerToUse)
					{
						AppearanceData appData = new AppearanceData();
                        AppearancePropFlags requestedPropsForVLAppearance = AppearancePropFlags.FontData;
						ownerToUse.ResolveValueListAppearance( ref appData, requestedPropsForVLAppearance );

						if ( appData.HasFontData )
						{
							Font font = appData.CreateFont( this.InternalValueList.DropDown.Font );
							if ( null != font )
								this.InternalValueList.DropDown.Font = font;
							
						}
						else
						{
							Control control = this.ElementBeingEdited.Owner.GetControl( ElementBeingEdited.OwnerContext );
							if ( null != control )
								this.InternalValueList.DropDown.Font = control.Font;
						}
					}

				}
				// -----------------------------------------------------------------------
			}

			return base.DoDropDown();
		}

		#endregion DoDropDown

		#region ResolveValueListAppearanceUltimateDefaults


		protected internal override void ResolveAppearanceUltimateDefaults( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( appData.FontData.SizeInPoints == 0 )
				appData.FontData.SizeInPoints = defaultFontSize;
		}

		#endregion ResolveValueListAppearanceUltimateDefaults

		#region InternalResolveValueListAppearance
        
		protected internal override void InternalResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			// no need to cascade since the editor and value list both use a 'wrapper' editor
			EmbeddableUIElementBase element = this.ElementBeingEdited;

			if ( null != element )
			{
                element.Owner.ResolveAppearance( element.OwnerContext, ref appData, ref requestedProps );
				this.ResolveRemainingDefaults( ref appData, requestedProps );
			}
			else
				this.ResolveRemainingDefaults( ref appData, requestedProps );
		} 
		#endregion InternalResolveValueListAppearance

		#region ShowFontNamesInFont

		/// <summary>
		/// Property: When set to true the font name is drawn in its own font (default is true).
		/// </summary>
		public bool ShowFontNamesInFont
		{
			get
			{
				return this.showFontNamesInFont;
			}
			set
			{
				if (value != this.showFontNamesInFont)
				{
					this.showFontNamesInFont = value;

					if (!this.showFontNamesInFont)
					{
						foreach (ValueListItem valueListItem in this.InternalValueList.ValueListItems)
							valueListItem.Appearance.FontData.Reset();
					}
					else
					{
						foreach (ValueListItem valueListItem in this.InternalValueList.ValueListItems)
							valueListItem.Appearance.FontData.Name = valueListItem.DisplayText;
					}

					// force refreshing of the valuelist
					this.repopulateValueList = true;
				}
			}
		}

		#endregion ShowFontNamesInFont

		#region ShowFontTypeIndicator

		/// <summary>
		/// Property: When set to true the indicator that shows whether the font is truetype or not is shown in the drop-down (default is true).
		/// </summary>
		public bool ShowFontTypeIndicator
		{
			get
			{
				return this.showFontTypeIndicator;
			}
			set
			{
				if (value != this.showFontTypeIndicator)
				{
					this.showFontTypeIndicator = value;
					this.repopulateValueList = true;
				}
			}
		}

		#endregion ShowFontTypeIndicator

		#region TrueTypeFontImage

		internal System.Drawing.Bitmap TrueTypeFontImage
		{
			get
			{
				if (this.trueTypeFontImage == null)
				{
					System.IO.Stream stream = this.GetType().Module.Assembly.GetManifestResourceStream(this.GetType(), "TrueTypeFont.ico");
					using (System.Drawing.Image streamImage = System.Drawing.Image.FromStream(stream))
						this.trueTypeFontImage = new System.Drawing.Bitmap(streamImage);
					stream.Close();
				}

				return this.trueTypeFontImage;
			}
		}

		#endregion TrueTypeFontImage

		#region InternalValueList

		/// <summary>
		/// Returns the actual object using in the ValueList property. This could be an object that an implements IValueList 
		/// to provide the underlying ValueList object or it might be it's own object that supports display of a simple scrollable list.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ValueList InternalValueList
		{
			get
			{
				if (internalValueList == null)
				{
					// Delay Initialization until it is accessed. Otherwise
					// the control will attempt to resolve the styles at design time
					// before a parent has been set
					this.internalValueList = new ValueList();

					IValueList listActivator = (IValueList)this.internalValueList;
					listActivator.Activate(this);

					// Populate the font name list when the value list items get initialized
					//
					this.internalValueList.InitializeValueListItems += new EventHandler(OnInitializeValueListItems);
				}
				
				return this.internalValueList;
			}
		}

		private void OnInitializeValueListItems(object sender, EventArgs e)
		{
			this.PopulateValueListWithFontNames();
		}

		#endregion InternalValueList
		#region ValueList

		/// <summary>
		/// Overriden. Returns the internal ValueList object that manages lists of values to appear in the dropdown list.
		/// </summary>
		public override IValueList ValueList
		{
			get
			{
				return this.InternalValueList;
			}
		}
		#endregion ValueList

		#region DropDownListWidthResolved
		
		internal int DropDownListWidthResolved
		{
			get
			{
				return this.InternalValueList.DropDownListWidth == -1 ? this.LongestItemWidth : this.InternalValueList.DropDownListWidth;
			}
		}
		#endregion DropDownListWidthResolved

		#region IsSymbolFont

		/// <summary>
		/// Returns true if the fontName is a SymbolFont.
		/// </summary>
		/// <param name="fontName">The name of the font.</param>
		/// <returns>True if <paramref name="fontName"/> is symbol font, otherwise returns false.</returns>
		public bool IsSymbolFont(string fontName)
		{
            // Use a method which handles a Partial Trust environment.
			return PermissionsSafeIsFontHumanReadable(fontName) == false;
		}
		#endregion IsSymbolFont

		#region RefreshList

        /// <summary>
        /// Lets the user force a redraw of the value list.
        /// </summary>
        public void RefreshList()
        {
            this.repopulateValueList = true;
            this.PopulateValueListWithFontNames();
        }
		#endregion RefreshList

		#region GetValueList

		/// <summary>
		/// This method is called by EmbeddableEditorBase just before is drops the valuelist down.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		protected internal override IValueList GetValueList(EmbeddableUIElementBase element)
		{
			return this.ValueList;
		}
		#endregion GetValueList

		#region CanEditType

		/// <summary>
		/// Equivalent of a using a filter; returns true (default) if the 
		/// type of object can be edited
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public override bool CanEditType(Type type)
		{
			if (this.DataFilter != null)
				return true;

			return type == typeof(string) || type == typeof(object);
		}
		#endregion CanEditType

		#region CanRenderType

		/// <summary>
		/// Equivalent of a using a filter; returns true (default) if the 
		/// type of object can be rendered
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public override bool CanRenderType(Type type)
		{
			if (this.DataFilter != null)
				return true;

			return type == typeof(string) || type == typeof(object);
		}
		#endregion CanRenderType

		#region GetItemHeight

		internal int GetItemHeight(Control control)
		{
			if (control == null)
				return 0;


			Font font = control.Font;

			int lineHeight = 0;
			try
			{
				using (Graphics g = control.CreateGraphics())
				{
					Size strSize = Size.Ceiling( DrawUtility.MeasureString(g, "Wj", font, DrawUtility.GetGdiDrawStringFlags(InternalValueList.Owner)));
					lineHeight = strSize.Height;
				}
			}
			catch
			{
			}

			return lineHeight;
		}

		#endregion GetItemHeight

		#region InstalledFontsChangedHandler

		protected System.EventHandler InstalledFontsChangedHandler
		{
			get
			{
				if (this.installedFontsChangedHandler == null)
					this.installedFontsChangedHandler = new System.EventHandler(this.OnInstalledFontsChanged);

				return this.installedFontsChangedHandler;
			}
		}

		private void OnInstalledFontsChanged(object sender, System.EventArgs e)
		{
			this.OnInstalledFontsChanged();
		}

		protected virtual void OnInstalledFontsChanged()
		{
			if (this.fontNameList != null)
			{
				this.fontNameList.Clear();
				this.fontNameList = null;
			}

			this.repopulateValueList = true;
			this.longestItemWidth = -1;
		}
		#endregion InstalledFontsChangedHandler

		#region AppAlways_Idle

		#region AppAlways_Idle

		private void OnApplicationIdle(object sender, EventArgs e)
		{
			this.OnApplicationIdle();
		}

		/// <summary>
		/// Called when the application is about to go idle.
		/// </summary>
		protected virtual void OnApplicationIdle()
		{
            // we only want to check for updates if we need to resync.
            //
            if (!repopulateValueList)
            {
                try
                {
                    this.HookIntoApplicationIdleEvent(false);
                }
                catch
                {
                }

                return;
            }

			int newCount = GetFontNameListCount();
			
			if (this.InternalValueList != null && this.InternalValueList.ValueListItems.Count != newCount)
				this.PopulateValueListWithFontNames();
			else
				this.repopulateValueList = false;
		}
		#endregion AppAlways_Idle

		#endregion AppAlways_Idle
				
		#region Draw ValueList

		#region DrawValueListItemHandler

		protected DrawValueListItemEventHandler DrawValueListItemHandler
		{
			get
			{
				if (null == this.drawValueListItemHandler)
					this.drawValueListItemHandler = new DrawValueListItemEventHandler(this.OnDrawValueListItem);

				return this.drawValueListItemHandler;
			}
		}

		#endregion //DrawValueListItemHandler	

		#region OnDrawValueListItem

		internal void OnDrawValueListItem(object sender, DrawValueListItemEventArgs args)
		{
            if (!this.ShowFontNamesInFont)
                return;

			int totalWidth = 0;

			args.DoDefaultDrawing = false;

			DrawItemEventArgs origDrawItemEventArgs = args.DrawItemEventArgs;

			AppearanceData appData = args.ResolvedAppearance;
			bool paintSelected = (0 != ((int)origDrawItemEventArgs.State & (int)DrawItemState.Selected) );

			Graphics graphics = origDrawItemEventArgs.Graphics;

			// Use a helper method to honor backcolor alpha settings.
			//
			DrawUtility.DrawBackColor(sender as Control, origDrawItemEventArgs.Graphics,
				ref appData, origDrawItemEventArgs.Bounds, origDrawItemEventArgs.Bounds, true);

			UltraControlBase ultraControl = sender as UltraControlBase;
			AlphaBlendMode alphaMode = ultraControl != null ? ultraControl.AlphaBlendMode : AlphaBlendMode.Disabled;

			DrawUtility.DrawImageBackground(origDrawItemEventArgs.Graphics, ref appData, alphaMode,
				origDrawItemEventArgs.Bounds, ultraControl, origDrawItemEventArgs.Bounds, null);

			{
				int imgRightIncInc = 1;
				Image image = null;
	            
				if (this.ShowFontTypeIndicator)
					image = this.TrueTypeFontImage;
				else if (appData.Image != null)
				{
					IValueListOwner valueListOwner = this;
                    image = appData.GetImage(valueListOwner.ImageList);
				}

				// Draw the image in its own rect rather than just starting it at 
				// the left edge of the rect.
				if (image != null)
				{
					Rectangle rect = GetImageRect(args.TextAndImageAreaBounds, ref image);

					// Just draw the image at the appropriate location
					ImageAttributes attributes = new ImageAttributes();

					graphics.DrawImage(image, rect, 
						0, 0, rect.Width, rect.Height,
						GraphicsUnit.Pixel, attributes);

					imgRightIncInc = rect.Right + 1;

					totalWidth += rect.Width + 1;
				}

			
			
				Font font = null;
                SolidBrush foreColor = Utilities.CreateSolidBrush(appData.ForeColor);

				int y = 0;

				string str = args.ValueListItem.DisplayString;

				StringFormat stringFormat = new StringFormat();
				stringFormat.LineAlignment = StringAlignment.Near;

				// Always show the string formatted with the style
				//
				appData.FontData.Name = str;

				// Capture the item bounds prior to making changes to it.
				// We just need this to calculate the top offset.
				//
				Rectangle itemBounds = args.TextAndImageAreaBounds;


				// A font that is not human readable gets its name drawn in the default
				// font followed by a sample text in the font itself.
				//
				// --------------------------------------------------------------------------
                if (ShowFontNamesInFont && !PermissionsSafeIsFontHumanReadable(str))
				{
					font = new Font(FontFamily.GenericSansSerif.Name, 8.25f);

					Size strSize = DrawUtility.MeasureString(
						graphics, args.ValueListItem.DisplayString,
						font,
						DrawUtility.GetGdiDrawStringFlags(InternalValueList == null ? null : InternalValueList.Owner)).ToSize();
					y = origDrawItemEventArgs.Bounds.Top + itemBounds.Height / 2 - strSize.Height / 2;

					DrawUtility.DrawString(
						graphics, args.ValueListItem.DisplayString, 
						font, foreColor, 						
						new Rectangle(imgRightIncInc, y, itemBounds.Width - 2, strSize.Height),
						stringFormat,
						DrawUtility.GetGdiDrawStringFlags(InternalValueList == null ? null : InternalValueList.Owner));

					imgRightIncInc += strSize.Width + 2;
					str = "AbCdEfGhIj";

					// Also update totalWidth.
					//
					totalWidth += strSize.Width + 2;
				}
				// --------------------------------------------------------------------------
			

				// A font size of 0 means the default size should be used.
				//
				if (appData.FontData.SizeInPoints == 0.0f)
					appData.FontData.SizeInPoints = defaultFontSize;


				// Scale the font to make it fit within the rectangle. We have
				// to do it ourselves since we are handling the drawing ourselves.
				// 
				Font f = null;
				int itemWidth = 0;
				bool shouldDispose = GetItemFont( appData.FontData, args, out f, out itemWidth );

				y = itemBounds.Top + itemBounds.Height / 2 - f.Height / 2;
                DrawUtility.DrawString(graphics, str,
                    f, foreColor,
                    new Rectangle(imgRightIncInc, y, itemBounds.Width - 2, itemBounds.Height),
                    stringFormat,
                    DrawUtility.GetGdiDrawStringFlags(InternalValueList.Owner));
               
				totalWidth += itemWidth;

				// If the item is currently active (or selected) then add the
				// borders of the display style.
				//
				if ( paintSelected )
				{
					ValueList valueList = args.ValueListItem.ValueList;
					IValueListOwner vlOwnerSelectable = null != valueList ? valueList.Owner : null;
					
					if ( null != vlOwnerSelectable )
					{
						EmbeddableElementDisplayStyle displayStyle = vlOwnerSelectable.DisplayStyle;
						switch ( displayStyle )
						{
							case EmbeddableElementDisplayStyle.Office2007:
								DrawUtility.DrawOffice2007RibbonButtonBorders(
									origDrawItemEventArgs.Graphics, 
									origDrawItemEventArgs.Bounds, origDrawItemEventArgs.Bounds,
									Corners.All, 
									args.ResolvedAppearance.BorderColor, args.ResolvedAppearance.BorderColor2, args.ResolvedAppearance.BorderColor3DBase );
								break;
							case EmbeddableElementDisplayStyle.ScenicRibbon:
								DrawUtility.DrawScenicRibbonButtonBorders(
									origDrawItemEventArgs.Graphics, 
									origDrawItemEventArgs.Bounds, origDrawItemEventArgs.Bounds,
									Corners.All, args.ResolvedAppearance.BorderColor );
								break;
						}
					}
				}
				// --------------------------------------------------------------------------

				if (null != font)
					font.Dispose();

				if ( shouldDispose )
					f.Dispose( );

                if (foreColor != null)
                    foreColor.Dispose();
			}
		}
		#endregion OnDrawValueListItem
		#endregion Draw ValueList

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current FontNameEditor instance.
		/// </summary>
		/// <returns>A new object that is a copy of the current FontNameEditor instance.</returns>
		object System.ICloneable.Clone()
		{
			FontNameEditor editor = new FontNameEditor();
			editor.InitializeFrom(this);
			return editor;
		}
		#endregion ICloneable Members

		#region InitizlizeFrom

		/// <summary>
		/// Initializes an instance of FontNameEditor with the properties of another
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom(source);

			FontNameEditor editor = source as FontNameEditor;

			if (editor != null)
			{
				this.internalValueList = editor.internalValueList;
				this.showFontNamesInFont = editor.showFontNamesInFont;
				this.showFontTypeIndicator = editor.showFontTypeIndicator;
			}
		}
		#endregion
		
		#region CreateWrapperEditor

		/// <summary>
		/// Creates a new instance of the EmbeddableEditor object, copies the properties 
		/// of the called object’s instance into it, and then returns the new copy.
		/// </summary>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			FontNameEditor editor = new FontNameEditor(defaultOwner);
            editor.InitializeFrom(this);
			return editor;
		}
		#endregion
	}
}
