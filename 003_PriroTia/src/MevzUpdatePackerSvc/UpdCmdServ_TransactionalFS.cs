using System.Data.SQLite;
using System.Security.Cryptography;

namespace MevzUpdatePackerSvc
{
    #region Supports
    internal enum IoTrackFlags
    {
        /// <summary>
        /// Flag values are powers of two so they can be combined.
        /// </summary>
        EmptyRecord = 0x0002,
    }
    internal enum IoMode
    {
        /// <summary>
        /// Direction of an I/O operation.
        /// </summary>
        Write,
        Read,
    }

    internal enum OperationType
    {
        /// <summary>
        /// Zero default, so an uninitialised value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Insert,
        Update,
        Delete,
    }

    /// <summary>
    /// One row of the change tracker: which record of which table was inserted (I), updated (U)
    /// or deleted (D), whether it is hidden, and its IoTrackFlags.
    /// </summary>
    internal class IoTrackInfo
    {
        public char op_type;
        public string table_name;
        public object record_id;
        public bool is_hidden;
        public IoTrackFlags flags;

        /// <summary>
        /// Any code other than I, U or D gives Unknown.
        /// </summary>
        public OperationType OperationType
        {
            get
            {
                switch (op_type)
                {
                    case 'I': return OperationType.Insert;
                    case 'U': return OperationType.Update;
                    case 'D': return OperationType.Delete;
                }
                return OperationType.Unknown;
            }
        }

        public bool HasFlag(IoTrackFlags flag)
        {
            return (flags & flag) == flag;
        }
    }
    #endregion
}
