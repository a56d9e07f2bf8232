using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with default Unity stubs.
/// </summary>
public class UITutoSuperCtrl_ser : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
