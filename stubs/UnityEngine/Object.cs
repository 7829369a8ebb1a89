// Stand-in for the Unity player (UnityEngine) on an Android phone, not Unity itself: only the members
// the game's scripts call, plus the few a host needs to build a scene in code, feed input and run frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal float m_destroyAt = float.MaxValue;                                  //When Destroy takes it
        internal bool m_gone;                                                         //Destroyed

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            // Only a GameObject's time is read by the frame loop, so destroying a component here
            // leaves it in place, where Unity removes it.
            obj.m_destroyAt = System.Math.Min(obj.m_destroyAt, Time.time + t);
        }

        //An active copy at the root; fields that pointed into the original point into the copy
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject from = (GameObject)original;
            GameObject to = new GameObject(from.name + "(Clone)") { tag = from.tag, m_active = from.m_active };
            to.ml_components.Clear();
            // Only the object's own components are copied, not its child objects, where Unity
            // clones the whole hierarchy.
            foreach (Component c in from.ml_components)
            {
                Component copy = c.f_Clone();
                copy.gameObject = to;
                copy.m_started = false;
                to.ml_components.Add(copy);
            }
            foreach (Component copy in to.ml_components)
                for (System.Type t = copy.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(copy);
                        if (v == from) f.SetValue(copy, to);
                        else if (v is Component vc && vc.gameObject == from) f.SetValue(copy, to.ml_components[from.ml_components.IndexOf(vc)]);
                    }
            to.transform.parent = null;
            to.transform.position = position;
            to.transform.rotation = rotation;
            return to;
        }

        //Components of type T on objects active in the hierarchy
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Player.ml_objects.Where(o => o.activeInHierarchy).SelectMany(o => o.ml_components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool m_active = true;
        internal readonly List<Component> ml_components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Player.ml_objects.Add(this);
        }

        public Transform transform { get { return (Transform)ml_components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { return m_active && !m_gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// No OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { m_active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            ml_components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return ml_components.OfType<T>().FirstOrDefault(); }
    }

    public class Component : Object
    {
        internal bool m_started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component f_Clone() { return (Component)MemberwiseClone(); }
    }

    //Position is the parent's position plus localPosition (no parent rotation or scale)
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        Transform m_parent;

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public Transform parent
        {
            get { return m_parent; }
            set { Vector3 p = position; m_parent = value; position = p; }
        }

        /// <summary>
        /// Adds straight to localPosition, ignoring rotation, where Unity's default moves along the
        /// object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z) { localPosition = localPosition + new Vector3(x, y, z); }

        public void Rotate(Vector3 eulers) { rotation = Quaternion.Euler(rotation.eulerAngles.x + eulers.x, rotation.eulerAngles.y + eulers.y, rotation.eulerAngles.z + eulers.z); }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Player.ml_invokes.Add(new Player.Invoked { m_owner = this, m_name = methodName, m_at = Time.time + time });
        }

        public void StartCoroutine(IEnumerator routine) { Player.f_StartCoroutine(this, routine, null); }

        public void StartCoroutine(string methodName)
        {
            Player.f_StartCoroutine(this, (IEnumerator)Player.f_Call(this, methodName), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Player.Routine r in Player.ml_routines.Where(r => r.m_owner == this && r.m_name == methodName)) r.m_stopped = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
