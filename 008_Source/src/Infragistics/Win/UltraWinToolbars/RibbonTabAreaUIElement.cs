using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the tab area
	/// </summary>
	public class RibbonTabAreaUIElement : UIElement
	{
		#region Private Members

		private Ribbon ribbon;
		private UIElement tabItemAreaElement;
		private RibbonTabPageUIElement tabPageElement;
		private RibbonPagerAreaUIElement pagerAreaElement;
		private UltraWinTabs.TabLineUIElement lineElement;
		private RibbonTabPageShadowUIElement tabPageShadowElement;
		private ScenicApplicationMenuButtonUIElement scenicApplicationMenuButtonElement;

		#endregion // Private Members

		#region Constructor
		internal RibbonTabAreaUIElement( UIElement parent, Ribbon ribbon )
			: base( parent )
		{
			this.ribbon = ribbon;
		}
		#endregion // Constructor

		private UltraWinTabs.TabLineUIElement LineElement
		{
			get
			{
				if ( lineElement == null )
				{
					this.lineElement = new TabLineUIElement( this, this.Ribbon.TabManager );
				}
				else
					this.lineElement.Reset( this.ribbon.TabManager );

				return lineElement;
			}
		}

		#region PagerAreaElement
		internal RibbonPagerAreaUIElement PagerAreaElement
		{
			get
			{
				if ( null == this.pagerAreaElement )
				{
					this.pagerAreaElement = new RibbonPagerAreaUIElement( this, ribbon );
					// Use the TabItemAreaElement property, which creates the element if it is null.
					this.pagerAreaElement.ContentElement = this.TabItemAreaElement;
				}

				return this.pagerAreaElement;
			}
		}
		#endregion //PagerAreaElement

		#region Ribbon

		/// <summary>
		/// Gets the Ribbon to which this element hierarchy belongs.
		/// </summary>
		public Ribbon Ribbon
		{
			get
			{
				return this.ribbon;
			}
		}
		
		#endregion //Ribbon

		#region ScenicApplicationMenuButtonElement

		private ScenicApplicationMenuButtonUIElement ScenicApplicationMenuButtonElement
		{
			get
			{
				if ( null == this.scenicApplicationMenuButtonElement )
					this.scenicApplicationMenuButtonElement = new ScenicApplicationMenuButtonUIElement( this );
				return scenicApplicationMenuButtonElement;
			}
		}

		#endregion //ScenicApplicationMenuButtonElement

		#region TabItemAreaElement

		private UIElement TabItemAreaElement
		{
			get
			{
				if ( null == this.tabItemAreaElement ||
					this.tabItemAreaElement.Disposed ||
					( this.tabItemAreaElement is RibbonTabItemAreaUIElement &&
					 	((RibbonTabItemAreaUIElement)this.tabItemAreaElement).Ribbon != this.ribbon ) )
				{
					this.tabItemAreaElement = this.ribbon.TabManager.CreateTabAreaUIElement( this.PagerAreaElement.ContentAreaElement );
				}

				return this.tabItemAreaElement;
			}
		}

		#endregion //TabItemAreaElement

		#region TabPageElement
		internal RibbonTabPageUIElement TabPageElement
		{
			get
			{
				if ( this.tabPageElement == null )
				{
					this.tabPageElement = new RibbonTabPageUIElement( this );
				}
				return this.tabPageElement;
			}
		}
		#endregion //TabPageElement

		#region TabPageShadowElement
		internal RibbonTabPageShadowUIElement TabPageShadowElement
		{
			get
			{
				if ( tabPageShadowElement == null )
				{
					tabPageShadowElement = new RibbonTabPageShadowUIElement( this );
				}
				return tabPageShadowElement;
			}
		}
		#endregion //TabPageShadowElement

		#region Internal Initialize

		internal void Initialize( Ribbon ribbon )
		{
			this.ribbon = ribbon;
		}

		#endregion Internal Initialize

		#region ContinueDescendantSearch
		/// <summary>
		/// Determines whether we should continue searching the elements child elements on an ElementFromPoint operation.
		/// </summary>
		/// <param name="type">The type of element we are looking for</param>
		/// <param name="contexts">The context objects we are looking for</param>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			if (typeof(TaskPaneToolbarUIElement) == type ||
				typeof(RibbonCaptionAreaUIElement) == type)
			{
				return false;
			}
			
			if ( contexts != null )
			{
				for ( int i = 0; i < contexts.Length; i++ )
				{
					if ( contexts[ i ] is ToolBase )
					{
						ToolBase tool = (ToolBase)contexts[ i ];
						object owner = tool.Owner;
						return owner is RibbonGroup || owner is RibbonTabItemToolbar;
					}
					else if ( contexts[ i ] is RibbonTabItemToolbar )
						return true;  // if we are looking for a ToolBase, we should continue measuring since all the tools in a pulldowntoolbar will have thier context = toolbar
				}

				if ( typeof(ToolbarUIElement) == type )
					return false;
			}

			// otherwise, we should continue measuring
			return true;
		}
		#endregion //ContinueDescendantSearch

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance data. This method is meant for internal use only.
		/// </summary>
		/// <param name="appearance">Structure that contains the appearance properties to apply <see cref="Appearance"/></param>
		/// <param name="requestedProps">Flags indicating which appearance properties were requested</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Ribbon ribbon = this.Ribbon;

			if ( ribbon != null )
				ribbon.ResolveTabAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the immediate child Element's rect. This method is meant for internal use only.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b> The <see cref="UIElement.Rect"/> property of each child element is set before this method is called.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			Rectangle clientRect = this.RectInsideBorders;

			// extract child elements that we want to recycle
			ToolbarUIElement itemToolbarElement = UIElement.ExtractExistingElement(this.childElementsCollection, typeof(ToolbarUIElement), true) as ToolbarUIElement;

			// we will set all the children each time..
			this.ChildElements.Clear();

			// dont show anything, if we dont have a rect.
			if (clientRect.Height <= 0	&&
				clientRect.Width <= 0)
				return;

			// we would need a reference to the owner..
			Ribbon ribbon = this.Ribbon;

			if (ribbon == null || ribbon.RibbonContainer == null)
				return;

			int tabItemToolbarWidth = 0, tabItemAreaHeight = ribbon.Metrics.TabItemAreaElementHeight;

			// position application menu button
			if ( this.Ribbon.IsScenicApplicationMenuVisible )
			{
				this.ScenicApplicationMenuButtonElement.Rect = new Rectangle( clientRect.X, clientRect.Y, 
					this.Ribbon.Metrics.ScenicApplicationMenuButtonWidth, tabItemAreaHeight - 1 );
				this.ChildElements.Add( this.ScenicApplicationMenuButtonElement );

				// SSP 5/29/08 BR32172
				// We are inflating the application menu by the height of the tab area element
				// (the height that we calculate for the tab area).
				// 
				this.Ribbon.ApplicationMenu.OffsetFromButton = new Point( 0, - this.Ribbon.Metrics.TabItemAreaElementHeight );
			}

			// SSP 10/16/07 BR27048
			// Added IsTabItemToolbarVisible property so we can override it to do our computations.
			// 
			if ( this.Ribbon.IsTabItemToolbarVisible )
			{
				// reuse element is any
				if (itemToolbarElement == null)
					itemToolbarElement = new ToolbarUIElement(this, this.Ribbon.TabItemToolbar, this.Ribbon.RibbonContainer );
				else
					itemToolbarElement.InitializeElement( this.Ribbon.TabItemToolbar );

				Rectangle itemToolbarRect;
				tabItemToolbarWidth = this.Ribbon.Metrics.TabItemToolbarWidth;
				itemToolbarRect = clientRect;

				itemToolbarRect.X = itemToolbarRect.Right - tabItemToolbarWidth;
				itemToolbarRect.Width = tabItemToolbarWidth;
				itemToolbarRect.Height = tabItemAreaHeight;

				itemToolbarElement.Rect = itemToolbarRect;
				this.ChildElements.Add( itemToolbarElement );
			}

			Rectangle tabItemAreaRect;
			int horizontalInset = ribbon.TabItemElementHorizontalInsetLeft;
			tabItemAreaRect = clientRect;
			tabItemAreaRect.Height = tabItemAreaHeight;
			tabItemAreaRect.X += horizontalInset;
			tabItemAreaRect.Width -= ( ribbon.TabItemElementHorizontalInsetLeft + ribbon.TabItemElementHorizontalInsetRight );

			// set the position of the PagerElement. The child of this pagerelement is created
			// and positioned by the TabElement manager (of the ribbon).
			this.PagerAreaElement.Rect = tabItemAreaRect;
			tabItemAreaRect.Width = ribbon.Metrics.MaxAvailableTabAreaSize.Width;
			this.TabItemAreaElement.Rect = tabItemAreaRect;

			if ( ribbon.Style == RibbonStyle.Scenic )
				// SSP 5/19/07 BR22862
				// Use raised inside in scenic style since the whole ribbon is enclosed
				// by a border.
				// 
				PagerAreaElement.BorderStyleRegion = UIElementBorderStyle.RaisedInside;
			else
				PagerAreaElement.BorderStyleRegion = ribbon.Metrics.TabPageBorderStyle;
			
			this.PagerAreaElement.ScrollHandler = ribbon.TabItemAreaScrolledCallback;
			// SSP 1/7/09 TFS 79244 - Part of TabAreaVisibility feature
			// Set the ContentElement of the pager element to the TabItemAreaElement property because
			// of the lazy creation performed in the property there.
			// 
			this.PagerAreaElement.ContentElement = this.TabItemAreaElement;

			clientRect.Height -= tabItemAreaRect.Height;
			clientRect.Y += tabItemAreaRect.Height;

			int verticalOverlap = ribbon.Metrics.TabPageVerticalOverlap;

            // SSP 1/17/07 BR19021 
			// No point carrying out if the tab page not visible.
			// 
            if (ribbon.IsTabPageVisibleInTabArea)
			{
				Rectangle tabPageRect, shadowRect;

				tabPageRect = clientRect;
				tabPageRect.Height = ribbon.Metrics.TabPageHeight;
				tabPageRect.Y -= verticalOverlap;
				clientRect.Height -= tabPageRect.Height - verticalOverlap;
				clientRect.Y += tabPageRect.Height - verticalOverlap;

				// to take off the borders.. 
				tabPageRect.Width -= 2;
				tabPageRect.X += 1;

				// take down the clientRect's height as well..
				clientRect.Height -= 1;

				// position the shadow element
				shadowRect = tabPageRect;
				shadowRect.Y += 1;
				shadowRect.X += 1;
				this.TabPageShadowElement.Rect = shadowRect;
				this.ChildElements.Add( this.TabPageShadowElement );

				this.TabPageElement.Initialize( ribbon.SelectedTab );
				this.TabPageElement.Rect = tabPageRect;
				this.ChildElements.Add( this.TabPageElement );
			}
			else
			{
				Rectangle lineRect = clientRect;
				lineRect.Height = verticalOverlap;
				lineRect.Y = clientRect.Bottom - verticalOverlap;

                if ( ribbon.IsTabPageInView )
				{
					lineRect.X += ribbon.Metrics.TabItemAreaHorizontalInsetExpanded;
					lineRect.Width -= 2 * ribbon.Metrics.TabItemAreaHorizontalInsetExpanded;
				}


				this.LineElement.Rect = lineRect;
				this.ChildElements.Add( this.LineElement );
			}

			this.ChildElements.Add( this.PagerAreaElement );

		}
		#endregion
	}
}
