/*
 * Draws and lays out the area of a styled form inside its dock area element, with one caption area
 * element as its only child. The dock area comes from the parent element's control, and the form
 * style settings come from that dock area's form manager. Those settings drive appearance, UI
 * role, context lookups, input notification and the caption height. When no settings are
 * available, the element gets no children, no UI role and no input notifications.
 */
#region Using directives

using System;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

#endregion // Using directives

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// The UIElement for the UltraFormArea.
    /// </summary>
    public class UltraFormAreaUIElement : UIElement
    {
        /// <summary>
        /// Set from the parent's control through an "as" cast, so it is null when that control is
        /// not an UltraFormDockArea.
        /// </summary>
        private UltraFormDockArea dockArea;

        private UltraFormCaptionAreaUIElement	        captionAreaElement;

		internal UltraFormAreaUIElement( UltraFormDockAreaUIElement parent )
			: base( parent )
		{
            this.dockArea = parent.Control as UltraFormDockArea;
        }

        /// <summary>
        /// Created on first use and then reused, so every layout pass adds the same caption element
        /// instance back to the child list.
        /// </summary>
        private UltraFormCaptionAreaUIElement CaptionAreaElement
        {
            get
            {
                if ( this.captionAreaElement == null )
                {
                    this.captionAreaElement = new UltraFormCaptionAreaUIElement( this );
                }

                return this.captionAreaElement;
            }
        }

        /// <summary>
        /// Null when the dock area has no form manager; callers below treat null as "no styling".
        /// </summary>
        internal FormStyleSettings FormStyleSettings
        {
            get
            {
                if (this.dockArea.FormManager == null)
                {
                    return null;
                }

                return this.dockArea.FormManager.FormStyleSettings;
            }
        }


        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The base background is painted only when the glass helper reports that it did not
            // draw the area itself.
            if ( FormManagerUtilities.DrawRegionedAreaForGlass( this.dockArea, this, ref drawParams ) == false )
                base.DrawBackColor( ref drawParams );
        }

		/// <summary>
		/// Get element contexts
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		/// <returns></returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type != null)
			{
                // IsAssignableFrom also matches base types of FormStyleSettings, so a request for
                // any of them returns the settings.
                if (type.IsAssignableFrom(typeof(FormStyleSettings)))
                {
                    return this.FormStyleSettings;
                }
			}
			return base.GetContext(type,checkParentElementContexts);
		}

        /// <summary>
        /// Resolves the appearance of the form area.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            FormStyleSettings formStyleSettings = this.FormStyleSettings;

            if (formStyleSettings != null)
            {
                // The form style settings resolve the appearance before the base element fills in
                // its own values.
                formStyleSettings.ResolveUltraFormAreaAppearance(ref appearance, ref requestedProps);
            }

            base.InitAppearance( ref appearance, ref requestedProps );

            // Mask off unsupported properties.
            requestedProps &= ~(AppearancePropFlags.FontBold |
                AppearancePropFlags.FontItalic |
                AppearancePropFlags.FontName |
                AppearancePropFlags.FontSize |
                AppearancePropFlags.FontStrikeout |
                AppearancePropFlags.FontUnderline |
                AppearancePropFlags.ImageBackground |
                AppearancePropFlags.ImageBackgroundAlpha |
                AppearancePropFlags.ImageBackgroundOrigin |
                AppearancePropFlags.ImageBackgroundStyle |
                AppearancePropFlags.ImageHAlign |
                AppearancePropFlags.ImageVAlign |
                AppearancePropFlags.TextHAlign |
                AppearancePropFlags.TextTrimming | 
                AppearancePropFlags.TextVAlign );
        }

        protected override void PositionChildElements()
        {
            System.Drawing.Rectangle workRect = this.RectInsideBorders;

            // Children are cleared before the early returns, so an empty or unstyled area keeps no
            // stale caption.
            this.ChildElements.Clear();
            // Returns only when both sides are non-positive; for example, width 0 with height 20
            // still goes on to layout.
            if (workRect.Height <= 0 && workRect.Width <= 0)
                return;

            FormStyleSettings formStyleSettings = this.FormStyleSettings;

            if (formStyleSettings == null)
                return;

            Rectangle captionRect = Rectangle.Empty;

            captionRect = workRect;
            // Takes the caption's top from the border-adjusted rect, its height from the metrics,
            // and its X and width from the full element rect. For example, Rect (0,0,400,300),
            // adjusted to (4,30,392,266), with a caption height of 24 gives a caption of
            // (0,30,400,24).
            captionRect.Height = formStyleSettings.Metrics.CaptionAreaHeight;
            captionRect.X = this.Rect.Left;
            captionRect.Width = this.Rect.Width;
            this.CaptionAreaElement.Rect = captionRect;

            workRect.Y += captionRect.Height;
            workRect.Height -= captionRect.Height;

            this.ChildElements.Add( this.CaptionAreaElement );
        }

		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle workRect = this.Rect;

                // AdjustClientRect shrinks the rectangle in place through the ref parameter;
                // without a dock area, the full Rect is returned.
                if (this.dockArea != null)
                    this.dockArea.AdjustClientRect(ref workRect);

				return workRect;
			}
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                FormStyleSettings fss = this.FormStyleSettings;
                if (fss == null)
				    return null;

				return fss.UIRole;
			}
		}

		protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
		{
            // Without settings, no input notifications are wanted; otherwise the result is the
            // inverse of PreventMouseInputNotification for that input type.
            if (null != this.FormStyleSettings )
                return !this.FormStyleSettings.PreventMouseInputNotification( inputType );
            else
                return false;
		}
    }
}
