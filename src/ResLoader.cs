using UnityEngine;

/// <summary>
/// 资源加载
/// </summary>
public class ResLoader : MonoBehaviour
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
