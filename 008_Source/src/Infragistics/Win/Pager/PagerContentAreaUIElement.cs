using System;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Pager
{
	/// <summary>
	/// A ui element used to display the content area of a pager.
	/// </summary>
	public class PagerContentAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a <see cref="PagerContentAreaUIElement"/>
		/// </summary>
		/// <param name="pagerElement">The containing pager element</param>
		public PagerContentAreaUIElement( PagerUIElement pagerElement )
			: base( pagerElement )
		{
		}
		#endregion Constructor

		#region Base class overrides

			#region PagerInfo

		private PagerInfo Pager
		{
			get 
			{ 
				PagerUIElement pagerElement = (PagerUIElement)this.GetAncestor( typeof( PagerUIElement ) );
				return pagerElement.PagerInfo;
			}
		}
			#endregion PagerInfo

			#region BorderStyle

		/// <summary>
		/// Gets/sets a value indicating the specific border that should be used by this ui element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				PagerInfo pagerInfo = this.Pager;
				return null != pagerInfo ? pagerInfo.ContentAreaBorderStyleResolved : UIElementBorderStyle.None;
			}

			set
			{
				throw new NotSupportedException();
			}
		}
			#endregion BorderStyle
		
			#region ClipSelf
		/// <summary>
		/// Indicates if the ui element should be clipped to its content area
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				PagerInfo pagerInfo = this.Pager;
				return null != pagerInfo ?
					pagerInfo.ContentControl == null && pagerInfo.Control != null :
					false;
			}
		}
			#endregion ClipSelf

			#region DrawForeground
		/// <summary>
		/// Performs the actual painting of the foreground, border and any custom content.
		/// </summary>
		/// <param name="drawParams">An object <see cref="Infragistics.Win.UIElementDrawParams"/> containing the information required to perform the drawing operation</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			PagerInfo pagerInfo = this.Pager;
			if ( null == pagerInfo )
				return;

			pagerInfo.DrawContentArea( ref drawParams );
		}
			#endregion DrawForeground

			#region InitAppearance

		/// <summary>
		/// Responsible for initializing the appearance.
		/// </summary>
		/// <param name="appearance">An <see cref="Infragistics.Win.AppearanceData"/> to be initialized.</param>
		/// <param name="requestedProps">Specifies which properties are being requested for initialization</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			PagerInfo pagerInfo = this.Pager;

			if ( null != pagerInfo )
				pagerInfo.ResolveContentAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

			#region PositionChildElements
		/// <summary>
		/// Positions the child ui elements of this element
		/// </summary>
		protected override void PositionChildElements()
		{
			PagerInfo pagerInfo = this.Pager;
			if ( null == pagerInfo )
				return;

			// if we don't have a content control associated with the page control we have no child elements to position
			if ( pagerInfo.ContentControl == null )
				return;

			pagerInfo.ContentControl.Bounds = this.RectInsideBorders;
		}
			#endregion PositionChildElements

			#region UIRole


		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{
				PagerInfo pagerInfo = this.Pager;
				return null != pagerInfo ? pagerInfo.UIRoleContentArea : null;
			}
		}
			#endregion UIRole

		#endregion Base class overrides
	}
}
