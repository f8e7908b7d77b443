/*
 * Recycles a container element's current children while new ones are built. The constructor moves
 * the children into a reuse pool and empties the container. The Create methods take a matching old
 * element or make a new one, and initialize it either way. DisposeUnusedElems is called last to
 * dispose whatever was not taken back.
 */
#region Using directives
using System;
using System.Collections.Generic;

using Infragistics.Shared;
#endregion //Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class ContainerElemInfo
    {
        #region Member Variables

        private UIElement containerElem;
        private UIElement[] reuseElemsList;
        /// <summary>
        /// Index of the last unclaimed slot in the pool; slots 0 through this index hold the pool,
        /// and -1 means it is empty.
        /// </summary>
        private int lastValidElem;

        #endregion //Member Variables

        #region Constructor

        internal ContainerElemInfo(UIElement containerElem)
        {
            if (null == containerElem)
                throw new ArgumentNullException();

            this.containerElem = containerElem;

            if (containerElem.HasChildElements)
            {
                // these are the current children being reused...
                this.reuseElemsList = new UIElement[containerElem.ChildElements.Count];
                containerElem.ChildElements.CopyTo(this.reuseElemsList, 0);
                containerElem.ChildElements.Clear();
                // Reversing puts the first original child at the end, so the downward scan in
                // ExtractOldElem finds earlier children first; children A, B, C become C, B, A.
                Array.Reverse(this.reuseElemsList);
            }
            else
                this.reuseElemsList = null;

            this.lastValidElem = this.reuseElemsList == null ? -1 : this.reuseElemsList.Length - 1;
        }
        #endregion //Constructor

        #region Base Class Overrides
        #endregion //Base Class Overrides

        #region Internal

        internal UIElement ContainerElem
        {
            get { return this.containerElem; }
        }

        internal UIElement ExtractOldElem(Type type, object elemContext)
        {
            UIElement[] list = this.reuseElemsList;

            if (null != list)
            {
                for (int i = this.lastValidElem; i >= 0; i--)
                {
                    UIElement elem = list[i];

                    if (null != elem && elem.GetType() == type)
                    {
                        // A null context accepts any element of the type.
                        if (null == elemContext || elem.GetContext() == elemContext)
                        {
                            // Moves the last unclaimed element into the matched slot and shrinks
                            // the pool, which keeps the pool contiguous; from C, B, A at index 2,
                            // taking B leaves C, A at index 1.
                            if (this.lastValidElem != i)
                                list[i] = list[this.lastValidElem];

                            this.lastValidElem--;
                            return elem;
                        }
                    }
                }
            }

            return null;
        }

        internal SectionUIElement CreateSectionElement(NodeBase node)
        {
            SectionUIElement elem = (SectionUIElement)this.ExtractOldElem(typeof(SectionUIElement), node);

            if (null == elem)
            {
                elem = new SectionUIElement(this.ContainerElem);
            }

            elem.Initialize(node);
            return elem;
        }

        internal BlockUIElement CreateBlockElement(NodeBase node)
        {
            BlockUIElement elem = (BlockUIElement)this.ExtractOldElem(typeof(BlockUIElement), node);

            if (null == elem)
            {
                elem = new BlockUIElement(this.ContainerElem);
            }

            elem.Initialize(node);
            return elem;
        }

        /// <summary>
        /// Always makes a new text element and never draws from the pool, so old text elements stay
        /// there until DisposeUnusedElems.
        /// </summary>
        internal TextSectionUIElement CreateTextElement(NodeText node, string text, IMETextStyle imeTextStyle)
        {
            // we always - way this is more complex than it would seem...
            TextSectionUIElement elem = new TextSectionUIElement(this.ContainerElem);
            elem.Initialize(node, text, imeTextStyle);
            return elem;
        }

        internal void DisposeUnusedElems()
        {
            if (null != this.reuseElemsList)
            {
                // Slots above lastValidElem were handed out and are not disposed.
                for (int i = 0; i <= this.lastValidElem; i++)
                {
                    UIElement elem = this.reuseElemsList[i];

                    if (null != elem)
                        elem.Dispose();
                }
            }

            // With the array gone, ExtractOldElem returns null, so later Create calls make new
            // elements.
            this.reuseElemsList = null;
        }
        #endregion //Internal

        #region Private
        #endregion //Private
    }
}
