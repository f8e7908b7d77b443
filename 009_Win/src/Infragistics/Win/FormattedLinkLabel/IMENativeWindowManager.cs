/*
 * Routes Windows IME (input method) messages for a FormattedLinkEditor into the editor's own text,
 * so composition happens in place. A lazily created singleton manager keeps four dictionaries:
 * editor to control, control to editor, control to subclassing window, and controls waiting for a
 * handle. Entering edit mode either reuses the control's subclasser or creates one now or once the
 * handle exists. Handle destruction drops the subclasser and waits for a new handle, and disposal
 * unhooks everything. The nested IMENativeWindow's WndProc sends IME and mouse messages to
 * handlers that read the IMM context through InputMethodContext, split the text into styled
 * clauses and insert them at the composition start index.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region IMENativeWindowManager Class

	internal class IMENativeWindowManager
	{
		#region Member Instance Private Variables

		/// <summary>
		/// Created by Instance on first access and kept for the life of the process; every static
		/// entry point goes through it.
		/// </summary>
		private static IMENativeWindowManager instance;

		/// <summary>
		/// Maps an editor to the control it is editing in, so ExitEditMode can find the control
		/// from the editor alone; EditorList is the reverse map, and EnterEditMode fills both
		/// together.
		/// </summary>
		private ListDictionary controlList;
		private ListDictionary editorList;
		/// <summary>
		/// Maps a control to the IMENativeWindow attached to its current handle; the entry is
		/// removed when that handle is destroyed or the control is disposed, while leaving edit
		/// mode keeps it for reuse.
		/// </summary>
		private ListDictionary subclassList;
		/// <summary>
		/// Used as a set (key and value are the same control) of controls whose HandleCreated event
		/// is hooked, so EnterEditMode hooks a control at most once while it waits.
		/// </summary>
		private ListDictionary pendingHandleCreationList;

		#endregion // Member Instance Private Variables

		#region Private Methods

		/// <summary>
		/// Paired with RemoveWaitForHandleCreated, which unhooks the event and drops the set entry
		/// again.
		/// </summary>
		private void AddWaitForHandleCreated(Control control)
		{
			control.HandleCreated += new EventHandler(this.OnControlHandleCreated);

			this.PendingHandleCreationList[control] = control;
		}

		/// <summary>
		/// Builds a subclasser only if the control has none, then gives the result to whatever
		/// editor is currently mapped to the control. Unmanaged-code permission is asserted where
		/// Utilities.CanAssert allows, because IMENativeWindow link-demands it. A SecurityException
		/// is swallowed and leaves subclasser null, so the editor then receives null.
		/// </summary>
		private void CreateSubclasser(Control control)
		{
			IIMENativeWindow subclasser = (IIMENativeWindow)this.SubclassList[control];

			if (subclasser == null)
			{
				try
				{
					SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					if (Utilities.CanAssert)
						securityPermission.Assert();

					subclasser = this.CreateSubclasserUnsafe(control);

					// HandleDestroyed is hooked only when a new subclasser is made, which starts
					// the cycle OnControlHandleDestroyed, then AddWaitForHandleCreated, then
					// OnControlHandleCreated, then a fresh subclasser.
					control.HandleDestroyed += new EventHandler(this.OnControlHandleDestroyed);
				}
				catch (SecurityException)
				{
				}
			}

			FormattedLinkEditor editor = (FormattedLinkEditor)this.EditorList[control];
			if (editor != null)
				editor.IMENativeWindow = subclasser;
		}

		/// <summary>
		/// Records the window in SubclassList and attaches it to the control's existing handle;
		/// from then on that handle's messages pass through IMENativeWindow.WndProc.
		/// </summary>
		private IIMENativeWindow CreateSubclasserUnsafe(Control control)
		{
			IMENativeWindow imeWindow = new IMENativeWindow(control);

			this.SubclassList[control] = imeWindow;

			imeWindow.AssignHandle(control.Handle);

			return imeWindow;
		}

		/// <summary>
		/// Does nothing unless the editor reports edit mode and its element resolves to a hosting
		/// control. Otherwise it records both map directions and then reuses, creates or defers the
		/// subclasser.
		/// </summary>
		private void EnterEditMode(FormattedLinkEditor editor)
		{
			if (!editor.IsInEditMode)
				return;

			Control control = editor.ElementBeingEdited.Owner.GetControl(editor.ElementBeingEdited.OwnerContext);
			if (control == null)
				return;

			this.EditorList[control] = editor;
			this.ControlList[editor] = control;

			// A control that already has a subclasser shares it with the new editor. Returning
			// here also skips the Disposed hook below, which was added when the control first went
			// through this method.
			IIMENativeWindow subclasser = (IIMENativeWindow)this.SubclassList[control];
			if (subclasser != null)
			{
				editor.IMENativeWindow = subclasser;
				return;
			}

			// A subclasser cannot attach before the handle exists, so creation is deferred to
			// OnControlHandleCreated. A control already waiting needs nothing more, not even the
			// Disposed hook.
			if (!control.IsHandleCreated)
			{
				if (this.PendingHandleCreationList[control] != null)
					return;

				this.AddWaitForHandleCreated(control);
			}
			else
			{
				this.CreateSubclasser(control);
			}

			// Subclasser should watch the Disposed event 
			// in the case that the handle is attached to a control that is
			// not actually shown.
			//
			control.Disposed += new EventHandler(this.OnControlDisposed);
		}

		/// <summary>
		/// Reverses EnterEditMode for one editor: drops both map entries, clears the editor's IME
		/// window and stops any handle wait. The subclasser stays attached in SubclassList, so a
		/// later edit on the same control reuses it.
		/// </summary>
		private void ExitEditMode(FormattedLinkEditor editor)
		{
			Control control = this.ControlList[editor] as Control;
			if (control == null)
				return;

			if (control != null && this.EditorList.Contains(control))
				this.EditorList.Remove(control);

			if (editor != null && this.ControlList.Contains(editor))
				this.ControlList.Remove(editor);

			editor.IMENativeWindow = null;

			if (this.PendingHandleCreationList[control] != null)
				this.RemoveWaitForHandleCreated(control);
		}

		/// <summary>
		/// Runs when the control is disposed: stops any pending HandleCreated wait, forgets the
		/// subclasser and unhooks Disposed and HandleDestroyed. Unhooking with a newly built
		/// delegate works because delegate equality compares target and method.
		/// </summary>
		private void OnControlDisposed(object sender, EventArgs e)
		{
			this.RemoveWaitForHandleCreated(sender as Control);

			this.SubclassList.Remove(sender);

			Control control = sender as Control;
			if (control == null)
				return;

			control.Disposed -= new EventHandler(this.OnControlDisposed);
			control.HandleDestroyed -= new EventHandler(this.OnControlHandleDestroyed);
		}

		/// <summary>
		/// Deferred path: stops waiting first, so this handler runs only once per wait, then builds
		/// the subclasser and passes it to any editor mapped to the control.
		/// </summary>
		private void OnControlHandleCreated(object sender, EventArgs e)
		{
			this.RemoveWaitForHandleCreated(sender as Control);

			this.CreateSubclasser(sender as Control);
		}

		/// <summary>
		/// The old subclasser belonged to the destroyed handle, so it is forgotten and the control
		/// waits again; a recreated handle then gets a fresh subclasser through
		/// OnControlHandleCreated.
		/// </summary>
		private void OnControlHandleDestroyed(object sender, EventArgs e)
		{
			this.SubclassList.Remove(sender);

			Control control = sender as Control;
			if (control == null)
				return;

			control.HandleDestroyed -= new EventHandler(this.OnControlHandleDestroyed);
			this.SubclassList.Remove(control);
			this.AddWaitForHandleCreated(control);
		}

		/// <summary>
		/// Static entry point for the editor; forwards to the singleton.
		/// </summary>
		internal static void OnEnterEditMode(FormattedLinkEditor editor)
		{
			IMENativeWindowManager.Instance.EnterEditMode(editor);
		}

		/// <summary>
		/// Counterpart of OnEnterEditMode; forwards to the singleton.
		/// </summary>
		internal static void OnExitEditMode(FormattedLinkEditor editor)
		{
			IMENativeWindowManager.Instance.ExitEditMode(editor);
		}

		/// <summary>
		/// Removing an event handler that was never added has no effect, so this works whether or
		/// not the control was waiting.
		/// </summary>
		private void RemoveWaitForHandleCreated(Control control)
		{
			control.HandleCreated -= new EventHandler(this.OnControlHandleCreated);

			if (this.PendingHandleCreationList.Contains(control))
				this.PendingHandleCreationList.Remove(control);
		}

		/// <summary>
		/// Makes sure a control that already has a handle has a subclasser, passing it to any
		/// mapped editor; a control without a handle is left alone.
		/// </summary>
		internal static void VerifyNativeWindowWasCreated(Control control)
		{
			if (!control.IsHandleCreated)
				return;

			try
			{
				SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				if (Utilities.CanAssert)
					securityPermission.Assert();

				IMENativeWindowManager.Instance.CreateSubclasser(control);
				control.Disposed += new EventHandler(IMENativeWindowManager.Instance.OnControlDisposed);
			}
			catch (SecurityException)
			{
			}
		}

		#endregion // Private Methods

		#region Properties

		/// <summary>
		/// This property and the other map properties create their dictionary on first access, so
		/// the backing fields stay null until then.
		/// </summary>
		private ListDictionary ControlList
		{
			get
			{
				if (this.controlList == null)
					this.controlList = new ListDictionary();

				return this.controlList;
			}
		}

		private ListDictionary EditorList
		{
			get
			{
				if (this.editorList == null)
					this.editorList = new ListDictionary();

				return this.editorList;
			}
		}

		/// <summary>
		/// Creates the singleton on the first call of any static entry point.
		/// </summary>
		private static IMENativeWindowManager Instance
		{
			get
			{
				if (instance == null)
					instance = new IMENativeWindowManager();

				return instance; 
			}
		}

		private ListDictionary SubclassList
		{
			get
			{
				if (this.subclassList == null)
					this.subclassList = new ListDictionary();

				return this.subclassList;
			}
		}

		private ListDictionary PendingHandleCreationList
		{
			get
			{
				if (this.pendingHandleCreationList == null)
					this.pendingHandleCreationList = new ListDictionary();

				return this.pendingHandleCreationList; 
			}
		}

		#endregion // Properties

		#region IMENativeWindow

		/// <summary>
		/// Subclasses a control's handle for IME handling. The LinkDemand requires callers to hold
		/// unmanaged-code permission, which is why the manager asserts it before creating and
		/// attaching one.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		private sealed class IMENativeWindow : NativeWindow, IIMENativeWindow
		{
			#region Private Variables

			private Control control;
			private FormattedLinkEditor editor;
			/// <summary>
			/// Editor text index where the current composition starts, or -1 when none is recorded;
			/// at -1 the CompositionStartIndex property falls back to the selection start.
			/// </summary>
			private int compositionStartIndex = -1;
			/// <summary>
			/// Number of characters of the still-open composition currently in the editor text;
			/// ClearCompositionInEditor deletes that many characters from the start index.
			/// </summary>
			private int compositionLength;

			/// <summary>
			/// Set by WM_IME_SETCONTEXT when the context already holds composition text. While it
			/// is set, WM_IME_COMPOSITION gets default handling, and WM_IME_ENDCOMPOSITION clears
			/// the flag.
			/// </summary>
			private bool isPreExistingCompositionActive;

			/// <summary>
			/// Message id cached by MSIMEMouseOperationId; -1 means it has not been registered yet.
			/// </summary>
			private static int msIMEMouseOperationId = -1;

			/// <summary>
			/// Button flags ORed into the low bits of the value SendMSMSIMEMouseOperation sends;
			/// the character offset sits above bit 16.
			/// </summary>
			private const int IMEMouseLButton = 0x1;
			private const int IMEMouseRButton = 0x2;
			private const int IMEMouseMButton = 0x4;

			private const string MSIMEMouseOperationName = "MSIMEMouseOperation";

			/// <summary>
			/// Per-character composition attribute bytes, turned into editor text styles by
			/// GetTextStyle.
			/// </summary>
			private const byte AttrInput = 0;
			private const byte AttrTargetConverted = 1;
			private const byte AttrConverted = 2;
			private const byte AttrTargetNotConverted = 3;
			private const byte AttrInputError = 4;
			private const byte AttrFixedConverted = 5;

			/// <summary>
			/// Read-string and read-clause flags that InputMethodContext passes to
			/// ImmGetCompositionString.
			/// </summary>
			private const int GcsCompReadAttr = 0x0002;
			private const int GcsCompReadClause = 0x0004;
			private const int GcsResultReadClause = 0x0400;

			/// <summary>
			/// WM_IME_REQUEST subcode answered in ProcessWM_IME_REQUEST with a RECONVERTSTRING
			/// holding the control text.
			/// </summary>
			private const int ImrDocumentFeed = 0x0007;

			#endregion // Private Variables

			#region Constructor

			public IMENativeWindow(Control control)
			{
				this.control = control;
			}

			#endregion // Constructor

			#region Member Instance Overrides

			/// <summary>
			/// Messages go straight to default handling when no editor is set, or when in-place IME
			/// editing is off and no composition is active. Otherwise a handler returning true
			/// fully replaces default processing. A handler returning false runs first and default
			/// processing follows; WM_KILLFOCUS, for example, completes the composition and still
			/// reaches the control.
			/// </summary>
			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				if (this.editor == null)
				{
					base.WndProc(ref m);
					return;
				}

				// An active composition keeps the handlers running even with
				// EnableInPlaceIMEEditing off, until WM_IME_ENDCOMPOSITION clears IsInComposition.
				if (!FormattedLinkEditor.EnableInPlaceIMEEditing &&
					!this.editor.CurrentIMEInfo.IsInComposition)
				{
					base.WndProc(ref m);
					return;
				}

				bool messageWasProcessed = false;

				switch (m.Msg)
				{
					case NativeWindowMethods.WM_KILLFOCUS:
						{
							messageWasProcessed = this.ProcessWM_KILLFOCUS(ref m); 
							break;
						}
					case NativeWindowMethods.WM_LBUTTONDOWN:
						{
							messageWasProcessed = this.ProcessWM_LBUTTONDOWN(ref m);
							break;
						}
					case NativeWindowMethods.WM_IME_COMPOSITION:
						{
							messageWasProcessed = this.ProcessWM_IME_COMPOSITION(ref m);
							break;
						}
					case NativeWindowMethods.WM_IME_ENDCOMPOSITION:
						{
							messageWasProcessed = this.ProcessWM_IME_ENDCOMPOSITION(ref m);
							break;
						}
					case NativeWindowMethods.WM_IME_REQUEST:
						{
							messageWasProcessed = this.ProcessWM_IME_REQUEST(ref m);
							break;
						}
					case NativeWindowMethods.WM_IME_SETCONTEXT:
						{
							messageWasProcessed = this.ProcessWM_IME_SETCONTEXT(ref m);
							break;
						}
					case NativeWindowMethods.WM_IME_STARTCOMPOSITION:
						{
							messageWasProcessed = this.ProcessWM_IME_STARTCOMPOSITION(ref m);
							break;
						}
					case NativeWindowMethods.WM_LBUTTONUP:
					case NativeWindowMethods.WM_MBUTTONUP:
					case NativeWindowMethods.WM_RBUTTONUP:
						{
							messageWasProcessed = this.ProcessMouseUpMessage(ref m);
							break;
						}
					case NativeWindowMethods.WM_MOUSEMOVE:
						{
							messageWasProcessed = this.ProcessWM_MOUSEMOVE(ref m); 
							break;
						}
					case NativeWindowMethods.WM_RBUTTONDOWN:
					case NativeWindowMethods.WM_MBUTTONDOWN:
						{
							messageWasProcessed = this.ProcessMouseDownMessage(ref m);
							break;
						}
				}

				if (!messageWasProcessed)
					base.WndProc(ref m);
			}

			#endregion // Member Instance Overrides

			#region Public Members

			/// <summary>
			/// Both methods return false when there is no context or no composition text.
			/// CPS_CANCEL makes the IME discard the composition, while CPS_COMPLETE in
			/// CompleteComposition makes it commit.
			/// </summary>
			public bool CancelComposition()
			{
				using (InputMethodContext context = InputMethodContext.CreateContext(this))
				{
					return context.IsValid && context.CompleteComposition(true);
				}
			}

			public bool CompleteComposition()
			{
				using (InputMethodContext context = InputMethodContext.CreateContext(this))
				{
					return context.IsValid && context.CompleteComposition(false);
				}
			}

			/// <summary>
			/// The editor whose EditInfo the handlers read and change; null makes WndProc pass
			/// every message through.
			/// </summary>
			public void SetEditor(FormattedLinkEditor editor)
			{
				this.editor = editor;
			}

			/// <summary>
			/// Commits the composition when the selection leaves the composed range, with the end
			/// bound inclusive. Example: start 10 and length 4 cover 10 to 14; a selection at 12 of
			/// length 2 ends at 14 and is kept, while a selection starting at 9 completes the
			/// composition.
			/// </summary>
			public void VerifySelectionIsInComposition()
			{
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return;

				FormattedTextEditInfo editInfo = this.editor.EditInfo;

				if (this.CompositionStartIndex <= editInfo.SelectionStart &&
					editInfo.SelectionStart + editInfo.SelectionLength <= this.CompositionStartIndex + this.compositionLength)
					return;

				this.CompleteComposition();
			}

			#endregion // Public Members

			#region Private Members

			/// <summary>
			/// Nothing is deleted while the length is 0, as before the first composition update.
			/// </summary>
			private void ClearCompositionInEditor()
			{
				if (this.compositionLength > 0)
					this.editor.EditInfo.Delete(new FormattedTextEditInfo.Range(this.CompositionStartIndex, this.compositionLength));
			}

			/// <summary>
			/// Puts the committed result string before the still-open composition string and joins
			/// their clause arrays in the same order. Example: result "ab" with 1 clause and
			/// composition "cd" with 2 clauses give "abcd" with 3 clauses. Either input may be
			/// null; the outputs are never null and become an empty string and empty array when
			/// both strings are null.
			/// </summary>
			private void CombineCompositions(string resultString, string compositionString, 
				ClauseInfo[] resultStrClauses, ClauseInfo[] compClauses,
				out string finalString, out ClauseInfo[] finalClauses)
			{
				if (resultString == null)
				{
					finalString = compositionString;
					finalClauses = compClauses;
				}
				else if (compositionString == null)
				{
					finalString = resultString;
					finalClauses = resultStrClauses;
				}
				else
				{
					finalString = resultString + compositionString;

					// A string that came without clause info adds no clauses, and when any clauses
					// exist UpdateCompositionInEditor inserts only clause text.
					int sourceLength = resultStrClauses != null ? resultStrClauses.Length : 0;
					int clauseLength = compClauses != null ? compClauses.Length : 0;

					finalClauses = new ClauseInfo[sourceLength + clauseLength];

					if (resultStrClauses != null)
						Array.Copy(resultStrClauses, finalClauses, sourceLength);

					if (compClauses != null)
						Array.Copy(compClauses, 0, finalClauses, sourceLength, clauseLength);
				}

				if (finalString == null)
				{
					finalString = string.Empty;
					finalClauses = new ClauseInfo[] { };
					return;
				}

				if (finalClauses == null)
					finalClauses = new ClauseInfo[] { };

				if (finalString == null)
					finalString = string.Empty;
			}

			/// <summary>
			/// Until WM_IME_STARTCOMPOSITION records a start, the composition is taken to begin at
			/// the current selection start.
			/// </summary>
			private int CompositionStartIndex
			{
				get
				{
					return this.compositionStartIndex == -1 ? this.editor.EditInfo.SelectionStart : this.compositionStartIndex;
				}
			}

			/// <summary>
			/// Maps an attribute byte to a display style; unknown bytes fall back to Normal.
			/// </summary>
			private static IMETextStyle GetTextStyle(byte compAttribute)
			{
				switch (compAttribute)
				{
					case AttrInput:
					case AttrInputError:
						return IMETextStyle.Normal;
					case AttrTargetConverted:
					case AttrConverted:
					case AttrFixedConverted:
						return IMETextStyle.IMEConverted;
					case AttrTargetNotConverted:
						return IMETextStyle.IMENotConverted;
					default:
						return IMETextStyle.Normal;
				}
			}

			/// <summary>
			/// Byte size of a RECONVERTSTRING header followed by the text as UTF-16 plus a
			/// terminator, or 0 for null or empty text. Example: "abc" needs the header size plus
			/// (3 + 1) * 2 = 8 bytes.
			/// </summary>
			private static int GetRECONVERTSTRINGSize(string controlText)
			{
				if (string.IsNullOrEmpty(controlText))
					return 0;

				int raw = Marshal.SizeOf(typeof(NativeWindowMethods.RECONVERTSTRING));

				// The string is null terminated.
				//
				raw = raw + ((controlText.Length + 1) * 2);

				return raw;
			}

			/// <summary>
			/// The point is in client coordinates and is tested against the edited element's
			/// rectangle; the result is false when no element is being edited.
			/// </summary>
			private bool IsLocationWithinEditor(Point clientLocation)
			{
				if (this.editor.ElementBeingEdited != null)
				{
					Rectangle rect = this.editor.ElementBeingEdited.Rect;

					return rect.Contains(clientLocation);
				}

				return false;
			}

			/// <summary>
			/// RegisterWindowMessage gives the same id for the same name within a session, so one
			/// cached value serves every window.
			/// </summary>
			private static int MSIMEMouseOperationId
			{
				get
				{
					if (msIMEMouseOperationId == -1)
						msIMEMouseOperationId = NativeWindowMethods.RegisterWindowMessage(IMENativeWindow.MSIMEMouseOperationName);

					return msIMEMouseOperationId;
				}
			}

			/// <summary>
			/// Low 16 bits give x and the next 16 give y. Example: 0x00320014 gives (20, 50).
			/// </summary>
			private static Point PointFromLParam(IntPtr lParam)
			{	
				long value = lParam.ToInt64();

				int y = (int)((value >> 16) & 0xFFFF);
				int x = (int)(value & 0xFFFF);

				return new Point(x, y);
			}

			/// <summary>
			/// Always returns false, so the click still reaches the control. During a composition,
			/// a click inside the edited element is first offered to the IME. If it was not sent,
			/// because there is no context or the point is outside the composition, a click outside
			/// the composed range commits the composition.
			/// </summary>
			private bool ProcessMouseDownMessage(ref System.Windows.Forms.Message m)
			{
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return false;

				Point mousePos = PointFromLParam(m.LParam);

				// If the lparam is not within the current edit then keep marshalling the 
				// message on.
				if (!this.IsLocationWithinEditor(mousePos))
					return false;

				// It is the responsibility of the vendor's IME to process the mouse message and potentially change the current composition.
				if (this.SendMSMSIMEMouseOperation(m.WParam, m.LParam))
					return false;

				// If the mouse was pressed outside of the current composition, cancel the composition.
				FormattedTextEditInfo editInfo = this.editor.EditInfo;
				int caretPositionFromPoint = editInfo.GetCaretPositionFromPoint(mousePos, 
					// When inplace editing we must pass false to determine which character.
					// Passing true would return the nearest *caret* 
					// location which skips any hidden text.
					//
					false);

				// Example: start 10, length 4: caret positions 10 to 14 keep the composition,
				// while 9 or 15 complete it.
				if (caretPositionFromPoint < this.CompositionStartIndex || this.CompositionStartIndex + this.compositionLength < caretPositionFromPoint)
					this.CompleteComposition();

				return false;
			}

			/// <summary>
			/// Only forwards the button release to the IME; the control still gets the message.
			/// </summary>
			private bool ProcessMouseUpMessage(ref System.Windows.Forms.Message m)
			{
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return false;

				// It is the responsibility of the vendor's IME to process the mouse message and potentially change the current composition.
				this.SendMSMSIMEMouseOperation(m.WParam, m.LParam);

				return false;
			}

			/// <summary>
			/// Reads only the parts the lParam flags mark as changed, replaces the previous
			/// composition text with result plus composition, and moves the start past the
			/// committed result. It then places the caret and returns true, so the control's
			/// original window procedure never sees the message.
			/// </summary>
			private bool ProcessWM_IME_COMPOSITION(ref System.Windows.Forms.Message m)
			{
				// A composition that was already under way when the context was set is left
				// entirely to default handling.
				if (this.isPreExistingCompositionActive)
					return false;

				using (InputMethodContext context = InputMethodContext.CreateContext(this))
				{
					if (!context.IsValid)
						return false;

					FormattedTextEditInfo editInfo = this.editor.EditInfo;

					int parameters = (int)m.LParam.ToInt64();

					// UpdateCompositionInEditor sets this flag again if any clause is still
					// unconverted.
					this.editor.CurrentIMEInfo.IsConversionPending = false;

					string resultString = null;
					int[] resultStrClauseInfo = null;
					ClauseInfo[] resultStrClauses = null;

					const int ImeComp = NativeWindowMethods.GCS_COMPSTR | NativeWindowMethods.GCS_COMPATTR | NativeWindowMethods.GCS_COMPCLAUSE;
					const int ImeResult = NativeWindowMethods.GCS_RESULTSTR | NativeWindowMethods.GCS_RESULTCLAUSE;
					int compFlags = parameters & ImeComp;
					int resultFlags = parameters & ImeResult;

					if ((resultFlags & NativeWindowMethods.GCS_RESULTSTR) != 0)
						resultString = context.GetCompositionString(CompositionType.ResultString);

					if ((resultFlags & NativeWindowMethods.GCS_RESULTCLAUSE) != 0)
						resultStrClauseInfo = context.GetCompositionClauseInfo(CompositionType.ResultString);

					// Clauses are built only when both a string and its boundaries arrived;
					// otherwise the array stays null and CombineCompositions contributes no
					// clauses for it.
					if ((resultFlags & NativeWindowMethods.GCS_RESULTSTR) != 0 && 
						(resultFlags & NativeWindowMethods.GCS_RESULTCLAUSE) != 0)
						resultStrClauses = SplitCompositionIntoClauses(resultString, resultStrClauseInfo);

					string compositionString = null;
					byte[] compAttr = new byte[0];
					int[] compClauseInfo = null;
					ClauseInfo[] compClauses = null;

					if ((compFlags & NativeWindowMethods.GCS_COMPSTR) != 0)
						compositionString = context.GetCompositionString(CompositionType.CompositionString);

					if ((compFlags & NativeWindowMethods.GCS_COMPATTR) != 0)
						compAttr = context.GetCompositionAttributes(CompositionType.CompositionString);

					if ((compFlags & NativeWindowMethods.GCS_COMPCLAUSE) != 0)
						compClauseInfo = context.GetCompositionClauseInfo(CompositionType.CompositionString);

					if ((compFlags & NativeWindowMethods.GCS_COMPSTR) != 0 && 
						(compFlags & NativeWindowMethods.GCS_COMPCLAUSE) != 0)
						compClauses = SplitCompositionIntoClauses(compositionString, compClauseInfo, compAttr.Length > 0 ? compAttr : null);

					string finalCompString;
					ClauseInfo[] finalCompClauses;

					this.CombineCompositions(resultString, compositionString, resultStrClauses, compClauses, out finalCompString, out finalCompClauses);

					this.UpdateCompositionInEditor(finalCompString, finalCompClauses);

					// Caret after the committed text. Example: start 10 with result "ab" gives 12.
					int caretPosition = this.CompositionStartIndex;
					if (resultString != null)
						caretPosition += resultString.Length;					

					// Only while a start has been recorded does it advance past the result, with
					// the length tracking the open part. Example: start 10, result "ab",
					// composition "xyz" give start 12 and length 3, so the next update deletes
					// only "xyz" and the committed "ab" stays.
					if (compositionStartIndex != -1)
					{
						this.compositionStartIndex = caretPosition;
						this.compositionLength = compositionString == null ? 0 : compositionString.Length;
					}

					bool indexWasSet = false;

					// The IME cursor position is relative to the composition, so it is shifted by
					// the start index; a negative value sets the selection to index 0.
					if ((parameters & NativeWindowMethods.GCS_CURSORPOS) != 0)
					{
						int selectionStart = context.GetCursorPosition();

						if (selectionStart < 0)
							selectionStart = 0;
						else
							selectionStart += this.CompositionStartIndex;

						editInfo.SelectionStart = selectionStart;
						indexWasSet = true;
					}

					// Puts the caret after the composition, or on its last character with
					// CS_NOMOVECARET. Example: start 12 and "xyz" give 15, or 14. This runs after
					// the GCS_CURSORPOS block, so it wins when both flags are set.
					if ((parameters & NativeWindowMethods.CS_INSERTCHAR) != 0)
					{
						int selectionStart = compositionString == null ? 0 : compositionString.Length;

						if (selectionStart > 0 && (parameters & NativeWindowMethods.CS_NOMOVECARET) != 0)
							selectionStart--;

						editInfo.SelectionStart = selectionStart + this.CompositionStartIndex;
						indexWasSet = true;
					}

					if (!indexWasSet)
						editInfo.SelectionStart = caretPosition;

					return true;
				}
			}

			/// <summary>
			/// Clears the pre-existing flag even without a context. With a context, it deletes the
			/// uncommitted text, resets the composition state and moves the candidate window to the
			/// caret, returning true to skip default handling.
			/// </summary>
			private bool ProcessWM_IME_ENDCOMPOSITION(ref System.Windows.Forms.Message m)
			{
				this.isPreExistingCompositionActive = false;

				using (InputMethodContext context = InputMethodContext.CreateContext(this))
				{
					if (!context.IsValid)
						return false;

					this.ClearCompositionInEditor();

					this.editor.CurrentIMEInfo.IsInComposition = false;
					this.compositionStartIndex = -1;
					this.compositionLength = 0;

					context.SetCandidateWindowPosition();

					return true;
				}
			}

			/// <summary>
			/// Answers two request subcodes; any other goes to default handling.
			/// </summary>
			private bool ProcessWM_IME_REQUEST(ref System.Windows.Forms.Message m)
			{
				FormattedTextEditInfo editInfo = this.editor.EditInfo;

				switch ((int)m.WParam.ToInt64())
				{
					case NativeWindowMethods.IMR_QUERYCHARPOSITION:
						{
							// dwCharPos is relative to the composition. The reply fills the screen
							// point and line height of that character and the screen rectangle of
							// the formatted text, writes the struct back into the caller's memory,
							// and returns 1 for success.
							NativeWindowMethods.IMECHARPOSITION imeCharPos = (NativeWindowMethods.IMECHARPOSITION)m.GetLParam(typeof(NativeWindowMethods.IMECHARPOSITION));

							Rectangle pos = editInfo.GetCaretLocation(this.CompositionStartIndex + imeCharPos.dwCharPos);

							imeCharPos.cLineHeight = (uint)pos.Height;
							imeCharPos.pt = new NativeWindowMethods.POINT(this.control.PointToScreen(pos.Location));
							imeCharPos.rcDocument = new NativeWindowMethods.RECT(this.control.RectangleToScreen(editInfo.FormattedTextElem.Rect));

							Marshal.StructureToPtr(imeCharPos, m.LParam, false);

							m.Result = new IntPtr(1);
							return true;
						}

					// The IME asks twice: first with a null lParam to learn the size, then with a
					// buffer of that size to fill. The text goes right after the header.
					// Composition and target offsets are in bytes (two per UTF-16 character),
					// while lengths are in characters. Example: selection start 3, length 2 give
					// offset 6 and length 2.
					case ImrDocumentFeed:
						{
							string controlText = this.control.Text;

							m.Result = new IntPtr(IMENativeWindow.GetRECONVERTSTRINGSize(controlText));

							// If the IMM is querying the size of the RECONVERTSTRING then LPARAM is null.
							// In this case we have nothing else to do.
							if (m.LParam == IntPtr.Zero)
								return true;

							NativeWindowMethods.RECONVERTSTRING reconStr = (NativeWindowMethods.RECONVERTSTRING)m.GetLParam(typeof(NativeWindowMethods.RECONVERTSTRING));

							reconStr.dwStrOffset = Marshal.SizeOf(typeof(NativeWindowMethods.RECONVERTSTRING));

							byte[] buffer = Encoding.Unicode.GetBytes(controlText);

							for (int i = 0; i < buffer.Length; i++)
							{
								byte oneByte = buffer[i];
								Marshal.WriteByte(m.LParam, reconStr.dwStrOffset + i, oneByte);
							}

							reconStr.dwStrLen = controlText.Length;

							int selectionStart = editInfo.SelectionStart;
							int selectionLength = editInfo.SelectionLength;

							reconStr.dwCompStrOffset = selectionStart * 2;
							reconStr.dwCompStrLen = selectionLength;
							reconStr.dwTargetStrOffset = selectionStart * 2;
							reconStr.dwTargetStrLen = selectionLength;

							Marshal.StructureToPtr(reconStr, m.LParam, false);

							return true;
						}
				}

				return false;
			}

			/// <summary>
			/// A nonzero wParam means the window is being activated. If the context then already
			/// holds composition text, later WM_IME_COMPOSITION messages are left to default
			/// handling until the composition ends. The method always returns false, so default
			/// processing still runs.
			/// </summary>
			private bool ProcessWM_IME_SETCONTEXT(ref System.Windows.Forms.Message m)
			{
				using (InputMethodContext context = InputMethodContext.CreateContext(this))
				{
					if (!context.IsValid)
						return false;

					bool isInComposition = m.WParam.ToInt64() != 0;

					if (isInComposition)
					{
						string compositionString = context.GetCompositionString(CompositionType.CompositionString);

						if (!string.IsNullOrEmpty(compositionString))
							this.isPreExistingCompositionActive = true;
					}

					return false;
				}
			}

			/// <summary>
			/// Marks the composition active, deletes any selected text so the composition replaces
			/// it, and records the caret as the start. It then gives the IME the font resolved from
			/// the style at the caret, returning true.
			/// </summary>
			private bool ProcessWM_IME_STARTCOMPOSITION(ref System.Windows.Forms.Message m)
			{
				using (InputMethodContext context = InputMethodContext.CreateContext(this))
				{
					if (!context.IsValid)
						return false;

					FormattedTextEditInfo editInfo = this.editor.EditInfo;

					this.editor.CurrentIMEInfo.IsInComposition = true;

					if (editInfo.SelectionLength > 0)
						editInfo.PerformAction(FormattedLinkEditorAction.Delete);

					this.compositionStartIndex = editInfo.SelectionStart;

					StyleInfo style = editInfo.GetCurrentStyle();

					AppearanceData appearance = new AppearanceData();

					ResolveAppearanceContext context2 = new ResolveAppearanceContext(editInfo.FormattedTextElem);

					style.ResolveAppearance(ref appearance, ref context2); 

					// A font made by CreateFont is owned here and disposed after the IME call; the
					// control's own font, used when none could be made, is only borrowed.
					bool disposeFont = true;
					Font font = appearance.CreateFont(this.control.Font);

					if (font == null)
					{
						disposeFont = false;
						font = this.control.Font;
					}

					try
					{
						context.SetCompositionFont( font );
					}
					finally { if (disposeFont) font.Dispose(); }

					return true;
				}
			}

			/// <summary>
			/// Returns false so the control still handles the focus loss.
			/// </summary>
			private bool ProcessWM_KILLFOCUS(ref System.Windows.Forms.Message m)
			{
				// If we lose focus while in a composition then just complete the composition.
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return false;
		
				this.CompleteComposition();

				return false;
			}

			/// <summary>
			/// Runs the shared mouse-down logic, which returns false, then swallows a click inside
			/// the edited element while a conversion is pending, meaning the last update had a
			/// not-converted clause.
			/// </summary>
			private bool ProcessWM_LBUTTONDOWN(ref System.Windows.Forms.Message m)
			{
				if (this.ProcessMouseDownMessage(ref m))
					return true;

				Point mousePos = PointFromLParam(m.LParam);

				if (!IsLocationWithinEditor(mousePos))
					return false;

				return this.editor.CurrentIMEInfo.IsConversionPending;
			}

			/// <summary>
			/// Forwards movement to the IME during a composition; the control still gets the
			/// message.
			/// </summary>
			private bool ProcessWM_MOUSEMOVE(ref System.Windows.Forms.Message m)
			{
				if (!this.editor.CurrentIMEInfo.IsInComposition)
					return false;

				// It is the responsibility of the vendor's IME to process the mouse message and potentially change the current composition.
				this.SendMSMSIMEMouseOperation(m.WParam, m.LParam);

				return false;
			}

			/// <summary>
			/// Returns true only when the message was sent. The character offset into the
			/// composition goes above bit 16 and button flags go in the low bits. Example: start
			/// 10, a point at position 12 with the left button held gives (2 &lt;&lt; 16) | 1 =
			/// 0x20001.
			/// </summary>
			private bool SendMSMSIMEMouseOperation(IntPtr mouseMessageWParam, IntPtr mouseMessageLParam)
			{
				using (InputMethodContext context = InputMethodContext.CreateContext(this))
				{
					if (!context.IsValid)
						return false;

					FormattedTextEditInfo editInfo = this.editor.EditInfo;

					Point loc = PointFromLParam(mouseMessageLParam);
					int caretPositionFromPoint = editInfo.GetCaretPositionFromPoint(loc, false);

					if (caretPositionFromPoint < this.CompositionStartIndex || this.CompositionStartIndex + this.compositionLength < caretPositionFromPoint)
						return false;

					int charPosition = caretPositionFromPoint - this.CompositionStartIndex;

					int lParamValue = charPosition << 16;

					int wParamValue = mouseMessageWParam.ToInt32();

					if ((wParamValue & NativeWindowMethods.MK_LBUTTON) != 0)
						lParamValue |= IMEMouseLButton;

					if ((wParamValue & NativeWindowMethods.MK_RBUTTON) != 0)
						lParamValue |= IMEMouseRButton;

					if ((wParamValue & NativeWindowMethods.MK_MBUTTON) != 0)
						lParamValue |= IMEMouseMButton;

					context.SendMouseMessageToIMEWindow(new IntPtr(lParamValue));

					return true;
				}
			}

			/// <summary>
			/// Same as the three-argument overload with no attributes.
			/// </summary>
			private static ClauseInfo[] SplitCompositionIntoClauses(string value, int[] clauseInfo)
			{
				return SplitCompositionIntoClauses(value, clauseInfo, null);
			}

			/// <summary>
			/// Splits the text at the given indices; clauseInfo[0] is skipped and the first clause
			/// starts at 0, so n indices give n - 1 clauses. Example: "abcde" with [0, 2, 5] gives
			/// "ab" and "cde", each styled from the attribute of its first character. An empty
			/// array gives no clauses.
			/// </summary>
			private static ClauseInfo[] SplitCompositionIntoClauses(string value, int[] clauseInfo, byte[] compAttr)
			{
				if (clauseInfo.Length == 0)
					return new ClauseInfo[0];

				// Without attributes, a zero-filled array is used, so every clause reads AttrInput
				// and gets the Normal style.
				if (compAttr == null)
					compAttr = new byte[value.Length];

				ClauseInfo[] ret = new ClauseInfo[clauseInfo.Length - 1];

				int lastClauseIndex = 0;

				for (int i = 0; i < ret.Length; i++)
				{
					int nextClauseIndex = clauseInfo[i + 1];

					string strClause = value.Substring(lastClauseIndex, nextClauseIndex - lastClauseIndex);

					IMETextStyle textStyle = IMENativeWindow.GetTextStyle(compAttr[lastClauseIndex]);

					ret[i] = new ClauseInfo(strClause, textStyle);

					lastClauseIndex = nextClauseIndex;
				}

				return ret;
			}

			/// <summary>
			/// Deletes the old composition text, inserts the new text from the start index, then
			/// restores the selection from before the update and scrolls the caret into view.
			/// Neighbouring clauses with the same style merge into one insert: Converted,
			/// Converted, NotConverted gives two inserts. Without clauses the whole string is
			/// inserted as converted.
			/// </summary>
			private void UpdateCompositionInEditor(string finalCompString, ClauseInfo[] finalCompClauses)
			{
				FormattedTextEditInfo editInfo = this.editor.EditInfo;

				int originalSelectionStart = editInfo.SelectionStart;

				StyleInfo workingStyle = new StyleInfo();

				this.ClearCompositionInEditor();

				if (finalCompClauses.Length > 0)
				{
					int editorInsertLocation = this.CompositionStartIndex;

					for (int i = 0; i < finalCompClauses.Length; i++)
					{
						ClauseInfo clauseInfo = finalCompClauses[i];

						if (clauseInfo.TextStyle == IMETextStyle.IMENotConverted)
							this.editor.CurrentIMEInfo.IsConversionPending = true;

						string clauseString = clauseInfo.ClauseText;

						workingStyle.IMETextStyle = clauseInfo.TextStyle;

						// This loop advances the outer i, so clauses merged here are not inserted
						// again.
						for (; i < finalCompClauses.Length - 1; i++)
						{
							ClauseInfo nextClauseInfo = finalCompClauses[i + 1];

							if (nextClauseInfo.TextStyle != clauseInfo.TextStyle)
								break;

							clauseString += nextClauseInfo.ClauseText;
						}

						editInfo.InsertText(editorInsertLocation, clauseString, workingStyle, false);

						editorInsertLocation += clauseString.Length;
					}
				}
				else if (finalCompString.Length > 0)
				{
					workingStyle.IMETextStyle = IMETextStyle.IMEConverted;

					editInfo.InsertText(this.CompositionStartIndex, finalCompString, workingStyle, false);
				}

				editInfo.SelectionStart = originalSelectionStart;

				editInfo.ScrollCaretIntoView();
			}

			#endregion // Private Members

			#region ClauseInfo

			/// <summary>
			/// Holds one clause's text with its display style; both are fixed at construction.
			/// </summary>
			internal class ClauseInfo
			{
				public ClauseInfo(string clauseText, IMETextStyle textStyle)
				{
					this.clauseText = clauseText;
					this.textStyle = textStyle;
				}

				private string clauseText;

				public string ClauseText
				{
					get { return this.clauseText; }
				}

				private IMETextStyle textStyle;

				public IMETextStyle TextStyle
				{
					get { return this.textStyle; }
				}
			}

			#endregion // ClauseInfo

			#region InputMethodContext

			/// <summary>
			/// Wraps the context handle from ImmGetContext for the window's handle and releases it
			/// in Dispose; callers use it in using blocks so each get pairs with ImmReleaseContext.
			/// IsValid is false when no context was returned.
			/// </summary>
			private class InputMethodContext : IDisposable
			{
				private IntPtr hIMC;
				private IMENativeWindow window;

				private InputMethodContext(IMENativeWindow window)
				{
					this.window = window;
					this.hIMC = NativeWindowMethods.ImmGetContext(this.window.Handle);
				}

				public static InputMethodContext CreateContext(IMENativeWindow window)
				{
					return new InputMethodContext(window);
				}

				public void Dispose()
				{
					NativeWindowMethods.ImmReleaseContext(this.window.Handle, this.hIMC);
				}

				#region Public Properties Members

				public bool IsValid
				{
					get
					{
						return this.hIMC != IntPtr.Zero;
					}
				} 

				#endregion // Public Properties Members


				#region Public Methods

				/// <returns><c>false</c> if there was no composition in effect.</returns>
				public bool CompleteComposition(bool cancelCompsition)
				{
					// Determine if the IME has a composition.
					int size = NativeWindowMethods.ImmGetCompositionString(this.hIMC, NativeWindowMethods.GCS_COMPSTR, new byte[0], 0);

					// A size of 0 means the IME holds no composition text, so there is nothing to
					// notify.
					if (size == 0)
						return false;

					return NativeWindowMethods.ImmNotifyIME(this.hIMC, NativeWindowMethods.NI_COMPOSITIONSTR, cancelCompsition ? NativeWindowMethods.CPS_CANCEL : NativeWindowMethods.CPS_COMPLETE, 0);
				}

				/// <summary>
				/// The first call with an empty buffer returns the required byte count and the
				/// second fills it; there is one attribute byte per character.
				/// </summary>
				public byte[] GetCompositionAttributes(CompositionType type)
				{
					int index = -1;

					switch (type)
					{
						case CompositionType.CompositionReadString:
							index = GcsCompReadAttr;
							break;
						case CompositionType.CompositionString:
							index = NativeWindowMethods.GCS_COMPATTR;
							break;
					}

					byte[] value = new byte[0];

					int bytesRequired = NativeWindowMethods.ImmGetCompositionString(this.hIMC, index, value, 0);

					value = new byte[bytesRequired];

					NativeWindowMethods.ImmGetCompositionString(this.hIMC, index, value, bytesRequired);

					return value;
				}

				/// <summary>
				/// The returned bytes are read as consecutive 32-bit integers. Example: 12 bytes
				/// give 3 clause indices.
				/// </summary>
				public int[] GetCompositionClauseInfo(CompositionType type)
				{
					int index = -1;

					switch (type)
					{
						case CompositionType.CompositionReadString:
							index = GcsCompReadClause;
							break;
						case CompositionType.CompositionString:
							index = NativeWindowMethods.GCS_COMPCLAUSE;
							break;
						case CompositionType.ResultReadString:
							index = GcsResultReadClause;
							break;
						case CompositionType.ResultString:
							index = NativeWindowMethods.GCS_RESULTCLAUSE;
							break;
					}

					byte[] value = new byte[0];

					int bytesRequired = NativeWindowMethods.ImmGetCompositionString(this.hIMC, index, value, 0);

					value = new byte[bytesRequired];

					NativeWindowMethods.ImmGetCompositionString(this.hIMC, index, value, bytesRequired);

					int[] result = new int[value.Length / sizeof(int)];

					for (int i = 0; i < result.Length; i++)
						result[i] = BitConverter.ToInt32(value, i * 4);

					return result;
				}

				/// <summary>
				/// The count is in bytes and the text is decoded as UTF-16, so 6 bytes give 3
				/// characters; no data gives an empty string rather than null.
				/// </summary>
				public string GetCompositionString(CompositionType type)
				{
					int index = -1;

					switch (type)
					{
						case CompositionType.CompositionReadString:
							index = NativeWindowMethods.GCS_COMPREADSTR;
							break;
						case CompositionType.CompositionString:
							index = NativeWindowMethods.GCS_COMPSTR;
							break;
						case CompositionType.ResultReadString:
							index = NativeWindowMethods.GCS_RESULTREADSTR;
							break;
						case CompositionType.ResultString:
							index = NativeWindowMethods.GCS_RESULTSTR;
							break;
					}

					byte[] value = new byte[0];

					int bytesRequired = NativeWindowMethods.ImmGetCompositionString(this.hIMC, index, value, 0);

					value = new byte[bytesRequired];

					NativeWindowMethods.ImmGetCompositionString(this.hIMC, index, value, bytesRequired);

					return Encoding.Unicode.GetString(value);
				}

				/// <summary>
				/// With GCS_CURSORPOS the return value is the cursor position itself, not a size.
				/// </summary>
				public int GetCursorPosition()
				{
					return NativeWindowMethods.ImmGetCompositionString(this.hIMC, NativeWindowMethods.GCS_CURSORPOS, new byte[0], 0);
				}

				public int GetDeltaStart()
				{
					return NativeWindowMethods.ImmGetCompositionString(this.hIMC, NativeWindowMethods.GCS_DELTASTART, new byte[0], 0);
				}

				/// <summary>
				/// Sends the registered mouse-operation message synchronously to the IME's default
				/// window for this handle, passing the context handle as lParam.
				/// </summary>
				public void SendMouseMessageToIMEWindow(IntPtr wParam)
				{
					IntPtr lWnd = NativeWindowMethods.ImmGetDefaultIMEWnd(this.window.Handle);

					NativeWindowMethods.SendMessageApi(lWnd, MSIMEMouseOperationId, wParam, hIMC);
				}

				/// <summary>
				/// Puts the candidate list at the caret of the current selection, using the caret
				/// rectangle unconverted as the client coordinates CANDIDATEFORM expects.
				/// </summary>
				public void SetCandidateWindowPosition()
				{
					FormattedTextEditInfo editInfo = this.window.editor.EditInfo;

					NativeWindowMethods.CANDIDATEFORM candidateForm = new NativeWindowMethods.CANDIDATEFORM();

					candidateForm.dwIndex = 0;
					candidateForm.dwStyle = NativeWindowMethods.CFS_CANDIDATEPOS;

					Rectangle caretLocation = editInfo.GetCaretLocation(editInfo.SelectionStart);

					candidateForm.ptCurrentPos = new NativeWindowMethods.POINT(caretLocation.Location);

					NativeWindowMethods.ImmSetCandidateWindow(this.hIMC, ref candidateForm);
				}

				/// <summary>
				/// Converts the font with Font.ToLogFont before handing it to the IME.
				/// </summary>
				public void SetCompositionFont( Font font )
				{
					NativeWindowMethods.LOGFONT logfont = new NativeWindowMethods.LOGFONT(false);
					font.ToLogFont(logfont);
					NativeWindowMethods.ImmSetCompositionFont(hIMC, logfont);
				}
				#endregion // Public Methods
			}

			#endregion // InputMethodContext

			#region CompositionType

			/// <summary>
			/// Chooses which IMM string or data a context method reads; each method maps it to its
			/// GCS flag.
			/// </summary>
			private enum CompositionType : int
			{
				CompositionReadString = 0,
				CompositionString = 1,
				ResultReadString = 2,
				ResultString = 3
			}

			#endregion // CompositionType
		}

		#endregion // IMENativeWindow
	}

	#endregion // IMENativeWindowManager Class
}
