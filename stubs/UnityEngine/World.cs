// Stand-in for the Unity engine, not the engine itself: the host's side of it. There is one world
// and one clock. RunFrame runs one frame of the game's scripts in the engine's order; Reset starts a
// new launch. Scenes are not loaded: a level load destroys what is not kept and records the level
// asked for, so that the host builds it. An exception in a script is logged and the frame goes on,
// as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class World
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public object wait;
            public float until;
            public int frame;
        }

        internal class Pending
        {
            public MonoBehaviour owner;
            public string name;
            public float time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal static AsyncOperation pendingLoad;
        internal static int frame;
        internal static string folder;

        /// <summary>The last level the game loaded, by name or by index, for the host to build.</summary>
        public static string requestedLevel;
        /// <summary>The last address the game asked Application.OpenURL to open.</summary>
        public static string openedURL;
        /// <summary>What the player touches and presses during the next frame; cleared after it.</summary>
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        static World()
        {
            Reset();
        }

        /// <summary>
        /// A new launch: every object is destroyed (OnDisable, OnDestroy), PlayerPrefs are saved in the
        /// data folder, the clock and input start over. Saved files and PlayerPrefs live under
        /// dataFolder and are read back from it; a new folder, empty, is made when none is given.
        /// </summary>
        public static void Reset(string dataFolder = null)
        {
            // What the scripts' OnDisable and OnDestroy make while the world closes goes too.
            for (int pass = 0; pass < 3 && objects.Count > 0; pass++)
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null)
                        Destroy(go);
            if (folder != null)
                PlayerPrefs.Save();
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            Time.Reset();
            touches = new Touch[0];
            keysDown.Clear();
            requestedLevel = null;
            openedURL = null;
            pendingLoad = null;
            Application.level = 0;
            frame = 0;
            folder = dataFolder ?? Path.Combine(Path.GetTempPath(), "traffic-racing", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Application.persistentDataPath);
            Directory.CreateDirectory(Application.streamingAssetsPath);
            PlayerPrefs.Load();
        }

        /// <summary>One frame of the given length: Start, FixedUpdate, physics, Update, Invokes,
        /// coroutines, LateUpdate, end-of-frame coroutines, then a level load that was allowed.</summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            Time.Advance(seconds);
            foreach (MonoBehaviour mb in Live(false))
                if (!mb.started && Alive(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            // FixedUpdate runs exactly once a frame here, and each body steps once by the frame's
            // delta time, whatever its length. Unity runs FixedUpdate and its physics step zero or
            // more times a frame on a fixed time step.
            Phase("FixedUpdate");
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy && go.GetComponent<Rigidbody>() is Rigidbody body)
                    body.Step(Time.deltaTime);
            Phase("Update");
            foreach (Pending p in invokes.ToArray())
                if (Time.time >= p.time)
                {
                    invokes.Remove(p);
                    if (p.owner)
                        Call(p.owner, p.name);
                }
            Resume(false);
            Phase("LateUpdate");
            Resume(true);
            if (pendingLoad != null && pendingLoad.allowSceneActivation)
            {
                string level = pendingLoad.level;
                pendingLoad = null;
                Load(level);
            }
            touches = new Touch[0];
            keysDown.Clear();
        }

        /// <summary>Runs frames of the given length until that many seconds of real time have passed.</summary>
        public static void Run(float seconds, float frameLength = 0.02f)
        {
            for (float passed = 0; passed < seconds - frameLength / 2; passed += frameLength)
                RunFrame(frameLength);
        }

        static void Phase(string message)
        {
            foreach (MonoBehaviour mb in Live(true))
                if (Alive(mb))
                    Call(mb, message);
        }

        static List<MonoBehaviour> Live(bool started)
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && (!started || ((MonoBehaviour)c).started))
                            live.Add((MonoBehaviour)c);
            return live;
        }

        static bool Alive(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            Tuple<Type, string> key = Tuple.Create(type, name);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                        found = m;
            methods[key] = found;
            return found;
        }

        /// <summary>Calls the script's method of that name, private or public, as a message.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value = null)
        {
            MethodInfo method = Method(mb.GetType(), name);
            if (method == null)
                return false;
            try
            {
                method.Invoke(mb, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && Call((MonoBehaviour)c, name, value))
                    received = true;
            return received;
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && Alive(mb))
                Call(mb, "OnEnable");
        }

        internal static void Activate(GameObject go, bool value)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && go.activeInHierarchy == value)
                {
                    if (value)
                        Enable((MonoBehaviour)c);
                    else if (((MonoBehaviour)c).awoken && ((MonoBehaviour)c).enabled)
                    {
                        Call((MonoBehaviour)c, "OnDisable");
                        routines.RemoveAll(r => r.owner == c);
                    }
                }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Activate(child.gameObject, value);
        }

        internal static void Destroy(GameObject go)
        {
            if (!go)
                return;
            foreach (Transform child in go.transform.children.ToArray())
                Destroy(child.gameObject);
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
                {
                    if (Alive((MonoBehaviour)c))
                        Call((MonoBehaviour)c, "OnDisable");
                    Call((MonoBehaviour)c, "OnDestroy");
                    routines.RemoveAll(r => r.owner == c);
                }
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
            invokes.RemoveAll(p => p.owner.gameObject == go);
        }

        internal static void Load(string level)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept)
                    Destroy(go);
            requestedLevel = level;
            int index;
            if (int.TryParse(level, out index))
                Application.level = index;
            Debug.Log("Level requested: " + level);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.wait = routine.body.Current;
            routine.frame = frame;
            if (routine.wait is WaitForSeconds)
                routine.until = Time.time + ((WaitForSeconds)routine.wait).seconds;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (!routines.Contains(routine))
                    continue;
                // Only WaitForSeconds and WaitForEndOfFrame are told apart. Any other yielded
                // value, a started coroutine or an AsyncOperation among them, resumes the routine
                // on the next frame, where Unity waits until that coroutine or operation has
                // finished.
                bool ready = endOfFrame ? routine.wait is WaitForEndOfFrame
                    : !(routine.wait is WaitForEndOfFrame) && routine.frame < frame && (!(routine.wait is WaitForSeconds) || Time.time >= routine.until);
                if (ready)
                    Step(routine);
            }
        }

        /// <summary>
        /// What the engine's serialisation gives a new component: no public field of a string, array,
        /// list, event or serialisable class is left null.
        /// </summary>
        internal static void Deserialize(object target, int depth)
        {
            // Only public fields are filled, and nested objects are made only while depth is below
            // seven. Unity's serialiser also fills private fields marked SerializeField and goes
            // ten levels deep.
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.GetValue(target) != null || t.IsValueType || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))
                    continue;
                if (t == typeof(string))
                    f.SetValue(target, string.Empty);
                else if (t.IsArray)
                    f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsSerializable && !t.IsAbstract && depth < 7)
                {
                    object value = Activator.CreateInstance(t, true);
                    Deserialize(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            copy.name = original.name + "(Clone)";
            // The clone is always made active, even from an inactive original, where Unity's
            // Instantiate gives the clone the original's active state.
            copy.SetActive(true);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name);
            go.activeValue = parent != null && original.activeValue;
            go.tag = original.tag;
            if (original.transform is RectTransform)
                go.AddComponent<RectTransform>();
            go.transform.parentValue = parent;
            if (parent != null)
                parent.children.Add(go.transform);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
                if (!(c is Transform))
                    map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Transform) && t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every field, private and unserialised ones too, is copied by reference,
                        // so an array, list or serialisable object stays shared with the original
                        // and the references inside it are not remapped. Unity's Instantiate
                        // copies only serialised fields and gives the clone copies of its own.
                        object value = f.GetValue(from);
                        Object mapped;
                        if (value is Object && map.TryGetValue((Object)value, out mapped))
                            value = mapped;
                        f.SetValue(to, value);
                    }
        }

        /// <summary>A service object that one kept component carries, made when first asked for.</summary>
        internal static T Service<T>(ref T instance) where T : MonoBehaviour
        {
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }
}
