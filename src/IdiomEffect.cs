/*
 * Plays DOTween feedback on a Word: a one-second horizontal-only shake for a wrong answer, or for
 * a right one a quick pulse that scales to PutUpPower and, when done, to PutDownPower, each over
 * duration seconds.
 */
using UnityEngine;
using DG.Tweening;

public class IdiomEffect
{
    private float ShakePower = 0.1f;

    public float duration = 0.1f;

    public float PutUpPower = 0.85f;
    public float PutDownPower = 0.8f;

    public void ErrorIdiom(Word _word)
    {
        _word.transform.DOShakePosition(1f, new Vector2(ShakePower, 0), 10, 90, false, true);
    }

    public void TrueBigIdiom(Word _word)
    { 
        _word.transform.DOScale(PutUpPower, duration).OnComplete(() =>
        {
            TrueSmallIdiom(_word);
        });
    }

    public void TrueSmallIdiom(Word _word)
    {
        _word.transform.DOScale(PutDownPower, duration).OnComplete(() =>
        {
        });
    }
}
