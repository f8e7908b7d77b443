#region Using directives

using System;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.FormattedLinkLabel;


#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region SharedProps

    /// <summary>
    /// Provides properties shared between multiple instances of a tool.
    /// </summary> 
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable()]
    public sealed class SharedProps : ToolPropsBase, ISerializable, IToolsCollectionOwner
    {
		
		#region Private Variables

        private string category = string.Empty;
        private string customizerDescription = string.Empty;
        private string customizerCaption = string.Empty;
        private ToolBase rootTool = null;
        private ToolsCollection toolInstances = null;
        private int mergeOrder = 0;
        private int priority = 0;
        private bool allowMultipleInstancesInitialized = false;
        private bool allowMultipleInstances = true;
        private bool enabled = true;
        private bool spring = false;
        private bool visible = true;
        private bool isShortcutCustomized = false;
        private bool showInCustomizerInitialized = false;
        private bool showInCustomizer = true;
        private string toolTipText = String.Empty;
        private Shortcut customizedShortcut = Shortcut.None;
        private Shortcut shortcut = Shortcut.None;
        private MenuMergeType mergeType = MenuMergeType.Default;
        private string shortcutString = string.Empty;
        private object[] extraSharedProps = null;
        private EventHandlerList events = null;
        private string accessibleName = null;
        private string accessibleDescription = null;
        private AccessibleRole accessibleRole = AccessibleRole.Default;
        private Shortcut shortcutStringValue = Shortcut.None;
        private string statusText = string.Empty;
        private string toolTipTextFormatted = string.Empty;
        private string toolTipTitle = String.Empty;
        private string descriptionOnMenu = String.Empty;
        private FormattedLinkLabel.ParsedFormattedTextValue formattedDescriptionOnMenu = null;
        private int metricsVersion = 0;
        #endregion Private Variables
        
		#region Constructor

        internal SharedProps()
        {
        }

        private SharedProps(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            SerializationEntry entry;

            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "AccessibleDescription":
                        this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), this.accessibleDescription);
                        break;
                    case "AccessibleName":
                        this.accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), this.accessibleName);
                        break;
                    case "AccessibleRole":
                        this.accessibleRole = (AccessibleRole)Utils.DeserializeProperty(entry, typeof(AccessibleRole), this.accessibleRole);
                        break;
                    case "AllowMultipleInstances":
                        this.allowMultipleInstances = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowMultipleInstances);
                        this.allowMultipleInstancesInitialized = true;
                        break;
                    case "Category":
                        this.category = (string)Utils.DeserializeProperty(entry, typeof(string), this.category);
                        break;
                    case "CustomizedShortcut":
                        this.customizedShortcut = (Shortcut)Utils.DeserializeProperty(entry, typeof(Shortcut), this.customizedShortcut);
                        break;
                    case "CustomizerCaption":
                        this.customizerCaption = (string)Utils.DeserializeProperty(entry, typeof(string), this.customizerCaption);
                        break;
                    case "CustomizerDescription":
                        this.customizerDescription = (string)Utils.DeserializeProperty(entry, typeof(string), this.customizerDescription);
                        break;
                    case "Enabled":
                        this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.enabled);
                        break;
                    case "IsShortcutCustomized":
                        this.isShortcutCustomized = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isShortcutCustomized);
                        break;
                    case "MergeOrder":
                        this.mergeOrder = (int)Utils.DeserializeProperty(entry, typeof(int), this.mergeOrder);
                        break;
                    case "MergeType":
                        this.mergeType = (MenuMergeType)Utils.DeserializeProperty(entry, typeof(MenuMergeType), this.mergeType);
                        break;
                    case "Shortcut":
                        this.shortcut = (Shortcut)Utils.DeserializeProperty(entry, typeof(Shortcut), this.shortcut);
                        break;
                    case "ShowInCustomizer":
                        this.showInCustomizer = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showInCustomizer);
                        this.showInCustomizerInitialized = true;
                        break;
                    case "Spring":
                        this.spring = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.spring);
                        break;
                    case "ToolTipText":
                        this.toolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipText);
                        break;
                    case "ToolTipTextFormatted":
                        this.toolTipTextFormatted = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipTextFormatted);
                        break;
                    case "ToolTipTitle":
                        this.toolTipTitle = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipTitle);
                        break;
                    case "Visible":
                        this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
                        break;
                    case "StatusText":
                        this.statusText = (string)Utils.DeserializeProperty(entry, typeof(string), this.statusText);
                        break;
                    case "DescriptionOnMenu":
                        this.descriptionOnMenu = (string)Utils.DeserializeProperty(entry, typeof(string), this.descriptionOnMenu);
                        this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText(this.descriptionOnMenu,false);
                        break;
                    case "Priority":
                        this.priority = (int)Utils.DeserializeProperty(entry, typeof(int), this.priority);
                        break;

                    default:
                        Debug.Assert(false, "Invalid entry!");
                        break;
                }
            }
        }

        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            if (this.ShouldSerializeAccessibleDescription())
                Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);

            if (this.ShouldSerializeAccessibleName())
                Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);

            if (this.ShouldSerializeAccessibleRole())
                Utils.SerializeProperty(info, "AccessibleRole", this.accessibleRole);

            if (this.ShouldSerializeAllowMultipleInstances())
                Utils.SerializeProperty(info, "AllowMultipleInstances", this.allowMultipleInstances);

            if (this.ShouldSerializeCategory())
                Utils.SerializeProperty(info, "Category", this.category);

            if (this.ShouldSerializeCustomizerCaption())
                Utils.SerializeProperty(info, "CustomizerCaption", this.customizerCaption);

            if (this.ShouldSerializeCustomizerDescription())
                Utils.SerializeProperty(info, "CustomizerDescription", this.customizerDescription);

            if (this.ShouldSerializeEnabled())
                Utils.SerializeProperty(info, "Enabled", this.enabled);

            if (this.ShouldSerializeMergeOrder())
                Utils.SerializeProperty(info, "MergeOrder", this.mergeOrder);

            if (this.ShouldSerializeMergeType())
                Utils.SerializeProperty(info, "MergeType", this.mergeType);

            if (this.ShouldSerializeShortcut())
                Utils.SerializeProperty(info, "Shortcut", this.shortcut);

            if (this.ShouldSerializeShowInCustomizer())
                Utils.SerializeProperty(info, "ShowInCustomizer", this.showInCustomizer);

            if (this.ShouldSerializeSpring())
                Utils.SerializeProperty(info, "Spring", this.spring);

            if (this.ShouldSerializeToolTipText())
                Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);

            if (this.ShouldSerializeToolTipTextFormatted())
                Utils.SerializeProperty(info, "ToolTipTextFormatted", this.toolTipTextFormatted);

            if (this.ShouldSerializeToolTipTitle())
                Utils.SerializeProperty(info, "ToolTipTitle", this.toolTipTitle);

            if (this.ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", this.visible);

            Utils.SerializeProperty(info, "CustomizedShortcut", this.customizedShortcut);

            Utils.SerializeProperty(info, "IsShortcutCustomized", this.isShortcutCustomized);

            if (this.ShouldSerializeStatusText())
                Utils.SerializeProperty(info, "StatusText", this.statusText);

            if(this.ShouldSerializeDescriptionOnMenu())
                Utils.SerializeProperty(info, "DescriptionOnMenu", this.descriptionOnMenu);

            if(ShouldSerializePriority())
                Utils.SerializeProperty(info, "Priority", this.priority);


        }

        #endregion Constructor

        #region Base Class Overrides

        internal override void Initialize(ToolBase tool)
        {
            this.rootTool = tool;

            base.Initialize(tool);
        }

        #endregion Base Class Overrides

        #region Properties

        #region Public Properties

        #region Accessibility

        #region AccessibleDescription

        /// <summary>
        /// Gets or sets the accessible description text of the tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">The string assigned to this property will be exposed as the accessible description of this element when viewed from within an Automation or accessibility layer (e.g. MSAA).</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_AccessibleDescription")]
        [LocalizedCategory("LC_Accessibility")]
        public string AccessibleDescription
        {
            get
            {
                return this.accessibleDescription;
            }
            set
            {
                if (value == this.accessibleDescription)
                    return;

                this.VerifyCanBeModified();

                this.accessibleDescription = value;

                this.NotifyPropChange(PropertyIds.AccessibleDescription);
            }
        }

        /// <summary>
        /// Determines if the <see cref="AccessibleDescription"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="AccessibleDescription"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleDescription()
        {
            return this.accessibleDescription != null &&
                    this.accessibleDescription.Length > 0;
        }

        /// <summary>
        /// Resets the <see cref="AccessibleDescription"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleDescription()
        {
            this.AccessibleDescription = null;
        }

        #endregion AccessibleDescription

        #region AccessibleName

        /// <summary>
        /// Gets or sets the accessible name text of the tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">The string assigned to this property will be exposed as the accessible name of this element when viewed from within an Automation or accessibility layer (e.g. MSAA).</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_AccessibleName")]
        [LocalizedCategory("LC_Accessibility")]
        public string AccessibleName
        {
            get
            {
                return this.accessibleName;
            }
            set
            {
                if (value == this.accessibleName)
                    return;

                this.VerifyCanBeModified();

                this.accessibleName = value;

                this.NotifyPropChange(PropertyIds.AccessibleName);
            }
        }

        /// <summary>
        /// Determines if the <see cref="AccessibleName"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="AccessibleName"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleName()
        {
            return this.accessibleName != null &&
                    this.accessibleName.Length > 0;
        }

        /// <summary>
        /// Resets the <see cref="AccessibleName"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleName()
        {
            this.AccessibleName = null;
        }

        #endregion AccessibleName

        #region AccessibleRole
        
        /// <summary>
        /// Gets or sets value indicating the accessible role of the tool.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>Default</b>.</p> 
        /// <p class="body">The value assigned to this property will be exposed as the accessible role of this element when viewed from within an Automation or accessibility layer (e.g. MSAA).</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_AccessibleRole")]
        [LocalizedCategory("LC_Accessibility")]
        public AccessibleRole AccessibleRole
        {
            get
            {
                return this.accessibleRole;
            }
            set
            {
                if (value == this.accessibleRole)
                    return;

                this.VerifyCanBeModified();

                if (!Enum.IsDefined(typeof(AccessibleRole), value))
                    throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_122"));

                this.accessibleRole = value;

                this.NotifyPropChange(PropertyIds.AccessibleRole);
            }
        }

        /// <summary>
        /// Determines if the <see cref="AccessibleRole"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="AccessibleRole"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleRole()
        {
            return this.accessibleRole != AccessibleRole.Default;
        }

        /// <summary>
        /// Resets the <see cref="AccessibleRole"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleRole()
        {
            this.AccessibleRole = AccessibleRole.Default;
        }

        #endregion AccessibleRole

        #endregion Accessibility

        #region AllowMultipleInstances

        /// <summary>
        /// Gets or sets value that determines whether this tool is allowed to have multiple tool instances.
        /// </summary>
        /// <remarks>
        /// <p class="body">When this value is set to <b>false</b>, all but one of the existing instances of the tool are removed.</p>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property depends on the tool type and is reflected by the <see cref="ToolBase.DefaultAllowMultipleInstances"/> property.</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        /// <exception cref="System.NotSupportedException">Thrown if this property is set on a TaskPaneTool.</exception>
		/// <seealso cref="Tool"/>
		/// <seealso cref="ToolsCollection"/>
        [LocalizedDescription("LD_SharedProps_P_AllowMultipleInstances")]
        [LocalizedCategory("LC_Behavior")]
        public bool AllowMultipleInstances
        {
            get
            {
                return this.allowMultipleInstances;
            }
            set
            {
                if (value == this.allowMultipleInstances)
                {
                    this.allowMultipleInstancesInitialized = true;
                    return;
                }

                this.VerifyCanBeModified();

                if (this.Tool is TaskPaneTool)
                    throw new NotSupportedException(SR.GetString("LE_V2_Exception_124"));

                this.allowMultipleInstances = value;

                this.allowMultipleInstancesInitialized = true;

                if (this.allowMultipleInstances == false)
                    this.RemoveToolInstancesHelper(true);

                this.NotifyPropChange(PropertyIds.AllowMultipleInstances);
            }
        }

        /// <summary>
        /// Determines if the <see cref="AllowMultipleInstances"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="AllowMultipleInstances"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAllowMultipleInstances()
        {
            return this.rootTool != null &&
                this.allowMultipleInstances != this.rootTool.DefaultAllowMultipleInstances;
        }

        /// <summary>
        /// Resets the <see cref="AllowMultipleInstances"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowMultipleInstances()
        {
            if (this.rootTool != null)
                this.AllowMultipleInstances = this.rootTool.DefaultAllowMultipleInstances;
            else
                this.allowMultipleInstances = true;

            this.allowMultipleInstancesInitialized = false;
        }

        #endregion AllowMultipleInstances

        #region Category

        /// <summary>
        /// Gets or sets the value used to determine the general category of a tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">For tools with the same value assigned to this property, the category name provided on each tool will automatically be combined into a single <b>Category</b> as its displayed in the customize dialog.</p>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>String.Empty</b>.</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        [LocalizedDescription("LD_SharedProps_P_Category")]
        [TypeConverter(typeof(CategoryTypeConverter))]
        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                if (this.category == value)
                    return;

                this.VerifyCanBeModified();

                this.category = value;

                this.NotifyPropChange(PropertyIds.Category);
            }
        }

        /// <summary>
        /// Determines if the <see cref="Category"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="Category"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCategory()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.category);
        }

        /// <summary>
        /// Resets the <see cref="Category"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCategory()
        {
            this.Category = String.Empty;
        }

        #endregion Category

        #region CustomizerDescription

        /// <summary>
        /// Gets or sets the value used to describe a tool in the customize dialog.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>String.Empty</b>.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_CustomizerDescription")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string CustomizerDescription
        {
            get
            {
                return this.customizerDescription;
            }
            set
            {
                if (this.customizerDescription == value)
                    return;

                this.VerifyCanBeModified();

                this.customizerDescription = value;

                this.NotifyPropChange(PropertyIds.CustomizerDescription);
            }
        }

        /// <summary>
        /// Determines if the <see cref="CustomizerDescription"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="CustomizerDescription"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomizerDescription()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.customizerDescription);
        }

        /// <summary>
        /// Resets the <see cref="CustomizerDescription"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCustomizerDescription()
        {
            this.CustomizerDescription = String.Empty;
        }
        #endregion CustomizerDescription

        #region CustomizerCaption

        /// <summary>
        /// Gets or sets the value used to caption a tool in the customize dialog.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>String.Empty</b>.</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_CustomizerCaption")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string CustomizerCaption
        {
            get
            {
                return this.customizerCaption;
            }
            set
            {
                if (this.customizerCaption == value)
                    return;

                this.VerifyCanBeModified();

                this.customizerCaption = value;

                this.NotifyPropChange(PropertyIds.CustomizerCaption);
            }
        }

        /// <summary>
        /// Determines if the <see cref="CustomizerCaption"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="CustomizerCaption"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomizerCaption()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.customizerCaption);
        }

        /// <summary>
        /// Resets the <see cref="CustomizerCaption"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCustomizerCaption()
        {
            this.CustomizerCaption = String.Empty;
        }
        #endregion CustomizerCaption

        #region DescriptionOnMenu

        /// <summary>
        /// Gets or sets the formatted description displayed for the tool on a menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">The provided text is parsed as formatted text, as used by a <see cref="FormattedLinkLabel.FormattedTextValue"/> instance.</p>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>String.Empty</b>.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_DescriptionOnMenu")]
        [LocalizedCategory("LC_Data")]
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [Localizable(true)]
        public string DescriptionOnMenu
        {
            get
            {
                return this.descriptionOnMenu;
            }
            set
            {
                if (this.descriptionOnMenu == value)
                    return;
                this.VerifyCanBeModified();

                this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText(value, true);
                this.descriptionOnMenu = value;
                this.NotifyPropChange(PropertyIds.DescriptionOnMenu);
            }
        }

        /// <summary>
        /// Determines if the <see cref="DescriptionOnMenu"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="DescriptionOnMenu"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDescriptionOnMenu()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.DescriptionOnMenu);
        }

        /// <summary>
        /// Resets the <see cref="DescriptionOnMenu"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDescriptionOnMenu()
        {
            this.DescriptionOnMenu = String.Empty;
        }
        #endregion DescriptionOnMenu

        #region Enabled

        /// <summary>
        /// Gets or sets value that determines if the Tool is usable to the user.
        /// </summary>
        /// <remarks>
        /// <p class="body">When this value is <b>false</b>, the tool appears disabled.</p>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>true</b>.</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_Enabled")]
        [LocalizedCategory("LC_Behavior")]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (value == this.enabled)
                    return;

                this.VerifyCanBeModified();

                this.enabled = value;

                this.NotifyPropChange(PropertyIds.Enabled);
            }
        }

        /// <summary>
        /// Determines if the <see cref="Enabled"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="Enabled"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeEnabled()
        {
            return !(this.enabled == true);
        }

        /// <summary>
        /// Resets the <see cref="Enabled"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEnabled()
        {
            this.Enabled = true;
        }
        #endregion Enabled

        #region MergeOrder

        /// <summary>
        /// Gets or sets value used to  determine the slot position of a tool in a menu.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>0</b>.</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
		/// <seealso cref="MergeType"/>
        [LocalizedDescription("LD_SharedProps_P_MergeOrder")]
        [LocalizedCategory("LC_Appearance")]
        public int MergeOrder
        {
            get
            {
                return this.mergeOrder;
            }
            set
            {
                if (value == this.mergeOrder)
                    return;

                this.VerifyCanBeModified();

                this.mergeOrder = value;

                this.NotifyPropChange(PropertyIds.MergeOrder);
            }
        }

        /// <summary>
        /// Determines if the <see cref="MergeOrder"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="MergeOrder"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMergeOrder()
        {
            return !(this.mergeOrder == 0);
        }

        /// <summary>
        /// Resets the <see cref="MergeOrder"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMergeOrder()
        {
            this.MergeOrder = 0;
        }
        #endregion MergeOrder

        #region MergeType

        /// <summary>
        /// Gets or sets how a tool will respond when it requires merging in a menu (Use <see cref="MergeOrder"/> for actual merge position)
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> <b>MergeItems</b> can only be used on a <see cref="PopupMenuTool"/>.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
		/// <seealso cref="MergeOrder"/>
		/// <seealso cref="PopupMenuTool"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_SharedProps_P_MergeType")]
        public MenuMergeType MergeType
        {
            get
            {
                return this.mergeType;
            }
            set
            {
                if (value == this.mergeType)
                    return;

                this.VerifyCanBeModified();

                if (!Enum.IsDefined(typeof(MenuMergeType), value))
                    throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_46"));
				
				
				if ( value == MenuMergeType.MergeItems )
				{
					ToolBase tool = this.Tool;
					if ( tool != null )
					{
						ToolBase underlyingTool = tool.UnderlyingTool;
						if ( underlyingTool != null )
						{
							PopupMenuTool popup = underlyingTool as PopupMenuTool;
							if ( popup == null )
								throw new InvalidEnumArgumentException(SR.GetString("LE_InvalidEnumArgumentException_MergeItemsCanOnlyBeUsedOnPopupMenuTools"));
						}
					}
				}

                this.mergeType = value;

                this.NotifyPropChange(PropertyIds.MergeType);
            }
        }

        /// <summary>
        /// Determines if the <see cref="MergeType"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="MergeType"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMergeType()
        {
            return !(this.mergeType == MenuMergeType.Default);
        }

        /// <summary>
        /// Resets the <see cref="MergeType"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMergeType()
        {
            this.MergeType = MenuMergeType.Default;
        }
        #endregion MergeType

        #region Priority

        /// <summary>
        /// Gets or sets the priority of the tool.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>0</b>.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_Priority")]
        [LocalizedCategory("LC_Behavior")]
        public int Priority
        {
            get
            {
                return this.priority;
            }
            set
            {
                if (value == this.priority)
                    return;

                this.VerifyCanBeModified();

                this.priority = value;

                this.NotifyPropChange(PropertyIds.Priority);
            }
        }

        /// <summary>
        /// Determines if the <see cref="Priority"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="Priority"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePriority()
        {
            return priority > 0;
        }

        /// <summary>
        /// Resets the <see cref="Priority"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPriority()
        {
            this.Priority = 0;
        }
        #endregion Priority

        #region RootTool

        /// <summary>
        /// Gets a reference to the <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public ToolBase RootTool
        {
            get
            {
                return this.rootTool;
            }
        }

        #endregion RootTool

        #region Shortcut

        /// <summary>
        /// Gets or sets the <see cref="System.Windows.Forms.Shortcut"/> to associate with the tools.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting this property resets the <see cref="CustomizedShortcut"/>.</p>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>None</b>.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
		/// <seealso cref="CustomizedShortcut"/>
        [LocalizedDescription("LD_SharedProps_P_Shortcut")]
        [LocalizedCategory("LC_Behavior")]
        public Shortcut Shortcut
        {
            get
            {
                return this.shortcut;
            }
            set
            {
                this.ResetCustomizedShortcut();

                if (value == this.shortcut)
                    return;

                this.VerifyCanBeModified();

                this.shortcut = value;
                this.NotifyPropChange(PropertyIds.Shortcut);
                this.shortcutString = String.Empty;
            }
        }

        /// <summary>
        /// Determines if the <see cref="Shortcut"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="Shortcut"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShortcut()
        {
            return ! (this.shortcut == Shortcut.None);
        }

        /// <summary>
        /// Resets the <see cref="Shortcut"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShortcut()
        {
            this.Shortcut = Shortcut.None;
        }
        #endregion Shortcut

        #region ShowInCustomizer

        /// <summary>
        /// Gets or sets value used to determine if a tool is allowed to be shown in the Customize dialog.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property depends on the tool type and is reflected by the <see cref="ToolBase.DefaultShowInCustomizer"/> property.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_SharedProps_P_ShowInCustomizer")]
        public bool ShowInCustomizer
        {
            get
            {
                return this.showInCustomizer;
            }
            set
            {
                if ( value == this.showInCustomizer )
                    return;

                this.VerifyCanBeModified();

                this.showInCustomizer = value;
                this.showInCustomizerInitialized = true;

                this.NotifyPropChange(PropertyIds.ShowInCustomizer);
            }
        }

        /// <summary>
        /// Determines if the <see cref="ShowInCustomizer"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="ShowInCustomizer"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowInCustomizer()
        {
            return this.rootTool != null &&
                this.showInCustomizer != this.rootTool.DefaultShowInCustomizer;
        }

        /// <summary>
        /// Resets the <see cref="ShowInCustomizer"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowInCustomizer()
        {
            if (this.rootTool != null)
                this.ShowInCustomizer = this.rootTool.DefaultShowInCustomizer;
            else
                this.ShowInCustomizer = true;

            this.showInCustomizerInitialized = false;
        }
        #endregion ShowInCustomizer

        #region Spring

        /// <summary>
        /// Gets or sets value that determines if additional space will be placed to the left of this tool instance.
        /// </summary> 
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>false</b>.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_SharedProps_P_Spring")]
        public bool Spring
        {
            get
            {
                return this.spring;
            }
            set
            {
                if (value == this.spring)
                    return;

                this.VerifyCanBeModified();

                this.spring = value;
                this.NotifyPropChange(PropertyIds.Spring);
            }
        }

        /// <summary>
        /// Determines if the <see cref="Spring"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="Spring"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSpring()
        {
            return spring;
        }

        /// <summary>
        /// Resets the <see cref="Spring"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSpring()
        {
            this.Spring = false;
        }
        #endregion Spring

        #region StatusText

        /// <summary>
        /// Gets or sets a value specifying the text that should be displayed in a status bar when the mouse is over the tool.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>String.Empty</b>.</p> 
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [Localizable(true)]
        [LocalizedDescription("LD_SharedProps_P_StatusText")]
        [LocalizedCategory("LC_Behavior")]
        public string StatusText
        {
            get
            {
                return this.statusText;
            }
            set
            {
                if (value == this.statusText)
                    return;

                this.VerifyCanBeModified();

                this.statusText = value;

                this.NotifyPropChange(PropertyIds.StatusText);
            }
        }

        /// <summary>
        /// Determines if the <see cref="StatusText"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="StatusText"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStatusText()
        {
            return this.statusText != null &&
                    this.statusText.Length > 0;
        }

        /// <summary>
        /// Resets the <see cref="StatusText"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStatusText()
        {
            this.StatusText = null;
        }

        #endregion StatusText

        #region ToolInstances

        /// <summary>
        /// Gets the <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollection"/> for all instances of the tool using these shared properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolsCollection ToolInstances
        {
            get
            {
                if (this.toolInstances == null)
                    this.toolInstances = new ToolsCollection(this);

                return this.toolInstances;
            }
        }

        #endregion ToolInstances

        #region ToolTipText

        /// <summary>
        /// Gets or sets the text to display in a tool tip for the tool.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_ToolTipText")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string ToolTipText
        {
            get
            {
                return this.toolTipText;
            }
            set
            {
                if (this.toolTipText == value)
                    return;

                this.VerifyCanBeModified();

                this.toolTipText = value;

                this.NotifyPropChange(PropertyIds.ToolTipText);
            }
        }

        /// <summary>
        /// Determines if the <see cref="ToolTipText"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="ToolTipText"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipText()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.toolTipText);
        }

        /// <summary>
        /// Resets the <see cref="ToolTipText"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipText()
        {
            this.ToolTipText = String.Empty;
        }
        #endregion ToolTipText

        #region ToolTipTextFormatted

        /// <summary>
        /// Gets or sets the formatted text used for the tooltip of the tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">The text provided is interpreted as formatted text, as used by the <see cref="FormattedLinkLabel.FormattedTextValue"/> class.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_SharedProps_P_ToolTipTextFormatted")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string ToolTipTextFormatted
        {
            get
            {
                return this.toolTipTextFormatted;
            }
            set
            {
                if (this.toolTipTextFormatted == value)
                    return;

                this.VerifyCanBeModified();

                this.toolTipTextFormatted = value;

                this.NotifyPropChange(PropertyIds.ToolTipTextFormatted);
            }
        }

        /// <summary>
        /// Determines if the <see cref="ToolTipTextFormatted"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="ToolTipTextFormatted"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTextFormatted()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.toolTipTextFormatted);
        }

        /// <summary>
        /// Resets the <see cref="ToolTipTextFormatted"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipTextFormatted()
        {
            this.ToolTipTextFormatted = String.Empty;
        }
        #endregion ToolTipTextFormatted

        #region ToolTipTitle

        /// <summary>
        /// Gets or sets a title string to be displayed in the tooltip for the tool.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_ToolTipTitle")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string ToolTipTitle
        {
            get
            {
                return this.toolTipTitle;
            }
            set
            {
                if (this.toolTipTitle == value)
                    return;

                this.VerifyCanBeModified();

                this.toolTipTitle = value;

                this.NotifyPropChange(PropertyIds.ToolTipTitle);
            }
        }

        /// <summary>
        /// Determines if the <see cref="ToolTipTitle"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="ToolTipTitle"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTitle()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.toolTipTitle);
        }

        /// <summary>
        /// Resets the <see cref="ToolTipTitle"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipTitle()
        {
            this.ToolTipTitle = String.Empty;
        }
        #endregion ToolTipTitle

        #region Visible

        /// <summary>
        /// Gets or sets value that determines if the tool instance will be shown.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The <b>Default</b> value for this property is <b>true</b>.</p>
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if this property is set and the object is in the SubObjectPropChanged notification</exception>
        [LocalizedDescription("LD_SharedProps_P_Visible")]
        [LocalizedCategory("LC_Appearance")]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if (value == this.visible)
                    return;

                this.VerifyCanBeModified();

                this.visible = value;

                this.NotifyPropChange(PropertyIds.Visible);
            }
        }

        /// <summary>
        /// Determines if the <see cref="Visible"/> property should be persisted.
        /// </summary>
        /// <returns>Boolean indicating if the <see cref="Visible"/> property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVisible()
        {
            return !(this.visible == true);
        }

        /// <summary>
        /// Resets the <see cref="Visible"/> property back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }
        #endregion Visible

        #endregion Public Properties

        #region CodeGeneration Related

        #region CustomizedShortcut

        /// <summary>
        /// Gets or sets the value to use when the user changes the shortcut to use for a tool.
        /// </summary>
        /// <remarks>
        /// <p class="body"><b>Note:</b> This property is not meant to be set by the end user. It is only available for the purpose of adding serialization support for state persistence in the Customize Dialog.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Shortcut CustomizedShortcut
        {
            get
            {
                return this.customizedShortcut;
            }
            set
            {
                if ( value != this.customizedShortcut || 
                    value == Shortcut.None )
                {
                    this.customizedShortcut = value;
                    this.isShortcutCustomized = true;
                    this.shortcutString = String.Empty;
                    // The shortcut changed, so the displayed tools must be redrawn
                    this.ToolbarsManager.DirtyAllElements();
                }
            }
        }
        #endregion CustomizedShortcut

        #endregion CodeGeneration Related

        #region Internal Properties

        #region Events

        internal EventHandlerList Events
        {
            get
            {
                if ( this.events == null )
                    this.events = new EventHandlerList();

                return this.events;
            }
        }

        #endregion Events

        #region FormattedDescriptionOnMenu
        internal FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
        {
            get
            {
                return this.formattedDescriptionOnMenu;
            }
        }
        #endregion FormattedDescriptionOnMenu

        #region HasEvents

        internal bool HasEvents
        {
            get
            {
                return this.events != null;
            }
        }

        #endregion HasEvents

        #region MetricsVersion

        internal int MetricsVersion
        {
            get
            {
                return this.metricsVersion;
            }
        }

        #endregion MetricsVersion

        #region IsShortcutCustomized
        internal bool IsShortcutCustomized
        {
            get
            {
                return this.isShortcutCustomized;
            }
        }
        #endregion IsShortcutCustomized

        #region ShortcutString

        internal string ShortcutString
        {
            get 
            {
                Shortcut tempShortcut = this.Tool.ShortcutResolved;
                if (tempShortcut == Shortcut.None)
                    return String.Empty;

                if (!ToolbarsManagerUtilities.IsNullOrEmpty(this.shortcutString) &&
                    tempShortcut == this.shortcutStringValue)
                    return this.shortcutString;

                try
                {
                    this.shortcutString = ToolbarsManagerUtilities.GetLocalizedShortcutString(tempShortcut);
                    this.shortcutStringValue = tempShortcut;
                }
                catch (System.Security.SecurityException)
                {
                    return string.Empty;
                }

                return this.shortcutString;
            }
        }

        #endregion ShortcutString

        #endregion Internal Properties

        #region Protected/Private Properties
        protected internal override ToolBase Tool
        {
            get
            {
                return this.rootTool;
            }
        }

        protected internal override UltraToolbarsManager ToolbarsManager
        {
            get 
            { 
                if ( this.rootTool != null )
                    return this.rootTool.ToolbarsManager;

                return null;
            }
        }

        #endregion Protected/Private Properties

        #endregion Properties

        #region Methods

        #region Public Methods

        #region Reset

		/// <summary>
		/// Resets all properties to their default values (for properties supporting reset)
		/// </summary>
        public override void Reset()
        {
            base.Reset();

            this.ResetAccessibleDescription();
            this.ResetAccessibleName();
            this.ResetAccessibleRole();
            this.ResetAllowMultipleInstances();
            this.ResetCategory();
            this.ResetCustomizerDescription();
            this.ResetCustomizerCaption();
            this.ResetEnabled();
            this.ResetMergeOrder();
            this.ResetMergeType();
            this.ResetPriority();
            this.ResetShortcut();
            this.ResetShowInCustomizer();
            this.ResetSpring();
            this.ResetToolTipText();
            this.ResetVisible();
            this.ResetToolTipTextFormatted();
            this.ResetToolTipTitle();
            this.ResetDescriptionOnMenu();

            this.ResetStatusText();
        }
        #endregion Reset

        #endregion Public Methods

        #region Private Methods

        #region BumpMetricsVersion

        internal void BumpMetricsVersion()
        {
           this.metricsVersion++;

           if(this.ToolbarsManager != null)
           {
                this.ToolbarsManager.BumpToolLayoutVersion();
           }

        }

        #endregion BumpMetricsVersion

        #region Clone

        internal SharedProps Clone(ToolBase rootTool)
        {
            SharedProps props = new SharedProps();
            props.InternalSetRootTool(rootTool);
            props.InitializeFrom(this);

            return props;
        }

		#endregion Clone

        #region GetExtraSharedProps

        internal object GetExtraSharedProps(int extraSharedPropsIndex, int totalExtraSharedProps)
        {
            if ( this.extraSharedProps == null )
                this.extraSharedProps = new object [totalExtraSharedProps];

            if (extraSharedPropsIndex < 0 || extraSharedPropsIndex > this.extraSharedProps.Length - 1)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_48"));

            return this.extraSharedProps[extraSharedPropsIndex];
        }
        #endregion GetExtraSharedProps		

		#region InternalSetRootTool

        internal void InternalSetRootTool(ToolBase rootTool)
        {
			this.rootTool = rootTool;

            if ( this.rootTool != null )
            {	
				if (this.allowMultipleInstancesInitialized == false)
					this.allowMultipleInstances = this.rootTool.DefaultAllowMultipleInstances;
            }

			if ( this.rootTool != null )
			{
				if ( this.showInCustomizerInitialized == false )
					this.showInCustomizer = this.rootTool.DefaultShowInCustomizer;
			}
        }

		#endregion InternalSetRootTool

        #region InitializeFrom

        internal void InitializeFrom(SharedProps sourceProps)
        {
            base.InitializeFrom(sourceProps);

            this.category = sourceProps.category;
            this.customizerDescription = sourceProps.customizerDescription;
            this.customizerCaption = sourceProps.customizerCaption;
            this.toolTipText = sourceProps.toolTipText;
            this.shortcutString = sourceProps.shortcutString;
            this.mergeOrder = sourceProps.mergeOrder;
            this.priority = sourceProps.priority;

            this.allowMultipleInstances = sourceProps.allowMultipleInstances;
            this.allowMultipleInstancesInitialized = sourceProps.allowMultipleInstancesInitialized;
            this.enabled = sourceProps.enabled;
            this.spring = sourceProps.spring;
            this.visible = sourceProps.visible;
            this.isShortcutCustomized = sourceProps.isShortcutCustomized;
            this.showInCustomizer = sourceProps.showInCustomizer;
            this.showInCustomizerInitialized = sourceProps.showInCustomizerInitialized;

            this.customizedShortcut = sourceProps.customizedShortcut;
            this.shortcut = sourceProps.shortcut;
            this.mergeType = sourceProps.mergeType;
            this.accessibleName = sourceProps.accessibleName;
            this.accessibleDescription = sourceProps.accessibleDescription;
            this.accessibleRole = sourceProps.accessibleRole;
            this.toolTipTextFormatted = sourceProps.toolTipTextFormatted;
            this.toolTipTitle = sourceProps.toolTipTitle;
            this.descriptionOnMenu = sourceProps.descriptionOnMenu;
            this.formattedDescriptionOnMenu = sourceProps.formattedDescriptionOnMenu;
            this.statusText = sourceProps.statusText;
        }

		#endregion InitializeFrom

        #region InitializeShortcutString

        internal void InitializeShortcutString(string text)
        {
            this.shortcutString = text;
        }

		#endregion InitializeShortcutString

        #region RemoveToolInstancesHelper

        internal void RemoveToolInstancesHelper(bool leaveOneInstance)
        {
            if (this.rootTool != null && this.toolInstances != null)
            {
                object[] arrayInstance = this.toolInstances.All;

                int total = 0;

                foreach (ToolBase toolInstance in arrayInstance)
                {
                    if (toolInstance.InstanceProps != null)
                    {
                        if (toolInstance.OwnerIsMenu)
                            if (!toolInstance.OwningMenu.IsRootTool)
                            {
                                int count = toolInstance.OwningMenu.Tools.Count;
                            }
                        if (toolInstance.OwnerIsApplicationMenuArea)
                        {
                            int count = toolInstance.OwningApplicationMenuArea.Tools.Count;
                        }
                    }
                }

                foreach (ToolBase toolInstance in arrayInstance)
				{
                    // Skip the root tool and tools that are not owned by anything
                    if (toolInstance.IsRootTool || toolInstance.OwnerIsNull)
                        continue;

                    bool isInstance = toolInstance.InstanceProps != null;

                    // Skip instances in menus other than root menus and instances shared by a ribbon group
                    bool isSubMenuInstance = isInstance && toolInstance.OwnerIsMenu && !toolInstance.OwningMenu.IsRootTool;
                    bool isSubObject = isInstance && toolInstance.OwnerIsRibbonGroup && toolInstance.OwningRibbonGroup.UnderlyingGroup != null;

                    if (isSubMenuInstance || isSubObject)
                        continue;

                    // If we were supposed to leave one instance, the first one found is left.
                    if (total > 0 || leaveOneInstance == false)
                    {
                        if (toolInstance.OwnerIsMenu && toolInstance.OwningMenu.IsRootTool)
                            toolInstance.ParentCollection.Remove(toolInstance);
                        else if ( toolInstance.OwnerIsToolbarBase )
                            toolInstance.ParentCollection.RemoveHelper( toolInstance, false );
                        else if ( toolInstance.OwnerIsRibbonGroup )
                            toolInstance.ParentCollection.RemoveHelper( toolInstance, false );
                        else if ( toolInstance.OwnerIsApplicationMenuArea )
                            toolInstance.ParentCollection.Remove( toolInstance );
                    }
                    total++;
                }
            }
        }

        #endregion RemoveToolInstancesHelper

        #region ResetCustomizedShortcut

		internal void ResetCustomizedShortcut()
		{
            this.customizedShortcut = Shortcut.None;
			this.isShortcutCustomized = false;
		}

        #endregion ResetCustomizedShortcut

        #region SetExtraSharedProps
        internal void SetExtraSharedProps(object extraSharedProps, int extraSharedPropsIndex, int totalExtraSharedProps)
        {
            if (this.extraSharedProps == null)
                this.extraSharedProps = new object[totalExtraSharedProps];

            if (extraSharedPropsIndex < 0 || extraSharedPropsIndex > this.extraSharedProps.Length - 1)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_48"));

            this.extraSharedProps[extraSharedPropsIndex] = extraSharedProps;
        }
        #endregion SetExtraSharedProps

        #region ShouldSerialize
        internal protected override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                    this.ShouldSerializeAccessibleDescription() ||
                    this.ShouldSerializeAccessibleName() ||
                    this.ShouldSerializeAccessibleRole() ||
                    this.ShouldSerializeAllowMultipleInstances() ||
                    this.ShouldSerializeCategory() ||
                    this.ShouldSerializeCustomizerDescription() ||
                    this.ShouldSerializeCustomizerCaption() ||
                    this.ShouldSerializeEnabled() ||
                    this.ShouldSerializeMergeOrder() ||
                    this.ShouldSerializeMergeType() ||
                    this.ShouldSerializePriority() ||
                    this.ShouldSerializeShortcut() ||
                    this.ShouldSerializeShowInCustomizer() ||
                    this.ShouldSerializeSpring() ||
                    this.ShouldSerializeToolTipText() ||
                    this.ShouldSerializeToolTipTextFormatted() ||
                    this.ShouldSerializeToolTipTitle() ||
                    this.ShouldSerializeDescriptionOnMenu() ||
                    this.ShouldSerializeStatusText() ||
                    this.customizedShortcut != Shortcut.None ||
                    this.ShouldSerializeVisible();
        }
        #endregion ShouldSerialize

        #endregion Private Methods

        #endregion Methods

        #region IToolsCollectionOwner Members

        AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            return AllowDuplicates.Always;
        }

        bool IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            return false;
        }

        bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
        {
            return false;
        }

        bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
        {
            return true;
        }

        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
        {
            get
            {
                if (this.rootTool == null)
                    return null;

                return this.rootTool.ToolbarsManager;
            }
        }

        object IToolsCollectionOwner.Object
        {
            get
            {
                return this;
            }
        }

        void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
        }

        bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            return tool != null;
        }

        #endregion

		#region CategoryTypeConverter
		
		internal class CategoryTypeConverter : StringConverter
		{
			public CategoryTypeConverter()
			{
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				if (context != null &&
					
					context.Instance is SharedProps)
				{
					UltraToolbarsManager manager = ((SharedProps)context.Instance).ToolbarsManager;

					if(manager != null)
					{
						List<string>	categories = new List<string>();
						
						foreach(ToolBase tool in manager.Tools)
						{
							string category = tool.CategoryResolved;
							if(!categories.Contains(category))
								categories.Add(category);
						}

						categories.Sort(StringComparer.CurrentCultureIgnoreCase);

						return new TypeConverter.StandardValuesCollection(categories);
					}
				}

				return base.GetStandardValues (context);
			}
		}
		
		#endregion //CategoryTypeConverter
	}

	#endregion SharedProps
}
