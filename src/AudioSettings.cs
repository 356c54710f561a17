/*
 * Drives the music and effects on/off toggles. Each setter flips its flag, sets the exposed mixer
 * parameter to 1 or -80, recolours its button green or red, and writes both flags back through
 * LocalData. Start loads the flags negated and then calls each setter once, so the flip inside
 * lands on the saved value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.EventSystems;

public class AudioSettings : MonoBehaviour    
{
    public AudioMixer mixer;
    bool effectsOn = true;
    bool musicOn = true;

    void Start()
    {
        UserData data = LocalData.Load();
        // Example: a saved effects-on flag gives false here, and SetEffects flips it back to true.
        effectsOn = !data.MusicOn;
        musicOn = !data.EffectsOn;

        // SetMusic saves before SetEffects runs, so that first save holds the effects flag
        // inverted until the second call saves again; the two calls must stay together.
        SetMusic();
        SetEffects();
    }

    /// <summary>
    /// The save keeps the effects flag under MusicOn and the music flag under EffectsOn; Start
    /// and SaveAudioSettings read and write them alike.
    /// </summary>
    public void SetEffects()
    {
        effectsOn = !effectsOn;
        if (effectsOn) 
        {
            mixer.SetFloat("sfqVol", 1);
            GameObject.Find("EffectsSetting").GetComponent<Image>().color = Color.green;
        }
        else
        {
            mixer.SetFloat("sfqVol", -80);
            GameObject.Find("EffectsSetting").GetComponent<Image>().color = Color.red;
        }
        SaveAudioSettings();
    }

    public void SetMusic()
    {
        musicOn = !musicOn;
        if (musicOn)
        {
            mixer.SetFloat("musicVol", 1);
            GameObject.Find("MusicSetting").GetComponent<Image>().color = Color.green;
        }
        else
        {
            mixer.SetFloat("musicVol", -80);
            GameObject.Find("MusicSetting").GetComponent<Image>().color = Color.red;
        }
        SaveAudioSettings();

    }

    private void SaveAudioSettings()
    {
        UserData data = LocalData.Load();
        data.EffectsOn = musicOn;
        data.MusicOn = effectsOn;
        LocalData.Save(data);
    }
    
}
