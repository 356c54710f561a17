/*
 * Lets a UI button's click event call AdPlay.ShowAd.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlayAdButton : MonoBehaviour
{

    public void PlayAdOnClick()
    {
        AdPlay.ShowAd();
    }
}
