using System;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

namespace Infragistics.Win
{
    #region SplitterIntersectionUIElement

    /// <summary>
	/// The SplitterIntersectionUIElement class.
	/// </summary>
    public class SplitterIntersectionUIElement : AdjustableUIElement
    {
        #region Member Variables

        private SplitterUIElement leftRightAdjustmentSplitter = null;
        private SplitterUIElement upDownAdjustmentSplitter = null;
        private Infragistics.Win.AppStyling.UIRoleCache roleCache;

        #endregion // Member Variables

        #region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SplitterIntersectionUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of the <see cref="SplitterIntersectionUIElement"/></param>
        /// <param name="leftRightAdjustmentSplitter">Splitter that can be moved left/right</param>
        /// <param name="upDownAdjustmentSplitter">Splitter that can be moved up/down</param>
		/// <exception cref="ArgumentNullException">'parent' is null.</exception>
        public SplitterIntersectionUIElement(UIElement parent, SplitterUIElement leftRightAdjustmentSplitter, SplitterUIElement upDownAdjustmentSplitter)
            : base(parent, true, true)          
        {
            // Should throw a exception if the parent is null
            if (parent == null)
                throw new ArgumentNullException();

            this.Initialize(leftRightAdjustmentSplitter, upDownAdjustmentSplitter);
        } 
        #endregion // Constructors

        #region Initialize

        /// <summary>
        /// Method to Initialize this element.
        /// </summary>
        /// <param name="leftRightAdjustmentSplitter">Splitter that can be moved left/right</param>
        /// <param name="upDownAdjustmentSplitter">Splitter that can be moved up/down</param>
        public void Initialize(SplitterUIElement leftRightAdjustmentSplitter, SplitterUIElement upDownAdjustmentSplitter)
        {
            UIElement elem = UIElement.GetCommonAncestor(leftRightAdjustmentSplitter, upDownAdjustmentSplitter);
            if (elem == null)
                throw new InvalidOperationException();

            if (this.leftRightAdjustmentSplitter != null)
                this.leftRightAdjustmentSplitter.ElementAdjusted -= new UIElementAdjustedEventHandler(this.OnElementAdjusted);

            if (this.upDownAdjustmentSplitter != null)
                this.upDownAdjustmentSplitter.ElementAdjusted -= new UIElementAdjustedEventHandler(this.OnElementAdjusted);

            this.leftRightAdjustmentSplitter = leftRightAdjustmentSplitter;
            this.upDownAdjustmentSplitter = upDownAdjustmentSplitter;

            SynchronizePositionWithSplitters();

            this.leftRightAdjustmentSplitter.ElementAdjusted += new UIElementAdjustedEventHandler(this.OnElementAdjusted);
            this.upDownAdjustmentSplitter.ElementAdjusted += new UIElementAdjustedEventHandler(this.OnElementAdjusted);
        }

        #endregion // Initialize

        #region OnElementAdjusted

        private void OnElementAdjusted(object sender, UIElementAdjustedEventArgs e)
        {
            this.OnElementAdjusted(e);
        }

        /// <summary>
        /// Called when [element adjusted].
        /// </summary>
        /// <param name="e">The <see cref="UIElementAdjustedEventArgs"/> instance containing the event data.</param>
        public void OnElementAdjusted(UIElementAdjustedEventArgs e)
        {
            this.SynchronizePositionWithSplitters();
        }
        #endregion //OnElementAdjusted

        #region SynchronizePositionWithSplitters

        private void SynchronizePositionWithSplitters()
        {
            Rectangle rectLRSplitter = this.leftRightAdjustmentSplitter.Rect;
            Rectangle rectUDSplitter = this.upDownAdjustmentSplitter.Rect;

            // Since the intersection element isn't moveable, reset its rect to match that of the splitters
            this.Rect = new Rectangle(rectLRSplitter.Left,
                                 rectUDSplitter.Top,
                                 rectLRSplitter.Width,
                                 rectUDSplitter.Height);
        }

        #endregion SynchronizePositionWithSplitters

        #region ApplyAdjustment

        /// <summary>
        /// This method will be called by AdjustableUIElement when it needs to adjust the UIElement (relative left and top).
        /// </summary>
        /// <param name="delta">Point representing the delta x and y to apply.</param>
        public override void ApplyAdjustment(Point delta)
        {
            // The intersection element isn't moveable, so delegate the apply
            // to the splitter elements instead
            //
            Point lrSplitterDelta = new Point(delta.X, 0);
            Point udSplitterDelta = new Point(0,       delta.Y);

            this.leftRightAdjustmentSplitter.ApplyAdjustment(lrSplitterDelta);
            this.upDownAdjustmentSplitter.ApplyAdjustment(udSplitterDelta);

            this.leftRightAdjustmentSplitter.OnElementAdjusted(lrSplitterDelta);
            this.upDownAdjustmentSplitter.OnElementAdjusted(udSplitterDelta);
        }

        #endregion ApplyAdjustment

        #region InitAppearance

        /// <summary>
        /// Resolves the appearance
        /// </summary>
        /// <param name="appearance">A ResolveAppearanceContext containing the resolved properties and AppearanceData.</param>
        /// <param name="requestedProps">An AppearancePropFlags containing the resolved properties.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearance.BackColor = SystemColors.Control;
                requestedProps = requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        #endregion InitAppearance

        #region SupportsUpDownAdjustmentsFromPoint

        /// <summary>
        /// Returns whether up/down adjustments can be performed from the point, as determined by the up/down splitter.
        /// </summary>
        /// <param name="point">The screen point to check.</param>
        /// <returns>True if horizontal adjustments can be performed from the point.</returns>
        public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
        {
            return this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint(point);
        }

        #endregion SupportsUpDownAdjustmentsFromPoint

        #region SupportsLeftRightAdjustmentsFromPoint

        /// <summary>
        /// Returns whether left/right adjustments can be performed from the point, as determined by the left/right splitter.
        /// </summary>
        /// <param name="point">The screen point to check.</param>
        /// <returns>True if vertical adjustments can be performed from the point.</returns>
        public override bool SupportsLeftRightAdjustmentsFromPoint(Point point)
        {
            return this.leftRightAdjustmentSplitter.SupportsLeftRightAdjustmentsFromPoint(point);
        }

        #endregion SupportsLeftRightAdjustmentsFromPoint

        #region GetAdjustmentRange

        /// <summary>
        /// Returns the maximum movement each way, as well as the area of the screen that the user can move
        /// the mouse in and have the movement be applied.
        /// </summary>
        /// <param name="point">Screen point on which the mouse is.</param>
        /// <param name="range">Rect that moving the mouse anywhere in will cause adjustment.</param>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            this.leftRightAdjustmentSplitter.GetAdjustmentRange(point, out range);

            UIElementAdjustmentRangeParams udAdjustRange;

            this.upDownAdjustmentSplitter.GetAdjustmentRange(point, out udAdjustRange);

            range.maxDeltaUp = udAdjustRange.maxDeltaUp;
            range.maxDeltaDown = udAdjustRange.maxDeltaDown;

            range.upDownAdjustmentBar = udAdjustRange.upDownAdjustmentBar;
        }

        #endregion GetAdjustmentRange

        #region PointInAdjustableArea
        public override bool PointInAdjustableArea(Point point)
        {
            return this.PointInElement(point);
        }
        #endregion


        #region BorderSides
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.All;
            }
        }
        #endregion

        #region DrawMethods

        #region OverriddenDrawMethods

        #region DrawBorders

        /// <summary>
        /// Helper function draws a 3d border around an element.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            Rectangle rect = this.Rect;

            int borderThickness;

            if (!drawParams.ControlElement.UltraControl.IsFlatMode)
            {
                borderThickness = 2;
            }
            else
            {
                borderThickness = 1;
            }

            // since the cross is created out of 4 rectangles that are 
            // rotationally symettrical each rectangle has to be drawn individually
            int doubleBorderThickness = (borderThickness * 2);

            drawParams.DrawBorders(UIElementBorderStyle.Inset, Border3DSide.Right | Border3DSide.Bottom, drawParams.AppearanceData.BorderColor,
                new Rectangle(rect.Left-borderThickness, rect.Top-borderThickness, doubleBorderThickness, doubleBorderThickness), rect);

            drawParams.DrawBorders(UIElementBorderStyle.Inset, Border3DSide.Left | Border3DSide.Bottom, drawParams.AppearanceData.BorderColor, 
                new Rectangle(rect.Right-borderThickness, rect.Top-borderThickness, doubleBorderThickness, doubleBorderThickness), rect);

            drawParams.DrawBorders(UIElementBorderStyle.Inset, Border3DSide.Left | Border3DSide.Top, drawParams.AppearanceData.BorderColor, 
                new Rectangle(rect.Right-borderThickness, rect.Bottom-borderThickness, doubleBorderThickness, doubleBorderThickness), rect);

            drawParams.DrawBorders(UIElementBorderStyle.Inset, Border3DSide.Top | Border3DSide.Right, drawParams.AppearanceData.BorderColor,
                new Rectangle(rect.Left-borderThickness, rect.Bottom-borderThickness, doubleBorderThickness, doubleBorderThickness), rect);
        }
        #endregion // DrawBorders

        #endregion // OverriddenDrawMethods

        #endregion // DrawMethods

        #region GetAdjustableCursor

        /// <summary>
        /// Returns a cursor that represents what will happen if a mouse button is 'dragged' from the specified
        /// point, using that cursor.
        /// </summary>
        /// <param name="point">The screen point to check.</param>
        /// <returns>An appropriate cursor, or null if an appropriate one wasn't found.</returns>
        public override Cursor GetAdjustableCursor(Point point)
        {
            if (this.leftRightAdjustmentSplitter.SupportsLeftRightAdjustmentsFromPoint(point))
            {
                if (this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint(point))
                {
                    return StyleUtilities.GetCursor(this, Infragistics.Win.AppStyling.RoleState.Normal, Cursors.SizeAll);
                }

                return StyleUtilities.GetCursor(this, Infragistics.Win.AppStyling.RoleState.Normal, Cursors.VSplit);
            }
            else if (this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint(point))
            {
                return StyleUtilities.GetCursor(this, Infragistics.Win.AppStyling.RoleState.Normal, Cursors.HSplit);
            }

            return null;
        }

        #endregion GetAdjustableCursor

        #region UIRole
        /// <summary>
        /// Returns the Infragistics.Win.AppStyling.UIRole component that represents the role played by this UIElement instance.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                if (this.roleCache.IsEmpty)
                    this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache(this, "SplitterBarIntersection");

                return this.roleCache.Role;
            }
        }		
        #endregion //UIRole
    }
    #endregion
}
