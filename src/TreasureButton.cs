/*
 * Runs the treasure event in two clicks. The first click rolls 1 to 100 and, together with
 * Load.Floor, picks chest tier 1, 2 or 3. It adds 150, 300 or 500 gold, refreshes the gold label,
 * shows that chest's image and records the tier in tcount. The second click opens card selection
 * and passes tcount to both CardFactory and the reload button, so a reroll asks for the same tier.
 * Later clicks do nothing, because buttoncount stays at 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TreasureButton : MonoBehaviour
{
    [SerializeField]
    Text TreasureText;
    [SerializeField]
    GameObject CardSelect;
    [SerializeField]
    Treasure treasure;
    [SerializeField]
    TreBase[] treBase;
    [SerializeField]
    GoldText goldText;
    int buttoncount;
    /// <summary>
    /// tcount links the two clicks: it holds the chest tier, 1 to 3, that is later passed as the
    /// CardFactory argument.
    /// </summary>
    int tcount;
    [SerializeField]
    ReloadButton reloadButton;

    void Start()
    {
        Load.Scene = 1;
    }
    public void OnClick()
    {
        if (buttoncount == 0)
        {
            Random.InitState(System.DateTime.Now.Millisecond);
            int a = Random.Range(1,101);
            buttoncount = 1;
            // Odds by floor: up to 5 gives 90% tier 1 and 10% tier 2; up to 10 gives 90% tier 2
            // and 10% tier 3; up to 15 gives 40% tier 2 and 60% tier 3; above 15 always gives tier
            // 3. For example, a roll of 95 on floor 8 gives tier 3 and 500 gold.
            if(Load.Floor <= 5)
            {
                if (a <= 90)
                {
                    tcount = 1;
                    TreasureText.text = "銅の宝箱だ!!\n150Gを手に入れた。";
                    Load.Gold += 150;
                    goldText.SetUp();
                    treasure.Set(treBase[0]);
                }
                else
                {
                    tcount = 2;
                    TreasureText.text = "銀の宝箱だ!!\n300Gを手に入れた。";
                    Load.Gold += 300;
                    goldText.SetUp();
                    treasure.Set(treBase[1]);
                }
            }
            else if(Load.Floor <= 10)
            {
                if (a <= 90)
                {
                    tcount = 2;
                    TreasureText.text = "銀の宝箱だ!!\n300Gを手に入れた。";
                    Load.Gold += 300;
                    goldText.SetUp();
                    treasure.Set(treBase[1]);
                }
                else
                {
                    tcount = 3;
                    TreasureText.text = "金の宝箱だ!!\n500Gを手に入れた。";
                    Load.Gold += 500;
                    goldText.SetUp();
                    treasure.Set(treBase[2]);
                }
            }
            else if(Load.Floor <= 15)
            {
                if (a <= 40)
                {
                    tcount = 2;
                    TreasureText.text = "銀の宝箱だ!!\n300Gを手に入れた。";
                    Load.Gold += 300;
                    goldText.SetUp();
                    treasure.Set(treBase[1]);
                }
                else
                {
                    tcount = 3;
                    TreasureText.text = "金の宝箱だ!!\n500Gを手に入れた。";
                    Load.Gold += 500;
                    goldText.SetUp();
                    treasure.Set(treBase[2]);
                }
            }
            else
            {
                tcount = 3;
                TreasureText.text = "金の宝箱だ!!\n500Gを手に入れた。";
                Load.Gold += 500;
                goldText.SetUp();
                treasure.Set(treBase[2]);
            }
        }
        else if (buttoncount == 1)
        {
            buttoncount = 2;
            CardSelect.SetActive(true);
            // The checks cover only 1 to 3, which the first click always sets before this runs.
            if(tcount == 1)
            {
                CardFactory.GetInstance().SendToCArea(1);
                reloadButton.Number(1);
            }
            else if(tcount == 2)
            {
                CardFactory.GetInstance().SendToCArea(2);
                reloadButton.Number(2);
            }
            else if(tcount == 3)
            {
                CardFactory.GetInstance().SendToCArea(3);
                reloadButton.Number(3);
            }
        }
    }
}
