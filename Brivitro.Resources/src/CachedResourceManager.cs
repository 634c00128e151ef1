using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Brivitro.Resources {
    /// <summary>
    ///   A ResourceManager that keeps each object it has looked up, so that reading the same image
    ///   property again returns the stored object instead of reading and decoding the entry again.
    /// </summary>
    public class CachedResourceManager : ResourceManager {
        private readonly ConcurrentDictionary<(string Name, string Culture), object> cache =
            new ConcurrentDictionary<(string Name, string Culture), object>();

        public CachedResourceManager(string baseName, Assembly assembly)
            : base(baseName, assembly) {
        }

        public override object GetObject(string name, CultureInfo culture) {
            var key = (name, (culture ?? CultureInfo.CurrentUICulture).Name);
            if (cache.TryGetValue(key, out var value)) {
                return value;
            }
            value = base.GetObject(name, culture);
            // A missing entry is not kept, so a later lookup still reaches the resource set.
            if (value != null) {
                cache[key] = value;
            }
            return value;
        }
    }
}
