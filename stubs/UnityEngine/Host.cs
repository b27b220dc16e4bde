// Stand-in for the Unity engine's player loop: the handles by which a host (the example or a test)
// drives frames, reports contacts, holds keys, clicks, reads the buttons drawn and starts anew.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int frame;
        internal static Vector3? click;

        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // The buttons drawn in the last frame.
        public static readonly List<(Rect rect, string text, GUIStyle style)> buttons = new List<(Rect, string, GUIStyle)>();

        // Starts a new world: no objects, the clock at zero, no saved prefs, the device held flat.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            keys.Clear();
            buttons.Clear();
            frame = 0;
            click = null;
            PlayerPrefs.DeleteAll();
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Input.acceleration = new Vector3(0, 0, -1);
            Application.loadedLevelName = null;
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 0.0001f; t += Time.deltaTime)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour b in Behaviours(false))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in Behaviours(true))
                b.Call("FixedUpdate");
            foreach (Rigidbody body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(r => r && !r.isKinematic))
            {
                body.velocity = body.velocity + Physics.gravity * Time.deltaTime;
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            foreach (MonoBehaviour b in Behaviours(true))
                b.Call("Update");
            for (int i = 0; i < coroutines.Count; i++)
                if (coroutines[i].ready)
                    coroutines[i].Step();
            coroutines.RemoveAll(c => c.done);
            buttons.Clear();
            foreach (MonoBehaviour b in Behaviours(true))
                b.Call("OnGUI");
            click = null;
            foreach (Object obj in doomed.ToList())
                Remove(obj);
            doomed.Clear();
            if (Application.levelToLoad != null)
            {
                objects.ToList().ForEach(Remove);
                Application.loadedLevelName = Application.levelToLoad;
                Application.levelToLoad = null;
            }
        }

        static List<MonoBehaviour> Behaviours(bool started) =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.started == started && b).ToList();

        static void Remove(Object obj)
        {
            var gameObject = (GameObject)obj;
            if (!gameObject)
                return;
            objects.Remove(gameObject);
            gameObject.Send("OnDestroy", null);
            gameObject.destroyed = true;
        }

        // Reports a contact to target: it gets OnCollisionEnter with other's collider, unless either
        // collider is missing or disabled.
        public static void CollisionEnter(GameObject target, GameObject other) => Contact(target, other, "OnCollisionEnter", true);

        public static void CollisionExit(GameObject target, GameObject other) => Contact(target, other, "OnCollisionExit", true);

        public static void TriggerEnter(GameObject target, GameObject other) => Contact(target, other, "OnTriggerEnter", false);

        static void Contact(GameObject target, GameObject other, string message, bool collision)
        {
            Collider mine = target.GetComponent<Collider>(), theirs = other.GetComponent<Collider>();
            if (target.activeSelf && mine && mine.enabled && theirs && theirs.enabled)
                target.Send(message, collision ? new Collision { collider = theirs } : theirs);
        }

        // Places a click on the middle of the last drawn button with this text; the next frame's
        // first button drawn over it takes it.
        public static void Click(string text)
        {
            Rect r = buttons.Last(b => b.text == text).rect;
            click = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        }
    }
}
