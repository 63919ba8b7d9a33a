// Stand-in for Unity's GameObject: components, tag, active state, Find by name or tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, asset, deferred;

        public GameObject(string name = "New Game Object") {
            this.name = name;
            transform = (Transform)AddComponentRaw(typeof(Transform));
            Host.Register(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted; Unity throws when the tag is not defined in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        // Prefab assets are never active in a hierarchy.
        public bool activeInHierarchy => !asset && !dead && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject Root => transform.parent is null ? this : transform.parent.gameObject.Root;

        public void SetActive(bool value) {
            if (active == value) return;
            active = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component {
            var c = AddComponentRaw(typeof(T));
            Host.Refresh(c);
            return (T)c;
        }

        internal Component AddComponentRaw(Type type) {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Self first, then children depth first; inactive objects and what is under them are skipped.
        public T GetComponentInChildren<T>() {
            if (!active) return default;
            var c = GetComponent<T>();
            if (c != null) return c;
            foreach (var child in transform.children) {
                c = child.gameObject.GetComponentInChildren<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T GetComponentInParent<T>() {
            for (var t = transform; !(t is null); t = t.parent) {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        /// <summary>
        /// Only whole names match here; Unity's Find also takes a path of names split by slashes.
        /// </summary>
        public static GameObject Find(string name) => Host.live.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        /// <summary>
        /// A tag that is not defined gives null here (an empty array below), unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.live.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.live.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }
}
