/*
 * Pooled list item: ItemView sets index and data, then calls OnDataUpdate.
 */
using UnityEngine;

public class ItemViewRenderer : MonoBehaviour {
    [System.NonSerialized]
    public int index;
    [System.NonSerialized]
    public object data;
    public virtual void OnDataUpdate()
    {
        
    }
}
