/*
 * Contract for scene states: each supplies enter and exit hooks.
 */
using UnityEngine;
public abstract class SceneState
{
    public abstract void OnEnter();

    public abstract void OnExit();
}
