/*
 * Runs a two-click cloth trade prompt. The first click shows the offer text. The second rolls a
 * cloth number from Load.Floor and Load.StyleNumber, passes it to ClothArea.SetUp2 and shows the
 * Select object. Later clicks do nothing.
 */
using UnityEngine;

public class CatButton : MonoBehaviour
{
    [SerializeField]
    UnityEngine.UI.Text CatText;

    [SerializeField]
    GameObject Select;

    [SerializeField]
    ClothArea clothArea;

    /// <summary>
    /// 0 before any click, 1 after the offer is shown, 2 once the cloth has been rolled.
    /// </summary>
    int buttoncount;

    int rnd;

    void Start()
    {
        AudioManager.GetInstance().PlayBGM(3);
    }

    public void OnClick()
    {
        if (buttoncount == 0)
        {
            buttoncount = 1;
            CatText.text = "もしよかったら、私のとっておきの服と\nあなたの服を交換しませんか？\nもちろん料金は頂きません♪";
        }
        else if (buttoncount == 1)
        {
            buttoncount = 2;

            // Seeded from the current millisecond, which also resets Unity's shared random state.
            Random.InitState(System.DateTime.Now.Millisecond);

            if (Load.Floor <= 2)
            {
                //no1-11
                rnd = Random.Range(1, 8);
                //神服
                if (Load.StyleNumber == 2)
                {
                    // Style 2 turns rolls 6 and 7 into 8 and 9. The new values are neither 6 nor
                    // 7, so the second if never acts on the first one's result.
                    if (rnd == 6) rnd = 8;
                    if (rnd == 7) rnd = 9;
                }
                //機神服
                if(Load.StyleNumber == 3)
                {
                    if (rnd == 6) rnd = 10;
                    if (rnd == 7) rnd = 11;
                }

            }
            else if (Load.Floor <= 10)
            {
                //no12-23
                rnd = Random.Range(12, 18);

                // Floors above 2 up to 10 roll 12 to 17. Style 2 moves 15 to 17 to 18 to 20, and
                // style 3 moves them to 21 to 23. Example: style 3 with roll 16 gives 22.
                if (Load.StyleNumber == 2)
                {
                    if (rnd == 15) rnd = 18;
                    if (rnd == 16) rnd = 19;
                    if (rnd == 17) rnd = 20;
                }
                if (Load.StyleNumber == 3)
                {
                    if (rnd == 15) rnd = 21;
                    if (rnd == 16) rnd = 22;
                    if (rnd == 17) rnd = 23;
                }
            }
            else
            {
                //no24-35
                rnd = Random.Range(24, 30);

                // Above floor 10 the roll is 24 to 29, and the same shift maps 27 to 29 to 30 to
                // 32 or to 33 to 35.
                if (Load.StyleNumber == 2)
                {
                    if (rnd == 27) rnd = 30;
                    if (rnd == 28) rnd = 31;
                    if (rnd == 29) rnd = 32;
                }
                if (Load.StyleNumber == 3)
                {
                    if (rnd == 27) rnd = 33;
                    if (rnd == 28) rnd = 34;
                    if (rnd == 29) rnd = 35;
                }
            }

            clothArea.SetUp2(rnd);
            Select.SetActive(true);
        }
    }
}
