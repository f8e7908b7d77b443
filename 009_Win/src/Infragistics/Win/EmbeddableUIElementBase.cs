using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class for the UI elements that display embeddable editors.
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		#region Member Variables

		private EmbeddableEditorOwnerBase owner = null;
		private EmbeddableEditorBase editor = null;
		private object ownerContext = null;
		private bool includeEditElements = false;
		private bool reserveSpaceForEditElements = false;
		private bool drawOuterBorders = false;
		private bool isToolTip = false;

		private EmbeddableMouseDownEventHandler elementMouseDownDelegate;
		private EmbeddableMouseEventHandler	elementMouseUpDelegate;
		private EmbeddableClickEventHandler elementDoubleClickDelegate;
		
		private bool checkedForHighestEditorElement = false;
		private EmbeddableUIElementBase highestEmbeddableElement = null;

		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Constructs a new EmbeddableUIElementBase object.
		/// </summary>
		/// <param name="parentElement">The embeddable element's parent element. May not be null</param>
		/// <param name="owner">The owner of the embeddable element. May not be null.</param>
		/// <param name="editor">The editor attached to the embeddable element. May not be null.</param>
		/// <param name="ownerContext">Owner context associated with this embeddable element.</param>
		/// <param name="includeEditElements">True to draw editing/spinning buttons.</param>
		/// <param name="reserveSpaceForEditElements">True to reserve space at the right for edit buttons.</param>
		/// <param name="drawOuterBorders">True to inset the display area to allow for outter editor borders.</param>
		/// <param name="isToolTip">True if the embeddable element is being used to draw a toolTip.</param>
		protected EmbeddableUIElementBase(
			UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip)
			: base( parentElement )
		{
			this.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}
		#endregion Constructor

		#region OnMouseDown
		/// <summary>
		/// Processes the a mousedown event for the embeddable element.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns>True if the mousedown event should be by the embeddable element.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			EmbeddableMouseDownEventArgs mouseDownArgs = new EmbeddableMouseDownEventArgs(
				this,
				false, // not button
				e,
				false,
				false);

			return this.OnMouseDown( mouseDownArgs, adjustableArea, ref captureMouseForElement );
		}

		internal bool OnMouseDown( EmbeddableMouseDownEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Check for disabled owner and design mode
			//
			if ( this.Owner != null && !this.Owner.IsEnabled(this.OwnerContext) ||
				this.Owner != null && this.Owner.DesignMode )
				return base.OnMouseDown( e.MouseArgs, adjustableArea, ref captureMouseForElement );

			// Notify editors of mousedown events
			//
			this.RaiseMouseDownEvent( e );

			// If required call the parent's OnMouseDown functionality
			//
			if ( e.NotifyParentElement )
				return base.OnMouseDown( e.MouseArgs, adjustableArea, ref captureMouseForElement );

			return e.EatMessage;
		}
				
		#endregion OnMouseDown

		#region OnMouseUp
		/// <summary>
		/// Processes the a mouseup event for the embeddable element.
		/// </summary>
		/// <param name="e"></param>
		/// <returns>True if the mouseup event should be by the embeddable element.</returns>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Notify editors of mouseup events
			//
			this.RaiseMouseUpEvent( this, e, false );

			return base.OnMouseUp(e);
		}
		#endregion OnMouseUp

		#region OnDoubleClick
		/// <summary>
		/// Called when the control is double clicked.
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// Notify editors of doubleclick events
			//
			this.RaiseDoubleClickEvent( this, false );
		}
		#endregion OnDoubleClick

		#region MergeDisplayStyleAppearance
		/// <summary>
		/// Helper method used to merge-in appearance from the embeddable editor's current display style.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected void MergeDisplayStyleAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			EmbeddableElementDisplayStyle displayStyle = this.Owner.GetDisplayStyle( this.OwnerContext );

			EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appearance, ref requestedProps, this );
		}
		#endregion MergeDisplayStyleAppearance

		#region DrawAsActive
		/// <summary>
		/// Helper method returns true if hottracking is enabled, the mouse is over this 
		/// buttonUIElement and there are no other buttonUIElements in the heirarchy that also
		/// match this criteria. Otherwise, false is returned.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool DrawAsActive()
		{
			return DrawAsActive(UIElementButtonStyle.Default);
		}

		/// <summary>
		/// Helper method returns true if hottracking is enabled, the mouse is over this 
		/// buttonUIElement and there are no other buttonUIElements in the heirarchy that also
		/// match this criteria. Otherwise, false is returned.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool DrawAsActive(UIElementButtonStyle buttonStyle)
		{
			return UltraWinEditors.Utilities.DrawAsActive(this, buttonStyle);
		}
		#endregion DrawAsActive

		#region Initialize
		/// <summary>
		/// Initializes the embeddable UI element object. This method is used when 
		/// dequeing an embeddable element object.
		/// </summary>
		/// <param name="owner">The object that owns the embeddable element.</param>
		/// <param name="editor">The object attached to the embeddable element.</param>
		/// <param name="ownerContext">The contect of the owner (e.g. the grid row)
		/// associated with the embedableelement.</param>
		/// <param name="includeEditElements">True if the element will have buttons
		/// (currently, ButtonUIElementBase variants) directly as children.</param>
		/// <param name="reserveSpaceForEditElements">True to reserver space for the edit
		/// elements should they later be added to the element.</param>
		/// <param name="drawOuterBorders">True to display an outer border in all edit
		/// states.</param>
		/// <param name="isToolTip">True if the element is being used strictly as a ToolTip.</param>
		public virtual void Initialize
			(
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip
			)
		{
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
			}

			if (editor == null)
			{
				throw new ArgumentNullException("editor");
			}

			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
			this.includeEditElements = includeEditElements;
			this.reserveSpaceForEditElements = reserveSpaceForEditElements;
			this.drawOuterBorders = drawOuterBorders;
			this.isToolTip = isToolTip;
		}
		#endregion Initialize

		#region RaiseMouseDownEvent
		/// <summary>
		/// Notifies the owner and the MouseDown listeners of a mouse down.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="mouseArgs"></param>
		/// <param name="isButton"></param>
		public bool RaiseMouseDownEvent
			( 
			UIElement sender,
			System.Windows.Forms.MouseEventArgs mouseArgs,
			bool isButton
			)
		{
			EmbeddableMouseDownEventArgs e = new EmbeddableMouseDownEventArgs( this, isButton, mouseArgs, false );

			if ( this.Owner != null )
				this.Owner.OnEditorMouseDown( this, e );

			if ( this.elementMouseDownDelegate != null )
				this.elementMouseDownDelegate( sender, e );

			return e.EatMessage;
		}

		/// <summary>
		/// Notifies the owner and the MouseDown listeners of a mouse down.
		/// </summary>
		/// <param name="e"></param>
		public void RaiseMouseDownEvent(
			EmbeddableMouseDownEventArgs e)
		{
			if ( this.Owner != null )
				this.Owner.OnEditorMouseDown( this, e );

			if ( this.elementMouseDownDelegate != null )
				this.elementMouseDownDelegate( e.EmbeddableElement, e );
		}
		#endregion RaiseMouseDownEvent

		#region RaiseMouseUpEvent
		/// <summary>
		/// Notifies the owner and the MouseUp listeners of a mouse up.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="mouseArgs"></param>
		/// <param name="isButton"></param>
		public void RaiseMouseUpEvent
			( 
			UIElement sender,
			System.Windows.Forms.MouseEventArgs mouseArgs,
			bool isButton	
			)
		{
			if ( this.Owner != null )
				this.Owner.OnEditorMouseUp( this, new EmbeddableMouseEventArgs( this, isButton, mouseArgs ) );

			if ( this.elementMouseUpDelegate != null )
				this.elementMouseUpDelegate( sender, new EmbeddableMouseEventArgs( this, isButton, mouseArgs ) );
		}
		#endregion RaiseMouseUpEvent

		#region RaiseDoubleClickEvent
		/// <summary>
		/// Notifies the owner and the DoubleClick listeners of a double click.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="isButton"></param>
		public void RaiseDoubleClickEvent
			( 
			UIElement sender,
			bool isButton
			)
		{
			if ( this.Owner != null )
				this.Owner.OnEditorDoubleClick( this, new EmbeddableClickEventArgs( this, isButton ) );

			if ( this.elementDoubleClickDelegate != null )
				this.elementDoubleClickDelegate( sender, new EmbeddableClickEventArgs( this, isButton ) );
		}
		#endregion RaiseDoubleClickEvent

		#region Owner
		/// <summary>
		/// Gets the object that owns this embeddable element.
		/// </summary>
		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}
		#endregion Owner

		#region Editor
		/// <summary>
		/// Gets the object that is attached to this embeddable element.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}
		#endregion Editor

		#region OwnerContext
		/// <summary>
		/// The context of the object that owns this embeddable element (e.g. the UltraGridRow object).
		/// </summary>
		public object OwnerContext
		{
			get { return this.ownerContext; }
		}
		#endregion OwnerContext

		#region IncludeEditElements
		/// <summary>
		/// Returns true if the element has buttons (currently, ButtonUIElementBase variants) directly as child elements.
		/// </summary>
		public bool IncludeEditElements
		{
			get { return this.includeEditElements; }
		}
		#endregion IncludeEditElements

		#region ReserveSpaceForEditElements
		/// <summary>
		/// Returns true if the embeddable element reserves space for elements that are to be added as children elements.
		/// </summary>
		public bool ReserveSpaceForEditElements
		{
			get { return this.reserveSpaceForEditElements; }
		}
		#endregion ReserveSpaceForEditElements

		#region DrawOuterBorders
		/// <summary>
		/// True to display an outer border in all edit states.
		/// </summary>
		public bool DrawOuterBorders
		{
			get { return this.drawOuterBorders; }
		}
		#endregion DrawOuterBorders

		#region IsToolTip
		/// <summary>
		/// Returns true if the element is being used strictly as a ToolTip.
		/// </summary>
		public bool IsToolTip
		{
			get { return this.isToolTip; }
		}
		#endregion IsToolTip

		#region IsHotTracking
		/// <summary>
		/// Returns true if hot tracking is enabled and the mouse is currently over the embeddable element.
		/// </summary>
		public bool IsHotTracking
		{
			get 
			{
				if ( this.IsMouseOverElement )
					return this.Owner.IsHotTrackingEnabled(this.OwnerContext);
				
				return false;
			}	
		}
		#endregion IsHotTracking

		#region IsMouseOverElement
		/// <summary>
		/// Gets a value that determines if the mouse is over this element.
		/// </summary>
		public bool IsMouseOverElement
		{
			get
			{
				Control control = this.Owner.GetControl( this.OwnerContext );

				if ( control == null || !control.IsHandleCreated || control.IsDisposed )
					return false;

				Point currentPosition = Cursor.Position;
				currentPosition = control.PointToClient(currentPosition);

				Rectangle rect = this.Rect;

				return rect.Contains(currentPosition);
			}
		}
		#endregion IsMouseOverElement

		#region IsDataFullyVisible
		/// <summary>
		/// Returns true if the entire data is being displayed inside the embeddable element
		/// </summary>
		public virtual bool IsDataFullyVisible
		{
			get
			{
				// just return true - derived classes can override
				return true;
			}
		}
		#endregion IsDataFullyVisible

		#region IsInEditMode
		/// <summary>
		/// Getsa value indicating whether the embeddable element is currently in edit mode
		/// (has an enabled editor attached to it).
		/// </summary>
		public virtual bool IsInEditMode
		{
			get
			{
				if ( this.Editor.IsInEditMode )
					return this.Editor.ElementBeingEdited == this;

				return false;
			}
		}
		#endregion IsInEditMode

		#region IsEditorAlwaysInEditMode
		/// <summary>
		/// IUltraEmbeddableEditorFeature method - returns true if the editor object needs permanently
		/// attached to the embeddable element.
		/// </summary>
		public bool IsEditorAlwaysInEditMode
		{
			get { return this.Owner.IsEditorAlwaysInEditMode( this.Editor ); }
		}
		#endregion IsEditorAlwaysInEditMode

		#region OnClick
		/// <summary>
		/// Called when the UIElement is clicked and the mouse was up-clicked on the display area of the element.
		/// </summary>
		protected internal override void OnClick()
		{
			if (this.ProcessClick())
				return;
			else
				base.OnClick();
		}
		#endregion OnClick

		#region HighestLevelEmbeddableElement
		internal EmbeddableUIElementBase HighestLevelEmbeddableElement
		{
			get
			{
				if ( this.checkedForHighestEditorElement == false )
				{
					EmbeddableUIElementBase highestEmbeddableElement = null;

					highestEmbeddableElement = this.GetAncestor( this.Editor.GetEmbeddableElementType() ) as EmbeddableUIElementBase;

					this.highestEmbeddableElement = highestEmbeddableElement;

					this.checkedForHighestEditorElement = 
						this.parentElement != null &&
						this.highestEmbeddableElement != null;
				}

				return this.highestEmbeddableElement;
			}
		}
		#endregion HighestLevelEmbeddableElement

		#region InitAppearanceInternal
		internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion InitAppearanceInternal

		#region OnBeforeEnterEditMode
		internal virtual void OnBeforeEnterEditMode()
		{
		}
		#endregion OnBeforeEnterEditMode

		#region UseGdiPlus
		internal bool UseGdiPlus
		{
			get
			{
				TextRenderingMode textRenderingMode = this.Owner.GetTextRenderingMode(this.OwnerContext);

				// In scenarios where we don't need to look at the control element, 
				// return from them right away. The GetControlElementHelper() call
				// is a tad slow so we don't want to call that needlessly.
				//
				switch (textRenderingMode)
				{
					case TextRenderingMode.Default:
						// Default value, break out of this switch so 
						// we can look at the owning control element.
						break;
					case TextRenderingMode.GDI:
						// Force GDI.
						return false;
					case TextRenderingMode.GDIPlus:
						// Force GDI+
						return true;
				}

				ControlUIElementBase controlUIElement = this.ControlElement;
				if (controlUIElement != null)
				{
					textRenderingMode = controlUIElement.TextRenderingMode;

					// Return if not default, otherwise get the global value.
					if (textRenderingMode != TextRenderingMode.Default)
						return textRenderingMode == TextRenderingMode.GDIPlus;
				}

				return DrawUtility.UseGDIPlusTextRendering;
			}
		}
		#endregion UseGdiPlus

		#region ProcessClick
		internal bool ProcessClick()
		{
			if (this.Owner != null)
			{
				// Determine whether the click happened over a spin button or another button element.
				// 
				bool isButton = false;
				Control control = this.Owner.GetControl( this.OwnerContext );
				if ( null != control && ! control.IsDisposed )
				{
					UIElement element = this.ElementFromPoint( control.PointToClient( Control.MousePosition ), UIElementInputType.MouseClick );
					SpinButtonUIElement spinButtonUIElement = null == element ? null : (SpinButtonUIElement)element.GetAncestor( typeof( SpinButtonUIElement ) );
					ButtonUIElementBase buttonUIElementBase = null == element ? null : (ButtonUIElementBase)element.GetAncestor( typeof( ButtonUIElementBase ) );

					isButton = null != spinButtonUIElement || null != buttonUIElementBase;
				}

				return this.Owner.OnEditorClick(this, new EmbeddableClickEventArgs( this, isButton ) );
			}
			
			return false;
		}
		#endregion ProcessClick

		#region MouseDown
		/// <summary>
		/// The MouseDown event is fired when the embeddable element has received an OnMouseDown event.
		/// </summary>
		public event EmbeddableMouseDownEventHandler MouseDown
		{
			add	{ this.elementMouseDownDelegate = (EmbeddableMouseDownEventHandler)System.Delegate.Combine (this.elementMouseDownDelegate, value); }
			remove	{ if ( this.elementMouseDownDelegate != null ) this.elementMouseDownDelegate = (EmbeddableMouseDownEventHandler)System.Delegate.Remove( this.elementMouseDownDelegate, value); }
		}
		#endregion MouseDown

		#region MouseUp
		/// <summary>
		/// The MouseUp event is fired when the embeddable element has received an OnMouseUp event.
		/// </summary>
		public event EmbeddableMouseEventHandler MouseUp
		{
			add	{ this.elementMouseUpDelegate = (EmbeddableMouseEventHandler)System.Delegate.Combine (this.elementMouseUpDelegate, value); }
			remove	{ if ( this.elementMouseUpDelegate != null ) this.elementMouseUpDelegate = (EmbeddableMouseEventHandler)System.Delegate.Remove( this.elementMouseUpDelegate, value); }
		}
		#endregion MouseUp

		#region DoubleClick
		/// <summary>
		/// The DoubleClick event is fired when the embeddable element has received an OnDoubleClick event.
		/// </summary>
		public event EmbeddableClickEventHandler DoubleClick
		{
			add	{ this.elementDoubleClickDelegate = (EmbeddableClickEventHandler)System.Delegate.Combine (this.elementDoubleClickDelegate, value); }
			remove	{ if ( this.elementDoubleClickDelegate != null ) this.elementDoubleClickDelegate = (EmbeddableClickEventHandler)System.Delegate.Remove( this.elementDoubleClickDelegate, value); }
		}
		#endregion DoubleClick
	}
}
