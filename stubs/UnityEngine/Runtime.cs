// A stand-in for the Unity engine, which can't be had on these machines: the frame loop, time,
// input, resources and the console, with the calls that a host needs to drive them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace UnityEngine
{
    // The host's part: runs frames and clears the scene.
    public static class Engine
    {
        // Sets Time.deltaTime, calls Start on behaviours that have not started, then FixedUpdate
        // and Update on every enabled behaviour of every active GameObject. Input pressed or set
        // for this frame is cleared afterwards.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<Behaviour> behaviours = GameObject.scene.SelectMany(go => go.behaviours).ToList();
            foreach (Behaviour behaviour in behaviours.Where(b => b.Runs && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (Behaviour behaviour in behaviours)
                {
                    if (behaviour.Runs) behaviour.Send(message);
                }
            }
            Input.Clear();
        }

        // Forgets every GameObject, registered resource and input, as a new scene starts empty.
        public static void Clear()
        {
            GameObject.scene.Clear();
            Resources.assets.Clear();
            Input.Clear();
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
    }

    public enum KeyCode { A, D }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly List<KeyCode> keys = new List<KeyCode>();
        static Touch[] touches = new Touch[0];

        // For the host: a key pressed, or the fingers on the screen, in the next frame.
        public static void PressKey(KeyCode key) => keys.Add(key);
        public static void SetTouches(params Touch[] fingers) => touches = fingers;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        internal static void Clear()
        {
            keys.Clear();
            touches = new Touch[0];
        }
    }

    public static class Resources
    {
        internal static readonly List<(string folder, Object asset)> assets = new List<(string, Object)>();

        // For the host: an asset under a folder of Resources.
        public static void Add(string folder, Object asset) => assets.Add((folder.Trim('/'), asset));

        // Every asset of type T registered under the folder.
        public static T[] LoadAll<T>(string path) where T : Object =>
            assets.Where(a => a.folder == path.Trim('/')).Select(a => a.asset).OfType<T>().ToArray();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }
}
