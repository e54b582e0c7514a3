/*
 * Owns a list of CardObject items parented under this object. AddCard appends a card and reparents
 * it here. Delete destroys the oldest card's GameObject and drops it from the list, and it throws
 * when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class DArea : MonoBehaviour
{
    List<CardObject> mapCard = new List<CardObject>();

    public List<CardObject> MapCard
    {
        get { return mapCard; }
    }

    public void AddCard(CardObject cardObject)
    {
        mapCard.Add(cardObject);
        cardObject.transform.SetParent(this.transform, false);
    }

    public void Delete()
    {
        Destroy(mapCard[0].gameObject);
        mapCard.RemoveAt(0);
    }
}
