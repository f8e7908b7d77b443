using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// This is a custom UIElement used by the <see cref="RowSelectorUIElementBase"/> for the display and interaction
	/// of the <see cref="UltraGridBand.RowEditTemplate"/>.
	/// </summary>
	public class RowSelectorEditTemplateUIElement : ImageAndTextUIElement
	{		
		internal const int PADDING = 2;
		internal const int ICON_EXTENT = 10;

		/// <summary>
		/// Creates an instance of the RowSelectorEditTemplateUIElement.
		/// </summary>
		/// <param name="parent"></param>
		public RowSelectorEditTemplateUIElement(RowSelectorUIElementBase parent) : base (parent)
		{
		}

		#region Overrides

		private UltraGridRow Row
		{
			get
			{
				RowSelectorUIElementBase rsuie = this.parentElement as RowSelectorUIElementBase;
				return rsuie != null ? rsuie.Row : null;
			}
		}

		/// <summary>
		/// Handles drawing the custom image used for the editTemplates row selector images
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image newImage = drawParams.AppearanceData.GetImage(null);			
			if (newImage != null)
				drawParams.DrawImage(drawParams.AppearanceData.GetImage(null), drawParams.Element.Rect, false, null);
		}

		/// <summary>
		/// Called to initialize the appearance property resolution. Overridden to provide a default Image from
		/// the parent Band's RowEditTemplate.RowSelectorImage
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Check if the Image needs to be set
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image) &&
				(AppearancePropFlags.Image == (requestedProps & AppearancePropFlags.Image)) &&
				Row != null)
			{
				// Assign the custom Image to the AppearanceData
				appearance.Image = Row.Band.RowEditTemplateRowSelectorImageResolved;
				requestedProps = requestedProps ^ AppearancePropFlags.Image;
			}

			// If the ImageVAlign and ImageHAlign have not been set here or further up the appearance heirarchy, assign
			// default values. Most likely, the user will not provide an Image *and* change the Align properties.
			// If the Image is to draw aligned in the middle, the user might as well assign it in the Appearance directly.
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) &&
				(AppearancePropFlags.ImageVAlign == (requestedProps & AppearancePropFlags.ImageVAlign)))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps ^ AppearancePropFlags.ImageVAlign;
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) &&
				(AppearancePropFlags.ImageHAlign == (requestedProps & AppearancePropFlags.ImageHAlign)))
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
			}
			// Continue on to the prior object in the heirarchy.
			base.InitAppearance(ref appearance, ref requestedProps);
		}


		/// <summary>
		/// This makes the UIElement reach an appropriate UltraGridRow in the UIElementHeirarchy and cancel
		/// the <see cref="UltraGridBand.RowEditTemplate"/> if opened. This is necessary because the MouseDown
		/// does not even reach the UltraGridRow when the RowEditTemplate is opened and another revealed
		/// via <see cref="UltraGridBand.RowEditTemplateUIType"/> OverlappedReveal.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool value = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

			// Only allow left clicks with no modifier keys
			Keys modifierKeys = Control.ModifierKeys;
			if (e.Button != System.Windows.Forms.MouseButtons.Left ||
				(modifierKeys & Keys.Control) == Keys.Control ||
				(modifierKeys & Keys.Shift) == Keys.Shift ||
				(modifierKeys & Keys.Alt) == Keys.Alt)
				return value;
			
			UltraGridRow row = this.Row;
			if (row != null && row.RowEditTemplateResolved != null)
			{
				// First activate the row if it is not the active row
				if (!row.IsActiveRow)
					row.Activate();

				// Make sure the row really did become active
				if (!row.IsActiveRow)
					return value;

				// Show the RowEditTemplate
				bool shouldClose = row.ShowEditTemplate(true, TemplateDisplaySource.RowSelectorImage);

				// If the RowEditTemplate was closed, cancel this operation.
				if (shouldClose)
					return true;

				return value;
			}
			else
				return value;
		}
		#endregion
	}
}
