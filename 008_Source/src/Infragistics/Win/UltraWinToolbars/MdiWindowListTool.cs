using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Diagnostics;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
    #region MdiWindowListTool Class

    /// <summary>
    /// The tool which will display a list of MDI child forms that are open.
    /// </summary>
    /// <remarks>
    /// <para
    /// class="body"
    /// ><b>Note</b>: The <i
    /// >MdiWindowListTool</i
    /// > can be used on a <i
    /// >Form</i
    /// > or in an ActiveX host as opposed to only being allowed within an MDI Parent form (as with the Windows Forms version). If the <i
    /// >Toolbar</i
    /// > using the <i
    /// >MdiWindowListTool</i
    /// > is in an ActiveX host and the user selects an MDI child <i
    /// >Form</i
    /// >, <i
    /// >Toolbar</i
    /// > will pass the request for activation on to its host to handle activation rather than trying to activate the <i
    /// >Form</i
    /// > directly.</para
    /// >
    /// </remarks>
    /// <seealso cref="MdiWindowListCommandDisplayStyle"/>
    /// <seealso cref="MdiWindowListTool.DisplayTileVerticalCommand"/>
    /// <seealso cref="MdiWindowListTool.DisplayTileHorizontalCommand"/>
    /// <seealso cref="MdiWindowListTool.DisplayCloseWindowsCommand"/>
    /// <seealso cref="MdiWindowListTool.DisplayCascadeCommand"/>
    /// <seealso cref="MdiWindowListTool.DisplayArrangeIconsCommand"/>
    /// <seealso cref="MdiWindowListTool.DisplayMinimizeCommand"/>
    /// <seealso cref="MdiWindowListTool"/>
    [System.Serializable()]
    [TypeConverter(typeof(MdiWindowListTool.MdiWindowListToolConverter))]
    public class MdiWindowListTool : Infragistics.Win.UltraWinToolbars.ListTool, System.Runtime.Serialization.ISerializable
    {
        private Form mdiContainerForm;
        private bool mdiContainerFormChecked;
        private MdiWindowListToolExtraSharedProps serializedProps;

        /// <summary>
        /// Initializes a new <see cref="MdiWindowListTool"/>
        /// </summary>
        /// <param name="key">The key for the tool.</param>
        public MdiWindowListTool(string key)
            : base(key)
        {
        }

        #region Base Class Override

		/// <summary>
		/// Initializes a new instance of the <see cref="MdiWindowListTool"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected MdiWindowListTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            :
            base(info, context)
        {
            System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator();

            while (e.MoveNext())
            {
                System.Runtime.Serialization.SerializationEntry entry = e.Current;

                switch (entry.Name)
                {
                    case "DisplayArrangeIconsCommand":
                        this.SerializedProps.displayArrangeIconsCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayArrangeIconsCommand);
                        break;
                    case "DisplayCascadeCommand":
                        this.SerializedProps.displayCascadeCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayCascadeCommand);
                        break;
                    case "DisplayCloseWindowsCommand":
                        this.SerializedProps.displayCloseWindowsCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayCloseWindowsCommand);
                        break;
                    case "DisplayMinimizeCommand":
                        this.SerializedProps.displayMinimizeCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayMinimizeCommand);
                        break;
                    case "DisplayTileHorizontalCommand":
                        this.SerializedProps.displayTileHorizontalCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayTileHorizontalCommand);
                        break;
                    case "DisplayTileVerticalCommand":
                        this.SerializedProps.displayTileVerticalCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayTileVerticalCommand);
                        break;
                }
            }
        }

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]		
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion Base Class Override

        #region Properties

        #region Public Properties

        /// <summary>
        /// Determines whether the Arrange Icons command is available in the List Items when the tool is part of a dialog of MDI menu. Applies only if the tool is not part of a MDI menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The value of this property determines how the tool and its contents will render on Menus and Dialogs. Normally the tool displays itself on both Menus and Dialogs. However, some tools should not be raised on Dialogs, notable examples being a preview tool or a 'most-recently-used' tool. Also, some tools which make sense on Menus (such as Recent Document lists) don't translate visually to the toolbar area and thus should not be raised on Menus. With the exception of separators, for a tool to appear it must have both DisplayStyle.Menu and DisplayStyle.Dialog.
        /// </p>
        /// </remarks>
        /// <seealso cref="MdiWindowListTool"/>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayArrangeIconsCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
        {
            get
            {
                return this.ExtraSharedProps.DisplayArrangeIconsCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayArrangeIconsCommand = value;
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        protected bool ShouldSerializeDisplayArrangeIconsCommand()
        {
            return this.IsRootTool && !(this.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayArrangeIconsCommand()
        {
            this.DisplayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Determines whether the Cascade command is available in the List Items when the tool is part of a dialog of MDI menu. Applies only if the tool is not part of a MDI menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The value of this property determines how the tool and its contents will render on Menus and Dialogs. Normally the tool displays itself on both Menus and Dialogs. However, some tools should not be raised on Dialogs, notable examples being a preview tool or a 'most-recently-used' tool. Also, some tools which make sense on Menus (such as Recent Document lists) don't translate visually to the toolbar area and thus should not be raised on Menus. With the exception of separators, for a tool to appear it must have both DisplayStyle.Menu and DisplayStyle.Dialog.
        /// </p>
        /// </remarks>
        /// <seealso cref="MdiWindowListTool"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayCascadeCommand")]
        public MdiWindowListCommandDisplayStyle DisplayCascadeCommand
        {
            get
            {
                return this.ExtraSharedProps.DisplayCascadeCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayCascadeCommand = value;
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        protected bool ShouldSerializeDisplayCascadeCommand()
        {
            return this.IsRootTool && !(this.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayCascadeCommand()
        {
            this.DisplayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Determines whether the Close Windows command is available in the List Items when the tool is part of a dialog of MDI menu. Applies only if the tool is not part of a MDI menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The value of this property determines how the tool and its contents will render on Menus and Dialogs. Normally the tool displays itself on both Menus and Dialogs. However, some tools should not be raised on Dialogs, notable examples being a preview tool or a 'most-recently-used' tool. Also, some tools which make sense on Menus (such as Recent Document lists) don't translate visually to the toolbar area and thus should not be raised on Menus. With the exception of separators, for a tool to appear it must have both DisplayStyle.Menu and DisplayStyle.Dialog.
        /// </p>
        /// </remarks>
        /// <seealso cref="MdiWindowListTool"/>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayCloseWindowsCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
        {
            get
            {
                return this.ExtraSharedProps.DisplayCloseWindowsCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayCloseWindowsCommand = value;
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        protected bool ShouldSerializeDisplayCloseWindowsCommand()
        {
            return this.IsRootTool && !(this.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayCloseWindowsCommand()
        {
            this.DisplayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Determines whether the Minimize command is available in the List Items when the tool is part of a dialog of MDI menu. Applies only if the tool is not part of a MDI menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The value of this property determines how the tool and its contents will render on Menus and Dialogs. Normally the tool displays itself on both Menus and Dialogs. However, some tools should not be raised on Dialogs, notable examples being a preview tool or a 'most-recently-used' tool. Also, some tools which make sense on Menus (such as Recent Document lists) don't translate visually to the toolbar area and thus should not be raised on Menus. With the exception of separators, for a tool to appear it must have both DisplayStyle.Menu and DisplayStyle.Dialog.
        /// </p>
        /// </remarks>
        /// <seealso cref="MdiWindowListTool"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayMinimizeCommand")]
        public MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
        {
            get
            {
                return this.ExtraSharedProps.DisplayMinimizeCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayMinimizeCommand = value;
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        protected bool ShouldSerializeDisplayMinimizeCommand()
        {
            return this.IsRootTool && !(this.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayMinimizeCommand()
        {
            this.DisplayMinimizeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Determines whether the Tile Horizontally command is available in the List Items when the tool is part of a dialog of MDI menu. Applies only if the tool is not part of a MDI menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The value of this property determines how the tool and its contents will render on Menus and Dialogs. Normally the tool displays itself on both Menus and Dialogs. However, some tools should not be raised on Dialogs, notable examples being a preview tool or a 'most-recently-used' tool. Also, some tools which make sense on Menus (such as Recent Document lists) don't translate visually to the toolbar area and thus should not be raised on Menus. With the exception of separators, for a tool to appear it must have both DisplayStyle.Menu and DisplayStyle.Dialog.
        /// </p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayTileHorizontalCommand")]
        public MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
        {
            get
            {
                return this.ExtraSharedProps.DisplayTileHorizontalCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayTileHorizontalCommand = value;
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        protected bool ShouldSerializeDisplayTileHorizontalCommand()
        {
            return this.IsRootTool && !(this.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayTileHorizontalCommand()
        {
            this.DisplayTileHorizontalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Determines whether the Tile Vertically command is available in the List Items when the tool is part of a dialog of MDI menu. Applies only if the tool is not part of a MDI menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The value of this property determines how the tool and its contents will render on Menus and Dialogs. Normally the tool displays itself on both Menus and Dialogs. However, some tools should not be raised on Dialogs, notable examples being a preview tool or a 'most-recently-used' tool. Also, some tools which make sense on Menus (such as Recent Document lists) don't translate visually to the toolbar area and thus should not be raised on Menus. With the exception of separators, for a tool to appear it must have both DisplayStyle.Menu and DisplayStyle.Dialog.
        /// </p>
        /// </remarks>
        /// <seealso cref="MdiWindowListTool"/>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayTileVerticalCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
        {
            get
            {
                return this.ExtraSharedProps.DisplayTileVerticalCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayTileVerticalCommand = value;
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        protected bool ShouldSerializeDisplayTileVerticalCommand()
        {
            return this.IsRootTool && !(this.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayTileVerticalCommand()
        {
            this.DisplayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Returns the <see cref="Form"/> that is acting as the MDI parent form for this instance. The container <see cref="Form"/> will be a MDI container if this tool is added to a <see cref="Form"/>, or the MDI parent <see cref="Form"/> if this tool is added to a <see cref="Form"/> that is acting as a MDI child; otherwise if this tool is added to an <see cref="UltraToolbarsManager"/> that is not the CustomizationManager, the closest <see cref="Form"/> parent of the hosting <see cref="UltraToolbarsManager"/> is returned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Form MdiContainerForm
        {
            get
            {
                // Assert that the caller has the UIPermissionWindow.AllWindows
                // permission before returning the MdiContainerForm object.
                UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                perm.Demand();

                return this.MdiContainerFormInternal;
            }
        }

        internal Form MdiContainerFormInternal
        {
            get
            {
                if (this.mdiContainerFormChecked)
                    return this.mdiContainerForm;

                Form form = this.ToolbarsManager.FindForm();
                if (form != null)
                {
                    if (form.IsMdiContainer)
                        this.mdiContainerForm = form;
                    else
                    {
                        try
                        {
                            UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                            if (Utilities.CanAssert)
                                perm.Assert();
                            this.mdiContainerForm = form.MdiParent;
                        }
                        catch (Exception)
                        {
                            // If we're coming from a component, i.e. an ActiveX
                            // control, then we may get a Security exception.
                        }
                    }
                }
                this.mdiContainerFormChecked = true;
                return this.mdiContainerForm;
            }
        }

        #endregion Public Properties

        #region Internal and Private Properties

        private MdiWindowListToolExtraSharedProps SerializedProps
        {
            get
            {
                if (this.serializedProps == null)
                    this.serializedProps = new MdiWindowListToolExtraSharedProps(this);

                return this.serializedProps;
            }
        }

        #endregion Internal and Private Properties

        #region Base Class Override

        /// <summary>
        /// Returns the index of the currently selected item within the collection of list items.
        /// </summary>
        /// <remarks>
        /// <para
        /// class="body"
        /// >When list items are created based on a list of MDI child forms, the item with the value of the form that is currently active will be the <i
        /// >SelectedListItem</i
        /// ></para
        /// >
        /// </remarks>
        /// <seealso cref="ListTool.SelectedItemIndex"/>
        /// <seealso cref="ListTool.DoDefaultActionForItem"/>
        /// <seealso cref="ListTool.ListToolItems"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override int SelectedItemIndex
        {
            get
            {
                foreach (ListToolItem item in this.ListToolItems)
                {
                    if (item.Value == this.MdiContainerFormInternal.ActiveMdiChild)
                        return item.Index;
                }

                return -1;
            }
            set
            {
                base.SelectedItemIndex = value;
            }
        }

        internal protected override bool IsListItemsCollectionReadOnly
        {
            get
            {
                return true;
            }
        }

        #endregion Base Class Override

        #region UltraToolbarsManager Merge Memebers

        #region HasVisibleMenuCommands

        internal bool HasVisibleMenuCommands
        {
            get
            {
                if (this.ToolbarsManagerInControl != null && this.ToolbarsManagerInControl.IsTabbedMdi)
                    return IsVisibleOnMenu(this.DisplayCloseWindowsCommand);

                return
                    IsVisibleOnMenu(this.DisplayArrangeIconsCommand) ||
                    IsVisibleOnMenu(this.DisplayCascadeCommand) ||
                    IsVisibleOnMenu(this.DisplayMinimizeCommand) ||
                    IsVisibleOnMenu(this.DisplayTileHorizontalCommand) ||
                    IsVisibleOnMenu(this.DisplayTileVerticalCommand) ||
                    IsVisibleOnMenu(this.DisplayCloseWindowsCommand);
            }
        }

        #endregion // HasVisibleMenuCommands

        #endregion UltraToolbarsManager Merge Memebers

        #endregion Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// Arranges all the MDI child forms within the specified MDI parent form using the <see cref="MdiLayout.ArrangeIcons"/> option.
        /// </summary>
        /// <seealso cref="MdiWindowListTool"/>
        public void ArrangeIcons()
        {
            Form form = this.MdiContainerFormInternal;

            if (form != null)
                form.LayoutMdi(MdiLayout.ArrangeIcons);
        }

        /// <summary>
        /// Arranges all the MDI child forms within the specified MDI parent form using the <see cref="MdiLayout.Cascade"/> option.
        /// </summary>
        /// <seealso cref="MdiWindowListTool"/>
        public void CascadeWindows()
        {
            Form form = this.MdiContainerFormInternal;

            if (form != null)
                form.LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// Attempts to close all the mdi child forms.
        /// </summary>
        /// <seealso cref="MdiWindowListTool"/>
        public void CloseAllWindows()
        {
            Form form = this.MdiContainerFormInternal;

            if (form != null)
            {
                Form[] children = form.MdiChildren;

                for (int i = 0; i < children.Length; i++)
                {
                    if (children[i].Visible)
                        children[i].Close();
                }

                // clear the list because of over-restricted read-only collection - don't
                // want to notify the controls because we will be getting an event because
                // the forms closed
                this.ListToolItems.ClearHelper(false);
            }
        }

        /// <summary>
        /// Sets the <see cref="Form.WindowState"/> of all the MDI child forms within the specified MDI parent form to <see cref="FormWindowState.Minimized"/>.
        /// </summary>
        /// <seealso cref="MdiWindowListTool"/>
        public void MinimizeAllWindows()
        {
            Form form = this.MdiContainerFormInternal;

            if (form != null)
            {
                Form[] children = form.MdiChildren;

                for (int i = 0; i < children.Length; i++)
                {
                    if (children[i].Visible)
                        children[i].WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// Updates the list items within the tool based on the current MDI child forms that are available.
        /// </summary>
        public void RefreshWindowList()
        {
            this.ListToolItems.ClearHelper(false);

            Form form = this.MdiContainerFormInternal;

            if (form != null)
            {
                Form[] children = form.MdiChildren;

				System.Text.RegularExpressions.Regex re = children.Length == 0 ? null : new System.Text.RegularExpressions.Regex(@"(?<start>^|[^&])\&(?<end>[^&])");

                for (int i = 0; i < children.Length; i++)
                {
                    Form childForm = children[i];

                    if (childForm.Visible)
                    {
                        ListToolItem item = new ListToolItem();

						string text = re.Replace(childForm.Text, "${start}&&${end}");

                        // Each one should be relative so each one can be accessed by
                        // using the alt key.
                        if (i < 9)
							item.Text = string.Format("&{0} {1}", i + 1, text);
                        else if (i == 9)
							item.Text = string.Format("1&0 {0}", text);
                        else
							item.Text = string.Format("{0} {1}", i + 1, text);

                        item.Value = childForm;

                        if (form.ActiveMdiChild == childForm)
                            this.SetSelectedItemIndex(this.ListToolItems.Add(item), false);
                        else
                            this.ListToolItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Arranges all the MDI child forms within the specified MDI parent form using the <see cref="MdiLayout.TileHorizontal"/> option.
        /// </summary>
        /// <seealso cref="MdiWindowListTool"/>
        public void TileWindowsHorizontally()
        {
            Form form = this.MdiContainerFormInternal;

            if (form != null)
                form.LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        ///  Arranges all the MDI child forms within the specified MDI parent form using the <see cref="MdiLayout.TileVertical"/> option.
        /// </summary>
        /// <seealso cref="MdiWindowListTool"/>
        public void TileWindowsVertically()
        {
            Form form = this.MdiContainerFormInternal;

            if (form != null)
                form.LayoutMdi(MdiLayout.TileVertical);
        }
        #endregion Public Methods

        #region Private Methods

        private static bool IsVisibleOnMenu(MdiWindowListCommandDisplayStyle displayStyle)
        {
            return
                displayStyle == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                displayStyle == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        #endregion Private Methods

        #region Base Class Overrides

        internal protected override ToolBase Clone(bool cloneNewInstance)
        {
            MdiWindowListTool clone = new MdiWindowListTool(this.Key);
            clone.InitializeFrom(this, cloneNewInstance);

            return clone;
        }

        internal protected override string DefaultMoreItemsText
        {
            get
            {
                return SR.GetString("MoreWindowsPrompt");
            }
        }

        internal override void DoDefaultActionForItem(int itemIndex)
        {
            bool clearItems = this.ListToolItems.Count == 0;

            if (clearItems)
                this.RefreshWindowList();

            base.DoDefaultActionForItem(itemIndex);

            if (itemIndex > -1 && itemIndex < this.ListToolItems.Count &&
                this.ListToolItems[itemIndex].Value is Form)
            {
                Form form = (Form)this.ListToolItems[itemIndex].Value;

                if (form.WindowState == FormWindowState.Minimized)
                {
                    // Check to see if the active form (which will be before we restore
                    // the true active form and hence needs to be restored) is maximized.
                    // If so we need to restore the window state and not set it to normal.
                    //
                    FormWindowState setTo = FormWindowState.Normal;

                    if (form.IsMdiChild)
                    {
                        Form activeForm = form.ParentForm.ActiveMdiChild;

                        if (activeForm != null && form != activeForm &&
                            activeForm.WindowState == FormWindowState.Maximized)
                            setTo = FormWindowState.Maximized;
                    }

                    form.WindowState = setTo;
                }
                else
                    ToolbarsManagerUtilities.ActivateForm(form);
            }

            if (clearItems)
                this.ListToolItems.ClearHelper(false);
        }

        /// <summary>
        /// Population the SerializationInfo with data needed to serialize the target object.
        /// </summary>
        /// <param name="info">SerializationInfo to populate with data</param>
        /// <param name="context">destination</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            // serialize value types (including nullables)
            if (this.ShouldSerializeDisplayArrangeIconsCommand()) Utils.SerializeProperty(info, "DisplayArrangeIconsCommand", this.DisplayArrangeIconsCommand);
            if (this.ShouldSerializeDisplayCascadeCommand()) Utils.SerializeProperty(info, "DisplayCascadeCommand", this.DisplayCascadeCommand);
            if (this.ShouldSerializeDisplayCloseWindowsCommand()) Utils.SerializeProperty(info, "DisplayCloseWindowsCommand", this.DisplayCloseWindowsCommand);
            if (this.ShouldSerializeDisplayMinimizeCommand()) Utils.SerializeProperty(info, "DisplayMinimizeCommand", this.DisplayMinimizeCommand);
            if (this.ShouldSerializeDisplayTileHorizontalCommand()) Utils.SerializeProperty(info, "DisplayTileHorizontalCommand", this.DisplayTileHorizontalCommand);
            if (this.ShouldSerializeDisplayTileVerticalCommand()) Utils.SerializeProperty(info, "DisplayTileVerticalCommand", this.DisplayTileVerticalCommand);
        }

        internal protected override void Initialize(ToolsCollectionBase parentCollection)
        {
            base.Initialize(parentCollection);

            if (this.serializedProps != null)
            {
                // should not be any instance items
                Debug.Assert(!this.HasExtraSharedProps);

                this.ExtraSharedProps.displayArrangeIconsCommand = this.serializedProps.displayArrangeIconsCommand;
                this.ExtraSharedProps.displayCascadeCommand = this.serializedProps.displayCascadeCommand;
                this.ExtraSharedProps.displayCloseWindowsCommand = this.serializedProps.displayCloseWindowsCommand;
                this.ExtraSharedProps.displayMinimizeCommand = this.serializedProps.displayMinimizeCommand;
                this.ExtraSharedProps.displayTileHorizontalCommand = this.serializedProps.displayTileHorizontalCommand;
                this.ExtraSharedProps.displayTileVerticalCommand = this.serializedProps.displayTileVerticalCommand;

                this.serializedProps = null;
            }
        }

        internal protected override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);

            MdiWindowListTool source = sourceTool as MdiWindowListTool;

            if (!cloneNewInstance && source != null)
            {
                this.ExtraSharedProps.displayArrangeIconsCommand = source.ExtraSharedProps.DisplayArrangeIconsCommand;
                this.ExtraSharedProps.displayCascadeCommand = source.ExtraSharedProps.DisplayCascadeCommand;
                this.ExtraSharedProps.displayCloseWindowsCommand = source.ExtraSharedProps.DisplayCloseWindowsCommand;
                this.ExtraSharedProps.displayMinimizeCommand = source.ExtraSharedProps.DisplayMinimizeCommand;
                this.ExtraSharedProps.displayTileHorizontalCommand = source.ExtraSharedProps.DisplayTileHorizontalCommand;
                this.ExtraSharedProps.displayTileVerticalCommand = source.ExtraSharedProps.DisplayTileVerticalCommand;
            }
        }

        protected override bool ShouldSerializeListToolItems()
        {
            return false;
        }

        /// <summary>
        /// Returns the role used to style the tool when it is displayed on a menu.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemMdiWindowListItem);
            }
        }

        /// <summary>
        /// Returns the number of extra shared property objects used by the tool.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected override int ExtraSharedPropsCount
        {
            get
            {
                return base.ExtraSharedPropsCount + 1;
            }
        }

        #endregion Base Class Overrides

        #region Extra Shared Props

        // True once the extra shared properties have been created (they are created on first use).
        private bool HasExtraSharedProps
        {
            get { return this.GetExtraSharedProps(base.ExtraSharedPropsCount) is MdiWindowListToolExtraSharedProps; }
        }

        private MdiWindowListToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                MdiWindowListToolExtraSharedProps shared = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as MdiWindowListToolExtraSharedProps;

                if (shared == null)
                {
                    if (this.SharedProps.RootTool != null)
                        shared = new MdiWindowListToolExtraSharedProps(this.SharedProps.RootTool as MdiWindowListTool);
                    else
                        shared = new MdiWindowListToolExtraSharedProps(this);

                    this.SetExtraSharedProps(shared, base.ExtraSharedPropsCount);
                }

                return shared;
            }
        }

        #endregion Extra Shared Props

        #endregion Methods

        #region MdiWindowListToolConverter  Class

        /// <summary>
        /// Type converter for the MdiWindowListTool type.
        /// </summary>
        public class MdiWindowListToolConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Determines if the converter can convert the object.
            /// </summary>
            /// <seealso cref="AppearanceConverter.ConvertTo"/>
            /// <seealso cref="AppearanceConverter.GetProperties"/>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    return true;
                }

                return base.CanConvertTo (context, destinationType);
            }

            /// <summary>
            /// Converts the specifiec object to its public parameterless constructor and any additional constructor arguments it takes (MarginsConverter.ConvertTo).
            /// </summary>
            /// <seealso cref="AppearanceConverter.CanConvertTo"/>
            /// <seealso cref="AppearanceConverter.GetProperties"/>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    System.Reflection.ConstructorInfo ci = typeof(MdiWindowListTool).GetConstructor(new Type[] { typeof(string) });

                    MdiWindowListTool aboutInfo = (MdiWindowListTool) value;
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { aboutInfo.Key }, false);
                } 

                return base.ConvertTo( context, culture, value, destinationType);
            }
        }
        #endregion //MdiWindowListToolConverter

        #region MdiWindowListToolExtraSharedProps

        private class MdiWindowListToolExtraSharedProps : SubObjectBase
        {
            private MdiWindowListTool owningTool;

            internal MdiWindowListCommandDisplayStyle displayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayTileHorizontalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayMinimizeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;

            internal MdiWindowListToolExtraSharedProps(MdiWindowListTool owningTool)
            {
                this.owningTool = owningTool;
            }

            internal MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
            {
                get
                {
                    return this.displayArrangeIconsCommand;
                }
                set
                {
                    if (value != this.displayArrangeIconsCommand)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_22"));

                        this.displayArrangeIconsCommand = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayArrangeIconsCommand);
                    }
                }
            }
            internal MdiWindowListCommandDisplayStyle DisplayCascadeCommand
            {
                get { return this.displayCascadeCommand; }
                set
                {
                    if (value != this.displayCascadeCommand)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_23"));

                        this.displayCascadeCommand = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayCascadeCommand);
                    }
                }
            }
            internal MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
            {
                get { return this.displayCloseWindowsCommand; }
                set
                {
                    if (value != this.displayCloseWindowsCommand)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_24"));

                        this.displayCloseWindowsCommand = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayCloseWindowsCommand);
                    }
                }
            }

            internal MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
            {
                get { return this.displayTileHorizontalCommand; }
                set
                {
                    if (value != this.displayTileHorizontalCommand)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_25"));

                        this.displayTileHorizontalCommand = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayTileHorizontalCommand);
                    }
                }
            }

            internal MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
            {
                get { return this.displayTileVerticalCommand; }
                set
                {
                    if (value != this.displayTileVerticalCommand)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_26"));

                        this.displayTileVerticalCommand = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayTileVerticalCommand);
                    }
                }
            }

            internal MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
            {
                get { return this.displayMinimizeCommand; }
                set
                {
                    if (value != this.displayMinimizeCommand)
                    {
                        this.owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_27"));

                        this.displayMinimizeCommand = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayMinimizeCommand);
                    }
                }
            }

        }

        #endregion //MdiWindowListToolExtraSharedProps
    }
    #endregion //MdiWindowListTool Class
}
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Text;
    using System.Drawing;
    using Infragistics.Shared;
    using System.Diagnostics;
    using Infragistics.Win;

    #region DropDownRequest
	/// <summary>
	/// Helper class that contains the params sent to RequestDropDown(), used when we
	/// queue up a request.
	/// </summary>
	internal class DropDownRequest
	{
		internal MenuAgentBase                          menuAgent;
		internal System.Windows.Forms.Control           owningControl;
		internal Point                                  point;
		internal Rectangle                              exclusionRect;
		internal Infragistics.Win.DropDownPosition      dropDownPosition;
		internal bool                                   closeIfAlreadyOpen;
		internal bool                                   alignRight;
		internal bool                                   autocloseDropdown;
		internal Infragistics.Win.SplitMonitorAction    splitMonitorAction;
		internal bool                                   showMiniToolbar;

		internal DropDownRequest( MenuAgentBase menuAgent,
			System.Windows.Forms.Control owningControl,
			Point point, 
			Rectangle exclusionRect,
			Infragistics.Win.DropDownPosition dropDownPosition,
			bool closeIfAlreadyOpen,
			bool alignRight, 
			bool autocloseDropdown,
			Infragistics.Win.SplitMonitorAction splitMonitorAction,
			bool showMiniToolbar
			) 
		{
			this.menuAgent					= menuAgent;
			this.owningControl				= owningControl;
			this.point						= point;
			this.exclusionRect				= exclusionRect;
			this.dropDownPosition			= dropDownPosition;
			this.closeIfAlreadyOpen			= closeIfAlreadyOpen;
			this.alignRight					= alignRight;
			this.autocloseDropdown			= autocloseDropdown;
			this.splitMonitorAction			= splitMonitorAction;
			this.showMiniToolbar			= showMiniToolbar;
		}
	}

	#endregion // DropDownRequest
}
