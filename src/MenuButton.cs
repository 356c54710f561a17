/*
 * Switches the main menu between full-screen panels. Start finds each panel by name, and every
 * Open method hides them all before activating one, so one panel shows at a time. The other
 * handlers load scenes by build index or name, or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuButton : MonoBehaviour
{
    GameObject levelsPanel;
    GameObject levelsGen2Panel;
    GameObject optionsPanel;
    GameObject infoPanel;
    GameObject shopPanel;
    GameObject mainMenu;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns only active objects, so these panels must be active when Start
        // runs; they are hidden right after.
        levelsPanel = GameObject.Find("SelectLevels");
        optionsPanel = GameObject.Find("AudioSettings");
        infoPanel = GameObject.Find("Info");
        shopPanel = GameObject.Find("Store");
        mainMenu = GameObject.Find("MainMenu");
        HideAllPanels();
        OpenMainMenu();
    }

    public void StartLevel(int sceneNumber)
    {
        SceneManager.LoadScene(sceneNumber);
    }

    public void StartInfiniteLevel()
    {
        SceneManager.LoadScene("InfiniteLevel");
    }

    public void LoadLastPlayedLevel()
    {
        // LastPlayedLevel is the build index PlayerController saves, so this reopens that level
        // scene.
        SceneManager.LoadScene(LocalData.Load().LastPlayedLevel);
    }

    public void OpenLevelsPanel()
    {
        HideAllPanels();
        levelsPanel.SetActive(true);
    }

    public void OpenShopPanel()
    {
        HideAllPanels();
        shopPanel.SetActive(true);
    }

    public void OpenOptionsPanel()
    {
        HideAllPanels();
        optionsPanel.SetActive(true);
    }

    public void OpenMainMenu()
    {
        HideAllPanels();
        mainMenu.SetActive(true);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void HideAllPanels()
    {
        optionsPanel.SetActive(false);
        infoPanel.SetActive(false);
        levelsPanel.SetActive(false);
        shopPanel.SetActive(false);
        mainMenu.SetActive(false);
    }

    public void OpenInfoPanel()
    {
        HideAllPanels();
        infoPanel.SetActive(true);
    }
}
