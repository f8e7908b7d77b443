using System.Drawing;
using System.Windows.Forms;
#if DEBUG
using Win = System.Windows.Forms;
#endif


namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// Base implementation of AutoScroll control element.
	/// </summary>
	public abstract class AutoScrollControlUIElement : ControlUIElementBase
	{
		internal AutoScrollControlUIElement(Control control, IUltraControl ultraControl) : 
			base(control, ultraControl)
		{
		}

		#region PositionScrollBars

		internal void PositionHorizontalScrollBar(
			AutoScrollContainerPanel container,
			ref Rectangle workRect,			
			UIElementsCollection oldElements)
		{
			Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo = container.GetHorizontalScrollbarInfo();
			if (null == scrollBarInfo)
				return;
			int heightHbar = SystemInformation.HorizontalScrollBarHeight;

			HorizontalScrollBarUIElement hsbElement = (HorizontalScrollBarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(HorizontalScrollBarUIElement), true);
			
			if (null == hsbElement)
			{
				hsbElement = new HorizontalScrollBarUIElement(this, scrollBarInfo);				
			}
			else
			{
				hsbElement.Initialize(scrollBarInfo);
			}

			hsbElement.Rect = new Rectangle(
				workRect.X, 
				workRect.Bottom - heightHbar,
				workRect.Width, 
				heightHbar );

			this.ChildElements.Add(hsbElement);
			workRect.Height -= heightHbar;
		}

		internal void PositionScrollBars( AutoScrollContainerPanel container, ref Rectangle workRect, 
			bool verticalScrollbarVisible, bool horizontalScrollbarVisible, UIElementsCollection oldElements)
		{
			if (horizontalScrollbarVisible)
			{
				if (verticalScrollbarVisible)
				{
					ScrollbarIntersectionUIElement scrollbarIntersectionElement = (ScrollbarIntersectionUIElement)UIElement.ExtractExistingElement(oldElements, typeof(ScrollbarIntersectionUIElement), true);
					if (null == scrollbarIntersectionElement)
					{
						scrollbarIntersectionElement = new ScrollbarIntersectionUIElement(this);
					}

					int heightHbar = SystemInformation.HorizontalScrollBarHeight;
					int widthVbar = SystemInformation.VerticalScrollBarWidth;

					Rectangle intersectionRect = new Rectangle(
						workRect.Right - widthVbar,
						workRect.Bottom - heightHbar,
						widthVbar,
						heightHbar );

					scrollbarIntersectionElement.Rect = intersectionRect;

					this.ChildElements.Add(scrollbarIntersectionElement);
				}
			}

			if (verticalScrollbarVisible)
				this.PositionVerticalScrollBar(container, ref workRect, horizontalScrollbarVisible, oldElements);

			if (horizontalScrollbarVisible)
				this.PositionHorizontalScrollBar(container, ref workRect, oldElements);
		}

		internal void PositionVerticalScrollBar( AutoScrollContainerPanel container, ref Rectangle workRect,
			bool horizontalScrollbarVisible, UIElementsCollection oldElements)
		{
			Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo = container.GetVerticalScrollbarInfo();
			if (null == scrollBarInfo)
				return;			
			int heightHbar = SystemInformation.HorizontalScrollBarHeight;
			int widthVbar = SystemInformation.VerticalScrollBarWidth;

			VeritcalScrollBarUIElement vsbElement = (VeritcalScrollBarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(VeritcalScrollBarUIElement), true);
			if (null == vsbElement)
			{
				vsbElement = new VeritcalScrollBarUIElement(this, scrollBarInfo);
			}
			else
			{
				vsbElement.Initialize(scrollBarInfo);
			}

			Control control = this.Control;

			vsbElement.Rect = new Rectangle(
				control.RightToLeft == RightToLeft.Yes ? workRect.Left : workRect.Right - widthVbar, 
				workRect.Y, 
				widthVbar, 
				workRect.Height -
				(horizontalScrollbarVisible ? heightHbar : 0) );
			
			this.ChildElements.Add(vsbElement);

			if (control.RightToLeft == RightToLeft.Yes)
				workRect.X += widthVbar;

			workRect.Width -= widthVbar;
		}

		#endregion
	}
}
