/*
 * Defers the setup of IInitializable objects until first use by calling Initialize on demand.
 */
using System;

namespace NorteNor.Interop
{
    /// <summary>
    /// Extensions for initialization deferred.
    /// </summary>
    public static class InitializableExtensions
    {
        public static void EnsureInitialized(this IInitializable instance)
        {
            if (instance == null)
                throw new ArgumentNullException("instance");

            // Initialize runs only while IsInitialized reports false.
            if (!instance.IsInitialized)
                instance.Initialize();
        }
    }
}
