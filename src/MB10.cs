/*
 * Gives one map button a random kind, shows its sprite and stores the kind in Load.MB10Number. On
 * click it moves the player into Area10 from Area6 or Area7, as Load.MB10Counter says, and loads
 * the scene for the stored kind.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class MB10 : MonoBehaviour
{
    [SerializeField]
    private Area6 area6;

    [SerializeField]
    private Area7 area7;

    [SerializeField]
    private Image bImage;

    [SerializeField]
    private ButtonBase[] buttonBase;

    public Area6 Area6
    {
        get { return area6; }
    }

    public Area7 Area7
    {
        get { return area7; }
    }

    public void SetUp()
    {
        // The factor 10 gives this button a different seed from MB1 and MB11 in the same
        // millisecond; at 437 ms it seeds 4370. The draw maps 1–70 to buttonBase[0], 71–75 to [1],
        // 76–80 to [2], 81–85 to [3], 86–89 to [5] and 90–100 to [4].
        UnityEngine.Random.InitState(System.DateTime.Now.Millisecond * 10);
        int random = UnityEngine.Random.Range(1, 101);
        if (random <= 70)
            Set(buttonBase[0]);
        else if (random <= 75)
            Set(buttonBase[1]);
        else if (random <= 80)
            Set(buttonBase[2]);
        else if (random <= 85)
            Set(buttonBase[3]);
        else if (random >= 90)
            Set(buttonBase[4]);
        else
            Set(buttonBase[5]);
    }

    public void SetUp2()
    {
        bImage.sprite = buttonBase[Load.MB10Number].buttonImage;
    }

    public void OnClick()
    {
        Load.MapPlayerPosition = 10;
        // Counter 1 takes the player from Area6 and clears both the MB9 and MB10 counters. Counter
        // 0 takes it from Area7. Any other value moves nobody, but the scene still loads.
        if (Load.MB10Counter == 1)
        {
            Area6.MovePositon10();
            Load.MB9Counter = 0;
            Load.MB10Counter = 0;
        }
        else if (Load.MB10Counter == 0)
        {
            Area7.MovePositon10();
        }

        if (Load.MB10Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB10Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB10Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB10Number == 3)
        {
            SceneManager.LoadScene("INN");
        }
        else if (Load.MB10Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB10Number == 5)
        {
            SceneManager.LoadScene("Random");
        }
    }
    public void ButtonMove()
    {
            // Adds 0.1 to the scale over one second and repeats forever. DOKILL or an area's move
            // stops it.
            transform.DOScale(0.1f, 1f).SetRelative(true).SetEase(Ease.OutQuart).SetLoops(-1);
    }

    public void Set(ButtonBase buttonBase)
    {
        bImage.sprite = buttonBase.buttonImage;
        Load.MB10Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
