// Stand-in for the Unity engine's scene objects: only what the game's scripts and its host call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; like Unity's, a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }

        /// <summary>
        /// A component passed here throws InvalidCastException in this stub, whereas Unity keeps
        /// the component's whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>
        /// The components of type T on active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (var go in Engine.objects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (var component in go.components)
                    {
                        if (component is T t)
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found.ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            if (b is null)
            {
                return a is null || a.destroyed;
            }
            return a is null ? b.destroyed : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true, kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity runs Awake and OnEnable of the object's scripts as it
            // first becomes active, while Engine here calls Awake and Start at its next pass.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
            {
                if (component is T t)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// The first active object with the tag, or null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in Engine.objects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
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
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A script: the engine calls its Awake, Start, Update, FixedUpdate and OnTriggerEnter by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.clock + time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(call => ReferenceEquals(call.target, this) && call.method == methodName);
        }
    }

    /// <summary>
    /// A position that follows the parent's, and Euler angles in degrees, applied Z, then X, then Y,
    /// as Unity does.
    /// </summary>
    public class Transform : Component
    {
        /// <summary>
        /// Kept exactly as set, so -30 reads back as -30; Unity reports Euler angles within 0 to
        /// 360, as 330.
        /// </summary>
        public Vector3 eulerAngles;
        Vector3 localPosition;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Local position is kept, so the object's world position moves by the parent's;
                // Unity's parent setter keeps the world position instead.
                parentTransform = value;
                value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { euler = eulerAngles }; }
            set { eulerAngles = value.euler; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            var v = Turn(direction.x, direction.y, direction.z, eulerAngles.z);
            v = Turn(v.y, v.z, v.x, eulerAngles.x);
            v = Turn(v.y, v.z, v.x, eulerAngles.y);
            return new Vector3(v.y, v.z, v.x);
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float rad = 180 / System.MathF.PI;
            eulerAngles = new Vector3(-System.MathF.Atan2(d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z)) * rad,
                System.MathF.Atan2(d.x, d.z) * rad, 0);
        }

        /// <summary>
        /// Turns (a, b) by the angle and returns (a, b, c) in that order.
        /// </summary>
        static Vector3 Turn(float a, float b, float c, float degrees)
        {
            float cos = System.MathF.Cos(degrees * System.MathF.PI / 180), sin = System.MathF.Sin(degrees * System.MathF.PI / 180);
            return new Vector3(a * cos - b * sin, a * sin + b * cos, c);
        }
    }
}
