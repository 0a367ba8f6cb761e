using System;

namespace RegistrationClientLibrary.Core.RestfulIo
{
    /// <summary>
    /// Explicit values 0 to 2 keep stored or serialized data stable if members are reordered.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Parameter passing method
    /// </summary>
    public enum RestParameterPassingMethod
    {
        /// <summary>
        /// Pass by query string
        /// </summary>
        PassByQueryString = 0,

        /// <summary>
        /// Pass by JSON
        /// </summary>
        PassByJson = 1,

        /// <summary>
        /// Mixed method
        /// </summary>
        Mixed = 2,
    }
}
