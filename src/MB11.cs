/*
 * Gives one map button a random kind, shows its sprite and stores it in Load.MB11Number. On click
 * it moves the player into Area11 from Area9 or Area8, as Load.MB11Counter says, then loads the
 * scene for the stored kind.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class MB11 : MonoBehaviour
{
    [SerializeField]
    private Area8 area8;

    [SerializeField]
    private Area9 area9;

    [SerializeField]
    private Image bImage;

    [SerializeField]
    private ButtonBase[] buttonBase;

    public Area8 Area8
    {
        get { return area8; }
    }

    public Area9 Area9
    {
        get { return area9; }
    }

    public void SetUp()
    {
        // The factor 11 separates this seed from other buttons reseeding in the same millisecond:
        // 437 ms gives 4807. The draw maps 1–70 to [0], 71–75 to [1], 76–80 to [2], 81–85 to [3],
        // 86–89 to [5] and 90–100 to [4].
        UnityEngine.Random.InitState(System.DateTime.Now.Millisecond * 11);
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

    /// <summary>
    /// The stored number is used as an array index. The sprite shown earlier by Set comes back only
    /// when each asset's buttonIndex equals its slot in buttonBase.
    /// </summary>
    public void SetUp2()
    {
        bImage.sprite = buttonBase[Load.MB11Number].buttonImage;
    }

    public void OnClick()
    {
        Load.MapPlayerPosition = 11;
        // Counter 1 takes the player from Area9 and resets the MB11 and MB12 counters. Counter 0
        // takes it from Area8. Any other value moves nothing before the scene loads.
        if (Load.MB11Counter == 1)
        {
            Area9.MovePositon11();
            Load.MB11Counter = 0;
            Load.MB12Counter = 0;
        }
        else if (Load.MB11Counter == 0)
        {
            Area8.MovePositon11();
        }

        if (Load.MB11Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB11Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB11Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB11Number == 3)
        {
            SceneManager.LoadScene("INN");
        }
        else if (Load.MB11Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB11Number == 5)
        {
            SceneManager.LoadScene("Random");
        }
    }

    public void ButtonMove()
    {
            transform.DOScale(0.1f, 1f).SetRelative(true).SetEase(Ease.OutQuart).SetLoops(-1);
    }

    public void Set(ButtonBase buttonBase)
    {
        bImage.sprite = buttonBase.buttonImage;
        Load.MB11Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
