/*
 * Moves a tutorial dialogue forward one page per click, with buttonCount as the page index. Each
 * value swaps the text and shows or hides illustration images, some steps spawn cards through
 * CardFactory, and step 16 loads the Battle scene. Start checks Load.Scene, which step 1 sets to
 * 1; when it is already 1 the counter is moved to 16, so the next click goes on to the closing
 * pages and then back to Title.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutoButton : MonoBehaviour
{
    [SerializeField] Text text;
    [SerializeField] Image card;
    [SerializeField] Image boss;
    [SerializeField] Image g1;
    [SerializeField] Image g2;
    [SerializeField] Image g3;
    [SerializeField] CArea area1;
    [SerializeField] CArea area2;
    [SerializeField] CArea area3;
    int buttonCount;

    void Start()
    {
        // After the title resets Load.Scene to 0, buttonCount stays 0 and the first click shows
        // step 1.
        if(Load.Scene == 1)
        {
            AudioManager.GetInstance().PlayBGM(1);
            text.text = "バトルのやり方はわかりましたか？";
            // Setting 16 rather than 17 works because the next click increments first, landing on
            // step 17 instead of reloading Battle.
            buttonCount = 16;
        }
    }

    public void OnClick()
    {
        // The increment comes first, so buttonCount equals the step being shown; values past 20
        // match no branch, and further clicks do nothing.
        buttonCount++;
        if(buttonCount == 1)
        {
            // The tutorial battle's settings are written to Load at the first step, well before
            // Battle is loaded at step 16.
            Load.CardMode = 150;
            Load.ModeNumber = 1;
            Load.StyleNumber = 1;
            Load.Scene = 1;
            text.text = "このゲームの目的は、\n敵を倒しながら先へ進み、\n２０階にいるラスボスを倒すことです。";
            return;
        }
        if(buttonCount == 2)
        {
            card.gameObject.SetActive(false);
            boss.gameObject.SetActive(true);
            text.text = "上の階へ上がるためには、\n各階の最奥にいる\nボスを倒さなくてはいけません。";
            return;
        }
        if(buttonCount == 3)
        {
            boss.gameObject.SetActive(false);
            // Four fixed card ids are spawned and passed on with SendToTutorial; step 10 later
            // calls Tutorial on the same factory.
            CardFactory.GetInstance().SpawnC(6);
            CardFactory.GetInstance().SpawnC(17);
            CardFactory.GetInstance().SpawnC(25);
            CardFactory.GetInstance().SpawnC(38);
            CardFactory.GetInstance().SendToTutorial();
            text.text = "敵を倒すためには、カードを使ってバトルをします。\nカードには、敵を攻撃するカードや、\nバトルを優位にするカードなどがあります。";
            return;
        }
        if(buttonCount == 4)
        {
            text.text = "カードは宝箱を開けたり、敵を倒すことで入手できます。\n入手したカードは全てデッキに追加されます。";
            return;
        }
        if(buttonCount == 5)
        {
            text.text = "では、カードについて説明します。";
            return;
        }
        if(buttonCount == 6)
        {
            text.text = "カードには色があります。\n赤色はサムライカード、青色はシノビカード、\n緑色は巫女カード、白色はホワイトカードといいます。";
            return;
        }
        if(buttonCount == 7)
        {
            g1.gameObject.SetActive(true);
            g2.gameObject.SetActive(true);
            g3.gameObject.SetActive(true);
            text.text = "サムライカードは、サムライスタイル向きのカードで、\nシノビカードは、シノビスタイル向きのカード、\n巫女カードは、巫女スタイル向きのカードです。";
            return;
        }
        if(buttonCount == 8)
        {
            text.text = "スタイルとは、ゲーム開始時に選択する職業のことです。\nどのスタイルでも、全ての色のカードを使用できます。";
            return;
        }
        if(buttonCount == 9)
        {
            g1.gameObject.SetActive(false);
            g2.gameObject.SetActive(false);
            g3.gameObject.SetActive(false);
            text.text = "各カードには左上にアルファベットが書かれています。\nカードを使用する際に、\nこのアルファベットが関わってきます。";
            return;
        }
        if(buttonCount == 10)
        {
            CardFactory.GetInstance().Tutorial();
            text.text = "では、バトルについて説明します。";
            return;
        }
        if(buttonCount == 11)
        {
            text.text = "バトルが開始されると、デッキからカードをドローします。\n敵を攻撃するためにはカードを使用する必要があります。";
            return;
        }
        if(buttonCount == 12)
        {
            text.text = "一度カードを使用すると、そのターン中は、\n同じアルファベットのカードしか使用できなくなります。";
            return;
        }
        if(buttonCount == 13)
        {
            text.text = "例えば「A」のカードを使用したら、\n「B」や「C」のカードは使用できませんが、\n他の「A」のカードは続けて使用ができます。";
            return;
        }
        if(buttonCount == 14)
        {
            text.text = "ただし、アルファベットが「X」の場合は、\nこのルールを無視していつでも使用ができます。\nこれらのアルファベットのことを「コード」と呼びます。";
            return;
        }
        if(buttonCount == 15)
        {
            text.text = "では、実際にバトルをしてみましょう。";
            return;
        }
        if(buttonCount == 16)
        {
            // Battle loads with the Load values set at step 1.
            SceneManager.LoadScene("Battle");
            return;
        }
        if(buttonCount == 17)
        {
            text.text = "ではタイトルに戻ってノーマルモードを始めましょう。";
            return;
        }
        if(buttonCount == 18)
        {
            text.text = "モードを選択したら、スタイルを選択し、\nマップ右側に進んでください。";
            return;
        }
        if(buttonCount == 19)
        {
            text.text = "チュートリアルは以上となります。";
            return;
        }
        if(buttonCount == 20)
        {
            SceneManager.LoadScene("Title");
            return;
        }
    }

}
