using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class for a type of editor with text and dropdown editors.
	/// </summary>
	public abstract class EditorWithTextAndDropDownBase : EditorWithText, IEmbeddableTextBoxListener
	{
		#region Private Vars

		private const int idealDropWidth = 121;
		private bool setFocusToEditControlOnCloseUp  = true;
		private System.EventHandler closeUpEventHandler;
        private bool includeDropDownButton = true;

		private ButtonAlignment buttonAlignment;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorWithTextAndDropDownBase"/> class.
		/// </summary>
		protected EditorWithTextAndDropDownBase( ) : base( )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorWithTextAndDropDownBase"/> class.
		/// </summary>
		/// <param name="defaultOwner">When using the editor as an embeddable editor an owner needs to be provided to instantiate the properties
		/// of the editor from that owner. Pass in an instance of an <see cref="EmbeddableEditorOwnerBase"/> derived class.
		/// </param>
		protected EditorWithTextAndDropDownBase( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		#endregion Constructor

		#region Overrides 

		/// <summary>
		/// Can focus.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Determines whether the editor component has input focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				if( !this.IsInEditMode )
					return false;

				return this.TextBox.Focused;
			}
		}

		/// <summary>
		/// Attempts to set input focus to the editor. You will get a false result only if the control can't set focus.
		/// </summary>
		/// <returns>True if focus was successfully set, false otherwise.</returns>
		public override bool Focus()
		{
			if( !this.IsInEditMode )
				return false;

			return this.TextBox.SetFocusWithValidation( );
		}

		/// <summary>
		/// Checks whether the editor content is valid.
		/// Returns true if it is valid, false if invalid.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				if( !this.IsInEditMode )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_14") );
				
				bool valid = base.IsValid;

				// Unless the data filter handles the edit to display conversion, treat
				// an invalid edit text as valid as long as the editor has a value.
				//
				if ( !valid )
				{
					if ( null == this.DataFilter || DefaultableBoolean.True != this.dfCache.CanHandle[ 3 ] )
					{
						if ( null != this.EditorValue )
							return true;
					}
				}

				return valid;
			}
		}

		/// <summary>
		/// The currently edited text.
		/// </summary>
		public override string CurrentEditText
		{
			get
			{
				if ( ! this.IsInEditMode )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_138" ) );

				return this.TextBox.Text;
			}
		}

		/// <summary>
		/// Specifies whether all the text should be selected if the focus is set to the
		/// embeddable editor using the keyboard.
		/// </summary>
		protected internal override bool ShouldSelectAllTextOnFocus 
		{ 
			get 
			{ 
				// Since we have a drop down and the keyboard manager is supposed to call
				// Next/PrevEditor when F2 or ctrl+down/up is pressed, we need to set this
				// to false.
				//
				return false; 
			} 
		}


		/// <summary>
		/// Returns whether the editor supports auto sizing edit sizing. If this method returns true,
		/// then the grid can change the size of the edit control based on the content of the editor
		/// as the user is typing. You can programmatically provide the width of the edit control by
		/// setting the UltraGridColumn.AutoSizeEditWidth property.
		/// </summary>
		public override bool SupportsAutoSizeEdit
		{
			get
			{
				// We don't dynamically resize the drop down when the text says.
				return false;
			}
		}

		/// <summary>
		/// Returns true indicating that the editor supports dropping down.
		/// </summary>
		public override bool SupportsDropDown
		{
			get 
			{ 
				return true; 
			}
		}

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool SupportsSelectableText
		{
			get
			{
				return true;
			}
		}
        
		#endregion // Overrides 

		#region IEmbeddableTextBoxListener Members

		void IEmbeddableTextBoxListener.OnTextChanged( )
		{
			bool useTextBoxContents;

			EmbeddableUIElementBase elem = this.ElementBeingEdited;
			object val = this.GetDataFilteredDestinationValue( ConversionDirection.DisplayToEditor,
				out useTextBoxContents, elem.Owner, elem.OwnerContext );

			if ( ! useTextBoxContents )
				val = this.TextBox.Text;

			this.EditorValue = val;
			this.RaiseValueChangedEvent( );
		}

		void IEmbeddableTextBoxListener.OnLeave( )
		{
			if ( this.IsDroppedDown )
				this.CloseUp( );
		}

		void IEmbeddableTextBoxListener.OnKeyDown( KeyEventArgs e )
		{
			this.OnEmbeddableTextBoxListenerKeyDown( e );
		}

		void IEmbeddableTextBoxListener.OnKeyUp( KeyEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnMouseWheel( MouseEventArgs e )
		{
		}

		#endregion // IEmbeddableTextBoxListener Members

		#region OnOwnerKeyDown, OnOwnerKeyUp, etc...

		protected override void OnOwnerKeyDown( KeyEventArgs e )
		{
			if ( ! this.IsInEditMode )
				return;

			((IEmbeddableTextBoxListener)this).OnKeyDown( e );
		}

		protected override void OnOwnerKeyUp( KeyEventArgs e )
		{
			if ( ! this.IsInEditMode )
				return;
		}

		/// <summary>
		/// Called after an edit control was entered for editing.
		/// </summary>
		protected override void OnAfterEnterEditMode( )
		{
			this.ElementBeingEdited.DirtyChildElements( true );

			base.OnAfterEnterEditMode( );
		}

		#endregion // OnOwnerKeyDown, OnOwnerKeyUp, etc...

		#region GetSize
 
		/// <summary>
		/// Returns the size of the editor.
		/// </summary>
		/// <param name="sizeInfo">Size information for the editor. You can use the <see cref="EmbeddableEditorBase.EditorSizeInfo.Full"/>, <see cref="EmbeddableEditorBase.EditorSizeInfo.IncludeBorders"/>
		/// and <see cref="EmbeddableEditorBase.EditorSizeInfo.ValueOnly"/> to adjust the size of the editor.</param>
		/// <returns>The size.</returns>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
		{
			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object provider = sizeInfo.OwnerContext;

			// Get the appropriate size based upon textHeight
			Size size = this.InternalGetSize( owner, provider, sizeInfo.ValueOnly, sizeInfo.Full,
				false, sizeInfo.MaxTextWidth, false, false, sizeInfo.IsToolTip );

			// See if we should include extra space for the border.
			if ( sizeInfo.IncludeBorders )
				this.AdjustSizeForOwnerBorders( owner, provider, ref size );

			// Get the style of the owner for determing extra space for the button border
			EmbeddableElementDisplayStyle style = owner.GetDisplayStyle( provider );

			// Add the extra size for the border, if we are not including the border.
			if ( !sizeInfo.IncludeBorders )
			{
				// Add border specfic extra size
				switch( style )
				{
					case EmbeddableElementDisplayStyle.Office2000:
						size.Height += 4;
						size.Width += 4;
						break;
					case EmbeddableElementDisplayStyle.OfficeXP:
					case EmbeddableElementDisplayStyle.Office2003:
					case EmbeddableElementDisplayStyle.VisualStudio2005:
					case EmbeddableElementDisplayStyle.Office2007:
					case EmbeddableElementDisplayStyle.WindowsVista:
					case EmbeddableElementDisplayStyle.ScenicRibbon:
						size.Height += 2;
						size.Width += 2;
						break;
				}
			}

			if ( !sizeInfo.Full )
			{
				int idealWidth = ( sizeInfo.ValueOnly ) ? 100 : EditorWithTextAndDropDownBase.idealDropWidth;
				size.Width = idealWidth;
			}
			
			// Use the ui owner's padding value - this assumes only one ui owner for the text box
			Size padding = Size.Empty;
			owner.GetPadding( provider, out padding );

			// Increase the size to account for the padding
			size.Width += ( padding.Width * 2 );
			size.Height += ( padding.Height * 2 );

			// Increase the width slightly to prevent the button from overlaying the text.
			//
			size.Width += 2;
            
			// Include the vertical scrollbar width in the auto-size so the dropdown arrow
			// button shows fully and is visible.
			//
			if ( !sizeInfo.ValueOnly )
				size.Width += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

			return size;
		}
		#endregion // GetSize

		#region Type and Embeddable Element
  
		/// <summary>
		/// Returns the type of the embeddable element used to display the editor
		/// </summary>
		public override System.Type GetEmbeddableElementType( )
		{
			return typeof( EditorWithTextAndDropDownUIElementBase );
		}
        
		#endregion // Type and Embeddable Element
  
		#region CreateEmbeddableElement
  
		/// <summary>
		/// Returns the text box in the UI element corresponding to this editor.
		/// </summary>
		protected internal override EditorWithTextUIElement EditorWithTextUIElement
		{
			get
			{
				return this.ElementBeingEdited.GetDescendant( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;
			}
		}

		/// <summary>
		/// Returns the embeddable element that displays this editor.
		/// </summary>
		/// <param name="parentElement">The parent element for the editor's element.</param>
		/// <param name="owner">Returns an EmbeddableEditorBase derived editor from the element's Editor property.</param>
		/// <param name="ownerContext">The context info used by owner.</param>
		/// <param name="includeEditElements">Include special elements for editing, such as spin buttons, drop down buttons and list boxes.</param>
		/// <param name="reserveSpaceForEditElements">Should we reserve space for edit elements when calculating what elements to display.</param>
		/// <param name="drawOuterBorders">Should any outer borders that this editor has be drawn.</param>
		/// <param name="isToolTip">Should we size the editor element as a tooltip, using the preset size and not including any child elements.</param>
		/// <param name="previousElement">If not null, a previously created element that we can reuse.</param>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement,
			EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, 
			bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			EditorWithTextAndDropDownUIElementBase edtWithTxtDDElem;
			
			// First verify the previous element is valid and can be reused.
			// Make sure we were called with a previous element and it is one that we can reuse
			if ( null != previousElement
				&& ( previousElement.GetType().IsSubclassOf( this.GetEmbeddableElementType( ) )
				|| previousElement.GetType() == this.GetEmbeddableElementType() ) )
			{
				edtWithTxtDDElem = previousElement as EditorWithTextAndDropDownUIElementBase;
			}
			else
			{
				edtWithTxtDDElem = null;
			}

			if ( 
				previousElement != null 
				&& this.ElementBeingEdited == previousElement )
			{
				// If we are being edited currently, then just use the currently
				// cell which is being edited even if a previous element was
				// passed in.
				//
				// We want to make sure our state is in sync w/ our owner's. So re-initialize
				// the element with the new params.
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

				return previousElement;
			}
			else if ( 
				edtWithTxtDDElem != null 
				&& edtWithTxtDDElem.Parent == parentElement
				&& previousElement.GetType() == GetEmbeddableElementType()
				)
			{
				// If the element has the same parent, owner and includeEditElements flag, then we
				// can use it. Note that reserveSpaceForEditElements doesn't matter because the
				// parent checks for that. So if the parent is the same, then no need to check
				// for that flag.
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}
			else
			{
				// Return a newly created element
				return this.CreateEmbeddableUIElement( parentElement, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			}
		}
  
		/// <summary>
		/// Creates a new editor element for this editor
		/// </summary>
		/// <param name="parentElement">The parent element or null if there is no parent.</param>
		/// <param name="owner">The element owner</param>
		/// <param name="ownerContext">The context of the owner, such as a Cell.</param>
		/// <param name="includeEditElements">Flag to indicate whether we are displaying the element
		/// in edit mode with drop down and other buttons.</param>
		/// <param name="reserveSpaceForEditElements">Flag to indicate whether we should reserve space
		/// for edit elements</param>
		/// <param name="drawOuterBorders">Flag to indicate if we should draw any protected boders that
		/// belong to the Cell, such as the Cell appearance borders.</param>
		/// <param name="isToolTip">Flag to indicate if this element will be displayed as a tooltip.</param>
		protected abstract EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement( UIElement parentElement, 
			EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements,
			bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip );

		#endregion // CreateEmbeddableElement

		#region DropDown/CloseUp stuff

		/// <summary>
		/// Control that will be dropped down (e.g. List box or Calculator).
		/// </summary>
		protected abstract Control ControlToDrop
		{
			get;
		}

		/// <summary>
		/// Value produced by ControlToDrop.
		/// </summary>
		protected abstract object ControlToDropValue
		{
			get;
		}

		/// <summary>
		/// Whether to commit the value produced by the ControlToDrop to the editor. 
		/// This usually will be true, unless the dropped down control was cancelled.
		/// </summary>
		protected abstract bool ShouldCommitControlToDropValue
		{
			get;
		}

		/// <summary>
		/// Accompanies the ControlToDrop. This method will get called right before
		/// the control is dropped down to allow the derived editors to initialize 
		/// the control with the appropriate values.
		/// </summary>
		protected virtual void InitControlToDropValue( )
		{
		}

		#region CloseUpEventHandler, DropDown_CloseUp

		private System.EventHandler CloseUpEventHandler
		{
			get
			{
				if ( null == this.closeUpEventHandler )
					this.closeUpEventHandler = new System.EventHandler( this.DropDown_CloseUp );

				return this.closeUpEventHandler;
			}
		}

		/// <summary>
		/// Closes up the drop down if it is dropped down, otherwise drops it down.
		/// </summary>
		private void ToggleDropDownStateByKeyboard( )
		{
			if ( this.IsDroppedDown )
				this.CloseUp( );
			else if ( null != this.ElementBeingEdited )
				this.DropDown( );
		}

		private void DropDown_CloseUp( object sender, EventArgs e )
		{
			this.CloseUp( );
		}

		#endregion // CloseUpEventHandler, DropDown_CloseUp

		/// <summary>
		/// Called by the Drop Down button to drop down the list box.
		/// </summary>
		/// <returns>True if the drop down was shown, false otherwise.</returns>
		protected override bool DoDropDown( )
		{
			// When we are dropping down for a read-only or disabled cell, we don't
			// show any drop-down because the list box shown contains no items or
			// values.
			// 
			if ( !ElementBeingEdited.Owner.IsEnabled( ElementBeingEdited.OwnerContext ) || 
				ElementBeingEdited.Owner.IsReadOnly( ElementBeingEdited.OwnerContext ) )
				return false;

			// Mark the drop-down button element as pushed.
			// 
			EditorWithTextBaseDropDownButtonUIElement ddButton
				= this.ElementBeingEdited.GetDescendant( typeof( EditorWithTextBaseDropDownButtonUIElement ) )
				as EditorWithTextBaseDropDownButtonUIElement;

			if ( null != ddButton )
			{
				ddButton.Pushed = true;
				ddButton.ButtonState = UIElementButtonState.MouseDownAndOver;
			}

			if ( !this.IsInEditMode )
			{
				if ( null != ddButton )
					ddButton.ButtonState = UIElementButtonState.MouseOver;

				return false;
			}

			// Set the DisableOwnerOnLeaveNotification flag to true while the drop-down is
			// dropped-down. Clear it in CloseUp. This will prevent edit controls which do not
			// request any focus change in OnEditorLeave (like check box) from exiting the edit mode
			// when an element (drop-down) nested within them gets activated.
			// 
			this.TextBox.DisableOwnerOnLeaveNotification = true;

			// Adjust so list appears right below the bottom of the edit manager
			Rectangle textRect = this.ElementBeingEdited.Rect;
			Point newPt = this.ElementBeingEdited.Control.PointToScreen( new Point( textRect.Right, textRect.Bottom ) );
			
			// adjust just a little lower than the bottom 
			newPt.Y += 2;

            Rectangle controlParentBounds;
			
			// Get the control parent's bounds
            controlParentBounds = this.ElementBeingEdited.Control.RectangleToScreen( this.ElementBeingEdited.RectInsideBorders );

            this.InitControlToDropValue( );

			// The DropDownManager takes care of showing the ControlToDrop and of
			// handling its cancellation.
			DropDownManager.DropDown( this.ElementBeingEdited.Control, this.ControlToDrop, this.TextBox,
				this.CloseUpEventHandler, controlParentBounds, this.ControlToDrop.Size, 
				newPt, true, true, true, false, DropDownPosition.BelowExclusionRect );

			// Select all the text.
			//
			TextBox.SelectAll( );

			// Reset the pushed state.
			// 
			if ( null != ddButton )
			{
				ddButton.ButtonState = UIElementButtonState.Normal;
			}

			// Dirty the child elements.
			// 
			this.ElementBeingEdited.DirtyChildElements( true );

			return true;
		}
		
		/// <summary>
		/// Protected method that does the actual closing of the DropDown.
		/// </summary>
		protected override void DoCloseUp( )
		{
            // DropDown shouldn't force the focus to the edit control when the
            // main form doesn't have the focus.
            bool isMainFormActive = true;
            try
            {
				Form activeForm = Utilities.ActiveForm;
				Form ownerForm = UltraControlBase.GetParentForm( ElementBeingEdited.Owner.GetControl( ElementBeingEdited.OwnerContext ) );
				if ( null == ownerForm || ownerForm != activeForm )
					isMainFormActive = false;
            }
            catch
            {
            }

            if ( isMainFormActive && this.SetFocusToEditControlOnCloseUp )
            {
				// If the main form contains the cell element being edited, then move the
				// focus back there when the drop down is closed.
                //
				Form mainForm = UltraControlBase.GetParentForm( this.TextBox );
				if ( null != mainForm && Utilities.ActiveForm == mainForm )
					this.TextBox.SetFocusWithValidation( );
			}

			DropDownManager.CloseDropDown( this.ElementBeingEdited.Control );


			if ( this.ShouldCommitControlToDropValue )
			{
				this.SetEditorValueInternal( this.ControlToDropValue );
				this.RaiseValueChangedEvent( );
			}

			// Select all the text after closing up the drop-down in case us
			// getting focus screwed up the selection.
			//
			this.TextBox.SelectAll( );

			// Clear the DisableOwnerOnLeaveNotification flag that was set while the
			// drop-down was dropped-down.
			// 
			this.TextBox.DisableOwnerOnLeaveNotification = false;

			if ( null != this.ElementBeingEdited )
			{
				EditorWithTextBaseDropDownButtonUIElement ddButton
					= this.ElementBeingEdited.GetDescendant( typeof( EditorWithTextBaseDropDownButtonUIElement ) ) 
					as EditorWithTextBaseDropDownButtonUIElement;

				if ( null != ddButton )
				{
					ddButton.Pushed = false;
					ddButton.Invalidate( );
				}
			}
		}

		/// <summary>
		/// Called before the drop down part is dropped down. Allows editor control to do any 
		/// set up necessary.
		/// </summary>
		/// <param name="cancel">Allows caller to cancel the event.</param>
		protected override void OnBeforeDropDown(ref bool cancel)
		{
			base.OnBeforeDropDown (ref cancel);
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool SetFocusToEditControlOnCloseUp
		{
			get			{ return this.setFocusToEditControlOnCloseUp; }
			set			
			{
				if ( this.setFocusToEditControlOnCloseUp != value )
				{
					this.setFocusToEditControlOnCloseUp = value;										
				}				
			}
		}

		/// <summary>
		/// Called immediately after the editor has dropped down. Allows editor control to do any housekeeping
		/// that it needs to do once the drop down is visible.
		/// </summary>
		protected override void OnAfterDropDown() 
		{
			base.OnAfterDropDown ();
		}

		/// <summary>
		/// Called immediately after the editor has closed up. Allows editor control to do any housekeeping
		/// that it needs to do once the drop down is closed.
		/// </summary>
		protected override void OnAfterCloseUp() 
		{
			base.OnAfterCloseUp ();

			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( );
		}

		#endregion // DropDown/CloseUp stuff

		#region OnTextBoxListenerKeyDown

		/// <summary>
		/// Called when the key down event happens on the TextBox in the editor element, which is an instance 
		/// of the EmbeddableTextBoxListener class, which implements the IEmbeddableTextBoxListener.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnEmbeddableTextBoxListenerKeyDown( KeyEventArgs e )
		{
			// Up and down arrows when doing ctrl must toggle the drop down's state
			// 
			if ( Keys.Control == ( e.KeyData & Keys.Control ) )
			{
				if ( e.KeyCode == Keys.Up || e.KeyCode == Keys.Down )
				{
					this.ToggleDropDownStateByKeyboard( );
					e.Handled = true;
				}
			}
			// In addition, toggle the drop down state if the F4 key is pressed, and close it up
			// if the Escape key is pressed while it is dropped down.
			//
			else if ( e.KeyData == Keys.F4 || ( e.KeyData == Keys.Escape && this.IsDroppedDown ) )
			{
				this.ToggleDropDownStateByKeyboard( );
				e.Handled = true;
			}

			// Also dirty the ui elements so that the drop down button is redrawn and also the
			// focus rects.
			//
			this.ElementBeingEdited.DirtyChildElements( true );
		}

		#endregion // OnTextBoxListenerKeyDown

		#region ResolveRemainingDefaults

		internal static void ResolveRemainingDefaults( ref AppearanceData appearance,
			AppearancePropFlags requestedProps )
		{
 			if ( ( requestedProps & AppearancePropFlags.BackColor )
				 != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Window;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 )
				!= 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = SystemColors.Window;

				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
           
			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled )
				!= 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = SystemColors.Window;

				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled2 )
				!= 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled2 ) )
			{
				appearance.BackColorDisabled2 = SystemColors.Window;

				requestedProps &= ~AppearancePropFlags.BackColorDisabled2;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor )
				!= 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
           
			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled )
				!= 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.InactiveCaptionText;
 
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		internal static void ApplyDefaultButtonAppearance( ref AppearanceData appData,
			ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = System.Drawing.SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appData.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}
		}

		#endregion // ResolveRemainingDefaults

		#region ButtonAlignment

		/// <summary>
		/// Specifies whether to place buttons for the editor with text and drop down editors on left.
		/// </summary>
		public ButtonAlignment ButtonAlignment
		{
			get
			{
				return this.buttonAlignment;
			}
			set
			{
				if ( this.buttonAlignment != value )
				{
					this.buttonAlignment = value;

					EmbeddableUIElementBase element = this.ElementBeingEdited;
					if ( null != element )
						element.DirtyChildElements( true );
				}
			}
		}

		#endregion // ButtonAlignment

        #region IncludeDropDownButton

        /// <summary>
        /// Indicates whether the editor has a drop down button.
        /// </summary>
        public bool IncludeDropDownButton
        {
            get             { return includeDropDownButton; }
            set             { includeDropDownButton = value; }
        }          

        #endregion // IncludeDropDownButton

        #region InitializeFrom

		/// <summary>
		/// Copies the properties of the editor to another instance of same type.
		/// </summary>
		/// <param name="source">Editor whose properties are to be copied.</param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			if ( ! ( source is EditorWithTextAndDropDownBase ) )
				return;

			EditorWithTextAndDropDownBase src = (EditorWithTextAndDropDownBase)source;

			this.buttonAlignment = src.buttonAlignment;
		}

		#endregion //InitializeFrom

		#region EditorWithTextAndDropDownAccessibleObject Class

		/// <summary>
		/// Class that represents the currently edited cell arange combo in the grid.
		/// </summary>
		protected class EditorWithTextAndDropDownAccessibleObject : EditorWithText.EditorWithTextAccessibleObject
		{
			#region Member Variable
		
			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject dropdownButton;

			#endregion //Member Variable
		
			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="parent"></param>
			public EditorWithTextAndDropDownAccessibleObject(AccessibleObject parent, EditorWithTextAndDropDownBase editor, EmbeddableEditorOwnerBase owner, object ownerContext) 
				: base (parent, editor, owner, ownerContext) 
			{
			}

			#endregion //Constructor

			#region Role

			/// <summary>
			/// Returns the role of the accessibility object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ComboBox;
				}
			}
			#endregion //Role

			#region GetChild

			/// <summary>
			/// Returns the child at the specified position.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild(int index)
			{
                if ( ((EditorWithTextAndDropDownBase)this.Editor).ButtonAlignment == ButtonAlignment.Left )
                {
                    if ( 0 == index )
                        return this.DropDownButton;

                    index--;
                }

				int count = base.GetChildCount();

				if ( count == index && ButtonAlignment.Left != ((EditorWithTextAndDropDownBase)this.Editor).ButtonAlignment )
					return this.DropDownButton;

				return base.GetChild(index);
			}

			
			/// <summary>
			/// Returns the number of children.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				return base.GetChildCount() + 1;
			}
			
			#endregion //GetChild

			#region GetChildUIElement

			/// <summary>
			/// Returns the UIElement that the child accessibility object represents.
			/// </summary>
			/// <param name="child"></param>
			/// <returns></returns>
			
			protected internal override UIElement GetChildUIElement(AccessibleObjectWrapper child)
			{
				if ((null != this.dropdownButton) && this.dropdownButton == child)
				{
					UIElement element = this.UIElement;
					return (null != element) 
						? element.GetDescendant(typeof(EditorWithTextBaseDropDownButtonUIElement))
						: null;
				}

				return base.GetChildUIElement (child);
			}

			#endregion //GetChildUIElement	
	
			#region DropDownButton

			private AccessibleObject DropDownButton
			{
				get 
				{
					if (null == this.dropdownButton)
						this.dropdownButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject(this);
			
					return this.dropdownButton.AccessibleObject;
				}
			}
			#endregion //DropDownButton
		}

		#endregion //EditorWithTextAndDropDownAccessibleObject Class

		#region CreateAccessibilityInstance

		/// <summary>
		/// Returns an Accessibility object for the Editor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new EditorWithTextAndDropDownAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;
		}
		#endregion //CreateAccessibilityInstance

		#region IsDestinationValueValid

		/// <summary>
		/// Should return whether the specific destination value is valid for the direction.
		/// </summary>
		/// <param name="direction">Specifies whether we are converting from editor to destination or vice versa.</param>
		/// <param name="destinationVal"></param>
		/// <param name="owner">Owner</param>
		/// <param name="ownerContext">Context</param>
		/// <param name="message">If destination value is invalid, should return a message informing the user as to why the destination value is invalid.
		/// This message may get displayed as a message box to the user.</param>
		protected override bool IsDestinationValueValid( ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message )
		{
			message = string.Empty;

			// Allow null values if the owner allows null values.
			// 
			if ( ConversionDirection.EditorToOwner == direction )
			{
				if ( null == destinationVal )
				{
					EmbeddableUIElementBase elem = this.ElementBeingEdited;
					return elem.Owner.IsNullable( elem.OwnerContext );
				}

				return true;
			}
			else
			{
				return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
			}
		}

		#endregion // IsDestinationValueValid
	}
}
