using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Occurs when a mouse enters a specific editor button.
	/// </summary>
	public class EditorButtonEventArgs : EventArgs
	{
		private EditorButtonBase	button		= null;
		private object				context		= null;

		/// <summary>
		/// Initializes a new instance of the EditorButtonEventArgs class.
		/// </summary>
		public EditorButtonEventArgs( EditorButtonBase button, object context )
		{
			this.button		= button;
			this.context	= context;
		}

		/// <summary>
		/// Initializes a new instance of the EditorButtonEventArgs class.
		/// </summary>
        public EditorButtonEventArgs(EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            this.button = button;
            this.owner = owner;
            this.ownerContext = ownerContext;
        }

        /// <summary>
		/// Returns/sets a reference to the editor button that caused the event.
		/// </summary>
		public EditorButtonBase Button
		{
			get
			{
				return this.button;
			}
		}

		/// <summary>
		/// Returns/sets a reference to any contextual information which may be needed (e.g. when needed when matching to a certain UltraGridRow or UltraGridCell)
		/// </summary>
		public object Context
		{
			get
			{
                if (this.context == null && this.owner != null)
                    this.context = this.owner.GetExternalContext(this.ownerContext);

				return context;
			}
		}

        private EmbeddableEditorOwnerBase owner = null;
        private object ownerContext = null;
    }

	/// <summary>
	/// Occurs when a mouse enters a specific editor button or immediately before it is clicked.
	/// </summary>
	public class CancelableEditorButtonEventArgs : CancelEventArgs
	{
		private EditorButtonBase	button		= null;
		private object				context		= null;

		/// <summary>
		/// Initializes a new instance of the CancelableEditorButtonEventArgs class.
		/// </summary>
		public CancelableEditorButtonEventArgs( EditorButtonBase button, object context )
		{
			this.button		= button;
			this.context	= context;
		}

		/// <summary>
		/// Initializes a new instance of the CancelableEditorButtonEventArgs class.
		/// </summary>
        public CancelableEditorButtonEventArgs(EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            this.button = button;
            this.owner = owner;
            this.ownerContext = ownerContext;
        }

        /// <summary>
		/// Returns/sets a reference to the editor button that caused the event.
		/// </summary>
		public EditorButtonBase Button
		{
			get
			{
				return this.button;
			}
		}

		/// <summary>
		/// Returns/sets a reference to any contextual information which may be needed (e.g. when needed when matching to a certain UltraGridRow or UltraGridCell)
		/// </summary>
		public object Context
		{
			get
			{
                if (this.context == null && this.owner != null)
                    this.context = this.owner.GetExternalContext(this.ownerContext);

				return context;
			}
		}

        private EmbeddableEditorOwnerBase owner = null;
        private object ownerContext = null;
    }

    /// <summary>
    /// Occurs when a mouse enters a specific editor button or immediately before it is clicked.
    /// </summary>
    public class BeforeEditorButtonDropDownEventArgs : CancelableEditorButtonEventArgs
    {
        private Point location = Point.Empty;

        /// <summary>
        /// Initializes a new instance of the BeforeEditorButtonDropDownEventArgs class.
        /// </summary>
        public BeforeEditorButtonDropDownEventArgs(DropDownEditorButtonBase button, object context, Point location)
            : base(button, context)
        {
            this.location = location;
        }

        /// <summary>
        /// Initializes a new instance of the BeforeEditorButtonDropDownEventArgs class.
        /// </summary>
        public BeforeEditorButtonDropDownEventArgs(DropDownEditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext, Point location)
            : base(button, owner, ownerContext)
        {
            this.location = location;
        }

        /// <summary>
        /// Returns/sets the location of the pop-up window. If set, this will override the location calculated by the editor.
        /// </summary>
        /// <remarks>
            /// <p class="body">This property should be set in screen coordinates.</p>
        /// </remarks>
        public Point Location
        {
            get { return this.location; }
            set { this.location = value; }
        }
    }

    /// <summary>
    /// Ocurrs when a spin button is clicked.
    /// </summary>
    public class SpinButtonClickEventArgs : EditorButtonEventArgs
    {
        private SpinButtonItem buttonType;
        
        /// <summary>
        /// Initializes a new instance of the SpinButtonClickEventArgs class.
        /// </summary>
        public SpinButtonClickEventArgs( SpinEditorButton button, object context, SpinButtonItem buttonType )
            : base( button, context )
        {
            this.buttonType = buttonType;
        }

        /// <summary>
        /// Initializes a new instance of the SpinButtonClickEventArgs class.
        /// </summary>
        public SpinButtonClickEventArgs(SpinEditorButton button, EmbeddableEditorOwnerBase owner, object ownerContext, SpinButtonItem buttonType)
            : base(button, owner, ownerContext)
        {
            this.buttonType = buttonType;
        }
            
        /// <summary>
        /// Returns the button type.
        /// </summary>
        public SpinButtonItem ButtonType
        {
            get
            {
                return buttonType;
            }
        }
    }
    
    /// <summary>
    /// The event args for the InitializeCheckState event.
    /// </summary>
    /// <seealso cref="StateEditorButton.InitializeCheckState"/>
    public class InitializeCheckStateEventArgs : EditorButtonEventArgs
    {
        private CheckState checkState;

        /// <summary>
        /// Initializes a new instance of the InitializeCheckStateEventArgs class.
        /// </summary>
        public InitializeCheckStateEventArgs( StateEditorButton button, object context, CheckState defaultState  )
            : base( button, context )
        {
            this.checkState = defaultState;
        }

        /// <summary>
        /// Initializes a new instance of the InitializeCheckStateEventArgs class.
        /// </summary>
        public InitializeCheckStateEventArgs(StateEditorButton button, EmbeddableEditorOwnerBase owner, object ownerContext, CheckState defaultState)
            : base(button, owner, ownerContext)
        {
            this.checkState = defaultState;
        }

        /// <summary>
		/// Returns/sets the initial state of the button. Note this property will be ignored if the button's ButtonStyle is set to FlatTrack.
		/// </summary>
		public CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				this.checkState = value;
			}
		}
    }

    /// <summary>
    /// The event args for the BeforeCheckStateChanged event.
    /// </summary>
    /// <seealso cref="StateEditorButton.BeforeCheckStateChanged"/>
    public class BeforeCheckStateChangedEventArgs : CancelableEditorButtonEventArgs
    {
        private CheckState newCheckState;

        /// <summary>
        /// Initializes a new instance of the BeforeCheckStateChangedEventArgs class.
        /// </summary>
        public BeforeCheckStateChangedEventArgs( StateEditorButton button, CheckState newCheckState, object context  )
            : base( button, context )
        {
            this.newCheckState = newCheckState;
        }

        /// <summary>
        /// Initializes a new instance of the BeforeCheckStateChangedEventArgs class.
        /// </summary>
        public BeforeCheckStateChangedEventArgs(StateEditorButton button, CheckState newCheckState, EmbeddableEditorOwnerBase owner, object ownerContext)
            : base(button, owner, ownerContext)
        {
            this.newCheckState = newCheckState;
        }

        /// <summary>
		/// Returns/sets The new <see cref="CheckState"/> that passed as the second parameter. The value of this property can be modified to change checkState which will be used for drawing the button.
		/// </summary>
		public CheckState NewCheckState
		{
			get
			{
				return this.newCheckState;
			}
			set 
			{
				this.newCheckState = value;
			}
		}
    }
}
