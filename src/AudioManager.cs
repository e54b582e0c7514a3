/*
 * Keeps one AudioManager alive across scene loads and plays clips picked by index from its three
 * arrays. GetInstance caches the first active AudioManager it finds. Awake compares itself with
 * that cache, so any later copy, such as one from reloading the scene that holds it, destroys
 * itself, and only the first copy survives. PlayBGM stops the intro before starting the looped
 * track, but PlayIntro leaves the music running.
 */
using UnityEngine;

/// <summary>
/// Persistent singleton that plays the music, the intro jingles and the sound effects, one
/// AudioSource each, from the clip arrays set in the Title scene.
/// </summary>
public class AudioManager : MonoBehaviour
{
    [SerializeField] private AudioSource bgmSource;
    [SerializeField] private AudioSource introSource;
    [SerializeField] private AudioSource seSource;

    [SerializeField] private AudioClip[] bgm;
    [SerializeField] private AudioClip[] intro;
    [SerializeField] private AudioClip[] se;

    public static AudioManager Instance;
    public static AudioManager GetInstance()
    {
        if (Instance == null)
        {
            Instance = FindObjectOfType<AudioManager>();
        }

        return Instance;
    }

    private void Awake()
    {
        if (this != GetInstance())
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    public float BGMVolume
    {
        get { return bgmSource.volume; }
        set { bgmSource.volume = value; }
    }

    public float IntroVolume
    {
        get { return introSource.volume; }
        set { introSource.volume = value; }
    }

    public float SEVolume
    {
        get { return seSource.volume; }
        set { seSource.volume = value; }
    }

    public void PlayBGM(int number)
    {
        introSource.Stop();
        bgmSource.clip = bgm[number];
        bgmSource.loop = true;
        bgmSource.Play();
    }

    public void PlayIntro(int number)
    {
        introSource.clip = intro[number];
        introSource.Play();
    }

    public void PlaySound(int number)
    {
        // PlayOneShot adds each effect on seSource without replacing its clip, so effects can
        // overlap. An index outside se throws IndexOutOfRangeException.
        seSource.PlayOneShot(se[number]);
    }

    public void StopBGM()
    {
        bgmSource.Stop();
    }
}
