/*
 * If the player can afford the upgrade price, sets Load.CardMode to 1 and opens the deck list
 * through MapDeck.SendToUpg; no gold is taken here.
 */
using UnityEngine;

public class UPGButton : MonoBehaviour
{
    [SerializeField]
    GameObject scrollview;

    public void OnClick()
    {
        if (Load.Gold >= Load.UpgPrice)
        {
            Load.CardMode = 1;
            scrollview.SetActive(true);
            MapDeck.GetInstance().SendToUpg();
        }
    }
}
