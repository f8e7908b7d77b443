using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents the element that draws the intersection area of a
	/// vertical and horizontal scrollbar.
	/// </summary>
	public class ScrollbarIntersectionUIElement : UIElement
	{
		private UIRoleCache roleCache;

		/// <summary>
		/// Initializes a new instance of the <see cref="ScrollbarIntersectionUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element of the element.</param>
		public ScrollbarIntersectionUIElement(Infragistics.Win.UIElement parent) : base( parent )
		{
		}

		/// <summary>
		/// Initializes appearance for the element. 
		/// </summary>
		/// <param name="appearance">Appearance to be initialized.</param>
		/// <param name="requestedProps">Properties whose resolution is requested.</param>
		/// <remarks>
		/// <para class="body">This method is called by ResolveAppearance to resolve the appearance. Typically, the control appearance and default appearance are applied here.</para>
		/// </remarks>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
            this.VerifyRoleCache();
            ResolutionOrderInfo info = this.roleCache.Component == null ? new ResolutionOrderInfo(ResolutionOrder.ControlOnly) : this.roleCache.Component.GetResolutionOrderInfo();

            if (info.UseStyleBefore)
                this.roleCache.Role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( info.UseControlInfo )
				this.ResolveControlAppearance( ref appearance, ref requestedProps );

            if (info.UseStyleAfter)
                this.roleCache.Role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

        /// <summary>
        /// Returns the UIRole used by the element.
        /// </summary>
        /// <value>UIRole used by elements derived from this class. May be null if a UIRole wasn't resolved.</value>
        /// <remarks>
        /// <para class="body">This method should be overriden to resolve and return the UIRole instance. If the return value is null, only client-code may apply appearances to the element.</para>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                this.VerifyRoleCache();
                return this.roleCache.Role;
            }
        }

		/// <summary>
		/// Initializes appearance for the element from the control.
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		/// <remarks>
		/// <para class="body">Derived elements may override this method to apply the control's appearance. The base class implementation does nothing.</para>
		/// </remarks>
		protected virtual void ResolveControlAppearance(ref Infragistics.Win.AppearanceData appData, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            // do nothing here
		}
		
		private void VerifyRoleCache()
        {
            if (this.roleCache.IsEmpty)
                this.roleCache = new UIRoleCache(this.GetComponentRole(), "ScrollBarIntersection");
        }
	}
}
