using UnityEngine;

/// <summary>
/// Holds one GameObject reference in go.
/// </summary>
public class GuidaTT : MonoBehaviour
{
    public GameObject go;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
