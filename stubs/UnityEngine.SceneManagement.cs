// Stand-in for Unity's UnityEngine.SceneManagement: there are no scene files, so a load only keeps the name
// of the scene asked for, for the host to show, and is done at once.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requestedScene;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            requestedScene = sceneName;
            return new AsyncOperation();
        }
    }
}
