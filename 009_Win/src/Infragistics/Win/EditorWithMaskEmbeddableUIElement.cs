using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;


using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	/// <summary>
	/// A UIElement derived from <see cref="EmbeddableUIElementBase"/> which is used to represent the editing area of a <see cref="Win.UltraWinMaskedEdit.MaskedEditUIElement"/>.
	/// </summary>
	public class EditorWithMaskEmbeddableUIElement : EmbeddableEditorButtonUIElementBase
	{
		private MaskInfo				maskInfo									= null;
        private MaskedEditUIElement     maskEditElement = null;
        private EditorWithMaskSpinButtonUIElement   maskSpinElement = null;
        private bool inPositionChildElements;

		#region Constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="parentElement">The parent UIElement.</param>
		/// <param name="owner">The EditorOwner that owns this instance.</param>
		/// <param name="editor">The Editor that is hosting this instance.</param>
		/// <param name="ownerContext">The instance of the context object that is targetted by the EditorOwner. This is what is passed as the 'context' argument to methods on the EditorOwner instance (e.g. EditorOwner.GetValue).</param>
		/// <param name="includeEditElements">If true, the edit chrome (e.g. spin buttons and/or dropdown buttons) are created and added as child elements.</param>
		/// <param name="reserveSpaceForEditElements">If true, the area of the element that would normally be occupied by any edit chrome (e.g. spin buttons and/or dropdown buttons), is reserved by indenting the element's border area accordingly.</param>
		/// <param name="drawOuterBorders">If true, the element will draw its border if specified by the <see cref="EmbeddableEditorBase.BorderStyle"/> property.</param>
		/// <param name="isToolTip">Specifies if the element is being used as a tooltip.</param>
		public EditorWithMaskEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip) : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		#endregion //Constructor

		#region InitParent
		internal void InitParent(UIElement parent)
		{
			this.parentElement = parent;
		}
		#endregion InitParent

		#region MaskedEdit

		internal EditorWithMask MaskedEdit
		{
			get
			{
				return (EditorWithMask)this.Editor;
			}
		}
		#endregion MaskedEdit

		#region EditInfo

		internal EditInfo EditInfo
		{
			get
			{
				EditorWithMask maskedEditor = this.MaskedEdit;

				return this == maskedEditor.MaskedEditElementBeingEdited ? maskedEditor.EditInfo : null;
			}
		}

		#endregion //EditInfo 

		#region MaskInfo

		internal MaskInfo MaskInfo
		{
			get
			{
				if (null == this.maskInfo)
					this.OnBeforeDraw();

				return this.maskInfo;
			}
		}
		#endregion //MaskInfo

		#region DisplayStyle

		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				EmbeddableEditorOwnerBase owner = this.Owner;
				object ownerContext = this.OwnerContext;

				if (owner != null)
				{
					return owner.GetDisplayStyle(ownerContext);
				}

				return EmbeddableElementDisplayStyle.Standard;
			}
		}
		#endregion DisplayStyle

		#region DrawAsActive

		internal bool DrawAsActive
		{
			get
			{
				EmbeddableEditorBase editor = this.Editor;

				if (editor == null)
					return false;

				EmbeddableElementDisplayStyle style = this.DisplayStyle;

				if (style != EmbeddableElementDisplayStyle.Standard)
				{
					
					bool drawAsActive = false;

					// see if the owner overrides this behavior, otherwise fall through
					DefaultableBoolean ownerOverride = this.Owner.DrawAsActive(this.OwnerContext);
					
					if (DefaultableBoolean.True == ownerOverride)
						drawAsActive = true;
					else if (DefaultableBoolean.False == ownerOverride)
						drawAsActive = false;
					else if (this.Owner.IsHotTrackingEnabled(this.OwnerContext))
					{
                        UIElement topElement = this.HighestLevelEmbeddableElement;
						if ( null == topElement )
							topElement = this;

						if ( topElement is EmbeddableUIElementBase )
						{
							if ( ( (EmbeddableUIElementBase)topElement ).IsMouseOverElement )
								drawAsActive = true;
						}
						else
						{
							Point mousePos = Control.MousePosition;
                            Control c = this.Owner.GetControl(this.OwnerContext);
                            if (c != null && !c.IsDisposed && c.IsHandleCreated)
                            {
                                mousePos = c.PointToClient(mousePos);
                                Rectangle clipR = topElement.ClipRect;
                                if (clipR.Contains(mousePos))
                                    drawAsActive = true;
                            }
						}
					}

					return drawAsActive;
                }

				return false;
			}
		}

		#endregion DrawAsActive

		#region GetImageSize

		internal void GetImageSize(Image img, out Size imageSize)
		{
			if ( this.Owner.GetSizeOfImages( this.OwnerContext, out imageSize ) )
				return;

            Rectangle r = this.RectInsideBorders;

			// if its shorter or equal to the height, don't resize it,
			// even though it could be narrower...
			if (img.Height <= r.Height - 2)
			{
				int width = Math.Min(img.Width, r.Width - 2);
				imageSize = new Size(width, img.Height);
			}
			else
			{
				float ratio = (float)img.Width / img.Height;
				imageSize = new Size( (int)( ( r.Height - 2 ) * ratio ), r.Height - 2 );
			}
		}

		#endregion // GetImageSize

		#region GetImageAlignment

		internal void GetImageAlignment(out HAlign horz, out VAlign vert)
		{
			AppearanceData	tempAppearance	= new AppearanceData();

			AppearancePropFlags	requestedProps	= AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

			this.InitAppearance( ref tempAppearance, ref requestedProps );

			// Set the default if the HAlign isn't in the appearance
			// Default to left, because the image will be drawn before the 
			// text if any text is on the element.
			//
			if (tempAppearance.ImageHAlign == HAlign.Default)
				horz = HAlign.Left;
			else
				horz = tempAppearance.ImageHAlign;

			// Set the default if the VAlign isn't in the appearance
			//
			if (tempAppearance.ImageVAlign == VAlign.Default)
				vert = VAlign.Middle;
			else
				vert = tempAppearance.ImageVAlign;
		}

		#endregion //GetImageAlignment

		#region GetImage

		internal Image GetImage()
		{
			AppearanceData	tempAppearance	= new AppearanceData();
			AppearancePropFlags	requestedProps = AppearancePropFlags.Image;
			this.InitAppearance( ref tempAppearance, ref requestedProps );
			
			if (tempAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				if (tempAppearance.Image is Image)
					return tempAppearance.Image as Image;

				// If the editor doesn't have any owner then just return null. Code that follows later
				// relies on the Owner to be non-null.
				// 
				if (this.Owner == null)
					return null;

				ImageList imageList = this.Owner.GetImageList(this.OwnerContext);
				return tempAppearance.GetImage(imageList);
			}

			return null;
		}

		#endregion //GetImage

		#region GetContext

		/// <summary>
		/// Used by the tooltip system to figure out the rendering instance...
		/// </summary>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if ( null == type || typeof(EditorWithMask) == type || typeof(EditorWithMask).IsSubclassOf(type) )
			{
				if (null != this.MaskedEdit)
					return this.MaskedEdit;
			}

			return base.GetContext(type, checkParentElementContexts);
		}

		#endregion GetContext

		#region InitAppearance
		/// <summary>
		/// Resolves the appData for the element
		/// </summary>
		/// <param name="appData">The data to populate</param>
		/// <param name="requestedProps">the properties to populate</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// Use tool tip appearance property as the basis for the tool tip embeddable ui element.
			// 
			if ( this.IsToolTip )
            {
				EmbeddableEditorBase.ApplyToolTipAppearance( ref appData, ref requestedProps, this );
            }

            EmbeddableElementDisplayStyle style = this.DisplayStyle;

            ValidatorManager.MergeErrorAppearance( this, ref appData, ref requestedProps );

			EditorWithMask.ResolveAppearance(ref appData, ref requestedProps, this);	

			EmbeddableEditorBase.MergeDisplayStyleAppearance(style, ref appData, ref requestedProps, this);

			EmbeddableEditorBase.MergeThemedEditAreaAppearance( this, ref appData, ref requestedProps );

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appData.BorderColor =  SystemColors.WindowFrame;
				requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
			}
		}
		#endregion //InitAppearance

        #region PositionChildElements
        /// <summary>
        /// Overriden. Positions any child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.inPositionChildElements = true;

            try
            {
                this.OnBeforeDraw();

                // If not yet created, create the MaskedEdit.
                if (this.maskEditElement == null)
                    this.maskEditElement = new Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement(this);

                // Determine where the element region should be based on the border style.
                Rectangle spinElementRect = new Rectangle();
                Rectangle rectMaskEdit = this.Rect;

                EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

                if (EmbeddableElementDisplayStyle.Standard == displayStyle || this.HighestLevelEmbeddableElement != this)
                    rectMaskEdit = this.RectInsideBorders;
                else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle)
                {
                    if (DrawOuterBorders)
                    {
                        rectMaskEdit.Inflate(-2, -2);
                    }
                }
                else if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle ||
                    EmbeddableElementDisplayStyle.Office2003 == displayStyle ||
                    EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle ||
                    EmbeddableElementDisplayStyle.Office2007 == displayStyle ||
					EmbeddableElementDisplayStyle.WindowsVista == displayStyle ||
                    EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle)
                {
                    if (DrawOuterBorders) rectMaskEdit.Inflate(-1, -1);
                }


				// The buttons are created after the above so that they are positioned
				// appropriately for the current display style.
				//
				ICollection resolvedButtons = null;
				if (this.IncludeEditElements || this.ReserveSpaceForEditElements)
				{
					resolvedButtons = this.CreateButtonElements(ref rectMaskEdit, this.IncludeEditElements, displayStyle, rectMaskEdit, this.ChildElements);
				}

                this.ChildElements.Clear();

                // Ink Support
                IInkProvider inkProvider = InkProvider;
                EditorWithMask editor = this.Editor as EditorWithMask;
                EmbeddableUIElementBase highestLevelEmbeddableElement = this.HighestLevelEmbeddableElement;

                if (editor.ResolveShowInkButton(inkProvider, Owner, OwnerContext))
                {
                    // Only add the button to the appropriate cell.
                    // 
                    if (highestLevelEmbeddableElement.IncludeEditElements || highestLevelEmbeddableElement.ReserveSpaceForEditElements)
                    {
                        InkEditorPopupButtonUIElement editorButton = inkProvider.GetInkEditorPopupButtonUIElement(this, null);

                        if (null != editorButton)
                        {
                            Rectangle InkButtonRect = rectMaskEdit;
                            Size buttonSize = inkProvider.GetInkEditorPopupButtonSize(new Size(rectMaskEdit.Height, rectMaskEdit.Height));

                            InkButtonRect.X = InkButtonRect.Right - buttonSize.Width;
                            InkButtonRect.Width = buttonSize.Width;

                            // Buttons should be vertically aligned
                            InkButtonRect.Y = InkButtonRect.Y + (InkButtonRect.Height - buttonSize.Height) / 2;

                            InkButtonRect.Height = buttonSize.Height;

                            editorButton.Rect = InkButtonRect;
                            
                            rectMaskEdit = new Rectangle(rectMaskEdit.Location, new Size(rectMaskEdit.Width - InkButtonRect.Width, rectMaskEdit.Height));

                            this.ChildElements.Add(editorButton);
                        }
                    }
                }

				// Add Any Buttons
				if (resolvedButtons != null)
				{
					foreach (UIElement ele in resolvedButtons)
					{
						this.ChildElements.Add(ele);
					}
				}

				// The edit element goes to the inner indent normally.
				this.maskEditElement.Rect = rectMaskEdit;

				this.ChildElements.Add(this.maskEditElement);

				// Create the spin buttons if they will be included in this element.
				if ((highestLevelEmbeddableElement.IncludeEditElements || highestLevelEmbeddableElement.ReserveSpaceForEditElements) &&
					(SpinButtonDisplayStyle.OnLeft == this.MaskedEdit.SpinButtonDisplayStyle ||
					SpinButtonDisplayStyle.OnRight == this.MaskedEdit.SpinButtonDisplayStyle))
				{
					// If the spin element doesn't exist, and it needs to, create it.
					if (this.maskSpinElement == null && highestLevelEmbeddableElement.IncludeEditElements)
					{
						this.maskSpinElement = new EditorWithMaskSpinButtonUIElement(this);
					}

                    // Set the rect of where it would normally be placed, even if the element 
                    // isn't actually created.
                    spinElementRect = rectMaskEdit;
					spinElementRect.Width = SystemInformation.VerticalScrollBarWidth;
					
					// Adjust the MaskedEditElementRect and spin element rect accordingly.
					if (SpinButtonDisplayStyle.OnRight == this.MaskedEdit.SpinButtonDisplayStyle)
					{
						spinElementRect.X = rectMaskEdit.Right - spinElementRect.Width;
						
						rectMaskEdit.Width = rectMaskEdit.Width - spinElementRect.Width;
					}
					else
					{
						rectMaskEdit.Width = rectMaskEdit.Width - spinElementRect.Width;
						rectMaskEdit.X = rectMaskEdit.X + spinElementRect.Width;
					}

					// Set the rect of the mask element.
					this.maskEditElement.Rect = rectMaskEdit;

					// Position the spin element and add to childElements.
					if (this.maskSpinElement != null && highestLevelEmbeddableElement.IncludeEditElements)
					{					
						this.maskSpinElement.Rect = spinElementRect;
						this.ChildElements.Add(this.maskSpinElement);
					}
				}
                else if (this.maskSpinElement != null)
                {
                    this.maskSpinElement.Rect = Rectangle.Empty;
                }
           		
				#region Add Element for Image

				Image img = this.GetImage( );

				// If no image, skip adding the element
				//
				if (img != null)
				{
					HAlign ha;
					VAlign va;
					this.GetImageAlignment( out ha, out va);

					// A centered image is not shown while this element is being edited.
					if (ha != HAlign.Center || !this.Editor.IsInEditMode ||
						this.Editor.ElementBeingEdited != highestLevelEmbeddableElement)
					{
						UIElement imgElement = new ImageUIElement( this, img );
						((ImageUIElement)imgElement).Scaled = true;

						Size imageSize = Size.Empty;
						this.GetImageSize(img, out imageSize);
						
						Rectangle tempRect = this.maskEditElement.RectInsideBorders;
						Rectangle imgRect = new Rectangle(tempRect.Left, tempRect.Top, imageSize.Width, imageSize.Height);

						DrawUtility.AdjustHAlign(ha, ref imgRect, tempRect);
						DrawUtility.AdjustVAlign(va, ref imgRect, tempRect);

						if ( ha == HAlign.Left )
						{
							imgRect.Offset(1,0);
							tempRect = this.maskEditElement.Rect;
							this.maskEditElement.Rect =    new Rectangle(imgRect.Right + 1, tempRect.Top, tempRect.Width - (imgRect.Width + 3), tempRect.Height);
						}
						else if ( ha == HAlign.Right )
						{
							imgRect.Offset(-1,0);
							tempRect = this.maskEditElement.Rect;
							this.maskEditElement.Rect =    new Rectangle(tempRect.Left, tempRect.Top, tempRect.Width - (imgRect.Width + 3), tempRect.Height);
						}

						Color transColor = this.Owner.GetImageTransparentColor( this.OwnerContext );

						if (transColor != System.Drawing.Color.Transparent)
						{
							ColorMap[] colorMaps = new ColorMap[1];
							colorMaps[0] = new ColorMap();
							colorMaps[0].NewColor = System.Drawing.Color.Transparent;
							colorMaps[0].OldColor = transColor;

							((ImageUIElement)imgElement).ColorMaps = colorMaps;
						}

						imgElement.Rect = imgRect;

						this.ChildElements.Add(imgElement);
					}
				}
				#endregion //Add Element for Image
			}
			finally
			{
				this.inPositionChildElements = false;
			}
        }

        #endregion //PositionChildElements

		#region IsDataFullyVisible
		/// <summary>
		/// Indicates if the entire value is visible
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement elem = this.GetDescendant(typeof(Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement)) as Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement;

				if (null == elem)
					return false;

                Control control = this.Owner.GetControl( this.OwnerContext );

				if (null == control)
				{
					return false;
				}

				AppearanceData	appData			= new AppearanceData();
				AppearancePropFlags	requestedProps	= AppearancePropFlags.FontData;

				this.InitAppearance(ref appData, ref requestedProps);

				string				text = string.Empty;

				EmbeddableUIElementBase highest = this.HighestLevelEmbeddableElement;

				if (highest != null)
				{
					if (this.Editor.ElementBeingEdited == highest)
					{
						text = this.Editor.DataValueToText(Editor.Value, this.Owner, this.OwnerContext);
					}
					else
                    {
						object val = this.MaskedEdit.GetDataFilteredDestinationValue( 
							ConversionDirection.OwnerToEditor, maskInfo.Owner, maskInfo.OwnerContext);

						text = this.Editor.DataValueToText( val, this.Owner, this.OwnerContext );
					}
				}
		
				Graphics graphics = this.Owner.GetCachedGraphics(this.OwnerContext);

				// The appearance font is created from the control's font.
				Font font = appData.CreateFont(control.Font);
				Size size = Size.Empty;

				if (font != null)
				{
					SizeF sizeF = DrawUtility.MeasureString(graphics, text, font, this.Owner, this.OwnerContext);
					size = sizeF.ToSize();
				}
				else
				{
					SizeF sizeF = DrawUtility.MeasureString( graphics, text, control.Font, this.Owner, this.OwnerContext );
					size = sizeF.ToSize();
				}
				
				Size padding = Size.Empty;

				if (this.Owner.GetPadding(this.OwnerContext, out padding)) 
				{
					size.Width		-= padding.Width;
					size.Height		-= padding.Height;
				}

				if (font != null)
					font.Dispose();

				this.Owner.ReleaseCachedGraphics(graphics);

				Rectangle r = elem.RectInsideBorders;
				
				if (size.Width > r.Width)
					return false;
			
				if (size.Height > r.Height)
					return false;

				return true;
			}
		}
		#endregion IsDataFullyVisible

		#region SyncOwnerInfo

		#region IsSameMaskData

		internal bool IsSameMaskData()
		{
			if (this.maskInfo == null)
				return false;

			// check to see if we need to regenerate a new maskinfo based on
			// the formatting data
			
			MaskMode maskDisplayMode;
			string mask = null;

			Type expectedType = null;
			expectedType = this.MaskedEdit.ExpectedType;

			if (expectedType == null)
				expectedType = Owner.GetDataType(OwnerContext);
			
			if (MaskInfo.DataType != expectedType)
				return false;

			MaskMode passiveMode;
			MaskMode activeMode;

			Owner.GetMaskInfo( OwnerContext, out mask, out maskDisplayMode,
				out activeMode, out passiveMode );

			string formatInfo = null;
			IFormatProvider formatProvider = null;
			
			Owner.GetFormatInfo( OwnerContext, out formatInfo, out formatProvider );
			
            if (formatProvider != this.MaskInfo.FormatProvider)
                return false;

			string				inputMask1	= null == mask ? string.Empty : mask;
			string				inputMask2	= null == MaskInfo.InputMask ? string.Empty : MaskInfo.InputMask;

			if (string.Compare(inputMask1, inputMask2, StringComparison.CurrentCulture) != 0)
				return false;

			return true;
		}

		#endregion //IsSameMaskData

		internal void SyncOwnerInfo( )
		{
			this.SyncOwnerInfo( false );
		}

		internal void SyncOwnerInfo( bool forceRegetValueFromOwner )
		{
			if ( null != this.maskInfo )
				this.maskInfo.ClearCachedMinMaxValues( );

			if (!IsSameMaskData())
			{
				// If the mask has changed, dirty child elements so the image also gets
				// updated.
				if ( !this.inPositionChildElements )
					DirtyChildElements( false );

				object tempValue = null;
						
				// If the masked edit is in edit mode, re-set the value after creating
				// the new MaskInfo. Getting the value may fail when the current text
				// cannot be parsed; in that case the masked text with literals is used
				// and an empty text is treated as no value.
				try
				{
					if (this.maskInfo != null && this.maskInfo.IsBeingEdited)
					{
						try
						{
							tempValue = this.MaskedEdit.Value;
						}
						catch (Exception ) 
						{
							tempValue = this.MaskedEdit.GetText(MaskMode.IncludeBoth);

                            if (tempValue is string && ((string)tempValue).Length <= 0)
								tempValue = null;
						}
					}
				}
				catch (Exception ) { }

				
				this.maskInfo = new MaskInfo(this.MaskedEdit, this.Owner, this.OwnerContext);
				
				try
				{
					if (tempValue != null)
						this.EditInfo.Value = tempValue;
				}
				catch (Exception ) { }
			}
			else
			{
				// Otherwise, sync the maskinfo.

				#region mask info already exists

				MaskMode maskDisplayMode, mask, maskLiterals;

				Type expectedType = this.MaskedEdit.ExpectedType;

				if (expectedType == null)
					expectedType = Owner.GetDataType(OwnerContext);

				// Don't proceed unless data type is set.
				//
				if (expectedType == null)
				{
					throw new Exception(SR.GetString("LE_Exception_56"));
				}
				else if (!EditorWithMask.SupportsDataType(expectedType))
				{
					throw new Exception(SR.GetString("LE_Exception_57"));
				}

				string mask1;
				Owner.GetMaskInfo(OwnerContext, out mask1, out maskLiterals,
					out maskDisplayMode, out mask );

				if (!MaskInfo.IsMaskModeDefined(maskLiterals))
				{
					throw new InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_58"),
						(int)maskLiterals, typeof(MaskMode));
				}

				if (!MaskInfo.IsMaskModeDefined(mask))
				{
					throw new InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_59"),
						(int)mask, typeof(MaskMode));
				}

				if (!MaskInfo.IsMaskModeDefined(maskDisplayMode))
				{
					throw new InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_60"),
						(int)maskDisplayMode, typeof(MaskMode));
				}

				string formatInfo = null;
				IFormatProvider formatProvider = null;

				Owner.GetFormatInfo( OwnerContext, out formatInfo, out formatProvider );

				if ( null == this.maskInfo ||
					 this.maskInfo.MaskEditor != this.MaskedEdit )
				{
					this.maskInfo = new MaskInfo(this.MaskedEdit, this.Owner, this.OwnerContext);
					this.maskInfo.Initialize(this.Owner, this.OwnerContext, maskDisplayMode, mask, maskLiterals, expectedType, formatInfo);
				}
				else
				{
					this.maskInfo.Initialize(this.Owner, this.OwnerContext, maskDisplayMode, mask, maskLiterals, expectedType, formatInfo);
					
					if ( maskDisplayMode != this.maskInfo.DisplayMode
						&& !this.inPositionChildElements )
						this.DirtyChildElements( false );
				}

				#endregion //mask info already exists
			}

			if ( null != this.maskInfo )
			{
				if ( forceRegetValueFromOwner 
					|| !this.maskInfo.IsBeingEdited 
					|| this.MaskedEdit.IsEnteringEditMode
					)
				{
					if ( ! this.maskInfo.DesignMode )
					{
						// Set the embeddable editor element's value from the owner.
						object dataSourceValue = this.MaskedEdit.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, maskInfo.Owner, maskInfo.OwnerContext );

						// Only dirty the child elements if the value from the owner doesn't match
						// the one in the editor.
						if ( this.maskInfo.InternalRefreshValue( dataSourceValue ) )
						{
							// If we are being recalled inside the PositionChildElements, dirtying child elements
							// again will cause infinite recursion.
							//
							if ( !this.inPositionChildElements )
								this.DirtyChildElements( false );
						}
					}
				}
			}
		}
		#endregion SyncOwnerInfo

		#region OnBeforeDraw
		/// <summary>
		/// Called before each attempt to draw the element.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			this.SyncOwnerInfo( );
		}
		#endregion //OnBeforeDraw

		#region OnAfterDraw
		/// <summary>
		/// Called after the element has been drawn.
		/// </summary>
		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
			EditInfo editInfo = this.EditInfo;

			if (editInfo != null)
			{
				editInfo.OnAfterDraw(ref defaultDrawParams);
			}
		}

		#endregion //OnAfterDraw

		#region OnDoubleClick
		/// <summary>
		/// Invoked when the element is double-clicked.
		/// </summary>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {

			bool spinnerClicked = false;
    
            if ( this.MaskInfo != null && this.MaskInfo.Owner != null )
			{
				Control control = this.MaskInfo.Owner.GetControl( this.MaskInfo.OwnerContext );

                if (control != null && !control.IsDisposed)
                {
                    Point p = control.PointToClient(Control.MousePosition);

                    UIElement element = this.ElementFromPoint(p, UIElementInputType.MouseDoubleClick);

					SpinButtonUIElement sbuiHelper = element != null ? (SpinButtonUIElement)element.GetAncestor(typeof(SpinButtonUIElement)) : null;
					ButtonUIElementBase buibHelper = element != null ? (ButtonUIElementBase)element.GetAncestor(typeof(ButtonUIElementBase)) : null;

					if (sbuiHelper != null || buibHelper != null)
					{
						spinnerClicked = true;
					}
                }
			}

            EmbeddableUIElementBase topElem = this.HighestLevelEmbeddableElement;
            if ( null != topElem )
                this.RaiseDoubleClickEvent(this, spinnerClicked);
        }
		#endregion //OnDoubleClick

		#region OnMouseDown

		/// <summary>
		/// Called when the element has been clicked with the left mouse button.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// if we are in the design environment, dont do anything else
			if (this.Owner != null && this.Owner.DesignMode)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// Notification of Element Clicked
			bool	spinnerClicked	= false;

			Point p = new Point(e.X, e.Y);

			UIElement element = this.ElementFromPoint(p, UIElementInputType.MouseDownUp );

			SpinButtonUIElement sbuiHelper = element != null ? (SpinButtonUIElement)element.GetAncestor(typeof(SpinButtonUIElement)) : null;
			ButtonUIElementBase buibHelper = element != null ? (ButtonUIElementBase)element.GetAncestor(typeof(ButtonUIElementBase)) : null;

			if (sbuiHelper != null || buibHelper != null)
			{
				spinnerClicked = true;
			}

			// Only the top level embeddable element raises the event.
			EmbeddableUIElementBase embeded = this.HighestLevelEmbeddableElement;

			if (embeded != null)
			{
				bool cancel = embeded.RaiseMouseDownEvent((UIElement)embeded, e, spinnerClicked);

				if (cancel == true)
					return true;
			}
					
			return false;
		}
		#endregion //OnMouseDown

		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters the element's area and 
		/// is not currently in another element in the collection.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			
			if (!Owner.SuppressEnterLeaveInvalidation( this.OwnerContext ) )
				this.DirtyChildElements( );
		}
		#endregion OnMouseEnter
		
		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves the element's area and 
		/// is not currently moving into another element in the collection.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave ();
			
			if ( !Owner.SuppressEnterLeaveInvalidation( this.OwnerContext ) )
				this.DirtyChildElements();
		}

        #endregion OnMouseLeave

        #region DrawBackColor

        /// <summary>
        /// Draws the background color onto the element.
        /// </summary>
        /// <param name="drawParams">Parameters to use when drawing</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
			
			if (this.HighestLevelEmbeddableElement != this )
				return;

			base.DrawBackColor (ref drawParams);
        }
		#endregion DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Draws the background image onto the element. 
		/// </summary>
		/// <param name="drawParams">Parameters to use when drawing</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if (this.HighestLevelEmbeddableElement != this )
				return;

			base.DrawImageBackground (ref drawParams);
		}
		#endregion DrawImageBackground

        #region DrawTheme
        /// <summary>
        /// Draws the element using Visual Style info
        /// </summary>
        /// <param name="drawParams">Parameters to use when drawing</param>
        /// <returns><c>true</c> if element was drawn; <c>false</c> if theme unavailable</returns>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            UltraControlBase ultraControl = drawParams.ControlElement.Control as UltraControlBase;

			if ( null == ultraControl || !ultraControl.UseOsThemesResolved )
				return false;

			if (this.HighestLevelEmbeddableElement != this )
				return false;
			
			//Only draw the area if the DrawOuterBorders is true.
			if ( !this.DrawOuterBorders )
				return false;
			
			// If not required display style, use superclass rendering and return
			if (DisplayStyle != EmbeddableElementDisplayStyle.Standard)
			{
				return false;
			}
			
			ThemedEdit.EditState state = ThemedEdit.EditState.Normal;
			if (this.Owner.IsReadOnly(this.OwnerContext))
			{
				state = ThemedEdit.EditState.ReadOnly;
			}
			if (!this.Owner.IsEnabled(this.OwnerContext))
			{
				state = ThemedEdit.EditState.Disabled;
			}
			return XPThemes.Edit.DrawEditArea(state, ref drawParams, this.Rect, drawParams.InvalidRect);
        }
		#endregion DrawTheme

		#region DrawFocus

		/// <summary>
		/// Indicates whether focus rectangle must be drawn when drawing the element while the parent control has input focus.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get 
			{
				// Don't draw focus rects when we are in edit mode. The I-beam cursor
				// shows up when it's drawn over.
				// 
				if ( this.HighestLevelEmbeddableElement.IsInEditMode )
					return false;

				return this.Owner.ShouldDrawFocus( this.OwnerContext );
			}
		}

		#endregion  ShouldPaintFocusRect

		#region BorderStyle
		/// <summary>
		/// Returns the UIElementBorderStyle that is appropriate for use when drawing this element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				//ONLY draw the border if the DrawOuterBorder is set!
				if ( !this.DrawOuterBorders )
					return UIElementBorderStyle.None;

				EmbeddableEditorBase editor = this.Editor;

				if (editor == null)
					return UIElementBorderStyle.None;

				// Borders are only drawn by the element type that the editor uses
				// as its embeddable element.
				if (this.GetType() != editor.GetEmbeddableElementType())
				{
					return UIElementBorderStyle.None;
				}
				
				EmbeddableElementDisplayStyle style = this.DisplayStyle;
				UIElementBorderStyle retValue = UIElementBorderStyle.None;

				if (style == EmbeddableElementDisplayStyle.Standard)
				{
					if (!this.Owner.GetBorderStyle(OwnerContext, out retValue))
						retValue = UIElementBorderStyle.None;
				}
				else if (style == EmbeddableElementDisplayStyle.Office2000 || 
					style == EmbeddableElementDisplayStyle.OfficeXP ||
					style == EmbeddableElementDisplayStyle.Office2003 ||
					style == EmbeddableElementDisplayStyle.VisualStudio2005 ||
                    style == EmbeddableElementDisplayStyle.Office2007 ||
					style == EmbeddableElementDisplayStyle.WindowsVista ||
                    style == EmbeddableElementDisplayStyle.ScenicRibbon)
				{
					bool drawBorder = EmbeddableElementDisplayStyle.Office2007 == style
						|| this.DrawAsActive
						|| EmbeddableElementDisplayStyle.WindowsVista == style
						|| EmbeddableElementDisplayStyle.ScenicRibbon == style;
						
					// If the control is disabled, then draw the border regardless.
					//
					EmbeddableUIElementBase highestLevelElement = this.HighestLevelEmbeddableElement;
					if ( null != highestLevelElement )
					{
						Control control = highestLevelElement.Owner.GetControl( highestLevelElement.OwnerContext );
						if ( null != control && ! control.Enabled )
						{
							drawBorder = true;
						}
					}

					if (drawBorder)
					{
						if ( EmbeddableElementDisplayStyle.WindowsVista == style )
						{
							// Get back the default Border for the WindowsVista DisplayStyle
							return EditorWithText.CalculateBorderStyle( this );
						}

						retValue = (style == EmbeddableElementDisplayStyle.Office2000) ? UIElementBorderStyle.Inset : UIElementBorderStyle.Solid;
					}
				}
				return retValue;
			}
		}	
		#endregion //BorderStyle

	}
}
