using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Empty MonoBehaviour with default Unity stubs.
/// </summary>
public class UITutoCtrl_Set : MonoBehaviour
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
