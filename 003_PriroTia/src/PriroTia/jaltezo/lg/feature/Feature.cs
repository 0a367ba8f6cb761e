/*
 * Feature identifiers whose integer values are positions in the registration key's feature flag
 * array, so the order of members matters.
 */
namespace PriroTia.jaltezo.lg.feature
{
    enum Feature
    {
        /// <summary>
        /// Each later member is one higher, so PriroTia2014 is 12.
        /// </summary>
        ClusterSearch = 0,
        UpdatePackages,
        NotificationPushService,
        ShowArticleCounter,
        ArticleCommentEdit,
        GardetroClusters,
        MevzuatDetailTabNavigator,
        ModifiedClusterRenderer,
        ModifiedTrayByTheme,
        OwnUserFavoriteStore,         
        AvukatlikKanunuClusters,
        AvukatNotlariClusters,
        PriroTia2014
    }
}
