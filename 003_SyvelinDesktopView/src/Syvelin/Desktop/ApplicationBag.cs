/*
 * Keeps one process-wide dictionary of named objects, reached through the lazily created Instance,
 * so separate screens can hand values to each other by string key. Values are stored as object,
 * and the typed helpers cast them on the way out.
 */
using System;
using System.Collections.Generic;

namespace Syvelin.Desktop
{
    public class ApplicationBag
    {
        private static volatile ApplicationBag instance;
        private static object syncRoot = new Object();

        private ApplicationBag() 
        {
            StateBag = new Dictionary<string, object>();
        }

        public static ApplicationBag Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new ApplicationBag();
                    }
                }
                return instance;
            }
        }

        #region State Read Write

        private Dictionary<string, object> StateBag { get; set; }

        public object this[string key]
        {
            // Reading a key that was never set throws KeyNotFoundException, and writing to an
            // existing key replaces its earlier value.
            get { return StateBag[key]; }
            set { StateBag[key] = value; }
        }

        public T GetBag<T>(string key)
        {
            var propertyValue = StateBag[key];
            // Throws if the key is missing or if the stored value is not a T.
            return ((T)propertyValue);
        }

        public bool TryGetBag<T>(string key, out T bag)
        {
            bag = default(T);
            object obj;
            // Returns false and leaves default(T) when the key is missing or the value is not a T.
            // A stored null also returns false, because null fails the is check.
            if (StateBag.TryGetValue(key, out obj)
                && obj is T)
            {
                bag = (T)obj;
                return true;
            }

            return false;
        }

        public void SetBag<T>(string key, T value)
        {
            StateBag[key] = value;
        }

        #endregion
    }
}
