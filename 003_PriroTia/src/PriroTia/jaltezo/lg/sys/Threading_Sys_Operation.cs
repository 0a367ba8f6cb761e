/*
 * Two enumerations: a notify type with the single member Update, and four update notify states.
 */
namespace PriroTia.jaltezo.lg.sys
{
    enum SystemNotifyType
    {
        Update,
    }

    enum UpdateNotifyState
    {
        Free,
        InProgress,
        BlockedDatabaseIo,
        ReLogin,
    }
}
