using Infragistics.Shared;
using Infragistics.Win;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;



using System.Text;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
    #region UltraComboEditor Class

    /// <summary>
    ///   An editor control that allows inplace editing of values selected from or typed into a drop-down list.
    /// </summary>
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [LookupBindingProperties("DataSource", "DisplayMember", "ValueMember", "Value")]
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraComboEditor.bmp")]
    [Infragistics.Shared.UltraLicense( "UltraComboEditor" )]
    [Designer( "Infragistics.Win.UltraWinEditors.UltraComboEditorDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( IDesigner ) )]
    [DefaultProperty( "Text" )]
    [DefaultEvent( "ValueChanged" )]
    [LocalizedDescription("LD_UltraComboEditor")]
    [DefaultBindingProperty("Value")]
    public class UltraComboEditor : TextEditorControlBase, IProvidesEmbeddableEditor, Infragistics.Shared.IUltraLicensedComponent
    {
        #region Constants

        private static readonly object EVENT_SELECTIONCHANGECOMMITTED = new object();
        private static readonly object EVENT_SELECTIONCHANGED = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_AFTERCLOSEUP = new object();
        private static readonly object EVENT_INITIALIZEDATAITEM = new object();
        private static readonly object EVENT_ITEMNOTINLIST = new object();

        private		const			UIElementBorderStyle		defaultBorderStyle = UIElementBorderStyle.Default;
        private		const			int					        defaultMaxLength = 32767;
        private		const			ButtonAlignment				defaultDropDownButtonAlignment = ButtonAlignment.Right;
        private		const			DropDownListAlignment		defaultDropDownListAlignment = DropDownListAlignment.Left;
        private		const			ButtonDisplayStyle			defaultDropDownButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
        private		const			ValueListSortStyle			defaultSortStyle = ValueListSortStyle.None;
        private		const			DropDownStyle				defaultDropDownStyle = DropDownStyle.DropDown;
        private		const			UIElementButtonStyle		defaultButtonStyle = UIElementButtonStyle.Default;
		private		const			EmbeddableElementDisplayStyle		defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
        private		const			bool						defaultAlwaysInEditMode = false;

        private		const			bool						defaultNullable		= false;

        #endregion // Constants

        #region Member Variables

        /// <summary>
        /// Flag for when a SelectionChanged event should not be fired
        /// </summary>
        private bool suppressSelectionChanged;

        private bool limitToList;

        private bool							syncWithCurrencyManager;

		private AutoCompleteMode				autoCompleteMode;

        private AutoSuggestFilterMode           autoCompleteFilterMode;

		private CheckedListSettings				checkedListSettings;

        // Tells if we should dispose of the valuelist we are currently using
        //
        private bool							shouldDisposeValueList;

        private CurrencyManager                 currencyManager;
        private bool                            isSynchingWithCurrencyManager;

        private EventHandler                    selectionChangeCommittedEventHandler;
        private EventHandler                    selectionChangedEventHandler;
        private CancelEventHandler              beforeDropDownEventHandler;
        private EventHandler                    afterDropDownEventHandler;
        private EventHandler                    afterCloseUpEventHandler;
        private EventHandler                    beforeDropDownResizeHandler;
        private EventHandler                    afterDropDownResizeHandler;
        private EventHandler                    beforeDropDownResizeStart;
        private EventHandler                    afterDropDownResizeComplete;

        #endregion // Member Variables

		#region AccessibilityInstance
        /// <summary>
        /// Called when the editor raises an accessibility event.
        /// </summary>
        protected override void OnEditorAccessibleEventOccurred(AccessibleEvents eventId )
		{
			if ( !this.IsHandleCreated ) return;
			switch ( eventId )
			{			
				case AccessibleEvents.Selection:
					AccessibilityNotifyClients(eventId, 1);
					break;
				default:
					base.OnEditorAccessibleEventOccurred(eventId);
					return;
			}
		}

		/// <summary>
		/// Creates the accessible object for the control.
		/// </summary>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraComboEditorAccessibleObject(this);
		}
		#endregion // AccessibilityInstance

        #region Events

        /// <summary>
        /// Occurs when an item is selected from the list and Value has been changed.
        /// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChangeCommitted")]
        public event EventHandler SelectionChangeCommitted
        {
            add    { this.Events.AddHandler(EVENT_SELECTIONCHANGECOMMITTED, value);    }
            remove { this.Events.RemoveHandler(EVENT_SELECTIONCHANGECOMMITTED, value); }
        }

        /// <summary>
        /// Occurs when an item is selected from the list.
        /// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChanged")]
        public event EventHandler SelectionChanged
        {
            add    { this.Events.AddHandler(EVENT_SELECTIONCHANGED, value);    }
            remove { this.Events.RemoveHandler(EVENT_SELECTIONCHANGED, value); }
        }

        /// <summary>
        /// Occurs before the list is displayed.
        /// </summary>
        /// <remarks>By handling the BeforeDropDown event, you can perform additional processing such as filling the List before the drop-down list is displayed.</remarks>
		[LocalizedDescription("LD_UltraComboEditor_E_BeforeDropDown")]
        public event CancelEventHandler BeforeDropDown
        {
            add    { this.Events.AddHandler(EVENT_BEFOREDROPDOWN, value);    }
            remove { this.Events.RemoveHandler(EVENT_BEFOREDROPDOWN, value); }
        }

        /// <summary>
        /// Occurs after the list is displayed.
        /// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_AfterDropDown")]
        public event EventHandler AfterDropDown
        {
            add    { this.Events.AddHandler(EVENT_AFTERDROPDOWN, value);    }
            remove { this.Events.RemoveHandler(EVENT_AFTERDROPDOWN, value); }
        }

        /// <summary>
        /// Occurs after the list is closed up.
        /// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_AfterCloseUp")]
        public event EventHandler AfterCloseUp
        {
            add    { this.Events.AddHandler(EVENT_AFTERCLOSEUP, value);    }
            remove { this.Events.RemoveHandler(EVENT_AFTERCLOSEUP, value); }
        }

        /// <summary>
        /// Occurs when an item is added to the editor's Items collection from the data source.
        /// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_InitializeDataItem")]
        public event InitializeDataItemHandler InitializeDataItem
        {
            add    { this.Events.AddHandler(EVENT_INITIALIZEDATAITEM, value);    }
            remove { this.Events.RemoveHandler(EVENT_INITIALIZEDATAITEM, value); }
        }

		/// <summary>
        /// Occurs when the control is validated and its text is not an item of the list.
        /// </summary>
        [LocalizedDescription("LD_UltraComboEditor_E_ItemNotInList")]
        public event ItemNotInListEventHandler ItemNotInList
        {
            add    { this.Events.AddHandler(EVENT_ITEMNOTINLIST, value);    }
            remove { this.Events.RemoveHandler(EVENT_ITEMNOTINLIST, value); }
        }

        /// <summary>
        /// Delegate for the <see cref="ItemNotInList"/> event.
        /// </summary>
        public delegate void ItemNotInListEventHandler(object sender, ValidationErrorEventArgs e);

        #endregion // Events

        #region Member Variables


		// cache the selected index
		//
		internal int cachedSelectedIndex	= -1;

		/// <summary>
		/// Flag indicating if we have entered the editmode yet.
		/// While this is true, SelectedIndex reads from cachedSelectedIndex
		/// instead of calling up to the editor.
		/// </summary>
		private bool hasNeverEnteredEditModeBefore = true;


		private bool							hasMRUList;
		private int								maxMRUItems;
		private object[]						mruList;
		private ValueList						valueList;
		private ButtonAlignment					dropdownButtonAlignment;
		private ButtonDisplayStyle				dropdownButtonDisplayStyle            = defaultDropDownButtonDisplayStyle;
		private UIElementButtonStyle			buttonStyle;
		private DropDownStyle					dropdownStyle;

		// cache the last valid value of the valuelist
		//
		private object lastValidValue;
        private AppearanceHolder buttonAppearance;
        private Infragistics.Shared.UltraLicense license;
        
        #endregion // Member Variables

        #region ControlEditor Overrides
		/// <summary>
		/// Creates the EditorWithText associated with this control
		/// </summary>
		protected override EditorWithText CreateEditorWithText()
		{
			return new EditorWithCombo();	
		}

		/// <summary>
		/// Creates the EditorWithText associated with this control
		/// </summary>
		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new EditorWithCombo(owner);	
		}
		#endregion //ControlEditor Overrides		

        #region IProvidesEmbeddableEditor Implementation

        #region EditorWithText

        /// <summary>
        /// Creates the owner of the editor.
        /// </summary>
        protected override EmbeddableEditorOwnerBase CreateOwner()
        {
            return new EditorWithComboOwner(this);
        }

        /// <summary>
        /// Retrieves the editor associated with this control
        /// </summary>
        protected internal EditorWithCombo EditorWithCombo
        {
            get
            {
                return this.ControlEditor as EditorWithCombo;
            }
        }
		
		/// <summary>
		/// Retrieves the editor associated with the copy of this control.
		/// See <see cref="TextEditorControlBase.ProvidedEditor"/> for more information.
		/// </summary>
		protected internal EditorWithCombo EditorWithComboCopy
		{
            get
            {
                return this.ProvidedEditor as EditorWithCombo;
            }
		}
		#endregion // EditorWithText

        #region ControlUIElement

        /// <summary>
        /// The main element associated with the control
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get { return (UltraComboEditorUIElement)this.mainElement; }
        }

        #endregion // ControlUIElement

        #region IProvidesEmbeddableEditor

        Infragistics.Win.EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get 
			{
				IProvidesEmbeddableEditor _this = this;

				if ( _this == null )
					return null;

				return this.ProvidedEditor;
			}
		}

		#endregion // IProvidesEmbeddableEditor

        /// <summary>
        /// Copies the drop-down related settings of the editor to the copy of the editor.
        /// </summary>
        protected internal virtual void SynchronizeEditorProperties()
        {
            this.EditorWithComboCopy.ButtonAlignment = this.EditorWithCombo.ButtonAlignment;
            this.EditorWithComboCopy.ButtonDisplayStyle = this.EditorWithCombo.ButtonDisplayStyle;
            this.EditorWithComboCopy.HasMRUList = this.EditorWithCombo.HasMRUList;
            this.EditorWithComboCopy.MaxMRUItems = this.EditorWithCombo.MaxMRUItems;
        }



        #endregion // IProvidesEmbeddableEditor

        #region Constructor

        /// <summary>
        /// Create a new instance of UltraComboEditor
        /// </summary>
        public UltraComboEditor() : base()
        {
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraComboEditor), this) as Infragistics.Shared.UltraLicense;
            }
            catch (FileNotFoundException)
            {
            }
            this.SetStyle( ControlStyles.Selectable, true );

            this.DropDownListWidth = this.DefaultDropDownListWidth;
            this.MaxDropDownItems  = this.DefaultMaxDropDownItems;
            this.DropDownListAlignment     = defaultDropDownListAlignment;
            this.maxMRUItems       = this.DefaultMaxMRUItems;
            this.hasMRUList        = this.DefaultHasMRUList;

            this.dropdownStyle = this.DefaultDropDownStyle;

			this.mainElement = new UltraComboEditorUIElement(this);

            this.EditorWithCombo.SelectionChangeCommitted += this.SelectionChangeCommittedEventHandler;
            this.EditorWithCombo.SelectionChanged += this.SelectionChangedEventHandler;
			this.EditorWithCombo.BeforeDropDown += this.BeforeDropDownEventHandler;
			this.EditorWithCombo.AfterCloseUp += this.AfterCloseUpEventHandler;
			this.EditorWithCombo.AfterDropDown += this.AfterDropDownEventHandler;
        }
        #endregion Constructor

        #region BeforeDropDownResizeStart

        /// <summary>
        /// Occurs before the drop-down area of the editor is resized.
        /// </summary>
        public event EventHandler BeforeDropDownResizeStart
        {
            [MethodImpl(MethodImplOptions.Synchronized)]  // multi-thread safe event accessors
            add { this.beforeDropDownResizeStart += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]  // multi-thread safe event accessors
            remove { this.beforeDropDownResizeStart -= value; }
        }


        private System.EventHandler BeforeDropDownResizeHandler
        {
            get
            {
                if (this.beforeDropDownResizeHandler == null)
                    this.beforeDropDownResizeHandler = new System.EventHandler(this.OnBeforeDropDownResizeBegin);
                return beforeDropDownResizeHandler;
            }
        }

        private void OnBeforeDropDownResizeBegin(object sender, System.EventArgs e)
        {
            this.OnBeforeDropDownResizeStart(EventArgs.Empty);
        }

        /// <summary>
        /// Occurs before the drop-down area of the editor is resized.
        /// </summary>
        protected virtual void OnBeforeDropDownResizeStart(System.EventArgs e)
        {
            if (this.beforeDropDownResizeStart != null)
                this.beforeDropDownResizeStart(this, e);
        }
        #endregion BeforeDropDownResizeStart

        #region AfterDropDownResize

        /// <summary>
        /// Occurs after the drop-down area of the editor is resized.
        /// </summary>
        public event EventHandler AfterDropDownResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]  // multi-thread safe event accessors
            add { this.afterDropDownResizeComplete += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]  // multi-thread safe event accessors
            remove { this.afterDropDownResizeComplete -= value; }
        }


        private System.EventHandler AfterDropDownResizeHandler
        {
            get
            {
                if (this.afterDropDownResizeHandler == null)
                    this.afterDropDownResizeHandler = new System.EventHandler(this.OnAfterDropDownResizeComplete);
                return afterDropDownResizeHandler;
            }
        }

        private void OnAfterDropDownResizeComplete(object sender, System.EventArgs e)
        {
            this.OnAfterDropDownResize(EventArgs.Empty);
        }

        /// <summary>
        /// Occurs after the drop-down area of the editor is resized.
        /// </summary>
        protected virtual void OnAfterDropDownResize(System.EventArgs e)
        {
            if (this.afterDropDownResizeComplete != null)
                this.afterDropDownResizeComplete(this, e);
        }
        #endregion AfterDropDownResize

        #region Properties

        #region Public

		#region DropDownResizeHandleStyle

		/// <summary>
		/// Returns or sets the style of the resize handle of the drop-down list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(DropDownResizeHandleStyle.Default)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public virtual DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get
			{
				if ( this.valueList == null )
					return DropDownResizeHandleStyle.Default;

				return this.ValueList.DropDownResizeHandleStyle;
			}
			set
			{
				this.ValueList.DropDownResizeHandleStyle = value;
			}
		}

		#endregion // DropDownResizeHandleStyle

		#region Data


		/// <summary>
		/// Binds the value list to the specified data source and member. 
		/// </summary>
		public void DataBind()
		{
			VerifySupportsDataBinding();
				
			if ( this.ShouldSerializeDataSource() == false )
				throw new InvalidOperationException( SR.GetString("LE_UltraComboEditor_M_DataBind_NotBound") );

			this.BindableValueList.RefreshDataItems();

			if ( null != this.UIElement )
			{
				this.UIElement.DirtyChildElements( true );
				this.UIElement.VerifyChildElements( true );
			}
		}

		///	<summary>
		///	Gets or sets the data source for this combobox.
		///	</summary>
		///	<remarks>
		///		<p class="body">The object can be an IList, IListSource, IDataSource, or IBindableEntity.<p/>
		///	</remarks>
        [LocalizedDescription("LD_UltraComboEditor_P_DataSource")]
        [LocalizedCategory("LC_Data")]
        [RefreshProperties(RefreshProperties.All)]
		[AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get
			{
				if ( this.BindableValueList != null )
					return this.BindableValueList.DataSource;

				return null;
			}
			set
			{
                // If there is no value list and the value is null don't bother creating the value list
                //
                if (this.valueList == null && null == value)
                    return;

                if (this.DataSource == value)
                    return;

				this.VerifySupportsDataBinding();
				
				// Hook dispose of the data source component
				//
				IComponent component = this.BindableValueList.DataSource as IComponent;
				
				if ( component != null )
					component.Disposed -= new EventHandler(this.disposableDataSource_Disposed);

				this.HookDataSourceEvents(false);
				this.currencyManager = null;

				// set the new datasource
				//
				this.BindableValueList.DataSource = value;

				component = this.BindableValueList.DataSource as IComponent;
				
				if ( component != null )
					component.Disposed += new EventHandler(this.disposableDataSource_Disposed);

				this.HookDataSourceEvents(true);

                this.NotifyPropChange( PropertyID.DataSource );
			}
		}

        /// <summary>
        /// Determines if the data source should be serialized
        /// </summary>
        /// <returns>True if it should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDataSource()
        {
            return this.valueList != null && this.DataSource != null;
        }


        /// <summary>
        /// Resets the data source.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataSource()
        {

            if (this.valueList != null)
                this.DataSource = null;
        }

        ///	<summary>
        ///	Specifies a list or property within the specified data source to use as the source of display values for this editor. 
        ///	</summary>
        ///	<remarks>
        ///		<p class="body">If this property isn't set, this editor will obtain display values from the data source specified by the DataSource property.</p>
        ///	</remarks>
        ///	<seealso cref="DataSource"/>
        ///	<seealso cref="ValueMember"/>
        [LocalizedDescription("LD_UltraComboEditor_P_DataMember")]
        [LocalizedCategory("LC_Data")]
        [RefreshProperties(RefreshProperties.All)]
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		public string DataMember
		{
			get
			{
				if ( this.BindableValueList != null )
					return this.BindableValueList.DataMember;

				return null;
			}
			set
			{
                // If there is no value list and the value is null don't bother creating the value list
                //
                if (this.valueList == null && null == value)
                    return;

                if (this.DataMember == value)
                    return;

				this.VerifySupportsDataBinding();

				this.BindableValueList.DataMember = value;

                this.NotifyPropChange( PropertyID.DataMember );
			}
		}

        /// <summary>
        /// Determines if the data member should be serialized
        /// </summary>
        /// <returns>True if it should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDataMember()
        {
            return this.valueList != null && this.DataMember != null && this.DataMember.Length > 0;
        }


        /// <summary>
        /// Resets the data member.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataMember()
        {
            if (this.valueList != null)
                this.DataMember = null;
        }

        ///	<summary>
        ///	Specifies a field within the specified data source to be used as the display text of the items.
        ///	</summary>
        ///	<remarks>
        ///		<p class="body">The DisplayMember is usually the field that makes sense to a user, because it contains a descriptive name. In contrast, the ValueMember is usually the field in the data source corresponding to the primary key of the data source.</p>
        ///	</remarks>
        ///	<seealso cref="DataSource"/>
        ///	<seealso cref="DataMember"/>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_UltraComboEditor_P_DisplayMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue(null)]
		public string DisplayMember
		{
			get
			{
				if ( this.BindableValueList != null )
					return this.BindableValueList.DisplayMember;

				return null;
			}
			set
			{
				if ( this.valueList == null && value == null )
					return;

				string v = (value == null) ? null : DataBindingUtils.StripMember(value);

				if ( this.DisplayMember == v )
					return;

				this.VerifySupportsDataBinding();

				this.BindableValueList.DisplayMember = v;

				this.NotifyPropChange( PropertyID.DisplayMember );
			}
		}

		///	<summary>
		///	Binds this editor to the data source.
		///	</summary>
		///	<remarks>
		///		<p class="body">When you bind the editor to a data source and a DataMember using this method, you are implicitly setting the DataSource and DataMember properties for the editor. The SetDataBinding method can be used to bind to simple data sources (such as arrays) or complex data sources (such as DataSets).</p>
		///	</remarks>
		///	<seealso cref="DataSource"/>
        ///	<seealso cref="DataMember"/>
		///	<seealso cref="DisplayMember"/>
		///	<seealso cref="ValueMember"/>
		public void SetDataBinding(object dataSource, string dataMember)
		{
			this.VerifySupportsDataBinding();

			this.DataSource = dataSource;
			this.DataMember = dataMember;
		}

        ///	<summary>
        ///	Specifies a field within the specified datasource to be used as a value for this editor.
        ///	</summary>
        ///	<seealso cref="DataSource"/>
        ///	<seealso cref="DataMember"/>
        ///	<seealso cref="DisplayMember"/>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[DefaultValue(null)]
        [LocalizedDescription("LD_UltraComboEditor_P_ValueMember")]
        [LocalizedCategory("LC_Data")]
		public string ValueMember
		{
			get
			{
				if ( this.BindableValueList != null )
					return this.BindableValueList.ValueMember;

				return null;
			}
			set 
			{
				if ( this.valueList == null && value == null )
					return;

				string v = (value == null) ? null : DataBindingUtils.StripMember(value);

				if ( this.ValueMember == v )
					return;
		
				this.VerifySupportsDataBinding();

				this.BindableValueList.ValueMember = v;

                this.NotifyPropChange( PropertyID.ValueMember );
			}
		}

		///	<summary>
		///	Returns the object as a BindableValueList
		///	</summary>
		private BindableValueList BindableValueList
		{
			get
			{
				return this.ValueList as BindableValueList; 
			}
		}

		private void OnBindableValueListInitializeDataItem(object sender, InitializeDataItemEventArgs e)
		{
			this.FireInitializeDataItem(e);
		}

		private void VerifySupportsDataBinding()
		{
			if ( !(this.ValueList is BindableValueList) )
				throw new NotSupportedException( SR.GetString("LE_BindingNotSupported"));
		}

		#endregion	//Data

		#region Items

		///	<summary>
		///	Gets a value of type <see cref="ValueListItemsCollection"/>
		///	</summary>
		[LocalizedCategory("LC_Data")]
        [Editor("Infragistics.Win.UltraWinEditors.ItemsUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor) )]
        [LocalizedDescription("LD_UltraComboEditor_P_Items")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual ValueListItemsCollection Items
		{
			get { return this.ValueList.ValueListItems; }
		}

		#endregion // Items

        #region LimitToList

	    /// <summary>
	    /// Returns or sets a value indicating if the editor only allows values that are in the list to be entered.
	    /// </summary>
        [LocalizedDescription("LD_UltraComboEditor_P_LimitToList")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
		public bool LimitToList
		{
			get
			{
				return this.limitToList;
			}
			set
			{
				if ( value != this.limitToList )
				{
					this.limitToList = value;

                    this.NotifyPropChange( PropertyID.LimitToList );
				}
			}
		}
        #endregion LimitToList
        
        #region MaxDropDownItems

		/// <summary>
		/// Returns or sets the maximum number of items that will be shown in a list when it is dropped down (visible).
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraComboEditor_P_MaxDropDownItems")]
		public int MaxDropDownItems
		{
			get
			{
				return this.ValueList.MaxDropDownItems;
			}
			set
			{
                if (this.ValueList.MaxDropDownItems != value)
                {
                    if ( value < 1 || value > 100 )
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_14"), value, SR.GetString("LE_V2_Exception_15"));

                    this.ValueList.MaxDropDownItems = value;

                    this.NotifyPropChange(PropertyID.MaxDropDownItems);
                }
            }
        }

		#endregion MaxDropDownItems

		#region DropDownButtonDisplayStyle
        /// <summary>
        /// Returns or sets the value specifying when the drop-down button is displayed on the control.
        /// </summary>
        [LocalizedDescription("LD_UltraComboEditor_P_ButtonDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public ButtonDisplayStyle DropDownButtonDisplayStyle
        {
            get { return this.dropdownButtonDisplayStyle; }
            set
            {
                if (!Enum.IsDefined(typeof(ButtonDisplayStyle), value))
                    throw new InvalidEnumArgumentException("DropDownButtonDisplayStyle", (int)value, typeof(ButtonDisplayStyle));

                // The editor decides whether the button is displayed, so pass the change on to it.
                if (value != this.EditorWithCombo.ButtonDisplayStyle)
                {
                    this.EditorWithCombo.ButtonDisplayStyle = value;
                    if (this.HasExternalEditor)
                        this.EditorWithComboCopy.ButtonDisplayStyle = value;                    
                }

                if (this.dropdownButtonDisplayStyle != value)
                {
                    this.dropdownButtonDisplayStyle = value;

                    this.SafeDirtyChildElements();

                    this.NotifyPropChange(PropertyID.DropDownButtonDisplayStyle);
                }
            }
        }

        #endregion DropDownButtonDisplayStyle


		#region ButtonStyle

		/// <summary>
		/// Returns or sets the style of the button.
		/// </summary>
        /// <remarks>
        /// <p class="body">The <b>ButtonStyle</b> property determines the UI appearance of the drop down button of the combobox.</p>
        /// </remarks>
        /// <seealso cref="UltraComboEditor.DropDownButtonAlignment"/>
        /// <seealso cref="UltraComboEditor.DropDownButtonDisplayStyle"/>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraComboEditor_P_ButtonStyle")]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set 
			{
				if ( this.buttonStyle != value )
				{
					if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new InvalidEnumArgumentException("ButtonStyle", (int)value, typeof(UIElementButtonStyle));

					this.buttonStyle = value;
						
					this.SafeDirtyChildElements();

                    this.NotifyPropChange( PropertyID.ButtonStyle );
				}
			}
		}

		#endregion ButtonStyle

		#region DropDownButtonAlignment
        /// <summary>
        /// Returns or sets the side of the control on which the drop-down button is displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraComboEditor_P_ButtonAlignment")]
        [LocalizedCategory("LC_Appearance")]
        public ButtonAlignment DropDownButtonAlignment
        {
            get { return dropdownButtonAlignment; }
            set
            {
                if (!Enum.IsDefined(typeof(ButtonAlignment), value))
                    throw new InvalidEnumArgumentException("DropDownButtonAlignment", (int)value, typeof(ButtonAlignment));

                // The editor decides where the button is displayed, so pass the change on to it.
                if (value != this.EditorWithCombo.ButtonAlignment)
                {
                    this.EditorWithCombo.ButtonAlignment = value;
                    if (this.HasExternalEditor)
                        this.EditorWithComboCopy.ButtonAlignment = value;
                }

                if (dropdownButtonAlignment != value)
                {
                    this.dropdownButtonAlignment = value;

                    this.SafeDirtyChildElements();

                    this.NotifyPropChange(PropertyID.ButtonAlignment);
                }
            }
        }
        #endregion DropDownButtonAlignment

        #region DropDownListAlignment

        /// <summary>
        /// Returns or sets the alignment of the drop-down list relative to the control.
        /// </summary>
        [LocalizedDescription("LD_UltraComboEditor_P_DropDownListAlignment")]
        [LocalizedCategory("LC_Appearance")]
        public DropDownListAlignment DropDownListAlignment
        {
            get { return this.ValueList.DropDownListAlignment; }
            set
            {
                if (this.ValueList.DropDownListAlignment != value)
                {
                    if (!Enum.IsDefined(typeof(DropDownListAlignment), value))
                        throw new InvalidEnumArgumentException("DropDownListAlignment", (int)value, typeof(DropDownListAlignment));

                    this.ValueList.DropDownListAlignment = value;

                    // If the list is currently dropped down close it up
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp();

                    this.NotifyPropChange(PropertyID.DropDownListAlignment);
                }
            }
        }
        #endregion DropDownListAlignment

        #region DropDownListWidth
        /// <summary>
        /// Returns or sets the width of the drop-down portion.
        /// </summary>
        /// <remarks>
        /// <p class="body"> The DropDownListWidth sets the width of the drop-down list in pixels. The default value of the DropDownListWidth  property is zero.</p> 
		/// </remarks>
        [LocalizedDescription("LD_UltraComboEditor_P_DropDownListWidth")]
        [LocalizedCategory("LC_Behavior")]
        public int DropDownListWidth
        {
            get { return this.ValueList.DropDownListWidth; }
            set
            {
                if (this.ValueList.DropDownListWidth != value)
                {
                    if (value < -1)
                        throw new ArgumentException(SR.GetString("LE_V2_Exception_2"));

                    this.ValueList.DropDownListWidth = value;

                    // If the list is currently dropped down close it up
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp();

                    this.NotifyPropChange(PropertyID.DropDownListWidth);
                }
            }
        }
        #endregion DropDownListWidth

		#region DroppedDown

		/// <summary>
		/// Indicates whether the drop-down portion is visible.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool DroppedDown
		{
			get 
			{ 
				return this.EditorWithCombo.IsDroppedDown;
			}
			set
			{
				if (DroppedDown != value)
				{
					if ( value )
						this.DropDown();
					else
						this.CloseUp();

                    this.NotifyPropChange(PropertyID.DroppedDown);
				}
			}
		}
		#endregion	//DroppedDown

		#region Sorted

		/// <summary>
		/// Returns or sets the sort style for the list portion of the combo.
		/// </summary>
        [LocalizedDescription("LD_UltraComboEditor_P_SortStyle")]
        [LocalizedCategory("LC_Behavior")]
        public virtual ValueListSortStyle SortStyle
		{
			get 
			{ 
				return this.ValueList.SortStyle;
			}
			set
			{
				if (this.ValueList.SortStyle != value)
				{
                    if (!Enum.IsDefined(typeof(ValueListSortStyle), value))
						throw new InvalidEnumArgumentException("SortStyle", (int)value, typeof(ValueListSortStyle));

                    // close the dropdown if its active.
                    if (this.EditorWithCombo.IsDroppedDown)
                        this.EditorWithCombo.CloseUp();
                    
					this.ValueList.SortStyle = value;

					// reset the cached index upon switching sort types
					//
					this.cachedSelectedIndex = this.ValueList.SelectedIndex;
					
                    this.NotifyPropChange(PropertyID.SortStyle);
				}
			}
		}
		#endregion	//Sorted		

		#region DropDownStyle

		/// <summary>
		/// Returns or sets a value specifying the style of the ComboEditor.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownStyle")]
        [LocalizedCategory("LC_Behavior")]
        public virtual DropDownStyle DropDownStyle
		{
			get { return this.dropdownStyle; }
			set	
			{ 
				if ( this.dropdownStyle != value )
				{
					if (!Enum.IsDefined(typeof(DropDownStyle), value))
						throw new InvalidEnumArgumentException("DropDownStyle", (int)value, typeof(DropDownStyle));

					this.dropdownStyle = value;

					// exit editing so it gets new ui
					//
					if (this.Editor.IsInEditMode)
						this.Editor.ExitEditMode(true, true);

					this.SafeDirtyChildElements();

                    this.NotifyPropChange(PropertyID.DropDownStyle);
				}
			}
		}
		#endregion //DropDownStyle

		#region HasMRUList

		/// <summary>
		/// Returns or sets a value indicating whether the editor supports a list of the most recently used items.
		/// </summary>
        /// <seealso cref="UltraComboEditor.MaxMRUItems"/>
        /// <seealso cref="UltraComboEditor.MRUList"/>
        [LocalizedDescription("LD_UltraComboEditor_P_HasMRUList")]
        [LocalizedCategory("LC_Behavior")]
        public virtual bool HasMRUList
		{
			get { return this.hasMRUList; }
			set 
			{
                if (value != this.EditorWithCombo.HasMRUList)
                {
                    this.EditorWithCombo.HasMRUList = value;
                    if (this.HasExternalEditor)
                        this.EditorWithComboCopy.HasMRUList = value;
                }

				if ( this.hasMRUList != value )
				{
					this.hasMRUList = value;

                    this.NotifyPropChange(PropertyID.HasMRUList);
				}
			}
		}
		#endregion //HasMRUList			

		#region MRUList
		/// <summary>
		/// Returns or sets the list that contains the most recently used items.
		/// </summary>
		[Editor( typeof( System.ComponentModel.Design.ArrayEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[TypeConverter(typeof(ArrayConverter))]
		[LocalizedDescription("LD_UltraComboEditor_P_MRUList")]
		[LocalizedCategory("LC_Data")]
		public virtual object[] MRUList
		{
			get { return this.mruList; }
			set 
			{
				if ( this.mruList != value )
				{
					this.mruList = value;

                    this.NotifyPropChange(PropertyID.MRUList);
				}
			}
		}
		#endregion //MRUList					

		#region MaxMRUItems

		/// <summary>
		/// Returns or sets the maximum number of items to be kept in the MRUList.
		/// </summary>
        /// <seealso cref="UltraComboEditor.MaxDropDownItems"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraComboEditor_P_MaxMRUItems")]
        public virtual int MaxMRUItems
		{
			get { return this.maxMRUItems; }
			set 
			{ 
                if (value != this.EditorWithCombo.MaxMRUItems)
                {
                    this.EditorWithCombo.MaxMRUItems = value;   
                    if (this.HasExternalEditor)
                        this.EditorWithComboCopy.MaxMRUItems = value;
                }

				if ( this.maxMRUItems != value )
				{
					this.maxMRUItems = value;

                    this.NotifyPropChange(PropertyID.MaxMRUItems);
				}
			}
		}
		#endregion //MaxMRUItems
	
		#region UIElement
		/// <summary>
		/// Returns the UI element associated with the control
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraComboEditorUIElement UIElement
		{
			get { return this.mainElement as UltraComboEditorUIElement; }
		}
		#endregion	//UIElement

		#region ValueList

		/// <summary>
		/// Returns or sets a reference to the ValueList to be used with this Control.
		/// </summary>
        /// <remarks>
        /// <p class="body">The ValueList cannot be replaced while it is bound to a data source.</p>
        /// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public virtual ValueList ValueList
		{
			get 
			{
				if ( this.valueList == null ||
					(this.valueList.Disposed && 
					 !this.IsDisposed &&
					 (this.Disposing == false) ) )
				{
					BindableValueList bindableValueList = new BindableValueList();

					bindableValueList.BindingContextControl = (Control)this;

					bindableValueList.InitializeDataItem += new InitializeDataItemHandler(this.OnBindableValueListInitializeDataItem);

					this.valueList = bindableValueList;
					
					this.valueList.InitAppearances( this.Appearances );

					this.shouldDisposeValueList = true;

					this.valueList.ListChanged += new ValueListChangedEventHandler(this.ValueList_ListChanged);

					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.valueList.BeforeDropDownResizeStart += this.BeforeDropDownResizeHandler;
					this.valueList.AfterDropDownResize += this.AfterDropDownResizeHandler;
				}

				this.valueList.MRUListProvider = this.EditorWithCombo;

				this.ApplyCheckedListSettings(this.valueList);

				return this.valueList;
			}
			set 
			{ 
				// check for same list
				//
				if ( this.valueList == value )
					return;

                // Prevent the value list from being replaced while it is bound
                if (this.valueList != null && this.valueList.IsBound)
                    throw new InvalidOperationException( SR.GetString("LE_UltraComboEditor_SetValueListWhenBound") );

				object oldValue = this.Value;

				this.DisposeValueList();					

				this.valueList = value;

				this.Value = oldValue;

				if ( this.valueList != null )
				{
					this.valueList.ListChanged += new ValueListChangedEventHandler(this.ValueList_ListChanged);

					this.valueList.InitAppearances( this.Appearances );

					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.valueList.BeforeDropDownResizeStart += this.BeforeDropDownResizeHandler;
					this.valueList.AfterDropDownResize += this.AfterDropDownResizeHandler;

				}

                this.NotifyPropChange(PropertyID.ValueList);
			}
		}
		#endregion //ValueList


		#endregion //Public

        #region Protected

        #region DefaultSize

        /// <summary>
        /// Returns the default size of the control.
        /// </summary>
        [Browsable(false)]
        protected override System.Drawing.Size DefaultSize
        {
            get { return new Size(EditorWithTextDropDownControlBase.defaultDropDownBasedControlWidth, EditorWithTextDropDownControlBase.defaultDropDownBasedControlHeight); }
        }
        #endregion DefaultSize

        /// <summary>
        /// Returns the default drop down list width.
        /// </summary>
        protected internal virtual int DefaultDropDownListWidth { get { return 0; } }

        /// <summary>
        /// Returns the default HasMRUList value.
        /// </summary>
        protected internal virtual bool DefaultHasMRUList { get { return false; } }

        /// <summary>
        /// Returns the default MaxMRUItem
        /// </summary>
        protected internal virtual int DefaultMaxMRUItems { get { return 5; } }

        /// <summary>
        /// Returns the default max drop down items
        /// </summary>
        protected internal virtual int DefaultMaxDropDownItems { get { return 8; } }

        /// <summary>
        /// Returns the default drop down style
        /// </summary>
        protected internal virtual DropDownStyle DefaultDropDownStyle { get { return DropDownStyle.DropDown; } }

		#endregion //Protected

        #region Hidden

        /// <summary>
        /// Used to display an About box for the UltraComboEditor control.
        /// </summary>
        [DesignOnly(true)]
		[LocalizedDescription("LD_UltraComboEditor_P_About")]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Design")]
		public object About
		{
			get { return null; }
		}

        /// <summary>
        /// Returns the underlying license object, can be null.
        /// </summary>
        Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
        {
            get { return license; }
        }


        #endregion //Hidden

        #region ButtonAppearance

        /// <summary>
		/// Used to get/set the appearance object of the drop-down button
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditor_P_ButtonAppearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonAppearance
		{
			get
			{ 
				if ( this.buttonAppearance == null )
				{
					this.buttonAppearance = new AppearanceHolder();

					this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.buttonAppearance.Appearance;
			}

			set
			{
				if ( this.buttonAppearance == null ||
					 !this.buttonAppearance.HasAppearance ||
					 value != this.buttonAppearance.Appearance )
				{
					if ( this.buttonAppearance == null )
					{
						this.buttonAppearance = new AppearanceHolder();
						this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearance.Appearance = value;

					// make sure we redraw
					//
					this.mainElement.Invalidate();

                    this.NotifyPropChange(PropertyID.ButtonAppearance);
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating if the ButtonAppearance has been set. If this 
		/// method returns false then the properties off the ButtonAppearance object 
		/// are being inherited from another source.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonAppearance
		{
			get
			{
				return this.buttonAppearance != null;
			}
		}

		/// <summary>
		/// Determines if the editor ButtonAppearance should be serialized
		/// </summary>
		/// <returns>True if it should be serialized</returns>
		protected bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the editor ButtonAppearance
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonAppearance()
		{
			if(this.HasButtonAppearance)
			{
				this.buttonAppearance.Reset();

				// make sure we redraw
				//
				this.SafeDirtyChildElements();

                this.NotifyPropChange( PropertyID.ButtonAppearance );
			}
		}


		#endregion // ButtonAppearance

        #region ItemAppearance

        /// <summary>
		/// Used to get/set the appearance object associated with the value list items
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditor_P_ItemAppearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ItemAppearance
		{
			get { return this.ValueList.Appearance; }
			set
			{
				if ( value != this.ValueList.Appearance )
				{
					this.ValueList.Appearance = value;

                    this.NotifyPropChange(PropertyID.ItemAppearance);
				}
			}
		}

		/// <summary>
		/// Resets the ItemAppearance to its non-allocated state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemAppearance()
		{
			if ( this.HasItemAppearance )
			{
				this.ValueList.ResetAppearance();
                this.NotifyPropChange( PropertyID.ItemAppearance );
			}
		}



        /// <summary>
        /// Resets the Item collection
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual void ResetItems()
        {
            this.Items.Clear();
        }


        /// <summary>
		/// Returns a boolean indicating if the ItemAppearance has been set. If this 
		/// method returns false then the properties off the ItemAppearance object 
		/// are being inherited from another source.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasItemAppearance
		{
			get
			{
				return this.ItemAppearance != null;
			}
		}

		/// <summary>
		/// Determines if the editor ItemAppearance should be serialized
		/// </summary>
		/// <returns>True if it should be serialized</returns>
		protected bool ShouldSerializeItemAppearance()
		{
			return this.HasItemAppearance && this.ItemAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Used to resolve the property values for the ItemAppearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData object that should be resolved</param>
		/// <param name="requestedProps">The AppearancePropFlags enum that specifies the properties that should be resolved</param>
		public void ResolveItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            if ( this.ValueList.HasAppearance )
			    this.ValueList.Appearance.MergeData(ref appearance, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
				appearance.BackColorDisabled = SystemColors.Window;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}


			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}


			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			ResolveRemainingFontSettings(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Used to resolve the property values for the ButtonAppearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData object that should be resolved</param>
		/// <param name="requestedProps">The AppearancePropFlags enum that specifies the properties that should be resolved</param>
		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData( ref appearance, ref requestedProps );

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
				appearance.BackColorDisabled = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}


			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			ResolveRemainingFontSettings(ref appearance, ref requestedProps);
		}

        internal bool ResolveSelectedTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MergeAppearance(ref appearance, ref requestedProps);

            if (!this.Focused ||
				this.DropDownStyle == DropDownStyle.DropDown           || 
                this.EditorWithCombo.IsDroppedDown                     ||
                this.DisplayStyleResolved == EmbeddableElementDisplayStyle.WindowsVista)
                return false;

			appearance.BackColor = SystemColors.Highlight;
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor;

			appearance.ForeColor = SystemColors.HighlightText;
			requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;

			return true;
        }


		#endregion //ItemAppearance		
        
		#region OnSubObjectPropChanged

        /// <summary>
        /// Called when a sub object property on this object has changed
        /// </summary>
        /// <param name="propChangeInfo">Describes the change that occured</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            if (this.Created)
            {
				// if the font has been changed resize the control
				//
                if (propChangeInfo.FindPropId(AppearancePropIds.FontData) != null ||
                    propChangeInfo.FindPropId(AppearancePropIds.FontData_FontSize) != null )
                {
                    this.AutoSizeControl();
                }

                this.SafeDirtyChildElements();
				
				if ( (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.FontData ||
					 (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.FontData_FontSize )
				{
					this.AutoSizeControl();
				}

                if (propChangeInfo.Source == this.ValueList)
                {
                    if (propChangeInfo.Trigger != null &&
                        propChangeInfo.Trigger.PropId is AppearancePropIds)
                        this.NotifyPropChange(PropertyID.ItemAppearance, propChangeInfo.Trigger);
                    else
                        this.NotifyPropChange(PropertyID.ValueList, propChangeInfo.Trigger);
                }

                if (propChangeInfo.PropId is AppearancePropIds)
                {
					if (propChangeInfo.Source == this.Appearance)
                        this.NotifyPropChange(PropertyID.Appearance, propChangeInfo);
                    else if (propChangeInfo.Source == this.ButtonAppearance)
                        this.NotifyPropChange(PropertyID.ButtonAppearance, propChangeInfo);
                    else if (propChangeInfo.Source == this.NullTextAppearance)
                        this.NotifyPropChange(PropertyID.NullTextAppearance, propChangeInfo);
                }

                if (this.HasAppearance && this.controlAppearance.RootAppearance == propChangeInfo.Source)
                    this.SyncBackColor();

                if ( propChangeInfo.Source == this.checkedListSettings )
                {
                    if ( !this.DroppedDown && !this.IsDisposed && !this.Disposing )
                        this.UIElement.DirtyChildElements( true );
                    this.NotifyPropChange( PropertyID.CheckedListSettings, propChangeInfo );
                }
            }
        }

        #endregion //OnSubObjectPropChanged		

        #region Protected

        #region Event Dispatchers

		#region OnBeforeDropDown

		private void OnBeforeDropDown( object sender, System.ComponentModel.CancelEventArgs args )
		{
            // Don't show the dropdown list if the control doesn't have the focus
            //
            if (this.Focused == false)
            {
                args.Cancel = true;
                return;
            }

            this.OnBeforeDropDown( args );
		}

		/// <summary>
		/// Triggers the <see cref="BeforeDropDown"/> event.
		/// </summary>
		/// <param name="args">See <see cref="System.ComponentModel.CancelEventArgs"/> for event data.</param>
		protected virtual void OnBeforeDropDown( System.ComponentModel.CancelEventArgs args )
		{
			this.FireBeforeDropDown( args );
		}
		#endregion // OnBeforeDropDown

		#region OnAfterDropDown

		private void OnAfterDropDown( object sender, System.EventArgs args )
		{
            this.OnAfterDropDown( args );
		}
        
        /// <summary>
		/// Triggers the <see cref="AfterDropDown"/> event.
		/// </summary>
		/// <param name="args">See <see cref="System.EventArgs"/> for event data.</param>
		protected virtual void OnAfterDropDown( System.EventArgs args )
		{
			this.FireAfterDropDown( args );
		}

		#endregion // OnAfterDropDown

		#region OnAfterCloseUp

		private void OnAfterCloseUp( object sender, System.EventArgs args )
		{
            this.OnAfterCloseUp( args );
		}
        
        /// <summary>
		/// Triggers the <see cref="AfterCloseUp"/> event.
		/// </summary>
		/// <param name="args">See <see cref="System.EventArgs"/> for event data.</param>
		protected virtual void OnAfterCloseUp( System.EventArgs args )
		{
			this.FireAfterCloseUp( args );
		}

		#endregion // OnAfterCloseUp
		#endregion //Event Dispatchers	


        #region SelectionChangeCommittedEventHandler
        /// <summary>
        /// Returns the handler hooked to the SelectionChangeCommitted event of the editor.
        /// </summary>
		protected EventHandler SelectionChangeCommittedEventHandler
		{
			get
			{
				if ( this.selectionChangeCommittedEventHandler == null )
					this.selectionChangeCommittedEventHandler = new EventHandler(this.OnSelectionChangeCommitted);
				return selectionChangeCommittedEventHandler;
			}
		}

		private void OnSelectionChangeCommitted(object sender,  System.EventArgs args)
		{
			this.OnSelectionChangeCommitted(args);
		}

		/// <summary>
		/// Triggers the <see cref="SelectionChangeCommitted"/> event.
		/// </summary>
		/// <param name="args">See <see cref="EventArgs"/> for event data.</param>
		protected virtual void OnSelectionChangeCommitted( System.EventArgs args )
		{
			this.FireSelectionChangeCommitted( args );
		}
        #endregion SelectionChangeCommittedEventHandler

        #region SelectionChangedEventHandler
        /// <summary>
        /// Returns the handler hooked to the SelectionChanged event of the editor.
        /// </summary>
		protected EventHandler SelectionChangedEventHandler
		{
			get
			{
				if ( this.selectionChangedEventHandler == null )
					this.selectionChangedEventHandler = new EventHandler(this.OnSelectionChanged);
				return selectionChangedEventHandler;
			}
		}

		private void OnSelectionChanged(object sender,  System.EventArgs args)
		{
			this.OnSelectionChanged(args);
		}

		/// <summary>
		/// Triggers the <see cref="SelectionChanged"/> event.
		/// </summary>
		/// <param name="args">See <see cref="EventArgs"/> for event data.</param>
		protected virtual void OnSelectionChanged( System.EventArgs args )
		{
			this.cachedSelectedIndex = this.EditorWithCombo.SelectedIndex;

			// don't fire the SelectionChanged event while the selection is being restored on enter
			//
			if ( !this.suppressSelectionChanged )
				this.FireSelectionChanged( args );
		}

        #endregion // SelectionChangedEventHandler

        #region BeforeDropDownEventHandler
        /// <summary>
        /// Returns the handler hooked to the BeforeDropDown event of the editor.
        /// </summary>
		protected CancelEventHandler BeforeDropDownEventHandler
		{
			get
			{
				if ( this.beforeDropDownEventHandler == null )
					this.beforeDropDownEventHandler = new CancelEventHandler(this.OnBeforeDropDown);
				return this.beforeDropDownEventHandler;
			}
		}
        #endregion // BeforeDropDownEventHandler

        #region AfterDropDownEventHandler
        /// <summary>
        /// Returns the handler hooked to the AfterDropDown event of the editor.
        /// </summary>
		protected EventHandler AfterDropDownEventHandler
		{
			get
			{
				if ( this.afterDropDownEventHandler == null )
					this.afterDropDownEventHandler = new EventHandler(this.OnAfterDropDown);
				return this.afterDropDownEventHandler;
			}
		}
        #endregion // AfterDropDownEventHandler

        #region AfterCloseUpEventHandler
        /// <summary>
        /// Returns the handler hooked to the AfterCloseUp event of the editor.
        /// </summary>
		protected EventHandler AfterCloseUpEventHandler
		{
			get
			{
				if ( this.afterCloseUpEventHandler == null )
					this.afterCloseUpEventHandler = new EventHandler(this.OnAfterCloseUp);
				return this.afterCloseUpEventHandler;
			}
		}
        #endregion // AfterCloseUpEventHandler
        

        /// <summary>
        /// Invokes the <see cref="ItemNotInList"/> event delegate.
        /// </summary>
        /// <param name="e">ValidationErrorEventArgs that contains the event data.</param>
        protected internal virtual void FireItemNotInList(ValidationErrorEventArgs e)
        {
			ItemNotInListEventHandler eventDelegate = (ItemNotInListEventHandler)this.Events[EVENT_ITEMNOTINLIST];
			if ( eventDelegate != null )
				eventDelegate(this, e);
        }


		#region FireSelectionChangeCommitted

		/// <summary>
		/// Invokes the <see cref="SelectionChangeCommitted"/> event delegate.
		/// </summary>
		/// <param name="e">System.EventArgs that contains the event data.</param>
		protected internal virtual void FireSelectionChangeCommitted(System.EventArgs e)
		{
			EventHandler eventDelegate = (EventHandler)this.Events[EVENT_SELECTIONCHANGECOMMITTED];
			if ( eventDelegate != null )
				eventDelegate(this, e);
		}
		#endregion //FireSelectionChangeCommitted

		#region FireSelectionChanged

		/// <summary>
		/// Invokes the <see cref="SelectionChanged"/> event delegate.
		/// </summary>
		/// <param name="e">System.EventArgs that contains the event data.</param>
		protected internal virtual void FireSelectionChanged(System.EventArgs e)
		{
			EventHandler eventDelegate = (EventHandler)this.Events[EVENT_SELECTIONCHANGED];
			if ( eventDelegate != null )
				eventDelegate(this, e);

		}
		#endregion //FireSelectionChanged

		#region FireInitializeDataItem
		/// <summary>
		/// Fires the <see cref="InitializeDataItem"/> event.
		/// </summary>
		/// <param name="e">An InitializeDataItemEventArgs object</param>
		protected internal virtual void FireInitializeDataItem( InitializeDataItemEventArgs e )
		{
			InitializeDataItemHandler eventDelegate = 
				(InitializeDataItemHandler)this.Events[EVENT_INITIALIZEDATAITEM];

			if ( eventDelegate != null )
				eventDelegate(this, e);
		}
		#endregion FireInitializeDataItem



        #region OnValidating

        /// <summary>
        /// Called when the control needs to generate a Validating event.
        /// </summary>
        /// <param name="e">A CancelEventArgs that contains the event data.</param>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
			if ( !this.IsItemInList() )
			{
				ValidationErrorEventArgs args = new ValidationErrorEventArgs(this.lastValidValue, this.Text);

                args.Beep = false;
                
				if (this.LimitToList)
				    args.RetainFocus = true;
				else
					args.RetainFocus = false;

				this.FireItemNotInList(args);

				if ( args.Beep )
					Microsoft.VisualBasic.Interaction.Beep();

				if ( args.RetainFocus )
				{
					e.Cancel = true;
				}
			}
			
			//Check the cancel flag of the CancelEventArgs
			if ( !e.Cancel )
				base.OnValidating( e );
			else
				this.OnValidatingHelper(e, false);
       }


        #endregion //OnValidating

		#region OnValueChanged

        /// <summary>
        /// Called when the value of the control has changed
        /// </summary>
        /// <param name="args">OnValueChanged EventArgs</param>
		protected override void OnValueChanged(System.EventArgs args)
		{
            if ( this.IsValueProvidedByCheckedItems )
            {
                string oldText = this.GetText();
                string checkedItemsText = this.Editor.CurrentEditText;
                bool textChanged = !string.Equals(oldText, checkedItemsText);

                this.FireValueChanged(System.EventArgs.Empty);

                if ( textChanged )
                {
                    this.SetText(checkedItemsText);
                    this.CheckedListSettings.SetControlTextHelper(checkedItemsText, false);
                    this.OnTextChanged(System.EventArgs.Empty);
                }
                return;
            }

            // While the filtered drop down is processing a text change, only take over the edit text.
            EditorWithCombo editorWC = this.EditorWithCombo;
            EditorWithCombo embeddableEditorWC = (null != editorWC && editorWC.IsInEditMode) ? editorWC : null;
            EditorWithCombo.AutoCompleteInfo autoCompleteInfo = null != embeddableEditorWC ? embeddableEditorWC.AutoCompleteModeInfo : null;

            if (null != autoCompleteInfo && autoCompleteInfo.IsFilteredDropDownVisible && autoCompleteInfo.IsProcessingTextChanged)
            {
                this.SetText(embeddableEditorWC.CurrentEditText);
                this.FireValueChanged(System.EventArgs.Empty);
                return;
            }


            string currentText = this.GetText();

			int lastSelectedIndex = this.cachedSelectedIndex;

			// reset cached index 
			//
			if (this.cachedSelectedIndex != this.EditorWithCombo.SelectedIndex)
				this.cachedSelectedIndex = this.EditorWithCombo.SelectedIndex;

            object comboEditorValue = 
                this.EditorWithCombo.IsValid ? 
                this.EditorWithCombo.GetDataFilteredDestinationValue( this.EditorWithCombo.Value, ConversionDirection.OwnerToEditor, this.Owner, this ) : 
                null;

            if (this.DropDownStyle == DropDownStyle.DropDownList)
			{
                if (comboEditorValue == null)
                {
                    this.cachedSelectedIndex = -1;
                }
                else
                {
                    IValueList valueList = this.ValueList;

                    // find the index of the selected item
                    valueList.GetText( comboEditorValue, ref this.cachedSelectedIndex );
                }
			}
            
			this.SynchronizeText( comboEditorValue );

			this.SynchWithCurrencyManagerHelper();

            if ( this.HasSelectedItemDataValueChanged(lastSelectedIndex) )
            {
                this.Modified = true;
                this.FireValueChanged(args);
            }
            else if ( this.DropDownStyle == DropDownStyle.DropDown && currentText != this.GetText() )
            {
                // If the text doesn't match any items in the list, still fire the value changed event.
                //
                this.Modified = true;
                this.FireValueChanged(args);
            }

			if ( currentText != this.GetText() )
			{
				this.Modified = true;
				this.OnTextChanged(new EventArgs());
			}
		}

        #endregion //OnValueChanged		

		#region ValueList_ListChanged
		private void ValueList_ListChanged(object sender, ValueListChangedEventArgs e)
		{
			try
			{
				IValueList valueList = this.ValueList as IValueList;

				if ( valueList != null )
				{
					// Get the current text for the combo editor and the text of the item 
					// at the selected index. If they are not the same then make sure 
					// we update the selected index if our current text maps to one.
					// 
					string currentText = this.GetText();

					string itemText = (0 <= this.cachedSelectedIndex &&
										this.cachedSelectedIndex < this.Items.Count) ? valueList.GetText(this.cachedSelectedIndex) : String.Empty;

					if ( currentText != itemText )
					{
						int index = -1;
						valueList.GetValue( currentText, ref index );
						this.cachedSelectedIndex = index;
					}
				}
			}
			finally
			{
				this.SafeDirtyChildElements();
			}
		}

		#endregion // ValueList_ListChanged


		#region BeforeExitEditMode
        /// <summary>
		/// Called before ExitEditMode is called or OriginalValue is about to be
		/// set from within ExitEditMode.
		/// </summary>
		/// <param name="args">Event arguments</param>
		protected override void OnBeforeExitEditMode( BeforeExitEditModeEventArgs args )
		{
            base.OnBeforeExitEditMode(args);

			if ( args.Cancel )
				return;

			if ( !args.Cancel )
			    this.mruList = this.EditorWithCombo.MRUList;
		}
		#endregion BeforeExitEditMode

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called after edit mode is entered
		/// </summary>
		protected override void OnAfterEnterEditMode( System.EventArgs args )
		{
			// sync mru list position properties
            if (this.MaxMRUItems != this.EditorWithCombo.MaxMRUItems)
            {
                this.EditorWithCombo.MaxMRUItems = this.MaxMRUItems;
                if (this.HasExternalEditor)
                    this.EditorWithComboCopy.MaxMRUItems = this.MaxMRUItems;
            }

            if (this.HasMRUList != this.EditorWithCombo.HasMRUList)
            {
                this.EditorWithCombo.HasMRUList = this.HasMRUList;
                if (this.HasExternalEditor)
                    this.EditorWithComboCopy.HasMRUList = this.HasMRUList;
            }
            
			if ( this.DropDownButtonAlignment != this.EditorWithCombo.ButtonAlignment )
            {
				this.EditorWithCombo.ButtonAlignment = this.DropDownButtonAlignment;
                if (this.HasExternalEditor)
                    this.EditorWithComboCopy.ButtonAlignment = this.DropDownButtonAlignment;
                
            }

            // Also sync the ButtonDisplayStyle.
            //
            if ( this.DropDownButtonDisplayStyle != this.EditorWithCombo.ButtonDisplayStyle )
            {
                this.EditorWithCombo.ButtonDisplayStyle = this.DropDownButtonDisplayStyle;
                if (this.HasExternalEditor)
                    this.EditorWithComboCopy.ButtonDisplayStyle = this.DropDownButtonDisplayStyle;
            }

			// set the mru list for this edit session
			//
			this.EditorWithCombo.MRUList = mruList;

			if ( this.AlwaysInEditMode )
			{
                bool wasDontEnterEditModeOnFocus = this.dontEnterEditModeOnFocus;

                this.dontEnterEditModeOnFocus = true;
                this.ControlEditor.TextBox.HideSelection = false;

                this.dontEnterEditModeOnFocus = wasDontEnterEditModeOnFocus;
			}

			if ( DropDownStyle.DropDown == this.DropDownStyle )
			{
				// Give the underlying text box the accessible name of the control.
				// 
				this.ControlEditor.TextBox.AccessibleName = this.AccessibilityObject.Name;
			}

            this.Update();

			this.FireAfterEnterEditMode(args);

			if ( hasNeverEnteredEditModeBefore )
				hasNeverEnteredEditModeBefore = false;
		}
		#endregion //OnAfterEnterEditMode


        #region FireBeforeDropDown


        /// <summary>
        /// Raises the <see cref="BeforeDropDown"/> event.
		/// </summary>
		/// <param name="e"><see cref="System.ComponentModel.CancelEventArgs"/> that contains the event data</param>
		protected internal virtual void FireBeforeDropDown(CancelEventArgs e)
		{
			CancelEventHandler eventDelegate = 
				(CancelEventHandler)
				this.Events[EVENT_BEFOREDROPDOWN];

			if ( eventDelegate != null )
				eventDelegate(this, e);
		}
		#endregion //FireBeforeDropDown	

		#region FireAfterDropDown

        /// <summary>
        /// Raises the <see cref="AfterDropDown"/> event.
		/// </summary>
		/// <param name="e"><see cref="System.EventArgs"/> that contains the event data</param>
		protected internal virtual void FireAfterDropDown(System.EventArgs e)
		{
			EventHandler eventDelegate = 
					(EventHandler)this.Events[EVENT_AFTERDROPDOWN];

			if ( eventDelegate != null )
				eventDelegate(this, e);
		}
		#endregion //FireAfterDropDown	

		#region FireAfterCloseUp

        /// <summary>
        /// Raises the <see cref="AfterCloseUp"/> event.
		/// </summary>
		/// <param name="e"><see cref="System.EventArgs"/> that contains the event data</param>
		protected internal virtual void FireAfterCloseUp(System.EventArgs e)
		{
			EventHandler eventDelegate = 
				(EventHandler)this.Events[EVENT_AFTERCLOSEUP];

			if ( eventDelegate != null )
				eventDelegate(this, e);
		}
		#endregion //FireAfterCloseUp				

		#endregion // Protected

		#endregion // Properties

        #region Methods

        #region Protected

        /// <summary>
        /// Conditionally restores the previous selection and editing
        /// contexts based upon whether the last validation was
        /// cancelled.
        /// </summary>
        internal override void RestorePreviousSelection()
        {
            if (this.wasLastValidationCancelled)
            {
                base.RestorePreviousSelection();
                return;
            }

            if (this.ControlEditor.SupportsSelectableText && this.ControlEditor.IsInEditMode)
            {
                this.SelectAll();
            }
        }

        /// <summary>
        /// Called when the control is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            this.PropertyChanged += this.PropertyChangedHandler;

            this.AutoSizeControl();

            base.OnCreateControl();

            ((IValueList)this.ValueList).Activate((IValueListOwner)this.EditorWithCombo);

            this.ValueList.ListChanged += new ValueListChangedEventHandler(this.ValueList_ListChanged);
        }

        private void DisposeValueList()
        {
            if (this.valueList != null && !this.ValueList.Disposed)
            {
                this.ValueList.ListChanged -= new ValueListChangedEventHandler(this.ValueList_ListChanged);
                this.ValueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.valueList.BeforeDropDownResizeStart -= this.BeforeDropDownResizeHandler;
                this.valueList.AfterDropDownResize -= this.AfterDropDownResizeHandler;

                BindableValueList bindableValueList = this.BindableValueList;

                if (bindableValueList != null)
                    bindableValueList.InitializeDataItem -= new InitializeDataItemHandler(this.OnBindableValueListInitializeDataItem);
            }

            // Only dispose of a value list that we created ourselves
            if (this.valueList != null && this.shouldDisposeValueList)
            {
                this.valueList.Dispose();
                this.valueList = null;
                this.shouldDisposeValueList = false;
            }
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.HookDataSourceEvents(false);

                this.DisposeValueList();

                if (this.checkedListSettings != null)
                {
                    this.checkedListSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.checkedListSettings = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Determines whether the specified key is an input key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (this.DropDownStyle == DropDownStyle.DropDown)
            {
                if (keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift))
                    return true;
            }

            return this.EditorWithCombo.IsInputKey(keyData);
        }

        /// <summary>
        /// Enters edit mode when the control receives the focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            if (this.dontEnterEditModeOnFocus)
                return;

            if (!this.EditorWithCombo.IsInEditMode)
            {
                EditorWithComboUIElement editorElement = this.UIElement.GetDescendant(typeof(EditorWithComboUIElement)) as EditorWithComboUIElement;

                if (editorElement != null)
                    this.EditorWithCombo.EnterEditMode(editorElement);
            }

            if (this.EditorWithCombo.IsInEditMode && this.EditorWithCombo.CanFocus && !this.EditorWithCombo.Focus())
                this.EditorWithCombo.ExitEditMode(false, true);
        }

        /// <summary>
        /// Raises the KeyDown event and passes input keys on to the owner for drop-down lists.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled)
                return;

            if (this.DropDownStyle == DropDownStyle.DropDownList && this.IsInputKey(e.KeyData))
                this.Owner.RaiseKeyDown(e);
        }

        /// <summary>
        /// Raises the KeyPress event and passes it on to the owner for drop-down lists.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (e.Handled)
                return;

            if (this.DropDownStyle == DropDownStyle.DropDownList)
                this.Owner.RaiseKeyPress(e);
        }

        /// <summary>
        /// Restores the selection of the list and remembers the last valid value when the control is entered.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            try
            {
                this.suppressSelectionChanged = true;
                this.ValueList.SelectedIndex = this.cachedSelectedIndex;
            }
            finally
            {
                this.suppressSelectionChanged = false;
            }

            if (this.IsValueProvidedByCheckedItems)
            {
                object checkedValue = this.Value;
                this.lastValidValue = checkedValue != null ? checkedValue : this.lastValidValue;
            }
            else
            {
                object dataValue;
                if (this.IsItemInList(this.Text, out dataValue))
                    this.lastValidValue = dataValue;
            }

            base.OnEnter(e);

            if (this.EditorWithCombo.ElementBeingEdited != null && this.EditorWithCombo.DropDownStyle == DropDownStyle.DropDownList)
                this.EditorWithCombo.ElementBeingEdited.DirtyChildElements();
        }

        /// <summary>
        /// Creates the component role used for application styling.
        /// </summary>
        protected override ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraComboEditor);
        }

        /// <summary>
        /// Returns the text of the control.
        /// </summary>
        protected override string GetText()
        {
            if (this.DropDownStyle == DropDownStyle.DropDownList && this.cachedSelectedIndex == -1)
                this.textValue = string.Empty;

            return base.GetText();
        }
        #endregion //Protected

        #region Public

		#region FindString

        /// <summary>
        /// Searches for the first item that starts with the specified string. By default, the search is not case-sensitive. 
        /// </summary>
        /// <param name="s">String specifying the text the search for.</param>
        /// <returns>Index of the first item to begin with the search string</returns>
        public virtual int FindString(string s)
		{
			return this.ValueList.FindString(s);
        }

		/// <summary>
		/// Searches for the first item after the given index that starts with the given string. The search is not case-sensitive.
		/// </summary>
		/// <param name="s">String specifying the text the search for.</param>
        /// <param name="startIndex">Index of the item before the first item to be searched.</param>
        /// <returns>Index of the first item to begin with the search string</returns>
        public virtual int FindString(string s, int startIndex)
		{
			return this.ValueList.FindString(s, startIndex);
        }

		/// <summary>
		/// Finds an item that matches the specified string. This method requires an exact match.
		/// </summary>
		/// <param name="s">String specifying the text the search for.</param>
        /// <returns>Index of the first item that matches the search string</returns>
        public virtual int FindStringExact(string s)
		{
			return this.ValueList.FindStringExact(s);
        }

        /// <summary>
        /// Finds an item after the specfied index that matches the specified string. This method requires an exact match.
        /// </summary>
        /// <param name="s">String specifying the text the search for.</param>
        /// <param name="startIndex">Index of the item before the first item to be searched.</param>
        /// <returns>Index of the first item that matches the search string</returns>
        public virtual int FindStringExact(string s, int startIndex)
		{
			return this.ValueList.FindStringExact(s, startIndex);
        }

		#endregion //FindString
        
		#region GetItemHeight

		/// <summary>
		/// Gets the height of an item in the control.
		/// </summary>
        /// <param name="index">Item index to return height for</param>
        /// <returns>The height of an item in the ComboEditor.</returns>
        public int GetItemHeight(int index)
		{
			return this.ValueList.GetItemHeight( index );
		}
		#endregion //GetItemHeight

		#region GetItemText

		/// <summary>
		/// Returns the display text corresponding to the specified item
		/// </summary>
		/// <param name="item">The value list item</param>
		public string GetItemText(object item)
		{
			return this.ValueList.GetItemText( item );
		}
		#endregion //GetItemText

		#region ResetMRUList

		/// <summary>
		/// Resets the most recently used list of items.
		/// </summary>
		public void ResetMRUList()
		{
			this.MRUList = null;
		}
		#endregion //ResetMRUList

        #region DropDown

		/// <summary>
		/// Shows the list portion of the combo
		/// </summary>
        /// <returns>True if the list got shown successfully.</returns>
        /// <remarks>
        /// <p class="body"><b>DropDown</b> focuses the control, which puts the editor into edit mode.</p>
        /// </remarks>
		public bool DropDown()
		{
			// put the editor in edit mode
			//
			this.Focus();

			if ( !this.EditorWithCombo.IsInEditMode )
				return false;
			
			bool result = this.EditorWithCombo.DropDown();

			if ( result && Cursor.Current == null )
			{
				Cursor.Current = Cursors.Default;
			}

			return result;
		}
		#endregion //DropDown

        #region CloseUp

		/// <summary>
		/// Hides the list portion of the combo
		/// </summary>
		public void CloseUp()
		{
			if ( !this.EditorWithCombo.IsInEditMode )
			{
				return;
			}

			((EmbeddableEditorBase)this.EditorWithCombo).CloseUp();			
		}
		#endregion //CloseUp

		#region RefreshList

		/// <summary>
		/// Resync's the datasource with the contents portion
		/// </summary>
		public virtual void RefreshList()
		{
			this.ValueList.ReSyncContents();
		}
		#endregion //RefreshList

        #region IsItemInList
        /// <summary>
        /// Returns true if the Text or Value is in the list.
        /// </summary>
        /// <returns>True if item is in list.</returns>
        public bool IsItemInList()
        {
			if ( this.IsValueProvidedByCheckedItems )
				return this.Value != null;

            return this.IsItemInList(this.Text);
        }

        /// <summary>
        /// Returns true if the specified Text is a valid item in the list.
        /// </summary>
        /// <param name="displayText">Display Text to check.</param>
        /// <returns>True if the item is in the list, otherwise false.</returns>
        public bool IsItemInList(string displayText)
		{
			int index          = -1;

			((IValueList)this.ValueList).GetValue(displayText, ref index);

			if (index == -1)
				return false;

			return true;
		}

        internal bool IsItemInList(string displayText, out object val)
        {
            int index = -1;

            val = ((IValueList)this.ValueList).GetValue(displayText, ref index);

            if (index == -1)
                return false;

            return true;
        }
        #endregion //IsItemInList

		#region CheckedList

		#region CheckedItems
		
		/// <summary>
		/// Returns a collection of checked items. Items can be checked by setting their CheckState property to CheckState.Checked.
		/// </summary>
		/// <seealso cref="ValueListItem.CheckState" />
		/// <seealso cref="SetCheckState(CheckState)" />
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CheckedValueListItemsCollection CheckedItems
		{
			get
			{
				return this.ValueList.CheckedItems;
			}
		}
		#endregion //CheckedItems

        #region SetCheckState
		/// <summary>
		/// Sets checkstates of all the items in the combo's item collection to the specified value.
		/// </summary>
		/// <param name="value">value to set the items' checkstate property to.</param>
		public void SetCheckState( CheckState value )
		{
			this.ValueList.SetCheckState( value );
		}

		/// <summary>
		/// Sets checkstates of all the specified items to the specified value. 
		/// </summary>
		/// <param name="items">The collection of value list items</param>
		/// <param name="value">value to set the items' checkstate property to.</param>
		public void SetCheckState( List<ValueListItem> items, CheckState value )
		{
			this.ValueList.SetCheckState( items, value );
		}

		/// <summary>
		/// Sets checkstates of all the specified items to the specified value. 
		/// </summary>
		/// <param name="items">The array of value list items</param>
		/// <param name="value">value to set the items' checkstate property to.</param>
		public void SetCheckState( ValueListItem[] items, CheckState value )
		{
			this.ValueList.SetCheckState( items, value );
		}
		#endregion //SetCheckState

		#endregion // CheckedList
		#endregion //Public
		#endregion //Methods

        #region Properties
    
        #region Public

        #region Text

        /// <summary>
		/// Returns or sets the text in the editor associated with the control
		/// </summary>
        [LocalizedDescription("LD_UltraComboEditor_P_Text")]
        [LocalizedCategory("LC_Data")]
        [Bindable( true )]
        public override string Text
		{
			get
			{
				if ( this.IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedList = this.ValueList;
					return checkedList.GetText( checkedList.Value, this.checkedListSettings.ListSeparatorResolved );
				}

                if (this.EditorWithCombo.IsInEditMode == false)
                {
                    string text = this.GetText();

                    if (text == null)
                        text = string.Empty;
                           
                    return text;
                }

                return this.EditorWithCombo.CurrentEditText;
            }
			set
			{
				if ( this.IsValueProvidedByCheckedItems )
				{
					this.checkedListSettings.SetControlTextHelper( value );
					return;
				}

				bool hasBeenModified = false;

				int origIndex = this.cachedSelectedIndex;

				try
				{
					if ( value == this.GetText() )
						return;

					hasBeenModified = true;

					object newValue = this.EditorWithCombo.GetDataFilteredDestinationValue( value, ConversionDirection.DisplayToEditor, this.Owner, this );

					if ( this.EditorWithCombo.IsInEditMode )
					{
						this.EditorWithCombo.SetEditorValueInternal( newValue );
						
						return;
					}

					IValueList valueList = this.ValueList;

					int index = -1;

                    if ( newValue != null )
					    valueList.GetText( newValue, ref index );
					
					this.cachedSelectedIndex = index;

					if ( this.DropDownStyle == DropDownStyle.DropDownList && this.cachedSelectedIndex == -1 )
					{					
						// a drop down list only shows items of the list
						//
						SetText( string.Empty );
					}
					else
						SetText( value );
				}
				finally
				{
					if ( hasBeenModified )
					{
						this.Modified = true;

                        // If we aren't in edit mode fire the events here
						//
						if ( !this.EditorWithCombo.IsInEditMode )
						{
							this.FireValueChanged(new EventArgs());
                            this.OnTextChanged( new System.EventArgs() );

							if ( origIndex != cachedSelectedIndex )
								this.FireSelectionChanged(new EventArgs());
						}

						this.NotifyPropChange( PropertyID.Text );

						this.SafeDirtyChildElements();
					}
				}
			}
        }
		#endregion	//Text

		#region Value

		/// <summary>
		/// Returns or sets the value of the editor as an object
		/// </summary>
		/// <returns>The value an object</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]
        [Browsable(false)] 
        [LocalizedDescription("LD_UltraComboEditor_P_Value")]
        [LocalizedCategory("LC_Data")]
		public override object Value
		{
			get
			{
				if ( this.IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedList = this.ValueList;

					return checkedList.Value;
				}

				string str = this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode ? this.EditorWithCombo.CurrentEditText : this.GetText();

				if ( this.cachedSelectedIndex == -1 && ( str == null || str.Length == 0 ) )
				{
					if (!this.Nullable)
						return string.Empty;
					else
						return null;
				}
				else
				{
					if ( this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode )
					{
						if ( this.EditorWithCombo.IsValid )
						{
							return this.EditorWithCombo.Value;
						}
						else
						{
							return null;
						}
					}
					else
					{
						object sharedListVal;

						bool filtered = false;
						if ( cachedSelectedIndex == -1 )
						{
							// a drop down list has no value when nothing has been selected
							//
							if ( this.DropDownStyle == DropDownStyle.DropDownList )
								return null;

							str = this.GetText();

							if ( this.DesignMode || str == null )
							{
								if ( !this.Nullable && str == null )
									return string.Empty;
								else
									return str;
							}

                            IValueList valueList = this.ValueList as IValueList;

							// find the item that matches the typed in text
							if ( null != valueList )
							{
								int index = -1;
								sharedListVal = this.EditorWithCombo.GetDataFilteredDestinationValue( str, ConversionDirection.DisplayToEditor, out filtered, this.Owner, this );

								if ( filtered )
									valueList.GetText( sharedListVal, ref index );

								if ( index == -1 )
									return str;

								cachedSelectedIndex	= index;
							}
							else
								return str;
						}

                        object oldValue = this.SelectedItem == null ? null : this.SelectedItem.DataValue;

                        bool couldConvert = false;
                        string displayText = null;
						return this.EditorWithCombo.GetDataFilteredDestinationValue(oldValue, ConversionDirection.EditorToOwner, out couldConvert, Owner, this, out displayText, false, false);
					}
				}
			}
			set
			{
				if ( this.IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedList = this.ValueList;

					this.ValueList.CheckedItems.ToString( this.checkedListSettings.ListSeparatorResolved );

					checkedList.Value = value as IList;
					return;
				}

				if (object.Equals(value, this.Value))
					return;

				string oldText = this.GetText();

				int origIndex = this.cachedSelectedIndex;

				if ( value == null || value == DBNull.Value )
				{	
					// nothing to do if nothing is selected and there is no text
					//
					if ( origIndex == -1 )
					{
						if ( oldText == null || oldText.Length == 0 )
						{
							return;
						}
					}
				}

                if (this.EditorWithCombo.IsInEditMode )
                {
                    this.EditorWithCombo.Value = value;

                    return;
                }
                else
                {
                    value = this.EditorWithCombo.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, this.Owner, this );

					int index = this.GetIndexFromDataValue(value);

					cachedSelectedIndex = index;

					this.SynchronizeText( value );

					this.SynchWithCurrencyManagerHelper();
					this.SafeDirtyChildElements();

					this.FireValueChanged(new EventArgs());

					if ( oldText != this.GetText() )
						this.OnTextChanged( new System.EventArgs() );
					
					if (origIndex != cachedSelectedIndex )
						this.FireSelectionChanged(new EventArgs());
					
					this.NotifyPropChange( PropertyID.Value );
                }
			}
		}
		#endregion	//Value

		#region SelectedItem

		/// <summary>
		/// Returns or sets the item that is currently selected in the editor.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// If no item is selected in the editor, the SelectedItem  property will be null.    
        /// </p>
        /// </remarks>
        [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Infragistics.Win.ValueListItem SelectedItem
		{
			get 
			{ 
				if ( this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode )
				{
					int newSelIndex = this.EditorWithCombo.SelectedIndex;

					return newSelIndex == -1 ? null : this.Items[newSelIndex];
				}
				else
				{
					// make sure the value list hasn't changed
					//
					this.VerifySelectedIndex(ref cachedSelectedIndex);
					
					return this.cachedSelectedIndex == -1 ? null : this.Items[cachedSelectedIndex];
				}
			}
			set
			{
				int origIndex = this.cachedSelectedIndex;
				string oldText = this.GetText( );
				int selInd = value == null ? -1 : this.Items.IndexOf( value );


				if ( this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode )
				{					
					this.EditorWithCombo.SelectedIndex = selInd;
				}
				else
				{
					if ( value == null )
					{
						if ( cachedSelectedIndex != -1 )
						{	
							cachedSelectedIndex = -1;
						}
						else
						{
							return;
						}
					}
					else
					{						
						cachedSelectedIndex = Items.IndexOf( value );
					}

					this.SynchronizeText( );

                    if (origIndex != cachedSelectedIndex)
                    {
                        this.FireValueChanged(new EventArgs());
                        this.FireSelectionChanged(new EventArgs());

                        if (oldText != this.GetText())
                            this.OnTextChanged(new System.EventArgs());

                        this.NotifyPropChange( PropertyID.SelectedItem );
                    }

					this.SafeDirtyChildElements();
				}
			}
		}
		#endregion	//SelectedItem

		#region SelectedIndex

		/// <summary>
		/// Returns or sets the index of the item that is selected in the editor.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// When no item is currently selected, the value of the SelectedIndex  property is &#0045;1. 
        /// </p>
        /// </remarks>
        [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int SelectedIndex
		{
			get 
			{ 
                if (this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode && !this.hasNeverEnteredEditModeBefore)
					return this.EditorWithCombo.SelectedIndex;
				else
					return cachedSelectedIndex;
			}
			set
			{
				if ( this.EditorWithCombo.IsInEditMode )
				{                    
					this.EditorWithCombo.SelectedIndex = value;
					return;
				}

				if ( value == cachedSelectedIndex )
					return;

				int origIndex = this.cachedSelectedIndex;
				string oldText = this.GetText( );

				int index = value;

				this.VerifySelectedIndex(ref index); 

				cachedSelectedIndex = index;

				SynchronizeText();

                if (origIndex != cachedSelectedIndex)
                {
                    this.FireValueChanged(new EventArgs());
                    this.FireSelectionChanged(new EventArgs());

                    if (oldText != this.GetText())
                        this.OnTextChanged(new System.EventArgs());
                }

				this.SafeDirtyChildElements();
				this.NotifyPropChange( PropertyID.SelectedIndex );
			}
		}
		#endregion	//SelectedIndex

		#region SyncWithCurrencyManager

		/// <summary>
		/// Returns or sets whether the selected item is kept in sync with the position of the currency manager of the data source.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraComboEditor_P_SyncWithCurrencyManager")]
		public bool SyncWithCurrencyManager
		{
			get { return this.syncWithCurrencyManager; }
			set
			{
				if ( this.syncWithCurrencyManager == value )
					return;

				this.syncWithCurrencyManager = value;

				this.NotifyPropChange( PropertyID.SyncWithCurrencyManager );
			}
		}

		#endregion // SyncWithCurrencyManager

		#endregion	//Public

        #region Protected

		#region ButtonStyleResolved
		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle( 
					this,
					StyleUtils.GetMainRole(this),
					this.buttonStyle, 
					UIElementButtonStyle.WindowsVistaButton );
			}
		}
		#endregion // ButtonStyleResolved

        #region Reset/Serialization methods
        /// <summary>
        /// Resets the DropDownListWidth to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownListWidth()
        {
            this.DropDownListWidth = DefaultDropDownListWidth;
        }

        /// <summary>
        /// Resets the DropDownButtonAlignment to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownButtonAlignment()
        {
            this.DropDownButtonAlignment = defaultDropDownButtonAlignment;
        }


        /// <summary>
        /// Resets the DropDownListAlignment to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownListAlignment()
        {
            this.DropDownListAlignment = defaultDropDownListAlignment;
        }

        /// <summary>
        /// Resets the DropDownButtonDisplayStyle to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownButtonDisplayStyle()
        {
            this.DropDownButtonDisplayStyle = defaultDropDownButtonDisplayStyle;

            this.SafeDirtyChildElements();
        }


        /// <summary>
        /// Resets the ButtonStyle to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonStyle()
        {
            this.ButtonStyle = defaultButtonStyle;

            this.SafeDirtyChildElements();
        }

        /// <summary>
        /// Resets the MaxDropDownItems to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaxDropDownItems()
        {
            this.MaxDropDownItems = this.DefaultMaxDropDownItems;
        }

        /// <summary>
        /// Resets the SortStyle to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSortStyle()
        {
            this.SortStyle = defaultSortStyle;
        }

        /// <summary>
        /// Resets the DropDownStyle to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownStyle()
        {
            this.DropDownStyle = this.DefaultDropDownStyle;

            this.SafeDirtyChildElements();
        }

        /// <summary>
        /// Resets the HasMRUList property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHasMRUList()
        {
            this.HasMRUList = this.DefaultHasMRUList;
        }

        /// <summary>
        /// Resets the MaxMRUItems property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaxMRUItems()
        {
            this.MaxMRUItems = this.DefaultMaxMRUItems;
        }

        #region Shouldserializemethods

        /// <summary>
        /// Determines whether the DropDownListWidth should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeDropDownListWidth( )
        {
            return ! ( this.DropDownListWidth == this.DefaultDropDownListWidth );
        }

        /// <summary>
        /// Determines whether the DropDownButtonAlignment should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeDropDownButtonAlignment( )
        {
            return !( this.dropdownButtonAlignment == defaultDropDownButtonAlignment );
        }

        /// <summary>
        /// Determines whether the DropDownListAlignment should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeDropDownListAlignment()
        {
            return !(this.DropDownListAlignment == defaultDropDownListAlignment);
        }

        /// <summary>
        /// Determines whether the DropDownButtonDisplayStyle should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeDropDownButtonDisplayStyle( )
        {
            return !( this.dropdownButtonDisplayStyle == defaultDropDownButtonDisplayStyle );
        }

        /// <summary>
        /// Determines whether the ButtonStyle should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeButtonStyle( )
        {
            return !( this.buttonStyle == defaultButtonStyle );
        }

        /// <summary>
        /// Determines whether the Items collection needs to be serialized
        /// </summary>
        /// <returns>True if the items need to be serialized</returns>
        protected virtual bool ShouldSerializeItems()
        {
            // Items that come from a data source are not serialized
            if (this.ShouldSerializeDataSource())
                return false;

			return this.ValueList.ValueListItems.Count > 0;
        }

        /// <summary>
        /// Determines whether the MaxDropDownItems should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeMaxDropDownItems( )
        {
            return !( this.MaxDropDownItems == this.DefaultMaxDropDownItems );
				
        }

        /// <summary>
        /// Determines whether the SortStyle should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeSortStyle( )
        {
            return !( this.SortStyle == defaultSortStyle );
        }

        /// <summary>
        /// Determines whether the DropDownStyle should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeDropDownStyle( )
        {
            return ! ( this.dropdownStyle == this.DefaultDropDownStyle );		
        }

        /// <summary>
        /// Determines whether the HasMRUList should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeHasMRUList()
        {
            return !(this.hasMRUList == this.DefaultHasMRUList);
        }

        /// <summary>
        /// Determines whether the MaxMRUItems should be serialized.
        /// </summary>
        /// <returns>True if it differs from the default</returns>
        protected bool ShouldSerializeMaxMRUItems()
        {
            return !(this.maxMRUItems == this.DefaultMaxMRUItems );
        }

        /// <summary>
        /// Determines whether the MRUList should be serialized.
        /// </summary>
        /// <returns>True if the list has items</returns>
        protected bool ShouldSerializeMRUList( )
        {
            return this.mruList != null && this.mruList.Length > 0;
        }

        #endregion //Shouldserializemethods
        #endregion // Reset/Serialization methods

        #region Miscellaneous Public/Protected Methods

        /// <summary>
        /// Handles calls from outside the class into OnLeave
        /// </summary>
        internal void InternalOnLeave() { this.OnLeave(new EventArgs()); }

        internal void RaiseTextChanged()
        {
            this.OnTextChanged(EventArgs.Empty);
        }

        internal string GetValueListItemDisplayString( ValueListItem item )
        {
			if ( null == item )
				return string.Empty;

            if ( null == item.DisplayText || String.Empty == item.DisplayText )
                return Infragistics.Shared.Serialization.Utils.ConvertToString( item.DataValue, true );

            return item.DisplayText;
        }

        internal void VerifySelectedIndex( ref int newValue )
        {
            if ( newValue < -1 || newValue > this.Items.Count - 1 )
                newValue = -1;
        }

        internal int GetIndexFromDataValue( object dataValue )
        {
            IValueList valueList = this.ValueList;

            if ( valueList == null )
                return -1;

            int index = -1;
            valueList.GetText( dataValue, ref index );
            return index;
        }

        internal void SynchronizeText()
        {
            this.SynchronizeText( null );
        }

        internal void SynchronizeText( object currentValue )
        {
            IValueList valueList = this.ValueList;

            if ( valueList == null )
                return;

            object filteredText = null;

            if ( this.DataFilter != null )
            {
                if ( this.cachedSelectedIndex == -1 )
                    filteredText = string.Empty;
                else
                    filteredText = this.EditorWithCombo.GetDataFilteredDestinationValue( valueList.GetValue( this.cachedSelectedIndex ), ConversionDirection.EditorToDisplay, this.Owner, this );
            }

            string text;

            if ( this.DataFilter != null && this.EditorWithCombo.CanHandleConversionInternal( ConversionDirection.EditorToDisplay ) == DefaultableBoolean.True )
            {
                text = (string)filteredText;

                if ( this.DropDownStyle == DropDownStyle.DropDown )
                {
                    if ( this.cachedSelectedIndex == -1 && currentValue != null )
                    {
                        bool isValidConversion = false;
                        text = (string)this.EditorWithCombo.GetDataFilteredDestinationValue( currentValue, ConversionDirection.EditorToDisplay, out isValidConversion, this.Owner, this );

                        if ( !isValidConversion )
                            text = this.EditorWithCombo.DataValueToText( currentValue, this.Owner, null );
                    }
                }
                else if ( this.cachedSelectedIndex == -1 && currentValue is string )
                {
                    text = string.Empty;
                }
            }
            else
            {
                text = this.cachedSelectedIndex == -1 ? string.Empty : valueList.GetText( this.cachedSelectedIndex );

                if ( this.DropDownStyle == DropDownStyle.DropDown )
                {
                    if ( this.cachedSelectedIndex == -1 && currentValue != null )
                        text = this.EditorWithCombo.DataValueToText( currentValue, this.Owner, null );
                }
                else if ( this.cachedSelectedIndex == -1 && currentValue is string )
                {
                    text = string.Empty;
                }
            }

            this.SetText( text );
        }

        internal void SafeDirtyChildElements()
        {
            if ( this.UIElement != null )
                this.UIElement.DirtyChildElements( true );
        }

        internal bool HasSelectedItemDataValueChanged( int lastSelectedIndex )
        {
            object oldDataValue = lastSelectedIndex == -1 || lastSelectedIndex >= this.Items.Count ? null : this.Items[lastSelectedIndex].DataValue;
            object newDataValue = this.cachedSelectedIndex == -1 || this.cachedSelectedIndex >= this.Items.Count ? null : this.Items[this.cachedSelectedIndex].DataValue;

            return oldDataValue != newDataValue;
        }

        #region AutoCompleteMode

        /// <summary>
        /// Indicates whether the editor will use an auto complete method based on a match with the values in the combo drop down portion or data source.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraComboEditor_P_AutoComplete")]
        [Obsolete("This property has been deprecated; use the AutoCompleteMode property instead.", false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoComplete
        {
            get { return this.AutoComplete_Legacy; }
            set { this.AutoComplete_Legacy = value; }
        }

        internal bool AutoComplete_Legacy
        {
            get { return this.autoCompleteMode == Infragistics.Win.AutoCompleteMode.Append; }
            set { this.AutoCompleteMode = value ? Infragistics.Win.AutoCompleteMode.Append : Infragistics.Win.AutoCompleteMode.None; }
        }

        /// <summary>
        /// Determines if the AutoComplete should be serialized
        /// </summary>
        /// <returns>Always false</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected bool ShouldSerializeAutoComplete()
        {
            return false;
        }

        /// <summary>
        /// Resets the value of AutoComplete
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetAutoComplete()
        {
            this.AutoComplete_Legacy = false;
        }

		/// <summary>
		/// Returns or sets a value that indicates whether the editor will use an auto complete method based on a match with the values in the combo drop down portion or data source.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraComboEditor_P_AutoCompleteMode")]
		public AutoCompleteMode AutoCompleteMode
		{
			get { return this.autoCompleteMode; }
			set	
			{ 
				if ( value != this.autoCompleteMode)
				{
					if (!Enum.IsDefined(typeof(AutoCompleteMode), value))
						throw new InvalidEnumArgumentException("AutoCompleteMode", (int)value, typeof(AutoCompleteMode));

					this.autoCompleteMode = value;

					this.NotifyPropChange( PropertyID.AutoCompleteMode );
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="AutoCompleteMode"/> property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		public AutoCompleteMode AutoCompleteModeResolved
		{
			get
			{
				return this.autoCompleteMode == Infragistics.Win.AutoCompleteMode.Default
						? Infragistics.Win.AutoCompleteMode.None
						: this.autoCompleteMode;
			}
		}

        /// <summary>
        /// Returns whether the <see cref="AutoCompleteMode"/> property should be serialized.
        /// </summary>		
        protected bool ShouldSerializeAutoCompleteMode()
        {
            return this.autoCompleteMode != Infragistics.Win.AutoCompleteMode.Default;
        }

		/// <summary>
        /// Resets the <see cref="AutoCompleteMode"/> property to its default value.
		/// </summary>
        public void ResetAutoCompleteMode()
		{
			this.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Default;
		}

		#endregion // AutoCompleteMode

        #region AutoSuggestFilterMode

        /// <summary>
        /// Determines how the items are filtered when the suggested items are displayed.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraComboEditor_P_AutoSuggestFilterMode")]
        public AutoSuggestFilterMode AutoSuggestFilterMode
        {
            get { return this.autoCompleteFilterMode; }
            set
            {
                if (value != this.autoCompleteFilterMode)
                {
                    if (!Enum.IsDefined(typeof(AutoSuggestFilterMode), value))
                        throw new InvalidEnumArgumentException("AutoSuggestFilterMode", (int)value, typeof(AutoSuggestFilterMode));

                    this.autoCompleteFilterMode = value;

                    this.NotifyPropChange(PropertyID.AutoSuggestFilterMode);
                }
            }
        }

        /// <summary>
        /// Returns the resolved value of the <see cref="AutoSuggestFilterMode"/> property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AutoSuggestFilterMode AutoSuggestFilterModeResolved
        {
            get
            {
                return this.autoCompleteFilterMode == Infragistics.Win.AutoSuggestFilterMode.Default
                        ? Infragistics.Win.AutoSuggestFilterMode.StartsWith
                        : this.autoCompleteFilterMode;
            }
        }

        /// <summary>
        /// Returns whether the <see cref="AutoSuggestFilterMode"/> property should be serialized.
        /// </summary>		
        protected bool ShouldSerializeAutoSuggestFilterMode()
        {
            return this.autoCompleteFilterMode != Infragistics.Win.AutoSuggestFilterMode.Default;
        }

        /// <summary>
        /// Resets the <see cref="AutoSuggestFilterMode"/> property to its default value.
        /// </summary>
        public void ResetAutoSuggestFilterMode()
        {
            this.AutoSuggestFilterMode = Infragistics.Win.AutoSuggestFilterMode.Default;
        }

        #endregion // AutoSuggestFilterMode


        #region CheckedList UI

        /// <summary>
		/// Settings with respect to check boxes. Note that when the EditorValueSource is set to CheckedItems,
		/// the combo will provide its value based on the checked items in the value list.
		/// </summary>
		/// <seealso cref="CheckedListSettings.EditorValueSource" />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraComboEditor_P_CheckedListSettings")]
		public CheckedListSettings CheckedListSettings
		{
			get
			{
				if ( null == this.checkedListSettings )
				{
					this.checkedListSettings = new CheckedListSettings( this );
					this.checkedListSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.checkedListSettings;
			}
		}

		/// <summary>
		/// Returns whether the CheckedListSettings property should be serialized
		/// </summary>
		/// <returns>True if it should be serialized</returns>
		protected bool ShouldSerializeCheckedListSettings()
		{
			return null != this.checkedListSettings && this.checkedListSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CheckedListSettings property to its default value.
		/// </summary>
		public void ResetCheckedListSettings()
		{
			if ( null != this.checkedListSettings )
				this.checkedListSettings.Reset();
		}

		internal bool IsValueProvidedByCheckedItems
		{
			get 
			{
				return null != this.checkedListSettings &&
					checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems &&
					checkedListSettings.CheckBoxStyle != CheckStyle.None;
			}
		}

		internal virtual void ApplyCheckedListSettings(ValueList valueList)
		{
			if (null != this.checkedListSettings && null != valueList)
			{
				valueList.CheckBoxStyle = this.checkedListSettings.CheckBoxStyle;
				valueList.CheckBoxAlignment = this.checkedListSettings.CheckBoxAlignment;
			}
		}


		#endregion // CheckedList UI
        #endregion // Miscellaneous Public/Protected Methods

        #endregion // Protected

        #endregion // Properties

        #region DataBinding 

		private void HookDataSourceEvents(bool attach)
		{
			this.HookDataSourceEvents(attach, this.CurrencyManager);
		}
		private void HookDataSourceEvents(bool attach, CurrencyManager currencyManager)
		{
			if ( null == currencyManager )
				return;

			if (attach)
			{

				currencyManager.PositionChanged += new EventHandler(this.currencyManager_PositionChanged);
			}
			else
			{
				currencyManager.PositionChanged -= new EventHandler(this.currencyManager_PositionChanged);
			}
		}

		private void currencyManager_PositionChanged(object sender, EventArgs e)
		{
			this.SynchFromCurrencyManagerHelper();
		}

		private void SynchWithCurrencyManagerHelper()
		{
			if ( isSynchingWithCurrencyManager )
				return;

			if ( this.SyncWithCurrencyManager && this.ValueList.IsBound )
			{
				isSynchingWithCurrencyManager = true;

				try
				{
					BindableValueList bvl = this.ValueList as BindableValueList;

					if ( bvl != null )
					{
						CurrencyManager cm = this.CurrencyManager;

						if ( cm != null )
						{
							int cmPosition = cachedSelectedIndex == -1 ? -1 : bvl.ValueListItems[cachedSelectedIndex].ListIndex;

							cm.Position = cmPosition;
						}
					}
				}
				finally
				{
					isSynchingWithCurrencyManager = false;
				}
			}
		}

		private void SynchFromCurrencyManagerHelper()
		{
			if ( isSynchingWithCurrencyManager )
				return;

			if ( this.SyncWithCurrencyManager && this.ValueList.IsBound )
			{
				isSynchingWithCurrencyManager = true;

				try
				{
					BindableValueList bvl = this.ValueList as BindableValueList;

					if ( bvl != null )
					{
						CurrencyManager cm = this.CurrencyManager;

						if ( cm != null )
						{
							ValueListItem item = bvl.GetItemWithListIndex(cm.Position);
							int itemIndex = bvl.ValueListItems.IndexOf(item);
							if ( this.SelectedIndex != itemIndex )
								this.SelectedIndex = itemIndex;
						}
					}
				}
				finally
				{
					isSynchingWithCurrencyManager = false;
				}
			}
		}

		private void disposableDataSource_Disposed(object sender, EventArgs e)
		{
			this.HookDataSourceEvents(false);			
		}


		private CurrencyManager CurrencyManager
		{
			get
			{
				if ( null == this.currencyManager && 
					null != this.BindingContext &&
					null != this.DataSource )
					this.currencyManager = DataBindingUtils.GetCurrencyManager(this.BindingContext, this.DataSource, this.DataMember );

				return this.currencyManager;
			}
		}

		/// <summary>
		/// Rehooks the currency manager when the binding context changes.
		/// </summary>
		protected override void OnBindingContextChanged(EventArgs e)
		{
			CurrencyManager oldCM = this.currencyManager;
			this.currencyManager = null;
			CurrencyManager newCM = this.CurrencyManager;

			if ( oldCM != newCM )
			{
				this.HookDataSourceEvents(false,oldCM);
				this.HookDataSourceEvents(true);
				this.SynchFromCurrencyManagerHelper();
			}

			base.OnBindingContextChanged(e);
		}
                
		#endregion // DataBinding

        #region UltraComboEditorAccessibleObject

        /// <summary>
        /// Accessible object of the combo editor that exposes the selected item as a child.
        /// </summary>
        protected class UltraComboEditorAccessibleObject : EditorButtonControlBase.EditorButtonControlAccessibleObject
        {
            /// <summary>
            /// Creates a new instance for the specified combo editor.
            /// </summary>
            public UltraComboEditorAccessibleObject(UltraComboEditor ownerControl) : base(ownerControl)
            {
            }

            /// <summary>
            /// Returns the child with the specified index.
            /// </summary>
            public override AccessibleObject GetChild(int index)
            {
                if (index == 0)
                    return base.GetChild(0);

                index--;

                if (index == 0 && ((UltraComboEditor)this.Owner).SelectedIndex >= 0)
                    return this.GetSelected();

                index--;

                return base.GetChildControlAccessibleObject(index);
            }

            /// <summary>
            /// Returns the number of children.
            /// </summary>
            public override int GetChildCount()
            {
                int count = base.GetChildCount();

                if (((UltraComboEditor)this.Owner).SelectedIndex >= 0)
                    count++;

                return count;
            }
        }

        #endregion // UltraComboEditorAccessibleObject

    }
    #endregion //UltraComboEditor Class
}
