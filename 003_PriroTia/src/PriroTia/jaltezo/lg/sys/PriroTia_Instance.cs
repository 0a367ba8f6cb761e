/*
 * Declares a public delegate that takes no arguments and returns nothing.
 */
using System.Security.Principal;
using PriroTia.jaltezo.ui;
using PriroTia.jaltezo.lg.update;

namespace PriroTia.jaltezo.lg.sys
{
    public delegate void NewInstanceOpenedEventHandler();
}
