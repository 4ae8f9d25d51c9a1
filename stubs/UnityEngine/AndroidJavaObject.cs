// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass (off Android): not the real library.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new PlatformNotSupportedException(GetType().Name + " is only available on Android");
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            throw new PlatformNotSupportedException("AndroidJavaObject is only available on Android");
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            throw new PlatformNotSupportedException("AndroidJavaObject is only available on Android");
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
