/*
 * Declares a component whose SetText method has an empty body, so calling it changes nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SetTextAni : MonoBehaviour
{

    public void SetText()
    {
    }

}
