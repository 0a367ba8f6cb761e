/*
 * Declares a public void delegate that takes no arguments.
 */
using System.Windows.Forms;

namespace PriroTia.jaltezo.ui
{
    public delegate void WatchdogExpiredHandler();
}
