/*
 * Keeps a queue of card objects in mapCard, filled by AddCard and shown under this object. OnClick
 * and OnClick2 each take the oldest card, hand it to MapDeck and raise Load.DeckCount. OnClick
 * then sets Load.Phase to 1 and loads the Map scene. OnClick2 hides the card selector and, at 100
 * or more Keikentci, shows a level-up panel. Reload takes the oldest card and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CArea : MonoBehaviour
{
    [SerializeField]
    GameObject cardSelect;

    [SerializeField]
    GameObject levelUp;

    [SerializeField]
    UnityEngine.UI.Text text;

    List<CardObject> mapCard = new List<CardObject>();

    int nextLevel;

    public void OnClick()
    {
        

        CardObject cardObject = Send();
        MapDeck.GetInstance().AddCard(cardObject);
        Load.DeckCount++;
        Load.Phase = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Map");

        

    }

    public void OnClick2()
    {
        CardObject cardObject = Send();
        MapDeck.GetInstance().AddCard(cardObject);
        Load.DeckCount++;
        cardSelect.SetActive(false);

        // At 100 or more the panel shows the current level and the next one, so level 3 reads
        // "Lv.3 → Lv.4".
        if (Load.Keikentci >= 100)
        {
            AudioManager.GetInstance().PlaySound(8);
            levelUp.SetActive(true);
            nextLevel = Load.Level + 1;
            text.text = "Lv." + Load.Level.ToString() + "　→　Lv." + nextLevel.ToString();
        }
    }

    /// <summary>
    /// ランダムで生成したものをリストに追加
    /// </summary>
    /// <param name="cardObject">ランダムで生成したカード</param>
    public void AddCard(CardObject cardObject)
    {
        //マップカードデッキに追加
        mapCard.Add(cardObject);

        //カード追加直後のカードの親要素を変更
        cardObject.transform.SetParent(transform, false);
    }

    //リストから一つ取り出す
    CardObject Send()
    {
        // Oldest first: after adding A, B and C, this returns A and leaves B and C. An empty list
        // throws here.
        CardObject Card = mapCard[0];
        mapCard.RemoveAt(0);

        return Card;
    }

    public void Reload()
    {
        CardObject Card = mapCard[0];
        mapCard.RemoveAt(0);

        // Discards the card that Send would have returned, so after adding A and B, Reload then
        // Send yields B.
        Destroy(Card.gameObject);
    }

}
