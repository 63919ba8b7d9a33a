// Stand-in for Unity's Component, Transform, Behaviour and MonoBehaviour: hierarchy, positions, enabled state, coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    // Positions only: a child's world position is its parent's plus its local position (no rotation or scale).
    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get => m_Parent; set => SetParent(value); }
        public int childCount => children.Count;

        public Vector3 position {
            get => m_Parent is null ? localPosition : m_Parent.position + localPosition;
            set => localPosition = m_Parent is null ? value : value - m_Parent.position;
        }

        public Transform GetChild(int index) => children[index];

        // Keeps the world position, as Unity's SetParent(parent) does.
        public void SetParent(Transform parent) {
            var world = position;
            Attach(parent);
            position = world;
            Host.Refresh(gameObject);
        }

        internal void Attach(Transform parent) {
            m_Parent?.children.Remove(this);
            m_Parent = parent;
            parent?.children.Add(this);
        }

        public void SetAsLastSibling() {
            // A root object keeps its place here; in Unity, root objects also have a sibling order
            // that this call changes.
            if (m_Parent is null) return;
            m_Parent.children.Remove(this);
            m_Parent.children.Add(this);
        }

        public void Translate(Vector3 translation) => position += translation;

        // Orientation is not simulated.
        public void LookAt(Vector3 worldPosition) { }
    }

    public class Behaviour : Component {
        internal bool enabledSelf = true;

        public bool enabled {
            get => enabledSelf;
            set {
                if (enabledSelf == value) return;
                enabledSelf = value;
                Host.Refresh(this);
            }
        }

        public bool isActiveAndEnabled => enabledSelf && gameObject.activeInHierarchy;
    }

    // Messages (Awake, OnEnable, Start, Update, ...) are found by name and sent by the Host.
    public class MonoBehaviour : Behaviour {
        internal bool awoken, onEnabled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);
        public void StopAllCoroutines() => Coroutine.StopAll(this);
    }
}
