using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An element displaying the caption for a ribbon.
	/// </summary>
	public class RibbonCaptionUIElement : FormattedTextUIElement
	{
		internal RibbonCaptionUIElement( RibbonCaptionAreaUIElement parent ) : base( parent )
		{
            this.WrapText = DefaultableBoolean.False;
		}

		private Ribbon Ribbon
		{
			get { return this.GetContext( typeof( Ribbon ) ) as Ribbon; }
		}

		/// <summary>
		/// Initializes the ObjectAppearance object with the current
		/// attributes. Only attributes that are requested in the
		/// "requestedProps" parameter need to be initialized.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;

			if ( ribbon != null )
			{
				// Only the props in the resolve mask are resolved from the caption area;
				// all others are left to be resolved by the base.
				const AppearancePropFlags resolveMask = (AppearancePropFlags)601883128L;
				const AppearancePropFlags allProps = (AppearancePropFlags)137438953471L;

                AppearancePropFlags excludeMask = allProps ^ resolveMask;
				AppearancePropFlags excludedProps = requestedProps & excludeMask;

				requestedProps &= (AppearancePropFlags)~(int)excludedProps;

                ribbon.ResolveCaptionAreaAppearance( ref appearance,
                                                          ref requestedProps );

				requestedProps |= excludedProps;
			}

            base.InitAppearance( ref appearance,
                                  ref requestedProps );

			requestedProps &= ~(AppearancePropFlags)65011720L;
		}

		/// <summary>
		/// Invoked immediately after <see cref="Rect"/> has been initialized. This gives the derived element a chance
		/// to position any elements that are children of this element. This method is recusively invoked up the element tree.
		/// This method was called Layout in .Net 1 and has been renamed so as not to confuse it with the new WindowsForms Layout notification.
		/// Since elements do not embed the .Net 2.0 Layout mechanism it was decided to rename this method to Layout
		/// because all of the scenarios supported by .Net Layout are not applicable to simple elements that lay out their children within 
		/// them.
		/// </summary>
		protected override void PositionChildElements()
		{
			Ribbon ribbon = this.Ribbon;
			if ( ribbon != null )
				this.Value = ribbon.CurrentCaptionValue;

			base.PositionChildElements();
		}

        /// <summary>
        /// Returns the GdiDrawStringFlags that should be used for drawing the string
        /// </summary>
        protected override GdiDrawStringFlags GdiDrawStringFlags
        {
            get
            {
                return this.Ribbon.GetGdiDrawStringFlagsForCaption( base.GdiDrawStringFlags );
            }
        }
	}
}
