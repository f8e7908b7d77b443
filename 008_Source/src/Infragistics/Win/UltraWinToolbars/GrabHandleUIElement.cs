using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using System.Windows.Forms.Design;



using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the - grab handle - section of a toolbar.
	/// </summary>
	public class GrabHandleUIElement : UIElement
	{
		private UltraToolbarsDockArea	ultraToolbarsDockArea;
		private UltraToolbar	toolbar;

		internal GrabHandleUIElement(UIElement parent,
									 UltraToolbar toolbar,
			                         UltraToolbarsDockArea ultraToolbarsDockArea) : base(parent)
		{
			this.toolbar = toolbar;
			this.ultraToolbarsDockArea = ultraToolbarsDockArea;
		}
	
		#region Base Class Overrides

		/// <summary>
		/// Gets the resolved border style of this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}		
		}

		#region Cursor

		/// <summary>
		/// Return the appropriate cursor for this grab handle element.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				if (null == this.ToolbarsManager)
					return base.Cursor;

				// if toolbars are locked, the toolbar can't be dragged or is inherited,
				// or the manager is disabled outside design mode, return the base cursor.
				//
				if ((this.ToolbarsManager.LockToolbars) ||
					(!this.Toolbar.CanBeDragged) ||
					(this.Toolbar.Inherited) ||
					(!this.ToolbarsManager.Enabled && !this.ToolbarsManager.IsDesignMode))
					return base.Cursor;
					

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Cursor;
				InitAppearance(ref appData, ref flags);

				// Return resolved cursor.
				if (appData.Cursor != null)
				{
					return appData.Cursor;
				}

				return Cursors.SizeAll;
			}
		}

		#endregion // Cursor

		#region DrawForeground

		/// <summary>
		/// Overridden. Draws the foreground of this element.
		/// </summary>
		/// <param name="drawParams">A <b>UIElementDrawParams</b> structure 
		/// containing information about how to draw the element.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (null == this.ToolbarsManager)
				return;

			switch (this.Toolbar.SettingsResolved.GrabHandleStyleResolved)
			{
				case GrabHandleStyle.OfficeXP:
					this.DrawGrabHandleStyleOfficeXP(drawParams);
					break;
				case GrabHandleStyle.Office2000:
					this.DrawGrabHandleStyleOffice2000(drawParams);
					break;
				case GrabHandleStyle.Office2003:
					this.DrawGrabHandleStyleOffice2003(drawParams);
					break;
			}
		}

		#endregion // DrawForeground
		
		#region InitAppearance

		/// <summary>
		/// Overridden. Called to initialize the appearance for the element.
		/// </summary>
		/// <param name="appearance">The appearance object to initialize</param>
		/// <param name="requestedProps">The flags for the properties that are to be resolved</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{

			UltraToolbarsManager manager = this.ToolbarsManager;
			
			if (manager != null)
			{
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( manager );
				
				if (order.UseStyleBefore)
					this.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal );

				if (order.UseControlInfo)
				{
					if (IsVertical)
					{
						if (manager.HasVerticalToolbarGrabHandleAppearance)
							manager.VerticalToolbarGrabHandleAppearance.MergeData(ref appearance, ref requestedProps);
					}
					else
					{
						if (manager.HasHorizontalToolbarGrabHandleAppearance)
							manager.HorizontalToolbarGrabHandleAppearance.MergeData(ref appearance, ref requestedProps);
					}
				}
    								
				if (order.UseStyleAfter)
					this.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}

			if ((requestedProps & AppearancePropFlags.BackColor)!=0 && 
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor)!=0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = System.Drawing.SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		#endregion // InitAppearance

		#region UIRole

		/// <summary>
		/// Returns the grab handle role matching the orientation of the toolbar.
		/// </summary>
		public override UIRole UIRole 
		{ 
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null != manager )
					return StyleUtils.GetRole(manager, this.Toolbar.IsVertical ? StyleUtils.Role.ToolbarGrabHandleVertical : StyleUtils.Role.ToolbarGrabHandleHorizontal);
					
				return null;
            }           
		}

		#endregion //UIRole

		#endregion // Base Class Overrides
		
		#region Properties

		#region Toolbar

		/// <summary>
		/// Returns the UltraToolbar object that this UIElement is connected to. 
		/// </summary>
		public UltraToolbar Toolbar
		{
			get	{ return this.toolbar; }
		}

		#endregion //Toolbar

		#region ToolbarsManager

		/// <summary>
		/// Returns the toolbars manager of the toolbar.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbar.ToolbarsManager; }
		}

		#endregion //ToolbarsManager

		#region IsVertical

		private bool IsVertical
		{
			get 
			{
				if ( null == this.toolbar || null == this.ultraToolbarsDockArea )
					return false;

				return this.toolbar.IsVertical;
			}
		}

		#endregion // IsVertical

		#endregion // Properties

		#region Methods

		#region InitializeElement
		internal void InitializeElement(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
		}
		#endregion // InitializeElement

		#region DrawGrabHandleStyleOfficeXP
		private void DrawGrabHandleStyleOfficeXP(UIElementDrawParams drawParams)
		{
			Graphics graphics = drawParams.Graphics;
			
			Rectangle grabHandleRectangle = this.RectInsideBorders;
			
			Pen grabHandlePen  = drawParams.GetPen(DrawCache.PenType.Solid, SystemColors.ControlDark);

			int x = grabHandleRectangle.X;
			int y = grabHandleRectangle.Y;

			if (this.IsVertical)
			{
				x = x + 3;

				do
				{
					graphics.DrawLine(grabHandlePen, 
						new Point(x, y),
						new Point(x, y + 2));

					x = x + 2;

				} while (x <= grabHandleRectangle.Right - 5);
			}
			else
			{
				y = y + 3;

				do
				{
					graphics.DrawLine(grabHandlePen, 
						new Point(x, y),
						new Point(x + 2, y));

					y = y + 2;

				} while (y <= grabHandleRectangle.Bottom - 5);
			}
		}
		#endregion // DrawGrabHandleStyleOfficeXP

		#region DrawGrabHandleStyleOffice2000
		private void DrawGrabHandleStyleOffice2000(UIElementDrawParams drawParams)
		{
			Graphics graphics = drawParams.Graphics;
			
			Pen hilightPen = drawParams.GetPen(DrawCache.PenType.Solid,
											   System.Drawing.SystemColors.ControlDark );
			
			Pen shadowPen = drawParams.GetPen(DrawCache.PenType.Solid2,
											  System.Drawing.SystemColors.ControlLightLight );
			
			Rectangle grabHandleRectangle = this.RectInsideBorders;
			
			// left border
			// 
			graphics.DrawLine(shadowPen,
				new Point(grabHandleRectangle.Left, grabHandleRectangle.Bottom - 1),
				new Point(grabHandleRectangle.Left, grabHandleRectangle.Top));
			
			// top border
			// 
			graphics.DrawLine(shadowPen,
				new Point(grabHandleRectangle.Left, grabHandleRectangle.Top),
				new Point(grabHandleRectangle.Right - 1, grabHandleRectangle.Top));
			
			// right border
			// 
			graphics.DrawLine(hilightPen,
				new Point(grabHandleRectangle.Right - 1, grabHandleRectangle.Top),
				new Point(grabHandleRectangle.Right - 1, grabHandleRectangle.Bottom - 1));
			
			// bottom border
			// 
			graphics.DrawLine(hilightPen,
				new Point(grabHandleRectangle.Right - 1, grabHandleRectangle.Bottom - 1),
				new Point(grabHandleRectangle.Left, grabHandleRectangle.Bottom - 1));
		}
		#endregion // DrawGrabHandleStyleOffice2000
		
		#region DrawGrabHandleStyleOffice2003

		private void DrawGrabHandleStyleOffice2003(UIElementDrawParams drawParams)
		{
			Graphics graphics = drawParams.Graphics;
			Rectangle grabHandleRectangle = this.RectInsideBorders;
			
			Brush darkBrush;
			Brush lightBrush;

			if (this.ToolbarsManager.MSColors != null)
			{
				darkBrush = Utilities.CreateSolidBrush(this.ToolbarsManager.MSColors.GrabHandleDarkSquare);
			}
			else
			{
				darkBrush = Utilities.CreateSolidBrush(Office2003ColorTable.Colors.GrabHandleDarkSquare);
			}
			if (this.ToolbarsManager.MSColors != null)
			{
				lightBrush = Utilities.CreateSolidBrush(this.ToolbarsManager.MSColors.GrabHandleLightSquare);
			}
			else
			{
				lightBrush = Utilities.CreateSolidBrush(Office2003ColorTable.Colors.GrabHandleLightSquare);
			}
			int x = grabHandleRectangle.X;
			int y = grabHandleRectangle.Y;

			// There's a couple of things different on Vista for office 2003 style grab handle.
			// First, the offsets that we position the squares from the grab handle is different.
			// Second, the gap is only 1 pixel high (horiontal) and 1 pixel wide (vertical)
			//
			bool isWindowsVista = this.ToolbarsManager != null && this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista;

			if (this.IsVertical)
			{
				int offset = isWindowsVista ? -3 : 2;
				int maxWidthAdjust = isWindowsVista ? -2 : 5;
				x = x + offset;

				do
				{
					// draw light square
					graphics.FillRectangle(
						lightBrush, 
						x + 1, 
						y + 1, 
						2, 
						2);

					// draw dark square
					graphics.FillRectangle(
						darkBrush, 
						x, 
						y, 
						2, 
						2);

					x = x + 4;
				} 
					while (x <= grabHandleRectangle.Right - maxWidthAdjust);
			}
			else
			{
				int offset = isWindowsVista ? -1 : 4;
				int maxHeightAdjust = isWindowsVista ? 0 : 5;
				y = y + offset;

				do
				{
					// draw light square
					graphics.FillRectangle(
						lightBrush, 
						x + 1, 
						y + 1, 
						2, 
						2);

					// draw dark square
					graphics.FillRectangle(
						darkBrush, 
						x, 
						y, 
						2, 
						2);

					y = y + 4;
				} 
					while (y <= grabHandleRectangle.Bottom - maxHeightAdjust);
			}
			// darkBrush and lightBrush were created here and are not shared, so dispose them.
			darkBrush.Dispose();
			lightBrush.Dispose();
		}
		#endregion // DrawGrabHandleStyleOffice2003

		#endregion // Methods
	}
}
