/*
 * Lists the stages an update's progress can be in, from fetching and checking component versions
 * through downloading and applying to completion.
 */
namespace MevzuatUpdater.Core.Updater
{
    internal enum UpdateProgressState
    {
        ApplicationAlreadyUpdated,
        GettingLastComponentVersionInfos,
        GatheringLocalComponentInfos,
        CheckingComponents,
        DownloadingLatestComponents,
        ApplyingUpdates,
        IncreaseProgress,
        UpdatableTotalComponentInfo,
        Completed,
    }

}
