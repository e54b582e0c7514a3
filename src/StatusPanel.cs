/*
 * Shows Load.Floor, Load.Level, Load.Keikentci and three on/off icons for Load.Doku, Load.Mahi and
 * Load.Hangeki. Start fills everything once, and SetUp, called from GameManager.SameAction,
 * refreshes everything except the floor text.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class StatusPanel : MonoBehaviour
{
    [SerializeField]
    private Text floortext;

    [SerializeField]
    private Text leveltext;

    [SerializeField]
    private Slider keikenchiSlider;

    [SerializeField]
    private GameObject doku;

    [SerializeField]
    private GameObject mahi;

    [SerializeField]
    private GameObject hangeki;

    void Start()
    {
        floortext.text = Load.Floor.ToString() + "階";
        leveltext.text = "Lv." + Load.Level.ToString();
        // Values above 100 are capped for display: 130 shows a full slider until SameAction
        // subtracts 100, leaving 30.
        if(Load.Keikentci>100)
        {
            keikenchiSlider.value = 100;
        }else
        {
            keikenchiSlider.value = Load.Keikentci;
        }
        // Each icon shows only when its flag is exactly 1; 0 or any other value hides it.
        if(Load.Doku == 1)
        {
            doku.SetActive(true);
        }else
        {
            doku.SetActive(false);
        }
        if(Load.Mahi == 1)
        {
            mahi.SetActive(true);
        }else
        {
            mahi.SetActive(false);
        }
        if(Load.Hangeki == 1)
        {
            hangeki.SetActive(true);
        }else
        {
            hangeki.SetActive(false);
        }
    }

    public void SetUp()
    {
        leveltext.text = "Lv." + Load.Level.ToString();
        if(Load.Keikentci>100)
        {
            keikenchiSlider.value = 100;
        }else
        {
            keikenchiSlider.value = Load.Keikentci;
        }
        if(Load.Doku == 1)
        {
            doku.SetActive(true);
        }else
        {
            doku.SetActive(false);
        }
        if(Load.Mahi == 1)
        {
            mahi.SetActive(true);
        }else
        {
            mahi.SetActive(false);
        }
        if(Load.Hangeki == 1)
        {
            hangeki.SetActive(true);
        }else
        {
            hangeki.SetActive(false);
        }
    }
}
