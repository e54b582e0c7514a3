/*
 * Drives the fourth map button, reached through Area1. Its roll can, unlike MB2 and MB3, pick
 * entry 3, which loads INN. The choice lives in Load.MB4Number, which SetUp, SetUp2 and OnClick
 * share, and OnClick records position 4 before loading the scene.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MB4 : MonoBehaviour
{
    [SerializeField] private Area1 area1;
    [SerializeField] private Image bImage;
    [SerializeField] private ButtonBase[] buttonBase;

    public Area1 Area1 => area1;

    public void SetUp()
    {
        Random.InitState(DateTime.Now.Millisecond * 4);
        // The bands are 1–50 entry 0, 51–60 entry 1, 61–70 entry 2, 71–80 entry 3, 81–89 entry 5
        // and 90–100 entry 4, so a roll of 85 gives entry 5.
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
        bImage.sprite = buttonBase[Load.MB4Number].buttonImage;
    }

    public void OnClick()
    {
        this.Area1.MovePositon4();
        Load.MapPlayerPosition = 4;

        if (Load.MB4Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB4Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB4Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB4Number == 3)
        {
            SceneManager.LoadScene("INN");
        }
        else if (Load.MB4Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB4Number == 5)
        {
            SceneManager.LoadScene("Random");
        }
    }

    public void ButtonMove()
    {
        // Adds 0.1 to the scale over one second, relative to the start, and repeats without end.
        // With DOTween's default restart loop it snaps back each cycle, so the button pulses until
        // DOKILL stops it.
        transform.DOScale(0.1f, 1f).SetRelative().SetEase(Ease.OutQuart).SetLoops(-1);
    }

    public void Set(ButtonBase buttonBase)
    {
        bImage.sprite = buttonBase.buttonImage;
        Load.MB4Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
