/*
 * Shows the cloth at index Load.Cloth in cloBase, on Start and again on SetUp, and shows the
 * effect panel while the pointer is over it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Clothes : MonoBehaviour
{
    [SerializeField]
    Image gazou;

    [SerializeField]
    Text cloName;

    [SerializeField]
    GameObject effect;

    [SerializeField]
    Text text;

    [SerializeField]
    ClothBase[] cloBase;
    void Start()
    {
        // Load.Cloth must be a valid index into cloBase, or Start throws.
        gazou.sprite = cloBase[Load.Cloth].CloImage;
        cloName.text = cloBase[Load.Cloth].CloName;
        text.text = cloBase[Load.Cloth].Effect;
    }

    public void SetUp()
    {
        gazou.sprite = cloBase[Load.Cloth].CloImage;
        cloName.text = cloBase[Load.Cloth].CloName;
        text.text = cloBase[Load.Cloth].Effect;
    }

    public void PointerEnter()
    {
        effect.SetActive(true);
    }

    public void PointerExit()
    {
        effect.SetActive(false);
    }
}
