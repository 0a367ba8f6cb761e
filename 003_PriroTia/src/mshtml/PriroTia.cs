/*
 * Declares local COM interface definitions for a subset of the HTML document object model, so code
 * can cast a browser's document object and reach elements, styles, text selection, text ranges and
 * windows. ComImport with Guid ties each interface to the COM interface of that identifier, and
 * TypeIdentifier makes the runtime treat it as equivalent to any other definition with the same
 * GUID. Typical use starts from a document cast to IHTMLDocument2 or IHTMLDocument3, finds
 * elements through the lookup methods, and reaches the window through parentWindow. Members
 * returned as dynamic are bound late through IDispatch.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace mshtml
{
    /// <summary>
    /// An element node; the same COM object can also be cast to IHTMLElement2 for focus and event
    /// hookup.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("3050f1ff-98b5-11cf-bb82-00aa00bdce0b")]
    public interface IHTMLElement
    {
        /// <summary>
        /// The default lFlags of 1 makes the attribute name match case-sensitively; the result
        /// tells whether an attribute was removed.
        /// </summary>
        [DispId(-2147417609)]
        bool removeAttribute([In][MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In] int lFlags = 1);

        string id
        {
            [DispId(-2147417110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-2147417110)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Gives the inline style object, whose setAttribute and getAttribute take CSS property
        /// names.
        /// </summary>
        IHTMLStyle style
        {
            [DispId(-2147418038)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        string innerHTML
        {
            [DispId(-2147417086)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-2147417086)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Assigning innerText replaces the element's content with plain text, whereas innerHTML
        /// parses the string as markup.
        /// </summary>
        string innerText
        {
            [DispId(-2147417085)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-2147417085)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returned as IDispatch rather than a typed collection and typed dynamic, so callers take
        /// it as IHTMLElementCollection with or without a cast.
        /// </summary>
        dynamic children
        {
            [DispId(-2147417075)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    /// <summary>
    /// A second view of an element object, reached by casting an IHTMLElement instance.
    /// </summary>
    [ComImport]
    [Guid("3050F434-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLElement2
    {
        [DispId(-2147416112)]
        void focus();

        /// <summary>
        /// pdisp is marshalled as IDispatch, so the handler must be a COM-visible object; the same
        /// object must later go to detachEvent to unhook it.
        /// </summary>
        [DispId(-2147417605)]
        bool attachEvent([In][MarshalAs(UnmanagedType.BStr)] string @event, [In][MarshalAs(UnmanagedType.IDispatch)] object pdisp);

        [DispId(-2147417604)]
        void detachEvent([In][MarshalAs(UnmanagedType.BStr)] string @event, [In][MarshalAs(UnmanagedType.IDispatch)] object pdisp);
    }

    /// <summary>
    /// Being IEnumerable, a collection can be walked with foreach, and DefaultMember lets item
    /// serve as its indexer.
    /// </summary>
    [ComImport]
    [Guid("3050f21f-98b5-11cf-bb82-00aa00bdce0b")]
    [TypeIdentifier]
    [DefaultMember("item")]
    public interface IHTMLElementCollection : System.Collections.IEnumerable
    {
        int length
        {
            [DispId(1500)]
            get;
            [DispId(1500)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both arguments are optional; name may be an index or an element name, and the element
        /// comes back late-bound.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        dynamic item([In][Optional][MarshalAs(UnmanagedType.Struct)] object name, [In][Optional][MarshalAs(UnmanagedType.Struct)] object index);
    }

    /// <summary>
    /// Obtained from IHTMLDocument2.selection; type names the kind of current selection.
    /// </summary>
    [ComImport]
    [Guid("3050F25A-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLSelectionObject
    {
        /// <summary>
        /// Returns the range late-bound, so callers usually cast it to IHTMLTxtRange before calling
        /// select or findText.
        /// </summary>
        [DispId(1001)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        dynamic createRange();

        [DispId(1002)]
        void empty();

        [DispId(1003)]
        void clear();

        string type
        {
            [DispId(1004)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    
    /// <summary>
    /// A span of document text that can be searched, selected, collapsed, scrolled to, or
    /// overwritten with markup through pasteHTML.
    /// </summary>
    [ComImport]
    [Guid("3050f220-98b5-11cf-bb82-00aa00bdce0b")]
    [TypeIdentifier]
    public interface IHTMLTxtRange
    {
        string text
        {
            [DispId(1004)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1004)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1012)]
        void scrollIntoView([In] bool fStart = true);

        /// <summary>
        /// With the default true the range shrinks to its start point, false keeps its end.
        /// </summary>
        [DispId(1013)]
        void collapse([In] bool Start = true);

        [DispId(1024)]
        void select();

        [DispId(1026)]
        void pasteHTML([In][MarshalAs(UnmanagedType.BStr)] string html);

        /// <summary>
        /// On a true result the range moves to the match, so calling select afterwards highlights
        /// it; Count and Flags take their defaults when omitted.
        /// </summary>
        [DispId(1019)]
        bool findText([In][MarshalAs(UnmanagedType.BStr)] string String, [In] int Count = 1073741823, [In] int Flags = 0);
    }

    /// <summary>
    /// Inherits item and length from IHTMLFramesCollection2, so a window also gives access to its
    /// frames.
    /// </summary>
    [ComImport]
    [Guid("332C4427-26CB-11D0-B483-00C04FD90119")]
    [TypeIdentifier]
    [DefaultMember("item")]
    public interface IHTMLWindow2 : IHTMLFramesCollection2
    {
        /// <summary>
        /// x and y are pixel offsets of the document to scroll to.
        /// </summary>
        [DispId(1160)]
        void scroll([In] int x, [In] int y);
    }
    /// <summary>
    /// Reached by casting the window object from IHTMLDocument2.parentWindow.
    /// </summary>
    [ComImport]
    [Guid("3050F4AE-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLWindow3
    {
        [DispId(1174)]
        void print();
    }

    /// <summary>
    /// The inline style of an element; attribute names are CSS property names such as
    /// "background-color".
    /// </summary>
    [ComImport]
    [Guid("3050F25E-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLStyle
    {
        /// <summary>
        /// lFlags 1 matches the attribute name case-sensitively.
        /// </summary>
        [DispId(-2147417611)]
        void setAttribute([In][MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In][MarshalAs(UnmanagedType.Struct)] object AttributeValue, [In] int lFlags = 1);

        /// <summary>
        /// Returns null when the attribute is not set and DBNull when it is empty.
        /// </summary>
        [DispId(-2147417610)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object getAttribute([In][MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In] int lFlags = 0);
    }

    /// <summary>
    /// Base document interface; a WebBrowser document object passed as object is cast to this or
    /// to the interfaces below.
    /// </summary>
    [ComImport]
    [Guid("626FC520-A41E-11CF-A731-00A0C9082637")]
    [TypeIdentifier]
    public interface IHTMLDocument
    {
    }

    /// <summary>
    /// Both properties return typed interfaces, unlike the dynamic members elsewhere.
    /// </summary>
    [ComImport]
    [Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
    [TypeIdentifier]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        IHTMLSelectionObject selection
        {
            [DispId(1017)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IHTMLWindow2 parentWindow
        {
            [DispId(1034)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Holds the lookup methods; a document object must be cast to this interface to call them.
    /// </summary>
    [ComImport]
    [Guid("3050F485-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLDocument3
    {
        /// <summary>
        /// Matches elements by their name attribute and returns them as a collection, empty when
        /// nothing matches.
        /// </summary>
        [DispId(1086)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IHTMLElementCollection getElementsByName([In][MarshalAs(UnmanagedType.BStr)] string v);

        [DispId(1087)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IHTMLElementCollection getElementsByTagName([In][MarshalAs(UnmanagedType.BStr)] string v);

        /// <summary>
        /// Returns null when no element has the id.
        /// </summary>
        [DispId(1088)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IHTMLElement getElementById([In][MarshalAs(UnmanagedType.BStr)] string v);
    }

    /// <summary>
    /// The frames of a window; IHTMLWindow2 derives from it and so has item as its default member.
    /// </summary>
    [ComImport]
    [Guid("332C4426-26CB-11D0-B483-00C04FD90119")]
    [TypeIdentifier]
    [DefaultMember("item")]
    public interface IHTMLFramesCollection2
    {
        /// <summary>
        /// pvarIndex is a frame's position or its name.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object item([In][MarshalAs(UnmanagedType.Struct)] ref object pvarIndex);

        /// <summary>
        /// Counts the window's frames, giving the upper bound for positional item calls.
        /// </summary>
        int length
        {
            [DispId(1001)]
            get;
        }
    }
}
