/*
 * On Awake, copies the mixer's sfqVol parameter into this slider so it starts at the current
 * level.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SetSliderValue : MonoBehaviour
{
    public AudioMixer mixer;
    private float sfxVol;

    void Awake()
    {
        mixer.GetFloat("sfqVol", out sfxVol);
        transform.GetComponent<Slider>().value = sfxVol;
    }
}
