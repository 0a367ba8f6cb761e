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
    #endregion
}
