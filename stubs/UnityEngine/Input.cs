// Stand-in for Unity's Input and Touch (no touch screen): not the real library.
using System;

namespace UnityEngine
{
    public static class Input
    {
        public static int touchCount => 0;

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
    }
}
