/*
 * Tracks how the mouse interacts with one formatted-text element: the element and node under the
 * mouse, the node being pressed, and the button last pressed. It repaints the elements whose nodes
 * change look on hover or press. Mouse down, move, up, click and double-click handlers first check
 * for edit info on an ancestor embeddable element, which handles dragging, the context menu and
 * double-clicks, and otherwise pass the event to the node under the mouse. It also caches one
 * StringFormat keyed by horizontal alignment.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win.Layout;
using FormattedTextHelpers = Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Holds UI state information for the formatted text. This information includes node that
	/// the mouse is hovering on, information about caches etc.
	/// </summary>
	internal class FormattedTextUIStateInfo
	{
		#region Constructor

		/// <summary>
		/// The owner is read once from the element here, so a later change of the element's
		/// LinkLabelOwner is not seen by Owner.
		/// </summary>
		internal FormattedTextUIStateInfo( FormattedTextUIElement formattedTextElem )
		{
			if ( null == formattedTextElem )
				throw new ArgumentNullException( );

			this.formattedTextElem = formattedTextElem;
			this.owner = this.formattedTextElem.LinkLabelOwner;
		}

		#endregion // Constructor

		#region GetCachedStringFormat

		/// <summary>
		/// Default alignment is treated as Left, and a new StringFormat is built only when the
		/// resolved alignment differs from the cached one. For example, Center after Left disposes
		/// the old format and builds one with StringAlignment.Center. The returned object belongs
		/// to this cache, so callers must not dispose it.
		/// </summary>
		internal StringFormat GetCachedStringFormat( ref UIElementDrawParams drawParams )
		{
			HAlign hAlign = drawParams.AppearanceData.TextHAlign;
			if ( HAlign.Default == hAlign )
				hAlign = HAlign.Left;

			if ( null == this.cachedStringFormat || this.cachedStringFormat_hAlign != hAlign )
			{
				if ( null != this.cachedStringFormat )
					this.cachedStringFormat.Dispose( );

                StringAlignment alignment = StringAlignment.Near;

				// Always create string format with DirectionRightToLeft flag. Previously we only
				// set it when the System.Windows.Forms.Control.DefaultRightToLeft is
				// RightToLeft.Yes. This was causing the text to always look close to the left
				// edge with lots of space before the text.
				// 
				this.cachedStringFormat = PositionElementsCache.CreateStringFormat( true );
				this.cachedStringFormat_hAlign = hAlign;

				// The Alignment will default to left so check that as well.
				// 
				if ( HAlign.Left != hAlign )
				{
					// Any alignment other than Center or Right leaves the alignment at Near.
					switch ( hAlign )
					{
						case HAlign.Center:
							alignment = StringAlignment.Center;
							break;
						case HAlign.Right :
							alignment = StringAlignment.Far;
							break;
					}

					this.cachedStringFormat.Alignment = alignment;
				}
			}

			return this.cachedStringFormat;
		}

		#endregion // GetCachedStringFormat

		#region InitializeTextSmoothingMode

		internal void InitializeTextSmoothingMode( NodeText n )
		{
			this.formattedTextElem.InitializeTextSmoothingMode( n );
		}

		#endregion // InitializeTextSmoothingMode

		#region ClearCache

		#region Cache Data Members

		private Infragistics.Win.HAlign cachedStringFormat_hAlign;
		private System.Drawing.StringFormat cachedStringFormat;

		#endregion // Cache Data Members

		#region ClearCache

		/// <summary>
		/// The Graphics argument is not used; the next GetCachedStringFormat call builds a new
		/// format.
		/// </summary>
		internal void ClearCache( Graphics g )
		{
			if ( null != this.cachedStringFormat )
			{
				this.cachedStringFormat.Dispose( );
				this.cachedStringFormat = null;
			}
		}

		#endregion // ClearCache

		#endregion // ClearCache

		#region Owner

		internal IFormattedLinkLabelOwner Owner
		{
			get
			{
				return this.owner;
			}
		}

		#endregion // Owner

		#region IsNodeHotTracked

		// Added the ability to specify active hotlight color.
		//
		internal bool IsNodeHotTracked( NodeBase node )
		{
			// Returns true when some node is under the mouse and the given node IsAncestorOf it,
			// so an enclosing formatting node reports hot-tracking while any node inside it is
			// hovered.
			return null != this.lastNodeUnderMouse && node.IsAncestorOf( this.lastNodeUnderMouse );
		}

		#endregion // IsNodeHotTracked

		#region IsMouseDownOnNode

		// Added the ability to specify active hotlight color.
		//
		internal bool IsMouseDownOnNode( NodeBase node )
		{
			bool ret = null != this.mouseDownNode && node.IsAncestorOf( this.mouseDownNode );

			// If mouse button is not down anymore reset the mouseDownNode.
			//
			if ( ret && MouseButtons.None == Control.MouseButtons )
			{
				ret = false;
				this.InvalidateAncestors( this.mouseDownNode, UIElementInputType.MouseDownUp );
				this.mouseDownNode = null;
			}

			return ret;
		}

		#endregion // IsMouseDownOnNode

		#region GetNode

		internal static NodeBase GetNode( UIElement elem )
		{
			// A null element yields null; otherwise the element is asked for a NodeBase context
			// with true as the second argument.
			return null != elem ? (NodeBase)elem.GetContext( typeof( NodeBase ), true ) : null;
		}

		#endregion // GetNode

		#region GetAncestorNode

		internal static NodeBase GetAncestorNode( UIElement elem, Type nodeType )
		{
			NodeBase n = GetNode(elem);
			return null != n ? n.GetAncestor( nodeType ) : null;
		}
		
		#endregion // GetAncestorNode

		#region SyncElemUnderMouse

		/// <summary>
		/// There are two early exits: the same element, or a different element that maps to the
		/// same node. Otherwise leave runs from the old node up to the common ancestor and enter
		/// runs back down. For example, moving from text in anchor A to text in anchor B within
		/// paragraph P leaves the old text, then A, then enters B, then the new text.
		/// </summary>
		internal void SyncElemUnderMouse( UIElement newElemUnderMouse )
		{
			if ( this.lastElemUnderMouse == newElemUnderMouse )
				return;

			this.lastElemUnderMouse = newElemUnderMouse;

			NodeBase newNodeUnderMouse = GetNode( newElemUnderMouse );
			if ( this.lastNodeUnderMouse == newNodeUnderMouse )
				return;

			// Move down from the common ancestor and notify tag handlers.
			//
			NodeBase commonAncestor = NodeBase.GetCommonAncestor( newNodeUnderMouse, this.lastNodeUnderMouse );

			OnNodeEnterLeaveHelper( commonAncestor, this.lastNodeUnderMouse, false );
			// Setting this between the two passes means the leave pass still sees the old hovered
			// node through this object, and the enter pass sees the new one.
			this.lastNodeUnderMouse = newNodeUnderMouse;
			OnNodeEnterLeaveHelper( commonAncestor, newNodeUnderMouse, true );

			this.lastNodeUnderMouse = newNodeUnderMouse;
		}

		#endregion // SyncElemUnderMouse

		#region OnNodeEnterLeaveHelper

		/// <summary>
		/// The ceiling node itself is not visited, and a null node ends the walk. When there is no
		/// common ancestor, the ceiling is null and the walk reaches the root.
		/// </summary>
		private void OnNodeEnterLeaveHelper( NodeBase ceiling, NodeBase node, bool enter )
		{
			if ( ! Object.ReferenceEquals( ceiling, node ) && null != node )
			{
				if ( ! enter )
					this.OnNodeEnterLeave( node, true );

				this.OnNodeEnterLeaveHelper( ceiling, node.Parent, enter );

				if ( enter )
					this.OnNodeEnterLeave( node, false );
			}
		}

		#endregion // OnNodeEnterLeaveHelper

		#region OnNodeEnterLeave

		internal void OnNodeEnterLeave( NodeBase node, bool enter )
		{
			// Use the new ShouldInvalidate method.
			// 
			if ( node.ShouldInvalidate( this, UIElementInputType.MouseEnterLeave ) )
				this.InvalidateDescendants( node, true );
		}

		#endregion // OnNodeEnterLeave

		#region InvalideDescendants

		internal void InvalidateDescendants( NodeBase node )
		{
			this.InvalidateDescendants( node, false );
		}

		internal void InvalidateDescendants( NodeBase node, bool dirtyElem )
		{
			this.InvalidateDescendants( node, this.formattedTextElem, dirtyElem );
		}

		// This is following the same pattern as UIElement.DirtyChildElements and
		// UIElement.InvalidateChildElements to determine which one of those to
		// call.
		//
		internal void InvalidateDescendants( NodeBase node, UIElement elem, bool dirtyElem )
		{
			FormattedTextHelpers.NodeBase n = FormattedTextHelpers.FormattedTextUIStateInfo.GetNode( elem );
			if ( null != n && n.IsDescendantOf( node ) )
			{
				if ( dirtyElem )
					elem.DirtyChildElements( );
				else
					elem.Invalidate( );

				return;
			}

			if ( elem.HasChildElements )
			{
				foreach ( UIElement child in elem.ChildElements )
					this.InvalidateDescendants( node, child, dirtyElem );
			}
		}
		

		#endregion // InvalidateDescendants
		
		#region GetCurrMousePos

		/// <summary>
		/// Returns client coordinates of the element's control, or screen coordinates when there is
		/// no control.
		/// </summary>
		internal Point GetCurrMousePos( )
		{
			Control control = this.formattedTextElem.Control;
			Point point = Control.MousePosition;
            if ( null == control )
				return point;

			point = control.PointToClient( point );
			return point;
		}

		#endregion // GetCurrMousePos

        #region OnElementClicked

        internal void OnElementClicked( UIElement elem, Point mousePos )
		{
			FormattedTextHelpers.FormattedTextEditInfo editInfo = this.EditInfo;

			// In edit mode without Ctrl, a click reaches the node only when processNextLinkClick
			// was set. The flag is then cleared, so each setting allows one click. With Ctrl held,
			// or outside edit mode, the click goes straight to the node along with the button
			// saved at mouse down.
			if ( null != editInfo && ! FormattedTextHelpers.FormattedTextUIStateInfo.IsControlKeyDown )
			{
				// Check the editInfo.ProcessNextLinkClick to determine if we are to process the
				// click as a link click. The doc for the property explains it in detail.
				// 
				if ( ! editInfo.processNextLinkClick )
					return;

				editInfo.processNextLinkClick = false;
			}
            
            NodeBase node = FormattedTextHelpers.FormattedTextUIStateInfo.GetNode( elem );
            if ( null != node )
                node.OnClick( this, elem, mousePos, this.lastMouseDown_MouseButton );
		}
        
        #endregion // OnElementClicked

        #region OnElementDoubleClicked

        internal void OnElementDoubleClicked( UIElement elem, Point mousePos )
        {
			FormattedTextHelpers.FormattedTextEditInfo editInfo = this.EditInfo;
			// Double-clicks are handled only in edit mode without Ctrl; otherwise they are
			// ignored.
			if ( null != editInfo && ! FormattedTextHelpers.FormattedTextUIStateInfo.IsControlKeyDown )
			{
				editInfo.OnDoubleClick( elem, mousePos, this.lastMouseDown_MouseButton );
			}
		}
        
        #endregion // OnElementDoubleClicked

        #region Private members

		/// <summary>
		/// Walks from the node to the root and remembers the highest node whose ShouldInvalidate
		/// returns true, or the starting node if none does. It then repaints every element under
		/// that one. For example, bold text inside an anchor that reacts to presses repaints the
		/// whole anchor.
		/// </summary>
		private void InvalidateAncestors( NodeBase node, UIElementInputType inputType )
		{
			NodeBase topMostInvalidateNode = node;
			while( null != node )
			{
				if ( node.ShouldInvalidate( this, inputType ) )
					topMostInvalidateNode = node;

				node = node.Parent;
			}

			if ( null != topMostInvalidateNode )
				this.InvalidateDescendants( topMostInvalidateNode );
		}
		#endregion Private members

		#region OnElementMouseDown

		/// <summary>
		/// In edit mode, a left press without Ctrl starts a drag, unless the caller forbids it. The
		/// mouse is captured only if the drag really began, and pressed-node tracking is skipped.
		/// Any other press cancels a drag, repaints the old pressed node to remove its pressed
		/// look, then repaints the new node and notifies it.
		/// </summary>
		internal void OnElementMouseDown( UIElement elem, MouseEventArgs eventArgs, 
			out bool captureMouse, bool dontStartDragOperation )
		{
			// Save the mouse button.
			//
			this.lastMouseDown_MouseButton = eventArgs.Button;

			captureMouse = false;
			Point pt = new Point( eventArgs.X, eventArgs.Y );
			FormattedTextHelpers.FormattedTextEditInfo editInfo = this.EditInfo;
			if ( null != editInfo )
			{
				// Start dragging operation.
				//
				if ( ! FormattedTextHelpers.FormattedTextUIStateInfo.IsControlKeyDown
					&& MouseButtons.Left == eventArgs.Button && ! dontStartDragOperation )
				{
					editInfo.OnDragStart( pt );
					captureMouse = editInfo.IsDragging;
					return;
				}
				else
				{
					editInfo.OnDragCancel( );
				}
			}

            NodeBase node = GetNode( elem );
			if ( null != this.mouseDownNode )
				InvalidateAncestors( this.mouseDownNode, UIElementInputType.MouseDownUp );

			this.mouseDownNode = node;
            if ( null != this.mouseDownNode )
            {
                InvalidateAncestors( this.mouseDownNode, UIElementInputType.MouseDownUp );
                this.mouseDownNode.OnMouseDown( this, elem, eventArgs );
            }
		}

		#endregion // OnElementMouseDown

		#region OnMouseMove

		internal void OnMouseMove( UIElement elemUnderMouse, MouseEventArgs e )
		{
			Point pt = new Point(e.X, e.Y);
			// Hover sync runs even while dragging, so hot-tracking keeps following the mouse.
			this.SyncElemUnderMouse( elemUnderMouse );

			if ( null != this.EditInfo && this.EditInfo.IsDragging )
			{
				this.EditInfo.OnDragMove( pt );
			}
		}

		#endregion // OnMouseMove

		#region OnElementMouseUp

		internal void OnElementMouseUp( UIElement elemUnderMouse, MouseEventArgs eventArgs )
		{
			Point pt = new Point( eventArgs.X, eventArgs.Y );

			FormattedTextHelpers.FormattedTextEditInfo editInfo = this.EditInfo;
			// An active drag uses up the mouse-up, so the pressed-node reset and the context menu
			// are skipped.
			if ( null != editInfo && editInfo.IsDragging )
			{
				editInfo.OnDragEnd( pt );
				return;
			}

			if ( null != this.mouseDownNode )
				InvalidateAncestors( this.mouseDownNode, UIElementInputType.MouseDownUp );

			this.mouseDownNode = null;

			// The context menu is shown only in edit mode, at the mouse-up point.
			if ( null != editInfo && MouseButtons.Right == eventArgs.Button )
				editInfo.ShowContextMenu( pt );
		}

		#endregion // OnElementMouseUp

		#region AreLinksUIActive

		/// <summary>
		/// Returns false when links are unsupported or the owner is disabled. In edit mode, links
		/// count as active only when the caller asks for the Ctrl check and Ctrl is down:
		/// checkCtrlKey true with Ctrl held gives true, and checkCtrlKey false gives false.
		/// </summary>
		internal bool AreLinksUIActive( bool checkCtrlKey )
		{
			if ( ! this.Owner.AreLinksSupported || ! this.Owner.IsEnabled )
				return false;

			if ( this.IsInEditMode )
			{
				if ( ! checkCtrlKey || ! FormattedTextHelpers.FormattedTextUIStateInfo.IsControlKeyDown )
					return false;
			}

			return true;
		}

		#endregion // AreLinksUIActive

		#region EditInfo

		internal FormattedTextEditInfo EditInfo
		{
			get
			{
				// The ancestor is looked up on every access and not cached. The result is null
				// when the element is not inside a FormattedLinkEmbeddableUIElement, and then
				// IsInEditMode is false.
				FormattedLinkEmbeddableUIElement editElem = (FormattedLinkEmbeddableUIElement)(this.formattedTextElem.GetAncestor(typeof(FormattedLinkEmbeddableUIElement)));
				return null != editElem ? editElem.EditInfo : null;
			}
		}

		#endregion // EditInfo

		#region IsInEditMode

		internal bool IsInEditMode
		{
			get
			{
				return null != this.EditInfo;
			}
		}

		#endregion // IsInEditMode

		#region IsControlKeyDown

		internal static bool IsControlKeyDown
		{
			get
			{
				// Masks out the Control bit, so Ctrl pressed together with Shift or Alt still
				// counts.
				return (int)Keys.Control == ( (int)Keys.Control & (int)Control.ModifierKeys );
			}
		}

		#endregion // IsControlKeyDown

		#region Data Members

		/// <summary>
		/// Compared by reference against the new element so repeated moves over the same element do
		/// nothing.
		/// </summary>
		private UIElement lastElemUnderMouse;
		private NodeBase lastNodeUnderMouse;
		private FormattedTextUIElement formattedTextElem;
		private IFormattedLinkLabelOwner owner;
		/// <summary>
		/// The node pressed at mouse down; it is cleared on mouse-up, or by IsMouseDownOnNode once
		/// no button is held.
		/// </summary>
		private NodeBase mouseDownNode;
		/// <summary>
		/// Saved at mouse down and passed on by the click handlers.
		/// </summary>
		private System.Windows.Forms.MouseButtons lastMouseDown_MouseButton;

		#endregion // Data Members
	}
}
