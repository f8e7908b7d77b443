namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;

    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win;

	/// <summary>
	/// Embeddable combo editor for the UltraCombo control.
	/// </summary>
    public class UltraGridComboEditor : EditorWithCombo,
        IEmbeddableTextBoxListener
    {
        private bool createdCombo = true;
        private UltraCombo control;
        /// <summary>
        /// Indicates whether this editor is created on its own and is not instantiated from the ColumnStyle (external instance).
        /// </summary>
        private readonly bool isExternalEditor = true;

		internal UltraGridComboEditor( UltraCombo combo, bool isExternalEditor ) : this(combo, (EmbeddableEditorOwnerBase)null)
        {
            this.isExternalEditor = isExternalEditor;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraGridComboEditor"/> class.
		/// </summary>
		public UltraGridComboEditor( ) : this( null, (EmbeddableEditorOwnerBase)null )
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraGridComboEditor"/> class.
        /// </summary>
		public UltraGridComboEditor( EmbeddableEditorOwnerBase defaultOwner ) : this( null, defaultOwner )
		{
		}

		/// <summary>
		/// Creates a new UltraCombo editor.
		/// </summary>
		public UltraGridComboEditor( UltraCombo combo ) : this( combo, (EmbeddableEditorOwnerBase)null )
		{
		}

		/// <summary>
		/// Creates a new editor.
		/// </summary>
		public UltraGridComboEditor(UltraCombo combo
			, EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
			this.control = combo;
			this.createdCombo = this.control == null;
		}

		/// <summary>
		/// Returns the UltraCombo used by this editor.
		/// </summary>
		public UltraCombo Control
		{
			get
			{
				if (this.control == null)
				{
					this.control = new UltraCombo( this );
					this.control.Size = Size.Empty;
				}

				return this.control;
			}
		}

		public override IValueList ValueList
		{
			get { return this.Control; }
		}

		/// <summary>
		/// Creates a copy of the current editor.
		/// </summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			UltraGridComboEditor clone = new UltraGridComboEditor( this.control, defaultOwner );
			clone.InitializeFrom( this );

			return clone;
		}

	
		#region ResetValueListOnExitEditMode

		/// <summary>
		/// For the UltraCombo we want to minimize prolific seralization of all values so
		/// clearing it on exiting edit mode.
		/// </summary>
		protected override bool ResetValueListOnExitEditMode
		{
			get { return this.isExternalEditor; }
		}

		#endregion // ResetValueListOnExitEditMode


		#region OnTextBoxMouseWheel

		/// <summary>
		/// Called when a mouse wheel is scrolled when the embeddable text box has focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnTextBoxMouseWheel( MouseEventArgs e )
		{
			// Perform necessary translations.
			//
			Point pt = this.MapTextBoxPtToCombo( new Point( e.X, e.Y ) );

			bool handled = false;
			HandledMouseEventArgs eHandled = e as HandledMouseEventArgs;
			if ( null != eHandled )
			{
				HandledMouseEventArgs comboEvent = new HandledMouseEventArgs( e.Button, e.Clicks, pt.X, pt.Y, e.Delta, eHandled.Handled );

				// Notify the combo.
				//
				this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseWheel, comboEvent );
				handled = comboEvent.Handled;
			}

			// If not handled, call base class.
			//
			if ( ! handled )
				base.OnTextBoxMouseWheel( e );
		}

		#endregion // OnTextBoxMouseWheel
				
		#region MapTextBoxPtToCombo

		private Point MapTextBoxPtToCombo( Point textboxPt )
		{
			Control textboxControl = this.TextBox;
			Control comboControl = this.control;

			if ( textboxControl != null && comboControl != null &&
				! textboxControl.IsDisposed && ! comboControl.IsDisposed )
			{
				// Map the pt from textbox client to screen.
				//
				Point screenPt = textboxControl.PointToScreen( textboxPt );

				// Map the pt from screen to combo client.
				//
				return comboControl.PointToClient( screenPt );
			}

			return textboxPt;
		}

		#endregion // MapTextBoxPtToCombo

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called after entering edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode( )
		{
			this.VerifyNotDisposed( );
			base.OnAfterEnterEditMode( );
		}
		#endregion // OnAfterEnterEditMode

		#region OnAfterExitEditMode

		/// <summary>
		/// Called after exiting edit mode.
		/// </summary>
		protected override void OnAfterExitEditMode( )
		{
			base.OnAfterExitEditMode( );
		}
		#endregion // OnAfterExitEditMode

		#region OnDispose

		/// <summary>
		/// Called when the editor is disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( this.createdCombo && null != this.control &&
				! this.control.Disposing && ! this.control.IsDisposed ) 
			{
				this.control.Dispose( );
				this.control = null;
			}

			base.OnDispose( );
		}

		#endregion // OnDispose


		#region ProcessOnMouseWheel (EditorWithCombo)

		/// <summary>
		/// Processes message.
		/// </summary>
		/// <param name="e"></param>
		protected override void ProcessOnMouseWheel(MouseEventArgs e)
		{
			// call the protected method to pass the event
			// to the control.
			this.Control.OnMouseWheelInternal(e);
		}
		#endregion	//ProcessOnMouseWheel (EditorWithCombo)

		#region OnSuggestModeCloseUp (EditorWithCombo)

		/// <summary>
		/// Notifies when Suggest mode is enabled on the combo and the drop down is closed. 
		/// </summary>
		/// <param name="valueList"></param>
		/// <param name="selectedIndex"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		protected override void OnSuggestModeCloseUp(IFilterableValueList valueList, int selectedIndex)
		{
			UltraCombo ultraCombo = valueList as UltraCombo;
			// restore the text in the combo if no item was selected
			bool restoreText = ultraCombo != null && selectedIndex == -1;
			
			string savedText = ultraCombo != null ? ultraCombo.BaseText : null;

			base.OnSuggestModeCloseUp(valueList, selectedIndex);
			
			if (restoreText)
				ultraCombo.BaseText = savedText;
		}
		#endregion	//OnSuggestModeCloseUp (EditorWithCombo)
	
		#region Forward Embedded TextBox Events to Control

		void IEmbeddableTextBoxListener.OnClick( )
		{
			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.Click, EventArgs.Empty );
		}

		void IEmbeddableTextBoxListener.OnDoubleClick( )
		{
			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.DoubleClick, EventArgs.Empty );
		}

		void IEmbeddableTextBoxListener.OnMouseHover( )
		{
			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseHover, EventArgs.Empty );
		}

		void IEmbeddableTextBoxListener.OnMouseMove( MouseEventArgs e )
		{
			Point pt = this.MapTextBoxPtToCombo( new Point( e.X, e.Y ) );
			MouseEventArgs mapped = new MouseEventArgs( e.Button, e.Clicks, pt.X, pt.Y, e.Delta );
			
			control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseMove, mapped );
		}

		void IEmbeddableTextBoxListener.OnMouseDown( MouseEventArgs e )
		{
			Point pt = this.MapTextBoxPtToCombo( new Point( e.X, e.Y ) );
			MouseEventArgs mapped = new MouseEventArgs( e.Button, e.Clicks, pt.X, pt.Y, e.Delta );

			control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseDown, mapped );
		}

		void IEmbeddableTextBoxListener.OnMouseUp( MouseEventArgs e )
		{
			Point pt = this.MapTextBoxPtToCombo( new Point( e.X, e.Y ) );
			MouseEventArgs mapped = new MouseEventArgs( e.Button, e.Clicks, pt.X, pt.Y, e.Delta );

			control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseUp, mapped );
		}
	
		#endregion // Forward Embedded TextBox Events to Control

		#region GetAutoConvertedDestinationValue
		
		/// <summary>
		/// Gets the converted value from the given source value of the specified given type.
		/// </summary>
		/// <param name="direction">Conversion direction</param>
		/// <param name="sourceVal">Source value</param>
		/// <param name="destinationType">Destination value type</param>
		/// <param name="isValidConversion">Indicates if conversion was valid</param>
		/// <param name="owner">Editor owner</param>
		/// <param name="ownerContext">Editor owner context</param>
		/// <returns>The converted value.</returns>
		protected override object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( direction == ConversionDirection.EditorToGet || direction == ConversionDirection.GetToEditor )
			{
				if ( IsValueProvidedByCheckedItems( owner, ownerContext ) )
				{
					return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
				}
				else
				{
					isValidConversion = true;
					return sourceVal;
				}
			}
			else
			{
				return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
			}
		}

		#endregion // GetAutoConvertedDestinationValue

		#region InternalRaiseValueChangedEvent

		internal void InternalRaiseValueChangedEvent( )
		{
			base.RaiseValueChangedEvent( );
		}

		#endregion // InternalRaiseValueChangedEvent	
    
		#region RaiseValueChangedWhenCheckStateChanged

		/// <summary>
		/// Raises ValueChanged when check state changes.
		/// </summary>
		protected override bool RaiseValueChangedWhenCheckStateChanged
		{
			get { return false; }
		}

		#endregion // RaiseValueChangedWhenCheckStateChanged

		#region IsValueProvidedByCheckedItems
		
		internal bool IsValueProvidedByCheckedItems( EmbeddableUIElementBase embeddableElement )
		{
			EmbeddableEditorOwnerBase owner = null != embeddableElement ? embeddableElement.Owner : null;
			object ownerContext = null != embeddableElement ? embeddableElement.OwnerContext : null;
			
			if ( null == owner )
				return false;

			return IsValueProvidedByCheckedItems( owner, ownerContext );
		}
	
		/// <summary>
		/// Returns true if the control's Value is provided by checked items.
		/// </summary>
		protected override bool IsValueProvidedByCheckedItems( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			UltraCombo combo = this.Control;

			// If the combo's checkstate column is null, then return false.
			//
			if ( null == combo || null == combo.CheckStateColumn )
				return false;

			return base.IsValueProvidedByCheckedItems( owner, ownerContext );
		}

		#endregion // IsValueProvidedByCheckedItems

		#region InternalIsValueProvidedByCheckedItems

		internal bool InternalIsValueProvidedByCheckedItems
		{
			get
			{
				return IsValueProvidedByCheckedItems( this.ElementBeingEdited );
			}
		}

		#endregion // InternalIsValueProvidedByCheckedItems

		#region InternalSuppressEventFiring

		internal bool InternalSuppressEventFiring
		{
			get
			{
				return this.SuppressEventFiring;
			}
		}

        #endregion // InternalSuppressEventFiring
	}

}
