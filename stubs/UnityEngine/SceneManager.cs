// Stand-in for Unity's SceneManager and AsyncOperation: a scene is the builder the host registered for its build index.
namespace UnityEngine {
    public class AsyncOperation {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement {
    public enum LoadSceneMode { Single, Additive }

    public struct Scene {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager {
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Host.LoadScene(sceneBuildIndex, mode, null);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) {
            var op = new AsyncOperation();
            Host.LoadScene(sceneBuildIndex, mode, op);
            return op;
        }

        // The last scene loaded in Single mode.
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };
    }
}
