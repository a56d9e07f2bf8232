/*
 * Scene state for the Main scene: entering loads the scene when needed and shows MainPanel once it
 * is active, and exiting removes the load handler.
 */
using UnityEngine.SceneManagement;

public class MainScene : SceneState
{
    private readonly string sceneName = "Main";
    public override void OnEnter()
    {
        if (SceneManager.GetActiveScene().name != sceneName)
        {
            SceneManager.LoadScene(sceneName);
            // LoadScene finishes in a later frame, so subscribing after the call still catches
            // this load.
            SceneManager.sceneLoaded += SceneLoaded;
        }
        else
            Single<PanelMgr>.GetInstance().ShowPanel(new MainPanel());


    }

    public override void OnExit()
    {
        SceneManager.sceneLoaded -= SceneLoaded;

    }
    private void SceneLoaded(Scene scene, LoadSceneMode load)
    { 
            Single<PanelMgr>.GetInstance().ShowPanel(new MainPanel());  
    }


}
