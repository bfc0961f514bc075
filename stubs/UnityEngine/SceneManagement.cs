// Stand-in for Unity's SceneManager: a load keeps every object (src's singletons keep themselves and
// TurnManager resets the battle itself) and records the scene's name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        public static void LoadScene(string sceneName)
        {
            activeScene = new Scene { name = sceneName };
        }

        public static Scene GetActiveScene()
        {
            return activeScene;
        }
    }
}
