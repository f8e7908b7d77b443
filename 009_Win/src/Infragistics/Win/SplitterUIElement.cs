using System;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;


namespace Infragistics.Win
{
    #region SplitterUIElement

    /// <summary>
    /// The SplitterUIElement class.
    /// </summary>
    public class SplitterUIElement : AdjustableUIElement
    {
        #region Member Variables

        private Infragistics.Win.AppStyling.UIRoleCache roleCache;

        #endregion // Member Variables

        #region Constructor
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SplitterUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent of the <see cref="SplitterUIElement"/></param>
        /// <param name="vertical">True if the <see cref="SplitterUIElement"/> can be moved vertically</param>
        /// <exception cref="ArgumentNullException">'parent' is null.</exception>
		public SplitterUIElement(UIElement parent, bool vertical)
            : base(parent, vertical, !vertical)
        {
        } 
        #endregion // Constructor

        #region SupportsUpDownAdjustmentsFromPoint

        /// <summary>
        /// SplitterUIElement class don't wish to support anything but Resizing FROM it's own point - that is a point 
        /// that's within its own Rect, so kill the family tree check code AdjustableUIElement has.
        /// </summary>
        /// <param name="point">The screen point to check.</param>
        /// <returns>True if horizontal adjustments can be performed from the point.</returns>
        public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
        {
            if (this.SupportsUpDownAdjustments)
                return this.PointInElement(point, false);

            return false;
        }

        #endregion SupportsUpDownAdjustmentsFromPoint

        #region SupportsLeftRightAdjustmentsFromPoint

        /// <summary>
        /// SplitterUIElement class don't wish to support anything but Resizing FROM it's own point - that is a point 
        /// that's within its own Rect, so kill the family tree check code AdjustableUIElement has.
        /// </summary>
        /// <param name="point">The screen point to check.</param>
        /// <returns>True if vertical adjustments can be performed from the point.</returns>
        public override bool SupportsLeftRightAdjustmentsFromPoint(Point point)
        {
            if (this.SupportsLeftRightAdjustments)
                return this.PointInElement(point, false);

            return false;
        }

        #endregion SupportsLeftRightAdjustmentsFromPoint

        #region BorderStyle
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Raised;
            }
        }
        #endregion

        #region BorderSides
        public override Border3DSide BorderSides
        {
            get
            {
                if (this.SupportsLeftRightAdjustments)
                {
                    if (this.SupportsUpDownAdjustments)
                        return Border3DSide.All;
                    else
                        return Border3DSide.Left | Border3DSide.Right;
                }
                else
                    return Border3DSide.Top | Border3DSide.Bottom;
            }
        }
        #endregion

        #region GetAdjustmentRange

        /// <summary>
        /// Returns the maximum movement each way, as well as the area of the screen that the user can move
        /// the mouse in and have the movement be applied.
        /// </summary>
        /// <param name="point">Screen point on which the mouse is.</param>
        /// <param name="range">Rect that moving the mouse anywhere in will cause adjustment.</param>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            range = new UIElementAdjustmentRangeParams();

            Rectangle splitterRect = this.Rect;
            Rectangle parentRect = this.Parent.Rect;

            // Check the point to see if up/down  or left/right movements
            // are supported at this point and then set the corrosponding
            // max deltas and bars as appropriate
            //
            if (this.SupportsUpDownAdjustmentsFromPoint(point))
            {
                range.maxDeltaUp = parentRect.Top - splitterRect.Top;
                range.maxDeltaDown = parentRect.Bottom - splitterRect.Bottom;
                range.upDownAdjustmentBar.Width = parentRect.Width;
                range.upDownAdjustmentBar.Height = splitterRect.Height - 3;
                range.upDownAdjustmentBar.Offset(parentRect.Left, splitterRect.Top + 1);
            }

            if (this.SupportsLeftRightAdjustmentsFromPoint(point))
            {
                range.maxDeltaLeft = parentRect.Left - splitterRect.Left;
                range.maxDeltaRight = parentRect.Right - splitterRect.Right;
                range.leftRightAdjustmentBar.Height = parentRect.Height;
                range.leftRightAdjustmentBar.Width = splitterRect.Width - 3;
                range.leftRightAdjustmentBar.Offset(splitterRect.Left + 1, parentRect.Top + 1);
            }
        }

        #endregion GetAdjustmentRange

        #region PointInAdjustableArea
        public override bool PointInAdjustableArea(Point point)
        {
            return this.PointInElement(point, false);
        }
        #endregion

        #region Rect
        /// <summary>
        /// Gets or sets the rectangle defining the bounds of the element. 
        /// </summary>
        /// <value>returns the rectangle defining the bounds of the element.</value>
        public override Rectangle Rect
        {
            get
            {
                return rectValue;
            }
            set
            {
                Rectangle orginRect = this.Rect;

                Point delta = new Point(value.Left - orginRect.Left, value.Top - orginRect.Top);
                base.Rect = value;
                OnElementAdjusted(delta);
            }
        } 
        #endregion // Rect

        #region GetAdjustableCursor

        /// <summary>
        /// Returns a cursor that represents what will happen if a mouse button is 'dragged' from the specified
        /// point, using that cursor.
        /// </summary>
        /// <param name="point">The screen point to check.</param>
        /// <returns>An appropriate cursor, or null if an appropriate one wasn't found.</returns>
        public override Cursor GetAdjustableCursor(Point point)
        {
            if (this.SupportsLeftRightAdjustmentsFromPoint(point))
                return StyleUtilities.GetCursor(this, Infragistics.Win.AppStyling.RoleState.Normal, Cursors.VSplit);
            else if (this.SupportsUpDownAdjustmentsFromPoint(point))
                return StyleUtilities.GetCursor(this, Infragistics.Win.AppStyling.RoleState.Normal, Cursors.HSplit);

            return null;
        }

        #endregion GetAdjustableCursor

        #region ApplyAdjustment

        /// <summary>
        /// This method will be called by AdjustableUIElement when it needs to adjust the UIElement (relative left and top).
        /// </summary>
        /// <param name="delta">Point representing the delta x and y to apply.</param>
        public override void ApplyAdjustment(Point delta)
        {
            Rectangle newRect = this.Rect;

            newRect.Offset(delta);

            this.rectValue = newRect;

            // We always need to dirty the parent completely, not just the splitter part.
            this.Parent.Invalidate(false);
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

        #region DefaultThickness

        /// <summary>
        /// Returns the default thickness for splittter bars
        /// </summary>
        /// <value>Returns the default thickness for splittter bars</value>
        public virtual int DefaultThickness
        {
            get
            {
                return 7;
            }
        }
        
        #endregion // DefaultThickness

        #region UIRole
        /// <summary>
        /// Returns the Infragistics.Win.AppStyling.UIRole component that represents the role played by this UIElement instance.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                if (this.roleCache.IsEmpty)
                    this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache(this, "SplitterBar");

                return this.roleCache.Role;
            }
        }		
        #endregion //UIRole
    }
    #endregion
}
