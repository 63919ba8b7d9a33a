// Stand-in for DOTween: To() moves a value to its end value over the duration (scaled time, DOTween's default OutQuad ease), one step a frame, ending exactly on it.
using System.Collections;
using UnityEngine;

namespace DG.Tweening {
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class Tweener { }

    public static class DOTween {
        class Runner : MonoBehaviour { }
        static Runner runner;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
            if (!runner) {
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            runner.StartCoroutine(Run(getter, setter, endValue, duration));
            return new Tweener();
        }

        static IEnumerator Run(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
            float start = getter(), elapsed = 0f;
            while (elapsed < duration) {
                yield return null;
                elapsed += Time.deltaTime;
                float k = System.Math.Min(elapsed / duration, 1f);
                setter(k < 1f ? start + (endValue - start) * k * (2f - k) : endValue);
            }
            if (duration <= 0f) setter(endValue);
        }
    }
}
