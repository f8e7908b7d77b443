using System;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;



namespace Infragistics.Win.UltraWinToolbars
{




	/// <summary>
	/// A specialized ComboBoxTool that allows the end-user to select a font.
	/// </summary>
	[ Serializable() ]
	[ TypeConverter( typeof(FontListTool.FontListToolConverter) ) ] 
	public class FontListTool : ComboBoxTool, ISerializable
	{
		#region class FontListToolExtraSharedProps

		private class FontListToolExtraSharedProps : SubObjectBase
		{
			private FontListTool        owningTool;
			internal FontListMruItemsCollection	 mruItems;

			internal FontListToolExtraSharedProps( FontListTool owningTool )
			{
				this.owningTool = owningTool;
			}

			internal FontListMruItemsCollection MruItems
			{
				get
				{
					if ( null == this.mruItems )
					{
						this.mruItems = new FontListMruItemsCollection( this.owningTool );
						this.mruItems.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.owningTool.GetSubObjectPropChangeHandler() );
					}

					return this.mruItems;
				}
			}

		}

		#endregion // class FontListToolExtraSharedProps

		#region Private Vars

		private FontListMruItemsCollection  serializedMruItems;

		#endregion Private Vars 

		#region Constructors
		
		/// <summary>
		/// Initializes a new <see cref="FontListTool"/>.
		/// </summary>
		/// <param name="key"></param>
        public FontListTool(string key)
            : base(key)
        {
        }

		/// <summary>
		/// Initializes a new <see cref="FontListTool"/>.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="info"></param>
		protected FontListTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				string name = entry.Name;
				switch ( name )
				{
					case "MruItems":
						this.serializedMruItems = (Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection)
							Utils.DeserializeProperty( entry, typeof( Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection ), null );
						break;
				}

			}
		}

		#endregion Constructors

		#region ISerializable Members

		/// <summary>
		/// Populates a specified System.Runtime.Serialization.SerializationInfo instance with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization. This parameter can be null.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

        #endregion // ISerializable Members

        #region MruItems

        /// <summary>
        /// Gets an object used to access the Most Recently Used Items collection of the tool
        /// </summary>
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ Browsable( false ) ] 
        [ LocalizedCategory("LC_Data")]
        [ LocalizedDescription("LD_FontListTool_P_MruItems")]
		public FontListMruItemsCollection MruItems
        {
            get
            {
				return this.ExtraSharedProps.MruItems;
            }
        }


		/// <summary>
		/// Returns a flag indicating if the <see cref="MruItems"/> property should be persisted.
		/// </summary>
		/// <value>True if <see cref="MruItems"/> should be persisted.</value>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]														
		protected bool ShouldSerializeMruItems() 
		{
			
			if ( this.IsRootTool && null != this.MruItems && this.MruItems.Count > 0 )
				return true;

			return false;
		}
		
		/// <summary>
		/// Resets the MRU items to their initial state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]														
        public void ResetMruItems()
        {
            this.MruItems.Clear();
        }


        #endregion    //MruItems

		#region ValueList
		
		/// <summary>
		/// Returns or sets the <see cref="ValueList"/> to be associated with the <see cref="EmbeddableEditorBase"/> when the <see cref="ValueListTool.Editor"/> is used.
		/// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property is currently not applicable to the <b>FontListTool</b> therefore access to it has been disabled.</p>
        /// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		public override Infragistics.Win.ValueList ValueList
		{
			get
			{
				FontNameEditor nameEditor = this.Editor as FontNameEditor;

				if ( nameEditor != null )
					return nameEditor.ValueList as Infragistics.Win.ValueList;

				return null;
			}
			set
			{
				// don't allow access to the ValueList
				throw new Exception( Shared.SR.GetString("FontListTool_Exception_CannotSetValueList") );
			}
		}


		/// <summary>
		/// Returns false.
		/// </summary>
		/// <returns>False.</returns>
		protected bool ShouldSerializeValueList()
		{
			return false;
		}


		/// <summary>
		/// Does nothing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueList()
		{
			// don't allow access to the ValueList
		}

		#endregion // ValueList

		#region CloneValueListItems

		/// <summary>
		/// returns false.
		/// </summary>
		protected internal override bool CloneValueListItems
		{
			get
			{				
				return false;
			}
		}

		#endregion // CloneValueListItems

		#region DefaultDropDownStyle

		/// <summary>
		/// overridden. Gets the default DropDownStyle
		/// </summary>
		protected internal override DropDownStyle DefaultDropDownStyle 
		{ 
			get { return DropDownStyle.DropDown; } 
		}

		#endregion // DefaultDropDownStyle

		#region Editor

		/// <summary>
		/// Returns the editor used by the tool
		/// </summary>
        /// <seealso cref="FontNameEditor"/>
		protected internal override EmbeddableEditorBase Editor 
		{ 
			get 
			{
                // get the toolbars manager
                UltraToolbarsManager mgr = this.ToolbarsManager;

                if (null == mgr)
                    return null;

                // if we are an mdi child manager return the parent manager's FontEditor
                // otherwise return our editor
                return mgr.MdiParentManagerInternal != null && mgr.IsMdiMerged
                    ? mgr.MdiParentManagerInternal.FontEditor
                    : mgr.FontEditor;
            } 
		}

		#endregion // Editor

		#region EditType

		/// <summary>
		/// Returns the default data type being managed
		/// </summary>
		protected internal override System.Type EditType
		{
			get { return typeof(string); }
		}

		#endregion // EditType

		#region AutoCompleteDefaultValue

		/// <summary>
		/// returns the default value of the AutoComplete property
		/// </summary>
		protected internal override bool AutoCompleteDefaultValue { get { return true; } }

		#endregion // AutoCompleteDefaultValue

		#region Reset

		/// <summary>
		/// Resets the tool on a per tool type basis
		/// </summary>
		public override void Reset()
		{
			if ( this.IsRootTool )
				this.ResetMruItems();

			base.Reset();
		}

		#endregion // Reset

		#region Clone

		/// <summary>
		/// Clones the tool
		/// </summary>
		/// <returns>The cloned tool</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			FontListTool tool = new FontListTool( this.Key );

			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		#endregion // Clone


		#region GetObjectData

		/// <summary>Adds constructs information needed to deserialize a tool to a properties table</summary>
		/// <param name="info">Info entries</param>
		/// <param name="context">Streaming context</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// Serialize the mru items
			//
			if ( this.ShouldSerializeMruItems() )
				Utils.SerializeProperty( info, "MruItems", this.MruItems );
		}

		#endregion // GetObjectData

		#region GetRibbonToolUIElement

		/// <summary>
		/// Returns a ribbon tool element for the tool
		/// </summary>
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		/// <summary>
		/// returns the tool ui element that will be used.
		/// </summary>
		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(FontListToolUIElement);
		}

		#endregion // GetRibbonToolUIElement

		#region GetToolbarUIElement

		/// <summary>
		/// Returns a tool element for the tool
		/// </summary>
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			// For 1.2 UI, a vertical toolbar displays in menus and thus will
			// not contain the font list tool.
			//
			if (this.IsVertical)
				return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);

			UltraToolbarBase owningToolbar = this.OwningToolbarInternal;

			if (owningToolbar == null)
				throw new System.InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_1") );

			return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		private static UIElement GetToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			FontListToolUIElement fontUIElement = null;

			// see if we can reuse the previous ui element
			if (previousElement != null && previousElement.GetType() == typeof(FontListToolUIElement))
				fontUIElement = previousElement as FontListToolUIElement;

			if (fontUIElement == null || fontUIElement.Parent != parentElement)
			{
				fontUIElement = new FontListToolUIElement(parentElement, tool);
			}
			else
			{
				// reinitialize the element
				fontUIElement.InitializeElement(tool);
			}

			return fontUIElement;
		}

		/// <summary>
		/// returns the tool ui element that will be used.
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			// For 1.2 UI, a vertical toolbar displays in menus and thus will
			// not contain the font list tool.
			//
			if (this.IsVertical)
				return typeof(ButtonToolUIElement);

			return typeof(FontListToolUIElement);
		}

		#endregion // GetToolbarUIElement

		#region Initialize

		/// <summary>
		/// Called or overriden to initialize a tool
		/// </summary>
		/// <param name="parentCollection">The collection to which the tool has been added</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize (parentCollection);

			if (this.serializedMruItems != null)
			{
				this.ExtraSharedProps.mruItems = this.serializedMruItems;
				this.serializedMruItems.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.serializedMruItems = null;
			}
		}

		#endregion // Initialize

		#region InitializeFrom

		/// <summary>
		/// Initializes a tool from another tool of the same type
		/// </summary>
		/// <param name="sourceTool">The tool to initialize from</param>
		/// <param name="cloneNewInstance">A flag indicating whether the same instance of a setting object is to be used or a new instance is to be created</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom (sourceTool, cloneNewInstance);

			FontListTool fontListTool = sourceTool as FontListTool;

			if ( null == fontListTool )
				return;

			if ( ! cloneNewInstance )
			{
				for ( int i = 0; i < fontListTool.ExtraSharedProps.MruItems.Count; i++ )
					this.ExtraSharedProps.MruItems.Add( fontListTool.ExtraSharedProps.MruItems[i] );
			}
		}

		#endregion // InitializeFrom

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a prop on a sub object has been changed.
		/// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.ExtraSharedProps.mruItems)
			{
				this.NotifyPropChange(PropertyIds.MruItems, propChange);
				return;
			}

			base.OnSubObjectPropChanged (propChange);
		}
		#endregion //OnSubObjectPropChanged

		#region UIRoleForEditArea

		public override UIRole UIRoleForEditArea
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaFontList); }
		}

		#endregion UIRoleForEditArea

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the UIRole when showing this tool on a menu.
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemFontList); }
		}

		#endregion UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the UIRole when showing this tool on a ribbon group.
		/// </summary>
		public override UIRole UIRoleOnRibbonGroups
		{
			get 
			{ 
				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
				if (null == mgr)
					return null;

				return StyleUtils.GetRole(mgr, StyleUtils.Role.RibbonGroupItemFontList); 
			}
		}

		#endregion UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		public override UIRole UIRoleOnToolbars
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarItem : StyleUtils.Role.ToolbarItemFontList); }
		}

		#endregion UIRoleOnToolbars

		#region ExtraSharedPropsCount

		/// <summary>
		/// The count of extra shared props classes
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}
		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps

		private FontListToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				FontListToolExtraSharedProps props = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as FontListToolExtraSharedProps;

				if ( null == props )
				{
					// The font editor should be shared at the root so keep 
					// the list shared with it. Otherwise we would refresh the
					// list for each.
					if (this.SharedProps.RootTool != null)
						props = new FontListToolExtraSharedProps( this.SharedProps.RootTool as FontListTool );
					else
						props = new FontListToolExtraSharedProps( this );

					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
				}

				return props;
			}
		}
		#endregion // ExtraSharedProps

		#region FontListToolConverter class

		/// <summary>
		/// A custom TypeConverter class for FontListTool that allows serialization to Initialize___ and round tripping in the VS Designer.
		/// </summary>
		public class FontListToolConverter : ExpandableObjectConverter
		{
			// override CanConvertTo from ExpandableObjectConvert so we can support serialized code
			// (e.g. CodeDom) conversions
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
			{
				// if we are converting to InstanceDecriptor, we'll return true
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			// override ConvertTo so we can support serialized code (e.g. Codedom) conversions
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				// check the destination type
				// if we are converting to an InstanceDescriptor, create one off the 'Key' property
				// and return it. This is used during codedom serialization
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					System.Reflection.ConstructorInfo ci = typeof(FontListTool).GetConstructor(new Type[] { typeof(string) });
					FontListTool tool = (FontListTool)value;
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { tool.Key }, false);
				}

				// let the base type convert
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion // FontListToolConverter class
	}

}
