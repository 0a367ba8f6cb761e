/*
 * Declares four query pool kinds and a delegate that receives a DatabaseExecutor and a user state
 * object and returns a bool.
 */
using PriroTia.jaltezo.lg.update;

namespace PriroTia.jaltezo.lg.sys
{
    internal enum QueryPoolIdType
    {
        Insertion,
        Update,
        Deletion,
        FullTextOp
    }

    internal delegate bool QueryInfoPrePostEventHandler(DatabaseExecutor dbExec, object userState);
}
