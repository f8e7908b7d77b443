using System;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Base class for special commands like Customize and AddRemoveButtons
    /// </summary>
    public class SpecialCommandMenuItemUIElement : UIElement
    {
        #region Private Members
        private TextUIElement textElement;
        
        private bool leftButtonDown;

        #endregion Private Members

        #region Constructor
        internal SpecialCommandMenuItemUIElement(UIElement parent, MenuItemBase menuItem)
            : base(parent)
        {
            this.PrimaryContext = menuItem;
        }
        #endregion Constructor

        #region Base Class Overrides

        #region AccessibilityInstance

        override public AccessibleObject AccessibilityInstance
        {
            get
            {
                return this.MenuItem != null ? this.MenuItem.AccessibilityObject : null;
            }

        }
        #endregion

        #region BorderSides

        public override Border3DSide BorderSides 
        {
            get
            {
                if ( this.MenuItem.DrawAsActive == true && this.ToolbarsManager.IsNonOffice2000Style )
                    return Border3DSide.All;

                return 0;
            }
        }

        #endregion BorderSides

        #region BorderStyle

        public override UIElementBorderStyle BorderStyle 
        {
            get
            {
                if ( this.MenuItem.DrawAsActive == true )
                {
                    if (this.ToolbarsManager.IsNonOffice2000Style)
                    {
                        return Infragistics.Win.UIElementBorderStyle.Solid;
                    }
                    else
                    {
                        return Infragistics.Win.UIElementBorderStyle.None;
                    }
                }
                else
                {
                    return Infragistics.Win.UIElementBorderStyle.None;

                }
            }
        }

        #endregion BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Draws the popup back color.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Call the base class implmentation.
            //
            base.DrawBackColor(ref drawParams);

            if (!this.MenuItem.DrawAsActive)
            {
                ToolbarsManagerUtilities.DrawIconAreaBackColor(ref drawParams, false, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this.MenuItem);
            }
        }
        #endregion

        #region DrawImageBackground

        /// <summary>
        /// Draws the image background.
        /// </summary>
        /// <param name="drawParams">The <see cref="UIElementDrawParams"/> object containing the parameters for drawing.</param>
        protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {
            // Call the base class implmentation.
            //
            base.DrawImageBackground( ref drawParams );

            // If the item is in drawn active state, then the image back color has been
            // drawn to be same as the BackColorSelected from the ResolveAppearance
            // method. So don't draw it again here.
            // 
            if ( !this.MenuItem.DrawAsActive )
                ToolbarsManagerUtilities.DrawIconAreaImageBackground( ref drawParams, false, this.MenuItem.Enabled, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this.MenuItem );
        }
        #endregion //DrawImageBackground

        #region GetContext

        /// <summary>
        /// Overidden. Returns the owning toolbar of a quick customize tool when an UltraToolbar is requested.
        /// </summary>       
        public override object GetContext( Type type, bool checkParentElementContexts )
        {
            if ( typeof( UltraToolbar ) == type && this.MenuItem.Tool is QuickCustomizeTool )
            {
                return ((QuickCustomizeTool)this.MenuItem.Tool).Toolbar;
            }

            return base.GetContext( type, checkParentElementContexts );			
		}

		#endregion // GetContext

		#region InitAppearance

		/// <summary>
		/// Overridden to initialize the appearance.
		/// </summary>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );

			requestedProps &= ~( AppearancePropFlags.ForeColor
				| AppearancePropFlags.FontData );
		}
		#endregion InitAppearance

        #region IsAccessibleElement

        /// <summary>
        /// Property to determine whether this element is an accessible element
        /// </summary>
        override public bool IsAccessibleElement
        {
			get
			{
				return this.AccessibilityInstance != null;
			}
        }
        #endregion IsAccessibleElement

        // Overrode OnClick so clicking on these items closes all the popups.
        //
        #region OnClick

        protected override void OnClick()
        {
            base.OnClick();

            if ( this.leftButtonDown )
            {
                this.ToolbarsManager.PopupManager.CloseAllPopups( true );

                this.MenuItem.OnClick();
            }
        }
        #endregion //OnClick

        #region OnMouseDown

        /// <summary>
        /// Invoked when the mouse button is pressed down while the cursor is within the bounds of this element
        /// </summary>
        /// <param name="e"></param>
        /// <param name="adjustableArea">True if point where mouse down occurred is on an element that allows adjustment(to change cusor for example)</param>
        /// <param name="captureMouseForElement">UIElement that is the result of calling GetElement( UIElementsCollection.Capture )</param>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            this.leftButtonDown = 0 != ( e.Button & MouseButtons.Left );
            return false;
        }
        #endregion //OnMouseDown

        #region OnMouseEnter
        /// <summary>
        /// Windows.Forms.Control.OnMouseEnter protected, virtual review 
        /// </summary>       
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            this.MenuItem.Activate();
            this.DirtyChildElements();
            this.Parent.Invalidate();
        }
        #endregion // OnMouseEnter 

        #region OnMouseLeave
        /// <summary>
        /// Used internally and in our descendents to track whether the mouse has entered or left the element
        /// </summary>       
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            if ( this.MenuAgent.IsOpen )
            {
                this.MenuItem.Deactivate();
                this.DirtyChildElements();
            }
        }
        #endregion // OnMouseLeave 

        #endregion

        #region Properties

        internal MenuItemBase MenuItem
        {
            get
            {
                return this.PrimaryContext as MenuItemBase;
            }
        }

        internal MenuAgentBase MenuAgent
        {
            get
            {
                return this.PopupControl.MenuAgent;
            }
        }

        internal PopupControlBase PopupControl
        {
            get
            {
                return (PopupControlBase)this.Control;
            }
        }

        /// <summary>
        /// Handle to the TextUIElement in our child element collection
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> This property creates the TextUIElement if it does not already exist.</para>
        /// </remarks>
        internal Infragistics.Win.TextUIElement TextElement
        {
            get
            {
                if ( this.textElement == null )
                    this.textElement = new Infragistics.Win.TextUIElement( this, this.MenuItem.Text);
                else
                    this.textElement.Text = this.MenuItem.Text;
                this.textElement.HotkeyPrefix = this.MenuItem.HotkeyPrefix; 
				
				return this.textElement;
            }
        }

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.PopupControl.ToolbarsManager;
			}
		}

		/// <summary>
		/// Returns the bounding rect of the owning MenuItemArea element inside any borders.
		/// </summary>
		private Rectangle OwningMenuItemAreaRectInsideBorders
		{
			get 
			{ 
				MenuItemAreaUIElement mia = (MenuItemAreaUIElement)this.GetAncestor( typeof(MenuItemAreaUIElement));
				return null == mia ? this.Rect : mia.RectInsideBorders;				 
			}
		}


        #endregion Properties

        #region Methods

		#region InitializeElement

		internal void InitializeElement(MenuItemBase menuItem)
		{
			this.PrimaryContext = menuItem;
		}

		#endregion InitializeElement

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            Rectangle r = this.Rect;

            r.Inflate( -1, -1 );

            // Remove the textelement if it is there
            this.ChildElements.Clear();

            // Set image / check offset
            int imageCheckWidth = 0;

            if ( this.MenuAgent.ShouldShowImages(this.MenuItem) || this.MenuAgent.ShouldShowAddRemoveCheckColumn( this.MenuItem ) )
            {
                imageCheckWidth = 
                    this.MenuItem.GetImageRect( this ).Width 
                    + this.MenuAgent.Metrics.MenuitemTextPaddingLeft
                            // The text element is positioned when calculating its 
                            // position not after. That is why we need to reduce it by 1 
                            // so we can offset the 1 pixel used as a margin on the left 
                            // in the text element's calculation.
                             - 1;
                if (this.MenuAgent.ShouldShowImages(this.MenuItem))
                    imageCheckWidth +=
                       this.MenuAgent.Metrics.MenuitemImagePaddingLeft
                       + this.MenuAgent.Metrics.MenuitemImagePaddingRight;
            }

            r.X += imageCheckWidth;
            r.Width -= imageCheckWidth;
            this.TextElement.Rect = r;
            this.ChildElements.Add( this.TextElement );
        }
        #endregion // PositionChildElements

        #endregion Methods
    }
}
