/*
 * Shows a short tip in a Text and in a TextMeshPro label found under its first child, and
 * publishes itself as the static instance. Each message is shown at full opacity with "~" added.
 * After 1.5 seconds it fades over 0.3 seconds, and then both labels are cleared.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TipsTool : MonoBehaviour
{
    Text text;
    TextMeshProUGUI content;
    public static TipsTool instance;
    private void Awake()
    {
     
         instance = this;
        text = transform.GetChild(0).GetComponent<Text>();
        content = text.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>();
    }
    public void ShowMessage(string content)
    {
        text.GetComponent<CanvasGroup>().alpha = 1;
        text.text = content.ToString() + "~";
        // The parameter hides the field of the same name, so the TextMeshPro label is reached
        // through this.
        this.content.text = content.ToString() + "~";
        // 上一条的淡出不再清掉这一条
        StopAllCoroutines();
        // Stops a fade already running, so it cannot clear the new text when it completes.
        text.GetComponent<CanvasGroup>().DOKill();
        StartCoroutine(SetFale());

    }

    IEnumerator SetFale()
    {
        yield return new WaitForSeconds(1.5f);
        text.GetComponent<CanvasGroup>().DOFade(0, 0.3f).OnComplete(()=> {

            text.text =""; 
            content.text = "";
            return; });
    }
}
