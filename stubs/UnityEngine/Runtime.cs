// Stand-in for the Unity engine's runtime services: Time, Application and AsyncOperation, Input,
// PlayerPrefs (kept in a text file), Debug, Screen and GUI (records what is drawn, no pixels).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Scaled seconds since the game started; a frame is 0.02 s.</summary>
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public class AsyncOperation : Component
    {
        public float progress { get; private set; }
        public bool isDone { get; private set; }

        /// <summary>Climbs to 0.9 over three frames, then is done.</summary>
        internal override void Tick()
        {
            if (progress >= 0.9f) isDone = true;
            else progress = Math.Min(0.9f, progress + 0.3f);
        }
    }

    public static class Application
    {
        /// <summary>At the end of the frame the scene's objects go and scene n is built.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }

        /// <summary>The scripts load the scene themselves once the operation is done.</summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            GameObject loader = new GameObject("Loading scene " + index);
            return loader.AddComponent<AsyncOperation>();
        }

        public static void OpenURL(string url) { Console.WriteLine("[app] opens " + url); }
        public static void Quit() { Console.WriteLine("[app] quits"); Engine.quit = true; }
    }

    public static class Input
    {
        public static bool GetKey(string name) { return Engine.keys.Contains(name); }
    }

    public static class PlayerPrefs
    {
        /// <summary>The prefs file: the PLAYERPREFS_FILE setting, else playerprefs.txt in the user's app data.</summary>
        public static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "playerprefs.txt");
            }
        }

        static string loadedFrom;
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Read()
        {
            if (loadedFrom == FilePath) return prefs;
            loadedFrom = FilePath;
            prefs = !File.Exists(FilePath) ? new Dictionary<string, int>()
                : File.ReadAllLines(FilePath).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]));
            return prefs;
        }

        static void Write() { File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value)); }

        public static int GetInt(string key) { return Read().TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { Read()[key] = value; Write(); }
        public static void DeleteAll() { Read().Clear(); Write(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class GUI
    {
        public static Color color = Color.white;
        public static int depth;
        /// <summary>The textures drawn in this frame's OnGUI, in order.</summary>
        public static readonly List<Texture> drawn = new List<Texture>();

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { drawn.Add(image); }
    }
}
