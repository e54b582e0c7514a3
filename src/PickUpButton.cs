/*
 * If the player can afford the pickup price, sets Load.CardMode to 2 and shows the deck list
 * through MapDeck; no gold is taken here.
 */
using UnityEngine;

public class PickUpButton : MonoBehaviour
{
    [SerializeField]
    GameObject scrollview;

    public void OnClick()
    {
        if (Load.Gold >= Load.PickUpPrice)
        {
            Load.CardMode = 2;
            scrollview.SetActive(true);
            MapDeck.GetInstance().SendToContent();
        }
    }
}
