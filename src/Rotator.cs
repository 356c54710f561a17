using UnityEngine;

public class Rotator : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Spins 90 degrees per second around the y axis.
        transform.Rotate(new Vector3(0f, 90f, 0f) * Time.deltaTime);
    }
}
