// RibbonGroupUIElement: the element of an expanded ribbon group; written from its callers (the ribbon layout
// items, RibbonGroup, RibbonGroupCaptionAreaUIElement, the dialog box launcher key tip provider). It draws the
// group's background and border, lays the group's tools out above the caption area and tracks the mouse for
// the group's hot tracking.
using System;
using System.Collections;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The UIElement of a <see cref="RibbonGroup"/> that shows its tools.
	/// </summary>
	public class RibbonGroupUIElement : UIElement
	{
		#region Private Members

		private RibbonGroupCaptionAreaUIElement captionAreaElement;

		#endregion //Private Members

		#region Constructor

		internal RibbonGroupUIElement( UIElement parent, RibbonGroup group ) : base( parent )
		{
			this.PrimaryContext = group;
		}

		#endregion //Constructor

		#region Properties

		#region CaptionAreaElement

		internal RibbonGroupCaptionAreaUIElement CaptionAreaElement
		{
			get
			{
				if ( null == this.captionAreaElement )
					this.captionAreaElement = new RibbonGroupCaptionAreaUIElement( this );

				return this.captionAreaElement;
			}
		}

		#endregion //CaptionAreaElement

		#region Group

		/// <summary>
		/// Returns the group the element shows.
		/// </summary>
		public RibbonGroup Group
		{
			get { return this.PrimaryContext as RibbonGroup; }
		}

		#endregion //Group

		#endregion //Properties

		#region Methods

		#region ExtractExistingElement

		// Takes an element of the type (and context, when one is given) out of the old child elements so it can be reused.
		internal static UIElement ExtractExistingElement( ArrayList oldElements, Type type, object context )
		{
			return UIElement.ExtractExistingElement( oldElements, type, true, context ) as UIElement;
		}

		#endregion //ExtractExistingElement

		#endregion //Methods

		#region Overrides

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the ribbon's groups.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				RibbonGroup group = this.Group;
				Ribbon ribbon = null != group ? group.Ribbon : null;

				return null != ribbon ? ribbon.GroupBorderStyleResolved : base.BorderStyle;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion //BorderStyle

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance of the group.
		/// </summary>
		/// <param name="appearance">Supplies the appearance to be initialized.</param>
		/// <param name="requestedProps">Specifies the properties for which values are being requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			RibbonGroup group = this.Group;
			if ( null != group )
				group.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region OnMouseEnter / OnMouseLeave

		/// <summary>
		/// Hot tracks the group.
		/// </summary>
		protected override void OnMouseEnter()
		{
			this.SetHotTracked( true );
			base.OnMouseEnter();
		}

		/// <summary>
		/// Ends the hot tracking of the group.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.SetHotTracked( false );
			base.OnMouseLeave();
		}

		private void SetHotTracked( bool hotTracked )
		{
			RibbonGroup group = this.Group;
			if ( null == group || group.IsHotTracked == hotTracked )
				return;

			group.IsHotTracked = hotTracked;
			this.Invalidate();
		}

		#endregion //OnMouseEnter / OnMouseLeave

		#region PositionChildElements

		/// <summary>
		/// Lays the group's tools out and places the caption area below them.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			RibbonGroup group = this.Group;
			Ribbon ribbon = null != group ? group.Ribbon : null;
			if ( null == ribbon )
				return;

			Rectangle rectInsideBorders = this.RectInsideBorders;
			int captionHeight = ribbon.Metrics.DefaultGroupCaptionHeight;

			Rectangle toolRect = group.Layout.GetContentRect( this.Rect );
			group.LayoutItems( toolRect, this, oldElements );

			RibbonGroupCaptionAreaUIElement captionElement = this.CaptionAreaElement;
			captionElement.Rect = new Rectangle( rectInsideBorders.X, rectInsideBorders.Bottom - captionHeight, rectInsideBorders.Width, captionHeight );
			this.ChildElements.Add( captionElement );
		}

		#endregion //PositionChildElements

		#region UIRole

		/// <summary>
		/// Returns the role of the group.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				RibbonGroup group = this.Group;
				return null != group ? group.UIRole : null;
			}
		}

		#endregion //UIRole

		#region WantsInputNotification

		/// <summary>
		/// The group takes no mouse input while the ribbon keeps it from hot tracking.
		/// </summary>
		/// <param name="inputType">The type of input.</param>
		/// <param name="point">The location of the input.</param>
		/// <returns>False when the group prevents the input.</returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
		{
			RibbonGroup group = this.Group;
			return null != group && !group.PreventMouseInputNotification( inputType );
		}

		#endregion //WantsInputNotification

		#endregion //Overrides
	}
}
