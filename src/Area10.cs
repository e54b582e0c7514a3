/*
 * Single-exit point: SetUp calls ButtonMove on mb12 and hides panel1. MovePositon12 takes the
 * oldest queued player, moves it under Area12, shows panel1 and stops mb12's tweens.
 */
using DG.Tweening;
using UnityEngine;

public class Area10 : MonoBehaviour
{
    private System.Collections.Generic.List<MapPlayer> mapPlayerPositon = new System.Collections.Generic.List<MapPlayer>();

    [SerializeField] private GameObject panel1;
    [SerializeField] private Area12 area12;
    [SerializeField] private MB12 mb12;

    public Area12 Area12 => area12;

    public void SetUp()//位置 12
    {
        mb12.ButtonMove();

        panel1.SetActive(false);
    }

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }
    public MapPlayer MovePositon12()
    {
        // Throws on an empty list, so AddPlayer must come first.
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        card.transform.SetParent(Area12.transform, false);
        panel1.SetActive(true);
        Area12.AddPlayer(card);

        mb12.transform.DOKill(false);

        return card;
    }

}
