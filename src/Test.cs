using UnityEngine;

/// <summary>
/// Empty behaviour with nothing to run.
/// </summary>
public class Test : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
    }
}
