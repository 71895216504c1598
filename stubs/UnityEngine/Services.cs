// Stand-in for Unity's services: PlayerPrefs (kept in memory), Debug (to standard output),
// Application, Resources (prefabs that the host registers), the attributes, and plain stand-ins of
// the device and its services: the Android activity (ads, banners, analytics, share, rate), the
// Social leaderboard (nobody is signed in) and vibration. Each prints what it was asked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteKey(string key) { ints.Remove(key); }
        public static void DeleteAll() { ints.Clear(); }
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static bool isEditor = true;
        public static void Quit() { Console.WriteLine("Application.Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>The host registers each prefab as the code that builds a fresh copy of it.</summary>
        public static void Register(string path, Func<GameObject> build) { prefabs[path] = new GameObject(path, build); }

        public static Object Load(string path) { GameObject p; return prefabs.TryGetValue(path, out p) ? p : null; }

        /// <summary>Every object of the scene, inactive ones included (the host's buttons reach inactive panels by it).</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Engine.objects.OfType<T>().ToArray(); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Handheld.Vibrate"); }
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(fieldName);
        }
    }

    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("Social.ReportScore " + score + " to " + board + ": not signed in");
            callback(false);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILeaderboard { }
}
