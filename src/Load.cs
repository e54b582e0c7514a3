using UnityEngine;

/// <summary>
/// Holds run state in static fields so it survives scene loads; Start passes control straight to
/// the Title scene.
/// </summary>
public class Load : MonoBehaviour
{
    //~~~~~~~~~~~~~~~~~~~~~~~~~~キーワード~~~~~~~~~~~~~~~~~~~~~~~~~~

    public static int StyleNumber;//読み込み後ゲームスタート・タイトルスタート
    public static int ModeNumber;//ゲームモード0・チュートリアルモード1

    public static int CardMode;//ゲームモード0・チュートリアルモード1
    public static int Cloth;//服の種類
    public static int PlayerElement;//プレイヤーの属性
    public static int CardElement;//シークレットカードの属性

    public static int Gold;//お金の量
    public static int UpgPrice;//アプグレード料金
    public static int PickUpPrice;//デッキ追加料金
    public static int ReloadPrice;//リロード料金

    public static int DeckCount;//精霊の数
    public static int MapPlayerPosition;//プレイヤーがどのマスにいるか

    public static int Level;//レベル
    public static int MaxHP;//最大HP
    public static int HP;//たいりょく
    public static int Keikentci;//けいけんち
    public static int Doku;//どく
    public static int Mahi;//まひ
    public static int Hangeki;//反撃判定 <-minus

    public static int Floor;//フロア
    public static int Phase;//中ボスフェーズ
    /// <summary>
    /// A scene's value is set to 0 before it loads and its event is set to 1 after loading.
    /// </summary>
    public static int Scene;//シーンロード前にそのシーンを0に設定 シーンロード後イベントを1に設定

    public static int MB5Counter;//中ボスカウンター

    public static int MB6Counter;//何回目＝早送りの可否、バトル
    public static int MB8Counter;//何回目＝間章βイベントの進行
    public static int MB9Counter;//何回目＝間章チュートリアルのみ
    public static int MB10Counter;//何回目＝間章γイベントの進行
    public static int MB11Counter;//何回目＝フィニッシュβ

    public static int MB12Counter;//何回目＝フィニッシュ共通コール
    public static int MB13Counter;//何回目＝フィニッシュイベントの進行

    public static int MB1Number;
    public static int MB2Number;
    public static int MB3Number;
    public static int MB4Number;
    public static int MB5Number;
    public static int MB6Number;
    public static int MB7Number;
    public static int MB8Number;
    public static int MB9Number;
    public static int MB10Number;
    public static int MB11Number;
    public static int MB12Number;

    //~~~~~~~~~~~~~~~~~~~~~~~~~~キーワード~~~~~~~~~~~~~~~~~~~~~~~~~~

    private void Start()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
        return;
    }

}
