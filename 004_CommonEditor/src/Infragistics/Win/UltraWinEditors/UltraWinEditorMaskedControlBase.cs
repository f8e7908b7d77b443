using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// The base class for the Infragistics UltraTextEditor, UltraMaskedEdit, and UltraNumericEditor.
    /// </summary>
    /// <remarks>
    /// <p class="body">The base class for the Infragistics UltraTextEditor, UltraMaskedEdit, and UltraNumericEditor. These class provide a similar user interface and a lot of the control functionality is common across all four of these classes. The UltraWinEditorMaskedBase provides for a wide range of highly customized masked text input. It supports a unlimited number of filler character and prompt characters.</p>
    /// <p class="body">Each position in the mask can be assigned a separate highlight and text color. The mask can be specified with a string or it can be constructed with a MaskInfo object that can be saved for reuse with other controls or loaded from a standard XML file. Also the same mask can be applied to multiple controls by setting the control's LockMask property to True.</p>
    /// </remarks>
    public abstract class UltraWinEditorMaskedControlBase : EditorButtonControlBase, System.ComponentModel.ISupportInitialize
    {
        #region Private Vars

        private const bool defaultAlwaysInEditMode = false;
        private static readonly bool defaultAutoSize = true;

        private bool autoSize = defaultAutoSize;
        private bool readOnly = false;

        private bool isInitializing = false;
        private bool alwaysInEditMode = false;
        private Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation tabNavigation = UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
        private int cachedSelectionStart = -1;
        private int cachedSelectionLength = -1;

        private Form parentForm;
        private bool inMouseDown = false;
        protected bool selectAllInGotFocus = false;
        private bool layoutToolStripOnHandleCreate = false;

        #endregion Private Vars

        #region Abstract Members

        /// <summary>
        /// Returns the editor.
        /// </summary>
        /// <returns></returns>
        protected internal abstract EditorWithMask GetEditor();

        /// <summary>
        /// Returns the mask display mode.
        /// </summary>
        /// <returns></returns>
        protected internal abstract UltraWinMaskedEdit.MaskMode GetMaskDisplayMode();

        /// <summary>
        /// Returns whether the editor is nullable.
        /// </summary>
        /// <returns></returns>
        protected internal abstract bool GetNullable();

        /// <summary>
        /// Returns the text to display when empty.
        /// </summary>
        /// <returns></returns>
        protected internal abstract string GetNullText();

        /// <summary>
        /// Gets the value of the editor.
        /// </summary>
        /// <returns></returns>
        protected internal abstract object GetValue();

        /// <summary>
        /// Sets the value to the editor.
        /// </summary>
        /// <param name="newVal"></param>
        protected internal abstract void SetValue(object newVal);

        /// <summary>
        /// Gets the editor element.
        /// </summary>
        /// <returns></returns>
        protected internal abstract UIElement GetUIElement();
        internal abstract bool ShouldAutoSizeHeight(out int height);

        /// <summary>
        /// Gets the owner of the editor.
        /// </summary>
        /// <returns></returns>
        protected internal abstract EmbeddableEditorOwnerBase GetOwner();

        /// <summary>
        /// Enters edit mode.
        /// </summary>
        /// <returns></returns>
        internal abstract bool EnterEditMode();


        #endregion

        #region Properties

        #region SelectedText

        /// <summary>
        /// Returns or sets a string indicating the currently selected text contained in the text box. This value is only used at runtime and the UltraNumericEditor does not serialize or persist this property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedText
        {
            get
            {
                return GetEditor().SelectedText;
            }

            set 
            {
                if (value != GetEditor().SelectedText)
                {
                    GetEditor().SelectedText = value;
                    
                    this.NotifyPropChange(PropertyID.SelectedText);
                }

            }
        }
        #endregion //SelectedText	
    
        #region SelectionStart

        /// <summary>
        /// Returns or sets the position of the insertion point.
        /// </summary>
        /// <remarks>
        /// <p class="body">Because vertical row alignment in the UltraNumericEditor depends on the presence of an underline an unnecessary repaint can occur if your code needs to reset the location of the insertion point. Both the SelectionStart and SelectionLength properties are adjusted internally to handle this condition and it is strongly recommended that you do not set either of these value directly unless they are different in value from their current settings.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionStart
        {
            get
            {
                return GetEditor().SelectionStart;
            }

            set 
            {
                if (value != GetEditor().SelectionStart && value >= 0)
                {
                        GetEditor().SelectionStart = value;

                        this.NotifyPropChange(PropertyID.SelectionStart);
                }

            }
        }
        #endregion //SelectionStart	
    
        #region SelectionLength

        /// <summary>
        /// Returns or sets the number of characters in the insertion point.
        /// </summary>
        /// <remarks>
        /// <p class="body">Because vertical row alignment in the UltraNumericEditor depends on the presence of an underline an unnecessary repaint can occur if your code needs to reset the length of the insertion point. Both the SelectionStart and SelectionLength properties are adjusted internally to handle this condition and it is strongly recommended that you do not set either of these value directly unless they are different in value from their current settings.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionLength
        {
            get
            {
                return GetEditor().SelectionLength;
            }

            set 
            {
                if (value != GetEditor().SelectionLength && value >= 0)
                {
                        GetEditor().SelectionLength = value;

                        this.NotifyPropChange(PropertyID.SelectionLength);
                    

                }

            }
        }
        #endregion //SelectionLength
    
       #region SpinWrap

        /// <summary>
        /// Determines  what happens when the spin buttons are clicked while the inherited value is at minimum or maximum value, if any. When False the spin button is disabled. When True the inherited value wraps from one extreme to the other.
        /// </summary>
        [LocalizedDescription("LD_UltraWinEditorMaskedControlBase_P_SpinWrap")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( false)]
        public bool SpinWrap
        { 
            get
            {

                return GetEditor().SpinWrap;
            }
            set
            {
                EditorWithMask editor = GetEditor();
                if (value != editor.SpinWrap)
                {
                    editor.SpinWrap = value;

					if (this.HasExternalEditor)
					{
						((EditorWithMask)(object)ExternalEditor).SpinWrap = value;
					}

					this.NotifyPropChange(PropertyID.SpinWrap);
                }
            }
        }

        #endregion //SpinWrap	

        #region Text

        /// <summary>
        /// Gets or sets the current text.
        /// </summary>
        /// <remarks>
        /// <p class="body">This value returned by the Text property depends upon the state of the control. If the control has not been saved then the value of the text comes from the PromptChar and LiteralsAllowed settings. If saved then it displays based on the values specified in the MaskDisplayMode. Setting the Text property sets the exact values. Any text that does match the mask causes the setting of the text to fail.</p>
        /// <p class="body">When in EditMode you get or set the entire text. To retrieve the current masked text based upon the Mask and MaskDataMode you can use the GetText method.</p>
        /// <p class="body">When the control is not in EditMode and the Nullable property is set to True and the control does not have focus, the NullText is displayed instead. Please note that the NullText is not returned by the Text property.</p>
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable( EditorBrowsableState.Never ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                if ( this.GetEditor().IsInEditMode )
                    return this.GetEditor().GetText( UltraWinMaskedEdit.MaskMode.IncludeBoth );

                object currentValue = this.GetValue();

                return this.GetEditor().DataValueToText( currentValue, this.GetOwner( ), this );
            }
            set
            {
                if (this.GetEditor().IsInEditMode)
                {
                    this.GetEditor().SetText(value);
                    return;
                }

                this.selectAllInGotFocus = true;

                this.SetValue(value);

                base.OnTextChanged(new EventArgs());
            }
        }
        #endregion //Text
    
        #region ReadOnly

        /// <summary>
        /// Returns or sets whether values can be typed or entered using the Up and Down Arrow keys. 
        /// </summary>
        /// <remarks>
        /// <p class="body">Text box will be disabled when ReadOnly is set to True</p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraTextEditor_P_ReadOnly")]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                if (value != this.readOnly)
                {
                    this.readOnly = value;
                    this.NotifyPropChange(PropertyID.ReadOnly);
                }
            }
        }

        /// <summary>
        /// Resets the ReadOnly property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReadOnly()
		{
			this.ReadOnly = false;

            if (this.GetUIElement() != null)
                this.GetUIElement().DirtyChildElements();
		}

		/// <summary>
		/// Indicates whether the ReadOnly property should be persisted.
		/// </summary>
		/// <returns>True if the value has been changed from its default value</returns>
		protected bool ShouldSerializeReadOnly()
		{
			return this.ReadOnly;
		}
		#endregion //ReadOnly	

		#region AutoSize

		/// <summary>
		/// Determines whether the height of the control is automatically adjusted based on the font size.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_P_AutoSize")]
        [LocalizedCategory("LC_Behavior")]
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
		{
            get
            {
                return this.autoSize;
            }
            set
            {
                if ( value != this.autoSize )
                {
                    this.autoSize = value;
                    this.AutoSizeControl();

					this.NotifyPropChange(PropertyID.AutoSize);
                }
            }
		}

		/// <summary>
		/// Resets the AutoSize property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoSize()
		{
            this.autoSize = defaultAutoSize;

			if ( this.GetUIElement() != null )
				this.GetUIElement().DirtyChildElements( );
		}

        /// <summary>
        /// Indicates whether the property should be persisted
        /// </summary>
        /// <returns>Returns true if the value is different from the default</returns>
        protected bool ShouldSerializeAutoSize()
		{
            return !(this.autoSize == defaultAutoSize);
		}
		#endregion //AutoSize	

		#region AlwaysInEditMode

		/// <summary>
		/// Returns or sets whether the text display is always in edit mode.
		/// </summary>
		[LocalizedDescription( "LD_UltraNumericEditorBase_P_AlwaysInEditMode" )]
		[LocalizedCategory("LC_Behavior")]
		public bool AlwaysInEditMode 
		{
            get
            {
                return this.alwaysInEditMode;
            }
            set
            {
                if ( this.alwaysInEditMode != value )
                {
                    this.alwaysInEditMode = value;
					this.NotifyPropChange( PropertyID.AlwaysInEditMode );

                    if ( this.alwaysInEditMode )
                        this.EnterEditMode( );
                    
                    if ( this.GetUIElement() != null )
                        this.GetUIElement().DirtyChildElements();
                }
            }
		}

		/// <summary>
		/// Resets the AlwaysInEditMode property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAlwaysInEditMode()
		{
			this.AlwaysInEditMode = defaultAlwaysInEditMode;
		}

		/// <summary>
		/// Shoul AlwaysInEditMode be serialized.
		/// </summary>
		/// <returns>True if it differes from the default.</returns>
		protected bool ShouldSerializeAlwaysInEditMode()
		{
			return this.AlwaysInEditMode;
		}
		#endregion //AlwaysInEditMode	
        
        #region TabNavigation

        /// <summary>
        /// Returns or sets what Tab keys do.
        /// </summary>
        public UltraWinMaskedEdit.MaskedEditTabNavigation TabNavigation
		{
			get
			{
				return this.tabNavigation;
			}
			set
			{
				if ( this.tabNavigation != value )
				{
					this.tabNavigation = value;

                    if ( this.HasInternalEditor )
                        this.GetEditor().TabNavigation = value;
                    
                    this.NotifyPropChange( PropertyID.TabNavigation );
				}
			}
		}

		/// <summary>
		/// Resets the TabNavigation property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabNavigation()
		{
            this.TabNavigation = this.DefaultTabNavigation;
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>Returns true if the value is different from the default value</returns>
		protected bool ShouldSerializeTabNavigation()
		{
			return this.TabNavigation != this.DefaultTabNavigation;
		}
		#endregion //TabNavigation	
        
        #region ParentForm

        internal Form ParentForm
        {
            get
            {
                if (this.parentForm == null)
                    this.parentForm = TextEditorControlBase.GetParentForm(this);

                return this.parentForm;
            }
        }

        #endregion //ParentForm

        #region DefaultTabNavigation

        /// <summary>
        /// Gets the default TabNavigation setting.
        /// </summary>
        protected virtual UltraWinMaskedEdit.MaskedEditTabNavigation DefaultTabNavigation
        {
			get
			{
				return UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
			}
        }

		#endregion //DefaultTabNavigation

        #region ImageTransparentColorResolved

        internal Color ImageTransparentColorResolved
        {
            get
            {
                object val;

                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out val ) )
                    val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor, base.ImageTransparentColor, Color.Transparent, Color.Transparent );

                return (Color)val;
            }
        }
        #endregion //ImageTransparentColorResolved

        #endregion Properties

        #region Methods

        /// <summary>
        /// Selects the entire contents of the control
        /// </summary>
        public void SelectAll()
        {
            if ( ! this.GetEditor().IsInEditMode )
                this.Focus( );

            if (!this.GetEditor().IsInEditMode)
            {
                return;
            }            
            
            string text = this.Text;

            if ( text.Length == 0 )
                return;

            this.SelectionStart = 0;
            this.SelectionLength = text.Length;
        }

        #region CurrentState

        /// <summary>
        /// Returns the MaskedEditState for the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraWinMaskedEdit.MaskedEditState CurrentState
        {
            get
            {
                return this.GetEditor().CurrentState;
            }
        }

        #endregion //CurrentState

        #region KeyActionMappings

        /// <summary>
        /// Gets a collections of KeyActionMapping s that determine how keystrokes are mapped to a particular UltraWinMaskedEdit action.
        /// </summary>
        /// <remarks>
        /// <p class="body">Can be customized or overridden to define event driven keyboard functionality. The same key can be mapped to different actions dependent on the current control state, and multiple keys can be mapped to the same action. To remove any default key mapping change the KeyCode and Shift property of the KeyActionMapping to MaskedEditKeys.None. Any functionality that you add through the KeyActionMappings can be removed without subclassing by simply resetting the collection using the standard syntax for resetting a collection `MyMaskedEdit.KeyActionMappings.Reset()`.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraWinMaskedEdit.KeyActionMappings KeyActionMappings
        {
            get
            {
                return this.GetEditor().KeyActionMappings;
            }

        }

        #endregion //KeyActionMappings

        #region PerformAction

        /// <summary>
        /// Performs the specified action on the UltraTextEditor object. Can be overridden to add or replace functionality associated with an ActionCode. 
        /// </summary>
        /// <param name="actionCode">An enumeration indicating the specific action to perform.</param>
        /// <param name="shift">A boolean indicating whether the shift key was depressed.</param>
        /// <param name="control">A boolean indicating whether the control key was depressed.</param>
        /// <returns>True if the action was handled.</returns>
        public virtual bool PerformAction(UltraWinMaskedEdit.MaskedEditAction actionCode, bool shift, bool control)
        {
            return this.GetEditor().PerformAction(actionCode, shift, control);
        }

        #endregion //PerformAction

        #region Copy/Cut/Paste


        /// <summary>
        /// Copies all the text of the control to the clipboard
        /// </summary>
        public void Copy()
        {
            if (this.GetEditor().IsInEditMode)
                this.GetEditor().Copy();
        }

        /// <summary>
        /// Copies all the text of the control to the clipboard, then deletes that text
        /// </summary>
        public void Cut()
        {
            if (this.GetEditor().IsInEditMode)
                this.GetEditor().Cut();
        }

        /// <summary>
        /// Inserts the text from the clipboard into the Control
        /// </summary>
        public void Paste()
        {
            if (this.GetEditor().IsInEditMode)
                this.GetEditor().Paste();
        }

        #endregion //Copy/Cut/Paste


        #endregion Methods

		#region AutoSizeControl

        /// <summary>
        /// Causes autosizing on runtime, if AutoSize is enabled.
        /// </summary>
        protected internal virtual void AutoSizeControl()
		{
			int height;

			if (this.ShouldAutoSizeHeight(out height))
				// Use the SetBounds method which allows us to specify which
				// dimensions of the control are going to change.
				this.SetBounds( this.Left, this.Top, this.Width, height, BoundsSpecified.Height );
		}

		#endregion // AutoSizeControl

		#region ApplyBoundsConstraints

		private void ApplyBoundsConstraints( ref System.Drawing.Size proposedSize )
		{
			Size minimumSize = this.MinimumSize;
			Size maximumSize = this.MaximumSize;
			
			if ( maximumSize.Width == 0 )
				maximumSize.Width = int.MaxValue;

			if ( maximumSize.Height == 0 )
				maximumSize.Height = int.MaxValue;
			
			proposedSize.Width = Math.Max( minimumSize.Width, Math.Min( proposedSize.Width, maximumSize.Width ) );
			proposedSize.Height = Math.Max( minimumSize.Height, Math.Min( proposedSize.Height, maximumSize.Height ) );
		}

		#endregion // ApplyBoundsConstraints

        #region LayoutToolStripOwningOverflow

        private void LayoutToolStripOwningOverflow()
        {
            ToolStripOverflow overflow = Utilities.GetParent(this) as ToolStripOverflow;
            if (overflow == null)
                return;
            // Per recommendation for this workaround, the framework doesn't correctly call LayoutToolStripItems
            // so we'll do it now, but we need to get a reference to the owning toolstrip (from overflow)
            // which we only can do through reflection
            try
            {
                ReflectionPermission permission = new ReflectionPermission(
                    ReflectionPermissionFlag.MemberAccess);
                permission.Assert();

                // private ToolStrip ParentToolStrip property on the tool strip overflow
                System.Reflection.PropertyInfo pi = typeof(ToolStripOverflow).GetProperty("ParentToolStrip", 
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

                if (pi == null)
                    return;

                // get the value of the parent toolstrip from the overflow
                ToolStrip ts = pi.GetValue(overflow, 
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, 
                    null, (object[])null, System.Globalization.CultureInfo.CurrentCulture) as ToolStrip;

                if (ts == null)
                    return;

                // on the toolstrip overflow, call perform layout
                ts.PerformLayout();
            }
            catch (System.Security.SecurityException)
            {
        }
        }
        #endregion //LayoutToolStripOwningOverflow

        #region ISupportsInitialize Members

        void ISupportInitialize.BeginInit()
        {
            this.isInitializing = true;
            this.OnBeginInit();
        }

        void ISupportInitialize.EndInit()
        {
            this.isInitializing = false;
            this.OnEndInit();
        }
        
        /// <summary>
        /// Called by ISupportInitialize.BeginInit.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }

        /// <summary>
        /// Called by ISupportInitialize.EndInit.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        internal bool IsInitializing
        {
            get
            {
                return this.isInitializing;
            }
        }
        #endregion //ISupportsInitialize Memebers

        #region Base Class Overrides

        #region SupportsEditorWithMask

        /// <summary>
        /// Specifies whether the control supports masked editing through EditorWithMask object. Designed for internal use.
        /// </summary>
        protected override bool SupportsEditorWithMask
        {
            get
            {
                return true;
            }
        }

        #endregion //SupportsEditorWithMask	
    
        #region OnEnabledChanged

        /// <summary>
        /// Called when Enabled property has changed.
        /// </summary>
        /// <param name="e">The EventArgs that contains event data.</param>
        protected override void OnEnabledChanged( EventArgs e )
        {
            base.OnEnabledChanged( e );

            if ( ! this.Enabled && this.GetEditor().IsInEditMode )
            {
                // Need to discard all changes so the value doesn't change.
                //
                this.GetEditor().ExitEditMode( false, true );
            }
            else if ( this.Enabled && this.AlwaysInEditMode && ! this.GetEditor().IsInEditMode )
            {
                this.EnterEditMode( );
            }
        }

        #endregion //OnEnabledChanged	
    
        #region OnFontChanged

        /// <summary>
        /// Called when the Font property has changed.
        /// </summary>
        /// <param name="e">The EventArgs that contains event data.</param>
        protected override void OnFontChanged(EventArgs e)
        {			
            base.OnFontChanged(e);

            this.AutoSizeControl();

            if (this.ControlUIElement != null)
                this.ControlUIElement.DirtyChildElements(true);
        }

        #endregion //OnFontChanged	

        #region OnParentFontChanged

        /// <summary>
        /// This method fires when the FontChanged event fires on the parent of the control.
        /// </summary>
        protected override void OnParentFontChanged(EventArgs e)
        {
            base.OnParentFontChanged(e);

            this.AutoSizeControl();

            if (this.ControlUIElement != null)
                this.ControlUIElement.DirtyChildElements(true);
        }

        #endregion //OnParentFontChanged	
    
		#region OnCreateControl

		/// <summary>
		/// Called when the handle is created.
		/// </summary>
		protected override void OnCreateControl()
		{
			if ( this.AlwaysInEditMode )
				this.EnterEditMode( );

			base.OnCreateControl( );
		}

		#endregion // OnCreateControl

		#region GetPreferredSize

		/// <summary>
		/// Retrieves the size of a rectangular area into which the control can be fit.
		/// </summary>
		public override Size GetPreferredSize( Size proposedSize )
		{
			bool defaultWidthUsed = true, defaultHeightUsed = true;

			// Apply MinimumSize and MaximumSize before we check for an autosize height, so 
			// we can utilize one or the other
			//

			if ( proposedSize.Width == 0 || proposedSize.Width == 1 )
			{
				proposedSize.Width = 2000000000;
				defaultWidthUsed = false;
			}

			if ( proposedSize.Height == 0 || proposedSize.Height == 1 )
			{
				proposedSize.Height = 2000000000;
				defaultHeightUsed = false;
			}

			this.ApplyBoundsConstraints( ref proposedSize );
			Size size = proposedSize;

			Control parent = Utilities.GetParent( this );

			// Keep the current width when no width was proposed or when hosted in a tool strip
			if ( !defaultWidthUsed || parent is ToolStrip || parent is ToolStripOverflow )
				size.Width = base.Width;

			int height;

			if (this.ShouldAutoSizeHeight( out height ))
				size.Height = Math.Min( size.Height, height );
			// Otherwise, if we were default sized, use our current size
			else if (defaultHeightUsed == false)
				size.Height = base.Height;

			this.ApplyBoundsConstraints( ref size );
			
			return size;
		}

		#endregion // GetPreferredSize 

		#region OnEnter

        /// <summary>
        /// Raises the Enter event.
        /// </summary>
        /// <remarks>
        /// <p class="body">Raises the Enter event. It is invoked whenever focus enters the TextEditorControlBase.</p>
        /// </remarks>
        protected override void OnEnter(EventArgs e)
        {
			// If focus comes from a mouse down, OnMouseDown decides what to select.
			//
			if ( this.selectAllInGotFocus && !this.inMouseDown )
			{
				this.SelectAll();
			}

			this.selectAllInGotFocus = false;

            base.OnEnter( e );
		}

		#endregion OnEnter

		#region OnMouseDown

		/// <summary>
		/// Invoked when the mouse is down.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			try
			{
				this.inMouseDown = true;
				base.OnMouseDown( e );
			}
			finally
			{
				this.inMouseDown = false;
			}
		}

		#endregion // OnMouseDown

		#region OnVisibleChanged

		/// <summary>
		/// Raises the <see cref="Control.VisibleChanged"/> event.
		/// </summary> 
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged( e );

			selectAllInGotFocus = true;
		}

		#endregion // OnVisibleChanged

		#region SetBoundsCore

		/// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			int desiredHeight;

			if ( this.ShouldAutoSizeHeight( out desiredHeight ) )
				height = desiredHeight;			

			base.SetBoundsCore( x, y, width, height, specified );
		}

		#endregion // SetBoundsCore 

		#region OnHandleCreated

		/// <summary>
		/// Raises the handle created event.
		/// </summary>
		protected override void OnHandleCreated( EventArgs e )
		{
			if (layoutToolStripOnHandleCreate)
			{
				this.BeginInvoke(new MethodInvoker(this.LayoutToolStripOwningOverflow));
				layoutToolStripOnHandleCreate = false;
			}

			base.OnHandleCreated( e );
		}

		#endregion // OnHandleCreated

        #region OnParentChanged

        /// <summary>
        /// Raises the ParentChanged event
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            layoutToolStripOnHandleCreate = false;


            // per http://support.microsoft.com/kb/952182
            // check if there is a tool strip overflow
            ToolStripOverflow overflow = Utilities.GetParent(this) as ToolStripOverflow;
            if (overflow != null)
            {
                if (this.IsHandleCreated)
                {
                    // if there is a tool strip overflow and we already have a handle, refresh each time we parent
                    this.BeginInvoke(new MethodInvoker(this.LayoutToolStripOwningOverflow));
                }
                else
                {
                    // otherwise, wait until we create a handle
                    this.layoutToolStripOnHandleCreate = true;
                }
            }
            // base parent changed
            base.OnParentChanged(e);
        }
        #endregion //OnParentChanged

        #endregion //Base Class Overrides	
    
		#region Base class overrides

		#region InternalEditor

		/// <summary>
		/// The embeddable editor.
		/// </summary>
		protected override EmbeddableEditorButtonBase InternalEditor
		{
			get
			{
				return this.GetEditor();
			}
		}

		#endregion // InternalEditor

		#region EditorOwner

		/// <summary>
		/// The owner of the embeddable editor.
		/// </summary>
		protected override EmbeddableEditorOwnerBase EditorOwner
		{
			get
			{
				return this.GetOwner( );
			}
		}

		#endregion // EditorOwner

		#endregion // Base class overrides

		internal void ApplyCachedTextSelection(EmbeddableEditorBase editor, bool enteringEditMode)
		{
			if (null == editor || editor.SupportsSelectableText == false)
				return;

			if (enteringEditMode && this.cachedSelectionStart >= 0 && this.cachedSelectionLength >= 0)
			{
				editor.SelectionStart = this.cachedSelectionStart;
				editor.SelectionLength = this.cachedSelectionLength;
			}
			else
			{
				this.cachedSelectionStart = editor.SelectionStart;
				this.cachedSelectionLength = editor.SelectionLength;
			}
		}
    }
}
