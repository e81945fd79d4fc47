// The stand-in's scene loading: Player.scenes stands for the build settings' scene list.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex)
    {
        Player.objects.RemoveAll(o => !o.kept);
        Player.scene = sceneBuildIndex;
        Player.scenes[sceneBuildIndex]();
    }

    public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
}
