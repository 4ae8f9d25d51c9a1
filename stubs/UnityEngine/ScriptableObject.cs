// Stand-in for Unity's ScriptableObject: not the real library.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.Enable();
            return instance;
        }

        internal void Enable()
        {
            Messages.Table table = Messages.For(GetType());
            Messages.Call(this, table.Awake);
            Messages.Call(this, table.OnEnable);
        }
    }
}
