/// <summary>
/// Holds the current scene state, calling OnExit on the old state before OnEnter on the new one;
/// passing null clears it.
/// </summary>
public class SceneSystem
{
    private SceneState sceneState;

    public void SetScene(SceneState state)
    {
        if (sceneState != null)
        {
            sceneState.OnExit();
        }
        sceneState = state;
        if (sceneState != null)
        {
            sceneState.OnEnter();
        }

    }

}
