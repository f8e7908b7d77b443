namespace Infragistics.Win.UltraDataGridView
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;


    using Infragistics.Win;
    using Infragistics.Win.UltraDataGridView;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinEditors;
    
    #endregion //Using directives

	/// <summary>
	/// A class that represents a column whose cells contain button elements.
	/// </summary>
    public abstract class UltraEditorButtonColumnBase : UltraColumnBase
        , IImageListProvider
    {
        #region Class Members


        internal DefaultableBoolean selectAllText = DefaultableBoolean.Default;

        /// <summary>
        /// the AppearanceHolder for the cell button area
        /// </summary>
        private AppearanceHolder cellButtonAppearanceHolder = null;


        private ShowInkButton showInkButton = ShowInkButton.Default;

		private AppearancesCollection appearances = null;

		private ImageList imageList = null;


		#region Event Keys

		// These 7 objects are the keys used to store the event handlers that are
		// raised for the events of the underlying EmbeddableEditorButtonBase.
		// They are defined here because we want these event handlers to be public. 

		private static readonly object EVENT_AFTEREDITORBUTTONCHECKSTATECHANGED			= new object();
		private static readonly object EVENT_AFTEREDITORBUTTONCLOSEUP					= new object();
		private static readonly object EVENT_BEFOREEDITORBUTTONCHECKSTATECHANGED		= new object();
		private static readonly object EVENT_BEFOREEDITORBUTTONDROPDOWN					= new object();
		private static readonly object EVENT_EDITORBUTTONCLICK							= new object();
		private static readonly object EVENT_EDITORSPINBUTTONCLICK						= new object();
		private static readonly object EVENT_INITIALIZEEDITORBUTTONCHECKSTATE			= new object();
		
		#endregion //Event Keys
	
		#endregion //Class Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraEditorButtonColumnBase"/> class.
		/// </summary>
		public UltraEditorButtonColumnBase() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraEditorButtonColumnBase"/> class.
		/// </summary>
		/// <param name="container"><see cref="IContainer"/> object.</param>
		public UltraEditorButtonColumnBase(IContainer container) : base(container)
		{
		}

		#endregion //Constructor

		#region Protected Properties

		/// <summary>
		/// Returns the editor as an EmbeddableEditorButtonBase
		/// </summary>
		private EmbeddableEditorButtonBase EmbeddableEditorButtonBase
		{
			get
			{ 	
				return this.Editor as EmbeddableEditorButtonBase;
			}
		}

		#endregion //Protected Properties

		#region Events

		#region AfterEditorButtonCheckStateChanged

		/// <summary>
		/// Occurs after the editor button check state has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_AfterEditorButtonCheckStateChanged") ]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler AfterEditorButtonCheckStateChanged
		{
			add
			{
			   Events.AddHandler(  EVENT_AFTEREDITORBUTTONCHECKSTATECHANGED, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_AFTEREDITORBUTTONCHECKSTATECHANGED, value );
			}
		}
		#endregion //AfterEditorButtonCheckStateChanged
		
		#region AfterEditorButtonCloseUp

		/// <summary>
		/// Occurs after a button with a drop-down window has closed up.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_AfterEditorButtonCloseUp")]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler AfterEditorButtonCloseUp
		{
			add
			{
			   Events.AddHandler(  EVENT_AFTEREDITORBUTTONCLOSEUP, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_AFTEREDITORBUTTONCLOSEUP, value );
			}
        }
        #endregion //AfterEditorButtonCloseUp
		
		#region BeforeEditorButtonCheckStateChanged

		/// <summary>
		/// Occurs before the editor button check state has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_BeforeEditorButtonCheckStateChanged")]
		[LocalizedCategory("LC_Action")]
		public event BeforeCheckStateChangedEventHandler BeforeEditorButtonCheckStateChanged
		{
			add
			{
			   Events.AddHandler(  EVENT_BEFOREEDITORBUTTONCHECKSTATECHANGED, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_BEFOREEDITORBUTTONCHECKSTATECHANGED, value );
			}
        }
        #endregion //BeforeEditorButtonCheckStateChanged
		
		#region BeforeEditorButtonDropDown

		/// <summary>
		/// Occurs before a drop down button is about to display its drop-down window.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_BeforeEditorButtonDropDown")]
		[LocalizedCategory("LC_Action")]
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown
		{
			add
			{
			   Events.AddHandler(  EVENT_BEFOREEDITORBUTTONDROPDOWN, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_BEFOREEDITORBUTTONDROPDOWN, value );
			}
        }
        #endregion //BeforeEditorButtonDropDown
		
		#region EditorButtonClick

		/// <summary>
		/// Occurs when an editor button is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_EditorButtonClick")]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler EditorButtonClick
		{
			add
			{
			   Events.AddHandler(  EVENT_EDITORBUTTONCLICK, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_EDITORBUTTONCLICK, value );
			}
        }
        #endregion //EditorButtonClick
		
		#region EditorSpinButtonClick

		/// <summary>
		/// Occurs when a spinner button is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_EditorSpinButtonClick")]
		[LocalizedCategory("LC_Action")]
		public event SpinButtonClickEventHandler EditorSpinButtonClick
		{
			add
			{
			   Events.AddHandler(  EVENT_EDITORSPINBUTTONCLICK, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_EDITORSPINBUTTONCLICK, value );
			}
        }
        #endregion //EditorSpinButtonClick
		
		#region InitializeCheckState

		/// <summary>
		/// This event is generated when the toggle button's state needs to be initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_InitializeEditorButtonCheckState")]
		[LocalizedCategory("LC_Action")]
		public event InitializeCheckStateEventHandler InitializeEditorButtonCheckState
		{
			add
			{
			   Events.AddHandler(  EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value );
			}
        }
		#endregion //InitializeCheckState

		#endregion //Events
    
		#region Methods

		#region Private Methods

		private void EmbeddableEditorButtonBase_AfterEditorButtonCheckStateChanged(object sender, EditorButtonEventArgs e)
		{			
			this.OnAfterEditorButtonCheckStateChanged( e );
		}

        private void EmbeddableEditorButtonBase_AfterEditorButtonCloseUp(object sender, EditorButtonEventArgs e)
        {			
			this.OnAfterEditorButtonCloseUp( e );
		}

        private void EmbeddableEditorButtonBase_BeforeEditorButtonCheckStateChanged(object sender, BeforeCheckStateChangedEventArgs e)
		{			
			this.OnBeforeEditorButtonCheckStateChanged( e );
		}

        private void EmbeddableEditorButtonBase_BeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
        {			
			this.OnBeforeEditorButtonDropDown( e );
		}

        private void EmbeddableEditorButtonBase_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {			
			this.OnEditorButtonClick( e );
		}

        private void EmbeddableEditorButtonBase_EditorSpinButtonClick(object sender, SpinButtonClickEventArgs e)
		{			
			this.OnEditorSpinButtonClick( e );
		}

        private void EmbeddableEditorButtonBase_InitializeEditorButtonCheckState(object sender, InitializeCheckStateEventArgs e)
		{			
			this.OnInitializeEditorButtonCheckState( e );			
		}

		#endregion //Private Methods

		#region Protected Methods

        /// <summary>
        /// Releases the unmanaged resources used by the column and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
			// Remove event handlers on the editor events
			this.EmbeddableEditorButtonBase.AfterEditorButtonCheckStateChanged -= new EditorButtonEventHandler(EmbeddableEditorButtonBase_AfterEditorButtonCheckStateChanged);			
			this.EmbeddableEditorButtonBase.AfterEditorButtonCloseUp -= new EditorButtonEventHandler(EmbeddableEditorButtonBase_AfterEditorButtonCloseUp);
			this.EmbeddableEditorButtonBase.BeforeEditorButtonCheckStateChanged -= new BeforeCheckStateChangedEventHandler(EmbeddableEditorButtonBase_BeforeEditorButtonCheckStateChanged);
			this.EmbeddableEditorButtonBase.BeforeEditorButtonDropDown -= new BeforeEditorButtonDropDownEventHandler(EmbeddableEditorButtonBase_BeforeEditorButtonDropDown);
			this.EmbeddableEditorButtonBase.EditorButtonClick -= new EditorButtonEventHandler(EmbeddableEditorButtonBase_EditorButtonClick);
			this.EmbeddableEditorButtonBase.EditorSpinButtonClick -= new SpinButtonClickEventHandler(EmbeddableEditorButtonBase_EditorSpinButtonClick);
			this.EmbeddableEditorButtonBase.InitializeEditorButtonCheckState -= new InitializeCheckStateEventHandler(EmbeddableEditorButtonBase_InitializeEditorButtonCheckState);

			// Release the appearance holders.
			// 
			if ( null != this.cellButtonAppearanceHolder )
			{
				this.cellButtonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.cellButtonAppearanceHolder = null;
			}

            base.Dispose( disposing );
        }

        /// <summary>
        /// Initializes the editor based on the editor type.
        /// </summary>
        protected override void InitializeEditor()
        {
            base.InitializeEditor();

			// Add event handlers on the editor events
			this.EmbeddableEditorButtonBase.AfterEditorButtonCheckStateChanged += new EditorButtonEventHandler(EmbeddableEditorButtonBase_AfterEditorButtonCheckStateChanged);			
			this.EmbeddableEditorButtonBase.AfterEditorButtonCloseUp += new EditorButtonEventHandler(EmbeddableEditorButtonBase_AfterEditorButtonCloseUp);
			this.EmbeddableEditorButtonBase.BeforeEditorButtonCheckStateChanged += new BeforeCheckStateChangedEventHandler(EmbeddableEditorButtonBase_BeforeEditorButtonCheckStateChanged);
			this.EmbeddableEditorButtonBase.BeforeEditorButtonDropDown += new BeforeEditorButtonDropDownEventHandler(EmbeddableEditorButtonBase_BeforeEditorButtonDropDown);
			this.EmbeddableEditorButtonBase.EditorButtonClick += new EditorButtonEventHandler(EmbeddableEditorButtonBase_EditorButtonClick);
			this.EmbeddableEditorButtonBase.EditorSpinButtonClick += new SpinButtonClickEventHandler(EmbeddableEditorButtonBase_EditorSpinButtonClick);
			this.EmbeddableEditorButtonBase.InitializeEditorButtonCheckState += new InitializeCheckStateEventHandler(EmbeddableEditorButtonBase_InitializeEditorButtonCheckState);
        }
	
		#endregion //Protected Methods

		#region Internal Methods

		/// <summary>
		/// Gets called when the <see cref="UltraDataGridViewCell">cell</see> receives a mouse down event.
		/// </summary>
		/// <param name="e"><see cref="DataGridViewCellMouseEventArgs"/> class.</param>
        protected internal override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {			
			UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;
			this.shouldEnterEditMode = cell == cell.DataGridView.CurrentCell;

			base.OnCellMouseDown( e );
        }

		/// <summary>
		/// Prepares the cell for editing. If the cell type supports editing, this method makes sure the editor gets into edit mode so the users can start editing right away.
		/// </summary>
		/// <param name="selectAll">A <strong>Boolean</strong> whose value indicates whether the text should be selected. Depends on what key the user pressed.</param>
		/// <param name="cell"><see cref="UltraDataGridViewCell"/> object.</param>
		protected internal override void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
            // Do this only when there isn't a concrete editor already in edit mode
            // When you click on a check box, ShouldEnterEditModeResolved will be false
            if (this.ShouldEnterEditModeResolved)
            {
				// We don't want to enter edit when we're in mouse click.
				//				
				if ( cell.EditorIsInEditMode )
					return;
				else
				{
					// Set this to false in case this method was called due to the user 
					// having pressed a key while the cell was selected.
					//
					this.shouldEnterEditMode = false;

					cell.Selected = false; 
					
                    this.Editor.EnterEditMode(ControlUIElement.GetElementFromCell(cell));
                    ProcessMouseDown(cell);
                    ProcessMouseUp(cell);

					this.lastEditorInEditMode = this.Editor;

					// Select text when editing cell
					//
					// if this is a text type
					//
					if ( this.Editor.SupportsSelectableText )
					{
						// default to not setting 
						//
						bool setSelectInfo = false;

						//if editor is in edit mode and appropriate key has been pressed
						// do the select.
						//
						if ( this.Editor.IsInEditMode )
						{
							// if the user has placed overrides in the release version
							// use that regardless.
							//
							if (this.selectAllText == DefaultableBoolean.True)
							{
								setSelectInfo = true;				
							}
							else if (this.selectAllText == DefaultableBoolean.False)
							{
								setSelectInfo = false;				
							}
							else
							{
								setSelectInfo = selectAll;
							}
						}
                        
                        if (setSelectInfo)
                        {
                            // set selection start to 0 and the select to length to text length
                            // 
                            this.Editor.SelectionStart = 0;
                            
                            // Make sure we don't get the string length of a null value
                            if (this.Editor.Value != null)
                            this.Editor.SelectionLength = this.Editor.Value.ToString().Length;
                        }
                        else
                        {
                            //set caret to end of string
                            //
                            if (this.Editor.Value != null)
                            {
                            this.Editor.SelectionStart = this.Editor.Value.ToString().Length;
                            }
                            //select nothing
                            this.Editor.SelectionLength = 0;
                        }

					}					
				}                
            }

		}

		/// <summary>
		/// Resolves the appearance for a particular column phase
		/// </summary>
		/// <param name="ownerContext">An optional context related to the owner that's resolving the <see cref="AppearanceData"/>. Typically, this object instance is related to a specific visual element that is requesting the <see cref="AppearanceData"/>, but this can vary from owner to owner.</param>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to update with the resolved values.</param>
		/// <param name="requestedProps">The appearance properties to resolve.</param>
		/// <param name="area">The <see cref="EmbeddableEditorArea"/> for which resolution is occurring.</param>
		/// <param name="hotTracking">Indicates if hot tracking is occurring for an area within the embeddable element.</param>
		/// <param name="customArea">When <paramref name="area"/> is <see cref="EmbeddableEditorArea.Other"/>, this is a custom string that indicates the name of the custom area.</param>
		/// <param name="phase">Determines the phase of cell appearance are being resolved.</param>
		protected internal override void ResolveAppearancePhase(
			object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea,
			AppearancePhase phase
			)
		{
			// Get the cell button control appearance.
			//
			if ( area == EmbeddableEditorArea.Button )
				this.CellButtonAppearance.MergeData( ref appearance, ref requestedProps );

			base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area,
				hotTracking, customArea, phase );
		}

		#endregion //Internal Methods

		#region Public Methods

        /// <summary>
        /// Closes the drop-down of any editor button that is currently dropped down.
        /// </summary>
        public virtual void CloseUp()
        {
            if (this.EmbeddableEditorButtonBase.HasButtonsLeft)
                CloseDropDownHelper(this.EmbeddableEditorButtonBase.ButtonsLeftInternal);

            if (this.EmbeddableEditorButtonBase.HasButtonsRight)
                CloseDropDownHelper(this.EmbeddableEditorButtonBase.ButtonsRightInternal);
        }
        
		private static void CloseDropDownHelper(EditorButtonsCollection buttons)
		{
			EditorButtonBase button;
			DropDownEditorButtonBase dropDownButton;
			foreach (EditorButtonBase tempLoopVar_button in buttons)
			{
				button = tempLoopVar_button;
				dropDownButton = button as DropDownEditorButtonBase;
				if (dropDownButton != null && dropDownButton.IsDroppedDown)
					dropDownButton.CloseUp();
			}
		}

        /// <summary>
        /// Raises the InitializeEditorButtonCheckState event
        /// </summary>
        /// <param name="e">A InitializeCheckStateEventArgs.</param>
        protected virtual void OnInitializeEditorButtonCheckState(InitializeCheckStateEventArgs e)
        {			
			InitializeCheckStateEventHandler handler = (InitializeCheckStateEventHandler)this.Events[UltraEditorButtonColumnBase.EVENT_INITIALIZEEDITORBUTTONCHECKSTATE];
			
			if( null != handler )
				handler(this,e);
		}
        /// <summary>
        /// Raises the BeforeEditorButtonCheckStateChanged event
        /// </summary>
        /// <param name="e">A BeforeCheckStateChangedEventArgs.</param>
        protected virtual void OnBeforeEditorButtonCheckStateChanged(BeforeCheckStateChangedEventArgs e)
        {			
			BeforeCheckStateChangedEventHandler handler = (BeforeCheckStateChangedEventHandler)this.Events[UltraEditorButtonColumnBase.EVENT_BEFOREEDITORBUTTONCHECKSTATECHANGED];
			
			if( null != handler )
				handler(this,e);
		}

        /// <summary>
        /// Raises the AfterEditorButtonCheckStateChanged event
        /// </summary>
        /// <param name="e">A EditorButtonEventArgs that contains the event data.</param>
        protected virtual void OnAfterEditorButtonCheckStateChanged(EditorButtonEventArgs e)
        {			
			EditorButtonEventHandler handler = (EditorButtonEventHandler)this.Events[UltraEditorButtonColumnBase.EVENT_AFTEREDITORBUTTONCHECKSTATECHANGED];
			
			if( null != handler )
				handler(this,e);
		}
        /// <summary>
        /// Raises the EditorButtonClick event
        /// </summary>
        /// <param name="e">A EditorButtonEventArgs that contains the event data.</param>
        protected virtual void OnEditorButtonClick(EditorButtonEventArgs e)
        {			
			EditorButtonEventHandler handler = (EditorButtonEventHandler)this.Events[UltraEditorButtonColumnBase.EVENT_EDITORBUTTONCLICK];
			
			if( null != handler )
				handler(this,e);
		}
        /// <summary>
        /// Raises the EditorSpinButtonClick event
        /// </summary>
        /// <param name="e">A SpinButtonClickEventArgs that contains the event data.</param>
        protected virtual void OnEditorSpinButtonClick(SpinButtonClickEventArgs e)
        {			
			SpinButtonClickEventHandler handler = (SpinButtonClickEventHandler)this.Events[UltraEditorButtonColumnBase.EVENT_EDITORSPINBUTTONCLICK];
			
			if( null != handler )
				handler(this,e);
		}
        /// <summary>
        /// Raises the BeforeEditorButtonDropDown event
        /// </summary>
        /// <param name="e">A BeforeEditorButtonDropDownEventArgs that contains the event data.</param>
        protected virtual void OnBeforeEditorButtonDropDown(BeforeEditorButtonDropDownEventArgs e)
        {
            BeforeEditorButtonDropDownEventHandler handler = (BeforeEditorButtonDropDownEventHandler)this.Events[UltraEditorButtonColumnBase.EVENT_BEFOREEDITORBUTTONDROPDOWN];
			
			if( null != handler )
				handler(this,e);
		}
        /// <summary>
        /// Raises the AfterEditorButtonCloseUp event
        /// </summary>
        /// <param name="e">A EditorButtonEventArgs that contains the event data.</param>
        protected virtual void OnAfterEditorButtonCloseUp(EditorButtonEventArgs e)
        {			
			EditorButtonEventHandler handler = (EditorButtonEventHandler)this.Events[UltraEditorButtonColumnBase.EVENT_AFTEREDITORBUTTONCLOSEUP];
			
			if( null != handler )
				handler(this,e);
		}

		/// <summary>
		/// Initializes the properties of this instance to the values of the specified <see cref="UltraColumnBase"/>. This method is used internally
		/// by the infragistics development team and is not meant for general use.
		/// </summary>
		/// <param name="source">The source object to initialize to.</param>
		protected override void InitializeFrom(UltraColumnBase source)
		{
			base.InitializeFrom (source);
			
			UltraEditorButtonColumnBase sourceEditorButtonColumn = source as UltraEditorButtonColumnBase;
						
			if (null == sourceEditorButtonColumn)
				return;



			// Clone the cell button appearance if it has one, else reset it.
			
			if (sourceEditorButtonColumn.HasCellButtonAppearance)
				this.CellButtonAppearance = sourceEditorButtonColumn.CellButtonAppearance.Clone() as AppearanceBase;
			else if (this.HasCellButtonAppearance)
				this.ResetCellButtonAppearance();

			this.imageList = sourceEditorButtonColumn.ImageList;
			this.showInkButton = sourceEditorButtonColumn.showInkButton;

			// If the source has appearances, append to ensure the userStyles are cloned and replaced.
			// Otherwise, if the destination has appearances, clear the appearances.
			if ( null != sourceEditorButtonColumn.appearances &&
				sourceEditorButtonColumn.appearances.Count > 0 )
			{
				this.Appearances.Clear();
				this.Appearances.CloneAndAppendContents(sourceEditorButtonColumn.Appearances);
			}
			else
			{
				if ( null != this.appearances )
					this.appearances.Clear();
			}

			// Initialize button collection from the source button collections.
			if ( sourceEditorButtonColumn.ButtonsLeft.Count > 0 )
				this.ButtonsLeft.InitializeFrom(sourceEditorButtonColumn.ButtonsLeft);
			else if( this.ButtonsLeft.Count > 0 )
				this.ButtonsLeft.Clear();

			if ( sourceEditorButtonColumn.ButtonsRight.Count > 0 )
				this.ButtonsRight.InitializeFrom(sourceEditorButtonColumn.ButtonsRight);
			else if( this.ButtonsRight.Count > 0 )
				this.ButtonsRight.Clear();
		}

		/// <summary>
		/// Returns the <see cref="AppearancesCollection"/> which contains zero or more <see cref="Infragistics.Win.Appearance"/> objects. 
		/// </summary>
		/// <value>A <strong>AppearanceBase</strong> collection that contains <see cref="Infragistics.Win.Appearance"/> objects.</value>
		/// <remarks>The appearance collection overrides in the various groups and layout take precedence over the individual properties of the column.</remarks>
		/// <seealso cref="UltraColumnBase.CellAppearance"/>
		/// <seealso cref="UltraColumnBase.HeaderAppearance"/>
		[ LocalizedCategory("LC_Appearance")  ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ LocalizedDescription("LD_UltraEditorButtonColumnBase_P_Appearances") ]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
					this.appearances = new AppearancesCollection(this);

				return this.appearances;	
			}
		}

		/// <summary>
		/// Determines whether the collection is different from its default values and therefore needs to be serialized.
		/// </summary>
		/// <returns>A boolean value indicating whether the <see cref="UltraEditorButtonColumnBase.Appearances"/> collection needs to be serialized</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeAppearances()
		{
			return (null != this.appearances && this.appearances.Count > 0);
		}

		/// <summary>
		/// Resets the <see cref="Appearances"/> collection to its default value by removing all of its items.
		/// </summary>
		public void ResetAppearances()
		{
			if ( null != this.appearances )
				this.appearances.Clear();
		}

        /// <summary>
        /// Returns the custom editor buttons on the left side. When the button that you have added 
        /// via this property is clicked, the base class raises events like EditorButtonClick 
        /// and fires on this column.
        /// </summary>
        /// <value>A EditorButtonsCollection collection of EditorButtonBase objects.</value>
        /// <remarks>
        /// <p class="body">Buttons shown on the left side of this column's cells' text.</p>
        /// <p class="body">This is a collection of EditorButtonBase objects. When the button that 
        /// you have added via this property is clicked, the base class raises events like EditorButtonClick 
        /// and fires on this column.</p>
        /// </remarks>
        
        [ LocalizedDescription("LD_UltraEditorButtonColumnBase_P_ButtonsLeft") ]
        [MergableProperty(false)]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
        public EditorButtonsCollection ButtonsLeft
		{
			get { return this.EmbeddableEditorButtonBase.ButtonsLeft; }
		}

		/// <summary>
		/// Determines whether the collection is different from its default values and therefore needs to be serialized.
		/// </summary>
		/// <returns>A boolean value indicating whether the <see cref="ButtonsLeft"/> collection needs to be serialized</returns>
		protected bool ShouldSerializeButtonsLeft()
		{
			return 0 < this.EmbeddableEditorButtonBase.ButtonsLeft.Count;
		}

		/// <summary>
		/// Resets the <see cref="ButtonsLeft"/> collection to its default value by removing all of its items.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetButtonsLeft()
		{
			this.EmbeddableEditorButtonBase.ResetButtonsLeft();
		}

        /// <summary>
        /// Returns the custom editor buttons on the right side. When the button that you have added 
        /// via this property is clicked, the base class raises events like EditorButtonClick 
        /// and fires on this column.
        /// </summary>
        /// <value>A EditorButtonsCollection collection of EditorButtonBase objects.</value>
        /// <remarks>
        /// <p class="body">Buttons shown on the right side of this column's cells' text.</p>
        /// <p class="body">This is a collection of EditorButtonBase objects. When the button that 
        /// you have added via this property is clicked, the base class raises events like EditorButtonClick 
        /// and fires on this column.</p>
        /// </remarks>
        [ MergableProperty(false) ]
		[ LocalizedDescription("LD_UltraEditorButtonColumnBase_P_ButtonsRight") ]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
        public EditorButtonsCollection ButtonsRight
		{
			get { return this.EmbeddableEditorButtonBase.ButtonsRight; }
		}

		/// <summary>
		/// Determines whether the collection is different from its default values and therefore needs to be serialized.
		/// </summary>
		/// <returns>A boolean value indicating whether the <see cref="ButtonsRight"/> collection needs to be serialized</returns>
		protected bool ShouldSerializeButtonsRight()
		{
			return 0 < this.EmbeddableEditorButtonBase.ButtonsRight.Count;
		}

		/// <summary>
		/// Resets the <see cref="ButtonsRight"/> collection to its default value by removing all of its items.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetButtonsRight()
		{
			this.EmbeddableEditorButtonBase.ResetButtonsRight();
		}

		#region CellButtonAppearance

		/// <summary>
		/// Returns or sets an object that controls the display of cell button.
		/// </summary>
		[ LocalizedDescription("LD_UltraEditorButtonColumnBase_P_CellButtonAppearance") ]
		[ LocalizedCategory("LC_Action") ]
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public AppearanceBase CellButtonAppearance
		{
			get 
			{
				if ( this.cellButtonAppearanceHolder == null )
				{
					this.cellButtonAppearanceHolder = new AppearanceHolder( );

					// Listen to addition of the overriding value objects
					//
					this.cellButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.cellButtonAppearanceHolder.Appearance;
			}
			set 
			{
				if ( this.cellButtonAppearanceHolder == null || 
					 !this.cellButtonAppearanceHolder.HasAppearance ||
					 value != this.cellButtonAppearanceHolder.Appearance ) 
				{
					if ( this.cellButtonAppearanceHolder == null )
					{
						this.cellButtonAppearanceHolder = new AppearanceHolder( );

						// Listen to addition of the overriding value objects
						//
						this.cellButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					// Assign the new appearance
					//
					this.cellButtonAppearanceHolder.Appearance = value;

					// Since the appearance changed, dirty the row elements and dirty metrics
					//
					this.SafeDirtyChildElements();
				}
			}
		}


		/// <summary>
		/// Returns true if the CellButtonAppearance property is set to a valid Appearance object.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property returns true if the <see cref="CellButtonAppearance"/> property is set to a valid Appearance object. If this property returns false, use the <see cref="CellButtonAppearance"/> property to create an <see cref="AppearanceBase"/> object.</para>
		/// </remarks> 
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		public bool HasCellButtonAppearance
		{
			get 
			{
				if ( this.cellButtonAppearanceHolder != null )
					return this.cellButtonAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Returns true if the CellButtonAppearance property requires serialization.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeCellButtonAppearance()
		{
			if ( this.HasCellButtonAppearance  )
				return this.cellButtonAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the CellButtonAppearance property to a null reference.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetCellButtonAppearance()
		{
			if ( this.HasCellButtonAppearance )
				this.cellButtonAppearanceHolder.Reset();
		}


		#endregion //CellButtonAppearance

		#region ImageList
		/// <summary>
		/// Returns or sets a <see cref="System.Windows.Forms.ImageList"/> used for the buttons.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets a <see cref="System.Windows.Forms.ImageList"/> used for the buttons.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
		public System.Windows.Forms.ImageList ImageList
		{
			get { return this.imageList; }
			set 
			{
				if ( value != this.imageList )
				{
					this.imageList = value;
					this.SafeDirtyChildElements();
				}
			}
		}
		/// <summary>
		/// Reset the <see cref="ImageList"/> property to its default value of null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageList()
		{
			if ( this.ShouldSerializeImageList( ) )
			{
				this.imageList = null;
				// Mark elements dirty so any cached metrics will be re-evaluated.
				this.SafeDirtyChildElements();
			}
		}
		/// <summary>
		/// Returns true if the 'ImageList' property requires serialization.
		/// </summary>
		protected bool ShouldSerializeImageList()
		{
			return null != this.imageList;
		}
			
		#endregion ImageList

		#region ShowInkButton
		/// <summary>
		/// Determines whether to show the ink button.
		/// </summary>
		[DefaultValue(ShowInkButton.Default)]
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_P_ShowInkButton")]
		[LocalizedCategory("LC_Appearance")]
		public ShowInkButton ShowInkButton
		{
			get { return this.showInkButton; }
			set 
			{
				this.showInkButton = value;
				this.SafeDirtyChildElements();
			}
		}

		#endregion ShowInkButton

		#region IImageListProvider Members

		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			get { return this.ImageList; }
		}

		#endregion
		#endregion //Public Methods

		#endregion //Methods

		#region ColumnOwner

		/// <summary>
		/// A class that provides support for setting up and resolving overrides.
		/// </summary>
		protected class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="ColumnOwner"/>
			/// </summary>
			/// <param name="column">The parent Column</param>
			protected ColumnOwner(UltraEditorButtonColumnBase column)
				: base(column)
			{
			}
			#endregion Constructor

			#region Base Overrides

			private UltraEditorButtonColumnBase UltraEditorButtonColumnBase
			{
				get
				{ 	
					return this.Column as UltraEditorButtonColumnBase;
				}
			}


			/// <summary>
			/// Returns the ImageList.
			/// </summary>
			/// <param name="ownerContext"></param>
			public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
			{
				return this.UltraEditorButtonColumnBase.ImageList;
			}

			/// <summary>
			/// Returns the ShowInkButton.
			/// </summary>
			/// <param name="ownerContext"></param>
			public override ShowInkButton GetShowInkButton(object ownerContext)
			{
				return this.UltraEditorButtonColumnBase.ShowInkButton;
			}
			#endregion Base Overrides
		}
		#endregion ColumnOwner
	}
}
