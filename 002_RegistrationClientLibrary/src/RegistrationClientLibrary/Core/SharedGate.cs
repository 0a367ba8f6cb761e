/*
 * Forwards a logger set through a write-only static property to Logging.SetLogger.
 */
using RegistrationClientLibrary.Core.Util;
using RegistrationClientLibrary.Core.Util.Logging;

namespace RegistrationClientLibrary.Core
{
    public class SharedGate
    {
        public static ILogger LoggerInstance { set { Logging.SetLogger(value); } }
    }
}
