/*
 * Drives the ninth map button, reachable through Area5 or Area6. Load.MB9Counter chooses the path:
 * MB5 sets it to 1 and MB6 sets it to 2, and each path zeroes its own counter and one neighbour's.
 * On click it sets Load.MB11Counter and Load.MB12Counter to 1 before loading the scene chosen by
 * Load.MB9Number.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MB9 : MonoBehaviour
{
    [SerializeField] private Area5 area5;
    [SerializeField] private Area6 area6;
    [SerializeField] private Image bImage;
    [SerializeField] private ButtonBase[] buttonBase;

    public Area5 Area5 => area5;
    public Area6 Area6 => area6;

    public void SetUp()
    {
        Random.InitState(DateTime.Now.Millisecond * 9);
        var randomRange = Random.Range(1, 101);
        if (randomRange <= 70)
        {
            Set(buttonBase[0]);
        }
        else if (randomRange <= 75)
        {
            Set(buttonBase[1]);
        }
        else if (randomRange <= 80)
        {
            Set(buttonBase[2]);
        }
        else if (randomRange <= 85)
        {
            Set(buttonBase[3]);
        }
        else if (randomRange >= 90)
        {
            Set(buttonBase[4]);
        }
        else
        {
            Set(buttonBase[5]);
        }
    }

    public void SetUp2()
    {
        bImage.sprite = buttonBase[Load.MB9Number].buttonImage;
    }

    public void OnClick()
    {
        Load.MapPlayerPosition = 9;
        Load.MB11Counter = 1;
        Load.MB12Counter = 1;

        // Counter 1 uses Area5 and clears MB8 and MB9; counter 2 uses Area6 and clears MB9 and
        // MB10. A 0, as left by an MB8 click, moves no marker, but the scene still loads.
        if (Load.MB9Counter == 1)
        {
            this.Area5.MovePositon9();
            Load.MB8Counter = 0;
            Load.MB9Counter = 0;
        }
        else if(Load.MB9Counter == 2)
        {
            this.Area6.MovePositon9();
            Load.MB9Counter = 0;
            Load.MB10Counter = 0;
        }

        if (Load.MB9Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB9Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB9Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB9Number == 3)
        {
            SceneManager.LoadScene("INN");
        }
        else if (Load.MB9Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB9Number == 5)
        {
            SceneManager.LoadScene("Random");
        }
    }

    public void ButtonMove()
    {
        transform.DOScale(0.1f, 1f).SetRelative().SetEase(Ease.OutQuart).SetLoops(-1);
    }

    public void Set(ButtonBase buttonBase)
    {
        bImage.sprite = buttonBase.buttonImage;
        // This writes the shared number, which decides both the scene OnClick loads and the sprite
        // SetUp2 shows until the next roll.
        Load.MB9Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
