/*
 * Keeps the caret and selection anchor of a masked editor as overall indices into the display
 * characters of all mask sections laid end to end, where the index equal to the total count means
 * past the last character. Typed characters, editing actions, mouse input, clipboard operations
 * and spinning become changes to those sections, with right-to-left sections handled by their own
 * branches. Many text-changing paths compare the IncludeBoth text before and after and raise
 * OnTextChanged only on a difference. OnAfterDraw caches the pixels under the caret and an
 * inverted copy that ShowCaret swaps, and CalculateTrueMinValue and CalculateTrueMaxValue bound
 * increment spinning.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
    using System;
    using System.Globalization;
    using System.Drawing;
    using System.Security;  
    using System.Security.Permissions;
    using System.Collections;    
    using System.Collections.Generic;
    using System.Text;   
    using System.Diagnostics;
    using Debug = System.Diagnostics.Debug;
    
    /// <summary>
    /// Created for one MaskInfo and one embeddable element; everything below reads sections,
    /// culture characters and owner settings through MaskInfo, and layout through the element's
    /// descendant UI elements.
    /// </summary>
    internal class EditInfo : Infragistics.Shared.SubObjectBase
    {
        /// <summary>
        /// Supplies the sections, the editor, the owner and the culture characters; assigned only
        /// in Initialize, which throws before storing a null.
        /// </summary>
        private MaskInfo maskInfo;
        /// <summary>
        /// Element whose descendants give the screen rectangles of display characters;
        /// GetDisplayCharLocation, ScrollDisplayCharIntoView and EnsureMaskEditAreaFilled verify
        /// its children before reading any rectangle.
        /// </summary>
        private EditorWithMaskEmbeddableUIElement maskEditEmbeddableElement;
        /// <summary>
        /// Horizontal offset of the edit area inside the mask element; ScrollDisplayCharIntoView
        /// and EnsureMaskEditAreaFilled recompute it and redraw when it changes, and
        /// ScrollAllTheWayRightHelper sets it to Int32.MinValue.
        /// </summary>
        internal int editAreaElementOffset;
        /// <summary>
        /// True means typed characters are inserted and push others along; false means they replace
        /// the character at the caret. Reset starts it at true.
        /// </summary>
        private bool insertMode;
        /// <summary>
        /// Copy of the pixels under the caret rectangle, captured in OnAfterDraw; ShowCaret paints
        /// it back to erase the caret.
        /// </summary>
        private Bitmap cachedCaretBitmapOrig;
        /// <summary>
        /// Per-pixel XOR of the captured pixels with the caret bitmap; ShowCaret paints it to show
        /// the caret.
        /// </summary>
        private Bitmap cachedCaretBitmapInverted;
        /// <summary>
        /// Most recent bitmap from GetCaretBitmap; owned here and disposed before each replacement,
        /// in Reset and in OnDispose.
        /// </summary>
        private Bitmap lastCreatedCaretBitmap;
        /// <summary>
        /// Overall index of the caret, from 0 to the total count of display characters inclusive;
        /// the property setter clamps new values into that range.
        /// </summary>
        private int caretPosition;
        /// <summary>
        /// Overall index where the selection is anchored; the selection runs between it and the
        /// caret, and equality means nothing is selected.
        /// </summary>
        private int pivotPosition;
        /// <summary>
        /// Character last rejected by IllegalCharPressed; ProcessKeyPress clears it to '\0' before
        /// processing so a non-zero value afterwards means the key was rejected.
        /// </summary>
        private char lastIllegalChar;
        /// <summary>
        /// Display character where the last rejection happened; SetSelectedText clears it before
        /// each character and stops pasting once it becomes non-null.
        /// </summary>
        private DisplayCharBase lastIllegalDisplayChar;
        /// <summary>
        /// Guards OnAfterDraw against running again while it draws the element into the caret
        /// capture bitmap.
        /// </summary>
        private bool inOnAfterDraw;
        /// <summary>
        /// Result of the unmanaged-code permission check in GetCaretBitmap: Default until checked,
        /// True when the permission was granted, False when the demand failed.
        /// </summary>
        private DefaultableBoolean hasUnmanagedCodeRights;
        /// <summary>
        /// When set, the next '.' passed to InternalProcessChar is dropped and the flag cleared, so
        /// exactly one such keystroke is swallowed.
        /// </summary>
        internal bool skipNextDecimalKeyPress;
        /// <summary>
        /// Rectangle where ShowCaret last painted the inverted caret image; Rectangle.Empty means
        /// there is nothing to restore.
        /// </summary>
        private Rectangle oldCaretRect = Rectangle.Empty;

        /// <summary>
        /// Delegates to Initialize, which throws ArgumentNullException when either argument is
        /// null.
        /// </summary>
        internal EditInfo( MaskInfo maskInfo, EditorWithMaskEmbeddableUIElement maskEditEmbeddableElement )
        {
            this.Initialize( maskInfo, maskEditEmbeddableElement );
		
        }
	

        /// <summary>
        /// Resets caret state and cached bitmaps, stores both references and then chooses a
        /// starting caret: just past the last character of a trailing FractionPartContinuous, else
        /// on the first filled character of a leading NumberSection, or just past that section's
        /// end when it holds nothing. For example, with a five-character number section at 0 to 4,
        /// a literal at 5 and a continuous fraction part at 6 to 7, the caret and pivot both start
        /// at 8.
        /// </summary>
        private void Initialize( MaskInfo maskInfo, EditorWithMaskEmbeddableUIElement maskEditEmbeddableElement )
        {
            // Reset runs before the null checks, so caret, pivot, offset and bitmap fields hold
            // their defaults even when an argument is rejected.
            this.Reset();

            if ( null == maskInfo)
                throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_61"), Shared.SR.GetString("LE_ArgumentNullException_62"));                

            if ( null == maskEditEmbeddableElement)
                throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_63"), Shared.SR.GetString("LE_ArgumentNullException_64"));

            this.maskInfo = maskInfo;
            this.maskEditEmbeddableElement = maskEditEmbeddableElement;

            // set current position

            FractionPartContinuous fractionPart = this.LastEditSection as FractionPartContinuous;
            int newPos = -1;

            // The continuous fraction part is checked first, so a mask ending in one starts with
            // the caret at the far right of the whole number.
            if ( null != fractionPart && null != fractionPart.LastDisplayChar )            
                newPos = 1 + fractionPart.LastDisplayChar.OverallIndexInEdit;            
            else
            {
                NumberSection numberSection = this.FirstEditSection as NumberSection;

                if ( null != numberSection)
                {
                    DisplayCharBase filledChar = numberSection.FirstFilledChar;

                    if ( null != filledChar )                    
                        newPos = filledChar.OverallIndexInEdit;                    
                    else
                    {
                        DisplayCharBase lastDisplayChar = numberSection.LastDisplayChar;
                        if ( null != lastDisplayChar)
                            newPos = 1 + lastDisplayChar.OverallIndexInEdit;
                    }
                }
            }

            // When neither rule applies newPos stays -1 and the caret and pivot keep the 0 from
            // Reset; the fields are written directly here, so the setters' scrolling and
            // invalidation do not run.
            if (newPos >= 0)
            {
                this.pivotPosition = this.caretPosition = newPos;

			    // Only marks the edit area for scrolling when some editable character is filled.
			    this.ScrollAllTheWayRightHelper();
            }
        }

        /// <summary>
        /// Disposes the three caret bitmaps and puts caret, pivot, scroll offset, last caret
        /// rectangle, insert mode and the illegal-character record back to their starting values.
        /// </summary>
        private void Reset( )
        {            
            if ( null != this.cachedCaretBitmapInverted)
                this.cachedCaretBitmapInverted.Dispose();

            this.cachedCaretBitmapInverted = null;

            if ( null != this.cachedCaretBitmapOrig)
                this.cachedCaretBitmapOrig.Dispose();

            this.cachedCaretBitmapOrig = null;
            
            if ( null != this.lastCreatedCaretBitmap)
                this.lastCreatedCaretBitmap.Dispose();

            this.lastCreatedCaretBitmap = null;

            this.caretPosition = 0;
            this.pivotPosition = 0;

            this.insertMode = true;

            this.editAreaElementOffset = 0;

            this.oldCaretRect = Rectangle.Empty;

            this.lastIllegalChar = '\0';
            this.lastIllegalDisplayChar = null;
        }       
        
        internal MaskInfo MaskInfo
        {
            get
            {
                return this.maskInfo; 
            }
        }
        
        internal bool DesignMode
        {
            get
            {
                return this.MaskInfo.DesignMode;
            }
        }

        internal EditorWithMaskEmbeddableUIElement MaskEditEmbeddableElement
        {
            get
            {
                return this.maskEditEmbeddableElement;
            }
        }

        /// <summary>
        /// Searches the embeddable element's descendants for the MaskedEditUIElement on every read;
        /// null when there is no such descendant.
        /// </summary>
        internal MaskedEditUIElement MaskEditElement
        {
            get
            {
                UIElement el = this.MaskEditEmbeddableElement;

                if ( null != el)                
                    return (MaskedEditUIElement) el.GetDescendant(typeof(MaskedEditUIElement));
                
                return null;
            }
        }


        internal void ShowCaret()
        {            
            ShowCaret( true);
        }
 
        /// <summary>
        /// Draws or erases the caret by painting one of the two bitmaps cached by OnAfterDraw
        /// straight over the control: the inverted image shows the caret and the original image
        /// restores what was under it. Nothing happens when the owner has no control or the control
        /// is not created or not visible, and nothing is painted while OnAfterDraw has not cached
        /// bitmaps yet, though oldCaretRect is still updated.
        /// </summary>
        internal void ShowCaret( bool show )
        {            
            System.Windows.Forms.Control control = this.MaskInfo.Owner.GetControl(this.MaskInfo.OwnerContext);

            if (null == control || !control.Created || !control.Visible)
                return;

            Graphics gr = control.CreateGraphics();
            
            if (show)
            {
                Rectangle caretRect = this.CaretRect;

                // When the caret moved since the last paint, the old spot is restored first;
                // otherwise the inverted image would stay visible at the previous rectangle.
                // Painting again at the same rectangle is harmless because the image is copied,
                // not combined with the screen.
                if (Rectangle.Empty != this.oldCaretRect && caretRect != this.oldCaretRect)
                {
                    if ( null != this.cachedCaretBitmapOrig)
                        gr.DrawImage(  this.cachedCaretBitmapOrig, 
                                       this.oldCaretRect, 
                                       new Rectangle(Point.Empty, this.cachedCaretBitmapOrig.Size), 
                                       GraphicsUnit.Pixel);

                    this.oldCaretRect = Rectangle.Empty;
                }

                if ( null != this.cachedCaretBitmapInverted)
                    gr.DrawImage( this.cachedCaretBitmapInverted, 
                                  caretRect, 
                                  new Rectangle(Point.Empty, this.cachedCaretBitmapInverted.Size), 
                                  GraphicsUnit.Pixel);

                // Remembered so the next call can restore this spot.
                this.oldCaretRect = caretRect;
            }
            else if (Rectangle.Empty != this.oldCaretRect)
            {                
                // Hiding restores the captured background and marks that nothing is shown, so a
                // second hide does nothing.
                if ( null != this.cachedCaretBitmapOrig)
                    gr.DrawImage( this.cachedCaretBitmapOrig, 
                                  this.oldCaretRect, 
                                  new Rectangle(Point.Empty, this.cachedCaretBitmapOrig.Size), 
                                  GraphicsUnit.Pixel);

                this.oldCaretRect = Rectangle.Empty;
            }
            
            // The Graphics obtained from CreateGraphics is released at the end of each call.
            gr.Dispose();
        }		

        internal void HideCaret()
        {            
            ShowCaret( false );

        }
        

        internal EditorWithMask MaskEditor
        {
            get
            {                
                if ( null == this.MaskInfo)
                    return null;                

                return this.MaskInfo.MaskEditor;
            }
        }        
        
        /// <summary>
        /// Defaults to true when there is no editor, which sends Delete down its cross-section
        /// path.
        /// </summary>
        internal bool AllowShiftingAcrossSections
        {
            get
            {
                if ( null != this.MaskEditor)
                    return this.MaskEditor.AllowShiftingAcrossSections;
                else
                    return true;
            }
        }


        /// <summary>
        /// Releases the same bitmaps as Reset before the base class finishes disposal.
        /// </summary>
        protected override void OnDispose()
        {
            if ( null != this.cachedCaretBitmapInverted)
                this.cachedCaretBitmapInverted.Dispose();

            this.cachedCaretBitmapInverted = null;

            if ( null != this.cachedCaretBitmapOrig)
                this.cachedCaretBitmapOrig.Dispose();

            this.cachedCaretBitmapOrig = null;
            
            if ( null != this.lastCreatedCaretBitmap)
                this.lastCreatedCaretBitmap.Dispose();

            this.lastCreatedCaretBitmap = null;

            base.OnDispose();
        }
        

        /// <summary>
        /// These forward to the editor so its events are raised there; each dereferences
        /// MaskInfo.MaskEditor without a null check.
        /// </summary>
        internal void OnInvalidOperation(InvalidOperationEventArgs e)
        {
            this.MaskInfo.MaskEditor.OnInvalidOperation(e);
        }

        internal void OnInvalidChar(InvalidCharEventArgs e)
        {
            this.MaskInfo.MaskEditor.OnInvalidChar(e);
        }

        /// <summary>
        /// Raises the editor's value-changed event; SetText, SetValue, Spin, PerformAction and
        /// SetSelectedText call it after comparing text, while ProcessKeyPress calls it for every
        /// key that was not rejected.
        /// </summary>
        internal void OnTextChanged()
        {
            this.MaskInfo.MaskEditor.RaiseValueChangedEvent();            
        }

        /// <summary>
        /// Text of all sections in the given MaskMode; IncludeBoth is the form compared before and
        /// after edits to detect change.
        /// </summary>
        internal string GetText(MaskMode maskMode)
        {
            return EditorWithMask.GetText(this.Sections, maskMode, this.MaskInfo);
        }

        /// <summary>
        /// Writes text into the sections through EditorWithMask.SetText and returns that call's
        /// result. The finally block compares the IncludeBoth text from before and after with a
        /// case-sensitive current-culture comparison and raises OnTextChanged when they differ,
        /// which also runs when SetText throws partway.
        /// </summary>
        internal int SetText(string text)
        {
            string oldRawText = this.GetText(MaskMode.IncludeBoth);
            int retVal = 0;

            try
            {
                retVal = EditorWithMask.SetText( this.Sections, text, this.PromptChar, this.PadChar);
                this.DirtyMaskElement();
                return retVal;
            }
            finally
            {
                string newText;

                // A null snapshot is treated as empty so the comparison can still run.
                if ( oldRawText == null )
                    oldRawText = "";

                newText = this.GetText(MaskMode.IncludeBoth);

				if ( 0 != String.Compare( oldRawText, newText, false, CultureInfo.CurrentCulture ) )                
                    this.OnTextChanged();
            }
        }
     

        /// <summary>
        /// Marks the embeddable element's child elements dirty; used after any change that alters
        /// characters, selection or scroll offset.
        /// </summary>
        internal void DirtyMaskElement()
        {
            this.MaskEditEmbeddableElement.DirtyChildElements();
        }

        internal static bool IsSectionNumeric( SectionBase section )
        {
            return EditorWithMask.IsSectionNumeric( section );
        }

        /// <summary>
        /// Returns the first section whose runtime type is exactly sectionType, or null; subclasses
        /// do not match, so asking for NumberSection skips a YearSection.
        /// </summary>
        internal static SectionBase GetFirstSectionWithType( SectionsCollection sections, Type sectionType )
        {
            if ( null != sections)
            {
                for ( int i = 0; i < sections.Count; i++)
                {
                    SectionBase section = sections[i];

                    if ( section.GetType() == sectionType )
                        return section;
                }
            }

            return null;
        }
        

        /// <summary>
        /// Stores a data value into the sections through EditorWithMask.SetDataValue using
        /// MaskInfo.DataType. The finally block redraws and raises OnTextChanged when the
        /// IncludeBoth text changed, so callers such as the Value setter and spinning need not
        /// raise it again.
        /// </summary>
        internal void SetValue( object val )
        {
            string oldRawText = this.GetText(MaskMode.IncludeBoth);
									
            try
            {										
                // MaskInfo.DataType decides how val is written into the sections.
                EditorWithMask.SetDataValue(this.Sections, this.MaskInfo.DataType, val, this.MaskInfo);
            }
            finally
            {				
                // Redrawing in finally keeps the display in step even when SetDataValue throws.
                this.DirtyMaskElement( );
				string newText = this.GetText(MaskMode.IncludeBoth);
				
				if ( 0 != String.Compare( oldRawText, newText, false, CultureInfo.CurrentCulture) )                
                    this.OnTextChanged();
            }
        }

        /// <summary>
        /// Asks the owner on every read whether this context accepts a null value; Value returns
        /// DBNull only when this is true.
        /// </summary>
        internal bool Nullable
        {
            get
            {
                return this.MaskInfo.Owner.IsNullable(this.MaskInfo.OwnerContext);
            }
        }       

        /// <summary>
        /// Input counts as null when the raw text is empty, or when TreatStringAsNull recognises it
        /// as nothing but the literal between a number and its fraction.
        /// </summary>
        internal bool IsInputNull()
        {
            string text = this.GetText(MaskMode.Raw); 

            if (null != text && text.Length > 0)            
                return this.TreatStringAsNull( text );
                        
            return true;
        }

        /// <summary>
        /// Looks for a number section, literal section and fraction part in consecutive order and
        /// returns true when the whole raw text equals that literal's text. The loop stops at Count
        /// - 2 so coll[i + 2] stays in range; with fewer than three sections the answer is false.
        /// </summary>
        private bool TreatStringAsNull(string value)
        {
            this.MaskInfo.GetCultureChar('.');
            SectionsCollection coll = this.MaskInfo.Sections;

            // a currency converter can have a value of "($" - just "$","(", or "" if 
            // the user doesn't  enter anything.
            for( int i = 0; i < coll.Count - 2; i++)
            {                
                if  (   coll[i] is NumberSection  && 
                        coll[i+1] is LiteralSection   && 
                        coll[i+2] is FractionPart &&
                        ((LiteralSection) coll[i+1]).GetText() == value)                                                
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        internal object Value
        {
            // The data filter gets first say: its display-to-editor conversion is used only when
            // the first entry of the editor's data-filter cache CanHandle is True and conversion
            // succeeded. After that a nullable owner with null input gets DBNull, invalid input
            // throws a plain Exception carrying the validation message, and otherwise the value is
            // built from the sections.
            get
            {                
                EditorWithMask ml = this.MaskInfo.MaskEditor;                
				
                if ( null != ml.DataFilter )
                {
                    bool canConvert;					
                    EditorWithMaskEmbeddableUIElement ele = ml.MaskedEditElementBeingEdited;
                    object retVal = ml.GetDataFilteredDestinationValue( ConversionDirection.DisplayToEditor,
                                                                        out canConvert, 
                                                                        ele.Owner, 
                                                                        ele.OwnerContext);                    

                    if ( DefaultableBoolean.True == ml.dfCache.CanHandle[0] &&
                         canConvert )
                        return retVal;
                }

                // A nullable owner with empty input short-circuits before validation, so an empty
                // nullable editor never throws here.
                if (this.Nullable && this.IsInputNull())                
                    return DBNull.Value;
                
                string exceptionMessage = null;

                // Validation covers every section; its message becomes the exception text.
                if (!EditorWithMask.IsInputValid( this.Sections, out exceptionMessage))
                    throw new Exception(exceptionMessage);

                return EditorWithMask.GetDataValue( this.MaskInfo );
            }
            // Goes through SetValue, which redraws and raises OnTextChanged on change.
            set
            {
                this.SetValue(value);
            }
        }

        /// <summary>
        /// Returns / sets the character that should be used as the prompt for unfilled editable characters, when prompting
        /// is appropriate (such as while the control has focus).
        /// </summary>
        [Shared.LocalizedDescription("LD_EditInfo_P_PromptChar")]
        internal char PromptChar
        {
            get
            {
                return this.MaskInfo.PromptChar;
            }            
        }

        /// <summary>
        /// Indicates the character which should be used in place of a space while saving or printing.
        ///	Note: this character defines how to interpret the string itself, but the value stored in the
        /// database will depend on the data type with which the control is bound.
        /// </summary>
        [Shared.LocalizedDescription("LD_EditInfo_P_PadChar")]        
        internal char PadChar
        {
            get
            {
                return this.MaskInfo.PadChar;
            }            
        }

        /// <summary>
        /// All positions in this class index into these sections laid end to end.
        /// </summary>
        internal SectionsCollection Sections
        {
            get
            {
                return this.MaskInfo.Sections;
            }
        }

        /// <summary>
        /// Read-only is decided by the owner for this context on every read; editing entry points
        /// return early when it is true.
        /// </summary>
        internal bool ReadOnly
        {
            get
            {
                return this.MaskInfo.Owner.IsReadOnly(this.MaskInfo.OwnerContext);
            }
        }
       
        /// <summary>
        /// Returns state of the object.
        /// </summary>
        internal MaskedEditState CurrentState
        {
            // Builds a MaskedEditState flag set describing where the caret is relative to
            // characters and sections, returning UnInitialized alone when there are no display
            // characters. Character and AfterLastCharacter exclude each other; the other flags are
            // added independently and several can hold at once.
            get
            {				
                if (!this.IsInitialized)
                    return MaskedEditState.UnInitialized;

                MaskedEditState myState = 0;

				// Null means the caret is past the last character; most character comparisons
				// below then fail, while SelectionAtLastEditChar treats null as being at the end.
				DisplayCharBase currDispChar = this.GetCurrentDisplayChar();

                if ( null != currDispChar)
                    myState |= MaskedEditState.Character;
                else
                    myState |= MaskedEditState.AfterLastCharacter;
                                    
                if ( this.SelectionLength > 0 )
                    myState |= MaskedEditState.Selected;

                SectionBase firstSection	=  this.FirstSection;
                SectionBase currentSection	=  this.CurrentSection;

                // currentSection is null past the end, so the section-equality flags then stay
                // off.
                if (null != firstSection && currentSection == firstSection)
                    myState |= MaskedEditState.FirstSection;

                SectionBase lastSection	=  this.LastSection;
      
                if (null != lastSection && currentSection == lastSection)
                    myState |= MaskedEditState.LastSection;                

                EditSectionBase firstPrimarySection =  this.FirstEditSection;

                // FirstEditSection is also reported when the first edit section is a NumberSection
                // and the caret sits on the character right after its last one. For example, with
                // number digits at 0 to 2 and a literal at 3, a caret at 3 counts as being in the
                // first edit section.
                if (null != firstPrimarySection && currentSection == firstPrimarySection)
                    myState |= MaskedEditState.FirstEditSection;
				else if ( null != firstPrimarySection && firstPrimarySection is NumberSection &&
					currDispChar == firstPrimarySection.LastDisplayChar.NextDisplayChar )
					myState |= MaskedEditState.FirstEditSection;
										                
                EditSectionBase lastPrimarySection	=  this.LastEditSection;

                if (null != lastPrimarySection && currentSection == lastPrimarySection)
                    myState |= MaskedEditState.LastEditSection;

                // the caret before the first character of the first edit section,
                // or on or after the last character of the last edit section
                if (null != firstPrimarySection && currDispChar == firstPrimarySection.FirstDisplayChar)
                    myState |= MaskedEditState.SelectionAtFirstEditChar;

                // At the last edit character means past the end, on the last edit section's last
                // character, or directly after it.
                if (null != lastPrimarySection && ( null == currDispChar || currDispChar == lastPrimarySection.LastDisplayChar
                    || currDispChar.PrevDisplayChar == lastPrimarySection.LastDisplayChar ))
                    myState |= MaskedEditState.SelectionAtLastEditChar;

                if (null != firstSection && currDispChar == firstSection.FirstDisplayChar)
                    myState |= MaskedEditState.FirstCharacter;

                if (null != lastSection && currDispChar == lastSection.LastDisplayChar)
                    myState |= MaskedEditState.LastCharacter;
                
                if (null != currentSection && currentSection.FirstDisplayChar == currDispChar)
                    myState |= MaskedEditState.FirstCharacterInSection;

                if (null != currentSection && currentSection.LastDisplayChar == currDispChar)
                    myState |= MaskedEditState.LastCharacterInSection;

                // A caret just past a leading right-to-left section is still reported as in the
                // first section, because its previous character belongs to a section with no
                // PrevSection.
                if ( 0 == (myState & MaskedEditState.FirstSection))
                {
                    DisplayCharBase prevDisplayChar = (currDispChar != null) ? currDispChar.PrevDisplayChar : null;

                    if ( prevDisplayChar != null )
                    {
                        SectionBase section = prevDisplayChar.Section;
                        if ( section != null && 
                             section.PrevSection == null && 
                             IsRightToLeft(section) )
                            myState |= MaskedEditState.FirstSection;
                    }
                }
                
                // Tells callers that the next edit section after the caret's section is a fraction
                // part.
                if ( null != currentSection && 
                     currentSection.NextEditSection is FractionPart )                                    
                    myState |= MaskedEditState.NextSectionFraction;                
                
                return myState;
            }
        }		
     

        /// <summary>
        /// Validates the section being left when it is editable; returns true in every case, so
        /// callers that test the result go on moving.
        /// </summary>
        internal static bool ValidateChangeSection( SectionBase from, SectionBase to)
        {           
            if ( from is EditSectionBase)
                ((EditSectionBase) from).ValidateSection();

            return true;
        }

        internal bool ValidateAllSections()
        {
            return this.ValidateAllSections(false);
        }

        /// <summary>
        /// False when there is nothing to validate; otherwise EditorWithMask validates every
        /// section, told whether focus is being lost.
        /// </summary>
        internal bool ValidateAllSections(bool loosingFocus)
        {           
            if (false == this.IsInitialized)
                return false;
            
            return EditorWithMask.ValidateAllSections( this.Sections, loosingFocus );
        }

        internal bool IsAnyTextSelected
        {
            get
            {
                return this.CaretPosition != this.PivotPosition;
            }
        }
				
        /// <summary>
        /// Past the last character when the caret is at or beyond the total count; the caret setter
        /// keeps it at most equal to the total.
        /// </summary>
        internal bool IsAfterLastCharacter
        {
            get
            {
                return this.CaretPosition >= this.GetTotalNumberOfDisplayChars();
            }
        }

        internal bool IsAtFirstChar
        {
            get
            {
                return 0 == this.CaretPosition;
            }
        }

        /// <summary>
        /// Decides whether Delete may run without moving characters from one section into another.
        /// With no selection it needs a character at the caret in an edit section. With a selection
        /// it returns false as soon as a section reports it cannot shift.
        /// </summary>
        internal bool CanDeleteWithoutShiftingAcrrossSectionBoundaries()
        {
            
            if (false == this.IsAnyTextSelected)
            {
                if (this.IsAfterLastCharacter)
                    return false;

			    DisplayCharBase displayChar = this.GetCurrentDisplayChar();

                if (null == displayChar)
                    return false;
                
                EditSectionBase section = displayChar.Section as EditSectionBase;
                				
                if (null == section)
                    return false;                
                				
			    // In a number section only a character that holds a value can be deleted in place.
			    if (section is NumberSection)
                    return !displayChar.IsEmpty;

                // Other sections are asked whether they can shift left by one from this
                // section-relative index.
                return section.CanShiftLeft(displayChar.Index, 1);
            }	
            else			
            {
                int start = SelectionStart;
                int length = SelectionLength;
                int end = start + length - 1;

                bool retVal = true;
                
                for(int i = 0; i < this.Sections.Count; i++)
                {
                    EditSectionBase section = this.Sections[i] as EditSectionBase;

                    if ( null != section)
                    {
                        int endIndex = section.LastDisplayChar.OverallIndexInEdit;

                        // Looks only at edit sections that reach the selection start and extend
                        // past the selection on either side, the ones that would keep some of
                        // their characters.
                        if ( endIndex >= start &&
                             (section.FirstDisplayChar.OverallIndexInEdit < start ||  endIndex > end))
                        {                                                        
                            if (endIndex < start)
                            {
                                // Counts positions from start through the earlier of the selection
                                // end and the section end; for example start 4, end 9 and a
                                // section ending at 6 give 3.
                                int numCharsLeftOfSection = Math.Min(end, endIndex) - start + 1;
                                DisplayCharBase charToDelete = this.GetDisplayCharAtPosition(start);
                                
                                if ( null != charToDelete)
                                {
                                    if (!section.CanShiftLeft(charToDelete.Index, numCharsLeftOfSection))
                                    {
                                        retVal = false;
                                        break;
                                    }
                                }
                            }                            
                        }
                    }                    
                }
                return retVal;
            }            
        }

        /// <summary>
        /// Deletes at the caret or over the selection while keeping every character inside its own
        /// section. With no selection the character at the caret is removed and the rest of its
        /// section shifts in, leaving the caret where it was. With a selection each touched edit
        /// section is handled on its own, and the caret is placed afterwards only when every
        /// section succeeded.
        /// </summary>
        internal bool DeleteWithoutShiftingAcrrossSectionBoundaries()
        {            
            if (this.CanDelete())
            {
                if (false == this.IsAnyTextSelected)
                {
                    // CanDelete already ensured a character exists here when nothing is selected.
                    DisplayCharBase displayChar = this.GetCurrentDisplayChar();

                    EditSectionBase section = displayChar.Section as EditSectionBase;

                    if ( null != section )
                        return section.DeleteCharAndShift(displayChar.Index);

                    return false;
                }
                else
                {				    
                    int start = SelectionStart;
                    int length = SelectionLength;
                    int end = start + length - 1;
                    bool retVal = true;

                    // loop thru all sections
                    for(int i = 0; i < this.Sections.Count; i++)
                    {
                        // Literal sections are skipped, so their characters survive a selection
                        // that spans them.
                        EditSectionBase section = this.Sections[i] as EditSectionBase;

                        if ( null != section )
                        {
                            // get the start and end indices for the section
                            int endIndex = section.LastDisplayChar.OverallIndexInEdit;
                            int startIndex = section.FirstDisplayChar.OverallIndexInEdit;

                            // if selection intersects with section
                            // 1) only part of section is included in selection OR
                            // 2) entire section is included in selection
                            if ( endIndex >= start &&
                                 startIndex <= end )
                            {
                                // entire section is included in selection
                                if (startIndex >= start && endIndex <= end)
                                { 
                                    // erase the section
                                    section.EraseAllChars();
                                }
                                else if (false == IsRightToLeft(section) && endIndex <= end)
                                {
                                    // in this case, if the last character in the selection
                                    // is not the last character in the section, erase to the end.
                                    section.EraseChars(this.GetDisplayCharAtPosition(start).Index,
                                                       section.DisplayChars.Count - 1);
                                }
                                else  // in this case, only part of the section has been
								    // selected, deal with accordingly.
                                {                                    
                                    // Only part of the section is selected: the overlap is
                                    // removed. For a left-to-right section 0 to 5 and a selection
                                    // 2 to 3, startDeleteIndex is 2, endDeleteIndex 3 and two
                                    // characters are shifted out from section index 2.
                                    int startDeleteIndex = Math.Max(start, startIndex);
                                    int endDeleteIndex = Math.Min(end, endIndex);
                                    int numCharsToDelete = endDeleteIndex - startDeleteIndex + 1;

                                    DisplayCharBase charToDelete = this.GetDisplayCharAtPosition(startDeleteIndex);

                                    if ( null != charToDelete)
                                    {
                                        // Right-to-left and fraction sections delete backwards
                                        // from the last overlapping character, addressed by its
                                        // section index; left-to-right sections shift their tail
                                        // left over the deleted span.
                                        if (IsRightToLeft(section) || section is FractionPart)
                                        {
                                            if (false == section.DeleteCharsAndShift(charToDelete.Index+numCharsToDelete-1,numCharsToDelete))
                                                retVal = false;
                                        }
                                        else if ( false == section.ShiftLeft(charToDelete.Index, numCharsToDelete))
                                            retVal = false;
                                    }
                                }
                            }                            
                        }
                    }

                    // On success the caret goes to the selection start, except inside a number
                    // section, where it goes just past the selection or just past the section's
                    // end, whichever comes first; for a number section 0 to 4 and a selection 1 to
                    // 2 the caret ends at 3.
                    if (retVal)
                    {
                        // if we're moving in a section ( say an int 
                        // and we've selected portions of it
                        // then move to the end of the section if not all of the
                        // characters have been selected
                        if ( GetSectionContainingPosition(start) is NumberSection)
                        {
                            SectionBase cursorSection = GetSectionContainingPosition(start);
                            this.CaretPosition = Math.Min( 1 + end,
                                                           cursorSection.LastDisplayChar.OverallIndexInEdit+1);
                        }
                        else
                            this.CaretPosition = start;

                        this.SetPivot();
                    }
                    
                    return retVal;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Inserts the specified char at the given position; if a literal is found in the insert path
        /// it is shifted to the right.
        /// </summary>
        private bool InsertCharAtShiftGlobalHelper(char c, int from, int to)
        {
            DisplayCharBase displayChar = null;

            // get the display char at the position
            if (from == to)
            {
                // A one-position range needs no shift: c goes in only when the slot is empty and
                // accepts it.
                displayChar = this.GetDisplayCharAtPosition(from);

                if ( null != displayChar && displayChar.IsEmpty && displayChar.MatchChar(c))                
                    displayChar.Char = c;                
                else
                    return false;                               
            }    

            if (from == to)
                return true;

            // is there any empty char to right of 'from'?
            bool emptyCharExists = false;
            // Scanning from the right makes to the rightmost empty slot, the one that absorbs the
            // shift.
            for (int i = to; i >= from; i--)
            {
                DisplayCharBase dc = this.GetDisplayCharAtPosition(i);

                if (dc.IsEmpty)
                {
                    emptyCharExists = true;
                    to = i;
                    break;
                }
            }            

            // With no free slot, or when the free slot is from itself, c is written directly or
            // the insert is refused; the loops below then have nothing to do.
            if (false == emptyCharExists || from == to)
            {
                displayChar = this.GetDisplayCharAtPosition(from);

                if ( null != displayChar && displayChar.IsEmpty && displayChar.MatchChar(c))                
                    displayChar.Char = c;
                else
                    return false;
            }

            // determine how many non-editable characters 'from' and 'to' lie apart from each other
            int numNonEditableChars = 1;  

            // Read-only pass from right to left. The distance between a source i and its
            // destination starts at 1, grows by one for each literal met at the source so a
            // character jumps over it, and shrinks when the destination would be a literal,
            // re-examining the same i. For example with a at 0, b at 1, a literal at 2 and an
            // empty slot at 3, b goes to 3, a to 1 and c lands at 0.
            for (int i = to -1; i >= from; i--)
            {
                DisplayCharBase prev = this.GetDisplayCharAtPosition(i);
                DisplayCharBase next = this.GetDisplayCharAtPosition(i+numNonEditableChars);

                // if encountered a non-editable char, include it in the count
                if ( null != prev && false == prev.IsEditable )                                        
                    numNonEditableChars++;                    
                
                // if encountered a non-editable char include it in the count
                else if (null != next && false == next.IsEditable)
                {                    
                    numNonEditableChars--;

                    // i++ cancels the loop's decrement so the same source is tried again with the
                    // shorter distance.
                    if (numNonEditableChars > 0)
                        i++;
                    else
                        numNonEditableChars = 1;                    
                }
                else
                {
                    // now check to make sure that the next char is the same as 
                    // this one                    

                    char keyFromPrev = prev.Char;
                    // If a character cannot move into its destination, the insert is retried with
                    // the range ending just before that character, so fewer characters need to
                    // move.
                    if (false == DisplayCharBase.IsCharEmpty(keyFromPrev) && 
                        false == next.MatchChar(keyFromPrev))
                    {
                        // the next character can't contain the char 
                        // so inserting it at position is not possible
                        return this.InsertCharAtShiftGlobalHelper(c, from, i-1);
                    }
                    else if (i == from)
                    {                            
                        // At the first position c itself must be accepted by the slot it will
                        // take.
                        if (false == prev.MatchChar(c))
                            return false;
                    }
                }
            }

            // ok we're here, so there's room to shift
            
            // it's legal to shift, so shift right
            numNonEditableChars = 1;  // shift always begins w/ an editable char
            // Moves characters with the same distance arithmetic as the check, so each goes where
            // the check tested it.
            for (int i = to - 1; i >= from; i--)
			{
				DisplayCharBase charToInspect		= GetDisplayCharAtPosition(i);
				DisplayCharBase charAfterCharInspect = GetDisplayCharAtPosition((i+numNonEditableChars));

				if (charToInspect != null && false == charToInspect.IsEditable )
				{ 					
					numNonEditableChars++;
				}					
				else if (charAfterCharInspect != null && false == charAfterCharInspect.IsEditable)
				{					
					numNonEditableChars--;
				
					if (numNonEditableChars > 0)
						i++;
					else
					    numNonEditableChars = 1;
				}
				else
				{					
					char retrievedChar	= charToInspect.Char;

					if (false == DisplayCharBase.IsCharEmpty(retrievedChar) &&
                        false == charAfterCharInspect.MatchChar(retrievedChar))
                        return false;

                    // Working from right to left means each destination's old character has
                    // already been copied further right.
                    charAfterCharInspect.Char = retrievedChar;	

                    // The first position receives c once its old character has been copied to the
                    // right.
                    if  ( i == from)
                        charToInspect.Char = c;
				}
			}
			return true;
        }      

        /// <summary>
        /// Inserts the specified char at the given position; if a literal is found in the insert path
        /// it is shifted to the right.
        /// </summary>
        private bool InsertCharAtShiftGlobal( char c, int pos)
        {
            DisplayCharBase displayChar = this.GetDisplayCharAtPosition(pos);

            // if the character at the position specified belongs to a right to left
            // section or to a Fraction Section, we cannot do any more!
            if ( null != displayChar && IsRightToLeft(displayChar.Section))            
                return false;            

            if (null == displayChar || displayChar.Section is FractionPart)
                return false;

            // go get the total num of display chars.
            int total = this.GetTotalNumberOfDisplayChars();

            // if pos lies beyond end of mask or less than zero, return false
            if ( pos < 0 || pos >= total)
                return false;

            
            DisplayCharBase lastChar = null;

            // Walking down from the end, a right-to-left character clears the candidate and the
            // next other character becomes it, so the result is the right end of the run
            // containing pos.
            for (int i = total - 1; i >= pos; i--)
            {                
                displayChar = this.GetDisplayCharAtPosition(i);                            
                if ( IsRightToLeft(displayChar.Section))                
                    lastChar = null;
                else if (null == lastChar)
                    lastChar = displayChar;
            }

            if (null == lastChar)
                return false;

			int fromChar  =	pos;
			int toChar	  = lastChar.OverallIndexInEdit;
			
            return this.InsertCharAtShiftGlobalHelper(c, fromChar, toChar);
        }

        internal bool CanDelete()
        {
            return this.CanDelete(false);
        }        

        /// <summary>
        /// With a selection deletion is always allowed. Without one the caret must be on a
        /// character; a character of an edit section can be deleted, while a literal counts only
        /// when emulating the Delete key, which then passes over it.
        /// </summary>
        internal bool CanDelete(bool emulateDeleteKey)
        {		          
            if (false == this.IsAnyTextSelected)
            {                
                if (this.IsAfterLastCharacter)
                    return false;
                
                DisplayCharBase displayChar = this.GetCurrentDisplayChar();
                
                if ( null == displayChar)
                    return false;
                
                EditSectionBase section = (displayChar.Section as EditSectionBase);                
				
				if ( null == section)                
					if ( emulateDeleteKey)
						return true;
					else
						return false;
           
            }
			
            return true;            
        }

        /// <summary>
        /// Shifts the display chars starting at the given index to the left, across section boundaries.
        /// </summary>
        /// <param name="from">Index from where shifting should begin</param>
        /// <param name="positionsToShift">How many indices should we shift left by?</param>
        /// <returns>Number of display chars shifted</returns>
        private int ShiftGlobalLeft(int from, int positionsToShift)
        {						
			int total				= this.GetTotalNumberOfDisplayChars();
            int numCharsShifted		= 0;
			int actualPosToShift	= positionsToShift;
        
            // An out-of-range start, a negative shift or a shift that would read past the end does
            // nothing.
            if ( from < 0 || from >= total)
                return 0;

            if (positionsToShift < 0)
                return 0;

            if (from + positionsToShift > total)
                return 0;                       
              
			// run thru display chars
            for (int i = from; i < total; i++)
            {				
                int index		            = i;
                DisplayCharBase charToShiftInto = this.GetDisplayCharAtPosition(index);

                DisplayCharBase charToShiftFrom = this.GetDisplayCharAtPosition(i+positionsToShift);
                EditSectionBase section = charToShiftInto.Section as EditSectionBase;

                // Shifting stops at a right-to-left section unless the span starting at from
                // reaches that section's end, in which case its positions are passed over one by
                // one.
                if ( null != charToShiftInto && null != section && Orientation.RightToLeft == section.Orientation)
                {
                    int endIndex = 1 + section.LastDisplayChar.OverallIndexInEdit;
                    if ( actualPosToShift <= endIndex - index)
                        break;

                    if (from+actualPosToShift >= endIndex)
                        continue;

                    break;
                }
           
				// A literal destination is skipped; lowering the distance keeps the next
				// destination reading from the same source.
				if ( null != charToShiftInto && false == charToShiftInto.IsEditable)
                { 					
                    positionsToShift--;
				}
                else
                {
				    // A literal source is skipped by reading further right until an editable
				    // character or the end is found, and the distance grows by the same amount.
				    if (null != charToShiftFrom && false == charToShiftFrom.IsEditable)
				    {
                        int offSet = 0;

                        // keep running thru from shiftIndexOffSet+from+1 till we return true on editable 
                        // char
                        while ( null != charToShiftFrom && false == charToShiftFrom.IsEditable)
                        {
                            offSet++;
                            charToShiftFrom = this.GetDisplayCharAtPosition( i+positionsToShift+offSet);
                        }

                        positionsToShift += offSet;
				    }

                    // Past the end there is no source and '\0' is written, the same value
                    // EraseDisplayChars writes to clear a character.
                    char retrievedChar = '\0';

                    if ( null != charToShiftFrom)
                        retrievedChar = charToShiftFrom.Char;                       

                    // Shifting stops at the first destination that would reject the incoming
                    // character, leaving the rest in place.
                    if(charToShiftInto == null ||
                       (retrievedChar != '\0' && 
                       (false == charToShiftInto.MatchChar(retrievedChar))))
                        break;                

                    // Each source is erased after copying, so the last slot reached ends up empty.
                    charToShiftInto.Char = retrievedChar;
                    if ( null != charToShiftFrom)
                        charToShiftFrom.EraseChar();
                    if (false == charToShiftInto.IsEmpty)
                        numCharsShifted++;
                }
            }		
            return numCharsShifted;
        }

        /// <summary>
        /// Collapses the selection onto the caret.
        /// </summary>
        internal void SetPivot()
        {
            this.PivotPosition = this.CaretPosition;           
        }

        internal bool Delete()
        {
            return this.Delete(false);
        }
		
        /// <summary>
        /// Deletes at the caret or over the selection, pulling later characters left across section
        /// boundaries except inside right-to-left sections. emulateDeleteKey, passed by the Delete
        /// key action, lets a literal at the caret be passed over and lets an empty character jump
        /// to the next filled one. Read-only editors return false, and when shifting across
        /// sections is not allowed the work goes to DeleteWithoutShiftingAcrrossSectionBoundaries.
        /// </summary>
        internal bool Delete(bool emulateDeleteKey)
        {            			
            if (this.ReadOnly)
                return false;
				
            if (false == this.AllowShiftingAcrossSections)
				return this.DeleteWithoutShiftingAcrrossSectionBoundaries();

            // With no selection the result is true unless a null character, a literal without
            // Delete-key emulation, a missing edit section or a failed right-to-left delete ends
            // it earlier.
            if (false == this.IsAnyTextSelected)
            {
                if (this.CanDelete(emulateDeleteKey))
                {
                    DisplayCharBase dc = this.GetCurrentDisplayChar();
				
                    if ( null == dc )
                        return false;
				    
				    // On a literal the Delete key moves to the next filled editable character
				    // instead of removing anything.
				    if ( false == dc.IsEditable )
				    {
                        if ( false == emulateDeleteKey )
                            return false;

						DisplayCharBase nextDc = dc.NextFilledEditableDisplayChar;

						if ( null != nextDc)
							this.SetCaretPivot(nextDc.OverallIndexInEdit);
					}
                    else
                    {
                        EditSectionBase section = (dc.Section as EditSectionBase);                 
				
				        if ( null == section)
                            return false;

                        // A right-to-left section removes the character within itself; the caret
                        // then goes just past the removed position.
                        if (IsRightToLeft(section))
                        {
                            if ( section.DeleteCharAndShift(dc.Index))
                            {
                                this.CaretPosition = 1 + dc.OverallIndexInEdit;                            
                                this.SetPivot();
                                return true;
                            }
                            else
                                return false;
                        }

                        // Emptiness is recorded before the shift, because a successful shift can
                        // fill this slot.
                        bool userWasAtEmpty = dc.IsEmpty;
                                        
                        // Zero moved characters means nothing could be pulled in, so the character
                        // at the caret is erased; if it was already empty the Delete key jumps to
                        // the next filled character.
                        if ( 0 == this.ShiftGlobalLeft(dc.OverallIndexInEdit, 1))
                        {
                            if ( false == dc.IsEmpty)
                                dc.EraseChar();                            
                            else if ( emulateDeleteKey && userWasAtEmpty)
			                {
				                DisplayCharBase nextFilled = dc.NextFilledEditableDisplayChar;
				                if (null != nextFilled)
					                this.SetCaretPivot(nextFilled.OverallIndexInEdit);
			                }
                        }
                    }
                }

                this.SetPivot();                

                return true;
            }
            else
            {
                // With a selection the selected characters are erased and the tail is pulled left
                // by the selection length; the caret normally goes to the selection start.
                if (this.CanDelete(emulateDeleteKey))
                {
                    // Erasing first empties the selected slots so the shift pulls later characters
                    // into them.
                    this.EraseSelectedText();

                    int start		= this.SelectionStart;
                    int length		= this.SelectionLength;

                    int end			= start + length - 1;
                    
                    // The shift distance is the full selection length; ShiftGlobalLeft steps over
                    // literals inside it.
                    this.ShiftGlobalLeft(start, length);

                    bool skipPivotAndCaretSetting = false;

                    DisplayCharBase currentDisplayChar = GetDisplayCharAtPosition(start);
                    EditSectionBase editSection = currentDisplayChar.Section as EditSectionBase;

                    // In insert mode, when the selection starts in a right-to-left section, the
                    // caret is placed relative to that section's filled characters instead.
                    if (InsertMode && null != currentDisplayChar && null != editSection && IsRightToLeft(editSection))
                    {
                        // The selection end, limited to the section's last character, finds the
                        // section the caret should settle in.
                        int index = Math.Min(end, editSection.LastDisplayChar.OverallIndexInEdit);

                        currentDisplayChar = this.GetDisplayCharAtPosition(index);

                        if ( null != currentDisplayChar)
                            editSection = currentDisplayChar.Section as EditSectionBase;

                        
                        if ( null != currentDisplayChar)
                        {
                            DisplayCharBase fdc = null != editSection ? editSection.FirstFilledChar : null;
                            // maxEnd is the position just left of the first filled character, or
                            // -1 when the section is empty.
                            int maxEnd = null != fdc ? fdc.OverallIndexInEdit - 1 : -1;

                            // A selection ending before maxEnd puts the caret at maxEnd. For a
                            // section 0 to 5 whose first filled character is at 3 and a selection
                            // ending at 2, maxEnd is 2, so the next case applies and the caret
                            // goes to 3.
                            if (end < maxEnd)
                            {
                                // Written to the field directly, so no clamping, scrolling or
                                // invalidation happens for this move.
                                caretPosition = maxEnd;
                                this.SetPivot();
                            }
                            else if ( null != currentDisplayChar )
                            {
                                int setPos = currentDisplayChar.OverallIndexInEdit;

                                if ( IsRightToLeft(currentDisplayChar.Section))
                                {
                                    editSection = currentDisplayChar.Section as EditSectionBase;

                                    if ( null != editSection)
                                    {                                        
                                        int lastDispIndex = editSection.LastDisplayChar.OverallIndexInEdit;

                                        // The caret goes just past the selection end within the
                                        // section, but never left of its first filled character,
                                        // or left of its end when it is empty.
                                        setPos = 1 + Math.Min( end, lastDispIndex );
                                        int minStart = lastDispIndex+ 1;

                                        DisplayCharBase ffc = editSection.FirstFilledChar;

                                        if (null != ffc)
                                            minStart = ffc.OverallIndexInEdit;

                                        if (setPos < minStart)
                                            setPos = minStart;
                                    }
                                }

                                // Again written to the field, so the caret is not clamped or
                                // scrolled here.
                                caretPosition = setPos;
                                this.SetPivot();
                            }
                        
                            skipPivotAndCaretSetting = true;
                        }                    
                    }

                    if ( false == skipPivotAndCaretSetting)
                    {
                        this.CaretPosition = start;
                        this.SetPivot();
                    }

                    return true;
                }
                else
                    return false;
            }            
        }

        /// <summary>
        /// Shorthand for entering a section at its left end.
        /// </summary>
        private void GotoSection( SectionBase section)
        {
            this.GotoSection( section, false);
        }

        private void GotoSection(SectionBase section, bool positionToRight)
        {
            this.GotoSection( section, positionToRight, true );
        }

		/// <summary>
		/// Moves the caret into section. A right-to-left section is entered at its right end when
		/// positionToRight is set, otherwise on its first filled character or at its right end when
		/// empty. Other sections are entered on their first character, or on their last character,
		/// or just past it when positionRightAfterLastCharacter is true. A null section does
		/// nothing.
		/// </summary>
		private void GotoSection( SectionBase section, bool positionToRight, bool positionRightAfterLastCharacter)
        {
            if (null == section)
                return;

			SectionBase currSection = this.CurrentSection;
			
            // ValidateChangeSection validates the section being left and returns true, so the move
            // proceeds.
            if ( section != currSection && 
                 false == EditInfo.ValidateChangeSection( currSection, section) )			
                return;

            EditSectionBase ese = section as EditSectionBase;

            // IsRightToLeft is false for a literal section, which then takes the left-to-right
            // cases.
            if ( IsRightToLeft(ese))
            {
                if (positionToRight)                
                    this.CaretPosition = 1 + ese.LastDisplayChar.OverallIndexInEdit;                   
                else
                {
                    DisplayCharBase first = ese.FirstFilledChar;
                
                    this.CaretPosition = null == first ? 
                                            1 + ese.LastDisplayChar.OverallIndexInEdit :
                                            first.OverallIndexInEdit;
                }
            }
            else if  (positionToRight)
                this.CaretPosition = section.LastDisplayChar.OverallIndexInEdit + (positionRightAfterLastCharacter ? 1 : 0);
            else            
                this.CaretPosition = section.FirstDisplayChar.OverallIndexInEdit;			
        }

        /// <summary>
        /// Moves the caret one position right. Past the end it reports an illegal operation. When
        /// the next character belongs to another section the caret enters that section through
        /// GotoSection, which for a right-to-left section means its first filled character. In
        /// overwrite mode the caret stops on the last character; insert mode may move to the
        /// position after it.
        /// </summary>
        internal void GotoNextChar()
        {
            string message;
            
            if (this.IsAfterLastCharacter)
            {                
                message = Shared.SR.GetString("IllegalOperationMessageAtLastCharacter");
                this.IllegalOperation(message);
                return;
            }


            DisplayCharBase cur = this.GetCurrentDisplayChar();
            DisplayCharBase next = this.GetDisplayCharAtPosition(this.CaretPosition + 1);

            if ( null != cur && null != next && cur.Section != next.Section)
            {
                this.GotoSection(next.Section, false);
                return;
            }

            if (false == this.InsertMode)
            {
                if (this.CaretPosition + 1 < this.GetTotalNumberOfDisplayChars())
                    this.CaretPosition = this.CaretPosition + 1;
            }
            else
                CaretPosition = CaretPosition + 1;                          
        }

        /// <summary>
        /// Moves the caret to the start of an edit section to the left. A left neighbour in a
        /// left-to-right edit section sends the caret to that section's start, its own section's
        /// start when the caret is inside past the first character. In a right-to-left section a
        /// filled neighbour sends it to the section's first filled character, an empty one to the
        /// right end of the previous edit section. Otherwise the previous edit section of the
        /// current one is entered, and its absence is reported.
        /// </summary>
        internal void GotoPrevEditSection()
        {
            SectionBase curSect = this.CurrentSection;
            // Past the end CurrentSection is null, so the last section stands in.
            SectionBase section = ( null == curSect) ? this.LastSection : curSect;
            DisplayCharBase charToLeft = this.GetDisplayCharAtPosition( this.CaretPosition - 1);
            
            if ( null != charToLeft)
            {
                EditSectionBase editSection = charToLeft.Section as EditSectionBase;
                
                if ( null != editSection)
                {
                    if ( EditInfo.IsRightToLeft(editSection))
                    { 
                        if (charToLeft.IsEmpty)
                        {
                            EditSectionBase prev = editSection.PrevEditSection;
                            
                            if ( null != prev)
                            {
                                this.GotoSection(prev, true);
                                return;
                            }
                        }
                        else
                        {                            
                            this.GotoSection( editSection, false );
                            return;
                        }
                    }
                    else
                    {
                        this.GotoSection(editSection, false);
                        return;
                    }
                }
            }

            // Reached when the left neighbour is missing, a literal, or an empty right-to-left
            // character with no previous edit section.
            EditSectionBase prev1 = section.PrevEditSection;

            if ( null != prev1)
                this.GotoSection( prev1 );
            else
            {			
			    string message = Shared.SR.GetString("IllegalOperationMessageNoPrevEditSection");
			    this.IllegalOperation(message);
		    }
        }

        /// <summary>
        /// Moves to the first character of the next edit section; past the end, or with no next
        /// edit section, it reports an illegal operation.
        /// </summary>
        internal void GotoNextEditSection()
        {
           SectionBase section = this.CurrentSection;
			
		    if(null == section)
		    {				
			    string message = Shared.SR.GetString("IllegalOperationMessageNoNextEditSection");
			    this.IllegalOperation(message);
			    return;
		    }

		    EditSectionBase nextEditSection = section.NextEditSection;			
		    
		    if(null != nextEditSection)
                this.GotoSection(nextEditSection, false);
		    else
		    {                
			    string message = Shared.SR.GetString("IllegalOperationMessageNoNextEditSection");
			    this.IllegalOperation(message);
		    }		
        }
        
        /// <summary>
        /// Moves the caret one position left. From past the end it lands on the last character,
        /// unless the last section is right-to-left with an empty last character, in which case it
        /// goes to 0 in overwrite mode with no earlier edit section, or to the previous edit
        /// section. At position 0 it reports an illegal operation. Crossing into a previous section
        /// puts the caret on that section's last character.
        /// </summary>
        internal void GotoPrevChar()
        {            
            string message;
            DisplayCharBase cur = null;
            DisplayCharBase prev = null;            


            if (this.IsAfterLastCharacter)
            {
                EditSectionBase section = this.LastSection as EditSectionBase;

                if (IsRightToLeft(section))
                {
                    if (false == section.LastDisplayChar.IsEmpty)                    
                        this.CaretPosition = this.GetTotalNumberOfDisplayChars() -1;
                    else if (false == this.InsertMode && 
                             null == section.PrevEditSection)
                        this.SetCaretPivot(0);                    
                    else
                        this.GotoPrevEditSection();
                }
                else
                    this.CaretPosition = this.GetTotalNumberOfDisplayChars() -1;
                
                return;
            }

            if (this.IsAtFirstChar)
            {                
                message = Shared.SR.GetString("IllegalOperationMessageNoPrevCharacter");
                this.IllegalOperation(message);
                return;
            }

            cur = this.GetCurrentDisplayChar();
            prev = this.GetDisplayCharAtPosition(this.CaretPosition - 1);

            // Within one section the caret normally steps back by one.
            if ( null != cur && null != prev && cur.Section == prev.Section)
            {   
                EditSectionBase section = cur.Section as EditSectionBase;

                
                if (IsRightToLeft(section))
                {
                    // In a right-to-left section an empty left neighbour ends movement there: the
                    // caret goes to the right end of the previous edit section, to 0 in overwrite
                    // mode, or stays put in insert mode.
                    if (prev.IsEmpty)
                    {
                        EditSectionBase editSection = section.PrevEditSection;

                        if ( null != editSection)
                            this.GotoSection( editSection, true);
                        else if ( false == this.InsertMode)
                            this.SetCaretPivot(0);
                    }
                    else
                        this.CaretPosition = this.CaretPosition - 1;
                }
                else
                    this.CaretPosition = this.CaretPosition - 1;
                
                return;
            }
            
            // The previous character is in another section.
            if (null != cur && null != prev)
            {                
                EditSectionBase prevSection = prev.Section as EditSectionBase;

                // Entering a right-to-left section from its right lands on its last character when
                // that is filled, after validating the section being left.
                if (IsRightToLeft(prevSection))
                {
                    DisplayCharBase delChar = prevSection.LastDisplayChar;
                    
                    if (false == delChar.IsEmpty)
                    {
                        if (cur.Section != prevSection)
                            EditInfo.ValidateChangeSection(cur.Section, prevSection);
                        this.CaretPosition = delChar.OverallIndexInEdit;
                    }
                    else if(false == InsertMode && null == prevSection.PrevEditSection)
                    {
                        SetCaretPivot(0);
                    }
                    else
                        GotoPrevEditSection();

                    return;                    
                }

                // positionRightAfterLastCharacter is false, so the caret sits on the previous
                // section's last character, not after it.
                if (null != prev.Section)
                {
                    GotoSection(prev.Section, true, false);
                    return;
                }

                message = Shared.SR.GetString("IllegalOperationMessageCannotMoveToPrevCharacter");
                this.IllegalOperation(message);
            }
        }

        /// <summary>
        /// Runs one editing or navigation action and always returns true. Afterwards, if the caret
        /// ended up in another section, the section it left is validated, and OnTextChanged is
        /// raised when the text differs. Without a mask or in design mode it only reports an
        /// illegal operation. Actions that change characters dirty the element so it is rebuilt,
        /// while pure caret moves only invalidate it.
        /// </summary>
        internal bool PerformAction(MaskedEditAction actionCode, bool shift, bool control)
        {
            bool needToRedrawDirtied = false;
            bool needToRedraw = false;
            UltraControlBase ctl = null;
            // Kept to validate the section the caret leaves.
            SectionBase oldSection = this.CurrentSection;
            
            if ( this.IsInitialized && false == this.DesignMode )
            {
                DisplayCharBase dispCharOne = null;      
                DisplayCharBase dispCharTwo = null;

                EditSectionBase section = null;              
                // Snapshot for the change check after the switch.
                string oldRawText = this.GetText(MaskMode.IncludeBoth);                               

                switch(actionCode)
                {
				
                    case MaskedEditAction.MoveForward:
                        this.GotoNextChar();
                        needToRedraw = true;
                        break;

                    case MaskedEditAction.MoveBackward:
                        this.GotoPrevChar();
                        SectionBase sb = CurrentSection;
                        // After stepping into a section followed by a continuous fraction,
                        // EnsureNumberSectionState moves the caret off empty slots of the number.
                        if (null != sb && sb.NextEditSection is FractionPartContinuous)
                            this.EnsureNumberSectionState();

                        needToRedraw = true;                        
                        break;

                    case MaskedEditAction.MoveToFirstChar:
                        SectionBase ss = this.FirstSection;

                        // Home goes to 0 when Ctrl is held or the first section is left-to-right;
                        // a right-to-left first section is instead entered at its first filled
                        // character, or at its right end when empty.
                        bool ctrlKeyIsDown = (0 != (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control));
                        
                        if (false == ctrlKeyIsDown && IsRightToLeft(ss))
                        {
                            section = ss as EditSectionBase;

                            if ( null != section)
                            {
                                DisplayCharBase first = section.FirstFilledChar;

                                if (null != first)
                                    this.CaretPosition = first.OverallIndexInEdit;                                
                                else
                                    this.CaretPosition = 1 + section.LastDisplayChar.OverallIndexInEdit;
                            }
                        }
                        else
                            this.CaretPosition = 0;

                        needToRedraw = true;
                        break;

                    case MaskedEditAction.MoveToLastChar:
                        // The setter clamps to the total count, so this is the position after the
                        // last character.
                        this.CaretPosition = this.GetTotalNumberOfDisplayChars();
                        needToRedraw = true;
                        break;

                    case MaskedEditAction.MoveForwardSection:
                        this.GotoNextEditSection();
                        needToRedraw = true;
                        break;

                    case MaskedEditAction.MoveBackwardSection:
                        this.GotoPrevEditSection();

                        SectionBase sb1 = this.CurrentSection;
                        if (null != sb1 && sb1.NextEditSection is FractionPartContinuous)
                            this.EnsureNumberSectionState();
                        
                        needToRedraw = true;
                        break;

                    case MaskedEditAction.Delete:        
                        if (false == this.ReadOnly)
                        {
                            // true emulates the Delete key, which lets the caret pass over
                            // literals and empty slots.
                            if (this.Delete(true) == false )
                            {
                                string message = Shared.SR.GetString("IllegalOperationMessageGeneral");
                                this.IllegalOperation(message);
                            }
                            needToRedrawDirtied = true;
                        }
                        break;

                    // Backspace removes the character left of the caret; a selection is deleted as
                    // a whole instead.
                    case MaskedEditAction.BackspaceKeyAction:
                        if (false == this.ReadOnly)
                        {
                            dispCharOne = this.GetCurrentDisplayChar();                        
                            dispCharTwo = this.GetDisplayCharAtPosition(this.CaretPosition - 1);

                            if (this.IsAnyTextSelected)
                            {
                                if (this.Delete() == false)
                                {
                                    string message = Shared.SR.GetString("IllegalOperationMessageCannotDelete");
                                    this.IllegalOperation(message);
                                }
                            }					
                            else if (this.IsAfterLastCharacter)
                            {
                                // From past the end with a right-to-left last section, a filled
                                // last character is deleted in place while the caret stays at the
                                // end; an empty one sends the caret into the previous edit
                                // section.
                                section = this.LastSection as EditSectionBase;

                                if (IsRightToLeft(section))
                                {                                
                                    dispCharOne = section.LastDisplayChar;

                                    if (false == dispCharOne.IsEmpty)
                                    {
                                        if (null != section)
                                        {
                                            if ( false == section.DeleteCharAndShift(dispCharOne.Index))
                                            {
                                                string message = Shared.SR.GetString("IllegalOperationMessageGeneral");
                                                this.IllegalOperation(message);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        EditSectionBase prev = section.PrevEditSection;

                                        if ( null != prev)
                                        {
                                            this.GotoSection(prev, true);
                                            this.SetPivot();
                                        }
                                        else
                                        {
                                            string message = Shared.SR.GetString("IllegalOperationMessageNoPrevEditableCharacter");
                                            this.IllegalOperation(message);
                                        }
                                    }
                                }
                                else
                                {
                                    // Otherwise the character left of the caret is removed within
                                    // its section and the caret steps back; a literal there is
                                    // only stepped over.
                                    dispCharOne = this.GetDisplayCharAtPosition(this.CaretPosition-1);                                                                        
                                    section = dispCharOne.Section as EditSectionBase;                                    

                                    if ( null != section)
                                    {
                                        section.DeleteCharAndShift(dispCharOne.Index);
                                        this.CaretPosition = this.CaretPosition - 1;
                                        SetPivot();
                                    }
                                    else
                                    {
                                        this.CaretPosition = this.CaretPosition - 1;                                                                  
                                        this.SetPivot();
                                    }
                                }
                            }
                            else if (this.IsAtFirstChar)
                            {
                                string message = Shared.SR.GetString("IllegalOperationMessageNoPrevCharacter");
                                this.IllegalOperation(message);
                            }
                            else
                            {                                                                                                
                                if ( null != dispCharOne)
                                {
                                    section = dispCharOne.Section as EditSectionBase;

                                    // The caret is on a right-to-left section, so the character
                                    // before it decides: one in another section is reached by
                                    // stepping back, a filled one in the same section is deleted
                                    // in place, and an empty one leaves the section.
                                    if (IsRightToLeft(section))
                                    {                                        
                                        dispCharTwo = this.GetDisplayCharAtPosition(dispCharOne.OverallIndexInEdit-1);

                                        if (dispCharTwo.Section != section)
                                        {
                                            
                                            // An editable character in the previous section is
                                            // deleted by moving the caret onto it and calling
                                            // Delete; if CanDelete refuses, the caret goes back.
                                            if (dispCharTwo.IsEditable)
                                            {
                                                // cache old position, we need to restore it if the delete fails                                        
					                            int oldPos = this.CaretPosition;
				                                
				                                // GotoPrevKey
					                            --this.CaretPosition;
				                                
				                                // if the new caret position allows for delete, go ahead and call delete
					                            if (CanDelete())					
						                            Delete();					   									
					                            else
						                            this.CaretPosition	= oldPos;							

                                                this.SetPivot();
                                            }
                                            else
                                            {                                                
                                                // skip over nonedits
                                                this.caretPosition = dispCharTwo.OverallIndexInEdit;
                                                this.SetPivot();

                                            }
                                        }
                                        else if (false == dispCharTwo.IsEmpty)
                                        {
                                            // if the prev disp char is not the same
                                            // section, we can delete ...
                                            if ( false == section.DeleteCharAndShift(dispCharTwo.Index))
                                            {
                                                string message = Shared.SR.GetString("IllegalOperationMessageGeneral");
                                                this.IllegalOperation(message);
                                            }
                                        }
                                        else
                                        {                                         
                                            // An empty left neighbour sends the caret to the right
                                            // end of the previous edit section, or to 0 in
                                            // overwrite mode when there is none.
                                            EditSectionBase prev = section.PrevEditSection;

                                            if ( null != prev)
                                            {
                                                this.GotoSection(prev, true);
                                                this.SetPivot();
                                            }
                                            else if (false == this.InsertMode)
                                            {
                                                this.SetCaretPivot(0);
                                            }
                                            else
                                            {
                                                string message = Shared.SR.GetString("IllegalOperationMessageNoPrevEditableCharacter");
                                                this.IllegalOperation(message);
                                            }
                                        }
                                    }
                                    else if (this.IsAtFirstChar)
                                    {
                                        string message = Shared.SR.GetString("IllegalOperationMessageNoPrevCharacter");
                                        this.IllegalOperation(message);
                                    }
                                    else
                                    {
                                        // The caret is on a left-to-right or literal character, so
                                        // the character to its left decides the action.
                                        dispCharOne = this.GetDisplayCharAtPosition(this.CaretPosition-1);                                                                        
                                        section = dispCharOne.Section as EditSectionBase;

                                        if (null != section)
                                        {
                                            // A right-to-left section directly before the caret
                                            // loses that character in place, or is passed over
                                            // towards the previous section when the character is
                                            // empty.
                                            if (IsRightToLeft(section))
                                            {
                                                if (false == dispCharOne.IsEmpty)
                                                {
                                                    section = dispCharOne.Section as EditSectionBase;

                                                    if ( false == section.DeleteCharAndShift(dispCharOne.Index))
                                                    {
                                                        string message = Shared.SR.GetString("IllegalOperationMessageGeneral");
                                                        this.IllegalOperation(message);
                                                    }
                                                }
                                                else
                                                {
                                                    EditSectionBase prev = section.PrevEditSection;

                                                    if ( null != prev)
                                                    {
                                                        this.GotoSection(prev, true);
                                                        this.SetPivot();
                                                    }
                                                    else if (false == this.InsertMode)
                                                    {
                                                        this.SetCaretPivot(0);
                                                    }
                                                    else
                                                    {
                                                        string message = Shared.SR.GetString("IllegalOperationMessageNoPrevEditableCharacter");
                                                        this.IllegalOperation(message);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // cache old position, we need to restore it if the delete fails                                        
					                            int oldPos = this.CaretPosition;
				                                
				                                // GotoPrevKey
					                            --this.CaretPosition;
				                                
				                                // if the new caret position allows for delete, go ahead and call delete
					                            if (CanDelete())					
						                            Delete();					   									
					                            else
						                            this.CaretPosition	= oldPos;							

                                                this.SetPivot();
                                            }
                                            
                                        }
                                        else
                                        {

                                            this.CaretPosition = this.CaretPosition - 1;                                                                  
                                            this.SetPivot();
                                        }                                      
                                    }
                                }
                               
                            }

                            // Whatever branch ran, the caret is normalised when it now sits in a
                            // section followed by a continuous fraction.
                            SectionBase sb2 = this.CurrentSection;
                            if (null != sb2 && sb2.NextEditSection is FractionPartContinuous)
                                this.EnsureNumberSectionState();
                            
                            needToRedrawDirtied = true;
                        }
                        break;

                    case MaskedEditAction.Copy:
                        this.Copy();
                        break;

                    // Cut and Paste run without their own change notification; the text comparison
                    // after the switch raises it.
                    case MaskedEditAction.Cut:
                        this.Cut( false );
                        needToRedrawDirtied = true;
                        break;

                    case MaskedEditAction.Paste:
                        this.Paste( false );
                        needToRedrawDirtied = true;
                        break;

                    case MaskedEditAction.ToggleInsertMode:
                        this.ToggleInsertMode();
                        break;

                    case MaskedEditAction.InitializeSelection:
                        this.SetPivot();
                        needToRedraw = true;
                        break;
                        
                    // Selects the filled characters of the current edit section only, caret on the
                    // first and pivot just past the last; an empty or literal section leaves the
                    // selection unchanged.
                    case MaskedEditAction.SelectAll:
                        section = this.CurrentSection as EditSectionBase;

                        if (null != section)
                        {
                            DisplayCharBase first = section.FirstFilledChar;
                        
                            if (null != first)
                            {
                                this.CaretPosition = first.OverallIndexInEdit;
                                this.PivotPosition = 1+ section.LastFilledChar.OverallIndexInEdit;
                                needToRedraw = true;
                            }
                        }
                        break;

                    // Arrow keys spin by one step, never to a limit, and leave change notification
                    // to the comparison below.
                    case MaskedEditAction.UpKeyAction:                                                                        
                    case MaskedEditAction.DownKeyAction:
                        if (false == this.ReadOnly)
                        {
                            this.Spin(MaskedEditAction.UpKeyAction == actionCode, false, false);                               
                            needToRedrawDirtied = true;
                        }
                        break;
                            
                    // Focus moves only when the owner's control is an UltraControlBase.
                    case MaskedEditAction.NextControl:
                        ctl = this.MaskInfo.Owner.GetControl(this.MaskInfo.OwnerContext) as UltraControlBase;
                        if ( null!= ctl)
                        {
                            ctl.SetFocusToNextControl(true);
                            needToRedrawDirtied = true;
                        }
                        break;
                        
                    case MaskedEditAction.PreviousControl:
                        ctl = this.MaskInfo.Owner.GetControl(this.MaskInfo.OwnerContext) as UltraControlBase;

                        if (null != ctl)
                        {
                            ctl.SetFocusToNextControl(false);
                            needToRedrawDirtied = true;
                        }
                        break;
                }

                SectionBase curSect = this.CurrentSection;
                // Leaving a section validates it; for Delete a day or month section is validated
                // with false passed in.
                if (null != curSect && null != oldSection && (oldSection != curSect))
                {
                    EditSectionBase editSection = oldSection as EditSectionBase;

                    if ( null != editSection)
                    {
                        DaySection day = null;
                        MonthSection month = null;

                        if (actionCode == MaskedEditAction.Delete && null != ( day = editSection as DaySection ) )
                            day.ValidateSection( false );
                        else if (actionCode == MaskedEditAction.Delete && null != ( month = editSection as MonthSection ) )                        
                            month.ValidateSection( false );
                        else
                            editSection.ValidateSection();
                    }
                }

                string newRawText = this.GetText(MaskMode.IncludeBoth);

                // Ordinal string Equals, unlike the culture comparison used by SetText and
                // SetValue.
                if (false == newRawText.Equals(oldRawText))
                    this.OnTextChanged();
            }
            else
            {                
                string message = Shared.SR.GetString("IllegalOperationMessageNoMaskSpecified");
                this.IllegalOperation(message);
            }
            
            // Only one of the two redraw requests is made, with dirtying preferred.
            if (needToRedrawDirtied)
                this.DirtyMaskElement();
            else if (needToRedraw)
                this.MaskEditEmbeddableElement.Invalidate();
            return true;
        }

        /// <summary>
        /// Spins the value up or down and returns whether a spin happened. CanSpin decides first.
        /// An empty date-capable mask starts from SpinFromNull, a set spin increment spins the
        /// whole value between the true limits, and otherwise the section at or just left of the
        /// caret spins itself. The finally block always redraws and, while fireValueChanged is
        /// still set, raises OnTextChanged if the text changed.
        /// </summary>
        internal bool Spin( bool up, bool setToLimit, bool fireValueChanged)
        {            
            if ( false == this.CanSpin(up) )
                return false;

            string oldRawText = null;

            // The snapshot is needed only when this call raises the change event itself.
            if (fireValueChanged)
                oldRawText = this.GetText(MaskMode.IncludeBoth);            

            try
            {
                // The empty-date case is considered only when the selection reaches the end or an
                // increment is set.
                if ( this.SelectionStart + this.SelectionLength >= this.GetTotalNumberOfDisplayChars() ||
                     this.MaskEditor.IsSpinIncrementSet )
                {                                                
                    if ( EditorWithMask.IsMaskValidForDataType(typeof(DateTime), this.MaskInfo.ResolvedInputMask, this.MaskInfo.FormatProvider) )
                    {
                        string raw = this.GetText(MaskMode.Raw);

                        // if the control's value is null (that is, no mask characters have been
                        // entered) and this is a DateTime type, then start from the current date
                        // or, if that lies outside the limits, from the appropriate limit...
                        if ( null == raw || raw.Length == 0 )
                        {                            
                            // Assigning Value goes through SetValue, which already raises
                            // OnTextChanged, so the flag is cleared to avoid raising it twice.
                            fireValueChanged = false;
                            this.Value = this.SpinFromNull(up);

                            return true;
                        }
                    }
                }


                // An increment spins the whole value, whichever section holds the caret.
                if (this.MaskEditor.IsSpinIncrementSet)
                {
                    fireValueChanged = false;
                    return this.SpinValue(up, setToLimit, this.CalculateTrueMinValue(), this.CalculateTrueMaxValue());
                }

                // Without an increment the section uses its own step and limits.
                EditSectionBase spinSection = this.GetSpinSection();

                if ( null != spinSection && spinSection.SupportsSpinning )
                    return spinSection.Spin( up, setToLimit );                                   
            }
            finally
            {

                // Redraws in every case, including when nothing spun or an exception passes
                // through.
                this.DirtyMaskElement();

                if (fireValueChanged)
                {
                    string newRawText = this.GetText(MaskMode.IncludeBoth);

                    if (null != newRawText && null != oldRawText && 0 != String.Compare(oldRawText, newRawText, false, CultureInfo.CurrentCulture))
                        this.OnTextChanged();
                }
            }
            
            return false;
        }

        /// <summary>
        /// Prefers the section at the caret; when that cannot spin, as when the caret sits just
        /// past a section, the section of the character to the left is used.
        /// </summary>
        internal EditSectionBase GetSpinSection()
        {
            EditSectionBase section = this.CurrentSection as EditSectionBase; 
            
            if ( null != section && section.SupportsSpinning )
                return section;

            DisplayCharBase dc = this.GetDisplayCharAtPosition(this.CaretPosition-1);

            if ( null != dc)
            {
                section = dc.Section as EditSectionBase; 

                if ( null != section && section.SupportsSpinning)
                    return section;
            }

            return null;
        }


        #region HelperFunctionsForSpin

        // helper function that compares two numeric values.  It attempts to convert the
        // second value to the type of the first value, and uses the IComparable interface
        // to perform the comparison.
        private bool InternalCompareNumerical(object o1, object o2, out int result)
        {
            // Compares two values of possibly different types by converting one to the other's
            // type with the owner's format provider, then using IComparable. Returns false when
            // either is null, when conversion failed and the types still differ, or when CompareTo
            // throws. For example, a decimal 5 against an int 10 converts 10 to decimal and gives
            // a negative result.
            result = 0;

            if ( null == o1 || null == o2)            
                return false;           
            
            if (o1.GetType() != o2.GetType())
            {
                IFormatProvider fp = null;
                string format;

                if ( null != this.MaskInfo && null != this.MaskInfo.Owner)                
                    this.MaskInfo.Owner.GetFormatInfo( this.MaskInfo.OwnerContext , out format, out fp );                    

                try
                {                
                    if (o1 is IComparable)
                        o2 = Convert.ChangeType( o2, o1.GetType(), fp);
                    else if (o2 is IComparable )
                        o1 = Convert.ChangeType( o1, o2.GetType(), fp);
                }
                catch (Exception)
                {
                    ;
                }
            }

            // just to make sure
            if (o1.GetType() == o2.GetType() && o1 is IComparable)
            {
                try
                {
                    result = ((IComparable) o1).CompareTo(o2);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;
        }        
        #endregion HelperFunctionsForSpin

        /// <summary>
        /// Decides whether Spin may run in the given direction. Read-only blocks, a set increment
        /// defers to CanSpinValue, and an empty date mask can always start. Otherwise the spin
        /// section must support spinning and agree, and then its value is compared with the owner's
        /// minimum or maximum: a date or time part's limit applies only when every larger part of
        /// the two limits is equal. Anything not ruled out returns true.
        /// </summary>
        internal bool CanSpin( bool up )
        {            
            if (this.ReadOnly)
                return false;

            if (this.MaskEditor.IsSpinIncrementSet)
                return this.CanSpinValue(up);                
           
            // An empty date mask can start spinning, from SpinFromNull.
            if ( EditorWithMask.IsMaskValidForDataType(typeof(DateTime), this.MaskInfo.ResolvedInputMask, this.MaskInfo.FormatProvider))
            {
                string raw = this.GetText(MaskMode.Raw);

                if ( null == raw || raw.Length == 0 )
                    return true;
            }

            EditSectionBase section = this.GetSpinSection();

            if ( null != section && section.SupportsSpinning)
            {
                // The section's own range check comes before the owner's limits.
                if (false == section.CanSpin(up))
                    return false;

                if (null != this.MaskInfo && null != this.MaskInfo.Owner && null != this.MaskInfo.MaskEditor)
                {
                    // Owner limits are converted to data values so they can be compared with
                    // section values.
                    object minVal = this.MaskInfo.Owner.GetMinValue(this.MaskInfo.OwnerContext);
                    minVal = this.MaskInfo.MaskEditor.ValueToDataValue(minVal, this.MaskInfo.Owner, this.MaskInfo.OwnerContext);

                    object maxVal = this.MaskInfo.Owner.GetMaxValue(this.MaskInfo.OwnerContext);
                    maxVal = this.MaskInfo.MaskEditor.ValueToDataValue(maxVal, this.MaskInfo.Owner, this.MaskInfo.OwnerContext);

                    // Defaults span every value of each part, so a limit that is not a DateTime
                    // never restricts date or time parts.
                    int minYear = 0;
                    int maxYear = 9999;
                    int minMonth = 1;
                    int maxMonth = 12;
                    int minDay = 1;
                    int maxDay = 31;
                    int minHour = 0;
                    int maxHour = 23;
                    int minMinute = 0;
                    int maxMinute = 59;
                    int minSecond = 0;
                    int maxSecond = 59;

                    // The parts come from the limits only when both are DateTime.
                    if ( minVal is DateTime && maxVal is DateTime)
                    {
                        DateTime minDate = (DateTime) minVal;
                        DateTime maxDate = (DateTime) maxVal;

                        minYear = minDate.Year;
                        maxYear = maxDate.Year;
                        minMonth = minDate.Month;
                        maxMonth = maxDate.Month;
                        minDay = minDate.Day;
                        maxDay = maxDate.Day;
                        minHour = minDate.Hour;
                        maxHour = maxDate.Hour;
                        minMinute = minDate.Minute;
                        maxMinute = maxDate.Minute;
                        minSecond = minDate.Second;
                        maxSecond = maxDate.Second;
                    }

                    // With wrapping, a date or time section may spin whenever the limits differ in
                    // that part or a larger one; when they agree on all of those, the limit checks
                    // below still apply.
                    if (this.MaskInfo.MaskEditor.SpinWrap)
                    {
                        if (section is YearSection && (minYear != maxYear))
                            return true;
                        else if (section is MonthSection)
                        {
                            // For example, when minimum and maximum share both year and month, a
                            // month section falls through to the limit checks.
                            if (minYear == maxYear && minMonth == maxMonth)
                            {
                                ;
                            }
                            else
                                return true;
                        }
                        else if (section is DaySection)
                        {
                            if (minYear == maxYear && minMonth == maxMonth && minDay == maxDay)
                            {
                                ;
                            }
                            else
                                return true;
                        }
                        else if (section is HourSection)
                        {
                            if (minYear == maxYear && minMonth == maxMonth && minDay == maxDay && minHour == maxHour)
                            {
                                ;
                            }
                            else
                                return true;
                        }
                        else if (section is MinuteSection)
                        {
                            if (minYear == maxYear && minMonth == maxMonth && minDay == maxDay && minHour == maxHour && minMinute == maxMinute)
                            {
                                ;
                            }
                            else
                                return true;
                        }
                        else if (section is SecondSection)
                        {
                            if (minYear == maxYear && minMonth == maxMonth && minDay == maxDay && minHour == maxHour && minMinute == maxMinute && minSecond == maxSecond)
                            {
                                ;
                            }
                            else
                                return true;
                        }
                    }

                    // Spinning up only the maximum matters.
                    if (up)  // if we're going up, compare with the max limit
                    {
                        
                        if (null == maxVal)
                            return true;

                        // A fraction part is checked through its number section first, so the
                        // integer part decides when it can be read.
                        NumberSection numSection = null;
                        
                        if ( section is NumberSection)
                            numSection = (NumberSection) section;
                        else if ( section is FractionPart)
                            numSection = section.PrevEditSection as NumberSection;

                        bool attemptDateSpinPastNumSection = true;

                        // Only a plain NumberSection, not a subclass such as YearSection, is
                        // compared as a number here.
                        if( null != numSection &&
                            typeof(NumberSection) == numSection.GetType())
                        {
                            if (this.MaskInfo.MaskEditor.SpinWrap)
                                return true;

                            try
                            {
                                // Reaching the maximum blocks spinning up; a parsed value below it
                                // skips the fraction comparison that follows.
                                if (numSection.ParseToInt(out decimal val))
                                {
                                    if (this.InternalCompareNumerical(val, maxVal, out int res) && res >= 0)
                                        return false;
                                    else
                                        attemptDateSpinPastNumSection = false;                                    
                                }
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }

                        if (attemptDateSpinPastNumSection && section is FractionPart)
                        {
                            if (this.MaskInfo.MaskEditor.SpinWrap)
                                return true;

                            numSection = section.PrevEditSection as NumberSection;
                            // The fraction part's own value is compared with the maximum when no
                            // plain number section before it was parsed.
                            double fp = ((FractionPart) section).GetFractionValue();

                            if (this.InternalCompareNumerical(fp, maxVal, out int res1) && res1 >= 0)
                            {
                                return false;
                            }
                        }
                        else if ( section is YearSection )
                        {
                            try
                            {                                
                                // Exceptions from reading a partly typed section are swallowed and
                                // spinning is then allowed.
                                int intVal = ((YearSection) section).GetYear();
                                
                                if (maxVal is DateTime && intVal >= ((DateTime) maxVal).Year)
                                    return false;
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                        else if ( section is MonthSection )
                        {
                            try
                            {                                
                                int intVal = ((MonthSection) section).ToInt();
                                
                                // A month limit applies only within a single year; when both
                                // limits fall in one year and the maximum is in month 6, a month
                                // section at 6 cannot spin up.
                                if (maxVal is DateTime && minYear == maxYear && intVal >= ((DateTime) maxVal).Month)
                                    return false;
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                        else if ( section is DaySection )
                        {
                            try
                            {                                
                                int intVal = ((DaySection) section).ToInt();
                                
                                if (maxVal is DateTime && minYear == maxYear && minMonth == maxMonth && intVal >= ((DateTime) maxVal).Day)
                                    return false;
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                        else if ( section is HourSection )
                        {
                            try
                            {                                
                                int intVal = ((HourSection) section).ToInt();
                                
                                if (maxVal is DateTime && minYear == maxYear && minMonth == maxMonth && minDay == maxDay && intVal >= ((DateTime) maxVal).Hour)
                                    return false;
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                        else if ( section is MinuteSection )
                        {
                            try
                            {                                
                                int intVal = ((MinuteSection) section).ToInt();
                                
                                if (maxVal is DateTime && minYear == maxYear && minMonth == maxMonth && minDay == maxDay && minHour == maxHour && intVal >= ((DateTime) maxVal).Minute)
                                    return false;
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                        else if ( section is SecondSection )
                        {
                            try
                            {                                
                                int intVal = ((SecondSection) section).ToInt();
                                
                                if (maxVal is DateTime && minYear == maxYear && minMonth == maxMonth && minDay == maxDay && minHour == maxHour && minMinute == maxMinute && intVal >= ((DateTime) maxVal).Second)
                                    return false;
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                    }
                    else // if we're going down, compare with the min limit
                    {
                        // A null minimum never blocks spinning down.
                        if (null != minVal)
                        {

                            NumberSection numSection = null;
                            if ( section is NumberSection)
                                numSection = (NumberSection) section;
                            else if ( section is FractionPart)
                                numSection = section.PrevEditSection as NumberSection;

                            bool attemptDateSpinPastNumSection = true;                                

                            if(null != numSection &&
                                typeof(NumberSection) == numSection.GetType())
                            {
                                if (this.MaskInfo.MaskEditor.SpinWrap)
                                    return true;

                                try
                                {
                                    if (numSection.ParseToInt(out decimal val))
                                    {
                                        // Spinning down, the number limit blocks only when the
                                        // spin section is the number section itself, not its
                                        // fraction part.
                                        if (this.InternalCompareNumerical(val, minVal, out int res) && 
                                             res <= 0 &&
                                             section == (object) numSection)
                                            return false;
                                        else
                                            attemptDateSpinPastNumSection = false;
                                    }
                                }
                                catch (Exception)
                                {
                                    ;
                                }
                            }

                            if (attemptDateSpinPastNumSection && section is FractionPart)
                            {
                                if (this.MaskInfo.MaskEditor.SpinWrap)
                                    return true;

                                numSection = section.PrevEditSection as NumberSection;
                                double fp = ((FractionPart) section).GetFractionValue();

                                if (this.InternalCompareNumerical(fp, minVal, out int res1) && res1 <= 0)
                                {
                                    return false;
                                }
                            }
                            else if ( section is YearSection )
                            {
                                try
                                {                                
                                    int intVal = ((YearSection) section).GetYear();
                                    
                                    if (minVal is DateTime && intVal <= ((DateTime) minVal).Year)
                                        return false;
                                }
                                catch (Exception)
                                {
                                    ;
                                }
                            }
                            else if ( section is MonthSection )
                            {
                                try
                                {                                
                                    int intVal = ((MonthSection) section).ToInt();
                                    
                                    if (minVal is DateTime && minYear == maxYear && intVal <= ((DateTime) minVal).Month)
                                        return false;
                                }
                                catch (Exception)
                                {
                                    ;
                                }
                            }
                            else if ( section is DaySection )
                            {
                                try
                                {                                
                                    int intVal = ((DaySection) section).ToInt();
                                    
                                    if (minVal is DateTime && minYear == maxYear && minMonth == maxMonth && intVal <= ((DateTime) minVal).Day)
                                        return false;
                                }
                                catch (Exception)
                                {
                                    ;
                                }
                            }
                            else if ( section is HourSection )
                            {
                                try
                                {                                
                                    int intVal = ((HourSection) section).ToInt();
                                    
                                    if (minVal is DateTime && minYear == maxYear && minMonth == maxMonth && minDay == maxDay && intVal <= ((DateTime) minVal).Hour)
                                        return false;
                                }
                                catch (Exception)
                                {
                                    ;
                                }
                            }
                            else if ( section is MinuteSection )
                            {
                                try
                                {                                
                                    int intVal = ((MinuteSection) section).ToInt();
                                    
                                    if (minVal is DateTime && minYear == maxYear && minMonth == maxMonth && minDay == maxDay && minHour == maxHour && intVal <= ((DateTime) minVal).Minute)
                                        return false;
                                }
                                catch (Exception)
                                {
                                    ;
                                }
                            }
                            else if ( section is SecondSection )
                            {
                                try
                                {                                
                                    int intVal = ((SecondSection) section).ToInt();
                                    
                                    if (minVal is DateTime && minYear == maxYear && minMonth == maxMonth && minDay == maxDay && minHour == maxHour && minMinute == maxMinute && intVal <= ((DateTime) minVal).Second)
                                        return false;
                                }
                                catch (Exception)
                                {
                                    ;
                                }
                            }
                        }
                        
                        
                    }

                    // Everything not ruled out above may spin.
                    return true;
                }
            }
            
            // A missing or non-spinning section means nothing can spin.
            return false;
        }	        
        
        /// <summary>
        /// Raises InvalidOperation through the editor and beeps when the handler leaves Beep set.
        /// </summary>
        internal void IllegalOperation(string message)
        {
            InvalidOperationEventArgs e = new InvalidOperationEventArgs(message);
            this.OnInvalidOperation(e);
            if (e.Beep)                            
                this.MaskInfo.MaskEditor.Beep();
        }

        /// <summary>
        /// Raises InvalidChar, beeps if requested, and records the rejected character and position
        /// for ProcessKeyPress and SetSelectedText to test.
        /// </summary>
        private void IllegalCharPressed( DisplayCharBase displayChar, char c)
        {
            InvalidCharEventArgs e = new InvalidCharEventArgs(c, displayChar);
            this.OnInvalidChar(e);
            if (e.Beep)
                this.MaskInfo.MaskEditor.Beep();

            this.lastIllegalChar = c;
            this.lastIllegalDisplayChar = displayChar;
        }

        /// <summary>
        /// Erases eraseCharCount positions from startIndex. Editable left-to-right characters are
        /// cleared one by one, literals are left alone, and the covered part of a right-to-left
        /// section is removed with one DeleteCharsAndShift call, after which the loop skips to that
        /// section's end. For example, a right-to-left section at 2 to 7 with start 3 and count 3
        /// deletes 3 characters ending at section index 3.
        /// </summary>
        private void EraseDisplayChars(int startIndex, int eraseCharCount)
        {
            int total = this.GetTotalNumberOfDisplayChars();

            // startIndex equal to the total is accepted but erases nothing.
            if ( startIndex < 0 || startIndex > total)
                return;

            for (int i = startIndex; i < startIndex + eraseCharCount; i++)
            {
                int index = i;
                if (index >= total)
                    return;

                DisplayCharBase charBase = this.GetDisplayCharAtPosition(index);
                
                EditSectionBase editSection = charBase.Section as EditSectionBase;
                if ( null != editSection && Orientation.RightToLeft == editSection.Orientation)
                {
                    DisplayCharBase firstSelected = charBase;
                    DisplayCharBase lastDisplayChar = editSection.LastDisplayChar;
                    int end = Math.Min(startIndex + eraseCharCount - 1, lastDisplayChar.OverallIndexInEdit);
                    DisplayCharBase endChar = this.GetDisplayCharAtPosition(end);

                    if (null != endChar)
                        end = endChar.Index;
                    else
                        end = firstSelected.Index;

                    editSection.DeleteCharsAndShift(end, Math.Min( startIndex + eraseCharCount - firstSelected.OverallIndexInEdit, 
                                                                   1 + lastDisplayChar.Index - firstSelected.Index));

                    // The loop's increment then moves past the section.
                    i = lastDisplayChar.OverallIndexInEdit;
                }                
                else if ( null != charBase && charBase.IsEditable)
                    charBase.Char = (char) 0;					
            }
        }

        /// <summary>
        /// Erases the selected characters without shifting anything; an empty selection does
        /// nothing.
        /// </summary>
        internal void EraseSelectedText()
        {			
		    this.GetTotalNumberOfDisplayChars();
            int length		= this.SelectionLength;
            
            if (length <= 0)
                return;

            this.EraseDisplayChars(this.SelectionStart, length);
        }

        /// <summary>
        /// The first section if it is editable, otherwise the next edit section after it; null for
        /// no sections.
        /// </summary>
        internal EditSectionBase FirstEditSection
        {
            get
            {
                SectionBase first = this.FirstSection;

                if (null == first)
                    return null;

                if (first is EditSectionBase)                
                    return (EditSectionBase) first;

                return first.NextEditSection;
            }
        }

        /// <summary>
        /// The last section if it is editable, otherwise the edit section before it; null for no
        /// sections.
        /// </summary>
        internal EditSectionBase LastEditSection
        {
            get
            {
                SectionBase last = this.LastSection;

                if (null == last)
                    return null;

                if (last is EditSectionBase)                
                    return (EditSectionBase) last;

                return last.PrevEditSection;
            }
        }

        internal SectionBase FirstSection
        {
            get
            {                
                if (null == this.Sections || 0 >= this.Sections.Count)
                    return null;

                return this.Sections[0];
            }
        }

        internal SectionBase LastSection
        {
            get
            {                
                if (null == this.Sections || 0 >= this.Sections.Count)
                    return null;

                return this.Sections[this.Sections.Count - 1];
            }
        }
        
        /// <summary>
        /// Scans all positions from the left on every read and returns the first filled editable
        /// input character, or null.
        /// </summary>
        internal InputCharBase FirstFilledDisplayChar
        {
            get
            {
                int total = GetTotalNumberOfDisplayChars();

                for (int i = 0; i < total; i++)
                {
                    InputCharBase charBase = this.GetDisplayCharAtPosition(i) as InputCharBase;

                    if ( charBase != null && charBase.IsEditable && false == charBase.IsEmpty)                    
                        return charBase;
                }

                return null;
            }
        }

        internal InputCharBase LastFilledDisplayChar
        {
            get
            {                
                int total = GetTotalNumberOfDisplayChars();

                for (int i = total - 1; i >= 0; i--)
                {
                    InputCharBase charBase = this.GetDisplayCharAtPosition(i) as InputCharBase;
                    
                    if ( null != charBase && charBase.IsEditable && false == charBase.IsEmpty)
                        return charBase;
                }

                return null;
            }
        }                

        /// <summary>
        /// Null past the last character, which is why many callers fall back to LastSection or
        /// LastEditSection.
        /// </summary>
        internal SectionBase CurrentSection
        {
            get
            {

                DisplayCharBase dispChar = this.GetCurrentDisplayChar();
                
                if ( null == dispChar)                
                    return null;
                
                return dispChar.Section;
            }
        }
		
		/// <summary>
		/// Null unless the caret is on an existing character.
		/// </summary>
		internal DisplayCharBase GetCurrentDisplayChar()
		{			
            DisplayCharBase retVal = null;
			int total = this.GetTotalNumberOfDisplayChars();

			if (this.CaretPosition >=0 && this.CaretPosition < total)
				retVal = this.GetDisplayCharAtPosition(this.CaretPosition);

			return retVal;
        }        
        
        internal void ToggleInsertMode()
        {            
            this.InsertMode = !this.InsertMode;            
        }
        
        internal bool InsertMode
        {
            get
            {
                return this.insertMode;
            }
            // Acts only on a real change. Leaving insert mode while past the end moves the caret
            // onto the last character, since overwriting needs a character under the caret; the
            // caret is then shown, the element dirtied and a property change announced.
            set
            {                
                if (value != this.insertMode)
                {
                    this.insertMode = value;
					
					if(false == this.insertMode && this.IsAfterLastCharacter)
						this.CaretPosition = this.GetTotalNumberOfDisplayChars() - 1;
                    
                    if (null != this.MaskInfo && null != this.MaskInfo.MaskEditor)
                        this.MaskInfo.MaskEditor.InternalSetShowHideCaretFlag( true);

				    this.DirtyMaskElement( );

                    this.NotifyPropChange(PropertyIds.InsertMode);
                }
            }            
        }


        /// <summary>
        /// True only for an edit section whose Orientation is RightToLeft; null and literal
        /// sections give false.
        /// </summary>
        internal static bool IsRightToLeft(SectionBase section)
        {
            EditSectionBase appropriate = section as EditSectionBase;

            if ( null != appropriate)            
                return Orientation.RightToLeft == appropriate.Orientation;

            return false;
        }

        /// <summary>
        /// True when pos holds an editable character whose section would accept c at that
        /// character's index within the section.
        /// </summary>
        private bool CanInsertAt(char c, int pos)
        {
            DisplayCharBase charBase = this.GetDisplayCharAtPosition(pos);

            if ( null == charBase)
                return false;

            if ( false == charBase.IsEditable)
                return false;

            SectionBase section = charBase.Section;
            EditSectionBase editSection = section as EditSectionBase;
            
            if ( null != editSection)
                return editSection.CanInsertCharAt(charBase.Index, c);
            
            return false;
        }

        /// <summary>
        /// Sets the offset to Int32.MinValue only when at least one editable character is filled;
        /// otherwise it is left unchanged.
        /// </summary>
        internal void ScrollAllTheWayRightHelper()
        {
            if (   null != FirstFilledDisplayChar )
                this.editAreaElementOffset = Int32.MinValue;
        }

        /// <summary>
        /// In insert mode, moves the caret off empty slots of a number or fraction. On an empty
        /// right-to-left character the caret goes to that section's first filled character, or just
        /// past its end when empty. On an empty fraction character the caret may only move left, to
        /// just after the last filled character or the section start. A caret on the filled first
        /// character of a continuous fraction goes just past the preceding section when that is
        /// right-to-left.
        /// </summary>
        internal void EnsureNumberSectionState()
        {
            if (false == this.InsertMode)
                return;

            DisplayCharBase currDisplayChar = this.GetDisplayCharAtPosition(this.CaretPosition);

            DisplayCharBase prev = this.GetDisplayCharAtPosition(this.CaretPosition - 1);
            
            // A caret just past a right-to-left section is treated as being on its last character
            // only when a continuous fraction follows; otherwise nothing changes.
            if (null != currDisplayChar && null != prev && prev.Section != currDisplayChar.Section && 
                IsRightToLeft(prev.Section))
            {
                if (prev.Section.NextEditSection is FractionPartContinuous)
                    currDisplayChar = prev;
                else
                    return;
            }

            // Past the end, the last character stands in.
            if ( null == currDisplayChar)
                currDisplayChar = prev;

            if ( null == currDisplayChar)
                return;

            bool emptyCharacter = currDisplayChar.IsEmpty;
            EditSectionBase numberSection;

            if (emptyCharacter && IsRightToLeft(currDisplayChar.Section))
            {
                numberSection = (EditSectionBase) currDisplayChar.Section;

                // An empty number followed by a continuous fraction whose first character is empty
                // hands the caret to the fraction instead.
                if ( numberSection.IsEmpty)
                {
                    FractionPartContinuous fpc = numberSection.NextEditSection as FractionPartContinuous;
                    
                    if ( null != fpc && fpc.FirstDisplayChar.IsEmpty)
                        numberSection = fpc;
                }

                DisplayCharBase first = numberSection.FirstFilledChar;
                // For example, a right-to-left section at 0 to 4 whose characters fill 2 to 4
                // gives target 2; with nothing filled it gives 5.
                int target = null == first ? 1 + numberSection.LastDisplayChar.OverallIndexInEdit :
                                             first.OverallIndexInEdit;

                // A real move also requests a scroll to the right end when any character is
                // filled.
                if (this.CaretPosition != target)
                    this.ScrollAllTheWayRightHelper();

                this.CaretPosition = target;
                this.SetPivot();
            }
            else if (emptyCharacter && currDisplayChar.Section is FractionPart)
            {
                numberSection = (EditSectionBase) currDisplayChar.Section;
                DisplayCharBase last = numberSection.LastFilledChar; 
                int target = null == last ? numberSection.FirstDisplayChar.OverallIndexInEdit :
                                            1 + last.OverallIndexInEdit;

                // Only moves left, so a caret already left of the first gap stays.
                if (currDisplayChar.OverallIndexInEdit > target)
                {
                    this.CaretPosition = target;
                    this.SetPivot();
                }
            }
            
            FractionPartContinuous currSection = currDisplayChar.Section as FractionPartContinuous;

            // currDisplayChar is still the character found at the start, before any caret move
            // above.
            if ( null != currSection &&
                 0 == currDisplayChar.Index && 
                 false == emptyCharacter &&
                 currDisplayChar.OverallIndexInEdit >= this.CaretPosition)
            {                
                EditSectionBase nns = currSection.PrevEditSection;

                if ( IsRightToLeft(nns))
                    this.SetCaretPivot( 1+ nns.LastDisplayChar.OverallIndexInEdit);
            }
        }

		/// <summary>
		/// Applies one typed character. In order it drops a pending '.', handles separator keys in
		/// date and time masks, jumps past a decimal separator, replaces any selection, normalises
		/// the caret, steps over literals in overwrite mode, handles plus and minus for signed
		/// numbers, and then inserts or replaces, moving into a following section and calling
		/// itself again there when needed. Rejected characters go through IllegalCharPressed, and
		/// the selection is collapsed at the end.
		/// </summary>
		internal void InternalProcessChar( char c )
        {
            if (this.skipNextDecimalKeyPress && '.' == c )
            {
                this.skipNextDecimalKeyPress = false;
                return;
            }
			// Nothing is typed before the mask has characters or in design mode.
			if (false == this.IsInitialized || this.DesignMode) 
				return;			

			// navigate across date and time sections
            SectionBase activeSection = this.CurrentSection ?? this.LastEditSection;
            
            // In date, time or separator sections one of - / . , : selects the whole next edit
            // section so the next digit replaces it; past the end the last edit section counts as
            // current.
            if (null != activeSection && (activeSection.IsDateTimeSeperatorSection ||
				activeSection.IsDateSection || activeSection.IsTimeSection))
				if (-1 < "-/.,:".IndexOf(c))
				{
					EditSectionBase nextSection = activeSection.NextEditSection;
					
					// Wraps to the first edit section when the current one is the last.
					if (null == nextSection)
						nextSection = this.FirstEditSection;
					
					if (null!= nextSection)
					{
						// Pivot at the start and caret past the end select the whole section.
						this.PivotPosition = nextSection.FirstDisplayChar.OverallIndexInEdit;
						this.CaretPosition = 1 + nextSection.LastDisplayChar.OverallIndexInEdit;
					}
					return;
				}
			
			// when a user types in a '.' and there is a single selection with the mouse (as opposed to
			// keyboard), we need to check and see if this needs to go to the section after the selected
			// text before processing the char
			if (this.MaskInfo.DecimalSeperatorChar == c)
			{				
				// If the selection start cannot take the decimal separator, the caret jumps past
				// the next section, starting with its own, that ends with a DecimalSeperatorChar,
				// deleting any selection first; typing the separator in an integer part thus puts
				// the caret just after the separator.
				DisplayCharBase firstSelectedChar = this.GetDisplayCharAtPosition(this.SelectionStart);

				if ( null != firstSelectedChar && false == firstSelectedChar.MatchChar(c) )
				{
					SectionBase curSection = firstSelectedChar.Section;

					// Walks forward section by section until one ends with a decimal separator
					// character.
					while (     null != curSection && 
								false == ( curSection.LastDisplayChar is DecimalSeperatorChar ))
						curSection = curSection.NextSection;					

					DisplayCharBase notEmpty = null != curSection ? curSection.LastDisplayChar : null;

					if (notEmpty is DecimalSeperatorChar)
					{
						if (this.IsAnyTextSelected)
							this.Delete();
						
						// The caret lands just after the separator with nothing selected.
						this.SetCaretPivot(1 + notEmpty.OverallIndexInEdit);	
						this.DirtyMaskElement();
						return;						
					}
				}
			}

			DisplayCharBase currChar = null;

			if (this.IsAnyTextSelected)
			{				
				DisplayCharBase tChar = this.GetDisplayCharAtPosition(this.SelectionStart);				

				// A digit typed over a selection that starts at 0, when the first edit section is
				// a NumberSection, just deletes the selection; other selections are first checked
				// against the first selected character.
				if (	char.IsDigit( c ) && 
						null != this.FirstEditSection &&
						this.SelectionStart == 0 && this.FirstEditSection is NumberSection )	
					this.Delete();				
				else if ( null != tChar && tChar.IsEditable && false == tChar.MatchChar(c) )
				{                    
					// A character the first selected slot rejects leaves the selection intact.
					IllegalCharPressed( tChar, c );
					return;
				}
				else
				{					
					this.Delete();

					// After deleting, the caret moves right to the first editable character,
					// unless it is past the end or just past a right-to-left section, where a
					// later branch inserts into that section.
					DisplayCharBase atCaret = this.GetDisplayCharAtPosition(this.CaretPosition);
					bool atCaretEditable = true;

                    if (null == atCaret)
                        atCaretEditable = false;
					else if ( CaretPosition > 0 )
					{
						DisplayCharBase aw = this.GetDisplayCharAtPosition(this.CaretPosition-1);

						if ( null != aw && aw.Section != atCaret.Section )
						{
							EditSectionBase editS = aw.Section as EditSectionBase;

							if (IsRightToLeft(editS))
								atCaretEditable = false;
						}
                    }

					if ( atCaretEditable)
					{
						int totalNumChars = this.GetTotalNumberOfDisplayChars();
															
						// The first editable position at or after the caret receives it.
						for (int i = this.CaretPosition; i < totalNumChars; i++)
						{
							DisplayCharBase dispChar = GetDisplayCharAtPosition(i);						

							if (dispChar != null && dispChar.IsEditable)
							{
								this.CaretPosition	= i;
								this.SetPivot();
								break;
							}
						}
					}
				}
			}

			// Normalising first means the typed character is placed relative to filled characters
			// rather than an empty slot.
			this.EnsureNumberSectionState();
			currChar = this.GetCurrentDisplayChar();

			// In overwrite mode a literal at the caret is skipped: typing the literal itself steps
			// past it, and any other character moves to the next editable slot and is applied
			// there.
			if (!this.InsertMode && null != currChar && false == currChar.IsEditable)
			{
				if (currChar.MatchChar(c))
				{
					if (null != currChar.NextDisplayChar)
					{
						currChar = currChar.NextDisplayChar;
						this.SetCaretPivot(currChar.OverallIndexInEdit);
					}
				}
				else if ( null != currChar.NextEditableDisplayChar )
				{
					currChar = currChar.NextEditableDisplayChar;
					this.SetCaretPivot(currChar.OverallIndexInEdit);
				}
			}

			
            if (null != currChar)
            {				
				// Finds the number section a sign applies to: the caret's own section, the section
				// before a decimal separator or fraction part, or the previous character's section
				// when that is a number.
				NumberSection numberSection = currChar.Section as NumberSection;

				DisplayCharBase prevDispChar = currChar.PrevDisplayChar;

				if ( null == numberSection && currChar is DecimalSeperatorChar)
				    numberSection = null != prevDispChar ? prevDispChar.Section as NumberSection : null;
                
                if ( null == numberSection && currChar.Section is FractionPart)
                    numberSection = currChar.Section.PrevEditSection as NumberSection;


				if ( null != prevDispChar)
				{
					NumberSection temp;
					if ( (temp = prevDispChar.Section as NumberSection) != null)
						numberSection = temp;				
				}
					                 
				// For user typing in + or -
                if (null != numberSection)
                {
                    // Signs are handled only when the number allows negatives; a failed
                    // SetNumberSign is reported but the element is still redrawn.
                    if ( numberSection.MinValue < 0 || 
                         numberSection.lastConvertedMinValWithFractionPart < 0)
                    {
                        // SetNumberSign receives false for the section's plus character and true
                        // for its minus character.
                        if (numberSection.PlusSignChar == c)
                        {
                            if (false == numberSection.SetNumberSign(false))
                                IllegalCharPressed( currChar, c );
                            this.DirtyMaskElement();
                            return;
                        }
                        else if (numberSection.MinusSignChar == c)
                        {
                            if (false == numberSection.SetNumberSign(true))
                                IllegalCharPressed( currChar, c );
                            this.DirtyMaskElement();
                            return;
                        }
                    }
                }

                if ( currChar.IsEditable )
                {
                    // Insert mode on an editable character.
                    if (this.InsertMode)
                    {
                        EditSectionBase section = currChar.Section as EditSectionBase;

                        // In a right-to-left section the character goes into the slot at the
                        // section index left of the caret's.
                        if (IsRightToLeft(section))
                        {
                            int position = currChar.Index;

                            if (position -1 >= 0 && section.InsertCharAt(position-1, c))
                                this.DirtyMaskElement();
                            else 
                            {
                                DisplayCharBase nextChar = null;

                                // When that fails, typing the first character of the literal after
                                // the section moves past that literal.
                                LiteralSection ls = section.NextLiteralSection;

                                if ( null != ls )
                                    nextChar = ls.FirstDisplayChar;                                                                                    

                                if ( null == nextChar)
                                    this.IllegalCharPressed( currChar, c);
                                else if (nextChar.MatchChar(c))
                                {                                                                
                                    // The character after the literal decides: an editable one is
                                    // entered through GotoSection, anything else just receives the
                                    // caret.
                                    DisplayCharBase sub = this.GetDisplayCharAtPosition(1+nextChar.OverallIndexInEdit);

                                    if ( null != sub && sub.IsEditable)
                                    {
                                        EditSectionBase subSection = sub.Section as EditSectionBase;

                                        if ( null != subSection )
                                        {
                                            this.GotoSection(subSection, false);
                                            this.SetPivot();
                                        }
                                    }
                                    else if ( null != sub)
                                    {
                                        this.CaretPosition = sub.OverallIndexInEdit;
                                        this.SetPivot();
                                    }
                                    else
                                        this.IllegalCharPressed( currChar, c);
                                }
                                else if ( currChar == section.LastDisplayChar )
                                {
                                    // On the section's last character the typed character is tried
                                    // in the next edit section, at the free slot left of a
                                    // right-to-left section's filled characters or at the first
                                    // character of other sections, and reprocessed there.
                                    EditSectionBase go = section.NextEditSection;

                                    if ( null != go)
                                    {
                                        if (IsRightToLeft(go))
                                        {
                                            // For example, a right-to-left section at 10 to 14
                                            // with its first filled character at 12 is tested at
                                            // 11, and an empty one at 14.
                                            int empty = -1;
                                            DisplayCharBase firstFilled = go.FirstFilledChar;
                                            
                                            if ( null != firstFilled)
                                                empty = firstFilled.OverallIndexInEdit-1;
                                            else                                            
                                                empty = go.LastDisplayChar.OverallIndexInEdit;

                                            if (this.CanInsertAt( c, empty))
                                            {
                                                this.GotoSection(go);
                                                this.SetPivot();
                                                this.InternalProcessChar(c);
                                            }
                                            else
                                                this.IllegalCharPressed( currChar, c);
                                        }
                                        else
                                        {
                                            int first = go.FirstDisplayChar.OverallIndexInEdit;

                                            if (this.CanInsertAt( c, first))
                                            {
                                                this.GotoSection(go);
                                                this.SetPivot();
                                                this.InternalProcessChar(c);
                                            }
                                            else
                                                this.IllegalCharPressed( currChar, c);
                                        }
                                    }
                                    else
                                        this.IllegalCharPressed( currChar, c);
                                }
                                else
                                    this.IllegalCharPressed( currChar, c);
                            }
                        }
                        else if (null != section && section.InsertCharAt(currChar.Index, c))                           
                        {
                            // In a left-to-right section a successful insert moves the caret one
                            // right.
                            this.CaretPosition = this.CaretPosition + 1;
                            SetPivot();
							this.DirtyMaskElement();
                        }
                        // ok, at this point we've seen that character cannot be inserted in place
                        // just through a shift right, so now try a global shift of the
                        // characters over.
                        else if (this.InsertCharAtShiftGlobal(c, currChar.OverallIndexInEdit))
                        {
                            // A global shift may push characters past literals into later slots of
                            // the same left-to-right run.
                            this.CaretPosition = this.CaretPosition + 1;
                            SetPivot();
							this.DirtyMaskElement();
                        }
                        else
                        {
                            // Otherwise typing the first character of the following literal jumps
                            // past it; anything else is rejected.
                            bool litNextMatched = false;                                                        

                            SectionBase currSection = currChar.Section;
                            LiteralSection litNect = currSection.NextLiteralSection;

                            if ( null != litNect)
                            {
                                DisplayCharBase litFirst = litNect.FirstDisplayChar;

                                if ( litFirst.MatchChar(c) )
                                {
                                    this.CaretPosition	= 1 + litFirst.OverallIndexInEdit;
                                    SetPivot();
                                    litNextMatched = true;
                                }
                            }

                            if (false == litNextMatched)
                                this.IllegalCharPressed( currChar, c );
                        }
                    }
                    else
                    {
                        // Overwrite mode replaces the character at the caret.
                        EditSectionBase section = currChar.Section as EditSectionBase;

                        if (null != section && Orientation.RightToLeft == section.Orientation)
                        {
                            if (section.ReplaceCharAt(currChar.Index, c))
                            {
                                // In a right-to-left section only numeric sections advance the
                                // caret after a replacement.
                                if (EditorWithMask.IsSectionNumeric(section))
                                {
                                    this.CaretPosition = this.CaretPosition + 1;
                                    SetPivot();
                                }                                                                
                                this.DirtyMaskElement();
                            }
                            else
                            {
                                bool litNextMatched = false;                                   

                                SectionBase currSection = currChar.Section;
                                LiteralSection litNect = currSection.NextLiteralSection;

                                if ( null != litNect)
                                {
                                    DisplayCharBase litFirst = litNect.FirstDisplayChar;

                                    if ( litFirst.MatchChar(c) )
                                    {
                                        this.CaretPosition	= 1 + litFirst.OverallIndexInEdit;
                                        SetPivot();

                                        litNextMatched = true;
                                    }
                                }

                                if (false == litNextMatched)
                                    this.IllegalCharPressed( currChar, c );
                            }
                        }
                        else if (null != section && section.ReplaceCharAt(currChar.Index, c))
                        {                                          
                            this.CaretPosition	= this.CaretPosition + 1;
                            this.SetPivot();
                            this.DirtyMaskElement();
                        }
                        else
                        {
                            bool litNextMatched = false;

                            SectionBase currSection = currChar.Section;
                            LiteralSection litNect = currSection.NextLiteralSection;

                            if ( null != litNect)
                            {
                                DisplayCharBase litFirst = litNect.FirstDisplayChar;

                                if ( litFirst.MatchChar(c) )
                                {
                                    this.CaretPosition	= 1 + litFirst.OverallIndexInEdit;
                                    this.SetPivot();

                                    litNextMatched = true;
                                }
                            }

                            if (false == litNextMatched)                            
                                this.IllegalCharPressed( currChar, c );                            
                        }
                    }
                }							
				else if ( currChar.MatchChar(c))
				{                   
                    // A literal at the caret that matches the typed character is stepped over,
                    // entering the next section through GotoSection when the following character
                    // is in another section.
                    DisplayCharBase nextChar = this.GetDisplayCharAtPosition(this.CaretPosition + 1);

                    if ( null != nextChar && nextChar.Section != currChar.Section)
                    {                        
                        this.GotoSection(nextChar.Section);                       
                    }
					else
					{
						this.CaretPosition = this.CaretPosition + 1;
						this.SetPivot();
					}				
				}
				else
				{
					// A literal at the caret that does not match: the typed character may belong
					// to the section before it or after it.
					DisplayCharBase prevChar = this.GetDisplayCharAtPosition(currChar.OverallIndexInEdit - 1);
					
					if ( null != prevChar && prevChar.Section != currChar.Section )
					{
						EditSectionBase eSection = prevChar.Section as EditSectionBase;

						// Just after a right-to-left section, the character is inserted at that
						// section's last character and the caret is not moved, so it stays on the
						// literal.
						if (IsRightToLeft(eSection))
						{
							// The same slot that typing past the end inserts into.
							DisplayCharBase dtc = eSection.LastDisplayChar;

							if (this.CanInsertAt(c, dtc.OverallIndexInEdit))
							{
								if (eSection.InsertCharAt(dtc.Index, c))
								{
									this.DirtyMaskElement();
									this.ScrollDisplayCharIntoView(dtc.Index);
								}
								else if (dtc == eSection.LastDisplayChar)
								{
									 // When the section refuses it, the next edit section gets the
									 // same free-slot test and reprocessing as above.
									 EditSectionBase go = eSection.NextEditSection;

                                    if ( null != go)
                                    {
                                        if (IsRightToLeft(go))
                                        {
                                            int empty = -1;
                                            DisplayCharBase firstFilled = go.FirstFilledChar;
                                            
                                            if ( null != firstFilled)
                                                empty = firstFilled.OverallIndexInEdit-1;
                                            else                                            
                                                empty = go.LastDisplayChar.OverallIndexInEdit;

                                            if (this.CanInsertAt( c, empty))
                                            {
                                                this.GotoSection(go);
                                                this.SetPivot();
                                                this.InternalProcessChar(c);
                                            }
                                            else
                                                this.IllegalCharPressed( currChar, c);
                                        }
                                        else
                                        {
                                            int first = go.FirstDisplayChar.OverallIndexInEdit;

                                            if (this.CanInsertAt( c, first))
                                            {
                                                this.GotoSection(go);
                                                this.SetPivot();
                                                this.InternalProcessChar(c);
                                            }
                                            else
                                                this.IllegalCharPressed( currChar, c);
                                        }
                                    }
                                    else
                                        this.IllegalCharPressed( currChar, c);
								}
								else
									this.IllegalCharPressed( currChar, c);
							}
							else
							{
								// When the last character cannot take it at all, the literal's
								// next edit section is tried.
								EditSectionBase next = currChar.Section.NextEditSection;

								if  ( null != next)
								{
									if (IsRightToLeft(next))
									{
										int empty = -1;
										DisplayCharBase firstFilled = next.FirstFilledChar;
									
										if ( null != firstFilled)
											empty = firstFilled.OverallIndexInEdit-1;
										else
											empty = next.LastDisplayChar.OverallIndexInEdit;

										if (this.CanInsertAt( c, empty))
										{
											this.GotoSection(next);
											this.SetPivot();
											this.InternalProcessChar(c);
										}
										else
											this.IllegalCharPressed( currChar, c);
									}
									else
									{
										int first = next.FirstDisplayChar.OverallIndexInEdit;

										if ( this.CanInsertAt(c, first))
										{
											this.GotoSection(next);
											this.SetPivot();
											this.InternalProcessChar(c);
										}
										else
											this.IllegalCharPressed( currChar, c);	
									}																													
								}
								else
								{
									this.IllegalCharPressed( currChar, c);
								}
							}
						}
						else
						{
							// Not after a right-to-left section: the next edit section is tried as
							// a plain insert, then in overwrite mode as a match of its first
							// character, then as a global shift starting there.
							EditSectionBase next = currChar.Section.NextEditSection;

							if  ( null != next)
							{
								if (IsRightToLeft(next))
								{
									int empty = -1;
									DisplayCharBase firstFilled = next.FirstFilledChar;
									
									if ( null != firstFilled)
										empty = firstFilled.OverallIndexInEdit-1;
									else
										empty = next.LastDisplayChar.OverallIndexInEdit;

									if (this.CanInsertAt( c, empty))
									{
										this.GotoSection(next);
										this.SetPivot();
										this.InternalProcessChar(c);
									}
									else
										this.IllegalCharPressed( currChar, c);
								}
								else
								{
									int first = next.FirstDisplayChar.OverallIndexInEdit;
									DisplayCharBase concatChar = this.GetDisplayCharAtPosition(first);

									if ( this.CanInsertAt( c, first))
									{
										this.GotoSection(next);
										this.SetPivot();
										this.InternalProcessChar(c);
									}
                                    else if (false == this.InsertMode && concatChar.MatchChar(c))
                                    {
                                        // Overwrite mode reprocesses from that first character so
                                        // the matching character is applied there.
                                        this.CaretPosition = first;
										this.SetPivot();
										this.InternalProcessChar(c);
                                    }
                                    else if (this.InsertCharAtShiftGlobal(c, first))
                                    {
                                        // After a global shift the caret sits just right of the
                                        // inserted character.
                                        this.CaretPosition = 1 + first;
                                        this.SetPivot();
                                        this.DirtyMaskElement();
                                    }
									else
										this.IllegalCharPressed( currChar, c);	
								}
							}
							else
							{
                                this.IllegalCharPressed( currChar, c);
							}                            
						}
					}
					else
					{ 
						// No previous character: the same next-section attempts apply.
						EditSectionBase next = currChar.Section.NextEditSection;

						if  ( null != next)
						{
							if (IsRightToLeft(next))
							{
								int empty = -1;
								DisplayCharBase firstFilled = next.FirstFilledChar;
									
								if ( null != firstFilled)
									empty = firstFilled.OverallIndexInEdit-1;
								else
									empty = next.LastDisplayChar.OverallIndexInEdit;

								if (this.CanInsertAt( c, empty))
								{
									this.GotoSection(next);
									this.SetPivot();
									this.InternalProcessChar(c);
								}
								else
									this.IllegalCharPressed( currChar, c);
							}
							else
							{
								int first = next.FirstDisplayChar.OverallIndexInEdit;
								DisplayCharBase concatChar = this.GetDisplayCharAtPosition(first);

								if ( this.CanInsertAt( c, first))
								{
									this.GotoSection(next);
									this.SetPivot();
									this.InternalProcessChar(c);
								}
                                else if (false == this.InsertMode && concatChar.MatchChar(c))
                                {
                                    this.CaretPosition = first;
									this.SetPivot();
									this.InternalProcessChar(c);
                                }
                                else if (this.InsertCharAtShiftGlobal(c, first))
                                {
                                    this.CaretPosition = 1 + first;
                                    this.SetPivot();
                                    this.DirtyMaskElement();
                                }
								else
									this.IllegalCharPressed( currChar, c);	
							}
						}
						else
						{
                            this.IllegalCharPressed( currChar, c);
						}								
					}
				}
			}
			else
			{
				// Caret past the end: only sign keys for a trailing number and inserting into a
				// trailing right-to-left section are possible.
				DisplayCharBase toLeft = this.GetDisplayCharAtPosition(this.CaretPosition - 1);
				EditSectionBase section = null != toLeft ? toLeft.Section as EditSectionBase : null;
                bool processed = false;

				// A fraction part to the left applies signs to its number section.
				if ( section is FractionPart ||
					 section is NumberSection  )
				{
                    NumberSection numberSection = null;
					if ( section is NumberSection )
						numberSection = (NumberSection) section;					
					else					
                        numberSection = section.PrevEditSection as NumberSection;                    

					if ( null != numberSection)
					{
						if ( numberSection.MinValue < 0 || 
                             numberSection.lastConvertedMinValWithFractionPart < 0)
						{
							// Same sign handling as above, reporting rejections with a null
							// current character.
							if (numberSection.PlusSignChar == c)
							{
								if (false == numberSection.SetNumberSign(false))
                                    IllegalCharPressed( currChar, c );
								this.DirtyMaskElement();
								processed = true;
							}
							else if (numberSection.MinusSignChar == c)
							{
								if (false == numberSection.SetNumberSign(true))
									IllegalCharPressed( currChar, c );
								this.DirtyMaskElement();
								processed = true;
							}
						}
					}
				}

				if (!processed)
				{
                    // Inserts at the last character of the right-to-left section to the left; the
                    // caret stays past the end.
                    if (null != section && IsRightToLeft(section))
                    {                        
                        DisplayCharBase displayChar = section.LastDisplayChar;
                      
                        if (this.CanInsertAt( c, displayChar.OverallIndexInEdit))
                        {
                            if (section.InsertCharAt(displayChar.Index, c))
                            {                                
                                this.DirtyMaskElement();
                                this.ScrollDisplayCharIntoView(displayChar.Index);
                            }
                            else 
                                this.IllegalCharPressed( displayChar, c);                            
                        }
                        else                        
                            this.IllegalCharPressed( null, c);                        
                    }
                    else
                        this.IllegalCharPressed( null, c);
				}
			}


			// Every path ends with the selection collapsed onto the caret, including rejections.
			this.SetPivot();

            return;
        }			

		/// <summary>
		/// Handles a key press: false for read-only editors and control characters, true otherwise.
		/// OnTextChanged is raised whenever the character was not rejected, even if the text did
		/// not change.
		/// </summary>
		internal bool ProcessKeyPress( System.Windows.Forms.KeyPressEventArgs e )
        {
            if( this.ReadOnly )
                return false;

            // Control characters are not typed here; false tells the caller the press was not
            // handled.
            if ( char.GetUnicodeCategory(e.KeyChar) == System.Globalization.UnicodeCategory.Control )
                return false;
		
            // Cleared so a rejection during this press can be detected afterwards.
            this.lastIllegalChar = '\0';
            this.InternalProcessChar(e.KeyChar);

            if ( this.lastIllegalChar == '\0' )
                this.OnTextChanged();

            return true;
        }

        /// <summary>
        /// Returns the rectangle of the UI element that shows dc, or Rectangle.Empty when dc is
        /// null or has no element.
        /// </summary>
        private Rectangle GetDisplayCharLocation( DisplayCharBase dc)
        {
            if ( null == dc)
                return Rectangle.Empty;

            // Child elements are verified first so the rectangle matches the current characters
            // and offset.
            this.MaskEditEmbeddableElement.VerifyChildElements(true);
            DisplayCharUIElement uiControl = (DisplayCharUIElement) this.MaskEditEmbeddableElement.GetDescendant( typeof( DisplayCharUIElement), dc);            
            
            if ( null == uiControl )
                return Rectangle.Empty;

            return uiControl.Rect;
        }

        /// <summary>
        /// Maps an x coordinate to a caret position; y is ignored. The first laid-out character
        /// whose horizontal middle is at or right of x wins. Past all characters, a plain click
        /// more than 15 pixels right of the last visible character, or with none visible, lands
        /// after the last filled editable character, or on the first edit character when nothing is
        /// filled; dragging and closer clicks land just after the last visible character.
        /// </summary>
        internal int GetNearestDisplayChar(Point point, bool dragging)
        {
            int x = point.X;

            if (false == this.IsInitialized)
                return 0;
        
            int total				= this.GetTotalNumberOfDisplayChars();
            DisplayCharBase charBase = null;
            Rectangle myRect		= Rectangle.Empty;
            int retVal = -1;
        
            for(int i = 0; i < total; i++)
            {
                charBase = this.GetDisplayCharAtPosition(i);

                if (charBase != null)
                {  
                    Rectangle r = this.GetDisplayCharLocation(charBase);

                    if ( false == r.IsEmpty )
                    {
                        myRect = r;
                        retVal = i;

                        // For example, characters 8 pixels wide starting at 0 and 8 put x = 5 on
                        // position 1, since 5 is past the first middle at 4 but not the second at
                        // 12.
                        if (x <= r.X + r.Width/2)
                            return i;
                    }
                }
            }                                    
        
            if (false == dragging && (retVal < 0 ||
                                      myRect.IsEmpty ||
                                      point.X - myRect.Right > 15))
            {
                total = this.GetTotalNumberOfDisplayChars();
                DisplayCharBase filledChar = null;

                for (int i = 0; i < total; i++)
                {
                    charBase = this.GetDisplayCharAtPosition(i);

                    if ( null != charBase && charBase.IsEditable && false == charBase.IsEmpty)                    
                        filledChar = charBase;                        
                }

                int retPos = 0;

                if ( null != filledChar)
                {
                    // The slot after the last filled character is its next editable character;
                    // without one the position after the last visible character, or the total, is
                    // used.
                    charBase = filledChar.NextEditableDisplayChar;

                    if ( null != charBase && 0 <= charBase.OverallIndexInEdit)
                        retPos = charBase.OverallIndexInEdit;
                    else
                        retPos = retVal < 0 ? total : 1 + retVal;
                }
                else
                {
                    // With nothing filled the first edit section's first character is the target,
                    // otherwise 0.
                    EditSectionBase eSect = this.FirstEditSection;

                    if ( null != eSect)
                    {
                        charBase = eSect.FirstDisplayChar;

                        if (null != charBase)
                        {
                            int temp = charBase.OverallIndexInEdit;

                            if (temp >= 0)
                                retPos = temp;
                        }
                    }
                }

                // Clamped to the valid caret range.
                return Math.Max(0, Math.Min(retPos, this.GetTotalNumberOfDisplayChars()));
            }
            else
                return retVal < 0 ? this.GetTotalNumberOfDisplayChars() : 1+retVal;            
            
        }        

        /// <summary>
        /// Moves only the caret, leaving the pivot, so dragging extends the selection from the
        /// pivot.
        /// </summary>
        internal void MouseDragged(Point currentLocation)
        {
            if (false == this.IsInitialized || this.DesignMode) 
                return;

            // dragging true keeps the position next to the last visible character rather than the
            // last filled one.
            int nearest = this.GetNearestDisplayChar(currentLocation, true);
            DisplayCharBase nearestCharBase = this.GetDisplayCharAtPosition(nearest);

            if ( nearestCharBase != null )
            {
                nearest = nearestCharBase.OverallIndexInEdit;
                this.CaretPosition = nearest;
            }
            else
                this.CaretPosition = this.GetTotalNumberOfDisplayChars();

            if ( null != this.MaskEditEmbeddableElement)
                this.MaskEditEmbeddableElement.Invalidate();
        }

        /// <summary>
        /// A click that left nothing selected has its caret normalised into a number's or
        /// fraction's filled characters.
        /// </summary>
        internal void MaskedEditUIElementMouseUp(Point point)
        {
            if (false == this.IsAnyTextSelected)
                this.EnsureNumberSectionState();
        }

        internal void ScrollCaretIntoView(bool onlyIfNoTextSelected)
        {
            if ( false == onlyIfNoTextSelected || this.PivotPosition == this.CaretPosition)
                this.ScrollDisplayCharIntoView( this.CaretPosition );
        }

        /// <summary>
        /// Places caret and pivot at the clicked position, or past the end when no character
        /// matches, scrolls it into view, and validates the section the caret was in before when
        /// the click moved it elsewhere.
        /// </summary>
        internal void MaskedEditUIElementClicked(Point point)
        {
            int nearest = this.GetNearestDisplayChar(point, false);
            DisplayCharBase nearestCharBase = this.GetDisplayCharAtPosition(nearest);        
            // Taken before moving, with LastSection standing in for a caret past the end.
            SectionBase tempSection = this.CurrentSection ?? LastSection;

            if ( nearestCharBase != null )
            {
                if (IsRightToLeft(nearestCharBase.Section))
                    nearest = nearestCharBase.OverallIndexInEdit;
                else
                    nearest = nearestCharBase.OverallIndexInEdit ;

                this.CaretPosition = nearest;                		
                this.SetPivot();	
            }
            else
            { 
                this.CaretPosition = this.GetTotalNumberOfDisplayChars();
                this.SetPivot();
            }
            
			this.ScrollDisplayCharIntoView( this.CaretPosition );

            // when user has selected a section and selects
            // another section with the mouse we validate the previous section

            SectionBase curSection = this.CurrentSection;            

            if ( null != tempSection && tempSection != curSection)
            {
                EditSectionBase curSect = tempSection as EditSectionBase;

                if (null != curSect)
                {
                    curSect.ValidateSection();
                }
            }          
        }

        /// <summary>
        /// Recomputes the horizontal offset so the edit area fills the visible mask area: an edit
        /// area narrower than it, or not scrolled left, gets offset 0, and one scrolled so far that
        /// a gap shows at the right gets a new offset. The mask element's children are dirtied only
        /// when the offset changed.
        /// </summary>
        internal void EnsureMaskEditAreaFilled()
        {
            if ( false == this.IsInitialized || null == this.MaskEditEmbeddableElement)
                return;

            // Children are rebuilt first so the rectangles read below reflect the current offset.
            this.MaskEditEmbeddableElement.DirtyChildElements( false );            
            this.MaskEditEmbeddableElement.VerifyChildElements();     

            EditAreaUIElement textElement = (EditAreaUIElement) this.MaskEditEmbeddableElement.GetDescendant( typeof(EditAreaUIElement));
            MaskedEditUIElement maskElement = this.MaskEditElement;

            if ( null != textElement && null != maskElement )
            {
                Rectangle maskElRect = maskElement.InternalClipRectChildren;                
                int oldOffset = this.editAreaElementOffset;
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags requestedProps = AppearancePropFlags.TextHAlign; 
                
                this.MaskInfo.ResolveAppearance( ref appData, ref requestedProps  );

                Rectangle textElementRect = textElement.Rect;

                // An edit area narrower than the visible area, or starting at or right of it,
                // needs no offset.
                if (textElementRect.Width < maskElRect.Width )                                    
                    this.editAreaElementOffset = 0;
                else if (textElementRect.Left >= maskElRect.Left)
                    this.editAreaElementOffset = 0;               
                else if (textElementRect.Right < maskElRect.Right - 2 )
                    this.editAreaElementOffset = -textElementRect.Width - (maskElRect.Width -2);

                if (oldOffset != this.editAreaElementOffset)                                
                    maskElement.DirtyChildElements();                
            }
        }

        /// <summary>
        /// Adjusts the horizontal offset so the character at index is inside the visible mask area,
        /// clamping index into the character range first. A character at or left of the visible
        /// left edge is aligned there, with offsets under 20 pixels snapped to 0; one whose right
        /// edge passes two pixels before the visible right edge is moved so its right edge lines up
        /// there.
        /// </summary>
        internal void ScrollDisplayCharIntoView(int index)
        {            
            if (false == this.IsInitialized)
                return;

            int totalCount = this.GetTotalNumberOfDisplayChars();

            if ( index < 0 )
                index = 0;

            if ( index >= totalCount)
                index = totalCount - 1;

            DisplayCharBase dispChar = this.GetDisplayCharAtPosition(index);

            if ( null == dispChar )
                return;

            this.MaskEditEmbeddableElement.DirtyChildElements( false );       
            this.MaskEditEmbeddableElement.VerifyChildElements();

            Rectangle a = this.MaskEditEmbeddableElement.Rect;
            // A zero-width element has no visible area to scroll in.
            if ( a.Width <= 0 )
                return;            

            DisplayCharUIElement disCharElement = (DisplayCharUIElement) this.MaskEditEmbeddableElement.GetDescendant( typeof( DisplayCharUIElement), dispChar );
            EditAreaUIElement textElement = (EditAreaUIElement) this.MaskEditEmbeddableElement.GetDescendant( typeof(EditAreaUIElement));
            MaskedEditUIElement maskElement = this.MaskEditElement;

            if ( null != disCharElement && null != textElement && null != maskElement )
            {
                Rectangle maskElRect = maskElement.InternalClipRectChildren;                
                int oldOffset = this.editAreaElementOffset;
                Rectangle dispCharElRect = disCharElement.Rect;

                if ( dispCharElRect.Left <= maskElRect.Left )
                {
                    this.editAreaElementOffset = textElement.Rect.X - dispCharElRect.Left;

                    // For example, an edit area at x 10 and a character starting at 5 give offset
                    // 5, which snaps to 0.
                    if ( Math.Abs(this.editAreaElementOffset) < 20 )
                        this.editAreaElementOffset = 0;
                }
                else if (dispCharElRect.Right > maskElRect.Right - 2 )
                    this.editAreaElementOffset = textElement.Rect.X - maskElRect.Left + (maskElRect.Right -2 - dispCharElRect.Right );                                    

                if (oldOffset != this.editAreaElementOffset && null != this.MaskEditEmbeddableElement)
                    this.DirtyMaskElement();
            }
        }
 				
        #region HelperFunctions

        /// <summary>
        /// Walks cumulative section lengths: with sections of 3, 1 and 2 characters, position 4 is
        /// in the third section and position 6 in none.
        /// </summary>
        internal SectionBase GetSectionContainingPosition(int position)
        {
            if (null == this.Sections || 0 >= this.Sections.Count)
                return null;

            int addedPos = 0;

            for (int i = 0; i < this.Sections.Count; i++)
            {
                SectionBase section = this.Sections[i];

                if ( position < addedPos + section.DisplayChars.Count )
                    return section;

                addedPos += section.DisplayChars.Count;
            }

            return null;
        }

        internal DisplayCharBase GetDisplayCharAtPosition(int position)
        {
            return EditorWithMask.GetDisplayCharAtPosition(this.Sections, position);
        }				
		
		internal int GetTotalNumberOfDisplayChars()
        {
            return EditorWithMask.GetTotalNumberOfDisplayChars(this.Sections);
        }

        #endregion HelperFunctions
        
        /// <summary>
        /// True once the embeddable element exists and the sections hold at least one display
        /// character; most operations return early otherwise.
        /// </summary>
        internal bool IsInitialized
        {
            get
            {
                return    null != this.MaskEditEmbeddableElement && 
                          null != this.Sections && 0 < this.Sections.Count && 
                          this.GetTotalNumberOfDisplayChars() > 0 ;
            }            
        }

        /// <summary>
        /// Places caret and pivot at pos, leaving nothing selected.
        /// </summary>
        internal void SetCaretPivot(int pos)
        {                   
            this.CaretPosition = pos;
            this.PivotPosition = pos;            
        }

        internal int CaretPosition
        {
            get
            {
                return this.caretPosition;
            }
            // Ignored until initialized. A new value is clamped into 0 through the total, where
            // the total means past the last character, then scrolled into view, the caret is shown
            // and the element invalidated.
            set
            {

                if (this.IsInitialized)
                {
                    if (value != this.caretPosition)
                    {
                        int newVal = value;
                        if (newVal < 0 )
                            newVal = 0;
                        // total is the last index, so the largest stored value is one past it.
                        int total = this.GetTotalNumberOfDisplayChars() - 1;
                        if ( newVal > total)
                            newVal = total + 1;
                        this.caretPosition = newVal;

                        this.ScrollDisplayCharIntoView( this.caretPosition );

                        // Asks the editor to show the caret after each move.
                        this.MaskInfo.MaskEditor.InternalSetShowHideCaretFlag(true);

                        this.MaskEditEmbeddableElement.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Hands the caret rectangle to the editor's caret manager when one exists.
        /// </summary>
        private void UpdateCaretManagerRect(Rectangle caretRect)
        {            
            if ( null != this.MaskEditEmbeddableElement)
            {
                EditorWithMask em = this.MaskEditEmbeddableElement.Editor as EditorWithMask;

                if ( null != em.CaretManagerInstance)
                    em.CaretManagerInstance.CaretRect = caretRect;

            }
        }

        internal int PivotPosition
        {
            get
            {
                return this.pivotPosition;
            }
            // Same clamping as CaretPosition, but without scrolling or showing the caret.
            set
            {

                if (this.IsInitialized)
                {
                    if (value != this.pivotPosition && this.IsInitialized)
                    {
                        int newVal = value;
                        if (newVal < 0 )
                            newVal = 0;
                        int total = this.GetTotalNumberOfDisplayChars() - 1;

                        if ( newVal > total)
                            newVal = total + 1;

                        this.pivotPosition = newVal;
                        this.MaskEditEmbeddableElement.Invalidate();
                    }
                }	
            }
        }

        /// <summary>
        /// Selects everything, or with SelectEnteredCharacters only the entered run: starting from
        /// the first and last filled editable characters it widens outwards while the neighbour
        /// exists and is not empty.
        /// </summary>
        internal void SelectAll()
        {
            if (false == this.IsInitialized || this.DesignMode) 
                return;

            if ( null != this.MaskEditor &&
                 MaskSelectAllBehavior.SelectEnteredCharacters == this.MaskEditor.SelectAllBehavior )
            {
                DisplayCharBase first = this.FirstFilledDisplayChar;
                DisplayCharBase last = this.LastFilledDisplayChar;

                // Walks left while the previous character exists and is filled.
                for (; null != first; first = first.PrevDisplayChar)
                    if (null == first.PrevDisplayChar || first.PrevDisplayChar.IsEmpty)                    
                        break;

                // Walks right while the next character exists and is filled.
                for (; null != last; last = last.NextDisplayChar)
                    if (null == last.NextDisplayChar || last.NextDisplayChar.IsEmpty)
                        break;

                // When nothing is filled both are null and the whole text is selected.
                if (null != first && null !=last)
                {
                    int start = first.OverallIndexInEdit;
                    this.Select( start, 1 + last.OverallIndexInEdit - start );                    
                    return;
                }
            }

            this.SelectionStart = 0;
            this.SelectionLength = this.GetTotalNumberOfDisplayChars();
        }

        /// <summary>
        /// Order matters: SelectionStart keeps the old length, then SelectionLength resizes from
        /// the new start.
        /// </summary>
        internal void Select( int start, int length)
        {            
            this.SelectionStart = start;
            this.SelectionLength = length;
        }

        internal int SelectionStart
        {
            get
            {
                DisplayCharBase myChar		= this.GetDisplayCharAtPosition(this.CaretPosition);
                DisplayCharBase myPivotPos	= this.GetDisplayCharAtPosition(this.PivotPosition);
                
                if(myChar != null && myPivotPos != null)
                    return Math.Min(this.CaretPosition, this.PivotPosition);

                return Math.Min(this.PivotPosition, this.CaretPosition );
            }
            // Moves the selection to begin at value while keeping its length; the pivot goes to
            // the start and the caret to start plus length, which the caret setter clamps.
            set
            {
                if (this.IsInitialized)
                {
                    if (value != this.SelectionStart )
                    {
                        int newVal = value;
                        int total = this.GetTotalNumberOfDisplayChars();

                        if (newVal < 0 )
                            newVal = 0;
                        if (newVal > total)
                            newVal = total;

                        // Read before the pivot moves, because the length depends on it.
                        int selectionLen = this.SelectionLength;

                        this.PivotPosition = newVal;
                        this.CaretPosition = this.PivotPosition + selectionLen; 

                        this.NotifyPropChange(PropertyIds.SelectionStart);
                    }
                }
            }
        }

        internal int SelectionLength
        {
            get
            {
                DisplayCharBase myChar		= this.GetDisplayCharAtPosition(this.CaretPosition);
                DisplayCharBase myPivotPos	= this.GetDisplayCharAtPosition(this.PivotPosition);
                
                if(myChar != null && myPivotPos != null)
                    return Math.Abs(this.PivotPosition- this.CaretPosition);

                return Math.Abs(this.PivotPosition-this.CaretPosition);
            }            
            // Resizes from the current start, clamping so the selection ends at most at the total,
            // and the caret ends at the right end. For example, total 10, start 7 and length 5
            // give length 3 with the caret at 10.
            set
            {
                if (this.IsInitialized)
                {
                    if (value!= this.SelectionLength)
                    {
                        int newVal = value;

                        if (newVal < 0 )
                            newVal = 0;

                        int total = this.GetTotalNumberOfDisplayChars();
                        int selStart = this.SelectionStart;

                        if (selStart + newVal > total)
                            newVal = total - selStart;

                        int start = Math.Min(this.CaretPosition, this.PivotPosition);

                        this.PivotPosition = start;
                        this.CaretPosition = start + newVal;

                        if (null != this.MaskEditEmbeddableElement)
						    this.DirtyMaskElement( );

                        this.NotifyPropChange(PropertyIds.SelectionLength);
                    }
                }
            }
        }
        
        internal void Cut()
        {
            this.Cut(true);
        }

        /// <summary>
        /// Copies the selected text to the clipboard and deletes it. A read-only editor or empty
        /// selection does nothing, and a clipboard failure returns before deleting, so the text
        /// stays in the editor.
        /// </summary>
        internal void Cut(bool fireValueChanged)
        {            			
			if ( this.ReadOnly )
				return;

            string str = this.SelectedText;
            
            if ( null == str || str.Length == 0)
                return;
            
			try
			{
				System.Windows.Forms.Clipboard.SetDataObject( str, true );
			}
			catch
			{
				return;
			}

            // Delete then collapses the selection at its start.
            this.Delete();
            this.SetPivot();

            if (fireValueChanged)
                this.OnTextChanged();

            if (null != this.MaskEditEmbeddableElement)
                this.DirtyMaskElement();           
        }

        internal void Paste()
        {            
            this.Paste( true );
        }
		
        /// <summary>
        /// Types the clipboard's string data into the editor through SetSelectedText; read-only
        /// editors, clipboard failures and non-string data do nothing.
        /// </summary>
        internal void Paste(bool fireValueChanged)
        {            
			// Read-only is checked through the embeddable element's owner and context.
			bool isReadOnly = null != this.MaskEditEmbeddableElement && 
                              null != this.MaskEditEmbeddableElement.Owner && 
                              this.MaskEditEmbeddableElement.Owner.IsReadOnly(this.MaskEditEmbeddableElement.OwnerContext);
			
            if ( isReadOnly)
                return;

			System.Windows.Forms.IDataObject val;

			try
			{
				val = System.Windows.Forms.Clipboard.GetDataObject();
			}
			catch
            {
				return;
			}
			
			if ( null != val)
			{
				// Only string data is pasted; other formats give null and are ignored.
				object data = val.GetData( typeof( string ) );			

				if ( null != data )
					this.SetSelectedText(data.ToString(), fireValueChanged);
			}
        }        

        /// <summary>
        /// Puts the selected text on the clipboard; with ClipMode IncludeBoth a selection longer
        /// than one character drops a trailing decimal separator, so 123 followed by the separator
        /// is copied as 123. Clipboard errors are ignored.
        /// </summary>
        internal void Copy()
        {
            string str = this.SelectedText;

            if ( null != str && str.Length > 1 &&
                null != this.MaskInfo && null != this.MaskEditElement &&
                null != this.MaskEditElement.MaskedEditEmbeddableElement &&
                this.MaskInfo.ClipMode == MaskMode.IncludeBoth)
            {
                string dc = string.Concat(this.MaskInfo.DecimalSeperatorChar);
                if (str.EndsWith(dc))
                    str = str.Substring(0, str.Length -1);
            }

			try
			{
				System.Windows.Forms.Clipboard.SetDataObject( str, true );
			}
			catch
			{
				;
			}
        }

        /// <summary>
        /// Builds the selection text from each character's form for ClipMode, skipping characters
        /// that give '\0' and adding the section's comma character after digits that ask for it.
        /// </summary>
        internal string SelectedText
        {
            get
            {
                if (false == this.IsInitialized)
                    return string.Empty;

                int start		= this.SelectionStart;
                int len			= this.SelectionLength;
            
                int end			= start + len;

                if ( start == end)
                    return string.Empty;
                
                string str = "";                

                for ( int i = start; i < end; i++)
                {
                    DisplayCharBase dispChar = this.GetDisplayCharAtPosition(i);

                    char charToCopy = '\0';
                    
                    if ( null != dispChar)                    
                        charToCopy = dispChar.GetChar(this.MaskInfo.ClipMode);

                    if ( charToCopy != '\0' )
                    {
                        str += charToCopy;

                        if ( dispChar is DigitChar && ((DigitChar) dispChar).ShouldIncludeComma(this.MaskInfo.ClipMode))
                            str += dispChar.Section.CommaChar;
                    }
                }
               
                return str;
            }
            // The setter types the text in place of the selection and raises change notification.
            set
            {                                
                this.SetSelectedText( value, true );
            }
        }
        
        /// <summary>
        /// Types text in place of the selection as if each character were pressed. A mask with one
        /// number section, non-string data and empty input first tries the whole text as a decimal,
        /// which handles formatted text such as currency, and stops there once that conversion
        /// gives a value. Otherwise characters go one by one to InternalProcessChar, skipping comma
        /// characters in number sections, and stop at the first rejection. Changed text validates
        /// all sections and raises notifications.
        /// </summary>
        private void SetSelectedText(string text, bool fireValueChanged)
        {
            if (null == text)
                text = "";

            string oldRawText = this.GetText(MaskMode.IncludeBoth);

            // The selection is deleted before typing so the text replaces it.
            if (this.IsAnyTextSelected)
                this.Delete();
            
            int numSlots = this.Sections.GetNumberSectionCount();
            
            if  ( numSlots == 1 && 
                  this.MaskInfo.DataType != typeof( string ) )
            {
                string raw = this.GetText(MaskMode.Raw);

                if ( null == raw || raw.Length == 0)
                {
                    // we may have text like ($...) so we should
					// convert it to a decimal and then back using our routines
					// into a text.
					object temp = ValueConstraint.ValueToDataValue(text, typeof(decimal), this.MaskInfo.FormatProvider, this.MaskInfo.Format);

					// A null conversion result falls through to character-by-character typing.
					if ( null != temp )
					{
						// A failure from the Value setter is swallowed and the paste ends; a
						// successful assignment already raised OnTextChanged through SetValue.
						try
						{
							this.Value = temp;
						}
						catch
						{
							return;
						}

						return;
					}																				
                }
            }
        
            // With null input and the caret at the start of the first edit section, or just past a
            // right-to-left first section, typing starts at position 0.
            if ( this.IsInputNull())         
            {
				DisplayCharBase dc		= GetCurrentDisplayChar();
				EditSectionBase section = this.FirstEditSection;
                bool setToZeroPivot		= false;
				
				if ( null != section)
				{
					if (dc == section.FirstDisplayChar || 
						(IsRightToLeft(section) && dc == section.LastDisplayChar.NextDisplayChar))
						setToZeroPivot = true;					
				}				

				if (setToZeroPivot)
					this.SetCaretPivot(0);
            }             
            
            for (int i = 0; i < text.Length; i++)
            {
                // user may have entered a '.'/',' as portion of text, but mask may not accept
                // it at the current pos, so we need to go to the next valid position.

				DisplayCharBase currChar	= this.GetCurrentDisplayChar();
				// Past the end the last edit section stands in for the current one.
				SectionBase currSection		= ( null != currChar ) ? currChar.Section : this.LastEditSection;

				// Comma characters are skipped only inside number sections or at a decimal
				// separator character, so pasted grouping characters never reach the number;
				// elsewhere they are typed.
				if ( !(currSection is NumberSection || currChar is DecimalSeperatorChar) || text[i] != this.MaskInfo.CommaChar )
				{
                    this.lastIllegalDisplayChar = null;

                    this.InternalProcessChar(text[i]);

                    // Only a rejection that named a display character stops the loop; one reported
                    // with null does not.
                    if ( null != this.lastIllegalDisplayChar)
                        break;
				}
            }

            string newRawText = this.GetText(MaskMode.IncludeBoth);

            // Ordinal string inequality decides whether anything changed.
            if (oldRawText != newRawText)
            {				
                // Validation runs only when something changed.
                this.ValidateAllSections( );
                
                SectionBase section = this.CurrentSection;
                
                // A caret ending in a right-to-left section is moved to that section's first
                // filled character.
                if ( IsRightToLeft(section))
                {
                    EditSectionBase editSection = section as EditSectionBase;

                    if ( null != editSection)
                        this.GotoSection(editSection);
                }

                this.NotifyPropChange(PropertyIds.SelectedText);   

                if (fireValueChanged)
                    this.OnTextChanged();                
            }                                    
        }

        /// <summary>
        /// Computes the caret rectangle and passes it to the caret manager as a side effect.
        /// Uninitialized it is a one-pixel strip inside the borders; on a character it is that
        /// character's rectangle, narrowed to the insert-mode width in insert mode or with a
        /// selection; past the end it is an insert-width strip at the right edge of the last
        /// character. The result is clipped to the mask element's child clip rectangle.
        /// </summary>
        internal Rectangle CaretRect
        {
            get
            {
                MaskedEditUIElement maskEl = this.MaskEditElement;

                if ( null == maskEl )
                    return Rectangle.Empty;
                Rectangle retVal;

                if ( false == this.IsInitialized )
                {
                    retVal = maskEl.RectInsideBorders;
                    retVal.Inflate(-1, -1);
                    retVal.Width = 1;
                    this.UpdateCaretManagerRect(retVal);                    
                    return retVal;
                }

                retVal = Rectangle.Empty;                
                DisplayCharBase currCharBase = this.GetCurrentDisplayChar();

                if ( null != currCharBase)
                {
                    
                    retVal = this.GetDisplayCharLocation( currCharBase);

                    if (this.InsertMode || this.IsAnyTextSelected)
                        retVal.Width = EditorWithMask.DEFAULT_CARET_WIDTH_IN_INSERT_MODE;
                }
                else
                {
                    SectionBase last = this.LastSection;

                    if ( null != last)                    
                        currCharBase = last.LastDisplayChar;

                    if (null != currCharBase && null != this.MaskEditEmbeddableElement)
                    {
                        this.MaskEditEmbeddableElement.VerifyChildElements(true);
                        DisplayCharUIElement disCharElement = (DisplayCharUIElement)this.MaskEditEmbeddableElement.GetDescendant(typeof(DisplayCharUIElement), currCharBase);

                        if (null != disCharElement)
                        {
                            Rectangle temp = disCharElement.Rect;
                            retVal.X = temp.Right;
                            retVal.Y = temp.Top;                            
                            retVal.Height = temp.Height;
                            retVal.Width = EditorWithMask.DEFAULT_CARET_WIDTH_IN_INSERT_MODE;
                        }
                    }                                        
                }    

                MaskedEditUIElement el = this.MaskEditElement;
                if ( null != el)
                    retVal = Rectangle.Intersect(retVal, el.InternalClipRectChildren);

                this.UpdateCaretManagerRect(retVal);                
                return retVal;
            }
        }

        /// <summary>
        /// Returns a black bitmap the size of the caret, or null. The unmanaged-code permission is
        /// checked once and cached; when granted the method returns null, and OnAfterDraw then
        /// builds no caret images. The previous bitmap is disposed on every call, even when null is
        /// returned.
        /// </summary>
        internal Bitmap GetCaretBitmap( Graphics gr, Rectangle caretRect)
        {                         
            // Empty or zero-sized rectangles give null.
            if ( Rectangle.Empty == caretRect || 
                 caretRect.Width <= 0 || 
                 caretRect.Height <= 0)
                return null;

            if (null != this.lastCreatedCaretBitmap)
                this.lastCreatedCaretBitmap.Dispose();
            this.lastCreatedCaretBitmap = null;
            
            // A cached True returns null without checking again.
            if (this.hasUnmanagedCodeRights == DefaultableBoolean.True)
                return null;
            
            if ( this.hasUnmanagedCodeRights == DefaultableBoolean.Default)
            {                
                try
                {                    
                    // Success of both Assert and Demand is cached as True; a SecurityException is
                    // cached as False.
                    SecurityPermission per = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
                    per.Assert();
                    per.Demand();
                    this.hasUnmanagedCodeRights = DefaultableBoolean.True;
                    return null;                                   
                }
                catch(SecurityException)
                {                    
                    this.hasUnmanagedCodeRights = DefaultableBoolean.False;
                }
            }
            
            // With a Graphics the bitmap takes that device's resolution.
            if ( null != gr )
                this.lastCreatedCaretBitmap = new Bitmap( caretRect.Width, caretRect.Height, gr);
            else
                this.lastCreatedCaretBitmap = new Bitmap( caretRect.Width, caretRect.Height);
                        
            Graphics g = Graphics.FromImage( this.lastCreatedCaretBitmap );

            if ( null != g )
            {
                // Filled black so the XOR in BitmapCombineXor inverts the captured pixels.
                g.FillRectangle(Brushes.Black, new Rectangle( new Point(0, 0), this.lastCreatedCaretBitmap.Size));
                g.Dispose();
                g = null;
            }

            return this.lastCreatedCaretBitmap;            
        }        

        /// <summary>
        /// Writes 255 XOR src1 XOR src2 per colour channel into dest as an opaque colour. With the
        /// black caret bitmap as src2 this inverts src1: a white pixel becomes black. Both sources
        /// must be at least as large as dest, whose size sets the loop bounds.
        /// </summary>
        private static void BitmapCombineXor(Bitmap dest, Bitmap src1, Bitmap src2)
        {
            for( int y = 0; y < dest.Height; y++) 
                for( int x = 0; x < dest.Width; x++)
                {
                    Color c1 = src1.GetPixel(x,y);
                    Color c2 = src2.GetPixel(x,y);

                    int newR = 255 ^ c1.R ^ c2.R;
                    int newG = 255 ^ c1.G ^ c2.G;
                    int newB = 255 ^ c1.B ^ c2.B;
                    dest.SetPixel(x,y, Color.FromArgb(newR, newG, newB));
                }            
        }

        /// <summary>
        /// After the element paints, rebuilds the caret images and draws the caret. It skips while
        /// entering edit mode from a mouse down, in design mode, when not edited with focus, and
        /// while already running. The background comes from drawing the topmost embeddable element
        /// into a bitmap shifted so the caret rectangle's corner maps to 0,0, and the inverted
        /// image is its XOR with the caret bitmap. Exceptions during drawing are swallowed.
        /// </summary>
        internal void OnAfterDraw( ref UIElementDrawParams drawParams )
        {                        
            if ( this.MaskInfo.transitingIntoEditModeInMouseDown )
                return ;

            if ( this.DesignMode )
                return;

            if ( !this.MaskInfo.IsBeingEditedAndFocused )
                return;
            
            if ( this.inOnAfterDraw )
                return;
			
            // Set before drawing because topMost.Draw repaints the element while this method is
            // still running.
            this.inOnAfterDraw = true;

            try
            {
                Rectangle cr = this.CaretRect;			
            
                Graphics candidateGraphics = drawParams.Graphics;
            
                try
                {
                    // Null here, as after a granted permission or with an empty caret rectangle,
                    // leaves the caches as they were.
                    Bitmap caretBitmap = this.GetCaretBitmap( candidateGraphics , cr);

                    if ( null != caretBitmap)
                    {
                        if ( null != this.cachedCaretBitmapOrig)
                            this.cachedCaretBitmapOrig.Dispose();
                        this.cachedCaretBitmapOrig = null;

                        if ( null != this.cachedCaretBitmapInverted)
                            this.cachedCaretBitmapInverted.Dispose();
                        this.cachedCaretBitmapInverted = null;                    

                        // Both caches are recreated at the caret bitmap's size on every draw.
                        this.cachedCaretBitmapOrig = new Bitmap( caretBitmap.Width, caretBitmap.Height, candidateGraphics);
                        this.cachedCaretBitmapInverted = new Bitmap( caretBitmap.Width, caretBitmap.Height, candidateGraphics);
                        
                        Graphics origGr = Graphics.FromImage(this.cachedCaretBitmapOrig);                        
            
                        // Translating by the caret's negative corner makes the caret rectangle
                        // land at the bitmap's origin.
                        GraphicsTransform.TranslateGraphics( origGr, -cr.X, -cr.Y );

                        UIElement topMost = this.MaskEditEmbeddableElement.HighestLevelEmbeddableElement;

                        if ( null == topMost )
                            topMost = this.MaskEditEmbeddableElement;

                        // Draws the topmost embeddable element, or this one when there is none,
                        // limited to the caret rectangle.
                        topMost.Draw( origGr, cr, false, AlphaBlendMode.Disabled);

                        origGr.Dispose();

                        origGr = null;            

                        EditInfo.BitmapCombineXor(this.cachedCaretBitmapInverted, this.cachedCaretBitmapOrig, caretBitmap);                               
                    
                        // The element was just repainted, so there is no old caret image for
                        // ShowCaret to restore.
                        this.oldCaretRect = Rectangle.Empty;
                    
                        // The inverted image is drawn only while the editor's show flag is set;
                        // the cache is kept either way for ShowCaret.
                        if ( this.MaskInfo.MaskEditor.ShowHideCaretFlag)
                            candidateGraphics.DrawImageUnscaled( this.cachedCaretBitmapInverted, cr);
                    }
                }
                catch (Exception)
                {
                    ;
                }
            }
            finally
            {
                // Cleared in finally so an exception cannot leave caret drawing disabled.
                this.inOnAfterDraw = false;
            }
            
            return;
        }
		
		/// <summary>
		/// Any sub-object property change dirties the element so the display catches up.
		/// </summary>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo info )
		{
			if ( null != this.MaskEditEmbeddableElement )
				this.DirtyMaskElement();
		}

        #region HelperFunctionsForSpin
        /// <summary>
        /// Decides whether a spin by increment may run. Invalid current input allows it only when
        /// the raw text is empty, string data never spins, and with wrapping any other case may
        /// spin. Without wrapping, spinning down from no value is allowed only for dates, and
        /// otherwise the value must be strictly below the true maximum going up or strictly above
        /// the true minimum going down.
        /// </summary>
        internal bool CanSpinValue( bool up )
        {
            if (this.ReadOnly)
                return false;
            
            string text;
            if ( false == this.MaskEditor.IsValidValue(out text) )
            {
                string raw = this.GetText(MaskMode.Raw);

                if ( null == raw || raw.Length == 0 )
                    return true;

                return false;
            }
            
            Type curDataType = this.GetExpectedType();

            if ( curDataType == typeof( string ) )
                return false;

            // Wrapping allows any spin once the value is valid and not a string.
            if (false == this.MaskEditor.SpinWrap)
            {
                object curDataVal = this.Value;

                if (false == up &&
                    ( null == curDataVal  ||
                    curDataVal is DBNull)
                    )
                {
                    if (curDataType == typeof(DateTime))
                        return true;
                    else
                        return false;
                }


                if ( up )
                {
                    object maxVal = this.CalculateTrueMaxValue();
                    Type maxValType = null == maxVal ? typeof(object) : Utilities.GetUnderlyingType(maxVal.GetType());

                    // Numeric values of different types are both converted to decimal so
                    // DefaultCompare compares numbers of one type.
                    if (null != curDataVal && 
                        curDataVal != DBNull.Value && 
                        null != maxVal && 
                        maxVal != DBNull.Value && 
                        Utilities.IsNumericType(maxValType) &&
                        Utilities.IsNumericType(curDataType) &&
                        maxValType != curDataType)
                    {
                        curDataVal = Convert.ToDecimal(curDataVal);
                        maxVal = Convert.ToDecimal(maxVal);
                    }
                    
                    // Strictly below the maximum is required; equality blocks spinning up.
                    if (Utilities.DefaultCompare(curDataVal, maxVal, false) < 0)
                        return true;
                }
                else
                {
                    object minVal = this.CalculateTrueMinValue();
                    Type minValType = null == minVal ? typeof(object) : Utilities.GetUnderlyingType(minVal.GetType());

                    if (null != curDataVal && 
                        curDataVal != DBNull.Value && 
                        null != minVal && 
                        minVal != DBNull.Value && 
                        Utilities.IsNumericType(minValType) &&
                        Utilities.IsNumericType(curDataType) &&
                        minValType != curDataType)
                    {
                        curDataVal = Convert.ToDecimal(curDataVal);
                        minVal = Convert.ToDecimal(minVal);
                    }
                    
                    if (Utilities.DefaultCompare(curDataVal, minVal, false) > 0)
                        return true;
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// DateTime values need a DateTimeIncrement; other values accept any built-in integer,
        /// float, double or decimal increment.
        /// </summary>
        private bool IsSpinIncrementTypeValid(System.Type valType, System.Type incrementType)
        {
            if ( valType == typeof(DateTime))
            {
                if (incrementType == typeof(Shared.DateTimeIncrement))
                    return true;
            }
            else
            {   // float and double increments are allowed too
                if (incrementType == typeof(short) ||
                    incrementType == typeof(ushort) ||
                    incrementType == typeof(int) ||
                    incrementType == typeof(uint) ||
                    incrementType == typeof(long) ||
                    incrementType == typeof(ulong) ||                    
                    incrementType == typeof(byte) ||
                    incrementType == typeof(sbyte) ||
                    incrementType == typeof(float) ||
                    incrementType == typeof(double) ||
                    incrementType == typeof(decimal))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the largest value the mask can display and returns the smaller of it and
        /// maxValue. Date masks give an invariant month/day/year hour:minute:second string from
        /// section maxima, falling back to parts of dtMin, which holds the editor's MaxDate or the
        /// calendar's MaxSupportedDateTime. Other masks join section maxima, currency and separator
        /// characters from literals, and fraction digits. Format errors return maxValue, as double
        /// or decimal on numeric paths; overflow returns maxValue.
        /// </summary>
        private object MaxValueForMask(object maxValue, string mask, Type returnType)
        {   
            IFormatProvider ifp = this.maskInfo.FormatProvider;
            string fp = this.maskInfo.Format;

            // Culture characters for '.' and '$' decide which literal characters are carried into
            // the built string.
            char curLamp = EditorWithMask.GetCultureChar('.', ifp);
            char curRamp = EditorWithMask.GetCultureChar('.', ifp, /*ramp =*/ true);
            char curDollarChar = EditorWithMask.GetCultureChar('$', ifp);
            bool sections = false;
            
            // The mask is parsed again into fresh sections, so the sections being edited are not
            // read here.
            SectionsCollection sectionsCollection = new SectionsCollection();            
            InputMaskParser imp = new InputMaskParser(ifp);
            imp.Analyze(mask);
             sectionsCollection = imp.Sections;
             
            
            DateTime dtMin;
            if (this.MaskEditor is DateTimeEditor)
                dtMin = ((DateTimeEditor) this.MaskEditor).MaxDate;
            else
                dtMin = CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MaxSupportedDateTime;

            StringBuilder sb = new StringBuilder();
            
            if (returnType == typeof(DateTime) && imp.IsDateOrTimeInMask)
            {
                // Invariant separators match the invariant parse below.
                string dateSep = CultureInfo.InvariantCulture.DateTimeFormat.DateSeparator;
                string timeSep = CultureInfo.InvariantCulture.DateTimeFormat.TimeSeparator;
                MonthSection month = (MonthSection) EditorWithMask.GetSection(sectionsCollection, typeof(MonthSection));
                DaySection day = (DaySection) EditorWithMask.GetSection(sectionsCollection, typeof(DaySection));
                YearSection year = (YearSection) EditorWithMask.GetSection(sectionsCollection, typeof(YearSection));
                HourSection hour = (HourSection) EditorWithMask.GetSection(sectionsCollection, typeof(HourSection));
                MinuteSection minute = (MinuteSection) EditorWithMask.GetSection(sectionsCollection, typeof(MinuteSection));
                SecondSection second = (SecondSection) EditorWithMask.GetSection(sectionsCollection, typeof(SecondSection));

                int y;
                if ( null != year)
                {
                    int max = Convert.ToInt32(year.MaxValue);
                    // A year of four or more digits takes the section maximum; a shorter one takes
                    // the calendar's TwoDigitYearMax.
                    y = year.NumberOfDigits >= 4 ? max : CultureInfo.CurrentCulture.Calendar.TwoDigitYearMax ;
                    
                    IFormatProvider ifmt = this.MaskInfo.FormatProvider;
                    DateTimeFormatInfo dtfi = ifmt == null ?
                                                null : 
                                                ifmt.GetFormat(typeof (DateTimeFormatInfo)) as DateTimeFormatInfo;

                    Calendar cal = dtfi == null ?
                                    DateTimeFormatInfo.CurrentInfo.Calendar :
                                    dtfi.Calendar;

                    int adjYearVal = cal.TwoDigitYearMax;

                    // When TwoDigitYearMax is below the calendar's earliest year the calendar's
                    // latest year is used; dtMin's year caps the result either way.
                    if ( adjYearVal < cal.MinSupportedDateTime.Year)
                        y = cal.MaxSupportedDateTime.Year;

                    y = Math.Min(y, dtMin.Year);
                }
                else
                    y = dtMin.Year;

                // {4:0000} pads the year to four digits so the invariant parse reads it as a full
                // year.
                sb.AppendFormat("{0}{1}{2}{3}{4:0000} {5}{6}{7}{8}{9}",
                                month == null ? (decimal) dtMin.Month : month.MaxValue,
                                dateSep,
                                day == null ? (decimal) dtMin.Day : day.MaxValue,
                                dateSep,
                                y,
                                hour == null ? (decimal) dtMin.Hour : hour.MaxValue,
                                timeSep,
                                minute == null ? (decimal) dtMin.Minute : minute.MaxValue,
                                timeSep,
                                second == null ? (decimal) dtMin.Second : second.MaxValue);


            }
            else
            {
                foreach (SectionBase section in sectionsCollection)
                {
                    if (section is NumberSection)
                    {
                        if (section is YearSection)
                        {
                            string format =  ((YearSection) section).NumberOfDigits == 4 ?
                                            "0000" : "00";
                            // Year sections take dtMin's year, formatted with two or four digits
                            // to match the section.
                            sb.Append(dtMin.Year.ToString(format));
                        }
                        else if (section is MonthSection)
                            sb.Append(((MonthSection) section).MaxValue.ToString());
                        else if (section is DaySection)
                            sb.Append(((DaySection) section).MaxValue.ToString());
                        else if (section is HourSection)
                            sb.Append("23");
                        else if (section is MinuteSection)
                            sb.Append(((MinuteSection) section).MaxValue.ToString());
                        else if (section is SecondSection)
                            sb.Append(((SecondSection) section).MaxValue.ToString());
                        else
                            sb.Append(((NumberSection) section).MaxValue.ToString());                        
                    }
                    else if (section is LiteralSection)
                    {
                        // From literals only characters equal to the culture's currency or
                        // separator characters are kept; seeing the currency character switches
                        // parsing to NumberStyles.Currency.
                        foreach (DisplayCharBase dispChar in ((LiteralSection) section).DisplayChars)
                        {
                            if (dispChar.Char == curDollarChar)
                            {
                                sections = true;
                                sb.Append(dispChar.Char);
                            }
                            else if (dispChar.Char == curLamp || dispChar.Char == curRamp)
                                sb.Append(dispChar.Char);

                        }
                    }
                    else if (section is FractionPart)
                    {
                        string valString = ((FractionPart) section).MaxValue.ToString();
                        // Only the digits after the separator in the fraction maximum's text are
                        // appended.
                        sb.Append(valString.Substring(valString.IndexOf( section.DecimalSeperatorChar) + 1));
                    }
                }
            }

            try
            {
                if ( returnType == typeof(DateTime))
                {
                    try
                    {
                        // The earlier of the owner maximum and the mask maximum is returned.
                        DateTime maskCalcMax = Convert.ToDateTime(sb.ToString(), DateTimeFormatInfo.InvariantInfo);
                        
                        return ((DateTime) maxValue).CompareTo(maskCalcMax) < 0 ?
                                maxValue :
                                (object) maskCalcMax;
                    }
                    catch (FormatException)
                    {
                        return maxValue;
                    }
                }
                else if ( returnType == typeof(double) ||
                            returnType == typeof(float))
                {
                    double retVal = Convert.ToDouble( maxValue );

                    try
                    {
                        double maskCalcMax = Convert.ToDouble( sb.ToString(), ifp);

                        return retVal < maskCalcMax ?
                                maxValue :
                                (object) maskCalcMax;
                    }
                    catch (FormatException)
                    {
                        return retVal;
                    }
                }
                else if (Utilities.IsNumericType(returnType))
                {
                    decimal retVal = Convert.ToDecimal(maxValue);

                    if ( sections )
                    {
                        try
                        {
                            decimal maskCalcMax = decimal.Parse( sb.ToString(), NumberStyles.Currency, ifp );
                            
                            return retVal < maskCalcMax ?
                                maxValue :
                                (object) maskCalcMax;
                        }
                        catch (System.FormatException)
                        {
                            return retVal;
                        }
                    }
                    else
                    {
                        try
                        {
                            decimal maskCalcMax = Convert.ToDecimal( sb.ToString(), ifp);
                        
                            return retVal < maskCalcMax ?
                                    maxValue :
                                    (object) maskCalcMax;
                        }
                        catch (System.FormatException)
                        {
                            return retVal ;
                        }
                    }
                }
                else
                {
                    // String limits compare culture-sensitively; the given maximum is kept when it
                    // sorts before the mask's text.
                    string val = sb.ToString();
                    string cmpStr = maxValue != null ? maxValue.ToString() : string.Empty;

                    // Compare the two strings
                    // if the mask is 0-100 then compare it the same a 0-1443534543534
                    return String.Compare(cmpStr, val) < 0 ? maxValue : (object) val;
                    
                }
            }
            catch  (OverflowException)
            {
                return maxValue;
            }
        }

        /// <summary>
        /// Mirror of MaxValueForMask for the lower limit: builds the smallest value the mask can
        /// display and returns the larger of it and minValue. The fraction part contributes its
        /// whole MinValue text, and fallbacks come from the editor's MinDate or the calendar's
        /// MinSupportedDateTime.
        /// </summary>
        private object MinValueForMask(object minValue, string mask, Type returnType)
        {
            IFormatProvider ifp = this.maskInfo.FormatProvider;
            string fp = this.maskInfo.Format;

            char curLamp = EditorWithMask.GetCultureChar('.', ifp);
            char curRamp = EditorWithMask.GetCultureChar('.', ifp, /*ramp =*/ true);
            char curDollarChar = EditorWithMask.GetCultureChar('$', ifp);
            bool sections = false;
            
            SectionsCollection sectionsCollection = new SectionsCollection();            
            InputMaskParser imp = new InputMaskParser(ifp);
            imp.Analyze(mask);
            sectionsCollection = imp.Sections;            

            StringBuilder sb =  new StringBuilder();
            DateTime dtMin;
            
            if (this.MaskEditor is DateTimeEditor)
                dtMin = ((DateTimeEditor) this.MaskEditor).MinDate;
            else
                dtMin = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MinSupportedDateTime;
            
            if (returnType == typeof(DateTime) && imp.IsDateOrTimeInMask)
            {
                string dateSep = CultureInfo.InvariantCulture.DateTimeFormat.DateSeparator;
                string timeSep = CultureInfo.InvariantCulture.DateTimeFormat.TimeSeparator;
                MonthSection month = (MonthSection) EditorWithMask.GetSection(sectionsCollection, typeof(MonthSection));
                DaySection day = (DaySection) EditorWithMask.GetSection(sectionsCollection, typeof(DaySection));
                YearSection year = (YearSection) EditorWithMask.GetSection(sectionsCollection, typeof(YearSection));
                HourSection hour = (HourSection) EditorWithMask.GetSection(sectionsCollection, typeof(HourSection));
                MinuteSection minute = (MinuteSection) EditorWithMask.GetSection(sectionsCollection, typeof(MinuteSection));
                SecondSection second = (SecondSection) EditorWithMask.GetSection(sectionsCollection, typeof(SecondSection));

                int y;
                if ( null != year)
                {
                    int min = Convert.ToInt32(year.MinValue);
                    // A two-digit year starts at the bottom of the two-digit window, 99 years
                    // before TwoDigitYearMax, raised to at least dtMin's year.
                    y = year.NumberOfDigits >= 4 ? min : CultureInfo.CurrentCulture.Calendar.TwoDigitYearMax - 99;
                    y = Math.Max(y, dtMin.Year);
                }
                else
                    y = dtMin.Year;

                sb.AppendFormat("{0}{1}{2}{3}{4:0000} {5}{6}{7}{8}{9}",
                                month == null ? (decimal) dtMin.Month : month.MinValue,
                                dateSep,
                                day == null ? (decimal) dtMin.Day : day.MinValue,
                                dateSep,
                                y,
                                hour == null ? (decimal) dtMin.Hour : hour.MinValue,
                                timeSep,
                                minute == null ? (decimal) dtMin.Minute : minute.MinValue,
                                timeSep,
                                second == null ? (decimal) dtMin.Second : second.MinValue);


            }
            else
            {
                foreach (SectionBase section in sectionsCollection)
                {
                    if (section is NumberSection)
                    {
                        if (section is YearSection)
                        {
                            string format =  ((YearSection) section).NumberOfDigits == 4 ?
                                            "0000" : "00";

                            if (this.MaskEditor is DateTimeEditor)
                                sb.Append( ((DateTimeEditor) this.MaskEditor).MinDate.Year.ToString(format));
                            else
                                sb.Append( System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MinSupportedDateTime.Year.ToString(format));
                        
                        }
                        else if (section is MonthSection)
                            sb.Append(((MonthSection) section).MinValue.ToString());
                        else if (section is DaySection)
                            sb.Append(((DaySection) section).MinValue.ToString());
                        else if (section is HourSection)
                            sb.Append("00");
                        else if (section is MinuteSection)
                            sb.Append(((MinuteSection) section).MinValue.ToString());
                        else if (section is SecondSection)
                            sb.Append(((SecondSection) section).MinValue.ToString());
                        else
                            sb.Append(((NumberSection) section).MinValue.ToString());                        
                    }
                    else if (section is LiteralSection)
                    {
                        foreach (DisplayCharBase dispChar in ((LiteralSection) section).DisplayChars)
                        {
                            if (dispChar.Char == curDollarChar)
                            {
                                sections = true;
                                sb.Append(dispChar.Char);
                            }
                            else if (dispChar.Char == curLamp || dispChar.Char == curRamp)
                                sb.Append(dispChar.Char);

                        }
                    }
                    else if (section is FractionPart)
                    {
                        sb.Append(((FractionPart) section).MinValue.ToString());                        
                    }
                }
            }

            try
            {
                if ( returnType == typeof(DateTime))
                {
                    try
                    {
                        DateTime maskCalcMin = Convert.ToDateTime(sb.ToString(), DateTimeFormatInfo.InvariantInfo);
                        
                        return ((DateTime) minValue).CompareTo(maskCalcMin) > 0 ?
                                minValue :
                                (object) maskCalcMin;
                    }
                    catch (FormatException)
                    {                        
                        return minValue;
                    }
                }
                else if ( returnType == typeof(double) ||
                            returnType == typeof(float))
                {
                    double minV = Convert.ToDouble( minValue);
                    
                    try
                    {
                        double maskCalcMin = Convert.ToDouble( sb.ToString(), ifp);

                        return minV > maskCalcMin ?
                                minValue :
                                (object) maskCalcMin;
                    }
                    catch (FormatException)
                    {                        
                        return minV;
                    }
                }
                else if (Utilities.IsNumericType(returnType))
                {
                    decimal minV = Convert.ToDecimal( minValue);
                    
                    if (sections)
                    {
                        try
                        {
                            decimal maskCalcMin = decimal.Parse( sb.ToString(), NumberStyles.Currency, ifp);

                            return minV > maskCalcMin ?
                                minValue :
                                (object) maskCalcMin;
                        }
                        catch (System.FormatException)
                        {                            
                            return minV;
                        }
                    }
                    else
                    {
                        try
                        {
                            decimal maskCalcMin = Convert.ToDecimal( sb.ToString(), ifp);
                        
                            return minV > maskCalcMin ?
                                    minValue :
                                    (object) maskCalcMin;
                        }
                        catch (System.FormatException)
                        {
                            return minV ;
                        }
                    }
                }
                else
                {
                    string mm = sb.ToString();
                    
                    // convert the incoming minValue to a string
                    string cmpStr = minValue != null ? minValue.ToString() : string.Empty;

                    // Compare the two strings
                    // if the mask is 0-100 then compare it the same a 0-1443534543534
                    return String.Compare(cmpStr, mm) > 0 ? minValue : (object) mm;
                }
            }
            catch  (OverflowException)
            {
                return minValue;
            }
        }

        /// <summary>
        /// Returns the effective maximum for the expected type: the owner's maximum, or the type's
        /// MaxValue when none is set, capped at the type's MaxValue and then at what the mask can
        /// show. For a DateTime mask without a time portion the time of day is dropped, so a
        /// maximum at 15:30 becomes midnight of the same day.
        /// </summary>
        internal object CalculateTrueMaxValue()
        {                               

            object maxDataVal = this.MaskInfo.Owner.GetMaxValue(this.MaskInfo.OwnerContext);
            Type valType = this.GetExpectedType();
            
            // Types not listed keep a null maximum.
            if (null == maxDataVal)
            {
                if (valType == typeof(DateTime))
                    maxDataVal = DateTime.MaxValue;
                else if (valType == typeof(Int16))
                    maxDataVal = Int16.MaxValue;
                else if (valType == typeof(UInt16))
                    maxDataVal = UInt16.MaxValue;
                else if (valType == typeof(Int32))
                    maxDataVal = Int32.MaxValue;
                else if (valType == typeof(UInt32))
                    maxDataVal = UInt32.MaxValue;
                else if (valType == typeof(Int64))
                    maxDataVal = Int64.MaxValue;
                else if (valType == typeof(UInt64))
                    maxDataVal = UInt64.MaxValue;
                else if (valType == typeof(Byte))
                    maxDataVal = Byte.MaxValue;
                else if (valType == typeof(SByte))
                    maxDataVal = SByte.MaxValue;
                else if (valType == typeof(Single))
                    maxDataVal = Single.MaxValue;
                else if (valType == typeof(Decimal))
                    maxDataVal = Decimal.MaxValue;
                else if (valType == typeof(Double))
                    maxDataVal = Double.MaxValue;                                    
            }
            else if (valType == typeof(DateTime))
            {                
                DateTime localMax = (DateTime) maxDataVal;
                maxDataVal = localMax.CompareTo(DateTime.MaxValue) < 0 ?
								maxDataVal :
								DateTime.MaxValue;
            }            
            else if (valType == typeof(Int16))
            {
                // The owner maximum is converted to decimal, or to double for floating types, only
                // for the comparison, and kept in its own type when below the limit.
                maxDataVal = Convert.ToDecimal(maxDataVal) < Int16.MaxValue ? 
								maxDataVal :
								Int16.MaxValue;
            }  
            else if (valType == typeof(UInt16))
            {
                maxDataVal = Convert.ToDecimal(maxDataVal) < UInt16.MaxValue ? 
								maxDataVal :
								UInt16.MaxValue;
            }                         
            else if (valType == typeof(Int32))
            {
                maxDataVal = Convert.ToDecimal(maxDataVal) < Int32.MaxValue ? 
								maxDataVal :
								Int32.MaxValue;
            }  
            else if (valType == typeof(UInt32))
            {
                maxDataVal = Convert.ToDecimal(maxDataVal) < UInt32.MaxValue ? 
								maxDataVal :
								UInt32.MaxValue;
            }                        
            else if (valType == typeof(Int64))
            {
                maxDataVal = Convert.ToDecimal(maxDataVal) < Int64.MaxValue ? 
								maxDataVal :
								Int64.MaxValue;
            }  
            else if (valType == typeof(UInt64))
            {
                maxDataVal = Convert.ToDecimal(maxDataVal) < UInt64.MaxValue ? 
								maxDataVal :
								UInt64.MaxValue;
            }                       
            else if (valType == typeof(Byte))
            {
                maxDataVal = Convert.ToDecimal(maxDataVal) < Byte.MaxValue ? 
								maxDataVal :
								Byte.MaxValue;
            }  
            else if (valType == typeof(SByte))
            {
                maxDataVal = Convert.ToDecimal(maxDataVal) < SByte.MaxValue ? 
								maxDataVal :
								SByte.MaxValue;
            }                        
            else if (valType == typeof(Single))
            {
                maxDataVal = Convert.ToDouble(maxDataVal) < Single.MaxValue ? 
								maxDataVal :
								Single.MaxValue;
            }  
            else if (valType == typeof(Decimal))
            {
                maxDataVal = Convert.ToDecimal(maxDataVal) < Decimal.MaxValue ? 
								maxDataVal :
								Decimal.MaxValue;
            }                        
            else if (valType == typeof(Double))
            {
                maxDataVal = Convert.ToDouble(maxDataVal) < Double.MaxValue ? 
								maxDataVal :
								Double.MaxValue;
            }              
            
            maxDataVal = this.MaxValueForMask(maxDataVal, this.maskInfo.ResolvedInputMask, valType );
                
            if ( maxDataVal is DateTime )
            {
                DateTime maxValDT = (DateTime) maxDataVal;
                if  ( false == Sections.HasTimePortion )
                    maxDataVal = maxValDT > maxValDT.Date ? maxValDT.Date : maxDataVal;
            }

            return maxDataVal;
        }

        /// <summary>
        /// Returns the effective minimum the same way, defaulting unsigned types to 0. For a
        /// DateTime mask without a time portion a minimum with a time of day moves up to the next
        /// midnight, so a minimum at 08:00 becomes the start of the following day.
        /// </summary>
        internal object CalculateTrueMinValue()
        {                

            object minDataVal = this.MaskInfo.Owner.GetMinValue(this.MaskInfo.OwnerContext);
            Type valType = this.GetExpectedType();
            
            if (null == minDataVal)
            {
                if (valType == typeof(DateTime))
                    minDataVal = DateTime.MinValue;
                else if (valType == typeof(Int16))
                    minDataVal = Int16.MinValue;
                else if (valType == typeof(UInt16))
                    minDataVal = (UInt16) 0;
                else if (valType == typeof(Int32))
                    minDataVal = Int32.MinValue;
                else if (valType == typeof(UInt32))
                    minDataVal = (UInt32) 0;
                else if (valType == typeof(Int64))
                    minDataVal = Int64.MinValue;
                else if (valType == typeof(UInt64))
                    minDataVal = (UInt64) 0;
                else if (valType == typeof(Byte))
                    minDataVal = (Byte) 0;
                else if (valType == typeof(SByte))
                    minDataVal = SByte.MinValue;
                else if (valType == typeof(Single))
                    minDataVal = Single.MinValue;
                else if (valType == typeof(Decimal))
                    minDataVal = Decimal.MinValue;
                else if (valType == typeof(Double))
                    minDataVal = Double.MinValue;                
            }
            else if (valType == typeof(DateTime))
            {                
                DateTime localMin = (DateTime) minDataVal;
                minDataVal = localMin.CompareTo(DateTime.MinValue) > 0 ?
								minDataVal :
								DateTime.MinValue;
            }            
            else if (valType == typeof(Int16))
            {                
                minDataVal = Convert.ToDecimal(minDataVal) > Int16.MinValue ? 
								minDataVal :
								Int16.MinValue;
            }              
            else if (valType == typeof(UInt16))
            { 
                minDataVal = Convert.ToDecimal(minDataVal) > 0 ? 
								minDataVal :
								(UInt16) 0;
            }                         
            else if (valType == typeof(Int32))
            {                
                minDataVal = Convert.ToDecimal(minDataVal) > Int32.MinValue ? 
								minDataVal :
								Int32.MinValue;
            }              
            else if (valType == typeof(UInt32))
            { 
                minDataVal = Convert.ToDecimal(minDataVal) > 0 ? 
								minDataVal :
								(UInt32) 0;
            }                        
            else if (valType == typeof(Int64))
            {                
                minDataVal = Convert.ToDecimal(minDataVal) > Int64.MinValue ? 
								minDataVal :
								Int64.MinValue;
            }    
            else if (valType == typeof(UInt64))
            { 
                minDataVal = Convert.ToDecimal(minDataVal) > 0 ? 
								minDataVal :
								(UInt64) 0;
            }                        
            else if (valType == typeof(Byte))
            {                
                minDataVal = Convert.ToDecimal(minDataVal) > 0 ? 
								minDataVal :
								(Byte) 0;
            }  
            else if (valType == typeof(SByte))
            {                
                minDataVal = Convert.ToDecimal(minDataVal) > SByte.MinValue ? 
								minDataVal :
								SByte.MinValue;
            }              
            else if (valType == typeof(Single))
            {
                minDataVal = Convert.ToDouble(minDataVal) > Single.MinValue ? 
								minDataVal :
								Single.MinValue;
            }  
            else if (valType == typeof(Decimal))
            {
                minDataVal = Convert.ToDecimal(minDataVal) > Decimal.MinValue ? 
								minDataVal :
								Decimal.MinValue;
            }                        
            else if (valType == typeof(Double))
            {
                minDataVal = Convert.ToDouble(minDataVal) > Double.MinValue ? 
								minDataVal :
								Double.MinValue;
            }              
            
            minDataVal = MinValueForMask(minDataVal, this.maskInfo.ResolvedInputMask, valType);
            
            if ( minDataVal is DateTime )
            {
                DateTime minValDT = (DateTime) minDataVal;
                if  ( false == Sections.HasTimePortion )
                    minDataVal = minValDT > minValDT.Date ? minValDT.Date.AddDays(1) : minDataVal;                    
            }

            return minDataVal;
        }

        /// <summary>
        /// Spins the whole value by the editor's increment between minValue and maxValue and
        /// assigns the result through Value. setLimit jumps straight to a limit. With no current
        /// value, up starts at minValue and down at maxValue. DateTime values use the
        /// DateTimeIncrement and wrap to the opposite limit at the true limit; floating values use
        /// double and others decimal, both through SpinValueInRangeHelper. Invalid increment types
        /// and negative increments throw NotSupportedException.
        /// </summary>
        internal bool SpinValue( bool up, bool setLimit, object minValue, object maxValue)
        {
            if (setLimit)
            {
                this.Value = up ? maxValue : minValue;
                return true;
            } 
            
            string text;
            object currVal = null;
            
            // Only a valid current value is read; otherwise the spin starts from a limit.
            if ( this.MaskEditor.IsValidValue(out text) )
                currVal = this.Value;            

            object incrementValue = this.MaskEditor.spinIncrement;
            IFormatProvider ifp = this.maskInfo.FormatProvider;
            string formatString = this.maskInfo.Format;

            Type valType = this.GetExpectedType();
            Type incrementType = incrementValue.GetType();
            incrementType = Utilities.GetUnderlyingType(incrementType);
            
            if (false == this.IsSpinIncrementTypeValid(valType, incrementType))
                throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_189"));            

            if (currVal == null || currVal is DBNull)
                currVal = up ? minValue : maxValue;
            else if (incrementValue is Infragistics.Shared.DateTimeIncrement)
            {
                Infragistics.Shared.DateTimeIncrement dateTimeIncrement = (Infragistics.Shared.DateTimeIncrement) incrementValue;
                DateTime currDt = (DateTime) currVal;
                
                if ( up )
                {
                    DateTime trueMax = (DateTime) this.CalculateTrueMaxValue();

                    // At the true maximum the value wraps to minValue; otherwise it advances but
                    // never past the true maximum.
                    if (currDt.Equals(trueMax))
                        currVal = minValue;
                    else
                    { 
                        DateTime incrementedDate = dateTimeIncrement.AdjustDateTime(up, currDt);
                        currVal = incrementedDate.CompareTo(trueMax) < 0 ?
                                            incrementedDate :
                                            trueMax;
                    }
                }
                else
                {
                    DateTime trueMin = (DateTime) this.CalculateTrueMinValue();

                    if (currVal.Equals(trueMin))
                        currVal = maxValue;
                    else
                    {
                        DateTime incrementedDate = dateTimeIncrement.AdjustDateTime(up, currDt);
                        currVal = incrementedDate.CompareTo(trueMin) > 0 ?
                                            incrementedDate :
                                            trueMin;
                    }
                }                              
            }
            else if (valType == typeof(double) || incrementType == typeof(double) || 
                     valType == typeof( float ) || incrementType == typeof(float) )
            {
                // Floating values or increments use double arithmetic so fractional steps are
                // kept.
                double currentValue = (double) ValueConstraint.ValueToDataValue(currVal, typeof(double), ifp, formatString);
                double inc = (double) ValueConstraint.ValueToDataValue(incrementValue, typeof(double), ifp, formatString);
                
                if ( inc < 0)
                    throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_190"));
                
                currVal = this.SpinValueInRangeHelper<double>(up, currentValue, up? currentValue + inc : currentValue - inc, minValue, maxValue, ifp, formatString);                                
            }
            else
            {
                decimal currentValue = (decimal) ValueConstraint.ValueToDataValue(currVal, typeof(decimal), ifp, formatString);
                decimal inc = (decimal) ValueConstraint.ValueToDataValue(incrementValue, typeof(decimal), ifp, formatString);
                
                if ( inc < 0)
                    throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_190"));

                currVal = this.SpinValueInRangeHelper<decimal>(up, currentValue, up? currentValue + inc : currentValue - inc, minValue, maxValue, ifp, formatString);                                
            }

            // Converts back to the expected type before assigning, which raises OnTextChanged
            // through SetValue.
            this.Value = ValueConstraint.ValueToDataValue(currVal, valType, ifp, formatString);
            return true;
        }

        /// <summary>
        /// Clamps one step between the limits with wrapping. Going up, a value at the maximum wraps
        /// to minValue, a result below the minimum becomes minValue, and a result that does not
        /// increase or reaches the maximum becomes maxValue; 8 plus 5 with maximum 10 gives 10, and
        /// the next spin from 10 gives the minimum. Going down mirrors this. Limits come back as
        /// given, in-range results as T.
        /// </summary>
        private object SpinValueInRangeHelper<T>(bool up, T currentValue, T incrementedValue, object minValue, object maxValue, IFormatProvider formatProvider, string format )
        {            
            // Limits are converted to T so they compare with the current and incremented values.
            T adjustedMax = (T)ValueConstraint.ValueToDataValue(maxValue, typeof(T), formatProvider, format);
            T adjustedMin = (T)ValueConstraint.ValueToDataValue(minValue, typeof(T), formatProvider, format);

            if ( up )
            {
                // if equals max - return minvalue
                if (Comparer<T>.Default.Compare(currentValue, adjustedMax) == 0)
                    return minValue;
                
                if (Comparer<T>.Default.Compare(incrementedValue, adjustedMin) < 0)
                    return minValue;

                return 	Comparer<T>.Default.Compare( incrementedValue, currentValue ) >= 0 &&
                         Comparer<T>.Default.Compare( incrementedValue, adjustedMax ) < 0 ?
                                            incrementedValue :
                                            maxValue;                
            }
            
            if (Comparer<T>.Default.Compare(currentValue, adjustedMin) == 0)
                return maxValue;

            if (Comparer<T>.Default.Compare(incrementedValue, adjustedMax) > 0)
                return maxValue;

            return 	Comparer<T>.Default.Compare( incrementedValue, currentValue ) <= 0 &&
                     Comparer<T>.Default.Compare( incrementedValue, adjustedMin ) > 0 ?
                                        incrementedValue :
                                        minValue;
        }


        /// <summary>
        /// The editor's ExpectedType wins; otherwise a date or time mask means DateTime and
        /// anything else uses the owner's data type. The result passes through
        /// Utilities.GetUnderlyingType.
        /// </summary>
        private Type GetExpectedType()
        {
            Type retVal = null;

            retVal = MaskEditor.ExpectedType;				

            if (retVal == null)
            {
                InputMaskParser imp = new InputMaskParser(this.MaskInfo.FormatProvider);
                imp.Analyze(this.MaskInfo.ResolvedInputMask);

                if ( imp.IsDateOrTimeInMask )
                    retVal = typeof(DateTime);
                else
                    retVal = maskInfo.Owner.GetDataType(maskInfo.OwnerContext);
            }


            retVal = Utilities.GetUnderlyingType(retVal);
            return retVal;
        }
        #endregion HelperFunctionsForSpin

        /// <summary>
        /// Starting value for spinning an empty date: the current time when it lies within the true
        /// limits, otherwise the minimum when going up and the maximum when going down.
        /// </summary>
        private DateTime SpinFromNull(bool up)
        {
            DateTime trueMinValue = (DateTime) this.CalculateTrueMinValue();
            DateTime trueMaxValue = (DateTime) this.CalculateTrueMaxValue();

            if (trueMaxValue < DateTime.Now || trueMinValue > DateTime.Now)
                return up ? trueMinValue : trueMaxValue;
            else
                return DateTime.Now;
        }
    }
}
