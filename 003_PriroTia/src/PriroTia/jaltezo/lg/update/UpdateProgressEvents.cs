using System;

namespace PriroTia.jaltezo.lg.update
{
    /// <summary>
    /// Base class for all of progress event implementations.
    /// </summary>
    class UpdateProgressEventArgBase
    {
        /// <summary>
        /// Name of the file which progress is reported.
        /// </summary>
        public string ObjectName { get; set; }
    }

    /// <summary>
    /// Progression information of a file being downloaded.
    /// </summary>
    class DownloadingEventArg : UpdateProgressEventArgBase
    {
        /// <summary>
        /// Percentage of the downloading file.
        /// </summary>
        public Int32 Progress { get; set; }
    }

    /// <summary>
    /// If there is some error caught during download process,
    /// this event produced that contains information about downloading
    /// of file again.
    /// </summary>
    class RetryDownloadingEventArg : UpdateProgressEventArgBase
    {
        /// <summary>
        /// How many more download attempts are left for the file named in ObjectName.
        /// </summary>
        public Int32 RemainingCount { get; set; }
    }

    /// <summary>
    /// When an error caught during the update process,
    /// this event is send to form about the error.
    /// </summary>
    class UpdateErrorEventArg : UpdateProgressEventArgBase
    {
        /// <summary>
        /// Text describing the error that happened during the update, sent to the form.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
