/*
 * Shows a count out of 20 on a slider and a text; for example, 5 gives 0.25 and "5/20".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class RedPAndTL : MonoBehaviour
{
    public TextMeshProUGUI text;

    public Slider slider;
    public void SetData(int count)
    {
        slider.value =count/ 20f;
        text.text = $"{count.ToString()}/20";
    }
}
