/*
 * A status bar splitter element lets the user drag-resize or double-click to auto-size the panel
 * stored as its primary context. A drag starts only if the BeforeDragResize event is not
 * cancelled. The bar's ResizeStyle then picks how width changes: Deferred draws a preview bar and
 * adds the final delta in ApplyAdjustment, while other styles change the width live in
 * OnNewDeltaX. The lastDelta field carries progress between those live calls and is reset when
 * each drag starts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinStatusBar
{
	#region PanelSplitterUIElement

	/// <summary>
	/// A UIElement derived class used to represent a panel splitter.
	/// </summary>
	public class PanelSplitterUIElement : SplitterUIElement
	{
		/// <summary>
		/// Cumulative horizontal delta already applied to the panel during the current drag, or -1
		/// when none has been applied yet.
		/// </summary>
		private int lastDelta = -1;

		public PanelSplitterUIElement( UIElement parent, UltraStatusPanel panel )
			: base( parent, true )
		{
			if ( panel == null )
				throw new ArgumentNullException();

			// The panel is kept as PrimaryContext, which the Panel property reads back and
			// GetDescendant uses to find the matching panel element.
			this.PrimaryContext = panel;
		}

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region Panel
		
		public UltraStatusPanel Panel
		{
			get
			{
				return this.PrimaryContext as UltraStatusPanel;
			}
		}

		#endregion // Panel

		#region UltraStatusBar
		
		private UltraStatusBar UltraStatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}

		#endregion // UltraStatusBar

		#region DrawAdjustmentBarWhileSizing

		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				return this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred;
			}
		}

		#endregion // DrawAdjustmentBarWhileSizing

		#region UIRole

		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Panel, StyleUtils.Role.PanelSplitter );
			}
		}

		#endregion // UIRole

		#region Initialize

		/// <summary>
		/// Rebinds an existing element to another panel, with the same null check as the
		/// constructor.
		/// </summary>
		protected internal void Initialize( UltraStatusPanel panel )
		{
			if ( panel == null )
				throw new ArgumentNullException();

			this.PrimaryContext = panel;
		}

		#endregion // Initialize

		#region GetAdjustmentRange

		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			// The drag bar is as wide as the gap between panels.
			range.leftRightAdjustmentBar.Width = this.UltraStatusBar.InterPanelSpacing;

			PanelUIElement panelElement = this.ControlElement.GetDescendant( typeof ( PanelUIElement ), this.Panel ) as PanelUIElement;

			if ( null == panelElement )
				return;
			
			// Limits leftward drag so the panel cannot shrink below MinWidth; a 120-pixel-wide
			// panel with MinWidth 40 gives -80.
			range.maxDeltaLeft = -( panelElement.Rect.Width - this.Panel.MinWidth );
		}

		#endregion // GetAdjustmentRange

		#region ApplyAdjustment

		public override void ApplyAdjustment( Point delta )
		{
			UltraStatusBar ultraStatusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( ultraStatusBar == null || panel == null )
				return;

			// Under Immediate style the width was already changed live by OnNewDeltaX, so adding
			// delta here would count it twice.
			if ( ultraStatusBar.ResizeStyle != ResizeStyle.Immediate )
			{
				panel.Width = panel.Width + delta.X;
			}

			PanelEventArgs eventArgs = new PanelEventArgs ( panel );

			// AfterDragResize fires for every style, once the width reflects the drag.
			ultraStatusBar.FireEvent( StatusBarEventIds.AfterDragResize, eventArgs );

			// when the resize style is immediate then so the adjustment as
			// we didn't use the preview
			//
			if ( ultraStatusBar.ResizeStyle == ResizeStyle.Immediate )
				return;

			base.ApplyAdjustment( delta );
		}

		#endregion // ApplyAdjustment

		#region GetAdjustableCursor

		public override System.Windows.Forms.Cursor GetAdjustableCursor( Point point )
		{
			return Cursors.VSplit;
		}

		#endregion // GetAdjustableCursor		

		#region OnNewDeltaX

		/// <summary>
		/// The incoming delta is the total since the drag began, so only the part not yet applied
		/// is added. With deltas 5 then 8, the first call adds 5 (lastDelta is -1) and the second
		/// adds 3.
		/// </summary>
		protected override void OnNewDeltaX( int newDeltaX )
		{
			base.OnNewDeltaX( newDeltaX );

			if ( this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred )
				return;

			if ( newDeltaX == this.lastDelta )
				return;

			if ( this.lastDelta == -1 )
			{
				this.Panel.Width = this.Panel.Width + newDeltaX;
			}
			else
			{
				this.Panel.Width = this.Panel.Width + ( newDeltaX - this.lastDelta );
			}

			this.lastDelta = newDeltaX;

			// Sibling elements are dirtied and the control repainted at once so the new width
			// shows during the drag.
			this.Parent.DirtyChildElements();

			this.Control.Update();
		}

		#endregion OnNewDeltaX

		#region OnElementAdjustmentStart

		protected override void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
			// Clears the previous drag's progress so the first OnNewDeltaX call of this drag adds
			// its full delta.
			this.lastDelta = -1;

			base.OnElementAdjustmentStart( isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder );
		}

		#endregion // OnElementAdjustmentStart

		#region InitAppearance
		
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#endregion // InitAppearance

		#region DrawTheme

		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return true;
		}

		#endregion // DrawTheme

		#region OnDoubleClick

		protected override void OnDoubleClick(bool adjustableArea)
		{
			// Only a double-click on the adjustable area of an adjustable splitter auto-sizes;
			// base handling runs in every case.
			if ( adjustableArea && this.Adjustable )
			{
				UltraStatusBar ultraStatusBar = this.UltraStatusBar;
				UltraStatusPanel panel = this.Panel;

				if ( ultraStatusBar != null && panel != null )
				{
					CancelablePanelEventArgs eventArgs = new CancelablePanelEventArgs( panel );

					ultraStatusBar.FireEvent( StatusBarEventIds.BeforeAutoSizePanel, eventArgs );

					if ( !eventArgs.Cancel )
					{
						panel.Width = panel.AutoSizeWidth;

						ultraStatusBar.FireEvent( StatusBarEventIds.AfterAutoSizePanel, new PanelEventArgs ( panel ) );
					}
				}
			}

			base.OnDoubleClick(adjustableArea);
		}

		#endregion // OnDoubleClick

		#region DrawBackColor
		protected override void DrawBackColor(ref UIElementDrawParams drawParams) { }
		#endregion DrawBackColor

		#region CanStartAdjustment
		
		protected override bool CanStartAdjustment(System.Windows.Forms.MouseEventArgs e)
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( statusBar == null || panel == null )
				return false;
			
			CancelablePanelEventArgs eventArgs = new CancelablePanelEventArgs( panel );

			statusBar.FireEvent( StatusBarEventIds.BeforeDragResize, eventArgs );

			// A handler that sets Cancel stops the drag from starting.
			return ! eventArgs.Cancel;
		}

		#endregion CanStartAdjustment
	}

	#endregion // PanelSplitterUIElement
}
