// Stand-in for Unity's UnityEngine.SceneManagement (scenes are built in code by builders registered with Host.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Host.LoadScene(sceneBuildIndex); }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Host.activeScene }; }
    }
}
