/*
 * Holds MapPlayer objects in arrival order and forwards the oldest to Area9 or Area10, reparenting
 * its transform and queuing it through the target's AddPlayer. SetUp starts the MB9 and MB10 scale
 * loops and hides both panels. Each move reverses that by showing the panels and stopping both
 * loops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Area6 : MonoBehaviour
{
    [SerializeField]
    private GameObject panel1;

    [SerializeField]
    private GameObject panel2;

    [SerializeField]
    private Area9 area9;

    [SerializeField]
    private Area10 area10;

    [SerializeField]
    private MB9 mb9;

    [SerializeField]
    private MB10 mb10;

    public Area9 Area9
    {
        get { return area9; }
    }

    public Area10 Area10
    {
        get { return area10; }
    }

    public void SetUp()
    {
        mb9.ButtonMove();
        mb10.ButtonMove();
        panel1.SetActive(false);
        panel2.SetActive(false);
    }

    List<MapPlayer> mapPlayerPositon = new List<MapPlayer>();

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    /// <summary>
    /// The player is removed from this list before Area9 queues it. Repeated calls therefore walk
    /// through the players in the order AddPlayer received them. An empty list throws at the
    /// index-0 read.
    /// </summary>
    public MapPlayer MovePositon9()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area9.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area9.AddPlayer(mapPlayer);
        mb9.transform.DOKill();
        mb10.transform.DOKill();
        return mapPlayer;
    }
    public MapPlayer MovePositon10()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area10.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area10.AddPlayer(mapPlayer);
        mb9.transform.DOKill();
        mb10.transform.DOKill();
        return mapPlayer;
    }
}
