namespace RegistrationClientLibrary.Core.Util.Logging
{
    /// <summary>
    /// Holds the logger the host program hands to the library (SharedGate.LoggerInstance).
    /// </summary>
    public static class Logging
    {
        private static ILogger logger = null;

        public static void SetLogger(ILogger newLogger)
        {
            logger = newLogger;
        }
    }
}
