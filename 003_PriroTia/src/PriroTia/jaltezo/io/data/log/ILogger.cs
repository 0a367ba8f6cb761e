/*
 * Declares a logging contract with formatted printing and clearing of output.
 */
using System;

namespace PriroTia.jaltezo.io.data.log
{
    interface ILogger
    {
        void Print(String format, params object[] args);
        void Clear();
    }
}
