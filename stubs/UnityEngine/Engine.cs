// stand-in for the unity engine: the host's side, which loads scenes and plays frames
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // the live objects of the current scene
        public static List<GameObject> scene = new List<GameObject>();
        // each scene's builder, by build index
        public static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        // the names of the clips started and of the objects destroyed, for the host to read and clear
        public static List<string> started = new List<string>();
        public static List<string> destroyed = new List<string>();

        internal static float time;
        internal static HashSet<GameObject> dying = new HashSet<GameObject>();
        internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        // ends the current scene and builds the one of this build index
        public static void Load(int index)
        {
            scene.Clear();
            dying.Clear();
            contacts.Clear();
            ignored.Clear();
            SceneManager.active = index;
            SceneManager.next = -1;
            builders[index]();
        }

        // plays one frame with these keys held
        public static void Frame(params KeyCode[] held)
        {
            Input.Hold(held);
            time += Time.deltaTime;
            List<MonoBehaviour> scripts = scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                Send(script, "Update");
            }
            Touch();
            foreach (GameObject gone in scene.Where(Dying).ToList())
            {
                scene.Remove(gone);
                destroyed.Add(gone.name);
            }
            dying.Clear();
            if (SceneManager.next >= 0)
            {
                Load(SceneManager.next);
            }
        }

        private static bool Dying(GameObject o)
        {
            return dying.Contains(o) || (o.transform.parent != null && Dying(o.transform.parent.gameObject));
        }

        // a trigger that starts to overlap another collider tells the scripts of both, once per contact
        private static void Touch()
        {
            List<Collider> colliders = scene.SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && !ignored.Contains((a, b)) && !ignored.Contains((b, a)) && a.Overlaps(b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            List<(Collider, Collider)> entered = now.Except(contacts).ToList();
            contacts = now;
            // Only enter messages go out here. Unity also sends OnTriggerStay and OnTriggerExit,
            // which no script receives here.
            foreach ((Collider a, Collider b) in entered)
            {
                foreach (MonoBehaviour script in a.gameObject.GetComponents<MonoBehaviour>())
                {
                    Send(script, "OnTriggerEnter", b);
                }
                foreach (MonoBehaviour script in b.gameObject.GetComponents<MonoBehaviour>())
                {
                    Send(script, "OnTriggerEnter", a);
                }
            }
        }

        // unity calls these private methods by name
        private static void Send(MonoBehaviour script, string message, params object[] args)
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }
}
