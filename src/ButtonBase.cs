/*
 * Asset that pairs a button sprite with the index that the MB scripts store and branch on.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu]
public class ButtonBase : ScriptableObject
{
    public Sprite buttonImage;
    public int buttonIndex;
}
