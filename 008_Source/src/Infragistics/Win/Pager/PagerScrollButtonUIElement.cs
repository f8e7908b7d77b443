using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling; // Added so we can override the UIRole property

namespace Infragistics.Win.Pager
{
    /// <summary>
    /// A scroll button elelement used by the UltraPager and its properties/methods
    /// </summary>
	public class PagerScrollButtonUIElement : ScrollButtonUIElement
	{
		/// ************************************************************************
		/// <summary>
		/// Initializes a new instance of the PagerScrollButtonUIElement
		/// </summary>
		/// <param name="pagerElement">Parent element</param>
		/// ************************************************************************
		public PagerScrollButtonUIElement( PagerUIElement pagerElement )
			: base( pagerElement, ScrollButton.Up )
		{
		}

		/// ************************************************************************
		/// <summary>
		/// Gets a reference to the UltraPager
		/// </summary>
		/// ************************************************************************
		private PagerInfo Pager
		{
			get
			{
                PagerUIElement uiElement = (PagerUIElement)this.GetAncestor(typeof(PagerUIElement));

				return uiElement.PagerInfo;
			}
		}

		/// <summary>
		/// Overrides ScrollButtonUIElement
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				PagerInfo pagerInfo = this.Pager;

				if ( pagerInfo == null )
				{
					return base.ButtonStyle;
				}

				return pagerInfo.ButtonStyleResolved;
			}
		}

		/// <summary>
		/// Overrides ScrollButtonUIElement
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(	ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			PagerInfo pagerInfo = this.Pager;

			if ( pagerInfo != null )
			{
				pagerInfo.ResolveScrollButtonAppearance(
					this.ScrollButtonType,
					this.ButtonState,
					ref appearance,
					ref requestedProps );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Overrides ScrollButtonUIElement
		/// </summary>
		protected override bool ButtonClick()
		{
			PagerInfo pagerInfo = this.Pager;

			if ( pagerInfo == null )
			{
				return base.ButtonClick();
			}

			pagerInfo.ProcessScrollButtonClick( this );

			return false;
		}

		/// <summary>
		/// Overrides ScrollButtonUIElement
		/// </summary>
		protected override bool AutoScrollOnMouseEnter
		{
			get
			{
				Control control = this.Control;

				if ( control != null && control.Site != null && control.Site.DesignMode )
				{
					return false;
				}

				PagerInfo pagerInfo = this.Pager;

				if ( pagerInfo == null )
				{
					return base.AutoScrollOnMouseEnter;
				}

				return pagerInfo.AutoScroll;
			}
		}

		// Overrode UIRole property to support role based caching. Return back the 
        // appropriate scroll button type
        //
        /// <summary>
        /// Gets the <see cref="Infragistics.Win.AppStyling.UIRole"/> for this element. Null if none
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                PagerInfo pagerInfo = this.Pager;

                if (pagerInfo != null)
                    return pagerInfo.GetRoleFromScrollButtonType(this.ScrollButtonType);

                return null;
            }
        }
	}
}
