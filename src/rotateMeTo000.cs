/*
 * Sets this object's world rotation to zero once, on Awake.
 */
using UnityEngine;

public class rotateMeTo000 : MonoBehaviour
{
    private void Awake()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);
    }
}
