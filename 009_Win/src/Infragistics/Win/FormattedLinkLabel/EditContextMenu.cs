/*
 * Builds and drives the right-click menu of a FormattedLinkEditor. A flat table of six-column rows
 * defines every entry. The constructor turns the rows allowed by the editor's ContextMenuItems
 * flags into menu items, and nested rows supply a line-alignment submenu. On each popup,
 * spell-checker suggestions for the click point are swapped in at the top, and each item is
 * enabled, shown or hidden by running its action in a check-only mode. A click sends the item's
 * tag back through the same dispatcher in perform mode, which runs an editor action, opens a
 * dialog loaded by reflection and applies its results, or sets text alignment.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.WelviLia;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSpellChecker;

#endregion

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Used internally.
	/// </summary>
	internal class EditContextMenu : Infragistics.Win.WelviLia.IGContextMenu
	{
		#region Private instance vars.

		/// <summary>
		/// Serves three purposes: the text and tag of separator items, and the resource-name column
		/// of separator rows in the table.
		/// </summary>
		private const string SEPARATOR = "-";

		/// <summary>
		/// Never null after construction; every EditInfo lookup goes through this editor.
		/// </summary>
		private FormattedLinkEditor							editor = null;

		/// <summary>
		/// Lazily filled by MenuItemsTable; read only through that property.
		/// </summary>
		private object[]									menuItemsTable = null;

		/// <summary>
		/// Column offsets within one table row; a row's first entry sits at a multiple of
		/// TABLE_STEP.
		/// </summary>
		private const int									TABLE_RESOURCE_PREFX = 0;
		private const int									TABLE_RESOURCE_NAME = 1;
		private const int									TABLE_HIDE_IF_NOT_APPLICABLE = 2;
		private const int									TABLE_TAG = 3;
		private const int									TABLE_MENU_ITEM_FLAG = 4;
		private const int									TABLE_SUB_MENU_ITEMS = 5;
		/// <summary>
		/// Row width: six entries per row, so row k starts at index k * 6.
		/// </summary>
		private const int									TABLE_STEP = 6;

		/// <summary>
		/// Cached so that every item built here and by the spell checker is wired to the same
		/// delegate instance.
		/// </summary>
		private EventHandler								contextMenuItemClickHandler = null;
		/// <summary>
		/// Recorded by OnPopup and handed to click processing, so that a click acts on the point
		/// where the menu was opened rather than on the current mouse position.
		/// </summary>
		private Point										lastMenuDropLocation = Point.Empty;

		/// <summary>
		/// Sentinel compared by reference. It marks where top-level rows end and submenu-only rows
		/// begin, so no other row can collide with it.
		/// </summary>
		private object										TABLE_SUBMENUS_SEPARATOR_TAG = new object();

		#endregion // Private instance vars.

		#region Contructor.

		/// <summary>
		/// Used internally.
		/// </summary>
		internal EditContextMenu(FormattedLinkEditor editor)
		{
			// The editor is dereferenced by EditInfo and by menu building, so a null editor is
			// rejected up front.
			if (null == editor)
				throw new System.ArgumentNullException();

			this.editor = editor;

			// Within this class, the top-level list is built only here, so ContextMenuItems is
			// read once for the fixed items.
			CreateMenuItems();
		}

		#endregion Constructor.

		#region Internal properties.

		/// <summary>
		/// Used internally.
		/// </summary>
		internal static System.Drawing.Point					NULL_POINT					{ get { return FormattedTextUtils.NullPoint; } }

		#endregion Internal properties.

		#region Private properties.

		#region MenuItemsTable

		/// <summary>
		/// Each row holds resource prefix, resource name, hide-if-not-applicable, tag, required
		/// FormattedTextMenuItems flag, and submenu tags. The row order is the order of the menu.
		/// </summary>
		private object[]					MenuItemsTable
		{
			get
			{
				// Built on first access and then reused by menu building and by
				// HideIfNotApplicable. Rows after the sentinel row are reachable only when a
				// parent row lists their tags.
				return null != this.menuItemsTable
					? this.menuItemsTable
					: (this.menuItemsTable =
							new object []
									{
										null, "Cut", false, FormattedLinkEditorAction.Cut, FormattedTextMenuItems.Cut, null,
										null, "Copy", false, FormattedLinkEditorAction.Copy, FormattedTextMenuItems.Copy, null,
										null, "Paste", false, FormattedLinkEditorAction.Paste, FormattedTextMenuItems.Paste, null,
										null, "Delete", true, FormattedLinkEditorAction.Delete, FormattedTextMenuItems.Delete, null,
										null, SEPARATOR, true, SEPARATOR, FormattedTextMenuItems.None, null,
										null, "SelectAll", true, FormattedLinkEditorAction.SelectAll, FormattedTextMenuItems.SelectAll, null,
										null, SEPARATOR, true, SEPARATOR, FormattedTextMenuItems.None, null,
										null, "Undo", false, FormattedLinkEditorAction.Undo, FormattedTextMenuItems.Undo, null,
										null, "Redo", false, FormattedLinkEditorAction.Redo, FormattedTextMenuItems.Redo, null,
										null, SEPARATOR, true, SEPARATOR, FormattedTextMenuItems.None, null,
										null, "Bold", true, FormattedLinkEditorAction.ToggleBold, FormattedTextMenuItems.Bold, null,
										null, "Italics", true, FormattedLinkEditorAction.ToggleItalics, FormattedTextMenuItems.Italics, null,
										null, "Underline", true, FormattedLinkEditorAction.ToggleUnderline, FormattedTextMenuItems.Underline, null,
										null, "Strikeout", true, FormattedLinkEditorAction.ToggleStrikeout, FormattedTextMenuItems.Strikeout, null,
										null, SEPARATOR, true, SEPARATOR, FormattedTextMenuItems.None, null,
										null, "ChangeFont", true, MenuItemTags.ChangeFont, FormattedTextMenuItems.Font, null,
										null, "InsertImage", true, MenuItemTags.InsertImage, FormattedTextMenuItems.Image, null,
										null, "ImageSettings", true, MenuItemTags.ImageSettings, FormattedTextMenuItems.Image, null,
										null, "InsertLink", true, MenuItemTags.InsertLink, FormattedTextMenuItems.Link, null,
										null, "LinkSettings", true, MenuItemTags.LinkSettings, FormattedTextMenuItems.Link, null,
										null, "CreateLink", true, MenuItemTags.CreateLink, FormattedTextMenuItems.Link, null,
										null, "LineAlignment", true, MenuItemTags.LineAlignment, FormattedTextMenuItems.LineAlignment,
																		new object [] 
																		{
																			MenuItemTags.LineAlignment_Left,
																			MenuItemTags.LineAlignment_Center,
																			MenuItemTags.LineAlignment_Right,
																			MenuItemTags.LineAlignment_Justify
																		},
										null, "ParagraphSettings", true, MenuItemTags.ParagraphSettings, FormattedTextMenuItems.Paragraph, null,
										// Submenu items.
										null, null, null, TABLE_SUBMENUS_SEPARATOR_TAG, null, null,
										"LineAlignment_", "Left", true, MenuItemTags.LineAlignment_Left, FormattedTextMenuItems.None, null,
										"LineAlignment_", "Center", true, MenuItemTags.LineAlignment_Center, FormattedTextMenuItems.None, null,
										"LineAlignment_", "Right", true, MenuItemTags.LineAlignment_Right, FormattedTextMenuItems.None, null,
										"LineAlignment_", "Justify", true, MenuItemTags.LineAlignment_Justify, FormattedTextMenuItems.None, null,
									});
			}
		}

		#endregion // MenuItemsTable

		#region ContextMenuItemClickHandler

		/// <summary>
		/// Creates the delegate on first use and returns the same instance afterwards.
		/// </summary>
		private EventHandler				ContextMenuItemClickHandler
		{
			get
			{
				if (null == this.contextMenuItemClickHandler)
					this.contextMenuItemClickHandler = new EventHandler(this.OnContextMenuItemClicked);

				return this.contextMenuItemClickHandler;
			}
		}

		#endregion // ContextMenuItemClickHandler

		#region EditInfo

		/// <summary>
		/// Can be null; every caller in this class checks for that before using it.
		/// </summary>
		private FormattedTextEditInfo			EditInfo
		{
			get
			{
				return this.editor.EditInfo;
			}
		}

		#endregion EditInfo

		#endregion Private properties.

		#region Private/Internal Methods

		#region CreateMenuItems

		/// <summary>
		/// Replaces the whole item collection with the table-driven top-level items, passing null
		/// so that no tag filter applies.
		/// </summary>
		private void CreateMenuItems()
		{
			this.MenuItems.Clear();

			IGMenuItem[] menuItems = this.CreateMenuItems(null);

			if (null != menuItems)
				this.MenuItems.AddRange(menuItems);
		}

		/// <summary>
		/// With matchTags null, walks the top-level rows until the sentinel. Otherwise, scans the
		/// whole table for rows whose tag is in matchTags; this is how submenus are built.
		/// Separator rows only set a pending flag, and one separator is emitted just before the
		/// next item actually added. A run of several separator rows therefore collapses to one,
		/// and a trailing separator is dropped.
		/// </summary>
		private IGMenuItem[] CreateMenuItems(object[] matchTags)
		{
			List<IGMenuItem> list = new List<IGMenuItem>();

			bool				insertSeparator = false;

			FormattedTextMenuItems	contextMenuItems = this.editor.ContextMenuItems;

			// Default stands for a fixed basic set. The other items, such as Delete, the
			// formatting toggles and the dialog items, appear only when their flags are set
			// explicitly.
			if (FormattedTextMenuItems.Default == contextMenuItems)
			{
				contextMenuItems = FormattedTextMenuItems.Cut | FormattedTextMenuItems.Copy | FormattedTextMenuItems.Paste
									   | FormattedTextMenuItems.Undo | FormattedTextMenuItems.Redo | FormattedTextMenuItems.SelectAll;
			}

			object[] menuItemsTable = this.MenuItemsTable;

			for (int i = 0; i < menuItemsTable.Length; i += TABLE_STEP)
			{
				object	menuItemTag = menuItemsTable[i + TABLE_TAG];

				if (null == matchTags || Array.IndexOf<object>(matchTags, menuItemTag) >= 0)
				{
					// The sentinel ends the top-level pass. In a submenu pass it cannot match,
					// because submenu tag lists hold only MenuItemTags values.
					if (TABLE_SUBMENUS_SEPARATOR_TAG == menuItemTag)
					{
						if (null != matchTags)
							continue; // Should never happen.
						else
							break;
					}

					string	prefix = Parser.ToString(menuItemsTable[i + TABLE_RESOURCE_PREFX]);
					string	suffix = Parser.ToString(menuItemsTable[i + TABLE_RESOURCE_NAME]);

					FormattedTextMenuItems	menuItemFlag = (FormattedTextMenuItems) menuItemsTable[i + TABLE_MENU_ITEM_FLAG];

					object[]	subMenuItems = (object[])menuItemsTable[i + TABLE_SUB_MENU_ITEMS];

					// A row is kept only when all bits of its flag are present in the chosen set.
					if (menuItemFlag == (contextMenuItems & menuItemFlag)) // Is menu item applicable
					{
						if (SEPARATOR == suffix)
							insertSeparator = true;
						else
						{
							// Resource key built from the fixed prefix plus the row's prefix and
							// name. For example, the Left submenu row gives
							// "FormattedTextEditor_EditContextMenu_LineAlignment_Left".
							suffix = "FormattedTextEditor_" + "EditContextMenu_" + prefix + suffix;

							string		menuText = SR.GetString(suffix);

							// Rows whose resource string is missing or empty produce no item at
							// all.
							if (null != menuText && menuText.Length > 0)
							{
								IGMenuItem		menuItem = new IGMenuItem(menuText, this.ContextMenuItemClickHandler);

								menuItem.Tag = menuItemTag;

								// Now perhaps add child items.
								//
								bool			ignoreMenuItem = false;

								if (null != subMenuItems && subMenuItems.Length > 0)
								{
									// Recursive call that filters the table by the parent row's
									// submenu tags, for example the four LineAlignment_ tags.
									IGMenuItem[]	subMenuItemsArray = this.CreateMenuItems(subMenuItems);

									// Would be set to at least one item
									// if the item had at least one sub-menu item.
									//
									if (null != subMenuItemsArray && subMenuItemsArray.Length > 0)
										menuItem.MenuItems.AddRange(subMenuItemsArray);
									else
									{
										// A parent row whose submenu came out empty is dropped, so
										// the menu never shows an empty submenu.
										ignoreMenuItem = true;
									}
								}

								if (!ignoreMenuItem)
								{
									if (insertSeparator)
									{
										// The pending separator goes in only now that a real item
										// follows it.
										list.Add(CreateSeparatorMenuItem());

										insertSeparator = false;
									}

									list.Add(menuItem);
								}
							}
						}
					}
				}
			}

			return list.ToArray();
		}

		/// <summary>
		/// The tag is set to SEPARATOR so that IsSeparator and OnContextMenuItemClicked can
		/// recognise the item by its tag.
		/// </summary>
		private static IGMenuItem CreateSeparatorMenuItem()
		{
			IGMenuItem		separator = new IGMenuItem(SEPARATOR);

			separator.Tag = SEPARATOR;

			return separator;
		}

		#endregion // CreateMenuItems

		#region OnContextMenuItemClicked

		/// <summary>
		/// Shared click handler for the table items and the spell-checker items. Separators and
		/// untagged senders are ignored.
		/// </summary>
		private void OnContextMenuItemClicked(object sender, EventArgs e)
		{
			IGMenuItem	menuItem = sender as IGMenuItem;

			object		menuItemTag = null == menuItem ? null : menuItem.Tag;

			if (null != menuItemTag)
			{
				if (!object.Equals(SEPARATOR, menuItemTag))
				{
					try
					{
						// Runs in perform mode at the location saved by the last popup. Any
						// exception from the action or its dialog is swallowed, so a failing
						// action leaves the menu without an error.
						this.ProcessMenuItemClickHelper(menuItemTag, false, this.lastMenuDropLocation);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		#endregion // OnContextMenuItemClicked

		#region Spell checking related code.

		#region AddSpellCheckerMenuItems

		/// <summary>
		/// Inserts the spell checker's items for the given point at the very top of the menu,
		/// followed by a separator. It does nothing unless a spell-checker target exists and the
		/// SpellCheckerSuggestions flag is set on the editor.
		/// </summary>
		private void AddSpellCheckerMenuItems(Point	location)
		{
			// The first item is the correct (suggested) spelling...

			FormattedTextEditInfo	ei = this.EditInfo;

			// Check spelling ?
			//
			if (null != ei && ei.HasSpellCheckerTarget && 0 != (FormattedTextMenuItems.SpellCheckerSuggestions & this.editor.ContextMenuItems))
			{
				// The checker comes from the owner for the current context and may be null, in
				// which case no items are added.
				IUltraSpellChecker	checker = ei.Owner.GetSpellChecker(ei.OwnerContext);

				if (null != checker)
				{							
					MenuItemDefinition[]	menuItems = checker.GetContextMenuItemsAt(FormattedTextUtils.GetSpellCheckerTarget(ei), location);

					IGMenuItem[]			igMenuItems = null == menuItems ? null : MenuItemDefinition.CreateMenuItems(menuItems, this.ContextMenuItemClickHandler);

					// The separator is added only when at least one suggestion item was inserted.
					if (null != igMenuItems && igMenuItems.Length > 0)
					{
						int		index = 0;

						foreach (IGMenuItem igMenuItem in igMenuItems)
							this.MenuItems.Add(index++, igMenuItem);

						this.MenuItems.Add(index++, CreateSeparatorMenuItem());
					}
				}
			}
		}

		#endregion // AddSpellCheckerMenuItems

		#region RemoveSpellcheckerMenuItems

		/// <summary>
		/// Undoes AddSpellCheckerMenuItems. Items are recognised by a MenuItemDefinition tag, the
		/// same test the click dispatcher uses for them.
		/// </summary>
		private void	RemoveSpellcheckerMenuItems()
		{
			// First remove the spell checker menu items.
			//
			for (int i = this.MenuItems.Count - 1; i >= 0; --i)
			{
				// Walks backwards so that RemoveAt does not shift indexes that are still to be
				// visited.
				IGMenuItem	menuItem = (IGMenuItem) this.MenuItems[i];

				if (menuItem.Tag is MenuItemDefinition)
				{
					this.MenuItems.RemoveAt(i);

					// These items are disposed here because they are rebuilt on every popup.
					menuItem.Dispose();
				}
			}

			// Now remove any leading separators.
			//
			while (this.MenuItems.Count > 0)
			{
				// Removes the separator that followed the suggestions. Any separator left at the
				// front of the fixed items is removed as well.
				IGMenuItem	menuItem = (IGMenuItem) this.MenuItems[0];

				if (!IsSeparator(menuItem.Tag))
					break;

				this.MenuItems.RemoveAt(0);
			}
		}

		#endregion // RemoveSpellcheckerMenuItems

		#endregion // Spell checking related code.

		#region InitializeStyle

		/// <summary>
		/// Copies the owner's display style for the current context onto the menu. It does nothing
		/// when there is no edit info.
		/// </summary>
		internal void InitializeStyle()
		{
			FormattedTextEditInfo	ei = this.EditInfo;

			if (null != ei)
			{
				EmbeddableElementDisplayStyle	displayStyle = ei.Owner.GetDisplayStyle(ei.OwnerContext);

				WelviLia.MenuStyle			menuStyle = IGContextMenu.DisplayStyleToMenuStyle(displayStyle);

				this.Style = menuStyle;
			}
		}

		#endregion

		#region OnPopup

		/// <summary>
		/// Used internally.
		/// </summary>
		protected override void OnPopup(EventArgs e)
		{
			// Without edit info, the menu is shown unchanged.
			FormattedTextEditInfo	ei = this.EditInfo;

			if (null == ei)
				return;

			this.InitializeStyle();

			// See where the mouse was clicked to bring up the context menu...
			//
			Point	menuDropLocation = ei.FormattedTextElem.UIStateInfo.GetCurrMousePos();

			// Keep it for later...
			//
			this.lastMenuDropLocation = menuDropLocation;

			// Remove previously inserted spell checker menu items for this context.
			//
			this.RemoveSpellcheckerMenuItems();

			// Add spell checker menu items for this context.
			//
			this.AddSpellCheckerMenuItems(menuDropLocation);

			// Now go through all the top level menu items...
			//
			MenuItem previousMenuItem = null;

			// previousMenuItem tracks the last visible item, which drives the separator rules.
			foreach (object o in this.MenuItems)
			{
				IGMenuItem	menuItem = o as IGMenuItem;

				if (null != menuItem)
				{
					bool	visible = true;
					bool	enabled = true;

					// IsSeparator accepts the item itself and reads its tag.
					if (!IsSeparator(menuItem))
					{
						bool	actionApplicable = this.IsActionApplicable(menuItem.Tag, menuDropLocation);

						if (!actionApplicable)
							visible = !this.HideIfNotApplicable(menuItem.Tag);

						enabled = actionApplicable;
					}
					else if (null != previousMenuItem && !IsSeparator(previousMenuItem))
						visible = true;
					else
						visible = false;

					menuItem.Enabled = enabled;
					menuItem.Visible = visible;

					if (visible)
						previousMenuItem = menuItem;
				}
			}

			// Hides a trailing separator, which could otherwise end the visible list.
			if (null != previousMenuItem)
			{
				if (IsSeparator(previousMenuItem))
				{
					previousMenuItem.Visible = false;
				}
			}

			base.OnPopup(e);
		}

		#endregion OnPopup

		#region IsSeparator

		/// <summary>
		/// Accepts either a tag or an IGMenuItem, using the item's tag in the second case. It
		/// matches by value against SEPARATOR.
		/// </summary>
		private static bool IsSeparator(object menuItemTag)
		{
			object	tag = menuItemTag;

			if (tag is IGMenuItem)
				tag = ((IGMenuItem)tag).Tag;

			return object.Equals(SEPARATOR, tag);
		}

		#endregion // IsSeparator

		#region CreateDialog

		/// <summary>
		/// Returns an assembly-qualified type name that joins the fixed dialog namespace and the
		/// given class name, bound to one fixed assembly identity. For example, "FontDialog"
		/// becomes the namespace prefix plus "FontDialog" in that assembly.
		/// </summary>
		private static string FullyQualifiedClassName(string className)
		{
			const string strClassNamespace = "Infragistics.Win.SupportDialogs.FormattedTextEditor.";

			return Assembly.CreateQualifiedName("Pelvalio.Win.SupportDialogs.v10.2, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", strClassNamespace + className);
		}

		/// <summary>
		/// Returns whether the dialog type can be loaded and implements ISupportDialog. With
		/// onlyCheckForExistence set, it stops there and never instantiates, so check-only runs
		/// create no dialogs. Otherwise, dlg receives a new instance.
		/// </summary>
		private static bool CreateDialogHelper(string dialogClassName, bool onlyCheckForExistence, out ISupportDialog dlg)
		{
			dlg = null;

			if (null == dialogClassName || 0 == dialogClassName.Length)
				return false;

			// Type.GetType returns null when the type or its assembly cannot be found, so an
			// unavailable dialog assembly just makes the dependent items fail their checks.
			Type dlgType = System.Type.GetType(FullyQualifiedClassName(dialogClassName));

			if (null == dlgType)
				return false;

			if (!FormattedTextUtils.IsObjectOfType(dlgType, typeof(ISupportDialog)))
				return false;

			if (onlyCheckForExistence)
				return true;

			dlg = System.Activator.CreateInstance(dlgType) as ISupportDialog;

			return null != dlg;
		}

		#endregion // CreateDialog

		#region ProcessMenuItemClickHelper

		/// <summary>
		/// Shared entry point for both checking and performing. In check mode it returns whether
		/// the action can run; in perform mode it returns whether the document changed. The
		/// dispatch is bracketed by an atomic-operation pair on the edit info.
		/// </summary>
		internal bool ProcessMenuItemClickHelper(object menuItemTag, bool justCheckIfActionCanBePerformed, Point menuDropLocation)
		{
			FormattedTextEditInfo	ei = this.EditInfo;

			if (null == ei)
				return false;

			bool	isModified = false;
			bool	initiateAtomicOperation = !justCheckIfActionCanBePerformed;

			// Only perform mode asks for a real atomic operation; check mode passes false to both
			// ends of the pair.
			ei.BeginAtomicOperation(initiateAtomicOperation);

			try
			{
				isModified = this.ProcessMenuItemClickHelperHelper(ei, menuItemTag, justCheckIfActionCanBePerformed, menuDropLocation);
			}
			finally
			{
				// The finally block always balances BeginAtomicOperation, even if the action
				// throws. It reports isModified only for an operation that was actually initiated.
				ei.EndAtomicOperation(initiateAtomicOperation ? isModified : false);
			}

			return isModified;
		}

		/// <summary>
		/// Dispatches on the tag's runtime type: spell-checker definitions, plain editor actions,
		/// or this class's own MenuItemTags. Any other tag yields false.
		/// </summary>
		private bool ProcessMenuItemClickHelperHelper(FormattedTextEditInfo editInfo, object menuItemTag, bool justCheckIfActionCanBePerformed, Point menuDropLocation)
		{
			if (menuItemTag is MenuItemDefinition)
			{
				// Spell-checker items are refused on read-only content. In check mode, passing
				// this test is enough.
				if (editInfo.ReadOnly)
					return false;

				if (!justCheckIfActionCanBePerformed)
					((MenuItemDefinition)menuItemTag).OnClick();

				return true;
			}
			else if (menuItemTag is FormattedLinkEditorAction)
			{
				FormattedLinkEditorAction	action = (FormattedLinkEditorAction) menuItemTag;

				// The editor decides applicability for plain actions. Perform mode then returns
				// the action's own result.
				if (!editInfo.CanPerformAction(action, false, false, true))
					return false;

				if (!justCheckIfActionCanBePerformed)
					return editInfo.PerformAction(action);

				return true;
			}
			else if (menuItemTag is MenuItemTags)
			{
				if (editInfo.ReadOnly)
					return false;

				MenuItemTags			action = (MenuItemTags)menuItemTag;

				// Check if we are for any positioned element under the cursor.
				//
				NodeBlock				blockNode = null;
				NodeImage 				imageNode = null;
				NodeAnchor 				anchorNode = null;
				NodeHR	 				hrNode = null;
				
				// With a real drop location, the nodes of each kind are found by hit-testing that
				// point. Otherwise, they are derived from the current selection.
				if (NULL_POINT != menuDropLocation)
				{
					blockNode = (NodeBlock)editInfo.GetNodeFromPoint(menuDropLocation, typeof(NodeBlock));
					imageNode = (NodeImage)editInfo.GetNodeFromPoint(menuDropLocation, typeof(NodeImage));
					anchorNode = (NodeAnchor)editInfo.GetNodeFromPoint(menuDropLocation, typeof(NodeAnchor));
					hrNode = (NodeHR)editInfo.GetNodeFromPoint(menuDropLocation, typeof(NodeHR));
				}
				else
				{
					IEnumerable<NodeBase>	unfilteredSelectedNodes = editInfo.GetSelectedNodes(true);

					// Formatting-only nodes are filtered out before the common ancestor is taken,
					// so that wrappers do not hide the real selected content.
					IEnumerable<NodeBase>	selNodes = null == unfilteredSelectedNodes ? null : FormattedTextUtils.FilterOut<NodeBase>(unfilteredSelectedNodes, new FormattedTextEditInfo.FilterFormattingNodes());

					NodeBase				commonAncestor = null == selNodes ? null : NodeBase.GetCommonAncestor(selNodes);

					if (null != commonAncestor)
					{
						blockNode = commonAncestor.BlockNode;
						anchorNode = (NodeAnchor)commonAncestor.GetAncestor(typeof(NodeAnchor));

						// The image and horizontal-rule nodes are taken from the filtered
						// selection, not from the ancestor.
						imageNode = FormattedTextUtils.GetFirstAndOnlyFirstItem(selNodes) as NodeImage;
						hrNode = FormattedTextUtils.GetFirstAndOnlyFirstItem(selNodes) as NodeHR;
					}
				}

				bool				hasSelection = editInfo.HasSelection;
				bool				selectionContainsText = editInfo.DoesSelectionHaveContentOfType(FormattedTextEditInfo.ContentType.Text);

				StyleInfo			currStyleInfo = editInfo.GetCurrentStyle();
				
				// Parent form for dialogs.
				//
				Form				parentForm = null;

				// Each dialog case follows the same pattern. It checks its precondition, asks
				// whether the dialog type exists, returns that answer in check mode, and otherwise
				// runs the dialog and applies its Result table. A missing "modified" entry, or one
				// that is not a bool, counts as modified. A cancelled dialog falls through to the
				// final false.
				switch (action)
				{
					case MenuItemTags.ChangeFont:
						{
							// Font changes require text inside the selection, in both modes.
							if (!selectionContainsText)
								return false;

							ISupportDialog				dlg;
							bool						dlgExists = CreateDialogHelper("FontDialog", justCheckIfActionCanBePerformed, out dlg);

							if (justCheckIfActionCanBePerformed)
								return dlgExists;
							
							if (dlgExists && null != dlg)
							{
								Hashtable		initParams = new Hashtable();

								initParams["source_editor"] = this.editor;
								initParams["style"] = currStyleInfo;
								initParams["preview_visible"] = false;

								dlg.Initialize(initParams, null);

								DialogResult	dialogResult = dlg.ShowDialog(parentForm);

								if (DialogResult.OK == dialogResult)
								{
									initParams = dlg.Result;
									dlg.Dispose();

									if (!(initParams["modified"] is bool) || (bool)initParams["modified"])
									{
										bool	isModified = false;

										if (null != initParams["style"])
										{
											// The returned style text is parsed and serialised
											// again before it is applied to the selection.
											StyleInfo	styleInfo = StyleInfo.Parse(initParams["style"].ToString());

											editInfo.ApplyStyle(styleInfo.ToString(), false);

											isModified = true;
										}

										string []	attributesToClear = initParams["clear_style_attributes"] as string[];

										if (null != attributesToClear && attributesToClear.Length > 0)
										{
											editInfo.ClearStyleAttributes(attributesToClear);

											isModified = true;
										}

										// True only if a style was applied or some attributes were
										// cleared.
										return isModified;
									}
								}
							}
						}
						break;

					case MenuItemTags.ImageSettings:
						{
							// Image settings need an image node under the drop point or in the
							// selection.
							if (null == imageNode)
								return false;

							ISupportDialog				dlg;
							bool						dlgExists = CreateDialogHelper("ImageDialog", justCheckIfActionCanBePerformed, out dlg);

							if (justCheckIfActionCanBePerformed)
								return dlgExists;

							if (dlgExists && null != dlg)
							{
								Hashtable		initParams = new Hashtable();

								initParams["source_editor"] = this.editor;

								initParams["url"] = imageNode.ImageURI;
								initParams["image"] = imageNode.Image;
								initParams["embedded"] = imageNode.ImageEmbedded;
								initParams["style"] = imageNode.Style.Clone();
								initParams["preview_visible"] = true;

								initParams["advanced_settings_visible"] = true;
								initParams["tooltip_text"] = imageNode.Title;

								dlg.Initialize(initParams, null);

								DialogResult	dialogResult = dlg.ShowDialog(parentForm);

								if (DialogResult.OK == dialogResult)
								{
									initParams = dlg.Result;
									dlg.Dispose();

									if (!(initParams["modified"] is bool) || (bool)initParams["modified"])
									{
										// Modify the image.
										//
										imageNode.ImageURI = initParams["url"] as string;
										imageNode.Title = initParams["tooltip_text"] as string;
										// A missing or non-bool "embedded" value turns embedding
										// off. The image object is copied back only for embedded
										// images.
										imageNode.ImageEmbedded = initParams["embedded"] is bool ? (bool)initParams["embedded"] : false;

										if (imageNode.ImageEmbedded)
											imageNode.Image = initParams["image"] as Image;

										if (null != initParams["style"])
											imageNode.Style = StyleInfo.Parse(initParams["style"].ToString());

										// Marks the element as changed, then scrolls the edited
										// image into view.
										editInfo.DirtyElem(false, true);

										// Scroll changed location into view.
										//
										editInfo.ScrollNodeIntoView(imageNode, true);

										return true;
									}
								}
							}
						}
						break;

					case MenuItemTags.InsertImage:
						{
							// These restrictions are tested only in check mode: the item is
							// offered only when there is no image, link or rule at the point and
							// no selection.
							if (justCheckIfActionCanBePerformed && (null != imageNode || null != anchorNode || null != hrNode || hasSelection))
								return false;

							ISupportDialog				dlg;
							bool						dlgExists = CreateDialogHelper("ImageDialog", justCheckIfActionCanBePerformed, out dlg);

							if (justCheckIfActionCanBePerformed)
								return dlgExists;

							if (dlgExists && null != dlg)
							{
								Hashtable		initParams = new Hashtable();

								initParams["source_editor"] = this.editor;
								initParams["preview_visible"] = true;
								initParams["advanced_settings_visible"] = true;

								dlg.Initialize(initParams, null);

								DialogResult	dialogResult = dlg.ShowDialog(parentForm);

								if (DialogResult.OK == dialogResult)
								{
									initParams = dlg.Result;
									dlg.Dispose();

									if (!(initParams["modified"] is bool) || (bool)initParams["modified"])
									{
										string	imageTag = initParams["image_tag"] as string;

										if (null != imageTag && imageTag.Length > 0)
										{
											// The dialog returns markup for the image, which is
											// parsed into a node before insertion. A result that
											// does not parse to an image inserts nothing and
											// returns false.
											imageNode = FormattedTextUtils.ParseToNode(imageTag) as NodeImage;

											if (null != imageNode)
											{
												if (initParams["embedded"] is bool && (bool)initParams["embedded"])
													imageNode.ImageEmbedded = true;

												editInfo.InsertValue(imageNode, true);

												return true;
											}
										}
									}
								}
							}
						}
						break;

					case MenuItemTags.InsertLink:
						{
							// Same check-mode restrictions as InsertImage.
							if (justCheckIfActionCanBePerformed && (null != imageNode || null != anchorNode || null != hrNode || hasSelection))
								return false;

							ISupportDialog				dlg;
							bool						dlgExists = CreateDialogHelper("HyperLinkDialog", justCheckIfActionCanBePerformed, out dlg);

							if (justCheckIfActionCanBePerformed)
								return dlgExists;

							if (dlgExists && null != dlg)
							{
								Hashtable		initParams = new Hashtable();

								initParams["source_editor"] = this.editor;
								initParams["preview_visible"] = false;

								dlg.Initialize(initParams, null);

								DialogResult	dialogResult = dlg.ShowDialog(parentForm);

								if (DialogResult.OK == dialogResult)
								{
									initParams = dlg.Result;
									dlg.Dispose();

									if (!(initParams["modified"] is bool) || (bool)initParams["modified"])
									{
										string	anchorTag = initParams["anchor_tag"] as string;

										if (null != anchorTag && anchorTag.Length > 0)
										{
											// The link is inserted as markup text returned by the
											// dialog.
											editInfo.InsertValue(anchorTag);
												
											return true;
										}
									}
								}
							}
						}
						break;

					case MenuItemTags.CreateLink:
						{
							// Turning a selection into a link needs a selection that the editor
							// accepts for linking, in both modes.
							if (!hasSelection || !editInfo.CanMakeSelectionIntoLink())
								return false;

							ISupportDialog				dlg;
							bool						dlgExists = CreateDialogHelper("HyperLinkDialog", justCheckIfActionCanBePerformed, out dlg);

							if (justCheckIfActionCanBePerformed)
								return dlgExists;

							if (dlgExists && null != dlg)
							{
								Hashtable		initParams = new Hashtable();

								initParams["source_editor"] = this.editor;
								// The dialog is told to hide its display-text field, because the
								// selected content becomes the link text.
								initParams["display_text_visible"] = false;
								initParams["preview_visible"] = false;

								dlg.Initialize(initParams, null);

								DialogResult	dialogResult = dlg.ShowDialog(parentForm);

								if (DialogResult.OK == dialogResult)
								{
									initParams = dlg.Result;
									dlg.Dispose();

									if (!(initParams["modified"] is bool) || (bool)initParams["modified"])
									{
										string	anchorTag = initParams["anchor_tag"] as string;

										if (null != anchorTag && anchorTag.Length > 0)
										{
											return editInfo.MakeSelectionIntoLink(anchorTag);
										}
									}
								}
							}
						}
						break;

					case MenuItemTags.LinkSettings:
						{
							// Link settings need an anchor at the drop point or enclosing the
							// selection.
							if (null == anchorNode)
								return false;

							ISupportDialog				dlg;
							bool						dlgExists = CreateDialogHelper("HyperLinkDialog", justCheckIfActionCanBePerformed, out dlg);

							if (justCheckIfActionCanBePerformed)
								return dlgExists;

							if (dlgExists && null != dlg)
							{
								Hashtable		initParams = new Hashtable();

								initParams["source_editor"] = this.editor;
								initParams["preview_visible"] = false;
								initParams["url"] = anchorNode.HRef;
								initParams["tooltip_text"] = anchorNode.Title;
								string			displayText = anchorNode.GetText(true);
								initParams["display_text"] = displayText;

								dlg.Initialize(initParams, null);

								DialogResult	dialogResult = dlg.ShowDialog(parentForm);

								if (DialogResult.OK == dialogResult)
								{
									initParams = dlg.Result;
									dlg.Dispose();

									if (!(initParams["modified"] is bool) || (bool)initParams["modified"])
									{
										anchorNode.HRef = initParams["url"] as string;

										anchorNode.Title = initParams["tooltip_text"] as string;

										string	newDisplayText = initParams["display_text"] as string;

										// The link's children are rebuilt only when the display
										// text was changed. Text that is null or blank after
										// trimming falls back to the URL; for example, an entry of
										// "   " shows the href instead.
										if (newDisplayText != displayText)
										{
											if (null != newDisplayText)
												newDisplayText = newDisplayText.Trim();

											if (null == newDisplayText || 0 == newDisplayText.Length)
												newDisplayText = anchorNode.HRef;

											anchorNode.ClearChildNodes();
											anchorNode.AddChildNode(new NodeText(newDisplayText));
											editInfo.DirtyElem(true);
										}

										return true;
									}
								}
							}
						}
						break;

					case MenuItemTags.ParagraphSettings:
						{
							// Paragraph settings need an enclosing block node.
							if (null == blockNode)
								return false;

							ISupportDialog				dlg;
							bool						dlgExists = CreateDialogHelper("ParagraphDialog", justCheckIfActionCanBePerformed, out dlg);

							if (justCheckIfActionCanBePerformed)
								return dlgExists;

							if (dlgExists && null != dlg)
							{
								Hashtable		initParams = new Hashtable();

								initParams["source_editor"] = this.editor;

								initParams["style"] = blockNode.Style.Clone();
								initParams["wrap_text"] = blockNode.WrapText;
								initParams["advanced_settings_visible"] = true;

								dlg.Initialize(initParams, null);

								DialogResult	dialogResult = dlg.ShowDialog(parentForm);

								if (DialogResult.OK == dialogResult)
								{
									initParams = dlg.Result;
									dlg.Dispose();

									if (!(initParams["modified"] is bool) || (bool)initParams["modified"])
									{
										if (null != initParams["style"])
											blockNode.Style = StyleInfo.Parse(initParams["style"].ToString());

										// The wrap setting from the result is written back along
										// with the style.
										blockNode.WrapText = (DefaultableBoolean)initParams["wrap_text"];

										editInfo.DirtyElem(false, true);

										return true;
									}
								}
							}
						}
						break;


					// The parent item and its four children share this case. The parent is also
					// applied as left alignment, because of the default branch below.
					case MenuItemTags.LineAlignment:
					case MenuItemTags.LineAlignment_Left:
					case MenuItemTags.LineAlignment_Center:
					case MenuItemTags.LineAlignment_Right:
					case MenuItemTags.LineAlignment_Justify:
						{
							// In check mode, alignment is refused when an image, link or rule is
							// at the point; otherwise it is always allowed.
							if (justCheckIfActionCanBePerformed && (null != imageNode || null != anchorNode || null != hrNode))
								return false;

							if (justCheckIfActionCanBePerformed)
								return true;

							string				halign;

							switch (action)
							{
								case MenuItemTags.LineAlignment_Center:		halign = "center";		break;
								case MenuItemTags.LineAlignment_Right:		halign = "right";		break;
								case MenuItemTags.LineAlignment_Justify:	halign = "justify";		break;
								default:									halign = "left";		break;
							}

							// Applies a CSS-like declaration; for example, LineAlignment_Right
							// gives "text-align:right".
							editInfo.ApplyStyle("text-align:" + halign, true);

							return true;
						}
				}
			}

			// Reached for cancelled dialogs, dialogs that could not be created, unusable results
			// and unknown tags.
			return false;
		}

		#endregion // ProcessMenuItemClickHelper

		#region IsActionApplicable

		/// <summary>
		/// Wraps a check-only run of the dispatcher, so an exception during the check counts as not
		/// applicable instead of reaching OnPopup.
		/// </summary>
		private bool IsActionApplicable(object menuItemTag, Point menuDropLocation)
		{
			bool		actionApplicable;

			try
			{
				actionApplicable = this.ProcessMenuItemClickHelper(menuItemTag, true, menuDropLocation);
			}
			catch (Exception)
			{ 
				actionApplicable = false;
			}

			return actionApplicable;
		}

		#endregion // IsActionApplicable

		#region HideIfNotApplicable

		/// <summary>
		/// Reads the hide column of the first table row whose tag equals the given one. Tags found
		/// in no row, such as spell-checker definitions, are hidden by default.
		/// </summary>
		private bool HideIfNotApplicable(object menuItemTag)
		{
			object[]				menuItemsTable = this.MenuItemsTable;

			for (int i = 0; i < menuItemsTable.Length; i += TABLE_STEP)
			{
				if (object.Equals(menuItemTag, menuItemsTable[i + TABLE_TAG]))
					return (bool)menuItemsTable[i + TABLE_HIDE_IF_NOT_APPLICABLE];
			}

			// By default always hide if not applicable...
			//
			return true;
		}

		#endregion // HideIfNotApplicable

		#endregion // Private/Internal Methods

		/// <summary>
		/// Used internally.
		/// </summary>
		internal enum MenuItemTags
		{
			/// <summary>
			/// Tags for the items that open dialogs or set alignment. They are handled by this
			/// class rather than by an editor action.
			/// </summary>
			ChangeFont,
			ImageSettings,
			InsertImage,
			InsertLink,
			CreateLink,
			LinkSettings,
			ParagraphSettings,

			/// <summary>
			/// Parent of the alignment submenu. Its table row lists the four tags below as
			/// children.
			/// </summary>
			LineAlignment,
			LineAlignment_Left,
			LineAlignment_Center,
			LineAlignment_Right,
			LineAlignment_Justify,
		}
	}
}
