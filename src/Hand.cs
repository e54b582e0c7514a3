/*
 * Keeps the cards in hand as an ordered list and lays them out in a centred row under this object.
 * The layout re-runs whenever a card is added, removed by index or finishes a drag. DiscardAllTo
 * and Finish both empty the hand, the first by sending each card to a discard pile and the second
 * by passing each card to MapDeck.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hand : MonoBehaviour
{ 
    List<CardObject> cards = new List<CardObject>();

    public List<CardObject> Cards { get => cards; }

    public void AddCard(CardObject cardObject)
    {
        cards.Add(cardObject);

        cardObject.transform.SetParent(transform);

        cardObject.gameObject.SetActive(true);

        ArrangeCards();
        // Re-running the layout when a drag ends puts a dropped card back at its slot position.
        cardObject.OnEndDragAction += ArrangeCards;
    }

    /// <summary>
    /// Cards are spaced evenly around x = 0, and the gap narrows as the hand grows: 165 for up to
    /// five cards, 160 for six, 130 for seven and 120 for eight or more. With three cards mid is 1,
    /// giving x of −165, 0 and 165; with eight, mid is 3.5 and x runs from −420 to 420.
    /// </summary>
    void ArrangeCards()
    {
        if (cards.Count >= 8)
        {
            for (int i = 0; i < cards.Count; i++)
            {
                float mid = (cards.Count - 1) / 2.0f;
                float width = 120f;
                float x_pos = (i - mid) * width;
                cards[i].transform.localPosition = new Vector3(x_pos, 0f, 0f);
            }
            return;
        }
        if (cards.Count == 7)
        {
            for (int i = 0; i < cards.Count; i++)
            {
                float mid = (cards.Count - 1) / 2.0f;
                float width = 130f;
                float x_pos = (i - mid) * width;
                cards[i].transform.localPosition = new Vector3(x_pos, 0f, 0f);
            }
            return;
        }

        if (cards.Count == 6)
        {
            for (int i = 0; i < cards.Count; i++)
            {
                float mid = (cards.Count - 1) / 2.0f;
                float width = 160f;
                float x_pos = (i - mid) * width;
                cards[i].transform.localPosition = new Vector3(x_pos, 0f, 0f);
            }
            return;
        }
        
        for (int i = 0; i < cards.Count; i++)
        {
            float mid = (cards.Count - 1) / 2.0f;
            float width = 165f;
            float x_pos = (i - mid) * width;
            cards[i].transform.localPosition = new Vector3(x_pos, 0f, 0f);
        }
    }

    public void ArrangeCards2(int number)
    {
        // The caller passes the card's list index. Only the list entry is removed, and the
        // remaining cards are laid out again.
        cards.RemoveAt(number);

        ArrangeCards();
    }

    public void DiscardAllTo(DisCard disCard)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            // Each discard is started without being awaited, and the list is cleared right after,
            // so the hand is empty while those discards may still be running.
            cards[i].DiscardTo(disCard).Forget();
        }

        cards.Clear();

    }

    CardObject SendContent()
    {
        CardObject c = cards[0];
        cards.RemoveAt(0);
        return c;
    }

    public void Finish()
    {
        // The count is read once up front because SendContent shrinks the list on every call.
        int cc = cards.Count;

        if(cc > 0)
        {
            for(int i = 0;i < cc;i++)
            {
                CardObject c = SendContent();

                // Any running tween on the card is stopped before MapDeck takes it.
                c.transform.DOKill();

                MapDeck.GetInstance().AddCard(c);
            }
        }
    }
}
