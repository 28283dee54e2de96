using System.Collections.Generic;
using System.Windows;

namespace Fenvato.PrintManager
{
    /// <summary>
    /// This class helps to provide and cache singleton instance.
    /// </summary>
    public static class SingletonProvider
    {
        /// <summary>
        /// To locate this key in Dictionary. This will provide singleton instance as per <typeparam name="T">type file.</typeparam>
        /// </summary>
        static private Dictionary<string, Window> mTypeFormLookup = new Dictionary<string, Window>();
        private static readonly object _sync = new object();
        /// <summary>
        /// Returns the window cached under key, creating it on first request. The key, not T,
        /// decides identity: asking for a different T under an existing key throws on the cast.
        /// </summary>
        public static T GetInstance<T>(string key) where T : Window
        {
            Window instance;
            // The check and add run under one lock so two callers cannot create and add the same
            // key twice.
            lock (_sync)
            {
                if (!mTypeFormLookup.ContainsKey(key))
                {
                    instance = (Window)System.Activator.CreateInstance(typeof(T));
                    mTypeFormLookup.Add(key, instance);
                }
            }
            // Read after the lock; a closed window stays cached and is returned again.
            return (T)mTypeFormLookup[key];
        }
    }
}
