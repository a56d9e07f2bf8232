/*
 * Floating red packet that waits 30 seconds, jumps back to its starting position and picks a
 * random x that keeps its first child fully on screen. It then rises until it has passed the top
 * edge and starts waiting again.
 */
using UnityEngine;
public class MoveRedPacketUI : MonoBehaviour
{
    private float Bottom = -Screen.height / 2;
    /// <summary>
    /// Half the screen height in local units. Screen.height / 2 is integer division, so a height of
    /// 1921 gives 960.
    /// </summary>
    private float Height = Screen.height / 2;

    float Right;
    float Left;

    bool inOutSide = true;

    private float Speed = 100;

    float TimeCount;

    bool CanFly;

    float random;

    Vector3 FirstPosition;
    void Start()
    {
        // With a 1080 wide screen and a 200 wide child, Right is 440 and Left is -440.
        Right = Screen.width / 2 - (transform.GetChild(0).GetComponent<RectTransform>().rect.width) / 2;
        Left = -Screen.width / 2 + (transform.GetChild(0).GetComponent<RectTransform>().rect.width) / 2;
        FirstPosition = transform.localPosition;
    }
    // Update is called once per frame
    void Update()
    {
        CanMove(30f);
        MoveLoop();
    }
    public void CanMove(float _second)
    {
        TimeCount += Time.deltaTime;

        // The timer keeps running during the flight, but it only triggers while the packet is
        // waiting.
        if (TimeCount > _second && inOutSide == true)
        {
            InitPosition();
            inOutSide = false;
            CanFly = true;

            random = Random.Range(Left, Right);
        }
    }
    public void MoveLoop()
    {
        if (CanFly)
        {
            transform.localPosition = new Vector3(random, transform.localPosition.y + Speed * Time.deltaTime, transform.localPosition.z);

            if (transform.localPosition.y > Height + transform.GetChild(0).GetComponent<RectTransform>().rect.height)
            {
                CanFly = false;
                inOutSide = true;
                TimeCount = 0;
            }
        }


    }
    public void InitPosition()
    {
        transform.localPosition = FirstPosition;
    }
}
