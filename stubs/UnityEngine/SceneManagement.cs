/*
 * Stands in for the engine's scene manager: LoadScene asks for the host's builder of that scene,
 * run at the end of the frame (Engine.LoadSceneNow); an unknown name logs an error and loads nothing.
 */
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}
