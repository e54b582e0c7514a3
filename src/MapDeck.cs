/*
 * Scene-persistent singleton holding the player's collection of CardObjects, kept sorted by
 * cardNumber and hidden under this object. The SendTo methods drain it into the scroll view's
 * MapContent, the Deck or the DisCard, found by name in the current scene, and SendToUpg and
 * SendToX move only some cards.
 */
using UnityEngine;

public class MapDeck : MonoBehaviour
{
    private System.Collections.Generic.List<CardObject> mapCard = new System.Collections.Generic.List<CardObject>();
    /// <summary>
    /// Each loop copies the count here first because Send shrinks mapCard, so the loop still runs
    /// once per original card.
    /// </summary>
    private int c;
    public static MapDeck Instance;
    public static MapDeck GetInstance()
    {
        // Looks the object up lazily the first time, then returns the cached reference.
        if (Instance == null)
        {
            Instance = FindObjectOfType<MapDeck>();
        }

        return Instance;
    }

    private void Awake()
    {
        // A duplicate created on scene reload destroys itself, keeping the first instance.
        if (this != GetInstance())
        {
            Destroy(gameObject); // これいる
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    public void AddCard(CardObject cardObject)
    {
        mapCard.Add(cardObject);
        // The card is parented here and deactivated, so it stays hidden until sent on. It is
        // sorted again on every add.
        cardObject.transform.SetParent(transform);
        cardObject.gameObject.SetActive(false);
        Sort();
    }

    public void SendToContent()
    {
        c = mapCard.Count;
        // Needs an active object named ScrollView whose children Viewport and Content exist, with
        // a MapContent component on Content.
        MapContent content = GameObject.Find("ScrollView").transform.Find("Viewport").transform.Find("Content").GetComponent<MapContent>();

        for (int i = 0; i < c; i++)
        {
            CardObject card;
            card = Send();
            content.AddCard(card);
        }
    }

    public void SendToUpg()//アップグレード
    {
        c = mapCard.Count;
        MapContent content = GameObject.Find("ScrollView").transform.Find("Viewport").transform.Find("Content").GetComponent<MapContent>();

        for (int i = 0; i < c; i++)
        {
            CardObject card;
            card = Send();

            // Cards kept back go to the end, so each original card is still visited once. For
            // example, [A upg 0, B upg 1, C upg 0] gives c = 3: A goes to the back, B goes to
            // content, then C goes to the back, leaving [A, C].
            if (card.upg > 0)
            {
                content.AddCard(card);
            }
            else
            {
                mapCard.Add(card);
            }
        }
    }

    public void SendToX()//デッキ枚数アップ
    {
        c = mapCard.Count;
        MapContent content = GameObject.Find("ScrollView").transform.Find("Viewport").transform.Find("Content").GetComponent<MapContent>();

        for (int i = 0; i < c; i++)
        {
            CardObject card;
            card = Send();

            // Cards with alphabet 0 stay in the deck and every other card is shown.
            if (card.alphabet == 0)
            {
                mapCard.Add(card);
            }
            else
            {
                content.AddCard(card);
            }
        }
    }

    public void SendToDeck()
    {
        c = mapCard.Count;
        Deck content = GameObject.Find("Deck").GetComponent<Deck>();

        for (int i = 0; i < c; i++)
        {
            CardObject card;
            card = Send();
            content.AddCard(card);
            // Shuffle is called after every single add, not once at the end.
            content.Shuffle();
        }
    }
    public void SendToDisCard()
    {
        c = mapCard.Count;
        DisCard content = GameObject.Find("DisCard").GetComponent<DisCard>();

        for (int i = 0; i < c; i++)
        {
            CardObject card;
            card = Send();
            content.AddCard2(card);
        }


    }


    /// <summary>
    /// Removes and returns the first card; throws ArgumentOutOfRangeException on an empty list.
    /// </summary>
    private CardObject Send()
    {
        CardObject card;
        card = mapCard[0];
        mapCard.RemoveAt(0);

        return card;
    }


    //~~~~~~~~~~~~~~~~~~~~~まえカード破壊はここから	[対_考]~~~~~~~~~~~~~~~~~~~~~


    public void ClearDeck()
    {
        if (mapCard.Count > 0)
        {
            c = mapCard.Count;
            for (int i = 0; i < c; i++)
            {
                // Send removes the card from the list before Unity's deferred Destroy, so no
                // destroyed card stays in mapCard.
                Destroy(Send().gameObject);
            }
        }
    }

    //~~~~~~~~~~~~~~~~~~~~~あとカード破壊はここまで[対_考]~~~~~~~~~~~~~~~~~~~~~

    public void Sort()//カードソート
    {
        // OrderBy is a stable sort, so cards with equal cardNumber keep their insertion order. The
        // result is a new list that replaces the old one.
        mapCard = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(mapCard, x => x.cardNumber));

    }


}
