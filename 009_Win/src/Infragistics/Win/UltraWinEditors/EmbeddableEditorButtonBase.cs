#region Using directives
using System;

using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Design;
using System.Security;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared.Licensing;

#endregion // Using directives
namespace Infragistics.Win.UltraWinEditors
{
	#region EmbeddableEditorButtonBase Class

	/// <summary>
	/// Abstract base class for objects which support embedded buttons.
	/// </summary>
	public abstract class EmbeddableEditorButtonBase : EmbeddableEditorBase
	{
		#region Private Members

		// collections of buttons to display on the left and/or right sides of the control.
		//
		private EditorButtonsCollection buttonsLeft;
		private EditorButtonsCollection buttonsRight;

		// version number for buttons collection -- this version for
		// either collection is incremented if either buttons collection
		// is updated. this number is used to invalidate the 
		// internal collection of button uielements
		//
		private int editorButtonVersion = int.MinValue;

		// EditorButton event handlers
		private EditorButtonEventHandler		editorButtonClick;
		private EditorButtonEventHandler		afterEditorButtonCloseUp;
		private BeforeEditorButtonDropDownEventHandler beforeEditorButtonDropDown;
		private SpinButtonClickEventHandler		editorSpinButtonClick;
		private InitializeCheckStateEventHandler	initializeEditorButtonCheckState;
		private BeforeCheckStateChangedEventHandler	beforeEditorButtonCheckStateChanged;
		private EditorButtonEventHandler			afterEditorButtonCheckStateChanged;
		private EditorButtonEventHandler		editorButtonAdded;
        #endregion //Private Members	
            
        #region Constructor
		/// <summary>
		/// Used internally by derived classes.
		/// </summary>
		protected EmbeddableEditorButtonBase( ) : base( )
        {
        }

		/// <summary>
		/// Used internally by derived classes.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the this embeddable editor.</param>
		protected EmbeddableEditorButtonBase( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}
		#endregion //Constructor

		#region ButtonsLeft

		/// <summary>
		/// Returns a reference to the EditorButtonsCollection which contains the buttons to be displayed at the left edge of the control. (LD)
		/// </summary>
		/// <remarks><seealso cref="ButtonsRight"/></remarks>
		[LocalizedDescription("LD_EmbeddableEditorButtonBase_P_ButtonsLeft")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonsCollection ButtonsLeft
		{ 
			get
			{ 
				if ( null == this.buttonsLeft )
				{ 
					this.buttonsLeft = new EditorButtonsCollection();

					// hook the collection cleared event
					//
					this.buttonsLeft.CollectionClearing += this.OnEditorButtonCollectionClearing;

					// hook the items removed event
					//
					this.buttonsLeft.ItemRemoved += new EditorButtonEventHandler(this.OnEditorButtonItemRemoved);

					// hook the items added event
					//
					 this.buttonsLeft.ItemAdded += new EditorButtonEventHandler(this.OnEditorButtonItemAdded);

					// NOTE: the collection has to be able to send and receive
					// appearance chnage notification
					//
					this.buttonsLeft.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.buttonsLeft; 
			}
		}

		/// <summary>
		/// Returns true if there are modified contents in the collection of buttons to be displayed at the left edge (used during serialization)
		/// </summary>
		/// <returns></returns>
		protected virtual bool ShouldSerializeButtonsLeft()
		{
			return null != this.buttonsLeft && this.buttonsLeft.Count > 0;
		}

		/// <summary>
		/// Returns true if there are 1 or more items in the ButtonsLeft collection
		/// </summary>
		/// <remarks><seealso cref="ResetButtonsLeft"/></remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonsLeft
		{
			get  { return ShouldSerializeButtonsLeft(); }
		}
		
		/// <summary>
		/// Clears the collection of buttons to be dislayed at the left edge of the control
		/// </summary>
		/// <remarks><seealso cref="ButtonsLeft"/></remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonsLeft()
		{
			if ( null != this.buttonsLeft )
			{
				this.buttonsLeft.Clear();
				
			}
		}

		internal virtual bool HasButtonsLeftForDisplay
		{
			get
			{
				if ( null != this.ButtonsLeftInternal )
					return this.ButtonsLeftInternal.Count > 0;

				return false;
			}
		}

		#endregion //ButtonsLeft

		#region ButtonsRight

		/// <summary>
		/// Returns a reference to the EditorButtonsCollection which contains the buttons to be displayed at the right edge of the control. (LD)
		/// </summary>
		/// <remarks><seealso cref="ButtonsLeft"/></remarks>
		[LocalizedDescription("LD_EmbeddableEditorButtonBase_P_ButtonsRight")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonsCollection ButtonsRight
		{ 
			get
			{ 
				if ( null == this.buttonsRight )
				{ 
					this.buttonsRight = new EditorButtonsCollection();

					// hook the collection cleared event
					//
					this.buttonsRight.CollectionClearing += this.OnEditorButtonCollectionClearing;

					// hook the items removed event
					//
					this.buttonsRight.ItemRemoved += new EditorButtonEventHandler(this.OnEditorButtonItemRemoved);

					// hook the items added event
					//
					 this.buttonsRight.ItemAdded += new EditorButtonEventHandler(this.OnEditorButtonItemAdded);

					// NOTE: the collection has to be able to send and receive
					// appearance chnage notification
					//
					this.buttonsRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.buttonsRight; 
			}
		}
		/// <summary>
		/// Returns true if there are modified contents in the collection of buttons to be displayed at the right edge (used during serialization)
		/// </summary>
		/// <returns></returns>
		protected virtual bool ShouldSerializeButtonsRight()
		{
			return null != this.buttonsRight && this.buttonsRight.Count > 0;
		}
		
		/// <summary>
		/// Returns true if there are 1 or more items in the ButtonsRight collection
		/// </summary>
		/// <remarks><seealso cref="ResetButtonsRight"/></remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonsRight
		{
			get  { return ShouldSerializeButtonsRight(); }
		}
		
		/// <summary>
		/// Clears the ButtonsRight collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonsRight()
		{
			if ( null != this.buttonsRight )
			{
				this.buttonsRight.Clear();
				
			}
		}

		internal virtual bool HasButtonsRightForDisplay
		{
			get
			{
				if ( null != this.ButtonsRightInternal )
					return this.ButtonsRightInternal.Count > 0;

				return false;
			}
		}
		#endregion //ButtonsRight
        
		#region EditorButtonVersion

		internal int EditorButtonVersion
		{
			get { return this.editorButtonVersion; }
		}

		#endregion //EditorButtonVersion

		#region ButtonsRightInternal

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		internal virtual EditorButtonsCollection ButtonsRightInternal
		{
			get { return this.ButtonsRight; }
		}
		#endregion //ButtonsRightInternal

		#region ButtonsLeftInternal

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		internal virtual EditorButtonsCollection ButtonsLeftInternal
		{
			get { return this.ButtonsLeft; }
		}
		#endregion //ButtonsLeftInternal

		#region OnEditorButtonCollectionClearing

		private void OnEditorButtonCollectionClearing(object sender, System.EventArgs e)
		{
			EditorButtonsCollection collection = sender as EditorButtonsCollection;

			foreach (EditorButtonBase editorButton in collection)
			{
				this.EditorButtonRemoved(editorButton);
			}

			// bump the editor button version number
			//
			this.BumpEditorButtonVersion();
				
			if (this.ElementBeingEdited != null)
				this.ElementBeingEdited.DirtyChildElements(true);
		}

		#endregion //OnEditorButtonCollectionClearing

		#region EditorButtonRemoved

		private void EditorButtonRemoved(EditorButtonBase editorButton)
		{
			editorButton.InitializeEditor(null);

			if (editorButton is EditorButton)
			{
				((EditorButton)editorButton).Click -= new EditorButtonEventHandler(this.internalEditorButtonClick);
			}

			// If it is a drop down button unhook the before drop down event
			if (editorButton is DropDownEditorButtonBase)
			{
				((DropDownEditorButtonBase)editorButton).BeforeDropDown -= new BeforeEditorButtonDropDownEventHandler(this.internalEditorButtonDropDown);
				((DropDownEditorButtonBase)editorButton).AfterCloseUp -= new EditorButtonEventHandler(this.internalEditorButtonAfterCloseUp);
			}


			if (editorButton is SpinEditorButton)
			{
				((SpinEditorButton)editorButton).SpinButtonClick -= new SpinButtonClickEventHandler(this.internalEditorButtonSpinClick);
			}

			if (editorButton is StateEditorButton)
			{
				((StateEditorButton)editorButton).InitializeCheckState -= new InitializeCheckStateEventHandler(this.internalInitEditorButtonCheckState);
				((StateEditorButton)editorButton).BeforeCheckStateChanged -= new BeforeCheckStateChangedEventHandler(this.internalBeforeCheckStateChanged);
				((StateEditorButton)editorButton).AfterCheckStateChanged -= new EditorButtonEventHandler(this.internalAfterCheckStateChanged);
			}
		}

		#endregion //EditorButtonRemoved	
    
		#region OnEditorButtonItemRemoved

		private void OnEditorButtonItemRemoved(object sender, EditorButtonEventArgs e)
		{
			this.EditorButtonRemoved(e.Button);

			// bump the editor button version number
			//
			this.BumpEditorButtonVersion();

			if (this.ElementBeingEdited != null)
				this.ElementBeingEdited.DirtyChildElements(true);
		}

		#endregion //OnEditorButtonItemRemoved

		#region OnEditorButtonItemAdded

		private void OnEditorButtonItemAdded(object sender, EditorButtonEventArgs e)
		{
            e.Button.InitializeEditor(this);
			
			if (e.Button is EditorButton)
			{
				((EditorButton)e.Button).Click += new EditorButtonEventHandler(this.internalEditorButtonClick);
			}

			// If it is a drop down button hook the before drop down event
			if (e.Button is DropDownEditorButtonBase)
			{
				((DropDownEditorButtonBase)e.Button).BeforeDropDown += new BeforeEditorButtonDropDownEventHandler(this.internalEditorButtonDropDown);
				((DropDownEditorButtonBase)e.Button).AfterCloseUp += new EditorButtonEventHandler(this.internalEditorButtonAfterCloseUp);
			}


			if (e.Button is SpinEditorButton)
			{
				((SpinEditorButton)e.Button).SpinButtonClick += new SpinButtonClickEventHandler(this.internalEditorButtonSpinClick);
			}

			if (e.Button is StateEditorButton)
			{
				((StateEditorButton)e.Button).InitializeCheckState += new InitializeCheckStateEventHandler(this.internalInitEditorButtonCheckState);
				((StateEditorButton)e.Button).BeforeCheckStateChanged += new BeforeCheckStateChangedEventHandler(this.internalBeforeCheckStateChanged);
				((StateEditorButton)e.Button).AfterCheckStateChanged += new EditorButtonEventHandler(this.internalAfterCheckStateChanged);
			}
			this.OnEditorButtonAdded(new EditorButtonEventArgs(e.Button, null));

			// bump the editor button version number
			//
			this.BumpEditorButtonVersion();

			if (this.ElementBeingEdited != null)
				this.ElementBeingEdited.DirtyChildElements(true);
        }

		#endregion //OnEditorButtonItemAdded

		#region CalculateButtonExtent

		/// <summary>
		/// Calculates the horizontal extent of the non-nc portion of the button area for the current owner context
		/// </summary>
		/// <param name="owner">The editor's owner object</param>
		/// <param name="ownerContext">The owner context</param>
		/// <returns>The combined width of the visible buttons</returns>
		internal protected int CalculateButtonExtent( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( false == this.HasButtonsLeftForDisplay && false == this.HasButtonsRightForDisplay )
				return 0;

			int buttonExtent = 0;

			// get an editor button info object
			//
			EditorButtonInfo buttonInfo = new EditorButtonInfo( owner, ownerContext );

			try
			{
				if ( this.HasButtonsLeftForDisplay )
					buttonExtent += CalculateButtonExtentHelper( buttonInfo, this.ButtonsLeftInternal );

				if ( this.HasButtonsRightForDisplay )
					buttonExtent += CalculateButtonExtentHelper( buttonInfo, this.ButtonsRightInternal );
			}
			finally
			{
				if ( null != buttonInfo )
					buttonInfo.Dispose();
			}

			return buttonExtent;
		}

		private static int CalculateButtonExtentHelper( EditorButtonInfo buttonInfo, EditorButtonsCollection buttons )
		{
			int buttonExtent = 0;

			// enum the buttons
			//
			foreach( EditorButtonBase editorButton in buttons )
			{
				if ( false == editorButton.Visible )
					continue;

				// force each button to calculate it's preferred width - this
				// ensures our value is uptodate when the resolved width is used
				//
				editorButton.CachePreferredSize( buttonInfo );

				buttonExtent += editorButton.WidthResolved;
			}
			return buttonExtent;
		}

		#endregion // CalculateButtonExtent

		#region InitializeFrom(Base)

		/// <summary>
		/// Used to initialize a base version of a embeddable editor from another instance
		/// </summary>
		/// <param name="source">The embeddable editor to be copied from</param>
		/// <remarks>This method is used by derived classes to make a copy of the embeddable editor so that they may apply overrides</remarks>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			EmbeddableEditorButtonBase src = source as EmbeddableEditorButtonBase;

			// If the source is a EmbeddableEditorButtonBase derived class then copy the 
			// button collections
			//
			if ( null != src )
			{
				if ( src.HasButtonsLeft ||  this.HasButtonsLeft )
					this.ButtonsLeft.InitializeFrom( src.ButtonsLeft );

				if ( src.HasButtonsRight ||  this.HasButtonsRight )
					this.ButtonsRight.InitializeFrom( src.ButtonsRight );
			}

			// call the base class to copy the remaining properties
			//
			base.InitializeFrom( source );
		}

		#endregion //InitializeFrom(Base)

		#region OnDispose

		/// <summary>
		/// Called when the ancestor control is being disposed
		/// </summary>
		/// <remarks>
		/// Base class overrides of this metho should invoke the base class implementation
		/// before returning
		/// </remarks>
		protected override void OnDispose()
		{
			// dispose of the buttons collections
			//
			if ( null != this.buttonsLeft )
			{
				// remove the buttons left hookup
				//
				this.buttonsLeft.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// dispose of the buttons left collection
				//
				this.buttonsLeft.Dispose();

				// clear the reference
				//
				this.buttonsLeft = null;
			}

			if ( null != this.buttonsRight )
			{
				// remove the buttons right hookup
				//
				this.buttonsRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// dispose of the buttons right collection
				//
				this.buttonsRight.Dispose();

				// clear the reference
				//
				this.buttonsRight = null;
			}

			base.OnDispose();
		}

		#endregion //OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a tracked owned sub object notifies objects listening for changes to its properties that one or more of its properties has changed.
		/// </summary>
		/// <param name="propChange">Classes derived from <see cref="PropChangeInfo"/> which identifies the subobject that fired this notification and the property that was changed in addition to any hierarchy that may exist related to the notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if ( propChange.Source == this.buttonsLeft )
			{
				this.NotifyPropChange(EditorButtonPropertyId.ButtonsLeft, propChange );
			}
			else if ( propChange.Source == this.buttonsRight )
			{
				this.NotifyPropChange(EditorButtonPropertyId.ButtonsRight, propChange );
			}	
			
			base.OnSubObjectPropChanged(propChange);

		}
		#endregion //OnSubObjectPropChanged

		#region internalInitEditorButtonCheckState

		private void internalInitEditorButtonCheckState( object sender, InitializeCheckStateEventArgs e )
		{
			this.OnInitializeEditorButtonCheckState( e );
		}
		#endregion //internalInitEditorButtonCheckState

		#region internalEditorButtonClick

		private void internalEditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			this.OnEditorButtonClick( e );
		}
		#endregion //internalEditorButtonClick
        
		#region internalEditorButtonDropDown

		private void internalEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
		{
			this.OnBeforeEditorButtonDropDown( e );
		}
		#endregion //internalEditorButtonDropDown

		#region internalEditorButtonAfterCloseUp

		private void internalEditorButtonAfterCloseUp(object sender, EditorButtonEventArgs e)
		{
			this.OnAfterEditorButtonCloseUp( e );
		}
		#endregion //internalEditorButtonAfterCloseUp

		#region internalEditorButtonSpinClick

		private void internalEditorButtonSpinClick(object sender, SpinButtonClickEventArgs e)
		{
			this.OnEditorSpinButtonClick( e );
		}
		#endregion //internalEditorButtonSpinClick

		#region internalBeforeCheckStateChanged

		private void internalBeforeCheckStateChanged(object sender, BeforeCheckStateChangedEventArgs e)
		{
			this.OnBeforeEditorButtonCheckStateChanged( e );
		}
		#endregion //internalBeforeCheckStateChanged
		
		#region internalAfterCheckStateChanged

		private void internalAfterCheckStateChanged(object sender, EditorButtonEventArgs e)
		{
			this.OnAfterEditorButtonCheckStateChanged( e );
		}
		#endregion //internalAfterCheckStateChanged
		
		#region BumpEditorButtonVersion

		private void BumpEditorButtonVersion()
		{
			// invalidate the button element collection
			//
			if ( this.editorButtonVersion == int.MaxValue )
				this.editorButtonVersion = int.MinValue;
			else
				this.editorButtonVersion++;
		}

		#endregion // BumpEditorButtonVersion

		#region Events

				#region EditorButtonClick

		/// <summary>
		/// Raised when an embedded button is clicked.
		/// </summary>
		public event EditorButtonEventHandler EditorButtonClick
		{
			add
			{
				if ( null == this.editorButtonClick )
					this.editorButtonClick = value;
				else
					this.editorButtonClick += value;
			}
			remove
			{
				if ( null != this.editorButtonClick )
				{
					this.editorButtonClick -= value;
				}
			}
		}
		#endregion //EditorButtonClick    
	
				#region EditorSpinButtonClick

		/// <summary>
		/// Raised when an embedded button is clicked.
		/// </summary>
		public event SpinButtonClickEventHandler EditorSpinButtonClick
		{
			add
			{
				if ( null == this.editorSpinButtonClick )
					this.editorSpinButtonClick = value;
				else
					this.editorSpinButtonClick += value;
			}
			remove
			{
				if ( null != this.editorSpinButtonClick )
				{
					this.editorSpinButtonClick -= value;
				}
			}
		}
		#endregion //EditorSpinButtonClick    
	
				#region AfterEditorButtonCloseUp

		/// <summary>
		/// This event is raised after a dropdown's popup portion closes up.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note: this event is only raised if an editor button has the focus when the popup closes. </p>
		/// </remarks>
		public event EditorButtonEventHandler AfterEditorButtonCloseUp
		{
			add
			{
				if ( null == this.afterEditorButtonCloseUp )
					this.afterEditorButtonCloseUp = value;
				else
					this.afterEditorButtonCloseUp += value;
			}
			remove
			{
				if ( null != this.afterEditorButtonCloseUp )
				{
					this.afterEditorButtonCloseUp -= value;
				}
			}
		}
		#endregion //AfterEditorButtonCloseUp
	
				#region BeforeEditorButtonDropDown

		/// <summary>
		/// Raised before an embedded drop down is dropped
		/// </summary>
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown
		{
			add
			{
				if ( null == this.beforeEditorButtonDropDown )
					this.beforeEditorButtonDropDown = value;
				else
					this.beforeEditorButtonDropDown += value;
			}
			remove
			{
				if ( null != this.beforeEditorButtonDropDown )
				{
					this.beforeEditorButtonDropDown -= value;
				}
			}
		}
		#endregion //BeforeEditorButtonDropDown	
	
				#region InitializeEditorButtonCheckState

		/// <summary>
		/// Raised before a StateEditorButton has been drawn -- use this event to provide a custom CheckState for the button.
		/// </summary>
		public event InitializeCheckStateEventHandler InitializeEditorButtonCheckState
		{
			add
			{
				if ( null == this.initializeEditorButtonCheckState )
					this.initializeEditorButtonCheckState = value;
				else
					this.initializeEditorButtonCheckState += value;
			}
			remove
			{
				if ( null != this.initializeEditorButtonCheckState )
				{
					this.initializeEditorButtonCheckState -= value;
				}
			}
		}
		#endregion //InitializeEditorButtonCheckState

				#region BeforeEditorButtonCheckStateChanged

		/// <summary>
		/// Raised prior to a <see cref="StateEditorButton"/> changing its current <b>CheckState</b>.
		/// </summary>
		public event BeforeCheckStateChangedEventHandler BeforeEditorButtonCheckStateChanged
		{
			add
			{
				if ( null == this.beforeEditorButtonCheckStateChanged )
					this.beforeEditorButtonCheckStateChanged = value;
				else
					this.beforeEditorButtonCheckStateChanged += value;
			}
			remove
			{
				if ( null != this.beforeEditorButtonCheckStateChanged )
				{
					this.beforeEditorButtonCheckStateChanged -= value;
				}
			}
		}
		#endregion //BeforeEditorButtonCheckStateChanged
		
				#region AfterEditorButtonCheckStateChanged

		/// <summary>
		/// Raised after a <see cref="StateEditorButton"/> changes its current <b>CheckState</b>.
		/// </summary>
		public event EditorButtonEventHandler AfterEditorButtonCheckStateChanged
		{
			add
			{
				if ( null == this.afterEditorButtonCheckStateChanged )
					this.afterEditorButtonCheckStateChanged = value;
				else
					this.afterEditorButtonCheckStateChanged += value;
			}
			remove
			{
				if ( null != this.afterEditorButtonCheckStateChanged )
				{
					this.afterEditorButtonCheckStateChanged -= value;
				}
			}
		}
		#endregion //AfterEditorButtonCheckStateChanged

				#region EditorButtonAdded

		/// <summary>
		/// Raised after an EditorButton is added to the ButtonsLeft or ButtonsRight collections
		/// </summary>
		public event EditorButtonEventHandler EditorButtonAdded
		{
			add
			{
				if ( null == this.editorButtonAdded )
					this.editorButtonAdded = value;
				else
					this.editorButtonAdded += value;
			}
			remove
			{
				if ( null != this.editorButtonAdded )
				{
					this.editorButtonAdded -= value;
				}
			}
		}

		#endregion //EditorButtonAdded

		#endregion //Events
        
		#region On<event> methods Methods

		/// <summary>
		/// Raises the <see cref="BeforeEditorButtonCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeEditorButtonCheckStateChanged( BeforeCheckStateChangedEventArgs e )
		{
			if ( null != this.beforeEditorButtonCheckStateChanged )
				this.beforeEditorButtonCheckStateChanged( this, e );
		}

			/// <summary>
		/// Raises the <see cref="AfterEditorButtonCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterEditorButtonCheckStateChanged( EditorButtonEventArgs e )
		{
			if ( null != this.afterEditorButtonCheckStateChanged )
				this.afterEditorButtonCheckStateChanged( this, e );
		}

		/// <summary>
		/// Raises the <see cref="EditorButtonClick"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnEditorButtonClick( EditorButtonEventArgs e )
		{
			if ( null != this.editorButtonClick )
				this.editorButtonClick( this, e );
		}


		/// <summary>
		/// Raises the <see cref="InitializeEditorButtonCheckState"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnInitializeEditorButtonCheckState( InitializeCheckStateEventArgs e )
		{
			if ( null != this.initializeEditorButtonCheckState )
				this.initializeEditorButtonCheckState( this, e );
		}

		/// <summary>
		/// Raises the <see cref="EditorSpinButtonClick"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnEditorSpinButtonClick( SpinButtonClickEventArgs e )
		{
			if ( null != this.editorSpinButtonClick )
				this.editorSpinButtonClick( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeEditorButtonDropDown"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeEditorButtonDropDown( BeforeEditorButtonDropDownEventArgs e )
		{
			if ( null != this.beforeEditorButtonDropDown )
				this.beforeEditorButtonDropDown( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterEditorButtonCloseUp"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterEditorButtonCloseUp( EditorButtonEventArgs e )
		{
			if ( null != this.afterEditorButtonCloseUp )
				this.afterEditorButtonCloseUp( this, e );
		}

			/// <summary>
		/// Raises the <see cref="EditorButtonAdded"/> event.
		/// </summary>
		/// <param name="e"></param>
		internal virtual void OnEditorButtonAdded( EditorButtonEventArgs e )
		{
			if ( null != this.editorButtonAdded )
				this.editorButtonAdded( this, e );
		}
		#endregion //On<event> methods

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates an AccessibleObject for the control
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns>AccessibleObject of owning control</returns>
		/// <remarks>
		///		<para class="body">Returns a wrapper for an AccessibleObject for the embeddable editor.</para> 
		///		<p class="note">Note: All classes intended to implement the IAccessible COM interface, including AccessibleObject, 
		///		must inherit from the StandardOleMarshalObject class when the library is built for the common language runtime. 
		///		 AccessibleObject inherits the IAccessible interface and is marked with the ComVisibleAttribute attribute.</p> 
		/// </remarks>
		public override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( System.Windows.Forms.AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EmbeddableEditorButtonBase.EditorWithButtonsAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;
		}
		#endregion // CreateAccessibilityInstance
		
		#region EditorWithButtonsAccessibleObject class

		/// <summary>
		/// Accessible Object for EmbeddableEditorButtonBase object.
		/// </summary>
		protected class EditorWithButtonsAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
		{
			#region Private Members

			// buttons collection
			//
			private System.Windows.Forms.AccessibleObject[ ] buttons = null;

			// editorbutton version number at the time when we last calculated our children
			//
			private int editorButtonVersion = int.MaxValue;

			#endregion // Private Members

			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="parent">AccessibleObject parent</param>
			/// <param name="editor">EmbeddableEditorButtonBase object</param>
			/// <param name="owner">EmbeddableEditorOwner object</param>
			/// <param name="ownerContext">The owner context</param>
			public EditorWithButtonsAccessibleObject(System.Windows.Forms.AccessibleObject parent, EmbeddableEditorButtonBase editor, EmbeddableEditorOwnerBase owner, object ownerContext ) : base(parent, editor, owner, ownerContext ) 
			{
			}

			#endregion // Constructor

			#region GetChildUIElement

			/// <summary>
			/// Returns the editor button corresponding
			/// to the given child
			/// </summary>
			/// <param name="child">The child <see cref="AccessibleObjectWrapper"/></param>
			protected internal override UIElement GetChildUIElement( AccessibleObjectWrapper child )
			{
				if ( child is EditorButtonBase.EditorButtonBaseAccessibleObject )
				{
					EditorButtonBase.EditorButtonBaseAccessibleObject eccessibleObject = child as EditorButtonBase.EditorButtonBaseAccessibleObject;
					EditorButtonBase editorButton = eccessibleObject.Button;

					UIElement element = this.UIElement;

					if ( element != null )
					{
						// Use new get descendant method so we don't have to expand, etc.
						//
						return element.GetDescendant( editorButton.UIElementType, editorButton );
					}

					return null;
				}
				return base.GetChildUIElement( child );
			}
			#endregion // GetChildUIElement
			
			#region ButtonCount
			// the number of button left-hand and right-hand buttons
			//
			private int ButtonCount
			{
				get
				{
					return ButtonLeftCount + ButtonRightCount;
				}
			}

			#endregion // ButtonCount

			#region ButtonLeftCount
			// the number of left-hand buttons
			//
			/// <summary>
			/// Property: ButtonLeftCount (int)
			/// <para>Gets a value indicating the count of left hand buttons.</para>
			/// </summary>
			protected int ButtonLeftCount
			{
				get
				{
					EmbeddableEditorButtonBase control = this.Editor as EmbeddableEditorButtonBase;

					if ( !control.HasButtonsLeftForDisplay )
						return 0;

					return control.ButtonsLeftInternal.Count;
				}
			}
			#endregion // ButtonLeftCount

			#region ButtonRightCount
			// the number of right-hand buttons
			//
			/// <summary>
			/// Gets the value indicating the number of right hand buttons.
			/// </summary>
			protected int ButtonRightCount
			{
				get
				{
					EmbeddableEditorButtonBase control = this.Editor as EmbeddableEditorButtonBase;

					if ( !control.HasButtonsRightForDisplay )
						return 0;

					return control.ButtonsRightInternal.Count;
				}
			}
			#endregion // ButtonRightCount

			#region GetEditorButtonLeft
			/// <summary>
			/// Returns an AccessibleObject representing the left-hand button at the given index
			/// </summary>
			/// <param name="index">TheEditorButton index in the ButtonsLeft collection</param>
			/// <returns>AccessibleObject of editor button object</returns>
			protected System.Windows.Forms.AccessibleObject GetEditorButtonLeft( int index )
			{
				return this.GetEditorButton( index );
			}
			#endregion // GetEditorButtonLeft

			#region GetEditorButtonRight
			/// <summary>
			/// Returns an AccessibleObject representing the right-hand button at the given index
			/// </summary>
			/// <param name="index">The EditorButton index in the ButtonsRight collection</param>
			/// <returns>AccessibleObject of editor button object</returns>
			protected System.Windows.Forms.AccessibleObject GetEditorButtonRight( int index )
			{
				return this.GetEditorButton( this.ButtonLeftCount + index );
			}
			#endregion // GetEditorButtonRight

			#region GetEditorButton
			private System.Windows.Forms.AccessibleObject GetEditorButton( int index )
			{
				EmbeddableEditorButtonBase editor = this.Editor as EmbeddableEditorButtonBase;

				if ( editor == null )
					return null;

				// check the cached version # against the current version #
				if ( editor.EditorButtonVersion != this.editorButtonVersion )
				{
					editorButtonVersion = editor.EditorButtonVersion;
					buttons = null;

					// recreate the button array
					int count = this.ButtonCount;

					if ( count > 0 )
					{
						buttons = new System.Windows.Forms.AccessibleObject[ count ];

						int j = 0;

						if ( editor.HasButtonsLeftForDisplay )
						{
							for ( int i = 0; i < editor.ButtonsLeftInternal.Count; i++ )
								buttons[ j++ ] = editor.ButtonsLeftInternal[ i ].CreateAccessibilityInstance( this );
						}

						if ( editor.HasButtonsRightForDisplay )
						{
							for ( int i = 0; i < editor.ButtonsRightInternal.Count; i++ )
								buttons[ j++ ] = editor.ButtonsRightInternal[ i ].CreateAccessibilityInstance( this );
						}
					}
					else
						buttons = null;
				}

				// return null if there are no buttons
				if ( buttons == null )
					return null;

				// return null if the index is out of bounds
				if ( index >= this.buttons.Length )
					return null;

				return buttons[ index ];
			}
			#endregion // GetEditorButton
		}
		#endregion // EditorWithButtonsAccessibleObject class
	}
	#endregion //EmbeddableEditorButtonBase Class
}
