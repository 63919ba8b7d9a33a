// Stand-in for Unity's built-in components and assets (audio, renderers, particles, animator, collider, material, sprite, gradient): they hold values; nothing is drawn or heard.
using System;

namespace UnityEngine {
    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Sprite : Object { }

    public class Material : Object {
        public Color color { get; set; } = Color.white;
    }

    public class Gradient { }

    public class Renderer : Component {
        public bool enabled { get; set; } = true;
        public Material[] materials { get; set; } = { new Material() };
        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer {
        Vector3[] positions = new Vector3[2];

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Gradient colorGradient { get; set; } = new Gradient();

        public void SetPosition(int index, Vector3 position) {
            if (index >= positions.Length) Array.Resize(ref positions, index + 1);
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) => positions[index];
    }

    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    // Records the triggers set on it.
    public class Animator : Behaviour {
        public string lastTrigger { get; private set; }

        public void SetTrigger(string name) => lastTrigger = name;
    }

    // An axis-aligned box of `size` around the transform's position; see Host for trigger messages.
    public class Collider : Component {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
    }
}
