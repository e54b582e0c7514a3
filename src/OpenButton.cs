/*
 * Button handlers that activate one of two serialized objects; OnClickMapDeck also calls
 * MapDeck.SendToContent after activating the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenButton : MonoBehaviour
{
    [SerializeField]
    GameObject gameObject1;
    [SerializeField]
    GameObject gameObject2;
    public void OnClick()
    {
        gameObject1.SetActive(true);
    }
    
    public void OnClickMapDeck()
    {
        gameObject1.SetActive(true);
        MapDeck.GetInstance().SendToContent();
    }

    public void Open()
    {
        gameObject2.SetActive(true);
    }
}
