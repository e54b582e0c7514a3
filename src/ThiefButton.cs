/*
 * A three-click thief event. The first click shows the demand. The second sets Load.Cloth to 0,
 * resets any positive element and refreshes the clothes display. The third sets Load.Phase to 1
 * and returns to the Map scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ThiefButton : MonoBehaviour
{
    [SerializeField]
    Text ThiefText;
    int buttoncount;
    [SerializeField]
    Clothes cloth;

    void Start()
    {
        AudioManager.GetInstance().PlayBGM(5);
    }
    public void OnClick()
    {
        if (buttoncount == 0)
        {
            buttoncount = 1;
            ThiefText.text = "命が欲しけりゃ\nお前が着ている服をよこしな。";
        }
        else if (buttoncount == 1)
        {
            buttoncount = 2;
            ThiefText.text = "ヘヘッ。あばよ。";
            Load.Cloth = 0;
            if(Load.PlayerElement > 0)
            {
                Load.PlayerElement = 0;
            }
            cloth.SetUp();
        }
        else if (buttoncount == 2)
        {
            Load.Phase = 1;
            SceneManager.LoadScene("Map");
        }
    }

}
