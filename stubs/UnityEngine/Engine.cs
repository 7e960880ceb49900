// Stand-in for the Unity engine, written for this project from the game scripts' calls: not Unity's code.
// The engine's own part: the frame, the physics step, scene loading and the printed lines. The
// example starts it with the scene table and runs its frames; these are its hooks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances game time by this fixed 1/60 s times timeScale, whatever real time
        /// passes. In Unity, deltaTime follows the measured length of each frame.
        /// </summary>
        internal const float FrameTime = 1f / 60;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static IList<(string name, Action build)> scenes;
        static HashSet<(int, int)> contacts = new HashSet<(int, int)>();
        internal static int activeScene, pendingScene = -1;
        internal static bool loading;
        static bool building;

        // Active objects of the scene (prefabs left out) and their components, in the order made.
        public static IEnumerable<GameObject> Live() => objects.Where(g => !g.prefab && !g.destroyed && g.activeInHierarchy).ToList();
        public static IEnumerable<Component> Components => Live().SelectMany(g => g.components).ToList();

        public static void Start(IList<(string name, Action build)> sceneTable)
        {
            scenes = sceneTable;
            objects.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            contacts.Clear();
            quit = loading = false;
            pendingScene = -1;
            Time.Reset();
            Input.Reset();
            Random.Reset();
            PlayerPrefs.Load();
            Load(0, false);
        }

        // A prefab sits outside the scene: no frame callbacks, not found, only copied.
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Frame()
        {
            loading = pendingScene >= 0;
            Time.Step();
            Wake();
            foreach (var b in Behaviours())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            Physics();
            foreach (var b in Behaviours()) if (b.started && Runs(b)) Send(b, "Update");
            foreach (var b in Behaviours()) if (Runs(b)) Send(b, "OnGUI");
            foreach (var call in invokes.ToList())
            {
                call.time -= Time.deltaTime;
                if (call.time > 0) continue;
                if (call.repeat >= 0) call.time += call.repeat; else invokes.Remove(call);
                if (call.target.destroyed) invokes.Remove(call); else Send(call.target, call.method);
            }
            foreach (var o in destroyQueue.ToList())
                if (o is GameObject g) Remove(g);
                else if (o is Component c && !c.destroyed)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            destroyQueue.Clear();
            Input.EndFrame();
            if (loading) Load(pendingScene, true);
        }

        static List<MonoBehaviour> Behaviours() => Components.OfType<MonoBehaviour>().ToList();
        static bool Runs(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        // Awake (and an AudioSource's play on awake) once an object is made and active.
        internal static void Wake()
        {
            if (building) return;
            foreach (var c in Components.OfType<Behaviour>().Where(b => !b.awoken))
            {
                c.awoken = true;
                if (c is MonoBehaviour b) Send(b, "Awake");
                else if (c is AudioSource source && source.clip) source.Play();
            }
        }

        static void Physics()
        {
            foreach (var body in Components.OfType<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            // Any two enabled circles on different objects that start to overlap send
            // OnTriggerEnter2D to every script on both, once until they part. Unity also needs a
            // trigger collider and a Rigidbody2D on one side, and its bodies fall under gravity,
            // which this step never applies.
            var colliders = Components.OfType<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector2 apart = a.transform.position - b.transform.position;
                    if (a.gameObject == b.gameObject || apart.magnitude >= a.radius + b.radius) continue;
                    var pair = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                    now.Add(pair);
                    if (contacts.Contains(pair)) continue;
                    Touch(a.gameObject, b);
                    Touch(b.gameObject, a);
                }
            contacts = now;
        }

        static void Touch(GameObject go, Collider2D other)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter2D", other);
        }

        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            var method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
            if (method == null) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, an exception in a script is logged and the frame goes on.
                Print($"error: {e.InnerException.GetType().Name}: {e.InnerException.Message} ({target.GetType().Name}.{message})");
            }
        }

        internal static void Request(int index)
        {
            if (index >= 0 && index < scenes.Count) pendingScene = index;
            else Debug.LogError($"Scene with build index {index} couldn't be loaded");
        }

        internal static int IndexOf(string name)
        {
            for (int i = 0; i < scenes.Count; i++) if (scenes[i].name == name) return i;
            return -1;
        }

        // Destroys all but the kept objects, builds the scene, then tells every behaviour.
        static void Load(int index, bool notify)
        {
            pendingScene = -1;
            loading = false;
            foreach (var g in objects.ToList()) if (!Root(g).kept) Remove(g);
            activeScene = index;
            Time.timeSinceLevelLoad = 0;
            Print($"scene: {scenes[index].name} ({index})");
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            Wake();
            if (notify) foreach (var b in Behaviours()) Send(b, "OnLevelWasLoaded", index);
        }

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            g.transform.SetParent(null);
            objects.Remove(g);
        }

        // A copy with its children and components; public fields copied, references into the
        // copied hierarchy pointed at the copy.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from)
                    foreach (var field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        var value = field.GetValue(from);
                        if (value is Array array)
                        {
                            array = (Array)array.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (array.GetValue(i) is Object o && map.TryGetValue(o, out var mapped)) array.SetValue(mapped, i);
                            value = array;
                        }
                        else if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                        field.SetValue(pair.Value, value);
                    }
            if (parent == null) copy.transform.localPosition = original.transform.position;
            else copy.transform.SetParent(parent);
            Wake();
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var component = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(component);
                map[c] = component;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform);
            return go;
        }

        internal static void Print(string line) => Console.WriteLine(line);

        internal class Invocation
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public float time;
            public readonly float repeat;

            public Invocation(MonoBehaviour target, string method, float time, float repeat)
            {
                this.target = target;
                this.method = method;
                this.time = time;
                this.repeat = repeat;
            }
        }
    }
}
