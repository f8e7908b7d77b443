/*
 * Hosts formatted, link-capable text inside an embeddable editor element and drives its layout,
 * drawing and mouse input. A lazily built LinkEditorInfo holds the owner and context, and
 * SyncOwnerInfo copies the owner's value into either the edit info or a lazily built
 * FormattedTextUIElement before each layout and draw. PositionChildElements deflates the rect for
 * border and padding and reserves room for edit and ink buttons. It then parents the text element
 * either directly or inside a ScrollableAreaUIElement, whose scrollbars are chosen by measuring
 * the text's ideal size. Mouse down and double click are passed to the highest-level embeddable
 * element, flagged when a button descendant was hit.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections;

    using Infragistics.Shared;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;

	/// <summary>
	/// Edit-mode state is read through the FormattedLinkEditor, which may be shared, so EditInfo
	/// checks that this element is the one being edited.
	/// </summary>
	public class FormattedLinkEmbeddableUIElement : EmbeddableEditorButtonUIElementBase
	{
		/// <summary>
		/// Created on first access through LinkEditorInfo and kept afterwards; Initialize
		/// re-initializes an existing instance in place instead of replacing it.
		/// </summary>
		private LinkEditorInfo linkEditorInfo;

		// created on demand
		private FormattedTextUIElement formattedTextElem;

		/// <summary>
		/// Re-entrancy guard for PositionChildElements, also read by SyncOwnerInfo so it does not
		/// dirty the children while they are already being laid out.
		/// </summary>
		private bool inPositionChildElements;
		
		#region Constructor

		public FormattedLinkEmbeddableUIElement(
			UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip )
            :
			base(parentElement, 
					owner, 
					editor, 
					ownerContext,
					includeEditElements, 
					reserveSpaceForEditElements,
					drawOuterBorders,
					isToolTip)
        {
		}

		#endregion Constructor

		#region Internal Properties

		/// <summary>
		/// A null Editor yields null here; an editor of any other type makes the cast throw.
		/// </summary>
		internal FormattedLinkEditor LinkEditor
		{
			get
			{
				return (FormattedLinkEditor)this.Editor;
			}
		}

		internal LinkEditorInfo LinkEditorInfo
		{
			get
			{
				if ( this.linkEditorInfo == null )
					this.linkEditorInfo = new LinkEditorInfo( this.LinkEditor, this.Owner, this.OwnerContext );

				return this.linkEditorInfo;
			}
		}


		/// <summary>
		/// Null unless this element is in edit mode and the editor's ElementBeingEdited is this
		/// very element, so another element sharing the editor never sees this element's edit
		/// state.
		/// </summary>
		internal FormattedTextEditInfo EditInfo
		{
			get
			{
				if ( !this.IsInEditMode )
					return null;

				FormattedLinkEditor fle = this.LinkEditor;

				if ( fle.ElementBeingEdited != this )
					return null;

				return fle.EditInfo;
			}
		}

		/// <summary>
		/// Returns how the element should be rendered.
		/// </summary>
		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				// Get at the owner.
				EmbeddableEditorOwnerBase owner = this.Owner;
				object editorOwnerContext = this.OwnerContext;

				if ( owner != null )
				{
					// Get the display style settings from the owner.
					EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(editorOwnerContext);
					return displayStyle;
				}
				else
					// Default to standard.
					return EmbeddableElementDisplayStyle.Standard;
			}
		}

		/// <summary>
		/// True only for a non-Standard display style. The owner's explicit True or False wins; on
		/// Default, hot tracking decides by whether the mouse is over the highest-level embeddable
		/// element.
		/// </summary>
		internal bool DrawAsActive
		{
			get
			{
				EmbeddableEditorBase editor = this.Editor;
				if ( editor == null )
					return false;

				// Get at the display style from the owner
				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				if ( displayStyle != EmbeddableElementDisplayStyle.Standard )
				{
					bool bRaised = false;

					DefaultableBoolean drawAsActive = this.Owner.DrawAsActive(this.OwnerContext);
					if (Infragistics.Win.DefaultableBoolean.True == drawAsActive)
						bRaised = true;
					else if (Infragistics.Win.DefaultableBoolean.False == drawAsActive)
						bRaised = false;
						// Draw highlighted when hot-tracked
					else if (this.Owner.IsHotTrackingEnabled(this.OwnerContext))
					{
						UIElement mainElement = this.HighestLevelEmbeddableElement;

						if ( mainElement == null )
							mainElement = this;
						
						// An embeddable element reports mouse-over itself; for any other element
						// the mouse position is hit-tested against its clip rect.
						if ( mainElement is EmbeddableUIElementBase )
						{
							if (((EmbeddableUIElementBase)mainElement).IsMouseOverElement)
								bRaised = true;
						}
						else
						{
							// Control.MousePosition is in screen coordinates, so it is converted
							// to client coordinates, and only when the control is alive and has a
							// handle; otherwise bRaised stays false.
							Point mousePos = Control.MousePosition;
							Control ctl = this.Owner.GetControl(this.OwnerContext);
							if ((ctl != null) && (ctl.IsDisposed == false) && (ctl.IsHandleCreated == true))
							{
								mousePos = ctl.PointToClient(mousePos);
								Rectangle rect = mainElement.ClipRect;
								if (rect.Contains(mousePos))
									bRaised = true;
							}
						}
					}

					return bRaised;
				}
				
				return false;
			}
		}

		/// <summary>
		/// Created with this element as parent; PositionChildElements later re-parents it to this
		/// element or to the scroll area's container.
		/// </summary>
		internal FormattedTextUIElement FormattedTextElem
		{
			get
			{
				if ( this.formattedTextElem == null )
					this.formattedTextElem = new FormattedTextUIElement( this );

				return this.formattedTextElem;
			}
		}

		internal ScrollableAreaUIElement ScrollableAreaElem
		{
			get
			{
				// Null before the text element exists and also when it is parented directly to
				// this element, because then no scroll area ancestor is found.
				if ( this.formattedTextElem == null )
					return null;

				return (ScrollableAreaUIElement)this.formattedTextElem.GetAncestor( typeof( ScrollableAreaUIElement ) );
			}
		}
		#endregion Internal Properties

		#region Public Methods

		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="editor"></param>
		/// <param name="ownerContext"></param>
		/// <param name="includeEditElements"></param>
		/// <param name="reserveSpaceForEditElements"></param>
		/// <param name="drawOuterBorders"></param>
		/// <param name="isToolTip"> </param>
		public override void Initialize(
			EmbeddableEditorOwnerBase owner, 
			EmbeddableEditorBase editor, 
			object ownerContext, 
			bool includeEditElements, 
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip )
		{
			base.Initialize( owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			// Once we bind to a different owner, the owner info will most likely be different.
			if ( this.linkEditorInfo != null )
				this.linkEditorInfo.Initialize( (FormattedLinkEditor)editor, owner, ownerContext );
		}

		/// <summary>
		/// A null type, or any type the link editor can be assigned to (object, or
		/// EmbeddableEditorBase), returns the link editor; other types and a null editor fall
		/// through to the base lookup.
		/// </summary>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if ( type == null
				|| typeof( FormattedLinkEditor ) == type
				|| type.IsAssignableFrom( typeof( FormattedLinkEditor ) ) )
			{
				FormattedLinkEditor context = this.LinkEditor;
				if ( context != null )
					return context;
			}

			return base.GetContext(type, checkParentElementContexts);
		}

		/// <summary>
		/// Each source below works on the same appData and requestedProps in turn: tooltip data,
		/// then the link editor info, then the display style, then the themed edit area.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// When inserted into a ToolTipItem, use the methods on EmbeddableEditorBase to setup the appearance
			// from the ToolTipInfo.DataAppearance.
			if ( this.IsToolTip == true )
				EmbeddableEditorBase.ApplyToolTipAppearance( ref appData, ref requestedProps, this );

			EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

			this.LinkEditorInfo.ResolveAppearance( ref appData, ref requestedProps );

			EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appData, ref requestedProps, this );

			EmbeddableEditorBase.MergeThemedEditAreaAppearance( this, ref appData, ref requestedProps );
		}

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements() 
		{
			// Layout can trigger further layout requests; nested calls return at once, and the
			// finally block clears the flag even if layout throws.
			if ( this.inPositionChildElements )
				return;

			this.inPositionChildElements = true;

			try
			{
				// Pulls the owner's current value first so the text is measured with the value
				// that will be drawn.
				this.SyncOwnerInfo( );

				Rectangle layoutRect = this.Rect;
				Size sizeDiff = new Size( 0, 0 );

				FormattedLinkEditor fle = this.LinkEditor;
				EmbeddableEditorOwnerBase owner = this.Owner;
				object ownerContext = this.OwnerContext;

				// sizeDiff accumulates the total width and height taken by border and padding, and
				// half goes to each side. Example: sizeDiff (4,2) on (0,0,100,20) gives
				// (2,1,96,18); with an odd 5 the left gets 2 and the right 3.
				fle.AdjustForBorderAndPadding( owner, ownerContext, ref sizeDiff );

				// Adjust deflates the Height and Width by the amount to be added and subtracted, so
				// we need to divide by two.
				layoutRect.X += ( sizeDiff.Width / 2 );
				layoutRect.Width -= sizeDiff.Width;
				layoutRect.Y += ( sizeDiff.Height / 2 );
				layoutRect.Height -= sizeDiff.Height;
			
				ICollection editButtons = null;
				InkEditorPopupButtonUIElement inkButton = null;
				// CreateButtonElements takes layoutRect by ref and shrinks it for the buttons it
				// places, so the text area excludes them.
				if ( this.IncludeEditElements == true || this.ReserveSpaceForEditElements == true )
				{
					EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

					editButtons = this.CreateButtonElements(
						ref layoutRect, 
						this.IncludeEditElements, 
						displayStyle, 
						layoutRect,
						this.ChildElements );


					IInkProvider ink = this.InkProvider;

					if (ink != null && fle.ResolveShowInkButton(ink, owner, ownerContext))
					{
						// An ink button already among the current children is looked up and handed
						// to the provider for reuse.
						InkEditorPopupButtonUIElement inkExisting = (InkEditorPopupButtonUIElement)UIElement.ExtractExistingElement((ArrayList)this.childElementsCollection, typeof(InkEditorPopupButtonUIElement), true);

						// Get the elements from the provider
						inkButton = ink.GetInkEditorPopupButtonUIElement(this, inkExisting);

						if (inkButton != null)
						{
							// Position the button element using the size from the provider
							Rectangle temp = layoutRect;
							// The provider is offered a square of the current height; the button
							// is right-aligned and centred vertically. Example: layoutRect
							// (10,2,80,16) and a 16x12 result give a button at (74,4,16,12) and a
							// text width of 64.
							Size inkButtonSize = ink.GetInkEditorPopupButtonSize(new Size(layoutRect.Height, layoutRect.Height));
							temp.X = temp.Right - inkButtonSize.Width;
							temp.Width = inkButtonSize.Width;
							temp.Y = temp.Y + ((temp.Height - inkButtonSize.Height) / 2);
							temp.Height = inkButtonSize.Height;

							inkButton.Rect = temp;

							// Shrink the working rect to make room for the button
							layoutRect = new System.Drawing.Rectangle(layoutRect.Location, new System.Drawing.Size(layoutRect.Width - temp.Width, layoutRect.Height));
						}
					}
				}

				// Fetched before the child list is cleared so the same scroll area, with its
				// scrollbar state, survives the rebuild.
				ScrollableAreaUIElement scrollArea = (ScrollableAreaUIElement)UIElement.ExtractExistingElement( (ArrayList)this.childElementsCollection, typeof( ScrollableAreaUIElement ), true );

				// Children are re-added in order: scroll area or text element, then edit buttons,
				// then the ink button.
				this.ChildElements.Clear( );

				FormattedTextUIElement uiElem = this.FormattedTextElem;
				

				UltraWinScrollBar.ScrollBarDisplayStyle sbds = fle.ScrollBarDisplayStyle;
				// Tooltips never show scrollbars.
				if ( this.IsToolTip )
					sbds = UltraWinScrollBar.ScrollBarDisplayStyle.Never;

				// A scroll area is used whenever scrollbars may appear and also in edit mode, even
				// when the style is Never.
				if ( UltraWinScrollBar.ScrollBarDisplayStyle.Never != sbds || this.EditInfo != null )
				{
					if ( scrollArea == null )
						scrollArea = new ScrollableAreaUIElement( this, uiElem );

					scrollArea.Rect = layoutRect;

					// Start off with no scroll bars, because we need this to be a consistent value the next call to PositionElements below.
					// We don't want scrollbars to be included in the idealSize if they should not initially be visible. We will correct
					// this below.
					if ( sbds == UltraWinScrollBar.ScrollBarDisplayStyle.Always || sbds == UltraWinScrollBar.ScrollBarDisplayStyle.Never )
					{
						// Always and Never set fixed visibility; under Automatic the scroll area
						// keeps the visibility from the last layout as a starting guess.
						scrollArea.HorizScrollbarVisible = sbds == UltraWinScrollBar.ScrollBarDisplayStyle.Always;
						scrollArea.VertScrollbarVisible = sbds == UltraWinScrollBar.ScrollBarDisplayStyle.Always;
					}

					Rectangle viewportRect = scrollArea.ViewPort;
					
					// Lays the text out in the viewport, returns its ideal size and grows the text
					// element to at least the viewport.
					Size idealSize = uiElem.PositionElementsHelper( viewportRect, true );

					if ( UltraWinScrollBar.ScrollBarDisplayStyle.Automatic == sbds )
					{
						// Automatic mode re-checks only when the current bars disagree with what
						// the measured size needs. It clears the bars and remeasures, then sets
						// each bar from the overflow and remeasures. If the shrunken viewport
						// changes the answer again, for example a vertical bar narrowing it below
						// the wrapped width, both bars are shown.
						if ( scrollArea.HorizScrollbarVisible != idealSize.Width > viewportRect.Width
							|| scrollArea.VertScrollbarVisible != idealSize.Height > viewportRect.Height )
						{
							if ( scrollArea.HorizScrollbarVisible || scrollArea.VertScrollbarVisible )
							{
								scrollArea.HorizScrollbarVisible = false;
								scrollArea.VertScrollbarVisible = false;
								viewportRect = scrollArea.ViewPort;
								idealSize = uiElem.PositionElementsHelper( viewportRect, true );
							}

							scrollArea.HorizScrollbarVisible = idealSize.Width > viewportRect.Width;
							scrollArea.VertScrollbarVisible = idealSize.Height > viewportRect.Height;

							if ( scrollArea.HorizScrollbarVisible || scrollArea.VertScrollbarVisible )
							{
								viewportRect = scrollArea.ViewPort;
								idealSize = uiElem.PositionElementsHelper( viewportRect, true );

								// One more sanity check, in case the scrollbars now made the viewport smaller,
								// causing text to get compressed than we initially thought.
								if ( scrollArea.HorizScrollbarVisible != idealSize.Width > viewportRect.Width
									|| scrollArea.VertScrollbarVisible != idealSize.Height > viewportRect.Height )
								{
									scrollArea.HorizScrollbarVisible = true;
									scrollArea.VertScrollbarVisible = true;
									viewportRect = scrollArea.ViewPort;
									idealSize = uiElem.PositionElementsHelper( viewportRect, true );
								}
							}
						}
					}

					this.ChildElements.Add( scrollArea );

					// The text element lives inside the scroll area's container, so the container
					// controls its visible offset.
					uiElem.InternalSetParent( scrollArea.ContainerElem );
				}
				else
				{
					// Without a scroll area the text fills the deflated layout rect directly.
					uiElem.InternalSetParent( this );
					uiElem.Rect = layoutRect;
					this.ChildElements.Add( uiElem );
				}

				if ( editButtons != null )
				{
					foreach ( UIElement edit in editButtons )
						this.ChildElements.Add( edit );
				}

				if (inkButton != null)
					this.ChildElements.Add(inkButton);
			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

		/// <summary>
		/// The dirty flag is read before the base call; edit info is told about the new layout only
		/// if the children were dirty going in.
		/// </summary>
		protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			bool isDirty = this.childElementsCollectionDirty;
			base.VerifyChildElements(controlElement, recursive);

			if ( isDirty )
			{
				// After we've run VCE on our control, and our childElementsCollectionDirty flag was
				// set, automatically make any necessary calls to adjust selection. We need to do
				// this in vce so that the clipRect we use in IsVisibleHelper will be correct.
				FormattedTextEditInfo editInfo = this.EditInfo;
				if ( editInfo != null )
					editInfo.OnAfterPositionChildElements( this );
			}
		}
        #endregion Public Methods

		#region Public Properties

		/// <summary>
		/// Returns indication if all the data is visible (read-only).
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				// False when no text element is among the descendants yet, for example before the
				// first layout.
				FormattedTextUIElement uiElem = (FormattedTextUIElement)this.GetDescendant( typeof( FormattedTextUIElement ) );
				if ( uiElem != null )
					return uiElem.IsDataFullyVisible;

				return false;
			}
		}

		#endregion Public Properties	
    
		#region Private Methods

		/// <summary>
		/// Same as passing false, so the owner's value is re-read only if LinkEditorInfo decides it
		/// changed.
		/// </summary>
		internal void SyncOwnerInfo()
		{
			this.SyncOwnerInfo( false );
		}

		internal void SyncOwnerInfo( bool forceRegetValueFromOwner )
		{
			LinkEditorInfo linkInfo = this.LinkEditorInfo;

			// A true result means the value must be pushed on: into the edit info while editing,
			// else into the text element.
			bool useForceFlag = linkInfo.SyncOwnerInfo( forceRegetValueFromOwner );

			if ( useForceFlag )
			{
				if ( this.EditInfo != null )
					this.EditInfo.SetValue( linkInfo.Value, true );
				else
					this.FormattedTextElem.Value = linkInfo.Value;

				// Inside PositionChildElements the layout is already being rebuilt, so dirtying
				// here is skipped.
				if ( ! inPositionChildElements )
					this.DirtyChildElements(false);
			}
		}

		#endregion Private Methods

		#region Base Overrides

      

		/// <summary>
		/// Syncs before drawing so a value changed in the owner since the last layout is picked up.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			this.SyncOwnerInfo( );
			base.OnBeforeDraw();
		}        

		/// <summary>
		/// doubleClickOnChild is true when the element under the mouse has a ButtonUIElementBase
		/// ancestor. The event is raised with this element as source, only if a highest-level
		/// embeddable element exists, and the base handler is not called.
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			bool doubleClickOnChild = false;
			if ( this.Owner != null )
			{
				Control ctl = this.Owner.GetControl( this.OwnerContext );

				if ( ctl != null &&  ! ctl.IsDisposed )
				{
					Point pt = ctl.PointToClient( Control.MousePosition );

					UIElement clickedElement = this.ElementFromPoint( pt, UIElementInputType.MouseDoubleClick );
					ButtonUIElementBase bueBase = (ButtonUIElementBase)( clickedElement == null ? null : clickedElement.GetAncestor( typeof( ButtonUIElementBase ) ) );
					if( bueBase != null )
						doubleClickOnChild = true;
				}
			}

			EmbeddableUIElementBase editorElem = this.HighestLevelEmbeddableElement;

			if ( editorElem != null )
				this.RaiseDoubleClickEvent( this, doubleClickOnChild );
		}


		/// <summary>
		/// Design mode defers to the base. Otherwise clickedOnLink is true when the hit element has
		/// a button ancestor, and returns true only when the raised mouse-down reports it was
		/// handled.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ( this.Owner != null && this.Owner.DesignMode )
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// We need to raise the EditorMouseDown event here, instead of in Value or NodeText.
			bool clickedOnLink = false;
			{
				Point pt = new Point( e.X, e.Y );
				UIElement ele = this.ElementFromPoint( pt, UIElementInputType.MouseDownUp );
				ButtonUIElementBase bueBase = (ButtonUIElementBase)( ele == null ? null : ele.GetAncestor( typeof( ButtonUIElementBase ) ) );
				if ( bueBase != null )
					clickedOnLink = true;
			}

			EmbeddableUIElementBase uiEmbeddableParent = this.HighestLevelEmbeddableElement;

			// The text element marks the editor while handling its own mouse down; when the marker
			// equals the highest-level element the event is not raised a second time.
			if ( uiEmbeddableParent != null && this.LinkEditor.processingMouseDownOnFormattedTextElem != uiEmbeddableParent )
			{
				if ( uiEmbeddableParent.RaiseMouseDownEvent( uiEmbeddableParent, e, clickedOnLink ) == true )
					return true;
			}

			return false;
		}

		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();
			this.OnMouseEnterLeaveHelper(true);
		}
        
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();
			this.OnMouseEnterLeaveHelper(false);
		}

		/// <summary>
		/// Dirties the children on enter and leave, since DrawAsActive and the borders depend on
		/// mouse-over, unless the owner asks to suppress that.
		/// </summary>
		private void OnMouseEnterLeaveHelper( bool enter )
		{
			EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext = this.OwnerContext;

			if ( !owner.SuppressEnterLeaveInvalidation( ownerContext ) )
				this.DirtyChildElements();
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			EmbeddableUIElementBase mainElement = this.HighestLevelEmbeddableElement;

			// When nested inside another embeddable element, the background is left to that
			// enclosing element.
			if ( mainElement != this )
				return;
			
			base.DrawBackColor(ref drawParams);
		}

		/// <summary>
		/// Returns a boolean indicating whether the element should draw a focus rectangle when it is the element with focus.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				// No focus rectangle while editing.
				if ( this.HighestLevelEmbeddableElement.IsInEditMode )
					return false;
				else
					return ( this.Owner.ShouldDrawFocus( this.OwnerContext ) );
			}
		}

		/// <summary>
		/// Returns the border style of this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			// None when outer borders are off, there is no editor, or this element's exact type
			// differs from the editor's embeddable element type. Standard uses the owner's border
			// style, or None if the owner reports none. Display styles outside the listed ones get
			// None.
			get
			{
				// If DrawOuterBorders is false, which it will be when it is an element within a cell, than
				// we should just return UIElementBorderStyle.None
				if ( !this.DrawOuterBorders )
					return UIElementBorderStyle.None;

				EmbeddableEditorBase editor = this.Editor;
				if (editor == null)
					return UIElementBorderStyle.None;
				else if ( this.GetType( ) != editor.GetEmbeddableElementType( ) )
					return UIElementBorderStyle.None;

				// Use DisplayStyle property to abstract what owner is returning;
				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

				// Determine how to draw the border.
				if ( EmbeddableElementDisplayStyle.Standard == displayStyle )
				{
					// Use the border style the owner was set to.
					if ( false == this.Owner.GetBorderStyle( this.OwnerContext, out borderStyle ) )
						borderStyle = UIElementBorderStyle.None;
				}
				else if ( EmbeddableElementDisplayStyle.Office2000				== displayStyle ||
					EmbeddableElementDisplayStyle.OfficeXP						== displayStyle ||
					EmbeddableElementDisplayStyle.Office2003					== displayStyle ||
					EmbeddableElementDisplayStyle.VisualStudio2005				== displayStyle ||
					EmbeddableElementDisplayStyle.Office2007					== displayStyle ||
					EmbeddableElementDisplayStyle.WindowsVista					== displayStyle ||
					EmbeddableElementDisplayStyle.ScenicRibbon					== displayStyle )
				{
					// Office2007, WindowsVista and ScenicRibbon always draw flat; the other listed
					// styles draw flat only when active or when the parent control is disabled.
					bool drawFlat = ( ( EmbeddableElementDisplayStyle.Office2007 == displayStyle )
						|| ( this.DrawAsActive ) || ( EmbeddableElementDisplayStyle.WindowsVista == displayStyle )
						|| ( EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle ) );

					EmbeddableUIElementBase parentUIElement = this.HighestLevelEmbeddableElement;
					if ( parentUIElement != null )
					{
						Control parentControl = parentUIElement.Owner.GetControl( parentUIElement.OwnerContext );
						if ( parentControl != null )
						{
							bool enabled = parentControl.Enabled;
							if ( enabled == false )
								drawFlat = true;
						}
					}
					
					// Flat drawing gives Office2000 an inset border and the other listed styles a
					// solid one; without flat drawing these styles stay None.
					if ( drawFlat )
						borderStyle = EmbeddableElementDisplayStyle.Office2000 == displayStyle ?
									UIElementBorderStyle.Inset : UIElementBorderStyle.Solid;
				}

				return borderStyle;
			}
		}


        #endregion Base Overrides	
	}
}
