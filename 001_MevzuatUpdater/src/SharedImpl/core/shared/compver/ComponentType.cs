/*
 * Describes a component by version, name, hash and local or remote origin, behind a disposable
 * interface.
 */
using System;
using System.Security.Cryptography;


namespace SharedImpl.core.shared.compver
{
    public enum ComponentType
    {
        /// <summary>
        /// Unknown is zero, so it is the default of an unset ComponentType.
        /// </summary>
        Unknown,
        Local,
        Remote
    }
    
    interface IComponentVersion : IDisposable
    {
        Version Version { get; }
        string Name { get; }
        string Hash { get; }
        ComponentType Type { get; }
    }
}
