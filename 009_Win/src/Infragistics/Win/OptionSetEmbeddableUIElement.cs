using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Permissions;
using Infragistics;
using Infragistics.Shared;
using System.ComponentModel;



namespace Infragistics.Win
{
	/// <summary>
	/// OptionSet Embeddable Editor user interface element class.
	/// </summary>
	/// <seealso cref="OptionSetEmbeddableUIElement"/>
	public class OptionSetEmbeddableUIElement : EmbeddableUIElementBase
	{
		private object lastOwnerValue = null;
		private bool isInPositionChildElements = false;

		private Infragistics.Win.AppStyling.UIRole cachedOptionSetEditorItemRole;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="editor">The editor being hosted by the user interface element.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="includeEditElements">Indicates whether to include the element being edited or to reserves space for the element being edited.</param>
		/// <param name="reserveSpaceForEditElements">Indicates whether space needs to be reserved for the edit elements, this property is used in Aligning the cells in the grid for the elements, the drop down button</param>
		/// <param name="drawOuterBorders">Bool indicating whether the outer borders should be drawn using a 3d appearance.</param>
        /// <param name="isToolTip">Bool indicating that this element is being drawn for a tooltip.</param>
		public OptionSetEmbeddableUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
            : base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>
		/// Returns the value list for this embeddable editor.
		/// </summary>
		internal IValueList GetValueList()
		{
			IValueList valueList = null;
			Debug.Assert( this.Editor is OptionSetEditor, "The editor of the option set editor element is not an option set editor!" );

			valueList = this.Owner.GetValueList( OwnerContext );

			if (valueList != null)
			{
				if (this.IsInEditMode == true)
				{
					valueList.Activate(this.OptionSetEditor);
				}
			}

			return valueList;
		}

		/// <summary>
		/// Sets the selected item index in value list. This will be refreshed in the value list UI elements.
		/// </summary>
		internal void SetSelectedItem(int selectedItemIndex)
		{
			IValueList vList = this.GetValueList();
			if (vList == null)
				return;

			//Clear currently checked items
			OptionSetOptionButtonUIElement option = null;
			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
				if (i != selectedItemIndex)
				{
					option = this.OptionElementFromIndex(i);
					if (option != null && option.CheckState != System.Windows.Forms.CheckState.Unchecked)
						option.CheckState = System.Windows.Forms.CheckState.Unchecked;
				}
			}
			
			this.Owner.SetEditorContext( this.OwnerContext, selectedItemIndex );

			// Set the selected item index.
			vList.SelectedItemIndex = selectedItemIndex;
			
			// Dirty the child elements and have them repositioned.
			//
			this.DirtyChildElements( true );
			this.VerifyChildElements( true );
		}

		internal OptionSetEditor OptionSetEditor
		{
			get	{ return this.Editor as OptionSetEditor; }
		}

		internal void IncrementFocus()
		{
			if (this.ChildElements.Count == 0)
				return;

			int prevFocusIndex = this.FocusedIndex;

			if (  this.FocusedIndex == -1 || this.FocusedIndex >= ( this.ChildElements.Count - 1 ) )
			{
				this.FocusedIndex = 0 ;
			}
			else
			{
				this.FocusedIndex = this.FocusedIndex + 1 ;
			}

			this.OptionElementFromIndex( this.FocusedIndex ).Invalidate( );

			if ( prevFocusIndex != -1 )
			{
				this.OptionElementFromIndex( prevFocusIndex ).Invalidate();
			}
		}

		internal void DecrementFocus()
		{
			int prevFocusIndex = this.FocusedIndex;
 
			if ( this.FocusedIndex <= 0	) 
			{
				this.FocusedIndex = this.ChildElements.Count - 1 ;
			}
			else
			{
				this.FocusedIndex = this.FocusedIndex - 1 ;
			}

			if ( this.FocusedIndex > -1 )
				this.OptionElementFromIndex( this.FocusedIndex ).Invalidate( );

			if ( prevFocusIndex != -1 )
			{
				this.OptionElementFromIndex( prevFocusIndex ).Invalidate();
			}
		}

		internal void ToggleFocusedElement()
		{
			if ( this.Owner != null && this.Owner.IsReadOnly( this.OwnerContext ) )
				return;

			if (this.FocusedIndex >= 0)
			{
				this.SetSelectedItem(this.FocusedIndex);

				this.DirtyChildElements();
			}
		}

		internal void SetFocusIndexNoDirty(int index)
		{
			this.OptionSetEditor.SetFocusIndexNoDirty(index);
		}

		internal int FocusedIndex
		{
			get
			{
				return this.OptionSetEditor.FocusedIndex;
			}
			set
			{
				this.OptionSetEditor.FocusedIndex = value;
			}

		}

		/// <summary>
		/// <b>For Internal Use</b>. Initializes the appearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData to resolve</param>
		/// <param name="requestedProps">The props to resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The border is not used for the OptionSet.
			requestedProps &= ~AppearancePropFlags.BorderStyle;

			this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Called when the mouse is pressed down over the top level element.
		/// </summary>
		/// <param name="e">Event args</param>
		/// <param name="adjustableArea">Indicates whether the mouse is over an adjustable area of the element</param>
		/// <param name="captureMouseForElement">Indicates that all mouse messages should be dispatched to this element until the mouse button is released</param>
		/// <returns>True if the event has been handled.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// If in design mode, run the base implementation
			if ( this.Owner != null && this.Owner.DesignMode )
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// Need to raise the event so the user can handle
			//
			bool cancel = this.RaiseMouseDownEvent( this , e, true );

			if ( this.IsInEditMode == true )
				return cancel;
			else
				return cancel;
		}

		/// <summary>
		/// <b>For Internal Use</b>. Draws the focus.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams to use</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			//OptionSet element itself does not draw the focus, only its option button child elements does so
			return; 
		}

		internal void ResolveOptionElementAppearance(int index, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, OptionSetOptionButtonUIElement optionElem)
		{
			// The border is not used for the option buttons.
			requestedProps &= ~AppearancePropFlags.BorderStyle;
			requestedProps &= ~AppearancePropFlags.BorderColor;
			requestedProps &= ~AppearancePropFlags.BackColorBorder;

			#region NAS Performance
			
			AppStyling.ComponentRole role = AppStyling.StyleUtilities.GetComponentRole( this.Owner, this.OwnerContext );

			// Get the roles we'll need to resolve the appearance
			//
			AppStyling.ResolutionOrderInfo orderInfo;
			AppStyling.UIRole uiRoleValueListItem = AppStyling.StyleUtilities.GetRole( role, 
				"ValueListItem", out orderInfo );

			AppStyling.UIRole uiRoleOptionSetEditorItem = AppStyling.StyleUtilities.GetRole( role, 
				"OptionSetEditorItem", out orderInfo );
				
			// Resolve from value list item's appearance
			//
			if ( orderInfo.UseControlInfo )
				this.GetValueList().ResolveItemAppearance( index, ref appearance, ref requestedProps, null );

			// Handle the states if the stylebefore or styleafter settings are used
			//
			if ( optionElem != null && optionElem.IsHotTracked && ( orderInfo.UseStyleBefore || orderInfo.UseStyleAfter ) )
			{
				if ( uiRoleOptionSetEditorItem != null )
					uiRoleOptionSetEditorItem.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked );
						
			}

			// styleBefore
			//
			if ( orderInfo.UseStyleBefore )
			{
				// Resolve from the OptionSetEditor role.
				//
				if ( uiRoleOptionSetEditorItem != null )
					uiRoleOptionSetEditorItem.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
				
				// Resolve from ValueListItem role
				//
				if ( uiRoleValueListItem != null )
					uiRoleValueListItem.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
			}

			if ( orderInfo.UseControlInfo )
				this.ResolveItemAppearanceHelper( ref appearance, ref requestedProps, optionElem );
						
			// styleAfter
			//
			if ( orderInfo.UseStyleAfter )
			{
				// Resolve from the OptionSetEditor role.
				//
				if ( uiRoleOptionSetEditorItem != null )
					uiRoleOptionSetEditorItem.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
				
				// Resolve from ValueListItem role
				//
				if ( uiRoleValueListItem != null )
					uiRoleValueListItem.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
			}

			#endregion // NAS Performance
		}
	
	
		private void ResolveItemAppearanceHelper( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			OptionSetOptionButtonUIElement optionElem )
		{
			AppStyling.ResolutionOrderInfo orderInfo;
			AppStyling.UIRole uiRole = AppStyling.StyleUtilities.GetCachedRoleHelper( 
				ref this.cachedOptionSetEditorItemRole,
				this.Owner, this.OwnerContext, "OptionSetEditorItem", out orderInfo );

			// Handle the states if the stylebefore or styleafter settings are used
			//
			if ( optionElem != null && optionElem.IsHotTracked && ( orderInfo.UseStyleBefore || orderInfo.UseStyleAfter ) )
			{
				if ( uiRole != null )
					uiRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked );
						
			}

			// styleBefore
			//
			if ( orderInfo.UseStyleBefore )
			{
				if ( uiRole != null )
					uiRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
			}

			if ( orderInfo.UseControlInfo )
			{
				this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, false, 
					"ItemAppearance" );		
			}
						

			// styleAfter
			//
			if ( orderInfo.UseStyleAfter )
			{
				if ( uiRole != null )
					uiRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
			}

            if (orderInfo.UseControlInfo)
			    this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, false );
		}

		/// <summary>
		/// Creates and positions the option button child elements.
		/// </summary>
		protected override void PositionChildElements()
		{			
			if ( this.isInPositionChildElements )
				return;

			try
			{
				this.isInPositionChildElements = true;

				//NOTE: We don't want VerifyChildElements to return the "new" child elements. If
				//      we did, then we wouldn't be able to reuse the "old" child elements.
				//
				UIElementsCollection oldChildElements = this.childElementsCollection;

				// Reset this to null
				//
				if ( this.childElementsCollection != null )
					this.childElementsCollection = null;
		
				IValueList valueList = this.GetValueList();

				if ( valueList == null )
					return;

				// Index of the item that starts the current row.
				//
				int itemsInRow = 0;

				Size maxSize = new Size( 0, 0 );

				OptionSetOptionButtonUIElement elem = null;

				Graphics graphics = this.Owner.GetCachedGraphics( this.OwnerContext );

				int lastIndex = -1;
				int itemsInRowAdjust = 0;
				bool itemFound = false;
				bool nullValueSelected = false;
				int index = -1;

				int maxColumnWidth = 0;
				int minColumnWidth = 0;
					
				if ( this.OptionSetEditor != null )
				{
					maxColumnWidth = this.OptionSetEditor.MaxColumnWidth;
					minColumnWidth = this.OptionSetEditor.MinColumnWidth;
				}

				Control parentControl = this.Control;

				// Position inside the borders.
				Rectangle usableArea = this.RectInsideBorders;

				int maxButtonBound		= 0;
				int maxResolvedRight	= 0;

				for (int j=0; j<valueList.ItemCount; j++)
				{
					// Indicates whether the current item is a value of the value list that is currently selected.
					// If so, then the child option button element corresponding to this item, will have its
					// selected property set to true.
					//
					bool selected = false;

					if ( j == lastIndex )
						itemsInRowAdjust++;
					else
						itemsInRowAdjust = 0;

					if ( itemsInRowAdjust > 2 )
						break;

					// Keep track of the last index.
					//
					lastIndex = j;

					AppearanceData appDataResolved = new AppearanceData();

					AppearancePropFlags flags = 0;
					flags = AppearancePropFlags.AllRender;

					valueList.ResolveItemAppearance( j, ref appDataResolved, ref flags, this.GetComponentRole() );

					this.ResolveItemAppearanceHelper( ref appDataResolved, ref flags, null );

					object itemValue = null;

					if ( this.Editor.IsInEditMode == true &&
						this.Editor.ElementBeingEdited == this )
					{
						// The OptionSetEditor's CurrentValue returns the value of its associated value list.
						OptionSetEditor optionSetEditorAsCurVal = this.Editor as OptionSetEditor;
						if (null != optionSetEditorAsCurVal)
							itemValue = optionSetEditorAsCurVal.CurrentValue;
						else
							itemValue = this.Editor.Value;

						// If we are in edit mode, then simply get the selected value off the
						// value list component.
						index = valueList.SelectedItemIndex;

						// Note whether the value is null and the selectedItemIndex property
						// of the value list is -1.
						//
						nullValueSelected = ( itemValue == null || itemValue == System.DBNull.Value ) &&
							index == -1;
					}
					else
					{
						itemValue = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );

						this.lastOwnerValue = itemValue;

						object editorContext = this.Owner.GetEditorContext(this.OwnerContext);

						if ( editorContext != null &&
							editorContext is int )
						{
							index = (int)editorContext;
							index = index < valueList.ItemCount ? index : -1;
						}
					}

					bool checkItemValue = true;

					if ( !itemFound && !nullValueSelected )
					{
						object listValue = index != -1 ? valueList.GetValue( index ) : null;

						if ( index > -1 &&
							(
								( listValue == null && itemValue == null ) ||
								( listValue == System.DBNull.Value && itemValue == System.DBNull.Value ) ||
								( listValue != null && listValue.Equals( itemValue ) )
							)
						)
						{
							// If index is the current item's index, then mark the
							// current item as selected.
							if ( index == j )
							{
								selected = true;
								itemFound = true;
							}

							checkItemValue = false;
						}

						if ( checkItemValue )
						{
							listValue = valueList.GetValue( j );

							if ( ( listValue == null && itemValue == null ) ||
								( listValue == System.DBNull.Value && itemValue == System.DBNull.Value ) ||
								( listValue != null && listValue.Equals( itemValue ) ) )
							{
								selected = true;
								itemFound = true;
							}
						}
					}

					int actualIndex = j;
				
					elem = this.GetOptionSetOptionButtonUIElement( oldChildElements,
						valueList.GetText( j ),
						(Image)appDataResolved.Image,
						selected,
						actualIndex );

					Color transparentColor = this.Owner.GetImageTransparentColor( this.OwnerContext );

					if ( transparentColor != Color.Transparent )
					{
						ColorMap[] colorMaps = new ColorMap[1];
						colorMaps[0] = new ColorMap();
						colorMaps[0].NewColor = Color.Transparent;
						colorMaps[0].OldColor = transparentColor;

						elem.ImageElement.ColorMaps = colorMaps;
					}
					else
						elem.ImageElement.ColorMaps = null;

					elem.ImageAlign = ResolveImageAlignment(appDataResolved);

					elem.TextIndentation = this.OptionSetEditor.TextIndentation;

					Font resolvedFont = appDataResolved.FontData.CreateFont( parentControl.Font );

					if (resolvedFont != null)
					{
						maxSize = elem.GetPreferredSize( resolvedFont, true, graphics, maxColumnWidth, minColumnWidth );

						// When the font is out of the scope, we need to dispose of it.
						//
						resolvedFont.Dispose();
					}
					else
						maxSize = elem.GetPreferredSize( parentControl.Font, true, graphics, maxColumnWidth, minColumnWidth);

					Rectangle rect;

					// This loop starts on a new row of option buttons when the item doesn't fit.
					do
					{
						rect = new Rectangle();
						rect.Size = maxSize;
					
						rect.Width = rect.Width + this.OptionSetEditor.HorizontalItemSpacing;

						// Set the rect.Left and the rect.Top values.
						if ( j == itemsInRow )
						{
							if ( j == 0 )
							{
								// This is the first item. Set the left
								// and top for the rectangle we're about to create.
								rect.Location = new Point( usableArea.Left	+ this.OptionSetEditor.ItemOrigin.X, usableArea.Top + this.OptionSetEditor.ItemOrigin.Y );
							}
							else
							{
								int leftAdjust = maxButtonBound - usableArea.Left;

								rect.Location = new Point( usableArea.Left + this.OptionSetEditor.ItemOrigin.X + leftAdjust, usableArea.Top + this.OptionSetEditor.ItemOrigin.Y );
							}
						}
						else
						{
							// Place it below the last item we added
							//
							rect.Location = new Point( this.OptionElementFromIndex( this.ChildElements.Count -1 ).Rect.Left,
								this.OptionElementFromIndex( j -1 ).Rect.Bottom );
						}

						if ( rect.Bottom <= usableArea.Bottom || j == itemsInRow )
						{
							break;
						}

						// The item doesn't fit below the previous one, so start another
						// row to the right of the widest item so far.
						//
						maxButtonBound	= maxResolvedRight;
						itemsInRow = j;
					} 
					while ( true );

					rect.Height = rect.Height + this.OptionSetEditor.VerticalItemSpacing;

					// Account for losing the itemSpace column at the end of the row
					//
					int diff = rect.Right - usableArea.Right;
					if ( diff > 0 )
						rect.Width = rect.Width - (diff + 2);
				
					elem.Rect = rect;

					Rectangle  originRect  = elem.Rect;

					// Record the maximum so that we can adjust the next row of
					// buttons if necessary.
					if ( originRect.Right > maxResolvedRight )
						maxResolvedRight = originRect.Right;

					// Stop once an element starts beyond the right edge.
					if ( originRect.Left > usableArea.Right )
					{
						elem = null;
						break;
					}

					this.ChildElements.Add(elem);
				}

				if ( graphics != null )
					this.Owner.ReleaseCachedGraphics( graphics );

                bool showHotkeys = this.Owner.ShowHotkeyPrefix( this.OwnerContext );

				this.VerifyChildElements(  true );

				// Do this after positioning is complete.
				//
				foreach (OptionSetOptionButtonUIElement optionElem in this.ChildElements)
				{
					if (optionElem != null)
					{
						TextUIElementBase textElem = optionElem.GetDescendant(typeof(TextUIElementBase)) as TextUIElementBase;

						bool showKeyboardCues = this.Owner.ShowKeyboardCues(this.OwnerContext);

						if (showHotkeys)
							textElem.HotkeyPrefix = showKeyboardCues == false ? System.Drawing.Text.HotkeyPrefix.Hide : System.Drawing.Text.HotkeyPrefix.Show;
						else
							textElem.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
						
						textElem.MultiLine = true;

						// Only do this if we're using MaxColumnWidth or MinColumnWidth
						if( 0 < maxColumnWidth ||
							0 < minColumnWidth )
						{
							textElem.WrapText = true;
						}
					}
				}
			}
			finally
			{
				this.isInPositionChildElements = false;
			}
		}
		
		private static ContentAlignment ResolveImageAlignment( AppearanceData appearance )
		{
				HAlign halign = appearance.ImageHAlign;

				switch ( halign )
				{
					case HAlign.Default:
					case HAlign.Left:
					default:
						if(appearance.ImageVAlign == VAlign.Top)
							return System.Drawing.ContentAlignment.TopLeft;

						if(appearance.ImageVAlign == VAlign.Bottom)
							return System.Drawing.ContentAlignment.BottomLeft;

						return System.Drawing.ContentAlignment.MiddleLeft;

					case HAlign.Center:
                        if (appearance.ImageVAlign == VAlign.Top)
							return System.Drawing.ContentAlignment.TopCenter;

						if(appearance.ImageVAlign == VAlign.Bottom)
							return System.Drawing.ContentAlignment.BottomCenter;

						return System.Drawing.ContentAlignment.MiddleCenter;

					case HAlign.Right:
						if(appearance.ImageVAlign == VAlign.Top)
							return System.Drawing.ContentAlignment.TopRight;

						if(appearance.ImageVAlign == VAlign.Bottom)
							return System.Drawing.ContentAlignment.BottomRight;

						return System.Drawing.ContentAlignment.MiddleRight;
				}
		}
		
		
		private OptionSetOptionButtonUIElement GetOptionSetOptionButtonUIElement(
			UIElementsCollection oldElements,
			string text,
            Image image,
            bool pressed,
            int ValueListIndex)
		{
			OptionSetOptionButtonUIElement child = null;

			if ( null != oldElements )
			{
				for ( int i = 0; i < oldElements.Count; ++i )
				{
					if ( null != oldElements[i] )
					{
						child = (OptionSetOptionButtonUIElement)oldElements[i];

						if ( null != child && child.ValueListIndex == ValueListIndex )
						{
							oldElements[ i ] = null;

							child.Text	= text;

							// Use the internal image setter so the cached value isn't reset.
							child.InternalSetImage(image);

							if (pressed)
								child.CheckState = CheckState.Checked;
							else
								child.CheckState = CheckState.Unchecked;

							return child;
						}
					}
				}
			}

            child = new OptionSetOptionButtonUIElement(this, ValueListIndex);

            child.Text = text;
			child.InternalSetImage(image);

			if (pressed)
				child.CheckState = CheckState.Checked;
			else
				child.CheckState = CheckState.Unchecked;

			return child;
		}

		private OptionSetOptionButtonUIElement OptionElementFromIndex(int index)
		{
			return this.ChildElements[index] as OptionSetOptionButtonUIElement;
		}

		/// <summary>
		/// Called before an element is drawn.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			if (this.Owner != null && !this.IsInEditMode)
			{
				object val = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );		
				
				if (val != this.lastOwnerValue && this.isInPositionChildElements == false)
				{
					this.lastOwnerValue = val;
					this.childElementsCollectionDirty = true;
				}
			}

			base.OnBeforeDraw();
		}

		/// <summary>
		/// Returns true if children should be clipped by the element's bounding rectangle.
		/// The default implementation always returns false.
		/// </summary>
		protected override bool ClipSelf
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if borders should be included in the clipping for child elements.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}
	}
}
