using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizePopupControlUIElement class
	/// <summary>
	/// The popup ui element for <see cref="QuickCustomizeTool"/>.
	/// </summary>
	public class QuickCustomizePopupControlUIElement : PopupMenuControlUIElement
	{
		internal QuickCustomizePopupControlUIElement( QuickCustomizePopupControl popupControl ) : base( popupControl )
		{
		}

		#region Properties

		#region ChildElementArrayCapacity
		/// <summary>
		/// The capacity of the object array that contains the child elements.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				// a ScrollableAreaElement and a scroll arrows area element but we
				// may also have a 3d border element and a separator.
				return 5;
			}
		}

		#endregion //ChildElementArrayCapacity

		#endregion // Properties


		#region InitAppearance

		/// <summary>
		/// Initializes the appearance to be used for drawing the ui element.
		/// </summary>
		/// <param name="appearance">Provides the AppearanceData to be used.</param>
		/// <param name="requestedProps">Indicates which properties should be resolved as needed.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			base.MenuAgent.ResolveMenuAppearance( ref appearance, ref requestedProps, this );
		}

		#endregion //InitAppearance

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is invoked when the RectInsideBorders property is changed.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			// Get the current rectangle of the popup.
			//
			Rectangle currentRect = this.RectInsideBorders;


			Rectangle rect = currentRect;

			Rectangle ctrlRect = Rectangle.Empty;

			if ( this.Control.Controls.Count > 0 )
				ctrlRect = this.Control.Controls[0].Bounds;
			
			// Reset the child elements array.
			//
			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

			if ( this.MenuAgent.MenuItems.Count == 0 )
				return;

			// If there is a hosted control at the top, take that into 
			// account by shrinking the menu items area.
			//
			if ( ctrlRect.IsEmpty == false )
			{
				rect.Y += ctrlRect.Height;
				rect.Height -= ctrlRect.Height ;

				PopupMenuSeparatorItemUIElement separatorElement = (PopupMenuSeparatorItemUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( PopupMenuSeparatorItemUIElement ), true );
				
				if ( null == separatorElement )
					separatorElement = new PopupMenuSeparatorItemUIElement( this );

				Rectangle tmpRect = rect;

				tmpRect.Height = this.MenuAgent.Metrics.MenuitemSeparatorHeight;

				separatorElement.Rect = tmpRect;

				this.ChildElements.Add( separatorElement );

				// then adjust our rect for the separator
				rect.Y += this.MenuAgent.Metrics.MenuitemSeparatorHeight ;
				rect.Height -= this.MenuAgent.Metrics.MenuitemSeparatorHeight;
			}
			PopupMenuItemAreaUIElement itemAreaElement = (PopupMenuItemAreaUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( PopupMenuItemAreaUIElement ), true );
			
			if ( null == itemAreaElement )
				itemAreaElement = new PopupMenuItemAreaUIElement( this, this.MenuAgent );
			else
				itemAreaElement.InitializeElement( this.MenuAgent );

			itemAreaElement.Rect = rect;

			// add it to the collection
			this.ChildElements.Add( itemAreaElement );


		}

		/// <summary>
		/// The toolbar to which the control element belongs to.
		/// </summary>
		public UltraToolbarBase Toolbar
		{
			get
			{
				return ((QuickCustomizePopupControl)this.PopupControl).Toolbar;
			}
		}
	}
	#endregion //QuickCustomizePopupControlUIElement class
}
