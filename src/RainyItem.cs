/*
 * A falling, tappable reward drop: it moves down 800 local units per second, reports a tap to its
 * BonusRainy owner, and destroys itself when tapped or after 15 seconds. SetData must run before
 * any tap.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RainyItem : MonoBehaviour, IPointerClickHandler
{

    BonusRainy bonusRainy;

    Transform point;

    void Start()
    {
        Destroy(this.gameObject, 15f);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        bonusRainy.AddCount();
        Destroy(this.gameObject);
    }

    private void Update()
    {
        transform.localPosition -= new Vector3(0, Time.deltaTime * 800f);
    }

    public void SetData(BonusRainy bonusRainy, Transform point)
    {
        this.bonusRainy = bonusRainy;
        this.point = point;
    }

}
