/*
 * Defines what a splitter element needs from its owner. The owner supplies the UI roles, border
 * and button styles and resolved appearances used for drawing. It also reports the dock side, the
 * current extent and its limits. In return it takes new extents, toggle requests and drag
 * notifications, which arrive as info objects nested in UltraSplitterUIElement.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Interface implemented by the owner of a splitter element.
    /// </summary>
    public interface ISplitterOwner
    {
        UIRole SplitterElementUIRole { get; }

        UIRole SplitterButtonElementUIRole { get; }

        UIElementBorderStyle SplitterBorderStyle { get; }

        UIElementButtonStyle SplitterButtonStyle { get; }

        /// <summary>
        /// Both arguments are passed by ref so the owner can fill in the caller's appearance data
        /// and update which properties are still requested.
        /// </summary>
        void ResolveSplitterAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

        void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState);

        CollapseUIType CollapseUIType { get; }

        DockStyle SplitterDock { get; }

        /// <summary>
        /// Paired with SetTargetExtent, while MinExtent and MaxExtent give the bounds the owner
        /// reports for that extent.
        /// </summary>
        int GetTargetExtent();

        void SetTargetExtent(int newExtent);

        void Toggle();

        bool Collapsed { get; }

        int ButtonExtent { get; }

        Color DragIndicatorColor { get; }

        double DragIndicatorOpacity { get; }

        int MinExtent { get; }

        int MaxExtent { get; }

        void OnSplitterDragStart(UltraSplitterUIElement.UltraSplitterUIElementDragStartInfo ultraSplitterUIElementDragStartInfo);

        void OnSplitterDragging(UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo ultraSplitterUIElementDraggingInfo);

        void OnSplitterDragCompleted(UltraSplitterUIElement.UltraSplitterUIElementDragCompletedInfo ultraSplitterUIElementDragCompletedInfo);

        void OnSplitterDragCancelled(UltraSplitterUIElement.UltraSplitterUIElementDragCancelledInfo ultraSplitterUIElementDragCancelledInfo);

        bool CanStartDrag { get; }
    }
}
