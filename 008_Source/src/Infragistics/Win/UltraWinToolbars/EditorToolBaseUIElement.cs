using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region EditorToolBaseUIElement Class
	/// <summary>
	/// UIElement class used to display an editor tool
	/// </summary>
	public class EditorToolBaseUIElement : UIElement, IProvideToolElementResizeInfo
	{
		#region Private Members

		private ToolEditorAreaUIElement editorElement		= null;
		private	bool			leftButtonDown              = false;
		private ToolBase		tool;
		#endregion Private Members

		#region EditorToolImageUIElement Class

		internal class EditorToolImageUIElement : ImageUIElement
		{
			internal EditorToolImageUIElement( UIElement parent, Image image )
				: base( parent, image )
			{
			}
		}

		#endregion EditorToolImageUIElement Class


		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="EditorToolBaseUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="tool">The tool associated with this element.</param>
		public EditorToolBaseUIElement(UIElement parent, ToolBase tool) : base(parent)
		{
			this.InitializeElement(tool);
		}

		#endregion Constructor


		#region Base Class Overrides

		#region ChildElementArrayCapacity
		
		/// <summary>
		/// Returns the exact or approximate number of child elements this element will contain.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{

			// This tells the UIElement how may elements it will
			// have so it can set the initial capacity of the
			// array.
			//
			get{ return 2; }
		}

		#endregion ChildElementArrayCapacity

		#region Cursor

		/// <summary>
		/// Determines the cursor displayed for the <see cref="UIElement"/>.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				if (null == this.ToolbarsManager)
					return base.Cursor;

				if (this.ToolbarsManager.ToolBeingResized == this.tool)
				{
					if (this.tool.IsVertical)
						return this.ToolbarsManager.CustomizeToolResizeCursorNS;
					else
						return this.ToolbarsManager.CustomizeToolResizeCursorEW;
				}

				return base.Cursor;
			}
		}


		#endregion //Cursor

		#region InitAppearance

		/// <summary>
		/// Called to initialize the appearance for an element
		/// </summary>
		/// <param name="appearance">Appearance for the element initialized with current values for the element</param>
		/// <param name="requestedProps">Flags indicating what properties we need initialized</param>
		protected override void InitAppearance(ref AppearanceData	appearance,
											   ref AppearancePropFlags requestedProps)
		{
			object resolveAppearanceContext                = null;
			bool   isRibbonStyle                           = false;
			UltraToolbarsManager          manager     = this.ToolbarsManager;
			if ( manager != null )
			{
				switch ( manager.StyleResolved )
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
						isRibbonStyle = true;
						break;
				}
			}
			if ( isRibbonStyle )
				resolveAppearanceContext = new ToolBase.ResolveAppearanceRibbonButtonInfo( default( UIElementButtonType ), default( UIElementButtonState ) );
			this.tool.ResolveAppearance(false, 
										ref appearance, 
										ref requestedProps, 
										this.tool.DrawAsActive, 
										false, 
                                        resolveAppearanceContext );
		}

		#endregion InitAppearance

		#region OnAfterDraw

		/// <summary>
		/// Called after the element has been drawn.
		/// </summary>
		/// <param name="drawParams">Contains drawing related information.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			if (null == this.ToolbarsManager)
				return;

			if (this.ToolbarsManager.CustomizingTool(this.tool) && this.ToolbarsManager.ToolBeingResized != this.tool)
				this.ToolbarsManager.DrawToolSelectionRect(this, ref drawParams, this.tool);

			if (null != this.tool)
				this.tool.DrawToolInsertionBar(this, ref drawParams);
		}
		#endregion OnAfterDraw
		#region  OnClick

		/// <summary>
		/// Called when the element has been clicked by the mouse. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This method will be called only for the element in which the mouse was pressed. If the current element is a 
		/// child of the element in which the mouse was pressed, then its corresponding ClickPreprocess method will be called.</p>
		/// </remarks>
		protected override void OnClick()
		{
			// If this element doesn't represent a tool or a manager, then do nothing.
			//
			if (null == this.tool || null == this.ToolbarsManager)
				return;

			// If we're in edit mode then do nothing
			//
			if (this.ToolbarsManager.Customizing)
				return;

			// If we didn't get the left button down on this element then don't 
			// treat it like a left click.
			// 
			if (!this.leftButtonDown)
				return;

			// If the tool is already in edit mode or is going to enter edit mode
			// in this mouse down, then do not execute the tool.
			//
			if ( this.tool.IsToolInEditMode || this.tool.CanEnterEditMode )
				return;

			// If tool is disabled, do not do anything.
			if ( ! this.tool.EnabledResolved )
				return;

			this.tool.IncrementClickCount();

			this.tool.OnToolClick();
		}


		#endregion OnClick

		#region OnDoubleClick

		/// <summary>
		/// Called when the element has been double clicked by the mouse. 
		/// </summary>
		/// <remarks>
		/// <para class="body">This method will be called only for the element in which the mouse was double clicked. If the current element is a 
		/// child of the element in which the mouse was pressed, then its corresponding ClickPreprocess method will be called.</para>
		/// </remarks>
		/// <param name="adjustableArea"> indicates whether this element contains the point where the user double clicked. If true then don't display any ToolTip since that will be adjustable area's ToolTip. </param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			EditorToolBase editorTool = this.tool as EditorToolBase;
			if ( null != editorTool && null != this.ToolbarsManager && !this.ToolbarsManager.Customizing && editorTool.CanRaiseToolDoubleClick )
				this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolDoubleClick, new ToolEventArgs( this.tool ) );
			else
				base.OnDoubleClick( adjustableArea );
		}

		#endregion OnDoubleClick

		#region OnMouseDown

		/// <summary>
		/// Called when the user presses a mouse button.
		/// </summary>
		/// <param name="e">Has the argument information for the mouse event.</param>
		/// <param name="adjustableArea">Indicates whether the cursor is in the adjustable area.Caller should return false if this parameter is true.</param>
		/// <param name="captureMouseForElement">Parameter that you can set to the element on which to capture mouse.</param>
		/// <returns>true if the element did handle the event, false if some other element might try to handle the event</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.leftButtonDown = e.Button == MouseButtons.Left;

			if (null == this.ToolbarsManager)
				return true;

			// If we're in edit mode then do nothing
			//
			if (this.ToolbarsManager.Customizing)
				return true;

			if (this.leftButtonDown)
			{
				if ( null != this.tool && this.tool.CanEnterEditMode )
				{
					// Check the editor area to see if the mouse down occured within the editor area and if so,
					// don't enter edit mode.
					//
					if ( null == this.editorElement 
						|| !this.editorElement.Contains( new Point( e.X, e.Y ) ) )
					{
						this.tool.EnterEditMode( EnterEditModeSource.ClickOnLabel, false, true );
					}
				}

				return false;
			}

			// Do base class processing.
			//
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse first enters the element or any child elements.
		/// </summary>
		protected override void OnMouseEnter()
		{
			if (null == this.ToolbarsManager)
				return;

			// If we're customizing, then do nothing.
			//
			if (this.ToolbarsManager.Customizing)
				return;

			// If there is a tool whose in edit mode, then don't do the prefilter stuff below.
			//
			if (null != this.ToolbarsManager.ToolBeingEdited && this.ToolbarsManager.ToolBeingEdited != this.tool
				&& !this.ToolbarsManager.CanHotTrackWhileInEditMode )
				return;

			// Display/hide any tooltip.
			//
			this.tool.DisplayToolTip();

			//  If this is an active tool, then activate it
			//
			if (this.tool.CanActivate)
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				manager.InternalSetActiveTool(this.tool, true, false);

				// If the tool couldn't be activated, don't do anything else
				if (this.ToolbarsManager.ActiveTool == null || !this.ToolbarsManager.ActiveTool.Equals((object)this.tool))
					return;

				// If this tool was in an embeddable UIElement, we may have to close the open tools
				//
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;

				// Wrap in a try finally block to ensure that AllowToolbarCaptureRelease is always
				// reset when this method exits.
				// 
				try
				{
					// If the tool is owned by a toolbar and the quick customize tool is open, then close its
					// dropdown, otherwise close any open submenu tools.
					//
					// ---------------------------------------------------------------------------------------
					if ( this.tool.OwnerIsToolbarInternal )
					{
						if ( null != this.tool.OwningToolbarInternal.QuickCustomizeTool && this.tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen )
							this.tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
						else
							this.tool.OwningToolbarInternal.CloseOpenSubmenuTools(this.tool, true);
					}
					// ---------------------------------------------------------------------------------------
				}
				finally
				{
					this.ToolbarsManager.AllowToolbarCaptureRelease = true;
				}
			}
			else
				return;

			// Do base class processing
			//
			base.OnMouseEnter();
		}

		#endregion OnMouseEnter

		#region OnMouseHover

		/// <summary>
		/// Called when the mouse hovers over the element.
		/// </summary>
		protected override void OnMouseHover()
		{
			//Display immediate tooltips
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

			//Display the tooltips for tools when there is no active tool. If there is active tool, the tooltip will be displayed when mouse enters the element
			if (this.ToolbarsManager.ActiveTool == null)
				this.tool.DisplayToolTip();
		}
		#endregion

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the area or any child areas of the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			if (null == this.ToolbarsManager || this.ToolbarsManager.Customizing)
				return;

			this.tool.ForceDrawAsActive = false;

			// Hide any tooltip.
			//
			this.tool.HideToolTip();

			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			// If tool is disabled or if there is a tool being edited then don't do anything since
			// when the tool enters its edit mode then the tool would have mouse capture.
			//
			if ( ! this.tool.EnabledResolved || null != this.ToolbarsManager.ToolBeingEdited )
				return;

			// Do base class processing before the tool gets deactivated.
			//
			base.OnMouseLeave();


			// see if this element or its underlying tool is the active tool
			//
			if ( this.tool.EnabledResolved && ( this.ToolbarsManager.ActiveTool == this.tool || this.ToolbarsManager.ActiveTool == this.tool.UnderlyingTool ) )
			{
				this.tool.DeactivateToolUnlessOwnerHasCapture();
			}
		}

		#endregion OnMouseLeave

        #region OnMouseMove

        /// <summary>
        /// Called when the mouse moves over this element.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (null == this.ToolbarsManager)
                return;

            // If we're in customize mode, then don't do anything.
            //
            if (this.ToolbarsManager.Customizing)
                return;

            // Display/hide any tooltip mirgrating from one tool to another
            //
            this.tool.DisplayToolTip();

            base.OnMouseMove(e);
        }

		#endregion OnMouseMove

		#region PointInAdjustableArea

		/// <summary>
		/// Checks if the specified point is in this (this or child element) element's adjustable area
		/// </summary>
		/// <param name="point">The point that need to be checked for.</param>
		/// <returns>True if in adjustable area</returns>
		public override bool PointInAdjustableArea(Point point)
		{			
			// If this is vertical tool then we should return edges as top and bottom,
			// otherwise left and right.
			if (this.tool.IsVertical)
				return UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Top | ToolResizeEdges.Bottom, 
					this.Rect, point);

			return UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Left| ToolResizeEdges.Right, 
				this.Rect, point);
		}

		#endregion PointInAdjustableArea

		#region UIRole (Infragistics Internal Use Only)
		
		/// <summary>
		/// Indicates the role that this element is playing and can be used by the style setting object
		/// to obtain an appropriate effective appearance, metrics, or UI delegate objects that can be
		/// used to perform painting
		/// </summary>
		/// <remarks>
		/// <p class="body">The UIRole property indicates the role that this element is playing in
		/// the user interface. The style setting object can be queried for information that
		/// will determine how to draw an element. The style setting object also determines what
		/// action to take for events such as mouse enter, click, double click and so forth.</p>
		/// </remarks>
		/// <seealso cref="UIElement.GetUIRole"/>
		/// <seealso cref="UIRole"/>
		public override UIRole UIRole
		{
			get 
			{ 
				ToolBase resolvedTool = this.tool;

				if ( null != resolvedTool )
				{
					// Use a different property on the tool when this is on a ribbon
					if ( resolvedTool.OwnerIsRibbonGroup )
						return resolvedTool.UIRoleOnRibbonGroups;

					return resolvedTool.UIRoleOnToolbars;
				}

				return null;
			}
		}

		#endregion UIRole
		
		#region WantsMouseHoverNotification

		/// <summary>
		/// Indicates whether this element wants mouse hover notifications. If false it won't receive OnMouseHover calls.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="WantsMouseHoverNotification"/> property is used to specify whether
		/// an element can receive <see cref="OnMouseHover"/> messages. These messages
		/// are pumped through the element tree starting with the TopElement. The
		/// <see cref="WantsMouseHoverNotification"/> property of the particular element is used to determine
		/// whether these messages should be sent to the element or not. By returning false from this
		/// property an element can avoid processing these messages unless they are needed.</p>
		/// <p class="body">This property is called automatically by the framework and does not need
		/// to be initialized or set explicitly.</p>
		/// </remarks>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// While customizing we don't want a tooltip to be displayed
				if (this.ToolbarsManager == null
					|| this.ToolbarsManager.Customizing)
				{
					return false;
				}

				// Use MouseHover to display the tooltip when the element does not have a popup tool.
				return (this.tool == null || this.tool.PopupTool == null);
			}
		}

		#endregion WantsMouseHoverNotification

		#endregion Base Class Overrides
		
		#region Other overrides

		#region PositionChildElements

		/// <summary>
		/// Called when the child elements need to be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;

			// Move the tool content area by one pixel so that there is a more recognizable
			// gap between the tools in toolbar. If the ribbon group is being operated in a
			// grid like layout then we don't want to inflate by 1.
			//
			// ------------------------------------------------------------------------------------------------
			ToolBase thisTool = this.tool;
			if ( ! thisTool.HasInstanceProps || ! thisTool.OwnerIsRibbonGroup || ! thisTool.InstanceProps.ShouldSerializeButtonGroup( ) ) 
				rect.Inflate( 0, -1 );
			// ------------------------------------------------------------------------------------------------

			UIElementsCollection tmpChildEls = this.ChildElements;
			this.childElementsCollection = null;

			bool displayingImage = thisTool.InstanceDisplaysImage;
			bool displayingText = thisTool.InstanceDisplaysText;
			// don't add any elements if no image is being used or text is being displayed
			if ( displayingImage || displayingText )
			{
				AppearanceData appData			= new AppearanceData();

				AppearancePropFlags	flags		= (AppearancePropFlags)65012168;

				thisTool.ResolveAppearance(false, 
											ref appData, 
											ref flags, 
											thisTool.DrawAsActive, thisTool.IsPressed);
				
				UltraToolbarsManager manager	= thisTool.ToolbarsManager;

				if ( displayingImage )
				{
					Image imageResolved = appData.GetImage( thisTool.ImageList );
					if ( imageResolved == null && ! displayingText )
						imageResolved = thisTool.DefaultImage;

					if ( imageResolved != null ) 
					{
						// Check to see if we already have a EditorToolImageUIElement that we can use
						//
						ImageUIElement element = (ImageUIElement)UIElement.ExtractExistingElement(tmpChildEls, typeof(EditorToolImageUIElement), true);
							
						if (element == null)
							element = new EditorToolImageUIElement( this, imageResolved );
						else
							element.Image = imageResolved;

						Size imageMargins = new Size( 2, 2 );

						bool isOfficeXPStyle = ToolbarStyle.OfficeXP == manager.StyleResolved;

						// Honor the ImageSize property resolved on the toolbar.
						//
						Size imageSize = thisTool.ImageSizeResolved;
						ScaleImage scaleImage = manager.ShouldScaleImage( imageResolved.Size, imageSize ) ? ScaleImage.OnlyWhenNeeded : ScaleImage.Never;
						Size scaledImageSize = ImageAndTextUIElement.CalculateImageSize( imageResolved, scaleImage, imageSize, isOfficeXPStyle );

						// Apply the border color.
						//
						element.ColorMaps = thisTool.GetColorRemapTable( appData.Image, true, false  );

						Rectangle imageRect	= rect;
						
						if (!thisTool.IsVertical)
						{
							imageRect.X += imageMargins.Width;
							if (thisTool.OwnerIsRibbonGroup == true)
								imageRect.X += 1;
							imageRect.Width = scaledImageSize.Width;

							imageRect.Y += imageMargins.Height;
							imageRect.Height -= imageMargins.Height * 2;
							
							rect.X = imageRect.Right + imageMargins.Width;
							rect.Width -= (imageRect.Width + imageMargins.Width * 2);
							if (thisTool.OwnerIsRibbonGroup == true)
								rect.Width -= 1;
						}
						else
						{
							imageRect.Y += imageMargins.Height;
							imageRect.Height = scaledImageSize.Height;

							imageRect.X += imageMargins.Width;
							imageRect.Width -= (imageMargins.Width * 2);

							rect.Y = imageRect.Bottom + imageMargins.Height * 2;
							rect.Height -= (imageRect.Height + imageMargins.Height * 2);
						}

						element.Rect = imageRect;
						this.ChildElements.Add( element );
					}
				}

				if ( displayingText )
				{
					String caption = thisTool.CaptionResolved;
					if ( caption != null && caption.Length > 0 )
					{
						// Check to see if we already have a TextUIElement that we can use
						//
						TextUIElement element = (TextUIElement)UIElement.ExtractExistingElement(tmpChildEls, typeof( TextUIElement ), true);
							
						if (element == null)
							element = new TextUIElement( this, caption );
						else
							element.Text = caption;

						// Pass in the hotkey prefix setting of the tool to text ui element.
						// 
						element.HotkeyPrefix = thisTool.HotkeyPrefix;

						element.MultiLine = true;

						Rectangle textRect = rect;						
						// Use the appearance resolved.
						//
						Size textSize = thisTool.MeasureString( ref appData, null, caption );

						if (!thisTool.IsVertical)
						{
							textRect.Width = textSize.Width;
							// Add the gap between the text and the editor area.
							//
							rect.X = textRect.Right + 2;
							rect.Width -= textRect.Width + 2;
						}
						else
						{
							textRect.Height = textSize.Width;
							// Add the gap between the text and the editor area.
							//
							rect.Y = textRect.Bottom + 2;
							rect.Height -= textRect.Height + 2;
						}

						element.Vertical = this.tool.IsVertical;

						element.Rect = textRect;
						this.ChildElements.Add( element );
					}
				}
			}

			if ( null == this.editorElement )
				this.editorElement = new ToolEditorAreaUIElement( this, this.tool );
									
			if ( thisTool.OwnerIsRibbonGroup && thisTool.InstanceDisplaysText && !string.IsNullOrEmpty(thisTool.CaptionResolved))
			{
				// Determine how wide the editor element needs to be.
				int editorElementWidth = thisTool.CalculateLogicalSizeOfToolInstance().Width;
				int fixedSize = thisTool.CalculateWidthResolved(false);
				if ( fixedSize > 0 )
					editorElementWidth = fixedSize;

				if ( editorElementWidth < this.Rect.Width )
				{
					int deltaX = this.Rect.Width - editorElementWidth;

					// Makes the tool align to the right side of the cell like a Toolbar tool.
					rect.X += deltaX;
					rect.Width -= deltaX;
				}
			}

			this.editorElement.Rect = rect;
			this.ChildElements.Add( this.editorElement );
		}
		#endregion PositionChildElements

		#endregion Other overrides

		#region Properties

		#region Public Properties

		#region Tool

		/// <summary>
		/// The tool associated with this element.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}
		#endregion Tool

		#region ToolbarsManager

		/// <summary>
		/// The UltraToolbarsManager instance which is the ultimate owner of this element.
		/// This can be null.
		/// </summary>
		/// <remarks>
		/// <p class="body">It returns UltraToolbarsManager instance owning the items collection.</p>
		/// </remarks>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.tool.ToolbarsManager;
			}
		}

		#endregion ToolbarsManager

		#endregion //Public Properties
		
		#endregion Properties

		internal void InitializeElement( ToolBase tool )
		{
			this.PrimaryContext = tool;
			this	.tool = tool;
		}

		#region IProvideToolElementResizeInfo Members

		bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			get { return this.tool.IsVertical; }
		}

		bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get { return ! this.tool.IsVertical; }
		}

		#endregion
	}
	#endregion //EditorToolBaseUIElement

	#region TextBoxToolUIElement Class

	/// <summary>
	/// UIElement class used to display a text box tool
	/// </summary>
	public class TextBoxToolUIElement: EditorToolBaseUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TextBoxToolUIElement"/>
		/// </summary>
		public TextBoxToolUIElement(UIElement parent, ToolBase tool) : base(parent, tool){}
		#endregion //Constructor

	}
	#endregion //TextBoxToolUIElement

	#region ComboBoxToolUIElement Class

	/// <summary>
	/// UIElement class used to display a ComboBoxToolBase
	/// </summary>
	public class ComboBoxToolUIElement:TextBoxToolUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ComboBoxToolUIElement"/>
		/// </summary>
		public ComboBoxToolUIElement(UIElement parent, ToolBase tool) : base(parent, tool){}
		#endregion Constructor

	}
	#endregion //ComboBoxToolUIElement
}
