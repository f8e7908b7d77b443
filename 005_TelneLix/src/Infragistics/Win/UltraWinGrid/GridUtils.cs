/*
 * Collects static grid helpers: enum and null argument checks, ranking of Activation values,
 * tooltip items for UI elements, filtering enumerators, a caption comparer, appearance color and
 * alignment resolution, background transparency tests, focus and cursor calls with a security
 * fallback, and flattening of nested grid-bag layouts. Apart from the nested classes, members work
 * only on their arguments. The only shared state is the activation rank table and the lazily
 * created text tooltip item. Tooltip setup runs from SetupElementToolTip through CreateToolTipItem
 * or the shared text item into the element, and the tooltip framework later calls GetToolTipInfo
 * on that item. Layout flattening runs GetFlattenedLayoutManager, which recurses through
 * GetFlattenedLayoutManagerHelper and wraps leaf constraints in FlattenedGridBagConstraint.
 */
namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Collections;
    using System.Collections.Generic;

    using Infragistics.Shared; 

    using System.Security;
    using System.Text;

	using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;

    /// <summary>
    /// Utility class for UltraWinGrid.
    /// </summary>
    internal class GridUtils
    {
        /// <summary>
        /// Rank of each Activation value, indexed by its integer value as listed beside each entry,
        /// used by MaxActivation to order two activations. NoEdit ranks above AllowEdit, so from
        /// weakest to strongest the order is Disabled, ActivateOnly, AllowEdit, NoEdit. Valid
        /// indices are 0 to 3.
        /// </summary>
        private static readonly int[] activationLogicalOrder = new[] { 
            // Activation.Disabled = 0,
            0,
            // Activation.ActivateOnly = 1,
            1, 
            // Activation.NoEdit = 2,
            3,
            // Activation.AllowEdit = 3,
            2  
        };        

        /// <summary>
        /// UIElement subclass that exists only so GridUtils can reach the protected static
        /// UIElement.ExtractExistingElement, since a nested derived class may call a protected
        /// static member of its base. The private constructor keeps it from ever being created.
        /// </summary>
        private class DummyUIElement : UIElement
        {
            private DummyUIElement()
            {
            }

            /// <summary>
            /// Forwards all three arguments unchanged to the base class method and returns its
            /// result.
            /// </summary>
            internal static object ExtractExistingElementHelper(System.Collections.ArrayList list, System.Type type, bool removeExtractedElement)
            {
                return UIElement.ExtractExistingElement(list, type, removeExtractedElement);
            }
        }

        /// <summary>
        /// Base for tooltip items attached to UI elements. Subclasses supply only the text, and the
        /// explicit IToolTipItem implementation turns that text into the ToolTipInfo the tooltip
        /// framework displays.
        /// </summary>
        internal abstract class UIElementToolTipItemBase : IToolTipItem
        {
            /// <summary>
            /// When true, a nonempty tooltip is laid exactly over the element's screen rectangle
            /// instead of at the default location. TextUIElementToolTipItem turns it on in its
            /// constructor.
            /// </summary>
            internal bool showToolTipOverElement;
           
            /// <summary>
            /// Returns a string to be used as the tooltip text.
            /// </summary>
            /// <param name="mousePosition">The current mouse position.</param>            
            /// <param name="element">An element near the mouse position. This may be null.</param>
            /// <param name="previousToolTipElement">The UIElement associated with the previous tooltip, if any. This may be null</param>
            /// <param name="toolTipInfoDefault">The default ToolTipInfo for this operation</param>
            /// <returns>The tooltip text to display.</returns>
            protected abstract string GetToolTipText(System.Drawing.Point mousePosition, Infragistics.Win.UIElement element, Infragistics.Win.UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault);

            internal UIElementToolTipItemBase()
            {
            }

            #region IToolTipItem Members

            /// <summary>
            /// Fills in and returns the same ToolTipInfo instance it receives rather than a new
            /// one. The text always replaces ToolTipText, so a null or empty result from
            /// GetToolTipText leaves the info with no text.
            /// </summary>
            ToolTipInfo Infragistics.Win.IToolTipItem.GetToolTipInfo(System.Drawing.Point mousePosition, Infragistics.Win.UIElement element, Infragistics.Win.UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
            {
                string toolTipText = this.GetToolTipText(mousePosition, element, previousToolTipElement, toolTipInfoDefault);

                // Position the tooltip directly over the passed in element.
                if ( this.showToolTipOverElement 
                    && null != toolTipText 
                    && toolTipText.Length > 0 
                    && null != element
                    && null != element.Control)
                {
                    // All four conditions are needed because the element's Rect is in the hosting
                    // control's client coordinates and can only be mapped to the screen through
                    // that control.
                    System.Drawing.Rectangle controlRectangle = element.Control.RectangleToScreen(element.Rect);
					
					// Example: an element at client (10, 5) sized 80 by 18, in a control whose
					// client origin is at screen (300, 200), gives a tooltip at (310, 205) sized
					// 80 by 18, with zero margins.
					toolTipInfoDefault.Location = controlRectangle.Location;
					toolTipInfoDefault.Size = controlRectangle.Size;
					toolTipInfoDefault.Margins = new Infragistics.Win.Margins(0, 0, 0, 0, false);
				}

				toolTipInfoDefault.ToolTipText = toolTipText;

				return toolTipInfoDefault;
            }

            #endregion      // IToolTipItem Members
        }

        /// <summary>
        /// Tooltip item that returns a fixed text. The text is set at construction and can be
        /// replaced through Initialize, so one instance can be reused for a new text without a new
        /// allocation.
        /// </summary>
        internal class UIElementToolTipItem : UIElementToolTipItemBase
        {
            /// <summary>
            /// Text returned for every tooltip request, whatever the mouse position or element.
            /// </summary>
            private string toolTipText;

            internal UIElementToolTipItem(string toolTipText)
            {
                this.toolTipText = toolTipText;
            }

            /// <summary>
            /// Called by CreateToolTipItem when an element already carries an item of this type; it
            /// replaces the text in place.
            /// </summary>
            internal void Initialize(string toolTipText)
            {
                this.toolTipText = toolTipText;
            }
			
            /// <summary>
            /// Returns a string to be used as the tooltip text.
            /// </summary>
            /// <param name="mousePosition">The current mouse position.</param>            
            /// <param name="element">An element near the mouse position. This may be null. This is actually the parent element of this tooltipitem.</param>
            /// <param name="previousToolTipElement">The UIElement associated with the previous tooltip, if any. This may be null</param>
            /// <param name="toolTipInfoDefault">The default tooltip info.</param>
            /// <returns>The tooltip text to display.</returns>
            protected override string GetToolTipText(System.Drawing.Point mousePosition, Infragistics.Win.UIElement element, Infragistics.Win.UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
            {
                return toolTipText;
            }
        }

        /// <summary>
        /// Tooltip item that shows a text element's full text only when that text is cut off, laid
        /// over the element. It keeps no per-element state, so the single instance from Value is
        /// attached to each element that uses it.
        /// </summary>
        private class TextUIElementToolTipItem : UIElementToolTipItemBase
        {
            private TextUIElementToolTipItem()
            {
                showToolTipOverElement = true;
            }

            /// <summary>
            /// Backing field for Value; it is created on first access and reused from then on.
            /// </summary>
            private static TextUIElementToolTipItem VALUE = null;
            internal static TextUIElementToolTipItem Value 
            { 
                get
                {
                    if (VALUE == null)
                        VALUE = new TextUIElementToolTipItem();
                    return VALUE;
                }
            }

            /// <summary>
            /// Returns a string to be used as the tooltip text.
            /// </summary>
            /// <param name="mousePosition">The current mouse position.</param>            
            /// <param name="element">An element near the mouse position. This may be null.</param>
            /// <param name="previousToolTipElement">The UIElement associated with the previous tooltip, if any. This may be null</param>
            /// <param name="toolTipInfoDefault">The default tooltip info.</param>
            /// <returns>The tooltip text to display.</returns>
            protected override string GetToolTipText(System.Drawing.Point mousePosition, Infragistics.Win.UIElement element, Infragistics.Win.UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
            {
                // Looks only at the element's direct children for the first TextUIElementBase,
                // derived types included. A null element, no such child, or text that fits all
                // yield null, which leaves the tooltip without text.
                TextUIElementBase textElem = null == element ? null : (TextUIElementBase)GridUtils.GetChild(element, typeof(TextUIElementBase));
                
                if (null != textElem && false == textElem.IsTextFullyVisible)
                    return textElem.Text;

                return null;
            }
        }

        #region MeetsCriteriaCallback Related Classes

        /// <summary>
        /// Criteria that accepts any non-null item; paired with MeetsCriteriaEnumerator, it skips
        /// the nulls in a sequence.
        /// </summary>
        internal class NonNullCriteria : IMeetsCriteria
        {
            #region IMeetsCriteria Members

            public bool MeetsCriteria(object item)
            {
                return null != item;
            }

            #endregion
        }

        #region MeetsCriteriaEnumerator Class

        /// <summary>
        /// Enumerator that only returns the items of the underlying enumerator that meet the criteria
        /// determined by the IMeetsCriteria interface.
        /// </summary>
        internal class MeetsCriteriaEnumerator : IEnumerator
        {
            #region Private Members

            private IEnumerator enumerator;
            private IMeetsCriteria meetsCriteriaCallback;
            /// <summary>
            /// Last item taken from the underlying enumerator by MoveNext; Reset sets it back to
            /// null. Current returns this field, so it does not re-read the underlying enumerator.
            /// </summary>
            private object currentItem;

            #endregion

            #region Construction

            /// <summary>
            /// Both arguments must be non-null; ValidateNull throws ArgumentNullException before
            /// any field is set.
            /// </summary>
            internal MeetsCriteriaEnumerator( IEnumerator enumerator, IMeetsCriteria meetsCriteriaCallback )
            {
                GridUtils.ValidateNull( enumerator );
                GridUtils.ValidateNull( meetsCriteriaCallback );
                this.enumerator = enumerator;
                this.meetsCriteriaCallback = meetsCriteriaCallback;
            }

            #endregion // Construction

            #region Public Functions

            /// <summary>
            /// Resets the underlying enumerator.
            /// </summary>
            public void Reset( )
            {
                // The cached item is cleared as well, so Current is null until the next successful
                // MoveNext.
                this.enumerator.Reset( );
                this.currentItem = null;
            }
            
            /// <summary>
            /// Moves to the next item in the collection that meets the criteria as determined by the
            /// IMeetsCriteria interface.
            /// </summary>
            /// <returns>True if such an item was found.</returns>
            public bool MoveNext( )
            {
                // Advances the underlying enumerator until an item passes the criteria, testing
                // each item once. Example: underlying items null, 5, null, 7 with NonNullCriteria
                // give 5 on the first call, 7 on the second and false on the third.
                do
                {
                    if ( !this.enumerator.MoveNext( ) )
                        return false;

                    this.currentItem = this.enumerator.Current;
                }
                while ( !this.meetsCriteriaCallback.MeetsCriteria( this.currentItem ) );

                return true;
            }

            #endregion // Public Functions 

            #region Properties

            /// <summary>
            /// Returns the current item that meets the criteria.
            /// </summary>
            public object Current
            {
                get
                {
                    return this.currentItem;
                }
            }

            #endregion // Properties
        }

        #endregion		// MeetsCriteriaEnumerator Class

        #region MeetsCriteriaEnumerable Class

        /// <summary>
        /// Provides an IEnumerable interface that returns a MeetsCriteriaEnumerator when GetEnumerator is called.  Will enumerate
        /// through the underlying collection skipping items that do not meet the requirements of the IMeetsCriteria interface.
        /// </summary>
        internal class MeetsCriteriaEnumerable : IEnumerable
        {
            #region Private Members

            /// <summary>
            /// Source sequence; a new enumerator is requested from it on each GetEnumerator call.
            /// </summary>
            private IEnumerable enumerable;
            private IMeetsCriteria meetsCriteria;

            #endregion
            #region Construction

            /// <summary>
            /// Creates a new MeetsCriteriaEnumerable object with the specified enumerable and IMeetsCriteria.
            /// </summary>
            /// <param name="enumerable">Underlying enumerable</param>
            /// <param name="meetsCriteria">IMeetsCriteria object that returns whether individual items should be enumerated.</param>
            internal MeetsCriteriaEnumerable( IEnumerable enumerable, IMeetsCriteria meetsCriteria )
            {
                GridUtils.ValidateNull( enumerable );
                GridUtils.ValidateNull( meetsCriteria );
                this.enumerable = enumerable;
                this.meetsCriteria = meetsCriteria;
            }

            #endregion // Construction

            #region Public Functions

            /// <summary>
            /// Returns a new MeetsCriteriaEnumerator object with the underlying enumerator and IMeetsCriteria objects.
            /// </summary>
            public IEnumerator GetEnumerator( )
			{
				// Each call builds an independent filtered enumerator over a new underlying
				// enumerator, and the one criteria object is shared by all of them.
				return new MeetsCriteriaEnumerator( this.enumerable.GetEnumerator( ), this.meetsCriteria );
            }
	
            #endregion // Public Functions
        }

        #endregion // MeetsCriteriaEnumerable Class

        #endregion // MeetsCriteriaCallback Related Classes

        #region AlphabeticalComparer Class
        /// <summary>
        /// Comparer class used for sorting gridcolumns alphabetically by column head caption.
        /// </summary>
        internal class AlphabeticalComparer : IComparer
        {
			// Determines whether the column chooser caption or the header caption is used for sorting.
			private bool useColumnChooserCaption;

            /// <summary>
            /// Constructor
            /// </summary>
            internal AlphabeticalComparer()
            {
				this.useColumnChooserCaption = false;
            }

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="useColumnChooserCaption">specifies whether to use the column chooser caption as the sorting property</param>
			internal AlphabeticalComparer( bool useColumnChooserCaption )
			{
				this.useColumnChooserCaption = useColumnChooserCaption;
			}

            #region IComparer.Compare
            /// <summary>
            /// Compares two columns by caption without regard to case, using either
            /// ColumnChooserCaptionResolved or Header.Caption. If either argument is not an
            /// UltraGridColumn, both strings stay null and the result is 0, so such pairs count as
            /// equal. A null caption sorts before any non-null one. Example: captions Name and
            /// address compare greater than zero, since a comes before n when case is ignored.
            /// </summary>
            public int Compare( object x , object y )
            {
                string strX = null;
                string strY = null;
                bool suppressCase = true;

                if ( x is UltraGridColumn && y is UltraGridColumn )
                {
					if (this.useColumnChooserCaption)
					{
						strX = ((UltraGridColumn)x).ColumnChooserCaptionResolved;
						strY = ((UltraGridColumn)y).ColumnChooserCaptionResolved;
					}
					else
					{
						strX = ((UltraGridColumn)x).Header.Caption;
						strY = ((UltraGridColumn)y).Header.Caption;
					}
                }

                return string.Compare( strX, strY, suppressCase );
            }
            #endregion // IComparer.Compare
        }
        #endregion // AlphabeticalComparer Class

        #region Constants

        internal const Infragistics.Win.AppearancePropFlags ImageProperties = 
            (AppearancePropFlags)0x800001100L;

        internal const Infragistics.Win.AppearancePropFlags ImageBackgroundProps =
            (AppearancePropFlags)0x800001000L;
        
        internal const Infragistics.Win.AppearancePropFlags CommonBypassProps =
			(AppearancePropFlags)0x800001003L;
        #endregion Constants

        #region Constructor
        /// <summary>
        /// Private constructor.  All methods are <b>static</b>.
        /// </summary>
        private GridUtils()
        {
        }
        #endregion

        #region IsEnumFlags

        /// <summary>
        /// Checks whether the enum type carries FlagsAttribute, inherited attributes included; any
        /// such attribute counts.
        /// </summary>
        private static bool IsEnumFlags(Type enumType)
        {
            object[] customAttributes = enumType.GetCustomAttributes(typeof(FlagsAttribute), true);
			return customAttributes != null && customAttributes.Length > 0;
        }

        #endregion // IsEnumFlags

        #region ValidateEnum

        /// <summary>
        /// Throws only when the value is not a named member and the enum is not a flags enum. For
        /// flags enums every value passes, including combinations and undefined bits. The exception
        /// uses the enum type's name as the argument name. Example: for a non-flags enum with
        /// members 0 and 1, the value 2 throws and the value 1 passes.
        /// </summary>
        internal static void ValidateEnum(Type enumType, object enumVal)
        {
            if (false == Enum.IsDefined(enumType, enumVal) &&
                false == GridUtils.IsEnumFlags(enumType))
                throw new InvalidEnumArgumentException(enumType.Name, (int)enumVal, enumType);
        }

        /// <summary>
        /// Same check as the overload above, but the exception names the given argument instead of
        /// the enum type.
        /// </summary>
        internal static void ValidateEnum(string argumentName, Type enumType, object enumVal)
        {
            if (false == Enum.IsDefined(enumType, enumVal) &&
                false == GridUtils.IsEnumFlags(enumType))
                throw new InvalidEnumArgumentException(argumentName, (int)enumVal, enumType);
        }

        #endregion // ValidateEnum

        #region ValidateNull
        /// <summary>
        /// Internal method used to validate if a value is null.
        /// </summary>
        /// <param name="paramName">The name of the parameter for use by the exception</param>
        /// <param name="val">The value to validate.</param>
        internal static void ValidateNull(string paramName, object val)
        {
            if (val == null)
                throw new ArgumentNullException(paramName);            
        }

        /// <summary>
        /// Internal method used to validate if a value is null.
        /// </summary>
        /// <param name="val">The value to validate.</param>
        internal static void ValidateNull(object val)
        {
            // Throws ArgumentNullException without a parameter name; the enumerator classes above
            // call this overload.
            if (val == null)
                throw new ArgumentNullException();
        }            
        #endregion //ValidateNull

        #region IsPointInGroupByBox

        /// <summary>
        /// Returns true when the element under the point has a GroupByBoxUIElement ancestor, as
        /// found by GetAncestor.
        /// </summary>
        internal static bool IsPointInGroupByBox(UltraGridBase grid, Point pointInControlCoords)
        {
            // A hidden group-by box returns false before any hit testing is done.
            if (grid.DisplayLayout.GroupByBox.HiddenResolved)
                return false;

            // Hit-tests from the layout's main UI element, so the point must be in the grid
            // control's client coordinates; an empty spot returns false.
            UIElement elem = grid.DisplayLayout.UIElementInternal.ElementFromPoint(pointInControlCoords);

            if (null == elem)
                return false;

            elem = elem.GetAncestor(typeof(GroupByBoxUIElement));

            return (null != elem);
        }

        #endregion // IsPointInGroupByBox

        #region IsControlKeyDown

        internal static bool IsControlKeyDown
        {
			// Reads the modifier keys at the moment of the call, not from any pending input event.
			get { return !((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == 0); }
        }
        #endregion // IsControlKeyDown

        #region CaseToCharacterCasing

        /// <summary>
        /// Maps the grid's Case to the WinForms CharacterCasing; any value other than Lower or
        /// Upper, such as Unchanged, becomes Normal.
        /// </summary>
        internal static CharacterCasing CaseToCharacterCasing(Case textCase)
        {
            switch (textCase)
            {
                case Case.Lower:
                    return CharacterCasing.Lower;
                case Case.Upper:
                    return CharacterCasing.Upper;
                default:
                    return CharacterCasing.Normal;
            }
        }

        #endregion Case To Character Casing

        #region CharacterCasingToCase

        /// <summary>
        /// Inverse mapping; Normal and any other value become Unchanged, so Lower and Upper survive
        /// a round trip through both methods.
        /// </summary>
        internal static Case CharacterCasingToCase(CharacterCasing characterCasing)
        {
            switch (characterCasing)
            {
                case CharacterCasing.Upper:
                    return Case.Upper;
                case CharacterCasing.Lower:
                    return Case.Lower;
                default:
                    return Case.Unchanged;
            }
        }

        #endregion CharacterCasingToCase

        #region GetNearestDataRow
        /// <summary>
        /// Steps one scroll position at a time from the row, backward when prev is true, until it
        /// reaches a row whose IsDataRow is true or GetRowAtScrollPos returns null. A null row, a
        /// row without a layout, or a negative scroll position returns null. Example: a row at
        /// position 5 with prev true, where position 4 holds a non-data row and position 3 a data
        /// row, returns the row at 3.
        /// </summary>
        internal static UltraGridRow GetNearestDataRow(UltraGridRow row, bool prev)
        {
            if (null == row)
                return null;
                        
            UltraGridLayout layout = row.Layout;

            int position = row.ScrollPosition;

            if (position < 0 || layout == null )
                return null;

            UltraGridRow dataRow;

            // The starting row itself is never returned, because the position moves before the
            // first lookup.
            do
            {
                position += ( prev ? -1 : 1 );

                dataRow = layout.GetRowAtScrollPos( position );

            } while (dataRow != null && dataRow.IsDataRow == false);

            return dataRow;
        }
        #endregion GetNearestDataRow

        #region Swap
        /// <summary>
        /// Exchanges two entries in place. Both indices must lie inside the array, and i equal to j
        /// leaves it unchanged; the long overload below works the same way.
        /// </summary>
        internal static void Swap(object [] arr, int i, int j)
        {
            object tmp = arr[i];
            arr[i] = arr[j];
            arr[j] = tmp;
        }

        internal static void Swap(long [] arr, int i, int j)
        {
            long tmp = arr[i];
            arr[i] = arr[j];
            arr[j] = tmp;
        }
        #endregion Swap

        #region IsObjectOfType
        /// <summary>
        /// Returns true if the type of the specified object is the same type
        /// as the type specified for 'type' parameter or is assignable
        /// to that type. Returns false otherwise.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static bool IsObjectOfType( object obj, Type type )
        {
            // A null object counts as no type at all here, so the result is false rather than an
            // exception.
            return null == obj ? false : GridUtils.IsObjectOfType( obj.GetType( ), type );
        }

        /// <summary>
        /// Returns true if the specified type is the same type
        /// as the type specified for 'typeToCheck' parameter or is assignable
        /// to that type. Returns false otherwise.
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="typeToCheck"></param>
        /// <returns></returns>
        internal static bool IsObjectOfType( Type objectType, Type typeToCheck )
        {
            // IsAssignableFrom accepts the type itself, its base classes and its interfaces; the
            // equality test only answers an exact match first. Example: string against
            // typeof(IComparable) gives true, and typeof(object) against typeof(string) gives
            // false.
            return objectType == typeToCheck || typeToCheck.IsAssignableFrom( objectType );
        }
        #endregion // IsObjectOfType

        #region ExtractExistingElement

        // Extracts an existing element in an element list given the type.
        //
        internal static object ExtractExistingElement( System.Collections.ArrayList list, Type type, bool removeExtractedElement )
        {
            // Goes through DummyUIElement because the base method is protected.
            return DummyUIElement.ExtractExistingElementHelper( list, type, removeExtractedElement );
        }

        #endregion // ExtractExistingElement

        #region ResolveBackColorsToTransparent

        /// <summary>
        /// Sets the four background colors to Transparent for those of them that are requested in
        /// flags, and clears those bits from flags. The Empty values given for fore and border
        /// colors are never written, because the mask passed to ResolveColors holds only background
        /// bits.
        /// </summary>
        internal static void ResolveBackColorsToTransparent(ref AppearanceData appData
            , ref AppearancePropFlags flags)
        {
            Color c = System.Drawing.Color.Empty;
            Color t = System.Drawing.Color.Transparent;

            ResolveColors(ref appData, ref flags,
                AppearancePropFlags.BackColor |
                AppearancePropFlags.BackColorDisabled |
                AppearancePropFlags.BackColor2 |
                AppearancePropFlags.BackColorDisabled2,
                t, t, t, t, 
                c, c, c, c);
        }

        /// <summary>
        /// Writes each of eight color properties whose bit is set in both requestedPropFlags and
        /// onlyResolveTheseProps, then removes exactly those written bits from requestedPropFlags.
        /// Requested bits outside the mask, and mask bits that are not one of these eight colors,
        /// stay set so that later resolution can still fill them.
        /// </summary>
        internal static void ResolveColors(ref AppearanceData appData
            , ref AppearancePropFlags requestedPropFlags
            , AppearancePropFlags onlyResolveTheseProps
            , System.Drawing.Color backColor
            , System.Drawing.Color backColor2
            , System.Drawing.Color backColorDisabled
            , System.Drawing.Color backColorDisabled2
            , System.Drawing.Color foreColor
			, System.Drawing.Color foreColorDisabled
			, System.Drawing.Color borderColor
			, System.Drawing.Color borderColor3DBase
            )
        {
            // Starts as the requested properties inside the mask; each block below turns its bit
            // off once that property is assigned.
            AppearancePropFlags resolveFlags =
                requestedPropFlags & onlyResolveTheseProps;

            if (0 != ((long)AppearancePropFlags.BackColor & (long)resolveFlags))
            {
                resolveFlags ^= AppearancePropFlags.BackColor;
                appData.BackColor = backColor;
            }

            if (0 != ((long)AppearancePropFlags.BackColor2 & (long)resolveFlags))
            {
                resolveFlags ^= AppearancePropFlags.BackColor2;
                appData.BackColor2 = backColor2;
            }

            if (0 != ((long)AppearancePropFlags.ForeColor & (long)resolveFlags))
            {
                resolveFlags ^= AppearancePropFlags.ForeColor;
                appData.ForeColor = foreColor;
            }

            if (0 != ((long)AppearancePropFlags.BorderColor & (long)resolveFlags))
            {
                resolveFlags ^= AppearancePropFlags.BorderColor;
                appData.BorderColor = borderColor;
            }

            if (0 != ((long)AppearancePropFlags.BorderColor3DBase & (long)resolveFlags))
            {
                resolveFlags ^= AppearancePropFlags.BorderColor3DBase;
                appData.BorderColor3DBase = borderColor3DBase;
            }

            if (0 != ((long)AppearancePropFlags.BackColorDisabled & (long)resolveFlags))
            {
                resolveFlags ^= AppearancePropFlags.BackColorDisabled;
                appData.BackColorDisabled = backColorDisabled;
            }

            if (0 != ((long)AppearancePropFlags.BackColorDisabled2 & (long)resolveFlags))
            {
                resolveFlags ^= AppearancePropFlags.BackColorDisabled2;
                appData.BackColorDisabled2 = backColorDisabled2;
            }

            if (0 != ((long)AppearancePropFlags.ForeColorDisabled & (long)resolveFlags))
            {
                resolveFlags ^= AppearancePropFlags.ForeColorDisabled;
                appData.ForeColorDisabled = foreColorDisabled;
            }

            // (requested & mask) ^ resolveFlags is the set of bits that were assigned, and those
            // bits are cleared from requested. Example: requested BackColor, ForeColor and Image
            // with mask BackColor and BackColor2 assigns only BackColor, leaving ForeColor and
            // Image requested.
            requestedPropFlags = requestedPropFlags & ~((requestedPropFlags & onlyResolveTheseProps) ^ resolveFlags);
        }        

        #endregion // ResolveBackColorsToTransparent

        #region CreateToolTipItem
        /// <summary>
        /// Returns null when the text is null or empty, even if an existing item is given, so
        /// callers that assign the result drop any earlier tooltip. Otherwise it reuses the
        /// existing item when it is a UIElementToolTipItem, replacing its text, and allocates a new
        /// one only when it is not.
        /// </summary>
        internal static UIElementToolTipItem CreateToolTipItem(string toolTipText, IToolTipItem existingToolTipItem)
        {
            UIElementToolTipItem toolTipItem = null;

            if (toolTipText != null && toolTipText.Length > 0)
            {
                // Reuse an existing UIElementToolTipItem by resetting its text.
                // 
                toolTipItem = existingToolTipItem as UIElementToolTipItem;
				if ( null == toolTipItem )
                	toolTipItem = new UIElementToolTipItem(toolTipText);
				else
					toolTipItem.Initialize( toolTipText );
            }

            return toolTipItem;
        }

        #endregion CreateToolTipItem

        #region SetupElementToolTip
        /// <summary>
        /// Attaches a tooltip to the element and returns whether one was attached. Nonempty text
        /// always wins. With no text and useTextElemText true, the shared truncated-text item is
        /// used when the element has a direct TextUIElementBase child. In every other case
        /// ToolTipItem is set to null, which clears any earlier tooltip.
        /// </summary>
        internal static bool SetupElementToolTip(UIElement element, string toolTipText, bool useTextElemText)
        {
            UIElementToolTipItemBase toolTipItem = null;

            // The tooltip either shows the passed in text or the text of the text element.
            if (toolTipText == null || toolTipText.Length == 0)
            {
                if (useTextElemText)
                {
                    TextUIElementBase textElem = (TextUIElementBase) GridUtils.GetChild(element, typeof(TextUIElementBase));
                    if (textElem != null)
                    {
                        // Both tracking switches are turned on for the child before the shared
                        // item is attached; that item later decides from the child's
                        // IsTextFullyVisible whether to show anything.
                        textElem.TrackCharactersRendered = true;
                        textElem.TrackTextArea = true;
                        toolTipItem = TextUIElementToolTipItem.Value;
                    }
                }
            }
            else
            {
                // Passes the element's current item, so an existing UIElementToolTipItem is reused
                // instead of replaced.
                toolTipItem = GridUtils.CreateToolTipItem(toolTipText, element.ToolTipItem);
            }

            element.ToolTipItem = toolTipItem;

            return null != toolTipItem;
        }
        
        #endregion SetupElementToolTip

        #region ResolveAlignments

        /// <summary>
        /// Fills each of the four alignment properties whose bit is set in flags and toggles that
        /// bit off, so flags ends up holding only the properties still unresolved. Unlike
        /// ResolveColors, there is no separate mask: every alignment bit present is resolved.
        /// </summary>
        internal static void ResolveAlignments(ref AppearanceData appData
                , ref AppearancePropFlags flags
                , HAlign textHAlign
                , VAlign textVAlign
                , HAlign imageHAlign
                , VAlign imageVAlign
            )
        {
            if (0 != ((int)AppearancePropFlags.TextHAlign & (int)flags))
            {
                flags ^= AppearancePropFlags.TextHAlign;
                appData.TextHAlign = textHAlign;
            }
            if (0 != ((int)AppearancePropFlags.TextVAlign & (int)flags))
            {
                flags ^= AppearancePropFlags.TextVAlign;
                appData.TextVAlign = textVAlign;
            }
            if (0 != ((int)AppearancePropFlags.ImageHAlign & (int)flags))
            {
                flags ^= AppearancePropFlags.ImageHAlign;
                appData.ImageHAlign = imageHAlign;
            }
            if (0 != ((int)AppearancePropFlags.ImageVAlign & (int)flags))
            {
                flags ^= AppearancePropFlags.ImageVAlign;
                appData.ImageVAlign = imageVAlign;
            }
        } 

        #endregion ResolveAlignments

        #region ToSingleLine

        /// <summary>
        /// Replaces only the Environment.NewLine sequence with one space, so a lone line feed or
        /// carriage return that differs from that sequence stays. Example on Windows: two lines
        /// joined by CR LF become one line with a space between them. The text must not be null.
        /// </summary>
        internal static string ToSingleLine(string text)
		{
			string separator = Environment.NewLine;
			return text.Replace(separator, " ");
        }
        #endregion ToSingleLine

        #region IsEmpty
        /// <summary>
        /// Same test as string.IsNullOrEmpty.
        /// </summary>
        internal static bool IsEmpty(string str)
        {
            return (str == null || str.Length == 0);
        }
        #endregion IsEmpty

        #region ApplyDelimiters

        /// <summary>
        /// Wraps the text in the delimiter on both sides when the delimiter is nonempty. Null text
        /// becomes an empty string first, so the result is never null. Example: null text with
        /// delimiter # gives ##, and abc with no delimiter stays abc.
        /// </summary>
        internal static string ApplyDelimiters(string text, string delim)
        {
            if (text == null)
                text = string.Empty;

            if (delim != null && delim.Length > 0)
            {
                text = delim + text + delim;
            }

            return text;
        }

        #endregion ApplyDelimiters

        #region AddPadding

        /// <summary>
        /// Returns a new bitmap enlarged by the insets, with the source copied unscaled at (Left,
        /// Top) and every border pixel set to paddingColor. The constructor scales the source into
        /// the new size, but the loop overwrites every pixel, so the loop alone decides the result.
        /// Example: a 10 by 10 image with Left 2, Right 3, Top 1 and Bottom 0 gives a 15 by 11
        /// bitmap whose pixel (2, 1) is source pixel (0, 0). The caller owns and must dispose the
        /// returned bitmap.
        /// </summary>
        internal static Bitmap AddPadding(Bitmap image, Infragistics.Win.Layout.Insets padding, Color paddingColor)
        {
            Bitmap imageNew = new Bitmap(image, image.Width + padding.Left + padding.Right, image.Height + padding.Top + padding.Bottom);
            int width = imageNew.Width;
            int height = imageNew.Height;
            for (int j = 0; j < height; j++)
            {                
                for (int i = 0; i < width; i++)
                {
                    // A pixel is padding when it lies left of or above the copied area, or at or
                    // past its right or bottom edge; all others map back by subtracting the left
                    // and top insets. Each pixel goes through GetPixel and SetPixel, so the cost
                    // grows with the image area.
                    if (i < padding.Left || j < padding.Top || i >= padding.Left + image.Width || j >= padding.Top + image.Height)
                        imageNew.SetPixel(i, j, paddingColor);
                    else
                        imageNew.SetPixel(i, j, image.GetPixel(i - padding.Left, j - padding.Top));
                }
            }            

            return imageNew;
        }

        #endregion // AddPadding

        #region GetChild

        /// <summary>
        /// Searches only the direct children, in collection order, and returns the first one that
        /// is of the type or derives from it; grandchildren are not searched. The parent must not
        /// be null.
        /// </summary>
        internal static UIElement GetChild( UIElement parent, Type type )
        {
            // An element without children returns null without ChildElements being read.
            if ( parent.HasChildElements )
            {
                UIElementsCollection children = parent.ChildElements;
				int i = 0;
				int count = children.Count;
                for ( ; i < count; i++ )
                {
                    UIElement element = children[ i ];
                    
                    if ( GridUtils.IsObjectOfType( element, type ) )
                        return element;
                }
            }

            return null;
        }

        #endregion // GetChild

        #region MaxActivation

        /// <summary>
        /// Returns whichever activation ranks higher in activationLogicalOrder, and a2 wins ties.
        /// Example: AllowEdit (rank 2) against NoEdit (rank 3) gives 2 minus 3, which is not above
        /// zero, so NoEdit is returned; Disabled against ActivateOnly returns ActivateOnly.
        /// </summary>
        internal static Activation MaxActivation( Activation a1, Activation a2 )
        {
            return 0 < GridUtils.activationLogicalOrder[ (int)a1 ] - GridUtils.activationLogicalOrder[ (int)a2 ] ? a1 : a2;
        }

        #endregion // MaxActivation

        #region GetBandAssociatedWithChapteredColumn

        /// <summary>
        /// Scans the layout's SortedBands in order and returns the first band whose ParentColumn is
        /// the given column. Returns null when the column has no band, that band has no layout, or
        /// no band names this column as its parent. The column itself must not be null.
        /// </summary>
        internal static UltraGridBand GetBandAssociatedWithChapteredColumn( UltraGridColumn chapteredColumn )
        {
            UltraGridLayout layout = null == chapteredColumn.Band ? null : chapteredColumn.Band.Layout;
            BandsCollection bands = null == layout ? null : layout.SortedBands;
            if ( null != bands )
            {
                int i = 0;
                int count = bands.Count;
                for ( ; i < count; i++ )
                {
                    UltraGridBand band = bands[ i ];
                    if ( band.ParentColumn == chapteredColumn )
                        return band;
                }
            }

            return null;
        }

        #endregion // GetBandAssociatedWithChapteredColumn

        #region RemoveAll

        // Removes all instances of an item from the list.
        // 
        internal static void RemoveAll<T>(List<T> list, T itemToRemove)
            where T : class
        {
            // Compacts the list in one pass: each kept item moves left by the number of matches
            // seen so far, and the surplus tail is then removed with one RemoveRange. Matching
            // uses reference equality because T is a class type. Example: a, x, b, x, c with x
            // removed becomes a, b, c, x, c after the loop, and RemoveRange(3, 2) leaves a, b, c.
            int numberToRemove = 0;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                // Items before the first match never move, because numberToRemove is still zero
                // for them.
                if (itemToRemove == list[i])
                    numberToRemove++;
                else if (numberToRemove != 0)
                    list[i - numberToRemove] = list[i];
            }

            list.RemoveRange(count - numberToRemove, numberToRemove);
        }

        #endregion // RemoveAll

        #region GetDragIndicatorOffset

        /// <summary>
        /// Takes the union of all the elements' rectangles and returns an offset for a drag
        /// indicator; the array needs at least one element. When the mouse, mapped into the first
        /// element's control, lies inside the union, the offset runs from the mouse to the union's
        /// top-left. Otherwise it is minus half the width and minus the full height. Example: a
        /// union at (100, 50) sized 40 by 20 with the mouse at (110, 60) gives (-10, -10); with the
        /// mouse outside it gives (-20, -20).
        /// </summary>
        internal static Point GetDragIndicatorOffset(UIElement[] dragElements)
        {
            Rectangle rect = dragElements[0].Rect;
            for (int i = 1; i < dragElements.Length; i++)
                rect = Rectangle.Union(rect, dragElements[i].Rect);

            Point localIndicatorOffset = new Point( -rect.Width / 2, -rect.Height );

            UIElement elem = dragElements[ 0 ];
            // Without a control the mouse position cannot be mapped, so the default offset is
            // kept.
            if ( null != elem.Control )
            {
                Point cp = elem.Control.PointToClient( Control.MousePosition );
                if ( rect.Contains( cp ) )
                    localIndicatorOffset = new Point( rect.X - cp.X, rect.Y - cp.Y );
            }

            return localIndicatorOffset;
        }

        #endregion // GetDragIndicatorOffset

        #region GetColumnFromLayoutItem

        /// <summary>
        /// Resolves a layout item to its column: the item itself if it is a column, otherwise the
        /// Column of a column header, cell layout item or summary layout item. Any other item gives
        /// null.
        /// </summary>
        internal static UltraGridColumn GetColumnFromLayoutItem( Infragistics.Win.Layout.ILayoutItem item )
        {
            UltraGridColumn column = item as UltraGridColumn;
            if ( null == column )
            {
                if ( item is ColumnHeader )
                {
                    column = ((ColumnHeader)item).Column;
                }
                else if ( item is RowAutoSizeLayoutManagerHolder.CellLayoutItem ) 
                {
                    column = ((RowAutoSizeLayoutManagerHolder.CellLayoutItem)item).Column;
                }
                else if ( item is  SummaryLayoutItem )
                {
                    column = ((SummaryLayoutItem) item ).Column;
                }
            }

            return column;
        } 

        #endregion // GetColumnFromLayoutItem

        #region SetCursorToCurrent

        /// <summary>
        /// Sets Cursor.Current from the enum. Hide uses the grid's HideColumnCursor, or the No
        /// cursor when no grid is given, and unlisted values use the default cursor. If
        /// HideColumnCursor returns null, the current cursor is left as it was.
        /// </summary>
        internal static void SetCursorToCurrent(UltraGridBase grid, CurrentCursor currentCursor)
        {
            Cursor cursor = null;
            switch (currentCursor)
            {
                case CurrentCursor.Arrow:
                    cursor = Cursors.Arrow;
                    break;
                case CurrentCursor.No:
                    cursor = Cursors.No;
                    break;
                case CurrentCursor.Hide:
                    cursor = null == grid ? Cursors.No : grid.HideColumnCursor;
                    break;
                default:
                    cursor = Cursors.Default;
                    break;
            }

            if (null != cursor)
                Cursor.Current = cursor;
        }

        #endregion // SetCursorToCurrent

        #region InitializeArray

        /// <summary>
        /// Fills the whole array with val.
        /// </summary>
        internal static void InitializeArray(int[] arr, int val)
        {
            GridUtils.InitializeArray(arr, val, 0, arr.Length);
        }

        /// <summary>
        /// Writes val into length entries starting at startIndex. The range must lie inside the
        /// array, and a length of zero or less writes nothing.
        /// </summary>
        internal static void InitializeArray(int[] arr, int val, int startIndex, int length)
        {
            for (int i = 0; i < length; i++)
                arr[startIndex + i] = val;
        }

        #endregion // InitializeArray

        #region Deflate

        internal static void Deflate(ref Size size, int delta)
        {
            GridUtils.Deflate(ref size, delta, delta);
        }

        /// <summary>
        /// Size is a struct, so it is passed by ref for the change to reach the caller. No lower
        /// bound is applied: deflating a 5 by 5 size by 8 gives -3 by -3.
        /// </summary>
        internal static void Deflate(ref Size size, int deltaWidth, int deltaHeight)
        {
            size.Width = size.Width - deltaWidth;
            size.Height = size.Height - deltaHeight;
        }

        #endregion // Deflate

        #region IsHotTracking

        /// <summary>
        /// Hot tracking is allowed only when the caller's flag is set, the element exists and is
        /// enabled, its layout exists with no cell in or entering edit mode, and its control
        /// element exists with no element holding mouse capture. Any failed condition returns
        /// false.
        /// </summary>
        internal static bool IsHotTracking(UIElement elem, bool isHotTracking)
        {
            if (!isHotTracking || null == elem || !elem.Enabled)
                return false;

            UltraGridLayout layout = (UltraGridLayout)elem.GetContext(typeof(UltraGridLayout));
            if (null == layout || null != layout.CellInEditMode || null != layout.CellGoingIntoEditMode)
                return false;

            ControlUIElementBase ctrlElem = elem.ControlElement;

            // If the mouse has been captured by some element, we don't want to hot track anything.
            if (null == ctrlElem || null != ctrlElem.ElementWithMouseCapture)
                return false;

            return true;
        }

        #endregion // IsHotTracking

        #region IsRowHotTracking

        /// <summary>
        /// Finds the row element that contains the given element and applies IsHotTracking to it,
        /// passing the row's own flag for the mouse being over its selector or cell area. Returns
        /// false for a null argument or when there is no such row element.
        /// </summary>
        internal static bool IsRowHotTracking(UIElement rowDescendantElem)
        {
            RowUIElementBase rowElem = null == rowDescendantElem ? null : (RowUIElementBase)rowDescendantElem.GetAncestor(typeof(RowUIElementBase));

            if (null != rowElem)
                return IsHotTracking(rowElem, rowElem.isMouseOverSelectorOrCellArea);

            return false;
        }

        #endregion // IsRowHotTracking

        #region GetElemCount

        /// <summary>
        /// Counts entries that are the same reference as elem, so equal but distinct objects are
        /// not counted, and a null elem counts the null entries. The array must not be null.
        /// </summary>
        internal static int GetElemCount( object[] arr, object elem )
        {
            int count = 0;
			for ( int i = 0; i < arr.Length; i++ )
			{
				if ( elem == arr[ i ] )
					count++;
			}

			return count;
        }

        #endregion // GetElemCount

        #region GetFirstItem

        /// <summary>
        /// Returns the first item in the passed in list.
        /// </summary>
        /// <typeparam name="T">Type of elements to get;</typeparam>
        /// <param name="list">List to get the item from.</param>
        /// <returns>The first item in the list or default(T) if the list is empty or null.</returns>
        internal static T GetFirstItem<T>(List<T> list)
        {
            if (list == null || list.Count <= 0)
                return default(T);

            return list[0];
        }
        #endregion // GetFirstItem

        #region GetLastItem

        /// <summary>
        /// Gets the last item in a list.
        /// </summary>
        /// <typeparam name="T">Type of elements to get;</typeparam>
        /// <param name="list">List to get the item from.</param>
        /// <returns>The last item in the passed in list. Or default(T) if list is empty or null.</returns>
        internal static T GetLastItem<T>(List<T> list)
        { 
            if( null == list || list.Count <= 0 )
                return default(T);

            return list[ list.Count - 1 ];
        }

        #endregion // GetLastItem

        #region IsBackgroundOpaque

        /// <summary>
        /// Treats the background as not opaque when BackColorAlpha is Transparent, or when it is
        /// Default or UseAlphaLevel and AlphaLevel lies strictly between 0 and 255. An AlphaLevel
        /// of 0 or 255, or any other BackColorAlpha, counts as opaque, and the alpha channel of
        /// BackColor is not examined. Example: Default with AlphaLevel 128 gives false; with
        /// AlphaLevel 255 it gives true.
        /// </summary>
        internal static bool IsBackgroundOpaque( ref AppearanceData appData )
        {
            if ( Alpha.Transparent == appData.BackColorAlpha )
                return false;

            if ((Alpha.Default == appData.BackColorAlpha || Alpha.UseAlphaLevel == appData.BackColorAlpha) &&
                0 != appData.AlphaLevel && 255 > appData.AlphaLevel)
                return false;

            return true;
        }

        #endregion // IsBackgroundOpaque
        
        #region IsBackgroundFullyTransparent

        /// <summary>
        /// Reports full transparency only when no background image shows, meaning the image is null
        /// or its alpha is Transparent. In addition, either BackColorAlpha must be Transparent, or
        /// the back color must be Empty or Transparent with no gradient that adds a visible second
        /// color. A visible background image always gives false.
        /// </summary>
        internal static bool IsBackgroundFullyTransparent(ref AppearanceData appData)
        {
            if (null == appData.ImageBackground || Alpha.Transparent == appData.ImageBackgroundAlpha)
            {
                if (Alpha.Transparent == appData.BackColorAlpha)
                    return true;

                if (Color.Empty == appData.BackColor || Color.Transparent == appData.BackColor)
                {
                    // A gradient only counts when its style is neither None nor Default and
                    // BackColor2 is a real color; otherwise an empty or transparent first color
                    // leaves nothing to draw.
                    if (GradientStyle.None == appData.BackGradientStyle || GradientStyle.Default == appData.BackGradientStyle
                        || Color.Empty == appData.BackColor2 || Color.Transparent == appData.BackColor2)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion // IsBackgroundFullyTransparent

        #region ShouldDrawBackColor

        /// <summary>
        /// Inverse of IsBackgroundFullyTransparent.
        /// </summary>
        internal static bool ShouldDrawBackColor(ref AppearanceData appData)
        {
            return false == GridUtils.IsBackgroundFullyTransparent(ref appData);
        }

        // Resolves the role of the passed in layout and determines if its back
        // color should be drawn.
        internal static bool ShouldDrawBackColor(UltraGridLayout layout, StyleUtils.Role eRole)
        {
            // The role's appearance is resolved, in its normal state, only when the resolution
            // order uses the style before or after the layout's own settings. Returns false when
            // the style is not used, when the role is null, or when the resolved background would
            // be fully transparent.
            ResolutionOrderInfo resolutionInfo;
            UIRole role = StyleUtils.GetRole(layout, eRole, out resolutionInfo);

            if (resolutionInfo.UseStyleBefore || resolutionInfo.UseStyleAfter)
            {
                if (role != null)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags requestedProps = (AppearancePropFlags)0x1FFFFFFFFFL;
                    role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);

                    if (GridUtils.ShouldDrawBackColor(ref appData))
                        return true;
                }
            }

            return false;
        }

        #endregion // ShouldDrawBackColor

        #region GetRowScrollRegion

        /// <summary>
        /// Reads the row scroll region from the element's context; a null element gives null.
        /// </summary>
        internal static RowScrollRegion GetRowScrollRegion( UIElement elem )
        {
            return null == elem ? null : (RowScrollRegion)elem.GetContext( typeof( RowScrollRegion ) );
        }

        #endregion // GetRowScrollRegion

        #region GetColScrollRegion

        /// <summary>
        /// Reads the column scroll region from the element's context; a null element gives null.
        /// </summary>
        internal static ColScrollRegion GetColScrollRegion( UIElement elem )
        {
            return null == elem ? null : (ColScrollRegion)elem.GetContext( typeof( ColScrollRegion ) );
        }

        #endregion // GetColScrollRegion

        #region IsElemFromActiveRsrCsr

        /// <summary>
        /// True only when the element belongs to both a row scroll region and a column scroll
        /// region and both are active; a missing region on either axis gives false.
        /// </summary>
        internal static bool IsElemFromActiveRsrCsr( UIElement elem )
        {
            RowScrollRegion rsr = GridUtils.GetRowScrollRegion( elem );
            ColScrollRegion csr = GridUtils.GetColScrollRegion( elem );

            return null == rsr || null == csr ? false : rsr.IsActiveScrollRegion && csr.IsActiveScrollRegion;
        }

        #endregion // IsElemFromActiveRsrCsr

        #region GetPrevItem

        /// <summary>
        /// Returns the previous item in the list based on the specified item's position in it.
        /// </summary>        
        /// <typeparam name="T">The type of items in the list.</typeparam>
        /// <param name="list">The list containing the items.</param>
        /// <param name="item">The item for which we need to get the previous one.</param>
        /// <returns>The item immediately preceding this item in the list. If the item is the first item
        ///  in the list or the item is not in the list, then the default value for T is returned.</returns>
        internal static T GetPrevItem<T>(List<T> list, T item)
        {
            // Calls GetNextPrevItem with next false. If the item is first, or is absent so that
            // IndexOf gives -1 and the index becomes -2, the default value is returned.
            return GetNextPrevItem<T>(list, item, false);
        }

        /// <summary>
        /// Returns the next or the previous item in the list based on the specified item's position in it.
        /// </summary>        
        /// <typeparam name="T">The type of items in the list.</typeparam>
        /// <param name="list">The list containing the items.</param>
        /// <param name="item">The item for which we need to get the next/prev one.</param>
        /// <param name="next">Specify true to get the next item and false to get the previous item.</param>
        /// <returns>The item immediately before or afer this item in the list depending on the 'next'
        /// parameter. If there is no such item, the default value for T is returned.</returns>
        internal static T GetNextPrevItem<T>(List<T> list, T item, bool next)
        {
            // IndexOf uses the default equality for T and finds the first occurrence, so with
            // duplicates the neighbor of the first copy is returned. Example: for the list a, b, c
            // and item b, next true returns c and next false returns a.
            if (null != list)
            {
                int index = list.IndexOf(item);
                index += next ? +1 : -1;
                if (index >= 0 && index < list.Count)
                    return list[index];
            }

            return default(T);
        }

        #endregion // GetPrevItem

        /// <summary>
        /// Returns true when every cell has the same Band as the first one, and also for an empty
        /// sequence; the loop stops at the first cell whose band differs. The foreach casts each
        /// item to UltraGridCell.
        /// </summary>
        internal static bool IsFromSameRowsCollection(System.Collections.IEnumerable cells)
        {
            UltraGridBand expectedBand = null;

            foreach (UltraGridCell cell in cells)
            {
                if (expectedBand == null)
                    expectedBand = cell.Band;
                else if (expectedBand != cell.Band)
                    return false;
            }

            return true;
        }

        #region GetRoot

        /// <summary>
        /// Climbs Parent links to the topmost control. A control without a parent is returned
        /// itself, and null gives null.
        /// </summary>
        internal static Control GetRoot(Control control)
        {
            if ( control != null )
            {
                while (control.Parent != null)
                    control = control.Parent;
            }

            return control;
        }

        #endregion // GetRoot

        #region IsBackgroundScrollable

        /// <summary>
        /// Returns false when the background has a set back color with partial transparency, a
        /// nonempty background image, or a gradient with a second color; otherwise true. Example: a
        /// back color with alpha 128 gives false, while an empty back color with no image and
        /// gradient style None gives true.
        /// </summary>
        internal static bool IsBackgroundScrollable(AppearanceBase app)
        {
            Color bc = app.BackColor;
            // An Empty back color is skipped even though its alpha is 0, so only set colors with
            // alpha below 255 give false here.
            if ( !bc.IsEmpty && 255 > bc.A )
                return false;

            if ( GridUtils.HasBackgroundImage( app ) )
                return false;

            switch ( app.BackGradientStyle )
            {
                case GradientStyle.Default:
                case GradientStyle.None:
                    break;
                default:
                    if (app.BackColor2 != Color.Empty)
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// An image with zero width or height counts as no image.
        /// </summary>
        internal static bool HasBackgroundImage( AppearanceBase app )
        {
            Image img = app.ImageBackground;
            return null != img && img.Height > 0 && img.Width > 0;
        }

        #endregion // IsBackgroundScrollable

        #region DisplaysTextValues

        /// <summary>
        /// Any non-null value list gives true whatever its display style; the switch only returns
        /// earlier for two of the styles. Without a value list, the column's editor must support
        /// value lists and must not compare by value, a check that passes null as its second
        /// argument.
        /// </summary>
        internal static bool DisplaysTextValues( UltraGridColumn column )
        {
            Infragistics.Win.IValueList valueList = column.ValueList;

            Infragistics.Win.ValueList valueList1 = valueList as Infragistics.Win.ValueList;
            if ( null != valueList1 )
            {
                switch ( valueList1.DisplayStyle )
                {
                        case ValueListDisplayStyle.DisplayText:
						case ValueListDisplayStyle.DataValueAsText:
                            return true;
                }
            }

            if ( null != valueList )
                return true;

            Infragistics.Win.EmbeddableEditorBase editor = column.Editor;
            if ( null != editor				
				&& editor.SupportsValueList 
				&& !editor.ComparesByValue( column.EditorOwnerInfo, null )
				)
                return true;

            return false;
        }

        #endregion // DisplaysTextValues

        #region SetCursorPosition

        /// <summary>
        /// Moves the mouse cursor. If setting Cursor.Position raises SecurityException, it falls
        /// back to the native cursor wrapper; if that is refused too, the call does nothing and no
        /// exception escapes.
        /// </summary>
        internal static void SetCursorPosition( Point screenPosition )
        {
            try
            {
                Cursor.Position = screenPosition;
            }
            catch ( SecurityException )
            {
                try
                {
                    NativeWindowMethods.SetCursorPosApi( screenPosition );
                }
                catch ( SecurityException )
                {
                }
            }
        }

        #endregion // SetCursorPosition

        #region FocusControl

        /// <summary>
        /// Tries Control.Focus first. On SecurityException, it calls the native focus wrapper with
        /// the control's handle when CanFocus is true and swallows a second SecurityException.
        /// </summary>
        internal static bool FocusControl( Control control )
        {
            try
            {
                return control.Focus( );
            }
            catch ( SecurityException )
            {
                try
                {
                    if ( control.CanFocus )
                        NativeWindowMethods.SetFocusApi( control.Handle );
                }
                catch ( SecurityException )
                {
                }
            }

            // Reached only after the fallback path, so the result comes from Focused instead of
            // from the native call.
            return control.Focused;
        }

        #endregion // FocusControl

        #region FocusControlWithoutScrollingIntoView

        /// <summary>
        /// Focuses the control while its AutoScrollOffset is set to a point computed from the first
        /// auto-scroll ancestor; WinForms reads that offset when a scrollable container brings a
        /// control into view. The old offset is captured before anything changes so that it can be
        /// restored.
        /// </summary>
        internal static void FocusControlWithoutScrollingIntoView( Control control )
        {
            // The control's auto scroll offset is only changed for the duration of the focus call
            // and is reverted back to its old value afterwards.
            //
            Point oldAutoScrollOffset = control.AutoScrollOffset;
            
            try
            {
                Point controlPositionInCoordinatesOfFocusedControl = control.Location;

                // Walks up the parents, adding each non-scrolling parent's location so the point
                // stays relative to the next ancestor, and stops at the first ancestor with
                // AutoScroll on. If there is none, the summed locations are used.
                for ( Control p = Infragistics.Win.Utilities.GetParent( control ); null != p; p = Infragistics.Win.Utilities.GetParent( p ) )
                {
                    ScrollableControl scrollable = p as ScrollableControl;

                    if ( null != scrollable && scrollable.AutoScroll )
                    {
                        // Adds to the old offset the gap between the ancestor's current display
                        // rectangle location and the location that would bring the control into
                        // view. Example: old offset (0, 0), display rectangle at (0, -100) and
                        // required location (0, -160) give (0, 60).
                        Point maxDisplayRectangleLocationToBringTheControlIntoView =
                            Infragistics.Win.Utilities.GetDisplayRectLocationToScrollControlIntoView( scrollable, control );

                            controlPositionInCoordinatesOfFocusedControl = new Point(
                            oldAutoScrollOffset.X + scrollable.DisplayRectangle.X - maxDisplayRectangleLocationToBringTheControlIntoView.X,
                            oldAutoScrollOffset.Y + scrollable.DisplayRectangle.Y - maxDisplayRectangleLocationToBringTheControlIntoView.Y
                            );
                        break;
                    }
                    else
                    {
                        controlPositionInCoordinatesOfFocusedControl.Offset( p.Location );
                    }
                }

                // Set just before focusing, so a scroll caused by the focus call uses the computed
                // point.
                control.AutoScrollOffset = controlPositionInCoordinatesOfFocusedControl;

                Type controlType = control.GetType();
                // Controls whose type passes DisposableObject.HasSamePublicKey go through
                // FocusControl and its security fallback; other controls get a plain Focus call.
                if (Infragistics.Shared.DisposableObject.HasSamePublicKey(controlType))
                    GridUtils.FocusControl(control);
                else
                    control.Focus();
            }
            finally
            {
                // Restored whether focusing succeeded or threw.
                control.AutoScrollOffset = oldAutoScrollOffset;
            }
        }

        #endregion // FocusControlWithoutScrollingIntoView

        #region GetRootControlForSearching

        /// <summary>
        /// Prefers the form that contains the grid's editor container control, and falls back to
        /// the top of the grid's own parent chain when there is no form. A null grid gives null.
        /// </summary>
        internal static Control GetRootControlForSearching( UltraGridBase grid )
        {
            if ( null == grid )
                return null;

            Control ctl = null;           
            ctl = grid.EditorContainerControl.FindForm( );

            if ( null == ctl )
                ctl = GridUtils.GetRoot( grid );
            
            return ctl;
        }

        #endregion // GetRootControlForSearching

        #region GetDefaultDataType

        /// <summary>
        /// Maps a column style to the data type it defaults to; styles not listed return null.
        /// Several date and time styles all map to DateTime, and MaskedInput maps to string.
        /// </summary>
        public static System.Type GetDefaultDataType(ColumnStyle style)
        {
            switch (style)
            {
                case Infragistics.Win.UltraWinGrid.ColumnStyle.Boolean:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.BooleanWithTriState:
                    return typeof(bool);
                case Infragistics.Win.UltraWinGrid.ColumnStyle.Date:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DateTimeNonAdaptive:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DateWithSpin:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DateTimeWithSpin:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.TimeWithSpin:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DateTransition:
                    return typeof(DateTime);
                case Infragistics.Win.UltraWinGrid.ColumnStyle.Color:
                    return typeof(Color);
                case Infragistics.Win.UltraWinGrid.ColumnStyle.Currency:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.CurrencyPositive:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.CurrencyNonNegative:
                    return typeof(decimal);
                case Infragistics.Win.UltraWinGrid.ColumnStyle.Double:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DoublePositive:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DoubleNonNegative:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DoubleWithSpin:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DoubleWithSpinPositive:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DoubleWithSpinNonNegative:
                    return typeof(double);
                case Infragistics.Win.UltraWinGrid.ColumnStyle.MaskedInput:
                    return typeof(string);
                case Infragistics.Win.UltraWinGrid.ColumnStyle.Number:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.NumberPositive:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.NumberNonNegative:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.NumberWithSpin:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.NumberWithSpinPositive:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.NumberWithSpinNonNegative:
                    return typeof(Int32);
                case Infragistics.Win.UltraWinGrid.ColumnStyle.DateUnchanged:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.Time:
                    return typeof(DateTime);
                case Infragistics.Win.UltraWinGrid.ColumnStyle.TimeZone:
                    return typeof(TimeZone);
            }

            return null;
        }
        #endregion // GetDefaultDataType

        #region GetWeakReferenceTarget

        // The weak reference's target could be disposed in which case accessing the target
        // can throw an exception. This method returns null in such cases.
        //
        internal static object GetWeakReferenceTarget( WeakReference weakRef )
        {
            // A null reference, or one whose target has been collected, returns null; IsAlive is
            // tested before Target is read.
            try
            {
                return null == weakRef || false == weakRef.IsAlive ? null : weakRef.Target;
            }
            catch ( InvalidOperationException )
            {
                return null;
            }
        }

        #endregion // GetWeakReferenceTarget

        #region GetFlattenedLayoutManager

        /// <summary>
        /// Builds a new grid-bag manager whose items are the leaves of a nested group layout,
        /// placed at absolute cells. Top-level non-group items, and top-level groups that are empty
        /// and not header-content groups, are added with their original constraints. Every other
        /// group is replaced by its contents through the helper, offset by the group's origin. Both
        /// managers hold the same item objects.
        /// </summary>
        internal static Infragistics.Win.Layout.LayoutManagerBase GetFlattenedLayoutManager( Infragistics.Win.Layout.LayoutManagerBase groupedLayoutManager )
        { 
            Infragistics.Win.Layout.LayoutManagerBase groupLayoutManager = UltraGridBand.CreateGridBagLayoutManager();

            // Loop over the items in the group's layout manager
            foreach ( Infragistics.Win.Layout.ILayoutItem item in groupedLayoutManager.LayoutItems )
            {
                GroupLayoutItemBase groupItem = item as GroupLayoutItemBase;

                // If the item is a GroupLayoutItem
                if ( groupItem != null )
                {
                    Infragistics.Win.Layout.IGridBagConstraint constraint = groupedLayoutManager.LayoutItems.GetConstraint( groupItem ) as Infragistics.Win.Layout.IGridBagConstraint;

                    // A group without items that is not a header content group is added as is.
                    if ( groupItem is GroupLayoutItemHeaderContent == false && groupItem.LayoutManager.LayoutItems.Count == 0 )
                    {
                        object constraintObject = groupedLayoutManager.LayoutItems.GetConstraint(item);
                        groupLayoutManager.LayoutItems.Add(item, constraintObject);
                    }

                    // Otherwise, get the flattened layout manager for its inner layout manager
                    else
                    {
                        // The group's own origin becomes the offset for everything inside it, and
                        // the group item itself is not added.
                        int itemOriginX = constraint.OriginX;
                        int itemOriginY = constraint.OriginY;

                        // Call recursively to flatten the inner managers as well
                        GetFlattenedLayoutManagerHelper(groupLayoutManager, groupItem, itemOriginX, itemOriginY);
                    }
                }

                // Otherwise, just add the item
                else
                {
                    object constraintObject = groupedLayoutManager.LayoutItems.GetConstraint(item);
                    groupLayoutManager.LayoutItems.Add( item, constraintObject );
                }
            }
                
            return groupLayoutManager;
        }

        /// <summary>
        /// Recursively adds the leaves of a group's inner manager to the flattened manager. A
        /// nested group adds its origin to the running offset and recurses; a leaf is added with a
        /// wrapper that shifts its origin by that offset. Example: a top-level group at (2, 1)
        /// holding a group at (1, 0) holding a leaf at (0, 3) places the leaf at (3, 4). At nested
        /// levels an empty group adds nothing, unlike at the top level.
        /// </summary>
        internal static void GetFlattenedLayoutManagerHelper( Infragistics.Win.Layout.LayoutManagerBase flattenedLayoutManager,
            GroupLayoutItemBase groupLayoutItemBase, int offSetX, int offSetY )
        {
            Infragistics.Win.Layout.LayoutManagerBase innerLayoutManager = groupLayoutItemBase.LayoutManager;

            // Loop over the items in the inner layout manager and add them to the 
            // flattened layout manager
            foreach ( Infragistics.Win.Layout.ILayoutItem item in innerLayoutManager.LayoutItems )
            {
                GroupLayoutItemBase groupItem = item as GroupLayoutItemBase;

                // If it is a group item, recursively call this method to flatten it
                if ( groupItem != null )
                {
                    Infragistics.Win.Layout.IGridBagConstraint constraint = innerLayoutManager.LayoutItems.GetConstraint( item ) as Infragistics.Win.Layout.IGridBagConstraint;
                    
                    int itemOriginX = constraint.OriginX + offSetX;
                    int itemOriginY = constraint.OriginY + offSetY;

                    GetFlattenedLayoutManagerHelper( flattenedLayoutManager, groupItem, itemOriginX, itemOriginY );
                }

                // If it is not a group item, just add it to the flattened layout manager
                else
                {
                    Infragistics.Win.Layout.IGridBagConstraint constraint = innerLayoutManager.LayoutItems.GetConstraint( item ) as Infragistics.Win.Layout.IGridBagConstraint;
                    
                    GridUtils.FlattenedGridBagConstraint flattenedConstraint = new GridUtils.FlattenedGridBagConstraint(constraint, offSetX, offSetY);
                    
                    flattenedLayoutManager.LayoutItems.Add(
                        item,
                        flattenedConstraint );
                }
            }
        }

        #endregion // GetFlattenedLayoutManager

        #region FlattenedGridBagConstraint
        
        /// <summary>
        /// Read-only view of another grid-bag constraint that reports OriginX and OriginY shifted
        /// by fixed offsets and forwards spans, weights, insets, anchor and fill unchanged. The
        /// wrapped constraint is read on each access, so later changes to it show through.
        /// </summary>
        public class FlattenedGridBagConstraint : Infragistics.Win.Layout.IGridBagConstraint
        {
            private Infragistics.Win.Layout.IGridBagConstraint groupedGridBagConstraint;
            private int offSetX;
            private int offSetY;

            #region Constructor

            internal FlattenedGridBagConstraint(Infragistics.Win.Layout.IGridBagConstraint groupedGridBagConstraint, int offSetX, int offSetY)
            {
                this.groupedGridBagConstraint = groupedGridBagConstraint;
                this.offSetX = offSetX;
                this.offSetY = offSetY;
            }

            #endregion Constructor

            #region Property Implementations
            
            public Infragistics.Win.Layout.AnchorType Anchor
            {
                get { return this.groupedGridBagConstraint.Anchor; }
            }

            public Infragistics.Win.Layout.FillType Fill
            {
                get { return this.groupedGridBagConstraint.Fill; }
            }

            public Infragistics.Win.Layout.Insets Insets
            {
                get { return this.groupedGridBagConstraint.Insets; }
            }

            /// <summary>
            /// Example: a wrapped OriginX of 0 with an offset of 3 reports 3.
            /// </summary>
            public int OriginX
            {
                get { return this.groupedGridBagConstraint.OriginX + this.offSetX; }
            }

            public int OriginY
            {
                get { return this.groupedGridBagConstraint.OriginY + this.offSetY; }
            }

            public int SpanX
            {
                get { return this.groupedGridBagConstraint.SpanX; }
            }

            public int SpanY
            {
                get { return this.groupedGridBagConstraint.SpanY; }
            }

            public float WeightX
            {
                get { return this.groupedGridBagConstraint.WeightX; }
            }

            public float WeightY
            {
                get { return this.groupedGridBagConstraint.WeightY; }
            }

            #endregion Property Implementations
        }

        #endregion FlattenedGridBagConstraint

        #region GetHeaderFromLayoutItem

        /// <summary>
        /// Maps a layout item to a header, trying in order: a header itself, a column's Header, a
        /// group item's group header, and the column header of a cell or summary layout item.
        /// Anything else yields null.
        /// </summary>
        internal static HeaderBase GetHeaderFromLayoutItem( Infragistics.Win.Layout.ILayoutItem item )
        {
            // HeaderBase
            HeaderBase headerItem = item as HeaderBase;
            if ( headerItem != null )
                return headerItem;

            // UltraGridColumn
            UltraGridColumn column = item as UltraGridColumn;
            if ( column != null )
                return column.Header;

            // GroupLayoutItemBase
            GroupLayoutItemBase groupLayoutItem = item as GroupLayoutItemBase;
            if ( groupLayoutItem != null )
                return groupLayoutItem.Group.Header;

            // RowAutoSizeLayoutManagerHolder.CellLayoutItem
            RowAutoSizeLayoutManagerHolder.CellLayoutItem cellLayoutItem = item as RowAutoSizeLayoutManagerHolder.CellLayoutItem;
            if ( cellLayoutItem != null )
                return cellLayoutItem.Column.Header;

            // SummaryLayoutItem
            SummaryLayoutItem summaryLayoutItem = item as SummaryLayoutItem;
            if ( summaryLayoutItem != null )
                return summaryLayoutItem.Column.Header;

            return null;
        }

        #endregion // GetHeaderFromLayoutItem

        #region HtmlEncode

        /// <summary>
        /// HTML-encodes the specified text. Characters in the range 160 to 255 are written as numeric character references.
        /// </summary>
        /// <param name="text">String to encode.</param>
        /// <returns>The encoded text.</returns>
        internal static string HtmlEncode( string text )
        { 
            // Null and empty input are returned unchanged.
            if ( string.IsNullOrEmpty( text ) )
                return text;

            // The builder is created only at the first character that needs replacing, and the
            // unchanged prefix before it is copied then. Text with nothing to encode is returned
            // as the same string instance.
            StringBuilder sb = null;

            for (int i = 0; i < text.Length; i++ )
            {
                char c = text[i];
                string replacement = null;
                switch ( c )
                {
                    case '<':
                        replacement = "&lt;";
                        break;
                    case '>':
                        replacement = "&gt;";
                        break;
                    case '"':
                        replacement = "&quot;";
                        break;
                    case '&':
                        replacement = "&amp;";
                        break;
                    default:
						// Characters from 160 to 255 become decimal references, formatted with the
						// invariant culture; example: e with an acute accent, code 233, becomes
						// &#233;. Characters above 255 and the apostrophe pass through unchanged.
						if ( c >= '\u00a0' && c < '\u0100' ) 
                            replacement = "&#" + ((int)c).ToString(System.Globalization.CultureInfo.InvariantCulture) + ";";
                        break;
                }

                if ( replacement == null )
                {
                    if ( sb != null )
                        sb.Append( c );
                }
                else
                {
                    if ( sb == null )
                    {
                        sb = new StringBuilder();
                        // Example: for a<b the builder starts at index 1 with the prefix a, then
                        // receives &lt; and b, giving a&lt;b.
                        if ( i > 0 )
                            sb.Append( text.Substring( 0, i ) );
                    }
                    sb.Append( replacement );
                }
            }				

            return sb != null ? sb.ToString() : text;
        }

        #endregion  // HtmlEncode
    }
}
