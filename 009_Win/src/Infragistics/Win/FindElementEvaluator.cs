#region Using directives

using System;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// Evaluator that FindElementManager class uses to make decisions on its operations
    /// </summary>
    public class FindElementEvaluator
    {
        #region Fields

        private UIElement startingElement;

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// Constructs an instance of this class
        /// </summary>
        /// <param name="startingElement">element from where to start FindElementManager operations</param>
        public FindElementEvaluator( UIElement startingElement )
        {
            if ( null == startingElement )
                throw new ArgumentNullException( "startingElement" );

            this.startingElement = startingElement;
        }

        #endregion // Constructor

        #region Virtual Methods

        /// <summary>
        /// Called to determine if specified UI element is the one that FindElementManager is looking for
        /// </summary>
        /// <param name="element">element to investigate to see if it satisfies the condition</param>
        /// <returns>true to stop searching further</returns>
        /// <remarks>
        /// <para class="body">
        /// The implementation in this class always returns true.
        /// </para>
        /// <para class="body">
        /// <b>IMPORTANT</b>: The element can be any form of UIElement like a cell, row or band and since FindElementManager works in a generic
        /// fashion which knows nothing about specific UI elements, the element passed in can be null. Therefore, to make sure the element is the
        /// one that is of the appropriate type before proceeding with other implementations. For example, when finding a cell, FindElementManager
        /// may send in row UI elements and if you are not going to check to see what it is being passed in, you need may run into some unexpected
        /// situations.
        /// </para>
        /// </remarks>
        public virtual bool IsFindCandidate( UIElement element )
        {
            return true;
        }

        /// <summary>
        /// Called to determine if specified UI element should have its descendants searched
        /// </summary>
        /// <param name="element">element to investigate to see if it can have its descendant searched</param>
        /// <returns></returns>
        /// <remarks>
        /// <para class="body">
        /// The implementation in this class always returns true.
        /// </para>
        /// </remarks>
        public virtual bool SearchDescendants( UIElement element )
        {
            return true;
        }

        /// <summary>
        /// Called to determine if we should search above.
        /// </summary>
        /// <param name="element">element from where the search is initiated</param>
        /// <remarks>
        /// <para class="body">
        /// The implementation in this class always returns true.
        /// </para>
        /// </remarks>
        public virtual bool SearchParent( UIElement element )
        {
            return true;
        }

        #endregion // Virtual Methods

        #region Properties

        /// <summary>
        /// Element from where to start seraching
        /// </summary>
        public UIElement StartingElement { get { return this.startingElement; } }

        /// <summary>
        /// Indicates whether elements that are overlapped by other elements should be excluded.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The implementation in this class always returns true.
        /// </para>
        /// </remarks>
        public virtual bool ExcludeOverlappedElements { get { return true; } }

        /// <summary>
        /// Indicates whether ancestors should be searched once an element has been found.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The implementation in this class always returns false.
        /// </para>
        /// </remarks>
        public virtual bool SearchAncestorsWhenElementFound { get { return false; } }

        /// <summary>
        /// Indicates whether the search should wrap around when the end is reached.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The implementation in this class always returns false.
        /// </para>
        /// </remarks>
        public virtual bool WrapAround { get { return false; } }

        #endregion // Properties
    }
}
