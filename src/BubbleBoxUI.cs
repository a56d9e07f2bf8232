using UnityEngine;

/// <summary>
/// Drifts sideways to x 2000 in world space and back to the start, with small vertical jitter.
/// </summary>
public class BubbleBoxUI : MonoBehaviour
{
    bool RightToLeft = false;

    Vector3 InitTransfrom;

    private int Speed = 100;

    void Start()
    {
        InitTransfrom = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        MoveLoop();
    }
    public void MoveLoop()
    {
        // The integer overload of Random.Range excludes its maximum, so y is only -1 or 0 and the
        // jitter only ever moves down.
        float y = Random.Range(-1, 1);

        if (transform.localPosition.y > 150.0f && y > 0)
        {
            y = -y;
        }
        if (transform.localPosition.y < -150.0f && y < 0)
        {
            y = -y;
        }

        // Outbound movement uses world x, while the return compares with the starting local
        // position.
        if (transform.position.x < 2000.0f && RightToLeft == false)
        {
            transform.position = new Vector3(transform.position.x + Time.deltaTime * Speed, transform.position.y + y, 0);
        }
        else
        {
            RightToLeft = true;
        }

        if (transform.position.x > InitTransfrom.x && RightToLeft == true)
        {
            transform.position = new Vector3(transform.position.x - Time.deltaTime * Speed, transform.position.y + y, 0);
        }
        else
        {
            RightToLeft = false;
        }
    }
    public void InitPosition()
    {
    }

}
