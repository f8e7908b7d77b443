namespace Infragistics.Win.FormattedLinkLabel
{
    using System;
	using System.Windows.Forms;
	using System.Drawing;

	using Infragistics.Shared;

	using Infragistics.Win;
    using Infragistics.Win.UltraWinSpellChecker;

    /// <summary>
    /// Provides services to ensure that string painted is applied with
    /// the appropiate appearance specified by its formatting tags.
    /// </summary>
	public class FormattedTextUIElement : BlockUIElement
	{
		private InternalFormattedLinkLabelOwner internalOwner;

		private FormattedTextUIStateInfo uiStateInfo;

		private ParsedFormattedTextValue formattedTextValue;

		private bool isDataFullyVisible = false;

		private bool processNextClick = false;

		// we need to reset the text smoothing mode after drawing formatted text
		private PositionElementsCache.TextSmoothingModeSetter textSmoothingModeSetter;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public FormattedTextUIElement( UIElement parent )
			: base( parent )
		{
			this.Initialize( new NodeRoot( ) );
		}

		internal void InternalSetParent( UIElement parent )
		{
			this.parentElement = parent;
		}

		#region Internal Properties

		internal override FormattedTextUIStateInfo UIStateInfo
		{
			get
			{
				if ( this.uiStateInfo == null )
					this.uiStateInfo = new FormattedTextUIStateInfo( this );

				return this.uiStateInfo;
			}
		}

		internal InternalFormattedLinkLabelOwner InternalOwner
		{
			get
			{
				if ( this.internalOwner == null )
					this.internalOwner = new InternalFormattedLinkLabelOwner( this );

				return this.internalOwner;
			}
		}

		internal IFormattedLinkLabelOwner LinkLabelOwner
		{
			get
			{
				FormattedLinkEmbeddableUIElement fleUIElem = (FormattedLinkEmbeddableUIElement)this.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) );
				if ( fleUIElem != null )
					return fleUIElem.LinkEditorInfo;

				return this.InternalOwner;
			}
		}

		#endregion Internal Properties

		#region Internal methods

		internal UIElement GetElementFromPoint( Point mousePos, UIElementInputType inputType )
		{
			return base.ElementFromPoint( mousePos, inputType );
		}

		internal Size PositionElementsHelper( Rectangle layoutRect, bool setElemRectToIdealSize )
		{
			ParsedFormattedTextValue value = this.Value;
			Size idealSize = Size.Empty;

			if ( setElemRectToIdealSize )
				this.rectValue.Location = layoutRect.Location;

			if ( value != null )
				this.isDataFullyVisible = value.RootNode.PositionElements( this.LinkLabelOwner, this, layoutRect, setElemRectToIdealSize, out idealSize );
			else
				this.isDataFullyVisible = true;

			if ( setElemRectToIdealSize )
			{
				// Grow the element to the ideal size of its content.
				Rectangle elemRect = layoutRect;
				elemRect.Width = Math.Max( elemRect.Width, idealSize.Width );
				elemRect.Height = Math.Max( elemRect.Height, idealSize.Height );
				this.rectValue = elemRect;
				this.childElementsCollectionDirty = false;
			}

			FormattedTextEditInfo editInfo = this.UIStateInfo.EditInfo;
			if ( editInfo != null && editInfo.CaretElement != null )
				this.ChildElements.Add( editInfo.CaretElement );

			return idealSize;
		}

		internal void InitAppearanceInternal( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.InitAppearance( ref appData, ref flags );
		}

		internal void InitCustomAppearanceInternal( ref AppearanceData appData, ref AppearancePropFlags flags, string customArea )
		{
			this.InitCustomAppearance( ref appData, ref flags, customArea );
		}

		internal void OnLinkClickedInternal( LinkClickedEventArgs e )
		{
			this.OnLinkClicked( e );
		}

		#endregion Internal methods

		#region Public Properties

		/// <summary>
		/// Returns the flags used when drawing text with GDI.
		/// </summary>
		protected internal virtual GdiDrawStringFlags GdiDrawStringFlags
		{
			get { return DrawUtility.GetGdiDrawStringFlags( this ); }
		}

		/// <summary>
		/// Gets or sets the parsed formatted text displayed by the element.
		/// </summary>
		public virtual ParsedFormattedTextValue Value
		{
			get { return this.formattedTextValue; }
			set
			{
				if ( this.formattedTextValue != value )
				{
					this.formattedTextValue = value;

					NodeBase rootNode = value == null ? null : value.RootNode;
					if ( rootNode == null )
						rootNode = new NodeRoot();
					else
						rootNode.ResetMeasurementCache(NodeBase.TextMeasureCacheCategory.All);

					this.Initialize( rootNode );
				}
			}
		}

		#region BasicFormatting

		/// <summary>
		/// Returns indication if all the data is visible (read-only).
		/// </summary>
		public bool IsDataFullyVisible
		{
			get { return this.isDataFullyVisible; }
		}

		/// <summary>
		/// Determines whether links are supported in the text content.		
		/// </summary>
		public virtual bool AreLinksSupported
		{
			get { return true; }
		}

		/// <summary>
		/// Raised when user clicks on a link.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnLinkClicked( LinkClickedEventArgs e )
		{
			LinkEditorInfo.ProcessLinkClickedEvent(e, FormattedLinkEditor.VisitedLinks, this.InternalOwner);
		}

		/// <summary>
		/// Determines whether links are wrapped horizontally onto a new line.
		/// </summary>
		public virtual DefaultableBoolean WrapText
		{
			get { return this.InternalOwner.wrapText; }
			set { this.InternalOwner.wrapText = value; }
		}

        #endregion //BasicFormatting

		/// <summary>
		/// Returns true if the CustomMouseActionInfo for the link at the point indicates that the MouseEventArgs should be 'eaten'.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public bool  HasMouseActionAt( Point point )
		{
			return this.HasMouseActionAt( point, null );
		}

		internal bool HasMouseActionAt( Point point, MouseEventArgs mouseEventArgs )
		{
			if ( mouseEventArgs == null )
				mouseEventArgs = new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 );

			UIElement uiElem = this.GetElementFromPoint( point, UIElementInputType.MouseDownUp );
			NodeBase nodeStore = FormattedTextUIStateInfo.GetNode( uiElem );
			FormattedTextUIStateInfo uiStateInfo = this.UIStateInfo;

			if ( nodeStore != null && uiElem != null && uiStateInfo != null )
			{
				bool hasAction = nodeStore.HasMouseActionAt( uiStateInfo, uiElem, mouseEventArgs );
				if ( hasAction == true && uiStateInfo.Owner.AreLinksSupported )
					return this.AreLinksSupported;
			}

			return false;
		}

		#endregion Public Properties

        #region Base Overrides

		protected virtual void InitCustomAppearance (
			ref AppearanceData	appData, 
			ref AppearancePropFlags	flags, 
			string customArea )
		{
		}

		/// <summary>
		/// InitAppearance implementation
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="flags"></param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			base.InitAppearance( ref appData, ref flags );

			if ( ( ( long ) flags & ( long ) AppearancePropFlags.Cursor ) != 0 && this.UIStateInfo.IsInEditMode )
			{
				// The cursor appearance property is requested and the element is in edit mode.
				// We allow the editing info the opportunity to supply a cursor appearance.
				FormattedTextEditInfo editInfo = this.UIStateInfo.EditInfo;
				Cursor cursor = editInfo == null ? null : editInfo.ResolveCursor();

				if ( ( Cursor ) null != cursor )
				{
					appData.Cursor = cursor;

					// remove the cursor flag
					flags ^= AppearancePropFlags.Cursor;
				}
			}
		}

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// PositionElementHelper positions child elements correctly.
			this.PositionElementsHelper( this.Rect, false );

			base.PositionChildElements();
		}

		#endregion Base Overrides
      
        #region UIElement event overrides
        #region MouseMove

		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove( e );

			Point pt = new Point( e.X, e.Y );

			UIElement element = this.GetElementFromPoint( pt, UIElementInputType.MouseClick );                        

			this.UIStateInfo.OnMouseMove( element, e );
		}

		/// <summary>
		/// Called when the mouse leaves an element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.UIStateInfo.SyncElemUnderMouse( null );

			base.OnMouseLeave();
		}
        #endregion // MouseMove

        #region Click
		protected internal override void OnClick()
		{
			if ( this.processNextClick )
			{
				this.processNextClick = false;

				Point currMousePos = this.UIStateInfo.GetCurrMousePos();
				UIElement element = this.GetElementFromPoint( currMousePos, UIElementInputType.MouseClick );                        

				// notify the state info object if we have a valid element.
				if( null != element )
					this.UIStateInfo.OnElementClicked( element, currMousePos );
			}

			base.OnClick();
		}

		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			Point currMousePos = this.UIStateInfo.GetCurrMousePos();
			UIElement element = this.GetElementFromPoint( currMousePos, UIElementInputType.MouseDoubleClick );

			// notify the state info object if we have a valid element.
			if( null != element )
				this.UIStateInfo.OnElementDoubleClicked( element, currMousePos );

			// call the base last
			base.OnDoubleClick( adjustableArea );
		}
        #endregion // Click

		#region MouseDownUp

		protected internal override bool OnMouseDown( MouseEventArgs mouseArgs, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			FormattedLinkEmbeddableUIElement fleUIElem = (FormattedLinkEmbeddableUIElement)this.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) );
			FormattedLinkEditor fle = fleUIElem == null ? null : fleUIElem.LinkEditor;

			// Let the editor know that the mouse down is being processed by this element.
			if ( fle != null )
			{
				fle.processingMouseDownOnFormattedTextElem = fleUIElem;
				fle.processingMouseDownOnFormattedTextElem_MousePoint = new Point( mouseArgs.X, mouseArgs.Y );
			}

			try
			{
				bool notifyParent;
				bool handled = this.ProcessMouseDownHelper( fleUIElem, mouseArgs, adjustableArea, ref captureMouseForElement, out notifyParent );

				if ( !handled && notifyParent )
					return base.OnMouseDown( mouseArgs, adjustableArea, ref captureMouseForElement );

				return handled;
			}
			finally
			{
				if ( fle != null && fle.processingMouseDownOnFormattedTextElem == fleUIElem )
					fle.processingMouseDownOnFormattedTextElem = null;
			}
		}

		private bool ProcessMouseDownHelper(EmbeddableUIElementBase editorElem, MouseEventArgs mouseArgs, bool adjustableArea, ref UIElement captureMouseForElement, out bool notifyParent)
		{
			notifyParent = true;

			this.processNextClick = false;

			FormattedTextUIStateInfo uiStateInfo = this.UIStateInfo;
			
			Point currMousePos = new Point( mouseArgs.X, mouseArgs.Y );
			UIElement element = this.GetElementFromPoint( currMousePos, UIElementInputType.MouseDownUp );

			// notify the state info object if we have a valid element.
			NodeBase node = FormattedTextUIStateInfo.GetNode( element );
			if ( node != null && element != null )
			{
				bool editorRaisedClickEvent = false;

				bool hasMouseActionAtClickedPoint = this.HasMouseActionAt( currMousePos );
				bool eatMessage = hasMouseActionAtClickedPoint;

				if ( editorElem != null )
				{
					bool isInEditMode = editorElem.IsInEditMode;

					// If it isn't eaten anyway...see if it will be eaten if we find out the element is
					// in edit mode
					if ( !eatMessage )
						eatMessage = isInEditMode;


					if ( uiStateInfo.EditInfo != null )
						uiStateInfo.EditInfo.selectionChangedExternallyFlag = false;


					// Set element type to Link as well, if we found one.
					EmbeddableClickEventArgs.EmbeddableElementType elemType = EmbeddableClickEventArgs.EmbeddableElementType.Text;
					if ( hasMouseActionAtClickedPoint )
					{
						elemType = EmbeddableClickEventArgs.EmbeddableElementType.Link;
					}
					EmbeddableMouseDownEventArgs mouseDownArgs = new EmbeddableMouseDownEventArgs( editorElem, elemType, mouseArgs );
					mouseDownArgs.EatMessage = eatMessage;
					mouseDownArgs.NotifyParentElement = notifyParent;
					editorElem.RaiseMouseDownEvent( mouseDownArgs );
					eatMessage = mouseDownArgs.EatMessage;
					notifyParent = mouseDownArgs.NotifyParentElement;

					// If we were not in edit mode before the OnMouseDown, but we
					// are in edit mode now...note it.
					if (!isInEditMode && editorElem.IsInEditMode)
					{
						FormattedTextEditInfo editInfo = uiStateInfo.EditInfo;
						if ( editInfo != null )
						{
							if ( hasMouseActionAtClickedPoint )
								editorRaisedClickEvent = editInfo.selectionChangedExternallyFlag;

							editInfo.selectionChangedExternallyFlag = false;

							if ( hasMouseActionAtClickedPoint && eatMessage )
								editInfo.processNextLinkClick = true;
						}
					}
				}

				if ( eatMessage )
				{
					bool hasCapture;
					uiStateInfo.OnElementMouseDown( element, mouseArgs, out hasCapture, editorRaisedClickEvent );

					if ( hasCapture )
						captureMouseForElement = this;

					this.processNextClick = true;

					return true;
				}
				else if ( notifyParent == false )
				{
					// don't forward event to the parent button; consider the event handled            
					return true;
				}
			}
			return false;
		}

		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			Point pt = new Point( e.X, e.Y );

			// When we get a mouse up, we need to the element that we clicked on. If we use ElementFromPoint,
			// we will get the last element that needed mouse input down or up.
			UIElement element = this.GetElementFromPoint( pt, UIElementInputType.MouseClick );

			// notify the state info object if we have a valid element.
			this.UIStateInfo.OnElementMouseUp( element, e );

			// Always call the base's function last so we send it up the heirarchy after we have
			// already performed any needed actions.
			return base.OnMouseUp(e);
		}
		#endregion // MouseDownUp       

		/// <summary>
		/// Called after element has been drawn.
		/// </summary>
		/// <param name="defaultDrawParams">The draw params that generally apply for all drawing of this element.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			#region AfterDraw Stuff

			FormattedTextUIStateInfo uiStateInfo = this.UIStateInfo;

			if ( uiStateInfo != null )
			{
				uiStateInfo.ClearCache( defaultDrawParams.Graphics );

				// Draw the spelling errors.
				FormattedTextEditInfo ei = uiStateInfo.EditInfo;

				if ( null != ei && ei.HasSpellCheckerTarget )
				{
					LinkEditorInfo linkEditorInfo = uiStateInfo.Owner as LinkEditorInfo;
					IUltraSpellChecker checker = linkEditorInfo == null ? null : linkEditorInfo.Owner.GetSpellChecker( linkEditorInfo.OwnerContext );
					if ( null != checker )
					{
						ei.BeginCaching();
						checker.DrawErrors( FormattedTextUtils.GetSpellCheckerTarget( ei ), ref defaultDrawParams );
						ei.EndCaching();
					}
				}
			}

			#endregion AfterDraw Stuff

			base.OnAfterDraw( ref defaultDrawParams );
		}

		internal void InitializeTextSmoothingMode(NodeText n)
		{
			this.textSmoothingModeSetter.InitializeTextSmoothingMode(n);
		}

	    /// <summary>
		/// Called to draw the child elements
		/// </summary>
		/// <param name="drawParams">Provides access to drawing parameters</param>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			try
			{
				// set up the text smoothing mode
				// measurements made for positioning were based on this calculation - so interactivity needs to be consistent
				this.textSmoothingModeSetter = new PositionElementsCache.TextSmoothingModeSetter(this.LinkLabelOwner, drawParams.Graphics);

				base.DrawChildElements(ref drawParams);
			}
			finally
			{
                // restore the text smoothing mode
                //
                this.textSmoothingModeSetter.RestoreTextSomoothingMode();
                this.textSmoothingModeSetter = new PositionElementsCache.TextSmoothingModeSetter(null, null);
			}
		}
        #endregion UIElement event overrides
	}
}
