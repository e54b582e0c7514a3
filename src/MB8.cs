/*
 * Drives the eighth map button, reachable through Area4 or Area5. Load.MB8Counter picks the area:
 * MB5 sets it to 1, and the Area5 path resets it and Load.MB9Counter to 0. After the move, the
 * number stored in Load.MB8Number chooses the scene to load.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MB8 : MonoBehaviour
{
    [SerializeField] private Area4 area4;
    [SerializeField] private Area5 area5;
    [SerializeField] private Image bImage;
    [SerializeField] private ButtonBase[] buttonBase;

    public Area4 Area4 => area4;
    public Area5 Area5 => area5;

    public void SetUp()
    {
        Random.InitState(DateTime.Now.Millisecond * 8);
        // The bands match MB5: 1–70 entry 0, 71–75 entry 1, 76–80 entry 2, 81–85 entry 3, 86–89
        // entry 5 and 90–100 entry 4.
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
        bImage.sprite = buttonBase[Load.MB8Number].buttonImage;
    }

    public void OnClick()
    {
        Load.MapPlayerPosition = 8;

        // Counter 0 moves along Area4. Counter 1 moves along Area5 and then zeroes MB8Counter and
        // MB9Counter, so a later MB9 click makes no Area5 move.
        if (Load.MB8Counter == 0)
        {
            this.Area4.MovePositon8();
        }
        else if(Load.MB8Counter == 1)
        {
            this.Area5.MovePositon8();
            Load.MB8Counter = 0;
            Load.MB9Counter = 0;
        }

        if (Load.MB8Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB8Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB8Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB8Number == 3)
        {
            SceneManager.LoadScene("INN");
        }
        else if (Load.MB8Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB8Number == 5)
        {
            SceneManager.LoadScene("Random");
        }
    }

    public void ButtonMove()
    {
        // This is a relative scale tween that adds 0.1 over one second with OutQuart easing, and
        // -1 makes it loop forever.
        transform.DOScale(0.1f, 1f).SetRelative().SetEase(Ease.OutQuart).SetLoops(-1);
    }

    public void Set(ButtonBase buttonBase)
    {
        bImage.sprite = buttonBase.buttonImage;
        Load.MB8Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
