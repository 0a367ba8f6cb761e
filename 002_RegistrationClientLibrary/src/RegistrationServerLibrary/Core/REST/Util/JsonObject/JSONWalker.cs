/*
 * Walks a tree of Hashtable and ArrayList nodes depth-first and calls a handler for each non-null
 * child. Each WalkContext gives the handler the child's key, value, type flags and a
 * caller-supplied state object. The handler's WalkStepResult can replace the child in its
 * container, stop the walk, or make the child the value Walk returns. For {"a":[1,{"b":2}]} the
 * handler sees the list under "a", then 1 and the inner table, both keyed "a", then 2 keyed "b".
 */
using System;

using System.Collections;

namespace RegistrationServerLibrary.Core.REST.Util.JsonObject
{
    /// <summary>
    /// Node has a public setter so a handler can assign a replacement, which the walker writes back
    /// when the step result asks for an update.
    /// </summary>
    public class WalkContext
    {
        public WalkContext(string key, Object node, Type type, bool isPrimitive, bool isJsonStruct, Object state)
        {
            Key = key;
            Node = node;
            IsPrimitive = isPrimitive;
            IsJsonStruct = isJsonStruct;
            StateObject = state;
            NodeType = type;
        }

        public string Key { get; private set; }
        public object Node { get; set; }
        public Type NodeType { get; private set; }

        public bool IsPrimitive { get; private set; }
        public bool IsJsonStruct { get; private set; }

        public object StateObject { get; private set; }
    }

    public class WalkStepResult
    {
        /// <summary>
        /// Abort stops the entire walk, Update writes context.Node back into the container, and
        /// SetAsResult makes that node the walk's return value, but only together with Abort.
        /// </summary>
        public static WalkStepResult Make(bool abort, bool update, bool setAsResult)
        {
            WalkStepResult ret = new WalkStepResult();
            ret.Abort = abort;
            ret.Update = update;
            ret.SetAsResult = setAsResult;
            return ret;
        }

        public static WalkStepResult Make(bool abort, bool update)
        {
            return Make(abort, update, false);
        }

        public bool Abort { get; private set; }
        public bool Update { get; private set; }
        public bool SetAsResult { get; private set; }
    }

    public class JSONWalker
    {
        private WalkStepHandler handler;
        private Object jsonObj;

        private Object returnObject;
        private Object stateObject;

        public JSONWalker(Object jsonObject, WalkStepHandler walkHandler)
        {
            jsonObj = jsonObject;
            handler = walkHandler;
        }

        /// <summary>
        /// Matches exact types only, so subclasses of Hashtable or ArrayList are not flagged as
        /// JSON structures.
        /// </summary>
        private bool IsJsonStruct(Object obj)
        {
            Type type = obj.GetType();
            return type == typeof(Hashtable) || type == typeof(ArrayList);
        }

        /// <summary>
        /// Returns false once a handler aborts, and every enclosing level then returns false at
        /// once. Values that are neither tables nor lists return true without visiting anything.
        /// </summary>
        private bool InternalWalk(Object obj, string contKey)
        {
            if (obj == null)
            {
                return false;
            }

            Type t = obj.GetType();

            if (t == typeof(Hashtable))
            {
                Hashtable ht = obj as Hashtable;

                // Enumerates a copy of the keys so that writing ht[key] during the loop does not
                // disturb the enumeration.
                foreach (string key in new ArrayList(ht.Keys))
                {
                    Object child = ht[key];

                    // Null children are skipped and never reach the handler.
                    if (child == null) { continue; }

                    WalkContext context = new WalkContext(key, child, child.GetType(), TypeHelper.IsPrimitive(child.GetType()), IsJsonStruct(child), stateObject);
                    var stepRes = handler(context);

                    if (stepRes.Abort)
                    {
                        if (stepRes.SetAsResult)
                        {
                            returnObject = context.Node;
                        }

                        if (stepRes.Update)
                        {
                            ht[key] = context.Node;
                        }

                        return false;
                    }

                    if (stepRes.Update)
                    {
                        ht[key] = context.Node;
                    }

                    // Descends into the value now stored, so a replacement node is walked instead
                    // of the original.
                    if (!InternalWalk(ht[key], key))
                    {
                        return false;
                    }
                }
            }
            else if (t == typeof(ArrayList))
            {
                ArrayList array = obj as ArrayList;

                if (array == null)
                {
                    return false;
                }

                for (int k = 0; k < array.Count; k++)
                {
                    Object child = array[k];

                    if (child == null) { continue; }

                    // List elements have no key of their own and get the key under which the list
                    // sits, which is null for a root list.
                    WalkContext context = new WalkContext(contKey, child, child.GetType(), TypeHelper.IsPrimitive(child.GetType()), IsJsonStruct(child), stateObject);
                    var stepRes = handler(context);

                    if (stepRes.Abort)
                    {
                        if (stepRes.SetAsResult)
                        {
                            returnObject = context.Node;
                        }
                        return false;
                    }

                    if (stepRes.Update)
                    {
                        array[k] = context.Node;
                    }

                    if (!InternalWalk(array[k], contKey))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The state is handed to every context. The result is whatever node an aborting handler
        /// marked with SetAsResult, otherwise null on a first walk.
        /// </summary>
        public Object Walk(Object state)
        {
            stateObject = state;

            InternalWalk(jsonObj, null);

            return returnObject;
        }

        public Object Walk()
        {
            return Walk(null);
        }
    }
}
