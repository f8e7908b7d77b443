/*
 * Keeps the editing state of a formatted link editor: the parsed node tree, a caret and pivot
 * position pair that defines the selection, a pending state style for the next typed text, and the
 * undo history. Caret positions are integers counted over the tree by NodeCaretInfoCache. Each
 * edit resolves positions to nodes through that cache, changes the tree, then calls DirtyElem,
 * which clears the cache and marks the UI elements for re-layout. Mutations run inside
 * BeginAtomicOperation/EndAtomicOperation pairs, which hold back caret repositioning and the
 * ValueChanged and EditStateChanged events until the outermost pair ends, and can store a single
 * undo snapshot. Layout results come back through OnAfterPositionChildElements, which places the
 * caret element; nested element filters and comparers drive keyboard navigation, mouse drag
 * selection with timed auto-scroll, and clipboard copy in internal, HTML and plain-text formats.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.Text;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using EditContextMenu_MenuItemTags = Infragistics.Win.FormattedLinkLabel.EditContextMenu.MenuItemTags;

	/// <summary>
	/// <see cref="Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor"/> uses this object to store transient run-time information.
	/// </summary>
	public class FormattedTextEditInfo : IDisposable
	{
		/// <summary>
		/// The tree being edited. SetValue swaps it, and it is handed to FormattedTextElem each
		/// time it is replaced; the constructor stores a clone of the owner's value here rather
		/// than the value itself.
		/// </summary>
		private ParsedFormattedTextValue	 parsedValue;
	
		/// <summary>
		/// The UI element this state belongs to; the constructor guarantees it is not null, and
		/// LinkEditorInfo, FormattedTextElem and the scroll area are all reached through it.
		/// </summary>
		private FormattedLinkEmbeddableUIElement	 embeddableElem;
		

		//  Keep track of caret position. Values are determined by where one can put a caret.
		private int		 caretPosition;

		//  Keep track of selection if any. Values are determined by where one can put a caret.
		//  pivotPosition != caretPosition => selection
		private int		 pivotPosition;

		//  Special case of pivotPosition == caretPosition => means that there is no selection
		private CaretUIElement	 caretElement;
		/// <summary>
		/// Width in pixels of every caret rectangle built here; GetLineElements also uses it as the
		/// side of the small probe rectangle it builds around a point.
		/// </summary>
		internal const int		 CARET_WIDTH						= 1;

		/// <summary>
		/// Node-to-caret-position map for the current tree. SetValue replaces it and DirtyElem
		/// clears it, so any position read from it describes the tree only until the next
		/// structural change.
		/// </summary>
		private NodeCaretInfoCache	 caretInfoCache;
		

		//  Keep track of current style - i.e. style to use when user types or if user didn't select anything but
		//  presses a style button (bold, italics...etc).
		//
		//  Reset current state when the caret moves.
		//
		private StyleInfo		 m_currStyleInfo;
		

		//  True if formattedtext's child elements need to be refreshed. I.e. if value property is changed.
		//
		private bool			 elementsDirty						= false;
		

		//  Keeps track of whether we need to reposition the caret element and/or recalc the selection.
		private bool					 needsToRepositionCaret		= true;
		private bool					 needsToRecalcSelectionRects	= true;
		private bool					 needsToScrollCaretIntoView		= false;
		

		//  True if in PositionCaret. Prevents recursion.
		//
		private bool					 inPositionCaret			    = false;
		

		//  Last known selected range.
		//
		private Range					 lastSelection					= Range.Empty;
		

		//  Continuous scrolling to hold selection.
		private Timer			scrollTimer;
		

		//  Support amount of milliseconds must pass between
		//  scrolls at different intensities
		//
		private DateTime		lastScrollTimeInMilliSecondsHoriz = DateTime.MinValue;
		/// <summary>
		/// Both timestamps start at DateTime.MinValue, so the first auto-scroll step on each axis
		/// is never delayed; the two axes are throttled separately.
		/// </summary>
		private DateTime		lastScrollTimeInMilliSecondsVert = DateTime.MinValue;
		
		
		//  Support undo/redo
		private ActionHistory		 actionHistory;
		/// <summary>
		/// Created on first use by the ContextMenu property and disposed by ClearContextMenu.
		/// </summary>
		private EditContextMenu		 contextMenu;
		/// <summary>
		/// Nesting depth of atomic operations. While it is above zero, caret verification and
		/// events are held back; only the call that brings it back to zero flushes them.
		/// </summary>
		private int		 atomicOperationCounter					= 0;
		/// <summary>
		/// Set when ValueChanged or EditStateChanged is requested during an atomic operation;
		/// EndAtomicOperation raises the event and resets both flags when the outermost operation
		/// ends.
		/// </summary>
		private bool					 needsToRaiseValueChanged		= false;
		private bool					 needsToRaiseEditStateChanged	= false;
		/// <summary>
		/// Snapshot taken by the outermost BeginAtomicOperation(true); it reaches the undo history
		/// only if the matching outermost EndAtomicOperation is called with storeUndoSnapshot true.
		/// </summary>
		private ActionHistory.ActionBase		 undoSnapshot;
		

		//  In some circumstances IE doesn't fire the selection changed event before IsInputKey method is called.
		//  Thus we need to track selection changed when the property is set from outside the editor.
		//
		internal bool					 selectionChangedExternallyFlag	= false;

		internal bool					 processNextLinkClick			= false;
		
		// embedded spellchecker support
		private SpellCheckerTarget	 spellCheckerTarget;

		//  Caches used between BeginCaching and EndCaching.
		//
		private List<KeyValuePair<Range, TextSectionUIElement>>	 cachedCaretRangeElementPairs;
		/// <summary>
		/// Non-null only between BeginCaching and EndCaching. During that time
		/// CreatePositionElementsCache returns this instance with disposeCache false, so callers
		/// must not dispose it.
		/// </summary>
		private PositionElementsCache	 cachedPositionElementsCache;

		/// <summary>
		/// Throws ArgumentNullException for a null element. Loads a clone of LinkEditorInfo.Value,
		/// so edits made here change this object's copy and not the owner's instance.
		/// </summary>
		internal FormattedTextEditInfo(FormattedLinkEmbeddableUIElement embeddableElem)
		{
			if (null == embeddableElem)
				throw new ArgumentNullException();

			this.embeddableElem = embeddableElem;
			this.SetValue(embeddableElem.LinkEditorInfo.Value, true);
		}

		#region Properties

		internal NodeCaretInfoCache CaretInfoCache
		{
			get { return this.caretInfoCache; }
		}

		/// <summary>
		/// The caret element is created on first access, as a child of FormattedTextElem.
		/// </summary>
		internal CaretUIElement CaretElement
		{
			get
			{
				if (null == this.caretElement)
					this.caretElement = new CaretUIElement(this.FormattedTextElem);

				return this.caretElement;
			}
		}

		internal void StartCaret()
		{
			this.CaretElement.Start();
		}

		/// <summary>
		/// Unlike StartCaret this does not create the caret element, so stopping before any caret
		/// exists does nothing.
		/// </summary>
		internal void StopCaret()
		{
			if (null != this.caretElement)
				this.caretElement.Stop();
		}

		internal FormattedTextUIElement FormattedTextElem
		{
			get { return this.EmbeddableElem.FormattedTextElem; }
		}

		internal ParsedFormattedTextValue Value
		{
			get { return this.parsedValue; }
			set
			{
				// The new value is compared by reference and, unlike the constructor path, is used
				// as it is without cloning.
				if (this.parsedValue != value)
					this.SetValue(value, false);
			}
		}

		/// <summary>
		/// A null value is replaced by the tree parsed from an empty string, so Value and RootNode
		/// are never null afterwards. The new NodeCaretInfoCache receives the previous one only to
		/// continue its build counter. DirtyElem(true) then clears the caret cache, marks the
		/// elements for layout and raises ValueChanged.
		/// </summary>
		internal void SetValue(ParsedFormattedTextValue newVal, bool cloneValue)
		{
			if (null == newVal)
			{
				Exception error;
				newVal = ParsedFormattedTextValue.ParseFormattedText(string.Empty, out error);
			}
			else if (cloneValue)
				newVal = newVal.Clone();

			this.parsedValue = newVal;
			this.caretInfoCache = new NodeCaretInfoCache(this.RootNode, this.caretInfoCache);

			if (null != this.FormattedTextElem)
				this.FormattedTextElem.Value = this.parsedValue;

			this.DirtyElem(true);
		}

		internal LinkEditorInfo LinkEditorInfo
		{
			get { return this.embeddableElem.LinkEditorInfo; }
		}

		internal bool IsFocused
		{
			get { return this.LinkEditorInfo.IsFocused; }
		}

		/// <summary>
		/// While focused the selection is always drawn; the editor's HideSelection setting applies
		/// only when focus is elsewhere.
		/// </summary>
		internal bool HideSelection
		{
			get
			{
				if (!this.IsFocused)
					return this.Editor.HideSelection;

				return false;
			}
		}

		internal FormattedLinkEmbeddableUIElement EmbeddableElem
		{
			get { return this.embeddableElem; }
		}

		internal NodeRoot RootNode
		{
			get { return this.Value.RootNode; }
		}

		internal EditContextMenu ContextMenu
		{
			get
			{
				if (null == this.contextMenu)
					this.contextMenu = new EditContextMenu(this.Editor);

				return this.contextMenu;
			}
		}

		internal void ClearContextMenu()
		{
			if (null != this.contextMenu)
			{
				this.contextMenu.Dispose();
				this.contextMenu = null;
			}
		}

		/// <summary>
		/// Clamped to 0..MaxCaretPosition: with MaxCaretPosition 12, 20 becomes 12 and -3 becomes
		/// 0. Only a real change clears the state style, forgets the remembered column for Up/Down,
		/// dirties the caret and selection and raises EditStateChanged.
		/// </summary>
		internal int CaretPosition
		{
			get { return this.caretPosition; }
			set
			{
				int newPos = Math.Max(0, Math.Min(this.MaxCaretPosition, value));
				if (this.caretPosition != newPos)
				{
					this.caretPosition = newPos;

					//  Moving the caret resets the state style
					//
					this.SetStateStyleInfoHelper(null, false);
					this.ResetNavigateUpDownCaretXPos();
					this.DirtyCaretPosition(true, true, true);
					this.RaiseEditStateChanged();
				}
			}
		}

		/// <summary>
		/// Clamped the same way as CaretPosition, but moving only the pivot keeps the state style
		/// and the remembered Up/Down column; just the selection is marked dirty.
		/// </summary>
		internal int PivotPosition
		{
			get { return this.pivotPosition; }
			set
			{
				int newPos = Math.Max(0, Math.Min(this.MaxCaretPosition, value));
				if (this.pivotPosition != newPos)
				{
					this.pivotPosition = newPos;
					this.DirtyCaretPosition(false, true, true);
					this.RaiseEditStateChanged();
				}
			}
		}

		/// <summary>
		/// Turns the pivot/caret pair into a forward Range whatever the direction of the selection:
		/// pivot 7 with caret 3 gives Start 3, Length 4; equal positions give Range.Empty.
		/// </summary>
		internal Range CurrentSelection
		{
			get
			{
				int start = this.PivotPosition;
				int end = this.CaretPosition;
				if (start > end)
					Swap(ref start, ref end);

				if (start == end)
					return Range.Empty;

				return new Range(start, end - start);
			}
			set
			{
				// Goes through SelectRange, which puts the pivot exactly at value.Start but may
				// move the caret end to the nearest visible position.
				this.SelectRange(value);
			}
		}

		/// <summary>
		/// A cursor set in the resolved appearance always wins. Otherwise the current mouse
		/// position is converted to client coordinates and the I-beam is returned, except over an
		/// image or horizontal-rule section or over the current selection, where null is returned.
		/// </summary>
		internal Cursor ResolveCursor()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Cursor;
			this.LinkEditorInfo.ResolveAppearance(ref appData, ref flags);

			if (null != appData.Cursor)
				return appData.Cursor;

			Point point = this.FormattedTextElem.Control.PointToClient(Cursor.Position);
			UIElement elem = this.FormattedTextElem.GetElementFromPoint(point, UIElementInputType.Cursor);

			Cursor cursor = Cursors.IBeam;

			SectionUIElement sectionElem = (null == elem) ? null : (SectionUIElement)elem.GetAncestor(typeof(SectionUIElement));
			if (sectionElem is ImageSectionUIElement || sectionElem is HRUIElement)
				cursor = null;

			if (this.IsPointOverSelection(point))
				cursor = null;

			return cursor;
		}

		/// <summary>
		/// Absolute caret position where the node's range starts; Range.Empty's 0 for a node the
		/// cache does not know.
		/// </summary>
		internal int GetNodeCaretStartPosition(NodeBase node)
		{
			return this.CaretInfoCache.GetCaretRange(node).Start;
		}

		#endregion	//	Properties

		#region Editing

		/// <summary>
		/// All positions come from the cache as it stood before the edit: removing a node does not
		/// clear the cache, so every NodeCaretInfo read in the loop still describes the original
		/// tree. Nodes wholly inside range are removed. For the others, the parts of range
		/// overlapping the node's own prefix and postfix positions are converted to node-relative
		/// offsets and removed. Kept text nodes are normalized for spaces after the loop. Returns
		/// whether any node changed.
		/// </summary>
		internal static bool DeleteHelper(Range range, Dictionary<NodeBase, Range> table, NodeCaretInfoCache cache)
		{
			bool nodesChanged = false;
			List<NodeText> textNodes = new List<NodeText>();

			foreach (KeyValuePair<NodeBase, Range> pair in table)
			{
				NodeBase node = pair.Key;
				NodeCaretInfo info = cache.GetNodeCaretInfo(node);

				if (range.Contains(info.TotalRange))
				{
					node.Remove();
					nodesChanged = true;
				}
				else
				{
					Range r = Range.Intersect(range, info.PrefixRange);
					if (!r.IsEmpty)
					{
						// Offset moves only the start: a node at absolute position 10 and an
						// overlap of Start 12, Length 2 become Start 2, Length 2 inside the node.
						r.Offset(-info.Position);
						node.RemovePrefixCaretPositions(r);
						nodesChanged = true;
					}

					r = Range.Intersect(range, info.PostfixRange);
					if (!r.IsEmpty)
					{
						r.Offset(-info.Position);
						node.RemovePostfixCaretPositions(r);
						nodesChanged = true;
					}

					NodeText textNode = node as NodeText;
					if (null != textNode)
						textNodes.Add(textNode);
				}
			}

			// Normalization runs after the loop, once every node in the table has been handled.
			foreach (NodeText textNode in textNodes)
				NormalizeTextNodeForConsecutiveSpaces(textNode);

			return nodesChanged;
		}

		/// <summary>
		/// Uses the minimal node table, so descendants of a fully covered node are not processed a
		/// second time. Afterwards DirtyElem clears the cache, raises ValueChanged only if nodes
		/// changed, and caret and pivot both collapse to range.Start.
		/// </summary>
		internal bool Delete(Range range)
		{
			if (this.ReadOnly)
				return false;

			Dictionary<NodeBase, Range> table = this.CaretInfoCache.GetNodes(range, true);
			if (null == table)
				return false;

			bool nodesChanged = DeleteHelper(range, table, this.CaretInfoCache);
			this.DirtyElem(true, nodesChanged);
			this.SetCaretAndPivot(range.Start);

			return nodesChanged;
		}

		/// <summary>
		/// DirtyElem(true, false) clears the caret cache and marks the elements for layout, but
		/// raises no ValueChanged for this restructuring.
		/// </summary>
		internal bool MinimizeParseTree()
		{
			if (this.ReadOnly)
				return false;

			bool changed = FormattedTextUtils.ParseTreeMinimizer.MinimizeParseTree(this.RootNode);
			if (changed)
				this.DirtyElem(true, false);

			return changed;
		}

		/// <summary>
		/// Block of the node that would receive content at the position; null when no insert node
		/// exists.
		/// </summary>
		private NodeBlock GetCurrentBlockNode(int caretPosition)
		{
			NodeBase node = this.GetInsertNode(caretPosition);
			if (null == node)
				return null;

			return node.BlockNode;
		}

		private NodeBase GetInsertNode(int caretPosition)
		{
			return this.GetInsertNode(caretPosition, true);
		}

		private NodeBase GetInsertNode(int caretPosition, bool shouldWalkUpToAnchor)
		{
			int relativePos;
			return this.GetInsertNode(caretPosition, shouldWalkUpToAnchor, out relativePos);
		}

		private NodeBase GetInsertNode(int caretPosition, out int relativePos)
		{
			return this.GetInsertNode(caretPosition, true, out relativePos);
		}

		/// <summary>
		/// Resolves a caret position to the node that new content should join and the offset inside
		/// it. The node holding the position just before the caret is preferred, so typing right
		/// after a word extends that word's node. An empty block takes content at its end, and a
		/// position past the end uses the last leaf. With shouldWalkUpToAnchor, an offset at the
		/// start or end of an anchor's last leaf is moved up to the anchor, so typing at the end of
		/// a link extends the link.
		/// </summary>
		private NodeBase GetInsertNode(int caretPosition, bool shouldWalkUpToAnchor, out int relativePos)
		{
			int relPos = caretPosition;
			NodeBase node = this.CaretInfoCache.GetNodeWithCaretPosition(ref relPos);

			//  Past the end - use the last node
			//
			if (null == node)
			{
				// Position lies past the end of the tree: use the deepest last node and treat the
				// caret as sitting at its end.
				node = this.CaretInfoCache.GetLastNode();
				Range lastRange = this.CaretInfoCache.GetCaretRange(node);
				caretPosition = lastRange.End;
				relPos = lastRange.Length;
			}

			// A block with no children, or with at most one caret position, has nothing to attach
			// to, so content goes into the block at its end.
			bool isEmptyBlock = node is NodeBlock &&
				(!node.HasChildNodes || this.CaretInfoCache.GetCaretPositionCount(node) <= 1);

			if (isEmptyBlock)
			{
				relPos = this.CaretInfoCache.GetCaretRange(node).Length;
			}
			else if (null != node)
			{
				//  Insert after the previous caret position unless we are at the start of a block
				//
				bool usePrevPosition = caretPosition > 0;
				// At offset 0 of a block's first leaf there is no earlier position inside the same
				// block, so the position itself is used instead of one in the block before.
				if (0 == relPos && null != node.BlockNode && node == node.BlockNode.GetMinimum())
					usePrevPosition = false;

				// Example: caret 5, whose previous position 4 is offset 2 inside a text node,
				// gives that text node with offset 3, just after the character at position 4. The
				// offset is capped at the node's own prefix plus postfix count.
				relPos = usePrevPosition ? caretPosition - 1 : caretPosition;
				node = this.CaretInfoCache.GetNodeWithCaretPosition(ref relPos);

				int count = node.PrefixCaretPositionCount + node.PostfixCaretPositionCount;
				relPos = Math.Min(count, usePrevPosition ? 1 + relPos : relPos);
			}

			//  If at the end of the last node of an anchor, insert into the anchor itself
			//
			if (shouldWalkUpToAnchor && null != node)
			{
				// Only an offset at the very start or end of the node qualifies; at the end the
				// offset becomes the anchor's full count, and 0 stays 0.
				if (relPos >= this.CaretInfoCache.GetCaretPositionCount(node) || 0 == relPos)
				{
					NodeAnchor anchor = (NodeAnchor)node.GetAncestor(typeof(NodeAnchor));
					if (null != anchor && node == anchor.GetMaximum())
					{
						node = anchor;
						if (0 != relPos)
							relPos = this.CaretInfoCache.GetCaretPositionCount(anchor);
					}
				}
			}

			relativePos = relPos;
			return node;
		}

		/// <summary>
		/// nodesList is the head of a sibling chain. With an insertAfterNode the whole chain is
		/// inserted after that node. Otherwise the head becomes the parent's leading child, and the
		/// rest of the chain, captured beforehand, is attached again after the head.
		/// </summary>
		private static void InsertNodeHelperHelper(NodeBase parentNode, NodeBase insertAfterNode, NodeBase nodesList)
		{
			if (null != insertAfterNode)
			{
				insertAfterNode.InsertSiblingNodes(nodesList);
				return;
			}

			NodeBase next = nodesList.NextSiblingNode;
			parentNode.InsertChildNode(null, nodesList);
			if (null != next)
				nodesList.InsertSiblingNodes(next);
		}

		/// <summary>
		/// With an ordinary style the chain is wrapped in one NodeSpan holding a clone of the
		/// style. When the style carries an IME text style, each trivial descendant gets its own
		/// clone and no wrapper is added. Returns the caret position just after the inserted
		/// content, read from the cache that DirtyElem has just cleared and that is rebuilt on this
		/// read.
		/// </summary>
		private int InsertNodeHelper(NodeBase parentNode, NodeBase insertAfterNode, NodeBase nodesList, StyleInfo style)
		{
			if (null != style)
			{
				if (IMETextStyle.None == style.IMETextStyle)
				{
					NodeSpan span = new NodeSpan();
					span.Style = style.Clone();
					InsertNodeHelperHelper(span, null, nodesList);
					nodesList = span;
				}
				else
				{
					foreach (NodeBase node in nodesList.TrivialDescendantNodes)
						node.Style = style.Clone();
				}
			}

			InsertNodeHelperHelper(parentNode, insertAfterNode, nodesList);
			this.DirtyElem(true);

			return this.CaretInfoCache.GetCaretRange(nodesList).End;
		}

		/// <summary>
		/// If FormattedTextUtils.CreateNodesForTextList returns a list, that list is linked into a
		/// sibling chain; when it returns null the whole text becomes a single NodeText.
		/// </summary>
		private static NodeBase CreateNodesForText(string text)
		{
			List<NodeBase> list = FormattedTextUtils.CreateNodesForTextList(text, true);
			if (null != list)
				return CreateLinkedNodeList(list);

			return new NodeText(text);
		}

		/// <summary>
		/// Links the nodes as consecutive siblings in list order and returns the head, or null for
		/// an empty list.
		/// </summary>
		private static NodeBase CreateLinkedNodeList(List<NodeBase> list)
		{
			NodeBase first = null;
			NodeBase last = null;

			foreach (NodeBase node in list)
			{
				if (null == first)
				{
					first = node;
					last = node;
				}
				else
				{
					last.InsertSiblingNode(node);
					last = node;
				}
			}

			return first;
		}

		/// <summary>
		/// -1 for null or empty text; callers read a negative result as nothing inserted.
		/// </summary>
		private int InsertTextHelper(NodeBase parentNode, NodeBase insertAfterNode, string text, StyleInfo style)
		{
			if (null == text || 0 == text.Length)
				return -1;

			NodeBase nodes = CreateNodesForText(text);
			return this.InsertNodeHelper(parentNode, insertAfterNode, nodes, style);
		}

		internal void InsertText(string text, StyleInfo style, bool advanceCaret)
		{
			this.InsertText(this.CaretPosition, text, style, advanceCaret);
		}

		/// <summary>
		/// Runs as one atomic operation, so the caret move and ValueChanged are delivered together
		/// when it ends. A negative result from the private overload means nothing was inserted,
		/// and then neither the caret nor any event changes.
		/// </summary>
		internal void InsertText(int caretPos, string text, StyleInfo style, bool advanceCaret)
		{
			this.BeginAtomicOperation();
			try
			{
				int newCaretPos = this.InsertText(caretPos, text, style);
				if (newCaretPos >= 0)
				{
					if (advanceCaret)
						this.SetCaretAndPivot(newCaretPos);

					this.RaiseValueChangedEvent();
				}
			}
			finally
			{
				this.EndAtomicOperation();
			}
		}

		/// <summary>
		/// Text that starts or ends with a space or holds runs of spaces is rebuilt through
		/// CreateNodesForTextList, and the original node is replaced by the resulting chain. The
		/// last new node is returned so callers can go on after it. Any other text, or text for
		/// which no list is produced, comes back unchanged.
		/// </summary>
		internal static NodeBase NormalizeTextNodeForConsecutiveSpaces(NodeText textNode)
		{
			if (Parser.EndsWithSpace(textNode.Text) ||
				Parser.BeginsWithSpace(textNode.Text) ||
				Parser.ContainsMultipleConsecutiveSpaces(textNode.Text))
			{
				List<NodeBase> list = FormattedTextUtils.CreateNodesForTextList(textNode.Text, true);
				if (null != list)
				{
					NodeBase nodes = CreateLinkedNodeList(list);
					textNode.InsertSiblingNodes(nodes);
					textNode.Remove();
					return list[list.Count - 1];
				}
			}

			return textNode;
		}

		/// <summary>
		/// Returns the caret position after the inserted text, or -1 when read-only, when the text
		/// is empty or when no insert node exists. A plain NodeText with no explicit style takes
		/// the characters directly: inserting "xy" at position 8 returns 10.
		/// </summary>
		private int InsertText(int caretPosition, string text, StyleInfo style)
		{
			int newCaretPos = -1;
			if (null == text || 0 == text.Length || this.ReadOnly)
				return newCaretPos;

			int relPos;
			NodeBase node = this.GetInsertNode(caretPosition, out relPos);
			if (null == node)
				return newCaretPos;

			if (typeof(NodeText) == node.GetType() && null == style)
			{
				//  Plain text node - insert directly into it
				//
				NodeText textNode = (NodeText)node;
				textNode.Insert(relPos, text);
				newCaretPos = caretPosition + text.Length;

				NormalizeTextNodeForConsecutiveSpaces(textNode);
				if (null != textNode.Parent)
					FormattedTextUtils.ParseTreeMinimizer.MinimizeParseTree(textNode.Parent);

				this.DirtyElem(true);
			}
			else
			{
				// Splitting at the offset makes the left half end exactly at the caret, so
				// inserting after it puts the new nodes between the two halves.
				if (node is NodeText && relPos > 0)
					((NodeText)node).Split(relPos);

				// An empty block takes the text as its own child. Otherwise the text goes into the
				// node's parent, after the node when the offset is not 0, or after the previous
				// sibling at offset 0; a null previous sibling makes the text the parent's first
				// child.
				if (node is NodeBlock && (!node.HasChildNodes || this.CaretInfoCache.GetCaretPositionCount(node) <= 1))
					newCaretPos = this.InsertTextHelper(node, null, text, style);
				else
					newCaretPos = this.InsertTextHelper(node.Parent, 0 != relPos ? node : node.PrevSiblingNode, text, style);
			}

			return newCaretPos;
		}

		internal bool InsertValue(NodeBase valueToInsert, bool advanceCaret)
		{
			return this.InsertValue(this.CaretPosition, valueToInsert, advanceCaret);
		}

		/// <summary>
		/// Returns false only for read-only content; any other call returns true and raises
		/// ValueChanged, whatever InsertValueHelper produced. The caret moves only when
		/// advanceCaret is set and a position was returned.
		/// </summary>
		internal bool InsertValue(int caretPosition, NodeBase valueToInsert, bool advanceCaret)
		{
			if (this.ReadOnly)
				return false;

			this.BeginAtomicOperation();
			try
			{
				int newCaretPos = this.InsertValueHelper(caretPosition, valueToInsert, true);
				this.RaiseValueChangedEvent();

				if (advanceCaret && newCaretPos >= 0)
					this.SetCaretAndPivot(newCaretPos);
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return true;
		}

		/// <summary>
		/// Text nodes are first split at the offset. With retainParentNode the value joins the
		/// insert node's parent: before the node at offset 0, after it otherwise, or as its child
		/// when the node has no parent. Without it, ancestors are split up to the enclosing block
		/// and the value goes directly under the block. Returns the position after the value's last
		/// leaf, or -1 when nothing was given or found.
		/// </summary>
		private int InsertValueHelper(int caretPosition, NodeBase valueToInsert, bool retainParentNode)
		{
			int newCaretPos = -1;
			if (null == valueToInsert)
				return newCaretPos;

			int relPos;
			NodeBase node = this.GetInsertNode(caretPosition, out relPos);
			if (null == node)
				return newCaretPos;

			if (node is NodeText)
				((NodeText)node).Split(relPos);

			if (retainParentNode)
			{
				if (relPos <= 0)
				{
					if (null != node.Parent)
						node.Parent.InsertChildNode(node.PrevSiblingNode, valueToInsert);
				}
				else if (null != node.Parent)
					node.InsertSiblingNode(valueToInsert);
				else
					node.AddChildNode(valueToInsert);
			}
			else
			{
				NodeBase insertAfterNode = SplitUptoAncestorBlockNode(node);
				if (null != insertAfterNode)
					insertAfterNode.InsertSiblingNode(valueToInsert);
			}

			this.DirtyElem(true);

			return this.CaretInfoCache.GetCaretRange(valueToInsert.GetMaximum()).End;
		}

		/// <summary>
		/// Inserts after a known node instead of a caret position. With inheritNodes false the
		/// ancestors are split up to the block first, so the value is not nested inside the
		/// formatting that surrounds insertAfterNode. Returns -1 when either argument is null.
		/// </summary>
		private int InsertValueHelper(NodeBase insertAfterNode, NodeBase valueToInsert, bool inheritNodes)
		{
			int newCaretPos = -1;
			if (null != valueToInsert && null != insertAfterNode)
			{
				if (!inheritNodes)
					insertAfterNode = SplitUptoAncestorBlockNode(insertAfterNode);

				if (null != insertAfterNode)
					insertAfterNode.InsertSiblingNode(valueToInsert);

				this.DirtyElem(true);
				newCaretPos = this.CaretInfoCache.GetCaretRange(valueToInsert.GetMaximum()).End;
			}

			return newCaretPos;
		}

		/// <summary>
		/// Returns the right half when a text node was split at the offset; null for non-text nodes
		/// or when NodeText.Split reports no split.
		/// </summary>
		private static NodeBase SplitNode(NodeBase node, int relativeCaretPos)
		{
			NodeText textNode = node as NodeText;
			if (null != textNode && textNode.Split(relativeCaretPos))
				return textNode.NextSiblingNode;

			return null;
		}

		/// <summary>
		/// The text is split first so that a right half exists; when no ancestor between the node
		/// and subTree needed splitting, that right half is what comes back as rightSubtree.
		/// </summary>
		private static void SplitSubTree(NodeBase subTree, NodeBase descendantStartNode, int descendantStartNodeRelativeCaretPos,
			out NodeBase leftSubtree, out NodeBase rightSubtree, bool checkIfNodeIsFirstChild)
		{
			NodeBase splitNode = SplitNode(descendantStartNode, descendantStartNodeRelativeCaretPos);
			SplitSubTree(subTree, descendantStartNode, out leftSubtree, out rightSubtree, checkIfNodeIsFirstChild);

			if (null == rightSubtree)
				rightSubtree = splitNode;
		}

		/// <summary>
		/// Walks from descendantStartNode up to the child of subTree, splitting each parent at the
		/// current node so what follows moves into a new sibling; rightSubtree ends as the split
		/// made just below subTree. leftSubtree is the child of subTree that holds the start node,
		/// or subTree itself when the two are the same. checkIfNodeIsFirstChild skips a parent's
		/// split when that parent's first child is the start node.
		/// </summary>
		private static void SplitSubTree(NodeBase subTree, NodeBase descendantStartNode,
			out NodeBase leftSubtree, out NodeBase rightSubtree, bool checkIfNodeIsFirstChild)
		{
			rightSubtree = null;

			NodeBase node = descendantStartNode;
			if (node != subTree)
			{
				for (; null != node.Parent && node.Parent != subTree; node = node.Parent)
				{
					if (!checkIfNodeIsFirstChild || node.Parent.FirstChildNode != descendantStartNode)
						rightSubtree = node.Parent.Split(node);
				}
			}

			leftSubtree = node;
		}

		/// <summary>
		/// Returns the direct child of the block that now ends at node, so a sibling inserted after
		/// it sits directly under the block; null when node has no block.
		/// </summary>
		private static NodeBase SplitUptoAncestorBlockNode(NodeBase node)
		{
			NodeBlock block = node.BlockNode;
			if (null != block)
			{
				NodeBase leftSubtree, rightSubtree;
				SplitSubTree(block, node, out leftSubtree, out rightSubtree, false);
				return leftSubtree;
			}

			return null;
		}

		/// <summary>
		/// Rebuilds around the detached subtree rr shallow copies of the ancestors it had in the
		/// source tree, innermost first. None returns rr bare and All copies every ancestor. The
		/// other two modes copy non-block ancestors and turn a styled block into a NodeSpan
		/// carrying the block's style; UptoBlockNodeWithFormatting stops after the first block.
		/// Example: text in a bold span inside a styled block becomes the text under a copied bold
		/// span under a span with the block's style.
		/// </summary>
		private static NodeBase CloneAncestors(NodeBase rrParentNode, NodeBase rr, IncludeAncestorNodes includeAncestorNodes)
		{
			if (null != rr && IncludeAncestorNodes.None != includeAncestorNodes)
			{
				for (NodeBase ancestor = rrParentNode; null != ancestor; ancestor = ancestor.Parent)
				{
					bool isBlock = ancestor is NodeBlock;

					if (!isBlock || IncludeAncestorNodes.All == includeAncestorNodes)
					{
						NodeBase clone = ancestor.CloneSelf();
						clone.InitParent(null);
						clone.AddChildNode(rr);
						rr = clone;
					}
					else if (ancestor.HasStyle)
					{
						NodeSpan span = new NodeSpan(ancestor.Style.Clone());
						span.AddChildNode(rr);
						rr = span;
					}

					if (isBlock && IncludeAncestorNodes.UptoBlockNodeWithFormatting == includeAncestorNodes)
						break;
				}
			}

			return rr;
		}

		/// <summary>
		/// Builds one subtree covering range; the start node comes from range.Start and the end
		/// node from the last included position, End - 1. dontAllowSplittingBlockNodes fails when
		/// both ends have a block below their common ancestor, and dontActuallyMakeSubTree returns
		/// right after that test. With replaceOriginalContentsWithSubtree the live tree is split
		/// and the range wrapped in a new span in place; otherwise the common ancestor's subtree is
		/// cloned and trimmed, and the document is left as it is.
		/// </summary>
		private static bool MakeSubtreeHelper(NodeCaretInfoCache treeCaretInfoCache, Range range, out NodeBase resultingSubtree,
			bool dontAllowSplittingBlockNodes, bool dontActuallyMakeSubTree, bool replaceOriginalContentsWithSubtree,
			IncludeAncestorNodes includeAncestorNodes)
		{
			resultingSubtree = null;

			int startRelPos = range.Start;
			NodeBase startNode = treeCaretInfoCache.GetNodeWithCaretPosition(ref startRelPos);
			int endRelPos = range.End - 1;
			NodeBase endNode = treeCaretInfoCache.GetNodeWithCaretPosition(ref endRelPos);

			if (null == startNode || null == endNode)
				return false;

			NodeBase commonAncestor = NodeBase.GetCommonAncestor(startNode, endNode);

			// Both ends being inside blocks below the common ancestor means the range crosses
			// block boundaries.
			if (dontAllowSplittingBlockNodes &&
				null != startNode.GetAncestorBlockNode(commonAncestor) &&
				null != endNode.GetAncestorBlockNode(commonAncestor))
				return false;

			if (dontActuallyMakeSubTree)
				return true;

			NodeBase commonAncestorParent = commonAncestor.Parent;

			//  Work on a copy if the original contents must stay as they are
			//
			if (!replaceOriginalContentsWithSubtree)
			{
				// Seeding the map with the two end nodes lets their clones be looked up once
				// CloneSubtree has run, so the split happens on the copy.
				Dictionary<NodeBase, NodeBase> cloneMap = new Dictionary<NodeBase, NodeBase>();
				cloneMap[startNode] = startNode;
				cloneMap[endNode] = endNode;

				commonAncestor = commonAncestor.CloneSubtree(cloneMap);
				commonAncestor.InitParent(null);

				startNode = cloneMap[startNode];
				endNode = cloneMap[endNode];
			}

			NodeBase firstNode, lastNode, other;
			// The end is split first: if both ends lie in the same text node, splitting at the
			// start first would shift the text that endRelPos counts into. 1 + endRelPos cuts just
			// after the last included position.
			SplitSubTree(commonAncestor, endNode, 1 + endRelPos, out lastNode, out other, false);
			SplitSubTree(commonAncestor, startNode, startRelPos, out other, out firstNode, 0 == startRelPos);

			// A start at offset 0 produces no right part, and the left part then already begins at
			// the start node.
			if (null == firstNode)
				firstNode = other;

			if (startNode == endNode)
			{
				resultingSubtree = firstNode;
			}
			else
			{
				startNode = firstNode;
				endNode = lastNode;

				if (null != startNode && null != endNode)
				{
					// Both boundary pieces are direct children: in place, they and everything
					// between them are wrapped in a new span; on the copy, the children outside
					// them are dropped.
					if (startNode.Parent == commonAncestor && endNode.Parent == commonAncestor)
					{
						if (replaceOriginalContentsWithSubtree)
						{
							NodeSpan span = new NodeSpan();
							commonAncestor.InsertParentLevelToNodesInRange(span, startNode, endNode);
							commonAncestor = span;
						}
						else
							commonAncestor.RemoveChildNodesNotInRange(startNode, endNode);
					}
					else if (startNode != endNode || startNode != commonAncestor)
					{
						// The start piece is the common ancestor itself, so its first child stands
						// in as the left boundary; any other shape is rejected.
						if (startNode == commonAncestor && endNode.Parent == commonAncestor)
						{
							if (replaceOriginalContentsWithSubtree)
							{
								NodeSpan span = new NodeSpan();
								commonAncestor.InsertParentLevelToNodesInRange(span, commonAncestor.FirstChildNode, endNode);
								commonAncestor = span;
							}
							else
								commonAncestor.RemoveChildNodesNotInRange(commonAncestor.FirstChildNode, endNode);
						}
						else
							return false;
					}

					// A block at the top of the result would bring the block itself along. A span
					// is inserted as its only child level and that span is returned instead,
					// unless All ancestors were asked for.
					if (null != commonAncestor && IncludeAncestorNodes.All != includeAncestorNodes && commonAncestor is NodeBlock)
					{
						NodeSpan childSpan = new NodeSpan();
						commonAncestor.InsertChildLevel(childSpan);
						commonAncestor = childSpan;
					}

					resultingSubtree = commonAncestor;
				}
			}

			// Ancestors are rebuilt from the parent captured before any cloning, so a copied
			// subtree still gets the formatting of the live tree above it.
			if (null != resultingSubtree)
				resultingSubtree = CloneAncestors(commonAncestorParent, resultingSubtree, includeAncestorNodes);

			return null != resultingSubtree;
		}

		/// <summary>
		/// Clones the range with formatting up to the enclosing block, minimizes the clone, and
		/// places it on the clipboard in three formats. Returns false when no subtree could be
		/// built.
		/// </summary>
		internal bool Copy(Range range)
		{
			NodeBase value = this.GetClonedValue(range, IncludeAncestorNodes.UptoBlockNodeWithFormatting);
			if (null != value)
			{
				FormattedTextUtils.ParseTreeMinimizer.MinimizeParseTree(value);
				IDataObject data = GetClipboardDataObject(value);
				Utilities.CopyToClipboard(data, true);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Always works on a copy (replaceOriginalContentsWithSubtree false), so the edited tree is
		/// never changed; null when the range gives no subtree.
		/// </summary>
		private NodeBase GetClonedValue(Range range, IncludeAncestorNodes includeAncestorNodes)
		{
			NodeBase subtree;
			if (MakeSubtreeHelper(this.CaretInfoCache, range, out subtree, false, false, false, includeAncestorNodes))
				return subtree;

			return null;
		}

		internal void ReplaceSelectionWith(string text)
		{
			this.ReplaceWith(this.CurrentSelection, text);
		}

		/// <summary>
		/// The style of the first replaced position is read before deletion and reused for the new
		/// text, so replacing bold text types bold text. The whole replacement is one undo step:
		/// the snapshot taken when the operation begins is stored when it ends.
		/// </summary>
		internal void ReplaceWith(Range caretRange, string text)
		{
			if (this.ReadOnly)
				return;

			this.BeginAtomicOperation(true);
			try
			{
				StyleInfo style = this.GetCommonStyleInfo(new Range(caretRange.Start, 1));
				this.Delete(caretRange);
				this.InsertText(caretRange.Start, text, style, true);
			}
			finally
			{
				this.EndAtomicOperation(true);
			}
		}

		/// <summary>
		/// Builds a Windows CF_HTML clipboard payload in UTF-8: a header of byte offsets, then an
		/// HTML document whose body holds the formatted text between fragment markers. Each
		/// occurrence of edsp in the text is rewritten as nbsp first. The header is written with
		/// zero offsets at first; each offset is padded to ten digits, so the final header has the
		/// same byte length and offsets counted with the placeholder in place stay correct after
		/// the swap.
		/// </summary>
		internal static object GetHtmlText(string formattedText)
		{
			formattedText = formattedText.Replace("edsp", "nbsp");

			Encoding encoding = Encoding.UTF8;
			StringBuilder sb = new StringBuilder();

			string headerFormat = "Version:1.0\r\nStartHTML:{0:0000000000}\r\nEndHTML:{1:0000000000}\r\nStartFragment:{2:0000000000}\r\nEndFragment:{3:0000000000}\r\n";
			string placeholderHeader = string.Format(headerFormat, 0, 0, 0, 0);
			sb.Append(placeholderHeader);

			// StartHTML is the byte length of the header alone, which is where the html tag
			// begins.
			int startHtml = encoding.GetByteCount(sb.ToString());
			sb.AppendFormat("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset={0}\" ></head>\r\n", encoding.WebName);
			sb.Append("<body>\r\n");

			// StartFragment is taken before the start marker comment is written and EndFragment
			// after the end marker, so the fragment range includes both markers.
			int startFragment = encoding.GetByteCount(sb.ToString());
			sb.Append("<!--StartFragment-->\r\n");
			sb.Append(formattedText);
			sb.Append("\r\n<!--EndFragment-->");

			int endFragment = encoding.GetByteCount(sb.ToString());
			sb.Append("\r\n</body></html>");

			int endHtml = encoding.GetByteCount(sb.ToString());

			// Only the first placeholder-length characters are searched, so a header-like string
			// inside the formatted text is never replaced.
			string header = string.Format(headerFormat, startHtml, endHtml, startFragment, endFragment);
			sb.Replace(placeholderHeader, header, 0, placeholderHeader.Length);

			return new MemoryStream(encoding.GetBytes(sb.ToString()));
		}

		/// <summary>
		/// Offers the same subtree three ways: raw text as the plain string format, the formatted
		/// text wrapped in ClipboardData for this editor, and the CF_HTML stream for other
		/// programs.
		/// </summary>
		private static IDataObject GetClipboardDataObject(NodeBase subtree)
		{
			DataObject data = new DataObject();

			string rawText = subtree.GetText(true);
			string formattedText = subtree.GetText(false);

			data.SetData(rawText);
			data.SetData(typeof(ClipboardData), new ClipboardData(formattedText));
			data.SetData(DataFormats.Html, GetHtmlText(formattedText));

			return data;
		}

		internal bool HasSelection
		{
			get { return this.PivotPosition != this.CaretPosition; }
		}

		/// <summary>
		/// True only when the selection equals 0..MaxCaretPosition exactly; with MaxCaretPosition
		/// 20 that is Start 0, Length 20.
		/// </summary>
		internal bool AreEntireContentsSelected
		{
			get
			{
				if (this.HasSelection)
				{
					Range all = new Range(0, this.MaxCaretPosition);
					if (this.Selection.Equals(all))
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// A tree with one caret position or none counts as empty.
		/// </summary>
		internal bool IsEmpty
		{
			get { return this.MaxCaretPosition <= 0; }
		}

		/// <summary>
		/// Gives the same range as CurrentSelection, computed through SelectionStart and
		/// SelectionLength.
		/// </summary>
		internal Range Selection
		{
			get
			{
				if (this.HasSelection)
					return new Range(this.SelectionStart, this.SelectionLength);

				return Range.Empty;
			}
		}

		/// <summary>
		/// Returns the clipboard contents as one node ready to insert, or null. The internal format
		/// is tried before plain text. A parsed root with several children is replaced by a
		/// NodeSpan holding them, and plain text that yields several nodes is gathered under a span
		/// too. CanPerformAction calls this only to test whether pasting is possible.
		/// </summary>
		private static NodeBase GetClipboardData()
		{
			IDataObject data = Clipboard.GetDataObject();

			//  Internal format first
			//
			if (data.GetDataPresent(typeof(ClipboardData)))
			{
				ClipboardData clipData = data.GetData(typeof(ClipboardData)) as ClipboardData;
				if (null != clipData && null != clipData.FormattedText)
				{
					NodeRoot root = Parser.Parse(clipData.FormattedText);
					if (null != root && null != root.FirstChildNode)
					{
						// A single child can be inserted as it is; several are moved under one
						// span so the caller receives a single node.
						if (root.HasSingleChild)
							return root.FirstChildNode;

						NodeSpan rootSpan = new NodeSpan();
						root.ReplaceSelfWith(rootSpan);
						return rootSpan;
					}
				}
			}

			//  Plain text
			//
			if (data.GetDataPresent(typeof(string)))
			{
				string text = data.GetData(typeof(string)) as string;
				if (null != text && text.Length > 0)
				{
					NodeBase nodes = CreateNodesForText(text);
					if (null == nodes.NextSiblingNode)
						return nodes;

					NodeSpan textSpan = new NodeSpan();
					InsertNodeHelperHelper(textSpan, null, nodes);
					return textSpan;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns false when read-only or when the clipboard holds nothing usable. Deleting the
		/// selection and inserting the value run as one atomic operation with one undo snapshot,
		/// taken at the start and stored at the end.
		/// </summary>
		internal bool Paste(int caretPosition, bool deleteSelectedContents)
		{
			if (this.ReadOnly)
				return false;

			NodeBase value = GetClipboardData();
			if (null == value)
				return false;

			this.BeginAtomicOperation(true);
			try
			{
				if (deleteSelectedContents && this.HasSelection)
				{
					// Example: selection 3..7 (length 4). A caret at 5 pastes at 3; a caret at 10
					// pastes at 6, which is where position 10 ends up after the deletion.
					Range selection = this.Selection;
					if (selection.Contains(caretPosition))
						caretPosition = selection.Start;
					else if (caretPosition >= selection.End)
						caretPosition = caretPosition - selection.Length;

					this.Delete();
				}

				this.InsertValue(caretPosition, value, true);
			}
			finally
			{
				this.EndAtomicOperation(true);
			}

			return true;
		}

		private static void Swap(ref int x, ref int y)
		{
			int temp = x;
			x = y;
			y = temp;
		}

		#endregion	//	Editing

		#region PositionCaret

		//  Helper method to dirty caret position and/or selection
		//
		internal void DirtyCaretPosition(bool dirtyCaretPos,
					bool dirtySelection,
					bool verify)
		{
			if (dirtyCaretPos)
				needsToRepositionCaret = true;

			if (dirtySelection)
				needsToRecalcSelectionRects = true;

			// Passing verify false lets a caller mark several changes and have the caret
			// positioned once later.
			if (verify)
				VerifyCaretAndSelection();
		}

		internal void VerifyCaretAndSelection()
		{
			//  Don't touch caret if in undoable operation. When ending the undoable operation
			//  we will verify the caret.
			if (AtomicOperationInProgress)
				return;

			// The caret is positioned only when the child elements are laid out; otherwise the
			// flags stay set and OnAfterPositionChildElements positions it after the next layout.
			// ReDisplay runs in both cases.
			if (needsToRepositionCaret || needsToRecalcSelectionRects)
			{
				//  Reposition the caret. This will also update the selection
				//
				if (!this.EmbeddableElem.ChildElementsDirty)
					PositionCaret();

				this.CaretElement.ReDisplay();
			}
		}

		//  If the caret still needs to be repositioned, the scroll is deferred until
		//  the caret has been positioned.
		//
		internal void ScrollCaretIntoView()
		{
			if (needsToRepositionCaret)
			{
				needsToScrollCaretIntoView = true;
				return;
			}

			if (null != caretElement)
			{
				needsToScrollCaretIntoView = false;
				ScrollRectIntoView(caretElement.Rect);
			}
		}

		/// <summary>
		/// Does nothing when there is no scrollable area.
		/// </summary>
		private void ScrollRectIntoView(Rectangle rect)
		{
			//  make sure the rect is visible on the screen
			//
			ScrollableAreaUIElement scrollableElem = ScrollAreaElem;
			if (null != scrollableElem)
				scrollableElem.ScrollClientRectIntoView(rect);
		}

		//  Positions the caret accordingly to caret position.
		//
		private void PositionCaret()
		{
			PositionCaret(false);
		}

		//  Positions the caret accordingly to caret position.
		//
		private void PositionCaret(bool fromAfterPositionChildElements)
		{
			bool disposeCache;
			// Uses the shared cache while BeginCaching is active and disposes only a cache created
			// for this call; the same pattern is followed wherever CreatePositionElementsCache is
			// called.
			PositionElementsCache cache = CreatePositionElementsCache(out disposeCache);
			try
			{
				PositionCaret(cache, fromAfterPositionChildElements);
			}
			finally
			{
				if (disposeCache)
					cache.Dispose();
			}
		}

		//  Positions the caret accordingly to caret position. Prevents recursion.
		//
		private void PositionCaret(PositionElementsCache cache, bool fromAfterPositionChildElements)
		{
			// Re-entry happens when CalcCaretRectHelper moves the caret: ending that atomic caret
			// move verifies the caret again and would call PositionCaret from inside itself.
			if (inPositionCaret)
				return;

			inPositionCaret = true;
			try
			{
				this.PositionCaretHelper(cache, fromAfterPositionChildElements);
			}
			finally
			{
				inPositionCaret = false;
			}
		}

		//  Performs the actual PositionCaret calculations. When called after positioning the child
		//  elements no invalidation is done.
		//
		private void PositionCaretHelper(PositionElementsCache cache, bool fromAfterPositionChildElements)
		{
			Rectangle r = CalcCaretRectHelper(cache, this.CaretPosition, true, false);

			//  Reposition the caret
			//
			if (this.CaretElement.Rect != r)
			{
				// The old area is invalidated before the move and the new one after it, so both
				// the old and the new caret spots are repainted.
				if (!fromAfterPositionChildElements)
					this.CaretElement.Invalidate();

				this.CaretElement.Rect = r;

				if (!fromAfterPositionChildElements)
					this.CaretElement.Invalidate();
			}

			//  Update the selection
			//
			Range rr = this.CurrentSelection;
			// A changed selection repaints the whole element, so both the old and the new
			// highlight areas are redrawn.
			if (!fromAfterPositionChildElements && !lastSelection.Equals(rr))
				Invalidate();

			lastSelection = rr;

			// Both flags are cleared only after the rect and selection are stored, so a scroll
			// that was waiting on positioning can now run.
			needsToRecalcSelectionRects = false;
			needsToRepositionCaret = false;

			//  If we need to scroll the caret (most likely the selection end) into view
			//
			if (this.needsToScrollCaretIntoView)
				ScrollCaretIntoView();

			//  Save caret appearance
			//
			FormattedLinkEditor editor = this.Editor;
			if (null != editor && null != editor.CaretManagerInstance)
				editor.CaretManagerInstance.CaretRect = r;				
		}

		//  Calculates the caret rect for the caret position.
		//
		private Rectangle CalcCaretRectHelper(PositionElementsCache cache, int caretPosition,
			bool initializeEditInfo, bool skipFindingVisibleCaretPos)
		{
			// Returns the caret rect in FormattedTextElem coordinates, taken first from an element
			// of the insert node and then from the node holding the position. If neither gives a
			// rect, position 0 gets a default caret inside its block, any other position is moved
			// to a visible one and retried once, and the last fallback sits two pixels to the
			// right of the last section element seen. initializeEditInfo resets each section
			// element's edit info from cache before the search.
			Rectangle rect = Rectangle.Empty;
			SectionUIElement lastSectionElem = null;

			VerifyElems();

			//  Reset all cached info.
			//
			if (initializeEditInfo)
				foreach (UIElement elem in GetTrivialDescendants(this.FormattedTextElem))
				{
					SectionUIElement sectionElem = elem as SectionUIElement;
					if (null != sectionElem)
						sectionElem.InitializeEditInfo(cache);
				}	

			// Null when the position lies outside the tree, leaving only the fallbacks below.
			NodeBase node = this.CaretInfoCache.GetNodeWithCaretPositionNoRefParam(caretPosition);
			if (null != node)
			{
				NodeBase insertNode = this.GetInsertNode(caretPosition, false);

				//	First try the insert node
				//
				if (insertNode != null)
				{
					CalcCaretRectHelperHelper(insertNode, cache, caretPosition, ref rect, ref lastSectionElem);
				}

				//	Then the node containing the caret position
				//
				if (node != insertNode)
				{
					CalcCaretRectHelperHelper(node, cache, caretPosition, ref rect, ref lastSectionElem);
				}
			}

			//  Didn't find the rect (may be b/c we have no text).
			//
			if (rect.IsEmpty)
			{
				//  Set default parameters
				//
				if (caretPosition == 0)
				{
					// Default caret for position 0: the block element's inside area, less the
					// block's padding, aligned by the block's resolved text alignment; without a
					// block element the whole FormattedTextElem and the root are used.
					NodeBase block = GetInsertNode(caretPosition);
					if (null != block)
						block = block.BlockNode;

					SectionUIElement elem = (null == block) ? null : (SectionUIElement)this.FormattedTextElem.GetDescendant(typeof(SectionUIElement), block);
					if (null == elem)
					{
						elem = this.FormattedTextElem;
						block = this.RootNode;
					}

					rect = elem.RectInsideBorders;
					StyleInfo.MarginsInfo.Deflate(ref rect, block.PaddingResolved);

					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
					cache.ResolveAppearanceHelper(block, ref appData, ref flags);

					// Example: an inside area with X 10 and Right 110 puts a centred caret at X 60
					// and a right-aligned one at X 109.
					if (appData.TextHAlign == HAlign.Center)
						rect.X = (rect.X + rect.Right) / 2;
					else if (appData.TextHAlign == HAlign.Right)
						rect.X = rect.Right - 1;

					//  Caret height is the font height of the last node in the block
					//
					int h = cache.GetFontHeight(block.GetMaximum());
					// Example: Y 0, Bottom 40 and a font height of 14 give Y 13 for middle
					// alignment and Y 26 for bottom alignment.
					if (appData.TextVAlign == VAlign.Middle)
						rect.Y = (rect.Y + rect.Bottom) / 2 - h / 2;
					else if (appData.TextVAlign == VAlign.Bottom)
						rect.Y = rect.Bottom - h;

					rect.Width = CARET_WIDTH;
					rect.Height = h;
				}
				else if (!skipFindingVisibleCaretPos)
				{
					//  Try to move the caret to one of allowable caret positions.
					//
					SetCaretPosHelper(caretPosition, !HasSelection);

					//  Recursion, but we are only checking the new caret pos.
					//
					rect = CalcCaretRectHelper(cache, this.CaretPosition, initializeEditInfo, true);
				}
				else if (null != lastSectionElem)
				{
					// Keeps the last element's top and height but places the caret two pixels past
					// its right edge.
					rect = lastSectionElem.Rect;
					rect.X = rect.Right + 2;
					rect.Width = CARET_WIDTH;
				}
			}

			return rect;
		}

		/// <summary>
		/// Fills caretRect only while it is still empty, from the first element of the node whose
		/// caret range, end included, contains the position: for a node spanning 10..15, position
		/// 15 still counts. lastSectionElem is updated for every element visited, even after a hit,
		/// for the final fallback in CalcCaretRectHelper.
		/// </summary>
		private void CalcCaretRectHelperHelper(NodeBase node,
			PositionElementsCache cache, int caretPosition,
			ref Rectangle caretRect, ref SectionUIElement lastSectionElem)
		{
			foreach (LineItem lineItem in node.CachedLineItems)
			{
				if (lineItem != null)
				{
					SectionUIElement elem = lineItem.Elem as SectionUIElement;
					if (null != elem)
					{
						lastSectionElem = elem;

						if (caretRect.IsEmpty)
						{
							Range caretRange = this.caretInfoCache.GetCaretRange(node);
							if (caretRange.Contains(caretPosition, true))
							{
								Rectangle r = elem.GetCaretRect(cache, caretPosition - caretRange.Start);
								if (!r.IsEmpty)
								{
									//	The element's rect is relative to the parent so we need to
									//	offset the caret rect to make it absolute
									//
									Rectangle rectRelParent = elem.Rect;

									r.Offset(rectRelParent.Location);

									caretRect = r;
								}
							}
						}
					}
				}
			}
		}

		internal void OnAfterPositionChildElements(FormattedLinkEmbeddableUIElement editorElem)
		{
			// Layout has just finished, so the elements are clean and the caret is positioned with
			// invalidation suppressed.
			elementsDirty = false;
			PositionCaret(true);
		}
		#endregion	//	PositionCaret

		// actual intended clipboard format - note - this should be viewed as an internal format that
		// applications exhcanging formatted text should not expect to understand. External apps
		// are given HTML and plain text.
		[Serializable()]
		internal class ClipboardData
		{
			/// <summary>
			/// Carries the formatted markup text between editors; the class is marked serializable
			/// and is stored in the data object under its own type.
			/// </summary>
			internal ClipboardData(string formattedText)
			{
				this.formattedText = formattedText;
			}

			public string FormattedText
			{
				get { return this.formattedText; }
				set { this.formattedText = value; }
			}

			private string formattedText;
		}

		/// <summary>
		/// Parses the markup, passing any parse error through. A parsed node that InsertValue
		/// rejects becomes a generic error; the public InsertValue(string) throws whatever ends up
		/// in error.
		/// </summary>
		private void InsertValue(string valueAsFormattedText, out Exception error)
		{
			bool inserted = false;
			NodeBase valueAsNode = FormattedTextUtils.ParseToNode(valueAsFormattedText, out error);
			if (valueAsNode != null && error == null)
				inserted = InsertValue(valueAsNode, true);

			// If the value could not be inserted, report a generic error.
			if (!inserted && error == null)
				error = new Exception("Value can not be inserted at current caret location.");
		}

		/// <summary>
		/// With a selection, returns every intersecting node, ancestors included, because the
		/// non-minimal table is used. Without one, returns the insert node at the caret when asked
		/// to; otherwise null.
		/// </summary>
		internal IEnumerable<NodeBase> GetSelectedNodes(bool returnCurrentNodeIfNothingSelected)
		{
			if (HasSelection)
				return this.caretInfoCache.GetIntersectingNodes(this.Selection);
			else if (returnCurrentNodeIfNothingSelected)
			{
				NodeBase curr = this.GetInsertNode(this.CaretPosition);
				if (curr != null)
					return new NodeBase[] { curr };
			}

			return null;
		}

		/// <summary>
		/// True when at least one selected node is of nodeType; false with no selection, since
		/// current nodes are not considered here.
		/// </summary>
		internal bool DoesSelectionHaveNodesOfType(Type nodeType)
		{
			IEnumerable<NodeBase> nodes = this.GetSelectedNodes(false);
			nodes = (nodes == null) ? null : FormattedTextUtils.FilterIn(nodes, new FormattedTextUtils.MeetsCriteria_Type<NodeBase>(nodeType));
			return (nodes != null && null != FormattedTextUtils.GetFirstItem(nodes));
		}

		internal enum ContentType
		{
			Text,
			Image,
			Link,
			Block,
			Paragraph
		}

		/// <summary>
		/// Checks only selected nodes; the caret's node is never considered when nothing is
		/// selected.
		/// </summary>
		internal bool DoesSelectionHaveContentOfType(ContentType contentType)
		{
			IEnumerable<NodeBase> nodes = this.GetSelectedNodes(false);
			if (nodes != null)
			{
				foreach (NodeBase curr in nodes)
				{
					if (IsNodeOfContentType(curr.GetType(), contentType))
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Uses FormattedTextUtils.IsObjectOfType for each content kind; unknown kinds match
		/// nothing.
		/// </summary>
		private static bool IsNodeOfContentType(Type nodeType, ContentType contentType)
		{
			switch (contentType)
			{
				case ContentType.Text:
					return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeText));
				case ContentType.Image:
					return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeImage));
				case ContentType.Link:
					return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeAnchor));
				case ContentType.Block:
					return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeBlock));
				case ContentType.Paragraph:
					return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeParagraph));
				default:
					return false;
			}
		}

		/// <summary>
		/// The selection's end counts as inside: for selection 4..9, a point mapping to position 9
		/// is over the selection.
		/// </summary>
		private bool IsPointOverSelection(Point point)
		{
			bool success = false;
			if (this.HasSelection)
			{
				int p = this.GetCaretPositionFromPoint(point, false);
				FormattedTextEditInfo.Range s = this.Selection;

				success = s.Contains(p, true);
			}

			return success;
		}

		/// <summary>
		/// Scrolls one small step for each line in the system wheel setting; a negative delta
		/// passes true to ScrollLineVertically.
		/// </summary>
		internal void OnMouseWheel(MouseEventArgs e)
		{
			int lines = SystemInformation.MouseWheelScrollLines;
			int delta = e.Delta;

			for (int i = 0; i < lines; ++i)
				this.ScrollLineVertically(delta < 0);
		}

		internal void ScrollLineVertically(bool up)
		{
			ScrollableAreaUIElement scrollableElem = this.ScrollAreaElem;
			if (null != scrollableElem)
				scrollableElem.ScrollSmallChange(false, up);
		}

		/// <summary>
		/// Raw or formatted text of a copied subtree of the range; empty for an empty range or when
		/// no subtree can be built.
		/// </summary>
		internal string GetValueInRange(Range caretRange, bool raw)
		{
			if (!caretRange.IsEmpty)
			{
				NodeBase value = this.GetClonedValue(caretRange, IncludeAncestorNodes.UptoBlockNodeWithFormatting);
				if (null != value)
					return value.GetText(raw);
			}

			return string.Empty;
		}

		/// <summary>
		/// Caret range spanned by the elements on lineIndex; no elements is reported as Start -1,
		/// Length 0 so GetTextOnLine can tell a missing line apart.
		/// </summary>
		internal Range GetCaratRangeOnLine(int lineIndex)
		{
			IEnumerable<UIElement> elems = this.GetLineElementsForLine(lineIndex);
			Range r = GetCaretRange(elems);
			if (r.IsEmpty)
				r = new Range(-1, 0);

			return r;
		}

		/// <summary>
		/// Text is returned in raw form, without markup.
		/// </summary>
		internal string GetTextOnLine(int lineIndex)
		{
			Range r = this.GetCaratRangeOnLine(lineIndex);
			if (r.Start < 0)
				return string.Empty;

			return this.GetValueInRange(r, true);
		}

		//  Caches the position elements cache and the sorted caret ranges of the text sections
		//  until EndCaching is called.
		//
		internal void BeginCaching()
		{
			// Builds, once, a position cache and a list of absolute caret ranges of the text
			// section elements, so repeated lookups before EndCaching skip tree walks. Element
			// ranges are node-relative and are shifted by their node's start; empty ranges are
			// dropped.
			this.cachedPositionElementsCache = new PositionElementsCache(this.LinkEditorInfo, this.FormattedTextElem, true);
			this.cachedCaretRangeElementPairs = new List<KeyValuePair<Range, TextSectionUIElement>>();

			foreach (UIElement elem in new FormattedTextUtils.CachedElementIterator(this.RootNode))
			{
				TextSectionUIElement textElem = elem as TextSectionUIElement;
				if (null != textElem)
				{
					Range r = textElem.CaretRange;
					if (!r.IsEmpty)
					{
						r.Offset(this.GetNodeCaretStartPosition(textElem.Node));
						this.cachedCaretRangeElementPairs.Add(new KeyValuePair<Range, TextSectionUIElement>(r, textElem));
					}
				}
			}

			// Sorted by start so GetElementContainingCaretPosition can binary-search the list.
			this.cachedCaretRangeElementPairs.Sort(CompareCaretRangeStart);
		}

		/// <summary>
		/// Orders by start position; both values are caret positions, so the difference stays
		/// small.
		/// </summary>
		private static int CompareCaretRangeStart(KeyValuePair<Range, TextSectionUIElement> x, KeyValuePair<Range, TextSectionUIElement> y)
		{
			return x.Key.Start - y.Key.Start;
		}

		/// <summary>
		/// Disposes the shared position cache and drops the range list, sending lookups back to the
		/// tree walk.
		/// </summary>
		internal void EndCaching()
		{
			if (null != this.cachedPositionElementsCache)
			{
				this.cachedPositionElementsCache.Dispose();
				this.cachedPositionElementsCache = null;
			}

			this.cachedCaretRangeElementPairs = null;
		}

		#region Positioning

		/// <summary>
		/// disposeCache tells the caller whether it owns the returned cache and must dispose it.
		/// </summary>
		internal PositionElementsCache CreatePositionElementsCache(out bool disposeCache)
		{
			if (null != this.cachedPositionElementsCache)
			{
				disposeCache = false;
				return this.cachedPositionElementsCache;
			}

			disposeCache = true;
			return new PositionElementsCache(this.LinkEditorInfo, this.FormattedTextElem);
		}

		private UIElement GetElementFromPoint(Point location)
		{
			return this.FormattedTextElem.GetElementFromPoint(location, UIElementInputType.MouseClick);
		}

		/// <summary>
		/// A null nodeType returns the node of the element under the point; otherwise its nearest
		/// ancestor of that type.
		/// </summary>
		internal NodeBase GetNodeFromPoint(Point location, Type nodeType)
		{
			UIElement element = this.GetElementFromPoint(location);

			NodeBase node = FormattedTextUIStateInfo.GetNode(element);

			return (null == nodeType || null == node) ? node : node.GetAncestor(nodeType);
		}

		/// <summary>
		/// verifyElems lays out dirty elements first. A negative position from the element is
		/// clamped to 0, so a point outside all text maps to the first position.
		/// </summary>
		internal int GetCaretPositionFromPoint(Point location, bool verifyElems)
		{
			bool disposeCache;
			PositionElementsCache cache = this.CreatePositionElementsCache(out disposeCache);	
			
			int result;

			try
			{
				if (verifyElems)
					VerifyElems();

				int p = this.FormattedTextElem.GetCaretPositionFromPoint(cache, location);
				if (p < 0)
					p = 0;

				result = p;
			}
			finally
			{
				if (disposeCache)
					cache.Dispose();
			}

			//  Return position
			//
			return result;
		}

		/// <summary>
		/// Snaps the position to a visible one, searching backwards first, then computes the rect
		/// without resetting edit info and without moving the caret.
		/// </summary>
		internal Rectangle GetCaretRect(int caretPos)
		{
			caretPos = this.GetAdjacentVisibleCaretPosition(caretPos);

			bool disposeCache;
			PositionElementsCache cache = this.CreatePositionElementsCache(out disposeCache);

			Rectangle rect;
			try
			{
				rect = this.CalcCaretRectHelper(cache, caretPos, false, true);
			}
			finally
			{
				if (disposeCache)
					cache.Dispose();
			}

			return rect;
		}

		/// <summary>
		/// Lays out dirty elements, then scrolls only when the position has a non-empty rect.
		/// </summary>
		internal void ScrollCaretPositionIntoView(int caretPos)
		{
			this.VerifyElems();

			Rectangle rect = this.GetCaretRect(caretPos);
			if (!rect.IsEmpty)
				this.ScrollRectIntoView(rect);
		}
		#endregion	//  Positioning

		#region Snapshots

		/// <summary>
		/// Records the kind of action the snapshot belongs to, so TakeSnapshot can merge
		/// consecutive actions of that kind; null, as passed by BeginAtomicOperation, breaks any
		/// such run.
		/// </summary>
		private ActionHistory.ActionBase TakeSnapshotHelper(string snapshotActionCode)
		{
			lastSnapshotActionCode = snapshotActionCode;

			return ActionFactory.SnapshotAction.TakeSnapshot(this.ActionHistory, this);
		}

		/// <summary>
		/// The action code is ignored because insertingText is true.
		/// </summary>
		private ActionHistory.ActionBase TakeSnapshot_InsertingText()
		{
			return TakeSnapshot(FormattedLinkEditorAction.Left, true);
		}

		private ActionHistory.ActionBase TakeSnapshot(FormattedLinkEditorAction actionCode)
		{
			return TakeSnapshot(actionCode, false);
		}
		private string			 lastSnapshotActionCode;

		//  If insertingText is true the method ignores actionCode and takes a
		//  snapshot depending on insertingText value only. Consecutive text
		//  insertions and consecutive deletes share one snapshot.
		//
		private ActionHistory.ActionBase TakeSnapshot(FormattedLinkEditorAction actionCode, bool insertingText)
		{
			// Example: typing "abc" takes a snapshot only for "a", and pressing Delete three times
			// takes one for the first press. Any action in the default branch, such as Left,
			// clears the recorded kind, so typing after it starts a new undo step. Cut, Paste,
			// line breaks and toggles always take a fresh snapshot.
			if (insertingText)
			{
				if (lastSnapshotActionCode != "insert_text")
					return TakeSnapshotHelper("insert_text");
			}
			else switch (actionCode)
			{
				case FormattedLinkEditorAction.Delete:
				case FormattedLinkEditorAction.Backspace:
					if (lastSnapshotActionCode != actionCode.ToString())
						return TakeSnapshotHelper(actionCode.ToString());

					break;

				case FormattedLinkEditorAction.Cut:
				case FormattedLinkEditorAction.Paste:
				case FormattedLinkEditorAction.InsertLineBreak:
				case FormattedLinkEditorAction.ToggleBold:
				case FormattedLinkEditorAction.ToggleItalics:
				case FormattedLinkEditorAction.ToggleUnderline:
				case FormattedLinkEditorAction.ToggleStrikeout:
					return TakeSnapshotHelper(actionCode.ToString());

				default:
					lastSnapshotActionCode = null;
					break;

			}

			return null;
		}

		/// <summary>
		/// The history is created on first use through the ActionHistory property.
		/// </summary>
		private void SaveSnapshot(ActionHistory.ActionBase action)
		{
			this.ActionHistory.AddUndoAction(action);
		}
		#endregion	//  Snapshots

		#region Actions processing

		/// <summary>
		/// Actions that change the tree, refused when ReadOnly; copying, navigation and SelectAll
		/// are not in this list.
		/// </summary>
		private static bool DoesActionModifyContents(FormattedLinkEditorAction actionCode)
		{
			switch (actionCode)
			{
				case FormattedLinkEditorAction.Delete:
				case FormattedLinkEditorAction.Backspace:
				case FormattedLinkEditorAction.Cut:
				case FormattedLinkEditorAction.Paste:
				case FormattedLinkEditorAction.Undo:
				case FormattedLinkEditorAction.Redo:
				case FormattedLinkEditorAction.InsertLineBreak:
				case FormattedLinkEditorAction.ToggleBold:
				case FormattedLinkEditorAction.ToggleItalics:
				case FormattedLinkEditorAction.ToggleUnderline:
				case FormattedLinkEditorAction.CancelIMEComposition:
				case FormattedLinkEditorAction.CompleteIMEComposition:
				case FormattedLinkEditorAction.ToggleStrikeout:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Read-only content rejects every modifying action first. forContextMenu adds stricter
		/// checks: Delete needs a selection, style toggles need selected text, and SelectAll is
		/// offered only when something is left to select. shift and control are not consulted.
		/// </summary>
		internal bool CanPerformAction(FormattedLinkEditorAction actionCode, bool shift, bool control, bool forContextMenu)
		{
			if (DoesActionModifyContents(actionCode) && this.ReadOnly)
				return false;

			switch (actionCode)
			{
				case FormattedLinkEditorAction.Delete:
					if (forContextMenu && !this.HasSelection)
						return false;
					break;

				case FormattedLinkEditorAction.Copy:
					if (!this.HasSelection)
						return false;
					break;

				case FormattedLinkEditorAction.Cut:
					if (!this.HasSelection)
						return false;
					break;

				// Reads the clipboard on every call, parsing the internal format when present.
				case FormattedLinkEditorAction.Paste:
					if (null == GetClipboardData())
						return false;
					break;

				case FormattedLinkEditorAction.Undo:
					if (null == this.actionHistory || !this.actionHistory.CanUndo())
						return false;
					break;

				case FormattedLinkEditorAction.Redo:
					if (null == this.actionHistory || !this.actionHistory.CanRedo())
						return false;
					break;

				case FormattedLinkEditorAction.ToggleBold:
				case FormattedLinkEditorAction.ToggleItalics:
				case FormattedLinkEditorAction.ToggleUnderline:
				case FormattedLinkEditorAction.ToggleStrikeout:
					if (forContextMenu && !this.DoesSelectionHaveContentOfType(ContentType.Text))
						return false;
					break;

				case FormattedLinkEditorAction.SelectAll:
					if (forContextMenu && (this.IsEmpty || this.AreEntireContentsSelected))
						return false;
					break;
			}

			return true;
		}

		/// <summary>
		/// With a selection it is deleted. Otherwise NavigateLeft(false) moves the caret one
		/// visible position left without moving the pivot, which selects that one position, and
		/// Delete(false) removes it without the trailing-line-break extension.
		/// </summary>
		private bool ProcessBackspace()
		{
			if (this.ReadOnly)
				return false;

			bool success = false;
			this.BeginAtomicOperation();
			try
			{
				if (this.HasSelection)
					success = this.Delete();
				else
				{
					//  Keep the style of the deleted character as the state style
					//
					StyleInfo styleBefore = this.ResolveCurrStyleInfo(false);
					// If the deleted character's style differs from the one now at the caret, it
					// becomes the state style, so the next typed character keeps the deleted
					// character's formatting.
					if (this.NavigateLeft(false))
					{
						success = this.Delete(false);
						if (success)
						{
							StyleInfo styleAfter = this.ResolveCurrStyleInfo(false);
							if (!styleBefore.Equals(styleAfter))
								this.SetStateStyleInfoHelper(styleBefore, true);
						}
					}
				}
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return success;
		}

		/// <summary>
		/// Inserts a NodeBreakLine, wrapped in a span carrying the state style when one is set.
		/// Returns whether the first insert succeeded.
		/// </summary>
		private bool ProcessEnterKey()
		{
			if (this.ReadOnly)
				return false;

			this.BeginAtomicOperation();
			bool success;
			try
			{
				NodeBreakLine lineBreak = new NodeBreakLine();
				if (null != this.CurrStyleInfo)
				{
					NodeSpan span = new NodeSpan(this.CurrStyleInfo.Clone());
					span.AddChildNode(lineBreak);
					success = this.InsertValue(span, true);
				}
				else
					success = this.InsertValue(lineBreak, true);

				if (success)
				{
					//  A single line break at the end of a block needs a second one to create a visible new line
					//
					int pos = this.CaretInfoCache.GetCaretPosition(lineBreak);
					if (pos >= 0)
					{
						NodeBase prevNode = this.CaretInfoCache.GetNodeWithCaretPositionNoRefParam(pos - 1);
						NodeBase nextNode = this.CaretInfoCache.GetNodeWithCaretPositionNoRefParam(pos + 1);
						if (!(prevNode is NodeBreakLine) && !(nextNode is NodeBreakLine))
						{
							NodeBlock block = lineBreak.BlockNode;
							if (null != block && lineBreak == block.GetMaximum())
							{
								lineBreak = new NodeBreakLine();
								if (null != this.CurrStyleInfo)
								{
									NodeSpan secondSpan = new NodeSpan(this.CurrStyleInfo.Clone());
									secondSpan.AddChildNode(lineBreak);
									this.InsertValue(secondSpan, true);
								}
								else
									this.InsertValue(lineBreak, true);
							}
						}
					}
				}

				// Moves the caret forward to the nearest visible position after the new breaks.
				this.AdjustToNearestVisiblePosition(false, true);
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return success;
		}

		/// <summary>
		/// Toggles and line breaks keep the state style, so a toggle can be followed by typing, and
		/// Enter keeps the formatting; every other action clears it.
		/// </summary>
		private static bool ShouldClearStateStyleInfo(FormattedLinkEditorAction action)
		{
			switch (action)
			{
				case FormattedLinkEditorAction.InsertLineBreak:
				case FormattedLinkEditorAction.ToggleBold:
				case FormattedLinkEditorAction.ToggleItalics:
				case FormattedLinkEditorAction.ToggleUnderline:
				case FormattedLinkEditorAction.ToggleStrikeout:
					return false;
			}

			return true;
		}

		/// <summary>
		/// The snapshot is taken inside the atomic operation before the action runs, but stored
		/// only after the operation ends and only if the action succeeded, so a failed action adds
		/// no undo step. One position cache serves all navigation cases and is disposed only if it
		/// was created here. shift extends the selection; control is not consulted.
		/// </summary>
		internal bool PerformAction(FormattedLinkEditorAction actionCode, bool shift, bool control)
		{
			if (DoesActionModifyContents(actionCode) && this.ReadOnly)
				return false;

			bool extendSelection = shift;

			bool disposeCache;
			PositionElementsCache cache = this.CreatePositionElementsCache(out disposeCache);

			ActionHistory.ActionBase snapshot;
			bool success = false;

			this.BeginAtomicOperation();
			try
			{
				snapshot = this.TakeSnapshot(actionCode);

				if (ShouldClearStateStyleInfo(actionCode))
					this.SetStateStyleInfoHelper(null, true);

				switch (actionCode)
				{
					case FormattedLinkEditorAction.Left:
						success = this.NavigateLeft(!extendSelection);
						break;
					case FormattedLinkEditorAction.Right:
						success = this.NavigateRight(!extendSelection);
						break;
					case FormattedLinkEditorAction.WordLeft:
						success = this.NavigateWordLeft(!extendSelection, cache);
						break;
					case FormattedLinkEditorAction.WordRight:
						success = this.NavigateWordRight(!extendSelection, cache);
						break;
					case FormattedLinkEditorAction.Up:
						success = this.NavigateUp(!extendSelection, cache);
						break;
					case FormattedLinkEditorAction.Down:
						success = this.NavigateDown(!extendSelection, cache);
						break;
					case FormattedLinkEditorAction.LineBegin:
						success = this.NavigateLineBegin(!extendSelection, cache);
						break;
					case FormattedLinkEditorAction.LineEnd:
						success = this.NavigateLineEnd(!extendSelection, cache);
						break;
					case FormattedLinkEditorAction.DocumentBegin:
						success = this.SetCaretPosHelper(0, !extendSelection);
						break;
					case FormattedLinkEditorAction.DocumentEnd:
						success = this.SetCaretPosHelper(this.MaxCaretPosition, !extendSelection);
						break;
					case FormattedLinkEditorAction.Delete:
						success = this.Delete();
						break;
					case FormattedLinkEditorAction.Backspace:
						success = this.ProcessBackspace();
						break;
					case FormattedLinkEditorAction.Copy:
						success = this.Copy();
						break;
					case FormattedLinkEditorAction.Cut:
						success = this.Cut();
						break;
					case FormattedLinkEditorAction.Paste:
						success = this.Paste();
						break;
					case FormattedLinkEditorAction.Undo:
						success = this.ActionHistory.Undo();
						break;
					case FormattedLinkEditorAction.Redo:
						success = this.ActionHistory.Redo();
						break;
					case FormattedLinkEditorAction.InsertLineBreak:
						success = this.ProcessEnterKey();
						break;
					case FormattedLinkEditorAction.ToggleBold:
					case FormattedLinkEditorAction.ToggleItalics:
					case FormattedLinkEditorAction.ToggleUnderline:
					case FormattedLinkEditorAction.ToggleStrikeout:
						{
							StyleInfo resolvedStyle = this.ResolveCurrStyleInfo();
							StyleInfo newStyle = (null == this.CurrStyleInfo) ? new StyleInfo() : this.CurrStyleInfo.Clone();

							if (FormattedLinkEditorAction.ToggleBold == actionCode)
							{
								// The resolved style decides the direction: anything other than
								// True becomes True, and True becomes False. A selection mixing
								// bold and plain text has no common Bold value, so it turns bold.
								newStyle.Appearance.FontData.Bold = DefaultableBoolean.True != resolvedStyle.Appearance.FontData.Bold ? DefaultableBoolean.True : DefaultableBoolean.False;
							}
							else if (FormattedLinkEditorAction.ToggleItalics == actionCode)
							{
								newStyle.Appearance.FontData.Italic = DefaultableBoolean.True != resolvedStyle.Appearance.FontData.Italic ? DefaultableBoolean.True : DefaultableBoolean.False;
							}
							else if (FormattedLinkEditorAction.ToggleUnderline == actionCode)
							{
								newStyle.Appearance.FontData.Underline = DefaultableBoolean.True != resolvedStyle.Appearance.FontData.Underline ? DefaultableBoolean.True : DefaultableBoolean.False;
								// Underline and strikeout exclude each other: turning on one sets
								// the other to False.
								newStyle.Appearance.FontData.Strikeout = DefaultableBoolean.False;
							}
							else if (FormattedLinkEditorAction.ToggleStrikeout == actionCode)
							{
								newStyle.Appearance.FontData.Strikeout = DefaultableBoolean.True != resolvedStyle.Appearance.FontData.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False;
								newStyle.Appearance.FontData.Underline = DefaultableBoolean.False;
							}

							this.SetStateStyleInfoHelper(newStyle, true);

							// With no selection only the state style changes, and success stays
							// false, so no snapshot is stored for it.
							if (this.HasSelection)
								success = this.ApplyStyle(this.CurrentSelection, this.CurrStyleInfo, true);
						}
						break;
					case FormattedLinkEditorAction.PageDown:
						success = this.NavigatePageDown(!extendSelection, cache);
						break;
					case FormattedLinkEditorAction.PageUp:
						success = this.NavigatePageUp(!extendSelection, cache);
						break;
					case FormattedLinkEditorAction.SelectAll:
						this.SelectAll();
						break;
					// IME actions succeed only when the editor has an IME native window.
					case FormattedLinkEditorAction.CancelIMEComposition:
						if (null != this.Editor.IMENativeWindow)
							success = this.Editor.IMENativeWindow.CancelComposition();
						break;
					case FormattedLinkEditorAction.CompleteIMEComposition:
						if (null != this.Editor.IMENativeWindow)
							success = this.Editor.IMENativeWindow.CompleteComposition();
						break;
				}
			}
			finally
			{
				this.EndAtomicOperation();

				if (disposeCache)
					cache.Dispose();
			}

			// Runs after the atomic operation ends, so the caret has been positioned and the
			// scroll is not deferred.
			this.ScrollCaretIntoView();

			if (null != snapshot && success)
				this.SaveSnapshot(snapshot);

			return success;
		}

		#endregion	//	Actions processing

		#region Elements

		internal void DirtyElem()
		{
			this.DirtyElem(false);
		}

		internal void DirtyElem(bool nodesChanged)
		{
			this.DirtyElem(nodesChanged, nodesChanged);
		}

		/// <summary>
		/// nodesChanged clears the caret cache and flags caret and selection for recalculation
		/// without verifying them. The child elements are always marked for layout, and
		/// valueChanged raises ValueChanged, deferred while an atomic operation is in progress.
		/// </summary>
		internal void DirtyElem(bool nodesChanged, bool valueChanged)
		{
			if (nodesChanged)
			{
				this.CaretInfoCache.DirtyCache();
				this.DirtyCaretPosition(true, true, false);
			}

			this.EmbeddableElem.DirtyChildElements();
			this.elementsDirty = true;

			if (valueChanged)
				this.RaiseValueChangedEvent();
		}

		/// <summary>
		/// Lays out the child elements only when this object marked them dirty.
		/// </summary>
		private void VerifyElems()
		{
			if (this.elementsDirty && null != this.embeddableElem)
				this.embeddableElem.VerifyChildElements(true);
		}

		/// <summary>
		/// Only section elements are collected; other cached elements of the node are skipped.
		/// </summary>
		private IEnumerable<UIElement> GetSectionElements(NodeBase node)
		{
			List<UIElement> list = new List<UIElement>();

			foreach (UIElement elem in new FormattedTextUtils.CachedElementIterator(node))
			{
				SectionUIElement sectionElem = elem as SectionUIElement;
				if (null != sectionElem)
					list.Add(sectionElem);
			}

			return list;
		}

		/// <summary>
		/// Scrolls to the union of the node's section element rects; nothing happens if the node
		/// has no laid-out sections.
		/// </summary>
		internal void ScrollNodeIntoView(NodeBase node, bool verifyElems)
		{
			if (verifyElems)
				this.VerifyElems();

			Rectangle rect = FormattedTextUtils.UnionElemRects(this.GetSectionElements(node));
			if (!rect.IsEmpty)
				this.ScrollRectIntoView(rect);
		}

		internal void Invalidate()
		{
			this.EmbeddableElem.Invalidate();
		}

		internal EmbeddableEditorOwnerBase Owner
		{
			get { return this.LinkEditorInfo.Owner; }
		}

		internal object OwnerContext
		{
			get { return this.LinkEditorInfo.OwnerContext; }
		}

		/// <summary>
		/// Asked from the owner on every read, so a change in the owner's read-only state takes
		/// effect at once.
		/// </summary>
		internal bool ReadOnly
		{
			get { return this.Owner.IsReadOnly(this.OwnerContext); }
		}

		/// <summary>
		/// Returns the editor that owns this object.
		/// </summary>
		public FormattedLinkEditor Editor
		{
			get { return this.LinkEditorInfo.Editor; }
		}

		private static IEnumerable<UIElement> GetTrivialDescendants(UIElement elem)
		{
			return new FormattedTextUtils.TrivialDescendantEnumerable(elem);
		}

		#endregion	//	Elements

		#region Styles

		internal StyleInfo CurrStyleInfo
		{
			get { return this.m_currStyleInfo; }
		}

		/// <summary>
		/// Compared by reference first; EditStateChanged is raised only when requested and the old
		/// and new styles also differ by value.
		/// </summary>
		internal void SetStateStyleInfoHelper(StyleInfo newState, bool raiseEditStateChanged)
		{
			if (this.m_currStyleInfo != newState)
			{
				StyleInfo oldState = this.m_currStyleInfo;
				this.m_currStyleInfo = newState;

				if (raiseEditStateChanged && !StyleInfo.Equals(oldState, newState))
					this.RaiseEditStateChanged();
			}
		}

		internal StyleInfo ResolveCurrStyleInfo()
		{
			return this.ResolveCurrStyleInfo(true);
		}

		/// <summary>
		/// Common style of every node intersecting range, ancestors included.
		/// </summary>
		internal StyleInfo GetCommonStyleInfo(Range range)
		{
			IEnumerable<NodeBase> nodes = this.CaretInfoCache.GetIntersectingNodes(range);
			return GetCommonStyleInfo(nodes);
		}

		//  Returns the style properties whose values are shared by all the given nodes
		//
		internal static StyleInfo GetCommonStyleInfo(IEnumerable<NodeBase> nodes)
		{
			// Formatting nodes and non-empty blocks are skipped, so only leaves and empty blocks
			// take part. Each builds its full inherited style; a property whose value differs
			// between nodes is recorded in differingProps, left out of later merges and removed at
			// the end. Example: one red bold text node and one blue bold text node give just bold.
			// With no taking part nodes an empty StyleInfo is returned.
			StyleInfo common = null;
			Dictionary<string, object> differingProps = new Dictionary<string, object>();

			if (null != nodes)
			{
				foreach (NodeBase node in nodes)
				{
					if (node.IsFormattingNode)
						continue;

					if (node is NodeBlock && node.HasChildNodes)
						continue;

					StyleInfo style = new StyleInfo();
					MergeAncestorStylesHelper(style, node, null, differingProps);

					if (null != common)
					{
						StyleInfo.GetPropsWithDifferentValues(common, style, differingProps, true);
						StyleInfo.MergeStyles(common, style, true, differingProps);
					}
					else
						common = style;
				}
			}

			if (null != common)
				common.RemoveAttributes(differingProps.Keys);
			else
				common = new StyleInfo();

			return common;
		}

		/// <summary>
		/// Walks from n up to, but not including, ceilingExclusive (null walks to the root),
		/// merging each allocated style and, for formatting nodes, the style equivalent of their
		/// tag; excludeProps are left out of every merge.
		/// </summary>
		private static void MergeAncestorStylesHelper(StyleInfo dest, NodeBase n, NodeBase ceilingExclusive, Dictionary<string, object> excludeProps)
		{
			for (; null != n && n != ceilingExclusive; n = n.Parent)
			{
				StyleInfo style = n.StyleIfAllocated;
				if (null != style)
					StyleInfo.MergeStyles(dest, style, true, excludeProps);

				if (n.IsFormattingNode)
				{
					style = n.GetSpanEquivalent();
					if (null != style)
						StyleInfo.MergeStyles(dest, style, true, excludeProps);
				}
			}
		}

		/// <summary>
		/// A selection gives its common style; otherwise the insert node's style is used, and an
		/// empty StyleInfo when there is neither.
		/// </summary>
		internal StyleInfo ResolveCurrStyleInfo(bool considerCurrStyle)
		{
			StyleInfo style = null;

			if (this.HasSelection)
				style = this.GetCommonStyleInfo(this.Selection);

			if (null == style)
			{
				NodeBase node = this.GetInsertNode(this.CaretPosition);
				if (null != node)
					style = GetCommonStyleInfo(new NodeBase[] { node });
			}

			if (null == style)
				style = new StyleInfo();

			// The state style is copied over the resolved one, so a pending toggle shows in the
			// result before any text is typed.
			if (considerCurrStyle && null != this.CurrStyleInfo)
				StyleInfo.CopyStyle(style, this.CurrStyleInfo, true);

			return style;
		}

		internal bool ApplyStyle(Range range, StyleInfo style, bool clearInherittedAttributesOnDescendants)
		{
			return this.ApplyStyleHelper(range, null, style, clearInherittedAttributesOnDescendants);
		}

		/// <summary>
		/// Wraps each node of the range, with text split at the boundaries, in its own NodeSpan
		/// holding a clone of style. With clearInherittedAttributesOnDescendants, the attributes
		/// the style sets are then removed below each new span so nested formatting cannot override
		/// it. attributesToClearOnDescendants are removed from the nodes themselves and their
		/// descendants. An empty range, read-only content, or neither a style nor attributes does
		/// nothing.
		/// </summary>
		internal bool ApplyStyleHelper(Range range, string[] attributesToClearOnDescendants, StyleInfo style, bool clearInherittedAttributesOnDescendants)
		{
			if (((null == attributesToClearOnDescendants || 0 == attributesToClearOnDescendants.Length) && null == style) ||
				range.IsEmpty || this.ReadOnly)
				return false;

			this.BeginAtomicOperation(true);

			bool nodesSplit;
			IEnumerable<NodeBase> nodes = this.GetNodes(range, true, out nodesSplit);
			if (null == nodes)
			{
				// Nothing in range: the atomic operation is closed without storing the snapshot
				// taken when it began.
				this.EndAtomicOperation();
				return false;
			}

			bool changed = false;
			try
			{
				List<NodeBase> styledSpans = (null == style || !clearInherittedAttributesOnDescendants) ? null : new List<NodeBase>();
				List<NodeBase> nodesToClear = (null == attributesToClearOnDescendants) ? null : new List<NodeBase>();

				foreach (NodeBase node in nodes)
				{
					if (null != style)
					{
						NodeSpan span = new NodeSpan(style.Clone());
						node.InsertParentLevelNode(span);

						if (null != styledSpans)
							styledSpans.Add(span);
					}

					if (null != nodesToClear)
						nodesToClear.Add(node);
				}

				// The spans themselves are excluded (includeAncestors false), so only formatting
				// below them is cleared.
				if (null != styledSpans && styledSpans.Count > 0 && null != style)
				{
					ClearAttributesOnDescendants(styledSpans, style.GetSetAttributes(true), false);
					changed = true;
				}

				if (null != nodesToClear && nodesToClear.Count > 0 &&
					null != attributesToClearOnDescendants && attributesToClearOnDescendants.Length > 0)
				{
					ClearAttributesOnDescendants(nodesToClear, attributesToClearOnDescendants, true);
					changed = true;
				}

				if (changed)
					this.DirtyElem(true);
			}
			finally
			{
				this.EndAtomicOperation(changed);
			}

			return changed;
		}

		/// <summary>
		/// All replacements are applied after every ancestor has been processed, so no tree is
		/// restructured while it is being walked.
		/// </summary>
		private static bool ClearAttributesOnDescendants(IEnumerable<NodeBase> ancestors, string[] attributesToClear, bool includeAncestors)
		{
			bool changed = false;
			Dictionary<NodeBase, NodeBase> replacements = new Dictionary<NodeBase, NodeBase>();

			foreach (NodeBase ancestor in ancestors)
			{
				if (ClearAttributesOnDescendantsHelper(ancestor, attributesToClear, includeAncestors, replacements))
					changed = true;
			}

			ReplaceNodesHelper(replacements);

			return changed;
		}

		private static bool ClearAttributesOnDescendants(NodeBase ancestor, string[] attributesToClear, bool includeAncestor)
		{
			return ClearAttributesOnDescendantsHelper(ancestor, attributesToClear, includeAncestor, null);
		}

		/// <summary>
		/// For each trivial descendant, the ancestor itself only when includeAncestor is set, works
		/// out the equivalent node with the attributes removed; a different node is queued as a
		/// replacement, and a null one means removal in ReplaceNodesHelper. Without a caller's
		/// table the replacements are made before returning.
		/// </summary>
		private static bool ClearAttributesOnDescendantsHelper(NodeBase ancestor, string[] attributesToClear, bool includeAncestor,
			Dictionary<NodeBase, NodeBase> nodeReplacementTable)
		{
			bool changed = false;
			Dictionary<NodeBase, NodeBase> replacements = (null == nodeReplacementTable) ? new Dictionary<NodeBase, NodeBase>() : nodeReplacementTable;

			if (null != attributesToClear && attributesToClear.Length > 0)
			{
				foreach (NodeBase node in ancestor.TrivialDescendantNodes)
				{
					if (node != ancestor || includeAncestor)
					{
						NodeBase equivalent = node.GetEquivalentNodeAfterClearingAttributes(attributesToClear);
						if (equivalent != node)
							replacements[node] = equivalent;

						changed = true;
					}
				}
			}

			//  Replace right away if the caller didn't supply a table
			//
			if (replacements != nodeReplacementTable)
				ReplaceNodesHelper(replacements);

			return changed;
		}

		/// <summary>
		/// Returns the nodes that exactly cover range, splitting partly covered text nodes at the
		/// boundaries; partly covered non-text nodes are left out. Example: a range over the last
		/// three characters of a six-character text node splits it at offset 3 and returns the
		/// right piece. null when nothing qualifies.
		/// </summary>
		private IEnumerable<NodeBase> GetNodes(Range range, bool breakUpNodesToRangeBoundary, out bool nodesChanged)
		{
			nodesChanged = false;

			Dictionary<NodeBase, Range> table = this.CaretInfoCache.GetNodes(range, true);
			if (null == table)
				return null;

			List<NodeBase> nodes = new List<NodeBase>();

			foreach (KeyValuePair<NodeBase, Range> pair in table)
			{
				NodeBase node = pair.Key;
				Range nodeRange = pair.Value;
				NodeCaretInfo info = this.CaretInfoCache.GetNodeCaretInfo(node);

				if (nodeRange.Contains(info.TotalRangeRelative))
					nodes.Add(node);
				else
				{
					//  Split partially selected text nodes at the range boundary
					//
					NodeText textNode = node as NodeText;
					if (null != textNode)
					{
						textNode.Split(nodeRange.Start, nodeRange.Length);
						nodesChanged = true;

						if (0 == nodeRange.Start)
							nodes.Add(textNode);
						else if (null != textNode.NextSiblingNode)
							nodes.Add(textNode.NextSiblingNode);
					}
				}
			}

			return (nodes.Count > 0) ? nodes : null;
		}

		/// <summary>
		/// Removes the attributes from the range while keeping their effect outside it. The ceiling
		/// is the common ancestor of the range's nodes, widened to the topmost ancestor that sets
		/// any of the attributes. Under the ceiling, nodes in or above the range are cleared, and
		/// every other node first gets the attribute values it would have inherited, so clearing
		/// the ceiling does not change it. attributesLowered must already be lowercase.
		/// </summary>
		private bool ClearAttributes(Range range, string[] attributesLowered)
		{
			if (this.ReadOnly || range.IsEmpty || null == attributesLowered || 0 == attributesLowered.Length)
				return false;

			this.BeginAtomicOperation(true);

			bool changed = false;
			try
			{
				bool nodesSplit;
				IEnumerable<NodeBase> nodes = this.GetNodes(range, true, out nodesSplit);

				// An early return here still runs the finally block, which ends the atomic
				// operation without storing the snapshot.
				NodeBase commonAncestor = (null == nodes) ? null : NodeBase.GetCommonAncestor(nodes);
				if (null == commonAncestor)
					return changed;

				//  Go up to the top most ancestor that defines any of the attributes
				//
				NodeBase ceiling = commonAncestor;
				foreach (string attribute in attributesLowered)
				{
					NodeBase topMost = GetTopMostAncestorWithStyleAttribute(ceiling, attribute);
					if (null != topMost)
						ceiling = NodeBase.GetCommonAncestor(ceiling, topMost);
				}

				if (null == ceiling)
					return changed;

				// Each node outside the range is mapped to the values of the listed attributes it
				// inherits from the ceiling down to itself.
				Dictionary<NodeBase, StyleInfo> stylesToPreserve = new Dictionary<NodeBase, StyleInfo>();
				Dictionary<NodeBase, object> nodesToClear = new Dictionary<NodeBase, object>();

				foreach (NodeBase node in ceiling.TrivialDescendantNodes)
				{
					// Descendants of a node already being preserved are skipped, since preserving
					// that node covers its subtree.
					if (!IsTrivialDescendant(node, stylesToPreserve.Keys))
					{
						if (IsTrivialDescendant(node, nodes))
							nodesToClear.Add(node, null);
						else if (IsTrivialAncestor(node, nodes))
							nodesToClear.Add(node, null);
						else
							stylesToPreserve.Add(node, MergeAncestorStyles(node, ceiling, attributesLowered));
					}
				}

				//  Nodes outside the range keep the attributes they inherited
				//
				foreach (KeyValuePair<NodeBase, StyleInfo> pair in stylesToPreserve)
				{
					NodeBase node = pair.Key;
					StyleInfo style = pair.Value;

					// Formatting and block nodes take the preserved values into their own style;
					// other nodes get a wrapping span with them.
					if (node.IsFormattingNode || node is NodeBlock)
						StyleInfo.MergeStyles(node.Style, style);
					else
						node.InsertParentLevelNode(new NodeSpan(style.Clone()));

					changed = true;
				}

				Dictionary<NodeBase, NodeBase> replacements = new Dictionary<NodeBase, NodeBase>();
				foreach (NodeBase node in nodesToClear.Keys)
				{
					if (node.HasStyle)
						node.Style.RemoveAttributes(attributesLowered);

					NodeBase equivalent = node.GetEquivalentNodeAfterClearingAttributes(attributesLowered);
					if (equivalent != node)
						replacements[node] = equivalent;

					changed = true;
				}

				ReplaceNodesHelper(replacements);

				if (changed)
					this.DirtyElem(true);
			}
			finally
			{
				this.EndAtomicOperation(changed);
			}

			return changed;
		}

		/// <summary>
		/// Collects the effective style of nnInclusive from itself up to and including
		/// ceilingInclusive, then keeps only the listed attributes.
		/// </summary>
		private static StyleInfo MergeAncestorStyles(NodeBase nnInclusive, NodeBase ceilingInclusive, string[] attributes)
		{
			StyleInfo merged = new StyleInfo();
			MergeAncestorStylesHelper(merged, nnInclusive, ceilingInclusive.Parent, null);

			StyleInfo result = new StyleInfo();
			StyleInfo.MergeStylesHelper(result, merged, attributes, true, null);

			return result;
		}

		/// <summary>
		/// True when n lies below any of the given nodes.
		/// </summary>
		private static bool IsTrivialDescendant(NodeBase n, IEnumerable<NodeBase> ancestors)
		{
			foreach (NodeBase ancestor in ancestors)
			{
				if (n.IsDescendantOf(ancestor))
					return true;
			}

			return false;
		}

		private static bool IsTrivialAncestor(NodeBase n, IEnumerable<NodeBase> descendants)
		{
			foreach (NodeBase descendant in descendants)
			{
				if (n.IsAncestorOf(descendant))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Keeps overwriting the result while walking up, so the highest node that sets the
		/// attribute wins; null when none sets it.
		/// </summary>
		private static NodeBase GetTopMostAncestorWithStyleAttribute(NodeBase n, string attributeLowered)
		{
			NodeBase topMost = null;

			for (NodeBase node = n; null != node; node = node.Parent)
			{
				StyleInfo style = node.StyleIfAllocated;
				if (null != style && style.IsAttributeSet(attributeLowered))
					topMost = node;
			}

			return topMost;
		}

		/// <summary>
		/// Blocks touched by the selection, not just fully covered ones; with no selection or no
		/// block in it, the block of the caret's insert node.
		/// </summary>
		private IEnumerable<NodeBase> GetSelectedOrCurrentBlocksHelper()
		{
			IEnumerable<NodeBase> blocks = null;

			if (this.HasSelection)
				blocks = this.CaretInfoCache.GetBlockNodes(this.Selection, false);

			if (null == blocks)
			{
				NodeBlock block = this.GetCurrentBlockNode(this.CaretPosition);
				if (null != block)
					blocks = new NodeBase[] { block };
			}

			return blocks;
		}

		/// <summary>
		/// A null replacement removes the node; otherwise the node is replaced in its parent.
		/// </summary>
		private static void ReplaceNodesHelper(Dictionary<NodeBase, NodeBase> nodeReplacementTable)
		{
			foreach (KeyValuePair<NodeBase, NodeBase> pair in nodeReplacementTable)
			{
				NodeBase node = pair.Key;
				NodeBase replacement = pair.Value;

				if (null != replacement)
					node.ReplaceSelfWith(replacement);
				else
					node.RemoveSelf();
			}
		}

		#endregion	//	Styles

		#region Key press

		/// <summary>
		/// The snapshot is saved before the edit, and only when the last snapshot was not also a
		/// text insertion, so a typing run forms one undo step. A selection is deleted first, then
		/// the character is inserted with the state style, which is cleared afterwards so that only
		/// this character uses it.
		/// </summary>
		internal bool InternalProcessChar(char c)
		{
			if (this.ReadOnly)
				return false;

			ActionHistory.ActionBase snapshot = this.TakeSnapshot_InsertingText();
			if (null != snapshot)
				this.SaveSnapshot(snapshot);

			this.BeginAtomicOperation();
			try
			{
				if (this.HasSelection)
					this.Delete();

				this.InsertText(c.ToString(), this.CurrStyleInfo, true);
				this.SetStateStyleInfoHelper(null, true);
				this.ScrollCaretIntoView();
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return true;
		}

		/// <summary>
		/// Unicode control characters, such as backspace or carriage return arriving as characters,
		/// are not inserted.
		/// </summary>
		internal bool ProcessKeyPress(KeyPressEventArgs e)
		{
			if (UnicodeCategory.Control == char.GetUnicodeCategory(e.KeyChar))
				return false;

			return this.InternalProcessChar(e.KeyChar);
		}

		#endregion	//	Key press

		/// <summary>
		/// Point where the left button went down; OnDragMove measures the distance from it before a
		/// drag selection starts.
		/// </summary>
		private Point		 dragStartMouseLoc				= new Point();
		

		//  If true drag selection started.
		//  
		private bool					 dragSelectionStarted			= false;
		

		//  If true then client code is in BeginDrag, DragMove and EndDrag
		//
		private bool					 isDragging						= false;
		
		internal bool IsDragging
		{
			get { return this.isDragging; }
		}

		#region Drag

		//  Begins drag selection of the text.
		//
		internal void OnDragStart(Point mouseLoc)
		{
			// Mouse presses are ignored while an IME composition is active.
			if (this.Editor.CurrentIMEInfo.IsInComposition)
				return;

			//  Keep track of start point.
			//
			this.dragStartMouseLoc = mouseLoc;

			int pos = GetCaretPositionFromPoint(mouseLoc, true);
			// Holding Shift keeps the pivot, so a click extends the existing selection.
			bool clearSelection = (Control.ModifierKeys & Keys.Shift) != Keys.Shift;
			SetCaretPosHelper(pos, clearSelection);

			this.isDragging = true;
		}

		//  
		//  Starts scrolling if necessary.
		//
		internal void OnDragMove(Point mouseLoc)
		{
			if (this.isDragging)
			{
				//  Check to make sure that mouse has moved far enough before we define drag operation
				//
				if (!this.dragSelectionStarted)
				{
					int deltaX = mouseLoc.X - this.dragStartMouseLoc.X;
					int deltaY = mouseLoc.Y - this.dragStartMouseLoc.Y;

					// The squared distance must exceed 4, i.e. a move of more than 2 pixels: (2,
					// 1) gives 5 and starts the drag, (2, 0) gives 4 and does not.
					this.dragSelectionStarted = ((deltaX * deltaX + deltaY * deltaY) > 4);
				}

				if (this.dragSelectionStarted)
				{
					DragMove_SetCaretPosNearestToMouse(mouseLoc);

					//  Scroll while the mouse is outside the client rect
					//
					if (null != ScrollAreaElem)
					{
						Rectangle viewPort = this.ViewPort;
						if (!viewPort.Contains(mouseLoc))
						{
							//  Start scrolling. The timer keeps scrolling while the mouse
							//  stays outside the view port.
							//
							StartScrollTimer();
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves only the caret, keeping the pivot, so the selection follows the mouse.
		/// </summary>
		private void DragMove_SetCaretPosNearestToMouse(Point mouseLoc)
		{
			SetNearestCaretPos(mouseLoc, false, false);
		}

		//  Selects nearest caret position and optionally sets the pivot position and scrolls the new
		//  caret position into view
		//
		internal void SetNearestCaretPos(Point mouseLoc, bool setPivot, bool scrollCaretIntoView)
		{
			//  We are setting the caret directly. Bypass logic in SetCaretPosHelper method that finds
			//  nearest visible caret position.
			//

			int p = this.GetCaretPositionFromPoint(mouseLoc, true);
			this.CaretPosition = p;

			//  Next time we call click it will be a regular click - thus set pivot
			//
			if (setPivot)
				SetPivot();

			//  Scroll client area
			//
			if (scrollCaretIntoView)
				ScrollCaretIntoView();
		}

		//  Starts the timer that scrolls the text while the mouse is outside the view port.
		//
		private void StartScrollTimer()
		{
			// At most one timer exists: later calls do nothing while it runs, and it keeps running
			// until StopScrollTimer at drag end, even when the mouse comes back inside, in which
			// case each tick simply returns.
			if (null != this.ScrollAreaElem && null == scrollTimer)
			{
				scrollTimer = Utilities.CreateTimer();
				// Ticks every 50 ms; each axis's actual step rate is throttled further in
				// OnScrollTimerTick.
				scrollTimer.Interval = 50;
				scrollTimer.Tick += this.OnScrollTimerTick;

				scrollTimer.Start();
			}
		}

		private void StopScrollTimer()
		{
			if (null != scrollTimer)
			{
				scrollTimer.Tick -= this.OnScrollTimerTick;
				scrollTimer.Stop();
				scrollTimer.Dispose();
				scrollTimer = null;
			}
		}

		//  Handler of scroll timer's tick message. Scroll text towards current mouse
		//  location.
		//
		private void OnScrollTimerTick(object sender, EventArgs e)
		{
			// The element may be disposed or gone while the timer still ticks, so the tick then
			// does nothing.
			if (null == this.EmbeddableElem ||
				null == this.FormattedTextElem ||
				this.FormattedTextElem.Disposed ||
				null == this.ScrollAreaElem)
				return;

			//  Get mouse location
			//
			ScrollableAreaUIElement scrollableElem = this.ScrollAreaElem;
			Point p = this.FormattedTextElem.UIStateInfo.GetCurrMousePos();
			
			Rectangle r = this.ViewPort;
			if (r.Contains(p))
			{
				return;
			}

			//  Scroll
			//
			int[] scrollSteps = { 0, 10, 30, 100 };
			// GetStepIndex maps the pixel distance outside the view port to an index into these
			// intervals: 1 to 10 pixels waits over 400 ms between steps, 11 to 30 over 250 ms, 31
			// to 100 over 100 ms, and anything further over 50 ms, the timer's own interval.
			int[] scrollIntervalsInMS = { 500, 400, 250, 100, 50 };

			int stepIndexHoriz = -1;
			int stepIndexVert = -1;
			
			
			//  scroll horizontally
			//
			if (p.X < r.X)
				stepIndexHoriz = GetStepIndex(scrollSteps, r.X - p.X);
			else if (p.X > r.Right)
				stepIndexHoriz = GetStepIndex(scrollSteps, p.X - r.Right);

			//  scroll vertically
			//
			if (p.Y < r.Y)
				stepIndexVert = GetStepIndex(scrollSteps, r.Y - p.Y);
			else if (p.Y > r.Bottom)
				stepIndexVert = GetStepIndex(scrollSteps, p.Y - r.Bottom);
			
			
			DateTime dtLastReg = DateTime.Now;
			
			int scrollX = 0;
			int scrollY = 0;

			//  scroll horizontally
			//			
			if (stepIndexHoriz >= 0)
			{
				TimeSpan diff  = (dtLastReg - this.lastScrollTimeInMilliSecondsHoriz);				
				
				if (diff.TotalMilliseconds > scrollIntervalsInMS[stepIndexHoriz])
				{
					
					this.lastScrollTimeInMilliSecondsHoriz = dtLastReg;

					// Negative when the mouse is at or right of the view port's left edge (so
					// beyond its right edge), positive when it is left of it; each step is 20
					// pixels.
					int rightMost = p.X >= r.X ? -20 : 20;
					scrollX = rightMost;
				}				
			}
			
			//  scroll vertically
			//
			if (stepIndexVert >= 0)
			{
				TimeSpan diffVert = (dtLastReg - this.lastScrollTimeInMilliSecondsVert);
				if (diffVert.TotalMilliseconds > scrollIntervalsInMS[stepIndexVert])
				{
					this.lastScrollTimeInMilliSecondsVert = dtLastReg;

					// Same sign rule vertically: negative when the mouse is below the view port,
					// positive when above it.
					int downMost = p.Y >= r.Y ? -20 : 20;
					scrollY = downMost;
				}
			}

			// After a scroll the caret follows the mouse, so the selection grows with the scrolled
			// content.
			if ( scrollX != 0 || scrollY != 0 )
			{
				scrollableElem.Scroll(scrollX, scrollY);
				
				DragMove_SetCaretPosNearestToMouse(p);
			}
		}

		/// <summary>
		/// First index whose threshold is at least d, or the array length when d exceeds them all:
		/// d 25 gives 2 and d 150 gives 4.
		/// </summary>
		private static int GetStepIndex(int[] scrollSteps, int d)
		{
			for (int i = 0; i < scrollSteps.Length; ++i)
			{
				int curr = scrollSteps[i];
				if (curr >= d)
					return i;
			}

			return scrollSteps.Length;
		}

		//  Finish tracking
		//
		internal void OnDragEnd(Point mouseLoc)
		{
			OnDragEndHelper(mouseLoc, false);
		}

		//  Finish tracking
		//
		internal void OnDragEndHelper(Point mouseLoc, bool cancelled)
		{
			//  Stop drag timer
			//
			StopScrollTimer();

			// The timer is stopped even when no drag was in progress.
			if (this.isDragging)
			{
				dragSelectionStarted = false;
				this.isDragging = false;

				//  Position the caret at the last mouse position in case the last mouse move
				//  was not processed before the mouse was released.
				//
				if (!cancelled)
					this.SetNearestCaretPos(mouseLoc, false, true);
				else
					//  Set the pivot here
					//
					this.SetPivot();

			}
		}

		internal void OnDragCancel()
		{
			OnDragEndHelper(Point.Empty, true);
		}


		/// <summary>
		/// The pivot goes exactly to range.Start, while SetCaretPosHelper may move the end to the
		/// nearest visible position. Both moves happen in one atomic operation, so only one
		/// EditStateChanged is raised. Always returns true.
		/// </summary>
		private bool SelectRange(Range range)
		{
			this.BeginAtomicOperation();

			try
			{
				//  Set with pivot
				//
				this.PivotPosition = range.Start;
				this.SetCaretPosHelper(range.End, false);
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return true;
		}

		/// <summary>
		/// Only the left button selects; other buttons still cancel a pending drag.
		/// </summary>
		internal void OnDoubleClick(UIElement elem, Point mousePos, System.Windows.Forms.MouseButtons mouseButton)
		{
			//  Cancel potential drag since the second click of double click may be too long and be
			//  considered a drag operation
			//
			OnDragCancel();

			//  Process click
			//
			if (mouseButton == MouseButtons.Left)
				SelectNearestWordOrItemHelper(mousePos, elem);
		}

		/// <summary>
		/// Hit-tests the point as a double click, then selects the word or item there.
		/// </summary>
		internal bool SelectNearestWordOrItem(Point mousePos)
		{
			UIElement elemUnderMouse = this.FormattedTextElem.GetElementFromPoint(mousePos, UIElementInputType.MouseDoubleClick);
			return SelectNearestWordOrItemHelper(mousePos, elemUnderMouse);
		}

		private bool SelectNearestWordOrItemHelper(Point mousePos, UIElement elemUnderMouse)
		{
			// Images and horizontal rules are selected as one whole node; if that range is empty
			// the word search below runs instead.
			SectionUIElement sectionElementUnderMouse = (null == elemUnderMouse) ? null : (SectionUIElement)elemUnderMouse.GetAncestor(typeof(SectionUIElement));

			//  Images and horizontal rules are selected as a whole
			if (sectionElementUnderMouse is ImageSectionUIElement || sectionElementUnderMouse is HRUIElement)
			{
				Range r = this.CaretInfoCache.GetCaretRange(sectionElementUnderMouse.Node);
				if (!r.IsEmpty)
				{
					if (SelectRange(r))
						return true;
				}
			}

			int p = this.GetCaretPositionFromPoint(mousePos, false);
			if (p >= 0)
			{
				// The word leftwards of the position is tried first, then the word rightwards when
				// the left search finds nothing.
				Range r = GetWordHelper(p, true, true);
				if (r.IsEmpty)
					r = GetWordHelper(p, false, true);

				if (!r.IsEmpty)
				{
					//  Make sure the word is on the same line as the element under the mouse
					//
					SectionUIElement elemRet = this.GetElementContainingCaretPosition(r.Start);
					// The word is selected only when its element shares the line of the element
					// under the mouse, or when either line number is unknown (0 or less).
					if (null != elemRet &&
						(null == sectionElementUnderMouse || elemRet.LineNumber == sectionElementUnderMouse.LineNumber ||
						elemRet.LineNumber <= 0 ||
						sectionElementUnderMouse.LineNumber <= 0))
						return SelectRange(r);
				}
			}

			return false;
		}
		#endregion	//	Drag

		/// <summary>
		/// A right-click outside the selection moves the caret there and collapses the selection;
		/// inside it the selection is kept. An owner-supplied ContextMenu is shown first. A control
		/// that has its own ContextMenu, or a non-empty owner ContextMenuStrip, suppresses the
		/// built-in menu, which is otherwise shown unless ContextMenuItems is None.
		/// </summary>
		internal void ShowContextMenu(Point point)
		{
			//  If no selection set the caret nearest to the right-click point. If there is a
			//  selection - don't switch the caret
			//
			if (!this.IsPointOverSelection(point))
				SetNearestCaretPos(point, true, true);

			//  Check if owner overrided the context menu
			//
			ContextMenu contextMenu = this.Owner.GetContextMenu(this.OwnerContext);
			Control control = this.Owner.GetControl(this.OwnerContext);

			if (null != contextMenu && null != control)
			{
				contextMenu.Show(control, point);
				return;
			}

			//  Show internal menu if it is not overriden
			//
			if (null != control && control.ContextMenu != null)
				return;

			ContextMenuStrip menuStrip = this.Owner.GetContextMenuStrip(this.OwnerContext);
			if (null != menuStrip && !(menuStrip is IGEmptyContextMenuStrip))
				return;

			//  If an author doesn't provide with the context menu we still want to offer a basic
			//  menu to support bold, italic, and so on
			//
			if (Editor.ContextMenuItems != FormattedTextMenuItems.None)
				ContextMenu.Show(control, point);
		}
		/// <summary>
		/// Highest valid caret position, one less than the root's position count: 11 positions give
		/// 0..10. It falls below 0 only when the root has no positions.
		/// </summary>
		internal int MaxCaretPosition
		{
			get
			{
				return this.caretInfoCache.GetCaretPositionCount(this.RootNode) - 1;
			}
		}

		internal bool CanNavigateLeft()
		{
			return this.CaretPosition > 0;
		}

		internal bool CanNavigateRight()
		{
			return this.CaretPosition < this.MaxCaretPosition;
		}

		internal bool CanNavigateUp(PositionElementsCache cache)
		{
			return this.NavigateUpDownHelper(true, false, cache, false);
		}

		internal bool CanNavigateDown(PositionElementsCache cache)
		{
			return this.NavigateUpDownHelper(false, false, cache, false);
		}

		/// <summary>
		/// Collapses the selection to the caret; returns whether the pivot actually moved.
		/// </summary>
		internal bool SetPivot()
		{
			int p = this.PivotPosition;
			this.PivotPosition = this.CaretPosition;
			return this.PivotPosition != p;
		}

		/// <summary>
		/// Visible means some section element holds the position and allows the caret there.
		/// </summary>
		internal bool IsCaretPositionVisible(int caretPos)
		{
			SectionUIElement elem = this.GetElementContainingCaretPosition(caretPos);
			return (null != elem);
		}

		/// <summary>
		/// Steps one position at a time until a position has a section element; when none is found
		/// the result is -1 or MaxCaretPosition + 1. With MaxCaretPosition 0 it returns 0 without
		/// checking.
		/// </summary>
		internal int GetAdjacentVisibleCaretPosition(int caretPos, bool prev)
		{
			int maxCaretPos = this.MaxCaretPosition;
			if (0 == maxCaretPos)
				return maxCaretPos;

			while (caretPos >= 0 && caretPos <= maxCaretPos && !this.IsCaretPositionVisible(caretPos))
				caretPos += (prev) ? -1 : 1;

			return caretPos;
		}

		/// <summary>
		/// Searches backwards first and forwards only when nothing visible lies before the
		/// position.
		/// </summary>
		private int GetAdjacentVisibleCaretPosition(int caretPos)
		{
			int p = this.GetAdjacentVisibleCaretPosition(caretPos, true);
			if (p < 0)
				p = this.GetAdjacentVisibleCaretPosition(caretPos, false);

			return p;
		}

		/// <summary>
		/// -1 when no element holds the position.
		/// </summary>
		internal int GetLineNumber(int caretPos)
		{
			SectionUIElement elem = this.GetElementContainingCaretPosition(caretPos);
			if (null == elem)
				return -1;

			return elem.LineNumber;
		}

		internal bool NavigateLeft(bool setPivot)
		{
			return NavigateLeftRight(setPivot, true);
		}

		internal bool NavigateRight(bool setPivot)
		{
			return NavigateLeftRight(setPivot, false);
		}

		/// <summary>
		/// Moves by one position; SetCaretPosHelper then snaps to a visible one in the direction of
		/// travel.
		/// </summary>
		internal bool NavigateLeftRight(bool setPivot, bool left)
		{
			return this.SetCaretPosHelper(this.CaretPosition + (left ? -1 : 1), setPivot);
		}

		internal bool NavigateDown(bool setPivot, PositionElementsCache cache)
		{
			return NavigateUpDownHelper(false, setPivot, cache, true);
		}

		internal bool NavigateUp(bool setPivot, PositionElementsCache cache)
		{
			return NavigateUpDownHelper(true, setPivot, cache, true);
		}

		/// <summary>
		/// Aims from the caret rect, using the remembered column when one is set, and leaves out
		/// elements vertically overlapping the caret's line. The probe point is the caret's top
		/// edge going up and its bottom edge going down, and the closest section element in that
		/// direction gives the new position. With actuallyPerformOperation false nothing moves,
		/// which is how CanNavigateUp and CanNavigateDown test. If no line is found and setPivot is
		/// set, the selection collapses instead.
		/// </summary>
		internal bool NavigateUpDownHelper(bool up, bool setPivot, PositionElementsCache cache, bool actuallyPerformOperation)
		{
			Rectangle curr = this.CaretElement.Rect;
			if (this.HasNavigateUpDownCaretXPos)
				curr.X = this.NavigateUpDownCaretXPos;

			if (!curr.IsEmpty)
			{
				IEnumerable<UIElement> elems = this.ElemsWithCaretRanges;

				//  Exclude the elements on the caret's line
				//
				elems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(elems, new FormattedTextUtils.MeetsCriteriaComplement<UIElement>(new FilterVerticallyIntersectingElements(curr)));
				Point p = new Point(curr.X, up ? curr.Top : curr.Bottom);

				SectionUIElement elemRet = GetClosestSectionElem(elems, p, up ? FilterElementsBasedOnDirection.Direction.Above : FilterElementsBasedOnDirection.Direction.Below);
				if (null != elemRet)
				{
					int position = elemRet.GetCaretPositionFromPoint(cache, p);
					if (position >= 0)
					{
						bool success = true;
						if (actuallyPerformOperation)
							success = this.SetCaretPosHelper(position, setPivot);

						// Stored after the move because moving the caret resets it, so repeated Up
						// or Down keeps aiming at the column where the sequence began.
						this.NavigateUpDownCaretXPos = curr.X;
						return success;
					}
				}
			}

			// Reports success only if collapsing actually moved the pivot.
			if (setPivot && actuallyPerformOperation)
				return this.SetPivot();

			return false;
		}

		private ScrollableAreaUIElement ScrollAreaElem
		{
			get { return this.EmbeddableElem.ScrollableAreaElem; }
		}

		internal Point ScrollDelta
		{
			get
			{
				ScrollableAreaUIElement scrollableElem = this.ScrollAreaElem;
				return (null == scrollableElem) ? Point.Empty : scrollableElem.ScrollDelta;
			}
			set
			{
				ScrollableAreaUIElement scrollableElem = this.ScrollAreaElem;
				if (null != scrollableElem)
				{
					scrollableElem.SetScrollDelta(value);
				}
			}
		}

		/// <summary>
		/// Without a scrollable area the whole FormattedTextElem rect is the view port.
		/// </summary>
		internal Rectangle ViewPort
		{
			get
			{
				ScrollableAreaUIElement scrollableElem = this.ScrollAreaElem;
				return (null == scrollableElem) ? this.FormattedTextElem.Rect : scrollableElem.ViewPort;
			}
		}

		/// <summary>
		/// Kept relative to FormattedTextElem's left edge so it stays valid if the element moves; a
		/// negative stored value, including the -1 written by ResetNavigateUpDownCaretXPos, means
		/// no column is remembered.
		/// </summary>
		private int NavigateUpDownCaretXPos
		{
			get
			{
				Rectangle r = this.FormattedTextElem.Rect;
				return r.X + this.navigateUpDownCaretXPosRelative;
			}
			set
			{
				Rectangle r = this.FormattedTextElem.Rect;
				this.navigateUpDownCaretXPosRelative = value - r.X;
			}
		}
		private int			 navigateUpDownCaretXPosRelative		= -1;

		private bool HasNavigateUpDownCaretXPos
		{
			get { return this.navigateUpDownCaretXPosRelative >= 0; }
		}

		private void ResetNavigateUpDownCaretXPos()
		{
			this.navigateUpDownCaretXPosRelative = -1;
		}

		internal bool NavigatePageDown(bool setPivot, PositionElementsCache cache)
		{
			return NavigatePageUpDown(false, setPivot, cache);
		}

		internal bool NavigatePageUp(bool setPivot, PositionElementsCache cache)
		{
			return NavigatePageUpDown(true, setPivot, cache);
		}

		/// <summary>
		/// Picks the topmost or bottommost element fully inside the view port and moves to the
		/// point at the remembered column, or the caret's X, on that element's top edge. It moves
		/// only when that lands on a different line, so it returns false when the caret already
		/// sits on that first or last line. The pivot is never moved here.
		/// </summary>
		private bool MoveCaretToFirstLastLineHelper(bool first)
		{
			Rectangle r = this.ViewPort;

			IEnumerable<UIElement> elems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(this.ElemsWithCaretRanges, new FilterVerticallyConainedElements(r, false));
			UIElement elem;
			if (first)
				elem = FormattedTextUtils.GetMinimum(elems, new ElementLocationComparer(ElementLocationComparer.CompareType.Top));
			else
				elem = FormattedTextUtils.GetMaximum(elems, new ElementLocationComparer(ElementLocationComparer.CompareType.Bottom));

			if (null != elem)
			{
				Point p = this.HasNavigateUpDownCaretXPos ? new Point(this.NavigateUpDownCaretXPos, elem.Rect.Y) : new Point(this.CaretElement.Rect.X, elem.Rect.Y);
				int pos = this.GetCaretPositionFromPoint(p, false);

				if (pos >= 0)
				{
					int currLineNum = this.GetLineNumber(this.CaretPosition);
					int newLineNum = this.GetLineNumber(pos);

					if (newLineNum != currLineNum)
					{
						bool success = this.SetCaretPosHelper(pos, false);
						this.NavigateUpDownCaretXPos = p.X;
						return success;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// If the caret is already on the first or last visible line, the view scrolls by one
		/// view-port height and the move is tried again. Always returns true.
		/// </summary>
		internal bool NavigatePageUpDown(bool up, bool setPivot, PositionElementsCache cache)
		{
			//  try to move to first-last line first
			//
			if (!MoveCaretToFirstLastLineHelper(up))
			{
				Rectangle r = this.ViewPort;
				if (up)
					r.Y -= r.Height;
				else
					r.Y += r.Height;

				this.ScrollRectIntoView(r);

				this.MoveCaretToFirstLastLineHelper(up);
			}

			if (setPivot)
				this.SetPivot();

			return true;
		}

		internal bool NavigateLineBegin(bool setPivot, PositionElementsCache cache)
		{
			return NavigateLineBeginEnd(true, setPivot, cache);
		}

		internal bool NavigateLineEnd(bool setPivot, PositionElementsCache cache)
		{
			return NavigateLineBeginEnd(false, setPivot, cache);
		}

		/// <summary>
		/// Starts from the element holding the caret, or any element on the caret's row when the
		/// caret position is not visible. Then takes the leftmost or rightmost element on that row
		/// and moves to its first or last allowed position. If nothing is found and setPivot is
		/// set, the selection just collapses.
		/// </summary>
		internal bool NavigateLineBeginEnd(bool begin, bool setPivot, PositionElementsCache cache)
		{
			SectionUIElement retElem = this.GetElementContainingCaretPosition(this.CaretPosition);
			if (null == retElem)
			{
				//  The caret may not be visible so try finding any vertical-intersected elem
				//
				IEnumerable<UIElement> elems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(this.ElemsWithCaretRanges, new FilterVerticallyIntersectingElements(this.CaretElement.Rect));
				retElem = (SectionUIElement)FormattedTextUtils.GetFirstItem(elems);
			}

			if (null != retElem)
			{
				// try finding an element with allowable caret positions that is to the far-left / far-right
				// of the rectangle occupied by retElem, and use this element instead.
				IEnumerable<UIElement> elems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(this.ElemsWithCaretRanges, new FilterVerticallyIntersectingElements(retElem.Rect));

				SectionUIElement retElem2 = (begin) ? (SectionUIElement)FormattedTextUtils.GetMinimum(elems, new ElementLocationComparer(ElementLocationComparer.CompareType.Left)) :
					                               (SectionUIElement)FormattedTextUtils.GetMaximum(elems, new ElementLocationComparer(ElementLocationComparer.CompareType.Right));
				if (null != retElem2)
					retElem = retElem2;

				Range r = retElem.CaretRange;
				if (!r.IsEmpty)
				{
					int caretPosition = begin ? r.Start : r.End;

					//	Adjust for disallowed positions. We don't want to move the caret to some place where
					//	it does not belong.
					caretPosition = SectionUIElement.AdjustForDisallowedPositions(caretPosition, retElem.DisallowCaretPositions, r);

					if (caretPosition >= 0)
					{
						// CaretRange is relative to the element's node, so the node's start is
						// added to get the absolute position.
						caretPosition += this.GetNodeCaretStartPosition(retElem.Node);
						return this.SetCaretPosHelper(caretPosition, setPivot);
					}
				}
			}

			if (setPivot)
				return this.SetPivot();

			return false;
		}

		internal bool NavigateWordLeft(bool setPivot, PositionElementsCache cache)
		{
			return NavigateWordLeftRight(true, setPivot, cache);
		}

		internal bool NavigateWordRight(bool setPivot, PositionElementsCache cache)
		{
			return NavigateWordLeftRight(false, setPivot, cache);
		}

		/// <summary>
		/// Also turns caretPos into the offset inside the returned node; null for positions outside
		/// the tree or non-text nodes.
		/// </summary>
		private NodeText GetTextNode(ref int caretPos)
		{
			NodeBase node = this.CaretInfoCache.GetNodeWithCaretPosition(ref caretPos);
			if (caretPos < 0)
				return null;

			return node as NodeText;
		}

		/// <summary>
		/// By default the flags combine with OR, so a position matches when any listed test passes;
		/// adding CombineUsingAnd makes every listed test required.
		/// </summary>
		[Flags]
		private enum CaretPositionType
		{
			TextCharacter = 1, 
			NonTextCharacter = 1 << 1,
			SpaceCharacter	= 1 << 2, 
			NonSpaceCharacter	= 1 << 3,
			WordCharacter	= 1 << 4, 
			NonWordCharacter	= 1 << 5,
			CombineUsingAnd = 1 << 15

		}

		/// <summary>
		/// Positions outside the tree never match. Each test checks that the position is a valid
		/// character position of a text node; in OR mode the first passing test returns true, in
		/// AND mode the first failing test returns false.
		/// </summary>
		private bool IsCaretPositionOfType(int caretPos, CaretPositionType types)
		{
			int caretRelPos = caretPos;
			NodeBase node = this.CaretInfoCache.GetNodeWithCaretPosition(ref caretRelPos);
			if (caretRelPos < 0)
				return false;

			bool caretPositionOfTypeRequired = (0 != (CaretPositionType.CombineUsingAnd & types));
			bool caretPositionOfTypeNotRequired = !caretPositionOfTypeRequired;

			if (0 != (CaretPositionType.TextCharacter & types))
			{
				if (null != node as NodeText && ((NodeText)node).IsValidPosition(caretRelPos))
				{
					if (caretPositionOfTypeNotRequired)
						return true;
				}
				else if (caretPositionOfTypeRequired)
					return false;
			}

			if (0 != (CaretPositionType.NonTextCharacter & types))
			{
				bool r = !(node is NodeText);

				if (caretPositionOfTypeNotRequired && r)
					return true;
				else if (caretPositionOfTypeRequired && !r)
					return false;
			}

			if (0 != (CaretPositionType.SpaceCharacter & types))
			{
                NodeText nodeText = node as NodeText;
                bool r = null != nodeText && nodeText.IsValidPosition(caretRelPos) && nodeText.IsWhiteSpace(caretRelPos);
				if (caretPositionOfTypeNotRequired && r)
					return true;
				else if (caretPositionOfTypeRequired && !r)
					return false;
			}

			if (0 != (CaretPositionType.NonSpaceCharacter & types))
			{
                NodeText nodeText = node as NodeText;
                bool r = null != nodeText && nodeText.IsValidPosition(caretRelPos) && !nodeText.IsWhiteSpace(caretRelPos);
				if (caretPositionOfTypeNotRequired && r)
					return true;
				else if (caretPositionOfTypeRequired && !r)
					return false;
			}

			if (0 != (CaretPositionType.WordCharacter & types))
			{
                NodeText nodeText = node as NodeText;
				bool r = null != nodeText && nodeText.IsValidPosition(caretRelPos) && IsWordCharacter(nodeText.Text, caretRelPos);
				if (caretPositionOfTypeNotRequired && r)
					return true;
				else if (caretPositionOfTypeRequired && !r)
					return false;
			}

			if (0 != (CaretPositionType.NonWordCharacter & types))
			{
                NodeText nodeText = node as NodeText;
				bool r = null != nodeText  && nodeText.IsValidPosition(caretRelPos) && !IsWordCharacter(nodeText.Text, caretRelPos);
				if (caretPositionOfTypeNotRequired && r)
					return true;
				else if (caretPositionOfTypeRequired && !r)
					return false;
			}

			// Reaching here means no test decided: true in AND mode, where every test passed, and
			// false in OR mode, where none did.
			return caretPositionOfTypeRequired; 
		}

		/// <summary>
		/// Letters, digits and the apostrophe count as word characters, so a word with an
		/// apostrophe in it is one word; any index outside the text is not a word character.
		/// </summary>
		private static bool IsWordCharacter(string text, int index)
		{
            if (null != text && 0 <= index && index < text.Length)
            {
                char c = text[index];
                return (char.IsLetterOrDigit(c) || '\'' == c);
            }
            
			return false;
		}

		/// <summary>
		/// Moves while positions keep matching; the result can be -1 or MaxCaretPosition + 1 when
		/// the run reaches an end.
		/// </summary>
		private int SkipCaretPositionsHelper(int caretPos, bool left, CaretPositionType skipTypes)
		{
			int maxCaretPos = this.MaxCaretPosition;

			while (caretPos >= 0 && caretPos <= maxCaretPos && this.IsCaretPositionOfType(caretPos, skipTypes))
				caretPos += left ? -1 : 1;

			return caretPos;
		}

		/// <summary>
		/// Searching left starts from the position before the caret. Spaces are skipped first; then
		/// the run of word characters, or else of non-word characters, around that point becomes
		/// the range, plus one following space when includeSpaceAfter is set. Example: if positions
		/// 0 to 4 hold the characters of "ab cd" and the caret is 4, searching left gives Start 3,
		/// Length 2, i.e. "cd". Empty when no run is found within the tree.
		/// </summary>
		internal Range GetWordHelper(int caretPos, bool left, bool includeSpaceAfter)
		{
			int maxCaretPos = this.MaxCaretPosition;

			//  1. Skip any space characters in the reach
			//
			int topLimit = this.SkipCaretPositionsHelper(left ? caretPos - 1 : caretPos, left, CaretPositionType.SpaceCharacter);

			//  2. If we are at a word character select the word we are adjacent to,
			//  otherwise select the run of non-word characters.
			//
			bool needToSkipWordChars = !this.IsCaretPositionOfType(topLimit, CaretPositionType.WordCharacter);

			CaretPositionType skipType = needToSkipWordChars ? CaretPositionType.NonWordCharacter | CaretPositionType.CombineUsingAnd : CaretPositionType.WordCharacter;


			//  3. Skip word characters
			//
			int i1 = this.SkipCaretPositionsHelper(topLimit, true, skipType);
			int i2 = this.SkipCaretPositionsHelper(topLimit, false, skipType);

			// The leftward skip stops one position before the run, so i1 is moved forward unless
			// that position matches, which happens only when the skip left the tree.
			if (!this.IsCaretPositionOfType(i1, skipType))
				i1++;

			//  4. Include trailing space positions
			if (i1 < i2 && i1 >= 0 && i1 <= maxCaretPos && i2 >= 0 && i2 <= maxCaretPos)
			{
				if (includeSpaceAfter && this.IsCaretPositionOfType(i2, CaretPositionType.SpaceCharacter))
					i2++;

				return new Range(i1, i2 - i1);
			}

			return Range.Empty;
		}

		/// <summary>
		/// Leftwards the caret goes to the word's start; rightwards to its end, including one
		/// trailing space. With no word found it falls back to a single-position move.
		/// </summary>
		internal bool NavigateWordLeftRight(bool left, bool setPivot, PositionElementsCache cache)
		{
			int caretPos = this.CaretPosition;
			Range r = this.GetWordHelper(caretPos, left, !left);
			if (r.IsEmpty)
				return this.NavigateLeftRight(setPivot, left);
			else
				return this.SetCaretPosHelper(left ? r.Start : r.End, setPivot);
		}

		internal bool SetCaretPosHelper(int caretPos, bool setPivot)
		{
			return this.SetCaretPosHelper(caretPos, setPivot, DefaultableBoolean.Default);
		}

		/// <summary>
		/// prev picks the search direction for a visible position: explicit True or False, or by
		/// default backwards when the target is at or before the current caret. Snapping is skipped
		/// while elements are dirty, since visibility cannot be tested then. Returns whether the
		/// caret or the pivot moved.
		/// </summary>
		internal bool SetCaretPosHelper(int caretPos, bool setPivot, DefaultableBoolean prev)
		{
			this.BeginAtomicOperation();

			bool ret;
			try
			{
				int prevCaretPos	= this.CaretPosition;

				int prevPivotPos	= this.PivotPosition;

				//  Move the caret to the nearest visible caret position. This can only be
				//  done when the elements are up to date.
				//
				if (this.elementsDirty == false)
				{
					//  Search backwards if explicitly requested or if the caret moves backwards
					//
					bool prevVal;
					if (prev != DefaultableBoolean.Default)
						prevVal = (DefaultableBoolean.True == prev);
					else
						prevVal = (caretPos <= this.CaretPosition);

					caretPos = this.GetAdjacentVisibleCaretPosition(caretPos, prevVal);
				}

				this.CaretPosition = caretPos;

				if (setPivot)
					//  Next time we call click it will be a regular click - thus set pivot
					this.SetPivot();

				// Compared after setting, since clamping and snapping can leave both positions as
				// they were.
				ret = this.CaretPosition != prevCaretPos || this.PivotPosition != prevPivotPos;
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return ret;
		}
		
		/// <summary>
		/// An existing selection is kept; without one the pivot follows the caret.
		/// </summary>
		internal bool AdjustToNearestVisiblePosition(bool prev, bool verifyElemsIfNecessary)
		{
			int caretPos = this.CaretPosition;

			if (verifyElemsIfNecessary)
				this.VerifyElems();

			return SetCaretPosHelper(caretPos, !this.HasSelection, prev ? DefaultableBoolean.True : DefaultableBoolean.False);
		}

		/// <summary>
		/// Moves the caret and collapses the selection onto it.
		/// </summary>
		internal void SetCaretAndPivot(int position)
		{
			this.SetCaretPosHelper(position, true);
		}
		
		/// <summary>
		/// Created on first use; HasSpellCheckerTarget tests for it without creating one.
		/// </summary>
		internal SpellCheckerTarget SpellCheckerTarget
		{
			get
			{
				if (null == spellCheckerTarget)
					spellCheckerTarget = new SpellCheckerTarget(this);

				return spellCheckerTarget;
			}
		}
		
		
		internal bool HasSpellCheckerTarget
		{
			get { return null != spellCheckerTarget; }
		}

		#region Undo/redo

		internal void BeginAtomicOperation()
		{
			BeginAtomicOperation(false);
		}

		/// <summary>
		/// Only the outermost call takes a snapshot; nested calls just increase the depth.
		/// </summary>
		internal void BeginAtomicOperation(bool takeUndoSnapshot)
		{
			if (!AtomicOperationInProgress && takeUndoSnapshot)
				undoSnapshot = this.TakeSnapshotHelper(null);

			++this.atomicOperationCounter;
		}

		internal bool AtomicOperationInProgress
		{
			get { return 0 < this.atomicOperationCounter; }
		}

		internal void EndAtomicOperation()
		{
			EndAtomicOperation(false);
		}

		/// <summary>
		/// Extra ends beyond the matching begins are ignored. Only the end that brings the depth to
		/// zero stores the snapshot, verifies the caret and flushes events; a pending ValueChanged
		/// also raises EditStateChanged, so at most one of the two branches is needed.
		/// </summary>
		internal void EndAtomicOperation(bool storeUndoSnapshot)
		{
			if (AtomicOperationInProgress)
			{
				--this.atomicOperationCounter;

				if (!AtomicOperationInProgress)
				{
					//  Store the snapshot taken when the operation began
					//
					if (storeUndoSnapshot && null != this.undoSnapshot)
					{
						this.SaveSnapshot(this.undoSnapshot);
						this.undoSnapshot = null;
					}

					// We may need to do some caret positioning (since when an atomic operation is
					// in effect, we may not be able to properly position the caret) - this must be
					// done regardless of whether or not we need to raise any events.
					this.VerifyCaretAndSelection();

					if (this.needsToRaiseValueChanged)
						RaiseValueChangedEvent();
					else if (this.needsToRaiseEditStateChanged)
						RaiseEditStateChanged();

					this.needsToRaiseEditStateChanged = false;
					this.needsToRaiseValueChanged = false;
				}
			}
		}

		/// <summary>
		/// Raised only when this object is the editor's current EditInfo; other instances stay
		/// silent.
		/// </summary>
		internal void RaiseEditStateChanged()
		{
			if (this.Editor.EditInfo == this)
			{
				if (!this.AtomicOperationInProgress)
					this.Editor.OnEditStateChanged(new EditStateChangedEventArgs());
				else
					this.needsToRaiseEditStateChanged = true;
			}
		}

		/// <summary>
		/// EditStateChanged is requested as well, and the spell checker target, if created, is told
		/// the text changed before the editor's ValueChanged event.
		/// </summary>
		internal void RaiseValueChangedEvent()
		{
			if (this.Editor.EditInfo == this)
			{
				// always raise edit state change as well...
				this.RaiseEditStateChanged();

				if (!this.AtomicOperationInProgress)
				{
					if (this.HasSpellCheckerTarget)
						this.SpellCheckerTarget.RaiseTextChanged();

					this.Editor.RaiseValueChangedEvent();
				}
				else
					this.needsToRaiseValueChanged = true;
			}
		}
		/// <summary>
		/// Created on first use, so CurrentState and ClearUndoRedoHistory always have a history to
		/// query.
		/// </summary>
		private ActionHistory ActionHistory
		{
			get 
			{ 
				if (null == actionHistory)
					actionHistory = new ActionHistory(this);

				return actionHistory;
			}
		}

		/// <summary>
		/// Combines undo and redo availability from the history with whether a selection exists.
		/// </summary>
		internal FormattedLinkEditorState CurrentState
		{
			get
			{
				FormattedLinkEditorState curr = 0;

				bool disposeCache;
				PositionElementsCache p = CreatePositionElementsCache(out disposeCache);

				try
				{
					if (this.ActionHistory.CanUndo())
						curr |= FormattedLinkEditorState.CanUndo;

					if (this.ActionHistory.CanRedo())
						curr |= FormattedLinkEditorState.CanRedo;

					if (this.HasSelection)
						curr |= FormattedLinkEditorState.Selected;
				}
				finally
				{
					if (disposeCache)
						p.Dispose();
				}

				return curr;
			}
		}
		#endregion	//  Undo/redo

		internal SectionUIElement GetElementContainingCaretPosition(int caretPosition)
		{
			return this.GetElementContainingCaretPosition(caretPosition, true);
		}

		/// <summary>
		/// Between BeginCaching and EndCaching the sorted cached ranges are binary-searched;
		/// otherwise the elements are laid out if needed and the insert node's elements, then the
		/// containing node's, are searched. considerNodeCaretRangeEndValid lets a range's end
		/// position count as inside it.
		/// </summary>
		internal SectionUIElement GetElementContainingCaretPosition(int caretPosition, bool considerNodeCaretRangeEndValid)
		{
			if (null != this.cachedCaretRangeElementPairs)
			{
				//  Binary search the cached caret ranges
				//
				int low = 0;
				int high = cachedCaretRangeElementPairs.Count - 1;

				while (low <= high)
				{
					int med = low + (high - low) / 2;

					KeyValuePair<Range, TextSectionUIElement> curr = cachedCaretRangeElementPairs[med];
					Range currRange = curr.Key;
					if (currRange.Contains(caretPosition, considerNodeCaretRangeEndValid))
					{
						TextSectionUIElement currElem = curr.Value;

						int nodeCaretStartPos = this.GetNodeCaretStartPosition(currElem.Node);

						if (!currElem.DisallowCaretPositions.Contains(caretPosition - nodeCaretStartPos))
							return currElem;
					}


					// If the middle range holds the position but the caret is disallowed there,
					// the search continues by comparing starts, so a neighbouring range that
					// shares the position can still be found.
					if (currRange.Start < caretPosition)
						low = med + 1;
					else
						high = med - 1;
				}

				return null;
			}
			else
			{
				this.VerifyElems();

				//  Find nearest node with caret range
				//
				NodeBase node = this.CaretInfoCache.GetNodeWithCaretPositionNoRefParam(caretPosition);

				if (null == node)
					return null;

				//  First try the insert node
				//
				NodeBase insertNode = this.GetInsertNode(caretPosition, false);
				if (null != insertNode)
				{
					SectionUIElement sectionElem = this.GetElementContainingCaretPositionHelper(insertNode, caretPosition, considerNodeCaretRangeEndValid);
					if (null != sectionElem)
						return sectionElem;
				}

				//  Then the node containing the caret position
				//
				if (node != insertNode)
				{
					SectionUIElement sectionElem = this.GetElementContainingCaretPositionHelper(node, caretPosition, considerNodeCaretRangeEndValid);
					if (null != sectionElem)
						return sectionElem;
				}

				return null;
			}
		}

		/// <summary>
		/// Element caret ranges are node-relative, so the absolute position is shifted by the
		/// node's start before the containment and disallowed-position tests.
		/// </summary>
		private SectionUIElement GetElementContainingCaretPositionHelper(NodeBase node,
			int caretPosition, bool considerNodeCaretRangeEndValid)
		{
			foreach (LineItem lineItem in node.CachedLineItems)
			{
				//  Node items that are not successfully rendered are null.
				//
				if (null != lineItem)
				{
					SectionUIElement elem = lineItem.Elem as SectionUIElement;
					if (null != elem)
					{
						//  Validate the LineItem's portion range
						//
						Range r = elem.CaretRange;
						if (!r.IsEmpty)
						{
							int nodeCaretStartPos = this.GetNodeCaretStartPosition(elem.Node);

							if (r.Contains(caretPosition - nodeCaretStartPos, considerNodeCaretRangeEndValid) &&
								!elem.DisallowCaretPositions.Contains(caretPosition - nodeCaretStartPos))
								return elem;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// No element at the position gives an empty array; otherwise all elements on the same line
		/// as that element.
		/// </summary>
		internal IEnumerable<UIElement> GetLineElements(int caretPosition)
		{
			SectionUIElement clickedElem = this.GetElementContainingCaretPosition(caretPosition);

			return (null == clickedElem) ? new UIElement[0] : GetLineElements(this.ElemsWithCaretRanges, clickedElem.Rect);
		}

		/// <summary>
		/// Filters by the line number the section elements report.
		/// </summary>
		internal IEnumerable<UIElement> GetLineElementsForLine(int lineNumber)
		{
			// get all the ui elements that cover the specified line number. note - this will verify the elements
			// if necessary
			IEnumerable<UIElement> sectionElems = this.ElemsWithCaretRanges;

			return new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(sectionElems, new FilterSectionsByLineNumber(lineNumber));
		}

		internal Range GetLineRange(int caretPosition)
		{
			IEnumerable<UIElement> elems = this.GetLineElements(caretPosition);

			return GetCaretRange(elems);
		}

		/// <summary>
		/// Spans from the smallest start to the largest end of the non-empty element ranges, as the
		/// elements report them: 0..4 and 7..9 give Start 0, Length 9. No such element gives
		/// Range.Empty.
		/// </summary>
		internal static Range GetCaretRange(IEnumerable<UIElement> elems)
		{
			int start = -1;
			int end = -1;

			foreach (UIElement elem in elems)
			{
				SectionUIElement elemIfLine = elem as SectionUIElement;
				if (null != elemIfLine)
				{
					Range caretRange = elemIfLine.CaretRange;
					if (!caretRange.IsEmpty)
					{
						if (-1 == start)
						{
							start = caretRange.Start;
							end = caretRange.End;
						}
						else
						{
							start = Math.Min(start, caretRange.Start);
							end = Math.Max(end, caretRange.End);
						}
					}
				}
			}

			return (-1 != start && end - start >= 0) ? new Range(start, end - start) : Range.Empty;
		}

		//  Enumerates elems with .CaretRange != IsEmpty
		//
		internal IEnumerable<UIElement> ElemsWithCaretRanges
		{
			get
			{
				return new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(new FormattedTextUtils.CachedElementIterator(this.RootNode), new FilterSectionsWithNonEmptyRange());
			}
		}

		internal static SectionUIElement GetClosestSectionElemToLeft(IEnumerable<UIElement> elems, Point location)
		{
			return GetClosestSectionElem(elems, location, FilterElementsBasedOnDirection.Direction.Left);
		}

		internal static SectionUIElement GetClosestSectionElemToRight(IEnumerable<UIElement> elems, Point location)
		{
			return GetClosestSectionElem(elems, location, FilterElementsBasedOnDirection.Direction.Right);
		}

		internal static SectionUIElement GetClosestSectionElemAbove(IEnumerable<UIElement> elems, Point location)
		{
			return GetClosestSectionElem(elems, location, FilterElementsBasedOnDirection.Direction.Above);
		}

		internal static SectionUIElement GetClosestSectionElemBelow(IEnumerable<UIElement> elems, Point location)
		{
			return GetClosestSectionElem(elems, location, FilterElementsBasedOnDirection.Direction.Below);
		}

		//  Get the elements on the line at the location
		internal static IEnumerable<UIElement> GetLineElements(IEnumerable<UIElement> sectionElems, Point location)
		{
			return GetLineElements(sectionElems, new Rectangle(location, new Size(CARET_WIDTH, CARET_WIDTH)));
		}

		/// <summary>
		/// Uses the line number of the first vertically intersecting element that has one; a number
		/// above 0 selects every element on that line, while 0 or no number falls back to the
		/// intersecting set itself.
		/// </summary>
		internal static IEnumerable<UIElement> GetLineElements(IEnumerable<UIElement> sectionElems, Rectangle rect)
		{
			// get all the ui elements that cover the specified rectangle
			IEnumerable<UIElement> elemsForLine = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(sectionElems, new FilterVerticallyIntersectingElements(rect));

			// Use the line number of the first element that has one
			int lineNumber = 0;
			foreach (SectionUIElement elem in elemsForLine)
			{
				if (elem.LineNumber >= 0)
				{
					lineNumber = elem.LineNumber;
					break;
				}
			}

			return (lineNumber > 0) ? new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(sectionElems, new FilterSectionsByLineNumber(lineNumber)) : elemsForLine;
		}

		/// <summary>
		/// Keeps section elements lying in the given direction from location. Left and Right use
		/// the line at location; Above takes the line whose bottom is lowest and Below the line
		/// whose top is highest, then every element overlapping that line vertically. From that
		/// line it prefers the element whose right edge is furthest right among those starting left
		/// of location, else the leftmost one.
		/// </summary>
		private static SectionUIElement GetClosestSectionElem(IEnumerable<UIElement> elems, Point location, FilterElementsBasedOnDirection.Direction direction)
		{
			IMeetsCriteria<UIElement> criteria = new FormattedTextUtils.MeetsCriteriaChain<UIElement>(new FilterSectionElements(), new FilterElementsBasedOnDirection(location, direction), false);
			elems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(elems, criteria);

			SectionUIElement closest = null;
			IEnumerable<UIElement> lineElems = null;

			if (FilterElementsBasedOnDirection.Direction.Left == direction || FilterElementsBasedOnDirection.Direction.Right == direction)
			{
				lineElems = GetLineElements(elems, location);
			}
			else if (FilterElementsBasedOnDirection.Direction.Above == direction || FilterElementsBasedOnDirection.Direction.Below == direction)
			{
				//  Find the nearest line above/below
				//
				if (FilterElementsBasedOnDirection.Direction.Below == direction)
					closest = (SectionUIElement)FormattedTextUtils.GetMinimum(elems, new ElementLocationComparer(ElementLocationComparer.CompareType.Top));
				else if (FilterElementsBasedOnDirection.Direction.Above == direction)
					closest = (SectionUIElement)FormattedTextUtils.GetMaximum(elems, new ElementLocationComparer(ElementLocationComparer.CompareType.Bottom));

				if (null == closest)
					return null;

				lineElems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(elems, new FilterVerticallyIntersectingElements(closest.Rect));
			}

			//  Prefer the rightmost element to the left of the location, otherwise the leftmost element
			//
			IEnumerable<UIElement> leftElems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(lineElems, new FilterElementsBasedOnDirection(location, FilterElementsBasedOnDirection.Direction.Left));
			closest = (SectionUIElement)FormattedTextUtils.GetMaximum(leftElems, new ElementLocationComparer(ElementLocationComparer.CompareType.Right));
			if (null != closest)
				return closest;

			closest = (SectionUIElement)FormattedTextUtils.GetMinimum(lineElems, new ElementLocationComparer(ElementLocationComparer.CompareType.Left));
			return closest;
		}

		#region Nested types

		/// <summary>
		/// Half-open span [Start, End) of caret positions; a length of 0 or less counts as empty,
		/// and Empty is Start 0, Length 0.
		/// </summary>
		internal struct Range
		{
			private int start;
			private int length;

			internal Range(int start, int length)
			{
				this.start = start;
				this.length = length;
			}

			internal int Start
			{
				get { return this.start; }
				set { this.start = value; }
			}

			internal int Length
			{
				get { return this.length; }
				set { this.length = value; }
			}

			internal int End
			{
				get { return this.start + this.length; }
			}

			internal static Range Empty
			{
				get { return new Range(0, 0); }
			}

			internal bool IsEmpty
			{
				get { return this.length <= 0; }
			}

			/// <summary>
			/// Overlap of two ranges: 2..7 and 4..10 give Start 4, Length 3; touching or separate
			/// ranges give Empty.
			/// </summary>
			internal static Range Intersect(Range x, Range y)
			{
				int start = Math.Max(x.Start, y.Start);
				int end = Math.Min(x.End, y.End);
				if (start >= end)
					return Empty;

				return new Range(start, end - start);
			}

			internal void Intersect(Range x)
			{
				this = Intersect(this, x);
			}

			internal bool IntersectsWith(Range x)
			{
				return !Intersect(this, x).IsEmpty;
			}

			internal bool Contains(Range range)
			{
				return range.Start >= this.Start && range.End <= this.End;
			}

			internal bool Contains(int point)
			{
				return this.Contains(point, false);
			}

			/// <summary>
			/// includeEnd also accepts End itself: for Start 4, Length 5, point 9 is inside only
			/// when includeEnd is true.
			/// </summary>
			internal bool Contains(int point, bool includeEnd)
			{
				if (point >= this.Start && point < this.End)
					return true;

				return includeEnd && point == this.End;
			}

			/// <summary>
			/// Moves only the start; the length, and therefore the span's size, stays the same.
			/// </summary>
			internal void Offset(int delta)
			{
				this.start += delta;
			}

			/// <summary>
			/// Two ranges are equal only when both start and length match, so two different empty
			/// ranges are not equal.
			/// </summary>
			public bool Equals(Range xx)
			{
				return this.start == xx.start && this.length == xx.length;
			}

			public override bool Equals(object x)
			{
				return this.Equals((Range)x);
			}

			public override string ToString()
			{
				return "Start = " + this.start + ", Length = " + this.length;
			}

			/// <summary>
			/// Combines start and length with XOR, consistent with Equals comparing both fields.
			/// </summary>
			public override int GetHashCode()
			{
				return this.start ^ this.length;
			}
		}

		/// <summary>
		/// Caret positions of one node: its own prefix positions, then those of all its children,
		/// then its own postfix positions, starting at the absolute Position. The Relative ranges
		/// describe the same spans counted from the node's start.
		/// </summary>
		internal class NodeCaretInfo
		{
			private int position;
			private int prefixCount;
			private int childCount;
			private int postfixCount;

			internal NodeCaretInfo(int position, int prefixCount, int childCount, int postfixCount)
			{
				this.position = position;
				this.prefixCount = prefixCount;
				this.childCount = childCount;
				this.postfixCount = postfixCount;
			}

			internal int TotalCount
			{
				get { return this.prefixCount + this.childCount + this.postfixCount; }
			}

			internal int Position
			{
				get { return this.position; }
				set { this.position = value; }
			}

			internal int PrefixCount
			{
				get { return this.prefixCount; }
				set { this.prefixCount = value; }
			}

			internal int ChildCount
			{
				get { return this.childCount; }
				set { this.childCount = value; }
			}

			internal int PostfixCount
			{
				get { return this.postfixCount; }
				set { this.postfixCount = value; }
			}

			internal Range TotalRange
			{
				get { return new Range(this.Position, this.TotalCount); }
			}

			internal Range PrefixRange
			{
				get { return new Range(this.Position, this.PrefixCount); }
			}

			internal Range ChildRange
			{
				get { return new Range(this.Position + this.PrefixCount, this.ChildCount); }
			}

			internal Range PostfixRange
			{
				get { return new Range(this.Position + this.PrefixCount + this.ChildCount, this.PostfixCount); }
			}

			internal Range TotalRangeRelative
			{
				get { return new Range(0, this.TotalCount); }
			}

			internal Range PrefixRangeRelative
			{
				get { return new Range(0, this.PrefixCount); }
			}

			internal Range ChildRangeRelative
			{
				get { return new Range(this.PrefixCount, this.ChildCount); }
			}

			internal Range PostfixRangeRelative
			{
				get { return new Range(this.PrefixCount + this.ChildCount, this.PostfixCount); }
			}
		}

		/// <summary>
		/// Lazily filled map from each node under rootNode to its NodeCaretInfo. It is built in one
		/// pass on the first lookup after creation or DirtyCache, and stays unchanged until
		/// DirtyCache clears it, even if the tree changes in between.
		/// </summary>
		internal class NodeCaretInfoCache
		{
			private NodeBase rootNode;
			private Dictionary<NodeBase, NodeCaretInfo> cache;
			private int buildCounter;

			/// <summary>
			/// The build counter carries on from the previous cache, so a counter value observed
			/// earlier never repeats.
			/// </summary>
			internal NodeCaretInfoCache(NodeBase rootNode, NodeCaretInfoCache lastCache)
			{
				this.rootNode = rootNode;
				this.cache = new Dictionary<NodeBase, NodeCaretInfo>();

				if (null != lastCache)
					this.buildCounter = lastCache.buildCounter + 1;
			}

			internal NodeBase RootNode
			{
				get { return this.rootNode; }
			}

			/// <summary>
			/// Depth-first: each child starts right after its parent's prefix and its earlier
			/// siblings. Example: a node at 0 with prefix 1, children of 3 and 2 positions and
			/// postfix 1 places the children at 1 and 4 and totals 7.
			/// </summary>
			private int BuildCacheHelper(NodeBase node, int caretStartPos)
			{
				int prefixCount = node.PrefixCaretPositionCount;
				int childCount = 0;

				if (node.HasChildNodes)
				{
					foreach (NodeBase child in node.ChildNodes)
						childCount += this.BuildCacheHelper(child, caretStartPos + prefixCount + childCount);
				}

				NodeCaretInfo info = new NodeCaretInfo(caretStartPos, prefixCount, childCount, node.PostfixCaretPositionCount);
				this.cache[node] = info;

				return info.TotalCount;
			}

			/// <summary>
			/// Builds the map only when it is empty and returns the build counter, which goes up on
			/// every rebuild.
			/// </summary>
			internal int VerifyCache()
			{
				if (0 == this.cache.Count)
				{
					this.BuildCacheHelper(this.rootNode, 0);
					this.buildCounter++;
				}

				return this.buildCounter;
			}

			/// <summary>
			/// Clearing makes the next lookup rebuild from the current tree.
			/// </summary>
			internal void DirtyCache()
			{
				this.cache.Clear();
			}

			/// <summary>
			/// Unknown or null nodes give null.
			/// </summary>
			internal NodeCaretInfo GetNodeCaretInfo(NodeBase node)
			{
				this.VerifyCache();

				if (null == node)
					return null;

				NodeCaretInfo info;
				this.cache.TryGetValue(node, out info);
				return info;
			}

			internal Range GetCaretRange(NodeBase node)
			{
				NodeCaretInfo info = this.GetNodeCaretInfo(node);
				if (null == info)
					return Range.Empty;

				return info.TotalRange;
			}

			internal int GetCaretPosition(NodeBase node)
			{
				return this.GetCaretRange(node).Start;
			}

			internal int GetCaretPositionCount(NodeBase node)
			{
				return this.GetCaretRange(node).Length;
			}

			internal NodeBase GetNodeWithCaretPositionNoRefParam(int position)
			{
				return this.GetNodeWithCaretPosition(ref position);
			}

			internal NodeBase GetNodeWithCaretPosition(ref int position)
			{
				return this.GetNodeWithCaretPositionHelper(this.rootNode, ref position);
			}

			//  Returns the node with the caret position and converts the position to one relative to that node
			//
			internal NodeBase GetNodeWithCaretPositionHelper(NodeBase node, ref int position)
			{
				if (position >= 0 && position < node.PrefixCaretPositionCount)
					return node;

				// Example: a root with no prefix and children of 3 and 4 positions, asked for
				// position 5, skips the first child (5 - 3 = 2) and descends into the second with
				// position 2.
				position -= node.PrefixCaretPositionCount;

				for (NodeBase child = node.FirstChildNode; null != child; child = child.NextSiblingNode)
				{
					int count = this.GetCaretPositionCount(child);
					if (position < count)
						return this.GetNodeWithCaretPositionHelper(child, ref position);

					position -= count;
				}

				// Past all children the position may fall on the node's own postfix; beyond that
				// null is returned, with position reduced by everything skipped.
				if (position >= 0 && position < node.PostfixCaretPositionCount)
					return node;

				position -= node.PostfixCaretPositionCount;
				return null;
			}

			/// <summary>
			/// Climbs while the parent's whole range lies inside range, returning the highest such
			/// ancestor.
			/// </summary>
			internal NodeBase GetNodes_GetContainedAncestorNodes(NodeBase n, Range range)
			{
				for (NodeBase parent = n.Parent; null != parent && range.Contains(this.GetCaretRange(parent)); parent = n.Parent)
					n = parent;

				return n;
			}

			//  Returns the nodes intersecting the range along with the intersection relative to each node.
			//  If minimal is true, descendants of fully contained nodes are left out.
			//
			internal Dictionary<NodeBase, Range> GetNodes(Range range, bool minimal)
			{
				if (range.IsEmpty)
					return null;

				// Start and end nodes come from range.Start and the last included position, End -
				// 1.
				int startPos = range.Start;
				int endPos = range.End - 1;
				NodeBase startNode = this.GetNodeWithCaretPosition(ref startPos);
				NodeBase endNode = this.GetNodeWithCaretPosition(ref endPos);

				if (null == startNode || null == endNode)
					return null;

				NodeBase commonAncestor = NodeBase.GetCommonAncestor(startNode, endNode);
				if (null == commonAncestor)
					return null;

				// Climbing to fully covered ancestors lets the walk include wrappers that lie
				// entirely inside the range.
				commonAncestor = this.GetNodes_GetContainedAncestorNodes(commonAncestor, range);

				Dictionary<NodeBase, Range> result = new Dictionary<NodeBase, Range>();
				Dictionary<NodeBase, object> fullyContained = new Dictionary<NodeBase, object>();

				foreach (NodeBase node in commonAncestor.TrivialDescendantNodes)
				{
					Range nodeRange = this.GetCaretRange(node);
					Range intersection = Range.Intersect(range, nodeRange);

					// When minimal, descendants of a fully covered node are marked covered too and
					// left out of the result; this marking works only if a parent is visited
					// before its children.
					if (minimal && null != node.Parent && fullyContained.ContainsKey(node.Parent))
					{
						fullyContained.Add(node, null);
					}
					else if (!intersection.IsEmpty)
					{
						if (intersection.Contains(nodeRange))
							fullyContained.Add(node, null);

						// Stored ranges are relative to each node's start: range 5..9 over a node
						// spanning 4..12 is stored as Start 1, Length 4.
						intersection.Start = intersection.Start - nodeRange.Start;
						result.Add(node, intersection);
					}
				}

				return (result.Count > 0) ? result : null;
			}

			/// <summary>
			/// Non-minimal, so ancestors and descendants of covered nodes all appear.
			/// </summary>
			internal IEnumerable<NodeBase> GetIntersectingNodes(Range range)
			{
				Dictionary<NodeBase, Range> nodes = this.GetNodes(range, false);
				if (null == nodes)
					return null;

				return nodes.Keys;
			}

			/// <summary>
			/// Blocks among the intersecting nodes; onlyFullyIntersecting keeps only blocks whose
			/// whole range lies inside. Null rather than an empty list when there are none.
			/// </summary>
			internal IEnumerable<NodeBase> GetBlockNodes(Range range, bool onlyFullyIntersecting)
			{
				List<NodeBase> blocks = null;

				IEnumerable<NodeBase> nodes = this.GetIntersectingNodes(range);
				if (null != nodes)
				{
					foreach (NodeBase node in nodes)
					{
						if (node is NodeBlock)
						{
							if (!onlyFullyIntersecting || range.Contains(this.GetCaretRange(node)))
							{
								if (null == blocks)
									blocks = new List<NodeBase>();

								blocks.Add(node);
							}
						}
					}
				}

				return blocks;
			}

			/// <summary>
			/// Follows last children down from the root to the deepest last node.
			/// </summary>
			internal NodeBase GetLastNode()
			{
				NodeBase node = this.rootNode;
				while (node.HasChildNodes)
					node = node.LastChildNode;

				return node;
			}
		}

		/// <summary>
		/// Compares element rects by one edge; an optional parent comparer is consulted first, and
		/// this comparison only breaks its ties.
		/// </summary>
		private class ElementLocationComparer : IComparer<UIElement>
		{
			private CompareType compareType;
			private IComparer<UIElement> parent;

			internal ElementLocationComparer(CompareType compareType)
				: this(compareType, null)
			{
			}

			internal ElementLocationComparer(CompareType compareType, IComparer<UIElement> parent)
			{
				this.compareType = compareType;
				this.parent = parent;
			}

			public int Compare(UIElement x, UIElement y)
			{
				if (null != this.parent)
				{
					int result = this.parent.Compare(x, y);
					if (0 != result)
						return result;
				}

				Rectangle rectX = x.Rect;
				Rectangle rectY = y.Rect;

				switch (this.compareType)
				{
					case CompareType.Left:
						return rectX.Left.CompareTo(rectY.Left);
					case CompareType.Right:
						return rectX.Right.CompareTo(rectY.Right);
					case CompareType.Top:
						return rectX.Top.CompareTo(rectY.Top);
					case CompareType.Bottom:
						return rectX.Bottom.CompareTo(rectY.Bottom);
					default:
						return 0;
				}
			}

			internal enum CompareType
			{
				Left,
				Right,
				Top,
				Bottom
			}
		}

		/// <summary>
		/// Keeps section elements whose line number equals the given one; other elements never
		/// match.
		/// </summary>
		private class FilterSectionsByLineNumber : IMeetsCriteria<UIElement>
		{
			private int lineNumber;

			internal FilterSectionsByLineNumber(int lineNumber)
			{
				this.lineNumber = lineNumber;
			}

			public bool MeetsCriteria(UIElement item)
			{
				SectionUIElement elem = item as SectionUIElement;
				if (null != elem)
					return (this.lineNumber == elem.LineNumber);

				return false;
			}
		}


		/// <summary>
		/// Keeps section elements whose node has an allocated style floating left or right.
		/// </summary>
		internal class FilterFloatingSections : IMeetsCriteria<UIElement>
		{
			public bool MeetsCriteria(UIElement item)
			{
				NodeBase node = (item as SectionUIElement)?.Node;
				StyleInfo style = node?.StyleIfAllocated;
				if (null != style)
				{
					FloatType floatType = style.FloatType;
					return (FloatType.Left == floatType || FloatType.Right == floatType);
				}

				return false;
			}
		}

		internal class FilterSectionElements : IMeetsCriteria<UIElement>
		{
			public bool MeetsCriteria(UIElement item)
			{
				return null != item as SectionUIElement;
			}
		}

		// filters the section elements having a non-empty caret range.
		internal class FilterSectionsWithNonEmptyRange : IMeetsCriteria<UIElement>
		{
			/// <summary>
			/// Section elements with no caret positions, and all other elements, are rejected.
			/// </summary>
			public bool MeetsCriteria(UIElement item)
			{
				SectionUIElement elem = item as SectionUIElement;
				if (null != elem)
				{
					Range r = elem.CaretRange;
					return !r.IsEmpty;
				}

				return false;
			}
		}

		/// <summary>
		/// Keeps elements whose vertical extent overlaps the given rectangle or point, whatever
		/// their horizontal position.
		/// </summary>
		internal class FilterVerticallyIntersectingElements : IMeetsCriteria<UIElement>
		{
			private Point p;
			private Rectangle rect;
			private bool byRect;

			internal FilterVerticallyIntersectingElements(Point p)
			{
				this.p = p;
				this.byRect = false;
			}

			internal FilterVerticallyIntersectingElements(Rectangle rect)
			{
				this.rect = rect;
				this.byRect = true;
			}

			public bool MeetsCriteria(UIElement elem)
			{
				if (this.byRect)
					return FormattedTextUtils.IntersectsVertically(elem.Rect, this.rect);

				return FormattedTextUtils.IntersectsVertically(elem.Rect, this.p);
			}
		}

		/// <summary>
		/// Without allowIntersectingElems an element must lie wholly inside rect horizontally; with
		/// it any horizontal overlap is enough.
		/// </summary>
		internal class FilterHorizontallyContainedElements : IMeetsCriteria<UIElement>
		{
			private Rectangle rect;
			private bool allowIntersectingElems;

			internal FilterHorizontallyContainedElements(Rectangle rect, bool allowIntersectingElems)
			{
				this.rect = rect;
				this.allowIntersectingElems = allowIntersectingElems;
			}

			public bool MeetsCriteria(UIElement elem)
			{
				Rectangle r = elem.Rect;

				if (!this.allowIntersectingElems)
					return r.X >= this.rect.X && r.Right <= this.rect.Right;

				return r.Right > this.rect.X && r.X < this.rect.Right;
			}
		}

		/// <summary>
		/// Vertical counterpart of FilterHorizontallyContainedElements, with the same two modes.
		/// </summary>
		internal class FilterVerticallyConainedElements : IMeetsCriteria<UIElement>
		{
			private Rectangle rect;
			private bool allowIntersectingElems;

			internal FilterVerticallyConainedElements(Rectangle rect, bool allowIntersectingElems)
			{
				this.rect = rect;
				this.allowIntersectingElems = allowIntersectingElems;
			}

			public bool MeetsCriteria(UIElement elem)
			{
				Rectangle r = elem.Rect;

				if (!this.allowIntersectingElems)
					return r.Y >= this.rect.Y && r.Bottom <= this.rect.Bottom;

				return r.Bottom > this.rect.Y && r.Y < this.rect.Bottom;
			}
		}

		/// <summary>
		/// Tests one edge only, so an element straddling the point counts: for Above, any element
		/// whose top is above the point qualifies.
		/// </summary>
		private class FilterElementsBasedOnDirection : IMeetsCriteria<UIElement>
		{
			private Direction direction;
			private Point p;

			internal FilterElementsBasedOnDirection(Point p, Direction direction)
			{
				this.direction = direction;
				this.p = p;
			}

			public bool MeetsCriteria(UIElement elem)
			{
				Rectangle r = elem.Rect;

				switch (this.direction)
				{
					case Direction.Above:
						return r.Top < this.p.Y;
					case Direction.Below:
						return r.Bottom > this.p.Y;
					case Direction.Left:
						return r.Left < this.p.X;
					case Direction.Right:
						return r.Right > this.p.X;
					default:
						return false;
				}
			}

			internal enum Direction
			{
				Above,
				Below,
				Left,
				Right
			}
		}

		/// <summary>
		/// How much of a copied subtree's former ancestry CloneAncestors rebuilds around it.
		/// </summary>
		private enum IncludeAncestorNodes
		{
			None,
			FormattingNodesOnly,
			UptoBlockNodeWithFormatting,
			All
		}

		internal class FilterFormattingNodes : IMeetsCriteria<NodeBase>
		{
			public bool MeetsCriteria(NodeBase n)
			{
				return (null != n && n.IsFormattingNode);
			}
		}

		internal class FilterBlockNodes : IMeetsCriteria<NodeBase>
		{
			public bool MeetsCriteria(NodeBase item)
			{
				return null != item as NodeBlock;
			}
		}

		#endregion	//	Nested types

		#region input handling

		/// <summary>
		/// The start position of the selection. Calculated as Math.Min(CaretPosition, PivotPosition)
		/// </summary>
		public int SelectionStart
		{
			// Keeps the length: the caret goes to value and the pivot to value plus the old
			// length, both clamped; length 3 and value 10 give caret 10 and pivot 13.
			get { return Math.Min(this.CaretPosition, this.PivotPosition); }
			set
			{
				int len = this.SelectionLength;

				this.CaretPosition = value;
				this.PivotPosition = value + len;

				// mark that the selection changed externally since IE doesn't directly generate a
				// selection changed event in those scenarios
				selectionChangedExternallyFlag = true;

				if (null != this.Editor.IMENativeWindow)
					this.Editor.IMENativeWindow.VerifySelectionIsInComposition();
			}
		}

		/// <summary>
		/// The length of the currently selected text.. calculated as Math.Abs(CaretPosition - PivotPosition)
		/// </summary>
		/// <value>
		/// set will treat the start of the selection to be Min(CaretPosition, PivotPosition)
		/// </value>
		public int SelectionLength
		{
			get { return Math.Abs(this.CaretPosition - this.PivotPosition); }
			// Moves whichever end is larger: pivot 4 and caret 9 with value 2 give caret 6; the
			// result is clamped to MaxCaretPosition.
			set
			{
				// preserve the start of the selection, whether positioned at the caret or at the pivot
				if (this.PivotPosition <= this.CaretPosition)
					this.CaretPosition = this.PivotPosition + value;
				else
					this.PivotPosition = this.CaretPosition + value;

				// mark that the selection changed externally since IE doesn't directly generate a
				// selection changed event in those scenarios
				selectionChangedExternallyFlag = true;

				if (null != this.Editor.IMENativeWindow)
					this.Editor.IMENativeWindow.VerifySelectionIsInComposition();
			}
		}
		#endregion // input handling
		#region clipboard support

		/// <summary>
		/// Returns true if the object is in the middle of an ime composition string
		/// </summary>
		public bool IsIMECompositionActive
		{
			// Read from the editor's current IME information on each call.
			get { return this.Editor.CurrentIMEInfo.IsInComposition; }
		}

		/// <summary>
		/// Copies Selected content to the clipboard
		/// </summary>
		/// <returns></returns>
		public bool Copy()
		{
			// Returns false without a selection; otherwise whether a subtree could be built and
			// copied.
			if (this.HasSelection)
				return this.Copy(this.CurrentSelection);

			return false;
		}

		/// <summary>
		/// Cuts Selected content to the clipboard
		/// </summary>
		/// <returns></returns>
		public bool Cut()
		{
			// Deletes only after a successful copy, so a failed copy leaves the content untouched.
			if (this.Copy())
				return this.Delete();

			return false;
		}

		/// <summary>
		/// Pastes the clipboard content at the current selection
		/// </summary>
		/// <returns></returns>
		public bool Paste()
		{
			// Pastes at the caret, replacing any selection.
			return this.Paste(this.CaretPosition, true);
		}

		/// <summary>
		/// Deletes the selected content, or the content after the caret if nothing is selected.
		/// </summary>
		/// <returns></returns>
		public bool Delete()
		{
			return this.Delete(true);
		}
		#endregion // clipboard support

		#region selection related methods

		/// <summary>
		/// With a selection, adjustSelection extends it over a line break at the position right
		/// after it when that position is MaxCaretPosition - 1. Without one, deletes from the caret
		/// to the next visible position.
		/// </summary>
		internal bool Delete(bool adjustSelection)
		{
			Range curr = this.CurrentSelection;
			if (!curr.IsEmpty)
			{
				if (adjustSelection)
				{
					// If the selection ends just before a trailing line break, include the line break
					//
					int maxCaretPos = this.MaxCaretPosition;
					// Example: MaxCaretPosition 10 and a selection 4..9, with a line break at
					// position 9, deletes 4..10.
					if (curr.End == maxCaretPos - 1)
					{
						maxCaretPos = maxCaretPos - 1;
						NodeBase node = this.caretInfoCache.GetNodeWithCaretPosition(ref maxCaretPos);
						if (node is NodeBreakLine)
						{
							curr.Length = curr.Length + 1;
						}
					}
				}

				return this.Delete(curr);
			}
			else
			{
				int end		= this.CaretPosition;

				// Do not assume that all caret positions are visible if the elements are dirty
				//
				int start	= this.elementsDirty ? end : this.GetAdjacentVisibleCaretPosition(end, false);

				// Example: caret 5 with the next visible position 7 deletes Start 5, Length 2;
				// with dirty elements, or when the next visible position is the caret itself,
				// exactly one position is deleted.
				FormattedTextEditInfo.Range r = new FormattedTextEditInfo.Range(end, Math.Max(1, start - end));

				return this.Delete(r);
			}
		}

		/// <summary>
		/// Selects all content in the FormattedText control.
		/// </summary>
		public void SelectAll()
		{
			// Selects 0..MaxCaretPosition; an empty tree gives an empty selection.
			this.SelectRange(new Range(0, this.MaxCaretPosition));

			// mark that the selection changed externally since IE doesn't directly generate a
			// selection changed event in those scenarios
			selectionChangedExternallyFlag = true;
		}
		#endregion // selection related methods
		#region other public methods for page layout documents

		/// <summary>
		/// Returns the caret position from a point.  This can be used to determine if
		/// a user has clicked over a FormattedText control in a page layout document or not
		/// </summary>
		/// <param name="mouseLocation">The mouse location to convert to a caret position</param>
		/// <returns></returns>
		public int GetCaretPositionFromMouseLocation(Point mouseLocation)
		{
			// Lays out dirty elements first; a point outside all text gives 0.
			return this.GetCaretPositionFromPoint(mouseLocation, true);
		}

		/// <summary>
		/// Returns the rectangle of the caret for the specified caret position.
		/// Care should be taken when calling this method repeatedly in a loop as this call can be expensive
		/// </summary>
		/// <param name="caretPosition"></param>
		/// <returns></returns>
		public Rectangle GetCaretLocation(int caretPosition)
		{
			// The elements are laid out here, then the position is snapped to a visible one before
			// the rect is computed.
			this.VerifyElems();
			return this.GetCaretRect(caretPosition);
		}
		#endregion // other public methods for page layout documents

		/// <summary>
		/// Returns a string representation of an image for use inside the FormattedText control
		/// </summary>
		/// <param name="img"></param>
		/// <returns></returns>
		public string EncodeImage(Image img)
		{
			// Delegates to the parser's image encoding.
			return Parser.EncodeImage(img);
		}

		/// <summary>
		/// Returns an image given an image string encoded by EncodeImage
		/// </summary>
		/// <param name="imageData"></param>
		/// <returns></returns>
		public Image DecodeImage(string imageData)
		{
			return Parser.DecodeImage(imageData);
		}

		/// <summary>
		/// Inserts the specified formatted text string at the current caret position.
		/// An example insert may be: "&lt;b&gt;bold&lt;/b&gt; &lt;u&gt;underline&lt;/u&gt; &lt;a href='blah'&gt;link&lt;/a&gt;&lt;span style='float:right'&gt;My Profile&lt;/span&gt;"
		/// </summary>
		/// <param name="valueAsFormattedText"></param>
		public void InsertValue(string valueAsFormattedText)
		{
			// Throws the parse error, or a generic exception when the parsed node could not be
			// inserted.
			Exception error;
			this.InsertValue(valueAsFormattedText, out error);
			if (null != error)
				throw error;
		}

		/// <summary>
		/// Returns the current style info for the current selection or caret position
		/// </summary>
		/// <returns></returns>
		public StyleInfo GetCurrentStyle()
		{
			// Includes the pending state style on top of the selection's or caret's style.
			return this.ResolveCurrStyleInfo(true);
		}

		/// <summary>
		/// Clears the values of all inheritable attributes within the selected nodes
		/// </summary>
		public void ClearAllStyleAttributes()
		{
			// Clears every attribute listed in StyleInfo.InheritedAttributes.
			this.ClearStyleAttributes(StyleInfo.InheritedAttributes);
		}

		/// <summary>
		/// Clears the values of all specified attributes defined within the selected nodes
		/// </summary>
		/// <param name="attributes">Array of valid CSS properties</param>
		public void ClearStyleAttributes(string[] attributes)
		{
			this.ClearStyleAttributes(attributes, false);
		}

		/// <summary>
		/// Clears the values of all specified attributes defined within either the nodes that intersect the Selection range or the nodes that intersect the current
		/// caret position if there is no selection.
		/// </summary>
		/// <param name="attributes">Array of valid CSS properties</param>
		/// <param name="applyToBlocks">If true, the attributes specified are cleared only on block nodes within the selection range or block node that intersects the current caret position if there is no selection</param>
		public void ClearStyleAttributes(string[] attributes, bool applyToBlocks)
		{
			// Attribute names are lowercased, then one target is chosen: the selected or current
			// blocks, the selection, or, with neither, the state style. With no selection and no
			// state style nothing happens.
			if (null == attributes || attributes.Length == 0)
				return;

			attributes = Parser.ToLower(attributes);

			// if doing this on blocks, handle this case first
			if (applyToBlocks)
			{
				IEnumerable<NodeBase> blocks = this.GetSelectedOrCurrentBlocksHelper();
				if (null != blocks)
				{
					this.BeginAtomicOperation(true);

					bool nodesChanged = false;
					try
					{
						// Clears on each block and everything inside it; the snapshot is stored
						// only if something changed.
						nodesChanged = ClearAttributesOnDescendants(blocks, attributes, true);
						if (nodesChanged)
							this.DirtyElem(true);
					}
					finally
					{
						this.EndAtomicOperation(nodesChanged);
					}
				}
			}
			else if (this.HasSelection)
			{
				this.ClearAttributes(this.Selection, attributes);
			}
			else if (null != this.CurrStyleInfo)
			{
				// clear the state style
				StyleInfo newStyle = this.CurrStyleInfo.Clone();
				newStyle.RemoveAttributes(attributes);
				this.SetStateStyleInfoHelper(newStyle, true);
			}
		}

		/// <summary>
		/// Applies a style to the current selection range or caret position.
		/// </summary>
		/// <param name="styleString">A semicolon-delimited string listing CSS properties, e.g. "color:red; text-align:right; font-weight:bold;"</param>
		/// <param name="applyToBlocks">If true, the style will be applied to the block node that contains the selection range or the block node that contains the caret position if there is no selection</param>
		public void ApplyStyle(string styleString, bool applyToBlocks)
		{
			// Does nothing when the string parses to no style or to one with nothing to serialize.
			StyleInfo style = StyleInfo.Parse(styleString);
			if (style == null || !style.ShouldSerialize())
				return;

			// if doing this on blocks, handle this case first
			if (applyToBlocks)
			{
				IEnumerable<NodeBase> blocks = this.GetSelectedOrCurrentBlocksHelper();
				if (null != blocks)
				{
					this.BeginAtomicOperation(true);

					try
					{
						// Copies the style onto each block, then removes those attributes from the
						// blocks' descendants so inner formatting does not override it; one undo
						// step covers all blocks.
						foreach (NodeBlock block in blocks)
						{
							StyleInfo.CopyStyle(block.Style, style);
						}

						ClearAttributesOnDescendants(blocks, style.GetSetAttributes(true), false);
						this.DirtyElem(true);
					}
					finally
					{
						this.EndAtomicOperation(true);
					}
				}
			}
			else if (this.HasSelection)
			{
				this.ApplyStyle(this.Selection, style, true);
			}
			else
			{
				// apply to the state since nothing is selected
				StyleInfo dst = (null != this.CurrStyleInfo) ? this.CurrStyleInfo.Clone() : new StyleInfo();

				// only copy in properties, not attributes.
				StyleInfo.CopyStyle(dst, style);

				this.SetStateStyleInfoHelper(dst, true);
			}
		}

		#region Link related code

		/// <summary>
		/// Returns true if the currently selected content is convertible to an anchor node.
		/// </summary>
		public bool CanMakeSelectionIntoLink()
		{
			// Needs a selection, editable content and no link already in the selection;
			// MakeSubtreeHelper is run as a dry test that refuses selections crossing blocks.
			if (this.HasSelection && !this.ReadOnly && !this.DoesSelectionHaveContentOfType(ContentType.Link))
			{
				NodeBase subtree;
				return MakeSubtreeHelper(this.CaretInfoCache, this.Selection, out subtree, true, true, true, IncludeAncestorNodes.None);                
			}

			return false;
		}

		/// <summary>
		/// Makes the current selection navigable by wrapping it within an anchor node use the attributes in linkTagAsFormattedText
		/// </summary>
		/// <remarks>
		/// Before calling this method, call CanMakeSelectionIntoLink, to see if the selection can be wrapped in an anchor node.
		/// </remarks>
		/// <param name="linkTagAsFormattedText">An anchor tag without content, e.g. "&lt;a target='_view' href='...'&gt;"</param>
		public bool MakeSelectionIntoLink(string linkTagAsFormattedText)
		{
			// The snapshot taken here is stored at the end even when nothing is changed.
			this.BeginAtomicOperation(true);

			bool ret = false;
			NodeAnchor parent;

			try
			{
				if (this.CanMakeSelectionIntoLink())
				{
					// The tag must parse to an anchor with no children; anything else returns
					// false.
					parent = (FormattedTextUtils.ParseToNode(linkTagAsFormattedText) as NodeAnchor);

					// verify the given node is an anchor node and that it has no children
					if (null == parent || parent.HasChildNodes)
					{
						return false;
					}

					NodeBase subtree;
					ret = MakeSubtreeHelper(this.CaretInfoCache, this.Selection, out subtree, true, false, true, IncludeAncestorNodes.None);
					if (ret && null != subtree)
					{
						// a subtree that adds no formatting is replaced by the anchor, otherwise
						// the anchor is inserted as its parent
						if (FormattedTextUtils.ParseTreeMinimizer.IsNodeNOOP(subtree))
							subtree.ReplaceSelfWith(parent);
						else
							subtree.InsertParentLevelNode(parent);

						// The tree changed, so the cache is cleared and ValueChanged is raised,
						// deferred to the end of the atomic operation.
						this.DirtyElem(true);
						ret = true;
					}
				}
			}
			finally
			{
				this.EndAtomicOperation(true);
			}

			return ret;
        }
        #endregion // Link related code

        #region Actions

        /// <summary>
        /// Invokes the specified editor action.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool PerformAction(FormattedLinkEditorAction action)
        {
            // Runs with shift and control both false, so navigation never extends the selection.
            return this.PerformAction(action, false, false);
        }

        /// <summary>
        /// Returns true if the specified editor action can be performed.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool CanPerformAction(FormattedLinkEditorAction action)
        {
            // Uses the keyboard rules, not the stricter context-menu checks.
            return CanPerformAction(action, false, false, false);
        }
        #endregion // Actions

        #region Misc

        /// <summary>
        /// Returns the value of the currently selected content.
        /// </summary>
        /// <param name="raw"></param>
        /// <returns></returns>
        public string GetSelectedValueAsString(bool raw)
        {
            // Empty string when nothing is selected.
            return this.GetValueInRange(this.Selection, raw);
        }

        #endregion // Misc

        #region Dispose

        /// <summary>
        /// Releases the resources associated with the specified FormattedTextEditInfo
        /// </summary>
        public void Dispose()
        {
            // Resets the owner's cached value, stops the caret and auto-scroll timer, and marks
            // the elements for layout without raising ValueChanged.
            this.LinkEditorInfo?.ResetCachedValue();

            this.StopCaret();
            this.StopScrollTimer();
            this.DirtyElem(false, false);
        }
        #endregion // Dispose

        #region Context menu

        /// <summary>
        /// Opens the dialog to insert an image.
        /// </summary>
        public void ShowImageDialog()
        {
            // The false second argument performs the menu action instead of only testing it.
            EditContextMenu menu = this.ContextMenu;
            menu.ProcessMenuItemClickHelper(EditContextMenu_MenuItemTags.InsertImage, false, EditContextMenu.NULL_POINT);
        }

        /// <summary>
        /// Opens the dialog to edit fonts.
        /// </summary>
        public void ShowFontDialog()
        {
            EditContextMenu menu = this.ContextMenu;
            menu.ProcessMenuItemClickHelper(EditContextMenu_MenuItemTags.ChangeFont, false, EditContextMenu.NULL_POINT);
        }

        /// <summary>
        /// Opens the dialog to edit an existing link (if the current selection contains a link) or to insert a new link.
        /// </summary>
        public void ShowLinkDialog()
        {
            // A true second argument only asks whether the item applies; the dialog opens on the
            // call with false.
            EditContextMenu menu = this.ContextMenu;

            // Check to see if the selection contains a link.
            bool editLink = menu.ProcessMenuItemClickHelper(EditContextMenu_MenuItemTags.LinkSettings, true, EditContextMenu.NULL_POINT);

            if (editLink)
                // If so edit it
                menu.ProcessMenuItemClickHelper(EditContextMenu_MenuItemTags.LinkSettings, false, EditContextMenu.NULL_POINT);
            else
            {
                if (menu.ProcessMenuItemClickHelper(EditContextMenu_MenuItemTags.CreateLink, true, EditContextMenu.NULL_POINT))
                    // Else if we can create a link create it
                    menu.ProcessMenuItemClickHelper(EditContextMenu_MenuItemTags.CreateLink, false, EditContextMenu.NULL_POINT);
                else
                    // Otherwise insert a link
                    menu.ProcessMenuItemClickHelper(EditContextMenu_MenuItemTags.InsertLink, false, EditContextMenu.NULL_POINT);
            }
        }

        #endregion // Context menu

        #region Misc

        /// <summary>
        /// Clears the Undo/Redo History
        /// </summary>
        public void ClearUndoRedoHistory()
        {
            // Creates the history first if none exists yet, then empties it.
            this.ActionHistory.Clear();            
        }

        #endregion // Misc
    }
}
