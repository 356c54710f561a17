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

            // Only the first 16 buttons are unlocked, which keeps the index inside the array.
            if (i < 16)
                levelButtons[i].GetComponent<Button>().interactable = true;
        }
    }
}
