/*
 * Wraps an MSHTML document for a viewer: finding and selecting text, reading the selection,
 * setting the body's background and zoom, printing, scrolling and reading the body markup.
 * LabHighlight wraps matches of given words in coloured font elements. A DOMElementWalker reports
 * elements to walker_OnElementWalkStep, which rewrites the first reported element's markup into
 * the elementHtml and containerElement fields. LabHighlight then writes that markup back in one
 * step and hooks mouse-over handlers on the new elements. DOMEvent is the object handed to
 * MSHTML's attachEvent; it implements IReflect so the document can call it back, and each call
 * runs the stored .NET handler.
 */
using mshtml;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Globalization;
using System.Reflection;
using DevExpress.XtraBars;
using PriroTia.jaltezo.lg.sys;
using DevExpress.XtraSplashScreen;
using DevExpress.LookAndFeel;
using RegistrationClientLibrary.Core;
using DevExpress.XtraGrid.Views.Base;


namespace PriroTia.jaltezo.ui
{
    /// <summary>
    /// 
    /// internal class to handle Dom events of an html document
    /// </summary>
    internal class DOMEventArgs : EventArgs
    {
        /// <summary>
        /// Built once per attachment, so every firing passes the same instance holding the element
        /// and its DOMEvent.
        /// </summary>
        public DOMEventArgs(IHTMLElement e, DOMEvent domEventObj) 
        {
            ActiveElement = e;
            Event = domEventObj;
        }
        public DOMEvent Event { get; private set; }
        public IHTMLElement ActiveElement { get; private set; }
    }


    /// <summary>
    /// 
    /// internal Com object attached to html elements as an event handler
    /// </summary>
    internal class DOMEvent : System.Reflection.IReflect
    {
        // this will be called when the attached dom event fires
        public object InvokeMember(String name, BindingFlags invokeAttr,
           Binder binder, Object target,
           Object[] args, ParameterModifier[] modifiers,
           CultureInfo culture, String[] namedParameters)
        {
            // The member name and arguments sent by the document are ignored; every call runs the
            // handler with this DOMEvent as sender and the args made in Attach.
            handler(this, eventArg);
            return null;
        }

        String eventName;
        IHTMLElement elementObject;
        EventHandler handler;
        Type thisType;
        DOMEventArgs eventArg;


        /// <summary>
        /// Returns null when attachEvent reports failure. Keep the returned object for Detach,
        /// which passes this same object to detachEvent.
        /// </summary>
        public static DOMEvent Attach(IHTMLElement element, string eventName, EventHandler handler)
        {            
            DOMEvent ret = new DOMEvent();
            ret.eventName = eventName;
            ret.elementObject = element;
            ret.handler = handler;
            ret.thisType = typeof(DOMEvent);
            ret.eventArg = new DOMEventArgs(ret.elementObject, ret);
            if (((IHTMLElement2)element).attachEvent(ret.eventName, ret))
            {
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Passes null as the handler object instead of a DOMEvent.
        /// </summary>
        public static void DetachEvent(object element, string eventName)
        {
            ((IHTMLElement2)element).detachEvent(eventName, null);
        }

        public void Detach()
        {
            ((IHTMLElement2)elementObject).detachEvent(eventName, this);
        }

        // Implement IReflect
        public FieldInfo GetField(String name, BindingFlags bindingAttr)
        {
            // The IReflect members forward to the DOMEvent type's own reflection data.
            return thisType.GetField(name, bindingAttr);
        }

        public FieldInfo[] GetFields(BindingFlags bindingAttr)
        {
            return thisType.GetFields(bindingAttr);
        }

        public MemberInfo[] GetMember(String name, BindingFlags bindingAttr)
        {
            return thisType.GetMember(name, bindingAttr);
        }

        public MemberInfo[] GetMembers(
           BindingFlags bindingAttr)
        {
            return thisType.GetMembers(bindingAttr);
        }

        public MethodInfo GetMethod(String name, BindingFlags bindingAttr)
        {
            return thisType.GetMethod(name, bindingAttr);
        }

        public MethodInfo GetMethod(String name, BindingFlags bindingAttr,
           Binder binder, Type[] types, ParameterModifier[] modifiers)
        {
            return thisType.GetMethod(name, bindingAttr, binder,
               types, modifiers);
        }

        public MethodInfo[] GetMethods(BindingFlags bindingAttr)
        {
            return thisType.GetMethods(bindingAttr);
        }

        public PropertyInfo[] GetProperties(BindingFlags bindingAttr)
        {
            return thisType.GetProperties(bindingAttr);
        }

        public PropertyInfo GetProperty(String name,
           BindingFlags bindingAttr, Binder binder, Type returnType,
           Type[] types, ParameterModifier[] modifiers)
        {
            return thisType.GetProperty(name, bindingAttr, binder,
               returnType, types, modifiers);
        }

        public PropertyInfo GetProperty(String name,
           BindingFlags bindingAttr)
        {
            return thisType.GetProperty(name, bindingAttr);
        }

        public Type UnderlyingSystemType
        {
            get { return thisType.UnderlyingSystemType; }
        }
    }


    /// <summary>
    /// 
    /// internal class to manipulate an html document. 
    /// a simple proxy class for manupulating the document dom
    /// </summary>
    internal class DOMHelper
    {
        IHTMLDocument2 dom;
        string bgColor = "#ffffff";
        int zoomLevel;

        string elementHtml;
        IHTMLElement containerElement;

        public DOMHelper(object domObject) 
        {
            // The cast throws if the object is not an IHTMLDocument2.
            dom = (IHTMLDocument2)domObject;
        }

        /// <summary>
        /// Returns false, with val at its default, when the attribute is unset (null) or empty
        /// (DBNull). Otherwise it casts, which throws if T does not match the stored type.
        /// </summary>
        private bool GetCssAttribute<T>(IHTMLStyle style, string attrib, out T val)
        {
            object value = style.getAttribute(attrib, 0);
            val = default(T);

            // value was not set
            if (value == null)
                return false;

            // value was empty
            if (value.GetType() == typeof(DBNull))
                return false;

            val = (T)value;
            return true;
        }

        private void SetCssAttribute(IHTMLStyle style, string attrib, string val)
        {
            style.setAttribute(attrib, val, 1);
        }

        /// <summary>
        /// Returns null, not an empty array, when nothing matches or the lookup throws; callers
        /// check for null.
        /// </summary>
        public IHTMLElement[] GetElementsByName(string name)
        {
            IHTMLElement[] lst = null;
            try
            {
                IHTMLElementCollection o = (dom as IHTMLDocument3).getElementsByName(name);

                if (o.length > 0)
                {
                    lst = new IHTMLElement[o.length];
                    for (int i = 0; i < o.length; i++)
                        lst[i] = o.item(i, System.Type.Missing);

                }
            }
            catch { }

            return lst;
        }

        private IHTMLElement GetElementById(string id)
        {
            // Any failure in the lookup is swallowed and gives null.
            try { return (dom as IHTMLDocument3).getElementById(id); }
            catch { }
            return null;
        }

        private IHTMLElement GetElementByTag(string tag, int index = 0)
        {
            // getElementsByTagName's item takes (name, index); a number as the name selects by
            // position, as GetElementsByName does.
            try { return (dom as IHTMLDocument3).getElementsByTagName(tag).item(index, System.Type.Missing); }
            catch { }
            return null;

        }

        public bool FindText(string text, bool begin)
        {
            IHTMLSelectionObject o = dom.selection;
            // Starting over clears the selection, so the new range is not tied to an earlier hit.
            if (begin)
                o.empty();

            IHTMLTxtRange range = o.createRange();
            // Collapsing to the end of the current selection makes the search continue after the
            // previous hit.
            if (!begin)
                range.collapse(false);

            bool ret = range.findText(text, 1073741823, 0);
            if (ret == true)
            {
                //showing to active offset
                range.select();
                range.scrollIntoView(false);
            }
            return ret;
        }

        public string GetSelectedText()
        {
            IHTMLTxtRange rng;
            IHTMLSelectionObject o = dom.selection;
            // Only a text selection yields text; any other selection type gives an empty string.
            if (o.type == "Text")
            {
                rng = o.createRange();
                if (rng != null)
                    return rng.text;
            }

            return string.Empty;
        }

        public string BackgroundColor
        {
            get
            {
                // Returns the last value set through this property, "#ffffff" until then, not the
                // document's actual colour.
                return bgColor;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    return;


                // Null or empty values were ignored above; the colour goes on the first body
                // element's style.
                IHTMLElement o = GetElementByTag("body", 0);
                SetCssAttribute(o.style, "background-color", value);
                this.bgColor = value;
            }
        }

        public int Zoom
        {
            get
            {
                return zoomLevel;
            }

            set
            {
                IHTMLElement o = GetElementByTag("body", 0);
                // A value of 150 becomes "150%". The getter returns the last value set, 0 at
                // first.
                SetCssAttribute(o.style, "zoom", value.ToString() + "%");
                this.zoomLevel = value;
            }
        }

        public void FocusTo(string id)
        {
            IHTMLElement2 o = GetElementById(id) as IHTMLElement2;
            if (o != null)
                o.focus();
        }

        public void Print()
        {
            if (dom != null)
            {
                IHTMLWindow3 wnd = dom.parentWindow as IHTMLWindow3;
                wnd.print();
            }
        }

        public void ScrollToTop()
        {
            if (dom != null)            
                dom.parentWindow.scroll(0, 0);            
        }

        public string BodyContent
        {
            get
            {
                try
                {
                    // Any failure, including a document without a body, gives an empty string.
                    return GetElementByTag("body", 0).innerHTML;
                }
                catch { }
                return string.Empty;
            }
        }

        /// <summary>
        /// Hands out the ids for highlighted words. totalHledItems counts the ids handed out, one
        /// per keyword matched in the element, not one per occurrence.
        /// </summary>
        private class HighlightInfo
        {
            public int totalHledItems;
            public string[] texts;
            public string[] idValues;
            public bool useFormatString;
            public string color;
            public EventHandler onMouseOverHandler;

            /// <summary>
            /// Format mode replaces {ID} in the single pattern with the running count, so "hl{ID}"
            /// gives "hl0", then "hl1". List mode returns the next entry and repeats the last one
            /// once the list is used up, while still counting.
            /// </summary>
            public string GenerateId()
            {
                if (useFormatString)
                {
                    return idValues[0].Replace("{ID}", (totalHledItems++).ToString());                    
                }
                else
                {
                    if (totalHledItems >= idValues.Length)
                    {
                        totalHledItems++;
                        return idValues[idValues.Length - 1];
                    }
                    return (idValues[totalHledItems++]);
                }
            }

            /// <summary>
            /// Returns the id GenerateId gave on its index-th call, so LabHighlight can find the
            /// elements after the markup is rewritten.
            /// </summary>
            public string GetId(int index)
            {
                if (useFormatString)
                {
                    return idValues[0].Replace("{ID}", index.ToString());
                }
                else
                {
                    if (index >= idValues.Length)
                    {
                        return idValues[idValues.Length - 1];
                    }
                    return (idValues[index]);
                }
            }
        }

        public void LabHighlight(string[] texts, string idFormat, string color, EventHandler onMouseOverHandler)
        {
            LabHighlight(texts, new string[] { idFormat }, color, onMouseOverHandler);
        }

        /// <summary>
        /// Nothing happens when idValues is null. Format mode is chosen only for a single entry
        /// that contains {ID}.
        /// </summary>
        public void LabHighlight(string[] texts, string[] idValues, string color, EventHandler onMouseOverHandler)
        {
            bool useFormat = false;

            if (idValues == null)
                return;


            DOMElementWalker walker = new DOMElementWalker(dom);
            walker.OnElementWalkStep += new ElementWalkEventHandler(walker_OnElementWalkStep);
            if (idValues.Length == 1 && idValues[0].Contains(@"{ID}"))
            {
                useFormat = true;
            }
            HighlightInfo hi = new HighlightInfo
            {
                texts = texts,
                idValues = idValues,
                color = color,
                onMouseOverHandler = onMouseOverHandler,
                useFormatString = useFormat
            };
            // The walk fills elementHtml and containerElement through walker_OnElementWalkStep;
            // elementHtml stays null when no word matched.
            walker.Walk(hi);
            int i;
            
            if (!string.IsNullOrEmpty(elementHtml))
            {           
                // The rewritten markup is written back once, replacing the element's children.
                // Handlers are attached afterwards because the new font elements only exist after
                // this write.
                containerElement.innerHTML = (elementHtml);            
                if (onMouseOverHandler != null)
                {
                    for (i = 0; i < hi.totalHledItems; i++)
                    {
                        // All occurrences of one word share one id, so several elements may come
                        // back for it.
                        var elms = GetElementsByName(hi.GetId(i));
                        if (elms == null)
                            continue;
                        foreach (var elm in elms)
                        {
                            DOMEvent.Attach(elm, @"onmouseover", onMouseOverHandler);
                        }                        
                    }
                }
            }

            // Cleared so the next call starts again from the element's current innerHTML.
            elementHtml = null;
            containerElement = null;            
        }

        /// <summary>
        /// Wraps every occurrence of keyword outside tags in a font element with the next id and
        /// the colour, and returns true in every case. Example: "a cat" with "cat", id "h0" and
        /// colour "yellow" becomes "a &lt;font id="h0" name="h0" style="background-color:
        /// yellow;"&gt;cat&lt;/font&gt;".
        /// </summary>
        private bool InjectHighlightHtmlCodeBlock(IHTMLElement element, HighlightInfo hi, string keyword)
        {           
            string id;            
            string eid = null;
            string stFont = @"</font>";
            int f = 0;
            int s;
            int e;


            // Only the first keyword for an element reads innerHTML; later keywords edit the
            // already rewritten string.
            if (elementHtml == null)
                elementHtml = element.innerHTML;
            
            id = hi.GenerateId();

            // Case-insensitive search under Program.trCulture's comparison rules, starting at f.
            while ((f = Program.trCulture.CompareInfo.IndexOf(elementHtml, keyword, f, CompareOptions.IgnoreCase)) != -1)
            {
                // s and e are the last '<' and '>' at or before the match. s > e means an unclosed
                // '<' comes before it, so the match is inside a tag and is skipped one character
                // at a time.
                s = Program.trCulture.CompareInfo.LastIndexOf(elementHtml, "<", f);
                e = Program.trCulture.CompareInfo.LastIndexOf(elementHtml, ">", f);

                if (s > e)
                {
                    //means inside a html tag , skip that
                    (f)++;
                    continue;
                }                

                //color span
                eid = string.Format(@"<font id=""{0}"" name=""{0}"" style=""background-color: {1};"">", id, hi.color);
                // The closing tag is inserted first, after the word, so the word's position f
                // still holds for inserting the opening tag.
                elementHtml = elementHtml.Insert(f + keyword.Length, stFont).Insert(f, eid);
                // Moves past the opening tag and the word, so the search resumes at the inserted
                // </font>.
                f += eid.Length + keyword.Length;                                
            }

            return true;
        }

        /// <summary>
        /// Handles only the first element the walker reports. It sets stopWalk and stores that
        /// element as the container whether or not any word matched.
        /// </summary>
        void walker_OnElementWalkStep(IHTMLElement element, object userData, int depth, ref bool stopWalk)
        {
            HighlightInfo hi = userData as HighlightInfo;
            if (!string.IsNullOrEmpty(element.innerText))
            {
                var txt = element.innerText;
                foreach (string str in hi.texts)
                {
                    // Each text found in the element's plain text, ignoring case under trCulture,
                    // is then searched for and wrapped in the element's markup.
                    if (Program.trCulture.CompareInfo.IndexOf(txt, str, CompareOptions.IgnoreCase) != -1)
                    {
                        InjectHighlightHtmlCodeBlock(element, hi, str);
                    }
                }
            }

            containerElement = element;
            stopWalk = true;
        }
    }

}
