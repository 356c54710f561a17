using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.EventSystems;

public class AudioSettings : MonoBehaviour    
{
    public AudioMixer mixer;
    bool musicOn = true;
    bool effectsOn = true;

    /// <summary>
    /// The flags are loaded inverted because SetMusic and SetEffects flip them before applying.
    /// </summary>
    void Start()
    {
        UserData data = LocalData.Load();
        musicOn = !data.MusicOn;
        effectsOn = !data.EffectsOn;

        SetMusic();
        SetEffects();
    }

    /// <summary>
    /// This method flips musicOn and SetMusic flips effectsOn; together with the inverted loads in
    /// Start, each flag still ends up matching its saved value.
    /// </summary>
    public void SetEffects()
    {
        musicOn = !musicOn;
        if (musicOn) 
        {
            // Mixer volumes are in decibels, and -80 is effectively silent.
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
        effectsOn = !effectsOn;
        if (effectsOn)
        {
            mixer.SetFloat("musicVol", 1);
            GameObject.Find("MusicSetting").GetComponent<Image>().color = Color.green; ;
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
        data.EffectsOn = effectsOn;
        data.MusicOn = musicOn;
        LocalData.Save(data);
    }
    
}
