/*
 * Keeps a first-in, first-out list of MapPlayer objects and passes the oldest on to Area6 or
 * Area7, whose own AddPlayer queues it there. SetUp starts the looping scale tweens on the MB6 and
 * MB7 buttons and hides both panels. Either MovePositon call undoes both: it shows the panels and
 * stops those tweens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Area3 : MonoBehaviour
{
    [SerializeField]
    private GameObject panel1;

    [SerializeField]
    private GameObject panel2;

    [SerializeField]
    private Area6 area6;

    [SerializeField]
    private Area7 area7;

    [SerializeField]
    private MB6 mb6;

    [SerializeField]
    private MB7 mb7;

    public Area6 Area6
    {
        get { return area6; }
    }

    public Area7 Area7
    {
        get { return area7; }
    }

    public void SetUp()
    {
        mb6.ButtonMove();
        mb7.ButtonMove();
        panel1.SetActive(false);
        panel2.SetActive(false);
    }

    List<MapPlayer> mapPlayerPositon = new List<MapPlayer>();

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    /// <summary>
    /// Index 0 is read with no check, so an empty list throws ArgumentOutOfRangeException before
    /// anything changes. SetParent with false keeps the player's local position, rotation and scale
    /// under the new parent.
    /// </summary>
    public MapPlayer MovePositon6()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area6.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area6.AddPlayer(mapPlayer);
        mb6.transform.DOKill();
        mb7.transform.DOKill();
        return mapPlayer;
    }
    public MapPlayer MovePositon7()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area7.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area7.AddPlayer(mapPlayer);
        mb6.transform.DOKill();
        mb7.transform.DOKill();
        return mapPlayer;
    }
}
