/*
 * Receives players from Area0 and forwards the oldest one to Area5 or Area6. SetUp calls
 * ButtonMove on mb5 and mb6 and hides both panels. A move shows both panels and stops tweens on
 * both buttons.
 */
using DG.Tweening;
using UnityEngine;

public class Area2 : MonoBehaviour
{
    /// <summary>
    /// First-in, first-out: AddPlayer appends and both moves take index 0.
    /// </summary>
    private System.Collections.Generic.List<MapPlayer> mapPlayerPositon = new System.Collections.Generic.List<MapPlayer>();

    [SerializeField] private GameObject panel1;
    [SerializeField] private GameObject panel2;
    [SerializeField] private Area5 area5;
    [SerializeField] private Area6 area6;
    [SerializeField] private MB5 mb5;
    [SerializeField] private MB6 mb6;

    public Area5 Area5 => area5;
    public Area6 Area6 => area6;

    public void SetUp()//位置 5,6
    {
        mb5.ButtonMove();
        mb6.ButtonMove();

        panel1.SetActive(false);
        panel2.SetActive(false);
    }

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    public MapPlayer MovePositon5()//area2->area5
    {
        // Throws ArgumentOutOfRangeException when no player has been added.
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        // The local offset is kept under the new parent.
        card.transform.SetParent(Area5.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area5.AddPlayer(card);

        // Tweens are killed without jumping to their end values.
        mb5.transform.DOKill(false);
        mb6.transform.DOKill(false);

        return card;
    }

    public MapPlayer MovePositon6()//area2->area6
    {
        MapPlayer card = mapPlayerPositon[0];
        mapPlayerPositon.RemoveAt(0);

        card.transform.SetParent(Area6.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area6.AddPlayer(card);

        mb5.transform.DOKill(false);
        mb6.transform.DOKill(false);

        return card;
    }
}
