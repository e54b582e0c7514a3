/*
 * Holds the cards listed in the scroll view: AddCard parents a CardObject here and records it in
 * mapCard, and each pick handler removes the chosen card by index, closes the list and hands every
 * remaining card back to MapDeck. DeleteCard and UpgCard charge Load.Gold and raise their price,
 * while UpgCard2 charges nothing and finishes through GameManager.SameAction.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapContent : MonoBehaviour
{
    List<CardObject> mapCard = new List<CardObject>();

    [SerializeField]
    GameObject scrollview;

    [SerializeField]
    GoldText goldText;
    
    [SerializeField]
    CSManager csManager;

    [SerializeField]
    GameManager gameManager;

    private int c;

    public void AddCard(CardObject cardObject)
    {
        mapCard.Add(cardObject);
        cardObject.transform.SetParent(transform);
        cardObject.transform.localScale = Vector3.one;
        cardObject.gameObject.SetActive(true);
    }

    public void ReturnToMapDeck()
    {
        // Count is captured first because Send shrinks the list on every pass; with 4 cards,
        // looping on mapCard.Count would stop after 2. Send always takes index 0, so cards reach
        // MapDeck in list order.
        c = mapCard.Count;
        if (c > 0)
        {
            for (int i = 0; i < c; i++)
            {
                CardObject cardObject = Send();
                MapDeck.GetInstance().AddCard(cardObject);
            }
        }
    }

    CardObject Send()
    {
        CardObject cardObject = mapCard[0];
        mapCard.RemoveAt(0);
        return cardObject;
    }

    public void DeleteCard(int number)
    {
        // The picked card is removed before ReturnToMapDeck, so it is the one card not handed back
        // to MapDeck. The price rises after the charge: 50 in mode 2, otherwise 25, so a price of
        // 75 becomes 125 or 100.
        CardObject cardObject = mapCard[number];
        mapCard.RemoveAt(number);
        scrollview.SetActive(false);
        ReturnToMapDeck();
        Load.CardMode = 0;
        Load.Gold -= Load.PickUpPrice;
        AudioManager.GetInstance().PlaySound(1);
        goldText.SetUp();
        if (Load.ModeNumber == 2)
        {
            Load.PickUpPrice += 50;
        }else
        {
            Load.PickUpPrice += 25;
        }
        csManager.PickUp();
    }

    public void UpgCard(int number)
    {
        CardObject cardObject = mapCard[number];
        mapCard.RemoveAt(number);
        // Only the card's upg value goes to CardFactory; the CardObject itself is dropped from the
        // list and not returned to MapDeck.
        CardFactory.GetInstance().UPG(cardObject.upg);
        scrollview.SetActive(false);
        ReturnToMapDeck();
        Load.CardMode = 0;
        Load.Gold -= Load.UpgPrice;
        AudioManager.GetInstance().PlaySound(1);
        goldText.SetUp();
        if (Load.ModeNumber == 2)
        {
            Load.UpgPrice += 50;
        }else
        {
            Load.UpgPrice += 25;
        }
        csManager.Upg();
    }

    public void UpgCard2(int number)
    {
        CardObject cardObject = mapCard[number];
        mapCard.RemoveAt(number);
        CardFactory.GetInstance().UPG(cardObject.upg);
        SameAction();
    }

    public void SameAction()
    {
        scrollview.SetActive(false);
        ReturnToMapDeck();
        Load.CardMode = 0;
        gameManager.SameAction();
    }
}
