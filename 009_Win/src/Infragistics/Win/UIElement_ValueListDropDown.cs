using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	/// <summary>
	/// UIElement for ValueListDropDown control.
	/// </summary>
	/// <seealso cref="UIElement"/>
	/// <seealso cref="ValueListDropDown"/>
	public class ValueListDropDownUIElement : ControlUIElementBase
    { 
        #region Private Variables

        private ValueListDropDown owningControl;

        #endregion Private Variables

        #region Constructor

        internal ValueListDropDownUIElement( ValueListDropDown owningControl, IUltraControl ultraControl )
			: base( owningControl, ultraControl )
		{
            this.owningControl = owningControl;
        }

        #endregion Constructor

        #region BorderStyle

        /// <summary>
        /// Specifies the UIElementBorderStyle of the ValueList
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                IValueListOwner owner = this.owningControl.ValueListOwner;

                if (null != owner &&
                    (owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007 ||
                    owner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon))
                    return UIElementBorderStyle.Rounded1;

                return UIElementBorderStyle.Solid;
            }
        }

        #endregion //BorderStyle

        #region IsBorderThemed

        // Added an accessor for whether or not the border is themed based on the style and active theme.
        private bool IsBorderThemed
        {
            get
            {
                // We're not themed if our style isn't standard or the theme is inactive
                if (this.BorderStyle == UIElementBorderStyle.Rounded1)
                    return false;

                IUltraControl ultraControl = this.UltraControl;
                if (null == ultraControl || false == ultraControl.SupportThemes || false == XPThemes.IsThemeActive)
                    return false;

                AppearanceData appData = new AppearanceData();
                AppearancePropFlags requestedProps = ValueListDropDownAppearanceManager.BorderPropFlags | AppearancePropFlags.ThemedElementAlpha;

                this.InitAppearance(ref appData, ref requestedProps);

                // If we're using the themed border, we have to delegate to it's DrawTheme method
                if (appData.ThemedElementAlpha == Alpha.Transparent)
                    return false;

                return true;
            }
        }

        #endregion //IsBorderThemed

        #region DrawTheme

        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // Don't use the theme if we don't need to
            if (!this.IsBorderThemed)
                return false;

            this.DrawBackColor(ref drawParams);

            this.DrawImageBackground(ref drawParams);

            return XPThemes.TreeView.DrawBackground(true, ref drawParams, this.Rect, drawParams.InvalidRect);
        }

        #endregion //DrawTheme

        #region ClipChildren
		
		/// <summary>
        /// Returns true so that text/image/selection aren't drawn outside the editor area
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion ClipChildren
		
		#region InitAppearance

        /// <summary>
        /// Called to initialize the appearance for the list
        /// </summary>
		/// <param name="appearance">AppearanceData structure containing the appearance being resolved.</param>
		/// <param name="requestedProps">Specifies the properties that still need to be resolved. This method will remove any properties that it resolves from the requested props.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            IValueListOwner owner = this.owningControl.ValueListOwner;

            if (null != owner && (owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007 || owner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon))
            {
                AppearancePropFlags flags = ValueListDropDownAppearanceManager.BorderPropFlags | ValueListDropDownAppearanceManager.BackgroundPropFlags;
                requestedProps = requestedProps & flags;
            }
            else
            {
                appearance.BackColor = Color.Transparent;

                AppearancePropFlags flags = ValueListDropDownAppearanceManager.BorderPropFlags;
                requestedProps = requestedProps & flags;
            }

            this.owningControl.AppearanceManager.ResolveValueListAppearance(ref appearance, requestedProps);

            // Ensure we resolve default values
            ValueListDropDownAppearanceManager.ResolveAppearanceUltimateDefaults(ref appearance, ref requestedProps);
		}

		#endregion InitAppearance
		
		#region Position Child Elements

		/// <summary>
		/// Allows UIElements derived from <see cref="UIElement"/> to reposition their
		/// child elements.
		/// </summary>
		protected override void PositionChildElements()
        {
            // get the existing child elements so they can be reused
            //
            UIElementsCollection oldElementsCollection = this.ChildElements;

            // null the cached collection of child elements
            //
            this.childElementsCollection = null;

            Rectangle borderRect = this.RectInsideBorders;

            bool needsVertScrollbar = this.owningControl.ScrollManager.NeedsVerticalScrollbar(borderRect.Height);
            Rectangle relativeRect = borderRect;

            if (needsVertScrollbar)
                relativeRect.Width -= SystemInformation.VerticalScrollBarWidth;

            ValueListItemContainerUIElement valueListItemContainerUIElement = UIElement.ExtractExistingElement(oldElementsCollection, typeof(ValueListItemContainerUIElement), true) as ValueListItemContainerUIElement;

            if (null == valueListItemContainerUIElement) 
            {
                valueListItemContainerUIElement = new ValueListItemContainerUIElement(this);
            }

            valueListItemContainerUIElement.Rect = relativeRect;
            this.ChildElements.Add(valueListItemContainerUIElement);

            if (needsVertScrollbar)
            {
                ScrollBarInfo vertScrollbarInfo = this.owningControl.ScrollManager.VScrollBarInfo;

                ScrollBarUIElement vertScrollbarElement = UIElement.ExtractExistingElement(oldElementsCollection, typeof(ScrollBarUIElement), true) as ScrollBarUIElement;

                if (null == vertScrollbarElement)
                {
                    vertScrollbarElement = new ScrollBarUIElement(this, vertScrollbarInfo);
                }

                Rectangle scrollBarRect = borderRect;
                scrollBarRect.Width = SystemInformation.VerticalScrollBarWidth;
                scrollBarRect.X = relativeRect.Right;

                vertScrollbarElement.Rect = scrollBarRect;
                this.ChildElements.Add(vertScrollbarElement);
            }
        }

        #endregion // Position Child Elements

        #region DrawBackColor

        /// <summary>
        /// Draws the backcolor with support for the Office2007/ScenicRibbon builtin style
        /// </summary>
        /// <param name="drawParams">The instance of the <see cref="UIElementDrawParams"/> which contains the graphics object, etc.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            IValueListOwner owner = this.owningControl.ValueListOwner;

            if (owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007 || owner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
                base.DrawBackColor( ref drawParams );
        }

        #endregion //DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Do not draw the image background since the ItemContainerElement will already consume the entire rect
        /// </summary>
        /// <param name="drawParams">The instance of the <see cref="UIElementDrawParams"/> which contains the graphics object, etc.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        #endregion //DrawImageBackground

        #region Mouse Panning

        #region SupportsVerticalMousePanning

        /// <summary>
        /// Returns a boolean indicating if this UIElement currently supports panning vertically with the mouse.
        /// </summary>
        protected override bool SupportsVerticalMousePanning
        {
            get
            {
                ValueListDropDownScrollManager scrollManager = this.owningControl.ScrollManager;
                Rectangle borderRect = this.RectInsideBorders;

                return scrollManager.NeedsVerticalScrollbar(borderRect.Height);
            }
        }

        #endregion // SupportsVerticalMousePanning

        #region OnMousePanVertical

        /// <summary>
        /// Called when the mouse is panned vertically over this UIElement
        /// </summary>
        /// <param name="delta">An integer indicating the amount of the vertical pan by the mouse.</param>
        protected override void OnMousePanVertical(int delta)
        {
            if (delta == 0)
                return;

            int direction = delta > 0 ? -1 : 1;
            System.Windows.Forms.MouseEventArgs mouseEventArgs = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, direction * 120);

            this.owningControl.ScrollManager.DoDragScroll(mouseEventArgs);
        }

        #endregion // OnMousePanVertical

        #region OnCaptureAborted

        /// <summary>
        /// Called when the capture has been lost.
        /// </summary>
        protected internal override void OnCaptureAborted()
        {
            // we need to explicitly call this here since there are non-window drag scrolling scenarios for this element
            // that do not rely on a MouseMove message being passed to the element. We need to stop auto scroll
            // in those cases, too.
            UIElement.StopPanning();
        }

        #endregion // OnCaptureAborted
        
        #endregion Mouse Panning

        #region UIRole
        
        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the element or null if no role is set
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return this.GetUIRole("ValueList");
            }
        }


        #endregion //UIRole
	}

    internal class ValueListDropDownUltraControl : IUltraControl
    {
        private IUltraControl dropDownUltraControl;
        private IUltraControl ownerUltraControl;

        internal ValueListDropDownUltraControl(ValueListDropDown dropDown, IUltraControl ownerUltraControl)
        {
            this.dropDownUltraControl = dropDown;
            this.ownerUltraControl = ownerUltraControl ?? this.dropDownUltraControl;
        }

        #region IUltraControl Implementation

        public void FireMouseEnterElement(UIElementEventArgs e)
        {
            this.dropDownUltraControl.FireMouseEnterElement(e);
            this.ownerUltraControl.FireMouseEnterElement(e);
        }

        public void FireMouseLeaveElement(UIElementEventArgs e)
        {
            this.dropDownUltraControl.FireMouseLeaveElement(e);
            this.ownerUltraControl.FireMouseLeaveElement(e);
        }

        public bool IsFlatMode
        {
            get
            {
                return this.ownerUltraControl.IsFlatMode;
            }
        }

        public bool SupportThemes
        {
            get
            {
                return this.ownerUltraControl.SupportThemes;
            }
        }

        public IUIElementDrawFilter DrawFilter
        {
            get
            {
                return this.ownerUltraControl.DrawFilter;
            }
        }

        public IUIElementCreationFilter CreationFilter
        {
            get
            {
                return this.ownerUltraControl.CreationFilter;
            }
        }

        public IUIElementCursorFilter CursorFilter
        {
            get
            {
                return this.ownerUltraControl.CursorFilter;
            }
        }

        public ISelectionManager SelectionManager
        {
            get
            {
                return this.dropDownUltraControl.SelectionManager;
            }
        }

        public Cursor DefaultCursor
        {
            get
            {
                return this.dropDownUltraControl.DefaultCursor;
            }
        }

        public AppStyling.ComponentRole ComponentRole
        {
            get
            {
                return this.ownerUltraControl.ComponentRole;
            }
        }
        #endregion
    }

    /// <summary>
	/// UIElement for the item container element for ValueListDropDown control.
	/// </summary>
	/// <seealso cref="UIElement"/>
	/// <seealso cref="ValueListDropDown"/>
	public class ValueListItemContainerUIElement : UIElement
	{
        #region Private Members

        private ValueListDropDown valueListDropDown = null;
			
		#endregion // Private Members
	
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent ListUIElement instance</param>
		public ValueListItemContainerUIElement( ValueListDropDownUIElement parent ) : base( parent )
		{
		}
		#endregion Constructor

        #region ValueList

        /// <summary>
        /// Returns the ValueList displayed by the owning dropdown.
        /// </summary>
        public new ValueList ValueList
        {
            get
            {
                return this.ValueListDropDown.ValueList;
            }
        }

        #endregion // ValueList

		#region ValueListDropDown

		internal ValueListDropDown ValueListDropDown
		{
			get
			{
				if ( null == this.valueListDropDown )
					this.valueListDropDown = this.Control as ValueListDropDown;

				return this.valueListDropDown;
			}
		}

		#endregion // ValueListDropDown
		
		#region DrawBackColor
		/// <summary>
		/// Draws the back color.
		/// </summary>
		/// <param name="drawParams">Contains information about HDC to draw onto and the rectangle coordinates, etc. The UIElement which is being drawn should make appropriate modifications to these structures as it goes along.</param>
		/// <seealso cref="UIElementDrawParams"/>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            IValueListOwner owner = this.ValueListDropDown.ValueListOwner;
            if (owner.DisplayStyle != EmbeddableElementDisplayStyle.Office2007 && owner.DisplayStyle != EmbeddableElementDisplayStyle.ScenicRibbon)
				base.DrawBackColor( ref drawParams );
		}
		#endregion DrawBackColor
		
		#region InitAppearance
		/// <summary>
		/// Resolves the appearance for this element
		/// </summary>
		/// <param name="appearance">AppearanceData structure containing the appearance being resolved.</param>
		/// <param name="requestedProps">Specifies the properties that still need to be resolved. This method will remove any properties that it resolves from the requested props.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ValueListDropDown control = this.ValueListDropDown;

			ValueListDropDownAppearanceManager appearanceManager = control.AppearanceManager;
			appearanceManager.ResolveValueListAppearance( ref appearance, requestedProps );

            // clear all out since there are none specifically on the ValueList object
            requestedProps = 0;
		}
		#endregion InitAppearance
		
		#region Position Child Elements

		/// <summary>
		/// Allows UIElements derived from <see cref="UIElement"/> to reposition their
		/// child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// get the existing child elements so they can be reused
			//
			UIElementsCollection oldElementsCollection = this.ChildElements;

			// null the cached collection of child elements
			//
			this.childElementsCollection = null;

			ValueListDropDown valueListDropDown = this.ValueListDropDown;
			ValueList valueList = valueListDropDown.ValueList;
			ValueListItemMetrics metrics = valueList.ItemMetrics;

			Rectangle borderRect = this.RectInsideBorders;

			int scrollPos = valueListDropDown.ScrollManager.ScrollPosition;
			ValueListDropDownItemsCollection items = valueListDropDown.Items;
			
			// Added MRU items to the list
			List<ValueListItem> mruItems = valueListDropDown.MRUItems;
			
			int itemsCount = items.Count;
			int numMRUItems = mruItems.Count;

			Rectangle itemRect = borderRect;

			// Iterate over all the items and position the corresponding
			// item ui elements
			//
			for ( int i = scrollPos; i < itemsCount; ++ i )
			{
				ValueListItem item = items[ i ];

				Size itemSize = metrics.GetItemSize( item, i );
				itemSize.Height = Math.Min( itemSize.Height, borderRect.Height );

				if ( itemRect.Top + itemSize.Height > borderRect.Bottom )
					return;

				ValueListItemUIElement itemUIElement 
					= UIElement.ExtractExistingElement( oldElementsCollection, typeof( ValueListItemUIElement ), true ) as ValueListItemUIElement;
				bool separatorNeeded = i < numMRUItems;
				bool isLastMRUItem = i == numMRUItems - 1;

				if ( null != itemUIElement )
					itemUIElement.Initialize( item, separatorNeeded, i );
				else
					itemUIElement = new ValueListItemUIElement( this, item, separatorNeeded, i );

				itemRect.Height = itemSize.Height;
				itemUIElement.Rect = itemRect;
	
				ChildElements.Add( itemUIElement );

				itemRect.Y += itemRect.Height;

				if ( isLastMRUItem )
				{
					ValueListDropDownMRUSeparatorUIElement mruSeparator = UIElement.ExtractExistingElement( oldElementsCollection, typeof( ValueListDropDownMRUSeparatorUIElement ), true ) as ValueListDropDownMRUSeparatorUIElement;
					if ( null == mruSeparator )
						mruSeparator = new ValueListDropDownMRUSeparatorUIElement( this );

					Rectangle sepRect = itemRect;
					sepRect.Height = ValueListDropDownMRUSeparatorUIElement.defaultHeight;

					mruSeparator.Rect = sepRect;
					ChildElements.Add( mruSeparator );

					itemRect.Y += sepRect.Height;
				}

				if ( itemRect.Top > borderRect.Bottom )
					break;
			}
		}
		#endregion Position Child Elements
	}

    /// <summary>
    /// UIElement for the MRUSeparator.
    /// </summary>
    /// <seealso cref="UIElement"/>
    /// <seealso cref="ValueListDropDown"/>
    public class ValueListDropDownMRUSeparatorUIElement : UIElement
    {
        #region Private Variables

        /// <summary>
        /// Default height of a value list MRU seperartor ui element.
        /// </summary>
        public const int defaultHeight = 5;
        
        #endregion Private Variables
    
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Parent ListUIElement instance.</param>
        public ValueListDropDownMRUSeparatorUIElement(ValueListItemContainerUIElement parent)
            : base(parent)
        { }
        #endregion Constructor

        #region Base Class Overrides

        #region DrawForeground

        /// <summary>
        /// Draws the foreground.
        /// </summary>
        /// <param name="drawParams">Contains information about HDC to draw onto and the rectangle coordinates, etc. The UIElement which is being drawn should make appropriate modifications to these structures as it goes along.</param>
        /// <seealso cref="UIElementDrawParams"/>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Pen pen = SystemPens.ControlDark;
            Rectangle innerRect = this.RectInsideBorders;
            Graphics graphics = drawParams.Graphics;
            Point p1 = new Point(innerRect.Left + 1, innerRect.Top + 1);
            Point p2 = new Point(innerRect.Right - 2, innerRect.Top + 1);
            Point p3 = new Point(innerRect.Left + 1, innerRect.Bottom - 2);
            Point p4 = new Point(innerRect.Right - 2, innerRect.Bottom - 2);

            graphics.DrawLine(pen, p1, p2);
            graphics.DrawLine(pen, p3, p4);
        }
        #endregion DrawForeground

        #region DrawBackColor
        /// <summary>
        /// Draws the back color.
        /// </summary>
        /// <param name="drawParams">Contains information about HDC to draw onto and the rectangle coordinates, etc. The UIElement which is being drawn should make appropriate modifications to these structures as it goes along.</param>
        /// <seealso cref="UIElementDrawParams"/>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
        #endregion //DrawBackColor

        #region DrawImageBackground

        // We have to prevent this from being drawn since we are drawing a double line from DrawForeground
        // and that will cause this element to be completely filled in with SystemColors.Control (drawing over
        // the double line)
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }
        #endregion //DrawImageBackground

        #endregion Base Class Overrides
    }
}
