/*
 * Shows level buttons up to one past the highest won level and hides the locked overlays on those,
 * e.g. won level 3 opens buttons 1 to 4.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{

    void Awake()
    {
        int lvls = 18;
        UserData data = LocalData.Load();
        for (int i = data.HighestWonLevel + 2; i <= lvls; i++)
        {
            GameObject.Find(string.Format("LevelButton ({0})", i)).SetActive(false);
        }

        for (int i = 1; i <= lvls; i++)
        {
            if (i <= data.HighestWonLevel + 1) GameObject.Find(string.Format("LockedLevelButton ({0})", i)).SetActive(false);
        }
    }
}
