using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinEditors
{
    #region UltraTimeZoneEditor
	/// <summary>
	/// An editor for selecting a time zone from a drop-down list.
	/// </summary>
	/// <remarks>
	/// <para class="body">When the control is created without a selected item, the time zone
	/// of the current system is selected.</para>
	/// </remarks>
	[UltraLicense("UltraTimeZoneEditor")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[Designer("Infragistics.Win.UltraWinEditors.UltraComboEditorDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[LocalizedDescription("LD_UltraTimeZoneEditor")]
	[ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraTimeZoneEditor.bmp")]
    [DefaultProperty("Text")]
	[LookupBindingProperties()]
	[DefaultEvent("ValueChanged")]
	public class UltraTimeZoneEditor : UltraComboEditor, IProvidesEmbeddableEditor, Infragistics.Shared.IUltraLicensedComponent
	{
		#region Private Members

		private const bool defaultShowFontTypeIndicator = true;
		private const bool defaultShowTimeZonesInFont = true;
		private Infragistics.Shared.UltraLicense license;
		
		private bool isValueListSubObjectPropChangeEventHooked = false;

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTimeZoneEditor"/>.
		/// </summary>
		public UltraTimeZoneEditor()
		{
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraTimeZoneEditor), this) as Infragistics.Shared.UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}
		#endregion Constructor

		#region Properties

		#region Public Properties

        /// <summary>
		/// ValueList associated with the combo editor.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Infragistics.Win.ValueList ValueList
		{
			get
			{
				Infragistics.Win.ValueList list = this.TimeZoneEditor.InternalValueList;

				// Hook up the SubObjectPropChanged event so we get notification
				// when anything on this list changes. Some properties be shared
				// by other combos so we have to wait until now.
				//
				if ( false == this.isValueListSubObjectPropChangeEventHooked )
				{
					list.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.isValueListSubObjectPropChangeEventHooked = true;
				}

				this.ApplyCheckedListSettings(list);

				return list;
			}
		}
		#endregion Public Properties

		#region Non-Browsable

		internal Infragistics.Win.TimeZoneEditor TimeZoneEditorCopy
		{
			get { return this.ProvidedEditor as Infragistics.Win.TimeZoneEditor; }
		}

		#region Time zone Editor
		/// <summary>
		/// Provide the default value for DropDownWidth.
		/// </summary>
		protected internal override int DefaultDropDownListWidth
		{
			get
			{
				return -1;
			}
		}
        /// <summary>
        /// Provides the default HasMruList.
        /// </summary>
        protected internal override bool DefaultHasMRUList
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Provides the default MaxMruItems.
        /// </summary>
        protected internal override int DefaultMaxMRUItems
        {
            get
            {
                return 5;
            }
        }

		/// <summary>
		/// Provide the default value for MaxDropDownItems.
		/// </summary>
		protected internal override int  DefaultMaxDropDownItems
		{
			get
			{
				return 15;
			}
		}
		/// <summary>
		/// Provide the default value for DropDownStyle.
		/// </summary>
		protected internal override DropDownStyle DefaultDropDownStyle
		{
			get
			{
				return Win.DropDownStyle.DropDownList;
			}
		}

		#endregion Time zone editor

		#endregion Non-Browsable

		/// <summary>
		/// The style of the resizing handle that appears at the bottom right of a drop-down. The resizing handle allows a drop-down to be resized at run-time.
		/// </summary>
		/// <value>
		/// The resize handle style of the associated <see cref="UltraComboEditor.ValueList">ValueList</see>.
		/// </value>
		[Browsable(false)]
		[DefaultValue(DropDownResizeHandleStyle.Default)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get
			{
				return this.ValueList.DropDownResizeHandleStyle;
			}

			set
			{
				this.ValueList.DropDownResizeHandleStyle = value;
			}
		}

		/// <summary>
		/// Returns a collection object that represents the items displayed in the drop down portion of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Infragistics.Win.ValueListItemsCollection Items
		{
			get
			{
				return base.Items;
			}
		}

		#endregion Properties

		#region Methods

		#region Protected Methods

		/// <summary>
		/// Called when the control receives focus.
		/// </summary>
		protected override void OnEnter(System.EventArgs e)
		{
			base.OnEnter( e );
			if (this.AlwaysInEditMode)
				this.EditorWithCombo.TextBox.SelectAll();
		}
		/// <summary>
		/// Performs control intialization.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			RefreshList();

			// If no value, then select the default from the TimeZone
			//
			if ( this.cachedSelectedIndex == -1 )
			{
				Infragistics.Win.TimeZoneInfo timeZoneInfo = this.TimeZoneEditor.FindByStandardName( System.TimeZone.CurrentTimeZone.StandardName );
				string text = timeZoneInfo != null ? timeZoneInfo.DisplayName : string.Empty;
				this.Text =  text;
			}

		}

		/// <summary>
		/// Overridden. Called when initialization begins.
		/// </summary>
		protected override void OnBeginInit()
		{
			base.OnBeginInit();
			
			RefreshList();
		}

		#endregion Protected Methods

		#region Private Methods

		#region InternalTimeZoneEditor

		/// <summary>
		/// Returns the time zone editor used by this control.
		/// </summary>
		protected internal virtual Infragistics.Win.TimeZoneEditor TimeZoneEditor
		{
			get { return this.EditorWithCombo as Infragistics.Win.TimeZoneEditor; }
		}

		#endregion InternalTimeZoneEditor

		#region IProvidesEmbeddableEditor Interface

		Infragistics.Win.EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				IProvidesEmbeddableEditor provider = this;
				return provider != null ? this.TimeZoneEditorCopy : null;
			}
		}

		#endregion IProvidesEmbeddableEditor Interface

		#region IUltraLicensedComponent Interface
		/// <summary>
		/// License field.
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion IUltraLicensedComponent Interface

		#endregion Private Methods

		#endregion Methods

		#region Base Overrides

		/// <summary>
		/// Refreshes the list of time zones.
		/// </summary>
        /// <seealso cref="DropDownStyle"/>
		/// <seealso cref="CloseUp"/> 
		public override void RefreshList()
		{
			this.TimeZoneEditor.RefreshList();			
		}

		/// <summary>
		/// Finds a ValueListItem in the ValueListItems based on the passed in string
		/// </summary>
		/// <param name="s">The string to find in the item list</param>
		/// <returns>If there is a match it returns the index of the first matching item, otherwise getting the matching ValueListItem returns null and getting the index returns -1.</returns>
        /// <seealso cref="FindStringExact(String)"/>
		public override int FindString(string s)
		{
			if (this.TimeZoneEditor.InternalValueList.ValueListItems.Count == 0)
				this.RefreshList();

			int index = -1;
			this.TimeZoneEditor.ValueList.GetValue(s, ref index);
			return index;
		}

		/// <summary>
		/// Finds a ValueListItem in the ValueListItems based on the passed in string
		/// </summary>
		/// <param name="s">The string to find in the item list</param>
		/// <param name="startIndex">The item index to start the search</param>
		/// <returns>If there is a match it returns the index of the first matching item, otherwise getting the matching ValueListItem returns null and getting the index returns -1.</returns>
        /// <seealso cref="FindStringExact(String, Int32)"/>
		public override int FindString(string s, int startIndex)
		{
			if (this.TimeZoneEditor.InternalValueList.ValueListItems.Count == 0)
				this.RefreshList();

			int index = startIndex;
			this.TimeZoneEditor.ValueList.GetValue(s, ref index);
			return index;
		}

		/// <summary>
		/// Finds an item in the combo editor's collection based on the value passed.
		/// </summary>
		/// <param name="s">Specifies the item to be matched.</param>
		/// <returns>The index of the first matching item. Returns -1 if no ValueListItem is matched.</returns>
        /// <seealso cref="ValueListItem"/> 
        /// <seealso cref="FindString(String)"/>
		public override int FindStringExact(string s)
		{
			if (this.TimeZoneEditor.InternalValueList.ValueListItems.Count == 0)
				this.RefreshList();

			int index = -1;
			object value = null;
			value = this.TimeZoneEditor.ValueList.GetValue(s, ref index);

			if (value !=null && index != -1)
			{
				if (s.Equals(this.TimeZoneEditor.InternalValueList.ValueListItems[index].DisplayText))
					return index;
			}


			return -1;
		}

		/// <summary>
		/// Finds an item in the combo editor's collection based on the value passed.
		/// </summary>
		/// <param name="s">Specifies the item to be matched.</param>
		/// <param name="startIndex">The Specifies the index to start the search.</param>
		/// <returns>The index of the first matching item. Returns -1 if no ValueListItem is matched.</returns>
        /// <seealso cref="ValueListItem"/> 
        /// <seealso cref="FindString(String, Int32)"/>
		public override int FindStringExact(string s, int startIndex)
		{
			if (this.TimeZoneEditor.InternalValueList.ValueListItems.Count == 0)
				this.RefreshList();

			int index = startIndex;
			object value = null;
			value = this.TimeZoneEditor.ValueList.GetValue(s, ref index);

			if (value !=null && index != -1)
			{
				if (s.Equals(this.TimeZoneEditor.InternalValueList.ValueListItems[index].DisplayText))
					return index;
			}

			return -1;
		}

		/// <summary>
		/// Finds a corresponding time zone that matches the specified standard name.
		/// </summary>
		/// <param name="standardName">The standard name.</param>
		/// <returns></returns>
		public TimeZoneInfo FindByStandardName( string standardName )
		{
			return this.TimeZoneEditor.FindByStandardName( standardName );
		}

		/// <summary>
		/// Overridden. Called when the value of a sub object has been modified.
		/// </summary>
		/// <param name="propChangeInfo">Describes the cause of the notification and identifies the source of the notification. The Trigger property of the PropChangeInfo identifies the cause (if forwarded from another sub object) and the Source property of the PropChangeInfo identifies the sub object that originally fired the notification. If the sub object fired the notification then both the Source and Trigger properties are null.</param>		
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
            if (propChangeInfo.Source is ValueList)
            {
				if ( null != propChangeInfo.Trigger && propChangeInfo.Trigger.PropId is AppearancePropIds &&
					AppearancePropIds.FontData == (AppearancePropIds) propChangeInfo.Trigger.PropId )
				{
					this.TimeZoneEditor.RefreshList();
				}
            }

            switch((ValueListPropIds)propChangeInfo.PropId)
            {
                case (ValueListPropIds.SortStyle):
                    return;
            }

			base.OnSubObjectPropChanged(propChangeInfo);
		}

		#region Role

		/// <summary>
		/// Creates a component role object used to access StyleSetting objects for this element
		/// </summary>
		/// <returns>The Role object</returns>
		protected override AppStyling.ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraTimeZoneEditor);
		}

		#endregion Role

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Unhook the SubObjectPropChanged event.
			//
			if ( disposing && this.isValueListSubObjectPropChangeEventHooked )
			{
				this.TimeZoneEditor.InternalValueList.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.isValueListSubObjectPropChangeEventHooked = false;
			}


			base.Dispose( disposing );
		}

		#endregion Dispose

		#endregion Base Overrides

		#region TimeZoneEditor
		
		#region CreateEditorWithText
		/// <summary>
		/// Creates the text editor used by this control.
		/// </summary>
		/// <returns>The editor to use.</returns>
		protected override Win.EditorWithText CreateEditorWithText()
		{
			return new Infragistics.Win.TimeZoneEditor();
		}
		
		/// <summary>
		/// Creates the text editor used by this control.
		/// </summary>
		/// <param name="owner"></param>
		/// <returns>The editor to use.</returns>
		protected override Win.EditorWithText CreateEditorWithText(Win.EmbeddableEditorOwnerBase owner)
		{
			return new Infragistics.Win.TimeZoneEditor( owner );
		}
		#endregion // CreateEditorWithText

		#endregion TimeZoneEditor

		#region Hidden properties and events
		/// <summary>
		/// Event is invoked prior to display text for a new item in a list being generated. You can use this property to customize the contents of list items or to dynamically modify other attributes for list items as they are displayed.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event Infragistics.Win.InitializeDataItemHandler InitializeDataItem
		{
			add
			{
				base.InitializeDataItem += value;
			}
			remove
			{
				base.InitializeDataItem -= value;
			}
		}

		/// <summary>
		/// Returns or sets the property of the data source from which to draw
		/// the value of the items in the drop down list.
		/// </summary>
		/// <remarks>
		/// <para class="body">Please see <see cref="Infragistics.Win.UltraWinDataSource.LookupBindingsHelper"/> for more details about lookup bindings.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string ValueMember
		{
			get
			{
				return base.ValueMember;
			}
			set
			{
				base.ValueMember = value;
			}
		}

		/// <summary>
		/// Returns or sets the property of the data source to be displayed by the control.
		/// </summary>
		/// <remarks>
		/// <para class="body">Please see <see cref="Infragistics.Win.UltraWinDataSource.LookupBindingsHelper"/> for more details about lookup bindings.</para>
		/// </remarks>
		/// <value>A String that specifies the name of the column to be displayed in the drop-down list. </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new string DisplayMember
		{
			get
			{
				return base.DisplayMember;
			}
			set
			{
				base.DisplayMember = value;
			}
		}
		
		/// <summary>
		/// Returns or sets the DataMember property. Used when using a DataSet as the DataSource.
		/// </summary>
		/// <remarks>
		/// <para class="body">Please see <see cref="Infragistics.Win.UltraWinDataSource.LookupBindingsHelper"/> for more details about lookup bindings.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string DataMember
		{
			get
			{
				return base.DataMember;
			}
			set
			{
				base.DataMember = value;
			}
		}

		/// <summary>
		/// Returns or sets the object the UltraComboEditor uses to create the list of ValueList objects.
		/// </summary>
		/// <remarks>
		/// <para class="body">Please see <see cref="Infragistics.Win.UltraWinDataSource.LookupBindingsHelper"/> for more details about lookup bindings.</para>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new object DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
		}
		#endregion // Hidden properties and events
	}

	#endregion UltraTimeZoneEditor

 }
