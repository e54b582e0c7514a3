/*
 * Single-exit point: SetUp calls ButtonMove on mb13 and hides panel1. MovePositon13 takes the
 * oldest queued player, moves it under Area13, shows panel1 and stops mb13's tweens.
 */
using DG.Tweening;
using UnityEngine;

public class Area11 : MonoBehaviour
{
    private System.Collections.Generic.List<MapPlayer> mapPlayerPositon = new System.Collections.Generic.List<MapPlayer>();

    [SerializeField] private GameObject panel1;
    [SerializeField] private Area13 area13;
    [SerializeField] private MB13 mb13;

    public Area13 Area13 => area13;

    public void SetUp()//位置 13
    {
        mb13.ButtonMove();

        panel1.SetActive(false);
    }

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }
    public MapPlayer MovePositon13()
    {
        // Throws on an empty list, so AddPlayer must come first.
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        card.transform.SetParent(Area13.transform, false);
        panel1.SetActive(true);
        Area13.AddPlayer(card);

        mb13.transform.DOKill(false);

        return card;
    }

}
