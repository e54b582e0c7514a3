/*
 * One shop slot holding a card for sale. AddCard puts the card under this slot and shows its
 * price, raised by half in mode 2. OnClick, if affordable, charges that price, moves the held card
 * into MapDeck, adds one to Load.DeckCount and hides the buy button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SArea : MonoBehaviour
{
    List<CardObject> mapCard = new List<CardObject>();
    [SerializeField]
    GameObject button;
    [SerializeField]
    GoldText goldText;
    [SerializeField]
    Text gold;

    int price;

    public void OnClick()
    {
        if(price <= Load.Gold)
        {
            AudioManager.GetInstance().PlaySound(1);
            Load.Gold -= price;
            goldText.SetUp();
            CardObject nCard = Send();
            MapDeck.GetInstance().AddCard(nCard);
            Load.DeckCount++;
            button.SetActive(false);
        }
    }
    public void AddCard(CardObject cardObject)
    {
        mapCard.Add(cardObject);
        cardObject.transform.SetParent(transform, false);
        price = cardObject.price;
        if(Load.ModeNumber == 2)
        {
            price *= 3;
            price /=2;
        }
        gold.text = price.ToString()+"G";
    }

    /// <summary>
    /// Removes and returns the first card added; on an empty list the index access throws.
    /// </summary>
    private CardObject Send()
    {
        CardObject cardObject = mapCard[0];
        mapCard.RemoveAt(0);
        return cardObject;
    }
}
