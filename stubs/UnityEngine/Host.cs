// Stand-in for Unity's player loop, driven by the host: scenes, assets, resources, frames, messages, triggers, destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Host {
        public const float FrameStep = 1f / 30f;

        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static int activeScene = -1;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<(int index, LoadSceneMode mode, AsyncOperation op, int frame)> loads = new();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static List<GameObject> built;   // objects made by the scene builder running now, else null
        static bool assetMode, inFrame;
        static int loading;

        public static bool MouseButton { get; set; }
        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> Objects => live.ToArray();

        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        // Objects made inside build() are prefab assets: never awake, never found, kept across loads.
        public static void BuildAssets(Action build) {
            assetMode = true;
            try { build(); } finally { assetMode = false; }
        }

        public static void RegisterResource(string path, Object asset) => resources[path] = asset;

        public static void Shutdown() => PlayerPrefs.Save();

        // One frame: Start, Update, coroutines, triggers, destruction, scene loads, then time moves on.
        public static void Frame() {
            if (inFrame) throw new InvalidOperationException("Host.Frame is already running");
            inFrame = true;
            Time.frameCount++;
            Input.BeginFrame();
            try {
                foreach (var mb in Behaviours())
                    if (mb.onEnabled && !mb.started && !mb.dead) {
                        mb.started = true;
                        if (Send(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
                    }
                foreach (var mb in Behaviours())
                    if (mb.onEnabled && mb.started && !mb.dead) Send(mb, "Update");
                Coroutine.RunAll();
                CheckTriggers();
                FlushDestroyed();
                for (int i; (i = loads.FindIndex(l => l.frame <= Time.frameCount)) >= 0;) {
                    var l = loads[i];
                    loads.RemoveAt(i);
                    Load(l.index, l.mode, l.op);
                }
                FlushDestroyed();
            } finally {
                inFrame = false;
                Time.Advance();
            }
        }

        // Drops every object, scene, resource, listener and engine static so a test can start over.
        public static void Reset() {
            foreach (var go in live.ToArray())
                if (go.transform.parent is null) Kill(go);
            live.Clear();
            resources.Clear();
            scenes.Clear();
            doomed.Clear();
            loads.Clear();
            touching.Clear();
            Coroutine.all.Clear();
            built = null;
            assetMode = inFrame = false;
            loading = 0;
            activeScene = -1;
            MouseButton = QuitRequested = false;
            Time.Reset();
            Input.Reset();
            Random.Reset();
            QualitySettings.Reset();
            Application.Reset();
            PlayerPrefs.Reset();
        }

        internal static void Register(GameObject go) {
            if (assetMode) {
                go.asset = true;
                return;
            }
            live.Add(go);
            if (built != null) {
                go.deferred = true;
                built.Add(go);
            }
        }

        // LoadScene inside a frame (or a load) waits for the end of the frame; async loads for the next frame.
        internal static void LoadScene(int index, LoadSceneMode mode, AsyncOperation op) {
            // Outside a frame and a load, the scene is built before LoadScene returns; Unity's
            // LoadScene always finishes loading in the next frame.
            if (op == null && !inFrame && loading == 0) {
                Load(index, mode, null);
                FlushDestroyed();
            }
            else loads.Add((index, mode, op, op == null && inFrame ? Time.frameCount : Time.frameCount + 1));
        }

        static void Load(int index, LoadSceneMode mode, AsyncOperation op) {
            loading++;
            try {
                if (!scenes.TryGetValue(index, out var build)) {
                    Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not registered");
                    return;
                }
                if (mode == LoadSceneMode.Single) {
                    foreach (var go in live.ToArray())
                        if (go.transform.parent is null && !go.kept) Kill(go);
                    activeScene = index;
                }
                var made = built = new List<GameObject>();
                try { build(); } finally { built = null; }
                // Awake then OnEnable, object by object in creation order, once the whole scene exists.
                foreach (var go in made) go.deferred = false;
                foreach (var go in made)
                    foreach (var c in go.components.ToArray()) Refresh(c);
            } finally {
                loading--;
                if (op != null) op.isDone = true;
            }
        }

        // Brings a GameObject's behaviours (and its children's) in line with its active state.
        internal static void Refresh(GameObject go) {
            foreach (var c in go.components.ToArray()) Refresh(c);
            foreach (var t in go.transform.children.ToArray()) Refresh(t.gameObject);
        }

        internal static void Refresh(Component c) {
            if (!(c is MonoBehaviour mb) || mb.dead || mb.gameObject.deferred) return;
            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.awoken) {
                mb.awoken = true;
                Send(mb, "Awake");
                active = mb.gameObject.activeInHierarchy;
            }
            bool on = active && mb.enabledSelf && !mb.dead;
            if (on != mb.onEnabled) {
                mb.onEnabled = on;
                Send(mb, on ? "OnEnable" : "OnDisable");
            }
            if (!active) Coroutine.StopAll(mb);
        }

        // Calls the most derived declaration of a message, at any visibility; exceptions are logged.
        internal static object Send(MonoBehaviour mb, string name, params object[] args) {
            var type = mb.GetType();
            if (!messages.TryGetValue((type, name), out var method)) {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                messages[(type, name)] = method;
            }
            try {
                return method?.Invoke(mb, args);
            } catch (TargetInvocationException e) {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static List<MonoBehaviour> Behaviours() => live.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToList();

        internal static void Destroy(Object obj) {
            doomed.Add(obj);
            // Outside a frame the object goes at once; Unity's Destroy always waits until the
            // current Update loop is over.
            if (!inFrame && loading == 0) FlushDestroyed();
        }

        static void FlushDestroyed() {
            while (doomed.Count > 0) {
                var batch = doomed.ToArray();
                doomed.Clear();
                foreach (var o in batch) Kill(o);
            }
        }

        static void Kill(Object obj) {
            if (obj.dead) return;
            switch (obj) {
                case GameObject go:
                    foreach (var t in go.transform.children.ToArray()) Kill(t.gameObject);
                    foreach (var c in go.components.ToArray()) Kill(c);
                    go.transform.dead = go.dead = true;
                    go.transform.Attach(null);
                    live.Remove(go);
                    break;
                case Transform _:
                    return;   // a Transform goes with its GameObject only
                case Component c:
                    if (c is MonoBehaviour mb) {
                        if (mb.onEnabled) {
                            mb.onEnabled = false;
                            Send(mb, "OnDisable");
                        }
                        if (mb.awoken) Send(mb, "OnDestroy");
                        Coroutine.StopAll(mb);
                    }
                    c.gameObject.components.Remove(c);
                    c.dead = true;
                    break;
                default:
                    obj.dead = true;
                    break;
            }
        }

        // Axis-aligned boxes of Collider.size around the transforms' positions; one of a pair must be a trigger.
        static void CheckTriggers() {
            var colliders = live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++) {
                    Collider a = colliders[i], b = colliders[j];
                    // No Rigidbody is needed here; in Unity a trigger pair only gets messages when
                    // one side has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b)) now.Add((a, b));
                }
            var before = touching;
            touching = now;
            foreach (var p in now)
                if (!before.Contains(p)) Touch(p.Item1, p.Item2, "OnTriggerEnter");
            // A pair that ends because one side was destroyed or deactivated gets no exit, as in Unity.
            foreach (var p in before)
                if (!now.Contains(p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy)
                    Touch(p.Item1, p.Item2, "OnTriggerExit");
        }

        static bool Overlap(Collider a, Collider b) {
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        static void Touch(Collider a, Collider b, string message) {
            foreach (var mb in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(mb, message, b);
            foreach (var mb in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(mb, message, a);
        }
    }
}
