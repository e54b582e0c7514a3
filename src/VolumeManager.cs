/*
 * Ties the BGM and SE sliders to AudioManager volumes, percent labels and PlayerPrefs. SetUp
 * restores the sliders, and ChangeBGM and ChangeSE push out each value and save it.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeManager : MonoBehaviour
{
    [SerializeField] Text bgmText;
    [SerializeField] Text seText;

    [SerializeField] Slider bgmSlider;
    [SerializeField] Slider seSlider;

    int resultScore;

    public void SetUp()
    {
        resultScore = PlayerPrefs.GetInt("Xscore");
        // An "Xscore" of 0, which GetInt also returns for a missing key, selects the defaults 0.3
        // and 0.7 over the saved values.
        if(resultScore == 0)
        {
            bgmSlider.value = 0.3f;
            seSlider.value = 0.7f;
        }else
        {
            bgmSlider.value = PlayerPrefs.GetFloat("BGMscore");
            seSlider.value = PlayerPrefs.GetFloat("SEscore");
        }

        ChangeBGM();
        ChangeSE();
    }

    public void ChangeBGM()
    {
        AudioManager.GetInstance().BGMVolume = bgmSlider.value;
        AudioManager.GetInstance().IntroVolume = bgmSlider.value;
        // P0 formats the 0–1 slider value as a whole percent, so 0.3 shows as 30 percent.
        bgmText.text = bgmSlider.value.ToString("P0");
        PlayerPrefs.SetFloat("BGMscore", bgmSlider.value);
        PlayerPrefs.Save(); // 忘れないように
    }

    public void ChangeSE()
    {
        AudioManager.GetInstance().SEVolume = seSlider.value;
        seText.text = seSlider.value.ToString("P0");
        PlayerPrefs.SetFloat("SEscore", seSlider.value);
        PlayerPrefs.Save(); // 忘れないように
    }
}
