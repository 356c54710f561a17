using UnityEngine;
using UnityEngine.Advertisements;

public static class AdPlay
{
    /// <summary>
    /// Shows an ad through the ad service; used by the ad button and by the countdown in
    /// PlayerController.
    /// </summary>
    public static void ShowAd()
    {
        Advertisement.Show();
    }
}
