/*
 * Shows Load.Gold with a G suffix, so 250 reads "250G"; SetUp refreshes it after the value
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldText : MonoBehaviour
{
    public Text goldText;
    void Start()
    {
        goldText.text = Load.Gold.ToString() + "G";
    }

    public void SetUp()
    {
        goldText.text = Load.Gold.ToString() + "G";
    }
}
