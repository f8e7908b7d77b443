using System;

using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Resources;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace Infragistics.Win
{
	#region OptionSetEditor Class


    /// <summary>
    ///   Embeddable editor for item selection, similar to ListBox control.
    /// </summary>
    public class OptionSetEditor : EmbeddableEditorBase, IValueListOwner
    {
        internal const int OPTION_BUTTON_INTRA_TEXT_PADDING = 4;

        // Constants
        private const int defaultHorizontalItemSpacing = 0;
        private const int defaultVerticalItemSpacing = 0;
        private const int defaultTextIndentation = 0;
        
        #region Private Members
        
        private Point itemOrigin = new Point(0, 0);      
        private int focusedIndex = -1;        
        private int verticalItemSpacing;
        private int horizontalItemSpacing;
        private int textIndentation;
        private int maxColumnWidth;
        private int minColumnWidth;

        private object currentValue;

		private bool suppressEventFiring = false;

        #endregion //Private members
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public OptionSetEditor()
            : this( null )
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="defaultOwner">The default editor owner.</param>
        public OptionSetEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
            this.EditorSharedObjectName = "OptionSetEditor";
        }

        #endregion End Constructors

        #region Base Override Methods

		#region IValueListOwner Implementation

		void IValueListOwner.OnCloseUp()
		{
			// nothing to do here
		}

		void IValueListOwner.OnSelectedItemChanged() 
		{
			#region Refactored

			// if we aren't tracking an editor element, then return
			//
			if (this.ElementBeingEdited == null)
				return; 
		
			EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
			object ownerContext = this.ElementBeingEdited.OwnerContext;
			IValueList valueList = owner.GetValueList(ownerContext);

			if (valueList == null)
				return;

			if (!this.suppressEventFiring)
				this.RaiseSelectionChangedEvent();

			owner.AccessibilityNotifyClients(
				ownerContext, 
				AccessibleEvents.Selection);

			object newVal = valueList.SelectedItemIndex != -1 
				? valueList.GetValue(valueList.SelectedItemIndex) 
				: null;

			// Only fire the event if the current value of the editor and the selected 
			// item are different.
			//
			if ( ! this.suppressEventFiring && 
                !Infragistics.Win.EmbeddableEditorBase.AreValuesEqual(newVal, this.CurrentValue))
			{
                this.currentValue = newVal;
				this.RaiseValueChangedEvent();
            }

            if (this.ElementBeingEdited != null)
                this.ElementBeingEdited.DirtyChildElements(true);
			#endregion Refactored
		}


		void IValueListOwner.OnSelectionChangeCommitted()
		{
			// nothing to do here
		}

		void IValueListOwner.ResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps) 
		{
			// nothing to do here
		}

		Control IValueListOwner.Control 
		{
			get 
			{ 
				return null; 
			}
		}


		IUltraControl IValueListOwner.UltraControl 
		{
			get
			{ 
				ControlUIElementBase element = this.ElementBeingEdited?.ControlElement;
				if (element == null)
					return null;

				return element.UltraControl; 
			}
		}

		Control IValueListOwner.EditControl 
		{
			get
			{ 
				return null;
			}
		}

		ImageList IValueListOwner.ImageList 
		{
			get
			{ 
				if ( this.ElementBeingEdited != null )
					return this.ElementBeingEdited.Owner.GetImageList( this.ElementBeingEdited.OwnerContext );

				return null; 
			}
		}

		bool IValueListOwner.IsDropDownList 
		{
			get
			{ 
				return false;
			}
		}

		Size IValueListOwner.SizeOfImages 
		{
			get
			{ 
				return Size.Empty;
			}
		}

		ValueListsCollection IValueListOwner.ValueLists 
		{
			get
			{ 
				return null;
			}
		}

		void IValueListOwner.OnListGotFocus() 
		{
			// nothing to do here
		}

        ScrollBarLook IValueListOwner.ScrollBarLook
        {
            get
            {
                return null;
            }
        }

        ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
        {
            get
            {
                return ScrollBarViewStyle.Default;
            }
        }

        #endregion //IValueListOwner Implementation

        // Takes into account the owner's display style to draw the cell and inplace editors.
        //
        EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle 
        {
            get 
            {
                return this.ElementBeingEdited != null ? this.ElementBeingEdited.Owner.GetDisplayStyle( this.ElementBeingEdited.OwnerContext ) : EmbeddableElementDisplayStyle.Default;
            }
        }
        
        /// <summary>
        /// Returns true always.
        /// </summary>
        public override bool CanEditType(Type type)
        {
            return true;
        }

        /// <summary>
        /// Returns false always.
        /// </summary>
        public override bool CanFocus
        {
            get
            {	
                return false;
            }
        }

        /// <summary>
        /// Returns true always.
        /// </summary>
        public override bool CanRenderType(Type type)
        {
            return true;
        }

        /// <summary>
        /// Returns false always.
        /// </summary>
        /// <returns></returns>
        public override bool Focus()
        {
            return false;
        }

        /// <summary>
        /// Returns false always.
        /// </summary>
        public override bool Focused
        {
            get
            {	
                return false;
            }
        }

        /// <summary>
        /// <see cref="EmbeddableEditorBase.GetEmbeddableElementType"/>
        /// </summary>
        public override System.Type GetEmbeddableElementType()
        {
            return typeof(OptionSetEmbeddableUIElement);
        }

        /// <summary>
        /// <see cref="EmbeddableEditorOwnerBase.GetEmbeddableElement"/>
        /// </summary>
        public override EmbeddableUIElementBase GetEmbeddableElement(
            UIElement parentElement,
            EmbeddableEditorOwnerBase owner,
            object ownerContext,
            bool includeEditElements,
            bool reserveSpaceForEditElements,
            bool drawOuterBorders,
            bool isToolTip,
            EmbeddableUIElementBase previousElement)
        {
            	OptionSetEmbeddableUIElement labelEmbeddableUIElement = null;
			if ( null != previousElement &&
				previousElement.GetType() == typeof( OptionSetEmbeddableUIElement ) )
				labelEmbeddableUIElement = previousElement as OptionSetEmbeddableUIElement;

            if ( null != previousElement && this.ElementBeingEdited == previousElement )
            {
                previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
                return previousElement as OptionSetEmbeddableUIElement;
            }

            if ( null != labelEmbeddableUIElement && labelEmbeddableUIElement.Parent == parentElement && previousElement is OptionSetEmbeddableUIElement )
            {
                previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
                return previousElement as OptionSetEmbeddableUIElement;
            }
            return new OptionSetEmbeddableUIElement(parentElement, owner, this, ownerContext,
                includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }

		#region GetSize

        /// <summary>
        /// <see cref="EmbeddableEditorOwnerBase.GetSize"/>
        /// </summary>
        /// <param name="sizeInfo">The parameters used to determine the size of the element.</param>
        /// <returns>The preferred size if specified, otherwise, the default size.</returns>
        protected override Size GetSize(ref EditorSizeInfo sizeInfo)
        {
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;
            int maxHeight = sizeInfo.MaxHeight;

            if (owner == null) 
			{
                return Size.Empty;
            }

            //default size
			Size defaultSize = new Size(0,0);

			ControlUIElementBase mainElement = null;
			Control c = owner.GetControl(ownerContext);

			if (c is IUltraControlElement)
			{
				mainElement = ((IUltraControlElement)c).MainUIElement;
			}
			
			// get the size of the glyph
            Size glyphSize = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, owner, ownerContext, mainElement );

            // get the value list
            IValueList valueList = owner.GetValueList(ownerContext);

			if (valueList == null)
			{ 
				//return default size
				return new Size(glyphSize.Width, glyphSize.Height);
			}
			
			Control control = owner.GetControl(ownerContext);
			
			if (control == null) 
			{
				return Size.Empty;
			}

            Graphics graphics = owner.GetCachedGraphics(ownerContext);

            int height = 0;
            int width = 0;
            int defaultIndent = this.TextIndentation;
            int vSpacing = this.VerticalItemSpacing;
			int columns = maxHeight != 0 ? Math.Min(10, valueList.ItemCount) : 1;
			List<int> defaultColumns = new List<int>(columns);
			
			for ( int i = 0; i < valueList.ItemCount; i++ )
			{
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags activationFlags = AppearancePropFlags.FontName
                    | AppearancePropFlags.Image;
                activationFlags |= AppearancePropFlags.FontBold
                    | AppearancePropFlags.FontItalic
                    | AppearancePropFlags.FontUnderline
                    | AppearancePropFlags.FontStrikeout
                    | AppearancePropFlags.FontSize;
				valueList.ResolveItemAppearance(i, ref appearance, ref activationFlags, Infragistics.Win.AppStyling.StyleUtilities.GetComponentRole(owner, ownerContext));

                activationFlags &= ~AppearancePropFlags.ForceApply;

				owner.ResolveAppearance(ownerContext, ref appearance, ref activationFlags);

				Font localFont = control.Font;
                Font tempFont = null;

                if ( appearance.HasFontData )
                {
                    tempFont = appearance.CreateFont( localFont );

                    if ( tempFont != null )
                        localFont = tempFont;
                }
                
                ImageList imageList = owner.GetImageList( ownerContext );
				Image image = appearance.GetImage(imageList);

				Size theSize = OptionButtonWithImageUIElement.GetPreferredSize( valueList.GetText( i ), localFont, graphics, image, true, glyphSize, defaultIndent, owner, ownerContext, (UIElement)null);
				
                if ( tempFont != null )
                    tempFont.Dispose();

				if(maxHeight > 0 && theSize.Height > maxHeight)
					break;
				
				if(maxHeight > 0 && height + theSize.Height > maxHeight)
				{
					defaultColumns.Add(width);
					width = 0;
					height = 0;
					--i;
				}
				else
				{
					width = Math.Max(width, theSize.Width);
					height += theSize.Height + vSpacing;
				}
			}
			
			if (maxHeight > 0)
            {
				if (width > 0)
				{
					defaultColumns.Add(width);
				}

				int fitWidth = 0;
				int hSpacing = this.HorizontalItemSpacing;
				for (int i = 0; i < defaultColumns.Count; i++)
				{
					fitWidth += defaultColumns[i];
					if (i > 0 && i < defaultColumns.Count - 1)
						fitWidth += hSpacing;
				}

                defaultSize = new Size(fitWidth, maxHeight);
            }
        	else
			{
        		defaultSize = new Size(width, height);
			}

            owner.ReleaseCachedGraphics(graphics);
			return defaultSize;
		}

		#endregion // GetSize

		#region OnOwnerKeyDown

		/// <summary>
		/// Handles the key down of the owner to move the focus and toggle the focused item.
		/// </summary>
		/// <param name="e">The key event arguments.</param>
		protected override void OnOwnerKeyDown(KeyEventArgs e)
		{
			OptionSetEmbeddableUIElement element = this.ElementBeingEdited as OptionSetEmbeddableUIElement;
			if(element != null)
			{
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
					element.IncrementFocus();
				else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
					element.DecrementFocus();
				else if (e.KeyCode == Keys.Space)
					element.ToggleFocusedElement();
			}

			base.OnOwnerKeyDown( e );
		}

		#endregion OnOwnerKeyDown

		#region IsInputKey

		/// <summary>
		/// Determines whether the specified key is a regular input key or a key that the editor
		/// should process in. KeyData values that are normal keyboard keys, such as the letters of the 
		/// alphabet or numerals, should always return true with modifier key values, such as SHIFT, 
		/// included as necessary. 
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		public override bool IsInputKey(Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
				case Keys.Left:
				case Keys.Space:
					return true;
			}

			return false;
		}

		#endregion IsInputKey		
   
		#region IsValid

		/// <summary>
		/// If the CurrentEditText can be converted into a valid value for the 
		/// editor, this method will return true.
		/// </summary>
		/// <returns>Returns true always.</returns>
		public override bool IsValid
		{
			get
			{
				return true;
			}
		}
		
		#endregion IsValid 

		#region Value

        internal object CurrentValue
        {
            get
            {
                return this.currentValue;
            }
        }

		/// <summary>
		/// Controllers the value associated with the editor.
		/// </summary>
		/// <seealso cref="Infragistics.Win.EmbeddableEditorOwnerBase.GetDataFilteredDestinationValue"/>
		public override object Value
		{
			get	{ return this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext ); }
			set 
			{  
				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
				this.SetEditorValueInternal( value );
			}
		}

		/// <summary>
		/// Sets the editor value internally.
		/// </summary>
		/// <param name="newVal"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetEditorValueInternal( object newVal )
		{
            if (this.ElementBeingEdited != null && !Infragistics.Win.EmbeddableEditorBase.AreValuesEqual(newVal, this.currentValue))
			{
				EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
				object ownerContext = this.ElementBeingEdited.OwnerContext;
				IValueList valueList = owner.GetValueList(ownerContext);

				if ( null == valueList )
					return;

				if ( ( null == newVal || newVal == DBNull.Value ) &&
					 valueList is ValueList &&
					 ! ( (ValueList) valueList ).ValueListItems.HasNullDataValues )
				{
					// Select -1 and get out.
					//
					valueList.SelectedItemIndex = -1;
					return;
				}

				int selIndex = -1;

				valueList.GetText( newVal, ref selIndex );

				valueList.SelectedItemIndex = selIndex;
			}
		}
		#endregion Value

		#region GetEditorValue

		/// <summary>
		/// Returns the current value of the editor.
		/// </summary>
		/// <returns>The current value of the editor.</returns>
		protected override object GetEditorValue()
		{
			return this.currentValue;
		}

		#endregion GetEditorValue

		#region GetAutoConvertedDestinationValue

		/// <summary>
		/// Converts the value; a value going from the editor to the owner is converted to its data value.
		/// </summary>
		protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (direction == ConversionDirection.EditorToOwner)
			{
				isValidConversion = true;
				return this.ValueToDataValue(sourceVal, owner, ownerContext);
			}

			return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
		}

		#endregion GetAutoConvertedDestinationValue

        #region CurrentEditText

        /// <summary>
        /// Returns the text in the embeddable editor.
        /// </summary>
        /// <exception cref="System.ArgumentException">
        ///   Editor must be in edit mode in order to get the edit text.
        /// </exception>
        /// <seealso cref="ValueList.GetText"/>
        public override string CurrentEditText
        {
            get 
            {
                if ( !this.IsInEditMode )
                    throw new ArgumentException( SR.GetString( "LE_ArgumentException_15" ) );

                EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
				object ownerContext = this.ElementBeingEdited.OwnerContext;
				IValueList valueList = owner.GetValueList(ownerContext);

				if (valueList == null)
					return string.Empty;

				return valueList.SelectedItemIndex != -1 ? valueList.GetText(valueList.SelectedItemIndex) : string.Empty;
			}
		}

		#endregion
    
		#region OnBeforeEnterEditMode/OnBeforeExitEditMode

		/// <summary>
		/// Notification that editor is about to enter edit mode.
		/// </summary>
		/// <param name="cancel">Set to true to cancel edit mode.</param>
		/// <seealso cref="EmbeddableEditorBase.EnterEditMode"/>
		protected override void  OnBeforeEnterEditMode(ref bool cancel)
		{
			base.OnBeforeEnterEditMode(ref cancel);

			if ( cancel )
				return;

            currentValue = GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
		}

		/// <summary>
        /// Notification that editor has entered edit mode.
        /// </summary>
        /// <seealso cref="EmbeddableEditorBase.EnterEditMode"/>
        protected override void OnAfterEnterEditMode()
		{
			#region Refactored

            EmbeddableUIElementBase editElement = this.ElementBeingEdited;
            EmbeddableEditorOwnerBase owner = editElement.Owner;
            object ownerContext = editElement.OwnerContext;

            IValueList valueList = owner.GetValueList(ownerContext);

            if (valueList != null && valueList.SelectedItemIndex == -1 && this.CurrentValue != null && this.CurrentValue != DBNull.Value)
            {
                int defaultIndex = owner.GetEditorContext(ownerContext) is int ? (int)owner.GetEditorContext(ownerContext) : -1;
                valueList.GetText(this.CurrentValue, ref defaultIndex);
                if (defaultIndex > -1)
                    valueList.SelectedItemIndex = defaultIndex;
            }

			// When the options are shown they should have the first element focused
			//
			if (valueList != null && valueList.ItemCount > 0 && this.FocusedIndex < 0)
				this.FocusedIndex = 0;

			base.OnAfterEnterEditMode();

			#endregion Refactored	
		}

        /// <summary>
		/// Notification that editor has exited edit mode.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.ExitEditMode"/>
		protected override void OnAfterExitEditMode()
		{
            this.currentValue = null;

			base.OnAfterExitEditMode();
		}

        /// <summary>
        /// Notification that editor is about to exit edit mode.
        /// </summary>
        /// <param name="cancel">Set to true to cancel the exit.</param>
        /// <param name="forceExit">If true the exit should happen regardless, so there is
        /// no point in trying to cancel it. That parameter is internal and only used by
        /// the framework code and is always set to false for editors when getting called 
        /// from EmbeddableEditorBase.ExitEditMode method. UltraTextEditor internally calls 
        /// that method with forceExit parameter set to false.</param>
        /// <param name="applyChanges"> Whether to synchronize the associated value/property.</param>
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
			
			#region Refactored

			if (cancel == false && this.ElementBeingEdited != null)
			{
				IValueList valueList = this.ElementBeingEdited.Owner.GetValueList(this.ElementBeingEdited.OwnerContext);
				if (valueList != null)
				{
					try
					{
						this.suppressEventFiring = true;
						valueList.SelectedItemIndex = -1;
					}
					finally
					{
						this.suppressEventFiring = false;
					}
				}
			}

			#endregion Refactored
		}

		#endregion OnBeforeEnterEditMode/OnBeforeExitEditMode
		
		#region WantsOwnerKeyEvents

        /// <summary>
        /// Called to determine if the editor resides on a user control.
        /// </summary>
        protected override bool WantsOwnerKeyEvents
        {
            get 
            {
                return true;
            }
        }
		#endregion WantsOwnerKeyEvents

		#region SupportsValueList

        /// <summary>
        /// <see cref="EmbeddableEditorOwnerBase.HasValueList"/>
        /// </summary>
        public override bool SupportsValueList
        {
            get
            {
                return true;
            }
        }

		#endregion SupportsValueList
        #endregion //Base Override Methods

        #region Public Properties

        /// <summary>
        /// Returns or sets the index of the focused item.  
        /// </summary>
        public int FocusedIndex
		{
			get
			{
				return this.focusedIndex;
			}
			set
			{
                this.SetFocusIndexNoDirty(value);
                if (this.ElementBeingEdited != null)
                    this.ElementBeingEdited.DirtyChildElements(true);
			}
        }

        internal void SetFocusIndexNoDirty(int index)
        {
            this.focusedIndex = index;

            // We need to notify the accessibility object when the 
            // element is focused through the keyboard.
            //
            if (this.IsInEditMode)
            {
                Control control = this.ElementBeingEdited?.Control;
                if ( control != null && control.Focused )
                    this.ElementBeingEdited.Owner.AccessibilityNotifyClients(this.ElementBeingEdited.OwnerContext, AccessibleEvents.Focus);
            }
        }

        /// <summary>
		/// Returns or sets the horizontal spacing between two items.  
		/// </summary>        
		public int HorizontalItemSpacing
		{ 
			get
			{
				return this.horizontalItemSpacing;
			}
			set
			{
				this.horizontalItemSpacing = value;
			}
		}

		/// <summary>
		/// Returns or sets the vertical spacing between two items.  
		/// </summary>        
		public int VerticalItemSpacing
		{ 
			get
			{
				return this.verticalItemSpacing;
			}
			set
			{
				this.verticalItemSpacing = value;
			}
		}
       
		/// <summary>
		/// Returns or sets the horizontal or vertical indent of the option.  
		/// </summary>
		public int TextIndentation
		{ 
			get
			{
				return this.textIndentation;
			}
			set
			{
				this.textIndentation = value;
			}
		}       

        /// <summary>
        /// Indicates the top left corner of the first item.
        /// </summary>
        public Point ItemOrigin
        {
            get
            {
                return this.itemOrigin;
            }
            set
            {
                this.itemOrigin = value;
            }
        }

        /// <summary>
        /// Indicates the maximum width of columns
        /// </summary>
        public int MaxColumnWidth
        {
            get
            {
                return this.maxColumnWidth;
            }
            set
            {
                if( value < 0)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_111"));

                this.maxColumnWidth = value;
            }
        }

        /// <summary>
        /// Indicates the minimum width of columns
        /// </summary>
        public int MinColumnWidth
        {
            get
            {
                return this.minColumnWidth;
            }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_111"));

                this.minColumnWidth = value;
            }
        }
        #endregion End Public Properties

        #region ShouldSerialize and Reset Methods

        /// <summary>
        /// Determines whether or not to serialize the horizontal item spacing.
        /// </summary>
        public bool ShouldSerializeHorizontalItemSpacing()
        {
            return this.horizontalItemSpacing != defaultHorizontalItemSpacing;
        }

        /// <summary>
        /// Resets the horizontal item spacing to default.
        /// </summary>
        public void ResetHorizontalItemSpacing()
        {
            this.horizontalItemSpacing = defaultHorizontalItemSpacing;
        }

        /// <summary>
        /// Determines whether or not to serialize the vertical item spacing.
        /// </summary>
        public bool ShouldSerializeVerticalItemSpacing()
        {
            return this.verticalItemSpacing != defaultVerticalItemSpacing;
        }

        /// <summary>
		/// Resets the vertical item spacing to default.
        /// </summary>
        public void ResetVerticalItemSpacing()
        {
			this.verticalItemSpacing = defaultVerticalItemSpacing;
        }

        /// <summary>
        /// Determines whether or not to serialize the item origin.
        /// </summary>
        public bool ShouldSerializeItemOrigin()
        {
            return !this.itemOrigin.IsEmpty;
        }

        /// <summary>
        /// Resets the item origin to its default value.
        /// </summary>
        public void ResetItemOrigin()
        {
            this.itemOrigin.X = 0;
            this.itemOrigin.Y = 0;
        }

        /// <summary>
        /// Determines whether or not to serialize the indentation value.
        /// </summary>
        public bool ShouldSerializeTextIndentation()
        {
            return this.textIndentation != defaultTextIndentation;
        }

        /// <summary>
		/// Resets the indentation value to its default value.
        /// </summary>
        public void ResetTextIndentation()
        {
			this.textIndentation = defaultTextIndentation;
        }       
        #endregion //ShouldSerialize and Reset Methods

		#region Clone

		/// <summary>
		/// Creates a copy of the editor with the specified default owner.
		/// </summary>
		/// <returns></returns>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			OptionSetEditor clone = new OptionSetEditor(defaultOwner);
			clone.InitializeFrom(this);
			return clone;
		}

		#endregion //Clone

		#region InitializeFrom

		/// <summary>
		/// Initializes the editor's settings from the specified editor.
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom(source);

			OptionSetEditor editorSource = source as OptionSetEditor;

			if (editorSource == null)
				return;

			this.horizontalItemSpacing = editorSource.horizontalItemSpacing;
			this.itemOrigin = editorSource.itemOrigin;
			this.textIndentation = editorSource.textIndentation;
			this.verticalItemSpacing = editorSource.verticalItemSpacing;
            this.minColumnWidth = editorSource.minColumnWidth;
            this.maxColumnWidth = editorSource.maxColumnWidth;
		}

		#endregion //InitializeFrom

        #region CreateAccessibilityInstance

		/// <summary>
		/// Returns the accessibility instance for the editor.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="EmbeddableEditorBase.CreateAccessibilityInstance"/>
		public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new OptionSetEditorAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}
		#endregion //CreateAccessibilityInstance

		#region OptionSetEditorAccessibleObject nested class
		
		/// <summary>
		/// Accessibility class for optionset editor.
		/// </summary>
		protected class OptionSetEditorAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
		{
			#region Constructor
			/// <summary>
			/// Initializes a new <see cref="OptionSetEditorAccessibleObject"/>
			/// </summary>
			public OptionSetEditorAccessibleObject( AccessibleObject parent, OptionSetEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{
			}
			#endregion //constructor

			#region Base class overrides

			#region Role

			/// <summary>
			/// Returns the role for the optionset (<see cref="AccessibleRole.Grouping"/>)
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Grouping;
				}
			}
			#endregion //Role

			#region GetChild

			/// <summary>
			/// Returns the child at the specified index
			/// </summary>
			/// <param name="index">The index of the child</param>
			/// <returns>The <see cref="AccessibleObject"/> for the child.</returns>
			public override AccessibleObject GetChild(int index)
			{
				return new OptionSetEditor.OptionSetItemAccessibleObject(index, this).AccessibleObject;
			}
			#endregion //GetChild

			#region GetChildCount
			/// <summary>
			/// Returns the number of option buttons available in the optionset
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				return this.GetValueListCount();
			}
			#endregion //GetChildCount

			#region GetChildUIElement
			/// <summary>
			/// Returns the <see cref="UIElement"/> associated with the specified child
			/// </summary>
			/// <param name="child">The child whose <see cref="UIElement"/> is desired.</param>
			/// <returns></returns>
			protected internal override UIElement GetChildUIElement(AccessibleObjectWrapper child)
			{
				if (child is OptionSetEditor.OptionSetItemAccessibleObject)
				{
					UIElement element = this.UIElement;
					if (element != null)
						return element.GetDescendant(typeof(OptionSetOptionButtonUIElement), ((OptionSetEditor.OptionSetItemAccessibleObject)child).Index);
				}

				return base.GetChildUIElement(child);
			}
			#endregion //GetChildUIElement

			#region PerformChildNavigation
			/// <summary>
			/// Performs navigation of child items.
			/// </summary>
			/// <param name="child">The child to navigate from</param>
			/// <param name="direction">The direction for navigation.</param>
			/// <returns></returns>
			protected internal override AccessibleObject PerformChildNavigation(AccessibleObjectWrapper child, AccessibleNavigation direction)
			{
				switch (direction)
				{
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
						if (child is OptionSetEditor.OptionSetItemAccessibleObject)
						{
							IValueList valueList = this.ValueList;
							if (valueList == null)
								return null;

							try
							{
								this.CacheUIElement();

								int childIndex = ((OptionSetEditor.OptionSetItemAccessibleObject)child).Index;
								Rectangle bounds = child.Bounds;

								bool isUp = direction == AccessibleNavigation.Up;
								bool isDown = direction == AccessibleNavigation.Down;
								bool isVertical = isDown || isUp;

								if (isVertical)
								{
									// Return null for arrow navigation when navigating out of first or last
									// item.
									//
									if (isUp && childIndex == 0)
										return null;

									if (isDown && childIndex == valueList.ItemCount - 1)
										return null;

									AccessibleObject next = !isUp ? this.GetChild(childIndex + 1) : this.GetChild(childIndex - 1);
									if (next == null)
										return null;

									Rectangle nextBounds = next.Bounds;

									if (isUp && nextBounds.Bottom >= bounds.Top)
										return next;
									else if (isDown && nextBounds.Top >= bounds.Bottom)
										return next;

									return null;
								}
								else
								{
									bool isLeft = direction == AccessibleNavigation.Left;
									bool isRight = !isLeft;
									int delta = !isLeft ? 1 : -1;

									int start = childIndex + delta;
									int end = !isLeft ? valueList.ItemCount : -1;

									for (int i = start; i != end; i += delta)
									{
										AccessibleObject next = this.GetChild(i);
										if (next == null)
											return null;

										Rectangle nextBounds = next.Bounds;

										if ((!isLeft || nextBounds.Left < bounds.Left) && (!isRight || nextBounds.Left >= bounds.Right))
										{
											nextBounds.X = bounds.X;
											nextBounds.Width = bounds.Width;

											if (nextBounds.IntersectsWith(bounds))
												return next;
										}
									}

									return null;
								}
							}
							finally
							{
								this.ReleaseCachedUIElement();
							}
						}
						break;
				}

				return base.PerformChildNavigation(child, direction);
			}
			#endregion //PerformChildNavigation

			#region IndexOf
			/// <summary>
			/// Returns the index of the specified child.
			/// </summary>
			/// <param name="child">The child whose index is to be returned.</param>
			/// <returns>The index of the child.</returns>
			protected override int IndexOf(AccessibleObjectWrapper child)
			{
				// This method should only do its logic if the indicies of the children match the indicies of the values.
				// If they don't match, the base class implementation should be used, which will find the index by comparing
				// accessibility children between the child count.
				// Also, since we are overriding GetChild, we could also optimize away an enumeration here by comparing
				// the GetType.
				//
				if (child is OptionSetEditor.OptionSetItemAccessibleObject)
					if (this.GetType() == typeof(OptionSetEditor.OptionSetEditorAccessibleObject) || this.GetChildCount() == this.GetValueListCount()) // optimization
						return ((OptionSetEditor.OptionSetItemAccessibleObject)child).Index;

				return base.IndexOf(child);
			}
			#endregion //IndexOf

			#region GetFocused
			/// <summary>
			/// Returns the accessible object that has the focus.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused()
			{
				if (!this.CanContainFocusedItem())
					return null;

				int focusedItemIndex = this.FocusedItemIndex;
				if (focusedItemIndex == -1)
					return null;

				return this.GetChild(focusedItemIndex);
			}
			#endregion //GetFocused

			#region GetSelected
			/// <summary>
			/// Returns the selected item.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetSelected()
			{
				int focusedItemIndex = this.CheckedItemIndex;
				if (focusedItemIndex == -1)
					return null;

				return this.GetChild(focusedItemIndex);
			}
			#endregion //GetSelected
			#endregion //Base class overrides

			#region Properties (Private)

			#region FocusedItemIndex
			/// <summary>
			/// Returns the index of the focused item.
			/// </summary>
			internal int FocusedItemIndex
			{
				get
				{
					// focused item only applies while the editor is in edit mode.
					if (!this.IsInEditMode)
						return -1;

					OptionSetEditor optionSetEditor = this.Editor as OptionSetEditor;
					if (optionSetEditor == null)
						return -1;

					return optionSetEditor.FocusedIndex;
				}
			}
			#endregion //FocusedItemIndex

			#region CheckedItemIndex
			/// <summary>
			/// Returns the index of the checked item.
			/// </summary>
			internal int CheckedItemIndex
			{
				get
				{
					IValueList valueList = this.ValueList;
					if (valueList == null)
						return -1;

					object value = null;

					OptionSetEditor optionSetEditor = this.Editor as OptionSetEditor;

					// In edit mode, we need to fetch the current value of the editor.
					//
					if ( this.IsInEditMode )
					{
                        if (optionSetEditor == null)
                            return -1;

                        value = optionSetEditor.CurrentValue;
					}
					else
						value = optionSetEditor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );
					
					// If the value is null, then check for Null data values being specified in the value list.
					// 
					if ( ( null == value || value is DBNull ) && valueList is ValueList 
						&& ! ( (ValueList) valueList ).ValueListItems.HasNullDataValues )
						return -1;

					int index = -1;
					valueList.GetText(value, ref index);
					
					return index;
				}
			}
			#endregion //CheckedItemIndex

			#endregion //Properties

			#region Methods (Internal and Private)

			#region GetValueListCount
			/// <summary>
			/// Returns the number of item in the valuelist.
			/// </summary>
			/// <returns></returns>
			private int GetValueListCount()
			{
				IValueList valueList = this.ValueList;
				if (valueList == null)
					return 0;
				
				return valueList.ItemCount;
			}
			#endregion //GetValueListCount

			#region GetChildItemName
			/// <summary>
			/// Returns the names for the specific child.
			/// </summary>
			/// <param name="index">Index of the child</param>
			/// <returns>the name of the child.</returns>
			internal string GetChildItemName(int index)
			{
				IValueList valueList = this.ValueList;
				if (valueList == null)
					return null;

				if (index >= valueList.ItemCount)
					return null;

				return valueList.GetText(index);
			}
			#endregion //GetChildItemName

			#region SetSelectedIndex
			/// <summary>
			/// Selects the value at the specified index.
			/// </summary>
			/// <param name="index">Index of the item.</param>
			internal void SetSelectedIndex(int index)
			{
				IValueList valueList = this.ValueList;
				if (valueList == null)
					return;

				if (index >= valueList.ItemCount)
					return;

				if (!this.IsInEditMode)
				{
					EmbeddableUIElementBase embeddableElement = this.UIElement;
					if (embeddableElement == null || !this.Editor.EnterEditMode(embeddableElement))
						return;
				}

				if (this.IsInEditMode)
					this.Editor.SetEditorValueInternal(valueList.GetValue(index));
			}
			#endregion //SetSelectedIndex
            
			#endregion //Methods
		}

		#endregion // OptionSetEditorAccessibleObject nested class

		#region CHILD ACCESSIBLE OBJECTS
		
		/// <summary>
		/// Internal class that is used to return child accessibility objects of the editor.
		/// </summary>
		protected class OptionSetItemAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
		{
			#region m_index
			private int index;
			#endregion //m_index

			#region Constructor
			/// <summary>
			/// Initializes a new <see cref="OptionSetItemAccessibleObject"/>
			/// </summary>
			/// <param name="index"></param>
			/// <param name="parent"></param>
			protected internal OptionSetItemAccessibleObject(int index, OptionSetEditorAccessibleObject parent)
				: base( parent )
			{
				this.index = index;
			}
			#endregion //Constructor

			#region Base class overrides

			#region Role
			/// <summary>
			/// Returns the role for the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.RadioButton;
				}
			}
			#endregion //Role

			#region State
			/// <summary>
			/// Sets the state of the optionset item.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					bool isFocusable = ( this.Parent.State & AccessibleStates.Focusable) == AccessibleStates.Focusable;
					if (isFocusable)
						states |= AccessibleStates.Focusable;

					Rectangle bounds = this.Bounds;
					if (bounds.IsEmpty)
						states |= AccessibleStates.Invisible;

					OptionSetEditorAccessibleObject parent = this.InternalParent as OptionSetEditorAccessibleObject;
					if (this.index == parent.CheckedItemIndex)
						states |= AccessibleStates.Checked;

					if (isFocusable && this.index == parent.FocusedItemIndex)
						states |= AccessibleStates.Focused;

					return states;
				}
			}
			#endregion //State

			#region Name
			/// <summary>
			/// Returns or sets the display name for the accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if (name == null)
					{
						OptionSetEditorAccessibleObject parent = this.InternalParent as OptionSetEditorAccessibleObject;
						name = parent.GetChildItemName(this.index);
					}
					return name;
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion //Name

			#region DefaultAction
			/// <summary>
			/// Returns the default action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return SR.GetString("AccessibleActionCheck");
				}
			}
			#endregion //DefaultAction

			#region DoDefaultAction
			/// <summary>
			/// Performs the default action for the item
			/// </summary>
			public override void DoDefaultAction()
			{
				OptionSetEditorAccessibleObject parent = this.InternalParent as OptionSetEditorAccessibleObject;
				parent.SetSelectedIndex(this.index);
			}
			#endregion //DoDefaultAction
			#region CanPerformDefaultAction
			/// <summary>
			/// Indicates whether or not the optionset item is ready to have its default action invoked.
			/// </summary>
			protected override bool CanPerformDefaultAction
			{
				get
				{
					// disabled items cannot have its default action invoked.
					if (!this.InternalParent.Owner.IsEnabled(this.InternalParent.OwnerContext))
						return false;

					return base.CanPerformDefaultAction;
				}
			}
			#endregion //CanPerformDefaultAction
			#endregion //Base class overrides

			#region Methods (Internal and Private)

			#region Index
			/// <summary>
			/// Returns the index of the option button.
			/// </summary>
			public int Index
			{
				get
				{
					return this.index;
				}
			}
			#endregion //Index

			#endregion //Methods
		}

		#endregion //CHILD ACCESSIBLE OBJECTS
    }
	#endregion OptionSetEditor Class
}
