/*
 * Works like MB2, but for the third map button. It picks a weighted destination into
 * Load.MB3Number, and on click it moves the marker through Area0.MovePositon3, records position 3
 * and loads the scene for that number. Unlike MB2, it sets no counters for later buttons.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MB3 : MonoBehaviour
{
    [SerializeField] private Area0 area0;
    [SerializeField] private Image bImage;
    [SerializeField] private ButtonBase[] buttonBase;

    public Area0 Area0 => area0;

    public void SetUp()
    {
        // The factor 3 gives seeds from 0 to 2997 in steps of 3. A roll of 80 falls in the 79–86
        // band and picks entry 2.
        Random.InitState(DateTime.Now.Millisecond * 3);
        var randomRange = Random.Range(1, 101);
        if (randomRange <= 70)
        {
            Set(buttonBase[0]);
        }
        else if (randomRange <= 78)
        {
            Set(buttonBase[1]);
        }
        else if (randomRange <= 86)
        {
            Set(buttonBase[2]);
        }
        else if (randomRange >= 94)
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
        bImage.sprite = buttonBase[Load.MB3Number].buttonImage;
    }

    public void OnClick()
    {
        this.Area0.MovePositon3();
        Load.MapPlayerPosition = 3;

        // Only the numbers 0, 1, 2, 4 and 5 load a scene; any other stored value leaves the
        // current scene loaded.
        if (Load.MB3Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB3Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB3Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB3Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB3Number == 5)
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
        Load.MB3Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
