using UnityEngine;

/// <summary>
/// The one sound manager: background music, single effects, boss sounds and a looping effect, each
/// on its own AudioSource. The first one made lives across scenes; later copies remove themselves.
/// </summary>
public class NewSoundMgr : MonoBehaviour
{
    public static NewSoundMgr instance = null;

    public AudioSource efxSource;
    public AudioSource bgmSource;
    public AudioSource bossSource;
    public AudioSource efxLoopSource;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    public void PlaySingle(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

    // null stops the music.
    public void PlayBgm(AudioClip clip)
    {
        bgmSource.clip = clip;
        bgmSource.Play();
    }

    // Plays the current music again from the start.
    public void PlayBgm()
    {
        bgmSource.Play();
    }

    public void PlayBossSound(AudioClip clip)
    {
        bossSource.clip = clip;
        bossSource.Play();
    }

    // null stops the loop.
    public void PlayEfxLoop(AudioClip clip)
    {
        efxLoopSource.clip = clip;
        efxLoopSource.loop = true;
        efxLoopSource.Play();
    }

    public void BgmSoundOff()
    {
        bgmSource.mute = true;
    }

    public void BgmSoundOn()
    {
        bgmSource.mute = false;
    }
}
