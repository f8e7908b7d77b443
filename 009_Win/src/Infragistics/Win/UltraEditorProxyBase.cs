using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win 
{
	#region UltraEditorProxyBase
    /// <summary>
    /// Intended as an internal base class for classes that surface embeddable editor capabilities (e.g. WinProgressBar, UltraLabel, etc.).
    /// </summary>
    /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraEditProxyOwnerBase"/>
    public abstract class UltraEditorProxyBase : UltraControlBase 
	{
		private const int DefaultControlHeight = 20;
		private const int DefaultControlWidth = 120;

		private UltraEditorProxyUIElement mainElement;
		private bool useBaseFocused;
		private bool isInOnLeave;
		private bool didExitEditModeFailOnLeave;
		private bool didEnterEditModeFailOnEnter;

        /// <summary>
        /// Initializes a new instance of <see cref="UltraEditorProxyBase"/> class.
        /// </summary>
		public UltraEditorProxyBase()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true );
		}

        /// <summary>
        /// Returns the owner that the editor should use when it is forwarding events.
        /// </summary>
        /// <value>By default, returns the proxy itself, but the <see cref="UltraEditorProxyBase"/> class can return a different owner, e.g. the <see cref="Infragistics.Win.UltraWinGrid.UltraGridCell"/> as the owner when used in Cell Embeddable Editor scenario. This property has no effect at design-time.</value>
		[Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public abstract EmbeddableEditorOwnerBase BaseOwner { get; }

        /// <summary>
        /// Returns the control's <see cref="EmbeddableEditorBase"/>.
        /// </summary>
		public abstract EmbeddableEditorBase Editor { get; }

        internal bool IsDesignMode { get { return this.DesignMode; } }

        internal bool IsFocused { get { return base.Focused; } }

        /// <summary>
        /// Returns the owner object that is set as the owner on the <see cref="EmbeddableEditorBase"/> object returned by the <see cref="UltraEditorProxyBase.Editor"/> property.
        /// </summary>
        protected internal abstract UltraEditorProxyOwnerBase Owner { get; }

        /// <summary>
        /// Returns the context object that is set as the owner context on the <see cref="EmbeddableEditorBase"/> object returned by the <see cref="UltraEditorProxyBase.Editor"/> property.
        /// </summary>
        protected internal abstract object OwnerContext { get; }

        internal ControlUIElementBase MainElement { get { return this.ControlUIElement; } }

		#region ControlUIElement Property

		/// <summary>
		/// UI Element associated with the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The element is created on first use and reused afterwards.</p>
		/// </remarks>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
            get
            {
                if (null == this.mainElement)
                    this.mainElement = new UltraEditorProxyUIElement(this);

                return this.mainElement;
            }
		}

		#endregion ControlUIElement Property

		#region DefaultSize Property
		/// <summary>
		/// Obtains default dimensions for the control on a windows form.
		/// </summary>
		/// <remarks>
		/// <p class="body">Controls override the default size to be appropriate for the control.</p>
		/// </remarks>
		protected override System.Drawing.Size DefaultSize
		{
			get { return new Size( DefaultControlWidth, DefaultControlHeight ); }
		}
		#endregion DefaultSize Property

        /// <summary>
        /// Forwards the request to the base class' <see cref="System.Windows.Forms.Control.Focus"/> method.
        /// </summary>
        /// <returns>True if the focus was set successfully.</returns>
        public new bool Focus()
        {
            bool oldUseBaseFocused = this.useBaseFocused;
            this.useBaseFocused = true;
            
            try
            {                
                return base.Focus();
            }
            finally
            {
                this.useBaseFocused = oldUseBaseFocused;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the control has input focus.
        /// </summary>
        /// <value>true if the control has focus; otherwise, false.</value>
        /// <remarks>
        /// If the proxy has the focus, or if the proxy's <see cref="Editor"/> is an <see cref="EditorWithText"/> and its <see cref="EditorWithText.TextBox"/> has the focus, this property returns true; otherwise, false.
        /// </remarks>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced )]
		public override bool Focused
		{
            get
            {
                if (this.useBaseFocused)
                    return base.Focused;

                EmbeddableEditorBase editor = this.Editor;

                if ( base.Focused )
                    return true;
                else
                if ((editor != null) && (editor is EditorWithText) && (((EditorWithText)editor).TextBox != null) && (((EditorWithText)editor).TextBox.Focused))
                    return true;
                else
                    return false;
            }
		}

        /// <summary>
        /// Used internally by proxy object when it receives focus without using the proxy's Focus() method. Can be overridden to forward focus events to an editor proxy (e.g. <see cref="UltraFormAttributeLabelProxy"/>).
        /// </summary>
        /// <returns>True if the focused was set successfully.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected internal override bool FocusInternal()
        {
            return this.Focus();
        }

		/// <summary>
		/// Determines whether the inputted character should be sent to the control or whether it should be handled by a container control. (Inherited from Control)
		/// </summary>
		/// <param name="charCode">Character to test</param>
		/// <returns>False while the Alt key is pressed; otherwise true, so that the control receives all keystrokes.</returns>
		protected override bool IsInputChar(char charCode)
		{
			// If the Alt key is being pressed allow the windows message processor
			// to select the window's menu
			//
			if ( (Control.ModifierKeys & Keys.Alt) == Keys.Alt )
				return false;

			// Return true so that we receive all keystrokes.
			return true;
		}

		/// <summary>
		/// Overridden. Dirties the UI Element because enabled affects foreground appearances.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

            if ( this.ControlUIElement != null )
				this.ControlUIElement.DirtyChildElements();
		}

		/// <summary>
		/// Overridden. Causes the contents of the UI Element to be recached if appropriate.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <remarks>
		///		<p class="body">OnEnter is called when the control gains focus.</p>
		/// </remarks>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);

            if (this.ControlUIElement != null)
			{
				this.ControlUIElement.VerifyChildElements(true);

                if (this.Editor != null &&
                    !this.Editor.IsInEditMode &&
                    !this.Editor.IsEnteringEditMode)
                {
                    EmbeddableUIElementBase elem = this.ControlUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

                    if (elem != null)
                        this.didEnterEditModeFailOnEnter = !this.Editor.EnterEditMode(elem);
                }
                else
                {
                    this.didEnterEditModeFailOnEnter = false;
                }
			}
		}

        /// <summary>
        /// Triggered as a result of gaining the focus.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            if (this.isInOnLeave)
                return;

            if (this.Editor == null || this.Editor.IsEnteringEditMode || this.Editor.IsExitingEditMode)
                return;

            if ( this.didEnterEditModeFailOnEnter )
            {
                this.didEnterEditModeFailOnEnter = false;
            }
            else
            {
                if (!this.Editor.IsInEditMode)
                {
                    if (this.ControlUIElement != null)
                    {
                        this.ControlUIElement.VerifyChildElements(true);

                        EmbeddableUIElementBase elem = this.ControlUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

                        if (elem != null)
                        {
                            if (!this.Editor.EnterEditMode(elem))
                                return;
                        }

                        if (this.Editor.CanFocus && !this.Editor.Focused)
                            this.Editor.ExitEditMode(false, true);
                    }
                }
                else if (this.Editor.CanFocus && !this.Editor.Focused)
                {
                    this.Editor.Focus();
                }

                if (this.Editor is EditorWithText)
                {
                    if (this.IsFocused && !this.useBaseFocused)
                        this.BeginInvoke(new MethodInvoker(this.DelayedInvokeEditorFocus));
                }
            }

            base.OnGotFocus( e );
        }

        private void DelayedInvokeEditorFocus()
        {
            if ( this.IsDisposed || Disposing || this.Editor == null )
                return;

            if (!this.ContainsFocus)
                return;

            if (!Editor.IsInEditMode)
            {
                EmbeddableUIElementBase elem = this.ControlUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

                if (elem != null)
                    this.Editor.EnterEditMode(elem);
            }
            else if (this.Editor.CanFocus && !this.Editor.Focused)
                this.Editor.Focus();
        }

        /// <summary>
        /// <see cref="Control.OnKeyDown"/>
        /// </summary>
        /// <param name="e"><see cref="KeyEventArgs"/></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled)
                return;

            EmbeddableEditorBase editor = this.Editor;

            if (editor != null && editor.IsInputKey(e.KeyData))
                this.Owner.RaiseKeyDown(e);
        }

        /// <summary>
        /// <see cref="Control.OnKeyPress"/>
        /// </summary>
        /// <param name="e"><see cref="KeyPressEventArgs"/></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (e.Handled)
                return;

            this.Owner.RaiseKeyPress(e);
        }

        /// <summary>
        /// <see cref="Control.OnKeyUp"/>
        /// </summary>
        /// <param name="e"><see cref="KeyEventArgs"/></param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (e.Handled)
                return;

            EmbeddableEditorBase editor = this.Editor;

            if (editor != null)
            {
                if (editor.IsInputKey(e.KeyData))
                    this.Owner.RaiseKeyUp(e);
            }
        }

        /// <summary>
        /// <see cref="Control.OnLeave"/>
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/></param>
        protected override void OnLeave(EventArgs e)
        {
            if (this.isInOnLeave)
                return;

            try
            {
                this.isInOnLeave = true;

                if (this.Editor != null)
                {
                    if (this.Editor.IsInEditMode && !Owner.IsEditorAlwaysInEditMode(this.Editor))
                    {
                        this.didExitEditModeFailOnLeave = !this.Editor.ExitEditMode(false, true);
                    }
                    else
                    {
                        this.didExitEditModeFailOnLeave = false;

                        this.ControlUIElement.VerifyChildElements(true);
                        this.ControlUIElement.DirtyChildElements(true);

                        base.OnLeave( e );
                    }
                }
                else
                {
                    this.didExitEditModeFailOnLeave = false;

                    this.ControlUIElement.VerifyChildElements(true);
                    this.ControlUIElement.DirtyChildElements(true);

                    base.OnLeave(e);
                }
            }
            finally
            {
                this.isInOnLeave = false;
            }
        }

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnValidating"/>
		/// </summary>
		/// <param name="e">A <see cref="System.ComponentModel.CancelEventArgs"/> containing the event data</param>
		protected override void OnValidating(CancelEventArgs e)
		{
			if ( this.didExitEditModeFailOnLeave )
			{
				e.Cancel = true;
				return;
			}

			base.OnValidating(e);

			if ( e.Cancel )
				return;

			EmbeddableEditorBase editor = this.Editor;

			if (editor != null && editor.IsInEditMode)
				e.Cancel = !editor.ExitEditMode(false, true);
		}

	}
	#endregion //UltraEditorProxyBase


    #region UltraEditorProxyUIElement
    /// <summary>
	/// UI Element associated with UltraEditorProxyBase.
	/// </summary>
    public class UltraEditorProxyUIElement : ControlUIElementBase 
	{
		/// <summary>
		/// Create an instance of the UltraEditorProxyUIElement
		/// </summary>
		/// <param name="editorProxy">The editor proxy control that owns the element.</param>
		public UltraEditorProxyUIElement(UltraEditorProxyBase editorProxy) : base( editorProxy,editorProxy )
		{
		}

        private UltraEditorProxyBase EditorProxy { get { return (UltraEditorProxyBase)this.Control; } }

		/// <summary>
		/// Invoke the control's OnMouseEnter method
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();
            if (!EditorProxy.Owner.SuppressEnterLeaveInvalidation(EditorProxy.OwnerContext))
                this.DirtyChildElements();			
		}

		/// <summary>
		/// Invoke the control's OnMouseLeave method
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();
            if(!EditorProxy.Owner.SuppressEnterLeaveInvalidation(EditorProxy.OwnerContext))
            	this.DirtyChildElements();
		}


        /// <summary>
        /// <see cref="ControlUIElementBase.PositionChildElements"/>
        /// </summary>
		protected override void PositionChildElements()
		{
            if (this.EditorProxy == null || this.EditorProxy.Editor == null)
				return;

            UIElementsCollection oldChildElements = this.childElementsCollection;

			if (this.childElementsCollection != null)
				this.childElementsCollection.Clear();
            
            EmbeddableUIElementBase elem = this.EditorProxy.Editor.GetEmbeddableElement(this, this.EditorProxy.Owner, this.EditorProxy.OwnerContext, this.lastElement);
            this.lastElement = elem;

			elem.Rect = this.RectInsideBorders;
			this.ChildElements.Add( elem );

            this.PositionChildElementsHelper(oldChildElements);

		}

        /// <summary>
        /// Allows a derived class to perform element position verification or any  
        /// other operation after the call to the base method
        /// </summary>
        protected virtual void PositionChildElementsHelper(UIElementsCollection oldChildElements)
        {}

        /// <summary>
        /// protected member variable that tracks the last child element added to the control's UIElement
        /// </summary>
        protected EmbeddableUIElementBase lastElement;
    }
    #endregion //UltraEditorProxyUIElement    
}
