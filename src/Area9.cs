/*
 * Keeps MapPlayer objects in arrival order and sends the oldest to Area11 or Area12, queuing it
 * there through AddPlayer. SetUp starts the MB11 and MB12 pulses and hides both panels. Either
 * move turns both panels on and kills both buttons' tweens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Area9 : MonoBehaviour
{
    [SerializeField]
    private GameObject panel1;

    [SerializeField]
    private GameObject panel2;

    [SerializeField]
    private Area11 area11;

    [SerializeField]
    private Area12 area12;

    [SerializeField]
    private MB11 mb11;

    [SerializeField]
    private MB12 mb12;

    public Area11 Area11
    {
        get { return area11; }
    }

    public Area12 Area12
    {
        get { return area12; }
    }

    public void SetUp()
    {
        mb11.ButtonMove();
        mb12.ButtonMove();

        panel1.SetActive(false);
        panel2.SetActive(false);
    }
    List<MapPlayer> mapPlayerPositon = new List<MapPlayer>();

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    /// <summary>
    /// The list, the hierarchy, the panels and the tweens change only after the index-0 read
    /// succeeds. With no players queued, the call throws and leaves everything as it was.
    /// </summary>
    public MapPlayer MovePositon11()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area11.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area11.AddPlayer(mapPlayer);
        mb11.transform.DOKill();
        mb12.transform.DOKill();
        return mapPlayer;
    }
    public MapPlayer MovePositon12()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area12.transform, false);
        panel1.SetActive(true);
        panel2.SetActive(true);
        Area12.AddPlayer(mapPlayer);
        mb11.transform.DOKill();
        mb12.transform.DOKill();
        return mapPlayer;
    }
}
