/*
 * Holds the player's draw pile as an ordered list of card objects, with index 0 as the next card
 * out and a label showing the list size. Cards come in through AddCard and leave by Draw, by
 * OnClick into the battle viewer, or by Finish to MapDeck.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// プレイヤーのデッキを制御するクラス
// デッキ管理

public class Deck : MonoBehaviour
{
    // カードのリスト
    private List<CardObject> cards = new List<CardObject>();

    // デッキが空か
    public bool IsEmpty => Cards.Count == 0;

    /// <summary>
    /// Returns the current list object; Shuffle replaces it, so a reference taken earlier goes
    /// stale.
    /// </summary>
    public List<CardObject> Cards => cards;

    [SerializeField]
    private Text deckCount;

    [SerializeField]
    private GameObject scrollview;

    [SerializeField]
    private BattleContent content;

    private int c;

    // 初期化メソッド
    public void Setup()
    {
        // マップのデッキをプレイヤーのデッキに送る
        MapDeck.GetInstance().SendToDeck();

        // カードをシャッフルする
        Shuffle();
    }

    // カードをデッキに加えるメソッド
    public void AddCard(CardObject cardObject)
    {
        // カードのリストにカードを追加
        cards.Add(cardObject);

        // カードの大きさを0にする
        cardObject.transform.localScale = Vector3.zero;

        // カードを移動させて親要素を指定する
        cardObject.transform.SetParent(this.transform, false);

        // Cards wait hidden and inactive under the deck until they are drawn or shown.
        cardObject.gameObject.SetActive(false);

        // ディスプレイを更新
        UpdateDeckCount();
    }

    // カードを引くメソッド
    public CardObject Draw()
    {
        AudioManager.GetInstance().PlaySound(0);
        // Needs a non-empty deck, because on an empty list this index access throws.
        CardObject card = cards[0];

        // カードの大きさを0にする
        card.transform.localScale = Vector3.zero;

        // リストから取る
        cards.RemoveAt(0);

        // ディスプレイを更新
        UpdateDeckCount();

        return card;
    }

    public void Shuffle()
    {
        if(cards.Count > 0)
        {
            // Sorting by a fresh Guid for each card gives a random order and builds a new list.
            cards = cards.OrderBy(a => System.Guid.NewGuid()).ToList();
        }
    }

    private void UpdateDeckCount()
    {
        // カードの表示枚数を変更
        deckCount.text = $"{cards.Count}";
    }

    public void OnClick()
    {
        scrollview.SetActive(true);

        // The count is taken once because SendContent removes from the front and shrinks the list
        // during the loop.
        c = cards.Count;

        if(c > 0)
        {
            for(int i = 0; i < c; i++)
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
        c = cards.Count;

        if(c > 0)
        {
            for(int i = 0; i < c; i++)
            {
                CardObject card = SendContent();
                // Stops any DOTween animations on the card before handing it over.
                card.transform.DOKill();
                MapDeck.GetInstance().AddCard(card);
            }
        }
    }
}
