/*
 * Keeps the discard pile as a list of hidden card objects with a count label. Cards arrive through
 * AddCard or AddCard2 and leave by ReturnAllTo into a Deck, by OnClick into the battle viewer, or
 * by Finish to MapDeck.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

// 捨て札を制御するクラス
// 捨て札管理

public class DisCard : MonoBehaviour
{
    // カードのリスト
    private List<CardObject> cards = new List<CardObject>();

    public List<CardObject> Cards => cards;

    [SerializeField]
    private Text disCardCount;

    [SerializeField]
    private GameObject scrollview;

    [SerializeField]
    private BattleContent content;

    // 初期化メソッド
    public void Setup()
    {
        UpdateDeckCount();
    }

    // カードを捨て札に加えるメソッド
    public void AddCard(CardObject cardObject)
    {
        // カードのリストにカードを追加
        cards.Add(cardObject);

        // カードの大きさを0にする
        cardObject.transform.localScale = Vector3.zero;

        // カードを移動させて親要素を指定する
        cardObject.transform.SetParent(this.transform);

        cardObject.gameObject.SetActive(false);

        // ディスプレイを更新
        UpdateDeckCount();
    }

    /// <summary>
    /// Differs from AddCard only in reparenting with worldPositionStays false, which keeps the
    /// card's local transform values instead of its world position.
    /// </summary>
    public void AddCard2(CardObject cardObject)
    {
        // カードのリストにカードを追加
        cards.Add(cardObject);

        // カードの大きさを0にする
        cardObject.transform.localScale = Vector3.zero;

        // カードを移動させて親要素を指定する
        cardObject.transform.SetParent(this.transform, false);

        cardObject.gameObject.SetActive(false);

        // ディスプレイを更新
        UpdateDeckCount();
    }

    private void UpdateDeckCount()
    {
        // カードの表示枚数を変更
        disCardCount.text = $"{cards.Count}";
    }

    public void ReturnAllTo(Deck deck)
    {
        if (cards.Count > 0)
        {
            // Each card goes through Deck.AddCard, which hides it and refreshes the deck's count
            // for every card.
            foreach (CardObject card in cards)
            {
                deck.AddCard(card);
            }
            // The list is cleared after the loop, because removing items inside foreach would
            // throw.
            cards.Clear();
        }
        // Runs even when the pile is empty, so the label is refreshed either way.
        UpdateDeckCount();
    }

    public void OnClick()
    {
        scrollview.SetActive(true);

        // Captured before the loop because SendContent shrinks the list from the front.
        int c = cards.Count;

        if (c > 0)
        {
            for (int i = 0; i < c; i++)
            {
                CardObject cardObject = SendContent();
                cardObject.gameObject.SetActive(true);
                content.AddCard(cardObject);
            }
        }
    }

    private CardObject SendContent()
    {
        CardObject card = cards[0];

        cards.RemoveAt(0);

        return card;
    }

    public void Finish()
    {
        int c = cards.Count;

        if (c > 0)
        {
            for (int i = 0; i < c; i++)
            {
                CardObject card = SendContent();
                card.transform.DOKill();
                MapDeck.GetInstance().AddCard(card);
            }
        }
    }
}
