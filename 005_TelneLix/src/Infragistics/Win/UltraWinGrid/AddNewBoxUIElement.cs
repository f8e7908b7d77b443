using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region AddNewBoxUIElement

	/// <summary>
	/// UIElement for the <see cref="AddNewBox"/>.
	/// </summary>
	/// <seealso cref="UIElement"/>
	public class AddNewBoxUIElement : UIElement
	{
		#region Data Members
		
		private System.Windows.Forms.AccessibleObject	accessibleObject;

		private AddNewBoxPromptProvider promptProvider;
			
		#endregion // Data Member

		#region Constructor

		/// <summary>
		/// Called during layout to initialize an instance.
		/// </summary>
		/// <param name="parent">The associated parent element.</param>
		internal AddNewBoxUIElement(UIElement parent)
			: base(parent) 
		{
			this.promptProvider = new AddNewBoxPromptProvider( this );
 
		}

		/// <summary>
		/// Initializes a new <see cref="AddNewBoxUIElement"/>.
		/// </summary>
		/// <param name="parent">The associated parent element.</param>
		/// <param name="addNewBox">The associated <see cref="AddNewBox"/>.</param>
		public AddNewBoxUIElement(UIElement parent, AddNewBox addNewBox)
			:this( parent )
		{
            this.InitializeAddNewBox( addNewBox );
		}

		#endregion // Constructor

		#region ContinueDescendantSearch

		/// <summary>
		/// Invoked to determine if GetDescendant should continue to look at the
		/// next generation of child elements after it has checked the current ones.
		/// </summary>
		/// <param name="type">The descendant element type being requested.</param>
		/// <param name="contexts">Contexts the resuested descendant has.</param>
		protected override bool ContinueDescendantSearch(System.Type type, object[] contexts)
		{
			// There is no need to look for the data area or the group-by box inside
			// the add-new box.
			//
			if ( typeof( DataAreaUIElement )  == type || typeof( GroupByBoxUIElement ) == type )
				return false;

			// Stop the search if we are looking for something with a row, cell,
			// scroll region or group-by box context.
			//
			if ( null != contexts )
			{
				for ( int i = 0; i < contexts.Length; i++ )
				{
					object context = contexts[i];
					if ( context is UltraGridRow ||
						context is UltraGridCell ||
						context is RowScrollRegion ||
						context is ColScrollRegion ||
						context is GroupByBox )
					{
						return false;
					}
				}
			}

			return true;
		}

		#endregion	//ContinueDescendantSearch 
		
		#region AddNewBox

		/// <summary>
		/// Returns the associated <see cref="AddNewBox"/>.
		/// </summary>
		public AddNewBox AddNewBox
		{
			get
			{
                return ((UltraGridUIElement)this.parentElement).Layout.AddNewBox;
			}
		}

		#endregion // AddNewBox
		
		#region InitializeAddNewBox

		internal void InitializeAddNewBox(AddNewBox addNewBox)
		{
			this.PrimaryContext = addNewBox;
		}

		#endregion	//InitializeAddNewBox

		#region GetContext

		/// <summary>
		/// Returns the specified type, if the specified type is in the context collection.
		/// </summary>
		/// <param name="type">Overload defining the type of the information required.</param>
		/// <param name="checkParentElementContexts">Check any ancestors for the context.</param>
		/// <returns>The specified class type.</returns>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if ( typeof( AddNewBox ) == type )
				return this.PrimaryContext;

			if ( typeof( SpecialBoxBase ) == type )
				return this.PrimaryContext;

			return base.GetContext (type, checkParentElementContexts);
		}

		#endregion //GetContext

		#region BorderStyle

		/// <summary>
		/// Return the border style to be used by the element.
		/// </summary>
		/// <value>UIElementBorderStyle</value>
		/// <seealso cref="UIElement.BorderStyle"/>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                if (this.AddNewBox == null || this.AddNewBox.BorderStyle == UIElementBorderStyle.Default)
                    return UIElementBorderStyle.Inset;

				return this.AddNewBox.BorderStyle;
			}
		}
		#endregion //BorderStyle

		#region InitAppearance

		/// <summary>
		/// Overridden initializes appearance 
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The appearance is resolved by the add-new box itself, so the base
			// implementation is not called.
			this.AddNewBox.ResolveAppearance( ref appearance, requestedProps );   
		}

		#endregion InitAppearance
        	
		#region PositionChildElements

		/// <summary>
		/// Positions the child objects.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection childElements = this.ChildElements;
            this.childElementsCollection = null;

			AddNewBox addNewBox = this.AddNewBox;
			UltraGridLayout layout = null != addNewBox ? addNewBox.Layout : null;

			if ( null != addNewBox )
			{
				Rectangle r = this.RectInsideBorders;

				Size sizePrompt = addNewBox.PromptSize;

				Size sizeButton = new Size( addNewBox.GetButtonWidth( "WWWWy" ), addNewBox.ButtonHeight );

				int widthButtonsBorderOrMargin= layout.GetButtonThickness( addNewBox.GetButtonStyleResolved(null) );

				int topMargin = sizeButton.Height + 3 + 2 * widthButtonsBorderOrMargin;
				Rectangle clipRect = this.ClipRectChildren;

				if ( sizePrompt.Height > 0 && sizePrompt.Width > 0 )
				{
					Rectangle rectPrompt = new Rectangle( );

					rectPrompt.X = clipRect.Left + 4;

					rectPrompt.Y = clipRect.Top + (this.AddNewBox != null && this.AddNewBox.Style == AddNewBoxStyle.Full ? 4 : 2);

					// Leave room for the inset border around the prompt.
					//
					rectPrompt.Width = sizePrompt.Width  + 2;
					rectPrompt.Height = sizePrompt.Height + 2;

					if ( topMargin > sizePrompt.Height )
						rectPrompt.Offset( 0, topMargin - sizePrompt.Height );

					DependentTextUIElement textUIElement =
                        (DependentTextUIElement)UIElement.ExtractExistingElement( (ArrayList)childElements, typeof( DependentTextUIElement ), true );

					if ( null == textUIElement )
                    {
                        textUIElement = new DependentTextUIElement( this, this.promptProvider );
                        textUIElement.SetUIRole( StyleUtils.GetRole( layout, StyleUtils.Role.AddNewBoxPrompt ) );
                    }
                    

                    this.promptProvider.Text = addNewBox.Prompt;				

					textUIElement.Rect = rectPrompt;

                    this.ChildElements.Add(textUIElement);

					clipRect.X = rectPrompt.Right + 4;
				}

				// If no bands are exposed then there are no buttons to position.
				//
                if (null != layout.SortedBands)
                {
                    Rectangle buttonRect = clipRect;
                    Rectangle prevButtonRect = new Rectangle();
                    Rectangle connectorRect = new Rectangle();

                    // Keeps track of the last button element for each nesting level.
                    UltraGridBand prevBand = null;
                    UIElement[] prevButtonElements = new UIElement[layout.MaxBandDepthEnforced];
                    int nCurLevel = 0;

                    if (null != this.AddNewBox && AddNewBoxStyle.Full == this.AddNewBox.Style)
                        buttonRect.Y += Math.Max(AddNewBox.ADDNEWBTN_BAND_HEIGHT_OFFSET, sizePrompt.Height - topMargin);
                    else
                        buttonRect.Y += Math.Max(AddNewBox.ADDNEWBTN_BAND_HEIGHT_OFFSET_COMPACT, sizePrompt.Height - topMargin);

                    for (int i = 0; i < layout.SortedBands.Count; i++)
                    {
                        UltraGridBand band = layout.SortedBands[i];

                        if ( band.HiddenResolved )
                            continue;

                        int captionWidth;
                        string buttonCaption = band.AddButtonCaptionResolved;
                        if (buttonCaption.Length > 0)
                            captionWidth = this.AddNewBox.GetButtonWidth(buttonCaption); 
                        else
                            captionWidth = sizeButton.Width;

                        buttonRect.Width = Math.Max(captionWidth, sizeButton.Width) + AddNewBox.ADDNEWBTN_CONNECTOR_LEFT_INDENT + 2 * widthButtonsBorderOrMargin;
                        
                        buttonRect.Height = topMargin;

                        nCurLevel = band.HierarchicalLevel;

                        if (null != prevBand)
                        {
                            if (prevButtonElements[nCurLevel - 1] == null)
                                continue;

                            Rectangle parentRect = prevButtonElements[nCurLevel - 1].Rect;

                            bool fullStyle = null != addNewBox && AddNewBoxStyle.Full == addNewBox.Style;

                            if (prevBand.ParentBand == band.ParentBand || nCurLevel < prevBand.HierarchicalLevel)
                            {
                                Rectangle siblingRect = prevButtonElements[nCurLevel].Rect;

                                if (fullStyle)
                                    buttonRect.Offset(siblingRect.Left - buttonRect.Left, prevButtonRect.Bottom + AddNewBox.ADDNEWBTN_MIN_SPACING_VERT - buttonRect.Top);
                                else
                                    buttonRect.Offset(prevButtonRect.Width + AddNewBox.ADDNEWBTN_MIN_SPACING_HORZ, 0);
                            }
                            else
                            {                                    
                                if (fullStyle)
                                    buttonRect.Offset(prevButtonRect.Width + AddNewBox.ADDNEWBTN_MIN_SPACING_HORZ, AddNewBox.ADDNEWBTN_BAND_HEIGHT_OFFSET);
                                else
                                    buttonRect.Offset(prevButtonRect.Width + AddNewBox.ADDNEWBTN_MIN_SPACING_HORZ, 0);
                            }

                            // Connector between the add row or card buttons.
                            //
                            if (fullStyle)
                            {
                                connectorRect.Y = parentRect.Bottom;
                                connectorRect.X = parentRect.Right - AddNewBox.ADDNEWBTN_CONNECTOR_LEFT_INDENT;
                                connectorRect.Width = buttonRect.Left - connectorRect.Left;
                                connectorRect.Height = buttonRect.Bottom - AddNewBox.ADDNEWBTN_CONNECTOR_BOTTOM_INDENT - connectorRect.Top;
                            }
                            else
                            {
                                connectorRect.Y = buttonRect.Top + buttonRect.Height / 2 - 1;
                                connectorRect.X = prevButtonRect.Right;
                                connectorRect.Width = buttonRect.Left - connectorRect.Left;
                                connectorRect.Height = 1;
                            }                            

                            ButtonConnectorUIElement connectorElement = (ButtonConnectorUIElement)UIElement.ExtractExistingElement( (ArrayList)childElements, typeof( ButtonConnectorUIElement ), true );

                            if ( connectorElement == null )
                            {
                                connectorElement = new ButtonConnectorUIElement( this );
                            }
                            
                            connectorElement.Rect = connectorRect;

                            if (connectorRect.Right > r.Right && connectorRect.Left < r.Right)
                            {
                                Rectangle rect = connectorRect;
                                rect.Width = r.Right - connectorRect.Left;
                                connectorElement.Rect = rect;
                            }

                            this.ChildElements.Add(connectorElement);
                        }

                        AddNewRowButtonUIElement element;

                        element = (AddNewRowButtonUIElement)UIElement.ExtractExistingElement((ArrayList)childElements, typeof(AddNewRowButtonUIElement), true);

                        if (element == null)
                            element = new AddNewRowButtonUIElement(this, band);
                        else
                            element.Initialize(band);
                        
                        element.Rect = buttonRect;

                        if (buttonRect.Right > r.Right && buttonRect.Left < r.Right)
                        {
                            Rectangle rect = buttonRect;
                            rect.Width = r.Right - buttonRect.Left;
                            element.Rect = rect;
                        }

                        element.Text = band.AddButtonCaptionResolved;

                        this.ChildElements.Add(element);

                        prevButtonElements[nCurLevel] = element;
                        prevBand = band;
                        prevButtonRect = buttonRect;
                    }
                }
			}
		}		

		#endregion //PositionChildElements

		#region IsAccessibleElement

		/// <summary>
		/// Property: Returns true if the element exposes accessibility information.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion // IsAccessibleElement
		
		#region AccessibilityInstance

		/// <summary>
		/// Returns the IAccessibleObect instance associated with this element
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.accessibleObject )
					this.accessibleObject = this.AddNewBox.Layout.Grid.CreateAccessibilityInstance( this );

				return this.accessibleObject;
			}
		}
		#endregion // AccessibilityInstance		

		#region UIRole

		/// <summary>
		/// Gets the UIRole object for the current element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                return StyleUtils.GetRole(this.AddNewBox.Layout, StyleUtils.Role.AddNewBox);
			}
		}
		#endregion UIRole
	}
	#endregion //AddNewBoxUIElement
}
