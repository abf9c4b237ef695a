// stand-in for the unity engine: scene loads by build index
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int active;
        internal static int next = -1;

        // the scene loads at the end of the frame
        public static void LoadScene(int sceneBuildIndex)
        {
            next = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }
    }
}
