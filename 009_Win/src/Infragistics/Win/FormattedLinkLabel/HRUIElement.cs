using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Displays a NodeHR element
    /// </summary>
    public class HRUIElement : SectionUIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new HRUIElement
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        public HRUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Overrides

        #region DrawBackColor

        /// <summary>
        /// Called when the element is being asked to draw its background color
        /// </summary>
        /// <param name="drawParams">The <see cref="T:Infragistics.Win.UIElementDrawParams"/>.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (false == this.DrawHelper(ref drawParams, DrawPhase.BeforeDrawBackColor))
                base.DrawBackColor(ref drawParams);
        }
        #endregion //DrawBackColor

        #region DrawBorders

        /// <summary>
        /// Called when the element is being asked to draw its borders
        /// </summary>
        /// <param name="drawParams">The <see cref="T:Infragistics.Win.UIElementDrawParams"/>.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            if (false == this.DrawHelper(ref drawParams, DrawPhase.BeforeDrawBorders))
                base.DrawBorders(ref drawParams);
        }
        #endregion //DrawBorders

        #region DrawHelper

        private bool DrawHelper(ref UIElementDrawParams drawParams, DrawPhase phase)
        {
            NodeHR nodeHR = this.Node as NodeHR;

            if (nodeHR != null)
            {
                StyleInfo styleInfo = nodeHR.StyleIfAllocated;

                AppearanceBase appearance = styleInfo != null && styleInfo.HasAppearance ?
                    styleInfo.Appearance : null;

                // check if the the line should be drawn without 3D shading
                if (DefaultableBoolean.True == nodeHR.NoShade)
                {
                    if (phase != DrawPhase.BeforeDrawBackColor ||
                        (appearance != null && appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
                        return false;

                    Color backColor = drawParams.AppearanceData.BackColor;

                    Color lighterColor = FormattedTextUtils.GetShadeHelper(
                        backColor, .33f, true);
                    Color darkerColor = FormattedTextUtils.GetShadeHelper(
                        backColor, .33f, false);

                    float origBrightness = backColor.GetBrightness();

                    drawParams.AppearanceData.BackColor = Math.Abs(lighterColor.GetBrightness() - origBrightness) <
                        Math.Abs(darkerColor.GetBrightness() - origBrightness) ?
                        darkerColor : lighterColor;

                    drawParams.DrawBackColor(drawParams.InvalidRect);

                    return true;
                }

                if (phase == DrawPhase.BeforeDrawBorders)
                {
                    UIElementBorderStyle borderStyle = this.BorderStyle;

                    Border3DSide sides = this.BorderSides;

                    if (UIElementBorderStyle.InsetSoft == borderStyle &&
                        ( Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom )== 
                        ((Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom)  & sides))
                        // check if we are drawing all borders
                    {
                        Color baseColor = drawParams.AppearanceData.BackColor;

                        // check if borderColor3DBase is set
                        if (null != appearance && appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                            baseColor = appearance.BorderColor3DBase;

                        Color lighterColor = FormattedTextUtils.GetShadeHelper(
                            baseColor, .33f, true);
                        Color darkerColor = FormattedTextUtils.GetShadeHelper(
                            baseColor, .33f, false);

                        // draw two flat, different colored lines to display the right and 
                        // left borders
                        Rectangle rect = this.Rect;
                        Rectangle clipRect = this.ClipRect;

                        drawParams.DrawBorders(
                            UIElementBorderStyle.Solid,
                            Border3DSide.Left | Border3DSide.Top,
                            lighterColor,
                            rect,
                            clipRect);
                        drawParams.DrawBorders(
                           UIElementBorderStyle.Solid,
                           Border3DSide.Right | Border3DSide.Bottom,
                           darkerColor,
                           rect,
                           clipRect);

                        return true;
                    }
                }
            }

            return false;
        }
        #endregion //DrawHelper

        #region OnAfterDraw

        /// <summary>
        /// Used to draw over the children. Gets called after DrawChildren, but before draw filter hook and DrawHotTrackingOverlay
        /// </summary>
        /// <param name="drawParams">The context in which to draw.</param>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
            // draw selected overlay
            //
            this.DrawSelectedRectHelper(ref drawParams, true);
        }
        #endregion //OnAfterDraw

        #endregion //Overrides

        #region Internal Properties

        internal override bool ShouldDrawSelectedBackColor { get { return false; } }

        #endregion //Internal Properties
    }
}
