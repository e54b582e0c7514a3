/*
 * Steps a tutorial text box forward one click at a time. Clicks 1 to 5 show battle basics, click 6
 * hides the box, and clicks 7 to 9 explain the log, special-move and menu buttons. Any later click
 * hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutobb : MonoBehaviour
{
    [SerializeField]
    private Text text;

    /// <summary>
    /// Kept while the object is hidden, so after the sixth click hides it, the next click after it
    /// is shown again gives step 7.
    /// </summary>
    private int buttonCount;

    public void OnClick()
    {
        buttonCount++;

        if (buttonCount == 1)
        {
            text.text = "バトルに勝利するためには、\n全ての敵のHPを0にする必要があります。";
        }
        else if (buttonCount == 2)
        {
            text.text = "逆に自分のHPが0になるとゲームオーバーです。";
        }
        else if (buttonCount == 3)
        {
            text.text = "カードを使用して敵を攻撃してみましょう。\n攻撃は単体攻撃と全体攻撃の\n二つの攻撃があります。";
        }
        else if (buttonCount == 4)
        {
            text.text = "例えば「■単体50」とカードに記載されている場合、\n敵一体に50の威力で攻撃することを意味します。";
        }
        else if (buttonCount == 5)
        {
            text.text = "では、カードを上にドラッグしてください。\nカードが使用できた後は、\n右側のターンエンドボタンを押してください。";
        }
        else if (buttonCount == 6)
        {
            gameObject.SetActive(false);
        }
        else if (buttonCount == 7)
        {
            text.text = "ログボタンはバトル中の行動の履歴が確認できます。\nバトル中に不可解なことがあれば\nログを確認してみてください。";
        }
        else if (buttonCount == 8)
        {
            text.text = "奥義ボタンは奥義ゲージが最大になった時のみ\nクリックすることができます。";
        }
        else if (buttonCount == 9)
        {
            text.text = "画面右上の三本線のボタンをクリックすると、\nタイトルに戻ったり、\nゲームの内容を深く理解することができます。";
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Second()
    {
        // Sets a prompt without changing buttonCount, so the next click still shows the following
        // step.
        text.text = "各ボタンを実際にクリックして確かめてみましょう。";
    }
}
