/*
 * Drives the fifth map button, which the marker can reach along two paths, Area1 or Area2.
 * Load.MB5Counter picks the path: MB2 sets it to 1, and this class and MB6 clear it to 0 once the
 * Area2 path is taken. On click it also sets Load.MB8Counter and Load.MB9Counter to 1, so MB8 and
 * MB9 choose their Area5 path next.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MB5 : MonoBehaviour
{
    [SerializeField] private Area1 area1;
    [SerializeField] private Area2 area2;
    [SerializeField] private Image bImage;
    [SerializeField] private ButtonBase[] buttonBase;

    public Area1 Area1 => area1;
    public Area2 Area2 => area2;

    public void SetUp()
    {
        Random.InitState(DateTime.Now.Millisecond * 5);
        var randomRange = Random.Range(1, 101);
        // The bands are 1–70 entry 0, 71–75 entry 1, 76–80 entry 2, 81–85 entry 3, 86–89 entry 5
        // and 90–100 entry 4.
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
        bImage.sprite = buttonBase[Load.MB5Number].buttonImage;
    }

    public void OnClick()
    {
        Load.MapPlayerPosition = 5;
        Load.MB8Counter = 1;
        Load.MB9Counter = 1;

        // A counter of 0 moves along Area1. A counter of 1 moves along Area2 and then clears both
        // the MB5 and MB6 counters, so a later click on either one falls back to its other area.
        // Any other value moves nothing.
        if (Load.MB5Counter == 0)
        {
            this.Area1.MovePositon5();
        }
        else if(Load.MB5Counter == 1)
        {
            this.Area2.MovePositon5();
            Load.MB5Counter = 0;
            Load.MB6Counter = 0;
        }

        if (Load.MB5Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB5Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB5Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB5Number == 3)
        {
            SceneManager.LoadScene("INN");
        }
        else if (Load.MB5Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB5Number == 5)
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
        Load.MB5Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
