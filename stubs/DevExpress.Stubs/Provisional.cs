// Provisional copy (issue 5 owns it): the vendor's DevExpress.Utils.EmptyReadonlyDictionary, needed here by
// XRControlCustomPropertiesProvider. The lead deletes this file when merging.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Utils {
    public static class EmptyReadonlyDictionary<TKey, TValue> {
        static readonly IDictionary<TKey, TValue> instance = new ReadOnlyDictionary<TKey, TValue>(new Dictionary<TKey, TValue>());
        public static IDictionary<TKey, TValue> Instance { get { return instance; } }
    }
}
