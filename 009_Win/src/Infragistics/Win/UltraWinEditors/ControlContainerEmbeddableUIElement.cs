using System;
using System.Drawing;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UIElement-derived object used to implement the editing area of a ControlContainerEditor embeddable editor
	/// </summary>
	public class ControlContainerEmbeddableUIElement : EmbeddableUIElementBase
	{
		// Appearance properties that only the highest level embeddable element resolves.
		private const AppearancePropFlags HighestLevelElementPropFlags = (AppearancePropFlags)0xC00000000L;

        private System.Drawing.Rectangle                editArea    = Rectangle.Empty;

        private ControlContainerEditorEditAreaUIElement editAreaElement;
        private TextUIElement                           textElement;

		/// <summary>
		/// Initializes a new instance of ControlContainerEmbeddableUIElement class.
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		/// <param name="owner">The editor's owner</param>
		/// <param name="editor">The editor</param>
		/// <param name="ownerContext">The editor's owner context</param>
		/// <param name="includeEditElements">true if the element should include any UI elements required for editing; false to return a readonly representation of the value</param>
		/// <param name="reserveSpaceForEditElements">true if the element should include any UI elements required for editing even if includeEditElements is false; otherwise, false</param>
		/// <param name="drawOuterBorders">true if the embedded element should include border(s) around the editing area. If false, the element's content will fill the area between any borders drawn by the parent element</param>
		/// <param name="isToolTip">true of if the element is being used for a tooltip</param>
		public ControlContainerEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip) 
		{
		}

		/// <summary>
		/// Deteremines the appearance for the item associated with this UIElement. This element doesn't have an appearance of its own.
		/// </summary>
		/// <param name="appearance">The return appearance.</param>
		/// <param name="requestedPropFlags">The requested property flags.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			EmbeddableUIElementBase hlee = this.HighestLevelEmbeddableElement;

			if ( hlee.IsToolTip )
			{
				EmbeddableEditorBase.ApplyToolTipAppearance(ref appearance, ref requestedPropFlags, this);
			}

            bool hotTracking = this.IsHotTracking;

			bool inEditMode = hlee.IsInEditMode;

			// If we're not in edit mode, use the appearance modified by the control container editor
			if ( !inEditMode )
			{
				this.ControlContainerEditor.ResolveNullTextAppearance( 
					ref appearance, 
					ref requestedPropFlags, 
					this.Owner, 
					this.OwnerContext,
					hotTracking );
			}

			// Mask off the requested prop flags that will be resolved by the highest level element only.
			//
			AppearancePropFlags propertiesToMask = 0;

			if ( hlee != this )
			{
				propertiesToMask = requestedPropFlags & HighestLevelElementPropFlags;
			}

			requestedPropFlags &= ~propertiesToMask;

			// Now make sure that any properties that we didn't resolve from the editor get
			// resolved at validator level.
			//
			ValidatorManager.MergeErrorAppearance( this, ref appearance, ref requestedPropFlags );
			// Resolve the editor's appearance
			//
			bool gotAppearance = this.Owner.ResolveAppearance( this.OwnerContext, 
				ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Text, hotTracking );
            
			requestedPropFlags |= propertiesToMask;

            // Get the display style
            //
			EmbeddableElementDisplayStyle displayStyle =
				this.Owner.GetDisplayStyle( this.OwnerContext );

			// Merge in the display style appearance.
			//
			EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appearance, ref requestedPropFlags, this );

			// Merge in the xp themed edit area color if we're in system luna themed edit mode
			//
			EmbeddableEditorBase.MergeThemedEditAreaAppearance(this, ref appearance, ref requestedPropFlags);

			// Fall back to the Editor's appearance
			//
			if ( !gotAppearance )
				EditorWithText.ApplyDefaultAppearance( ref appearance, ref requestedPropFlags );

	
			if ( 0 != (requestedPropFlags & AppearancePropFlags.BorderColor) )
			{
				appearance.BorderColor = SystemColors.WindowFrame;
				requestedPropFlags ^= AppearancePropFlags.BorderColor;
			} // if (0 != (requestedPropFlags & AppearancePropFlags.BorderColor))
		}

		/// <summary>
		/// Indicates whether the cell's underlying data can be fully shown by the element
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				if (this.TextElement == null)
					return true;
				
				return this.TextElement.IsTextFullyVisible;
			}
		}

		/// <summary>
		/// Notifies the element that a mouse down message has been received
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <param name="adjustableArea">If the element is within a scrollable area whether the area can be adjusted</param>
		/// <param name="captureMouseForElement">Set to the UIElement that may want to be informed about mouse up or drag events. This is only valid if false is returned.</param>
		/// <returns>True if further climb on this element should be discontinued and UltraGrid should simply exit its MouseDown handler</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (this.ControlContainerEditor.EditingControl == null)
			{
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			}

			EmbeddableMouseDownEventArgs args = new EmbeddableMouseDownEventArgs( this, 
				false, 
				e, 
				false, 
				false);

			// A disabled owner or design mode gets the default handling.
			//
			bool isDisabled = this.Owner != null ? !this.Owner.IsEnabled( this.OwnerContext ) : false;
			bool isDesignMode = this.Owner != null ? this.Owner.DesignMode : false;

			if ( isDisabled || isDesignMode )
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			this.RaiseMouseDownEvent(args);
			bool handled = args.EatMessage;

			if ( e.Button == MouseButtons.Left )
			{
				ControlContainerEditor ccEditor = this.ControlContainerEditor;

				if ( !this.IsInEditMode && this.Owner.EnterEditModeOnClick( this.OwnerContext ) )
				{
					ccEditor.EnterEditMode(this);

					// If the editing control didn't get the focus, focus the owner's control
					// and leave edit mode when that fails as well.
					//
					if ( this.IsInEditMode && !ccEditor.EditingControl.Focused )
					{
						Control control = this.Owner.GetControl( this.OwnerContext );

						if ( control != null && !control.Focus() )
							ccEditor.ExitEditMode( true, true );
					}
				}

				return args.EatMessage;
			}

			return handled;
		}

		internal bool InternalOnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return this.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#region NAS 9.1 - Control Container Editor

		/// <summary>
		/// Positions elements relative to the element itself, based on the element's current rect
		/// and clip rect. By default this element will have its child elements' rects reset to 
		/// to Rectangle.Empty, but elements can override this behavior by modifying the 
		/// childElementsCollection collection.
		/// </summary>
		protected override void PositionChildElements()
		{
			// If the current childElementsCollection is transient, set it to null so that the current
			// collection doesn't get reset or modified
			//
			UIElementsCollection tempCollection = this.childElementsCollection;
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

			// Get the Editor's appearance. 
			//
			EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext = this.OwnerContext;

			ControlContainerEditor ccEditor = this.ControlContainerEditor;
			bool inEditMode = this.IsInEditMode;
			ControlContainerEditorHost controlContainerEditorHost = ccEditor == null ? null : ccEditor.ControlContainerEditorHost;

			// Ask the owner for the image being edited.
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedFlags =
				AppearancePropFlags.Image |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign;
			
			owner.ResolveAppearance( ownerContext, ref appData, ref requestedFlags );

			ImageUIElement imageElement = null;

			// If we got an image
			//
			if ( null != appData.Image )
			{
				// Figure out the size of the image based on the available size
				//
				ImageList imageList = owner.GetImageList( ownerContext );

				Image image = appData.GetImage( imageList );

				Size imageSize = Size.Empty;
					
				if( !owner.GetSizeOfImages( ownerContext, out imageSize ) )
				{
					imageSize = image.Size;
				}

				Rectangle imageRect = rect;
				imageRect.Width = imageSize.Width;
				imageRect.Height = imageSize.Height;

				bool positionImageOnSameLine = appData.ImageHAlign == HAlign.Center;

				// Figure out the image position based on the horizontal align
				//
				switch ( appData.ImageHAlign )
				{
					case HAlign.Default:
					case HAlign.Left:

						rect.X += imageSize.Width;
						rect.Width -= imageSize.Width;

						break;

					case HAlign.Center:

						imageRect.X += rect.Width / 2;
						imageRect.X -= imageRect.Width / 2;

						break;

					case HAlign.Right:

						rect.Width -= imageSize.Width;
						imageRect.X = rect.Right;

						break;
				}

				// Now figure out the image position based on the vertical align.
				//
				switch ( appData.ImageVAlign )
				{
					case VAlign.Default:
					case VAlign.Top:

						if ( positionImageOnSameLine )
						{
							rect.Y += imageSize.Height;
							rect.Height -= imageSize.Height;
						}

						break;

					case VAlign.Middle:

						imageRect.Y += rect.Height / 2;
						imageRect.Y -= imageRect.Height / 2;

						break;

					case VAlign.Bottom:

						imageRect.Y = rect.Bottom - imageSize.Height;

						if ( positionImageOnSameLine )
						{
							rect.Height -= imageSize.Height;
						}

						break;
				}

				imageElement = new ImageUIElement( this, image );
				imageElement.Rect = imageRect;
			}

			this.editArea = rect;

			// If we're not in edit mode, then generate the elements to represent the text
			//
			if ( !inEditMode )
			{
				// Always remove these.
				this.EditAreaElement = null;
				this.TextElement = null;

				if ( this.ControlContainerEditor.ShouldRenderRenderingControl )
				{
                    this.EditAreaElement = UIElement.ExtractExistingElement( tempCollection, typeof( ControlContainerEditorEditAreaUIElement ), true ) as ControlContainerEditorEditAreaUIElement;

                    if (this.EditAreaElement != null)
                        this.EditAreaElement.Initialize(this);
                    else
                        this.EditAreaElement = new ControlContainerEditorEditAreaUIElement(this);

					this.EditAreaElement.Rect = rect;

					this.ChildElements.Add(this.EditAreaElement);
				}
				else // Create the underlying text element to represent the value
				{
					
					String elementText = this.ControlContainerEditor.GetElementText(this.HighestLevelEmbeddableElement, true);

					TextUIElement textElement =  UIElement.ExtractExistingElement( tempCollection,
					typeof( TextUIElement ), true ) as TextUIElement;

					if ( null != textElement )
					{
						textElement.Text = elementText;
					}
					else
					{
						textElement = new TextUIElement(this, elementText);
					}

					textElement.TrackCharactersRendered = true;

					// Set the padding 
					//
					Size padding = Size.Empty;

					if ( owner.GetPadding( ownerContext, out padding ) )
					{
						textElement.Padding = padding;
					}
					
					int padAmt = 2;

					textElement.Rect = new Rectangle( rect.Left + padAmt , rect.Top, rect.Width - padAmt, rect.Height);

					// tooltips are always multiline
					textElement.MultiLine = this.IsToolTip ? true : owner.IsMultiLine( ownerContext );

					this.ChildElements.Add(textElement);

					// Keep track of the text element so we can use it for takling on the
					// validator (e.g. DataErrorIcon and DataErrorIndicator) values.
					//
					this.TextElement = textElement;
				}

			}

			EmbeddableEditorBase editor = this.Editor;
			bool isExitiingEditMode = editor != null && editor.IsExitingEditMode;

			if ( controlContainerEditorHost != null && inEditMode && !isExitiingEditMode && this.editArea != controlContainerEditorHost.Bounds )
			{
				controlContainerEditorHost.SetBounds( this.editArea.X, this.editArea.Y, this.editArea.Width, this.editArea.Height );
			}
			
			if ( null != imageElement )
				ChildElements.Add( imageElement );
		}

        internal ControlContainerEditor ControlContainerEditor
        {
            get
            {
                return this.Editor as ControlContainerEditor;
            }
        }

		/// <summary>
		/// Gets a rectangle indicating the editing area of the element. Used when the embeddable editor is handling
		/// the entering/exiting of edit mode for an embeddable element.
		/// </summary>
        internal System.Drawing.Rectangle EditArea
		{
			get 
			{ 
				return this.editArea;
			}
		}

        private ControlContainerEditorEditAreaUIElement EditAreaElement
        {
            get
            {
                return this.editAreaElement;
            }

            set
            {
                this.editAreaElement = value;
            }
        }

        private TextUIElement TextElement
        {
            get
            {
                return this.textElement;
            }

            set
            {
                this.textElement = value;
            }
        }

		#endregion //NAS 9.1 - Control Container Editor
	}
}
