/*
 * Represents one entry in a list tool's drop-down menu. The entry is either a real list item,
 * addressed by a non-negative index, or a special command entry, encoded by an index below -1. The
 * index fixed in the constructor drives almost every member. The private ListTool and ListToolItem
 * properties resolve it to the tool's underlying ListTool and the item at that index. Text,
 * enabled state, checkmark and pressed drawing, appearance and width all come from those two
 * objects. Clicks and key tips send the same index back to ListTool.DoDefaultActionForItem. The
 * second class is the key-tip provider used for entries that have no list item.
 */
using System;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
    // <summary>
	// ListToolMenuItem class.
	// </summary>
    internal class ListToolMenuItem : ToolMenuItem
	{
		/// <summary>
		/// Negative indexes that mark special entries. IsSpecialEntry treats every value below -1
		/// as special, so -1, the field's initial value, is not special.
		/// </summary>
		internal const int MOREITEMS_ENTRY		= -2;
		internal const int ARRANGEICONS_ENTRY	= -3;
		internal const int CASCADE_ENTRY		= -4;
		internal const int CLOSEWINDOWS_ENTRY	= -5;
		internal const int TILEHORIZONTAL_ENTRY = -6;
		internal const int TILEVERTICAL_ENTRY	= -7;
		internal const int MINIMIZE_ENTRY		= -8;
		internal const int MAX_COMMANDS = 6;

		/// <summary>
		/// Set by Activate only for an enabled entry that can activate, cleared by Deactivate, and
		/// read by DrawAsActive.
		/// </summary>
		private bool activated;

        /// <summary>
        /// When true, IsFirstInGroup returns true whatever the index is.
        /// </summary>
        private bool forceFirstInGroup = false;

		private bool isBeingCustomized = false;



		
		/// <summary>
		/// Index into ListTool.ListToolItems, or one of the negative special-entry constants above.
		/// </summary>
		private int listToolItemIndex = -1;

		/// <summary>
		/// ListToolMenuItem class constructor.
		/// </summary>
		public ListToolMenuItem( ToolBase listTool, int listToolItemIndex ) : base( listTool )
		{
			// Stored without a range check. ListToolItem indexes the collection with it directly,
			// so a non-negative value must be a valid item index.
			this.listToolItemIndex = listToolItemIndex;
        }

        /// <summary>
        /// Returns true if menu item activates tool...
        /// </summary>
        protected override bool ActivatesTool
        {
            get { return true; }
        }

		    #region Activate/DeActivate

		protected internal override void Activate()
		{
			base.Activate( );

			// A disabled entry never sets the flag, so DrawAsActive stays false for it even after
			// base activation.
			if ( this.Enabled && this.CanActivate )
				this.activated = true;
		}

		protected internal override bool CanActivate
		{
			get { return base.CanActivate; }
		}

		protected internal override void Deactivate()
		{
			base.Deactivate();

			this.activated = false;
		}

		#endregion	//Activate/DeActivate

		#region DefaultAction

		/// <summary>
		/// Default accessible action for the object.
		/// </summary>
		internal override string DefaultAction
		{
			get
			{
				// A disabled entry reports no default action.
				return !this.Enabled ? null : SR.GetString( "DefaultAction_Item_On_Menu" );
			}
		}
		#endregion // DefaultAction

		#region DisplayCustomizeContextMenu

		/// <summary>
		/// Displays customize-toolbar context menu.
		/// </summary>
		/// <param name="location">Client coordinates</param>
		protected internal override void DisplayCustomizeContextMenu( Point location )
		{
			// Do nothing.
		}

		#endregion	//DisplayCustomizeContextMenu

		#region DisplayImage

		/// <summary>
		/// Determines whether image should be displayed.
		/// </summary>
		protected internal override bool DisplayImage
		{
			get
			{
				// The image shows only when the list tool does not use a checkmark to show the
				// selected state.
				return !this.DrawStateUsingCheckmark;
			}
		}

		#endregion	//DisplayImage

		#region DisplayText

		/// <summary>
		/// Determines whether text should be displayed.
		/// </summary>
		protected internal override bool DisplayText
		{
			get
			{
				return true;
			}
		}

		#endregion	//DisplayText

		#region DoDefaultAction

		/// <summary>
		/// Performs default action...
		/// </summary>
		internal override void DoDefaultAction()
		{
			// Disabled entries ignore the request. Enabled ones go through OnClick, which hands
			// the index to the list tool.
			if ( !this.Enabled )
				return;

			this.OnClick( );
		}

		#endregion // DoDefaultAction

		#region DrawAsActive

		/// <summary>
		/// Determines whether object should be drawn as active.
		/// </summary>
		protected internal override bool DrawAsActive { 
			// All conditions must hold, and the null checks come before MenuAgent and
			// ToolbarsManager are dereferenced.
			get 
			{
                // Don't draw an active element while the toolbars manager's toolbar list menu agent is open.
				return this.activated && null != this.MenuAgent && this.MenuAgent.MenuItemsActivated && this.ToolbarsManager != null && !this.ToolbarsManager.IsToolbarListMenuAgentOpen; 
			} 
		}

		#endregion	//DrawAsActive

		#region DrawAsPressed

		/// <summary>
		/// Determines whether the item should be drawn as pressed
		/// </summary>
		protected internal override bool DrawAsPressed 
		{ 
			get 
			{
				// Special entries, a missing list tool and non-checkmark mode never draw pressed.
				// Otherwise the entry is pressed when its item is the tool's SelectedItem.
				if ( null == this.ListTool || this.IsSpecialEntry || !this.DrawStateUsingCheckmark )
					return false;

				return this.ListTool.SelectedItem == this.ListToolItem && !this.IsSpecialEntry;				
			} 
		}

		#endregion	//DrawAsPressed

		#region DrawStateUsingCheckmark

		/// <summary>
		/// Determines whether pushed state should be represented by using a check mark.
		///</summary>
		protected internal override bool DrawStateUsingCheckmark 
		{
			get
			{
				return null != this.ListTool && this.ListTool.DisplayCheckmark;
			}
		}

		#endregion	//DrawStateUsingCheckmark

		#region DropDown

		/// <summary>
		/// Drops menu for owning control.
		/// </summary>
        protected internal override void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
			// Do nothing.
		}

		#endregion	//DropDown

		#region Editor

		/// <summary>
		/// Associated editor
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get { return null; }
		}

		#endregion	//Editor

		#region Enabled

		/// <summary>
		/// Determines whether item is enabled
		/// </summary>
		protected internal override bool Enabled
		{ 
			get  
			{ 
				// The seven command entries depend only on the list having items. For example,
				// with an empty ListToolItems collection every one of them is disabled.
				if ( this.IsArrangeIconsEntry || this.IsCascadeEntry || 
					this.IsCloseWindowsEntry || this.IsTileHorizontalEntry || 
					this.IsTileVerticalEntry || this.IsMoreItemsEntry || this.IsMinimizeEntry )
				{
					return this.ListTool.ListToolItems.Count > 0;
				}
				else if ( this.Tool is MdiWindowListTool ) 
				{
					if ( null != this.ListToolItem ) 
					{ 
						// For an MDI window list, the entry follows the Enabled state of the Form
						// stored as the item's value. It falls back to enabled when there is no
						// item or the value is not a Form.
						Form form = this.ListToolItem.Value as Form;
						
						if ( null != form )
							return form.Enabled;
					}

					return true;
				}
				else
					return null != this.ListToolItem && this.ListToolItem.Enabled 
						&& this.Tool.EnabledResolved;
			} 
		}

		#endregion	//Enabled

		#region FormattedDescriptionOnMenu

		internal override Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get
			{
				return this.IsSpecialEntry ? null : this.ListToolItem.FormattedDescriptionOnMenu;
			}
		}

		#endregion FormattedDescriptionOnMenu

		#region OnClick

		/// <summary>
		/// Performs the default action for the associated list item.
		/// </summary>
		protected internal override void OnClick()
		{
			// The raw index is passed on, including the negative special values, so the list tool
			// decides what a command entry does.
			this.ListTool.DoDefaultActionForItem( this.listToolItemIndex );
		}

		#endregion	//OnClick

        #region GetContext
		/// <summary>
		/// Returns the context object for the UIElement.
		/// </summary>
		/// <param name="type">Context type object</param>
        protected internal override object GetContext( Type type )
        {
            // IsAssignableFrom is true for ListToolItem and for any base type or interface it has.
            // For example, GetContext(typeof(object)) returns the list item, which is null for
            // special entries, instead of the base result.
            if ( ( null != type ) && type.IsAssignableFrom( typeof( ListToolItem ) ) )
                return this.ListToolItem;

            return base.GetContext( type );
        }
        #endregion GetContext

		#region GetKeyTipProviders

		internal override IKeyTipProvider[] GetKeyTipProviders( )
		{
			// Entries with a list item get a provider built on that item. Entries without one,
			// such as special entries, get the menu-item provider further down.
			ListToolItem listToolItem = this.ListToolItem;
			if ( null != listToolItem )
			{
				// When the tool has an underlying tool, the provider is built between two
				// AttachToUnderlyingTool calls.
				ToolBase underlyingTool = this.Tool.UnderlyingTool;
				if ( null != underlyingTool )
				{
					ToolBase prevUnderlyingTool = null;
					try
					{
						prevUnderlyingTool = this.Tool.AttachToUnderlyingTool( );
						return new IKeyTipProvider[] { new ListToolItemKeyTipProvider( listToolItem, this.ListTool ) };
					}
					finally
					{
						// The tool returned by the first call, if not null, gets
						// AttachToUnderlyingTool called on it in finally, so this runs whether or
						// not building the provider throws.
						if ( null != prevUnderlyingTool )
							prevUnderlyingTool.AttachToUnderlyingTool( );
					}
				}
				else
				{
					return new IKeyTipProvider[] { new ListToolItemKeyTipProvider( listToolItem, this.ListTool ) };
				}
			}
			else
			{
				return new IKeyTipProvider[] { new ListToolMenuItemKeyTipProvider( this, this.ListTool ) };
			}
		}
		
		#endregion // GetKeyTipProviders

		#region GetMenuUIElement

		/// <summary>
		/// Returns UIElement.
		/// </summary>
		/// <param name="parentElement">Parent element.</param>
		/// <param name="previousElement">Used to reduce number of the objects created...</param>
		/// <returns>ToolMenuItemUIElement object.</returns>
		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			return base.GetMenuUIElement( parentElement, previousElement );
		}

		#endregion	//GetMenuUIElement

		#region GetMenuUIElementType

		/// <summary>
		/// Returns type of the UIElement for the menu item.
		/// </summary>
		/// <returns>Type of the UIElement for the menu item.</returns>
		protected internal override Type GetMenuUIElementType()
		{
			return base.GetMenuUIElementType();
		}

		#endregion	//GetMenuUIElementType

		#region GetTextSize

		protected internal override Size GetTextSize()
		{
			// Only font and fore-color values are requested, because they are all that text
			// measurement needs.
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.FontSize | AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled;

			// The item's own appearance is merged before ResolveAppearance, so it is applied
			// first. This is skipped for special entries, which have no item.
			if (StyleUtils.GetResolutionOrder(this.ToolbarsManager).UseControlInfo && !this.IsSpecialEntry)
				this.ListToolItem.Appearance.MergeData(ref appearance, ref requestedProps);

			// DrawAsActive is passed so that the measured font matches the state the entry will be
			// drawn in.
			this.ResolveAppearance(ref appearance, ref requestedProps, this.DrawAsActive);

			return this.GetTextSize(ref appearance);
		}

        protected internal override Size GetTextSize(ref AppearanceData appearance)
		{
			// We assume there is no picture so we can properly center the text...
			return this.MeasureString(ref appearance, null, this.DisplayText ? this.Text : "");
		}

		#endregion	//GetTextSize

		#region ImageList

		/// <summary>
		/// Determines storage for images.
		/// </summary>
		protected internal override ImageList ImageList { get { return this.ListTool.ImageList; } }

		#endregion	//ImageList

		#region IncrementClickCount

		/// <summary>
		/// Increments associated tool's usage count.
		/// </summary>
		/// <returns>New click count.</returns>
		protected internal override int IncrementClickCount()
		{
			return base.IncrementClickCount();
		}

		#endregion	//IncrementClickCount

		#region IsBeingCustomized

		/// <summary>
		/// Specifies whether this item is being customized.
		/// </summary>
		protected internal override bool IsBeingCustomized 
		{
			get
			{
				return this.isBeingCustomized;
			}
			set
			{
				// Setting true also records this tool as the manager's ToolBeingCustomized.
				// Setting false leaves the manager's value as it is.
				this.isBeingCustomized = value;

				if ( value )
				{
					// Set ToolBeingCustomized property on the toolbars manager.
					//
					this.ToolbarsManager.ToolBeingCustomized = this.Tool;
				}
			}
		}

		#endregion	//IsBeingCustomized

		#region IsCheckedAsVisible

		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				// Special entries have a null ListToolItem, so they never show as checked.
				return null != this.ListTool
					&& this.ListTool.DisplayCheckmark
					&& null != this.ListToolItem
					&& this.ListToolItem == this.ListTool.SelectedItem;
			}
		}

		#endregion	//IsCheckedAsVisible

		#region IsFirstInGroup

		protected internal override bool IsFirstInGroup
		{
			get
			{
				// Order matters here. The forced flag wins first. After that only index 0 can
				// start a group. For example, index 2, or any special entry, returns false unless
				// forced.
				if ( this.forceFirstInGroup )
					return true;

				if ( 0 != this.listToolItemIndex )
					return false;

				MdiWindowListTool windowListTool = this.MdiWindowListTool;
				// In an MDI window list that has visible menu commands, the first window entry
				// always begins a group.
				if ( null != windowListTool && windowListTool.HasVisibleMenuCommands )
					return true;

				return this.ListTool.IsFirstInGroupResolved;
			}
		}
		#endregion	//IsFirstInGroup

		#region IsOpen

		protected internal override bool IsOpen
		{
			get
			{
				// This menu item is always an items on a drop down, so it never
				// really has is own drop down.
				// 
				return false;
			}
		}

		#endregion // IsOpen

		#region IsPopup

		protected internal override bool IsPopup
		{
			get
			{
				// Not a popup.
				return false;
			}
		}

		#endregion // IsPopup

		#region IsSameMenuItem

		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			if (!base.IsSameMenuItem(menuItem))
				return false;

			ListToolMenuItem listItemMenuItem = menuItem as ListToolMenuItem;
			// Two special entries both have a null ListToolItem, so they match here whenever the
			// base comparison agrees.
			return null != listItemMenuItem && this.ListToolItem == listItemMenuItem.ListToolItem;
		}

		#endregion // IsSameMenuItem

		#region RecentlyUsed

		protected internal override bool RecentlyUsed
		{
			get
			{
				// Consider menu items to have been recently used irrespective of whether
				// the user opened them or not.
				//
				return true;
			}
		}

		#endregion // RecentlyUsed

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="drawAsActive"></param>
		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// If the underlying tool is not a ListTool, the appearance is left untouched.
			// Otherwise the list tool resolves it for this index, including the pressed state.
			ListTool listTool = this.Tool.UnderlyingTool as ListTool;

			if ( null != listTool )
				listTool.ResolveAppearance( this.listToolItemIndex, ref appearance,
					ref requestedProps, drawAsActive, this.DrawAsPressed );
		}

		#endregion	//ResolveAppearance

		#region ShortcutText

		/// <summary>
		/// Shortcut text displayed for the item.
		/// </summary>
		protected internal override string ShortcutText
		{
			get
			{
				// List entries never show shortcut text.
				return string.Empty;
			}
		}
		#endregion	//ShortcutText

		#region Text

		/// <summary>
		/// Text displayed for the item.
		/// </summary>
		protected internal override string Text
		{
			get
			{
                ListTool listTool = this.ListTool;

                // Special indexes are also passed to GetItemText, so command entries get their
                // captions from the list tool.
                return null == listTool ? string.Empty : listTool.GetItemText(this.listToolItemIndex);
			}
		}

		#endregion	//Text

		#region TextAreaSize

		/// <summary>
		/// Text area
		/// </summary>
		protected internal override Size GetTextAreaSize( int widthConstraint )
		{
			// A serialized Width, taken first from instance props and then from shared props,
			// replaces the measured width. The result is then clamped.
			Size size = base.GetTextAreaSize( widthConstraint );

			// Apply the min and max width of the ListTool items.
			//

			int minWidth = this.ListTool.MinWidthResolved;
			int maxWidth = this.ListTool.MaxWidthResolved;

			if ( this.ListTool.HasInstanceProps && this.ListTool.InstanceProps.ShouldSerializeWidth() )
				size.Width = this.ListTool.InstanceProps.Width;
			else if ( this.ListTool.SharedProps.ShouldSerializeWidth() )
				size.Width = this.ListTool.SharedProps.Width;

			// The maximum applies only when it is positive and the width is not below the minimum.
			// For example, with min 60 and max 0, width 40 becomes 60. With max 200, width 300
			// becomes 200.
			if ( size.Width < minWidth )
				size.Width = minWidth;
			else if ( size.Width > maxWidth && maxWidth > 0 )
				size.Width = maxWidth;

			return size;
		}

		#endregion	//TextAreaSize

		#region Tool

		/// <summary>
		/// Returns associated tool.
		/// </summary>
		protected internal override ToolBase Tool { get { return base.Tool; } }

		#endregion	//Tool

		#region ForceFirstInGroup

		/// <summary>
		/// Determines whether item should be first in the group.
		/// </summary>
		internal bool ForceFirstInGroup 
		{ 
			get
			{
				return this.forceFirstInGroup;
			}
			set
			{
				this.forceFirstInGroup = value;
			}
		}
		#endregion	//ForceFirstInGroup

		#region ListToolItemIndex

		/// <summary>
		/// ListTool item index.
		/// </summary>
		internal int ListToolItemIndex
		{
			get
			{
				return this.listToolItemIndex;
			}
		}

		#endregion	//ListToolItemIndex

		#region Private Properties

		#region IsArrangeIconsEntry

		private bool IsArrangeIconsEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.ARRANGEICONS_ENTRY;
			}
		}

		#endregion //IsArrangeIconsEntry

		#region IsCascadeEntry

		private bool IsCascadeEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.CASCADE_ENTRY;
			}
		}

		#endregion //IsCascadeEntry

		#region IsCloseWindowsEntry

		private bool IsCloseWindowsEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.CLOSEWINDOWS_ENTRY;
			}
		}

		#endregion //IsCloseWindowsEntry

		#region IsMinimizeEntry
		private bool IsMinimizeEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.MINIMIZE_ENTRY;
			}
		}
		#endregion //IsMinimizeEntry

		#region IsMoreItemsEntry
		private bool IsMoreItemsEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.MOREITEMS_ENTRY;
			}
		}
		#endregion //IsMoreItemsEntry

		#region IsSpecialEntry

		private bool IsSpecialEntry
		{
			get
			{
				// Any index below -1 counts as special, not only the named constants.
				return this.listToolItemIndex < -1;
			}
		}

		#endregion //IsSpecialEntry

		#region IsTileHorizontalEntry

		private bool IsTileHorizontalEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.TILEHORIZONTAL_ENTRY;
			}
		}

		#endregion //IsTileHorizontalEntry

		#region IsTileVerticalEntry

		private bool IsTileVerticalEntry
		{
			get
			{
				return this.listToolItemIndex == ListToolMenuItem.TILEVERTICAL_ENTRY;
			}
		}

		#endregion //IsTileVerticalEntry

		#region ListTool
		private ListTool ListTool
		{
			get
			{
				// Null when there is no tool or its underlying tool is not a ListTool.
				return null == this.Tool ? null : this.Tool.UnderlyingTool as ListTool;
			}
		}
        #endregion //ListTool

        #region ListToolItem

        private ListToolItem ListToolItem
		{
			get
			{
				// Null for special entries. Otherwise the index goes straight to the collection,
				// with no null check on ListTool.
				return this.IsSpecialEntry ? null : this.ListTool.ListToolItems[this.listToolItemIndex];
			}
		}

		#endregion	//ListToolItem

		
        #region MdiWindowListTool

        private MdiWindowListTool MdiWindowListTool
        {
            get
            {
                // Null when there is no tool or its underlying tool is not an MDI window list.
                return null == this.Tool ? null : this.Tool.UnderlyingTool as MdiWindowListTool;
            }
        }

        #endregion //MdiWindowListTool

        #endregion //Private Properties
	}
    
	// ListToolMenuItemKeyTipProvider class.
	// 
	#region ListToolMenuItemKeyTipProvider Class

	internal class ListToolMenuItemKeyTipProvider : IKeyTipProvider
	{
		#region Private Members

		/// <summary>
		/// The menu item supplies the index, the enabled state and the UI element. The list tool
		/// instance supplies the caption and runs the action.
		/// </summary>
		private ListToolMenuItem listToolMenuItem;
		private ListTool listToolInstance;

		#endregion // Private Members

		#region Constructor

		public ListToolMenuItemKeyTipProvider( ListToolMenuItem listToolMenuItem, ListTool listToolInstance )
		{
			this.listToolInstance = listToolInstance;
			this.listToolMenuItem = listToolMenuItem;
		}

		#endregion // Constructor

		#region IKeyTipProvider Members

		bool IKeyTipProvider.Activate( )
		{
			// Runs the same default action as clicking the entry, then reports that activation
			// succeeded.
			this.listToolInstance.DoDefaultActionForItem( this.listToolMenuItem.ListToolItemIndex );

			return true;
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get { return ContentAlignment.TopLeft; }
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption
		{
			// The caption comes from the list tool's text for the index, so it matches the entry's
			// displayed Text.
			get { return this.listToolInstance.GetItemText( this.listToolMenuItem.ListToolItemIndex ); }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		bool IKeyTipProvider.Equals( IKeyTipProvider provider )
		{
			// Two providers are equal only if they are the same instance.
			return provider == this;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer( )
		{
			return null;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return this.listToolMenuItem.Enabled; }
		}

		bool IKeyTipProvider.IsVisible
		{
			// The key tip is visible only while the menu item currently has a UI element.
			get { return null != this.listToolMenuItem.UIElement; }
		}

		string IKeyTipProvider.KeyTipValue
		{
			get
			{
				// The mnemonic taken from the caption is used as the key tip only if it is a
				// letter or digit. Otherwise the value is null.
				char ch = ((IKeyTipProvider)this).Mnemonic;
				return char.IsLetterOrDigit( ch ) ? ch.ToString( ) : null;
			}
		}

		Point IKeyTipProvider.Location
		{
			get
			{
                // The element is cast with as, so a UI element of another type reaches
                // GetKeyTipLocation as null.
                return ListTool.GetKeyTipLocation( this.listToolMenuItem.UIElement as PopupMenuItemUIElement );
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get { return Utilities.GetFirstMnemonicChar( ((IKeyTipProvider)this).Caption ); }
		}

		#endregion // IKeyTipProvider Members
	}

	#endregion // ListToolMenuItemKeyTipProvider Class
}
