// Stand-in for Unity's player loop, Time and Input: the host (example/ or a test) runs frames
// through Host.Frame and presses a key for a frame through Host.Press. The scripts' messages
// (Awake, OnEnable, Start, Update, OnDisable, Invoke, SendMessage) are called by reflection.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending { public MonoBehaviour owner; public string method; public float due; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float until; }

        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static bool loading;
        internal static KeyCode? key;
        static int frameCount;

        /// <summary>Runs one frame of the given length in seconds, scaled by Time.timeScale.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            SceneManagement.SceneManager.StepLoads();
            foreach (MonoBehaviour b in Running().Where(b => !b.started).ToArray())
            {
                if (b.live)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Running().Where(b => b.started).ToArray())
            {
                if (b.live)
                {
                    Call(b, "Update");
                }
            }
            Pending due;
            while ((due = invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).FirstOrDefault()) != null)
            {
                invokes.Remove(due);
                if (!due.owner.gameObject.destroyed)
                {
                    Call(due.owner, due.method);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && frameCount > r.frame && Time.time >= r.until)
                {
                    Step(r);
                }
            }
            key = null;
        }

        /// <summary>Holds the key down for one frame of the given length.</summary>
        public static void Press(KeyCode pressed, float seconds)
        {
            key = pressed;
            Frame(seconds);
        }

        /// <summary>Ends every object, timer and routine and sets the clock back, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToArray())
            {
                g.Remove();
            }
            invokes.Clear();
            routines.Clear();
            SceneManagement.SceneManager.loads.Clear();
            Time.time = 0;
            Time.timeScale = 1;
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.live && b.enabled);
        }

        internal static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frameCount;
            // Only WaitForSeconds delays a routine here; any other yielded value, a nested
            // IEnumerator included, resumes it on the next frame. Unity would instead run a
            // yielded IEnumerator as a nested coroutine and wait for it to finish.
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        /// <summary>Brings the object and its children in line with their active state: Awake once, OnEnable and OnDisable on each change.</summary>
        internal static void Sync(GameObject g)
        {
            if (loading)
            {
                return;
            }
            foreach (Component c in g.components.ToArray())
            {
                bool on = g.activeInHierarchy;
                if (on && !c.awake)
                {
                    c.awake = true;
                    Call(c, "Awake");
                }
                bool live = g.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
                if (live && !c.live)
                {
                    c.live = true;
                    Call(c, "OnEnable");
                }
                else if (!live && c.live)
                {
                    c.live = false;
                    routines.RemoveAll(r => r.owner == c);
                    Call(c, "OnDisable");
                }
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                Sync(child.gameObject);
            }
        }

        internal static void Call(Component c, string method, object value = null)
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(i => i.Name == method && i.GetParameters().Length == (value == null ? 0 : 1));
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
        }
    }

    public static class Time
    {
        /// <summary>
        /// These are plain writable fields, moved only by Host.Frame and Reset; in Unity, time and
        /// deltaTime are read-only.
        /// </summary>
        public static float time, deltaTime, timeScale = 1;
    }

    /// <summary>
    /// Holds only Escape, unlike Unity's KeyCode, which names every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode k)
        {
            return Host.key == k;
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
}
