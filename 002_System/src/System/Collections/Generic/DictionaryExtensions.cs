/*
 * Helpers for non-generic dictionaries: a presence check, get-or-add, and removal by a key list or
 * outside it. GetValue builds on ContainsKeyAndValueNotNull, so a key stored with a null value
 * counts as absent and gets overwritten with the supplied value.
 */
using System.Collections;
using System.Linq;

namespace System.Collections.Generic
{
    public static class DictionaryExtensions
    {
        public static bool ContainsKeyAndValueNotNull(this IDictionary dict, object key)
        {
            // Indexers that throw for a missing or invalid key and those that return null both end
            // in false.
            try
            {
                return dict[key] != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static object GetValue(this IDictionary dict, object key, object value)
        {
            if (!dict.ContainsKeyAndValueNotNull(key))
                dict[key] = value;

            return dict[key];
        }

        public static void RemoveFromKeys(this IDictionary dict, IEnumerable keys)
        {
            foreach(var key in keys)
            {
                if (dict.Contains(key))
                    dict.Remove(key);
            }
        }

        public static void RemoveOutsideKeys(this IDictionary dict, IEnumerable keys)
        {
            var keepKeys = keys.Cast<object>().ToList();

            // The keys are copied first because removing entries while enumerating dict.Keys would
            // invalidate that enumerator.
            foreach (var key in dict.Keys.Cast<object>().ToList())
            {
                if (!keepKeys.Contains(key))
                    dict.Remove(key);
            }
        }
    }
}
