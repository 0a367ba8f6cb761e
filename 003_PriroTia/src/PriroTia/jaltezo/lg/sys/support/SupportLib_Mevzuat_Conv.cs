/*
 * Declares an internal void delegate that receives one untyped user object.
 */
namespace PriroTia.jaltezo.lg.sys.support
{
    internal delegate void WatchdogTrap(object userObject);
}
