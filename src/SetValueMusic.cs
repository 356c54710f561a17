/*
 * On Awake, copies the mixer's musicVol parameter into this slider so it starts at the current
 * level.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SetValueMusic : MonoBehaviour
{
    public AudioMixer mixer;
    private float musicVol;

    void Awake()
    {
        mixer.GetFloat("musicVol", out musicVol);
        transform.GetComponent<Slider>().value = musicVol;
    }
}
