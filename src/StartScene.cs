/*
 * Scene state for the Start scene: entering loads the scene if another scene is active, StartPanel
 * is shown from the sceneLoaded handler, and exiting unsubscribes that handler.
 */
using UnityEngine.SceneManagement;

public class StartScene : SceneState
{
    private readonly string sceneName = "Start";
    public override void OnEnter()
    {
        if (SceneManager.GetActiveScene().name != sceneName)
        {
            SceneManager.LoadScene(sceneName);
            SceneManager.sceneLoaded += SceneLoaded;
        }
    }

    public override void OnExit()
    {
        SceneManager.sceneLoaded -= SceneLoaded;
    }
    private void SceneLoaded(Scene scene, LoadSceneMode load)
    {
        
        Single<PanelMgr>.GetInstance().ShowPanel(new StartPanel());
    }
}
