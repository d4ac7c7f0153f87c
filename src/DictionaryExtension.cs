using System.Collections.Generic;

/// <summary>
/// Dictionary helpers of the network code.
/// </summary>
public static class DictionaryExtension
{
    /// <summary>
    /// The value of key, or defaultValue when the key is missing.
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue defaultValue)
    {
        TValue value;
        if (dict.TryGetValue(key, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public static bool RemoveValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
    {
        return dict.Remove(key);
    }

    /// <summary>
    /// Adds the pair unless the key is there already; false when it was.
    /// </summary>
    public static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue value)
    {
        if (dict.ContainsKey(key))
        {
            return false;
        }
        dict.Add(key, value);
        return true;
    }
}
