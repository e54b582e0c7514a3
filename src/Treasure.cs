/*
 * Shows the given treasure asset's image on its Image component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Treasure : MonoBehaviour
{
    [SerializeField]
    Image gazou;

    public void Set(TreBase treBase)
    {
        gazou.sprite = treBase.TreImage;
    }
}
