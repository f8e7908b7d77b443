using System;
using System.IO;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using Infragistics.Win;
using Infragistics.Shared;
using System.Resources;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// ComboEditor for specifying the name of a font.
	/// </summary>
	[LocalizedDescription("LD_UltraFontNameEditor")]
	[ToolboxBitmap(typeof (UltraTextEditor), "ToolboxBitmaps.CLR2.UltraFontNameEditor.bmp")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[UltraLicense("UltraFontNameEditor")]
	[ DefaultProperty( "Text" ),
	DefaultEvent( "ValueChanged" ),
	Designer( "Infragistics.Win.UltraWinEditors.UltraComboEditorDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( IDesigner ) ),
	LookupBindingProperties]
	
	public class UltraFontNameEditor : UltraComboEditor, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		private const bool defaultShowFontTypeIndicator = true;
		private const bool defaultShowFontNamesInFont = true;

		private bool isValueListSubObjectPropChangeEventHooked;

 		private bool showFontTypeIndicator = true;
 		private bool showFontNamesInFont = true;

		private Infragistics.Shared.UltraLicense license;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraFontNameEditor"/> class.
		/// </summary>
		public UltraFontNameEditor()
		{
			// License manager check for UltraFontNameEditor.
			//
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraFontNameEditor ), this ) as Infragistics.Shared.UltraLicense;
			}
			catch ( FileNotFoundException ) {}
		}

		#region FontNameEditor

		/// <summary>
		/// Reference to the associated <see cref="Infragistics.Win.FontNameEditor"/>. 
		/// Provides access to extended ComboEditor properties.
		/// </summary>
		protected internal virtual Infragistics.Win.FontNameEditor FontNameEditor
		{
			get
			{
				return this.EditorWithCombo as Infragistics.Win.FontNameEditor;
			}
		}
		#endregion // FontNameEditor

		#region ValueList

		/// <summary>
		/// ValueList of items available in the UltraFontNameEditor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		public override ValueList ValueList
		{
			get 
			{
				ValueList valueList = this.FontNameEditor.InternalValueList;

				
				if ( !this.isValueListSubObjectPropChangeEventHooked )
				{
					((SubObjectBase)this.FontNameEditor.InternalValueList).SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.isValueListSubObjectPropChangeEventHooked = true;
				}
				

				this.ApplyCheckedListSettings( valueList );

				return valueList;
			}
		}
		#endregion // ValueList

		#region FontNameEditorCopy

		internal FontNameEditor FontNameEditorCopy
		{
			get
			{
				return this.ProvidedEditor as FontNameEditor;
			}
		}
		#endregion // FontNameEditorCopy

		#region Items

		/// <summary>
		/// Access to the UltraFontNameEditor's Items collection, which is actually the componenet's ValueList's items collection.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ] 
		public override Infragistics.Win.ValueListItemsCollection Items
		{
			get
			{
				return base.Items;
			}
		}
		#endregion // Items

		#region ShowFontTypeIndicator

		/// <summary>
		/// Returns or sets whether the UltraFontNameEditor displays the Glyph for the font type.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFontNameEditor_P_ShowFontTypeIndicator")]
		public bool ShowFontTypeIndicator
		{
			get
			{
				return this.showFontTypeIndicator;
			}
			set
			{
				if( value != this.showFontTypeIndicator)
				{
					this.showFontTypeIndicator = value;

					this.FontNameEditor.ShowFontTypeIndicator = this.showFontTypeIndicator;

					this.FontNameEditorCopy.ShowFontTypeIndicator = this.showFontTypeIndicator;

					this.NotifyPropChange( PropertyID.ShowFontTypeIndicator );
				}
			}
		}
		#endregion // ShowFontTypeIndicator

		#region ShowFontNamesInFont

		/// <summary>
		/// Returns or sets whether the items displayed in the UltraFontNameEditor's list are displayed in their font.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFontNameEditor_P_ShowFontNamesInFont")]
		public bool ShowFontNamesInFont
		{
			get
			{
				return this.showFontNamesInFont;
			}
			set
			{
				if( value != this.showFontNamesInFont)
				{
					this.showFontNamesInFont = value;

					this.FontNameEditor.ShowFontNamesInFont = this.showFontNamesInFont;

					this.FontNameEditorCopy.ShowFontNamesInFont = this.showFontNamesInFont;

					this.NotifyPropChange( PropertyID.ShowFontNamesInFont );
				}
			}
		}
		#endregion // ShowFontNamesInFont

		#region OnEnter

		/// <summary>
		/// Called when the the control is entered
		/// </summary>
		/// <param name="e">An EventArgs containing the event data</param>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter (e);

			// if always in edit mode, select all the text when we enter
			//
			if (this.AlwaysInEditMode)
			{
				this.EditorWithCombo.TextBox.SelectAll();
			}
		}

		#endregion // OnEnter

		#region DefaultDropDownListWidth

		internal protected override int DefaultDropDownListWidth
		{
			get 
			{
				// return -1 to deremine the dropdown list width based on the size of the items
				return -1;
			}
		}
		#endregion // DefaultDropDownListWidth

		#region DefaultHasMRUList

		internal protected override bool DefaultHasMRUList
		{
			get 
			{
				return true;
			}
		}
		#endregion // DefaultHasMRUList

		#region DefaultMaxMRUItems

		internal protected override int DefaultMaxMRUItems
		{
			get 
			{
				return 10;
			}
		}
		#endregion // DefaultMaxMRUItems

		#region DefaultMaxDropDownItems

		internal protected override int DefaultMaxDropDownItems
		{
			get
			{
				return 12;
			}
		}
		#endregion // DefaultMaxDropDownItems

		#region DropDownResizeHandleStyle

		/// <summary>
		/// Returns or sets the settings for the resize box on the dropdown.
		/// </summary>
		[DefaultValue(DropDownResizeHandleStyle.Default)]
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), EditorBrowsable( EditorBrowsableState.Never )] 
		public override Infragistics.Win.DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get { return this.ValueList.DropDownResizeHandleStyle; }
			set { this.ValueList.DropDownResizeHandleStyle = value; }
		}
		#endregion // DropDownResizeHandleStyle

		#region ResetShowFontTypeIndicator

		/// <summary>
		/// Resets the ShowFontTypIndicator property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetShowFontTypeIndicator()
		{
			this.ShowFontTypeIndicator = true;
		}
		#endregion // ResetShowFontTypeIndicator

		#region ResetShowFontNamesInFont

		/// <summary>
		/// Resets the ShowFontNamesInFont property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public void ResetShowFontNamesInFont()
		{
			this.ShowFontNamesInFont = true;
		}
		#endregion // ResetShowFontNamesInFont

		#region ResetItems

		/// <summary>
		/// Used by the designer...
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public override void ResetItems()
		{
			// We should be working with a FontNameEditor not an editor copy since that has the
			// designer built into it.
			//
			FontNameEditor editor = this.ControlEditor as FontNameEditor;

			if (editor != null)
				editor.RefreshList();
		}
		#endregion // ResetItems

		#region ShouldSerialize Methods (for Property Browser)

		/// <summary>
		/// Returns true if the ShowFontTypeIndicator property has been set to a non-default value. This is for use by the property browser at design-time.
		/// </summary>
		protected bool ShouldSerializeShowFontTypeIndicator()
		{
			return !this.showFontTypeIndicator;
		}
		/// <summary>
		/// Returns true if the ShowFontNamesInFont property has been set to a non-default value. This is for use by the property browser at design-time.
		/// </summary>
		protected bool ShouldSerializeShowFontNamesInFont()
		{
			return !this.showFontNamesInFont;
		}

		#endregion //ShouldSerialize Methods (for Property Browser)

		#region ShouldSerializeItems

		// Don't serialize the items since they are rapidly generated after the control has been created
		// using the font names installed on the system.
		//
		protected override bool ShouldSerializeItems()
		{
			return false;
		}

		#endregion // ShouldSerializeItems

		#region IProvidesEmbeddableEditor.Editor

		// Don't call the base; return the editor copy directly.
		//
		Infragistics.Win.EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				IProvidesEmbeddableEditor temp = (IProvidesEmbeddableEditor)this;
				if ( null != temp )
					return this.FontNameEditorCopy;

				return null;
			}
		}
		#endregion // IProvidesEmbeddableEditor.Editor

		#region IUltraLicensedComponent.License

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion // IUltraLicensedComponent.License

		#region Public Methods

		#region IsSymbolFont

		/// <summary>
		/// Returns a boolean value determining if the given font is a symbol font or not.
		/// </summary>
		/// <param name="fontName"></param>
		/// <returns></returns>
		public bool IsSymbolFont( string fontName ) 
		{
			return this.FontNameEditor.IsSymbolFont( fontName );
		}

		/// <summary>
		/// Returns a boolean value determining if the given font is a symbol font or not.
		/// </summary>
		/// <param name="font"></param>
		/// <returns></returns>
		public bool IsSymbolFont( Font font )
		{
			if ( null == font )
				return false;

			return IsSymbolFont( font.Name );
		}
		#endregion // IsSymbolFont

		#region RefreshList
		/// <summary>
		/// Reperforms the font enumeration.
		/// </summary>
		public override void RefreshList()
		{			
			this.FontNameEditor.RefreshList( );
		}
		#endregion // RefreshList

		#region FindString

		/// <summary>
		/// Locates the index of the first character of a given item from the item list.
		/// </summary>
		/// <param name="s">
		/// The item to locate. Comparison is done in a case-insensitive way.
		/// </param>
		public override int FindString( string s )
		{
			if ( this.FontNameEditor.InternalValueList.ValueListItems.Count == 0 )
				this.RefreshList( );

			int index = -1;
			this.FontNameEditor.ValueList.GetValue( s, ref index );

			return index;
		}

		/// <summary>
		/// Locates the index of the first character of the first occurence of an item starting at the specified index.
		/// </summary>
		/// <param name="s">
		/// The item to locate. Comparison is done in a case-insensitive way.
		/// </param>
		/// <param name="startIndex">The starting index to locate the item from.</param>
		public override int FindString( string s, int startIndex )
		{
			if ( this.FontNameEditor.InternalValueList.ValueListItems.Count == 0 )
				this.RefreshList( );

			int index = startIndex;
			this.FontNameEditor.ValueList.GetValue( s, ref index );

			return index;
		}
		#endregion // FindString

		#region FindStringExact

		/// <summary>
		/// Locates the index of the first character of a given item from the item list in a case-sensitive manner.
		/// </summary>
		/// <param name="s">
		/// The item to locate. Comparison is done in a case-sensitive way.
		/// </param>
		public override int FindStringExact( string s )
		{
			if ( this.FontNameEditor.InternalValueList.ValueListItems.Count == 0 )
				this.RefreshList( );

			int index = -1;
			object val = null;
			val = this.FontNameEditor.ValueList.GetValue( s, ref index );

			if ( null == val || -1 == index )
				return -1;
			else if ( s.Equals( this.FontNameEditor.InternalValueList.ValueListItems[index].DisplayText ) )
				return index;
			else
				return -1;
		}

		/// <summary>
		/// Locates the index of the first character of the first occurence of an item starting at the specified index in a case-sensitive manner.
		/// </summary>
		/// <param name="s">
		/// The item to locate. Comparison is done in a case-sensitive way.
		/// </param>
		/// <param name="startIndex">The starting index to locate the item from.</param>
		public override int FindStringExact( string s, int startIndex )
		{
			if ( this.FontNameEditor.InternalValueList.ValueListItems.Count == 0 )
				this.RefreshList( );

			int index = startIndex;
			object val = null;
			val = this.FontNameEditor.ValueList.GetValue( s, ref index );

			if ( null == val || -1 == index )
				return -1;
			else if ( s.Equals( this.FontNameEditor.InternalValueList.ValueListItems[index].DisplayText ) )
				return index;
			else
				return -1;
		}
		#endregion // FindStringExact

		#endregion // Public Methods

		#region Base Class overrides

		#region OnSubObjectPropChanged
		/// <summary>
		/// Raises the OnPropertyChanged event. Base class overrides this method to allow specific handling of Appearance events.
		/// </summary>
		/// <param name="propChangeInfo">Encapsulates information about the source of the event, including any nested notifications.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			if ( propChangeInfo.Source is ValueList 
				&& null != propChangeInfo.Trigger
				&& (AppearancePropIds)propChangeInfo.Trigger.PropId == AppearancePropIds.FontData )
			{
				this.FontNameEditor.RefreshList();
			}


			// We don't want to handle behaviors-related systems notifications. FontNameEditor
			// implements behavior on its own and should be handling behavior related notifications.
			// Since FontNameEditor mirrors itself on the copy, we don't need to worry about them.
			//
			if ( (ValueListPropIds)propChangeInfo.PropId == ValueListPropIds.SortStyle )
				return;

			base.OnSubObjectPropChanged( propChangeInfo );

		}
		#endregion // OnSubObjectPropChanged

		#region CreateComponentRole

		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraFontNameEditor);
		}

		#endregion //CreateComponentRole	

		#region Dispose
		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing">True when called from Dispose; false when called from the finalizer.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if ( this.isValueListSubObjectPropChangeEventHooked )
				{
					((SubObjectBase)this.FontNameEditor.InternalValueList).SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.isValueListSubObjectPropChangeEventHooked = false;
				}
			}

			base.Dispose( disposing );
		}
		#endregion // Dispose

		#region SynchronizeEditorProperties
		/// <summary>
		/// Copies the font related settings of the editor to the editor copy.
		/// </summary>
		internal protected override void SynchronizeEditorProperties()
		{
			FontNameEditor editor = this.EditorWithCombo as FontNameEditor;
			FontNameEditor editorCopy = this.EditorWithComboCopy as FontNameEditor;

			editorCopy.ShowFontNamesInFont			= editor.ShowFontNamesInFont;
			editorCopy.ShowFontTypeIndicator		= editor.ShowFontTypeIndicator;

			base.SynchronizeEditorProperties();
		}
		#endregion // SynchronizeEditorProperties

		#region CreateEditorWithText

		/// <summary>
		/// Creates an instance of the editor.
		/// </summary>
		/// <returns>The editor that is to be hosted within the TextEditorControlBase control.</returns>
		protected override Infragistics.Win.EditorWithText CreateEditorWithText()
		{
			return new FontNameEditor();
		}

		/// <summary>
		/// Creates an instance of the editor.
		/// </summary>
		/// <param name="owner">Owner editor</param>
		/// <returns>The editor that is to be hosted within the TextEditorControlBase control.</returns>
		protected override Infragistics.Win.EditorWithText CreateEditorWithText(Infragistics.Win.EmbeddableEditorOwnerBase owner)
		{
			return new FontNameEditor( owner );
		}
		#endregion // CreateEditorWithText

		#endregion // Base Class overides

		#region DP Hide properties


		#region InitializeDataItem

		/// <summary>
		/// Event that occurs when an item is about to be displayed.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )] 
		public event Infragistics.Win.InitializeDataItemHandler InitializeDataItem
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
		#endregion // InitializeDataItem


		#region ValueMember

		/// <summary>
		/// Hides the ValueMembers property...
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		public string ValueMember
		{
			// make sure this pass through to base - see bug 1196
			get { return base.ValueMember; }
			set { base.ValueMember = value; }
		}
		#endregion // ValueMember

		#region DisplayMember

		/// <summary>
		/// Hides the DisplayMember property...
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ] 
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DisplayMember
		{
			// make sure this pass through to base - see bug 1196
			get { return base.DisplayMember; }
			set { base.DisplayMember = value; }
		}
		#endregion DisplayMember

		#region DataMember

		/// <summary>
		/// Hides the DataMember property...
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ] 
		public string DataMember
		{
			// make sure this pass through to base - see bug 1196
			get { return base.DataMember; }
			set { base.DataMember = value; }
		}
		#endregion DataMember

		#region DataSource
		/// <summary>Hides the DataSource property</summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ] 
		public object DataSource
		{
			// make sure this pass through to base - see bug 1196
			get { return base.DataSource; }
			set { base.DataSource = value; }
		}
		#endregion DataSource


		#endregion DP Hide properties
	}
}
