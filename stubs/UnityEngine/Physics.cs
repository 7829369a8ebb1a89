// Stand-in for Unity's camera and physics (UnityEngine), not Unity itself: an orthographic camera looking
// along +z, box colliders, rays, trigger enters, and rigidbodies that an impulse sets moving under gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        const float m_nearClipPlane = 0.3f;

        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

        //Screen pixels (origin bottom left) to the world; z is the distance from the camera
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x * 2 / Screen.width - 1) * f_HalfWidth(), c.y + (position.y * 2 / Screen.height - 1) * orthographicSize, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(((position.x - c.x) / f_HalfWidth() + 1) * Screen.width / 2, ((position.y - c.y) / orthographicSize + 1) * Screen.height / 2, position.z - c.z);
        }

        float f_HalfWidth() { return orthographicSize * Screen.width / Screen.height; }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, m_nearClipPlane)), new Vector3(0, 0, 1));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 f_Min() { return transform.position - f_Half(); }
        internal Vector3 f_Max() { return transform.position + f_Half(); }
        internal abstract Vector3 f_Half();

        internal bool f_Overlaps(Collider other)
        {
            Vector3 a0 = f_Min(), a1 = f_Max(), b0 = other.f_Min(), b1 = other.f_Max();
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }

        //Distance along the ray to the box, or -1
        internal float f_Distance(Ray ray)
        {
            Vector3 min = f_Min(), max = f_Max();
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-6f) { if (o < min[i] || o > max[i]) return -1; continue; }
                float t0 = (min[i] - o) / d, t1 = (max[i] - o) / d;
                near = Math.Max(near, Math.Min(t0, t1));
                far = Math.Min(far, Math.Max(t0, t1));
            }
            return near <= far ? near : -1;
        }
    }

    //A box around the object's position, scaled with it
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box stays aligned to the axes whatever the rotation, where a Unity box collider
        /// turns with its object.
        /// </summary>
        internal override Vector3 f_Half() { Vector3 s = transform.localScale; return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f; }
    }

    public enum ForceMode { Impulse = 1 }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        internal Vector3 m_velocity;

        /// <summary>
        /// The mode is ignored and the vector is added to velocity as for an impulse on a 1 kg
        /// body; in Unity the Force and Acceleration modes scale it by the time step.
        /// </summary>
        public void AddForce(float x, float y, float z, ForceMode mode) { m_velocity = m_velocity + new Vector3(x, y, z); }
    }

    public static class Physics
    {
        static readonly Vector3 m_gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(Collider, Collider)> ms_touching = new HashSet<(Collider, Collider)>();

        //The nearest active collider along the ray within maxDistance
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float t = c.f_Distance(ray);
                // An origin inside a box gives distance 0 and counts as a hit here, where Unity's
                // Raycast skips colliders it starts inside.
                if (t >= 0 && t <= maxDistance) { maxDistance = t; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }

        //Moves the rigidbodies, then sends OnTriggerEnter to both objects of each pair that starts to overlap
        //(one a trigger, one of the two with a Rigidbody)
        internal static void f_Step()
        {
            foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>().Where(r => !r.isKinematic))
            {
                r.m_velocity = r.m_velocity + m_gravity * Time.deltaTime;
                r.transform.position = r.transform.position + r.m_velocity * Time.deltaTime;
            }
            Collider[] all = Object.FindObjectsOfType<Collider>();
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || (a.rigidbody == null && b.rigidbody == null) || !a.f_Overlaps(b)) continue;
                    touching.Add((a, b));
                    if (ms_touching.Contains((a, b))) continue;
                    Player.f_Send(a.gameObject, "OnTriggerEnter", b);
                    Player.f_Send(b.gameObject, "OnTriggerEnter", a);
                }
            ms_touching.Clear();
            ms_touching.UnionWith(touching);
        }
    }
}
