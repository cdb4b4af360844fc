// Stand-in for the Unity engine: scene loads and unloads, carried out by the engine at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Engine.loads.Add((sceneName, mode));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(Engine.buildOrder[sceneBuildIndex]);
        }

        // The scene's objects go at the end of the frame.
        public static void UnloadSceneAsync(string sceneName)
        {
            // Nothing is returned here, unlike Unity, which returns an AsyncOperation.
            foreach (GameObject obj in Engine.objects)
                if (obj.scene == sceneName)
                    Object.Destroy(obj);
            Engine.output.Add("scene: " + sceneName + " unloaded");
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
