/*
 * Holds the MapPlayer objects waiting at this map point and forwards them to one of three next
 * areas. SetUp calls ButtonMove on mb1 to mb3 and hides panel. Each MovePositon method takes the
 * oldest player, moves it under the target area, registers it there, shows panel and stops tweens
 * on all three button transforms.
 */
using DG.Tweening;
using UnityEngine;

public class Area0 : MonoBehaviour
{
    /// <summary>
    /// Works as a queue: AddPlayer appends and every MovePositon method takes index 0, so players
    /// leave in arrival order.
    /// </summary>
    private System.Collections.Generic.List<MapPlayer> mapPlayerPositon = new System.Collections.Generic.List<MapPlayer>();

    [SerializeField] private GameObject panel;
    [SerializeField] private Area1 area1;
    [SerializeField] private Area2 area2;
    [SerializeField] private Area3 area3;

    [SerializeField] private MB1 mb1;
    [SerializeField] private MB2 mb2;
    [SerializeField] private MB3 mb3;

    public Area1 Area1 => area1;
    public Area2 Area2 => area2;
    public Area3 Area3 => area3;

    public void SetUp()//位置 1,2,3
    {
        mb1.ButtonMove();
        mb2.ButtonMove();
        mb3.ButtonMove();

        panel.SetActive(false);
    }

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    public MapPlayer MovePositon1()//area0->area1
    {
        // Reading index 0 of an empty list throws ArgumentOutOfRangeException, so AddPlayer must
        // have run first.
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        // With worldPositionStays false the player keeps its local offset, rotation and scale
        // inside the new parent.
        card.transform.SetParent(Area1.transform, false);
        panel.SetActive(true);
        Area1.AddPlayer(card);

        // DOKill(false) stops DOTween tweens on these transforms without completing them.
        mb1.transform.DOKill(false);
        mb2.transform.DOKill(false);
        mb3.transform.DOKill(false);

        return card;
    }

    public MapPlayer MovePositon2()//area0->area2
    {
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        card.transform.SetParent(Area2.transform, false);
        panel.SetActive(true);
        Area2.AddPlayer(card);

        mb1.transform.DOKill(false);
        mb2.transform.DOKill(false);
        mb3.transform.DOKill(false);

        return card;
    }

    public MapPlayer MovePositon3()//area0->area3
    {
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        card.transform.SetParent(Area3.transform, false);
        panel.SetActive(true);
        Area3.AddPlayer(card);

        mb1.transform.DOKill(false);
        mb2.transform.DOKill(false);
        mb3.transform.DOKill(false);

        return card;
    }
}
