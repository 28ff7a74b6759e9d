// The host loop of the engine stand-in (not engine API): it keeps the scene's objects and running
// coroutines and drives the lifecycle as the engine does. Awake and OnEnable run when a component's
// object is or becomes active (OnEnable again on each reactivation), Start before the first Update,
// then Update on every active, enabled MonoBehaviour, then the due coroutines resume. Deactivating an
// object stops its coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Methods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
            public string invoked;
        }

        // Empties the scene and sets time and input back, so that a new scene starts afresh.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            Time.deltaTime = Time.time = 0;
            Time.timeScale = 1;
            hardInput.SetHeld();
        }

        // One frame of deltaTime seconds of real time; game time runs at Time.timeScale.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var due = coroutines.ToList();
            var behaviours = Live<MonoBehaviour>().Where(b => b.live).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.live))
                Call(behaviour, "Update");
            foreach (var coroutine in due.Where(c => c.resumeAt <= Time.time && coroutines.Contains(c)))
                Step(coroutine);
        }

        // Every component of type T on an object that is active in the hierarchy.
        internal static IEnumerable<T> Live<T>() where T : Component => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

        // Runs Awake and OnEnable on the behaviours below root that have become active, and stops the
        // coroutines of those that no longer are.
        internal static void Refresh(GameObject root)
        {
            foreach (var behaviour in root.components.OfType<MonoBehaviour>().ToList())
            {
                var live = root.activeInHierarchy && behaviour.enabled;
                if (live == behaviour.live) continue;
                behaviour.live = live;
                if (!live)
                {
                    coroutines.RemoveAll(c => c.owner == behaviour);
                    continue;
                }
                if (!behaviour.awake)
                {
                    behaviour.awake = true;
                    Call(behaviour, "Awake");
                }
                Call(behaviour, "OnEnable");
            }
            foreach (var child in root.transform.children.ToList())
                Refresh(child.gameObject);
        }

        // Runs the coroutine to its next yield and sets when it resumes.
        internal static void Step(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (!coroutine.routine.MoveNext() || !coroutine.owner.live) return;
            coroutine.resumeAt = Time.time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            coroutines.Add(coroutine);
        }

        internal static void Call(MonoBehaviour behaviour, string method) => behaviour.GetType().GetMethod(method, Methods, System.Type.EmptyTypes)?.Invoke(behaviour, null);
    }
}
