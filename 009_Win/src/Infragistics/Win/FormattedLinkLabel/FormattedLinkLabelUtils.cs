using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;

using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region ActionHistory

	/// <summary>
	/// Manages the undo and redo stacks.
	/// </summary>
	internal class ActionHistory
	{
		#region Member Variables

		private FormattedTextEditInfo	editInfo;
		private ActionsCollection		undoActions;
		private ActionsCollection		redoActions;

		private bool					isPerformingAction;

		#endregion Member Variables

		#region Constructor

		internal ActionHistory( FormattedTextEditInfo editInfo )
		{
			this.editInfo = editInfo;
		}

		#endregion

		#region Properties Public

		internal FormattedTextEditInfo EditInfo
		{
			get { return this.editInfo; }
		}

		#endregion Properties Public

		#region Properties Private

		private ActionsCollection UndoActions
		{
			get 
			{
				if ( this.undoActions == null )
					this.undoActions = new ActionsCollection();

				return this.undoActions;
			}
		}

		internal bool HasUndoActions
		{
			get 
			{
				return this.undoActions != null &&
					   this.undoActions.Count > 0;
			}
		}

		internal void AddUndoAction( ActionBase action )
		{
			this.UndoActions.Push( action );

			if ( this.HasRedoActions )
				this.RedoActions.Clear();
		}


		private ActionsCollection RedoActions
		{
			get 
			{
				if ( this.redoActions == null )
					this.redoActions = new ActionsCollection();

				return this.redoActions;
			}
		}

		internal bool HasRedoActions
		{
			get 
			{
				return this.redoActions != null &&
					   this.redoActions.Count > 0;
			}
		}

		private ActionBase UndoActionOnQueue
		{
			get 
			{
				if ( ! this.HasUndoActions )
					return null;

				return this.UndoActions.Peek();
			}
		}

		private ActionBase RedoActionOnQueue
		{
			get 
			{
				if ( ! this.HasRedoActions )
					return null;

				return this.RedoActions.Peek();
			}
		}

		#endregion Properties Private

		#region Methods Public

		internal bool CanUndo()
		{
			ActionBase action = this.UndoActionOnQueue;

			return action != null &&
				   action.CanPerform( null );
		}

		internal bool CanRedo()
		{
			ActionBase action = this.RedoActionOnQueue;

			return action != null &&
				   action.CanPerform( null );
		}

		internal void Clear()
		{
			if ( this.HasUndoActions )
			{
				this.UndoActions.Clear();
				this.undoActions = null;
			}
			if ( this.HasRedoActions )
			{
				this.RedoActions.Clear();
				this.redoActions = null;
			}
		}

		#endregion Methods Public

		#region Undo / Redo

		internal bool IsPerformingAction
		{
			get { return this.isPerformingAction; }
		}

		internal bool Undo()
		{
			return this.HasUndoActions && 
				   this.UndoRedoHelper( null, this.UndoActions, this.RedoActions );
		}

		internal bool Redo()
		{
			return this.HasRedoActions && 
				   this.UndoRedoHelper( null, this.RedoActions, this.UndoActions );
		}

		private bool UndoRedoHelper( object actionContext, ActionsCollection xxStack, ActionsCollection yyStack )
		{
			ActionBase xxAction = xxStack.Pop();

			// The peeked action on the stack might not be able to perform, so keep popping until we find one that can.
			while ( ! xxAction.CanPerform( actionContext ) && xxStack.Count > 0 )
			{
				xxAction = xxStack.Pop();
			}

			return this.PerformActionHelper( actionContext, xxAction, yyStack );
		}

		#endregion Undo / Redo

		#region Performing Actions

		private bool PerformActionHelper( object actionContext, ActionBase action, ActionsCollection undoList )
		{
			bool prevIsPerformingAction = this.isPerformingAction;

			this.isPerformingAction = true;

			try
			{
				ActionBase undoAction;
				bool success = action.Perform( actionContext, out undoAction );

				if ( success )
				{
					if ( undoAction != null )
					{
						undoList.Push( undoAction );
					}
					else
					{
						this.Clear();
					}
				}
				return success;
			}
			finally
			{
				this.isPerformingAction = prevIsPerformingAction;
			}
		}

		internal bool PerformAction( object actionContext, ActionBase action )
		{
			return this.PerformActionHelper( actionContext, action, this.UndoActions );
		}

		#endregion Performing Actions

		#region ActionBase

		internal abstract class ActionBase
		{
			#region Data Members

			private ActionHistory	actionHistory;

			#endregion Data Members

			#region Abstract Methods

			/// <summary>
			/// Used to verify that this action can perform. Allows caller to see if a pair of undo/redo actions (of the same
			/// type) would perform.
			/// </summary>
			/// <param name="context"></param>
			/// <returns></returns>
			internal abstract bool CanPerform( object context );


			/// <summary>
			/// Performs this action
			/// </summary>
			/// <returns>
			/// True if the action was performed. The undoAction parameter receives the action that should go on the
			/// undo/redo stack or "null" if nothing needs to be saved.
			/// </returns>
			internal abstract bool Perform( object context, out ActionBase undoAction );

			#endregion Abstract Methods

			#region Constructor

			internal ActionBase( ActionHistory actionHistory )
			{
				if ( actionHistory == null )
					throw new ArgumentNullException();

				this.actionHistory = actionHistory;
			}

			#endregion Constructor

			#region Properties
			
			internal ActionHistory ActionHistory
			{
				get { return this.actionHistory; }
			}

			internal FormattedTextEditInfo EditInfo
			{
				get { return this.ActionHistory.EditInfo; }
			}

			#endregion Properties
		}

		#endregion ActionBase

		#region ActionsCollection

		private class ActionsCollection
		{
			private const int				MAX_ITEMS = 100;
			private List<ActionBase>		stack;

			internal ActionsCollection()
			{
				this.stack = new List<ActionBase>();
			}

			internal void Push( ActionBase action )
			{
				this.stack.Add( action );

				if ( this.Count > MAX_ITEMS )
				{
					this.stack.RemoveAt( 0 );
				}
			}

			internal ActionBase Peek()
			{
				return this.stack[ this.Count - 1 ];
			}

			internal ActionBase Pop()
			{
				ActionBase undoAction = this.Peek();
				this.stack.RemoveAt( this.Count - 1 );
				return undoAction;
			}

			internal int Count
			{
				get
				{
					return this.stack.Count;
				}
			}

			internal void Clear()
			{
				this.stack.Clear();
			}
		}

		#endregion ActionsCollection
	}

	internal class ActionFactory
	{
		private ActionFactory()
		{
		}
	
		internal class SnapshotAction : ActionHistory.ActionBase
		{
			private int										caretPos;
			private int										pivotPos;
			private Point									scrollDelta;
			private ParsedFormattedTextValue				value;

			private SnapshotAction( ActionHistory actionHistory, FormattedTextEditInfo editInfo )
				: base( actionHistory )
			{
				this.caretPos = editInfo.CaretPosition;
				this.pivotPos = editInfo.PivotPosition;
				this.scrollDelta = editInfo.ScrollDelta;
				this.value = editInfo.Value.Clone();
			}

			internal static SnapshotAction TakeSnapshot( ActionHistory actionHistory, FormattedTextEditInfo editInfo )
			{
				return new SnapshotAction( actionHistory, editInfo );
			}

			internal override bool CanPerform( object context )
			{
				return true;
			}

			internal override bool Perform( object context, out ActionHistory.ActionBase undoAction )
			{
				undoAction = null;
				bool success = false;

				if ( this.CanPerform( context ) )
				{
					FormattedTextEditInfo editInfo = this.EditInfo;
					undoAction = SnapshotAction.TakeSnapshot( this.ActionHistory, editInfo );

					editInfo.BeginAtomicOperation();
					try
					{
						editInfo.Value = this.value;
						editInfo.CaretPosition = this.caretPos;
						editInfo.PivotPosition = this.pivotPos;
						editInfo.ScrollDelta = this.scrollDelta;
						success = true;
					}
					finally
					{
						editInfo.EndAtomicOperation();
					}
				}

				return success;
			}
		}
	}

	#endregion ActionHistory

	#region SpellCheckerTarget
	internal class SpellCheckerTarget : ISpellCheckTarget
	{
		private FormattedTextEditInfo		editInfo;
		private int							verifiedVersion = -1;

		internal SpellCheckerTarget( FormattedTextEditInfo editInfo )
		{
			Utilities.VerifyNonNull( editInfo );
			this.editInfo = editInfo;
		}

		#region Cache mechanism

		private static void FillGaps( int[] arr, int gapIndicatorValue, int initialFillValue )
		{
			int valueToUse = initialFillValue;

			for ( int i = 0; i < arr.Length; i++ )
			{
				int val = arr[ i ];

				if ( val == gapIndicatorValue )
				{
					arr[ i ] = valueToUse;
				}
				else
					valueToUse = val;
			}
		}

		private string		m_text;
		private int[]		m_mapToRaw;
		private int[]		m_mapToCaret;

		private void VerifyCache()
		{
			FormattedTextEditInfo editInfo = this.editInfo;
			FormattedTextEditInfo.NodeCaretInfoCache caretInfo = editInfo.CaretInfoCache;
			int version = caretInfo.VerifyCache();
			if ( this.verifiedVersion == version )
				return;  // Cache is up-to-date
			this.verifiedVersion = version;
			int[] mapToRaw = new int[ 1 + editInfo.MaxCaretPosition ];
			// -1 indicates an invalid (i.e.. unmapped) character index.
			FormattedTextUtils.Initialize( mapToRaw, -1 );
			// Initialize the raw character counter. This variable will increment as we look at characters.
			int rawCharCounter = 0;
			StringBuilder textBuilder = new StringBuilder();

			// Build the text and mapToRaw arrays by processing the document.
			foreach ( NodeBase node in editInfo.RootNode.TrivialDescendantNodes )
			{
				string textToProcess = null;

				if ( node is NodeText )
				{
					NodeText nodeAsTextNode = node as NodeText;

					textToProcess = nodeAsTextNode.Text;
				}
				else if ( node is NodeBreakLine )
				{
					textToProcess = Parser.NEW_LINE;
				}
				else if ( ! node.IsFormattingNode && node.PrefixCaretPositionCount > 0 )
				{
					textToProcess = " ";
				}

				if ( textToProcess != null )
				{
					textBuilder.Append( textToProcess );

					// Map caret to raw character index

					int caretPos = editInfo.GetNodeCaretStartPosition( node );

					for ( int i = 0; i < textToProcess.Length; i++ )
					{
						mapToRaw[ caretPos + i ] = rawCharCounter++;
					}
				}
			}

			// now make sure the final char is set...
			for ( int i = mapToRaw.Length - 1; i >= 0; i-- )
			{
				if ( mapToRaw[ i ] >= 0 )	// '-1' check for 'invalid' character index
				{
					if ( 1 + i >= mapToRaw.Length )
						break;

					mapToRaw[ 1 + i ] = 1 + mapToRaw[ i ];
					break;
				}
			}

			FillGaps( mapToRaw, -1, 0 );

			// now create the map from raw index to caret index.
			int maxRawTextIndex = FormattedTextUtils.GetMinMax( mapToRaw, false, 1 );
			int[] mapToCaret = new int[ 1 + maxRawTextIndex ];
			FormattedTextUtils.Initialize( mapToCaret, -1 );
			for ( int i = 0; i < mapToRaw.Length; i++ )
			{
				int rawCharIndex = mapToRaw[ i ];
				if ( 0 > mapToCaret[ rawCharIndex ] )  // first time we've encountered this raw index
					mapToCaret[ rawCharIndex ] = i;
			}
			FillGaps( mapToCaret, -1, 0 );

			m_text = textBuilder.ToString();
			m_mapToCaret = mapToCaret;
			m_mapToRaw = mapToRaw;
		}

		internal int GetFirstVisibleCaretPosition( bool onlyTextCaretPositions )
		{
			// Create an enumerable that only returns section elements that are at least partially visible in the
			// control's display area.
			IEnumerable<UIElement> visibleSectionElements = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>( 
				this.editInfo.ElemsWithCaretRanges,
				new FormattedTextEditInfo.FilterVerticallyConainedElements( editInfo.ViewPort, 
					true //ignore horizontal scroll
					)
					);
			bool createdCache;
			PositionElementsCache pec = editInfo.CreatePositionElementsCache( out createdCache );

			try
			{
				int firstCaretPosition = -1;

				foreach ( SectionUIElement sectionElement in visibleSectionElements )
				{
					if ( onlyTextCaretPositions && ! ( sectionElement is TextSectionUIElement ) )
						continue;

					FormattedTextEditInfo.Range caretRange = sectionElement.CaretRange;
					int sectionStartCaretPos = caretRange.Start + this.editInfo.GetNodeCaretStartPosition( sectionElement.Node );

					if ( sectionStartCaretPos >= 0 )
					{
						if ( firstCaretPosition < 0 ||
							sectionStartCaretPos < firstCaretPosition )
						{
							firstCaretPosition = sectionStartCaretPos;
						}
					}
				}

				return Math.Max( 0, firstCaretPosition );
			}
			finally
			{
				if ( createdCache )
					pec.Dispose();
			}
		}


		private int MapToRaw( int caretPos )
		{
			this.VerifyCache();

			caretPos = Math.Max( 0, Math.Min( caretPos, this.m_mapToRaw.Length - 1 ) );

			return this.m_mapToRaw[ caretPos ];
		}

		private int MapToCaret( int rawTextIndex )
		{
			this.VerifyCache();
			
			rawTextIndex = Math.Max( 0, Math.Min( rawTextIndex, this.m_mapToCaret.Length - 1 ) );
			return this.m_mapToCaret[ rawTextIndex ];
		}
		#endregion Cache mechanism

		#region ISpellCheckTarget Members

		public string Text
		{
			get
			{
				this.VerifyCache();
				return this.m_text;
			}
		}

		private Rectangle GetCharRect( int characterPosition, out int textBaseLineOffset )
		{
			textBaseLineOffset = 0;

			Rectangle charLoc = Rectangle.Empty;

			// Map raw position to caret position
			int caretPos = this.MapToCaret( characterPosition );

			// Find out the section element containing this character position
			SectionUIElement sectionElement = this.editInfo.GetElementContainingCaretPosition( caretPos, false );

			if ( sectionElement != null &&
				sectionElement.Node != null )
			{
				bool createdPEC;
				PositionElementsCache pec = this.editInfo.CreatePositionElementsCache( out createdPEC );
				Font font = null;

				try
				{
					// Convert the caret position to be section node-relative.
					caretPos = caretPos - this.editInfo.GetNodeCaretStartPosition( sectionElement.Node );

					// If the caret position is before or at the beginning of this section element, there cannot be a character to
					// the left of this section element
					if ( caretPos < 0 )
						return charLoc;

					// Get the text size of the character located at this character position.
					FormattedTextEditInfo.Range caretRange = new FormattedTextEditInfo.Range( caretPos, 1 );

					charLoc = sectionElement.GetSelectionRect( pec, caretRange );

					// Move this rectangle by the rectangle's top-left corner.
					charLoc.Offset( sectionElement.Rect.Location );

					PositionElementsInfo info = new PositionElementsInfo( pec, null );
					
					// Get the maximum font ascent for this character. This is the overall height of the character.
					font = pec.GetFont( sectionElement.Node );
					int descent;
					PositionElementsCache.FontDimensions fontDimsFromCache;
					int height, ascent;

					if ( ! ( pec.IsCreatedForEditInfoCaching &&
						pec.CachedFontDimensions.TryGetValue( font, out fontDimsFromCache ) ) )
					{
						NodeText.TextLayoutInfo.GetDescentAndHeight( ref info, font, out height, out descent, out ascent );

						if ( pec.IsCreatedForEditInfoCaching )
						{
							fontDimsFromCache = new PositionElementsCache.FontDimensions( height, descent, ascent, false );
							pec.CachedFontDimensions[ font ] = fontDimsFromCache;
						}
					}
					else
					{
						height = fontDimsFromCache.Height;
						descent = fontDimsFromCache.Descent;
						ascent = fontDimsFromCache.Ascent;
					}

					textBaseLineOffset = charLoc.Height - descent;
				}
				finally
				{
					if ( createdPEC )
						pec.Dispose();
				}
			}

			return charLoc;
		}

		public int GetBaselineOffsetAtCharIndex( int characterPosition )
		{
			int baselineOffset;
			this.GetCharRect( characterPosition, out baselineOffset );
			return baselineOffset;
		}

		public int GetCharWidth( int characterPosition )
		{
			int baseline;
			Rectangle charRect = this.GetCharRect( characterPosition, out baseline );
			return charRect.Width;
		}

		public Point GetPointFromCharIndex( int characterPosition )
		{
			int ignore;
			Rectangle charRect = this.GetCharRect( characterPosition, out ignore );
			return charRect.Location;
		}

		public int GetCharIndexFromPoint( Point location )
		{
			// This is the caret position that contains the specified point.
			int caretPos = this.editInfo.GetCaretPositionFromMouseLocation( location );

			return this.MapToRaw( caretPos );
		}

		public int GetFirstVisibleCharIndex()
		{
			int caretPos = this.GetFirstVisibleCaretPosition( true );

			return this.MapToRaw( caretPos );
		}


		/// <summary>
		/// Occurs when the spell-checker needs to draw itself (errors) over the control.
		/// </summary>
		public event EventHandler ControlPaint;

		/// <summary>
		/// Occurs when the control has scrolled due to scroll bar interaction
		/// </summary>
		public event ScrolledEventHandler Scrolled;

		/// <summary>
		/// Occurs when the control's text has changed and all the error marks must
		/// be removed.
		/// </summary>
		public event EventHandler TextChanged;

		internal void RaiseScrolled( bool horizontal, bool scrollEnded )
		{
			ScrolledEventArgs e = new ScrolledEventArgs( horizontal ? Orientation.Horizontal : Orientation.Vertical, scrollEnded );
			if ( Scrolled != null )
				Scrolled( null, e );
		}

		internal void RaiseTextChanged()
		{
			if ( this.TextChanged != null )
				this.TextChanged( this, EventArgs.Empty );
		}

		public void BeginUpdate()
		{
			// Disable editing of the text box while the spell checker
			// is replacing some text
			editInfo.BeginAtomicOperation( true );

		}

		public void EndUpdate()
		{
			editInfo.EndAtomicOperation( true );
		}

		/// <summary>
		/// Scrolls the displayed contents of the text box so that the caret is in view.
		/// </summary>
		/// <param name="characterPosition"></param>
		public void EnsureCharacterInView( int characterPosition )
		{
			editInfo.ScrollCaretPositionIntoView( this.MapToCaret( characterPosition ) );
		}

		public void Replace( int startIndex, int length, string newText )
		{
			int caretPos = this.MapToCaret( startIndex );
			int textLength = this.MapToCaret( startIndex + length ) - caretPos;

			// Use the edit controller to replace the token located at the specified character indices
			// with the specified new text
			FormattedTextEditInfo.Range textToReplace = new FormattedTextEditInfo.Range( caretPos, textLength );

			editInfo.ReplaceWith( textToReplace, newText );
		}

		public void Undo()
		{
			this.editInfo.PerformAction( FormattedLinkEditorAction.Undo );
		}

		public bool CanUndo
		{
			get
			{
				return this.editInfo.CanPerformAction( FormattedLinkEditorAction.Undo );
			}
		}

		public Control Control
		{
			get
			{
				return this.editInfo.FormattedTextElem.Control;
			}
		}

		public bool IsUpdating
		{
			get
			{
				return this.editInfo.AtomicOperationInProgress;
			}
		}

		public Point Offset
		{
			get
			{
				Rectangle textElemRect = this.editInfo.FormattedTextElem.Rect;
				return textElemRect.Location;
			}
		}

		public string SelectedText
		{
			get
			{
				return this.editInfo.GetSelectedValueAsString( true );
			}
			set
			{
				this.editInfo.ReplaceSelectionWith( value );
			}
		}

		public int SelectionLength
		{
			get
			{
				int rawCaretPos = this.MapToRaw( this.editInfo.SelectionStart );
				int rawCaretPos2 = this.MapToRaw( this.editInfo.SelectionStart + this.editInfo.SelectionLength );
				return rawCaretPos2 - rawCaretPos;
			}
			set
			{
				int rawCaretPos = this.MapToRaw( this.editInfo.SelectionStart );
				int caretPos2 = rawCaretPos + value;
				this.editInfo.SelectionLength = this.MapToCaret(caretPos2) - this.editInfo.SelectionStart;
			}
		}

		public int SelectionStart
		{
			get
			{
				return this.MapToRaw( this.editInfo.SelectionStart );
			}
			set
			{
				this.editInfo.SelectionStart = this.MapToCaret( value );
			}
		}

		public Size Size
		{
			get
			{
				Rectangle textElemRect = this.editInfo.FormattedTextElem.Rect;
				return textElemRect.Size;
			}
		}

		public bool DrawsErrors
		{
			get
			{
				return true;
			}
		}

		#endregion
	}
	#endregion SpellCheckerTarget
}
