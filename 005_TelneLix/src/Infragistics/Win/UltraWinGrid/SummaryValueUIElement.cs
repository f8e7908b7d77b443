using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Shows one <see cref="SummaryValue"/> in a summary footer.
	/// </summary>
	public class SummaryValueUIElement : UIElement
	{
		#region Private Members

		private Rectangle clipSelfRect = Rectangle.Empty;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates the element of a summary value.
		/// </summary>
		/// <param name="parent">The summary line or footer element.</param>
		/// <param name="summaryValue">The summary value shown.</param>
		public SummaryValueUIElement( UIElement parent, SummaryValue summaryValue ) : base( parent )
		{
			this.Initialize( summaryValue );
		}

		#endregion Constructor

		#region Initialize

		internal void Initialize( SummaryValue summaryValue )
		{
			this.PrimaryContext = summaryValue;
			this.clipSelfRect = Rectangle.Empty;
		}

		#endregion Initialize

		#region SummaryValue

		/// <summary>
		/// The summary value the element shows.
		/// </summary>
		public SummaryValue SummaryValue
		{
			get { return (SummaryValue)this.PrimaryContext; }
		}

		#endregion SummaryValue

		#region InitAppearance

		/// <summary>
		/// Resolves the summary value's appearance for the summary area the element is in.
		/// </summary>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			SummaryValue summaryValue = this.SummaryValue;

			if ( null == summaryValue )
				return;

			SummaryDisplayAreaContext context = (SummaryDisplayAreaContext)this.GetContext( typeof( SummaryDisplayAreaContext ), true );

			if ( null != context )
				summaryValue.ResolveAppearance( ref appearance, ref requestedProps, context );
			else
				summaryValue.ResolveAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region BorderStyle

		/// <summary>
		/// The band's resolved summary value border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				SummaryValue summaryValue = this.SummaryValue;

				return null != summaryValue ? summaryValue.BorderStyleResolved : UIElementBorderStyle.None;
			}
		}

		#endregion BorderStyle

		#region PositionChildElements

		/// <summary>
		/// Sets up the summary value's tool tip.
		/// </summary>
		protected override void PositionChildElements( )
		{
			SummaryValue summaryValue = this.SummaryValue;

			if ( null != summaryValue )
				GridUtils.SetupElementToolTip( this, summaryValue.ToolTipTextResolved, false );
		}

		#endregion PositionChildElements

		#region DrawForeground

		/// <summary>
		/// Draws the summary text.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			SummaryValue summaryValue = this.SummaryValue;

			if ( null == summaryValue )
				return;

			string text = summaryValue.SummaryText;

			if ( null != text && text.Length > 0 )
				drawParams.DrawString( this.RectInsideBorders, text, false, false );
		}

		#endregion DrawForeground

		#region ClipSelfRect, ClipSelf, Region, IntersectInvalidRect, Contains, InternalSetClipSelfRegion

		// The summary line clips the values of unfixed columns that scroll under the fixed ones.
		//
		internal Rectangle ClipSelfRect
		{
			get { return this.clipSelfRect; }
		}

		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}

		/// <summary>
		/// True while a clip rectangle is set.
		/// </summary>
		protected override bool ClipSelf
		{
			get { return !this.clipSelfRect.IsEmpty; }
		}

		/// <summary>
		/// The clip rectangle while one is set, otherwise the element's region.
		/// </summary>
		public override Region Region
		{
			get
			{
				if ( this.clipSelfRect.IsEmpty )
					return base.Region;

				return new Region( this.clipSelfRect );
			}
		}

		/// <summary>
		/// Intersects the invalid rectangle with the clip rectangle while one is set.
		/// </summary>
		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect )
		{
			return !this.clipSelfRect.IsEmpty ? Rectangle.Intersect( invalidRect, this.clipSelfRect ) : base.IntersectInvalidRect( invalidRect );
		}

		/// <summary>
		/// A point outside the clip rectangle is not in the element.
		/// </summary>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			if ( !this.clipSelfRect.IsEmpty && !this.clipSelfRect.Contains( point ) )
				return false;

			return base.Contains( point, ignoreClipping );
		}

		#endregion ClipSelfRect, ClipSelf, Region, IntersectInvalidRect, Contains, InternalSetClipSelfRegion
	}
}
