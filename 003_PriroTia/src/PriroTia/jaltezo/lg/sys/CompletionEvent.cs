/*
 * Declares an internal delegate that takes no arguments and returns nothing.
 */
namespace PriroTia.jaltezo.lg.sys
{
    internal delegate void CompletionEventSignalHandler();
}
