// Host side of the engine stand-in, not Unity API: it does the Unity player's part. It holds the
// level's objects, a builder per level, the mouse held on an object, and runs a frame: new Starts,
// mouse messages, Updates, coroutines and Invokes, physics, then destroys and a level load. An
// exception in a message is printed as an error and counted, and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike the Unity player, which steps physics and sends trigger messages before mouse events
    /// and Update, a frame here sends them after Update, coroutines and Invokes, and there is no
    /// FixedUpdate or LateUpdate pass.
    /// </summary>
    public static class EngineHost
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wake;
            public int frame;
        }

        const float gravity = 9.81f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static GameObject pressed;
        static bool pressing;
        static bool releasing;
        static int frame;

        /// <summary>
        /// Errors printed so far: exceptions in messages and messages with no receiver.
        /// </summary>
        public static int errors;

        public static void Register(int level, Action build)
        {
            builders[level] = build;
        }

        /// <summary>
        /// Takes an object and its children out of the level, to be copied in by Instantiate.
        /// </summary>
        public static GameObject Prefab(GameObject original)
        {
            objects.Remove(original);
            foreach (Transform child in original.transform.children)
            {
                Prefab(child.gameObject);
            }
            return original;
        }

        /// <summary>
        /// Puts the pointer on the object and presses; false when it has no collider to take it.
        /// </summary>
        public static bool Press(GameObject target)
        {
            if (target.GetComponent<Collider>() == null && target.GetComponent<Collider2D>() == null)
            {
                return false;
            }
            Hold(target.transform.position);
            pressed = target;
            pressing = true;
            return true;
        }

        /// <summary>
        /// Moves the pointer to a world point.
        /// </summary>
        public static void Hold(Vector3 world)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(world);
        }

        public static void Release()
        {
            releasing = true;
        }

        public static void Error(string message)
        {
            errors++;
            Console.WriteLine("Error: " + message);
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (MonoBehaviour behaviour in Behaviours(objects[i]))
                {
                    if (!behaviour.started && behaviour.enabled)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start", null);
                    }
                }
            }
            if (pressed != null)
            {
                Mouse(pressing ? "OnMouseDown" : "OnMouseDrag");
                if (releasing)
                {
                    Mouse("OnMouseUp");
                }
            }
            if (releasing)
            {
                pressed = null;
            }
            pressing = releasing = false;
            foreach (GameObject o in objects.ToArray())
            {
                foreach (MonoBehaviour behaviour in Behaviours(o))
                {
                    if (behaviour.started && behaviour.enabled)
                    {
                        Call(behaviour, "Update", null);
                    }
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.frame < frame && Time.time >= routine.wake)
                {
                    Step(routine);
                }
            }
            foreach (var invoke in invokes.ToArray())
            {
                if (Time.time >= invoke.at)
                {
                    invokes.Remove(invoke);
                    if (!invoke.owner.destroyed)
                    {
                        Call(invoke.owner, invoke.method, null);
                    }
                }
            }
            Physics(seconds);
            foreach (var destroy in destroys.ToArray())
            {
                if (Time.time >= destroy.at)
                {
                    destroys.Remove(destroy);
                    Remove(destroy.target);
                }
            }
            if (Application.pendingLevel >= 0)
            {
                Load(Application.pendingLevel);
            }
        }

        static MonoBehaviour[] Behaviours(GameObject o)
        {
            return o.components.OfType<MonoBehaviour>().ToArray();
        }

        static void Mouse(string method)
        {
            foreach (MonoBehaviour behaviour in Behaviours(pressed))
            {
                if (behaviour.enabled)
                {
                    Call(behaviour, method, null);
                }
            }
        }

        internal static bool Broadcast(GameObject target, string method, object argument)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in Behaviours(target))
            {
                received |= Call(behaviour, method, argument);
            }
            return received;
        }

        /// <summary>
        /// Calls the named method, whatever its access; false when the behaviour has none.
        /// </summary>
        static bool Call(MonoBehaviour target, string method, object argument)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                info = type.GetMethods(all).FirstOrDefault(m => m.Name == method);
                methods[(type, method)] = info;
            }
            if (info == null)
            {
                return false;
            }
            try
            {
                info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (Exception e)
            {
                Error(type.Name + "." + method + ": " + Describe(e));
            }
            return true;
        }

        static string Describe(Exception e)
        {
            if (e is TargetInvocationException)
            {
                e = e.InnerException;
            }
            return e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: null resumes it next frame, WaitForSeconds after the
        /// wait.
        /// </summary>
        static void Step(Routine routine)
        {
            routine.frame = frame;
            bool more;
            try
            {
                more = !routine.owner.destroyed && routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Error(routine.owner.GetType().Name + " coroutine: " + Describe(e));
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            // Any yielded value other than WaitForSeconds resumes on the next frame, so yielding
            // Unity's other instructions, such as WaitForEndOfFrame or another coroutine, does not
            // wait for them as Unity does.
            routine.wake = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }

        /// <summary>
        /// Rigidbody2Ds that are not kinematic fall; two colliders of one kind that start to overlap,
        /// one of them with a rigidbody, send the trigger message to both objects.
        /// </summary>
        static void Physics(float seconds)
        {
            var colliders = new List<Component>();
            foreach (GameObject o in objects)
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null && !body.isKinematic)
                {
                    // Gravity is a fixed 9.81 downward, stepped with each frame's own time and
                    // with no gravity scale, whereas Unity's 2D physics steps at a fixed timestep
                    // and multiplies by the body's gravityScale.
                    body.fallSpeed += gravity * seconds;
                    o.transform.position = o.transform.position - new Vector3(0f, body.fallSpeed * seconds);
                }
                colliders.AddRange(o.components.Where(c => c is Collider || c is Collider2D));
            }
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Component a = colliders[i], b = colliders[j];
                    bool flat = a is Collider2D;
                    // No trigger flag is read: any overlapping pair of one kind with a body on
                    // either side gets the trigger message, whereas Unity sends OnTriggerEnter
                    // only when one of the colliders is a trigger and collision messages
                    // otherwise.
                    if (flat != b is Collider2D || a.gameObject == b.gameObject
                        || !HasBody(a, flat) && !HasBody(b, flat) || !Overlap(a, b, flat))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        string message = flat ? "OnTriggerEnter2D" : "OnTriggerEnter";
                        Broadcast(a.gameObject, message, b);
                        Broadcast(b.gameObject, message, a);
                    }
                }
            }
            touching = now;
        }

        static bool HasBody(Component collider, bool flat)
        {
            return flat ? collider.GetComponent<Rigidbody2D>() != null : collider.GetComponent<Rigidbody>() != null;
        }

        static bool Overlap(Component a, Component b, bool flat)
        {
            Bounds(a, out Vector3 centreA, out Vector3 halfA);
            Bounds(b, out Vector3 centreB, out Vector3 halfB);
            return Math.Abs(centreA.x - centreB.x) < halfA.x + halfB.x
                && Math.Abs(centreA.y - centreB.y) < halfA.y + halfB.y
                && (flat || Math.Abs(centreA.z - centreB.z) < halfA.z + halfB.z);
        }

        /// <summary>
        /// The collider's box about its object's world position, scaled with the object.
        /// </summary>
        static void Bounds(Component collider, out Vector3 centre, out Vector3 half)
        {
            Vector3 size, offset = Vector3.zero;
            if (collider is BoxCollider box)
            {
                size = box.size;
            }
            else if (collider is CircleCollider2D circle)
            {
                size = new Vector3(2f * circle.radius, 2f * circle.radius);
            }
            else
            {
                Vector2[] points = ((EdgeCollider2D)collider).points;
                var min = new Vector3(points.Min(p => p.x), points.Min(p => p.y));
                var max = new Vector3(points.Max(p => p.x), points.Max(p => p.y));
                size = max - min;
                offset = (min + max) * 0.5f;
            }
            Vector3 scale = collider.transform.lossyScale;
            Vector3 scaled = Vector3.Scale(scale, size) * 0.5f;
            half = new Vector3(Math.Abs(scaled.x), Math.Abs(scaled.y), Math.Abs(scaled.z));
            centre = collider.transform.position + Vector3.Scale(scale, offset);
        }

        /// <summary>
        /// Destroys at once, with children and components; behaviours get OnDisable first.
        /// </summary>
        static void Remove(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            if (target is GameObject o)
            {
                foreach (Transform child in o.transform.children.ToArray())
                {
                    Remove(child.gameObject);
                }
                // Only OnDisable is sent; Unity also sends OnDestroy to each destroyed behaviour,
                // which never happens here.
                foreach (MonoBehaviour behaviour in Behaviours(o))
                {
                    Disable(behaviour);
                }
                o.components.ForEach(c => c.destroyed = true);
                o.transform.parentTransform?.children.Remove(o.transform);
                objects.Remove(o);
            }
            else
            {
                var component = (Component)target;
                if (component is MonoBehaviour behaviour)
                {
                    Disable(behaviour);
                }
                component.gameObject.components.Remove(component);
            }
            target.destroyed = true;
        }

        static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour.enabled)
            {
                Call(behaviour, "OnDisable", null);
            }
        }

        static void Load(int level)
        {
            Application.pendingLevel = -1;
            // Every root object goes, with no way for one to be kept across the load as Unity
            // allows.
            foreach (GameObject o in objects.ToArray())
            {
                if (o.transform.parent == null)
                {
                    Remove(o);
                }
            }
            destroys.Clear();
            routines.Clear();
            invokes.Clear();
            touching.Clear();
            pressed = null;
            Application.loadedLevel = level;
            Debug.Log("Level " + level + " loaded");
            if (builders.TryGetValue(level, out Action build))
            {
                build();
            }
        }
    }
}
