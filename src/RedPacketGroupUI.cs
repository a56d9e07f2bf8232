/*
 * Label showing the collectable red packet count, rewritten from GameManager every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class RedPacketGroupUI : MonoBehaviour
{
    public TextMeshProUGUI Count_text;

    public void ChangeCount_text()
    {
        Count_text.text = Single<GameManager>.GetInstance().CanGetRedPacketCount.ToString();
    }

    private void Update()
    {
        ChangeCount_text();
    }
}
