#region Using directives

using System;

using System.Windows.Forms;


using Infragistics.Shared;
using Infragistics.Win;
using System.Collections.Generic;



#endregion // Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Determines how specific keystrokes affect the behavior of the EmbeddableTextBox.
	/// </summary>
	/// <remarks>
	/// <p class="body">The EmbeddableTextBox and EmbeddableTextBoxUIElement classes both inherit from FormattedLinkLabelUIElement. In response to keyboard events, these classes use a collection of KeyActions mappings to determine the behavior of the control. The class of this collection conforms to the KeyActionMappingsBase interface, and it is called KeyActions within FormattedLinkLabel.</p>
	/// <p class="body">Use the KeyActionsMapping Collection to assign actions to keystrokes. Each mapping specifies the keystroke and state that invokes that mapping. </p>		  
	/// <p class="body">The following example explains how to create a KeyActions object with a single mapping:</p>
	/// <example>
	/// <code language="cs">
	/// KeyActionMappings kmp= new KeyActionMappings();
	/// kmp.Add(new KeyActionMapping(Keys.Left,LinkEditorActions.Left,LinkEditorState.None,LinkEditorState.None,SpecialKeys.None,SpecialKeys.None));
	/// this.formattedLinkLabelUIElement.EmbeddableEditor.KeyActionMappings=kmp;
	/// </code>
	/// </example>
	/// <p class="body">To perform an action, the keyboard must be in its default state. For example, to send input to a key with Alt = True and 8 Ctrl = False and Action.Left, first make sure that the keyboard is in a state in which Alt, Control, and ShiftKey are all false and send input to the keyboard.</p>
	/// <p class="body">If the number 8 key, Action.Left, and the non applicable keyboard states are passed in, then nothing will be executed. This      ensures that complicated mappings can be created.</p>
	/// <p class="body">You may call the IsKeyMapped method to see if certain keystrokes are associated with any actions.</p>
	/// </remarks>
	/// <seealso cref="KeyActionMappingBase"/>
	public class KeyActionMappings : KeyActionMappingsBase
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyActionMappings"/> class.
		/// </summary>
		public KeyActionMappings()
			:base(10)
		{
		}

		/// <summary>
		/// Loads the default mappings into the collection.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b>This method is only called if the collection is empty and a reference to the collection is accessed. The LoadDefaultMappings method is not called again unless the collection is reset.</para>
		/// </remarks>
		public override void LoadDefaultMappings()
		{
			KeyActionMapping[] defaultInfo = new KeyActionMapping[]{
				new KeyActionMapping(Keys.Left, FormattedLinkEditorAction.Left, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
				new KeyActionMapping(Keys.Right, FormattedLinkEditorAction.Right, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
				new KeyActionMapping(Keys.Left, FormattedLinkEditorAction.WordLeft, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Right, FormattedLinkEditorAction.WordRight, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Up, FormattedLinkEditorAction.Up, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
				new KeyActionMapping(Keys.Down, FormattedLinkEditorAction.Down, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
				new KeyActionMapping(Keys.Home, FormattedLinkEditorAction.LineBegin, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
				new KeyActionMapping(Keys.End, FormattedLinkEditorAction.LineEnd, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
				new KeyActionMapping(Keys.Home, FormattedLinkEditorAction.DocumentBegin, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.End, FormattedLinkEditorAction.DocumentEnd, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Delete, FormattedLinkEditorAction.Delete, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.All, SpecialKeys.None),
				new KeyActionMapping(Keys.Back, FormattedLinkEditorAction.Backspace, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
				new KeyActionMapping(Keys.Return, FormattedLinkEditorAction.InsertLineBreak, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.All, SpecialKeys.None),
				new KeyActionMapping(Keys.A, FormattedLinkEditorAction.SelectAll, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.C, FormattedLinkEditorAction.Copy, FormattedLinkEditorState.None, FormattedLinkEditorState.Selected, SpecialKeys.None, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.X, FormattedLinkEditorAction.Cut, FormattedLinkEditorState.None, FormattedLinkEditorState.Selected, SpecialKeys.None, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.V, FormattedLinkEditorAction.Paste, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.None, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Z, FormattedLinkEditorAction.Undo, FormattedLinkEditorState.None, FormattedLinkEditorState.CanUndo, SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Y, FormattedLinkEditorAction.Redo, FormattedLinkEditorState.None, FormattedLinkEditorState.CanRedo, SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Insert, FormattedLinkEditorAction.Copy, FormattedLinkEditorState.None, FormattedLinkEditorState.Selected, SpecialKeys.Shift, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Insert, FormattedLinkEditorAction.Paste, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Ctrl, SpecialKeys.Shift),
				new KeyActionMapping(Keys.Delete, FormattedLinkEditorAction.Cut, FormattedLinkEditorState.None, FormattedLinkEditorState.Selected, SpecialKeys.Ctrl, SpecialKeys.Shift),
				new KeyActionMapping(Keys.B, FormattedLinkEditorAction.ToggleBold, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.I, FormattedLinkEditorAction.ToggleItalics, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.U, FormattedLinkEditorAction.ToggleUnderline, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl),
                new KeyActionMapping(Keys.Prior, FormattedLinkEditorAction.PageUp, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
                new KeyActionMapping(Keys.Next, FormattedLinkEditorAction.PageDown, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None),
			};
			foreach (KeyActionMapping info in defaultInfo)	
				this.Add(info);

		}


		/// <summary>
		/// Gets or sets the KeyActionMapping at the indicated index.
		/// </summary>
		public KeyActionMapping this[int index]
		{
			get { return (KeyActionMapping)this.GetItem(index); }
			set { this.List[index] = value; }
		}

		/// <summary>
		/// Copies the elements of the <see cref="KeyActionMappings"/> array to the specified one-dimensional Array instance, starting at the specified destination Array index. 
		/// </summary>
		/// <param name="array"> The destination <see cref="KeyActionMapping"/> array.</param>
		/// <param name="arrayIndex">A 32-bit integer that represents the index in <paramref name="array"/> at which copying begins.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if <paramref name="array"/> is null.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown if <paramref name="arrayIndex"/> is less than zero.</exception>
		/// <exception cref="System.ArgumentException ">
		/// Thrown if the <paramref name="array"/> is multidimensional or the number of elements in 
		/// the source collection is greater than the available space from <paramref name="arrayIndex"/> 
		/// to the end of destination <paramref name="array"/>.
		/// </exception>
		/// <exception cref="System.ArrayTypeMismatchException">
		/// Thrown if the type of the source <see cref="KeyActionMappings"/> cannot be 
		/// cast automatically to the type of the destination <paramref name="array"/>.
		/// </exception>
		public void CopyTo(KeyActionMapping[] array, int arrayIndex)
		{
			base.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Returns an instance of KeyActionMaps
		/// </summary>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			ActionStateMapping[] actions = new ActionStateMapping[]{
				new ActionStateMapping(FormattedLinkEditorAction.Backspace, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.Copy, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.Selected),
				new ActionStateMapping(FormattedLinkEditorAction.Cut, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.Selected),
				new ActionStateMapping(FormattedLinkEditorAction.Delete, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.DocumentBegin, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.DocumentEnd, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.Down, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.Left, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.LineBegin, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.LineEnd, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
                new ActionStateMapping(FormattedLinkEditorAction.PageDown, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
                new ActionStateMapping(FormattedLinkEditorAction.PageUp, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.Paste, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.Redo, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.CanRedo),
				new ActionStateMapping(FormattedLinkEditorAction.Right, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.ToggleBold, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.ToggleItalics, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.ToggleUnderline, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.Undo, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.CanUndo),
				new ActionStateMapping(FormattedLinkEditorAction.Up, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.WordLeft, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.WordRight, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.InsertLineBreak, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),
				new ActionStateMapping(FormattedLinkEditorAction.SelectAll, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),						
				new ActionStateMapping(FormattedLinkEditorAction.ToggleStrikeout, (long)FormattedLinkEditorState.None, (long)FormattedLinkEditorState.None),				
				};

			return new ActionStateMappingsCollection(actions);			
		}
	}
}
