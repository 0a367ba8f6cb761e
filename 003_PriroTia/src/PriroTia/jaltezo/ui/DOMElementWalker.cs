/*
 * Walks an MSHTML document's body element depth-first, calling each OnElementWalkStep handler with
 * the element, the caller's user object, the depth and a break flag. Setting the flag in a handler
 * stops the whole walk, because the recursion returns true all the way up. Static helpers read an
 * element's children and test which COM interfaces it implements.
 */
using System;
using mshtml;

namespace PriroTia.jaltezo.ui
{
    class DOMElementWalker
    {
        IHTMLDocument3 dom;
        Object userData;
        ElementWalkEventHandler hndElementWalk;

        public DOMElementWalker(IHTMLDocument document)
        {
            // The document must also implement IHTMLDocument3, which Walk needs for
            // getElementsByTagName.
            this.dom = (IHTMLDocument3)document;
        }

        static IHTMLElementCollection GetChildrenCollection(IHTMLElement element)
        {
            return element.children as IHTMLElementCollection;
        }

        /// <summary>
        /// Matches only by interface name, ignoring case and namespace, on the object's runtime
        /// type.
        /// </summary>
        public static bool ElementTypeOf(IHTMLElement e, Type t)
        {
            Type tt = e.GetType().GetInterface(t.Name, true);
            return tt != null;
        }

        public static int GetChildElementCount(IHTMLElement element)
        {
            return GetChildrenCollection(element).length;
        }

        /// <summary>
        /// Returns null only for an empty collection; an out-of-range index is passed to item()
        /// unchanged.
        /// </summary>
        public static IHTMLElement GetChildElementByIndex(IHTMLElement element, int index)
        {
            IHTMLElementCollection col = GetChildrenCollection(element);
            if (col.length == 0)
                return null;
            return col.item(index, System.Type.Missing) as IHTMLElement;
        }

        /// <summary>
        /// currDepth is passed by reference, incremented on entry and decremented on every exit, so
        /// it returns to its earlier value; body is depth 1 and its children are depth 2.
        /// </summary>
        private bool _WalkInternal(IHTMLElement element, ref int currDepth)
        {
            Boolean breakSignal = false;
            currDepth++;  // Increase current iteration depth

            // All subscribed handlers receive the same ref flag, so a later handler can see or
            // overwrite what an earlier one set.
            if (hndElementWalk != null)
                hndElementWalk(element, userData, currDepth, ref breakSignal);

            if (breakSignal)
                return true;

            IHTMLElementCollection childList = element.children;
            if (childList.length > 0)
            {
                for (int childIndex = 0; childIndex < childList.length; childIndex++)
       	        {
                    if (breakSignal)
                        break;
                    // A true result from a child means a handler asked to stop, so the remaining
                    // siblings are skipped.
                    if (_WalkInternal(childList.item(childIndex, System.Type.Missing) as IHTMLElement, ref currDepth))
                    {
                        currDepth--;
                        return true;
                    }
                }
            }
            currDepth--;
            return false;
        }

        public void Walk(Object userData)
        {
            // Starts at 0 so that body is reported at depth 1.
            int pp = 0;
            this.userData = userData;
            IHTMLElementCollection cc;
            cc = dom.getElementsByTagName("body");
            // A document without a body element is not walked, and no handler runs.
            if (cc != null && cc.length > 0)
                _WalkInternal(cc.item(0, System.Type.Missing) as IHTMLElement, ref pp);
        }

        public void Walk()
        {
            Walk(null);
        }

        public event ElementWalkEventHandler OnElementWalkStep
        {
            add { hndElementWalk += value; }
            remove {
                hndElementWalk -= value;
            }
        }
        
    }

}
