/*
 * On the clear screen, records the best mode cleared under the PlayerPrefs key Xscore (50 for
 * normal, 100 for hard) and shows a matching message. The stored value only goes up, so a normal
 * clear never lowers an existing 100.
 */
using UnityEngine;

public class Clear : MonoBehaviour
{
    [SerializeField]
    UnityEngine.UI.Text text;

    int resultScore;

    // Start is called before the first frame update
    void Start()
    {
        resultScore = PlayerPrefs.GetInt("Xscore");

        //ノーマルの場合
        if(Load.ModeNumber == 1)
        {
            SetUp1();
        }
        else
        {
            // Any mode number other than 1 is treated as hard.
            SetUp2();
        }
        
    }

    //ノーマルモード
    private void SetUp1()
    {
        //まだハードを解禁していない場合
        if(resultScore < 50)
        {
            PlayerPrefs.SetInt("Xscore", 50);
            PlayerPrefs.Save();
            text.text = "ノーマルモードをクリアしました。\nハードモードが解禁されました。";
        }
        else
        {
            text.text = "ノーマルモードをクリアしました。\nThank You For Playing!!";
        }

    }

    //ハードモード
    private void SetUp2()
    {
        //ハードを初めてクリアした場合
        if (resultScore < 100)
        {
            PlayerPrefs.SetInt("Xscore", 100);
            PlayerPrefs.Save();
            text.text = "ハードモードをクリアしました。\nThank You For Playing!!";
        }
        else
        {
            text.text = "ハードモードをクリアしました。\nあなたの実力は本物です。";
        }
    }
}
