/*
 * Drives the sixth map button, reachable through Area2 or Area3. Load.MB6Counter chooses which
 * area moves the marker: MB2 arms it with 1, and the Area2 path clears it together with
 * Load.MB5Counter. On click it sets Load.MB9Counter to 2 and Load.MB10Counter to 1, so a following
 * MB9 click takes its Area6 path.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MB6 : MonoBehaviour
{
    [SerializeField] private Area2 area2;
    [SerializeField] private Area3 area3;
    [SerializeField] private Image bImage;
    [SerializeField] private ButtonBase[] buttonBase;

    public Area2 Area2 => area2;
    public Area3 Area3 => area3;

    public void SetUp()
    {
        // The seed is the millisecond times 6. A roll of 88 misses every band up to 85 and also
        // the band of 90 and above, so it picks entry 5.
        Random.InitState(DateTime.Now.Millisecond * 6);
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
        bImage.sprite = buttonBase[Load.MB6Number].buttonImage;
    }

    public void OnClick()
    {
        // These writes overwrite the MB9Counter of 1 that MB5 sets, so whichever of MB5 or MB6 was
        // clicked last decides MB9's path.
        Load.MapPlayerPosition = 6;
        Load.MB9Counter = 2;
        Load.MB10Counter = 1;

        // Counter 0 uses Area3 and 1 uses Area2. Both counters are cleared afterwards, so only the
        // first click after MB2 takes the Area2 path.
        if (Load.MB6Counter == 0)
        {
            this.Area3.MovePositon6();
        }
        else if(Load.MB6Counter == 1)
        {
            this.Area2.MovePositon6();
            Load.MB5Counter = 0;
            Load.MB6Counter = 0;
        }

        if (Load.MB6Number == 0)
        {
            SceneManager.LoadScene("Battle");
        }
        else if (Load.MB6Number == 1)
        {
            SceneManager.LoadScene("CardShop");
        }
        else if (Load.MB6Number == 2)
        {
            SceneManager.LoadScene("ClothShop");
        }
        else if (Load.MB6Number == 3)
        {
            SceneManager.LoadScene("INN");
        }
        else if (Load.MB6Number == 4)
        {
            SceneManager.LoadScene("Treasure");
        }
        else if (Load.MB6Number == 5)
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
        Load.MB6Number = buttonBase.buttonIndex;
    }

    public void DOKILL()
    {
        transform.DOKill();
    }
}
