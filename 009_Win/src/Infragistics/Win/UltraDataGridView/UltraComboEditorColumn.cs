using System;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// A column object that encapsulates the display and editing of a value class.
	/// </summary>
	[
	ToolboxBitmapAttribute(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraComboEditor.bmp"),
	]
	public class UltraComboEditorColumn : UltraTextDropDownEditorColumnBase
	{
		#region Private Members

		private static readonly object EVENT_AFTERCLOSEUP = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();

		private ValueList valueList;
		private DropDownStyle dropDownStyle;

		#endregion Private Members

		// DEVNOTE: We need to create a parameterless ctor since columns can be declared in 
		// the designer and instantiated at design time. I would have prefered to 
		// add the IComponent-based ctor and remove the parameterless one. The IC-base 
		// one might also be called by the runtime generated code in the VS.Net 2003 IDE.
		/// <summary>
		/// Initializes a new <see cref="UltraComboEditorColumn"/>
		/// </summary>
		public UltraComboEditorColumn()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UltraComboEditorColumn"/>
		/// </summary>
        /// <param name="container">An object that implements <see cref="IContainer"/></param>
		public UltraComboEditorColumn( IContainer container ) : base( container )
		{
		}

		#region Events

		/// <summary>
		/// Event is generated after dropping down the list.
		/// </summary>
		[
        LocalizedDescription("LD_UltraComboEditorColumn_E_AfterDropDown")
		]
		public event System.EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( UltraComboEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraComboEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
		}

		/// <summary>
		/// Event is generated after closing up the list.
		/// </summary>
		[
        LocalizedDescription("LD_UltraComboEditorColumn_E_AfterCloseUp")
		]
		public event System.EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( UltraComboEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraComboEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
		}

		/// <summary>
		/// Event is generated before dropping down the list.
		/// </summary>
		[
        LocalizedDescription("LD_UltraComboEditorColumn_E_BeforeDropDown")
		]
		public event CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( UltraComboEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraComboEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
		}

		private void EditorWithCombo_AfterCloseUp( object sender, EventArgs e )
		{
			this.OnAfterCloseUp( e );
		}

		private void EditorWithCombo_AfterDropDown( object sender, EventArgs e )
		{
			this.OnAfterDropDown( e );
		}

		private void EditorWithCombo_BeforeDropDown( object sender, CancelEventArgs e )
		{
			this.OnBeforeDropDown( e );
		}

		#endregion Events

		#region Overrides

		#region CreateEditor

		/// <summary>
		/// Creates a new editor that should be used for displaying, selecting and editing values.
		/// </summary>
		/// <returns>An <see cref="EmbeddableEditorBase"/> derived instance.</returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			return new EditorWithCombo( this.Owner );
		}

		#endregion CreateEditor

		#region InitializeEditor

		/// <summary>
		/// Called for additional initialization of the embeddable editor.
		/// </summary>
		protected override void InitializeEditor()
		{			
			base.InitializeEditor();

			// Need to hook up the events for the EditorWithCombo.
            this.EditorWithCombo.AfterCloseUp += new System.EventHandler( this.EditorWithCombo_AfterCloseUp );
            this.EditorWithCombo.AfterDropDown += new System.EventHandler( this.EditorWithCombo_AfterDropDown );
            this.EditorWithCombo.BeforeDropDown += new System.ComponentModel.CancelEventHandler( this.EditorWithCombo_BeforeDropDown );
        }

		#endregion InitializeEditor

		#region CreateOwner

		/// <summary>
		/// Creates column owner.
		/// </summary>
		protected override UltraColumnBase.ColumnOwner CreateOwner( )
		{
			return new ColumnOwner( this );
		}

		#endregion // CreateOwner

        #region Dispose

        /// <summary>
        /// Dispose of this instance of the column
        /// </summary>
        /// <param name="disposing">True to dispose of both unmanaged and managed resources.
        /// Flase to dispose of only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            this.EditorWithCombo.AfterCloseUp -= new System.EventHandler( this.EditorWithCombo_AfterCloseUp );
            this.EditorWithCombo.AfterDropDown -= new System.EventHandler( this.EditorWithCombo_AfterDropDown );
            this.EditorWithCombo.BeforeDropDown -= new System.ComponentModel.CancelEventHandler( this.EditorWithCombo_BeforeDropDown );

		    if ( null != this.valueList )
		    {
				this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.valueList = null;
		    }

		    base.Dispose( disposing );
        }
        #endregion //Dispose

        #region ResolveAppearancePhase

        /// <summary>
		/// For internal use only. Called to resolve an appearance instance. It's called by the ResolveAppearance method.
		/// </summary>
		/// <param name="ownerContext">Owner context object. Pass UltraGridColumn.OwnerContext, UltraGridRow.OwnerContext or null.</param>
		/// <param name="appearance">Appearance data structure to populate with missing resolved property values.</param>
		/// <param name="requestedProps">Indicates what properties still need to be looked up.</param>
		/// <param name="area">Indetifies whether the embeddable editor in query is queried from 
		/// the column or the sub object the column is effecting such as the filter row etc...</param>
		/// <param name="hotTracking">True if the element whose appearance is being resolved is in hotTracking.</param>
		/// <param name="customArea">If <i>area</i> is set to EmbeddableEditorArea.CustomArea</param>
		/// <param name="phase">Identifies the current appearance lookup phase.</param>
        protected internal override void ResolveAppearancePhase( object ownerContext,
            ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea,
            UltraColumnBase.AppearancePhase phase )
        {

			// If queried for dropdown appearance, set the appearance properties 
			// to system colors for Window and WindowText.
			//
			if ( area == EmbeddableEditorArea.DropDown )
			{
				// Just take the Window and WindowText from the system colors.
				// 
				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = System.Drawing.SystemColors.Window;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = System.Drawing.SystemColors.WindowText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				
				// It doesn't really make sense to have background image for the dropdown.
				//
			}
			else
            base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase );
        }
        #endregion // ResolveAppearancePhase

		#region InitializeFrom

		/// <summary>
		/// Initializes this column's properties from the passed in column
		/// </summary>
		/// <param name="source">The column to initialize this column from.</param>
        protected override void InitializeFrom( UltraColumnBase source )
        {
            base.InitializeFrom( source );

            // Verify the source is of this type
            //
            UltraComboEditorColumn column = source as UltraComboEditorColumn;

            if ( column == null )
                return;

            this.DropDownListAlignment = column.DropDownListAlignment;
            this.DropDownListWidth = column.DropDownListWidth;
            this.dropDownStyle = column.dropDownStyle;
            this.HasMRUList = column.HasMRUList;
            this.MaxDropDownItems = column.MaxDropDownItems;
            
            if ( column.MRUList != null )
				this.MRUList = column.MRUList.Clone() as object[];
            else if ( this.MRUList != null )
                this.MRUList = null;

            this.SortStyle = column.SortStyle;
            this.DropDownButtonAlignment = column.DropDownButtonAlignment;
            this.DropDownButtonDisplayStyle = column.DropDownButtonDisplayStyle;

		    try
		    {
                this.ValueList = column.ValueList;
		    }
            catch ( NotSupportedException )
            {
            }
        }
		#endregion // InitializeFrom

        #endregion // Overrides

        #region StandardValue Events Raising

        /// <summary>
        /// Raises the AfterCloseUp event.
        /// </summary>
        /// <param name="e">Event parameters.</param>
        protected virtual void OnAfterCloseUp( System.EventArgs e )
        {
            System.EventHandler eventHandler = (System.EventHandler)this.Events[ UltraComboEditorColumn.EVENT_AFTERCLOSEUP ];

            if ( null != eventHandler )
                eventHandler( this, e );
        }

        /// <summary>
        /// Raises the AfterDropDown event.
        /// </summary>
        /// <param name="e">Event parameters.</param>
        protected virtual void OnAfterDropDown( System.EventArgs e )
        {
            System.EventHandler eventHandler = (System.EventHandler)this.Events[ UltraComboEditorColumn.EVENT_AFTERDROPDOWN ];

            if ( null != eventHandler )
                eventHandler( this, e );
        }

        /// <summary>
        /// Raises the BeforeDropDown event.
        /// </summary>
        /// <param name="e">Event parameters.</param>
        protected virtual void OnBeforeDropDown( System.EventArgs e )
        {
            System.ComponentModel.CancelEventHandler eventHandler = this.Events[ UltraComboEditorColumn.EVENT_BEFOREDROPDOWN ] as System.ComponentModel.CancelEventHandler;

            if ( null != eventHandler )
                eventHandler( this, e as System.ComponentModel.CancelEventArgs ?? new System.ComponentModel.CancelEventArgs( ) );
        }
        #endregion // StandardValue Events Raising

		#region Public/Internal Methods, Props

		#region Private Methods, Props

		private EditorWithCombo EditorWithCombo
		{
			get 
			{ 
				return this.Editor as EditorWithCombo; 
			}
		}
        #endregion // Private Methods, Props

		#region DropDownButtonAlignment

		/// <summary>
		/// Specifies the alignment of the dropdown button which can be either Right or Left.
		/// </summary>
		[LocalizedDescription("LD_UltraTextDropDownEditorColumnBase_P_DropDownButtonAlignment")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( ButtonAlignment.Right )]
		public ButtonAlignment DropDownButtonAlignment
		{
			get
			{
				return this.EditorWithCombo.ButtonAlignment;
			}
			set
			{
				if ( value != this.EditorWithCombo.ButtonAlignment )
				{
					this.EditorWithCombo.ButtonAlignment = value;
                    
                    this.SafeDirtyChildElements( );
				}
			}
        }
        #endregion

		#region DropDownButtonDisplayStyle

		/// <summary>
		/// Gets or sets a value that specifies when the edit button will be shown.
		/// </summary>
		[LocalizedDescription("LD_UltraTextDropDownEditorColumnBase_P_DropDownButtonDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( ButtonDisplayStyle.Always )]
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get 
			{                
				return this.EditorWithCombo.ButtonDisplayStyle; 
			}
			set
			{
				if (value != this.EditorWithCombo.ButtonDisplayStyle)
				{                    
					this.EditorWithCombo.ButtonDisplayStyle = value;

					this.SafeDirtyChildElements( );
				}
			}
		}
		#endregion //DropDownButtonDisplayStyle

		#region DropDownListAlignment

		/// <summary>
		/// Determine the dropdown list alignment in relation to the editor. Default value of Left indicates that the drop down list will be aligned with the column's left edge. Setting this property to right will align the drop down list with the column's right edge. If the dropdown list is not wide enough to cover the whole column when aligned with left column edge, then setting this property to Right will align the drop down list with the right column edge. Setting this property to Left will align the drop down list with the left column edge if the list is not wide enough to cover the whole column when aligned with right column edge.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditorColumn_P_DropDownListAlignment")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue( Infragistics.Win.DropDownListAlignment.Right )]
		public DropDownListAlignment DropDownListAlignment
		{
			get 
			{ 
				return this.ValueList.DropDownListAlignment;
			}
			set
			{
				if ( this.ValueList.DropDownListAlignment != value )
				{
					this.ValueList.DropDownListAlignment = value;

					// If switching alignment while dropdown is up,
					// close it up.
					//
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp( );
				}
			}
		}

		#endregion // DropDownListAlignment

		#region DropDownListWidth

		/// <summary>
		/// Determines the width of the drop down list portion of the column. Setting it to -1 will cause the drop down list to be automatically be sized so that the longest item is not clipped. Setting it to -2 will make it the same width as the column. You can also explicitly set it to any size you like. Default is -1.
		/// </summary>
		[
        LocalizedDescription("LD_UltraComboEditorColumn_P_DropDownListWidth"),
        DefaultValue( -1 ),
        LocalizedCategory("LC_Appearance")
		]
		public int DropDownListWidth
		{
			get 
			{ 
				return this.ValueList.DropDownListWidth;
			}
			set
			{
				this.ValueList.DropDownListWidth = value;
			}
		}
		#endregion DropDownListWidth

		#region DropDownStyle

		/// <summary>
		/// Gets or sets the style of the combo editor
		/// </summary>
		[
        LocalizedDescription("LD_UltraComboEditorColumn_P_DropDownStyle"),
        LocalizedCategory("LC_Behavior"),
        DefaultValue( Infragistics.Win.DropDownStyle.DropDown )
		]
		public DropDownStyle DropDownStyle
		{
			get { return this.dropDownStyle; }
			set { this.dropDownStyle = value; }
		}
		#endregion DropDownStyle

		#region HasMRUList

		/// <summary>
		/// Indicates whether the combo editor remembers a list of recently used items. MRU stands for Most Recently Used items.
		/// </summary>
		[
        LocalizedDescription("LD_UltraComboEditorColumn_P_HasMRUList"),
        LocalizedCategory("LC_Behavior"),
        DefaultValue( false )
		]
		public virtual bool HasMRUList
		{
			get
			{
				return this.EditorWithCombo.HasMRUList;
			}
			set
			{
				if ( value != this.EditorWithCombo.HasMRUList )
				{
					this.EditorWithCombo.HasMRUList = value;					
				}
			}
		}
		#endregion // HasMRUList

		#region MaxDropDownItems

		/// <summary>
		/// Determines the maximum number of items that will be visible when the combo is dropped down. If there are more items in the list than the value of this property, a scrollbar will appear in the drop down for scrolling to the additional items.
		/// </summary>
		[
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_UltraComboEditorColumn_P_MaxDropDownItems"),
        DefaultValue( 8 )
		]
		public int MaxDropDownItems
		{
			get
			{
				return this.ValueList.MaxDropDownItems;
			}
			set
			{
				if ( this.ValueList.MaxDropDownItems != value )
				{
					this.ValueList.MaxDropDownItems = value;
				}
			}
		}
		#endregion // MaxDropDownItems

		#region MaxMRUItems

		/// <summary>
		/// Indicates the maximum number of items that will be remembered in the most recently used list
		/// </summary>
		[
        LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_UltraComboEditorColumn_P_MaxMRUItems"),
        DefaultValue( 10 )
		]
		public virtual int MaxMRUItems
		{
			get
			{
				return this.EditorWithCombo.MaxMRUItems;
			}
			set
			{
				if ( value != this.EditorWithCombo.MaxMRUItems )
				{
					this.EditorWithCombo.MaxMRUItems = value;					
				}
			}
		}
		#endregion // MaxMRUItems

		#region MRUList

		/// <summary>
		/// List of most recently used items. This array can be set to a different set of values. If the maximum items setting is set to a non-zero value, setting this list will cause the combo to remember the last N items in the list where N is the maximum items setting. If the maximum items setting is not a positive value, setting this list will not have any effect and the MRUList will always stay empty. During run-time, the most recently picked item will be recorded in this list. Also, note that the HasMRUList property needs to be true in order to record recently used items in this list. This list could be persisted between application runs by using the appropriate serializer.
		/// </summary>
		[
        LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_UltraComboEditorColumn_P_MRUList")
		]
		public virtual object[] MRUList
		{
			get
			{
				return this.EditorWithCombo.MRUList;
			}
			set
			{
				if ( this.EditorWithCombo.MRUList != value )
				{
					this.EditorWithCombo.MRUList = value;					
				}
			}
		}
		/// <summary>
		/// Indicates whether contents of MRUList should be persisted in designer.
		/// </summary>
		/// <returns>True if should be persisted.</returns>
		protected bool ShouldSerializeMRUList( )
		{
			return this.EditorWithCombo.InternalMRUList.Count > 0;
		}

		/// <summary>
		/// Resets MRUList
		/// </summary>
		public void ResetMRUList( )
		{
			this.EditorWithCombo.InternalMRUList.Clear( );
        }
        #endregion // MRUList

		#region SortStyle

		/// <summary>
		/// Determines how the items in the list are sorted. Ascending means the items are sorted in ascending order. Descending means the items are sorted in descending order. Default value is None rendering the list unsorted.
		/// </summary>
		[
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_UltraComboEditorColumn_P_SortStyle"),
        DefaultValue( ValueListSortStyle.None )
		]
		public virtual ValueListSortStyle SortStyle
		{
			get
			{
				return this.ValueList.SortStyle;
			}
			set
			{
				if ( this.ValueList.SortStyle != value )
				{
					// If switching sort style while dropdown is up,
					// close it up.
					//
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp( );

					this.ValueList.SortStyle = value;
				}
			}
		}
		#endregion // SortStyle

		#region ValueList

		/// <summary>
		/// Returns or sets the list of values displayed in the combo.
		/// </summary>
		[
        LocalizedDescription("LD_UltraComboEditorColumn_P_ValueList"),
        LocalizedCategory("LC_Behavior")
		]
		public virtual ValueList ValueList
		{
			get 
			{
				if ( this.valueList == null )
				{
					// create the default value list.
					this.valueList = new ValueList();

					// hookup property change notifications
					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.valueList;
			}

			set
			{
				// unhook property change notifications
				if ( this.valueList != null )
				{
					this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				}

				this.valueList = value;

				// hookup property change notifications
				if ( this.valueList != null )
					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;

				this.SafeDirtyChildElements( );
			}
		}
		#endregion // ValueList

		#endregion // Public/Internal Methods, Props

        #region Private/Internal Class ColumnOwner

        /// <summary>
        /// Base class columns owners used in ultra drop down editor columns family.
        /// </summary>
        protected class ColumnOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
        {
            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="column">The derived UltraTextDropDownEditorColumnBase instance</param>
            public ColumnOwner( UltraComboEditorColumn column )
                : base( column )
            {
            }
            #endregion Constructor

            #region Private Properties

            private UltraComboEditorColumn UltraComboEditorColumn
            {
                get
                {
                    return this.Column as UltraComboEditorColumn;
                }
            }
            #endregion Private Properties

            #region Base class overrides
            #region GetValueList
            /// <summary>
            /// Returns the column's value list
            /// </summary>
            /// <param name="ownerContext">The owner context object that was used when returning the value list.</param>
            public override IValueList GetValueList( object ownerContext )
            {
                return this.UltraComboEditorColumn.ValueList;
            }

            #endregion //GetValueList

            #region MustSelectFromList
            /// <summary>
            /// Determines whether the user is allowed/restricted to edit values other than ones in the value list.
            /// </summary>
            /// <param name="ownerContext">The owner context object that was used when returning the value list.</param>
            public override bool MustSelectFromList( object ownerContext )
            {
                return this.UltraComboEditorColumn.DropDownStyle == Infragistics.Win.DropDownStyle.DropDownList;
            }
            #endregion MustSelectFromList
            #endregion Base class overrides
        }
        #endregion Private Classe ColumnOwner		
	}
}
