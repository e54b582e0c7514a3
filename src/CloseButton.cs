/*
 * Button handlers that each hide gameObject1. Some also return cards through MapContent or
 * BattleContent, or clear the two DArea objects.
 */
using UnityEngine;

public class CloseButton : MonoBehaviour
{
    [SerializeField]
    private GameObject gameObject1;

    [SerializeField]
    private BattleContent content;

    [SerializeField]
    private MapContent mapContent;

    [SerializeField]
    private DArea darea1;

    [SerializeField]
    private DArea darea2;

    public void OnClick()
    {
        gameObject1.SetActive(false);
    }

    public void OnClickMapDeck()
    {
        // CardMode goes back to 0 before the deck is returned, so later card clicks open details
        // instead of editing the deck.
        Load.CardMode = 0;
        gameObject1.SetActive(false);
        mapContent.ReturnToMapDeck();
    }

    public void OnClickDeck()
    {
        gameObject1.SetActive(false);
        content.ReturnToDeck();
    }

    public void OnClickDisCard()
    {
        gameObject1.SetActive(false);
        content.ReturnToDisCard();
    }

    public void OnClickDetail()
    {
        darea1.Delete();
        // The second area is cleared only when its MapCard holds something.
        if (darea2.MapCard.Count > 0)
        {
            darea2.Delete();
        }
        gameObject1.SetActive(false);
    }
}
