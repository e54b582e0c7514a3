/*
 * Starts background track 2, asks CardFactory to fill the S areas, and writes the upgrade and
 * pickup prices from Load into the two labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class CSManager : MonoBehaviour
{
    [SerializeField]
    Text upg;
    [SerializeField]
    Text pickup;
    void Start()
    {
        AudioManager.GetInstance().PlayBGM(2);
        CardFactory.GetInstance().SendToSArea();
        upg.text = "カード\nアップグレード\nサービス\n"+Load.UpgPrice.ToString()+"G";
        pickup.text = "カード引取\nサービス\n"+Load.PickUpPrice.ToString()+"G";
    }

    /// <summary>
    /// Upg and PickUp rebuild the same label text as Start, so a caller can refresh a label after
    /// the Load price changes.
    /// </summary>
    public void Upg()
    {
        upg.text = "カード\nアップグレード\nサービス\n"+Load.UpgPrice.ToString()+"G";
    }
    public void PickUp()
    {
        pickup.text = "カード引取\nサービス\n"+Load.PickUpPrice.ToString()+"G";
    }
}
