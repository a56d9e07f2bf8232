/*
 * Indicator image that swaps between its starting sprite and a highlight sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointUI : MonoBehaviour
{
    public Sprite BaseSprite;
    public Sprite HighLightSprite;

    private void Awake()
    {
        // Overwrites any inspector value with the image's current sprite.
        BaseSprite = GetComponent<Image>().sprite;
    }

    public void ChangeToBaseSprite()
    {
        GetComponent<Image>().sprite = BaseSprite;
    }

    public void ChangeHighLightSprite()
    {
        GetComponent<Image>().sprite = HighLightSprite;
    }

}
