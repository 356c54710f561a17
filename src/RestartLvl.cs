/*
 * Reloads the current scene by build index and hides the panel that holds this button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RestartLvl : MonoBehaviour
{
    public void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        transform.parent.gameObject.SetActive(false);
    }
}
