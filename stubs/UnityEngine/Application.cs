// Stand-in for Unity's Application: not the real library.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "persistent")).FullName;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }
}
