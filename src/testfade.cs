using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TestFade : MonoBehaviour
{
    Image TestImage;
    private void Awake() {
        TestImage = GetComponent<Image>();
    }
    void Start()
    {
        // Fades the alpha to 0 over 5 seconds, starting from its current value.
        TestImage.DOFade(0,5);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
