/*
 * Recycles a container UIElement's existing child elements while its contents are rebuilt. The
 * constructor moves the children into a pool and leaves the container with no children. The Create
 * methods then take a matching old element from that pool, or make a new one, and initialize it
 * for a node. DisposeUnusedElems finally disposes whatever was not taken, except caret elements,
 * and empties the pool.
 */
using System;


namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Stores information about the element between UpdateInfo() calls
    /// </summary>
    internal class ContainerElemInfo
	{
        private UIElement containerElem  = null;
        /// <summary>
        /// Pool of former children, stored reversed so that scanning down from lastValidElem visits
        /// them in their original child order; slots above lastValidElem are null.
        /// </summary>
        private UIElement[] reuseElemsList = null;
        /// <summary>
        /// Index of the last pool slot still holding a candidate, or -1 when the pool is empty.
        /// </summary>
        private int lastValidElem = 0;

        internal ContainerElemInfo(UIElement containerElem)
        {
            if (containerElem == null)
                throw new System.ArgumentNullException();
            this.containerElem = containerElem;

            if (containerElem.HasChildElements)
            {
                reuseElemsList = new UIElement[containerElem.ChildElements.Count];
                containerElem.ChildElements.CopyTo(reuseElemsList, 0);
                containerElem.ChildElements.Clear();
                System.Array.Reverse(reuseElemsList);
            }
            else
                reuseElemsList = null;

            // Example: three children [A,B,C] become [C,B,A] with lastValidElem 2, so A is
            // examined first.
            lastValidElem = reuseElemsList != null ? reuseElemsList.Length - 1 : -1;
        }

        internal UIElement ContainerElem
        {
            get { return containerElem; }
        }

        /// <summary>
        /// Returns an old element to reuse.
        /// </summary>
        internal UIElement ExtractOldElem(System.Type type, object elemContext)
        {
            UIElement[] list = reuseElemsList;
            if (list != null)
            {
                // Examines only the still-valid slots, from the top down.
                for (int index = lastValidElem; index >= 0 ; index--)
                {
                    UIElement elem = list[index];
                    if (elem != null && elem.GetType() == type)
                    {
                        // A null context matches any element of the requested type.
                        if (elemContext == null || elem.GetContext() == elemContext)
                        {
                            // Moves the top candidate into the freed slot so the valid range stays
                            // contiguous. Example: taking B from [C,B,A] leaves [C,A,null] with
                            // lastValidElem 1.
                            if (lastValidElem != index)
                                list[index] = list[lastValidElem];
                            list[lastValidElem] = null;
                            lastValidElem--;

                            return elem;
                        }
                    }
                }
            }

            return null;
        }
        
        internal SectionUIElement CreateSectionElement(NodeBase node)
        {
            SectionUIElement elem = (SectionUIElement)ExtractOldElem(typeof(SectionUIElement), node);
            if (elem == null)
                elem = new SectionUIElement(ContainerElem);

            elem.Initialize(node);
            return elem;
        }

        internal BlockUIElement CreateBlockElement(NodeBase node)
        {
            BlockUIElement elem = (BlockUIElement)ExtractOldElem(typeof(BlockUIElement), node);
            if (elem == null)
                elem = new BlockUIElement(ContainerElem);

            elem.Initialize(node);
            return elem;
        }

        internal TextSectionUIElement CreateTextElement(NodeText node, string text, IMETextStyle imeTextStyle)
        {
            // Text elements are never taken from the pool; a new one is always created.
            TextSectionUIElement elem = new TextSectionUIElement(ContainerElem);
            elem.Initialize(node, text, imeTextStyle);
            return elem;
        }

        internal void DisposeUnusedElems()
        {
            if (reuseElemsList != null)
            {
                for (int i = 0; i <= lastValidElem; i++)
                {
                    UIElement elem = reuseElemsList[i];
                    // Caret elements left in the pool are skipped and not disposed.
                    if (elem != null &&
                        elem is CaretUIElement == false)
                    {
                        elem.Dispose();
                    }
                }
            }

            // After this, ExtractOldElem returns null, so the Create methods always build new
            // elements.
            reuseElemsList = null;
        }
    }
}
