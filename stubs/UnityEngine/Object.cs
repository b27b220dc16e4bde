// Stand-in for the Unity engine's object model, which these machines lack: objects, components,
// behaviours, messages and coroutines, only as far as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool alive => !destroyed;

        // Like the engine's objects, a missing or destroyed one tests false.
        public static implicit operator bool(Object o) => (object)o != null && o.alive;

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Host.doomed.Add(obj);
        }

        public static Object Instantiate(Object original)
        {
            var source = (GameObject)original;
            // The clone is always active, even when the original is inactive as the test's bullet
            // is. Unity gives the copy of an inactive object the same inactive state.
            var copy = new GameObject(source.name + "(Clone)");
            copy.components.Clear();
            foreach (Component c in source.components)
                copy.components.Add(c.CopyTo(copy));
            return copy;
        }

        public static Object FindObjectOfType(Type type) =>
            Host.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public Transform transform => GetComponent<Transform>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Host.objects.Add(this);
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T && c);

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Deactivating sends nothing here. Unity also sends OnDisable when an active object is
        /// deactivated.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeSelf;
            activeSelf = value;
            if (value && !wasActive)
                Send("OnEnable", null);
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Send(methodName, value))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Send(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= behaviour.Call(methodName, value);
            return received;
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool alive => !destroyed && gameObject.alive;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Host.coroutines)
                if (coroutine.owner == this)
                    coroutine.done = true;
        }

        // Calls a message by name, with or without its parameter; one that returns IEnumerator runs
        // as a coroutine.
        internal bool Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
                return false;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                StartCoroutine(routine);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Runs at once to its first yield, then at most one step a frame: after null the next frame,
    // after WaitForSeconds once the clock has passed it, after a Coroutine once that one has ended.
    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        object wait;
        float until;
        int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool ready => !done && Host.frame > frame && (wait is Coroutine inner ? inner.done : Time.time >= until - 0.0001f);

        internal void Step()
        {
            frame = Host.frame;
            // A coroutine ends only when its owner is missing or destroyed. Unity also stops a
            // behaviour's coroutines when its object is deactivated, which this stub does not.
            done = !owner || !routine.MoveNext();
            if (done)
                return;
            wait = routine.Current;
            until = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }
}
