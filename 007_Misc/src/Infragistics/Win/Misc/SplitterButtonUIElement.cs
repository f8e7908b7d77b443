/*
 * Represents a splitter's clickable button element that takes its appearance, button style, UI
 * role and click action from an ISplitterOwner. Initialize, called by the constructor, stores that
 * owner; every override below dereferences it. When the resolved appearance has no image, drawing
 * falls back to an embedded PNG picked from the owner's dock side and collapsed state.
 */
namespace Infragistics.Win.Misc
{
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    public class SplitterButtonUIElement : ButtonUIElementBase
    {
        /// <summary>
        /// Can be replaced later by calling Initialize again, which lets an existing element be
        /// re-pointed at another owner.
        /// </summary>
        private ISplitterOwner splitterOwner;

        public SplitterButtonUIElement(UIElement parent, ISplitterOwner splitterOwner) : base(parent)
        {
            this.Initialize(splitterOwner);
        }

        private Image GetDefaultButtonImage()
        {
            // {0} receives the dock enum's name and {1} is Collapsed or Normal, so each dock side
            // and state pair selects its own image.
            string format = "Splitter.Button_Images.Default_UltraSplitterButtonDocked{0}_{1}.png";
            string dockName = this.splitterOwner.SplitterDock.ToString();
            string stateName = this.splitterOwner.Collapsed ? "Collapsed" : "Normal";
            string name = string.Format(format, dockName, stateName);
            Type type = base.GetType();
            // This overload prefixes the name with the type's namespace, so the resource is looked
            // up under that namespace.
            Stream manifestResourceStream = type.Module.Assembly.GetManifestResourceStream(type, name);
            return Image.FromStream(manifestResourceStream);
        }

        public void Initialize(ISplitterOwner splitterOwner)
        {
            this.splitterOwner = splitterOwner;
        }

        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            Image image = drawParams.AppearanceData.GetImage(null);
            if (image == null)
            {
                image = this.GetDefaultButtonImage();
            }
            // Draws the image inside the borders before the base image drawing runs.
            drawParams.DrawImage(image, this.RectInsideBorders, false, null);
            base.DrawImage(ref drawParams);
        }

        protected override void OnClick()
        {
            base.OnClick();
            // Base click handling runs first, then the owner switches between collapsed and
            // expanded.
            this.splitterOwner.Toggle();
        }

        protected override void ResolveStyleAndControlAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            this.splitterOwner.ResolveButtonAppearance(ref appearanceData, ref requestedProps, this.ButtonState);
        }

        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                return this.splitterOwner.SplitterButtonStyle;
            }
        }

        protected override bool IsButtonStyleMouseActive
        {
            get
            {
                // Always true, so the button style reacts to the mouse.
                return true;
            }
        }

        public override UIRole UIRole
        {
            get
            {
                return this.splitterOwner.SplitterButtonElementUIRole;
            }
        }
    }
}
