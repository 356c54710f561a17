/*
 * Calls SetActive(true) on its own object when Awake runs.
 */
using UnityEngine;

public class ShowOnAwake : MonoBehaviour
{
    void Awake()
    {
        transform.gameObject.SetActive(true);
    }

}
