/*
 * Spins the object about its z axis at rotateSpeed degrees per second, positive when rotateLeft is
 * set and negative otherwise.
 */
using UnityEngine;

public class RotatingWallRotator : MonoBehaviour
{
    public int rotateSpeed;
    public bool rotateLeft;

    // Update is called once per frame
    void Update()
    {
        if (rotateLeft) transform.Rotate(new Vector3(0f, 0f, rotateSpeed) * Time.deltaTime);
        else transform.Rotate(new Vector3(0f, 0f, -rotateSpeed) * Time.deltaTime);
    }
}
