/*
 * A single card shown as a UI object. Set copies a CardBase's text, sprites and stats into it, and
 * the other methods act on those values. In the Battle scene the card can be dragged, and Use
 * moves it to the discard pile, then passes each stat to the Area and picks an action by type.
 * Outside battle, OnClick acts by Load.CardMode, either removing the card and giving MapContent
 * its sibling index or opening the detail view. Change and ChangeAlf set the letter value and
 * label, ChangeAlf by a random roll over the alfNumber taken in Set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using Cysharp.Threading.Tasks;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// カード
/// </summary>
public class CardObject : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    //外観
    [SerializeField]
    private Text nameText;

    [SerializeField]
    private Text effectText;

    [SerializeField]
    private Text alfText;

    [SerializeField]
    private Image gazou;

    [SerializeField]
    private Image gazouFrame;

    [SerializeField]
    private Image alfFrame;

    [SerializeField]
    private Image frame;

    /// <summary>
    /// Identity and price, filled by Set; cardNumber also becomes the object's name.
    /// </summary>
    public int cardNumber;

    public string cardName;

    public int style;

    public int price;

    //強化
    public int upg;

    public int ninpou;

    /// <summary>
    /// Letter value: 0 for X and 1 to 6 for A to F, as written by Change and ChangeAlf; Set resets
    /// it to 0.
    /// </summary>
    public int alphabet;

    /// <summary>
    /// Row of ChangeAlf's table. Rows 0 to 14 offer two letters, rows 15 to 20 offer one, and any
    /// other row offers none.
    /// </summary>
    private int alfNumber;

    //カードタイプ
    private int type;

    //属性
    private int element;

    //威力基礎
    private int power;

    //回数
    private int kaisu;

    //ドロー強化
    private int drawPower;

    //奥義強化
    private int ougiPower;

    //回復強化
    private int healPower;

    //守護強化
    private int shieldPower;

    //呪い強化
    private int curse;

    // 無印強化
    private int nonCurse;

    //呪い解除
    private int cure;

    //終焉の呪い
    private int final;

    //エクスプロージョン
    private int ex;

    /// <summary>
    /// Taken in Awake. The drag handlers set its blocksRaycasts, so the card needs a CanvasGroup or
    /// those handlers fail.
    /// </summary>
    private CanvasGroup canvasGroup;

    /// <summary>
    /// Sibling index read just before the card leaves its place, in Use or OnClick, and passed to
    /// Hand or MapContent as the card's position.
    /// </summary>
    public int defaultSibiling;
    /// <summary>
    /// Callback assigned from outside and run at the end of a drag in battle, after raycasts are
    /// back on.
    /// </summary>
    public UnityAction OnEndDragAction;

    private void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// カードを使用
    /// </summary>
    public async void Use()
    {
        //選んだカードが手札のどの位置にあるか
        defaultSibiling = transform.GetSiblingIndex();

        //手札で、選んだカードを先頭に移動
        GameObject.Find("Hand").GetComponent<Hand>().ArrangeCards2(defaultSibiling);

        //捨て札
        DisCard disCard = GameObject.Find("DisCard").GetComponent<DisCard>();
        // Because of this await, the stats below reach the Area only after the 0.1 s move ends and
        // the discard pile has taken the card.
        await DiscardTo(disCard);

        //保留場エリア
        Area area = GameObject.Find("Area").GetComponent<Area>();

        //カードの属性
        Load.CardElement = element;

        // All eleven values are passed, zeros included, so every one is in place before the action
        // call below.
        area.PowerUp(power);
        area.KaisuUp(kaisu);
        area.DrawPowerUp(drawPower);
        area.OugiPowerUp(ougiPower);
        area.HealPowerUp(healPower);
        area.ShieldPowerUp(shieldPower);
        area.CursePowerUp(curse);
        area.NonCursePowerUp(nonCurse);
        area.CurePowerUp(cure);
        area.FinalPowerUp(final);
        area.ExPowerUp(ex);

        //0…無物、1…単体、2…全
        if (type == 0)
        {
            // Type 0. Any type outside 0 to 2 still passes the stats above but calls none of these
            // three methods.
            area.NonAttack();
        }
        else if (type == 1)
        {
            area.Attack();
        }
        else if (type == 2)
        {
            area.Attack2();
        }
    }

    /// <summary>
    /// Works only in the Battle scene, and so do the other two drag handlers. Turning off
    /// blocksRaycasts lets pointer raycasts pass through the dragged card to whatever lies beneath
    /// it.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        //バトル中の場合
        if (SceneManager.GetActiveScene().name == "Battle")
        {
            //ドラッグ中はカードのRaycast Targetを無効化
            canvasGroup.blocksRaycasts = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        //バトル中の場合
        if (SceneManager.GetActiveScene().name == "Battle")
        {
            // カードをドラッグ

            // ドラッグ座標取得
            Vector3 dragPos = eventData.position;

            //ドラッグを3Dに対応
            Vector3 fingerPos = Camera.main.ScreenToWorldPoint(dragPos);
            // Z is forced to 0 so the card stays on the z = 0 plane, whatever depth
            // ScreenToWorldPoint returned.
            fingerPos.z = 0f;

            this.transform.position = fingerPos;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        //バトル中の場合
        if (SceneManager.GetActiveScene().name == "Battle")
        {
            //ドラッグ完了後はRaycast Targetを元に戻す
            canvasGroup.blocksRaycasts = true;

            OnEndDragAction?.Invoke();
        }
    }

    /// <summary>
    /// カードを移動
    /// </summary>
    /// <param name="hand">移動先の手札</param>
    public async UniTask MoveTo(Hand hand)
    {
        // Activated first so a hidden card can be tweened. The 0.05 s scale tween is not awaited
        // and runs alongside; only the 0.1 s move is awaited.
        gameObject.SetActive(true);
        transform.DOScale(Vector3.one, 0.05f);
        await transform.DOMove(hand.transform.position, 0.1f).AsyncWaitForCompletion();

        // The hand takes the card only after the move has finished.
        hand.AddCard(this);
    }

    /// <summary>
    /// カードを捨て札へ移動
    /// </summary>
    /// <param name="disCard">捨て札</param>
    public async UniTask DiscardTo(DisCard disCard)
    {
        // Unlike MoveTo, this leaves the card's active state as it is.
        transform.DOScale(Vector3.one, 0.05f);
        await transform.DOMove(disCard.transform.position, 0.1f).AsyncWaitForCompletion();

        disCard.AddCard(this);
    }

    public void OnClick()
    {
        //Up
        if (Load.CardMode == 1)
        {
            // The index is read before Destroy, which Unity carries out only at the end of the
            // frame, so MapContent gets the position the card held. Xup gets the current alphabet
            // value before UpgCard is called.
            MapContent mapContent = GameObject.Find("ScrollView").transform.Find("Viewport").transform.Find("Content").GetComponent<MapContent>();
            defaultSibiling = transform.GetSiblingIndex();
            Destroy(gameObject);
            CardFactory.GetInstance().Xup(alphabet);
            mapContent.UpgCard(defaultSibiling);
        }
        //Delete
        else if (Load.CardMode == 2)
        {
            MapContent mapContent = GameObject.Find("ScrollView").transform.Find("Viewport").transform.Find("Content").GetComponent<MapContent>();
            defaultSibiling = transform.GetSiblingIndex();
            Destroy(gameObject);
            // Delete mode is the only branch here that lowers Load.DeckCount.
            Load.DeckCount--;
            mapContent.DeleteCard(defaultSibiling);
        }
        //Swap
        else if (Load.CardMode == 3)
        {
            MapContent mapContent = GameObject.Find("ScrollView").transform.Find("Viewport").transform.Find("Content").GetComponent<MapContent>();
            defaultSibiling = transform.GetSiblingIndex();
            Destroy(gameObject);
            // Same steps as Up mode, but MapContent is told through UpgCard2.
            CardFactory.GetInstance().Xup(alphabet);
            mapContent.UpgCard2(defaultSibiling);
        }
        //Move
        else if (Load.CardMode == 4)
        {
            MapContent mapContent = GameObject.Find("ScrollView").transform.Find("Viewport").transform.Find("Content").GetComponent<MapContent>();
            // Move mode keeps the card, resets its letter to X (value 0), then calls SameAction.
            Change(0);
            mapContent.SameAction();
        }
        //Detail
        else if (Load.CardMode == 0)
        {
            // Detail mode passes upg to Xup, where the other modes pass alphabet, then asks
            // CardFactory for this card number's detail.
            GameObject.Find("DeckButton").GetComponent<OpenButton>().Open();
            CardFactory.GetInstance().Xup(upg);
            CardFactory.GetInstance().Detail(cardNumber);
        }
    }

    /// <summary>
    /// カードのセッティング
    /// </summary>
    /// <param name="cardBase">カードベースの情報</param>
    public void Set(CardBase cardBase)
    {
        // Display parts come first, then the stats that Use later passes to the Area.
        nameText.text = cardBase.CardName;
        effectText.text = cardBase.CardEffect;
        alfText.text = cardBase.AlhText;
        
        gazou.sprite = cardBase.Gazou;
        gazouFrame.sprite = cardBase.GazouFrame;
        alfFrame.sprite = cardBase.AlfFrame;
        frame.sprite = cardBase.CardFrame;

        cardNumber = cardBase.Number;
        cardName = cardBase.CardName;

        style = cardBase.Style;
        type = cardBase.Type;
        element = cardBase.Element;
        power = cardBase.Power;
        kaisu = cardBase.Kaisu;
        drawPower = cardBase.DrawPower;
        ougiPower = cardBase.OugiPower;
        healPower = cardBase.HealPower;
        shieldPower = cardBase.ShieldPower;
        curse = cardBase.Curse;
        nonCurse = cardBase.NonCurse;
        ninpou = cardBase.Ninpou;
        cure = cardBase.Cure;
        final = cardBase.Final;
        ex = cardBase.Ex;

        price = cardBase.Price;
        upg = cardBase.UpGrade;

        // alphabet starts at 0 while the label shows the base's AlhText, until Change or ChangeAlf
        // updates both.
        alphabet = 0;
        alfNumber = cardBase.AlfNumber;

        // The object is named after its number, so card 12 appears as "12".
        gameObject.name = cardNumber.ToString();
    }

    public void Change(int number)
    {
        // The value is stored even when it is out of range. For 0 to 6 the label becomes X, A, B,
        // C, D, E or F; any other number leaves the old label.
        alphabet = number;
        if (number == 0)
        {
            alfText.text = "X";
        }
        else if (number == 1)
        {
            alfText.text = "A";
        }
        else if (number == 2)
        {
            alfText.text = "B";
        }
        else if (number == 3)
        {
            alfText.text = "C";
        }
        else if (number == 4)
        {
            alfText.text = "D";
        }
        else if (number == 5)
        {
            alfText.text = "E";
        }
        else if (number == 6)
        {
            alfText.text = "F";
        }

    }

    public void NonAlf()
    {
        // Hides the letter frame and empties the label, but alphabet keeps its value.
        alfFrame.gameObject.SetActive(false);
        alfText.text = "";
    }

    public void ChangeAlf(int number)
    {
        // Reseeds Unity's shared random state from the current millisecond (0 to 999) times
        // number. Two calls with the same number in the same millisecond give the same roll, a
        // number of 0 always gives seed 0, and every later Random call elsewhere follows this
        // seed.
        Random.InitState(System.DateTime.Now.Millisecond * number);
        // The integer Range excludes its upper bound, so rnd is 1 to 100.
        int rnd = Random.Range(1, 101);

        // For rows 0 to 14, a roll of 1 to 45 gives the first letter, 46 to 90 the second, and 91
        // to 100 keeps the current one, a 45/45/10 percent split. Example: alfNumber 3 with roll
        // 60 sets alphabet 4 and label D.
        if (alfNumber == 0)
        {
            if (rnd <= 45)
            {
                alphabet = 1;
                alfText.text = "A";
            }
            else if (rnd <= 90 )
            {
                alphabet = 2;
                alfText.text = "B";
            }

        }
        else if (alfNumber == 1)
        {
            if (rnd <= 45)
            {
                alphabet = 2;
                alfText.text = "B";
            }
            else if (rnd <= 90)
            {
                alphabet = 3;
                alfText.text = "C";
            }

        }
        else if (alfNumber == 2)
        {
            if (rnd <= 45)
            {
                alphabet = 1;
                alfText.text = "A";
            }
            else if (rnd <= 90)
            {
                alphabet = 3;
                alfText.text = "C";
            }

        }
        else if (alfNumber == 3)
        {
            if (rnd <= 45)
            {
                alphabet = 1;
                alfText.text = "A";
            }
            else if (rnd <= 90)
            {
                alphabet = 4;
                alfText.text = "D";
            }

        }
        else if (alfNumber == 4)
        {
            if (rnd <= 45)
            {
                alphabet = 2;
                alfText.text = "B";
            }
            else if (rnd <= 90)
            {
                alphabet = 5;
                alfText.text = "E";
            }

        }
        else if (alfNumber == 5)
        {
            if (rnd <= 45)
            {
                alphabet = 3;
                alfText.text = "C";
            }
            else if (rnd <= 90)
            {
                alphabet = 6;
                alfText.text = "F";
            }

        }
        else if (alfNumber == 6)
        {
            if (rnd <= 45)
            {
                alphabet = 1;
                alfText.text = "A";
            }
            else if (rnd <= 90)
            {
                alphabet = 5;
                alfText.text = "E";
            }

        }
        else if (alfNumber == 7)
        {
            if (rnd <= 45)
            {
                alphabet = 2;
                alfText.text = "B";
            }
            else if (rnd <= 90)
            {
                alphabet = 6;
                alfText.text = "F";
            }

        }
        else if (alfNumber == 8)
        {
            if (rnd <= 45)
            {
                alphabet = 3;
                alfText.text = "C";
            }
            else if (rnd <= 90)
            {
                alphabet = 4;
                alfText.text = "D";
            }

        }
        else if (alfNumber == 9)
        {
            if (rnd <= 45)
            {
                alphabet = 1;
                alfText.text = "A";
            }
            else if (rnd <= 90)
            {
                alphabet = 6;
                alfText.text = "F";
            }

        }
        else if (alfNumber == 10)
        {
            if (rnd <= 45)
            {
                alphabet = 2;
                alfText.text = "B";
            }
            else if (rnd <= 90)
            {
                alphabet = 4;
                alfText.text = "D";
            }

        }
        else if (alfNumber == 11)
        {
            if (rnd <= 45)
            {
                alphabet = 3;
                alfText.text = "C";
            }
            else if (rnd <= 90)
            {
                alphabet = 5;
                alfText.text = "E";
            }

        }
        else if (alfNumber == 12)
        {
            if (rnd <= 45)
            {
                alphabet = 4;
                alfText.text = "D";
            }
            else if (rnd <= 90)
            {
                alphabet = 5;
                alfText.text = "E";
            }

        }
        else if (alfNumber == 13)
        {
            if (rnd <= 45)
            {
                alphabet = 5;
                alfText.text = "E";
            }
            else if (rnd <= 90)
            {
                alphabet = 6;
                alfText.text = "F";
            }

        }
        else if (alfNumber == 14)
        {
            if (rnd <= 45)
            {
                alphabet = 4;
                alfText.text = "D";
            }
            else if (rnd <= 90)
            {
                alphabet = 6;
                alfText.text = "F";
            }

        }
        else if (alfNumber == 15)
        {
            // Rows 15 to 20 offer one letter, given on rolls 1 to 90. A roll of 91 to 100, or an
            // alfNumber above 20, leaves the card unchanged.
            if (rnd <= 90)
            {
                alphabet = 1;
                alfText.text = "A";
            }

        }
        else if (alfNumber == 16)
        {
            if (rnd <= 90)
            {
                alphabet = 2;
                alfText.text = "B";
            }

        }
        else if (alfNumber == 17)
        {
            if (rnd <= 90)
            {
                alphabet = 3;
                alfText.text = "C";
            }

        }
        else if (alfNumber == 18)
        {
            if (rnd <= 90)
            {
                alphabet = 4;
                alfText.text = "D";
            }

        }
        else if (alfNumber == 19)
        {
            if (rnd <= 90)
            {
                alphabet = 5;
                alfText.text = "E";
            }

        }
        else if (alfNumber == 20)
        {
            if (rnd <= 90)
            {
                alphabet = 6;
                alfText.text = "F";
            }

        }
    }
}
