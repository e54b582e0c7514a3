/*
 * Second step of the route: receives players from Area0 and forwards the oldest one to Area4 or
 * Area5. SetUp calls ButtonMove on mb4 and mb5 and hides both panels. A move shows both panels
 * again and stops the tweens on both buttons.
 */
using DG.Tweening;
using UnityEngine;

public class Area1 : MonoBehaviour
{
    private System.Collections.Generic.List<MapPlayer> mapPlayerPositon = new System.Collections.Generic.List<MapPlayer>();

    [SerializeField] private GameObject panel1;
    [SerializeField] private GameObject panel2;
    [SerializeField] private Area4 area4;
    [SerializeField] private Area5 area5;
    [SerializeField] private MB4 mb4;
    [SerializeField] private MB5 mb5;

    public Area4 Area4 => area4;
    public Area5 Area5 => area5;

    public void SetUp()//位置 4,5
    {
        mb4.ButtonMove();
        mb5.ButtonMove();

        panel1.SetActive(false);
        panel2.SetActive(false);
    }

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    public MapPlayer MovePositon4()//area1->area4
    {
        // Throws ArgumentOutOfRangeException when no player has been added.
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        // The local offset is kept, so the player sits at the same relative spot under Area4.
        card.transform.SetParent(Area4.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area4.AddPlayer(card);

        // Stops tweens on both button transforms without completing them.
        mb4.transform.DOKill(false);
        mb5.transform.DOKill(false);

        return card;
    }

    public MapPlayer MovePositon5()//area1->area5
    {
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        card.transform.SetParent(Area5.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area5.AddPlayer(card);

        mb4.transform.DOKill(false);
        mb5.transform.DOKill(false);

        return card;
    }
}
