/*
 * Scene-persistent singleton that builds CardObject instances from the cardBase array by index.
 * SetUp and Tutorial fill the mapCard queue with a starting deck and then drain it into MapDeck.
 * SendToCArea and SendToSArea draw random indices into the fields a to h, chosen by floor, and
 * place new cards under the named CArea or SArea objects. Detail and UPG read the shared field x,
 * which SetUp, Tutorial and Xup overwrite, so whichever ran last decides its value.
 */
using UnityEngine;

public class CardFactory : MonoBehaviour
{
    [SerializeField] private CardBase[] cardBase;
    [SerializeField] private CardObject cardPrefab;
    [SerializeField] private MapDeck mapDeck;

    /// <summary>
    /// a to h hold the drawn card indices, x the last deck count or Xup value, and rnd a 1 to 100
    /// coin-flip roll.
    /// </summary>
    private int a, b, c, d, e, f, g, h, x, rnd;

    public static CardFactory Instance;

    /// <summary>
    /// Looks the object up lazily the first time, then returns the cached reference.
    /// </summary>
    public static CardFactory GetInstance()
    {
        if (Instance == null)
        {
            Instance = FindObjectOfType<CardFactory>();
        }

        return Instance;
    }

    private void Awake()
    {
        // A second copy, for example from reloading a scene that contains one, destroys itself so
        // the first stays the only instance.
        if (this != GetInstance())
        {
            Destroy(gameObject); // これいる
            return;
        }

        DontDestroyOnLoad(gameObject);
    }
    private System.Collections.Generic.List<CardObject> mapCard = new System.Collections.Generic.List<CardObject>();//マップのカードリスト

    /// <summary>
    /// Builds 10 cards: four plain ones (0, 0, 1, 38), three with ChangeAlf (2, 13, 25) and three
    /// chosen by coin flips.
    /// </summary>
    public void SetUp()//初期マップカード生成
    {
        Spawn(0);
        Spawn(0);
        Spawn(1);
        Spawn(38);

        SpawnC(2);
        SpawnC(13);
        SpawnC(25);

        Random.InitState(System.DateTime.Now.Millisecond);
        // Random.Range with int arguments excludes its maximum, so rnd is 1 to 100 and rnd <= 50
        // is exactly half the outcomes.
        rnd = Random.Range(01, 101);

        if (rnd <= 50) SpawnC(4);
        else SpawnC(6);

        // Each flip reseeds from the current millisecond times a different factor before drawing.
        Random.InitState(System.DateTime.Now.Millisecond * 2);
        rnd = Random.Range(01, 101);

        if (rnd <= 50) SpawnC(15);
        else SpawnC(17);

        Random.InitState(System.DateTime.Now.Millisecond * 3);
        rnd = Random.Range(01, 101);

        if (rnd <= 50) SpawnC(27);
        else SpawnC(29);

        // x captures the count before the loop because each Send shrinks mapCard. With 10 cards
        // this sets DeckCount to 10 and moves all 10.
        x = mapCard.Count;
        Load.DeckCount = x;

        for (int i = 0; i < x; i++)
        {
            CardObject card;
            card = Send();//ディスプレイからマップに送信
            mapDeck.AddCard(card);//マップカードからマップデッキに送信
        }
    }

    /// <summary>
    /// Creates a card as a child of this object and queues it without ChangeAlf.
    /// </summary>
    public void Spawn(int number)//マップカードプレハブ生成
    {
        CardObject card;
        card = Instantiate(cardPrefab, transform);
        card.Set(cardBase[number]);
        mapCard.Add(card);
    }

    /// <summary>
    /// Same as Spawn but also calls ChangeAlf with the same index.
    /// </summary>
    public void SpawnC(int number)//ひらがな
    {
        CardObject card;
        card = Instantiate(cardPrefab, transform);
        card.Set(cardBase[number]);
        card.ChangeAlf(number);
        mapCard.Add(card);
    }

    /// <summary>
    /// Removes and returns the oldest queued card; throws if mapCard is empty.
    /// </summary>
    private CardObject Send()//手持ちのカード送信
    {
        CardObject card;
        card = mapCard[0];
        mapCard.RemoveAt(0);
        return card;
    }

    /// <summary>
    /// Needs active objects named Detail with DArea1 and DArea2 children in the current scene. The
    /// second card is built from cardBase[x], so it depends on the last value of x.
    /// </summary>
    public void Detail(int number)//詳細表示
    {
        CardObject card;
        card = Instantiate(cardPrefab, transform);
        card.Set(cardBase[number]);
        card.NonAlf();
        GameObject.Find("Detail").transform.Find("DArea1").GetComponent<DArea>().AddCard(card);

        if (x > 0)
        {
            CardObject card2;
            card2 = Instantiate(cardPrefab, transform);
            card2.Set(cardBase[x]);
            card2.NonAlf();
            GameObject.Find("Detail").transform.Find("DArea2").GetComponent<DArea>().AddCard(card2);
        }
    }

    /// <summary>
    /// UPG reads the value set here, so this must be called before UPG.
    /// </summary>
    public void Xup(int number)//デッキ枚数アップ
    {
        x = number;
    }

    /// <summary>
    /// The new card goes straight into MapDeck, which sorts it into place.
    /// </summary>
    public void UPG(int number)//アップグレード処理
    {
        CardObject card;
        card = Instantiate(cardPrefab, transform);
        card.Set(cardBase[number]);
        card.Change(x);
        mapDeck.AddCard(card);
    }

    /// <summary>
    /// Only number 0 follows the floor. For example, Floor 7 calls AtoCa, so each pick is 0 to 92.
    /// Numbers 1 to 4 use fixed pools. Any other number leaves a, b and c from the previous draw.
    /// </summary>
    public void SendToCArea(int number)//地表精霊選択地点(number0のみChangeAlf)
    {
        // This seed drives the first pick, a; the helpers reseed before b and c.
        Random.InitState(System.DateTime.Now.Millisecond);

        if (number == 0)
        {
            if (Load.Floor <= 5)
            {
                AtoC();
            }
            else if (Load.Floor <= 10)
            {
                AtoCa();
            }
            else if (Load.Floor <= 15)
            {
                AtoCb();
            }
            else
            {
                AtoC3();
            }
        }
        else if (number == 1)
        {
            AtoC();
        }
        else if (number == 2)
        {
            AtoC2();
        }
        else if (number == 3)
        {
            AtoC3();
        }
        else if (number == 4)
        {
            AtoC4();
        }

        // CArea1 to CArea3 must exist and be active in the scene. Each new card is instantiated
        // here, then handed to its area.
        CArea location1 = GameObject.Find("CArea1").GetComponent<CArea>();
        CardObject card1 = Instantiate(cardPrefab, transform);
        card1.Set(cardBase[a]);
        if (number == 0) card1.ChangeAlf(a);
        location1.AddCard(card1);

        CArea location2 = GameObject.Find("CArea2").GetComponent<CArea>();
        CardObject card2 = Instantiate(cardPrefab, transform);
        card2.Set(cardBase[b]);
        if (number == 0) card2.ChangeAlf(b);
        location2.AddCard(card2);

        CArea location3 = GameObject.Find("CArea3").GetComponent<CArea>();
        CardObject card3 = Instantiate(cardPrefab, transform);
        card3.Set(cardBase[c]);
        if (number == 0) card3.ChangeAlf(c);
        location3.AddCard(card3);
    }

    /// <summary>
    /// Moves the four oldest queued cards to CArea1 to CArea4. mapCard must hold at least four
    /// cards or Send throws.
    /// </summary>
    public void SendToTutorial()//チュートリアル
    {
        CArea location1 = GameObject.Find("CArea1").GetComponent<CArea>();
        CardObject card1 = Send();
        location1.AddCard(card1);

        CArea location2 = GameObject.Find("CArea2").GetComponent<CArea>();
        CardObject card2 = Send();
        location2.AddCard(card2);

        CArea location3 = GameObject.Find("CArea3").GetComponent<CArea>();
        CardObject card3 = Send();
        location3.AddCard(card3);

        CArea location4 = GameObject.Find("CArea4").GetComponent<CArea>();
        CardObject card4 = Send();
        location4.AddCard(card4);
    }

    /// <summary>
    /// Builds 5 cards: indices 40, 7, 7, then two copies of 52 given Change(2) and Change(1). The
    /// loop below then sets DeckCount to 5 and moves all of them to MapDeck.
    /// </summary>
    public void Tutorial()//スポーン/送る/スポーン
    {
        Spawn(40);
        Spawn(7);
        Spawn(7);

        CardObject card0;
        card0 = Instantiate(cardPrefab, transform);
        card0.Set(cardBase[52]);
        card0.Change(2);
        mapCard.Add(card0);

        CardObject card1;
        card1 = Instantiate(cardPrefab, transform);
        card1.Set(cardBase[52]);
        card1.Change(1);
        mapCard.Add(card1);

        x = mapCard.Count;
        Load.DeckCount = x;

        for (int i = 0; i < x; i++)
        {
            CardObject card;
            card = Send();//ディスプレイからチュートリアルに送信
            mapDeck.AddCard(card);//マップカードからマップデッキに送信
        }
    }

    /// <summary>
    /// Picks three indices from 0 to 35. The picks are independent, so the same card can appear
    /// more than once.
    /// </summary>
    private void AtoC()
    {
        a = Random.Range(0, 36);
        Random.InitState(System.DateTime.Now.Millisecond * 20);
        b = Random.Range(0, 36);
        Random.InitState(System.DateTime.Now.Millisecond * 30);
        c = Random.Range(0, 36);
    }
    /// <summary>
    /// Range 0 to 92; the seed for a comes from the caller.
    /// </summary>
    private void AtoCa()
    {
        a = Random.Range(0, 93);
        Random.InitState(System.DateTime.Now.Millisecond * 20);
        b = Random.Range(0, 93);
        Random.InitState(System.DateTime.Now.Millisecond * 30);
        c = Random.Range(0, 93);
    }
    /// <summary>
    /// Range 36 to 138.
    /// </summary>
    private void AtoCb()
    {
        a = Random.Range(36, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 20);
        b = Random.Range(36, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 30);
        c = Random.Range(36, 139);
    }
    /// <summary>
    /// Range 36 to 92.
    /// </summary>
    private void AtoC2()
    {
        a = Random.Range(36, 93);
        Random.InitState(System.DateTime.Now.Millisecond * 20);
        b = Random.Range(36, 93);
        Random.InitState(System.DateTime.Now.Millisecond * 30);
        c = Random.Range(36, 93);
    }
    /// <summary>
    /// Range 93 to 138.
    /// </summary>
    private void AtoC3()
    {
        a = Random.Range(93, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 20);
        b = Random.Range(93, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 30);
        c = Random.Range(93, 139);
    }
    /// <summary>
    /// Range 133 to 138, six possible cards.
    /// </summary>
    private void AtoC4()
    {
        a = Random.Range(133, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 20);
        b = Random.Range(133, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 30);
        c = Random.Range(133, 139);
    }

    /// <summary>
    /// Extends AtoC's three picks to eight: d to h are also drawn from 0 to 35, each after a new
    /// seed.
    /// </summary>
    private void AtoH()
    {
        AtoC();
        Random.InitState(System.DateTime.Now.Millisecond * 40);
        d = Random.Range(0, 36);
        Random.InitState(System.DateTime.Now.Millisecond * 50);
        e = Random.Range(0, 36);
        Random.InitState(System.DateTime.Now.Millisecond * 60);
        f = Random.Range(0, 36);
        Random.InitState(System.DateTime.Now.Millisecond * 70);
        g = Random.Range(0, 36);
        Random.InitState(System.DateTime.Now.Millisecond * 80);
        h = Random.Range(0, 36);
    }
    /// <summary>
    /// Eight picks from 0 to 92.
    /// </summary>
    private void AtoH2()
    {
        AtoCa();
        Random.InitState(System.DateTime.Now.Millisecond * 40);
        d = Random.Range(0, 93);
        Random.InitState(System.DateTime.Now.Millisecond * 50);
        e = Random.Range(0, 93);
        Random.InitState(System.DateTime.Now.Millisecond * 60);
        f = Random.Range(0, 93);
        Random.InitState(System.DateTime.Now.Millisecond * 70);
        g = Random.Range(0, 93);
        Random.InitState(System.DateTime.Now.Millisecond * 80);
        h = Random.Range(0, 93);
    }
    /// <summary>
    /// Eight picks from 36 to 138.
    /// </summary>
    private void AtoH3()
    {
        AtoCb();
        Random.InitState(System.DateTime.Now.Millisecond * 40);
        d = Random.Range(36, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 50);
        e = Random.Range(36, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 60);
        f = Random.Range(36, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 70);
        g = Random.Range(36, 139);
        Random.InitState(System.DateTime.Now.Millisecond * 80);
        h = Random.Range(36, 139);
    }
    /// <summary>
    /// Draws all eight directly from 93 to 144, so cardBase needs at least 145 entries when this
    /// runs.
    /// </summary>
    private void AtoH4()
    {
        a = Random.Range(93, 145);
        Random.InitState(System.DateTime.Now.Millisecond * 20);
        b = Random.Range(93, 145);
        Random.InitState(System.DateTime.Now.Millisecond * 30);
        c = Random.Range(93, 145);
        Random.InitState(System.DateTime.Now.Millisecond * 40);
        d = Random.Range(93, 145);
        Random.InitState(System.DateTime.Now.Millisecond * 50);
        e = Random.Range(93, 145);
        Random.InitState(System.DateTime.Now.Millisecond * 60);
        f = Random.Range(93, 145);
        Random.InitState(System.DateTime.Now.Millisecond * 70);
        g = Random.Range(93, 145);
        Random.InitState(System.DateTime.Now.Millisecond * 80);
        h = Random.Range(93, 145);
    }

    /// <summary>
    /// Floor brackets: up to 5 uses AtoH, 6 to 10 AtoH2, 11 to 15 AtoH3, and anything above uses
    /// AtoH4. Every card gets ChangeAlf with its own index. SArea1 to SArea8 must exist and be
    /// active.
    /// </summary>
    public void SendToSArea()//存在精霊選択地点
    {
        Random.InitState(System.DateTime.Now.Millisecond);

        if (Load.Floor <= 5)
        {
            AtoH();
        }
        else if (Load.Floor <= 10)
        {
            AtoH2();
        }
        else if (Load.Floor <= 15)
        {
            AtoH3();
        }
        else
        {
            AtoH4();
        }

        SArea location1 = GameObject.Find("SArea1").GetComponent<SArea>();
        CardObject card1 = Instantiate(cardPrefab, transform);
        card1.Set(cardBase[a]);
        card1.ChangeAlf(a);
        location1.AddCard(card1);

        SArea location2 = GameObject.Find("SArea2").GetComponent<SArea>();
        CardObject card2 = Instantiate(cardPrefab, transform);
        card2.Set(cardBase[b]);
        card2.ChangeAlf(b);
        location2.AddCard(card2);

        SArea location3 = GameObject.Find("SArea3").GetComponent<SArea>();
        CardObject card3 = Instantiate(cardPrefab, transform);
        card3.Set(cardBase[c]);
        card3.ChangeAlf(c);
        location3.AddCard(card3);

        SArea location4 = GameObject.Find("SArea4").GetComponent<SArea>();
        CardObject card4 = Instantiate(cardPrefab, transform);
        card4.Set(cardBase[d]);
        card4.ChangeAlf(d);
        location4.AddCard(card4);


        SArea location5 = GameObject.Find("SArea5").GetComponent<SArea>();
        CardObject card5 = Instantiate(cardPrefab, transform);
        card5.Set(cardBase[e]);
        card5.ChangeAlf(e);
        location5.AddCard(card5);

        SArea location6 = GameObject.Find("SArea6").GetComponent<SArea>();
        CardObject card6 = Instantiate(cardPrefab, transform);
        card6.Set(cardBase[f]);
        card6.ChangeAlf(f);
        location6.AddCard(card6);

        SArea location7 = GameObject.Find("SArea7").GetComponent<SArea>();
        CardObject card7 = Instantiate(cardPrefab, transform);
        card7.Set(cardBase[g]);
        card7.ChangeAlf(g);
        location7.AddCard(card7);

        SArea location8 = GameObject.Find("SArea8").GetComponent<SArea>();
        CardObject card8 = Instantiate(cardPrefab, transform);
        card8.Set(cardBase[h]);
        card8.ChangeAlf(h);
        location8.AddCard(card8);
    }
}
