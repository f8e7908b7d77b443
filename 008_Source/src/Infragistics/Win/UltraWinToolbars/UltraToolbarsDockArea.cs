// UltraToolbarsDockArea: the control along one side of the toolbars manager's form (or inside a floating window,
// popup menu or mini toolbar) that holds docked toolbars in rows; written from its callers.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Control that hosts the docked toolbars of an <see cref="UltraToolbarsManager"/> along one side of its form.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraToolbarsDockArea : UltraControlBase, ISupportGlass
	{
		#region Member Variables

		private UltraToolbarsManager				toolbarsManager;
		private DockedPosition						dockedPosition = DockedPosition.Top;
		private List<DockRow>						dockRows = new List<DockRow>();
		private UltraToolbarsDockAreaUIElement		mainElement;
		private bool								isPopupArea;
		private MenuAgentBase						owningMenuAgent;
		private bool								onlyShowToolbarListForTools;
		private bool								inRefreshDockAreaSize;
		private bool								ignoreNextMouseClick;
		private Region								transparentRegion;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates a dock area; its <see cref="DockedPosition"/> and <see cref="ToolbarsManager"/> are set afterwards.
		/// </summary>
		public UltraToolbarsDockArea() : this( DockStyle.Top, false )
		{
		}

		internal UltraToolbarsDockArea( DockStyle dock ) : this( dock, false )
		{
		}

		internal UltraToolbarsDockArea( DockStyle dock, bool isPopupArea )
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.TabStop = false;

			this.isPopupArea = isPopupArea;
			this.Dock = dock;
		}

		internal UltraToolbarsDockArea( DockedPosition dockedPosition ) : this( DockStyle.None, false )
		{
			this.dockedPosition = dockedPosition;
		}

		internal UltraToolbarsDockArea( MenuAgentBase owningMenuAgent ) : this( DockStyle.None, true )
		{
			this.owningMenuAgent = owningMenuAgent;
			this.toolbarsManager = owningMenuAgent.ToolbarsManager;
		}

		#endregion // Constructors

		#region Properties

		#region ToolbarsManager

		/// <summary>
		/// The toolbars manager whose toolbars the dock area holds.
		/// </summary>
		[DefaultValue( null )]
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				if ( value == this.toolbarsManager )
					return;

				if ( null != this.toolbarsManager && this.IsFormDockArea )
					this.toolbarsManager.UnregisterDockArea( this );

				this.toolbarsManager = value;
				this.mainElement = null;

				if ( null != this.toolbarsManager && this.IsFormDockArea )
					this.toolbarsManager.RegisterDockArea( this );

				this.Invalidate();
			}
		}

		#endregion // ToolbarsManager

		#region DockedPosition

		/// <summary>
		/// The side of the form the dock area is docked to.
		/// </summary>
		[DefaultValue( DockedPosition.Top )]
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				if ( value == this.dockedPosition )
					return;

				this.dockedPosition = value;

				if ( !this.isPopupArea )
				{
					switch ( value )
					{
						case DockedPosition.Top:	this.Dock = DockStyle.Top; break;
						case DockedPosition.Bottom:	this.Dock = DockStyle.Bottom; break;
						case DockedPosition.Left:	this.Dock = DockStyle.Left; break;
						case DockedPosition.Right:	this.Dock = DockStyle.Right; break;
						default:					this.Dock = DockStyle.None; break;
					}
				}

				this.DirtyChildElements();
			}
		}

		#endregion // DockedPosition

		#region DockRows

		internal List<DockRow> DockRows
		{
			get { return this.dockRows; }
		}

		#endregion // DockRows

		#region IsFormDockArea

		// True for the dock areas along the sides of the manager's form (the ones the manager hands out by position).
		private bool IsFormDockArea
		{
			get { return !this.isPopupArea && this.dockedPosition != DockedPosition.Floating; }
		}

		#endregion // IsFormDockArea

		#region IsVertical

		internal bool IsVertical
		{
			get { return this.dockedPosition == DockedPosition.Left || this.dockedPosition == DockedPosition.Right; }
		}

		#endregion // IsVertical

		#region ClientAreaRect

		/// <summary>
		/// The area of the control the toolbar rows are laid out in.
		/// </summary>
		internal Rectangle ClientAreaRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				this.AdjustClientRect( ref rect );
				return rect;
			}
		}

		#endregion // ClientAreaRect

		#region ContainsResizingArea

		/// <summary>
		/// True if the dock area lies on the edge of a form whose border the manager draws, so the border's resize area is in it.
		/// </summary>
		internal bool ContainsResizingArea
		{
			get
			{
				return null != this.toolbarsManager
					&& this.IsFormDockArea
					&& this.dockedPosition != DockedPosition.Top
					&& this.toolbarsManager.IsFormRounded
					&& this.IsOutermostDockArea;
			}
		}

		#endregion // ContainsResizingArea

		#region IsOutermostDockArea

		/// <summary>
		/// True if the dock area touches the edge of its parent on its side.
		/// </summary>
		internal bool IsOutermostDockArea
		{
			get
			{
				Control parent = this.Parent;

				if ( null == parent )
					return false;

				Rectangle client = parent.ClientRectangle;

				switch ( this.dockedPosition )
				{
					case DockedPosition.Top:	return this.Top <= client.Top;
					case DockedPosition.Bottom:	return this.Bottom >= client.Bottom;
					case DockedPosition.Left:	return this.Left <= client.Left;
					case DockedPosition.Right:	return this.Right >= client.Right;
				}

				return false;
			}
		}

		#endregion // IsOutermostDockArea

		#region IsRibbonVisibleInDockArea

		internal bool IsRibbonVisibleInDockArea
		{
			get
			{
				return this.dockedPosition == DockedPosition.Top
					&& this.IsFormDockArea
					&& null != this.toolbarsManager
					&& this.toolbarsManager.HasRibbon
					&& this.toolbarsManager.Ribbon.VisibleResolved;
			}
		}

		#endregion // IsRibbonVisibleInDockArea

		#region IsMdiParentMenuBarInDockArea

		internal bool IsMdiParentMenuBarInDockArea
		{
			get
			{
				if ( this.dockedPosition != DockedPosition.Top || !this.IsFormDockArea || null == this.toolbarsManager )
					return false;

				MdiParentMainMenuBar menuBar = this.toolbarsManager.MdiParentMainMenuBar;

				return null != menuBar && menuBar.VisibleResolved;
			}
		}

		#endregion // IsMdiParentMenuBarInDockArea

		#region DisplayDesignerButtons

		/// <summary>
		/// True if the designer buttons (new toolbar, show ribbon...) are shown in the dock area.
		/// </summary>
		internal bool DisplayDesignerButtons
		{
			get
			{
				return this.dockedPosition == DockedPosition.Top
					&& this.IsFormDockArea
					&& null != this.toolbarsManager
					&& this.toolbarsManager.IsDesignMode;
			}
		}

		#endregion // DisplayDesignerButtons

		#region OnlyShowToolbarListForTools

		internal bool OnlyShowToolbarListForTools
		{
			get { return this.onlyShowToolbarListForTools; }
			set { this.onlyShowToolbarListForTools = value; }
		}

		#endregion // OnlyShowToolbarListForTools

		#region OwningMenuAgent

		internal MenuAgentBase OwningMenuAgent
		{
			get { return this.owningMenuAgent; }
		}

		#endregion // OwningMenuAgent

		#region UIRole

		internal UIRole UIRole
		{
			get
			{
				if ( null == this.toolbarsManager )
					return null;

				StyleUtils.Role role;

				if ( this.isPopupArea )
					role = StyleUtils.Role.ToolbarDockAreaPopup;
				else
				{
					switch ( this.dockedPosition )
					{
						case DockedPosition.Top:		role = StyleUtils.Role.ToolbarDockAreaTop; break;
						case DockedPosition.Bottom:		role = StyleUtils.Role.ToolbarDockAreaBottom; break;
						case DockedPosition.Left:		role = StyleUtils.Role.ToolbarDockAreaLeft; break;
						case DockedPosition.Right:		role = StyleUtils.Role.ToolbarDockAreaRight; break;
						default:						role = StyleUtils.Role.ToolbarDockAreaFloating; break;
					}
				}

				return StyleUtils.GetRole( this.toolbarsManager, role );
			}
		}

		#endregion // UIRole

		#region MainUIElement / ControlElement

		/// <summary>
		/// The element that draws the dock area.
		/// </summary>
		internal ControlUIElementBase MainUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new UltraToolbarsDockAreaUIElement( this, this.isPopupArea );

				return this.mainElement;
			}
		}

		internal ControlUIElementBase ControlElement
		{
			get { return this.MainUIElement; }
		}

		/// <summary>
		/// Returns the element that draws the dock area.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.MainUIElement; }
		}

		#endregion // MainUIElement / ControlElement

		#endregion // Properties

		#region Methods

		#region AddToolbar

		/// <summary>
		/// Places the toolbar in the specified row and column, creating the row if it does not exist yet.
		/// </summary>
		internal void AddToolbar( UltraToolbarBase toolbar, int row, int column )
		{
			this.RemoveToolbarFromRows( toolbar );

			if ( row < 0 || row >= this.dockRows.Count )
			{
				this.dockRows.Add( new DockRow( this ) );
				row = this.dockRows.Count - 1;
			}

			List<UltraToolbarBase> rowToolbars = this.dockRows[row].Toolbars;

			if ( column < 0 || column > rowToolbars.Count )
				column = rowToolbars.Count;

			rowToolbars.Insert( column, toolbar );

			toolbar.SetDockedPosition( this.dockedPosition, true );

			this.RenumberToolbars();
			this.RefreshDockAreaSize();
		}

		#endregion // AddToolbar

		#region RemoveToolbar

		/// <summary>
		/// Takes the toolbar out of the dock area; an emptied row goes away.
		/// </summary>
		internal void RemoveToolbar( UltraToolbarBase toolbar )
		{
			if ( !this.RemoveToolbarFromRows( toolbar ) )
				return;

			this.RenumberToolbars();
			this.RefreshDockAreaSize();
		}

		private bool RemoveToolbarFromRows( UltraToolbarBase toolbar )
		{
			for ( int i = 0; i < this.dockRows.Count; i++ )
			{
				if ( this.dockRows[i].Toolbars.Remove( toolbar ) )
				{
					if ( this.dockRows[i].Toolbars.Count == 0 )
						this.dockRows.RemoveAt( i );

					return true;
				}
			}

			return false;
		}

		// Keeps the docked row and column of each toolbar equal to its place in the rows.
		private void RenumberToolbars()
		{
			for ( int i = 0; i < this.dockRows.Count; i++ )
			{
				List<UltraToolbarBase> rowToolbars = this.dockRows[i].Toolbars;

				for ( int j = 0; j < rowToolbars.Count; j++ )
				{
					rowToolbars[j].InternalSetDockedRow( i, false );
					rowToolbars[j].InternalSetDockedColumn( j, false );
				}
			}
		}

		#endregion // RemoveToolbar

		#region RefreshDockAreaSize

		/// <summary>
		/// Lays out the rows again and sizes a form dock area to the extent its ribbon, menu bar and rows need.
		/// </summary>
		internal void RefreshDockAreaSize()
		{
			if ( this.inRefreshDockAreaSize )
				return;

			this.inRefreshDockAreaSize = true;

			try
			{
				int extent = 0;

				foreach ( DockRow row in this.dockRows )
				{
					row.CalculateMetrics();

					if ( row.CachedLogicalHeight > 0 )
						extent += row.CachedLogicalHeight + row.Padding;
				}

				if ( this.IsFormDockArea && null != this.toolbarsManager )
				{
					if ( this.IsRibbonVisibleInDockArea )
						extent += this.toolbarsManager.Ribbon.Metrics.RibbonHeight;

					if ( this.dockedPosition == DockedPosition.Top
						&& this.toolbarsManager.HasNavigationToolbar
						&& this.toolbarsManager.NavigationToolbar.VisibleResolved )
						extent += this.toolbarsManager.NavigationToolbar.Height;

					if ( this.IsMdiParentMenuBarInDockArea )
						extent += this.toolbarsManager.MdiParentMainMenuBar.Height;

					if ( this.ContainsResizingArea )
						extent += this.toolbarsManager.RoundedFormBorderWidth;

					if ( this.IsVertical )
					{
						if ( this.Width != extent )
							this.Width = extent;
					}
					else if ( this.Height != extent )
						this.Height = extent;
				}

				this.DirtyChildElements();
			}
			finally
			{
				this.inRefreshDockAreaSize = false;
			}
		}

		#endregion // RefreshDockAreaSize

		#region AdjustClientRect

		/// <summary>
		/// Takes the resize border of a form whose border the manager draws out of the specified rectangle.
		/// </summary>
		internal void AdjustClientRect( ref Rectangle rect )
		{
			if ( !this.ContainsResizingArea )
				return;

			int border = this.toolbarsManager.RoundedFormBorderWidth;

			switch ( this.dockedPosition )
			{
				case DockedPosition.Left:
					rect.X += border;
					rect.Width -= border;
					break;
				case DockedPosition.Right:
					rect.Width -= border;
					break;
				case DockedPosition.Bottom:
					rect.Height -= border;
					break;
			}
		}

		#endregion // AdjustClientRect

		#region DirtyChildElements

		internal void DirtyChildElements()
		{
			if ( null != this.mainElement )
				this.mainElement.DirtyChildElements( true );

			this.Invalidate();
		}

		#endregion // DirtyChildElements

		#region MakeRoomJustClickedTool

		/// <summary>
		/// Lays the row of the tool's toolbar out again, so a tool that was bumped and has just been clicked gets its place back.
		/// </summary>
		internal void MakeRoomJustClickedTool( ToolBase tool )
		{
			if ( null == tool || !tool.OwnerIsToolbarInternal )
				return;

			UltraToolbarBase toolbar = tool.OwningToolbarInternal;

			foreach ( DockRow row in this.dockRows )
			{
				if ( row.Toolbars.Contains( toolbar ) )
				{
					toolbar.AdjustToolWidths( this.IsVertical ? this.ClientAreaRect.Height : this.ClientAreaRect.Width );
					this.RefreshDockAreaSize();
					return;
				}
			}
		}

		#endregion // MakeRoomJustClickedTool

		#region NavigateToolbar

		/// <summary>
		/// Returns the accessible object of the toolbar before or after the specified one in the dock area.
		/// </summary>
		internal AccessibleObject NavigateToolbar( UltraToolbarBase toolbar, AccessibleNavigation navdir )
		{
			List<UltraToolbarBase> toolbars = new List<UltraToolbarBase>();

			foreach ( DockRow row in this.dockRows )
			{
				foreach ( UltraToolbarBase rowToolbar in row.Toolbars )
				{
					if ( rowToolbar.VisibleResolved )
						toolbars.Add( rowToolbar );
				}
			}

			int index = toolbars.IndexOf( toolbar );

			if ( index < 0 )
				return null;

			switch ( navdir )
			{
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Right:
					index++;
					break;
				case AccessibleNavigation.Previous:
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Left:
					index--;
					break;
				case AccessibleNavigation.FirstChild:
					index = 0;
					break;
				case AccessibleNavigation.LastChild:
					index = toolbars.Count - 1;
					break;
				default:
					return null;
			}

			if ( index < 0 || index >= toolbars.Count )
				return null;

			return toolbars[index].AccessibilityObject;
		}

		#endregion // NavigateToolbar

		#region ReparentContainedControls

		/// <summary>
		/// Gives the controls of the control container tools of the dock area's toolbars to their tools (or takes them away).
		/// </summary>
		internal void ReparentContainedControls( bool visible )
		{
			foreach ( DockRow row in this.dockRows )
			{
				foreach ( UltraToolbarBase toolbar in row.Toolbars )
					this.ReparentContainedControls( toolbar, visible );
			}
		}

		internal void ReparentContainedControls( UltraToolbarBase toolbar, bool visible )
		{
			UltraToolbarsDockArea.ReparentContainedControls( (ToolsCollectionBase)toolbar.Tools, visible && toolbar.VisibleResolved, this );
		}

		internal void ReparentContainedControls( RibbonTab tab, bool visible )
		{
			if ( null == tab )
				return;

			foreach ( RibbonGroup group in tab.Groups )
				UltraToolbarsDockArea.ReparentContainedControls( (ToolsCollectionBase)group.Tools, visible && group.Visible, this );
		}

		internal static void ReparentContainedControls( ToolsCollectionBase tools, bool visible, UltraToolbarsDockArea dockArea )
		{
			if ( null == tools )
				return;

			foreach ( ToolBase tool in tools )
			{
				ToolBase underlyingTool = tool.UnderlyingTool;

				if ( null == underlyingTool || !underlyingTool.IsControlContainer )
					continue;

				tool.SetToolWithContainedControl( visible && tool.VisibleResolved, dockArea );
			}
		}

		#endregion // ReparentContainedControls

		#region ResetTransparentRegion

		/// <summary>
		/// Drops the part of the dock area that showed the glass of the form.
		/// </summary>
		internal void ResetTransparentRegion()
		{
			if ( null == this.transparentRegion )
				return;

			this.transparentRegion.Dispose();
			this.transparentRegion = null;
			this.Invalidate();
		}

		#endregion // ResetTransparentRegion

		#region ISupportGlass

		/// <summary>
		/// True while part of the dock area shows the glass of the form (the ribbon's caption area).
		/// </summary>
		bool ISupportGlass.HasTransparentRegion
		{
			get { return null != this.transparentRegion; }
		}

		/// <summary>
		/// The part of the dock area that shows the glass of the form, or null.
		/// </summary>
		Region ISupportGlass.TransparentRegion
		{
			get { return this.transparentRegion; }
		}

		/// <summary>
		/// Works out again which part shows the glass: the caption area of the ribbon at the top of the
		/// top dock area, when the manager draws the ribbon on the form's glass.
		/// </summary>
		void ISupportGlass.UpdateTransparentRegion()
		{
			UltraToolbarsManager manager = this.toolbarsManager;

			if ( null == manager || !manager.HasGlassArea || this.DockedPosition != DockedPosition.Top || !this.IsRibbonVisibleInDockArea )
			{
				this.ResetTransparentRegion();
				return;
			}

			Rectangle glassRect = new Rectangle( 0, 0, this.Width, manager.Ribbon.Metrics.CaptionAreaHeight );

			if ( null != this.transparentRegion )
				this.transparentRegion.Dispose();

			this.transparentRegion = new Region( glassRect );
			this.Invalidate();
		}

		#endregion // ISupportGlass

		#region AccessibilityNotifyClientsInternal

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			if ( this.IsDisposed || this.Disposing )
				return;

			base.AccessibilityNotifyClients( accEvent, childID );
		}

		#endregion // AccessibilityNotifyClientsInternal

		#endregion // Methods

		#region IgnoreNextMouseClick

		/// <summary>
		/// Set by an element that closed its popup on the mouse down, so the click of that press does not act again.
		/// </summary>
		internal bool IgnoreNextMouseClick
		{
			get { return this.ignoreNextMouseClick; }
			set { this.ignoreNextMouseClick = value; }
		}

		#endregion // IgnoreNextMouseClick

		#region Base Class Overrides

		/// <summary>
		/// A new press starts without a click to ignore.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			this.ignoreNextMouseClick = false;
			base.OnMouseDown( e );
		}

		/// <summary>
		/// Skips the click of a press that closed a popup.
		/// </summary>
		protected override void OnClick( EventArgs e )
		{
			if ( this.ignoreNextMouseClick )
			{
				this.ignoreNextMouseClick = false;
				return;
			}

			base.OnClick( e );
		}

		/// <summary>
		/// Lays the toolbar rows out for the new size.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );

			if ( this.dockRows.Count > 0 )
				this.RefreshDockAreaSize();
		}

		/// <summary>
		/// Tells the manager the dock area is going away.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.transparentRegion )
			{
				this.transparentRegion.Dispose();
				this.transparentRegion = null;
			}

			if ( disposing && null != this.toolbarsManager && this.IsFormDockArea )
				this.toolbarsManager.UnregisterDockArea( this );

			base.Dispose( disposing );
		}

		#endregion // Base Class Overrides
	}
}
