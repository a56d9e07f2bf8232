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
        // The integer overload of Random.Range excludes its maximum, so y is -1, 0 or 1.
        float y = Random.Range(-1, 2);

        if (transform.localPosition.y > 150.0f && y > 0)
        {
            y = -y;
        }
        if (transform.localPosition.y < -150.0f && y < 0)
        {
            y = -y;
        }

        // Outbound movement uses world x; the return compares local x with the starting local
        // position.
        if (transform.position.x < 2000.0f && RightToLeft == false)
        {
            transform.position = new Vector3(transform.position.x + Time.deltaTime * Speed, transform.position.y + y, 0);
        }
        else
        {
            RightToLeft = true;
        }

        if (transform.localPosition.x > InitTransfrom.x && RightToLeft == true)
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
