using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The ComboBoxTool class defines a tool that can be shown in a toolbar or menu and allows the user to enter or select a value.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// A ComboBoxTool allows the end-user to enter a value into a text field or select a value using a drop-down list. The
    /// ComboBoxTool has a characteristics of a TextBox or ButtonTool tool depending on how the DropDownStyle property is set
    /// to determine if the tool can receive Text or just a SelectedIndex value.
    /// </para>
    /// <para class="body">
    /// To setup the ComboBoxTool list of values the ValueList property of the tool needs to be set. The ValueList property
    /// is of type <b>Infragistics.Win.ValueList</b> which is a list editor object that contains all of the properties
    /// for drawing and sorting the list. The ValueListItems collection of the ValueList is where the items to be shown in the
    /// ComboBoxTool drop-down list are stored.
    /// </para>
    /// <seealso cref="TextBoxTool"/>
    /// <seealso cref="ButtonTool"/>
    /// <seealso cref="StateButtonTool"/>
    /// <seealso cref="PopupMenuTool"/>
    /// <seealso cref="ComboBoxTool.ValueList"/>
    /// <seealso cref="ComboBoxTool.DropDownStyle"/>
    /// </remarks>
    [Serializable()]
	[System.ComponentModel.TypeConverter(typeof(ComboBoxTool.ComboBoxToolConverter))]
	public class ComboBoxTool : TextBoxTool, ISerializable
	{
		internal const int DEFAULT_COMBOBOX_WIDTH = 100;
		internal const int DROPDOWN_ARROW_WIDTH = 12;

		private ComboBoxToolExtraSharedProps serializedProps;

		/// <summary>
		/// ComboBoxTool constructor.
		/// </summary>
		/// <param name="key">A string that uniquely identifies the tool. This key is used as a reference to the tool from the Tools collection.</param>
		public ComboBoxTool( string key ) : base( key )
		{
            this.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Serialization constructor for the ComboBoxTool class.
		/// </summary>
		/// <param name="info">A SerializationInfo object that contains the information required to deserialize the ComboBoxTool object.</param>
		/// <param name="context">A StreamingContext structure that contains the source and destination of the serialized stream.</param>
		protected ComboBoxTool( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			SerializationEntry serializationEntry;

			SerializationInfoEnumerator infoEnum = info.GetEnumerator( );

			while ( infoEnum.MoveNext( ) )
			{
				serializationEntry = infoEnum.Current;

				if ( serializationEntry.Name != null )
				{
					switch ( serializationEntry.Name )
					{
						case "AutoComplete":
                            this.SerializedProps.autoComplete = (bool)Utils.DeserializeProperty( serializationEntry, typeof( bool ),
                                this.SerializedProps.AutoComplete );
							break;
						case "DropDownStyle":
                            this.SerializedProps.dropDownStyle = (DropDownStyle)Utils.DeserializeProperty( serializationEntry, typeof( DropDownStyle ),
                                this.SerializedProps.DropDownStyle );
							break;
						case "ValueList":
							this.SerializedProps.valueList = (ValueList)Utils.DeserializeProperty( serializationEntry, typeof( ValueList ), null );
							break;
						case "Value":
							this.SerializedProps.toolValue = Utils.DeserializeObjectProperty( serializationEntry );
							break;
					}
				}
			}
		}

		#region AutoComplete

		/// <summary>
		/// Indicates whether the <b>ComboBoxTool</b> automatically completes the user's entry from the items in its list.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the value of the AutoComplete property is true, auto-complete mode activates automatic input completion based on entries that are already in the list of items for the combo box.
		/// As the user enters text, a complete entry that begins with the same characters is suggested by the combo box and the added characters are highlighted.
		/// If the user types the next character in the sequence, that character is appended and the typed and appended characters remain highlighted, and so on.
		/// If the user continues typing characters that do not match a suggested entry, the text reverts to displaying only the characters typed at that point.</p>
		/// </remarks>
		/// <seealso cref="ComboBoxTool.DropDownStyle"/>
		/// <seealso cref="ComboBoxTool.ValueList"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ComboBoxTool_P_AutoComplete")]
		public bool AutoComplete
		{
			get
			{
				return this.ExtraSharedProps.AutoComplete;
			}
			set
			{
				this.ExtraSharedProps.AutoComplete = value;
			}
		}

		/// <summary>
		/// Returns a value indicating if AutoComplete has been modified and should be serialized during design time.
		/// </summary>
		/// <returns>True if AutoComplete has been modified.</returns>
        protected internal virtual bool ShouldSerializeAutoComplete()
		{
            return this.IsRootTool &&
                this.AutoComplete != this.AutoCompleteDefaultValue;
		}

		/// <summary>
		/// Resets the ComboBoxTool.AutoComplete property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value for ComboBoxTool.AutoComplete is <b>false</b>.</p>
		/// </remarks>
		/// <seealso cref="ComboBoxTool.AutoComplete"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoComplete()
		{
			this.AutoComplete = this.AutoCompleteDefaultValue;
		}

		#endregion //AutoComplete

		#region DefaultSize

		/// <summary>
		/// Returns a System.Drawing.Size that represents the default size of the tool.
		/// </summary>
		/// <remarks>
		/// <p><b>DefaultSize</b> is read-only.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
        public override Size DefaultSize
		{
			get
			{
                if (this.IsVertical)
                {
                    return base.DefaultSize;
                }

				return new Size( DEFAULT_COMBOBOX_WIDTH, 16 );
            }
		}

		#endregion //DefaultSize	

		#region DropDownStyle

		/// <summary>
		/// Indicates whether the user can type in the text box, which determines if the <b>ComboBoxTool</b> can receive input.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the DropDownStyle property of the ComboBoxTool is set to DropDownList the end-user can not type in a value and is limited to selecting one of the values in the drop-list.
		/// However, changing this property to DropDown allows the end-user to type in a value or select one from the joined drop-list.</p>
		/// </remarks>
		/// <seealso cref="ComboBoxTool.AutoComplete"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ComboBoxTool_P_DropDownStyle")]
		public DropDownStyle DropDownStyle
		{
			get
			{
                return this.ExtraSharedProps.DropDownStyle;
			}
			set
			{
                this.ExtraSharedProps.DropDownStyle = value;
			}
		}

		/// <summary>
        /// Returns a boolean indicating if the DropDownStyle property of a ComboBoxTool should be serialized.
		/// </summary>
		/// <returns>True if DropDownStyle should be serialized.</returns>
        protected internal bool ShouldSerializeDropDownStyle()
		{
            return this.IsRootTool &&
                this.DropDownStyle != this.DefaultDropDownStyle;
		}

		/// <summary>
		/// Resets the ComboBoxTool.DropDownStyle property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value for ComboBoxTool.DropDownStyle is <b>DropDownList</b>.</p>
		/// </remarks>
		/// <seealso cref="ComboBoxTool.DropDownStyle"/>
		/// <seealso cref="ComboBoxTool.ValueList"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownStyle()
		{
            this.DropDownStyle = this.DefaultDropDownStyle;
		}

		#endregion // DropDownStyle

		#region SelectedIndex

		/// <summary>
        /// Returns the zero-based index of the currently selected item in the ComboBoxTool.ValueList.
		/// </summary>
        /// <remarks>
        /// <para class="body">SelectedIndex indicates the zero-based index of the currently selected item in the ValueList. If no item is selected, the value of this property is –1.</para>
        /// <para class="body">Setting the SelectedIndex to a valid value in the ValueList will cause the SelectedItem property to change to represent the ValueListItem at that location and the Text  of the combo box to change to represent the DisplayText of that ValueListItem.</para>
        /// </remarks>
        /// <seealso cref="ComboBoxTool.SelectedItem"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{ 
			get
			{ 
                EditorWithCombo editor = this.Editor as EditorWithCombo;

                if ( editor != null
                    && editor.IsInEditMode
                    && this.IsInEditMode )
					return editor.SelectedIndex;

				int index = -1;
				
                if ( this.EditValue != null )
				{
					index = EditorContext is int ? (int)EditorContext : ((IValueList)this.ValueList).SelectedItemIndex;

					// To ensure that the index is valid for the value, call GetText so 
					// it can ensure that the index is valid for the value.
					//
					((IValueList)this.ValueList).GetText( this.EditValue, ref index );
				}

				return index;
		      }
			set
			{
				if ( value != this.SelectedIndex )
				{
                    EditorWithCombo editor = this.Editor as EditorWithCombo;

                    // Update the editor directly if we're in edit mode.  If not in
                    // edit mode then we will just update the tool properties below.
                    // 
                    if (editor != null && editor.IsInEditMode && this.IsInEditMode)
					{
						editor.SelectedIndex = value;
                        this.NotifyPropChange((Enum)PropertyIds.SelectedIndex);
						return;
					}

					if ( value < 0 )
					{
						EditorContext = null;
						this.EditValue = null;
					}
					else
					{
						EditorContext  = value;
						this.EditValue = ((IValueList)this.ValueList).GetValue( value );
					}
				
					this.NotifyPropChange((Enum)PropertyIds.SelectedIndex);
		        }
			}
		}

		/// <summary>
		/// Resets the <b>ComboBoxTool.SelectedIndex</b> property to its default value -1. 
		/// See <see cref="ComboBoxTool.SelectedIndex"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedIndex( )
		{
			// unselect any selected value
			this.SelectedIndex = -1;
		}
		#endregion //SelectedIndex

		#region SelectedItem

		/// <summary>
        /// Returns or sets currently selected item in the ComboBoxTool.ValueList.
		/// </summary>
        /// <remarks>
        /// <para class="body">SelectedItem indicates the ValueListItem in the ValueList that is currently selected. If no item is selected, the value of this property is a null reference (Nothing in Visual Basic).</para>
        /// <para class="body">Setting the SelectedItem to a valid ValueListItem in the ValueList will cause the SelectedIndex to change to represent the index of the specified ValueListItem and the Text of the combo box to change to represent the DisplayText of that ValueListItem.</para>
        /// </remarks>
		/// <seealso cref="ComboBoxTool.SelectedIndex"/>
		/// <seealso cref="ValueListItem"/>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedItem
		{ 
			get
			{
				int selectedIndex = this.SelectedIndex;
				if ( -1 == selectedIndex )
					return null;
            
				if ( selectedIndex < this.ValueList.ValueListItems.Count)
					return this.ValueList.ValueListItems[selectedIndex];

				// If somehow tool value and valuelist ended in a situation so that they didn't match then
				// return null rather than an exception.
				//
				return null;
			}
			set
			{
				if ( value != this.SelectedItem )
				{
					// Allow null values to be passed in which will unselect the selected item.
					//
					if ( value == null )
					{
						this.SelectedIndex = -1;
						return;
					}

					if ( !( value is ValueListItem ) )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_116") );
					
					int index = this.ValueList.ValueListItems.IndexOf( value );
					
					if ( index < 0 )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_117") );

					// The check for an unchanged value is made in SelectedIndex so that
					// selecting a different item with the same data value still takes effect.
					//
					this.SelectedIndex = index;
				}
			}
		}
		#endregion //SelectedItem

		#region Value

		/// <summary>
		/// Returns or sets the value associated with this tool.
		/// </summary>
		/// <seealso cref="ComboBoxTool.ValueList"/>
		/// <seealso cref="ComboBoxTool.SelectedIndex"/>
		/// <seealso cref="ComboBoxTool.SelectedItem"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object Value
		{
			get
			{
				if ( this.IsInEditMode && !this.Editor.IsEnteringEditMode )
				{ 
					return this.Editor.IsValid ? this.Editor.Value : null;
				}
				else
					return this.ExtraSharedProps.Value;
			}
			set
			{
				// need to set the value if its different
				if ( this.ExtraSharedProps.Value != value )
				{
					if ( !this.IsInEditMode )
					{
						int selectedIndex = 0;

						// Get the text value corresponding to the new value using the valuelist.
						// This will update the selectedIndex
						//
						string str = ((IValueList)this.ValueList).GetText( value, ref selectedIndex );

						if ( selectedIndex >= 0 && selectedIndex < this.ValueList.ValueListItems.Count )
						{
							this.InternalSetText( str );					
						}
						else
						{
							// Since the new value is not in the list, convert it to a string
							// and assign it to the text property of the combo. That way the
							// value still remains intact as the text of the combo box instead
							// of just being wiped out.
							// 
							this.InternalSetText( Utils.ConvertToString( value, true ) );
						}
					}
					else
					{
						this.Editor.Value = value;
					}

					this.ExtraSharedProps.SetValue( value, this );

					// Invalidate the UI element so it redraws itself.
					//
					if ( null != this.SharedProps )
					{
						foreach ( ToolBase tool in this.SharedProps.ToolInstances )
						{
							UIElement element = tool.UIElement;
							if ( null != element )
								element.DirtyChildElements( );
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a value indicating if Value property has been modified and 
		/// should be serialized during design time.
		/// </summary>
		/// <returns>True if Value property has been modified.</returns>
		protected bool ShouldSerializeValue()
		{
			return this.IsRootTool &&
				this.ExtraSharedProps.ShouldSerializeValue();
		}

		#endregion // Value

		#region ValueList

		/// <summary>
		/// The list associated with the combo box.
		/// </summary>
		[LocalizedDescription("LD_ComboBoxTool_P_ValueList")]
		[LocalizedCategory("LC_Data")]
		public virtual ValueList ValueList
		{
			get
			{
				return this.ExtraSharedProps.ValueList;
			}
			set
			{
				this.ExtraSharedProps.ValueList = value;
			}
		}

		/// <summary>
		/// Returns a value indicating if ValueList property has been modified and 
		/// should be serialized during design time.
		/// </summary>
		/// <returns>True if ValueList property has been modified.</returns>
		protected bool ShouldSerializeValueList()
		{
			return this.IsRootTool &&
				this.ExtraSharedProps.ShouldSerializeValueList( );
		}

		#endregion // ValueList

		#region ResetValueList

		/// <summary>
		/// Resets ValueList property to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueList( )
		{
			// setting the property to null should unhook the collection and free it.
			this.ValueList = null;
		}

		#endregion ResetValueList

		#region CloneValueListItems

		/// <summary>
		/// Specifies whether value list items should be cloned when tool is assigned to different toolbars.
		/// </summary>
		protected internal virtual bool CloneValueListItems
		{
			get
			{
				return true;
			}
		}

		#endregion // CloneValueListItems

		#region AutoCompleteDefaultValue

		/// <summary>
		/// Specifies the default value of the <see cref="AutoComplete"/> property.
		/// </summary>
		protected internal virtual bool AutoCompleteDefaultValue
		{
			get
			{
                return false;
			}
		}

		#endregion // AutoCompleteDefaultValue

		#region DefaultDropDownStyle

		/// <summary>
		/// Specifies the default value of the <see cref="DropDownStyle"/> property.
		/// </summary>
        protected internal virtual DropDownStyle DefaultDropDownStyle
		{
			get
			{
				return DropDownStyle.DropDownList;
			}
		}

		#endregion // DefaultDropDownStyle

		#region Editor

		/// <summary>
		/// Gets the editor associated with this tool.
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
                // If there's no toolbars manager then this tool won't be showing
                // up anywhere, so we don't need to return any editor.
                //
                UltraToolbarsManager tbManager = this.ToolbarsManager;
                if ( null == tbManager )
                    return null;

                if ( null != tbManager.MdiParentManagerInternal && tbManager.IsMdiMerged )
                    return tbManager.MdiParentManagerInternal.ComboEditor;

				return tbManager.ComboEditor;
			}
		}

		#endregion // Editor

		#region EditValue

		/// <summary>
		/// The value assigned to the editor associated with this tool.
		/// </summary>
		protected internal override object EditValue
		{
            get
            {
				return this.Value;
			}
			set
			{
				this.Value = value;
			}
		}

		#endregion // EditValue		
        
        #region EditType

        /// <summary>
        /// The type associated with the value of the editor associated with this tool.
        /// </summary>
		protected internal override Type EditType
		{
            get
            {
                return typeof(System.Object);
            }
		}

		#endregion // EditType

		#region SerializedProps

		private ComboBoxToolExtraSharedProps SerializedProps
		{
			get
			{
                if ( null == this.serializedProps )
                    this.serializedProps = new ComboBoxToolExtraSharedProps(this);

                return this.serializedProps;
			}
		}
		#endregion // SerializedProps
        
        #region Methods

		#region Reset

		/// <summary>
		/// Resets all of the root tool properties of this tool to their default values.
		/// </summary>
        public override void Reset()
		{
			if ( this.IsRootTool )
			{
				this.ResetAutoComplete( );
				this.ResetDropDownStyle( );
				this.ResetValueList( );
			}

			base.Reset( );
		}

		#endregion // Reset
	        
		#region GetRibbonToolUIElement

		/// <summary>
		/// Creates and returns an instance of a UIElement derived element that can display the tool.
		/// </summary>
		/// <param name="tool">The instance of the tool that is being drawn.</param>
		/// <param name="parentElement">The element that is the parent of the element that is being created</param>
		/// <param name="previousElement">If an element was previously created to draw the tool, this parameter will contain a reference to that element.</param>
		/// <param name="drawAsActive">Specifies if the element should be drawn as active if in a toolbar (not always relevant)</param>
		/// <param name="drawAsPressed">Specifies if the element should be drawn as pressed if in a toolbar (not always relevant)</param>
		/// <returns>An element that can be used to display the tool.</returns>
		protected internal override UIElement GetRibbonToolUIElement( ToolBase tool,
			UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return GetToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the type of UI element, used to display this tool in MdiRibbonGroupUIElement's scrollable area element.
		/// </summary>
		/// <returns>The type of the UIElement-derived class that is used to display the tool in a ribbon group.</returns>
		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof( ComboBoxToolUIElement );
		}

		#endregion // GetRibbonToolUIElement

		#region GetToolbarUIElement

		/// <summary>
		/// Creates and returns an instance of a UIElement derived element that can display the tool.
		/// </summary>
		/// <param name="tool">The instance of the tool that is being drawn.</param>
		/// <param name="parentElement">The element that is the parent of the element that is being created</param>
		/// <param name="previousElement">If an element was previously created to draw the tool, this parameter will contain a reference to that element.</param>
		/// <param name="drawAsActive">Specifies if the element should be drawn as active if in a toolbar (not always relevant)</param>
		/// <param name="drawAsPressed">Specifies if the element should be drawn as pressed if in a toolbar (not always relevant)</param>
		/// <returns>An element that can be used to display the tool.</returns>
		protected internal override UIElement GetToolbarUIElement( ToolBase tool,
			UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
            if (this.IsVertical)
            {
                return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
            }
            
            UltraToolbarBase tbar = this.OwningToolbarInternal;

			if ( null == tbar )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_1") );

			return GetToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		private static UIElement GetToolUIElement( ToolBase tool,
			UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			ComboBoxToolUIElement toolUIElement = null;

			if ( previousElement != null && previousElement.GetType() == typeof( ComboBoxToolUIElement ) )
				toolUIElement = previousElement as ComboBoxToolUIElement;

			if ( null == toolUIElement || toolUIElement.Parent != parentElement )
				toolUIElement = new ComboBoxToolUIElement( parentElement, tool );
			else
				toolUIElement.InitializeElement( tool );

			return toolUIElement;
		}

		#endregion // GetToolbarUIElement

		#region GetToolbarUIElementType

		/// <summary>
		/// Returns the type of the UIElement-derived class that is used to display the tool when in a toolbar.
		/// </summary>
		/// <remarks>
		/// This method is called by a toolbar, when the toolbar is initialized, to determine the type of
		/// of the UIElement-derived class that is displayed when in a toolbar, 
		/// </remarks>
		/// <returns>The type of the UIElement-derived class that is used to display the tool when in a toolbar.</returns>
		protected internal override Type GetToolbarUIElementType( )
		{
            if (this.IsVertical)
            {
                return typeof(Win.UltraWinToolbars.ButtonToolUIElement);
            }

            return typeof(ComboBoxToolUIElement);
		}

		#endregion //GetToolbarUIElementType

        #region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Determines the logical size of the specified <see cref="ToolBase"/> based on it's current settings.
		/// </summary>
		/// <seealso cref="TextBoxTool.MinimumSizeOnToolbars"/>
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance( )
		{
			if ( this.IsVertical )
				return this.CalculateLogicalSizeOfToolInstanceAsButton( );

			// The height is not adjusted as the combo boxes always fill the required area.
			//
			Size baseSize = base.CalculateLogicalSizeOfToolInstance( );
			baseSize.Width += ComboBoxTool.DROPDOWN_ARROW_WIDTH;
			return baseSize;
		}

		#endregion // CalculateLogicalSizeOfToolInstance

		#region Clone

		/// <summary>
		/// Creates a clone or a copy of the tool.
		/// </summary>
		/// <param name="cloneNewInstance">If you don't want to share the shared props of this tool, this should be set to true which will create a new instance of the shared props and will copy the properties in over. Generally, this needs to be true when initializing static tools and false when creating tool instances of mulitple tools from template tools.</param>
		/// <returns>Returns a clone of the tool.</returns>
        protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			ComboBoxTool clonedComboBoxTool = new ComboBoxTool( this.Key );
			clonedComboBoxTool.InitializeFrom( this, cloneNewInstance );
			return clonedComboBoxTool;
		}

		#endregion // Clone

		#region DefaultAccessibleRole

		/// <summary>
		/// The default accessible role for the tool.
		/// </summary>
		protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
		{
			get
			{
                if ( DropDownStyle.DropDownList == this.DropDownStyle )
					return AccessibleRole.DropList;
				else
					return AccessibleRole.ComboBox;
			}
		}

		#endregion // DefaultAccessibleRole

		#region DefaultAction

		/// <summary>
		/// The default action for the tool.
		/// </summary>
		protected override string DefaultAction
		{
			get
			{
				if ( !this.EnabledResolved )
					return null;

                if ( this.IsInEditMode && this.Editor.IsDroppedDown )
                    return SR.GetString("DefaultAction_Popup_Opened");

				return SR.GetString("DefaultAction_Popup_Closed");
			}
		}

		/// <summary>
		/// Performs the default action on the tool. Don't forget to check the ResolvedEnabled which
		/// takes into account the Enabled permission.
		/// </summary>
		protected override void DoDefaultAction( )
		{
			if ( ! this.EnabledResolved )
				return;

			if ( this.Editor.IsDroppedDown )
				this.Editor.CloseUp( );
			else if ( this.OwnerIsToolbarInternal && this.OwningToolbarInternal.VisibleResolved
				|| this.OwnerIsRibbonGroup && this.OwningRibbonGroup.IsInView( this )
				|| this.OwnerIsApplicationMenuArea && this.OwningApplicationMenuArea.ApplicationMenu.IsOpen 
				|| this.OwnerIsMenuInternal && this.OwningMenuInternal.IsOpen )
			{
				this.IsInEditMode = true;

				if ( this.IsInEditMode )
					this.Editor.DropDown( );
			}
		}

		#endregion // DefaultAction

        #endregion Methods

		#region ISerializable Members

		/// <summary>
		/// Serializes the ComboBoxTool.
		/// </summary>
		/// <param name="info">A SerializationInfo object that contains the information required to serialize the ComboBoxTool.</param>
		/// <param name="context">A StreamingContext structure that contains the source and destination of the serialized stream.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Serializes the ComboBoxTool.
		/// </summary>
		/// <param name="info">A SerializationInfo object that contains the information required to serialize the ComboBoxTool.</param>
		/// <param name="context">A StreamingContext structure that contains the source and destination of the serialized stream.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData( info, context );

            if ( this.ShouldSerializeAutoComplete( ) )
                Utils.SerializeProperty( info, "AutoComplete", this.AutoComplete );

	        if ( this.ShouldSerializeDropDownStyle( ) )
		        Utils.SerializeProperty( info, "DropDownStyle", this.DropDownStyle );

			if ( this.ShouldSerializeValueList( ) )
				Utils.SerializeProperty( info, "ValueList", this.ValueList );

			if ( this.ShouldSerializeValue( ) )
				Utils.SerializeObjectProperty( info, "Value", this.Value );
		}

		#endregion // ISerializable Members

        #region Initialize

        protected internal override void Initialize(ToolsCollectionBase parentCollection) {
            base.Initialize(parentCollection);

            // Sets up subobjects by interpreting data received from the constructor

            if (this.serializedProps != null) {
                this.ExtraSharedProps.autoComplete = this.serializedProps.autoComplete;
                this.ExtraSharedProps.dropDownStyle = this.serializedProps.dropDownStyle;
                this.ExtraSharedProps.toolValue = this.serializedProps.toolValue;
                if (this.serializedProps.valueList != null) {
                    this.ExtraSharedProps.valueList = this.serializedProps.valueList;
                    this.ExtraSharedProps.valueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                this.serializedProps = null;
            }
        }

        #endregion // Initialize

		#region InitializeFrom

		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

            if ( sourceTool is ComboBoxTool == false )
                return;

            if ( cloneNewInstance == false )
            {
                ComboBoxTool sourceCombo = sourceTool as ComboBoxTool;

                this.ExtraSharedProps.autoComplete = sourceCombo.ExtraSharedProps.AutoComplete;
                this.ExtraSharedProps.dropDownStyle = sourceCombo.ExtraSharedProps.DropDownStyle;
                this.ExtraSharedProps.toolValue = sourceCombo.ExtraSharedProps.toolValue;

                // Initialize props of the value list, but don't clone Items collection.
                this.ExtraSharedProps.ValueList.Appearance = (Infragistics.Win.AppearanceBase)sourceCombo.ValueList.Appearance.Clone();
                this.ExtraSharedProps.ValueList.DisplayStyle = sourceCombo.ValueList.DisplayStyle;
                this.ExtraSharedProps.ValueList.DrawMode = sourceCombo.ValueList.DrawMode;
                this.ExtraSharedProps.ValueList.DropDownListAlignment = sourceCombo.ValueList.DropDownListAlignment;
                this.ExtraSharedProps.ValueList.DropDownListWidth = sourceCombo.ValueList.DropDownListWidth;
                this.ExtraSharedProps.ValueList.MaxDropDownItems = sourceCombo.ValueList.MaxDropDownItems;
                this.ExtraSharedProps.ValueList.SortStyle = sourceCombo.ValueList.SortStyle;

                if ( this.CloneValueListItems ) 
                {
                    foreach ( ValueListItem item in ( ( ComboBoxTool ) sourceTool ).ExtraSharedProps.ValueList.ValueListItems )
                    {
                        ICloneable cloneableItem = item.DataValue as ICloneable;
                        if ( null != cloneableItem ) 
                            this.ExtraSharedProps.ValueList.ValueListItems.Add( cloneableItem.Clone( ), item.DisplayText );
                        else
                            this.ExtraSharedProps.ValueList.ValueListItems.Add( item.DataValue, item.DisplayText );
                    }
                }
            }
		}
		#endregion // InitializeFrom

        #region MinimumSize

        /// <summary>
        /// Returns the minimum size for the logical UIElement of this tool.
        /// </summary>
        /// <remarks><p class="body">The MinimumSize is a read-only property.</p></remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public override Size MinimumSize
        {
            get
            {
				Size size = base.MinimumSize;

                if (!this.IsVertical)
                {
                    size.Width += ComboBoxTool.DROPDOWN_ARROW_WIDTH;
                }

				return size;
            }
        }

        #endregion // MinimumSize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called each time the properties on a sub object change.
		/// </summary>
		/// <param name="propChange">Contains information about the sub object property that was modified.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
            if ( propChange.Source == this )
            {
                // Handle Text specially.
                //
                if ( propChange.PropId is PropertyIds )
                {
					PropertyIds id = (PropertyIds)propChange.PropId;
                    switch ( id )
                    {
                        case PropertyIds.Text:
							{
								if ( this.IsInEditMode )
								{
									// Have the DisplayText get set in the ValueList of the combo.
									//
									string text = this.Text;
									if ( null != this.ValueList )
									{
										IValueList vl = this.ValueList;
										int selectedIndex = this.ValueList.SelectedIndex;
										object valueListVal = vl.GetValue( text, ref selectedIndex );
										if ( null != valueListVal )
											this.Editor.Value = valueListVal;
										else if ( DropDownStyle.DropDown == this.DropDownStyle )
											this.Editor.Value		  = text;
									}
									else
									{
										this.Editor.Value = text;
									}
								}
								else
								{
									// We should always set the shared tool value on input otherwise
									// when the user actually enters the value the value could change.
									//
									string text = this.Text;
								
									if ( null != this.ValueList )
									{
										IValueList vl = this.ValueList;
										int selectedIndex = this.ValueList.SelectedIndex;
										object valueListVal = vl.GetValue( text, ref selectedIndex );
										if ( null != valueListVal )
										{
											if ( null != this.ExtraSharedProps )
												this.ExtraSharedProps.toolValue = valueListVal;
										}
										else if ( DropDownStyle.DropDown == this.DropDownStyle )
										{
											if ( null != this.ExtraSharedProps )
												this.ExtraSharedProps.toolValue = text;
										}
										else if ( null != this.ExtraSharedProps )
											this.ExtraSharedProps.toolValue = null;
									}

									// Invalidate the UI element so it redraws itself.
									//
									if ( null != this.SharedProps )
									{
										foreach ( ToolBase tool in this.SharedProps.ToolInstances )
										{
											UIElement element = tool.UIElement;
											if ( null != element )
												element.DirtyChildElements( );
										}
									}
								}

								break;
							}
                    }
                }
                
                return;
            }

            if ( propChange.Source == this.ExtraSharedProps.valueList )
            {
				this.NotifyPropChange( PropertyIds.ValueList, propChange );
            }
            else
			    base.OnSubObjectPropChanged( propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region OnToolbarManagerDisposing

		internal override void OnToolbarManagerDisposing( ) 
		{
            this.ExtraSharedProps.DisposeValueList( );

			base.OnToolbarManagerDisposing( );
		}

		#endregion // OnToolbarManagerDisposing

		#region UIRoleForEditArea

		/// <summary>
		/// Resolves and returns the UI role for the tool when it's in the active edit mode. Toolbar tools will
		/// set the role property of this element in their GetUIElement call.
		/// </summary>
		public override AppStyling.UIRole UIRoleForEditArea
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaComboBox );
			}
		}

		#endregion // UIRoleForEditArea

		#region UIRoleOnMenus

		/// <summary>
		/// Resolves and returns the UI role for when the tool is on menus. Toolbar tools will
		/// set the role property of this element in their GetUIElement call.
		/// </summary>
		public override AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemComboBox );
			}
		}

		#endregion // UIRoleOnMenus	
	
		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Resolves and returns the UI role for when the tool is on ribbon groups. Toolbar tools will
		/// set the role property of this element in their GetUIElement call.
		/// </summary>
		public override AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
                UltraToolbarsManager tbMgr = this.ToolbarsManagerInControl;
                if (null == tbMgr)
                    return null;

                return StyleUtils.GetRole( tbMgr, StyleUtils.Role.RibbonGroupItemComboBox );
			}
		}

		#endregion // UIRoleOnRibbonGroups	
	
		#region UIRoleOnToolbars

		/// <summary>
		/// Resolves and returns the UI role for when the tool is on toolbars. Toolbar tools will
		/// set the role property of this element in their GetUIElement call.
		/// </summary>
		public override AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarItemButtonVertical : StyleUtils.Role.ToolbarItemComboBox );
			}
		}

		#endregion // UIRoleOnToolbars	

        #region ExtraSharedPropsCount

        /// <summary>
		/// Returns the number of shared properties specific to the type of the tool.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ Browsable( false ) ]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}
		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps

		private ComboBoxToolExtraSharedProps ExtraSharedProps
		{
			get
			{
                ComboBoxTool.ComboBoxToolExtraSharedProps returnVar =
                    this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as ComboBoxTool.ComboBoxToolExtraSharedProps;

				// If the shared props collection is null, create and return
				// one with all default values.
				//
				if ( null == returnVar )
				{
					// Create the extra shared props which have the value list connected to the
					// root tool instance. If the root tool is null then set it to this tool.
					//
					if ( null != this.SharedProps.RootTool )
						returnVar = new ComboBoxToolExtraSharedProps( this.SharedProps.RootTool as ComboBoxTool );
					else
						returnVar = new ComboBoxToolExtraSharedProps( this );

					this.SetExtraSharedProps( returnVar, base.ExtraSharedPropsCount );
				}

				return returnVar;
			}
		}

		#endregion // ExtraSharedProps
		
		#region ExtraSharedProps Class

		private class ComboBoxToolExtraSharedProps : SubObjectBase
		{
			private ComboBoxTool owningTool;
	        internal ValueList valueList;
	        internal DropDownStyle dropDownStyle;
	        internal object toolValue;
            internal bool autoComplete;

			internal ComboBoxToolExtraSharedProps( ComboBoxTool owningTool )
			{
				this.owningTool = owningTool;

                this.dropDownStyle = owningTool.DefaultDropDownStyle;
                this.autoComplete = this.owningTool.AutoCompleteDefaultValue;
			}

            protected override void OnDispose() 
            {
                this.DisposeValueList( );

                base.OnDispose();
            }

            internal void DisposeValueList( )
            {
                if ( null != this.valueList )
                {
					this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.valueList.Dispose( );
                    this.valueList = null;
                }
            }

            internal bool AutoComplete
            {
                get
                {
                    return this.autoComplete;
                }
                set
                {
                    if ( value != this.autoComplete )
                    {
                        this.owningTool.VerifyCanBeModified( );
                        this.autoComplete = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.AutoComplete );
                    }
                }
            }

            internal DropDownStyle DropDownStyle
            {
                get
                {
                    return this.dropDownStyle;
                }
                set
                {
                    // Default stands for the tool's own default style
                    if ( DropDownStyle.Default == value )
                        value = this.owningTool.DefaultDropDownStyle;

                    if ( value != this.dropDownStyle )
                    {
                        this.owningTool.VerifyCanBeModified( );

                        if ( !Enum.IsDefined( typeof( DropDownStyle ), value ) )
                            throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_2") );

                        this.dropDownStyle = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.DropDownStyle );
                    }
                }
            }

            internal ValueList ValueList
            {
                get
                {
                    if ( this.valueList == null)
                    {
                        this.valueList = new ValueList( );

                        this.valueList.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler( );
                    }

					// Initialize the appearances of the value list from the toolbars manager.
					// 
					UltraToolbarsManager mgr = this.owningTool.ToolbarsManager;
					if ( null == this.valueList.Appearances && null != mgr )
						this.valueList.InitAppearances( mgr.Appearances );

                    return this.valueList;
                }
                set
                {
                    if ( value != this.valueList )
                    {
                        this.owningTool.VerifyCanBeModified( );
                        
                        // make sure we remove the listener from the previous valuelist
                        if ( this.valueList != null)
                        {
                            this.valueList.SubObjectPropChanged -= this.owningTool.GetSubObjectPropChangeHandler( );
                        }

                        this.valueList = value;

                        // make sure we add a listener to the new valuelist
                        if ( this.valueList != null)
                        {
							this.valueList.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler( );
                        }

						// Initialize the appearances of the value list from the toolbars manager.
						// 
						UltraToolbarsManager mgr = this.owningTool.ToolbarsManager;
						if ( null != this.valueList && null == this.valueList.Appearances && null != mgr )
							this.valueList.InitAppearances( mgr.Appearances );

						this.owningTool.CallNotifyPropChange( PropertyIds.ValueList );
                    }
                }
            }

			/// <summary>
			/// Returns true if the value list has been created and will be needed for serializaion.
			/// </summary>
			/// <returns>True if the value list must be serialized.</returns>
			protected internal bool ShouldSerializeValueList( )
			{
				return null != this.valueList;
			}

            internal object Value
            {
                get
                {
                    return this.toolValue;
                }
            }

            internal void SetValue( object value, ComboBoxTool tool )
            {
                if ( !object.Equals( value, this.toolValue ) )
                {
                    this.owningTool.VerifyCanBeModified( );
                    this.toolValue = value;
                    UltraToolbarsManager manager = owningTool.ToolbarsManager;

					if ( null != manager )
						manager.FireEvent( ToolbarEventIds.ToolValueChanged, new ToolEventArgs( tool ) );
                }
            }
            
            internal bool ShouldSerializeValue()
            {
                return this.toolValue != null && this.toolValue.GetType().IsSerializable;
            }            
		}
		#endregion // ComboBoxToolExtraSharedProps Class
    
		#region ComboBoxToolConverter Class

		/// <summary>
		/// Used to convert fields from their type to what is required for the
		/// sourcecode generation by the .net compiler.
		/// </summary>
		public class ComboBoxToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines whether the specified object can be converted to the
			/// specified destination type  (implicit conversion).
			/// </summary>
			/// <param name="context">Describes the context information of a type.</param>
			/// <param name="destinationType">the type to which to convert the value</param>
			/// <returns>true if the conversion can be made</returns>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;
            
				return base.CanConvertTo( context, destinationType );
			}
        
			/// <summary>
			/// Converts the given value to the specified type (implicit conversion)
			/// </summary>
			/// <param name="context">Describes the context information of a type.</param>
			/// <param name="culture">Correlates an <see cref="System.Globalization.CultureInfo"/> instance with a Visual Basic Language ID.</param>
			/// <param name="value">the object to convert</param>
			/// <param name="destinationType">the type to convert the object to</param>
			/// <returns>a converted object</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					ConstructorInfo constructorInfo = typeof( ComboBoxTool ).GetConstructor( new Type[] { typeof(string) } );

					ComboBoxTool comboBoxTool = (ComboBoxTool)value;

					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( constructorInfo, 
						new object[] { comboBoxTool.Key }, false );
				}
            
				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion // ComboBoxToolConverter Class
    }
}
