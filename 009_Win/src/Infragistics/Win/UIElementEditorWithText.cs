using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	/// <summary>
	/// UI element that displays the value of a text based editor.
	/// </summary>
	public class EditorWithTextUIElement 
		: EmbeddableEditorButtonUIElementBase
	{
		#region Private member variables

		internal const int interElementPadding = 1;

		private bool				mouseOver;
		private EditorWithText		editorWithText;
				
		// Used to make sure we don't call InvalidateItems within PositionChildElements
		//
		private bool inPositionChildElements = false;

		// these are needed to determine if the format of a value changes
		// 
		private object lastValue = null;
		private string lastFormat = null;
		private IFormatProvider lastFormatProvider = null;

		private bool hasAttemptedEditMode;

		// The appearance resolved while drawing and the drawing version it was resolved for.
		// 
		private CachedAppearanceData cachedAppearance;
		private int cachedAppearanceVersion;

		#endregion Private member variables
		
		#region Constructor

		/// <summary>
		/// Primary constructor. This constructor is called when the 
		/// element is initially created. 
		/// </summary>
		/// <param name="parentElement">The containing element</param>
		/// <param name="owner">The UI element's owner</param>
		/// <param name="editor">The UI element's editor</param>
		/// <param name="ownerContext">The context in which the element will be used.</param>
		/// <param name="includeEditElements">
		/// Flag indicating whether to include drop-down buttons (and/or spin buttons)
		/// in the embeddable UIElement.
		/// </param>
		/// <param name="reserveSpaceForEditElements">
		/// Flag indicating whether to reserve space for the drop-down buttons, even
		/// if the ownerContext does not indicate that the buttons should be included.
		/// </param>
		/// <param name="drawOuterBorders">
		/// Flag indicating whether to draw the outer borders of the embeddable UIElement.
		/// </param>
		/// <param name="isToolTip">
		/// Flag indicating whether we are in a tooltip
		/// </param>
		public EditorWithTextUIElement( UIElement parentElement, 
			EmbeddableEditorOwnerBase owner, 
			EmbeddableEditorBase editor, 
			object ownerContext, 
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip ) 
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
			this.editorWithText = editor as EditorWithText;
		}
		#endregion Constructor

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for this element.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedPropFlags">The properties that are needed.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			// Properties that are only resolved through the owner for the top level element.
			// 
			const AppearancePropFlags topLevelOnlyProps = (AppearancePropFlags)0xC00000000L;

			// While drawing, reuse the appearance resolved for the current drawing version.
			// 
			if ( null != this.cachedAppearance && this.cachedAppearanceVersion == this.ControlElement.DrawingVersion )
			{
				appearance = this.cachedAppearance.ResolvedAppearance;
				requestedPropFlags &= this.cachedAppearance.UnresolvedProps;
				return;
			}

			bool isDrawing = this.IsDrawing;
			AppearancePropFlags originalRequestedProps = requestedPropFlags;

			// When drawing, resolve all the render properties so they can be cached.
			// 
			if ( isDrawing )
				requestedPropFlags = AppearancePropFlags.AllRenderAndCursor;

			EmbeddableUIElementBase topElement = this.HighestLevelEmbeddableElement;

			if ( topElement.IsToolTip )
				EmbeddableEditorBase.ApplyToolTipAppearance( ref appearance, ref requestedPropFlags, this );

			bool isHotTracking = this.IsHotTracking;
			bool isTopElementInEditMode = topElement.IsInEditMode;

			if ( !isTopElementInEditMode )
				this.editorWithText.ResolveNullTextAppearance( ref appearance, ref requestedPropFlags, this.Owner, this.OwnerContext, isHotTracking );

			AppearancePropFlags excludedProps = 0;
			if ( topElement != this )
				excludedProps = requestedPropFlags & topLevelOnlyProps;

			requestedPropFlags &= ~excludedProps;

			ValidatorManager.MergeErrorAppearance( this, ref appearance, ref requestedPropFlags );

			bool resolvedByOwner = this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Text, isHotTracking );

			requestedPropFlags |= excludedProps;

			EmbeddableElementDisplayStyle displayStyle = this.Owner.GetDisplayStyle( this.OwnerContext );
			EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appearance, ref requestedPropFlags, this );
			EmbeddableEditorBase.MergeThemedEditAreaAppearance( this, ref appearance, ref requestedPropFlags );

			if ( !resolvedByOwner )
				EditorWithText.ApplyDefaultAppearance( ref appearance, ref requestedPropFlags );

			// The text box is displayed in edit mode so the background must be opaque.
			// 
			if ( isTopElementInEditMode && null != this.editorWithText && this.editorWithText.DisplaysTextBoxWhenInEditMode( this ) )
			{
				EditorWithText.MakeAppearanceOpaque( ref appearance );
				appearance.BackGradientStyle = GradientStyle.None;
			}

			// A nested element lets its container draw the background.
			// 
			if ( topElement != this )
			{
				if ( !this.IsInEditMode || !this.editorWithText.DisplaysTextBoxWhenInEditMode( this ) )
				{
					requestedPropFlags &= ~AppearancePropFlags.BackColor;
					appearance.BackColor = Color.Transparent;
					appearance.BackColor2 = Color.Transparent;
					requestedPropFlags &= ~AppearancePropFlags.BackColor2;
				}
			}

			if ( 0 != ( requestedPropFlags & AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.WindowFrame;
				requestedPropFlags ^= AppearancePropFlags.BorderColor;
			}

			if ( isDrawing )
			{
				this.cachedAppearance = new CachedAppearanceData( ref appearance, ref requestedPropFlags );
				requestedPropFlags &= originalRequestedProps;
				this.cachedAppearanceVersion = this.ControlElement.DrawingVersion;
			}
		}

		#endregion // InitAppearance

		#region Cursor

		/// <summary>
		/// Returns the cursor to be used when the mouse pointer is over this element.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{    
				if ( !this.Owner.UseDefaultEditorCursor( this.OwnerContext ) )
					return base.Cursor;

				if ( !this.Owner.IsEnabled( this.OwnerContext ) ||
					DefaultableBoolean.False == this.Owner.DrawAsActive( this.OwnerContext ) )
					return base.Cursor;

				// if the text can be edited directly, show the I-Beam cursor over the text
				if ( !this.Owner.MustSelectFromList( this.OwnerContext ) )
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.Cursor;

					// Get the resolved appearance
					this.InitAppearance( ref appData, ref requestedProps );

					if ( null == appData.Cursor && this.mouseOver )
					{
						bool displaysTextBoxWhenInEditMode = false;

						if ( this.HasChildElements )
						{
							ControlUIElementBase control = this.ControlElement;

							UIElement mouseEnteredElement = control.LastElementEntered;

							if ( mouseEnteredElement != null && 
								mouseEnteredElement != this &&
								!( mouseEnteredElement is EditorWithTextDisplayTextUIElement ) )
								displaysTextBoxWhenInEditMode = true;
						}

						if ( !displaysTextBoxWhenInEditMode )
							return Cursors.IBeam;
					}
						
				}

				return base.Cursor;
			}
		}


		#endregion Cursor

		#region DrawBackColor

		/// <summary>
		/// Draws the back color. In edit mode, unless the editor is a drop-down list, the resolved
		/// back color of the element is used.
		/// </summary>
		/// <param name="drawParams">Provides access to the drawing parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Use the default text box rendering for drop-down lists because utilizing 
			// GetAppearanceData results in the border color being drawn not allow the
			// user to see / match the edit state border color when themed elements are used.
			// 
			if ( this.IsInEditMode && null != this.editorWithText &&
				!this.editorWithText.IsDropDownList( this.Owner, this.OwnerContext ) )
			{
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor
					| AppearancePropFlags.BackColorDisabled;
				this.InitAppearance( ref appData, ref requestedProps );

				DrawUtility.DrawBackColor( drawParams.ControlElement != null ? drawParams.ControlElement.Control : null, 
					drawParams.Graphics, ref appData, this.Rect, drawParams.InvalidRect, this.Enabled, drawParams.AlphaBlendMode );
			}
			else
				base.DrawBackColor( ref drawParams );
		}
		#endregion DrawBackColor

		#region InternalSetLastValue
		
		internal void InternalSetLastValue( object lastValue, string format, IFormatProvider formatProvider )
		{
			this.lastValue = lastValue;
			this.lastFormatProvider = formatProvider;
			this.lastFormat = format;
		}

		#endregion	// InternalSetLastValue

		#region OnAfterDraw
		/// <summary>
		/// Called after a UIElement is drawn.
		/// </summary>
		/// <param name="defaultDrawParams"></param>
		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
			base.OnAfterDraw (ref defaultDrawParams);

			// The cached appearance is only valid while drawing.
			// 
			this.cachedAppearance = null;
		}
		#endregion OnAfterDraw
	
		#region OnBeforeDraw

		/// <summary>
		/// Called before a UIElement is drawn.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			if ( null != this.Owner && false == this.IsInEditMode )
			{
				string format;
				IFormatProvider formatProvider;
				object value = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );

				this.Owner.GetFormatInfo( this.OwnerContext, out format, out formatProvider );

				if ( this.lastFormat == format && this.lastFormatProvider == formatProvider)
				{
					if ( this.lastValue == value || (this.lastValue != null && this.lastValue.Equals( value )) )
						return;
				}
			
				this.lastValue = value;
				this.lastFormat = format;
				this.lastFormatProvider = formatProvider;
			}
			
			if ( false == this.inPositionChildElements )
				this.childElementsCollectionDirty = true;
			
			base.OnBeforeDraw ();
		}
		#endregion OnBeforeDraw

		#region PositionChildElements

		/// <summary>
		/// Positions the elements contained in the UIElement. 
		/// </summary>
		protected override void PositionChildElements()
		{
			if ( this.inPositionChildElements )
				return;

			try
			{
				this.inPositionChildElements = true;

				EditorWithText editorWithText = this.Editor as EditorWithText;

				// Allow groups/rows that have columns without editors to display themselves when 
				// there is no editor but still work when there is an editor
				//
				if ( null == editorWithText )
					return;				
									
				string text = editorWithText.GetElementText( HighestLevelEmbeddableElement, false );
				
				EditorWithTextDisplayTextUIElement displayTextElement =  (EditorWithTextDisplayTextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, 
					typeof( EditorWithTextDisplayTextUIElement ), true );

				if ( null == displayTextElement )
					displayTextElement = new EditorWithTextDisplayTextUIElement( this, text );
				else
				{
					displayTextElement.Text = text;

					displayTextElement.MultiLine   = false;
					displayTextElement.WrapText    = false;
					displayTextElement.Padding     = new Size( 0, 0 );
					displayTextElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
				}

				UIElementsCollection oldChildElments = this.childElementsCollection;
				this.childElementsCollection = null;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = (AppearancePropFlags)0;
				requestedProps = AppearancePropFlags.AllRender;
				this.InitAppearance( ref appData, ref requestedProps );

				Control control = this.Owner.GetControl( this.OwnerContext );

				if ( control != null )
				{
					Graphics g = DrawUtility.GetCachedGraphics( control );
					Font font = control.Font;

					// To apply font rotation to the tab stops ruler, we must create
					// a rotated font as well.
					// 
					Font rotatedFont = appData.CreateFont( font );
					if ( null != rotatedFont ) font = rotatedFont;

					try
					{
						SizeF tabStopWidth = g.MeasureString( "\t", font );
						float[] tabStopList = new float[] { tabStopWidth.Width };

						// set the tab stops and the first tab offset.
						displayTextElement.FirstTabOffset = 0;
						displayTextElement.TabStops = tabStopList;
					}
					finally
					{
						DrawUtility.ReleaseCachedGraphics( g );
						if ( null != rotatedFont ) rotatedFont.Dispose( );
					}
				}

				displayTextElement.TrackTextArea = this.Owner.DesignMode;				
			
				Rectangle clientRect = this.ClientRect;

				// In the WindowsVista display style leave room for the drop-down button.
				// 
				EmbeddableElementDisplayStyle displayStyle = this.Owner.GetDisplayStyle( this.OwnerContext );
				if ( EmbeddableElementDisplayStyle.WindowsVista == displayStyle
					&& this.Owner.MustSelectFromList( this.OwnerContext ) )
				{
					int buttonWidth = EditorWithTextBaseDropDownButtonUIElement.GetButtonWidth( displayStyle );
					clientRect.Width -=  buttonWidth + 2;
				}

				ICollection editorElements = this.CreateEditorElements( ref clientRect, oldChildElments );

				ICollection buttonElements = null;
				
				if ( this.IncludeEditElements || this.ReserveSpaceForEditElements )
					buttonElements = this.CreateButtonElements( ref clientRect, 
						this.IncludeEditElements, this.DisplayStyle, this.ClientRect, oldChildElments );

				// Re-use the existing elements. Otherwise you'll have performance problems when you scroll by 1 line at at time
				// within a grid vertically.
				//
				UIElement imgXPInkEditorButton = UIElement.ExtractExistingElement( oldChildElments, typeof( InkEditorPopupButtonUIElement ), false, null ) as UIElement;
				EditorWithTextOverflowIndicatorUIElement overflowIndicator = UIElement.ExtractExistingElement( oldChildElments, typeof( EditorWithTextOverflowIndicatorUIElement ), false, null ) as EditorWithTextOverflowIndicatorUIElement;

				// Re-use the existing image element, if present.
				//
				ImageUIElement imageElement = UIElement.ExtractExistingElement( oldChildElments, typeof( ImageUIElement ), true ) as ImageUIElement;

				#region Create Image Element

				// Add the editors's real elements
				//
				if ( null != editorElements )
				{
					foreach( UIElement element in editorElements )
						this.ChildElements.Add( element );
				}

				// Add the button elements if they are included
				//
				if ( null != buttonElements )
				{
					foreach( UIElement element in buttonElements )
						this.ChildElements.Add( element );
				}

				// Image first since this is the largest element...
				// save it aside since we may need the size information to
				// align/size the display text element...
				//
				Image image = this.GetImage( text, ref appData );

				ImageUIElement imageUIElement = null;

				int imageWidth = 0;

				#region Setup Image Element

				if ( null != image )
				{
					// Re-use the existing image element, if present.
					//
					imageUIElement = imageElement;
					if ( null == imageUIElement )
					{
						imageUIElement = new ImageUIElement( this, image );
					}
					else
					{
						imageUIElement.Image = image;

						// When setting the image, make sure we reset any previously specified ColorMaps.
						// Otherwise, they will persist across the reset. 
						imageUIElement.ColorMaps = null;
					}

					Color transparentColor = this.Owner.GetImageTransparentColor( this.OwnerContext );
					
					if (transparentColor != Color.Transparent)
					{
						ColorMap [] map = new ColorMap [1];			
						map[0] = new ColorMap();
						map[0].NewColor = Color.Transparent;							
						map[0].OldColor = transparentColor;        
						imageUIElement.ColorMaps = map;
					}	
			
					Size imageSize;

					this.GetImageSize( image, out imageSize );

					imageUIElement.Scaled = true;

					Rectangle imageRect = new Rectangle( clientRect.Left, clientRect.Top, imageSize.Width, imageSize.Height );			

					
					// Add the element to the child elements collection.
					// Otherwise it's not positioned and the embeddable element skips its rect when positioning
					// the display text element.
					// 
					this.ChildElements.Add( imageUIElement );
						
					DrawUtility.AdjustHAlign( appData.ImageHAlign,  ref imageRect, clientRect );
					DrawUtility.AdjustVAlign( appData.ImageVAlign,  ref imageRect, clientRect);
        
					// adjust the rect slightly so it looks like the look of a windows form
					//
					if (appData.ImageHAlign == HAlign.Left)
						imageRect.Offset(1, 0);
					else if (appData.ImageHAlign == HAlign.Right)
						imageRect.Offset(-1, 0);

					imageUIElement.Rect = imageRect;
					imageWidth = 1;
				}

                #endregion Setup Image Element

				#endregion // Create Element

				#region Display Text Element

				// See the largest width from our images so we can create room for
				// it within the text element area.
				//
				int largestImageWidth = this.GetLargestImageWidth( );
				int horizontalSpacing = 0;

				// if the text is right aligned, the text could overlap with the
				// combo button.
				EmbeddableUIElementBase topEmbed = this.HighestLevelEmbeddableElement;

				if (appData.TextHAlign == HAlign.Right
					&&				
					topEmbed != null &&
					!topEmbed.UseGdiPlus )
					horizontalSpacing = 2;

				if ( appData.ImageHAlign == HAlign.Center )
					displayTextElement.Rect = clientRect;
				else if ( null != imageUIElement )
				{
					Rectangle rect = clientRect;

					// Cache properties values which are used multiple times
					int horizontalImageSpacing = imageWidth;
					Rectangle imageRect = imageUIElement.Rect;
					int leftWithSpacing = imageRect.Left + horizontalImageSpacing;
					int width = clientRect.Width - ( Math.Max( imageRect.Width, largestImageWidth ) + horizontalImageSpacing * 2 );

					width -= horizontalSpacing;

					if ( appData.ImageHAlign == HAlign.Right )
						rect = new Rectangle( clientRect.Left, clientRect.Top, width, clientRect.Height );
					else
					{
						int left = Math.Max( imageRect.Right, leftWithSpacing ); 

						rect = new Rectangle( left + horizontalImageSpacing, clientRect.Top, width, clientRect.Height );
					}

					displayTextElement.Rect = rect;
				}
				else if ( null == imageUIElement )
				{
					// if there is no image, then set the offset because the left edge has a line
					// on it that is not an image, but is acting as a border and we need to put a
					// few more pixels between the text and the border.
					int leftOffset = 2;

					// only indent the text if the edit box is actually shown. Otherwise, we know
					// there will not be an edit box at all and the text wants to be left aligned.
					if ( !editorWithText.DisplaysTextBoxWhenInEditMode( this ) )
						leftOffset = 0;
                    
					if ( appData.ImageHAlign == HAlign.Right )
					{
						if ( largestImageWidth == 0 )
							leftOffset = 0;

						displayTextElement.Rect = new Rectangle( clientRect.Left,
							clientRect.Top, clientRect.Width - largestImageWidth - leftOffset - horizontalSpacing, clientRect.Height );
					}
					else
					{
						displayTextElement.Rect = new Rectangle( clientRect.Left + largestImageWidth + leftOffset,
							clientRect.Top, clientRect.Width - largestImageWidth - leftOffset - horizontalSpacing, clientRect.Height );
					}
				}

				displayTextElement.HotkeyPrefix = this.Owner.ShowHotkeyPrefix( this.OwnerContext ) ? HotkeyPrefix.Show : HotkeyPrefix.None;
				
				// Tooltips always display multiple lines.
				//
				bool multiLine = !this.IsToolTip ? this.Owner.IsMultiLine( this.OwnerContext ) : true;
				
				// Continue to do the column wrapping even if the MultiLine of the editor element
				// is false.
				//
				displayTextElement.MultiLine = true;

				Size padding;

				// Resolve the padding metrics from the owner
				if ( this.Owner.GetPadding( this.OwnerContext, out padding ) )
					displayTextElement.Padding = padding;

				displayTextElement.WrapText = this.IsToolTip ? true : ( multiLine ? this.Owner.WrapText( this.OwnerContext ) : false );

				// Always use the TextVAlign.Top when MultiLine is true. It's unwarranted for the multi-line
				// editors to use the default, Middle, text v-align.
				// 
				if ( multiLine )
					displayTextElement.TextVAlign = VAlign.Top;
				else
					displayTextElement.TextVAlign = VAlign.Default;

				bool isDropDownList = editorWithText.IsDropDownList( this.Owner, this.OwnerContext );
                
				if ( this.IsInEditMode && !isDropDownList )
				{
					Debug.Assert(null != editorWithText, "How can we be in edit mode if the editor is null or not an EditorWithText?");

					if ( null == editorWithText )
						return;

					// Leave the room that images would have normally taken.
					// 
					int leftAdjust = imageWidth + 2;

					int essentialOffset = 0;
					if ( !this.UseGdiPlus || this.Owner.IsEditorAlwaysInEditMode( this.Editor ) )
						leftAdjust = imageWidth;										
					
					// Set the clipRect equal to the TextBound of the element
					Rectangle elementRect = displayTextElement.Rect;                    

					Size paddingSize = displayTextElement.Padding;
					
					// Set the rect of the textbox.
					editorWithText.TextBoxRect = new Rectangle( elementRect.Left + leftAdjust + paddingSize.Width, elementRect.Top + essentialOffset + paddingSize.Height,
						elementRect.Width - leftAdjust - paddingSize.Width * 2, elementRect.Height - paddingSize.Height * 2 + this.SpellCheckerOffset );

					Rectangle textBoxBounds = editorWithText.TextBoxRect;
					this.ConstrainRectToClipRect( ref textBoxBounds );
					editorWithText.TextBoxRect = textBoxBounds;
						
					// NOTE: We'll only bother showing the filler element if the edit
					// control is visible. If we don't do this, the combo will look odd
					// when the edit control is visible since the editing area will have
					// changed (due to the edit control being visible). Note that the
					// conditional to make sure the edit area isn't visible is the only
					// place we don't add the edit element... the editor will create the
					// filler element as well as the edit control as part of the populate
					// child elements process which is executed after we are done here...
					//
					if ( !this.IsInEditMode && editorWithText.ShouldDisplayTextElement( this.Owner, this.OwnerContext ) )
						this.ChildElements.Add( displayTextElement );						
				}
				else if ( editorWithText.ShouldDisplayTextElement( this.Owner, this.OwnerContext ) )
					this.ChildElements.Add( displayTextElement );				

				#endregion Display Text Element

				#region Create XP Ink Editor Button Element

				// If the ink button is to be shown, create a button on the right with an ink pen
				// icon which when clicked drops down an ink editing window.
				//
				IInkProvider inkProvider = this.InkProvider;
                    
				if ( editorWithText.ResolveShowInkButton( inkProvider, this.Owner, this.OwnerContext ) 
					&& editorWithText.ShouldDisplayTextElement( this.Owner, this.OwnerContext ) 
					&& !isDropDownList && this.IncludeEditElements )
				{
					// Reuse the existing element if available.
					//
					InkEditorPopupButtonUIElement popupButtonElement = inkProvider.GetInkEditorPopupButtonUIElement( this, imgXPInkEditorButton );

					if ( null != popupButtonElement )
					{						
						Rectangle rectButton = displayTextElement.Rect;
						Rectangle rectTextWithoutButton = rectButton;

						Size inkButtonSize = inkProvider.GetInkEditorPopupButtonSize( new Size( rectButton.Height, rectButton.Height ) );
						rectButton.X = rectButton.Right - inkButtonSize.Width;
						rectButton.Width = inkButtonSize.Width;
						rectButton.Y += ( rectButton.Height - inkButtonSize.Height ) / 2;
						rectButton.Height = inkButtonSize.Height;
						
						popupButtonElement.Rect = rectButton;

						// Don't allow the text to overlap with the button
						displayTextElement.Rect = new Rectangle(rectTextWithoutButton.Location, 
							new Size(rectTextWithoutButton.Width - rectButton.Width, rectTextWithoutButton.Height));

						if ( null != editorWithText && this.IsInEditMode )
						{
							Rectangle tbr = editorWithText.TextBoxRect;
							editorWithText.TextBoxRect = new Rectangle( tbr.Location, new Size( tbr.Width - rectButton.Width, tbr.Height ) );
						}
						
						this.ChildElements.Add( popupButtonElement );
					}
				}

				#endregion Create XP Ink Editor Button Element	

				// In edit mode make sure the text box has the correct appearance and
				// is positioned at the text box rect.
				// 
				if ( null != editorWithText && !isDropDownList && this.IsInEditMode )
				{
					EmbeddableTextBox editBox = editorWithText.TextBox;
					
					editBox.ApplyAppearance( );

					if ( editorWithText.TextBoxRect != editBox.Bounds
						&& ! editBox.AutoSizeEditInfo.ProcessingAutoEdit )
						editBox.PositionControl( editorWithText.TextBoxRect );
				}
				
				#region Create OverflowIndicator

				bool canOverflow = null != this.GetDescendant( typeof( EditorWithTextDisplayTextUIElement ) );
				bool indicateOverflow;
				bool showToolTip;
				System.Drawing.Image overflowIndicatorImage;
				this.Owner.ShouldShowOverflowIndicator( this.OwnerContext
					, out indicateOverflow
					, out showToolTip
					, out overflowIndicatorImage );

				// The overflow indicator is shown when the text does not fit the element.
				//
				bool showOverflowIndicator = canOverflow && indicateOverflow
					&& !this.Rect.IsEmpty
					&& !this.IsDataFullyVisibleHelper( false );

				// Tooltips never display the overflow indicator.
				//
				if ( null != this.HighestLevelEmbeddableElement && this.HighestLevelEmbeddableElement.IsToolTip )
					showOverflowIndicator = false;

				if ( showOverflowIndicator )
				{
					// Make room for the overflow indicator within the display text element's rect.
					//
					Rectangle textBounds = displayTextElement.Rect;
					Size textSize = new Size( textBounds.Width - 13, textBounds.Height );
					displayTextElement.Rect = new Rectangle( textBounds.Location, textSize );

					string overflowText = editorWithText.GetElementText( this, false );

					// Create the element if necessary
					//
					if ( null == overflowIndicator )
						overflowIndicator = new EditorWithTextOverflowIndicatorUIElement( this, overflowText );
					else
						overflowIndicator.Initialize( overflowText );

					// Check to see if a property was set on the editor
					//
					object resolvedProp;

					if ( !editorWithText.StylePropertyCache.GetCachedProperty( Owner, OwnerContext, (int)EditorWithText.CachedStyleProperties.OverflowIndicatorImage, out resolvedProp ) )
						resolvedProp = editorWithText.StylePropertyCache.CachePropertyValue( Owner, OwnerContext, (int)EditorWithText.CachedStyleProperties.OverflowIndicatorImage, overflowIndicatorImage, null, editorWithText.OverflowIndicatorImageDefault );

					overflowIndicatorImage = (System.Drawing.Image)resolvedProp;
					overflowIndicator.Image = overflowIndicatorImage;

					// position it to the right of the display text and center it vertically
					textBounds = displayTextElement.Rect;
					Rectangle overflowRect = new Rectangle( textBounds.Right, textBounds.Y, 13, 15 );
					DrawUtility.AdjustVAlign( VAlign.Middle, ref overflowRect, displayTextElement.RectInsidePadding );			
			
					// set the rect and add to the collection
					overflowIndicator.Rect = overflowRect;
					this.ChildElements.Add( overflowIndicator );
				}

				#endregion Create OverflowIndicator	
			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

		#endregion PositionChildElements

		#region ConstrainRectToClipRect

		private void ConstrainRectToClipRect( ref Rectangle rect )
		{
			Rectangle clipRect = this.ClipRect;

			int left = Math.Max( rect.Left, clipRect.Left );
			int top  = Math.Max( rect.Top,  clipRect.Top );
			int right = Math.Min( rect.Right, clipRect.Right );
			int bottom = Math.Min( rect.Bottom, clipRect.Bottom );

			rect = new Rectangle( left, top, right - left, bottom - top );
		}

		#endregion // ConstrainRectToClipRect

		#region Enabled

		/// <summary>
		///  Returns or sets whether the associated control is enabled.
		/// </summary>
		/// <remarks>
		/// <p class="body">Controls can be individually disabled, which means visually to gray out the control and to prevent user input. Usually the Enabled property of the parent control cascades down to all the controls it contains, which disables the whole set of its containees. This property can be used to disable or enable an individual control, or update the disabled status of the entire group of an parent control and all its child controls.</p>
		/// </remarks>
		public override bool Enabled
		{
			get
			{
				return this.Owner.IsEnabled( this.OwnerContext );
			}
			set
			{
				base.Enabled = value;
			}
		}

		#endregion // Enabled

		#region OnBeforeEnterEditMode
		internal override void OnBeforeEnterEditMode()
		{
			this.hasAttemptedEditMode = true;
		}
		#endregion // OnBeforeEnterEditMode

		#region OnMouseDown
		
		/// <summary>
		/// Handles the mouse down message. If the some part of the editor is in edit mode or if the editor must select from the list, it calls EmbedableEditorButtonUIElementBase. This method allows the embeddable UIElement to handle displaying the actual editor when it is clicked on, so that the editor does not have to override the whole process and deal with the plumming, and so that the typical behavior that the user is used to is still maintained.
		/// </summary>
		/// <param name="e">Data about the event.</param>
		/// <param name="adjustableArea">
		/// Flag indicating whether the mouse has been captured for elements in the area
		/// where the embeddable UIElement lives.
		/// </param>
		/// <param name="captureMouseForElement">
		/// Element for which to capture the mouse on capture mouse messages.
		/// If set to null, the that will have the OnMouseMove and OnMouseUp
		/// called on it will be the top most element.
		/// </param>
		/// <returns>whether the default handling for the message should be skipped. If false, the default Control.OnMouseDown message will be called.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			EmbeddableUIElementBase embeddableParent = this.HighestLevelEmbeddableElement;
            
			EmbeddableMouseDownEventArgs metaData = new EmbeddableMouseDownEventArgs( 
				embeddableParent, 
				false, 
				e, 
				false, 
				false );
			
			if ( this.editorWithText.DisplaysTextBoxWhenInEditMode( this ) )
				this.editorWithText.EnteringEditFromMouseClick = true;
			else
				this.editorWithText.EnteringEditFromMouseClick = false;

			this.hasAttemptedEditMode = false;

			// handle mouse clicking on the button and dropping down... 
			bool baseResult = this.OnMouseDown(metaData, adjustableArea, ref captureMouseForElement);
			// NOTE: we can only end up in one situation - either the editor 
			// isn't required in edit mode and element becomes the current item
			// or we end up in edit mode... as such we know that if an attempt
			// to enter edit mode was made and we are not in edit mode, the
			// operation didn't fully succeed, so we return true so the caller
			// knows what's going on.
			//
			if ( this.hasAttemptedEditMode && !this.IsInEditMode )
				return true;
			
			if ( e.Button == MouseButtons.Left )
			{
				// we need to handle entering edit mode if we haven't
				// already done so...
				//
				EditorWithText editor = this.Editor as EditorWithText;

				if ( !this.IsInEditMode && this.Owner.EnterEditModeOnClick( this.OwnerContext ) )
				{
					// Call EnterEditMode with the highest level embeddable element.
					//
					editor.EnterEditMode( this.HighestLevelEmbeddableElement );

					// When the text box doesn't already have the focus, give the focus to
					// the control and exit edit mode if that fails.
					// 
					if ( editor.IsInEditMode && editor.ElementBeingEdited == this.HighestLevelEmbeddableElement
						&& !this.editorWithText.TextBox.Focused )
					{
						Control ctrl2 = this.HighestLevelEmbeddableElement.Owner.GetControl(this.HighestLevelEmbeddableElement.OwnerContext);

						if ( null != ctrl2 && !ctrl2.Focus( ) )
							editor.ExitEditMode( true, true );
					}
				}

				if ( !metaData.EmbeddableElement.IsInEditMode )
					return metaData.EatMessage;

				bool dropDown = false;

				// if this is a drop down list that displays its list on
				// mouse down, drop the list down...
				//
				if ( this.IsInEditMode && this.editorWithText.IsDropDownList( this.Owner, this.OwnerContext ) 
					&& this.editorWithText.DisplayDropDownListOnMouseDown( this.Owner, this.OwnerContext ) )
					dropDown = this.Editor.DropDown();
				
				if ( dropDown )
					metaData.EatMessage = true;
			

				return metaData.EatMessage;
			}
			return baseResult;
		}
		#endregion OnMouseDown

		#region BorderStyle
		
		/// <summary>
		/// Returns or sets a value indicating the border style to use with this element. Equal to the Owner's element border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return EditorWithText.CalculateBorderStyle( this );
			}
			set
			{
			}
		}
		#endregion BorderStyle

		#region GetImage
		internal Image GetImage( string text, ref AppearanceData appData )
		{
			bool inEditMode = this.IsInEditMode;
			IValueList list = this.editorWithText.GetValueList( this );

			if ( null == list )
				return this.GetImageFromAppearanceData( ref appData );

			// if we are in edit mode and the image has to be centered then
			// just ignore the image and return null to avoid the image appearing
			// twice
			if ( inEditMode && appData.ImageHAlign == HAlign.Center && list.ShouldDisplayText )
				return null;

			if ( null == list )
				return null;

			if ( false == list.ShouldDisplayImage )
				return null;

			// In edit mode use the selected item of the list, otherwise
			// use the index stored in the editor context.
			//
			int itemIndex = -1;
			if ( inEditMode && !this.Editor.IsEnteringEditMode )
			{
				itemIndex = list.SelectedItemIndex;
				if (itemIndex > -1) 
				{
					object selectedItem = this.Editor.IsValid ? this.Editor.Value : null;
					if (null != selectedItem) 
					{
						// verify that the matched value is equal
						object curItemValue = list.GetValue(itemIndex);

						if (!object.Equals(curItemValue, selectedItem)) 
						{
							// reset the matched index
							list.GetText(selectedItem, ref itemIndex);
						}
					}
				}
			}
			else
			{
				object tmpEditorContext = this.Owner.GetEditorContext( this.OwnerContext );
				if (tmpEditorContext is int)
					itemIndex = (int)tmpEditorContext;
			}

			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
            
			if ( itemIndex > -1 &&
				itemIndex < list.ItemCount )
			{
				list.ResolveItemAppearance( itemIndex, ref appData, ref requestedProps, this.GetComponentRole() );

				// Check whether the image property was set, since the user could be setting
				// null explicitly and expect the image not to show at all.
				// 
				if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
					return this.GetImageFromAppearanceData( ref appData );				

				return this.GetImageFromAppearanceData( ref appData );				
			}
            
			// retrieve the image from the editor as a default

			// Save the existing image (from the editor) off
			Image defaultImage = this.GetImageFromAppearanceData( ref appData );
			appData.Image = null;
			
			Image dtImage = null;

			if ( list.ShouldDisplayText )
			{
				itemIndex = -1;
				list.GetValue( text, ref itemIndex );

				if ( itemIndex > -1 && itemIndex < list.ItemCount )
				{
					list.ResolveItemAppearance( itemIndex, ref appData, ref requestedProps, this.GetComponentRole() );
					
					if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
						dtImage = this.GetImageFromAppearanceData( ref appData );
				}
			}
			else if ( inEditMode )
			{
				list.ResolveItemAppearance( list.SelectedItemIndex, ref appData, ref requestedProps, this.GetComponentRole() );
				
				if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
					dtImage = this.GetImageFromAppearanceData( ref appData );				
			}
			else
			{
				itemIndex = -1;
				object newTypedText = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );

				list.GetText( newTypedText, ref itemIndex );
				if ( itemIndex > -1 )
				{
					list.ResolveItemAppearance( itemIndex, ref appData, ref requestedProps, this.GetComponentRole() );
					
					if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
						dtImage = this.GetImageFromAppearanceData( ref appData );				
				}
			}

			// If we found the item (index > -1), then set the context.
			//
			if (itemIndex > -1)
				this.Owner.SetEditorContext( this.OwnerContext, itemIndex );

			// return the default image if there is none from the context-dependant information
			if (null == dtImage)
				dtImage = defaultImage;

			return dtImage;
		}
        #endregion GetImage

		#region GetImageFromAppearanceData
		
		internal Image GetImageFromAppearanceData( 
			ref AppearanceData appData)
		{
			if ( false == appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
				return null;

			return appData.Image is Image ? (Image)appData.Image
				: (null == this.HighestLevelEmbeddableElement || null == this.HighestLevelEmbeddableElement.Owner ? null
				: appData.GetImage( this.HighestLevelEmbeddableElement.Owner.GetImageList(this.OwnerContext) ) ) ;
		}
		#endregion GetImageFromAppearanceData

		#region IsInEditMode
		
		/// <summary>
		/// Returns true if the this EditorWithTextUIElement is in Edit Mode
		/// </summary>
		public override bool IsInEditMode
		{
			get
			{
				if (this.Editor.IsInEditMode)
				{
					return this.HighestLevelEmbeddableElement == this.Editor.ElementBeingEdited;
				}

				return false;
			}
		}
		#endregion // IsInEditMode

		#region GetImageSize

		internal void GetImageSize( Image img, out Size imageSize )
		{
			Size originalImageSize = null != img ? img.Size : Size.Empty;
			this.GetImageSize(originalImageSize, out imageSize);
		}
		internal void GetImageSize( Size originalImageSize, out Size imageSize )
		{
			if (originalImageSize.Width == 0 || originalImageSize.Height == 0)
			{
				imageSize = Size.Empty;
				return;
			}

			// the aspect ratio will determine how the image needs 
			// to be scaled, based on the client rectangle.
			float aspectRatio;
			aspectRatio = ( (float)originalImageSize.Width / (float)originalImageSize.Height);

			// The size of the image needs to take into account the
			// client rectangle, but also account for the size of the image
			// in questions, otherwise we'll wind up scaling an image
			// that is smaller than the client rect into the client rect.
			//
			Rectangle clientRect = this.ClientRect;
			
			if ( this.Owner.GetSizeOfImages( this.OwnerContext, out imageSize ) )
			{
				// let the owner's image size control how big it should be
				// but it should never exceed the client rectangle of the editor itself.
				//
				Size tmp = new Size( (int)( ( clientRect.Height - 2 ) * aspectRatio ), clientRect.Height - 2 );
				imageSize.Width  = Math.Min( tmp.Width,  imageSize.Width );
				imageSize.Height = Math.Min( tmp.Height, imageSize.Height );
			}
			else
			{
				// if the image is smaller than the clientRect, use that as the image size.
				//
				if (originalImageSize.Height <= clientRect.Height - 2 && originalImageSize.Width <= clientRect.Width - 2)
				{
					imageSize = originalImageSize;
					return;
				}

				// Set the image size so it's height is the
				// client rectangle's height and then set its
				// width based on that.
				//
				imageSize = new Size((int)((clientRect.Height - 2) * aspectRatio), clientRect.Height - 2);

				// if the width is too great, shrink out the height of the rectangle, set the
				// imageSize rectangle's height to that and set the width to the client width.
				// this will preserve the image's aspect ratio and maintain the largest 
				// image size without distorting the image
				//
				if (imageSize.Width > clientRect.Width - 2)
				{
					// image size the the width of the whole element client rect.
					// compute the height based on the aspect ratio...
					//
					int height = (int)((clientRect.Width - 2) * (1f / aspectRatio));
					height = Math.Min(clientRect.Height - 2, height);
					imageSize = new Size( clientRect.Width - 2, height );
				}
			}
		}

		#endregion GetImageSize

		#region GetLargestImageWidth

		internal int GetLargestImageWidth()
		{
			Size sizeOfImage = Size.Empty;
			IValueList list = this.Owner.GetValueList( this.OwnerContext );

			if (null == list || !list.ShouldDisplayImage)
				return 0;

			Infragistics.Win.AppStyling.ComponentRole role = StyleUtilities.GetComponentRole( this.Owner, this.OwnerContext );

			if ( list is ValueList )
			{
				ValueList vl = list as ValueList;
				if ( !vl.ItemHasImages )
					return 0;
			}

			// If the list provides the size, just get out.
			//
			if (list is IProvideItemImageSize)
			{
				this.GetImageSize( ((IProvideItemImageSize)list).GetItemImageSize( role, this.GetImageList() ), out sizeOfImage );
				return this.GetLargestImageWidthHelper( ref sizeOfImage, sizeOfImage.Width ); 
			}
			
			int selectableItemCount = list.ItemCount;

			if ( list is ValueList )
			{
				ValueList vl = list as ValueList;

				if ( null != vl && null != vl.MRUListProvider && null != vl.MRUListProvider.MRUList )
					selectableItemCount -= vl.MRUListProvider.MRUList.Count;
			}

			Image tmpImage = null;
			int largestImageWidth = 0;

			for ( int itemIndex = 0; itemIndex < selectableItemCount; itemIndex++ )
			{
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;
				list.ResolveItemAppearance( itemIndex, ref appData, ref requestedProps, role );

				tmpImage = this.GetImageFromAppearanceData( ref appData );
				if (tmpImage != null)
				{
					this.GetImageSize( tmpImage, out sizeOfImage );
					largestImageWidth = Math.Max(largestImageWidth, sizeOfImage.Width);
				}
			}

			return this.GetLargestImageWidthHelper( ref sizeOfImage, largestImageWidth ); 
		}

		#endregion GetLargestImageWidth

		#region GetLargestImageWidthHelper

		private int GetLargestImageWidthHelper( ref Size imageSize, int largestWidth )
		{
			// If the largest width was calculated as 0 then leave it alone, 
			// otherwise let the owner set the size, but restrict the size 
			// to the height of the element.
			//
			if (0 == largestWidth )
				return largestWidth;           
    
			// Calculate based on the client rect..
			if ( this.Owner.GetSizeOfImages( this.OwnerContext, out imageSize ) )
			{
				imageSize.Width = Math.Min( this.ClientRect.Height, imageSize.Width );
				return imageSize.Width;
			}

			return Math.Max( largestWidth, imageSize.Width );
		}
		#endregion GetLargestImageWidthHelper

	    #region DisplayStyle
	    /// <summary>
	    /// The display style 
	    /// </summary>
		internal EmbeddableElementDisplayStyle DisplayStyle
	    {
	        get  
	        {
				return this.Owner.GetDisplayStyle( this.OwnerContext );
	        }
	    }
	    #endregion DisplayStyle

	    #region ClientRect
	    /// <summary>
	    /// The client rectangle that should be used to paint editors
	    /// elements if they override this and if they call this method 
	    /// to get the client rectangle. This will also do the adjustment
	    /// of the drawing rectangle based on the display style.
	    /// </summary>
		internal System.Drawing.Rectangle ClientRect
	    {
	        get  
	        {
				Rectangle bounds = this.ClientRectHelper;
				
				// If the embeddable element displays a spell checker, leave room
				// for it at the bottom, unless the editor is multi-line and not in edit mode.
				// 
				if ( ( null != this.editorWithText && this.editorWithText.IsInEditMode ) || !this.Owner.IsMultiLine( this.OwnerContext ) )
					bounds.Height -= this.SpellCheckerOffset;
				
				return bounds;
			}
	    }
		#endregion ClientRect

	    #region ClientRectHelper
	    // <summary>
	    // Helper method that returns the client rect.
	    // </summary>
		private Rectangle ClientRectHelper
		{
			get
			{
				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;
				
				if ( null != this.Parent )
				{
					// Check for an ancestor of EmbeddableUIElementBase, because there could
					// be other elements between it and this element.
					//
					EmbeddableUIElementBase embeddableParent = this.Parent.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
					if ( null != embeddableParent )
					{
						if ( EmbeddableElementDisplayStyle.WindowsVista == displayStyle
							&& embeddableParent.Owner.MustSelectFromList( embeddableParent.OwnerContext ) )
							return embeddableParent.RectInsideBorders;

						return this.Rect;
					}
				}

				if ( EmbeddableElementDisplayStyle.Standard == displayStyle )
					return this.RectInsideBorders;
				else
				{
					Rectangle r = this.Rect;
					EditorWithText.DeflateForDisplayStyle( displayStyle, ref r );
					return r;
				}
			}
		}

	    #endregion ClientRectHelper

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the UIElement
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.mouseOver = true;
			
			base.OnMouseEnter();
			
			if ( !this.Owner.SuppressEnterLeaveInvalidation( this.OwnerContext ) )
				this.Invalidate();
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the UIElement
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.mouseOver = false;

			base.OnMouseLeave();

			if ( !this.Owner.SuppressEnterLeaveInvalidation( this.OwnerContext ) )
				this.Invalidate();
		}

		#endregion // OnMouseLeave

		#region IsDataFullyVisible

		/// <summary>
		/// Returns true if all the element's data is fully visible. This check is usually slow and should only be used when it
		/// is required to find out whether the data is fully visible. This is typically overriden by editors since they have to display
		/// the data.
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				return this.IsDataFullyVisibleHelper( true );
			}
		}

		// checkClipRect: When true it checks the clip rect to see if the data is fully visible as oppose to the preffered size.
		// Set it to false in such cases when the computed clip rect of the element is not correct yet.
		private bool IsDataFullyVisibleHelper( bool checkClipRect )
		{
			return this.IsDataFullyVisibleHelperCLR2( checkClipRect );
		}

		private bool IsDataFullyVisibleHelperCLR2( bool checkClipRect )
		{
			// Check to see the the embeddable element is containing a display text element
			//
			EditorWithText editorWithText = this.Editor as EditorWithText;
			if ( null != editorWithText && !editorWithText.ShouldDisplayTextElement( this.Owner, this.OwnerContext ) )
				return true;
			
			EditorWithTextDisplayTextUIElement displayTextElement = this.GetDescendant(typeof(EditorWithTextDisplayTextUIElement)) as EditorWithTextDisplayTextUIElement;
			if ( null == displayTextElement )
				return false;

			Control control = this.Owner.GetControl( this.OwnerContext );

			if ( control == null )
				return false;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			this.InitAppearance( ref appData, ref requestedProps );
			EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext = this.OwnerContext;

			Graphics graph = owner.GetCachedGraphics( ownerContext );
			Font font = appData.CreateFont( control.Font );
			Size textSize = Size.Empty;
			Rectangle clipRect = displayTextElement.RectInsidePadding;

			// If this is a multiline text, we should take into account those factors also.
			if ( font != null )
			{
				if ( displayTextElement.MultiLine ) 
					textSize = Size.Ceiling( DrawUtility.MeasureString( graph, displayTextElement.Text, font, clipRect.Width, owner, ownerContext ) );
				else
					textSize = Size.Ceiling( DrawUtility.MeasureString( graph, displayTextElement.Text, font, owner, ownerContext ) );
			}
			else
				if ( displayTextElement.MultiLine ) 
					textSize = Size.Ceiling( DrawUtility.MeasureString( graph, displayTextElement.Text, control.Font, clipRect.Width, owner, ownerContext ) );
				else
					textSize = Size.Ceiling( DrawUtility.MeasureString( graph, displayTextElement.Text, control.Font, owner, ownerContext ) );

			if ( null != font )
				font.Dispose();
			owner.ReleaseCachedGraphics( graph );

			// Check both the width / height 
			if ( textSize.Width > clipRect.Width || textSize.Height > clipRect.Height )
				return false;

			if ( checkClipRect )
			{
				Rectangle cr = displayTextElement.ClipRect;
				if ( textSize.Width > cr.Width || textSize.Height > cr.Height )
					return false;
			}

			return true;
		}

		#endregion // IsDataFullyVisible


		// Elements with buttons need to draw their themed client area themselves.
		// 
		#region DrawTheme

		/// <summary>
		/// Overridden. Performes the XP draw.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			UltraControlBase ctl = drawParams.ControlElement.Control as UltraControlBase;

			if ( null == ctl || ! ctl.UseOsThemesResolved )
				return false;

			UIElement topElement = this.HighestLevelEmbeddableElement;
            if ( topElement != this )
                return false;

			if ( ! this.DrawOuterBorders )
				return false;

			if ( EmbeddableElementDisplayStyle.Standard != this.DisplayStyle )
				return false;

			ThemedEdit.EditState editState = ThemedEdit.EditState.Normal;

			if ( this.Owner.IsReadOnly( this.OwnerContext ) )
				editState = ThemedEdit.EditState.ReadOnly;

			if ( !this.Owner.IsEnabled( this.OwnerContext ) )
				editState = ThemedEdit.EditState.Disabled;

			bool isUsed = XPThemes.Edit.DrawEditArea( editState, ref drawParams, 
				this.Rect, drawParams.InvalidRect );

			if ( isUsed )
				this.DrawImageBackground( ref drawParams );

			return isUsed;
		}


		#endregion // DrawTheme
		
		#region CreateEditorElements

		/// <summary>
		/// Used to create the UIElements that make up the left side (as opposed to the buttons) of the embeddable element.
		/// </summary>
		/// <param name="clientRect">The client rect.</param>
		/// <param name="uIElementsCollection">The UIElementsCollection to reuse UIElements from.</param>
		/// <returns>A collection of UIElements.</returns>
		protected virtual ICollection CreateEditorElements( ref Rectangle clientRect, UIElementsCollection uIElementsCollection )
		{
			return null;
		}

		#endregion CreateEditorElements

		#region Initialize

		/// <summary>
		/// Initializes an embeddable UIElement for use.
		/// </summary>
		/// <param name="owner">The EmbeddableEditorOwnerBase object responsible for the embeddable UIElement.</param>
		/// <param name="editor">The instance of the EmbeddableEditorBase used to edit information for the embeddable UIElement.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="includeEditElements">
		/// Flag indicating whether to include drop-down buttons (and/or spin buttons) in the embeddable UIElement.
		/// </param>
		/// <param name="reserveSpaceForEditElements">
		/// Flag indicating whether to reserve space for the drop-down buttons, even if the ownerContext does not indicate that the buttons should be included.
		/// </param>
		/// <param name="drawOuterBorders">
		/// Flag indicating whether to draw the outer borders of the embeddable UIElement.
		/// </param>
		/// <param name="isToolTip">
		/// Flag indicating whether we are in a tooltip
		/// </param>
		public override void Initialize( EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, 
			object ownerContext, bool includeEditElements,
			bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			// Discard the cached appearance.
			// 
			this.cachedAppearance = null;

			base.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

		#endregion // Initialize

		#region GetImageList

		private System.Windows.Forms.ImageList GetImageList()
		{
			if ( null == this.HighestLevelEmbeddableElement || null == this.HighestLevelEmbeddableElement.Owner )
				return null;

			return this.HighestLevelEmbeddableElement.Owner.GetImageList(this.OwnerContext);
		}

		#endregion // GetImageList

		#region SpellCheckerOffset 

		// Returns the number of pixels to leave at the bottom of the element
		// for a spell checker.
		//  
		private int SpellCheckerOffset
		{
			get
			{
				int offset = 0;
				
				// If we have a spell checker UI Element on the element, we need to leave some
				// space at the bottom for it.
				// 
				Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker spellChecker = null != this.Owner ? this.Owner.GetSpellChecker( this.OwnerContext ) : null;
				if ( null != spellChecker )
					offset = 3;

				return offset;
			}
		}

		#endregion // SpellCheckerOffset 


		#region CachedAppearanceData class

		// Holds the appearance resolved while drawing.
		// 
		private class CachedAppearanceData
		{
			public AppearanceData ResolvedAppearance;
			public AppearancePropFlags UnresolvedProps;

			public CachedAppearanceData( ref AppearanceData resolvedAppearance, ref AppearancePropFlags unresolvedProps )
			{
				this.ResolvedAppearance = resolvedAppearance;
				this.UnresolvedProps = unresolvedProps;
			}
		}

		#endregion // CachedAppearanceData class
	}
}
