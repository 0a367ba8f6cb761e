namespace RegistrationClientLibrary.Core.Util
{
    /// <summary>
    /// Common logger interface
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Print log
        /// </summary>
        /// <param name="format">log format</param>
        /// <param name="args">log arguments</param>
        void Print(string format, params object[] args);

        /// <summary>
        /// Clear console
        /// </summary>
        void Clear();
    }
}
