// A plain stand-in for the Unity engine (not the engine): the host loop, time, input, device and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's own host loop: what the engine does each frame for the objects of the scene.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object target, float time)> pendingDestroys = new List<(Object, float)>();
        internal static float time;

        /// <summary>The objects of the scene.</summary>
        public static IEnumerable<GameObject> Objects { get { return scene; } }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            MonoBehaviour[] behaviours = scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    behaviour.SendMessage("Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                    behaviour.SendMessage("Update");
            (Object target, float time)[] due = pendingDestroys.Where(d => d.time <= time).ToArray();
            pendingDestroys.RemoveAll(d => d.time <= time);
            foreach ((Object target, float _) in due)
                ((GameObject)target).DestroyNow();
        }

        /// <summary>Unloads the scene: every object in it is destroyed.</summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in scene.ToArray())
                gameObject.DestroyNow();
            pendingDestroys.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>What the device gives; the host sets it.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool fire1;
        public static Vector3 mousePosition;
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetButton(string buttonName) { return buttonName == "Fire1" && fire1; }
    }

    public static class Screen
    {
        public static int width = 640;
        public static int height = 960;
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        public static DeviceType deviceType = DeviceType.Desktop;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>
        /// Loads Resources/path.prefab beside the program: each line names a component type of the
        /// loaded object. The object is an asset: it is not in the scene.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file))
                return null;
            GameObject asset = new GameObject(Path.GetFileName(path)) { isAsset = true };
            Host.scene.Remove(asset);
            foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
                asset.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line.Trim())).First(t => t != null));
            return asset;
        }
    }
}
