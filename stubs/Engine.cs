// A plain stand-in for the Unity engine: the frame loop, scenes, time, input and player prefs.
// Written from the callers in src/ and example/; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The one frame loop, for the start and the tests.</summary>
    public static class Engine
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<(IEnumerator routine, float resume)> routines = new List<(IEnumerator, float)>();
        static float time;

        /// <summary>
        /// One step: Start for components not yet started, then every FixedUpdate, then every Update,
        /// in the order the objects were created; then coroutines and animators; then a pending scene load.
        /// </summary>
        public static void Step()
        {
            Input.down = Input.pressed;
            Input.pressed = new HashSet<string>();
            time += Time.deltaTime;
            var due = routines.Where(r => r.resume <= time).ToList();
            routines.RemoveAll(due.Contains);
            foreach (MonoBehaviour c in Active<MonoBehaviour>())
            {
                if (c.started) continue;
                c.started = true;
                Call(c, "Start");
            }
            foreach (MonoBehaviour c in Active<MonoBehaviour>()) Call(c, "FixedUpdate");
            foreach (MonoBehaviour c in Active<MonoBehaviour>()) Call(c, "Update");
            foreach (var r in due) Resume(r.routine);
            foreach (Animator a in Active<Animator>()) a.Advance();
            SceneManagement.SceneManager.LoadPending();
        }

        // Each component is checked as it is reached, so one made inactive meanwhile is skipped.
        static IEnumerable<T> Active<T>() where T : Component =>
            GameObject.scene.ToList().SelectMany(g => g.components.OfType<T>().ToList()).Where(c => c.gameObject.activeInHierarchy);

        static void Call(Component c, string methodName)
        {
            MethodInfo method = c.GetType().GetMethod(methodName, AnyInstance, Type.EmptyTypes);
            if (method != null) Invoke(c, method, null);
        }

        /// <summary>As in Unity, a script's exception is logged and the game goes on.</summary>
        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e)
            { Console.Error.WriteLine($"{target.GetType().Name}.{method.Name}: {e.InnerException.GetType().Name}: {e.InnerException.Message}"); }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Input that the start sets: a pressed button or key is down for the next step only.</summary>
    public static class Input
    {
        internal static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration { get; set; }
        public static Gyroscope gyro { get; } = new Gyroscope();

        public static void Press(string name) => pressed.Add(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static bool GetButton(string name) => down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 rotationRate;
    }

    public enum KeyCode { Space }

    /// <summary>Kept in memory; Save writes them to a file in the working folder, read at the first use.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values => values ??= !File.Exists(FileName) ? new Dictionary<string, object>() :
            File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1] == "int"
                ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture));

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.GetValueOrDefault(key) is int i ? i : 0;
        public static float GetFloat(string key) => Values.GetValueOrDefault(key) is float f ? f : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void DeleteAll() => values = new Dictionary<string, object>();

        public static void Save() => File.WriteAllLines(FileName, Values.Select(p =>
            $"{p.Key}\t{(p.Value is int ? "int" : "float")}\t{Convert.ToString(p.Value, CultureInfo.InvariantCulture)}"));
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>Scenes are builders that the start registers, in build order; a load is carried out at the end of a step.</summary>
    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static string active, pending;

        public static void AddScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add((name, build));
        }

        public static void LoadScene(string name) => pending = name;
        public static void LoadScene(int buildIndex) => pending = scenes[buildIndex].name;
        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void LoadPending()
        {
            if (pending == null) return;
            active = pending;
            pending = null;
            GameObject.scene.Clear();
            Engine.routines.Clear();
            scenes.Find(s => s.name == active).build();
        }
    }
}
