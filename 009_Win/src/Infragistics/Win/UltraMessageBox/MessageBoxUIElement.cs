using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraMessageBox
{
    /// <summary>
    /// The main UI element of the message box.
    /// </summary>
    public class MessageBoxUIElement : Infragistics.Win.ControlUIElementBase
    {
        private UIRoleCache roleCache; 

        #region Constructor
        public MessageBoxUIElement(System.Windows.Forms.Control control,
                                        IUltraControl ultraControl)
            : base(control, ultraControl)
        {
        }
        #endregion Constructor

        #region InitAppearance
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            MessageBoxInfo.ResolveAppearance(ref appearance, ref requestedProps, true);

            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion InitAppearance

        #region PositionChildElements
        protected override void PositionChildElements()
        {
            UltraMessageBoxInfo mboxInfo = this.MessageBoxInfo;

            bool hasFooter = mboxInfo.HasFooter;
            bool hasHeader = mboxInfo.HasHeader;
			
            this.rectValue = this.Control.ClientRectangle;
            Rectangle workRect = this.rectValue;
            int width = workRect.Width;
           

            int footerHeight = hasFooter ? mboxInfo.Metrics.FooterAreaInfo.minSizeOfArea.Height : 0;
            int headerHeight = hasHeader ? mboxInfo.Metrics.HeaderAreaInfo.minSizeOfArea.Height : 0;
            int contentHeight = mboxInfo.Metrics.ContentAreaInfo.minSizeOfArea.Height;
            int buttonHeight = mboxInfo.Metrics.ButtonAreaInfo.minSizeOfArea.Height;

            ContentAreaUIElement contentElement = null;
            ButtonAreaUIElement buttonElement = null;
            FooterAreaUIElement footerElement = null;
            HeaderAreaUIElement headerElement = null;


            // See if any of the embeddable elments we use already exist
            UIElementsCollection msgBoxChildren = this.ChildElements;
            this.childElementsCollection = null;

            // see if we have an existing contentElement
            contentElement = UIElement.ExtractExistingElement(
                msgBoxChildren, 
                typeof(ContentAreaUIElement),
                true) as ContentAreaUIElement;

            // create one if not
            if (contentElement == null)
                contentElement = new ContentAreaUIElement(this);

            // see if we have an existing buttonElement
            buttonElement = UIElement.ExtractExistingElement(
                msgBoxChildren, 
                typeof(ButtonAreaUIElement),
                true) as ButtonAreaUIElement;

            if (buttonElement == null)
                buttonElement = new ButtonAreaUIElement(this);


            if (hasHeader && headerHeight > 0)
            {
                // see if we have an existing headerElement
                headerElement = UIElement.ExtractExistingElement(
                    msgBoxChildren, 
                    typeof(HeaderAreaUIElement),
                    true) as HeaderAreaUIElement;

                if (headerElement == null)
                    headerElement = new HeaderAreaUIElement(this);

                headerElement.Rect = CreateAreaRectangle(ref workRect, width, headerHeight);
                this.ChildElements.Add(headerElement);
            }

            // assign the element positions. now just add the other elements
            contentElement.Rect = CreateAreaRectangle(ref workRect, width, contentHeight);
            this.ChildElements.Add(contentElement);

            buttonElement.Rect = CreateAreaRectangle(ref workRect, width, buttonHeight);
            this.ChildElements.Add(buttonElement);

            if (hasFooter && footerHeight > 0)
            {
                // see if we have an existing footerElement
                footerElement = UIElement.ExtractExistingElement(
                    msgBoxChildren, 
                    typeof(FooterAreaUIElement),
                    true) as FooterAreaUIElement;

                if (footerElement == null)
                    footerElement = new FooterAreaUIElement(this);

                footerElement.Rect = CreateAreaRectangle(ref workRect, width, footerHeight);
                this.ChildElements.Add(footerElement);
            }
        }
        #endregion PositionChildElements

        #region UIRole

        /// <summary>
        /// Gets the UI role for this element
        /// </summary>
        		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			get 
			{
				// initialize role cache if needed
				if ( this.roleCache.IsEmpty )
					this.roleCache = new UIRoleCache( this, "MessageBox" );

				// return the cached role
				return this.roleCache.Role;
			} 
		}

		#endregion // UIRole

        #region AccessibleElements

        /// <summary>
        /// Gets the accessible elements that will be returned from 
        /// the parent control hosting this element.
        /// </summary>
        internal List<UIElement> AccessibleElements
        {
            get 
            {
                UIElementsCollection msgBoxChildren = this.ChildElements;
                int count = msgBoxChildren.Count;
                List<UIElement> items = new List<UIElement>();
                
                // Add the  Elements that have text, so the accessible object knows about it
				for (int i = 0; i < count; i++)
				{
					if (msgBoxChildren[i] is MessageBoxAreaWithTextUIElementBase)
					{
						items.Add(msgBoxChildren[i]);
					}
					else if (msgBoxChildren[i] is ButtonAreaUIElement)
					{
						foreach (UIElement childElement in msgBoxChildren[i].ChildElements)
						{
							if (childElement is MessageBoxButtonUIElement)
							{
								items.Add(childElement);
							}
						}
					}
				}
                return items;
            }
        }
        #endregion AccessibleElements

        #region MessageBoxInfo

        protected UltraMessageBoxInfo MessageBoxInfo
        {
            get
            {
                MessageBoxControl messageBoxControl = this.Control as MessageBoxControl;
                if (messageBoxControl != null)
                    return messageBoxControl.MessageBoxInfo;

                return null;
            }
        }

        #endregion MessageBoxInfo

        #region CreateAreaRectangle
        private System.Drawing.Rectangle CreateAreaRectangle(ref System.Drawing.Rectangle workRect,
            int width, int height)
        {
            // create a new rectangle using the width/height inset values
            // passed to us and starting at the top left of the work rectangle
            System.Drawing.Rectangle areaRect = new System.Drawing.Rectangle(
                workRect.Location, 
                new Size(width, height));
            
            // Alter the work rectangle by the dimensions of this area
			workRect.Height -= height;	
            workRect.Y += height;

            return areaRect;
        }
        #endregion //CreateAreaRectangle
    }
}
