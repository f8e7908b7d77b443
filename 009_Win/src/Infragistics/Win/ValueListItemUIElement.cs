using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// UIElement that represents a <see cref="ValueListItem"/> in a <see cref="ValueListDropDown"/>.
    /// </summary>
    public class ValueListItemUIElement : UIElement
    {
        #region Nested Classes

        #region ValueListItemUIElementAccessibleObject

        /// <summary>
        /// Accessible object for the ValueListItemUIElement
        /// </summary>
        protected class ValueListItemUIElementAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ValueListItemUIElementAccessibleObject"/> class.
            /// </summary>
            /// <param name="valueListItemUIElement">Parent <see cref="ValueListItemUIElement"/> of the object</param>
            public ValueListItemUIElementAccessibleObject(ValueListItemUIElement valueListItemUIElement)
                : base(valueListItemUIElement, AccessibleRole.ListItem)
            {
            }

            /// <summary>
            /// Returns the appropriate <see cref="ValueListItemUIElement"/>
            /// </summary>
            public ValueListItemUIElement ValueListItemUIElement
            {
                get { return this.UIElement as ValueListItemUIElement; }
            }

            /// <summary>
            /// Returns the appropriate <see cref="ValueListItem"/>
            /// </summary>
            public ValueListItem ValueListItem
            {
                get 
                {
                    ValueListItemUIElement valueListItemUIElement = this.ValueListItemUIElement;
                    if ( valueListItemUIElement == null )
                        return null;

                    return valueListItemUIElement.ValueListItem; 
                }
            }

            /// <summary>
            /// Overrides Name
            /// </summary>
            public override string Name
            {
                get { return base.Name != null ? base.Name : this.ValueListItem.DisplayText; }
                set { base.Name = value; }
            }

            /// <summary>
            /// Overrides State
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.Selectable;

                    // We could verify whether the item is the hot item, but since we always highlight the
                    // item and set it as the selected item, we should just allow it to do this
                    //
                    if (this.ValueListItem != null &&
                        this.ValueListItem.ValueList != null &&
                        this.ValueListItem.ValueList.DropDown != null &&
                        this.ValueListItem.ValueList.DropDown.HighlightItemIndex == this.ValueListItemUIElement.ListIndex)
                    {
                        state |= AccessibleStates.Selected | AccessibleStates.Focused;
                    }


                    return state;
                }
            }

        }

        #endregion //ValueListItemUIElementAccessibleObject

        #endregion //Nested Classes

        #region Member Variables

        private ValueListItem       valueListItem;
        private ValueListDropDown   valueListDropDown;
        private bool				isMouseOver;
        private bool                isMruItem;
        private bool                isOwnerDrawn;

        private AccessibleObject accessibleObject;

        private int					listIndex			=	-1;


        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ValueListItemUIElement"/>
        /// </summary>
        public ValueListItemUIElement( ValueListItemContainerUIElement parent, ValueListItem valueListItem, bool isMruItem, int listIndex ) : base( parent )
        {
            this.Initialize( valueListItem, isMruItem, listIndex );
        }

        /// <summary>
        /// Initializes a preallocated <see cref="ValueListItemUIElement"/>
        /// </summary>
        /// <param name="valueListItem"></param>
		public void Initialize( ValueListItem valueListItem, bool isMruItem, int listIndex )
        {
            this.valueListItem = valueListItem;
            this.PrimaryContext = this.valueListItem;
            this.isMruItem = isMruItem;
            this.listIndex = listIndex;
			this.isOwnerDrawn = false;
        }

        #endregion // Constructor

        #region Properties

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.ValueListItem"/> associated with the UIElement.
		/// </summary>
        public ValueListItem ValueListItem
        {
            get { return this.valueListItem; }
        }

        /// <summary>
        /// Returns the parent <see cref="ValueList"/>
        /// </summary>
        public ValueList ValueList
        {
            get { return valueListItem.ValueList; }
        }

        /// <summary>
        /// Returns the parent <see cref="ValueListDropDown"/>
        /// </summary>
        internal ValueListDropDown ValueListDropDown
        {
            get
            {
                if ( this.valueListDropDown == null )
                    this.valueListDropDown = this.Control as ValueListDropDown;

                return this.valueListDropDown;
            }
        }

        /// <summary>
        /// Returns true if the mouse is over the item.
        /// </summary>
        public bool IsHotTracking
        {
            get
            {
                return this.isMouseOver;
            }
        }

        /// <summary>
        /// Returns true if the item represents an MRU item.
        /// </summary>
        public bool IsMruItem
        {
            get { return this.isMruItem; }
        }

        /// <summary>
        /// Returns the index in the ValueList of the item that this UIElement represents
        /// </summary>
        public int ListIndex
        {
            get { return this.listIndex; }
        }

		#endregion Properties
		
		#region Methods
		
		private bool FireDrawValueListItemHelper( UIElementDrawParams drawParams )
		{
			bool retValue = false;

			ValueListDropDown dropDown = this.ValueListDropDown;

			if ( dropDown == null || 
				this.valueListItem == null || 
				this.valueListItem.ValueList == null )
			{
				return false;
			}

			AppearanceData appearance = new AppearanceData();

			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			

			this.InitAppearance( ref appearance, ref requestedProps );

			bool isHighlighted = dropDown.HighlightItemIndex == this.listIndex;

            DrawItemState state = isHighlighted == true ? DrawItemState.Selected : DrawItemState.None;

			DrawItemEventArgs drawItemEventArgs = 
				new DrawItemEventArgs( drawParams.Graphics, dropDown.Font, 
                    this.Rect, this.listIndex, state, appearance.ForeColor, appearance.BackColor );


			DrawValueListItemEventArgs e = new DrawValueListItemEventArgs( drawItemEventArgs, this.valueListItem, appearance );

			ValueList valueList = this.valueListItem.ValueList;

			if ( valueList != null && valueList.CheckBoxStyle != CheckStyle.None )
			{
				System.Drawing.Rectangle innerRect = this.RectInsideBorders;
				Rectangle checkBoxRect		= valueList.ItemMetrics.GetCheckBoxRect( ref innerRect );
				e.CheckBoxBounds			= checkBoxRect;
				e.TextAndImageAreaBounds	= innerRect;
			}

			this.ValueList.FireDrawValueListItem( e );

			retValue = ! e.DoDefaultDrawing;

			return retValue;
		}
		
		#endregion // Methods

        #region UIElement Overrides

		#region BorderSides

		/// <summary>
		/// Returns the value of the <see cref="ValueListItem.BorderSides"/>
		/// since this element may be doing the necessary monitoring of events.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Infragistics.Win.ValueListItem.BorderSides; }
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns the value of the <see cref="ValueListItem.BorderStyle"/> that
		/// this element represents.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                return this.ValueListItem != null ? this.ValueListItem.BorderStyle : UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyle


		#region DrawBorders

		/// <summary>
		/// Overridden.  Provides special handling for drawing borders.
		/// </summary>
		/// <param name="drawParams">Defines the DC and clipping rect for the drawing operation</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if (this.isOwnerDrawn)
				return;

			{
				// The display style is taken from the owner of the value list.
				//
				IValueListOwner valueListOwner = this.ValueList != null ? this.ValueList.Owner : null;

				if (valueListOwner != null)
				{
					bool isActive =
						this.ValueListDropDown != null ? this.ValueListDropDown.HighlightItemIndex == this.ListIndex : false;

					EmbeddableElementDisplayStyle displayStyle = valueListOwner.DisplayStyle;

					switch (displayStyle)
					{
						case EmbeddableElementDisplayStyle.Office2007:
							if ( isActive == true )
								DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams, UIElementButtonState.MouseOver, true );

							break;
						case EmbeddableElementDisplayStyle.ScenicRibbon:
							if ( isActive == true )
								DrawUtility.DrawScenicRibbonButtonBorders( ref drawParams, UIElementButtonState.MouseOver );
							break;
						default:
							base.DrawBorders(ref drawParams);
							break;
					}

					// After we're finished drawing, we don't want to allow the
					// base implementation to be called.
					return;
				}
			}

			base.DrawBorders (ref drawParams);

		}
		
		#endregion // DrawBorders
		
        #region InitAppearance

        /// <summary>
        /// Overridden.  Initializes an <see cref="AppearanceData"/> structure using the
        /// appearance of this element's underlying object.
        /// </summary>
        /// <param name="appearance">AppearanceData structure to initialize</param>
        /// <param name="requestedProps"><see cref="Infragistics.Win.AppearancePropFlags"/> enum indicating which properties are being requested</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			ValueListDropDown dropDown = this.ValueListDropDown;

			ValueListDropDownAppearanceManager manager = dropDown.AppearanceManager;

			manager.ResolveValueListItemAppearance( this, ref appearance, requestedProps );

			// after we've resolved the appearance set the values to none
			// so we don't try to resolve it again. we will do that based
			// on whether we set the properties or not
			//
			requestedProps = (AppearancePropFlags)0;
        }
        #endregion // InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Called to allow element's to position their descendants. Typically this
        /// will involve setting the rects of the  child elements after figuring
        /// out their relative positions. If an elemnts position or size changes
        /// in ways that affect its child elements, either a) a dirty notification
        /// is sent which triggers this callback later or b) just before an element
        /// is about to draw, this callback is invoked.
        /// </summary>
        protected override void PositionChildElements() 
        {
            // start by removing any child elements since we may create new
            // ones of different types
            //
            UIElementsCollection oldElements = this.ChildElements;

            // clear it so it needs to be lazy created again when needed
            //
            this.childElementsCollection = null;
            
            ValueListDropDown dropDown = this.ValueListDropDown;

            ValueList valueList = dropDown.ValueList;

            ValueListItemMetrics itemMetrics = valueList.ItemMetrics;

			IValueListOwner owner = valueList.Owner;

            Rectangle itemRect = this.RectInsideBorders;

            // first check the dropdown to see if it should use formatted text element. 
            // this only happens on the textbox
            // dropdown when it is the active editor and the value is selected
            //
            string formattedText = string.Empty;
			bool useFormattedTextElement = dropDown.ShouldItemsUseFormattedTextElement( out formattedText );

            // get the appearance of the item
            AppearanceData appearance = new AppearanceData();

            AppearancePropFlags requestedProps = ValueListDropDownAppearanceManager.ImagePropFlags | 
                                                 ValueListDropDownAppearanceManager.TextPropFlags;

            // update it
            //
            this.InitAppearance( ref appearance, ref requestedProps );

            Rectangle rectInsideBorders = itemRect;            

            ValueListDisplayStyle displayStyle = valueList.DisplayStyle;

            ValueListDropDown.CheckBoxInfo checkBoxInfo = valueList.CheckBoxInfo;
			
            if (checkBoxInfo != null && checkBoxInfo.Style != CheckStyle.None)
            {
                Size checkSize = checkBoxInfo.Size;
                Rectangle checkRect	= itemMetrics.GetCheckBoxRect( ref rectInsideBorders );

                // look for a check box
                ValueListItemCheckBoxUIElement cbElem = UIElement.ExtractExistingElement(
                    oldElements, typeof(ValueListItemCheckBoxUIElement), true) as ValueListItemCheckBoxUIElement;

                if ( cbElem == null )
                    cbElem = new ValueListItemCheckBoxUIElement( this );

                cbElem.CheckState	= valueListItem.CheckState;
                cbElem.ThreeState   = checkBoxInfo.Style == CheckStyle.TriState;
                cbElem.Rect			= checkRect;

                this.ChildElements.Add( cbElem );
            }

            if ( valueList.DisplayPicture )
            {
                Image image = appearance.GetImage( owner != null ? owner.ImageList : null );

                if ( image != null )
                {
                    Size imageSize = itemMetrics.GetImageSize( rectInsideBorders.Height, image.Size );

                    Rectangle imageRect = rectInsideBorders;
                    imageRect.Size    = imageSize;

                    // align it based on the hAlign and vAlign
                    // 
                    ValueListDropDownAppearanceManager.AdjustRectHorizontal(rectInsideBorders, ref imageRect, appearance.ImageHAlign );			
                    ValueListDropDownAppearanceManager.AdjustRectVertical( rectInsideBorders, ref imageRect, appearance.ImageVAlign );			

                    // if we aligned the image to the left, we need to shrink the
                    // text area leftward so we don't draw on top of the text
                    //
                    if ( appearance.ImageHAlign == Infragistics.Win.HAlign.Left || 
                        appearance.ImageHAlign == Infragistics.Win.HAlign.Right )
                    {
                        rectInsideBorders.Width -= imageSize.Width;

                        if ( appearance.ImageHAlign == Infragistics.Win.HAlign.Left )
                            rectInsideBorders.X += imageSize.Width;
                    }

					ValueListItemImageUIElement	imageElement = UIElement.ExtractExistingElement(
                        oldElements, typeof(ValueListItemImageUIElement), true) as ValueListItemImageUIElement;

					if ( imageElement != null )
						imageElement.Initialize( image );
					else
						imageElement = new ValueListItemImageUIElement( this, image );
                    
                    imageElement.Rect = imageRect;

                    this.ChildElements.Add( imageElement );
                }
            }

            // don't create a text element when just the picture is displayed
            //
            if ( displayStyle != ValueListDisplayStyle.Picture )
            {
                string itemText = this.valueListItem.DisplayString;

                // use formatted text element when textbox selected
                //
                if ( useFormattedTextElement )
                {
                    Infragistics.Win.FormattedLinkLabel.FormattedTextUIElement textElement = 
                        UIElement.ExtractExistingElement( oldElements, 
                        typeof( Infragistics.Win.FormattedLinkLabel.FormattedTextUIElement ), true ) as 
                        Infragistics.Win.FormattedLinkLabel.FormattedTextUIElement;

                    // get the text to use
                    //
                    string formattedValue = dropDown.FormatTextForSelection( this.valueListItem, formattedText );
                    Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedValue = null;

                    try
                    {
                        parsedValue = new Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue( formattedValue );
                    }
                    catch
                    {
                        // if there was an error parsing it then revert to using the
                        // original value
                        parsedValue = new Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue( itemText );
                    }

                    if ( textElement == null )
                        textElement = new Infragistics.Win.FormattedLinkLabel.FormattedTextUIElement( this );
					
                    textElement.Value = parsedValue;

                    textElement.Rect = rectInsideBorders;

                    this.ChildElements.Add( textElement );

                }
                else
                {
                    TextUIElement textElement = UIElement.ExtractExistingElement(
                        oldElements, typeof(TextUIElement), true) as TextUIElement;

                    if ( textElement != null )
                        textElement.Text = this.valueListItem.DisplayString;
                    else
                        textElement = new TextUIElement( this, this.valueListItem.DisplayString );

                    // The text element expects to be aligned properly before
                    // specifying its bounds.
                    //
                    textElement.TextHAlign = appearance.TextHAlign;
                    textElement.TextVAlign = appearance.TextVAlign;
                    textElement.WrapText = false;
                    textElement.MultiLine = true;
                    
                    textElement.Text = itemText;

                    textElement.Rect = rectInsideBorders;

                    this.ChildElements.Add( textElement );
                }
            }
        }
        #endregion // PositionChildElements
		
		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse has been moved over this element. Provides a notification that outside code can hook into.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			// mark the element as being dirty
			//
			this.isMouseOver = true;

			this.ValueListDropDown.HighlightItemIndex = this.listIndex;

			// make it dirty so it gets redrawn and re-tested for tooltips
			//
			this.parentElement.Invalidate();
		}
        #endregion // OnMouseEnter
		
		#region OnMouseLeave

        /// <summary>
        /// Called when the mouse has left this element
        /// </summary>
        protected internal override void OnMouseLeave()
        {
			this.isMouseOver = false;

			base.OnMouseLeave();
			
			this.ValueListDropDown.HighlightItemIndex = -1;

			// mark it as being dirty
			this.parentElement.Invalidate();
        }
        #endregion // OnMouseLeave

		#region OnMouseDown

		/// <summary>
		/// Called when the mouse is down over this element.
		/// </summary>
		/// <param name="e">MouseEventArgs instance containing the event data.</param>
		/// <param name="adjustableArea">True if the point is situated in a resizable part of the element</param>
		/// <param name="captureMouseForElement">An out-parameter that allows the element to specify that it should get focus, based on the underlying implementation.</param>
		/// <returns>A boolean indicating whether further custom or standard actions should be aborted</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// keep track of the last element we received a mouse down on.
			// we use it to determine if we should call the mouse up
			// on the checkbox of any other item.
			//
			if ( e.Button == MouseButtons.Left )
			{
				this.ValueListDropDown.LastMouseDownItemElement = this;

				this.ValueListDropDown.LastMouseDownWasOnCheckBox = false;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion //OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse is up over this element.
		/// </summary>
		/// <param name="e">MouseEventArgs instance containing the event data.</param>
		/// <returns>A boolean indicating whether further custom or standard actions should be aborted</returns>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			ValueListDropDown dropDown = this.ValueListDropDown;

			// We need to process the mouseup over the text even if the checkbox
			// editor is the item area. Since the checkbox is a separate element
			// the mouse ups are not raised for it if it had gotten the mouse down
			// so we are going to pass that to the checkbox.
			//
			if (dropDown != null && 
				dropDown.LastMouseDownWasOnCheckBox == false &&
				object.ReferenceEquals(dropDown.LastMouseDownItemElement, this))
			{
				ValueList valueList = this.ValueList;
				ValueListDropDown.CheckBoxInfo checkBoxInfo = valueList != null ? valueList.CheckBoxInfo : null;

				bool useCheckBoxPositioning = checkBoxInfo != null && checkBoxInfo.ItemCheckArea == ItemCheckArea.Item;

				if ( useCheckBoxPositioning )
				{
					// Since we recreate the elements when we reposition during
					// mouse down inside we should just get the first descendant
					// of the type we are looking for.
					//
					ValueListItemCheckBoxUIElement checkBoxElement = 
						this.GetDescendant(typeof(ValueListItemCheckBoxUIElement)) as ValueListItemCheckBoxUIElement;

					if (checkBoxElement != null)
					{
						CheckState state = CheckEditor.CalculateNextState(checkBoxElement.CheckState, checkBoxElement.ThreeState);

						checkBoxElement.SetCheckState( state );
					}
				}
			}

			return base.OnMouseUp( e );
		}
		#endregion //OnMouseUp

		#region DrawBackColor
		/// <summary>
		/// Draws the background color area of the button.
		/// </summary>
		/// <param name="drawParams">Defines the DC and clipping rect for the drawing operation.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			if ( this.FireDrawValueListItemHelper( drawParams ) )
			{
				if ( this.childElementsCollection != null && this.childElementsCollection.Count > 0 )
				{
					ValueListItemCheckBoxUIElement existing = 
						this.GetDescendant( typeof( ValueListItemCheckBoxUIElement ) ) as ValueListItemCheckBoxUIElement;

					this.childElementsCollection.Clear();

					if (existing != null)
						this.childElementsCollection.Add( existing );
				}

				this.isOwnerDrawn = true;
				return;
			}

			base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Draws the background image area of the button.
		/// </summary>
		/// <param name="drawParams">Defines the DC and clipping rect for the drawing operation.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if (!this.isOwnerDrawn)
				base.DrawImageBackground(ref drawParams);
		}

		#endregion // DrawImageBackground

		#region DrawForeground
		/// <summary>
		/// Draws the foreground area of the button.
		/// </summary>
		/// <param name="drawParams">Defines the DC and clipping rect for the drawing operation.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if (!this.isOwnerDrawn)
				base.DrawForeground(ref drawParams);
		}

		#endregion // DrawForeground

		#region UIRole

		/// <summary>
		/// Returns the role that should be used to provide style/layout information.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return this.GetUIRole("ValueListItem"); }
		}
		#endregion //UIRole

		#region AccessibilityInstance

		/// <summary>
		/// Gets the current accessibility object for the element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleObject == null)
					this.accessibleObject = this.CreateAccessibilityInstance();

				return this.accessibleObject;
			}
		}

		#endregion //AccessibilityInstance

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates a new instance of the accessibility object for the ValueListItemUIElement.
		/// </summary>
		/// <returns>Instance of the accessibility object</returns>
		public virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new ValueListItemUIElementAccessibleObject( this ).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

        #endregion // UIElement Overrides

	}
}
