using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the UIElement associated with the <see cref="RibbonTab.TabPage"/>.
	/// </summary>
	public class RibbonTabPageUIElement : UIElement
	{		
		internal RibbonTabPageUIElement(UIElement parent) : base(parent)
		{
		}

		#region GroupAreaElement

		RibbonGroupAreaUIElement groupAreaElement;
		internal RibbonGroupAreaUIElement GroupAreaElement
		{
			get
			{
				if (null == this.groupAreaElement)
					groupAreaElement = new RibbonGroupAreaUIElement(this.PagerAreaElement.ContentAreaElement, this.tab);

				return this.groupAreaElement;
			}
		}
		#endregion //GroupAreaElement

		#region PagerAreaElement

		RibbonPagerAreaUIElement pagerAreaElement;
		internal RibbonPagerAreaUIElement PagerAreaElement
		{
			get
			{
				if (null == pagerAreaElement)
				{
					pagerAreaElement = new RibbonPagerAreaUIElement(this, Ribbon);
				}
				return pagerAreaElement;
			}
		}
		#endregion //PagerAreaElement

		#region Ribbon
		private Ribbon Ribbon
		{
			get
			{
				Ribbon ribbon = (this.tab != null) ? this.tab.Ribbon : null;
				if (null == ribbon)
					ribbon = base.GetContext(typeof(Ribbon), true) as Ribbon;

                return ribbon;
            }
		}
		#endregion //Ribbon	
    
		#region Overrides

		#region BorderSides
		/// <summary>
		/// Returns/sets the sides where borders should be drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				if (null != ribbon && ribbon.Style == RibbonStyle.Scenic && !Utilities.IsHighContrast)
				{
                    return Border3DSide.Top;
                }

				return base.BorderSides;
			}
		}
		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style of the tab.
		/// Not appliacable for the TabPageUIElement.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (null != this.groupMenuAgent)
					return UIElementBorderStyle.None;

				Ribbon ribbon = this.Ribbon;
				if (null != ribbon)
					return ribbon.Metrics.TabPageBorderStyle;

				return base.BorderStyle;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion //BorderStyle

		#region ClipSelf

		/// <summary>
		/// Returns true if the element's drawing can be clipped to the region available for element drawing. A derived element may override this.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
                // To ensure that the content is always clipped properly, we need to always clip
                // if a rounded border style is being used.
				return DrawUtility.IsRoundedBorderStyle(this.BorderStyle);
			}
		}

		#endregion //ClipSelf	
    
		#region DrawBackColor

		/// <summary>
		/// Draws the back color.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor(ref drawParams);

			if (Utilities.IsHighContrast)
				return;

			Ribbon ribbon = this.tab?.Ribbon;
			UltraToolbarsManager manager = drawParams.ControlElement.UltraControl as UltraToolbarsManager;
			if (ribbon != null && manager != null && this.tab.ContextualTabGroup != null
				&& manager.StyleResolved == ToolbarStyle.Office2007
				&& ribbon.TabProvider.GetTabItemState(this.tab).HasFlag(TabState.Selected))
			{
				// Base this on the Contextual Tab Group color - lifted from ribbon code - fade out at top.
				Rectangle rect = drawParams.Element.Rect;
				AppearanceData appearance = new AppearanceData();

				AppearancePropFlags flags = AppearancePropFlags.BackColor;
				this.tab.ContextualTabGroup.ResolveCaptionAppearance(ref appearance, ref flags);

				Color backColor = DrawUtility.LightLight(appearance.BackColor);
				Color c1 = Color.FromArgb(backColor.A, (backColor.R + 255) / 2, (backColor.G + 255) / 2, (backColor.B + 255) / 2);
				Color c2 = Color.Transparent;

				using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
				{
					System.Drawing.Drawing2D.Blend blend = new System.Drawing.Drawing2D.Blend(4);
					blend.Factors = new float[] { 0.0F, .75f, .95f, 1f };
					blend.Positions = new float[] { 0.0F, .08f, .5f, 1 };

					brush.Blend = blend;

					drawParams.Graphics.FillRectangle(brush, rect);
				}
			}
		}

		#endregion //DrawBackColor

		#region DrawBorders
		/// <summary>
		/// Draws the borders for this element.
		/// </summary>
		/// <param name="drawParams">Supplies the drawing parameters.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Ribbon ribbon = this.Ribbon;
			RibbonTab selectedTab = ribbon != null ? ribbon.SelectedTab : null;
			ContextualTabGroup ctg = selectedTab != null ? selectedTab.ContextualTabGroup : null;
			if (ctg == null || ribbon.Style != RibbonStyle.Scenic || Utilities.IsHighContrast)
			{
				base.DrawBorders(ref drawParams);
				return;
			}
			UIElementBorderStyle borderStyle = this.BorderStyle;
			drawParams.DrawBorders(borderStyle, Border3DSide.Bottom, this.Rect);
			drawParams.DrawBorders(borderStyle, Border3DSide.Top, ctg.GetScenicTabPageBorderColor(), this.Rect, drawParams.InvalidRect);
		}
		#endregion //DrawBorders

		#region GetContext

		/// <summary>
		/// Returns the context of the specified type associated with this element.
		/// </summary>
		/// <param name="type">The context type requested.</param>
		/// <param name="checkParentElementContexts">True to check parent element chain for desired context.</param>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (null != type && type.IsAssignableFrom(typeof(Ribbon)))
				return this.Ribbon;

			if (null != type && type.IsAssignableFrom(typeof(RibbonGroup)) && null != this.groupMenuAgent)
				return this.groupMenuAgent.Group;

			return base.GetContext(type, checkParentElementContexts);
		}
		#endregion //GetContext

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for this element.
		/// </summary>
		/// <param name="appearance">Supplies the appearance to be initialized.</param>
		/// <param name="requestedProps">Specifies the properties for which values are being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Ribbon ribbon = this.Ribbon;
			if (null != ribbon)
				ribbon.ResolveTabClientAreaAppearance(this.tab, ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rectInBorders = this.RectInsideBorders;

			UIElementsCollection childElems = this.ChildElements;
			childElems.Clear();
			if (rectInBorders.Height <= 0 && rectInBorders.Width <= 0)
				return;

			RibbonTab tab = this.tab;
			Ribbon ribbon = tab != null ? tab.Ribbon : null;
			RibbonTabPageLayoutItem layoutItem = 
				null != groupMenuAgent 
				? groupMenuAgent.TabLayout 
				: this.tab != null
					? this.tab.Layout
					: null;
			this.GroupAreaElement.Initialize(tab, layoutItem);
			if (null == tab)
				return;
       
			layoutItem.SetCurrentExtent(rectInBorders.Width); 
     
			// The group area's natural width should be minus the width of the borders
			// so that when we set the group area rect to the desired width and take the
			// difference into account, we still end up with the desired width.
			int groupAreaWidth = ((ILayoutItem)layoutItem).MinimumSize.Width;
       
			if ( groupAreaWidth < rectInBorders.Width)
				groupAreaWidth = Math.Min(rectInBorders.Width, ((ILayoutItem)layoutItem).PreferredSize.Width);

			// We need to account for the fact that the rectInBorders does not include the
			// left and right borders, which means we are losing space by setting the 
			// element to the smaller rect.
			groupAreaWidth += this.Rect.Width - rectInBorders.Width;

			// initialize the pager element
			this.PagerAreaElement.Rect = rectValue;

			this.GroupAreaElement.Rect = new Rectangle(this.Rect.X, rectInBorders.Y, groupAreaWidth, rectInBorders.Height);
			this.PagerAreaElement.ScrollHandler = ribbon != null ? ribbon.ScrollPositionChangedCallback : null;
			this.PagerAreaElement.Position = ribbon.CurrentGroupAreaScrollPosition;
			this.PagerAreaElement.ContentElement = this.GroupAreaElement;
       
			// ensure the layout item's last position is set
			layoutItem.LastPosition = this.GroupAreaElement.RectInsideBorders;

			if (ribbon != null && ribbon.Style == RibbonStyle.Scenic)
				this.PagerAreaElement.BorderStyleRegion = UIElementBorderStyle.Rounded1;
			else
				this.PagerAreaElement.BorderStyleRegion = this.BorderStyle;

			childElems.Add(this.PagerAreaElement);
		}
		#endregion //PositionChildElements

		#region Region
		/// <summary>
		/// Returns a System.Drawing.Region that represents the boundaries of the UI element.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle);
			}
		}
		#endregion //Region

		#region UIRole

		/// <summary>
		/// Returns the associated <see cref="UIRole"/>
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{
			get 
			{
				Ribbon ribbon = this.Ribbon;
				if (ribbon == null)
					return null;
				UltraToolbarsManager manager = ribbon.ToolbarsManager;
				if (manager == null)
					return null;
				if (ribbon.IsMinimized)
					return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonTabPageDropDown);
				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonTabPage);
			}
		}
		#endregion //UIRole
		
		#endregion //Overrides

		#region Infrastructure
		private RibbonTab tab;
		private RibbonGroupMenuAgent groupMenuAgent;
		internal void Initialize(RibbonTab tab)
		{
			this.Initialize(tab, null);
		}

		internal void Initialize(RibbonTab tab, RibbonGroupMenuAgent groupMenuAgent)
		{
			this.PrimaryContext = this.tab = tab;
			this.groupMenuAgent = groupMenuAgent;
		}

		#endregion //Infrastructure
	}
}
