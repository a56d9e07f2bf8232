/*
 * Plays a floating-label effect: Mvoe shows the cached TextMeshPro text at its local origin at
 * full opacity, raises it 1.5 world units in 0.2 seconds, then fades it out over 0.5 seconds with
 * an InQuint ease. Awake must cache the text before Mvoe can run.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

public class TextMoveUp : MonoBehaviour {

    private TextMeshProUGUI text1;

    private float time;

    public float speed = 3;
    private bool IsEnd;
    public Transform endpoint;

    private bool end;

    void Awake()
    {
         text1 = GetComponent<TextMeshProUGUI>();
    }
    private void Start()
    {
        // Reads the EnergySystem production interval once, at start.
        time = Single<EnergySystem>.Instance.produtInterval;
    }
    public void Mvoe()
    {
        gameObject.SetActive(true);
        // Tweens of the previous call are stopped, so they cannot fade or move the reset label.
        transform.DOKill();
        text1.DOKill();

        end = false;
        text1.alpha = 1;
        transform.localPosition = Vector3.zero;
        // DOMoveY works in world space, so the target is taken from the position just after the
        // local reset.
        transform.DOMoveY(transform.position.y + 1.5f, 0.2f).OnComplete(()=> {
            text1.DOFade(0f, 0.5f).SetEase(Ease.InQuint);
        });
    }

}
