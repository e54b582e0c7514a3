/*
 * Keeps a first-in, first-out list of MapPlayer objects and moves the oldest into Area8 or Area9,
 * queuing it there through that area's AddPlayer. SetUp makes the MB8 and MB9 buttons pulse and
 * hides both panels. A move shows the panels and stops the pulses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Area5 : MonoBehaviour
{
    [SerializeField]
    private GameObject panel1;

    [SerializeField]
    private GameObject panel2;

    [SerializeField]
    private Area8 area8;

    [SerializeField]
    private Area9 area9;

    [SerializeField]
    private MB8 mb8;

    [SerializeField]
    private MB9 mb9;

    public Area8 Area8
    {
        get { return area8; }
    }

    public Area9 Area9
    {
        get { return area9; }
    }

    public void SetUp()
    {
        mb8.ButtonMove();
        mb9.ButtonMove();
        panel1.SetActive(false);
        panel2.SetActive(false);
    }
    List<MapPlayer> mapPlayerPositon = new List<MapPlayer>();

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    /// <summary>
    /// Both tweens, on mb8 and mb9, are killed and not only the chosen one. After either choice
    /// neither button keeps pulsing. An empty list throws at the index-0 read.
    /// </summary>
    public MapPlayer MovePositon8()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area8.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area8.AddPlayer(mapPlayer);
        mb8.transform.DOKill();
        mb9.transform.DOKill();
        return mapPlayer;
    }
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
        mb8.transform.DOKill();
        mb9.transform.DOKill();
        return mapPlayer;
    }
}
