/*
 * Plays background music and sound effects by clip name through one persistent object. Awake keeps
 * the object across scene loads and attaches one looping music source plus a pool of 13 effect
 * sources. Each frame, Update copies the shared mute and volume settings onto all of them.
 * Instance finds the controller in the scene on first use and logs a warning if none exists.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    protected static SoundController instance;
    AudioSource BGMsource;
    public AudioClip[] BGM;
    public AudioClip[] SE;

    public SoundVolume volume = new SoundVolume();

    AudioSource[] SEsource = new AudioSource[13];

    public static SoundController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (SoundController)FindObjectOfType(typeof(SoundController));
                if (instance == null)
                {
                    Debug.LogWarning(typeof(SoundController) + "is nothing");
                }
            }
            return instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        BGMsource = gameObject.AddComponent<AudioSource>();
        BGMsource.loop = true;
        for (int i = 0; i < SEsource.Length; i++)
        {
            SEsource[i] = gameObject.AddComponent<AudioSource>();
        }
    }

    void Update()
    {
        BGMsource.mute = volume.Mute;
        foreach (AudioSource s in SEsource)
            s.mute = volume.Mute;
        BGMsource.volume = volume.BGM;
        foreach (AudioSource s in SEsource)
            s.volume = volume.SE;
    }

    public void PlayBGM(string _name)
    {
        for (int i = 0; i < BGM.Length; i++)
        {
            // If the named clip is already assigned, nothing restarts, so repeated calls keep the
            // track where it is; an unknown name changes nothing.
            if (BGM[i] != null && BGM[i].name == _name && BGMsource.clip != BGM[i])
            {
                BGMsource.Stop();
                BGMsource.clip = BGM[i];
                BGMsource.Play();
                break;
            }
        }
    }

    public void StopBGM()
    {
        BGMsource.Stop();
        // Clearing the clip lets a later PlayBGM with the same name start again.
        BGMsource.clip = null;
    }

    public void PauseBGM()
    {
        BGMsource.Pause();
    }

    public void PlaySE(string _name)
    {
        for (int i = 0; i < SE.Length; i++)
        {
            if (SE[i] != null && SE[i].name == _name)
            {
                // Takes the first idle source; if all 13 are busy, the effect is silently dropped.
                foreach (AudioSource s in SEsource)
                {
                    if (!s.isPlaying)
                    {
                        s.clip = SE[i];
                        s.Play();
                        return;
                    }
                }
            }
        }
    }

    public void StopSE()
    {
        foreach (AudioSource s in SEsource)
        {
            s.Stop();
            s.clip = null;
        }
    }
}
