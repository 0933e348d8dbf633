/// <summary>
/// The game's scenes behind the menus; their art is not in this code.
/// </summary>
public class SceneManager : SingletonUnity<SceneManager>
{
    public int LevelModeSceneID = 1;
    public int EndlessModeSceneID = 2;
    public int CurrentSceneID;

    public void ChangeScene(int sceneID)
    {
        CurrentSceneID = sceneID;
    }
}
