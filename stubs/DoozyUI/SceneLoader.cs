// Stand-in for DoozyUI's Singleton and SceneLoader: one kept loader that loads scenes through SceneManager.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DoozyUI {
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
        static T instance;

        public static T Instance {
            get {
                if (instance) return instance;
                foreach (var go in Host.Objects) {
                    instance = go.GetComponent<T>();
                    if (instance) return instance;
                }
                var obj = new GameObject("(singleton) " + typeof(T).Name);
                DontDestroyOnLoad(obj);
                return instance = obj.AddComponent<T>();
            }
        }
    }

    public class SceneLoader : Singleton<SceneLoader> {
        public void LoadLevelAdditiveAsync(int sceneBuildIndex) {
            SceneManager.LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Additive);
        }

        public void LoadSceneAsync(int sceneBuildIndex) {
            SceneManager.LoadSceneAsync(sceneBuildIndex);
        }
    }
}
