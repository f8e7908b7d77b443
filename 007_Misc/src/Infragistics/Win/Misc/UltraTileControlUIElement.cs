using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Summary description for UltraTileControlUIElement.
	/// </summary>
	public class UltraTileControlUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates the main element of the tile.
		/// </summary>
		public UltraTileControlUIElement(UltraTile tile) : base(tile, tile)
		{
			this.tile = tile;
		}

		#endregion // Constructor

		#region Delegate Overrides

		#region BorderStyle

		/// <summary>
		/// Optional override to determine the border style for the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.tile.SettingsResolved.BorderStyle;
			}
		}

		#endregion	// BorderStyle

		#endregion	// Delegate Overrides

		#region Base Class Overrides

		#region InitAppearance

		/// <summary>
		/// Used to initialize the appearance of the item.
		/// </summary>
		/// <param name="appearance">The appearance object to populate with properties.</param>
		/// <param name="requestedProps">The properties requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.tile.SettingsResolved.ResolveAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called by the Positon property when the child elements need to be positioned
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldChildren = this.childElementsCollection;

			// Temporarily set it to null so the recursion detection code in the UIElement
			// can work correctly.
			//
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

			TileHeaderPosition headerPosition = this.tile.SettingsResolved.HeaderPosition;

			if (headerPosition != TileHeaderPosition.Hidden)
			{
				TileHeaderUIElement tileHeaderElement = (TileHeaderUIElement)UIElement.ExtractExistingElement(oldChildren, typeof(TileHeaderUIElement), true);
				if (null == tileHeaderElement)
					tileHeaderElement = new TileHeaderUIElement(this);

				int captionHeight = this.tile.SettingsResolved.HeaderExtent;
				Rectangle captionRect = rect;

				switch (headerPosition)
				{
					case TileHeaderPosition.Bottom:
						captionRect.Y = captionRect.Bottom - captionHeight;
						captionRect.Height = captionHeight;
						RectUtil.ChangeSize(ref rect, rect.Width, rect.Height - captionHeight);
						break;
					case TileHeaderPosition.Top:
						captionRect.Height = captionHeight;
						RectUtil.OffsetPos(ref rect, 0, captionHeight);
						RectUtil.ChangeSize(ref rect, rect.Width, rect.Height - captionHeight);
						break;
				}

				tileHeaderElement.Rect = captionRect;
				this.ChildElements.Add(tileHeaderElement);
			}
		}

		#endregion // PositionChildElements

		#endregion // Base Class Overrides

		#region Properties

		#region MainRole

		/// <summary>
		/// Returns the UltraTile's main UI Role
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return this.tile.MainRole;
			}
		}

		#endregion // MainRole

		#endregion // Properties

		#region Member Variables

		private UltraTile tile;

		#endregion // Member Variables
	}
}
