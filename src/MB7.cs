/*
 * Drives the seventh map button, reached only through Area3, with the same weighted bands as MB4,
 * stored into Load.MB7Number. On click it moves the marker with Area3.MovePositon7, records
 * position 7 and loads the scene for the stored number; it arms no counters.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MB7 : MonoBehaviour
{
    [SerializeField] private Area3 area3;
    [SerializeField] private Image bImage;
    [SerializeField] private ButtonBase[] buttonBase;

    public Area3 Area3 => area3;

    public void SetUp()
    {
        // The factor 7 keeps this button's seed apart from the others set up in the same
        // millisecond. For example, millisecond 100 seeds 700 here and 600 in MB6.
        Random.InitState(DateTime.Now.Millisecond * 7);
        var randomRange = Random.Range(1, 101);
        if (randomRange <= 50)
        {
            Set(buttonBase[0]);
        }
        else if (randomRange <= 60)
        {
            Set(buttonBase[1]);
        }
        else if (randomRange <= 70)
        {
            Set(buttonBase[2]);
        }
        else if (randomRange <= 80)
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
        // This redraws the earlier pick kept in Load.MB7Number without rolling again, so that
        // value must already be a valid index into the array.
        bImage.sprite = buttonBase[Load.MB7Number].buttonImage;
    }

    public void OnClick()
    {
        this.Area3.MovePositon7();
        Load.MapPlayerPosition = 7;

        if (Load.MB7Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB7Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB7Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB7Number == 3)
        {
            SceneManager.LoadScene("INN");
        }
        else if (Load.MB7Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB7Number == 5)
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
        Load.MB7Number = buttonBase.buttonIndex;
    }

    /// <summary>
    /// DOKill stops the looping scale tween from ButtonMove without completing it, which leaves the
    /// scale wherever the tween was.
    /// </summary>
    public void DOKILL()
    {
        transform.DOKill();
    }
}
