/*
 * Describes one SQL query against a table: its kind (select, insert, update or delete), the
 * generated SQL text, and optional handlers run before and after execution, each with its own
 * user-state object. A DatabaseExecutor calls RaiseEvent to run the pre or post handler and uses
 * its bool result. Valid turns true once QueryString has been filled in with non-empty text.
 */
using System;

namespace PriroTia.jaltezo.lg.sys
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Project components use this class to add and create new query
    ///
    /// </summary>
    /// -----------------------------------------------------------------------------
    class QueryItem
    {
        #region Private_Fields
        /// <summary>
        /// Backing delegates for PreExec and PostExec. Each stays null until a handler is attached,
        /// and RaiseEvent treats that as success.
        /// </summary>
        private QueryInfoPrePostEventHandler preEvent;
        private QueryInfoPrePostEventHandler postEvent;
        #endregion

        #region Public_Properties
        public object PreExecUserState;
        public object PostExecUserState;
        #endregion

        #region Public_"Functions"
        /// <summary>
        /// QueryItem Events
        /// </summary>
        public event QueryInfoPrePostEventHandler PreExec
        {
            add { preEvent += value; }
            remove { preEvent -= value; }
        }
        public event QueryInfoPrePostEventHandler PostExec
        {
            add { postEvent += value; }
            remove { postEvent -= value; }
        }

        /// <summary>
        /// The preEvent parameter picks which handler runs, and it hides the field of the same
        /// name, hence this.preEvent below. When several handlers are attached, the multicast call
        /// returns only the last handler's result.
        /// </summary>
        internal bool RaiseEvent(bool preEvent, DatabaseExecutor exec)
        {
            if (preEvent)
            {
                if (this.preEvent != null)
                    return this.preEvent(exec, this.PreExecUserState);
            }
            else
            {
                if (this.postEvent != null)
                    return this.postEvent(exec, this.PostExecUserState);
            }
            // With no handler for the chosen phase, execution is allowed to go on.
            return true;
        }
        #endregion

        #region InnerType
        public enum QueryType
        {
            Select=0,
            Insert=1,
            Update=2,
            Delete=3
        };
        #endregion
        public QueryItem(string tableName, QueryType type)
        {
            this.Type = type;
            this.TableName = tableName;
        }

        #region Public_Properties
        /// <summary>
        /// SQL query string to be generated
        /// </summary>
        public string QueryString{set;get;}
        /// <summary>
        /// Type of query
        /// </summary>
        public QueryType Type { private set; get; }
        /// <summary>
        /// Table which query will be applied on
        /// </summary>
        public string TableName { private set; get; }
        /// <summary>
        /// Is query string created
        /// </summary>
        public bool Valid { get { return !String.IsNullOrEmpty(QueryString); } }
        #endregion

        /// <summary>
        /// Example: an insert on table Users gives "Insert -&gt; Users".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} -> {1}", Type,TableName);
        }
    }

}
