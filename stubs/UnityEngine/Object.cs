// Stand-in for the Unity engine's objects (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): a plain version of what the scripts in src/ call, so that they run without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Sync(copy);
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            obj.transform.parent = null;
            // Removal happens at once here, whereas Unity's Destroy waits until the end of the
            // current frame. This stub also accepts only a GameObject, not any Object.
            obj.Remove();
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.transform.root.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.Sync(this);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Host.Sync(this);
            return c;
        }

        /// <summary>Calls the method on every component that has it, as the host delivers triggers and animation events.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component takes is dropped silently here; by default Unity logs an
            // error when nothing receives it.
            foreach (Component c in components.ToArray())
            {
                Host.Call(c, methodName, value);
            }
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.parent = parent;
            foreach (Component c in components.Skip(1))
            {
                copy.components.Add(c.CopyTo(copy));
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void Remove()
        {
            destroyed = true;
            Host.Sync(this);
            all.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Remove();
            }
        }
    }

    public class Component : Object
    {
        internal bool awake, live, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>A new component of the same type with this one's public fields, as the inspector would set them.</summary>
        internal Component CopyTo(GameObject owner)
        {
            Component c = (Component)Activator.CreateInstance(GetType());
            // Only public, non-readonly fields are copied, and as the same references. Unlike
            // Unity's Instantiate, private serialized fields are lost, and a field pointing into
            // the original's hierarchy is not redirected to the copy.
            foreach (FieldInfo f in GetType().GetFields().Where(f => !f.IsInitOnly))
            {
                f.SetValue(c, f.GetValue(this));
            }
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method, private ones too, after the given seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Time.time + time });
        }

        /// <summary>Runs the routine to its first yield at once, then on the frames after.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing here, whereas Unity's StartCoroutine returns a Coroutine.
            Host.Routine r = new Host.Routine { owner = this, body = routine };
            Host.routines.Add(r);
            Host.Step(r);
        }

        public void StopAllCoroutines()
        {
            Host.routines.RemoveAll(r => r.owner == this);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root
        {
            get { return parent == null ? this : parent.root; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Turns the forward axis (z) toward the point: yaw about y, pitch about x.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }
}
