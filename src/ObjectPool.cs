/*
 * Stack-based pool of Unity objects that ignores duplicate stores and hands back only objects not
 * yet destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool<T> where T : Object
{
    private Stack<T> stackObj = new Stack<T>();

    public void Store(T obj)
    {
        if (obj == null || stackObj.Contains(obj))
        {
            return;
        }
        stackObj.Push(obj);
    }

    public T Get()
    {
        // Destroyed Unity objects compare equal to null, so stale entries are popped and dropped
        // until a live one is found.
        while (stackObj.Count > 0)
        {
            T obj = stackObj.Pop();
            if (obj != null)
            {
                return obj;
            }
        }
        return null;
    }
}
