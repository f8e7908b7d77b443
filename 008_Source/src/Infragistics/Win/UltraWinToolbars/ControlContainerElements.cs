// Written from their callers: the elements and the menu item that show the control
// of a ControlContainerTool (on toolbars and menus) and of a torn away PopupControlContainerTool.
// ControlContainerTool sizes its instance as [image][caption][control]; the elements lay the
// same parts out and move the control (a child of the dock area, floating window or the menu's
// control container host) over the part kept for it.

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ControlContainerUIElement

	/// <summary>
	/// Shows the control of a torn away popup control container tool over the whole element.
	/// </summary>
	public class ControlContainerUIElement : UIElement
	{
		private ToolBase tool;
		private Control containedControl;

		/// <summary>
		/// Creates the element of the tool showing the control.
		/// </summary>
		public ControlContainerUIElement( UIElement parent, ToolBase tool, Control control ) : base( parent )
		{
			this.InitializeElement( tool, control );
		}

		/// <summary>
		/// Sets the tool and control the element shows.
		/// </summary>
		internal void InitializeElement( ToolBase tool, Control control )
		{
			this.tool = tool;
			this.containedControl = control;
			this.PrimaryContext = tool;
		}

		/// <summary>
		/// The tool the element shows.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}

		/// <summary>
		/// The role of the tool on toolbars.
		/// </summary>
		public override UIRole UIRole
		{
			get { return null != this.tool ? this.tool.UIRoleOnToolbars : null; }
		}

		/// <summary>
		/// Moves the control over the element.
		/// </summary>
		protected override void PositionChildElements()
		{
			ControlContainerUIElement.PositionControl( this, this.tool, this.containedControl, this.RectInsideBorders );
		}

		/// <summary>
		/// Moves the control into the control that shows the element and over the rectangle (in that
		/// control's coordinates); hides it when the rectangle is empty.
		/// </summary>
		internal static void PositionControl( UIElement element, ToolBase tool, Control control, Rectangle rect )
		{
			if ( null == control || control.IsDisposed || null == tool )
				return;

			UltraToolbarsManager manager = tool.ToolbarsManager;
			Control host = element.Control;

			if ( null == manager || null == host )
				return;

			// While customizing the tool moves its control out of sight itself.
			if ( manager.Customizing )
				return;

			if ( control.Parent != host )
			{
				UltraToolbarsDockArea dockArea = host as UltraToolbarsDockArea;

				if ( null != dockArea && tool.UnderlyingTool.IsControlContainer )
					tool.SetToolWithContainedControl( true, dockArea );
				else
					manager.ReparentControl( control, dockArea, host );
			}

			if ( rect.Width <= 0 || rect.Height <= 0 )
			{
				control.Visible = false;
				return;
			}

			if ( control.Bounds != rect )
				control.Bounds = rect;

			if ( !control.Visible && tool.VisibleResolved )
				control.Visible = true;
		}
	}

	#endregion // ControlContainerUIElement

	#region ControlContainerToolUIElement

	/// <summary>
	/// Shows a ControlContainerTool on a toolbar: its image, its caption and its control.
	/// </summary>
	public class ControlContainerToolUIElement : UIElement
	{
		private const int ImageMargin = 2;
		private const int TextGap = 2;

		private ToolBase tool;
		private Control containedControl;

		/// <summary>
		/// The element of the tool's image.
		/// </summary>
		public class ToolImageUIElement : ImageUIElement
		{
			internal ToolImageUIElement( UIElement parent, Image image ) : base( parent, image )
			{
			}
		}

		/// <summary>
		/// Creates the element of the tool.
		/// </summary>
		public ControlContainerToolUIElement( UIElement parent, ToolBase tool, Control control ) : base( parent )
		{
			this.InitializeElement( tool, control );
		}

		/// <summary>
		/// Sets the tool and control the element shows.
		/// </summary>
		internal void InitializeElement( ToolBase tool, Control control )
		{
			this.tool = tool;
			this.containedControl = control;
			this.PrimaryContext = tool;
		}

		/// <summary>
		/// The tool the element shows.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}

		/// <summary>
		/// The role of the tool on toolbars or ribbon groups.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				if ( null == this.tool )
					return null;

				return this.tool.OwnerIsRibbonGroup ? this.tool.UIRoleOnRibbonGroups : this.tool.UIRoleOnToolbars;
			}
		}

		/// <summary>
		/// The tool's appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.tool )
				this.tool.ResolveAppearance( false, ref appearance, ref requestedProps, this.tool.DrawAsActive, false );
		}

		/// <summary>
		/// Draws the selection rectangle around the tool being customized.
		/// </summary>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			UltraToolbarsManager manager = null != this.tool ? this.tool.ToolbarsManager : null;

			if ( null != manager && manager.Customizing )
				manager.DrawToolSelectionRect( this, ref drawParams, this.tool );
		}

		/// <summary>
		/// Lays out the image, the caption and the control.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			ToolBase thisTool = this.tool;

			if ( null == thisTool )
				return;

			Rectangle rect = this.RectInsideBorders;
			bool vertical = thisTool.IsVertical;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
			thisTool.ResolveAppearance( false, ref appData, ref flags, thisTool.DrawAsActive, false );

			if ( thisTool.InstanceDisplaysImage )
			{
				Image image = appData.GetImage( thisTool.ImageList );

				if ( null == image && ( vertical || !thisTool.InstanceDisplaysText ) )
					image = thisTool.DefaultImage;

				if ( null != image )
				{
					ToolImageUIElement imageElement = (ToolImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ToolImageUIElement ), true );

					if ( null == imageElement )
						imageElement = new ToolImageUIElement( this, image );
					else
						imageElement.Image = image;

					imageElement.ColorMaps = thisTool.GetColorRemapTable( appData.Image, true, false );

					Size imageSize = thisTool.ImageSizeResolved;
					Rectangle imageRect = rect;

					if ( vertical )
					{
						imageRect.Y += ImageMargin;
						imageRect.Height = imageSize.Height;
						rect.Y = imageRect.Bottom + ImageMargin;
						rect.Height = Math.Max( 0, this.RectInsideBorders.Bottom - rect.Y );
					}
					else
					{
						imageRect.X += ImageMargin;
						imageRect.Width = imageSize.Width;
						rect.X = imageRect.Right + ImageMargin;
						rect.Width = Math.Max( 0, this.RectInsideBorders.Right - rect.X );
					}

					imageElement.Rect = imageRect;
					this.ChildElements.Add( imageElement );
				}
			}

			string caption = thisTool.InstanceDisplaysText ? thisTool.CaptionResolved : null;

			if ( !string.IsNullOrEmpty( caption ) && !vertical )
			{
				TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );

				if ( null == textElement )
					textElement = new TextUIElement( this, caption );
				else
					textElement.Text = caption;

				textElement.HotkeyPrefix = thisTool.HotkeyPrefix;

				Size textSize = thisTool.MeasureString( ref appData, null, caption );
				Rectangle textRect = rect;
				textRect.Width = Math.Min( rect.Width, textSize.Width + TextGap );

				textElement.Rect = textRect;
				this.ChildElements.Add( textElement );

				rect.X = textRect.Right;
				rect.Width = Math.Max( 0, this.RectInsideBorders.Right - rect.X );
			}

			// On a vertical toolbar the tool shows as a button; the control is kept out of sight.
			if ( vertical )
				rect = Rectangle.Empty;

			ControlContainerUIElement.PositionControl( this, thisTool, this.containedControl, rect );
		}
	}

	#endregion // ControlContainerToolUIElement

	#region ControlContainerToolMenuItem

	/// <summary>
	/// The menu item of a ControlContainerTool: its text area holds the caption and the control.
	/// </summary>
	internal class ControlContainerToolMenuItem : ToolMenuItem
	{
		private Control cachedControl;

		internal ControlContainerToolMenuItem( ToolBase tool ) : base( tool )
		{
		}

		/// <summary>
		/// The control the item shows (kept until the menu is built again).
		/// </summary>
		internal Control Control
		{
			get
			{
				if ( null == this.cachedControl && null != this.Tool )
					this.cachedControl = this.Tool.Control;

				return this.cachedControl;
			}
		}

		/// <summary>
		/// Forgets the control and the size so both are taken again when the menu shows next.
		/// </summary>
		internal void ResetCache()
		{
			this.cachedControl = null;
			this.ResetCachedSize();
		}

		/// <summary>
		/// The text area is the tool's size: caption and control.
		/// </summary>
		protected internal override Size GetTextSize( ref AppearanceData appearance )
		{
			if ( null == this.Tool )
				return base.GetTextSize( ref appearance );

			return this.Tool.CalculateLogicalSizeOfToolInstance();
		}

		/// <summary>
		/// A click into the item is for the control; the menus stay open.
		/// </summary>
		internal override bool CloseAllMenusWhenClicked
		{
			get { return false; }
		}
	}

	#endregion // ControlContainerToolMenuItem

	#region ControlContainerToolMenuItemUIElement

	/// <summary>
	/// The menu element of a ControlContainerTool: the caption, with the control after it.
	/// </summary>
	public class ControlContainerToolMenuItemUIElement : PopupMenuItemUIElement
	{
		private Rectangle controlRect;

		/// <summary>
		/// Creates the element of the menu item.
		/// </summary>
		protected internal ControlContainerToolMenuItemUIElement( UIElement parent, object menuItemContext ) : base( parent, menuItemContext )
		{
		}

		/// <summary>
		/// Lays out the caption and keeps the rest of the text area for the control.
		/// </summary>
		protected override void PositionTextAreaElements( Rectangle rectText, Rectangle rectFull, UIElementsCollection oldElements )
		{
			base.PositionTextAreaElements( rectText, rectFull, oldElements );

			ControlContainerToolMenuItem item = this.MenuItem as ControlContainerToolMenuItem;
			Control control = null != item ? item.Control : null;

			if ( null == control )
			{
				this.controlRect = Rectangle.Empty;
				return;
			}

			Size size = control.Size;
			size.Width = Math.Min( size.Width, rectText.Width );
			size.Height = Math.Min( size.Height, rectFull.Height );

			this.controlRect = new Rectangle(
				rectText.Right - size.Width,
				rectFull.Top + ( rectFull.Height - size.Height ) / 2,
				size.Width,
				size.Height );
		}

		/// <summary>
		/// Moves the control into the menu's control container host over its part of the item and adds
		/// that part to the host's region (the host covers the menu and shows only the controls).
		/// </summary>
		internal void PositionContainedControl( ref Region resultRegion )
		{
			ControlContainerToolMenuItem item = this.MenuItem as ControlContainerToolMenuItem;
			PopupMenuAgent agent = this.GetContext( typeof( PopupMenuAgent ) ) as PopupMenuAgent;
			PopupMenuTool popupTool = null != agent ? agent.PopupTool as PopupMenuTool : null;

			if ( null == item || null == popupTool || null == popupTool.ControlContainerHost || null == this.Control )
				return;

			Control control = item.Control;
			UltraToolbarsDockArea host = popupTool.ControlContainerHost;

			if ( null == control || control.IsDisposed || this.controlRect.IsEmpty )
				return;

			Rectangle rect = host.RectangleToClient( this.Control.RectangleToScreen( this.controlRect ) );

			if ( control.Parent != host )
				item.Tool.SetToolWithContainedControl( true, host );

			if ( control.Parent != host )
				return;

			control.Bounds = rect;
			control.Visible = true;

			if ( null == resultRegion )
				resultRegion = new Region( rect );
			else
				resultRegion.Union( rect );
		}
	}

	#endregion // ControlContainerToolMenuItemUIElement
}
