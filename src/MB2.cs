/*
 * Gives one map button a weighted random destination and, on click, moves the player marker and
 * opens that destination's scene. SetUp and Set store the pick in Load.MB2Number, and SetUp2
 * restores the sprite from it. OnClick sets Load.MB5Counter and Load.MB6Counter to 1 for MB5 and
 * MB6 to read.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MB2 : MonoBehaviour
{
    [SerializeField] private Area0 area0;
    [SerializeField] private Image bImage;
    [SerializeField] private ButtonBase[] buttonBase;

    public Area0 Area0 => area0;

    public void SetUp()
    {
        Random.InitState(DateTime.Now.Millisecond * 2);
        // Random.Range with ints excludes the upper bound, so the roll is 1 to 100. 1–70 picks
        // entry 0, 71–78 entry 1, 79–86 entry 2, 87–93 entry 5 and 94–100 entry 4.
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
        // This indexes the array by the stored buttonIndex, so it matches Set only while each
        // entry's buttonIndex equals its position.
        bImage.sprite = buttonBase[Load.MB2Number].buttonImage;
    }

    public void OnClick()
    {
        this.Area0.MovePositon2();
        Load.MapPlayerPosition = 2;
        Load.MB5Counter = 1;
        Load.MB6Counter = 1;

        if (Load.MB2Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB2Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB2Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB2Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB2Number == 5)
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
        Load.MB2Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
