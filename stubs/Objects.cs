// A plain stand-in for the Unity engine: objects, game objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal virtual bool destroyed => false;

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool noA = a is null || a.destroyed, noB = b is null || b.destroyed;
            return noA || noB ? noA && noB : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only a game object can be destroyed in this stub; passing a component does nothing,
            // where Unity removes that component.
            if (obj is GameObject gameObject) Engine.doomed.Add(gameObject);
        }

        public static void DontDestroyOnLoad(Object target) =>
            (target is Component component ? component.gameObject : (GameObject)target).kept = true;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Copy(original);
            Transform transform = Transform(copy);
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            T copy = Copy(original);
            Transform(copy).Attach(parent);
            return copy;
        }

        public static T FindFirstObjectByType<T>() where T : Object => Engine.Components<T>().FirstOrDefault();
        public static T FindAnyObjectByType<T>() where T : Object => FindFirstObjectByType<T>();
        public static T FindObjectOfType<T>() where T : Object => FindFirstObjectByType<T>();

        static Transform Transform(Object obj) => obj is Component component ? component.transform : ((GameObject)obj).transform;

        /// <summary>Copies the object's whole game object with its children and components; a field
        /// that points inside the original points to the same part of the copy.</summary>
        static T Copy<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = Transform(original).gameObject, copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Component component in map.Values.OfType<Component>())
                for (System.Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object inCopy))
                            field.SetValue(component, inCopy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.angle = source.transform.angle;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, map).transform.Attach(copy.transform);
            return copy;
        }
    }
#pragma warning restore CS0660, CS0661

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dead, kept, prefab;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        /// <summary>A new game object is in the scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>Stand-in only: a prefab, an asset that is never in the scene, started or
        /// updated; its children, set under it, are assets too.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        internal override bool destroyed => dead;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
        internal bool inScene => !dead && !root.prefab && activeInHierarchy;

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool destroyed => gameObject.dead;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs to the first yield now, then on after Update: WaitForSeconds on game
        /// time, anything else on the next frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>A child follows its parent's position and z rotation; scale is its own.</summary>
    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal float angle;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 position = this.position;
                float z = Angle;
                Attach(value);
                this.position = position;
                rotation = Quaternion.Euler(0, 0, z);
            }
        }

        /// <summary>Sets the parent and keeps the local position.</summary>
        internal void Attach(Transform value)
        {
            up?.children.Remove(this);
            up = value;
            value?.children.Add(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        float Angle => angle + (up?.Angle ?? 0);

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + Turn(localPosition, up.Angle);
            set => localPosition = up == null ? value : Turn(value - up.position, -up.Angle);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(0, 0, Angle);
            set => angle = value.z - (up?.Angle ?? 0);
        }

        public Vector3 right => Turn(Vector3.right, Angle);
        public void Translate(Vector3 translation) => position += Turn(translation, Angle);
        /// <summary>
        /// x and y angles are ignored in this stub, unlike Unity, which rotates about all three
        /// axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => angle += zAngle;

        static Vector3 Turn(Vector3 v, float degrees)
        {
            double r = degrees / Mathf.Rad2Deg, cos = System.Math.Cos(r), sin = System.Math.Sin(r);
            return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
        }
    }
}
