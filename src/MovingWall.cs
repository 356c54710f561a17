/*
 * Moves the object up and down between two bounds, given as offsets from its starting height, and
 * reverses at each end.
 */
using UnityEngine;

public class MovingWall : MonoBehaviour
{
    public float maxPosTop;
    public float maxPosBot;
    public float moveSpeed;
    bool down = true;
    // Start is called before the first frame update
    void Start()
    {
        // Turns the offsets into absolute local heights, e.g. start y 2 with offsets 3 and -3
        // gives bounds 5 and -1.
        maxPosTop = transform.localPosition.y + maxPosTop;
        maxPosBot = transform.localPosition.y + maxPosBot;
    }

    private void LateUpdate()
    {
        if (Time.timeScale != 0)
        {
            if (transform.localPosition.y >= maxPosBot && down)
            {
                transform.localPosition -= new Vector3(0, moveSpeed * Time.deltaTime, 0);
                // A step can pass the bound by up to one frame's move before the direction flips.
                if (transform.localPosition.y <= maxPosBot)
                {
                    down = false;
                }
            }

            if (transform.localPosition.y <= maxPosTop && !down)
            {
                transform.localPosition += new Vector3(0, moveSpeed * Time.deltaTime, 0);
                if (transform.localPosition.y >= maxPosTop)
                {
                    down = true;
                }
            }
        }
    }
}
