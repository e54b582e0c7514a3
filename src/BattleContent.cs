/*
 * Keeps a list of cards parented under this object and, on request, hands all of them, in the
 * order they were added, to the MapDeck instance. It then tells MapDeck to send them either to the
 * deck or to the discard pile.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleContent: MonoBehaviour
{
    /// <summary>
    /// First in, first out; Send always takes index 0.
    /// </summary>
    List<CardObject> mapCard = new List<CardObject>();
    int c;

    public void ReturnToDeck()
    {
        // The count is read first because each Send shrinks the list. With no cards, MapDeck is
        // not told to send anything.
        c = mapCard.Count;
        MapDeck cd = GameObject.Find("MapDeck").GetComponent<MapDeck>();
        if(c > 0)
        {
            for(int a = 0; a < c; a++)
            {
                CardObject b = Send();
                MapDeck.GetInstance().AddCard(b);
            }
            MapDeck.GetInstance().SendToDeck();
        }
    }

    public void ReturnToDisCard()
    {
        c = mapCard.Count;
        MapDeck cd = GameObject.Find("MapDeck").GetComponent<MapDeck>();
        if(c > 0)
        {
            for(int a = 0; a < c; a++)
            {
                CardObject b = Send();
                MapDeck.GetInstance().AddCard(b);
            }
            MapDeck.GetInstance().SendToDisCard();
        }
    }

    CardObject Send()
    {
        var card = mapCard[0];
        mapCard.RemoveAt(0);
        return card;
    }

    public void AddCard(CardObject cardObject)
    {
        mapCard.Add(cardObject);
        // Reparenting can change the card's scale, so it is reset to 1.
        cardObject.transform.SetParent(transform);
        cardObject.transform.localScale = Vector3.one;
    }
}
