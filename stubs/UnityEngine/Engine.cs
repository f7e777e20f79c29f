// Stand-in for the Unity engine, not Unity itself: no registry serves a Unity that runs, so this
// assembly holds only what the game's scripts call and runs them the way Unity does (objects,
// components, messages by name, frames, Invoke and coroutines). The host's part (creating the
// objects of a scene, stepping frames, input) is the Host class, for the example and the tests.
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
        internal bool bDestroyed;

        // A destroyed object compares equal to null, as in Unity.
        static bool Dead(Object o)
        {
            return ReferenceEquals(o, null) || o.bDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return ReferenceEquals(this, o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>()
        {
            foreach (GameObject g in World.Objects.ToList())
            {
                T found = g.GetComponent<T>();
                if (g.activeInHierarchy && found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Clones a GameObject with its components, at the root of the scene.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(false);
            copy.tag = source.tag;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                copy.Attach(c.CloneFor(copy));
            }
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        // The GameObject goes once the delay has passed, at the end of that frame (the game destroys
        // only GameObjects).
        public static void Destroy(Object obj, float t = 0)
        {
            World.Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            World.Objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            // A Transform of another kind (RectTransform) takes the place of the plain one.
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour b)
            {
                b.Wake();
            }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            List<MonoBehaviour> wasActive = Behaviours(this).Where(b => b.gameObject.activeInHierarchy).ToList();
            activeSelf = value;
            foreach (MonoBehaviour b in Behaviours(this))
            {
                if (b.gameObject.activeInHierarchy)
                {
                    b.Wake();
                }
                else if (wasActive.Contains(b))
                {
                    b.StopAllCoroutines();
                    b.Call("OnDisable", null);
                }
            }
        }

        // Calls the named method on every script of this object, private ones included.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Call(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return World.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        // The scripts of an object and of all its children.
        internal static List<MonoBehaviour> Behaviours(GameObject g)
        {
            return g.components.OfType<MonoBehaviour>()
                .Concat(g.transform.children.SelectMany(c => Behaviours(c.gameObject))).ToList();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CloneFor(GameObject g)
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        // A child follows its parent.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform Find(string n)
        {
            return children.FirstOrDefault(c => c.gameObject.name == n);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool bAwoken;
        internal bool bStarted;

        internal override Component CloneFor(GameObject g)
        {
            MonoBehaviour b = (MonoBehaviour)base.CloneFor(g);
            b.bAwoken = false;
            b.bStarted = false;
            return b;
        }

        internal void Wake()
        {
            if (!bAwoken)
            {
                bAwoken = true;
                Call("Awake", null);
            }
        }

        // Runs the named message if this script has it; with one parameter it gets the value.
        internal object Call(string methodName, object value)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
                    return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
            }
            return null;
        }

        // The method runs once the delay has passed in scaled time.
        public void Invoke(string methodName, float time)
        {
            World.Invokes.Add(new Routine { owner = this, methodName = methodName, wakeTime = Time.time + time });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { owner = this, body = routine };
            World.Routines.Add(r);
            r.Resume();
        }

        public void StartCoroutine(string methodName, object value)
        {
            StartCoroutine((IEnumerator)Call(methodName, value));
        }

        public void StopAllCoroutines()
        {
            World.Routines.RemoveAll(r => r.owner == this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // A coroutine, or a method waiting for Invoke.
    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public string methodName;
        public float wakeTime;
        public bool bRealtime;
        public int wakeFrame;

        public bool Ready
        {
            get { return Time.frameCount >= wakeFrame && (bRealtime ? Time.unscaledTime : Time.time) >= wakeTime; }
        }

        public void Resume()
        {
            if (!body.MoveNext())
            {
                World.Routines.Remove(this);
                return;
            }
            // A plain yield waits for the next frame; the waits count scaled or real time.
            wakeFrame = Time.frameCount + 1;
            WaitForSeconds scaled = body.Current as WaitForSeconds;
            WaitForSecondsRealtime real = body.Current as WaitForSecondsRealtime;
            bRealtime = real != null;
            wakeTime = scaled != null ? Time.time + scaled.seconds : real != null ? Time.unscaledTime + real.seconds : 0;
        }
    }

    internal static class World
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<Routine> Routines = new List<Routine>();
        public static readonly List<Routine> Invokes = new List<Routine>();
        public static readonly List<KeyValuePair<Object, float>> Destroys = new List<KeyValuePair<Object, float>>();

        // OnDestroy for the object's own scripts; its children go the same way.
        public static void Remove(GameObject g)
        {
            if (g.bDestroyed)
            {
                return;
            }
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.bAwoken).ToList())
            {
                b.Call("OnDestroy", null);
            }
            foreach (Transform c in g.transform.children.ToList())
            {
                Remove(c.gameObject);
            }
            g.components.ForEach(c => c.bDestroyed = true);
            g.bDestroyed = true;
            Objects.Remove(g);
            Routines.RemoveAll(r => r.owner.bDestroyed);
            Invokes.RemoveAll(r => r.owner.bDestroyed);
        }
    }

    /// <summary>
    /// The host's part, which Unity's player and scenes do: for the example and the tests only.
    /// </summary>
    public static class Host
    {
        // A fresh world: the old objects destroyed, time at 0 and running, no input, a desktop build.
        public static void NewScene()
        {
            World.Objects.ToList().ForEach(World.Remove);
            World.Routines.Clear();
            World.Invokes.Clear();
            World.Destroys.Clear();
            Time.time = Time.unscaledTime = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Clear();
            Application.platform = RuntimePlatform.LinuxPlayer;
        }

        // One frame: Start for new scripts, FixedUpdate and Update for active objects, then Invoke
        // calls, coroutines and destroys that are due.
        public static void Step(float dt = 1 / 60f, int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Time.frameCount++;
                Time.deltaTime = dt * Time.timeScale;
                Time.time += Time.deltaTime;
                Time.unscaledTime += dt;
                foreach (string message in new[] { "Start", "FixedUpdate", "Update" })
                {
                    foreach (MonoBehaviour b in World.Objects.ToList().Where(g => g.activeInHierarchy)
                        .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                    {
                        // Start runs once, before the script's first FixedUpdate and Update.
                        if (b.bDestroyed || !b.gameObject.activeInHierarchy || (message == "Start") == b.bStarted)
                        {
                            continue;
                        }
                        b.bStarted = true;
                        b.Call(message, null);
                    }
                }
                foreach (Routine r in World.Invokes.Where(r => r.Ready).ToList())
                {
                    World.Invokes.Remove(r);
                    r.owner.Call(r.methodName, null);
                }
                foreach (Routine r in World.Routines.ToList())
                {
                    if (World.Routines.Contains(r) && r.Ready)
                    {
                        r.Resume();
                    }
                }
                foreach (KeyValuePair<Object, float> d in World.Destroys.Where(d => d.Value <= Time.time).ToList())
                {
                    World.Destroys.Remove(d);
                    World.Remove((GameObject)d.Key);
                }
                Input.Clear(false);
            }
        }

        // A key or mouse button goes down (GetKeyDown for the next frame) and stays held.
        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
        }

        // An axis such as "Mouse ScrollWheel" for the next frame.
        public static void SetAxis(string axisName, float value)
        {
            Input.axes[axisName] = value;
        }
    }
}
