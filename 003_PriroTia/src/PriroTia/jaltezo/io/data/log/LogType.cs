using System;

namespace PriroTia.jaltezo.io.data.log
{
    /// <summary>
    /// Log levels; each is one bit, turned on with Log.AddFlag by the "-log vwie" option or the
    /// settings' DebugLogFlags. Abnormal entries have no level and are always written.
    /// </summary>
    [Flags]
    public enum LogType
    {
        Verbose = 1,
        Info = 2,
        Warning = 4,
        Error = 8,
    }
}
