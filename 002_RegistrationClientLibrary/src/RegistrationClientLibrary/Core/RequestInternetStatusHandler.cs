using RegistrationClientLibrary.Core;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace RegistrationClientLibrary.Core
{
    /// <summary>
    /// Internet Status Handler
    /// </summary>
    /// <returns>True if there is a possibly healthy connection to the internet; otherwise false.</returns>
    public delegate bool RequestInternetStatusHandler();
}
