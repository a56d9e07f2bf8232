/*
 * Holds the stamina icon and the texts for the stamina amount, full value and timer.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class UIPhysicalCtrl : UIControl
{
    //体力img
    public Image imgStrength;
    //体力
    public TextMeshProUGUI tmpStrength;

        //满值f，分钟
    public TextMeshProUGUI tmpFull;//10f
    public TextMeshProUGUI tmpTime;//30分钟



}
