// A plain stand-in for the Unity engine (not Unity's code): the scene and the frame loop that a host drives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The current scene. The host builds scenes through Builder and runs Frame.</summary>
    public static class World
    {
        static List<GameObject> objects = new List<GameObject>();
        static HashSet<long> touching = new HashSet<long>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static string pendingScene;

        /// <summary>Builds the named scene into the new, empty scene; false when there is no such scene.</summary>
        public static Func<string, bool> Builder;
        public static string SceneName { get; private set; }
        /// <summary>The clips heard, in order; the host reads and clears it.</summary>
        public static readonly List<string> Heard = new List<string>();
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>The engine as a new run finds it: no scene, no input, time 0, full volume.</summary>
        public static void Reset()
        {
            objects = new List<GameObject>();
            touching.Clear();
            destroyQueue.Clear();
            Heard.Clear();
            pendingScene = null;
            SceneName = null;
            Time.time = 0;
            Input.Reset();
            Application.quitRequested = false;
            AudioListener.volume = 1;
        }

        internal static void Add(GameObject go) => objects.Add(go);

        /// <summary>A template: it leaves the scene and takes no part in frames, clicks or collisions.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        /// <summary>Replaces the whole scene by the named one and starts it; false, and the scene stays, when there is none.</summary>
        public static bool Load(string name)
        {
            List<GameObject> old = objects;
            objects = new List<GameObject>();
            if (Builder == null || !Builder(name))
            {
                objects = old;
                return false;
            }
            foreach (GameObject go in old) go.destroyed = true;
            touching.Clear();
            destroyQueue.Clear();
            SceneName = name;
            AwakeAndStart();
            return true;
        }

        /// <summary>One frame: Awake and Start where due, Update, bodies and collisions, Destroy, then a scene load.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            AwakeAndStart();
            for (int i = 0, n = objects.Count; i < n; i++)
                foreach (MonoBehaviour b in Scripts(objects[i]))
                    if (b.started) b.Send("Update");
            Physics(deltaTime);
            Input.EndFrame();
            foreach (GameObject go in destroyQueue) go.destroyed = true;
            destroyQueue.Clear();
            objects.RemoveAll(go => go.destroyed);
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        // All Awakes before the first Start; an object made in a Start is started in the same pass.
        static void AwakeAndStart()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.activeSelf && !go.destroyed) go.Awake();
            for (int i = 0; i < objects.Count; i++)
                foreach (MonoBehaviour b in Scripts(objects[i]))
                    if (!b.started)
                    {
                        b.started = true;
                        b.Send("Start");
                    }
        }

        // The scripts of an active object, read one by one, so that one deactivated meanwhile is passed over.
        static IEnumerable<MonoBehaviour> Scripts(GameObject go)
        {
            for (int i = 0; i < go.components.Count; i++)
                if (go.components[i] is MonoBehaviour b && go.activeSelf && !go.destroyed) yield return b;
        }

        internal static IEnumerable<BoxCollider2D> Colliders() =>
            objects.Where(go => go.activeSelf && !go.destroyed && !(go.box is null)).Select(go => go.box);

        static long Cell(int x, int y) => ((long)x << 32) | (uint)y;

        static void Physics(float dt)
        {
            foreach (GameObject go in objects)
            {
                Rigidbody2D rb = go.body;
                if (rb is null || !go.activeSelf || go.destroyed) continue;
                rb.velocity += new Vector2(0, -9.81f * rb.gravityScale * dt);
                go.transform.position += (Vector3)(rb.velocity * dt);
            }

            // Boxes sorted into cells of one unit, so that each body meets only its neighbours.
            var cells = new Dictionary<long, List<BoxCollider2D>>();
            var bodies = new List<BoxCollider2D>();
            foreach (BoxCollider2D c in Colliders())
            {
                var b = c.Box();
                for (int x = (int)Math.Floor(b.minX); x <= (int)Math.Floor(b.maxX); x++)
                    for (int y = (int)Math.Floor(b.minY); y <= (int)Math.Floor(b.maxY); y++)
                    {
                        if (!cells.TryGetValue(Cell(x, y), out var list)) cells[Cell(x, y)] = list = new List<BoxCollider2D>();
                        list.Add(c);
                    }
                if (!(c.gameObject.body is null)) bodies.Add(c);
            }

            var now = new HashSet<long>();
            var entered = new List<(GameObject, GameObject)>();
            foreach (BoxCollider2D body in bodies)
            {
                var a = body.Box();
                for (int x = (int)Math.Floor(a.minX); x <= (int)Math.Floor(a.maxX); x++)
                    for (int y = (int)Math.Floor(a.minY); y <= (int)Math.Floor(a.maxY); y++)
                        foreach (BoxCollider2D other in cells[Cell(x, y)])
                        {
                            if (ReferenceEquals(other, body)) continue;
                            var b = other.Box();
                            if (!(a.minX < b.maxX && b.minX < a.maxX && a.minY < b.maxY && b.minY < a.maxY)) continue;
                            int lo = Math.Min(body.gameObject.id, other.gameObject.id), hi = Math.Max(body.gameObject.id, other.gameObject.id);
                            long key = ((long)lo << 32) | (uint)hi;
                            if (now.Add(key) && !touching.Contains(key)) entered.Add((body.gameObject, other.gameObject));
                        }
            }
            touching = now;
            // Every contact of the step is told to both sides, even where a script destroyed one of them.
            foreach (var (first, second) in entered)
            {
                foreach (Component c in first.components.ToArray())
                    if (c is MonoBehaviour m) m.Send("OnCollisionEnter2D", new Collision2D(second));
                foreach (Component c in second.components.ToArray())
                    if (c is MonoBehaviour m) m.Send("OnCollisionEnter2D", new Collision2D(first));
            }
        }
    }
}
