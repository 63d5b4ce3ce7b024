/*
 * Wraps a List, or a Dictionary, in a serializable object. This lets Unity's serializer, which
 * handles neither a bare top-level list nor a dictionary, store it. The dictionary form copies its
 * contents into parallel key and value lists before serializing, and rebuilds the dictionary from
 * them after deserializing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class JasonUtilityHelper<T>
{
    [SerializeField]
    List<T> content;
    public List<T> ToList()
    {
        return content;
    }

    public JasonUtilityHelper(List<T> target)
    {
        this.content = target;
    }
}

[Serializable]
public class JasonUtilityHelper<TKey, TValue> :
    ISerializationCallbackReceiver
{
    [SerializeField]
    List<TKey> keys;

    [SerializeField]
    List<TValue> values;

    Dictionary<TKey, TValue> content;

    public Dictionary<TKey, TValue> ToDictionary()
    {
        return content;
    }

    public JasonUtilityHelper(Dictionary<TKey, TValue> target)
    {
        this.content = target;
    }

    public void OnBeforeSerialize()
    {
        // A Dictionary's Keys and Values enumerate in matching order, so index i in both lists
        // belongs to the same entry.
        keys = new List<TKey>(content.Keys);
        values = new List<TValue>(content.Values);
    }

    public void OnAfterDeserialize()
    {
        // When the lists differ in length, extra items are dropped. For example, 3 keys and 2
        // values give 2 entries. A duplicate key makes Add throw.
        var count = Math.Min(keys.Count, values.Count);

        content = new Dictionary<TKey, TValue>(count);

        for (var i = 0; i < count; ++i)
        {
            content.Add(keys[i], values[i]);
        }
    }
}
