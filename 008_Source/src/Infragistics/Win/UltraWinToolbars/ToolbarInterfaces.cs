// Interfaces and event delegates of the Infragistics.Win.UltraWinToolbars assembly, written from their implementers
// and callers: the members the files implement or call.

using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// An object that can display a key tip while the key tips of its container are shown.
	/// </summary>
	public interface IKeyTipProvider
	{
		/// <summary>Where the key tip sits relative to <see cref="Location"/>.</summary>
		ContentAlignment Alignment { get; }

		/// <summary>Performs the provider's action when its key tip is typed; returns true if it was performed.</summary>
		bool Activate();

		/// <summary>The prefix used when a key tip value is generated for the provider.</summary>
		string AutoGeneratePrefix { get; }

		/// <summary>The caption from which a key tip value may be generated.</summary>
		string Caption { get; }

		/// <summary>True if the containers above this one close when the provider is activated.</summary>
		bool DeactivateParentContainersOnActivate { get; }

		/// <summary>Returns true if the specified provider stands for the same item.</summary>
		bool Equals( IKeyTipProvider provider );

		/// <summary>The container whose key tips are shown once this provider is activated, or null.</summary>
		IKeyTipContainer GetContainer();

		/// <summary>True if the item can be activated.</summary>
		bool IsEnabled { get; }

		/// <summary>True if the item is visible so its key tip can be shown.</summary>
		bool IsVisible { get; }

		/// <summary>The key tip value explicitly set for the item.</summary>
		string KeyTipValue { get; }

		/// <summary>Location of the key tip in screen coordinates.</summary>
		Point Location { get; }

		/// <summary>The mnemonic of the item's caption, or char.MinValue.</summary>
		char Mnemonic { get; }
	}

	/// <summary>
	/// An object holding key tip providers which are shown together.
	/// </summary>
	public interface IKeyTipContainer
	{
		/// <summary>Called when the key tips of the container are closed.</summary>
		void Deactivate();

		/// <summary>Returns the providers whose key tips are shown for the container.</summary>
		IKeyTipProvider[] GetKeyTipProviders();

		/// <summary>True if the key tip values of the parent container may be used again by this container.</summary>
		bool ReuseParentKeyTips { get; }
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An object that processes its mnemonic.
	/// </summary>
	internal interface IProcessMnemonic
	{
		/// <summary>Activates the object.</summary>
		bool Activate();

		/// <summary>True if the object is active.</summary>
		bool IsActive { get; }

		/// <summary>Processes the object's mnemonic; returns true if it was handled.</summary>
		bool ProcessMnemonic();
	}

	/// <summary>
	/// The owner of a tools collection, which decides which tools the collection takes.
	/// </summary>
	public interface IToolsCollectionOwner
	{
		AllowDuplicates AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection );

		bool AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection );

		bool CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection );

		bool CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection );

		bool CollectionIsReadOnly( ToolsCollectionBase toolsCollection );

		/// <summary>The owning object.</summary>
		object Object { get; }

		void OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		void OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		void OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		/// <summary>The toolbars manager the owner belongs to.</summary>
		UltraToolbarsManager ToolbarsManager { get; }
	}

	/// <summary>
	/// An element that can drop down the popup of its tool.
	/// </summary>
	internal interface IPopupElement
	{
		void ShowDropdown( bool delay );
	}

	/// <summary>
	/// An element standing for a place of a tool while customizing.
	/// </summary>
	internal interface IProvideToolCustomizeInfo
	{
		object Owner { get; }

		bool OwnerIsMenu { get; }

		bool OwnerIsToolbar { get; }

		PopupMenuTool OwningMenu { get; }

		UltraToolbar OwningToolbar { get; }

		UIElement UIElement { get; }
	}

	/// <summary>
	/// An element whose tool can be resized while customizing.
	/// </summary>
	internal interface IProvideToolElementResizeInfo
	{
		bool CanResizeHeight { get; }

		bool CanResizeWidth { get; }
	}

	/// <summary>
	/// The extra shared properties of a tool that contains a control.
	/// </summary>
	internal interface IControlContainerExtraSharedProps
	{
		/// <summary>The control the tool contains.</summary>
		System.Windows.Forms.Control Control { get; set; }

		/// <summary>Finds the control by the saved control name (or remembers the name of the control); false if it was not found.</summary>
		bool SyncControlWithName( bool allowUpdateControlName );
	}

	/// <summary>
	/// Creates instances of the tool types it provides.
	/// </summary>
	internal interface IToolProvider
	{
		ToolBase CreateToolInstance( Guid toolID, string key );
	}

	public delegate void ToolClickEventHandler( object sender, ToolClickEventArgs e );

	public delegate void ToolEventHandler( object sender, ToolEventArgs e );

	public delegate void CancelableToolEventHandler( object sender, CancelableToolEventArgs e );

	public delegate void ToolDropdownEventHandler( object sender, ToolDropdownEventArgs e );

	public delegate void BeforeToolDropdownEventHandler( object sender, BeforeToolDropdownEventArgs e );

	public delegate void ToolKeyEventHandler( object sender, ToolKeyEventArgs e );

	public delegate void ToolKeyPressEventHandler( object sender, ToolKeyPressEventArgs e );

	public delegate void ToolEditErrorEventHandler( object sender, ToolEditErrorEventArgs e );

	public delegate void BeforeToolEnterEditModeEventHandler( object sender, BeforeToolEnterEditModeEventArgs e );

	public delegate void AfterToolEnterEditModeEventHandler( object sender, AfterToolEnterEditModeEventArgs e );

	public delegate void BeforeToolExitEditModeEventHandler( object sender, BeforeToolExitEditModeEventArgs e );

	public delegate void AfterToolExitEditModeEventHandler( object sender, AfterToolExitEditModeEventArgs e );

	public delegate void GalleryToolFilterChangeEventHandler( object sender, GalleryToolFilterChangeEventArgs e );

	public delegate void GalleryToolItemEventHandler( object sender, GalleryToolItemEventArgs e );
}

namespace Infragistics.Win.UltraWinToolbars.Design
{
	internal delegate void FilterToolEventHandler( object sender, FilterToolEventArgs e );

	/// <summary>
	/// An object customizing the toolbars of a manager (the customize dialog, or a designer): the manager and its
	/// elements ask it what to show and tell it what the user clicked.
	/// </summary>
	internal interface IToolbarCustomizer
	{
		/// <summary>True if the tools can be selected, dragged and resized.</summary>
		bool AllowToolCustomization { get; }

		/// <summary>Closes the context menus the customizer opened for tools.</summary>
		void CloseToolContextMenus();

		/// <summary>The window the customizer's dialogs are owned by.</summary>
		System.Windows.Forms.IWin32Window DialogOwner { get; }

		/// <summary>Shows the context menu of the tool at the screen point.</summary>
		void DisplayToolContextMenu( ToolBase tool, System.Drawing.Point pt );

		/// <summary>Shows the list of toolbars at the screen point.</summary>
		void DisplayToolbarList( System.Drawing.Point screenPt );

		void DragItemEnd( DragItemType itemType );

		void DragItemStart( DragItemType itemType );

		/// <summary>True if toolbars show all their tools instead of bumping the ones that do not fit.</summary>
		bool ExpandToolbarsToDisplayAllTools { get; }

		void OnEnterCustomizeMode( UltraToolbarsManager managerBeingDesigned );

		void OnExitCustomizeMode();

		void OnGalleryFilterClicked( GalleryToolItemGroupFilter filter );

		void OnNewToolAdded( ToolBase tool );

		void OnTabClicked( RibbonTab tab );

		/// <summary>The object selected in the customizer.</summary>
		object SelectedObject { get; }

		bool ShouldDisplayInsertionPoint( ToolBase tool, UIElement toolElement );

		bool ShouldDisplayNewToolPlaceHolder( object toolsOwner );

		bool ShouldDisplayRibbonAddButtons { get; }

		bool ShouldDisplayToolbarList { get; }

		/// <summary>Shows the form as a dialog owned by the customizer.</summary>
		System.Windows.Forms.DialogResult ShowDialog( System.Windows.Forms.Form form );
	}

	/// <summary>
	/// What the design time parts of this assembly ask of the designer of an UltraToolbarsManager
	/// (the designer itself lives in the design time assembly).
	/// </summary>
	internal interface IUltraToolbarsManagerDesigner
	{
		/// <summary>The UltraToolbarsManager being designed.</summary>
		System.ComponentModel.IComponent Component { get; }

		/// <summary>Shows the dialog that adds a new toolbar.</summary>
		void ShowNewToolbarDialog();

		/// <summary>Shows a designer dialog owned by the window (the designer's own window when null).</summary>
		System.Windows.Forms.DialogResult ShowDialogInternal( System.Windows.Forms.Form form, System.Windows.Forms.IWin32Window owner );
	}
}
