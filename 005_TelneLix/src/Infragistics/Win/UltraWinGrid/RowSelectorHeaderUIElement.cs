using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Displays the header above the row selectors of a band.
    /// </summary>
    public class RowSelectorHeaderUIElement : HeaderUIElementBase
	{
        #region Constructor

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public RowSelectorHeaderUIElement( UIElement parent )
			: base( parent, false, false )
		{
		}

        #endregion Constructor
        //
        #region Base Class Overrides

		/// <summary>
		/// Called to initalize the appearance property resolution where multiple properties can be set in 
		/// a single pass
		/// </summary>
		/// <param name="appearance">AppearanceData structure</param>
		/// <param name="requestedProps">bitmask of properties to initialize</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridBand band = this.Band;

			// First initialize non-resettable attributes.
			//
			band.ResolveRowSelectorHeaderAppearance( ref appearance, ref requestedProps, true, false );

			// Call the base function to initialize the rest of the
			// resettable attributes.
			base.InitAppearance( ref appearance, ref requestedProps );

			// Now initialize the rest of the attributes.
			//
			band.ResolveRowSelectorHeaderAppearance( ref appearance, ref requestedProps, true, true );
		}

		/// <summary>
		/// Indicates the style of border the element has. Overrides with the override from the band.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                if (this.cachedHasColumnChooserButton)
					return UIElementBorderStyle.None;
				return this.Band.BorderStyleHeaderResolved;
			}
		}

		/// <summary>
		/// Returns the bitmask of sides to draw the border on (default is left and right). Since it is not in 
		/// the Appearance object (for note, will not resolve through cascaded appearance) it must be 
		/// prefaced by an 'Override' object.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return System.Windows.Forms.Border3DSide.All;
			}
		}

		/// <summary>
		/// Returns the HeaderStyleResolved prop in the band. Overrides the underlying HeaderUIElement
		/// so we can get the header style off the band.
		/// </summary>
		protected override HeaderStyle HeaderStyle
		{
			get
			{
                if (this.cachedHasColumnChooserButton)
					return HeaderStyle.Standard;
				return this.Band.HeaderStyleResolved;
			}
		}

		/// <summary>
		/// Overrides of virtual methods. This is called when the object wants
		/// the derived to position its child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraGridBand band = this.Band;

			ColumnChooserButtonUIElement columnChooserButtonElement = (ColumnChooserButtonUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ColumnChooserButtonUIElement ), true );

			if ( this.childElementsCollection != null )
				this.childElementsCollection.Clear();

			this.cachedHasColumnChooserButton = false;

			RowSelectorHeaderStyle rowSelHeaderStyle = null == band ? RowSelectorHeaderStyle.Default : band.RowSelectorHeaderStyleResolved;

			if ( RowSelectorHeaderStyle.ColumnChooserButton == rowSelHeaderStyle ||
				RowSelectorHeaderStyle.ColumnChooserButtonEdge == rowSelHeaderStyle )
			{
                this.cachedHasColumnChooserButton = true;

				if ( null == columnChooserButtonElement )
					columnChooserButtonElement = new ColumnChooserButtonUIElement( this );

				// Initialize the element's rect.
				//
				AppearancePropFlags propFlags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
				AppearanceData appearance = new AppearanceData();
				band.ResolveRowSelectorHeaderAppearance( ref appearance, ref propFlags, false, false );

				Rectangle rectInsideBorders = this.RectInsideBorders;
				Rectangle rect;

				if ( RowSelectorHeaderStyle.ColumnChooserButtonEdge == rowSelHeaderStyle )
				{
					Rectangle tmpRect = rectInsideBorders;

					// For the edge style, the button is to be drawn over the sort indicator if the
					// ImageHAlign is default.
					//
					if ( HAlign.Default == appearance.ImageHAlign )
					{
						tmpRect.Width = Math.Min( tmpRect.Width, Math.Max( band.RowSelectorExtent, 18 ) );
						tmpRect.X += rectInsideBorders.Width - tmpRect.Width + 0;

						appearance.ImageHAlign = HAlign.Center;
					}

					if ( VAlign.Default == appearance.ImageVAlign )
						appearance.ImageVAlign = VAlign.Middle;

					// Adjust the rect for image's horizontal and vertical alignment.
					//
					Rectangle tmpRect2 = tmpRect;
					tmpRect2.Width = tmpRect2.Height = 18;

					DrawUtility.AdjustHAlign( appearance.ImageHAlign, ref tmpRect2, tmpRect );
					DrawUtility.AdjustVAlign( appearance.ImageVAlign, ref tmpRect2, tmpRect );

					rect = tmpRect2;
				}
				else
				{
					rect = rectInsideBorders;
				}

				columnChooserButtonElement.Rect = rect;

				this.ChildElements.Add( columnChooserButtonElement );
			}
		}

        #endregion Base Class Overrides

        #region Private

        private bool cachedHasColumnChooserButton = false;
        #endregion Private

        #region Properties

        #region RequiresSeparator

		/// <summary>
		/// Returns whether the element should not have a separator shown.
		/// </summary>
		protected override bool RequiresSeparator 
		{ 
			get { return true; }
		}

		#endregion RequiresSeparator

		#region RowsCollection

		/// <summary>
		/// The RowsCollection property returns an object representing
		/// the rows on the grid.
		/// </summary>
		public RowsCollection RowsCollection
		{
			get{ return (RowsCollection)this.GetContext( typeof( RowsCollection ), true); }
		}

		#endregion RowsCollection

		#region Band

		internal UltraGridBand Band
		{
			get
			{
				return (UltraGridBand)this.GetContext(typeof(UltraGridBand), true);
			}
		}

		#endregion Band

		#region UIRole
		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridBand band = this.Band;

                return StyleUtils.GetRole(band, StyleUtils.Role.RowSelectorHeader);
			}
		}
		#endregion //UIRole
	 

		#endregion
	}
}
