/*
 * Wraps Unity scene loading by build index, either at once or through a coroutine that starts an
 * asynchronous load.
 */
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景管理类
/// </summary>
public class SceneMgr : Single<SceneMgr>
{
    /// <summary>
    /// 同步
    /// </summary>
    public void LoadScene(int _index)
    {
        SceneManager.LoadScene(_index);
    }
    /// <summary>
    /// 异步
    /// </summary>
    public void LoadSceneAsync(int _index)
    {
        StartCoroutine(ILoadSceneAsync(_index));
    }

    private IEnumerator ILoadSceneAsync(int _index)
    {
        // The load starts inside this condition, and the coroutine then yields at most one frame.
        if (!SceneManager.LoadSceneAsync(_index).isDone)
        {
            yield return null;
        }
    }
}
