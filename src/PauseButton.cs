/*
 * Pause menu handlers: Escape or a button toggles pause, and the others reload, advance or leave
 * the level by scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseButton : MonoBehaviour
{
    public GameObject optionsPanel;
    bool paused;
    void Awake()
    {
        optionsPanel.SetActive(false);
        paused = false;
    }

    private void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) PauseGame();
    }

    public void PauseGame()
    {
        // Acts only when the game is running or the panel is open, so with time stopped and the
        // panel closed, as on the death or win menu, it does nothing.
        if (Time.timeScale != 0 || optionsPanel.active)
        {
            if(Time.timeScale == 0 && optionsPanel.active)
            {
                Time.timeScale = 1;
                paused = false;
                optionsPanel.SetActive(false);
                return;
            }
            Time.timeScale = 0;
            paused = true;
            optionsPanel.SetActive(true);
        }
    }

    public void ReloadLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void NextLevel()
    {
        // The next level must sit at the next build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void GoToMainMenu()
    {
        // Scene index 0 is the main menu; timeScale is set back to 1 when a level starts.
        SceneManager.LoadSceneAsync(0);
    }
}
