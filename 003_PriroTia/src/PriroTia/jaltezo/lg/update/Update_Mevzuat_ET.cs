/*
 * Declares three apply results from complete success to complete failure, three update statuses,
 * seven progress stages ending in Error, and a delegate that receives a stage with its argument
 * object.
 */
namespace PriroTia.jaltezo.lg.update
{
    enum ApplyResult
    {
        CompleteSuccess,
        PartialSuccess,
        CompleteFailed,
    }

    enum UpdateStatus
    {
        Updated,
        UpdateAvailable,
        NotApplicable
    }

    enum UpdateProgressType
    {
        Downloading,
        DownloadingProgress,
        RetryDownloading,
        Unpacking,
        Applying,
        Finishing,
        Error,
    }

    internal delegate void UpdateProgressEventHandler(UpdateProgressType type, UpdateProgressEventArgBase e);
}
