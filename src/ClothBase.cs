/*
 * Asset holding a cloth's picture, index, name, price and effect text; CreateAssetMenu lets new
 * ones be made from the editor.
 */
using UnityEngine;

[CreateAssetMenu]
public class ClothBase : ScriptableObject
{
    public Sprite CloImage;
    public int CloIndex;
    public string CloName;
    public int price;

    [TextArea, SerializeField] private string effect;
    public string Effect => effect;
}
