/*
 * Writes the game title, Application.version and a beta tag into this Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Version : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<Text>().text = "The LOOP " +  Application.version + " beta";
    }
}
