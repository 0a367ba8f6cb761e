/*
 * Declares an internal void delegate that is passed one List<FTS> named result.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SQLite;

namespace PriroTia.jaltezo.io.data
{
    internal delegate void MergeCompletedEventHandler(List<FTS> result);
}
