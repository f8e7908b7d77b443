using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using EditorUtil = Infragistics.Win.Utilities;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;



namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Textbox-based <see cref="ToolBase"/>.
    /// </summary>
    [TypeConverter( typeof( TextBoxTool.TextBoxToolConverter ) )]
    [Serializable()]
    public class TextBoxTool : TextEditorToolBase, ISerializable
	{
		#region Private members

		private TextBoxToolExtraSharedProps serializedProps = null;
        private TextBoxToolExtraSharedProps ExtraSharedProps
        {
            get 
            {
                TextBoxToolExtraSharedProps extraSharedProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as TextBoxToolExtraSharedProps;
                
                if ( extraSharedProps == null )
                {
                  if ( null != this.SharedProps.RootTool )
                      extraSharedProps = new TextBoxToolExtraSharedProps( this.SharedProps.RootTool as TextBoxTool );
                  else
                    extraSharedProps = new TextBoxToolExtraSharedProps( this );

                  this.SetExtraSharedProps( extraSharedProps, base.ExtraSharedPropsCount );	
                }

                return extraSharedProps;
            }
        }

        private TextBoxToolExtraSharedProps SerializedProps
        {
            get
            {
                if ( this.serializedProps == null )
                    this.serializedProps = new TextBoxToolExtraSharedProps( this );

                return this.serializedProps;
            }
        }

		#endregion //Private members

		#region Constructors

		/// <summary>
		/// Creates an instance of <see cref="TextBoxTool"/>.
		/// </summary>
		/// <param name="key">Key of the tool.</param>
		public TextBoxTool( string key ) : base( key )
		{
		}

        /// <summary>
        /// Constructor used during deserialization
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> populated with data.</param>
        /// <param name="context">Destination for this serialization.</param>
        protected TextBoxTool( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            foreach ( SerializationEntry entry in info )
            {
                string entryName = entry.Name;
                switch ( entryName )
                {
                    case "CharacterCasing":
                        this.SerializedProps.characterCasing = (CharacterCasing)Utils.DeserializeProperty( entry, typeof( CharacterCasing ), this.SerializedProps.characterCasing);
                        break;
                    case "MaxLength":
                        this.SerializedProps.maxLength = (int)Utils.DeserializeProperty( entry, typeof( int ), this.SerializedProps.maxLength );
                        break;
                    case "PasswordChar":
                        this.SerializedProps.passwordChar = (string)Utils.DeserializeProperty( entry, typeof( string ), this.SerializedProps.passwordChar );
                        break;
                    case "Text":
						this.SerializedProps.text = (string)Utils.DeserializeProperty( entry, typeof( string ), this.SerializedProps.text );
                        break;
                }
            }
        }

		#endregion //Constructors

		#region ISerializable.GetObjectData

		[SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion //ISerializable.GetObjectData

		#region Base class overrides

		#region Editor

		/// <summary>
		/// Returns the editor that's tied to this tool.
		/// </summary>
		/// <value>The object being used to edit the <see cref="TextBoxTool"/>'s
		/// value when it's in edit mode.</value>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> In toolbars, only one tool can be in edit mode at a time among all the tools that
		/// are tied to one <see cref="UltraToolbarsManager"/>. If the utilities are used to show tooltips 
		/// over tools in edit mode (via setting <see cref="ToolBase.ToolTipTextResolved"/> 
		/// property...) then the utilites may take control of the <see cref="TextBoxTool.Editor"/> and use
		/// it for displaying the tooltips.
		/// </para>
		/// </remarks>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( null == mgr )
					return null;

				if ( null != mgr.MdiParentManagerInternal && mgr.IsMdiMerged )
					return mgr.MdiParentManagerInternal.TextEditor;

				return mgr.TextEditor;
			}
		}

		#endregion //Editor

		#region EditValue

		/// <summary>
		/// Returns or sets the value associated with the <see cref="UltraToolbarsManager.ActiveTool"/> if 
		/// it's in edit mode.
		/// </summary>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> In toolbars, only one tool can be in edit mode at a time among all the tools that
		/// are tied to one <see cref="UltraToolbarsManager"/>. If the utilities are used to show tooltips 
		/// over tools in edit mode (via setting <see cref="ToolBase.ToolTipTextResolved"/> 
		/// property...) then the utilites may take control of the <see cref="TextBoxTool.Editor"/> and use
		/// it for displaying the tooltips.
		/// </para>
		/// </remarks>
		protected internal override object EditValue
		{
			get
			{
				return this.Text;
			}
			set
			{
				if ( null == value )
				{
					this.Text = string.Empty;
					return;
				}

				if ( value is string )
				{
					this.Text = value as string;
					return;
				}

				EmbeddableEditorBase editor = this.Editor;
				if ( null != editor && null != this.ToolbarsManager )
					this.Text = editor.DataValueToText( value, this.ToolbarsManager.EmbeddableEditorOwner, this );
				else
					this.Text = string.Empty;
			}
		}

		#endregion //EditValue

		#region CharacterCasing

        /// <summary>
        /// Returns or sets a value indicating whether the case of the characters in the 
        /// <see cref="TextBoxTool"/> control will be changed.
        /// </summary>
        /// <seealso cref="CharacterCasing"/>
        /// <seealso cref="TextBoxTool.ShouldSerializeCharacterCasing"/>
        /// <seealso cref="TextBoxTool.ResetCharacterCasing"/>
        /// <seealso cref="TextBoxTool.Text"/>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_TextBoxTool_P_CharacterCasing")]
		public CharacterCasing CharacterCasing 
		{
			get 
			{
                return this.ExtraSharedProps.CharacterCasing;
			}
			set 
			{
                this.ExtraSharedProps.CharacterCasing = value;
			}
		}

        /// <summary>
        /// Returns a boolean value indicating if the <see cref="CharacterCasing"/> property should be serialized.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> if <see cref="ToolBase.IsRootTool"/> is <b>false</b> then this
        /// method will always return <b>false</b>.</para>
        /// </remarks>
        protected internal bool ShouldSerializeCharacterCasing()
        {
            if ( this.IsRootTool && CharacterCasing.Normal != this.ExtraSharedProps.CharacterCasing )
                return true;

            return false;
        }

        /// <summary>
        /// Restores the <see cref="CharacterCasing"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCharacterCasing()
        {
            this.CharacterCasing = CharacterCasing.Normal;
        }

		#endregion //CharacterCasing

		#region DefaultSize

		/// <summary>
		/// Returns default size of the tool.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public override System.Drawing.Size DefaultSize
		{
			get
			{
				return this.IsVertical ? base.DefaultSize 
					: new System.Drawing.Size( 90, 16 );
			}
		}

		#endregion //DefaultSize

		#region MaxLength

		/// <summary>
		/// Returns or sets a value indicating the maximum length of text which can be entered by user.
		/// </summary>
		/// <seealso cref="MaxLength"/>
		/// <seealso cref="TextBoxTool.ShouldSerializeMaxLength"/>
		/// <seealso cref="TextBoxTool.ResetMaxLength"/>
		/// <seealso cref="TextBoxTool.Text"/>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_TextBoxTool_P_MaxLength")]
		public int MaxLength 
		{
			get 
			{
                return this.ExtraSharedProps.MaxLength;
			}
			set 
			{
                this.ExtraSharedProps.MaxLength = value;
			}
		}

        /// <summary>
        /// Returns a boolean value indicating if the <see cref="MaxLength"/> property should be serialized.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> if <see cref="ToolBase.IsRootTool"/> is <b>false</b> then this
        /// method will always return <b>false</b>.</para>
        /// </remarks>
        protected internal bool ShouldSerializeMaxLength()
        {
            return this.IsRootTool && this.ExtraSharedProps.MaxLength > 0;
        }

		/// <summary>
		/// Restores the <see cref="MaxLength"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxLength()
		{
            this.ExtraSharedProps.MaxLength = 0;
		}

		#endregion //MaxLength

		#region PasswordChar
		
        /// <summary>
		/// Returns or sets the password char for the tool.
		/// </summary>
		/// <seealso cref="TextBoxTool.ShouldSerializePasswordChar"/>
		/// <seealso cref="TextBoxTool.ResetPasswordChar"/>
		/// <seealso cref="TextBoxTool.Text"/>
		[Localizable( true )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_TextBoxTool_P_PasswordChar")]
		public string PasswordChar 
		{
			get 
			{
                return this.ExtraSharedProps.PasswordChar;
			}
			set 
			{
                this.ExtraSharedProps.PasswordChar = value;
			}
		}

        /// <summary>
        /// Returns a boolean value indicating if the <see cref="PasswordChar"/> property should be serialized.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> if <see cref="ToolBase.IsRootTool"/> is <b>false</b> then this
        /// method will always return <b>false</b>.</para>
        /// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializePasswordChar()
        {
            return this.IsRootTool && !ToolbarsManagerUtilities.IsNullOrEmpty( this.ExtraSharedProps.PasswordChar );
        }

		/// <summary>
		/// Restores the <see cref="PasswordChar"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPasswordChar()
		{
			this.PasswordChar = string.Empty;
		}

		#endregion //PasswordChar
	
		#region Text

		/// <summary>
		/// Returns or sets the text displayed in the tool.
		/// </summary>
		/// <seealso cref="TextBoxTool.CharacterCasing"/>
		/// <seealso cref="TextBoxTool.ShouldSerializeText"/>
		/// <seealso cref="TextBoxTool.ResetText"/>
		/// <seealso cref="TextBoxTool.PasswordChar"/>
		/// <seealso cref="TextBoxTool.MaxLength"/>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> In toolbars, only one tool can be in edit mode at a time among all the tools that
		/// are tied to one <see cref="UltraToolbarsManager"/>. If the utilities are used to show tooltips 
		/// over tools in edit mode (via setting <see cref="ToolBase.ToolTipTextResolved"/> 
		/// property...) then the utilites may take control of the <see cref="TextBoxTool.Editor"/> and use
		/// it for displaying the tooltips.
		/// </para>
		/// </remarks>
		[Localizable( true )]
		[LocalizedDescription("LD_TextBoxTool_P_Text")]
		[LocalizedCategory( "LC_Data" )]
		public string Text
		{
			get
			{
				if ( this.IsInEditMode && !this.Editor.IsEnteringEditMode )
				{
					string tmp = this.Editor.CurrentEditText;
					return null != tmp ? tmp : string.Empty; 
				}

				return this.ExtraSharedProps.Text;
			}
			set
			{
				if ( this.IsInEditMode && this.Editor.CurrentEditText != value )
				{
					// If this is a combo box and the DropDownStyle is DropDownList then
					// we need to set the editor's value to correspond to the specified
					// text.
					// 
					ComboBoxTool comboBoxTool = this as ComboBoxTool;
					if ( null != comboBoxTool && DropDownStyle.DropDownList == comboBoxTool.DropDownStyle )
					{
						int selectedIndex = -1;
						IValueList valueList = comboBoxTool.ValueList;

						object val = valueList.GetValue( value, ref selectedIndex );

						if ( -1 != selectedIndex )
							this.Editor.Value = val;
						else 
							value = string.Empty;
					}
					else 
						this.Editor.Value = value;
				}

                this.ExtraSharedProps.SetText( value, this );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether the Text property should be serialized.
		/// </summary>
		/// <seealso cref="TextBoxTool.Text"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeText()
		{
			return this.IsRootTool && !ToolbarsManagerUtilities.IsNullOrEmpty( this.ExtraSharedProps.Text );
		}

		/// <summary>
		/// Restores the <see cref="Text"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetText()
		{
			this.Text = string.Empty;
		}

		#endregion //Text

		#region Reset

		/// <summary>
		/// Resets the value of the property(ies) that affect the tool's
		/// width or height.
		/// </summary>
		/// <remarks>
		/// <para class="body">Resets the following properties and then calls the base class's
		/// <see cref="ToolBase.Reset"/> method.</para>
		/// <ul>
		/// <li><see cref="TextBoxTool.Text"/></li>
		/// <li><see cref="TextBoxTool.MaxLength"/></li>
		/// <li><see cref="TextBoxTool.PasswordChar"/></li>
		/// </ul>
		/// </remarks>
		public override void Reset()
		{
			if ( this.IsRootTool )
			{
				this.ResetText();
				this.ResetMaxLength();
				this.ResetPasswordChar();
			}

			base.Reset();
		}

		#endregion //Reset

		#region InternalSetText

		internal void InternalSetText( string newVal )
		{
            if (this.ExtraSharedProps != null)
                this.ExtraSharedProps.text = newVal;
		}

		#endregion // InternalSetText

		#region AccessibleValue

		/// <summary>
		/// The value given to an AccessibilityObject when AccessibleObject.GetValue is called.
		/// </summary>
		protected internal override string AccessibleValue
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		#endregion // AccessibleValue

		#region CanEditorDisplayVertical

		// Vertically oriented TextBoxTools are rendered using a ButtonToolUIElement because
		// there is no special element to display vertically oriented text boxes.
		// 
		/// <summary>
		/// Indicates whether the <see cref="ToolBase.Editor"/> can display this tool in a vertical orientation.
		/// </summary>
		protected override bool CanEditorDisplayVertical
		{
			get
			{
				return false;
			}
		}

		#endregion // CanEditorDisplayVertical

		#region Clone

        /// <summary>
        /// Clones this tool and returns the cloned instance.
        /// </summary>
        /// <param name="cloneNewInstance">
        /// <para>Flag indicating if the instance of the tool is to be cloned.</para>
        /// <para>If this parameter is <b>true</b> then the clone will be a new
        /// instance of the tool which you can add to the toolbar's <see cref="ToolsCollection"/>.</para>
        /// <para>If this parameter is <b>false</b> then the new tool is also cloned and is not a new instance.
        /// </para>
        /// </param>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            TextBoxTool tool = new TextBoxTool(this.Key);

            tool.InitializeFrom(this, cloneNewInstance);

            return tool;
        }
		#endregion //Clone

		#region DefaultAccessibleRole
        /// <summary>
        /// Returns the default accessible role for this tool.
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get
            {
                return AccessibleRole.Text;
            }
        }
		#endregion //DefaultAccessibleRole

		#region DefaultAction
        /// <summary>
        /// Default ACtion for the tool.
        /// </summary>
        protected override string DefaultAction
        {
            get
            {
                return null;
            }
        }
		#endregion //DefaultAction

		#region GetObjectData

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">Data is stored here.</param>
		/// <param name="context">Serialization destination.</param>
		[SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

            if (this.ShouldSerializeCharacterCasing())
                Utils.SerializeProperty(info, "CharacterCasing", this.CharacterCasing);

            if (this.ShouldSerializeMaxLength())
				Utils.SerializeProperty(info, "MaxLength", this.MaxLength);

			if (this.ShouldSerializePasswordChar())
				Utils.SerializeProperty(info, "PasswordChar", this.PasswordChar);

			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", this.Text);
		}
		#endregion //GetObjectData

        #region GetRibbonToolUIElement

        /// <summary>
        /// Returns an instance of the UIElement used to display the tool.
        /// </summary>
        /// <param name="tool">Tool to display</param>
        /// <param name="parentElement">UIElement that will be a parent</param>
        /// <param name="previousElement">An existing UIElement to be reused if possible</param>
        /// <param name="drawAsActive">Specifies whether to display the tool in the active state</param>
        /// <param name="drawAsPressed">Specifies whether to display the tool in the pressed state</param>
        /// <returns>The tool's UIELement</returns>
        protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		#endregion // GetRibbonToolUIElement

		#region GetRibbonToolUIElementType

		/// <summary>
		/// Returns the type of UIElement used to represent this Tool.
		/// </summary>
		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(TextBoxToolUIElement);
        }

		#endregion // GetRibbonToolUIElementType

		#region GetToolbarUIElement

		// Vertical orientation is not supported by TextBoxToolUIElement, so a button
		// element is used in that case.
		// 
		/// <summary>
		/// Returns an instance of the UIElement used to display the tool.
		/// </summary>
		/// <param name="tool">Tool to display</param>
		/// <param name="parentElement">UIElement that will be a parent</param>
		/// <param name="previousElement">An existing UIElement to be reused if possible</param>
		/// <param name="drawAsActive">Specifies whether to display the tool in the active state</param>
		/// <param name="drawAsPressed">Specifies whether to display the tool in the pressed state</param>
		/// <returns>The tool's UIELement</returns>
		protected internal override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			if ( this.IsVertical )
				return this.GetToolbarButtonUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
			
			UltraToolbarBase toolbar = this.OwningToolbarInternal;
			if ( null == toolbar )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_1") );

			return GetToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		private static UIElement GetToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			TextBoxToolUIElement element = null;

			if (previousElement != null && previousElement.GetType() == typeof(TextBoxToolUIElement)) 
			{
				element = previousElement as TextBoxToolUIElement;
			}
	
			if (null == element || parentElement != element.Parent)
			{
				element = new TextBoxToolUIElement(parentElement, tool);
			}
			else
			{
				element.InitializeElement(tool);
			}
	
			return element;			
		}

		#endregion // GetToolbarUIElement

		#region GetToolbarUIElementType

		/// <summary>
		/// Returns the type of UIElement used to represent this Tool.
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			return this.IsVertical ? typeof( ButtonToolUIElement ) : typeof( TextBoxToolUIElement );
        }

		#endregion // GetToolbarUIElementType

		#region Initialize

		/// <summary>
		/// Initializes the ToolBase after all properties have been initialized from deserialization.
		/// </summary>
		/// <param name="parentCollection">The collection containing this tool.</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// If we have been deserialized then set the properties we had stored during our deserialization.
			// 
            if (this.serializedProps != null)
            {
                this.ExtraSharedProps.characterCasing = this.serializedProps.characterCasing;
                this.ExtraSharedProps.maxLength = this.serializedProps.maxLength;
                this.ExtraSharedProps.passwordChar = this.serializedProps.passwordChar;
                this.ExtraSharedProps.text = this.serializedProps.text;

                this.serializedProps = null;
            }
		}

		#endregion //Initialize

        #region InitializeFrom

        /// <summary>
        /// Initializes the tool so it looks like 'sourceTool'.
        /// </summary>
        /// <param name="sourceTool">The tool to mirror</param>
        /// <param name="cloneNewInstance">Indicates whether this should be a new cloned instance of the tool</param>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);

            if (!(sourceTool is TextBoxTool))
                return;

            if (!cloneNewInstance)
            {
                this.ExtraSharedProps.characterCasing = ((TextBoxTool)sourceTool).ExtraSharedProps.CharacterCasing;
                this.ExtraSharedProps.passwordChar = ((TextBoxTool)sourceTool).ExtraSharedProps.PasswordChar;
                this.ExtraSharedProps.text = ((TextBoxTool)sourceTool).ExtraSharedProps.Text;
                this.ExtraSharedProps.maxLength = ((TextBoxTool)sourceTool).ExtraSharedProps.MaxLength;
            }
        }

		#endregion //InitializeFrom

		#region MinimumEditorExtent

		// 16 is the minimum height of the text box in a toolbar.
		// 
		/// <summary>
		/// Minimum extent of the editor. The toolbars determines the width of the editor area (when 
		/// <b>CanEditorDisplayVertical</b> is <b>true</b>) or the height of the element (when 
		/// <b>CanEditorDisplayVertical</b> is <b>false</b>) based on the minimum editor extent
		/// and the length of the display text.
		/// </summary>
		protected override int MinimumEditorExtent
		{
			get
			{
				return 16;
			}
		}

		#endregion // MinimumEditorExtent

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region ResolveAppearancePhase

		/// <summary>
		/// Returns the resolution order to use for a given Draw Phase.
		/// </summary>
		/// <remarks>
		/// <p class="body">First map the Phase to an AppearancePropFlag.  Then look at 
		/// the ResolutionOrder object in the DrawParams instance and check the value
		/// specified for that modifiable flag to see what object should be resolved first, 
		/// next and so on.  If the flag is not present in the resolution order then call 
		/// the base DrawParams.GetDefaultResolutionOrder which will return the stock 
		/// resolution order.</p>
		/// </remarks>
		/// <param name="phaseInfo"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <seealso cref="DrawParams.GetResolutionOrder"/>
		/// <seealso cref="DrawParams.ResolutionOrder"/>
		/// <seealso cref="DrawParams.GetDefaultResolutionOrder"/>
		protected override void ResolveAppearancePhase( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion //ResolveAppearancePhase

		#region UIRoleForEditArea

		/// <summary>
		/// Returns the UIRole enum value to find in the style sheet when the tool is displayed on the toolbar in its edit portion.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleForEditArea
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaTextBox );
			}
		}

		#endregion //UIRoleForEditArea

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the role.
		/// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemTextBox );
			}
		}

		#endregion //UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the role on ribbon groups.
		/// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
				return null != mgr
					? StyleUtils.GetRole( mgr, StyleUtils.Role.RibbonGroupItemTextBox )
					: null;
			}
		}

		#endregion //UIRoleOnRibbonGroups

		#region UIRoleonToolbars

		/// <summary>
		/// Returns the UIRole enum value to find in the style sheet when the tool is displayed on the toolbar.
		/// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarItemButtonVertical : StyleUtils.Role.ToolbarItemTextBox );
			}
		}

		#endregion // UIRoleOnToolbars
        #endregion //Base class overrides

        #region Extra SharedProps stuff
        /// <summary>
        /// Returns the number of extra shared properties classes derived controls need.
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

        /// <summary>
        /// Nested private class used for storing properties shared between TextBoxTool's
        /// and their clones.
        /// </summary>
        private class TextBoxToolExtraSharedProps : SubObjectBase
        {
            #region Private members

            // This is the owning tool.
            private TextBoxTool owningTool = null;

            internal CharacterCasing characterCasing;
            internal int maxLength;

            internal string passwordChar = string.Empty;
            internal string text = string.Empty;

            #endregion //Private members

            #region Constructor

            internal TextBoxToolExtraSharedProps(TextBoxTool owningTool)
            {
                this.owningTool = owningTool;
            }

            #endregion //Constructor

            #region Properties

            #region CharacterCasing

            internal CharacterCasing CharacterCasing
            {
                get
                {
                    return this.characterCasing;
                }

                set
                {
                    if (value != this.characterCasing)
                    {
                        this.owningTool.VerifyCanBeModified();
                        if (!Enum.IsDefined(typeof(CharacterCasing), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_115"));

                        this.characterCasing = value;

                        this.owningTool.CallNotifyPropChange((Enum)PropertyIds.CharacterCasing);
                    }
                }
            }

            #endregion //CharacterCasing

            #region MaxLength

            internal int MaxLength
            {
                get
                {
                    return this.maxLength;
                }

                set
                {
                    if (value != this.maxLength)
                    {
                        this.maxLength = value;

                        this.owningTool.CallNotifyPropChange((Enum)PropertyIds.MaxLength);
                    }
                }
            }

            #endregion //MaxLength

            #region PasswordChar

            internal string PasswordChar
            {
                get { return this.passwordChar; }
                set
                {
                    if (!ToolbarsManagerUtilities.IsNullOrEmpty(value) && value.Length > 1)
                        throw new ArgumentException(SR.GetString("LE_V2_Exception_111"));

                    if (this.passwordChar != value)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.passwordChar = value;

                        this.owningTool.CallNotifyPropChange((Enum)PropertyIds.PasswordChar);
                    }
                }
            }

            #endregion //PasswordChar

            #region Text
            
            internal string Text
            {
                get { return this.text; }
            }

            #endregion //Text

            #region SetText
            internal void SetText(string value, TextBoxTool tool)
            {
                if (this.text != value)
                {
                    this.owningTool.VerifyCanBeModified();
                    this.text = value;
                    this.owningTool.CallNotifyPropChange((Enum)PropertyIds.Text);

                    // Notify the manager that the tool's value has changed, if the tool
                    // belongs to one.
                    //
                    if (null != this.owningTool.ToolbarsManager)
                        this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(tool));
                }
            } 
            #endregion //SetText

            #endregion //Properties
        }
        #endregion //Extra SharedProps stuff
        #region TextBoxToolConverter

        /// <summary>
        /// Converts a <see cref="TextBoxTool"/> to and from a string representation so that it can be serialized.
        /// </summary>
        public class TextBoxToolConverter : ExpandableObjectConverter
        {

            /// <summary>
            /// Determines whether a tool can be converted to a particular type.
            /// </summary>
            /// <param name="context">ITypeDescriptorContext</param>
            /// <param name="destinationType">Type</param>
            /// <returns>True if the conversion is possible</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // If the destination is an InstanceDescriptor then we are good. 
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the specified object value to the specified type.
            /// </summary>
            /// <param name="context">ITypeDescriptorContext</param>
            /// <param name="culture">CultureInfo</param>
            /// <param name="value">Object</param>
            /// <param name="destinationType">Type</param>
            /// <returns>Object</returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                // If the destination is an InstanceDescriptor then return an InstanceDescriptor
                // built from the tool's key constructor.
                //
                if (destinationType == typeof(InstanceDescriptor))
                {
                    System.Reflection.ConstructorInfo constructorInfo = typeof(TextBoxTool).GetConstructor(
                        new Type[] { typeof(string) }
                        );
                    TextBoxTool tool = (TextBoxTool)value;

                    return new InstanceDescriptor(constructorInfo,
                        new object[] { tool.Key },
                        false);
                }
                // Pass on to the parent class.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion //TextBoxToolConverter
    }
}
