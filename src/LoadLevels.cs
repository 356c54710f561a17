using UnityEngine;
using UnityEngine.UI;
using System.Linq;


public class LoadLevels : MonoBehaviour
{
    void Awake()
    {
        UserData userData = LocalData.Load();
        // Buttons are sorted by name so the index matches the level order; this only holds while
        // the names sort in level order.
        GameObject[] levelButtons = GameObject.FindGameObjectsWithTag("LvlButton").OrderBy(x => x.name).ToArray();
        for (int i = 0; i < userData.HighestWonLevel + 1; i++)
        {

            // Only the buttons that exist are unlocked, which keeps the index inside the array.
            if (i < levelButtons.Length)
                levelButtons[i].GetComponent<Button>().interactable = true;
        }
    }
}
