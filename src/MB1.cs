/*
 * Gives one map button a random kind, shows its sprite and stores the kind in Load.MB1Number. On
 * click it moves the player through Area0 and loads the matching scene. ButtonMove and DOKILL
 * start and stop a looping pulse.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class MB1 : MonoBehaviour
{
    [SerializeField]
    private Area0 area0;
    [SerializeField]
    private Image bImage;

    [SerializeField]
    private ButtonBase[] buttonBase;

    public Area0 Area0
    {
        get { return area0; }
    }

    public void SetUp()
    {
        // Reseeds Unity's shared random state from the current millisecond (0 to 999), then draws
        // 1 to 100 inclusive. 1–70 picks buttonBase[0], 71–78 picks [1], 79–86 picks [2], 87–93
        // picks [5] and 94–100 picks [4]; index 3 is never drawn.
        UnityEngine.Random.InitState(System.DateTime.Now.Millisecond);
        int random = UnityEngine.Random.Range(1, 101);
        if (random <= 70)
            Set(buttonBase[0]);
        else if (random <= 78)
            Set(buttonBase[1]);
        else if (random <= 86)
            Set(buttonBase[2]);
        else if (random >= 94)
            Set(buttonBase[4]);
        else
            Set(buttonBase[5]);
    }

    public void SetUp2()
    {
        bImage.sprite = buttonBase[Load.MB1Number].buttonImage;
    }

    public void OnClick()
    {
        Area0.MovePositon1();
        Load.MapPlayerPosition = 1;
        // A stored number outside 0, 1, 2, 4 and 5 loads no scene, though the move has already
        // happened.
        if (Load.MB1Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB1Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB1Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB1Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB1Number == 5)
        {
            SceneManager.LoadScene("Random");
        }
    }

    public void ButtonMove()
    {
            // Adds 0.1 to the scale over one second and repeats forever: a scale of 1 eases out to
            // 1.1, then starts again.
            transform.DOScale(0.1f, 1f).SetRelative(true).SetEase(Ease.OutQuart).SetLoops(-1);
    }

    public void Set(ButtonBase buttonBase)
    {
        bImage.sprite = buttonBase.buttonImage;
        Load.MB1Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }

}
