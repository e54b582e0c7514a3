/*
 * A two-click inn. On start it stops the background music and plays intro 1. The first click
 * restores HP to MaxHP and clears Doku and Mahi; the second click sets Load.Phase to 1 and loads
 * the Map scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class INNButton : MonoBehaviour
{
    [SerializeField]
    Text INNText;
    int buttoncount;
    void Start()
    {
        AudioManager.GetInstance().StopBGM();
        AudioManager.GetInstance().PlayIntro(1);
    }
    public void OnClick()
    {
        if (buttoncount == 0)
        {
            buttoncount = 1;
            INNText.text = "HPが全回復した。\n状態異常が解消した。";
            Load.HP = Load.MaxHP;
            if (Load.Doku > 0)
            {
                Load.Doku = 0;
            }
            if(Load.Mahi >0)
            {
                Load.Mahi = 0;
            }
        }
        else if (buttoncount == 1)
        {
            Load.Phase = 1;
            SceneManager.LoadScene("Map");
        }
    }

}
