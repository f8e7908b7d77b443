/*
 * Builds the context menus that the toolbars designer and the runtime customizer show for a tool,
 * and supplies helpers for the customize dialogs' category and tool lists and their owner-drawn
 * items. The Create methods add menu tools to an internal toolbars manager under fixed string
 * keys. The Initialize methods look those keys up again and set checked, visible and enabled state
 * from the tool being edited. The Process methods map a clicked or closed-up key back to changes
 * on that tool, and for most edits design mode writes SharedProps or InstanceProps while runtime
 * writes the Customized values. A static hashtable caches placement info per tool ID, and two
 * nested context classes let type converters and UI type editors run outside a property grid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Holds only static members; the private constructor below keeps it from being instantiated.
	/// </summary>
	internal class DesignerUtilities
	{
		/// <summary>
		/// Context handed to the Control property's type converter when the control list is filled.
		/// Instance is the tool being edited, Container and PropertyDescriptor are null, and
		/// services resolve through the manager's Site, so the manager must be sited when a
		/// converter asks for one.
		/// </summary>
		private class ToolbarsManagerTypeDescriptorContext : ITypeDescriptorContext, IServiceProvider
		{
			private UltraToolbarsManager manager;
			private ToolBase tool;

			public ToolbarsManagerTypeDescriptorContext(UltraToolbarsManager manager, ToolBase tool)
			{
				this.manager = manager;
				this.tool = tool;
			}

			IContainer ITypeDescriptorContext.Container
			{
				get { return null; }
			}

			/// <summary>
			/// Converters that read Instance see the ToolBase itself, which lets them filter
			/// standard values for that specific tool.
			/// </summary>
			object ITypeDescriptorContext.Instance
			{
				get { return this.tool; }
			}

			void ITypeDescriptorContext.OnComponentChanged()
			{
			}

			/// <summary>
			/// Returning false reports that the component may not be changed, so a converter using
			/// this context is told not to alter it.
			/// </summary>
			bool ITypeDescriptorContext.OnComponentChanging()
			{
				return false;
			}

			PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
			{
				get { return null; }
			}

			/// <summary>
			/// Every service request goes straight to the manager's Site with no local services of
			/// its own.
			/// </summary>
			object IServiceProvider.GetService(System.Type serviceType)
			{
				return this.manager.Site.GetService(serviceType);
			}
		}

		/// <summary>
		/// These keys tie the Create, Initialize and Process methods together: a menu is built
		/// under a key, looked up by the same key before it is shown, and clicked tools are
		/// recognised by comparing against it, so a key changed in one place breaks the others.
		/// </summary>
		internal const string EditToolPopupMenuKey = "context_menu";
		internal const string NewToolPopupMenuKey = "new_tool_menu";
		internal const string ControlsListPopupMenuKey = "control_list_menu";
		internal const string MinRibbonSizePopupMenuKey = "min_ribbon_size_menu";
		internal const string PrefRibbonSizePopupMenuKey = "pref_ribbon_size_menu";

		/// <summary>
		/// Keys of the list tools placed inside the two ribbon size submenus, and of the combo that
		/// edits a tool's button group.
		/// </summary>
		internal const string PrefRibbonSizeListToolKey = "list_pref_ribbon_size";
		internal const string MinRibbonSizeListToolKey = "list_min_ribbon_size";
		internal const string ButtonGroupToolKey = "button_group_tool";

		/// <summary>
		/// Keys for the design-time images submenu and the description-on-menu item; these are
		/// private because only this class creates and handles them.
		/// </summary>
		private const string ImagesMenuKey			= "images_menu";
		private const string SmallImageToolKey		= "small_image_tool";
		private const string LargeImageToolKey		= "large_image_tool";
		private const string ClearSmallImageToolKey	= "clear_small_image_tool";
		private const string ClearLargeImageToolKey	= "clear_large_image_tool";
		private const string DescriptionOnMenuToolKey	= "desc_on_menu_tool";

		/// <summary>
		/// Maps a ToolID to its ToolPlacementInfo. It is created on first use in GetPlacementInfo,
		/// shared by every manager, and entries are never removed.
		/// </summary>
		private static Hashtable toolPlacementTable;

		/// <summary>
		/// Private so the class cannot be instantiated.
		/// </summary>
		private DesignerUtilities()
		{
		}

		/// <summary>
		/// Builds the edit-tool context menu in manager and returns it. Each entry needs a tool
		/// registered in manager.Tools under its key before menu.Tools.AddTool(key) can place an
		/// instance of it, so every section follows that order. Shared submenus are created only if
		/// their key is missing, but the fixed keys such as "reset" are added unconditionally, so
		/// InitializeEditToolPopupMenu calls this only when the menu key is absent.
		/// managerBeingDesigned is dereferenced, so it must not be null.
		/// </summary>
		internal static PopupMenuTool CreateEditToolPopupMenu( UltraToolbarsManager manager, bool isDesignMode, UltraToolbarsManager managerBeingDesigned )
		{
			PopupMenuTool menu = new PopupMenuTool( EditToolPopupMenuKey );
			// The menu itself is registered first so that later tools can be placed on it.
			manager.Tools.Add( menu );

			ButtonTool tool;
			
			// Pattern for each item: create the tool, register it with the manager, add an
			// instance to the menu, then set the caption through the instance's SharedProps, which
			// the registered tool shares.
			tool = new ButtonTool( "reset" );
			manager.Tools.Add( tool );
			menu.Tools.AddTool( "reset" );
			menu.Tools[ "reset" ].SharedProps.Caption = SR.GetString( "CustomizeDlgReset" );

			tool = new ButtonTool( "delete" );
			manager.Tools.Add( tool );
			menu.Tools.AddTool( "delete" );
			menu.Tools[ "delete" ].SharedProps.Caption = SR.GetString( "CustomizeDlgDelete" );
      

			TextBoxTool textTool = new TextBoxTool( "name" );
			manager.Tools.Add( textTool );
			menu.Tools.AddTool( "name" );
			menu.Tools[ "name" ].SharedProps.Caption = SR.GetString( "CustomizeDlgName" );
			// Marking the name box first-in-group draws a separator between it and the reset and
			// delete items.
			menu.Tools[ "name" ].InstanceProps.IsFirstInGroup = true;

			if ( isDesignMode )
			{
				// The control list submenu may already exist from an earlier build; IndexOf
				// returns -1 only when it does not, so it is created once and reused.
				int controlListMenuIndex = manager.Tools.IndexOf( ControlsListPopupMenuKey );
				if ( controlListMenuIndex < 0 )
					DesignerUtilities.CreateControlListPopupMenu( manager );

				// AddTool returns the menu's instance of the shared submenu, so IsFirstInGroup
				// affects only its placement on this menu.
				ToolBase listTool = menu.Tools.AddTool( ControlsListPopupMenuKey );
				listTool.InstanceProps.IsFirstInGroup = true;
			}
            // Ribbon items are built only when the customizer can affect the ribbon;
            // InitializeEditToolPopupMenu tests their keys with Exists because of this condition.
            if (managerBeingDesigned.CanCustomizerAffectRibbon)
            {
                int ribbonSizeMenuIndex = manager.Tools.IndexOf(DesignerUtilities.MinRibbonSizePopupMenuKey);
                if (ribbonSizeMenuIndex < 0)
                    DesignerUtilities.CreateRibbonSizePopupMenus(manager);

                // The preferred size submenu starts a new group and the minimum size submenu
                // follows it directly.
                ToolBase listTool = menu.Tools.AddTool(DesignerUtilities.PrefRibbonSizePopupMenuKey);
                listTool.InstanceProps.IsFirstInGroup = true;
                listTool = menu.Tools.AddTool(DesignerUtilities.MinRibbonSizePopupMenuKey);

                // The button group combo is shared by key, so it is created only if no earlier
                // build registered it.
                int groupToolIndex = manager.Tools.IndexOf(DesignerUtilities.ButtonGroupToolKey);
                if (groupToolIndex < 0)
                {
                    // The combo's items are not filled here; InitializeEditToolPopupMenu clears
                    // and refills them from the edited tool's siblings each time the menu opens.
                    ComboBoxTool groupTool = new ComboBoxTool(DesignerUtilities.ButtonGroupToolKey);
                    groupTool.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
                    groupTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                    groupTool.SharedProps.Caption = SR.GetString("CustomizeDlgButtonGroup");
                    manager.Tools.Add(groupTool);
                }

                // Added to the menu whether or not the combo was just created, so each build
                // places one instance of it.
                menu.Tools.AddTool(DesignerUtilities.ButtonGroupToolKey);
            }

			// Added the ability to copy/paste/edit/reset tool images
			//
			if ( !isDesignMode && managerBeingDesigned.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowImageEditing ) )
			{
				// The copy, paste, reset and edit image items exist only at runtime and only when
				// AllowImageEditing is enabled, which is why InitializeEditToolPopupMenu and the
				// click handler test for "edit_image" with Exists.
				tool = new ButtonTool( "copy_image" );
				manager.Tools.Add( tool );
				menu.Tools.AddTool( "copy_image" );
				menu.Tools[ "copy_image" ].InstanceProps.IsFirstInGroup = true;
				tool.SharedProps.Caption = SR.GetString( "CustomizeDlgCopyButtonImage" );

				tool = new ButtonTool( "paste_image" );
				manager.Tools.Add( tool );
				menu.Tools.AddTool( "paste_image" );
				tool.SharedProps.Caption = SR.GetString( "CustomizeDlgPasteButtonImage" );
				
				tool = new ButtonTool( "reset_image" );
				manager.Tools.Add( tool );
				menu.Tools.AddTool( "reset_image" );
				tool.SharedProps.Caption = SR.GetString( "CustomizeDlgResetButtonImage" );

				tool = new ButtonTool( "edit_image" );
				manager.Tools.Add( tool );
				menu.Tools.AddTool( "edit_image" );
				tool.SharedProps.Caption = SR.GetString( "CustomizeDlgEditButtonImage" );
			}

			//  Display style
			manager.OptionSets.Add( true, "display_style" );
			// The four display style state buttons all use the "display_style" option set added
			// just above, so they behave as one exclusive group with a checkmark rather than
			// independent toggles.
			StateButtonTool subTool;

			subTool = new StateButtonTool( "default_style" );
			manager.Tools.Add( subTool );
			menu.Tools.AddTool( "default_style" );
			menu.Tools[ "default_style" ].SharedProps.Caption = SR.GetString( "CustomizeDlgDefStyle" );
			menu.Tools[ "default_style" ].InstanceProps.IsFirstInGroup = true;
			// The option set must already exist on the manager before a tool refers to its key,
			// which is why it is added before these tools.
			subTool.OptionSetKey = "display_style";
			subTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			subTool = new StateButtonTool( "text_only_always" );
			manager.Tools.Add( subTool );
			menu.Tools.AddTool( "text_only_always" );
			menu.Tools[ "text_only_always" ].SharedProps.Caption = SR.GetString( "CustomizeDlgTextOnAlways" );
			subTool.OptionSetKey = "display_style";
			subTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			subTool = new StateButtonTool( "text_only_in_menus" );
			manager.Tools.Add( subTool );
			menu.Tools.AddTool( "text_only_in_menus" );
			menu.Tools[ "text_only_in_menus" ].SharedProps.Caption = SR.GetString( "CustomizeDlgTextOnlyInMenus" );
			subTool.OptionSetKey = "display_style";
			subTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			subTool = new StateButtonTool( "image_and_text" );
			manager.Tools.Add( subTool );
			menu.Tools.AddTool( "image_and_text" );
			menu.Tools[ "image_and_text" ].SharedProps.Caption = SR.GetString( "CustomizeDlgImageAndText" );
			subTool.OptionSetKey = "display_style";
			subTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// "begin_a_group" has no option set, so it toggles on its own and its Checked state
			// maps straight to IsFirstInGroup.
			StateButtonTool toggleTool = new StateButtonTool( "begin_a_group" );
			manager.Tools.Add( toggleTool );
			menu.Tools.AddTool( "begin_a_group" );
			menu.Tools[ "begin_a_group" ].SharedProps.Caption = SR.GetString( "CustomizeDlgBeginGrp" );
			menu.Tools[ "begin_a_group" ].InstanceProps.IsFirstInGroup = true;
			toggleTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// The images submenu and description-on-menu item are design-time only; both are
			// reused by key if an earlier build created them.
			if ( isDesignMode )
			{
				int imagesMenuIndex = manager.Tools.IndexOf( ImagesMenuKey );
				if ( imagesMenuIndex < 0 )
					DesignerUtilities.CreateToolImagesPopupMenu( manager );

				menu.Tools.AddTool( ImagesMenuKey );

				// The description item is created with its caption only once, and every later
				// build just places it on the menu again.
				int descriptionOnMenuToolIndex = manager.Tools.IndexOf( DescriptionOnMenuToolKey );
				if ( descriptionOnMenuToolIndex < 0 )
				{
					ButtonTool descriptionOnMenuTool = new ButtonTool( DescriptionOnMenuToolKey );
					descriptionOnMenuTool.SharedProps.Caption = SR.GetString( "CustomizeDlgDescOnMenu" );
					manager.Tools.Add( descriptionOnMenuTool );
				}

				menu.Tools.AddTool( DescriptionOnMenuToolKey );
			}

			// The recently-used toggle starts its own group after the style, group and image
			// items.
			toggleTool = new StateButtonTool( "recently_used" );
			manager.Tools.Add( toggleTool );
			menu.Tools.AddTool( "recently_used" );
			menu.Tools[ "recently_used" ].SharedProps.Caption = SR.GetString( "CustomizeDlgRecentlyUsed" );
			menu.Tools[ "recently_used" ].InstanceProps.IsFirstInGroup = true;
			toggleTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

			// Design mode ends the menu with the insert submenu and the convert tool type item,
			// each starting a new group.
			if ( isDesignMode )
			{
				int newToolMenuIndex = manager.Tools.IndexOf( NewToolPopupMenuKey );
				if ( newToolMenuIndex < 0 )
					DesignerUtilities.CreateNewToolPopupMenu( manager );

				ToolBase ntool = menu.Tools.AddTool( NewToolPopupMenuKey );
				ntool.InstanceProps.IsFirstInGroup = true;

				// Unlike the shared submenus, "convert_tool_type" is added without an existence
				// check, like the other fixed items of this menu.
				tool = new ButtonTool( "convert_tool_type" );
				manager.Tools.Add( tool );
				menu.Tools.AddTool( "convert_tool_type" );
				menu.Tools[ "convert_tool_type" ].SharedProps.Caption = SR.GetString( "CustomizeDlgConvertToolType" );
				menu.Tools[ "convert_tool_type" ].InstanceProps.IsFirstInGroup = true;
			}

			// The returned menu is the same object now registered in manager.Tools under
			// EditToolPopupMenuKey.
			return menu;
		}

		/// <summary>
		/// Refreshes the edit menu for toolBeingEdited before it is shown: checks the current
		/// display style, fills the ribbon size, button group and control lists, and sets
		/// visibility and enablement from where the tool sits and whether it can be modified. With
		/// createIfMenuIsNull false the menu must already exist, since the result is used without a
		/// null check.
		/// </summary>
		internal static void InitializeEditToolPopupMenu( 
			UltraToolbarsManager internalToolbarsManager, 
			ToolBase toolBeingEdited, 
			bool createIfMenuIsNull,
			bool isDesignMode )
		{
			// The current enabled state is saved so that the finally block restores it rather than
			// forcing ToolClick on.
			bool resumeClickEvent = internalToolbarsManager.EventManager.IsEnabled( ToolbarEventIds.ToolClick );

			try
			{
				// With ToolClick disabled, the Checked and SelectedItemIndex assignments below
				// cannot reach ProcessEditToolPopupMenuClick as if the user had clicked an item.
				internalToolbarsManager.EventManager.SetEnabled( ToolbarEventIds.ToolClick, false );

				PopupMenuTool popupMenuTool = null;

				// Reuses the menu under EditToolPopupMenuKey when present; otherwise builds it,
				// taking the ribbon and image options from the manager that hosts the edited tool.
				if (createIfMenuIsNull)
				{
					int contextMenuToolIndex = internalToolbarsManager.Tools.IndexOf(EditToolPopupMenuKey);
					if (contextMenuToolIndex >= 0)
						popupMenuTool = internalToolbarsManager.Tools[contextMenuToolIndex] as PopupMenuTool;
					else
						popupMenuTool = DesignerUtilities.CreateEditToolPopupMenu(internalToolbarsManager, isDesignMode, toolBeingEdited.ToolbarsManagerInControl);
				}
				else
					popupMenuTool = internalToolbarsManager.Tools[EditToolPopupMenuKey] as PopupMenuTool;

				PopupMenuTool menu = popupMenuTool;

				// Tools that cannot set a display style get all four style items disabled, and the
				// switch below is skipped so none is checked.
				menu.Tools["default_style"].SharedProps.Enabled = toolBeingEdited.CanSetDisplayStyle;
				menu.Tools["text_only_always"].SharedProps.Enabled = toolBeingEdited.CanSetDisplayStyle;
				menu.Tools["text_only_in_menus"].SharedProps.Enabled = toolBeingEdited.CanSetDisplayStyle;
				menu.Tools["image_and_text"].SharedProps.Enabled = toolBeingEdited.CanSetDisplayStyle;

				((StateButtonTool)menu.Tools["default_style"]).Checked = false;
				((StateButtonTool)menu.Tools["text_only_always"]).Checked = false;
				((StateButtonTool)menu.Tools["text_only_in_menus"]).Checked = false;
				((StateButtonTool)menu.Tools["image_and_text"]).Checked = false;

				// Exactly one style item is checked when the resolved style matches one of these
				// four cases; any other resolved style leaves all four unchecked.
				if (toolBeingEdited.CanSetDisplayStyle)
				{
					switch (toolBeingEdited.DisplayStyleResolved)
					{
						case ToolDisplayStyle.DefaultForToolType:
							((StateButtonTool)menu.Tools["default_style"]).Checked = true;
							break;
						case ToolDisplayStyle.ImageAndText:
							((StateButtonTool)menu.Tools["image_and_text"]).Checked = true;
							break;
						case ToolDisplayStyle.TextOnlyAlways:
							((StateButtonTool)menu.Tools["text_only_always"]).Checked = true;
							break;
						case ToolDisplayStyle.TextOnlyInMenus:
							((StateButtonTool)menu.Tools["text_only_in_menus"]).Checked = true;
							break;
						default:
							break;
					} /* switch */
				}

				// These two flags drive several visibility rules below: ribbon-only items appear
				// only for ribbon tools, while style and recently-used items are hidden on the
				// ribbon and the quick access toolbar.
				bool sourceToolIsInRibbon = toolBeingEdited.OwnerIsRibbonGroup;
				bool sourceToolIsOnQat = toolBeingEdited.IsOnQat;

                // The ribbon submenus exist only if CanCustomizerAffectRibbon was true when the
                // menu was built, hence the Exists check.
                if (menu.Tools.Exists(DesignerUtilities.MinRibbonSizePopupMenuKey))
                {
                    menu.Tools[DesignerUtilities.MinRibbonSizePopupMenuKey].SharedProps.Visible = sourceToolIsInRibbon;
                    ListTool listTool = internalToolbarsManager.Tools[DesignerUtilities.MinRibbonSizeListToolKey] as ListTool;
                    // Clearing the selection first makes the next assignment a real change even
                    // when the index equals last time's. The item is found by the enum value's
                    // name because CreateRibbonSizePopupMenus keys each item with ToString() of
                    // the same enum value.
                    listTool.SelectedItemIndex = -1;
                    listTool.SelectedItemIndex = listTool.ListToolItems[toolBeingEdited.InstanceProps.MinimumSizeOnRibbon.ToString()].Index;
                }

                // Same steps for the preferred size list, keyed by PreferredSizeOnRibbon's name.
                if (menu.Tools.Exists(DesignerUtilities.PrefRibbonSizePopupMenuKey))
                {
                    menu.Tools[DesignerUtilities.PrefRibbonSizePopupMenuKey].SharedProps.Visible = sourceToolIsInRibbon;
                    ListTool listTool = internalToolbarsManager.Tools[DesignerUtilities.PrefRibbonSizeListToolKey] as ListTool;
                    listTool.SelectedItemIndex = -1;
                    listTool.SelectedItemIndex = listTool.ListToolItems[toolBeingEdited.InstanceProps.PreferredSizeOnRibbon.ToString()].Index;
                }

                // The combo is hidden for tools outside the ribbon and its items are always
                // cleared, so stale group names from a previously edited tool never remain.
                if (menu.Tools.Exists(DesignerUtilities.ButtonGroupToolKey))
                {
                    ComboBoxTool comboTool = menu.Tools[DesignerUtilities.ButtonGroupToolKey] as ComboBoxTool;
                    comboTool.SharedProps.Visible = sourceToolIsInRibbon;
                    comboTool.ValueList.ValueListItems.Clear();
                    
                    if (sourceToolIsInRibbon)
                    {
                        // Candidate group names come only from tools in the same parent collection
                        // as the edited tool.
                        ToolsCollectionBase sourceToolCollection = toolBeingEdited.ParentCollection;
                        List<string> groupNames = new List<string>();

                        for (int i = 0; i < sourceToolCollection.Count; i++)
                        {
                            ToolBase tool = sourceToolCollection[i];

                            // ShouldSerializeButtonGroup picks tools whose group has been set.
                            // Contains is case-sensitive, so "Edit" and "edit" can both enter the
                            // list here; the loop after sorting removes such pairs.
                            if (tool != null && tool.HasInstanceProps &&
                                tool.InstanceProps.ShouldSerializeButtonGroup() &&
                                !groupNames.Contains(tool.InstanceProps.ButtonGroup))
                            {
                                groupNames.Add(tool.InstanceProps.ButtonGroup);
                            }
                        }

                        // Sorting ignores case so that names differing only in case end up
                        // adjacent.
                        groupNames.Sort(StringComparer.CurrentCultureIgnoreCase);

                        for (int i = 0; i < groupNames.Count; i++)
                        {
                            // A name is added only if it differs, ignoring case, from the one
                            // before it. Example: "edit", "Clip", "Edit" sorts to "Clip" then the
                            // two edit spellings, giving two combo items; which edit spelling
                            // survives depends on the sort.
                            if (i == 0 || CaseInsensitiveComparer.Default.Compare(groupNames[i], groupNames[i - 1]) != 0)
                                comboTool.ValueList.ValueListItems.Add(groupNames[i]);
                        }

                        // The combo shows the edited tool's own group, which
                        // ProcessEditToolPopupMenuCloseUp writes back when the menu closes.
                        if (toolBeingEdited.HasInstanceProps)
                            comboTool.Value = toolBeingEdited.InstanceProps.ButtonGroup;
                    }
                }

				// Enable/disable customize/context menu image options.
				//
				if ( menu.Tools.Exists( DesignerUtilities.ImagesMenuKey ) )
				{
					// The images submenu shows only in design mode. Each clear item is enabled
					// only when that size's appearance exists and its Image has been set; the Has
					// checks come first so the chain stops before reading an appearance that is
					// not there.
					menu.Tools[ DesignerUtilities.ImagesMenuKey ].SharedProps.Visible = isDesignMode;
					internalToolbarsManager.Tools[ DesignerUtilities.ClearSmallImageToolKey ].SharedProps.Enabled = toolBeingEdited.SharedProps.HasAppearancesSmall && toolBeingEdited.SharedProps.AppearancesSmall.HasAppearance && toolBeingEdited.SharedProps.AppearancesSmall.Appearance.HasPropertyBeenSet( AppearancePropFlags.Image );
					internalToolbarsManager.Tools[ DesignerUtilities.ClearLargeImageToolKey ].SharedProps.Enabled = toolBeingEdited.SharedProps.HasAppearancesLarge && toolBeingEdited.SharedProps.AppearancesLarge.HasAppearance && toolBeingEdited.SharedProps.AppearancesLarge.Appearance.HasPropertyBeenSet( AppearancePropFlags.Image );
				}

				if ( menu.Tools.Exists( DesignerUtilities.DescriptionOnMenuToolKey ) )
				{
					// The description-on-menu item applies only to tools on a menu or in the
					// application menu area, and only at design time.
					menu.Tools[ DesignerUtilities.DescriptionOnMenuToolKey ].SharedProps.Visible = isDesignMode && ( toolBeingEdited.OwnerIsMenuInternal || toolBeingEdited.OwnerIsApplicationMenuArea );
				}

				// See if the tool being edited is on the application menu area, in which
				// case if there is no icon area, we want to hide the style options
				//
				bool toolOnAppAreaWithIcon = toolBeingEdited.OwnerIsApplicationMenuArea &&
					toolBeingEdited.OwningApplicationMenuArea.SettingsResolved.ShowIconAreaResolved == false;

				// toolOnAppAreaWithIcon is true when the tool sits in the application menu area
				// and that area's icon area is not shown; in that case, and for ribbon and quick
				// access toolbar tools, the four style items are hidden.
				bool displayStyleMenuVisible = !toolOnAppAreaWithIcon &&
					!sourceToolIsInRibbon && 
					!sourceToolIsOnQat;

				((StateButtonTool)menu.Tools["default_style"]).SharedProps.Visible = displayStyleMenuVisible;
				((StateButtonTool)menu.Tools["text_only_always"]).SharedProps.Visible = displayStyleMenuVisible;
				((StateButtonTool)menu.Tools["text_only_in_menus"]).SharedProps.Visible = displayStyleMenuVisible;
				((StateButtonTool)menu.Tools["image_and_text"]).SharedProps.Visible = displayStyleMenuVisible;
				
				((TextBoxTool)menu.Tools["name"]).EditValue = toolBeingEdited.CaptionResolved;
				((StateButtonTool)menu.Tools["begin_a_group"]).Checked = toolBeingEdited.IsFirstInGroupResolved;
				
				((StateButtonTool)menu.Tools["recently_used"]).Checked = toolBeingEdited.RecentlyUsedResolved;
				// Recently-used state has no meaning on the ribbon or quick access toolbar, so the
				// item is hidden there.
				menu.Tools["recently_used"].SharedProps.Visible = !sourceToolIsInRibbon && !sourceToolIsOnQat;

				// The convert item is hidden for task pane tools and for tools not attached to a
				// toolbars manager.
				if (menu.Tools.Exists("convert_tool_type"))
				{
					if (toolBeingEdited is TaskPaneTool)
						menu.Tools["convert_tool_type"].SharedProps.Visible = false;
					else
						menu.Tools["convert_tool_type"].SharedProps.Visible = toolBeingEdited.ToolbarsManager != null;
				}

				// Only control container tools can choose a control, and the color picker is
				// excluded even though it reports itself as one.
				if (menu.Tools.Exists(DesignerUtilities.ControlsListPopupMenuKey))
				{
					bool showControlSelectionMenu = toolBeingEdited.IsControlContainer;
					if (showControlSelectionMenu && toolBeingEdited is PopupColorPickerTool)
						showControlSelectionMenu = false;
					menu.Tools[DesignerUtilities.ControlsListPopupMenuKey].SharedProps.Visible = showControlSelectionMenu;

					// The list tool was registered together with the control list submenu in
					// CreateControlListPopupMenu, so it exists whenever that submenu does; it is
					// cleared on every open.
					ListTool listTool = internalToolbarsManager.Tools["list_controls_tool"] as ListTool;
					listTool.ListToolItems.Clear();

					if (showControlSelectionMenu)
					{
						// The choices come from the standard values that the Control property's
						// converter of ControlContainerTool returns for this tool, through the
						// context class defined at the top of this class.
						ITypeDescriptorContext typeDescriptorContext = new ToolbarsManagerTypeDescriptorContext (toolBeingEdited.ToolbarsManager, toolBeingEdited);
						System.Collections.ICollection controlStandardValues = null;
						PropertyDescriptor pd = TypeDescriptor.GetProperties (typeof (ControlContainerTool)) ["Control"];
						if (pd != null)
						{
							TypeConverter tc = pd.Converter;
							if (tc != null)
							{
								controlStandardValues = tc.GetStandardValues (typeDescriptorContext);
							}
						}
					
						// A missing descriptor, converter or value list becomes an empty array, so
						// the list stays empty instead of failing.
						if (controlStandardValues == null)
							controlStandardValues = new object[0];
						foreach (object o in controlStandardValues)
						{
							Control control = o as Control;
							// A null standard value becomes a localized "none" entry; other values
							// are shown by their Name property. The flag passed to Add is true
							// only for the item matching the tool's current Control, and Tag keeps
							// the control for ProcessControlListPopupMenuClick.
							string controlName = control == null ? SR.GetString("NoneLiteral") : TypeDescriptor.GetProperties (o) ["Name"].GetValue (o) as string;
							ListToolItem item = listTool.ListToolItems.Add (null, controlName, control == toolBeingEdited.Control);
							item.Tag = control;
							if (control == toolBeingEdited.Control)
							{
								// The selection is set only when it differs, so an already
								// selected item is not reassigned.
								if (listTool.SelectedItem != item)
									listTool.SelectedItemIndex = item.Index;
							}
						}
					}
				}

				// "edit_image" exists only in runtime menus built with AllowImageEditing, and its
				// presence implies the copy, paste and reset items exist too.
				if ( menu.Tools.Exists( "edit_image" ) )
				{
					// Allow the button image to be changed only if the tool displays an
					// image and image editing is enabled
					//
					bool imageCanBeChanged = toolBeingEdited.InstanceDisplaysImage && toolBeingEdited.ToolbarsManagerInControl.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowImageEditing );

					// Copy starts from the same answer as edit and is narrowed below to tools that
					// actually resolve an image.
					bool copyImageEnabled = imageCanBeChanged;

					if ( imageCanBeChanged )
					{
						// Copying is only enabled when an image has been set for the tool.
						//
						AppearanceData appData = new AppearanceData();
						AppearancePropFlags flags = AppearancePropFlags.Image;
						// Only the Image flag is requested, so the resolve reports just whether an
						// image applies to this tool.
						toolBeingEdited.ResolveAppearance( false, ref appData, ref flags, false, false );

						copyImageEnabled = appData.HasPropertyBeenSet( AppearancePropFlags.Image );
					}

					bool pasteImageEnabled = false;

					// Pasting is only enabled when the clipboard holds a bitmap.
					if ( imageCanBeChanged )
					{
						// Clipboard access can throw when the clipboard is unavailable; the empty
						// catch leaves paste disabled in that case.
						try
						{
							IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();

							if ( iData != null && iData.GetDataPresent( DataFormats.Bitmap ) )
								pasteImageEnabled = true;
						}
						catch{}
					}

					menu.Tools[ "copy_image" ].SharedProps.Enabled = copyImageEnabled;
					menu.Tools[ "paste_image" ].SharedProps.Enabled = pasteImageEnabled;
					// Reset is enabled only when a customized image has been assigned, since that
					// is the value the reset clears.
					menu.Tools[ "reset_image" ].SharedProps.Enabled = imageCanBeChanged && toolBeingEdited.CustomizedImage != null;
					menu.Tools[ "edit_image" ].SharedProps.Enabled = imageCanBeChanged;
				}

				{
					// Tools that cannot be modified have their style items and the reset and edit
					// image items disabled after the rules above; copy and paste keep the state
					// computed earlier.
					bool canBeModifiedByUser = toolBeingEdited.CanBeModified;

					if ( !canBeModifiedByUser )
					{
						menu.Tools[ "default_style" ].SharedProps.Enabled = false;
						menu.Tools[ "text_only_always" ].SharedProps.Enabled = false;
						menu.Tools[ "text_only_in_menus" ].SharedProps.Enabled = false;
						menu.Tools[ "image_and_text" ].SharedProps.Enabled = false;

						if ( menu.Tools.Exists ( "edit_image" ) )
						{
							menu.Tools["reset_image"].SharedProps.Enabled = false;
							menu.Tools["edit_image"].SharedProps.Enabled = false;
						}			
					}

					// Convert, reset, delete, name, begin-a-group and recently-used follow
					// CanBeModified directly, overriding any earlier enablement.
					if (menu.Tools.Exists("convert_tool_type"))
						menu.Tools["convert_tool_type"].SharedProps.Enabled = canBeModifiedByUser;
					menu.Tools[ "reset" ].SharedProps.Enabled = canBeModifiedByUser;
					menu.Tools[ "delete" ].SharedProps.Enabled = canBeModifiedByUser;
					menu.Tools[ "name" ].SharedProps.Enabled = canBeModifiedByUser;
					menu.Tools[ "begin_a_group" ].SharedProps.Enabled = canBeModifiedByUser;
					menu.Tools[ "recently_used" ].SharedProps.Enabled = canBeModifiedByUser;
					if ( menu.Tools.Exists( "list_controls_tool" ) )
						internalToolbarsManager.Tools[ "list_controls_tool" ].SharedProps.Enabled = canBeModifiedByUser;
					if ( menu.Tools.Exists( DesignerUtilities.ButtonGroupToolKey ) )
						internalToolbarsManager.Tools[DesignerUtilities.ButtonGroupToolKey].SharedProps.Enabled = canBeModifiedByUser;
					if (menu.Tools.Exists(MinRibbonSizePopupMenuKey))
						internalToolbarsManager.Tools[DesignerUtilities.MinRibbonSizePopupMenuKey].SharedProps.Enabled = canBeModifiedByUser;
					if (menu.Tools.Exists(PrefRibbonSizePopupMenuKey))
						internalToolbarsManager.Tools[DesignerUtilities.PrefRibbonSizePopupMenuKey].SharedProps.Enabled = canBeModifiedByUser;
				}
			}
			finally
			{
				// Restores the state saved at entry even when an exception escapes from the
				// refresh above.
				internalToolbarsManager.EventManager.SetEnabled( ToolbarEventIds.ToolClick, resumeClickEvent );
			}
		}

		/// <summary>
		/// Applies the edit menu item that was clicked to toolBeingEdited and returns true, or
		/// returns false for a key this menu does not own so that the caller can offer the click to
		/// other handlers. After any handled click, the tool's parent element is dirtied so it
		/// redraws.
		/// </summary>
		internal static bool ProcessEditToolPopupMenuClick( ToolBase toolBeingEdited, bool designMode, ToolClickEventArgs e )
		{
			if ( e.Tool.Key == "reset" )
			{
				// Reset the tool state.
				
				toolBeingEdited.ResetState();
			}
			else if ( e.Tool.Key == "delete" )
			{
				// Delete the tool.

				UltraToolbarsManager toolbarsManager = toolBeingEdited.ToolbarsManager;

				// The manager is read before Delete so that ToolBeingCustomized can still be
				// cleared on it afterwards.
				toolBeingEdited.Delete();

				// Set the tool being edited to null as it has
				// just been deleted
				//
				toolbarsManager.ToolBeingCustomized = null;
			}
			else if ( e.Tool.Key == "default_style" ||
				e.Tool.Key == "text_only_always" ||
				e.Tool.Key == "text_only_in_menus" ||
				e.Tool.Key == "image_and_text" )
			{
				// The style stays Default when the clicked item ends up unchecked; a checked item
				// maps to its matching ToolDisplayStyle.
				ToolDisplayStyle style = ToolDisplayStyle.Default;

				if ( e.Tool.Key == "default_style" )
				{
					style = ((StateButtonTool)e.Tool).Checked ? ToolDisplayStyle.DefaultForToolType : style;
				}
				else if ( e.Tool.Key == "text_only_always" )
				{
					style = ((StateButtonTool)e.Tool).Checked ? ToolDisplayStyle.TextOnlyAlways : style;
				}
				else if ( e.Tool.Key == "text_only_in_menus" )
				{
					style = ((StateButtonTool)e.Tool).Checked ? ToolDisplayStyle.TextOnlyInMenus : style;
				}
				else if ( e.Tool.Key == "image_and_text" )
				{
					style = ((StateButtonTool)e.Tool).Checked ? ToolDisplayStyle.ImageAndText : style;
				}

				// At design time the value goes where a non-default style already lives. If
				// SharedProps is Default and InstanceProps is set, the instance changes; if both
				// are Default, or SharedProps is set, SharedProps changes and the instance keeps
				// its value.
				if ( designMode )
				{
					// If the general display style is default then use the instance style
					// if it has been set, otherwise use the general style
					//
					if ( toolBeingEdited.SharedProps.DisplayStyle == ToolDisplayStyle.Default )
					{
						if ( toolBeingEdited.InstanceProps.DisplayStyle == ToolDisplayStyle.Default )
						{
							toolBeingEdited.SharedProps.DisplayStyle = style;
						}
						else
						{
							toolBeingEdited.InstanceProps.DisplayStyle = style;
						}
					}
					else
					{
						toolBeingEdited.SharedProps.DisplayStyle = style;
					}
				}
				else
				{
					// At runtime only the customized style changes, so the designed SharedProps
					// and InstanceProps stay as they were.
					toolBeingEdited.CustomizedDisplayStyle = style;
				}

				// A toolbar tool's display style changes its size, so the dock area contents are
				// refreshed to lay the toolbar out again.
				if ( toolBeingEdited.OwnerIsToolbarInternal && null != toolBeingEdited.OwningToolbarInternal )
					toolBeingEdited.OwningToolbarInternal.RefreshDockAreaContents();
			}

			else if ( e.Tool.Key == "begin_a_group" )
			{
				// Toggle the begin a group flag.

				if ( designMode )
				{
					// Design mode writes the instance's IsFirstInGroup; runtime stores
					// DefaultableBoolean.True or False as the customized value instead.
					toolBeingEdited.InstanceProps.IsFirstInGroup = ((StateButtonTool)e.Tool).Checked;
				}
				else
				{
					toolBeingEdited.CustomizedIsFirstInGroup = ((StateButtonTool)e.Tool).Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
				}
				
				// The owner is refreshed so the new separator appears: a menu's drop-down, the
				// application menu's drop-down, or a toolbar's dock area, checked in that order.
				if ( toolBeingEdited.OwnerIsMenuInternal && null != toolBeingEdited.OwningMenuInternal )
					toolBeingEdited.OwningMenuInternal.RefreshDropDownContents();
				else if (toolBeingEdited.OwnerIsApplicationMenuArea)
					toolBeingEdited.OwningApplicationMenuArea.ApplicationMenu.RefreshDropDownContents();
				else if ( toolBeingEdited.OwnerIsToolbarInternal && null != toolBeingEdited.OwningToolbarInternal )
					toolBeingEdited.OwningToolbarInternal.RefreshDockAreaContents();

			}
			else if ( e.Tool.Key == "recently_used" )
			{
				if ( designMode )
				{
					toolBeingEdited.InstanceProps.RecentlyUsed = ((StateButtonTool)e.Tool).Checked;
				}
				else
				{
					toolBeingEdited.CustomizedRecentlyUsed = ((StateButtonTool)e.Tool).Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
				}
			}
			else if (e.Tool.Key == "convert_tool_type")
			{
				// Designer change notifications are turned off while the convert dialog runs and
				// restored in the finally block, and the dialog is disposed afterwards.
				if (toolBeingEdited.ToolbarsManager != null)
				{
					CustomizeDialogConvertTool customizeDialog = new CustomizeDialogConvertTool(toolBeingEdited);
					UltraToolbarsManager manager = toolBeingEdited.ToolbarsManager;
					bool oldNotificationsSetting = manager.DesignerChangeNotificationsEnabled;
					manager.DesignerChangeNotificationsEnabled = false;
					try
					{
						DesignerUtilities.ShowDialog(toolBeingEdited.ToolbarsManager, customizeDialog, true);
					}
					finally
					{
						manager.DesignerChangeNotificationsEnabled = oldNotificationsSetting;
					}
					customizeDialog.Dispose();
				}
			}
			else if ( e.Tool.Key == "edit_image" )
			{
				// GetToolImage returns an image that this handler owns, so it is disposed in the
				// finally block once the editor is done with it.
				Image image = DesignerUtilities.GetToolImage( toolBeingEdited );
				
				try
				{
					CustomizeDialogImageEditor editImageDlg;

					if ( image != null )
						editImageDlg = new CustomizeDialogImageEditor( image, true );
					else
						editImageDlg = new CustomizeDialogImageEditor( toolBeingEdited.ToolbarsManager.GetToolImageSize( toolBeingEdited ), true );
					
					// The editor starts from the tool's current image or, when none resolves, from
					// a blank image of the size the manager uses for this tool, and it caps sizes
					// at the manager's large image size.
					editImageDlg.MaximumImageSize = toolBeingEdited.ToolbarsManagerInControl.ImageSizeLarge;
					editImageDlg.ToolbarStyle = toolBeingEdited.ToolbarsManagerInControl.StyleResolved;
					CustomizeDialog customizeDlg = toolBeingEdited.ToolbarsManagerInControl.CustomizeDialog as CustomizeDialog;
					
					if (customizeDlg != null)
						editImageDlg.UseAppStyling = customizeDlg.UseAppStyling;

                    // Use the DockWithinContainer as the owner of the 'Save Changes' message box
                    // when there is no customize dialog.
                    IWin32Window owner = toolBeingEdited.ToolbarsManagerInControl.CustomizeDialog == null ? toolBeingEdited.ToolbarsManagerInControl.DockWithinContainer : toolBeingEdited.ToolbarsManagerInControl.CustomizeDialog.DialogOwner;

					// Auto close-up is suspended while the modal editor is open so the open
					// customize drop-downs stay up, and the finally block resumes it even if
					// ShowDialog throws.
					Infragistics.Win.DropDownManager.SuspendAutoCloseUp();
					try
					{
						DesignerUtilities.ShowDialog( toolBeingEdited.ToolbarsManagerInControl, editImageDlg, true );
					}
					finally
					{
						Infragistics.Win.DropDownManager.ResumeAutoCloseUp();
					}

					// The user is asked to save only when the editor reports changes; answering
					// Yes stores the editor's image as the tool's customized image, and No leaves
					// the tool untouched.
					if ( editImageDlg.IsModified )
					{
						if ( DialogResult.Yes == Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( owner,
							SR.GetString("CustomizeImg_SaveChanges"),
							SR.GetString("CustomizeImg_Title"),
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question ) )
						{
							toolBeingEdited.CustomizedImage = editImageDlg.Image;
						}
					}

					editImageDlg.Dispose();
				}
				finally
				{
					if ( image != null )
						image.Dispose();
				}
			}
			else if ( e.Tool.Key == "copy_image" )
			{
				// Copies the tool's image to the clipboard. Any exception in fetching, remapping
				// or placing it is swallowed, so a failed copy leaves the clipboard as it was.
				Image image;

				try
				{
					image = DesignerUtilities.GetToolImage( toolBeingEdited );

					Image workingImage = null;
					ImageAttributes attr = null;

					if ( image != null )
					{
						try
						{
							// map the transparent color to white
							//
							attr = new ImageAttributes();
							ColorMap colorMap = new ColorMap();

							// The remap replaces the color whose alpha, red, green and blue are
							// all zero with opaque white in the copy that goes to the clipboard.
							colorMap.OldColor = Color.FromArgb( 0, 0, 0, 0 );
							colorMap.NewColor = Color.White;

							attr.SetRemapTable( new ColorMap[]{ colorMap } );

							// The remapped working copy is what goes to the clipboard, and the
							// finally block disposes it together with the attributes and the
							// source image.
							workingImage = DrawUtility.CopyImage( image, attr );

							if ( workingImage != null )
								System.Windows.Forms.Clipboard.SetDataObject( workingImage, true );
						}
						finally
						{
							if ( attr != null )
								attr.Dispose();

							if ( workingImage != null )
								workingImage.Dispose();

							image.Dispose();
						}
					}
				}
				catch{}
			}
			else if ( e.Tool.Key == "paste_image" )
			{
				// Pastes the clipboard bitmap as the customized image. A clipboard without a
				// bitmap makes the cast yield null, which clears the customized image; exceptions
				// are swallowed.
				try 
				{
					IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
					Image pastedImage = iData.GetData( DataFormats.Bitmap ) as Image;

					toolBeingEdited.CustomizedImage = pastedImage;
				} 
				catch{}
			}
			else if ( e.Tool.Key == "reset_image" )
			{
				// Clearing the customized image lets the tool fall back to its designed image.
				toolBeingEdited.CustomizedImage = null;
			}
			else if ( e.Tool.Key == DesignerUtilities.DescriptionOnMenuToolKey )
			{
				// Opens the modal type editor for the DescriptionOnMenu property of the tool's
				// SharedProps.
				DesignerUtilities.ShowUITypeEditor( toolBeingEdited.SharedProps, "DescriptionOnMenu", toolBeingEdited.ToolbarsManagerInControl );
			}
			else
			{
				return false;
			}
			
			// Reached only for handled keys; dirtying the parent's children makes the tool redraw
			// with its new state.
			if ( null != toolBeingEdited.UIElement )
				toolBeingEdited.UIElement.Parent.DirtyChildElements( true );
			
			return true;
		}

		/// <summary>
		/// Commits the name box and the button group combo when the edit menu closes. Returns false
		/// for other menus, and true when this menu closes even if it can no longer be found.
		/// </summary>
		internal static bool ProcessEditToolPopupMenuCloseUp( ToolBase toolBeingEdited, bool designMode,
			ToolDropdownEventArgs e )
		{
			if ( e.Tool.Key != EditToolPopupMenuKey )
				return false;

			UltraToolbarsManager manager = e.Tool.ToolbarsManager;

			// A missing menu still counts as handled, since the close-up belonged to this menu's
			// key.
			PopupMenuTool menu = manager.Tools[EditToolPopupMenuKey] as PopupMenuTool;
			if ( menu == null )
				return true;

			// In design mode change the caption on the props that already hold
			// one, preferring the shared props.
			//
			if (designMode)
			{
				// At design time the caption goes to whichever props already hold a serialized
				// caption, SharedProps first; if neither does, SharedProps receives it.
				if (toolBeingEdited.SharedProps.ShouldSerializeCaption())
					toolBeingEdited.SharedProps.Caption = ((TextBoxTool)menu.Tools["name"]).EditValue.ToString();
				else if (toolBeingEdited.InstanceProps.ShouldSerializeCaption())
					toolBeingEdited.InstanceProps.Caption = ((TextBoxTool)menu.Tools["name"]).EditValue.ToString();
				else
					toolBeingEdited.SharedProps.Caption = ((TextBoxTool)menu.Tools["name"]).EditValue.ToString();
			}
			else
			{
				// At runtime the caption is stored as the customized caption, and all elements are
				// dirtied because a new caption can change the size of every place the tool
				// appears.
				toolBeingEdited.CustomizedCaption = ((TextBoxTool)menu.Tools["name"]).EditValue.ToString();

				// Once the customized caption has been set, the
				// elements need to be dirtied.
				UltraToolbarsManager mgr = toolBeingEdited.ToolbarsManager;

				if (mgr != null)
					mgr.DirtyAllElements();
			}

            // The button group combo exists only in menus built with ribbon support, so its index
            // is checked before reading it.
            int groupToolIndex = menu.Tools.IndexOf(DesignerUtilities.ButtonGroupToolKey);
            ToolBase comboTool = null;

            if (groupToolIndex >= 0)
                comboTool = menu.Tools[groupToolIndex];

            if (comboTool != null)
            {
                ComboBoxTool cbTool = comboTool as ComboBoxTool;
                object editValue = cbTool.EditValue;

                // A null edit value clears the button group; otherwise its text becomes the group.
                // This is written to InstanceProps in both design and runtime mode.
                toolBeingEdited.InstanceProps.ButtonGroup = editValue == null ? null : editValue.ToString();

                if (toolBeingEdited.UIElement != null)
                    toolBeingEdited.UIElement.Parent.DirtyChildElements(true);
            }
            
			return true;
		}

		/// <summary>
		/// Builds the submenu offering to insert a new tool or an existing one; both buttons are
		/// registered with the manager before being placed on the menu.
		/// </summary>
		internal static PopupMenuTool CreateNewToolPopupMenu( UltraToolbarsManager manager )
		{
			PopupMenuTool menu = new PopupMenuTool( NewToolPopupMenuKey );

			menu.SharedProps.Caption = SR.GetString( "CustomizeDlgInsertNewToolsMenu" );
			manager.Tools.Add( menu );

			ButtonTool tool;
			
			tool = new ButtonTool( "insert_new_tool" );
			manager.Tools.Add( tool );
			menu.Tools.AddTool( "insert_new_tool" );
			tool.SharedProps.Caption = SR.GetString( "CustomizeDlgInsertNewItem" );

			tool = new ButtonTool( "insert_existing_tool" );
			manager.Tools.Add( tool );
			menu.Tools.AddTool( "insert_existing_tool" );
			tool.SharedProps.Caption = SR.GetString( "CustomizeDlgInsertExistingItem" );

			return menu;
		}

		/// <summary>
		/// Refreshes the insert submenu: "insert_existing_tool" is enabled only when
		/// managerBeingDesigned has at least one tool, so with zero tools only a new tool can be
		/// inserted. Returns early if the menu cannot be found.
		/// </summary>
		internal static void InitializeNewToolPopupMenu( 
			UltraToolbarsManager internalToolbarsManager, 
			UltraToolbarsManager managerBeingDesigned,
			bool createIfMenuIsNull )
		{
			// Cache popup menu tool and check for null prior to using it.
			PopupMenuTool popupMenuTool = null;

			if (createIfMenuIsNull)
			{
				int newToolMenuIndex = internalToolbarsManager.Tools.IndexOf( NewToolPopupMenuKey );
				if ( newToolMenuIndex >= 0 )
					popupMenuTool = internalToolbarsManager.Tools[ newToolMenuIndex ] as PopupMenuTool;
				else
					popupMenuTool = DesignerUtilities.CreateNewToolPopupMenu( internalToolbarsManager );
			}
			else
				popupMenuTool = internalToolbarsManager.Tools[NewToolPopupMenuKey] as PopupMenuTool;
				
			PopupMenuTool menu = popupMenuTool;

			if ( menu == null )
				return;

			// Init: Insert Existing Tool.

			// Determine if there is at least one tool
			// in the toolbars manager being designed.
			//
			internalToolbarsManager.Tools[ "insert_existing_tool" ].SharedProps.Enabled = managerBeingDesigned.Tools.Count > 0;
		}

		/// <summary>
		/// Opens the new-tool or existing-tool dialog for the insert submenu and returns true, or
		/// returns false for other keys. Both dialogs run with drop-down auto close-up suspended
		/// and designer change notifications off, each restored in a finally block, and are
		/// disposed after they close.
		/// </summary>
		internal static bool ProcessNewToolPopupMenuClick( UltraToolbarsManager managerBeingDesigned, 
			IToolbarCustomizer customizer, ToolBase sourceTool, ToolClickEventArgs e )
		{
			if ( e.Tool.Key == "insert_new_tool" )
			{
				{
					// The dialog is told where the source tool sits (menu or application menu,
					// toolbar, vertical arrangement, ribbon group, application menu area, quick
					// access toolbar) so it can offer only tool types that fit there; task pane
					// tools are offered only when the source tool is on a task pane menu.
					CustomizeDialogNewTool options = new CustomizeDialogNewTool( managerBeingDesigned, customizer, string.Empty, 
						sourceTool.OwnerIsMenuInternal || sourceTool.OwnerIsApplicationMenuArea, 
						sourceTool.OwnerIsToolbarInternal, sourceTool.IsArrangedVertically, 
						sourceTool.OwnerIsRibbonGroup,
						sourceTool.OwnerIsApplicationMenuArea,
						sourceTool.IsOnQat,
						// Show the task pane tools only if the source tool is on a task pane.
						(sourceTool.OwnerInternal is TaskPaneToolbarMenuTool) 
							? TaskPaneFilterMode.OnlyIncludeTaskPaneTools
							: TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools );

					// Make sure neither this dialog nor the customize dialog closes up if the
					// user clicks on the message box
					//
					Infragistics.Win.DropDownManager.SuspendAutoCloseUp();
				
					// The previous notification setting is saved and restored instead of switching
					// notifications back on unconditionally.
					bool oldNotificationsSetting = managerBeingDesigned.DesignerChangeNotificationsEnabled;
					managerBeingDesigned.DesignerChangeNotificationsEnabled = false;
					try
					{
						DesignerUtilities.ShowDialog( managerBeingDesigned, options, true );
					}
					finally
					{
						// Turn the flag back on now that the Message Box is gone
						//
						Infragistics.Win.DropDownManager.ResumeAutoCloseUp();
						managerBeingDesigned.DesignerChangeNotificationsEnabled = oldNotificationsSetting;
					}
					options.Dispose();
				}
			}
			else if ( e.Tool.Key == "insert_existing_tool" )
			{
				// The tool being edited can also be the clone so we need to get the real tool.
				//
				if ( sourceTool.OwnerIsToolbarInternal
					&& sourceTool.OwningToolbarInternal.IsBumpedToolsToolbar
					&& sourceTool.ClonedFromTool != null )
					sourceTool = sourceTool.ClonedFromTool;

				// Tools on the bumped-tools toolbar can be clones; the check above swaps such a
				// clone for the tool it came from, so the dialog receives the real tool.
				CustomizeDialogExistingTool existingToolDialog = new CustomizeDialogExistingTool( customizer, sourceTool );

				// Make sure neither this dialog nor the customize dialog closes up if the
				// user clicks on the message box
				//
				Infragistics.Win.DropDownManager.SuspendAutoCloseUp();
				
				bool oldNotificationsSetting = managerBeingDesigned.DesignerChangeNotificationsEnabled;
				managerBeingDesigned.DesignerChangeNotificationsEnabled = false;
				try
				{
					DesignerUtilities.ShowDialog( managerBeingDesigned, existingToolDialog, true );
				}
				finally
				{
					// Turn the flag back on now that the Message Box is gone
					//
					Infragistics.Win.DropDownManager.ResumeAutoCloseUp();
					managerBeingDesigned.DesignerChangeNotificationsEnabled = oldNotificationsSetting;
				}
				existingToolDialog.Dispose();
			}
			else
				return false;

			return true;
		}

		/// <summary>
		/// Builds the control-selection submenu with an empty list tool that
		/// InitializeEditToolPopupMenu fills for each edited tool.
		/// </summary>
		internal static PopupMenuTool CreateControlListPopupMenu( UltraToolbarsManager manager )
		{
			PopupMenuTool menu = new PopupMenuTool( ControlsListPopupMenuKey );

			menu.SharedProps.Caption = SR.GetString( "CustomizeDlgSelectControlMenu" );
			manager.Tools.Add( menu );

			ListTool listTool = new ListTool( "list_controls_tool" );
			manager.Tools.Add( listTool );
			menu.Tools.AddTool( "list_controls_tool" );

			return menu;
		}

        /// <summary>
        /// Builds the minimum and preferred ribbon size submenus with one list item per
        /// RibbonToolSize value in each. An item's key is the value's name, its text is the
        /// resource named "CustomizeDlgRibbonSize_" plus that name, and its Tag is the boxed value;
        /// a value named X gets key "X" and the resource "CustomizeDlgRibbonSize_X".
        /// </summary>
        internal static void CreateRibbonSizePopupMenus(UltraToolbarsManager manager)
        {
            PopupMenuTool menu = new PopupMenuTool(MinRibbonSizePopupMenuKey);
            menu.SharedProps.Caption = SR.GetString("CustomizeDlgMinRibbonSizeMenu");
            manager.Tools.Add(menu);

            PopupMenuTool prefSizeMenu = new PopupMenuTool(PrefRibbonSizePopupMenuKey);
            prefSizeMenu.SharedProps.Caption = SR.GetString("CustomizeDlgPreferredRibbonSizeMenu");
            manager.Tools.Add(prefSizeMenu);

            ListTool prefRibbonSizeListTool = new ListTool(PrefRibbonSizeListToolKey);
            ListTool minRibbonSizeListTool = new ListTool(MinRibbonSizeListToolKey);
            // Enum.GetValues returns the values ordered by their underlying numbers, which sets
            // the order of the items in both lists.
            Array sizeValues = Enum.GetValues(typeof(RibbonToolSize));

            for (int i = 0; i < sizeValues.GetLength(0); i++)
            {
                string size = sizeValues.GetValue(i).ToString();
                string sizeText = SR.GetString("CustomizeDlgRibbonSize_" + size);
                ListToolItem prefListToolItem = prefRibbonSizeListTool.ListToolItems.Add(size, sizeText);
                ListToolItem minListToolItem = minRibbonSizeListTool.ListToolItems.Add(size, sizeText);
                // Both items share the boxed enum value as Tag, which ProcessRibbonSizeMenuClick
                // casts back to RibbonToolSize.
                prefListToolItem.Tag = minListToolItem.Tag = sizeValues.GetValue(i);
            }

            manager.Tools.Add(prefRibbonSizeListTool);
            manager.Tools.Add(minRibbonSizeListTool);
            // Each list is registered before the menus place it: the minimum list goes on the
            // minimum menu and the preferred list on the preferred menu.
            menu.Tools.AddTool(MinRibbonSizeListToolKey);
            prefSizeMenu.Tools.AddTool(PrefRibbonSizeListToolKey);
        }

		// Added a context menu which is only visible in design mode
		// for altering the images for menu tools.
		//
		internal static void CreateToolImagesPopupMenu( UltraToolbarsManager manager )
		{
			// All four image tools are registered with the manager first, then placed as small
			// set, small clear, large set, large clear.
			PopupMenuTool menu = new PopupMenuTool( ImagesMenuKey );

			menu.SharedProps.Caption = SR.GetString( "CustomizeDlgImagesMenu" );
			manager.Tools.Add( menu );

			ButtonTool smallImage = new ButtonTool( SmallImageToolKey );
			smallImage.SharedProps.Caption = SR.GetString( "CustomizeDlgSetSmallImage" );
			manager.Tools.Add( smallImage );

			ButtonTool largeImage = new ButtonTool( LargeImageToolKey );
			largeImage.SharedProps.Caption = SR.GetString( "CustomizeDlgSetLargeImage" );
			manager.Tools.Add( largeImage );

			ButtonTool clearSmallImage = new ButtonTool( ClearSmallImageToolKey );
			clearSmallImage.SharedProps.Caption = SR.GetString( "CustomizeDlgClearSmallImage" );
			manager.Tools.Add( clearSmallImage );

			ButtonTool clearLargeImage = new ButtonTool( ClearLargeImageToolKey );
			clearLargeImage.SharedProps.Caption = SR.GetString( "CustomizeDlgClearLargeImage" );
			manager.Tools.Add( clearLargeImage );

			menu.Tools.AddTool( DesignerUtilities.SmallImageToolKey );
			menu.Tools.AddTool( DesignerUtilities.ClearSmallImageToolKey );
			menu.Tools.AddTool( DesignerUtilities.LargeImageToolKey );
			menu.Tools.AddTool( DesignerUtilities.ClearLargeImageToolKey );
		}

		/// <summary>
		/// Handles the images submenu: the set items open the modal Image editor on the small or
		/// large appearance, and the clear items set that appearance's Image to null. Returns false
		/// for any other key.
		/// </summary>
		internal static bool ProcessToolImagesMenuClick( ToolBase toolBeingEdited, bool designMode, 
			ToolClickEventArgs e )
		{
			if ( e.Tool.Key == DesignerUtilities.SmallImageToolKey ||
				e.Tool.Key == DesignerUtilities.LargeImageToolKey )
			{
				object obj;

				if ( e.Tool.Key == DesignerUtilities.SmallImageToolKey )
					obj = toolBeingEdited.SharedProps.AppearancesSmall.Appearance;
				else
					obj = toolBeingEdited.SharedProps.AppearancesLarge.Appearance;

				DesignerUtilities.ShowUITypeEditor( obj, "Image", toolBeingEdited.ToolbarsManagerInControl );

				return true;
			}
			else if ( e.Tool.Key == DesignerUtilities.ClearSmallImageToolKey ||
				e.Tool.Key == DesignerUtilities.ClearLargeImageToolKey )
			{
				AppearanceBase appBase;

				if ( e.Tool.Key == DesignerUtilities.ClearSmallImageToolKey )
					appBase = toolBeingEdited.SharedProps.AppearancesSmall.Appearance;
				else
					appBase = toolBeingEdited.SharedProps.AppearancesLarge.Appearance;

				appBase.Image = null;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Handles a click in either ribbon size list by writing the clicked item's size to the
		/// tool's InstanceProps. A click without a list item, or on another key, returns false.
		/// </summary>
		internal static bool ProcessRibbonSizeMenuClick(ToolBase toolBeingEdited, bool designMode,
			ToolClickEventArgs e)
		{
			if (e.Tool.Key == DesignerUtilities.PrefRibbonSizeListToolKey ||
				e.Tool.Key == DesignerUtilities.MinRibbonSizeListToolKey)
			{
                if (e.ListToolItem != null)
                {
                    // The Tag was set to the RibbonToolSize value in CreateRibbonSizePopupMenus,
                    // so this cast unboxes that value.
                    RibbonToolSize clickedSize = (RibbonToolSize)e.ListToolItem.Tag;

                    if (e.Tool.Key == DesignerUtilities.PrefRibbonSizeListToolKey)
                    {
                        toolBeingEdited.InstanceProps.PreferredSizeOnRibbon = clickedSize;
                    }
                    else
                    {
                        toolBeingEdited.InstanceProps.MinimumSizeOnRibbon = clickedSize;
                    }

                    return true;
                }
			}

			return false;
		}

		/// <summary>
		/// Assigns the control stored in the clicked list item's Tag to the tool; the "none" entry
		/// carries a null Tag and clears it. The method returns false in every case.
		/// </summary>
		internal static bool ProcessControlListPopupMenuClick( ToolBase toolBeingEdited, bool designMode,
			ToolClickEventArgs e )
		{
			if ( e.Tool.Key == "list_controls_tool" )
				toolBeingEdited.Control = e.ListToolItem.Tag as Control;

			return false;
		}

		internal static void AddCollectionToolsToList( ToolsCollectionBase toolsCollection,
			ListBox listBox, CategoryWrapper selectedCategory, bool isDesignMode )
		{
			AddCollectionToolsToList( toolsCollection, listBox, selectedCategory, isDesignMode, false );
		}

		/// <summary>
		/// ListBox overloads: at design time every tool is listed, while at runtime
		/// ShowInCustomizer and MDI merge filtering apply; no type, visibility or task pane
		/// filtering is done.
		/// </summary>
		internal static void AddCollectionToolsToList(ToolsCollectionBase toolsCollection,
			ListBox listBox, CategoryWrapper selectedCategory, 
			bool isDesignMode, bool addSeparatorEntries )
		{
			DesignerUtilities.AddCollectionToolsToList( toolsCollection, (IList)listBox.Items, selectedCategory, addSeparatorEntries, !isDesignMode, !isDesignMode, 
			null, false, false, false, false, false, false, false, TaskPaneFilterMode.IgnoreTaskPaneInfo );
		}

		internal static void AddCollectionToolsToList( ToolsCollectionBase toolsCollection,
			IList list, CategoryWrapper selectedCategory, bool addSeparatorEntries,
			bool honorShowInCustomizer, bool skipMdiMergeTools, Type limitToType,
			bool ensureVisibleOnMenus, bool ensureVisibleOnToolbars, bool ensureVisibleOnVerticalToolbars, 
			bool ensureVisibleOnRibbonGroup, bool ensureVisibleOnQat, TaskPaneFilterMode taskPaneFilterMode )
		{
			// Passes allowDerivedTypes and ensureNotInherited as false, so a type limit must match
			// exactly and inherited tools are kept.
			DesignerUtilities.AddCollectionToolsToList( toolsCollection,
			list, selectedCategory, addSeparatorEntries,
			honorShowInCustomizer, skipMdiMergeTools, limitToType,
			false, ensureVisibleOnMenus, ensureVisibleOnToolbars, ensureVisibleOnVerticalToolbars, ensureVisibleOnRibbonGroup, ensureVisibleOnQat, false, taskPaneFilterMode );
		}

		/// <summary>
		/// Appends a ToolWrapper to list for each tool in toolsCollection that passes every filter,
		/// in this order: type, placement visibility, task pane mode, MDI merge, ShowInCustomizer,
		/// inheritance, view style support, category. A separator wrapper is added before a
		/// first-in-group tool only if something was added already, so tools A, B (first in group),
		/// C give A, separator, B, C, but no separator leads the list.
		/// </summary>
		internal static void AddCollectionToolsToList(ToolsCollectionBase toolsCollection,
			IList list, CategoryWrapper selectedCategory, bool addSeparatorEntries,
			bool honorShowInCustomizer, bool skipMdiMergeTools, Type limitToType,
			bool allowDerivedTypes, bool ensureVisibleOnMenus, bool ensureVisibleOnToolbars, bool ensureVisibleOnVerticalToolbars,
			bool ensureVisibleOnRibbonGroup, bool ensureVisibleOnQat, bool ensureNotInherited, TaskPaneFilterMode taskPaneFilterMode )
		{
			ToolWrapper lastEntry = null;
			int itemsAdded = 0;

			ValueListItemsCollection itemsCollection = list as ValueListItemsCollection;

			foreach ( ToolBase tool in toolsCollection )
			{
				// Filter based on a specific type
				if ( limitToType != null )
				{
					// For MDI merge tools the type is checked on the underlying tool; a merge tool
					// without one is skipped whenever a type limit is set.
					ToolBase baseType = tool.IsMdiMergeTool ? tool.UnderlyingTool : tool;

					if ( null == baseType )
						continue;

					// Derived classes are only accepted when allowDerivedTypes is set;
					// otherwise the type has to be exact.
					if (allowDerivedTypes)
					{
						// With derived types allowed, a limit of ButtonTool also accepts a
						// subclass such as StateButtonTool if it derives from it; otherwise only
						// the exact type passes.
						if (limitToType.IsAssignableFrom(baseType.GetType()) == false)
							continue;
					}
					else
					{
						if (baseType.GetType() != limitToType)
							continue;
					}
				}

				if (ensureVisibleOnMenus && (tool.IsVisibleOnMenus == false))
					continue;

				if (ensureVisibleOnToolbars && (tool.IsVisibleOnToolbars == false))
					continue;

				if (ensureVisibleOnVerticalToolbars && (tool.IsVisibleOnVerticalToolbars == false))
					continue;

				// Only include tools that can go on the ribbon
				if (ensureVisibleOnRibbonGroup && (tool.IsVisibleOnRibbonGroup == false))
					continue;

				// Only include tools that can go on the Qat
				if (ensureVisibleOnQat && (tool.CanAddToQuickAccessToolbar == false))
					continue;

				// The default mode, like IgnoreTaskPaneInfo, lets every tool through this step.
				switch (taskPaneFilterMode)
				{
					case TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools:
						if (tool is TaskPaneTool)
							continue;
						break;

					case TaskPaneFilterMode.OnlyIncludeTaskPaneTools:
						if (tool is TaskPaneTool == false)
							continue;
						break;

					case TaskPaneFilterMode.IgnoreTaskPaneInfo:
					default:
						break;
				}

				// A merge tool is only included when the tool it merges is not null.
				if ( false == skipMdiMergeTools || (false == tool.IsHiddenByMdiMerge && ( !tool.IsMdiMergeTool || (false == (null == tool.UnderlyingTool) ) ) ) )
				{
					// Reaching here means merge tools are not being skipped, or the tool is not
					// hidden by an MDI merge and, if it is a merge tool, has an underlying tool.
					// ShowInCustomizer and Visible are then read from the underlying tool for
					// merge tools.
					if ( honorShowInCustomizer )
					{
						ToolBase baseTool = null;
						if ( tool.IsMdiMergeTool )
							baseTool = tool.UnderlyingTool;
						else
							baseTool = tool;

						if ( null == baseTool || !baseTool.SharedProps.ShowInCustomizer || !baseTool.SharedProps.Visible )
							continue;
					}

					// With ensureNotInherited set, tools whose InheritedResolved is true are left
					// out.
					if ( ensureNotInherited && tool.InheritedResolved )
						continue;

					// Tools that need Office2007 support are skipped only when their manager
					// reports it does not support that view style; a tool without a manager is
					// kept.
					if (tool.RequiresOffice2007Support && tool.ToolbarsManager != null && tool.ToolbarsManager.SupportsOffice2007ViewStyle == false)
						continue;

                    // Filter by category.
                    //
                    if (selectedCategory == null ||
                        selectedCategory.Type == CategoryType.AllCommands ||
                        (selectedCategory.Type == CategoryType.UnassignedCommands && (tool.CategoryResolved == null || tool.CategoryResolved.Length == 0)) ||
                        ((selectedCategory.Type == CategoryType.UserDefined) && String.Compare(tool.CategoryResolved, selectedCategory.ToString(), true, System.Globalization.CultureInfo.CurrentCulture) == 0))
                    {
						// The category test passes for no category or "all commands", for
						// "unassigned" when the tool's category is null or empty, and for a
						// user-defined category whose text equals the tool's category ignoring
						// case under the current culture. The separator check comes before the
						// tool's own entry.
						if ( itemsAdded > 0 )
						{
							if ( addSeparatorEntries && tool.IsFirstInGroupResolved )
							{
								lastEntry = new ToolWrapper( tool, true );
								list.Add( lastEntry );
							}
						}
						lastEntry = new ToolWrapper( tool );
						
						if ( itemsCollection != null )
							itemsCollection.Add( lastEntry );
						else
							list.Add( lastEntry );
						
						itemsAdded++;
					}
				}
			}
		}


		// Supports a custom entry for unassigned commands.
		//
		internal static int FindCategoryInListControl( CategoryType categoryType, string category, Control control )
		{
			// Supports UltraComboEditor, ComboBox and ListBox and returns -1 for any other
			// control. For UltraComboEditor the wrapper is read from each item's DataValue.
			int numberOfItems;

			if ( control is UltraComboEditor )
				numberOfItems = ((UltraComboEditor)control).Items.Count;
			else if ( control is ComboBox )
				numberOfItems = ((ComboBox)control).Items.Count;
			else if ( control is ListBox )
				numberOfItems = ((ListBox)control).Items.Count;
			else
				return -1;

			// The first matching item wins: an AllCommands or UnassignedCommands item when that
			// type is requested, otherwise any item whose text equals category ignoring case under
			// the current culture. Items that are not CategoryWrappers are skipped.
			for ( int i = 0; i < numberOfItems; i++ )
			{
				CategoryWrapper dataValue = null;

				if ( control is UltraComboEditor  )
					dataValue = ((UltraComboEditor)control).Items[i].DataValue as CategoryWrapper;
				else if ( control is ComboBox  )
					dataValue = ((ComboBox)control).Items[i] as CategoryWrapper;
				else
					dataValue = ((ListBox)control).Items[i] as CategoryWrapper;

				// Check for null prior to accessing properties
				//
				if ( null != dataValue )
				{
					if ( categoryType == CategoryType.AllCommands && dataValue.Type == CategoryType.AllCommands )
						return i;
					else if ( categoryType == CategoryType.UnassignedCommands && dataValue.Type == CategoryType.UnassignedCommands )
						return i;
					else if ( String.Compare( dataValue.Text, category, true, System.Globalization.CultureInfo.CurrentCulture ) == 0 )
						return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Fills control with one CategoryWrapper per distinct category found in Tools and then
		/// MergedTools, avoiding duplicates through FindCategoryInListControl, which ignores case.
		/// The optional entries are inserted at index 0 afterwards, unassigned first and then all
		/// commands, so "all commands" ends up first and "unassigned" second.
		/// </summary>
		internal static void LoadCategoriesIntoControl( UltraToolbarsManager toolbarsManager,
			Control control, bool addUnassignedEntry, bool addAllCommandsEntry )
		{
			CategoryWrapper wrapper = null;

			int index = -1;
			ToolsCollectionBase toolCollection = toolbarsManager.Tools;
			bool unassignedCommandsExist = false;

			// Runs at most two passes: after Tools the loop switches to MergedTools, and after
			// MergedTools it stops. A null MergedTools also ends the loop, because Tools never
			// equals null and the next collection is then null.
			while ( null != toolCollection )
			{
				foreach( ToolBase tool in toolCollection )
				{
					ToolBase baseTool = null;

					if ( tool.IsMdiMergeTool )
						baseTool = tool.UnderlyingTool;
					else
						baseTool = tool;

					// A merge tool is only included when the tool it merges is not null.
					if ( toolbarsManager.IsDesignMode || ( null != baseTool && baseTool.SharedProps.ShowInCustomizer && baseTool.SharedProps.Visible && !tool.IsHiddenByMdiMerge ) && ( !tool.IsMdiMergeTool || (false == (null == tool.UnderlyingTool)) ) )
					{
                        // The condition above reads as IsDesignMode or the runtime test, since &&
                        // binds tighter than ||: in design mode every tool counts, while at
                        // runtime the base tool must exist, be shown in the customizer, be visible
                        // and not be hidden by an MDI merge, and a merge tool needs an underlying
                        // tool.
                        if (ToolbarsManagerUtilities.IsNullOrEmpty(tool.CategoryResolved) == false)
                        {
                            // Add the category.
                            //
                            index = FindCategoryInListControl(CategoryType.UserDefined, tool.CategoryResolved, control);

                            if (index < 0)
                            {
                                wrapper = new CategoryWrapper(tool.CategoryResolved, CategoryType.UserDefined);

                                // add category to command category list
                                if (control is UltraComboEditor)
                                    ((UltraComboEditor)control).Items.Add(wrapper);
                                else if (control is ComboBox)
                                    ((ComboBox)control).Items.Add(wrapper);
                                else
                                    ((ListBox)control).Items.Add(wrapper);
                            }
                        }
                        else
                        {
                            unassignedCommandsExist = true;
                        }
                    }
				}

				// If the toolCollection was the manager's tools collection, once we have
				// processed it, we want to process the merged tools collection.
				//
                if (object.ReferenceEquals(toolCollection, toolbarsManager.MergedTools) == false)
					toolCollection = toolbarsManager.MergedTools;
				else
					toolCollection = null;
			}

			if ( addUnassignedEntry )
			{
                // In design mode the unassigned entry is always added; at runtime only when some
                // included tool had no category.
                if (toolbarsManager.IsDesignMode || unassignedCommandsExist)
                {
                    wrapper = new CategoryWrapper(SR.GetString("CustomizeCategoryUnassigned"), CategoryType.UnassignedCommands);

                    // add category to command category list
                    if (control is UltraComboEditor)
                        ((UltraComboEditor)control).Items.Insert(0, wrapper, wrapper.ToString());
                    else if (control is ComboBox)
                        ((ComboBox)control).Items.Insert(0, wrapper);
                    else
                        ((ListBox)control).Items.Insert(0, wrapper);
                }
			}

			// Inserted last at index 0, so this entry lands above the unassigned entry when both
			// are added.
			if ( addAllCommandsEntry )
			{
				wrapper = new CategoryWrapper( SR.GetString("CustomizeCategoryAllCommands"), CategoryType.AllCommands );

				// add category to command category list
				if ( control is UltraComboEditor )
					((UltraComboEditor)control).Items.Insert( 0, wrapper, wrapper.ToString() );
				else if ( control is ComboBox )
					((ComboBox)control).Items.Insert( 0, wrapper );
				else
					((ListBox)control).Items.Insert( 0, wrapper );
			}
		}

		/// <summary>
		/// Appends the manager's own tools and then its merged tools to the same ListBox, with no
		/// separator entries.
		/// </summary>
		internal static void LoadToolsList( UltraToolbarsManager toolbarsManager, ListBox listBox, 
			CategoryWrapper selectedCategory, bool isDesignMode )
		{
			AddCollectionToolsToList( toolbarsManager.Tools, listBox, selectedCategory, isDesignMode );
			AddCollectionToolsToList( toolbarsManager.MergedTools, listBox, selectedCategory, isDesignMode );
		}

		internal static void ProcessDrawItem( UltraToolbarsManager toolbarsManager, System.Windows.Forms.Form form,
			object sender, DrawItemEventArgs e )
		{
			ProcessDrawItem( toolbarsManager, form.Font, sender, e );
		}

		/// <summary>
		/// Owner-draws one tool entry: a style-specific background and selection, an image column
		/// on the left, then either a separator line or the caption, an editor preview, the tool
		/// image and a submenu arrow. It returns early for index -1, an unknown sender, an item
		/// that is not a ToolWrapper, or a tool without a manager or owner.
		/// </summary>
		internal static void ProcessDrawItem( UltraToolbarsManager toolbarsManager, Font baseFont,
			object sender, DrawItemEventArgs e )
		{
			if ( e.Index == -1 ) 
				return;

			ToolWrapper wrapper;

			if ( sender is UltraComboEditor )
			{
				wrapper = ((UltraComboEditor)sender).Items[e.Index].DataValue as ToolWrapper;
			}
			else if (sender is ComboBox)
			{
				wrapper = ((ComboBox)sender).Items[ e.Index ] as ToolWrapper;
			}
			else if ( sender is ListBox )
			{
				wrapper = ((ListBox)sender).Items[ e.Index ] as ToolWrapper;
			}
			else
			{
				return;
			}

			if ( wrapper == null )
				return;

			ToolBase tool = wrapper.Tool;

			if (tool == null ||
				tool.ToolbarsManager == null ||
				tool.OwnerIsNull)
				return;
	     
			// Get the Help Line.
			//
			// This is the area on the left hand side of the tool when we are customizing.
			
			Rectangle helpLine = e.Bounds;

			// The left column is as wide as a menu's image area. In the Office2000 style it is 4
			// plus the small image width, so 16-pixel images give 20; other styles add padding,
			// border and image margins from the metrics.
			if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				helpLine.Width = 4 + toolbarsManager.ImageSizeSmall.Width;
			else
				helpLine.Width = toolbarsManager.Metrics.PaddingAroundMenuitem + toolbarsManager.Metrics.MenuBorderThickness + 
					toolbarsManager.ImageSizeSmall.Width + toolbarsManager.Metrics.MenuitemImagePaddingLeft + toolbarsManager.Metrics.MenuitemImagePaddingRight;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = FontData.DefaultResolveOrder;

			bool isOffice2007 = false, isVista = false, isScenic = false;

			// For the Office2007, ScenicRibbon and WindowsVista styles the selected-button
			// appearance is resolved into appData, whose colors paint the rounded highlight and,
			// for Office2007, the text; other styles leave appData unset.
			switch (toolbarsManager.StyleResolved) 
			{
				case ToolbarStyle.Office2007:
					isOffice2007 = true;
					
					ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(
						ref appData, ref flags,
						true, false, false, false, 
						true );
					break;
				case ToolbarStyle.ScenicRibbon:
					isScenic = true;
					ButtonUIElementBase.ResolveScenicRibbonButtonAppearance(
						ref appData, ref flags,
						true, false, false, false, 
						true );
					break;

				case ToolbarStyle.WindowsVista:
					isVista = true;

					ToolbarsManagerUtilities.ResolveVistaMenuItemAppearanceDefaults(ref appData, ref flags, PopupItemInfo.Active);
					break;
			}

			SolidBrush brush = null;
			Pen penBorder = null;

			Rectangle backgroundRect = e.Bounds;
			Rectangle borderRect = backgroundRect;
			Rectangle highlightRect = backgroundRect;
			Rectangle categoryHighlightRect = backgroundRect;

			// Reduce the border height by one to account for the discrepancy in the drawing
			// of the control and the items.
			//
			borderRect.Height -= 1;
			categoryHighlightRect.Height -= 1;
    
			//selected rect now only includes that part not covered by help area
			highlightRect.X += helpLine.Width;
			// The highlight skips the image column: with bounds at x 0 and width 200 and a column
			// of 20, it starts at x 20 with width 180.
			highlightRect.Width -= helpLine.Width;
			highlightRect.Height -= 1;
    
			Rectangle topRect		= helpLine;
			Rectangle bottomRect	= helpLine;

			bottomRect.Y += helpLine.Height - 1;
			bottomRect.Height = 1;

			topRect.Height = 1;

			// Three background branches follow: Office2000 with system colors, OfficeXP with its
			// color table, and every other style with the manager's MSColors and a gradient image
			// column.
			if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
			{
				// clear tool background
				//
				e.Graphics.FillRectangle( SystemBrushes.Control, backgroundRect );
                
				// fill in the selected rect
				//	
				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
				{
					brush = Utilities.CreateSolidBrush( SystemColors.Highlight );
					e.Graphics.FillRectangle( brush, highlightRect );
					brush.Dispose();

					Rectangle modHLightRect = highlightRect;
					modHLightRect.Inflate( -2, -2 );
					Rectangle modHLightRect2 = modHLightRect;
					modHLightRect2.Inflate( -1, -1 );
    
					ControlPaint.DrawFocusRectangle( e.Graphics, modHLightRect,
						SystemColors.HighlightText, SystemColors.Highlight );
				}
			}
			else if ( toolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
			{
				// paint menu item background color.
				brush = Utilities.CreateSolidBrush( XPItemColor.MenuDroppedBackColor );
				e.Graphics.FillRectangle( brush, backgroundRect );
				brush.Dispose();

				// Paint left hand border of help area
				// i.e. the area on the left hand side of the tool when we are customizing a toolbar.
				brush = Utilities.CreateSolidBrush( XPItemColor.MenuIconArea );

				e.Graphics.FillRectangle( brush, helpLine );
				brush.Dispose();

				// fill in the selected rect
				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
				{
					// The selection box is inset by the menu item padding on both sides and by one
					// pixel at top and bottom.
					borderRect.X += toolbarsManager.Metrics.PaddingAroundMenuitem;
					borderRect.Width -= 2 * toolbarsManager.Metrics.PaddingAroundMenuitem;
					borderRect.Inflate( 0, -1 );

					brush = Utilities.CreateSolidBrush( XPItemColor.HighlightMouseOver );
					e.Graphics.FillRectangle( brush, borderRect );
					brush.Dispose();

					penBorder = Utilities.CreatePen( XPItemColor.HighlightBorder );
					e.Graphics.DrawRectangle( penBorder, borderRect );
					penBorder.Dispose();
				}
			}
			else
			{
				// paint menu item background color.
				brush = Utilities.CreateSolidBrush( toolbarsManager.MSColors.MenuDroppedBackColor );
				e.Graphics.FillRectangle( brush, backgroundRect );
				brush.Dispose();

				// Paint left hand border of help area
				// i.e. the area on the left hand side of the tool when we are customizing a toolbar.
				LinearGradientBrush linearBrush = new LinearGradientBrush(
					helpLine,
					toolbarsManager.MSColors.MenuIconAreaGradientLight,
					toolbarsManager.MSColors.MenuIconAreaGradientDark,
					LinearGradientMode.Horizontal );

				e.Graphics.FillRectangle( linearBrush, helpLine );
				linearBrush.Dispose();
				// fill in the selected rect
				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
				{
					borderRect.X += toolbarsManager.Metrics.PaddingAroundMenuitem;
					borderRect.Width -= 2 * toolbarsManager.Metrics.PaddingAroundMenuitem;
					borderRect.Inflate( 0, -1 );
					
					// Styles without a resolved appearance get a flat fill and border; Office2007,
					// ScenicRibbon and WindowsVista get a rounded, clipped highlight drawn from
					// appData.
					if (!isOffice2007 && !isScenic && !isVista)
					{
						brush = Utilities.CreateSolidBrush(toolbarsManager.MSColors.HighlightPopupMenuItem);
						e.Graphics.FillRectangle(brush, borderRect);
						brush.Dispose();

						penBorder = Utilities.CreatePen(toolbarsManager.MSColors.ToolBorderHighlight);
						e.Graphics.DrawRectangle(penBorder, borderRect);
						penBorder.Dispose();
					}
					else
					{
						Graphics graphics = e.Graphics;
						Region savedRegion = null;
						Region highlightRegion = null;

						try
						{
							// Graphics.Clip returns a copy of the current clip, so the finally
							// block can put the original back and dispose the copy.
							savedRegion = graphics.Clip;
							highlightRegion = DrawUtility.CreateBorderRegion(borderRect, UIElementBorderStyle.Rounded1);
							graphics.IntersectClip(highlightRegion);

							DrawUtility.DrawBackColor(null, e.Graphics, ref appData, borderRect, borderRect, true);

							if (isOffice2007)
							{
								DrawUtility.DrawOffice2007RibbonButtonBorders(
									graphics,
									borderRect,
									borderRect,
									Corners.All,
									appData.BorderColor,
									appData.BorderColor2,
									Office2007ColorTable.Colors.ButtonHighlightBorderInner);
							}
							else if (isScenic)
							{
								DrawUtility.DrawScenicRibbonButtonBorders(graphics, borderRect, borderRect, Corners.All, appData.BorderColor);
							}
							else
							{
								DrawUtility.DrawWindowsVistaToolbarButtonBorders(
									graphics,
									borderRect,
									borderRect,
									Corners.All,
									appData.BorderColor,
									appData.BorderColor2);
							}
						}
						finally
						{
							if (savedRegion != null)
							{
								graphics.Clip = savedRegion;
								savedRegion.Dispose();
							}

							if (highlightRegion != null)
								highlightRegion = null;
						}
					}
				}
			}

			// If the tool is a separator, draw it and return here.
			//
			if ( wrapper.IsSeparator )
			{
				// The Office2000 separator is an etched pair, a dark line with a light one a pixel
				// below, inset 16 pixels from each side; with a height of 20 the lines sit at y +
				// 9 and y + 10.
				if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				{
					Point point1 = new Point(
						e.Bounds.X + 16,
						e.Bounds.Y + ( e.Bounds.Height - 2 ) / 2 ); // subtract two for two lines.

					Point point2 = new Point(
						e.Bounds.Right - 16,
						e.Bounds.Y + ( e.Bounds.Height - 2 ) / 2 );
					
					e.Graphics.DrawLine( SystemPens.ControlDark, point1, point2 );
					
					point1.Offset( 0, 1 );
					point2.Offset( 0, 1 );

					e.Graphics.DrawLine( SystemPens.ControlLight, point1, point2 );
				}
				else
				{
					// Other styles draw a single line from where caption text would start to the
					// right edge of the item.
					Point  firstpoint = new Point(				
						helpLine.Right + toolbarsManager.Metrics.MenuitemTextPaddingLeft,  // menu reserved area + text padding. 
						e.Bounds.Y + ( e.Bounds.Height - 2 ) / 2 ); // subtract two for two lines.

					Point secondpoint = new Point(
						e.Bounds.Right, 
						e.Bounds.Y + ( e.Bounds.Height - 2 ) / 2 );

					if ( toolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
						penBorder = Utilities.CreatePen( XPItemColor.ToolSeparator );
					else
						penBorder = Utilities.CreatePen( toolbarsManager.MSColors.SeparatorDark );

					e.Graphics.DrawLine( penBorder, firstpoint, secondpoint );
					penBorder.Dispose();
				}

				return;
			}

			// Captions stay on one line, are cut at a word with an ellipsis, and hide any hotkey
			// underline.
			StringFormat nearFormat = new StringFormat( StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap );
			nearFormat.Trimming = StringTrimming.EllipsisWord;
			nearFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

			AppearanceData dummyData = new AppearanceData();
			// Measuring "Wg" gives a line height that covers both capitals and descenders, which
			// is used to center the text vertically.
			Size fontSize = toolbarsManager.MeasureString( ref dummyData, baseFont, "Wg" );

			// Deduct the arrow width from the text area of popup tools so that the text
			// doesn't get drawn overlapping the arrow bitmap.
			//
			// The DrawString uses a rect with a width of 0 to mean the whole width of the 
			// screen so we need to make sure we pass in a minimum of 1.
			//
			int arrowWidth = toolbarsManager.Metrics.MenuitemArrowAreaWidth / 2;
			// Popup tools lose half the arrow area, and every caption loses 35 more pixels for a
			// shortcut, floored at 1. Example: width 200 with an arrow area of 16 gives 200 - 8 -
			// 35 = 157.
			ToolBase underlyingTool = tool.UnderlyingTool;
			float rectWidth			= underlyingTool is PopupToolBase ? (float) backgroundRect.Width - arrowWidth : (float) backgroundRect.Width;
			float rectHeight		= backgroundRect.Height;

			// Allow for 35px for the shortcut if applicable
			//
			rectWidth = Math.Max( rectWidth - 35, 1 );

			// The caption starts after the image column plus the text padding and is centered
			// vertically; height 22 with a font height of 15 gives an offset of 3 through integer
			// division.
			RectangleF r			= new RectangleF ( helpLine.Right + toolbarsManager.Metrics.MenuitemTextPaddingLeft, 
                                                       backgroundRect.Y + ( backgroundRect.Height - fontSize.Height ) / 2,  // vertically centered.
                                                       rectWidth,
                                                       rectHeight ); 

			// The Office2000 style draws selected text in HighlightText; otherwise Office2007 uses
			// the resolved fore color and all other styles use ControlText.
			if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected && toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
			{
				SolidBrush brushText = new SolidBrush( SystemColors.HighlightText );
				try
				{
					Infragistics.Win.DrawUtility.DrawString( e.Graphics, wrapper.ToString(), e.Font, brushText, r, nearFormat, toolbarsManager.GdiDrawStringFlags );
				}
				finally
				{
					if ( brushText != null )
						brushText.Dispose();
				}
			}
			else
			{
				// Resolve the foreground color.
				//
                Color foreColor = isOffice2007 ? appData.ForeColor : SystemColors.ControlText;

				SolidBrush brushText = new SolidBrush( foreColor );

				try
				{
					Infragistics.Win.DrawUtility.DrawString( e.Graphics, wrapper.ToString(), e.Font, brushText, r, nearFormat, toolbarsManager.GdiDrawStringFlags );
				}
				finally
				{
					if ( brushText != null )
						brushText.Dispose();
				}
			}

			// The caption is measured again with a 10000-pixel width so its real drawn width
			// decides whether an editor preview fits.
			fontSize = Infragistics.Win.DrawUtility.MeasureString( e.Graphics, wrapper.ToString(), e.Font, 10000, nearFormat, toolbarsManager.GdiDrawStringFlags ).ToSize();

			// An editor preview is drawn only when more than 15 pixels remain to the right of the
			// caption; item right 200, text start 28 and text width 100 leave 72.
			if ( null != tool.Editor && backgroundRect.Right - ( Convert.ToInt32( r.X ) + fontSize.Width ) > 15 )
			{
				ControlUIElementBase dockArea = toolbarsManager.GetDockAreaControlElement();

				if ( null != dockArea )
				{
					UIElement oldEditorElement = tool.Editor.GetEmbeddableElement( 
						dockArea, 
						toolbarsManager.EmbeddableEditorOwner,
						tool, null ); 

					Rectangle editorRect = new Rectangle( 
						Convert.ToInt32( r.X ) + fontSize.Width + 4, // 4 to account for a 3d border and 1 for the padding.
						e.Bounds.Y,
						e.Bounds.Width - fontSize.Width - helpLine.Width - 4,
						e.Bounds.Height - 1 );

					// The preview starts 4 pixels right of the caption and runs to the item's
					// right edge.
					editorRect.X = Convert.ToInt32( r.X ) + fontSize.Width + 4;
					editorRect.Width = e.Bounds.Right - editorRect.X;


					if ( null != oldEditorElement )
					{
						oldEditorElement.Rect = editorRect;
						oldEditorElement.Draw( e.Graphics, editorRect, false, Infragistics.Win.AlphaBlendMode.Disabled );
					}

					// When selected, the highlight border is drawn again so it stays on top of the
					// editor preview.
					if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
					{
						if ( toolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
						{
							penBorder = Utilities.CreatePen( XPItemColor.HighlightBorder );
							e.Graphics.DrawRectangle( penBorder, borderRect );
							penBorder.Dispose();
						}
						else if ( null != toolbarsManager.MSColors )
						{
							penBorder = Utilities.CreatePen( toolbarsManager.MSColors.ToolBorderHighlight );
							e.Graphics.DrawRectangle( penBorder, borderRect );
							penBorder.Dispose();
						}
						else
						{
							Rectangle modHLightRect = highlightRect;
							modHLightRect.Inflate( -2, -2 );
							Rectangle modHLightRect2 = modHLightRect;
							modHLightRect2.Inflate( -1, -1 );
    
							ControlPaint.DrawFocusRectangle( e.Graphics, modHLightRect,
								SystemColors.HighlightText, SystemColors.Highlight );
						}
					}
				}
			}

			// Draw the image of the tool in the help area.
			//
			AppearancePropFlags imageFlags = AppearancePropFlags.Image;
			// The image is resolved for the tool's current placement, menu or toolbar, so the
			// entry shows the image that tool would display there.
			bool isOnMenu = tool.OwnerIsMenu || tool.OwnerIsApplicationMenuArea;
			bool isOnToolbar = tool.OwnerIsToolbarInternal || tool.OwnerIsToolbarsManager;
			tool.ResolveAppearanceHelper( isOnMenu, isOnToolbar, false, ref dummyData, ref imageFlags, false, false, false, null );

			if ( dummyData.Image != null )
			{
				// For a merged tool the image list comes from the underlying tool's manager,
				// because the image index refers to that manager's list.
				UltraToolbarsManager imageManager = underlyingTool != null ? underlyingTool.ToolbarsManager : tool.ToolbarsManager;
				Image toolImage = dummyData.GetImage( imageManager.ImageListSmall );

				if ( toolImage != null )
				{
					ImageAttributes imageAttr = new ImageAttributes();
					imageAttr.ClearColorKey();

					// The manager's transparent color table is applied only when it returns
					// entries.
					ColorMap[] colorMapTable = imageManager.GetTransparentColorMapTable( dummyData.Image, false, DefaultableBoolean.True );

					if ( colorMapTable != null && colorMapTable.Length > 0 )
						imageAttr.SetRemapTable( colorMapTable );

					// The image is centered in the image column at the manager's small image size.
					Rectangle imageRect = new Rectangle(
						helpLine.X + ( helpLine.Width - toolbarsManager.ImageSizeSmall.Width ) / 2,
						helpLine.Y + ( helpLine.Height - toolbarsManager.ImageSizeSmall.Height ) / 2,
						toolbarsManager.ImageSizeSmall.Width,
						toolbarsManager.ImageSizeSmall.Height );

					if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected && toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					{
						imageRect.Inflate( 1, 1 );
						ControlPaint.DrawBorder3D( e.Graphics, imageRect, Border3DStyle.RaisedOuter, Border3DSide.All );
						imageRect.Inflate( -1, -1 );
					}

					// If drawing with the image's own size throws, the color key is cleared and
					// the draw is retried using the target rectangle's size as the source
					// rectangle.
					try
					{
						e.Graphics.DrawImage( toolImage, imageRect, 0, 0, toolImage.Width, toolImage.Height, GraphicsUnit.Pixel, imageAttr );
					}
					catch
					{
						imageAttr.ClearColorKey();
						e.Graphics.DrawImage( toolImage, imageRect, 0, 0, imageRect.Width, imageRect.Height, GraphicsUnit.Pixel, imageAttr );
					}
				}
			}

			if ( underlyingTool is PopupToolBase )
			{
				// The arrow bitmap uses magenta as its ink color, which is remapped to the text
				// color for the current selection state.
				Image menu = toolbarsManager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Right, ArrowUIElement.ArrowSize.Medium );
			
				ImageAttributes attr = new ImageAttributes();
				Color arrowColor = Color.Empty;

				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected && toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				{
                    arrowColor = SystemColors.HighlightText;
                }
                else
                {
                    arrowColor = SystemColors.ControlText;
                }

                if (arrowColor != Color.Magenta)
                {
                    ColorMap[]  convertColorArray = new ColorMap[1];
					convertColorArray[ 0 ] = new ColorMap();
					convertColorArray[ 0 ].NewColor = arrowColor;
					convertColorArray[ 0 ].OldColor = Color.Magenta;     
					
					attr.SetRemapTable( convertColorArray );
				}
				
				// The arrow takes the rightmost arrowWidth pixels, centered vertically, and its
				// source rectangle matches the target size so the bitmap is not scaled.
				Rectangle dest = backgroundRect;
				dest.X = backgroundRect.Right - arrowWidth;
				dest.Width = arrowWidth;
				dest.Y = dest.Y + ( dest.Height - menu.Size.Height ) / 2;
				dest.Height = menu.Size.Height;

				e.Graphics.DrawImage( menu, dest, 0, 0, dest.Width, dest.Height, GraphicsUnit.Pixel, attr );

				// Draw the segmented arrow style
				//
				PopupToolBase popup = tool.PopupTool;

				if ( null != popup && popup.IsSegmentedDropDownArrowStyle )
				{
					if (toolbarsManager.IsNonOffice2000Style)
					{
						Color penColor = Color.Empty;

						if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
						{
							if (toolbarsManager.StyleResolved == ToolbarStyle.OfficeXP)
								penColor = XPItemColor.HighlightBorder;
							else
								penColor = toolbarsManager.MSColors.ToolBorderHighlight;
						}
						else
						{
							penColor = SystemColors.ControlDark;
						}

						penBorder = Utilities.CreatePen(penColor);
						e.Graphics.DrawLine(penBorder,
							new Point(dest.Left - 8, backgroundRect.Top + 1),
							new Point(dest.Left - 8, backgroundRect.Bottom - 2));
						penBorder.Dispose();
					}
					else
					{
						Color pen2Color = Color.Empty, penColor = Color.Empty;

						pen2Color = SystemColors.ControlLightLight;
						penColor = SystemColors.ControlDark;

						penBorder = Utilities.CreatePen(penColor);
						e.Graphics.DrawLine(penBorder,
							new Point(dest.Left - 9, backgroundRect.Top),
							new Point(dest.Left - 9, backgroundRect.Bottom - 2));
						penBorder.Color = Utilities.GetNonSystemColor (pen2Color);
						e.Graphics.DrawLine(penBorder,
							new Point(dest.Left - 8, backgroundRect.Top),
							new Point(dest.Left - 8, backgroundRect.Bottom - 2));
						penBorder.Dispose();
					}
				}
			}

			if ( nearFormat != null )
				nearFormat.Dispose();
		}

		internal static void ProcessMeasureItem( UltraToolbarsManager toolbarsManager, System.Windows.Forms.Form form, 
			object sender, MeasureItemEventArgs e )
		{
			ProcessMeasureItem( toolbarsManager, form.Font, sender, e );
		}

		/// <summary>
		/// Item height is the larger of the small image height and the text height, plus top and
		/// bottom padding and border, plus 1. Example: image 16, text 15, padding 2 and border 1
		/// give 16 + 4 + 2 + 1 = 23.
		/// </summary>
		internal static void ProcessMeasureItem( UltraToolbarsManager toolbarsManager, Font baseFont, 
			object sender, MeasureItemEventArgs e )
		{
			AppearanceData dummyData = new AppearanceData();
			Size fontSize = toolbarsManager.MeasureString( ref dummyData, baseFont, "Wg" );

			e.ItemHeight = Math.Max( toolbarsManager.ImageSizeSmall.Height, fontSize.Height ) + 2 * 
				toolbarsManager.Metrics.MenuitemPaddingTopBottom + 2 * toolbarsManager.Metrics.MenuItemBorderThickness;

			e.ItemHeight += 1;
		}

		// Shows a dialog owned by the customizer, the container or the designer.
		//
		internal static DialogResult ShowDialog( UltraToolbarsManager manager, Form dialog, bool useCustomizer )
		{
			// The owner is chosen in order: the customize dialog when requested and open; the dock
			// container when the manager is not sited; the IUIService from the site; otherwise a
			// dialog with no explicit owner.
			if ( useCustomizer && manager.CustomizeDialog != null )
				return manager.CustomizeDialog.ShowDialog( dialog );

			if ( manager.Site == null && manager.DockWithinContainer != null )
				return dialog.ShowDialog( manager.DockWithinContainer );

			IUIService ui = manager.Site == null ? null : manager.Site.GetService( typeof( IUIService ) ) as IUIService;

			return ui != null ? ui.ShowDialog( dialog ) : dialog.ShowDialog();
		}

		/// <summary>
		/// Returns false for a null control or one without a handle, because PointToClient needs
		/// the handle; otherwise it tests the converted point against DisplayRectangle.
		/// </summary>
		internal static bool IsPointOverControl( Control control, Point screenPt )
		{
			if ( control != null && control.IsHandleCreated )
				return control.DisplayRectangle.Contains( control.PointToClient( screenPt ) );

			return false;
		}

		// Supports filtering out tool types during the create process
		//
		internal static bool IsToolDefinitionValid( ToolDefinition toolDefinition, bool ensureVisibleOnMenus, bool ensureVisibleOnToolbars, bool ensureVisibleOnVerticalToolbars,
			bool ensureVisibleOnRibbonGroup, bool ensureVisibleOnApplicationMenuArea, bool ensureVisibleOnQat, bool ensureDoesNotRequireOffice2007Support,
			TaskPaneFilterMode taskPaneFilterMode )
		{
			// When none of the menu, toolbar, vertical toolbar, ribbon group or application menu
			// flags is requested the definition is accepted at once, without consulting placement
			// info.
			if ( false == ensureVisibleOnMenus &&
				false == ensureVisibleOnToolbars &&
				false == ensureVisibleOnVerticalToolbars &&
				false == ensureVisibleOnRibbonGroup &&
				false == ensureVisibleOnApplicationMenuArea )
				return true;

			if ( null == toolDefinition )
				return false;

			// A definition without placement info is rejected once any placement check is
			// requested.
			ToolPlacementInfo placementInfo = DesignerUtilities.GetPlacementInfo( toolDefinition );

			if ( null == placementInfo )
				return false;

			if ( ensureVisibleOnMenus && !placementInfo.IsVisibleOnMenus )
				return false;

			if ( ensureVisibleOnToolbars && !placementInfo.IsVisibleOnToolbars )
				return false;

			if ( ensureVisibleOnVerticalToolbars && !placementInfo.IsVisibleOnVerticalToolbars )
				return false;

			if (ensureVisibleOnRibbonGroup && placementInfo.IsVisibleOnRibbonGroup == false)
				return false;

			if (ensureDoesNotRequireOffice2007Support && placementInfo.RequiresOffice2007Support)
				return false;

			if (ensureVisibleOnQat && placementInfo.IsVisibleOnQat == false)
				return false;

			// Task pane filtering uses IsAssignableFrom, so types derived from TaskPaneTool count
			// as task pane tools.
			switch (taskPaneFilterMode)
			{
				case TaskPaneFilterMode.OnlyIncludeNonTaskPaneTools:
					return !typeof(TaskPaneTool).IsAssignableFrom(placementInfo.ToolType);

				case TaskPaneFilterMode.OnlyIncludeTaskPaneTools:
					return typeof(TaskPaneTool).IsAssignableFrom(placementInfo.ToolType);

				case TaskPaneFilterMode.IgnoreTaskPaneInfo:
				default:
					return true;
			}
		}

		/// <summary>
		/// For the known tool IDs the tool's type must match exactly, so a subclass of ButtonTool
		/// does not match BUTTON_TOOLID. Other IDs fall back to the ToolType in the cached
		/// placement info.
		/// </summary>
		internal static bool IsSameToolType( ToolBase tool, ToolDefinition toolDefinition )
		{
			if ( null == tool || null == toolDefinition )
				return false;

			if ( toolDefinition.ToolID == UltraToolbarsManager.BUTTON_TOOLID )
				return tool.GetType() == typeof( ButtonTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.COMBOBOX_TOOLID )
				return tool.GetType() == typeof( ComboBoxTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.CONTROLCONTAINER_TOOLID )
				return tool.GetType() == typeof( ControlContainerTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.FONTLIST_TOOLID )
				return tool.GetType() == typeof( FontListTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.LABEL_TOOLID )
				return tool.GetType() == typeof( LabelTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.LIST_TOOLID )
				return tool.GetType() == typeof( ListTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.MDIWINDOWLIST_TOOLID )
				return tool.GetType() == typeof( MdiWindowListTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.POPUPCOLORLIST_TOOLID )
				return tool.GetType() == typeof( PopupColorPickerTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.POPUPCONTROLCONTAINER_TOOLID )
				return tool.GetType() == typeof( PopupControlContainerTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.POPUPMENU_TOOLID )
				return tool.GetType() == typeof( PopupMenuTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.STATEBUTTON_TOOLID )
				return tool.GetType() == typeof( StateButtonTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.TEXTBOX_TOOLID )
				return tool.GetType() == typeof( TextBoxTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.TASKPANE_TOOLID )
				return tool.GetType() == typeof( TaskPaneTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.PROGRESSBAR_TOOLID )
				return tool.GetType() == typeof( ProgressBarTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.MASKEDEDIT_TOOLID )
				return tool.GetType() == typeof( MaskedEditTool );
			if ( toolDefinition.ToolID == UltraToolbarsManager.POPUPGALLERY_TOOLID )
				return tool.GetType() == typeof( PopupGalleryTool );

			// Unknown IDs without placement info never match.
			ToolPlacementInfo placementInfo = DesignerUtilities.GetPlacementInfo( toolDefinition );

			if ( null == placementInfo )
				return false;

			return tool.GetType() == placementInfo.ToolType;
		}

		/// <summary>
		/// Returns the cached placement info for the definition's ToolID, creating and caching it
		/// on the first request; definitions that share an ID share one entry.
		/// </summary>
		internal static ToolPlacementInfo GetPlacementInfo( ToolDefinition toolDefinition )
		{
			if ( null == toolDefinition )
				return null;

			if ( null == toolPlacementTable )
				toolPlacementTable = new Hashtable();

			// The table is keyed by ToolID only, so the cached entry serves every later definition
			// with the same ID.
			ToolPlacementInfo placementInfo = toolPlacementTable[toolDefinition.ToolID] as ToolPlacementInfo;

			if ( null == placementInfo )
			{
				placementInfo = ToolPlacementInfo.CreatePlacementInfo( toolDefinition );
				toolPlacementTable.Add( toolDefinition.ToolID, placementInfo );
			}

			return placementInfo;
		}

		// Used by the menu items that support copy/paste/edit of tool images.
		private static Image GetToolImage( ToolBase tool )
		{
			// Returns null for a null tool, a tool without an assigned image, or an image the
			// image list cannot supply. Otherwise it returns the result of DrawUtility.CopyImage
			// with the tool's color remap table, and callers dispose that image.
			if ( tool == null )
				return null;

			Image image = null;
			
			// determine if there is an assigned image for the tool
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;
			tool.ResolveAppearance( false, ref appData, ref flags, false, false );

			if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				image = appData.GetImage( tool.ImageList );

				if ( image != null )
				{
					using ( ImageAttributes attr = new ImageAttributes() )
					{
						// build our own image attributes with the color remap table of the tool
						//
						ColorMap[] colorMap = tool.GetColorRemapTable( appData.Image, tool.OwnerIsToolbarInternal, false );

						if ( colorMap != null && colorMap.Length >0 )
							attr.SetRemapTable( colorMap );

						image = DrawUtility.CopyImage( image, attr );
					}
				}
			}

			return image;				
		}

		#region TypeEditorContext class

		/// <summary>
		/// Lets a UITypeEditor run modally outside a property grid: it serves as the descriptor
		/// context, the service provider and the editor service. Change notifications go to the
		/// component's IComponentChangeService. CloseDropDown and DropDownControl do nothing, which
		/// is why ShowUITypeEditor invokes only modal editors.
		/// </summary>
		private class TypeEditorContext : ITypeDescriptorContext, IServiceProvider, IWindowsFormsEditorService
		{
			private IComponent component;
			private object instance;
			private PropertyDescriptor pd;
			private IComponentChangeService componentChangeService;
			internal TypeEditorContext(object instance, PropertyDescriptor pd, IComponent component)
			{
				this.instance = instance;
				this.pd = pd;
				this.component = component;
			}

			/// <summary>
			/// The change service is looked up once, through this object's own GetService, and
			/// cached.
			/// </summary>
			private IComponentChangeService ComponentChangeService
			{
				get
				{
					if (this.componentChangeService == null)
					{
						this.componentChangeService = ((IServiceProvider)this).GetService(typeof(IComponentChangeService)) as IComponentChangeService;
					}
					return this.componentChangeService;
				}
			}

			#region ITypeDescriptorContext members

			/// <summary>
			/// The container is the component's site container, or null when the component or its
			/// site is missing.
			/// </summary>
			IContainer ITypeDescriptorContext.Container
			{
				get
				{
					if (component == null || component.Site == null)
						return null;
					return component.Site.Container;
				}
			}

			object ITypeDescriptorContext.Instance
			{
				get
				{
					return this.instance;
				}
			}

			void ITypeDescriptorContext.OnComponentChanged()
			{
				if (this.ComponentChangeService != null)
				{
					this.ComponentChangeService.OnComponentChanged(this.component, null, null, null);
				}
			}

			/// <summary>
			/// Returns true so the editor proceeds; the changing notice is raised only when a
			/// change service was found.
			/// </summary>
			bool ITypeDescriptorContext.OnComponentChanging()
			{
				if (this.ComponentChangeService != null)
				{
					this.ComponentChangeService.OnComponentChanging(this.component, null);
				}
				return true;
			}

			PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
			{
				get
				{
					return this.pd;
				}
			}

			#endregion //ITypeDescriptorContext members

			#region IServiceProvider and IWindowsFormsEditorService members

			/// <summary>
			/// Interface types that this class implements, such as IWindowsFormsEditorService or
			/// ITypeDescriptorContext, are answered with this object; anything else, such as
			/// IUIService, is forwarded to the component's site, and null comes back when there is
			/// no site.
			/// </summary>
			object IServiceProvider.GetService(Type serviceType)
			{
				object retVal = null;

				// if the service type is an interface type that the 
				// context implements allow our members to be the provider. 
				if (serviceType.IsAssignableFrom(this.GetType()) && serviceType.IsInterface)
				{
					retVal = this;
				}

				if (retVal == null && this.component.Site != null)
				{
					// otherwise forward the service request to our components site 
					retVal = this.component.Site.GetService(serviceType);
				}
				return retVal;
			}

			void IWindowsFormsEditorService.CloseDropDown()
			{
			}

			void IWindowsFormsEditorService.DropDownControl(Control control)
			{
			}

			/// <summary>
			/// Dialogs go through IUIService when the site offers one; otherwise they open with no
			/// owner.
			/// </summary>
			DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
			{
				// use the ui service to show the dialog
				IUIService uiService = ((IServiceProvider)this).GetService(typeof(IUIService)) as IUIService;
				if (uiService != null)
					return uiService.ShowDialog(dialog);

				// fallback to just showing the dialog
				return dialog.ShowDialog(null);
			}

			#endregion //IServiceProvider and IWindowsFormsEditorService members
		}

		/// <summary>
		/// Opens the UITypeEditor for propertyName on obj, using component for services and change
		/// notification. Nothing happens when the property or its editor is missing, or when the
		/// editor is not modal.
		/// </summary>
		private static void ShowUITypeEditor(object obj, string propertyName, IComponent component)
		{
			PropertyDescriptor pd = TypeDescriptor.GetProperties(obj)[propertyName];

			if (pd != null)
			{
				UITypeEditor editor = pd.GetEditor(typeof(UITypeEditor)) as UITypeEditor;

				if (editor != null)
				{
					ITypeDescriptorContext context = new TypeEditorContext(obj, pd, component);

					// Only modal editors are run, because this context cannot host a drop-down.
					if (editor.GetEditStyle(context) == UITypeEditorEditStyle.Modal)
					{
						object value = pd.GetValue(obj);
						object newValue = editor.EditValue(context, (IServiceProvider)context, value);

						// The property is set only when the edited value differs, so cancelling an
						// editor that returns the original value causes no SetValue.
						if (!object.Equals(newValue, value))
							pd.SetValue(obj, newValue);
					}
				}
			}
		}
		#endregion //TypeEditorContext class
	}
}
