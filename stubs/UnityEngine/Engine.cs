// Stand-in for the Unity engine, which can't be had here: the player loop. The host (example/)
// registers its scenes, steps frames and delivers taps through it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> toDestroy = new List<GameObject>();
        internal static string sceneToLoad;
        static bool loading;
        static double time;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Timer> timers = new List<Timer>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        class Timer
        {
            public double due;
            public MonoBehaviour owner;
            public Action action;
            public string invoke;
        }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// A template object outside the scene, as a prefab is.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// A touch: OnMouseDown reaches only objects that have a Collider2D.
        /// </summary>
        public static void Tap(GameObject target)
        {
            if (target.GetComponent<Collider2D>() != null)
                target.SendMessage("OnMouseDown", null);
        }

        /// <summary>
        /// One frame: pending Starts, Updates, due Invokes and coroutines, triggers, then the
        /// destroys and the scene load of the frame.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>());
            foreach (MonoBehaviour script in scripts)
                if (script != null && script.awoken && !script.started && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Send(script, "Start", null);
                }
            foreach (MonoBehaviour script in scripts)
                if (script != null && script.started && script.gameObject.activeInHierarchy)
                    Send(script, "Update", null);
            for (Timer next = NextTimer(); next != null; next = NextTimer())
            {
                timers.Remove(next);
                if (next.owner != null)
                    next.action();
            }
            CheckTriggers();
            foreach (GameObject gameObject in toDestroy)
                MarkDestroyed(gameObject);
            toDestroy.Clear();
            if (sceneToLoad != null)
                Load();
        }

        static Timer NextTimer()
        {
            Timer next = null;
            foreach (Timer timer in timers)
                if (timer.due <= time && (next == null || timer.due < next.due))
                    next = timer;
            return next;
        }

        /// <summary>
        /// invoke names the method of an Invoke; a coroutine's step has none.
        /// </summary>
        internal static void Schedule(MonoBehaviour owner, float delay, Action action, string invoke = null)
        {
            timers.Add(new Timer { due = time + delay, owner = owner, action = action, invoke = invoke });
        }

        internal static void Cancel(MonoBehaviour owner, string invoke)
        {
            timers.RemoveAll(timer => timer.owner == owner && timer.invoke == invoke);
        }

        /// <summary>
        /// Unlike Unity, which needs a Rigidbody2D on one of the pair and also sends
        /// OnTriggerEnter2D to the other object, this stub tests every pair without physics bodies,
        /// sends the message only to the trigger's object, and sends no OnTriggerStay2D or
        /// OnTriggerExit2D.
        /// </summary>
        static void CheckTriggers()
        {
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D trigger in colliders)
                foreach (Collider2D other in colliders)
                    if (trigger.isTrigger && other.gameObject != trigger.gameObject && Overlap((BoxCollider2D)trigger, (BoxCollider2D)other))
                    {
                        now.Add((trigger, other));
                        if (!touching.Contains((trigger, other)))
                            trigger.gameObject.SendMessage("OnTriggerEnter2D", other);
                    }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            // Sizes are compared without the transform's scale, unlike Unity, where a
            // BoxCollider2D's size is scaled by its transform.
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
        }

        static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
                component.destroyed = true;
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
                MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Replaces the scene: creates all its objects, then runs Awake in creation order.
        /// </summary>
        static void Load()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject gameObject in objects.ToArray())
                MarkDestroyed(gameObject);
            timers.Clear();
            touching.Clear();
            loading = true;
            scenes[name]();
            loading = false;
            foreach (GameObject gameObject in objects.ToArray())
                Awake(gameObject);
        }

        /// <summary>
        /// Runs the pending Awake of the scripts on a scene object and its children, once they are active.
        /// </summary>
        internal static void Awake(GameObject gameObject)
        {
            if (loading || !gameObject.inScene || !gameObject.activeInHierarchy)
                return;
            foreach (Component component in gameObject.components.ToArray())
                if (component is MonoBehaviour script && !script.awoken)
                {
                    script.awoken = true;
                    Send(script, "Awake", null);
                }
            foreach (Transform child in gameObject.transform.children.ToArray())
                Awake(child.gameObject);
        }

        /// <summary>
        /// Unlike Unity's Instantiate, which copies only serialized fields and points references
        /// inside the copied hierarchy at the new copies, this copies every instance field, private
        /// ones too, and leaves references pointing at the originals.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                    continue;
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject).transform.SetParent(copy.transform);
            return copy;
        }

        internal static void Send(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (method != null)
                    method.Invoke(script, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
