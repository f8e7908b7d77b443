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
	ToolboxBitmapAttribute(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraDateTimeEditor.bmp"),
	]
	public class UltraDateTimeEditorColumn : UltraMaskEditorColumnBase
	{		

		#region Private Members

		private static readonly object EVENT_AFTERCLOSEUP = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();

		private AppearanceHolder dropDownAppearanceHolder;
		#endregion // Private Members

        #region Constructor
        // DEVNOTE: We need to create a parameterless ctor since columns can be declared in 
        // the designer and instantiated at design time. I would have prefered to 
        // add the IComponent-based ctor and remove the parameterless one. The IC-base 
        // one might also be called by the runtime generated code in the VS.Net 2003 IDE.
        /// <summary>
        /// Initializes a new <see cref="UltraDateTimeEditorColumn"/>
        /// </summary>
        public UltraDateTimeEditorColumn()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UltraDateTimeEditorColumn"/>
		/// </summary>
		/// <param name="container">An object that implements <see cref="IContainer"/></param>
		public UltraDateTimeEditorColumn( IContainer container ) : base( container )
		{
		}
		#endregion // Constructor

		#region Overrides

        #region CreateEditor
        /// <summary>
        /// Creates a new editor that should be used for displaying, selecting and editing values.
        /// </summary>
        /// <returns>An <see cref="EmbeddableEditorBase"/> derived instance.</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            return new DateTimeEditor( this.Owner );
        }
        #endregion // CreateEditor

		#region InitializeEditor
		/// <summary>
		/// Called for additional initialization of the embeddable editor.
		/// </summary>
		protected override void InitializeEditor()
		{			
			base.InitializeEditor();

			// Need to hook up the events for the DateTimeEditor.
			//
            this.DateTimeEditor.AfterCloseUp += new System.EventHandler( this.EditorWithCombo_AfterCloseUp );
            this.DateTimeEditor.AfterDropDown += new System.EventHandler( this.EditorWithCombo_AfterDropDown );
            this.DateTimeEditor.BeforeDropDown += new System.ComponentModel.CancelEventHandler( this.EditorWithCombo_BeforeDropDown );
        }
		#endregion InitializeEditor

        #region CreateOwner
        /// <summary>
        /// Creates column owner.
        /// </summary>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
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
        protected override void Dispose(bool disposing)
        {
            this.DateTimeEditor.AfterCloseUp -= new System.EventHandler( this.EditorWithCombo_AfterCloseUp );
            this.DateTimeEditor.AfterDropDown -= new System.EventHandler( this.EditorWithCombo_AfterDropDown );
            this.DateTimeEditor.BeforeDropDown -= new System.ComponentModel.CancelEventHandler( this.EditorWithCombo_BeforeDropDown );

		    if ( null != this.dropDownAppearanceHolder )
		    {
				this.dropDownAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.dropDownAppearanceHolder = null;
			}

            base.Dispose(disposing);
        }
        #endregion //Dispose

        #region InitializeFrom

        /// <summary>
        /// Initializes this column's properties from the passed in column
        /// </summary>
        /// <param name="source">The column to initialize this column from.</param>
        protected override void InitializeFrom(UltraColumnBase source)
        {
            base.InitializeFrom(source);

            // Verify the source is of this type
            //
            UltraDateTimeEditorColumn column = source as UltraDateTimeEditorColumn;

            if (column == null)
                return;

			this.DropDownCalendarAlignment = column.DropDownCalendarAlignment;

			if ( column.HasDropDownAppearance )
				this.DropDownAppearance = column.DropDownAppearance.Clone() as AppearanceBase;
			else if ( this.HasDropDownAppearance )
				this.ResetDropDownAppearance();
        }
		#endregion // InitializeFrom

        #endregion // Overrides

        #region StandardValue Specific Methods, Events, Props


        #region DropDown
        /// <summary>
        /// Drops down the calendar if the dropdown button is not displayed.
        /// </summary>
        /// <returns>True if the calendar was dropped down.</returns>
        public bool DropDown()
		{
			this.DataGridView.Focus();

			if ( !this.DateTimeEditor.IsInEditMode )
				return false;

			return this.DateTimeEditor.DropDown();
		}
		#endregion // DropDown

		#region Events

		/// <summary>
		/// Event is generated after dropping down the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraDateTimeEditorColumn_E_AfterDropDown")]
		public event System.EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
		}

		/// <summary>
		/// Event is generated after closing up the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraDateTimeEditorColumn_E_AfterCloseUp")]
		public event System.EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
		}

		/// <summary>
		/// Event is generated before dropping down the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraDateTimeEditorColumn_E_BeforeDropDown")]
		public event CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN, value );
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
		#endregion // Events

		#region Raising Events

		/// <summary>
		/// Raises the AfterCloseUp event.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected virtual void OnAfterCloseUp( System.EventArgs e )
		{
			System.EventHandler eventHandler = (System.EventHandler)this.Events[ UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP ];

			if ( null != eventHandler )
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the AfterDropDown event.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected virtual void OnAfterDropDown( System.EventArgs e )
		{
			System.EventHandler eventHandler = (System.EventHandler)this.Events[ UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN ];

			if ( null != eventHandler )
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the BeforeDropDown event.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected virtual void OnBeforeDropDown( System.EventArgs e )
		{
			System.ComponentModel.CancelEventHandler eventHandler = this.Events[ UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN ] as System.ComponentModel.CancelEventHandler;

			if ( null != eventHandler )
				eventHandler( this, e as System.ComponentModel.CancelEventArgs ?? new System.ComponentModel.CancelEventArgs( ) );
		}
		#endregion // Raising Events
		#endregion // StandardValue Specific Methods, Events, Props

		#region Private Methods, Properties

		private DateTimeEditor DateTimeEditor
		{
			get { return this.Editor as DateTimeEditor; }
		}
		#endregion // Private Methods

		#region Public Methods, Properties

		#region DropDownAppearance
		/// <summary>
		/// Specifies the appearance of the dropdown calendar.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraDateTimeEditorColumn_P_DropDownAppearance"),

		// Don't set designer serialization visibility to content as that will cause the DropDownAppearance and its 
		// subproperties to be serialized to far more than required. Make it Visible explicitely.
		//
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public AppearanceBase DropDownAppearance
		{
			get
			{
				if ( this.dropDownAppearanceHolder == null )
				{
					this.dropDownAppearanceHolder = new AppearanceHolder();
					this.dropDownAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.dropDownAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.dropDownAppearanceHolder ||
					false == this.dropDownAppearanceHolder.HasAppearance ||
					value != this.dropDownAppearanceHolder.Appearance )
				{
					if ( this.dropDownAppearanceHolder == null )
					{
						this.dropDownAppearanceHolder = new AppearanceHolder();
						this.dropDownAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					this.dropDownAppearanceHolder.Appearance = value;
					
					// dirty the child elements
					//
					this.SafeDirtyChildElements( );
				}
			}
		}	

		/// <summary>
		/// Indicates whether the column has a DropDownAppearance instance.  Calling this
		/// property will not create an instance the object.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="DropDownAppearance"/>
		[Browsable(false), EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool HasDropDownAppearance
		{
			get
			{
				if ( this.dropDownAppearanceHolder != null )
					return this.dropDownAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Determines whether the properties of the DropDownAppearance should
		/// be serialized.
		/// </summary>
		/// <returns>True if the appearance should be serialized.</returns>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="DropDownAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeDropDownAppearance()
		{
			if ( this.HasDropDownAppearance )
				return this.dropDownAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the dropdown appearance.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDropDownAppearance()
		{
			if ( this.HasDropDownAppearance )
				this.dropDownAppearanceHolder.Reset();
		}
		#endregion // DropDownAppearance

		#region DropDownCalendarAlignment

		/// <summary>
		/// Determines the dropdown calendar alignment in relation to the date time editor. Default value of Left indicates that the calendar will be aligned with the column's left edge. Setting this property to right will align the calendar with the column's right edge. If the dropdown calendar is not wide enough to cover the whole column when aligned with left column edge, then setting this property to Right will align the drop down calendar with the right column edge. Setting this property to Left will align the drop down calendar with the left column edge if the calendar is not wide enough to cover the whole column when aligned with right column edge.
		/// </summary>
		[
		LocalizedDescription("LD_UltraDateTimeEditorColumn_P_DropDownCalendarAlignment"),
		LocalizedCategory("LC_Appearance")
		]
		public DropDownListAlignment DropDownCalendarAlignment
		{
			get 
			{ 
				return this.DateTimeEditor.DropDownListAlignment;
			}
			set
			{
				if ( this.DateTimeEditor.DropDownListAlignment != value )
				{
					this.DateTimeEditor.DropDownListAlignment = value;					
				}
			}
		}
		#endregion // DropDownCalendarAlignment

		#region ColumnOwner
		/// <summary>
		/// Base class columns owners used in ultra drop down editor columns family.
		/// </summary>
		protected class ColumnOwner : UltraMaskEditorColumnBase.ColumnOwner
		{
            #region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="column">The derived UltraDateTimeEditorColumn instance</param>
			public ColumnOwner( UltraDateTimeEditorColumn column )
                :base( column )
			{
			}
            #endregion Constructor

            #region Base class overrides

            #region GetDataType
            /// <summary>
            /// Returns the data type of the value stored in the column
            /// </summary>
            /// <param name="ownerContext">The owner context object passed into the embeddable editor.</param>
            /// <returns>The DateTime type.</returns>
            public override System.Type GetDataType( object ownerContext )
            {
                return typeof(DateTime);
            }
			#endregion GetDataType
            #endregion Base class overrides
		}
        #endregion Private Classe ColumnOwner

		#endregion Public Methods, Properties

	}
}
