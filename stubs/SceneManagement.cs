// Stand-in for Unity's UnityEngine.SceneManagement, not Unity itself: LoadScene asks the host
// (through Runtime.pendingScene) to load that scene after the current frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// No check for unknown scenes, unlike Unity, which logs an error.
        /// </summary>
        public static void LoadScene(string sceneName) => Runtime.pendingScene = sceneName;
    }
}
