/*
 * An asset that pairs a treasure image with an index, created from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu]
public class TreBase : ScriptableObject
{
    public Sprite TreImage;
    public int TreIndex;
}
