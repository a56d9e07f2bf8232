/*
 * Falling red packet that moves down each frame until it is below the screen, then disables
 * itself. After falling InitDistance, it announces once that another packet may be created. A tap
 * broadcasts a score event and hides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class RedPacketRainIUI : MonoBehaviour
{
    private float hight = Screen.height;
    public float Speed;
    Button button;

    float Bottom;
    public float InitDistance;
    float Distance;

    bool CanCreateRedPacket;

    private void Awake()
    {
        button = GetComponent<Button>();
        // With a 200 tall packet on a 1920 high screen, Bottom is -1060, fully below the bottom
        // edge.
        Bottom = -(GetComponent<RectTransform>().rect.height / 2 + hight / 2);
        Distance = InitDistance;
    }
    private void OnEnable()
    {
        // Awake runs before the first OnEnable, so button is already set here. The reset lets the
        // packet announce again each time it is shown.
        CanCreateRedPacket = false;
        Distance = InitDistance;
        button.AddListener(ScoreUp);
    }
    // Update is called once per frame
    void Update()
    {
        FallDown();
    }

    private void FallDown()
    {
        // Compares local y with Bottom, which was worked out in local units from the screen height.
        if (transform.localPosition.y > Bottom)
        {
            // Speed is subtracted once per frame and is not scaled by Time.deltaTime.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - Speed, transform.localPosition.z);
            Distance -= Speed;
            if (Distance <= 0 && CanCreateRedPacket == false)
            {
                CanCreateRedPacket = true;
                EventManager.OnCreateOneRedPacket.BroadcastMessage();
            }
        }
        else
        {
            SetFalse();
        }

    }


    void ScoreUp()
    {
        EventManager.OnRedPackeGameBeClicked.BroadcastMessage();
        gameObject.SetActive(false);
    }
    void SetFalse()
    {
        gameObject.SetActive(false);
    }
}
