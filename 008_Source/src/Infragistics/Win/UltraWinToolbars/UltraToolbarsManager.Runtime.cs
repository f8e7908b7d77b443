// UltraToolbarsManager: the run time state (active tool, capture, edit mode, popups, tool tips, keyboard) and the
// customizing state; written from its callers.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Member Variables

		private ToolBase						activeTool;
		private IToolsCollectionOwner			toolOwnerWithCapture;
		private bool							allowToolbarCaptureRelease = true;
		private ToolBase						toolBeingEdited;
		private ToolBase						toolEnteringEditMode;
		private bool							isToolExitingEditMode;
		private bool							isInBeforeExitEditMode;
		private bool							isForceExitRequested;
		private ToolBase						toolForcedToDrawAsActive;
		private ToolBase						toolWithFocus;
		private bool							leftButtonDownOnMenuItem;
		private bool							immediateToolTipDisplayMode;
		private bool							hotkeyModeExitPendingForLeftClick;
		private bool							processingSysCommand;
		private ToolBase						toolShowingToolTip;

		private PopupManager					popupManager;
		private DropdownCloseupManager			dropdownCloseupManager;
		private ToolTip							toolTip;
		private EmbeddableEditorOwnerBase		embeddableEditorOwner;
		private EditorWithText					textEditor;
		private EditorWithCombo					comboEditor;
		private FontNameEditor					fontEditor;
		private readonly List<EmbeddableEditorBase>	hookedEditors = new List<EmbeddableEditorBase>();

		private IToolbarCustomizer				customizeDialog;
		private IToolbarCustomizer				customizeDialogBeingExited;
		private ToolBase						toolBeingCustomized;
		private ToolBase						toolBeingDragged;
		private ToolBase						toolBeingResized;
		private UltraToolbar					toolbarBeingDragged;
		private Point							toolbarDragOffset;
		private ToolBase						tearawayBeingDragged;
		private Point							tearawayDragOffset;
		private MiniToolbarDesigner				miniToolbarDesigner;
		private bool							drawInsertionPointAtFarEnd;

		private SystemMenuTool					systemMenu;
		private UltraToolbarsManager			mdiParentManager;
		private bool							hasMdiParentManagerBeenSet;
		private bool							isMergingMdiChild;
		private bool							hasBeenMergedAtLeastOnce;
		private Form							lastActiveMdiChild;

		private readonly Random					random = new Random();

		#endregion // Member Variables

		#region Active Tool

		/// <summary>
		/// The tool that is hot tracked or selected by the keyboard.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolBase ActiveTool
		{
			get { return this.activeTool; }
			set { this.InternalSetActiveTool( value, false, true ); }
		}

		/// <summary>
		/// Makes the specified tool the active one (null for none).
		/// </summary>
		/// <param name="tool">The tool to activate, or null.</param>
		/// <param name="takeFocus">True if the tool also gets the keyboard focus of the toolbars.</param>
		/// <param name="notifyTools">True if the old and new tool are told (they redraw and raise their events).</param>
		internal void InternalSetActiveTool( ToolBase tool, bool takeFocus, bool notifyTools )
		{
			this.InternalSetActiveTool( tool, takeFocus, notifyTools, false );
		}

		/// <param name="tool">The tool to activate, or null.</param>
		/// <param name="takeFocus">True if the tool also gets the keyboard focus of the toolbars.</param>
		/// <param name="notifyTools">True if the old and new tool are told (they redraw and raise their events).</param>
		/// <param name="notifyAccessibility">True if accessibility clients are told of the focus change.</param>
		internal void InternalSetActiveTool( ToolBase tool, bool takeFocus, bool notifyTools, bool notifyAccessibility )
		{
			if ( takeFocus )
				this.toolWithFocus = tool;
			else if ( null == tool )
				this.toolWithFocus = null;

			if ( tool == this.activeTool )
				return;

			ToolBase oldTool = this.activeTool;
			this.activeTool = tool;

			if ( notifyTools )
			{
				if ( null != oldTool )
				{
					oldTool.OnDeactivate();
					oldTool.OnAfterToolDeactivate( new ToolEventArgs( oldTool ) );
				}

				if ( null != tool )
				{
					tool.OnActivate();
					tool.OnAfterToolActivate( new ToolEventArgs( tool ) );
				}
			}

			if ( null == tool )
				this.HideToolTip();

			if ( notifyAccessibility )
				this.NotifyAccessibilityFocusChange();
		}

		// The tool the keyboard is on while the toolbars have the focus.
		internal ToolBase ToolWithFocus
		{
			get { return this.toolWithFocus; }
		}

		// A tool drawn as active although it is not (e.g. while its dialog is shown).
		internal ToolBase ToolForcedToDrawAsActive
		{
			get { return this.toolForcedToDrawAsActive; }
			set
			{
				if ( value == this.toolForcedToDrawAsActive )
					return;

				this.toolForcedToDrawAsActive = value;
				this.DirtyAllElements();
			}
		}

		#endregion // Active Tool

		#region Capture

		/// <summary>
		/// The toolbar or ribbon group whose tools the keyboard and mouse are working with (menu mode).
		/// </summary>
		internal IToolsCollectionOwner ToolOwnerWithCapture
		{
			get { return this.toolOwnerWithCapture; }
			set
			{
				if ( value == this.toolOwnerWithCapture )
					return;

				this.toolOwnerWithCapture = value;

				if ( null == value )
				{
					this.hotkeyModeExitPendingForLeftClick = false;

					if ( null != this.activeTool && !this.PopupManager.HasOpenPopups )
						this.InternalSetActiveTool( (ToolBase)null, false, true );
				}

				this.DirtyAllElements();
			}
		}

		internal UltraToolbarBase ToolbarWithCapture
		{
			get { return this.toolOwnerWithCapture as UltraToolbarBase; }
		}

		internal RibbonGroup RibbonGroupWithCapture
		{
			get { return this.toolOwnerWithCapture as RibbonGroup; }
		}

		// False while the capture must be kept (e.g. while a popup of the toolbar is being opened).
		internal bool AllowToolbarCaptureRelease
		{
			get { return this.allowToolbarCaptureRelease; }
			set { this.allowToolbarCaptureRelease = value; }
		}

		// Set while the left mouse button is down on a menu item, so the mouse up clicks it.
		internal bool LeftButtonDownOnMenuItem
		{
			get { return this.leftButtonDownOnMenuItem; }
			set { this.leftButtonDownOnMenuItem = value; }
		}

		// Set when the Alt key put the toolbars in menu mode; the next left click ends it.
		internal bool HotkeyModeExitPendingForLeftClick
		{
			get { return this.hotkeyModeExitPendingForLeftClick; }
			set { this.hotkeyModeExitPendingForLeftClick = value; }
		}

		/// <summary>
		/// Leaves menu mode: releases the capture and deactivates the tool.
		/// </summary>
		internal void ExitHotkeyMode()
		{
			this.hotkeyModeExitPendingForLeftClick = false;

			if ( this.AreKeyTipsShown )
				this.ribbon.KeyTipManager.HideKeyTips();

			this.ToolOwnerWithCapture = null;
			this.InternalSetActiveTool( (ToolBase)null, false, true );
		}

		#endregion // Capture

		#region Edit Mode

		/// <summary>
		/// The editor tool (text box, combo...) in edit mode, or null.
		/// </summary>
		internal ToolBase ToolBeingEdited
		{
			get { return this.toolBeingEdited; }
			set
			{
				if ( value == this.toolBeingEdited )
					return;

				ToolBase oldTool = this.toolBeingEdited;
				this.toolBeingEdited = value;

				if ( null != value )
					this.FireEvent( ToolbarEventIds.AfterToolEnterEditMode, new AfterToolEnterEditModeEventArgs( value ) );
				else if ( null != oldTool )
					this.FireEvent( ToolbarEventIds.AfterToolExitEditMode, new AfterToolExitEditModeEventArgs( oldTool ) );
			}
		}

		internal bool IsInEditMode
		{
			get { return null != this.toolBeingEdited; }
		}

		// The tool that is entering edit mode (set while it does).
		internal ToolBase ToolEnteringEditMode
		{
			get { return this.toolEnteringEditMode; }
			set { this.toolEnteringEditMode = value; }
		}

		internal bool IsToolExitingEditMode
		{
			get { return this.isToolExitingEditMode; }
			set { this.isToolExitingEditMode = value; }
		}

		internal bool IsInBeforeExitEditMode
		{
			get { return this.isInBeforeExitEditMode; }
			set { this.isInBeforeExitEditMode = value; }
		}

		// Set when the edit mode must end even if the tool's BeforeExitEditMode cancels.
		internal bool IsForceExitRequested
		{
			get { return this.isForceExitRequested; }
			set { this.isForceExitRequested = value; }
		}

		/// <summary>
		/// Ends the edit mode of the tool being edited, keeping its value; returns false if the tool kept the edit mode.
		/// </summary>
		internal bool ExitEditMode()
		{
			ToolBase tool = this.toolBeingEdited;

			if ( null == tool )
				return true;

			this.isInBeforeExitEditMode = true;

			try
			{
				tool.ExitEditMode( false, false );
			}
			finally
			{
				this.isInBeforeExitEditMode = false;
			}

			return null == this.toolBeingEdited;
		}

		/// <summary>
		/// Ends the edit mode of the tool being edited even if it would cancel.
		/// </summary>
		internal void ForceExitEditMode()
		{
			this.ForceExitEditMode( true );
		}

		/// <param name="keepChanges">True to keep the edited value, false to throw it away.</param>
		internal void ForceExitEditMode( bool keepChanges )
		{
			ToolBase tool = this.toolBeingEdited;

			if ( null == tool )
				return;

			this.isForceExitRequested = true;

			try
			{
				tool.ExitEditMode( !keepChanges, true );
			}
			finally
			{
				this.isForceExitRequested = false;
			}

			this.ToolBeingEdited = null;
		}

		/// <summary>
		/// What has to happen after a tool left edit mode: the toolbars lose the capture unless a popup is open.
		/// </summary>
		internal void PerformExitEditModeTasks()
		{
			this.ToolBeingEdited = null;

			if ( !this.PopupManager.HasOpenPopups )
				this.ToolOwnerWithCapture = null;
		}

		// While a tool is in edit mode, other tools only hot track if no popup is open.
		internal bool CanHotTrackWhileInEditMode
		{
			get { return null == this.toolBeingEdited || !this.PopupManager.HasOpenPopups; }
		}

		/// <summary>
		/// The owner the editors of the editor tools use.
		/// </summary>
		internal EmbeddableEditorOwnerBase EmbeddableEditorOwner
		{
			get
			{
				if ( null == this.embeddableEditorOwner )
					this.embeddableEditorOwner = new ToolbarsEditorOwner( this );

				return this.embeddableEditorOwner;
			}
		}

		/// <summary>
		/// The text editor the text box tools share.
		/// </summary>
		internal EditorWithText TextEditor
		{
			get
			{
				if ( null == this.textEditor )
					this.textEditor = new EditorWithText( this.EmbeddableEditorOwner );

				return this.textEditor;
			}
		}

		/// <summary>
		/// The combo editor the combo box tools share.
		/// </summary>
		internal EditorWithCombo ComboEditor
		{
			get
			{
				if ( null == this.comboEditor )
					this.comboEditor = new EditorWithCombo( this.EmbeddableEditorOwner );

				return this.comboEditor;
			}
		}

		/// <summary>
		/// The font name editor the font list tools share.
		/// </summary>
		internal FontNameEditor FontEditor
		{
			get
			{
				if ( null == this.fontEditor )
					this.fontEditor = new FontNameEditor( this.EmbeddableEditorOwner );

				return this.fontEditor;
			}
		}

		internal bool IsSharedToolEditor( EmbeddableEditorBase editor )
		{
			return null != editor && ( editor == this.textEditor || editor == this.comboEditor || editor == this.fontEditor );
		}

		/// <summary>
		/// Listens to the editor's value changes and key presses while a tool edits with it.
		/// </summary>
		internal void HookEditorEvents( EmbeddableEditorBase editor )
		{
			if ( null == editor || this.hookedEditors.Contains( editor ) )
				return;

			this.hookedEditors.Add( editor );
			editor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
		}

		internal void UnhookEditorEvents( EmbeddableEditorBase editor )
		{
			if ( null == editor || !this.hookedEditors.Remove( editor ) )
				return;

			editor.ValueChanged -= new EventHandler( this.OnEditorValueChanged );
		}

		private void OnEditorValueChanged( object sender, EventArgs e )
		{
			ToolBase tool = this.toolBeingEdited;

			if ( null != tool && tool.Editor == sender )
				tool.OnValueChanged();
		}

		// The popup got a key while a tool on it edits: the keys belong to the editor, so it takes the focus back.
		internal void ForwardKeyDownToEditor( KeyEventArgs e )
		{
			this.FocusEditorOfToolBeingEdited();
		}

		internal void ForwardKeyPressToEditor( KeyPressEventArgs e )
		{
			this.FocusEditorOfToolBeingEdited();
		}

		internal void ForwardKeyUpToEditor( KeyEventArgs e )
		{
			this.FocusEditorOfToolBeingEdited();
		}

		private void FocusEditorOfToolBeingEdited()
		{
			ToolBase tool = this.toolBeingEdited;

			if ( null == tool || null == tool.Editor || !tool.Editor.IsInEditMode || tool.Editor.Focused )
				return;

			tool.Editor.Focus();
		}

		#endregion // Edit Mode

		#region Popups

		/// <summary>
		/// Keeps track of the open popups.
		/// </summary>
		internal PopupManager PopupManager
		{
			get
			{
				if ( null == this.popupManager )
					this.popupManager = new PopupManager( this );

				return this.popupManager;
			}
		}

		/// <summary>
		/// Opens and closes popups after the menu delay.
		/// </summary>
		internal DropdownCloseupManager DropdownCloseupManager
		{
			get
			{
				if ( null == this.dropdownCloseupManager )
					this.dropdownCloseupManager = new DropdownCloseupManager( this );

				return this.dropdownCloseupManager;
			}
		}

		/// <summary>
		/// The control of the popup opened last, or null.
		/// </summary>
		internal PopupControlBase CurrentPopupControl
		{
			get { return this.PopupManager.CurrentPopupControl; }
		}

		/// <summary>
		/// The controls of the open popups.
		/// </summary>
		internal List<PopupControlBase> PopupControls
		{
			get { return this.PopupManager.PopupControls; }
		}

		/// <summary>
		/// Shows the popup menu tool with the specified key at the specified screen point.
		/// </summary>
		public void ShowPopup( string key, Point screenPoint, Control sourceControl, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner )
		{
			this.ShowPopup( key, screenPoint, sourceControl, exclusionRect, dropdownPosition, owner, this.RightAlignedMenusResolved );
		}

		/// <summary>
		/// Shows the popup menu tool with the specified key at the specified screen point.
		/// </summary>
		public void ShowPopup( string key, Point screenPoint, Control sourceControl, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner, bool alignRight )
		{
			PopupToolBase popupTool = this.tools.Exists( key ) ? this.tools[key] as PopupToolBase : null;

			if ( null == popupTool )
				throw new ArgumentException( SR.GetString( "LE_ShowPopup_NotAPopupTool", key ), "key" );

			this.ShowPopupHelper( popupTool, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, alignRight, false );
		}

		internal void ShowPopupHelper( PopupToolBase popupTool, Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control sourceControl, Control owner )
		{
			this.ShowPopupHelper( popupTool, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, this.RightAlignedMenusResolved, false );
		}

		/// <summary>
		/// Drops the popup tool down as a context menu at the specified screen point.
		/// </summary>
		internal void ShowPopupHelper( PopupToolBase popupTool, Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition,
			Control sourceControl, Control owner, bool alignRight, bool showMiniToolbar )
		{
			if ( null == popupTool )
				throw new ArgumentNullException( "popupTool" );

			PopupToolBase rootTool = popupTool.SharedProps.RootTool as PopupToolBase;

			if ( null == rootTool )
				rootTool = popupTool;

			Control owningControl = owner;

			if ( null == owningControl )
				owningControl = null != sourceControl ? sourceControl : this.dockWithinContainer;

			if ( null == owningControl )
				throw new InvalidOperationException( SR.GetString( "LE_ShowPopup_NoOwningControl" ) );

			if ( this.IsInEditMode )
				this.ExitEditMode();

			rootTool.DropDown( owningControl, screenPoint, exclusionRect, dropdownPosition, false, false, alignRight, true, sourceControl,
				SplitMonitorAction.None, showMiniToolbar );
		}

		/// <summary>
		/// Shows the list of toolbars (to show or hide them) at the specified screen point.
		/// </summary>
		internal void ShowToolbarListPopup( Point screenPoint )
		{
			this.ShowToolbarListPopup( screenPoint, null, this.dockWithinContainer );
		}

		/// <param name="screenPoint">Where the list drops down.</param>
		/// <param name="tool">The tool the list was asked for from (its popup stays open), or null.</param>
		/// <param name="owner">The control the list drops down from.</param>
		internal void ShowToolbarListPopup( Point screenPoint, ToolBase tool, Control owner )
		{
			if ( null == owner )
				return;

			if ( null == tool )
				this.PopupManager.CloseAllPopups( true );

			if ( null == this.toolbarListMenuAgent )
				this.toolbarListMenuAgent = new ToolbarListMenuAgent( this );

			ToolbarListMenuAgent agent = this.toolbarListMenuAgent;

			agent.MenuItems.Clear();

			foreach ( UltraToolbar toolbar in this.toolbars )
			{
				if ( !toolbar.IsMainMenuBar && toolbar.ShowInToolbarList )
					agent.MenuItems.Add( new ToolbarListMenuItem( toolbar ) );
			}

			agent.DropDown( owner, screenPoint, Rectangle.Empty, DropDownPosition.BelowExclusionRect, false, true, this.RightAlignedMenusResolved, true );
		}

		private ToolbarListMenuAgent toolbarListMenuAgent;

		internal bool IsToolbarListMenuAgentOpen
		{
			get { return null != this.toolbarListMenuAgent && this.toolbarListMenuAgent.IsOpen; }
		}

		// A number in [min, max) for the random menu animation.
		internal int GetNextRandomNumber( int min, int max )
		{
			return this.random.Next( min, max );
		}

		#endregion // Popups

		#region Tool Tips

		/// <summary>
		/// The tool tip window of the tools.
		/// </summary>
		internal ToolTip ToolTip
		{
			get
			{
				if ( null == this.toolTip )
					this.toolTip = new ToolTip( this.dockWithinContainer );

				return this.toolTip;
			}
		}

		// True while moving from one tool to the next shows the tool tips at once.
		internal bool ImmediateToolTipDisplayMode
		{
			get { return this.immediateToolTipDisplayMode; }
			set { this.immediateToolTipDisplayMode = value; }
		}

		/// <summary>
		/// Shows the tool tip of the tool below its element.
		/// </summary>
		internal void DisplayToolTip( ToolBase tool )
		{
			if ( null == tool || !this.showToolTips )
				return;

			string text = tool.ToolTipTextResolved;

			if ( null == text || text.Length == 0 )
				return;

			UIElement element = tool.UIElement;
			Rectangle exclusionRect = Rectangle.Empty;

			if ( null != element && null != element.Control )
				exclusionRect = element.Control.RectangleToScreen( element.Rect );

			this.toolShowingToolTip = tool;
			this.DisplayToolTipHelper( text, tool.SharedProps.ToolTipTitle, null, null, true, exclusionRect, Point.Empty );
		}

		/// <summary>
		/// Shows the text as a tool tip at the mouse.
		/// </summary>
		internal void DisplayToolTip( string text )
		{
			this.DisplayToolTipHelper( text, null, null, null, true, Rectangle.Empty, Point.Empty );
		}

		/// <summary>
		/// Shows a tool tip with the specified text and title below the exclusion rectangle (or the mouse when it is empty).
		/// </summary>
		internal void DisplayToolTipHelper( string text, string title, string formattedText, string footer, bool displayImmediately,
			Rectangle exclusionRect, Point location )
		{
			if ( !this.showToolTips )
				return;

			if ( ( null == text || text.Length == 0 ) && ( null == formattedText || formattedText.Length == 0 ) )
				return;

			this.InitializeToolTip( text, title, displayImmediately );

			Point point = location;

			if ( point == Point.Empty )
				point = exclusionRect.IsEmpty ? Cursor.Position + new Size( 0, Cursor.Current != null ? Cursor.Current.Size.Height / 2 : 16 ) : new Point( exclusionRect.Left, exclusionRect.Bottom + 2 );

			Size size = this.ToolTip.CalcRequiredSize();

			this.ToolTip.Show( new Rectangle( point, size ) );
		}

		/// <summary>
		/// Sets the text, title and look of the tool tip window.
		/// </summary>
		internal void InitializeToolTip( string text, string title, bool displayImmediately )
		{
			ToolTip tip = this.ToolTip;

			tip.ToolTipText = text;
			tip.ToolTipTitle = title;
			tip.DisplayStyle = this.toolTipDisplayStyle;
			tip.InitialDelay = displayImmediately || this.immediateToolTipDisplayMode ? 0 : SystemInformation.MouseHoverTime;
		}

		/// <summary>
		/// Hides the tool tip.
		/// </summary>
		internal void HideToolTip()
		{
			this.toolShowingToolTip = null;

			if ( null != this.toolTip && this.toolTip.IsVisible )
				this.toolTip.Hide();
		}

		/// <summary>
		/// Hides the tool tip if it is the specified tool's.
		/// </summary>
		internal void HideToolTip( ToolBase tool )
		{
			if ( tool == this.toolShowingToolTip || null == this.toolShowingToolTip )
				this.HideToolTip();
		}

		#endregion // Tool Tips

		#region Keyboard

		/// <summary>
		/// Escape: closes the innermost popup, or leaves menu mode when none is open.
		/// </summary>
		/// <param name="exitMenuMode">True if menu mode ends even while popups remain open.</param>
		internal bool ProcessEscapeKey( bool exitMenuMode )
		{
			return this.ProcessEscapeKey( exitMenuMode, true );
		}

		/// <param name="exitMenuMode">True if menu mode ends even while popups remain open.</param>
		/// <param name="closeInnermostPopup">True if the innermost open popup closes.</param>
		internal bool ProcessEscapeKey( bool exitMenuMode, bool closeInnermostPopup )
		{
			if ( this.IsInEditMode )
			{
				this.ForceExitEditMode( false );
				return true;
			}

			if ( closeInnermostPopup && this.PopupManager.CloseInnermostPopup() )
			{
				if ( exitMenuMode )
					this.ExitHotkeyMode();

				return true;
			}

			if ( null != this.toolOwnerWithCapture || null != this.activeTool )
			{
				this.ExitHotkeyMode();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Moves the active tool with an arrow, tab, home or end key.
		/// </summary>
		internal bool ProcessNavigationKey( Keys keyData, bool wrapAround )
		{
			return this.ProcessNavigationKey( keyData, wrapAround, false );
		}

		/// <param name="keyData">The key pressed.</param>
		/// <param name="wrapAround">True if moving past the last tool goes to the first.</param>
		/// <param name="recentlyUsedToolsOnly">True to skip tools a menu hides because they were not used recently.</param>
		internal bool ProcessNavigationKey( Keys keyData, bool wrapAround, bool recentlyUsedToolsOnly )
		{
			UltraToolbarBase toolbar = this.ToolbarWithCapture;

			if ( null == toolbar )
				return false;

			ToolsCollection tools = toolbar.Tools;
			ToolBase current = this.activeTool;
			ToolBase next = null;
			bool vertical = toolbar.IsVertical;

			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Right:
					next = vertical ? null : tools.GetNextTool( current, true, true, recentlyUsedToolsOnly, wrapAround );
					break;
				case Keys.Down:
					next = vertical ? tools.GetNextTool( current, true, true, recentlyUsedToolsOnly, wrapAround ) : null;
					break;
				case Keys.Tab:
					next = ( keyData & Keys.Shift ) == Keys.Shift
						? tools.GetPreviousTool( current, true, true, recentlyUsedToolsOnly, wrapAround )
						: tools.GetNextTool( current, true, true, recentlyUsedToolsOnly, wrapAround );
					break;
				case Keys.Left:
					next = vertical ? null : tools.GetPreviousTool( current, true, true, recentlyUsedToolsOnly, wrapAround );
					break;
				case Keys.Up:
					next = vertical ? tools.GetPreviousTool( current, true, true, recentlyUsedToolsOnly, wrapAround ) : null;
					break;
				case Keys.Home:
					next = tools.GetNextTool( null, true, true, recentlyUsedToolsOnly, false );
					break;
				case Keys.End:
					next = tools.GetPreviousTool( null, true, true, recentlyUsedToolsOnly, false );
					break;
				default:
					return false;
			}

			if ( null == next )
				return false;

			this.InternalSetActiveTool( next, true, true, true );
			return true;
		}

		/// <summary>
		/// Ctrl+Tab: moves the toolbar capture to the next visible toolbar.
		/// </summary>
		internal bool ProcessCtrlTabNavigation()
		{
			List<UltraToolbar> visible = new List<UltraToolbar>();

			foreach ( UltraToolbar toolbar in this.toolbars )
			{
				if ( toolbar.VisibleResolved )
					visible.Add( toolbar );
			}

			if ( visible.Count == 0 )
				return false;

			int index = visible.IndexOf( this.ToolbarWithCapture as UltraToolbar );
			UltraToolbar next = visible[( index + 1 ) % visible.Count];

			this.ToolOwnerWithCapture = next;

			ToolBase first = next.Tools.GetNextTool( null, true, true, false, false );

			if ( null != first )
				this.InternalSetActiveTool( first, true, true, true );

			return true;
		}

		/// <summary>
		/// Activates the tool whose caption has the mnemonic among the visible toolbars; returns true if one did.
		/// </summary>
		internal bool ProcessMnemonic( char charCode )
		{
			List<IProcessMnemonic> matching = new List<IProcessMnemonic>();

			UltraToolbarBase captureToolbar = this.ToolbarWithCapture;

			if ( null != captureToolbar )
				captureToolbar.GetToolsThatMatchMnemonic( charCode, matching );
			else
			{
				foreach ( UltraToolbar toolbar in this.toolbars )
				{
					if ( toolbar.VisibleResolved )
						toolbar.GetToolsThatMatchMnemonic( charCode, matching );
				}
			}

			return this.ProcessMnemonicForTools( matching, matching.Count );
		}

		/// <summary>
		/// One match activates (performs) the item; several move the activation to the next of them.
		/// </summary>
		internal bool ProcessMnemonicForTools( IList matchingItems, int count )
		{
			if ( null == matchingItems || count == 0 )
				return false;

			if ( count == 1 )
				return ( (IProcessMnemonic)matchingItems[0] ).ProcessMnemonic();

			int activeIndex = -1;

			for ( int i = 0; i < count; i++ )
			{
				if ( ( (IProcessMnemonic)matchingItems[i] ).IsActive )
				{
					activeIndex = i;
					break;
				}
			}

			return ( (IProcessMnemonic)matchingItems[( activeIndex + 1 ) % count] ).Activate();
		}

		/// <summary>
		/// True while the key tips of the ribbon are shown.
		/// </summary>
		internal bool AreKeyTipsShown
		{
			get { return null != this.ribbon && this.ribbon.KeyTipManager.IsActive; }
		}

		#endregion // Keyboard

		#region Accessibility

		/// <summary>
		/// Tells accessibility clients that the focus moved to the active tool.
		/// </summary>
		internal void NotifyAccessibilityFocusChange()
		{
			ToolBase tool = this.activeTool;

			if ( null == tool )
				return;

			// the child id of the tool is its index among the tools of its owner
			int childId = null != tool.ParentCollection ? tool.ParentCollection.IndexOf( tool ) : -1;

			if ( tool.OwnerIsToolbarInternal )
				tool.OwningToolbarInternal.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, childId );
			else
			{
				PopupControlBase popup = this.CurrentPopupControl;

				if ( null != popup )
					popup.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, childId );
			}
		}

		/// <summary>
		/// The accessible object of the active tool, or null.
		/// </summary>
		internal AccessibleObject GetFocusedAccessibleObject()
		{
			return null != this.activeTool ? this.activeTool.AccessibilityObject : null;
		}

		/// <summary>
		/// The accessible object of the active tool if it is selected (hot tracked or pressed), or null.
		/// </summary>
		internal AccessibleObject GetSelectedAccessibleObject()
		{
			return null != this.activeTool && null != this.toolOwnerWithCapture ? this.activeTool.AccessibilityObject : null;
		}

		/// <summary>
		/// Creates the accessible object of a tool, toolbar, ribbon, application menu part or application menu control; for
		/// the parts of the ribbon and its groups the context is an array of the part (RibbonAccessibleObjectContext),
		/// the ribbon or group and, for buttons, the button.
		/// </summary>
		protected internal virtual AccessibleObject CreateAccessibilityInstance( object context )
		{
			// A tool makes its own (a button, a menu, an editor each describe themselves differently).
			ToolBase tool = context as ToolBase;

			if ( null != tool )
				return tool.CreateAccessibilityInstance();

			object[] args = context as object[];

			if ( null != args )
				return UltraToolbarsManager.CreateRibbonPartAccessibleObject( args ).AccessibleObject;

			if ( context is ApplicationMenuFooterToolbar )
				return new ApplicationMenuFooterToolbar.ApplicationMenuFooterToolbarAccessibleObject( (ApplicationMenuFooterToolbar)context ).AccessibleObject;

			if ( context is QuickAccessToolbar )
				return new QuickAccessToolbar.QuickAccessToolbarAccessibleObject( (QuickAccessToolbar)context ).AccessibleObject;

			if ( context is RibbonTabItemToolbar )
				return new RibbonTabItemToolbar.RibbonTabItemToolbarAccessibleObject( (RibbonTabItemToolbar)context ).AccessibleObject;

			if ( context is MiniToolbar )
				return new MiniToolbar.MiniToolbarAccessibleObject( (MiniToolbar)context ).AccessibleObject;

			if ( context is UltraToolbarBase )
				return new UltraToolbarBase.ToolbarAccessibleObject( (UltraToolbarBase)context ).AccessibleObject;

			if ( context is ApplicationMenuLeftArea )
				return new ApplicationMenuLeftArea.ApplicationMenuLeftAreaAccessibleObject( (ApplicationMenuLeftArea)context ).AccessibleObject;

			if ( context is ApplicationMenuRightArea )
				return new ApplicationMenuRightArea.ApplicationMenuRightAreaAccessibleObject( (ApplicationMenuRightArea)context ).AccessibleObject;

			if ( context is ApplicationMenuControl )
				return new ApplicationMenuControl.ApplicationMenuControlAccessibleObject( (ApplicationMenuControl)context );

			if ( context is Ribbon )
				return new Ribbon.RibbonAccessibleObject( (Ribbon)context ).AccessibleObject;

			throw new ArgumentException( SR.GetString( "LE_NoAccessibleObjectForContext" ), "context" );
		}

		private static AccessibleObjectWrapper CreateRibbonPartAccessibleObject( object[] args )
		{
			Ribbon.RibbonAccessibleObjectContext part = (Ribbon.RibbonAccessibleObjectContext)args[0];

			switch ( part )
			{
				case Ribbon.RibbonAccessibleObjectContext.RibbonGroup:
					return new RibbonGroup.RibbonGroupAccessibleObject( (RibbonGroup)args[1] );
				case Ribbon.RibbonAccessibleObjectContext.RibbonGroupButton:
					return new RibbonGroup.RibbonGroupButtonAccessibleObject( (RibbonGroup)args[1] );
				case Ribbon.RibbonAccessibleObjectContext.DialogBoxLauncher:
					return new RibbonGroup.DialogBoxLauncherAccessibleObject( (RibbonGroup)args[1] );
			}

			Ribbon ribbon = (Ribbon)args[1];

			switch ( part )
			{
				case Ribbon.RibbonAccessibleObjectContext.CaptionArea:
					return new Ribbon.RibbonCaptionAreaAccessibleObject( ribbon );
				case Ribbon.RibbonAccessibleObjectContext.CaptionButton:
					return new Ribbon.RibbonCaptionButtonAccessibleObject( ribbon, (int)args[2] );
				case Ribbon.RibbonAccessibleObjectContext.TabItemArea:
					return new Ribbon.RibbonTabItemAreaAccessibleObject( ribbon );
				case Ribbon.RibbonAccessibleObjectContext.GroupArea:
					return new Ribbon.RibbonGroupAreaAccessibleObject( ribbon );
				case Ribbon.RibbonAccessibleObjectContext.TabItemAreaPagerButton:
					return new Ribbon.RibbonTabPagerButtonAccessibleObject( ribbon, (ScrollButton)args[2] );
				case Ribbon.RibbonAccessibleObjectContext.GroupAreaPagerButton:
					return new Ribbon.RibbonGroupAreaPagerButtonAccessibleObject( ribbon, (ScrollButton)args[2] );
			}

			return new Ribbon.RibbonAccessibleObject( ribbon );
		}

		#endregion // Accessibility

		#region Customizing

		/// <summary>
		/// True while a customizer (the customize dialog or a designer) is customizing the toolbars.
		/// </summary>
		[Browsable( false )]
		public bool Customizing
		{
			get { return null != this.customizeDialog; }
		}

		/// <summary>
		/// The customizer customizing the toolbars, or null.
		/// </summary>
		internal IToolbarCustomizer CustomizeDialog
		{
			get { return this.customizeDialog; }
		}

		// The customizer whose customize mode is ending (set while it ends).
		internal IToolbarCustomizer CustomizeDialogBeingExited
		{
			get { return this.customizeDialogBeingExited; }
		}

		/// <summary>
		/// Shows the customize dialog.
		/// </summary>
		public void Customize()
		{
			if ( this.Customizing || !this.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowCustomizeDialog ) )
				return;

			BeforeDisplayCustomizeDialogEventArgs e = new BeforeDisplayCustomizeDialogEventArgs( null );

			if ( !this.FireEvent( ToolbarEventIds.BeforeDisplayCustomizeDialog, e ) )
				return;

			using ( CustomizeDialogEx dialog = new CustomizeDialogEx( this, this.IsDesignMode ) )
			{
				this.EnterCustomizeMode( dialog );

				try
				{
					dialog.ShowDialog( this.FindContainer() );
				}
				finally
				{
					this.ExitCustomizeMode( dialog );
				}
			}
		}

		/// <summary>
		/// Starts customize mode with the specified customizer.
		/// </summary>
		internal void EnterCustomizeMode( IToolbarCustomizer customizer )
		{
			if ( null == customizer || customizer == this.customizeDialog )
				return;

			if ( null != this.customizeDialog )
				this.ExitCustomizeMode( this.customizeDialog );

			this.PopupManager.CloseAllPopups( true );
			this.ForceExitEditMode( true );

			this.customizeDialog = customizer;

			foreach ( UltraToolbar toolbar in this.toolbars )
				toolbar.OnCustomizeModeBegin();

			foreach ( ToolBase tool in this.tools.All )
				tool.OnCustomizeModeBegin();

			customizer.OnEnterCustomizeMode( this );
			this.BumpToolLayoutVersion();
		}

		/// <summary>
		/// Ends customize mode if the specified customizer is the one customizing.
		/// </summary>
		internal void ExitCustomizeMode( IToolbarCustomizer customizer )
		{
			if ( null == customizer || customizer != this.customizeDialog )
				return;

			this.customizeDialogBeingExited = customizer;

			try
			{
				this.ToolBeingCustomized = null;
				this.toolBeingDragged = null;
				this.toolBeingResized = null;

				customizer.OnExitCustomizeMode();

				foreach ( UltraToolbar toolbar in this.toolbars )
					toolbar.OnCustomizeModeEnd();

				foreach ( ToolBase tool in this.tools.All )
					tool.OnCustomizeModeEnd();
			}
			finally
			{
				this.customizeDialog = null;
				this.customizeDialogBeingExited = null;
			}

			this.BumpToolLayoutVersion();
		}

		/// <summary>
		/// The tool selected for customizing (drawn with the selection rectangle).
		/// </summary>
		internal ToolBase ToolBeingCustomized
		{
			get { return this.toolBeingCustomized; }
			set
			{
				if ( value == this.toolBeingCustomized )
					return;

				this.toolBeingCustomized = value;
				this.DirtyAllElements();
			}
		}

		internal bool CustomizingTool( ToolBase tool )
		{
			return this.Customizing && null != tool && null != this.toolBeingCustomized
				&& ( tool == this.toolBeingCustomized || tool.UnderlyingTool == this.toolBeingCustomized );
		}

		// True if the customizer may change the ribbon (it may at design time, or when the ribbon is not in use).
		internal bool CanCustomizerAffectRibbon
		{
			get { return this.IsDesignMode || !this.HasRibbon || !this.ribbon.Visible; }
		}

		// The mini toolbar designer window while it is open.
		internal MiniToolbarDesigner MiniToolbarDesigner
		{
			get { return this.miniToolbarDesigner; }
			set { this.miniToolbarDesigner = value; }
		}

		/// <summary>
		/// Selects the manager in the designer, so its properties show.
		/// </summary>
		internal void EnsureComponentIsSelectedInDesigner()
		{
			ISelectionService selection = this.InternalGetService( typeof( ISelectionService ) ) as ISelectionService;

			if ( null != selection && !selection.GetComponentSelected( this ) )
				selection.SetSelectedComponents( new object[] { this } );
		}

		#endregion // Customizing

		#region Dragging

		internal ToolBase ToolBeingDragged
		{
			get { return this.toolBeingDragged; }
		}

		internal UltraToolbar ToolbarBeingDragged
		{
			get { return this.toolbarBeingDragged; }
		}

		internal ToolBase ToolBeingResized
		{
			get { return this.toolBeingResized; }
		}

		/// <summary>
		/// The floating window of the toolbar being dragged, or null.
		/// </summary>
		internal FloatingToolbarWindowBase FloatingWindowBeingDragged
		{
			get { return this.GetFloatingWindow( this.toolbarBeingDragged ); }
		}

		internal bool IsToolbarBeingDragged()
		{
			return null != this.toolbarBeingDragged;
		}

		internal bool IsToolbarBeingDragged( UltraToolbarBase toolbar )
		{
			return null != toolbar && toolbar == this.toolbarBeingDragged;
		}

		internal bool IsToolBeingDragged()
		{
			return null != this.toolBeingDragged;
		}

		internal bool IsTearawayBeingDragged()
		{
			return null != this.tearawayBeingDragged;
		}

		internal bool IsTearawayBeingDragged( ToolBase tearawayTool )
		{
			return null != tearawayTool && tearawayTool == this.tearawayBeingDragged;
		}

		/// <summary>
		/// Starts dragging the toolbar; offset is where the mouse grabbed it, relative to its top left.
		/// </summary>
		internal void OnDragToolbarBegin( UltraToolbar toolbar, Point offset )
		{
			if ( null == toolbar || this.lockToolbars && !this.Customizing )
				return;

			this.PopupManager.CloseAllPopups( true );
			this.toolbarBeingDragged = toolbar;
			this.toolbarDragOffset = offset;
		}

		/// <summary>
		/// Moves the dragged toolbar to the mouse: into the dock area under it, or floating.
		/// </summary>
		internal void OnDragToolbarMove()
		{
			UltraToolbar toolbar = this.toolbarBeingDragged;

			if ( null == toolbar )
				return;

			Point mouse = Control.MousePosition;

			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
			{
				if ( !dockArea.Visible || !dockArea.IsHandleCreated || !this.CanDockToolbar( toolbar, dockArea.DockedPosition ) )
					continue;

				Rectangle bounds = dockArea.RectangleToScreen( dockArea.ClientRectangle );
				bounds.Inflate( dockArea.IsVertical ? 8 : 0, dockArea.IsVertical ? 0 : 8 );

				if ( !bounds.Contains( mouse ) )
					continue;

				Point client = dockArea.PointToClient( mouse );
				int row = this.GetDockRowAt( dockArea, client );

				if ( toolbar.DockedPosition != dockArea.DockedPosition || toolbar.DockedRow != row )
					this.RepositionToolbar( toolbar, dockArea.DockedPosition, row, int.MaxValue, false, true );

				return;
			}

			if ( !toolbar.SettingsResolved.AllowFloatingResolved )
				return;

			Point location = new Point( mouse.X - this.toolbarDragOffset.X, mouse.Y - this.toolbarDragOffset.Y );

			toolbar.InternalSetFloatingLocation( location );

			if ( toolbar.DockedPosition != DockedPosition.Floating )
				this.RepositionToolbar( toolbar, DockedPosition.Floating, 0, 0, true, true );
			else
			{
				FloatingToolbarWindowBase window = this.GetFloatingWindow( toolbar );

				if ( null != window )
					window.Location = location;
			}
		}

		private bool CanDockToolbar( UltraToolbar toolbar, DockedPosition position )
		{
			switch ( position )
			{
				case DockedPosition.Top:	return toolbar.SettingsResolved.AllowDockTopResolved;
				case DockedPosition.Bottom:	return toolbar.SettingsResolved.AllowDockBottomResolved;
				case DockedPosition.Left:	return toolbar.SettingsResolved.AllowDockLeftResolved;
				case DockedPosition.Right:	return toolbar.SettingsResolved.AllowDockRightResolved;
			}

			return false;
		}

		// The index of the row at the client point; the row count (a new row) past the last one.
		private int GetDockRowAt( UltraToolbarsDockArea dockArea, Point client )
		{
			int offset = dockArea.IsVertical ? client.X : client.Y;

			if ( dockArea.DockedPosition == DockedPosition.Bottom )
				offset = dockArea.Height - offset;
			else if ( dockArea.DockedPosition == DockedPosition.Right )
				offset = dockArea.Width - offset;

			int extent = 0;

			for ( int i = 0; i < dockArea.DockRows.Count; i++ )
			{
				extent += dockArea.DockRows[i].CachedLogicalHeight + dockArea.DockRows[i].Padding;

				if ( offset < extent )
					return i;
			}

			return dockArea.DockRows.Count;
		}

		/// <summary>
		/// Ends dragging the toolbar where it is.
		/// </summary>
		internal void OnDragToolbarEnd()
		{
			UltraToolbar toolbar = this.toolbarBeingDragged;

			this.toolbarBeingDragged = null;

			if ( null != toolbar )
				this.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Docked ) );
		}

		/// <summary>
		/// Starts dragging the tool while customizing.
		/// </summary>
		internal void OnDragToolBegin( ToolBase tool )
		{
			this.toolBeingDragged = tool;

			if ( null != this.customizeDialog )
				this.customizeDialog.DragItemStart( DragItemType.Tool );
		}

		/// <summary>
		/// Ends dragging the tool; the customizer inserts it where the insertion point was drawn.
		/// </summary>
		internal void OnDragToolEnd()
		{
			ToolBase tool = this.toolBeingDragged;

			this.toolBeingDragged = null;
			this.DirtyAllElements();

			if ( null != this.customizeDialog )
				this.customizeDialog.DragItemEnd( DragItemType.Tool );

			if ( null != tool )
				this.FireEvent( ToolbarEventIds.AfterToolDrag, new AfterToolDragEventArgs( tool, ToolDragAction.Moved ) );
		}

		/// <summary>
		/// Cancels dragging the tool.
		/// </summary>
		internal void DragToolCancelled()
		{
			this.toolBeingDragged = null;
			this.DirtyAllElements();

			if ( null != this.customizeDialog )
				this.customizeDialog.DragItemEnd( DragItemType.Tool );
		}

		/// <summary>
		/// Starts dragging the tearaway strip of a popup: the popup becomes a floating toolbar at the mouse.
		/// </summary>
		internal void OnDragTearawayBegin( ToolBase tearawayTool, Point mouseLocation, Rectangle tearawayBounds )
		{
			this.tearawayBeingDragged = tearawayTool;
			this.tearawayDragOffset = new Point( mouseLocation.X - tearawayBounds.X, mouseLocation.Y - tearawayBounds.Y );
		}

		internal void OnDragTearawayMove()
		{
			if ( null == this.tearawayBeingDragged )
				return;

			this.PopupManager.CloseAllPopups( false );
		}

		/// <summary>
		/// Ends dragging the tearaway strip: the popup's tools are shown on a floating toolbar where the mouse is.
		/// </summary>
		internal void OnDragTearawayEnd()
		{
			TearawayToolBase tearaway = this.tearawayBeingDragged as TearawayToolBase;

			this.tearawayBeingDragged = null;

			if ( null == tearaway )
				return;

			Point mouse = Control.MousePosition;
			UltraToolbar toolbar = tearaway.TearawayToolbar;

			toolbar.InternalSetFloatingLocation( new Point( mouse.X - this.tearawayDragOffset.X, mouse.Y - this.tearawayDragOffset.Y ) );

			if ( toolbar.DockedPosition != DockedPosition.Floating )
				toolbar.SetDockedPosition( DockedPosition.Floating, true );

			toolbar.Visible = true;
			this.AddToolbarToDockArea( toolbar );
		}

		/// <summary>
		/// Ends resizing a tool while customizing.
		/// </summary>
		internal void OnResizeToolEnd()
		{
			this.toolBeingResized = null;
			this.BumpToolLayoutVersion();
		}

		/// <summary>
		/// Draws the outline of the tool being resized.
		/// </summary>
		internal void OnDrawToolResizeRect( Control control, ref UIElementDrawParams drawParams )
		{
			ToolBase tool = this.toolBeingResized;

			if ( null == tool )
				return;

			UIElement element = tool.UIElement;

			if ( null == element || element.Control != control )
				return;

			Rectangle rect = element.Rect;
			rect.Width--;
			rect.Height--;

			using ( Pen pen = new Pen( SystemColors.ControlDarkDark, 2 ) )
				drawParams.Graphics.DrawRectangle( pen, rect );
		}

		/// <summary>
		/// True if the insertion point for the dragged tool is drawn at the element (the customizer decides).
		/// </summary>
		internal bool ShouldDisplayInsertionPoint( ToolBase tool, UIElement toolElement )
		{
			if ( null == this.toolBeingDragged || null == this.customizeDialog || null == toolElement || null == toolElement.Control )
				return false;

			if ( !this.customizeDialog.ShouldDisplayInsertionPoint( tool, toolElement ) )
				return false;

			Point point = toolElement.Control.PointToClient( Control.MousePosition );

			if ( !toolElement.Rect.Contains( point ) )
				return false;

			this.drawInsertionPointAtFarEnd = point.X > toolElement.Rect.X + toolElement.Rect.Width / 2;
			return true;
		}

		// Set by ShouldDisplayInsertionPoint: the insertion point is after the tool, not before it.
		internal bool DrawInsertionPointAtFarEnd
		{
			get { return this.drawInsertionPointAtFarEnd; }
		}

		/// <summary>
		/// Draws the I-beam that shows where a dragged tool goes.
		/// </summary>
		internal static void DrawToolDragInsertionPoint( bool vertical, bool atFarEnd, UIElement element, ref UIElementDrawParams drawParams )
		{
			Rectangle rect = element.Rect;
			Color color = SystemColors.ControlText;

			using ( Pen pen = new Pen( color, 2 ) )
			{
				if ( vertical )
				{
					int y = atFarEnd ? rect.Bottom - 2 : rect.Top + 1;
					drawParams.Graphics.DrawLine( pen, rect.Left + 1, y, rect.Right - 2, y );
					drawParams.Graphics.DrawLine( pen, rect.Left + 1, y - 2, rect.Left + 1, y + 2 );
					drawParams.Graphics.DrawLine( pen, rect.Right - 2, y - 2, rect.Right - 2, y + 2 );
				}
				else
				{
					int x = atFarEnd ? rect.Right - 2 : rect.Left + 1;
					drawParams.Graphics.DrawLine( pen, x, rect.Top + 1, x, rect.Bottom - 2 );
					drawParams.Graphics.DrawLine( pen, x - 2, rect.Top + 1, x + 2, rect.Top + 1 );
					drawParams.Graphics.DrawLine( pen, x - 2, rect.Bottom - 2, x + 2, rect.Bottom - 2 );
				}
			}
		}

		/// <summary>
		/// Draws the black rectangle around the tool being customized.
		/// </summary>
		internal void DrawToolSelectionRect( UIElement element, ref UIElementDrawParams drawParams, ToolBase tool )
		{
			if ( !this.CustomizingTool( tool ) )
				return;

			this.DrawToolSelectionRect( element.Rect, ref drawParams );
		}

		/// <summary>
		/// Draws the black selection rectangle inside the rectangle (callers check what is selected).
		/// </summary>
		internal void DrawToolSelectionRect( Rectangle rect, ref UIElementDrawParams drawParams )
		{
			rect.Width--;
			rect.Height--;

			using ( Pen pen = new Pen( Color.Black, 2 ) )
				drawParams.Graphics.DrawRectangle( pen, rect );
		}

		/// <summary>
		/// True if the point is within the resize margin of the specified edges of the rectangle.
		/// </summary>
		internal static bool PointInToolResizeArea( ToolResizeEdges edges, Rectangle rect, Point point )
		{
			const int margin = 3;

			if ( !rect.Contains( point ) )
				return false;

			if ( ( edges & ToolResizeEdges.Left ) != 0 && point.X < rect.Left + margin )
				return true;

			if ( ( edges & ToolResizeEdges.Right ) != 0 && point.X >= rect.Right - margin )
				return true;

			if ( ( edges & ToolResizeEdges.Top ) != 0 && point.Y < rect.Top + margin )
				return true;

			return ( edges & ToolResizeEdges.Bottom ) != 0 && point.Y >= rect.Bottom - margin;
		}

		/// <summary>
		/// Mouse down over a toolbar while customizing: selects the tool under the mouse and starts dragging or resizing it.
		/// </summary>
		internal bool ProcessToolbarMouseDownWhileCustomizing( UIElement element, MouseEventArgs e )
		{
			return this.ProcessMouseDownWhileCustomizing( element, e );
		}

		/// <summary>
		/// Mouse down over a menu while customizing: selects the tool under the mouse and starts dragging it.
		/// </summary>
		internal bool ProcessMenuMouseDownWhileCustomizing( UIElement element, MouseEventArgs e )
		{
			return this.ProcessMouseDownWhileCustomizing( element, e );
		}

		private bool ProcessMouseDownWhileCustomizing( UIElement element, MouseEventArgs e )
		{
			if ( !this.Customizing || null == element || e.Button != MouseButtons.Left )
				return false;

			UIElement hit = element.ElementFromPoint( new Point( e.X, e.Y ) );
			ToolBase tool = null != hit ? hit.GetContext( typeof( ToolBase ), true ) as ToolBase : null;

			if ( null == tool || !this.customizeDialog.AllowToolCustomization )
				return false;

			this.ToolBeingCustomized = tool;

			UIElement toolElement = tool.UIElement;

			if ( null != toolElement && tool.CanSetToolWidth
				&& UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Left | ToolResizeEdges.Right, toolElement.Rect, new Point( e.X, e.Y ) ) )
				this.toolBeingResized = tool;
			else
				this.OnDragToolBegin( tool );

			return true;
		}

		// The customize dialog forwards its mouse messages while a tool is dragged from it.
		internal void OnCustomizeDialogMouseDown( MouseEventArgs e )
		{
			this.HideToolTip();
		}

		internal void OnCustomizeDialogMouseMove( MouseEventArgs e )
		{
			if ( null != this.toolBeingDragged )
				this.DirtyAllElements();
		}

		internal void OnCustomizeDialogMouseUp( MouseEventArgs e )
		{
			if ( null != this.toolBeingDragged )
				this.OnDragToolEnd();
		}

		#endregion // Dragging

		#region System Menu

		/// <summary>
		/// The system menu tool of the active MDI child, shown on the MDI parent's menu bar; null without one.
		/// </summary>
		internal SystemMenuTool SystemMenu
		{
			get
			{
				Form child = this.ActiveMdiChildForm;

				if ( null == child || child.WindowState != FormWindowState.Maximized || !child.ControlBox )
				{
					this.systemMenu = null;
					this.systemMenuForm = null;
					return null;
				}

				if ( null == this.systemMenu || this.systemMenuForm != child )
				{
					this.systemMenu = new SystemMenuTool( this.SystemMenuToolbar, UltraToolbarsManager.GetSystemMenuHandle( child ), SystemMenuSource.None );
					this.systemMenuForm = child;
				}

				return this.systemMenu;
			}
		}

		private Form systemMenuForm;

		/// <summary>
		/// The system menu of the manager's own form (shown from the ribbon caption).
		/// </summary>
		internal SystemMenuTool CaptionSystemMenu
		{
			get
			{
				Form form = this.FindForm();

				if ( null == form || !form.ControlBox )
					return null;

				if ( null == this.captionSystemMenu )
					this.captionSystemMenu = new SystemMenuTool( this, UltraToolbarsManager.GetSystemMenuHandle( form ), SystemMenuSource.DockWithinContainerForm );

				return this.captionSystemMenu;
			}
		}

		private SystemMenuTool captionSystemMenu;

		// The native system menu of the form; zero where user32 does not exist (the tool then shows no native items).
		private static IntPtr GetSystemMenuHandle( Form form )
		{
			try
			{
				return NativeWindowMethods.GetSystemMenuApi( form.Handle, false );
			}
			catch ( DllNotFoundException )
			{
				return IntPtr.Zero;
			}
			catch ( EntryPointNotFoundException )
			{
				return IntPtr.Zero;
			}
		}

		// The toolbar showing the system menu (the menu bar hosting the maximized MDI child's buttons).
		internal UltraToolbarBase SystemMenuToolbar
		{
			get { return this.MainMenuBar; }
		}

		/// <summary>
		/// Drops down the system menu of the manager's form.
		/// </summary>
		internal void ShowSystemMenu( bool atMouse, Control owner )
		{
			SystemMenuTool menu = this.CaptionSystemMenu;

			if ( null == menu )
				return;

			Form form = this.FindForm();
			Point point = atMouse ? Control.MousePosition : form.PointToScreen( Point.Empty );

			menu.DropDown( null != owner ? owner : form, point, Rectangle.Empty, DropDownPosition.BelowExclusionRect, false, false, false, true, null );
		}

		// Set while the form processes a system command the menu started.
		internal bool ProcessingSysCommand
		{
			get { return this.processingSysCommand; }
			set { this.processingSysCommand = value; }
		}

		#endregion // System Menu

		#region Forms and MDI

		/// <summary>
		/// True if the manager's form is the active form.
		/// </summary>
		internal bool IsFormActiveInternal
		{
			get
			{
				Form form = this.FindForm();

				if ( null == form )
					return false;

				Form active = Form.ActiveForm;

				return active == form || ( null != form.MdiParent && active == form.MdiParent );
			}
		}

		/// <summary>
		/// Redraws when the active form changed since the last check.
		/// </summary>
		internal void CheckActiveForm()
		{
			bool active = this.IsFormActiveInternal;

			if ( active != this.lastFormActive )
			{
				this.lastFormActive = active;
				this.DirtyAllElements();
			}
		}

		private bool lastFormActive;

		internal FormWindowState FormWindowState
		{
			get
			{
				Form form = this.FindForm();
				return null != form ? form.WindowState : FormWindowState.Normal;
			}
		}

		internal FormWindowState CurrentFormWindowState
		{
			get { return this.FormWindowState; }
		}

		// True while the form is being resized by the user.
		internal bool IsInResize
		{
			get { return this.isInResize; }
		}

		private bool isInResize;

		/// <summary>
		/// The active MDI child of the manager's form, if it is an MDI parent.
		/// </summary>
		internal Form ActiveMdiChildForm
		{
			get
			{
				Form form = this.FindForm();
				return null != form && form.IsMdiContainer ? form.ActiveMdiChild : null;
			}
		}

		/// <summary>
		/// The manager of the active MDI child, or null.
		/// </summary>
		internal UltraToolbarsManager ActiveMdiChildManager
		{
			get
			{
				Form child = this.ActiveMdiChildForm;
				return null != child ? UltraToolbarsManager.FromContainer( child ) : null;
			}
		}

		/// <summary>
		/// The manager of the MDI parent of this manager's form, or null.
		/// </summary>
		internal UltraToolbarsManager MdiParentManager
		{
			get
			{
				Form form = this.FindForm();
				return null != form && null != form.MdiParent ? UltraToolbarsManager.FromContainer( form.MdiParent ) : null;
			}
		}

		// The MDI parent manager this manager's tools are merged into.
		internal UltraToolbarsManager MdiParentManagerInternal
		{
			get { return this.mdiParentManager; }
		}

		internal bool HasMdiParentManagerBeenSet
		{
			get { return this.hasMdiParentManagerBeenSet; }
		}

		/// <summary>
		/// True if the manager's tools are merged into its MDI parent's manager.
		/// </summary>
		internal bool IsMdiMerged
		{
			get { return null != this.mdiParentManager && this.mdiMergeable; }
		}

		internal bool IsMergingMdiChild
		{
			get { return this.isMergingMdiChild; }
		}

		internal bool HasBeenMergedAtLeastOnce
		{
			get { return this.hasBeenMergedAtLeastOnce; }
		}

		internal bool IsTabbedMdi
		{
			get { return false; }
		}

		internal bool IsTabbedMdiChild
		{
			get { return false; }
		}

		/// <summary>
		/// The bar that shows the system menu and window buttons of a maximized MDI child above the ribbon of an
		/// MDI parent; null when none is needed.
		/// </summary>
		internal MdiParentMainMenuBar MdiParentMainMenuBar
		{
			get
			{
				Form child = this.ActiveMdiChildForm;

				if ( !this.HasRibbon || !this.ribbon.Visible || null == child || child.WindowState != FormWindowState.Maximized )
					return null;

				if ( null == this.mdiParentMainMenuBar )
					this.mdiParentMainMenuBar = new MdiParentMainMenuBar( this );

				return this.mdiParentMainMenuBar;
			}
		}

		private MdiParentMainMenuBar mdiParentMainMenuBar;

		/// <summary>
		/// Merges the toolbars of the active MDI child when it changed.
		/// </summary>
		internal void VerifyActiveMdiChildHasChanged( Form mdiParent )
		{
			Form child = null != mdiParent ? mdiParent.ActiveMdiChild : null;

			if ( child == this.lastActiveMdiChild )
				return;

			UltraToolbarsManager oldChildManager = null != this.lastActiveMdiChild ? UltraToolbarsManager.FromContainer( this.lastActiveMdiChild ) : null;
			UltraToolbarsManager newChildManager = null != child ? UltraToolbarsManager.FromContainer( child ) : null;

			this.lastActiveMdiChild = child;
			this.isMergingMdiChild = true;

			try
			{
				if ( null != oldChildManager && oldChildManager.mdiParentManager == this )
					this.UnmergeChildManager( oldChildManager );

				if ( null != newChildManager && newChildManager.mdiMergeable )
					this.MergeChildManager( newChildManager );
			}
			finally
			{
				this.isMergingMdiChild = false;
			}

			this.systemMenu = null;
			this.BumpToolLayoutVersion();
		}

		// Shows the toolbars of the child manager on the parent's: each child toolbar merges into the parent
		// toolbar with the same key.
		private void MergeChildManager( UltraToolbarsManager childManager )
		{
			childManager.mdiParentManager = this;
			childManager.hasMdiParentManagerBeenSet = true;
			childManager.hasBeenMergedAtLeastOnce = true;

			foreach ( UltraToolbar childToolbar in childManager.toolbars )
			{
				if ( this.toolbars.Exists( childToolbar.Key ) )
					this.toolbars[childToolbar.Key].MergeMdiChildToolbar( childToolbar );
			}

			if ( childManager.HasRibbon && this.HasRibbon )
				this.ribbon.MergeMdiChild( childManager.ribbon );
		}

		private void UnmergeChildManager( UltraToolbarsManager childManager )
		{
			childManager.mdiParentManager = null;

			foreach ( UltraToolbar toolbar in this.toolbars )
				toolbar.MergeMdiChildToolbar( null );

			if ( this.HasRibbon )
				this.ribbon.MergeMdiChild( null );
		}

		/// <summary>
		/// Gives the MDI parent its own tools back (after a child's were merged in).
		/// </summary>
		internal void RestoreMenus()
		{
			Form form = this.FindForm();

			if ( null != form && form.IsMdiContainer )
			{
				this.VerifyActiveMdiChildHasChanged( null );
				this.lastActiveMdiChild = null;
			}
		}

		/// <summary>
		/// How a child tool merges into the parent tool: the child's merge type, else the parent's.
		/// </summary>
		internal static MenuMergeType ResolveMergeType( ToolBase parentTool, ToolBase childTool )
		{
			MenuMergeType childType = null != childTool ? childTool.SharedProps.MergeType : MenuMergeType.Default;

			if ( childType != MenuMergeType.Default )
				return childType;

			MenuMergeType parentType = null != parentTool ? parentTool.SharedProps.MergeType : MenuMergeType.Default;

			if ( parentType != MenuMergeType.Default )
				return parentType;

			return parentTool is PopupMenuTool && childTool is PopupMenuTool ? MenuMergeType.MergeItems : MenuMergeType.Add;
		}

		/// <summary>
		/// True if the owner of a tool is a popup (a popup tool or an application menu area).
		/// </summary>
		internal static bool OwnerIsPopup( object owner )
		{
			return owner is PopupToolBase || owner is ApplicationMenuArea;
		}

		/// <summary>
		/// True if showing the popup tool's control should activate the control and its form.
		/// </summary>
		internal static bool ShouldActivateToolControlAndForm( PopupToolBase popupTool )
		{
			return popupTool is PopupControlContainerTool && null != popupTool.Control;
		}

		#endregion // Forms and MDI

		#region Task Pane Toolbars

		/// <summary>
		/// True if the control of the task pane toolbar's selected tool has the focus.
		/// </summary>
		internal bool IsTaskPaneToolbarActive( UltraTaskPaneToolbar toolbar )
		{
			return toolbar == this.activeTaskPaneToolbar;
		}

		private UltraTaskPaneToolbar activeTaskPaneToolbar;

		internal void OnTaskPaneContentControlEnter( UltraTaskPaneToolbar toolbar )
		{
			this.activeTaskPaneToolbar = toolbar;

			if ( null != toolbar )
				this.InvalidateToolbar( toolbar );
		}

		internal void OnTaskPaneContentControlLeave( UltraTaskPaneToolbar toolbar )
		{
			if ( toolbar == this.activeTaskPaneToolbar )
				this.activeTaskPaneToolbar = null;

			if ( null != toolbar )
				this.InvalidateToolbar( toolbar );
		}

		#endregion // Task Pane Toolbars

		#region Ribbon Notifications

		// Called by the ribbon when it is shown or hidden: the top dock area makes room for it.
		internal void OnRibbonVisibleChanged()
		{
			UltraToolbarsDockArea top = this.GetValidDockArea( DockedPosition.Top );

			if ( null != top )
				top.RefreshDockAreaSize();

			this.BumpToolLayoutVersion();
		}

		// Called by the ribbon when EnforceOffice2007Resolution changes.
		internal void OnEnforceOffice2007ResolutionChanged()
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.BumpToolLayoutVersion();
		}

		#endregion // Ribbon Notifications
	}
}
